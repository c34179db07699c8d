/*
 * Plays the ligarCarro clip once and loads the "menu" scene one second later.
 */
using UnityEngine;
using System.Collections;

public class intro : MonoBehaviour {

    public AudioClip ligarCarro;

    public virtual void Start () {
	audio.PlayOneShot(ligarCarro);
	StartCoroutine(jogar());
    }

    public virtual IEnumerator jogar(){
	yield return new WaitForSeconds(1);
	Application.LoadLevel("menu");
    }
}
