/*
 * Instruction set choices plus Auto, stored in JSON by member name.
 */
namespace App.Ui;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum InstructionSet {
    Sse,
    Avx,
    Avx2,
    Avx512,
    Auto,
}
