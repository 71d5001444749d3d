/*
 * Adds nothing to BaseException except a distinct type. A provider cannot handle it with a
 * dedicated overload, because GetContext sends every BaseException to the general Exception
 * overload.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class EmailDeliveryTLSException : BaseException
    {
        public EmailDeliveryTLSException()
        {
        }

        public EmailDeliveryTLSException(string message) : base(message)
        {
        }

        public EmailDeliveryTLSException(string message, Exception inner) : base(message, inner)
        {
        }

        protected EmailDeliveryTLSException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
