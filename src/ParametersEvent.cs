/// <summary>
/// Settings events; MUTE, with value zero, is the only one.
/// </summary>
public enum ParametersEvent
{
	MUTE = 0
}
