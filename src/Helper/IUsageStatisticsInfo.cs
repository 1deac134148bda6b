namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Provides an identifier used for usage statistics.
    /// </summary>
    public interface IUsageStatisticsInfo
    {
        string UsageStatisticsId { get; }
    }
}
