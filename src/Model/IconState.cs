namespace GRadar.Model
{
	/// <summary>
	/// The states the tray icon shows.
	/// </summary>
	public enum IconState
	{
		Default,
		Warning,
		Working
	}
}
