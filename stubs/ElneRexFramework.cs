// Stand-in for parts of the maker's ElneRex framework, which cannot be had here: the device back button (ElneRex.UI)
// and the achievements save data (ElneRex.SaveData). Small working replacements with only the members the scripts use.
using System.Collections.Generic;
using UnityEngine;

namespace ElneRex.UI
{
	public interface IUIBackButtonListener
	{
		// True when the listener handled the press.
		bool BackButtonPressed();
	}

	public class cBackButtonManager : MonoBehaviour
	{
		private List<IUIBackButtonListener> m_Listeners = new List<IUIBackButtonListener>();

		public void RegisterBackButton(IUIBackButtonListener listener)
		{
			m_Listeners.Add(listener);
		}

		public void DeRegisterBackButton(IUIBackButtonListener listener)
		{
			m_Listeners.Remove(listener);
		}

		// The device back key is Escape. The newest listener is asked first, until one handles it.
		void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				for (int i = m_Listeners.Count - 1; i >= 0; i--)
				{
					if (m_Listeners[i].BackButtonPressed())
					{
						break;
					}
				}
			}
		}
	}
}

namespace ElneRex.SaveData
{
	public class cSaveDataComponent_Achievements
	{
		public class cAchievements
		{
			public enum eAchievements
			{
				SHARE_AN_IMAGE,
				COUNT
			}
		}

		public float[] m_AchievementProgress = new float[(int)cAchievements.eAchievements.COUNT];

		public void SetAchievementProgress(cAchievements.eAchievements achievement, float fProgress, bool bReport)
		{
			m_AchievementProgress[(int)achievement] = fProgress;
			if (bReport)
			{
				Debug.Log("Achievement " + achievement + ": " + fProgress);
			}
		}
	}
}
