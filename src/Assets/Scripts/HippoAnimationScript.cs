/*
 * Plays the object's animations at double speed, then at a new random speed about every two
 * seconds.
 */
using UnityEngine;

public class HippoAnimationScript : MonoBehaviour {
    private AnimationState m_animationState;
	
	private float m_savedTime;
	
	void Start () {
	    	
	    foreach (AnimationState state in GetComponent(typeof(Animation)) as Animation) {
	        state.speed = 2.0f;	        
	    }
	}

	void FixedUpdate () {
	    
	    float t = Time.time*10;
	    float intT = t%20;
    	
	    // intT < 1 holds for the first 0.1 s of each 2 s window, and storing t + 1 blocks a second
	    // pick there; speed ranges 1.00 to 2.99.
	    if (intT < 1 && t > m_savedTime) {
	        int intSpeed = Random.Range(100,300);
	        float  speed = intSpeed * 0.01f;
	        
	        	    foreach (AnimationState state in GetComponent(typeof(Animation)) as Animation) {
	        	        state.speed = speed;    
	    	        }
            m_savedTime = t;
            m_savedTime ++;
	    }
	}

}
