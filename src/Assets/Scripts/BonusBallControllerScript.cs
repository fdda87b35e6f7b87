/*
 * Throws bonus balls by touch from Update, using the same press, drag and release pattern as the
 * world-map controller with stronger forward tuning. Any raycast hit that has a rigidbody is
 * grabbed, with no layer test and no touched event. Its name is stored per instance and used on
 * release to find the ball again and apply the swipe velocity.
 */
using UnityEngine;

public class BonusBallControllerScript : MonoBehaviour {
	private const float 				MAX_FORWARD_VELOCITY 	= 3.4f;
	private const float 				MAX_UP_VELOCITY 		= 5.3f;
	private const float 				MIN_VELOCITY			= 0.5f;
	private const int 					ALL_BALL_LAYER 			= 8;
	private const int 					SELECTED_BALL_LAYER 	= 9;
	private const float					FORWARD_SENSITIVITY 	= 0.02f;
	private const float					SIDE_SENSITIVITY 		= 0.004f;
	private const int					BASE_WIDTH				= 320;
	private const int					BASE_HEIGHT 			= 480;
	
	/// <summary>
	/// Starts at 5.3 and drops by 0.005 per rendered frame while a finger is down, so the loss
	/// depends on the frame rate.
	/// </summary>
	public float						m_upVelocity;
	
	private float						m_ballPosX;
	private float						m_ballPosY;
	
	private float						m_lastTouchPosX;
	private float						m_lastTouchPosY;
	
	private bool 						m_isBallReady;
	
	private string m_strCurrentBall;
	
	private float						m_normRatioX;
	private float						m_normRatioY;
	
	void Start () {
		m_isBallReady 		= false;
		m_upVelocity 		= MAX_UP_VELOCITY;
		
		float 	height	= (float)Screen.height;
		float 	width	= (float)Screen.width;
		float	ratio	= height / width;

		// Screens at least 1.6 times taller than wide scale x by width/320 and y by height/480
		// separately, so 640x1136 gives 2 and about 2.37. Flatter screens use 2 for both.
		if (ratio >= 1.6) {
			m_normRatioX		= width / BASE_WIDTH;
			m_normRatioY		= height / BASE_HEIGHT;
		} else {
			m_normRatioX 		= 2.0f;
			m_normRatioY		= 2.0f;
		}
	}
	
	void Update () {
		if (Input.touchCount > 0) {
			Touch 		touch 	= Input.GetTouch(0);
			
			Ray 		ray;
        	ray					= Camera.main.ScreenPointToRay(touch.position);
			
        	// If the ray hits something in the world...
        	RaycastHit 	hit;
        	// The ready flag blocks a second pickup until release.
        	if (Physics.Raycast(ray, out hit, 100) && !m_isBallReady) {
				// Move selected ball, and remember that ball is set back again
				Transform 	ball	= hit.collider.transform;
				if (ball.rigidbody != null) {
					(ball).gameObject.layer 		= SELECTED_BALL_LAYER;
					ball.rigidbody.isKinematic 		= true;
					Physics.IgnoreLayerCollision(SELECTED_BALL_LAYER, ALL_BALL_LAYER);
					setPosition(touch);
					m_strCurrentBall				= hit.collider.transform.name;
					m_isBallReady 					= true;
				}
			}
			m_upVelocity 			-= 0.005f;
			m_lastTouchPosX 		= touch.position.x * m_normRatioX;
			m_lastTouchPosY 		= touch.position.y * m_normRatioY;
		} else if (Input.touchCount == 0 && m_isBallReady && m_strCurrentBall.Length > 0) {
			(GameObject.Find(m_strCurrentBall).transform).rigidbody.isKinematic 	= false;
			addForce(GameObject.Find(m_strCurrentBall).transform);
			m_upVelocity 										= MAX_UP_VELOCITY;
			m_strCurrentBall									= string.Empty;
			m_isBallReady 										= false;
		}
	}
	
	private void addForce(Transform p_ball) {
		// At 0.02 per unit, a 100-unit upward swipe gives 2.0, and 200 gives 4.0, which is clamped
		// to 3.4. 20 units gives 0.4, which is under 0.5 and only resets the layer.
		float 		forceZ			= (m_lastTouchPosY - m_ballPosY) * FORWARD_SENSITIVITY;
		float 		forceX			= (m_lastTouchPosX - m_ballPosX) * SIDE_SENSITIVITY;
		
		if (forceZ > MAX_FORWARD_VELOCITY) {
			forceZ 											= MAX_FORWARD_VELOCITY;
		}
		
		if (forceZ > MIN_VELOCITY) {
			(p_ball.transform.rigidbody).velocity			= new Vector3 (forceX, m_upVelocity, forceZ);
		} else {
			p_ball.gameObject.layer							= ALL_BALL_LAYER;
		}
	}
	
	private void setPosition(Touch p_touch) {
		m_ballPosX					= p_touch.position.x * m_normRatioX;
		m_ballPosY 					= p_touch.position.y * m_normRatioY;
	}
}
