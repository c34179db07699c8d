/*
 * Counts down the player's lives on trigger contact with objects tagged "carro" or "barreira" and
 * swaps the life icons. On the last life it switches to camera1, hides the controls and plays the
 * game-over clip a second later. Start resets the stored "vidas" and "score_ativar" keys for the
 * new run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class colisao : MonoBehaviour
{
	public AudioClip crash;
	public AudioClip barreiraCrash;
	public int vida = 3;
	public GameObject vidaTexture3;
	public GameObject vidaTexture2;
	public GameObject vidaTexture1;
	public GameObject volante;
	public GameObject freio;
	public GameObject acelerador;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public AudioClip perdeu;
	
	// Use this for initialization
	public virtual void Start()
	{
		PlayerPrefs.SetInt("vidas", 3);
		
		PlayerPrefs.SetString("score_ativar", "false");
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, which is what lets the game-over
	/// branch wait a second before the sound.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.tag == "carro")
		{
			audio.PlayOneShot(crash);
		
			// With vida starting at 3, the first, second and third hits land on 2, 1 and 0. Later
			// hits take it below zero, where no branch matches, so game over runs once.
			vida--;
				
			if(vida == 2)
			{
					// Only car hits write the count to "vidas"; the barrier branch updates the
					// icons alone.
					PlayerPrefs.SetInt("vidas", vida);
					vidaTexture3.transform.renderer.enabled = false;
					vidaTexture2.transform.renderer.enabled = true;
			}
				if(vida == 1)
				{
					PlayerPrefs.SetInt("vidas", vida);
					vidaTexture2.transform.renderer.enabled = false;
					vidaTexture1.transform.renderer.enabled = true;
				}
				if(vida == 0)
				{
					camera1.camera.gameObject.SetActive(true);
					camera2.camera.gameObject.SetActive(false);
					camera3.camera.gameObject.SetActive(false);
					
					volante.gameObject.SetActive(false);
					freio.gameObject.SetActive(false);
					acelerador.gameObject.SetActive(false);
				
					yield return new WaitForSeconds(1);
					audio.PlayOneShot(perdeu);
									
					// Moves camera1 along x only, leaving its y and z as they were.
					float x = 135.802f;
					Vector3 position = camera1.transform.position;
					position.x = x;
					camera1.transform.position = position;
				}
		}
		
		if(other.tag == "barreira")
		{
			audio.PlayOneShot(barreiraCrash);

			vida--;
				
			if(vida == 2)
			{	
					vidaTexture3.transform.renderer.enabled = false;
					vidaTexture2.transform.renderer.enabled = true;
			}
				if(vida == 1)
				{
					vidaTexture2.transform.renderer.enabled = false;
					vidaTexture1.transform.renderer.enabled = true;			
				}
				if(vida == 0)
				{
					camera1.camera.gameObject.SetActive(true);
					camera2.camera.gameObject.SetActive(false);
					camera3.camera.gameObject.SetActive(false);
					
					volante.gameObject.SetActive(false);
					freio.gameObject.SetActive(false);
					acelerador.gameObject.SetActive(false);
				
					yield return new WaitForSeconds(1);
					audio.PlayOneShot(perdeu);
						
					float x = 135.802f;
					Vector3 position = camera1.transform.position;
					position.x = x;
					camera1.transform.position = position;
				}		
		}
	}
	
	public virtual void Main()
	{
	}
}
