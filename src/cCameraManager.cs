using UnityEngine;

/// <summary>
/// Switches between the normal game camera and the first-person one.
/// </summary>
public class cCameraManager : MonoBehaviour
{
	public Camera m_NormalCamera;
	public Camera m_FirstPersonCamera;
	public bool m_bFirstPersonMode = false;

	public void ToggleFirstPersonMode()
	{
		m_bFirstPersonMode = !m_bFirstPersonMode;
		m_FirstPersonCamera.enabled = m_bFirstPersonMode;
		m_NormalCamera.enabled = !m_bFirstPersonMode;
	}
}
