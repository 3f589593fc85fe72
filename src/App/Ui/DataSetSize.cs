/*
 * Three data set sizes stored in JSON by member name, so renaming a member changes the saved text.
 */
namespace App.Ui;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum DataSetSize {
    SmallDataSet,
    MediumDataSet,
    LargeDataSet,
}
