// Stand-in for the AbDefault library, which can't be had: translations from the application's resources.
using System.Windows;

namespace AbDefault
{
	/// <summary>
	/// Looks up translations among the application's string resources.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Returns the string resource of the given key, else null.
		/// </summary>
		public string GetTranslation(string key)
		{
			return Application.Current?.TryFindResource(key) as string;
		}
	}
}
