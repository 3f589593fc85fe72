// Stand-in for the Linpack builds (AMD64, v2012, v2019, v2021) that CpuLinpack.2.cs starts from the LinpackAMD64,
// LinpackV2012, LinpackV2019 and LinpackV2021 archives: %TEMP%\<AppId>\Linpack\<build>\linpack_xeon64.exe "input64.txt",
// with the environment functioning (threads), priority, testCount and exit. It solves the linear system of the size
// on line 4 of the input file (LU decomposition with partial pivoting, rows updated on that many threads) and prints
// what the host parses: the "is low or invalid.." notice, then one line per solve ending in the normalised
// residual, which the same input always gives; "end" when exit is true. A failed allocation prints
// "small memory allocation" and exits.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

internal static class Program
{
    private static int Main(string[] args)
    {
        var path = args.Length > 0 ? args[0].Trim('"') : "input64.txt";
        if (!File.Exists(path))
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(path));
        }

        var n = int.Parse(File.ReadAllLines(path)[3].Split('#')[0].Trim(), CultureInfo.InvariantCulture);
        var threads = int.TryParse(Environment.GetEnvironmentVariable("functioning"), out var t) && t > 0 ? t : Environment.ProcessorCount;
        var tests = int.TryParse(Environment.GetEnvironmentVariable("testCount"), out var c) && c > 0 ? c : 1;
        var exit = string.Equals(Environment.GetEnvironmentVariable("exit"), "true", StringComparison.OrdinalIgnoreCase);

        Console.WriteLine("Linpack stand-in: {0} threads, problem size {1}, {2} test(s) per round", threads, n, tests);
        Console.WriteLine("Size      LDA       Time(s)   GFlops    Residual(norm)");
        Console.WriteLine("The registered memory check is low or invalid.. the matrix is sized from the input file");
        double[][] a;
        double[] b;
        try
        {
            a = new double[n][];
            for (var i = 0; i < n; i++)
            {
                a[i] = new double[n + 1];
            }

            b = new double[n];
        }
        catch (OutOfMemoryException)
        {
            Console.WriteLine("Error: small memory allocation failed for a matrix of size {0}", n);
            return 1;
        }

        do
        {
            for (var test = 0; test < tests; test++)
            {
                var watch = Stopwatch.StartNew();
                var residual = Solve(a, b, n, threads);
                var seconds = watch.Elapsed.TotalSeconds;
                var gflops = (2.0 / 3.0 * n * (double)n * n + 2.0 * n * n) / Math.Max(seconds, 1e-9) / 1e9;
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,-10}{0,-10}{1,-10:F3}{2,-10:F4}{3:E6}", n, seconds, gflops, residual));
            }
        }
        while (!exit);

        Console.WriteLine("end");
        return 0;
    }

    private static double Element(int i, int j, int n)
    {
        var x = (ulong)((long)i * n + j + 1) * 0x9E3779B97F4A7C15UL;
        x ^= x >> 31;
        x *= 0xBF58476D1CE4E5B9UL;
        x ^= x >> 29;
        return (x >> 11) * (1.0 / (1UL << 53)) - 0.5;
    }

    /// <summary>Solves A x = b for b the row sums of A (so x is all ones) and returns the normalised residual.</summary>
    private static double Solve(double[][] a, double[] b, int n, int threads)
    {
        var options = new ParallelOptions { MaxDegreeOfParallelism = threads };
        double norm = 0;
        for (var i = 0; i < n; i++)
        {
            double sum = 0, rowNorm = 0;
            for (var j = 0; j < n; j++)
            {
                a[i][j] = Element(i, j, n);
                sum += a[i][j];
                rowNorm += Math.Abs(a[i][j]);
            }

            a[i][n] = sum;
            norm = Math.Max(norm, rowNorm);
        }

        for (var k = 0; k < n; k++)
        {
            var pivot = k;
            for (var i = k + 1; i < n; i++)
            {
                if (Math.Abs(a[i][k]) > Math.Abs(a[pivot][k]))
                {
                    pivot = i;
                }
            }

            var row = a[pivot];
            a[pivot] = a[k];
            a[k] = row;
            Parallel.For(k + 1, n, options, i =>
            {
                var factor = a[i][k] / row[k];
                var target = a[i];
                for (var j = k + 1; j <= n; j++)
                {
                    target[j] -= factor * row[j];
                }
            });
        }

        for (var i = n - 1; i >= 0; i--)
        {
            var sum = a[i][n];
            for (var j = i + 1; j < n; j++)
            {
                sum -= a[i][j] * b[j];
            }

            b[i] = sum / a[i][i];
        }

        double worst = 0, xNorm = 0;
        for (var i = 0; i < n; i++)
        {
            double product = 0, rowSum = 0;
            for (var j = 0; j < n; j++)
            {
                var element = Element(i, j, n);
                product += element * b[j];
                rowSum += element;
            }

            worst = Math.Max(worst, Math.Abs(product - rowSum));
            xNorm = Math.Max(xNorm, Math.Abs(b[i]));
        }

        return worst / (norm * xNorm * n * 2.220446049250313e-16);
    }
}
