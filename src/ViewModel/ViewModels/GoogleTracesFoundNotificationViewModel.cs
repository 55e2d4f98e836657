/*
 * View model for the prompt shown when Google traces are found, letting the user delete or keep
 * them and optionally remember that choice. The choice is stored as an integer setting: 1 means
 * delete, 2 means keep, 0 means ask again, and remembering a choice also turns off the
 * cleaning-permission prompt. Both choices end in CustomClose, which clears the base view model's
 * dialog-visible flag so a later check can open this prompt again.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using GRadar.Model;
using GRadar.Model.Delegates;

namespace GRadar.ViewModel.ViewModels
{
	public class GoogleTracesFoundNotificationViewModel : NotificationViewModel
	{
		public static event IconStateDelegate IconStateChanged;
		private bool _performLastAction;

		public bool PerformLastAction
		{
			get { return _performLastAction; }
			set { SetProperty(ref _performLastAction, value); }
		}

		public ICommand DeleteCommand { get; set; }
		public ICommand DoNotDeleteCommand { get; set; }
		public ICommand CustomCloseCommand { get; set; }

		public GoogleTracesFoundNotificationViewModel(int duration = 5) : base()
		{
			Duration = duration;
			InitCommands();
			// Either stored action, 1 or 2, pre-ticks the remember box.
			PerformLastAction = App.GRadarSettings.GoogleTracesPerformLastAction > 0;
			IconStateChanged?.Invoke(this, Model.IconState.Warning);
		}

		private void InitCommands()
		{
			DeleteCommand = new RelayCommand(Delete);
			DoNotDeleteCommand = new RelayCommand(DoNotDelete);
			CustomCloseCommand = new RelayCommand(CustomClose);
		}

		private void Delete(object obj)
		{
			App.GRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 1 : 0;
			if (PerformLastAction)
			{
				App.GRadarSettings.GoogleTracesAskForCleaningPermission = false;
			}

			IconStateChanged?.Invoke(this, Model.IconState.Working);

			// Cleaning runs on a worker task, so the prompt closes without waiting for it to
			// finish.
			Task.Factory.StartNew(() => { App.GRadarBaseViewModel.CleanTraces(); });
			
			CustomClose(null);
		}

		private void DoNotDelete(object obj)
		{
			App.GRadarSettings.GoogleTracesPerformLastAction = PerformLastAction ? 2 : 0;
			
			if (PerformLastAction)
			{
				App.GRadarSettings.GoogleTracesAskForCleaningPermission = false;
			}

			CustomClose(null);
		}

		private void CustomClose(object obj)
		{
			App.GRadarBaseViewModel.GoogleTracesDialogVisible = false;

			CloseNotificationCommand.Execute(obj);
		}
	}
}
