/*
 * A separate type from InvalidConnectionStringException, with no inheritance between the two, so a
 * catch for one does not catch the other. Neither adds anything to BaseException.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class InvalidDeliveryConnectionStringException : BaseException
    {
        public InvalidDeliveryConnectionStringException()
        {
        }

        public InvalidDeliveryConnectionStringException(string message) : base(message)
        {
        }

        public InvalidDeliveryConnectionStringException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidDeliveryConnectionStringException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
