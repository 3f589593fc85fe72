/*
 * Bundles the settings for both child tests of PowerSupply.
 */
namespace LANDARA.Test
{
    public class PowerSupplyConfig
    {
        public CPULinPackConfig CPULinPackConfig = new CPULinPackConfig();
        public GPU3DConfig GPU3DConfig = new GPU3DConfig();
    }
}
