using System;
using System.Threading;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Retries a call that fails now and then (e.g. a busy COM server), waiting between attempts.
    /// </summary>
    public static class Retrier
    {
        /// <summary>
        /// Calls action up to retries times; the last attempt's exception is rethrown.
        /// </summary>
        public static void RetryWhenException(Action action, int retries, int waitTime)
        {
            RetryWhenNullOrException<object>(() => { action(); return true; }, retries, waitTime);
        }

        /// <summary>
        /// Calls func up to retries times until it returns non-null; returns the last result (null if every
        /// attempt gave null) and rethrows the last attempt's exception.
        /// </summary>
        public static T RetryWhenNullOrException<T>(Func<T> func, int retries, int waitTime)
        {
            T result = default(T);
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    result = func();
                    if (result != null || attempt >= retries)
                    {
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    if (attempt >= retries)
                    {
                        throw;
                    }
                    Logger.Log(DataModel.Enums.LogLevels.Debug, ex, "Attempt {0} of {1} failed, retrying.", attempt, retries);
                }
                Thread.Sleep(waitTime);
            }
        }
    }
}
