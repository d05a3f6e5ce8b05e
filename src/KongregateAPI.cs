/*
 * Asks the hosting page to start the Kongregate API, which calls back with the user's details; the
 * object survives level loads.
 */
using UnityEngine;

public class KongregateAPI : MonoBehaviour {
	public bool isKongregate;
	public int userId;
	[System.NonSerialized]
	public static string username = "Guest";
	public string gameAuthToken = string.Empty;
	
	public void OnKongregateAPILoaded(object userInfoString) {
		isKongregate = true;
		Debug.Log("ON KONG");
		// Splits on '|' into id, name and token; a non-numeric id makes int.Parse throw.
		var userInfoParams = ((string)userInfoString).Split("|"[0]);
		userId = int.Parse(userInfoParams[0]);
		username = userInfoParams[1];
		gameAuthToken = userInfoParams[2];
	}
	
	public void Awake() {
		DontDestroyOnLoad(this);
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" +
									" kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" +
									"}");
	}
}
