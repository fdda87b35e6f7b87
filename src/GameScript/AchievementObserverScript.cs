using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AchievementObserverScript : MonoBehaviour {
	
	private EventManagerScript m_eventManager;
	private EventObjectScript m_event;
	private bool m_arcadeStreakOn;
	private int m_bonusStreak;
	private bool m_isHitBoard;
	private bool m_isPracticeMode;
	private static ArrayList m_syncItems;
	private static int m_currentLevel;
	
	private void Awake() {
		m_eventManager = EventManagerScript.GetInstance();
		m_eventManager.AddEventListener(new EventHandler(OnReceive));
		m_event = new EventObjectScript();
		m_event.ID = GameEventScript.EVENT_ACHIVEMENT_UNLOCKED;
		m_isHitBoard = false;
		m_isPracticeMode = false;
		m_currentLevel = Application.loadedLevel;
	}
	
	private void Start() {
		if(m_currentLevel == 1) {
			QueueAchievementsForSync();
		}
		if(m_currentLevel != 0 && ! AchievementManagerScript.AchievementIsUnlocked("9011")) {
			// Send Achievement Challenge Unlocked event for achievement tracking
			EventObjectScript eventObj = new EventObjectScript();
			eventObj.ID = GameEventScript.EVENT_ACHIEVEMENT_CHALLENGE_UNLOCKED;
			m_eventManager.DispatchEvent(eventObj);
		}
	}
	
	private void OnDestroy() {
		m_eventManager.RemoveEventListener(new EventHandler(OnReceive));
	}
	
	private void OnReceive(EventObjectScript p_msg) {
		switch(p_msg.ID) {	
			case GameEventScript.EVENT_FEEDBACK_NET_ITEMS:
				Dictionary<int, int> dict = p_msg.data as Dictionary<int, int>;
				AcquireAchievements(dict);
				break;
			case GameEventScript.EVENT_SET_PRACTICE_GAMESTATE:
				m_isPracticeMode = true;
				if((int)p_msg.data == 0 && ! AchievementManagerScript.AchievementIsUnlocked("9021")) {
					// Practice Makes Perfect
					AchievementManagerScript.SetUnlocked("9021");
					DispatchEventMessage(CommonEventDataScript.AchievementList.PracticeMakesPerfect);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_TEN_CONSECUTIVE_SHOTS:
				if(! AchievementManagerScript.AchievementIsUnlocked("9001")) {
					// Happy Hippo
					AchievementManagerScript.SetUnlocked("9001");
					DispatchEventMessage(CommonEventDataScript.AchievementList.HappyHippo);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_MISSED_ALL_SHOTS:
				if(! AchievementManagerScript.AchievementIsUnlocked("9005")) {
					// Sad Hippo
					AchievementManagerScript.SetUnlocked("9005");
					DispatchEventMessage(CommonEventDataScript.AchievementList.SadHippo);
				}
				break;
			case GameEventScript.EVENT_ADDSCORE:
				if(m_arcadeStreakOn) {
					m_bonusStreak++;
				} else {
					m_bonusStreak = 0;
				}
				if(m_bonusStreak == 3 && ! AchievementManagerScript.AchievementIsUnlocked("9003")) {
					// Triple The Bonus
					AchievementManagerScript.SetUnlocked("9003");
					DispatchEventMessage(CommonEventDataScript.AchievementList.TripleTheBonus);
				}
				if(m_isHitBoard && ! AchievementManagerScript.AchievementIsUnlocked("9004") && ! m_isPracticeMode) {
					// Bank Is Open
					int count = AchievementManagerScript.GetValue("bankshotcount") + 1;
					AchievementManagerScript.SaveCurrentValue("bankshotcount", count);
					if(count == 3) {
						AchievementManagerScript.SetUnlocked("9004");
						AchievementManagerScript.DeleteValue("bankshotcount");
						DispatchEventMessage(CommonEventDataScript.AchievementList.BankIsOpen);
					}
				}
				break;
			case GameEventScript.EVENT_ARCADE_POWERUPS:
				m_arcadeStreakOn = (bool)p_msg.data;
				break;
			case GameEventScript.EVENT_CONSECUTIVE_COUNTER:
				if((int)p_msg.data == 10 && ! AchievementManagerScript.AchievementIsUnlocked("9006") && ! m_isPracticeMode) {
					// Perfect 10
					AchievementManagerScript.SetUnlocked("9006");
					DispatchEventMessage(CommonEventDataScript.AchievementList.Perfect10);
				}
				break;
			case GameEventScript.EVENT_SET_ARCADE_STAGE:
				ArcadeLevelAchievements((int)p_msg.data);
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_CHALLENGE_UNLOCKED:
				if(! AchievementManagerScript.AchievementIsUnlocked("9011")) {
					// Challenge Accepted
					AchievementManagerScript.SetUnlocked("9011");
					DispatchEventMessage(CommonEventDataScript.AchievementList.ChallengeAccepted);
				}
				break;
			case GameEventScript.EVENT_CHALLENGE_MODE_COMPLETED:
				if(! AchievementManagerScript.AchievementIsUnlocked("9012")) {
					// Challenge Completed
					AchievementManagerScript.SetUnlocked("9012");
					DispatchEventMessage(CommonEventDataScript.AchievementList.ChallengeCompleted);
				}
				break;
			case GameEventScript.EVENT_BIRD_HIT:
				if(! AchievementManagerScript.AchievementIsUnlocked("9002")) {
					// Birds vs. The Balls
					int count = AchievementManagerScript.GetValue("birdhitcount") + 1;
					AchievementManagerScript.SaveCurrentValue("birdhitcount", count);
					if(count == 5) {
						AchievementManagerScript.SetUnlocked("9002");
						AchievementManagerScript.DeleteValue("birdhitcount");
						DispatchEventMessage(CommonEventDataScript.AchievementList.BirdVsBalls);
					}
				}
				break;
			case GameEventScript.EVENT_HIT_BOARD:
				m_isHitBoard = true;
				break;
			case GameEventScript.EVENT_BALL_GROUNDED:
				m_isHitBoard = false;
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FULL_PRIZE:
				if(! AchievementManagerScript.AchievementIsUnlocked("9008")) {
					// Glittering Prizes
					AchievementManagerScript.SetUnlocked("9008");
					DispatchEventMessage(CommonEventDataScript.AchievementList.GlitteringPrizes);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FULL_EQUIP:
				if(! AchievementManagerScript.AchievementIsUnlocked("9007")) {
					// Fully Equipped
					AchievementManagerScript.SetUnlocked("9007");
					DispatchEventMessage(CommonEventDataScript.AchievementList.FullyEquipped);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_BUY:
				if(! AchievementManagerScript.AchievementIsUnlocked("9010")) {
					// First Buy
					AchievementManagerScript.SetUnlocked("9010");
					DispatchEventMessage(CommonEventDataScript.AchievementList.FirstBuy);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_BALL:
				if(! AchievementManagerScript.AchievementIsUnlocked("9019")) {
					// Got a new ball
					AchievementManagerScript.SetUnlocked("9019");
					DispatchEventMessage(CommonEventDataScript.AchievementList.GotaNewBall);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_COURT:
				if(! AchievementManagerScript.AchievementIsUnlocked("9020")) {
					// Got a new theme
					AchievementManagerScript.SetUnlocked("9020");
					DispatchEventMessage(CommonEventDataScript.AchievementList.GotaNewTheme);
				}
				break;
		}
	}
	
	private void ArcadeLevelAchievements(int p_stage) {
		switch(p_stage) {
			case 1:
				if(! AchievementManagerScript.AchievementIsUnlocked("9018")) {
					// Played Stage 1
					AchievementManagerScript.SetUnlocked("9018");
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage1);
				}
				break;
			case 2:
				if(! AchievementManagerScript.AchievementIsUnlocked("9017")) {
					// Played Stage 2
					AchievementManagerScript.SetUnlocked("9017");
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage2);
				}
				break;
			case 3:
				if(! AchievementManagerScript.AchievementIsUnlocked("9016")) {
					// Played Stage 3
					AchievementManagerScript.SetUnlocked("9016");
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage3);
				}
				break;
		}
	}
	
	private void AcquireAchievements(Dictionary<int, int> p_tables) {
		int achievement = 0;
		foreach(string achId in AchievementManagerScript.allAchievements) {
			achievement = Convert.ToInt32(achId);
			if(p_tables.ContainsKey(achievement)) {
				if(! AchievementManagerScript.AchievementIsUnlocked(achId)) {
					AchievementManagerScript.SetUnlocked(achId);
				}
			}
		}
	}
	
	private void DispatchEventMessage(CommonEventDataScript.AchievementList p_dataType) {
		m_event.ID = GameEventScript.EVENT_ACHIVEMENT_UNLOCKED;
		m_event.data = p_dataType;
     	m_eventManager.DispatchEvent(m_event);
	}
	
	/// <summary>
	/// sync data to server
	/// </summary>
	private void SyncToServer(ArrayList p_item) {
		m_event.data = p_item;
		m_eventManager.DispatchEvent(m_event);
	}
	
	private void QueueAchievementsForSync() {
		// Check for unlocked achievements..
		// ..and sync them to the server for record
		m_event.ID = GameEventScript.EVENT_SEND_ITEMS;
		foreach(string achId in AchievementManagerScript.allAchievements) {
			if(AchievementManagerScript.AchievementIsUnlocked(achId)) {
				m_syncItems = new ArrayList();
				m_syncItems.Add(achId);
				m_syncItems.Add(1);
				SyncToServer(m_syncItems);
			}
		}
		
		m_syncItems = new ArrayList();
		m_syncItems.Add("10000");
		m_syncItems.Add(1);
		SyncToServer(m_syncItems);
	}
}
