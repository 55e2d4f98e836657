// Stand-in for AntiBrowserSpyLibrary, which can't be had: remembers which browsers have a masked user agent.
using System.Collections.Generic;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Manager.Static
{
	public static class SettingManager
	{
		private static readonly HashSet<BrowserType> _maskedBrowsers = new HashSet<BrowserType>();

		/// <summary>
		/// Masks (true) or restores (false) the user agent of the browser.
		/// </summary>
		public static void SetUserAgentSetting(BrowserType browserType, bool masked)
		{
			if (masked)
			{
				_maskedBrowsers.Add(browserType);
			}
			else
			{
				_maskedBrowsers.Remove(browserType);
			}
		}
	}
}
