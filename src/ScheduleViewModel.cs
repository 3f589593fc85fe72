using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GongSolutions.Wpf.DragDrop;
using GongSolutions.Wpf.DragDrop.Utilities;

using Microsoft.Win32;

using GarteVio.Dto.Schedule;
using GarteVio.Models.CommandLine;
using GarteVio.Models.Schedule;
using GarteVio.Models.Tests;
using Newtonsoft.Json;

/// <summary>
/// The view model for the schedule card.
/// </summary>
public sealed partial class ScheduleViewModel : NotifyPropertyChangedBase, ISchedulePanelViewModel, IDragSource, IDropTarget
{
    private ISchedule schedule;
    private readonly SettingsProvider settingsProvider;
    private readonly ICommandLineOptions commandLineOptions;
    private readonly ILocalizer resourceService;
    private readonly IScheduleExecutor scheduleExecutor;
    private readonly IScheduleDtoMapper scheduleDtoMapper;
    private readonly IStateStore stateStore;
    private readonly IDialogHostController dialogHostController;
    private readonly SaveFileDialog saveFileDialog;
    private readonly OpenFileDialog openFileDialog;
    private IPeriodButtonViewModel selectedSchedulePeriodButtonViewModel;
    private int selectedSchedulePeriodButtonViewModelIndex;
    private readonly ObservableCollection<IPeriodButtonViewModel> schedulePeriodButtonUserControlViewModels;

    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduleViewModel"/> class.
    /// </summary>
    /// <param name="schedulePeriodUserControlViewModel">
    /// The schedule period view model.
    /// </param>
    /// <param name="settingsProvider">
    /// The settings provider.
    /// </param>
    /// <param name="commandLineOptions">
    /// The command line options.
    /// </param>
    /// <param name="resourceService">
    /// The localizer.
    /// </param>
    /// <param name="scheduleExecutor">
    /// The schedule executor.
    /// </param>
    /// <param name="modelFactory">
    /// The model factory.
    /// </param>
    /// <param name="scheduleDtoMapper">
    /// The schedule DTO mapper.
    /// </param>
    /// <param name="stateStore">
    /// The licence state.
    /// </param>
    /// <param name="dialogHostController">
    /// The dialog host controller.
    /// </param>
    public ScheduleViewModel(
        ISchedulePeriodViewModel schedulePeriodUserControlViewModel,
        SettingsProvider settingsProvider,
        ICommandLineOptions commandLineOptions,
        ILocalizer resourceService,
        IScheduleExecutor scheduleExecutor,
        ModelFactory modelFactory,
        IScheduleDtoMapper scheduleDtoMapper,
        IStateStore stateStore,
        IDialogHostController dialogHostController)
    {
        // Buttons are kept in the same order as the schedule's periods, one button per period; the
        // update and reorder code depends on that match.
        this.schedulePeriodButtonUserControlViewModels = new ObservableCollection<IPeriodButtonViewModel>();

        this.schedule = modelFactory.CreateSchedule(LandaraScheduleType.Custom);
        this.schedule.Periods.CollectionChanged += this.OnPeriodsChanged;
        this.SchedulePeriodUserControlViewModel = schedulePeriodUserControlViewModel;
        this.settingsProvider = settingsProvider;
        this.commandLineOptions = commandLineOptions;
        this.resourceService = resourceService;
        this.scheduleExecutor = scheduleExecutor;
        this.scheduleDtoMapper = scheduleDtoMapper;
        this.ReconstructPeriodButtons();
        this.stateStore = stateStore;
        this.dialogHostController = dialogHostController;

        // An empty property name tells bindings that every property changed, so localized texts
        // such as the card title are read again when the language changes.
        this.resourceService.PropertyChanged += (sender, args) => this.RaisePropertyChanged2(string.Empty);

        this.settingsProvider.GetSettings().PropertyChanged += this.MonitoringSettingsPropertyChanged;

        this.saveFileDialog = new SaveFileDialog { Filter = StringResolver.ResolveString(-406620852) };
        this.openFileDialog = new OpenFileDialog { Filter = StringResolver.ResolveString(-406620852) };

        this.ClickPeriodCommand = new RelayCommand(
            arg =>
                {
                    if (arg == null)
                    {
                        return;
                    }

                    // A non-null argument must be an ITestSchedulePeriod; any other type throws
                    // here.
                    var period = (ITestSchedulePeriod)arg;
                    this.SchedulePeriodUserControlViewModel.Period = period;
                });

        this.SaveScheduleCommand = new RelayCommand(
            (object arg) =>
                {
                    if (this.saveFileDialog.ShowDialog() == true)
                    {
                        this.SaveSchedule(this.saveFileDialog.FileName);
                    }
                });

        this.LoadScheduleCommand = new RelayCommand(
            (object arg) =>
                {
                    if (this.openFileDialog.ShowDialog() == true)
                    {
                        this.LoadSchedule(this.openFileDialog.FileName);
                    }
                });

        this.AddPeriodCommand = new RelayCommand(this.AddDefaultPeriod);
        this.DeletePeriodCommand = new RelayCommand(
            (object arg) =>
                {
                    // The button goes first, so the periods' change finds as many buttons as periods.
                    var index = this.SelectedSchedulePeriodButtonViewModelIndex;
                    this.SchedulePeriodButtonUserControlViewModels.RemoveAt(index);
                    this.schedule.Periods.RemoveAt(index);
                    this.SelectPeriod(Math.Min(index, this.schedule.Periods.Count - 1));
                    this.RaisePropertyChanged2(nameof(this.DeletePeriodButtonVisibility));
                });
        this.StartTestCommand = new RelayCommand(async arg => await this.StartTest(false));

        var testArguments = commandLineOptions.GetMode() == CommandLineMode.Test ? commandLineOptions.GetTestArguments() : null;
        if (!string.IsNullOrEmpty(testArguments?.ScheduleFile))
        {
            this.LoadSchedule(testArguments.ScheduleFile);
            if (testArguments.CpuBenchmarks)
            {
                this.Schedule.Periods.Add(new TestProfile { TestType = TestType.CpuBenchmark });
            }
            if (testArguments.MemoryBenchmarks)
            {
                this.Schedule.Periods.Add(new TestProfile { TestType = TestType.MemoryBenchmark });
            }
        }
    }

    /// <summary>
    /// Gets or sets the schedule.
    /// </summary>
    public ISchedule Schedule
    {
        get
        {
            return this.schedule;
        }

        set
        {
            ISchedule oldValue = this.schedule;
            // When the same reference is assigned again, nothing is rewired and no buttons are
            // rebuilt.
            if (!this.SetReference(ref this.schedule, value, null, nameof(this.Schedule)))
            {
                return;
            }

            #region Unsubscribe

            // The old schedule stops feeding this view model, so edits to its periods no longer
            // create or move buttons.
            oldValue.Periods.CollectionChanged -= this.OnPeriodsChanged;

            // This runs before the handler is attached to the new schedule, so the rebuild's own
            // changes are not handled twice.
            this.ReconstructPeriodButtons();

            #endregion Unsubscribe

            #region Subscribe

            this.schedule.Periods.CollectionChanged += this.OnPeriodsChanged;
            // Selects the first period of the new schedule; if the schedule has no periods, the
            // setter ignores index 0.
            this.SelectPeriod(0);

            #endregion Subscribe

            this.RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Gets the title of this view.
    /// </summary>
    public string CardTitle => this.resourceService["ScheduleCardTitle"];

    /// <summary>
    /// Gets the command that is executed when the start test button is clicked.
    /// </summary>
    public ICommand StartTestCommand { get; private set; }

    /// <summary>
    /// Gets a value indicating whether monitoring is enabled.
    /// </summary>
    public bool IsMonitoringEnabled => this.settingsProvider.GetSettings().Monitoring;

    #region Schedule tester

    public ObservableCollection<IPeriodButtonViewModel> SchedulePeriodButtonUserControlViewModels =>
        this.schedulePeriodButtonUserControlViewModels;

    public int SelectedSchedulePeriodButtonViewModelIndex
    {
        get => this.selectedSchedulePeriodButtonViewModelIndex;

        set
        {
            // Out-of-range values, including the -1 a failed lookup returns, are ignored and the
            // old selection is kept.
            if (value < 0)
            {
                return;
            }

            if (value >= this.SchedulePeriodButtonUserControlViewModels.Count)
            {
                return;
            }

            if (!this.SetStruct(ref this.selectedSchedulePeriodButtonViewModelIndex, value, null, nameof(this.SelectedSchedulePeriodButtonViewModelIndex)))
            {
                return;
            }

            // Setting the button also pushes its period into the period editor.
            this.SelectedSchedulePeriodButtonViewModel = this.SchedulePeriodButtonUserControlViewModels[value];
        }
    }

    /// <summary>
    /// Gets or sets the selected time interval user control.
    /// </summary>
    public IPeriodButtonViewModel SelectedSchedulePeriodButtonViewModel
    {
        get => this.selectedSchedulePeriodButtonViewModel;

        set
        {
            // A null value is ignored, so clearing a list selection in the view does not clear the
            // edited period.
            if (value == null)
            {
                return;
            }

            if (!this.SetReference(ref this.selectedSchedulePeriodButtonViewModel, value, null, nameof(this.SelectedSchedulePeriodButtonViewModel)))
            {
                return;
            }

            // Writes the field directly so the index setter does not run again and reselect the
            // same button.
            this.selectedSchedulePeriodButtonViewModelIndex = this.SchedulePeriodButtonUserControlViewModels.IndexOf(this.selectedSchedulePeriodButtonViewModel);
            this.SchedulePeriodUserControlViewModel.Period = this.selectedSchedulePeriodButtonViewModel.Period;
        }
    }

    /// <summary>
    /// Gets the delete period button visibility.
    /// </summary>
    public Visibility DeletePeriodButtonVisibility
    {
        get
        {
            // Delete is hidden while only one period is left, so the schedule always keeps at
            // least one.
            if (this.SchedulePeriodButtonUserControlViewModels.Count > 1)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
    }

    public IPeriodButtonViewModel SelectedSchedulePeriodButtonUserControlViewModel
    {
        get
        {
            // A negative index, which SelectPeriod leaves when no button matches, gives null.
            if (this.SelectedSchedulePeriodButtonViewModelIndex >= 0 &&
                this.SelectedSchedulePeriodButtonViewModelIndex <
                this.SchedulePeriodButtonUserControlViewModels.Count)
            {
                return this.SchedulePeriodButtonUserControlViewModels[this.SelectedSchedulePeriodButtonViewModelIndex];
            }

            return null;
        }
    }

    public ICommand AddPeriodCommand { get; }

    public ICommand DeletePeriodCommand { get; }

    public ICommand ClickPeriodCommand { get; }

    public ICommand SaveScheduleCommand { get; }

    public ICommand LoadScheduleCommand { get; }

    public ISchedulePeriodViewModel SchedulePeriodUserControlViewModel { get; }

    /// <summary>
    /// The index is set to -1 first so the setter sees a change and reassigns the button and the
    /// editor even when n equals the current index.
    /// </summary>
    private void SelectPeriod(int n)
    {
        this.selectedSchedulePeriodButtonViewModelIndex = -1;
        this.SelectedSchedulePeriodButtonViewModelIndex = n;
    }

    /// <summary>
    /// Handles changes of the schedule's periods.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The event args.
    /// </param>
    private void OnPeriodsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Additions get new buttons; every other action, such as remove, move or replace, only
        // reassigns periods to the existing buttons.
        if (e.Action == NotifyCollectionChangedAction.Add)
        {
            this.AddPeriodAndSelect(e.NewItems);
            return;
        }

        this.UpdatePeriodButtons();
    }

    /// <summary>
    /// Assigns the schedule's periods to the existing buttons in order and keeps the selection.
    /// </summary>
    private void UpdatePeriodButtons()
    {
        // Reads the selected period before buttons are reassigned, so the selection follows the
        // period rather than the old slot.
        var selectedPeriod = this.SelectedSchedulePeriodButtonUserControlViewModel?.Period;

        // Does nothing while the counts differ, so a removal leaves the button list unchanged
        // here.
        if (this.SchedulePeriodButtonUserControlViewModels.Count != this.schedule.Periods.Count)
        {
            return;
        }

        for (var i = 0; i < this.schedule.Periods.Count; i++)
        {
            this.SchedulePeriodButtonUserControlViewModels[i].Period = this.schedule.Periods[i];
        }

        if (selectedPeriod != null)
        {
            // If the period is gone, FindIndex returns -1, which the setter ignores.
            this.SelectedSchedulePeriodButtonViewModelIndex = this.SchedulePeriodButtonUserControlViewModels.ToList().FindIndex(x => x.Period == selectedPeriod);
        }
    }

    /// <summary>
    /// Adds buttons for the new periods and selects the last one.
    /// </summary>
    /// <param name="newItems"></param>
    private void AddPeriodAndSelect(IList newItems)
    {
        foreach (var item in newItems)
        {
            // Every added item must be a TestProfile; any other period type throws here.
            this.SchedulePeriodButtonUserControlViewModels.Add(new TestPeriodViewModel(this.resourceService) { Period = (TestProfile)item });
        }

        // Selects the last button, i.e. the last one added when items are appended at the end.
        this.SelectedSchedulePeriodButtonViewModel = this.SchedulePeriodButtonUserControlViewModels[this.SchedulePeriodButtonUserControlViewModels.Count - 1];
    }

    /// <summary>
    /// Refreshes the list of schedule period buttons.
    /// </summary>
    private void ReconstructPeriodButtons()
    {
        // The selected period is saved before Clear drops the buttons that hold it.
        var selectedPeriod = this.SelectedSchedulePeriodButtonUserControlViewModel?.Period;

        this.SchedulePeriodButtonUserControlViewModels.Clear();
        foreach (var period in this.Schedule.Periods)
        {
            this.SchedulePeriodButtonUserControlViewModels.Add(new TestPeriodViewModel(this.resourceService) { Period = period });
        }

        this.RaisePropertyChanged2(nameof(this.DeletePeriodButtonVisibility));

        if (selectedPeriod != null)
        {
            var selectedPeriodViewModelIndex = this.SchedulePeriodButtonUserControlViewModels.ToList().FindIndex(x => x.Period == selectedPeriod);
            // SelectPeriod forces the selection to be reapplied even if the index did not change,
            // so the editor shows the period from the rebuilt button.
            this.SelectPeriod(selectedPeriodViewModelIndex);
        }

        this.RaisePropertyChanged2(nameof(this.SelectedSchedulePeriodButtonViewModelIndex));
    }

    private void AddDefaultPeriod(object arg)
    {
        // Add raises CollectionChanged, and OnPeriodsChanged then creates and selects the new
        // button.
        this.Schedule.Periods.Add(new TestProfile());
        this.RaisePropertyChanged2(nameof(this.DeletePeriodButtonVisibility));
    }

    #endregion Schedule tester

    /// <summary>
    /// Called when the settings have changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The event args.
    /// </param>
    private void MonitoringSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Monitoring")
        {
            this.RaisePropertyChanged2(nameof(this.IsMonitoringEnabled));
        }
    }

    public void SaveSchedule(string fileName)
    {
        File.WriteAllText(fileName, JsonConvert.SerializeObject(this.scheduleDtoMapper.GetLandaraSchedule(this.Schedule), Formatting.Indented));
    }

    public void LoadSchedule(string fileName)
    {
        this.Schedule = this.scheduleDtoMapper.MapLandaraSchedule(JsonConvert.DeserializeObject<LandaraScheduleDto>(File.ReadAllText(fileName)));
    }

    private async Task StartTest(bool overrideSounds)
    {
        await ScheduleTestViewModel.ApplyLicenceHandlingAsync(this.stateStore, this.dialogHostController, this.Schedule.Periods);
        // Settings are saved before the run starts, so the executor works with the current
        // settings.
        this.settingsProvider.Save();
        await this.scheduleExecutor.StartScheduleAsync(this.Schedule, overrideSounds);
        this.RaisePropertyChanged2(nameof(this.IsMonitoringEnabled));
        this.RaisePropertyChanged2(StringResolver.ResolveString(-406622506));
    }

    public void ResetSchedule()
    {
    }

    #region IDragSource implementation

    /// <summary>
    /// Defines whether a drag start is allowed.
    /// </summary>
    /// <param name="dragInfo">Some information related to the drag.</param>
    /// <returns>True if the start of the drag is allowed.</returns>
    public bool CanStartDrag(IDragInfo dragInfo)
    {
        return true;
    }

    /// <summary>
    /// Called after the dragged data was dropped.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    public void Dropped(IDropInfo dropInfo)
    {
    }

    /// <summary>
    /// Called when a DoDragDrop is finished.
    /// </summary>
    /// <param name="effects">Copy, Move, None or a combination.</param>
    /// <param name="dragInfo">Some information related to the drag.</param>
    public void DragDropOperationFinished(DragDropEffects effects, IDragInfo dragInfo)
    {
        // After the move, the selected button may sit at a new position; this re-reads its index
        // from the reordered buttons.
        this.SelectedSchedulePeriodButtonViewModelIndex = this.SchedulePeriodButtonUserControlViewModels.IndexOf(this.selectedSchedulePeriodButtonViewModel);
        // Detached during the swap so that building the sorted collection does not reach
        // OnPeriodsChanged.
        this.Schedule.Periods.CollectionChanged -= this.OnPeriodsChanged;
        // Periods are sorted by the new button order. Example: if the buttons now show B, A, C,
        // the periods become B, A, C. A period with no button gets -1 and goes first.
        this.Schedule.Periods = new ObservableCollection<ITestSchedulePeriod>(this.Schedule.Periods.OrderBy(this.GetButtonIndex));
        this.Schedule.Periods.CollectionChanged += this.OnPeriodsChanged;
        this.UpdatePeriodButtons();
        this.RaisePropertyChanged2(string.Empty);
    }

    /// <summary>
    /// Called after the drag has been canceled.
    /// </summary>
    public void DragCancelled()
    {
    }

    /// <summary>
    /// Occurs if any exception is catched during drag and drop action.
    /// </summary>
    /// <param name="exception">Exception, System.Exception.</param>
    /// <remarks>If true, the exception should be marked as handled.</remarks>
    /// <returns>The exception handling status. True if handled.</returns>
    public bool TryCatchOccurredException(Exception exception)
    {
        return false;
    }

    #endregion

    #region IDropTarget implementation

    /// <summary>
    /// Checks whether the drop can be accepted by the target.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    /// <returns>True if the drop can be accepted.</returns>
    public static bool CanAcceptDrop(IDropInfo dropInfo)
    {
        var sourceBelongsToTargetDragDropContext = dropInfo?.DragInfo != null;
        if (!sourceBelongsToTargetDragDropContext)
        {
            return false;
        }

        if (!dropInfo.IsSameDragDropContextAsSource)
        {
            return false;
        }

        // Check if it's a RelativeInsertPosition.TargetItemCenter in a TreeViewItem
        var isTreeView =
            (dropInfo.InsertPosition & RelativeInsertPosition.TargetItemCenter)
            == RelativeInsertPosition.TargetItemCenter
            && dropInfo.VisualTargetItem is TreeViewItem;

        // Can't drag an item onto itself
        if (isTreeView && dropInfo.VisualTargetItem == dropInfo.DragInfo.VisualSourceItem)
        {
            return false;
        }

        // A move within the same collection needs only a list that accepts inserts; type checks
        // are skipped.
        if (dropInfo.DragInfo.SourceCollection == dropInfo.TargetCollection)
        {
            var targetList = dropInfo.TargetCollection.TryGetList();
            return targetList != null;
        }

        if (dropInfo.TargetCollection == null)
        {
            return false;
        }

        if (IsCompatibleCollection(dropInfo.TargetCollection, dropInfo.Data))
        {
            // Rejects a drop into a child items control of the item being dragged.
            return !IsItemAncestor(dropInfo.VisualTargetItem, dropInfo.DragInfo.VisualSourceItem);
        }

        return false;
    }

    /// <summary>
    /// Encapsulates the data into an enumerable object for iteration.
    /// </summary>
    /// <param name="data">The data object which is to be dropped.</param>
    /// <returns>An enumerable representation of the dropped data.</returns>
    private static System.Collections.IEnumerable HandleDropEnumerable(object data)
    {
        // A string is enumerable but counts as a single item, not as a sequence of characters.
        if (data is System.Collections.IEnumerable enumerable && !(enumerable is string))
        {
            return enumerable;
        }

        return System.Linq.Enumerable.Repeat(data, 1);
    }

    /// <summary>
    /// Makes the drop items selected in the CollectionView of the source.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    /// <param name="dropItems">The drop items.</param>
    /// <param name="select">
    /// A value indicating whether to apply the item templates before selecting.
    /// </param>
    /// <param name="setFocus">A value indicating whether to focus on the target.</param>
    public static void SelectDroppedItems(
        IDropInfo dropInfo,
        System.Collections.IEnumerable dropItems,
        bool select,
        bool setFocus)
    {
        if (dropInfo == null)
        {
            throw new ArgumentNullException(nameof(dropInfo));
        }

        if (dropItems == null)
        {
            throw new ArgumentNullException(nameof(dropItems));
        }

        if (!(dropInfo.VisualTarget is ItemsControl itemsControl))
        {
            return;
        }

        // special case for target tree node: add drop items below target node instead of inside it
        var treeViewItem = dropInfo.VisualTargetItem as TreeViewItem;
        var isTreeView = treeViewItem != null
                         && treeViewItem.HasHeader && treeViewItem.HasItems &&
                         treeViewItem.IsExpanded;

        var parentItemsControl = isTreeView
            ? treeViewItem
            : dropInfo.VisualTargetItem != null
                ? ItemsControl.ItemsControlFromItemContainer(dropInfo.VisualTargetItem)
                : itemsControl;
        parentItemsControl = parentItemsControl ?? itemsControl;

        // must clear the current selection
        parentItemsControl.ClearSelectedItems();

        // set new selection
        foreach (var dropItem in dropItems)
        {
            if (select)
            {
                // must apply template before calling ItemContainerGenerator.ContainerFromItem()
                if (parentItemsControl.ItemContainerGenerator.ContainerFromItem(dropItem) is FrameworkElement
                    item)
                {
                    item.ApplyTemplate();
                }
            }

            parentItemsControl.SetItemSelected(dropItem, true);
        }

        if (setFocus)
        {
            itemsControl.Focus();
        }
    }

    /// <summary>
    /// Checks whether a drop is copy-like.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    /// <returns>True if the drop is copy-like.</returns>
    public static bool IsCopyDrop(IDropInfo dropInfo)
    {
        if (dropInfo?.DragInfo == null)
        {
            return false;
        }

        // Copy is used when the configured copy key is held, or when the copy state includes the
        // left mouse button.
        var copyKeyIsPressed =
            (dropInfo.DragInfo.DragDropCopyKeyState != DragDropKeyStates.None
             && dropInfo.KeyStates.HasFlag(dropInfo.DragInfo.DragDropCopyKeyState))
            || (dropInfo.DragInfo.DragDropCopyKeyState & DragDropKeyStates.LeftMouseButton)
            == DragDropKeyStates.LeftMouseButton;

        // A drag that starts on a list box item or a headered control is never treated as a copy.
        var ctrlIsNotDown = !(dropInfo.DragInfo.SourceItem is HeaderedContentControl)
                            && !(dropInfo.DragInfo.SourceItem is HeaderedItemsControl)
                            && !(dropInfo.DragInfo.SourceItem is ListBoxItem);

        copyKeyIsPressed &= ctrlIsNotDown;
        return copyKeyIsPressed;
    }

    /// <summary>
    /// Called when the data is being dragged over the drop target.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    public void DragOver(IDropInfo dropInfo)
    {
        if (!CanAcceptDrop(dropInfo))
        {
            return;
        }

        dropInfo.Effects = IsCopyDrop(dropInfo) ? DragDropEffects.Copy : DragDropEffects.Move;

        // Check if it's a RelativeInsertPosition.TargetItemCenter in a TreeViewItem
        var isTreeView =
            (dropInfo.InsertPosition & RelativeInsertPosition.TargetItemCenter)
            == RelativeInsertPosition.TargetItemCenter
            && dropInfo.VisualTargetItem is TreeViewItem;

        dropInfo.DropTargetAdorner = isTreeView
                        ? DropTargetAdorners.Highlight
                        : DropTargetAdorners.Insert;
    }

    /// <summary>
    /// Called when dropping has finished.
    /// </summary>
    /// <param name="dropInfo">Some information related to the drop.</param>
    public void Drop(IDropInfo dropInfo)
    {
        if (dropInfo?.DragInfo == null)
        {
            return;
        }

        var insertIndex = dropInfo.UnfilteredInsertIndex;

        var collectionView = dropInfo.VisualTarget as ItemsControl;
        if (collectionView != null)
        {
            var itemCollectionView = collectionView.Items as IEditableCollectionView;
            if (itemCollectionView != null)
            {
                var newItemPlaceholderPosition = itemCollectionView.NewItemPlaceholderPosition;
                switch (newItemPlaceholderPosition)
                {
                    // Keeps the insert away from the new-item placeholder row. Example: inserting
                    // at 0 when the placeholder is at the beginning becomes 1.
                    case NewItemPlaceholderPosition.AtBeginning when insertIndex == 0:
                        ++insertIndex;
                        break;
                    case NewItemPlaceholderPosition.AtEnd when insertIndex == collectionView.Items.Count:
                        --insertIndex;
                        break;
                }
            }
        }

        var targetList = dropInfo.TargetCollection.TryGetList();
        // Data is copied to a list first, so removing items from the source does not change what
        // gets inserted.
        var data = HandleDropEnumerable(dropInfo.Data).OfType<object>().ToList();

        var copyDataItem = IsCopyDrop(dropInfo);
        if (!copyDataItem)
        {
            // Remove the drag items from the source collection.
            var sourceList = dropInfo.DragInfo.SourceCollection.TryGetList();
            if (sourceList != null)
            {
                foreach (var o in data)
                {
                    var index = sourceList.IndexOf(o);
                    if (index == -1)
                    {
                        continue;
                    }

                    sourceList.RemoveAt(index);

                    // Removing an item before the insert position within the same list shifts that position down.
                    if (targetList != null && Equals(sourceList, targetList) && index < insertIndex)
                    {
                        // Example: moving the item at 1 to insert index 4 in the same list removes
                        // it first, so it is inserted at 3.
                        --insertIndex;
                    }
                }
            }
        }

        // If the target collection is a list, all elements are inserted into it.
        if (targetList != null)
        {
            var insertedItems = new List<object>();
            var copyData = (dropInfo.Effects
                            & (DragDropEffects.Copy | DragDropEffects.Link))
                           != 0;

            foreach (var o in data)
            {
                var insertionObject = o;
                if (copyData)
                {
                    if (insertionObject is ICloneable cloneable)
                    {
                        insertionObject = cloneable.Clone();
                    }
                }

                insertedItems.Add(insertionObject);
                // Items keep their dragged order, because each one goes right after the previous.
                targetList.Insert(insertIndex++, insertionObject);
            }

            var select = collectionView is TabControl
                         || (collectionView != null && GongSolutions.Wpf.DragDrop.DragDrop.GetSelectDroppedItems(collectionView));
            if (!select)
            {
                return;
            }

            SelectDroppedItems(dropInfo, insertedItems, true, true);
        }
    }

    /// <summary>
    /// Defines whether a drag target is under the drag source.
    /// </summary>
    /// <param name="target">The target to check for.</param>
    /// <param name="source">The source the target could be under.</param>
    /// <returns>True if the target is under the source.</returns>
    protected static bool IsItemAncestor(UIElement target, UIElement source)
    {
        // Walks up from the target through the items controls that contain it and checks whether
        // the source is one of them.
        for (var parent = ItemsControl.ItemsControlFromItemContainer(target);
             parent != null;
             parent = ItemsControl.ItemsControlFromItemContainer(parent))
        {
            if (parent == source)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Defines whether the target collection can receive an object of a
    /// certain type.
    /// </summary>
    /// <param name="targetCollection">
    /// The target collection that is to receive the drop.
    /// </param>
    /// <param name="data">The object that is to be dropped in the collection.</param>
    /// <returns>
    /// True if the target collection can receive a certain object.
    /// </returns>
    protected static bool IsCompatibleCollection(IEnumerable targetCollection, object data)
    {
        // Collects the element types of every IEnumerable<T> the collection implements.
        var enumerableInterfaces = targetCollection.GetType().FindInterfaces(IsGenericEnumerable, null);
        Type[] enumeratedTypes =
            enumerableInterfaces.Select(x => x.GetGenericArguments().Single()).ToArray();

        if (enumeratedTypes.Any())
        {
            var commonBaseClass = TypeUtilities.GetCommonBaseClass(HandleDropEnumerable(data));
            // The drop is allowed if all dropped items share a base class that one of those
            // element types accepts.
            return enumeratedTypes.Any(t => t.IsAssignableFrom(commonBaseClass));
        }

        // could not determine a generic collection interface, fall back to IList
        return targetCollection is IList || targetCollection is ICollectionView;
    }

    private int GetButtonIndex(ITestSchedulePeriod period)
    {
        // Returns -1 for a period that has no button.
        return this.SchedulePeriodButtonUserControlViewModels.ToList().FindIndex(x => x.Period == period);
    }

    internal static bool IsGenericEnumerable(Type type, object criteria)
    {
        return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>);
    }

    #endregion
}
