/*
 * Lets the user pick one or more graphic cards, keeping a list of selected card indices in step
 * with a collection of checkable items built from the sensor provider. The constructor creates one
 * item per card and listens to each item's changes. LoadSelection must then supply the index list,
 * and it picks a default card when that list is empty. Changes to the items add or remove indices,
 * and HasError and Error report when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

public sealed class GpuSelectionViewModel : ViewModelBase, IGpuSelectViewModel
{
	public GpuSelectionViewModel(ITestContext testContext, ILocalizationService localizationService)
	{
		_testContext = testContext;
		_localization = localizationService;
		_graphicCards = new ObservableCollection<SelectableItem>();
		// An empty property name asks bindings to refresh every property, so the localized titles
		// update when the localization service changes.
		_localization.PropertyChanged += delegate(object sender, PropertyChangedEventArgs args)
		{
			OnPropertyChanged(string.Empty);
		};
		for (int index = 0; index < _testContext.GetSensorProvider().GetGraphicCards().Count; index++)
		{
			SelectableItem item = new SelectableItem
			{
				Index = index,
				IsSelected = false,
				Name = _testContext.GetSensorProvider().GetGraphicCards()[index].Name
			};
			SelectableItem card = item;
			card.PropertyChanged += OnCardPropertyChanged;
			_graphicCards.Add(card);
		}
	}

	/// <summary>
	/// Reacts only to the property named by the resource string. A selected card's index is added
	/// at most once, and deselecting the card removes every entry equal to its index.
	/// </summary>
	private void OnCardPropertyChanged(object sender, PropertyChangedEventArgs args)
	{
		if (args.PropertyName == ResourceStrings.GetString(1375979060))
		{
			SelectionFilter filter = new SelectionFilter();
			filter.Card = (SelectableItem)sender;
			if (filter.Card.IsSelected)
			{
				if (!_selectedIndices.Contains(filter.Card.Index))
				{
					_selectedIndices.Add(filter.Card.Index);
				}
				OnPropertyChanged(ResourceStrings.GetString(1375878333));
				OnPropertyChanged(ResourceStrings.GetString(1375878316));
			}
			else
			{
				_selectedIndices.RemoveAll(filter.MatchesIndex);
				OnPropertyChanged(ResourceStrings.GetString(1375878333));
				OnPropertyChanged(ResourceStrings.GetString(1375878316));
			}
		}
	}

	public ObservableCollection<SelectableItem> GraphicCards
	{
		get
		{
			return _graphicCards;
		}
		set
		{
			this.SetCollectionProperty(ref _graphicCards, value, null, ResourceStrings.GetString(1375979045));
		}
	}

	public bool HasError
	{
		get
		{
			return _selectedIndices.Count == 0;
		}
	}

	public string Error
	{
		get
		{
			if (_selectedIndices.Count == 0)
			{
				return _localization[ResourceStrings.GetString(1375979096)];
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Keeps the caller's list itself, so later selection changes edit that same list. It must not
	/// be null, and it must be loaded before HasError, Error or any card change is used, because
	/// the field starts out null. An empty list receives the first card whose upper-cased
	/// description contains either resource string, or index 0 otherwise, even when there are no
	/// cards.
	/// </summary>
	public void LoadSelection(List<int> selectedIndices)
	{
		_selectedIndices = selectedIndices;
		if (_selectedIndices.Count == 0)
		{
			for (int index = 0; index < _testContext.GetSensorProvider().GetGraphicCards().Count; index++)
			{
				ISensorDescriptor descriptor = _testContext.GetSensorProvider().GetGraphicCards()[index];
				if (descriptor.Description.ToUpper().Contains(ResourceStrings.GetString(1375979107)) || descriptor.Description.ToUpper().Contains(ResourceStrings.GetString(1375979152)))
				{
					_selectedIndices.Add(index);
					break;
				}
			}
			if (_selectedIndices.Count == 0)
			{
				_selectedIndices.Add(0);
			}
		}
		foreach (SelectableItem item in _graphicCards)
		{
			item.IsSelected = _selectedIndices.Contains(item.Index);
		}
	}

	public string GpuSelectTitle
	{
		get
		{
			return _localization[ResourceStrings.GetString(1375979162)];
		}
	}

	public string GpuTitle
	{
		get
		{
			return _localization[ResourceStrings.GetString(1375979191)];
		}
	}

	public string GpuToolTip
	{
		get
		{
			return _localization[ResourceStrings.GetString(1375979224)];
		}
	}

	private readonly ITestContext _testContext;

	private readonly ILocalizationService _localization;

	private ObservableCollection<SelectableItem> _graphicCards;

	private List<int> _selectedIndices;

	/// <summary>
	/// Carries the card into the RemoveAll predicate in OnCardPropertyChanged.
	/// </summary>
	private sealed class SelectionFilter
	{
		public SelectionFilter()
		{
		}

		internal bool MatchesIndex(int index)
		{
			return index == Card.Index;
		}

		public SelectableItem Card;
	}
}
