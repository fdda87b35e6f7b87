// Stand-in for the IABAndroid plug-in (Google Play in-app billing on Android). There is no store here:
// each call prints what the plug-in would have done, and every purchase is answered unpaid (declined)
// through purchaseAnsweredEvent, as the store answers a purchase the player does not pay for.
using System;
using UnityEngine;

public static class IABAndroid {
	// The store's answer to purchaseProduct: the product id (sku), and whether it was paid.
	public static event Action<string, bool> purchaseAnsweredEvent;

	// For tests only (the game never sets it): true makes the stand-in answer purchases as paid.
	public static bool answerPaid;

	public static void init(string p_publicKey) {
		Debug.Log("[IABAndroid] billing initialised");
	}

	public static void startCheckBillingAvailableRequest() {
		Debug.Log("[IABAndroid] checking whether billing is available");
	}

	public static void stopBillingService() {
		Debug.Log("[IABAndroid] billing service stopped");
	}

	public static void purchaseProduct(string p_sku) {
		Debug.Log("[IABAndroid] purchase dialog for product " + p_sku + ": " + (answerPaid ? "paid" : "declined"));
		if (purchaseAnsweredEvent != null) {
			purchaseAnsweredEvent(p_sku, answerPaid);
		}
	}
}
