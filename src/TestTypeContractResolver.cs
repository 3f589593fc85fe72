/*
 * Customizes Json.NET serialization so that SchedulePeriodDto and SchedulePeriodExecutionDto write
 * their test-specific option members only when the object's TestType matches. CreateProperty
 * attaches a ShouldSerialize predicate to each member declared on those two types. That predicate
 * calls IsPropertyForTestType with the member's JSON name and the instance's TestType.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Tests;

public sealed class TestTypeContractResolver : DefaultContractResolver
{
  /// <summary>
  /// A shared instance, so callers need not construct the resolver themselves.
  /// </summary>
  public static readonly TestTypeContractResolver Instance = new();

  /// <summary>
  /// Types whose serialized members depend on their <see cref="TestType"/>
  /// </summary>
  public static System.Collections.Generic.List<System.Type> ConditionalTypes = new System.Collections.Generic.List<System.Type>
  {
    typeof(SchedulePeriodDto),
    typeof(SchedulePeriodExecutionDto)
  };

  private bool OnShouldSerializeSchedulePeriodDto(object component, string memberName)
  {
    // Anything that is not the expected DTO is written as usual.
    if (component is not SchedulePeriodDto dto)
    {
      return true;
    }

    return IsPropertyForTestType(memberName, dto.TestType);
  }

  private bool OnShouldSerializeSchedulerPeriodExecutionDto(object component, string memberName)
  {
    if (component is not SchedulePeriodExecutionDto dto)
    {
      return true;
    }

    return IsPropertyForTestType(memberName, dto.TestType);
  }

  private static bool IsPropertyForTestType(string propertyName, TestType testType)
  {
    var propertyLower = propertyName.ToLower();
    // Compares the serialized property name in lower case. A member not listed here is always
    // written. For example, a Memtest period writes memoryOptions but omits cpuLandaraConfig and
    // memorySize.
    return propertyLower switch
    {
      "cpuocctconfig" => testType is TestType.CpuLandara,
      "memorysize" => testType is TestType.CpuLinpack,
      "memoryoptions" => testType is TestType.Memtest,
      "gpu3dconfig" => testType is TestType.Gpu3D,
      "gpuunrealconfig" => testType is TestType.GpuUnreal,
      "usedmemoryinpercent" => testType is TestType.Vram,
      "psuoptions" => testType is TestType.PowerSupply,
      "cpubenchoptions" => testType is TestType.CpuBenchmark,
      "membenchoptions" => testType is TestType.MemoryBenchmark,
      _ => true
    };
  }

  protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member,
    MemberSerialization memberSerialization)
  {
    var property = base.CreateProperty(member, memberSerialization);
    // DeclaringType matches only members declared on the DTO type itself, so members inherited
    // from a base type keep their default behaviour. The assignment replaces any ShouldSerialize
    // predicate the base resolver set, and property.PropertyName is the JSON name after any
    // renaming.
    if (property.DeclaringType == typeof(SchedulePeriodDto))
    {
      property.ShouldSerialize = (component) => OnShouldSerializeSchedulePeriodDto(component, property.PropertyName);
      return property;
    }

    if (property.DeclaringType == typeof(SchedulePeriodExecutionDto))
    {
      property.ShouldSerialize =
        (component) => OnShouldSerializeSchedulerPeriodExecutionDto(component, property.PropertyName);
      return property;
    }

    return property;
  }
}
