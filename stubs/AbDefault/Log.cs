// Stand-in for the AbDefault library, which can't be had: the log, written to the trace.
using System;
using System.Diagnostics;

namespace AbDefault
{
	/// <summary>
	/// Writes errors to the trace.
	/// </summary>
	public class Log
	{
		public void Error(string message, Exception exception)
		{
			Trace.TraceError(message + ": " + exception);
		}
	}
}
