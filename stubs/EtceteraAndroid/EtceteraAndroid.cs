// Stand-in for the EtceteraAndroid plug-in (Android native dialogs and the e-mail composer):
// each call prints what it would have shown.
using UnityEngine;

public static class EtceteraAndroid {
	public static void hideProgressDialog() {
		Debug.Log("[EtceteraAndroid] progress dialog hidden");
	}

	public static void showEmailComposer(string p_to, string p_subject, string p_body, bool p_isHTML) {
		Debug.Log("[EtceteraAndroid] e-mail composer: to " + p_to + ", subject \"" + p_subject + "\", body \"" + p_body + "\"" + (p_isHTML ? " (HTML)" : string.Empty));
	}
}
