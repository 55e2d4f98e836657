/*
 * Window that NotificationManager opens for a GoogleTracesDeletedNotificationViewModel.
 */
using GRadar.Model;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Interaction logic for GoogleTracesDeletedNotification.xaml
	/// </summary>
	public partial class GoogleTracesDeletedNotification : BaseNotificationWindow
	{
		public GoogleTracesDeletedNotification(NotificationManager notificationManager, int duration) : base(notificationManager, duration)
		{
			// The base class casts the loaded content to Border and uses its CloseButton when the
			// timer closes it.
			InitializeComponent();
		}
	}
}
