// Stand-in for the AbDefault library, which can't be had: the application base class.
using System.Windows;

namespace AbDefault
{
	/// <summary>
	/// Base of the application, with its log and its translations.
	/// </summary>
	public abstract class AbstractApplication : Application
	{
		/// <summary>
		/// The log of the application.
		/// </summary>
		public static Log Log { get; } = new Log();

		/// <summary>
		/// The translations of the application.
		/// </summary>
		public static Language Language { get; } = new Language();
	}
}
