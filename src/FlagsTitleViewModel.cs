/*
 * Exposes a hardware component's flag list with a localized "Cpu" title. Any localizer change
 * raises an all-properties notification so the title is reread. ApplySnapshot swaps in the
 * component and raises Flags. Flags must not be read before ApplySnapshot, because the component
 * starts null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class FlagsTitleViewModel : NotifyPropertyChangedBase, IFlagsViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer localizer;

    private HardwareComponent component;

    public FlagsTitleViewModel(ILocalizer localizer)
    {
        this.localizer = localizer;
        this.localizer.PropertyChanged += delegate { RaisePropertyChanged2(string.Empty); };
    }

    public List<string> Flags
    {
        get
        {
            return component.Flags;
        }
    }

    public string Title
    {
        get
        {
            return localizer["Cpu"];
        }
    }

    public void ApplySnapshot(HardwareComponent component)
    {
        this.component = component;
        RaisePropertyChanged2(nameof(Flags));
    }
}
