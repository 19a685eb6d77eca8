/*
 * Runs one timed round of the disc-swiping mode on top of a shared _GameManager, which holds the
 * HUD elements, sounds, score and in-progress chain state that this class reads and writes. Init
 * stores references once; Start resets a round and leaves it in perk selection, PerkSelection
 * shows the perk screens, and StartGame applies the chosen perk and lets Update begin counting.
 * Each frame the caller drives Update with a time step, Spawn to launch discs from the disabled
 * pool into the active list, and Swipe to build a chain of touched discs and score it on release.
 * Swiped connector discs fill a meter that StartCoreOverload turns into a timed overload, which
 * freezes the round clock, lights nine triggers in turn and ends through EndCoreOverload.
 * HandleEndGameScoreTables records the high score, the credits and the trial attempts once the
 * round is over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Arcade HUD and game handler. Drops random discs and lets you swipe same coloured discs together to clear them. The round is timed
/// and the game ends when the timer runs out. Keeps track of your highest score and displays it at the end of the round. Contains an
/// animated on screen meter that fills up as you swipe connector discs, which triggers the core overload.
/// </summary>
public class Arcade
{
    /// <summary>
    /// Shared manager that owns the HUD text, sounds, overload triggers, score and the chain state
    /// (m_lastFound, m_comboColour, m_mouseState); the methods below read and write all of these
    /// through it.
    /// </summary>
    public _GameManager mGameManager;

    /// <summary>
    /// The amount of seconds between each overload trigger being activated during a core overload
    /// </summary>
    public float mCoreOverloadTranstionIntervals;

    /// <summary>
    /// The amount of seconds the player has between combos swipes before the multiplier gets reset
    /// </summary>
    public float mComboTime;

    /// <summary>
    /// The amount of seconds the core overload lasts before it ends
    /// </summary>
    private float mOverLoadTimeOut;

    /// <summary>
    /// The current multiplier that would be added to the score.
    /// </summary>
    private int mMultiplier;

    /// <summary>
    /// The color of the previous swipe
    /// </summary>
    private string mLastComboColor;

    /// <summary>
    /// The spawn timer that counts up to mSpawnTime then spawns the disks then reseets
    /// </summary>
    private float mSpawnTimer;

    /// <summary>
    /// The time between each time the discs spawn.
    /// </summary>
    private float mSpawnTime;

    /// <summary>
    /// The amount of seconds to wait on the game over screen before going back to the main menu.
    /// </summary>
    private float mGameOverTimer;

    /// <summary>
    /// True if the game is not over.
    /// </summary>
    private bool mIsRunning;

    /// <summary>
    /// The amount of credits that the user has gotten this play trhough (resets on play again)
    /// </summary>
    private int mCreditsEarned;

    /// <summary>
    /// The number of discs that have spawned throughout the this play through (resets on play again).
    /// </summary>
    private int mBallCounter;

    /// <summary>
    /// The total time that the game can be played
    /// </summary>
	private float GameModeTimer;

    /// <summary>
    /// The position of the last disc that was swiped (used for multipler placement)
    /// </summary>
    private Vector2 mLastTouchPostion;

    /// <summary>
    /// The position the discs spawn from.
    /// </summary>
    private Vector3 mSpawnPosition;

    /// <summary>
    /// The texture for orange trail
    /// </summary>
    private Texture mOrangeTrail;

    /// <summary>
    /// The texture used for blue trails
    /// </summary>
    private Texture mBlueTrail;

    /// <summary>
    /// The texture used for yellow trails.
    /// </summary>
    private Texture mYellowTrail;

    /// <summary>
    /// The texture used for pink trails
    /// </summary>
    private Texture mPinkTrail;

    /// <summary>
    /// the purple trail.
    /// </summary>
    private Texture mPurpleTrail;

    /// <summary>
    /// the green trail.
    /// </summary>
    private Texture mGreenTrail;

    /// <summary>
    /// The combo count down that if it hits 0 it resets the combo multipler.
    /// </summary>
    private float mComboCountDown;

    /// <summary>
    /// last disc that was spawned
    /// </summary>
    private GameObject mLastSpawned;

    /// <summary>
    /// the disc the tells you the nex disc color spawning.
    /// </summary>
    private GameObject mColorIndicator;

    /// <summary>
    /// The previous difficulty that the user was playing.
    /// </summary>
    private _GameManager.DIFFICULTY mDifficulty;

    /// <summary>
    /// The velocity of the discs when they first spawn.
    /// </summary>
    private float mBallLaunchVelocity;

    /// <summary>
    /// The last tag swiped.
    /// </summary>
    private string mLastTag;
    /// <summary>
    /// Chain colour saved when a disc joins just after a connector; popping a connector off the
    /// chain restores it to m_comboColour.
    /// </summary>
    private string mPreviousColor;
    /// <summary>
    /// Ray used to pick the disc under the touch; on frames with no touch it keeps its previous
    /// value.
    /// </summary>
    private Ray mRay;
    /// <summary>
    /// Set when a connector joins the chain, and cleared when a connector is popped or the touch
    /// ends.
    /// </summary>
    private bool mConnectorIsInCombo;
    /// <summary>
    /// True while the newest chain link is a connector, which lets the next disc be of any colour;
    /// the first disc accepted after it clears the flag.
    /// </summary>
    private bool mComboIsInConnectionMode;
    /// <summary>
    /// True when the PlayPerkPromptTrial key is unset; PerkSelection shows the prompt, then stores
    /// 2 so later rounds skip it.
    /// </summary>
    private bool mPerkPromptTrial;
    /// <summary>
    /// Same rule as the trial flag, but for the unlocked mode and the PlayPerkPromptReal key.
    /// </summary>
    private bool mPerkPromptReal;
    /// <summary>
    /// Seconds since the current overload started, held at 0 while no overload runs. Reaching 1
    /// starts the drain, and multiples of mCoreOverloadTranstionIntervals choose which trigger
    /// lights.
    /// </summary>
    private float mCoreOverloadDelay;

    /// <summary>
    /// The amount of connector discs that have been swiped, used to determine how many seconds long the core overload needs to last.
    /// </summary>
    private int mCoreOverload;

    /// <summary>
    /// the amount of seconds that have passed since the last connector disc was swiped / came on screen.
    /// </summary>
    private float mTimeSinceLastConnector;

    /// <summary>
    /// if the combo multiplier is active.
    /// </summary>
    private bool mComboActive;

    /// <summary>
    /// Seconds the overload has drained, counted only after the one-second lead-in; the overload
    /// ends once this reaches mOverLoadTimeOut, and it returns to 0 whenever no overload runs.
    /// </summary>
    private float mOverLoadTimer;
    /// <summary>
    /// True from StartCoreOverload until the frame the drain runs out; while it is set, the round
    /// clock stops.
    /// </summary>
    private bool mIsCoreOverloaded;
    /// <summary>
    /// Lifetime count that is loaded from the TotalDiscsDeleted preference, then saved and flushed
    /// after each disc cleared.
    /// </summary>
    private int mTotalDiscsDeleted;

    /// <summary>
    /// the pitch of the mutiplier noise.
    /// </summary>
    private float mMultiplierPitch;

    /// <summary>
    /// the layer of UI (used to deterime if the user is touching a button instead of a disk)
    /// </summary>
    private Ray HUDRay;
    /// <summary>
    /// UI-layer hits along HUDRay; any hit blocks the start of a chain, so a touch on a button
    /// doesn't also select a disc.
    /// </summary>
    private RaycastHit[] HUDHits;
    /// <summary>
    /// Single-bit mask built in Start from the "UI" layer index, which limits the HUD raycast to
    /// that layer.
    /// </summary>
    private LayerMask HUDLayer;
    /// <summary>
    /// Each perk is checked where it applies: disc count, spawn rate and purple odds in Spawn,
    /// chain length and reach in Swipe, and extra time in StartGame.
    /// </summary>
    public enum PERKS { NONE, MORE_PINK, TEN_SECONDS, DROP_3_DISCS, TWO_DISC_COMBO, INFINITE_CONNECTION, FASTER_SPAWN }
    /// <summary>
    /// Reset to NONE by Start, and read by StartGame, Spawn and Swipe.
    /// </summary>
    public PERKS mCurrentPerk;
    /// <summary>
    /// While this is true Update does nothing; Init and Start set it and StartGame clears it.
    /// </summary>
    public bool mIsInPerkSelection;

    // Use this for initialization
    public void Init(_GameManager aGameManager, float aSpawnTime, float aBallLaunchVelocity, int aDifficulty, GameObject aColorIndicator, Vector3 aSpawnPosition, Texture aOrangeTrail, Texture aBlueTrail, Texture aYellowTrail, Texture aPinkTrail, Texture aPurpleTrail, Texture aGreenTrail)
    {
        // Only references and tuning are stored here; round state is reset in Start, which must
        // run before Update does any counting.
        mGameManager = aGameManager;
        mSpawnTime = aSpawnTime;
        mSpawnPosition = aSpawnPosition;
        mOrangeTrail = aOrangeTrail;
        mBlueTrail = aBlueTrail;
        mGreenTrail = aGreenTrail;
        mYellowTrail = aYellowTrail;
        mPinkTrail = aPinkTrail;
        mPurpleTrail = aPurpleTrail;
        mColorIndicator = aColorIndicator;
        mIsInPerkSelection = true;
        mBallLaunchVelocity = aBallLaunchVelocity;
        mLastTouchPostion = Vector2.zero;
    }

    /// <summary>
    /// Resets the game state for a new round.
    /// </summary>
    public void Start()
    {
        // The lifetime delete count carries over from saved preferences; if the key is absent it
        // starts at 0.
        if (PreviewLabs.PlayerPrefs.HasKey("TotalDiscsDeleted"))
        {
            mTotalDiscsDeleted = PreviewLabs.PlayerPrefs.GetInt("TotalDiscsDeleted");
        }
        else
        {
            mTotalDiscsDeleted = 0;
        }

        mComboCountDown = 0.0f;
        mComboActive = false;
        // Shifting 1 left by the layer index gives the single-bit mask that Physics.RaycastAll
        // expects.
        HUDLayer = 1 << LayerMask.NameToLayer("UI");
        mCreditsEarned = 0;
        mMultiplier = 1;
        mIsRunning = true;
        // The pause, in seconds, on the times-up panel before EndGame; Update counts it down in
        // its not-running branch.
        mGameOverTimer = 1;
        mCoreOverloadDelay = 1;
        // Round length in seconds; StartGame adds 10 for TEN_SECONDS, giving 100.
        GameModeTimer = 90;
        mCoreOverload = 0;
        mTimeSinceLastConnector = 0;
        mOverLoadTimer = 0.0f;
        // EndCoreOverload must run before mLastComboColor is cleared below, because it sets the
        // marker to "Free"; in the reverse order the new round would start with a free multiplier
        // doubling.
        if (mIsCoreOverloaded)
        {
            EndCoreOverload();
        }
        mIsCoreOverloaded = false;
        mLastComboColor = null;
        mOverLoadTimeOut = 0;
        Time.timeScale = 1;
        mMultiplierPitch = 1.0f;
        mGameManager.m_Multiplier.pitch = 1.0f;
        // A default of -1 means the key was never written, so this perk prompt has not been shown
        // yet.
        if (PreviewLabs.PlayerPrefs.GetInt("PlayPerkPromptTrial", -1) == -1)
        {
            mPerkPromptTrial = true;
        }
        else
        {
            mPerkPromptTrial = false;
        }
        if (PreviewLabs.PlayerPrefs.GetInt("PlayPerkPromptReal", -1) == -1)
        {
            mPerkPromptReal = true;
        }
        else
        {
            mPerkPromptReal = false;
        }
        mIsInPerkSelection = true;

        // Hides any overload triggers left over from a previous round.
        mGameManager.mOverloadTrigger1.active = false;
        mGameManager.mOverloadTrigger2.active = false;
        mGameManager.mOverloadTrigger3.active = false;
        mGameManager.mOverloadTrigger4.active = false;
        mGameManager.mOverloadTrigger5.active = false;
        mGameManager.mOverloadTrigger6.active = false;
        mGameManager.mOverloadTrigger1.active = false;
        mGameManager.mOverloadTrigger8.active = false;
        mGameManager.mOverloadTrigger9.active = false;

        // Restarts both meter animations from the first clip; Update replays them whenever they
        // stop.
        mGameManager.CoreBar1.PlayAnim(0);
        mGameManager.CoreBar2.PlayAnim(0);
        mCurrentPerk = PERKS.NONE;
    }

    /// <summary>
    /// Deltatime update that handles: the core bar display, the combo countdown, the core overload triggers (while mIsCoreOverloaded),
    /// the in game timer, and when it hits 0, a timer countdown (for the game over screen before ending the game).
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        // Nothing advances during perk selection, so the round clock starts only after StartGame.
        if (!mIsInPerkSelection)
        {
            if (mIsRunning)
            {
                if (mIsCoreOverloaded)
                {
                    // During the first second of an overload the bar keeps its last value. After
                    // that it drains with mOverLoadTimer: 3 connectors give 0.75, 1 drained second
                    // lowers it to 0.5, and it reaches 0 when the timer hits the 3-second timeout.
                    if (mCoreOverloadDelay >= 1)
                    {
                        mGameManager.CoreBar1.Value = (mCoreOverload / 4f) - (mOverLoadTimer / 4);
                        mGameManager.CoreBar2.Value = mGameManager.CoreBar1.Value;
                    }
                }
                else
                {
                    // Each swiped connector fills a quarter of the bar, so 4 fill it, and any more
                    // push the value past 1.
                    mGameManager.CoreBar1.Value = mCoreOverload / 4f;
                    mGameManager.CoreBar2.Value = mGameManager.CoreBar1.Value;
                    // Keeps the lead-in at zero until StartCoreOverload runs.
                    mCoreOverloadDelay = 0;
                }
                
                // Each scoring swipe sets mComboCountDown to mComboTime; once it runs out, the
                // next swipe resets the multiplier instead of doubling it.
                mComboCountDown -= deltaTime;
                if (mComboCountDown <= 0)
                {
                    mComboActive = false;
                }
                else
                {
                    mComboActive = true;
                }
				
                // The round clock pauses during an overload, so overload time does not use up the
                // round.
                if (!mIsCoreOverloaded)
                {
                    GameModeTimer -= deltaTime;
                }
                else
                {
                    mCoreOverloadDelay += deltaTime;
                }
				
                // The cast truncates toward zero, so 89.7 seconds shows as 89.
                mGameManager.m_timer.Text = "Time: " + ((int)GameModeTimer).ToString();
                // Switches to the not-running branch below, which waits mGameOverTimer seconds
                // with the times-up panel showing before ending the game.
                if (GameModeTimer <= 0)
                {
                    mGameOverTimer = 1;
					mGameManager.mTimesUpPanel.BringIn();
                    mIsRunning = false;
                    mGameManager.m_gameOverSound.Play();
                }

                if (!mGameManager.CoreBar1.IsAnimating())
                {
                    mGameManager.CoreBar1.PlayAnim(0);
                }
                
                if (!mGameManager.CoreBar2.IsAnimating())
                {
                    mGameManager.CoreBar2.PlayAnim(0);
                }
            

                mTimeSinceLastConnector += deltaTime;

                // Triggers light in sequence by lead-in time: with an interval of 0.5, trigger 1
                // lights at 0.5 s, trigger 2 at 1.0 s, and trigger 9 from 4.5 s on. Nothing turns
                // them off until EndCoreOverload, so earlier ones stay lit.
                if (mIsCoreOverloaded)
                {
                    if (mCoreOverloadDelay >= 1)
                    {
                        mOverLoadTimer += deltaTime;
                    }

                    // The timeout is checked first, so once the drain completes no further trigger
                    // lights on that frame.
                    if (mOverLoadTimer >= mOverLoadTimeOut)
                    {
                        mIsCoreOverloaded = false;
                        EndCoreOverload();
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 2)
                    {
                        mGameManager.mOverloadTrigger1.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 2 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 3)
                    {
                        mGameManager.mOverloadTrigger2.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 3 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 4)
                    {
                        mGameManager.mOverloadTrigger3.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 4 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 5)
                    {
                        mGameManager.mOverloadTrigger4.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 5 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 6)
                    {
                        mGameManager.mOverloadTrigger5.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 6 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 7)
                    {
                        mGameManager.mOverloadTrigger6.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 7 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 8)
                    {
                        mGameManager.mOverloadTrigger7.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 8 && mCoreOverloadDelay < mCoreOverloadTranstionIntervals * 9)
                    {
                        mGameManager.mOverloadTrigger8.active = true;
                    }
                    else if (mCoreOverloadDelay >= mCoreOverloadTranstionIntervals * 9)
                    {
                        mGameManager.mOverloadTrigger9.active = true;
                    }
                }
                else
                {
                    mOverLoadTimer = 0;
                }
            }
            else
            {
                // Counts down the times-up pause; when it reaches zero the panel is dismissed and
                // the manager ends the game.
                mGameOverTimer -= deltaTime;
                if (mGameOverTimer <= 0)
                {
					mGameManager.mTimesUpPanel.Dismiss();
                    mGameManager.EndGame();
                }
            }
        }
    }

    /// <summary>
    /// This function handles the spawning of the discs, after a set amount of secords has elapsed (SpawnTime) 2 discs (3 with the perk) are enabled and launched.
    /// </summary>
    /// <param name="aDisabledDiscs"></param>
    /// <param name="aActiveDiscs"></param>
    public void Spawn(IList<GameObject> aDisabledDiscs, IList<GameObject> aActiveDiscs)
    {
        // Uses Time.deltaTime rather than a passed time step. Subtracting the period keeps the
        // overshoot: a period of 2, halved to 1 by FASTER_SPAWN, with a timer of 1.03 spawns and
        // leaves 0.03.
        mSpawnTimer += Time.deltaTime;
        float sptime = mSpawnTime;
        if (mCurrentPerk == PERKS.FASTER_SPAWN)
        {
            sptime /= 2;
        }
        if (mSpawnTimer >= sptime)
        {
            mSpawnTimer -= sptime;
            // Drops leading pool entries that are already active, so that index 0 below is a free
            // disc; it stops at the first entry that is not in the active list.
            for (int i = 0; aActiveDiscs.Contains(aDisabledDiscs[i]); )
            {
                aDisabledDiscs.Remove(aDisabledDiscs[i]);
            }

            int lRandomColor = Random.Range(0, 28);
            bool lIsPink = false;
            int spawnnumber = 2;
            if (mCurrentPerk == PERKS.DROP_3_DISCS)
            {
                spawnnumber = 3;
            }
            // Each pass takes the pool's first disc and moves it to the active list, so the next
            // pass takes the following one.
            for (int i = 0; i < spawnnumber; ++i)
            {
                GameObject lDisc = aDisabledDiscs[0];
                switch (i)
                {
                    case 0:
                        // Two discs spawn 120 units either side of the spawn point; with three
                        // they move out to 280, and the third sits at x = 0 at the spawn height.
                        Vector3 lPosition = mSpawnPosition;
                        lPosition.x -= 120;
                        if (spawnnumber == 3)
                        {
                            lPosition.x -= 160;
                        }
                        lDisc.transform.position = lPosition;
                        // Both the transform and the rigidbody positions are set, so the physics
                        // body starts where the disc is drawn.
                        lDisc.rigidbody.position = lPosition;
                        break;
                    case 1:
                        Vector3 lPosition1 = mSpawnPosition;
                        lPosition1.x += 120;
                        if (spawnnumber == 3)
                        {
                            lPosition1.x += 160;
                        }
                        lDisc.transform.position = lPosition1;
                        lDisc.rigidbody.position = lPosition1;
                        break;
                    case 2:
                        Vector3 lPosition2 = mSpawnPosition;
                        lPosition2.x = 0;
                        lDisc.transform.position = lPosition2;
                        lDisc.rigidbody.position = lPosition2;
                        break;
                }
                lDisc.rigidbody.collider.enabled = true;
                lDisc.rigidbody.useGravity = true;
                aActiveDiscs.Add(lDisc);
                aDisabledDiscs.Remove(lDisc);
                // Colour roll: Random.Range with int bounds excludes the top, so 0–24 gives 0–5
                // yellow, 6–11 blue, 12–17 green, 18–19 connector and 20–24 purple, which is 2
                // connectors in 25.
                lRandomColor = Random.Range(0, 25);
                ++mBallCounter;
                int lColorIndicated = 0;
                int lColorIndicator = 0;
                Texture lTrail = mOrangeTrail;
                int pinkrange = 24;
                // With MORE_PINK the roll becomes 0–27 and the purple band 20–27, which raises
                // purple from 5 to 8 of 28 and lowers every other colour's share.
                if (mCurrentPerk == PERKS.MORE_PINK)
                {
                    pinkrange += 4;
                    lRandomColor = Random.Range(0, 28);
                }

                if (lRandomColor >= 0 && lRandomColor <= 5)
                {
                    lDisc.tag = "Disk_yellow";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_yellow";
                    // The disc's sprite animation index depends on colour-blind mode, while
                    // lColorIndicator indexes the indicator sprite, which has one clip per colour.
                    if (mGameManager.m_isColourBlindOn)
                        lColorIndicated = 21;
                    else
                        lColorIndicated = 9;
                    lColorIndicator = 5;
                    lTrail = mYellowTrail;
                }
                else if (lRandomColor > 5 && lRandomColor <= 11)
                {
                    lDisc.tag = "Disk_blue";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_blue";
                    if (mGameManager.m_isColourBlindOn)
                        lColorIndicated = 17;
                    else
                        lColorIndicated = 0;
                    lColorIndicator = 0;
                    lTrail = mBlueTrail;
                }
                else if (lRandomColor > 11 && lRandomColor <= 17)
                {
                    lDisc.tag = "Disk_green";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_green";
                    if (mGameManager.m_isColourBlindOn)
                        lColorIndicated = 19;
                    else
                        lColorIndicated = 2;
                    lColorIndicator = 1;
                    lTrail = mGreenTrail;
                }
                else if (lRandomColor > 17 && lRandomColor <= 19)
                {
                    lDisc.tag = "Disk_connector";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_connector";
                    lColorIndicated = 15;
                    lColorIndicator = 4;
                    lTrail = mPinkTrail;
                    // A freshly spawned connector restarts the count of seconds since the last
                    // connector.
                    mTimeSinceLastConnector = 0;
                }
                else if (lRandomColor > 19 && lRandomColor <= pinkrange)
                {
                    lDisc.tag = "Disk_purple";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_purple";
                    if (mGameManager.m_isColourBlindOn)
                        lColorIndicated = 20;
                    else
                        lColorIndicated = 3;
                    lColorIndicator = 3;

                    lTrail = mPinkTrail;
                }
                else
                {
                    lDisc.tag = "Disk_purple";
                    lDisc.GetComponent<SpawnDisk>().a_tag = "Disk_purple";
                    if (mGameManager.m_isColourBlindOn)
                        lColorIndicated = 20;
                    else
                        lColorIndicated = 3;
                    lColorIndicator = 3;

                    lTrail = mPinkTrail;
                }

                mLastSpawned = lDisc;
                lDisc.active = true;
                lDisc.GetComponent<PackedSprite>().PlayAnim(lColorIndicated);
                // The indicator is deactivated and switched to the colour of the disc just
                // spawned.
                mColorIndicator.active = false;
                mColorIndicator.GetComponent<PackedSprite>().PlayAnim(lColorIndicator);
                // Launch force: the horizontal part is random in ±mBallLaunchVelocity and the
                // vertical part is always +mBallLaunchVelocity.
                lDisc.rigidbody.AddForce(new Vector3(Random.Range(-mBallLaunchVelocity, mBallLaunchVelocity), mBallLaunchVelocity, 0.0f));
                TrailRenderer lTrailRenderer = lDisc.GetComponent<TrailRenderer>();
                lTrailRenderer.enabled = true;
                // In Unity, reading .material gives the renderer its own material instance, so the
                // texture change affects only this disc's trail.
                Material lTrialMaterial = lTrailRenderer.material;
                lTrialMaterial.SetTexture("_MainTex", lTrail);
                // Pooled discs are reused, so each component's state is reset on every relaunch.
                lDisc.GetComponent<Disc_Trail>().Restart();
                lDisc.GetComponent<SpawnDisk>().Reset();
                lDisc.GetComponent<Growth>().Reset();
                lDisc.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                lDisc.layer = 9;
                lDisc.GetComponent<Brick>().Reset();
                lDisc.GetComponent<CoreOverload>().Start();
            }
        }
    }

    /// <summary>
    /// This fuction handles input from the player.
    /// </summary>
    /// <param name="aDiscCombo"></param>
    /// <param name="aActiveDiscs"></param>
    /// <param name="aToDestroy"></param>
    public void Swipe(IList<GameObject> aDiscCombo , IList<GameObject> aActiveDiscs , IList<GameObject> aToDestroy )
	{
		// Handle User Input
		if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
		{
			// A new touch starts chain building; input below is processed only while m_mouseState
			// is set.
			mGameManager.m_mouseState = true;
		}
		
		bool end = false;
        if (Input.touchCount > 0)
        {
            end = Input.touches[0].phase == TouchPhase.Ended;
        }
		if(end)
		{
            // On release the bad-connection marker is parked off screen and the rising link pitch
            // is reset before the chain is judged.
            mGameManager.m_BadConnection.transform.position = new Vector3(-1000, -1000, 0);
            mGameManager.m_connectionSound.pitch = 1;
			mGameManager.m_mouseState = false;
			mGameManager.m_comboColour = null;
			mGameManager.CleanUpConnector();
			mGameManager.m_lastBadConnection = null;
			string color = null;
			mLastTag = null;
			bool isDetonator = false;
			mGameManager.m_RemovalWaitTimer = 0;
			mGameManager.m_RemovalHoldTimer = 0;
			if (aDiscCombo.Count >= 1)
			{
				// Every chained disc except overload triggers drops its in-combo state before the
				// chain is scored.
				foreach(GameObject ba in aDiscCombo)
				{
					if (ba.tag != "OverloadTrigger")
						ba.GetComponent<SpawnDisk>().Reset();
				}
			}
			
			// A double-tapped single disc is removed with the first unused removal dot, checked in
			// the order 3, 2, 1; if all three are used, nothing is removed. Either way the chain
			// is emptied, so the scoring below sees no discs and adds nothing.
			if (mGameManager.m_removeSingleDisc && aDiscCombo.Count == 1)
			{

				if (!mGameManager.m_removalDot3.GetComponent<RemovalDots>().isUsed())
				{
					mGameManager.m_removeSingleDisc = false;
					mGameManager.m_RemovalHoldTimer = 0;
					mGameManager.m_RemovalWaitTimer = 0;
					
					foreach (GameObject ba in aDiscCombo)
					{
						// These are the same removal steps as a scoring clear: queue the disc for
						// destruction, take it off the active list, play the clear animation,
						// shrink it, and turn off its collider and gravity.
						aToDestroy.Add(ba);
						aActiveDiscs.Remove(ba);
						ba.GetComponent<PackedSprite>().PlayAnim(8);
						ba.rigidbody.collider.enabled = false;
						ba.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						ba.rigidbody.useGravity = false;
					}
					mGameManager.CleanUpConnector();
					aDiscCombo.Clear();
					mGameManager.m_removalDot3.GetComponent<PackedSprite>().PlayAnim(0);
					mGameManager.m_removalDot3.GetComponent<RemovalDots>().Use();
					mGameManager.m_destroyComboSound.Play();
				}
				else if(!mGameManager.m_removalDot2.GetComponent<RemovalDots>().isUsed())
				{
					mGameManager.m_removeSingleDisc = false;
					mGameManager.m_RemovalHoldTimer = 0;
					mGameManager.m_RemovalWaitTimer = 0;
					
					foreach (GameObject ba in aDiscCombo)
					{
						aToDestroy.Add(ba);
						aActiveDiscs.Remove(ba);
						ba.GetComponent<PackedSprite>().PlayAnim(8);
						ba.rigidbody.collider.enabled = false;
						ba.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						ba.rigidbody.useGravity = false;
					}
					mGameManager.CleanUpConnector();
					aDiscCombo.Clear();
					mGameManager.m_removalDot2.GetComponent<PackedSprite>().PlayAnim(0);
					mGameManager.m_removalDot2.GetComponent<RemovalDots>().Use();
					mGameManager.m_destroyComboSound.Play();
				}
				else if(!mGameManager.m_removalDot1.GetComponent<RemovalDots>().isUsed())
				{
					mGameManager.m_removeSingleDisc = false;
					mGameManager.m_RemovalHoldTimer = 0;
					mGameManager.m_RemovalWaitTimer = 0;
					
					foreach (GameObject ba in aDiscCombo)
					{
						aToDestroy.Add(ba);
						aActiveDiscs.Remove(ba);
						ba.GetComponent<PackedSprite>().PlayAnim(8);
						ba.rigidbody.collider.enabled = false;
						ba.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						ba.rigidbody.useGravity = false;
					}
					mGameManager.CleanUpConnector();
					aDiscCombo.Clear();
					mGameManager.m_removalDot1.GetComponent<PackedSprite>().PlayAnim(0);
					mGameManager.m_removalDot1.GetComponent<RemovalDots>().Use();
					mGameManager.m_destroyComboSound.Play();
				}
				mGameManager.m_removeSingleDisc = false;
				aDiscCombo.Clear();
			}
			// Connector-type tags (connector, spawn, growth, detonator) mark the chain as bridged;
			// every other disc counts toward the minimum length.
			bool isConnector = false;
            bool spawndisk = false;
			int destructibleDiscs=0;
			foreach (GameObject ba in aDiscCombo)
			{
				if (ba.tag=="Disk_connector" || ba.tag=="Disk_spawn" || ba.tag=="Disk_growth" || ba.tag=="Disk_detonator")
					isConnector = true;
				else
					destructibleDiscs++;
			}
			
			if (isConnector)
			{
				int dcnum = 3;
				if (mCurrentPerk == PERKS.TWO_DISC_COMBO)
				{
					dcnum = 2;
				}
				// The minimum counts only non-connector discs: 3, or 2 with TWO_DISC_COMBO. For
				// example, blue, blue, connector, blue has 3 destructible discs and scores.
				if(destructibleDiscs >= dcnum)
				{
					string indicatorColor = "Disk_white";
					bool doubleCombo = false;
					if (mLastComboColor=="Free")
					{
						doubleCombo = true;
					}
					foreach(GameObject ba in aDiscCombo)
					{
						// color ends as the tag of the last coloured disc in the chain, or stays
						// null if there is none; it then becomes mLastComboColor.
						if (ba.tag == "Disk_orange" || ba.tag == "Disk_yellow" || ba.tag == "Disk_purple" || ba.tag == "Disk_red" || ba.tag == "Disk_blue" || ba.tag == "Disk_green" || ba.tag == "Disk_overloaded")
						{
							color = ba.tag;
							indicatorColor = color;
							if (color == mLastComboColor)
							{
								doubleCombo = true;
							}
						}
						
						if(ba.tag == "Disk_connector")
						{
							// Each connector in the chain pays credits equal to the whole chain
							// length and adds one to the overload meter, so a 4-disc chain with
							// one connector gives 4 credits and a quarter of the bar.
							mCreditsEarned += aDiscCombo.Count;
							mGameManager.mCreditBank.AddCredits(aDiscCombo.Count);
							mCoreOverload++;
						}
						
						aToDestroy.Add(ba);
						aActiveDiscs.Remove(ba);
						ba.GetComponent<PackedSprite>().PlayAnim(8);
						ba.rigidbody.collider.enabled = false;
						ba.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						ba.rigidbody.useGravity = false;
						mTotalDiscsDeleted++;	//increment how many discs the user has delete for achievements later.
						PreviewLabs.PlayerPrefs.SetInt("TotalDiscsDeleted", mTotalDiscsDeleted);
						PreviewLabs.PlayerPrefs.Flush();
					}
					
					// A chain inside the combo window, or right after an overload ends ("Free"),
					// doubles the multiplier up to a cap of 12: 1, 2, 4, 8, 12, 12. The pitch
					// rises 0.1 on each such chain, even at the cap.
					if (mComboActive || mLastComboColor =="Free")
					{
						
						mMultiplier *=2;
						mGameManager.m_Multiplier.pitch += 0.1f;
						if (mMultiplier > 12)
						{
							mMultiplier = 12;
						}
					}
					else
					{
                        if (color != "Disk_overloaded")
                        {
                            mMultiplier = 1;
                            mGameManager.m_Multiplier.pitch = 1;
                            mComboActive = true;
                        }
                        else
                        {
                            // An overloaded-disc combo with no combo running marks "Free" so that
                            // the next combo doubles. The marker is stored through color below.
                            color = "Free";
                        }
					}
					
					// Restarts the window that Update uses to keep mComboActive set.
					mComboCountDown = mComboTime;
					//showMutiplyer
					if(mMultiplier >= 2)
					{
						mGameManager.mMultiplierDisplay.GetComponent<MultiplierFlash>().Flash(new Vector3(mLastTouchPostion.x, mLastTouchPostion.y, -30), mMultiplier);
						mGameManager.m_Multiplier.Play();
					}
					
					// Saving color also uses up "Free", because the next comparison sees this
					// chain's colour instead.
					mLastComboColor = color;
					mGameManager.GetComponent<BackgroundPulse>().Pulse(indicatorColor);
					mGameManager.m_hudScore.Text = string.Empty;
					// Score grows with the square of the chain: n discs give 10·n·(n−1) times the
					// multiplier, so 4 discs at ×2 give 4·10·3·2 = 240. Connectors count in n.
					int adder = aDiscCombo.Count * 10 * (aDiscCombo.Count - 1);
					adder *= mMultiplier;
					mGameManager.m_score += adder;
					mGameManager.m_pointsDisplay.Text = "+" + adder.ToString();
					mGameManager.pointDisplayTimer = 2;
					mGameManager.m_destroyComboSound.Play();
                    if (mIsCoreOverloaded)
                    {
                        mGameManager.m_KillDiscFurySound.Play();
                    }
					int i = 0;
					mGameManager.mNumberOfCombosSwiped ++;
					// Left-pads to 7 digits, so 240 becomes 0000240; a score of 7 or more digits
					// gets no padding.
					for (i = 0; i < 7 - mGameManager.m_score.ToString().Length; ++i)
					{
						mGameManager.m_hudScore.Text += "0";
					}
					
					mGameManager.m_hudScore.Text += mGameManager.m_score.ToString();
				}
				// Discs in a chain that was too short stay in play and lose their in-combo state;
				// discs that scored are already queued for destruction.
				foreach(GameObject ba in aDiscCombo)
				{
					ba.GetComponent<SpawnDisk>().NotInCombo();
				}
			}
			else if (!isConnector)
			{
                // A chain with no connector-type disc follows the same length rule and scoring,
                // except for how bricks are handled.
                int dcnum = 3;
                if (mCurrentPerk == PERKS.TWO_DISC_COMBO)
                {
                    dcnum = 2;
                }
                if (destructibleDiscs >= dcnum)
				{
					string indicatorColor = "Disk_white";
					bool doubleCombo = false;
					if (mLastComboColor == "Free")
					{
						doubleCombo = true;
					}
					foreach(GameObject ba in aDiscCombo)
					{
						if (ba.tag == "Disk_orange" || ba.tag == "Disk_yellow" || ba.tag == "Disk_purple" || ba.tag == "Disk_red" || ba.tag == "Disk_blue" || ba.tag == "Disk_green" || ba.tag == "Disk_overloaded")
						{
							color = ba.tag;
							indicatorColor = color;
							if (color == mLastComboColor)
							{
								doubleCombo = true;
							}
						}
						if(ba.tag == "Disk_detonator")
						{
							isDetonator = true;
						}
						
						// A brick absorbs the swipe and stays in play instead of being removed,
						// yet it still adds to the delete count and to n in the score.
						if (ba.tag == "Disk_brick")
						{
							ba.GetComponent< Brick >().TakeSwipe();
						}
						else
						{
							aToDestroy.Add(ba);
							aActiveDiscs.Remove(ba);
							ba.GetComponent<PackedSprite>().PlayAnim(8);
							ba.rigidbody.collider.enabled = false;
							ba.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
							ba.rigidbody.useGravity = false;
						}
						
						if (ba.tag=="Disk_growth")
						{
							mGameManager.m_growthSound.Stop();
						}
						mTotalDiscsDeleted++;	//increment how many discs the user has delete for achievements later.
						PreviewLabs.PlayerPrefs.SetInt("TotalDiscsDeleted", mTotalDiscsDeleted);
						PreviewLabs.PlayerPrefs.Flush();
					}
					
					if (mComboActive || mLastComboColor =="Free")
					{
						mMultiplier *=2;
						mGameManager.m_Multiplier.pitch += 0.1f;
						if (mMultiplier > 12)
						{
							mMultiplier = 12;
						}
					}
					else
					{
						if (color != "Disk_overloaded")
						{
							mMultiplier = 1;
							mGameManager.m_Multiplier.pitch = 1;
							mComboActive = true;
						}
						else
						{
							color = "Free";
						}
					}
					
					mComboCountDown = mComboTime;
					//showMutiplyer
					if(mMultiplier >= 2)
					{
						mGameManager.mMultiplierDisplay.GetComponent<MultiplierFlash>().Flash(new Vector3(mLastTouchPostion.x, mLastTouchPostion.y, -30), mMultiplier);
						mGameManager.m_Multiplier.Play();
					}
					mLastComboColor = color;
					
					mGameManager.GetComponent<BackgroundPulse>().Pulse(indicatorColor);
					mGameManager.m_hudScore.Text = string.Empty;
					int adder = aDiscCombo.Count * 10 * (aDiscCombo.Count - 1);
					adder *= mMultiplier;
					mGameManager.m_score += adder;
					mGameManager.m_pointsDisplay.Text = "+" + adder.ToString();
					mGameManager.pointDisplayTimer = 2;
					mGameManager.m_destroyComboSound.Play();
                    if (mIsCoreOverloaded)
                    {
                        mGameManager.m_KillDiscFurySound.Play();
                    }
					int i = 0;

					mGameManager.mNumberOfCombosSwiped ++;
					for (i = 0; i < 7 - mGameManager.m_score.ToString().Length; ++i)
					{
						mGameManager.m_hudScore.Text += "0";
					}
					
					mGameManager.m_hudScore.Text += mGameManager.m_score.ToString();
				}
			}
			
			// Whatever the outcome, the chain and its link state are cleared on release.
			mConnectorIsInCombo = false;
			mComboIsInConnectionMode = false;
			mGameManager.m_lastFound = null;
			aDiscCombo.Clear();
		}
		
		if(mGameManager.m_mouseState)
		{
			mGameManager.ProcessConnector();
			RaycastHit hit = new RaycastHit();
			// With no chain yet, look for a starting disc under the touch.
			if (mGameManager.m_lastFound == null)
			{
                if (Input.touchCount > 0)
                {
                    mRay = Camera.mainCamera.ScreenPointToRay(Input.touches[0].position);
                }
				
				// The HUD ray uses Input.mousePosition while the disc ray uses the touch position;
				// a UI hit within 100 units blocks selection.
				HUDRay = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
				HUDHits = Physics.RaycastAll(HUDRay, 100.0f, HUDLayer);
				
				if(HUDHits.Length == 0)
					if (Physics.Raycast(mRay, out hit))
					{
						// A chain can start on the six coloured tags, a connector or an overloaded
						// disc; spawn, growth, detonator and brick discs can't start a chain here.
						if (hit.transform.tag == "Disk_orange"  || hit.transform.tag == "Disk_yellow"  || hit.transform.tag == "Disk_purple" || hit.transform.tag == "Disk_blue" || hit.transform.tag == "Disk_green" || hit.transform.tag == "Disk_red" || hit.transform.tag == "Disk_connector" || hit.transform.tag == "Disk_overloaded")
						{
							mGameManager.m_lastFound = hit.transform.gameObject;
							aDiscCombo.Add(hit.transform.gameObject);
							hit.transform.gameObject.GetComponent<SpawnDisk>().IsInCombo();
							mLastTag = hit.transform.tag;
							mGameManager.m_connectionSound.Play();
							// Only a coloured start sets the chain colour; a connector or
							// overloaded start leaves it null, so any colour can follow.
							if (hit.transform.tag == "Disk_orange" || hit.transform.tag == "Disk_yellow" || hit.transform.tag == "Disk_purple" || hit.transform.tag == "Disk_blue" || hit.transform.tag == "Disk_green" || hit.transform.tag == "Disk_red")
								mGameManager.m_comboColour = hit.transform.tag;
							
							// Touching the same disc again while m_discWasTappedLastFrame is still
							// set counts as a double tap, which release turns into a single-disc
							// removal.
							if (mGameManager.m_discWasTappedLastFrame && mGameManager.m_lastDiscTapped == hit.transform.gameObject)
							{
								mGameManager.m_removeSingleDisc = true;
								mGameManager.m_discWasTappedLastFrame = false;
								mGameManager.m_lastDiscTapped = null;
								mGameManager.m_doubleTapFrameCounter = 0;
							}
							else if (! mGameManager.m_discWasTappedLastFrame)
							{
								mGameManager.m_discWasTappedLastFrame = true;
								mGameManager.m_removeSingleDisc = false;
							}
							mGameManager.m_lastDiscTapped = hit.transform.gameObject;
							if (hit.transform.tag == "Disk_connector")
							{
								mConnectorIsInCombo = true;
								mComboIsInConnectionMode = true;
								hit.transform.Find("PulseWave").GetComponent<PulseWave>().Pulse();
								mGameManager.m_BridgeSound.Play();
							}
							if (mIsCoreOverloaded)
							{
								hit.transform.Find("PulseWave").GetComponent<PulseWave>().Pulse();
							}
							// Stored so the multiplier flash appears at the last disc linked.
							mLastTouchPostion = hit.transform.position;
						}
					}
			}
			else
			{
				// Drag branch: the ray is cast from the last linked disc toward the finger and no
				// farther than it, so the first disc it crosses is the candidate even when the
				// finger has moved past that disc.
				Vector3 grabbed = new Vector3();
                if (Input.touchCount > 0)
                {
                    grabbed = Camera.mainCamera.ScreenToWorldPoint(Input.touches[0].position);
                }
				// The finger point takes the disc's depth so the ray stays in the discs' plane.
				grabbed.z = mGameManager.m_lastFound.transform.position.z;
				mRay = new Ray(mGameManager.m_lastFound.transform.position, grabbed - mGameManager.m_lastFound.transform.position);
				if (Physics.Raycast(mRay, out hit , Vector3.Distance(grabbed,mGameManager.m_lastFound.transform.position)))
				{
					if(hit.transform.gameObject != mGameManager.m_lastFound)
					{
						// Break The Connection?
						if (aDiscCombo.Count >= 1)
							if(aDiscCombo[aDiscCombo.Count - 1].tag == "Disk_connector")
								mComboIsInConnectionMode = true;
						// Dragging back onto the second-newest disc undoes the newest link. The
						// loop pops only once, because it starts at Count−2 and each pass both
						// raises i and lowers Count. For example, [A, B, C] dragged back onto B
						// removes C and makes B the last found; any other index leaves the chain
						// unchanged.
						if (aDiscCombo.Contains(hit.transform.gameObject))
						{
							int index = aDiscCombo.IndexOf(hit.transform.gameObject);
							
							if (aDiscCombo.Count > 1)
							{
								if (index == aDiscCombo.Count - 2)
								{
									for (int i = index; i < aDiscCombo.Count; ++i)
									{
										if (aDiscCombo[aDiscCombo.Count -1].tag == "Disk_connector")
										{
											mConnectorIsInCombo = false;
											mComboIsInConnectionMode = false;
											// Popping a connector restores the colour that was
											// saved when the disc after it joined.
											mGameManager.m_comboColour = mPreviousColor;
										}
										aDiscCombo[aDiscCombo.Count - 1].GetComponent<SpawnDisk>().NotInCombo();
										aDiscCombo.RemoveAt(aDiscCombo.Count - 1);
										mGameManager.CleanUpConnector();
										mGameManager.ProcessConnector();
										
										// Each undone link lowers the link pitch by the same step
										// that each new link raised it.
										mGameManager.m_connectionSound.pitch -= 0.1f;
										mGameManager.m_connectionSound.Play();
									}
								}
							}
							else
							{
								for (int i = index; i < aDiscCombo.Count; ++i)
								{
									if (aDiscCombo[aDiscCombo.Count -1].tag == "Disk_connector")
									{
										mConnectorIsInCombo = false;
										mComboIsInConnectionMode = false;
										mGameManager.m_comboColour = mPreviousColor;
									}
									aDiscCombo[aDiscCombo.Count - 1].GetComponent<SpawnDisk>().NotInCombo();
									aDiscCombo.RemoveAt(aDiscCombo.Count - 1);
									mGameManager.CleanUpConnector();
									mGameManager.ProcessConnector();
									
									mGameManager.m_connectionSound.pitch -= 0.1f;
									mGameManager.m_connectionSound.Play();
								}
							}
							mGameManager.m_lastFound = aDiscCombo[aDiscCombo.Count - 1];
						}
						else
						{
                            // The segment hit a disc that is not in the chain, but the finger
                            // itself may still be over a chained disc, so a second ray from the
                            // touch point applies the same undo rule.
                            if (Input.touchCount > 0)
                            {
                                mRay = Camera.mainCamera.ScreenPointToRay(Input.touches[0].position);
                            }
							RaycastHit hit2;
							if (Physics.Raycast(mRay, out hit2))
							{
								if (aDiscCombo.Contains(hit2.transform.gameObject))
								{
									int index = aDiscCombo.IndexOf(hit2.transform.gameObject);
									
									if (aDiscCombo.Count > 1)
									{
										if (index == aDiscCombo.Count - 2)
										{
											for (int i = index; i < aDiscCombo.Count; ++i)
											{
												if (aDiscCombo[aDiscCombo.Count -1].tag == "Disk_connector")
												{
													mConnectorIsInCombo = false;
													mComboIsInConnectionMode = false;
													mGameManager.m_comboColour = mPreviousColor;
												}
												aDiscCombo[aDiscCombo.Count - 1].GetComponent<SpawnDisk>().NotInCombo();
												aDiscCombo.RemoveAt(aDiscCombo.Count - 1);
												mGameManager.CleanUpConnector();
												mGameManager.ProcessConnector();
												
												mGameManager.m_connectionSound.pitch -= 0.1f;
												mGameManager.m_connectionSound.Play();
											}
										}
									}
									else
									{
										for (int i = index; i < aDiscCombo.Count; ++i)
										{
											if (aDiscCombo[aDiscCombo.Count -1].tag == "Disk_connector")
											{
												mConnectorIsInCombo = false;
												mComboIsInConnectionMode = false;
												mGameManager.m_comboColour = mPreviousColor;
											}
											aDiscCombo[aDiscCombo.Count - 1].GetComponent<SpawnDisk>().NotInCombo();
											aDiscCombo.RemoveAt(aDiscCombo.Count - 1);
											mGameManager.CleanUpConnector();
											mGameManager.ProcessConnector();
											
											mGameManager.m_connectionSound.pitch -= 0.1f;
											mGameManager.m_connectionSound.Play();
										}
										
									}
									if (aDiscCombo.Count >= 1)
									{
										mGameManager.m_lastFound = aDiscCombo[aDiscCombo.Count - 1];
									}
								}
							}
						}
						
						// A link is allowed when no colour is set yet, the colours match, the
						// target is a connector or an overloaded disc, or the newest link is a
						// connector.
						if (mGameManager.m_comboColour == null || hit.transform.gameObject.tag == mGameManager.m_comboColour || hit.transform.tag == "Disk_connector" || mComboIsInConnectionMode || hit.transform.tag == "Disk_overloaded")
						{
							// Leaving connection mode saves the chain colour first, so that
							// undoing the connector can restore it.
							if (mComboIsInConnectionMode)
							{
								mComboIsInConnectionMode = false;
								mPreviousColor = mGameManager.m_comboColour;
							}
							// Reach is ConnectionDistance scaled by the last disc's x scale, which
							// is 0.8 for a fresh disc; INFINITE_CONNECTION replaces it with 9000.
							float ConDis = mGameManager.ConnectionDistance;
							if (mCurrentPerk == PERKS.INFINITE_CONNECTION)
							{
								ConDis = 9000;
							}
							if (Vector3.Distance(hit.point, mGameManager.m_lastFound.transform.position) <= ConDis * (mGameManager.m_lastFound.transform.localScale.x))
							{
								if(!aDiscCombo.Contains(hit.transform.gameObject))
								{
									// Orange and red discs can't be added by dragging; they can
									// only start a chain.
									if(hit.transform.tag == "Disk_blue" || hit.transform.tag == "Disk_green" || hit.transform.tag == "Disk_purple" || hit.transform.tag == "Disk_yellow" || hit.transform.tag == "Disk_overloaded" || hit.transform.tag == "Disk_connector")
									{
										// A connector leaves m_comboColour unchanged and enters
										// connection mode, so the next disc may change the colour.
										if (hit.transform.tag == "Disk_connector")
										{
											aDiscCombo.Add(hit.transform.gameObject);
											mGameManager.m_lastFound = hit.transform.gameObject;
											mGameManager.m_connectionSound.pitch += 0.1f;
											mGameManager.m_connectionSound.Play();
											mConnectorIsInCombo = true;
											mComboIsInConnectionMode = true;
											hit.transform.Find("PulseWave").GetComponent<PulseWave>().Pulse();
											mGameManager.m_BridgeSound.Play();
											mGameManager.m_connectionSound.Play();
										}
										else
										{
											aDiscCombo.Add(hit.transform.gameObject);
											mGameManager.m_lastFound = hit.transform.gameObject;
											mLastTag = mGameManager.m_lastFound.tag;
											// Other discs set the chain colour to their own tag,
											// including "Disk_overloaded".
											mGameManager.m_comboColour = hit.transform.tag;
											mGameManager.m_connectionSound.pitch += 0.1f;
											mGameManager.m_connectionSound.Play();
										}
										if (mIsCoreOverloaded)
										{
											hit.transform.Find("PulseWave").GetComponent<PulseWave>().Pulse();
										}
										hit.transform.GetComponent<SpawnDisk>().IsInCombo();
										mLastTouchPostion = hit.transform.position;
									}
								}
							}
							else
							{
								
								// Out of reach: the marker moves to the target, and the warning
								// sound plays only when the target differs from the previous bad
								// one, so holding on one disc doesn't repeat it.
								if(mGameManager.m_lastBadConnection == null)
								{
									mGameManager.m_badConnectionSound.Play();
									mGameManager.m_lastBadConnection = hit.transform.gameObject;
								}
								else if(mGameManager.m_lastBadConnection != hit.transform.gameObject)
								{
									mGameManager.m_badConnectionSound.Play();
									mGameManager.m_lastBadConnection = hit.transform.gameObject;
								}
								else
								{
									mGameManager.m_lastBadConnection = hit.transform.gameObject;
								}
								mGameManager.m_BadConnection.transform.position = hit.transform.position; 
							}
						}
						else
						{
							// Wrong colour: the same marker and sound rule applies as for an
							// out-of-reach target.
							mGameManager.m_BadConnection.transform.position = hit.transform.position; 
							
							
							if(mGameManager.m_lastBadConnection == null)
							{
								mGameManager.m_badConnectionSound.Play();
								mGameManager.m_lastBadConnection = hit.transform.gameObject;
							}
							else if(mGameManager.m_lastBadConnection != hit.transform.gameObject)
							{
								mGameManager.m_badConnectionSound.Play();
								mGameManager.m_lastBadConnection = hit.transform.gameObject;
							}
							else
							{
								mGameManager.m_lastBadConnection = hit.transform.gameObject;
							}
						}
					}
				}
				else
				{
					// With nothing between the last disc and the finger, the marker is parked off
					// screen.
					mGameManager.m_BadConnection.transform.position = new Vector3(-1000,-1000,0);
				}
			}
		}
		
		
	}

    /// <summary>
    /// Handles the game over screen and updates the high scrore table.
    /// </summary>
	public void HandleEndGameScoreTables()
	{
		// -1 means no high score is stored yet, so any score, including 0, becomes the first one.
		if (PreviewLabs.PlayerPrefs.GetInt("ArcadeHighScore", -1) == -1)
		{
			PreviewLabs.PlayerPrefs.SetInt("ArcadeHighScore", mGameManager.m_score);
		}
		else
		{
			if (PreviewLabs.PlayerPrefs.GetInt("ArcadeHighScore") < mGameManager.m_score)
			{
				PreviewLabs.PlayerPrefs.SetInt("ArcadeHighScore", mGameManager.m_score);
			}
		}
		
		// Left-pads the stored high score to 6 digits, so 4200 shows as 004200.
		mGameManager.m_HighScore.Text = string.Empty;
		int i = 0;
		while (i < (6 - PreviewLabs.PlayerPrefs.GetInt("ArcadeHighScore").ToString().Length))
		{
			mGameManager.m_HighScore.Text += "0";
			++i;
		}
		mGameManager.m_HighScore.Text += PreviewLabs.PlayerPrefs.GetInt("ArcadeHighScore").ToString();
		// Shows the credit bank total beside the credits earned this round.
		mGameManager.m_HighLevel.Text = mGameManager.mCreditBank.GetCredits().ToString();
		mGameManager.m_finalLevel.Text = mCreditsEarned.ToString();
		
		
		// Each call uses up one trial attempt, which is saved and flushed at once.
		mGameManager.mTrialAttempts--;
		PreviewLabs.PlayerPrefs.SetInt("TrialAttempts", mGameManager.mTrialAttempts);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
    /// <summary>
    /// Starts core overload if connector discs have been swiped and it is not already running
    /// </summary>
	public void StartCoreOverload()
	{
		// Needs at least one swiped connector and no overload already running. The overload lasts
		// one second per connector, so 3 connectors give 3 seconds of drain after Update's
		// one-second lead-in.
		if (mCoreOverload > 0 && !mIsCoreOverloaded)
		{
            mOverLoadTimeOut = mCoreOverload;
			mIsCoreOverloaded = true;
			mGameManager.GetComponent<HudPulse>().CoreOverloadPulse();
            // Zeroing the lead-in holds the bar and the drain for one second and restarts the
            // trigger sequence.
            mCoreOverloadDelay = 0;
			mGameManager.m_EnterFusion.Play();
		}
	}
    /// <summary>
    /// ends core overload
    /// </summary>
	public void EndCoreOverload()
	{
		// Turns off every trigger that Update lit.
		mGameManager.mOverloadTrigger1.active = false;
		mGameManager.mOverloadTrigger2.active = false;
		mGameManager.mOverloadTrigger3.active = false;
		mGameManager.mOverloadTrigger4.active = false;
		mGameManager.mOverloadTrigger5.active = false;
		mGameManager.mOverloadTrigger6.active = false;
		mGameManager.mOverloadTrigger7.active = false;
		mGameManager.mOverloadTrigger8.active = false;
		mGameManager.mOverloadTrigger9.active = false;

		mGameManager.EndOverload();
		
		mGameManager.GetComponent<HudPulse>().EndCoreOverloadPulse();
		
		// Empties the meter and sets "Free", so the next scoring chain doubles the multiplier even
		// if the combo window has lapsed.
		mCoreOverload = 0;
		mLastComboColor = "Free";
	}

    /// <summary>
    /// Leaves perk selection: swaps the perk panels for the HUD and the tap-to-start panel, then
    /// lets Update run. TEN_SECONDS turns the 90-second round into 100.
    /// </summary>
    public void StartGame()
    {
        mGameManager.mPerkPanel.Dismiss();
        mGameManager.mPerkTopPanel.Dismiss();
        mGameManager.mPerkBottomPanel.Dismiss();
        mGameManager.m_HUDPanel.BringIn();
        mGameManager.m_HUD_Bottom.BringIn();
        mGameManager.m_TapToStartPanel.BringIn();
        mGameManager.m_TapToStartPanel.GetComponent<TutorialAnimationScript>().PlayTuteAnim();

        if (mGameManager.mPerkCreditPurchaseScreen.IsShowing)
        {
            mGameManager.mPerkCreditPurchaseScreen.Dismiss();
        }

        mIsInPerkSelection = false;
        if (mCurrentPerk == PERKS.TEN_SECONDS)
        {
            GameModeTimer += 10;
        }
    }
    /// <summary>
    /// Shows the perk screens, and shows the perk prompt only while its key is unset: the trial
    /// prompt while the mode is locked, the other once it is unlocked. Each prompt is recorded by
    /// writing 2 to its key.
    /// </summary>
    public void PerkSelection()
    {

        {
            if (!mGameManager.mArcadeUnlocked)
            {
                if (mPerkPromptTrial)
                {
                    mGameManager.mPerkPrompt.BringIn();
                    mPerkPromptTrial = false;
                    PreviewLabs.PlayerPrefs.SetInt("PlayPerkPromptTrial", 2);
                }
            }
            else
            {
                if (mPerkPromptReal)
                {
                    mGameManager.mPerkPrompt.BringIn();
                    mPerkPromptReal = false;
                    PreviewLabs.PlayerPrefs.SetInt("PlayPerkPromptReal", 2);
                }
            }
            PreviewLabs.PlayerPrefs.Flush();
            
            mGameManager.mPerkPanel.BringIn();
            mGameManager.mPerkTopPanel.BringIn();
            mGameManager.mPerkBottomPanel.BringIn();
            // Shows the current credit balance on the top perk panel.
            mGameManager.mPerkTopPanel.transform.FindChild("Credits").GetComponent<SpriteText>().Text = mGameManager.mCreditBank.GetCredits().ToString();
        }
    }
}
