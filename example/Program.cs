using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ElneRex.RemoteData;

/// <summary>
/// Plays Unity's part for the game's scripts: builds the scene, sends the scene messages, hands the remote data over,
/// and delivers button presses and frames.
/// </summary>
public static class cScene
{
	// Builds the game's scene, starts it and hands it the remote data; returns what was delivered.
	public static cRemoteData Load()
	{
		SceneManager.LoadScene("Game");
		Screen.currentResolution = new Resolution { width = 540, height = 960 };

		GameObject master = new GameObject("MasterManager");
		master.AddComponent<cMasterManager>();
		ElneRex.Store.cFatStoreManager store = master.AddComponent<ElneRex.Store.cFatStoreManager>();
		master.AddComponent<ElneRex.UI.cBackButtonManager>();
		cAudioManager audio = master.AddComponent<cAudioManager>();
		audio.m_MusicSource = master.AddComponent<AudioSource>();
		audio.m_Sounds = new AudioSource[] { master.AddComponent<AudioSource>() };
		master.AddComponent<cTweakablesManager>();
		master.AddComponent<cGameManager>();
		master.AddComponent<cTrophyManager>();
		master.AddComponent<cRateMeManager>();
		cCharacterManager characters = master.AddComponent<cCharacterManager>();
		foreach (string characterName in new string[] { "Rookie", "Captain", "Veteran" })
		{
			string itemID = "character_" + characterName.ToLowerInvariant();
			store.m_ItemNames[itemID] = characterName;
			characters.m_Characters.Add(new cCharacterManager.cCharacterItem { m_SoomlaID = itemID, m_Model = new GameObject(characterName) });
		}
		master.AddComponent<cPitchManager>().m_PitchModels = new GameObject[] { new GameObject("DayPitch"), new GameObject("NightPitch") };
		cCameraManager cameras = master.AddComponent<cCameraManager>();
		cameras.m_NormalCamera = new GameObject("MainCamera").AddComponent<Camera>();
		cameras.m_FirstPersonCamera = new GameObject("FirstPersonCamera").AddComponent<Camera>();
		cameras.m_FirstPersonCamera.enabled = false;

		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<cScreenShotHelper>();
		GameObject ui = new GameObject("UI");
		ui.AddComponent<UnityEngine.UI.CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
		ui.AddComponent<cUIManager>();
		GameObject scoreText = new GameObject("ScoreText");
		scoreText.AddComponent<TMPro.TextMeshProUGUI>();
		scoreText.AddComponent<cTextUpdater>().m_Text = cTextUpdater.eText.SCORE;
		GameObject gameTimer = new GameObject("GameTimer");
		gameTimer.AddComponent<cGameTimer>().m_TimerText = gameTimer.AddComponent<TMPro.TextMeshProUGUI>();
		foreach (cPage.ePage page in Enum.GetValues<cPage.ePage>())
		{
			new GameObject(page.ToString()).AddComponent<cPage>().m_Page = page;
		}
		for (cButton.eButton button = 0; button < cButton.eButton.COUNT; button++)
		{
			GameObject buttonObject = new GameObject(button.ToString());
			buttonObject.AddComponent<UnityEngine.UI.Button>();
			cButton buttonScript = buttonObject.AddComponent<cButton>();
			buttonScript.m_Button = button;
			buttonScript.m_RespondToBackButton = button.ToString().EndsWith("_LEAVE");
		}

		// Every object gets Awake, then the active ones OnEnable, then Start.
		SendToActiveObjects("Awake");
		SendToActiveObjects("OnEnable");
		SendToActiveObjects("Start");

		return cRemoteDataManager.GetInstance().ProcessRemoteData();
	}

	// One frame: Update, the UI camera's render, and the frame's keys let go.
	public static void Frame()
	{
		Time.deltaTime = 1.0f / 60.0f;
		SendToActiveObjects("Update");
		cMasterManager.GetInstance().m_UIMAnager.m_UICamera.Render();
		Input.ResetInputAxes();
	}

	// A tap on the button, as its Button component hands it on while interactable.
	public static void Press(cButton.eButton button)
	{
		foreach (cButton buttonScript in UnityEngine.Object.FindObjectsOfType<cButton>())
		{
			if (buttonScript.m_Button == button && buttonScript.GetComponent<UnityEngine.UI.Button>().interactable)
			{
				buttonScript.ButtonPressed();
			}
		}
	}

	public static string Describe()
	{
		List<string> shownPages = new List<string>();
		foreach (cPage.ePage page in Enum.GetValues<cPage.ePage>())
		{
			if (cMasterManager.GetInstance().m_UIMAnager.IsPageActive(page))
			{
				shownPages.Add(page.ToString());
			}
		}
		return "state " + cMasterManager.GetInstance().m_GameManager.m_State + ", pages shown: " + string.Join(", ", shownPages);
	}

	private static void SendToActiveObjects(string message)
	{
		foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			transform.gameObject.SendMessage(message);
		}
	}

	// Each argument names a button: it is pressed and a frame is played.
	public static void Main(string[] args)
	{
		cRemoteData remoteData = Load();
		Console.WriteLine(string.Join(Environment.NewLine, remoteData.m_TweakableValues));
		Console.WriteLine(Describe());
		foreach (string button in args)
		{
			Press(Enum.Parse<cButton.eButton>(button));
			Frame();
			Console.WriteLine(button + ": " + Describe());
		}
	}
}
