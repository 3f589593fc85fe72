/*
 * Memory allocation modes with explicit numbers; JSON stores the names, not these numbers.
 */
namespace App.Ui;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum LinpackMemoryAlloc {
    Auto = 9,
    Sse = 0,
    Avx = 1,
}
