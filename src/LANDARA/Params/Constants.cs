/*
 * Holds the rolling graph window size, 60 readings per sensor, and a graph name.
 */
namespace LANDARA.Params
{
    public static class Constants
    {
        public const int GRAPH_PANE_READINGS = 60;
        public const string TEXT_BASED_SENSOR_GRAPH_NAME = "TEXT_BASED_SENSOR_GRAPH_NAME";
    }
}
