using UnityEngine;

/// <summary>
/// For some reason, Extensions won't work when compiled. 
/// </summary>
public static class GuiScriptExtensionsScript
{
    #region Fullscreen variables

    /// <summary>
    /// All state is static, so every GuiScript shares one powerup display. The GuiScript parameter
    /// only gives the call syntax.
    /// </summary>
    static private AsyncOperation m_asyncOperation;

    // Used to set the alignment of text in box
    private static GUIStyle m_customGuiStyle = null;

    #endregion

    #region Powerup state variables

    /// <summary>
    /// Slots 0 to 3 are bigger ring, small ball, teleport and slow time. s_selectedPowerup must
    /// stay in 0 to 3.
    /// </summary>
    static private Texture2D[] s_icons = new Texture2D[4];
    static private Texture2D[] s_iconsGray = new Texture2D[4];

    static private int s_index;
    static private int s_selectedPowerup;

    static private float s_waitTime;

    static private bool s_powerupUsed;
    static private bool s_spinning = true;
    #endregion

    #region Powerup methods

    /// <summary>
    /// Set the textures of the powerups
    /// </summary>
    public static void SetPowerupTexture(this GuiScript guiScript)
    {
        // Resources.Load gives null for a missing path, and "as" gives null for a non-texture, so
        // a slot can be null.
        s_icons[0] = Resources.Load("textures/PowerupTexture/BiggerRingTexture") as Texture2D;
        s_icons[1] = Resources.Load("textures/PowerupTexture/SmallBallTexture") as Texture2D;
        s_icons[2] = Resources.Load("textures/PowerupTexture/TeleportTexture") as Texture2D;
        s_icons[3] = Resources.Load("textures/PowerupTexture/SlowtimeTexture") as Texture2D;

        s_iconsGray[0] = Resources.Load("textures/PowerupTexture/BiggerRingGrayTexture") as Texture2D;
        s_iconsGray[1] = Resources.Load("textures/PowerupTexture/SmallBallGrayTexture") as Texture2D;
        s_iconsGray[2] = Resources.Load("textures/PowerupTexture/TeleportGrayTexture") as Texture2D;
        s_iconsGray[3] = Resources.Load("textures/PowerupTexture/SlowtimeGrayTexture") as Texture2D;
    }

    /// <summary>
    /// Sets the powerup texture to given type
    /// </summary>
    public static void SetPowerupType(this GuiScript p_guiScript, int p_type)
    {
        s_selectedPowerup = p_type;
    }

    /// <summary>
    /// If true, it allows the powerup button to continue spinning
    /// If false, the powerup, will stop spinning, and display the final selection
    /// </summary>
    public static void SetSpinning(this GuiScript p_guiScript, bool p_spinning)
    {
        s_spinning = p_spinning;
    }

    /// <summary>
    /// Set, if the powerup has been used, the gui script can use this to show
    /// if the powerup is being used or inactive
    /// </summary>
    public static void SetPowerupUsed(this GuiScript p_guiScript, bool p_used)
    {
        s_powerupUsed = p_used;

        if (s_powerupUsed)
        {
            GameSoundManagerScript.PlayPowerupUsedSound();
        }
    }

    /// <summary>
    /// Returns the current powerup to display
    /// </summary>
    public static Texture2D GetCurrentPowerup(this GuiScript p_guiScript)
    {
        if (s_spinning)
        {
            // The icon changes on every tenth call, cycling 0, 1, 2, 3 and back to 0.
            s_waitTime++;

            if (s_waitTime % 10 == 0)
            {
                s_index++;
                s_index %= 4;
            }

            // While spinning, the selection and the used flag are ignored.
            return s_icons[s_index];
        }

        // The gray icon shows only after spinning stops and the powerup is used.
        if (s_powerupUsed)
        {
            return s_iconsGray[s_selectedPowerup];
        }

        return s_icons[s_selectedPowerup];
    }
    #endregion

    #region ScreenFull methods

    public static void ShowBuyFullScreen(this GuiScript p_guiScript)
    {
        // Copies the Box style with left-aligned text and no background. It is rebuilt on every
        // call.
        m_customGuiStyle = new GUIStyle(GUI.skin.GetStyle("Box"));
        m_customGuiStyle.alignment = TextAnchor.UpperLeft;
        m_customGuiStyle.normal.background = null;

        // background
        GUI.Box(p_guiScript.bbRects[ARect.FULL_SCREEN], string.Empty, "MainMenuBg");
        GUI.Box(p_guiScript.bbRects[ARect.LOCKER_SPACE], string.Empty, "BuyFullBg");
        GUI.Box(p_guiScript.bbRects[ARect.MENU_BTNS_12], "COMPLETE PACKAGE!", string.Empty);
        GUI.Box(p_guiScript.bbRects[ARect.POPUP_ALERT_AREA], "1. NO FEATURED ADS " + "\n\n" + "2. CHALLENGE MODE IS ACCESSIBLE", m_customGuiStyle);

        // The close button is drawn only in a pass where the buy button was not clicked.
        if (GUI.Button(p_guiScript.bbRects[ARect.MENU_BTNS_02], string.Empty, "GetFullVersionBtn"))
        {
            // load full version

            MainCoreScript.currentLevel = 44;
            Application.LoadLevel("BuyModeScene");
        }
        else if (GUI.Button(p_guiScript.bbRects[ARect.CORNER_CLOSE], string.Empty, "CloseBtn"))
        {
            // Closing returns the GuiScript to its entry state without loading a scene.
            p_guiScript.CurrentState = A.State.Entry;
        }
    }
    #endregion
}
