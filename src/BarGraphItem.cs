/*
 * Holds one bar of a graph: titles, an integer value, a type, tooltips and a private extra-data
 * string reached only through GetExtraData and SetExtraData.
 */
using System.Collections.Generic;
using GarteVio.Data.Benchmark;
using GarteVio.Data.Benchmark.Upload;

public sealed class BarGraphItem
{
    private string _extraData;

    public BarGraphItem()
    {
        // Starts empty, not null, so callers can add tooltips directly.
        ToolTips = new List<BarGraphItemToolTip>();
    }

    public string Title { get; set; }

    public string SubTitle { get; set; }

    public List<BarGraphItemToolTip> ToolTips { get; set; }

    public int Value { get; set; }

    public BarGraphItemType Type { get; set; }

    public string GetExtraData()
    {
        return _extraData;
    }

    public void SetExtraData(string extraData)
    {
        _extraData = extraData;
    }
}
