using System;
using System.Runtime.InteropServices;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// This class has a number of static declarations supporting the set of
    /// File handling class/methods. 
    /// </summary>
    [ComVisible(false)]
    public abstract class ZdNetwork
    {
        #region const
        
        /// <summary>
        /// Indicates that the call to function completed successfully. 
        /// </summary>
        public const int NO_ERROR = 0x000;
        public const int ERROR_SUCCESS = 0;
        /// <summary>
        /// Indicates that there is more information to return, and the call needs to be called again.
        /// </summary>
        public const int ERROR_MORE_DATA = 0xEA;
        /// <summary>
        /// No User found for connection 
        /// </summary>
        public const int ERROR_USER_NOTFOUND  = 2221;
        /// <summary>
        /// Connection is not made 
        /// </summary>
        public const int ERROR_NOT_CONNECTED = 2250;

        /// <summary>
        /// Info level passed to WNetGetUniversalName so that the buffer is filled as a
        /// UNIVERSAL_NAME_INFO.
        /// </summary>
        public const int UNIVERSAL_NAME_INFO_LEVEL = 0x00000001;
        /// <summary>
        /// Separator character used to separate computer name and shared resource name, zero base.
        /// </summary>
        public const char SEPARATOR = (char)0x5C;         // '0x5C = '\\'

        /* These numbers have the high bit set  (0x80000000) because they are used for a private filter.
       They are put in a private bit to ensure that no other client code is colliding with our filter values.
       This is so that clients don't put in flags that we don't recognize.  Other Microsoft products may
       call DsBrowseForOrg using some of the other available bits.   */

        /// <summary>
        ///  When passed to DsBrowseForOrg, the user objects returned are limited
        ///   to just the User objects. 
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001;
        
        /// <summary>
        ///  When passed to DsBrowseForOrg, the local group objects returned are limited
        ///   to the local group type.  If DSOP_DOWNLEVEL_FILTER_UNIVERSAL_GROUPS_*, DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS_*
        ///   are also set, then those invidual group types are also returned.
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002;
        /// <summary>
        ///  When passed to DsBrowseForOrg, the global group objects returned are limited
        ///   to the global group type.  If DSOP_DOWNLEVEL_FILTER_UNIVERSAL_GROUPS_*, DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS_*
        ///   are also set, then those invidual group types are also returned.
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004;
        
        ///  When passed to DsBrowseForOrg, the computer objects returned are limited
        ///   to the computer type.
        public const UInt32 DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008;

        /*  The following are the downlevel well knowns filters corresponding to
            the downlevel well knowns.  */

        public const UInt32 DSOP_DOWNLEVEL_FILTER_WORLD = 0x80000010;
        /// <summary>
        /// The well-known downlevel filters all keep the high bit and use one distinct low bit
        /// each, so they can be ORed together.
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER = 0x80000020;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_ANONYMOUS = 0x80000040;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_BATCH = 0x80000080;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_CREATOR_OWNER = 0x80000100;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_CREATOR_GROUP = 0x80000200;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_DIALUP = 0x80000400;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_INTERACTIVE = 0x80000800;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_NETWORK = 0x80001000;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_SERVICE = 0x80002000;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_SYSTEM = 0x80004000;
        
        /// <summary>
        /// This flag causes the builtin group ACE to be disabled on machine objects.  If this flag is not
        /// specified, then any builtin group created on a remote machine will cause a DSA ACE to be
        /// left on the machine indicating that the "Account Operators" have permission to create a builtin
        /// local group on the machine.
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_EXCLUDE_BUILTIN_GROUPS = 0x80008000;

        /// <summary>
        /// The high bit is kept here as well, so the value does not clash with the non-private
        /// filter bits.
        /// </summary>
        public const UInt32 DSOP_DOWNLEVEL_FILTER_TERMINAL_SERVER = 0x80010000;

        public const UInt32 DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = 0x80020000;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_LOCAL_SERVICE = 0x80040000;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_NETWORK_SERVICE = 0x80080000;
        public const UInt32 DSOP_DOWNLEVEL_FILTER_REMOTE_LOGON = 0x80100000;
        #endregion

        #region dll import

        /// <summary>
        ///  In LAN env:
        /// 
        ///public static extern int WNetGetUniversalName (
        ///    string         lpLocalPath,   // local path to translate
        ///    int            dwInfoLevel,   // type to return, here it returns collect
        ///    out string     lpBuffer,      // the result.
        ///    ref int        lpBufferSize   // must be passed as zero.
        ///); 
        /// 
        /// </summary>
        /// <param name="lpLocalPath"></param>
        /// <param name="dwInfoLevel"></param>
        /// <param name="lpBuffer"></param>
        /// <param name="lpBufferSize"></param>
        /// <returns></returns>
        [DllImport( "mpr", CharSet = CharSet.Auto )]
        internal static extern int WNetGetUniversalName(
            string lpLocalPath,
            Int32 dwInfoLevel,
            ref UNIVERSAL_NAME_INFO lpBuffer,
            ref Int32 lpBufferSize
            );

        /// <summary>
        /// The IntPtr overload lets the caller pass a raw buffer it sized itself, retrying after
        /// ERROR_MORE_DATA with the size the API reports.
        /// </summary>
        [DllImport( "mpr", CharSet = CharSet.Auto )]
        internal static extern int WNetGetUniversalName(
            string lpLocalPath,
            Int32 dwInfoLevel,
            IntPtr lpBuffer,
            ref Int32 lpBufferSize
            );
        /// <summary>
        /// Netapi32 exports are bound with CharSet.Unicode so that string arguments marshal as
        /// UTF-16. Every buffer these calls return must be released with NetApiBufferFree.
        /// </summary>
        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetUserEnum( string servername, int level, int filter, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, out int resume_handle );

        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetServerEnum( string servername, int level, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, int servertype, string domain, int resume_handle );

        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetQueryDisplayInformation( string ServerName, int Level, int Index, int EntriesRequested, int PreferredMaximumLength, out int ReturnedEntryCount, out IntPtr SortedBuffer );


        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetGetDCName( string servername, string domainname, out IntPtr bufptr );
        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int DsEnumerateDomainTrusts( string ServerName, UInt32 Flags, out IntPtr Domains, out int DomainCount );

        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetWkstaUserGetInfo( string reserved, UInt32 level, out IntPtr bufptr );

        [DllImport( "Netapi32.dll", CharSet = CharSet.Unicode )]
        internal static extern int NetUserGetInfo( string serverName, string userName, int level, out IntPtr bufptr );



        /// <summary>
        /// Releases buffers allocated by the Netapi32 calls above; each such buffer should be freed
        /// exactly once.
        /// </summary>
        [DllImport( "Netapi32.dll" )]
        internal static extern int NetApiBufferFree( IntPtr Buffer );
        #endregion

        #region Enum
        /// <summary>
        /// The enum DSOP_FILTER_FLAG defines filter flags used within the scope structures.  
        /// The filter flags describe which object types can be returned in the dialog.  
        /// </summary>
        /// <remarks>You can specify a default and mandatory filter for each scope. 
        /// The filter is applied to all objects in the scope except for users specified in an invocation 
        /// of DsBrowseForOrg that were not in the scope.  
        /// The flags for the default and mandatory filters are different, as follows:defined constant value defined constant value description</remarks>
        /// <example>
        /// enum DSOP_FILTER_FLAGS
        /// {
        ///     DSOP_FILTER_INCLUDE_ADVANCED_VIEW        =  0x00000001, 
        ///     DSOP_FILTER_USERS                        =  0x00000002, 
        ///     DSOP_FILTER_BUILTIN_GROUPS               =  0x00000004, 
        ///     DSOP_FILTER_WELL_KNOWN_PRINCIPALS        =  0x00000008, 
        ///     DSOP_FILTER_UNIVERSAL_GROUPS_DL          =  0x00000010, 
        ///     DSOP_FILTER_UNIVERSAL_GROUPS_SE          =  0x00000020, 
        ///     DSOP_FILTER_GLOBAL_GROUPS_DL             =  0x00000040, 
        ///     DSOP_FILTER_GLOBAL_GROUPS_SE             =  0x00000080, 
        ///     DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL       =  0x00000100, 
        ///     DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE       =  0x00000200, 
        ///     DSOP_FILTER_CONTACTS                     =  0x00000400, 
        ///     DSOP_FILTER_COMPUTERS                    =  0x00000800
        /// }
        /// </example> 
        [ComVisible(false)]
        public enum DSOP_FILTER
        {
            /// <summary>
            /// No flags
            /// </summary>
            NONE                            = 0,

            /// <summary>
            ///  Includes objects that are shown in the advanced view only.
            /// </summary>
            INCLUDE_ADVANCED_VIEW           = 0x00000001,
                                            
            /// <summary>
            ///  When passed to DsBrowseForOrg, the user objects returned are limited
            ///   to just the User objects. 
            /// </summary>
            USERS                           = 0x00000002,

            /// <summary>
            ///  When passed to DsBrowseForOrg, builtin group objects are filtered out of the
            ///   resultant dialog.  This filter only applies to groups on down-level machines
            ///   or down-level domains.  These objects cannot appear on up-level machines, or
            ///   up-level (windows 2000) domains.
            /// </summary>
            BUILTIN_GROUPS                  = 0x00000004,

            /// <summary>
            /// Filters wellknown SIDs such as Everyone, Interactive, and so forth
            /// </summary>
            WELL_KNOWN_PRINCIPALS           = 0x00000008,

            /// <summary>
            /// Filters all distribution lists, which are not compatible with security, that have the universal group scope
            /// </summary>
            UNIVERSAL_GROUPS_DL             = 0x00000010,

            /// <summary>
            /// Filters all security-enabled groups that have the universal group scope
            /// </summary>
            UNIVERSAL_GROUPS_SE             = 0x00000020,

            /// <summary>
            /// Filters all distribution lists, which are not compatible with security, that have the global group scope
            /// </summary>
            GLOBAL_GROUPS_DL                = 0x00000040,

            /// <summary>
            /// Filters all security-enabled groups that have the global group scope
            /// </summary>
            GLOBAL_GROUPS_SE                = 0x00000080,

            /// <summary>
            /// Filters all distribution lists, which are not compatible with security, that have the local group scope
            /// </summary>
            DOMAIN_LOCAL_GROUPS_DL          = 0x00000100,

            /// <summary>
            /// Filters all security-enabled groups that have the local group scope
            /// </summary>
            DOMAIN_LOCAL_GROUPS_SE          = 0x00000200,

            /// <summary>
            /// Filters contact objects
            /// </summary>
            CONTACTS                        = 0x00000400,

            /// <summary>
            /// Filters computer objects
            /// </summary>
            COMPUTERS                       = 0x00000800,
        }

        /// <summary>
        /// Bit flags; values can be combined with a bitwise OR.
        /// </summary>
        [ComVisible(false)]
        public enum DSOP_FLAG
        {
            /// <summary>
            /// No flags
            /// </summary>
            NONE                            = 0x00000000,
            /// <summary>
            /// The multiselect parameter indicates whether multiple object selection is allowed. 
            /// Ususally you want to enable this running flag since we can select appropriate objects 
            /// </summary>
            MULTISELECT                     = 0x00000001,
            /// <summary>
            /// By default, this function performs a comprehensive check to compare the OS version of the 
            /// client's computer and at least one Windows 2000 domain controller in a domain to which 
            /// the client is joined. 
            /// </summary>
            SKIP_TARGET_COMPUTER_DC_CHECK   = 0x00000002,
        }

        /// <summary>
        /// Bit flags; several provider and default-filter options can be set on one scope.
        /// </summary>
        [ComVisible(false)]
        public enum DSOP_SCOPE_FLAG
        {
            /// <summary>
            /// No flags
            /// </summary>
            NONE                            = 0x00000000,
            /// <summary>
            /// The starting location is the first scope tried. 
            /// </summary>
            STARTING_SCOPE                  = 0x00000001,
            /// <summary>
            /// Return results from the WinNT:// provider for scopes where ADsPath is provided for the scoep 
            /// in the DSOP_SCOPE_INIT_INFO structure.
            /// </summary>
            WANT_PROVIDER_WINNT             = 0x00000002,
            /// <summary>
            /// Return results from the LDAP:// provider for scopes where ADsPath is provided for the scoep 
            /// in the DSOP_SCOPE_INIT_INFO structure.
            /// </summary>
            WANT_PROVIDER_LDAP              = 0x00000004,
            /// <summary>
            /// Return results from LDAP:// providers on Global Catalog ports where ADsPath is provided for 
            /// the scoep in the DSOP_SCOPE_INIT_INFO structure.
            /// </summary>
            WANT_PROVIDER_GC                = 0x00000008,
            /// <summary>
            /// Want SID paths. If a full path is not supplied from DsGetDCName. 
            /// The flag is used for target-computer, downlevel-joined-domain, workgroup, 
            /// user-entered-downlevel-scope, and downlevel-joined-domain scopes. 
            /// If the flag is not specified for scopes of these types, SID paths are not generated.  
            /// WinNT:&lt;SID=xyz&gt; type of paths is required for SID filtering to work.  
            /// If this flag is not specified for downlevel-joined-domain and workgroup scopes, 
            /// the binding path is generated as WinNT://&lt;machinename&gt;
            /// </summary>
            WANT_SID_PATH                   = 0x00000010,
            /// <summary>
            /// If a full path is not supplied from DsGetDCName, want a print path for WinNT providers of 
            /// the form WinNT://&lt;domain&gt; or WinNT://&lt;computername&gt;. 
            /// The flag is used for target-computer, downlevel-joined-domain, workgroup, user-entered-downlevel-scope, 
            /// and downlevel-joined-domain scopes. If the flag is not specified for scopes of these types, 
            /// SID paths are not generated.  
            /// Without this flag, WinNT provider is generated as WinNT://&lt;domain&gt; or WinNT://&lt;servername&gt;
            /// </summary>
            WANT_DOWNLEVEL_BUILTIN_PATH     = 0x00000020,
            /// <summary>
            /// If DSOP_FILTER_USERS is not supplied as the filter for specific scope, assume this filter for the scope. 
            /// </summary>
            DEFAULT_FILTER_USERS            = 0x00000040,
            /// <summary>
            /// If DSOP_FILTER_GROUPS_* or DSOP_FILTER_BUILTIN_* is not supplied as the filter for specific scope, 
            /// assume this filter for the scope.
            /// </summary>
            DEFAULT_FILTER_GROUPS           = 0x00000080,
            /// <summary>
            /// If DSOP_FILTER_COMPUTERS is not supplied as the filter for specific scope, assume this filter 
            /// for the scope. DSOP_FILTER_GROUPS_* or DSOP_FILTER_BUILT_* is not supplied as the filter for specific scope
            /// </summary>
            DEFAULT_FILTER_COMPUTERS        = 0x00000100,
            /// <summary>
            /// If DSOP_FILTER_CONTACTS is not supplied as the filter for specific scope, assume this filter 
            /// for the scope. 
            /// </summary>
            DEFAULT_FILTER_CONTACTS         = 0x00000200,
        }

        /// <summary>
        /// Each scope type occupies a single bit, so a mask can cover several scope types at once.
        /// </summary>
        [ComVisible(false)]
        public enum DSOP_SCOPE_TYPE
        {
            /// <summary>
            /// No scope type
            /// </summary>
            NONE                            = 0x00000000,
            /// <summary>
            /// The target computer type. 
            /// </summary>
            TARGET_COMPUTER                 = 0x00000001,
            /// <summary>
            /// Indicates a domain that the current computer is joined to. 
            /// </summary>
            UPLEVEL_JOINED_DOMAIN           = 0x00000002,
            /// <summary>
            /// A down-level domain that the client is joined to. 
            /// </summary>
            DOWNLEVEL_JOINED_DOMAIN         = 0x00000004,
            /// <summary>
            /// Forest root domain. This can also be a sub-domain in the same forest as the joined domain name.
            /// </summary>
            ENTERPRISE_DOMAIN               = 0x00000008,
            /// <summary>
            /// Global Catalog. 
            /// </summary>
            GLOBAL_CATALOG                  = 0x00000010,
            /// <summary>
            /// This scope type indicates a trusted domain that is external ot the enterprise. If this flag is 
            /// set then DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN should not be set for the same scope.
            /// </summary>
            EXTERNAL_UPLEVEL_DOMAIN         = 0x00000020,
            /// <summary>
            /// This is any external domain that may not be a member of the current enterprise.
            /// </summary>
            EXTERNAL_DOWNLEVEL_DOMAIN       = 0x00000040,
            /// <summary>
            /// A workgroup machine which the user has logged on to. 
            /// </summary>
            WORKGROUP                       = 0x00000080,
            /// <summary>
            /// An up-level domain entered into the path edit control by the end user. 
            /// </summary>
            USER_ENTERED_UPLEVEL_SCOPE      = 0x00000100,
            /// <summary>
            /// A down-level domain entered into the path edit control by the end user. 
            /// </summary>
            USER_ENTERED_DOWNLEVEL_SCOPE    = 0x00000200,
        }
        #endregion
            
        #region Struct


        /// <summary>
        /// The field order and types must match the native layout, since Marshal.PtrToStructure
        /// reads the fields sequentially.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct NET_DISPLAY_MACHINE
        {
            public string usri2_name;
            public string usri2_comment;
            public Int32 usri2_flags;
            public Int32 usri2_user_id;
            public Int32 usri2_next_index;
        }

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct NET_DISPLAY_USER
        {
            public string usri1_name;
            public string usri1_comment;
            public Int32 usri1_flags;
            public string usri1_full_name;
            public Int32 usri1_user_id;
            public Int32 usri1_next_index;
        }

        #region USER_INFO
        /// <summary>
        /// Has a single string field, matching level 0 of the user info calls.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct USER_INFO_0
        {
            public string Username;
        }

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct USER_INFO_10
        {
            public string usri10_name;
            public string usri10_comment;
            public string usri10_usr_comment;
            public string usri10_full_name;
        }
        #endregion

        #region UNIVERAL NAME
        /// <summary>
        /// The single pointer field is marshalled as a platform string, so it follows the CharSet
        /// of the call that fills it.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct UNIVERSAL_NAME_INFO
        {
            [MarshalAs( UnmanagedType.LPTStr )]
            public string lpUniversalName;
        }

        #endregion

        #region WKSTA_USER_INFO
        /// <summary>
        /// Layout for level 1 of NetWkstaUserGetInfo; the four string pointers must stay in this
        /// order.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct WKSTA_USER_INFO_1
        {
            public string wkui1_username;
            public string wkui1_logon_domain;
            public string wkui1_oth_domains;
            public string wkui1_logon_server;
        }
        #endregion

        #region DS_DOMAIN_TRUSTS
        /// <summary>
        /// Guid is marshalled inline as 16 bytes, so it has to stay the last field to keep the
        /// native layout.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        [ComVisible(false)]
        public struct DS_DOMAIN_TRUSTS
        {
            public string NetbiosDomainName;
            public string DnsDomainName;
            public UInt32 Flags;
            public UInt32 ParentIndex;
            public UInt32 TrustType;
            public UInt32 TrustAttributes;
            public string DomainSid;
            public Guid DomainGuid;
        }
        #endregion
        #endregion

        /// <summary>
        /// This function returns the name of the username that was used to login to the current PC
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLoggedOnUserName()
        {
            
            // Stays empty on failure, so callers get an empty string, not null, when the
            // workstation query fails.
            string username = string.Empty;
            int nError = 0;

            // Filled by NetWkstaUserGetInfo with a buffer the API allocates; it must be released
            // with NetApiBufferFree, not Marshal.FreeHGlobal.
            IntPtr wks_1_Ptr;
            // retrieve domain name
            nError = NetWkstaUserGetInfo( null, 1, out wks_1_Ptr );
            // On failure the buffer pointer is not read or freed, because the API has not handed
            // back a buffer to own.
            if ( nError != ZdNetwork.NO_ERROR )
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logERROR, string.Format("Client.GetCurrentLoggedOnUserName(): error {0}", nError));
                return username;
            }

            // The structure is copied into managed strings before the buffer is freed; the fields
            // must not be read through the pointer after the free.
            ZdNetwork.WKSTA_USER_INFO_1 wks1 = (ZdNetwork.WKSTA_USER_INFO_1)Marshal.PtrToStructure( wks_1_Ptr, typeof( ZdNetwork.WKSTA_USER_INFO_1 ) );
            // free the memory after use
            ZdNetwork.NetApiBufferFree( wks_1_Ptr );
            if (Logger.IsLoggerSet())
                Logger.Log( LogLevels.logDEBUG, string.Format( "ZdNetwork.GetCurrentLoggedOnUserName(): logon domain: {0}, oth domains: {1}, logon server: {2}, username: {3}", 
                                                                                                                                                      wks1.wkui1_logon_domain,
                                                                                                                                                      wks1.wkui1_oth_domains,
                                                                                                                                                      wks1.wkui1_logon_server,
                                                                                                                                                      wks1.wkui1_username ) );
            username = wks1.wkui1_logon_domain + ZdNetwork.SEPARATOR + wks1.wkui1_username;

            return username;
        }

    }
}
