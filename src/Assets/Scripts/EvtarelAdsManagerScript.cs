/*
 * Opens external store and web pages through the platform URL handler, from static methods that
 * need no instance or scene state.
 */
using UnityEngine;

public class EvtarelAdsManagerScript : MonoBehaviour {
	public static void EvtarelMoreApps() {
		Application.OpenURL("https://market.android.com/developer?pub=example.code");
	}
	
	public static void FreeApp() {
		Application.OpenURL("http://games.example/free/app.php");
	}
	
	public static void RateApp() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.games.arcade.bballshootout");
	}
}
