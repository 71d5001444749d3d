using System;
using System.Collections.Generic;
using System.Threading;
using Unity;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;

namespace Dalmevel.Controllers
{
	/// <summary>
	/// Static resolver that maps a data store location to an accessor type, caching the choice per
	/// host in the current user registry.
	/// </summary>
	public static class AccessorResolver
	{
		private const string DataStoreCheckTimeoutName = "DataStoreAccessorConnectionTimeout";
		private const string DataStoreCheckTimeoutNameDeprecated = "DataStoreCheckTimeout";
		private const string RegKey = @"SOFTWARE\Pribevel\Dalmevel";
		private const string DataStoreRegKey = @"Software\Pribevel\Dalmevel\Data Stores";

		//Choose Autodetect
		private const int AutoDetectRegistryEntry = 0;

		/// <summary>
		/// Milliseconds allowed for each accessor validity check; 60000 is only the default and is
		/// replaced by the machine registry value when one can be read.
		/// </summary>
		private static int _dataStoreTimeout = 60000;

		/// <summary>
		///     Resolves which data store accessor to use based on the data store location
		/// </summary>
		/// <param name="dataStoreLocation">The data store location</param>
		/// <returns>The resolved data store accessor type</returns>
		public static DataStoreAccessorType Resolve(string dataStoreLocation)
		{
			Logger.LogMethodStart();
			if (String.IsNullOrEmpty(dataStoreLocation))
			{
				throw new ArgumentNullException("dataStoreLocation");
			}
			var resolvedDataStoreAccessorType = DataStoreAccessorType.SharePoint;
			IDataStoreAccessor resolvedDataStoreAccessor = null;

			// Removal of the old timeout value is best effort; any failure is logged and swallowed
			// so resolution continues.
			ExceptionHandler.Execute(() => CommonFunctions.DeleteHKLMRegistryValue(RegKey, DataStoreCheckTimeoutNameDeprecated), null, ex =>
			{
				Logger.Log(LogLevels.Debug, "Deletion of deprecated registry value '{0}' caused exception {1}", DataStoreCheckTimeoutNameDeprecated, ex);
				return true;
			});	
			//Get the timeout from registry. Stop exception bubbling if no setting exist.
			//Create a registry settings with the default timeout value if no setting exists
			ExceptionHandler.Execute(() => _dataStoreTimeout = CommonFunctions.ReadHKLMRegistryValueOrWriteIfNotThere(RegKey, DataStoreCheckTimeoutName,_dataStoreTimeout), null, ex =>
			{
				Logger.Log(LogLevels.Warn, ex);
				return true;
			});
			
			// Zero means autodetect, so it stays zero when neither registry hive holds a value for
			// the host.
			int dataStoreTypeNumber = 0;//Set a default for when we autodetect
			//Get working domain and check registry to see that data store work
			string dataStoreDomainName =  new Uri(dataStoreLocation).Host;

			bool tryHKLM = false;
			//Look the registry first for the Data Store Accessor
			Logger.Log(LogLevels.Debug, "Searching Current User Data Store Registry for domain {0}", dataStoreDomainName);

			// A missing current user value surfaces as an exception, which is the only thing that
			// sends the lookup on to the machine hive.
			ExceptionHandler.Execute(() =>
				{
					//Search Current user registry first, to see if the user has made a selection not to use autodetect
					dataStoreTypeNumber = (int)CommonFunctions.ReadHKCURegistryValue(DataStoreRegKey, dataStoreDomainName);
				},
				  null,
				  ex =>
					  {
						  tryHKLM = true;
						  return true;
					  });

			if (tryHKLM)
			{
				Logger.Log(LogLevels.Debug, "Searching Local Machine Data Store Registry for domain {0}", dataStoreDomainName);

				ExceptionHandler.Execute(() =>
				{
					//Then try the Local machine
					dataStoreTypeNumber = (int)CommonFunctions.ReadHKLMRegistryValue(DataStoreRegKey, dataStoreDomainName);
				}
				, null,
				  ex =>
				  {
					  Logger.Log(LogLevels.Debug, "Local Machine Data Store Registry does not contain a value for domain {0}", dataStoreDomainName);
					  return true;
				  });
			}

			//If the CurrentUser Registry is 0 (i.e auto detect or recheck)
			//OR the resolved accessor has timed out, use autodetect

			if (dataStoreTypeNumber != 0)
			{
				Logger.Log(LogLevels.Debug, "Data Store Accessor Type '{0}' found in registry. Checking if Accessor is valid", dataStoreTypeNumber);
				var dataStoreAccessor = ServiceLocator.Current.Resolve<IDataStoreAccessor>(((DataStoreAccessorType)dataStoreTypeNumber).ToString());

				bool isCachedDataStoreAccessorValid = false;

				ExceptionHandler.Execute(() =>
				{
					CallWithTimeout(() =>
					{
						if (dataStoreAccessor.IsDataStoreLocationValid(dataStoreLocation))
						{
							isCachedDataStoreAccessorValid = true;
						}
					},
					_dataStoreTimeout);
				},
				null,
				ex =>
				{
					// Only timeouts are swallowed here; any other exception from the check
					// propagates out of Resolve.
					if (ex is TimeoutException)
					{
						Logger.Log(LogLevels.Warn, "The data store location: {0} timed out while attempting to contact it", dataStoreLocation);
						return true;
					}
					return false;
				});
				if (isCachedDataStoreAccessorValid)
				{
					Logger.Log(LogLevels.Debug, "Retruning valid Data Store Accessor Type '{0}' ", dataStoreTypeNumber);
					return (DataStoreAccessorType)dataStoreTypeNumber;
				}
			}

			Logger.Log(LogLevels.Debug, "No Valid Data Store Accessor Type found in registry. Now checking all available data store accessors ");

			// Accessors are probed in this order and the first valid one wins, so file system
			// beats both SharePoint kinds when more than one would accept the location.
			var accessors = new Dictionary<DataStoreAccessorType, IDataStoreAccessor>
								 {                                     
									 { DataStoreAccessorType.FileSystem, ServiceLocator.Current.Resolve<IDataStoreAccessor>(DataStoreAccessorType.FileSystem.ToString()) },
									 { DataStoreAccessorType.SharePoint2010, ServiceLocator.Current.Resolve<IDataStoreAccessor>(DataStoreAccessorType.SharePoint2010.ToString()) },
									 { DataStoreAccessorType.SharePoint, ServiceLocator.Current.Resolve<IDataStoreAccessor>(DataStoreAccessorType.SharePoint.ToString()) }		
							       };		
			foreach (var dataStoreAccessor in accessors)
			{
				ExceptionHandler.Execute(
				 () =>
				 {
					 CallWithTimeout(() =>
					 {
						 if (dataStoreAccessor.Value.IsDataStoreLocationValid(dataStoreLocation))
						 {
							 resolvedDataStoreAccessor = dataStoreAccessor.Value;
							 resolvedDataStoreAccessorType = dataStoreAccessor.Key;
						 }
					 },
					 _dataStoreTimeout);
				 },
				null,
				ex =>
				{
					if (ex is TimeoutException)
					{
						Logger.Log(LogLevels.Warn, "The data store location: {0} timed out while attempting to contact it", dataStoreLocation);
						return true;
					}
					return false;
				});
				// Set by the first accessor that validates; the loop stops there and remembers it
				// for the user under the lowercased host.
				if(resolvedDataStoreAccessor != null)
				{
				  var index = (int)resolvedDataStoreAccessorType;
				  Logger.Log(LogLevels.Debug, "Connection succeeded for valid Data Store Accessor. Now writing '{0}' to registry ", index);
				  //Store in registry (May or May not work) leaving setting uneffected (if not used) if nobody has explicitly set it.
				  CommonFunctions.WriteHKCURegistryValue(DataStoreRegKey, dataStoreDomainName.ToLower(), index);
				  break;
				}
			}

			//If no accessor connection succeeded then tell the user that there are no valid accessors
			if (resolvedDataStoreAccessor == null)
			{
				throw new DataStoreNotFoundException();
			}
			return resolvedDataStoreAccessorType;
		}

		/// <summary>
		/// Writes zero for the host so the next Resolve skips the cached type and autodetects
		/// again; write failures are ignored.
		/// </summary>
		public static void ResetCurrentUserRegistrySetting(string dataStoreLocation)
		{
			Logger.LogMethodStart();
			var dataStoreDomainName = new Uri(dataStoreLocation).Host;

			ExceptionHandler.Execute(() =>
			{
				CommonFunctions.WriteHKCURegistryValue(DataStoreRegKey, dataStoreDomainName.ToLower(), AutoDetectRegistryEntry);
			},
			null,
			ex=> true);
		}		

		/// <summary>
		/// Runs the action on a thread pool thread and aborts that thread if it does not finish
		/// within the limit, then throws TimeoutException. Exceptions from a completed action are
		/// rethrown by EndInvoke.
		/// </summary>
		private static void CallWithTimeout(Action action, int timeoutMilliseconds)
		{
			Logger.LogMethodStart();
			Thread threadToKill = null;
			Action wrappedAction = () =>
			{
				// The running thread is captured so the caller can abort it after the wait
				// expires.
				threadToKill = Thread.CurrentThread;
				action();
			};

			IAsyncResult result = wrappedAction.BeginInvoke(null, null);
			if (result.AsyncWaitHandle.WaitOne(timeoutMilliseconds))
			{
				wrappedAction.EndInvoke(result);
			}
			else
			{
				threadToKill.Abort();
				throw new TimeoutException();
			}
		}
	}
}
