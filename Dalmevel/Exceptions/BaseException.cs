/*
 * Base exception that carries an ExceptionContext, which handlers fill with user and administrator
 * messages. The context is not part of the serialized data, so a deserialized exception starts
 * with empty messages.
 */
namespace Dalmevel.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base of the product's exceptions; carries the user and administrator messages in Context.
    /// </summary>
    [Serializable]
    public class BaseException : Exception
    {
        [NonSerialized]
        private ExceptionContext context = new ExceptionContext();

        public BaseException()
        {
        }

        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, Exception inner) : base(message, inner)
        {
        }

        protected BaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ExceptionContext Context
        {
            // Creates the context on first read if the field is null, so callers never get null.
            get { return context ?? (context = new ExceptionContext()); }
        }
    }
}
