using System;
using System.Collections.Generic;
using System.Threading;

public static class RetryHelper
{
    /// <summary>
    ///     Run the task with the amount attempts to run
    /// </summary>
    /// <param name="func">Function to run</param>
    /// <param name="delay">Time to wait between attempts</param>
    /// <param name="amount">The amount of attempts</param>
    public static T Retry<T>(Func<T> func, TimeSpan delay, int amount)
    {
        var exceptions = new List<Exception>();

        for (int i = 0; i < amount; i++)
            try
            {
                if (i > 0)
                    Thread.Sleep(delay);

                return func();
            }
            catch (Exception e)
            {
                exceptions.Add(e);
            }

        throw new AggregateException(exceptions);
    }
}
