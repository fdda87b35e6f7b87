/*
 * Keeps the latest arcade score taken from game events and shares it in a Facebook or Twitter
 * post. Awake registers a handler with the shared event manager, and OnDestroy removes it. The
 * handler writes the score into a static struct, which the static dispatch methods read, so they
 * report whatever score the last live instance recorded.
 */
using UnityEngine;
using EvtarelExt;

public class SocialNetworkManagerScript : MonoBehaviour {
	private const uint	APP_ID 		=	0xF0000000;//constant application id
	private const string FB_MESSAGE	=	"posting Score from Basketball Shootout";
	private const string FB_CAPTION	=	"Can you beat this score?";
	private const string FB_DESC	=	"Basketball Shootout is a very addicting arcade-sport game from Evtarel Games! Get it now and take part in the action!";
	
	private EventManagerScript	m_eventManager;
	
	public struct SocialNetwork {
		public int arcadeScr;
		
		public int arcadeLvl;
	}

	/// <summary>
	/// Static so the static dispatchers can read it without an instance; every instance of this
	/// component shares it.
	/// </summary>
	private static SocialNetwork	m_socialNetworkProps;
	

	// Use this for initialization
	void Awake() {
		m_eventManager	=	EventManagerScript.GetInstance();

		// Reset before listening, because the static values would otherwise carry over from an
		// earlier instance.
		InitSocialNetworkProps();
        m_eventManager.AddEventListener(EventHandlerMethod);
	}
	
	void InitSocialNetworkProps() {
		m_socialNetworkProps.arcadeLvl	=	0;
		m_socialNetworkProps.arcadeScr	=	0;
	}
	
	void EventHandlerMethod(EventObjectScript p_eventData) {
		switch (p_eventData.ID) {
			case GameEventScript.EVENT_SET_ARCADE_TOTALSCR :
			case GameEventScript.EVENT_SET_FINAL_SCORE :
				// Both events write the same field, so whichever arrives last wins; the cast
				// throws if the data is not a boxed int.
				m_socialNetworkProps.arcadeScr	=	(int)p_eventData.data;
				break;
			default:
				break;
		}
	}
	
	public static void FacebookDispatcher(){
		string	FB_MESSAGE	=	"I just scored "+m_socialNetworkProps.arcadeScr+" on Basketball Shootout!";
		
		Social.ShareFacebook(
			FB_MESSAGE, "http://www.facebook.com/BasketballShootout/", 
			FB_CAPTION, FB_DESC, 
			"http://social.example/facebook/images/basketballshootout.png",
			"YOUR_FACEBOOK_APP_ID",
			"http://social.example/facebook/fallbackBasketballShootout.php"
		);
	}
	
	public static void TwitterDispatcher(){
		string	TW_MESSAGE	=	"I just score "+m_socialNetworkProps.arcadeScr+" in a game of Basketball Shootout! Go get the game now and try to beat my score!";
		
		Social.ShareTwitter(TW_MESSAGE);
		// The returned value is only logged here.
		string	retVal	=	WebRequests.GetWebRequestValue(100);
		Debug.Log("CHECK RETURN "+retVal);
	}
	
	void OnDestroy() {
        // Removes the handler added in Awake so the event manager stops calling into a destroyed
        // object.
        m_eventManager.RemoveEventListener(EventHandlerMethod);	
	}
	
}
