/*
 * Follows one finger that began its touch on the speed texture, adding frame time to speedupcar
 * while it stays down and pushing carro forward while acelerando is set.
 */
using UnityEngine;

public class TouchAccelerator : MonoBehaviour {
	public GUITexture speed;
	private int fingerId = -1;
	public float speedupcar;
	public GameObject carro;
	public bool acelerando = false;
	
	void Update(){
		bool isSpeed = false;
		foreach (Touch t in Input.touches){
			
			if(!isSpeed){
				
				if (fingerId == -1 && t.phase == TouchPhase.Began && speed.HitTest(t.position)) {
					fingerId = t.fingerId;
					speedupcar += Time.deltaTime;
					isSpeed = true;
					acelerando = true;
				}
				else if (t.fingerId == fingerId){
					speedupcar += Time.deltaTime;
					isSpeed = true;
				}
			}
			// Only the tracked finger lifting or cancelling stops the push.
			if (t.fingerId == fingerId && (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled))
				acelerando = false;
		}

		if(acelerando)
			carro.transform.rigidbody.AddRelativeForce(Vector3.forward * 6f);
		
		// With no matching touch this frame, tracking resets so a new press can claim it.
		if (!isSpeed)
			fingerId = -1;
		
	}
}
