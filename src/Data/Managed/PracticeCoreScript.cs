/*
 * Controls pausing and resuming practice play by setting Time.timeScale and the physics step, and
 * broadcasts the practice game state through the shared event manager. Pause requests come from
 * GUI events, the Android back key, app pause and loss of focus. Each change is flagged and sent
 * on the next Update, so listeners hear of it once per change. Awake resets time and registers the
 * listener; Start prepares the state event and spawns the practice ball.
 */
using UnityEngine;


public class PracticeCoreScript : MonoBehaviour
{
    public enum PracticeGameState
    {
        Playing,
        Pause
    }

    private PracticeGameState m_currentGameState;
    private PracticeGameState m_lastGameState;

    private bool m_isGamePause;
    /// <summary>
    /// Set on every state change; Update sends the state event and clears it. It starts as true, so
    /// the initial Playing state is announced on the first frame.
    /// </summary>
    private bool m_isGameStateChange;

    private EventManagerScript m_eventManagerScript;

    private EventObjectScript m_setEventCurrGameState = new EventObjectScript();

    private void Start()
    {
        m_setEventCurrGameState.ID = GameEventScript.EVENT_SET_PRACTICE_GAMESTATE;
        m_setEventCurrGameState.data = m_currentGameState;
        CreatePracticeBalls();
    }

    private void initPracticeMode()
    {
        // Time.timeScale is global and survives scene loads, so it is reset to 1 here in case an
        // earlier scene left it at 0.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;
        
        m_currentGameState = PracticeGameState.Playing;
        m_isGamePause = false;
        m_isGameStateChange = true;
    }

    private void Awake()
    {
        m_eventManagerScript = EventManagerScript.GetInstance();
        initPracticeMode();

        m_eventManagerScript.AddEventListener(GuiButtonPress);
    }

    private void CreatePracticeBalls()
    {
        GameObject PracticeBallPrefabClone = (GameObject)Instantiate(Resources.Load("prefabs/PracticeBallPrefab"));
        Vector3 spawnPos = new Vector3(9.32666f,1.353579f,-1.988038f);
        PracticeBallPrefabClone.transform.position = spawnPos;
        PracticeBallPrefabClone.name = "PracticeBalls";
    }

    private void GuiButtonPress(EventObjectScript p_eventData)
    {
        if (p_eventData.ID == GameEventScript.EVENT_GUI_STATE)
        {
            switch ((CommonEventDataScript.GuiEventPracticeData)p_eventData.data)
            {
                case CommonEventDataScript.GuiEventPracticeData.Pause:

                    // The state is set before the helper runs, so the event sent on the next
                    // Update carries the new value.
                    m_currentGameState = PracticeGameState.Pause;
                    SetGameToPause();

                    break;

                case CommonEventDataScript.GuiEventPracticeData.Resume:

                    m_currentGameState = PracticeGameState.Playing;
                    SetGameToResume();

                    break;

                case CommonEventDataScript.GuiEventPracticeData.Exit:

                    Camera.main.depth = -3;
                    Destroy(GameObject.Find("Basketball GUI"));
                    Application.LoadLevelAsync("MainMenuScene");
                    // Resuming after the load has started sets timeScale back to 1, so the next
                    // scene does not inherit a timeScale of 0.
                    SetGameToResume();

                    break;

                default:
                    break;
            }
        }
    }

    private void Update()
    {
        if(m_isGameStateChange)
        {
            m_setEventCurrGameState.data = m_currentGameState;
            m_eventManagerScript.DispatchEvent(m_setEventCurrGameState);
            m_isGameStateChange = false;
        }

        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if(m_currentGameState == PracticeGameState.Playing)
            {
                m_currentGameState = PracticeGameState.Pause;
                SetGameToPause();
            }
            else if(m_currentGameState == PracticeGameState.Pause)
            {
                m_currentGameState = PracticeGameState.Playing;
                SetGameToResume();
            }
        }
    }

    private void OnApplicationPause()
    {
        if(m_currentGameState == PracticeGameState.Playing)
        {
            m_currentGameState = PracticeGameState.Pause;
            SetGameToPause();
        }
    }

    private void OnApplicationFocus(bool p_focus)
    {
        if(!p_focus && m_currentGameState == PracticeGameState.Playing)
        {
            m_currentGameState = PracticeGameState.Pause;
            SetGameToPause();
        }
    }

    private void SetGameToPause()
    {
        // This guard makes repeated pause requests, such as back key, focus loss and app pause
        // arriving together, change nothing and flag at most one event. fixedDeltaTime follows
        // timeScale: 0.02 x 0 = 0 while paused, and 0.02 again after resuming.
        if(!m_isGamePause)
        {
            Time.timeScale = 0;
            m_isGamePause = true;
            m_isGameStateChange = true;
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }
    }

    private void SetGameToResume()
    {
        if(m_isGamePause)
        {
            Time.timeScale = 1;
            m_isGamePause = false;
            m_isGameStateChange = true;
            Time.fixedDeltaTime = 0.02F * Time.timeScale;
        }
    }

    private void OnDestroy()
    {
        m_eventManagerScript.RemoveEventListener(GuiButtonPress);
    }
}
