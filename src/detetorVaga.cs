/*
 * Ends a level once the car's trigger touches a collider tagged "vaga": it sets estacionou, flags
 * "score_ativar" in PlayerPrefs and runs finalFase. The coroutine makes the car's rigidbody
 * kinematic, hides the driving controls and leaves only camera1 active. After 0.2 s it drops
 * rodasCollider, shows contador and saves progress for levels 1 to 9. After 1.1 s more it plays
 * the coin clip and sets camera1's x.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class detetorVaga : MonoBehaviour {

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
	public int faseAtual;

	public virtual void OnTriggerEnter (Collider other) {
		// The estacionou guard means only the first "vaga" contact runs the sequence.
		if (other.tag=="vaga" && !estacionou){
			estacionou=true;
			PlayerPrefs.SetString("score_ativar","true");
			StartCoroutine (finalFase ());
		}

	}

	public virtual IEnumerator finalFase () {
		audio.Play ();
		// A kinematic rigidbody is no longer moved by forces, so the car stays parked while the
		// sequence runs.
		this.carro.rigidbody.isKinematic = true;
		volante.gameObject.SetActive (false);
		freio.gameObject.SetActive(false);
		acelerador.gameObject.SetActive(false);
		camera1.camera.gameObject.SetActive (true);
		camera2.camera.gameObject.SetActive (false);
		camera3.camera.gameObject.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		rodasCollider.gameObject.SetActive (false);
		contador.gameObject.SetActive(true);
		salvarFase(faseAtual);
		yield return new WaitForSeconds (1.1f);
		audio.PlayOneShot (coin);
		Vector3 moveCamera = camera1.transform.position;
		moveCamera.x = 87.25579f;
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
		if (faseAtual == 9){PlayerPrefs.SetString("fase9","completa");}
	}



	public virtual void Main () {
	}
}
