using UnityEngine;

/// <summary>
/// Joins the game's managers so every script reaches them through GetInstance(). The managers that sit on this
/// GameObject are found in Awake; the plain ones are made here. cUIManager and cTweakablesManager set their own field.
/// </summary>
public class cMasterManager : MonoBehaviour
{
	private static cMasterManager m_Instance = null;

	public ElneRex.UI.cBackButtonManager m_BackButtonManager;
	public cInputManager m_InputManager;
	public cCharacterManager m_CharacterManager;
	public cPlayerSave m_PlayerSave;
	public cTrophyManager m_TrophyManager;
	public cGameManager m_GameManager;
	public cRateMeManager m_RateMeManager;
	public cUIManager m_UIMAnager;
	public cAnalyticsManager m_AnalyticsManager;
	public cCameraManager m_CameraManager;
	public ElneRex.Store.cFatStoreManager m_StoreManager;
	public cPitchManager m_PitchManager;
	public cNotificationManager m_NotificationManager;
	public ElneRex.SaveData.cSaveDataComponent_Achievements m_Achievements;
	public cTweakablesManager m_TweakablesManager;

	public static cMasterManager GetInstance()
	{
		return m_Instance;
	}

	void Awake()
	{
		m_Instance = this;

		m_BackButtonManager = GetComponent<ElneRex.UI.cBackButtonManager>();
		m_CharacterManager = GetComponent<cCharacterManager>();
		m_TrophyManager = GetComponent<cTrophyManager>();
		m_GameManager = GetComponent<cGameManager>();
		m_RateMeManager = GetComponent<cRateMeManager>();
		m_CameraManager = GetComponent<cCameraManager>();
		m_StoreManager = GetComponent<ElneRex.Store.cFatStoreManager>();
		m_PitchManager = GetComponent<cPitchManager>();

		m_InputManager = new cInputManager();
		m_PlayerSave = new cPlayerSave();
		m_NotificationManager = new cNotificationManager();
		m_Achievements = new ElneRex.SaveData.cSaveDataComponent_Achievements();
		m_AnalyticsManager = cAnalyticsManager.GetInstance();
	}
}
