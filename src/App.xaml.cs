using System;
using System.Drawing;
using System.Windows;
using AbDefault;
using GRadar.Model;
using GRadar.ViewModel.ViewModels;
using NotifyIcon = System.Windows.Forms.NotifyIcon;

namespace GRadar
{
	/// <summary>
	/// The start: creates the settings and the base view model, and shows the tray icon. The
	/// program lives in the tray, so it shuts down only explicitly.
	/// </summary>
	public partial class App : AbstractApplication
	{
		private NotifyIcon _notifyIcon;

		/// <summary>
		/// The settings.
		/// </summary>
		public static GRadarSettings GRadarSettings { get; private set; }

		/// <summary>
		/// The view model that coordinates all jobs.
		/// </summary>
		public static GRadarBaseViewModel GRadarBaseViewModel { get; private set; }

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			_notifyIcon = new NotifyIcon {Icon = SystemIcons.Shield, Text = "GRadar", Visible = true};
			GoogleTracesFoundNotificationViewModel.IconStateChanged += OnIconStateChanged;
			GoogleTracesDeletedNotificationViewModel.IconStateChanged += OnIconStateChanged;

			// The view model's constructor reads the settings.
			GRadarSettings = new GRadarSettings();
			GRadarBaseViewModel = new GRadarBaseViewModel();
			GRadarBaseViewModel.IconStateChanged += OnIconStateChanged;
		}

		protected override void OnExit(ExitEventArgs e)
		{
			_notifyIcon.Dispose();
			GRadarBaseViewModel.RestoreUserAgentValues();
			base.OnExit(e);
		}

		/// <summary>
		/// Shows the icon of the state; also called from worker tasks.
		/// </summary>
		private void OnIconStateChanged(object sender, IconState iconState)
		{
			Dispatcher.BeginInvoke(new Action(() =>
			{
				switch (iconState)
				{
					case IconState.Warning:
						_notifyIcon.Icon = SystemIcons.Warning;
						break;
					case IconState.Working:
						_notifyIcon.Icon = SystemIcons.Information;
						break;
					default:
						_notifyIcon.Icon = SystemIcons.Shield;
						break;
				}
			}));
		}
	}
}
