/*
 * Runs a countdown before a done state is shown. Start sets RemainingSeconds to MaxElapsedSeconds,
 * sets the color to red and starts a one-second DispatcherTimer. Each tick subtracts one. When the
 * count reaches zero or below, the tick sets the done color, stops the timer, ends the animation
 * and sets IsWaitingDone, which flips the two visibility properties. Localizer changes refresh all
 * labels.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

public sealed class WaitingViewModel : NotifyPropertyChangedBase, IWaitingViewModel
{
    private bool _isWaitingDone;
    private DispatcherTimer _timer;
    private double _remainingSeconds;
    private int _maxElapsedSeconds;
    private Color _currentColor;
    private SolidColorBrush _currentColorBrush;
    private bool _isWaitingAnimated;
    private readonly ILocalizer _translator;

    public WaitingViewModel(ILocalizer translator)
    {
        _translator = translator;
        // With the default of 10, Start reaches the done state on the tenth tick, about ten
        // seconds later.
        MaxElapsedSeconds = 10;
        OpenBrowserCommand = new RelayCommand(parameter => Process.Start(StringResolver.ResolveString(-406625476)));
        IsWaitingAnimated = false;
        _translator.PropertyChanged += (sender, e) => RaisePropertyChanged2(string.Empty);
    }

    public string TitleLabel => _translator[StringResolver.ResolveString(-406618970)];
    public string SupportLabel => _translator[StringResolver.ResolveString(-406618957)];
    public string Text1 => _translator[StringResolver.ResolveString(-406618933)];
    public string Text2 => _translator[StringResolver.ResolveString(-406625414)];
    public string Text3 => _translator[StringResolver.ResolveString(-406619000)];

    public double RemainingSeconds
    {
        get => _remainingSeconds;
        set => SetStruct(ref _remainingSeconds, value, null, nameof(RemainingSeconds));
    }

    public int MaxElapsedSeconds
    {
        get => _maxElapsedSeconds;
        set => SetStruct(ref _maxElapsedSeconds, value, null, nameof(MaxElapsedSeconds));
    }

    public Color CurrentColor
    {
        get => _currentColor;
        private set
        {
            if (!SetStruct(ref _currentColor, value, null, nameof(CurrentColor)))
                return;

            // A new brush is made only when the color actually changes, because SetStruct returns
            // false for an equal value.
            CurrentColorBrush = new SolidColorBrush(_currentColor);
        }
    }

    public SolidColorBrush CurrentColorBrush
    {
        get => _currentColorBrush;
        private set => SetReference(ref _currentColorBrush, value, null, nameof(CurrentColorBrush));
    }

    public bool IsWaitingDone
    {
        get => _isWaitingDone;
        // Two more property names are passed for notification along with IsWaitingDone.
        set => SetStruct(ref _isWaitingDone, value, new[] { StringResolver.ResolveString(-406619073), StringResolver.ResolveString(-406619054) }, nameof(IsWaitingDone));
    }

    public bool IsWaitingAnimated
    {
        get => _isWaitingAnimated;
        set => SetStruct(ref _isWaitingAnimated, value, null, nameof(IsWaitingAnimated));
    }

    public ICommand OpenBrowserCommand { get; private set; }

    public Visibility IsDoneWaitingVisible => _isWaitingDone ? Visibility.Visible : Visibility.Collapsed;

    public Visibility IsWaitingVisible => _isWaitingDone ? Visibility.Collapsed : Visibility.Visible;

    public void Start()
    {
        RemainingSeconds = MaxElapsedSeconds;
        IsWaitingDone = false;
        CurrentColor = Colors.Red;
        // DispatcherTimer raises Tick on the dispatcher thread, so the handler can set bound
        // properties directly.
        _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1000) };
        _timer.Tick += Timer_Tick;
        _timer.IsEnabled = true;
        IsWaitingAnimated = true;
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        RemainingSeconds -= 1;

        // Example: with MaxElapsedSeconds at 0, the first tick takes the count to -1 and finishes
        // at once.
        if (RemainingSeconds > 0)
            return;

        CurrentColor = Color.FromRgb(100, 221, 23);
        // Disabling the timer stops further ticks, so RemainingSeconds stays at its last value.
        _timer.IsEnabled = false;
        IsWaitingAnimated = false;
        IsWaitingDone = true;
    }
}
