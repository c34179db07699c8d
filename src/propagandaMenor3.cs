/*
 * Swaps two promotional objects every 4.2 seconds and opens a store listing when the player clicks
 * a collider with a particular tag. Start shows the first object and hands the swapping to the
 * carrosel coroutine. Update raycasts from the main camera on each left click. baixarGame opens a
 * fixed listing that differs from the one the click opens.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class propagandaMenor3 : MonoBehaviour
{
	public GameObject prop1;
	public GameObject prop2;
	public virtual void Start ()
	{
		prop1.gameObject.SetActive(true);
		StartCoroutine(carrosel());
	}
	
	public virtual void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.tag == "terry")
				{
					Application.OpenURL("market://details?id=com.galvevel.moto.racing.hd");
				}
			}
		}
	}
	
	public virtual IEnumerator carrosel ()
	{
		int i = 0;
		// Ten steps in total; i = 9 is odd, so prop2 stays shown when the loop ends.
		while (i < 10)
		{
			if (i%2 == 0)
			{
				prop1.gameObject.SetActive(true);
				prop2.gameObject.SetActive(false);
			}
			else
			{
				prop2.gameObject.SetActive(true);
				prop1.gameObject.SetActive(false);
			}
			// The wait uses scaled time, so pausing with timeScale zero also pauses the swapping.
			yield return new WaitForSeconds(4.2f);
			i++;
		}
	}
	
	
	public virtual void baixarGame ()
	{
		Application.OpenURL("market://details?id=com.elrevel.terryfire.beatup.shooting");
	}
	
	public virtual void Main ()
	{
	}


}
