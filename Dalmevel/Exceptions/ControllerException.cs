/*
 * BaseException subtype with the four standard constructors that inherits Context. The protected
 * constructor restores Message and InnerException from serialized data, while the context starts
 * empty.
 */
namespace Dalmevel.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ControllerException : BaseException
    {
        public ControllerException()
        {
        }

        public ControllerException(string message) : base(message)
        {
        }

        public ControllerException(string message, Exception inner) : base(message, inner)
        {
        }

        protected ControllerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
