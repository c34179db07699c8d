/*
 * Initializes the Presage ad SDK when this object starts.
 */
using UnityEngine;
using System;

[Serializable]
public class ini : MonoBehaviour
{
	public void Start()
	{
		WPresage.Initialize();
	}
}
