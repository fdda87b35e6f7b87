/*
 * Keeps the game's virtual item catalog in ItemListScript.virtualItemsCollection: the ticket
 * balance, ball and court themes, tiered prizes and power-ups. Each entry is rebuilt from
 * PlayerPrefs, which stores every item's count under its ID as a string key. An instance with
 * OnInitialization set asks the network for saved items and builds the catalog, and the first
 * server reply overwrites PlayerPrefs, rebuilds the catalog and sends every owned item back.
 * Static methods then handle purchases, unlocks, prize draws, power-up upgrades and equipping.
 * Each one persists the new count and announces it through one shared, reused event object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Several instances can exist at once. The OnInitialization flag picks the one that builds the
/// catalog, while the static fields below are shared by all instances and by the static methods.
/// </summary>
public class ItemManagerScript : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key holding the item ID of the equipped ball. A stored 0, which is what GetInt
    /// returns when the key is unset, counts as nothing chosen and is replaced by the orange ball.
    /// </summary>
    public const string BALL_EQUIPPED = "EQUIPPED1";
    /// <summary>
    /// PlayerPrefs key holding the item ID of the equipped court. A stored 0 counts as unset and is
    /// replaced by the default court in InitItems.
    /// </summary>
    public const string COURT_EQUIPPED = "EQUIPPED2";
    public const string FIRST_BUY_BALL = "firstbuyball";
    public const string FIRST_BUY_COURT = "firstbuycourt";

    /// <summary>
    /// Assigned in Awake. Every static method below dispatches through it, so they can only run
    /// once some instance has woken.
    /// </summary>
    static EventManagerScript m_eventInstance = null;
    /// <summary>
    /// One event object is reused for every dispatch. Each sender sets ID, and data when it has
    /// any, right before DispatchEvent, so an event sent without data still carries whatever data
    /// the previous send left on the object.
    /// </summary>
    static EventObjectScript m_eventDispatcher = new EventObjectScript();
    /// <summary>
    /// Static, so the server's item list is applied at most once per run no matter how many
    /// instances receive the feedback event.
    /// </summary>
    static bool m_synced = false;

    /// <summary>
    /// Transforms of the five balls, slots 0 to 4, filled by the BALL1 to BALL5 initialized events.
    /// The array is only allocated in Start, so those events must arrive after Start has run.
    /// </summary>
    Transform[] m_ball;

    /// <summary>
    /// Set in the Inspector. When true, this instance requests network items and builds the
    /// catalog. When false, it only applies the saved court theme and relies on a catalog built
    /// earlier.
    /// </summary>
    public bool OnInitialization;

    void Awake()
    {
        // Registering here, before any Start runs, means the listener is already in place when
        // Start dispatches the item request and the reply comes back.
        m_eventInstance = EventManagerScript.GetInstance();
        m_eventInstance.AddEventListener(EventListenerMethod);
    }

    void Start()
    {
        // Five slots, one per ball event handled in EventListenerMethod.
        m_ball = new Transform[5];
        if (OnInitialization)
        {
            // The request goes out before the local catalog exists. InitItems then builds entries
            // from whatever PlayerPrefs holds now, and a later server reply clears and rebuilds
            // them with the server's counts.
            m_eventDispatcher.ID = GameEventScript.EVENT_REQUEST_NET_ITEMS;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
            InitItems();
        }
        else
        {
            // The court ID is looked up in the catalog, so this path needs the catalog already
            // filled by an OnInitialization instance. An unset key gives 0, which is looked up as
            // an ID as it stands.
            SetThemeFromList(PlayerPrefs.GetInt(COURT_EQUIPPED));
        }
    }

    /// <summary>
    /// Handles the server's item list and the five ball-ready events. Other event IDs pass through
    /// untouched.
    /// </summary>
    void EventListenerMethod(EventObjectScript p_eventData)
    {
        switch (p_eventData.ID)
        {
            case GameEventScript.EVENT_FEEDBACK_NET_ITEMS:
                if (!m_synced)
                {
                    // The flag is set before the data is processed, so any later feedback event in
                    // this run is ignored even if this one fails part way.
                    m_synced = true;
                    // The payload must be a Dictionary<int, int> of item ID to count. Any other
                    // type makes the cast yield null, and the foreach below then cannot run on it.
                    Dictionary<int, int> t_srvDict = p_eventData.data as Dictionary<int, int>;
                    foreach (KeyValuePair<int, int> t_entryDict in t_srvDict)
                    {
                        // Server counts become the local values under the same string keys
                        // PopulateVirtualObject reads. For example, an entry (id, 3) leaves
                        // PlayerPrefs key id.ToString() holding 3, so that item loads as unlocked
                        // with quantity 3.
                        PlayerPrefs.SetInt(t_entryDict.Key.ToString(), t_entryDict.Value);
                    }
                    // Clearing is required because PopulateVirtualObject skips IDs already
                    // present. Without it, the entries built in Start would keep their pre-sync
                    // unlock state and quantities.
                    ItemListScript.virtualItemsCollection.Clear();
                    InitItems();
                    // After the rebuild, every item with a positive stored count is sent back, so
                    // items held only locally are reported too.
                    SyncItems();
                }
                break;
            case GameEventScript.EVENT_BALL1_INITIALIZED:
                m_ball[0] = p_eventData.data as Transform;
                break;
            case GameEventScript.EVENT_BALL2_INITIALIZED:
                m_ball[1] = p_eventData.data as Transform;
                break;
            case GameEventScript.EVENT_BALL3_INITIALIZED:
                m_ball[2] = p_eventData.data as Transform;
                break;
            case GameEventScript.EVENT_BALL4_INITIALIZED:
                m_ball[3] = p_eventData.data as Transform;
                break;
            case GameEventScript.EVENT_BALL5_INITIALIZED:
                // Only the fifth ball's event applies the saved ball theme. UtilsSetBallTheme then
                // finds the balls by tag rather than through m_ball.
                m_ball[4] = p_eventData.data as Transform;
                SetThemeFromList(PlayerPrefs.GetInt(BALL_EQUIPPED));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Registers every catalog entry from code plus PlayerPrefs and then derives the ID lookup
    /// arrays. The order of these steps matters: the arrays are built only after all entries exist,
    /// and the equipped defaults are written last. Display names come either from GuiScript's
    /// bbStrings table or from EvtarelExt.Localization, and the tickets and power-ups get empty
    /// names.
    /// </summary>
    void InitItems()
    {
        // The tickets entry holds the currency balance as its quantity. PopulateVirtualObject
        // always treats it as unlocked, and BuyItem, AddPowerUpLevel and AddFunds all read and
        // write this entry's quantity.
        PopulateVirtualObject(ItemListScript.ITEM_ID_TICKETS, string.Empty, false, ItemListScript.ITEM_TYPE_CURRENCY1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        //4001 Ball Themes
        PopulateVirtualObject(ItemListScript.ITEM_ID_NORMAL_ORANGE_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_normal_orange_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        // Prices are in tickets, as deducted by BuyItem. Buy type BASKETBALLPOINTS puts this ball
        // in buyableBallIDArray and GetUnBougthItems. For example, with 1200 tickets a purchase
        // leaves 200.
        PopulateVirtualObject(ItemListScript.ITEM_ID_LEATHER_BROWN_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_leather_brown_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_LEOPARD_PRINT_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_leopard_print_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CANNON_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_cannon_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_NEON_GREEN_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_neon_green_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SMILEY_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_smiley_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_EYE_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_eye_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_POLKADOT_1_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_polkadot_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SKULL_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_skull_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_8_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_8_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BEACH_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_beach_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BONUS_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_bonus_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BLACK_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_black2_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_VIOLET_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_violet2_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BLUE_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_blue2_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1500, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PINK_BALL, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_pink2_ball], true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 1000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        // From here to the court section, balls have price 0 and are not for sale. Green army and
        // sunflower come only from RandomlyUnlockChallengeItem, while yellow, black2, blue2, pink2
        // and violet2 come from RandomlyUnlockPrizeItem's tier bonuses.
        PopulateVirtualObject(ItemListScript.ITEM_ID_YELLOW_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_yellow2_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BLACK2_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_black2_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BLUE2_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_blue2_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PINK2_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pink2_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_VIOLET2_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_violet2_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SUNFLOWER_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_sunflower_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_GREEN_ARMY_BALL, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_green_army_ball), true, ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        //4002 Court Themes
        PopulateVirtualObject(ItemListScript.ITEM_ID_DEFAULT_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_default_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_ZOMBIE_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_zombie_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_NBA_INSPIRED_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_nba_inspired_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SCIFI_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_scifi_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_GRAFFITTI_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_graffitti_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PRISON_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_prison_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 3000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BEACH_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_beach_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SEXY1959s_GIRL_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_sexy1959s_girl_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 3000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_RETRO_NEON_COURT, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_retro_neon_court], true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 3000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        // Floral and military courts are not for sale. They are two of the four candidates in
        // RandomlyUnlockChallengeItem.
        PopulateVirtualObject(ItemListScript.ITEM_ID_FLORAL_COURT, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_floral_court), true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_MILITARY_COURT, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_military_court), true, ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        // Prizes are not equippable and cost nothing. Their tier type groups them for
        // RandomlyUnlockPrizeItem, UtilsCreatePrizeID and the all-prizes achievement check, with
        // fifteen entries in each of the three tiers.
        PopulateVirtualObject(ItemListScript.ITEM_ID_WHISTLE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_whistle_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PENCIL_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pencil_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_LOLLIPOP_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_lollipop_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_ERASER_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_eraser_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BALLPEN_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_ballpen_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_ARCADE_TICKET_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_arcade_ticket_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CANDY_1_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy1_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CANDY_2_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy2_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CANDY_3_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy3_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_ARMY_GUY_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_army_guy_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BELL_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_bell_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PLASTIC_RING_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_plastic_ring_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_TOY_CAR_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_car_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BASEBALL_CAP_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_baseball_cap_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_COMB_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_comb_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER1, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        // Second prize tier. RandomlyUnlockPrizeItem draws from these plus the black2 and blue2
        // balls while those are locked.
        PopulateVirtualObject(ItemListScript.ITEM_ID_CHOCOLATE_BAR_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_chocolate_bar_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_FLOWER_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_flower_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_NAIL_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_nail_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_GIRL_DOLL_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_girl_doll_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_ACTION_FIGURE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_action_figure_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BASEBALL_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_baseball_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BUDDHA_STATUE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_buddha_statue_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_FLOWER_VASE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_flower_vase_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_RUBIKS_CUBE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_rubics_cube_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_BOOK_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_book_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_HAMMER_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_hammer_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SOFTDRINK_BOTTLE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_softdrink_bottle_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_DOMINO_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_domino_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_DECK_OF_CARDS_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_deck_of_cards_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CASETTE_TAPE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_casette_tape_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER2, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        // Third prize tier. RandomlyUnlockPrizeItem draws from these plus the pink2 and violet2
        // balls while those are locked.
        PopulateVirtualObject(ItemListScript.ITEM_ID_SNOW_GLOBE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_snow_globe_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CD_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_cd_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_GAME_CONTROLLER_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_game_controller_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_GIRLY_MAGAZINE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_girly_magazine_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SOCKS_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_socks_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_CAN_OF_SARDINES_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_can_of_sardines_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_TOY_PLANE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_plane_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_TOY_TRAIN_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_train_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_HAMBURGER_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_hamburger_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_TOY_ROBOT_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_robot_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_TEDDY_BEAR_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_teddy_bear_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_NECKLACE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_necklace_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_SUIT_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_suit_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_WRISTWATCH_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_wristwatch_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);
        PopulateVirtualObject(ItemListScript.ITEM_ID_PIZZA_SLICE_PRIZE, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pizza_slice_prize), false, ItemListScript.ITEM_TYPE_PRIZE_TIER3, 0, ItemListScript.BUY_TYPE_NOT_FOR_SALE);

        // Power-ups store their level (1 to 3) as quantity. The 2000 passed here is replaced by
        // PopulateVirtualObject according to the stored level.
        PopulateVirtualObject(ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING, string.Empty, false, ItemListScript.ITEM_TYPE_POWERUP, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME, string.Empty, false, ItemListScript.ITEM_TYPE_POWERUP, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL, string.Empty, false, ItemListScript.ITEM_TYPE_POWERUP, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);
        PopulateVirtualObject(ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL, string.Empty, false, ItemListScript.ITEM_TYPE_POWERUP, 2000, ItemListScript.BUY_TYPE_BASKETBALLPOINTS);

        // UtilsCreateBuyables reads ballIDArray and courtIDArray, so it must run after
        // UtilsCreateEquipArray.
        UtilsCreateEquipArray();
        UtilsCreateBuyables();
        UtilsCreatePrizeID();
        // The defaults are written after the entries are built. On a first run, the orange ball
        // and default court are flagged equipped by PopulateVirtualObject's "preference is 0"
        // clause instead.
        if (PlayerPrefs.GetInt(BALL_EQUIPPED) == 0)
        {
            PlayerPrefs.SetInt(BALL_EQUIPPED, ItemListScript.ITEM_ID_NORMAL_ORANGE_BALL);
        }
        if (PlayerPrefs.GetInt(COURT_EQUIPPED) == 0)
        {
            PlayerPrefs.SetInt(COURT_EQUIPPED, ItemListScript.ITEM_ID_DEFAULT_COURT);
        }
    }

    /// <summary>
    /// Builds one catalog entry, deriving unlocked, equipped, quantity and power-up price from
    /// PlayerPrefs. An entry is added only if its ID is not already in the collection, so the first
    /// registration of an ID wins.
    /// </summary>
    void PopulateVirtualObject(int p_ID,
                               string p_itemName,
                               bool p_isEquippable,
                               int p_itemType,
                               int p_price,
                               int p_buyType)
    {
        bool t_unlocked;
        // The starting ball, the default court and the tickets entry count as unlocked even with
        // no stored value.
        if (p_ID == ItemListScript.ITEM_ID_NORMAL_ORANGE_BALL || p_ID == ItemListScript.ITEM_ID_DEFAULT_COURT || p_ID == ItemListScript.ITEM_ID_TICKETS)
        {
            t_unlocked = true;
        }
        else if (PlayerPrefs.GetInt(p_ID.ToString()) == 0)
        {
            t_unlocked = false;
        }
        else
        {
            t_unlocked = true;
        }

        // The stored count is the quantity: how many times an item was unlocked, the ticket
        // balance, or a power-up's level.
        int t_quantity = PlayerPrefs.GetInt(p_ID.ToString());

        // A power-up with no stored level is seeded at level 1 and saved. Unlocked was decided
        // above from the old 0, so on that first pass the entry is created locked though its
        // quantity is 1. The next InitItems sees the 1 and unlocks it.
        if (p_itemType == ItemListScript.ITEM_TYPE_POWERUP && PlayerPrefs.GetInt(p_ID.ToString()) == 0)
        {
            t_quantity = 1;
            PlayerPrefs.SetInt(p_ID.ToString(), t_quantity);
            PlayerPrefs.Save();
        }

        // An item counts as equipped if its ID matches either saved preference, or if it is the
        // orange ball or default court while the matching preference is still unset.
        bool t_equipped = (PlayerPrefs.GetInt(BALL_EQUIPPED) == 0 && p_ID == ItemListScript.ITEM_ID_NORMAL_ORANGE_BALL) ||
                          (PlayerPrefs.GetInt(COURT_EQUIPPED) == 0 && p_ID == ItemListScript.ITEM_ID_DEFAULT_COURT) ||
                          (PlayerPrefs.GetInt(BALL_EQUIPPED) == p_ID) || (PlayerPrefs.GetInt(COURT_EQUIPPED) == p_ID) ? true : false;

        // The price is the cost of the next upgrade, matching AddPowerUpLevel. Level 1 costs 2000
        // to reach 2, level 2 costs 5000 to reach 3, and level 3 is maxed at 0. Any other quantity
        // keeps the passed price.
        if (p_itemType == ItemListScript.ITEM_TYPE_POWERUP)
        {
            switch (t_quantity)
            {
                case 1:
                    p_price = 2000;
                    break;
                case 2:
                    p_price = 5000;
                    break;
                case 3:
                    p_price = 0;
                    break;
            }
        }

        // This skip is why EventListenerMethod clears the collection before rebuilding.
        if (!ItemListScript.virtualItemsCollection.ContainsKey(p_ID))
        {
            ItemListScript.virtualItemsCollection.Add(p_ID, new ItemObjectScript(p_ID, p_itemName, t_unlocked, t_equipped, p_isEquippable, p_itemType, p_price, p_buyType, t_quantity));
        }
    }

    /// <summary>
    /// Reports every catalog item whose stored count is positive as an EVENT_SEND_ITEMS event with
    /// [ID, quantity]. Items at 0, such as locked ones, are not sent. The quantity sent is the
    /// catalog's value, which matches PlayerPrefs right after InitItems.
    /// </summary>
    public static void SyncItems()
    {
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (PlayerPrefs.GetInt(t_item.Key.ToString()) > 0)
            {
                // Each item gets its own dispatch, and the shared object's data is replaced by a
                // new list every time round.
                m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                ArrayList t_args = new ArrayList();
                t_args.Add(t_item.Key);
                t_args.Add(t_item.Value.quantity);
                m_eventDispatcher.data = t_args;
                m_eventInstance.DispatchEvent(m_eventDispatcher);
            }
        }
    }

    /// <summary>
    /// Flags the item as equipped and applies its visual theme: courts through CourtThemeScript,
    /// balls through UtilsSetBallTheme. Other items' flags are not cleared here (EquipItem does
    /// that). An ID matched by no case is only flagged.
    /// </summary>
    void SetThemeFromList(int p_itemID)
    {
        // Indexes the catalog directly, so p_itemID must already be registered.
        ItemListScript.virtualItemsCollection[p_itemID].isEquipped = true;
        switch (p_itemID)
        {
            case ItemListScript.ITEM_ID_DEFAULT_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetDefaultCourtTheme());
                break;
            case ItemListScript.ITEM_ID_BEACH_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetBeachCourtTheme());
                break;
            case ItemListScript.ITEM_ID_SCIFI_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetScifiCourtTheme());
                break;
            case ItemListScript.ITEM_ID_MILITARY_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetMilitaryCourtTheme());
                break;
            case ItemListScript.ITEM_ID_PRISON_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetPrisonCourtTheme());
                break;
            case ItemListScript.ITEM_ID_RETRO_NEON_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetRetrogreenCourtTheme());
                break;
            case ItemListScript.ITEM_ID_NBA_INSPIRED_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetNBACourtTheme());
                break;
            case ItemListScript.ITEM_ID_GRAFFITTI_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetGraffitiCourtTheme());
                break;
            case ItemListScript.ITEM_ID_ZOMBIE_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetZombieCourtTheme());
                break;
            case ItemListScript.ITEM_ID_FLORAL_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetFloralCourtTheme());
                break;
            case ItemListScript.ITEM_ID_SEXY1959s_GIRL_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetPinupGirlCourtTheme());
                break;
            case ItemListScript.ITEM_ID_GOLF_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetGolfCourtTheme());
                break;
            case ItemListScript.ITEM_ID_DISCO_COURT:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetDiscoCourtTheme());
                break;
            case ItemListScript.ITEM_ID_NORMAL_ORANGE_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeOrange());
                break;
            case ItemListScript.ITEM_ID_LEATHER_BROWN_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeLeather());
                break;
            case ItemListScript.ITEM_ID_LEOPARD_PRINT_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeLeopard());
                break;
            case ItemListScript.ITEM_ID_GREEN_ARMY_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeArmy());
                break;
            case ItemListScript.ITEM_ID_CANNON_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeCannonball());
                break;
            case ItemListScript.ITEM_ID_NEON_GREEN_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeNeonGreen());
                break;
            case ItemListScript.ITEM_ID_SMILEY_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSmiley());
                break;
            case ItemListScript.ITEM_ID_EYE_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeEyeball());
                break;
            case ItemListScript.ITEM_ID_POLKADOT_1_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePolkadot());
                break;
            case ItemListScript.ITEM_ID_SUNFLOWER_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSunflower());
                break;
            case ItemListScript.ITEM_ID_SKULL_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSkull());
                break;
            case ItemListScript.ITEM_ID_8_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeEightBall());
                break;
            case ItemListScript.ITEM_ID_BEACH_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBeach());
                break;
            case ItemListScript.ITEM_ID_BLACK_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlack());
                break;
            case ItemListScript.ITEM_ID_BLUE_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlue());
                break;
            case ItemListScript.ITEM_ID_PINK_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePink());
                break;
            case ItemListScript.ITEM_ID_VIOLET_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeViolet());
                break;
            case ItemListScript.ITEM_ID_YELLOW_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeYellow());
                break;
            case ItemListScript.ITEM_ID_BONUS_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBonus());
                break;
            case ItemListScript.ITEM_ID_BLACK2_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlack2());
                break;
            case ItemListScript.ITEM_ID_BLUE2_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlue2());
                break;
            case ItemListScript.ITEM_ID_PINK2_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePink2());
                break;
            case ItemListScript.ITEM_ID_VIOLET2_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeViolet2());
                break;
            case ItemListScript.ITEM_ID_GOLF_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeGolf());
                break;
            case ItemListScript.ITEM_ID_DISCO_BALL:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeDisco());
                break;
        }
    }

    /// <summary>
    /// Applies the theme to every object tagged Ball1 to Ball5 and skips tags with no object in the
    /// scene. Unity's FindGameObjectWithTag requires each tag to be defined in the project's tag
    /// list.
    /// </summary>
    void UtilsSetBallTheme(string p_themePath)
    {
        GameObject t_ball;
        // i runs 1 to 5 inclusive, giving tags Ball1 to Ball5.
        for (int i = 1; i < 6; i++)
        {
            t_ball = GameObject.FindGameObjectWithTag("Ball" + i);
            if (t_ball != null)
                BallEffectScript.SetBallTheme(t_ball.transform, p_themePath);
        }
    }

    /// <summary>
    /// Dispatches the full-equip achievement event when no equippable item is still locked. It runs
    /// after every unlock, so once all are unlocked the event is sent on each later unlock as well.
    /// With an empty catalog it also fires.
    /// </summary>
    static void UtilsCheckAllEquipsIfUnlocked()
    {
        bool t_unlocked = true;
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            // The loop does not stop at the first locked item. The flag only goes false and stays
            // false.
            if (t_item.Value.isEquippable && !t_item.Value.isUnlocked)
            {
                t_unlocked = false;
            }
        }

        if (t_unlocked)
        {
            m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FULL_EQUIP;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    /// <summary>
    /// Same check as the equip one, restricted to the three prize tiers. It sends the full-prize
    /// achievement event when every prize is unlocked, again on each unlock after that point.
    /// </summary>
    static void UtilsCheckAllPrizeIfUnloced()
    {
        bool t_unlocked = true;
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER1 || t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER2 || t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER3)
            {
                if (!t_item.Value.isUnlocked)
                {
                    t_unlocked = false;
                }
            }
        }

        if (t_unlocked)
        {
            m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FULL_PRIZE;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    /// <summary>
    /// Splits catalog IDs into ball-theme and court-theme arrays in the collection's enumeration
    /// order. Other item types go into neither.
    /// </summary>
    private void UtilsCreateEquipArray()
    {
        ArrayList t_ballIDArray = new ArrayList();
        ArrayList t_courtIDArray = new ArrayList();
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER)
            {
                t_ballIDArray.Add(t_item.Key);
            }
            if (t_item.Value.itemType == ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER)
            {
                t_courtIDArray.Add(t_item.Key);
            }
        }
        // ToArray(typeof(int)) builds a typed int array, which the as cast then exposes as int[].
        ItemListScript.ballIDArray = t_ballIDArray.ToArray(typeof(int)) as int[];
        ItemListScript.courtIDArray = t_courtIDArray.ToArray(typeof(int)) as int[];
    }

    /// <summary>
    /// Narrows the ball and court ID arrays to items sold for points or premium points.
    /// Not-for-sale items such as the yellow ball or floral court are left out.
    /// </summary>
    private void UtilsCreateBuyables()
    {
        ArrayList t_buyableBallIDArray = new ArrayList();
        ArrayList t_buyableCourtIDArray = new ArrayList();

        // Every ID in these arrays came from the collection, so the direct indexing below finds an
        // entry.
        for (int i = 0; ItemListScript.ballIDArray.Length > i; i++)
        {
            if (ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].buyType == ItemListScript.BUY_TYPE_BASKETBALLPOINTS ||
                ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].buyType == ItemListScript.BUY_TYPE_PRIMIUM_BASKETBALLPOINTS)
            {
                t_buyableBallIDArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].ID);
            }
        }

        for (int i = 0; ItemListScript.courtIDArray.Length > i; i++)
        {
            if (ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].buyType == ItemListScript.BUY_TYPE_BASKETBALLPOINTS ||
                ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].buyType == ItemListScript.BUY_TYPE_PRIMIUM_BASKETBALLPOINTS)
            {
                t_buyableCourtIDArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].ID);
            }
        }

        // The stored IDs are the entries' own ID fields, which equal the keys they were registered
        // under.
        ItemListScript.buyableBallIDArray = t_buyableBallIDArray.ToArray(typeof(int)) as int[];
        ItemListScript.buyableCourtIDArray = t_buyableCourtIDArray.ToArray(typeof(int)) as int[];
    }

    /// <summary>
    /// Collects the IDs of every prize-tier item, whether locked or not.
    /// </summary>
    private void UtilsCreatePrizeID()
    {
        ArrayList t_prizeIDArray = new ArrayList();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER1 || t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER2 || t_item.Value.itemType == ItemListScript.ITEM_TYPE_PRIZE_TIER3)
            {
                t_prizeIDArray.Add(t_item.Key);
            }
        }

        ItemListScript.prizeIDArray = t_prizeIDArray.ToArray(typeof(int)) as int[];
    }

    /// <summary>
    /// Unlocks one randomly chosen item from the four challenge rewards that are still locked and
    /// returns its item type. It returns 0 when all four are already unlocked, which lets the
    /// caller tell a ball from a court from nothing.
    /// </summary>
    public static int RandomlyUnlockChallengeItem()
    {
        ArrayList t_itemArray = new ArrayList();
        ItemObjectScript t_itemToUnlock = null;
        int t_unlockedItemType = 0;

        // Only locked candidates enter the pool, so this never repeats a reward.
        if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_GREEN_ARMY_BALL].isUnlocked)
        {
            t_itemArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_GREEN_ARMY_BALL]);
        }
        if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_SUNFLOWER_BALL].isUnlocked)
        {
            t_itemArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_SUNFLOWER_BALL]);
        }
        if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_MILITARY_COURT].isUnlocked)
        {
            t_itemArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_MILITARY_COURT]);
        }
        if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_FLORAL_COURT].isUnlocked)
        {
            t_itemArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_FLORAL_COURT]);
        }

        System.Random t_random = new System.Random();
        // The upper bound is exclusive. With three locked candidates, t_rand is 0, 1 or 2. With
        // none, Next(0, 0) returns 0 but the guard below skips the draw.
        int t_rand = t_random.Next(0, t_itemArray.Count);

        if (t_itemArray.Count > 0)
        {
            t_itemToUnlock = t_itemArray[t_rand] as ItemObjectScript;
            // UnlockItem increments the count, persists it, marks the item unlocked and sends the
            // achievement and sync events.
            UnlockItem(t_itemToUnlock.ID);
            t_unlockedItemType = t_itemToUnlock.itemType;
        }

        return t_unlockedItemType;
    }

    /// <summary>
    /// Draws one item for a prize tier and unlocks it, returning its ID. Unlike the challenge draw,
    /// the tier's own prizes enter the pool whether or not they are already unlocked, so a prize
    /// can be won again and its count rises.
    /// </summary>
    public static int RandomlyUnlockPrizeItem(int p_tier)
    {
        ArrayList t_itemsArray = new ArrayList();
        int t_itemID;

        System.Random t_random = new System.Random();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            // p_tier is compared with item types, so callers pass one of the ITEM_TYPE_PRIZE_TIER
            // constants.
            if (t_item.Value.itemType == p_tier)
            {
                t_itemsArray.Add(t_item.Key);
            }
        }

        // Each tier also offers its bonus balls while they are locked. With InitItems' catalog and
        // both bonus balls locked, tier two holds 15 prizes plus black2 and blue2, so each ID has
        // a 1 in 17 chance.
        switch (p_tier)
        {
            case ItemListScript.ITEM_TYPE_PRIZE_TIER1:
                if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_YELLOW_BALL].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_YELLOW_BALL].ID);
                }
                break;
            case ItemListScript.ITEM_TYPE_PRIZE_TIER2:
                if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_BLACK2_BALL].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_BLACK2_BALL].ID);
                }
                if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_BLUE2_BALL].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_BLUE2_BALL].ID);
                }
                break;
            case ItemListScript.ITEM_TYPE_PRIZE_TIER3:
                if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_PINK2_BALL].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_PINK2_BALL].ID);
                }
                if (!ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_VIOLET2_BALL].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_VIOLET2_BALL].ID);
                }
                break;
        }
        
        // The pool must not be empty. A tier value matching no items and no case leaves nothing at
        // index 0 to read.
        int t_rand = t_random.Next(0, t_itemsArray.Count);

        // Entries are boxed ints (keys and ID fields), so they are unboxed back to int here.
        t_itemID = (int)t_itemsArray[t_rand];
        ItemListScript.virtualItemsCollection[t_itemID].isUnlocked = true;

        UnlockItem(t_itemID);

        return t_itemID;
    }

    /// <summary>
    /// Returns the items a shop screen could still sell. That means locked items sold for points,
    /// plus each of the four power-ups below level 3, matched through the quantity field, which
    /// holds the level.
    /// </summary>
    public static ArrayList GetUnBougthItems()
    {
        ArrayList t_containerArray = new ArrayList();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            // Only BASKETBALLPOINTS items count here. Premium-point and not-for-sale items are
            // skipped.
            if (t_item.Value.buyType == ItemListScript.BUY_TYPE_BASKETBALLPOINTS && !t_item.Value.isUnlocked)
            {
                t_containerArray.Add(ItemListScript.virtualItemsCollection[t_item.Key]);
            }
        }

        // A level-3 power-up has price 0 and nothing left to buy, so it is left out.
        if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SLOW_TIME]);
        }
        if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_BIGGER_RING]);
        }
        if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_SMALL_BALL]);
        }
        if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_POWER_UP_ID_TELE_BALL]);
        }

        // When everything is owned and maxed, it falls back to every points-sold item, so callers
        // always get a non-empty list as long as the catalog has one.
        if (t_containerArray.Count == 0)
        {
            foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
            {
                if (t_item.Value.buyType == ItemListScript.BUY_TYPE_BASKETBALLPOINTS)
                {
                    t_containerArray.Add(ItemListScript.virtualItemsCollection[t_item.Key]);
                }
            }
        }

        return t_containerArray;
    }

    /// <summary>
    /// Raises a power-up one level, paying in tickets. Level 1 to 2 costs 2000, and level 2 to 3
    /// costs 5000. At any other level, including 3, nothing happens and no event is sent. For
    /// example, 6500 tickets at level 1 leaves 4500 tickets, level 2 and a next price of 5000.
    /// </summary>
    public static void AddPowerUpLevel(int p_powerUpID)
    {
        switch (ItemListScript.virtualItemsCollection[p_powerUpID].quantity)
        {
            case 1:
                // If funds are short, only the insufficient-funds event is sent and neither the
                // level nor the balance changes.
                if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity >= 2000)
                {
                    ItemListScript.virtualItemsCollection[p_powerUpID].quantity = 2;
                    // The stored price becomes the cost of the next step, matching what
                    // PopulateVirtualObject derives for level 2.
                    ItemListScript.virtualItemsCollection[p_powerUpID].price = 5000;

                    ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity -= 2000;

                    // The ticket balance is announced first, then the new power-up level, each
                    // with its own [ID, quantity] payload on the shared event object.
                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_ticketArgs = new ArrayList();
                    t_ticketArgs.Add(ItemListScript.ITEM_ID_TICKETS);
                    t_ticketArgs.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
                    m_eventDispatcher.data = t_ticketArgs;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_args = new ArrayList();
                    t_args.Add(p_powerUpID);
                    t_args.Add(ItemListScript.virtualItemsCollection[p_powerUpID].quantity);
                    m_eventDispatcher.data = t_args;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    // Both values are written to PlayerPrefs only after the catalog has changed
                    // and the events have been sent, then saved together.
                    PlayerPrefs.SetInt(p_powerUpID.ToString(), ItemListScript.virtualItemsCollection[p_powerUpID].quantity);
                    PlayerPrefs.SetInt(ItemListScript.ITEM_ID_TICKETS.ToString(), ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
                    PlayerPrefs.Save();
                }
                else
                {
                    m_eventDispatcher.ID = GameEventScript.EVENT_INSUFICIENT_FUNDS;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);
                }
                break;
            case 2:
                if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity >= 5000)
                {
                    ItemListScript.virtualItemsCollection[p_powerUpID].quantity = 3;
                    // Price 0 marks the power-up as maxed, and GetUnBougthItems stops offering it
                    // once its quantity reaches 3.
                    ItemListScript.virtualItemsCollection[p_powerUpID].price = 0;

                    ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity -= 5000;

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_ticketArgs = new ArrayList();
                    t_ticketArgs.Add(ItemListScript.ITEM_ID_TICKETS);
                    t_ticketArgs.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
                    m_eventDispatcher.data = t_ticketArgs;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_args = new ArrayList();
                    t_args.Add(p_powerUpID);
                    t_args.Add(ItemListScript.virtualItemsCollection[p_powerUpID].quantity);
                    m_eventDispatcher.data = t_args;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    PlayerPrefs.SetInt(p_powerUpID.ToString(), ItemListScript.virtualItemsCollection[p_powerUpID].quantity);
                    PlayerPrefs.SetInt(ItemListScript.ITEM_ID_TICKETS.ToString(), ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
                    PlayerPrefs.Save();
                }
                else
                {
                    m_eventDispatcher.ID = GameEventScript.EVENT_INSUFICIENT_FUNDS;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);
                }
                break;
        }
    }

    /// <summary>
    /// A power-up's quantity is its level, 1 to 3 once the catalog is built.
    /// </summary>
    public static int GetPowerUpLevel(int p_PowerID)
    {
        return ItemListScript.virtualItemsCollection[p_PowerID].quantity;
    }

    /// <summary>
    /// Adds tickets to the balance, persists it and announces it. Nothing happens until InitItems
    /// has registered the tickets entry. The amount is added as given, so a negative value lowers
    /// the balance.
    /// </summary>
    public static void AddFunds(int p_funds)
    {
        if (ItemListScript.virtualItemsCollection.ContainsKey(ItemListScript.ITEM_ID_TICKETS))
        {
            ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity += p_funds;

            PlayerPrefs.SetInt(ItemListScript.ITEM_ID_TICKETS.ToString(), ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
            PlayerPrefs.Save();

            m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
            ArrayList t_args = new ArrayList();
            t_args.Add(ItemListScript.ITEM_ID_TICKETS);
            t_args.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
            m_eventDispatcher.data = t_args;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    /// <summary>
    /// Grants one more of an item. It raises the quantity, persists it, marks the item unlocked,
    /// runs the collection achievement checks, sends the first-ball or first-court events when
    /// those achievements are still open, and finally announces the new quantity. Funds are not
    /// touched here; BuyItem deducts them first.
    /// </summary>
    public static void UnlockItem(int p_itemID)
    {
        // Quantity counts unlocks, so a first unlock takes it from 0 to 1. That nonzero stored
        // value is what PopulateVirtualObject reads as unlocked on the next load.
        int t_itemQuantity = ItemListScript.virtualItemsCollection[p_itemID].quantity + 1;
        ItemListScript.virtualItemsCollection[p_itemID].quantity = t_itemQuantity;
        PlayerPrefs.SetInt(p_itemID.ToString(), t_itemQuantity);

        // Saving here also flushes any PlayerPrefs writes the caller made just before, such as
        // BuyItem's new ticket balance.
        PlayerPrefs.Save();
        ItemListScript.virtualItemsCollection[p_itemID].isUnlocked = true;

        // Both checks run after isUnlocked is set, so the item just unlocked already counts toward
        // completion.
        UtilsCheckAllEquipsIfUnlocked();
        UtilsCheckAllPrizeIfUnloced();

        // The first-ball event is sent only while that achievement is still locked and only for
        // ball themes. The court check below works the same way.
        if (!AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_BALL))
        {
            if (ItemListScript.virtualItemsCollection[p_itemID].itemType == ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER)
            {
                m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FIRST_BALL;
                m_eventInstance.DispatchEvent(m_eventDispatcher);
            }
        }

        if (!AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_THEME))
        {
            if (ItemListScript.virtualItemsCollection[p_itemID].itemType == ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER)
            {
                m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FIRST_COURT;
                m_eventInstance.DispatchEvent(m_eventDispatcher);
            }
        }

        m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
        ArrayList t_args = new ArrayList();
        t_args.Add(p_itemID);
        t_args.Add(ItemListScript.virtualItemsCollection[p_itemID].quantity);
        m_eventDispatcher.data = t_args;
        m_eventInstance.DispatchEvent(m_eventDispatcher);
    }

    /// <summary>
    /// Buys an item if the ticket balance covers its price. It deducts the price, persists the
    /// balance, unlocks the item, and sends the first-buy achievement event and then the new
    /// balance. Otherwise it sends only the insufficient-funds event. For example, 1200 tickets and
    /// a price of 1000 leave 200.
    /// </summary>
    public static void BuyItem(int p_itemID)
    {
        // The balance equal to the price is enough. Whether the item is already owned is not
        // checked here, so callers filter owned items before offering them.
        if (ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity >= ItemListScript.virtualItemsCollection[p_itemID].price)
        {
            ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity -= ItemListScript.virtualItemsCollection[p_itemID].price;
            // This value is written but not saved here; the PlayerPrefs.Save inside UnlockItem
            // persists it.
            PlayerPrefs.SetInt(ItemListScript.ITEM_ID_TICKETS.ToString(), ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
            UnlockItem(p_itemID);
            // Sent on every successful purchase, not only the first; whatever handles it decides
            // whether the achievement is new.
            m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FIRST_BUY;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
            
            // The balance is announced after UnlockItem has sent the item's own sync event.
            m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
            ArrayList t_args = new ArrayList();
            t_args.Add(ItemListScript.ITEM_ID_TICKETS);
            t_args.Add(ItemListScript.virtualItemsCollection[ItemListScript.ITEM_ID_TICKETS].quantity);
            m_eventDispatcher.data = t_args;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
        else
        {
            m_eventDispatcher.ID = GameEventScript.EVENT_INSUFICIENT_FUNDS;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    /// <summary>
    /// Marks one item as the equipped one of its type. For ball and court themes, the choice is
    /// also saved under BALL_EQUIPPED or COURT_EQUIPPED so InitItems and Start restore it. Other
    /// types are only flagged in memory. The theme is not applied here; SetThemeFromList does that
    /// on Start or when the fifth ball is ready.
    /// </summary>
    public static void EquipItem(int p_id, int p_type)
    {
        switch (p_type)
        {
            case ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER:
                PlayerPrefs.SetInt(BALL_EQUIPPED, p_id);
                PlayerPrefs.Save();
                break;
            case ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER:
                PlayerPrefs.SetInt(COURT_EQUIPPED, p_id);
                PlayerPrefs.Save();
                break;
        }

        // Clears the flag on every item of the same type first, so at most one item per type stays
        // equipped. Only flags on existing entries change, so changing them while enumerating the
        // collection is allowed.
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (ItemListScript.virtualItemsCollection[t_item.Key].isEquipped && t_item.Value.itemType == p_type)
            {
                ItemListScript.virtualItemsCollection[t_item.Key].isEquipped = false;
            }
        }
        // p_id must be a registered ID; it is indexed directly.
        ItemListScript.virtualItemsCollection[p_id].isEquipped = true;
    }
}
