// The program's resource class LabelResource, which is not in the repository: only the members the code uses, each
// key's value being its own name.
public static class LabelResource
{
    public const string GpuSystemInfoGpu = nameof(GpuSystemInfoGpu);
}
