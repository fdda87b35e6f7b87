/*
 * Looks up the required score and time limit for an arcade level, keyed by stage (1 to 3) and
 * level (1 to 10). GetGameProperties picks one of three per-stage tables and returns a
 * LevelProperties value filled from it. Any stage or level outside those ranges gives a struct
 * with both fields left at zero. Across all three stages, durations follow the same pairs (15, 15,
 * 30, 30, 45, 45, 60, 60, 90, 90) and only the required scores differ. The class also holds two
 * public static flags that nothing in this class reads.
 */
using UnityEngine;

/********************************************
 * * * * * * * * ARCADE GAME PROPERTIES  * * * * * * * * * * * * * * * * * *
 * START LEVEL               = 1
 * END LEVEL                 = 10
 * * * * * * * * * * * * * * * * * * * * *
 */
public class ArcadeGamePropsScript
{
    /// <summary>
    /// Value type, so each lookup hands the caller its own copy, and changing it cannot alter the
    /// tables; a default instance has both fields zero.
    /// </summary>
    public struct LevelProperties
    {
        public int levelReqScore;               //required score property
        public int levelDuration;               //duration property
    }

    /// <summary>
    /// Routes to the table for p_stage and passes p_level through; for example, stage 2, level 3
    /// reaches GetStage2Properties case 3 and returns score 12, duration 30.
    /// </summary>
    public static ArcadeGamePropsScript.LevelProperties GetGameProperties(int p_level, int p_stage)
    {
        // Starting from the zeroed default is what callers receive when p_stage matches no case,
        // because the default branch assigns nothing.
        ArcadeGamePropsScript.LevelProperties levelProps = new ArcadeGamePropsScript.LevelProperties();

        switch (p_stage)
        {
            // The case labels must be compile-time constants, which is why STAGE1 to STAGE3 are
            // declared const rather than static readonly.
            case STAGE1: levelProps = GetStage1Properties(p_level); break;
            case STAGE2: levelProps = GetStage2Properties(p_level); break;
            case STAGE3: levelProps = GetStage3Properties(p_level); break;
            default: break;
        }

        return levelProps;
    }

    /// <summary>
    /// Stage 1 table; scores climb from 5 to 64, with the largest step between levels 8 and 9 (38
    /// to 60), where the duration also rises from 60 to 90.
    /// </summary>
    private static ArcadeGamePropsScript.LevelProperties GetStage1Properties(int p_level)
    {
        ArcadeGamePropsScript.LevelProperties levelProps = new ArcadeGamePropsScript.LevelProperties();
        switch (p_level)
        {
            case 1:
                levelProps.levelReqScore = 5;
                levelProps.levelDuration = 15;                  
                break;

            case 2:
                levelProps.levelReqScore = 8;
                levelProps.levelDuration = 15;
                break;

            case 3:
                levelProps.levelReqScore = 18;
                levelProps.levelDuration = 30;
                break;

            case 4:
                levelProps.levelReqScore = 20;
                levelProps.levelDuration = 30;
                break;

            case 5:
                levelProps.levelReqScore = 27;
                levelProps.levelDuration = 45;
                break;

            case 6:
                levelProps.levelReqScore = 30;
                levelProps.levelDuration = 45;
                break;

            case 7:
                levelProps.levelReqScore = 32;
                levelProps.levelDuration = 60;
                break;

            case 8:
                levelProps.levelReqScore = 38;
                levelProps.levelDuration = 60;
                break;

            case 9:
                levelProps.levelReqScore = 60;
                levelProps.levelDuration = 90;
                break;

            case 10:
                levelProps.levelReqScore = 64;
                levelProps.levelDuration = 90;
                break;


            // A level below 1 or above 10 leaves the struct at its zeroed start, so both required
            // score and duration come back as 0.
            default:break;
        }

        return levelProps;
    }

    /// <summary>
    /// Stage 2 starts easier than stage 1 (3 versus 5 at level 1) but asks for more at levels 7 and
    /// 8 (40 and 42 versus 32 and 38) before ending lower at level 10 (60 versus 64).
    /// </summary>
    private static ArcadeGamePropsScript.LevelProperties GetStage2Properties(int p_level)
    {
        ArcadeGamePropsScript.LevelProperties levelProps = new ArcadeGamePropsScript.LevelProperties();

        switch (p_level)
        {
            case 1:
                levelProps.levelReqScore = 3;
                levelProps.levelDuration = 15;
                break;

            case 2:
                levelProps.levelReqScore = 6;
                levelProps.levelDuration = 15;
                break;

            case 3:
                levelProps.levelReqScore = 12;
                levelProps.levelDuration = 30;
                break;

            case 4:
                levelProps.levelReqScore = 16;
                levelProps.levelDuration = 30;
                break;

            case 5:
                levelProps.levelReqScore = 25;
                levelProps.levelDuration = 45;
                break;

            case 6:
                levelProps.levelReqScore = 28;
                levelProps.levelDuration = 45;
                break;

            case 7:
                levelProps.levelReqScore = 40;
                levelProps.levelDuration = 60;
                break;

            case 8:
                levelProps.levelReqScore = 42;
                levelProps.levelDuration = 60;
                break;

            case 9:
                levelProps.levelReqScore = 55;
                levelProps.levelDuration = 90;
                break;

            case 10:
                levelProps.levelReqScore = 60;
                levelProps.levelDuration = 90;
                break;


            default: break;
        }

        return levelProps;
    }

    /// <summary>
    /// Stage 3 never asks for more than either other stage at the same level; it equals stage 2 at
    /// levels 1 and 2 and is lower everywhere else, ending at 44.
    /// </summary>
    private static ArcadeGamePropsScript.LevelProperties GetStage3Properties(int p_level)
    {
        ArcadeGamePropsScript.LevelProperties levelProps = new ArcadeGamePropsScript.LevelProperties();

        switch (p_level)
        {
            case 1:
                levelProps.levelReqScore = 3;
                levelProps.levelDuration = 15;
                break;

            case 2:
                levelProps.levelReqScore = 6;
                levelProps.levelDuration = 15;
                break;

            case 3:
                levelProps.levelReqScore = 10;
                levelProps.levelDuration = 30;
                break;

            case 4:
                levelProps.levelReqScore = 12;
                levelProps.levelDuration = 30;
                break;

            case 5:
                levelProps.levelReqScore = 20;
                levelProps.levelDuration = 45;
                break;

            case 6:
                levelProps.levelReqScore = 24;
                levelProps.levelDuration = 45;
                break;

            case 7:
                levelProps.levelReqScore = 30;
                levelProps.levelDuration = 60;
                break;

            case 8:
                levelProps.levelReqScore = 34;
                levelProps.levelDuration = 60;
                break;

            case 9:
                levelProps.levelReqScore = 40;
                levelProps.levelDuration = 90;
                break;

            case 10:
                levelProps.levelReqScore = 44;
                levelProps.levelDuration = 90;
                break;


            // As in the other tables, an unlisted level returns zeros for both fields.
            default: break;
        }

        return levelProps;
    }

    /// <summary>
    /// Static, so one value is shared by all callers for the life of the process; isInGameAds
    /// starts as false by default.
    /// </summary>
    public static bool isInGameAds;
    public static bool isArcadeNewGame = false;
    private const int STAGE1 = 1;
    private const int STAGE2 = 2;
    private const int STAGE3 = 3;
}
