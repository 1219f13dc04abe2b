/// <summary>
/// The player's answer to the request to send notifications.
/// </summary>
public class cNotificationManager
{
	public bool m_bHasAnswered = false;
	public bool m_bNotificationsAllowed = false;

	public void PlayerResponse_AllowNotifications()
	{
		m_bHasAnswered = true;
		m_bNotificationsAllowed = true;
	}

	public void PlayerResponse_DenyNotifications()
	{
		m_bHasAnswered = true;
		m_bNotificationsAllowed = false;
	}
}
