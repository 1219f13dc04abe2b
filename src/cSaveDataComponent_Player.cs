/// <summary>
/// The player's saved settings and the day of the daily play trophies.
/// </summary>
public class cSaveDataComponent_Player
{
	/// <summary>
	/// The COUNT values size the arrays. eStatType.COUNT by eStats.COUNT gives cPlayerSave a 2-by-2
	/// table of stats.
	/// </summary>
	public enum eStats
	{
		PLAYER_SCORE = 0,
		RETRIES,
		COUNT
	}

	public enum eStatType
	{
		CURRENT_RUN_STAT = 0,
		PREVIOUS_RUN_STAT,
		COUNT
	}

	public enum ePlayerSettings
	{
		PLAYER_HAS_DISBLED_MUSIC = 0,
		PLAYER_HAS_ENABLED_REPLAYKIT,
		PLAYER_HAS_LIKED_FB_PAGE,
		COUNT
	}

	/// <summary>
	/// There is one flag per ePlayerSettings value, indexed by its int value, and all are false at
	/// first. The values must stay consecutive from 0, with COUNT last.
	/// </summary>
	public bool[] m_bPlayerSettings = new bool[(int)ePlayerSettings.COUNT];
	public int m_nDailyPlayTrophiesDay = 0;

	public bool GetPlayerSetting(ePlayerSettings setting)
	{
		return m_bPlayerSettings[(int)setting];
	}

	public void SetPlayerSetting(ePlayerSettings setting, bool bValue)
	{
		m_bPlayerSettings[(int)setting] = bValue;
	}

	public int GetDailyPlayTrophiesDay()
	{
		return m_nDailyPlayTrophiesDay;
	}
}
