/// <summary>
/// The player's stats for this run and the previous one, and the saved data.
/// </summary>
public class cPlayerSave
{
	public int[,] m_nRunStats = new int[(int)cSaveDataComponent_Player.eStatType.COUNT, (int)cSaveDataComponent_Player.eStats.COUNT];

	private cSaveDataComponent_Player m_SaveData = new cSaveDataComponent_Player();

	public void IncreaseRunStat(cSaveDataComponent_Player.eStats stat)
	{
		m_nRunStats[(int)cSaveDataComponent_Player.eStatType.CURRENT_RUN_STAT, (int)stat]++;
	}

	public int GetStatAsInt(cSaveDataComponent_Player.eStats stat, cSaveDataComponent_Player.eStatType type)
	{
		return m_nRunStats[(int)type, (int)stat];
	}

	public cSaveDataComponent_Player GetSaveData()
	{
		return m_SaveData;
	}
}
