/// <summary>
/// ThemeScript.
/// - The resource names of a court theme, as CourtThemeScript loads them
/// </summary>
public class ThemeScript {
	public string m_wallsThemeName;
	public string m_ringAndBackWallThemeName;
	public string m_scoreboardThemeName;

	public ThemeScript(string p_wallsThemeName, string p_ringAndBackWallThemeName, string p_scoreboardThemeName) {
		m_wallsThemeName = p_wallsThemeName;
		m_ringAndBackWallThemeName = p_ringAndBackWallThemeName;
		m_scoreboardThemeName = p_scoreboardThemeName;
	}
}
