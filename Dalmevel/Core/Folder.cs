using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
  [ComVisible(false)]
  public abstract class Folder
  {
    /// <summary>
    /// Shared static state. mAllFolders is keyed by display name for named folders and by path for
    /// MRU entries. Hashtable.Add throws on a repeated key.
    /// </summary>
    public static Hashtable mAllFolders = new Hashtable(); // All the folders S/B or L/H and MRU
    public static ArrayList mMruFolders = new ArrayList(); // The MRU folders
    public static Hashtable mNetworkFolders = new Hashtable(); // The S/B or L/H folders

    #region Folders

    public static void ClearFolders()
    {
      mAllFolders.Clear();
      mMruFolders.Clear();
      mNetworkFolders.Clear();
    }

    // Loads in the folders for a user so they are ready to display in the *save as* dialogue
    public static void LoadFolders(Hashtable networkFolders, ArrayList mruFolders)
    {
      // Keeps the caller's objects rather than copies, so the two entries added below also appear
      // in the caller's networkFolders. mAllFolders is not cleared here, so call ClearFolders
      // first. A caller table already holding "ZenvoVel" or "Zetafax" throws.
      string systemFolder = "";

      // Update the passed on variables
      mMruFolders = mruFolders;
      mNetworkFolders = networkFolders;

      // Add the local folder
      mNetworkFolders.Add("ZenvoVel", ZDFileInfo.GetLocalFolder());
      Logger.Log(LogLevels.DEBUG, string.Format("Folder.LoadFolders(): ZenvoVel folder: {0} {1}",
        "ZenvoVel", ZDFileInfo.GetLocalFolder()));

      // The result is not checked. When no system folder is found, the entry is just "Z-LETTER\\".
      FaxOptions.GetSystemFolder(ref systemFolder);
      systemFolder = systemFolder + "Z-LETTER\\";
      mNetworkFolders.Add("Zetafax", systemFolder);
      Logger.Log(LogLevels.DEBUG, string.Format("Folder.LoadFolders(): Zetafax Letterhead folder: {0} {1}",
        "Zetafax", systemFolder));

      // Add the network folders to the new h/table
      IDictionaryEnumerator networkFolderIterator = networkFolders.GetEnumerator();
      // Enumerates the same table as mNetworkFolders, so the two folders added above are copied
      // too.
      while (networkFolderIterator.MoveNext())
      {
        Logger.Log(LogLevels.DEBUG, string.Format("Folder.LoadFolders(): {0}, {1} added",
          networkFolderIterator.Key.ToString(), networkFolderIterator.Value.ToString()));
        mAllFolders.Add(networkFolderIterator.Key.ToString(), networkFolderIterator.Value.ToString());
      }

      // Add the MRU folders to the new h/table
      foreach(string folder in mruFolders)
      {
        Logger.Log(LogLevels.DEBUG, string.Format("Folder.LoadFolders(): {0}; {1} added", folder, folder));
        mAllFolders.Add(folder, folder);
      }
    }

    // Add MRU folder
    public static void AddMruFolder(int index, string path)
    {
      // index may be at most the list's Count, or Insert throws. A path already in mAllFolders
      // also throws.
      if ((index >= 0) && (path != null) && path.Length > 0 )
      {
        // Add to collection
        mMruFolders.Insert(index, path);

        // Add to Hastable
        mAllFolders.Add(path, path);
      }
      else
      {
        Logger.Log(LogLevels.ERROR, "Folder.AddMruFolder(): Error occured while trying to add a folder.");
      }
    }

    // Add folder
    public static void AddFolder(
      string name,
      string path)
    {
      if ((name != null) && (name.Length > 0)
        && (path != null) && (path.Length > 0))
      {
        // Add to Hashtable
        mAllFolders.Add(name, path);
      }
      else
      {
        Logger.Log(LogLevels.ERROR, "Folder.AddFolder(): Error occured while trying to add a folder.");
      }
    }

    // Remove MRU folder
    public static void RemoveMruFolder(string name)
    {
      // MRU entries use the path as their key, so name is the path. A matching display name is
      // removed from mAllFolders but not from mNetworkFolders.
      if ((name != null) && (name.Length > 0))
      {
        if (mMruFolders.Contains(name))
        {
          // Remove from collection
          mMruFolders.Remove(name);
        }

        // Remove from Hashtable
        if (mAllFolders.Contains(name))
        {
          mAllFolders.Remove(name);
        }
      }
    }
    #endregion

    #region UNC Paths

    /// <summary>
    /// This method provides a method for determining whether the specified name of
    /// a path is in the valid form of an absolute file path.
    /// </summary>
    /// <param name="path">A string containing the name or path to test.</param>
    /// <returns>A boolean value that indicates whether the path is a valid absolute file path.</returns>
    public static bool IsValidFilePath(string path)
    {
      // Only checks the "X:\" shape. UNC paths, "C:" and "C:/" all return false.
      if ((path == null) ||
        (path.Length < 3))
      {
        return false;
      }

      // Make sure drive letter component exists and is valid.  Note that we're not
      // validing the drive name in more detail, we're just checking that it fits
      // the first element of valid path.
      char chDriveLetter = char.ToUpper(path[0]);
      if ((chDriveLetter < 'A') ||
        (chDriveLetter > 'Z'))
      {
        return false;
      }

      // Check for correct separator structure : First letter followed by a colon followed by a backslash
      if (System.IO.Path.VolumeSeparatorChar != path[1])
      {
        return false;
      }

      if (System.IO.Path.DirectorySeparatorChar != path[2])
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Convert a local file path into an UNC file path.
    /// </summary>
    /// <param name="path">The file path to convert into a UNC path.</param>
    /// <returns>
    /// String containing a UNC path if available.  Paths without a drive letter are returned
    /// as full paths unchanged, a path on a local volume returns the not-connected error code
    /// as text, and any other failure returns an empty string.
    /// </returns>
    public static string PathToUnc(string path)
    {
      // Check for null and empty strings
      if ((path == null) ||
          (path.Length == 0))
      {
        return string.Empty;
      }

      // Convert string to the full path name in case user passes a relative path
      path = Path.GetFullPath(path);
      // Relative paths have been resolved against the current directory above. Paths without a
      // drive letter, such as UNC paths, come back as full paths unchanged.
      if (false == IsValidFilePath(path))
      {
        return path;
      }

      // The first call passes a bare structure to learn the size. ERROR_MORE_DATA returns the
      // needed byte count in buffsize for the second call.
      ZdNetwork.UNIVERSAL_NAME_INFO uni;
      int ret = 0;
      uni = new ZdNetwork.UNIVERSAL_NAME_INFO();

      // Get the structure size via the marshaller
      int buffsize = Marshal.SizeOf(uni);
      // Info level 1: universal name info
      ret = ZdNetwork.WNetGetUniversalName(path, ZdNetwork.UNIVERSAL_NAME_INFO_LEVEL, ref uni, ref buffsize);

      // We need to allocate some data
      if (ZdNetwork.ERROR_MORE_DATA == ret)
      {
        IntPtr pUniData = Marshal.AllocHGlobal(buffsize);
        try
        {
          // Now query win32 for actual call
          ret = ZdNetwork.WNetGetUniversalName(path,
              ZdNetwork.UNIVERSAL_NAME_INFO_LEVEL,
              pUniData, ref buffsize);

          if (ZdNetwork.ERROR_SUCCESS == ret)
          {
            // Marshal the unmanaged buffer into our managed class.
            uni = (ZdNetwork.UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(pUniData,
                                                    typeof(ZdNetwork.UNIVERSAL_NAME_INFO));
          }
        }
        finally
        {
          // Freed in finally so the buffer is released even if marshalling fails.
          Marshal.FreeHGlobal(pUniData);
        }
      }

      switch (ret)
      {
        // Possible results
        case ZdNetwork.ERROR_SUCCESS:
          // Success
          return uni.lpUniversalName;
        // A local volume returns the error code as text, not an empty string, so callers must test
        // for that value.
        case ZdNetwork.ERROR_NOT_CONNECTED:
          // path is a local volume
          return ZdNetwork.ERROR_NOT_CONNECTED.ToString();
        default:
          Console.WriteLine("Unknown return value: {0}", ret);
          return string.Empty;
      }
    }
    #endregion
  }
}
