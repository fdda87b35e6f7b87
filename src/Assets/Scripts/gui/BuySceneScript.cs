/*
 * Shows a full-screen loading backdrop while an in-app purchase runs. Awake clears the static
 * click flag, spawns the event listener prefab, removes "Basketball GUI" and computes the scale
 * ratios. Start sends one purchase request picked by MainCoreScript.currentLevel. Each OnGUI pass
 * redraws the backdrop, and once screenClickable is true it loads MainMenuScene.
 */
using UnityEngine;

public class BuySceneScript : MonoBehaviour {
	private const int BASE_WIDTH 	= 320;
	private const int BASE_HEIGHT 	= 480;
	private const int BASE_RATIO 	= 2;
	
	public static bool screenClickable;
	
	private Texture m_loading;
	
	private GUISkin bbSkin;
	
	bool m_hiRes 
	{
	    get;
	    set;
	}
	
	private float m_normRatioX;
	private float m_normRatioY;
	
	void Awake() {
		this.m_loading 		= Resources.Load("textures/UserInterface/bg/bg_loadingScreen") as Texture;
		
		screenClickable 	= false;
		
		Instantiate (Resources.Load ("prefabs/BSAndroidEventListener"));
		Destroy (GameObject.Find ("Basketball GUI"));
		
		this.m_hiRes 		= false;
		
		GetDisplayDimensions();
	}
	
	// Use this for initialization
	void Start () {
		this.bbSkin = GuiScript.GetSkin();
		
		// A level value not listed here matches no case, so no purchase is requested.
		switch(MainCoreScript.currentLevel) {
		case 44:
			IABAndroid.purchaseProduct ("10000");
			break;
		case 555:
			IABAndroid.purchaseProduct ("5000");
			break;
		case 556:
			IABAndroid.purchaseProduct ("5001");
			break;
		case 557:
			IABAndroid.purchaseProduct ("5002");
			break;
		case 558:
			IABAndroid.purchaseProduct ("5003");
			break;
		case 559:
			IABAndroid.purchaseProduct ("5004");
			break;
		case 560:
			IABAndroid.purchaseProduct ("5005");
			break;
		}
	}
	
	private void GetDisplayDimensions() {
        // A 640x960 screen gives ratios 2 and 2, whose sum of 4 exceeds 2, so m_hiRes is true. A
        // 320x480 screen sums to exactly 2, so it is false.
        this.m_normRatioX 	= Screen.width  / (float)BASE_WIDTH;
        this.m_normRatioY 	= Screen.height / (float)BASE_HEIGHT;
        this.m_hiRes 		= (this.m_normRatioX + this.m_normRatioY) > BASE_RATIO;
    }
	
	void OnGUI() {
		GUI.skin = this.bbSkin;
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.m_loading);
		
		if(screenClickable == true) {
			// The flag is cleared before loading so later OnGUI calls don't start a second load.
			screenClickable = false;
			Application.LoadLevelAsync ("MainMenuScene");
		}
	}
}
