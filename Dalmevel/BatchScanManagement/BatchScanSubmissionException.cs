/*
 * Concrete exception for batch scan submission, with the same constructors as the manager
 * exception, so the type alone tells a caller which side failed.
 */
namespace Dalmevel.BatchScanManagement
{
	public class BatchScanSubmissionException : BatchScanManagementException
	{
		public BatchScanSubmissionException()
		{ }
		public BatchScanSubmissionException(uint HRESULT) : base(HRESULT)
		{ }
		public BatchScanSubmissionException(int HRESULT) : base(HRESULT)
		{ }
		public BatchScanSubmissionException(string message) : base(message)
		{ }
		/// <summary>
		/// The base gives this exception an empty message, with the cause kept as InnerException.
		/// </summary>
		public BatchScanSubmissionException(System.Exception innerException) : base(innerException)
		{ }
		public BatchScanSubmissionException(string message, uint HRESULT) : base(message, HRESULT)
		{ }
		public BatchScanSubmissionException(string message, int HRESULT) : base(message, HRESULT)
		{ }
		public BatchScanSubmissionException(string message, System.Exception innerException) : base(message, innerException)
		{ }
	}
}
