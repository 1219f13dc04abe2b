// Stand-in for the native services of the maker's ElneRex framework: the native app (FatApp: ReplayKit, screenshot,
// share sheet, app store page), sign-in with achievements and leaderboards (FFSocial), Facebook, the FF cross-promotion
// (FFMessageManager) and the store (Store). None of them can be had here: each does what its callers need to run and
// prints what a device would show. The store answers unpaid: it sells nothing and restoring finds nothing.
using System.Collections.Generic;
using UnityEngine;

namespace ElneRex
{
	public class FatApp
	{
		private static FatApp s_Instance = new FatApp();

		public string m_GameName = "Runner";
		public string SHARE_APP_URL = "https://apps.example/runner";
		public bool m_bReplayKitAvailable = false;
		public bool m_bReplayKitRecording = false;

		public static FatApp GetInstance()
		{
			return s_Instance;
		}

		public bool IsReplayKitAvailable()
		{
			return m_bReplayKitAvailable;
		}

		public bool IsReplayKitRecording()
		{
			return m_bReplayKitRecording;
		}

		public void ReplayKitStopRecording()
		{
			m_bReplayKitRecording = false;
			Debug.Log("ReplayKit: recording stopped");
		}

		// Nothing is drawn here, so the capture is a blank texture of the screen's size.
		public Texture2D TakeScreenshot()
		{
			return new Texture2D(Screen.currentResolution.width, Screen.currentResolution.height);
		}

		public void ShowShareSheet(string text, string title, Texture2D image, string url)
		{
			Debug.Log("Share sheet: " + title + " | " + text + " | " + url + " | " + image.width + "x" + image.height);
		}

		public static void OpenElneRexOnAppStore()
		{
			Application.OpenURL("https://apps.example/developer");
		}
	}

	public class FFMessageManager
	{
		private static FFMessageManager s_Instance = new FFMessageManager();

		// No cross-promotion is ever downloaded here.
		public bool m_bHasInterstitial = false;

		public static FFMessageManager GetInstance()
		{
			return s_Instance;
		}

		// False when there is nothing to show.
		public bool ShowInterstitial(bool bFromButton)
		{
			if (m_bHasInterstitial)
			{
				Debug.Log("FF interstitial shown");
			}
			return m_bHasInterstitial;
		}
	}
}

namespace ElneRex.FFSocial
{
	public class cNativeSocialLeaderboard
	{
		public string m_Name;
	}

	public class cNativeSocial
	{
		public static cNativeSocial Agent = new cNativeSocial();

		public List<cNativeSocialLeaderboard> m_Leaderboards = new List<cNativeSocialLeaderboard>();
		private bool m_bLoggedIn = false;

		public bool IsLoggedIn()
		{
			return m_bLoggedIn;
		}

		public void DoLogInButtonAction()
		{
			m_bLoggedIn = true;
			Debug.Log("Native social: logged in");
		}

		public void DoLogOutButtonAction()
		{
			m_bLoggedIn = false;
			Debug.Log("Native social: logged out");
		}

		public void ShowAchievements()
		{
			Debug.Log("Native social: achievements shown");
		}

		public cNativeSocialLeaderboard GetLeaderboardWithName(string name)
		{
			return m_Leaderboards.Find(leaderboard => leaderboard.m_Name == name);
		}

		public void ShowLeaderboard(string name)
		{
			Debug.Log("Native social: leaderboard " + name + " shown");
		}
	}

	public class cFacebookManager
	{
		private static cFacebookManager s_Instance = new cFacebookManager();

		public bool m_bCanInviteWithoutLogIn = false;

		public static cFacebookManager GetInstance()
		{
			return s_Instance;
		}

		public bool CanInviteFriendsWithoutBeingLoggedIn()
		{
			return m_bCanInviteWithoutLogIn;
		}

		public void InviteFriendsViaFBNativeInterface()
		{
			Debug.Log("Facebook: invite sheet shown");
		}
	}
}

namespace ElneRex.Store
{
	public class cFatStoreManager : MonoBehaviour
	{
		private static cFatStoreManager s_Instance = null;

		public Dictionary<string, int> m_ItemBalances = new Dictionary<string, int>();
		public Dictionary<string, string> m_ItemNames = new Dictionary<string, string>();
		// The item whose purchase is waiting on the store; empty when none is.
		public string m_PurchaseInProgress = string.Empty;

		public static cFatStoreManager GetInstance()
		{
			return s_Instance;
		}

		void Awake()
		{
			s_Instance = this;
		}

		public int GetItemBalance(string itemID)
		{
			int balance;
			return m_ItemBalances.TryGetValue(itemID, out balance) ? balance : 0;
		}

		public string GetItemName(string itemID, bool bPlural)
		{
			string itemName;
			return m_ItemNames.TryGetValue(itemID, out itemName) ? itemName : itemID;
		}

		public bool IsPurchaseInProgress()
		{
			return !string.IsNullOrEmpty(m_PurchaseInProgress);
		}

		public void CancelPurchases()
		{
			m_PurchaseInProgress = string.Empty;
			Debug.Log("Store: purchases cancelled");
		}

		public void RestorePurchases()
		{
			Debug.Log("Store: no purchases to restore");
		}
	}
}
