/*
 * Instruction set choices including Auto, serialized to JSON as names, not numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CpuStressUi
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum InstructionSet
	{
		Sse,
		Avx,
		Avx2,
		Avx512,
		Auto
	}
}
