/*
 * Turns the two wheel colliders and the two wheel models to follow the steering value that the
 * controle2 component on volante returns from GetAngle, once per physics step.
 */
using UnityEngine;

[System.Serializable]
public class carro : MonoBehaviour
{
	public GameObject volante;
	 
	public WheelCollider wheel_FR; //wheelR
	public WheelCollider wheel_FL; //wheelL
	 
	public GameObject rodaFR;
	public GameObject rodaFL;
	 
	public float rodaFRv;
	
	// Use this for initialization
	public virtual void Start()
	{
		// Keeps the raw y component of rodaFR's rotation quaternion, not an Euler angle, as the
		// rest value that every steering write is offset from.
		rodaFRv = rodaFR.transform.rotation.y;
		((controle2) volante.GetComponent(typeof(controle2))).GetAngle();
	}	
	
	public virtual void FixedUpdate()
	{
		print(((controle2) volante.GetComponent(typeof(controle2))).GetAngle());
		
		// Steering applies only while the value lies strictly between -0.7 and 0.7, and at or
		// beyond either bound the wheels keep their last pose. For example, rodaFRv 0 and a value
		// of 0.3 put y = -0.3 on all four transforms.
		if(!(((controle2) volante.GetComponent(typeof(controle2))).GetAngle() >= 0.7f) && !(((controle2) volante.GetComponent(typeof(controle2))).GetAngle() <= -0.7f))
		{
			float rodaFRy = rodaFRv - 1 * ((controle2) volante.GetComponent(typeof(controle2))).GetAngle();
			Quaternion rota1 = wheel_FL.transform.rotation;
			rota1.y = rodaFRy;
			wheel_FL.transform.rotation = rota1;
			
			float rodaFRy3 = rodaFRv - 1 * ((controle2) volante.GetComponent(typeof(controle2))).GetAngle();
			Quaternion rota2 = wheel_FR.transform.rotation;
			rota2.y = rodaFRy3;
			wheel_FR.transform.rotation = rota2;
			
			float rodaFRy2 = rodaFRv - 1 * ((controle2) volante.GetComponent(typeof(controle2))).GetAngle();
			Quaternion rota = rodaFL.transform.rotation;
			rota.y = rodaFRy2;
			rodaFL.transform.rotation = rota;
			
			float rodaFRy4 = rodaFRv - 1 * ((controle2) volante.GetComponent(typeof(controle2))).GetAngle();
			Quaternion rota3 = rodaFR.transform.rotation;
			rota3.y = rodaFRy4;
			rodaFR.transform.rotation = rota3;
		}
	}
	
	public virtual void Main()
	{
	}
}
