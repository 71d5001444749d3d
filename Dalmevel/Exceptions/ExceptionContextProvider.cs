/*
 * Sends an exception to the GetContextForException overload that matches its runtime type. Every
 * overload here does nothing, so subclasses override the ones they handle and write into the given
 * context. ExceptionHandler creates a new provider for each caught exception and calls GetContext
 * once.
 */
namespace Dalmevel.Exceptions
{
    using System;
    using System.IO;
    using System.Security;

    /// <summary>
    /// Fills an ExceptionContext for an exception by its type; derived providers add the texts of their area.
    /// </summary>
    public class ExceptionContextProvider
    {
        public void GetContext(Exception exception, ExceptionContext exceptionContext)
        {
            // The order matters: PathTooLongException derives from IOException, so it is tested
            // first, or it would reach the IOException overload. Other IOException subtypes fall
            // into the IOException branch, and ArgumentNullException falls into the
            // ArgumentException branch.
            if (exception is PathTooLongException)
                GetContextForException((PathTooLongException)exception, exceptionContext);
            else if (exception is IOException)
                GetContextForException((IOException)exception, exceptionContext);
            else if (exception is UnauthorizedAccessException)
                GetContextForException((UnauthorizedAccessException)exception, exceptionContext);
            else if (exception is SecurityException)
                GetContextForException((SecurityException)exception, exceptionContext);
            else if (exception is ArgumentException)
                GetContextForException((ArgumentException)exception, exceptionContext);
            else
                GetContextForException(exception, exceptionContext);
        }

        /// <summary>
        /// Fallback for every type not matched above, BaseException subtypes included; a provider
        /// handles those by overriding this overload.
        /// </summary>
        public virtual void GetContextForException(Exception exception, ExceptionContext exceptionContext)
        {
        }

        public virtual void GetContextForException(ArgumentException exception, ExceptionContext exceptionContext)
        {
        }

        public virtual void GetContextForException(PathTooLongException exception, ExceptionContext exceptionContext)
        {
        }

        public virtual void GetContextForException(UnauthorizedAccessException exception, ExceptionContext exceptionContext)
        {
        }

        public virtual void GetContextForException(SecurityException exception, ExceptionContext exceptionContext)
        {
        }

        public virtual void GetContextForException(IOException exception, ExceptionContext exceptionContext)
        {
        }
    }
}
