// Stand-in for the Linpack workers (bin\Linpack\32\linpack_xeon32.exe and bin\Linpack\64\linpack_xeon64.exe,
// both copies of this program). It reads the input file the host writes (its 4th line is the problem size n),
// says whether the matrix fits in free memory (if not, it waits on its input, as the worker does, until the host
// stops it), then solves the same n x n system (Gaussian elimination with
// partial pivoting, n at most 1000 to keep the work small) again and again, for at least a second per run, and
// prints one result line per run,
// ending with the normalised residual. The same system gives the same residual every run; a changed one is
// what the host reports as an error. The environment variable LINPACK_FAULT_AFTER=k perturbs the matrix from
// run k on, so that the residual changes.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

static class Linpack
{
    static int Main(string[] args)
    {
        string[] input = File.ReadAllLines(args[0].Trim('"'));
        int size = int.Parse(input[3].Trim(), CultureInfo.InvariantCulture);
        long bytes = 8L * size * size;
        Console.WriteLine("Input data or print help ? Type [data]/help :");
        if (bytes > FreeBytes())
        {
            Console.WriteLine("Not enough memory: only 1 runs is allowed for size " + size);
            Console.ReadLine();
            return 1;
        }
        Console.WriteLine("Maximum memory requested that can be used = " + bytes + ", at the size = " + size);
        Console.WriteLine("Size   LDA    Align. Time(s)    GFlops   Residual     Residual(norm)");
        int n = Math.Min(size, 1000);
        int faultAfter;
        int.TryParse(Environment.GetEnvironmentVariable("LINPACK_FAULT_AFTER"), out faultAfter);
        for (int run = 1; ; run++)
        {
            DateTime start = DateTime.Now;
            double[] residual;
            int solved = 0;
            do
            {
                residual = Solve(n, faultAfter > 0 && run >= faultAfter);
                solved++;
            }
            while ((DateTime.Now - start).TotalSeconds < 1);
            double seconds = (DateTime.Now - start).TotalSeconds;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {0} 4 {1:0.000} {2:0.0000} {3:0.000000e+00} {4:0.000000e+00}",
                size, seconds, solved * 2.0 * n * n * n / 3 / seconds / 1e9, residual[0], residual[1]));
        }
    }

    static double[] Solve(int n, bool fault)
    {
        double[,] a = new double[n, n];
        double[] b = new double[n];
        Random random = new Random(n);
        for (int i = 0; i < n; i++)
        {
            for (int j = 0; j < n; j++)
            {
                a[i, j] = random.NextDouble() - 0.5;
            }
            b[i] = random.NextDouble() - 0.5;
        }
        double[,] lu = (double[,])a.Clone();
        double[] x = (double[])b.Clone();
        if (fault)
        {
            lu[0, 0] += 1e-3;
        }
        for (int k = 0; k < n; k++)
        {
            int p = k;
            for (int i = k + 1; i < n; i++)
            {
                if (Math.Abs(lu[i, k]) > Math.Abs(lu[p, k])) p = i;
            }
            for (int j = 0; j < n; j++)
            {
                double t = lu[k, j]; lu[k, j] = lu[p, j]; lu[p, j] = t;
            }
            double s = x[k]; x[k] = x[p]; x[p] = s;
            for (int i = k + 1; i < n; i++)
            {
                double f = lu[i, k] / lu[k, k];
                for (int j = k; j < n; j++) lu[i, j] -= f * lu[k, j];
                x[i] -= f * x[k];
            }
        }
        for (int i = n - 1; i >= 0; i--)
        {
            for (int j = i + 1; j < n; j++) x[i] -= lu[i, j] * x[j];
            x[i] /= lu[i, i];
        }
        double residual = 0, norm = 0, xnorm = 0;
        for (int i = 0; i < n; i++)
        {
            double r = -b[i];
            for (int j = 0; j < n; j++)
            {
                r += a[i, j] * x[j];
                norm = Math.Max(norm, Math.Abs(a[i, j]));
            }
            residual = Math.Max(residual, Math.Abs(r));
            xnorm = Math.Max(xnorm, Math.Abs(x[i]));
        }
        return new[] { residual, residual / (n * norm * xnorm * 2.220446e-16) };
    }

    static long FreeBytes()
    {
        try
        {
            string line = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemAvailable"));
            return long.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) * 1024;
        }
        catch (Exception)
        {
            return long.MaxValue;
        }
    }
}
