using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("LANDARA")]
[assembly: AssemblyDescription("LANDARA : Overclock and stability test your PC")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("SOLRONOR.com")]
[assembly: AssemblyProduct("LANDARA")]
[assembly: AssemblyCopyright("Copyright ©  2023-2024")]
[assembly: AssemblyTrademark("SOLRONOR.com")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("11.0.20.99")]
[assembly: AssemblyFileVersion("11.0.20.99")]
