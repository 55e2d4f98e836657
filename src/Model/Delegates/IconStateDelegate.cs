namespace GRadar.Model.Delegates
{
	/// <summary>
	/// Tells that the tray icon should show another state.
	/// </summary>
	public delegate void IconStateDelegate(object sender, IconState iconState);
}
