/*
 * Pushes a car's rigidbody forward or backward when the player clicks tagged pedal objects in the
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class testeBotao : MonoBehaviour
{
	public GameObject carro;
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.tag == "pedal")
				{
					// AddRelativeForce works in the car's local space, so -35 pushes along its
					// local backward axis, once per click.
					carro.transform.rigidbody.AddRelativeForce(Vector3.forward*(-35));
				}

				if (hit.transform.tag == "re")
				{
					// This push is the opposite one, +35 along the car's local forward axis.
					carro.transform.rigidbody.AddRelativeForce(Vector3.forward*35);
				}
			}
		}
	}
	

	
	public virtual void Main ()
	{
	}


}
