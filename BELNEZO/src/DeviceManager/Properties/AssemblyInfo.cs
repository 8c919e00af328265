using System.Reflection;
using System.Runtime.CompilerServices;

// What Help → About shows (AssemblyAttibuteManager). A version written as 1.0.* carries its build
// day, which About shows as the release date.
[assembly: AssemblyProduct("Device Manager")]
[assembly: AssemblyCompany("BELNEZO")]
[assembly: AssemblyCopyright("Copyright © BELNEZO")]
[assembly: AssemblyDescription("Connects to a phone and offers its file system, keypad, screen, log, terminal and Java debugging.")]
[assembly: AssemblyVersion("1.0.*")]

[assembly: InternalsVisibleTo("DeviceManager.Tests")]
