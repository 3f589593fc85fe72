/*
 * Titled property group contract that adds BIOS version and BIOS date as strings.
 */
using System.ComponentModel;

public interface IMotherboardOverviewViewModel : ITitledPropertyGroup, INotifyPropertyChanged
{
    string BiosVersion { get; }

    string BiosDate { get; }
}
