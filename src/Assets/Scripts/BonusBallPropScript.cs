/*
 * Sends a bonus score event in LateUpdate after the bonus trigger is entered, and removes a thrown
 * bonus ball when it meets the floor or a side wall.
 */
using UnityEngine;

public class BonusBallPropScript : MonoBehaviour {
	private const int SELECTED_BALL_LAYER 	= 9;
	private const int ALL_BALL_LAYER 		= 8;
	
	private bool					isBonusHit;
	
	private EventManagerScript 		m_eventManagerScript;
	private EventObjectScript		m_destroyBonusBall 		= new EventObjectScript();
	private EventObjectScript 		m_eventDataDispatcher 	= new EventObjectScript();
	
	void Awake() {
		m_eventManagerScript = EventManagerScript.GetInstance();
	}
	
	void Start() {
		m_destroyBonusBall.ID = GameEventScript.EVENT_DESTROY_BONUSBALL;
		m_destroyBonusBall.data = null;
	}
	
	void OnTriggerEnter(Collider p_hit) {
		if (p_hit.gameObject.tag == "BonusHit") {
			isBonusHit = true;
		}

		if (p_hit.gameObject.tag == "FloorTrigger" ||
			p_hit.gameObject.tag == "leftwall"     ||
			p_hit.gameObject.tag == "rightwall") {
			// Only a ball still on the selected layer is removed. A weak throw already puts the
			// ball back on layer 8, so that ball survives floor contact.
			if (this.gameObject.layer == SELECTED_BALL_LAYER) {
				this.gameObject.layer = ALL_BALL_LAYER;
				// Destroy with zero delay takes effect after the current update, so the event
				// below is still sent.
				GameObject.Destroy(this.gameObject, 0);
				m_eventManagerScript.DispatchEvent(m_destroyBonusBall);
			}
		}
	}
	
	void LateUpdate()
	{
		if (isBonusHit) {
			m_eventDataDispatcher.ID = GameEventScript.EVENT_ARCADE_ADDBONUSSCORE;
			m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
			isBonusHit 		= false;
		}
	}
}
