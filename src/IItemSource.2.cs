/// <summary>
/// Supplies sensor filters, with HasItems as a separate emptiness check.
/// </summary>
public interface IItemSource
{
    System.Collections.Generic.List<SensorFilter> GetItems();
    bool HasItems();
}
