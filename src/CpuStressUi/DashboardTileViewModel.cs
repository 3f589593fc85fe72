/*
 * Wraps two caller-supplied delegates as a bindable tile. IconKind and Value call their provider
 * on every read, so nothing is cached and the view sees new data only when it reads again. A
 * caller refreshes the tile with RaiseAllChanged, which sends one PropertyChanged with an empty
 * name; WPF treats that as every property having changed. Handlers live in a private delegate
 * field that a lock-free compare-and-swap loop updates and OnPropertyChanged reads.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CpuStressUi
{
	public sealed class DashboardTileViewModel : ObservableBase, INotifyPropertyChanged
	{
		private Func<PackIconKind> _iconKindProvider;

		private readonly Func<string> _valueProvider;

		private PropertyChangedEventHandler _propertyChanged;

		public DashboardTileViewModel(Func<PackIconKind> packIconKindProvider, Func<string> valueProvider)
		{
			_iconKindProvider = packIconKindProvider;
			_valueProvider = valueProvider;
		}

		public PackIconKind IconKind => _iconKindProvider.Invoke();

		public string Value => _valueProvider.Invoke();

		public void RaiseAllChanged()
		{
			OnPropertyChanged(string.Empty);
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// The loop combines the new handler with a snapshot and swaps only if the field
				// still holds that snapshot. If another thread subscribed in between,
				// CompareExchange returns the newer value and the loop reruns with it, so no
				// handler is lost.
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)(object)Delegate.Combine((Delegate)propertyChangedEventHandler2, (Delegate)value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)(object)Delegate.Remove((Delegate)propertyChangedEventHandler2, (Delegate)value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			this._propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
