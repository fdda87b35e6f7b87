using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the arcade basketball mode as a state machine. Each state maps to a handler that
/// FixedUpdate calls every fixed step. A handler does its one-time setup while m_isGameStateChange
/// is true, then clears the flag. So every transition must call SetArcadeGameState and then set the
/// flag back to true.
/// </summary>
public class ArcadeGameCoreScript : MonoBehaviour {
	ArcadeDataManager.GameProperties m_gameProperties;  //shared class in ArcadeDataManager

	//timer speecifics
	const int GAMESTARTING_DURATION = 4;
	const int TIMESUP_DURATION = 3;
	const int BONUSPLAYING_DURATION = 30;

	const int BONUSBALL_MAX_COUNT = 8;
	const int FINAL_LEVEL = 10;
	const int ONE_PT = 1;
	const int TWO_PT = 2;

	const int ALL_BALL_LAYER = 8;
	const int BONUS_STAGE = -1;
	const int STAGE1 = 1;
	const int STAGE2 = 2;
	const int STAGE3 = 3;
	/// <summary>
	/// These flags are ints with 0 meaning TRUE and 1 meaning FALSE. isBonusLevel and isGameAds
	/// must only be compared against these constants, never treated as nonzero-is-true.
	/// </summary>
	const int TRUE = 0;
	const int FALSE = 1;
	

	delegate void OnArcadeImplementation ();

	//Adverts type
	int m_adsType;

	//Hub
	Dictionary<CommonEventDataScript.ArcadeGameState,OnArcadeImplementation> m_arcadeHub;

	//current game state
	CommonEventDataScript.ArcadeGameState m_currentGameState;
	CommonEventDataScript.ArcadeGameState m_lastGameState;

	//Timer Manager Script
	TimerManagerHandlerScript m_timerHandler;

	GameObject m_hippoObject;

	//RingBoard
	GameObject m_boardRingObject;
	Vector3 m_boardRingPos = new Vector3();

	//multiplier
	bool m_isPowerUp;

	//state seperator
	bool m_isGameStateChange;
	bool m_isGamePause;
	bool m_isArcadeBallCreated;

	//Bonus ball
	int m_Index;
	int m_bonusBallCount;
	float m_savedTime;


	//event manager reference
	EventManagerScript m_eventManagerScript;
	EventObjectScript m_event;

	//Arcade game properties
	ArcadeGamePropsScript.LevelProperties m_currGameProperties;

	void Awake(){
		m_eventManagerScript = EventManagerScript.GetInstance();	//gets this script component
		m_timerHandler = (TimerManagerHandlerScript)GetComponent(typeof(TimerManagerHandlerScript));
		//adding event listener
		m_eventManagerScript.AddEventListener(GuiButtonPress);
		m_eventManagerScript.AddEventListener(AddScore);
		m_eventManagerScript.AddEventListener(DestroyBonusBall);

		//instantiate
		m_event = new EventObjectScript();

		//in wait of ArcadeDataManger.cs to LoadArcadeDataManger
		m_gameProperties = new ArcadeDataManager.GameProperties();

	}

	void InitArcadeHub(){
		m_arcadeHub = new Dictionary<CommonEventDataScript.ArcadeGameState, OnArcadeImplementation>();
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.Starting] = GameStarting;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.Playing] = GamePlaying;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.Pause] = GamePause;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.GameOver] = GameOver;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.TimesUp] = TimesUp;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.BonusPlaying] = BonusPlaying;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.BonusFinished] = BonusFinished;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.ArcadeCleared] = ArcadeCleared;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.Advertisements] = Advertisements;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.GameObjectives] = GameObjectives;
		m_arcadeHub[CommonEventDataScript.ArcadeGameState.GameResult] = GameResult;
	}

	void InitArcadeGameMode(){
		//make sure time is on 100% at first stage

		Time.timeScale = 1f;
		// Keeps the physics step proportional to timeScale: 0.02 at full speed and 0 while paused.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;

		SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Advertisements);	//initializing game state
		// Makes the first handler, Advertisements, run its setup on the first fixed step.
		m_isGameStateChange = true;		//to let it perform it function only once
		m_isGamePause = false;

		m_gameProperties.arcadeStage = STAGE1;			//stage 1 is on-going -  hoop moving forward and backward
		m_gameProperties.arcadeLevel = 0;		//level 0 is on-going  - after getting ready message
		m_gameProperties.arcadeCurrentScore = 0;
		m_gameProperties.arcadeReqScore = 0;
		m_gameProperties.arcadeTotalScore = 0;
		m_gameProperties.arcadeStageLastScore = 0;
		m_gameProperties.bonusScore = 0;
		m_gameProperties.isBonusLevel = FALSE;
		m_gameProperties.isGameAds = FALSE;

		//Initialize the ball and velocity vector3 array
		m_gameProperties.ballPosition = new Vector3[6];
		m_gameProperties.ballVelocity = new Vector3[6];
		m_gameProperties.boardRingPosition = new Vector3();

		m_hippoObject = GameObject.FindWithTag("BonusHippo");
		m_boardRingObject = GameObject.FindWithTag("ringBoard");
		// The hippo is only active during bonus rounds. BonusPlaying finds it by tag, and an
		// inactive object is not found.
		m_hippoObject.SetActiveRecursively(false);
		m_boardRingObject.SetActiveRecursively(true);
		m_boardRingPos = m_boardRingObject.transform.position;

		//member for player wait on ads scene
		ArcadeGamePropsScript.isInGameAds = false;
		// 20 sends GoToAds out to the main menu. 10 goes straight to the objectives. RandomAds
		// overwrites this before the player can choose.
		m_adsType = 20;
		//force clear all timer
		ClearAllArcadeTimer();
		
	}//end of ArcadeInit

	// Use this for initialization
	void Start () {

        // Initialisation must run before LoadGame, which replaces m_gameProperties and relies on
        // m_hippoObject, m_boardRingObject and the timer handler being set.
        InitArcadeGameMode();
        InitArcadeHub();

		if (!ArcadeGamePropsScript.isArcadeNewGame) {
			LoadGame();
		}

		DispatchCurrentScore(m_gameProperties.arcadeCurrentScore);

	}

	//Create arcade ball
	void CreateArcadeBalls(){
		if (!m_isArcadeBallCreated) {
			//Create a balls for arcade mode
			GameObject newObject = (GameObject)Instantiate(Resources.Load("prefabs/ArcadeBallsPrefab"));
			Vector3 gameBallsPos = new Vector3(9.32666f,1.353579f,-1.988038f);
			newObject.transform.position = gameBallsPos;
			newObject.tag = "ArcadeBalls";
			m_isArcadeBallCreated = true;
		}
	}

	//Destroy arcade ball
	void DestroyArcadeBalls(){
		Destroy(GameObject.FindWithTag("ArcadeBalls"));
		m_isArcadeBallCreated = false;
	}

	void AddScore(EventObjectScript p_eventData){
		switch (p_eventData.ID) {
		case GameEventScript.EVENT_ADDSCORE:
			if (m_isPowerUp) {
				m_gameProperties.arcadeCurrentScore += TWO_PT;
				m_gameProperties.arcadeTotalScore += TWO_PT;
			} else {
				m_gameProperties.arcadeCurrentScore += ONE_PT;
				m_gameProperties.arcadeTotalScore += ONE_PT;
			}

			DispatchCurrentScore(m_gameProperties.arcadeCurrentScore);
			break;
		case GameEventScript.EVENT_ARCADE_POWERUPS:
			// The payload must be a boxed bool, or the cast throws.
			m_isPowerUp = (bool)p_eventData.data;
			break;
		case GameEventScript.EVENT_ARCADE_ADDBONUSSCORE:
			// Bonus points are kept apart from the current and total scores. During the bonus
			// round they are shown as the current score.
			m_gameProperties.bonusScore += TWO_PT;
			DispatchCurrentScore(m_gameProperties.bonusScore);
			break;
		case GameEventScript.EVENT_CONSECUTIVE_COUNTER:
			m_gameProperties.arcadeConsShot = (int)p_eventData.data;
			break;
		}
	}

	void GuiButtonPress(EventObjectScript p_eventData){
		if(p_eventData.ID == GameEventScript.EVENT_GUI_STATE){
			// The payload must be a boxed int holding a GuiEventArcadeData value.
			CommonEventDataScript.GuiEventArcadeData tempGuiEventArcadeData = (CommonEventDataScript.GuiEventArcadeData)((int)p_eventData.data);
			switch (tempGuiEventArcadeData){
				case CommonEventDataScript.GuiEventArcadeData.Pause: 
					m_isGameStateChange = true;
					SetGameToPause();
					// Pause must come before the save, because it records m_lastGameState while
					// the state is still Playing.
					SaveGame();
					break;
				case CommonEventDataScript.GuiEventArcadeData.Restart: 
					Application.LoadLevel("ArcadeScene"); 
					break;
				case CommonEventDataScript.GuiEventArcadeData.Resume: 
					// If the game was paused, SetGameToResume then replaces this state with the
					// one stored at pause, for example BonusPlaying. Playing only sticks when the
					// game was not paused.
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Playing);
					m_isGameStateChange = true;
					SetGameToResume();
					break;
				case CommonEventDataScript.GuiEventArcadeData.ExitArcade: 
					Camera.main.depth = -3f;
					Destroy(GameObject.Find("Basketball GUI"));
					DestroyArcadeBalls();
					m_timerHandler.ClearAllTimer();
					Application.LoadLevelAsync("MainMenuScene");
					break;

				case CommonEventDataScript.GuiEventArcadeData.GoToAds: 
					if(m_adsType == 20)	{
						//Go to Ads
						ArcadeGamePropsScript.isInGameAds = true;
						// With isGameAds TRUE, SaveGame skips the balls and the timer. LoadGame
						// then resumes at the objectives screen for the next level instead of
						// mid-level.
						m_gameProperties.isGameAds = TRUE;
						SaveGame();
						Camera.main.depth = -3f;
						Destroy(GameObject.Find("Basketball GUI"));

						Application.LoadLevelAsync("MainMenuScene");
					}else if (m_adsType == 10) {
						SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameObjectives);
						m_isGameStateChange = true;
					}
					break;

				case CommonEventDataScript.GuiEventArcadeData.CancelAds: 
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameObjectives);
					m_isGameStateChange = true;
					break;

				case CommonEventDataScript.GuiEventArcadeData.ObjectiveOk:	//When player press ok on game object
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Starting);
					m_isGameStateChange = true;
					break;

				case CommonEventDataScript.GuiEventArcadeData.ResultOk:	//When player press ok on game object
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Advertisements);
					m_isGameStateChange = true;
					break;

				case CommonEventDataScript.GuiEventArcadeData.BonusOk:	//When player press ok on game object

				// Only level 10 of stage 3 ends the arcade. Any other bonus completion starts the
				// next stage at level 0, which GameObjectives advances to 1.
				if(m_gameProperties.arcadeLevel == FINAL_LEVEL && m_gameProperties.arcadeStage == STAGE3){
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.ArcadeCleared);
						m_isGameStateChange = true;
					}
					else {
						m_gameProperties.arcadeCurrentScore = 0;
						m_gameProperties.arcadeLevel = 0;
						m_gameProperties.arcadeStage++;
						DispatchCurrentScore(m_gameProperties.arcadeCurrentScore);

						//To reset bonus score
						m_gameProperties.bonusScore = 0;
						m_hippoObject.SetActiveRecursively(false);
						m_boardRingObject.SetActiveRecursively(true);

						SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Advertisements);
						m_isGameStateChange = true;
					}
					break;
				
			}
		}
		
	}
	
	void DestroyBonusBall(EventObjectScript p_eventData){
		if (p_eventData.ID == GameEventScript.EVENT_DESTROY_BONUSBALL) {
			// Frees a spawn slot, so at most BONUSBALL_MAX_COUNT bonus balls are alive at once.
			m_bonusBallCount--;
		}
		
	}

	/// <summary>
	/// m_event is one shared instance, so ID and data are overwritten on every dispatch. An event
	/// sent without setting data carries whatever the previous dispatch left there.
	/// </summary>
	void SetArcadeGameState(CommonEventDataScript.ArcadeGameState p_gameState){
		m_currentGameState = p_gameState;
		m_event.ID = GameEventScript.EVENT_SET_ARCADE_GAMESTATE;
		m_event.data = m_currentGameState;
		m_eventManagerScript.DispatchEvent(m_event);
	}

	void DispatchCurrentScore(int p_currScore){
		m_event.ID = GameEventScript.EVENT_SET_ARCADE_CURRENTSCR;
		m_event.data = p_currScore;
		m_eventManagerScript.DispatchEvent(m_event);
	}

	void PriceManager(int p_bonusScore){
		// Counts only the points scored since the last payout. Example: total 95 with last payout
		// at 55 gives 40 stage points.
		float currTotalScore = m_gameProperties.arcadeTotalScore - (m_gameProperties.arcadeStageLastScore);
		m_gameProperties.arcadeStageLastScore = m_gameProperties.arcadeTotalScore;
		// Tickets are 30% of bonus plus stage points, rounded. Example: (12 + 40) * 0.3 = 15.6,
		// which rounds to 16.
		float priceTicket = Mathf.Round((p_bonusScore + currTotalScore) * 0.3f);
		
		if(p_bonusScore > 0){
			m_event.ID = GameEventScript.EVENT_UNLOCK_NEW_ITEM;
			m_eventManagerScript.DispatchEvent(m_event);
		}
		
		m_event.ID = GameEventScript.EVENT_SET_TOTALSTAGE_SCORE;
		m_event.data = (int)currTotalScore;
		m_eventManagerScript.DispatchEvent(m_event);
		
		m_event.ID = GameEventScript.EVENT_SET_PRICE_TICKETS;
		m_event.data = (int)priceTicket;
		m_eventManagerScript.DispatchEvent(m_event);
		ItemManagerScript.AddFunds((int)priceTicket);
	}

	void SetGameToPause(){
		// The guard keeps a second pause from overwriting m_lastGameState with Pause.
		if (!m_isGamePause) {
			m_lastGameState = m_currentGameState;
			SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Pause);
			m_isGamePause = true;
			//logic executionlSate
			Time.timeScale = 0;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}

	}

	void SetGameToResume(){
		if (m_isGamePause) {
			SetArcadeGameState(m_lastGameState);
			m_isGamePause = false;
			//logic executionlSate
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
	}

	void SetBoardMovement(){
		if(m_gameProperties.arcadeStage == STAGE2)
		{
			((BoardSideToSideScript)m_boardRingObject.GetComponent(typeof(BoardSideToSideScript))).enabled = true;
			((BoardBackForwardScript)m_boardRingObject.GetComponent(typeof(BoardBackForwardScript))).enabled = false;
		}else if(m_gameProperties.arcadeStage == STAGE3)
		{
			((BoardSideToSideScript)m_boardRingObject.GetComponent(typeof(BoardSideToSideScript))).enabled = false;
			((BoardBackForwardScript)m_boardRingObject.GetComponent(typeof(BoardBackForwardScript))).enabled = true;
			// Stores the board position that was read at scene start.
			m_gameProperties.boardRingPosition = m_boardRingPos;

		}else{
			((BoardSideToSideScript)m_boardRingObject.GetComponent(typeof(BoardSideToSideScript))).enabled = false;
			((BoardBackForwardScript)m_boardRingObject.GetComponent(typeof(BoardBackForwardScript))).enabled = false;
		}
	}

	void BonusBallCreator(){
		// Time is counted in tenths of a second. checkTime < 1 is true only during the first 0.1 s
		// of each 0.8 s window.
		float tempTime = Time.time*10f;
		float checkTime= tempTime % 8f;
		
		// m_savedTime = tempTime + 1 blocks a second spawn inside the same window. Example: at
		// 1.62 s, tempTime is 16.2 and 16.2 % 8 = 0.2, so a ball spawns and m_savedTime becomes
		// 17.2. At 1.64 s, 16.4 is still below 17.2, so nothing spawns.
		if (checkTime < 1 && tempTime > m_savedTime ) {
			
			if (m_bonusBallCount < BONUSBALL_MAX_COUNT ) {
				// The integer range excludes its upper bound, so x runs from 8.80 to 9.89.
				int tempRan = Random.Range(880,990);

				float tempPosX = tempRan*0.01f;
				
				//Create a balls for arcade mode
				GameObject newObject = (GameObject)Instantiate(Resources.Load("prefabs/BonusBallPrefab"));
				Vector3 ballSpawnPos = GameObject.Find("BallSpawnPt").transform.position;
				newObject.transform.position = new Vector3(tempPosX,ballSpawnPos.y,ballSpawnPos.z);
					
				//indexing the bonus ball
				m_Index +=1;
				m_bonusBallCount+=1;
				newObject.name = "BonusBall"+m_Index;
				newObject.tag="BonusBall";
				newObject.layer = ALL_BALL_LAYER;
				newObject.transform.parent = GameObject.Find("BonusBallHolder").transform;
			}
				// The window is consumed even when the cap blocks the spawn.
				m_savedTime = tempTime;
				m_savedTime +=1.0f;
			}
	}

	void ResetBonusBall(){
		//reset
		m_bonusBallCount = 0;
		m_savedTime =0.0f;
	}

	void ClearAllArcadeTimer(){

		// Timer ids: 100 is the start countdown, 200 the level or bonus clock, 300 the times-up
		// delay.
		if (m_timerHandler.IsTimerValid(100)) {
			m_timerHandler.RemoveTimer(100);
		}
		if (m_timerHandler.IsTimerValid(300)) {
			m_timerHandler.RemoveTimer(300);
		}
		if (m_timerHandler.IsTimerValid(200)) {
			m_timerHandler.RemoveTimer(200);
		}
	}

	void SaveGame(){
		//save ball and timer if only playing  and not ads

		if (m_gameProperties.isGameAds == FALSE) {
            if (m_gameProperties.isBonusLevel == FALSE){
				//save ball 
				for(int x = 1; x <= 5; x++){
					// Ball1 to Ball5 must exist here. FindWithTag returns null otherwise, and the
					// access throws.
					GameObject g_tempBall = GameObject.FindWithTag("Ball"+x).gameObject;
					m_gameProperties.ballPosition[x] = g_tempBall.transform.position;
					m_gameProperties.ballVelocity[x] = g_tempBall.transform.rigidbody.velocity;
				}
				m_gameProperties.boardRingPosition = m_boardRingObject.transform.position;
			}
				// Stores what GetState reports for the level clock so LoadGame can recreate timer
				// 200 with it.
				if(m_timerHandler.IsTimerValid(200)){
					m_gameProperties.arcadeTime = m_timerHandler.GetState(200);
				}
			}

		ArcadeDataManager.SaveArcadeData(m_gameProperties);
		
		m_event.ID = GameEventScript.EVENT_SAVE_ARCADE;
		m_eventManagerScript.DispatchEvent(m_event);
		//Status saved equals true --main
		ArcadeDataManager.SetSaveArcadeStatus(true);
	}

	void LoadGame(){
		// The restored record replaces every default set in InitArcadeGameMode.
		m_gameProperties = ArcadeDataManager.RestoreArcadeData();

		//Checks the current stage in arcade mode
		if (m_gameProperties.isBonusLevel == FALSE) {
			//updates the board type
			if (m_gameProperties.isGameAds == FALSE) {
			CreateArcadeBalls();
			((BallControllerScript)GameObject.FindWithTag("ArcadeBalls").GetComponent(typeof(BallControllerScript))).enabled = false;
			for(int x = 1; x <= 5; x++){
				GameObject g_tempBall = GameObject.FindWithTag("Ball"+x).gameObject;
				g_tempBall.transform.position = m_gameProperties.ballPosition[x];
				g_tempBall.transform.rigidbody.isKinematic = true;
				g_tempBall.layer = ALL_BALL_LAYER;
			}
				//resume board movement
				m_boardRingObject.transform.position = m_gameProperties.boardRingPosition;
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Starting);

			} else if (m_gameProperties.isGameAds == TRUE) {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameObjectives);
				// Marks the next countdown as a fresh level instead of a resume.
				ArcadeGamePropsScript.isArcadeNewGame = true;
			}

			DispatchCurrentScore(m_gameProperties.arcadeCurrentScore);
			
			m_event.ID = GameEventScript.EVENT_LOAD_CONS_COUNT;
			m_event.data = m_gameProperties.arcadeConsShot;
			m_eventManagerScript.DispatchEvent(m_event);
			
			m_event.ID = GameEventScript.EVENT_SET_ARCADE_REQSCORE;
			m_event.data = m_gameProperties.arcadeReqScore;
			m_eventManagerScript.DispatchEvent(m_event);
			
			m_event.ID = GameEventScript.EVENT_SET_ARCADE_TIMELIMIT;
			m_event.data = m_gameProperties.arcadeTimeLimit;
			m_eventManagerScript.DispatchEvent(m_event);
		} else if (m_gameProperties.isBonusLevel == TRUE) {
			if(m_gameProperties.isGameAds == FALSE){
				//resume bonus state
				m_hippoObject.SetActiveRecursively(true);
				m_boardRingObject.SetActiveRecursively(false);
				m_hippoObject.animation.Stop();
			}else {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameObjectives);
				ArcadeGamePropsScript.isArcadeNewGame = true;
			}
		}
		
		m_event.ID = GameEventScript.EVENT_SET_ARCADE_STAGE;
		m_event.data = m_gameProperties.arcadeStage;
		m_eventManagerScript.DispatchEvent(m_event);
		
		m_event.ID = GameEventScript.EVENT_SET_ARCADE_CURRENTLVL;
		m_event.data = m_gameProperties.arcadeLevel;
		m_eventManagerScript.DispatchEvent(m_event);

		if(m_gameProperties.isGameAds == FALSE)
		{
			if (m_timerHandler.IsTimerValid(200)) {
				m_timerHandler.RemoveTimer(200);
			}

			// The clock is created but not started. ContinueGamePlaying starts it, and GamePlaying
			// then finds it valid and keeps the restored time instead of the full limit.
			m_timerHandler.SetTimer(200,m_gameProperties.arcadeTime,false);
		}
		// Cleared after restoring, so later saves capture balls and the timer again.
		m_gameProperties.isGameAds = FALSE;

		ArcadeGamePropsScript.isInGameAds = false;
		//Reset back the all Arcade props script variable
	}

	void ContinueGamePlaying(){
		if (m_gameProperties.isBonusLevel == FALSE) {
			//restore ball velocity
			for(int x = 1; x <= 5; x++){
				GameObject ballTemp = GameObject.FindWithTag("Ball"+x).gameObject;
				ballTemp.transform.rigidbody.isKinematic = false;
				ballTemp.transform.rigidbody.velocity = m_gameProperties.ballVelocity[x];
				}
			SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Playing);
			((BallControllerScript)GameObject.FindWithTag("ArcadeBalls").GetComponent(typeof(BallControllerScript))).enabled = true;
		} else {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.BonusPlaying);
		}
		//hippo animation
		m_hippoObject.animation.Play();

		//resume timer
		m_timerHandler.StartTimer(200);

		m_event.ID = GameEventScript.EVENT_LOAD_ARCADE;
		m_eventManagerScript.DispatchEvent(m_event);
	
	}

	int RandomAds(){
		int R_num = 0;
		// Range(1, 11) yields 1 to 10. Values 1 to 4 give type 10 (40%), the rest give type 20.
		if(Random.Range(1, 11) < 5)
		{
			R_num = 10;
		}
		else
		{	
			R_num = 20;
		}
		m_adsType = R_num;
		return R_num;
	}
	//implementation of game state
	void GameStarting(){
		// On set of the game state
		if (m_isGameStateChange) {
			
			if (!m_timerHandler.IsTimerValid(100)) {
			//Set game starting timer
			m_timerHandler.SetTimer(100, GAMESTARTING_DURATION, false);
			//timer started again
			m_timerHandler.StartTimer(100);
			}
			
			m_isGameStateChange = false;
		}

		// GamePlay logic

		//this is to revert back to the previous play point
		if (m_timerHandler.IsTimerEnd(100)) {
			m_timerHandler.RemoveTimer(100);
			//if the game is not from init game (arcade)
			if (!ArcadeGamePropsScript.isArcadeNewGame) {
				//resume the previous level
				ContinueGamePlaying();
				// Only the first countdown after a load resumes. Later countdowns start new
				// levels.
				ArcadeGamePropsScript.isArcadeNewGame = true;
				SetBoardMovement();
			} else {
				//start a new game
				if(m_gameProperties.isBonusLevel==TRUE){
					m_hippoObject.SetActiveRecursively(true);
					m_boardRingObject.SetActiveRecursively(false);
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.BonusPlaying);
				}else {
					SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Playing);
					SetBoardMovement();
				}
			}
			
			m_isGameStateChange = true;
		}
	}

	void GamePlaying(){


		// On set of the game state
		if (m_isGameStateChange) {
			//Game timer is set
			if (!m_timerHandler.IsTimerValid(200)) {
				m_timerHandler.SetTimer(200, m_gameProperties.arcadeTimeLimit, false);
				m_timerHandler.StartTimer(200);
			}

			// Score is displayed in a scaled and animation is made in gui
			// To start the update score calculation for the gui
			DispatchCurrentScore (m_gameProperties.arcadeCurrentScore);

			m_isGameStateChange = false;

			// Create the basket
			CreateArcadeBalls();
		}


		// GamePlay logic
		
		// if the player score less than level required score game over
		// if the player score more than level required score you win
		if (m_timerHandler.IsTimerEnd(200)) {
			m_timerHandler.RemoveTimer(200);
			// Meeting the required score exactly counts as passing.
			if (m_gameProperties.arcadeCurrentScore >= (m_gameProperties.arcadeReqScore)) {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.TimesUp);
			} else {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameOver);
			}
			m_isGameStateChange = true;
			//Destroy the basket
			DestroyArcadeBalls();
		}


	
	}//end of GamePlaying

	void TimesUp(){
		//Endlevel Queue

		// On set of the game state
		if(m_isGameStateChange){
			//game starting over
			m_gameProperties.arcadeCurrentScore = 0;

			//Set game starting to 3 seconds
			if (!m_timerHandler.IsTimerValid(300)) {
				m_timerHandler.SetTimer(300, TIMESUP_DURATION, false);
				//timer started
				m_timerHandler.StartTimer(300);
			}
			
			m_isGameStateChange = false;

		}
		
		
		// GamePlay logic
		
		if (m_timerHandler.IsTimerEnd(300)) {
			m_timerHandler.RemoveTimer(300);
			if (m_gameProperties.isBonusLevel == TRUE) {
				SetArcadeGameState (CommonEventDataScript.ArcadeGameState.BonusFinished);
			} else if(m_gameProperties.isBonusLevel == FALSE){
				SetArcadeGameState (CommonEventDataScript.ArcadeGameState.GameResult);
			}
			m_isGameStateChange = true;
		}
	}

	void BonusPlaying() {
		// On set of the game state
		if(m_isGameStateChange){
			// Timer 200 is shared with GamePlaying. A valid timer means a resumed round, so its
			// remaining time is kept.
			if (!m_timerHandler.IsTimerValid(200)) {
				m_timerHandler.SetTimer(200, BONUSPLAYING_DURATION, false);
				m_timerHandler.StartTimer(200);
			}
			m_isGameStateChange = false;

			DispatchCurrentScore(m_gameProperties.bonusScore);

			//Create a new set of bonus balls, unless resumed from a pause
			if (!GameObject.Find("BonusBallHolder")) {
			GameObject newObject = (GameObject)Instantiate(Resources.Load("prefabs/BonusBallHolderPrefab"));
			newObject.transform.position = GameObject.Find("BallSpawnPt").transform.position;
			// The holder is parented to the hippo, which must already be active for FindWithTag to
			// find it.
			newObject.transform.parent = GameObject.FindWithTag("BonusHippo").transform;
			newObject.name = "BonusBallHolder";
			
			ResetBonusBall();
			}

		}

		//Bonus ball creator
		BonusBallCreator();
		
		
		// GamePlay logic
		
		if (m_timerHandler.IsTimerEnd(200)) {
			m_timerHandler.RemoveTimer(200);
			//destoy any bonus ball
			SetArcadeGameState (CommonEventDataScript.ArcadeGameState.TimesUp);
			m_isGameStateChange = true;
			
			if (GameObject.Find("BonusBallHolder")) {
				// Destroying the holder also removes its child balls. The counter is zeroed here
				// regardless of destroy events.
				Destroy(GameObject.Find("BonusBallHolder"),0f);
			}

			ResetBonusBall();
		}
	}

	void BonusFinished(){
		if (m_isGameStateChange) {
			//give the player a bonus
			int t_tempBonusScore = m_gameProperties.bonusScore;
			//top level - player can bypass the bonus level
			m_gameProperties.isBonusLevel = FALSE;
			PriceManager(t_tempBonusScore);

			m_isGameStateChange = false;
		}

	}
	
	void GamePause(){
		if (m_isGameStateChange) {
			m_isGameStateChange = false;
		}
	}

	void GameOver(){
		//ON set of gamestate
		if(m_isGameStateChange){
			// Marks that there is no save to resume.
			ArcadeDataManager.SetSaveArcadeStatus(false);
			//dispatch total score
			m_event.ID = GameEventScript.EVENT_SET_FINAL_SCORE;
			m_event.data = m_gameProperties.arcadeTotalScore;
			m_eventManagerScript.DispatchEvent(m_event);
			
			m_isGameStateChange = false;
		}
	}

	void ArcadeCleared(){
		if (m_isGameStateChange) {
			ArcadeDataManager.SetSaveArcadeStatus(false);
			//dispatch total score
			m_event.ID = GameEventScript.EVENT_SET_FINAL_SCORE;
			m_event.data = m_gameProperties.arcadeTotalScore;
			m_eventManagerScript.DispatchEvent(m_event);

			
			m_isGameStateChange = false;
		}
	}

	void Advertisements(){
		if (m_isGameStateChange) {
			//generate random advertisement for the player
			
			m_event.ID =GameEventScript.EVENT_SET_ADS_TYPE;
			//data for gui type
			m_event.data = RandomAds();
			m_eventManagerScript.DispatchEvent(m_event);
			
			m_isGameStateChange = false;
		}
	}

	void GameObjectives(){
		if (m_isGameStateChange) {
			//Set up Game objectives for current difficulty
			
			if (m_gameProperties.isBonusLevel == FALSE) {
				//go to the next level
				m_currGameProperties = ArcadeGamePropsScript.GetGameProperties(++m_gameProperties.arcadeLevel, m_gameProperties.arcadeStage);
				//prepare game properties for the next arcade level
				//Important variable need for in game
				m_gameProperties.arcadeReqScore = m_currGameProperties.levelReqScore;
				m_gameProperties.arcadeTimeLimit = m_currGameProperties.levelDuration;
				
				m_event.ID = GameEventScript.EVENT_SET_ARCADE_STAGE;
				m_event.data = m_gameProperties.arcadeStage;
				m_eventManagerScript.DispatchEvent(m_event);
				
				m_event.ID = GameEventScript.EVENT_SET_ARCADE_CURRENTLVL;
				m_event.data = m_gameProperties.arcadeLevel;
				m_eventManagerScript.DispatchEvent(m_event);
				
				m_event.ID = GameEventScript.EVENT_SET_ARCADE_REQSCORE;
				m_event.data = m_gameProperties.arcadeReqScore;
				m_eventManagerScript.DispatchEvent(m_event);
				
				m_event.ID = GameEventScript.EVENT_SET_ARCADE_TIMELIMIT;
				m_event.data = m_gameProperties.arcadeTimeLimit;
				m_eventManagerScript.DispatchEvent(m_event);

				// "\\" is a single backslash, and "00" pads to two digits. Example: stage 1, level
				// 3 gives "1 \ 03".
				ScoreboardTextScript.SetLevelText(m_gameProperties.arcadeStage.ToString() + " \\ " + m_gameProperties.arcadeLevel.ToString("00"));
				ScoreboardTextScript.SetTimeText(m_gameProperties.arcadeTimeLimit.ToString("00"));
				ScoreboardTextScript.SetScoreText("00");
				ScoreboardTextScript.SetGoalText(m_gameProperties.arcadeReqScore.ToString("00"));
			}else if (m_gameProperties.isBonusLevel == TRUE) {


				m_event.ID = GameEventScript.EVENT_SET_ARCADE_CURRENTLVL;
				m_event.data = BONUS_STAGE;//-1
				m_eventManagerScript.DispatchEvent(m_event);
				

				ScoreboardTextScript.SetLevelText("**");
				ScoreboardTextScript.SetTimeText("00");
				ScoreboardTextScript.SetScoreText("**");
				ScoreboardTextScript.SetGoalText("**");
			}
			m_isGameStateChange = false;
		}
	}

	void GameResult(){
		if (m_isGameStateChange) {
			//Display Results
			//goes to bonus level when level is 10
			if (m_gameProperties.arcadeLevel >= FINAL_LEVEL) {
				m_gameProperties.isBonusLevel = TRUE; 
			}
			
			//sent event data to select channel for the game over screen to ready the data
			m_event.ID = GameEventScript.EVENT_SET_ARCADE_TOTALSCR;
			m_event.data = m_gameProperties.arcadeTotalScore;
			m_eventManagerScript.DispatchEvent(m_event);
			
			m_isGameStateChange = false;
		}
	}

	void FixedUpdate(){
		//executes the current state
		m_arcadeHub[m_currentGameState]();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (m_currentGameState == CommonEventDataScript.ArcadeGameState.Playing) {
				m_isGameStateChange = true;
				SetGameToPause();
				//save the arcade state into the player prefs
				SaveGame();
			} else if (m_currentGameState == CommonEventDataScript.ArcadeGameState.Pause) {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.Playing);
				m_isGameStateChange = true;
				SetGameToResume();
			} else if (m_currentGameState == CommonEventDataScript.ArcadeGameState.Advertisements) {
				SetArcadeGameState(CommonEventDataScript.ArcadeGameState.GameObjectives);
				m_isGameStateChange = true;
			}
		}
	}

	void OnApplicationPause(){
		if (m_currentGameState == CommonEventDataScript.ArcadeGameState.Playing) {
			m_isGameStateChange = true;
			SetGameToPause();
			//save the arcade state into the player prefs
			SaveGame();
		}
	}
	
	void OnApplicationFocus(bool p_focus){
		//check if its not a pop up or lock screen
		if (!p_focus && m_currentGameState == CommonEventDataScript.ArcadeGameState.Playing) {
			m_isGameStateChange = true;
			SetGameToPause();
			//save the arcade state into the player prefs
			SaveGame();
		}
	}

	void OnDestroy(){
		//remove the eventListener when this instance is being destroyed
		m_eventManagerScript.RemoveEventListener(GuiButtonPress);
		m_eventManagerScript.RemoveEventListener(AddScore);
		m_eventManagerScript.RemoveEventListener(DestroyBonusBall);
	}
}
