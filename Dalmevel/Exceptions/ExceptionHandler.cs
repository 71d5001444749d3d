namespace Dalmevel.Exceptions
{
    using System;

    /// <summary>
    /// Runs an action; on an exception it fills the exception's context through the provider, hands it to
    /// exceptionProcessedDelegate, then asks exceptionFilterDelegate: true swallows the exception, false or no filter rethrows it.
    /// A thread abort passes through untouched.
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Execute(Action action, Action<Exception, ExceptionContext> exceptionProcessedDelegate = null, Func<Exception, bool> exceptionFilterDelegate = null)
        {
            Execute<ExceptionContextProvider>(action, exceptionProcessedDelegate, exceptionFilterDelegate);
        }

        public static void Execute<TProvider>(Action action, Action<Exception, ExceptionContext> exceptionProcessedDelegate = null, Func<Exception, bool> exceptionFilterDelegate = null)
            where TProvider : ExceptionContextProvider, new()
        {
            try
            {
                action();
            }
            catch (Exception exception) when (!(exception is System.Threading.ThreadAbortException))
            {
                var baseException = exception as BaseException;
                var context = baseException != null ? baseException.Context : new ExceptionContext();
                new TProvider().GetContext(exception, context);

                if (exceptionProcessedDelegate != null)
                {
                    exceptionProcessedDelegate(exception, context);
                }

                if (exceptionFilterDelegate == null || !exceptionFilterDelegate(exception))
                {
                    throw;
                }
            }
        }
    }
}
