/*
 * Base for view models that raise PropertyChanged. Each Set method compares the new value with the
 * old one and, only when they differ, assigns it and raises the property itself and then any
 * dependent properties. An empty dependent name collapses those into one all-properties
 * notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

public class NotifyPropertyChangedBase : INotifyPropertyChanged
{
    public NotifyPropertyChangedBase()
    {
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged2(string propertyName)
    {
        // With no subscribers nothing is raised. An empty name means all properties changed.
        PropertyChanged?.Invoke(this, new(propertyName));
    }

    protected bool SetField<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) where T : IEquatable<T>
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        return UpdateField(ref field, value, dependentProperties, propertyName);
    }

    protected bool SetReference<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) where T : class
    {
        // This compares references, not Equals, so a different instance with equal content still
        // counts as a change.
        if (field == value)
        {
            return false;
        }

        return UpdateField(ref field, value, dependentProperties, propertyName);
    }

    protected bool SetStruct<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) where T : struct
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        return UpdateField(ref field, value, dependentProperties, propertyName);
    }

    protected bool UpdateField<T>(ref T field, T value, string[] dependentProperties, string propertyName)
    {
        // The field is written before notifying, so handlers that read the property see the new
        // value.
        field = value;
        RaisePropertyChanged2(propertyName);
        if (dependentProperties == null)
        {
            return true;
        }

        // If any dependent name is empty, one all-properties notification replaces the individual
        // ones, since it already covers them.
        if (dependentProperties.Contains(string.Empty))
        {
            RaisePropertyChanged2(string.Empty);
            return true;
        }

        foreach (var dependentProperty in dependentProperties)
        {
            RaisePropertyChanged2(dependentProperty);
        }

        return true;
    }
}
