/*
 * Sensor kinds with None first; integer values don't line up with SensorClass ordering.
 */
namespace App.Ui;

public enum SensorKind {
    None,
    Temperature,
    Voltage,
    Fan,
    Current,
    Power,
    Frequency,
    Usage,
    Other,
}
