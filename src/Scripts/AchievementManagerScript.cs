/*
 * Keeps the game's achievement catalogue and the saved progress behind it. Each achievement is a
 * string ID that doubles as a PlayerPrefs key: SetUnlocked writes UNLOCKED under that key and
 * AchievementIsUnlocked reads it back. GetValue, SaveCurrentValue and DeleteValue store plain
 * integer counters such as BIRD_HIT_COUNT in the same way. SetupAchievements must run before
 * GetAllAchievements returns anything, since it fills the shared static table once with localized
 * title and description objects. ClearAllAchievements walks allAchievements to remove the stored
 * unlock flags.
 */
using UnityEngine;
using System.Collections;

public class AchievementManagerScript
{
    /// <summary>
    /// Value stored under an achievement key to mark it unlocked; any other stored number,
    /// including the 0 that PlayerPrefs reports for a missing key, counts as locked.
    /// </summary>
    public const int UNLOCKED = 1;

    /// <summary>
    /// Achievement IDs; each one is both the key into m_achievements and the PlayerPrefs key that
    /// holds its unlock flag.
    /// </summary>
    public const string ACHIEVEMENT_HAPPY_HIPPO = "9001";
    public const string ACHIEVEMENT_BIRD_V_BALL = "9002";
    public const string ACHIEVEMENT_TRIPLE_BONUS = "9003";
    public const string ACHIEVEMENT_BANK_OPEN = "9004";
    public const string ACHIEVEMENT_SAD_HIPPO = "9005";
    public const string ACHIEVEMENT_PERFECT_TEN = "9006";
    public const string ACHIEVEMENT_FULLY_EQUIPPED = "9007";
    public const string ACHIEVEMENT_GLITTERING_PRIZES = "9008";
    public const string ACHIEVEMENT_FIRST_BUY = "9010";
    public const string ACHIEVEMENT_CHALLENGE_ACCEPTED = "9011";
    public const string ACHIEVEMENT_CHALLENGE_COMPLETED = "9012";
    public const string ACHIEVEMENT_PLAYED_STAGE_3 = "9016";
    public const string ACHIEVEMENT_PLAYED_STAGE_2 = "9017";
    public const string ACHIEVEMENT_PLAYED_STAGE_1 = "9018";
    public const string ACHIEVEMENT_GOT_A_NEW_BALL = "9019";
    public const string ACHIEVEMENT_GOT_A_NEW_THEME = "9020";
    public const string ACHIEVEMENT_PLAYED_PRACTICE_MODE = "9021";

    /// <summary>
    /// PlayerPrefs keys for running counters that are read and written through GetValue and
    /// SaveCurrentValue rather than being unlock flags.
    /// </summary>
    public const string BIRD_HIT_COUNT = "birdhitcount";
    public const string BANK_SHOT_COUNT = "bankshotcount";

    /// <summary>
    /// Shared catalogue keyed by achievement ID and holding AchievementObjectScript values; it is
    /// empty until SetupAchievements runs.
    /// </summary>
    private static System.Collections.Hashtable m_achievements = new System.Collections.Hashtable();

    /// <summary>
    /// Lists the same 17 IDs that SetupAchievements registers; ClearAllAchievements works from this
    /// array, so an ID missing here keeps its unlock flag after a clear.
    /// </summary>
    public static string[] allAchievements = new string[] {ACHIEVEMENT_PLAYED_PRACTICE_MODE,
                                                                ACHIEVEMENT_HAPPY_HIPPO,
                                                                ACHIEVEMENT_SAD_HIPPO,
                                                                ACHIEVEMENT_BIRD_V_BALL,
                                                                ACHIEVEMENT_TRIPLE_BONUS,
                                                                ACHIEVEMENT_BANK_OPEN,
                                                                ACHIEVEMENT_PERFECT_TEN,
                                                                ACHIEVEMENT_CHALLENGE_ACCEPTED,
                                                                ACHIEVEMENT_CHALLENGE_COMPLETED,
                                                                ACHIEVEMENT_PLAYED_STAGE_1,
                                                                ACHIEVEMENT_PLAYED_STAGE_2,
                                                                ACHIEVEMENT_PLAYED_STAGE_3,
                                                                ACHIEVEMENT_FULLY_EQUIPPED,
                                                                ACHIEVEMENT_GLITTERING_PRIZES,
                                                                ACHIEVEMENT_FIRST_BUY,
                                                                ACHIEVEMENT_GOT_A_NEW_BALL,
                                                                ACHIEVEMENT_GOT_A_NEW_THEME
                                                        };

    public static void SetupAchievements()
    {
        // Guards against a second call: Hashtable.Add throws on a key that is already present, so
        // re-running the adds would fail on the first entry.
        if (m_achievements.Count > 0)
            return;

        // Each block below builds one entry and resolves its title and description through the
        // localization lookup at this point, so the table keeps whatever text that lookup returned
        // at setup time and never refreshes it.
        AchievementObjectScript obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_practice_player);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_descript_played_practice);
        obj.key = ACHIEVEMENT_PLAYED_PRACTICE_MODE;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_happy_hippo);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_descript_happy_hippo);
        obj.key = ACHIEVEMENT_HAPPY_HIPPO;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_triple_bonus);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_descript_triple_bonus);
        obj.key = ACHIEVEMENT_TRIPLE_BONUS;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_bird_balls);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_descript_bird_balls);
        obj.key = ACHIEVEMENT_BIRD_V_BALL;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_bank_open);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_descript_bank_open);
        obj.key = ACHIEVEMENT_BANK_OPEN;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_sad_hippo);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_sad_hippo);
        obj.key = ACHIEVEMENT_SAD_HIPPO;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_perfect_ten);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_perfect_ten);
        obj.key = ACHIEVEMENT_PERFECT_TEN;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_fully_equipped);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_fully_equipped);
        obj.key = ACHIEVEMENT_FULLY_EQUIPPED;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_full_prizes);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_full_prizes);
        obj.key = ACHIEVEMENT_GLITTERING_PRIZES;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_first_buy);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_first_buy);
        obj.key = ACHIEVEMENT_FIRST_BUY;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_unlock_challenge);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_unlock_challenge);
        obj.key = ACHIEVEMENT_CHALLENGE_ACCEPTED;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_challenge_done);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_challenge_done);
        obj.key = ACHIEVEMENT_CHALLENGE_COMPLETED;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_stage_one);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_stage_one);
        obj.key = ACHIEVEMENT_PLAYED_STAGE_1;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_stage_two);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_stage_two);
        obj.key = ACHIEVEMENT_PLAYED_STAGE_2;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_stage_three);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_stage_three);
        obj.key = ACHIEVEMENT_PLAYED_STAGE_3;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_first_ball);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_first_ball);
        obj.key = ACHIEVEMENT_GOT_A_NEW_BALL;
        m_achievements.Add(obj.key, obj);

        obj = new AchievementObjectScript();
        obj.title = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_title_first_court);
        obj.description = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.achievement_desc_first_court);
        obj.key = ACHIEVEMENT_GOT_A_NEW_THEME;
        m_achievements.Add(obj.key, obj);
    }

    /// <summary>
    /// Stores the flag and saves straight away, so the unlock is written out without waiting for
    /// PlayerPrefs to save on application quit.
    /// </summary>
    public static void SetUnlocked(string p_achievement)
    {
        PlayerPrefs.SetInt(p_achievement, AchievementManagerScript.UNLOCKED);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A key that was never set reads as 0, so an achievement not yet unlocked, or one removed by
    /// ClearAllAchievements, returns false.
    /// </summary>
    public static bool AchievementIsUnlocked(string p_achievement)
    {
        return (PlayerPrefs.GetInt(p_achievement) == AchievementManagerScript.UNLOCKED);
    }

    /// <summary>
    /// Returns the live shared table rather than a copy, so a change one caller makes is seen by
    /// every other caller; the table is empty if SetupAchievements has not run.
    /// </summary>
    public static System.Collections.Hashtable GetAllAchievements()
    {
        return m_achievements;
    }

    #region Misc

    /// <summary>
    /// Removes only the unlock flags named in allAchievements; counters such as BIRD_HIT_COUNT and
    /// BANK_SHOT_COUNT are left untouched, and the catalogue in m_achievements does not change.
    /// </summary>
    public static void ClearAllAchievements()
    {
        for (int i = 0; i < allAchievements.Length; i++)
        {
            PlayerPrefs.DeleteKey(allAchievements[i]);
        }
    }

    /// <summary>
    /// Reads an integer counter by key, returning 0 when nothing has been stored yet.
    /// </summary>
    public static int GetValue(string p_ID)
    {
        return PlayerPrefs.GetInt(p_ID);
    }

    /// <summary>
    /// Overwrites the stored number instead of adding to it, so to count up a caller reads with
    /// GetValue, adds, and saves the new total, for example turning 4 into 5.
    /// </summary>
    public static void SaveCurrentValue(string p_ID, int p_value)
    {
        PlayerPrefs.SetInt(p_ID, p_value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Removes the key without calling Save; afterwards GetValue returns 0 for it.
    /// </summary>
    public static void DeleteValue(string p_ID)
    {
        PlayerPrefs.DeleteKey(p_ID);
    }
    #endregion
}

/// <summary>
/// Plain data holder for one catalogue entry; key should match the ID the entry is stored under in
/// m_achievements.
/// </summary>
public class AchievementObjectScript
{
    public string title = string.Empty;
    public string description = string.Empty;
    public string key = string.Empty;

    /// <summary>
    /// Sets all three fields at once; SetupAchievements instead uses the empty constructor and
    /// assigns the fields afterwards.
    /// </summary>
    public AchievementObjectScript(string p_title, string p_desc, string p_key)
    {
        title = p_title;
        description = p_desc;
        key = p_key;
    }

    public AchievementObjectScript()
    {
    }
}
