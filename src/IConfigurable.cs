public interface IConfigurable
{
}
