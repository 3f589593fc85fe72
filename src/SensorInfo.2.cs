/// <summary>
/// Plain record for one sensor's name, identifier and unit. The name is a property, identifier and
/// unit use get/set methods, and all three start null.
/// </summary>
public sealed class SensorInfo
{
    private string sensorName;
    private string identifier;
    private string unit;
    
    public SensorInfo ()
    {
    }
    
    public string SensorName
    {
        get
        {
            return sensorName;
        }
        set
        {
            sensorName = value;
        }
    }
    
    public string GetIdentifier ()
    {
        return identifier;
    }
    
    public void SetIdentifier (string identifier)
    {
        this.identifier = identifier;
    }
    
    public string GetUnit ()
    {
        return unit;
    }
    
    public void SetUnit (string unit)
    {
        this.unit = unit;
    }
}
