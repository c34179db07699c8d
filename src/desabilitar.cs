/*
 * At scene start, destroys the object named "carcaca" and deactivates the one named
 * "ScenePrefabHolder1", both found by name.
 */
using UnityEngine;

[System.Serializable]
public class desabilitar : MonoBehaviour
{
	public GameObject carcaca;
	public GameObject carro1;
	
	// Use this for initialization
	public virtual void Start()
	{
		carcaca = GameObject.Find("carcaca");
		Destroy(carcaca);
		
		carro1 = GameObject.Find("ScenePrefabHolder1");		
		carro1.gameObject.SetActive(false);
	}
	
	public virtual void Main()
	{
	}
}
