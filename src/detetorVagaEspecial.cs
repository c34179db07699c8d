/*
 * Handles parking in a level with an extra HUD. On the first "vaga" contact it sets estacionou,
 * flags "score_ativar", disables rodasCollider at once and runs finalFase. The coroutine freezes
 * the car, hides hudEspecial and the driving controls, and switches to camera1. It waits 0.4 s
 * before showing contador and saving levels 1 to 8, 14 or 15. After 1.1 s more it plays the coin
 * clip, stores "seguir" as "nao" and places camera1 at a fixed x, y and z.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class detetorVagaEspecial : MonoBehaviour {
	
	public GameObject freio;
	public GameObject acelerador;
	public GameObject volante;
	public bool estacionou;
	public AudioClip coin;
	public GameObject contador;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject rodasCollider;
	public GameObject carro;
	public GameObject hudEspecial;
	public int faseAtual;
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag=="vaga" && !estacionou){
			estacionou=true;
			PlayerPrefs.SetString("score_ativar","true");
			// Here the wheel collider goes off inside the trigger callback, before the coroutine's
			// first wait.
			rodasCollider.gameObject.SetActive(false);
			StartCoroutine (finalFase ());
		}
		
	}
	
	public virtual IEnumerator finalFase () {
		audio.Play ();
		this.carro.rigidbody.isKinematic = true;
		hudEspecial.gameObject.SetActive(false);
		volante.gameObject.SetActive (false);
		freio.gameObject.SetActive(false);
		acelerador.gameObject.SetActive(false);
		camera1.camera.gameObject.SetActive (true);
		camera2.camera.gameObject.SetActive (false);
		camera3.camera.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.4f);
		contador.gameObject.SetActive(true);
		salvarFase(faseAtual);
		yield return new WaitForSeconds (1.1f);
		audio.PlayOneShot (coin);
		// "seguir" is written only after both waits, just before camera1 is repositioned.
		PlayerPrefs.SetString("seguir","nao");
		// Each axis is written separately after rereading the position, so the end result is the
		// point (87.25579, 8.05905, 0.4412737).
		Vector3 moveCamera = camera1.transform.position;
		moveCamera.x = 87.25579f;
		camera1.transform.position = moveCamera;
		moveCamera = camera1.transform.position;
		moveCamera.y = 8.05905f;
		camera1.transform.position = moveCamera;
		moveCamera = camera1.transform.position;
		moveCamera.z = 0.4412737f;
		camera1.transform.position = moveCamera;
	}
	
	public virtual void salvarFase(int numero){
		if (faseAtual == 1){PlayerPrefs.SetString("fase1","completa");}
		if (faseAtual == 2){PlayerPrefs.SetString("fase2","completa");}
		if (faseAtual == 3){PlayerPrefs.SetString("fase3","completa");}
		if (faseAtual == 4){PlayerPrefs.SetString("fase4","completa");}
		if (faseAtual == 5){PlayerPrefs.SetString("fase5","completa");}
		if (faseAtual == 6){PlayerPrefs.SetString("fase6","completa");}
		if (faseAtual == 7){PlayerPrefs.SetString("fase7","completa");}
		if (faseAtual == 8){PlayerPrefs.SetString("fase8","completa");}
		if (faseAtual == 14){PlayerPrefs.SetString("fase14","completa");}
		if (faseAtual == 15){PlayerPrefs.SetString("fase15","completa");}
	}
	
	
	
	public virtual void Main () {
	}
}
