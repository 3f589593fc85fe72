/*
 * Contract for a selectable core entry that can write itself into thread settings at an index.
 */
using System.ComponentModel;

public interface ICoreSelectionItem : INotifyPropertyChanged
{
    int Id { get; }

    string Name { get; }

    bool Active { get; set; }

    void Apply(CpuLandaraAdvancedThreadSettings settings, int index);
}
