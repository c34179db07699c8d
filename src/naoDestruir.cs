/*
 * Keeps its GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class naoDestruir : MonoBehaviour {
    public virtual void Awake () {
	DontDestroyOnLoad(transform.gameObject);	
    }
}
