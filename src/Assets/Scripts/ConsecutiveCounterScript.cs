using UnityEngine;

// Counts the shots made in a row and sends the count as EVENT_CONSECUTIVE_COUNTER:
// up by one for each score, back to 0 when a thrown ball lands without scoring (BallPropScript.currentState).
// Sits on the balls' root, so a new set of balls starts from 0 (or from the count an arcade game kept, EVENT_LOAD_CONS_COUNT).
public class ConsecutiveCounterScript : MonoBehaviour {
	private int 				m_consecutive;
	private EventManagerScript 	m_eventManagerScript;
	private EventObjectScript 	m_eventObject;

	void Awake() {
		m_eventManagerScript 	= EventManagerScript.GetInstance();
		m_eventObject 			= new EventObjectScript();
		// Set once; every count reuses this ID.
		m_eventObject.ID 		= GameEventScript.EVENT_CONSECUTIVE_COUNTER;
		m_eventManagerScript.AddEventListener(new EventHandler(EventHandlerMethod));
	}

	private void EventHandlerMethod(EventObjectScript p_eventData) {
		switch (p_eventData.ID) {
			case GameEventScript.EVENT_LOAD_CONS_COUNT:
				// The data must be a boxed int, or the cast throws.
				m_consecutive = (int)p_eventData.data;
				break;
			case GameEventScript.EVENT_ADDSCORE:
				// For example, a count of 3 followed by a score sends 4.
				DispatchCount(m_consecutive + 1);
				break;
			case GameEventScript.EVENT_BALL_GROUNDED:
				// A ball that scored keeps the count when it lands. Only a thrown ball that lands
				// unscored resets it to 0.
				if (((BallPropScript)p_eventData.data).currentState != BallPropScript.BALL_STATE_SCORED) {
					DispatchCount(0);
				}
				break;
		}
	}

	private void DispatchCount(int p_count) {
		m_consecutive 			= p_count;
		m_eventObject.data 		= p_count;
		m_eventManagerScript.DispatchEvent(m_eventObject);
	}

	void OnDestroy() {
		m_eventManagerScript.RemoveEventListener(new EventHandler(EventHandlerMethod));
	}
}
