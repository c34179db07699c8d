/*
 * On start, activates inter at once and ads 0.2 seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class inicio : MonoBehaviour
{
	public GameObject inter;
	public GameObject ads;

	public void Start()
	{
		StartCoroutine(inteface());
	}


	public IEnumerator inteface()
	{
		this.inter.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		this.ads.gameObject.SetActive(true);
	}
}
