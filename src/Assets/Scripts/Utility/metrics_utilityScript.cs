using UnityEngine;

/// <summary>
/// Provide public members of value that helps
/// code readiblity/maintainability of the pingball platform.
/// 
/// This class has been modified to FIT with all devices
/// In Unity version 4.0+, you can use Screen.dpi to get a 
/// value that gets the dot density of a screen. This can 
/// theoratically replace Normalization Ratio variable 
/// constants
/// 
/// You need to use this to crossplatform counter resolution
/// retinal displays (such as iPhone 4-5, Nexus4, Xperia, etc...)
/// </summary>
public class Metrics
{
    #region Default variables

    // Default gap
    private const int DEFAULT_GAP = 4;

    // Project resolution standard, by the DPI (dot per inch) standard
    // For more info: http://unity3d.com/support/documentation/Manual/HOWTO-UIDesignResolution.html
    private const float BASE_DPI = 160; // constant
    private const float BASE_WIDTH = 480;   // screen width (on landscape orientation)
    private const float BASE_HEIGHT = 320;  // screen height (on landscape orientation)
    #endregion

    #region Constructor

    // Constructor that initializes this class, which initializes
    // the base width and base height, norm ratioX and norm ratioY
    static Metrics()
    {
        if (Screen.width > Screen.height)
        {
            BaseWidth = BASE_WIDTH; // set the widht of the screen
            BaseHeight = BASE_HEIGHT; // set the height of the screen
        }
        else
        {
            BaseWidth = BASE_HEIGHT;
            BaseHeight = BASE_WIDTH;
        }

        // Normalization ratio
        NormRatioX = Screen.width / BaseWidth;
        NormRatioY = Screen.height / BaseHeight;
    }
    #endregion

    #region Static getter/setters
    /// <summary>
    /// Gets/Sets the default base width
    /// </summary>
    public static float BaseWidth { get; protected set; }

    /// <summary>
    /// Gets/Sets the default base height
    /// </summary>
    public static float BaseHeight { get; protected set; }

    /// <summary>
    /// Set the normalization ratio for the horizontal positions
    /// which uses the default BASE_WIDTH variable
    /// </summary>
    public static float NormRatioX { get; protected set; }

    /// <summary>
    /// Set the normalization ratio for the vertical positions
    /// whcih uses the default BASE_HEIGHT variable
    /// </summary>
    public static float NormRatioY { get; protected set; }
    #endregion

    #region Normalization methods

    /// <summary>
    /// Transform the screen to our base resolution
    /// For example, our base resolution is 480 x 320,
    /// This value is not constant; this method with normalize the resolution
    /// to a new value, but will be proportional to the 480 x 320 base
    /// </summary>
    static public float ToDpX(float p_input)
    {
        return p_input * NormRatioX + 0.5f;
    }

    /// <summary>
    /// Normalizes the vertical resolution to the BaseHeight
    /// </summary>
    static public float ToDpY(float p_input)
    {
        return p_input * NormRatioY + 0.5f;
    }

    /// <summary>
    /// Uses ToDpX, but simply sets the value to the default gap
    /// </summary>
    static public float GapX { get { return ToDpX(DEFAULT_GAP); } }

    /// <summary>
    /// Uses ToDpY, but simply sets the value to the default gap
    /// </summary>
    static public float GapY { get { return ToDpY(DEFAULT_GAP); } }

    /// <summary>
    /// Returns the gap X of the screen, but half of its size
    /// </summary>
    static public float HalfGapX { get { return Ratio(GapX, 2); } }

    /// <summary>
    /// Returns the gap Y of the screen, but half of its size
    /// </summary>
    static public float HalfGapY { get { return Ratio(GapY, 2); } }

    /// <summary>
    /// Returns half of the screen coordinates
    /// </summary>
    static public float HalfScreen(bool p_isWidth)
    {
        return (p_isWidth) ? Screen.width * 0.50f : Screen.height * 0.50f;    
    }

    /// <summary>
    /// Returns half of the resolution
    /// </summary>
    static public float HalfOf(float p_input)
    {
        return p_input * 0.50f;
    }
    #endregion

    #region Special methods

    /// <summary>
    /// Returns the ratio afte dividing
    /// </summary>
    static public float Ratio(float p_dividend, float p_divisor)
    {
        return p_dividend / p_divisor;
    }

    /// <summary>
    /// Returns the screen width or height scaled by the ratio,
    /// less half of the gap when padding is wanted
    /// </summary>
    public static float SRatio(float p_dividend, float p_divisor, bool p_isHorizontal, bool p_hasPadding)
    {
        if (p_isHorizontal)
        {
            return (p_hasPadding) ? (Screen.width * Ratio(p_dividend, p_divisor)) - HalfGapX : Screen.width * Ratio(p_dividend, p_divisor);
        }

        return (p_hasPadding) ? (Screen.height * Ratio(p_dividend, p_divisor)) - HalfGapY : Screen.height * Ratio(p_dividend, p_divisor);
    }
    #endregion
}
