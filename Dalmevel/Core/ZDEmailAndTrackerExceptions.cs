/*
 * Declares exception types that derive from ZDException, each with an empty constructor and one
 * that passes a message to the base. Callers can catch mail lookup, batch load, Redemption,
 * missing attachment and tracker failures separately.
 */
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
  #region Outlook Related Exceptions

  [ComVisible(false)]
  public class ZDOutlookEmailResolveException : ZDException
  {
    public ZDOutlookEmailResolveException() { }
    public ZDOutlookEmailResolveException(string message) : base(message) { }
  }
  #endregion
  
  /// <summary>
  /// This type alone carries no ComVisible(false) attribute.
  /// </summary>
  public class ZDBatchLoadFailedException : ZDException
  {
    public ZDBatchLoadFailedException() { }
    public ZDBatchLoadFailedException(string message) : base(message) { }
  }
  #region Redemption Exceptions

  [ComVisible(false)]
  public class ZDRedemptionApiException : ZDException
  {
    public ZDRedemptionApiException() { }
    public ZDRedemptionApiException(string message) : base(message) { }
  }

  #endregion

  #region Missing Attachment Exceptions

  [ComVisible(false)]
  public class ZDMissingEmailAttachmentException : ZDException
  {
    public ZDMissingEmailAttachmentException() { }
    /// <summary>
    /// The single argument is the file name, and it becomes the exception message.
    /// </summary>
    public ZDMissingEmailAttachmentException(string fileName) : base(fileName) { }
  }

  #endregion

  #region Tracker Exceptions
  [ComVisible(false)]
  public class ZDTrackerException : ZDException
  {
    public ZDTrackerException() { }
    public ZDTrackerException(string message) : base(message) { }
  }
  
  #endregion
}
