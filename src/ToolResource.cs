// The program's resource class ToolResource, which is not in the repository: only the members the code uses, each
// key's value being its own name.
public static class ToolResource
{
    public const string Threads = nameof(Threads);
}
