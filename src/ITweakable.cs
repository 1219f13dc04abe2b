/// <summary>
/// A part that cTweakablesManager tells when new tuning values have arrived.
/// </summary>
public interface ITweakable
{
	void UpdateTweakables();
}
