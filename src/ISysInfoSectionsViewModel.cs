/*
 * Holds hardware info sections alongside a list of section view models.
 */
using System.Collections.Generic;
using System.ComponentModel;

#pragma warning disable 1591

public interface ISysInfoSectionsViewModel : INotifyPropertyChanged {
    List<IHwInfoSectionViewModel> ComponentSectionUserControlViewModels { get; }
    List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> Sections { get; set; }
}
