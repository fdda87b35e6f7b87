/*
 * Blinks the scoreboard lights taken from ScoreboardScript once per whole second. A coroutine
 * lights them, then inverts them half a second later. With alternating false, both rows flash
 * together. With true, the red row leads and the blue row answers. The static flag is shared and
 * reset on enable.
 */
using UnityEngine;
using System.Collections;

public class PatternScript : MonoBehaviour {
	private GameObject[,] m_lightArray;
	
	private bool m_redOn;
	private bool m_blueOn;
	
	private int time;
	
	public static bool alternating = false;
	
	public void SetAlternating(bool p_alternate) {
		alternating = p_alternate;
	}
	
	void OnEnable() {
		this.m_lightArray 	= ScoreboardScript.GetInstance().lightsArray;
		
		alternating 		= false;
	}
	
	void LateUpdate() {
		// Time is truncated to whole seconds, so a new coroutine starts only when that value
		// changes.
		if(this.time != (int)Time.time) {
			StartCoroutine(this.LightRoutine());
			this.time = (int)Time.time;
		}
	}
	
	private void LightUp(bool p_blueOn, bool p_redOn) {
		for(int n = 0; n < 26; n++) {
			// A column is changed only when both rows hold a light. Row 0 follows blue and row 1
			// follows red.
			if(this.m_lightArray[0, n] != null && this.m_lightArray[1, n]) {
				this.m_lightArray[0, n].SetActive(p_blueOn);
				this.m_lightArray[1, n].SetActive(p_redOn);
			}
		}
	}
	
	private IEnumerator LightRoutine() {
		this.m_redOn 	= true;
		this.m_blueOn 	= alternating ? false : this.m_redOn;
		
		LightUp(this.m_blueOn, this.m_redOn);
		
		yield return new WaitForSeconds(0.5f);
		
		LightUp(!this.m_blueOn, !this.m_redOn);
	}
	
	void OnDisable() {
		if(this.m_lightArray != null) {
			// Disabling turns every light off, so none stays lit after a half-finished blink.
			LightUp(false, false);
		}
	}
	
	void OnDestroy() {
		StopAllCoroutines();
	}
}
