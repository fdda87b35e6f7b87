using UnityEngine;

// The script of the prefab "prefabs/BSAndroidEventListener" that BuySceneScript instantiates:
// it takes the billing plug-in's answer for the product being bought, credits a paid one,
// and lets the buy scene return to the main menu whatever the answer.
public class BSAndroidEventListenerScript : MonoBehaviour {

	void Awake() {
		IABAndroid.purchaseAnsweredEvent += OnPurchaseAnswered;
	}

	void OnPurchaseAnswered(string p_sku, bool p_paid) {
		if (p_paid) {
			if (p_sku == ItemListScript.BUY_FULL_GAME) {
				PlayerPrefs.SetInt(ItemListScript.FULL_GAME_KEY, 1);
				PlayerPrefs.Save();
			} else {
				ItemManagerScript.AddFunds(GetPackTickets(p_sku));
			}
			//GuiScript shows SuccessBuyFullGame for BUY_FULL_GAME, SuccessBuyTicket for a ticket pack
			MainCoreScript.itemSuccesfullyBought = p_sku;
		}
		BuySceneScript.screenClickable = true;
	}

	// The tickets of a pack, as ItemListScript describes each pack (good for 2 .. 100 rounds of play).
	public static int GetPackTickets(string p_sku) {
		switch (p_sku) {
			case ItemListScript.BUY_TICKET_1: return 2;
			case ItemListScript.BUY_TICKET_2: return 5;
			case ItemListScript.BUY_TICKET_3: return 10;
			case ItemListScript.BUY_TICKET_4: return 25;
			case ItemListScript.BUY_TICKET_5: return 50;
			case ItemListScript.BUY_TICKET_6: return 100;
			default: return 0;
		}
	}

	void OnDestroy() {
		IABAndroid.purchaseAnsweredEvent -= OnPurchaseAnswered;
	}
}
