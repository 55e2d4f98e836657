// Stand-in for AntiBrowserSpyLibrary, which can't be had: a browser with its profiles.
using System.Collections.Generic;

namespace AntiBrowserSpyLibrary.Models
{
	public class BrowserEntity
	{
		public List<BrowserProfile> Profiles { get; set; }

		/// <summary>
		/// Sets every setting of every profile to its preferred value.
		/// </summary>
		public void SetSettingsToPreferred()
		{
			foreach (var profile in Profiles)
			{
				foreach (var setting in profile.Settings)
				{
					setting.Value = setting.BaseSetting.PreferredValue;
				}
			}
		}
	}
}
