/*
 * Camel-cases JSON property names and attaches a per-property ShouldSerialize predicate to members
 * declared directly on the two schedule DTOs. For those instances, a property whose lower-cased
 * name is in a fixed table is written only when the instance's TestType equals the paired value.
 * Names not in the table are always written. Each predicate runs through a small handler object
 * that holds the resolver and its own JsonProperty, so the name it checks is fixed when the
 * contract is built.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public sealed class ScheduleContractResolver : CamelCasePropertyNamesContractResolver {
	public ScheduleContractResolver() : base() {
	}
	public static readonly TestTypeContractResolver DefaultConverter = new TestTypeContractResolver();
	public static List<Type> ScheduleTypes = new List<Type> {
		typeof(GarteVio.Dto.Schedule.SchedulePeriodDto),
		typeof(GarteVio.Dto.Schedule.SchedulePeriodExecutionDto)
	};

	bool ShouldSerializeForPeriod(object instance, string propertyName) {
		// Any instance that is not a SchedulePeriodDto passes, so the predicate filters only that
		// type.
		return instance is not GarteVio.Dto.Schedule.SchedulePeriodDto schedulePeriodDto || IsPropertyForTestType(propertyName, schedulePeriodDto.TestType);
	}

	bool ShouldSerializeForExecution(object instance, string propertyName) {
		return instance is not GarteVio.Dto.Schedule.SchedulePeriodExecutionDto schedulePeriodExecutionDto || IsPropertyForTestType(propertyName, schedulePeriodExecutionDto.TestType);
	}

	private static bool IsPropertyForTestType(string propertyName, GarteVio.Models.Tests.TestType testType) {
		// Each listed name is tied to exactly one TestType. For example, "3d" is written only when
		// TestType is Gpu3D, and any unlisted name falls to the default and is always written.
		switch(propertyName.ToLower()) {
			case "gpu opengl":
				return testType == GarteVio.Models.Tests.TestType.CpuLandara;
			case "power supply":
				return testType == GarteVio.Models.Tests.TestType.CpuLinpack;
			case "metro":
				return testType == GarteVio.Models.Tests.TestType.Memtest;
			case "3d":
				return testType == GarteVio.Models.Tests.TestType.Gpu3D;
			case "compute shader":
				return testType == GarteVio.Models.Tests.TestType.GpuUnreal;
			case "heaven_benchmark":
				return testType == GarteVio.Models.Tests.TestType.Vram;
			case "linpack xtreme":
				return testType == GarteVio.Models.Tests.TestType.PowerSupply;
			case "blender":
				return testType == GarteVio.Models.Tests.TestType.CpuBenchmark;
			case "x265 benchmark":
				return testType == GarteVio.Models.Tests.TestType.MemoryBenchmark;
			default:
				return true;
		}
	}

	/// <summary>
	/// A new handler is created for each property so every predicate captures its own JsonProperty
	/// and name.
	/// </summary>
	protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
		var handler = new ScheduleShouldSerializeHandler();
		handler.resolver = this;
		handler.property = base.CreateProperty(member, memberSerialization);
		// The check compares DeclaringType exactly, so members inherited from another declaring
		// type get no predicate.
		if (handler.property.DeclaringType == typeof(GarteVio.Dto.Schedule.SchedulePeriodDto)) {
			handler.property.ShouldSerialize = handler.ShouldSerializePeriodProperty;
		} else {
			if (handler.property.DeclaringType == typeof(GarteVio.Dto.Schedule.SchedulePeriodExecutionDto)) {
				handler.property.ShouldSerialize = handler.ShouldSerializeExecutionProperty;
				return handler.property;
			}
		}
		return handler.property;
	}

	private sealed class ScheduleShouldSerializeHandler {
		public ScheduleContractResolver resolver;
		public JsonProperty property;
		public ScheduleShouldSerializeHandler() {
		}

		internal bool ShouldSerializePeriodProperty(object instance) {
			return this.resolver.ShouldSerializeForPeriod(instance, this.property.PropertyName);
		}

		internal bool ShouldSerializeExecutionProperty(object instance) {
			return this.resolver.ShouldSerializeForExecution(instance, this.property.PropertyName);
		}
	}
}
