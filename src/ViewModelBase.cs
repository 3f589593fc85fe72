/*
 * Makes ILocalizationService a project-wide alias of ILocalizer and gives view models many helper
 * names over NotifyPropertyChangedBase: every setter helper ends in SetProperty and every notifier
 * in RaisePropertyChanged2, so the helpers differ only in name and in whether the property name
 * comes from the calling member.
 */
global using ILocalizationService = ILocalizer;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// The other versions' name for NotifyPropertyChangedBase, with the helper names their view models
/// call. Every setter assigns only a changed value and then raises the name and its dependents.
/// </summary>
public abstract class ViewModelBase : NotifyPropertyChangedBase
{
    protected bool SetProperty<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null)
    {
        // Values equal by EqualityComparer<T>.Default return false without calling UpdateField, so
        // the field keeps its value and nothing is raised; a field of 5 set to 5 gives false, set
        // to 6 goes on to UpdateField. Reference types without their own Equals compare by
        // reference.
        return !EqualityComparer<T>.Default.Equals(field, value) && UpdateField(ref field, value, dependentProperties, propertyName);
    }

    /// <summary>
    /// The aliases pass propertyName on explicitly; leaving it out would let CallerMemberName fill
    /// in the alias's own name instead of the calling property's.
    /// </summary>
    protected bool RaiseAndSetIfChanged<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetAndNotifyIfChanged<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetValue<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetValueProperty<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetValueLazy<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetPropertyAndNotify<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool SetPropertyWithDependents<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);
    protected bool cri<T>(ref T field, T value, string[] dependentProperties = null, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, dependentProperties, propertyName);

    protected bool SetPropertyOnChange<T>(ref T field, T value, string dependentProperty = null, [CallerMemberName] string propertyName = null)
    {
        // A single dependent name is wrapped in a one-element array, and null stays null so no
        // dependents are passed.
        return SetProperty(ref field, value, dependentProperty == null ? null : new[] { dependentProperty }, propertyName);
    }

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => RaisePropertyChanged2(propertyName);
    protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => RaisePropertyChanged2(propertyName);
    protected void NotifyOfPropertyChange([CallerMemberName] string propertyName = null) => RaisePropertyChanged2(propertyName);
    protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null) => RaisePropertyChanged2(propertyName);
    /// <summary>
    /// DoPropertyChanged, DoPropertiesChanged, crf and gax lack CallerMemberName, so the caller
    /// must always supply the name.
    /// </summary>
    protected void DoPropertyChanged(string propertyName) => RaisePropertyChanged2(propertyName);
    protected void DoPropertiesChanged(string propertyName) => RaisePropertyChanged2(propertyName);
    protected void crf(string propertyName) => RaisePropertyChanged2(propertyName);
    protected void gax(string propertyName) => RaisePropertyChanged2(propertyName);
}

/// <summary>
/// Adds no members; deriving from it behaves exactly as deriving from ViewModelBase.
/// </summary>
public abstract class ViewModelBase2 : ViewModelBase
{
}

namespace SelneVel.ViewModels.Base
{
    /// <summary>
    /// Also adds nothing to ViewModelBase.
    /// </summary>
    public abstract class ObservableViewModelBase : ViewModelBase
    {
    }
}
