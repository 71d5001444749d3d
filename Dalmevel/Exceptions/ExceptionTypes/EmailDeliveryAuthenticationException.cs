/*
 * Subclass of BaseException that adds only a type. It forwards the message and inner exception,
 * supports binary serialization through the protected constructor, and uses the lazily created
 * Context of its base.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class EmailDeliveryAuthenticationException : BaseException
    {
        public EmailDeliveryAuthenticationException()
        {
        }

        public EmailDeliveryAuthenticationException(string message) : base(message)
        {
        }

        public EmailDeliveryAuthenticationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected EmailDeliveryAuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
