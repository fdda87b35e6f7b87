/*
 * Finds the scoreboard's 26 blue and 26 red light objects, stores them in lightsArray and switches
 * them all off. SetScoreboardPattern then turns on PatternScript or RunningLightScript, both taken
 * from the same object, to animate them. Awake keeps the first instance for GetInstance.
 */
using UnityEngine;

public class ScoreboardScript : MonoBehaviour 
{
	public int pattern;
	public GameObject[,] lightsArray;
	
	private static ScoreboardScript instance = null;
	public static ScoreboardScript GetInstance()
	{
		return instance;	
	}
	
	private PatternScript m_pattern;
	private RunningLightScript m_runlight;
	
	
	void Awake()
	{
		if(instance == null)
		{
			instance = this;	
		}
		GameObject blueLight = GameObject.Find("Scoreboard").transform.FindChild("Blue").gameObject;
		GameObject redLight = GameObject.Find("Scoreboard").transform.FindChild("Red").gameObject;
		// Row 0 holds the blue lights and row 1 the red lights; the column is the light's number
		// minus one.
		lightsArray = new GameObject[2, 26];
		
		for (int ctr = 1; ctr <= 26; ctr ++)
		{
			// The child names are numbered from 1, so BlueLightOn1 goes to column 0 and
			// BlueLightOn26 to column 25.
			lightsArray[0, (ctr - 1)] = blueLight.transform.FindChild("BlueLightOn" + ctr).gameObject;
			lightsArray[1, (ctr - 1)] = redLight.transform.FindChild("RedLightOn" + ctr).gameObject;
			lightsArray[0, (ctr - 1)].active = false;
			lightsArray[1, (ctr - 1)].active = false;
		}
	}
	
	void Start()
	{
		m_pattern = this.transform.gameObject.GetComponent<PatternScript>();
		m_runlight = this.transform.gameObject.GetComponent<RunningLightScript>();
	}
	
	/// <summary>
	/// Enables at most one animator and sets its alternate-or-flash mode. A value matching no case
	/// leaves both animators as they were.
	/// </summary>
	public void SetScoreboardPattern(int p_pattern)
	{
		switch(p_pattern)
		{
		case GameEffectsScript.SCOREBOARD_NO_PATTERN:
			{
				m_pattern.enabled = false;
				m_runlight.enabled = false;
			}
			break;
		case GameEffectsScript.SCOREBOARD_PATTERN_ALTERNATING:
			{
				m_pattern.enabled = true;
				m_pattern.SetAlternating(true);					
				m_runlight.enabled = false;
			}
			break;
		case GameEffectsScript.SCOREBOARD_PATTERN_FLASHONCE:
			{
				m_pattern.enabled = true;
				m_pattern.SetAlternating(false);
				m_runlight.enabled = false;
			}
			break;
		case GameEffectsScript.SCOREBOARD_PATTERN_RUNNINGAROUND:
			{
				m_pattern.enabled = false;
				m_runlight.enabled = true;
			}
			break;
		}
	}
}
