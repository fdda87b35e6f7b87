using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemManagerScript : MonoBehaviour
{
    public const string BALL_EQUIPPED = "EQUIPPED1";
    public const string COURT_EQUIPPED = "EQUIPPED2";
    public const string FIRST_BUY_BALL = "firstbuyball";
    public const string FIRST_BUY_COURT = "firstbuycourt";

    static EventManagerScript m_eventInstance = null;
    static EventObjectScript m_eventDispatcher = new EventObjectScript();
    static bool m_synced = false;

    Transform[] m_ball;

    public bool OnInitialization;

    void Awake()
    {
        m_eventInstance = EventManagerScript.GetInstance();
        m_eventInstance.AddEventListener(EventListenerMethod);
    }

    void Start()
    {
        m_ball = new Transform[5];
        if (OnInitialization)
        {
            m_eventDispatcher.ID = GameEventScript.EVENT_REQUEST_NET_ITEMS;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
            InitItems();
        }
        else
        {
            SetThemeFromList(PlayerPrefs.GetInt(COURT_EQUIPPED));
        }
    }

    void EventListenerMethod(EventObjectScript p_eventData)
    {
        switch (p_eventData.ID)
        {
            case GameEventScript.EVENT_FEEDBACK_NET_ITEMS:
                if (!m_synced)
                {
                    m_synced = true;
                    Dictionary<int, int> t_srvDict = p_eventData.data as Dictionary<int, int>;
                    foreach (KeyValuePair<int, int> t_entryDict in t_srvDict)
                    {
                        PlayerPrefs.SetInt(t_entryDict.Key.ToString(), t_entryDict.Value);
                    }
                    ItemListScript.virtualItemsCollection.Clear();
                    InitItems();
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
                m_ball[4] = p_eventData.data as Transform;
                SetThemeFromList(PlayerPrefs.GetInt(BALL_EQUIPPED));
                break;
            default:
                break;
        }
    }

    void InitItems()
    {
        PopulateVirtualObject(8000, string.Empty, false, 4007, 0, 3002);
        //4001 Ball Themes
        PopulateVirtualObject(8001, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_normal_orange_ball], true, 4001, 0, 3002);
        PopulateVirtualObject(8002, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_leather_brown_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8003, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_leopard_print_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8005, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_cannon_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8006, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_neon_green_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8007, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_smiley_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8008, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_eye_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8010, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_polkadot_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8012, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_skull_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8013, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_8_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8014, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_beach_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8015, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_bonus_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8020, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_black2_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8021, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_violet2_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8022, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_blue2_ball], true, 4001, 1500, 3001);
        PopulateVirtualObject(8023, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_pink2_ball], true, 4001, 1000, 3001);
        PopulateVirtualObject(8024, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_yellow2_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8016, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_black2_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8017, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_blue2_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8018, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pink2_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8019, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_violet2_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8011, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_sunflower_ball), true, 4001, 0, 3002);
        PopulateVirtualObject(8004, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_green_army_ball), true, 4001, 0, 3002);
        //4002 Court Themes
        PopulateVirtualObject(7001, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_default_court], true, 4002, 0, 3002);
        PopulateVirtualObject(7002, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_zombie_court], true, 4002, 2000, 3001);
        PopulateVirtualObject(7003, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_nba_inspired_court], true, 4002, 2000, 3001);
        PopulateVirtualObject(7004, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_scifi_court], true, 4002, 2000, 3001);
        PopulateVirtualObject(7005, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_graffitti_court], true, 4002, 2000, 3001);
        PopulateVirtualObject(7006, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_prison_court], true, 4002, 3000, 3001);
        PopulateVirtualObject(7008, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_beach_court], true, 4002, 2000, 3001);
        PopulateVirtualObject(7009, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_sexy1959s_girl_court], true, 4002, 3000, 3001);
        PopulateVirtualObject(7011, GuiScript.GetInstance().bbStrings[EvtarelExtValues.id.item_retro_neon_court], true, 4002, 3000, 3001);
        PopulateVirtualObject(7007, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_floral_court), true, 4002, 0, 3002);
        PopulateVirtualObject(7010, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_military_court), true, 4002, 0, 3002);
        PopulateVirtualObject(6001, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_whistle_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6002, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pencil_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6003, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_lollipop_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6004, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_eraser_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6005, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_ballpen_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6006, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_arcade_ticket_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6007, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy1_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6008, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy2_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6009, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_candy3_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6010, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_army_guy_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6011, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_bell_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6012, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_plastic_ring_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6013, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_car_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6014, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_baseball_cap_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6015, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_comb_prize), false, 4003, 0, 3002);
        PopulateVirtualObject(6016, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_chocolate_bar_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6017, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_flower_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6018, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_nail_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6019, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_girl_doll_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6020, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_action_figure_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6021, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_baseball_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6022, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_buddha_statue_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6023, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_flower_vase_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6024, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_rubics_cube_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6025, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_book_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6026, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_hammer_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6027, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_softdrink_bottle_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6028, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_domino_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6029, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_deck_of_cards_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6030, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_casette_tape_prize), false, 4004, 0, 3002);
        PopulateVirtualObject(6031, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_snow_globe_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6032, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_cd_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6033, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_game_controller_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6034, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_girly_magazine_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6035, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_socks_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6036, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_can_of_sardines_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6037, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_plane_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6038, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_train_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6039, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_hamburger_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6040, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_toy_robot_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6041, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_teddy_bear_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6042, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_necklace_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6043, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_suit_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6044, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_wristwatch_prize), false, 4005, 0, 3002);
        PopulateVirtualObject(6045, (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.item_pizza_slice_prize), false, 4005, 0, 3002);

        PopulateVirtualObject(2003, string.Empty, false, 4006, 2000, 3001);
        PopulateVirtualObject(2002, string.Empty, false, 4006, 2000, 3001);
        PopulateVirtualObject(2001, string.Empty, false, 4006, 2000, 3001);
        PopulateVirtualObject(2004, string.Empty, false, 4006, 2000, 3001);

        UtilsCreateEquipArray();
        UtilsCreateBuyables();
        UtilsCreatePrizeID();
        if (PlayerPrefs.GetInt(BALL_EQUIPPED) == 0)
        {
            PlayerPrefs.SetInt(BALL_EQUIPPED, 8001);
        }
        if (PlayerPrefs.GetInt(COURT_EQUIPPED) == 0)
        {
            PlayerPrefs.SetInt(COURT_EQUIPPED, 7001);
        }
    }

    void PopulateVirtualObject(int p_ID,
                               string p_itemName,
                               bool p_isEquippable,
                               int p_itemType,
                               int p_price,
                               int p_buyType)
    {
        bool t_unlocked;
        if (p_ID == 8001 || p_ID == 7001 || p_ID == 8000)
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

        int t_quantity = PlayerPrefs.GetInt(p_ID.ToString());

        if (p_itemType == 4006 && PlayerPrefs.GetInt(p_ID.ToString()) == 0)
        {
            t_quantity = 1;
            PlayerPrefs.SetInt(p_ID.ToString(), t_quantity);
            PlayerPrefs.Save();
        }

        bool t_equipped = (PlayerPrefs.GetInt(BALL_EQUIPPED) == 0 && p_ID == 8001) ||
                          (PlayerPrefs.GetInt(COURT_EQUIPPED) == 0 && p_ID == 7001) ||
                          (PlayerPrefs.GetInt(BALL_EQUIPPED) == p_ID) || (PlayerPrefs.GetInt(COURT_EQUIPPED) == p_ID) ? true : false;

        if (p_itemType == 4006)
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

        if (!ItemListScript.virtualItemsCollection.ContainsKey(p_ID))
        {
            ItemListScript.virtualItemsCollection.Add(p_ID, new ItemObjectScript(p_ID, p_itemName, t_unlocked, t_equipped, p_isEquippable, p_itemType, p_price, p_buyType, t_quantity));
        }
    }

    public static void SyncItems()
    {
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (PlayerPrefs.GetInt(t_item.Key.ToString()) > 0)
            {
                m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                ArrayList t_args = new ArrayList();
                t_args.Add(t_item.Key);
                t_args.Add(t_item.Value.quantity);
                m_eventDispatcher.data = t_args;
                m_eventInstance.DispatchEvent(m_eventDispatcher);
            }
        }
    }

    void SetThemeFromList(int p_itemID)
    {
        ItemListScript.virtualItemsCollection[p_itemID].isEquipped = true;
        switch (p_itemID)
        {
            case 7001:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetDefaultCourtTheme());
                break;
            case 7008:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetBeachCourtTheme());
                break;
            case 7004:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetScifiCourtTheme());
                break;
            case 7010:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetMilitaryCourtTheme());
                break;
            case 7006:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetPrisonCourtTheme());
                break;
            case 7011:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetRetrogreenCourtTheme());
                break;
            case 7003:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetNBACourtTheme());
                break;
            case 7005:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetGraffitiCourtTheme());
                break;
            case 7002:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetZombieCourtTheme());
                break;
            case 7007:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetFloralCourtTheme());
                break;
            case 7009:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetPinupGirlCourtTheme());
                break;
            case 7012:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetGolfCourtTheme());
                break;
            case 7013:
                CourtThemeScript.SetCurrentTheme(ThemeManagerScript.GetDiscoCourtTheme());
                break;
            case 8001:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeOrange());
                break;
            case 8002:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeLeather());
                break;
            case 8003:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeLeopard());
                break;
            case 8004:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeArmy());
                break;
            case 8005:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeCannonball());
                break;
            case 8006:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeNeonGreen());
                break;
            case 8007:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSmiley());
                break;
            case 8008:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeEyeball());
                break;
            case 8010:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePolkadot());
                break;
            case 8011:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSunflower());
                break;
            case 8012:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeSkull());
                break;
            case 8013:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeEightBall());
                break;
            case 8014:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBeach());
                break;
            case 8020:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlack());
                break;
            case 8022:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlue());
                break;
            case 8023:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePink());
                break;
            case 8021:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeViolet());
                break;
            case 8024:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeYellow());
                break;
            case 8015:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBonus());
                break;
            case 8016:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlack2());
                break;
            case 8017:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeBlue2());
                break;
            case 8018:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemePink2());
                break;
            case 8019:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeViolet2());
                break;
            case 8009:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeGolf());
                break;
            case 8025:
                UtilsSetBallTheme(ThemeManagerScript.GetBallThemeDisco());
                break;
        }
    }

    void UtilsSetBallTheme(string p_themePath)
    {
        GameObject t_ball;
        for (int i = 1; i < 6; i++)
        {
            t_ball = GameObject.FindGameObjectWithTag("Ball" + i);
            if (t_ball != null)
                BallEffectScript.SetBallTheme(t_ball.transform, p_themePath);
        }
    }

    static void UtilsCheckAllEquipsIfUnlocked()
    {
        bool t_unlocked = true;
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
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

    static void UtilsCheckAllPrizeIfUnloced()
    {
        bool t_unlocked = true;
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == 4003 || t_item.Value.itemType == 4004 || t_item.Value.itemType == 4005)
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

    private void UtilsCreateEquipArray()
    {
        ArrayList t_ballIDArray = new ArrayList();
        ArrayList t_courtIDArray = new ArrayList();
        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == 4001)
            {
                t_ballIDArray.Add(t_item.Key);
            }
            if (t_item.Value.itemType == 4002)
            {
                t_courtIDArray.Add(t_item.Key);
            }
        }
        ItemListScript.ballIDArray = t_ballIDArray.ToArray(typeof(int)) as int[];
        ItemListScript.courtIDArray = t_courtIDArray.ToArray(typeof(int)) as int[];
    }

    private void UtilsCreateBuyables()
    {
        ArrayList t_buyableBallIDArray = new ArrayList();
        ArrayList t_buyableCourtIDArray = new ArrayList();

        for (int i = 0; ItemListScript.ballIDArray.Length > i; i++)
        {
            if (ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].buyType == 3001 ||
                ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].buyType == 3003)
            {
                t_buyableBallIDArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[i]].ID);
            }
        }

        for (int i = 0; ItemListScript.courtIDArray.Length > i; i++)
        {
            if (ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].buyType == 3001 ||
                ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].buyType == 3003)
            {
                t_buyableCourtIDArray.Add(ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[i]].ID);
            }
        }

        ItemListScript.buyableBallIDArray = t_buyableBallIDArray.ToArray(typeof(int)) as int[];
        ItemListScript.buyableCourtIDArray = t_buyableCourtIDArray.ToArray(typeof(int)) as int[];
    }

    private void UtilsCreatePrizeID()
    {
        ArrayList t_prizeIDArray = new ArrayList();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == 4003 || t_item.Value.itemType == 4004 || t_item.Value.itemType == 4005)
            {
                t_prizeIDArray.Add(t_item.Key);
            }
        }

        ItemListScript.prizeIDArray = t_prizeIDArray.ToArray(typeof(int)) as int[];
    }

    public static int RandomlyUnlockChallengeItem()
    {
        ArrayList t_itemIDArray = new ArrayList();
        ItemObjectScript t_itemToUnlock = null;
        int t_unlockedItemType = 0;

        if (!ItemListScript.virtualItemsCollection[8004].isUnlocked)
        {
            t_itemIDArray.Add(ItemListScript.virtualItemsCollection[8004]);
        }
        if (!ItemListScript.virtualItemsCollection[8011].isUnlocked)
        {
            t_itemIDArray.Add(ItemListScript.virtualItemsCollection[8011]);
        }
        if (!ItemListScript.virtualItemsCollection[7010].isUnlocked)
        {
            t_itemIDArray.Add(ItemListScript.virtualItemsCollection[7010]);
        }
        if (!ItemListScript.virtualItemsCollection[7007].isUnlocked)
        {
            t_itemIDArray.Add(ItemListScript.virtualItemsCollection[7007]);
        }

        System.Random t_random = new System.Random();
        int t_rand = t_random.Next(0, t_itemIDArray.Count);

        if (t_itemIDArray.Count > 0)
        {
            t_itemToUnlock = t_itemIDArray[t_rand] as ItemObjectScript;
            UnlockItem(t_itemToUnlock.ID);
            t_unlockedItemType = t_itemToUnlock.itemType;
        }

        return t_unlockedItemType;
    }

    public static int RandomlyUnlockPrizeItem(int p_tier)
    {
        ArrayList t_itemsArray = new ArrayList();
        int t_itemID;

        System.Random t_random = new System.Random();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.itemType == p_tier)
            {
                t_itemsArray.Add(t_item.Key);
            }
        }

        switch (p_tier)
        {
            case 4003:
                if (!ItemListScript.virtualItemsCollection[8024].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[8024].ID);
                }
                break;
            case 4004:
                if (!ItemListScript.virtualItemsCollection[8016].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[8016].ID);
                }
                if (!ItemListScript.virtualItemsCollection[8017].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[8017].ID);
                }
                break;
            case 4005:
                if (!ItemListScript.virtualItemsCollection[8018].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[8018].ID);
                }
                if (!ItemListScript.virtualItemsCollection[8019].isUnlocked)
                {
                    t_itemsArray.Add(ItemListScript.virtualItemsCollection[8019].ID);
                }
                break;
        }
        
        int t_rand = t_random.Next(0, t_itemsArray.Count);

        t_itemID = (int)t_itemsArray[t_rand];
        ItemListScript.virtualItemsCollection[t_itemID].isUnlocked = true;

        UnlockItem(t_itemID);

        return t_itemID;
    }

    public static ArrayList GetUnBougthItems()
    {
        ArrayList t_containerArray = new ArrayList();

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (t_item.Value.buyType == 3001 && !t_item.Value.isUnlocked)
            {
                t_containerArray.Add(ItemListScript.virtualItemsCollection[t_item.Key]);
            }
        }

        if (ItemListScript.virtualItemsCollection[2002].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[2002]);
        }
        if (ItemListScript.virtualItemsCollection[2003].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[2003]);
        }
        if (ItemListScript.virtualItemsCollection[2001].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[2001]);
        }
        if (ItemListScript.virtualItemsCollection[2004].quantity < 3)
        {
            t_containerArray.Add(ItemListScript.virtualItemsCollection[2004]);
        }

        if (t_containerArray.Count == 0)
        {
            foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
            {
                if (t_item.Value.buyType == 3001)
                {
                    t_containerArray.Add(ItemListScript.virtualItemsCollection[t_item.Key]);
                }
            }
        }

        return t_containerArray;
    }

    public static void AddPowerUpLevel(int p_powerUpName)
    {
        switch (ItemListScript.virtualItemsCollection[p_powerUpName].quantity)
        {
            case 1:
                if (ItemListScript.virtualItemsCollection[8000].quantity >= 2000)
                {
                    ItemListScript.virtualItemsCollection[p_powerUpName].quantity = 2;
                    ItemListScript.virtualItemsCollection[p_powerUpName].price = 5000;

                    int t_tempQuantity = ItemListScript.virtualItemsCollection[8000].quantity - 2000;
                    ItemListScript.virtualItemsCollection[8000].quantity = t_tempQuantity;

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_argsClover = new ArrayList();
                    t_argsClover.Add(8000);
                    t_argsClover.Add(ItemListScript.virtualItemsCollection[8000].quantity);
                    m_eventDispatcher.data = t_argsClover;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_args = new ArrayList();
                    t_args.Add(p_powerUpName);
                    t_args.Add(ItemListScript.virtualItemsCollection[p_powerUpName].quantity);
                    m_eventDispatcher.data = t_args;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    PlayerPrefs.SetInt(p_powerUpName.ToString(), ItemListScript.virtualItemsCollection[p_powerUpName].quantity);
                    PlayerPrefs.SetInt(8000.ToString(), ItemListScript.virtualItemsCollection[8000].quantity);
                    PlayerPrefs.Save();
                }
                else
                {
                    m_eventDispatcher.ID = GameEventScript.EVENT_INSUFICIENT_FUNDS;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);
                }
                break;
            case 2:
                if (ItemListScript.virtualItemsCollection[8000].quantity >= 5000)
                {
                    ItemListScript.virtualItemsCollection[p_powerUpName].quantity = 3;
                    ItemListScript.virtualItemsCollection[p_powerUpName].price = 0;

                    int t_tempQuantity = ItemListScript.virtualItemsCollection[8000].quantity - 5000;
                    ItemListScript.virtualItemsCollection[8000].quantity = t_tempQuantity;

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_argsClover = new ArrayList();
                    t_argsClover.Add(8000);
                    t_argsClover.Add(ItemListScript.virtualItemsCollection[8000].quantity);
                    m_eventDispatcher.data = t_argsClover;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
                    ArrayList t_args = new ArrayList();
                    t_args.Add(p_powerUpName);
                    t_args.Add(ItemListScript.virtualItemsCollection[p_powerUpName].quantity);
                    m_eventDispatcher.data = t_args;
                    m_eventInstance.DispatchEvent(m_eventDispatcher);

                    PlayerPrefs.SetInt(p_powerUpName.ToString(), ItemListScript.virtualItemsCollection[p_powerUpName].quantity);
                    PlayerPrefs.SetInt(8000.ToString(), ItemListScript.virtualItemsCollection[8000].quantity);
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

    public static int GetPowerUpLevel(int p_PowerID)
    {
        return ItemListScript.virtualItemsCollection[p_PowerID].quantity;
    }

    public static void AddFunds(int p_funds)
    {
        if (ItemListScript.virtualItemsCollection.ContainsKey(8000))
        {
            ItemListScript.virtualItemsCollection[8000].quantity += p_funds;

            PlayerPrefs.SetInt(8000.ToString(), ItemListScript.virtualItemsCollection[8000].quantity);
            PlayerPrefs.Save();

            m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
            ArrayList t_args = new ArrayList();
            t_args.Add(8000);
            t_args.Add(ItemListScript.virtualItemsCollection[8000].quantity);
            m_eventDispatcher.data = t_args;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    public static void UnlockItem(int p_itemID)
    {
        int t_itemQuantity = ItemListScript.virtualItemsCollection[p_itemID].quantity + 1;
        ItemListScript.virtualItemsCollection[p_itemID].quantity = t_itemQuantity;
        PlayerPrefs.SetInt(p_itemID.ToString(), t_itemQuantity);

        PlayerPrefs.Save();
        ItemListScript.virtualItemsCollection[p_itemID].isUnlocked = true;

        UtilsCheckAllEquipsIfUnlocked();
        UtilsCheckAllPrizeIfUnloced();

        if (!AchievementManagerScript.AchievementIsUnlocked("9019"))
        {
            if (ItemListScript.virtualItemsCollection[p_itemID].itemType == 4001)
            {
                m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FIRST_BALL;
                m_eventInstance.DispatchEvent(m_eventDispatcher);
            }
        }

        if (!AchievementManagerScript.AchievementIsUnlocked("9020"))
        {
            if (ItemListScript.virtualItemsCollection[p_itemID].itemType == 4002)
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

    public static void BuyItem(int p_itemID)
    {
        if (ItemListScript.virtualItemsCollection[8000].quantity >= ItemListScript.virtualItemsCollection[p_itemID].price)
        {
            ItemListScript.virtualItemsCollection[8000].quantity -= ItemListScript.virtualItemsCollection[p_itemID].price;
            PlayerPrefs.SetInt(8000.ToString(), ItemListScript.virtualItemsCollection[8000].quantity);
            UnlockItem(p_itemID);
            m_eventDispatcher.ID = GameEventScript.EVENT_ACHIEVEMENT_FIRST_BUY;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
            
            m_eventDispatcher.ID = GameEventScript.EVENT_SEND_ITEMS;
            ArrayList t_args = new ArrayList();
            t_args.Add(8000);
            t_args.Add(ItemListScript.virtualItemsCollection[8000].quantity);
            m_eventDispatcher.data = t_args;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
        else
        {
            m_eventDispatcher.ID = GameEventScript.EVENT_INSUFICIENT_FUNDS;
            m_eventInstance.DispatchEvent(m_eventDispatcher);
        }
    }

    public static void EquipItem(int p_id, int p_type)
    {
        switch (p_type)
        {
            case 4001:
                PlayerPrefs.SetInt(BALL_EQUIPPED, p_id);
                PlayerPrefs.Save();
                break;
            case 4002:
                PlayerPrefs.SetInt(COURT_EQUIPPED, p_id);
                PlayerPrefs.Save();
                break;
        }

        foreach (KeyValuePair<int, ItemObjectScript> t_item in ItemListScript.virtualItemsCollection)
        {
            if (ItemListScript.virtualItemsCollection[t_item.Key].isEquipped && t_item.Value.itemType == p_type)
            {
                ItemListScript.virtualItemsCollection[t_item.Key].isEquipped = false;
            }
        }
        ItemListScript.virtualItemsCollection[p_id].isEquipped = true;
    }
}
