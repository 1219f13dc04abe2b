using System.Text;
using UnityEngine;

public class cScreenShotHelper : MonoBehaviour
{
    private bool m_bTakeScreenshot = false;
    // Type of button we are performing (Share, Share character)
    private cButton.eButton m_Type = cButton.eButton.COUNT;

    public void TakeScreenshot(cButton.eButton type)
    {
        // Set behaviour
        m_bTakeScreenshot = true;
        m_Type = type;

        // Enable this component to receive the following callback during the next render
        enabled = true;
    }

    /// <summary>
    /// Unity calls this after the camera finishes rendering, so the capture holds the completed
    /// frame. A request is handled on one render; the following render sees the cleared flag and
    /// disables the component.
    /// </summary>
    private void OnPostRender()
    {
        if (!m_bTakeScreenshot)
        {
            // Disable this component to prevent the next render from calling this again
            m_Type = cButton.eButton.COUNT;
            enabled = false;

            // Will be re-enabled when 'TakeScreenshot' is called during a MonoBehaviour
            return;
        }

        // Button types other than these two clear the request without sharing.
        if (m_Type == cButton.eButton.SHARE)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(I2.Loc.ScriptLocalization.UI.ShareScore);
            // For a last-run score of 1200, "[SCORE]" becomes "1200".
            sb.Replace("[SCORE]", cMasterManager.GetInstance().m_PlayerSave.GetStatAsInt(cSaveDataComponent_Player.eStats.PLAYER_SCORE, cSaveDataComponent_Player.eStatType.PREVIOUS_RUN_STAT).ToString());
            sb.Replace("[App Store Link]", ""); // we don't have the url at this point, it is passed on to the share sheet as FatApp.SHARE_APP_URL

            shareScreenshot(sb.ToString());
        }
        else if (m_Type == cButton.eButton.SHARE_CHARACTER_SHARE)
        {
            cCharacterManager.cCharacterItem characterItem = cMasterManager.GetInstance().m_CharacterManager.GetLastAwardedCharacter();
            if (characterItem == null)
            {
                Debug.LogError("Unable to share this character; no character found");
                m_bTakeScreenshot = false;
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(I2.Loc.ScriptLocalization.UI.ShareCharacter);
            sb.Replace("#character_name", cMasterManager.GetInstance().m_StoreManager.GetItemName(characterItem.m_SoomlaID, false));

            sb.Replace("[App Store Link]", ""); // we don't have the url at this point, it is passed on to the share sheet as FatApp.SHARE_APP_URL
            shareScreenshot(sb.ToString());
        }

        // Cleared so each TakeScreenshot call shares at most once.
        m_bTakeScreenshot = false;
    }

    private void shareScreenshot(string shareText)
    {
        ElneRex.FatApp fatApp = ElneRex.FatApp.GetInstance();

        string gameName = fatApp.m_GameName;

        // The achievement is recorded before the capture and before the share sheet opens,
        // whatever the player then does there.
        cMasterManager.GetInstance().m_Achievements.SetAchievementProgress(ElneRex.SaveData.cSaveDataComponent_Achievements.cAchievements.eAchievements.SHARE_AN_IMAGE, 1f, true);

        Texture2D screenCapture = fatApp.TakeScreenshot();
        fatApp.ShowShareSheet(shareText, gameName, screenCapture, fatApp.SHARE_APP_URL);
    }
}
