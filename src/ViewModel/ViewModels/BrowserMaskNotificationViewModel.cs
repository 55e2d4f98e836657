/*
 * View model for the notice shown after a browser was masked, with a "do not show again" box that
 * starts ticked when the show-notification setting is off.
 */
using System.Windows.Input;
using AbCommons.Commands;
using AntiBrowserSpyLibrary.Utils;

namespace GRadar.ViewModel.ViewModels
{
	public class BrowserMaskNotificationViewModel : NotificationViewModel
	{
		private bool _doNotShowAgain;

		public bool DoNotShowAgain
		{
			get { return _doNotShowAgain; }
			set { SetProperty(ref _doNotShowAgain, value); }
		}

		public ICommand CustomCloseCommand { get; set; }

		public BrowserMaskNotificationViewModel(BrowserType browserType, int duration = 5) : base()
		{
			Duration = duration;
			InitCommands();
			DoNotShowAgain = !App.GRadarSettings.BrowserMaskShowNotification;
		}

		private void InitCommands()
		{
			CustomCloseCommand = new RelayCommand(CustomClose);
		}

		private void CustomClose(object obj)
		{
			App.GRadarBaseViewModel.GoogleTracesFinishedDialogShown = false;

			// A ticked box turns the setting off, but an unticked box never turns it back on; the
			// close also clears the base view model's traces-finished flag first.
			if (DoNotShowAgain)
			{
				App.GRadarSettings.BrowserMaskShowNotification = false;
			}

			CloseNotificationCommand.Execute(obj);
		}
	}
}
