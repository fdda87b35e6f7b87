// Stand-in for the TapjoyAndroid plug-in (Tapjoy's featured app and offer wall on Android):
// each call prints what it would have shown.
using UnityEngine;

public static class TapjoyAndroid {
	public static void showFeaturedApp() {
		Debug.Log("[TapjoyAndroid] featured app shown");
	}

	public static void showOffers() {
		Debug.Log("[TapjoyAndroid] offer wall shown (free tickets offers)");
	}
}
