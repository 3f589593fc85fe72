/*
 * Holds two delegates and calls them on every property read, so values are always current.
 * NotifyChanged raises PropertyChanged with an empty name, which WPF treats as all properties
 * changed.
 */
using MaterialDesignThemes.Wpf;
using System;

namespace App.Views {
    public sealed class IconValueViewModel : ViewModelBase, IRefreshable, System.ComponentModel.INotifyPropertyChanged {
        Func<PackIconKind> getIconKind;

        readonly Func<string> getText;

        public IconValueViewModel(Func<PackIconKind> iconKindProvider, Func<string> textProvider) {
            getIconKind = iconKindProvider;
            getText = textProvider;
        }

        public PackIconKind IconKind {
            get {
                return getIconKind();
            }
        }

        public string Value {
            get {
                return getText();
            }
        }

        public void NotifyChanged() {
            OnPropertyChanged(string.Empty);
        }
    }
}
