/*
 * Keeps the hardware-info sections and the section view models built from them. Each assignment to
 * Sections clears the one list that this class owns, refills it in place, and then signals that
 * every property may have changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class HardwareInfoViewModel2 : NotifyPropertyChangedBase, ISysInfoSectionsViewModel, INotifyPropertyChanged
{
    private List<HwInfoComponentSection> sections;
    private readonly IViewModelFactory viewModelFactory;
    private readonly List<IHwInfoSectionViewModel> componentSectionViewModels;

    public HardwareInfoViewModel2(IViewModelFactory viewModelFactory)
    {
        this.viewModelFactory = viewModelFactory;
        componentSectionViewModels = new List<IHwInfoSectionViewModel>();
    }

    public List<HwInfoComponentSection> Sections
    {
        get
        {
            return sections;
        }
        set
        {
            sections = value;
            // A null value throws here after the field is already assigned.
            ComponentSectionUserControlViewModels.Clear();
            foreach (HwInfoComponentSection section in sections)
            {
                // The factory creates one view model per section, in section order, so each index
                // in the list matches the same index in Sections.
                ComponentSectionUserControlViewModels.Add(viewModelFactory.CreateHwInfoSectionViewModel(section));
            }
            // The empty name signals that all properties changed, which covers both Sections and
            // the refilled list.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public List<IHwInfoSectionViewModel> ComponentSectionUserControlViewModels
    {
        get
        {
            return componentSectionViewModels;
        }
    }
}
