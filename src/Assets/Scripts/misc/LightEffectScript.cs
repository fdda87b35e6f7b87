using UnityEngine;

public class LightEffectScript : MonoBehaviour {
	private float m_time;
	private float m_lightDiff;
	private float m_increment;
	
	void Start() {
		light.intensity = 1.558442f;
		m_time 			= 0;
		m_increment 	= Time.deltaTime;
	}
	
	void Update() {
		m_time += m_increment;
		m_lightDiff = 1.558442f - m_time;
		
		light.intensity = (m_lightDiff < 0.25f) ? 0.25f : m_lightDiff;
		
		if(light.intensity == 0.25f) {
			Destroy(this);
		}
	}
}
