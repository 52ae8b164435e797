using System.Reflection;
using System.Runtime.CompilerServices;

// Version shown by SingleSetupHelper.GetProductVersion; it matches Migration.msi's ProductVersion.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Tests")]
