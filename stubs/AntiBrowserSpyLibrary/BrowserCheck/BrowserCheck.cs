// Stand-in for AntiBrowserSpyLibrary, which can't be had: checks the privacy settings of the watched browsers.
using System;
using System.Collections.Generic;
using System.Linq;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;

namespace AntiBrowserSpyLibrary.BrowserCheck
{
	public class BrowserCheck
	{
		private readonly List<BrowserEntity> _browsers = new List<BrowserEntity>();
		private bool _active;

		/// <summary>
		/// Raised for each browser that has a setting off its preferred value.
		/// </summary>
		public event EventHandler<BrowserEntity> BrowserCheckRequired;

		/// <summary>
		/// Keeps one browser per watched browser, with one profile whose settings are all off
		/// their preferred value, as in a fresh browser.
		/// </summary>
		public BrowserCheck(BrowserObserver browserObserver)
		{
			foreach (var browserType in browserObserver.Browsers)
			{
				var profile = new BrowserProfile {BrowserType = browserType, Settings = new List<BrowserSetting>()};
				foreach (BrowserSettingType settingType in Enum.GetValues(typeof(BrowserSettingType)))
				{
					var baseSetting = new BaseSetting {BrowserSettingType = settingType, PreferredValue = true};
					profile.Settings.Add(new BrowserSetting {BrowserProfile = profile, BaseSetting = baseSetting});
				}

				_browsers.Add(new BrowserEntity {Profiles = new List<BrowserProfile> {profile}});
			}
		}

		public void Start()
		{
			_active = true;
			foreach (var browser in _browsers.Where(x => x.Profiles.Any(p => p.Settings.Any(s => !s.IsSetToPreferredValue))))
			{
				BrowserCheckRequired?.Invoke(this, browser);
			}
		}

		public void Stop()
		{
			_active = false;
		}

		public bool IsActive()
		{
			return _active;
		}
	}
}
