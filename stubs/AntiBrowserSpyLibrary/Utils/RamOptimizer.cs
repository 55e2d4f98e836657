// Stand-in for AntiBrowserSpyLibrary, which can't be had: frees memory.
using System;

namespace AntiBrowserSpyLibrary.Utils
{
	public static class RamOptimizer
	{
		/// <summary>
		/// Frees the memory this process no longer uses, by a full garbage collection.
		/// </summary>
		public static void OptimizeRamUsage()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
	}
}
