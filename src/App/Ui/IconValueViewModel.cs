/*
 * Display item whose icon and text are computed by two delegates given at construction, each time
 * they are read. Refresh announces a change to all properties, so bindings call the delegates
 * again.
 */
using MaterialDesignThemes.Wpf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace App.Ui {
    /// <summary>
    /// Implementation of <see cref="IDisplayItem"/>
    /// </summary>
    public sealed class IconValueViewModel : NotifyPropertyChangedBase, IDisplayItem, INotifyPropertyChanged {
        private Func<PackIconKind> iconKindProvider;
        private readonly Func<string> valueProvider;

        public IconValueViewModel(Func<PackIconKind> iconKindProvider, Func<String> valueProvider) {
            this.iconKindProvider = iconKindProvider;
        this.valueProvider = valueProvider;
        }

        public PackIconKind IconKind => iconKindProvider.Invoke();
        public String Value => valueProvider.Invoke();

        /// <summary>
        /// An empty property name tells INotifyPropertyChanged listeners that every property
        /// changed.
        /// </summary>
        public void Refresh() {
            this.RaisePropertyChanged2(String.Empty);
        }
    }
}
