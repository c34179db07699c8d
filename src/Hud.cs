/*
 * Handles taps on the in-game HUD: each mouse press casts a ray from the main camera and acts on
 * the tag of the collider it hits. Pause and back move camera1 along x and hide or show volante,
 * freio and acelerador. Replay, menu and next park camera1 at one fixed point, then reload the
 * scene, spawn criarCena or load proximaFase. The cam tag cycles cameras 1→2→3→1 through
 * cameraIndice and podeMudar, which Update and mudarIndice share.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Hud : MonoBehaviour
{
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject pcam1;
	public GameObject pcam2;
	public GameObject pcam3;
	public GameObject volante;
	public GameObject freio;
	public GameObject acelerador;
	public AudioClip select1;
	public AudioClip select2;
	public AudioClip musicaMenu;
	public GameObject criarCena;
	/// <summary>
	/// Cleared while an index change is pending; mudarIndice advances cameraIndice only when this
	/// is true.
	/// </summary>
	public bool podeMudar;
	public int cameraIndice;
	public string proximaFase;

	public Hud()
	{
		this.podeMudar = true;
		this.cameraIndice = 1;
	}

	public void Start()
	{
	}


	public void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// The tag checks are separate ifs, but a hit has one tag, so at most one branch
				// runs per press.
				if (hit.transform.tag == "pause")
				{
					this.audio.PlayOneShot(this.select1);
					float valorX = 47.81108f;
					// Pause and back change only x, so y and z keep their current values.
					Vector3 posicaoX = this.camera1.transform.position;
					posicaoX.x = valorX;
					this.camera1.transform.position = posicaoX;
					this.volante.gameObject.SetActive(false);
					this.freio.gameObject.SetActive(false);
					this.acelerador.gameObject.SetActive(false);
					this.audio.PlayOneShot(this.musicaMenu);
				}
				if (hit.transform.tag == "back")
				{
					this.audio.PlayOneShot(this.select1);
					int valorX = 0;
					Vector3 posicaoX = this.camera1.transform.position;
					posicaoX.x = valorX;
					this.camera1.transform.position = posicaoX;
					this.volante.gameObject.SetActive(true);
					this.freio.gameObject.SetActive(true);
					this.acelerador.gameObject.SetActive(true);
					this.audio.Stop();
				}
				if (hit.transform.tag == "replay")
				{
					this.audio.PlayOneShot(this.select1);
					float valorX = 46.96041f;
					// Each axis is set by reading the position, changing one component and writing
					// it back, so the three steps together place camera1 at the fixed point.
					Vector3 posicaoX = this.camera1.transform.position;
					posicaoX.x = valorX;
					this.camera1.transform.position = posicaoX;
					float valorY = 8.120003f;
					Vector3 posicaoY = this.camera1.transform.position;
					posicaoY.y = valorY;
					this.camera1.transform.position = posicaoY;
					float valorZ = -26.50578f;
					Vector3 posicaoZ = this.camera1.transform.position;
					posicaoZ.z = valorZ;
					this.camera1.transform.position = posicaoZ;
					Application.LoadLevel(Application.loadedLevel);
				}
				if (hit.transform.tag == "menu")
				{
					this.audio.PlayOneShot(this.select1);
					float valorX = 46.96041f;
					Vector3 posicaoX = this.camera1.transform.position;
					posicaoX.x = valorX;
					this.camera1.transform.position = posicaoX;
					float valorY = 8.120003f;
					Vector3 posicaoY = this.camera1.transform.position;
					posicaoY.y = valorY;
					this.camera1.transform.position = posicaoY;
					float valorZ = -26.50578f;
					Vector3 posicaoZ = this.camera1.transform.position;
					posicaoZ.z = valorZ;
					this.camera1.transform.position = posicaoZ;
					Instantiate(this.criarCena, this.transform.position, this.transform.rotation);
				}
				if (hit.transform.tag == "next")
				{
					this.audio.PlayOneShot(this.select1);
					float valorX = 46.96041f;
					Vector3 posicaoX = this.camera1.transform.position;
					posicaoX.x = valorX;
					this.camera1.transform.position = posicaoX;
					float valorY = 8.120003f;
					Vector3 posicaoY = this.camera1.transform.position;
					posicaoY.y = valorY;
					this.camera1.transform.position = posicaoY;
					float valorZ = -26.50578f;
					Vector3 posicaoZ = this.camera1.transform.position;
					posicaoZ.z = valorZ;
					this.camera1.transform.position = posicaoZ;
					Application.LoadLevel(this.proximaFase);
				}
				if (hit.transform.tag == "cam")
				{
					this.audio.PlayOneShot(this.select2);
					// The checks run from 3 down to 1, and mudarIndice yields before it changes
					// cameraIndice, so the old value holds for the rest of this Update and only
					// one branch runs. Example: at 3, camera3 goes off and camera1 on, and the
					// tests for 2 and 1 still see 3.
					if (this.cameraIndice == 3)
					{
						desabilitarCamera(this.pcam3, this.camera3);
						habilitarCamera(this.pcam1, this.camera1);
						StartCoroutine(mudarIndice(this.cameraIndice));
					}
					if (this.cameraIndice == 2)
					{
						desabilitarCamera(this.pcam2, this.camera2);
						habilitarCamera(this.pcam3, this.camera3);
						StartCoroutine(mudarIndice(this.cameraIndice));
					}
					if (this.cameraIndice == 1)
					{
						desabilitarCamera(this.pcam1, this.camera1);
						habilitarCamera(this.pcam2, this.camera2);
						StartCoroutine(mudarIndice(this.cameraIndice));
					}
				}
			}
		}
	}

	public void desabilitarCamera(GameObject p, GameObject cam)
	{
		p.transform.renderer.enabled = false;
		cam.camera.gameObject.SetActive(false);
	}

	public void habilitarCamera(GameObject p, GameObject cam)
	{
		p.transform.renderer.enabled = true;
		cam.camera.gameObject.SetActive(true);
	}

	/// <summary>
	/// After half a second, moves cameraIndice on (3 to 1; 1 and 2 step up), but only if podeMudar
	/// was true on entry. A second tap within that time finds podeMudar false and leaves it and
	/// cameraIndice as they are.
	/// </summary>
	public IEnumerator mudarIndice(int indice)
	{
		if (this.podeMudar == false) yield break;
		if (indice == 3 && this.podeMudar == true)
		{
			this.podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			this.cameraIndice = 1;
		}
		if (indice == 2 && this.podeMudar == true)
		{
			this.podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			++this.cameraIndice;
		}
		if (indice == 1 && this.podeMudar == true)
		{
			this.podeMudar = false;
			yield return new WaitForSeconds(0.5f);
			++this.cameraIndice;
		}
		this.podeMudar = true;
	}
}
