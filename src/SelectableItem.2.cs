/// <summary>
/// Index, name and selection flag of one selectable item; every setter routes through the base
/// class's SetStruct or SetField helper.
/// </summary>
public sealed class SelectableItem : NotifyPropertyChangedBase {
    public SelectableItem() { }

    private int _index;
    private bool _isSelected;
    private string _name;

    public int Index { get => _index; set => SetStruct(ref _index, value); }
    public string Name { get => _name; set => SetField(ref _name, value); }
    public bool IsSelected { get => _isSelected; set => SetStruct(ref _isSelected, value); }
}
