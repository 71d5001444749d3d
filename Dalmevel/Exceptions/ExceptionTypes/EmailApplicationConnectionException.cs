/*
 * BaseException subtype with no members of its own. The parameterless constructor leaves Message
 * at the runtime's default text and InnerException null, and Context starts empty in every case.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class EmailApplicationConnectionException : BaseException
    {
        public EmailApplicationConnectionException()
        {
        }

        public EmailApplicationConnectionException(string message) : base(message)
        {
        }

        public EmailApplicationConnectionException(string message, Exception inner) : base(message, inner)
        {
        }

        protected EmailApplicationConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
