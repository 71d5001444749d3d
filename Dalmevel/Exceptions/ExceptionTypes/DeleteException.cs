/*
 * Differs from its siblings only by type: all four constructors forward to BaseException, and any
 * messages for the user or administrator are added to the inherited Context.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class DeleteException : BaseException
    {
        public DeleteException()
        {
        }

        public DeleteException(string message) : base(message)
        {
        }

        public DeleteException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DeleteException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
