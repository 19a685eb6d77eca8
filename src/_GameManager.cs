using UnityEngine;
using System.Collections;
using System.Collections.Generic; // library to use data structures like IList

public class _GameManager : MonoBehaviour
{
	public enum GameMode { GM_TIME_ATTACK, GM_CLASSIC, };
	private const int BALLS_PER_LEVEL = 42;
	private const int BASE_POINTS_PER_LEVEL = 150;
	private const int BASE_COMBOS_PER_LEVEL = 3;

	public int mDifficutlyLevelSuggestedPointCap;
	public int mDifficultyLevelPointCap;

	public float BallLaunchVelocity;

	public float DiscDropTime;

	public float ConnectionDistance;

	public float LevelProgression;

	public float ArcadeMultiplierTime;

	public float mCoreOverloadTranstionIntervals;

	public UIProgressBar CoreBar1;
	public UIProgressBar CoreBar2;
	public GameObject mSparkle1;

	public int mTrialAttempts;

	public GameObject mMultiplierDisplay;

	float[] m_levelSpeeds;

	public enum DIFFICULTY
	{
		EASY = 0,
		HARD = 1
	}
	private DIFFICULTY m_Difficulty;

	public GameObject mOpenFeintManager;

	//Holds all Panels
	public UIBistateInteractivePanel mSuspendedPanel;

	public UIBistateInteractivePanel mQuitPanel;
	public UIBistateInteractivePanel mTimesUpPanel;
	public UIBistateInteractivePanel mPerkPrompt;
	public UIBistateInteractivePanel mTrialPanel;
	public UIBistateInteractivePanel mLockedOutScreen;
	public UIBistateInteractivePanel mPerkCreditPurchaseScreen;
	public UIBistateInteractivePanel mPerkPanel;
	public UIBistateInteractivePanel mPerkTopPanel;
	public UIBistateInteractivePanel mPerkBottomPanel;
	public UIBistateInteractivePanel m_startPanel;
	public UIBistateInteractivePanel m_titlePanel;
	public UIBistateInteractivePanel m_HUDPanel;
	public UIBistateInteractivePanel m_HUD_Bottom;
	public UIBistateInteractivePanel m_splashPanel;
	public UIBistateInteractivePanel m_RightMenuPanel;
	public UIBistateInteractivePanel m_endGamePanel;
	public UIBistateInteractivePanel m_TimerPanel;
	public UIBistateInteractivePanel m_PausePanel;
	public UIBistateInteractivePanel m_TapToStartPanel;
	public UIBistateInteractivePanel m_credits;
	public UIBistateInteractivePanel m_infoPages;
	public UIBistateInteractivePanel m_optionsPanel;
	public UIBistateInteractivePanel m_suggestDifficultyPanel;
	public UIBistateInteractivePanel m_forceDifficultyPanel;


	//Hud texts (timer , score , level )
	public SpriteText m_hudScore;

	public SpriteText m_levelOrTimer;

	public SpriteText m_timer;

	public SpriteText m_pointsDisplay;

	public SpriteText m_finalScore;

	public SpriteText m_timeUpDisplay;

	public SpriteText m_finalLevel;
	// final level achieved when game is over.

	public SpriteText m_HighLevel;
	// highest level achieved by the user (across all playthroughs)
	public SpriteText m_HighScore;
	// highest score achieved bythe user (across all playthroughs)
	public SpriteText m_TrialsLeft;
	// number of arcade trials left


	// UI elements which light up to let the user know when they have run out of free dots.
	public GameObject m_removalDot1;
	public GameObject m_removalDot2;
	public GameObject m_removalDot3;



	public GameObject m_diskPrefab;
	public GameObject m_Bar; // the bar the disks touch to end the game 
	public GameObject m_Floor;

	// the connection line that goes between the two disks
	public GameObject m_connectorSprite;

	// the ball that goes at one end of the connection line 
	// cuase unity is sometimes a big fucking dumb ass about scaling things 
	public GameObject m_connectorBall;

	public GameObject m_ColorInidcator;

	// reference to the pause button so it can be disabled on the tap to start screen.
	public GameObject m_pauseButton;

	// reference to the UI item that blinks when the player draws a bad connection line.
	public GameObject m_BadConnection;

	public int m_poolSize;

	private int m_currentDifficulty;

	// this is the spot where all the disks spawn into the game world , it should be the top of the game board where we want the 
	// disks to start spawning .
	public Transform m_spawnPos;

	// assign textures to our disks
	public Texture a_greenTrail;
	public Texture a_blueTrail;
	public Texture a_pinkTrail;
	public Texture a_purpleTrail;
	public Texture a_orangeTrail;
	public Texture a_yellowTrail;
	public Texture a_hudFont;
	public Texture a_hudFlash;


	public AudioSource m_connectionSound;
	public AudioSource m_destroyComboSound;
	public AudioSource m_detonatorSound;
	public AudioSource m_freezeSound;
	public AudioSource m_gameOverSound;
	public AudioSource m_loadGameSound;
	public AudioSource m_loadPlaySound;
	public AudioSource m_menuCrashSound;
	public AudioSource m_menuCrashSound_panel;
	public AudioSource m_backgroundMusic;
	public AudioSource m_spawnDiskSoundMusic;
	public AudioSource m_badConnectionSound;
	public AudioSource m_clickSound;
	public AudioSource m_growthSound;
	public AudioSource m_NoAccessSound;
	public AudioSource m_CollisionSound;
	public AudioSource m_BridgeSound;
	public AudioSource m_EnterFusion;
	public AudioSource m_Multiplier;
	public AudioSource m_KillDiscFurySound;

	private bool m_toFlash; // flag to make the game flash during the screen-shake effect . 
	public float m_spawnTime; // this is how many seconds it takes for the next disk to spawn . 
	private Vector3[] m_connectorPoints;
	private float m_spawnTimer; // counter for how long between disk launches.
	private float m_levelUpTimer; //counter for how long since last level up
	private bool m_runGame; //on off switch for enabling update events to happen in game.
	public bool m_mouseState; // on off switch for seeing if the user is drawing a line or not.
	private Ray m_ray; // ray used to cast out to disks in the scene 	
	private Ray HUDRay; // ray used to cast out to disks in the scene 	
	private RaycastHit[] HUDHits; // record of things that the ray hits.
	private LayerMask HUDLayer;
	public GameObject m_lastFound; // last disk that was dragged into the connecting line
	private GameObject m_lastSpawned;
	public int m_score;       // score sum .
	private float m_freezeTimer = 0.0f; // how long should the game be frozen for
	private int m_Minutes; // formatting of timer HUD
	private int m_Seconds;
	private int m_MilliSeconds;
	private float m_currentTimeScale;
	private float m_flashTimer ;

	private string m_lastTag;           // the last tag read from a colliding object, used to turn on and off the custom colliders attached to the disk prefabs.
	private bool m_hit;                 // flag for if the last ray cast has hit something , used in scoring calculations . 

	private int m_prefillCounter = 0;   // during tap to start screen, counts the number of disc's that have spawned during prefill.
	private bool m_isPrefilling = false; // flag fo whether the game is in the prefilling state ( at first tap to start ).	

	// double tap flags to handle instant remove feature 
	public float m_doubleTapFrameCounter = 0.0f;
	public float m_RemovalWaitTimer = 0.0f;
	public float m_RemovalHoldTimer = 0.0f;
	public GameObject m_lastDiscTapped;
	private bool m_isPaused;
	public float pointDisplayTimer;
	private float timeUpDisplayTimer;

	// Flag for single disc removal
	public bool m_discWasTappedLastFrame = false;
	public bool m_discWasTappedAgain = false;


	// speed of the game
	private float m_speedModifier;                                      // speed multiplier , the higher the faster the gsem runs .
	private int m_freezeSpawnRate;                                     // the rate at which freeze disks should spawn .
	private int m_spawnSpawnRate;                                      // the rate at which spawn disks should spawn .
	private int m_ballCounter;                                      // counter of how many balls have been spawned since last level up.
	private int m_currentLevel;                                     // the current level of the game .

	public string m_comboColour;                               // the colour that the combo CAN connect to. If null, bombs are being used and its free colour selection


	// dealing with clicks on the user disc drop button
	// limiting the rate of clicks and putting a throttle on the cost of clicking for score
	int numberOfDiscDropPrompts = 0;
	public GameObject m_UserDiskDropButton;
	float UserDiscDropCooldown = 0;

	private float m_bgMusicVolume;
	public bool m_isSoundOn;
	private bool m_isMusicOn;
	private bool m_isTiltOn;
	public bool m_isColourBlindOn;
	public int mNumberOfCombosSwiped;
	public Bank mCreditBank;

	public GameObject mOverloadTrigger1;
	public GameObject mOverloadTrigger2;
	public GameObject mOverloadTrigger3;
	public GameObject mOverloadTrigger4;
	public GameObject mOverloadTrigger5;
	public GameObject mOverloadTrigger6;
	public GameObject mOverloadTrigger7;
	public GameObject mOverloadTrigger8;
	public GameObject mOverloadTrigger9;

	//Sound volumes for modes
	private float m_connectionSoundVolume;
	private float m_destroyComboSoundVolume;
	private float m_detonatorSoundVolume;
	private float m_freezeSoundVolume;
	private float m_gameOverSoundVolume;
	private float m_loadGameSoundVolume;
	private float m_loadPlaySoundVolume;
	private float m_menuCrashSoundVolume;
	private float m_menuCrashSound_panelVolume;
	private float m_spawnDiskSoundMusicVolume;
	private float m_badConnectionSoundVolume;
	private float m_clickSoundVolume;
	private float m_growthSoundVolume;
	private float m_NoAccessSoundVolume;
	private float m_CollisionSoundVolume;
	private int tutorialCount;
	private float m_BridgeSoundVolume;
	private float m_EnterFusionVolume;
	private float m_MultiplierVolume;
	private float m_KillDiscFurySoundVolume;


	GameMode m_currentGameMode;
	Arcade mArcade;

	//Classic Mode

	IList<GameObject> m_ActiveDisks;
	IList<GameObject> m_DisabledDisks;
	IList<GameObject> m_discCombo; // holds all discs in a combo for drawing connections between them .	
	IList<GameObject> m_detonatorList; // list of detonator disks which will detonate in the current combo.
	IList<GameObject> m_spawnDiscChildren; // all the disks that a spawn disk creates.
	IList<GameObject> m_spawnDiscGarbage; // flagged children that need to be cleaned up .
	IList<GameObject> m_connectors; // line connectors .
	IList<GameObject> m_cballs; // connector ball sprites 
	IList<GameObject> m_toDestroyed; // list of everything that is about to be destroyed , mainly used for the animation.
	IList<GameObject> m_garbage; // list of everything destroyed, ready to be pushed back onto the pool.
	public GameObject m_lastBadConnection;                    // holds a reference to the last disk a failed connection was made with, stops us hearing the sound repeatedly .

	public bool m_removeSingleDisc;


	public PackedSprite m_hint;
	public UIStateToggleBtn m_musicToggle;
	public UIStateToggleBtn m_soundToggle;
	public UIStateToggleBtn m_tiltToggle;
	public UIStateToggleBtn m_colourBlindToggle;

	public void CleanUpConnector()
	{
		foreach ( GameObject connector in m_connectors )
		{
			connector.transform.position = new Vector3( -1000f, -1000f, 0f );
			connector.GetComponent<PackedSprite>().SetSize( 0f, 0f );
		}
		foreach ( GameObject ball in m_cballs )
		{
			ball.transform.position = new Vector3( -1000f, -1000f, 0f );
		}
	}

	//Start() function is called before Update() functions when the scene loads
	IEnumerator Start()
	{
		// disable multitouch because its useless.
		Input.multiTouchEnabled = false;
		// A layer mask is a bit set, so layer n is the value 1 << n.
		HUDLayer = 1 << LayerMask.NameToLayer( "UI" );


		PlayTutorial = true;
		isPlayingTutorial = false;
		hasPlayedTute1 = false;
		hasPlayedTute2 = false;
		hasPlayedTute3 = false;

		//Get Session Data

		if ( !PreviewLabs.PlayerPrefs.HasKey( "TrialAttempts" ) )
		{
			mTrialAttempts = 10;
			PreviewLabs.PlayerPrefs.SetInt( "TrialAttempts", mTrialAttempts );
		}
		else
		{
			mTrialAttempts = PreviewLabs.PlayerPrefs.GetInt( "TrialAttempts" );
		}

		PreviewLabs.PlayerPrefs.SetInt( "TrialAttempts", mTrialAttempts );

		// Arcade mode counts as unlocked when the key exists at all, whatever its value.
		if ( !PreviewLabs.PlayerPrefs.HasKey( "ArcadeMode" ) )
		{
			mArcadeUnlocked = false;
		}
		else
		{
			mArcadeUnlocked = true;
			PreviewLabs.PlayerPrefs.SetInt( "ArcadeMode", 1 );
		}

		if ( PreviewLabs.PlayerPrefs.HasKey( "Credits" ) )
		{
			mCreditBank = new Bank( PreviewLabs.PlayerPrefs.GetInt( "Credits" ) );
		}
		else
		{
			mCreditBank = new Bank( 0 );
		}
		PreviewLabs.PlayerPrefs.SetInt( "Credits", mCreditBank.GetCredits() );

		// A one-time credit grant is recorded by the freeCredits key, so it is given only on the
		// first launch.
		if ( !PreviewLabs.PlayerPrefs.HasKey( "freeCredits" ) )
		{
			PreviewLabs.PlayerPrefs.SetBool( "freeCredits", true );
			mCreditBank.AddCredits( 10000 );
		}


		GetComponent<TutorialIndicatorPulse>().SetActive( false );
		mTuteState = TUTORIAL_STATE.TuteEnd;

		if ( !PreviewLabs.PlayerPrefs.HasKey( "Difficulty" ) )
		{
			PreviewLabs.PlayerPrefs.SetInt( "Difficulty", ( int )DIFFICULTY.EASY );
		}

		mArcade = new Arcade();
		mArcade.Init(
			this,
			m_spawnTime,
			BallLaunchVelocity,
			PreviewLabs.PlayerPrefs.GetInt( "Difficulty" ),
			m_ColorInidcator,
			m_spawnPos.position,
			a_orangeTrail,
			a_blueTrail,
			a_yellowTrail,
			a_pinkTrail,
			a_purpleTrail,
			a_greenTrail
			);

		mArcade.mComboTime = ArcadeMultiplierTime;
		mArcade.mCoreOverloadTranstionIntervals = mCoreOverloadTranstionIntervals;
		if ( PreviewLabs.PlayerPrefs.HasKey( "PlayTutorial" ) )
		{
			tutorialCount = PreviewLabs.PlayerPrefs.GetInt( "PlayTutorial" );
		}


		// reset all counters
		UserDiscDropCooldown = 0;
		numberOfDiscDropPrompts = 0;
		mNumberOfCombosSwiped = 0;
		m_lastBadConnection = null;
		// Seeds the random generator from the clock, so the seed varies between runs.
		Random.seed = ( int )System.DateTime.Now.Ticks;
		m_bgMusicVolume = m_backgroundMusic.volume;
		m_lastDiscTapped = null;
		m_comboColour = null;

		//Initialize all game object & function variables to their default values , or null. 
		m_toFlash = false;
		m_isPaused = false;
		// Single disc removal on game launch
		m_removeSingleDisc = false;
		m_score = 0;
		m_discWasTappedLastFrame = false;
		m_discWasTappedAgain = false;
		m_RemovalWaitTimer = 0.0f;
		m_RemovalHoldTimer = 0.0f;
		m_prefillCounter = 0;
		m_isPrefilling = false;
		pointDisplayTimer = 0f;
		timeUpDisplayTimer = 0f;
		m_flashTimer = 0.0f;
		m_doubleTapFrameCounter = 0f;
		m_freezeTimer = 0.0f;
		m_currentTimeScale = 1.0f;
		m_Bar.active = false; // hide the bar , just have it render when the game starts 
		m_freezeSpawnRate = 5; // default freeze disk spawn rate 
		m_spawnSpawnRate = 5; // default spawn-spawn disk spawn rate 
							  // initialize the array to 64 Vectors of zero magnitude , this is the connector draw . 
		m_connectorPoints = new Vector3[ 64 ];
		m_discCombo = new List<GameObject>();
		m_detonatorList = new List<GameObject>();
		m_ActiveDisks = new List<GameObject>();
		m_DisabledDisks = new List<GameObject>();
		m_spawnDiscChildren = new List<GameObject>();
		m_spawnDiscGarbage = new List<GameObject>();
		m_connectors = new List<GameObject>();
		m_cballs = new List<GameObject>();
		m_toDestroyed = new List<GameObject>();
		m_garbage = new List<GameObject>();

		m_speedModifier = 1.0f;
		m_currentLevel = 1;
		m_ballCounter = 0;
		m_finalScore.Text = "000000";
		m_lastTag = null;


		//Classic Object Pool
		m_poolSize = 64; // this can go up if we want a larger pool of disks to rotate through . 
		for ( int i = 0; i < m_poolSize; i++ )
		{
			GameObject newDisk = ( GameObject )Instantiate( m_diskPrefab, m_spawnPos.position, Quaternion.identity );
			newDisk.active = false;
			m_DisabledDisks.Add( newDisk );
			newDisk.tag = "Disk_blue";
			// Layer 9 keeps discs out of the HUD raycast.
			newDisk.layer = 9; // igonore disks on the HUD layer raycast.
			newDisk.GetComponent<SpawnDisk>().a_tag = "";
			newDisk.GetComponent<SpawnDisk>().a_GameManager = transform.gameObject;
			newDisk.GetComponent<Brick>().gameManager = transform.gameObject.GetComponent<_GameManager>();
		}

		for ( int i = 0; i < 64; ++i )
		{
			m_connectors.Add(
				( GameObject )Instantiate( m_connectorSprite, new Vector3( -1000f, -1000f, 0f ), Quaternion.identity )
				);
		}
		for ( int i = 0; i < 64; i++ )
		{
			m_cballs.Add(
				( GameObject )Instantiate( m_connectorBall, new Vector3( -1000f, -1000f, 0f ), Quaternion.identity )
				);
		}



		m_spawnTimer = 0.0f;
		m_levelUpTimer = 0.0f;
		m_runGame = false; // at start menu we are false, at game , we are true . 
		m_mouseState = false;
		m_lastFound = null;
		m_lastSpawned = null;

		//Run main menus and credits bringin , then set game timer and level timer
		m_splashPanel.BringIn();
		// Each panel transition must finish before the next starts. Yielding one frame at a time
		// keeps the coroutine from blocking.
		while ( m_splashPanel.IsTransitioning )
		{
			yield return null;
		}
		m_splashPanel.Dismiss();
		while ( m_splashPanel.IsTransitioning )
		{
			yield return null;
		}
		m_titlePanel.BringIn();
		// Play with a delay measured in samples, so it starts once the panels begin moving.
		m_menuCrashSound.Play( 44100 );
		m_startPanel.BringIn();
		m_RightMenuPanel.BringIn();
		m_menuCrashSound_panel.Play( 110250 );
		m_optionsPanel.BringIn();
		m_removalDot1.GetComponent<PackedSprite>().PlayAnim( 1 ); // brand new dot is green status .
		m_removalDot2.GetComponent<PackedSprite>().PlayAnim( 1 );
		m_removalDot3.GetComponent<PackedSprite>().PlayAnim( 1 );

		//Get a pointer for the sound sources
		m_NoAccessSoundVolume = m_NoAccessSound.volume;
		m_connectionSoundVolume = m_connectionSound.volume;
		m_destroyComboSoundVolume = m_destroyComboSound.volume;
		m_detonatorSoundVolume = m_detonatorSound.volume;
		m_freezeSoundVolume = m_freezeSound.volume;
		m_gameOverSoundVolume = m_gameOverSound.volume;
		m_loadGameSoundVolume = m_loadGameSound.volume;
		m_loadPlaySoundVolume = m_loadPlaySound.volume;
		m_menuCrashSoundVolume = m_menuCrashSound.volume;
		m_menuCrashSound_panelVolume = m_menuCrashSound_panel.volume;
		m_spawnDiskSoundMusicVolume = m_spawnDiskSoundMusic.volume;
		m_badConnectionSoundVolume = m_badConnectionSound.volume;
		m_clickSoundVolume = m_clickSound.volume;
		m_growthSoundVolume = m_growthSound.volume;
		m_CollisionSoundVolume = m_CollisionSound.volume;
		m_BridgeSoundVolume = m_BridgeSound.volume;
		m_EnterFusionVolume = m_EnterFusion.volume;
		m_MultiplierVolume = m_Multiplier.volume;
		m_KillDiscFurySoundVolume = m_KillDiscFurySound.volume;

		//Load session
		Load();
		if ( m_isMusicOn )
		{
			m_backgroundMusic.Play();
		}
		if ( m_isSoundOn )
		{
			m_loadGameSound.Play();
		}

		PreviewLabs.PlayerPrefs.Flush();

	}

	void OnApplicationPause( bool mIsPausing )
	{
		if ( mIsPausing )
		{
			// When the app is suspended, the game pauses and the music is turned off through the
			// same flags the toggle uses.
			if ( m_runGame && !m_isPaused )
			{
				Pause();
			}
			mSuspendedPanel.BringIn();
			if ( m_isMusicOn )
			{
				m_musicToggle.SetState( 1 );
				m_isMusicOn = false;
				m_backgroundMusic.volume = 0f;
			}
		}
	}

	void FixedUpdate()
	{
		// Escape, the back key on some platforms, pauses a running game. Otherwise it asks whether
		// to quit.
		if ( Input.GetKeyDown( KeyCode.Escape ) )
		{
			if ( m_runGame )
			{
				Pause();
			}
			else
			{
				mQuitPanel.BringIn();
			}
		}

		if ( !isPlayingTutorial )
		{
			//Game is being played
			if ( m_runGame )
			{
				//Some classic mode disks return to disabled array, need to move them over
				foreach ( GameObject _actDisk in m_ActiveDisks )
				{
					if ( m_DisabledDisks.Contains( _actDisk ) )
					{
						m_DisabledDisks.Remove( _actDisk );
					}
				}
				//Remove a direct touch and hold tap
				UserDiscDropCooldown += Time.deltaTime;
				if ( m_discWasTappedLastFrame )
				{
					m_doubleTapFrameCounter += Time.deltaTime;
				}
				else
				{
					m_doubleTapFrameCounter = 0;
				}
				// The double-tap window is half a second scaled by the time scale, so it stays
				// about the same length in real time as the game speeds up.
				if ( m_doubleTapFrameCounter >= 0.5f * Time.timeScale )
				{
					m_doubleTapFrameCounter = 0;
					m_discWasTappedLastFrame = false;
				}
				//If game not paused
				if ( !m_isPaused )
				{
					FadeBgMusicIn();


					//Game runs in two modes
					//Classic mode is a beg for more before you die and dumps you into some endless mode
					//Time Attack mode has you play to a time.
					if ( m_currentGameMode == GameMode.GM_CLASSIC )
					{
						ClassicMode();
					}
					else if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
					{
						mArcade.Swipe( m_discCombo, m_ActiveDisks, m_toDestroyed );
						if ( !mArcade.mIsInPerkSelection )
						{
							mArcade.Spawn( m_DisabledDisks, m_ActiveDisks );
						}
						mArcade.Update( Time.deltaTime );
					}
					AnimateDeath();
					pointDisplayTimer -= Time.deltaTime;
					if ( pointDisplayTimer <= 0f )
					{
						pointDisplayTimer = 0f;
						m_pointsDisplay.Text = "";
					}
				}
				else
				{
					FadeBgMusicOut();
				}
			}
		}
		else if ( isPlayingTutorial )
		{
			RunTutorial();
		}
		// The arcade button and the end-panel variant follow the current mode on every physics
		// step.
		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			m_HUDPanel.transform.FindChild( "FuryModeButton" ).gameObject.active = false;
			m_HUDPanel.transform.FindChild( "FuryModeButton" ).renderer.enabled = false;

			m_endGamePanel.transform.FindChild( "Classic" ).gameObject.SetActiveRecursively( true );
			m_endGamePanel.transform.FindChild( "Arcade" ).gameObject.SetActiveRecursively( false );
		}
		else
		{
			m_HUDPanel.transform.FindChild( "FuryModeButton" ).gameObject.active = true;
			m_HUDPanel.transform.FindChild( "FuryModeButton" ).renderer.enabled = true;
			m_endGamePanel.transform.FindChild( "Classic" ).gameObject.SetActiveRecursively( false );
			m_endGamePanel.transform.FindChild( "Arcade" ).gameObject.SetActiveRecursively( true );
		}
	}

	//Spawn the disks
	public void Spawn()
	{

		// take the spawnm timer and add delta time to it  .
		m_spawnTimer += Time.deltaTime;
		if ( m_spawnTimer >= m_spawnTime )
		{
			m_spawnTimer = m_spawnTimer - m_spawnTime;

			// access the pool 
			// change the position of the disk to the faller point 
			// instantiate it with a gravity force to push it downheld_right

			//Disable any disks which ended up in the enabled part of the list
			int i = 0;
			// Discs can be listed as both active and disabled. Before taking a disc from the front
			// of the pool, drop pool entries that are already active. Without this, one disc could
			// be spawned twice.
			while ( m_ActiveDisks.Contains( m_DisabledDisks[ i ] ) )
			{
				m_DisabledDisks.Remove( m_DisabledDisks[ i ] );
				if ( i >= m_DisabledDisks.Count )
				{
					break;
				}
			}

			//randomize color
			int type = Random.Range( 0, 28 );
			bool special = false;
			if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
			{
				mArcade.Spawn( m_DisabledDisks, m_ActiveDisks );
			}
			else if ( m_currentGameMode == GameMode.GM_CLASSIC )
			{
				// Takes the first pooled disc and assumes the pool is not empty. The pool holds
				// m_poolSize discs created in Start.
				GameObject currentDisk = m_DisabledDisks[ 0 ];
				currentDisk.transform.position = m_spawnPos.position;
				currentDisk.rigidbody.position = m_spawnPos.position;
				currentDisk.rigidbody.collider.enabled = true;
				currentDisk.rigidbody.useGravity = true;
				m_ActiveDisks.Add( currentDisk );
				m_DisabledDisks.Remove( currentDisk );

				/////////// CLASSIC DISK SPAWNING //////////////

				type = Random.Range( 0, 37 );
				//If Normal mode or a difficulty influence trigger has been
				//hit than spawn the special disks
				if ( PreviewLabs.PlayerPrefs.GetInt( "Difficulty" ) == ( int )DIFFICULTY.HARD || m_score >= mDifficultyLevelPointCap )
				{
					if ( type < 31 )
					{
						special = false;
						// Levels 6-9 reroll 0..30, which adds orange (27-30). Level 10 and above
						// rerolls 0..36, which also adds red (33-36). Below level 6 the reroll is
						// 0..26: four colours plus the detonator, growth and brick values 24-26.
						if ( m_currentLevel >= 6 && m_currentLevel < 10 )
						{
							//Diabled Ice Disk spawn rate for 4 levels
							type = Random.Range( 0, 31 );
						}
						else if ( m_currentLevel >= 10 )
						{
							//Disable Ice and Bomb disk spawn rate for 5 levels
							type = Random.Range( 0, 37 );
						}
						else
						{
							type = Random.Range( 0, 27 );
						}
					}
					else
					{
						special = true;
					}
				}
				else if ( PreviewLabs.PlayerPrefs.GetInt( "Difficulty" ) == ( int )DIFFICULTY.EASY )
				{
					//Normal mode Normal disks
					if ( type < 31 )
					{
						special = false;
						// Easy mode always rerolls 0..26, so orange and red never appear through
						// this path.
						type = Random.Range( 0, 27 );
					}
					else
					{
						special = true;
					}
				}

				if ( m_isPrefilling )
				{
					m_prefillCounter++;
					// Prefill draws only from 0..23, which is the four basic colours, and forces
					// special off so the opening board has no special discs.
					type = Random.Range( 0, 24 ); //first 24 for normal disks only 
					special = false;

				}
				else if ( m_runGame )
				{
					m_ballCounter++;
				}

				// switch the disk prefab for a colour , chance spawn blues 
				int spriteAnimState = 0, coloursSpriteAnimState = 0;
				Texture disklight = a_orangeTrail;

				if ( !special )
				{
					if ( type >= 0 && type <= 5 )
					{
						currentDisk.tag = "Disk_yellow";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_yellow";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 21;
						}
						else
						{
							spriteAnimState = 9;
						}
						coloursSpriteAnimState = 5;
						disklight = a_yellowTrail;
					}
					else if ( type > 5 && type <= 11 )
					{
						currentDisk.tag = "Disk_blue";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 17;
						}
						else
						{
							spriteAnimState = 0;
						}

						coloursSpriteAnimState = 0;
						disklight = a_blueTrail;
					}
					else if ( type > 11 && type <= 17 )
					{
						currentDisk.tag = "Disk_green";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_green";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 19;
						}
						else
						{
							spriteAnimState = 2;
						}
						coloursSpriteAnimState = 1;
						disklight = a_greenTrail;
					}
					else if ( type > 17 && type <= 23 )
					{
						currentDisk.tag = "Disk_purple";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_purple";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 20;
						}
						else
						{
							spriteAnimState = 3;
						}

						coloursSpriteAnimState = 3;
						disklight = a_pinkTrail;
					}
					else if ( type == 24 ) //detonate disk
					{
						currentDisk.tag = "Disk_detonator";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_detonator";
						spriteAnimState = 7;
						coloursSpriteAnimState = 4;
						disklight = a_pinkTrail;
					}
					else if ( type == 25 ) //Growth disk
					{
						currentDisk.tag = "Disk_growth";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_growth";
						spriteAnimState = 4;
						coloursSpriteAnimState = 4;
						disklight = a_pinkTrail;
					}
					else if ( type == 26 ) //Brick disk
					{
						currentDisk.tag = "Disk_brick";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_brick";
						spriteAnimState = 10;
						coloursSpriteAnimState = 4;
						disklight = a_pinkTrail;
					}
					else if ( type >= 27 && type <= 32 )
					{
						currentDisk.tag = "Disk_orange";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_orange";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 18;
						}
						else
						{ spriteAnimState = 1; }

						coloursSpriteAnimState = 2;
						disklight = a_orangeTrail;
					}
					else if ( type > 32 )
					{
						currentDisk.tag = "Disk_red";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_red";
						if ( m_isColourBlindOn )
						{
							spriteAnimState = 22;
						}
						else
						{
							spriteAnimState = 14;
						}

						coloursSpriteAnimState = 6;
						disklight = a_purpleTrail;
					}
					else
					{
						currentDisk.tag = "Disk_blue";
						currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
						spriteAnimState = 0;
						coloursSpriteAnimState = 0;
						disklight = a_blueTrail;
					}
				}
				else if ( special )
				{
					currentDisk.tag = "Disk_spawn";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_spawn";
					spriteAnimState = 6;
					disklight = a_pinkTrail;
					coloursSpriteAnimState = 4;

				}

				m_lastSpawned = currentDisk;


				// assign new colour behaviour to disk . 
				// change the sprite and colour indicator 
				// enable it for display
				// push it down .
				currentDisk.active = true;
				currentDisk.GetComponent<PackedSprite>().PlayAnim( spriteAnimState );
				m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState );
				// The launch has a random sideways push within plus or minus BallLaunchVelocity
				// and an upward push of BallLaunchVelocity.
				currentDisk.rigidbody.AddForce( new Vector3( Random.Range( -BallLaunchVelocity, BallLaunchVelocity ), BallLaunchVelocity, 0 ) );
				TrailRenderer t = currentDisk.GetComponent<TrailRenderer>();
				t.enabled = true;
				Material mMaterial = t.material;
				mMaterial.SetTexture( "_MainTex", disklight );
				currentDisk.GetComponent<Disc_Trail>().Restart();
				currentDisk.GetComponent<SpawnDisk>().Reset();
				currentDisk.GetComponent<Growth>().Reset();
				// Resets the scale because reused discs may still carry the shrunken scale from
				// the death animation or a grown scale.
				currentDisk.transform.localScale = new Vector3( 0.8f, 0.8f, 0.8f );
				currentDisk.layer = 9;
				currentDisk.GetComponent<Brick>().Reset();
				currentDisk.GetComponent<CoreOverload>().Start();
			}
		}
	}

	private void ProcessSwipe()
	{
		//Dismiss the timer
		m_TimerPanel.Dismiss();

		//Correctly enable a mousestate
		if ( Input.touchCount > 0 )
		{
			if ( Input.touches[ 0 ].phase == TouchPhase.Began )
			{
				m_mouseState = true;
			}
		}

		bool end = false;
		//Correctly disable a mousestate
		if ( Input.touchCount > 0 )
		{
			end = Input.touches[ 0 ].phase == TouchPhase.Ended;
		}

		if ( end )
		{
			// reset the bad connection sprite .
			m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
			// reset pitch to 1 , incase we ended it when it was elvated , this prevetns sound glitches
			m_connectionSound.pitch = 1.0f;

			/// remove the line 
			/// pop all off the IList 
			/// change colour 
			/// tap to remove , remove bool flag needed 

			// remove mouse state flag 
			m_mouseState = false;

			// rest combo colour 
			m_comboColour = null;

			// reset the vector array for the connector lift up .
			CleanUpConnector();

			// reset the last bad  connection flag because we want it to be able to make the sound again if its has the same object pos as the last bad connection.
			m_lastBadConnection = null;

			string type = null;
			m_lastTag = null;
			bool hasDetonator = false;

			// Stop single remove timer
			m_RemovalWaitTimer = 0f;
			m_RemovalHoldTimer = 0f;

			// For all the disc's in the combo , make sure they are no longer flagged as in use
			if ( m_discCombo.Count >= 1 )
			{
				foreach ( GameObject Disc in m_discCombo )
				{
					Disc.GetComponent<SpawnDisk>().Reset();
				}
			}

			// REMOVE SINGLE DISC DOUBLE TAPPED 
			if ( m_removeSingleDisc && m_discCombo.Count == 1 )
			{
				// token bin single tap REMOVAL exceptions , if the disk has disabled renove dots, don't consume one for a single fucking disk destroy 
				if ( !m_removalDot3.GetComponent<RemovalDots>().isUsed() )
				{
					m_removeSingleDisc = false;
					m_RemovalHoldTimer = 0f;
					m_RemovalWaitTimer = 0f;
					foreach ( GameObject Disc in m_discCombo )
					{
						m_toDestroyed.Add( Disc );
						m_ActiveDisks.Remove( Disc );
						Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
						Disc.rigidbody.collider.enabled = false;
						Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
						Disc.rigidbody.useGravity = false;
					}
					CleanUpConnector();
					m_discCombo.Clear();
					m_removalDot3.GetComponent<PackedSprite>().PlayAnim( 0 );
					m_removalDot3.GetComponent<RemovalDots>().Use();
					m_destroyComboSound.Play();
				}
				else if ( !m_removalDot2.GetComponent<RemovalDots>().isUsed() )
				{
					m_removeSingleDisc = false;
					m_RemovalHoldTimer = 0f;
					m_RemovalWaitTimer = 0f;
					foreach ( GameObject Disc in m_discCombo )
					{
						m_toDestroyed.Add( Disc );
						m_ActiveDisks.Remove( Disc );
						Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
						Disc.rigidbody.collider.enabled = false;
						Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
						Disc.rigidbody.useGravity = false;
					}
					CleanUpConnector();
					m_discCombo.Clear();
					m_removalDot2.GetComponent<PackedSprite>().PlayAnim( 0 );
					m_removalDot2.GetComponent<RemovalDots>().Use();
					m_destroyComboSound.Play();

				}
				else if ( !m_removalDot1.GetComponent<RemovalDots>().isUsed() )
				{
					m_removeSingleDisc = false;
					m_RemovalHoldTimer = 0f;
					m_RemovalWaitTimer = 0f;
					foreach ( GameObject Disc in m_discCombo )
					{
						m_toDestroyed.Add( Disc );
						m_ActiveDisks.Remove( Disc );
						Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
						Disc.rigidbody.collider.enabled = false;
						Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
						Disc.rigidbody.useGravity = false;
					}
					CleanUpConnector();
					m_discCombo.Clear();
					m_removalDot1.GetComponent<PackedSprite>().PlayAnim( 0 );
					m_removalDot1.GetComponent<RemovalDots>().Use();
					m_destroyComboSound.Play();
				}
				// Runs whether or not a dot was available, so a double tap with no dots left still
				// ends the combo without removing anything.
				m_removeSingleDisc = false;
				m_discCombo.Clear();
			}

			//If more than 3 disks in the combo , then destroy all the disks in that combo and play a sound
			bool isGrowthComboPop = false;
			bool isBrickComboPop = false;
			int normalDisks = 0;
			// Counts coloured discs apart from special discs. When a special disc is present, the
			// combo needs at least three coloured discs to pop.
			foreach ( GameObject Disc in m_discCombo )
			{
				if ( Disc.tag == "Disk_brick" || Disc.tag == "Disk_spawn" || Disc.tag == "Disk_growth" || Disc.tag == "Disk_detonator" )
				{
					isBrickComboPop = true;
				}
				else
				{
					normalDisks++;
				}
			}

			if ( isBrickComboPop )
			{
				if ( normalDisks >= 3 )
				{
					string whiteSwiped = "Disk_white";
					foreach ( GameObject Disc in m_discCombo )
					{
						if ( Disc.tag == "Disk_orange" || Disc.tag == "Disk_yellow" || Disc.tag == "Disk_purple" || Disc.tag == "Disk_red" || Disc.tag == "Disk_blue" || Disc.tag == "Disk_green" )
						{
							type = Disc.tag;
							whiteSwiped = type;
						}

						if ( Disc.tag == "Disk_detonator" )
						{
							hasDetonator = true;
						}
						// if not a brick the dump it into the destry pipeline, otherwise take the hit .
						if ( Disc.tag == "Disk_brick" )
						{
							Disc.GetComponent<Brick>().TakeSwipe();
						}
						else
						{
							m_toDestroyed.Add( Disc );
							m_ActiveDisks.Remove( Disc );
							Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
							Disc.rigidbody.collider.enabled = false;
							Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
							Disc.rigidbody.useGravity = false;
						}

						if ( Disc.tag == "Disk_growth" )
						{
							m_growthSound.Stop();
						}
					}
					GetComponent<BackgroundPulse>().Pulse( whiteSwiped );
					m_hudScore.Text = "";
					// Score grows with the square of the combo length: n discs give n*10*(n-2), so
					// 3 discs give 30, 4 give 80 and 5 give 150.
					int points = m_discCombo.Count * 10 * ( m_discCombo.Count - 2 );
					m_score += points;
					m_pointsDisplay.Text = "+" + points.ToString();
					pointDisplayTimer = 2f;

					int timePoints = 0;
					int extraSeconds = 0;
					mNumberOfCombosSwiped++;
					if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
					{
						while ( timePoints > 100 )
						{
							extraSeconds++;
							timePoints -= 100;
						}
						m_timeUpDisplay.Text = "+" + extraSeconds.ToString();
						timeUpDisplayTimer = 2f;
					}

					// Left-pads the HUD score with zeros to 7 digits; for example 150 shows as
					// "0000150".
					for ( int i = 0; i < 7 - m_score.ToString().Length; i++ )
					{
						m_hudScore.Text += "0";
					}
					m_hudScore.Text += m_score.ToString();
					if ( hasDetonator )
					{
						m_detonatorSound.Play();
					}
					if ( !hasDetonator && !isGrowthComboPop )
					{
						m_destroyComboSound.Play();
					}
					if ( hasDetonator )
					{
						// The detonator clears every active disc whose tag matches the last
						// coloured tag seen in the combo. When the combo has no coloured disc,
						// type stays null and nothing matches.
						Detonate( type );
					}
					hasDetonator = false;

				}
				foreach ( GameObject Disc in m_discCombo )
				{
					Disc.GetComponent<SpawnDisk>().NotInCombo();
				}
			}
			else if ( !isBrickComboPop && m_discCombo.Count >= 3 )
			{
				string whiteSwiped = "Disk_white";
				foreach ( GameObject Disc in m_discCombo )
				{
					if ( Disc.tag == "Disk_orange" || Disc.tag == "Disk_yellow" || Disc.tag == "Disk_purple" || Disc.tag == "Disk_red" || Disc.tag == "Disk_blue" || Disc.tag == "Disk_green" )
					{
						type = Disc.tag;
						whiteSwiped = type;
					}

					if ( Disc.tag == "Disk_detonator" )
					{
						hasDetonator = true;
					}
					// if not a brick the dump it into the destry pipeline, otherwise take the hit .
					if ( Disc.tag == "Disk_brick" )
					{
						Disc.GetComponent<Brick>().TakeSwipe();
					}
					else
					{
						m_toDestroyed.Add( Disc );
						m_ActiveDisks.Remove( Disc );
						Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
						Disc.rigidbody.collider.enabled = false;
						Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
						Disc.rigidbody.useGravity = false;
					}

					if ( Disc.tag == "Disk_growth" )
					{
						m_growthSound.Stop();
					}
				}
				GetComponent<BackgroundPulse>().Pulse( whiteSwiped );
				m_hudScore.Text = "";
				// Same formula as the special-disc branch, n*10*(n-2); for example a 6-disc chain
				// gives 6*10*4 = 240 points.
				int points = m_discCombo.Count * 10 * ( m_discCombo.Count - 2 );
				m_score += points;
				m_pointsDisplay.Text = "+" + points.ToString();
				pointDisplayTimer = 2f;

				/////////////// HANDLE TIMER ADD /////////
				int timePoints = 0;
				int extraSeconds = 0;
				mNumberOfCombosSwiped++;
				if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
				{
					m_toFlash = true;
					m_TimerPanel.BringIn();
					// Timer units are hundredths of a second, so 100 is one second. The first four
					// discs (i = 0..3) add one second each, and each later disc adds (i-1)
					// seconds. A 5-disc combo adds 100*4 + 300 = 700, which is 7 seconds.
					for ( int i = 0; i < m_discCombo.Count; i++ )
					{
						if ( i <= 3 )
						{
							m_MilliSeconds += 100;
							timePoints += 100;
						}
						else if ( i > 3 )
						{
							m_MilliSeconds += ( i - 1 ) * 100;
							timePoints += ( i - 1 ) * 100;
						}
					}

					// Carry hundredths into seconds, and below that seconds into minutes, so the
					// HUD fields stay within their ranges after a large bonus.
					while ( m_MilliSeconds > 100 )
					{
						m_Seconds += 1;
						m_MilliSeconds -= 100;
					}

					while ( m_Seconds > 60 )
					{
						m_Minutes += 1;
						m_Seconds -= 60;
					}
				}
				if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
				{
					while ( timePoints > 100 )
					{
						extraSeconds++;
						timePoints -= 100;
					}
					m_timeUpDisplay.Text = "+" + extraSeconds.ToString();
					timeUpDisplayTimer = 2f;
				}

				for ( int i = 0; i < 7 - m_score.ToString().Length; i++ )
				{
					m_hudScore.Text += "0";
				}
				m_hudScore.Text += m_score.ToString();
				if ( hasDetonator )
				{
					m_detonatorSound.Play();
				}
				if ( isGrowthComboPop )
				{
					m_freezeSound.Play();
				}
				if ( !hasDetonator && !isGrowthComboPop )
				{
					m_destroyComboSound.Play();
				}
				if ( hasDetonator )
				{
					Detonate( type );
				}
				hasDetonator = false;
			}

			m_lastFound = null;
			m_discCombo.Clear();
		}

		// A swipe in progress: while the finger is down, connect discs that the ray from the last
		// disc toward the finger passes over.
		if ( m_mouseState )
		{
			ProcessConnector();

			RaycastHit hit2 = new RaycastHit();
			//  raycast to see if its touchin something , if the combo is empty , fill it.
			if ( m_lastFound == null )
			{

				if ( Input.touchCount > 0 )
				{
					m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
				}

				if ( Physics.Raycast( m_ray, out hit2 ) )
				{
					if ( hit2.transform.tag == "Disk_orange" || hit2.transform.tag == "Disk_yellow" || hit2.transform.tag == "Disk_purple" || hit2.transform.tag == "Disk_blue" || hit2.transform.tag == "Disk_green" || hit2.transform.tag == "Disk_red" || hit2.transform.tag == "Disk_growth" || hit2.transform.tag == "Disk_detonator" || hit2.transform.tag == "Disk_spawn" || hit2.transform.tag == "Disk_brick" )
					{
						m_lastFound = hit2.transform.gameObject;
						m_discCombo.Add( hit2.transform.gameObject );
						hit2.transform.gameObject.GetComponent<SpawnDisk>().IsInCombo();
						m_lastTag = hit2.transform.tag;
						m_connectionSound.Play();
						if ( hit2.transform.tag == "Disk_orange" ||
							hit2.transform.tag == "Disk_yellow" ||
							hit2.transform.tag == "Disk_purple" ||
							hit2.transform.tag == "Disk_blue" ||
							hit2.transform.tag == "Disk_green" ||
							hit2.transform.tag == "Disk_red"
							)
						{
							// Only coloured discs set the combo colour. A chain that starts on a
							// special disc accepts any colour until a coloured disc joins.
							m_comboColour = hit2.transform.tag;
						}

						// Detect if this is a double tap on a single disc .
						// We want to detect if the last frame was tapping a disk, and the disk capt. is the same as ours.
						if ( m_discWasTappedLastFrame && m_lastDiscTapped == hit2.transform.gameObject )
						{
							m_removeSingleDisc = true;
							m_discWasTappedLastFrame = false;
							m_lastDiscTapped = null;
							m_doubleTapFrameCounter = 0;
						}
						else if ( !m_discWasTappedLastFrame )
						{
							m_discWasTappedLastFrame = true;
							m_removeSingleDisc = false;
						}
						// Store the last disc tapped
						m_lastDiscTapped = hit2.transform.gameObject;
					}
				}
			}
			else
			{

				//  if the user drags back onto the disk or an arleady contained disk in the combo,
				//  we want to pop the connection line off that diskm and remove it from the combo 
				//  ( so that it can be readded  or a new one attatched.
				Vector3 fingerPos = new Vector3();
				if ( Input.touchCount > 0 )
				{
					fingerPos = Camera.mainCamera.ScreenToWorldPoint( Input.touches[ 0 ].position );
				}
				// Keeps the ray in the board plane by matching the last disc's depth, so it tests
				// only the distance across the screen.
				fingerPos.z = m_lastFound.transform.position.z;
				m_ray = new Ray( m_lastFound.transform.position, fingerPos - m_lastFound.transform.position );
				if ( Physics.Raycast( m_ray, out hit2, Vector3.Distance( fingerPos, m_lastFound.transform.position ) ) )
				{
					if ( hit2.transform.gameObject != m_lastFound )
					{
						if ( m_discCombo.Contains( hit2.transform.gameObject ) )
						{
							int indexOfDisc = m_discCombo.IndexOf( hit2.transform.gameObject );
							if ( m_discCombo.Count > 1 )
							{
								// Dragging back onto the second-to-last disc pops the last disc.
								// This undoes one step at a time, and the connection pitch drops
								// each time.
								if ( indexOfDisc == m_discCombo.Count - 2 )
								{
									for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
									{
										m_discCombo[ m_discCombo.Count - 1 ].GetComponent<SpawnDisk>().NotInCombo();
										m_discCombo.RemoveAt( m_discCombo.Count - 1 );
										CleanUpConnector();
										ProcessConnector();

										// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
										// and it adjustes the pitch up and down .
										m_connectionSound.pitch -= 0.1f;
										m_connectionSound.Play();
									}
								}
							}
							else
							{
								for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
								{
									m_discCombo[ m_discCombo.Count - 1 ].GetComponent<SpawnDisk>().NotInCombo();
									m_discCombo.RemoveAt( m_discCombo.Count - 1 );
									CleanUpConnector();
									ProcessConnector();

									// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
									// and it adjustes the pitch up and down .
									m_connectionSound.pitch -= 0.1f;
									m_connectionSound.Play();
								}
							}
							m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
						}
						else
						{
							//Player may have taken finger off screen
							if ( Input.touchCount > 0 )
							{
								m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
							}
							RaycastHit tmp = new RaycastHit();
							if ( Physics.Raycast( m_ray, out tmp ) )
							{
								if ( m_discCombo.Contains( tmp.transform.gameObject ) )
								{
									int indexOfDisc = m_discCombo.IndexOf( tmp.transform.gameObject );

									if ( m_discCombo.Count > 1 )
									{
										if ( indexOfDisc == m_discCombo.Count - 2 )
										{
											for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
											{
												m_discCombo[ m_discCombo.Count - 1 ].GetComponent<SpawnDisk>().NotInCombo();
												m_discCombo.RemoveAt( m_discCombo.Count - 1 );
												CleanUpConnector();
												ProcessConnector();

												// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
												// and it adjustes the pitch up and down .
												m_connectionSound.pitch -= 0.1f;
												m_connectionSound.Play();
											}
										}
									}
									else
									{
										for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
										{
											m_discCombo[ m_discCombo.Count - 1 ].GetComponent<SpawnDisk>().NotInCombo();
											m_discCombo.RemoveAt( m_discCombo.Count - 1 );
											CleanUpConnector();
											ProcessConnector();

											// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
											// and it adjustes the pitch up and down .
											m_connectionSound.pitch -= 0.1f;
											m_connectionSound.Play();
										}
									}
									m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
								}
							}
						}

						// add the disk to the combo .
						if ( m_comboColour == null ||
							( hit2.transform.gameObject.tag == m_comboColour ) ||
							hit2.transform.tag == "Disk_growth" ||
							hit2.transform.tag == "Disk_detonator" ||
							hit2.transform.tag == "Disk_spawn" ||
							hit2.transform.tag == "Disk_brick"
							)
						{
							// Reach limit: the hit point must be within ConnectionDistance, scaled
							// by the last disc's x scale, so grown discs reach further.
							if ( Vector3.Distance( hit2.point, m_lastFound.transform.position ) <= ConnectionDistance * m_lastFound.transform.localScale.x )
							{
								// Each disc can join a combo only once.
								if ( !m_discCombo.Contains( hit2.transform.gameObject ) )
								{
									if ( hit2.transform.tag == "Disk_growth" ||
										hit2.transform.tag == "Disk_detonator" ||
										hit2.transform.tag == "Disk_spawn" ||
										hit2.transform.tag == "Disk_brick"
										)
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
									else
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_lastTag = m_lastFound.tag;
										m_comboColour = hit2.transform.tag;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
									hit2.transform.GetComponent<SpawnDisk>().IsInCombo();
								}
							}
							else
							{
								// The bad-connection sound plays once for each different disc, so
								// hovering over the same invalid disc does not repeat it.
								if ( m_lastBadConnection == null )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else if ( m_lastBadConnection != hit2.transform.gameObject )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else
								{
									m_lastBadConnection = hit2.transform.gameObject;
								}
								m_BadConnection.transform.position = hit2.transform.position;
							}
						}
						else
						{
							m_BadConnection.transform.position = hit2.transform.position;
							if ( m_lastBadConnection == null )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else if ( m_lastBadConnection != hit2.transform.gameObject )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else
							{
								m_lastBadConnection = hit2.transform.gameObject;
							}
						}

					}
				}
				else
				{
					m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
				}
			}
		}
	}

	/// STARTING A NEW GAME ///////////////////////
	/// ///////////////////////////////////////
	void StartGame()
	{
		GetComponent<TutorialIndicatorPulse>().SetActive( false );
		//Start diskdrop timer
		foreach ( GameObject _dis in m_DisabledDisks )
		{
			_dis.GetComponent<CoreOverload>().Start();
		}
		foreach ( GameObject _dis in m_ActiveDisks )
		{
			_dis.GetComponent<CoreOverload>().Start();
		}

		numberOfDiscDropPrompts = 0;
		UserDiscDropCooldown = 0;
		mNumberOfCombosSwiped = 0;

		m_loadPlaySound.Play( 44100 );

		m_Floor.active = true;
		m_toFlash = false;
		m_comboColour = null;
		m_isPaused = false;

		//Assume disks have been killed and reset
		//Start at level 1
		m_currentLevel = 1;

		// reset single disk removal detectors
		m_discWasTappedLastFrame = false;

		m_removalDot1.GetComponent<RemovalDots>().Reset();
		m_removalDot2.GetComponent<RemovalDots>().Reset();
		m_removalDot3.GetComponent<RemovalDots>().Reset();

		//Hide all our current disks. We are telling the game that all the disks that we already know about are disabled
		//So we get a new disk from the pool
		while ( m_ActiveDisks.Count > 0 )
		{
			GameObject diskMoveToHide = m_ActiveDisks[ m_ActiveDisks.Count - 1 ];
			diskMoveToHide.transform.position = new Vector3( -2000f, 0f, 0f );
			diskMoveToHide.rigidbody.position = new Vector3( -2000f, 0f, 0f );
			diskMoveToHide.rigidbody.velocity = new Vector3( 0, 0, 0 );
			diskMoveToHide.active = false;
			m_DisabledDisks.Add( diskMoveToHide );
			m_ActiveDisks.Remove( diskMoveToHide );
		}
		m_ActiveDisks.Clear();

		m_flashTimer = 0;

		//Hide our connector lines, we dont want to see the last played game first run
		for ( int i = 0; i < m_connectorPoints.Length; i++ )
		{
			m_connectorPoints[ i ] = new Vector3( -1000f, -1000f, 0f );
		}

		foreach ( GameObject conn in m_connectors )
		{
			conn.transform.position = new Vector3( -1000f, -1000f, 0f );
		}

		foreach ( GameObject ball in m_cballs )
		{
			ball.transform.position = new Vector3( -1000f, -1000f, 0f );
		}
		switch ( m_currentGameMode )
		{
			case GameMode.GM_CLASSIC:
				m_MilliSeconds = 0;
				m_Minutes = 0;
				m_Seconds = 0;
				// Classic mode starts with an empty timer. Arcade starts with one minute and
				// starts the arcade controller.
				m_TapToStartPanel.transform.FindChild( "ArcadeMode" ).gameObject.SetActiveRecursively( false );
				m_TapToStartPanel.transform.FindChild( "NormalMode" ).gameObject.SetActiveRecursively( true );
				m_HUDPanel.transform.FindChild( "Dummy" ).FindChild( "NextColorIndicator" ).renderer.enabled = true;
				break;
			case GameMode.GM_TIME_ATTACK:
				m_MilliSeconds = 0;
				m_Minutes = 1;
				m_Seconds = 0;
				mArcade.Start();
				m_TapToStartPanel.transform.FindChild( "ArcadeMode" ).gameObject.SetActiveRecursively( true );
				m_TapToStartPanel.transform.FindChild( "NormalMode" ).gameObject.SetActiveRecursively( false );
				m_HUDPanel.transform.FindChild( "Dummy" ).FindChild( "NextColorIndicator" ).renderer.enabled = false;
				break;
			default:
				break;
		}

		CoreBar1.Value = 0;
		CoreBar2.Value = 0;
		m_mouseState = false;
		m_lastFound = null;
		m_lastSpawned = null;

		////////RECODE ANIMS//////////
		m_titlePanel.Dismiss();
		m_startPanel.Dismiss();
		m_optionsPanel.Dismiss();
		m_RightMenuPanel.Dismiss();

		// The classic HUD is shown here. In arcade mode perk selection comes first.
		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			m_HUDPanel.BringIn();
			m_HUD_Bottom.BringIn();
		}

		m_Bar.active = true;
		m_removeSingleDisc = false;
		m_hudScore.Text = "0000000";
		m_score = 0;
		m_freezeTimer = 0;
		m_spawnTimer = 0;
		pointDisplayTimer = 0;
		// Sets the prefill counter to 100 while prefill stays off. The starting board comes from
		// the DiscDrop call in TapToStart.
		m_prefillCounter = 100;
		m_isPrefilling = false;


		int hintIndex = Random.Range( 0, 6 );
		m_hint.PlayAnim( hintIndex );

		m_UserDiskDropButton.active = false;
		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			m_TapToStartPanel.BringIn();
			m_TapToStartPanel.GetComponent<TutorialAnimationScript>().PlayTuteAnim();
		}
		else
		{
			mArcade.PerkSelection();
		}

		m_currentTimeScale = 1f;
		m_levelOrTimer.text = "Level 1";
		m_RemovalWaitTimer = 0f;
		m_RemovalHoldTimer = 0f;
		m_removalDot1.GetComponent<PackedSprite>().PlayAnim( 1 ); // brand new dot is green status .
		m_removalDot2.GetComponent<PackedSprite>().PlayAnim( 1 );
		m_removalDot3.GetComponent<PackedSprite>().PlayAnim( 1 );

		// The game stays stopped until TapToStart, or until perk selection starts arcade mode.
		m_runGame = false;

		//Displays pause button
		m_pauseButton.active = true;
		m_isPaused = false;

		// reset double tap 
		m_discWasTappedLastFrame = false;
		m_discWasTappedAgain = false;
		m_lastDiscTapped = null;
		m_doubleTapFrameCounter = 0;
		m_discWasTappedLastFrame = false;

		m_removalDot1.GetComponent<RemovalDots>().Reset();
		m_removalDot2.GetComponent<RemovalDots>().Reset();
		m_removalDot3.GetComponent<RemovalDots>().Reset();

		Time.timeScale = m_currentTimeScale;

	}

	public void EndGame()
	{
		//clear all the connectorr lines , cheap fix for a bug 
		CleanUpConnector();
		//Destroy any coreOvelroad running, we dont want to respawn that baby
		mArcade.EndCoreOverload();
		m_UserDiskDropButton.active = false;
		//clear the text field telling us the points that have been added to the score
		m_pointsDisplay.Text = "";

		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			//Set highscore and Highlevel variables and formats
			if ( m_score > PreviewLabs.PlayerPrefs.GetInt( "HighScore" ) )
			{
				PreviewLabs.PlayerPrefs.SetInt( "HighScore", m_score );
				PreviewLabs.PlayerPrefs.Flush();
			}
			m_HighScore.Text = "";
			// The high score is padded to 6 digits and the high level to 2, for example "000150"
			// and "07".
			for ( int i = 0; i < 6 - PreviewLabs.PlayerPrefs.GetInt( "HighScore" ).ToString().Length; i++ )
			{
				m_HighScore.Text += "0";
			}
			m_HighScore.Text += PreviewLabs.PlayerPrefs.GetInt( "HighScore" ).ToString();

			if ( m_currentLevel > PreviewLabs.PlayerPrefs.GetInt( "HighLevel" ) )
			{
				PreviewLabs.PlayerPrefs.SetInt( "HighLevel", m_currentLevel );
				PreviewLabs.PlayerPrefs.Flush();
			}
			m_HighLevel.Text = "";
			for ( int i = 0; i < 2 - PreviewLabs.PlayerPrefs.GetInt( "HighLevel" ).ToString().Length; i++ )
			{
				m_HighLevel.Text += "0";
			}
			m_HighLevel.Text += PreviewLabs.PlayerPrefs.GetInt( "HighLevel" ).ToString();
		}
		else
		{
			mArcade.HandleEndGameScoreTables();
		}

		//Hide the bad connection spriote
		m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
		m_runGame = false;
		m_isPaused = false;
		m_Bar.active = false;
		m_Floor.active = false;
		m_discCombo.Clear();
		// rapid clean up animating disks .
		KillAnimating();
		m_speedModifier = 1f;
		m_ballCounter = 0;
		m_HUDPanel.Dismiss();
		m_HUD_Bottom.Dismiss();

		//Format finalscore variable and set the text object
		m_finalScore.Text = "";
		for ( int i = 0; i < 6 - m_score.ToString().Length; i++ )
		{
			m_finalScore.Text += "0";
		}
		m_finalScore.Text += m_score.ToString();

		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			//Format finallevel variable and set the text object
			m_finalLevel.Text = "";
			for ( int i = 0; i < 2 - m_currentLevel.ToString().Length; i++ )
			{
				m_finalLevel.Text += "0";
			}
			m_finalLevel.Text += m_currentLevel.ToString();
		}

		//End of run DIfficulty increase triggers
		if ( m_currentGameMode == GameMode.GM_CLASSIC )
		{
			// After a classic game, a score between the suggested cap and the hard cap suggests
			// hard mode, and a score above the hard cap forces it. Both happen only in easy mode.
			if ( m_score >= mDifficutlyLevelSuggestedPointCap && m_score <= mDifficultyLevelPointCap )
			{
				//If in normal mode than suggest the user to move up difficulty
				if ( PreviewLabs.PlayerPrefs.GetInt( "Difficulty" ) == ( int )DIFFICULTY.EASY )
				{
					m_suggestDifficultyPanel.BringIn();
				}
				else
				{
					m_endGamePanel.BringIn();
				}
			}
			else if ( m_score > mDifficultyLevelPointCap )
			{
				//If in normal mode than force the user difficulty
				if ( PreviewLabs.PlayerPrefs.GetInt( "Difficulty" ) == ( int )DIFFICULTY.EASY )
				{
					m_forceDifficultyPanel.BringIn();
				}
				else
				{
					m_endGamePanel.BringIn();
				}
			}
			else
			{
				m_endGamePanel.BringIn();
			}
		}
		else
		{
			m_endGamePanel.BringIn();
		}


		// reset everything relatingt to swipe removal.
		m_discWasTappedLastFrame = false;
		m_discWasTappedAgain = false;
		m_lastDiscTapped = null;
		m_doubleTapFrameCounter = 0;
		m_discWasTappedLastFrame = false;

		m_removalDot1.GetComponent<RemovalDots>().Reset();
		m_removalDot2.GetComponent<RemovalDots>().Reset();
		m_removalDot3.GetComponent<RemovalDots>().Reset();

		m_currentLevel = 1;

	}

	public void CheckBar( GameObject a_other )
	{
		// run a check to make sure the bar didnt hit a { synonmie : load of } special disks 
		if ( m_runGame && a_other != m_lastSpawned )
		{
			EndGame();
			m_gameOverSound.Play();
		}
	}

	private void ExpandGrowthDiscs()
	{

		foreach ( GameObject dis in m_ActiveDisks )
		{
			// growth disks just increment their size, idk y so in game dynamic control is problem child .
			if ( dis.tag == "Disk_growth" )
			{
				if ( dis.transform.localScale.x <= 1.2f )
				{
					dis.transform.localScale += new Vector3( 0.1f * Time.deltaTime, 0.1f * Time.deltaTime, 0 * Time.deltaTime );
				}
			}
		}
	}

	private void Detonate( string a_tag )
	{
		m_detonatorList.Clear();
		foreach ( GameObject dis in m_ActiveDisks )
		{
			if ( dis.tag == a_tag )
			{
				m_detonatorList.Add( dis );
			}
		}
		foreach ( GameObject dis in m_detonatorList )
		{
			m_toDestroyed.Add( dis );
			dis.GetComponent<PackedSprite>().PlayAnim( 8 );
			dis.rigidbody.collider.enabled = false;
			dis.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
			dis.rigidbody.useGravity = false;
			m_ActiveDisks.Remove( dis );
		}
	}

	/// deal with spawn type disk , spawning when tapped .
	/// 
	public void SpawnDiscSpawn( string a_tag, Transform a_spawnDisc )
	{
		int type = Random.Range( 0, 24 );
		// Arcade mode rolls 0..24. A roll of 24 falls into the blue fallback branch, so blue is
		// slightly more likely there.
		if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
		{
			type = Random.Range( 0, 25 );
		}
		Vector3 tmp = m_spawnPos.position;

		// A spawn disc is replaced by four discs of one colour. They are placed at x = -180, -90,
		// 0 and 90 at spawn height, with velocity zeroed, and they grow in before gravity is
		// turned on.
		for ( int i = 0; i < 4; i++ )
		{
			GameObject spawndisk = m_DisabledDisks[ 0 ];
			tmp.x = -180 + 90 * i;
			spawndisk.transform.position = tmp;
			spawndisk.rigidbody.position = tmp;
			spawndisk.transform.localScale = m_diskPrefab.transform.localScale;
			m_ActiveDisks.Add( spawndisk );
			m_spawnDiscChildren.Add( spawndisk );
			m_DisabledDisks.Remove( spawndisk );

			// switch the disk prefab for a colour , chance spawn blues 
			int spriteAnimState = 0, coloursSpriteAnimState = 0;
			Texture disklight = a_orangeTrail;
			if ( type >= 0 && type <= 5 )
			{
				spawndisk.tag = "Disk_yellow";
				spawndisk.GetComponent<SpawnDisk>().a_tag = "Disk_yellow";
				if ( m_isColourBlindOn )
				{
					spriteAnimState = 21;
				}
				else
				{
					spriteAnimState = 9;
				}

				coloursSpriteAnimState = 5;
				disklight = a_yellowTrail;
			}
			else if ( type > 5 && type <= 11 )
			{
				spawndisk.tag = "Disk_blue";
				spawndisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
				if ( m_isColourBlindOn )
				{
					spriteAnimState = 17;
				}
				else
				{
					spriteAnimState = 0;
				}
				coloursSpriteAnimState = 0;
				disklight = a_blueTrail;
			}
			else if ( type > 11 && type <= 17 )
			{
				spawndisk.tag = "Disk_green";
				spawndisk.GetComponent<SpawnDisk>().a_tag = "Disk_green";
				if ( m_isColourBlindOn )
				{
					spriteAnimState = 19;
				}
				else
				{
					spriteAnimState = 2;
				}
				coloursSpriteAnimState = 1;
				disklight = a_greenTrail;
			}
			else if ( type > 17 && type <= 23 )
			{
				spawndisk.tag = "Disk_purple";
				spawndisk.GetComponent<SpawnDisk>().a_tag = "Disk_purple";
				if ( m_isColourBlindOn )
				{
					spriteAnimState = 20;
				}
				else
				{
					spriteAnimState = 3;
				}

				coloursSpriteAnimState = 3;
				disklight = a_pinkTrail;
			}
			else
			{
				spawndisk.tag = "Disk_blue";
				spawndisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
				if ( m_isColourBlindOn )
				{
					spriteAnimState = 17;
				}
				else
				{
					spriteAnimState = 0;
				}
				coloursSpriteAnimState = 0;
				disklight = a_blueTrail;
			}



			m_lastSpawned = spawndisk;



			// assign new color behaviour to disk . 
			// change the sprite and colour indicator 
			// enable it for display
			// push it down .
			spawndisk.active = true;
			spawndisk.GetComponent<PackedSprite>().PlayAnim( spriteAnimState );
			m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState );
			spawndisk.rigidbody.AddForce( new Vector3( 0, BallLaunchVelocity, 0 ) );
			spawndisk.rigidbody.velocity = Vector3.zero;
			spawndisk.rigidbody.collider.enabled = true;
			TrailRenderer t = spawndisk.GetComponent<TrailRenderer>();
			t.enabled = true;
			Material mMaterial = t.material;
			mMaterial.SetTexture( "_MainTex", disklight );
			spawndisk.GetComponent<Disc_Trail>().Restart();
			spawndisk.GetComponent<Growth>().Reset();
			spawndisk.layer = 9;
		}
		m_toDestroyed.Add( a_spawnDisc.gameObject );
		m_ActiveDisks.Remove( a_spawnDisc.gameObject );
		a_spawnDisc.GetComponent<PackedSprite>().PlayAnim( 8 );
		a_spawnDisc.rigidbody.collider.enabled = false;
		a_spawnDisc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
		a_spawnDisc.rigidbody.useGravity = false;
		a_spawnDisc.GetComponent<SpawnDisk>().Reset();
		m_spawnDiskSoundMusic.Play();
	}

	// grow spawn children to the same rate the spawn disk was
	// then turen on the gravity.
	private void GrowSpawnChildren()
	{
		foreach ( GameObject dis in m_spawnDiscChildren )
		{
			// Children grow at 0.5 scale per second until they pass the prefab scale. Then gravity
			// is turned on and they leave the growth list.
			if ( dis.transform.localScale.x <= m_diskPrefab.transform.localScale.x )
			{
				dis.transform.localScale +=
					new Vector3(
						0.5f * Time.deltaTime,
						0.5f * Time.deltaTime,
						0.5f * Time.deltaTime );
			}
			else
			{
				m_spawnDiscGarbage.Add( dis );
				dis.rigidbody.useGravity = true;
			}
		}
		// Removal is done in a second pass because the list cannot be changed while the foreach
		// runs over it.
		foreach ( GameObject dis in m_spawnDiscGarbage )
		{
			m_spawnDiscChildren.Remove( dis );
		}
		// clean up garbage ready for next time .
		m_spawnDiscGarbage.Clear();
	}

	// add 30 seconds to the on screenm timer
	private void IncreaseTimeDisc()
	{
		m_Seconds += 30;
		// Adds 30 seconds and normalises each field once. It does not carry more than one step.
		if ( m_MilliSeconds > 100 )
		{
			m_Seconds += 1;
			m_MilliSeconds = 0;
		}
		if ( m_Seconds > 60 )
		{
			m_Minutes += 1;
			m_Seconds = 0;
		}
	}

	// reduce the time on the timer by delta time , with appropriate formating for animation countup .
	private void ProcessTimeAttackTimer( float a_deltaTime )
	{
		// Counts down in hundredths of a second. Because of the int cast, a frame shorter than
		// 0.01 s subtracts nothing.
		m_MilliSeconds -= ( int )( 100 * a_deltaTime );
		// On underflow, borrow one second and refill the hundredths to 100. The same is done for
		// seconds into minutes below.
		if ( m_MilliSeconds < 0 )
		{
			m_Seconds -= 1;
			m_MilliSeconds = 100;
		}

		if ( m_Seconds < 0 )
		{
			m_Minutes -= 1;
			m_Seconds = 60;
		}
	}

	//Process the connections between the discs
	public void ProcessConnector()
	{
		// Each pair of linked discs gets one connector sprite, rotated to point from one disc to
		// the next. Its length is the distance divided by 4, with a height of 20.
		if ( m_discCombo.Count > 1 )
		{
			for ( int i = 0; i < m_discCombo.Count - 1; i++ )
			{
				Vector3 point1 = m_discCombo[ i ].transform.position;
				// Moves the line 5 units toward the camera so it draws over the discs.
				point1.z -= 5;
				m_connectorPoints[ i ] = point1;
				Vector3 boom = new Vector3( -1000f, -1000f, 0f );
				for ( int j = i; j < m_connectorPoints.Length; j++ )
				{
					m_connectorPoints[ j ] = boom;
				}
				Vector3 point2 = m_discCombo[ i + 1 ].transform.position;
				Vector3 direction = ( m_discCombo[ i ].transform.position - point2 );
				m_connectors[ i ].transform.position = point1;
				float angle = Mathf.Atan2( direction.x, direction.y ) * Mathf.Rad2Deg;
				m_connectors[ i ].transform.rotation = Quaternion.identity;
				// Atan2(x, y) gives the angle from the vertical. Subtracting 90 and negating turns
				// it into the sprite's rotation about z.
				m_connectors[ i ].transform.Rotate( new Vector3( 0f, 0f, ( ( angle - 90 ) * -1 ) ) );
				m_connectors[ i ].transform.GetComponent<PackedSprite>().SetSize( Vector2.Distance( m_discCombo[ i ].transform.position, point2 ) / 4f, 20f );
				m_cballs[ i ].transform.position = m_connectors[ i ].transform.position;
			}
		}

		// The last disc also gets a live segment toward the finger, and the extra ball at index
		// Count follows the finger. m_connectors and m_cballs hold 64 entries, so a combo is
		// limited by that size.
		if ( m_discCombo.Count > 0 )
		{
			Vector3 point1 = m_discCombo[ m_discCombo.Count - 1 ].transform.position;
			point1.z -= 5;
			m_connectorPoints[ m_discCombo.Count - 1 ] = point1;


			//Extra check if there is a disk I'm dragging too, apply real-time connector
			Vector3 point2 = new Vector3();
			//Handles situation when on a mobile device and touch has moved out of bounds
			if ( Input.touchCount > 0 )
			{
				point2 = Camera.mainCamera.ScreenToWorldPoint( Input.touches[ 0 ].position );
			}
			Vector3 direction1 = ( m_discCombo[ m_discCombo.Count - 1 ].transform.position - point2 );
			m_connectors[ m_discCombo.Count - 1 ].transform.position = point1;
			float angle1 = Mathf.Atan2( direction1.x, direction1.y ) * Mathf.Rad2Deg;
			m_connectors[ m_discCombo.Count - 1 ].transform.rotation = Quaternion.identity;
			m_connectors[ m_discCombo.Count - 1 ].transform.Rotate( new Vector3( 0f, 0f, ( ( angle1 - 90 ) * -1 ) ) );
			m_connectors[ m_discCombo.Count - 1 ].transform.GetComponent<PackedSprite>().SetSize( Vector2.Distance( m_discCombo[ m_discCombo.Count - 1 ].transform.position, point2 ) / 4f, 20f );
			m_cballs[ m_discCombo.Count - 1 ].transform.position = m_connectors[ m_discCombo.Count - 1 ].transform.position;
			point2.z = -10f;
			m_cballs[ m_discCombo.Count ].transform.position = point2;

		}
	}

	public void FromEndMenuToRetry()
	{
		m_currentLevel = 1;
		m_levelOrTimer.Text = "Level 1";
		// Dismiss the end game menu and tap to start the game
		m_endGamePanel.Dismiss();
		//Start new game tapped
		StartGame();
	}

	//End game panel main menu button
	public void FromEndMenuToMainMenu()
	{
		// Dismiss the end game menu
		m_endGamePanel.Dismiss();

		//Title 
		m_titlePanel.BringIn();
		m_menuCrashSound.Play( 44100 );
		//Side menu
		m_RightMenuPanel.BringIn();
		//Start Button
		m_startPanel.BringIn();
		m_menuCrashSound_panel.Play( 110250 );
		//credits button
		m_optionsPanel.BringIn();
	}

	public void SetGameModeTimeAttack()
	{
		m_currentGameMode = GameMode.GM_TIME_ATTACK;
		m_timer.gameObject.active = true;
		m_levelOrTimer.gameObject.active = false;
		if ( mArcadeUnlocked )
		{
			StartGame();
		}
		else if ( mTrialAttempts > 0 )
		{
			m_TrialsLeft.Text = mTrialAttempts.ToString();
			mTrialPanel.BringIn();
		}
		else
		{
			LockedOut();
		}
	}

	public void SetGameModeClassic()
	{
		m_currentGameMode = GameMode.GM_CLASSIC;
		m_timer.gameObject.active = false;
		m_levelOrTimer.gameObject.active = true;
		StartGame();
	}

	// Time attack gameplay .
	void TimeAttack()
	{
		Spawn();
		if ( !m_isPrefilling )
		{
			ProcessSwipe();
			ProcessTimeAttackTimer( Time.deltaTime );
		}
		GrowSpawnChildren();
		if ( m_toFlash )
		{
			m_flashTimer += Time.deltaTime;
			if ( m_flashTimer >= 0.7f )
			{
				m_flashTimer = 0;
				m_toFlash = false;
			}
		}
		else
		{
			m_timer.renderer.material.SetTexture( "_MainTex", a_hudFont );
		}

		// manage count up style HUD text , copy what happens to level field but with two characters at a time .
		if ( m_Minutes < 10 )
		{
			m_timer.Text = "0" + m_Minutes.ToString() + ":";
		}
		else
		{
			m_timer.Text = m_Minutes.ToString() + ":";
		}
		if ( m_Seconds < 10 )
		{
			m_timer.Text += "0" + m_Seconds.ToString() + ":";
		}
		else
		{
			m_timer.Text += m_Seconds.ToString() + ":";
		}
		// The round ends only once all three fields have reached zero or below.
		if ( m_Minutes <= 0 && m_Seconds <= 0 && m_MilliSeconds <= 0 )
		{
			EndGame();
		}
		// Arcade speed rises by 0.1 time scale on every call to this method.
		m_currentTimeScale += 0.1f;
		Time.timeScale = m_currentTimeScale;
	}

	// classic level up gameplay .
	void ClassicMode()
	{

		m_ColorInidcator.active = true;

		// spawn a disk 
		Spawn();
		if ( !m_isPrefilling )
		{
			// process any swipe action which needs to take place.
			ProcessSwipe();
		}
		GrowSpawnChildren();

		// this is for the screen flash when you pop a disk combo . its confusing as shit.
		if ( m_toFlash )
		{
			m_flashTimer += Time.deltaTime;
			if ( m_flashTimer >= 2.0f )
			{
				m_flashTimer = 0;
				m_toFlash = false;
			}
		}
		// The combo target for the next level is the sum of two truncated terms. With
		// LevelProgression = 1, level 1 needs 0+3 = 3 combos and level 2 needs 3+6 = 9.
		// mNumberOfCombosSwiped is reset only in StartGame, so it is compared as a running total
		// for the whole game.
		int jump = ( int )( BASE_COMBOS_PER_LEVEL * Mathf.Pow( m_currentLevel - 1, LevelProgression ) ) + ( int )( BASE_COMBOS_PER_LEVEL * Mathf.Pow( m_currentLevel, LevelProgression ) );
		if ( m_currentLevel <= 5 )
		{
			m_freezeSpawnRate = 2;
			m_spawnSpawnRate = 8;
		}
		else if ( m_currentLevel >= 10 )
		{
			m_freezeSpawnRate = 8;
			m_spawnSpawnRate = 2;
		}
		else
		{
			m_freezeSpawnRate = 5;
			m_spawnSpawnRate = 5;
		}

		//check the number of combos swiped to find when the user needs to level up.
		// number of combos needed increases exponentially 
		if ( mNumberOfCombosSwiped >= jump )
		{
			// set the level up section 
			m_currentLevel += 1;
			// Speed rises by 10% per level only for levels up to 5 and from 10 to 15. For example
			// 1.0 becomes 1.1 and then 1.21. Levels 6-9 and those above 15 keep the current speed.
			if ( m_currentLevel <= 5 ||
				( m_currentLevel >= 10 && m_currentLevel <= 15 ) )
			{
				m_speedModifier += m_speedModifier * 0.1f;
			}
			m_ballCounter = 0;
			// Game speed is applied through the global time scale, so timers and physics all scale
			// with the level.
			Time.timeScale = m_speedModifier;
			m_currentTimeScale = m_speedModifier;

			// start the flashing only when the bar is about to come down again or the levels got a lot squashed .
			m_toFlash = true;
			GetComponent<HudPulse>().Pulse();

			// check any used removal dots , remove 1. FIFO 
			if ( m_removalDot1.GetComponent<RemovalDots>().isUsed() )
			{
				m_removalDot1.GetComponent<RemovalDots>().Reset();
			}
			else if ( m_removalDot2.GetComponent<RemovalDots>().isUsed() )
			{
				m_removalDot2.GetComponent<RemovalDots>().Reset();
			}
			else if ( m_removalDot3.GetComponent<RemovalDots>().isUsed() )
			{
				m_removalDot3.GetComponent<RemovalDots>().Reset();
			}
		}


		// set the HUD LEVEL texField to show how far the user is .
		if ( m_currentLevel >= 99 )
		{
			m_levelOrTimer.Text = "Level 99";
		}
		else
		{
			m_levelOrTimer.Text = "Level " + m_currentLevel.ToString();
		}

	}

	private void AnimateDeath()
	{
		// Dying discs grow at 1.5 scale per second from 0.5. When they reach 0.7, after about 0.13
		// s, they are parked off-screen, deactivated and returned to the pool.
		foreach ( GameObject i in m_toDestroyed )
		{
			i.transform.localScale += new Vector3( 1.5f * Time.deltaTime, 1.5f * Time.deltaTime, 1.5f * Time.deltaTime );
			if ( i.transform.localScale.x >= 0.7f )
			{
				i.transform.position = new Vector3( -2000f, 0, 0 );
				i.rigidbody.position = new Vector3( -2000f, 0, 0 );
				i.active = false;
				m_DisabledDisks.Add( i );
				m_garbage.Add( i );
			}
		}
		// Same two-pass removal as the spawn children: the finished discs are collected first and
		// removed from m_toDestroyed afterwards.
		foreach ( GameObject i in m_garbage )
		{
			if ( m_toDestroyed.Contains( i ) )
			{
				m_toDestroyed.Remove( i );
			}
		}
		m_garbage.Clear();
	}

	void KillAnimating()
	{
		// Returns every dying disc to the pool at once, so nothing is left animating when the game
		// ends. The disc is left inactive, with collider and gravity off.
		while ( m_toDestroyed.Count > 0 )
		{
			m_toDestroyed[ m_toDestroyed.Count - 1 ].rigidbody.useGravity = true;
			m_toDestroyed[ m_toDestroyed.Count - 1 ].rigidbody.collider.enabled = true;
			m_DisabledDisks.Add( m_toDestroyed[ m_toDestroyed.Count - 1 ] );
			m_toDestroyed[ m_toDestroyed.Count - 1 ].GetComponent<PackedSprite>().PlayAnim( 8 );
			m_toDestroyed[ m_toDestroyed.Count - 1 ].rigidbody.collider.enabled = false;
			m_toDestroyed[ m_toDestroyed.Count - 1 ].transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
			m_toDestroyed[ m_toDestroyed.Count - 1 ].rigidbody.useGravity = false;
			m_toDestroyed[ m_toDestroyed.Count - 1 ].active = false;
			m_toDestroyed.RemoveAt( m_toDestroyed.Count - 1 );
		}
	}

	public void BringInCredits()
	{
		m_credits.BringIn();

		m_RightMenuPanel.Dismiss();
		m_startPanel.Dismiss();
		m_titlePanel.Dismiss();
		m_optionsPanel.Dismiss();
	}

	public void Pause()
	{
		//UI must be enabled
		if ( mTuteState == TUTORIAL_STATE.TuteEnd && !m_TapToStartPanel.IsShowing )
		{
			if ( m_isPaused )
			{
				m_isPaused = false;

				m_PausePanel.Dismiss();
				m_UserDiskDropButton.active = true;
				Time.timeScale = m_currentTimeScale;
				m_pauseButton.active = true;
				m_Bar.active = true;

				if ( m_isMusicOn )
				{
					m_backgroundMusic.volume = m_bgMusicVolume;
				}
				else
				{
					m_backgroundMusic.volume = 0;
				}
			}
			else
			{
				m_isPaused = true;
				m_PausePanel.BringIn();
				m_pauseButton.active = true;
				m_UserDiskDropButton.active = false;
				// A time scale of 0 freezes physics and timed updates. Unpausing restores
				// m_currentTimeScale.
				Time.timeScale = 0;
				m_Bar.active = false;
				if ( m_isMusicOn )
				{
					m_backgroundMusic.volume = m_bgMusicVolume / 2;
				}
				else
				{
					m_backgroundMusic.volume = 0;
				}
				m_pointsDisplay.Text = "";
			}
		}
	}

	public void FromPauseMenuTomainMenu()
	{
		//The game was paused yes?
		Time.timeScale = m_currentTimeScale;
		m_isPaused = false;

		//Dismiss pause panel
		m_PausePanel.Dismiss();

		//Horseshit clear bug fix
		CleanUpConnector();
		//huge clean up from game field

		m_runGame = false;
		m_isPaused = false;
		m_Bar.active = false;
		// Looks the floor up by name instead of using the m_Floor reference.
		GameObject.Find( "Floor" ).active = false;
		m_discCombo.Clear();
		KillAnimating();
		m_speedModifier = 1f;
		m_currentLevel = 1;
		m_ballCounter = 0;
		m_HUDPanel.Dismiss();
		m_HUD_Bottom.Dismiss();

		//Target screens machine to start state

		//Title 
		m_titlePanel.BringIn();
		m_menuCrashSound.Play( 44100 );
		//Right Panel
		m_RightMenuPanel.BringIn();
		//Start Button
		m_startPanel.BringIn();
		m_menuCrashSound_panel.Play( 110250 );
		//Credits
		m_optionsPanel.BringIn();
	}

	//retry from current level in pause menu 
	public void PauseMenuRetry()
	{
		m_PausePanel.Dismiss();
		if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
		{
			m_HUDPanel.Dismiss();
			m_HUD_Bottom.Dismiss();
		}

		//Horseshit clear bug fix
		CleanUpConnector();
		//huge clean up from game field

		m_runGame = false;
		m_isPaused = false;
		// Retry leaves the bar on, and StartGame then resets the rest of the board.
		m_Bar.active = true;
		GameObject.Find( "Floor" ).active = false;
		m_discCombo.Clear();
		KillAnimating();
		m_speedModifier = 1f;
		m_currentLevel = 1;
		m_ballCounter = 0;
		m_finalScore.Text = "";
		for ( int i = 0; i < 6 - m_score.ToString().Length; i++ )
		{
			m_finalScore.Text += "0";
		}
		m_finalScore.Text += m_score.ToString();

		// reset everything relatingt to swipe removal.
		m_discWasTappedLastFrame = false;
		m_discWasTappedAgain = false;
		m_lastDiscTapped = null;
		m_doubleTapFrameCounter = 0;
		m_discWasTappedLastFrame = false;

		m_removalDot1.GetComponent<RemovalDots>().Reset();
		m_removalDot2.GetComponent<RemovalDots>().Reset();
		m_removalDot3.GetComponent<RemovalDots>().Reset();

		StartGame();
	}

	//Tap menu start button
	public void TapToStart()
	{
		m_TapToStartPanel.Dismiss();
		// The tutorial runs for the first three classic starts and is counted in saved data.
		// Arcade mode always starts straight away.
		if ( tutorialCount >= 3 || m_currentGameMode == GameMode.GM_TIME_ATTACK )
		{
			m_runGame = true;
			// The starting board comes from one 6-disc prefill drop.
			DiscDrop( true );
			//Enable user disk dropbutton
			m_UserDiskDropButton.active = true;
		}
		else
		{
			isPlayingTutorial = true;
			StartTutorial();
			tutorialCount++;
		}
		PreviewLabs.PlayerPrefs.SetInt( "PlayTutorial", tutorialCount );
		PreviewLabs.PlayerPrefs.Flush();
	}

	private bool CanRemoveSingleDisc()
	{
		if ( !m_removalDot1.GetComponent<RemovalDots>().isUsed() )
		{
			return true;
		}
		if ( !m_removalDot2.GetComponent<RemovalDots>().isUsed() )
		{
			return true;
		}
		if ( !m_removalDot3.GetComponent<RemovalDots>().isUsed() )
		{
			return true;
		}
		return false;
	}

	public void FromCreditsToMainMenu()
	{
		m_credits.Dismiss();

		//Title 
		m_titlePanel.BringIn();
		m_menuCrashSound.Play( 44100 );
		//Start Button
		m_startPanel.BringIn();
		//Right Panel
		m_RightMenuPanel.BringIn();
		m_menuCrashSound_panel.Play( 110250 );
		//Credits
		m_optionsPanel.BringIn();
	}

	public void FromMenuToInfoPages()
	{
		m_infoPages.BringIn();

		m_RightMenuPanel.Dismiss();
		m_startPanel.Dismiss();
		m_titlePanel.Dismiss();
		m_optionsPanel.Dismiss();
	}

	public void FromInfoPagesToMenu()
	{
		m_infoPages.Dismiss();

		//Title 
		m_titlePanel.BringIn();
		m_menuCrashSound.Play( 44100 );
		//Start Button
		m_startPanel.BringIn();
		//Right Panel
		m_RightMenuPanel.BringIn();
		m_menuCrashSound_panel.Play( 110250 );
		//Credits
		m_optionsPanel.BringIn();
	}

	public void DiscDrop( bool isPrefilling )
	{
		m_spawnTimer++;

		int _discColourType = Random.Range( 0, 24 );
		if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
		{
			_discColourType = Random.Range( 0, 25 );
		}
		Vector3 tmpSpawnPos = m_spawnPos.position;


		// One drop in five (a value of 4) keeps the first colour roll for all six discs, unless
		// this is a prefill.
		int randDiscDropType = Random.Range( 0, 5 );
		// drop 6 disks. ( 3 wide * 2 high )
		for ( int heightcount = 0; heightcount < 2; heightcount++ )
		{
			for ( int widthcount = 0; widthcount < 3; widthcount++ )
			{
				if ( isPrefilling )
				{
					if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
					{
						_discColourType = Random.Range( 0, 25 );
					}
					else
					{
						_discColourType = Random.Range( 0, 24 );
					}
				}
				else if ( randDiscDropType != 4 )
				{
					if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
					{
						_discColourType = Random.Range( 0, 25 );
					}
					else
					{
						_discColourType = Random.Range( 0, 24 );
					}
				}
				// when randDiscDropType is 4 the colour is not re-rolled, so the whole drop keeps one colour


				while ( m_ActiveDisks.Contains( m_DisabledDisks[ 0 ] ) )
				{
					m_DisabledDisks.Remove( m_DisabledDisks[ 0 ] );
				}

				GameObject currentDisk = m_DisabledDisks[ 0 ];
				tmpSpawnPos.x = -180 + 130 * widthcount;
				tmpSpawnPos.y = ( m_spawnPos.position.y + heightcount * 90 );
				currentDisk.transform.position = tmpSpawnPos;
				currentDisk.rigidbody.position = tmpSpawnPos;
				currentDisk.transform.localScale = m_diskPrefab.transform.localScale;
				m_ActiveDisks.Add( currentDisk );
				m_DisabledDisks.Remove( currentDisk );

				// CHANGE THE COLOUR OF THE NEW GAME OBJECT TO BE AS REPRESENTED BY THE 
				// COLOURS OBJECT ( FILLS ROLES NOT CONTAINED ELSEWHERE ) 

				// switch the disk prefab for a colour , chance spawn blues 
				int spriteAnimState = 0, coloursSpriteAnimState = 0;
				Texture disklight = a_orangeTrail;
				if ( _discColourType >= 0 && _discColourType <= 5 )
				{
					currentDisk.tag = "Disk_yellow";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_yellow";
					if ( m_isColourBlindOn )
					{
						spriteAnimState = 21;
					}
					else
					{
						spriteAnimState = 9;
					}
					coloursSpriteAnimState = 5;
					disklight = a_yellowTrail;
				}
				else if ( _discColourType > 5 && _discColourType <= 11 )
				{
					currentDisk.tag = "Disk_blue";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
					if ( m_isColourBlindOn )
					{
						spriteAnimState = 17;
					}
					else
					{
						spriteAnimState = 0;
					}

					coloursSpriteAnimState = 0;
					disklight = a_blueTrail;
				}
				else if ( _discColourType > 11 && _discColourType <= 17 )
				{
					currentDisk.tag = "Disk_green";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_green";
					if ( m_isColourBlindOn )
					{
						spriteAnimState = 19;
					}
					else
					{
						spriteAnimState = 2;
					}

					coloursSpriteAnimState = 1;
					disklight = a_greenTrail;
				}
				else if ( _discColourType > 17 && _discColourType <= 23 )
				{
					currentDisk.tag = "Disk_purple";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_purple";
					if ( m_isColourBlindOn )
					{
						spriteAnimState = 20;
					}
					else
					{
						spriteAnimState = 3;
					}

					coloursSpriteAnimState = 3;
					disklight = a_pinkTrail;
				}
				else
				{
					currentDisk.tag = "Disk_blue";
					currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
					if ( m_isColourBlindOn )
					{
						spriteAnimState = 17;
					}
					else
					{
						spriteAnimState = 0;
					}

					coloursSpriteAnimState = 0;
					disklight = a_blueTrail;
				}


				m_lastSpawned = currentDisk;


				// assign new colour behaviour to disk . 
				// change the sprite and colour indicator 
				// enable it for display
				// push it down .
				currentDisk.active = true;
				currentDisk.GetComponent<PackedSprite>().PlayAnim( spriteAnimState );
				m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState );
				currentDisk.rigidbody.AddForce( new Vector3( 0, BallLaunchVelocity, 0 ) );
				currentDisk.rigidbody.velocity = Vector3.zero;
				currentDisk.rigidbody.useGravity = true;
				currentDisk.rigidbody.collider.enabled = true;
				TrailRenderer t = currentDisk.GetComponent<TrailRenderer>();
				t.enabled = true;
				Material mMaterial = t.material;
				mMaterial.SetTexture( "_MainTex", disklight );
				currentDisk.GetComponent<Disc_Trail>().Restart();
				currentDisk.GetComponent<Growth>().Reset();
				currentDisk.layer = 9;
				currentDisk.GetComponent<Brick>().Reset();
				currentDisk.GetComponent<CoreOverload>().Start();
			}
		}
	}

	/// BackgroundMusic & Volume Functions
	private void FadeBgMusicOut()
	{
		if ( !m_isPaused )
		{
			Mathf.Lerp( m_backgroundMusic.volume, m_bgMusicVolume / 2, 1f * Time.deltaTime );
		}
	}

	private void FadeBgMusicIn()
	{
		if ( !m_isPaused )
		{
			Mathf.Lerp( m_backgroundMusic.volume, m_bgMusicVolume, 1f * Time.deltaTime );
		}
	}

	public void OpenZombieJuiceURL()
	{
		Application.OpenURL( "http://itunes.apple.com/au/app/id446278865" );
	}

	public void OpenHotTailURL()
	{
		Application.OpenURL( "http://itunes.apple.com/au/app/hot-tail/id435044599?mt=8" );
	}

	public void ToggleColourBlindMode()
	{
		if ( m_isColourBlindOn )
		{
			m_colourBlindToggle.SetState( 1 );
			m_isColourBlindOn = false;
		}
		else if ( !m_isColourBlindOn )
		{
			m_colourBlindToggle.SetState( 0 );
			m_isColourBlindOn = true;
		}

		PreviewLabs.PlayerPrefs.SetBool( "colourBlindOn", m_isColourBlindOn );
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void ToggleSound()
	{
		if ( m_isSoundOn )
		{
			m_soundToggle.SetState( 1 );
			m_isSoundOn = false;

			m_CollisionSound.volume = 0;
			m_NoAccessSound.volume = 0;
			m_connectionSound.volume = 0;
			m_destroyComboSound.volume = 0;
			m_detonatorSound.volume = 0;
			m_freezeSound.volume = 0;
			m_gameOverSound.volume = 0;
			m_loadGameSound.volume = 0;
			m_loadPlaySound.volume = 0;
			m_menuCrashSound.volume = 0;
			m_menuCrashSound_panel.volume = 0;
			m_spawnDiskSoundMusic.volume = 0;
			m_badConnectionSound.volume = 0;
			m_clickSound.volume = 0;
			m_growthSound.volume = 0;
			m_NoAccessSound.volume = 0;
			m_BridgeSound.volume = 0;
			m_EnterFusion.volume = 0;
			m_Multiplier.volume = 0;
			m_KillDiscFurySound.volume = 0;
		}
		else if ( !m_isSoundOn )
		{
			m_soundToggle.SetState( 0 );
			m_isSoundOn = true;

			if ( !m_loadGameSound.isPlaying )
			{
				m_loadGameSound.Play();
			}


			m_CollisionSound.volume = m_CollisionSoundVolume;
			m_NoAccessSound.volume = m_NoAccessSoundVolume;
			m_connectionSound.volume = m_connectionSoundVolume;
			m_destroyComboSound.volume = m_destroyComboSoundVolume;
			m_detonatorSound.volume = m_detonatorSoundVolume;
			m_freezeSound.volume = m_freezeSoundVolume;
			m_gameOverSound.volume = m_gameOverSoundVolume;
			m_loadGameSound.volume = m_loadGameSoundVolume;
			m_loadPlaySound.volume = m_loadPlaySoundVolume;
			m_menuCrashSound.volume = m_menuCrashSoundVolume;
			m_menuCrashSound_panel.volume = m_menuCrashSound_panelVolume;
			m_spawnDiskSoundMusic.volume = m_spawnDiskSoundMusicVolume;
			m_badConnectionSound.volume = m_badConnectionSoundVolume;
			m_clickSound.volume = m_clickSoundVolume;
			m_growthSound.volume = m_growthSoundVolume;
			m_NoAccessSound.volume = m_NoAccessSoundVolume;
			m_BridgeSound.volume = m_BridgeSoundVolume;
			m_EnterFusion.volume = m_EnterFusionVolume;
			m_Multiplier.volume = m_MultiplierVolume;
			m_KillDiscFurySound.volume = m_KillDiscFurySoundVolume;
		}

		PreviewLabs.PlayerPrefs.SetBool( "soundOn", m_isSoundOn );
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void ToggleMusic()
	{
		if ( m_isMusicOn )
		{
			m_musicToggle.SetState( 1 );
			m_isMusicOn = false;
			m_backgroundMusic.volume = 0f;
		}
		else if ( !m_isMusicOn )
		{
			m_musicToggle.SetState( 0 );
			m_isMusicOn = true;
			if ( !m_backgroundMusic.isPlaying )
			{
				m_backgroundMusic.Play();
			}
			m_backgroundMusic.volume = m_bgMusicVolume;
		}

		PreviewLabs.PlayerPrefs.SetBool( "musicOn", m_isMusicOn );
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void PlayGrowth()
	{
		m_growthSound.Play();
	}

	public void clearBrick( GameObject aBrickDisc )
	{
		m_toDestroyed.Add( aBrickDisc );
		m_ActiveDisks.Remove( aBrickDisc );
		aBrickDisc.GetComponent<PackedSprite>().PlayAnim( 8 );
		aBrickDisc.rigidbody.collider.enabled = false;
		aBrickDisc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
		aBrickDisc.rigidbody.useGravity = false;
	}

	public void UserDiscDrop()
	{
		// A manual drop works only after DiscDropTime has passed since the last one. Each drop
		// scores 20 times the number of drops so far, up to 200; from the tenth drop on it gives
		// 200.
		if ( UserDiscDropCooldown >= DiscDropTime )
		{
			DiscDrop( false );
			m_spawnDiskSoundMusic.Play();
			numberOfDiscDropPrompts++;
			int pointsForDropping = 20 * numberOfDiscDropPrompts;
			if ( pointsForDropping > 200 )
			{
				pointsForDropping = 200;
			}
			m_score += pointsForDropping;
			m_pointsDisplay.Text = "+" + pointsForDropping.ToString();
			pointDisplayTimer = 2f;
			UserDiscDropCooldown = 0;
		}

		// During the tutorial the drop button finishes the tutorial and starts the game. This
		// happens whether or not the cooldown allowed a drop above.
		if ( mTuteState == TUTORIAL_STATE.TuteThree || isPlayingTutorial )
		{
			mTuteState = TUTORIAL_STATE.TuteEnd;
			DiscDrop( false );
			m_spawnDiskSoundMusic.Play();
			isPlayingTutorial = false;
			m_runGame = true;
			mTutorialThree.Dismiss();
			GetComponent<TutorialIndicatorPulse>().SetActive( false );
		}
	}

	///  tutorial functions ///
	/// ////////////////////
	///  //////////////////

	public UIBistateInteractivePanel mTutorialOne;
	public UIBistateInteractivePanel mTutorialTwo;
	public UIBistateInteractivePanel mTutorialThree;
	public enum TUTORIAL_STATE { TuteOne, TuteTwo, TuteThree, TuteEnd };
	TUTORIAL_STATE mTuteState;
	bool PlayTutorial;

	bool isPlayingTutorial = false;

	bool hasPlayedTute1 = false;
	bool hasPlayedTute2 = false;
	bool hasPlayedTute3 = false;

	public bool mArcadeUnlocked;

	// start tute function.
	public void StartTutorial()
	{
		mTuteState = TUTORIAL_STATE.TuteOne;
		hasPlayedTute1 = false;
		hasPlayedTute2 = false;
		hasPlayedTute3 = false;
	}
	public void RunTutorial()
	{
		if ( m_currentGameMode == GameMode.GM_TIME_ATTACK )
		{
			m_ColorInidcator.active = false;
		}
		else
		{
			m_ColorInidcator.active = true;
		}

		// The tutorial always runs at normal speed, whatever the level speed was.
		Time.timeScale = 1f;
		switch ( mTuteState )
		{
			case TUTORIAL_STATE.TuteOne:
				if ( !hasPlayedTute1 )
				{
					Tute1();
					hasPlayedTute1 = true;
				}
				if ( ProcessSwipeForTutorial1() )
				{
					mTuteState = TUTORIAL_STATE.TuteTwo;
					mTutorialOne.Dismiss();
				}
				break;
			case TUTORIAL_STATE.TuteTwo:
				if ( !hasPlayedTute2 )
				{
					Tute2();
					hasPlayedTute2 = true;
				}
				if ( ProcessSwipeForTutorial2() )
				{
					mTuteState = TUTORIAL_STATE.TuteThree;
					mTutorialTwo.Dismiss();
				}
				break;
			case TUTORIAL_STATE.TuteThree:
				if ( !hasPlayedTute3 )
				{
					Tute3();
					hasPlayedTute3 = true;
				}
				break;

			case TUTORIAL_STATE.TuteEnd:
				// tutorial three and user tap drop is the same, but its second first
				//in the list. this state , is here, to keep it similar to Tute1 and Tute2
				//  1 && 2 both swipe at something , this one doesnt swipe, it just taps, so
				// the state transition code is fundamentally different.
				break;

		}
		AnimateDeath();
	}

	// swipe three green disks
	private void Tute1()
	{

		mTutorialOne.BringIn();

		for ( int i = 0; i < 3; i++ )
		{
			GameObject currentDisk = m_DisabledDisks[ 0 ];

			int spriteAnimState = 0, coloursSpriteAnimState = 0;
			Texture disklight = a_pinkTrail;

			if ( m_isColourBlindOn )
			{
				spriteAnimState = 19;
			}
			else
			{
				spriteAnimState = 2;
			}

			currentDisk.tag = "Disk_green";
			currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_green";
			coloursSpriteAnimState = 1;
			disklight = a_greenTrail;

			Vector3 tmpSpawnPos = m_spawnPos.transform.position;
			// The tutorial drops three green discs 180 units apart. A single swipe across them
			// completes the step.
			tmpSpawnPos.x = -180 + 180 * i;
			tmpSpawnPos.y = ( m_spawnPos.position.y );

			currentDisk.transform.position = tmpSpawnPos;
			currentDisk.rigidbody.position = tmpSpawnPos;
			currentDisk.transform.localScale = m_diskPrefab.transform.localScale;
			m_ActiveDisks.Add( currentDisk );
			m_DisabledDisks.Remove( currentDisk );

			currentDisk.active = true;
			currentDisk.GetComponent<PackedSprite>().PlayAnim( spriteAnimState );
			m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState );

			currentDisk.rigidbody.AddForce( new Vector3( 0, BallLaunchVelocity, 0 ) );
			currentDisk.rigidbody.velocity = Vector3.zero;
			currentDisk.rigidbody.useGravity = true;
			currentDisk.rigidbody.collider.enabled = true;

			TrailRenderer t = currentDisk.GetComponent<TrailRenderer>();
			t.enabled = true;
			Material mMaterial = t.material;
			mMaterial.SetTexture( "_MainTex", disklight );
			currentDisk.GetComponent<Disc_Trail>().Restart();
			currentDisk.GetComponent<Growth>().Reset();
			currentDisk.layer = 9;
			currentDisk.GetComponent<Brick>().Reset();
		}

		GetComponent<TutorialIndicatorPulse>().SetActive( false );
	}

	// three green discs plus a detonator disc
	private void Tute2()
	{

		mTutorialTwo.BringIn();


		for ( int i = 0; i < 3; i++ )
		{
			GameObject currentDisk = m_DisabledDisks[ 0 ];
			int spriteAnimState = 0, coloursSpriteAnimState = 0;

			currentDisk.tag = "Disk_green";
			currentDisk.GetComponent<SpawnDisk>().a_tag = "Disk_green";
			if ( m_isColourBlindOn )
			{
				spriteAnimState = 19;
			}
			else
			{
				spriteAnimState = 2;
			}

			coloursSpriteAnimState = 1;
			Texture disklight = a_greenTrail;

			Vector3 tmpSpawnPos = m_spawnPos.transform.position;
			tmpSpawnPos.x = -150 + 150 * i;
			tmpSpawnPos.y = ( m_spawnPos.position.y );

			currentDisk.transform.position = tmpSpawnPos;
			currentDisk.rigidbody.position = tmpSpawnPos;
			currentDisk.transform.localScale = m_diskPrefab.transform.localScale;
			m_ActiveDisks.Add( currentDisk );
			m_DisabledDisks.Remove( currentDisk );

			currentDisk.active = true;
			currentDisk.GetComponent<PackedSprite>().PlayAnim( spriteAnimState );
			m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState );

			currentDisk.rigidbody.AddForce( new Vector3( 0, BallLaunchVelocity, 0 ) );
			currentDisk.rigidbody.velocity = Vector3.zero;
			currentDisk.rigidbody.useGravity = true;
			currentDisk.rigidbody.collider.enabled = true;

			TrailRenderer t = currentDisk.GetComponent<TrailRenderer>();
			t.enabled = true;
			Material mMaterial = t.material;
			mMaterial.SetTexture( "_MainTex", disklight );
			currentDisk.GetComponent<Disc_Trail>().Restart();
			currentDisk.GetComponent<Growth>().Reset();
			currentDisk.layer = 9;
			currentDisk.GetComponent<Brick>().Reset();
		}

		GameObject currentDisk1 = m_DisabledDisks[ 0 ];
		int spriteAnimState1 = 0, coloursSpriteAnimState1 = 0;

		currentDisk1.tag = "Disk_detonator";
		currentDisk1.GetComponent<SpawnDisk>().a_tag = "Disk_detonator";
		spriteAnimState1 = 7;
		coloursSpriteAnimState1 = 4;
		Texture disklight1 = a_greenTrail;


		Vector3 tmpSpawnPos1 = m_spawnPos.transform.position;
		// The detonator drops 200 units above the green discs, so it lands on top and can join the
		// chain.
		tmpSpawnPos1.y += 200;

		currentDisk1.transform.position = tmpSpawnPos1;
		currentDisk1.rigidbody.position = tmpSpawnPos1;
		currentDisk1.transform.localScale = m_diskPrefab.transform.localScale;
		m_ActiveDisks.Add( currentDisk1 );
		m_DisabledDisks.Remove( currentDisk1 );

		currentDisk1.active = true;
		currentDisk1.GetComponent<PackedSprite>().PlayAnim( spriteAnimState1 );
		m_ColorInidcator.GetComponent<PackedSprite>().PlayAnim( coloursSpriteAnimState1 );

		currentDisk1.rigidbody.AddForce( new Vector3( 0, BallLaunchVelocity, 0 ) );
		currentDisk1.rigidbody.velocity = Vector3.zero;
		currentDisk1.rigidbody.useGravity = true;
		currentDisk1.rigidbody.collider.enabled = true;

		TrailRenderer t1 = currentDisk1.GetComponent<TrailRenderer>();
		t1.enabled = true;
		Material mMaterial1 = t1.material;
		mMaterial1.SetTexture( "_MainTex", disklight1 );
		currentDisk1.GetComponent<Disc_Trail>().Restart();
		currentDisk1.GetComponent<Growth>().Reset();
		currentDisk1.layer = 9;
		currentDisk1.GetComponent<Brick>().Reset();

		GetComponent<TutorialIndicatorPulse>().SetActive( false );
	}

	// user taps the disc drop button.
	private void Tute3()
	{
		mTutorialThree.BringIn();

		m_UserDiskDropButton.active = true;
		GetComponent<TutorialIndicatorPulse>().SetActive( true );
	}

	// set the mouseState flag for seeing if the process connector method should run
	// process the user drag method.
	// checks for validity of they swipe .
	// is is valid, set the flag m_lastfound , and popn it into the combo IList 
	// if it is not , remove the last added item into the conn
	// this all rolls into processConnector , which creates the Vector2 array of["connectable connectio]
	// creates lines frompoint A to point b...
	// this is we have  that [ A , B ,C ,D ] networkofd isks .
	// set flag for a 3 or greater combo , set the animation flag .
	private bool ProcessSwipeForTutorial1()
	{
		///Targeting a night screen
		m_TimerPanel.Dismiss();

		if ( Input.touchCount > 0 )
		{
			//First touchdown , enable a mouse state
			if ( Input.touches[ 0 ].phase == TouchPhase.Began )
			{
				m_mouseState = true;
			}
		}

		bool end = false;
		if ( Input.touchCount > 0 )
		{
			end = Input.touches[ 0 ].phase == TouchPhase.Ended;
		}

		if ( end )
		{
			// reset the bad connection sprite .
			m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
			// reset pitch to 1 , incase we ended it when it was elvated , this prevetns sound glitches
			m_connectionSound.pitch = 1.0f;

			/// remove the line 
			/// pop all off the IList 
			/// change colour 
			/// tap to remove , remove bool flag needed 

			// remove mouse state flag 
			m_mouseState = false;

			// rest combo colour 
			m_comboColour = null;

			// reset the vector array for the connector lift up .
			CleanUpConnector();

			// reset the last bad  connection flag because we want it to be able to make the sound again if its has the same object pos as the last bad connection.
			m_lastBadConnection = null;

			string type = null;
			m_lastTag = null;
			bool hasDetonator = false;

			// Stop single remove timer
			m_RemovalWaitTimer = 0f;
			m_RemovalHoldTimer = 0f;

			// For all the disc's in the combo , make sure they are no longer flagged as in use
			foreach ( GameObject Disc in m_discCombo )
			{
				Disc.GetComponent<SpawnDisk>().Reset();
			}

			//If more than 3 disks in the combo , then destroy all the disks in that combo and play a sound
			bool isGrowthComboPop = false;
			bool isPopped = false;
			// The first tutorial step accepts any combo of three or more. A failed release plays
			// the no-access sound and returns false so the step repeats.
			if ( m_discCombo.Count >= 3 )
			{
				isPopped = true;
				string whiteSwiped = "Disk_white";
				foreach ( GameObject Disc in m_discCombo )
				{
					if ( Disc.tag == "Disk_orange" || Disc.tag == "Disk_yellow" || Disc.tag == "Disk_purple" || Disc.tag == "Disk_red" || Disc.tag == "Disk_blue" || Disc.tag == "Disk_green" )
					{
						type = Disc.tag;
						whiteSwiped = type;
					}

					if ( Disc.tag == "Disk_detonator" )
					{
						hasDetonator = true;
					}
					// if not a brick the dump it into the destry pipeline, otherwise take the hit .
					if ( Disc.tag == "Disk_brick" )
					{
						Disc.GetComponent<Brick>().TakeSwipe();
					}
					else
					{
						m_toDestroyed.Add( Disc );
						m_ActiveDisks.Remove( Disc );
						Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
						Disc.rigidbody.collider.enabled = false;
						Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
						Disc.rigidbody.useGravity = false;
					}

					if ( Disc.tag == "Disk_growth" )
					{
						m_growthSound.Stop();
					}
				}
				GetComponent<BackgroundPulse>().Pulse( whiteSwiped );
				if ( hasDetonator )
				{
					m_detonatorSound.Play();
				}
				if ( isGrowthComboPop )
				{
					m_freezeSound.Play();
				}
				if ( !hasDetonator && !isGrowthComboPop )
				{
					m_destroyComboSound.Play();
				}
				if ( hasDetonator )
				{
					Detonate( type );
				}
				hasDetonator = false;




			}

			m_lastFound = null;
			m_discCombo.Clear();

			if ( !isPopped )
			{
				m_NoAccessSound.Play();
			}
			return isPopped;
		}


		if ( m_mouseState )
		{
			ProcessConnector();

			RaycastHit hit2 = new RaycastHit();
			//  raycast to see if its touchin something , if the combo is empty , fill it.
			if ( m_lastFound == null )
			{
				if ( Input.touchCount > 0 )
				{
					m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
				}

				if ( Physics.Raycast( m_ray, out hit2 ) )
				{
					if ( hit2.transform.tag == "Disk_orange" || hit2.transform.tag == "Disk_yellow" || hit2.transform.tag == "Disk_purple" || hit2.transform.tag == "Disk_blue" || hit2.transform.tag == "Disk_green" || hit2.transform.tag == "Disk_red" || hit2.transform.tag == "Disk_growth" || hit2.transform.tag == "Disk_detonator" || hit2.transform.tag == "Disk_spawn" || hit2.transform.tag == "Disk_brick" )
					{
						m_lastFound = hit2.transform.gameObject;
						m_discCombo.Add( hit2.transform.gameObject );
						m_lastTag = hit2.transform.tag;
						m_connectionSound.Play();
						if ( hit2.transform.tag == "Disk_orange" ||
							hit2.transform.tag == "Disk_yellow" ||
							hit2.transform.tag == "Disk_purple" ||
							hit2.transform.tag == "Disk_blue" ||
							hit2.transform.tag == "Disk_green" ||
							hit2.transform.tag == "Disk_red"
							)
						{
							m_comboColour = hit2.transform.tag;
						}

						// Detect if this is a double tap on a single disc .
						// We want to detect if the last frame was tapping a disk, and the disk capt. is the same as ours.
						if ( m_discWasTappedLastFrame && m_lastDiscTapped == hit2.transform.gameObject )
						{
							m_removeSingleDisc = true;
							m_discWasTappedLastFrame = false;
							m_lastDiscTapped = null;
							m_doubleTapFrameCounter = 0;
						}
						else if ( !m_discWasTappedLastFrame )
						{
							m_discWasTappedLastFrame = true;
							m_removeSingleDisc = false;
						}
						// Store the last disc tapped
						m_lastDiscTapped = hit2.transform.gameObject;
					}
				}
			}
			else
			{

				//  if the user drags back onto the disk or an arleady contained disk in the combo,
				//  we want to pop the connection line off that diskm and remove it from the combo 
				//  ( so that it can be readded  or a new one attatched.
				Vector3 fingerPos = new Vector3();
				if ( Input.touchCount > 0 )
				{
					fingerPos = Camera.mainCamera.ScreenToWorldPoint( Input.touches[ 0 ].position );
				}
				fingerPos.z = m_lastFound.transform.position.z;
				m_ray = new Ray( m_lastFound.transform.position, fingerPos - m_lastFound.transform.position );
				if ( Physics.Raycast( m_ray, out hit2, Vector3.Distance( fingerPos, m_lastFound.transform.position ) ) )
				{
					if ( hit2.transform.gameObject != m_lastFound )
					{
						if ( m_discCombo.Contains( hit2.transform.gameObject ) )
						{
							int indexOfDisc = m_discCombo.IndexOf( hit2.transform.gameObject );
							if ( m_discCombo.Count > 1 )
							{
								if ( indexOfDisc == m_discCombo.Count - 2 )
								{
									for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
									{
										m_discCombo.RemoveAt( m_discCombo.Count - 1 );
										CleanUpConnector();
										ProcessConnector();

										// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
										// and it adjustes the pitch up and down .
										m_connectionSound.pitch -= 0.1f;
										m_connectionSound.Play();
									}
								}
							}
							else
							{
								for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
								{
									m_discCombo.RemoveAt( m_discCombo.Count - 1 );
									CleanUpConnector();
									ProcessConnector();

									// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
									// and it adjustes the pitch up and down .
									m_connectionSound.pitch -= 0.1f;
									m_connectionSound.Play();
								}
							}
							m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
						}
						else
						{
							//Player may have taken finger off screen
							if ( Input.touchCount > 0 )
							{
								m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
							}
							RaycastHit tmp = new RaycastHit();
							if ( Physics.Raycast( m_ray, out tmp ) )
							{
								if ( m_discCombo.Contains( tmp.transform.gameObject ) )
								{
									int indexOfDisc = m_discCombo.IndexOf( tmp.transform.gameObject );

									if ( m_discCombo.Count > 1 )
									{
										if ( indexOfDisc == m_discCombo.Count - 2 )
										{
											for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
											{
												m_discCombo.RemoveAt( m_discCombo.Count - 1 );
												CleanUpConnector();
												ProcessConnector();

												// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
												// and it adjustes the pitch up and down .

												m_connectionSound.pitch -= 0.1f;
												m_connectionSound.Play();
											}
										}
									}
									else
									{
										for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
										{
											m_discCombo.RemoveAt( m_discCombo.Count - 1 );
											CleanUpConnector();
											ProcessConnector();

											// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
											// and it adjustes the pitch up and down .
											m_connectionSound.pitch -= 0.1f;
											m_connectionSound.Play();
										}
									}
									m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
								}
							}
						}

						//deal with the special disk type interactions
						if ( hit2.transform.gameObject.tag == "Disk_spawn" )
						{
							hit2.transform.GetComponent<SpawnDisk>().Disarm();
						}
						// add the disk to the combo .
						if ( m_comboColour == null ||
							( hit2.transform.gameObject.tag == m_comboColour ) ||
							hit2.transform.tag == "Disk_growth" ||
							hit2.transform.tag == "Disk_detonator" ||
							hit2.transform.tag == "Disk_spawn" ||
							hit2.transform.tag == "Disk_brick"
							)
						{
							if ( Vector3.Distance( hit2.point, m_lastFound.transform.position ) <= ConnectionDistance * m_lastFound.transform.localScale.x )
							{
								if ( !m_discCombo.Contains( hit2.transform.gameObject ) )
								{
									if ( hit2.transform.tag == "Disk_growth" ||
										hit2.transform.tag == "Disk_detonator" ||
										hit2.transform.tag == "Disk_spawn" ||
										hit2.transform.tag == "Disk_brick"
										)
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
									else
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_lastTag = m_lastFound.tag;
										m_comboColour = hit2.transform.tag;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
								}
							}
							else
							{
								if ( m_lastBadConnection == null )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else if ( m_lastBadConnection != hit2.transform.gameObject )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else
								{
									m_lastBadConnection = hit2.transform.gameObject;
								}
								m_BadConnection.transform.position = hit2.transform.position;
							}
						}
						else
						{
							m_BadConnection.transform.position = hit2.transform.position;
							if ( m_lastBadConnection == null )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else if ( m_lastBadConnection != hit2.transform.gameObject )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else
							{
								m_lastBadConnection = hit2.transform.gameObject;
							}
						}

					}
				}
				else
				{
					m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
				}
			}
		}
		return false;
	}

	//Deals with tutorial. Player swipes three green disks so explaination of swiping and necks.
	private bool ProcessSwipeForTutorial2()
	{
		bool isPopped = false;
		///Targeting a night screen
		m_TimerPanel.Dismiss();

		if ( Input.touchCount > 0 )
		{
			//First touchdown , enable a mouse state
			if ( Input.touches[ 0 ].phase == TouchPhase.Began )
			{
				m_mouseState = true;
			}
		}

		bool end = false;
		if ( Input.touchCount > 0 )
		{
			end = Input.touches[ 0 ].phase == TouchPhase.Ended;
		}

		if ( end )
		{
			// reset the bad connection sprite .
			m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
			// reset pitch to 1 , incase we ended it when it was elvated , this prevetns sound glitches
			m_connectionSound.pitch = 1.0f;

			/// remove the line 
			/// pop all off the IList 
			/// change colour 
			/// tap to remove , remove bool flag needed 

			// remove mouse state flag 
			m_mouseState = false;

			// rest combo colour 
			m_comboColour = null;

			// reset the vector array for the connector lift up .
			CleanUpConnector();

			// reset the last bad  connection flag because we want it to be able to make the sound again if its has the same object pos as the last bad connection.
			m_lastBadConnection = null;

			string type = null;
			m_lastTag = null;
			bool hasDetonator = false;

			// Stop single remove timer
			m_RemovalWaitTimer = 0f;
			m_RemovalHoldTimer = 0f;

			// For all the disc's in the combo , make sure they are no longer flagged as in use
			foreach ( GameObject Disc in m_discCombo )
			{
				Disc.GetComponent<SpawnDisk>().Reset();
			}

			//If more than 3 disks in the combo , then destroy all the disks in that combo and play a sound
			bool isGrowthComboPop = false;
			bool isBrickComboPop = false;

			int normalDisksCanPop = 0;
			foreach ( GameObject Disc in m_discCombo )
			{
				if ( Disc.tag == "Disk_brick" || Disc.tag == "Disk_spawn" || Disc.tag == "Disk_growth" || Disc.tag == "Disk_detonator" )
				{
					isBrickComboPop = true;
				}
				else
				{
					normalDisksCanPop++;
				}
			}

			// DIFFERENT COMBO TYPES //
			// if there is a special disk in the combo , manage it differntly . no swaping will be possible for us
			if ( isBrickComboPop )
			{
				// The second step passes only when the combo includes a special disc and at least
				// three coloured discs.
				if ( normalDisksCanPop >= 3 )
				{
					isPopped = true;
					string whiteSwiped = "Disk_white";
					foreach ( GameObject Disc in m_discCombo )
					{
						if ( Disc.tag == "Disk_orange" || Disc.tag == "Disk_yellow" || Disc.tag == "Disk_purple" || Disc.tag == "Disk_red" || Disc.tag == "Disk_blue" || Disc.tag == "Disk_green" )
						{
							type = Disc.tag;
							whiteSwiped = type;
						}

						if ( Disc.tag == "Disk_detonator" )
						{
							hasDetonator = true;
						}
						// if not a brick the dump it into the destry pipeline, otherwise take the hit .
						if ( Disc.tag == "Disk_brick" )
						{
							Disc.GetComponent<Brick>().TakeSwipe();
						}
						else
						{
							m_toDestroyed.Add( Disc );
							m_ActiveDisks.Remove( Disc );
							Disc.GetComponent<PackedSprite>().PlayAnim( 8 );
							Disc.rigidbody.collider.enabled = false;
							Disc.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
							Disc.rigidbody.useGravity = false;
						}

						if ( Disc.tag == "Disk_growth" )
						{
							m_growthSound.Stop();
						}
					}
					GetComponent<BackgroundPulse>().Pulse( whiteSwiped );
					if ( hasDetonator )
					{
						m_detonatorSound.Play();
					}
					if ( isGrowthComboPop )
					{
						m_freezeSound.Play();
					}
					if ( !hasDetonator && !isGrowthComboPop )
					{
						m_destroyComboSound.Play();
					}
					if ( hasDetonator )
					{
						Detonate( type );
					}
					hasDetonator = false;
				}
			}

			m_lastFound = null;
			m_discCombo.Clear();

			if ( !isPopped )
			{
				m_NoAccessSound.Play();
			}
			return isPopped;
		}

		if ( m_mouseState )
		{
			ProcessConnector();

			RaycastHit hit2 = new RaycastHit();
			//Is the disk combo empty .
			if ( m_lastFound == null )
			{

				if ( Input.touchCount > 0 )
				{
					m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
				}

				if ( Physics.Raycast( m_ray, out hit2 ) )
				{
					if ( hit2.transform.tag == "Disk_orange" || hit2.transform.tag == "Disk_yellow" || hit2.transform.tag == "Disk_purple" || hit2.transform.tag == "Disk_blue" || hit2.transform.tag == "Disk_green" || hit2.transform.tag == "Disk_red" || hit2.transform.tag == "Disk_growth" || hit2.transform.tag == "Disk_detonator" || hit2.transform.tag == "Disk_spawn" || hit2.transform.tag == "Disk_brick" )
					{
						m_lastFound = hit2.transform.gameObject;
						m_discCombo.Add( hit2.transform.gameObject );
						m_lastTag = hit2.transform.tag;
						m_connectionSound.Play();
						if ( hit2.transform.tag == "Disk_orange" ||
							hit2.transform.tag == "Disk_yellow" ||
							hit2.transform.tag == "Disk_purple" ||
							hit2.transform.tag == "Disk_blue" ||
							hit2.transform.tag == "Disk_green" ||
							hit2.transform.tag == "Disk_red"
							)
						{
							m_comboColour = hit2.transform.tag;
						}

						// Detect if this is a double tap on a single disc .
						// We want to detect if the last frame was tapping a disk, and the disk capt. is the same as ours.
						if ( m_discWasTappedLastFrame && m_lastDiscTapped == hit2.transform.gameObject )
						{
							m_removeSingleDisc = true;
							m_discWasTappedLastFrame = false;
							m_lastDiscTapped = null;
							m_doubleTapFrameCounter = 0;
						}
						else if ( !m_discWasTappedLastFrame )
						{
							m_discWasTappedLastFrame = true;
							m_removeSingleDisc = false;
						}
						// Store the last disc tapped
						m_lastDiscTapped = hit2.transform.gameObject;
					}
				}
			}
			else
			{

				//  if the user drags back onto the disk or an arleady contained disk in the combo,
				//  we want to pop the connection line off that diskm and remove it from the combo 
				//  ( so that it can be readded  or a new one attatched.
				Vector3 fingerPos = new Vector3();
				if ( Input.touchCount > 0 )
				{
					fingerPos = Camera.mainCamera.ScreenToWorldPoint( Input.touches[ 0 ].position );
				}
				fingerPos.z = m_lastFound.transform.position.z;
				m_ray = new Ray( m_lastFound.transform.position, fingerPos - m_lastFound.transform.position );
				if ( Physics.Raycast( m_ray, out hit2, Vector3.Distance( fingerPos, m_lastFound.transform.position ) ) )
				{
					if ( hit2.transform.gameObject != m_lastFound )
					{
						if ( m_discCombo.Contains( hit2.transform.gameObject ) )
						{
							int indexOfDisc = m_discCombo.IndexOf( hit2.transform.gameObject );
							if ( m_discCombo.Count > 1 )
							{
								if ( indexOfDisc == m_discCombo.Count - 2 )
								{
									for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
									{
										m_discCombo.RemoveAt( m_discCombo.Count - 1 );
										CleanUpConnector();
										ProcessConnector();

										// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
										// and it adjustes the pitch up and down .
										m_connectionSound.pitch -= 0.1f;
										m_connectionSound.Play();
									}
								}
							}
							else
							{
								for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
								{
									m_discCombo.RemoveAt( m_discCombo.Count - 1 );
									CleanUpConnector();
									ProcessConnector();

									// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
									// and it adjustes the pitch up and down .
									m_connectionSound.pitch -= 0.1f;
									m_connectionSound.Play();
								}
							}
							m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
						}
						else
						{
							//Player may have taken finger off screen
							if ( Input.touchCount > 0 )
							{
								m_ray = Camera.mainCamera.ScreenPointToRay( Input.touches[ 0 ].position );
							}
							RaycastHit tmp = new RaycastHit();
							if ( Physics.Raycast( m_ray, out tmp ) )
							{
								if ( m_discCombo.Contains( tmp.transform.gameObject ) )
								{
									int indexOfDisc = m_discCombo.IndexOf( tmp.transform.gameObject );

									if ( m_discCombo.Count > 1 )
									{
										if ( indexOfDisc == m_discCombo.Count - 2 )
										{
											for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
											{
												m_discCombo.RemoveAt( m_discCombo.Count - 1 );
												CleanUpConnector();
												ProcessConnector();

												// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
												// and it adjustes the pitch up and down .
												m_connectionSound.pitch -= 0.1f;
												m_connectionSound.Play();
											}
										}
									}
									else
									{
										for ( int i = indexOfDisc; i < m_discCombo.Count; i++ )
										{
											m_discCombo.RemoveAt( m_discCombo.Count - 1 );
											CleanUpConnector();
											ProcessConnector();

											// assign some sound pitch elevation stuff , up and down not just down ya look at the HUD data
											// and it adjustes the pitch up and down .
											m_connectionSound.pitch -= 0.1f;
											m_connectionSound.Play();
										}
									}
									m_lastFound = m_discCombo[ m_discCombo.Count - 1 ];
								}
							}
						}

						//deal with the special disk type interactions
						if ( hit2.transform.gameObject.tag == "Disk_spawn" )
						{
							hit2.transform.GetComponent<SpawnDisk>().Disarm();
						}
						// add the disk to the combo .
						if ( m_comboColour == null ||
							( hit2.transform.gameObject.tag == m_comboColour ) ||
							hit2.transform.tag == "Disk_growth" ||
							hit2.transform.tag == "Disk_detonator" ||
							hit2.transform.tag == "Disk_spawn" ||
							hit2.transform.tag == "Disk_brick"
							)
						{
							if ( Vector3.Distance( hit2.point, m_lastFound.transform.position ) <= ConnectionDistance * m_lastFound.transform.localScale.x )
							{
								if ( !m_discCombo.Contains( hit2.transform.gameObject ) )
								{
									if ( hit2.transform.tag == "Disk_growth" ||
										hit2.transform.tag == "Disk_detonator" ||
										hit2.transform.tag == "Disk_spawn" ||
										hit2.transform.tag == "Disk_brick"
										)
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
									else
									{
										m_discCombo.Add( hit2.transform.gameObject );
										m_lastFound = hit2.transform.gameObject;
										m_lastTag = m_lastFound.tag;
										m_comboColour = hit2.transform.tag;
										m_connectionSound.pitch += 0.1f;
										m_connectionSound.Play();
									}
								}
							}
							else
							{
								if ( m_lastBadConnection == null )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else if ( m_lastBadConnection != hit2.transform.gameObject )
								{
									m_badConnectionSound.Play();
									m_lastBadConnection = hit2.transform.gameObject;
								}
								else
								{
									m_lastBadConnection = hit2.transform.gameObject;
								}
								m_BadConnection.transform.position = hit2.transform.position;
							}
						}
						else
						{
							m_BadConnection.transform.position = hit2.transform.position;
							if ( m_lastBadConnection == null )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else if ( m_lastBadConnection != hit2.transform.gameObject )
							{
								m_badConnectionSound.Play();
								m_lastBadConnection = hit2.transform.gameObject;
							}
							else
							{
								m_lastBadConnection = hit2.transform.gameObject;
							}
						}

					}
				}
				else
				{
					m_BadConnection.transform.position = new Vector3( -1000f, -1000f, 0f );
				}
			}
		}
		return isPopped;
	}

	//This function behaves as though the player has completed the tutorial.
	public void SkipTutorial()
	{
		// Skipping sends the tutorial straight to its end: the current panel is dismissed and the
		// game starts as if the drop button had been pressed.
		if ( isPlayingTutorial )
		{
			switch ( mTuteState )
			{
				case _GameManager.TUTORIAL_STATE.TuteOne:
					this.mTutorialOne.Dismiss();
					break;
				case _GameManager.TUTORIAL_STATE.TuteTwo:
					this.mTutorialTwo.Dismiss();
					break;
				case _GameManager.TUTORIAL_STATE.TuteThree:
					this.mTutorialThree.Dismiss();
					break;
				default:
					break;
			}
			mTuteState = TUTORIAL_STATE.TuteEnd;
			DiscDrop( false );
			m_spawnDiskSoundMusic.Play();
			isPlayingTutorial = false;
			m_runGame = true;
			GetComponent<TutorialIndicatorPulse>().SetActive( false );
			m_UserDiskDropButton.active = true;
		}
	}

	public void ForceHardMode()
	{
		PreviewLabs.PlayerPrefs.SetInt( "Difficulty", ( int )DIFFICULTY.HARD );
		m_forceDifficultyPanel.Dismiss();
		m_endGamePanel.BringIn();
		PreviewLabs.PlayerPrefs.Flush();
	}
	//Clicked the OK button on your difficulty change
	public void HardModeAccepted()
	{
		PreviewLabs.PlayerPrefs.SetInt( "Difficulty", ( int )DIFFICULTY.HARD );
		m_suggestDifficultyPanel.Dismiss();
		m_endGamePanel.BringIn();
		PreviewLabs.PlayerPrefs.Flush();
	}
	//You said no...
	public void HardModeDenied()
	{
		m_suggestDifficultyPanel.Dismiss();
		m_endGamePanel.BringIn();
	}

	public void EndOverload()
	{
		foreach ( GameObject _actDisk in m_ActiveDisks )
		{
			_actDisk.GetComponent<CoreOverload>().EndCoreOverload();
		}
	}

	public void AracadeStart()
	{
		mArcade.StartGame();
	}

	public void FromPerkSelectionToMainMenu()
	{
		if ( !mPerkPanel.IsShowing )
		{
			mPerkCreditPurchaseScreen.Dismiss();
			mPerkPanel.BringIn();
		}
		else
		{
			//The game was paused yes?
			Time.timeScale = m_currentTimeScale;
			m_isPaused = false;

			//Dismiss pause panel
			m_PausePanel.Dismiss();

			//Horseshit clear bug fix
			CleanUpConnector();
			//huge clean up from game field

			m_runGame = false;
			m_isPaused = false;
			m_Bar.active = false;
			GameObject.Find( "Floor" ).active = false;
			m_discCombo.Clear();
			KillAnimating();
			m_speedModifier = 1f;
			m_currentLevel = 1;
			m_ballCounter = 0;
			mPerkTopPanel.Dismiss();
			mPerkBottomPanel.Dismiss();
			mPerkPanel.Dismiss();

			//Target screens machine to start state

			//Title 
			m_titlePanel.BringIn();
			m_menuCrashSound.Play( 44100 );
			//Right Panel
			m_RightMenuPanel.BringIn();
			//Start Button
			m_startPanel.BringIn();
			m_menuCrashSound_panel.Play( 110250 );
			//Credits
			m_optionsPanel.BringIn();
		}
	}

	public void MorePink()
	{
		// The required balance is higher than the price: 200 is required and 150 is taken here,
		// 100 is required and 50 taken for the cheaper perks, and 150 is required and 100 taken
		// for faster spawn.
		if ( mCreditBank.GetCredits() >= 200 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.MORE_PINK;
			AracadeStart();
			mCreditBank.TakeCredits( 150 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void ExtraTenSeconds()
	{
		if ( mCreditBank.GetCredits() >= 200 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.TEN_SECONDS;
			AracadeStart();
			mCreditBank.TakeCredits( 150 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void DropThreeDiscs()
	{
		if ( mCreditBank.GetCredits() >= 100 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.DROP_3_DISCS;
			AracadeStart();
			mCreditBank.TakeCredits( 50 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void TwoDiscCombo()
	{
		if ( mCreditBank.GetCredits() >= 100 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.TWO_DISC_COMBO;
			AracadeStart();
			mCreditBank.TakeCredits( 50 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void LongConnection()
	{
		if ( mCreditBank.GetCredits() >= 100 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.INFINITE_CONNECTION;
			AracadeStart();
			mCreditBank.TakeCredits( 50 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void FasterSpawn()
	{
		if ( mCreditBank.GetCredits() >= 150 )
		{
			mArcade.mCurrentPerk = Arcade.PERKS.FASTER_SPAWN;
			AracadeStart();
			mCreditBank.TakeCredits( 100 );
			m_clickSound.Play();
		}
		else
		{
			m_NoAccessSound.Play();
		}
	}

	public void BringInCreditPurchase()
	{
		if ( !mPerkCreditPurchaseScreen.IsShowing )
		{
			mPerkCreditPurchaseScreen.BringIn();
			mPerkPanel.Dismiss();
		}
	}

	/// <summary>
	/// This does nothing while the perk panel is already showing, so a repeated tap cannot bring it
	/// in twice.
	/// </summary>
	public void DismissCreditPurchase()
	{
		if ( !mPerkPanel.IsShowing )
		{
			mPerkCreditPurchaseScreen.Dismiss();
			mPerkPanel.BringIn();
		}
	}

	public void BuyTierThreeCredits()
	{
		transform.GetComponent<StoreProcessor>().BuyTierThreeCredits();
	}

	public void BuyTierTwoCredits()
	{
		transform.GetComponent<StoreProcessor>().BuyTierTwoCredits();
	}

	public void BuyTierOneCredits()
	{
		transform.GetComponent<StoreProcessor>().BuyTierOneCredits();
	}

	public void PlayTrialPanel()
	{

	}

	public void LockedOut()
	{
		mLockedOutScreen.BringIn();
	}

	public void LockedOutBack()
	{
		mLockedOutScreen.Dismiss();
	}

	public void LockedOutPuchase()
	{
		GetComponent<StoreProcessor>().BuyArcadeMode();
		mLockedOutScreen.Dismiss();
	}

	public void RestorePurchases()
	{
		GetComponent<StoreProcessor>().RestorePurchasePressed();
	}

	public void PlayATrial()
	{
		// Each trial is used up and saved before the game starts, so quitting mid-game does not
		// refund it.
		mTrialAttempts--;
		PreviewLabs.PlayerPrefs.SetInt( "TrialAttempts", mTrialAttempts );
		PreviewLabs.PlayerPrefs.Flush();
		mTrialPanel.Dismiss();
		StartGame();
	}

	public void QuitPerkPrompt()
	{
		mPerkPrompt.Dismiss();
	}

	public void TrialPanelBack()
	{
		mTrialPanel.Dismiss();
	}

	public void StartCoreOverload()
	{
		mArcade.StartCoreOverload();
	}

	private bool m_tiltLeftCalibrated = false;

	public void ConnectingPanelClick()
	{
		if ( !transform.GetComponent<StoreProcessor>().mConnecting )
		{
			if ( transform.GetComponent<StoreProcessor>().mPurchasedPanel.IsShowing )
			{
				transform.GetComponent<StoreProcessor>().mPurchasedPanel.Dismiss();
			}
		}
	}

	public UIPanel m_calibratePanel;
	public PackedSprite m_tiltLeftInstructions;
	public PackedSprite m_tiltRightInstructions;

	public void ToggleTilt()
	{
		transform.GetComponent<TiltController>().enabled = !transform.GetComponent<TiltController>().enabled;
		if ( transform.GetComponent<TiltController>().enabled )
		{
			m_calibratePanel.BringIn();
			m_tiltToggle.SetState( 0 );
			m_isTiltOn = true;
		}
		else
		{
			m_tiltToggle.SetState( 1 );
			m_isTiltOn = false;
			// Turning tilt off restores fixed downward gravity of 500.
			Physics.gravity = new Vector3( 0f, -500f, 0f );
		}

		PreviewLabs.PlayerPrefs.SetBool( "tiltOn", m_isTiltOn );
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void CalibrateOKPressed()
	{
		// Calibration needs two OK presses, left first and then right. The flag alternates between
		// them.
		if ( !m_tiltLeftCalibrated )
		{
			m_tiltLeftCalibrated = true;
			gameObject.SendMessage( "CalibrateLeft" );
			m_tiltLeftInstructions.Hide( true );
			m_tiltRightInstructions.Hide( false );
		}
		else
		{
			m_tiltLeftCalibrated = false;
			gameObject.SendMessage( "CalibrateRight" );
			m_calibratePanel.Dismiss();
			m_tiltRightInstructions.Hide( true );
			m_tiltLeftInstructions.Hide( false );
		}
	}

	public void Quit()
	{
		Application.Quit();
	}

	public void DontQuit()
	{
		mQuitPanel.Dismiss();
	}

	//Open popup have been paused.
	public void ResumeGame()
	{
		//Resume.
		AudioListener.pause = false;
		mSuspendedPanel.Dismiss();
		if ( m_isMusicOn )
		{
			m_backgroundMusic.volume = m_bgMusicVolume / 2;
		}
	}

	/// load all player perferences
	private void Load()
	{
		//Easbly successful to load data
		if ( PreviewLabs.PlayerPrefs.HasKey( "tiltOn" ) )
		{
			m_isTiltOn = PreviewLabs.PlayerPrefs.GetBool( "tiltOn" );
			if ( !m_isTiltOn )
			{
				ToggleTilt();
			}
		}
		else
		{
			m_isTiltOn = false;
			// With no saved tilt setting, this toggles tilt on from off and brings in the
			// calibration panel.
			ToggleTilt();
		}

		//Easbly successful to load data
		if ( PreviewLabs.PlayerPrefs.HasKey( "soundOn" ) )
		{
			m_isSoundOn = PreviewLabs.PlayerPrefs.GetBool( "soundOn" );
			if ( !m_isSoundOn )
			{
				m_isSoundOn = true;
				ToggleSound();
			}
		}
		else
		{
			m_isSoundOn = true;
		}

		//Easbly successful to load data
		if ( PreviewLabs.PlayerPrefs.HasKey( "musicOn" ) )
		{
			m_isMusicOn = PreviewLabs.PlayerPrefs.GetBool( "musicOn" );
			if ( !m_isMusicOn )
			{
				m_isMusicOn = true;
				ToggleMusic();
			}
		}
		else
		{
			m_isMusicOn = true;
		}

		if ( PreviewLabs.PlayerPrefs.HasKey( "colourBlindOn" ) )
		{
			m_isColourBlindOn = PreviewLabs.PlayerPrefs.GetBool( "colourBlindOn" );
			if ( !m_isColourBlindOn )
			{
				m_colourBlindToggle.SetState( 1 );
			}
		}
		else
		{
			// With no saved colour-blind setting, the flag is set to on and then toggled, so the
			// default is off.
			m_isColourBlindOn = true;
			ToggleColourBlindMode();
		}
	}
}
