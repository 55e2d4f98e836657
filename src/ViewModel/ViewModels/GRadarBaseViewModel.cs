using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary;
using AntiBrowserSpyLibrary.BrowserCheck;
using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using GRadar.Model;
using GRadar.Model.Delegates;
using Microsoft.Win32;
using Timer = System.Windows.Forms.Timer;
using AbDefault;
using AntiBrowserSpyLibrary.Browser;

namespace GRadar.ViewModel.ViewModels
{
	/// <summary>
	/// Coordinates the timers, browser observer, traces manager, browser mask and browser check,
	/// and turns their events into notifications.
	/// </summary>
	public class GRadarBaseViewModel : BaseViewModel
	{
		/// <summary>
		/// The notification manager designed to show notifications.
		/// </summary>
		public readonly NotificationManager NotificationManager = new NotificationManager();

		/// <summary>
		/// The process observer for browsers.
		/// </summary>
		public readonly ProcessObserver ProcessObserver = new ProcessObserver();

		private BrowserCheck _browserCheck;
		private BrowserObserver _browserObserver;
		private BrowserMask _browserMask;
		private GoogleTracesManager _tracesManager;
		private Timer _stopProcessObserver;
		private Timer _timerOptimizeRam;
		private Timer _checkGRadarDatabase;
		private Timer _timerCheckForTraces;

		public event IconStateDelegate IconStateChanged;

		public bool GoogleTracesDialogVisible { get; set; }
		public bool GoogleTracesFinishedDialogShown { get; set; }

		public GRadarBaseViewModel()
		{
			NotificationManager.EnableNotifications(true);

			SystemEvents.SessionEnding += WindowsSessionEnding;

			// Order matters. The mask and the check receive _browserObserver, so it must exist
			// first, and the traces timer must exist before it is started below.
			InitTimer();
			InitBrowserObserver();
			InitGoogleTraces();
			InitBrowserMask();
			InitBrowserCheck();

			if (App.GRadarSettings.GoogleTracesEnabled)
			{
				_timerCheckForTraces.Start();
			}

			if (App.GRadarSettings.BrowserMaskEnabled)
			{
				_browserMask.Start();
			}

			if (App.GRadarSettings.BrowserCheckEnabled)
			{
				_browserCheck.Start();
			}
		}

		/// <summary>
		/// Init the observers.
		/// </summary>
		private void InitTimer()
		{
			// Every second this re-evaluates the process observer and starts or stops the database
			// timer.
			_stopProcessObserver = new Timer {Interval = 1000};
			_stopProcessObserver.Tick += OnProcessObserverTick;
			_stopProcessObserver.Start();

			_timerOptimizeRam = new Timer {Interval = 60000 /*1 Minute*/};
			_timerOptimizeRam.Tick += OnOptimizeRamTick;
			_timerOptimizeRam.Start();

			// Not started here. OnProcessObserverTick runs it only while IsGoogleCleanActive is
			// true.
			_checkGRadarDatabase = new Timer {Interval = 3000};
			_checkGRadarDatabase.Tick += OnGRadarDatabaseTick;
		}

		/// <summary>
		/// Init the browser observer instance.
		/// </summary>
		private void InitBrowserObserver()
		{
			// Only Google Chrome is observed.
			_browserObserver = new BrowserObserver(new List<BrowserType> {BrowserType.GoogleChrome}, 5000);
		}

		/// <summary>
		/// Init the google traces manager.
		/// </summary>
		private void InitGoogleTraces()
		{
			Dictionary<GoogleType, List<GoogleCleaningType>> ignoreList = new Dictionary<GoogleType, List<GoogleCleaningType>>
			{
				{
					GoogleType.ChromeBrowser, new List<GoogleCleaningType>
					{
						GoogleCleaningType.GoogleMetrics,
						GoogleCleaningType.GoogleCertificateRevocationLogs
					}
				}
			};

			Dictionary<BrowserType, List<BrowserCleaningType>> forceKillProcess = new Dictionary<BrowserType, List<BrowserCleaningType>>
			{
				{
					BrowserType.GoogleChrome, new List<BrowserCleaningType>
					{
						BrowserCleaningType.NetworkPrediction,
						BrowserCleaningType.Metrics,
						BrowserCleaningType.DownloadAppCache,
						BrowserCleaningType.TrustToken,
						BrowserCleaningType.ReportIds
					}
				},
				{
					BrowserType.MicrosoftEdge, new List<BrowserCleaningType>
					{
						BrowserCleaningType.EdgeNetworkPrediction,
						BrowserCleaningType.EdgeMetrics
					}
				}
			};

			_tracesManager = new GoogleTracesManager(ignoreList, forceKillProcess);
			// The setting is in seconds and the timer needs milliseconds, so 30 becomes 30000. A
			// setting below 1 makes the Windows Forms Timer throw.
			_timerCheckForTraces = new Timer {Interval = App.GRadarSettings.GoogleTracesInterval * 1000};

			_timerCheckForTraces.Tick += OnCheckForTracesTick;
			// A check also runs whenever a watched process closes, independent of the timer.
			ProcessObserver.ProcessClosed += OnGoogleProcessClosed;

			_tracesManager.CheckFinished += OnCheckFinished;
			_tracesManager.CleanFinished += OnCleanFinished;
		}

		/// <summary>
		/// Init the BrowserMask.
		/// </summary>
		private void InitBrowserMask()
		{
			_browserMask = new BrowserMask(_browserObserver);
			_browserMask.BrowserAnonymized += OnBrowserAnonymized;
		}

		/// <summary>
		/// Init the BrowserCheck.
		/// </summary>
		private void InitBrowserCheck()
		{
			_browserCheck = new BrowserCheck(_browserObserver);
			_browserCheck.BrowserCheckRequired += OnBrowserCheckRequired;
		}

		/// <summary>
		/// Called if a browser (chrome/firefox) was modified and the notification should be shown.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="browserType"></param>
		private void OnBrowserAnonymized(object sender, BrowserType browserType)
		{
			// Nothing is queued while the user has switched this notification off.
			if (App.GRadarSettings.BrowserMaskShowNotification)
			{
				NotificationManager.AddNotification(new BrowserMaskNotificationViewModel(browserType));
			}
		}

		/// <summary>
		/// Called if a browser (chrome/firefox) is observed and does not have correct settings.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="browser"></param>
		private void OnBrowserCheckRequired(object sender, BrowserEntity browser)
		{
			// In automatic mode settings are fixed without asking and the result is reported.
			// Otherwise the user gets a notification offering to optimize.
			if (App.GRadarSettings.BrowserCheckOptimizeAutomatically)
			{
				// In automatic mode a null browser or a browser without profiles is skipped.
				if (browser != null && browser.Profiles != null)
				{
					// The list is built before the fix starts, so it holds the settings that were
					// off at that moment.
					var actualBrowserSettings = new List<BrowserSetting>();
					foreach (var browserProfile in browser.Profiles)
					{
						foreach (var browserSetting in browserProfile.Settings
							         .Where(x => !x.IsSetToPreferredValue))
						{
							// One entry per browser type and setting type, even if several
							// profiles share the wrong value.
							if (!actualBrowserSettings.Any(x =>
								    x.BrowserProfile.BrowserType == browserSetting.BrowserProfile.BrowserType &&
								    x.BaseSetting.BrowserSettingType == browserSetting.BaseSetting.BrowserSettingType))
							{
								actualBrowserSettings.Add(browserSetting);
							}
						}
					}

					Task.Factory
						.StartNew(browser.SetSettingsToPreferred)
						.ContinueWith(e =>
						{
							if (e.IsFaulted)
							{
								AbstractApplication.Log?.Error("Error while setting the preferred browser settings", e.Exception);
								return;
							}

							if (App.GRadarSettings.BrowserCheckShowOptimizedNotification)
							{
								NotificationManager.ShowNotification(actualBrowserSettings);
							}
						});
				}
			}
			else
			{
				NotificationManager.ShowNotification(new List<BrowserEntity> {browser});
			}
		}

		/// <summary>
		/// Called when the count of Google Chrome processes are zero or bigger than zero, corresponding to Active or not.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnProcessObserverTick(object sender, System.EventArgs e)
		{
			// The observer is active only while the clean is not active, and the database timer
			// runs only while it is.
			ProcessObserver.Active = !ProcessObserver.IsGoogleCleanActive();

			if (ProcessObserver.IsGoogleCleanActive() && !_checkGRadarDatabase.Enabled)
			{
				_checkGRadarDatabase.Start();
			}
			else if (!ProcessObserver.IsGoogleCleanActive() && _checkGRadarDatabase.Enabled)
			{
				_checkGRadarDatabase.Stop();
			}
		}

		/// <summary>
		/// Optimize RAM usage every one minute.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void OnOptimizeRamTick(object sender, System.EventArgs e)
		{
			RamOptimizer.OptimizeRamUsage();
		}

		/// <summary>
		/// Check state of GoogleTraces and BrowserMask.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGRadarDatabaseTick(object sender, System.EventArgs e)
		{
			// Every 3 s this resyncs with settings: first the interval, then each feature's on/off
			// state. The interval is assigned only when it differs.
			if (_timerCheckForTraces.Interval != App.GRadarSettings.GoogleTracesInterval * 1000)
			{
				_timerCheckForTraces.Interval = App.GRadarSettings.GoogleTracesInterval * 1000;
			}

			if (App.GRadarSettings.GoogleTracesEnabled && !_timerCheckForTraces.Enabled)
			{
				_timerCheckForTraces.Start();
			}
			else if (!App.GRadarSettings.GoogleTracesEnabled && _timerCheckForTraces.Enabled)
			{
				_timerCheckForTraces.Stop();
			}


			if (App.GRadarSettings.BrowserMaskEnabled && !_browserMask.IsActive())
			{
				_browserMask.Start();
			}
			else if (!App.GRadarSettings.BrowserMaskEnabled && _browserMask.IsActive())
			{
				_browserMask.Stop();
			}

			if (App.GRadarSettings.BrowserCheckEnabled && !_browserCheck.IsActive())
			{
				_browserCheck.Start();
			}
			else if (!App.GRadarSettings.BrowserCheckEnabled && _browserCheck.IsActive())
			{
				_browserCheck.Stop();
			}
		}

		/// <summary>
		/// Check on each Timer-Tick for traces.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCheckForTracesTick(object sender, System.EventArgs e)
		{
			// The check runs on a worker task, and its result arrives through CheckFinished.
			Task.Factory.StartNew(() => { _tracesManager.CheckGoogleTracesExist(); });
		}

		/// <summary>
		/// Called when the traces where cleaned.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cleanNeeded"></param>
		private void OnCleanFinished(object sender, bool cleanNeeded)
		{
			// While a finished notification is marked as shown, both the icon reset and the
			// notification are skipped.
			if (GoogleTracesFinishedDialogShown)
			{
				return;
			}

			IconStateChanged?.Invoke(this, Model.IconState.Default);

			if (App.GRadarSettings.GoogleTracesShowCleaningNotification)
			{
				NotificationManager.AddNotification(new GoogleTracesDeletedNotificationViewModel(3));
			}
		}

		/// <summary>
		/// Called after the check if the traces are still existing.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="cleanNeeded"></param>
		private void OnCheckFinished(object sender, bool cleanNeeded)
		{
			if (!cleanNeeded)
			{
				return;
			}

			IconStateChanged?.Invoke(this, Model.IconState.Warning);
			ShowTracesExist(false);
		}

		/// <summary>
		/// Called when Google Chrome is closed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGoogleProcessClosed(object sender, System.EventArgs e)
		{
			// Runs on the thread that raised ProcessClosed, unlike the timer path, which uses a
			// task.
			_tracesManager.CheckGoogleTracesExist();
		}

		/// <summary>
		/// Perform the last action or show the dialog.
		/// </summary>
		/// <param name="forceDialog"></param>
		private void ShowTracesExist(bool forceDialog)
		{
			// Only one found notification at a time. The flag is cleared when that notification
			// closes.
			if (GoogleTracesDialogVisible)
			{
				return;
			}

			// forceDialog clears the remembered action, so code 1 is not acted on.
			if (forceDialog)
			{
				App.GRadarSettings.GoogleTracesPerformLastAction = 0;
			}

			// Without the prompt only code 1 cleans; codes 0 and 2 do nothing and show no
			// notification.
			if (!App.GRadarSettings.GoogleTracesAskForCleaningPermission)
			{
				if (App.GRadarSettings.GoogleTracesPerformLastAction == 1)
				{
					IconStateChanged?.Invoke(this, Model.IconState.Working);
					CleanTraces();
				}
			}
			else
			{
				GoogleTracesDialogVisible = true;
				NotificationManager.AddNotification(new GoogleTracesFoundNotificationViewModel());
			}
		}

		/// <summary>
		/// Called when window session is ended.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WindowsSessionEnding(object sender, SessionEndingEventArgs e)
		{
			// Shuts the application down when the Windows session ends.
			Application.Current.Shutdown();
		}

		/// <summary>
		/// Clean the traces from Google Chrome depending on the settings.
		/// </summary>
		public void CleanTraces()
		{
			_tracesManager.CleanData();
		}

		/// <summary>
		/// Restore the origin UserAgent.
		/// </summary>
		public static void RestoreUserAgentValues()
		{
			try
			{
				// Failures are logged and never passed on to the caller.
				SettingManager.SetUserAgentSetting(BrowserType.GoogleChrome, false);
			}
			catch (System.Exception e)
			{
				AbstractApplication.Log?.Error("Error while restoring UserAgent for Google Chrome", e);
			}
		}
	}
}
