/*
 * View model for the notice listing browser settings that were changed to their preferred values;
 * it only stores the given list and sets Duration after the base constructor has applied its
 * default.
 */
using System.Collections.Generic;
using AntiBrowserSpyLibrary.Models.Setting;

namespace GRadar.ViewModel.ViewModels
{
	public class SettingsOptimizedNotificationViewModel : NotificationViewModel
	{
		private List<BrowserSetting> _browserSettings;

		/// <summary>
		/// All changed settings.
		/// </summary>
		public List<BrowserSetting> BrowserSettings
		{
			get { return _browserSettings; }
			set { SetProperty(ref _browserSettings, value); }
		}

		public SettingsOptimizedNotificationViewModel(List<BrowserSetting> browserSettings, int duration = 5) : base()
		{
			BrowserSettings = browserSettings;
			Duration = duration;
		}
	}
}
