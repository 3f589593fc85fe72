/// <summary>
/// A bindable item with an index, a name and a selection flag; each setter stores its value through
/// a base class helper.
/// </summary>
public sealed class SelectableItem : ViewModelBase {
    int indexField;
    string nameField;
    bool isSelectedField;

    public int Index { get => indexField;  set => SetProperty(ref indexField, value); }
    public string Name { get => nameField;  set => Set(ref nameField, value); }
    public bool IsSelected { get => isSelectedField;  set => SetProperty(ref isSelectedField, value); }
}
