using UnityEngine;

/// <summary>
/// CourtThemeScript.
/// - Changes the themes for the court
/// </summary>
public class CourtThemeScript : MonoBehaviour {
	public static void SetCurrentTheme(ThemeScript p_theme) {
		//Changes the base textures
		SetRightWallMaterial 	(p_theme.m_wallsThemeName);
		SetLeftWallMaterial  	(p_theme.m_wallsThemeName);
		SetFloorMaterial 	 	(p_theme.m_wallsThemeName);
		SetRoofMaterial 	 	(p_theme.m_wallsThemeName);
		SetBackWallMaterial  	(p_theme.m_ringAndBackWallThemeName);
		
		if(GameObject.Find("RingBoardHolder") != null) {
			SetRingboardMaterial (p_theme.m_ringAndBackWallThemeName);
			SetRingNetMaterial 	 (p_theme.m_ringAndBackWallThemeName);
		}
		
		if(GameObject.Find ("Scoreboard") != null) {
			SetScoreboardTexture (p_theme.m_scoreboardThemeName);
		}
	}
	
	/// <summary>
	/// Sets the right wall material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetRightWallMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("RightWall").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the left wall material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetLeftWallMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("LeftWall").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the back wall material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetBackWallMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("BackWall").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the floor material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetFloorMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("Floor").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the roof material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetRoofMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("Roof").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the ringboard material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetRingboardMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("Backboard").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the ring net material.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetRingNetMaterial(string p_texture) {
		Transform tempTarget = GameObject.Find("NetBone").transform;
		// Caller of function
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
		
		tempTarget = GameObject.Find("Ring").transform.FindChild("RingCollider");
		CourtEffectScript.SetCourtObjectMaterial(tempTarget, p_texture);
	}
	
	/// <summary>
	/// Sets the scoreboard texture.
	/// </summary>
	/// <param name="p_texture">P_texture.</param>
	public static void SetScoreboardTexture(string p_texture) {
		GameObject holder = GameObject.Find("Scoreboard");
		
		if(holder != null) {
			holder = holder.transform.FindChild("ScoreboardCanvas").gameObject;
			CourtEffectScript.SetCourtObjectTexture(holder.transform, p_texture);
		}
		
		// Set number textures
		GameObject temp = GameObject.Find("ScoreboardTextPrefab");
		
		if(temp != null) {
			//(Dark scoreboard) || (Red scoreboard)
			if(p_texture.Contains("Dark") || p_texture.Contains("Red")) {
				ScoreboardTextScript.SetFontColor(false);
			} else {
				ScoreboardTextScript.SetFontColor(true);
			}
		}
	}
}
