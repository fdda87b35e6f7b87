/// <summary>
/// ThemeManagerScript.
/// - The court themes (walls, ring and back wall: materials; scoreboard: a texture) and the ball textures, by name under Resources
/// </summary>
public class ThemeManagerScript {
	/// <summary>
	/// Names are formed by plain concatenation: each court or ball name is appended straight after
	/// these prefixes, with no separator added.
	/// </summary>
	private const string COURT_MATERIALS_PATH = "materials/Courts/";
	private const string COURT_TEXTURES_PATH = "textures/Courts/";
	private const string BALLS_PATH = "textures/Balls/";

	/// <summary>
	/// Builds all three resource names of a court from one prefix. For "Beach" they are
	/// materials/Courts/BeachWalls, materials/Courts/BeachRingAndBackWall and
	/// textures/Courts/BeachScoreboard. Each call returns a new ThemeScript, so a caller that
	/// changes one theme's fields affects no other theme.
	/// </summary>
	private static ThemeScript GetCourtTheme(string p_court) {
		return new ThemeScript(COURT_MATERIALS_PATH + p_court + "Walls",
			COURT_MATERIALS_PATH + p_court + "RingAndBackWall",
			COURT_TEXTURES_PATH + p_court + "Scoreboard");
	}

	/// <summary>
	/// There is one getter per court, and each passes the prefix that the court's three resource
	/// names start with. A new court needs its assets under exactly these three names, and this
	/// class does not check that they exist.
	/// </summary>
	public static ThemeScript GetDefaultCourtTheme() { return GetCourtTheme("Default"); }
	public static ThemeScript GetBeachCourtTheme() { return GetCourtTheme("Beach"); }
	public static ThemeScript GetScifiCourtTheme() { return GetCourtTheme("Scifi"); }
	public static ThemeScript GetMilitaryCourtTheme() { return GetCourtTheme("Military"); }
	public static ThemeScript GetPrisonCourtTheme() { return GetCourtTheme("Prison"); }
	public static ThemeScript GetRetrogreenCourtTheme() { return GetCourtTheme("Retrogreen"); }
	public static ThemeScript GetNBACourtTheme() { return GetCourtTheme("NBA"); }
	public static ThemeScript GetGraffitiCourtTheme() { return GetCourtTheme("Graffiti"); }
	public static ThemeScript GetZombieCourtTheme() { return GetCourtTheme("Zombie"); }
	public static ThemeScript GetFloralCourtTheme() { return GetCourtTheme("Floral"); }
	public static ThemeScript GetPinupGirlCourtTheme() { return GetCourtTheme("PinupGirl"); }
	public static ThemeScript GetGolfCourtTheme() { return GetCourtTheme("Golf"); }
	public static ThemeScript GetDiscoCourtTheme() { return GetCourtTheme("Disco"); }

	/// <summary>
	/// A ball theme is a single texture name held in a plain string, not a ThemeScript: BALLS_PATH
	/// plus the ball name, so Orange gives textures/Balls/Orange.
	/// </summary>
	public static string GetBallThemeOrange() { return BALLS_PATH + "Orange"; }
	public static string GetBallThemeLeather() { return BALLS_PATH + "Leather"; }
	public static string GetBallThemeLeopard() { return BALLS_PATH + "Leopard"; }
	public static string GetBallThemeArmy() { return BALLS_PATH + "Army"; }
	public static string GetBallThemeCannonball() { return BALLS_PATH + "Cannonball"; }
	public static string GetBallThemeNeonGreen() { return BALLS_PATH + "NeonGreen"; }
	public static string GetBallThemeSmiley() { return BALLS_PATH + "Smiley"; }
	public static string GetBallThemeEyeball() { return BALLS_PATH + "Eyeball"; }
	public static string GetBallThemePolkadot() { return BALLS_PATH + "Polkadot"; }
	public static string GetBallThemeSunflower() { return BALLS_PATH + "Sunflower"; }
	public static string GetBallThemeSkull() { return BALLS_PATH + "Skull"; }
	public static string GetBallThemeEightBall() { return BALLS_PATH + "EightBall"; }
	/// <summary>
	/// Beach, Golf and Disco are both ball and court names, but the ball textures sit under
	/// textures/Balls/ and the court resources under materials/Courts/ and textures/Courts/, so the
	/// names do not collide.
	/// </summary>
	public static string GetBallThemeBeach() { return BALLS_PATH + "Beach"; }
	public static string GetBallThemeBlack() { return BALLS_PATH + "Black"; }
	public static string GetBallThemeBlue() { return BALLS_PATH + "Blue"; }
	public static string GetBallThemePink() { return BALLS_PATH + "Pink"; }
	public static string GetBallThemeViolet() { return BALLS_PATH + "Violet"; }
	public static string GetBallThemeYellow() { return BALLS_PATH + "Yellow"; }
	public static string GetBallThemeBonus() { return BALLS_PATH + "Bonus"; }
	/// <summary>
	/// Black2, Blue2, Pink2 and Violet2 name textures of their own, separate from Black, Blue, Pink
	/// and Violet.
	/// </summary>
	public static string GetBallThemeBlack2() { return BALLS_PATH + "Black2"; }
	public static string GetBallThemeBlue2() { return BALLS_PATH + "Blue2"; }
	public static string GetBallThemePink2() { return BALLS_PATH + "Pink2"; }
	public static string GetBallThemeViolet2() { return BALLS_PATH + "Violet2"; }
	public static string GetBallThemeGolf() { return BALLS_PATH + "Golf"; }
	public static string GetBallThemeDisco() { return BALLS_PATH + "Disco"; }
}
