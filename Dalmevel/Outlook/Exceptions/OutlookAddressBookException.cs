/*
 * An exception for Outlook address book failures, built on BaseException with the four usual
 * constructors, including the serialization one.
 */
namespace Dalmevel.Outlook.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using Dalmevel.Exceptions;

    [Serializable]
    public class OutlookAddressBookException : BaseException
    {
        public OutlookAddressBookException()
        {
        }

        public OutlookAddressBookException(string message) : base(message)
        {
        }

        public OutlookAddressBookException(string message, Exception inner) : base(message, inner)
        {
        }

        protected OutlookAddressBookException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
