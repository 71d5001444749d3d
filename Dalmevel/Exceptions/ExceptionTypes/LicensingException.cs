/*
 * BaseException subtype that, like FailToDeliverException, exposes the error code held in Context
 * as a settable property. The two-string constructor sets the message and the code together, and
 * the code is lost on serialization because Context is not serialized.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class LicensingException : BaseException
    {
        public LicensingException()
        {
        }

        public LicensingException(string message) : base(message)
        {
        }

        public LicensingException(string message, Exception inner) : base(message, inner)
        {
        }

        public LicensingException(string message, string errorCode) : base(message)
        {
            // Goes through the property, so the code ends up in Context, where ExceptionHandler's
            // delegate can read it.
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// The code given to the user for this failure (see ErrorCodes.Generate).
        /// </summary>
        public string ErrorCode
        {
            // Reads the code from Context; it is null until a code has been set.
            get { return Context.ErrorCode; }
            set { Context.SetErrorCode(value); }
        }

        protected LicensingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
