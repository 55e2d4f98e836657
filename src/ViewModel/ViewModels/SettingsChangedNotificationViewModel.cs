/*
 * View model for the notice listing browsers whose settings differ from their preferred values. On
 * construction it gathers every setting that is not at its preferred value from each profile of
 * each entity, keeping one setting per browser type and setting type. The optimize command starts
 * one background task per entity to apply the preferred settings, then shrinks the entity list,
 * closing the notification at the last entity.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbDefault;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;

namespace GRadar.ViewModel.ViewModels
{
	public class SettingsChangedNotificationViewModel : NotificationViewModel
	{
		private List<BrowserEntity> _browserEntities;
		private List<BrowserSetting> _browserSettings;

		/// <summary>
		/// All found browserEntities.
		/// </summary>
		public List<BrowserEntity> BrowserEntities
		{
			get { return _browserEntities; }
			set { SetProperty(ref _browserEntities, value); }
		}

		/// <summary>
		/// All changed settings.
		/// </summary>
		public List<BrowserSetting> BrowserSettings
		{
			get { return _browserSettings; }
			set { SetProperty(ref _browserSettings, value); }
		}

		/// <summary>
		/// The optimize command.
		/// </summary>
		public ICommand OptimizeCommand { get; set; }

		public SettingsChangedNotificationViewModel(List<BrowserEntity> browserEntities, int duration = 5) : base()
		{
			BrowserEntities = browserEntities;
			BrowserSettings = new List<BrowserSetting>();
			FillBrowserSettings();
			Duration = duration;
			InitCommands();
		}

		private void FillBrowserSettings()
		{
			// Entities with null Profiles are skipped; the list passed to the constructor must not
			// be null.
			foreach (var browserEntity in BrowserEntities.Where(x => x.Profiles != null))
			{
				foreach (var browserProfile in browserEntity.Profiles)
				{
					foreach (var setting in browserProfile.Settings
						         .Where(x => !x.IsSetToPreferredValue))
					{
						// Matching ignores the profile: if two Chrome profiles share the same
						// setting that is off its preferred value, only the first one is kept.
						if (!BrowserSettings.Any(x =>
							    x.BrowserProfile.BrowserType == setting.BrowserProfile.BrowserType &&
							    x.BaseSetting.BrowserSettingType == setting.BaseSetting.BrowserSettingType))
						{
							BrowserSettings.Add(setting);
						}
					}
				}
			}
		}

		private void InitCommands()
		{
			OptimizeCommand = new RelayCommand(Optimize);
		}

		private void Optimize(object obj)
		{
			// Loops over a copy because RemoveOrClose removes entries from BrowserEntities during
			// the loop.
			foreach (var browserEntity in BrowserEntities.ToList())
			{
				Task.Factory
					.StartNew(browserEntity.SetSettingsToPreferred)
					.ContinueWith(e =>
					{
						if (e.IsFaulted)
						{
							AbstractApplication.Log?.Error("Error while setting the preferred browser settings", e.Exception);
							return;
						}

						// Each successful task shows the whole BrowserSettings list, so optimizing
						// two entities can show it twice.
						if (App.GRadarSettings.BrowserCheckShowOptimizedNotification)
						{
							App.GRadarBaseViewModel.NotificationManager.ShowNotification(BrowserSettings);
						}
					});
				
				RemoveOrClose(browserEntity);
			}
		}

		private void RemoveOrClose(BrowserEntity browserEntity)
		{
			// The last remaining entity is never removed; with two entities, the first is removed
			// and the second closes the notification.
			if (BrowserEntities.Count == 1)
			{
				CloseNotificationCommand.Execute(null);
				return;
			}

			BrowserEntities.Remove(browserEntity);
		}
	}
}
