/*
 * Draws a stretched background and an unlabeled centered button; drawing the background (the first
 * time only) and clicking the button both call SceneLoad.LoadLevel for menu2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DemoMenuGui : MonoBehaviour {

    public Texture Background;
    private bool carregando;
	
	// Use this for initialization
	void Start () {
        StartCoroutine(carregarCena());
	}
	

    private void OnGUI() {
        Vector2 screenSize = new Vector2(Screen.width, Screen.height);
        if (Background) {
            GUI.DrawTexture(new Rect(0, 0, screenSize.x, screenSize.y), Background, ScaleMode.StretchToFill);

            if (!carregando) {
                carregando = true;
                SceneLoad.LoadLevel("menu2", "Prefabs/MainMenu/LoadingScreenOnGUI");
            }
        }

        // The 200 by 50 button is centered, e.g. x = 1920 / 2 - 100 = 860 on a 1920-wide screen.
        if (GUI.Button(new Rect(screenSize.x / 2 - 100, screenSize.y / 2 - 40, 200, 50), string.Empty)) {
            SceneLoad.LoadLevel("menu2", "Prefabs/MainMenu/LoadingScreenOnGUI");
        }
    }

    private IEnumerator carregarCena() {
        yield return new WaitForSeconds(1f);
        SceneLoad.LoadLevel("menu2", "Prefabs/MainMenu/LoadingScreenOnGUI");
    }
}
