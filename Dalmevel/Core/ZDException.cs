/*
 * Exception types for the application: an abstract base derived from ApplicationException and
 * three concrete kinds. Each concrete kind has a parameterless constructor and a message
 * constructor, and all four types are hidden from COM by ComVisible(false).
 */
using System;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    /// <summary>
    /// Abstract, with protected constructors, so only subclasses can be thrown; catching this type
    /// catches every subclass.
    /// </summary>
    [ComVisibleAttribute(false)]
    public abstract class ZDException : ApplicationException
    {
        protected ZDException() { }
        protected ZDException(string message) : base(message) { }
    }

    [ComVisibleAttribute(false)]
    public class ZDFileVersionException : ZDException
    {
        public ZDFileVersionException() { }
        public ZDFileVersionException(string message) : base(message) { }
    }

    [ComVisibleAttribute(false)]
    public class ZDInvalidCharInFaxAdressException : ZDException
    {
        public ZDInvalidCharInFaxAdressException() { }
        public ZDInvalidCharInFaxAdressException(string message) : base(message) { }
    }

    [ComVisibleAttribute(false)]
    public class ZDInvalidFaxAdressException : ZDException
    {
        public ZDInvalidFaxAdressException() { }
        public ZDInvalidFaxAdressException(string message) : base(message) { }
    }
}
