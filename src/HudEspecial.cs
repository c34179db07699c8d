/*
 * Drives the in-race pause menu and the camera switching from taps. On each mouse-down, Update
 * casts a ray from the main camera and acts on the tag of the object hit. The pause, back, replay,
 * menu and next tags move camera1 between fixed positions, show or hide the pedals and bz, store
 * the pause state in PlayerPrefs "seguir", and reload a level or spawn criarCena. The cam tag,
 * like Start, cycles the views 1 to 2 to 3 to 1. Icons and cameras swap at once, while mudarIndice
 * moves cameraIndice on half a second later, and podeMudar holds off overlapping changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HudEspecial : MonoBehaviour {
	public GameObject camera1; 																		//camera que aparece no menu
	public GameObject camera2;																		//camera que aparece no jogo
	public GameObject camera3;																		//camera que aparece no final da corrida
	public GameObject pcam1;																			//chave que muda a camera 1
	public GameObject pcam2;																			//chave que muda a camera 2
	public GameObject pcam3;																			//chave que muda a camera 3
	public GameObject freio;
	public GameObject acelerador;
	public AudioClip select1;
	public AudioClip select2;			
	public AudioClip musicaMenu;
	/// <summary>
	/// False while a mudarIndice call is waiting out its half second; another call made then ends
	/// at once without changing cameraIndice.
	/// </summary>
	public bool podeMudar = true;
	/// <summary>
	/// Only 1, 2 and 3 have a branch in Start and in the cam handler; any other value makes them
	/// switch nothing.
	/// </summary>
	public int cameraIndice =	1;																	//indica qual é a camera atual
	/// <summary>
	/// Scene name that the next tag loads with Application.LoadLevel.
	/// </summary>
	public string proximaFase;
	public GameObject bz;
	public GameObject criarCena;

	
	/// <summary>
	/// Each branch hides the current view and shows the next one. cameraIndice itself changes only
	/// half a second later in mudarIndice, so just one branch matches here. With the default 1,
	/// camera1 and pcam1 are hidden, camera2 and pcam2 are shown, and cameraIndice becomes 2 after
	/// 0.5 s.
	/// </summary>
	public void Start () {
		freio.gameObject.SetActive(true);
		acelerador.gameObject.SetActive(true);

		if(cameraIndice == 3){
			desabilitarCamera(pcam3, camera3);
			habilitarCamera(pcam1, camera1);
			StartCoroutine(mudarIndice(cameraIndice));
		}

		if(cameraIndice == 2){
			desabilitarCamera (pcam2, camera2);
			habilitarCamera(pcam3, camera3);
			StartCoroutine(mudarIndice(cameraIndice));
		}

		if(cameraIndice == 1){
			desabilitarCamera(pcam1, camera1);
			habilitarCamera(pcam2, camera2);
			StartCoroutine(mudarIndice(cameraIndice));
		}
	}

	public void Update () {
		
		// A ray from the main camera through the pointer picks the tapped object. Only the nearest
		// hit is tested against the tags below, and each tag has its own independent branch.
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				
				//menu
				if(hit.transform.tag == "pause"){
					audio.PlayOneShot(select1);
					PlayerPrefs.SetString("seguir", "nao");
					bz.gameObject.SetActive(false);

					// The three steps put camera1 at (47.81108, 5, 0.56). Each one copies the
					// position, changes one coordinate and writes the whole vector back, since a
					// Vector3 is a struct.
					float x = 47.81108f;
					Vector3 v= camera1.transform.position;
					v.x = x;
					camera1.transform.position = v;
					
					int y = 5;
					Vector3 w= camera1.transform.position;
					w.y = y;
					camera1.transform.position = w;
					
					float z = 0.56f;
					Vector3 a= camera1.transform.position;
					a.z = z;
					camera1.transform.position = a;
					
					freio.gameObject.SetActive(false);
					acelerador.gameObject.SetActive(false);
					audio.PlayOneShot(musicaMenu);
				}

				//volta pra corrida
				if(hit.transform.tag == "back"){
					audio.PlayOneShot(select1);
					// Only x goes back to 0; y and z keep their pause values, so after a pause
					// camera1 ends at (0, 5, 0.56).
					int x = 0;
					Vector3 v = camera1.transform.position;
					v.x = x;
					camera1.transform.position = v;
					PlayerPrefs.SetString("seguir","sim");
					freio.gameObject.SetActive(true);
					acelerador.gameObject.SetActive(true);
					bz.gameObject.SetActive(true);
					audio.Stop();
				}
				
				//recomeça a tela
				if(hit.transform.tag == "replay"){		
					audio.PlayOneShot(select1);
					// camera1 goes to (46.96041, 8.120003, -26.50578) before the current level is
					// reloaded by its index.
					float x = 46.96041f;
					Vector3 v= camera1.transform.position;
					v.x = x;
					camera1.transform.position = v; 
					
					float y = 8.120003f;
					Vector3 w= camera1.transform.position;
					w.y = y;
					camera1.transform.position = w; 
					
					float z = -26.50578f;
					Vector3 t= camera1.transform.position;
					t.z = z;
					camera1.transform.position = t; 
					
					Application.LoadLevel(Application.loadedLevel);
				}
				
				//volta pro menu
				if(hit.transform.tag == "menu"){
					audio.PlayOneShot(select1);
					float x = 46.96041f;
					Vector3 v= camera1.transform.position;
					v.x = x;
					camera1.transform.position = v; 
					
					float y = 8.120003f;
					Vector3 w= camera1.transform.position;
					w.y = y;
					camera1.transform.position = w; 
					
					float z = -26.50578f;
					Vector3 t= camera1.transform.position;
					t.z = z;
					camera1.transform.position = t; 
					
					// Unlike replay and next, no level is loaded here: a copy of criarCena appears
					// at this object's position and rotation.
					Instantiate(criarCena, transform.position, transform.rotation);
				}
				
				//passa de fase
				if(hit.transform.tag == "next"){		
					audio.PlayOneShot(select1);
					float x = 46.96041f;
					Vector3 v= camera1.transform.position;
					v.x = x;
					camera1.transform.position = v; 
					
					float y = 8.120003f;
					Vector3 w= camera1.transform.position;
					w.y = y;
					camera1.transform.position = w; 
					
					float z = -26.50578f;
					Vector3 t= camera1.transform.position;
					t.z = z;
					camera1.transform.position = t; 
					
					Application.LoadLevel(proximaFase);
				}

				//troca de camera
				if(hit.transform.tag == "cam"){
					// Same rotation as in Start. For example, with cameraIndice 3, camera3 and
					// pcam3 are hidden, camera1 and pcam1 are shown, and the index returns to 1
					// after 0.5 s.
					audio.PlayOneShot(select2);
					if(cameraIndice == 3){
						desabilitarCamera(pcam3, camera3);
						habilitarCamera(pcam1, camera1);
						StartCoroutine(mudarIndice(cameraIndice));
					}
					
					if(cameraIndice == 2){
						desabilitarCamera (pcam2, camera2);
						habilitarCamera(pcam3, camera3);
						StartCoroutine(mudarIndice(cameraIndice));
					}
					
					if(cameraIndice == 1){
						desabilitarCamera(pcam1, camera1);
						habilitarCamera(pcam2, camera2);
						StartCoroutine(mudarIndice(cameraIndice));
					}
				}
			}
			
		}
	}

	/**
	 * massa demais. Feito para desabilitar a camera
	 */
	public void desabilitarCamera(GameObject p, GameObject cam){
		// p must have a Renderer (its icon) and cam a Camera, since both are reached through those
		// components. The whole camera object is deactivated, not just the Camera.
		p.transform.renderer.enabled = false;
		cam.camera.gameObject.SetActive (false);
	}

	/**
	 * massa demais. Feito para habilitar a camera
	 */
	public void habilitarCamera(GameObject p, GameObject cam){
		p.transform.renderer.enabled = true;
		cam.camera.gameObject.SetActive(true);
	}

	/* indica qual camera ta habilitada */
	public IEnumerator mudarIndice(int indice){
		if(podeMudar == false) yield break;
		if(indice == 3 && podeMudar == true){				
			podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			cameraIndice = 1;
		}
		
		if(indice == 2 && podeMudar == true){				
			podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			cameraIndice = cameraIndice + 1;
		}
		
		if(indice == 1 && podeMudar == true){				
			podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			cameraIndice = cameraIndice + 1;
		}
		
		podeMudar = true;
	}
}
