using System;

namespace Dalmevel.StellentConverter
{
    /// <summary>
    /// Static holder for the engine's numeric codes. The values must equal the engine's own
    /// numbering because they are compared with, or passed to, engine calls as plain integers.
    /// Error codes, format ids, option ids and class values all share the int type, so the compiler
    /// cannot catch one kind used where another is expected. For example, FI_PDF and
    /// SCCERR_BI_CHKTRAN are both 1557. The class has no modifier and so is internal. Since const
    /// values are copied into the code that uses them, a changed value only takes effect where this
    /// assembly is rebuilt.
    /// </summary>
    static class StellentCodes
    {
        /// <summary>
        /// Zero is the only success value defined here. The error codes are not listed in numeric
        /// order, so no comparison such as "below 100" can stand in for a list of codes.
        /// </summary>
        public const int  SCCERR_OK                      = 0;
        public const int  SCCERR_UNKNOWN                 = 18;
        public const int  SCCERR_LEG_UNKNOWNFAILURE      = 8;
        public const int  SCCERR_BADPARAM                = 15;
        public const int  SCCERR_ABORT                   = 32;          // Operation aborted
        public const int  SCCERR_CANCEL                  = 20;          // Operation cancelled
        public const int  SCCERR_NOINIT                  = 21;
        public const int  SCCERR_MACINITFAILED           = 28;          // The Macintosh toolbox manager producer did not initialize correctly
        public const int  SCCERR_MESSAGEHANDLED          = 24;
        public const int  SCCERR_NOITEM                  = 37;
        public const int  SCCERR_NONEFOUND               = 25;
        public const int  SCCERR_MORE                    = 35;
        public const int  SCCERR_NOTHANDLED              = 50;          // Operation was not handled
        public const int  SCCERR_SYSTEM                  = 128;         // A system error occurred
        public const int  SCCERR_PROCCREATE              = 129;
        public const int  SCCERR_PROCDESTROY             = 130;
        public const int  SCCERR_PROCTIMEOUT             = 131;
        public const int  SCCERR_ASSERTIONFAILED         = 132;         // An assertion failed
        public const int  SCCERR_DEBUGERROR              = 133;         // A debugging error occurred
        public const int  SCCERR_NOCHANGE                = 134;
        public const int  SCCERR_DISPLAYOPENFAILED       = 135;
        public const int  SCCERR_WRONGDATAFORMAT         = 136;
        public const int  SCCERR_INDEXOUTOFBOUNDS        = 137;
        public const int  SCCERR_PROCESSDESTROY          = 144;
        public const int  SCCERR_WOULDBLOCK              = 145;         // The operation would have blocked
        /// <summary>
        /// This has the same value as SCCERR_EXCEPT_DATATYPE_MISALIGNMENT, 963. A test against
        /// either name matches both. A switch cannot use both as case labels, because C# rejects
        /// duplicate case values.
        /// </summary>
        public const int  SCCERR_MISALIGNMENT            = 963;         // Alignment error
        public const int  SCCERR_ALLOCFAILED             = 13;
        public const int  SCCERR_OUTOFMEMORY             = 30;
        public const int  SCCERR_INSUFFICIENTBUFFER      = 46;          // Buffer was too small
        public const int  SCCERR_MEMORYLEAK              = 48;          // A memory leak was detected
        public const int  SCCERR_MEMTABLEFULL            = 256;         // No more memory table slots
        public const int  SCCERR_INVALIDHANDLE           = 257;
        public const int  SCCERR_NULLHANDLE              = 258;         // The handle is NULL
        public const int  SCCERR_LOCKEDHANDLE            = 259;
        public const int  SCCERR_UNLOCKEDHANDLE          = 260;
        public const int  SCCERR_NULLPOINTER             = 261;
        public const int  SCCERR_FILEOPENFAILED          = 7;
        public const int  SCCERR_BADFILE                 = 9;
        public const int  SCCERR_EMPTYFILE               = 10;
        public const int  SCCERR_PROTECTEDFILE           = 11;
        public const int  SCCERR_SUPFILEOPENFAILED       = 12;
        public const int  SCCERR_NOFILE                  = 16;
        public const int  SCCERR_EOF                     = 31;          // End of file has been reached
        public const int  SCCERR_FILECREATE              = 34;
        public const int  SCCERR_FILECHANGED             = 38;          // The file has been modified by another application
        public const int  SCCERR_FILEWRITEFAILED         = 47;
        public const int  SCCERR_DRMFILE                 = 49;          // File is protected by DRM
        public const int  SCCERR_INVALIDFILEHANDLE       = 320;
        public const int  SCCERR_OPENINPUTFAILED         = 321;
        public const int  SCCERR_FILECOPYFAILED          = 322;
        public const int  SCCERR_FILENOTAVAILABLE        = 323;
        public const int  SCCERR_RECORDDELETED           = 324;
        public const int  SCCERR_INVALIDPATH             = 325;
        public const int  SCCERR_INVALIDSPEC             = 326;         // Invalid file specification
        public const int  SCCERR_BADINFOID               = 327;         // The objectInfo structure contains an invalid member
        public const int  SCCERR_SEEKOUTOFRANGE          = 328;
        public const int  SCCERR_BADFILENAME             = 329;
        public const int  SCCERR_EXTERNALURLREFERENCE    = 336;         // The URL is a reference to an external object
        public const int  SCCERR_FILESIZE                = 337;
        public const int  SCCERR_INVALIDID               = 1;
        public const int  SCCERR_UNSUPPORTEDFORMAT       = 14;
        public const int  SCCERR_NOFILTER                = 4;
        public const int  SCCERR_FILTERLOADFAILED        = 2;
        public const int  SCCERR_FILTERALLOCFAILED       = 3;
        public const int  SCCERR_FILTERTIMEOUT           = 27;
        public const int  SCCERR_FILTEREXCEPTACCESS      = 39;
        public const int  SCCERR_FILTEREXCEPTZERO        = 40;
        public const int  SCCERR_FILTEREXCEPTOTHER       = 41;
        public const int  SCCERR_FILTERSCRAMBLEERROR     = 42;
        public const int  SCCERR_FILTERTILEMAXEXCEEDED   = 43;          // The maximum number of tiles are exceeded
        public const int  SCCERR_PROTOCOLMISMATCH        = 448;         // Protocol mismatch
        public const int  SCCERR_FORMATMISMATCH          = 449;
        public const int  SCCERR_ACTIVECOMPONENT         = 450;
        public const int  SCCERR_ENDOFSECTION            = 451;
        public const int  SCCERR_ENDOFDOCUMENT           = 452;
        public const int  SCCERR_NOHTMLEXPORTFILTER      = 453;         // HTML export filter not found or not implemented for this filetype
        public const int  SCCERR_NOGRAPHICEXPORTFILTER   = 454;
        public const int  SCCERR_OCRMISSING              = 455;         // OCR could not be performed.  OCR may not be licensed or installed properly
        public const int  SCCERR_NODISPLAYENGINE         = 19;
        public const int  SCCERR_DISPLAYINITFAILED       = 5;           // Unable to load the viewing filter for this file
        public const int  SCCERR_NODATATORENDER          = 51;
        public const int  SCCERR_CHUNKERINITFAILED       = 6;
        public const int  SCCERR_DATANOTAVAILABLE        = 45;          // Data not available
        public const int  SCCERR_XCHSEQUENTIALACCESSVIOLATION = 576;    // Sequential file access violation
        public const int  SCCERR_CHUNKERFAILURE          = 577;
        public const int  SCCERR_VIEWERBAIL              = 36;          // Viewer needs to abort for some reason such as out of memory or getrun calls are in an infinite loop
        public const int  SCCERR_CHARMAPFAILED           = 33;          // A character map could not be loaded
        public const int  SCCERR_LASTPAGE                = 22;          // The operation could not be performed because the last page was displayed
        public const int  SCCERR_NOPAGE                  = 23;          // No page was available to display
        public const int  SCCERR_OTHERPRINTING           = 29;          // The print manager is in use printing another document
        public const int  SCCERR_FEATURENOTAVAIL         = 17;          // The requested feature is not available
        public const int  SCCERR_RAWTEXTDISABLED         = 26;
        public const int  SCCERR_UNSUPPORTEDCOMPRESSION  = 270;
        public const int  SCCERR_DATAREMOTEERROR         = 44;
        /// <summary>
        /// The 960–978 block holds exception codes reported by the engine. Its members are
        /// consecutive, so 960 + n maps to the n-th entry.
        /// </summary>
        public const int  SCCERR_EXCEPTION               = 960;         // An unspecified exception occurred
        public const int  SCCERR_EXCEPT_ACCESS_VIOLATION = 961;         // Memory access violation
        public const int  SCCERR_EXCEPT_BREAKPOINT       = 962;         // Breakpoint encountered
        /// <summary>
        /// Equal to SCCERR_MISALIGNMENT, so a lookup keyed on the code cannot tell the two names
        /// apart.
        /// </summary>
        public const int  SCCERR_EXCEPT_DATATYPE_MISALIGNMENT = 963;    // Datatype misalignment
        public const int  SCCERR_EXCEPT_SINGLE_STEP      = 964;         // Trace trap
        public const int  SCCERR_EXCEPT_ARRAY_BOUNDS_EXCEEDED = 965;    // Array bounds exceeded
        public const int  SCCERR_EXCEPT_FLT_DENORMAL_OPERAND = 966;     // Float denormal operand
        public const int  SCCERR_EXCEPT_FLT_DIVIDE_BY_ZERO = 967;       // Float divide by zero (/0.0)
        public const int  SCCERR_EXCEPT_FLT_INEXACT_RESULT = 968;       // Float inexact result
        public const int  SCCERR_EXCEPT_FLT_INVALID_OPERATION = 969;    // Float invalid operation (sqrt(-1), sin(1/0)...)
        public const int  SCCERR_EXCEPT_FLT_OVERFLOW     = 970;         // Floating point overflow
        public const int  SCCERR_EXCEPT_FLT_STACK_CHECK  = 971;         // Floating point stack overflow/underflow
        public const int  SCCERR_EXCEPT_FLT_UNDERFLOW    = 972;         // Floating point underflow
        public const int  SCCERR_EXCEPT_INT_DIVIDE_BY_ZERO = 973;       // Integer divide by zero ( /0)
        public const int  SCCERR_EXCEPT_INT_OVERFLOW     = 974;         // Integer overflow
        public const int  SCCERR_EXCEPT_PRIV_INSTRUCTION = 975;         // Privileged instruction
        public const int  SCCERR_EXCEPT_NONCONTINUABLE   = 976;         // Noncontinuable exception
        public const int  SCCERR_EXCEPT_UNKNOWN          = 977;         // Unknown exception
        public const int  SCCERR_STACK_BUFFER_OVERRUN    = 978;         // /GS stack cookie check failed, meaning a stack buffer overflow was detected.
        public const int  SCCERR_GPFAULT                 = 100;         // A general protection fault occurred
        public const int  SCCERR_DIVIDEBYZERO            = 101;         // A divide by zero exception occurred
        public const int  SCCERR_OTHEREXCEPTION          = 102;         // Other exceptions - cause unknown
        public const int  SCCERR_TESTNOTAVAILABLE        = 1024;        // Test mode messages
        public const int  SCCERR_TESTTIMEOUT             = 1025;
        public const int  SCCERR_CREATEBINFAILED         = 1026;
        public const int  SCCERR_OPENBINFAILED           = 1027;
        public const int  SCCERR_WRITEBINFAILED          = 1028;
        public const int  SCCERR_READBINFAILED           = 1029;
        public const int  SCCERR_OPENDUMPFAILED          = 1030;
        public const int  SCCERR_COMPAREFAILED           = 1031;
        public const int  SCCERR_CHUNKERRUNMISMATCH      = 1032;
        public const int  SCCERR_CHUNKERSIZEMISMATCH     = 1033;
        public const int  SCCERR_CHUNKERFAILED           = 1034;
        public const int  SCCERR_CHUNKEROVERRUN          = 1035;
        public const int  SCCERR_COMPRESSIONFAILED       = 1036;
        public const int  SCCERR_STREAMBAIL              = 1037;
        public const int  SCCERR_MISSINGELEMENT          = 1038;
        public const int  SCCERR_TESTCOMPLETE            = 1039;
        public const int  SCCERR_TESTMODESWITCH          = 1040;
        public const int  SCCERR_BASELINEFILENOTFOUND    = 1041;
        public const int  SCCERR_COMPAREFILENOTFOUND     = 1042;
        public const int  SCCERR_TECHNOTAVAILABLE        = 1056;        // Requested technology set is not available
        public const int  SCCERR_TESTFILESEMPTY          = 1057;
        public const int  SCCERR_INVALIDRESPONSE         = 1280;        // Communication has failed
        public const int  SCCERR_COMMTIMEOUT             = 1281;
        public const int  SCCERR_COMMUNKNOWN             = 1282;
        public const int  SCCERR_CONNECTIONREFUSED       = 1283;
        public const int  SCCERR_COMMFAULT               = 1284;
        public const int  SCCERR_CONNECTIONDOWN          = 1285;
        public const int  SCCERR_CONNECTIONUNREACHABLE   = 1286;
        public const int  SCCERR_DISCONNECTED            = 1287;
        public const int  SCCERR_SYNCHRONIZE             = 1288;        // Attempt was made to synchronize communication performed by different threads
        /// <summary>
        /// This is the first bound of the 1536–1621 block, which holds 86 values. Several names
        /// below share a value: 1540, 1541, 1543, 1545 and 1575 each have two names. A range test
        /// on SCCERR_BI_FIRSTERROR and SCCERR_BI_LASTERROR is inclusive at both ends.
        /// </summary>
        public const int  SCCERR_BI_FIRSTERROR           = 1536;
        public const int  SCCERR_BI_GENERAL              = 1536;
        public const int  SCCERR_BI_TREE                 = 1537;
        public const int  SCCERR_BI_INVALID_VAL          = 1538;        // Invalid environment variable value
        public const int  SCCERR_BI_NONE                 = 1539;
        public const int  SCCERR_BI_ENDMACRO             = 1540;        // Missing <!--$endmacro --> element, required: Operation returned BI_ERR_ENDMACRO.
        /// <summary>
        /// This is an alias of SCCERR_BI_ENDMACRO (1540), not a separate code.
        /// </summary>
        public const int  SCCERR_BI_ENDBARNEY            = 1540;
        public const int  SCCERR_BI_START                = 1541;        // Start tag not found, required: Operation returned BI_ERR_START.
        /// <summary>
        /// This is an alias of SCCERR_BI_START (1541).
        /// </summary>
        public const int  SCCERR_BI_LT                   = 1541;
        public const int  SCCERR_BI_EQ                   = 1542;
        public const int  SCCERR_BI_END                  = 1543;        // Missing end tag, required: Operation returned BI_ERR_END.
        /// <summary>
        /// This is an alias of SCCERR_BI_END (1543).
        /// </summary>
        public const int  SCCERR_BI_GT                   = 1543;
        public const int  SCCERR_BI_ACTION               = 1544;
        public const int  SCCERR_BI_SECTION              = 1545;
        /// <summary>
        /// Equal to SCCERR_BI_SECTION (1545), so both names report the same failure.
        /// </summary>
        public const int  SCCERR_BI_BARNEY               = 1545;        // Missing endtag <!--$endmacro --> or nested <!--$macro --> macro, required: Operation returned BI_ERR_BARNEY.
        public const int  SCCERR_BI_ELEMENT              = 1546;
        public const int  SCCERR_BI_LINK                 = 1547;
        public const int  SCCERR_BI_TAG                  = 1548;
        public const int  SCCERR_BI_TEMPLATE             = 1549;
        public const int  SCCERR_BI_TYPE                 = 1550;
        public const int  SCCERR_BI_TYPENAME             = 1551;
        public const int  SCCERR_BI_DEFINE               = 1552;
        public const int  SCCERR_BI_DOCUMENT             = 1553;        // Special DocBuilder internal error.
        public const int  SCCERR_BI_GENLINK              = 1554;
        public const int  SCCERR_BI_INSERT               = 1555;
        public const int  SCCERR_BI_REPEAT               = 1556;
        public const int  SCCERR_BI_CHKTRAN              = 1557;
        public const int  SCCERR_BI_ALLOC                = 1558;
        public const int  SCCERR_BI_INVALIDCMD           = 1559;
        public const int  SCCERR_BI_INVALIDERRNUM        = 1560;
        public const int  SCCERR_BI_HANDLEELEM           = 1561;
        public const int  SCCERR_BI_ASISOUTTEXT          = 1562;
        public const int  SCCERR_BI_OUTTEXT              = 1563;
        public const int  SCCERR_BI_NOTEMPLATE           = 1564;
        public const int  SCCERR_BI_OUTFILEFAIL          = 1565;
        /// <summary>
        /// The codes from 1566 to 1620 do not carry the BI_ prefix, yet they lie inside the
        /// FIRSTERROR–LASTERROR range. A range check therefore includes them.
        /// </summary>
        public const int  SCCERR_NOENDREPEAT             = 1566;        // Missing <!--$endrepeat-->
        public const int  SCCERR_NOENDIF                 = 1567;        // Missing <!--$endif-->
        public const int  SCCERR_NOENDIGNORE             = 1568;        // Missing <!--$endignore-->
        public const int  SCCERR_NONREPEAT               = 1569;        // No repeats found. No <!--$repeat--> found
        public const int  SCCERR_REPEATENDONINDEX        = 1570;
        public const int  SCCERR_IFENDONINDEX            = 1571;
        public const int  SCCERR_INSERTENDONINDEX        = 1572;
        public const int  SCCERR_NOELEMENT               = 1573;        // No $element specified for this tag
        public const int  SCCERR_INVALIDTAG              = 1574;
        public const int  SCCERR_NOSTARTMACRO            = 1575;        // Missing <!--$macro --> element, required
        /// <summary>
        /// This is an alias of SCCERR_NOSTARTMACRO (1575).
        /// </summary>
        public const int  SCCERR_NOSTARTTAG              = 1575;
        public const int  SCCERR_INVALIDTYPE             = 1576;        // Invalid element type
        public const int  SCCERR_NOVALUE                 = 1577;
        public const int  SCCERR_NOCONDITION             = 1578;
        public const int  SCCERR_INVALIDLINKPARAM        = 1579;
        public const int  SCCERR_NOLINKPARAM             = 1580;        // No link parameter found
        public const int  SCCERR_BADCOUNTORVALUE         = 1581;        // Bad count or value
        public const int  SCCERR_INVALIDELSE             = 1582;        // Found <!--$else--> without an <!--$if -->
        public const int  SCCERR_INVALIDCOND             = 1583;        // Bad condition
        public const int  SCCERR_TEMPLATECREATE          = 1584;
        public const int  SCCERR_MAXELEMSPASSED          = 1585;        // Too many elements passed. 255 elements are allowed
        public const int  SCCERR_NOTYPE                  = 1586;        // The element does not contain the type attribute, that specifies the global alias
        public const int  SCCERR_CUSTOMELEMENT           = 1587;
        public const int  SCCERR_INVALIDELSEIF           = 1588;        // Invalid elseif element
        public const int  SCCERR_BI_CSSPRAGMA            = 1589;
        public const int  SCCERR_BI_ANCHOR               = 1590;
        public const int  SCCERR_BI_LABEL                = 1591;
        public const int  SCCERR_BI_DECKSIZEEXCEEDED     = 1592;
        public const int  SCCERR_BI_UNSUPPORTEDMACRO     = 1593;
        public const int  SCCERR_INTERNALEXPORTFILTER    = 1594;
        public const int  SCCERR_TEMPLATEPARSE           = 1595;        // Failed to parse the template
        public const int  SCCERR_OUTPUTFILE              = 1596;        // Failed to create an output file
        public const int  SCCERR_INTERNALELEMENT         = 1597;        // Internal IGS Element Error
        public const int  SCCERR_INTERNALPREVIEW         = 1598;        // Internal Preview Error
        public const int  SCCERR_INTERNALPROCESS         = 1599;        // Internal Process Error
        public const int  SCCERR_TRUNCATIONLIMITREACHED  = 1600;
        public const int  SCCERR_NONBREAKINGREPEAT       = 1601;
        public const int  SCCERR_NONBREAKINGTEMPLATE     = 1602;
        public const int  SCCERR_INVALIDATTRIBUTE        = 1603;
        public const int  SCCERR_INVALIDATTRIBVALUE      = 1604;
        public const int  SCCERR_MALFORMEDUNIT           = 1605;
        public const int  SCCERR_TEXTBUFFERTOOSMALL      = 1606;
        public const int  SCCERR_BUFFERTOOSMALLFORGRAPHICS = 1607;
        public const int  SCCERR_INTERNALEXMU            = 1608;        // Internal eXtended Markup Unit Error
        public const int  SCCERR_INTERNALEXLM            = 1609;        // Internal eXtended Layout Model Error
        public const int  SCCERR_INTERNALPARA            = 1610;
        public const int  SCCERR_INTERNALSTYLE           = 1611;
        public const int  SCCERR_INTERNALTABLE           = 1612;
        public const int  SCCERR_INTERNALTAGS            = 1613;
        public const int  SCCERR_INTERNALGRAPHICS        = 1614;
        public const int  SCCERR_GRIDCELLLIMITREACHED    = 1615;
        public const int  SCCERR_INTERNALTAGID           = 1616;
        public const int  SCCERR_INTERNALLOCATIONID      = 1617;
        public const int  SCCERR_INTERNALSSCELL          = 1618;
        public const int  SCCERR_INTERNALEMPTYSHEET      = 1619;
        public const int  SCCERR_INTERNALDOCUMENT        = 1620;        // Internal Document Error
        public const int  SCCERR_SECTNODATA              = 1621;
        /// <summary>
        /// This is the upper bound of the block and equals SCCERR_SECTNODATA. A code added above
        /// 1621 falls outside the range unless this bound moves with it.
        /// </summary>
        public const int  SCCERR_BI_LASTERROR            = 1621;
        public const int  SCCERR_STARTPAGEERROR          = 1792;
        public const int  SCCERR_ENDPAGEERROR            = 1793;
        public const int  SCCERR_WATERMARKWILLNOTFITTARGET   = 1794;
        public const int  SCCERR_WATERMARKTYPENOTSUPPORTED   = 1795;
        public const int  SCCERR_NODERELEASED            = 2048;
        public const int  SCCERR_NODEATTACHED            = 2049;
        public const int  SCCERR_NODENOTATTACHED         = 2050;
        public const int  SCCERR_ALLCHILDRENATTACHED     = 2051;
        public const int  SCCERR_NODEATTRIBUTESDONE      = 2052;
        public const int  SCCERR_DUPLICATEID             = 2053;        // A duplicate ID was found
        public const int  SCCERR_IDASSIGNED              = 2054;
        public const int  SCCERR_NODEATTRIBUTESNOTDONE   = 2055;
        public const int  SCCERR_DIFFERENTTREE           = 2056;        // Nodes are in a different tree
        public const int  SCCERR_ANNOLOAD                = 2560;        // Failed to load the annotations
        public const int  SCCERR_ANNOFUNCTION            = 2561;        // Cannot perform the annotation-related function
        public const int  SCCERR_NOCHARSETMAPBINFILE     = 2304;
        public const int  SCCERR_NOGDFONTS               = 2816;
        public const int  SCCERR_OUTPUTSOLUTIONLOADFAILED = 2817;
        public const int  SCCERR_INVALIDFONTDIR          = 2818;
        public const int  SCCERR_OCR_UNKNOWNERR          = 3072;         // Unknown OCR engine error.
        public const int  SCCERR_OCR_LICENCEFAIL         = 3073;        // OCR licencing error.
        public const int  SCCERR_OCR_INVALIDTECH         = 3074;        // Invalid OCR technology.
        public const int  SCCERR_OCR_INVALIDQUAL         = 3075;        // Unsupported OCR recognition quality.
        public const int  SCCERR_OCR_LOADFAILED          = 3076;        // Could not load one or more OCR-related DLLs.
        public const int  SCCERR_OCR_INPUTFAILURE        = 3077;
        /// <summary>
        /// These are format identifiers, not error codes. They share number space with the errors
        /// (FI_PDF 1557 equals SCCERR_BI_CHKTRAN), so the meaning depends on which call returned
        /// the value.
        /// </summary>
        public const int  FI_BMP                         = 1500;
        public const int  FI_TIFF                        = 1501;
        public const int  FI_PCX                         = 1502;
        public const int  FI_GIF                         = 1503;
        public const int  FI_PDF                         = 1557;        // Portable Document Format (PDF) documents.
        public const int  FI_OUTLOOK_MSG                 = 1143;
        /// <summary>
        /// This is a small bit flag, 0x20. SCCOPT_ENABLEALLSUBOBJECTS is an option identifier,
        /// 0x52B61, and the two values cannot stand in for each other.
        /// </summary>
        public const int  SCCVW_FILTER_ENABLEALLSUBOBJECTS = 0x20;
        public const int  SCCOPT_ENABLEALLSUBOBJECTS     = 0x52B61;
        /// <summary>
        /// Each SCCEX_XML_ value is a single distinct bit (0x4, 0x80, 0x100, 0x1000), so they can
        /// be combined with | without overlap. For example, 0x80 | 0x100 = 0x180 suppresses both
        /// attachments and archive subdocuments.
        /// </summary>
        public const int  SCCEX_XML_PRODUCEOBJECTINFO    = 0x00001000;  // use SCCOPT_XML_SEARCHML_FLAGS instead.
        public const int  SCCOPT_XML_SEARCHML_FLAGS      = 0x0000003F;  // Options for the XML export format.
        public const int  SCCEX_XML_EMBEDDINGS           = 0x00000004;
        public const int  SCCEX_XML_SUPPRESSATTACHMENTS  = 0x00000080;
        public const int  SCCEX_XML_SUPPRESSARCHIVESUBDOCS = 0x00000100;
        public const int  SCCOPT_FONTDIRECTORY           = 0x155F4;     // char *ptr to directory
        public const int  SCCOPT_EMBEDFONTS              = 0x155F6;     // PDF only. true to embed, false to not.
        /// <summary>
        /// This is declared uint because 0x80000000 is the top bit and exceeds int.MaxValue.
        /// Turning it into an int needs an unchecked cast, which gives -2147483648.
        /// </summary>
        public const uint DAOPENDOCUMENT_CONTINUEONFAILURE = 0x80000000;
        /// <summary>
        /// This has the same value as PATH_TYPE (2). The names are interchangeable wherever an I/O
        /// type is expected.
        /// </summary>
        public const int  IOTYPE_ANSIPATH                = 2;
        public const int  IOTYPE_OBJECT                  = 37;
        public const int  PATH_TYPE                      = 2;
        /// <summary>
        /// These small values, 0, 3 and 6, are below 0x10000. The class identifiers that follow use
        /// the bits from 16 upward, so the two groups do not overlap numerically. For example,
        /// SCCCA_MESSAGE is 3 &lt;&lt; 16 = 196608.
        /// </summary>
        public const int  SCCCA_OBJECT                   = 6;
        public const int  SCCCA_ENDTAG                   = 3;           // End tag, guaranteed only to occure when in a tag list
        public const int  SCCCA_EMBEDDEDOBJECT           = 0;           // Embedded object, e.g. an OLE object.
        /// <summary>
        /// The class identifiers are multiples of 0x10000. Shifting right by 16 gives 5 for a
        /// calendar entry, 0x28 (40) for a linked object, and so on.
        /// </summary>
        public const int  SCCCA_CALENDARENTRY            = 0x00050000;  // Calendar Entry class identifier.
        public const int  SCCCA_COMPRESSEDFILE           = 0x00020000;  // Compressed File class identifier.
        public const int  SCCCA_MESSAGE                  = 0x00030000;  // Message class identifier.
        public const int  SCCCA_CONTACT                  = 0x00040000;  // Contact class identifier.
        public const int  SCCCA_FIELDSFILE               = 0x000A0000;  // Fields File class identifier.
        public const int  SCCCA_NOTE                     = 0x00060000;  // Note class identifier.
        public const int  SCCCA_TASK                     = 0x00070000;  // Task class identifier.
        public const int  SCCCA_JOURNALENTRY             = 0x00080000;  // Journal Entry class identifier.
        public const int  SCCCA_ATTACHMENT               = 0x00090000;  // Attachment class identifier.
        public const int  SCCCA_LINKEDOBJECT             = 0x00280000;  // Linked object, e.g. pathname to the object.
        /// <summary>
        /// These are selectors for object information requests, numbered 1 to 5. They do not
        /// represent object data themselves.
        /// </summary>
        public const int  DAOBJECT_NAME_A                = 1;
        public const int  DAOBJECT_NAME_W                = 2;
        public const int  DAOBJECT_FORMATID              = 3;
        public const int  DAOBJECT_COMPRESSIONTYPE       = 4;
        public const int  DAOBJECT_FLAGS                 = 5;
        /// <summary>
        /// These are the accepted values for the SCCOPT_GRAPHIC_SIZEMETHOD option (30), in the
        /// range 0–2.
        /// </summary>
        public const int  SCCGRAPHIC_QUICKSIZING         = 0;           // Size quickly using the Quicksizing option (default).
        public const int  SCCGRAPHIC_SMOOTHSIZING        = 1;           // Size using the Smart Sizing technique.
        public const int  SCCGRAPHIC_SMOOTHGRAYSCALESIZING = 2;         // Same a Smart Sizing but with an extra process for gray scaled images.
        /// <summary>
        /// This option id is a small decimal value. Most of the other SCCOPT_ ids here are large
        /// hex values, so a value cannot be taken to be an option id because of its size.
        /// </summary>
        public const int  SCCOPT_GRAPHIC_SIZEMETHOD      = 30;
        /// <summary>
        /// The option takes a time zone setting. SCC_TIMEZONE_USENATIVE, 0xF000 (61440), is a
        /// special value for it, not an offset.
        /// </summary>
        public const int  SCCOPT_TIMEZONE                = 0x52B03;
        public const int  SCC_TIMEZONE_USENATIVE         = 0xF000;
    }
} // end of namespace.
