using System;
using System.Diagnostics;
using Timer = System.Windows.Forms.Timer;

namespace GRadar.Model
{
	/// <summary>
	/// Watches the Google Chrome processes and tells when the last one has closed.
	/// </summary>
	public class ProcessObserver
	{
		private readonly Timer _timer = new Timer {Interval = 1000};
		private bool _chromeRunning;

		/// <summary>
		/// Occurs when the last Google Chrome process has closed.
		/// </summary>
		public event EventHandler ProcessClosed;

		/// <summary>
		/// While true, the Google Chrome processes are looked at every second.
		/// </summary>
		public bool Active { get; set; }

		public ProcessObserver()
		{
			_timer.Tick += OnTick;
			_timer.Start();
		}

		private void OnTick(object sender, EventArgs e)
		{
			if (!Active)
			{
				return;
			}

			bool chromeRunning = Process.GetProcessesByName("chrome").Length > 0;
			if (_chromeRunning && !chromeRunning)
			{
				ProcessClosed?.Invoke(this, EventArgs.Empty);
			}

			_chromeRunning = chromeRunning;
		}

		/// <summary>
		/// Tells whether GoogleClean, the program that changes the settings, is running.
		/// </summary>
		public bool IsGoogleCleanActive()
		{
			return Process.GetProcessesByName("GoogleClean").Length > 0;
		}
	}
}
