/*
 * Drives the example scene through button presses and checks the state, pages and saved data each
 * button leaves behind. Each test starts on a fresh scene load from cSceneTest, presses buttons
 * with cScene.Press and reads results through M, Game and UI, or through cScene.Describe, which
 * names the state and the pages shown. Theories set manager fields first and then force a state
 * with Game.StartState, so that a press acts as it would from that screen.
 */
using UnityEngine;
using Xunit;
using B = cButton.eButton;
using P = cPage.ePage;
using S = cGameManager.eState;
using Stat = cSaveDataComponent_Player;

public class ButtonJobsTests : cSceneTest
{
	[Fact]
	public void EnterAndLeaveMoveBetweenTheTitleAndCharacterSelect()
	{
		// The fresh scene opens on the title menu with only the title page showing, and later
		// Describe checks compare against this same string.
		Assert.Equal("state TITLE_SCREEN_MENU, pages shown: TITLE_SCREEN", cScene.Describe());
		cScene.Press(B.CHARACTER_SELECT_ENTER);
		Assert.Equal("state CHARACTER_SELECT_DISPLAY, pages shown: CHARACTER_SELECT", cScene.Describe());

		// Character 1 is selected before leaving, and the checks below expect leaving to show only
		// that character's model, with model 0 hidden.
		M.m_CharacterManager.m_nSelectedCharacter = 1;
		cScene.Press(B.CHARACTER_SELECT_LEAVE);
		Assert.Equal("state TITLE_SCREEN_MENU, pages shown: TITLE_SCREEN", cScene.Describe());
		Assert.False(M.m_CharacterManager.m_Characters[0].m_Model.activeSelf);
		Assert.True(M.m_CharacterManager.m_Characters[1].m_Model.activeSelf);
	}

	/// <summary>
	/// Rows in priority order: a trophy won this run goes to trophy collection; with none won,
	/// three held and a stored day of 2 still go there; the same with day 3 goes to the rate-me
	/// screen; no trophy and m_nMaxLaterResponses at 0 bring up the ads screen.
	/// </summary>
	[Theory]
	[InlineData(true, 0, 0, true, S.BLOCKY_BOWL_TROPHY_SCREEN_COLLECT)]
	[InlineData(false, 3, 2, true, S.BLOCKY_BOWL_TROPHY_SCREEN_COLLECT)]
	[InlineData(false, 3, 3, true, S.RATE_ME_SCREEN)]
	[InlineData(false, 2, 0, false, S.SHOWING_ADS)]
	public void RestartCountsTheRetryAndStartsTheNextScreenByPriority(bool bTrophyThisRun, int nTrophiesHeld, int nTrophyDay, bool bCanRate, S expected)
	{
		M.m_TrophyManager.m_bTrophyCollectedDuringRun = bTrophyThisRun;
		M.m_TrophyManager.m_nTrophiesHeld = nTrophiesHeld;
		M.m_PlayerSave.GetSaveData().m_nDailyPlayTrophiesDay = nTrophyDay;
		M.m_RateMeManager.m_nMaxLaterResponses = bCanRate ? 3 : 0;
		// The counter is preset to 2 so the check below can see the restart reset the
		// StageComplete counter to 0.
		AdFrameworkInterface.GetInstance().m_InterstitialShownCounters["StageComplete"] = 2;
		Game.StartState(S.RESULTS_SCREEN_FAILED);

		cScene.Press(B.RESULTS_RESTART);

		Assert.Equal(expected, Game.m_State);
		Assert.Equal(1, M.m_PlayerSave.GetStatAsInt(Stat.eStats.RETRIES, Stat.eStatType.CURRENT_RUN_STAT));
		Assert.Equal(0, AdFrameworkInterface.GetInstance().m_InterstitialShownCounters["StageComplete"]);
		Assert.False(UI.IsPageActive(P.RESULTS_SCREEN_FAILED));
		// The restart is expected to pick an enemy different from the selected character.
		Assert.NotEqual(M.m_CharacterManager.m_nSelectedCharacter, M.m_CharacterManager.m_nEnemyCharacter);
	}

	[Fact]
	public void RestartWaitsUntilThePendingPurchaseIsCancelled()
	{
		// A named purchase in progress holds the restart back: the state and the retry count stay
		// unchanged until CANCEL_PURCHASES clears it.
		M.m_StoreManager.m_PurchaseInProgress = "character_captain";
		Game.StartState(S.RESULTS_SCREEN_FAILED);

		cScene.Press(B.RESULTS_RESTART);
		Assert.Equal(S.RESULTS_SCREEN_FAILED, Game.m_State);
		Assert.Equal(0, M.m_PlayerSave.GetStatAsInt(Stat.eStats.RETRIES, Stat.eStatType.CURRENT_RUN_STAT));

		cScene.Press(B.CANCEL_PURCHASES);
		cScene.Press(B.RESULTS_RESTART);
		Assert.NotEqual(S.RESULTS_SCREEN_FAILED, Game.m_State);
	}

	[Fact]
	public void CloseAdsMidGameShowsTheInterstitialAndResumesThePlay()
	{
		// With no ad active, closing the mid-game ad page counts one StageComplete interstitial (0
		// to 1) and returns to SHOOTING, the state before the ad.
		AdFrameworkInterface.GetInstance().m_bIsActive = false;
		AdFrameworkInterface.GetInstance().m_InterstitialShownCounters["StageComplete"] = 0;
		Game.StartState(S.SHOOTING);
		Game.StartState(S.SHOWING_ADS_MID_GAME);

		cScene.Press(B.CLOSE_ADS);

		Assert.Equal(S.SHOOTING, Game.m_State);
		Assert.Equal(1, AdFrameworkInterface.GetInstance().m_InterstitialShownCounters["StageComplete"]);
		Assert.False(UI.IsPageActive(P.SHOW_ADS));
	}

	[Fact]
	public void CloseAdsReturnsToTheTitleOnceNoAdIsOn()
	{
		Game.StartState(S.SHOWING_ADS);
		// While an ad is still active, the close press is expected to change nothing; only after
		// m_bIsActive goes false does it lead back to the title.
		AdFrameworkInterface.GetInstance().m_bIsActive = true;
		cScene.Press(B.CLOSE_ADS);
		Assert.Equal("state SHOWING_ADS, pages shown: TITLE_SCREEN, SHOW_ADS", cScene.Describe());

		AdFrameworkInterface.GetInstance().m_bIsActive = false;
		cScene.Press(B.CLOSE_ADS);
		Assert.Equal("state TITLE_SCREEN_MENU, pages shown: TITLE_SCREEN", cScene.Describe());
	}

	/// <summary>
	/// With three keys the leave press goes to the locker and keeps the gift page up under it; with
	/// two keys it goes straight back to the title and the page is hidden.
	/// </summary>
	[Theory]
	[InlineData(3, S.LOCKER_SCREEN_DISPLAY_TITLE_SCREEN, true)]
	[InlineData(2, S.TITLE_SCREEN_MENU, false)]
	public void FreeGiftLeaveGoesToTheLockerWithThreeKeys(int nKeys, S expected, bool bGiftPageKept)
	{
		M.m_StoreManager.m_ItemBalances["currency_keys"] = nKeys;
		cScene.Press(B.FREE_GIFT_ENTER);
		cScene.Press(B.FREE_GIFT_LEAVE);
		Assert.Equal(expected, Game.m_State);
		Assert.Equal(bGiftPageKept, UI.IsPageActive(P.FREE_GIFT_SCREEN));
	}

	[Fact]
	public void SoundToggleTurnsMusicAndSoundsOffAndOn()
	{
		cAudioManager audio = cAudioManager.GetInstance();
		// One press sets the saved music-off setting, mutes the music source and turns sounds off;
		// a second press undoes all three.
		cScene.Press(B.TOGGLE_SOUND_AND_SFX);
		Assert.True(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_DISBLED_MUSIC));
		Assert.True(audio.m_MusicSource.mute);
		Assert.False(audio.m_bSoundsOn);

		cScene.Press(B.TOGGLE_SOUND_AND_SFX);
		Assert.False(M.m_PlayerSave.GetSaveData().GetPlayerSetting(Stat.ePlayerSettings.PLAYER_HAS_DISBLED_MUSIC));
		Assert.False(audio.m_MusicSource.mute);
		Assert.True(audio.m_bSoundsOn);
	}

	[Fact]
	public void FirstPersonButtonSwitchesTheCameras()
	{
		// Each press flips which of the two cameras is enabled, so two presses restore the normal
		// camera.
		cScene.Press(B.FIRST_PERSON_MODE);
		Assert.True(M.m_CameraManager.m_FirstPersonCamera.enabled);
		Assert.False(M.m_CameraManager.m_NormalCamera.enabled);
		cScene.Press(B.FIRST_PERSON_MODE);
		Assert.False(M.m_CameraManager.m_FirstPersonCamera.enabled);
		Assert.True(M.m_CameraManager.m_NormalCamera.enabled);
	}

	[Fact]
	public void RateMeOkOpensTheStorePageAndEndsThePopup()
	{
		Game.StartState(S.RATE_ME_SCREEN);
		Assert.Contains("Open URL: https://apps.example/developer", Printed(() => cScene.Press(B.RATE_ME_SCREEN_OK)));
		// After OK the popup must not be offered again, and the game records that it was shown
		// this round before moving on to the ads screen.
		Assert.False(M.m_RateMeManager.CanShowRateMePopup());
		Assert.True(Game.m_bHasShownRateMeLastRound);
		Assert.Equal("state SHOWING_ADS, pages shown: TITLE_SCREEN, SHOW_ADS", cScene.Describe());
	}

	[Fact]
	public void RateMeLaterEndsThePopupOnTheThirdTime()
	{
		// Two "later" answers still leave the popup available; the third one ends it.
		cScene.Press(B.RATE_ME_SCREEN_LATER);
		cScene.Press(B.RATE_ME_SCREEN_LATER);
		Assert.True(M.m_RateMeManager.CanShowRateMePopup());
		cScene.Press(B.RATE_ME_SCREEN_LATER);
		Assert.False(M.m_RateMeManager.CanShowRateMePopup());
	}

	[Theory]
	[InlineData(B.ALLOW_NOTIFICATIONS_OK, true)]
	[InlineData(B.ALLOW_NOTIFICATIONS_LATER, false)]
	public void NotificationAnswersAreRecorded(B answer, bool bAllowed)
	{
		// The notification page is shown directly; either answer marks it answered, records the
		// choice and leaves only the title page up.
		UI.ShowPage(P.ALLOW_NOTIFICATIONS_SCREEN);
		cScene.Press(answer);
		Assert.True(M.m_NotificationManager.m_bHasAnswered);
		Assert.Equal(bAllowed, M.m_NotificationManager.m_bNotificationsAllowed);
		Assert.Equal("state TITLE_SCREEN_MENU, pages shown: TITLE_SCREEN", cScene.Describe());
	}

	[Theory]
	[InlineData(S.LOCKER_SCREEN_DISPLAY_MID_GAME, S.RESULTS_SCREEN_SUCCESS)]
	[InlineData(S.LOCKER_SCREEN_DISPLAY_TITLE_SCREEN, S.TITLE_SCREEN_MENU)]
	public void LockerLeaveReturnsWhereTheLockerWasOpened(S from, S expected)
	{
		// Leaving the locker goes back by the way it was entered: from mid-game to the success
		// results, from the title to the title menu.
		Game.StartState(from);
		cScene.Press(B.LOCKER_SCREEN_LEAVE);
		Assert.Equal(expected, Game.m_State);
		Assert.False(UI.IsPageActive(P.LOCKER_SCREEN));
	}

	[Theory]
	[InlineData(S.LOCKER_SCREEN_DISPLAY_MID_GAME, S.RESULTS_SCREEN_SUCCESS, false)]
	[InlineData(S.RESULTS_SCREEN_FAILED, S.RESULTS_SCREEN_FAILED, true)]
	[InlineData(S.BLOCKY_BOWL_GIVE_FREE_CHARACTER, S.TITLE_SCREEN_MENU, false)]
	public void ShareCharacterLeaveKeepsTheLockerOnlyAfterAFailedRun(S from, S expected, bool bPagesKept)
	{
		// Both pages are shown first so the checks can tell whether leaving the share page hides
		// them; they stay only when leaving from the failed results screen.
		UI.ShowPage(P.CHARACTER_SELECT);
		UI.ShowPage(P.LOCKER_SCREEN);
		Game.StartState(from);
		cScene.Press(B.SHARE_CHARACTER_LEAVE);
		Assert.Equal(expected, Game.m_State);
		Assert.False(UI.IsPageActive(P.SHARE_CHARACTER_UNLOCK));
		Assert.Equal(bPagesKept, UI.IsPageActive(P.CHARACTER_SELECT));
		Assert.Equal(bPagesKept, UI.IsPageActive(P.LOCKER_SCREEN));
	}

	[Fact]
	public void PagesCountTheirShowingsAndTextsUpdate()
	{
		cScene.Press(B.SETTINGS_SCREEN_ENTER);
		Assert.True(UI.IsPageActive(P.SETTINGS_SCREEN));
		cScene.Press(B.SETTINGS_SCREEN_LEAVE);
		Assert.False(UI.IsPageActive(P.SETTINGS_SCREEN));
		cScene.Press(B.SETTINGS_SCREEN_ENTER);
		// Entering, leaving and entering again counts two showings, so the count is kept when the
		// page is hidden.
		Assert.Equal(2, UI.GetPageShownCount(P.SETTINGS_SCREEN));

		// The text lands on the first cTextUpdater the scene finds, which the check reads through
		// its TextMeshProUGUI.
		UI.UpdateText(cTextUpdater.eText.SCORE, "1200");
		Assert.Equal("1200", GameObject.FindObjectsOfType<cTextUpdater>()[0].GetComponent<TMPro.TextMeshProUGUI>().text);
	}
}
