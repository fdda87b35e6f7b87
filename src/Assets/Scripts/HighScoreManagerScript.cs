/*
 * Keeps a local top-ten score table in PlayerPrefs and a downloaded global table in static fields.
 * Sort reads the ten stored scores in rank order, merges one new score and writes all ten back;
 * GetHighScores reads them again as items. For global scores, RequestGlobalScores dispatches a
 * download event and clears the loaded flag, SaveGlobalScores parses the returned text and sets
 * the flag, and GetGlobalScores hands out the parsed array. All state is static, so every caller
 * shares it.
 */
using UnityEngine;
using System.Collections;

public class HighScoreManagerScript : MonoBehaviour {
	private const string	KEY_HIGHSCORE_RANKNAME1		= "rankname1";
	private const string	KEY_HIGHSCORE_RANKNAME2		= "rankname2";
	private const string	KEY_HIGHSCORE_RANKNAME3		= "rankname3";
	private const string	KEY_HIGHSCORE_RANKNAME4		= "rankname4";
	private const string	KEY_HIGHSCORE_RANKNAME5		= "rankname5";
	private const string	KEY_HIGHSCORE_RANKNAME6		= "rankname6";
	private const string	KEY_HIGHSCORE_RANKNAME7		= "rankname7";
	private const string	KEY_HIGHSCORE_RANKNAME8		= "rankname8";
	private const string	KEY_HIGHSCORE_RANKNAME9		= "rankname9";
	private const string	KEY_HIGHSCORE_RANKNAME10	= "rankname10";
														
	private const string	KEY_HIGHSCORE_RANKSCORE1	= "rankscore1";
	private const string	KEY_HIGHSCORE_RANKSCORE2	= "rankscore2";
	private const string	KEY_HIGHSCORE_RANKSCORE3	= "rankscore3";
	private const string	KEY_HIGHSCORE_RANKSCORE4	= "rankscore4";
	private const string	KEY_HIGHSCORE_RANKSCORE5	= "rankscore5";
	private const string	KEY_HIGHSCORE_RANKSCORE6	= "rankscore6";
	private const string	KEY_HIGHSCORE_RANKSCORE7	= "rankscore7";
	private const string	KEY_HIGHSCORE_RANKSCORE8	= "rankscore8";
	private const string	KEY_HIGHSCORE_RANKSCORE9	= "rankscore9";
	private const string	KEY_HIGHSCORE_RANKSCORE10	= "rankscore10";
	
	/// <summary>
	/// False after RequestGlobalScores and true once SaveGlobalScores has parsed a reply; a reply
	/// containing "Warning" leaves it unchanged.
	/// </summary>
	public static bool		globalScoresLoaded;
	
	/// <summary>
	/// Index i holds the PlayerPrefs key for rank i + 1; Sort and GetHighScores both rely on this
	/// order.
	/// </summary>
	private static string[]	m_keyScores					=	new string[]{
		KEY_HIGHSCORE_RANKSCORE1,
		KEY_HIGHSCORE_RANKSCORE2,
		KEY_HIGHSCORE_RANKSCORE3,
		KEY_HIGHSCORE_RANKSCORE4,
		KEY_HIGHSCORE_RANKSCORE5,
		KEY_HIGHSCORE_RANKSCORE6,
		KEY_HIGHSCORE_RANKSCORE7,
		KEY_HIGHSCORE_RANKSCORE8,
		KEY_HIGHSCORE_RANKSCORE9,
		KEY_HIGHSCORE_RANKSCORE10
	};
	
	private static Hashtable				m_hash			=	new Hashtable();
	
	/// <summary>
	/// Null until the first SaveGlobalScores call that gets past the warning check.
	/// </summary>
	private static HighScoreItemScript[] 	globalScores	=	null;
		
	//local high scores
		
	public static void AddScore(int p_score) {
		// The rank key returned by Sort is discarded here.
		Sort(p_score);
	}

	/// <summary>
	/// Merges p_score into the stored list and returns the key of the rank it landed on, or the
	/// initial empty key when it ranks below ten nonzero scores.
	/// </summary>
	public static string Sort(int p_score) {
		
		bool inserted		=	false;
		int tempScore		=	0;
		string tempKey		=	string.Empty;
		int[] scoreList		=	new int[10];
		
		int counter			=	0;
		int counterB		=	0;
				
		// A stored 0 counts as an empty slot: the new score takes the first one and that zero is
		// dropped. Otherwise the new score goes ahead of the first stored score it equals or
		// beats, and the displaced score follows it. Example: stored 50, 30, 0 and new 40 give 50,
		// 40, 30, 0.
		for (; counter < 10; counter++) {
			tempScore = PlayerPrefs.GetInt(m_keyScores[counter]);
			
			PlayerPrefs.DeleteKey(m_keyScores[counter]);
			
			if (tempScore == 0 && !inserted) {
				inserted = true;
				scoreList[counterB] = p_score;
				counterB++;
				
				tempKey = m_keyScores[counter];
			}
			else if (p_score >= tempScore && !inserted) {
				inserted = true;
				
				scoreList[counterB] = p_score;
				tempKey = m_keyScores[counter];
				// At the last rank there is no room left, so the displaced score is dropped rather
				// than written past the ten-slot list.
				if (counterB < 9) {
					counterB++;
					scoreList[counterB] = tempScore;
					counterB++;
				}
			}
			else if (counterB < 10) {
				scoreList[counterB] = tempScore;
				counterB++;
			}
		}
		
		// Slots never filled keep the array default of 0.
		for (int count = 0; count < 10; count++) {
			PlayerPrefs.SetInt(m_keyScores[count], scoreList[count]);
		}
		
		PlayerPrefs.Save();
		
		return tempKey;
		
	}
	
	//global high scores
	
	public static void RequestGlobalScores() {
		EventManagerScript		eventManager	=	EventManagerScript.GetInstance();
		EventObjectScript		eventObject	=	new EventObjectScript();
		
		eventObject.ID	=	GameEventScript.EVENT_DOWNLOAD_GLOBAL_SCORES;
		eventManager.DispatchEvent(eventObject);
		
		globalScoresLoaded	=	false;
	}
	
	public static void SaveGlobalScores(string p_data) {
		// Such a reply is ignored, keeping the previous array and loaded flag.
		if (p_data.Contains("Warning")) {
			return;
		}

		string[] strArr = p_data.Split(new string[] {"\n"}, System.StringSplitOptions.None);
		int arrLen = strArr.Length;
		
		if (arrLen > 0) {
			// One slot per line, empty lines included; lines that are empty or have fewer than
			// three comma fields leave a null slot. Example: "1,abc,500\n" gives two slots, the
			// second null.
			globalScores = new HighScoreItemScript[arrLen];
			HighScoreItemScript obj = new HighScoreItemScript();
			for (int i = 0; i < arrLen; i++) {
				if (strArr[i].Length > 0) {
					string[] strArr2 = strArr[i].Split(new string[] {","}, System.StringSplitOptions.None);
					if (strArr2.Length > 2) {
						obj = new HighScoreItemScript();
						// Field 0 is skipped, and the score is kept as a string.
						obj.rankName = strArr2[1];
						obj.rankScore = strArr2[2];
						globalScores[i] = obj;
		   			}
				}
			}
			
			globalScoresLoaded = true;
		}
	}
	
	public static HighScoreItemScript[] GetGlobalScores() {
		return globalScores;
	}
	
	//common
	
	public static void InitializeList() {
		// Only the first call fills the table; later calls return here.
		if (m_hash.Count > 0) {
			return;
		}
		
		// Each entry is keyed by its score key and stores the name and score key strings, not
		// values, plus its 1-based rank.
		HighScoreItemScript obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME1;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE1;
		obj.rankNumber = 1;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE1, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME2;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE2;
		obj.rankNumber = 2;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE2, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME3;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE3;
		obj.rankNumber = 3;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE3, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME4;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE4;
		obj.rankNumber = 4;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE4, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME5;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE5;
		obj.rankNumber = 5;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE5, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME6;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE6;
		obj.rankNumber = 6;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE6, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME7;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE7;
		obj.rankNumber = 7;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE7, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME8;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE8;
		obj.rankNumber = 8;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE8, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME9;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE9;
		obj.rankNumber = 9;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE9, obj);
		
		obj = new HighScoreItemScript();
		obj.rankName = KEY_HIGHSCORE_RANKNAME10;
		obj.rankScore = KEY_HIGHSCORE_RANKSCORE10;
		obj.rankNumber = 10;
		m_hash.Add(KEY_HIGHSCORE_RANKSCORE10, obj);
	}
	
	public static HighScoreItemScript[] GetHighScores() {
		HighScoreItemScript[]	obj	=	new HighScoreItemScript[10];
		HighScoreItemScript obj1;
		for (int counter = 0; counter < 10; counter++) {
			obj1 = new HighScoreItemScript();
			// Read fresh from PlayerPrefs on each call, so a rank with no stored key reads as 0.
			obj1.score		=	PlayerPrefs.GetInt(m_keyScores[counter]);
			obj1.rankNumber	=	counter + 1;
			obj[counter] = obj1;
		}
		
		return obj;
	}
}
