/*
 * Ends a level when the car enters a trigger tagged "vaga". The first such contact sets
 * estacionou, flags "score_ativar" in PlayerPrefs, hides timeCount and starts finalFase. That
 * coroutine freezes the car and hides the wheel, brake and accelerator controls. It then switches
 * to camera1, shows contador, marks levels 9 to 16 complete according to faseAtual, plays the coin
 * clip and slides camera1 to a fixed x.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class detectorVaga2 : MonoBehaviour {

	public GameObject freio;
	public GameObject acelerador;
	public GameObject volante;
	public bool estacionou;
	public AudioClip coin;
	public GameObject contador;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject timeCount;
	public GameObject rodasCollider;
	public GameObject carro;
	public int faseAtual;

	public virtual void OnTriggerEnter (Collider other) {
		// estacionou stays true once set, so later trigger contacts cannot start a second
		// finalFase.
		if (other.tag=="vaga" && !estacionou){
			estacionou=true;
			PlayerPrefs.SetString("score_ativar","true");
			timeCount.gameObject.SetActive (false);
			StartCoroutine (finalFase ());
		}

	}

	public virtual IEnumerator finalFase () {
		audio.Play ();
		this.carro.rigidbody.isKinematic = true;
		volante.gameObject.SetActive (false);
		freio.gameObject.SetActive(false);
		acelerador.gameObject.SetActive(false);
		camera1.camera.gameObject.SetActive (true);
		camera2.camera.gameObject.SetActive (false);
		camera3.camera.gameObject.SetActive (false);
		// The wheel collider is switched off 0.2 seconds after the car turns kinematic and the
		// cameras are swapped.
		yield return new WaitForSeconds (0.2f);
		rodasCollider.gameObject.SetActive (false);
		contador.gameObject.SetActive(true);
		// A faseAtual outside 9 to 16 writes no key.
		salvarFase(faseAtual);
		yield return new WaitForSeconds (1.1f);
		audio.PlayOneShot (coin);
		Vector3 moveCamera = camera1.transform.position;
		// Only x changes; y and z keep camera1's current position.
		moveCamera.x = 87.25579f;
		camera1.transform.position = moveCamera;
	}

	public virtual void salvarFase(int numero){
		if (faseAtual == 9){PlayerPrefs.SetString("fase9","completa");}
		if (faseAtual == 10){PlayerPrefs.SetString("fase10","completa");}
		if (faseAtual == 11){PlayerPrefs.SetString("fase11","completa");}
		if (faseAtual == 12){PlayerPrefs.SetString("fase12","completa");}
		if (faseAtual == 13){PlayerPrefs.SetString("fase13","completa");}
		if (faseAtual == 14){PlayerPrefs.SetString("fase14","completa");}
		if (faseAtual == 15){PlayerPrefs.SetString("fase15","completa");}
		if (faseAtual == 16){PlayerPrefs.SetString("fase16","completa");}
	}



	public virtual void Main () {
	}
}
