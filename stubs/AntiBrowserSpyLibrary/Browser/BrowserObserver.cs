// Stand-in for AntiBrowserSpyLibrary, which can't be had: holds the browsers that are watched.
using System.Collections.Generic;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Browser
{
	public class BrowserObserver
	{
		/// <summary>
		/// The watched browsers.
		/// </summary>
		public List<BrowserType> Browsers { get; }

		public BrowserObserver(List<BrowserType> browsers, int interval)
		{
			Browsers = browsers;
		}
	}
}
