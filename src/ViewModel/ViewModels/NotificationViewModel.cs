using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AbCommons.Commands;
using AbCommons.ViewModels;

namespace GRadar.ViewModel.ViewModels
{
	/// <summary>
	/// Base for all notification view models. It holds the title, the message and the display time,
	/// and raises ClosingRequest so the owning window closes.
	/// </summary>
	public class NotificationViewModel : BaseViewModel
	{
		/// <summary>
		/// The title.
		/// </summary>
		private string _title;

		/// <summary>
		/// The message.
		/// </summary>
		private string _message;

		/// <summary>
		/// The time it takes until the notification is closed automatically.
		/// </summary>
		private int _duration;

		/// <summary>
		/// Flag, if this notification is shown.
		/// </summary>
		private bool _isLoaded;

		/// <summary>
		/// Event occurs when the window should be informed to be closed.
		/// </summary>
		public event EventHandler ClosingRequest;

		/// <summary>
		/// The title.
		/// </summary>
		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
				this.InvokePropertyChanged(nameof(Title));
			}
		}

		/// <summary>
		/// The message.
		/// </summary>
		public string Message
		{
			get
			{
				return this._message;
			}
			set
			{
				this._message = value;
				this.InvokePropertyChanged(nameof(Message));
			}
		}

		/// <summary>
		/// The time it takes until the notification is closed automatically.
		/// </summary>
		public int Duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				this._duration = value;
				this.InvokePropertyChanged(nameof(Duration));
			}
		}

		/// <summary>
		/// Flag, if this notification is shown.
		/// </summary>
		public bool IsLoaded
		{
			get
			{
				return this._isLoaded;
			}
			set
			{
				this._isLoaded = value;
				this.InvokePropertyChanged(nameof(IsLoaded));
			}
		}

		/// <summary>
		/// The command to close the notification.
		/// </summary>
		public ICommand CloseNotificationCommand { get; set; }

		/// <summary>
		/// Init the view model.
		/// </summary>
		/// <param name="duration"></param>
		public NotificationViewModel(int duration = 5)
		{
			Duration = duration;
			InitCommands();
		}

		/// <summary>
		/// Init the commands.
		/// </summary>
		private void InitCommands()
		{
			CloseNotificationCommand = new RelayCommand(CloseNotification);
		}

		/// <summary>
		/// Close the notification
		/// </summary>
		/// <param name="obj">The object parameter (not used).</param>
		private void CloseNotification(object obj)
		{
			// Nothing happens if no window has subscribed to ClosingRequest.
			ClosingRequest?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Animation that is shown when the notification is shown.
		/// </summary>
		public static void ShowNotificationAnimation(Border border, int duration)
		{
			var transform = new ScaleTransform();
			// Each call replaces any earlier render transform on the border with a new one.
			border.RenderTransform = transform;

			// Y scale grows from 0 to 1 over half a second, so the border unfolds vertically.
			var scaleAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(500));
			transform.BeginAnimation(ScaleTransform.ScaleYProperty, scaleAnimation);

			var opacityAnimation = new DoubleAnimationUsingKeyFrames();

			// Opacity stays at 1 until duration seconds and then fades to 0 over two more seconds.
			// With duration 5 it is fully visible until 5 s and invisible at 7 s.
			SplineDoubleKeyFrame keyFrame1 = new SplineDoubleKeyFrame(
				1,
				KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, duration))
			);

			SplineDoubleKeyFrame keyFrame2 = new SplineDoubleKeyFrame(
				0,
				KeyTime.FromTimeSpan(new TimeSpan(0, 0, 0, duration + 2))
			);

			opacityAnimation.KeyFrames.Add(keyFrame1);
			opacityAnimation.KeyFrames.Add(keyFrame2);
			border.BeginAnimation(UIElement.OpacityProperty, opacityAnimation);
		}
	}
}
