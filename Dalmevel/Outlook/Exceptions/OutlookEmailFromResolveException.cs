/*
 * Declares an exception type that derives from BaseException and adds no data of its own, so every
 * constructor simply forwards to the matching base constructor.
 */
namespace Dalmevel.Outlook.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class OutlookEmailFromResolveException : BaseException
    {
        public OutlookEmailFromResolveException()
        {
        }

        public OutlookEmailFromResolveException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the underlying exception as the inner exception, so its stack trace survives the
        /// rethrow.
        /// </summary>
        public OutlookEmailFromResolveException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Serialization constructor that lets a serialized instance be rebuilt through the base
        /// class.
        /// </summary>
        protected OutlookEmailFromResolveException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
