/*
 * Result filter choices, serialized to JSON under their member names.
 */
namespace App.Ui;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum ResultFilter {
    All,
    OnlyChecked,
}
