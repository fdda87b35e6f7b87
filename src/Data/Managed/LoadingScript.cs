/*
 * Runs the loading scene. Depending on MainCoreScript.currentLevel, it either plays the splash
 * animation or performs a one-off action, and it loads MainMenuScene asynchronously. OnGUI calls
 * whichever handler is registered for CurrentState, and the state moves from Splash to Loading
 * once the splash background object is gone. Awake must run first because it picks the text size
 * and fills the state-to-handler table that OnGUI reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    private const int BASE_WIDTH = 320;
    private const int BASE_HEIGHT = 480;
    private const int BASE_RATIO = 2;

    public delegate void OnGuiImplementation();

    private AsyncOperation m_asyncOperation;
    private int lastlevelLoaded;
    public GUISkin bbSkin = null;

    private bool m_hiRes { get; set; }
    
    private Dictionary<A.State, OnGuiImplementation> m_menus;
    public A.State CurrentState { get; set; }

    private float m_normRatioX;
    private float m_normRatioY;

    private bool m_animation;

    private void Awake() 
    {
        if(!GameObject.Find("IABAndroidManager"))
            Instantiate(Resources.Load("prefabs/IABAndroidManager"));

        m_hiRes = false;
        GetDisplayDimensions();
        AssignStateDelegates();
    }
	// Use this for initialization
	private IEnumerator Start () 
    {
        // Any other value sets no state and starts no load, so CurrentState keeps its default and
        // m_asyncOperation stays null.
        lastlevelLoaded = MainCoreScript.currentLevel;
        switch(lastlevelLoaded)
        {
            // Case 0 starts no load here; Update starts it once the splash background object has
            // been destroyed.
            case 0:
                Instantiate(Resources.Load("prefabs/EvtarelAnimPrefab"));
                Instantiate(Resources.Load("prefabs/EvtarelAnimGlowPrefab"));
                CurrentState = A.State.Splash;
                break;
            
            case 11:
                EvtarelAdsManagerScript.EvtarelMoreApps();
                CurrentState = A.State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                break;
            
            case 22:
                EvtarelAdsManagerScript.RateApp();
                CurrentState = A.State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                break;
            
            case 33:
                EtceteraAndroid.showEmailComposer("support@shootout.example","Basketball Shootout Support",string.Empty,true);
                CurrentState = A.State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                break;
            
            case 66:
                TapjoyAndroid.showOffers();
                CurrentState = A.State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                break;
            
            case 77:
                EvtarelAdsManagerScript.FreeApp();
                CurrentState = A.State.Welcome;
                m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                break;
        }
		
        // Wait for the operation to fully complete
		yield return m_asyncOperation;
	}
   	
    private void AssignStateDelegates()
    {
        m_menus = new Dictionary<A.State, OnGuiImplementation>();
        m_menus[A.State.Splash] = ShowSplashScreen;
        m_menus[A.State.Welcome] = ShowWelcome;
        m_menus[A.State.Loading] = ShowLoading;
    }

    private void ShowSplashScreen()
    {
        // Setting this flag inside the drawing handler is what arms the check in Update, so the
        // load cannot begin before the first OnGUI call.
        m_animation = true;
        GUI.Label(Rect.MinMaxRect(0.0f, Screen.height * 0.75f, Screen.width, Screen.height), "LOADING...",
                  (m_hiRes) ? "ResultStageFont" : "ResultStageFontSml");
    }

    private void ShowLoading()
    {
    }

    private void ShowWelcome()
    {
        
        GUI.Label(new Rect(0.0f, 0.0f, Screen.width, Screen.height), "LOADING...\n\n PLEASE WAIT",
                              (m_hiRes) ? "ResultStageFont" : "ResultStageFontSml");
    }

    /// <summary>
    /// Example: a 640x960 screen gives ratios of 2 and 2, which sum to 4 and exceed 2, so the
    /// larger font style is used. The 320x480 base screen sums to exactly 2 and gets the small
    /// style.
    /// </summary>
    private void GetDisplayDimensions()
    {
        m_normRatioX = Screen.width / (float)BASE_WIDTH;
        m_normRatioY = Screen.height / (float)BASE_HEIGHT;
        m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
    }

    private void Update ()
    {
        // The glow animation destroys EvtarelBgPrefab(Clone) at the end of its cycle. Clearing
        // m_animation makes sure the load starts only once.
        if(GameObject.Find("EvtarelBgPrefab(Clone)") == null && m_animation)
        {
            m_animation = false;
            m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
            CurrentState = A.State.Loading;
        }
    }

    private void OnGUI()
    {
        GUI.skin = bbSkin;
        // The dictionary indexer throws for a state that has no entry; only Splash, Welcome and
        // Loading are registered.
        m_menus[CurrentState]();
    }

}
