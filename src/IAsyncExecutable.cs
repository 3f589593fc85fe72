/*
 * A single-method contract for work that is started and awaited as a Task.
 */
using System.Threading.Tasks;

public interface IAsyncExecutable
{
    Task ExecuteAsync();
}
