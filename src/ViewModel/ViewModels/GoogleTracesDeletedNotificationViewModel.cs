using System.Windows.Input;
using AbCommons.Commands;
using GRadar.Model;
using GRadar.Model.Delegates;

namespace GRadar.ViewModel.ViewModels
{
	public class GoogleTracesDeletedNotificationViewModel : NotificationViewModel
	{
		public static event IconStateDelegate IconStateChanged;
		private bool _doNotShowAgain;

		/// <summary>
		/// Do not show again checkbox bound.
		/// </summary>
		public bool DoNotShowAgain
		{
			get { return _doNotShowAgain; }
			set { SetProperty(ref _doNotShowAgain, value); }
		}

		/// <summary>
		/// Custom close notification command.
		/// </summary>
		public ICommand CustomCloseCommand { get; set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public GoogleTracesDeletedNotificationViewModel(int duration = 5) : base()
		{
			// Sets the icon back to Default when the notification is built. The event is static,
			// so subscribers need no instance.
			IconStateChanged?.Invoke(this, Model.IconState.Default);
			Duration = duration;
			InitCommands();
			// The checkbox shows the stored setting inverted.
			DoNotShowAgain = !App.GRadarSettings.GoogleTracesShowCleaningNotification;
		}

		/// <summary>
		/// Init all commands needed.
		/// </summary>
		private void InitCommands()
		{
			CustomCloseCommand = new RelayCommand(CustomClose);
		}

		/// <summary>
		/// Custom close notification command.
		/// </summary>
		/// <param name="obj"></param>
		private void CustomClose(object obj)
		{
			// While this flag is true, OnCleanFinished returns early, so clearing it lets later
			// cleanings notify again.
			App.GRadarBaseViewModel.GoogleTracesFinishedDialogShown = false;

			if (DoNotShowAgain)
			{
				App.GRadarSettings.GoogleTracesShowCleaningNotification = false;
			}

			CloseNotificationCommand.Execute(obj);
		}
	}
}
