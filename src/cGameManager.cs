/*
 * Holds the game's current state and shows the page that belongs to each state as it starts.
 * StartState is the single path for this: it records which state the mid-game ads popup
 * interrupted, sets m_State, and then asks the UI manager, reached through cMasterManager, to show
 * the mapped page. A state with no entry in m_StatePages, such as SHOOTING, only changes m_State.
 * ContinueGameAfterAdsPopupMidGame returns to the recorded state, so it relies on an earlier
 * StartState(SHOWING_ADS_MID_GAME). Start needs cMasterManager's UI manager to be in place
 * already.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state. Starting a state shows the page that belongs to it; the buttons hide the pages they leave.
/// </summary>
public class cGameManager : MonoBehaviour
{
	public enum eState
	{
		TITLE_SCREEN_MENU = 0,
		FREE_GIFT_DISPLAY,
		CHARACTER_SELECT_DISPLAY,
		PITCH_SELECT_DISPLAY,
		LOCKER_SCREEN_DISPLAY_TITLE_SCREEN,
		LOCKER_SCREEN_DISPLAY_MID_GAME,
		SHOOTING,
		RESULTS_SCREEN_FAILED,
		RESULTS_SCREEN_SUCCESS,
		RATE_ME_SCREEN,
		SHOWING_ADS,
		SHOWING_ADS_MID_GAME,
		BLOCKY_BOWL_TROPHY_SCREEN_COLLECT,
		BLOCKY_BOWL_TROPHY_SCREEN_BACK,
		BLOCKY_BOWL_GIVE_FREE_CHARACTER
	}

	public eState m_State = eState.TITLE_SCREEN_MENU;
	public bool m_bHasShownRateMeLastRound = false;

	// The state that the mid-game ads popup interrupted.
	private eState m_StateBeforeAds = eState.TITLE_SCREEN_MENU;

	// SHOOTING has no page of its own.
	private static readonly Dictionary<eState, cPage.ePage> m_StatePages = new Dictionary<eState, cPage.ePage>
	{
		{ eState.TITLE_SCREEN_MENU, cPage.ePage.TITLE_SCREEN },
		{ eState.FREE_GIFT_DISPLAY, cPage.ePage.FREE_GIFT_SCREEN },
		{ eState.CHARACTER_SELECT_DISPLAY, cPage.ePage.CHARACTER_SELECT },
		{ eState.PITCH_SELECT_DISPLAY, cPage.ePage.PITCH_SELECT },
		{ eState.LOCKER_SCREEN_DISPLAY_TITLE_SCREEN, cPage.ePage.LOCKER_SCREEN },
		{ eState.LOCKER_SCREEN_DISPLAY_MID_GAME, cPage.ePage.LOCKER_SCREEN },
		{ eState.RESULTS_SCREEN_FAILED, cPage.ePage.RESULTS_SCREEN_FAILED },
		{ eState.RESULTS_SCREEN_SUCCESS, cPage.ePage.RESULTS_SCREEN_SUCCESS },
		{ eState.RATE_ME_SCREEN, cPage.ePage.RATE_ME_SCREEN },
		{ eState.SHOWING_ADS, cPage.ePage.SHOW_ADS },
		{ eState.SHOWING_ADS_MID_GAME, cPage.ePage.SHOW_ADS },
		{ eState.BLOCKY_BOWL_TROPHY_SCREEN_COLLECT, cPage.ePage.BLOCKY_BOWL_SCREEN },
		{ eState.BLOCKY_BOWL_TROPHY_SCREEN_BACK, cPage.ePage.BLOCKY_BOWL_SCREEN },
		{ eState.BLOCKY_BOWL_GIVE_FREE_CHARACTER, cPage.ePage.SHARE_CHARACTER_UNLOCK }
	};

	// The game begins on the title screen.
	void Start()
	{
		StartState(eState.TITLE_SCREEN_MENU);
	}

	public void StartState(eState state)
	{
		// The current state is recorded before m_State changes. For example, going from SHOOTING
		// into the popup means it later resumes SHOOTING.
		if (state == eState.SHOWING_ADS_MID_GAME)
		{
			m_StateBeforeAds = m_State;
		}

		m_State = state;

		cPage.ePage page;
		// A state missing from the map, such as SHOOTING, asks for no page here.
		if (m_StatePages.TryGetValue(state, out page))
		{
			cMasterManager.GetInstance().m_UIMAnager.ShowPage(page);
		}
	}

	public void ContinueGameAfterAdsPopupMidGame()
	{
		// Going back through StartState shows the interrupted state's page again. Without an
		// earlier mid-game ads entry, this is TITLE_SCREEN_MENU.
		StartState(m_StateBeforeAds);
	}

	public void GoToTitleScreenAfterAdvert()
	{
		StartState(eState.TITLE_SCREEN_MENU);
	}

	public void SetHasShownRateMeLastRound(bool bHasShown)
	{
		m_bHasShownRateMeLastRound = bHasShown;
	}
}
