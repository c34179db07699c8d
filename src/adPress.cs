/*
 * Requests an interstitial ad from Presage when this object starts.
 */
using UnityEngine;
using System;

[Serializable]
public class adPress : MonoBehaviour
{
	public void Start()
	{
		WHandlerImpl handler = new WHandlerImpl();
		WPresage.AdToServe("interstitial", handler);
	}
}
