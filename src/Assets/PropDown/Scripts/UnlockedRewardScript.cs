using UnityEngine;

public class UnlockedRewardScript : MonoBehaviour {
	
	private EventManagerScript 	m_eventManager;
	private EventObjectScript	m_event;
	private int 				m_itemType;
	private int					m_currentStage;
	
	void Start () {
		m_eventManager = EventManagerScript.GetInstance();
		m_eventManager.AddEventListener(new EventHandler(OnReceiveBroadcast));
		
		m_event = new EventObjectScript();
	}
	
	private void OnReceiveBroadcast(EventObjectScript p_eventObj) {
		switch (p_eventObj.ID) {
			case GameEventScript.EVENT_SET_ARCADE_STAGE:
				m_currentStage 	= (int)p_eventObj.data;
				break;
			case GameEventScript.EVENT_UNLOCK_REWARD:
				m_itemType 		= ItemManagerScript.RandomlyUnlockChallengeItem();
				if (m_itemType.Equals(4001)) {
					m_event.ID = GameEventScript.EVENT_REWARD_NEWBALL;
					m_event.data = m_itemType;
					m_eventManager.DispatchEvent(m_event);
				} else if (m_itemType.Equals(4002)) {
					m_event.ID = GameEventScript.EVENT_REWARD_NEWTHEME;
					m_event.data = m_itemType;
					m_eventManager.DispatchEvent(m_event);
				}
				break;
			case GameEventScript.EVENT_UNLOCK_NEW_ITEM:
				switch (m_currentStage) {
					case 1:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(4003);
						break;
					case 2:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(4004);
						break;
					case 3:
						m_itemType 	= ItemManagerScript.RandomlyUnlockPrizeItem(4005);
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
