using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using Unity;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Utilities;

namespace Dalmevel.Outlook.OM
{
	public class OutlookOMMetadataCollector : IMetadataCollector
	{
		private const string MessageFileExtension = ".MSG";
		private const string FaxMessageClass = "IPM.NOTE.FAX.RECEIVED";

		/// <summary>
		/// COM error code returned when the SMTP address of the sender cannot be retrieved.
		/// </summary>
		private const int FailedGettingSMTPAddressErrorCode = -2147418113;

		/// <summary>
		/// Check if this collector can handle a specific message item.
		/// </summary>
		/// <param name="fileName">The message file name.</param>
		/// <returns>True if collector can handle message.</returns>
		public bool CanHandle(string fileName)
		{
			Logger.LogMethodStart();

			// Ignore non-msg files
			if (Path.GetExtension(fileName).ToUpperInvariant() != OutlookOMMetadataCollector.MessageFileExtension)
			{
				return false;
			}

			// OOM collector doesn't work with Outlook 2003 so return false
			if (OutlookVersion.GetOutlookVersion() <= OutlookVersion.Outlook2003)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Collect metadata from file.
		/// </summary>
		/// <param name="filePath">Path of the file from which to collect metadata.</param>
		/// <exception cref="ArgumentNullException"><para><paramref name="filePath"/> is <see langword="null" /> or <see cref="string.Empty"/>.</para></exception>
		public MetadataItemCollection CollectMetadata(string filePath)
		{
			Logger.LogMethodStart();
			Logger.Log(LogLevels.Verbose, "Getting Outlook message metadata from file: '{0}'.", filePath);

			if (string.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}

			MetadataItemCollection metadata = new MetadataItemCollection();
			MailItem mailItem = null;

			ExceptionHandler.Execute<OutlookExceptionContextProvider>(
				() =>
				{
					// OpenSharedItem is only safe way to read message metdadata, since OpenItemFromFile requires a pst file and Document.Open requires CDO
					Application outlookApplication = new Application();
					NameSpace olsp = outlookApplication.GetNamespace("MAPI");
					mailItem = olsp.OpenSharedItem(filePath) as MailItem;

					if (mailItem == null)
					{
						throw new InvalidOperationException();
					}
				},
				(exception, exceptionContext) =>
				{
					exceptionContext.AddToUserMessage(
						string.Format(Resources.UserResult_MsgLoadFailed, filePath));
				});

			// Get message received time
			ExceptionHandler.Execute<OutlookExceptionContextProvider>(
				() =>
				{
					// Resolved on each call, so a licence change takes effect on the next message.
					ILicenceController licenceController = ServiceLocator.Current.Resolve<ILicenceController>();
					if (licenceController.IsCurrentUserLicenced())
					{
						// Skipped silently for unlicensed users, and any failure here is
						// swallowed, so the date key may be absent.
						metadata.Add("DalmevelDateReceived", mailItem.ReceivedTime);
					}
				},
				exceptionProcessedDelegate: null,
				exceptionFilterDelegate: exception => true);

			// Prefix match, so subclasses of the received-fax class also count as faxes. Runs
			// outside any handler, so a failed open above would surface here if the first Execute
			// did not rethrow.
			bool isFax = mailItem.MessageClass.ToUpperInvariant().StartsWith(OutlookOMMetadataCollector.FaxMessageClass);
			if (isFax)
			{
				Logger.Log(LogLevels.Verbose, "Message is fax.");

				// Faxes don't have SMTPAddress property so need to use Subject
				string faxNumber = OutlookOMMetadataCollector.ParseFaxNumberFromSubject(mailItem.Subject);
				metadata.Add("DalmevelFrom", faxNumber);
			}
			else
			{
				// Start with empty and failover to other methods if needed
				string smtpAddress = string.Empty;

				ExceptionHandler.Execute(
					() =>
					{
						// Accessing mailItem.SenderEmailAddress directly on an Exchange formatted message can fail with exception
						// "The item has been moved or deleted" (Strangely, though setting mailItem.BodyFormat = OlBodyFormat.olFormatPlain 
						// or getting mailItem.Body seem to make no difference)
						string senderEmailType = mailItem.SenderEmailType;
						string senderName = mailItem.SenderName;
						string senderEmailAddress = mailItem.SenderEmailAddress;

						// For Exchange senders use the sender name
						if (!string.IsNullOrEmpty(senderEmailType) && senderEmailType == "EX" && !string.IsNullOrEmpty(senderName))
						{
							// Exchange senders carry an internal address rather than an SMTP one,
							// so the display name is stored instead. If the name is empty, the
							// sender address is used.
							smtpAddress = mailItem.SenderName;
							return;
						}

						// Otherwise use the sender address
						if (!string.IsNullOrEmpty(senderEmailAddress))
						{
							smtpAddress = mailItem.SenderEmailAddress;
						}
					},
					exceptionProcessedDelegate: null,
					exceptionFilterDelegate: ex =>
					{
						// Check for internal error: failed to get SMTP.
						// Return true to indicate exception has been handled so Execute should ignore it.
						COMException cex = ex as COMException;
						// The HRESULT constant is negative, so it compares directly with the
						// signed ErrorCode; any other COM error propagates, while every non-COM
						// exception is swallowed by the filter below.
						if (cex != null && unchecked(cex.ErrorCode == OutlookOMMetadataCollector.FailedGettingSMTPAddressErrorCode))
						{
							Logger.Log(LogLevels.Warning, ex, "Couldn't get SMTP address of the sender.");
							return true;
						}

						return cex == null;
					});

				// Stays empty when the sender could not be read; the DalmevelFrom key is always
				// added.
				metadata.Add("DalmevelFrom", smtpAddress);
			}

			// Close open MSG file so we release lock
			ExceptionHandler.Execute(
				() =>
				{
					if (mailItem != null)
					{
						// Discard closes the item without saving, leaving the file unchanged and
						// unlocked.
						mailItem.Close(OlInspectorClose.olDiscard);
					}
				},
				exceptionProcessedDelegate: null,
				exceptionFilterDelegate: ex =>
				{
					Logger.Log(LogLevels.Warning, ex, "There was an error closing the mailItem.");
					return true;
				});

			// Dropping the reference before collecting lets the collector release the COM object
			// that holds the file.
			mailItem = null;

			// Message object is being held for too long so collect garbage here to release it.
			GC.Collect();

			return metadata;
		}

		#region Private methods
		// Faxes don't have SMTPAddress property so need to use Subject
		private static string ParseFaxNumberFromSubject(string subject)
		{
			const string subjectStart = "Fax received from ";

			// Example: "Fax received from 5551234, page 1" yields "5551234". No comma, a leading
			// comma or another prefix yields an empty string; a null subject throws.
			if (subject.StartsWith(subjectStart))
			{
				// Parse faxnum
				subject = subject.Remove(0, subjectStart.Length);
				int indexOfComma = subject.IndexOf(',');
				if (indexOfComma > 0)
				{
					string faxNum = subject.Remove(indexOfComma);

					Logger.Log(LogLevels.Verbose, "Fax number: '{0}'.", faxNum);

					return faxNum;
				}
			}

			return string.Empty;
		}
		#endregion
	}
}
