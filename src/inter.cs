/*
 * Defines a Unity component whose Start method does nothing.
 */
using UnityEngine;

[System.Serializable]
public class inter : MonoBehaviour {
	/// <summary>
	/// Unity calls Start once before the component's first Update.
	/// </summary>
	public void Start () {
	}
}
