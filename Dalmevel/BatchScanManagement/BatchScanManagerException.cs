/*
 * Concrete exception for the batch scan manager; each constructor passes its arguments unchanged
 * to the matching base constructor.
 */
namespace Dalmevel.BatchScanManagement
{
	public class BatchScanManagerException : BatchScanManagementException
	{
		public BatchScanManagerException()
		{ }
		/// <summary>
		/// Unsigned codes go through the base cast to int, so values above int.MaxValue become
		/// negative HResult values.
		/// </summary>
		public BatchScanManagerException(uint HRESULT) : base(HRESULT)
		{ }
		public BatchScanManagerException(int HRESULT) : base(HRESULT)
		{ }
		public BatchScanManagerException(string message) : base(message)
		{ }
		public BatchScanManagerException(System.Exception innerException) : base(innerException)
		{ }
		public BatchScanManagerException(string message, uint HRESULT) : base(message, HRESULT)
		{ }
		public BatchScanManagerException(string message, int HRESULT) : base(message, HRESULT)
		{ }
		public BatchScanManagerException(string message, System.Exception innerException) : base(message, innerException)
		{ }
	}
}
