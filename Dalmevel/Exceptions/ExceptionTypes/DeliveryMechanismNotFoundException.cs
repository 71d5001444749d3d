/*
 * BaseException subtype with no members of its own. ExceptionHandler reads Context from any
 * BaseException, so messages placed in it before the throw are kept and extended by the provider,
 * not replaced.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class DeliveryMechanismNotFoundException : BaseException
    {
        public DeliveryMechanismNotFoundException()
        {
        }

        public DeliveryMechanismNotFoundException(string message) : base(message)
        {
        }

        public DeliveryMechanismNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DeliveryMechanismNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
