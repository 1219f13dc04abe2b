/*
 * Holds the game's tuning values as inspector-set fields and lets remote data overwrite them at
 * runtime. Awake keeps the object across scene loads and stores it on the cMasterManager instance,
 * and Start registers onRemoteDataProcessed with cRemoteDataManager under the name "tweakables".
 * When data for that name arrives, the callback reads each remotely tunable field from the XML,
 * passing the field's current value along. It then calls UpdateTweakables on every ITweakable
 * registered so far, so consumers can re-read the new values. Listeners that register after a load
 * are not called back for it and must read the fields themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using ElneRex.RemoteData;


public class cTweakablesManager : MonoBehaviour
{
    /// <summary>
    /// Used both to register with cRemoteDataManager and to filter callbacks, so the registration
    /// and the filter always agree.
    /// </summary>
    private const string m_RemoteCRCName = "tweakables";
    /// <summary>
    /// Not read in onRemoteDataProcessed, so only the inspector or other code sets this value; the
    /// same holds for the next two fields, for swipe length, run distance, attacker and blocker
    /// counts and speeds, obstacles per row and the sweet spot percentage.
    /// </summary>
    public int m_NumberOfEmptySpaces = 0;
    public int m_ForceDifficultyLevel = 0;
    public bool m_bDisablePlayerCollision = false;

    [Header("FF Message")]
    public int m_NumberOfRunsBeforeFFMessage = 0;

    [Header("FF Button")]
    public bool m_ShowFFButton = false;

    /// <summary>
    /// Swipe length and run distance are not loaded remotely, unlike the speed fields just below.
    /// </summary>
    public float m_fSwipeMinimumLength = 10.0f;
    public float m_fDistanceToRun = 45.0f;
    public float m_fCharacterSpeed = 10.0f; 
	public float m_fIncreaseSpeedBy = 1.0f;
    public float m_fCharacterLaneChangeSpeed = 6.0f;

	[Header("Lane Highlight")]
	public float m_fChargeLoss = 0.0f;
    public int m_NumberOfEnemyAttackers = 20;
    public int m_NumberOfTeamBlockers = 12;
    public float m_fEnemyAttackerMinSpeed = 2.5f;
    public float m_fEnemyAttackerMaxSpeed = 7.5f;
    /// <summary>
    /// The Range attribute limits only the inspector slider; code assigning this float is not
    /// clamped.
    /// </summary>
    [Range(1, 5)]
    public float m_fObstaclesPerRow = 1.0f;  // Number of obstacles to appear in each row e.g. 1 or more, could have 2 enemies, 1 enemy and 1 powerup, 2 powerups, etc.
    public int m_NumberOfSessionsBeforeFFMessage = 1;
    public int m_NumberOfPostUpdateSessionsBeforeFFMessage = 1;

    [Header("Scoring")]
    public float m_PointsPerYard = 1.0f;
    public int m_PointsPerGoal = 7;
    public int m_PointsPerBrawl = 7;
    public int m_PointsPerHelmet = 1;
    public float m_SweetSpotAreaPercentage = 0.1f;

    
    [Header("Trophies")]
    public int m_nMinDistanceForFirstTrophy = 20;
    public int m_nMaxDistanceForFirstTrophy = 45;
    public int m_nMinDistanceForSecondTrophy = 90;
    public int m_nMaxDistanceForSecondTrophy = 108;
    public int m_nMinDistanceForThirdTrophy = 153;
    public int m_nMaxDistanceForThirdTrophy = 270;

    /// <summary>
    /// Read remotely together with the trophy pairs under the same header.
    /// </summary>
    public int m_nMinDistanceToNextTrophyWhenMissed = 20;
    public int m_nMaxDistanceToNextTrophyWhenMissed = 45;

    [Header("Lockers")]
    public int m_nNumberOfLockerLossesToCheat = 5;

    [Header("Video Ads")]
    public int m_DisableAdsPopupTime = 300;

    /// <summary>
    /// Listeners called after each remote load; entries are never removed, duplicates are kept and
    /// called once per entry, and a null entry would throw when the list is walked.
    /// </summary>
    private List<ITweakable> m_TweakablesToUpdate = new List<ITweakable>();

	/// <summary>
	/// Despite appearing after the Lane Highlight header, these charge values are loaded with
	/// m_fChargeLoss under the Lane Charge group in onRemoteDataProcessed.
	/// </summary>
	public float m_fChargeLossWhileOnFire = 13;
	public float m_fChargeGainForHittingAttacker = 300;
	public float m_fChargeGain = 8;
	public float m_fChargeGainTutorial = 50;

	[Header("Brawling")]
	public int m_iBrawlingNumberOfKeysWon = 3;
	//-Easy
	public float m_BrawlingEasyAwayFighterAmount = 0.1f;
	public float m_BrawlingEasyHomeFighterAmount = 2.5f;
	/// <summary>
	/// Easy brawling has a run count, while easy shooting below has none; only medium and hard
	/// shooting carry one.
	/// </summary>
	public int m_BrawlingEasyNumberOfRuns = 0;
	//-Medium
	public float m_BrawlingMediumAwayFighterAmount = 0.15f;
	public float m_BrawlingMediumHomeFighterAmount = 2.5f;
	public int m_BrawlingMediumNumberOfRuns = 3;
	//-Hard
	public float m_BrawlingHardAwayFighterAmount = 0.2f;
	public float m_BrawlingHardHomeFighterAmount = 3.0f;
	public int m_BrawlingHardNumberOfRuns = 5;

	[Header("Shooting")]
	//-Easy
	public float m_ShootingEasySuccessArea = 0.7f;
	public float m_ShootingEasyLeftRightSpeed = 0.5f;
	public float m_ShootingEasyPowerSpeed = 1.5f;
	/// <summary>
	/// HideInInspector only hides the field; being public it is still serialized, so a value saved
	/// in a scene or prefab replaces this initializer.
	/// </summary>
	[HideInInspector]
	public string m_ShootingEasyDifficultyChances = "4300";
	//-Medium
	public float m_ShootingMediumSuccessArea = 0.6f;
	public float m_ShootingMediumLeftRightSpeed = 0.7f;
	public float m_ShootingMediumPowerSpeed = 2.2f;
	/// <summary>
	/// Loaded remotely after the difficulty chances string, unlike the field order here.
	/// </summary>
	public int m_ShootingMediumNumberOfRuns = 3;
	[HideInInspector]
	public string m_ShootingMediumDifficultyChances = "2452";
	//-Hard
	public float m_ShootingHardSuccessArea = 0.4f;
	public float m_ShootingHardLeftRightSpeed = 0.8f;
	public float m_ShootingHardPowerSpeed = 2.5f;
	public int m_ShootingHardNumberOfRuns = 5;
	[HideInInspector]
	public string m_ShootingHardDifficultyChances = "1265";


	/// <summary>
	/// Eleven hidden strings, each default one character longer than the last; all are overwritten
	/// as whole strings from matching difficultySetup keys, and this class never parses them.
	/// </summary>
	[HideInInspector]
	public string m_DifficultySetup10 = "4";
	[HideInInspector]
	public string m_DifficultySetup20 = "44";
	[HideInInspector]
	public string m_DifficultySetup30 = "444";
	[HideInInspector]
	public string m_DifficultySetup40 = "4444";
	[HideInInspector]
	public string m_DifficultySetup50 = "44444";
	[HideInInspector]
	public string m_DifficultySetup60 = "444444";
	[HideInInspector]
	public string m_DifficultySetup70 = "4444444";
	[HideInInspector]
	public string m_DifficultySetup80 = "44444444";
	[HideInInspector]
	public string m_DifficultySetup90 = "444444444";
	[HideInInspector]
	public string m_DifficultySetup100 = "4444444444";
	[HideInInspector]
	public string m_DifficultySetup110 = "44444444444";

    // Awake is called when the script instance is being loaded
    private void Awake()
    {
        // Keeps the object alive across scene loads, so its values and its listener list outlive
        // the scene that created it.
        DontDestroyOnLoad(gameObject);
        // The last instance to run Awake becomes the one cMasterManager points to.
        cMasterManager.GetInstance().m_TweakablesManager = this;
    }
	void Start ()
    {      
        // Start runs after every Awake in the scene, so the cMasterManager reference is already
        // set by the time registration happens.
        cRemoteDataManager.RegisterComponent(onRemoteDataProcessed, m_RemoteCRCName);
	}

    void OnDestroy()
    {
        // Unregisters by callback so a destroyed manager no longer receives remote data.
        cRemoteDataManager.UnregisterComponent(onRemoteDataProcessed);
    }

    /// <summary>
    /// Appends without a duplicate check; no matching removal method exists.
    /// </summary>
    public void RegisterForTweakablesUpdate(ITweakable usingTweakable)
    {
        m_TweakablesToUpdate.Add(usingTweakable);
    }

    private void UpdateTweakables()
    {
        // The count is taken once, so a listener added while the loop runs is not called in this
        // pass, and the indexed loop does not throw on such an addition.
        for(int count = m_TweakablesToUpdate.Count, index = 0; index < count; ++index)
        {
            m_TweakablesToUpdate[index].UpdateTweakables();
        }
    }

    /// <summary>
    /// Receives callbacks carrying a name; the body acts only when that name matches the registered
    /// one.
    /// </summary>
    public void onRemoteDataProcessed(cRemoteData remoteData, string crcName)
    {
        // string.Compare is case-sensitive here, so "Tweakables" would not match and the call
        // would do nothing.
        if(string.Compare(crcName, m_RemoteCRCName) == 0)
        {

            // The root node is looked up by the same name and reused for every read below.
            var rootNode = remoteData.GetNodeFromXML(crcName, null);

            // Headers are added just before each group of reads, marking where each group begins.
            remoteData.AddTweakableHeader("-----Tweakable Values-----");


            remoteData.AddTweakableHeader("<<Trophy Distances>>");
            // Each read passes the field's current value, either the inspector default or the
            // previous remote value, as the third argument, and its result replaces the field.
            m_nMinDistanceForFirstTrophy = remoteData.GetIntFromXml("firstTrophyDistanceMin", rootNode, m_nMinDistanceForFirstTrophy);
            m_nMaxDistanceForFirstTrophy = remoteData.GetIntFromXml("firstTrophyDistanceMax", rootNode, m_nMaxDistanceForFirstTrophy);
            m_nMinDistanceForSecondTrophy = remoteData.GetIntFromXml("secondTrophyDistanceMin", rootNode, m_nMinDistanceForSecondTrophy);
            m_nMaxDistanceForSecondTrophy = remoteData.GetIntFromXml("secondTrophyDistanceMax", rootNode, m_nMaxDistanceForSecondTrophy);
            m_nMinDistanceForThirdTrophy = remoteData.GetIntFromXml("thirdTrophyDistanceMin", rootNode, m_nMinDistanceForThirdTrophy);
            m_nMaxDistanceForThirdTrophy = remoteData.GetIntFromXml("thirdTrophyDistanceMax", rootNode, m_nMaxDistanceForThirdTrophy);

            m_nMinDistanceToNextTrophyWhenMissed = remoteData.GetIntFromXml("minDistanceToNextTrophyWhenMissed", rootNode, m_nMinDistanceToNextTrophyWhenMissed);
            m_nMaxDistanceToNextTrophyWhenMissed = remoteData.GetIntFromXml("maxDistanceToNextTrophyWhenMissed", rootNode, m_nMaxDistanceToNextTrophyWhenMissed);

            remoteData.AddTweakableHeader("<<FF Message>>");
            // Counts for runs, sessions and post-update sessions are read separately and combined
            // by whatever code uses them.
            m_NumberOfRunsBeforeFFMessage = remoteData.GetIntFromXml("numRunsBeforeFFMsg", rootNode, m_NumberOfRunsBeforeFFMessage);
            m_NumberOfSessionsBeforeFFMessage = remoteData.GetIntFromXml("numSessBeforeFFMsg", rootNode, m_NumberOfSessionsBeforeFFMessage);
            m_NumberOfPostUpdateSessionsBeforeFFMessage = remoteData.GetIntFromXml("numPostUpdateBeforeFFMsg", rootNode, m_NumberOfPostUpdateSessionsBeforeFFMessage);
            
            remoteData.AddTweakableHeader("<<Disable Ads>>");
            m_DisableAdsPopupTime = remoteData.GetIntFromXml("disableAdsPopupTime", rootNode, m_DisableAdsPopupTime);

            remoteData.AddTweakableHeader("<<Character Speed>>");
            m_fCharacterSpeed = remoteData.GetFloatFromXml("characterSpeed", rootNode, m_fCharacterSpeed);
            m_fIncreaseSpeedBy = remoteData.GetFloatFromXml("increaseSpeed", rootNode, m_fIncreaseSpeedBy);
            m_fCharacterLaneChangeSpeed = remoteData.GetFloatFromXml("laneChangeSpeed", rootNode, m_fCharacterLaneChangeSpeed);

            remoteData.AddTweakableHeader("<<Points>>");
            m_PointsPerYard = remoteData.GetFloatFromXml("pointsPerYard", rootNode, m_PointsPerYard);
            m_PointsPerGoal = remoteData.GetIntFromXml("pointsPerGoal", rootNode, m_PointsPerGoal);
            m_PointsPerBrawl = remoteData.GetIntFromXml("pointsPerBrawl", rootNode, m_PointsPerBrawl);
            m_PointsPerHelmet = remoteData.GetIntFromXml("pointsPerHelmet", rootNode, m_PointsPerHelmet);

            remoteData.AddTweakableHeader("<<Locker>>");
            m_nNumberOfLockerLossesToCheat = remoteData.GetIntFromXml("NumberOfLockerLossesToCheat", rootNode, m_nNumberOfLockerLossesToCheat);

            remoteData.AddTweakableHeader("<<Show FF Button>>");
            // The only bool read, using GetBoolFromXml.
            m_ShowFFButton = remoteData.GetBoolFromXml("showFFButton", rootNode, m_ShowFFButton);

			remoteData.AddTweakableHeader("<<Difficulty Setup>>");
			// Each difficultySetup string replaces the field whole; its length and characters come
			// straight from the data.
			m_DifficultySetup10 = remoteData.GetStringFromXml("difficultySetup10", rootNode, m_DifficultySetup10);
			m_DifficultySetup20 = remoteData.GetStringFromXml("difficultySetup20", rootNode, m_DifficultySetup20);
			m_DifficultySetup30 = remoteData.GetStringFromXml("difficultySetup30", rootNode, m_DifficultySetup30);
			m_DifficultySetup40 = remoteData.GetStringFromXml("difficultySetup40", rootNode, m_DifficultySetup40);
			m_DifficultySetup50 = remoteData.GetStringFromXml("difficultySetup50", rootNode, m_DifficultySetup50);
			m_DifficultySetup60 = remoteData.GetStringFromXml("difficultySetup60", rootNode, m_DifficultySetup60);
			m_DifficultySetup70 = remoteData.GetStringFromXml("difficultySetup70", rootNode, m_DifficultySetup70);
			m_DifficultySetup80 = remoteData.GetStringFromXml("difficultySetup80", rootNode, m_DifficultySetup80);
			m_DifficultySetup90 = remoteData.GetStringFromXml("difficultySetup90", rootNode, m_DifficultySetup90);
			m_DifficultySetup100 = remoteData.GetStringFromXml("difficultySetup100", rootNode, m_DifficultySetup100);
			m_DifficultySetup110 = remoteData.GetStringFromXml("difficultySetup110", rootNode, m_DifficultySetup110);


			remoteData.AddTweakableHeader("<<Lane Charge>>");
			// Lane charge values are all floats, including the large gain for hitting an attacker
			// (default 300) against the normal gain of 8.
			m_fChargeLoss = remoteData.GetFloatFromXml("LaneChargeLoss", rootNode, m_fChargeLoss);
			m_fChargeLossWhileOnFire = remoteData.GetFloatFromXml("LaneChargeLossOnFire", rootNode, m_fChargeLossWhileOnFire);
			m_fChargeGainForHittingAttacker = remoteData.GetFloatFromXml("LaneChargeGainAttacker", rootNode, m_fChargeGainForHittingAttacker);
			m_fChargeGain = remoteData.GetFloatFromXml("LaneChargeGain", rootNode, m_fChargeGain);
			m_fChargeGainTutorial = remoteData.GetFloatFromXml("LaneChargeGainTutorial", rootNode, m_fChargeGainTutorial);


			remoteData.AddTweakableHeader("<<Brawling>>");
			// Key count is shared by all difficulties; the per-difficulty amounts and run counts
			// follow.
			m_iBrawlingNumberOfKeysWon = remoteData.GetIntFromXml("BrawlingNumberOfKeysWon", rootNode, m_iBrawlingNumberOfKeysWon);
			//-Easy
			m_BrawlingEasyAwayFighterAmount = remoteData.GetFloatFromXml("BrawlingEasyAwayFighterAmount", rootNode, m_BrawlingEasyAwayFighterAmount);
			m_BrawlingEasyHomeFighterAmount = remoteData.GetFloatFromXml("BrawlingEasyHomeFighterAmount", rootNode, m_BrawlingEasyHomeFighterAmount);
			m_BrawlingEasyNumberOfRuns = remoteData.GetIntFromXml("BrawlingEasyNumberOfRuns", rootNode, m_BrawlingEasyNumberOfRuns);
			//-Medium
			m_BrawlingMediumAwayFighterAmount = remoteData.GetFloatFromXml("BrawlingMediumAwayFighterAmount", rootNode, m_BrawlingMediumAwayFighterAmount);
			m_BrawlingMediumHomeFighterAmount = remoteData.GetFloatFromXml("BrawlingMediumHomeFighterAmount", rootNode, m_BrawlingMediumHomeFighterAmount);
			m_BrawlingMediumNumberOfRuns = remoteData.GetIntFromXml("BrawlingMediumNumberOfRuns", rootNode, m_BrawlingMediumNumberOfRuns);
			//-Hard
			m_BrawlingHardAwayFighterAmount = remoteData.GetFloatFromXml("BrawlingHardAwayFighterAmount", rootNode, m_BrawlingHardAwayFighterAmount);
			m_BrawlingHardHomeFighterAmount = remoteData.GetFloatFromXml("BrawlingHardHomeFighterAmount", rootNode, m_BrawlingHardHomeFighterAmount);
			m_BrawlingHardNumberOfRuns = remoteData.GetIntFromXml("BrawlingHardNumberOfRuns", rootNode, m_BrawlingHardNumberOfRuns);


			remoteData.AddTweakableHeader("<<Shooting>>");
			//-Easy
			m_ShootingEasySuccessArea = remoteData.GetFloatFromXml("ShootingEasySuccessArea", rootNode, m_ShootingEasySuccessArea);
			m_ShootingEasyLeftRightSpeed = remoteData.GetFloatFromXml("ShootingEasyLeftRightSpeed", rootNode, m_ShootingEasyLeftRightSpeed);
			m_ShootingEasyPowerSpeed = remoteData.GetFloatFromXml("ShootingEasyPowerSpeed", rootNode, m_ShootingEasyPowerSpeed);
			// Chance strings are loaded as raw text like the difficulty setup strings.
			m_ShootingEasyDifficultyChances = remoteData.GetStringFromXml("ShootingEasyDifficultyChances", rootNode, m_ShootingEasyDifficultyChances);
			//-Medium
			m_ShootingMediumSuccessArea = remoteData.GetFloatFromXml("ShootingMediumSuccessArea", rootNode, m_ShootingMediumSuccessArea);
			m_ShootingMediumLeftRightSpeed = remoteData.GetFloatFromXml("ShootingMediumLeftRightSpeed", rootNode, m_ShootingMediumLeftRightSpeed);
			m_ShootingMediumPowerSpeed = remoteData.GetFloatFromXml("ShootingMediumPowerSpeed", rootNode, m_ShootingMediumPowerSpeed);
			m_ShootingMediumDifficultyChances = remoteData.GetStringFromXml("ShootingMediumDifficultyChances", rootNode, m_ShootingMediumDifficultyChances);
			// For medium and hard the run count is read after the chance string.
			m_ShootingMediumNumberOfRuns = remoteData.GetIntFromXml("ShootingMediumNumberOfRuns", rootNode, m_ShootingMediumNumberOfRuns);

			//-Hard
			m_ShootingHardSuccessArea = remoteData.GetFloatFromXml("ShootingHardSuccessArea", rootNode, m_ShootingHardSuccessArea);
			m_ShootingHardLeftRightSpeed = remoteData.GetFloatFromXml("ShootingHardLeftRightSpeed", rootNode, m_ShootingHardLeftRightSpeed);
			m_ShootingHardPowerSpeed = remoteData.GetFloatFromXml("ShootingHardPowerSpeed", rootNode, m_ShootingHardPowerSpeed);
			m_ShootingHardDifficultyChances = remoteData.GetStringFromXml("ShootingHardDifficultyChances", rootNode, m_ShootingHardDifficultyChances);
			m_ShootingHardNumberOfRuns = remoteData.GetIntFromXml("ShootingHardNumberOfRuns", rootNode, m_ShootingHardNumberOfRuns);




            

            // Called only after every field above is assigned, so listeners see one consistent
            // set; if the name did not match, listeners are not called.
            UpdateTweakables();
        }
    }
}
