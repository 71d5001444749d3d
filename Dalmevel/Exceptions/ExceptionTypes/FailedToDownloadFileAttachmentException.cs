/*
 * BaseException subtype with only the standard constructors. Wrapping the underlying failure as
 * the inner exception keeps it reachable through InnerException, while catch blocks match on this
 * type.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class FailedToDownloadFileAttachmentException : BaseException
    {
        public FailedToDownloadFileAttachmentException()
        {
        }

        public FailedToDownloadFileAttachmentException(string message) : base(message)
        {
        }

        public FailedToDownloadFileAttachmentException(string message, Exception inner) : base(message, inner)
        {
        }

        protected FailedToDownloadFileAttachmentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
