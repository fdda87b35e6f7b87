/*
 * Turns game events into what the screen shows and the player's taps into events or screen
 * changes. Awake scales the base-screen layout into pixel rects, looks up a localized string for
 * every text id, names the item textures and picks the first screen, then subscribes
 * EventHandlerMethod to the shared EventManagerScript. The handler only stores values and sets
 * CurrentState and PowerupState. Each OnGUI call then draws the screen CurrentState selects. A tap
 * there either changes CurrentState directly (menu pages, prompts), sends a GuiEvent*Data value
 * through DispatchEvent, or stores an errand number in MainCoreScript.currentLevel and loads
 * LoadingScene.
 */
using System.Collections.Generic;
using UnityEngine;
using BBGuiExtensions;

using T = CommonEventDataScript;
using Id = EvtarelExtValues.id;
using S = GameSoundManagerScript;

/// <summary>
/// The game's one screen object ("Basketball GUI"): draws the screen of CurrentState,
/// mostly through the BB*Script and GuiScriptExtensionsScript extension methods,
/// follows the game's events, and sends the player's choices as EVENT_GUI_STATE.
/// </summary>
public class GuiScript : MonoBehaviour
{
    /// <summary>
    /// The three base constants only feed the HiRes test in Awake; the rects are scaled by Metrics,
    /// not by these.
    /// </summary>
    private const int BASE_WIDTH = 320;
    private const int BASE_HEIGHT = 480;
    /// <summary>
    /// HiRes is true when the width and height scale factors add up to more than 2. A 320 x 480
    /// screen gives 1 + 1 = 2, so it uses the small fonts; a 640 x 960 screen gives 2 + 2 = 4, so
    /// it uses the large ones.
    /// </summary>
    private const int BASE_RATIO = 2;

    // x, y, width, height of each ARect constant on the 320 x 480 base screen (Metrics scales them);
    // the rects drawn inside a group are relative to it. The CHAR_* rects are not drawn.
    private static readonly float[] s_layout = {
        0,0,320,480,  10,40,300,400,  5,40,310,420,                         // FULL_SCREEN, MENU, CHALLENGES
        266,6,48,48,  266,6,48,48,  212,6,48,48,                            // GAME_HUD_BTNS_01..03
        40,420,240,28,  40,388,240,28,  40,356,240,28,  40,324,240,28,      // MENU_BTNS_01..12, bottom up
        40,292,240,28,  40,260,240,28,  40,228,240,28,  40,196,240,28,
        40,164,240,28,  40,132,240,28,  40,100,240,28,  40,68,240,28,
        20,436,135,36,  165,436,135,36,                                     // MID_SPLIT_01..02
        10,220,96,40,  112,220,96,40,  214,220,96,40,                       // TRI_SPLIT_01..03
        60,140,200,44,  60,200,200,44,  60,260,200,44,  60,320,200,44,      // MENU_SPLIT_01..04
        5,60,310,400,  60,140,200,200,  10,40,300,400,  10,140,300,290,     // STACK_SPACE, COUNTDOWN, LOCKER_SPACE, LOCKER_SCROLL
        0,0,300,290,  0,0,85,64,  10,2,65,56,  61,0,24,24,  45,46,40,18,    // LOCKER_SCROLL_SPACE, LOCKER_EQUIP_ITEM(_IMG, _CHECK, _QTY)
        0,64,300,8,  268,44,40,40,                                          // LOCKER_SHELF, CORNER_CLOSE
        0,0,280,600,  0,0,88,95,  14,0,60,62,  0,64,88,28,  0,92,280,7,     // TROPHY_SCROLL_SPACE, TROPHY_ITEM(_IMG, _NAME), TROPHY_SHELF
        30,180,260,120,                                                     // ITEM_DETAIL
        206,8,108,36,  206,48,108,36,  206,88,108,36,  206,128,108,36,  206,168,108,36, // EAR_BTN_01..05
        6,6,44,44,  270,6,44,44,  10,440,140,34,  160,440,140,34,           // EAR_BTN_SML_01..02, MENU_BOT_SPLIT_01..02
        10,136,300,290,  10,136,300,290,  10,136,300,290,  0,0,300,290,     // GOODS, GOODS_EQUIP, GOODS_POWUP, GOODS_EQUIP_SPACE
        0,0,145,140,  0,0,145,140,                                          // GOODS_EQUIP_ITEM, GOODS_POWUP_ITEM
        35,4,75,60,  0,66,145,20,  0,86,145,20,  25,108,95,28,  55,108,35,28, // GOODS_EQUIP_ITEM_IMG, _NAME, _PRICE, _BUY, _BOUGHT
        40,4,65,50,  0,56,145,20,  0,76,145,20,  0,0,145,60,                // GOODS_POWUP_ITEM_IMG, _NAME, _PRICE, _DESC
        30,96,85,16,  20,114,105,24,  0,0,16,16,                            // GOODS_POWUP_ITEM_LVL, _UPGD, _UPGD_IMG
        6,96,30,36,  284,96,30,36,                                          // SCREEN_NAV_L, SCREEN_NAV_R
        10,110,300,330,  0,0,30,22,  30,0,110,22,                           // HS_SCREEN, HS_RANK, HS_SCORE
        20,100,280,28,  20,190,280,28,  20,280,280,28,  20,370,280,28,      // CHAL_BTN_01..04
        20,130,280,60,  20,220,280,60,  20,310,280,60,  20,400,280,60,      // CHAL_01..04
        10,100,300,330,  0,0,300,50,  200,8,90,34,                          // TIX_SPACE, TIX_ITEM, TIX_BTN
        80,140,160,140,  230,300,80,80,  56,10,258,36,  200,56,114,36,      // PRIZE_AREA, PRIZE_AREA_BONUS, TOOLBAR_AREA, TICKET_DISPLAY
        20,120,280,240,  15,180,120,40,  145,180,120,40,  80,180,120,40,  10,10,260,160 // POPUP_ALERT_AREA, _BTN01..03, _MSG
    };

    // the first and last item ids of each group of ItemListScript: power-ups, prizes, courts, tickets and balls
    private static readonly int[] s_itemIds = {
        ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL, ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL,
        ItemListScript.ITEM_ID_WHISTLE_PRIZE, ItemListScript.ITEM_ID_PIZZA_SLICE_PRIZE,
        ItemListScript.ITEM_ID_DEFAULT_COURT, ItemListScript.ITEM_ID_DISCO_COURT,
        ItemListScript.ITEM_ID_TICKETS, ItemListScript.ITEM_ID_DISCO_BALL
    };

    // StackManagerScript's challenge keys, in the order of the chl_stkNN_chlNN strings after each chl_stkNN
    private static readonly string[][] s_challenges = {
        new string[] { "s1_challenge_3cons", "s1_challenge_5cons", "s1_challenge_7cons" },
        new string[] { "s2_challenge_5pts", "s2_challenge_hit2birds" },
        new string[] { "s3_challenge_3bshot", "s3_challenge_3rless" },
        new string[] { "s4_challenge_1wshot", "s4_challenge_hit2birds", "s4_challenge_1bshot", "s4_challenge_1rless" }
    };
    /// <summary>
    /// Heading ids of the four stacks. ShowStackSelection reads challenge texts as s_stacks[i] + 1
    /// + j, so each stack's challenge ids must follow its heading id in Id, in the order of
    /// s_challenges[i].
    /// </summary>
    private static readonly Id[] s_stacks = { Id.chl_stk01, Id.chl_stk02, Id.chl_stk03, Id.chl_stk04 };
    /// <summary>
    /// Paired by index with s_stacks: the button of stack i sends the event at index i.
    /// </summary>
    private static readonly T.GuiEventChallengeData[] s_stackEvents = {
        T.GuiEventChallengeData.Stack1, T.GuiEventChallengeData.Stack2, T.GuiEventChallengeData.Stack3, T.GuiEventChallengeData.Stack4
    };

    /// <summary>
    /// Set by the newest Awake and cleared in OnDestroy only while it still points here. Destroying
    /// an older GuiScript therefore leaves a newer one reachable.
    /// </summary>
    private static GuiScript s_instance;
    /// <summary>
    /// Loaded on first use by GetSkin and then shared by every instance.
    /// </summary>
    private static GUISkin s_skin;

    /// <summary>
    /// Kept so OnDestroy removes the listener from the same manager Awake added it to.
    /// </summary>
    private EventManagerScript m_eventManager;
    /// <summary>
    /// Null until EVENT_UPDATE_STACK_LIST arrives; until then every challenge is drawn as not done.
    /// </summary>
    private T.StackStruct[] m_stacks;
    private int m_menu;                 // main menu page: 0 root, 1 play, 2 arcade
    /// <summary>
    /// Raised by the event handler and cleared by the next OnGUI, which shows the prompt at that
    /// point.
    /// </summary>
    private bool m_insufficientFunds;
    /// <summary>
    /// Kept only while the challenge state is StackCleared, so the reward text arrives in either
    /// order relative to that state and disappears with any other state.
    /// </summary>
    private string m_reward;            // UnlockedRewardScript's message, shown with the stack cleared

    /// <summary>
    /// All in pixels and filled in Awake. bbRects is indexed by the ARect constants; the others are
    /// the cells and shelves of the locker, trophy and shop grids.
    /// </summary>
    public Rect[] bbRects, eShelfRects, eItmRects, tShelfRects, tItmRects, gEqpItmRects, gPowItmRects, gPowUpgItmRects;
    /// <summary>
    /// Holds an entry for every Id value, so lookups by Id never miss once Awake has run.
    /// </summary>
    public Dictionary<Id, string> bbStrings;
    /// <summary>
    /// Item id to resource name, for example 5 gives "ShopItem5", "EquipItem5" and "PrizeItem5".
    /// </summary>
    public Dictionary<int, string> itemShopTextures, equipTextures, prizeTextures;
    /// <summary>
    /// The labels of the two-choice toolbars: equipment or power-ups, and balls or themes.
    /// </summary>
    public string[] tier1Content, tier2Content;

    /// <summary>
    /// Selects the screen OnGUI draws. Awake, the event handler and the buttons set it.
    /// </summary>
    public A.State CurrentState { get; set; }
    /// <summary>
    /// Fired while there is nothing to fire (after ResetPowerup or once used); Standby after
    /// EVENT_INIT_POWERUPS until EVENT_ENABLE_POWERUP.
    /// </summary>
    public A.PowState PowerupState { get; set; }

    public int Tier1Toolbar { get; set; }
    public int Tier2Toolbar { get; set; }
    public int EquipToolbar { get; set; }
    public int NavShopBall { get; set; }
    public int NavShopCourt { get; set; }
    public int NavEqpBall { get; set; }
    public int NavEqpCourt { get; set; }
    public int NavPrize { get; set; }
    public int BuyingItem { get; set; }
    public int AdType { get; set; }
    public int CountdownTimer { get; set; }
    public int CurrentLevel { get; set; }
    public int CurrentStage { get; set; }
    public int CurrentScore { get; set; }
    public int CurrentStack { get; set; }
    public int StageTotal { get; set; }
    public int TotalScore { get; set; }
    public int RequiredScore { get; set; }
    public int TimeLimit { get; set; }
    /// <summary>
    /// Set by EVENT_SET_UNLOCKED_ITEM and reset to 0 when a bonus level starts.
    /// </summary>
    public int PrizeItem { get; set; }
    public int PrizeTicket { get; set; }
    /// <summary>
    /// Copied from GameSoundManagerScript when the settings screen opens.
    /// </summary>
    public float MusicVol { get; set; }
    public float SfxVol { get; set; }
    public bool HiRes { get; set; }
    /// <summary>
    /// Reset to false each time the pre-game ad screen is entered.
    /// </summary>
    public bool Shown { get; set; }

    /// <summary>
    /// Null before any GuiScript has woken and after the current one is destroyed.
    /// </summary>
    public static GuiScript GetInstance()
    {
        return s_instance;
    }

    /// <summary>
    /// Loads "ui/BBGUISkin" once, on the first call. If the load finds nothing it stays null and is
    /// tried again on the next call.
    /// </summary>
    public static GUISkin GetSkin()
    {
        if (s_skin == null)
        {
            s_skin = Resources.Load("ui/BBGUISkin", typeof(GUISkin)) as GUISkin;
        }
        return s_skin;
    }

    private void Awake()
    {
        s_instance = this;
        // For example, 480 x 800 gives 1.5 + 1.67 = 3.17, which is above 2, so it is hi-res.
        HiRes = (Screen.width / (float)BASE_WIDTH + Screen.height / (float)BASE_HEIGHT) > BASE_RATIO;

        // Entry i takes s_layout[4i .. 4i + 3]: entry 1 is 10,40,300,400, the MENU rect. Constants
        // past the table's end stay empty rects.
        bbRects = new Rect[ARect.RECTS_LENGTH];
        for (int i = 0; i < s_layout.Length / 4; i++)
        {
            bbRects[i] = Dp(s_layout[4 * i], s_layout[4 * i + 1], s_layout[4 * i + 2], s_layout[4 * i + 3]);
        }

        // lockers: 4 shelves of 3 items in LOCKER_SCROLL; trophy room: 6 shelves of 3 in TROPHY_SCROLL_SPACE
        eShelfRects = new Rect[4];
        eItmRects = new Rect[12];
        tShelfRects = new Rect[6];
        tItmRects = new Rect[18];
        // Column i % 3, row i / 3. For example, i = 4 is column 1, row 1: x = 10 + 95 = 105, y =
        // 72. Each shelf lies at y = 64 + 72 × row, just under that row's 64-high items.
        for (int i = 0; i < 12; i++) eItmRects[i] = Dp(10 + i % 3 * 95, i / 3 * 72, 85, 64);
        for (int i = 0; i < 4; i++) eShelfRects[i] = Dp(0, 64 + i * 72, 300, 8);
        // i = 7 is column 1, row 2: x = 5 + 92 = 97, y = 200. Each shelf sits at the 92 mark of
        // its 100-high row.
        for (int i = 0; i < 18; i++) tItmRects[i] = Dp(5 + i % 3 * 92, i / 3 * 100, 88, 95);
        for (int i = 0; i < 6; i++) tShelfRects[i] = Dp(0, 92 + i * 100, 280, 7);

        // item shop: 2 x 2 balls, courts or power-ups in GOODS_EQUIP and GOODS, 3 level marks in GOODS_POWUP_ITEM_LVL
        gEqpItmRects = new Rect[4];
        gPowItmRects = new Rect[4];
        gPowUpgItmRects = new Rect[3];
        // Both grids get equal rects; Rect is a struct, so each array holds its own copy. i = 3
        // lands at 150,146.
        for (int i = 0; i < 4; i++) gEqpItmRects[i] = gPowItmRects[i] = Dp(i % 2 * 150, i / 2 * 146, 145, 140);
        // The level marks are 30 apart: x = 0, 30 and 60.
        for (int i = 0; i < 3; i++) gPowUpgItmRects[i] = Dp(i * 30, 0, 25, 16);

        bbStrings = new Dictionary<Id, string>();
        foreach (Id t_id in System.Enum.GetValues(typeof(Id)))
        {
            // Localization falls back to English and then to the id's own name, so every entry
            // gets some text.
            bbStrings[t_id] = (string)EvtarelExt.Localization.GetValue(t_id);
        }
        tier1Content = new string[] { bbStrings[Id.mnu_btn_equip], bbStrings[Id.btn_powups] };
        tier2Content = new string[] { bbStrings[Id.btn_balls], bbStrings[Id.btn_themes] };

        itemShopTextures = new Dictionary<int, string>();
        equipTextures = new Dictionary<int, string>();
        prizeTextures = new Dictionary<int, string>();
        // s_itemIds holds inclusive first/last pairs, so every id inside each range gets all three
        // names. Ids between the ranges get none.
        for (int i = 0; i < s_itemIds.Length; i += 2)
        {
            for (int t_id = s_itemIds[i]; t_id <= s_itemIds[i + 1]; t_id++)
            {
                itemShopTextures[t_id] = "ShopItem" + t_id;
                equipTextures[t_id] = "EquipItem" + t_id;
                prizeTextures[t_id] = "PrizeItem" + t_id;
            }
        }

        // back from the pre-game ad's item offer, or from the store
        CurrentState = ArcadeGamePropsScript.isInGameAds ? A.State.ItemShop : A.State.Entry;
        // A completed purchase overrides the ad flag: BUY_FULL_GAME shows SuccessBuyFullGame, and
        // any other product shows SuccessBuyTicket.
        if (MainCoreScript.itemSuccesfullyBought != string.Empty)
        {
            CurrentState = MainCoreScript.itemSuccesfullyBought == ItemListScript.BUY_FULL_GAME ? A.State.SuccessBuyFullGame : A.State.SuccessBuyTicket;
        }

        // Sets the power-up icons and the spinning start state before any level event arrives.
        this.SetPowerupTexture();
        ResetPowerup();

        // Subscribed last, so events sent before this object wakes are not seen.
        m_eventManager = EventManagerScript.GetInstance();
        m_eventManager.AddEventListener(EventHandlerMethod);
    }

    private void OnDestroy()
    {
        m_eventManager.RemoveEventListener(EventHandlerMethod);
        if (s_instance == this)
        {
            s_instance = null;
        }
    }

    /// <summary>
    /// Each call sends a new event object with ID EVENT_GUI_STATE. Its data is the GuiEvent*Data
    /// value the screen passes in.
    /// </summary>
    public void DispatchEvent(object p_data)
    {
        EventManagerScript.GetInstance().DispatchEvent(new EventObjectScript { ID = GameEventScript.EVENT_GUI_STATE, data = p_data });
    }

    /// <summary>
    /// Whole seconds left on that timer, or 0 for an unknown id. Every scene built here with a
    /// "Basketball GUI" puts a TimerManagerHandlerScript on its main camera.
    /// </summary>
    public int GetTimerInt(int p_timerId)
    {
        return Camera.main.GetComponent<TimerManagerHandlerScript>().GetState(p_timerId);
    }

    /// <summary>
    /// X and width are scaled by ToDpX; y and height by ToDpY.
    /// </summary>
    private static Rect Dp(float p_x, float p_y, float p_width, float p_height)
    {
        return new Rect(Metrics.ToDpX(p_x), Metrics.ToDpY(p_y), Metrics.ToDpX(p_width), Metrics.ToDpY(p_height));
    }

    /// <summary>
    /// Event data arrives as object; the numeric and state events carry ints, which are unboxed and
    /// cast.
    /// </summary>
    private void EventHandlerMethod(EventObjectScript p_eventData)
    {
        switch (p_eventData.ID)
        {
            case GameEventScript.EVENT_SET_ARCADE_GAMESTATE: SetArcadeState((T.ArcadeGameState)(int)p_eventData.data); break;
            case GameEventScript.EVENT_SET_ARCADE_CURRENTLVL: CurrentLevel = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ARCADE_STAGE: CurrentStage = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ARCADE_CURRENTSCR: CurrentScore = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ARCADE_REQSCORE: RequiredScore = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ARCADE_TIMELIMIT: TimeLimit = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ARCADE_TOTALSCR:
            // The running total and the final score both update TotalScore.
            case GameEventScript.EVENT_SET_FINAL_SCORE: TotalScore = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_TOTALSTAGE_SCORE: StageTotal = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_PRICE_TICKETS: PrizeTicket = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_ADS_TYPE: AdType = (int)p_eventData.data; break;
            case GameEventScript.EVENT_SET_UNLOCKED_ITEM: PrizeItem = (int)p_eventData.data; break;

            case GameEventScript.EVENT_SET_PRACTICE_GAMESTATE:
                // Any practice state other than Pause shows the practice HUD.
                CurrentState = (PracticeCoreScript.PracticeGameState)(int)p_eventData.data == PracticeCoreScript.PracticeGameState.Pause
                    ? A.State.PausedPractice : A.State.PlayingPractice;
                break;

            case GameEventScript.EVENT_SET_CHALLENGE_GAMESTATE: SetChallengeState((T.ChallengeGameState)(int)p_eventData.data); break;
            case GameEventScript.EVENT_SET_STACK_NUM: CurrentStack = (int)p_eventData.data; break;
            case GameEventScript.EVENT_UPDATE_STACK_LIST: m_stacks = (T.StackStruct[])p_eventData.data; break;
            // Stored until SetChallengeState clears it.
            case GameEventScript.EVENT_REWARD_NEWBALL: m_reward = bbStrings[Id.reward_newball]; break;
            case GameEventScript.EVENT_REWARD_NEWTHEME: m_reward = bbStrings[Id.reward_newtheme]; break;

            // ItemManagerScript sends it from inside the confirm screen's button, which then goes back to the shop: show it next frame
            case GameEventScript.EVENT_INSUFICIENT_FUNDS: m_insufficientFunds = true; break;
            case GameEventScript.EVENT_STAR_PLAYER: CurrentState = A.State.RateApp; break;
            case GameEventScript.EVENT_FREE_APP: CurrentState = A.State.DlFree; break;

            case GameEventScript.EVENT_INIT_POWERUPS:
                T.PowerUpList t_powerup = (T.PowerUpList)(int)p_eventData.data;
                // icons of SetPowerupTexture: 0 bigger ring, 1 smaller ball, 2 teleport ball, 3 slow time
                this.SetPowerupType(t_powerup == T.PowerUpList.SmallerBall ? 1 : t_powerup == T.PowerUpList.TeleportBall ? 2
                                    : t_powerup == T.PowerUpList.SlowTime ? 3 : 0);
                this.SetSpinning(false);
                // Standby until EVENT_ENABLE_POWERUP moves it to Fired.
                PowerupState = A.PowState.Standby;
                break;
            case GameEventScript.EVENT_ENABLE_POWERUP: PowerupState = A.PowState.Fired; break;
            case GameEventScript.EVENT_ACTIVATE_POWERUP:
            // Activating and expiring both mark the icon as used.
            case GameEventScript.EVENT_POWERUP_EXPIRED: this.SetPowerupUsed(true); break;
        }
    }

    // a new level: the power-up button spins, and there is nothing to fire until PowerUpScript chooses one
    private void ResetPowerup()
    {
        // Runs from Awake and again when a level starts or its time runs out.
        this.SetSpinning(true);
        this.SetPowerupUsed(false);
        PowerupState = A.PowState.Fired;
    }

    private void SetArcadeState(T.ArcadeGameState p_state)
    {
        switch (p_state)
        {
            // A new level clears the previous level's power-up display.
            case T.ArcadeGameState.Starting: CurrentState = A.State.GameStarting; ResetPowerup(); break;
            case T.ArcadeGameState.Playing: CurrentState = A.State.PlayingArcade; break;
            // The paused screen is chosen from the current HUD. Playing always leads back to the
            // arcade HUD, so only BonusPlaying returns to the bonus HUD.
            case T.ArcadeGameState.Pause: CurrentState = CurrentState == A.State.PlayingBonus ? A.State.PausedBonus : A.State.PausedArcade; break;
            case T.ArcadeGameState.GameOver: CurrentState = A.State.GameOver; break;
            case T.ArcadeGameState.TimesUp: CurrentState = A.State.TimesUp; ResetPowerup(); break;
            // Cleared so a prize unlocked earlier is not shown again after this bonus level.
            case T.ArcadeGameState.BonusPlaying: CurrentState = A.State.PlayingBonus; PrizeItem = 0; break;
            case T.ArcadeGameState.BonusFinished: CurrentState = A.State.BonusFinished; break;
            case T.ArcadeGameState.ArcadeCleared: CurrentState = A.State.ArcadeCleared; break;
            case T.ArcadeGameState.Advertisements: CurrentState = A.State.PregameAds; Shown = false; this.ClearList(); break;
            case T.ArcadeGameState.GameObjectives: CurrentState = A.State.Objectives; break;
            case T.ArcadeGameState.GameResult: CurrentState = A.State.GameResult; break;
        }
    }

    private void SetChallengeState(T.ChallengeGameState p_state)
    {
        // Any state other than StackCleared drops the stored reward text.
        if (p_state != T.ChallengeGameState.StackCleared) m_reward = null;
        switch (p_state)
        {
            case T.ChallengeGameState.Playing: CurrentState = A.State.PlayingChallenge; break;
            case T.ChallengeGameState.Pause: CurrentState = A.State.PausedChallenge; break;
            case T.ChallengeGameState.StackSelection: CurrentState = A.State.StackSelection; break;
            case T.ChallengeGameState.StackCleared: CurrentState = A.State.StackCleared; break;
            case T.ChallengeGameState.GameOver: CurrentState = A.State.GameOverChallenge; break;
        }
    }

    /// <summary>
    /// States not listed in the switch draw nothing.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = GetSkin();

        // Handled before the switch, so the prompt is drawn on the same call that picks it up.
        if (m_insufficientFunds)
        {
            m_insufficientFunds = false;
            CurrentState = A.State.InsufficientFunds;
        }

        switch (CurrentState)
        {
            // main menu and goodies
            case A.State.Entry: ShowMainMenu(); break;
            case A.State.MyStuff:
                ShowSubMenu("MyStuffBg", Id.scrn_mystuf_head, Id.mnu_btn_trophy, A.State.TrophyRoom, Id.mnu_btn_locker, A.State.LockerRoom, A.State.Entry);
                break;
            case A.State.LockerRoom:
                ShowSubMenu("LockerRoomBg", Id.scrn_lockrm_head, Id.mnu_btn_prizes, A.State.PrizesLockerRoom, Id.mnu_btn_equip, A.State.EquipLockerRoom, A.State.MyStuff);
                break;
            case A.State.TrophyRoom: this.ShowTrophyRoom(); break;
            case A.State.PrizesLockerRoom: this.ShowPrizesLocker(); break;
            case A.State.EquipLockerRoom: this.ShowEquipmentLocker(); break;
            case A.State.ItemShop:
                this.ShowItemShopScreen();
                // The shop screen gets two buttons below it: buy tickets, and errand 66 for free
                // tickets.
                if (MenuButton(ARect.MENU_BOT_SPLIT_01, Id.btn_buytix)) CurrentState = A.State.BuyTickets;
                else if (MenuButton(ARect.MENU_BOT_SPLIT_02, Id.btn_freetix)) RunErrand(66);
                break;
            case A.State.BuyBall:
            case A.State.BuyCourt:
            case A.State.BuyPowup: this.ShowConfirmBuyScreen(); break;
            case A.State.BuyTickets: this.ShowBuyTixScreen(); break;
            case A.State.SuccessBuyFullGame:
            case A.State.SuccessBuyTicket: this.ShowSuccessfulBuy(); break;
            case A.State.BuyFullMode: this.ShowBuyFullScreen(); break;
            case A.State.Settings: this.ShowSettingsScreen(); break;
            case A.State.HighScores: ShowHighScores(); break;
            case A.State.ExitPrompt:
            case A.State.InsufficientFunds:
            case A.State.RateApp:
            case A.State.DlFree:
            case A.State.Feedback: ShowPrompt(); break;

            // arcade
            case A.State.PregameAds: this.ShowPregameAdScreen(); break;
            case A.State.Objectives: this.ShowObjectivesScreen(); break;
            case A.State.GameStarting: this.ShowGameStartingScreen(); break;
            case A.State.PlayingArcade: this.ShowArcadeGameHUD(); break;
            case A.State.PlayingBonus: this.ShowBonusLevelHUD(); break;
            case A.State.PausedArcade:
            case A.State.PausedBonus:
                // The three labels and the three events are matched by index.
                ShowPausedScreen(new Id[] { Id.btn_resume, Id.mnu_btn_restart, Id.mnu_btn_back2main },
                                 T.GuiEventArcadeData.Resume, T.GuiEventArcadeData.Restart, T.GuiEventArcadeData.ExitArcade);
                break;
            case A.State.TimesUp: this.ShowTimesUpScreen(); break;
            case A.State.GameResult: this.ShowResultsScreen(); break;
            case A.State.BonusFinished: this.ShowBonusFinishedScreen(); break;
            case A.State.GameOver:
            case A.State.GameOverChallenge: this.ShowGameoverScreen(); break;
            case A.State.ArcadeCleared: this.ShowArcadeClearedScreen(); break;

            // practice
            case A.State.PlayingPractice: this.ShowPracticeGameHUD(); break;
            case A.State.PausedPractice:
                ShowPausedScreen(new Id[] { Id.btn_resume, Id.mnu_btn_back2main }, T.GuiEventPracticeData.Resume, T.GuiEventPracticeData.Exit);
                break;

            // challenge
            case A.State.StackSelection: ShowStackSelection(); break;
            case A.State.PlayingChallenge: this.ShowChallengeGameHUD(); break;
            case A.State.PausedChallenge:
                ShowPausedScreen(new Id[] { Id.btn_resume, Id.mnu_btn_back2stack, Id.mnu_btn_back2main },
                                 T.GuiEventChallengeData.Resume, T.GuiEventChallengeData.Back, T.GuiEventChallengeData.Exit);
                break;
            case A.State.StackCleared:
                // Shows the cleared text, plus the reward text when one was stored for this stack.
                GUI.Label(bbRects[ARect.COUNTDOWN], bbStrings[Id.scrn_lvltrans_stkclr], HiRes ? "StageFont" : "StageFontSml");
                if (m_reward != null) GUI.Label(bbRects[ARect.MENU_BTNS_05], m_reward);
                break;
        }
    }

    private bool MenuButton(int p_rect, Id p_text)
    {
        // True on the call where the button is clicked; the label comes from bbStrings and the
        // style is btnMain.
        return GUI.Button(bbRects[p_rect], bbStrings[p_text], "btnMain");
    }

    private bool BackButton()
    {
        // Drawn in the small top-left ear slot, with no text.
        return GUI.Button(bbRects[ARect.EAR_BTN_SML_01], string.Empty, "BackBtn");
    }

    // the errands of the loading scene (Loading2Script): 11 more apps, 22 rate, 33 feedback, 66 free tickets, 77 free app
    private void RunErrand(int p_level)
    {
        // The loading scene reads this value to know which errand to run.
        MainCoreScript.currentLevel = p_level;
        Application.LoadLevel("LoadingScene");
    }

    private void ShowMainMenu()
    {
        // Each page is an else-if chain: at most one choice acts per call, and buttons after a
        // clicked one are not drawn on that call.
        GUI.Box(bbRects[ARect.FULL_SCREEN], string.Empty, "MainMenuBg");

        switch (m_menu)
        {
            case 0:
                if (MenuButton(ARect.MENU_BTNS_10, Id.mnu_btn_play)) m_menu = 1;
                else if (MenuButton(ARect.MENU_BTNS_09, Id.mnu_btn_mystuff)) CurrentState = A.State.MyStuff;
                else if (MenuButton(ARect.MENU_BTNS_08, Id.mnu_btn_itemshop)) CurrentState = A.State.ItemShop;
                else if (MenuButton(ARect.MENU_BTNS_07, Id.mnu_btn_hiscores))
                {
                    // The global request starts before the screen opens. ShowHighScores draws the
                    // global column only once globalScoresLoaded is true.
                    HighScoreManagerScript.RequestGlobalScores();
                    CurrentState = A.State.HighScores;
                }
                else if (MenuButton(ARect.MENU_BTNS_06, Id.mnu_btn_moapps)) RunErrand(11);
                else if (MenuButton(ARect.MENU_BTNS_05, Id.mnu_btn_settings))
                {
                    // Copied so the settings screen starts from the current volumes.
                    MusicVol = S.GetBGMVolume();
                    SfxVol = S.GetFXVolume();
                    CurrentState = A.State.Settings;
                }
                else if (MenuButton(ARect.MENU_BTNS_04, Id.feedback)) CurrentState = A.State.Feedback;
                else if (MenuButton(ARect.MENU_BTNS_03, Id.mnu_btn_exit)) CurrentState = A.State.ExitPrompt;
                else if (GUI.Button(bbRects[ARect.EAR_BTN_01], "Full Version", "btnYellow")) CurrentState = A.State.BuyFullMode;
                break;
            case 1:
                if (MenuButton(ARect.MENU_BTNS_10, Id.mnu_btn_arcade)) m_menu = 2;
                else if (MenuButton(ARect.MENU_BTNS_09, Id.mnu_btn_challenge)) DispatchEvent(T.GuiEventMainMenuData.ChallengeMode);
                else if (MenuButton(ARect.MENU_BTNS_08, Id.mnu_btn_practice)) DispatchEvent(T.GuiEventMainMenuData.PracticeMode);
                else if (BackButton()) m_menu = 0;
                break;
            case 2:
                if (MenuButton(ARect.MENU_BTNS_10, Id.mnu_btn_newgame)) DispatchEvent(T.GuiEventMainMenuData.ArcadeModeNew);
                else if (ArcadeDataManager.IsArcadeSaved() && MenuButton(ARect.MENU_BTNS_09, Id.mnu_btn_continue))
                    DispatchEvent(T.GuiEventMainMenuData.ArcadeModeContinue);
                else if (BackButton()) m_menu = 1;
                break;
        }
    }

    // My Stuff and the locker room: a heading, two choices and back
    private void ShowSubMenu(string p_bg, Id p_head, Id p_first, A.State p_toFirst, Id p_second, A.State p_toSecond, A.State p_back)
    {
        // Two choices at MENU_SPLIT_01 and 02. Each choice, and the back button, leads to the
        // state passed in.
        GUI.Box(bbRects[ARect.FULL_SCREEN], string.Empty, p_bg);
        GUI.Label(bbRects[ARect.MENU_BTNS_12], bbStrings[p_head], HiRes ? "StageFont" : "StageFontSml");

        if (MenuButton(ARect.MENU_SPLIT_01, p_first)) CurrentState = p_toFirst;
        else if (MenuButton(ARect.MENU_SPLIT_02, p_second)) CurrentState = p_toSecond;
        else if (BackButton()) CurrentState = p_back;
    }

    // the yes/no prompts and popups: a message and two buttons
    private void ShowPrompt()
    {
        // The message and the two button labels depend on the prompt; yes/no is the default pair.
        string t_message = string.Empty;
        Id t_first = Id.yes, t_second = Id.no;
        switch (CurrentState)
        {
            case A.State.ExitPrompt: t_message = bbStrings[Id.mnu_btn_exit] + "?"; break;
            case A.State.InsufficientFunds: t_message = bbStrings[Id.popup_insufficientfunds]; t_first = Id.btn_ok; t_second = Id.btn_buytix; break;
            case A.State.RateApp: t_message = "Enjoying Basketball Shootout? Rate it!"; break;
            case A.State.DlFree: t_message = "Get a free app!"; break;
            case A.State.Feedback: t_message = bbStrings[Id.feedback] + "\n\n" + bbStrings[Id.feedMessage]; t_first = Id.sendFeedback; t_second = Id.close; break;
        }

        GUI.Box(bbRects[ARect.FULL_SCREEN], string.Empty, CurrentState == A.State.InsufficientFunds ? "GoodiesBg" : "MainMenuBg");
        GUI.BeginGroup(bbRects[ARect.POPUP_ALERT_AREA], string.Empty, "ObjScreenBg");
        GUI.Label(bbRects[ARect.POPUP_ALERT_MSG], "\n\n" + t_message);
        bool t_yes = GUI.Button(bbRects[ARect.POPUP_ALERT_BTN01], bbStrings[t_first], "btnMain");
        // Not drawn on a call where the first button was clicked, so only one answer counts.
        bool t_no = !t_yes && GUI.Button(bbRects[ARect.POPUP_ALERT_BTN02], bbStrings[t_second], "btnMain");
        GUI.EndGroup();

        // Acts only after EndGroup, once the whole popup has been drawn.
        if (!t_yes && !t_no) return;

        switch (CurrentState)
        {
            case A.State.ExitPrompt: if (t_yes) DispatchEvent(T.GuiEventMainMenuData.Exit); else CurrentState = A.State.Entry; break;
            // For insufficient funds, OK returns to the shop and the second button opens ticket
            // buying.
            case A.State.InsufficientFunds: CurrentState = t_yes ? A.State.ItemShop : A.State.BuyTickets; break;
            case A.State.RateApp: if (t_yes) RunErrand(22); else CurrentState = A.State.Entry; break;
            case A.State.DlFree: if (t_yes) RunErrand(77); else CurrentState = A.State.Entry; break;
            case A.State.Feedback: if (t_yes) RunErrand(33); else CurrentState = A.State.Entry; break;
        }
    }

    private void ShowHighScores()
    {
        GUI.Box(bbRects[ARect.FULL_SCREEN], string.Empty, "HighScoresBg");
        GUI.Label(bbRects[ARect.MENU_BTNS_12], bbStrings[Id.scrn_hiscore_head], HiRes ? "StageFont" : "StageFontSml");

        // Expects at least ten local entries, since the loop reads t_local[0..9] without a length
        // check.
        HighScoreItemScript[] t_local = HighScoreManagerScript.GetHighScores();
        HighScoreItemScript[] t_global = HighScoreManagerScript.globalScoresLoaded ? HighScoreManagerScript.GetGlobalScores() : null;

        // the local top ten on the left, the global list on the right once loaded
        GUI.BeginGroup(bbRects[ARect.HS_SCREEN], string.Empty, "box");
        for (int i = 0; i < 10; i++)
        {
            ShowScoreRow(i, 0, t_local[i].rankNumber + ".", t_local[i].score.ToString());
            if (t_global != null && i < t_global.Length && t_global[i] != null)
            {
                // The global column is 150 base units to the right. Its rank is the position i +
                // 1, while the local column uses rankNumber.
                ShowScoreRow(i, Metrics.ToDpX(150), (i + 1) + ".", t_global[i].rankName + "  " + t_global[i].rankScore);
            }
        }
        GUI.EndGroup();

        if (BackButton()) CurrentState = A.State.Entry;
    }

    private void ShowScoreRow(int p_row, float p_x, string p_rank, string p_score)
    {
        // Rect is a struct, so the shared bbRects entries stay unchanged when these copies are
        // moved.
        Rect t_rank = bbRects[ARect.HS_RANK];
        Rect t_score = bbRects[ARect.HS_SCORE];
        t_rank.x += p_x;
        t_score.x += p_x;
        // Rows are 24 base units apart: row 3 is drawn at y = 72, scaled.
        t_rank.y = t_score.y = p_row * Metrics.ToDpY(24);
        GUI.Label(t_rank, p_rank);
        GUI.Label(t_score, p_score);
    }

    // the four stacks and their challenges, done or not as StackManagerScript reports them
    private void ShowStackSelection()
    {
        GUI.Box(bbRects[ARect.FULL_SCREEN], string.Empty, "ChallengeBg");
        GUI.Label(bbRects[ARect.MENU_BTNS_12], bbStrings[Id.chl_head], HiRes ? "StageFont" : "StageFontSml");

        for (int i = 0; i < s_stacks.Length; i++)
        {
            // Relies on CHAL_BTN_01..04 and CHAL_01..04 being consecutive ARect indices, as laid
            // out in s_layout.
            if (GUI.Button(bbRects[ARect.CHAL_BTN_01 + i], bbStrings[s_stacks[i]], "btnMain"))
            {
                DispatchEvent(s_stackEvents[i]);
            }

            GUI.BeginGroup(bbRects[ARect.CHAL_01 + i]);
            for (int j = 0; j < s_challenges[i].Length; j++)
            {
                // Needs m_stacks to hold all four stacks, each with a status for every key in
                // s_challenges.
                bool t_done = m_stacks != null && m_stacks[i].challengeStatus[s_challenges[i][j]];
                // For example, stack 2 (i = 1), challenge j = 1 reads id chl_stk02 + 2. Rows are
                // 15 base units apart inside the CHAL group.
                GUI.Box(Dp(0, j * 15, 280, 15), bbStrings[s_stacks[i] + 1 + j], t_done ? "ChallengeDoneBtn" : "ChallengeIncBtn");
            }
            GUI.EndGroup();
        }

        // Back leaves the challenge mode through the same Exit event the pause screen sends.
        if (BackButton()) DispatchEvent(T.GuiEventChallengeData.Exit);
    }

    // a paused game: a button for each choice, side by side
    private void ShowPausedScreen(Id[] p_labels, params object[] p_events)
    {
        // Buttons go in TRI_SPLIT_01 onward, so at most three choices fit.
        GUI.Box(bbRects[ARect.MENU], string.Empty, "ObjScreenBg");
        GUI.Label(bbRects[ARect.MENU_BTNS_12], bbStrings[Id.scrn_pause_head], HiRes ? "StageFont" : "StageFontSml");

        for (int i = 0; i < p_events.Length; i++)
        {
            if (GUI.Button(bbRects[ARect.TRI_SPLIT_01 + i], bbStrings[p_labels[i]], "btnMain"))
            {
                DispatchEvent(p_events[i]);
                // Stops after the first click, so only one event is sent per call.
                break;
            }
        }
    }
}
