/*
 * Persists across scene loads and asks the hosting web page to load its platform API; the callback
 * records user id, name and token, which otherwise keep their defaults.
 */
using UnityEngine;

public class KongregateConnection : MonoBehaviour
{
	private bool isKongregate = false;
	private int userId;
	private string username = "Guest";
	private string gameAuthToken = string.Empty;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		
		Application.ExternalEval(
			"if(typeof(kongregateUnitySupport) != 'undefined'){" +
				" kongregateUnitySupport.initAPI('Kongregate', 'OnKongregateAPILoaded');" +
					"};"
			);
	}
	
	private void OnKongregateAPILoaded(string userInfoString)
	{
		isKongregate = true;
		
		// Expects at least three '|'-separated fields with a numeric first one, or indexing or
		// int.Parse throws.
		string[] parameters = userInfoString.Split("|"[0]);
		userId = int.Parse(parameters[0]);
		username = parameters[1];
		gameAuthToken = parameters[2];
	}
}
