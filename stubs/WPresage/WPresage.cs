// Stand-in for the Presage ad SDK (not the SDK itself), written from the calls the scripts make.
// There is no ad network: before Initialize a request finds no ad; after it, the ad is found,
// shown and closed at once, each step answered through the handler and logged.
using UnityEngine;

public class WPresage
{
	public interface IADHandler
	{
		void OnAdNotFound();
		void OnAdFound();
		void OnAdClosed();
	}

	public static bool initialised;

	public static void Initialize()
	{
		initialised = true;
		Debug.Log("Presage init");
	}

	public static void AdToServe(string type, IADHandler handler)
	{
		if (!initialised)
		{
			Debug.Log("Presage " + type + " not found");
			handler.OnAdNotFound();
			return;
		}
		Debug.Log("Presage " + type + " found");
		handler.OnAdFound();
		Debug.Log("Presage " + type + " closed");
		handler.OnAdClosed();
	}
}
