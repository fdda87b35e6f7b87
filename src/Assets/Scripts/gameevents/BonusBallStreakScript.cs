/*
 * Decides the outcome of one bonus-mode shot from the trigger volumes the ball enters, and reports
 * it once through the event manager as a streak hit or a miss. The ball must pass HippoFront first
 * to arm the check. After that, the first contact with the catcher, a wall, the floor, the mouth
 * or HippoFront again settles the result.
 */
using UnityEngine;

/// <summary>
/// BonusBallStreakScript.
/// - Checks the ball's collision status in bonus mode
/// - Determines if the player is on a missed/successful streak
/// </summary>
public class BonusBallStreakScript : MonoBehaviour {
	private bool m_frontWallHit;
	/// <summary>
	/// Set once the result has been dispatched. Neither flag is reset here, so each instance
	/// reports at most one shot.
	/// </summary>
	private bool m_shotCounted;
	
	private EventManagerScript m_ems;
	private EventObjectScript m_msg;
	
	void Awake() {
		this.m_ems = EventManagerScript.GetInstance();
		this.m_msg = new EventObjectScript();
		
		this.m_frontWallHit = false;
		this.m_shotCounted 	= false;
	}
	
	void OnTriggerEnter(Collider p_collider) {
		string collider_name = p_collider.name;
		
		switch(collider_name) {
		case "HippoFront":
			if(!this.m_frontWallHit) {
				this.m_frontWallHit 	= true;
			} else {
				if(!this.m_shotCounted) {
					this.m_msg.ID 		= GameEventScript.EVENT_BONUS_MODE_MISSED_STREAK;
					this.m_ems.DispatchEvent(this.m_msg);
					this.m_shotCounted 	= true;
				}
			}

			break;
		case "HippoCatcher":
		case "HippoLeftWall":
		case "HippoRightWall":
		case "FloorCollider" :
			if(this.m_frontWallHit && !this.m_shotCounted) {
				this.m_msg.ID 			= GameEventScript.EVENT_BONUS_MODE_MISSED_STREAK;
				this.m_ems.DispatchEvent(this.m_msg);
				this.m_shotCounted 		= true;
			}
			
			break;
		case "HippoMouth":
			if(this.m_frontWallHit && !this.m_shotCounted) {
				this.m_msg.ID 			= GameEventScript.EVENT_BONUS_MODE_STREAK;
				this.m_ems.DispatchEvent(this.m_msg);
				this.m_shotCounted 		= true;
			}
			
			break;
		default:
			break;
		}
	}
}
