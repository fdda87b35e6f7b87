/*
 * Runs the arcade power-up cycle, driven by events from EventManagerScript and by countdowns in
 * the main camera's TimerManagerHandlerScript. Once per round, at a set arcade-timer reading, it
 * picks a random power and target ball and announces both. A Powerup GUI state then opens a timed
 * window, and scoring the target ball inside that window activates the power for a level-dependent
 * time. Slow time instead alternates paused and running one-second phases of the arcade timer.
 * Timer states are mirrored into m_powerUpsProps each frame so the save and load events can
 * rebuild a round, and one reused m_event object carries every outgoing event.
 */
using UnityEngine;

public class PowerUpScript : MonoBehaviour
{
    //Class property constants
    private const int POWERUP_ENABLE_TIMER_ID = 101010;
    /// <summary>
    /// Length of the window during which scoring the target ball can activate the power.
    /// </summary>
    private const int POWERUP_DURATION = 5;
    private const int POWERUP_ACTIVATED_TIMER_ID = 202020;
    /// <summary>
    /// Fallback active duration when the item level matches none of LEVEL1 to LEVEL5.
    /// </summary>
    private const int POWERUP_ACTIVATED_DURATION = 5;
    private const int RESUME_TIMER_ID = 303030; 
    /// <summary>
    /// The round's main timer; here it is only read, paused and resumed, never created.
    /// </summary>
    private const int ARCADE_TIMER_ID = 200;
    
    //BiggerRing Constants
    private const int BIGGERRING_LVL1_ACTIVATED_DURATION = 6;
    private const int BIGGERRING_LVL2_ACTIVATED_DURATION = 7;
    private const int BIGGERRING_LVL3_ACTIVATED_DURATION = 8;
    private const int BIGGERRING_LVL4_ACTIVATED_DURATION = 9;
    private const int BIGGERRING_LVL5_ACTIVATED_DURATION = 10;

    //SmallerBall Constants
    private const int SMALLERBALL_LVL1_ACTIVATED_DURATION = 6;
    private const int SMALLERBALL_LVL2_ACTIVATED_DURATION = 7;
    private const int SMALLERBALL_LVL3_ACTIVATED_DURATION = 8;
    private const int SMALLERBALL_LVL4_ACTIVATED_DURATION = 9;
    private const int SMALLERBALL_LVL5_ACTIVATED_DURATION = 10;

    //TeleportBall Constants
    private const int TELEPORTBALL_LVL1_ACTIVATED_DURATION = 6;
    private const int TELEPORTBALL_LVL2_ACTIVATED_DURATION = 7;
    private const int TELEPORTBALL_LVL3_ACTIVATED_DURATION = 8;
    private const int TELEPORTBALL_LVL4_ACTIVATED_DURATION = 9;
    private const int TELEPORTBALL_LVL5_ACTIVATED_DURATION = 10;

    //SlowTime
    private const int SLOWTIME_TIMER_ID = 404040;
    /// <summary>
    /// Each slow phase and each resume phase lasts this long; the arcade timer is paused only
    /// during slow phases.
    /// </summary>
    private const int SLOWTIME_DURATION = 1;
    private const int RESUMETIME_DURATION = 1;

    //PowerUps enumerator
    private const int BIGGER_RING = 1;
    private const int SLOW_TIME = 2;
    private const int POWERUP_SMALLER_BALL = 3;
    /// <summary>
    /// CheckInitRandomPowerUps draws from BIGGER_RING up to this value inclusive, so a new power
    /// must extend this contiguous range.
    /// </summary>
    private const int POWERUP_TELEPORT_BALL = 4;

    //PowerUp item ids
    private const int POWERUP_SMALLERBALL = 2001;
    /// <summary>
    /// Item IDs passed to ItemManagerScript.GetPowerUpLevel to look up each power's upgrade level.
    /// </summary>
    private const int POWERUP_SLOWTIME = 2002;
    private const int POWERUP_BIGGERRING = 2003;
    private const int POWERUP_TELEPORTBALL = 2004;

    //PowerUp upgrade levels
    private const int LEVEL1 = 2;
    /// <summary>
    /// Level values start at 2: a level of 2 selects the LVL1 durations, and any value outside 2 to
    /// 6 takes the default.
    /// </summary>
    private const int LEVEL2 = 3;
    private const int LEVEL3 = 4;
    private const int LEVEL4 = 5;
    private const int LEVEL5 = 6;

    //BOOL values
    private const int TRUE = 0;
    /// <summary>
    /// Flags in m_powerUpsProps are ints where 0 means true and 1 means false, so compare with
    /// these constants, not with literal 1 or 0.
    /// </summary>
    private const int FALSE = 1;

    //private members
    private EventManagerScript m_eventManager;
    /// <summary>
    /// Reused for every outgoing event, so ID and data are overwritten before each DispatchEvent;
    /// when only ID is set, data from the previous dispatch stays attached.
    /// </summary>
    private EventObjectScript m_event;                                  //event object
    private TimerManagerHandlerScript m_timerHandler;                   //timer manager handler

    /// <summary>
    /// Set by InitRandomPowerUps and resent with the enable and activate events.
    /// </summary>
    private CommonEventDataScript.PowerUpList m_currPowerUp;            //enum variable to pass to other scripts
    /// <summary>
    /// Set when the enable window or the active duration runs out; it blocks further activation
    /// until InitPowerUpProps clears it.
    /// </summary>
    private bool m_isPowerExpire;

    /// <summary>
    /// Highest slowTimeCounter value that still starts another slow phase, chosen from the slow
    /// time item level.
    /// </summary>
    private int m_slowTimeMax;
    
    /// <summary>
    /// Flags and remaining timer states are mirrored here each frame so SavePowerUpProps and
    /// LoadPowerUpProps can rebuild the round.
    /// </summary>
    private ArcadeDataManager.PowerUpsProperties m_powerUpsProps;       //structure that will be needed to store

    /// <summary>
    /// Boxed event data compared with Equals: a boxed int equals only another boxed int of the same
    /// value, so the score and random ball events must carry int data.
    /// </summary>
    private object m_scoredBall = 0;
    private object m_randomBall = 0;
    /// <summary>
    /// Random power selection in Update runs only while this is nonzero; Start sets 1 and
    /// EVENT_SET_ARCADE_CURRENTLVL overwrites it.
    /// </summary>
    private int m_currLevel;
    private CommonEventDataScript.ArcadeGameState m_currentArcadeState;
    /// <summary>
    /// True while the consecutive-score fireball is on, so its activate events fire once per
    /// streak.
    /// </summary>
    private bool m_isConsPowerUp;

    /// <summary>
    /// The timer handler must be fetched before InitPowerUpProps, which clears timers through it.
    /// </summary>
    void Awake()
    {
        m_eventManager = EventManagerScript.GetInstance();
        // Timers used here, including ARCADE_TIMER_ID, are managed by the handler on the main
        // camera.
        m_timerHandler = Camera.main.GetComponent(typeof(TimerManagerHandlerScript)) as TimerManagerHandlerScript;
        m_event = new EventObjectScript();

        InitPowerUpProps();
        m_eventManager.AddEventListener(EventHandlerMethod);
    }

    void Start()
    {
        m_currentArcadeState = CommonEventDataScript.ArcadeGameState.Playing;

        // The power is picked when the arcade timer reads 3 less than its value here: a reading of
        // 60 gives a pick at 57. If the timer is missing, powerUpInitTime stays 0.
        if (m_timerHandler.IsTimerValid(ARCADE_TIMER_ID))
        {
            m_powerUpsProps.powerUpInitTime = m_timerHandler.GetState(ARCADE_TIMER_ID);
            m_powerUpsProps.powerUpInitTime -= 3;
        }
        m_currLevel = 1;
        m_isConsPowerUp = false;
    }

    /// <summary>
    /// Resets every prop to its idle value and removes all four power-up timers; when run on
    /// TimesUp or Starting, powerUpInitTime becomes 0 instead of the Start-derived value.
    /// </summary>
    private void InitPowerUpProps()
    {
        m_powerUpsProps.powerUpInitTime         = 0;
        m_powerUpsProps.isPowerInitFinish       = FALSE;
        m_powerUpsProps.isPowerActive           = FALSE;          
        m_powerUpsProps.isPowerEnable           = FALSE;          
        m_powerUpsProps.powerActiveTime         = 0;
        m_powerUpsProps.powerEnableTime         = 0;
        m_powerUpsProps.randBall                = 0;
        m_powerUpsProps.randPower               = 0;
        m_powerUpsProps.slowTimeCounter         = 0;             
        m_powerUpsProps.slowTimeActive          = FALSE;          
        m_powerUpsProps.powerSlowTimeActive     = 0;      
        m_powerUpsProps.powerResumeTimeActive   = 0;

        ClearAllPowerUpTimer();
        m_isPowerExpire = false;
        m_slowTimeMax = 0;
    }

    /// <summary>
    /// Single listener for every event this component reacts to; other IDs are ignored.
    /// </summary>
    private void EventHandlerMethod(EventObjectScript p_eventData)
    {
        switch (p_eventData.ID)
        {
            case GameEventScript.EVENT_SET_RANDOMBALL:
                // This is the only place m_randomBall is set; the int copy in the props is what
                // gets saved.
                m_randomBall = p_eventData.data;
                m_powerUpsProps.randBall = (int)m_randomBall;
                break;

            case GameEventScript.EVENT_GUI_STATE:
                // Only the Powerup GUI state opens the enable window.
                CommonEventDataScript.GuiEventArcadeData _tempGuiEventData = (CommonEventDataScript.GuiEventArcadeData)(int)p_eventData.data;
                if (_tempGuiEventData == CommonEventDataScript.GuiEventArcadeData.Powerup)
                {
                    EnablePowerUp();
                }


                break;

            case GameEventScript.EVENT_ADDSCORE:
                m_scoredBall = p_eventData.data;
                // Activation needs the target ball, an open window, no active power and no expiry,
                // so at most one activation happens until InitPowerUpProps runs.
                if (m_randomBall.Equals(m_scoredBall) && m_powerUpsProps.isPowerActive == FALSE && m_powerUpsProps.isPowerEnable == TRUE && !m_isPowerExpire)
                {
                    ActivatePowerUp();
                }
                break;

            case GameEventScript.EVENT_SET_ARCADE_GAMESTATE:
                m_currentArcadeState = (CommonEventDataScript.ArcadeGameState)(int)p_eventData.data;
                CommonEventDataScript.ArcadeGameState _tempState = (CommonEventDataScript.ArcadeGameState)(int)p_eventData.data;

                // Both the end of a round and the start of a new one wipe props and timers.
                if (_tempState == CommonEventDataScript.ArcadeGameState.TimesUp || _tempState == CommonEventDataScript.ArcadeGameState.Starting)
                {
                    InitPowerUpProps();
                }
                break;

            case GameEventScript.EVENT_SAVE_ARCADE:
                SavePowerUpProps();
                break;

            case GameEventScript.EVENT_LOAD_ARCADE:
                // Announces the load, with an empty string as data, before restoring props.
                m_event.ID = GameEventScript.EVENT_LOAD_POWERUP_PROPS;
                m_event.data = string.Empty;
                m_eventManager.DispatchEvent(m_event);
                LoadPowerUpProps();
                break;

            case GameEventScript.EVENT_SET_ARCADE_CURRENTLVL:
                m_currLevel = (int)p_eventData.data;
                break;

            case GameEventScript.EVENT_CONSECUTIVE_COUNTER:
                int _consCounter = (int)p_eventData.data;
                // Turns the fireball on once when the streak reaches 3 and off when it drops to 0;
                // counts of 1 or 2, and higher counts while on, do nothing.
                if (_consCounter >= 3 && m_isConsPowerUp == false)
                {
                    m_isConsPowerUp = true;
                    m_event.ID = GameEventScript.EVENT_ACTIVATE_FIREBALL;
                    m_eventManager.DispatchEvent(m_event);

                    m_event.ID = GameEventScript.EVENT_ARCADE_POWERUPS;
                    m_event.data = m_isConsPowerUp;
                    m_eventManager.DispatchEvent(m_event);
                }
                else if (_consCounter == 0)
                {
                    m_isConsPowerUp = false;
                    m_event.ID = GameEventScript.EVENT_REMOVE_FIREBALL;
                    m_eventManager.DispatchEvent(m_event);

                    m_event.ID = GameEventScript.EVENT_ARCADE_POWERUPS;
                    m_event.data = m_isConsPowerUp;
                    m_eventManager.DispatchEvent(m_event);
                }
                break;

            default:break;
        }
    }
    
    //update method
    void Update()
    {
        // Selection is skipped while the level is 0; the timer checks still run every frame.
        if (m_currLevel != 0)
        {
            CheckInitRandomPowerUps();
        }
        PowerUpEnableTimerCheck();
        PowerUpActivatedTimerCheck();
        SlowTimerImplementation();
    }

    private void CheckInitRandomPowerUps()
    {
        // Runs once per round: isPowerInitFinish becomes TRUE after the pick and returns to FALSE
        // on TimesUp.
        if (m_currentArcadeState == CommonEventDataScript.ArcadeGameState.Playing && m_powerUpsProps.isPowerInitFinish == FALSE)
        {
            if (m_timerHandler.IsTimerValid(ARCADE_TIMER_ID) && 
                m_timerHandler.GetState(ARCADE_TIMER_ID) == m_powerUpsProps.powerUpInitTime &&
                m_powerUpsProps.isPowerInitFinish == FALSE)
            {
                // Integer Random.Range excludes its maximum: randPower is 1 to 4 and randBall 1 to
                // 5.
                m_powerUpsProps.randPower = Random.Range(BIGGER_RING, POWERUP_TELEPORT_BALL + 1);
                m_powerUpsProps.randBall = Random.Range(1, 6);
                InitRandomPowerUps();
                m_powerUpsProps.isPowerInitFinish = TRUE;
            }
        }
        else if (m_currentArcadeState == CommonEventDataScript.ArcadeGameState.TimesUp)
        {
            m_powerUpsProps.isPowerInitFinish = FALSE;
        }
    }

    /// <summary>
    /// Maps randPower to the list value, then announces the power and the target ball; load calls
    /// it again to re-announce the saved pick. Values outside 1 to 4 announce None.
    /// </summary>
    private void InitRandomPowerUps()
    {
        switch (m_powerUpsProps.randPower)
        {
            case BIGGER_RING:
                m_currPowerUp = CommonEventDataScript.PowerUpList.BiggerRing;
                m_powerUpsProps.randPower = BIGGER_RING;
                break;

            case SLOW_TIME:
                m_currPowerUp = CommonEventDataScript.PowerUpList.SlowTime;
                m_powerUpsProps.randPower = SLOW_TIME;
                break;

            case POWERUP_SMALLER_BALL:
                m_currPowerUp = CommonEventDataScript.PowerUpList.SmallerBall;
                m_powerUpsProps.randPower = POWERUP_SMALLER_BALL;
                break;

            case POWERUP_TELEPORT_BALL:
                m_currPowerUp = CommonEventDataScript.PowerUpList.TeleportBall;
                m_powerUpsProps.randPower = POWERUP_TELEPORT_BALL;
                break;

            default: m_currPowerUp = CommonEventDataScript.PowerUpList.None; break;
        }

        m_event.ID = GameEventScript.EVENT_INIT_POWERUPS;
        m_event.data = m_currPowerUp;
        m_eventManager.DispatchEvent(m_event);

        // The ball number is sent as a boxed int, matching the cast in the EVENT_SET_RANDOMBALL
        // handler.
        m_event.ID = GameEventScript.EVENT_SET_RANDOMBALL;
        m_event.data = m_powerUpsProps.randBall;
        m_eventManager.DispatchEvent(m_event);
    }

    /// <summary>
    /// Mirrors the window's state each frame; if it ends before activation, sends
    /// EVENT_POWERUP_EXPIRED and blocks activation for the rest of the round.
    /// </summary>
    private void PowerUpEnableTimerCheck()
    {
        if (m_timerHandler.IsTimerValid(POWERUP_ENABLE_TIMER_ID))
        {
            m_powerUpsProps.powerEnableTime = m_timerHandler.GetState(POWERUP_ENABLE_TIMER_ID);

            if (m_timerHandler.IsTimerEnd(POWERUP_ENABLE_TIMER_ID))
            {
                m_timerHandler.RemoveTimer(POWERUP_ENABLE_TIMER_ID);
                m_event.ID = GameEventScript.EVENT_POWERUP_EXPIRED;
                m_eventManager.DispatchEvent(m_event);
                m_powerUpsProps.powerEnableTime = 0;
                m_isPowerExpire = true;
            }
        }
    }

    /// <summary>
    /// On end it sends EVENT_REMOVE_POWERUP and sets the expiry flag, while isPowerActive stays
    /// TRUE.
    /// </summary>
    private void PowerUpActivatedTimerCheck()
    {
        if (m_timerHandler.IsTimerValid(POWERUP_ACTIVATED_TIMER_ID))
        {
            m_powerUpsProps.powerActiveTime = m_timerHandler.GetState(POWERUP_ACTIVATED_TIMER_ID);

            if (m_timerHandler.IsTimerEnd(POWERUP_ACTIVATED_TIMER_ID))
            {
                m_timerHandler.RemoveTimer(POWERUP_ACTIVATED_TIMER_ID);
                m_event.ID = GameEventScript.EVENT_REMOVE_POWERUP;
                m_eventManager.DispatchEvent(m_event);
                m_powerUpsProps.powerActiveTime = 0;
                m_isPowerExpire= true;
            }
        }
    }

    /// <summary>
    /// Drives slow time as alternating phases: a slow phase with the arcade timer paused, then a
    /// resume phase with it running.
    /// </summary>
    private void SlowTimerImplementation()
    {
        if (m_timerHandler.IsTimerValid(SLOWTIME_TIMER_ID))
        {
            m_powerUpsProps.powerSlowTimeActive = m_timerHandler.GetState(SLOWTIME_TIMER_ID);

            if (m_timerHandler.IsTimerEnd(SLOWTIME_TIMER_ID))
            {
                // EndTimer rather than RemoveTimer is used, and SlowTimePowerUp later restarts
                // this ID with StartTimer alone, without a new SetTimer.
                m_timerHandler.EndTimer(SLOWTIME_TIMER_ID);
                m_powerUpsProps.powerSlowTimeActive = 0;
                m_timerHandler.ResumeTimer(ARCADE_TIMER_ID);

                if (!m_timerHandler.IsTimerValid(RESUME_TIMER_ID))
                {
                    m_timerHandler.SetTimer(RESUME_TIMER_ID, RESUMETIME_DURATION, false);
                    m_timerHandler.StartTimer(RESUME_TIMER_ID);
                }

                // Counts finished slow phases; only InitPowerUpProps and a load reset it.
                m_powerUpsProps.slowTimeCounter++;
            }

        }

        // Resume phases are followed only while slow time is active.
        if (m_timerHandler.IsTimerValid(RESUME_TIMER_ID) && m_powerUpsProps.slowTimeActive == TRUE)
        {
            m_powerUpsProps.powerResumeTimeActive = m_timerHandler.GetState(RESUME_TIMER_ID);

            if (m_timerHandler.IsTimerEnd(RESUME_TIMER_ID))
            {
                m_timerHandler.RemoveTimer(RESUME_TIMER_ID);
                m_powerUpsProps.powerResumeTimeActive = 0;

                // With the default m_slowTimeMax of 4, counts 1 to 4 start another slow phase and
                // count 5 ends the power, giving five slow phases in all.
                if (m_powerUpsProps.slowTimeCounter <= m_slowTimeMax)
                {
                    SlowTimePowerUp();
                }
                else
                {
                    m_powerUpsProps.slowTimeActive = FALSE;
                    m_event.ID = GameEventScript.EVENT_REMOVE_DARKENED_LIGHTS;
                    // The lights event needs an object named Point light in the scene, looked up
                    // by name each time.
                    m_event.data = GameObject.Find("Point light").transform;
                    m_eventManager.DispatchEvent(m_event);
                }

            }
        }
    }

    /// <summary>
    /// Pauses the arcade timer, then starts the slow timer, which must already exist from an
    /// earlier SetTimer.
    /// </summary>
    private void SlowTimePowerUp()
    {
        //----- SET PAUSE ARCADE TIMER HERE: -----
        m_timerHandler.PauseTimer(ARCADE_TIMER_ID);
        //----------

        m_timerHandler.StartTimer(SLOWTIME_TIMER_ID);
    }

    /// <summary>
    /// Opens the window only if no window timer exists, so repeated Powerup GUI events do not
    /// restart it.
    /// </summary>
    private void PowerUpEnableSetTimer()
    {
        if (!m_timerHandler.IsTimerValid(POWERUP_ENABLE_TIMER_ID))
        {
            m_timerHandler.SetTimer(POWERUP_ENABLE_TIMER_ID, POWERUP_DURATION, false);
            m_timerHandler.StartTimer(POWERUP_ENABLE_TIMER_ID);
        }
    }

    //use this method when PowerUp is activated
    private void PowerUpTimeActivated(int p_duration)
    {
        // An existing active timer is kept, so a second activation cannot extend it.
        if (!m_timerHandler.IsTimerValid(POWERUP_ACTIVATED_TIMER_ID))
        {
            m_timerHandler.SetTimer(POWERUP_ACTIVATED_TIMER_ID, p_duration, false);
            m_timerHandler.StartTimer(POWERUP_ACTIVATED_TIMER_ID);
        }
    }

    /// <summary>
    /// Sent on each Powerup GUI state; isPowerEnable stays TRUE until InitPowerUpProps or a load
    /// resets it.
    /// </summary>
    private void EnablePowerUp()
    {
        m_event.ID = GameEventScript.EVENT_ENABLE_POWERUP;
        m_event.data = m_currPowerUp;
        m_eventManager.DispatchEvent(m_event);

        PowerUpEnableSetTimer();
        m_powerUpsProps.isPowerEnable = TRUE;
    }

    private void ActivatePowerUp()
    {
        // Removing the enable timer first stops the expiry event from firing once the power is in
        // use.
        m_timerHandler.RemoveTimer(POWERUP_ENABLE_TIMER_ID);
        m_powerUpsProps.powerEnableTime = 0;
        // A randPower outside 1 to 4 activates nothing.
        switch (m_powerUpsProps.randPower)
        {
            case BIGGER_RING:
                ActivateBiggerRing();
                break;

            case SLOW_TIME:
                ActivateSlowTime();
                break;

            case POWERUP_SMALLER_BALL:
                ActivateSmallerBall();
                break;

            case POWERUP_TELEPORT_BALL:
                ActivateTeleportBall();
                break;

            default: break;
        }
    }

    private void ActivateBiggerRing()
    {
        DispatchActivatePowerUp();
        // Example: a level of 4 matches LEVEL3 and gives 8; a level of 1 falls to the default
        // POWERUP_ACTIVATED_DURATION of 5.
        int _level = ItemManagerScript.GetPowerUpLevel(POWERUP_BIGGERRING);
        switch (_level)
        {
            case LEVEL1:
                PowerUpTimeActivated(BIGGERRING_LVL1_ACTIVATED_DURATION);
                break;
            case LEVEL2:
                PowerUpTimeActivated(BIGGERRING_LVL2_ACTIVATED_DURATION);
                break;
            case LEVEL3:
                PowerUpTimeActivated(BIGGERRING_LVL3_ACTIVATED_DURATION);
                break;
            case LEVEL4:
                PowerUpTimeActivated(BIGGERRING_LVL4_ACTIVATED_DURATION);
                break;
            case LEVEL5:
                PowerUpTimeActivated(BIGGERRING_LVL5_ACTIVATED_DURATION);
                break;
            default: 
                PowerUpTimeActivated(POWERUP_ACTIVATED_DURATION);
                break;
        }
        m_powerUpsProps.isPowerActive = TRUE;
    }

    private void ActivateSlowTime()
    {
        // The slow timer is set up once, then reused for every slow phase of this activation.
        if (!m_timerHandler.IsTimerValid(SLOWTIME_TIMER_ID))
        {
            m_timerHandler.SetTimer(SLOWTIME_TIMER_ID, SLOWTIME_DURATION, false);
        }

        DispatchActivatePowerUp();
        // The level sets how many slow phases follow the first: 2 gives 5, 6 gives 9, any other
        // value 4.
        int _level = ItemManagerScript.GetPowerUpLevel(POWERUP_SLOWTIME);
        switch (_level)
        {
            case LEVEL1:
                m_slowTimeMax = 5;
                break;
            case LEVEL2:
                m_slowTimeMax = 6;
                break;
            case LEVEL3:
                m_slowTimeMax = 7;
                break;
            case LEVEL4:
                m_slowTimeMax = 8;
                break;
            case LEVEL5:
                m_slowTimeMax = 9;
                break;
            default: 
                m_slowTimeMax = 4;
                break;
        }

        // Starts the first slow phase; SlowTimerImplementation runs the rest, and no
        // POWERUP_ACTIVATED timer is set for this power.
        SlowTimePowerUp();
        m_event.ID = GameEventScript.EVENT_ACTIVATE_SLOW_DARKEN_LIGHTS;
        m_event.data = GameObject.Find("Point light").transform;
        m_eventManager.DispatchEvent(m_event);

        // Lets SlowTimerImplementation follow the resume phases.
        m_powerUpsProps.slowTimeActive = TRUE;
        m_powerUpsProps.isPowerActive = TRUE;
    }

    private void ActivateSmallerBall()
    {
        DispatchActivatePowerUp();
        // Same level table as the bigger ring: 6 to 10 for levels 2 to 6, otherwise 5.
        int _level = ItemManagerScript.GetPowerUpLevel(POWERUP_SMALLERBALL);
        switch (_level)
        {
            case LEVEL1:
                PowerUpTimeActivated(SMALLERBALL_LVL1_ACTIVATED_DURATION);
                break;
            case LEVEL2:
                PowerUpTimeActivated(SMALLERBALL_LVL2_ACTIVATED_DURATION);
                break;
            case LEVEL3:
                PowerUpTimeActivated(SMALLERBALL_LVL3_ACTIVATED_DURATION);
                break;
            case LEVEL4:
                PowerUpTimeActivated(SMALLERBALL_LVL4_ACTIVATED_DURATION);
                break;
            case LEVEL5:
                PowerUpTimeActivated(SMALLERBALL_LVL5_ACTIVATED_DURATION);
                break;
            default: 
                PowerUpTimeActivated(POWERUP_ACTIVATED_DURATION);
                break;
        }

        m_powerUpsProps.isPowerActive = TRUE;
    }

    private void ActivateTeleportBall()
    {
        DispatchActivatePowerUp();
        // Same level table: 6 to 10 for levels 2 to 6, otherwise 5.
        int _level = ItemManagerScript.GetPowerUpLevel(POWERUP_TELEPORTBALL);
        switch (_level)
        {
            case LEVEL1:
                PowerUpTimeActivated(TELEPORTBALL_LVL1_ACTIVATED_DURATION);
                break;
            case LEVEL2:
                PowerUpTimeActivated(TELEPORTBALL_LVL2_ACTIVATED_DURATION);
                break;
            case LEVEL3:
                PowerUpTimeActivated(TELEPORTBALL_LVL3_ACTIVATED_DURATION);
                break;
            case LEVEL4:
                PowerUpTimeActivated(TELEPORTBALL_LVL4_ACTIVATED_DURATION);
                break;
            case LEVEL5:
                PowerUpTimeActivated(TELEPORTBALL_LVL5_ACTIVATED_DURATION);
                break;
            default:
                PowerUpTimeActivated(POWERUP_ACTIVATED_DURATION);
                break;
        }
        m_powerUpsProps.isPowerActive = TRUE;
    }

    /// <summary>
    /// Sends the activation with m_currPowerUp, which InitRandomPowerUps set from randPower.
    /// </summary>
    private void DispatchActivatePowerUp()
    {
        m_event.ID = GameEventScript.EVENT_ACTIVATE_POWERUP;
        m_event.data = m_currPowerUp;
        m_eventManager.DispatchEvent(m_event);
    }
    
    /// <summary>
    /// Removes each power-up timer that exists; the arcade timer is left alone.
    /// </summary>
    private void ClearAllPowerUpTimer()
    {
        if (m_timerHandler.IsTimerValid(POWERUP_ENABLE_TIMER_ID))
        {
            m_timerHandler.RemoveTimer(POWERUP_ENABLE_TIMER_ID);
        }

        if (m_timerHandler.IsTimerValid(POWERUP_ACTIVATED_TIMER_ID))
        {
            m_timerHandler.RemoveTimer(POWERUP_ACTIVATED_TIMER_ID);
        }

        if (m_timerHandler.IsTimerValid(SLOWTIME_TIMER_ID))
        {
            m_timerHandler.RemoveTimer(SLOWTIME_TIMER_ID);
        }

        if (m_timerHandler.IsTimerValid(RESUME_TIMER_ID))
        {
            m_timerHandler.RemoveTimer(RESUME_TIMER_ID);
        }
    }

    /// <summary>
    /// Hands the current props, including mirrored timer states, to ArcadeDataManager.
    /// </summary>
    private void SavePowerUpProps()
    {
        ArcadeDataManager.SavePowerUpData(m_powerUpsProps);
    }

    private void LoadPowerUpProps()
    {
        // The restored props replace the current ones entirely.
        m_powerUpsProps = ArcadeDataManager.RestorePowerUpData();
        // Nothing is rebuilt if the round's pick had not happened yet when the props were saved.
        if (m_powerUpsProps.isPowerInitFinish == TRUE)
        {
            InitRandomPowerUps();
            if (m_powerUpsProps.isPowerEnable == TRUE && m_powerUpsProps.isPowerActive == FALSE)
            {
                // EnablePowerUp may start a fresh full window, so that timer is replaced by one
                // lasting the saved remaining time.
                EnablePowerUp();
                if (m_timerHandler.IsTimerValid(POWERUP_ENABLE_TIMER_ID))
                {
                    m_timerHandler.RemoveTimer(POWERUP_ENABLE_TIMER_ID);
                }
                m_timerHandler.SetTimer(POWERUP_ENABLE_TIMER_ID, m_powerUpsProps.powerEnableTime, false);
                m_timerHandler.StartTimer(POWERUP_ENABLE_TIMER_ID);
            }
            else if (m_powerUpsProps.isPowerEnable == TRUE && m_powerUpsProps.isPowerActive == TRUE)
            {
                // ActivatePowerUp re-sends the activation and, except for slow time, sets a
                // level-based duration; that timer is replaced by one of the saved
                // powerActiveTime.
                ActivatePowerUp();
                if (m_timerHandler.IsTimerValid(POWERUP_ACTIVATED_TIMER_ID))
                {
                    m_timerHandler.RemoveTimer(POWERUP_ACTIVATED_TIMER_ID);
                }
                m_timerHandler.SetTimer(POWERUP_ACTIVATED_TIMER_ID, m_powerUpsProps.powerActiveTime, false);
                m_timerHandler.StartTimer(POWERUP_ACTIVATED_TIMER_ID);
            }
            else if (m_powerUpsProps.isPowerEnable == TRUE && m_powerUpsProps.isPowerActive == TRUE && m_powerUpsProps.slowTimeActive == TRUE)
            {
                SlowTimePowerUp();
                if (m_timerHandler.IsTimerValid(SLOWTIME_TIMER_ID))
                {
                    m_timerHandler.RemoveTimer(SLOWTIME_TIMER_ID);
                    m_timerHandler.SetTimer(SLOWTIME_TIMER_ID, m_powerUpsProps.powerSlowTimeActive, false);
                    m_timerHandler.StartTimer(SLOWTIME_TIMER_ID);
                }
                if (m_timerHandler.IsTimerValid(RESUME_TIMER_ID))
                {
                    m_timerHandler.RemoveTimer(RESUME_TIMER_ID);
                    m_timerHandler.SetTimer(RESUME_TIMER_ID, m_powerUpsProps.powerResumeTimeActive, false);
                    m_timerHandler.StartTimer(RESUME_TIMER_ID);
                }
            }
        }
    }
    
    /// <summary>
    /// Removes this component's timers and its listener so the event manager no longer calls into a
    /// destroyed object.
    /// </summary>
    void OnDestroy()
    {
        ClearAllPowerUpTimer();
        m_eventManager.RemoveEventListener(EventHandlerMethod);
    }
}
