/*
 * Draws the settings screen with music and sound-effect sliders ranging from 0 to 1, plus a back
 * button to Entry. The slider values are kept in MusicVol and SfxVol on the GuiScript, so they
 * persist across frames.
 */
using UnityEngine;

using G = GuiScript;

using S = GameSoundManagerScript;

namespace BBGuiExtensions
{
    public static class BBSettingsScreenScript
    {
        public static void ShowSettingsScreen(this G p_script)
        {
            GUI.Box(p_script.bbRects[ARect.FULL_SCREEN], string.Empty, "MusicSettingsBg");

            GUI.Label(p_script.bbRects[ARect.MENU_BTNS_09], "MUSIC VOLUME", "labelLeft");
            p_script.MusicVol = GUI.HorizontalSlider(p_script.bbRects[ARect.MENU_BTNS_08],p_script.MusicVol,0,1);
            GUI.Label(p_script.bbRects[ARect.MENU_BTNS_06], "SFX", "labelLeft");
            p_script.SfxVol = GUI.HorizontalSlider(p_script.bbRects[ARect.MENU_BTNS_05],p_script.SfxVol,0,1);

            // GUI.changed becomes true when a control's value changes; both volumes are then sent
            // to the sound manager together.
            if(GUI.changed){
                S.SetBGMVolume (p_script.MusicVol);
                S.SetFXVolume (p_script.SfxVol);
            }

            if(GUI.Button(p_script.bbRects[ARect.EAR_BTN_SML_01], "", "BackBtn")){
                p_script.CurrentState = A.State.Entry;
            }
        }
    }

}
