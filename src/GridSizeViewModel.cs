/*
 * Keeps two splitter sizes as strings and also exposes each one as a WPF GridLength, converting
 * through one shared GridLengthConverter. Setting a GridLength stores its string form through the
 * matching string setter. That setter raises two change notifications, so bindings to either form
 * refresh.
 */
using System.Windows;

public sealed class GridSizeViewModel : ViewModelBase, ISplitterViewModel
{
	private string firstSize;

	private string secondSize;

	private readonly GridLengthConverter gridLengthConverter;

	public string FirstSize
	{
		get
		{
			return firstSize;
		}
		set
		{
			firstSize = value;
			RaisePropertyChanged(ResourceStrings.GetString(1375869528));
			RaisePropertyChanged(ResourceStrings.GetString(1375869472));
		}
	}

	public GridLength FirstGridSize
	{
		get
		{
			if (gridLengthConverter.ConvertFromString(FirstSize) is GridLength result)
			{
				return result;
			}
			// Falls back to one star, an equal share of the space, when the conversion result is
			// not a GridLength.
			return new GridLength(1.0, GridUnitType.Star);
		}
		set
		{
			FirstSize = gridLengthConverter.ConvertToString(value);
		}
	}

	public string SecondSize
	{
		get
		{
			return secondSize;
		}
		set
		{
			secondSize = value;
			RaisePropertyChanged(ResourceStrings.GetString(1375869512));
			RaisePropertyChanged(ResourceStrings.GetString(1375869472));
		}
	}

	public GridLength SecondGridSize
	{
		get
		{
			if (gridLengthConverter.ConvertFromString(SecondSize) is GridLength result)
			{
				return result;
			}
			return new GridLength(1.0, GridUnitType.Star);
		}
		set
		{
			SecondSize = gridLengthConverter.ConvertToString(value);
		}
	}

	public GridSizeViewModel()
	{
		FirstSize = ResourceStrings.GetString(1375869487);
		SecondSize = ResourceStrings.GetString(1375869487);
		// Creating the converter after the sizes are assigned works because the string setters
		// only store and notify and never use the converter.
		gridLengthConverter = new GridLengthConverter();
	}
}
