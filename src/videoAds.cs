/*
 * Declares a component whose lifecycle methods have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class videoAds : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{

	}
}
