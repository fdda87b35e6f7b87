/*
 * Drives a challenge-mode round on the scene by listening on the shared event manager for GUI
 * button events and gameplay events, keeping the current stack index and game state, and polling
 * timers on the sibling TimerManagerHandlerScript every frame. Handlers and timer checks only set
 * m_currentGameState and raise m_isGameStateChange. Update then starts the stack-one countdown,
 * shows the bird on stacks 2 and 4, and broadcasts the state once as
 * EVENT_SET_CHALLENGE_GAMESTATE. A cleared stack waits STACK_CLEARED_DURATION, then either moves
 * to the next stack or, after the last one, sends EVENT_CHALLENGE_MODE_COMPLETED and returns to
 * stack selection.
 */
using UnityEngine;

public class ChallengeCoreScript : MonoBehaviour
{
	/// <summary>
	/// Zero-based stack indexes, so they can index the StackStruct array that arrives with
	/// EVENT_UPDATE_STACK_LIST.
	/// </summary>
	private const int STACK1 = 0;
	private const int STACK2 = 1;
	private const int STACK3 = 2;
	private const int STACK4 = 3;

	/// <summary>
	/// Ids passed to the timer handler; the stack-one countdown uses the literal id 200 instead.
	/// </summary>
	private const int BIRD_TIMER_ID = 1;
	private const int STACK_CLEARED_TIMER_ID = 2;

	//durations
	private const int BIRD_SLEEP_DURATION = 5;
	private const int STACK_CLEARED_DURATION = 5;
	/// <summary>
	/// Length of the stack-one countdown; when it ends, ChallengeModeTimerCheck switches to
	/// GameOver.
	/// </summary>
	private const int STACK1_DURATION = 60;

	private int currStackNum;
	private CommonEventDataScript.ChallengeGameState m_currentGameState;
	private bool m_isGamePause;
	/// <summary>
	/// Dirty flag read by Update: it is set whenever the state changes, so the new state is
	/// broadcast once on the next frame and then cleared.
	/// </summary>
	private bool m_isGameStateChange;
	/// <summary>
	/// Set by EVENT_CHALLENGE_COMPLETE and cleared by the next stack-list update that clears the
	/// stack, so a finished stack only counts as cleared after a challenge event in this run.
	/// </summary>
	private bool m_isChallengeComplete;


	private EventManagerScript m_eventManagerScript;
	/// <summary>
	/// Reused event whose ID is fixed in Awake; only its data changes before each dispatch.
	/// </summary>
	private EventObjectScript m_setEventCurrGameState;
	/// <summary>
	/// Shared outgoing event whose ID and data are overwritten before every dispatch.
	/// </summary>
	private EventObjectScript m_event;
	private GameObject m_birdObject;
	private TimerManagerHandlerScript m_timerHandler;

	private void Awake(){
		m_eventManagerScript = EventManagerScript.GetInstance();
		m_event = new EventObjectScript();
		// InitChallengeMode runs before the listeners are added, so the timer handler and bird are
		// looked up before any handler can use them.
		InitChallengeMode();
		m_eventManagerScript.AddEventListener(new EventHandler(GuiButtonPress));
		m_eventManagerScript.AddEventListener(new EventHandler(EventHandlerMethod));
		m_setEventCurrGameState = new EventObjectScript();
		m_setEventCurrGameState.ID = GameEventScript.EVENT_SET_CHALLENGE_GAMESTATE;
	}

	private void InitChallengeMode(){
		// Restores normal time and keeps the physics step at 0.02 times the scale, the same
		// formula used by pause and resume.
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		m_timerHandler = GetComponent(typeof(TimerManagerHandlerScript)) as TimerManagerHandlerScript;
		m_birdObject = GameObject.FindWithTag("Bird");
		// The bird stays hidden until Update broadcasts Playing on stack 2 or 4.
		m_birdObject.SetActiveRecursively(false);
		m_currentGameState = CommonEventDataScript.ChallengeGameState.StackSelection;
		m_isGamePause = false;
		// Forces the initial StackSelection state to be broadcast on the first Update.
		m_isGameStateChange = true;
		m_isChallengeComplete = false;
	}

	private void CreateChallengeBalls(){
		// The spawned balls are renamed so DestroyChallengeBalls can find them by name.
		GameObject tempBall = (GameObject)Instantiate(Resources.Load("prefabs/ChallengeBallsPrefab"));
		Vector3 tempPos = new Vector3(9.32666f, 1.353579f, -1.988038f);
		tempBall.transform.position = tempPos;
		tempBall.name = "ChallengeBalls";
	}

	private void DestroyChallengeBalls(){
		GameObject.Destroy(GameObject.Find("ChallengeBalls"));
	}

	private void GuiButtonPress(EventObjectScript p_eventData){
		if(p_eventData.ID == GameEventScript.EVENT_GUI_STATE){
			// Event data is boxed; it is unboxed to int and then cast to the GUI enum.
			CommonEventDataScript.GuiEventChallengeData eventData = (CommonEventDataScript.GuiEventChallengeData)(int)p_eventData.data;
			switch(eventData){
			case CommonEventDataScript.GuiEventChallengeData.Stack1:
				SetCurrentStack(STACK1);
				break;
			case CommonEventDataScript.GuiEventChallengeData.Stack2:
				SetCurrentStack(STACK2);
				break;
			case CommonEventDataScript.GuiEventChallengeData.Stack3:
				SetCurrentStack(STACK3);
				break;
			case CommonEventDataScript.GuiEventChallengeData.Stack4:
				SetCurrentStack(STACK4);
				break;
			case CommonEventDataScript.GuiEventChallengeData.Pause:
				m_currentGameState = CommonEventDataScript.ChallengeGameState.Pause;
				SetGameToPause();
				break;
			case CommonEventDataScript.GuiEventChallengeData.Resume:
				m_currentGameState = CommonEventDataScript.ChallengeGameState.Playing;
				SetGameToResume();
				break;
			case CommonEventDataScript.GuiEventChallengeData.Back:
				// Back cancels this script's three timers and removes the balls before returning
				// to stack selection; SetGameToResume only acts if the game was paused.
				ClearAllTimer();
				DestroyChallengeBalls();
				SetGameToResume();
				m_currentGameState = CommonEventDataScript.ChallengeGameState.StackSelection;
				m_isGameStateChange = true;
				m_birdObject.SetActiveRecursively(false);
				break;
			case CommonEventDataScript.GuiEventChallengeData.Exit:
				// Exit clears every timer on the handler, not only the three ids used here, then
				// starts the async menu load and restores normal time.
				m_timerHandler.ClearAllTimer();
				m_birdObject.SetActiveRecursively(false);
				Camera.main.depth = -3;
				GameObject.Destroy(GameObject.Find("Basketball GUI"));
				Application.LoadLevelAsync("MainMenuScene");
				SetGameToResume();
				break;
			default:
				break;
			}
		}
	}

	private void EventHandlerMethod(EventObjectScript p_eventData){
		switch(p_eventData.ID){
		case GameEventScript.EVENT_BIRD_HIT:
			m_birdObject.SetActiveRecursively(false);
			// Hides the bird and starts a one-shot timer; ChallengeModeTimerCheck shows the bird
			// again when BIRD_SLEEP_DURATION ends.
			m_timerHandler.SetTimer(BIRD_TIMER_ID, BIRD_SLEEP_DURATION, false);
			m_timerHandler.StartTimer(BIRD_TIMER_ID);
			break;
		case GameEventScript.EVENT_CHALLENGE_COMPLETE:
			m_isChallengeComplete = true;
			break;
		case GameEventScript.EVENT_UPDATE_STACK_LIST:
			CommonEventDataScript.StackStruct[] stackList =  (CommonEventDataScript.StackStruct[])p_eventData.data;
			// Acts only when the current stack is marked finished and a challenge-complete event
			// arrived earlier. For example, completing the last of stack 1's three challenges sets
			// isStackFinish before the list is sent.
			if(stackList[currStackNum].isStackFinish && m_isChallengeComplete){
				m_currentGameState = CommonEventDataScript.ChallengeGameState.StackCleared;
					// The validity check keeps repeated list updates from restarting the clear
					// timer.
					if(!m_timerHandler.IsTimerValid(STACK_CLEARED_TIMER_ID)){
						m_timerHandler.SetTimer(STACK_CLEARED_TIMER_ID, STACK_CLEARED_DURATION, false);
						m_timerHandler.StartTimer(STACK_CLEARED_TIMER_ID);
					}
				m_isGameStateChange = true;
				m_isChallengeComplete = false;
			}	
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	private void Update () {
		ChallengeModeTimerCheck();
		
		if(m_isGameStateChange){
			// Starts the stack-one countdown once per run, on a Playing broadcast while no timer
			// 200 exists yet.
			if(currStackNum == STACK1 && m_currentGameState == CommonEventDataScript.ChallengeGameState.Playing && !m_timerHandler.IsTimerValid(200)){
				m_timerHandler.SetTimer(200, STACK1_DURATION, false);
				m_timerHandler.StartTimer(200);
			}
			if (currStackNum == STACK2 || currStackNum == STACK4){
				if(m_currentGameState == CommonEventDataScript.ChallengeGameState.Playing){
					m_birdObject.SetActiveRecursively(true);
				}
			}
			// Broadcast happens after the checks above, and the flag is then cleared so each
			// change is sent only once.
			m_setEventCurrGameState.data = m_currentGameState;
			m_eventManagerScript.DispatchEvent(m_setEventCurrGameState);
			m_isGameStateChange = false;
		}
		
		// On Android the back key toggles between Playing and Pause; it is ignored in other
		// states.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			if(m_currentGameState == CommonEventDataScript.ChallengeGameState.Playing){
				m_currentGameState = CommonEventDataScript.ChallengeGameState.Pause;
				SetGameToPause();
			}else if(m_currentGameState == CommonEventDataScript.ChallengeGameState.Pause){
				m_currentGameState = CommonEventDataScript.ChallengeGameState.Playing;
				SetGameToResume();
			}
		}
	}
	
	private void OnApplicationPause(){
		// Only a game in Playing is paused; other states are left as they are.
		if(m_currentGameState == CommonEventDataScript.ChallengeGameState.Playing){
			m_currentGameState = CommonEventDataScript.ChallengeGameState.Pause;
			SetGameToPause();
		}
	}
	
	private void OnApplicationFocus(bool p_focus){
		if(!p_focus && m_currentGameState == CommonEventDataScript.ChallengeGameState.Playing){
			m_currentGameState = CommonEventDataScript.ChallengeGameState.Pause;
			SetGameToPause();
		}
	}

	/// <summary>
	/// Polls three one-shot timers each frame; each timer is removed once handled, so its end is
	/// acted on a single time.
	/// </summary>
	private void ChallengeModeTimerCheck(){
		
		// Stack-one countdown ran out: the round ends in GameOver, the bird is hidden and the
		// balls are removed.
		if(m_timerHandler.IsTimerValid(200) && m_timerHandler.IsTimerEnd(200)){
			m_currentGameState = CommonEventDataScript.ChallengeGameState.GameOver;
			m_isGameStateChange = true;
			m_birdObject.SetActiveRecursively(false);
			DestroyChallengeBalls();
			m_timerHandler.RemoveTimer(200);
		}
		
		if(m_timerHandler.IsTimerValid(BIRD_TIMER_ID) && m_timerHandler.IsTimerEnd(BIRD_TIMER_ID)){
			m_birdObject.SetActiveRecursively(true);
			m_timerHandler.RemoveTimer(BIRD_TIMER_ID);
		}
		
		if(m_timerHandler.IsTimerValid(STACK_CLEARED_TIMER_ID) && m_timerHandler.IsTimerEnd(STACK_CLEARED_TIMER_ID)){
			DestroyChallengeBalls();
			// Stacks 0 to 2 advance; for example, currStackNum 1 becomes 2 and SetCurrentStack
			// starts that stack. From stack 3 the mode is complete and the index resets to 0.
			if(currStackNum < STACK4){
				SetCurrentStack(currStackNum += 1);
				m_currentGameState = CommonEventDataScript.ChallengeGameState.Playing;
				m_isGameStateChange = true;
			}else{
				m_event.ID = GameEventScript.EVENT_CHALLENGE_MODE_COMPLETED;
				m_eventManagerScript.DispatchEvent(m_event);
				currStackNum = STACK1;
				m_currentGameState = CommonEventDataScript.ChallengeGameState.StackSelection;
				m_isGameStateChange = true;
			}
			m_timerHandler.RemoveTimer(STACK_CLEARED_TIMER_ID);
			// The bird is hidden here; Update shows it again if the new stack is 2 or 4 and
			// Playing.
			m_birdObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Starts a stack by removing old timers, spawning fresh balls and setting Playing. It then
	/// sends EVENT_SET_STACK_NUM, which makes StackManagerScript reset its per-run counters.
	/// </summary>
	private void SetCurrentStack(int p_currentStack){
		ClearAllTimer();
		CreateChallengeBalls();
		currStackNum = p_currentStack;
		m_currentGameState = CommonEventDataScript.ChallengeGameState.Playing;
		m_isGameStateChange = true;
		m_event.ID = GameEventScript.EVENT_SET_STACK_NUM;
		m_event.data = p_currentStack;
		m_eventManagerScript.DispatchEvent(m_event);
	}
	
	private void SetGameToPause(){
		// Guarded by m_isGamePause so repeated pause requests do nothing; a timeScale of 0 also
		// makes fixedDeltaTime 0.
		if(!m_isGamePause){
			Time.timeScale = 0;
			m_isGamePause = true;
			m_isGameStateChange = true;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}
	}
	
	private void SetGameToResume(){
		// Mirror of SetGameToPause: it acts only when paused and restores scale 1 and a 0.02
		// physics step.
		if(m_isGamePause){
			Time.timeScale = 1;
			m_isGamePause = false;
			m_isGameStateChange = true;
			Time.fixedDeltaTime = 0.02F * Time.timeScale;
		}
	}

	/// <summary>
	/// Each timer is checked for validity before it is removed.
	/// </summary>
	private void ClearAllTimer(){
		if(m_timerHandler.IsTimerValid(BIRD_TIMER_ID)){
			m_timerHandler.RemoveTimer(BIRD_TIMER_ID);
		}
		if(m_timerHandler.IsTimerValid(STACK_CLEARED_TIMER_ID)){
			m_timerHandler.RemoveTimer(STACK_CLEARED_TIMER_ID);
		}
		if(m_timerHandler.IsTimerValid(200)){
			m_timerHandler.RemoveTimer(200);
		}
	}
	
	private void OnDestroy(){
		// Removes timers and unregisters both handlers when the object goes away.
		ClearAllTimer();
		m_eventManagerScript.RemoveEventListener(new EventHandler(EventHandlerMethod));
		m_eventManagerScript.RemoveEventListener(new EventHandler(GuiButtonPress));
	}
}
