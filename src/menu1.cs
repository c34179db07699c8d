/*
 * Runs the main menu: it plays carParking on start, then on each press raycasts from the main
 * camera and acts on the hit tag. Play moves this object and spawns criarCena after 0.3 seconds;
 * rating and moto open store pages; fechar only plays the click.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class menu1 : MonoBehaviour
{
	public AudioClip select;
	public AudioClip carParking;
	public GameObject criarCena;
	public GameObject videoAds;

	public void Start()
	{
		this.audio.PlayOneShot(this.carParking);
	}


	public void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.tag == "play")
				{
					this.audio.PlayOneShot(this.select);
					// y is set before x, each by reading and rewriting the position, so both
					// changes stay in place.
					int valorY = 1;
					Vector3 posicaoY = this.transform.position;
					posicaoY.y = valorY;
					this.transform.position = posicaoY;
					int valorX = 90;
					Vector3 posicaoX = this.transform.position;
					posicaoX.x = valorX;
					this.transform.position = posicaoX;
					StartCoroutine(chamarFase());
				}
				if (hit.transform.tag == "rating")
				{
					this.audio.PlayOneShot(this.select);
					Application.OpenURL("market://details?id=com.norlador.car.parking");
				}
				if (hit.transform.tag == "fechar")
				{
					this.audio.PlayOneShot(this.select);
				}
				if (hit.transform.tag == "moto")
				{
					this.audio.PlayOneShot(this.select);
					Application.OpenURL("market://details?id=com.elrevel.sniper.deer.hunter");
				}
			}
		}
	}

	public IEnumerator chamarFase()
	{
		yield return new WaitForSeconds(0.3f);
		// Spawns criarCena at the position the play branch set, x 90 and y 1.
		Instantiate(this.criarCena, this.transform.position, this.transform.rotation);
	}

	public IEnumerator iniciarcross()
	{
		yield return new WaitForSeconds(0.4f);
	}
}
