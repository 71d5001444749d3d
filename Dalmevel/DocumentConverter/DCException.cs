/*
 * Defines one abstract exception base on ApplicationException and several concrete exceptions that
 * only forward to it, so callers can catch every converter failure through the base type or a
 * single failure kind through its subclass. The base constructors store a message, an inner
 * exception and an HRESULT code in the standard Exception properties. The init, license and
 * license-limit exceptions accept HRESULT codes; the others take only a message and an inner
 * exception.
 */
using System;

namespace Dalmevel.DocumentConverter {
	/// <summary>
	/// The constructors are protected, so instances come only from the subclasses below.
	/// </summary>
	public abstract class DCException : ApplicationException {
		protected DCException() : base() { }
		protected DCException(string message) : base(message) { }
		/// <summary>
		/// Passes string.Empty rather than null, so the message is empty instead of the runtime's
		/// default text.
		/// </summary>
		protected DCException(Exception innerException) : base(string.Empty, innerException) { }
		protected DCException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// In the default unchecked context, the cast keeps the bit pattern, so codes with the high
		/// bit set become negative. For example, 0x80004005 is stored as -2147467259. No message is
		/// passed, so Message falls back to the base default.
		/// </summary>
		protected DCException(uint HRESULT) { HResult = (int)HRESULT; }
		protected DCException(int HRESULT)  { HResult = HRESULT; }
		/// <summary>
		/// Sets HResult after the base constructor has stored the message. Both overloads let one
		/// call supply a message and a code.
		/// </summary>
		protected DCException(string message, int HRESULT) : base(message) { HResult = HRESULT; }
		protected DCException(string message, uint HRESULT) : base(message) { HResult = (int)HRESULT; }
	}

	public class DCInitException : DCException {
		public DCInitException() : base() { }
		/// <summary>
		/// Picks the uint or int base overload from the argument's type, which lets hexadecimal
		/// HRESULT literals above int.MaxValue be passed without a cast.
		/// </summary>
		public DCInitException(uint HRESULT) : base(HRESULT) { }
		public DCInitException(int HRESULT) : base(HRESULT) { }
		public DCInitException(string message) : base(message) { }
		public DCInitException(Exception innerException) : base(innerException) { }
		public DCInitException(string message, uint HRESULT) : base(message, HRESULT) { }
		public DCInitException(string message, int HRESULT) : base(message, HRESULT) { }
		public DCInitException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCLicenseException : DCException {
		public DCLicenseException() : base() { }
		public DCLicenseException(uint HRESULT) : base(HRESULT) { }
		public DCLicenseException(int HRESULT) : base(HRESULT) { }
		public DCLicenseException(string message) : base(message) { }
		public DCLicenseException(Exception innerException) : base(innerException) { }
		public DCLicenseException(string message, uint HRESULT) : base(message, HRESULT) { }
		public DCLicenseException(string message, int HRESULT) : base(message, HRESULT) { }
		public DCLicenseException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCLicenseLimitException : DCException {
		public DCLicenseLimitException() : base() { }
		public DCLicenseLimitException(uint HRESULT) : base(HRESULT) { }
		public DCLicenseLimitException(int HRESULT) : base(HRESULT) { }
		public DCLicenseLimitException(string message) : base(message) { }
		public DCLicenseLimitException(Exception innerException) : base(innerException) { }
		public DCLicenseLimitException(string message, uint HRESULT) : base(message, HRESULT) { }
		public DCLicenseLimitException(string message, int HRESULT) : base(message, HRESULT) { }
		public DCLicenseLimitException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// Unlike the three classes above, this one and the classes after it take no HRESULT, so
	/// HResult keeps the base default.
	/// </summary>
	public class DCFileNotSupportedException : DCException {
		public DCFileNotSupportedException() : base() { }
		public DCFileNotSupportedException(string message) : base(message) { }
		public DCFileNotSupportedException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCNotInitializedException : DCException {
		public DCNotInitializedException() : base() { }
		public DCNotInitializedException(string message) : base(message) { }
		public DCNotInitializedException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCConversionException : DCException {
		public DCConversionException() : base() { }
		public DCConversionException(string message) : base(message) { }
		public DCConversionException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCBarcodeExtractionException : DCException {
		public DCBarcodeExtractionException() : base() { }
		public DCBarcodeExtractionException(string message) : base(message) { }
		public DCBarcodeExtractionException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class DCBarcodeFilteringException : DCException {
		public DCBarcodeFilteringException() : base() { }
		public DCBarcodeFilteringException(string message) : base(message) { }
		public DCBarcodeFilteringException(string message, Exception innerException) : base(message, innerException) { }
	}

}
