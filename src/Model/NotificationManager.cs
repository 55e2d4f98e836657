using System;
using System.Collections.Generic;
using System.Windows;
using AntiBrowserSpyLibrary.Models;
using AntiBrowserSpyLibrary.Models.Setting;
using GRadar.View.Notifications;
using GRadar.ViewModel.ViewModels;

namespace GRadar.Model
{
	/// <summary>
	/// Queues the notifications and shows them one at a time on the UI thread, each in the window
	/// made for its view model.
	/// </summary>
	public class NotificationManager
	{
		private readonly Queue<NotificationViewModel> _notifications = new Queue<NotificationViewModel>();
		private BaseNotificationWindow _shownWindow;
		private bool _enabled;

		/// <summary>
		/// Switches the notifications on or off; while off, nothing is shown.
		/// </summary>
		public void EnableNotifications(bool enabled)
		{
			_enabled = enabled;
		}

		/// <summary>
		/// Queues the notification; callable from any thread.
		/// </summary>
		public void AddNotification(NotificationViewModel notification)
		{
			if (!_enabled)
			{
				return;
			}

			Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				_notifications.Enqueue(notification);
				ShowNextNotification();
			}));
		}

		/// <summary>
		/// Shows the settings that were optimized.
		/// </summary>
		public void ShowNotification(List<BrowserSetting> browserSettings)
		{
			AddNotification(new SettingsOptimizedNotificationViewModel(browserSettings));
		}

		/// <summary>
		/// Shows the browsers whose settings are off their preferred values.
		/// </summary>
		public void ShowNotification(List<BrowserEntity> browserEntities)
		{
			AddNotification(new SettingsChangedNotificationViewModel(browserEntities));
		}

		/// <summary>
		/// Called by the shown window when it has closed: the next queued notification shows.
		/// </summary>
		public void NotificationClosed()
		{
			_shownWindow = null;
			ShowNextNotification();
		}

		private void ShowNextNotification()
		{
			if (_shownWindow != null || _notifications.Count == 0)
			{
				return;
			}

			var notification = _notifications.Dequeue();
			var window = CreateWindow(notification);
			window.DataContext = notification;
			notification.ClosingRequest += (sender, e) => window.Close();
			_shownWindow = window;
			window.Show();
		}

		private BaseNotificationWindow CreateWindow(NotificationViewModel notification)
		{
			switch (notification)
			{
				case BrowserMaskNotificationViewModel _:
					return new BrowserMaskNotification(this, notification.Duration);
				case GoogleTracesFoundNotificationViewModel _:
					return new GoogleTracesFoundNotification(this, notification.Duration);
				case GoogleTracesDeletedNotificationViewModel _:
					return new GoogleTracesDeletedNotification(this, notification.Duration);
				case SettingsChangedNotificationViewModel _:
					return new SettingsChangedNotification(this, notification.Duration);
				default:
					return new SettingsOptimizedNotification(this, notification.Duration);
			}
		}
	}
}
