/*
 * Runs a fixed-length wait. Start resets the remaining seconds to MaxElapsedSeconds, sets the
 * color to red and starts a one-second DispatcherTimer whose ticks count down. When the count
 * reaches zero, the tick handler switches the color to green, stops the timer and the animation,
 * and sets IsWaitingDone. Setting IsWaitingDone flips the two Visibility properties, so the view
 * swaps its waiting and done content. The labels are localized lookups, and they are re-read
 * whenever the localizer raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

public sealed class CountdownViewModel : ViewModelBase, IWaitingViewModel, INotifyPropertyChanged
{
    private bool              _isWaitingDone;
    private DispatcherTimer   _timer;
    private double            _timerElapsedSeconds;
    private int               _waitingSeconds;
    private Color             _currentColor;
    private SolidColorBrush   _currentColorBrush;
    private bool              _isWaitingAnimated;
    private readonly ILocalizationService _localizer;

    private ICommand _openBrowserCommand;

    public CountdownViewModel(ILocalizationService localizer)
    {
        _localizer = localizer;
        
        // This is the default countdown length. Start copies it into RemainingSeconds, so with 10
        // the done state arrives on the tenth tick, about ten seconds after Start.
        MaxElapsedSeconds = 10;
        OpenBrowserCommand = new RelayCommand(a => System.Diagnostics.Process.Start(ResourceStrings.GetString(1375866339)));

        IsWaitingAnimated = false;

        _localizer.PropertyChanged += LocalizerOnPropertyChanged;
    }

    public string TitleLabel => _localizer[ResourceStrings.GetString(1375867465)];
    public string SupportLabel => _localizer[ResourceStrings.GetString(1375867518)];
    public string Text1 => _localizer[ResourceStrings.GetString(1375867542)];
    public string Text2 => _localizer[ResourceStrings.GetString(1375867429)];
    public string Text3 => _localizer[ResourceStrings.GetString(1375867479)];

    /// <summary>
    /// Holds the seconds still left. Start resets it and the tick handler lowers it by one per
    /// tick.
    /// </summary>
    public double RemainingSeconds
    {
        get => _timerElapsedSeconds;
        set => RaiseAndSetIfChanged(ref _timerElapsedSeconds, value);
    }

    public int MaxElapsedSeconds
    {
        get => _waitingSeconds;
        set => RaiseAndSetIfChanged(ref _waitingSeconds, value);
    }

    public Color CurrentColor
    {
        get => _currentColor;
        private set
        {
            // The brush is rebuilt only when the color actually changes, so setting the same color
            // again creates no new brush.
            if (!RaiseAndSetIfChanged(ref _currentColor, value)) return;
            CurrentColorBrush = new SolidColorBrush(_currentColor);
        }
    }

    public SolidColorBrush CurrentColorBrush
    {
        get => _currentColorBrush;
        private set => RaiseAndSetIfChanged(ref _currentColorBrush, value);
    }

    public bool IsWaitingDone
    {
        get => _isWaitingDone;
        // The names of the two Visibility properties computed from this flag are passed along with
        // it, so their bindings can follow the flag.
        set => RaiseAndSetIfChanged(ref _isWaitingDone, value, new[] { nameof(IsWaitingVisible), nameof(IsDoneWaitingVisible) });
    }

    public bool IsWaitingAnimated
    {
        get => _isWaitingAnimated;
        set => RaiseAndSetIfChanged(ref _isWaitingAnimated, value);
    }

    public ICommand OpenBrowserCommand
    {
        get => _openBrowserCommand;
        private set => _openBrowserCommand = value;
    }

    public Visibility IsDoneWaitingVisible => !_isWaitingDone ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsWaitingVisible => !_isWaitingDone ? Visibility.Visible : Visibility.Collapsed;

    public void Start()
    {
        RemainingSeconds = MaxElapsedSeconds;
        IsWaitingDone = false;
        CurrentColor = Colors.Red;

        // DispatcherTimer raises Tick on the dispatcher thread, so the handler can set bound
        // properties without marshalling.
        _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1000) };
        _timer.Tick += TimerOnTick;
        _timer.IsEnabled = true;

        IsWaitingAnimated = true;
    }

    private void TimerOnTick(object sender, EventArgs eventArgs)
    {
        // The count moves in whole seconds: starting from 10 it runs 9, 8, and on down to 0, and
        // the tick that reaches 0 ends the wait.
        RemainingSeconds -= 1;

        if (RemainingSeconds > 0) return;

        // The color is set first, then the timer and animation are turned off, and IsWaitingDone
        // is set last, after the green color is already in place.
        CurrentColor = Color.FromRgb(100, 221, 23);
        _timer.IsEnabled = false;
        IsWaitingAnimated = false;
        IsWaitingDone = true;
    }
    
    private void LocalizerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged(string.Empty);
    }
}
