using UnityEngine;

/// <summary>
/// Turns unlock requests into reward events. It remembers the arcade stage it is told about, draws
/// a random challenge item or a stage-tiered prize item through ItemManagerScript, and broadcasts
/// the result on the shared event manager, reusing one event object.
/// </summary>
public class UnlockedRewardScript : MonoBehaviour {
	
	private EventManagerScript 	m_eventManager;
	private EventObjectScript	m_event;
	private int 				m_itemType;
	private int					m_currentStage;
	
	void Start () {
		m_eventManager = EventManagerScript.GetInstance();
		// Subscribing in Start means events dispatched before this object starts are not received.
		m_eventManager.AddEventListener(new EventHandler(OnReceiveBroadcast));
		
		m_event = new EventObjectScript();
	}
	
	private void OnReceiveBroadcast(EventObjectScript p_eventObj) {
		switch (p_eventObj.ID) {
			case GameEventScript.EVENT_SET_ARCADE_STAGE:
				// The data is unboxed to int, so this event must carry an int stage number.
				m_currentStage 	= (int)p_eventObj.data;
				break;
			case GameEventScript.EVENT_UNLOCK_REWARD:
				m_itemType 		= ItemManagerScript.RandomlyUnlockChallengeItem();
				// Only ball-theme and court-theme results are broadcast; any other item type sends
				// nothing.
				if (m_itemType.Equals(ItemListScript.ITEM_TYPE_BALL_THEME_CHANGER)) {
					m_event.ID = GameEventScript.EVENT_REWARD_NEWBALL;
					m_event.data = m_itemType;
					m_eventManager.DispatchEvent(m_event);
				} else if (m_itemType.Equals(ItemListScript.ITEM_TYPE_COURT_THEME_CHANGER)) {
					m_event.ID = GameEventScript.EVENT_REWARD_NEWTHEME;
					m_event.data = m_itemType;
					m_eventManager.DispatchEvent(m_event);
				}
				break;
			case GameEventScript.EVENT_UNLOCK_NEW_ITEM:
				// Stages other than 1 to 3 draw nothing and leave m_itemType from the previous
				// draw, yet the unlocked-item event is still sent.
				switch (m_currentStage) {
					case 1:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(ItemListScript.ITEM_TYPE_PRIZE_TIER1);
						break;
					case 2:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(ItemListScript.ITEM_TYPE_PRIZE_TIER2);
						break;
					case 3:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(ItemListScript.ITEM_TYPE_PRIZE_TIER3);
						break;
				}
				m_event.ID 		= GameEventScript.EVENT_SET_UNLOCKED_ITEM;
				m_event.data 	= m_itemType;
				m_eventManager.DispatchEvent(m_event);
				break;
		}
	}
	
	void OnDestroy() {
		m_eventManager.RemoveEventListener(new EventHandler(OnReceiveBroadcast));
	}
}
