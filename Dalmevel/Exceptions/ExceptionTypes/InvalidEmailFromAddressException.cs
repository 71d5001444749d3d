/*
 * Has the same four constructors as its siblings and no fields. After binary deserialization its
 * Context holds no messages, because the base class keeps that context out of the serialized data.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class InvalidEmailFromAddressException : BaseException
    {
        public InvalidEmailFromAddressException()
        {
        }

        public InvalidEmailFromAddressException(string message) : base(message)
        {
        }

        public InvalidEmailFromAddressException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidEmailFromAddressException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
