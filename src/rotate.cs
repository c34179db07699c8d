/*
 * Spins its object about its own vertical axis at 40 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class rotate : MonoBehaviour
{
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		// Scaling by deltaTime keeps the speed independent of frame rate.
		transform.Rotate(0, 40*Time.deltaTime, 0);
	}
	
	public virtual void Main ()
	{
	}


}
