/*
 * Queues messages that arrive as EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED and shows them one at a time
 * as a panel that slides in from the left, waits for a timer, then slides back out. Update calls
 * TriggerNotification every frame while the queue is non-empty. The front entry is sized, moved
 * toward x = 0 until it is shown, and once TIMER_ID has ended it is moved back to its start
 * position and dequeued. An empty GameObject holds the panel position that OnGUI draws from.
 */
using UnityEngine;
using System.Collections;

public class MessageNotifierScript : MonoBehaviour
{
	public const int BASE_WIDTH = 320;
	public const int BASE_HEIGHT = 480;
	public const int NOTIF_BASE_WIDTH = 200;
	public const int NOTIF_BASE_HEIGHT = 50;
	public const int NOTIFICATION_DURATION = 2;
	public const int TIMER_ID = 7890771;
	
	private float m_normRatioX;
	private float m_normRatioY;
	
	private float m_notificationWidth;
	private float m_notificationHeight;
	
	private string m_notificationMessage = "dummy";
	private GUISkin m_customGuiSkin;
	
	private GameObject m_tweenObject;
	private Vector3 m_vectorPosition = new Vector3();
	
	private bool m_isNotifierShown;
	/// <summary>
	/// Used as a first-in, first-out queue: entries are appended at the end and removed from index
	/// 0.
	/// </summary>
	private ArrayList m_eventStack = new ArrayList();
	
	private EventManagerScript m_eventManagerScript;
	private TimerManagerHandlerScript m_timerHandler;
	
	private float m_initialXPos;
	private float m_initialYPos;
	
	private float m_showXPos;
	private bool m_isChanged;
	
	void Awake()
	{
		m_eventManagerScript = EventManagerScript.GetInstance();
		m_timerHandler = Camera.main.GetComponent(typeof(TimerManagerHandlerScript)) as TimerManagerHandlerScript;
		
		m_eventManagerScript.AddEventListener(new EventHandler(EventHandlerMethod));
		
		// Clears any timer already registered under TIMER_ID before registering a new one of
		// NOTIFICATION_DURATION.
		m_timerHandler.RemoveTimer(TIMER_ID);
		m_timerHandler.SetTimer(TIMER_ID, NOTIFICATION_DURATION, false);	
	}
	
	void EventHandlerMethod(EventObjectScript p_eventData)
	{
		switch(p_eventData.ID)
		{
			case GameEventScript.EVENT_FEEDBACK_ITEM_MESSAGE_UNLOCKED:
				NotificationObjectScript l_objectData = new NotificationObjectScript();
				// Fields are copied into a new object so that the queued entry does not share the
				// sender's instance.
				NotificationObjectScript l_data = (NotificationObjectScript)p_eventData.data;
				l_objectData.itemName = l_data.itemName;
				l_objectData.message = l_data.message;
				l_objectData.img = l_data.img;
				
				m_eventStack.Add(l_objectData);			
				// Forces a resize on the next frame; this also resizes a message that is already
				// on screen.
				m_isChanged = true;	
				break;
		}
	}
	
	void Start()
	{
		GetDisplayDimensions();
		
		m_tweenObject = new GameObject();
		m_tweenObject.name = "GuiPlaceHolder";
		
		GotoInitialPosition();
		m_customGuiSkin = GuiScript.GetSkin();
	}
	
	void GotoInitialPosition()
	{
		// This overrides the -width start value set in GetDisplayDimensions. On a 320x480 screen
		// the width is 200, so the panel starts at x = -400, y = 200.
		m_initialXPos = -m_notificationWidth * 2;
		m_initialYPos = m_notificationHeight * 4;
		
		m_showXPos = 0;
		
		m_vectorPosition.x = m_initialXPos;
		m_vectorPosition.y = m_initialYPos;
		
		m_tweenObject.transform.position = m_vectorPosition;
	}
	
	void TriggerNotification()
	{
		//cache message for every events triggered and display it
		m_notificationMessage = (m_eventStack[0] as NotificationObjectScript).message;
		if(m_isChanged)
		{
			m_isChanged = false;
			
			int l_msgLength = m_notificationMessage.Length;
			// Worked example at ratio 1: a 20-character message gives width 20*7+20 = 160, height
			// 30, y 90. A 40-character message gives width 200, height 40, y 80.
			m_notificationHeight = 30 * m_normRatioY;
			
			if(l_msgLength > 30)
			{
				m_notificationWidth = NOTIF_BASE_WIDTH * m_normRatioX;
				m_notificationHeight += 10 * m_normRatioY;
				m_vectorPosition.y = m_notificationHeight * 2;
			}
			else
			{
				m_notificationWidth = (l_msgLength * 7) + (20 * m_normRatioX);
				m_vectorPosition.y = m_notificationHeight * 3;
			}
		}
		
		// Called on every frame, including while the panel is hiding; it moves the panel only
		// while m_isNotifierShown is false, so it does not work against MoveToHideMode.
		MoveToShowMode();
		
		//Change notification for every notifications being pushed
		//ex. going to show and wait for the next message before going to hide mode
		//setting is begin after show and deactivate after hidden
		//neccesarry when multiple notifications is on the queue
		if(m_timerHandler.IsTimerValid(TIMER_ID) && m_timerHandler.IsTimerEnd(TIMER_ID))
		{
			MoveToHideMode();	
		}
	}
	
	void MoveToShowMode()
	{
		if(m_vectorPosition.x >= m_showXPos)
		{
			m_vectorPosition.x = m_showXPos;
			
			m_isNotifierShown = true;
			
			if(m_timerHandler.IsTimerValid(TIMER_ID))
			{
				m_timerHandler.StartTimer(TIMER_ID);	
			}
		}
		else if(!m_isNotifierShown)
		{
			// At 4 units per frame, a panel that starts at -400 takes 100 frames to reach 0.
			m_vectorPosition.x += 4 * m_normRatioX;
		}
		
		m_tweenObject.transform.position = m_vectorPosition;
	}
	
	void MoveToHideMode()
	{
		if(m_vectorPosition.x <= m_initialXPos)
		{
			m_vectorPosition.x = m_initialXPos;
			
			m_isNotifierShown = false;
			
			if(m_timerHandler.IsTimerValid(TIMER_ID))
			{
				m_timerHandler.EndTimer(TIMER_ID);
			}
			
			//removing dispatched message that is already shown; the next one is sized anew
			m_eventStack.RemoveAt(0);
			m_isChanged = true;
		}
		else if(m_isNotifierShown)
		{
			m_vectorPosition.x -= 4 * m_normRatioX;
		}
		
		m_tweenObject.transform.position = m_vectorPosition;
	}
	
	void Update()
	{
		if(m_eventStack.Count > 0)
		{
			TriggerNotification();	
		}
	}
	
	void GetDisplayDimensions()
	{
		m_normRatioX = Screen.width / (float)BASE_WIDTH;
		m_normRatioY = Screen.height / (float)BASE_HEIGHT;
		
		m_notificationWidth = NOTIF_BASE_WIDTH * m_normRatioX;
		m_notificationHeight = NOTIF_BASE_HEIGHT * m_normRatioY;
		
		m_initialXPos = -m_notificationWidth;
	}
	
	void OnGUI()
	{
		GUI.skin = m_customGuiSkin;
		
		float l_posX;
		float l_posY;
		
		// The placeholder object has no parent, so localPosition equals its world position; the
		// ratios scale that position again here.
		l_posX = m_normRatioX * m_tweenObject.transform.localPosition.x;
		l_posY = m_normRatioY * m_tweenObject.transform.localPosition.y;
		
		// The background box is drawn first, then the text box over the same rectangle.
		GUI.Box(new Rect(l_posX, l_posY, m_notificationWidth, m_notificationHeight), System.String.Empty, "ObjScreenBg");
		GUI.Box(new Rect(l_posX, l_posY, m_notificationWidth, m_notificationHeight), m_notificationMessage, "labelLeft");
	}
	
	void OnDestroy()
	{
		m_eventManagerScript.RemoveEventListener(new EventHandler(EventHandlerMethod));
	}
} //end of class
