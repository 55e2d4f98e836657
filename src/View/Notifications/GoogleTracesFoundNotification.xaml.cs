/*
 * Window that NotificationManager opens for a GoogleTracesFoundNotificationViewModel.
 */
using GRadar.Model;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Interaction logic for GoogleTracesFoundNotification.xaml
	/// </summary>
	public partial class GoogleTracesFoundNotification : BaseNotificationWindow
	{
		public GoogleTracesFoundNotification(NotificationManager notificationManager, int duration) : base(notificationManager, duration)
		{
			// The loaded content must be a Border holding a button named CloseButton, which the
			// base class needs.
			InitializeComponent();
		}
	}
}
