/*
 * Backs a GPU picker. The constructor builds one selectable item per GPU from the log repository,
 * with Index equal to its position, and listens to each item and to the localizer. SetSelectedGpus
 * stores the list of selected indices, fills in a default when it is empty, and pushes the
 * selection onto the items. Card changes then add or remove their index in that same list and
 * re-raise two property names. SetSelectedGpus must run before any card changes or HasError is
 * read, because _selectedIndices is assigned only there.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public sealed class GraphicCardSelectionViewModel : NotifyPropertyChangedBase, IGpuSelectViewModel, INotifyPropertyChanged
{
    private readonly IRepositoryFactory _repositoryFactory;
    private readonly ILocalizer _localizer;
    private ObservableCollection<SelectableItem> _graphicCards;
    private List<int> _selectedIndices;
    public GraphicCardSelectionViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizer)
    {
        _repositoryFactory = repositoryFactory;
        _localizer = localizer;
        _graphicCards = new ObservableCollection<SelectableItem>();
        _localizer.PropertyChanged += OnLocalizerPropertyChanged;
        for (int x = 0; x < _repositoryFactory.GetLogRepository().GetGpus().Count; x++)
        {
            SelectableItem tempModel = new SelectableItem()
            {
                Index = x,
                IsSelected = false,
                Name = _repositoryFactory.GetLogRepository().GetGpus()[x].Name
            };
            tempModel.PropertyChanged += OnCardPropertyChanged;
            _graphicCards.Add(tempModel);
        }
    }
    private void OnCardPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only one property name matters here, and other item notifications are ignored. Adding
        // skips an index already present, and removal drops every copy of the index.
        if (e.PropertyName == StringResolver.ResolveString(-406671523))
        {
            SelectableItem model1 = (SelectableItem)sender;
            if (model1.IsSelected)
            {
                if (!_selectedIndices.Contains(model1.Index))
                {
                    _selectedIndices.Add(model1.Index);
                }
                RaisePropertyChanged2(StringResolver.ResolveString(-406629662));
                RaisePropertyChanged2(StringResolver.ResolveString(-406629643));
                return;
            }
            _selectedIndices.RemoveAll((int i) => i == model1.Index);
            RaisePropertyChanged2(StringResolver.ResolveString(-406629662));
            RaisePropertyChanged2(StringResolver.ResolveString(-406629643));
        }
    }
    public ObservableCollection<SelectableItem> GraphicCards
    {
        get => _graphicCards;
        set => SetReference(ref _graphicCards, value, null, StringResolver.ResolveString(-406671510));
    }

    /// <summary>
    /// An empty selection counts as an error, and Error then returns the localized message instead
    /// of an empty string.
    /// </summary>
    public bool HasError => _selectedIndices.Count == 0;

    public string Error => HasError ? _localizer[StringResolver.ResolveString(-406671495)] : string.Empty;

    public void SetSelectedGpus(List<int> selectedGpus)
    {
        // The caller's list is kept by reference, so the defaults added below and later card
        // changes also show up in it.
        _selectedIndices = selectedGpus;
        if (_selectedIndices.Count == 0)
        {
            // With nothing selected, this picks the first GPU whose upper-cased description
            // contains either resolved text. For example, GPUs [A, B, C] with only B matching give
            // [1]. If none matches, index 0 is used even when there are no GPUs.
            for (int gpuCount = 0; gpuCount < _repositoryFactory.GetLogRepository().GetGpus().Count; gpuCount++)
            {
                AdapterInfoBase gpu = _repositoryFactory.GetLogRepository().GetGpus()[gpuCount];
                if (gpu.Description.ToUpper().Contains(StringResolver.ResolveString(-406673236)) || gpu.Description.ToUpper().Contains(StringResolver.ResolveString(-406673231)))
                {
                    _selectedIndices.Add(gpuCount);
                    break;
                }
            }
            if (_selectedIndices.Count == 0)
            {
                _selectedIndices.Add(0);
            }
        }
        foreach (SelectableItem v in _graphicCards)
        {
            v.IsSelected = _selectedIndices.Contains(v.Index);
        }
    }

    public string GpuSelectTitle => _localizer[StringResolver.ResolveString(-406673209)];
    public string GpuTitle => _localizer[StringResolver.ResolveString(-406673192)];
    public string GpuToolTip => _localizer[StringResolver.ResolveString(-406673159)];

    /// <summary>
    /// An empty property name tells bindings that every property changed, so all localized texts
    /// refresh.
    /// </summary>
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
