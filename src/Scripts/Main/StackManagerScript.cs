/*
 * Tracks challenge progress for the four stacks by listening for collision, score, streak and
 * bird-hit events and keeping per-run counters. Progress persists in PlayerPrefs as a flag per
 * challenge plus a finished total per stack, loaded into the static m_stack array in Start.
 * ChallengeCheck records a completed challenge, saves it the first time, and announces it with
 * EVENT_CHALLENGE_COMPLETE. When a stack's total is reached it also sends EVENT_UNLOCK_REWARD, and
 * it sends the array as EVENT_UPDATE_STACK_LIST, which ChallengeCoreScript uses to detect a
 * cleared stack. EVENT_SET_STACK_NUM resets the per-run counters for a new stack.
 */
using UnityEngine;
using System.Collections.Generic;

public class StackManagerScript : MonoBehaviour {

	/// <summary>
	/// Stack indexes matching those in ChallengeCoreScript; they also index m_stack.
	/// </summary>
	private const int STACK1 = 0;
	private const int STACK2 = 1;
	private const int STACK3 = 2;
	private const int STACK4 = 3;
	//total challenges
	private const int STACK1_MAX_CHALLENGE = 3;
	private const int STACK2_MAX_CHALLENGE = 2;
	private const int STACK3_MAX_CHALLENGE = 2;
	/// <summary>
	/// Each count equals the number of challenge keys added for that stack in InitializeStacks; for
	/// example, stack 4 has four.
	/// </summary>
	private const int STACK4_MAX_CHALLENGE = 4;
	
	//PlayerPrefs key
	private const string S1_TOTAL_FINISHED = "s1_totalfinished";
	private const string S2_TOTAL_FINISHED = "s2_totalfinished";
	private const string S3_TOTAL_FINISHED = "s3_totalfinished";
	private const string S4_TOTAL_FINISHED = "s4_totalfinished";
	
	//constants
	private const int FINISHED = 1;

	private int m_currentStackNum;
	private int m_currScore; //scored count
	/// <summary>
	/// Counts scored shots that touched the board in this run; it is reset only by
	/// InitializeDefault, not per shot.
	/// </summary>
	private int m_bankShotCtr;
	/// <summary>
	/// Counts scored shots that touched neither board nor ring in this run.
	/// </summary>
	private int m_ringLessCtr;
	private int m_hitBirdCtr;
	/// <summary>
	/// Counts completions in this run on a stack already finished, and is compared with
	/// totalChallenges to decide when to resend the stack list.
	/// </summary>
	private int m_challengeFinCtr;
	/// <summary>
	/// Static, so every instance shares it; the index is the stack number, and the totals mirror
	/// the PlayerPrefs values.
	/// </summary>
	private static CommonEventDataScript.StackStruct[] m_stack;
	//dictionary used for checking if all challenges are done
	private Dictionary<string, bool> m_challengeList;

	/// <summary>
	/// Per-shot collision flags set by hit events and cleared when the ball is grounded; they are
	/// read when a score event arrives.
	/// </summary>
	private bool isHitWall;
	private bool isHitBoard;
	private bool isHitRing;
	private EventManagerScript m_eventManagerScript;
	/// <summary>
	/// Shared outgoing event whose ID and data are overwritten before each dispatch.
	/// </summary>
	private EventObjectScript m_event;

	//	just in case want to clear all data on empty stacks :/
	private static string[] m_allChallenges = {
		"s1_challenge_3cons",
		"s1_challenge_5cons",
		"s1_challenge_7cons",
		"s2_challenge_5pts",
		"s2_challenge_hit2birds",
		"s3_challenge_3bshot",
		"s3_challenge_3rless",
		"s4_challenge_1wshot",
		"s4_challenge_hit2birds",
		"s4_challenge_1bshot",
		"s4_challenge_1rless"
	};

	private void Awake(){
		m_eventManagerScript = EventManagerScript.GetInstance();
		m_event = new EventObjectScript();
		// The listener is added in Awake, while the saved data is loaded in Start.
		m_eventManagerScript.AddEventListener(new EventHandler(EventHandlerMethod));
	}

	private void Start(){
		// Order matters here: the stacks must exist before UpdateStackList sends them.
		InitializeDefault();
		initializeColliderChecker();
		InitializeStacks();
		InitializeChallengeList();
		UpdateStackList();
	}

	/// <summary>
	/// Per-run flags that stop a challenge from being checked twice in one run, separate from the
	/// saved flags.
	/// </summary>
	private void InitializeChallengeList(){
		m_challengeFinCtr = 0;
		m_challengeList = new Dictionary<string, bool>();
		m_challengeList.Add("s1_challenge_3cons", false);
		m_challengeList.Add("s1_challenge_5cons", false);
		m_challengeList.Add("s1_challenge_7cons", false);
		m_challengeList.Add("s2_challenge_5pts", false);
		m_challengeList.Add("s2_challenge_hit2birds", false);
		m_challengeList.Add("s3_challenge_3bshot", false);
		m_challengeList.Add("s3_challenge_3rless", false);
		m_challengeList.Add("s4_challenge_hit2birds", false);
		m_challengeList.Add("s4_challenge_1bshot", false);
		m_challengeList.Add("s4_challenge_1rless", false);
		m_challengeList.Add("s4_challenge_1wshot", false);
	}

	private void InitializeDefault(){
		m_currentStackNum = STACK1;
		m_currScore = 0;
		m_bankShotCtr = 0;
		m_ringLessCtr = 0;
		m_hitBirdCtr = 0;	
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved data every stack starts at
	/// zero finished.
	/// </summary>
	private void InitializeStacks(){

		//get totalfinished from PlayerPrefs
		m_stack =  new CommonEventDataScript.StackStruct[]{
			new CommonEventDataScript.StackStruct(){
				// The first entry sets no stackNum, so it keeps the default 0, which equals
				// STACK1.
				totalChallenges = STACK1_MAX_CHALLENGE, 
				totalFinish = PlayerPrefs.GetInt(S1_TOTAL_FINISHED),
				challengeStatus = new Dictionary<string, bool>()
			},
				new CommonEventDataScript.StackStruct(){
				stackNum = STACK2, 
				totalChallenges = STACK2_MAX_CHALLENGE, 
				totalFinish = PlayerPrefs.GetInt(S2_TOTAL_FINISHED),
				challengeStatus = new Dictionary<string, bool>()
			},
				new CommonEventDataScript.StackStruct(){
				stackNum = STACK3, 
				totalChallenges = STACK3_MAX_CHALLENGE, 
				totalFinish = PlayerPrefs.GetInt(S3_TOTAL_FINISHED), 
				challengeStatus = new Dictionary<string, bool>()
			},
				new CommonEventDataScript.StackStruct(){
				stackNum = STACK4, 
				totalChallenges = STACK4_MAX_CHALLENGE, 
				totalFinish = PlayerPrefs.GetInt(S4_TOTAL_FINISHED), 
				challengeStatus = new Dictionary<string, bool>()
			}
		};
		//set stack's isStackFinish flag if needed
		for(int x=0; x < m_stack.Length; x++){
			// A saved total at or above the stack's count marks it finished; for example, an s2
			// total of 2 against 2 challenges.
			if(m_stack[x].totalFinish >= m_stack[x].totalChallenges){
				m_stack[x].isStackFinish = true;
			}
		}

		//set challenge status from PlayerPrefs
		m_stack[STACK1].challengeStatus.Add("s1_challenge_3cons", IsChallengeFinish("s1_challenge_3cons"));
		// Each key's entry is its saved flag, which is true only when the stored int equals
		// FINISHED.
		m_stack[STACK1].challengeStatus.Add("s1_challenge_5cons", IsChallengeFinish("s1_challenge_5cons"));
		m_stack[STACK1].challengeStatus.Add("s1_challenge_7cons", IsChallengeFinish("s1_challenge_7cons"));
		
		m_stack[STACK2].challengeStatus.Add("s2_challenge_5pts", IsChallengeFinish("s2_challenge_5pts"));
		m_stack[STACK2].challengeStatus.Add("s2_challenge_hit2birds", IsChallengeFinish("s2_challenge_hit2birds"));
		
		m_stack[STACK3].challengeStatus.Add("s3_challenge_3bshot", IsChallengeFinish("s3_challenge_3bshot"));
		m_stack[STACK3].challengeStatus.Add("s3_challenge_3rless", IsChallengeFinish("s3_challenge_3rless"));
		
		m_stack[STACK4].challengeStatus.Add("s4_challenge_hit2birds", IsChallengeFinish("s4_challenge_hit2birds"));
		m_stack[STACK4].challengeStatus.Add("s4_challenge_1bshot", IsChallengeFinish("s4_challenge_1bshot"));
		m_stack[STACK4].challengeStatus.Add("s4_challenge_1rless", IsChallengeFinish("s4_challenge_1rless"));
		m_stack[STACK4].challengeStatus.Add("s4_challenge_1wshot", IsChallengeFinish("s4_challenge_1wshot"));
	}

	private void initializeColliderChecker(){
		isHitBoard = false;
		isHitRing = false;
		isHitWall = false;
	}

	private void EventHandlerMethod(EventObjectScript p_eventData){
		switch(p_eventData.ID){
		case GameEventScript.EVENT_SET_STACK_NUM:
			// A new stack run resets counters and per-run flags before the stack number is read
			// from the event data.
			InitializeDefault();
			InitializeChallengeList();
			m_currentStackNum = (int)p_eventData.data;
			break;
		case GameEventScript.EVENT_BALL_GROUNDED:
			initializeColliderChecker();
			break;
		case GameEventScript.EVENT_HIT_WALL:
			isHitWall = true;
			break;
		case GameEventScript.EVENT_HIT_BOARD:
			isHitBoard = true;
			break;
		case GameEventScript.EVENT_HIT_RING:
			isHitRing = true;
			break;
		case GameEventScript.EVENT_BIRD_HIT:
			m_hitBirdCtr++;
			
			// Only exactly the second hit counts; hits 1 and 3 do nothing because the test is
			// equality.
			if(m_hitBirdCtr == 2){
				if(m_currentStackNum == STACK2){
					if(!m_challengeList["s2_challenge_hit2birds"]){
						ChallengeCheck("s2_challenge_hit2birds");
					}
				}else if(m_currentStackNum == STACK4){
					if(!m_challengeList["s4_challenge_hit2birds"]){
						ChallengeCheck("s4_challenge_hit2birds");
					}
				}
			}
			break;
		case GameEventScript.EVENT_CONSECUTIVE_COUNTER:
			// Only streaks of exactly 3, 5 or 7 on stack 1 are checked, and each key is checked at
			// most once per run.
			if(m_currentStackNum == STACK1){
				int tempCons = (int)p_eventData.data;
				switch(tempCons){
				case 3:
					if(!m_challengeList["s1_challenge_3cons"]){
						ChallengeCheck("s1_challenge_3cons");
					}
					break;
				case 5:
					if(!m_challengeList["s1_challenge_5cons"]){
						ChallengeCheck("s1_challenge_5cons");
					}
					break;
				case 7:
					if(!m_challengeList["s1_challenge_7cons"]){
						ChallengeCheck("s1_challenge_7cons");
					}
					break;
				default:
					break;
				}
			}
			break;
		case GameEventScript.EVENT_ADDSCORE:
			// Scores are classified by the collision flags gathered since the ball last grounded.
			// One shot can satisfy several challenges; for example, a wall-and-board shot on stack
			// 4 can complete both the wall and the bank challenges.
			if(isHitWall){
				if(m_currentStackNum == STACK4){   
					if(!m_challengeList["s4_challenge_1wshot"]){
						ChallengeCheck("s4_challenge_1wshot");
					}
				}
			}	

			if(isHitBoard){
				// The bank count rises on every stack, but only stack 3 checks it, and only at
				// exactly 3.
				m_bankShotCtr++;
				if(m_currentStackNum == STACK3){   
					if(!m_challengeList["s3_challenge_3bshot"] && m_bankShotCtr == 3){
						ChallengeCheck("s3_challenge_3bshot");
					}
				}
				if(m_currentStackNum == STACK4){   
					if(!m_challengeList["s4_challenge_1bshot"]){
						ChallengeCheck("s4_challenge_1bshot");
					}
				}
			}

			// A shot that touched neither board nor ring counts as ringless; wall contact does not
			// exclude it.
			if(!isHitBoard && !isHitRing){
				m_ringLessCtr++;
				if(m_currentStackNum == STACK3){   
					if(!m_challengeList["s3_challenge_3rless"] && m_ringLessCtr == 3){
						ChallengeCheck("s3_challenge_3rless");
					}
				}
				if(m_currentStackNum == STACK4){   
					if(!m_challengeList["s4_challenge_1rless"]){
						ChallengeCheck("s4_challenge_1rless");
					}
				}
			}
			// Stack 2 counts every score, and the challenge fires once the count reaches at least
			// 5.
			if(m_currentStackNum == STACK2){
				m_currScore++;
				if(!m_challengeList["s2_challenge_5pts"]){
					if(m_currScore >= 5){
						ChallengeCheck("s2_challenge_5pts");
					}
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Marks the challenge in the per-run list and in the stack's status map. The first completion
	/// ever adds to the stack total, saves both the key and the total, and announces the challenge.
	/// A repeat on an already finished stack is announced again; a repeat on an unfinished stack is
	/// silent.
	/// </summary>
	private void ChallengeCheck(string p_challengeID){
		bool isNewChallengeFin = false;
		m_challengeList[p_challengeID] = true;
		m_stack[m_currentStackNum].challengeStatus[p_challengeID] = true;
		// The ID is set once; each case only fills in data before dispatching.
		m_event.ID = GameEventScript.EVENT_CHALLENGE_COMPLETE;
		switch(p_challengeID){
		case "s1_challenge_3cons":
			if(!IsChallengeFinish(p_challengeID)){
				// Example: with a stack 1 saved total of 1, the first 5-in-a-row makes the total
				// 2, and both the key and S1_TOTAL_FINISHED are written.
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S1_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.ThreeInARow;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s1_challenge_5cons":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S1_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.FiveInARow;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s1_challenge_7cons":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S1_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.SevenInARow;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s2_challenge_5pts":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S2_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.ScoredFivePts;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s2_challenge_hit2birds":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S2_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.HitTwoBirds;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s3_challenge_3bshot":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S3_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.ThreeBankShots;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s3_challenge_3rless":
			if(!IsChallengeFinish("s3_challenge_3rless")){
				m_stack[m_currentStackNum].totalFinish++;
				SaveChallengeData("s3_challenge_3rless", FINISHED);
				SaveChallengeData(S3_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.ThreeRingLessShots;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s4_challenge_1wshot":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S4_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.OneWallShots;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s4_challenge_hit2birds":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S4_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.HitTwoBirds;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s4_challenge_1bshot":
			if(!IsChallengeFinish(p_challengeID)){
				m_stack[m_currentStackNum].totalFinish += 1;
				SaveChallengeData(p_challengeID, FINISHED);
				SaveChallengeData(S4_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.OneBankShot;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		case "s4_challenge_1rless":
			if(!IsChallengeFinish("s4_challenge_1rless")){
				m_stack[m_currentStackNum].totalFinish++;
				SaveChallengeData("s4_challenge_1rless", FINISHED);
				SaveChallengeData(S4_TOTAL_FINISHED, m_stack[m_currentStackNum].totalFinish);
				isNewChallengeFin = true;
			}else if(m_stack[m_currentStackNum].isStackFinish){
				isNewChallengeFin = true;
			}
			
			if(isNewChallengeFin)
			{
				m_event.data = CommonEventDataScript.ChallengeList.OneRinglessShot;
				m_eventManagerScript.DispatchEvent(m_event);
			}
			break;
		default:
			break;
		}
		
		//all challenges done for curr stack
		if(!m_stack[m_currentStackNum].isStackFinish){
			if(m_stack[m_currentStackNum].totalChallenges <= m_stack[m_currentStackNum].totalFinish){
				m_event.ID = GameEventScript.EVENT_UNLOCK_REWARD;
				m_eventManagerScript.DispatchEvent(m_event);
				m_stack[m_currentStackNum].isStackFinish = true;
			}
			// On a stack not yet finished, the list is resent after every check.
			UpdateStackList();
		}else{
			// Replay path: the list is resent only once all of the stack's challenges are done
			// again in this run; for example, on the second of stack 2's two.
			if(m_stack[m_currentStackNum].totalChallenges <= ++m_challengeFinCtr){
				UpdateStackList();
			}
		}
	}

	private void OnDestroy(){
		// Unregisters the handler added in Awake.
		m_eventManagerScript.RemoveEventListener(new EventHandler(EventHandlerMethod));
	}

	private void UpdateStackList(){
		m_event.ID = GameEventScript.EVENT_UPDATE_STACK_LIST;
		// Sends the static array object itself, so listeners see the same array that later checks
		// update.
		m_event.data = m_stack;
		m_eventManagerScript.DispatchEvent(m_event);
	}

	private bool IsChallengeFinish(string p_challenge){
		// A missing key reads as 0, which counts as not finished.
		return PlayerPrefs.GetInt(p_challenge) == FINISHED;
	}
	
	private void SaveChallengeData(string p_challenge, int p_value){
		// Save writes the value to storage immediately rather than waiting for the application to
		// quit.
		PlayerPrefs.SetInt(p_challenge, p_value);
		PlayerPrefs.Save();
	}
	
	private static void ClearAllChallengesData(){
		// Deletes every key in m_allChallenges and the four stack totals, so a later
		// InitializeStacks would load all zeros.
		foreach(string challenge in m_allChallenges){
			PlayerPrefs.DeleteKey(challenge);
		}
		PlayerPrefs.DeleteKey(S1_TOTAL_FINISHED);
		PlayerPrefs.DeleteKey(S2_TOTAL_FINISHED);
		PlayerPrefs.DeleteKey(S3_TOTAL_FINISHED);
		PlayerPrefs.DeleteKey(S4_TOTAL_FINISHED);
	}
}
