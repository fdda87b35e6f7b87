/*
 * Builds invisible trigger volumes for bonus shots and turns the shot results reported back into
 * bonus-mode achievement events. Awake creates the colliders and registers ConsecutiveReceiver
 * with the event manager. Streak and miss events move a consecutive-hit counter. Arcade-state and
 * bonus-score events decide whether the whole bonus round was missed.
 */
using UnityEngine;

/// <summary>
/// BonusStreakTriggerScript.
/// - Checks player's streak in bonus mode
/// </summary>
public class BonusStreakTriggerScript : MonoBehaviour {
	/// <summary>
	/// Consecutive hits since the last miss; a missed-streak event sets it back to zero.
	/// </summary>
	private int m_streak;
	
	/// <summary>
	/// Set by any bonus-score event and never cleared here, so it records whether at least one
	/// bonus shot scored during this instance's lifetime.
	/// </summary>
	private bool m_bonusScored;
	
	private EventManagerScript m_ems;
	private EventObjectScript m_msg;
	
	void Awake() {
		// Each cube is made an invisible trigger. Its name must match a case label in the ball's
		// streak script, because collisions there are told apart only by name.
		GameObject hippo_front 				= GameObject.CreatePrimitive(PrimitiveType.Cube);
		hippo_front.name 					= "HippoFront";
		hippo_front.transform.position 		= new Vector3(9.338867f, 0.6016454f, -2.67245f);
		hippo_front.transform.localScale 	= new Vector3(2f, 1.552554f, 0.06374995f);
		hippo_front.transform.rotation 		= Quaternion.Euler(290, 0, 0);
		hippo_front.collider.isTrigger 		= true;
		hippo_front.renderer.enabled 		= false;
		
		GameObject hippo_catcher 				= GameObject.CreatePrimitive(PrimitiveType.Cube);
		hippo_catcher.name 						= "HippoCatcher";
		hippo_catcher.transform.position 		= new Vector3(9.340186f, 0.7755162f, -1.76948f);
		hippo_catcher.transform.localScale 		= new Vector3(1.464355f, 0.07499982f, 1.758125f);
		hippo_catcher.transform.rotation 		= Quaternion.Euler(347, 0, 0);
		hippo_catcher.collider.isTrigger 		= true;
		hippo_catcher.renderer.enabled 			= false;
		
		GameObject hippo_left_wall 					= GameObject.CreatePrimitive(PrimitiveType.Cube);
		hippo_left_wall.name 						= "HippoLeftWall";
		hippo_left_wall.transform.position 			= new Vector3(8.743988f, 2.01863f, -1.706357f);
		hippo_left_wall.transform.localScale 		= new Vector3(0.1108851f, 1.892184f, 1.45f);
		hippo_left_wall.collider.isTrigger 		 	= true;
		hippo_left_wall.renderer.enabled 			= false;
		
		GameObject hippo_right_wall 				= GameObject.CreatePrimitive(PrimitiveType.Cube);
		hippo_right_wall.name 						= "HippoRightWall";
		hippo_right_wall.transform.position 		= new Vector3(9.952343f, 2.01863f, -1.706357f);
		hippo_right_wall.transform.localScale 		= new Vector3(0.1108851f, 1.892184f, 1.45f);
		hippo_right_wall.collider.isTrigger 		= true;
		hippo_right_wall.renderer.enabled 			= false;
		
		GameObject hippo_mouth 						= GameObject.CreatePrimitive(PrimitiveType.Cube);
		hippo_mouth.name 							= "HippoMouth";
		hippo_mouth.transform.position 				= new Vector3(9.357701f, 1.101934f, -1.330986f);
		hippo_mouth.transform.localScale 			= new Vector3(0.5999999f, 0.0503123f, 0.2509587f);
		hippo_mouth.collider.isTrigger 		 		= true;
		hippo_mouth.renderer.enabled 				= false;
		
		GameObject shadow_limit 					= GameObject.CreatePrimitive(PrimitiveType.Cylinder);
		shadow_limit.name 							= "ShadowLimit";
		shadow_limit.transform.position 			= new Vector3(9.331855f, 1.155414f, -1.514606f);
        shadow_limit.transform.localScale 			= new Vector3(1.298099f, 1f, 1.689342f);
		shadow_limit.collider.isTrigger 		 	= true;
		shadow_limit.renderer.enabled 				= false;
        
		m_ems = EventManagerScript.GetInstance();
		// The receiver gets every dispatched event, acts on four IDs and ignores the rest through
		// the default case.
		m_ems.AddEventListener(new EventHandler(this.ConsecutiveReceiver));
		
		m_msg = new EventObjectScript();
		
		m_streak = 0;
		m_bonusScored = false;
	}

	void ConsecutiveReceiver(EventObjectScript p_data) {
		switch(p_data.ID) {
		case GameEventScript.EVENT_BONUS_MODE_STREAK:
			m_streak ++;
			// Testing equality rather than >= fires the achievement once per streak. Hits 11, 12
			// and so on pass by until a miss resets the count and ten more are made.
			if(m_streak == 10) {
				// Pass on Event that player has successfully made 10 shots in one streak...
				m_msg.ID = GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_TEN_CONSECUTIVE_SHOTS;
				m_ems.DispatchEvent(m_msg);
			}
			
			break;
		case GameEventScript.EVENT_BONUS_MODE_MISSED_STREAK:
			this.m_streak = 0;
			break;
		case GameEventScript.EVENT_SET_ARCADE_GAMESTATE:
			// The payload is unboxed as an int before the cast to the enum, so the sender must
			// store an int-valued state in data.
			CommonEventDataScript.ArcadeGameState data = (CommonEventDataScript.ArcadeGameState)(int)p_data.data;
			ParseEvents(data);
			break;
		case GameEventScript.EVENT_ARCADE_ADDBONUSSCORE:
			this.m_bonusScored = true;
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only BonusFinished is acted on. If no bonus score arrived, the missed-all-shots achievement
	/// event is sent.
	/// </summary>
	void ParseEvents(CommonEventDataScript.ArcadeGameState p_data) {
		switch(p_data) {
		case CommonEventDataScript.ArcadeGameState.BonusFinished:
			// if player did not make a single shot, pass an event to player...
			if(!this.m_bonusScored) {
				m_msg.ID = GameEventScript.EVENT_ACHIEVEMENT_BONUS_MODE_MISSED_ALL_SHOTS;
				m_ems.DispatchEvent(m_msg);
			}
			break;
		}
	}
}
