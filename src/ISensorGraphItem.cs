/*
 * Editable sensor contract that adds OxyPlot data points for a live chart, device and sensor
 * names, and a yes/no flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using OxyPlot;

public interface ISensorGraphItem : ISensor, IEditableObject, INotifyPropertyChanged
{
    List<DataPoint> OxyRealTimePoints { get; set; }

    string DeviceName { get; set; }

    string Name { get; set; }

    bool IsYesNo { get; set; }
}
