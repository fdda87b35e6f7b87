/*
 * Plays and balances the background music and sound effects for the main menu, arcade, practice
 * and challenge scenes. Awake chooses a setup from the loaded level's build index, attaches
 * AudioSource components to scene objects and reads their volumes and mute flags from PlayerPrefs.
 * Start then plays the looping music, sets the effect volumes again and loads the remaining clips.
 * The sources, clips and flags are static, so other scripts call the public static methods
 * (clicks, ring, mute, volume) without a reference. Game events reach OnReceiveBroadCast, and
 * Update polls the level timer to play the start cue and the heartbeat-and-horn countdown.
 */
using UnityEngine;

public class GameSoundManagerScript : MonoBehaviour 
{
	//AudioClip names
	private const string AUDIO_BGM_MAIN_MENU = "audio/MainPanelSound";
	/// <summary>
	/// Paths passed to Resources.Load, relative to a Resources folder.
	/// </summary>
	private const string AUDIO_BGM_ARCADE = "audio/ArcadeModeSound";
	private const string AUDIO_BGM_CHALLENGE = "audio/ChallengeModeSound";
	private const string AUDIO_BGM_PRACTICE = "";
	
	private const string AUDIO_POWERUP_SPIN = "audio/PowerupFullSound";
	private const string AUDIO_POWERUP_USED = "audio/PowerupUsedSound";
	
	private const string AUDIO_POWERUP_BIG_RING = "audio/BiggerRingPowerupSound";
	private const string AUDIO_POWERUP_SMALL_BALL = "audio/SmallBallSound";
	private const string AUDIO_POWERUP_TELEBALL = "audio/TeleportBallSound";
	private const string AUDIO_POWERUP_SLOW_TIME = "audio/SlowtimeActivatedSound";
	
	private const string AUDIO_START_SOUND = "audio/CountdownStartSound";
	private const string AUDIO_END_SOUND = "audio/TimerLeftSound";
	
	private const string AUDIO_HEARTBEAT_SOUND = "audio/GameoverHeartbeatSound";
	private const string AUDIO_AIRHORN_SOUND = "audio/GameoverAirhornSound";
	
	private const string AUDIO_STREAK_SOUND = "audio/PowerupFireSound";	
	private const string AUDIO_GAMEOVER_SOUND = "audio/GameoverSound";
	private const string AUDIO_CHEER_SOUND = "audio/CheerSound";
	
	private const string AUDIO_BUTTON_CLICK = "audio/ButtonClickSound";
	private const string AUDIO_BUTTON_EQUIP = "audio/EquipSound";
	private const string AUDIO_BUTTON_UNEQUIP = "audio/UnequipSound";
	
	
	//PlayerPrefs names
	private const string	AUDIO_SAVED_SOUND_FX = "game_soundFX";
	/// <summary>
	/// PlayerPrefs keys. The volumes are floats with a default of 1 and the mute flags are ints.
	/// </summary>
	private const string	AUDIO_SAVED_SOUND_BGM = "game_soundBgm";
	
	private const string	AUDIO_SAVED_SOUND_FX_MUTE = "game_soundFXMute";
	private const string	AUDIO_SAVED_SOUND_BGM_MUTE = "game_soundBgmMute";
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 when a mute key has never been saved, so a fresh install is
	/// unmuted.
	/// </summary>
	private const int		MUTE = 1;
		
	
	//Game Level name
	private const int	LEVEL_MAIN_MENU = 1;
	/// <summary>
	/// Compared with Application.loadedLevel, so these are build indexes: main menu 1, practice 2,
	/// arcade 3, challenge 4.
	/// </summary>
	private const int	LEVEL_ARCADE = 3;
	private const int	LEVEL_PRACTICE = 2;
	private const int	LEVEL_CHALLENGE = 4;
	
	/// <summary>
	/// Codes taken by PlaySoundOnScreen to pick the clip for the interface source.
	/// </summary>
	private const int	PLAY_START = 1;
	private const int	PLAY_HORN = 2;
	private const int	PLAY_HEARTBEAT = 3;
	private const int	PLAY_GAMEOVER = 4;
	private const int	PLAY_CHEER = 5;
	
	/// <summary>
	/// Timer state that the last heartbeat was played for, so each state plays only once.
	/// </summary>
	private static int m_ticker;
	
	/// <summary>
	/// Last state read from the countdown timer (id 200). Update lowers it by one on each pass.
	/// </summary>
	private int m_state;
	/// <summary>
	/// m_started arms the start cue; m_ending arms the countdown once that cue has played.
	/// </summary>
	private bool m_started;
	private bool m_ending;
	
	/// <summary>
	/// Static so the static play, mute and volume methods can reach the sources that the current
	/// scene's Awake created.
	/// </summary>
	private static AudioSource	m_bgm;
	private static AudioSource	m_powerSound;		
	private static AudioSource	m_interfaceSound;
	private static AudioSource	m_gameFXSound;
	
	private static AudioSource	m_ringSound;
	private static AudioSource	m_netSound;
	
	private static AudioClip	m_equipSound;
	private static AudioClip	m_unequipSound;
	
	private static AudioClip	m_heartBeat;
	private static AudioClip	m_horn;
	private static AudioClip	m_startSoundClip;
	private static AudioClip	m_gameoverClip;
	private static AudioClip	m_cheerClip;
	
	private static AudioClip	m_streakSound;
	private static AudioClip	m_powerupUsed;
	private static AudioClip	m_powBigRing;
	private static AudioClip	m_powSlow;
	private static AudioClip	m_powSmall;
	private static AudioClip	m_powTele;
	
	private static AudioClip	m_netClip;
	private static AudioClip	m_ringClip;
	
	//Manager event
	private EventManagerScript m_eventInstance;
	
    //Level Timer event
    private TimerManagerHandlerScript m_timerManager;

	/// <summary>
	/// While true, Pause/UnpausePowerupSound and the Playing state act on m_powerSound. It is set
	/// by the start cue and cleared when powerups are enabled, initialised or a bonus is playing.
	/// </summary>
	private static bool m_powerupPaused;
	private static bool m_countdownSoundPaused;
	/// <summary>
	/// True from the frame the countdown timer reports state 5 until the horn plays at state 0.
	/// </summary>
	private static bool m_countdownSoundCheck;
	
	/// <summary>
	/// Latch so the start cue plays once. It is cleared again by the Playing and BonusFinished
	/// states.
	/// </summary>
	private static bool m_startSound;	
	private static bool m_slowedSound;
	private static bool m_slowedSoundPlayed;
	
	/// <summary>
	/// Set by EVENT_LOAD_ARCADE and read by EVENT_INIT_POWERUPS to restore saved powerup progress.
	/// </summary>
	private static bool m_fromContinue;
	
	/// <summary>
	/// Records that a pause interrupted m_gameFXSound, so a GUI Resume restarts it.
	/// </summary>
	private static bool m_gameFxPlaying;
	private static bool m_interfaceFxPlaying;
	
	/// <summary>
	/// Level of the latest Awake. It is static because the static AdjustBgm halves the music only
	/// on the main menu.
	/// </summary>
	private static int m_mode = 0;
	
	void Awake()
	{
		m_eventInstance = EventManagerScript.GetInstance();
		// Paired with RemoveEventListener in OnDestroy.
		m_eventInstance.AddEventListener(OnReceiveBroadCast);
		
		m_fromContinue = false;
		m_slowedSound = false;
		
		// Starts at -1, which no timer state reaches here, so the first heartbeat always plays.
		m_ticker = -1;
		
		m_state = -1;
				
		// Build index 1 gives menu music and click sounds. Index 3 adds the powerup, game-effect
		// and interface sources and the timer. Index 2 adds only a music source. Index 4 gives
		// music and clicks.
		switch(Application.loadedLevel)
		{
		case LEVEL_MAIN_MENU: //main menu background
			{
				m_bgm = Camera.mainCamera.gameObject.AddComponent<AudioSource>();
				m_bgm.audio.clip = Resources.Load( AUDIO_BGM_MAIN_MENU ) as AudioClip;
				// The menu music runs at half the saved level. For example, a saved 0.8 plays at
				// 0.4, and a set mute flag gives 0.
				m_bgm.audio.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_BGM_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_BGM, 1.0f ) * 0.5f;					
				
				m_interfaceSound = new GameObject( "Interface Sounds" ){ transform = { position = Camera.mainCamera.transform.position } }.AddComponent< AudioSource >();
				m_interfaceSound.loop = false;
				m_interfaceSound.playOnAwake = false;						
				m_interfaceSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f ) * 0.5f;	
				
				m_interfaceSound.audio.clip = Resources.Load( AUDIO_BUTTON_CLICK ) as AudioClip;	
				m_equipSound = Resources.Load(AUDIO_BUTTON_EQUIP) as AudioClip;
				m_unequipSound = Resources.Load(AUDIO_BUTTON_UNEQUIP) as AudioClip;
				
				m_mode = LEVEL_MAIN_MENU;
			}
			break;
		case LEVEL_ARCADE: //arcade level background
			{
				m_bgm = GameObject.Find("Floor").AddComponent<AudioSource>();
				m_bgm.audio.clip = Resources.Load( AUDIO_BGM_ARCADE ) as AudioClip;
				m_bgm.audio.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_BGM_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_BGM, 1.0f );
				
				//Powerup formation sound
				GameObject scoreboard = GameObject.Find("Scoreboard");
				m_powerSound = scoreboard.AddComponent<AudioSource>();
				m_powerSound.audio.playOnAwake = false;
				m_powerSound.audio.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f );
				m_powerSound.audio.clip = Resources.Load(AUDIO_POWERUP_SPIN) as AudioClip;
				
				
				//Game type sound
				m_gameFXSound = Camera.mainCamera.gameObject.AddComponent<AudioSource>();	
				m_gameFXSound.loop = false;
				m_gameFXSound.playOnAwake = false;
				
				//Interface sound
				m_interfaceSound = new GameObject( "Interface Sounds" ){ transform = { position = new Vector3(9.315234f, 1.073478f, -3.414525f) } }.AddComponent< AudioSource >();
				m_interfaceSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f )* 0.5f;	
				
				// Only the arcade setup fetches the timer manager, so the checks on it in Update
				// keep the start cue and countdown to arcade.
				m_timerManager = Camera.main.GetComponent(typeof(TimerManagerHandlerScript)) as TimerManagerHandlerScript;
				
				m_countdownSoundCheck = false;
				m_countdownSoundPaused = false;
				
				m_mode = LEVEL_ARCADE;
			}
			break;
		case LEVEL_PRACTICE: //practice level background
			{
				m_bgm = Camera.mainCamera.gameObject.AddComponent<AudioSource>();
				m_mode = LEVEL_PRACTICE;
			}
			break;
		case LEVEL_CHALLENGE: //challenge level background
			{
				m_bgm = GameObject.Find("Floor").AddComponent<AudioSource>();
				m_bgm.audio.clip = Resources.Load( AUDIO_BGM_CHALLENGE ) as AudioClip;
				m_bgm.audio.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_BGM_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_BGM, 1.0f );
		
				m_interfaceSound = new GameObject( "Interface Sounds" ){ transform = { position = Camera.mainCamera.transform.position } }.AddComponent< AudioSource >();
				m_interfaceSound.loop = false;
				m_interfaceSound.playOnAwake = false;						
				m_interfaceSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f ) * 0.5f;	
				
				m_interfaceSound.audio.clip = Resources.Load( AUDIO_BUTTON_CLICK ) as AudioClip;	
				m_mode = LEVEL_CHALLENGE;
			}
			break;
		default:
			break;
		}
		
		//get backboard
        if (m_mode != LEVEL_MAIN_MENU)
        {
            Transform ring = GameObject.Find("Platform").transform.FindChild("RingBoardHolder");
            if (ring != null)
            {
                //assign backboard sound
                Transform holder = ring.FindChild("RingNet").FindChild("Ring").FindChild("Net").FindChild("BoneNetholder");
                m_ringSound = holder.gameObject.AddComponent<AudioSource>();
                m_ringClip = Resources.Load("audio/BackboardSound") as AudioClip;
                m_ringSound.clip = m_ringClip;

                //assign net sound
                holder = ring.FindChild("RingNet").FindChild("Ring").FindChild("checkerTwo");
                m_netSound = holder.gameObject.AddComponent<AudioSource>();
                m_netClip = Resources.Load("audio/NetSwishSound") as AudioClip;
                m_netSound.clip = m_netClip;

                // Both hoop sources use the full saved effects volume, with no halving.
                m_ringSound.volume = m_netSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : GetFXVolume();
            }
        }

		// Every case except default assigns m_bgm, so this line relies on the level being one of
		// the four.
		m_bgm.loop = true;
		
		m_started = true;
		m_ending = false;
		
		EvtarelExt.Ads.DisplayAds();
		// The ad position depends on the scene name: 48 in the three gameplay scenes and 80
		// elsewhere.
		if(Application.loadedLevelName == "ArcadeScene" || Application.loadedLevelName == "ChallengeScene" || Application.loadedLevelName == "PracticeScene")
		{
			EvtarelExt.Ads.ChangeAdsPos(48);
		}
		else
		{
			EvtarelExt.Ads.ChangeAdsPos(80);
		}
		
	}
	
	void Start()
	{
		if( m_bgm != null && m_bgm.audio != null )
		{
			m_bgm.Play(); //playbgm music
		}
			
		// This replaces the half volume set in Awake with the full saved effects volume, while
		// m_gameFXSound gets half.
		if( m_interfaceSound != null )
			m_interfaceSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f );
		
		if( m_gameFXSound != null )
			m_gameFXSound.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f ) * 0.5f;
		

		// Applies the saved music level and mute flag through the same formula as the setters.
		AdjustBgm();

		//Load sounds
		m_heartBeat = Resources.Load( AUDIO_HEARTBEAT_SOUND ) as AudioClip;
		m_horn = Resources.Load( AUDIO_AIRHORN_SOUND ) as AudioClip;
		m_startSoundClip = Resources.Load( AUDIO_START_SOUND ) as AudioClip;
		m_cheerClip = Resources.Load( AUDIO_CHEER_SOUND ) as AudioClip;
		m_gameoverClip = Resources.Load( AUDIO_GAMEOVER_SOUND ) as AudioClip;
		
		m_powerupUsed = Resources.Load( AUDIO_POWERUP_USED ) as AudioClip;
		m_powBigRing = Resources.Load( AUDIO_POWERUP_BIG_RING ) as AudioClip;
		m_powSlow = Resources.Load( AUDIO_POWERUP_SLOW_TIME ) as AudioClip;
		m_powSmall = Resources.Load( AUDIO_POWERUP_SMALL_BALL ) as AudioClip;
		m_powTele = Resources.Load( AUDIO_POWERUP_TELEBALL ) as AudioClip;
	}
	
	void Update()
	{
		//play countdown horn
		if (m_ending && m_timerManager != null && m_timerManager.IsTimerValid(200))
		{
			// The timer is read only while m_state is not 5. Because m_state drops by one at the
			// end of each pass, it is read again on later frames.
			if ( m_state != 5 )
			{
				m_state = m_timerManager.GetState(200);
				if ( m_state == 5 )
				{
					m_countdownSoundCheck = true;
				}
			}
			// Plays a heartbeat each time the timer state changes between 5 and 1. For example,
			// states 5, 5, 4 give heartbeats on the first 5 and on the 4, since m_ticker then
			// equals the current state.
			if(m_countdownSoundCheck && m_ticker != m_state && m_state > 0)
			{
				PlaySoundOnScreen( PLAY_HEARTBEAT );
				m_ticker = m_timerManager.GetState(200);
			}
			else if (m_state == 0 && m_countdownSoundCheck)
			{
				// At state 0 the horn plays once, and clearing m_ending stops further countdown
				// polling.
				m_countdownSoundCheck = false;
				PlaySoundOnScreen( PLAY_HORN );
				m_ending = false;
			}
			m_state--;
		}
			
		// Fires once when the start timer (id 100) becomes valid. It then arms the countdown
		// through m_ending and marks the powerup sound as pausable.
		if(m_started && m_timerManager != null && m_timerManager.IsTimerValid(100) && !m_startSound)
		{
			m_startSound = true;
			PlaySoundOnScreen( PLAY_START );
			m_started = false;
			m_powerupPaused = true;			
			m_ending = true;
		}
	}
	
	/// <summary>
	/// Handles events from the event manager. Data is cast to the enum that matches each event ID.
	/// </summary>
	private void OnReceiveBroadCast( EventObjectScript p_msg )
	{
		switch( p_msg.ID )
		{
		case GameEventScript.EVENT_FEEDBACK_NET_ITEMS:
			// For the net-items feedback, the ads are shown again, but the position is changed
			// only on the main menu.
			EvtarelExt.Ads.DisplayAds();
			if(m_mode == LEVEL_MAIN_MENU)
			{
				if(Application.loadedLevelName == "ArcadeScene" || Application.loadedLevelName == "ChallengeScene" || Application.loadedLevelName == "PracticeScene")
				{
					EvtarelExt.Ads.ChangeAdsPos(48);
				}
				else
				{
					EvtarelExt.Ads.ChangeAdsPos(80);
				}
			}
			break;
		case GameEventScript.EVENT_SET_MAINCORE_STATE:
			EvtarelExt.Ads.DisplayAds();
			break;
		case GameEventScript.EVENT_LOAD_ARCADE:
			// Marks the next EVENT_INIT_POWERUPS as coming from a continued game.
			m_fromContinue = true;
			break;
			
		case GameEventScript.EVENT_SET_PRACTICE_GAMESTATE:
			
			break;
		case GameEventScript.EVENT_SET_ARCADE_GAMESTATE:
			// The event data arrives boxed and is unboxed to int before casting to
			// ArcadeGameState.
			ParseEvents( (CommonEventDataScript.ArcadeGameState)((int)p_msg.data) );
			break;
		case GameEventScript.EVENT_ACTIVATE_POWERUP:
			
			switch( (CommonEventDataScript.PowerUpList)((int)p_msg.data) )
			{
			case CommonEventDataScript.PowerUpList.BiggerRing:			
				PlayRingEnlargedSound();
				break;				
			case CommonEventDataScript.PowerUpList.SlowTime:				
				PlaySlowedTimeSound();			
				m_slowedSound = true;
				break;	
			case CommonEventDataScript.PowerUpList.TeleportBall:				
				break;	
			case CommonEventDataScript.PowerUpList.SmallerBall:							
				PlaySmallBallSound();	
				m_slowedSound = true;
				break;				
			}			
			break;
		case GameEventScript.EVENT_POWERUP_EXPIRED:
			// Clears the flag set by the SlowTime and SmallerBall cases.
			if(m_slowedSound)
			{
				m_slowedSound = false;
			}
			break;
		case GameEventScript.EVENT_ENABLE_POWERUP:
			m_powerupPaused = false; 
			break;			
		case GameEventScript.EVENT_INIT_POWERUPS:
			// playOnce keeps the second Stop from cutting off the used-powerup sound that a
			// continued game just started.
			bool playOnce = false;
			
			if( m_fromContinue )
			{
				//stop all power up sounds
				m_powerSound.Stop();
				
				ArcadeDataManager.PowerUpsProperties powerUpProps = ArcadeDataManager.RestorePowerUpData();
				
				// A continued game whose saved powerup data has isPowerInitFinish nonzero plays
				// the used-powerup sound instead of silence.
				if(powerUpProps.isPowerInitFinish != 0)
				{
					playOnce = true;
					PlayPowerupUsedSound();
				}
			}
			
			if( !playOnce )
			{
				m_powerSound.Stop();
			}
			
			m_powerupPaused = false; 
			break;	
		case GameEventScript.EVENT_GUI_STATE:
			
			// A Resume restarts each sound that the Pause state interrupted: the powerup loop, the
			// game effect and the interface cue.
			if( p_msg.data.Equals( CommonEventDataScript.GuiEventArcadeData.Resume ) )
			{
				if(m_powerupPaused)
					UnpausePowerupSound();
					
				if(m_gameFxPlaying)
				{
					m_gameFxPlaying = false;
					m_gameFXSound.Play();
				}
					
				UnpauseCountdownSound();
			}
			
			break;
			
		case GameEventScript.EVENT_ARCADE_POWERUPS:
				// Data true plays the streak clip through the game-effects source.
				if( (bool)p_msg.data )
				{
					PlayGameSound(m_streakSound);
				}
			
				break;
			
		case GameEventScript.EVENT_ADDSCORE:
			// Each score plays the net swish on the source set up in Awake.
			m_netSound.Play();
			break;
			
		default:
			break;
		}
	}
	
	//Play sound backboard
	public static void PlayRingSound()
	{
		// The static play methods use sources built in Awake, so they can be called once that has
		// run in the current scene.
		m_ringSound.Play();
	}
	
	//Play button click sound
	public static void PlayClickSound()
	{
		m_interfaceSound.Play();
	}
	
	//Play equip sound
	public static void PlayEquipSound()
	{
		m_interfaceSound.PlayOneShot(m_equipSound);
	}
	
	//Play unequip sound
	public static void PlayUnequipSound()
	{
		m_interfaceSound.PlayOneShot(m_unequipSound);
	}
	
	/// <summary>
	/// Reacts to arcade game-state changes sent with EVENT_SET_ARCADE_GAMESTATE.
	/// </summary>
	private void ParseEvents( CommonEventDataScript.ArcadeGameState p_data )
	{
		switch( p_data )
		{
		case CommonEventDataScript.ArcadeGameState.Starting:		
			// The streak clip loads here, so EVENT_ARCADE_POWERUPS plays it only after a Starting
			// state.
			m_streakSound = Resources.Load( AUDIO_STREAK_SOUND ) as AudioClip;
			m_started = true;
			break;
		case CommonEventDataScript.ArcadeGameState.Playing:
			m_startSound = false;
			
			// Restarts the powerup loop if the start cue left it marked as pausable.
			if( m_powerupPaused == true )
			{
				PlayPowerupSound();
			}
			break;
		case CommonEventDataScript.ArcadeGameState.Pause:
			PausePowerupSound();
			PauseCountdownSound();
			
			// Only a game effect that was playing is recorded, so Resume does not replay a
			// finished one.
			if(m_gameFXSound.isPlaying)
			{
				m_gameFxPlaying = true;
				m_gameFXSound.Pause();
			}
					
			break;
		case CommonEventDataScript.ArcadeGameState.GameOver:
			PlaySoundOnScreen( PLAY_GAMEOVER );
			break;
		case CommonEventDataScript.ArcadeGameState.BonusPlaying:
			m_powerupPaused = false;
			break;
		case CommonEventDataScript.ArcadeGameState.BonusFinished:
			m_startSound = false;
			break;
		case CommonEventDataScript.ArcadeGameState.TimesUp:
			PlaySoundOnScreen( PLAY_CHEER );
			break;
		case CommonEventDataScript.ArcadeGameState.GameResult:
			break;
		}
	}
	
	/// <summary>
	/// All five cues share m_interfaceSound, so a new cue cuts off the one playing. A code outside
	/// the five replays the current clip.
	/// </summary>
	private void PlaySoundOnScreen( int p_clipType )
	{				
		switch( p_clipType )
		{
		case PLAY_START:
			m_interfaceSound.clip = m_startSoundClip;
			break;
		case PLAY_CHEER:
			m_interfaceSound.clip = m_cheerClip;
			break;		
		case PLAY_GAMEOVER:
			m_interfaceSound.clip = m_gameoverClip;
			break;
		case PLAY_HORN:
			m_interfaceSound.clip = m_horn;
			break;
		case PLAY_HEARTBEAT:
			m_interfaceSound.clip = m_heartBeat;
			break;
		}
		m_interfaceSound.Play();
	}
	
	private void PlayGameSound( AudioClip p_clip )
	{
		m_gameFXSound.clip = p_clip;
		m_gameFXSound.Play();
	}
	
	private void PlayGameSound( string p_clipName )
	{
		m_gameFXSound.clip = Resources.Load( p_clipName ) as AudioClip;
		m_gameFXSound.Play();
	}	
		
	public static void MuteBGM()
	{ 
		PlayerPrefs.SetInt( AUDIO_SAVED_SOUND_BGM_MUTE, MUTE );
		PlayerPrefs.Save();
		// Only the music source is silenced. The saved level is kept, so UnmuteBGM restores it.
		m_bgm.audio.volume = 0.0f;
	}
	
	public static void UnmuteBGM()
	{	
		PlayerPrefs.SetInt( AUDIO_SAVED_SOUND_BGM_MUTE, 0 );
		PlayerPrefs.Save();
		// Writes the flag before AdjustBgm, which reads it back from PlayerPrefs.
		AdjustBgm();
	}
	
	public static void MuteFX()
	{
		PlayerPrefs.SetInt( AUDIO_SAVED_SOUND_FX_MUTE, MUTE );
		PlayerPrefs.Save();
		AdjustFx();
	}
	
	public static void UnmuteFX()
	{	
		PlayerPrefs.SetInt( AUDIO_SAVED_SOUND_FX_MUTE, 0 );
		PlayerPrefs.Save();
		AdjustFx();
	}		
		
	public static void SetBGMVolume( float p_volume )
	{ 
		PlayerPrefs.SetFloat( AUDIO_SAVED_SOUND_BGM, p_volume );
		PlayerPrefs.Save();
		AdjustBgm();
	}
	
	/// <summary>
	/// Only saves the value. The live sources change when AdjustFx runs through MuteFX or UnmuteFX.
	/// </summary>
	public static void SetFXVolume( float p_volume )
	{
		PlayerPrefs.SetFloat( AUDIO_SAVED_SOUND_FX, p_volume );
		PlayerPrefs.Save();
	}
	
	public static float GetBGMVolume()
	{
		return PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_BGM, 1.0f );
	}
	
	public static float GetFXVolume()
	{
		return PlayerPrefs.GetFloat( AUDIO_SAVED_SOUND_FX, 1.0f );
	}
	
	public static void PlayPowerupSound()
	{
		if(!m_powerSound.isPlaying) m_powerSound.Play();
	}
	
	public static void StopPowerupSound()
	{
		if(m_powerSound.isPlaying) m_powerSound.Stop();
	}
	
	public static void PausePowerupSound()
	{
		// Pauses only while m_powerupPaused is set. UnpausePowerupSound checks the same flag.
		if(m_powerSound.isPlaying && m_powerupPaused)
		{
			m_powerSound.Pause();
		}
	}
	
	public static void UnpausePowerupSound()
	{
		if(!m_powerSound.isPlaying && m_powerupPaused)
		{
			m_powerSound.Play();
		}
	}
	
	public static void PlayPowerupUsedSound()
	{
		m_powerSound.clip = m_powerupUsed;
		m_powerSound.Play();
	}
	
	public static void PlayRingEnlargedSound()
	{
		m_powerSound.clip = m_powBigRing;
		m_powerSound.Play();
	}
	
	public static void PlaySlowedTimeSound()
	{
		m_powerSound.clip = m_powSlow;
		m_powerSound.Play();
	}
	
	public static void PlaySmallBallSound()
	{
		m_powerSound.clip = m_powSmall;
		m_powerSound.Play();
	}
	
	public static void PlayTeleballSound()
	{
		m_powerSound.clip = m_powTele;
		m_powerSound.Play();
	}
	
	public static void PauseCountdownSound()
	{
		// The flag keeps a second pause from happening before UnpauseCountdownSound has cleared
		// it.
		if(m_interfaceSound != null && m_interfaceSound.isPlaying && !m_countdownSoundPaused)
		{
			m_interfaceSound.Pause();
			m_countdownSoundPaused = true;
		}
	}
	
	public static void UnpauseCountdownSound()
	{
		// Resumes only a sound this pair paused, whichever cue the interface source was playing.
		if(m_countdownSoundPaused)
		{
			m_countdownSoundPaused = false;
			m_interfaceSound.Play();
		}
	}
	
	/// <summary>
	/// Music volume is 0 when muted, otherwise the saved level, halved on the main menu. For
	/// example, 0.6 gives 0.3 on the menu and 0.6 in a game.
	/// </summary>
	private static void AdjustBgm() { m_bgm.volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_BGM_MUTE ) == MUTE? 0f : GetBGMVolume() * ( m_mode == LEVEL_MAIN_MENU? 0.5f : 1 ); }
	
	// the effects' sources at the kept volume, as Start sets them; silent while muted
	private static void AdjustFx()
	{
		float t_volume = PlayerPrefs.GetInt( AUDIO_SAVED_SOUND_FX_MUTE ) == MUTE? 0f : GetFXVolume();
		foreach( AudioSource t_source in new AudioSource[] { m_interfaceSound, m_powerSound, m_ringSound, m_netSound } )
		{
			if( t_source != null ) t_source.volume = t_volume;
		}
		// The game-effects source stays at half the level, matching Start.
		if( m_gameFXSound != null ) m_gameFXSound.volume = t_volume * 0.5f;
	}
	
	void OnDestroy() 
	{	
		// These calls remove the AudioSource components only, not the objects that hold them.
		Destroy( m_bgm );		
		Destroy( m_powerSound );
		Destroy( m_interfaceSound );	
		Destroy( m_gameFXSound ); 
		
		// Removing the listener stops the event manager from calling back into this destroyed
		// component.
		m_eventInstance.RemoveEventListener( OnReceiveBroadCast );
	}
}
