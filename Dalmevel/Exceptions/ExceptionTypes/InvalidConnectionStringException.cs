/*
 * BaseException subtype with no extra state. Callers can still record texts through the inherited
 * Context, whose UserMessage and AdminMessage join every added fragment with spaces.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class InvalidConnectionStringException : BaseException
    {
        public InvalidConnectionStringException()
        {
        }

        public InvalidConnectionStringException(string message) : base(message)
        {
        }

        public InvalidConnectionStringException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidConnectionStringException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
