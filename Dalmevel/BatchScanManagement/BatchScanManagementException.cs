/*
 * Defines an abstract base for the batch scan exceptions, built on System.ApplicationException,
 * whose protected constructors let subclasses set a message, an inner exception or an HResult code
 * given as signed or unsigned.
 */
namespace Dalmevel.BatchScanManagement
{
	public abstract class BatchScanManagementException : System.ApplicationException
	{
		protected BatchScanManagementException()
		{ }
		protected BatchScanManagementException(string message) : base(message)
		{ }
		/// <summary>
		/// Passes an empty string as the message when only an inner exception is given.
		/// </summary>
		protected BatchScanManagementException(System.Exception innerException) : base(string.Empty, innerException)
		{ }
		protected BatchScanManagementException(string message, System.Exception innerException) : base(message, innerException)
		{ }

		protected BatchScanManagementException(uint HRESULT)
		{
			// The unsigned code keeps its bit pattern, so 0xFFFFFFFF is stored as -1.
			base.HResult = (int)HRESULT;
		}
		protected BatchScanManagementException(int HRESULT)
		{
			base.HResult = HRESULT;
		}
		protected BatchScanManagementException(string message, int HRESULT) : base(message)
		{
			base.HResult = HRESULT;
		}
		protected BatchScanManagementException(string message, uint HRESULT) : base(message)
		{
			base.HResult = (int)HRESULT;
		}
	}
}
