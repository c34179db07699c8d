/*
 * The steering wheel: while the pointer is held, the horizontal drag turns the wheel about z.
 * GetAngle returns the raw z component of the wheel's rotation quaternion, which carro reads.
 */
using UnityEngine;

[System.Serializable]
public class controle2 : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			transform.Rotate(0, 0, -Input.GetAxis("Mouse X"));
		}
	}
	
	public virtual float GetAngle()
	{
		return transform.rotation.z;
	}
}
