/*
 * Keeps a strip of period buttons in step with the periods of a test schedule and passes the
 * selected period to the main view model. It also acts as the drag source and drop target that
 * reorder those buttons. Button view models are rebuilt from the schedule's Periods collection,
 * whose CollectionChanged events go either to incremental add logic or to a resync. Selection is
 * held both as an item and as an index, and each setter keeps the other in line. When a drag
 * finishes, the periods are re-sorted to match the new button order. Localization changes re-raise
 * all properties, and changes to the monitoring setting re-raise IsMonitoringEnabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop;
using GongSolutions.Wpf.DragDrop.Utilities;
using Microsoft.Win32;
using GarteVio.Models.Schedule;
using GarteVio.Settings;

public sealed partial class ScheduleViewModel2 : ViewModelBase, IComplexScheduleViewModel, IDragSource, IDropTarget
{
    private readonly ILocalizationService _constantDataProvider;
    private readonly IStorageProvider _dataController;
    private readonly IScheduleExecutor _automatedTestsViewModel;
    private readonly ICommandLineArgumentsProvider _commandLineArgumentsProvider;
    private readonly IScheduleDtoMapper _scheduleDtoMapper;
    private readonly SaveFileDialog _saveFileDialog;
    private readonly OpenFileDialog _openFileDialog;
    /// <summary>
    /// The constructor seeds this with a Custom schedule; the Schedule setter replaces it and moves
    /// the CollectionChanged subscription to the new Periods.
    /// </summary>
    private ITestSchedule _schedule;

    private IScheduleListItem _schedulePeriodButtonUserControlViewModel;
    private IScheduleListItem _selectedSchedulePeriodButtonViewModel;
    /// <summary>
    /// Can stay at -1 after a forced reselection whose target index is rejected, for example when
    /// the button list is empty.
    /// </summary>
    private int _selectedSchedulePeriodButtonViewModelIndex;

    public ScheduleViewModel2(
        IMainViewModel schedulePeriodUserControlViewModel,
        IStorageProvider dataController,
        ICommandLineArgumentsProvider commandLineArgumentsProvider,
        ILocalizationService constantDataProvider,
        IScheduleExecutor automatedTestsViewModel,
        ISensorFactory schedulePagesViewsModelsProvider,
        IScheduleDtoMapper scheduleDtoMapper)
    {
        SchedulePeriodButtonUserControlViewModels = new ObservableCollection<IScheduleListItem>();
        _schedule = schedulePagesViewsModelsProvider.GetSchedule(LandaraScheduleType.Custom);
        SchedulePeriodUserControlViewModel = schedulePeriodUserControlViewModel;
        _dataController = dataController;
        _commandLineArgumentsProvider = commandLineArgumentsProvider;
        _constantDataProvider = constantDataProvider;
        _automatedTestsViewModel = automatedTestsViewModel;
        _scheduleDtoMapper = scheduleDtoMapper;
        // Buttons are built before subscribing, so the initial periods are wrapped here directly
        // instead of through AddPeriod.
        CreateSchedulePeriodButtonUserControlViewModels();
        _schedule.Periods.CollectionChanged += SchedulePeriods_CollectionChanged!;
        _constantDataProvider.PropertyChanged += (_, _) => OnPropertyChanged(string.Empty);
        _dataController.Settings().PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(SettingsModel.Monitoring))
            {
                OnPropertyChanged(nameof(IsMonitoringEnabled));
            }
        };
        _saveFileDialog = new SaveFileDialog { Filter = TestSettings.ScheduleFilesFilter };
        _openFileDialog = new OpenFileDialog { Filter = TestSettings.ScheduleFilesFilter };

        // Sends the clicked object, cast to ITestConfig2, straight to the main view model; the
        // selection index and selected item are not updated by this path.
        ClickPeriodCommand = new RelayCommand(o =>
        {
            if (o != null)
            {
                SchedulePeriodUserControlViewModel.Period = (ITestConfig2)o;
            }
        });
        // Adding to Periods raises CollectionChanged, so AddPeriod creates the new button and
        // selects it before this notification runs.
        AddPeriodCommand = new RelayCommand(_ =>
        {
            _schedule.Periods.Add(new TestSettings());
            OnPropertyChanged("SchedulePeriodButtonUserControlViewModels");
        });
        SaveScheduleCommand = new RelayCommand(_ => { });
        LoadScheduleCommand = new RelayCommand(_ => { });
        DeletePeriodCommand = new RelayCommand(_ => { });
    }

    public ITestSchedule Schedule
    {
        get => _schedule;
        set
        {
            var oldSchedule = _schedule;
            // When SetValue reports no change, buttons and subscriptions are left as they are.
            if (!SetValue(ref _schedule, value))
            {
                return;
            }

            // The handler is detached from the old collection first, so its later events no reach
            // this view model; it is attached to the new one only after the rebuild.
            oldSchedule.Periods.CollectionChanged -= SchedulePeriods_CollectionChanged!;
            CreateSchedulePeriodButtonUserControlViewModels();
            _schedule.Periods.CollectionChanged += SchedulePeriods_CollectionChanged!;
            // This is ignored when the list is empty.
            OnSchedulePeriodButtonUserControlViewModelClick(0);
            OnPropertyChanged(string.Empty);
        }
    }

    public string CardTitle => _constantDataProvider["RepetitionTestingPage_CardTitle"];

    public ICommand StartTestCommand { get; private set; }

    public bool IsMonitoringEnabled => _dataController.Settings().Monitoring;

    public ObservableCollection<IScheduleListItem> SchedulePeriodButtonUserControlViewModels { get; }

    public int SelectedSchedulePeriodButtonViewModelIndex
    {
        get => _selectedSchedulePeriodButtonViewModelIndex;
        set
        {
            // Out-of-range values are dropped silently rather than clamped; with 3 buttons, both 3
            // and -1 leave the index unchanged.
            if (value < 0)
            {
                return;
            }

            if (value >= SchedulePeriodButtonUserControlViewModels.Count)
            {
                return;
            }

            if (!SetValue(ref _selectedSchedulePeriodButtonViewModelIndex, value))
            {
                return;
            }

            // Assigning the item runs the other setter, which recomputes the same index and pushes
            // the period to the main view model.
            SelectedSchedulePeriodButtonViewModel = SchedulePeriodButtonUserControlViewModels[value];
        }
    }

    public IScheduleListItem SelectedSchedulePeriodButtonViewModel
    {
        get => _selectedSchedulePeriodButtonViewModel;
        set
        {
            // A null assignment is ignored, so the previous selection stays in place.
            if (value == null!)
            {
                return;
            }

            if (!SetValue(ref _selectedSchedulePeriodButtonViewModel, value))
            {
                return;
            }

            // The field is written directly so the index setter is not re-entered; as a result, no
            // index change notification is raised from here.
            _selectedSchedulePeriodButtonViewModelIndex = SchedulePeriodButtonUserControlViewModels.IndexOf(_selectedSchedulePeriodButtonViewModel);
            SchedulePeriodUserControlViewModel.Period = _selectedSchedulePeriodButtonViewModel.Period;
        }
    }

    /// <summary>
    /// Deletion is offered only while at least two buttons exist.
    /// </summary>
    public Visibility DeletePeriodButtonVisibility =>
        SchedulePeriodButtonUserControlViewModels.Count > 1
            ? Visibility.Visible
            : Visibility.Collapsed;

    /// <summary>
    /// Null when the stored index is negative or past the end, for example after the list shrank.
    /// </summary>
    public IScheduleListItem? SelectedSchedulePeriodButtonUserControlViewModel =>
        SelectedSchedulePeriodButtonViewModelIndex >= 0 &&
        SelectedSchedulePeriodButtonViewModelIndex < SchedulePeriodButtonUserControlViewModels.Count
            ? SchedulePeriodButtonUserControlViewModels[SelectedSchedulePeriodButtonViewModelIndex]
            : null;

    public ICommand AddPeriodCommand { get; }

    public ICommand DeletePeriodCommand { get; }

    public ICommand ClickPeriodCommand { get; }

    public ICommand SaveScheduleCommand { get; }

    public ICommand LoadScheduleCommand { get; }

    public IMainViewModel SchedulePeriodUserControlViewModel { get; }

    private void OnSchedulePeriodButtonUserControlViewModelClick(int index)
    {
        // Resetting to -1 first makes SetValue see a change even when the same index is requested
        // again. For example, with 0 stored, a click on 0 still pushes the period to the main view
        // model.
        _selectedSchedulePeriodButtonViewModelIndex = -1;
        SelectedSchedulePeriodButtonViewModelIndex = index;
    }

    private void SchedulePeriods_CollectionChanged(
        object sender,
        NotifyCollectionChangedEventArgs eventArgs)
    {
        // Only Add is handled incrementally; Remove, Replace, Move and Reset all go through
        // ModifyPeriods.
        if (eventArgs.Action == NotifyCollectionChangedAction.Add)
        {
            AddPeriod(eventArgs.NewItems);
        }
        else
        {
            ModifyPeriods();
        }
    }

    private void ModifyPeriods()
    {
        var selectedSchedulePeriod = SelectedSchedulePeriodButtonUserControlViewModel?.Period;
        // The resync runs only when the counts match, as after a Move or Replace. After a Remove
        // the counts differ, and the buttons are left untouched.
        if (SchedulePeriodButtonUserControlViewModels.Count != _schedule.Periods.Count)
        {
            return;
        }

        for (var i = 0; i < _schedule.Periods.Count; i++)
        {
            // Existing button view models are reused and re-pointed at the period in the same
            // position.
            SchedulePeriodButtonUserControlViewModels[i].Period = _schedule.Periods[i];
        }

        if (selectedSchedulePeriod != null)
        {
            // The earlier selection is found again by reference. If it is gone, FindIndex yields
            // -1, which the index setter ignores.
            SelectedSchedulePeriodButtonViewModelIndex = SchedulePeriodButtonUserControlViewModels.ToList()
                .FindIndex(vm => vm.Period == selectedSchedulePeriod);
        }
    }

    private void AddPeriod(System.Collections.IList items)
    {
        // New items must be TestSettings, because the foreach casts each one to that type.
        foreach (TestSettings period in items)
        {
            SchedulePeriodButtonUserControlViewModels.Add(new TestPeriodViewModel(_constantDataProvider)
            {
                Period = period
            });
        }

        // Buttons are appended, so the last one is the newest; in a batch, the final added period
        // ends up selected.
        SelectedSchedulePeriodButtonViewModel =
            SchedulePeriodButtonUserControlViewModels[SchedulePeriodButtonUserControlViewModels.Count - 1];
    }

    private void CreateSchedulePeriodButtonUserControlViewModels()
    {
        // The current selection is read before Clear, because clearing empties the list that this
        // computed property indexes.
        var selectedPeriod = SelectedSchedulePeriodButtonUserControlViewModel?.Period;
        SchedulePeriodButtonUserControlViewModels.Clear();
        foreach (var period in _schedule.Periods)
        {
            SchedulePeriodButtonUserControlViewModels.Add(new TestPeriodViewModel(_constantDataProvider)
            {
                Period = period,
            });
        }
        
        OnPropertyChanged("SchedulePeriodButtonUserControlViewModels");
        if (selectedPeriod != null)
        {
            // The selection is restored by reference in the rebuilt list. If no match is found,
            // the index stays -1 and no period is pushed.
            OnSchedulePeriodButtonUserControlViewModelClick(SchedulePeriodButtonUserControlViewModels.ToList()
                .FindIndex(x => x.Period == selectedPeriod));   
        }                
        // Raised unconditionally because the index field may have been changed directly rather
        // than through the property.
        OnPropertyChanged("SelectedSchedulePeriodButtonViewModelIndex");
    }

    public void RefreshSchedule()
    {
    }

    public void DragCancelled()
    {
    }

    public bool CanStartDrag(IDragInfo dragInfo) => true;

    public void Dropped(IDropInfo dropInfo)
    {
    }

    public void DragDropOperationFinished(DragDropEffects operationResult, IDragInfo dragInfo)
    {
        SelectedSchedulePeriodButtonViewModelIndex = SchedulePeriodButtonUserControlViewModels.IndexOf(_schedulePeriodButtonUserControlViewModel);
        // The handler is detached from the old collection before it is replaced and attached to
        // the new one afterwards, so swapping the instance triggers no add or resync.
        _schedule.Periods.CollectionChanged -= SchedulePeriods_CollectionChanged!;
        // Periods are sorted by the position of their buttons, which the drop has already
        // reordered. For example, buttons [B, A] turn periods [A, B] into [B, A]. OrderBy is
        // stable, and a period with no button gets -1 and sorts first.
        _schedule.Periods = new ObservableCollection<ITestConfig2>(_schedule.Periods.OrderBy(IndexOf));
        _schedule.Periods.CollectionChanged += SchedulePeriods_CollectionChanged!;
        // The counts match after a pure reorder, so ModifyPeriods re-points each button at the
        // period in its position and restores the selection.
        ModifyPeriods();
        OnPropertyChanged(string.Empty);
    }

    /// <summary>
    /// Periods are compared by reference with a linear scan, and the scan repeats for each period
    /// sorted.
    /// </summary>
    private int IndexOf(ITestConfig2 schedulePeriod) => SchedulePeriodButtonUserControlViewModels.ToList().FindIndex(x => x.Period == schedulePeriod);
    public bool TryCatchOccurredException(Exception exception) => false;

    public static bool CanAcceptDrop(IDropInfo dropInfo)
    {
        if (dropInfo == null || dropInfo.DragInfo == null)
        {
            return false;
        }

        if (!dropInfo.IsSameDragDropContextAsSource)
        {
            return false;
        }

        // A drop on the centre of a tree item means dropping into that item, so dropping an item
        // onto itself is refused.
        var sourceItemInTreeView = (dropInfo.InsertPosition & RelativeInsertPosition.TargetItemCenter) ==
                                   RelativeInsertPosition.TargetItemCenter &&
                                   dropInfo.VisualTargetItem is System.Windows.Controls.TreeViewItem;
        if (sourceItemInTreeView && ReferenceEquals(dropInfo.VisualTargetItem, dropInfo.DragInfo.VisualSourceItem))
        {
            return false;
        }

        // Reordering within a single collection is allowed whenever that collection can be treated
        // as a list.
        if (ReferenceEquals(dropInfo.DragInfo.SourceCollection, dropInfo.TargetCollection))
        {
            System.Collections.IList? list = GongSolutions.Wpf.DragDrop.Utilities.TypeUtilities.TryGetList(dropInfo.TargetCollection);
            return list != null;
        }

        if (dropInfo.TargetCollection == null)
        {
            return false;
        }

        // A different collection accepts the drop when the element types fit and the target does
        // not sit inside the dragged item.
        if (IsCompatibleCollection(dropInfo.TargetCollection, dropInfo.Data))
        {
            var veto = IsDescendantItem(dropInfo.VisualTargetItem, dropInfo.DragInfo.VisualSourceItem);
            return !veto;
        }

        return false;
    }
    
    /// <summary>
    /// Strings are wrapped as one item rather than enumerated, so "abc" yields one element, not
    /// three characters.
    /// </summary>
    private static IEnumerable TryGetEnumerable(object o) => o switch
    {
        IEnumerable enumerable when !(enumerable is string) => enumerable,
        _ => Enumerable.Repeat(o, 1)
    };
    
    public static void SelectDroppedItems(IDropInfo dropInfo, IEnumerable items, bool alwaysSelectContainer, bool focus)
    {
        if (dropInfo == null)
        {
            throw new ArgumentNullException(nameof (dropInfo));
        }

        if (items == null)
        {
            throw new ArgumentNullException(nameof (items));
        }

        // Without an ItemsControl target there is nothing to select in.
        var targetItemsControl = dropInfo.VisualTarget as System.Windows.Controls.ItemsControl;
        if (targetItemsControl == null)
        {
            return;
        }

        var visualTargetItem = dropInfo.VisualTargetItem as System.Windows.Controls.TreeViewItem;
        // An expanded tree item that has a header and children takes the selection itself.
        // Otherwise the owner of the target container is used, or the target control when there is
        // no target item.
        var containersAvailable = visualTargetItem is { HasHeader: true, HasItems: true, IsExpanded: true };
        var selectionItemsControl = containersAvailable
            ? visualTargetItem
            : dropInfo.VisualTargetItem != null
                ? System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(dropInfo.VisualTargetItem)
                : targetItemsControl;
        // Falls back to the target control when no owning ItemsControl is found for the container.
        selectionItemsControl ??= targetItemsControl;
        selectionItemsControl.ClearSelectedItems();
        foreach (var dataItem in items)
        {
            if (alwaysSelectContainer)
            {
                (selectionItemsControl.ItemContainerGenerator.ContainerFromItem(dataItem) as FrameworkElement)
                    ?.ApplyTemplate();
            }

            selectionItemsControl.SetItemSelected(dataItem, true);
        }

        if (focus)
        {
            targetItemsControl.Focus();
        }
    }

    public static bool IsCopyDrop(IDropInfo dropInfo)
    {
        if (dropInfo == null)
        {
            return false;
        }

        if (dropInfo.DragInfo == null)
        {
            return false;
        }

        // The drop is a copy when a non-zero copy key state is held down, or when bit 1 of the
        // configured copy key state is set.
        var keystate = dropInfo.DragInfo.DragDropCopyKeyState != 0 && dropInfo.KeyStates.HasFlag(dropInfo.DragInfo.DragDropCopyKeyState) ||
                       ((int)dropInfo.DragInfo.DragDropCopyKeyState & 1) == 1;
        // Drags that start from a headered control or a ListBoxItem are always treated as moves.
        keystate = keystate && !(dropInfo.DragInfo.SourceItem is System.Windows.Controls.HeaderedContentControl) && !(dropInfo.DragInfo.SourceItem is System.Windows.Controls.HeaderedItemsControl) && !(dropInfo.DragInfo.SourceItem is System.Windows.Controls.ListBoxItem);
        return keystate;
    }

    public void DragOver(IDropInfo dropInfo)
    {
        if (CanAcceptDrop(dropInfo))
        {
            // Effects and the adorner are set only when the drop is accepted; otherwise whatever
            // values dropInfo already holds are kept.
            dropInfo.Effects = IsCopyDrop(dropInfo) ? DragDropEffects.Copy : DragDropEffects.Move;
            var highlightTreeView = (dropInfo.InsertPosition & RelativeInsertPosition.TargetItemCenter) ==
                                      RelativeInsertPosition.TargetItemCenter &&
                                      dropInfo.VisualTargetItem is System.Windows.Controls.TreeViewItem;
            dropInfo.DropTargetAdorner = highlightTreeView ? DropTargetAdorners.Highlight : DropTargetAdorners.Insert;
        }
    }

    public void Drop(IDropInfo dropInfo)
    {
        if (dropInfo == null || dropInfo.DragInfo == null)
        {
            return;
        }

        // The index is shifted past a new-item placeholder. For example, with the placeholder at
        // the beginning, index 0 becomes 1; with it at the end, an index equal to Count becomes
        // Count - 1.
        int insertIndex = dropInfo.UnfilteredInsertIndex;
        var control = dropInfo.VisualTarget as System.Windows.Controls.ItemsControl;
        if (control != null &&
            control.Items is IEditableCollectionView editableView)
        {
            var newItemPlaceholderPosition = editableView.NewItemPlaceholderPosition;
            if (newItemPlaceholderPosition == NewItemPlaceholderPosition.AtBeginning && insertIndex == 0)
            {
                insertIndex = insertIndex + 1;
            }
            else if (newItemPlaceholderPosition == NewItemPlaceholderPosition.AtEnd &&
                     insertIndex == ((System.Windows.Data.CollectionView)control.Items).Count)
            {
                insertIndex = insertIndex - 1;
            }
        }

        var targetList = GongSolutions.Wpf.DragDrop.Utilities.TypeUtilities.TryGetList(dropInfo.TargetCollection);
        var data = TryGetEnumerable(dropInfo.Data).OfType<object>().ToList();
        bool copyData = IsCopyDrop(dropInfo);
        // A move removes each dragged item from the source list before anything is inserted.
        if (!copyData)
        {
            var sourceList = GongSolutions.Wpf.DragDrop.Utilities.TypeUtilities.TryGetList(dropInfo.DragInfo.SourceCollection);
            if (sourceList != null)
            {
                foreach (var o in data)
                {
                    int index = sourceList.IndexOf(o);
                    if (index != -1)
                    {
                        sourceList.RemoveAt(index);
                        // Removing an item that sits before the insert point shifts that point
                        // down by one. With [A, B, C, D], moving A to index 3 gives [B, C, D] and
                        // index 2, so the result is [B, C, A, D].
                        if (targetList != null && object.Equals(sourceList, targetList) && index < insertIndex)
                        {
                            --insertIndex;
                        }
                    }
                }
            }
        }

        if (targetList != null)
        {
            List<object> items = new List<object>();
            // Cloning follows the Effects chosen in DragOver, not copyData. Only ICloneable items
            // are cloned; all others are inserted as the same instance.
            bool cloneData = (dropInfo.Effects & DragDropEffects.Copy) == DragDropEffects.Copy ||
                             (dropInfo.Effects & DragDropEffects.Link) == DragDropEffects.Link;
            foreach (object obj in data)
            {
                object item = obj;
                if (cloneData && item is System.ICloneable cloneable)
                    item = cloneable.Clone();
                items.Add(item);
                targetList.Insert(insertIndex++, item);
            }

            // Dropped items are selected in a TabControl, or when the control has the library's
            // SelectDroppedItems attached property turned on.
            bool selectDroppedItems = control is System.Windows.Controls.TabControl ||
                                      control != null && GongSolutions.Wpf.DragDrop.DragDrop.GetSelectDroppedItems(control);
            if (selectDroppedItems)
                SelectDroppedItems(dropInfo, (IEnumerable) items, true, true);
        }
    }
    
    protected static bool IsDescendantItem(
        System.Windows.UIElement targetItem,
        System.Windows.UIElement sourceItem)
    {
        // Walks up through the ItemsControls that own each container, starting above the target.
        // It returns true when the dragged item is one of the target's ancestors.
        var childItem = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer((DependencyObject) targetItem);
        while (childItem != null)
        {
            if (ReferenceEquals(childItem, sourceItem))
                return true;
            childItem = System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer((DependencyObject)childItem);
        }

        return false;
    }
    protected static bool IsCompatibleCollection(System.Collections.IEnumerable enumerable, object data)
    {
        // Collects the closed IEnumerable<T> interfaces of the target type; Single() holds because
        // IEnumerable<> has exactly one type argument.
        var interfaces = enumerable.GetType().FindInterfaces(IsEnumerableFilter, null);
        var source = interfaces.Select(type => type.GetGenericArguments().Single());
        if (source.Any())
        {
            var commonBaseClass = GongSolutions.Wpf.DragDrop.Utilities.TypeUtilities.GetCommonBaseClass(TryGetEnumerable(data));
            // Accepted when any element type can hold the common base class of the dragged data.
            return source.Any(candidate => candidate.IsAssignableFrom(commonBaseClass));
        }

        // Without a generic IEnumerable, only an IList or an ICollectionView is treated as a
        // possible target.
        return enumerable is System.Collections.IList || enumerable is System.ComponentModel.ICollectionView;
    }

    /// <summary>
    /// A TypeFilter that matches constructed IEnumerable&lt;T&gt; interfaces for FindInterfaces;
    /// the criteria argument is ignored.
    /// </summary>
    internal static bool IsEnumerableFilter(Type type, object criteria)
    {
        return type.IsGenericType && type.GetGenericTypeDefinition() == typeof (IEnumerable<>);
    }
}
