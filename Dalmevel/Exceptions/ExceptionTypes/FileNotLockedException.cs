/*
 * BaseException subtype with only the standard constructors; Message, InnerException and Context
 * all come from the base. It exposes no error code property, but Context.SetErrorCode can still be
 * called.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class FileNotLockedException : BaseException
    {
        public FileNotLockedException()
        {
        }

        public FileNotLockedException(string message) : base(message)
        {
        }

        public FileNotLockedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected FileNotLockedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
