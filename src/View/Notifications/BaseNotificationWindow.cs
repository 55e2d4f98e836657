using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using GRadar.Model;
using GRadar.ViewModel.ViewModels;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Base of the notification windows: a borderless, topmost window at the bottom right of the
	/// work area, whose Border unfolds and fades; when the fade has ended it closes the way its
	/// button named CloseButton does.
	/// </summary>
	public class BaseNotificationWindow : Window
	{
		private readonly NotificationManager _notificationManager;
		private readonly int _duration;
		private readonly DispatcherTimer _closeTimer;

		public BaseNotificationWindow(NotificationManager notificationManager, int duration)
		{
			_notificationManager = notificationManager;
			_duration = duration;
			WindowStyle = WindowStyle.None;
			AllowsTransparency = true;
			Background = Brushes.Transparent;
			ResizeMode = ResizeMode.NoResize;
			Topmost = true;
			ShowInTaskbar = false;
			Width = 320;
			SizeToContent = SizeToContent.Height;

			// The fade of ShowNotificationAnimation ends two seconds after the duration.
			_closeTimer = new DispatcherTimer {Interval = TimeSpan.FromSeconds(duration + 2)};
			_closeTimer.Tick += OnCloseTimerTick;
			Loaded += OnLoaded;
			Closed += OnClosed;
		}

		/// <summary>
		/// Gives the Border of the notification its frame.
		/// </summary>
		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			var border = (Border) newContent;
			border.Background = SystemColors.WindowBrush;
			border.BorderBrush = SystemColors.ActiveBorderBrush;
			border.BorderThickness = new Thickness(1);
			border.Padding = new Thickness(10);
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			Left = SystemParameters.WorkArea.Right - ActualWidth;
			Top = SystemParameters.WorkArea.Bottom - ActualHeight;
			NotificationViewModel.ShowNotificationAnimation((Border) Content, _duration);
			_closeTimer.Start();
		}

		private void OnCloseTimerTick(object sender, EventArgs e)
		{
			_closeTimer.Stop();
			var closeButton = (Button) FindName("CloseButton");
			closeButton.Command.Execute(closeButton.CommandParameter);
		}

		/// <summary>
		/// Keeps the notification open and fully visible.
		/// </summary>
		protected void DefaultNotification_OnMouseEnter(object sender, MouseEventArgs e)
		{
			_closeTimer.Stop();
			((Border) Content).BeginAnimation(OpacityProperty, null);
		}

		private void OnClosed(object sender, EventArgs e)
		{
			_closeTimer.Stop();
			_notificationManager.NotificationClosed();
		}
	}
}
