/// <summary>
/// Holds three integer counters, each read and written through its own get and set methods without
/// checks; all three start at zero.
/// </summary>
public sealed class TestCounters
{
    private int first;

    private int second;

    private int third;

    public int GetFirstCounter()
    {
        return first;
    }

    public void SetFirstCounter(int value)
    {
        first = value;
    }

    public int GetSecondCounter()
    {
        return second;
    }

    public void SetSecondCounter(int value)
    {
        second = value;
    }

    public int GetThirdCounter()
    {
        return third;
    }

    public void SetThirdCounter(int value)
    {
        third = value;
    }
}
