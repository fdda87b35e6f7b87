// Stand-in for the Evtarel extension's ad and social services (the banner ads and the Facebook and Twitter
// sharing of the Android build): each call prints what the service would have shown or posted.
using UnityEngine;

namespace EvtarelExt {

	public static class Ads {
		public static void DisplayAds() {
			Debug.Log("[Ads] banner ad shown");
		}

		public static void ChangeAdsPos(int p_pos) {
			Debug.Log("[Ads] banner ad moved to " + p_pos);
		}
	}

	public static class Social {
		public static void ShareFacebook(string p_message, string p_link, string p_caption, string p_description, string p_picture, string p_appId, string p_redirect) {
			Debug.Log("[Facebook] post: " + p_message + " | link " + p_link + " | caption " + p_caption + " | description " + p_description
				+ " | picture " + p_picture + " | app " + p_appId + " | redirect " + p_redirect);
		}

		public static void ShareTwitter(string p_message) {
			Debug.Log("[Twitter] tweet: " + p_message);
		}
	}
}
