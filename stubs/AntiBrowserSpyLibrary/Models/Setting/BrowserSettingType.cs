// Stand-in for AntiBrowserSpyLibrary, which can't be had: the privacy settings that are checked.
namespace AntiBrowserSpyLibrary.Models.Setting
{
	public enum BrowserSettingType
	{
		DoNotTrack,
		BlockThirdPartyCookies
	}
}
