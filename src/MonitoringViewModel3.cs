/*
 * Coordinates a monitoring panel made of a sensor table and a graph collection, and splits the
 * space between them. In vertical style the two row heights, and in horizontal style the two
 * column widths, are stored in a shared splitter object; the other dimension reports equal star
 * sizes and ignores writes. Update pushes in the filter settings, the style and the splitter, then
 * hands the sensor list to both child view models. The sensor class filter goes to both children.
 * Graph updating is on only when DoUpdate is true and the display mode is not table only.
 */
using System.Collections.Generic;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;

public sealed class MonitoringViewModel3 : NotifyPropertyChangedBase, IMonitoringTableGraphViewModel
{
    public MonitoringViewModel3(
        ISquareGraphCollectionViewModel oxyGraphSingleLineCollectionUserControlViewModel, 
        ISensorTableViewModel monitoringTableUserControlViewModel)
    {
        // Writes backing fields directly, so no change notifications fire during construction. The
        // display mode starts as TableAndGraph.
        this.oxyGraphSingleLineCollectionUserControlViewModel = oxyGraphSingleLineCollectionUserControlViewModel;
        monitoringDisplayMode = MonitoringDisplayModeEnum.TableAndGraph;
        TableUserControlViewModel = monitoringTableUserControlViewModel;
    }

    #region Properties

    private ISplitterViewModel monitoringSizeProvider;
    public ISplitterViewModel MonitoringSizeProvider
    {
        get => monitoringSizeProvider;
        set
        {
            if (!SetReference(ref monitoringSizeProvider, value, null, nameof(MonitoringSizeProvider)))
            {
                return;
            }

            // Refreshes every binding, which is how the row and column sizes pick up a new
            // splitter.
            RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Raises no change notification itself. A new style reaches the grid only through the refresh
    /// raised when MonitoringSizeProvider changes.
    /// </summary>
    public MonitoringTableGraphStyle MonitoringTableGraphStyle { get; set; }

    /// <summary>
    /// Gets or sets the height of the first row.
    /// </summary>
    /// <value>The height of the first row.</value>
    public GridLength FirstRowHeight
    {
        get
        {
            // Reads monitoringSizeProvider only in vertical style, so a splitter must be set
            // before these sizes are read in that style. In any other style the row reports 1*.
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical)
            {
                return new GridLength(1, GridUnitType.Star);
            }

            return monitoringSizeProvider.FirstGridSize;
        }

        set
        {
            GridLength v = value;

            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical)
            {
                return;
            }

            if (monitoringSizeProvider.FirstGridSize == value)
            {
                return;
            }

            monitoringSizeProvider.FirstGridSize = v;
            RaisePropertyChanged2(nameof(FirstRowHeight));
        }
    }

    /// <summary>
    /// Gets or sets the height of the second row.
    /// </summary>
    /// <value>The height of the second row.</value>
    public GridLength SecondRowHeight
    {
        get
        {
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical)
            {
                return new GridLength(1, GridUnitType.Star);
            }

            return monitoringSizeProvider.SecondGridSize;
        }

        set
        {
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Vertical)
            {
                return;
            }

            if (monitoringSizeProvider.SecondGridSize == value)
            {
                return;
            }

            monitoringSizeProvider.SecondGridSize = value;
            RaisePropertyChanged2(nameof(SecondRowHeight));
        }
    }

    public GridLength FirstColumnWidth
    {
        get
        {
            // Columns follow the same logic as rows, but for horizontal style, and share the same
            // FirstGridSize and SecondGridSize. The splitter therefore stores one pair of sizes
            // for whichever orientation is active.
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal)
            {
                return new GridLength(1, GridUnitType.Star);
            }

            return monitoringSizeProvider.FirstGridSize;
        }

        set
        {
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal)
            {
                return;
            }

            if (monitoringSizeProvider.FirstGridSize == value)
            {
                return;
            }

            monitoringSizeProvider.FirstGridSize = value;
            RaisePropertyChanged2(nameof(FirstColumnWidth));
        }
    }

    public GridLength SecondColumnWidth
    {
        get
        {
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal)
            {
                return new GridLength(1, GridUnitType.Star);
            }

            return monitoringSizeProvider.SecondGridSize;
        }

        set
        {
            if (MonitoringTableGraphStyle != MonitoringTableGraphStyle.Horizontal)
            {
                return;
            }

            if (monitoringSizeProvider.SecondGridSize == value)
            {
                return;
            }

            monitoringSizeProvider.SecondGridSize = value;
            RaisePropertyChanged2(nameof(SecondColumnWidth));
        }
    }

    public SensorFilterSettings MonitoringTableConfig
    {
        // Has no backing field. The table view model owns the filter settings, and this property
        // reads and writes them there without raising a notification.
        get => TableUserControlViewModel.MonitoringTableConfig;
        set => TableUserControlViewModel.MonitoringTableConfig = value;
    }

    private MonitoringDisplayModeEnum monitoringDisplayMode;
    public MonitoringDisplayModeEnum MonitoringDisplayMode
    {
        get => monitoringDisplayMode;
        set
        {
            if (!SetStruct(ref monitoringDisplayMode, value, null, nameof(MonitoringDisplayMode)))
            {
                return;
            }

            HandleDoUpdateChange();
        }
    }

    private SensorClass sensorClassFilter;
    public SensorClass SensorClassFilter
    {
        get => sensorClassFilter;
        set
        {
            if (!SetStruct(ref sensorClassFilter, value, null, nameof(SensorClassFilter)))
            {
                return;
            }

            // Both children get the same class filter, so the table and the graphs filter on the
            // same sensor class.
            TableUserControlViewModel.SensorClassFilter = value;
            OxyGraphSingleLineCollectionUserControlViewModel.FilterSensorClass = value;
        }
    }

    private int gridHeight;
    public int GridHeight
    {
        get => gridHeight;
        set
        {
            // Values of 100 or less are dropped and the last accepted height stays. The height is
            // 0 until a larger value arrives.
            if (value <= 100)
            {
                return;
            }

            // Also raises FirstRowMaxHeight, which is derived from the new height.
            SetStruct(ref gridHeight, value, new[] { nameof(FirstRowMaxHeight) }, nameof(GridHeight));
        }
    }

    private int gridWidth;
    public int GridWidth
    {
        get => gridWidth;
        set
        {
            if (value <= 100)
            {
                return;
            }

            SetStruct(ref gridWidth, value, new[] { nameof(FirstColumnMaxWidth) }, nameof(GridWidth));
        }
    }

    /// <summary>
    /// Subtracts 100 from the grid size when it is at least 150, and otherwise returns 150. A
    /// height of 400 gives 300, exactly 150 gives 50, and 120 or the initial 0 gives 150.
    /// FirstColumnMaxWidth does the same for the width.
    /// </summary>
    public int FirstRowMaxHeight => gridHeight >= 150 ? gridHeight - 100 : 150;
    public int FirstColumnMaxWidth => gridWidth >= 150 ? gridWidth - 100 : 150;

    public ISensorTableViewModel TableUserControlViewModel { get; protected set; }

    private ISquareGraphCollectionViewModel oxyGraphSingleLineCollectionUserControlViewModel;
    public ISquareGraphCollectionViewModel OxyGraphSingleLineCollectionUserControlViewModel
    {
        get => oxyGraphSingleLineCollectionUserControlViewModel;
        private set => SetReference(ref oxyGraphSingleLineCollectionUserControlViewModel, value, null, nameof(OxyGraphSingleLineCollectionUserControlViewModel));
    }

    private bool doUpdate;
    public bool DoUpdate
    {
        get => doUpdate;
        set
        {
            if (!SetStruct(ref doUpdate, value, null, nameof(DoUpdate)))
            {
                return;
            }

            HandleDoUpdateChange();
        }
    }
    #endregion

    #region Private and protected methods

    /// <summary>
    /// Called by both the DoUpdate and MonitoringDisplayMode setters. Graphs update only when
    /// DoUpdate is true and the mode is not Table. For example, DoUpdate true with mode Table sets
    /// the graph flag to false, while TableAndGraph sets it to true.
    /// </summary>
    private void HandleDoUpdateChange()
    {
        if (!doUpdate)
        {
            oxyGraphSingleLineCollectionUserControlViewModel.DoUpdate = false;
            return;
        }

        oxyGraphSingleLineCollectionUserControlViewModel.DoUpdate = MonitoringDisplayMode != MonitoringDisplayModeEnum.Table;
    }
    #endregion

    #region Public methods
    public void Update(List<ISensorItem> componentSensors, MonitoringTableGraphStyle monitoringTableGraphStyle, ISplitterViewModel monitoringSizeProvider, SensorFilterSettings monitoringTableConfig)
    {
        // Order matters. The style must be set before MonitoringSizeProvider, because the provider
        // setter refreshes all bindings and the size getters read the style at that moment.
        MonitoringTableConfig = monitoringTableConfig;
        MonitoringTableGraphStyle = monitoringTableGraphStyle;
        MonitoringSizeProvider = monitoringSizeProvider;
        // The graphs and the table receive the same list instance.
        OxyGraphSingleLineCollectionUserControlViewModel.Update(componentSensors);
        TableUserControlViewModel.Sensors = componentSensors;
    }
    #endregion
}
