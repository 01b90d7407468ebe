using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Control Center")]
[assembly: AssemblyProduct("Control Center")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("DeviceControlCenter.Tests")]
