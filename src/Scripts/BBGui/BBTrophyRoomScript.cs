/*
 * Draws the trophy room: a scrolling shelf of achievement slots, each showing an unlocked or
 * locked trophy texture with the achievement's title, plus a detail box with the title and
 * description of the last trophy clicked. The achievement table, the key list and both textures
 * are loaded into static fields when the class is first used. The scroll position and the selected
 * trophy are also static, so they persist across frames and across visits to the screen.
 */
using System;
using System.Collections;
using UnityEngine;
using G = GuiScript;

using AM = AchievementManagerScript;


namespace BBGuiExtensions
{
    public static class BBTrophyRoomScript
    {
        /// <summary>
        /// Scroll offset fed back into BeginScrollView each frame. Without storing the returned
        /// value, the view would snap back to the top on every frame.
        /// </summary>
        private static Vector2 m_scrollView = Vector2.zero;

        /// <summary>
        /// Achievements are looked up by key: myAchievements gives the display order, and
        /// m_achievmentList maps each key to its AchievementObjectScript.
        /// </summary>
        private static Hashtable m_achievmentList = AM.GetAllAchievements();
        private static string[] myAchievements = AM.allAchievements;
        private static bool shown = false;

        static Texture2D m_trophy1 = (Resources.Load("textures/TrophyUnlockedTexture") as Texture2D);
        static Texture2D m_trophy2 = (Resources.Load("textures/TrophyLockedTexture") as Texture2D);

        static bool showDescript = false;
        static string itemTitle = string.Empty;
        static string itemDescript = string.Empty;

        public static void ShowTrophyRoom(this G p_script)
        {
            GUI.Box(p_script.bbRects[ARect.FULL_SCREEN], string.Empty, "TrophyRoomBg");
            int count = 0;

            //prepare scroll panel
                m_scrollView = GUI.BeginScrollView(p_script.bbRects[ARect.LOCKER_SCROLL], m_scrollView, p_script.bbRects[ARect.TROPHY_SCROLL_SPACE], false, true);
                GUI.Box (p_script.bbRects[ARect.TROPHY_SCROLL_SPACE], string.Empty);
                //prepare brand shelf
                foreach(Rect rect in p_script.tShelfRects){
                    GUI.Box(rect,string.Empty,"EquipShelfMisc");
                }
                    //prepare equipment
                    if(!shown){
                        foreach(Rect rect in p_script.tItmRects){
                            // count walks myAchievements in order and stops once it reaches the
                            // table's entry count, so any spare slot rects stay empty. Unlocked
                            // and locked entries differ only in the texture drawn.
                            if(count < m_achievmentList.Count){
                                AchievementObjectScript ach = (AchievementObjectScript)m_achievmentList[myAchievements[count]];
                                if(AM.AchievementIsUnlocked(ach.key))
                                {
                                    GUI.BeginGroup(rect);
                                        if(GUI.Button(p_script.bbRects[ARect.TROPHY_ITEM_IMG], m_trophy1, ""))
                                        {
                                            showDescript = true;
                                            itemTitle = ach.title;
                                            itemDescript = ach.description;
                                        }
                                        GUI.Box(p_script.bbRects[ARect.TROPHY_ITEM_NAME], ach.title,"boxAchv");
                                    GUI.EndGroup();
                                }else{
                                    GUI.BeginGroup(rect);
                                        if(GUI.Button(p_script.bbRects[ARect.TROPHY_ITEM_IMG], m_trophy2, ""))
                                        {
                                            showDescript = true;
                                            itemTitle = ach.title;
                                            itemDescript = ach.description;
                                        }
                                        GUI.Box(p_script.bbRects[ARect.TROPHY_ITEM_NAME], ach.title,"boxAchv");
                                    GUI.EndGroup();
                                }
                                count++;
                            }
                        }
                    GUI.EndScrollView ();
                    if(GUI.Button(p_script.bbRects[ARect.EAR_BTN_SML_01], "", "BackBtn")){
                        p_script.CurrentState = A.State.MyStuff;
                    }
                    // Any Fire1 press closes an open description box.
                    if(Input.GetButtonDown("Fire1")){
                        if(showDescript)showDescript=false;
                    }
                    // Drawn after the scroll view and the back button, so the box appears on top
                    // of them.
                    if(showDescript){
                        GUI.Box(p_script.bbRects[ARect.ITEM_DETAIL],itemTitle + " \n" + itemDescript,"boxAchv");
                    }
                    }
        }
    }
}
