/*
 * Bindable view of one hardware info section, its name and property list; Update receives a new
 * section to show.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.SysInfo.HwInfo;

public interface IHwInfoSectionViewModel : INotifyPropertyChanged
{
    HwInfoComponentSection Section { get; }

    string Name { get; }

    List<HwInfoComponentProperty> Properties { get; }

    void Update(HwInfoComponentSection section);
}
