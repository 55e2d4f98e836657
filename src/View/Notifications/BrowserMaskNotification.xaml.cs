/*
 * Window that NotificationManager opens for a BrowserMaskNotificationViewModel.
 */
using GRadar.Model;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Interaction logic for BrowserMaskNotification.xaml
	/// </summary>
	public partial class BrowserMaskNotification : BaseNotificationWindow
	{
		public BrowserMaskNotification(NotificationManager notificationManager, int duration) : base(notificationManager, duration)
		{
			// The loaded content must be a Border with a button named CloseButton, or the base
			// class fails.
			InitializeComponent();
		}
	}
}
