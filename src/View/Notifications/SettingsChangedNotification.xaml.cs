/*
 * Window that NotificationManager opens for a SettingsChangedNotificationViewModel.
 */
using GRadar.Model;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Interaction logic for SettingsChangedNotification.xaml
	/// </summary>
	public partial class SettingsChangedNotification : BaseNotificationWindow
	{
		public SettingsChangedNotification(NotificationManager notificationManager, int duration) : base(notificationManager, duration)
		{
			// The base class casts the loaded content to Border and executes its CloseButton's
			// command on timeout.
			InitializeComponent();
		}
	}
}
