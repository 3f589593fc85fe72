/// <summary>
/// The memory benchmark page of the benchmark area.
/// </summary>
public interface IMemoryBenchmarkScoreViewModel : IClosable
{
}
