/*
 * Turns game events broadcast by the event manager into visual effects, powerup handling and
 * arcade save/load, registering its listener in Awake and removing it in OnDestroy. Most visual
 * work is passed to the static GameEffectsScript helpers, such as lights, blur, sparkle, trails,
 * fireworks and the scoreboard. The five balls are looked up when the ball-5-initialized event
 * arrives and dropped on GameOver and TimesUp, so theme, size and powerup handlers that index
 * m_balls only work between those points. The random-ball event stores a 1-based ball number,
 * which later powerup events use to pick the ball. The static scriptUse records which board
 * movement component was switched off, so it can be saved and switched back on.
 */
using System;
using UnityEngine;

public class GameEffectsReceiverScript : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys for the arcade save: BALL_TELEPORT holds the teleport ball's GameObject
    /// name and BOARD_MOVING holds the scriptUse value.
    /// </summary>
    private const string BALL_TELEPORT = "ball_tele_used";
    private const string BOARD_MOVING = "board_move";
    /// <summary>
    /// Resources paths loaded as the ball's icon texture when a powerup is enabled but not yet
    /// activated.
    /// </summary>
    private const string BALL_ICON_BIGGER_RING = "textures/PowerupTexture/BiggerRingTexture";
    private const string BALL_ICON_SMALLER_BALL = "textures/PowerupTexture/SmallBallTexture";
    private const string BALL_ICON_TELEPORT_MULTIBALL = "textures/PowerupTexture/TeleportTexture";
    private const string BALL_ICON_SLOWTIME = "textures/PowerupTexture/SlowtimeTexture";

    /// <summary>
    /// Set by DisableBoardMovementScript(true) and reset to -1 by ClearPowerups; being static, it
    /// is the same value for every instance.
    /// </summary>
    public static int scriptUse = -1; // -1 = no script used, 0 = BoardSideToSideScript is used, 1 = BoardBackForwardScript is used;

    /// <summary>
    /// Set from the ball's name on a touch and cleared when a ball is grounded; a teleport use
    /// copies it into m_ballWithTeleScript.
    /// </summary>
    private Transform m_ballLastTouched;
    private Transform m_ballWithTeleScript; // contains which ball just used the teleport powerup
    /// <summary>
    /// When not 0, ball N is m_balls[N-1]; for example 3 selects the Ball3-tagged object at index
    /// 2.
    /// </summary>
    private int m_ballEmpowered; // if 0, then there are no powerups available
    private bool m_bonusMode; // in bonus mode, all other game effects are disabled
    private bool m_teleportPowerupActive; // used to check whether ball shoud be disabled or not.
    private bool m_smallBallActive;
    private bool m_bigRingActive;
    /// <summary>
    /// Only teleport activation sets this true, and the save handler writes PlayerPrefs only while
    /// it is true.
    /// </summary>
    private bool m_powerupActive; // whether one around exists on court
    private bool m_showScoreboard;
    private EventManagerScript m_eventInstance;
    /// <summary>
    /// Found by name the first time InitObjectHolders runs; every sparkle handler here checks it
    /// for null before use.
    /// </summary>
    public static GameObject ringObject;

    /// <summary>
    /// Filled from tags Ball1 to Ball5 on EVENT_BALL5_INITIALIZED and set to null on GameOver and
    /// TimesUp.
    /// </summary>
    private GameObject[] m_balls;
    /// <summary>
    /// Icon component added to the empowered ball on enable; it is destroyed on activation, on
    /// expiry and in ClearPowerups.
    /// </summary>
    private BallIconScript m_iconScript;
    /// <summary>
    /// Destroyed together with m_iconScript wherever the powerup icon is removed.
    /// </summary>
    public static GameObject iconHolder;
    
    /// <summary>
    /// Lets RemoveStarTrail switch trails off only after AddStarTrail has switched them on.
    /// </summary>
    private bool m_streakOn;
    /// <summary>
    /// Lets RemoveRingSparkle act only after AddRingSparkle has switched the sparkle on.
    /// </summary>
    private bool m_ringSparkleOn;

    private void InitObjectHolders()
    {
        // The lookup runs only while nothing is cached, so repeated Starting states reuse the same
        // ring object.
        if (ringObject == null)
        {
            ringObject = GameObject.Find("checkerOne");
        }
    }

    private void InitBalls()
    {
        m_balls = new GameObject[5];
        // x runs from 1 to 5 so tag "Ball"+x goes into index x-1.
        for (int x = 1; x < 6; ++x)
        {
            m_balls[x - 1] = GameObject.FindGameObjectWithTag("Ball" + x);
        }
    }

    private void Awake()
    {
        // Drops cached particle emitters so this scene's effects don't use emitters cached
        // earlier.
        GameEffectsScript.ClearObjects();
        m_eventInstance = EventManagerScript.GetInstance();
        //Register EventListener
        m_eventInstance.AddEventListener(OnReceiveBroadcast);
        // Adds a ServerComScript to the main camera only when it has none, so there is never a
        // second one.
        if (Camera.mainCamera.GetComponent<ServerComScript>() == null)
        {
            Camera.mainCamera.gameObject.AddComponent<ServerComScript>();
        }
    }

    private void OnDestroy()
    {
        // Removes the same delegate that Awake added, so the event manager stops calling this
        // receiver after it is destroyed.
        m_eventInstance.RemoveEventListener(OnReceiveBroadcast);
    }

    private void OnReceiveBroadcast(EventObjectScript p_eventObject)
    {
        Transform transferVariable = null;
        // Each case casts data to the type its sender is expected to put there (int, string,
        // Transform, bool or enum); a mismatched unboxing cast throws.
        switch (p_eventObject.ID)
        {
            case GameEventScript.EVENT_BALL5_INITIALIZED:
                InitBalls();
                break;
            case GameEventScript.EVENT_SET_FINAL_SCORE:
                int score = (int)p_eventObject.data;
                HighScoreManagerScript.AddScore(score);
                break;
            case GameEventScript.EVENT_SAVE_ARCADE:
                // Teleport state is saved only while the teleport powerup is active; the flag is
                // cleared after every save, whether or not anything was written.
                if(m_powerupActive)
                {
                    if(m_ballWithTeleScript != null)
                    {
                        PlayerPrefs.SetString(BALL_TELEPORT, m_ballWithTeleScript.name);
                    }
                    // EVENT_TELEPORT_BALL_USED clears m_teleportPowerupActive, so the
                    // board-movement record is stored only once the teleport has been used.
                    if(m_teleportPowerupActive == false)
                    {
                        PlayerPrefs.SetInt(BOARD_MOVING, GameEffectsReceiverScript.scriptUse);
                    }
                    PlayerPrefs.Save();
                }
                m_powerupActive = false;
                break;
            case GameEventScript.EVENT_LOAD_ARCADE:
                string ballWithTeleName = PlayerPrefs.GetString(BALL_TELEPORT);
                // A non-empty saved name means a teleport state was stored; both keys are deleted
                // at the end, so the state is restored once.
                if(ballWithTeleName.Length > 0)
                {
                    GameEffectsReceiverScript.scriptUse = PlayerPrefs.GetInt(BOARD_MOVING);
                    // A stored -1 means no board script was switched off; any other value stops
                    // the board again, and scriptUse is then recomputed from whichever component
                    // is enabled.
                    if(GameEffectsReceiverScript.scriptUse != -1)
                    {
                        GameEffectsReceiverScript.DisableBoardMovementScript(true);
                    }
                    // The saved ball must exist by that name, because AddComponent is called on
                    // the Find result directly.
                    GameObject theOneWithTeleScript = GameObject.Find(ballWithTeleName);
                    TeleportBallScript teleBallScript = theOneWithTeleScript.AddComponent<TeleportBallScript>();
                    teleBallScript.ContinueFromSave();
                    m_ballWithTeleScript = theOneWithTeleScript.transform;
                    m_powerupActive = false;
                    PlayerPrefs.DeleteKey(BOARD_MOVING);
                    PlayerPrefs.DeleteKey(BALL_TELEPORT);
                }
                break;
            case GameEventScript.EVENT_SET_BALL_THEME:
                SetBallTheme(p_eventObject.data as string);
                break;
            case GameEventScript.EVENT_SET_ARCADE_GAMESTATE:
                CommonEventDataScript.ArcadeGameState state =
                    (CommonEventDataScript.ArcadeGameState)((int)p_eventObject.data);
                ParseEvents(state);
                break;
            case GameEventScript.EVENT_SET_PRACTICE_GAMESTATE:
                // Equals compares the boxed enum value, so Pause dims the point light, Playing
                // undims it, and any other state changes nothing.
                if (p_eventObject.data.Equals(PracticeCoreScript.PracticeGameState.Pause))
                {
                    GameEffectsScript.DimLights("Point light");
                }
                if (p_eventObject.data.Equals(PracticeCoreScript.PracticeGameState.Playing))
                {
                    GameEffectsScript.UndimLights("Point light");
                }
                break;
            case GameEventScript.EVENT_SET_CHALLENGE_GAMESTATE:
                if (p_eventObject.data.Equals(CommonEventDataScript.ChallengeGameState.Pause))
                {
                    GameEffectsScript.DimLights("Point light");
                }
                if (p_eventObject.data.Equals(CommonEventDataScript.ChallengeGameState.Playing))
                {
                    GameEffectsScript.UndimLights("Point light");
                    // On resume, the scoreboard visibility last chosen by EVENT_SET_STACK_NUM is
                    // applied again.
                    ShowScoreboard(m_showScoreboard);
                }
                break;
            case GameEventScript.EVENT_ACTIVATE_FIREBALL:
                // Fireball mode turns ball trails and ring sparkle on together, and the remove
                // event turns both off.
                AddStarTrail();
                AddRingSparkle();
                break;
            case GameEventScript.EVENT_REMOVE_FIREBALL:
                RemoveStarTrail();
                RemoveRingSparkle();
                break;
            case GameEventScript.EVENT_ACTIVATE_RING_SPARKLE:
                // An 'as' cast gives null if data is not a Transform.
                transferVariable = p_eventObject.data as Transform;
                GameEffectsScript.AddSparkleEffect(transferVariable);   
                break;
            case GameEventScript.EVENT_REMOVE_RING_SPARKLE:
                transferVariable = p_eventObject.data as Transform;
                GameEffectsScript.RemoveSparkleEffect(transferVariable);
                break;
            case GameEventScript.EVENT_ACTIVATE_BLUR_BACKGROUND:
                GameEffectsScript.BlurBackground();
                break;
            case GameEventScript.EVENT_REMOVE_BLUR_BACKGROUND:
                GameEffectsScript.UnblurBackground();
                break;
            case GameEventScript.EVENT_ACTIVATE_SLOW_DARKEN_LIGHTS:
                transferVariable = p_eventObject.data as Transform;
                GameEffectsScript.DimLights(transferVariable);
                break;
            case GameEventScript.EVENT_REMOVE_DARKENED_LIGHTS:
                transferVariable = p_eventObject.data as Transform;
                GameEffectsScript.UndimLights(transferVariable);
                break;
            case GameEventScript.EVENT_SET_ARCADE_GAMEOVER:
                // Game over turns off trails, ring sparkle and fireworks and dims the point light.
                ControlEffectsGroup(false, false, false, true);
                break;
            case GameEventScript.EVENT_GAME_PAUSED:
                GameEffectsScript.DimLights("Point light");
                break;
            case GameEventScript.EVENT_GAME_RESUMED:
                GameEffectsScript.UndimLights("Point light");
                break;
            case GameEventScript.EVENT_ADDSCORE:
                CourtEffectScript.PlayNetAnimation();
                break;
            case GameEventScript.EVENT_BALL_TOUCHED:                
                // The data is the ball's name, and that ball must be in the scene because
                // .transform is read from the Find result directly.
                m_ballLastTouched = GameObject.Find((string)p_eventObject.data).transform;
                break;
            case GameEventScript.EVENT_BALL_GROUNDED:
                m_ballLastTouched = null;
                break;
            case GameEventScript.EVENT_TELEPORT_BALL_USED:
                m_teleportPowerupActive = false;
                // Removes the invisible trigger wall made on teleport activation and marks the
                // last touched ball as the one carrying the teleport.
                GameObject wall = GameObject.Find(TeleportBallScript.TELEPORT_WALL);
                if(wall != null)
                {
                    Destroy(wall);
                }
                m_ballWithTeleScript = m_ballLastTouched;
                m_ballLastTouched = null;
                break;
            case GameEventScript.EVENT_SET_RANDOMBALL:
                // The 1-based number of the ball that carries the next powerup; 0 means none.
                m_ballEmpowered = (int)p_eventObject.data;             
                break;
            case GameEventScript.EVENT_ACTIVATE_POWERUP:
                PowerupEvents((CommonEventDataScript.PowerUpList)((int)p_eventObject.data), true);
                break;
            case GameEventScript.EVENT_ENABLE_POWERUP:
                PowerupEvents((CommonEventDataScript.PowerUpList)((int)p_eventObject.data), false);
                break;
            case GameEventScript.EVENT_REMOVE_POWERUP:
                m_powerupActive = false;
                ClearPowerups();
                //Switch off effects 
                break;
            case GameEventScript.EVENT_POWERUP_EXPIRED:
                // m_ballEmpowered must still be 1 to 5 here because it indexes m_balls; it is
                // reset to 0 after the icon is removed.
                transferVariable = m_balls[m_ballEmpowered - 1].transform;
                Destroy(iconHolder);
                Destroy(m_iconScript);
                m_ballEmpowered = 0;
                break;
            case GameEventScript.EVENT_GUI_STATE:                
                break;
            case GameEventScript.EVENT_SET_STACK_NUM:
                // Equals(0) is true only for a boxed int zero, so stack number 0 shows the
                // scoreboard on the next challenge Playing and any other value hides it.
                if(p_eventObject.data.Equals(0))
                {
                    m_showScoreboard = true;
                }
                else
                {
                    m_showScoreboard = false;
                }
                break;
            case GameEventScript.EVENT_ARCADE_POWERUPS:
                // When arcade powerups are switched on, a notify event with PowerUpList.None is
                // broadcast.
                if((bool)p_eventObject.data)
                {
                    EventObjectScript sendEvent = new EventObjectScript();
                    sendEvent.ID = GameEventScript.EVENT_NOTIFY_POWER_UP;
                    sendEvent.data = CommonEventDataScript.PowerUpList.None;
                    m_eventInstance.DispatchEvent(sendEvent);
                }
                break;
            default:
                break;
        }
    }

    //Parsing events
    private void ParseEvents(CommonEventDataScript.ArcadeGameState p_data)
    {
        // Maps each arcade game state to effect changes; states not listed do nothing.
        switch (p_data)
        {
            case CommonEventDataScript.ArcadeGameState.Starting:
                // The sparkle is switched off before ClearObjects, because RemoveSparkleEffect
                // still uses the cached emitter that ClearObjects drops.
                InitObjectHolders();
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_NO_PATTERN);
                if (ringObject != null) GameEffectsScript.RemoveSparkleEffect(ringObject.transform);
                GameEffectsScript.ClearObjects();
                break;
            case CommonEventDataScript.ArcadeGameState.Playing:
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_PATTERN_ALTERNATING);
                GameEffectsScript.UndimLights("Point light");
                GameEffectsScript.EndFireworks();
                break;
            case CommonEventDataScript.ArcadeGameState.Pause:
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_NO_PATTERN);
                GameEffectsScript.DimLights("Point light");
                break;
            case CommonEventDataScript.ArcadeGameState.GameOver:
                // ClearPowerups runs before m_balls is set to null, because undoing the small-ball
                // powerup indexes m_balls.
                ClearPowerups();
                ControlEffectsGroup(false, false, false, true);
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_PATTERN_FLASHONCE);
                m_balls = null;
                GameEffectsScript.ClearObjects();
                break;
            case CommonEventDataScript.ArcadeGameState.BonusPlaying:
                // Bonus mode is set first so that ControlEffectsGroup skips the ring sparkle; the
                // call then turns trails off, undims the light and ends fireworks.
                m_bonusMode = true;
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_PATTERN_RUNNINGAROUND);
                ControlEffectsGroup(false, false, false, false);
                GameObject hippo = GameObject.Find("Hippo");
                // Hippo must exist; the trigger script is added only if it is missing, so repeated
                // bonus starts never stack it.
                if (hippo.GetComponent<BonusStreakTriggerScript>() == null) hippo.AddComponent<BonusStreakTriggerScript>();
                break;
            case CommonEventDataScript.ArcadeGameState.BonusFinished:
                m_bonusMode = false;
                DestroyBonusModeProps();
                break;
            case CommonEventDataScript.ArcadeGameState.TimesUp:
                ClearPowerups();
                // Same as GameOver except that fireworks are shown.
                ControlEffectsGroup(false, false, true, true);
                GameEffectsScript.ScoreboardControl(GameEffectsScript.SCOREBOARD_PATTERN_FLASHONCE);
                m_balls = null;
                GameEffectsScript.ClearObjects();
                break;
            case CommonEventDataScript.ArcadeGameState.GameResult:
                ClearPowerups();
                break;
        }
    }

    //Parsing power ups
    private void PowerupEvents(CommonEventDataScript.PowerUpList p_data, bool p_activate)
    {
        Transform transferVariable = null;
        // Activation applies the effect and broadcasts it; enabling only puts the icon on the
        // ball. Both paths index m_balls with m_ballEmpowered - 1, so the balls must be loaded and
        // the number must be 1 to 5.
        if (p_activate)
        {
            transferVariable = m_balls[m_ballEmpowered - 1].transform;
            // The icon is removed as soon as the powerup is used.
            Destroy(iconHolder);
            Destroy(m_iconScript);
            switch (p_data)
            {
                case CommonEventDataScript.PowerUpList.BiggerRing:
                    // The check prevents a second activation from resizing the ring again.
                    if (!m_bigRingActive)
                    {
                        m_bigRingActive = true;
                        CourtEffectScript.SetRingSize(true);
                    }
                    break;
                case CommonEventDataScript.PowerUpList.SmallerBall:
                    m_smallBallActive = true;
                    SetBallSize(true);
                    break;
                case CommonEventDataScript.PowerUpList.TeleportBall:
                    m_teleportPowerupActive = true;
                    m_powerupActive = true;
                    // An invisible trigger cube at a fixed court position, named TELEPORT_WALL so
                    // that the teleport-used handler and DestroyTeleportProps can find it by name.
                    GameObject wall = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    wall.name = TeleportBallScript.TELEPORT_WALL;                    
                    wall.transform.position = new Vector3(9.338867f, 1.995732f, -2.497612f);
                    wall.transform.localScale = new Vector3(2.0f, 1.332376f, 0.1f);
                    wall.collider.isTrigger = true;
                    wall.renderer.enabled = false;
                    wall.AddComponent<WallScript>();
                    break;
                // SlowTime has no effect here beyond removing the icon and sending the notify
                // event.
                case CommonEventDataScript.PowerUpList.SlowTime:
                    break;
            }
            // Tells listeners which powerup was activated.
            EventObjectScript sendEvent = new EventObjectScript();
            sendEvent.ID = GameEventScript.EVENT_NOTIFY_POWER_UP;
            sendEvent.data = p_data;
            m_eventInstance.DispatchEvent(sendEvent);
        }
        else
        {
            transferVariable = m_balls[m_ballEmpowered - 1].transform;
            // A new icon script is added on each enable, with its texture chosen by powerup type.
            m_iconScript = transferVariable.gameObject.AddComponent<BallIconScript>();
            switch (p_data)
            {
                case CommonEventDataScript.PowerUpList.BiggerRing:
                    m_iconScript.iconPrefab = Resources.Load(BALL_ICON_BIGGER_RING) as Texture;
                    break;
                case CommonEventDataScript.PowerUpList.SmallerBall:
                    m_iconScript.iconPrefab = Resources.Load(BALL_ICON_SMALLER_BALL) as Texture;
                    break;
                case CommonEventDataScript.PowerUpList.TeleportBall:
                    m_iconScript.iconPrefab = Resources.Load(BALL_ICON_TELEPORT_MULTIBALL) as Texture;
                    break;
                case CommonEventDataScript.PowerUpList.SlowTime:
                    m_iconScript.iconPrefab = Resources.Load(BALL_ICON_SLOWTIME) as Texture;
                    break;
            }
            // The empowered ball becomes the last touched ball, which is the ball a later teleport
            // use will record.
            m_ballLastTouched = transferVariable;
        }
    }

    private void ShowScoreboard(bool p_state)
    {
        // Both children of Platform are switched recursively with the same state, so the board and
        // its texts are always shown or hidden together.
        GameObject scoreboard = GameObject.Find("Platform").transform.FindChild("Scoreboard").gameObject;
        scoreboard.SetActiveRecursively(p_state);
        GameObject scoreboardTexts = GameObject.Find("Platform").transform.FindChild("ScoreboardTextPrefab").gameObject;
        scoreboardTexts.SetActiveRecursively(p_state);

    }

    private void DestroyBonusModeProps()
    {

        // Each bonus-mode prop is looked up by name and destroyed.
        Destroy(GameObject.Find("HippoFront"));
        Destroy(GameObject.Find("HippoCatcher"));
        Destroy(GameObject.Find("HippoLeftWall"));
        Destroy(GameObject.Find("HippoRightWall"));
        Destroy(GameObject.Find("HippoMouth"));
        Destroy(GameObject.Find("ShadowLimit"));
    }

    private void SetBallTheme(string p_themePath)
    {
        // Applies the theme path to all five balls, so m_balls must be loaded.
        for(int x = 1; x < 6; ++x)
        {
            BallEffectScript.SetBallTheme(m_balls[x-1].transform, p_themePath);
        }
    }

    private void AddStarTrail()
    {
        GameEffectsScript.AddTrailEffect(m_balls);
        // The flag is set even if not all five trail emitters were found.
        m_streakOn = true;
    }

    private void RemoveStarTrail()
    {
        if(m_streakOn == true)
        {
            m_streakOn = false;
            GameEffectsScript.RemoveTrailEffect();
        }       
    }

    private void SetBallSize(bool p_ballPowerup)
    {
        // true gives the small size and false the default size, applied to all five balls.
        int size = p_ballPowerup == true ? BallEffectScript.BALL_SIZE_SMALL : BallEffectScript.BALL_SIZE_DEFAULT;
        for(int x = 1; x < 6; ++x)
        {
            BallEffectScript.SetBallSize(m_balls[x - 1].transform, size);
        }
    }

    private void DestroyTeleportProps()
    {

        // Each teleport object is destroyed only if it is found, so calling this again does no
        // harm.
        GameObject port = GameObject.Find(TeleportBallScript.BALL_TELEPORT_POINT);
        if (port != null)
        {
            Destroy(port);
        }

        GameObject teleportWall = GameObject.Find(TeleportBallScript.TELEPORT_WALL);
        if (teleportWall != null)
        {
            Destroy(teleportWall);
        }

        if (m_ballWithTeleScript != null)
        {
            TeleportBallScript tScript = m_ballWithTeleScript.gameObject.GetComponent<TeleportBallScript>();
            if (tScript != null)
                Destroy(tScript);
        }
    }

    private void AddRingSparkle()
    {
        // Skipped in bonus mode or when no ring object has been found.
        if (!m_bonusMode)
        {
            if (ringObject != null)
            {
                GameEffectsScript.AddSparkleEffect(ringObject.transform);
                m_ringSparkleOn = true;
            }
        }    
    }

    private void RemoveRingSparkle()
    {
        if (!m_bonusMode)
        {
            if (ringObject != null)
            {
                // Only switches off a sparkle that AddRingSparkle switched on.
                if (m_ringSparkleOn)
                {
                    m_ringSparkleOn = false;
                    GameEffectsScript.RemoveSparkleEffect(ringObject.transform);
                }
            }  
        }     
    }

    private void ControlEffectsGroup(bool p_fireballOn, bool p_ringSparkleOn, bool p_fireworksOn, bool p_dimLight)
    {
        // Each flag sets one effect; for example, TimesUp's (false, false, true, true) turns
        // trails and sparkle off, dims the light and shows fireworks.
        if(p_fireballOn)
        {
            AddStarTrail();
        }
        else
        {
            RemoveStarTrail();
        }

        // Unlike AddRingSparkle and RemoveRingSparkle, this part leaves m_ringSparkleOn unchanged
        // and is skipped in bonus mode.
        if (!m_bonusMode)
        {
            if (ringObject != null)
            {
                if (p_ringSparkleOn)
                {
                    GameEffectsScript.AddSparkleEffect(ringObject.transform);
                }
                else
                {
                    GameEffectsScript.RemoveSparkleEffect(ringObject.transform);
                }
            }
        }

        if (p_dimLight)
        {
            GameEffectsScript.DimLights("Point light");
        }
        else
        {
            GameEffectsScript.UndimLights("Point light");
        }

        if (p_fireworksOn)
        {
            GameEffectsScript.ShowFireworks();
        }
        else
        {
            GameEffectsScript.EndFireworks();
        }
    }

    private void ClearPowerups()
    {
        // Removes the icon and resets the empowered ball; size and ring are reverted only if their
        // powerup flags are set.
        Destroy(GameEffectsReceiverScript.iconHolder);
        Destroy(m_iconScript);
        m_ballEmpowered = 0;
        if (m_smallBallActive)
        {
            m_smallBallActive = false;
            SetBallSize(false);
        }

        if (m_bigRingActive)
        {
            m_bigRingActive = false;
            CourtEffectScript.SetRingSize(false);
        }

        // Clears the teleport flag and objects, then marks that no board script is recorded.
        m_teleportPowerupActive = false;
        Destroy(GameObject.Find(TeleportBallScript.BALL_TELEPORT_POINT));
        DestroyTeleportProps();
        scriptUse = -1;
    }

    public static void DisableBoardMovementScript(bool p_disabled)
    {
        // Disabling switches off whichever of the two board components is enabled and records 0 or
        // 1; if both are enabled, scriptUse ends as 1. Both components must be on RingBoardHolder.
        if (p_disabled)
        {
            GameObject boardObject = GameObject.Find("RingBoardHolder");
            if (boardObject != null)
            {
                BoardSideToSideScript sScript = boardObject.GetComponent<BoardSideToSideScript>();
                if (sScript.enabled)
                {
                    scriptUse = 0;
                    sScript.enabled = false;
                }
                BoardBackForwardScript bScript = boardObject.GetComponent<BoardBackForwardScript>();
                if (bScript.enabled)
                {
                    scriptUse = 1;
                    bScript.enabled = false;
                }
            }
        }
        else
        {
            // Re-enabling turns back on only the component recorded in scriptUse; -1 changes
            // nothing.
            GameObject boardObject = GameObject.Find("RingBoardHolder");
            if(GameEffectsReceiverScript.scriptUse == 0)
            {
                BoardSideToSideScript sScript = boardObject.GetComponent<BoardSideToSideScript>();
                sScript.enabled = true;
            }

            if(GameEffectsReceiverScript.scriptUse == 1)
            {
                 BoardBackForwardScript bScript = boardObject.GetComponent<BoardBackForwardScript>();
                 bScript.enabled = true;
            }
        }
        
    }
}
