/// <summary>
/// The CPU benchmark page of the benchmark area.
/// </summary>
public interface ISelectable : IClosable
{
}
