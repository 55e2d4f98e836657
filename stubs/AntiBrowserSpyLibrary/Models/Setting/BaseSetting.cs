// Stand-in for AntiBrowserSpyLibrary, which can't be had: a kind of setting with its preferred value.
namespace AntiBrowserSpyLibrary.Models.Setting
{
	public class BaseSetting
	{
		public BrowserSettingType BrowserSettingType { get; set; }

		public bool PreferredValue { get; set; }
	}
}
