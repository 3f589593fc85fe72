/*
 * Bindable view model holding settable hardware info sections and a read-only list of component
 * view models.
 */
using System.Collections.Generic;
using System.ComponentModel;

using GarteVio.Models.SysInfo.HwInfo;

public interface IComponentSectionsViewModel : INotifyPropertyChanged
{
    List<IHwInfoComponentViewModel> ComponentSectionUserControlViewModels { get; }

    List<HwInfoComponentSection> Sections { get; set; }
}
