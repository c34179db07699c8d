/*
 * On start, hands menu2 and a loading-screen prefab path to SceneLoad.LoadLevel.
 */
using UnityEngine;

public class MenuGui : MonoBehaviour {


	// Use this for initialization
	void Start () {
        SceneLoad.LoadLevel("menu2", "Prefabs/MainMenu/LoadingScreenOnGUI");
	}

	// Update is called once per frame
	void Update () {
		
	}
}
