using UnityEngine;

/// <summary>
/// Connects to Tapjoy at startup and logs the connect result. AppID and SecretKey are set in the
/// Inspector.
/// </summary>
public class TapjoySample : MonoBehaviour {
	public string AppID;
	public string SecretKey;

	void Start()
	{
			//Required for Android for loading some Native plugins on a thread
			if (Application.platform == RuntimePlatform.Android) { AndroidJNI.AttachCurrentThread(); }
			
			//Prints all log statements from tapjoy in the console
			TapjoyPlugin.EnableLogging(true);
			
			// Establish the Tapjoy connection with the necessary connect flags
			if(Application.platform == RuntimePlatform.Android)
			{
				// Only Android sends the connect request here. Every platform still asks for tap
				// points and a display ad below.
				TapjoyPlugin.RequestTapjoyConnect( AppID,  SecretKey );
			}
			
			// Make a call to request tap points from the Tapjoy server
			TapjoyPlugin.GetTapPoints();
			
			// Make a call to request a display ad from the Tapjoy server
			TapjoyPlugin.GetDisplayAd();
			
	}
	
	void Awake () {
					// Set up the Tapjoy events associated with this GameObject important to the HandleTapjoyConnect functions below
			Debug.Log("C#: Awaking and adding Tapjoy Events");
			// Subscribing in Awake puts the handlers in place before Start sends the connect
			// request.
			TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess	;
			TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	void OnDisable (){
				// Remove all registered events on disabling (removing) of this GameObject
				 Debug.Log("C#: Disabling and removing Tapjoy Events");
			// These are static events, so without unsubscribing they would keep calling this
			// component after it is disabled.
			TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess	;
			TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}
	
	// Delegate function to handle tapjoy conection success
	public void HandleTapjoyConnectSuccess()
	{
			Debug.Log("C#: HandleTapjoyConnectSuccess");
	}
	
	
	// Delegate function to handle tapjoy conection failure
	public void HandleTapjoyConnectFailed()
	{
			Debug.Log("C#: HandleTapjoyConnectFailed");
	}
	
	
}
