/*
 * Three data set sizes, written to and read from JSON by member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CpuStressUi
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum DataTableType
	{
		SmallDataSet,
		MediumDataSet,
		LargeDataSet
	}
}
