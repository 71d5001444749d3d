namespace Dalmevel.FileSystem
{
    using System;
    using System.IO;
    using System.Security;

    using Exceptions;

    /// <summary>
    /// Provides exception details for file system exceptions.
    /// </summary>
    public class FileSystemExceptionContextProvider : ExceptionContextProvider
    {
        /// <summary>
        /// Provides the exception context for an argument exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="exceptionContext">The exception context to add to.</param>
        public override void GetContextForException(ArgumentException exception, ExceptionContext exceptionContext)
        {
            if (exceptionContext == null)
            {
                throw new ArgumentNullException("exceptionContext");
            }

            base.GetContextForException(exception, exceptionContext);

            // This is added after the base context, so the generic unexpected-error text sits on
            // top of whatever the base provider supplied.
            exceptionContext.AddToAdminMessage(string.Empty, Resources.UserReason_UnexpectedError, Resources.AdminAction_UnexpectedError);
        }

        /// <summary>
        /// Provides the exception context for a path too long exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="exceptionContext">The exception context to add to.</param>
        public override void GetContextForException(PathTooLongException exception, ExceptionContext exceptionContext)
        {
            if (exceptionContext == null)
            {
                throw new ArgumentNullException("exceptionContext");
            }

            exceptionContext.AddToUserMessage(string.Empty, Resources.UserReason_PathTooLong, string.Empty);
            exceptionContext.SetErrorCode(DataModel.Constants.ErrorCodes.Generate(99, 05, 99, 02));
        }

        /// <summary>
        /// Provides the exception context for an unauthorised access exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="exceptionContext">The exception context to add to.</param>
        public override void GetContextForException(UnauthorizedAccessException exception, ExceptionContext exceptionContext)
        {
            if (exceptionContext == null)
            {
                throw new ArgumentNullException("exceptionContext");
            }

            // UnauthorizedAccessException and SecurityException share the same access-denied admin
            // texts.
            exceptionContext.AddToAdminMessage(string.Empty, Resources.UserReason_AccessDenied, Resources.AdminAction_AccessDenied);           
        }

        /// <summary>
        /// Provides the exception context for a security exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="exceptionContext">The exception context to add to.</param>
        public override void GetContextForException(SecurityException exception, ExceptionContext exceptionContext)
        {
            if (exceptionContext == null)
            {
                throw new ArgumentNullException("exceptionContext");
            }

            exceptionContext.AddToAdminMessage(string.Empty, Resources.UserReason_AccessDenied, Resources.AdminAction_AccessDenied);
        }

        /// <summary>
        /// Provides the exception context for an IO exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="exceptionContext">The exception context to add to.</param>
        public override void GetContextForException(IOException exception, ExceptionContext exceptionContext)
        {
            if (exceptionContext == null)
            {
                throw new ArgumentNullException("exceptionContext");
            }

            // Both an admin message and a user message are added, so each audience gets its own
            // reason and action.
            exceptionContext.AddToAdminMessage(string.Empty, Resources.AdminReason_IOError, Resources.AdminAction_IOError);
            exceptionContext.AddToUserMessage(string.Empty, Resources.UserReason_IOError, Resources.UserAction_IOError);

        }
    }
}
