/*
 * Keeps objects keyed by format name in a dictionary, alongside a COM IDataObject reference that
 * it only stores and hands back. Disposing releases every Stream value and discards the store, so
 * it must come after all other calls on the instance.
 */
namespace Dalmevel.DataModel.Data
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	[ComVisible(false)]
	public class DataObject : IDisposable
	{
		private IDataObject comUnderlyingDataObject;
		private Dictionary<string, object> dataByFormats = new Dictionary<string, object>();

		public DataObject(IDataObject underlyingOjbect)
		{
			this.comUnderlyingDataObject = underlyingOjbect;
		}

		public void SetData(string format, object data)
		{
			// Add throws ArgumentException if the format is already present, so each format can be
			// set only once.
			dataByFormats.Add(format, data);
		}

		public object GetData(string format)
		{
			// A missing format yields null rather than an exception.
			if (this.dataByFormats.ContainsKey(format))
			{
				return this.dataByFormats[format];
			}

			return null;
		}

		public bool GetDataPresent(string format)
		{
			return this.dataByFormats.ContainsKey(format);
		}

		public string[] GetFormats()
		{
			return this.dataByFormats.Keys.ToArray();
		}

		public IDataObject UnderlyingComObject
		{
			get { return comUnderlyingDataObject; }
		}

		~DataObject()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// A null dictionary marks an earlier dispose, so repeated calls, including the
			// finalizer's, do nothing.
			if (this.dataByFormats == null)
			{
				return;
			}

			foreach (KeyValuePair<string, object> entry in this.dataByFormats)
			{
				// Only Stream values are disposed; other objects are just dropped from the store.
				Stream data = entry.Value as Stream;

				if (data != null)
				{
					data.Dispose();
				}
			}

			this.dataByFormats.Clear();
			this.dataByFormats = null;
		}
	}
}
