/*
 * Newtonsoft contract resolver with camel-case property names. It attaches a ShouldSerialize
 * predicate to properties whose DeclaringType is SchedulePeriodDto or SchedulePeriodExecutionDto.
 * When an instance is written, the predicate lowercases the property name and compares it with a
 * fixed set of names, each tied to one TestType. A matching property is written only when the
 * instance's TestType equals that type. Any other property is always written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Tests;

/// <summary>
/// Serializes schedule periods with only the properties that belong to the period's test type.
/// </summary>
public sealed class SchedulePropertyContractResolver : CamelCasePropertyNamesContractResolver {
    public static readonly ScheduleSerializationResolver Default = new ScheduleSerializationResolver();

    public static List<Type> scheduleDtoTypes = new List<Type> {
        typeof(SchedulePeriodDto),
        typeof(SchedulePeriodExecutionDto)
    };

    private bool ShouldSerializePeriodProperty(object instance, string propertyName) {
        // An instance of another type gets no filtering and every property is written.
        if (!(instance is SchedulePeriodDto period))
            return true;
        return IsRelevantForTestType(propertyName, period.TestType);
    }

    private bool ShouldSerializeExecutionProperty(object instance, string propertyName) {
        if (!(instance is SchedulePeriodExecutionDto execution))
            return true;
        return IsRelevantForTestType(propertyName, execution.TestType);
    }

    private static bool IsRelevantForTestType(string propertyName, TestType testType) {
        // Matching is against the lowercased camel-case name. For example, a property tied to
        // TestType.Memtest on a period whose TestType is Vram is left out.
        string name = propertyName.ToLower();

        if (name == StringResolver.ResolveString(-406591860)) return testType == TestType.CpuLandara;
        if (name == StringResolver.ResolveString(-406591848)) return testType == TestType.CpuLinpack;
        if (name == StringResolver.ResolveString(-406591821)) return testType == TestType.Memtest;
        if (name == StringResolver.ResolveString(-406591794)) return testType == TestType.Gpu3D;
        if (name == StringResolver.ResolveString(-406591780)) return testType == TestType.GpuUnreal;
        if (name == StringResolver.ResolveString(-406591754)) return testType == TestType.Vram;
        if (name == StringResolver.ResolveString(-406591993)) return testType == TestType.PowerSupply;
        if (name == StringResolver.ResolveString(-406591969)) return testType == TestType.CpuBenchmark;
        if (name == StringResolver.ResolveString(-406591948)) return testType == TestType.MemoryBenchmark;

        // Names outside the list belong to every test type and are always written.
        return true;
    }

    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
        JsonProperty property = base.CreateProperty(member, memberSerialization);

        if (property.DeclaringType == typeof(SchedulePeriodDto)) {
            // The lambda captures this property and reads its name each time an instance is
            // written, so the predicate runs per instance rather than once per type.
            property.ShouldSerialize = instance => ShouldSerializePeriodProperty(instance, property.PropertyName);
            return property;
        }

        if (property.DeclaringType == typeof(SchedulePeriodExecutionDto)) {
            property.ShouldSerialize = instance => ShouldSerializeExecutionProperty(instance, property.PropertyName);
            return property;
        }

        return property;
    }
}
