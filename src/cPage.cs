using UnityEngine;

/// <summary>
/// One UI page. It registers with the UI manager and starts hidden; the game manager and the buttons show and hide it.
/// </summary>
public class cPage : MonoBehaviour
{
	public enum ePage
	{
		TITLE_SCREEN = 0,
		FREE_GIFT_SCREEN,
		CHARACTER_SELECT,
		PITCH_SELECT,
		SETTINGS_SCREEN,
		QUALITY_SCREEN,
		CREDITS_SCREEN,
		LOCKER_SCREEN,
		RESULTS_SCREEN_FAILED,
		RESULTS_SCREEN_SUCCESS,
		SHOW_ADS,
		RATE_ME_SCREEN,
		ALLOW_NOTIFICATIONS_SCREEN,
		FF_MESSAGE_SCREEN,
		CONTINUE_BRAWL_WITH_VIDEO,
		CONTINUE_SHOOTING_WITH_VIDEO,
		SHARE_CHARACTER_UNLOCK,
		BLOCKY_BOWL_SCREEN,
		ALL_CHARACTERS_UNLOCKED,
		PRIVACY_SCREEN
	}

	public ePage m_Page;

	private int m_nShownCount = 0;

	void Awake()
	{
		cMasterManager.GetInstance().m_UIMAnager.RegisterPage(m_Page, this);
		Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		m_nShownCount++;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public bool IsPageActive()
	{
		return gameObject.activeSelf;
	}

	public int GetShownCount()
	{
		return m_nShownCount;
	}

	public Animator GetAnimator()
	{
		return GetComponent<Animator>();
	}

	public bool IsInTransition()
	{
		Animator animator = GetAnimator();
		return animator != null && animator.IsInTransition(0);
	}
}
