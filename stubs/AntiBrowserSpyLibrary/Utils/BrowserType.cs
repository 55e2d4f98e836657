// Stand-in for AntiBrowserSpyLibrary, which can't be had: the browsers.
namespace AntiBrowserSpyLibrary.Utils
{
	public enum BrowserType
	{
		GoogleChrome,
		MicrosoftEdge
	}
}
