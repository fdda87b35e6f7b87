/*
 * Animates the scoreboard's two rows of 26 lights as a chase with four lights on at a time: the
 * current index, plus the index half a lap ahead, in both rows. Update advances the chase by one
 * step in each cycle of just over 0.1 seconds.
 */
using UnityEngine;

public class RunningLightScript : MonoBehaviour {
	private GameObject[,] m_lightArray;
	
	private float m_iterator;
	private int m_lightIndex;
	private int m_lightHalf;
	private bool m_shot;
	
	private void RunningLights() {
		// Example: index 5 gives half 18, so the lights at 4 and 17 are cleared and [0,5], [1,18],
		// [1,5] and [0,18] are lit. When either value wraps to 0, index-1 would be -1, so the
		// first branch clears the lights at 12 and 25 instead.
		m_lightIndex 	= (m_lightIndex + 1) % 26;
		m_lightHalf		= (m_lightIndex + 13) % 26;
		
		if((m_lightIndex == 0) || (m_lightHalf == 0 && m_lightArray[0, 25].activeSelf)) {
			m_lightArray[0, 25].SetActive(false);
			m_lightArray[1, 12].SetActive(false);
			m_lightArray[1, 25].SetActive(false);	
			m_lightArray[0, 12].SetActive(false);
			
			m_lightArray[0, m_lightIndex].SetActive(true);
			m_lightArray[1, m_lightHalf].SetActive(true);
			
			m_lightArray[1, m_lightIndex].SetActive(true);	
			m_lightArray[0, m_lightHalf].SetActive(true);
		} else if((m_lightIndex > 0 && m_lightHalf > 0) && (m_lightIndex < 26)) {
			m_lightArray[0, m_lightIndex-1].SetActive(false);
			m_lightArray[1, m_lightHalf-1].SetActive(false);
			m_lightArray[1, m_lightIndex-1].SetActive(false);	
			m_lightArray[0, m_lightHalf-1].SetActive(false);
				
			m_lightArray[0, m_lightIndex].SetActive(true);
			m_lightArray[1, m_lightHalf].SetActive(true);
				
			m_lightArray[1, m_lightIndex].SetActive(true);	
			m_lightArray[0, m_lightHalf].SetActive(true);	
		}
	}
	
	void OnEnable() {
		m_lightArray 	= ScoreboardScript.GetInstance().lightsArray;
		
		this.m_iterator = this.m_lightIndex = 0;
	}
	
	void Update() {
		this.m_iterator += Time.deltaTime;
		
		// m_shot allows one step once 0.03 s has passed. Nothing more happens until the timer
		// passes 0.1 s and starts the cycle again.
		if(this.m_iterator >= 0.03f && !this.m_shot) {
			this.m_shot = true;
			this.RunningLights();	
		} else {
			if(this.m_iterator > 0.1f) {
				this.m_shot 	= false;
				this.m_iterator = 0;
			}
		}
	}
}
