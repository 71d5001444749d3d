/*
 * Tracks a per-user evaluation period as an app version and an expiry date, stored base64-encoded
 * in one value under the current user's SOFTWARE registry key. The constructor reads and decodes
 * that value. When the value is absent or unreadable it falls back to version 0 and an expiry of
 * yesterday, so a missing key reads as expired. CreateEvalKey writes a new entry lasting EvalDays
 * days, but only when none exists or the stored version is older than the running app. The listed
 * registry and parsing exceptions are logged and absorbed, while others propagate.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Dalmevel.Core;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
	public class EvalKey
	{
		public int AppVersion
		{
			get
			{
				return version;
			}
		}
		public DateTime ExpiryDate
		{
			get
			{
				return expiry;
			}
		}
		public int DaysLeft
		{			
			get
			{
				// Uses whole days of the remaining span: 30 days 5 hours left gives 30, and
				// anything under one day, or past expiry, gives 0.
				TimeSpan ts = expiry.Subtract(DateTime.Now);

				if(ts.Days>0)
					return ts.Days;
				else
					return 0;
			}
		}

		const string evalKeyName = "root1";

		public EvalKey()
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
				// A null val means the value was never written; a non-string value throws
				// InvalidCastException, which the catch below absorbs.
				string val = (string)key.GetValue(evalKeyName);

				if(val!=null)
				{
					ReadEvalKey(val);
				}
				else
				{
					version = 0;
					// An expiry of yesterday makes HasExpired true at once, so a user without a
					// stored key is treated as expired.
					expiry = DateTime.Now.AddDays(-1);
				}
			}
			catch(Exception exc)
			{
				version = 0;
				expiry = DateTime.Now.AddDays(-1);

				Logger.Log(LogLevels.error, exc, "Unable to read eval key.");

				if ((exc is System.Security.SecurityException) ||
					(exc is System.ArgumentException) ||
					(exc is UnauthorizedAccessException) ||
					(exc is System.FormatException) ||
					(exc is OverflowException) ||
					(exc is System.InvalidCastException))
				{
					// catching acceptable exception
				}
				else
				{
					throw;
				}   
			}
		}

		public bool IsOldVersionEvalKey()
		{
			// Version 0 marks a missing or unreadable key, so only a real stored version below the
			// current app version counts as old.
			if(version!=0 && version < VersionInfo.AppVersionInt)
				return true;
			else
				return false;
		}

		public bool HasExpired()
		{
			if(DateTime.Now > expiry)
				return true;
			else
				return false;
		}

		public	void	CreateEvalKey()
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
				string val = (string)key.GetValue(evalKeyName);

				// An existing entry for the current or a newer version is left untouched, keeping
				// its original expiry.
				if(val==null || IsOldVersionEvalKey())
				{
					version = VersionInfo.AppVersionInt;
					expiry = DateTime.Now.AddDays(EvalDays);

					// The stream cannot grow past these 30 bytes; any unused trailing bytes stay
					// zero and are base64-encoded along with the data.
					byte [] arr = new System.Byte[30];
					MemoryStream ms = new MemoryStream(arr);
					BinaryWriter bw = new BinaryWriter(ms);
					bw.Write(version.ToString());
					// The short date string uses the current culture, and ReadEvalKey parses it
					// back with the culture-dependent Convert.ToDateTime.
					bw.Write(expiry.ToShortDateString());
					bw.Close();

					string newVal = Convert.ToBase64String(arr);
					key.SetValue(evalKeyName, newVal);
				}
			}
			catch(Exception exc)
			{
				version = 0;
				expiry = DateTime.Now.AddDays(-1);

				Logger.Log(LogLevels.error, exc, "Unable to write eval key.");

				if ((exc is System.Security.SecurityException) ||
					(exc is System.ArgumentException) ||
					(exc is UnauthorizedAccessException) ||
					(exc is System.FormatException) ||
					(exc is OverflowException) ||
					(exc is System.InvalidCastException))
				{
					// catching acceptable exception
				}
				else
				{
					throw;
				}
			}
		}

		void ReadEvalKey(string val)
		{
			byte [] arr = Convert.FromBase64String(val);
			MemoryStream ms = new MemoryStream(arr);
			BinaryReader br = new BinaryReader(ms);

			// PeekChar returns -1 on an empty buffer, leaving the fields at their defaults,
			// version 0 and DateTime.MinValue, which also reads as expired.
			if(br.PeekChar()!=-1)
			{
				version = Convert.ToInt32(br.ReadString());
				expiry = Convert.ToDateTime(br.ReadString());
			}

			br.Close();
		}

		int		version;
		DateTime	expiry;
		/// <summary>
		/// Length of a new evaluation period in days, used by CreateEvalKey.
		/// </summary>
		public const double EvalDays = 30.0;
	}

}
