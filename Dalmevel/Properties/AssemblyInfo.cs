using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Dalmevel.PDFManipulator")]
[assembly: AssemblyDescription("PDF Manipulation methods for combining, splitting and extracting text from PDFs")]
[assembly: AssemblyConfiguration("")]

#if DEBUG
    [assembly: AssemblyCompany("Dalmevel")]
    [assembly: AssemblyProduct("Dalmevel.PDFManipulator(Debug)")]
#else
[assembly: AssemblyCompany("Dalmevel")]
[assembly: AssemblyProduct("Dalmevel.PDFManipulator")]
#endif
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
#if DEBUG
[assembly: Guid("5E57CDDC-A16A-426b-BDD3-2368200CCE53")]
#else
    [assembly: Guid("7B2B4D19-C4FB-47c1-952C-B4BC94E337E7")]
#endif
// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersionAttribute("3.2.2803.4")]
[assembly: AssemblyFileVersion("3.2.2803.4")]

[assembly: CLSCompliant(true)]
