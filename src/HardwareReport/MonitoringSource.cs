/*
 * The two selectable monitoring data sources, named as they stand.
 */
namespace HardwareReport {
    public enum MonitoringSource {
        LANDARA,
        Garlelix
    }
}
