/*
 * Keeps a match clock in game seconds, advanced by frame time times an acceleration factor and
 * capped at 5400 (90 minutes). Every change rewrites the clock as "MM:SS" into an optional text
 * label, reusing one builder.
 */
using UnityEngine;
using System.Text; 

public class cGameTimer : MonoBehaviour
{
    public TMPro.TextMeshProUGUI m_TimerText;
    float m_Time = 0.0f;
    public float m_TimeAcceleration = 100.0f;
    //The most optimal code cause not to use regular formated strings
    StringBuilder m_sb = new StringBuilder();
    public cGameTimer()
    {
	}

    public float GetTimeAcceleration()
    {
        return m_TimeAcceleration;
    }
    public int GetTime()
    {
        return (int)m_Time;
    }
    public string GetTimeAsString()
    {
        if (m_TimerText != null)
            return m_TimerText.text;
        return string.Empty;
    }

    public bool UpdateTime()
    {

		// At the default acceleration of 100, a 0.02 s frame adds 2 game seconds.
		m_Time += Time.deltaTime*m_TimeAcceleration;
        if (m_Time > 5400.0f)
            m_Time = 5400.0f;
        SetTime();
        // Returns false once the cap is reached.
        if (m_Time >= 5400.0f)
            return false;
        return true;
    }
    public void Reset()
    {
        m_Time = 0.0f;
        SetTime();
    }
    public void SetHalftime() // if halftime, set the timer in 45.00
    {
        m_Time = 45*60;
        SetTime();
    }
    void SetTime()
    {
        m_sb.Remove(0, m_sb.Length);
        // For example, 2730 seconds gives 45 minutes and 30 seconds, shown as "45:30".
        int minutes = Mathf.FloorToInt(m_Time / 60);
        int seconds = Mathf.FloorToInt(m_Time % 60);
        m_sb.Append(minutes.ToString("D" + 2));
        m_sb.Append(":");
        m_sb.Append(seconds.ToString("D" + 2));
        if (m_TimerText != null)
        {
            m_TimerText.text = m_sb.ToString();
        }
    }
}
