/*
 * Manages a queue of capture documents held in a data store. SetDataStoreAccessor records the
 * queue location and resolves the store accessor. GetDocuments then lists the queue, and View,
 * ViewOriginal, Save, Lock, Unlock and Delete act on single items through that accessor. A lock is
 * stored on the item itself as user, machine name, process id and time, so the owner is that whole
 * triple. Public Lock and Unlock wrap private versions that reload the item before changing it.
 * Every other public method reads the shared queue location and accessor, so SetDataStoreAccessor
 * has to run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using UnityContainerExtensions = Unity.UnityContainerExtensions;

namespace Dalmevel.Controllers
{
	public class CaptureController : ICaptureController
	{
		/// <summary>
		/// Queue location passed to every accessor call; assigned only through DocumentQueueURL,
		/// which rejects null and empty values.
		/// </summary>
		private string _documentQueueURL = null;

		/// <summary>
		/// Store accessor used by every item operation; null until SetDataStoreAccessor succeeds or
		/// the internal constructor supplies one.
		/// </summary>
		private ICaptureDataStoreAccessor _captureDataStoreAccessor = null;

		public CaptureController()
		{            
		}

		/// <summary>
		/// Lets the accessor be supplied directly instead of resolved from the container;
		/// DocumentQueueURL is left unset here.
		/// </summary>
		internal CaptureController(ICaptureDataStoreAccessor captureDataStoreAccessor) : this()
		{
			Logger.LogMethodStart();

			if (captureDataStoreAccessor == null)
			{
				throw new ArgumentNullException("captureDataStoreAccessor");
			}

			this._captureDataStoreAccessor = captureDataStoreAccessor;
		}

		private string DocumentQueueURL
		{
			get
			{
				return _documentQueueURL;
			}
			set
			{
				// Rejecting empty as well as null makes a blank queue location fail at assignment
				// rather than at the first store call.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("value");
				}

				this._documentQueueURL = value;
			}
		}

		/// <summary>
		/// The connection string is used as the queue location itself, and the accessor is always
		/// resolved under the File name whatever the string contains.
		/// </summary>
		public void SetDataStoreAccessor(string connectionString)
		{
			Logger.LogMethodStart();

			if (string.IsNullOrEmpty(connectionString))
			{
				throw new ArgumentNullException("connectionString");
			}

			// Assigned before resolution, so a failed resolution still leaves the new queue
			// location in place while the previous accessor is kept.
			this.DocumentQueueURL = connectionString;

			ExceptionHandler.Execute(() =>
			{
				var mechanism = CaptureDataStoreAccessorType.File.ToString();

				Logger.Log(LogLevels.debug, "Resolving capture mechanism: {0}", mechanism);

				ICaptureDataStoreAccessor dataStoreAccessor = null;

				Exception exeptionWhenResolving = null;
				// The inner handler records any resolution error so the check below can wrap it in
				// InvalidConnectionStringException together with the mechanism name.
				ExceptionHandler.Execute(
					() =>
					{
						dataStoreAccessor = UnityContainerExtensions.Resolve<ICaptureDataStoreAccessor>(ServiceLocator.Current, mechanism);
					},
					null,
					(e) =>
					{
						exeptionWhenResolving = e;
						return true;
					});

				// Either a null result or a recorded error counts as failure; the accessor field
				// is replaced only when both checks pass.
				if ((dataStoreAccessor == null) || (exeptionWhenResolving != null))
				{
					throw new InvalidConnectionStringException(string.Format("The capture mechanism '{0}' couldn't be found", mechanism), exeptionWhenResolving);
				}

				_captureDataStoreAccessor = dataStoreAccessor;
			});
		}

		/// <summary>
		/// Builds a new dictionary on each call, creating one item for each entry the accessor
		/// lists for the queue and keying it by DocKey.
		/// </summary>
		public Dictionary<string, CaptureDocumentQueueItem> GetDocuments()
		{
			Logger.LogMethodStart();

			var captureDocumentDictionary = new Dictionary<string, CaptureDocumentQueueItem>();

			ExceptionHandler.Execute(() =>
			{
				CaptureDocumentQueueItem captureDocumentQueueItem = null;

				var documentEntriesCollection = this._captureDataStoreAccessor.GetDocuments(DocumentQueueURL);

				foreach (var documentUrl in documentEntriesCollection)
				{
					captureDocumentQueueItem = this._captureDataStoreAccessor.CreateDocument(DocumentQueueURL, documentUrl);

					// Dictionary.Add throws on a repeated key, so two entries producing the same
					// DocKey make the listing fail.
					captureDocumentDictionary.Add(captureDocumentQueueItem.DocKey, captureDocumentQueueItem);
				}
			});

			return captureDocumentDictionary;
		}

		/// <summary>
		/// Machine name and process id come from the current environment, so the same user calling
		/// from another process or machine is refused while a lock is held.
		/// </summary>
		public bool Lock(ref CaptureDocumentQueueItem captureDocumentQueueItem, string userName)
		{
			Logger.LogMethodStart();

			var result = false;

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			if (string.IsNullOrEmpty(userName))
			{
				throw new ArgumentNullException("userName");
			}

			// A ref parameter cannot be used inside a lambda, so the item is copied to a local and
			// written back afterwards.
			CaptureDocumentQueueItem captureDocumentQueueItemTemp = captureDocumentQueueItem;

			ExceptionHandler.Execute(() =>
			{
				Logger.Log(LogLevels.debug, string.Format("Lock('{0}', '{1}')", captureDocumentQueueItemTemp.DocName, userName));

				result = Lock(ref captureDocumentQueueItemTemp, userName, Environment.MachineName, Process.GetCurrentProcess().Id.ToString());
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("Lock('{0}', '{1}')", captureDocumentQueueItemTemp.DocName, userName), ex);

				return false;
			});

			// The caller's reference is replaced by the reloaded item only on success; on failure
			// it keeps what was passed in.
			if (result)
			{
				captureDocumentQueueItem = captureDocumentQueueItemTemp;
			}

			return result;
		}

		/// <summary>
		/// userName is only validated and logged here; the private Unlock clears a lock whichever
		/// user, machine or process holds it.
		/// </summary>
		public bool Unlock(ref CaptureDocumentQueueItem captureDocumentQueueItem,string userName)
		{
			Logger.LogMethodStart();

			var result = false;

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			if (string.IsNullOrEmpty(userName))
			{
				throw new ArgumentNullException("userName");
			}

			// Copied to a local for the same reason as in Lock: the lambda cannot capture the ref
			// parameter.
			CaptureDocumentQueueItem captureDocumentQueueItemTemp = captureDocumentQueueItem;

			ExceptionHandler.Execute(() =>
			{
				Logger.Log(LogLevels.debug, string.Format("Unlock('{0}', '{1}')", captureDocumentQueueItemTemp.DocName, userName));

				result = Unlock(ref captureDocumentQueueItemTemp);
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("Unlock('{0}', '{1}')", captureDocumentQueueItemTemp.DocName, userName), ex);

				return false;
			});

			if (result)
			{
				captureDocumentQueueItem = captureDocumentQueueItemTemp;
			}

			return result;
		}

		/// <summary>
		/// Reads the content at the item's DocUrl; fsSource stays null unless GetContent returns a
		/// stream.
		/// </summary>
		public Stream View(CaptureDocumentQueueItem captureDocumentQueueItem)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			Stream fsSource = null;

			ExceptionHandler.Execute(() =>
			{
				fsSource = this._captureDataStoreAccessor.GetContent(DocumentQueueURL, captureDocumentQueueItem.DocUrl);
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("View('{0}')", captureDocumentQueueItem.DocName), ex);

				return false;
			});

			return fsSource;
		}

		/// <summary>
		/// Same flow as View, but reads the item's AssociatedFile instead of its DocUrl.
		/// </summary>
		public Stream ViewOriginal(CaptureDocumentQueueItem captureDocumentQueueItem)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			Stream fsSource = null;

			ExceptionHandler.Execute(() =>
			{
				fsSource = this._captureDataStoreAccessor.GetContent(DocumentQueueURL, captureDocumentQueueItem.AssociatedFile);
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("ViewOriginal('{0}')", captureDocumentQueueItem.DocName), ex);

				return false;
			});

			return fsSource;
		}

		/// <summary>
		/// Passes this process's machine name and process id, so deletion succeeds only for a lock
		/// taken by this user from this same process.
		/// </summary>
		public bool Delete(CaptureDocumentQueueItem captureDocumentQueueItem,string userName)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			var result = false;

			ExceptionHandler.Execute(() =>
			{
				result = Delete(captureDocumentQueueItem, userName, Environment.MachineName, Process.GetCurrentProcess().Id.ToString());
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("Delete('{0}')", captureDocumentQueueItem.DocName), ex);

				return false;
			});

			return result;
		}

		/// <summary>
		/// Writes the item as given, without reloading it or checking its lock fields.
		/// </summary>
		public bool Save(CaptureDocumentQueueItem captureDocumentQueueItem)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			var result = false;

			ExceptionHandler.Execute(() =>
			{
				result = this._captureDataStoreAccessor.StoreDocument(this._documentQueueURL, captureDocumentQueueItem);
			}, null, (ex) =>
			{
				Logger.Log(LogLevels.error, string.Format("Save('{0}')", captureDocumentQueueItem.DocName), ex);

				return false;
			});

			return result;
		}

		/// <summary>
		/// Attempts to lock a work item within a capture document emailt queue
		/// </summary>
		/// <param name="captureDocumentQueueItem">The work item to attempt to lock</param>
		private bool Lock(ref CaptureDocumentQueueItem captureDocumentQueueItem,string userName, string machineName, string processId)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			if (string.IsNullOrEmpty(userName))
			{
				throw new ArgumentNullException("userName");
			}

			if (string.IsNullOrEmpty(machineName))
			{
				throw new ArgumentNullException("machineName");
			}

			if (string.IsNullOrEmpty(processId))
			{
				throw new ArgumentNullException("processId");
			}

			try
			{
				// LoadDocument replaces the item through the ref parameter, so the Locked test
				// below sees the stored lock state rather than the caller's copy.
				this._captureDataStoreAccessor.LoadDocument(DocumentQueueURL, ref captureDocumentQueueItem);

				// Lock fields are written only when the stored item is unlocked; the result then
				// depends on whether StoreDocument accepts the write.
				if (!captureDocumentQueueItem.Locked)
				{
					captureDocumentQueueItem.Locked = true;
					// Local time from DateTime.Now is what gets stored as the lock time.
					captureDocumentQueueItem.LockedAt = DateTime.Now;
					captureDocumentQueueItem.LockedBy = userName;
					captureDocumentQueueItem.LockedMachineName = machineName;
					captureDocumentQueueItem.LockedProcessId = processId;

					if (!this._captureDataStoreAccessor.StoreDocument(DocumentQueueURL, captureDocumentQueueItem))
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					// An existing lock is accepted only when user, machine and process all match
					// it. Example: held by u on M with process 42, a call as u on M with 42
					// returns true without storing again, while u on M with 43 is logged at debug
					// and returns false.
					if (userName == captureDocumentQueueItem.LockedBy)
					{
						if (captureDocumentQueueItem.LockedMachineName == machineName)
						{
							if (captureDocumentQueueItem.LockedProcessId == processId)
							{
								//the file is already locked for the same user on the same machine and in the same process, allow the lock
								//this would be the case where this function is called twice, by site controller after downloading the capture document and by viewer to lock the document
								return true;
							}
							else
							{
								Logger.Log(LogLevels.debug, string.Format("PLock() trying to establish lock on an item that is locked by same user, but different process ('{0}')", captureDocumentQueueItem.ControlFilePath));
							}
						}
						else
						{
							Logger.Log(LogLevels.debug, string.Format("PLock() trying to establish lock on an item that is locked by same user, but different machine name ('{0}')", captureDocumentQueueItem.ControlFilePath));
						}
					}
					else
					{
						// A lock held by a different user is the only mismatch logged as a
						// warning.
						Logger.Log(LogLevels.warn, string.Format("PLock() trying to establish lock on an item that is already locked! ('{0}')", captureDocumentQueueItem.ControlFilePath));
					}
				}
			}
			catch (Exception e)
			{
				// Logs and rethrows, so load and store errors reach the handler in the public
				// Lock.
				Logger.Log(LogLevels.error, string.Format("PLock() Exception thrown: ('{0}')", e.Message));

				throw;
			}

			// Reached by every mismatch branch above.
			return false;
		}
		/// <summary>
		/// Unlocks a work item in a capture document queue
		/// </summary>
		/// <param name="captureDocumentQueueItem">The work item to unlock</param>
		private bool Unlock(ref CaptureDocumentQueueItem captureDocumentQueueItem)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			try
			{
				// Reloads the stored item first, as Lock does, so the Locked test reflects the
				// store.
				this._captureDataStoreAccessor.LoadDocument(DocumentQueueURL, ref captureDocumentQueueItem);

				if (captureDocumentQueueItem.Locked)
				{
					// Clearing sets the time to DateTime.MinValue and the owner fields to empty
					// strings, which are the values an unlocked item carries after this method.
					captureDocumentQueueItem.Locked = false;
					captureDocumentQueueItem.LockedAt = DateTime.MinValue;
					captureDocumentQueueItem.LockedBy = string.Empty;
					captureDocumentQueueItem.LockedMachineName = string.Empty;
					captureDocumentQueueItem.LockedProcessId = string.Empty;

					if (!this._captureDataStoreAccessor.StoreDocument(DocumentQueueURL, captureDocumentQueueItem))
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					//Document was already unlocked
					return true;
				}
			}
			catch (Exception e)
			{
				Logger.Log(LogLevels.error, string.Format("PUnlock() exception caught: ('{0}')", e.Message));

				throw;
			}
		}

		/// <summary>
		/// attempts to delete a work item from a capture document queue
		/// </summary>
		/// <param name="captureDocumentQueueItem">the workitem in the queue</param>
		private bool Delete(CaptureDocumentQueueItem captureDocumentQueueItem, string userName, string machineName, string processId)
		{
			Logger.LogMethodStart();

			if (captureDocumentQueueItem == null)
			{
				throw new ArgumentNullException("captureDocumentQueueItem");
			}

			if (string.IsNullOrEmpty(userName))
			{
				throw new ArgumentNullException("userName");
			}

			if (string.IsNullOrEmpty(machineName))
			{
				throw new ArgumentNullException("machineName");
			}

			if (string.IsNullOrEmpty(processId))
			{
				throw new ArgumentNullException("processId");
			}

			var result = false;

			// Ownership is checked against the lock fields of the item as passed in; unlike Lock
			// and Unlock, nothing is reloaded from the store first.
			ExceptionHandler.Execute(() =>
			{
				if (captureDocumentQueueItem != null)
				{
					// When CaptureControlFile is null no branch runs, nothing is thrown and result
					// stays false.
					if (captureDocumentQueueItem.CaptureControlFile != null)
					{
						// Each refusal throws its own type: DataLockedException for another owner,
						// FileNotLockedException when no lock is held.
						if (captureDocumentQueueItem.Locked)
						{
							if (captureDocumentQueueItem.LockedBy == userName)
							{
								// Machine and process must both match; the accessor's Delete then
								// decides the result.
								if ((captureDocumentQueueItem.LockedMachineName == machineName) && (captureDocumentQueueItem.LockedProcessId == processId))
								{
									result = this._captureDataStoreAccessor.Delete(DocumentQueueURL, captureDocumentQueueItem);
								}
								else
								{
									Logger.Log(LogLevels.debug, string.Format("can't delete file, it's locked by same user, but from different machine or process ID", captureDocumentQueueItem.DocName));

									throw new DataLockedException("different machine or process ID");
								}
							}
							else
							{
								Logger.Log(LogLevels.debug, string.Format("can't delete file, locked to another user ('{0}')", captureDocumentQueueItem.LockedBy));

								throw new DataLockedException("different user");
							}
						}
						else
						{
							Logger.Log(LogLevels.debug, string.Format("can't delete file, it's not locked"));

							throw new FileNotLockedException("file is not locked");
						}
					}
				}
				else
				{
					Logger.Log(LogLevels.debug, string.Format("can't delete file, the control file is null"));

					throw new AccessToDataDeniedException("Control File is null");
				}
			}, null, (ex) =>
			{
				// Logs every refusal and store error against the item's DocName before returning
				// false to Execute.
				Logger.Log(LogLevels.error, string.Format("PDelete('{0}')", captureDocumentQueueItem.DocName), ex);

				return false;
			});

			return result;
		}
	}
}
