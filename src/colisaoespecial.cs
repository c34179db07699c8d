/*
 * Tracks lives for a car with its own HUD. Car and barrier hits cost a life, a "fim" trigger ends
 * the run at once, and a "rampa" trigger slows the car to a stop. Game over hides hudEspecial,
 * stores "seguir" as "nao" and places camera1 at a fixed x, y and z.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class colisaoespecial : MonoBehaviour
{
	public AudioClip crash;
	public AudioClip barreiraCrash;
	public int vida = 3;
	public GameObject vidaTexture3;
	public GameObject vidaTexture2;
	public GameObject vidaTexture1;
	public GameObject freio;
	public GameObject acelerador;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public AudioClip perdeu;
	public GameObject hudEspecial;
	
	// Use this for initialization
	public virtual void Start()
	{
		// Resets the stored lives and the score flag for a fresh run.
		PlayerPrefs.SetInt("vidas", 3);
		
		PlayerPrefs.SetString("score_ativar", "false");
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
			// Each tag is tested in turn, but a GameObject carries a single tag, so at most one
			// branch runs per contact.
			if(other.tag == "carro")
			{
				audio.PlayOneShot(crash);

				vida--;
					
				if(vida == 2)
				{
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
						
						freio.gameObject.SetActive(false);
						acelerador.gameObject.SetActive(false);
					
						// The cameras and controls change at once. The sound, the HUD, the
						// "seguir" key and the camera move follow one second later, and they never
						// happen if this GameObject is deactivated in between.
						yield return new WaitForSeconds(1);
						audio.PlayOneShot(perdeu);
						
						hudEspecial.gameObject.SetActive(false);
						PlayerPrefs.SetString("seguir", "nao");
						
						float x = 135.802f;
						Vector3 position = camera1.transform.position;
						position.x = x;
						camera1.transform.position = position;
						
						// Three separate writes set x, y and z in turn, leaving camera1 at one
						// fixed point however it stood before.
						float y = 8.061324f;
						Vector3 position2 = camera1.transform.position;
						position2.y = y;
						camera1.transform.position = position2;
						
						float z = 0.2438211f;
						Vector3 position3 = camera1.transform.position;
						position3.z = z;
						camera1.transform.position = position3;
					}
			}	
			
			if(other.tag == "barreira")
			{
				// Barrier hits, unlike car hits, leave the stored "vidas" key unchanged.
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
						
						freio.gameObject.SetActive(false);
						acelerador.gameObject.SetActive(false);
					
						yield return new WaitForSeconds(1);
						audio.PlayOneShot(perdeu);
						
						hudEspecial.gameObject.SetActive(false);
						PlayerPrefs.SetString("seguir", "nao");
						
						float x = 135.802f;
						Vector3 position = camera1.transform.position;
						position.x = x;
						camera1.transform.position = position;
						
						float y = 8.061324f;
						Vector3 position2 = camera1.transform.position;
						position2.y = y;
						camera1.transform.position = position2;
						
						float z = 0.2438211f;
						Vector3 position3 = camera1.transform.position;
						position3.z = z;
						camera1.transform.position = position3;
					}		
			}
			
			if(other.tag == "rampa")
			{
				// The slowdown starts one second after touching the ramp.
				yield return new WaitForSeconds(1);
				
				StartCoroutine(desacelerar());
			}
			
			if(other.tag == "fim")
			{
				// Ends the run whatever vida holds, with the same changes as losing the last life.
				audio.PlayOneShot(crash);
				
				camera1.camera.gameObject.SetActive(true);
				camera2.camera.gameObject.SetActive(false);
				camera3.camera.gameObject.SetActive(false);
						
				freio.gameObject.SetActive(false);
				acelerador.gameObject.SetActive(false);
					
				yield return new WaitForSeconds(1);
				audio.PlayOneShot(perdeu);
						
				hudEspecial.gameObject.SetActive(false);
				PlayerPrefs.SetString("seguir", "nao");
						
				float x = 135.802f;
				Vector3 position = camera1.transform.position;
				position.x = x;
				camera1.transform.position = position;
						
				float y = 8.061324f;
				Vector3 position2 = camera1.transform.position;
				position2.y = y;
				camera1.transform.position = position2;
						
				float z = 0.2438211f;
				Vector3 position3 = camera1.transform.position;
				position3.z = z;
				camera1.transform.position = position3;				
			}
	}
	
	/// <summary>
	/// Raises the rigidbody's drag by 0.07 per step over 110 steps, each waiting at least one
	/// frame, so drag climbs 7.7 above its starting value. Half a second later drag is set to 0
	/// rather than back to that starting value, and velocity is zeroed, stopping the car outright.
	/// </summary>
	public virtual IEnumerator desacelerar()
	{
		for(int i = 0; (i < 110); i += 1)
		{
			yield return new WaitForSeconds(0.00001f);	
			
			gameObject.rigidbody.drag = gameObject.rigidbody.drag + 0.07f;
		}
			yield return new WaitForSeconds(0.5f);	
			
			gameObject.rigidbody.drag = 0;
			gameObject.rigidbody.velocity = new Vector3(0, 0, 0);
	}
	
	public virtual void Main()
	{
	}
}
