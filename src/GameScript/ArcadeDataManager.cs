/*
 * Persists an arcade game in progress and its power-up state in Unity PlayerPrefs, one key per
 * value, and reads it back. SaveArcadeData and SavePowerUpData write every field of the two
 * structs, RestoreArcadeData and RestorePowerUpData rebuild them, and ClearAllArcadeData deletes
 * those keys. A separate status key, set by SetSaveArcadeStatus and read by IsArcadeSaved, tells
 * whether a saved game exists. SetSaveArcadeStatus is the only method here that calls
 * PlayerPrefs.Save to flush the writes to disk. Keys absent from storage read back as 0, so
 * restoring without a save gives a zeroed struct.
 */
using UnityEngine;


public class ArcadeDataManager
{
	/// <summary>
	/// Key names for the arcade values. Each ball key gets the ball number and a suffix appended,
	/// and the board ring key gets an axis suffix, so renaming any of these leaves data already
	/// stored under the old name unreachable.
	/// </summary>
	private const string ARCADE_SAVE_STAGE_ID = "arc_save_stage";
	private const string ARCADE_SAVE_LEVEL_ID = "arc_save_level";
	private const string ARCADE_SAVE_CURRSCORE_ID = "arc_save_currscore";
	private const string ARCADE_SAVE_REQSCORE_ID = "arc_save_reqscore";
	private const string ARCADE_SAVE_TIMELIMIT_ID = "arc_save_timelimit";
	private const string ARCADE_SAVE_TOTALSCORE_ID = "arc_save_totalscore";
	private const string ARCADE_SAVE_STAGETOTAL_ID = "arc_save_stagetotal";
	private const string ARCADE_SAVE_TIME_ID = "arc_save_time";
	private const string ARCADE_SAVE_BALL_ID = "arc_save_ball";
	private const string ARCADE_SAVE_CONSECUTIVE_ID = "arc_save_cons";
	private const string ARCADE_SAVE_BOARDRING_ID = "arc_save_boardring";
	private const string ARCADE_SAVE_BONUS_SCORE_ID = "arc_save_bonus_score";
	private const string ARCADE_SAVE_ISBONUS_ID = "arc_save_isbonus";
	private const string ARCADE_SAVE_ISGAMEADS_ID = "arc_save_isgame_ads";
	
	/// <summary>
	/// Key names for the power-up values, written by SavePowerUpData and deleted by
	/// ClearAllArcadeData together with the arcade keys.
	/// </summary>
	private const string POWERUP_SAVE_TIMEINIT = "powerup_timeInit";
	private const string POWERUP_SAVE_ISINIT = "powerup_isInit";
	private const string POWERUP_SAVE_ISACTIVE = "powerup_isActive";
	private const string POWERUP_SAVE_ISENABLE = "powerup_isEnable";
	private const string POWERUP_SAVE_RANDBALL = "powerup_randBall";
	private const string POWERUP_SAVE_RANDPOWER = "powerup_randPower";
	private const string POWERUP_SAVE_ENABLETIME = "powerup_enabletime";
	private const string POWERUP_SAVE_ACTIVETIME = "powerup_activetime";
	
	/// <summary>
	/// Status key holding SAVED or NO_DATA; because a missing int reads as 0, storage that never
	/// held a save counts as NO_DATA.
	/// </summary>
	private const string ARCADE_SAVE_STATUS = "arc_save_stat";
	private const int SAVED = 1;
	private const int NO_DATA = 0;
	
    /// <summary>
    /// Snapshot of a running arcade game. The save and restore loops index the ball arrays 1 to 5,
    /// so the arrays need at least six elements and element 0 is never stored. The struct is copied
    /// when passed, but the arrays inside it are shared references.
    /// </summary>
    public struct GameProperties
    {
		public int arcadeStage;
		public int arcadeCurrentScore;
		public int arcadeReqScore;
		public int arcadeTimeLimit;
		public int arcadeTotalScore;
		public int arcadeStageLastScore;
		public int arcadeTime;
		public int arcadeLevel;
		public int arcadeConsShot;
		public int bonusScore;
		public int isBonusLevel;
		public int isGameAds;
		public Vector3[] ballPosition;
		public Vector3[] ballVelocity;
		public Vector3 boardRingPosition;
    }

    /// <summary>
    /// Power-up state in which every field is an int, so each maps straight onto PlayerPrefs.SetInt
    /// and GetInt.
    /// </summary>
    public struct PowerUpsProperties
    {
    	public int powerUpInitTime;
		public int isPowerInitFinish;
		public int isPowerActive;
		public int isPowerEnable;
		public int randBall;
		public int randPower;
		public int powerEnableTime;
		public int powerActiveTime;
		public int slowTimeCounter;
		public int slowTimeActive;
		public int powerSlowTimeActive;
		public int powerResumeTimeActive;
    }

    /// <summary>
    /// Slow-time and resume keys; although declared after the structs, they are saved, restored and
    /// cleared along with the other power-up keys.
    /// </summary>
    private const string POWERUP_SAVE_SLOWTIMECTR = "powerup_slowTimeCtr";
	private const string POWERUP_SAVE_SLOWTIMEACTIVE = "powerup_slowTimeActive";
	private const string POWERUP_SAVE_POWER_SLOWTIMEACTIVE = "powerup_powerSlowTimeActive";
	private const string POWERUP_SAVE_POWER_RESUMETIMEACTIVE = "powerup_powerResumeTimeActive";

//SAVE DATA FOR ARCADE LOCAL SAVE
	public static bool IsArcadeSaved()
	{
		// Compares against SAVED, so both NO_DATA and an absent key return false.
		return PlayerPrefs.GetInt(ARCADE_SAVE_STATUS) == SAVED;
	}

	/// <summary>
	/// Records whether a saved game exists and flushes all pending PlayerPrefs changes, including
	/// those from SaveArcadeData and SavePowerUpData. Calling it with true after those two makes
	/// the whole save durable.
	/// </summary>
	public static void SetSaveArcadeStatus(bool p_status)
	{
		if (p_status)
		{
			PlayerPrefs.SetInt(ARCADE_SAVE_STATUS, SAVED);
		}
		else
		{
			PlayerPrefs.SetInt(ARCADE_SAVE_STATUS, NO_DATA);
		}

		// PlayerPrefs.Save writes every pending key to disk, not just the status key.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes the game snapshot without flushing; SetSaveArcadeStatus, or another PlayerPrefs.Save
	/// call, is needed afterwards for the data to reach disk.
	/// </summary>
	public static void SaveArcadeData(GameProperties p_arcadeData)
	{
		string ballKey;

		// Balls 1 to 5 only. A ballPosition or ballVelocity array with fewer than six elements
		// throws IndexOutOfRangeException here, and a null array throws NullReferenceException.
		for (int i = 1; i <= 5; ++i)
		{
			// For i = 3 the base key is arc_save_ball3, giving arc_save_ball3_pos_x through
			// arc_save_ball3_velocity_z, six floats per ball.
			ballKey = ARCADE_SAVE_BALL_ID + i;
			PlayerPrefs.SetFloat(ballKey + "_pos_x", p_arcadeData.ballPosition[i].x);
			PlayerPrefs.SetFloat(ballKey + "_pos_y", p_arcadeData.ballPosition[i].y);
			PlayerPrefs.SetFloat(ballKey + "_pos_z", p_arcadeData.ballPosition[i].z);
			
			PlayerPrefs.SetFloat(ballKey + "_velocity_x", p_arcadeData.ballVelocity[i].x);
			PlayerPrefs.SetFloat(ballKey + "_velocity_y", p_arcadeData.ballVelocity[i].y);
			PlayerPrefs.SetFloat(ballKey + "_velocity_z", p_arcadeData.ballVelocity[i].z);
		}

		// PlayerPrefs has no Vector3 setter, so each axis is stored under a separate float key.
		PlayerPrefs.SetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_x", p_arcadeData.boardRingPosition.x);
		PlayerPrefs.SetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_y", p_arcadeData.boardRingPosition.y);
		PlayerPrefs.SetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_z", p_arcadeData.boardRingPosition.z);
		
		// Each int has its own key. arcadeStageLastScore is stored under the stage-total key, and
		// RestoreArcadeData reads that key back into the same field.
		PlayerPrefs.SetInt(ARCADE_SAVE_STAGE_ID, p_arcadeData.arcadeStage);
		PlayerPrefs.SetInt(ARCADE_SAVE_LEVEL_ID, p_arcadeData.arcadeLevel);
		PlayerPrefs.SetInt(ARCADE_SAVE_CURRSCORE_ID, p_arcadeData.arcadeCurrentScore);
		PlayerPrefs.SetInt(ARCADE_SAVE_REQSCORE_ID, p_arcadeData.arcadeReqScore);
		PlayerPrefs.SetInt(ARCADE_SAVE_TIMELIMIT_ID, p_arcadeData.arcadeTimeLimit);
		PlayerPrefs.SetInt(ARCADE_SAVE_TOTALSCORE_ID, p_arcadeData.arcadeTotalScore);
		PlayerPrefs.SetInt(ARCADE_SAVE_STAGETOTAL_ID, p_arcadeData.arcadeStageLastScore);
		PlayerPrefs.SetInt(ARCADE_SAVE_TIME_ID, p_arcadeData.arcadeTime);
		PlayerPrefs.SetInt(ARCADE_SAVE_CONSECUTIVE_ID, p_arcadeData.arcadeConsShot);
		PlayerPrefs.SetInt(ARCADE_SAVE_BONUS_SCORE_ID, p_arcadeData.bonusScore);
		PlayerPrefs.SetInt(ARCADE_SAVE_ISBONUS_ID, p_arcadeData.isBonusLevel);
		PlayerPrefs.SetInt(ARCADE_SAVE_ISGAMEADS_ID, p_arcadeData.isGameAds);
	}

	/// <summary>
	/// Writes all twelve power-up ints without calling PlayerPrefs.Save, so, like SaveArcadeData,
	/// it depends on a later flush.
	/// </summary>
	public static void SavePowerUpData(PowerUpsProperties p_powerUpProps)
	{
		PlayerPrefs.SetInt(POWERUP_SAVE_TIMEINIT, p_powerUpProps.powerUpInitTime);
		PlayerPrefs.SetInt(POWERUP_SAVE_ISINIT, p_powerUpProps.isPowerInitFinish);
		PlayerPrefs.SetInt(POWERUP_SAVE_ISACTIVE, p_powerUpProps.isPowerActive);
		PlayerPrefs.SetInt(POWERUP_SAVE_ISENABLE, p_powerUpProps.isPowerEnable);
		PlayerPrefs.SetInt(POWERUP_SAVE_RANDBALL, p_powerUpProps.randBall);
		PlayerPrefs.SetInt(POWERUP_SAVE_RANDPOWER, p_powerUpProps.randPower);
		PlayerPrefs.SetInt(POWERUP_SAVE_ENABLETIME, p_powerUpProps.powerEnableTime);
		PlayerPrefs.SetInt(POWERUP_SAVE_ACTIVETIME, p_powerUpProps.powerActiveTime);
		PlayerPrefs.SetInt(POWERUP_SAVE_SLOWTIMECTR, p_powerUpProps.slowTimeCounter);
		PlayerPrefs.SetInt(POWERUP_SAVE_SLOWTIMEACTIVE, p_powerUpProps.slowTimeActive);
		PlayerPrefs.SetInt(POWERUP_SAVE_POWER_SLOWTIMEACTIVE, p_powerUpProps.powerSlowTimeActive);
		PlayerPrefs.SetInt(POWERUP_SAVE_POWER_RESUMETIMEACTIVE, p_powerUpProps.powerResumeTimeActive);
	}

	/// <summary>
	/// Reads the twelve power-up values back; any key that was never written or has been cleared
	/// comes back as 0.
	/// </summary>
	public static PowerUpsProperties RestorePowerUpData()
	{
		PowerUpsProperties powerUpProps = new PowerUpsProperties();
		powerUpProps.powerUpInitTime = PlayerPrefs.GetInt(POWERUP_SAVE_TIMEINIT);
		powerUpProps.isPowerInitFinish = PlayerPrefs.GetInt(POWERUP_SAVE_ISINIT);
		powerUpProps.isPowerActive = PlayerPrefs.GetInt(POWERUP_SAVE_ISACTIVE);
		powerUpProps.isPowerEnable = PlayerPrefs.GetInt(POWERUP_SAVE_ISENABLE);
		powerUpProps.randBall = PlayerPrefs.GetInt(POWERUP_SAVE_RANDBALL);
		powerUpProps.randPower = PlayerPrefs.GetInt(POWERUP_SAVE_RANDPOWER);
		powerUpProps.powerEnableTime = PlayerPrefs.GetInt(POWERUP_SAVE_ENABLETIME);
		powerUpProps.powerActiveTime = PlayerPrefs.GetInt(POWERUP_SAVE_ACTIVETIME);
		powerUpProps.slowTimeCounter = PlayerPrefs.GetInt(POWERUP_SAVE_SLOWTIMECTR);
		powerUpProps.slowTimeActive = PlayerPrefs.GetInt(POWERUP_SAVE_SLOWTIMEACTIVE);
		powerUpProps.powerSlowTimeActive = PlayerPrefs.GetInt(POWERUP_SAVE_POWER_SLOWTIMEACTIVE);
		powerUpProps.powerResumeTimeActive = PlayerPrefs.GetInt(POWERUP_SAVE_POWER_RESUMETIMEACTIVE);

		return (powerUpProps);
	}

	/// <summary>
	/// Rebuilds the game snapshot from storage. Check IsArcadeSaved first: with no save, every
	/// score, every ball vector and the ring position come back as zero.
	/// </summary>
	public static GameProperties RestoreArcadeData()
	{
		string ballKey;
		GameProperties arcadeProp;

		arcadeProp = new GameProperties();
		// Six elements, so indices 1 to 5 match the save loop; element 0 stays Vector3.zero.
		arcadeProp.ballPosition = new Vector3[6];
		arcadeProp.ballVelocity = new Vector3[6];
		for (int i = 1; i <= 5; ++i)
		{
			ballKey = ARCADE_SAVE_BALL_ID + i;
			// Each axis is assigned in place, which works because an array element is a variable;
			// the same holds for boardRingPosition on the local struct below.
			arcadeProp.ballPosition[i].x = PlayerPrefs.GetFloat(ballKey + "_pos_x");
			arcadeProp.ballPosition[i].y = PlayerPrefs.GetFloat(ballKey + "_pos_y");
			arcadeProp.ballPosition[i].z = PlayerPrefs.GetFloat(ballKey + "_pos_z");
			
			arcadeProp.ballVelocity[i].x = PlayerPrefs.GetFloat(ballKey + "_velocity_x");
			arcadeProp.ballVelocity[i].y = PlayerPrefs.GetFloat(ballKey + "_velocity_y");
			arcadeProp.ballVelocity[i].z = PlayerPrefs.GetFloat(ballKey + "_velocity_z");
		}

		arcadeProp.boardRingPosition.x = PlayerPrefs.GetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_x");
		arcadeProp.boardRingPosition.y = PlayerPrefs.GetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_y");
		arcadeProp.boardRingPosition.z = PlayerPrefs.GetFloat(ARCADE_SAVE_BOARDRING_ID + "_pos_z");
		
		arcadeProp.arcadeStage = PlayerPrefs.GetInt(ARCADE_SAVE_STAGE_ID);
		arcadeProp.arcadeLevel = PlayerPrefs.GetInt(ARCADE_SAVE_LEVEL_ID);
		arcadeProp.arcadeCurrentScore = PlayerPrefs.GetInt(ARCADE_SAVE_CURRSCORE_ID);
		arcadeProp.arcadeReqScore = PlayerPrefs.GetInt(ARCADE_SAVE_REQSCORE_ID);
		arcadeProp.arcadeTimeLimit = PlayerPrefs.GetInt(ARCADE_SAVE_TIMELIMIT_ID);
		arcadeProp.arcadeTotalScore = PlayerPrefs.GetInt(ARCADE_SAVE_TOTALSCORE_ID);
		arcadeProp.arcadeStageLastScore = PlayerPrefs.GetInt(ARCADE_SAVE_STAGETOTAL_ID);
		arcadeProp.arcadeTime = PlayerPrefs.GetInt(ARCADE_SAVE_TIME_ID);
		arcadeProp.arcadeConsShot = PlayerPrefs.GetInt(ARCADE_SAVE_CONSECUTIVE_ID);
		arcadeProp.bonusScore = PlayerPrefs.GetInt(ARCADE_SAVE_BONUS_SCORE_ID);
		arcadeProp.isBonusLevel = PlayerPrefs.GetInt(ARCADE_SAVE_ISBONUS_ID);
		arcadeProp.isGameAds = PlayerPrefs.GetInt(ARCADE_SAVE_ISGAMEADS_ID);

		return (arcadeProp);
	}

	/// <summary>
	/// Deletes every arcade and power-up key written by the two save methods, without calling
	/// PlayerPrefs.Save. The status key is left alone, so IsArcadeSaved still returns whatever
	/// SetSaveArcadeStatus last stored.
	/// </summary>
	public static void ClearAllArcadeData()
	{
		string ballKey;

		for (int i = 1; i <= 5; ++i)
		{
			ballKey = ARCADE_SAVE_BALL_ID + i;
			PlayerPrefs.DeleteKey(ballKey + "_pos_x");
			PlayerPrefs.DeleteKey(ballKey + "_pos_y");
			PlayerPrefs.DeleteKey(ballKey + "_pos_z");
			
			PlayerPrefs.DeleteKey(ballKey + "_velocity_x");
			PlayerPrefs.DeleteKey(ballKey + "_velocity_y");
			PlayerPrefs.DeleteKey(ballKey + "_velocity_z");
		}
		
		PlayerPrefs.DeleteKey(ARCADE_SAVE_BOARDRING_ID + "_pos_x");
		PlayerPrefs.DeleteKey(ARCADE_SAVE_BOARDRING_ID + "_pos_y");
		PlayerPrefs.DeleteKey(ARCADE_SAVE_BOARDRING_ID + "_pos_z");
		
		PlayerPrefs.DeleteKey(ARCADE_SAVE_STAGE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_LEVEL_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_CURRSCORE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_REQSCORE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_TIMELIMIT_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_TOTALSCORE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_STAGETOTAL_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_TIME_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_CONSECUTIVE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_BONUS_SCORE_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_ISBONUS_ID);
		PlayerPrefs.DeleteKey(ARCADE_SAVE_ISGAMEADS_ID);

		// Power-up keys are cleared here too, so after a clear RestorePowerUpData returns all
		// zeros.
		PlayerPrefs.DeleteKey(POWERUP_SAVE_TIMEINIT);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_ISINIT);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_ISACTIVE);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_ISENABLE);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_RANDBALL);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_RANDPOWER);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_ENABLETIME);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_ACTIVETIME);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_SLOWTIMECTR);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_SLOWTIMEACTIVE);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_POWER_SLOWTIMEACTIVE);
		PlayerPrefs.DeleteKey(POWERUP_SAVE_POWER_RESUMETIMEACTIVE);
	}
}
