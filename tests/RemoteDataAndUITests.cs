/*
 * Checks how remote data changes the scene, and covers a few UI pieces that read it or the screen.
 * Deliver stands in for a download: it points cRemoteDataManager at a temporary file holding the
 * given blocks, processes it and restores the shipped path. The tests then read what the
 * tweakables, trophy and message managers took from the data. The last tests check the safe-area
 * borders, the match clock and button interactability.
 */
using System.IO;
using ElneRex.RemoteData;
using UnityEngine;
using Xunit;
using B = cButton.eButton;
using P = cPage.ePage;
using S = cGameManager.eState;

public class RemoteDataAndUITests : cSceneTest
{
	// Hands the scene other remote data, as a later download would.
	private static cRemoteData Deliver(string blocks)
	{
		cRemoteDataManager manager = cRemoteDataManager.GetInstance();
		// The shipped path is kept so the finally block can restore it; otherwise the manager
		// would go on pointing at a deleted temporary file.
		string shippedPath = manager.m_RemoteDataPath;
		manager.m_RemoteDataPath = Path.GetTempFileName();
		try
		{
			// The blocks are wrapped in a remoteData root element, so callers pass only the inner
			// blocks.
			File.WriteAllText(manager.m_RemoteDataPath, "<remoteData>" + blocks + "</remoteData>");
			return manager.ProcessRemoteData();
		}
		finally
		{
			File.Delete(manager.m_RemoteDataPath);
			manager.m_RemoteDataPath = shippedPath;
		}
	}

	[Fact]
	public void EachDeliverySetsOnlyTheKeysItCarries()
	{
		cTweakablesManager tweakables = M.m_TweakablesManager;
		// These are the shipped values before any delivery (30, 12.5, "5500", true, 90), against
		// which the delivery below is compared.
		Assert.Equal(30, tweakables.m_nMinDistanceForFirstTrophy);
		Assert.Equal(12.5f, tweakables.m_fCharacterSpeed);
		Assert.Equal("5500", tweakables.m_ShootingEasyDifficultyChances);
		Assert.True(tweakables.m_ShowFFButton);
		Assert.Equal(90, tweakables.m_nMinDistanceForSecondTrophy);

		// characterSpeed 8 is taken; "many" cannot be read as a number, and the check expects
		// m_PointsPerGoal to stay 7; keys the block leaves out, such as the first trophy distance,
		// keep their shipped values.
		Deliver("<tweakables><characterSpeed>8</characterSpeed><pointsPerGoal>many</pointsPerGoal></tweakables>");
		Assert.Equal(8f, tweakables.m_fCharacterSpeed);
		Assert.Equal(7, tweakables.m_PointsPerGoal);
		Assert.Equal(30, tweakables.m_nMinDistanceForFirstTrophy);
	}

	[Fact]
	public void ABlockUnderAnotherNameChangesNothing()
	{
		// The block sits under "other", and even passing it to the tweakables manager directly
		// leaves the speed at its shipped 12.5.
		cRemoteData remoteData = Deliver("<other><characterSpeed>99</characterSpeed></other>");
		M.m_TweakablesManager.onRemoteDataProcessed(remoteData, "other");
		Assert.Equal(12.5f, M.m_TweakablesManager.m_fCharacterSpeed);
	}

	[Fact]
	public void TheTrophyManagerPicksItsNextDistanceFromTheDeliveredRange()
	{
		// With no trophy held, the first-trophy bounds apply and the pick lands within 500 to 501;
		// with one held, the second-trophy bounds apply, and equal bounds of 700 leave only 700.
		Deliver("<tweakables><firstTrophyDistanceMin>500</firstTrophyDistanceMin><firstTrophyDistanceMax>501</firstTrophyDistanceMax></tweakables>");
		Assert.InRange(M.m_TrophyManager.m_nNextTrophyDistance, 500, 501);

		M.m_TrophyManager.m_nTrophiesHeld = 1;
		Deliver("<tweakables><secondTrophyDistanceMin>700</secondTrophyDistanceMin><secondTrophyDistanceMax>700</secondTrophyDistanceMax></tweakables>");
		Assert.Equal(700, M.m_TrophyManager.m_nNextTrophyDistance);
	}

	[Fact]
	public void FFMessageOkOpensTheLinkWhenThereIsOne()
	{
		UI.ShowPage(P.FF_MESSAGE_SCREEN);
		// The shipped message has a link that OK opens; after a delivery with an empty link, OK
		// opens nothing.
		Assert.Contains("Open URL: https://apps.example/new-pitch", Printed(() => cScene.Press(B.FF_MESSAGE_OK)));
		Assert.Equal("state TITLE_SCREEN_MENU, pages shown: TITLE_SCREEN", cScene.Describe());

		Deliver("<ffMessage><title>Hi</title><link></link></ffMessage>");
		Assert.DoesNotContain("Open URL", Printed(() => cScene.Press(B.FF_MESSAGE_OK)));
	}

	[Fact]
	public void SafeBordersScaleByTheReferenceOverTheNativeHeight()
	{
		Assert.Equal("UICamera", UI.m_UICamera.name);
		// The arguments map to top, bottom, left and right in that order, and each one comes back
		// doubled (10 becomes 20, and so on).
		cUIManager.SetSafeAreas(10, 20, 30, 40);
		Assert.Equal(new float[] { 20, 40, 60, 80 }, new float[] { UI.m_UIBorderTop, UI.m_UIBorderBottom, UI.m_UIBorderLeft, UI.m_UIBorderRight });
	}

	[Fact]
	public void MatchClockRunsUpToFullTime()
	{
		// Reset gives 00:00; one update with a deltaTime of 1.5 must read 02:30, that is 150 clock
		// seconds; SetHalftime jumps to 45:00; an update of 100 that would pass full time stops at
		// 90:00 and returns false.
		cGameTimer timer = GameObject.FindObjectsOfType<cGameTimer>()[0];
		timer.Reset();
		Assert.Equal("00:00", timer.GetTimeAsString());
		Time.deltaTime = 1.5f;
		Assert.True(timer.UpdateTime());
		Assert.Equal("02:30", timer.GetTimeAsString());
		timer.SetHalftime();
		Assert.Equal("45:00", timer.GetTimeAsString());
		Time.deltaTime = 100f;
		Assert.False(timer.UpdateTime());
		Assert.Equal("90:00", timer.GetTimeAsString());
		timer.Reset();
		Assert.Equal("00:00", timer.GetTimeAsString());
	}

	[Fact]
	public void SetInteractableSetsTheButtonOnItsObject()
	{
		cButton enter = GameObject.FindObjectsOfType<cButton>()[(int)B.CHARACTER_SELECT_ENTER];
		enter.SetInteractable(false);
		Assert.False(enter.GetComponent<UnityEngine.UI.Button>().interactable);
		// The button was made non-interactable, so this press is ignored and the state stays on
		// the title menu.
		cScene.Press(B.CHARACTER_SELECT_ENTER);
		Assert.Equal(S.TITLE_SCREEN_MENU, Game.m_State);
	}
}
