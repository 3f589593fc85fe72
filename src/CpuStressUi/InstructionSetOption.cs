/*
 * Values are explicit (Auto 9, Sse 0, Avx 1); JSON uses names, casts use these numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CpuStressUi
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum InstructionSetOption
	{
		Auto = 9,
		Sse = 0,
		Avx = 1
	}
}
