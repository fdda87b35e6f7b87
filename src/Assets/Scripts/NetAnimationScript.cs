/*
 * Sets every animation state on this object's Animation component to play at speed 3 when it
 * starts.
 */
using UnityEngine;

public class NetAnimationScript : MonoBehaviour {
    private AnimationState m_animationState;
	
	void Start () {
		
	    foreach (AnimationState state in GetComponent(typeof(Animation)) as Animation) {
	        state.speed = 3.0f;	        
	    }
	}
}
