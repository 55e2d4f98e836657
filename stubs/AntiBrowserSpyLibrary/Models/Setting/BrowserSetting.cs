// Stand-in for AntiBrowserSpyLibrary, which can't be had: a setting of a browser profile.
namespace AntiBrowserSpyLibrary.Models.Setting
{
	public class BrowserSetting
	{
		public BrowserProfile BrowserProfile { get; set; }

		public BaseSetting BaseSetting { get; set; }

		public bool Value { get; set; }

		public bool IsSetToPreferredValue
		{
			get { return Value == BaseSetting.PreferredValue; }
		}
	}
}
