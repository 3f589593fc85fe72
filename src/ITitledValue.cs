/*
 * Bindable title and value pair, refreshed by handing in two string-producing functions.
 */
using System;
using System.ComponentModel;

public interface ITitledValue : INotifyPropertyChanged
{
    string Title { get; }

    string Value { get; }

    void Update(Func<string> titleProvider, Func<string> valueProvider);
}
