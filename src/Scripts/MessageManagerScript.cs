/*
 * Turns gameplay events into on-screen notification requests. It listens on the shared event
 * manager for challenge completions, achievement unlocks and power-up notices, finds the text for
 * each case, and re-dispatches it as an EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED event carrying a new
 * NotificationObjectScript. For challenges and achievements it first dispatches
 * EVENT_CHECK_ITEM_MESSAGE_UNLOCKED with no data, then the specific message. Every outgoing event
 * reuses the single m_event instance, so its ID and data are rewritten before each dispatch. The
 * listener is registered in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class MessageManagerScript : MonoBehaviour
{
	/// <summary>
	/// Shared event manager fetched once from its static accessor; it is used both to receive
	/// incoming events and to send outgoing ones.
	/// </summary>
	private EventManagerScript m_eventManager;
	/// <summary>
	/// The one outgoing event object for this component, reused by every dispatch; a listener that
	/// keeps a reference to it will later see whatever ID and data the next dispatch wrote.
	/// </summary>
	private EventObjectScript m_event;
	
	void Awake()
	{
		// Runs when the component is created, so events raised from then on reach
		// EventHandlerMethod.
		m_eventManager = EventManagerScript.GetInstance();
		m_event = new EventObjectScript();
		
		// The handler is wrapped in a new delegate here and again in OnDestroy; two delegates for
		// the same instance method on the same object compare equal, which is what lets the later
		// removal refer to this registration.
		m_eventManager.AddEventListener(new EventHandler(EventHandlerMethod));
	}
	
	/// <summary>
	/// Routes incoming events by ID and ignores every other ID. For the handled IDs, p_event.data
	/// must hold the boxed enum value that matches the event kind, because each branch unboxes it
	/// directly and a null or differently typed value throws at the cast.
	/// </summary>
	void EventHandlerMethod(EventObjectScript p_event)
	{
		switch(p_event.ID)
		{
			// Order matters: the data-less check event goes out first, then
			// ProcessChallengeEventData overwrites m_event with the specific message and
			// dispatches again.
			case GameEventScript.EVENT_CHALLENGE_COMPLETE:
				DispatchItemMessageUnlocked();
				ProcessChallengeEventData(p_event.data);
				break;
			
			// Same two-step sequence as challenges: the check event first, then the achievement's
			// own message.
			case GameEventScript.EVENT_ACHIVEMENT_UNLOCKED:
				DispatchItemMessageUnlocked();
				ProcessAchievementEventData(p_event.data);
				break;
				
			// Unlike the achievement and challenge paths, this branch always dispatches, even for
			// a value outside the listed cases; such a value sends a NotificationObjectScript with
			// its default fields.
			case GameEventScript.EVENT_NOTIFY_POWER_UP:
				
				NotificationObjectScript l_objectData = new NotificationObjectScript();
				// Unboxing cast; data must be a boxed PowerUpList.
				CommonEventDataScript.PowerUpList l_powerUp = (CommonEventDataScript.PowerUpList)p_event.data;
				switch(l_powerUp)
				{
					case CommonEventDataScript.PowerUpList.BiggerRing:
						l_objectData.itemName = NotificationObjectScript.NO_ITEM;
						// Power-up titles come from the localization table through their ids,
						// whereas the None case below and every challenge message use fixed
						// strings.
						l_objectData.message = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.powup_title_bigring);
						l_objectData.img = "this should have an image to display";
						break;
					
					case CommonEventDataScript.PowerUpList.SmallerBall:
						l_objectData.itemName = NotificationObjectScript.NO_ITEM;
						l_objectData.message = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.powup_title_smallball);
						l_objectData.img = "this should have an image to display";
						break;
					
					case CommonEventDataScript.PowerUpList.SlowTime:
						l_objectData.itemName = NotificationObjectScript.NO_ITEM;
						l_objectData.message = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.powup_title_slowtime);
						l_objectData.img = "this should have an image to display";
						break;
					
					case CommonEventDataScript.PowerUpList.TeleportBall:
						l_objectData.itemName = NotificationObjectScript.NO_ITEM;
						l_objectData.message = (string)EvtarelExt.Localization.GetValue(EvtarelExtValues.id.powup_title_teleball);
						l_objectData.img = "this should have an image to display";
						break;
					
					// None is used for the double-points bonus rather than a power-up, so its text
					// is a literal and is not localized.
					case CommonEventDataScript.PowerUpList.None:
						l_objectData.itemName = NotificationObjectScript.NO_ITEM;
						l_objectData.message = "Hot Shot! Double Points!";
						l_objectData.img = "this should have an image to display";
						break;
				}
				
				// The notification is attached to the shared m_event only after the switch has
				// filled it in.
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				
				break;
		}
	}
	
	/// <summary>
	/// Signals listeners to re-check unlocked items; data is null, so receivers get no payload.
	/// Because it writes the shared m_event, any caller that dispatches afterwards must set both ID
	/// and data again, as the challenge and achievement processors do.
	/// </summary>
	void DispatchItemMessageUnlocked()
	{
		m_event.ID = GameEventScript.EVENT_CHECK_ITEM_MESSAGE_UNLOCKED;
		m_event.data = null;
		m_eventManager.DispatchEvent(m_event);
	}
	
	/// <summary>
	/// Maps an achievement value to the description stored by AchievementManagerScript and
	/// dispatches it as a notification. Each case indexes GetAllAchievements() with its matching
	/// ACHIEVEMENT_ constant; the as-cast yields null if the stored entry is not an
	/// AchievementObjectScript, and reading description would then throw. Values not listed
	/// dispatch nothing.
	/// </summary>
	void ProcessAchievementEventData(object p_objectData)
	{
		// Unboxing cast; data must be a boxed AchievementList.
		CommonEventDataScript.AchievementList l_achievementList = (CommonEventDataScript.AchievementList)p_objectData;
		NotificationObjectScript l_objectData = new NotificationObjectScript();
		
		switch(l_achievementList)
		{
			// Every case below follows the same steps: fetch the description, set itemName to
			// NO_ITEM, fill message and img, then dispatch on the shared m_event.
			case CommonEventDataScript.AchievementList.BankIsOpen:
				//Shoot 50 times inside the hoop
				string l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_BANK_OPEN] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.BirdVsBalls:
				//Hit all balls in one round
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_BIRD_V_BALL] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";	
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.ChallengeAccepted:
				//Attempt to finish 3 Challenges
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_CHALLENGE_ACCEPTED] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";	
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.ChallengeCompleted:
				//successfully complete first challenge
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_CHALLENGE_COMPLETED] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.FirstBuy:
				//use tickets to buy an item
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_FIRST_BUY] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";	

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			// The message comes from the stored description alone, so changing the text of this
			// achievement means changing its entry in AchievementManagerScript, not this file.
			case CommonEventDataScript.AchievementList.FullyEquipped:
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_FULLY_EQUIPPED] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);	
				break;
				
			case CommonEventDataScript.AchievementList.GlitteringPrizes:
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_GLITTERING_PRIZES] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.GotaNewBall:
				//unlocked a new ball
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_BALL] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.GotaNewTheme:
				//unlocked a new theme
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_GOT_A_NEW_THEME] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.HappyHippo:
				//50 hoops consecutively
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_HAPPY_HIPPO] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.Perfect10:
				//can win an easy challenge
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_PERFECT_TEN] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.PlayedStage1:
				//played on arcade stage 1
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_1] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.PlayedStage2:
				//played on arcade stage 2
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_2] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.PlayedStage3:
				//played on arcade stage 3
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_PLAYED_STAGE_3] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			// The enum value PracticeMakesPerfect is paired with the key
			// ACHIEVEMENT_PLAYED_PRACTICE_MODE, whose name differs; the two must stay paired for
			// the right description to appear.
			case CommonEventDataScript.AchievementList.PracticeMakesPerfect:
				//1000 shots
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_PLAYED_PRACTICE_MODE] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";			

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.AchievementList.SadHippo:
				//Top right hoop. (scoring 10 times for this hoop)
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_SAD_HIPPO] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";			

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			// Last listed case; a new AchievementList value needs its own case here or it produces
			// no notification.
			case CommonEventDataScript.AchievementList.TripleTheBonus:
				//Get bonus at top left hoop (scores 20 times)
				l_message = (AchievementManagerScript.GetAllAchievements()[AchievementManagerScript.ACHIEVEMENT_TRIPLE_BONUS] as AchievementObjectScript).description;
				
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = l_message;
				l_objectData.img = "this should have an image to display";			

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;	
		}
	}
	
	/// <summary>
	/// Maps a challenge value to a fixed message constant from MessageListScript and dispatches it;
	/// no lookup happens, so the text is whatever the constant holds. Values not listed dispatch
	/// nothing.
	/// </summary>
	void ProcessChallengeEventData(object p_objectData)
	{
		// Unboxing cast; data must be a boxed ChallengeList.
		CommonEventDataScript.ChallengeList l_challengeList = (CommonEventDataScript.ChallengeList)p_objectData;
		NotificationObjectScript l_objectData = new NotificationObjectScript();
		
		switch(l_challengeList)
		{
			case CommonEventDataScript.ChallengeList.FiveInARow:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_5_IN_ROW;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.HitTwoBirds:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_HIT_2_BIRDS;
				l_objectData.img = "this should have an image to display";			

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.OneBankShot:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_1_BANK_SHOT;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);	
				break;
				
			case CommonEventDataScript.ChallengeList.OneRinglessShot:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_1_RINGLESS_SHOTS;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.OneWallShots:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_1_WALL_SHOT;
				l_objectData.img = "this should have an image to display";		
				
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);	
				break;
				
			case CommonEventDataScript.ChallengeList.ScoredFivePts:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_5_PTS;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.SevenInARow:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_7_IN_ROW;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.ThreeBankShots:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_3_BANK_SHOTS;
				l_objectData.img = "this should have an image to display";			

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			case CommonEventDataScript.ChallengeList.ThreeInARow:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_3_IN_ROW;
				l_objectData.img = "this should have an image to display";		

				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
				
			// Last listed case; as with achievements, a new ChallengeList value needs its own case
			// to be announced.
			case CommonEventDataScript.ChallengeList.ThreeRingLessShots:
				l_objectData.itemName = NotificationObjectScript.NO_ITEM;
				l_objectData.message = MessageListScript.CHALLENGE_MESSAGE_3_RINGLESS_SHOTS;
				l_objectData.img = "this should have an image to display";
			
				m_event.ID = GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED;
				m_event.data = l_objectData;
				m_eventManager.DispatchEvent(m_event);
				break;
		}
	}
	
	/// <summary>
	/// Without this removal the event manager would keep calling EventHandlerMethod on a destroyed
	/// component.
	/// </summary>
	void OnDestroy()
	{
		m_eventManager.RemoveEventListener(new EventHandler(EventHandlerMethod));
	}
} //end of class
