// Stand-in for AntiBrowserSpyLibrary, which can't be had: the kinds of browser traces.
namespace AntiBrowserSpyLibrary
{
	public enum BrowserCleaningType
	{
		NetworkPrediction,
		Metrics,
		DownloadAppCache,
		TrustToken,
		ReportIds,
		EdgeNetworkPrediction,
		EdgeMetrics
	}
}
