/*
 * Finds the scoreboard's eight child text meshes on Awake and keeps them in static fields, so
 * other code can set the four values and label colors through static calls without holding a
 * reference. The static calls need Awake to have run first, or the fields are still null.
 */
using UnityEngine;

public class ScoreboardTextScript : MonoBehaviour 
{	
	private static TextMesh m_levelText;
	private static TextMesh m_timeText;
	private static TextMesh m_scoreText;
	private static TextMesh m_goalText;
	
	private static TextMesh m_levelTag;
	private static TextMesh m_timeTag;
	private static TextMesh m_scoreTag;
	private static TextMesh m_goalTag;
	
	void Awake()
	{			
		// Each name must match a direct child; a missing child makes GetComponent fail.
		m_levelText = this.transform.FindChild("LevelInfo").GetComponent<TextMesh>();
		m_timeText = this.transform.FindChild("TimeInfo").GetComponent<TextMesh>();
		m_scoreText = this.transform.FindChild("ScoreInfo").GetComponent<TextMesh>();
		m_goalText = this.transform.FindChild("GoalInfo").GetComponent<TextMesh>();	
		
		m_levelTag = this.transform.FindChild("LevelTag").GetComponent<TextMesh>();
		m_timeTag = this.transform.FindChild("TimeTag").GetComponent<TextMesh>();
		m_scoreTag = this.transform.FindChild("ScoreTag").GetComponent<TextMesh>();
		m_goalTag = this.transform.FindChild("GoalTag").GetComponent<TextMesh>();
		
		// Values show "0" until a setter is called.
		m_levelText.text = "0";
		m_timeText.text = "0";
		m_scoreText.text = "0";
		m_goalText.text = "0";
				
		SetFontColor();
	}
		
	/// <summary>
	/// The fields are shared by every instance, so with two scoreboards the setters update
	/// whichever awoke last.
	/// </summary>
	public static void SetLevelText(string p_levelText) { m_levelText.text = p_levelText; }
	public static void SetTimeText (string p_timeText)  { m_timeText.text = p_timeText; }
	public static void SetScoreText(string p_scoreText) { m_scoreText.text = p_scoreText; }
	public static void SetGoalText (string p_goalText)  { m_goalText.text = p_goalText; }
	
	//Sets Font color of the info section
	private void SetFontColor()
	{
		// Only the values are colored here; label colors wait for SetFontColor(bool).
		m_levelText.renderer.material.color = Color.red;
		m_timeText.renderer.material.color = Color.red;
		m_scoreText.renderer.material.color = Color.red;
		m_goalText.renderer.material.color = Color.red;
	}
	
	//Sets Font color of the info indicator section
	public static void SetFontColor(bool p_OnLightboard)
	{
		Color color;
		
		// Black labels on a light board, white otherwise.
		if(p_OnLightboard)
			color = Color.black;
		else
			color = Color.white;
		
		m_levelTag.renderer.material.color = color;
		m_timeTag.renderer.material.color = color;
		m_scoreTag.renderer.material.color = color;
		m_goalTag.renderer.material.color = color;
	}
}
