/*
 * Draws the arcade, practice and challenge mode screens with Unity's immediate-mode GUI, as
 * extension methods on GuiScript. GuiScript supplies the layout rects, localized strings, textures
 * and game values. Each method redraws its whole screen on every GUI pass and turns button clicks
 * into events through DispatchEvent rather than changing game state itself. The HUD and countdown
 * methods also write CountdownTimer back onto GuiScript from GetTimerInt and push text to
 * ScoreboardTextScript. The only state kept here is the cached unbought-item list and picked item
 * for the pregame ad, which persist across passes until ClearList resets the list.
 */
using UnityEngine;
using System.Collections;

namespace BBGuiExtensions
{
	public static class BBArcadeGuiScript 
	{	

		/// <summary>
		/// Unbought items fetched once for the pregame ad; while it is null, the next ad pass
		/// fetches a new list and picks a new random item.
		/// </summary>
		private static ArrayList m_itemSelection;
		/// <summary>
		/// ID of the item shown on the pregame ad; it indexes both itemShopTextures and
		/// virtualItemsCollection.
		/// </summary>
		private static int m_item;
		
		public static void ShowPregameAdScreen(this GuiScript p_gs)
		{
			// AdType 10 shows the free-ticket offer; any other value shows an unbought shop item
			// instead.
			if(p_gs.AdType == 10)
			{
				GUI.Box(p_gs.bbRects[ARect.LOCKER_SPACE], string.Empty, "BuyFullBg");
				GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_12], "Get Free Tickets!", (p_gs.HiRes?"LevelFont":"LevelFontSml"));
				GUI.Box(p_gs.bbRects[ARect.PRIZE_AREA], string.Empty, "miscTicketTapjoy");
				
				// With else-if, a pass where close is clicked neither draws nor checks the go
				// button, so at most one event goes out per click.
				if(GUI.Button(p_gs.bbRects[ARect.CORNER_CLOSE], string.Empty, "CloseBtn"))
				{
					p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.CancelAds);
					// Shown is set on both outcomes of this branch, but the item-ad branch below
					// never sets it.
					p_gs.Shown = true;
				}
				else if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_02], p_gs.bbStrings[EvtarelExtValues.id.btn_go], "btnYellow"))
				{
					p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.GoToAds);
					p_gs.Shown = true; 
					TapjoyAndroid.showFeaturedApp();
				}
			}
			else
			{
				int pickOne = 0;
				// The pick is made only while the cache is empty, so the same item stays on screen
				// across passes until ClearList runs.
				if(m_itemSelection == null)
				{
					m_itemSelection = ItemManagerScript.GetUnBougthItems();
					// The int overload of Random.Range excludes its upper bound: with 5 items,
					// pickOne is 0 to 4.
					pickOne = Random.Range(0, m_itemSelection.Count);
					
					m_item = ((ItemObjectScript)m_itemSelection[pickOne]).ID;
				}
				GUI.Box(p_gs.bbRects[ARect.LOCKER_SPACE], string.Empty, "GameAdBg");
				GUI.Box(p_gs.bbRects[ARect.PRIZE_AREA], string.Empty, p_gs.itemShopTextures[m_item]);
				// The item name is drawn in the same MENU_BTNS_02 rect as the get-now button
				// below, so the button lies over it.
				GUI.Box(p_gs.bbRects[ARect.MENU_BTNS_02], ItemListScript.virtualItemsCollection[m_item].itemName);

				if(GUI.Button(p_gs.bbRects[ARect.CORNER_CLOSE], string.Empty, "CloseBtn"))
				{
					p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.CancelAds);
				}
				else if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_02], p_gs.bbStrings[EvtarelExtValues.id.btn_getnow], "btnYellow"))
				{
					p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.GoToAds);
				}
			}
		}

		/// <summary>
		/// Makes the next ShowPregameAdScreen pass fetch the unbought list again and pick a fresh
		/// item; m_item keeps its old value until then.
		/// </summary>
		public static void ClearList(this GuiScript p_gs)
		{
			m_itemSelection = null;
		}
	
		
		public static void ShowObjectivesScreen(this GuiScript p_gs)
		{
			// Only the background differs for a bonus level; both cases share the start button
			// below.
			switch(p_gs.CurrentLevel)
			{
				case -1: //a bonus level
				{
					GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "BonusStageBg");
					break;
				}
				default:
				{
					GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "ObjScreenBg");
					// Each HiRes ternary picks the large or the small variant of a named GUIStyle.
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_12], 	p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_stage] +" "+ p_gs.CurrentStage, 		(p_gs.HiRes?"StageFont":"StageFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_11], 	p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_level] +" "+ p_gs.CurrentLevel, 		(p_gs.HiRes?"LevelFont":"LevelFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_09], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_goal], 		(p_gs.HiRes?"GoalTimeFont":"GoalTimeFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_08], p_gs.RequiredScore +" "+ p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_points], 		(p_gs.HiRes?"PointsMinFont":"PointsMinFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_06], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_timelimit], 	(p_gs.HiRes?"GoalTimeFont":"GoalTimeFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_05], p_gs.TimeLimit +" "+ p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_seconds], (p_gs.HiRes?"PointsMinFont":"PointsMinFontSml"));
					break;
				}
			} // end switch()
			
			if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_02], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_start], "btnYellow"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.ObjectiveOk);
			}
		}
		
		public static void ShowResultsScreen(this GuiScript p_gs)
		{
			GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "ResultsBg");

			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_10], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_stage] +"\t\t"+ p_gs.CurrentStage, 	(p_gs.HiRes?"ResultStageFont":"ResultStageFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_09], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_level] +"\t\t"+ p_gs.CurrentLevel, 	(p_gs.HiRes?"ResultLevelFont":"ResultLevelFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_08], p_gs.bbStrings[EvtarelExtValues.id.hud_score] +"\t\t"+ p_gs.CurrentScore, 	(p_gs.HiRes?"ResultScoreFont":"ResultScoreFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_07], p_gs.bbStrings[EvtarelExtValues.id.go_label_total] +"\t\t"+ p_gs.TotalScore, 	(p_gs.HiRes?"ResultTotalFont":"ResultTotalFontSml"));
			
			// Level 10 and above announce a bonus next: level 10 shows the next-bonus text, while
			// level 9 shows the next-level text.
			if(p_gs.CurrentLevel >= 10) GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_05], p_gs.bbStrings[EvtarelExtValues.id.txt_nextbonus], (p_gs.HiRes?"NextFont":"NextFontSml"));
			else GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_05], p_gs.bbStrings[EvtarelExtValues.id.txt_nextlevel], (p_gs.HiRes?"NextFont":"NextFontSml"));
			
			if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_02], p_gs.bbStrings[EvtarelExtValues.id.btn_go], "btnYellow"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.ResultOk);
			}
			
			// The Facebook button is not part of an else-if chain, so it is drawn and checked on
			// every pass alongside the go button.
			if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_04], string.Empty, "FacebookBtn"))
			{
				SocialNetworkManagerScript.FacebookDispatcher();
				
			}
		}
		
		public static void ShowGameStartingScreen(this GuiScript p_gs)
		{
			// The timer value is stored on GuiScript as well as used here, so other code reading
			// CountdownTimer sees the value from this pass.
			p_gs.CountdownTimer = p_gs.GetTimerInt(100);
			
			// 3, 2 and 1 show their digit, 0 shows the go image, and any other value, negative or
			// above 3, falls to the time-up image.
			switch(p_gs.CountdownTimer)
			{
				case 3: GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "Countdown03Scr"); break;
				case 2: GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "Countdown02Scr"); break;
				case 1: GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "Countdown01Scr"); break;
				case 0: GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "CountdownGoScr"); break;
				default: GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "CountdownTimeupScr"); break;
			}
		}
		
		public static void ShowTimesUpScreen(this GuiScript p_gs)
		{
			// Only the timer value is refreshed here; the picture is the same time-up image
			// whatever the timer reads.
			p_gs.CountdownTimer = p_gs.GetTimerInt(300);
			GUI.Box(p_gs.bbRects[ARect.COUNTDOWN], string.Empty, "CountdownTimeupScr");
		}
		
		public static void ShowBonusFinishedScreen(this GuiScript p_gs)
		{
			GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "ObjScreenBg");

			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_12], p_gs.bbStrings[EvtarelExtValues.id.txt_congrats], 		(p_gs.HiRes?"BonusResCongFont":"BonusResCongFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_11], p_gs.bbStrings[EvtarelExtValues.id.scrn_lvltrans_bonus] +" "+ p_gs.CurrentScore, (p_gs.HiRes?"BonusScoreFont":"BonusScoreFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_10], "Total Score "+ p_gs.StageTotal, 	(p_gs.HiRes?"BonusTotalFont":"BonusTotalFontSml"));
			// The over-all score is summed here from the bonus score and the stage total, e.g. 350
			// + 4200 gives 4550.
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_09], "Over All Score "+ (p_gs.CurrentScore + p_gs.StageTotal), 	(p_gs.HiRes?"BonusOverAllFont":"BonusOverAllFontSml"));
			
			// A prize of 0 or below means no item prize, so the prize image and text are skipped;
			// the ticket line below is drawn either way.
			if(p_gs.PrizeItem > 0)
			{
				GUI.Label(p_gs.bbRects[ARect.PRIZE_AREA_BONUS], string.Empty, p_gs.itemShopTextures[p_gs.PrizeItem]);
				GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_05], p_gs.bbStrings[EvtarelExtValues.id.txt_gotprize], 			(p_gs.HiRes?"BonusPrizeFont":"BonusPrizeFontSml"));				
			}			

			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_06], "YOU WON! "+p_gs.PrizeTicket +" TICKETS", 	(p_gs.HiRes?"BonusTicketFont":"BonusTicketFontSml"));
			
			if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_02], p_gs.bbStrings[EvtarelExtValues.id.btn_cool], "btnYellow"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.BonusOk);
			}
		}
		
		
		public static void ShowArcadeGameHUD(this GuiScript p_gs)
		{
			p_gs.CountdownTimer = p_gs.GetTimerInt(200); //use the global timespan
			
			// The backslash is escaped, so stage 3, level 5 reads "3 \ 05"; the "00" format pads
			// to two digits and larger values keep all their digits.
			ScoreboardTextScript.SetLevelText(p_gs.CurrentStage.ToString() +" \\ "+ p_gs.CurrentLevel.ToString("00"));
			ScoreboardTextScript.SetTimeText(p_gs.CountdownTimer.ToString("00"));
			ScoreboardTextScript.SetScoreText(p_gs.CurrentScore.ToString("00"));
			ScoreboardTextScript.SetGoalText(p_gs.RequiredScore.ToString("00"));
			
			// The powerup button's content comes from GetCurrentPowerup and it uses no style name.
			if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_02], p_gs.GetCurrentPowerup(), string.Empty))
			{
				// Only Standby sends the Powerup event; a press while Fired, or in any state
				// without a case, does nothing.
				switch(p_gs.PowerupState)
				{
					case A.PowState.Standby: 	p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.Powerup); break;
					case A.PowState.Fired: break; //do nothing
				}
			}
			else if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_03], string.Empty, "PauseBtn"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.Pause);
			}
		}

		
		public static void ShowBonusLevelHUD(this GuiScript p_gs)
		{
			p_gs.CountdownTimer = p_gs.GetTimerInt(200);
			
			// Level and goal show "**" placeholders on the bonus HUD, while time and score stay
			// live.
			ScoreboardTextScript.SetLevelText("**");
			ScoreboardTextScript.SetTimeText(p_gs.CountdownTimer.ToString("00"));
			ScoreboardTextScript.SetScoreText(p_gs.CurrentScore.ToString("00"));
			ScoreboardTextScript.SetGoalText("**");

			// The pause button here takes the GAME_HUD_BTNS_02 slot that the arcade HUD gives to
			// the powerup.
			if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_02], string.Empty, "PauseBtn"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.Pause);
			}
		}

		public static void ShowPracticeGameHUD(this GuiScript p_gs)
		{
			// The practice HUD draws only a pause button and sends the practice-mode pause event,
			// not the arcade one.
			if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_01], string.Empty, "PauseBtn"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventPracticeData.Pause);
			}
			
		}

		public static void ShowChallengeGameHUD(this GuiScript p_gs)
		{
			// Stack 0 shows the timer with the other fields as placeholders and a pause button in
			// slot 02; every other stack draws only a pause button in slot 01.
			switch(p_gs.CurrentStack)
			{
				case 0: p_gs.CountdownTimer = p_gs.GetTimerInt(200); //use the global timespan
					ScoreboardTextScript.SetLevelText("**");
					ScoreboardTextScript.SetTimeText(p_gs.CountdownTimer.ToString("00"));
					ScoreboardTextScript.SetScoreText("**");
					ScoreboardTextScript.SetGoalText("**");
					if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_02], string.Empty, "PauseBtn"))
					{
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventChallengeData.Pause);
					}
					break;

				default: if(GUI.Button(p_gs.bbRects[ARect.GAME_HUD_BTNS_01], string.Empty, "PauseBtn"))
					{
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventChallengeData.Pause);
					}
					break;
			}

		}
		
		public static void ShowArcadeClearedScreen(this GuiScript p_gs)
		{
			GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "ObjScreenBg");
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_12], p_gs.bbStrings[EvtarelExtValues.id.txt_congrats], 		(p_gs.HiRes?"BonusResCongFont":"BonusResCongFontSml"));
			GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_09], p_gs.bbStrings[EvtarelExtValues.id.scrn_arcclr_head], 		(p_gs.HiRes?"GoalTimeFont":"GoalTimeFontSml"));
			
			// The header labels above still draw while the name is being entered; only the buttons
			// are withheld.
			if(p_gs.CurrentState == A.State.UserNameInput) return; //put nothing under the keyboard's area
			
			
			if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_01], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_restart], "btnMain"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.Restart);
			}
			else if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_02], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_back2main], "btnMain"))
			{
				p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.ExitArcade);
			}
			
		}
		
		public static void ShowGameoverScreen(this GuiScript p_gs)
		{
			GUI.Box(p_gs.bbRects[ARect.MENU], string.Empty, "GameOverBg");
			
			// Here the early return comes right after the background, so during name input no
			// scores are shown either.
			if(p_gs.CurrentState == A.State.UserNameInput) return; //put nothing under the keyboard's area

			// Only GameOver and GameOverChallenge draw anything more; any other state leaves just
			// the background.
			switch(p_gs.CurrentState)
			{
				case A.State.GameOver: 	
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_10], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_points] +"\t"+ p_gs.CurrentScore, 			(p_gs.HiRes?"ResultScoreFont":"ResultScoreFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_09], p_gs.bbStrings[EvtarelExtValues.id.go_label_total] +"\t\t"+ p_gs.TotalScore, 			(p_gs.HiRes?"ResultTotalFont":"ResultTotalFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_08], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_level] +"\t"+ p_gs.CurrentLevel, 		(p_gs.HiRes?"GameOverLevelFont":"GameOverLevelFontSml"));
					GUI.Label(p_gs.bbRects[ARect.MENU_BTNS_06], p_gs.bbStrings[EvtarelExtValues.id.objsrc_label_stage] +"\t"+ p_gs.CurrentStage, 		(p_gs.HiRes?"GameOverStageFont":"GameOverStageFontSml"));
					
					if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_01], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_restart], "btnMain"))
					{
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.Restart);
					}
					else if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_02], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_back2main], "btnMain"))
					{
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventArcadeData.ExitArcade);
					}
					
					if(GUI.Button(p_gs.bbRects[ARect.MENU_BTNS_04], string.Empty, "FacebookBtn"))
					{
						SocialNetworkManagerScript.FacebookDispatcher();
						
					}
					break;	
				
				case A.State.GameOverChallenge:
					if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_01], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_restart], "btnMain"))
					{
						// Restart in challenge mode sends the challenge Stack1 event rather than
						// the arcade Restart event.
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventChallengeData.Stack1);
					}
					else if(GUI.Button(p_gs.bbRects[ARect.MID_SPLIT_02], p_gs.bbStrings[EvtarelExtValues.id.mnu_btn_back2main], "btnMain"))
					{
						p_gs.DispatchEvent(CommonEventDataScript.GuiEventChallengeData.Back);
					}
					break;	
			}
		}
	}
}
