/*
 * Declares one exception type whose four constructors pass their arguments straight to
 * ApplicationException.
 */
namespace Dalmevel.PDFAnalyser
{
	using System;

	public class PDFAnalyserException : ApplicationException
	{

		public PDFAnalyserException() : base() { }
		public PDFAnalyserException(string message) : base(message) { }
		/// <summary>
		/// Passes an empty string rather than null, so Message stays empty instead of falling back
		/// to default text.
		/// </summary>
		public PDFAnalyserException(Exception innerException) : base(string.Empty, innerException) { }
		public PDFAnalyserException(string message, Exception innerException) : base(message, innerException) { }
	}
}
