/*
 * Holds no data of its own beyond BaseException. The user and administrator texts travel in the
 * inherited Context, which ExceptionHandler passes on to its delegate instead of creating a new
 * one.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class DataStoreAuthenticationException : BaseException
    {
        public DataStoreAuthenticationException()
        {
        }

        public DataStoreAuthenticationException(string message) : base(message)
        {
        }

        public DataStoreAuthenticationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DataStoreAuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
