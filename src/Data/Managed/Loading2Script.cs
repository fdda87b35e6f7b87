/*
 * Drives the screen shown between scenes and picks its behaviour from MainCoreScript.currentLevel.
 * Start maps that value to a state; for the action codes it also runs the action and starts
 * loading MainMenuScene at once. OnGUI then draws whichever delegate is registered for
 * CurrentState. In the splash state the GUI marks a load as pending and LateUpdate steps a
 * full-screen sprite-sheet animation. MainMenuScene starts loading only when that animation
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loading2Script : MonoBehaviour
{
    private const int BASE_WIDTH = 320;
    private const int BASE_HEIGHT = 480;
    private const int BASE_RATIO = 2;

    public delegate void OnGuiImplementation();

    private AsyncOperation m_asyncOperation;
    private int lastlevelLoaded;
    private GUISkin bbSkin = null;
    private bool m_hiRes { get; set; }
    /// <summary>
    /// OnGUI indexes this map directly, so CurrentState must hold a value that AssignStateDelegates
    /// registered.
    /// </summary>
    private Dictionary<A.State,OnGuiImplementation> m_menus;

    private Rect m_animationRect = new Rect();
    private Rect m_bgRect = new Rect();

    private float m_normRatioX;
    private float m_normRatioY;

    private Texture2D m_bgTexture2d;
    private Texture2D m_animationTexture2d;
    private bool m_animation;

    /// <summary>
    /// Counts the rows of the animation sheet already passed; the animation stops when this reaches
    /// 7.
    /// </summary>
    private int m_ctr;
    private bool m_isLoad;

    public A.State CurrentState { get; set; }

    private void Awake() 
    {

        lastlevelLoaded = 0;
        m_normRatioX = 0f;
        m_normRatioY = 0f;
        m_animation = false;
        m_ctr = 0;
        m_hiRes = false;
        m_isLoad = false;

        EvtarelExt.Ads.DisplayAds();

        // The IABAndroidManager prefab is spawned only when no object with that name exists, so it
        // is created at most once while such an object is alive.
        if(!GameObject.Find("IABAndroidManager"))
            Instantiate(Resources.Load("prefabs/IABAndroidManager"));

        GetDisplayDimensions();
        AssignStateDelegates();
    }
	// Use this for initialization
	private IEnumerator Start () 
    {
        CreateEventsAndGui ();

        m_bgTexture2d = Resources.Load("textures/UserInterface/bg/evtarel_splash") as Texture2D;
        m_animationTexture2d = Resources.Load("textures/UserInterface/bg/smokeglow_1024") as Texture2D;
        // The animation texture is drawn eight screens wide and eight screens tall, so each cell
        // of its 8x8 grid fills the screen. LateUpdate picks the visible cell by moving this rect.
        m_animationRect = new Rect(0, 0, Screen.width * 8, Screen.height * 8);
        m_bgRect = new Rect(0, 0, Screen.width, Screen.height);
     
        lastlevelLoaded = MainCoreScript.currentLevel;
        // Level 0 shows the splash and leaves the scene load until the animation ends. Each other
        // listed code runs its action, switches to the welcome state, which draws nothing, and
        // loads MainMenuScene right away. Any other value sets neither the state nor a load here.
        switch(lastlevelLoaded)
        {
            case 0:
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
   	
    private void CreateEventsAndGui()
    {
        if (Camera.main.GetComponent<LoadingAnimationHandlerScript>() != null)
        {
            Camera.main.GetComponent<LoadingAnimationHandlerScript>().TickShowMenu();
        }

		bbSkin = Resources.Load("ui/BBGUISkin", typeof(GUISkin)) as GUISkin;  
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
        m_animation = true;
        // In the splash state Start has begun no load, so this flags one for LateUpdate to start
        // when the animation ends. The flag is recomputed on every GUI pass.
        m_isLoad = m_asyncOperation == null;
        GUI.DrawTexture(m_bgRect, m_bgTexture2d);
        GUI.DrawTexture(m_animationRect,m_animationTexture2d);
        GUI.Label(Rect.MinMaxRect(0.0f, Screen.height * 0.75f, Screen.width, Screen.height), 
                  "LOADING...",
                  (m_hiRes) ? "ResultStageFont" : "ResultStageFontSml");
    }

    private void ShowLoading()
    {
        m_animation = true;
        GUI.DrawTexture(m_bgRect, m_bgTexture2d);
        GUI.DrawTexture(m_animationRect,m_animationTexture2d);
        GUI.Label(Rect.MinMaxRect(0.0f, Screen.height * 0.75f, Screen.width, Screen.height),
                  "LOADING...",
                  (m_hiRes) ? "ResultStageFont" : "ResultStageFontSml");
    }

    private void ShowWelcome()
    {
    }

    private void GetDisplayDimensions()
    {
        // At 640x960 both ratios are 2, their sum of 4 exceeds BASE_RATIO, and the larger font
        // style is used. At the 320x480 base the sum is exactly 2, which does not count as hi-res.
        m_normRatioX = Screen.width / (float)BASE_WIDTH;
        m_normRatioY = Screen.height / (float)BASE_HEIGHT;
        m_hiRes = (m_normRatioX + m_normRatioY) > BASE_RATIO;
    }

    private void Update ()
    {
    }

    private void OnGUI()
    {
        GUI.skin = bbSkin;
        m_menus[CurrentState]();
    }

    private void LateUpdate()
    {
        if(m_animation)
        {
            // Each frame moves the rect one screen width left, which shows the next cell in the
            // row. Once x reaches eight widths left, the rect returns to x = 0, moves one screen
            // height up to show the next row, and counts that row.
            m_animationRect.x -= Screen.width;

            if (m_animationRect.x <= -Screen.width*8 && m_animationRect.y <= 0)
            {
                m_animationRect.x = 0;
                m_animationRect.y -= Screen.height;
                m_ctr++;
            }

            // After seven rows the animation stops and the rect resets. A pending splash load
            // starts only at this point, and m_isLoad is cleared so the load is requested once.
            if(m_ctr == 7)
            {
                m_ctr = 0;
                m_animation = false;
                m_animationRect.x = 0;
                m_animationRect.y = 0;

                if(m_isLoad)
                {
                    m_asyncOperation = Application.LoadLevelAsync ("MainMenuScene");
                    m_isLoad = false;
                }
            }
        }
    }
}
