public interface IHeaderViewModel
{
}
