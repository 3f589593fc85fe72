using System;

namespace GarteVio.Extensions.Statistic;

/// <summary>
/// Minimum ("current"), maximum ("best") and average ("total") of a recorded series, shown through
/// the series' unit formatter.
/// </summary>
public sealed class RankValues
{
    private double current;
    private double best;
    private double total;
    private Func<double, string> formatter = value => value.ToString();

    public void SetCurrent(double value) => current = value;

    public void SetBest(double value) => best = value;

    public void SetTotal(double value) => total = value;

    public void SetFormatter(Func<double, string> value) => formatter = value;

    public double GetBest() => best;

    public string GetCurrentText() => formatter(current);

    public string GetBestText() => formatter(best);

    public string GetTotalText() => formatter(total);
}
