/*
 * Two result layouts, single table or table with graph, serialized by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CpuStressUi
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum ResultViewMode
	{
		SingleTable,
		TableAndGraph
	}
}
