using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The playable characters, each with its store item and its model; which one is selected, previewed in the
/// character select and playing for the enemy team.
/// </summary>
public class cCharacterManager : MonoBehaviour
{
	[System.Serializable]
	public class cCharacterItem
	{
		public string m_SoomlaID;
		public GameObject m_Model;
	}

	public List<cCharacterItem> m_Characters = new List<cCharacterItem>();
	public int m_nSelectedCharacter = 0;
	public int m_nPreviewCharacter = 0;
	public int m_nEnemyCharacter = 0;
	// Set by gameplay when it awards a character.
	public cCharacterItem m_LastAwardedCharacter = null;

	public bool IsWaitingForPurchaseToComplete()
	{
		return cMasterManager.GetInstance().m_StoreManager.IsPurchaseInProgress();
	}

	public void UpdateCharacterModel(bool bShowPreview)
	{
		int nShown = bShowPreview ? m_nPreviewCharacter : m_nSelectedCharacter;
		for (int i = 0; i < m_Characters.Count; i++)
		{
			m_Characters[i].m_Model.SetActive(i == nShown);
		}
	}

	// Any character may play for the enemy team; the player's own only when allowed.
	public void SetupRandomEnemies(bool bAllowPlayerCharacter)
	{
		if (bAllowPlayerCharacter)
		{
			m_nEnemyCharacter = Random.Range(0, m_Characters.Count);
			return;
		}

		m_nEnemyCharacter = Random.Range(0, m_Characters.Count - 1);
		if (m_nEnemyCharacter >= m_nSelectedCharacter)
		{
			m_nEnemyCharacter++;
		}
	}

	public cCharacterItem GetLastAwardedCharacter()
	{
		return m_LastAwardedCharacter;
	}
}
