/*
 * Holds the two pane sizes of a splitter as strings and exposes them as WPF GridLength values
 * through a GridLengthConverter. Each string setter raises its own notifications plus one shared
 * name. Each GridLength setter writes back through the string, so new GridLength(2,
 * GridUnitType.Star) is stored as "2*".
 */
using System.ComponentModel;
using System.Windows;

public sealed class GridSplitViewModel : NotifyPropertyChangedBase, ISplitterViewModel, INotifyPropertyChanged
{
    private string _firstSize;
    private string _secondSize;
    private readonly GridLengthConverter _gridLengthConverter;
    public GridSplitViewModel()
    {
        FirstSize = StringResolver.ResolveString(-406619280);
        SecondSize = StringResolver.ResolveString(-406619280);
        _gridLengthConverter = new GridLengthConverter();
    }
    public string FirstSize
    {
        get => _firstSize;
        set
        {
            _firstSize = value;
            // Both the string and its GridLength form are re-announced, since the GridLength
            // getter reads the string.
            RaisePropertyChanged2(StringResolver.ResolveString(-406619271));
            RaisePropertyChanged2(StringResolver.ResolveString(-406619295));
        }
    }

    public GridLength FirstGridSize
    {
        get
        {
            // A conversion that does not yield a GridLength falls back to one star.
            if (_gridLengthConverter.ConvertFromString(FirstSize) is GridLength gridSize)
            {
                return gridSize;
            }
            return new GridLength(1, GridUnitType.Star);
        }
        set => FirstSize = (string)_gridLengthConverter.ConvertToString(value);
    }

    public string SecondSize
    {
        get => _secondSize;
        set
        {
            _secondSize = value;
            RaisePropertyChanged2(StringResolver.ResolveString(-406621047));
            RaisePropertyChanged2(StringResolver.ResolveString(-406619295));
        }
    }

    public GridLength SecondGridSize
    {
        get
        {
            if (_gridLengthConverter.ConvertFromString(SecondSize) is GridLength gridSize)
            {
                return gridSize;
            }
            return new GridLength(1, GridUnitType.Star);
        }
        set => SecondSize = (string)_gridLengthConverter.ConvertToString(value);
    }
}
