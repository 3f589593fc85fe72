/*
 * Shows flags and a title taken from a hardware component; both may be null.
 */
using System.Collections.Generic;
using System.ComponentModel;

#pragma warning disable 1591

public interface IFlagsViewModel : INotifyPropertyChanged {
    List<string>? Flags { get; }
    string? Title { get; }
    void ApplySnapshot(HardwareComponent component);
}
