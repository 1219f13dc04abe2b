using UnityEngine;

/// <summary>
/// The three trophies of a run. Gameplay sets the public fields; the distance of the next trophy comes from the
/// tweakable ranges and is picked again whenever new tuning values arrive.
/// </summary>
public class cTrophyManager : MonoBehaviour, ITweakable
{
	public const int NUMBER_OF_TROPHIES = 3;

	public int m_nTrophiesHeld = 0;
	public bool m_bTrophyCollectedDuringRun = false;
	public int m_nNextTrophyDistance = 0;

	void Start()
	{
		cMasterManager.GetInstance().m_TweakablesManager.RegisterForTweakablesUpdate(this);
	}

	public bool WasTrophyColletedDuringRun()
	{
		return m_bTrophyCollectedDuringRun;
	}

	public bool HasCollectedAllTrophies()
	{
		return m_nTrophiesHeld >= NUMBER_OF_TROPHIES;
	}

	// The range is the one of the trophy after those held; both ends can be picked.
	public void UpdateTweakables()
	{
		cTweakablesManager tweakables = cMasterManager.GetInstance().m_TweakablesManager;
		if (m_nTrophiesHeld == 0)
		{
			m_nNextTrophyDistance = Random.Range(tweakables.m_nMinDistanceForFirstTrophy, tweakables.m_nMaxDistanceForFirstTrophy + 1);
		}
		else if (m_nTrophiesHeld == 1)
		{
			m_nNextTrophyDistance = Random.Range(tweakables.m_nMinDistanceForSecondTrophy, tweakables.m_nMaxDistanceForSecondTrophy + 1);
		}
		else
		{
			m_nNextTrophyDistance = Random.Range(tweakables.m_nMinDistanceForThirdTrophy, tweakables.m_nMaxDistanceForThirdTrophy + 1);
		}
	}
}
