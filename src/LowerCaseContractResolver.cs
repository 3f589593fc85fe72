/*
 * Makes Newtonsoft.Json write and match property names in lower case: SensorGroup becomes
 * sensorgroup, lowered by current-culture ToLower.
 */
using Newtonsoft.Json.Serialization;

public sealed class LowerCaseContractResolver : DefaultContractResolver
{
    public LowerCaseContractResolver()
    {
    }

    protected override string ResolvePropertyName(string propertyName)
    {
        return propertyName.ToLower();
    }
}
