namespace LANDARA.Test
{
    public class CPULinPackConfig
    {
        public bool use64Bits;
        public bool useTwoProcess;
        /// <summary>
        /// Memory in MB for the whole test, split between the processes when there are two.
        /// </summary>
        public double Memory;
    }
}
