/*
 * Draws the prize locker screen in Unity's immediate-mode GUI: a background, shelf boxes, then one
 * page of prize slots inside the locker scroll group, followed by page arrows and a back button.
 * The page index NavPrize is stored on the GuiScript instance, so it persists between frames, and
 * an arrow click changes which prizes the next frame draws.
 */
using UnityEngine;

using G = GuiScript;

namespace BBGuiExtensions
{
    public static class BBPrizesLockerScript
    {
        public static void ShowPrizesLocker(this G p_script)
        {
            GUI.Box(p_script.bbRects[ARect.FULL_SCREEN],string.Empty,"LockerRoomPrizesBg");

            int totalPrize = ItemListScript.prizeIDArray.Length;
            int k = 0;
            GUI.BeginGroup(p_script.bbRects[ARect.LOCKER_SCROLL]);//equipment
            foreach(Rect rect in p_script.eShelfRects){
                GUI.Box(rect,string.Empty,"EquipShelfMisc");
            }
                foreach(Rect itemRect in p_script.eItmRects){
                    GUI.BeginGroup(itemRect);
                        // Slot k shows prize entry k + 12 * NavPrize, so on page 1 the first slot
                        // shows entry 12. k advances only when a slot is filled, and slots past
                        // the end of prizeIDArray stay empty.
                        if(totalPrize > k + 12 * p_script.NavPrize)
                        {
                            ItemObjectScript prize = ItemListScript.virtualItemsCollection[ItemListScript.prizeIDArray[k+(12*p_script.NavPrize)]];
                            // Locked prizes use the same style name with "Sil" appended. The
                            // quantity label reads "x3" for a quantity of 3 and is blank at zero.
                            GUI.Box(p_script.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG]
                                ,string.Empty
                                ,prize.isUnlocked ? p_script.prizeTextures[prize.ID]:p_script.prizeTextures[prize.ID]+"Sil"
                                );

                            GUI.Box(p_script.bbRects[ARect.LOCKER_EQUIP_ITEM_QTY]
                                ,prize.quantity>0 ? "x" +prize.quantity : string.Empty
                                ,string.Empty);

                            k++;
                        }
                    GUI.EndGroup();
                }
            GUI.EndGroup();
            // The two arrows keep NavPrize between 0 and 3, and each arrow is drawn only when a
            // move in its direction is allowed.
            if(p_script.NavPrize > 0)
                if(GUI.Button(p_script.bbRects[ARect.SCREEN_NAV_L],"", "Arrow2Btn")){
                    p_script.NavPrize--;
                }
            if(p_script.NavPrize < 3)
                if(GUI.Button(p_script.bbRects[ARect.SCREEN_NAV_R],"", "ArrowBtn")){
                    p_script.NavPrize++;
                }
            if(GUI.Button(p_script.bbRects[ARect.EAR_BTN_SML_01], "", "BackBtn")){
                p_script.CurrentState = A.State.LockerRoom;
            }
        }
    }
}
