/*
 * Per-ball state that turns physics contacts into game events. Awake subscribes to the shared
 * event manager and announces the ball by number with its transform. A touched event whose name
 * matches this ball's tag arms it. Trigger contacts set ring and bonus flags or, once the ball is
 * armed, report ring, board and wall hits. LateUpdate turns the two ring flags into a score event
 * and the bonus flag into a bonus event, and one EventObjectScript is reused for every dispatch
 * after Awake.
 */
using UnityEngine;

public class BallPropScript : MonoBehaviour {
	
	public const int BALL_STATE_IDLE 		= 0;
	public const int BALL_STATE_TOUCH_ACTIVE 	= 1;
	public const int BALL_STATE_SCORED 		= 2;
	
	private const int 		ALL_BALL_LAYER 	= 8;
	/// <summary>
	/// Becomes touch-active on a matching touched event and becomes scored once both ring layers
	/// are hit; nothing here returns it to idle.
	/// </summary>
	private int 			m_currentState;
	
	public int 	ballNumber;
	
	/// <summary>
	/// Set when the ball is touched and cleared on its first floor contact, so each throw sends at
	/// most one grounded event.
	/// </summary>
	private bool m_groundChecker;
	public bool isHit1stLayer;
	public bool isHit2ndLayer;
	
	public bool	isBonusHit;
	private EventManagerScript 	m_eventManagerScript;
	private EventObjectScript 	m_eventDataDispatcher 	= new EventObjectScript();
	
	public int currentState {
        get { return m_currentState; }
        set { m_currentState = value; }
    }
	
	public bool groundChecker {
        get { return m_groundChecker; }
        set { m_groundChecker = value; }
    }
	
	void Awake() {
		m_eventManagerScript = EventManagerScript.GetInstance();
		m_eventManagerScript.AddEventListener(new EventHandler(EventHandlerMethod));
		
		EventObjectScript eventObject = new EventObjectScript();
		// Only ball numbers 1 to 5 pick an initialized event. Any other value leaves the ID at its
		// default, and the event is still dispatched.
		switch (ballNumber) {
			case 1:
				eventObject.ID = GameEventScript.EVENT_BALL1_INITIALIZED;
				break;
			case 2:
				eventObject.ID = GameEventScript.EVENT_BALL2_INITIALIZED;
				break;
			case 3:
				eventObject.ID = GameEventScript.EVENT_BALL3_INITIALIZED;
				break;
			case 4:
				eventObject.ID = GameEventScript.EVENT_BALL4_INITIALIZED;
				break;
			case 5:
				eventObject.ID = GameEventScript.EVENT_BALL5_INITIALIZED;
				break;
		}
		eventObject.data = this.transform;
		m_eventManagerScript.DispatchEvent(eventObject);
	}
	
	private void EventHandlerMethod(EventObjectScript 	p_eventData) {
		// The ID test comes first, so the string cast runs only on touched events, whose data is
		// the ball name. That name must equal this ball's tag to arm it.
		if (p_eventData.ID == GameEventScript.EVENT_BALL_TOUCHED 
			&& ((string)p_eventData.data).Equals(this.transform.tag)) {
			currentState 	= BALL_STATE_TOUCH_ACTIVE;
			m_groundChecker	= true;
		}
	}
	
	void OnTriggerEnter(Collider 	p_hit) {
		//For collision with ring
		string 	tagName = p_hit.gameObject.tag;
		// Both ring flags stay set until LateUpdate sees the pair, so the two ring triggers can be
		// crossed in different frames and in either order.
		if (tagName == "RingHit") {
			isHit1stLayer = true;
		}
		
		if (tagName == "RingHit2") {
			isHit2ndLayer = true;
		}
		
        if (tagName == "BonusHit")
        {
            isBonusHit = true;
            // A bonus hit parks the ball at a fixed spot and stops it.
            this.transform.position = new Vector3(9.4f, 1f, -3f);
            this.transform.rigidbody.velocity = new Vector3(0, 0, 0);
        }
		
		if (tagName == "FloorTrigger") {
			this.gameObject.layer = ALL_BALL_LAYER;
			if (m_groundChecker) {
				m_eventDataDispatcher.ID = GameEventScript.EVENT_BALL_GROUNDED;
				m_eventDataDispatcher.data = this;
				m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
				
				m_groundChecker = false;
			}
		}
		
		// These hit events change only the ID, so listeners receive the data left by this object's
		// previous dispatch.
		if (currentState == BALL_STATE_TOUCH_ACTIVE) {
			switch (tagName) {
				case "Ring":
					m_eventDataDispatcher.ID = GameEventScript.EVENT_HIT_RING;
					m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
					break;
				case "Board":
					m_eventDataDispatcher.ID = GameEventScript.EVENT_HIT_BOARD;
					m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
					break;
				case "leftwall":
					m_eventDataDispatcher.ID = GameEventScript.EVENT_HIT_WALL;
					m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
					break;
				case "rightwall":
					m_eventDataDispatcher.ID = GameEventScript.EVENT_HIT_WALL;
					m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
					break;
			}
		}
	}
	
	void LateUpdate() {
		// Clearing both flags after scoring gives one score event per pass through the ring.
		if (isHit1stLayer && isHit2ndLayer) {
			currentState 	= BALL_STATE_SCORED;
			m_eventDataDispatcher.ID = GameEventScript.EVENT_ADDSCORE;
			m_eventDataDispatcher.data = ballNumber;
			m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
			
			isHit1stLayer 	= false;
			isHit2ndLayer	= false;
		}
		
        if (isBonusHit)
        {
            m_eventDataDispatcher.ID = GameEventScript.EVENT_ARCADE_ADDBONUSSCORE;
            m_eventManagerScript.DispatchEvent(m_eventDataDispatcher);
            isBonusHit = false;
        }
	}
	
	void OnDestroy() {
		// Removal works with a fresh delegate because delegates compare equal by target and
		// method.
		m_eventManagerScript.RemoveEventListener(new EventHandler(EventHandlerMethod));
	}
	
}
