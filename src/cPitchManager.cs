using UnityEngine;

/// <summary>
/// The pitches to play on; only the selected one's model is shown.
/// </summary>
public class cPitchManager : MonoBehaviour
{
	public GameObject[] m_PitchModels = new GameObject[0];
	public int m_nSelectedPitch = 0;

	public void UpdatePitchModel()
	{
		for (int i = 0; i < m_PitchModels.Length; i++)
		{
			m_PitchModels[i].SetActive(i == m_nSelectedPitch);
		}
	}
}
