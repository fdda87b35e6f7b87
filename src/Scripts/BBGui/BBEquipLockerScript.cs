/*
 * Draws the equipment locker, where a two-tab toolbar switches between balls and courts, each laid
 * out as pages of shelf slots. Each slot's item comes from the tab's ID array at the slot counter
 * plus 12 times the page number held on GuiScript. The item's equipped, unlocked or locked state
 * then decides what is drawn in that slot. Clicking an unlocked, unequipped item calls
 * ItemManagerScript.EquipItem, the arrows change NavEqpBall or NavEqpCourt, and the back button
 * sets the state to LockerRoom.
 */
using UnityEngine;

namespace BBGuiExtensions
{
	public static class BBEquipLockerScript 
	{	
		/// <summary>
		/// Toolbar labels; the selected index, 0 or 1, chooses the balls or courts case below.
		/// </summary>
		private static string[] s_equipToolContents =  new string[] {"Balls", "Courts"};
		
		public static void ShowEquipmentLocker(this GuiScript p_gs)
		{
			GUI.Box(p_gs.bbRects[ARect.FULL_SCREEN], string.Empty, "LockerRoomEquipBg");
			
			int itemCountBallTotal 	= ItemListScript.ballIDArray.Length;
			int itemCountCourtTotal = ItemListScript.courtIDArray.Length;
			
			// Per-tab slot counters; each rises only when a slot is filled, so it also counts the
			// items shown on the current page.
			int itemCount = 0;
			int itemCountTheme = 0;
			
			// GUI.Toolbar returns the selected index, so writing it back to EquipToolbar keeps the
			// chosen tab across passes.
			p_gs.EquipToolbar = GUI.Toolbar(p_gs.bbRects[ARect.TOOLBAR_AREA], p_gs.EquipToolbar, s_equipToolContents, "btnGrey");
			
			switch(p_gs.EquipToolbar)
			{
				case 0: 
						/*
						 * SHOW USER BALLS
						 */
						GUI.BeginGroup(p_gs.bbRects[ARect.LOCKER_SCROLL]);

							foreach(Rect shelf in p_gs.eShelfRects)
							{
								GUI.Box(shelf, string.Empty, "EquipShelfMisc");
							}
							
							// load
							foreach(Rect shelfItem in p_gs.eItmRects)
							{
								// Inside this group, rects such as LOCKER_EQUIP_ITEM_IMG are
								// positioned relative to the slot, so the same rect lands in each
								// slot.
								GUI.BeginGroup(shelfItem);
									//populate group
									// stop at ItemCount, or item numbers overlap from previous tab
									if(itemCountBallTotal > itemCount + (12 * p_gs.NavEqpBall))
									{	
									
										//adjust each visible pagination to pull in another page of items
										ItemObjectScript itObj = ItemListScript.virtualItemsCollection[ItemListScript.ballIDArray[itemCount + (12 * p_gs.NavEqpBall)]]; 
										
										// Example: on page 1 the fifth filled slot reads index 4 +
										// 12 = 16 of ballIDArray; once the index reaches the array
										// length, the remaining slots stay empty.
										if(itObj.isEquipped)
										{
											// The equipped item is drawn as a button only for its
											// look; its click result is ignored and a check mark
											// is added over it.
											GUI.Button(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, p_gs.equipTextures[itObj.ID]);
											GUI.Box(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_CHECK], string.Empty, "EquipCheckMisc");	
										}
										else
										{
											if(itObj.isUnlocked)
											{
												if(GUI.Button(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, p_gs.equipTextures[itObj.ID]))
												{
													ItemManagerScript.EquipItem(itObj.ID, itObj.itemType);
												}
											}
											else
											{
												// Locked items show a silhouette instead of their
												// texture and cannot be clicked.
												GUI.Box(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, "BallSilhouetteMisc");	
											}
										}
										itemCount++;
											
									} // end if items.count exists
									
								GUI.EndGroup();
							} //end for each
							
						GUI.EndGroup();
						
						
						//Navigation
						if(p_gs.NavEqpBall > 0 && GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_L], string.Empty, "Arrow2Btn"))
						{
							p_gs.NavEqpBall--;
						}
						// Because && short-circuits, the right arrow is not drawn on page 2 and
						// the left arrow is not drawn on page 0, so ball pages run 0 to 2.
						if(p_gs.NavEqpBall < 2 && GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_R], string.Empty, "ArrowBtn"))
						{	
							p_gs.NavEqpBall++;
						}
						
						break;
						
				case 1: 
						/*
						 * show user Courts
						 */
						GUI.BeginGroup(p_gs.bbRects[ARect.LOCKER_SCROLL]);

							foreach(Rect shelf in p_gs.eShelfRects)
							{
								GUI.Box(shelf, string.Empty, "EquipShelfMisc");
							}
							// load
							foreach(Rect shelfItem in p_gs.eItmRects)
							{
								GUI.BeginGroup(shelfItem);
									//populate group
									// stop at ItemCount, or item numbers overlap from previous tab
									if(itemCountCourtTotal > itemCountTheme + (12 * p_gs.NavEqpCourt))
									{	//adjust each visible pagination to pull in another page of items
										ItemObjectScript itObj = ItemListScript.virtualItemsCollection[ItemListScript.courtIDArray[itemCountTheme + (12 * p_gs.NavEqpCourt)]]; 
										
										if(itObj.isEquipped)
										{
											GUI.Button(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, p_gs.equipTextures[itObj.ID]);
											GUI.Box(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_CHECK], string.Empty, "EquipCheckMisc");	
										}
										else
										{
											if(itObj.isUnlocked)
											{
												if(GUI.Button(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, p_gs.equipTextures[itObj.ID]))
												{
													ItemManagerScript.EquipItem(itObj.ID, itObj.itemType);
												}
											}
											else
											{
												GUI.Box(p_gs.bbRects[ARect.LOCKER_EQUIP_ITEM_IMG], string.Empty, "ThemeSilhouetteMisc");	
											}	
										}
										itemCountTheme++;
											
									} // end if items.count exists
									
								GUI.EndGroup();
							} //end for each
							
						GUI.EndGroup();
						
						
						//Court Navigation
						if(p_gs.NavEqpCourt > 0 && GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_L], string.Empty, "Arrow2Btn"))
						{
							p_gs.NavEqpCourt--;
						}
						// Courts have only pages 0 and 1, so the right arrow hides once page 1 is
						// reached.
						if(p_gs.NavEqpCourt < 1 && GUI.Button(p_gs.bbRects[ARect.SCREEN_NAV_R], string.Empty, "ArrowBtn"))
						{	
							p_gs.NavEqpCourt++;
						}
						break;	
			} //end switch(p_gs.equipToolbar)
			
			
			// The back button changes CurrentState directly instead of dispatching an event.
			if(GUI.Button(p_gs.bbRects[ARect.EAR_BTN_SML_01], string.Empty, "BackBtn"))
			{
				//back to the locker room
				p_gs.CurrentState = A.State.LockerRoom;
			}
			
		}

		
	}
}
