using UnityEngine;

/// <summary>
/// Keeps the player's answer to the privacy consent.
/// </summary>
public static class cPrivacyHelper
{
	public const string CONSENT_KEY = "PrivacyConsentGiven";

	public static void SetConsentGiven(bool bConsentGiven)
	{
		PlayerPrefs.SetInt(CONSENT_KEY, bConsentGiven ? 1 : 0);
	}
}
