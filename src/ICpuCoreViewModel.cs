/*
 * One CPU core in a core list: its id, an optional name, an active flag and a thread-settings
 * hook.
 */
using System.ComponentModel;

#pragma warning disable 1591

public interface ICpuCoreViewModel : INotifyPropertyChanged {
    int Id { get; }
    string? Name { get; }
    bool Active { get; set; }
    void SetThreadConfig(CpuThreadSettings settings, int index);
}
