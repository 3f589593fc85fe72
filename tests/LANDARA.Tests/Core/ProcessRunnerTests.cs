/*
 * Runs /bin/sh and /bin/sleep through ProcessRunner to check environment passing, output capture,
 * exit codes and stopping, so these tests need a Unix shell.
 */
using System.Collections.Specialized;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

public class ProcessRunnerTests
{
    [Fact]
    public async Task Start_PassesEnvironment_CollectsOutputLines_AndReportsExitCode()
    {
        // The key is written "testCount" but the shell reads $testcount. StringDictionary stores
        // keys in lower case, so the child sees testcount=7.
        var environment = new StringDictionary { { "testCount", "7" } };
        var runner = new ProcessRunner("/bin/sh", "-c \"echo first; echo count=$testcount; exit 3\"", true, true, environment);

        runner.Start(ProcessPriorityClass.Normal);

        Assert.True(await runner.WaitForExitAsync());
        Assert.False(runner.IsRunning());
        Assert.Equal(3, runner.GetExitCode());
        var output = runner.GetOutputBuffer();
        Assert.Equal("first", output.Dequeue());
        Assert.Equal("count=7", output.Dequeue());
        // After the two lines, the buffer returns null instead of throwing.
        Assert.Null(output.Dequeue());
    }

    [Fact]
    public void Stop_EndsARunningChild()
    {
        var runner = new ProcessRunner("/bin/sleep", "30", true, false);
        runner.Start(ProcessPriorityClass.Normal);
        Assert.True(runner.IsRunning());
        // GetExitCode gives -1 while the child is still running.
        Assert.Equal(-1, runner.GetExitCode());

        runner.Stop();

        Assert.False(runner.IsRunning());
    }
}
