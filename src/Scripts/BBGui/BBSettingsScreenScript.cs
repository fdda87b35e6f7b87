using UnityEngine;

using G = GuiScript;

using S = GameSoundManagerScript;

namespace BBGuiExtensions
{
    public static class BBSettingsScreenScript
    {
        public static void ShowSettingsScreen(this G p_script)
        {
            GUI.Box(p_script.bbRects[0], string.Empty, "MusicSettingsBg");

            GUI.Label(p_script.bbRects[14], "MUSIC VOLUME", "labelLeft");
            p_script.MusicVol = GUI.HorizontalSlider(p_script.bbRects[13],p_script.MusicVol,0,1);
            GUI.Label(p_script.bbRects[11], "SFX", "labelLeft");
            p_script.SfxVol = GUI.HorizontalSlider(p_script.bbRects[10],p_script.SfxVol,0,1);

            if(GUI.changed){
                S.SetBGMVolume (p_script.MusicVol);
                S.SetFXVolume (p_script.SfxVol);
            }

            if(GUI.Button(p_script.bbRects[49], "", "BackBtn")){
                p_script.CurrentState = A.State.Entry;
            }
        }
    }

}
