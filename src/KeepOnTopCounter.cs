/*
 * Provides three small pieces: a plain holder for rank numbers, a process-wide gate that admits
 * one caller per 1.5-second window, and a row view model that reads its title and value through
 * delegates and re-announces them when the localizer changes.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

public sealed class RankInfo
{
    private long _position;

    private long _total;
    private long _percentile;

    public RankInfo()
    {
    }

    public long GetPosition()
    {
        return _position;
    }

    public void SetPosition(long num)
    {
        _position = num;
    }
    public long GetTotal()
    {
        return _total;
    }
    public void SetTotal(long num)
    {
        _total = num;
    }

    public long GetPercentile()
    {
        return _percentile;
    }

    public void SetPercentile(long num)
    {
        _percentile = num;
    }
}

public static class CooldownGate
{
    private static bool _isRunning;
    private static readonly TimeSpan _cooldownSpan = TimeSpan.FromMilliseconds(1500.0);

    /// <summary>
    /// Returns true once, then false until the delay continuation clears the flag; for example, a
    /// call at 0 ms gets true, one at 1000 ms gets false, and one after about 1500 ms gets true
    /// again.
    /// </summary>
    public static bool TryAcquire()
    {
        if (_isRunning)
        {
            return false;
        }

        _isRunning = true;
        Task.Delay(_cooldownSpan).ContinueWith(_ => _isRunning = false);
        return true;
    }
}

public sealed class ValueRowViewModel : NotifyPropertyChangedBase, ITitledValue
{
    private readonly ILocalizer _localizer;

    private Func<string> _title;

    private Func<string> _value;

    public ValueRowViewModel(ILocalizer localizer)
    {
        _localizer = localizer;
    }

    /// <summary>
    /// Update must run before Title or Value is read, because both delegates are null until it sets
    /// them.
    /// </summary>
    public string Title => _title();

    public string Value => _value();

    public void Update(Func<string> title, Func<string> value)
    {
        _title = title;
        _value = value;

        _localizer.PropertyChanged += OnLocalizerChange;
    }

    private void OnLocalizerChange(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(StringResolver.ResolveString(-406633356));
    }
}
