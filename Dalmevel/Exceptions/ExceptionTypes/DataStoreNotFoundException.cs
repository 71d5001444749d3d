/*
 * BaseException subtype with the four standard constructors and no extra state. Serializing it
 * keeps Message and InnerException but not the Context messages, because the base class marks that
 * field NonSerialized.
 */
namespace Dalmevel.Exceptions.ExceptionTypes
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class DataStoreNotFoundException : BaseException
    {
        public DataStoreNotFoundException()
        {
        }

        public DataStoreNotFoundException(string message) : base(message)
        {
        }

        public DataStoreNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        protected DataStoreNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
