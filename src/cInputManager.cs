using UnityEngine;

/// <summary>
/// Clears the input of the frame, so one press is not read twice.
/// </summary>
public class cInputManager
{
	public void ResetInput()
	{
		Input.ResetInputAxes();
	}
}
