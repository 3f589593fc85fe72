/*
 * Sits between a sensor table view model and a sensor graph collection view model, passing the
 * sensor list, the sensor class filter and the table config to them. The four size properties read
 * and write the splitter's FirstGridSize and SecondGridSize only for the matching
 * MonitoringTableGraphStyle, and report one star otherwise. DoUpdate and MonitoringDisplayMode
 * together decide whether the graph collection keeps updating. A splitter must be assigned,
 * normally by UpdateTableAndGraph, before a size property is used in Vertical or Horizontal style,
 * because those paths dereference it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;

/// <summary>
/// Combines a sensor table and a sensor graph collection, and keeps the split between them in the
/// ISplitterViewModel passed to UpdateTableAndGraph.
/// </summary>
public sealed class MonitoringPanelViewModel : ViewModelBase, IMonitoringGraphTableViewModel, INotifyPropertyChanged
{
    private ISensorGraphCollectionViewModel oxyGraphSingleLineCollectionUserControlViewModel;
    private MonitoringDisplayModeEnum displayMode;
    private bool doUpdate;
    private SensorClass sensorClassFilter;
    private int gridHeight;
    private int gridWidth;
    /// <summary>
    /// Shared splitter sizes; null until MonitoringSizeProvider or UpdateTableAndGraph assigns it.
    /// </summary>
    private ISplitterViewModel monitoringSizeProvider;
    private MonitoringTableGraphStyle monitoringTableGraphStyle;

    public MonitoringPanelViewModel(
        ISensorGraphCollectionViewModel graphCollectionViewModel,
        ISensorTableViewModel tableViewModel)
    {
        oxyGraphSingleLineCollectionUserControlViewModel = graphCollectionViewModel;
        displayMode = MonitoringDisplayModeEnum.TableAndGraph;
        TableUserControlViewModel = tableViewModel;
    }

    public ISplitterViewModel MonitoringSizeProvider
    {
        get => monitoringSizeProvider;
        set
        {
            // An empty property name makes WPF bindings re-read every property, so all four size
            // properties pick up the new splitter.
            if(!this.SetProperty(ref monitoringSizeProvider, value))return;
            DoPropertyChanged(string.Empty);
        }
    }

    public MonitoringTableGraphStyle MonitoringTableGraphStyle
    {
        get => monitoringTableGraphStyle;
        // Raises no change notification; in UpdateTableAndGraph, the MonitoringSizeProvider
        // assignment that follows is what refreshes the size bindings when the splitter changes.
        set => monitoringTableGraphStyle = value;
    }

    public GridLength FirstRowHeight
    {
        // Rows take their size from the splitter only in Vertical style; in Horizontal style, for
        // example, both rows get 1* and share the height equally.
        get => MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical ? new GridLength(1, GridUnitType.Star) : monitoringSizeProvider.FirstGridSize;
        set
        {
            // Writes are ignored outside Vertical style, and an unchanged value is skipped so no
            // notification is raised.
            if(MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical || monitoringSizeProvider.FirstGridSize == value)return;
            monitoringSizeProvider.FirstGridSize = value;
            DoPropertyChanged(nameof(FirstRowHeight));
        }
    }

    public GridLength SecondRowHeight
    {
        get => MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical ? new GridLength(1, GridUnitType.Star) : monitoringSizeProvider.SecondGridSize;
        set
        {
            if(MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical || monitoringSizeProvider.SecondGridSize == value)return;
            monitoringSizeProvider.SecondGridSize = value;
            DoPropertyChanged(nameof(SecondRowHeight));
        }
    }

    public GridLength FirstColumnWidth
    {
        // Mirrors the row properties: columns take the splitter sizes only in Horizontal style.
        get => MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal ? new GridLength(1, GridUnitType.Star) : monitoringSizeProvider.FirstGridSize;
        set
        {
            if(MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal || monitoringSizeProvider.FirstGridSize == value)return;
            monitoringSizeProvider.FirstGridSize = value;
            DoPropertyChanged(nameof(FirstColumnWidth));
        }
    }

    public GridLength SecondColumnWidth
    {
        get => MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal ? new GridLength(1, GridUnitType.Star) : monitoringSizeProvider.SecondGridSize;
        set
        {
            if(MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal || monitoringSizeProvider.SecondGridSize == value)return;
            monitoringSizeProvider.SecondGridSize = value;
            DoPropertyChanged(nameof(SecondColumnWidth));
        }
    }

    public SensorFilterViewModel MonitoringTableConfig
    {
        // The config is stored on the table view model, not here, and this property raises no
        // notification of its own.
        get => TableUserControlViewModel.MonitoringTableConfig;
        set => TableUserControlViewModel.MonitoringTableConfig = value;
    }

    public MonitoringDisplayModeEnum MonitoringDisplayMode
    {
        get => displayMode;
        set
        {
            if(!this.SetValueProperty(ref displayMode, value))return;
            UpdateGraphEnableFlag();
        }
    }

    public SensorClass SensorClassFilter
    {
        get => sensorClassFilter;
        set
        {
            if(!this.SetValueProperty(ref sensorClassFilter, value))return;
            // Both children get the same class, so the table and the graph show matching sensors.
            TableUserControlViewModel.SensorClassFilter = value;
            OxyGraphSingleLineCollectionUserControlViewModel.FilterSensorClass = value;
        }
    }

    public int GridHeight
    {
        get => gridHeight;
        set
        {
            // Heights of 100 or less are dropped and the previous value stays.
            if(value <= 100)return;
            // FirstRowMaxHeight derives from gridHeight, so its change is raised too.
            this.SetValueProperty(ref gridHeight, value, [nameof(FirstRowMaxHeight)]);
        }
    }

    public int GridWidth
    {
        get => gridWidth;
        set
        {
            if(value <= 100)return;
            this.SetValueProperty(ref gridWidth, value, [nameof(FirstColumnMaxWidth)]);
        }
    }

    /// <summary>
    /// Keeps 100 units for the second part, with a floor of 150: gridHeight 400 gives 300, while
    /// 120 or the initial 0 gives 150.
    /// </summary>
    public int FirstRowMaxHeight => gridHeight < 150 ? 150 : gridHeight - 100;
    public int FirstColumnMaxWidth => gridWidth < 150 ? 150 : gridWidth - 100;

    public ISensorTableViewModel TableUserControlViewModel { get; protected set; }

    public ISensorGraphCollectionViewModel
        OxyGraphSingleLineCollectionUserControlViewModel
    {
        get => oxyGraphSingleLineCollectionUserControlViewModel;
        private set => this.SetProperty(ref oxyGraphSingleLineCollectionUserControlViewModel, value);
    }

    public bool DoUpdate
    {
        get => doUpdate;
        set
        {
            if(!this.SetValueProperty(ref doUpdate, value))return;
            UpdateGraphEnableFlag();
        }
    }

    /// <summary>
    /// The graph updates only while doUpdate is true and the mode is not Table; for example,
    /// TableAndGraph with doUpdate true turns it on, and Table turns it off.
    /// </summary>
    private void UpdateGraphEnableFlag()
    {
        if(!doUpdate)
        {
            oxyGraphSingleLineCollectionUserControlViewModel.DoUpdate = false;
            return;
        }

        bool flag = MonitoringDisplayMode == MonitoringDisplayModeEnum.Table;
        oxyGraphSingleLineCollectionUserControlViewModel.DoUpdate = !flag;
    }

    public void UpdateTableAndGraph(
        List<ISensor> sensors,
        MonitoringTableGraphStyle monitoringTableGraphStyle,
        ISplitterViewModel monitoringSizeProvider,
        SensorFilterViewModel monitoringTableConfig)
    {
        // The style is set before the splitter, so the splitter's all-properties notification
        // reads size values under the new style.
        MonitoringTableConfig = monitoringTableConfig;
        MonitoringTableGraphStyle = monitoringTableGraphStyle;
        MonitoringSizeProvider = monitoringSizeProvider;
        // The graph and the table receive the same list instance.
        OxyGraphSingleLineCollectionUserControlViewModel.UpdateSensors(sensors);
        TableUserControlViewModel.Sensors = sensors;
    }
}
