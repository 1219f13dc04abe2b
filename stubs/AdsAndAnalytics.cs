// Stand-in for the ad framework (AdFrameworkInterface, AdFrameworkManager) and the analytics service
// (cAnalyticsManager), which cannot be had here. No ad is shown and nothing is sent: each call prints what it would do.
using System.Collections.Generic;
using UnityEngine;

public class AdFrameworkInterface
{
	protected static AdFrameworkManager s_Instance = new AdFrameworkManager();

	// True while an ad is on screen.
	public bool m_bIsActive = false;
	// How many interstitials each placement has shown since its counter was reset.
	public Dictionary<string, int> m_InterstitialShownCounters = new Dictionary<string, int>();

	public static AdFrameworkInterface GetInstance()
	{
		return s_Instance;
	}

	public bool IsActive()
	{
		return m_bIsActive;
	}

	public void ResetInterstitialShownCounter(string placement)
	{
		m_InterstitialShownCounters[placement] = 0;
	}
}

public class AdFrameworkManager : AdFrameworkInterface
{
	public static new AdFrameworkManager GetInstance()
	{
		return s_Instance;
	}

	public void ShowInterstitial(string placement)
	{
		int shown;
		m_InterstitialShownCounters.TryGetValue(placement, out shown);
		m_InterstitialShownCounters[placement] = shown + 1;
		Debug.Log("Ads: interstitial " + placement + " shown");
	}
}

public class cAnalyticsManager
{
	public enum eAdvertRemoval
	{
		Enable
	}

	public enum eContinueRun
	{
		Stop_Run
	}

	public enum eContinueRunLocation
	{
		Fight,
		Shot
	}

	private static cAnalyticsManager s_Instance = new cAnalyticsManager();

	public static cAnalyticsManager GetInstance()
	{
		return s_Instance;
	}

	public void LogAdvertRemovalScreen(eAdvertRemoval action)
	{
		Debug.Log("Analytics: advert removal screen " + action);
	}

	public void LogContinueRunScreen(eContinueRun action, eContinueRunLocation location)
	{
		Debug.Log("Analytics: continue run screen " + action + " at " + location);
	}

	public void LogFFMessagePress()
	{
		Debug.Log("Analytics: FF message pressed");
	}
}
