/*
 * A Json.NET contract resolver that trims schedule DTOs down to the sub-object of their own test
 * type. For each property declared directly on SchedulePeriodDto or SchedulePeriodExecutionDto,
 * CreateProperty attaches a ShouldSerialize check. That check compares the property's JSON name
 * with the object's TestType. Properties declared on any other type are left as the base resolver
 * made them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Tests;

public sealed class ScheduleSerializationResolver : DefaultContractResolver
{
    public static readonly ScheduleSerializationResolver Instance = new ScheduleSerializationResolver();

    public static List<Type> KnownScheduleTypes = new List<Type>
    {
        typeof(SchedulePeriodDto),
        typeof(SchedulePeriodExecutionDto)
    };

    private bool IsPeriodPropertySerialized(object o, string propertyName)
    {
        // Objects of any other type serialize the property unchanged.
        if (!(o is SchedulePeriodDto schedulePeriodDto))
        {
            return true;
        }

        var test = schedulePeriodDto.TestType;
        return IsTestTypePropertyCompatible(propertyName, test);
    }

    private bool IsExecutionPropertySerialized(object o, string propertyName)
    {
        if (!(o is SchedulePeriodExecutionDto schedulePeriodExecutionDto))
        {
            return true;
        }

        var test = schedulePeriodExecutionDto.TestType;

        return IsTestTypePropertyCompatible(propertyName, test);
    }

    private static bool IsTestTypePropertyCompatible(string propertyName, TestType test)
    {
        // Names are lowercased before matching, and names outside this list always serialize.
        // Example: with TestType Vram, the Vram property is written, Gpu3D is skipped, and an
        // unrelated property is written. The name cpuocct maps to CpuLandara.
        switch (propertyName.ToLower())
        {
            case "gpu3d":
                return test == TestType.Gpu3D;
            case "gpuunreal":
                return test == TestType.GpuUnreal;
            case "vram":
                return test == TestType.Vram;
            case "powersupply":
                return test == TestType.PowerSupply;
            case "cpulinpack":
                return test == TestType.CpuLinpack;
            case "cpuocct":
                return test == TestType.CpuLandara;
            case "memtest":
                return test == TestType.Memtest;
            case "benchmarkcpu":
                return test == TestType.CpuBenchmark;
            case "benchmarkmem":
                return test == TestType.MemoryBenchmark;
            default:
                return true;
        }
    }

    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        var property = base.CreateProperty(member, memberSerialization);
        if (property.DeclaringType == typeof(SchedulePeriodDto))
        {
            // The lambda reads property.PropertyName when serialization runs. The matched name is
            // therefore the JSON name the base resolver produced, which is not always the member
            // name.
            property.ShouldSerialize = o => IsPeriodPropertySerialized(o, property.PropertyName);

            return property;
        }

        if (property.DeclaringType != typeof(SchedulePeriodExecutionDto))
        {
            return property;
        }

        property.ShouldSerialize = o => IsExecutionPropertySerialized(o, property.PropertyName);

        return property;
    }
}
