/*
 * Routes archive, search, delete, download and credential calls to one data store accessor chosen
 * for one data store location. SetDataStoreAccessor must run first: it stores the location and
 * picks the accessor type, either through AccessorResolver, which checks the per-domain registry
 * setting and then probes each accessor under a timeout, or directly for SharePoint Online. Every
 * later operation gets the accessor through GetDataStoreAccessor and passes the stored location to
 * it. When Archive, Search, Delete or Download fail, the stored accessor choice for that domain is
 * reset to autodetect, so the next resolution probes again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Unity;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using Resources = Dalmevel.Controllers.Dalmevel_Controllers_Resources;

namespace Dalmevel.Controllers
{
	public class ArchiveDataStoreController : IDataStoreController
	{
		/// <summary>
		/// Stays null until SetDataStoreAccessor succeeds; GetDataStoreAccessor refuses to run
		/// operations while it is null.
		/// </summary>
		private IDataStoreAccessor _accessor;
		/// <summary>
		/// Every accessor call receives this location, so it must match the one the accessor was
		/// resolved for.
		/// </summary>
		private string _dataStoreLocation = string.Empty;

		public void SetDataStoreAccessor(string dataStoreLocation)
		{
			Logger.LogMethodStart();

			if (string.IsNullOrEmpty(dataStoreLocation))
			{
				throw new ArgumentNullException("dataStoreLocation");
			}
			_dataStoreLocation = dataStoreLocation;

			ExceptionHandler.Execute(() =>
			{
				// May block while accessors are probed, each for up to the registry timeout, and
				// throws DataStoreNotFoundException when no accessor accepts the location.
				DataStoreAccessorType accessorType = AccessorResolver.Resolve(dataStoreLocation);
				string accessorName = Enum.GetName(typeof(DataStoreAccessorType), accessorType);
				Logger.Log(LogLevels.Debug, "Resolving data store accessor: {0}", accessorName);
				_accessor = ServiceLocator.Current.Resolve<IDataStoreAccessor>(accessorName);
				// Guards against the service locator returning no accessor for the resolved name,
				// which is reported with a user-facing message.
				if (_accessor == null)
				{
					Logger.Log(LogLevels.Error, "The data store accessor: {0} is not supported", accessorType);
					var ex = new DataStoreNotFoundException();
					ex.Context.AddToUserMessage(string.Format(Resources.UserResult_DataStoreNotFound, accessorType), Resources.UserReason_DataStoreNotFound, Resources.UserAction_ContactAdmin);
					throw ex;
				}
			});
		}

		public void SetDataStoreAccessor(string dataStoreLocation, string archiveType)
		{
			Logger.LogMethodStart();

			if (string.IsNullOrEmpty(dataStoreLocation))
			{
				throw new ArgumentNullException("dataStoreLocation");
			}
			_dataStoreLocation = dataStoreLocation;

			ExceptionHandler.Execute(() =>
			{
				//Currently we do not support Oauth2 for User profiles, so need to force the accesor to Sharepointonline for 
				//the sake of the User Profiles at this juncture.
				DataStoreAccessorType accessorType;
				// The comparison ignores case, so "SharePointOnline" matches too; that path skips
				// AccessorResolver, reading or writing no registry setting and contacting nothing.
				// archiveType must not be null, or the call fails here.
				if (archiveType.ToLowerInvariant().Equals("sharepointonline"))
				{
					accessorType = DataStoreAccessorType.SharePoint2010Online;
				}
				else
				{
					accessorType = AccessorResolver.Resolve(dataStoreLocation);
				}
				string accessorName = Enum.GetName(typeof(DataStoreAccessorType), accessorType);
				Logger.Log(LogLevels.Debug, "Resolving data store accessor: {0}", accessorName);
				_accessor = ServiceLocator.Current.Resolve<IDataStoreAccessor>(accessorName);
				if (_accessor == null)
				{
					Logger.Log(LogLevels.Error, "The data store accessor: {0} is not supported", accessorType);
					var ex = new DataStoreNotFoundException();
					ex.Context.AddToUserMessage(string.Format(Resources.UserResult_DataStoreNotFound, accessorType), Resources.UserReason_DataStoreNotFound, Resources.UserAction_ContactAdmin);
					throw ex;
				}
			});
		}

		public bool IsDataStoreValid()
		{
			Logger.LogMethodStart();
			// Remains false unless the accessor call completes and reports the location valid.
			var isValid = false;
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				isValid = accessor.IsDataStoreLocationValid(_dataStoreLocation);
			});
			return isValid;
		}

		public string Archive(Stream fileStream, string relativePath, IDictionary<string, object> metadata)
		{
			Logger.LogMethodStart();
			if (fileStream == null)
			{
				throw new ArgumentNullException("fileStream");
			}
			// Stays empty if the accessor call does not complete.
			var reference = string.Empty;
				
			// On failure the handler resets the domain's registry choice and returns false, unlike
			// the true that the resolver's handlers return to stop an exception bubbling.
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				reference = accessor.Archive(fileStream, _dataStoreLocation, relativePath, metadata);
			},
			null,
			ex=> { HandleDataStoreException(); return false;});
			
			return reference;
		}

		public IList<DataStoreDocument> Search(DataStoreQuery dataStoreQuery)
		{
			Logger.LogMethodStart();

			if (dataStoreQuery == null)
			{
				Logger.Log(LogLevels.Error, "Invalid data store query.");
				throw new ArgumentNullException("dataStoreQuery", "The data store query cannot be null.");
			}

			// A missing or invalid query statement is rejected before any accessor is needed.
			if (dataStoreQuery.Query == null || dataStoreQuery.Query.Validate() == false)
			{
				Logger.Log(LogLevels.Error, "Invalid data store query statement.");
				throw new ArgumentException("The data store query statement is invalid.");
			}

			// Stays null if the accessor call does not complete.
			IList<DataStoreDocument> dataStoreResults = null;
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				dataStoreResults = accessor.Search(_dataStoreLocation, dataStoreQuery);
			},
			null,
			ex=> { HandleDataStoreException(); return false;});
			return dataStoreResults;
		}

		public void Delete(string documentReference)
		{
			Logger.LogMethodStart();
			if (string.IsNullOrEmpty(documentReference))
			{
				throw new ArgumentNullException("documentReference");
			}

			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();			
				accessor.Delete(_dataStoreLocation, documentReference);
			},
			null,
			ex=> { HandleDataStoreException(); return false;});
		}

		public Stream Download(string documentReference)
		{
			Logger.LogMethodStart();

			if (string.IsNullOrEmpty(documentReference))
			{
				throw new ArgumentNullException("documentReference");
			}
			// Stays null if the accessor call does not complete.
			Stream document = null;
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				document = accessor.Download(_dataStoreLocation, documentReference);

			},
			null,
			ex=> { HandleDataStoreException(); return false;});
			return document;
		}

		public void SetCredentials(UserCredential credentials)
		{
			Logger.LogMethodStart();		
			if (credentials == null)
			{
				throw new ArgumentNullException("credentials");
			}
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				accessor.SetCredentials(credentials, _dataStoreLocation);
			});
		}

		public void SetCredentials(UserCredential credentials,string accessToken,string refreshToken,string appid,string refreshSecret)
		{
			Logger.LogMethodStart();
			if (credentials == null)
			{
				throw new ArgumentNullException("credentials");
			}
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				accessor.SetCredentials(credentials, _dataStoreLocation, accessToken, refreshToken, appid, refreshSecret);
			});
		}

		/// <summary>
		/// Ignores its argument and returns true without contacting any data store.
		/// </summary>
		public bool TestConnection(string dataStoreLocation)
		{
			Logger.LogMethodStart();
			return true;
		}

		public Dictionary<string, string> GetCredentials()
		{
			Logger.LogMethodStart();
			// Starts empty so the caller gets an empty dictionary rather than null if the accessor
			// call does not complete.
			var result = new Dictionary<string, string>();
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				result = accessor.GetCredentials();
			});

			return result;
		}

		public bool RequiresCredentials()
		{
			Logger.LogMethodStart();
			var requiresCredentials = false;
			ExceptionHandler.Execute(() =>
			{
				IDataStoreAccessor accessor = GetDataStoreAccessor();
				requiresCredentials = accessor.RequiresCredentials(_dataStoreLocation);
			});

			return requiresCredentials;
		}

		/// <summary>
		/// Writes 0 under the current user's data store key for the location's host; on the next
		/// Resolve that value reads successfully, so the local machine value is not tried, and
		/// because it is 0 the cached type is skipped and all accessors are probed again.
		/// </summary>
		private void HandleDataStoreException()
		{
			AccessorResolver.ResetCurrentUserRegistrySetting(_dataStoreLocation);
		}

		private IDataStoreAccessor GetDataStoreAccessor()
		{
			if (_accessor == null)
			{
				Logger.Log(LogLevels.Error, "Data store accessor has not been set");
				throw new DataStoreNotFoundException("Data store accessor has not been set. It must be set before using any operation");
			}
			return _accessor;
		}
	}
}
