// The program's helper class Constans (so spelt by its caller), which is not in the repository: the full name of a
// CPU counter is the counter's own name.
public static class Constans
{
    public static string GetCpuCounterFullName(string counterName)
    {
        return counterName;
    }
}
