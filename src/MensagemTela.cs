/*
 * Shows a start message over hidden pedals, then waits for a tap on the object tagged "x" to close
 * it. Start launches ativar, and Update raycasts each tap; a hit on "x" plays the select sound,
 * turns the pedals back on and deactivates this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MensagemTela : MonoBehaviour
{
	public AudioClip select;
	public GameObject freio;
	public GameObject acelerador;
	public GameObject mensagem;
	public GameObject fundo;
	public GameObject x;
	
	public virtual void Start()
	{
		StartCoroutine(ativar());
	}
	
	public virtual void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.tag == "x")
				{
					audio.PlayOneShot(select);
					
					freio.gameObject.SetActive(true);
					acelerador.gameObject.SetActive(true);
					
					gameObject.SetActive(false);
				}
			}
		}
	}
	
	public virtual IEnumerator ativar()
	{
		// The pedals are hidden and the message shown only after this delay, so for the first 0.3
		// seconds the pedals stay visible.
		yield return new WaitForSeconds(0.3f);
		
		freio.gameObject.SetActive(false);
		acelerador.gameObject.SetActive(false);
		
		mensagem.transform.renderer.enabled = true;
		fundo.transform.renderer.enabled = true;
		x.transform.renderer.enabled = true;
	}
	
	public virtual void Main()
	{
	}
}
