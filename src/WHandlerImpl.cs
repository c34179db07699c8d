using UnityEngine;
using static WPresage;

[System.Serializable]
public class WHandlerImpl : MonoBehaviour, IADHandler {
	// Called when an Ad from presage Store is not found
		public void OnAdNotFound () {
		}
		
		// Called when an Ad from presage Store is found
		public void OnAdFound () {
		}

		// Called when an Ad from presage Store is closed
		public void OnAdClosed () {
		}
}
