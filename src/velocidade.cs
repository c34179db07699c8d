using UnityEngine;

public class velocidade : MonoBehaviour
{
	public GUITexture speed;
	public float speedupcar = 0;
	public GameObject carro;
	public bool acelerando= false;

	//Hold the GUI finger's Finger ID
	private int fingerId=-1;
	
	//Hold each Finger Touch strength
	private int touchId = -1;
	void Update()
	{
		bool flagTouch=false;
		
		//scan all user's touch
		foreach(Touch touch in Input.touches)
		{
			//If no guiFinger is assigned
			if(!flagTouch)
			{
				//Check for any touch that began within the Touch Pad area
				if(fingerId==-1 && touch.phase == TouchPhase.Began &&
				   speed.HitTest(touch.position))
				{
					//Assign the finger that started from the Touch Pad area
					fingerId=touch.fingerId;
					
					//Increase the touch strength
					speedupcar += Time.deltaTime;
					
					//Set found true
					flagTouch=true;

					acelerando = true;
				}
				else if(touch.fingerId==fingerId)
				{
					//Increase the touch strength
					speedupcar += Time.deltaTime;
					
					//Set found true
					flagTouch=true;
				}
			}
			
			//If the pad's finger ended or canceled, stop accelerating
			if(touch.fingerId==fingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
			{
				acelerando = false;
			}
		}

		if (acelerando == true)
		{
			carro.transform.rigidbody.AddRelativeForce (Vector3.forward * -6f);
		}

		//Reset GUI Touch each we don't found the tracked Finger
		if(!flagTouch)
		{
				
			fingerId=-1;
			
		}
	}
}
