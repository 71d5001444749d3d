/*
 * BaseException subtype whose ErrorCode property reads and writes the code held in the inherited
 * Context. The (message, errorCode) constructor sets both at once and leaves the inner exception
 * null.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class FailToDeliverException : BaseException
    {
        public FailToDeliverException()
        {
        }

        public FailToDeliverException(string message) : base(message)
        {
        }

        public FailToDeliverException(string message, Exception inner) : base(message, inner)
        {
        }

        public FailToDeliverException(string message, string errorCode) : base(message)
        {
            // The code is stored in Context, not in a field, so ExceptionHandler's delegate sees
            // it through the context it receives.
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// The code given to the user for this failure (see ErrorCodes.Generate).
        /// </summary>
        public string ErrorCode
        {
            get { return Context.ErrorCode; }
            set { Context.SetErrorCode(value); }
        }

        protected FailToDeliverException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
