// Stand-in for AntiBrowserSpyLibrary, which can't be had: a profile of a browser.
using System.Collections.Generic;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;

namespace AntiBrowserSpyLibrary.Models
{
	public class BrowserProfile
	{
		public BrowserType BrowserType { get; set; }

		public List<BrowserSetting> Settings { get; set; }
	}
}
