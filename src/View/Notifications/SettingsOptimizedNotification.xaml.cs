/*
 * Code-behind for the notification window that reports optimized settings; it loads its XAML and
 * passes the manager and display duration on to the base window, whose mouse-enter handler it
 * calls directly.
 */
using GRadar.Model;

namespace GRadar.View.Notifications
{
	/// <summary>
	/// Interaction logic for SettingsOptimizedNotification.xaml
	/// </summary>
	public partial class SettingsOptimizedNotification : BaseNotificationWindow
	{
		public SettingsOptimizedNotification(NotificationManager notificationManager, int duration) : base(notificationManager, duration)
		{
			InitializeComponent();
		}

		private void DefaultNotification_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			base.DefaultNotification_OnMouseEnter(sender, e);
		}
	}
}
