// Stand-in for AntiBrowserSpyLibrary, which can't be had: masks the watched browsers.
using System;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.BrowserMask
{
	public class BrowserMask
	{
		private readonly BrowserObserver _browserObserver;
		private bool _active;

		/// <summary>
		/// Raised for each browser that has been masked.
		/// </summary>
		public event EventHandler<BrowserType> BrowserAnonymized;

		public BrowserMask(BrowserObserver browserObserver)
		{
			_browserObserver = browserObserver;
		}

		public void Start()
		{
			_active = true;
			foreach (var browserType in _browserObserver.Browsers)
			{
				SettingManager.SetUserAgentSetting(browserType, true);
				BrowserAnonymized?.Invoke(this, browserType);
			}
		}

		public void Stop()
		{
			_active = false;
			foreach (var browserType in _browserObserver.Browsers)
			{
				SettingManager.SetUserAgentSetting(browserType, false);
			}
		}

		public bool IsActive()
		{
			return _active;
		}
	}
}
