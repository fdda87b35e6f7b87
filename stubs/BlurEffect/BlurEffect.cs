// Stand-in for BlurEffect, the Unity standard-assets image effect that blurs what the camera shows
// (added to the main camera behind the GUI's screens): nothing is rendered here, so it prints when it starts and stops.
using UnityEngine;

public class BlurEffect : MonoBehaviour {
	void OnEnable() {
		Debug.Log("[BlurEffect] camera image blurred");
	}

	void OnDestroy() {
		Debug.Log("[BlurEffect] camera image no longer blurred");
	}
}
