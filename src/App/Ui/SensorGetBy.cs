/*
 * Two sensor lookup keys; with no converter attribute, Json.NET would write them as integers.
 */
namespace App.Ui;

public enum SensorGetBy {
    DeviceName,
    SensorClass,
}
