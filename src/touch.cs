using UnityEngine;

public class touch : MonoBehaviour
{
	public TouchDriveManager TouchDriveManager;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
