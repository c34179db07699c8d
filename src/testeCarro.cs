/*
 * Drives a four-wheel car from the input axes, with rear-wheel drive and front-wheel steering.
 */
using System;
using UnityEngine;

[Serializable]
public class testeCarro : MonoBehaviour
{
	public WheelCollider wheel_FR;
	public WheelCollider wheel_FL;
	public WheelCollider wheel_RR;
	public WheelCollider wheel_RL;
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		// Motor torque ranges from -50 to 50 as the vertical axis goes from -1 to 1.
		wheel_RL.motorTorque = 50*Input.GetAxis("Vertical");
		wheel_RR.motorTorque = 50*Input.GetAxis("Vertical");
		// The steer angle ranges from -10 to 10 degrees.
		wheel_FL.steerAngle = 10*Input.GetAxis("Horizontal");
		wheel_FR.steerAngle = 10*Input.GetAxis("Horizontal");
	}
	
	public virtual void Main ()
	{
	}


}
