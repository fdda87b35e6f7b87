/*
 * World-map mouse throwing on the ball this script is attached to. Pressing records the start
 * point, sends a touched event with the ball's name and holds the ball kinematic on the selected
 * layer. Releasing takes the end point and launches the ball from the drag through addForce.
 * FixedUpdate keeps the up speed at its maximum between presses and drains it during one.
 */
using UnityEngine;

//ALL BALL CONTROLLER!! (for world map)
public class MouseControlScript : MonoBehaviour {
	private const float 				MAX_FORWARD_VELOCITY 	= 2.1f;
	private const float 				MAX_UP_VELOCITY 		= 6.5f;
	private const float 				MIN_VELOCITY			= 0.5f;
	private const int 					ALL_BALL_LAYER 			= 8;
	private const int 					SELECTED_BALL_LAYER 	= 9;
	private const float					FORWARD_SENSITIVITY 	= 0.010f;
	private const float					SIDE_SENSITIVITY 		= 0.004f;
	private const int					BASE_WIDTH				= 320;
	private const int					BASE_HEIGHT 			= 480;
	
	/// <summary>
	/// Not set in Awake or Start; FixedUpdate holds it at 6.5 whenever the button is up.
	/// </summary>
	private float						m_upVelocity;
	
	private float						m_BallPosX;
	private float						m_BallPosY;
	private float						m_LastTouchPosX;
	private float						m_LastTouchPosY;
	
	private bool						m_isMouseDown;
	
	private float						m_normRatioX;
	private float						m_normRatioY;
	
	private EventManagerScript 			m_eventManagerScript;
	private EventObjectScript 			m_eventObject;
	
	void Awake() {
		m_eventManagerScript 	= EventManagerScript.GetInstance();
		m_eventObject		 	= new EventObjectScript();
		
		//Device simulation test
		m_normRatioX 	= Screen.width / (float)BASE_WIDTH;
		m_normRatioY 	= Screen.height / (float)BASE_HEIGHT;
	}
	
	void OnMouseDown() {
		m_isMouseDown = true;
		m_LastTouchPosX 				= Input.mousePosition.x * m_normRatioX;
		m_LastTouchPosY  				= Input.mousePosition.y * m_normRatioY;
		
		//Send event to listener
		m_eventObject.ID 				= GameEventScript.EVENT_BALL_TOUCHED;
		m_eventObject.data				= this.gameObject.transform.name;
		m_eventManagerScript.DispatchEvent(m_eventObject);
		
		this.rigidbody.isKinematic 		= true;
		this.gameObject.layer 			= SELECTED_BALL_LAYER;
		Physics.IgnoreLayerCollision(SELECTED_BALL_LAYER, ALL_BALL_LAYER);
	}
	
	void OnMouseUp() {
		// Physics is restored before addForce so that the new velocity takes effect.
		this.rigidbody.isKinematic 		= false;
		m_isMouseDown 					= false;
		m_BallPosX 						= Input.mousePosition.x * m_normRatioX;
		m_BallPosY 						= Input.mousePosition.y * m_normRatioY;
		
		addForce(this.transform);
		m_upVelocity 					= MAX_UP_VELOCITY;
	}
	
	void FixedUpdate() {
		if (m_isMouseDown) {
			// Drains by 0.010 per physics step, so holding for 50 steps leaves 6.5 - 0.5 = 6.0 for
			// the throw.
			m_upVelocity 				-= FORWARD_SENSITIVITY;
		} else {
			m_upVelocity 				= MAX_UP_VELOCITY;
		}
	}
	
	private void addForce(Transform p_ball) {
		// Release minus press, times 0.010. 150 units up gives 1.5, and 300 gives 3.0, which is
		// clamped to 2.1. 40 gives 0.4, which is under 0.5, so the ball only returns to layer 8.
		float 		forceZ			= (m_BallPosY - m_LastTouchPosY) * FORWARD_SENSITIVITY;
		float 		forceX			= (m_BallPosX - m_LastTouchPosX) * SIDE_SENSITIVITY;
		
		if (forceZ > MAX_FORWARD_VELOCITY) {
			forceZ 											= MAX_FORWARD_VELOCITY;
		}
		
		if (forceZ > MIN_VELOCITY) {
			(p_ball.transform.rigidbody).velocity			= new Vector3 (forceX, m_upVelocity, forceZ);
		} else {
			(p_ball.gameObject).layer						= ALL_BALL_LAYER;
		}
	}
	
	private void SetPosition(Touch p_touch) {
		m_BallPosX					= p_touch.position.x * m_normRatioX;
		m_BallPosY 					= p_touch.position.y * m_normRatioY;
	}
}
