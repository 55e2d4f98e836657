// Stand-in for AntiBrowserSpyLibrary, which can't be had: finds and deletes the Google traces,
// which here are the files in the folder GoogleTraces under the user's temp folder. The ignore
// and force-kill lists are taken but not used: the stand-in has nothing to ignore or to kill.
using System;
using System.Collections.Generic;
using System.IO;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Manager
{
	public class GoogleTracesManager
	{
		private static readonly string _tracesFolder = Path.Combine(Path.GetTempPath(), "GoogleTraces");

		/// <summary>
		/// Raised after a check, with whether any trace is there.
		/// </summary>
		public event EventHandler<bool> CheckFinished;

		/// <summary>
		/// Raised after the traces were deleted.
		/// </summary>
		public event EventHandler<bool> CleanFinished;

		public GoogleTracesManager(Dictionary<GoogleType, List<GoogleCleaningType>> ignoreList,
			Dictionary<BrowserType, List<BrowserCleaningType>> forceKillProcess)
		{
		}

		public void CheckGoogleTracesExist()
		{
			CheckFinished?.Invoke(this, Directory.Exists(_tracesFolder) && Directory.GetFiles(_tracesFolder).Length > 0);
		}

		public void CleanData()
		{
			if (Directory.Exists(_tracesFolder))
			{
				foreach (var file in Directory.GetFiles(_tracesFolder))
				{
					File.Delete(file);
				}
			}

			CleanFinished?.Invoke(this, true);
		}
	}
}
