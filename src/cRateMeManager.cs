using UnityEngine;

/// <summary>
/// The rate-me popup is offered until the player rates the game or has said "later" m_nMaxLaterResponses times.
/// </summary>
public class cRateMeManager : MonoBehaviour
{
	public int m_nMaxLaterResponses = 3;

	private bool m_bHasRated = false;
	private int m_nLaterResponses = 0;

	public bool CanShowRateMePopup()
	{
		return !m_bHasRated && m_nLaterResponses < m_nMaxLaterResponses;
	}

	public void PlayerResponse_DoRateMe()
	{
		m_bHasRated = true;
		ElneRex.FatApp.OpenElneRexOnAppStore();
	}

	public void PlayerResponse_DontRateMe()
	{
		m_nLaterResponses++;
	}
}
