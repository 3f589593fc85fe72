/*
 * Makes Json.NET write and match every property under its lowercased name, for example GpuIndex as
 * gpuindex.
 */
using Newtonsoft.Json.Serialization;

public sealed class LowercaseContractResolver : DefaultContractResolver
{
    public LowercaseContractResolver()
    {
    }

    protected override string ResolvePropertyName(
        string propertyName
    ) => propertyName.ToLower();
}
