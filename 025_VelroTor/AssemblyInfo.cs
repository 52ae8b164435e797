using System.Reflection;
using System.Runtime.CompilerServices;

// Version shown by SingleSetupHelper.GetProductVersion; it matches the package's ProductVersion.
[assembly: AssemblyVersion("1.8.0.0")]
[assembly: AssemblyFileVersion("1.8.0.0")]
[assembly: InternalsVisibleTo("Tests")]
