/*
 * Spins two child stars in opposite directions every frame and rebuilds the GUI object three
 * seconds after TickShowMenu. TickShowMenu destroys the object named "Basketball GUI" and starts
 * the timer; Update accumulates frame time and, once it reaches 3 s, creates a new one with
 * GuiScript that survives scene loads.
 */
using UnityEngine;

public class LoadingAnimationHandlerScript : MonoBehaviour {
	private Quaternion m_currentQuat1	=	new Quaternion();
	private Quaternion m_currentQuat2	=	new Quaternion();
	private Transform m_outerStar;
	private Transform m_innerStar;
	public bool isEnabled=	false;
	private bool m_doPause				=	false;
	private float m_timerflag			=	0.0f;
	public bool InnerLoader				=	false;
	
	public static string[]	scenes		=	new string[]{
		"ArcadeScene",
	    "MainMenuScene",
	    "ChallengeScene",
	    "PracticeScene"
	};
	
	public static string 	sceneName	=	null;
	
	void Awake() {
		
	}
	
	// Use this for initialization
	void Start () {
		// Update dereferences both children every frame, so the object needs children named Star1
		// and Star2.
		m_outerStar = transform.FindChild("Star1");
		m_innerStar = transform.FindChild("Star2");
	}
	
	// Update is called once per frame
	void Update () {
		m_currentQuat1	=	m_outerStar.transform.rotation;
		m_currentQuat2	=	m_innerStar.transform.rotation;
		
		// A fixed 0.2 degrees per frame about Y, so the spin speed follows the frame rate.
		m_outerStar.transform.rotation = m_currentQuat1 * Quaternion.Euler(0,0.2f,0);
		m_innerStar.transform.rotation = m_currentQuat2 * Quaternion.Euler(0,-0.2f,0);
		
		if (m_doPause) {
			m_timerflag 	+= Time.deltaTime;
			if (m_timerflag >= 3f)
			{
				DontDestroyOnLoad(new GameObject("Basketball GUI", new System.Type[]{typeof(GuiScript)}));
				
				m_timerflag	=	0.0f;
				m_doPause	=	false;
			}
		}
	}
	
	public void TickShowMenu() {
		m_doPause	=	true;
		Destroy(GameObject.Find("Basketball GUI"));
	}
}
