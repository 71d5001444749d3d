/*
 * BaseException subtype that adds only a type. It is not related to
 * InvalidEmailFromAddressException by inheritance, so each must be caught separately, and its
 * texts are held in the inherited Context.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class InvalidEmailAddressException : BaseException
    {
        public InvalidEmailAddressException()
        {
        }

        public InvalidEmailAddressException(string message) : base(message)
        {
        }

        public InvalidEmailAddressException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidEmailAddressException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
