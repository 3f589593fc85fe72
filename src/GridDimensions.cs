/// <summary>
/// Holds a row count and a column count, both zero at first and stored without any checks.
/// </summary>
public sealed class GridDimensions
{
    private int _rowCount;
    private int _columnCount;

    public GridDimensions()
    {
    }

    public int RowCount
    {
        get => this._rowCount;
        set => this._rowCount = value;
    }

    public int GetColumnCount()
    {
        return this._columnCount;
    }

    public void SetColumnCount(int value)
    {
        this._columnCount = value;
    }
}
