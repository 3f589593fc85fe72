/// <summary>
/// Supplies fixed layout widths: the chart is the 500 base plus 70, which is 570; the expanded
/// panel adds 150 more, giving 720; the panel is 920; and unlimited is positive infinity.
/// </summary>
public static class LayoutWidths
{
    private static double BaseChartWidth()
    {
        return 500d;
    }

    public static double ChartWidth()
    {
        return BaseChartWidth() + 70d;
    }

    public static double PanelWidth()
    {
        return 920d;
    }

    public static double ExpandedPanelWidth()
    {
        return BaseChartWidth() + 70d + 150d;
    }

    public static double UnlimitedWidth()
    {
        return double.PositiveInfinity;
    }
}
