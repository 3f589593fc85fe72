using System;
using System.Threading.Tasks;
using System.Windows;

public static class UiDispatcher
{
    /// <summary>
    /// Runs synchronously on the dispatcher; without an application it runs on the calling thread.
    /// </summary>
    public static void RunOnUiThread(Action action)
    {
        if (Application.Current is not null)
        {
            try
            {
                // A dispatcher that is shutting down may throw these errors, and they are
                // swallowed.
                Application.Current.Dispatcher.Invoke(action);
            }
            catch (NotSupportedException)
            {
                // sometimes the dispatcher might not be accessible anymore
            }
            catch (TaskCanceledException)
            {
                // sometimes the dispatcher might not be accessible anymore
            }
        }
        else
        {
            try
            {
                action();
            }
            catch (NotSupportedException)
            {
                // ignored
            }
        }
    }

    public static async Task RunOnUiThreadAsync(Func<Task> action)
    {
        if (Application.Current is not null)
        {
            try
            {
                // The outer await waits for the dispatcher to start the delegate; the inner one
                // waits for the task it returns.
                await await Application.Current.Dispatcher.InvokeAsync(action);
            }
            catch (NotSupportedException)
            {
                // sometimes the dispatcher might not be accessible anymore
            }
            catch (TaskCanceledException)
            {
                // sometimes the dispatcher might not be accessible anymore
            }
        }
        else
        {
            try
            {
                await action();
            }
            catch (NotSupportedException)
            {
                // ignored
            }
        }
    }
}
