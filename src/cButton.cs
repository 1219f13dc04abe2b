/*
 * Maps on-screen UI buttons to game actions. Each cButton instance holds one eButton value, and
 * ButtonPressed switches on it to change game state through cMasterManager's managers, show or
 * hide UI pages, flip saved player settings, or call social, store, ad and external-link services.
 * Buttons flagged to respond to the back button register with the shared back button manager while
 * enabled and deregister when disabled. That lets BackButtonPressed send a hardware back press
 * down the same ButtonPressed path as a tap. Screen exits usually pair a StartState call on the
 * game manager with HidePage for the page being left.
 */
using UnityEngine;
using Xml2CSharp;
using ns_utilities;

public class cButton : MonoBehaviour,ElneRex.UI.IUIBackButtonListener
{
	/// <summary>
	/// Values are numbered in order from 0, and Unity serializes an enum field such as m_Button as
	/// its integer. Inserting or reordering entries anywhere but just before COUNT therefore
	/// changes which action existing buttons in scenes and prefabs perform.
	/// </summary>
	public enum eButton
	{
		RESULTS_CONTINUE = 0,
		RESULTS_RESTART,
		CLOSE_ADS,
		FIRST_PERSON_MODE,
		FREE_GIFT_ENTER,
		FREE_GIFT_LEAVE,
		CHARACTER_SELECT_ENTER,
		CHARACTER_SELECT_LEAVE,
		SETTINGS_SCREEN_ENTER,
		SETTINGS_SCREEN_LEAVE,
		TOGGLE_REPLAY_KIT,
		TOGGLE_SOUND_AND_SFX,
		CREDITS_SCREEN_ENTER,
		CREDITS_SCREEN_LEAVE,
		RESTORE_PURCHASES,
		NATIVE_SERVICE_LOGIN,
		LOCKER_SCREEN_ENTER,
		LOCKER_SCREEN_LEAVE,
		SHARE,
		SHOW_LEADERBOARDS,
		RATE_ME_SCREEN_OK,
		RATE_ME_SCREEN_LATER,
		ALLOW_NOTIFICATIONS_OK,
		ALLOW_NOTIFICATIONS_LATER,
		FF_MESSAGE_OK,
		FF_MESSAGE_CLOSE,
		FB_LIKE_BUTTON,
		CONTINUE_WATCHING_VIDEO_OK,
		CONTINUE_WATCHING_VIDEO_NO,
		SHARE_CHARACTER_SHARE,
		SHARE_CHARACTER_LEAVE,
		PITCH_SELECT_ENTER,
		PITCH_SELECT_LEAVE,
		VIEW_ACHIEVEMENTS,
		BLOCKY_BOWL_ENTER,
		BLOCKY_BOWL_BACK,
		BLOCKY_BOWL_NEXT,
		BLOCKY_BOWL_TUTORIAL_CONTINUE,
		ALL_CHARACTER_UNLOCKED_CONTINUE,
        QUALITY_SETTINGS_ENTER,
        QUALITY_SETTINGS_LEAVE,
        QUALITY_SETTINGS_LEAVE_NO_SAVE,
        FB_INVITE,
        CANCEL_PURCHASES,
        FF_MESSAGE_BUTTON,
        ACCEPT_PRIVACY,
        DENY_PRIVACY,
        SHOW_PRIVACY_OPTIONS,
        SHOW_PRIVACY_POLICY,
        SHOW_FLURRY_DASHBOARD,
        /// <summary>
        /// COUNT is one past the last real entry, so it equals 50 here. It has no case in
        /// ButtonPressed, so pressing such a button only plays the sound and resets input.
        /// </summary>
        COUNT
	}

	/// <summary>
	/// Selects which branch of ButtonPressed this instance runs; set per button in the inspector.
	/// </summary>
	public eButton m_Button;
	/// <summary>
	/// When true, this button registers itself as a back button listener while enabled and accepts
	/// back presses in BackButtonPressed; when false, both registration and back handling are
	/// skipped.
	/// </summary>
	public bool m_RespondToBackButton;

	/// <summary>
	/// Filled lazily by SetInteractable, so it stays null until that method is first called.
	/// </summary>
	UnityEngine.UI.Button m_ButtonComponent;

	/// <summary>
	/// Registration follows the object's enabled lifetime, so a disabled or inactive button never
	/// stays listed with the back button manager.
	/// </summary>
	void OnEnable()
	{
		RegisterBackButton();
	}

	void OnDisable()
	{
		DeregisterBackButton();
	}

	/// <summary>
	/// Public so other code can re-register the button. It does nothing when m_RespondToBackButton
	/// is false or when the master manager has no back button manager yet.
	/// </summary>
	public void RegisterBackButton()
	{
		if (m_RespondToBackButton && cMasterManager.GetInstance().m_BackButtonManager != null)
		{
			cMasterManager.GetInstance().m_BackButtonManager.RegisterBackButton(this);
		}
	}

	/// <summary>
	/// Mirrors RegisterBackButton with the same two guards, so a button that never registered is
	/// never deregistered.
	/// </summary>
	public void DeregisterBackButton()
	{
		if (m_RespondToBackButton && cMasterManager.GetInstance().m_BackButtonManager != null)
		{
			cMasterManager.GetInstance().m_BackButtonManager.DeRegisterBackButton(this);
		}
	}

  /// <summary>
  /// Returns true only when it handled the press, which requires the back flag to be set and this
  /// GameObject to be active itself. A false return leaves the press unhandled for the caller.
  /// </summary>
  public bool BackButtonPressed()
  {
    if (m_RespondToBackButton && this.gameObject.activeSelf)
    {
      ButtonPressed();
      return true;
    }
      return false;
  }

	/// <summary>
	/// Looks up the Button component on the first call and reuses the cached reference on later
	/// calls.
	/// </summary>
	public void SetInteractable(bool bInteractable)
	{
		if (m_ButtonComponent == null)
		{
			m_ButtonComponent = GetComponent<UnityEngine.UI.Button>();
		}

		m_ButtonComponent.interactable = bInteractable;
	}

	/// <summary>
	/// The press sound and the input reset run before the switch, so they happen for every value,
	/// including cases that return early or do nothing.
	/// </summary>
	public void ButtonPressed()
	{
		cAudioManager.GetInstance().TryPlaySound(cAudioManager.eSound.BUTTON_PRESS);
		cMasterManager.GetInstance().m_InputManager.ResetInput();

		switch(m_Button)
		{
			// Returns at once, so only the shared sound and input reset take effect for this
			// button.
			case eButton.RESULTS_CONTINUE:
			{
                return;
            }
			case eButton.RESULTS_RESTART:
            {
                // While a character purchase is still pending, the restart is ignored entirely: no
                // retry stat, no state change and no page change.
                if (cMasterManager.GetInstance().m_CharacterManager.IsWaitingForPurchaseToComplete())
                {
                    return;
                }

				// The retry is counted and the stage-complete interstitial counter is reset before
				// the next state is chosen.
				cMasterManager.GetInstance().m_PlayerSave.IncreaseRunStat(cSaveDataComponent_Player.eStats.RETRIES);
				AdFrameworkInterface.GetInstance().ResetInterstitialShownCounter("StageComplete");

				// The trophy screen takes priority. It is shown when a trophy was collected this
				// run, or when all trophies are collected and the daily play trophies day is not
				// 3. Otherwise the rate-me popup is tried, and the ad state is the final fallback.
				if ( cMasterManager.GetInstance().m_TrophyManager.WasTrophyColletedDuringRun() ||
					 (cMasterManager.GetInstance().m_TrophyManager.HasCollectedAllTrophies() && cMasterManager.GetInstance().m_PlayerSave.GetSaveData().GetDailyPlayTrophiesDay() != 3) )
                {
                    cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.BLOCKY_BOWL_TROPHY_SCREEN_COLLECT);
                }
                else if(cMasterManager.GetInstance().m_RateMeManager.CanShowRateMePopup())
                {
                    cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.RATE_ME_SCREEN);
                }
                else
                {
                    cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.SHOWING_ADS);
                }

                // The failed results page is hidden and random enemies are set up after the new
                // state starts, whichever of the three states was chosen.
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.RESULTS_SCREEN_FAILED);

                cMasterManager.GetInstance().m_CharacterManager.SetupRandomEnemies(false);

				break;
			}
			case eButton.CLOSE_ADS:
			{
				// Acts only when the ad framework reports it is not active; otherwise the press
				// has no effect beyond the sound and input reset.
				if (!AdFrameworkInterface.GetInstance().IsActive())
				{
                    cMasterManager.GetInstance().m_AnalyticsManager.LogAdvertRemovalScreen(cAnalyticsManager.eAdvertRemoval.Enable);
                    // Re-enables the game manager component before choosing how to resume.
                    cMasterManager.GetInstance().m_GameManager.enabled = true;    
					// If the ads popup appeared mid-game, an interstitial is requested and play
					// continues. From any other state the game returns to the title screen. The
					// ads page is hidden in both branches.
					if ( cMasterManager.GetInstance().m_GameManager.m_State == cGameManager.eState.SHOWING_ADS_MID_GAME )
					{
						AdFrameworkManager.GetInstance().ShowInterstitial("StageComplete");
						cMasterManager.GetInstance().m_GameManager.ContinueGameAfterAdsPopupMidGame();
						cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.SHOW_ADS);
					}
					else
					{
						cMasterManager.GetInstance().m_GameManager.GoToTitleScreenAfterAdvert();
						cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.SHOW_ADS);
					}
				}
				break;
			}
			case eButton.FIRST_PERSON_MODE:
			{
				cMasterManager.GetInstance().m_CameraManager.ToggleFirstPersonMode();

				break;
			}
			case eButton.FREE_GIFT_ENTER:
			{
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.FREE_GIFT_DISPLAY);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.TITLE_SCREEN);

				break;
			}
			case eButton.FREE_GIFT_LEAVE:
			{
				// With 3 or more keys the game moves to the title-screen locker state without
				// hiding the free gift page. With 2 or fewer it returns to the title menu and
				// hides the free gift page.
				if ( cMasterManager.GetInstance().m_StoreManager.GetItemBalance("currency_keys") >= 3)
				{
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.LOCKER_SCREEN_DISPLAY_TITLE_SCREEN);
				}
				else
				{
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.FREE_GIFT_SCREEN);
				}

				break;
			}
			case eButton.CHARACTER_SELECT_ENTER:
			{
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.CHARACTER_SELECT_DISPLAY);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.TITLE_SCREEN);

				break;
			}
			case eButton.CHARACTER_SELECT_LEAVE:
			{
				// As with restart, leaving character select is blocked while a purchase is
				// pending. Otherwise the character model is refreshed before the title menu state
				// starts.
				if (cMasterManager.GetInstance().m_CharacterManager.IsWaitingForPurchaseToComplete())
                {
                    return;
                }

				cMasterManager.GetInstance().m_CharacterManager.UpdateCharacterModel(false);
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.CHARACTER_SELECT);

				break;
			}
			case eButton.PITCH_SELECT_ENTER:
			{
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.PITCH_SELECT_DISPLAY);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.TITLE_SCREEN);

				break;
			}
			case eButton.PITCH_SELECT_LEAVE:
			{
				// The pitch model is refreshed before returning to the title menu so the title
				// scene shows the current pitch.
				cMasterManager.GetInstance().m_PitchManager.UpdatePitchModel();
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.PITCH_SELECT);

				break;
			}
			case eButton.SETTINGS_SCREEN_ENTER:
			{
				// Settings, quality and credits screens are overlays: entering only shows a page
				// and leaving only hides it, without any game state change.
				cMasterManager.GetInstance().m_UIMAnager.ShowPage(cPage.ePage.SETTINGS_SCREEN);

				break;
			}
			case eButton.SETTINGS_SCREEN_LEAVE:
			{
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.SETTINGS_SCREEN);

				break;
			}
            case eButton.QUALITY_SETTINGS_ENTER:
            {
                cMasterManager.GetInstance().m_UIMAnager.ShowPage(cPage.ePage.QUALITY_SCREEN);
                break;
            }
            case eButton.QUALITY_SETTINGS_LEAVE:
            {
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.QUALITY_SCREEN);
                break;
            }
            case eButton.QUALITY_SETTINGS_LEAVE_NO_SAVE:
            {
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.QUALITY_SCREEN);
                break;
            }
			case eButton.TOGGLE_REPLAY_KIT:
            {
                // Does nothing on devices where ReplayKit is unavailable.
                if (ElneRex.FatApp.GetInstance().IsReplayKitAvailable())
                {
                    bool bCurrentReplayKitState = cMasterManager.GetInstance().m_PlayerSave.GetSaveData().GetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_ENABLED_REPLAYKIT);
                    // Recording is stopped only when the setting is currently on and a recording
                    // is running. The stored setting is then inverted in both cases.
                    if (bCurrentReplayKitState && ElneRex.FatApp.GetInstance().IsReplayKitRecording())
                    {
                        // Turning off recording so kill it.
                        ElneRex.FatApp.GetInstance().ReplayKitStopRecording();
                    }

                    cMasterManager.GetInstance().m_PlayerSave.GetSaveData().SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_ENABLED_REPLAYKIT, !bCurrentReplayKitState);
               }

               break;
            }
            case eButton.TOGGLE_SOUND_AND_SFX:
            {
                // The stored flag records that music is disabled. Its old value is passed to both
                // audio toggles, and that old value is the opposite of the new flag. For example,
                // if music was playing (flag false), the flag becomes true and false is passed.
                bool bCurrentMusicState = cMasterManager.GetInstance().m_PlayerSave.GetSaveData().GetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_DISBLED_MUSIC);
                cMasterManager.GetInstance().m_PlayerSave.GetSaveData().SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_DISBLED_MUSIC, !bCurrentMusicState);

                cAudioManager.GetInstance().ToggleMusicGlobal(bCurrentMusicState);
                cAudioManager.GetInstance().ToggleSoundsGlobal(bCurrentMusicState);

                break;
			}

			case eButton.CREDITS_SCREEN_ENTER:
			{
				cMasterManager.GetInstance().m_UIMAnager.ShowPage(cPage.ePage.CREDITS_SCREEN);
				
				break;
			}
			case eButton.CREDITS_SCREEN_LEAVE:
			{
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.CREDITS_SCREEN);
				
				break;
			}
			case eButton.RESTORE_PURCHASES:
			{
				// Leaves restoring purchases entirely to the store manager; no page or state
				// changes here.
				cMasterManager.GetInstance().m_StoreManager.RestorePurchases();

				break;
			}
			case eButton.NATIVE_SERVICE_LOGIN:
			{
				// One button both logs in and logs out, depending on the current login state of
				// the native social agent.
				if (ElneRex.FFSocial.cNativeSocial.Agent.IsLoggedIn())
				{
					ElneRex.FFSocial.cNativeSocial.Agent.DoLogOutButtonAction();
				}
				else
				{
					ElneRex.FFSocial.cNativeSocial.Agent.DoLogInButtonAction();
				}
				
				break;
			}
			case eButton.VIEW_ACHIEVEMENTS:
			{
				ElneRex.FFSocial.cNativeSocial.Agent.ShowAchievements();
				
				break;
			}
			case eButton.LOCKER_SCREEN_ENTER:
			{
				break;
			}
			case eButton.LOCKER_SCREEN_LEAVE:
			{
				// Leaving the locker from the mid-game locker state resumes at the success results
				// screen; from any other state it returns to the title menu. The locker page is
				// hidden in both cases.
				if (cMasterManager.GetInstance().m_GameManager.m_State == cGameManager.eState.LOCKER_SCREEN_DISPLAY_MID_GAME)
				{
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.RESULTS_SCREEN_SUCCESS);
				}
				else
				{
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				}
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.LOCKER_SCREEN);

				break;
			}
			case eButton.SHOW_LEADERBOARDS:
			{
				// Looks up the leaderboard named "Main" and shows it by its stored name. If the
				// lookup returns null, the literal name is passed instead, so the show request is
				// still made.
				ElneRex.FFSocial.cNativeSocialLeaderboard MainLeaderboard = ElneRex.FFSocial.cNativeSocial.Agent.GetLeaderboardWithName("Main");
				if (MainLeaderboard != null)
				{
					ElneRex.FFSocial.cNativeSocial.Agent.ShowLeaderboard(MainLeaderboard.m_Name);
				}
				else
				{
					ElneRex.FFSocial.cNativeSocial.Agent.ShowLeaderboard("Main");
				}

				break;
			}
			// Both notification answers record the player's choice with the notification manager,
			// then go to the title menu and hide the prompt page. They differ only in which
			// response is reported.
			case eButton.ALLOW_NOTIFICATIONS_LATER:
			{
				cMasterManager.GetInstance().m_NotificationManager.PlayerResponse_DenyNotifications();
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.ALLOW_NOTIFICATIONS_SCREEN);
				break;
			}
			case eButton.ALLOW_NOTIFICATIONS_OK:
			{
				cMasterManager.GetInstance().m_NotificationManager.PlayerResponse_AllowNotifications();
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.ALLOW_NOTIFICATIONS_SCREEN);
				break;
			}
			case eButton.RATE_ME_SCREEN_LATER:
			{
				// Both rate-me answers mark rate-me as shown last round before reporting the
				// player's choice. Both then continue to the ad state, matching the fallback path
				// in RESULTS_RESTART.
				cMasterManager.GetInstance().m_GameManager.SetHasShownRateMeLastRound(true);
				cMasterManager.GetInstance().m_RateMeManager.PlayerResponse_DontRateMe();
                cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.SHOWING_ADS);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.RATE_ME_SCREEN);
				break;
			}
			case eButton.RATE_ME_SCREEN_OK:
			{
				cMasterManager.GetInstance().m_GameManager.SetHasShownRateMeLastRound(true);
				cMasterManager.GetInstance().m_RateMeManager.PlayerResponse_DoRateMe();
                cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.SHOWING_ADS);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.RATE_ME_SCREEN);
				break;
			}
			case eButton.FF_MESSAGE_CLOSE:
			{
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.FF_MESSAGE_SCREEN);
				break;
			}
			case eButton.FF_MESSAGE_OK:
			{
				// Open
				string Unused1 = string.Empty;
				string Unused2 = string.Empty;
				string Link = string.Empty;
				// Only the third out value, the link, is used. The link is opened only when it is
				// non-empty, while the move to the title menu and hiding the message page happen
				// either way.
				ElneRex.RemoteData.cRemoteDataManager.GetInstance().GetFFMessageContents(out Unused1, out Unused2, out Link);
				if (string.IsNullOrEmpty(Link) == false)
				{
					Application.OpenURL(Link);
				}
				
				cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
				cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.FF_MESSAGE_SCREEN);
				break;
			}
			case eButton.FB_LIKE_BUTTON:
			{
				// The liked flag is saved before the external page is opened, so it is set whether
				// or not the player actually likes the page.
				cMasterManager.GetInstance().m_PlayerSave.GetSaveData().SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_LIKED_FB_PAGE, true);

				Application.OpenURL("https://www.facebook.com/examplestudiogames");

				break;
			}
			case eButton.CONTINUE_WATCHING_VIDEO_OK:
				{
					break;
				}
			case eButton.CONTINUE_WATCHING_VIDEO_NO:
				{
					// Defaults to Fight and switches to Shot only in the SHOOTING state, so
					// analytics record where the player declined to continue.
					cAnalyticsManager.eContinueRunLocation ContinueLocation = cAnalyticsManager.eContinueRunLocation.Fight;
					if (cMasterManager.GetInstance().m_GameManager.m_State == cGameManager.eState.SHOOTING)
					{
						ContinueLocation = cAnalyticsManager.eContinueRunLocation.Shot;
					}
					cMasterManager.GetInstance().m_AnalyticsManager.LogContinueRunScreen(cAnalyticsManager.eContinueRun.Stop_Run, ContinueLocation);

					// Both continue pages are hidden because only one of them is showing,
					// depending on where the run ended.
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.RESULTS_SCREEN_FAILED);
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.CONTINUE_BRAWL_WITH_VIDEO);
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.CONTINUE_SHOOTING_WITH_VIDEO);
					break;
				}
			case eButton.SHARE:
				{
					// The screenshot helper on the UI camera receives the button value, so it can
					// tell a general share from a character share.
					cMasterManager.GetInstance().m_UIMAnager.m_UICamera.GetComponent<cScreenShotHelper>().TakeScreenshot(eButton.SHARE);
					
					break;
				}			
			case eButton.SHARE_CHARACTER_SHARE:
				{
					cMasterManager.GetInstance().m_UIMAnager.m_UICamera.GetComponent<cScreenShotHelper>().TakeScreenshot(eButton.SHARE_CHARACTER_SHARE);
					break;
				}			
			case eButton.SHARE_CHARACTER_LEAVE:
				{
					// Leaving the character share page has three outcomes. From the mid-game
					// locker state it goes to success results and also hides character select and
					// locker. From failed results it keeps the current state and hides only the
					// share page. From any other state it goes to the title menu and hides all
					// three pages.
					bool GoToTitleScreen = false;
					
					cMasterManager.GetInstance().m_CharacterManager.UpdateCharacterModel(false);
					
					if (cMasterManager.GetInstance().m_GameManager.m_State == cGameManager.eState.LOCKER_SCREEN_DISPLAY_MID_GAME)
					{
						cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.RESULTS_SCREEN_SUCCESS);
						GoToTitleScreen = true;
					}
					else if (cMasterManager.GetInstance().m_GameManager.m_State == cGameManager.eState.RESULTS_SCREEN_FAILED)
					{
						GoToTitleScreen = false;
					}
					else
					{
						cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
						GoToTitleScreen = true;
					}
					
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.SHARE_CHARACTER_UNLOCK);
					
					if (GoToTitleScreen)
					{
						cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.CHARACTER_SELECT);
						cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.LOCKER_SCREEN);
					}
					
					break;
				}
			case eButton.BLOCKY_BOWL_ENTER:
				{
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.BLOCKY_BOWL_TROPHY_SCREEN_BACK);
					break;
				}
			case eButton.BLOCKY_BOWL_BACK:
				{
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.BLOCKY_BOWL_SCREEN);
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
					break;
				}
			case eButton.BLOCKY_BOWL_NEXT:
				{
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.BLOCKY_BOWL_SCREEN);
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.BLOCKY_BOWL_GIVE_FREE_CHARACTER);
					break;
				}
			case eButton.BLOCKY_BOWL_TUTORIAL_CONTINUE:
				{
					// Stores 1 under this PlayerPrefs key when the tutorial is dismissed, before
					// returning to the title menu.
					PlayerPrefs.SetInt("BlockyBowlDailyPopup", 1);
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.BLOCKY_BOWL_SCREEN);
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
					break;
				}
			case eButton.ALL_CHARACTER_UNLOCKED_CONTINUE:
				{
					cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.ALL_CHARACTERS_UNLOCKED);
					cMasterManager.GetInstance().m_GameManager.StartState(cGameManager.eState.TITLE_SCREEN_MENU);
					break;
				}
			case eButton.FB_INVITE:
				{
					// The invite is sent only when the social manager allows inviting without
					// being logged in; otherwise the press has no visible effect.
					if (ElneRex.FFSocial.cFacebookManager.GetInstance().CanInviteFriendsWithoutBeingLoggedIn())
					{
						ElneRex.FFSocial.cFacebookManager.GetInstance().InviteFriendsViaFBNativeInterface();
					}
                    break;
                }
            case eButton.CANCEL_PURCHASES:
            {
                ElneRex.Store.cFatStoreManager.GetInstance().CancelPurchases();
                break;
            }

            case eButton.FF_MESSAGE_BUTTON:
            {
                // The press is logged first. If the message manager does not show an interstitial
                // (returns false), the app store page is opened instead.
                cAnalyticsManager.GetInstance().LogFFMessagePress();

                if (ElneRex.FFMessageManager.GetInstance().ShowInterstitial(true) == false)
                {
                    ElneRex.FatApp.OpenElneRexOnAppStore();
                }
                break;
            }

            case eButton.ACCEPT_PRIVACY:
            {
                // Both privacy answers record consent through cPrivacyHelper and then close the
                // privacy page, differing only in the value passed.
                cPrivacyHelper.SetConsentGiven(true);
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.PRIVACY_SCREEN);
                break;
            }

            case eButton.DENY_PRIVACY:
            {
                cPrivacyHelper.SetConsentGiven(false);
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.PRIVACY_SCREEN);
                break;
            }

            case eButton.SHOW_PRIVACY_OPTIONS:
            {
                // Opens the privacy page and closes settings, so the two pages are not shown
                // together.
                cMasterManager.GetInstance().m_UIMAnager.ShowPage(cPage.ePage.PRIVACY_SCREEN);
                cMasterManager.GetInstance().m_UIMAnager.HidePage(cPage.ePage.SETTINGS_SCREEN);
                break;
            }

            case eButton.SHOW_PRIVACY_POLICY:
            {
                Application.OpenURL("https://www.studio.example/privacy-policy/");
                break;
            }

			case eButton.SHOW_FLURRY_DASHBOARD:
			{
				break;
			}
        }
	}
}
