/*
 * Turns a single-finger touch on a ball into a throw on the world map. FixedUpdate raycasts from
 * the first touch, and a hit on layer 8 or 9 grabs that ball: it becomes kinematic, moves to the
 * selected layer and is announced with a touched event carrying its name. While the finger stays
 * down, the touch point is tracked and the up speed drains. On release, addForce turns the swipe
 * into a velocity. m_isBallReady keeps one ball held from press to release.
 */
using UnityEngine;

//ALL BALL CONTROLLER!! (for world map)
public class BallControllerScript : MonoBehaviour {
	private const float 				MAX_FORWARD_VELOCITY 	= 2.3f;
	private const float 				MAX_UP_VELOCITY 		= 6.4f;
	private const float 				MIN_VELOCITY			= 0.5f;
	private const int 					ALL_BALL_LAYER 			= 8;
	private const int 					SELECTED_BALL_LAYER 	= 9;
	private const float					FORWARD_SENSITIVITY 	= 0.010f;
	private const float					SIDE_SENSITIVITY 		= 0.004f;
	private const int					BASE_WIDTH				= 320;
	private const int					BASE_HEIGHT 			= 480;
	
	/// <summary>
	/// Vertical launch speed. It is reset to 6.4 on each release and lowered by 0.005 on every
	/// physics step while a finger is down.
	/// </summary>
	private float						m_upVelocity;
	
	private float						m_ballPosX;
	private float						m_ballPosY;
	
	private float						m_lastTouchPosX;
	private float						m_lastTouchPosY;
	
	private RaycastHit 					m_raycastHit;
	
	private bool 						m_isBallReady;
	
	private EventManagerScript 			m_eventManagerScript;
	private EventObjectScript 			m_eventObject;
	
	/// <summary>
	/// Scale applied to touch coordinates. On screens at least 1.6 times taller than wide it
	/// averages width/320 and height/480, so 640x1136 gives (2 + 2.367) / 2, about 2.18. Flatter
	/// screens use 2.
	/// </summary>
	private float						m_normRatio;
	
	/// <summary>
	/// Static, so every instance of this controller shares the held ball's name. Release looks the
	/// ball up again by this name.
	/// </summary>
	private static string s_strCurrentBall						= null;

	void Start() {
		m_upVelocity = MAX_UP_VELOCITY;
	}
	
	void Awake() {
		m_eventManagerScript 	= EventManagerScript.GetInstance();
		m_eventObject		 	= new EventObjectScript();
		
		float 	height	= (float)Screen.height;
		float 	width	= (float)Screen.width;
		float	ratio	= height / width;
		
		float 	normRatioX = 0, normRatioY = 0;
		if (ratio >= 1.6) {
			normRatioX 		= width / BASE_WIDTH;
			normRatioY 		= height / BASE_HEIGHT;
			m_normRatio 	= (normRatioX + normRatioY) / 2;
		} else {
			m_normRatio = 2.0f;
		}
	}
	
	void FixedUpdate() {
		if (Input.touchCount > 0) {
			Touch touch 	= Input.GetTouch(0);

			Ray 		ray;
        	ray				= Camera.main.ScreenPointToRay(touch.position);	
			
			// If the ray hits something in the world...
        	if (Physics.Raycast(ray, out m_raycastHit, 100) && !m_isBallReady) {
				if (m_raycastHit.transform.gameObject.layer == SELECTED_BALL_LAYER 
					|| m_raycastHit.transform.gameObject.layer == ALL_BALL_LAYER) {
					setPosition(touch);
					s_strCurrentBall		= m_raycastHit.collider.transform.name;
					GameObject 	ball 	= GameObject.Find(s_strCurrentBall);
					ball.rigidbody.isKinematic 	= true;
					ball.layer		= SELECTED_BALL_LAYER;
					// Collision is switched off globally between the held and resting layers, so
					// the held ball passes through the other balls.
					Physics.IgnoreLayerCollision(SELECTED_BALL_LAYER, ALL_BALL_LAYER);
					m_isBallReady = true;
					
					//Send event to listener
					m_eventObject.ID 	= GameEventScript.EVENT_BALL_TOUCHED;
					// The data is the ball name; BallPropScript arms the ball whose tag equals it.
					m_eventObject.data	= s_strCurrentBall;
					m_eventManagerScript.DispatchEvent(m_eventObject);
				}
			}
			m_upVelocity 			-= 0.005f;
			m_lastTouchPosX 		= touch.position.x * m_normRatio;
			m_lastTouchPosY 		= touch.position.y * m_normRatio;
		} else if (Input.touchCount == 0 && m_isBallReady) {
			(GameObject.Find(s_strCurrentBall)).rigidbody.isKinematic 	= false;
			// Physics is restored before addForce so that the velocity it sets actually moves the
			// ball.
			addForce(GameObject.Find(s_strCurrentBall).transform);
			m_upVelocity 										= MAX_UP_VELOCITY;
			s_strCurrentBall									= null;
			m_isBallReady 										= false;
		}
	}
	
	private void addForce(Transform p_ball) {
		// Forward speed comes from the vertical swipe: 150 scaled units up gives 1.5, and 300
		// gives 3.0, which is clamped to 2.3. 40 gives 0.4, which is under 0.5, so no velocity is
		// set and the ball only returns to layer 8. Side speed is the horizontal swipe times
		// 0.004.
		float 		forceZ			= (m_lastTouchPosY - m_ballPosY) * FORWARD_SENSITIVITY;
		float 		forceX			= (m_lastTouchPosX - m_ballPosX) * SIDE_SENSITIVITY;
		if (forceZ > MAX_FORWARD_VELOCITY) {
			forceZ 											= MAX_FORWARD_VELOCITY;
		}
		
		if (forceZ > MIN_VELOCITY) {
			(p_ball.transform.rigidbody).velocity			= new Vector3 (forceX, m_upVelocity, forceZ);
		} else {
			(p_ball.gameObject).layer						= ALL_BALL_LAYER;
		}
	}
	
	private void setPosition(Touch p_touch) {
		m_ballPosX					= p_touch.position.x * m_normRatio;
		m_ballPosY 					= p_touch.position.y * m_normRatio;
	}
}
