public interface ITestConfig
{
}
