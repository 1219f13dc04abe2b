/*
 * Checks the buttons that reach outside the game: sharing, the back key, social login and
 * leaderboards, store links, privacy consent and screen recording. The share tests press with
 * PressAndRender, which also renders a frame, and read the share-sheet line that Printed captures;
 * an extra frame afterwards checks that nothing is shared twice. Singleton flags and login state
 * are set to a known value at the start of a test or restored at its end.
 */
using System.Text.RegularExpressions;
using ElneRex;
using ElneRex.FFSocial;
using UnityEngine;
using Xunit;
using Achievements = ElneRex.SaveData.cSaveDataComponent_Achievements.cAchievements.eAchievements;
using B = cButton.eButton;
using P = cPage.ePage;
using S = cGameManager.eState;
using Stat = cSaveDataComponent_Player;

public class ServiceTests : cSceneTest
{
	[Fact]
	public void ShareScoreSharesThePreviousScoreOnceAndRecordsTheAchievement()
	{
		// The score is written to the previous-run slot, and the expected share text reports it as
		// 1200.
		M.m_PlayerSave.m_nRunStats[(int)Stat.eStatType.PREVIOUS_RUN_STAT, (int)Stat.eStats.PLAYER_SCORE] = 1200;

		string shared = Printed(() => PressAndRender(B.SHARE));

		Assert.Contains("Share sheet: Runner | I just scored 1200 points! Can you beat me?  | https://apps.example/runner | 540x960", shared);
		Assert.Equal(1f, M.m_Achievements.m_AchievementProgress[(int)Achievements.SHARE_AN_IMAGE]);
		// A later frame with no press prints no second share sheet.
		Assert.DoesNotContain("Share sheet", Printed(cScene.Frame));
	}

	[Fact]
	public void ShareCharacterNeedsAnAwardedCharacterAndNamesIt()
	{
		// With no character awarded, the press logs the error exactly once across its render and
		// one more frame, and shares nothing.
		string printed = Printed(() => { PressAndRender(B.SHARE_CHARACTER_SHARE); cScene.Frame(); });
		Assert.Single(Regex.Matches(printed, "Error: Unable to share this character; no character found"));
		Assert.DoesNotContain("Share sheet", printed);

		M.m_CharacterManager.m_LastAwardedCharacter = M.m_CharacterManager.m_Characters[1];
		// Setting the awarded character alone shares nothing on a frame; a new press then names
		// that character in the text.
		Assert.DoesNotContain("Share sheet", Printed(cScene.Frame));
		Assert.Contains("| I just unlocked Captain!  |", Printed(() => PressAndRender(B.SHARE_CHARACTER_SHARE)));
	}

	[Fact]
	public void BackKeyPressesTheNewestActiveButtonThatRespondsToIt()
	{
		cButton enter = GameObject.FindObjectsOfType<cButton>()[(int)B.CHARACTER_SELECT_ENTER];
		enter.m_RespondToBackButton = true;
		enter.gameObject.SetActive(false);
		enter.gameObject.SetActive(true);
		Input.PressKey(KeyCode.Escape);
		cScene.Frame();
		Assert.Equal(S.CHARACTER_SELECT_DISPLAY, Game.m_State);

		// Disabled, it is no longer asked; registered while inactive, it passes the key on to the quality leave button.
		enter.gameObject.SetActive(false);
		// Going back to the title state first means a wrong press of the enter button would show
		// up as a change of state.
		Game.StartState(S.TITLE_SCREEN_MENU);
		enter.RegisterBackButton();
		UI.ShowPage(P.QUALITY_SCREEN);
		Input.PressKey(KeyCode.Escape);
		cScene.Frame();
		Assert.Equal(S.TITLE_SCREEN_MENU, Game.m_State);
		Assert.False(UI.IsPageActive(P.QUALITY_SCREEN));
	}

	[Fact]
	public void SocialButtonsLogInAndOutAndShowTheMainLeaderboard()
	{
		// The agent may already be logged in, so it is logged out first and the toggle checks
		// start from the logged-out state.
		if (cNativeSocial.Agent.IsLoggedIn())
		{
			cScene.Press(B.NATIVE_SERVICE_LOGIN);
		}
		cScene.Press(B.NATIVE_SERVICE_LOGIN);
		Assert.True(cNativeSocial.Agent.IsLoggedIn());
		cScene.Press(B.NATIVE_SERVICE_LOGIN);
		Assert.False(cNativeSocial.Agent.IsLoggedIn());

		// The leaderboard press is checked only by its printed line naming the Main board.
		Assert.Contains("leaderboard Main shown", Printed(() => cScene.Press(B.SHOW_LEADERBOARDS)));
	}

	[Fact]
	public void FFButtonOpensTheStorePageOnlyWithoutAnInterstitial()
	{
		// With an interstitial pending, the button opens no link; the flag is reset at the end so
		// later tests start without one.
		FFMessageManager.GetInstance().m_bHasInterstitial = false;
		Assert.Contains("Open URL: https://apps.example/developer", Printed(() => cScene.Press(B.FF_MESSAGE_BUTTON)));

		FFMessageManager.GetInstance().m_bHasInterstitial = true;
		Assert.DoesNotContain("Open URL", Printed(() => cScene.Press(B.FF_MESSAGE_BUTTON)));
		FFMessageManager.GetInstance().m_bHasInterstitial = false;
	}

	[Fact]
	public void FBLikeSavesItsFlag()
	{
		cScene.Press(B.FB_LIKE_BUTTON);
		Assert.True(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_LIKED_FB_PAGE));
	}

	[Theory]
	[InlineData(B.ACCEPT_PRIVACY, 1)]
	[InlineData(B.DENY_PRIVACY, 0)]
	public void PrivacyAnswersStoreTheConsentAndHideThePage(B answer, int nConsent)
	{
		cScene.Press(B.SETTINGS_SCREEN_ENTER);
		// From settings, the privacy button replaces the settings page with the privacy page.
		cScene.Press(B.SHOW_PRIVACY_OPTIONS);
		Assert.True(UI.IsPageActive(P.PRIVACY_SCREEN));
		Assert.False(UI.IsPageActive(P.SETTINGS_SCREEN));

		cScene.Press(answer);
		// -1 as the default tells an unset consent apart from a stored 1 or 0.
		Assert.Equal(nConsent, PlayerPrefs.GetInt(cPrivacyHelper.CONSENT_KEY, -1));
		Assert.False(UI.IsPageActive(P.PRIVACY_SCREEN));
	}

	[Fact]
	public void ReplayKitToggleNeedsReplayKitAndStopsTheRecordingWhenTurnedOff()
	{
		FatApp app = FatApp.GetInstance();
		// While ReplayKit is unavailable the toggle leaves the setting off; once available it
		// turns the setting on; turning it off while recording also stops the recording;
		// availability is reset at the end for later tests.
		app.m_bReplayKitAvailable = false;
		cScene.Press(B.TOGGLE_REPLAY_KIT);
		Assert.False(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_ENABLED_REPLAYKIT));

		app.m_bReplayKitAvailable = true;
		cScene.Press(B.TOGGLE_REPLAY_KIT);
		Assert.True(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_ENABLED_REPLAYKIT));

		app.m_bReplayKitRecording = true;
		cScene.Press(B.TOGGLE_REPLAY_KIT);
		Assert.False(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_ENABLED_REPLAYKIT));
		Assert.False(app.m_bReplayKitRecording);
		app.m_bReplayKitAvailable = false;
	}
}
