/*
 * Contract for a view model that offers a title, two run choices (all or specific) with tooltips,
 * and the selected BenchmarkToRun value.
 */
using System.ComponentModel;
using GarteVio.Interfaces.Models.Benchmark;

public interface IBenchToRunViewModel : INotifyPropertyChanged
{
    string BenchToRunTitle { get; }

    string BenchToRunAll { get; }

    string BenchToRunAllToolTip { get; }

    string BenchToRunSpecific { get; }

    string BenchToRunSpecificToolTip { get; }

    BenchmarkToRun Run { get; set; }
}
