/// <summary>
/// The views that LineStatsForm can show in its main panel.
/// </summary>
public enum ViewMode
{
    Chart,
    LineStats,
    MessageLog
}
