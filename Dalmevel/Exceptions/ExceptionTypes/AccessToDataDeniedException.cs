/*
 * BaseException subtype with no members of its own. Its constructors pass the message and inner
 * exception to the base, so it differs from its siblings only by type, which catch blocks and
 * exception filters can test.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class AccessToDataDeniedException : BaseException
    {
        public AccessToDataDeniedException()
        {
        }

        public AccessToDataDeniedException(string message) : base(message)
        {
        }

        public AccessToDataDeniedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected AccessToDataDeniedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
