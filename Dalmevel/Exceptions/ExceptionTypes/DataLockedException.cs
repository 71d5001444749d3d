/*
 * BaseException subtype that adds only a type. ExceptionContextProvider has no overload for it, so
 * its texts come either from an override of the general Exception overload or from code that fills
 * Context before throwing.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class DataLockedException : BaseException
    {
        public DataLockedException()
        {
        }

        public DataLockedException(string message) : base(message)
        {
        }

        public DataLockedException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DataLockedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
