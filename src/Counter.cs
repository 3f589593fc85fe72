/// <summary>
/// Holds one integer, which GetValue reads and SetValue replaces.
/// </summary>
public sealed class Counter
{
	private int value;

	public int GetValue()
	{
		return value;
	}

	public void SetValue(int newValue)
	{
		value = newValue;
	}
}
