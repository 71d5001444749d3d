/*
 * Decides whether a data object can be captured and turns it into a file, using converters
 * obtained from the class factory's provider at construction. Both methods use the first converter
 * whose CanHandle accepts the object, in the order the provider returned them. A later converter
 * is never tried, even when that first one reports an unsuitable item count or returns no files.
 */
using Dalmevel.DataModel.Interfaces;
using Dalmevel.DataModel.Data;
using System;
using Dalmevel.Utilities;
using Dalmevel.Exceptions;

namespace Dalmevel.Controllers 
{
	/// <summary>
	/// Checks, whether the given data object (Outlook Item, resource object, ...) can be converted 
	/// and whether it has the appropriate item count (for example only one item in the object)
	/// </summary>
	public class DataObjectCaptureController : Controller, IDataObjectCaptureController
	{
		/// <summary>
		/// Taken from the provider once in the constructor and shared by both methods; its order
		/// decides which converter is used.
		/// </summary>
		System.Collections.Generic.IEnumerable<IDataObjectConverter> dataObjectConverters;

		/// <summary>
		/// initializes a new instance of the DataObjectCaptureController class.
		/// </summary>
		public DataObjectCaptureController(IClassFactory classFactory) : base(classFactory)
		{
			Logger.LogMethodStart();

			if (classFactory == null)
			{
				throw new ArgumentNullException("classFactory");
			}
			dataObjectConverters = classFactory.GetDataObjectConverterProviderInstance().GetDataObjectConverters();
		}

		public bool IsAllowed(DataObject dataObject)
		{
			Logger.LogMethodStart();

			foreach (var converter in dataObjectConverters)
			{
				if (converter.CanHandle(dataObject))
				{
					var info = converter.GetDataObjectInfo(dataObject);
					// Only an object holding exactly one item is allowed; 0 or 3 items give false
					// even though a converter matched.
					return info.ItemCount == 1;
				}
			}
			return false;
		}

		public string SaveDataObjectToFile(DataObject dataObject,ITemporaryFileManager temporaryFileManager)
		{
			Logger.LogMethodStart();

			foreach (var converter in this.dataObjectConverters)
			{
				if (converter.CanHandle(dataObject))
				{
					var files = converter.ConvertToFiles(dataObject,temporaryFileManager);

					if (files != null && files.Length > 0)
					{
						// Only the first returned file path is used; any further files are
						// ignored.
						return files[0];
					}
					else
					{
						// A null or empty file array gets only an admin message, while the
						// no-converter case below also carries a user message.
						var ex = new ControllerException();
						ex.Context.AddToAdminMessage("", Dalmevel_Controllers_Resources.AdminReason_NoFilesReturned, "");
						throw ex;
					}
				}
			}
			var ex2 = new ControllerException();
			ex2.Context.AddToUserMessage(Dalmevel_Controllers_Resources.UserResult_NoConverterFound, Dalmevel_Controllers_Resources.UserReason_NoConverterFound, "");
			ex2.Context.AddToAdminMessage(Dalmevel_Controllers_Resources.UserResult_NoConverterFound, Dalmevel_Controllers_Resources.AdminReason_NoConverterFound, "");
			throw ex2;
		}
	}
}
