/// <summary>
/// Event arguments that carry one integer index, zero until SetIndex is called.
/// </summary>
public sealed class IndexEventArgs : System.EventArgs
{
    private int _index;

    public IndexEventArgs()
    {
    }

    public int GetIndex()
    {
        return this._index;
    }

    public void SetIndex(int value)
    {
        this._index = value;
    }
}
