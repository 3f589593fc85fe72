/*
 * Two splitter pane sizes, each kept both as a nullable string and as a WPF GridLength.
 */
using System.ComponentModel;
using System.Windows;

#pragma warning disable 1591

public interface ISplitterViewModel : INotifyPropertyChanged {
    string? FirstSize { get; set; }
    GridLength FirstGridSize { get; set; }
    string? SecondSize { get; set; }
    GridLength SecondGridSize { get; set; }
}
