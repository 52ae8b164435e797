using System.Collections.Generic;

namespace CYDETOR.Misc
{
    /// <summary>
    /// Given the upper-case file names of the assemblies already referenced, returns the paths of
    /// more assemblies for CodeDomHelper to reference.
    /// </summary>
    public delegate string[] AddDynamicAssembliesDelegate(List<string> assemblyNameList);
}
