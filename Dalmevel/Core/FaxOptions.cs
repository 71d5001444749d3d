using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;

using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
	/// <summary>
	/// Provides access to the current <see cref="Dalmevel.Core.Stationery"/> fax options.
	/// </summary>
	[
	ComVisible(false)
	]
	public class FaxOptions
	{
		/// <summary>
		/// Every property reads and writes this row directly, so setting a property changes the
		/// document's data set at once. No separate copy is held here.
		/// </summary>
		private ZDDocument.FaxOptionsRow m_FaxOptionsRow;

    /// <summary>
    /// Gets or sets the charge code of the fax message stored within the document.
    /// </summary>
    public string ChargeCode
    {
      get { return m_FaxOptionsRow.ChargeCode; }
      set { m_FaxOptionsRow.ChargeCode = value; }
    }

    public string Coversheet
    {
      get { return m_FaxOptionsRow.Coversheet; }
      set { m_FaxOptionsRow.Coversheet = value; }
    }

    public string Letterhead
    {
      get { return m_FaxOptionsRow.Letterhead; }
      set { m_FaxOptionsRow.Letterhead = value; }
    }

    /// <summary>
    /// Priority and Resolution are stored as short. GetDefaultOptions casts the fax server's values
    /// down to short before they reach here.
    /// </summary>
    public short Priority
    {
      get { return m_FaxOptionsRow.Priority; }
      set { m_FaxOptionsRow.Priority = value; }
    }

    public short Resolution
    {
      get { return m_FaxOptionsRow.Resolution; }
      set { m_FaxOptionsRow.Resolution = value; }
    }

    public bool HoldForPreview
    {
      get { return m_FaxOptionsRow.HoldForPreview; }
      set { m_FaxOptionsRow.HoldForPreview = value; }
    }

    public string From
    {
      get { return m_FaxOptionsRow.From; }
      set { m_FaxOptionsRow.From = value; }
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="Dalmevel.Core.FaxOptions"/> class.
		/// </summary>
		/// <param name="faxOptionsRow">The (<see cref="Dalmevel.Core.ZDDocument.FaxOptionsRow"/>) data of the fax options.</param>
		public FaxOptions(ZDDocument.FaxOptionsRow faxOptionsRow)
		{
			m_FaxOptionsRow = faxOptionsRow;
		}

    /// <summary>
    /// This method will get the current logged on user.
    /// </summary>
    /// <param name="logOnName">The current logged on user</param>
    /// <returns>true if a user was found, false if no user was found</returns>
    public static bool CheckLogOn(ref string logOnName)
    {
      RegistryKey zfxKey;
      string value;

      // Get the current logged on user
      try
      {
        zfxKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pribevel\\Zetafax\\Client");
        if (zfxKey != null)
        {
          System.String[] names = zfxKey.GetValueNames();
          foreach (string name in names)
          {
            if (name != null && name == "DefaultUser")
            {
              value = (string)zfxKey.GetValue(name);
              if (value != null && value.Length > 0)
              {
                logOnName = value;

                // User was found, drop out with true
                return true;
              }
            }
          }
        }
      }
      catch (Exception exception)
      {
        Logger.Log(LogLevels.ERROR, exception, "FaxOptions.CheckLogOn():");
        // Only these exception types count as "no user". Any other exception is logged and then
        // rethrown to the caller.
        if (exception is SecurityException || exception is ArgumentException
          || exception is IOException || exception is UnauthorizedAccessException
          || exception is NullReferenceException)
        {
          return false;
        }
        throw;
      }

      // No user was found at this point, drop out with false
      return false;
    }

    /// <summary>
    /// Filled in by GetDefaultOptions and passed by ref. Fields the server call sets before a
    /// failure stay set, even though the method then returns false.
    /// </summary>
    [ComVisible(false)]
    public struct DefaultFaxOptions
    {
      public string Coversheet;
      public string Letterhead;
      public string ChargeCode;
      public bool   HoldPreview;
      public short  Priority;
      public short  Resolution;
      public string From;
    }

    /// <summary>
    /// Sent through the APPLICATION escape before every Logon in this class. Each method keeps that
    /// escape ahead of Logon.
    /// </summary>
    public static readonly int APP_NO_API_CHECK = 4183;
    /// <summary>
    /// This method will get the default fax options for a user.
    /// </summary>
    /// <param name="defOptions">The struct containing the default fax options.</param>
    /// <returns>Returns false if it was not possible to get the default fax options, otherwise returns true.</returns>
    public static bool GetDefaultOptions(ref DefaultFaxOptions defOptions)
    {
      // The registry is checked before any COM object is created. With no default user the fax
      // server is never contacted and defOptions is left untouched.
      string logOnName = "";

      // If no user is logged on to Zetafax, drop out with false
      if (CheckLogOn(ref logOnName) == false)
      {
        return false;
      }

      // Now try to get the default fax options for a user
      try
      {
        ZfLib.ZfAPIClass zfAPI = new ZfLib.ZfAPIClass();
        zfAPI.Escape("APPLICATION", FaxOptions.APP_NO_API_CHECK);
        ZfLib.UserSession session = zfAPI.Logon(logOnName, false);
        ZfLib.NewMessage newMessage = session.CreateNewMsg();
        // The cover sheet comes from the user session. Every other default is read from a fresh
        // new-message object, which is not sent here.
        defOptions.Coversheet = session.CoverSheet;
        defOptions.ChargeCode = newMessage.Charge;
        defOptions.HoldPreview = newMessage.Preview;
        defOptions.Letterhead = newMessage.Letterhead;
        defOptions.Priority = (short)newMessage.Priority;
        defOptions.Resolution = (short)newMessage.Quality;
        defOptions.From = newMessage.From;
      }
      catch (Exception exception)
      {
        Logger.Log(LogLevels.ERROR, exception, "FaxOptions.GetDefaultOptions():");
        // COM, external and missing-DLL failures mean the server or client library is unavailable
        // and give false. Anything else is rethrown after logging.
        if (exception is System.Runtime.InteropServices.COMException ||
          exception is System.Runtime.InteropServices.ExternalException ||
          exception is System.DllNotFoundException)
        {
          return false;
        }
        throw;
      }

      return true;
    }

    /// <summary>
    /// This method will get the list of the available cover sheets.
    /// </summary>
    /// <param name="coversheets">The list of the available cover sheets.</param>
    /// <returns>Returns false if it was not possible to get the list of cover sheets, otherwise returns true.</returns>
    public static bool GetCoversheets(ref ArrayList coversheets)
    {
      // Names are appended to the caller's list, which is never cleared, so a reused list gains a
      // second copy of every name. The list must not be null. On a failure part-way through, the
      // list keeps the names added so far.
      string logOnName = "";

      // If no user is logged on to Zetafax, drop out with false
      if (CheckLogOn(ref logOnName) == false)
      {
        Logger.Log(LogLevels.INFO, "FaxOptions.GetCoversheets(): Log on name could not be found.");
        return false;
      }

      // Now try to get the Coversheets
      try
      {
        ZfLib.ZfAPIClass zfAPI = new ZfLib.ZfAPIClass();
        zfAPI.Escape("APPLICATION", FaxOptions.APP_NO_API_CHECK);
        ZfLib.UserSession session = zfAPI.Logon(logOnName, false);
        ZfLib.ServerInfo server = session.Server.GetServerInfo();
        ZfLib.Coversheets zfCoversheets = server.Coversheets;
        for (int loop = 0; loop < zfCoversheets.Count; loop++)
        {
          coversheets.Add(zfCoversheets[loop].Name);
        }
      }
      catch (Exception exception)
      {
        Logger.Log(LogLevels.ERROR, exception, "FaxOptions.GetCoversheets():");
        if (exception is System.Runtime.InteropServices.COMException ||
          exception is System.Runtime.InteropServices.ExternalException ||
          exception is System.DllNotFoundException)
        {
          return false;
        }
        throw;
      }

      return true;
    }

    /// <summary>
    /// This method will get the list of the available letter headers.
    /// </summary>
    /// <param name="letterheads">The list of the available letter headers.</param>
    /// <returns>Returns false if it was not possible to get the list of letter headers, otherwise returns true.</returns>
    public static bool GetLetterheads(ref ArrayList letterheads)
    {
      // Same rules as GetCoversheets: names are appended to the caller's list, which is not
      // cleared and must not be null.
      string logOnName = "";

      // If no user is logged on to Zetafax, drop out with false
      if (CheckLogOn(ref logOnName) == false)
      {
        Logger.Log(LogLevels.INFO, "FaxOptions.GetLetterheads(): Log on name could not be found.");
        return false;
      }

      // Now try to get the Letterheads
      try
      {
        ZfLib.ZfAPIClass zfAPI = new ZfLib.ZfAPIClass();
        zfAPI.Escape("APPLICATION", FaxOptions.APP_NO_API_CHECK);
        ZfLib.UserSession session = zfAPI.Logon(logOnName, false);
        ZfLib.ServerInfo server = session.Server.GetServerInfo();
        ZfLib.Letterheads zfLetterheads = server.Letterheads;
        for (int loop = 0; loop < zfLetterheads.Count; loop++)
        {
          letterheads.Add(zfLetterheads[loop].Name);
        }
      }
      catch (Exception exception)
      {
        Logger.Log(LogLevels.ERROR, exception, "FaxOptions.GetLetterheads():");
        // This catch list differs from GetCoversheets. Here ArgumentException gives false, while
        // DllNotFoundException is rethrown.
        if (exception is System.Runtime.InteropServices.COMException ||
          exception is System.Runtime.InteropServices.ExternalException ||
          exception is ArgumentException)
        {
          return false;
        }
        throw;
      }

      return true;
    }

    /// <summary>
    /// This method will get the location of the Zetafax system
    /// directory.
    /// </summary>
    /// <param name="folder">Out parameter that returns the location
    /// of the Zetafax system directory</param>
    /// <returns>true if the folder was successfully returned, else
    /// return false</returns>
    public static bool GetSystemFolder(ref string folder)
    {
      // folder is only written on success and keeps the caller's value on false. LoadFolders
      // appends a sub-folder name straight onto the result.
      string logOnName = "";

      // If no user is logged on to Zetafax, drop out with false
      if (CheckLogOn(ref logOnName) == false)
      {
        Logger.Log(LogLevels.INFO, "FaxOptions.GetSystemFolder(): Log on name could not be found.");
        return false;
      }

      // Now try to get the system folder for a user
      try
      {
        ZfLib.ZfAPIClass zfAPI = new ZfLib.ZfAPIClass();
        zfAPI.Escape("APPLICATION", FaxOptions.APP_NO_API_CHECK);
        ZfLib.UserSession session = zfAPI.Logon(logOnName, false);
        // Get the system folder
        folder = session.SystemArea;
        Logger.Log(LogLevels.DEBUG, string.Format("FaxOptions.GetSystemFolder(): Returning folder: {0}", folder));
      }
      catch (Exception exception)
      {
        Logger.Log(LogLevels.ERROR, exception, "FaxOptions.GetSystemFolder():");
        if (exception is System.Runtime.InteropServices.COMException ||
            exception is System.Runtime.InteropServices.ExternalException)
        {
          return false;
        }
        throw;
      }

      return true;
    }
	}
}
