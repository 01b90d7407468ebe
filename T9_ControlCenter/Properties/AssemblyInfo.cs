using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("T9_ControlCenter")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("T9_ControlCenter")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
