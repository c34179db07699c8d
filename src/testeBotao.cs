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
			RaycastHit p;
			p = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out p))
			{
				if (p.transform.tag == "pedal")
				{
					carro.transform.rigidbody.AddRelativeForce(UnityEngine.Vector3.forward*(-35));
				}

				if (p.transform.tag == "re")
				{
					carro.transform.rigidbody.AddRelativeForce(UnityEngine.Vector3.forward*35);
				}
			}
		}
	}
	

	
	public virtual void Main ()
	{
	}


}
