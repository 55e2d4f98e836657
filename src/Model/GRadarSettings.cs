using Microsoft.Win32;

namespace GRadar.Model
{
	/// <summary>
	/// The settings, kept under one registry key of the current user. Another program changes
	/// them while this one runs, so each get reads the key and each set writes it.
	/// </summary>
	public class GRadarSettings
	{
		private const string KeyPath = @"Software\GRadar";

		public bool GoogleTracesEnabled
		{
			get { return ReadFlag(nameof(GoogleTracesEnabled), true); }
			set { WriteFlag(nameof(GoogleTracesEnabled), value); }
		}

		/// <summary>
		/// Seconds between two checks for traces.
		/// </summary>
		public int GoogleTracesInterval
		{
			get { return Read(nameof(GoogleTracesInterval), 30); }
			set { Write(nameof(GoogleTracesInterval), value); }
		}

		public bool GoogleTracesAskForCleaningPermission
		{
			get { return ReadFlag(nameof(GoogleTracesAskForCleaningPermission), true); }
			set { WriteFlag(nameof(GoogleTracesAskForCleaningPermission), value); }
		}

		/// <summary>
		/// The remembered action: 0 none, 1 delete, 2 keep.
		/// </summary>
		public int GoogleTracesPerformLastAction
		{
			get { return Read(nameof(GoogleTracesPerformLastAction), 0); }
			set { Write(nameof(GoogleTracesPerformLastAction), value); }
		}

		public bool GoogleTracesShowCleaningNotification
		{
			get { return ReadFlag(nameof(GoogleTracesShowCleaningNotification), true); }
			set { WriteFlag(nameof(GoogleTracesShowCleaningNotification), value); }
		}

		public bool BrowserMaskEnabled
		{
			get { return ReadFlag(nameof(BrowserMaskEnabled), true); }
			set { WriteFlag(nameof(BrowserMaskEnabled), value); }
		}

		public bool BrowserMaskShowNotification
		{
			get { return ReadFlag(nameof(BrowserMaskShowNotification), true); }
			set { WriteFlag(nameof(BrowserMaskShowNotification), value); }
		}

		public bool BrowserCheckEnabled
		{
			get { return ReadFlag(nameof(BrowserCheckEnabled), true); }
			set { WriteFlag(nameof(BrowserCheckEnabled), value); }
		}

		public bool BrowserCheckOptimizeAutomatically
		{
			get { return ReadFlag(nameof(BrowserCheckOptimizeAutomatically), false); }
			set { WriteFlag(nameof(BrowserCheckOptimizeAutomatically), value); }
		}

		public bool BrowserCheckShowOptimizedNotification
		{
			get { return ReadFlag(nameof(BrowserCheckShowOptimizedNotification), true); }
			set { WriteFlag(nameof(BrowserCheckShowOptimizedNotification), value); }
		}

		private static bool ReadFlag(string name, bool defaultValue)
		{
			return Read(name, defaultValue ? 1 : 0) != 0;
		}

		private static void WriteFlag(string name, bool value)
		{
			Write(name, value ? 1 : 0);
		}

		/// <summary>
		/// Reads the value of the given name, else the default.
		/// </summary>
		private static int Read(string name, int defaultValue)
		{
			using (var key = Registry.CurrentUser.OpenSubKey(KeyPath))
			{
				return key?.GetValue(name) as int? ?? defaultValue;
			}
		}

		private static void Write(string name, int value)
		{
			using (var key = Registry.CurrentUser.CreateSubKey(KeyPath))
			{
				key.SetValue(name, value, RegistryValueKind.DWord);
			}
		}
	}
}
