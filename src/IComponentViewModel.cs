/*
 * Bindable view model for one hardware component, set up by Initialize from an icon kind and a
 * tree node. It exposes the component's properties, a sensor collection view, name and value
 * labels, and a flags command. The flags command comes with its button visibility and a child
 * flags view model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Providers.Icons;

public interface IComponentViewModel : INotifyPropertyChanged
{
    List<HwInfoComponentProperty> AllProperties { get; }

    ICollectionView SensorsCollectionView { get; }

    string NameLabel { get; }

    string ValueLabel { get; }

    LandaraPackIconKind LandaraPackIconKind { get; }

    string ComponentName { get; }

    ICommand OpenFlagsCommand { get; }

    Visibility FlagButtonVisibility { get; }

    IFlagsViewModel ComponentFlagsUserControlViewModel { get; }

    void Initialize(LandaraPackIconKind iconKind, HwInfoTreeNode node);
}
