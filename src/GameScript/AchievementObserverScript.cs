/*
 * Listens on the shared event manager for gameplay and shop events, unlocks persistent
 * achievements through AchievementManagerScript, and announces each new unlock by dispatching an
 * achievement-unlocked event. Awake registers the listener and prepares one reusable event object,
 * and OnDestroy removes the listener. Most cases unlock once, guarded by an already-unlocked
 * check; others keep counters, either in fields (score streak, board hit, practice flag) or stored
 * by the manager (bank shots, bird hits). In scene 1, Start sends every unlocked achievement as a
 * send-items event, and in any scene but 0 it fires the challenge-unlocked event that this same
 * listener turns into Challenge Accepted.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AchievementObserverScript : MonoBehaviour {
	
	private EventManagerScript m_eventManager;
	/// <summary>
	/// Single event object reused for every dispatch, so whoever dispatches must set its ID and
	/// data just before sending.
	/// </summary>
	private EventObjectScript m_event;
	/// <summary>
	/// Set from the arcade power-ups event payload; while true, each score extends the bonus
	/// streak.
	/// </summary>
	private bool m_arcadeStreakOn;
	/// <summary>
	/// Count of consecutive scores made while the arcade streak is on; a score with it off resets
	/// it to 0.
	/// </summary>
	private int m_bonusStreak;
	/// <summary>
	/// True from a board hit until the ball is grounded, so a score in that window counts as a bank
	/// shot.
	/// </summary>
	private bool m_isHitBoard;
	/// <summary>
	/// Only ever set to true here, by the first practice game-state event, and it then blocks the
	/// bank-shot and Perfect 10 checks for the rest of this object's life.
	/// </summary>
	private bool m_isPracticeMode;
	private static ArrayList m_syncItems;
	/// <summary>
	/// Static, so it holds the build index of the most recently awakened scene that has this
	/// component.
	/// </summary>
	private static int m_currentLevel;
	
	private void Awake() {
		m_eventManager = EventManagerScript.GetInstance();
		m_eventManager.AddEventListener(new EventHandler(OnReceive));
		m_event = new EventObjectScript();
		m_event.ID = GameEventScript.EVENT_ACHIVEMENT_UNLOCKED;
		m_isHitBoard = false;
		m_isPracticeMode = false;
		// Application.loadedLevel is the build index of the loaded scene; Start reads it to choose
		// the scene-specific work.
		m_currentLevel = Application.loadedLevel;
	}
	
	private void Start() {
		// Only build index 1 uploads the unlocked list.
		if(m_currentLevel == 1) {
			QueueAchievementsForSync();
		}
		// Goes through the event manager instead of unlocking directly, so OnReceive handles it
		// like any other challenge-unlocked event and announces the unlock.
		if(m_currentLevel != 0 && ! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_CHALLENGE_ACCEPTED)) {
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
				AcquireAchievements(p_msg.data as Dictionary<int, int>);
				break;
			case GameEventScript.EVENT_SET_PRACTICE_GAMESTATE:
				m_isPracticeMode = true;
				// The payload is read as an int and cast to the practice state; only the Playing
				// state unlocks, but any state marks practice mode.
				if((PracticeCoreScript.PracticeGameState)(int)p_msg.data == PracticeCoreScript.PracticeGameState.Playing && ! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_PRACTICE_MODE)) {
					// Practice Makes Perfect
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_PRACTICE_MODE);
					DispatchEventMessage(CommonEventDataScript.AchievementList.PracticeMakesPerfect);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_TEN_CONSECUTIVE_SHOTS:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_HAPPY_HIPPO)) {
					// Happy Hippo
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_HAPPY_HIPPO);
					DispatchEventMessage(CommonEventDataScript.AchievementList.HappyHippo);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_MISSED_ALL_SHOTS:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_SAD_HIPPO)) {
					// Sad Hippo
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_SAD_HIPPO);
					DispatchEventMessage(CommonEventDataScript.AchievementList.SadHippo);
				}
				break;
			case GameEventScript.EVENT_ADDSCORE:
				// Example: three scores with the streak on raise the count 1, 2, 3, and the third
				// unlocks Triple The Bonus; one score with it off in between drops the count back
				// to 0.
				if(m_arcadeStreakOn) {
					m_bonusStreak++;
				} else {
					m_bonusStreak = 0;
				}
				if(m_bonusStreak == 3 && ! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_TRIPLE_BONUS)) {
					// Triple The Bonus
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_TRIPLE_BONUS);
					DispatchEventMessage(CommonEventDataScript.AchievementList.TripleTheBonus);
				}
				// The bank-shot count is stored by the manager, not in a field, so it adds up
				// across scenes and sessions; the manager is not touched once the achievement is
				// unlocked.
				if(m_isHitBoard && ! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_BANK_OPEN) && ! m_isPracticeMode) {
					// Bank Is Open
					int count = AchievementManagerScript.GetValue(AchievementManagerScript.BANK_SHOT_COUNT) + 1;
					AchievementManagerScript.SaveCurrentValue(AchievementManagerScript.BANK_SHOT_COUNT, count);
					if(count == 3) {
						AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_BANK_OPEN);
						AchievementManagerScript.DeleteValue(AchievementManagerScript.BANK_SHOT_COUNT);
						DispatchEventMessage(CommonEventDataScript.AchievementList.BankIsOpen);
					}
				}
				break;
			case GameEventScript.EVENT_ARCADE_POWERUPS:
				m_arcadeStreakOn = (bool)p_msg.data;
				break;
			case GameEventScript.EVENT_CONSECUTIVE_COUNTER:
				// The payload is the current consecutive counter; only a value of exactly 10
				// unlocks, and never in practice mode.
				if((int)p_msg.data == 10 && ! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_PERFECT_TEN) && ! m_isPracticeMode) {
					// Perfect 10
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_PERFECT_TEN);
					DispatchEventMessage(CommonEventDataScript.AchievementList.Perfect10);
				}
				break;
			case GameEventScript.EVENT_SET_ARCADE_STAGE:
				ArcadeLevelAchievements((int)p_msg.data);
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_CHALLENGE_UNLOCKED:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_CHALLENGE_ACCEPTED)) {
					// Challenge Accepted
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_CHALLENGE_ACCEPTED);
					DispatchEventMessage(CommonEventDataScript.AchievementList.ChallengeAccepted);
				}
				break;
			case GameEventScript.EVENT_CHALLENGE_MODE_COMPLETED:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_CHALLENGE_COMPLETED)) {
					// Challenge Completed
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_CHALLENGE_COMPLETED);
					DispatchEventMessage(CommonEventDataScript.AchievementList.ChallengeCompleted);
				}
				break;
			case GameEventScript.EVENT_BIRD_HIT:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_BIRD_V_BALL)) {
					// Birds vs. The Balls
					int count = AchievementManagerScript.GetValue(AchievementManagerScript.BIRD_HIT_COUNT) + 1;
					AchievementManagerScript.SaveCurrentValue(AchievementManagerScript.BIRD_HIT_COUNT, count);
					if(count == 5) {
						AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_BIRD_V_BALL);
						AchievementManagerScript.DeleteValue(AchievementManagerScript.BIRD_HIT_COUNT);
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
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GLITTERING_PRIZES)) {
					// Glittering Prizes
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_GLITTERING_PRIZES);
					DispatchEventMessage(CommonEventDataScript.AchievementList.GlitteringPrizes);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FULL_EQUIP:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_FULLY_EQUIPPED)) {
					// Fully Equipped
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_FULLY_EQUIPPED);
					DispatchEventMessage(CommonEventDataScript.AchievementList.FullyEquipped);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_BUY:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_FIRST_BUY)) {
					// First Buy
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_FIRST_BUY);
					DispatchEventMessage(CommonEventDataScript.AchievementList.FirstBuy);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_BALL:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_BALL)) {
					// Got a new ball
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_BALL);
					DispatchEventMessage(CommonEventDataScript.AchievementList.GotaNewBall);
				}
				break;
			case GameEventScript.EVENT_ACHIEVEMENT_FIRST_COURT:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_THEME)) {
					// Got a new theme
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_THEME);
					DispatchEventMessage(CommonEventDataScript.AchievementList.GotaNewTheme);
				}
				break;
		}
	}
	
	/// <summary>
	/// Stages 1 to 3 each unlock their own achievement; any other stage number does nothing.
	/// </summary>
	private void ArcadeLevelAchievements(int p_stage) {
		switch(p_stage) {
			case 1:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_1)) {
					// Played Stage 1
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_1);
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage1);
				}
				break;
			case 2:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_2)) {
					// Played Stage 2
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_2);
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage2);
				}
				break;
			case 3:
				if(! AchievementManagerScript.AchievementIsUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_3)) {
					// Played Stage 3
					AchievementManagerScript.SetUnlocked(AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_3);
					DispatchEventMessage(CommonEventDataScript.AchievementList.PlayedStage3);
				}
				break;
		}
	}
	
	/// <summary>
	/// Unlocks every known achievement whose numeric ID is a key in p_tables, ignoring the
	/// dictionary values; p_tables must not be null. These unlocks dispatch no unlocked event.
	/// </summary>
	private void AcquireAchievements(Dictionary<int, int> p_tables) {
		int achievement = 0;
		foreach(string achId in AchievementManagerScript.allAchievements) {
			// Convert.ToInt32 throws FormatException if an ID string is not a number.
			achievement = Convert.ToInt32(achId);
			if(p_tables.ContainsKey(achievement)) {
				if(! AchievementManagerScript.AchievementIsUnlocked(achId)) {
					AchievementManagerScript.SetUnlocked(achId);
				}
			}
		}
	}
	
	private void DispatchEventMessage(CommonEventDataScript.AchievementList p_dataType) {
		// The ID is set again on every call because QueueAchievementsForSync switches the shared
		// event to the send-items ID.
		m_event.ID = GameEventScript.EVENT_ACHIVEMENT_UNLOCKED;
		m_event.data = p_dataType;
     	m_eventManager.DispatchEvent(m_event);
	}
	
	/// <summary>
	/// sync data to server
	/// </summary>
	private void SyncToServer(ArrayList p_item) {
		// Leaves the event ID as it is, so the caller must set it first; QueueAchievementsForSync
		// sets it to the send-items ID.
		m_event.data = p_item;
		m_eventManager.DispatchEvent(m_event);
	}
	
	private void QueueAchievementsForSync() {
		// Check for unlocked achievements..
		// ..and sync them to the server for record
		m_event.ID = GameEventScript.EVENT_SEND_ITEMS;
		// Sends one event per unlocked achievement, each carrying a two-element list of the ID
		// string and 1.
		foreach(string achId in AchievementManagerScript.allAchievements) {
			if(AchievementManagerScript.AchievementIsUnlocked(achId)) {
				// A new list for each send, because the event's data keeps a reference to the list
				// it was given.
				m_syncItems = new ArrayList();
				m_syncItems.Add(achId);
				m_syncItems.Add(1);
				SyncToServer(m_syncItems);
			}
		}
		
		// This fixed entry is sent last on every call, even when no achievement is unlocked.
		m_syncItems = new ArrayList();
		m_syncItems.Add("10000");
		m_syncItems.Add(1);
		SyncToServer(m_syncItems);
	}
}
