// Stand-in for the obfuscator's holder of the CPU-info SDK accessor that Freq reads clocks and names through; the
// holder is not in the repository. It runs nothing: names come back null and clocks 0.
internal static class fh
{
    public static readonly Accessor anm = new Accessor();

    internal sealed class Accessor
    {
        public string aif(int cpu) => null;

        public string ald(int gpu) => null;

        public double ain(int cpu, int core) => 0;

        public double ais(int cpu) => 0;

        public double aiq() => 0;

        public double ait(int bus) => 0;

        public int alg(int gpu) => 0;

        public double ali(int gpu, int index, int clock) => 0;

        public double alj(int gpu, int index, int clock) => 0;
    }
}
