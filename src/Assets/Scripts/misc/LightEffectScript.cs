/*
 * Fades the attached light from the maximum to the minimum intensity by a fixed step each frame.
 * When the minimum is reached it removes this component, leaving the light at the minimum.
 */
using UnityEngine;

public class LightEffectScript : MonoBehaviour {
	private float m_time;
	private float m_lightDiff;
	private float m_increment;
	
	void Start() {
		light.intensity = GameEffectsScript.MAX_INTENSITY;
		m_time 			= 0;
		m_increment 	= Time.deltaTime;
	}
	
	void Update() {
		m_time += m_increment;
		m_lightDiff = GameEffectsScript.MAX_INTENSITY - m_time;
		
		light.intensity = (m_lightDiff < GameEffectsScript.MIN_INTENSITY) ? GameEffectsScript.MIN_INTENSITY : m_lightDiff;
		
		if(light.intensity == GameEffectsScript.MIN_INTENSITY) {
			Destroy(this);
		}
	}
}
