using UnityEngine;

/// <summary>
/// Music and sounds. m_Sounds holds one AudioSource per eSound, in the enum's order.
/// </summary>
public class cAudioManager : MonoBehaviour
{
	public enum eSound
	{
		BUTTON_PRESS = 0
	}

	private static cAudioManager m_Instance = null;

	public AudioSource m_MusicSource;
	public AudioSource[] m_Sounds = new AudioSource[0];
	public bool m_bSoundsOn = true;

	public static cAudioManager GetInstance()
	{
		return m_Instance;
	}

	void Awake()
	{
		m_Instance = this;
	}

	public void TryPlaySound(eSound sound)
	{
		if (m_bSoundsOn)
		{
			m_Sounds[(int)sound].Play();
		}
	}

	// bOn true turns the music on.
	public void ToggleMusicGlobal(bool bOn)
	{
		m_MusicSource.mute = !bOn;
	}

	// bOn true turns the sounds on.
	public void ToggleSoundsGlobal(bool bOn)
	{
		m_bSoundsOn = bOn;
	}
}
