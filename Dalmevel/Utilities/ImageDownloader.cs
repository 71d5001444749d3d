/*
 * Fetches an image from a URL on a background thread, decodes it with System.Drawing, saves it to
 * a destination file and then raises DownloadComplete with that path. The worker reads the URL and
 * destination from instance fields when it runs, so the two-argument StartDownload sets them
 * before starting. Every start, and Dispose, first aborts any live worker. Two static helpers
 * stand apart: one checks whether a file was last written today, and the other loads an image from
 * a file through an in-memory copy.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Net;
using System.Threading;
using System.Drawing;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
	[ComVisible(false)]
	public class ImageDownloader : IDisposable
	{

    #region Events

    public event DownloadCompleteEventHandler DownloadComplete;

    #endregion

    #region Fields

    private string _URL;
		private string _destinationFile;
		private Thread workerThread = null;

		#endregion

		#region Constructors

		#endregion

		#region Properties

		public string URL
		{
			get
			{
				return this._URL;
			}

			set
			{
				this._URL = value;
			}
		}

		public string DestinationFile
		{
			get
			{
				return this._destinationFile;
			}
			set
			{
				this._destinationFile = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Matches only the calendar day of the local last-write time; a file that does not exist
		/// reports a 1601 write time, so it yields false.
		/// </summary>
		public static bool IsDownloadedToday(string filename)
		{
			try
			{
				FileInfo fileInfo = new FileInfo(filename);

				DateTime now = DateTime.Now;

				if (now.Year == fileInfo.LastWriteTime.Year
					&& now.Month == fileInfo.LastWriteTime.Month
					&& now.Day == fileInfo.LastWriteTime.Day)
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.logERROR, ex, "ImageDownloader.IsImageDownloadedToday exception");

                // The listed I/O and access exceptions are logged and fall through to false; any
                // other type is logged and rethrown.
                if (ex is UnauthorizedAccessException ||
                        ex is System.Security.SecurityException ||
                        ex is ArgumentException ||
                        ex is IOException ||
                        ex is NotSupportedException)
                {
                }
                else
                {
                    throw;
                }
            }

			return false;
		}

		public void StartDownload(string URL, string destinationFile)
		{
			this._URL = URL;
			this._destinationFile = destinationFile;
			StartDownload();
		}

		public void StartDownload()
		{
			// Aborting first keeps two workers from running against the same URL and destination
			// fields.
			KillWorkerThread();
			workerThread = new Thread(new ThreadStart(this.DownloaderThread));
			workerThread.Name = "ImageDownloader thread";
			workerThread.Start();
		}

		public void KillWorkerThread()
		{
			// A thread that has already finished stays referenced and is simply replaced by the
			// next start.
			if (workerThread != null && workerThread.IsAlive)
			{
				workerThread.Abort();
				workerThread = null;
			}
		}

		private void DownloaderThread()
		{
			try
			{
				WebRequest webRequest = WebRequest.Create(this._URL);
				using (WebResponse webResponse = webRequest.GetResponse())
				using (Stream responseStream = webResponse.GetResponseStream())
				{
					System.Drawing.Image image = System.Drawing.Image.FromStream(responseStream);
					image.Save(this._destinationFile);
					image.Dispose();
				}

				// Raised on the worker thread and only after the save succeeded, so handlers that
				// touch UI must marshal back to it themselves.
				if (DownloadComplete != null)
					DownloadComplete(this._destinationFile);
			}
			catch (System.Net.WebException)
			{
				// Fail silently.
			}
			catch (Exception ex)
			{
                // Decode, save and access failures of these types are dropped without logging;
                // anything else is logged as fatal and rethrown on the worker thread.
                if (!(ex is ArgumentException ||
                    ex is System.Security.SecurityException ||
                    ex is NotSupportedException ||
                    ex is NotImplementedException ||
                    ex is ExternalException))
                {
                    Logger.Log(LogLevels.logFATAL, ex, "DownloaderThread: Exception. ");
				    throw;
			    }
            }
        }

		#endregion

		#region Static Methods

		/// <summary>
		/// Copying the file into memory lets the file handle close before returning; the memory
		/// stream is not disposed because the returned image keeps reading from it.
		/// </summary>
		public static System.Drawing.Image LoadImageViaMemStream(string filename)
		{
			Byte[] bytes = null;
			using (FileStream fsImage = File.OpenRead(filename))
			{
				bytes = new Byte[fsImage.Length];
				fsImage.Read(bytes, 0, (int) fsImage.Length);
			}

			{
				MemoryStream memStream = new MemoryStream(bytes);
				return System.Drawing.Image.FromStream(memStream);
			}
		}

		#endregion


		#region IDisposable Members

		#region Methods

		public void Dispose()
		{
			KillWorkerThread();
		}

		#endregion
		#endregion

		#region Delegates and enums
		#region Delegates

		[ComVisible(false)]
		public delegate void DownloadCompleteEventHandler(string filename);

		#endregion
		#endregion
	}
}
