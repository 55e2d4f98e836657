// Stand-in for AntiBrowserSpyLibrary, which can't be had: the kinds of Google software.
namespace AntiBrowserSpyLibrary
{
	public enum GoogleType
	{
		ChromeBrowser
	}
}
