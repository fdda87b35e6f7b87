/*
 * Runs the main menu. Awake makes sure the persistent event-manager and GUI objects exist,
 * registers for GUI events and restores the ad-tracking counters from PlayerPrefs. Start starts
 * billing, broadcasts the MainMenu state and runs the counter checks. GuiButtonPress turns menu
 * button events into scene loads or quitting. The counters are read in Awake and saved in Start,
 * and the checks run in order so that each awake adds one to the launch counter.
 */
using UnityEngine;

public class MainCoreScript : MonoBehaviour 
{ 
    public static string itemSuccesfullyBought = string.Empty;
    private const string KEY = "YOUR_BILLING_PUBLIC_KEY";
    private const int TRUE = 1;
    private const int FALSE = 0;

    /// <summary>
    /// Read by Loading2Script to choose its screen, where 0 selects the splash.
    /// </summary>
    public static int currentLevel = 0;
   
    public enum MainCoreState
    {
        MainMenu,
        ArcadeMode,
        PracticeMode,
        ChallengeMode,
        ItemShopMenu,
        MyStuffMenu,
        HighScore,
        MoreApps,
        GameSettings,
        Tutorial
    }

    private MainCoreState m_currentState;
    private EventManagerScript m_eventManagerScript;
    private EventObjectScript m_event;
    private EventObjectScript m_setEventMainCoreState;
    /// <summary>
    /// In-memory copy of the saved counters. LoadEvtarel fills it, and the Check methods change it
    /// and write it back.
    /// </summary>
    private EvtarelSaveAdsManagerScript.MainProperties m_evtarelAppProps;

    private void Awake()
    {
        EnsureEssentialsLoaded();
        AchievementManagerScript.SetupAchievements();
        EtceteraAndroid.hideProgressDialog();

        m_eventManagerScript = EventManagerScript.GetInstance();
        
        m_setEventMainCoreState = new EventObjectScript();
        m_event = new EventObjectScript();

        m_eventManagerScript.AddEventListener(GuiButtonPress);

        InitEvtarelAds();
        // Replaces the defaults set by InitEvtarelAds with the restored values.
        LoadEvtarel();
    }

    private void InitEvtarelAds()
    {
        m_evtarelAppProps.isLaunch = FALSE;
        m_evtarelAppProps.rankingCounter = 0;
        m_evtarelAppProps.isFreeApp = FALSE;
    }

    private void GuiButtonPress(EventObjectScript p_eventData)
    {
        if (p_eventData.ID == GameEventScript.EVENT_GUI_STATE)
        {
            switch ((CommonEventDataScript.GuiEventMainMenuData)p_eventData.data)
            {
                case CommonEventDataScript.GuiEventMainMenuData.ArcadeModeNew:

                    // The GUI object is kept across loads by DontDestroyOnLoad, so branches that
                    // leave the menu destroy it first.
                    Destroy(GameObject.Find("Basketball GUI"));
                    ArcadeGamePropsScript.isArcadeNewGame = true;
                    Application.LoadLevelAsync("ArcadeScene");
                    
                    break;

                case CommonEventDataScript.GuiEventMainMenuData.ArcadeModeContinue:

                    Destroy(GameObject.Find("Basketball GUI"));
                    
                    if(ArcadeDataManager.IsArcadeSaved())
                    {
                        // The saved flag is cleared and isArcadeNewGame is set to false before
                        // ArcadeScene loads.
                        ArcadeDataManager.SetSaveArcadeStatus(false);
                        ArcadeGamePropsScript.isArcadeNewGame = false;
                        Application.LoadLevelAsync("ArcadeScene");
                    }

                    break;

                case CommonEventDataScript.GuiEventMainMenuData.PracticeMode:
                   
                    Destroy(GameObject.Find("Basketball GUI"));
                    ArcadeDataManager.SetSaveArcadeStatus(false);
                    ArcadeGamePropsScript.isInGameAds = false;
                    Application.LoadLevelAsync("PracticeScene");
                    
                    break;

                case CommonEventDataScript.GuiEventMainMenuData.ChallengeMode:
                   
                    Destroy(GameObject.Find("Basketball GUI"));
                    ArcadeDataManager.SetSaveArcadeStatus(false);
                    ArcadeGamePropsScript.isInGameAds = false;
                    Application.LoadLevelAsync("ChallengeScene");
                    
                    break;

                case CommonEventDataScript.GuiEventMainMenuData.Exit:

                    Destroy(GameObject.Find("Basketball GUI"));
                    IABAndroid.stopBillingService();
                    Application.Quit();
                    
                    break;

                case CommonEventDataScript.GuiEventMainMenuData.BackFromGoodies:
                    
                    // A saved arcade game reached through in-game ads resumes in ArcadeScene. With
                    // in-game ads but no save, ClassicArcadeScene loads instead; in every other
                    // case the event does nothing.
                    if(ArcadeDataManager.IsArcadeSaved() && ArcadeGamePropsScript.isInGameAds)
                    {
                        Destroy(GameObject.Find("Basketball GUI"));
                        ArcadeDataManager.SetSaveArcadeStatus(false);
                        ArcadeGamePropsScript.isArcadeNewGame = false;
                        ArcadeGamePropsScript.isInGameAds = false;
                        Application.LoadLevelAsync("ArcadeScene");
                    }
                    else if(ArcadeGamePropsScript.isInGameAds)
                    {
                        Destroy(GameObject.Find("Basketball GUI"));
                        Application.LoadLevelAsync("ClassicArcadeScene");
                    }

                    break;

                default:
                    break;
            }
        }
    }

    private void Start()
    {
        m_currentState = MainCoreState.MainMenu;

        IABAndroid.init(KEY);
        IABAndroid.startCheckBillingAvailableRequest();

        m_setEventMainCoreState.ID = GameEventScript.EVENT_SET_MAINCORE_STATE;
        m_setEventMainCoreState.data = m_currentState;
        m_eventManagerScript.DispatchEvent(m_setEventMainCoreState);

        // Trace from fresh prefs, where every value is 0. The first run leaves rankingCounter at 0
        // and saves isLaunch as 1. On each later run LoadEvtarel turns that 1 into one more count,
        // so the third run reaches 2 and fires the free-app event, and the tenth run reaches 9 and
        // fires the star-player event.
        CheckFreeApp();
        CheckStarPlayer();
        CheckRankingCounter();
    }

    private void EnsureEssentialsLoaded()
    {
        GameObject eventManagerObject = GameObject.Find("Event Manager");
        GameObject mainGuiObject = GameObject.Find("Basketball GUI"); 

        if (eventManagerObject == null)
        {
            // Each object is created only when absent and is kept across scene loads, so later
            // scenes find it by name instead of creating another.
            eventManagerObject = new GameObject("Event Manager", typeof(EventManagerScript));
            DontDestroyOnLoad(eventManagerObject);
        }

        if (mainGuiObject == null)
        {
            mainGuiObject = new GameObject("Basketball GUI", typeof(GuiScript));
            DontDestroyOnLoad(mainGuiObject);
        }
    }

    private void CheckFreeApp()
    {
        // Matches only when the counter is exactly 2. The save made here still holds isLaunch 0,
        // and CheckStarPlayer overwrites it right after.
        if(m_evtarelAppProps.rankingCounter == 2)
        {
            DispatchFreeApp();

            m_evtarelAppProps.isFreeApp = TRUE;
            EvtarelSaveAdsManagerScript.SaveEvtarelApp(m_evtarelAppProps);
        }
    }

    private void CheckStarPlayer()
    {
        // After LoadEvtarel, isLaunch is 0 whenever the stored flag was 0 or 1. In those cases
        // this save runs, and it is the save that stores the incremented counter.
        if(m_evtarelAppProps.isLaunch == FALSE)
        {
            m_evtarelAppProps.isLaunch = TRUE;
            EvtarelSaveAdsManagerScript.SaveEvtarelApp(m_evtarelAppProps);
        }
    }

    private void CheckRankingCounter()
    {
        // Matches exactly 9, so the event fires on that one run and not on later ones.
        if(m_evtarelAppProps.rankingCounter == 9)
        {
            DispatchStarPlayer();
        }
    }

    private void LoadEvtarel()
    {
        m_evtarelAppProps = EvtarelSaveAdsManagerScript.RestoreEvtarelApp();
        
        // A run is counted only when the previous run saved isLaunch as 1. The reset to 0 stays in
        // memory until CheckStarPlayer saves.
        if(m_evtarelAppProps.isLaunch == TRUE)
        {
            m_evtarelAppProps.rankingCounter++;
            m_evtarelAppProps.isLaunch = FALSE;
        }
    }

    private void DispatchFreeApp()
    {
        m_event.ID = GameEventScript.EVENT_FREE_APP;
        m_eventManagerScript.DispatchEvent(m_event);
    }

    private void DispatchStarPlayer()
    {
        m_event.ID = GameEventScript.EVENT_STAR_PLAYER;
        m_eventManagerScript.DispatchEvent(m_event);
    }

    private void OnDestroy()
    {
        // The event manager can outlive this scene, so the listener is removed to stop calls into
        // a destroyed component.
        m_eventManagerScript.RemoveEventListener(GuiButtonPress);
    }
}
