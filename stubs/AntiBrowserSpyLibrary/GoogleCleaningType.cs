// Stand-in for AntiBrowserSpyLibrary, which can't be had: the kinds of Google traces.
namespace AntiBrowserSpyLibrary
{
	public enum GoogleCleaningType
	{
		GoogleMetrics,
		GoogleCertificateRevocationLogs
	}
}
