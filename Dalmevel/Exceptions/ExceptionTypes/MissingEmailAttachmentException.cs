/*
 * BaseException subtype that only forwards its constructor arguments. When ExceptionHandler
 * catches it, the provider writes into this exception's own Context, so the filled-in texts stay
 * with the exception when it is rethrown.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class MissingEmailAttachmentException : BaseException
    {
        public MissingEmailAttachmentException()
        {
        }

        public MissingEmailAttachmentException(string message) : base(message)
        {
        }

        public MissingEmailAttachmentException(string message, Exception inner) : base(message, inner)
        {
        }

        protected MissingEmailAttachmentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
