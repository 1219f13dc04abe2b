using UnityEngine;

/// <summary>
/// A text of the UI that the UI manager updates by its key.
/// </summary>
public class cTextUpdater : MonoBehaviour
{
	public enum eText
	{
		SCORE = 0
	}

	public eText m_Text;

	void Awake()
	{
		cMasterManager.GetInstance().m_UIMAnager.RegisterText(m_Text, this);
	}

	public void UpdateText(string value)
	{
		GetComponent<TMPro.TextMeshProUGUI>().text = value;
	}
}
