/// <summary>
/// A class that houses bounds and display texts for a result value.
/// </summary>
public sealed class ResultSnapshot
{
    /// <summary>
    /// A plain holder with no change notification and no checks, so a lower bound above the upper
    /// bound is stored as given.
    /// </summary>
    private double lowerBound;
    private double upperBound;
    private double step;
    private string title;
    private string label;
    private string unit;
    private string format;
    private string toolTip;

    /// <summary>
    /// Creates a new instance of the <see cref="ResultSnapshot"/> class.
    /// </summary>
    public ResultSnapshot()
    {
    }

    /// <summary>
    /// The lower bound value.
    /// </summary>
    public double GetLowerBound()
    {
        return this.lowerBound;
    }

    /// <summary>
    /// Sets the lower bound value.
    /// </summary>
    public void SetLowerBound(double value)
    {
        this.lowerBound = value;
    }

    /// <summary>
    /// The upper bound value.
    /// </summary>
    public double GetUpperBound()
    {
        return this.upperBound;
    }

    /// <summary>
    /// Sets the upper bound value.
    /// </summary>
    public void SetUpperBound(double value)
    {
        this.upperBound = value;
    }

    /// <summary>
    /// The step value.
    /// </summary>
    public double GetStep()
    {
        return this.step;
    }

    /// <summary>
    /// Sets the step value.
    /// </summary>
    public void SetStep(double value)
    {
        this.step = value;
    }

    /// <summary>
    /// The title text.
    /// </summary>
    public string GetTitle()
    {
        return this.title;
    }

    /// <summary>
    /// Sets the title text.
    /// </summary>
    public void SetTitle(string value)
    {
        this.title = value;
    }

    /// <summary>
    /// The label text.
    /// </summary>
    public string GetLabel()
    {
        return this.label;
    }

    /// <summary>
    /// Sets the label text.
    /// </summary>
    public void SetLabel(string value)
    {
        this.label = value;
    }

    /// <summary>
    /// The unit text.
    /// </summary>
    public string GetUnit()
    {
        return this.unit;
    }

    /// <summary>
    /// Sets the unit text.
    /// </summary>
    public void SetUnit(string value)
    {
        this.unit = value;
    }

    /// <summary>
    /// The format text.
    /// </summary>
    public string GetFormat()
    {
        return this.format;
    }

    /// <summary>
    /// Sets the format text.
    /// </summary>
    public void SetFormat(string value)
    {
        this.format = value;
    }

    /// <summary>
    /// The tooltip text.
    /// </summary>
    public string GetToolTip()
    {
        return this.toolTip;
    }

    /// <summary>
    /// Sets the tooltip text.
    /// </summary>
    public void SetToolTip(string value)
    {
        this.toolTip = value;
    }
}
