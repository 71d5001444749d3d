using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersionAttribute("1.0.0.0")]
