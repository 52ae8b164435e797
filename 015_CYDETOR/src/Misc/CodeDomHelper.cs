/*
 * Builds a list of assembly paths for compiling CodeDOM graphs, and wraps code generation and
 * in-memory compilation around a CodeDomProvider. The list is computed once at type initialization
 * by GetAssemblies, which gathers framework names, loaded DevExpress assemblies, entries from
 * ScriptReferences.txt and every managed DLL under the application base directory, keeping the
 * first path seen for each file name. CompileCode references that cached list unless given its
 * own, and lets AddDynamicAssemblies subscribers append more paths.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;

namespace CYDETOR.Misc
{
    /// <summary>
    /// provide helper to generate and compile code from CodeCompileUnit
    /// </summary>
    public sealed class CodeDomHelper
    {
        /// <summary>
        /// Invoked on each compile with the upper-cased file names already referenced; with several
        /// handlers only the last one's return value is used, and a null result adds nothing.
        /// </summary>
        public static event AddDynamicAssembliesDelegate AddDynamicAssemblies;

        /// <summary>
        /// Set as a side effect of GetAssemblies; its null initializer must stay above
        /// myReferencedAssemblies, because static initializers run in textual order and a later one
        /// would overwrite the list.
        /// </summary>
        private static List<string> myAssemblyNameList = null;

        private CodeDomHelper()
        {
        }

        #region Private

        /// <summary>
        /// Deduplicates by upper-cased file name, not full path, so the first source wins: once
        /// a.dll is in the list, a later bin\sub\A.DLL is skipped.
        /// </summary>
        private static void AddToArray(List<string> ary, List<string> nameOnlyArray, params string[] filePaths)
        {
            foreach(string filePath in filePaths)
            {
                string fileName = Path.GetFileName(filePath).ToUpperInvariant();
                if(nameOnlyArray.IndexOf(fileName) < 0)
                {
                    ary.Add(filePath);
                    nameOnlyArray.Add(fileName);
                }
            }
        }

        /// <summary>
        /// The call order sets precedence for same-named files: framework names, then loaded
        /// DevExpress assemblies, then script references, then the base directory tree.
        /// </summary>
        private static string[] GetAssemblies()
        {
            List<string> ary = new List<string>();
            List<string> nameOnlyArray = new List<string>();

            // add commonly assemblies

            AddToArray(ary, nameOnlyArray, "System.dll",
                "System.Data.dll",
                "System.Xml.dll",
                "System.Drawing.dll",
                "System.Windows.Forms.dll");

            AddAssembliesFromDevExpress(ary, nameOnlyArray);

            AddAssembliesFromScriptReferences(ary, nameOnlyArray);

            AddAssembliesFromFolder(ary, nameOnlyArray, AppDomain.CurrentDomain.BaseDirectory);

            myAssemblyNameList = nameOnlyArray;
            return ary.ToArray();
        }

        private static void AddAssembliesFromScriptReferences(List<string> ary, List<string> nameOnlyArray)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "ScriptReferences.txt");

            if(File.Exists(file))
            {
                // Any exception silently ends reading of the remaining lines, keeping whatever was
                // added before it.
                try
                {
                    StreamReader reader = File.OpenText(file);

                    // Each trimmed line is matched by simple name, ignoring case and extension,
                    // against assemblies already loaded; a match contributes that assembly's
                    // location, otherwise the line is used as written.
                    while(reader.Peek() >= 0)
                    {
                        string line = reader.ReadLine().Trim();
                        bool isLoaded = false;

                        foreach(System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            // Dynamic assemblies are skipped because they have no file on disk to
                            // reference.
                            if(string.Compare(asm.GetName().Name, Path.GetFileNameWithoutExtension(line), true) == 0
                                && !(asm is System.Reflection.Emit.AssemblyBuilder))
                            {
                                isLoaded = true;
                                AddToArray(ary, nameOnlyArray, asm.Location);
                                break;
                            }
                        }

                        if(!isLoaded)
                            AddToArray(ary, nameOnlyArray, line);
                    }
                }
                catch
                {
                }
            }
        }

        private static void AddAssembliesFromDevExpress(List<string> ary, List<string> nameOnlyArray)
        {
            foreach(System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Matches by substring of the simple name, so any loaded assembly whose name
                // contains "DevExpress." is referenced.
                if(asm.GetName().Name.Contains("DevExpress.") && !(asm is System.Reflection.Emit.AssemblyBuilder))
                    AddToArray(ary, nameOnlyArray, asm.Location);
            }
        }

        /// <summary>
        /// Recurses into every subdirectory, excludes satellite .resources.dll files and keeps a
        /// DLL only if IsClrImage accepts it. A failure on one file skips that file, while a
        /// failure listing a directory abandons it and everything below it.
        /// </summary>
        private static void AddAssembliesFromFolder(List<string> ary, List<string> nameOnlyArray, string path)
        {
            try
            {
                string[] files = Directory.GetFiles(path);

                for (int i = 0; i < files.Length; i++)
                {
                    string fileNameLower = files[i].ToLowerInvariant();
                    if (!fileNameLower.EndsWith(".resources.dll") && fileNameLower.EndsWith(".dll"))
                    {
                        try
                        {
                            if (IsClrImage(files[i]))
                                AddToArray(ary, nameOnlyArray, files[i]);
                        }
                        catch
                        {
                        }
                    }
                }

                string[] dirs = Directory.GetDirectories(path);
                for (int i = 0; i < dirs.Length; i++)
                    AddAssembliesFromFolder(ary, nameOnlyArray, dirs[i]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads just enough of the PE headers to decide whether the file is managed; I/O and
        /// access errors return false, other exceptions reach the caller.
        /// </summary>
        private static bool IsClrImage(string fileName)
        {
            System.IO.FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open,
                                System.IO.FileAccess.Read, System.IO.FileShare.Read);

                byte[] data = new byte[300];

                // check for MZ
                fs.Read(data, 0, 128);
                if (data[0] != 'M' || data[1] != 'Z')
                    return false;

                // check for PE
                int peOffSet = BitConverter.ToInt32(data, 60);
                // Offset 60 of the DOS header holds the 32-bit file offset of the PE signature.
                fs.Seek(peOffSet, System.IO.SeekOrigin.Begin);
                // 24 bytes cover the 4-byte signature plus the 20-byte file header, so the next
                // read starts at the optional header.
                fs.Read(data, 0, 24);
                if (data[0] != 'P' || data[1] != 'E')
                    return false;

                // Reads 224 bytes of the optional header over the start of the buffer; the checks
                // below test its first two bytes and the 4-byte value at offset 208, which the
                // code treats as the CLR header entry and accepts when nonzero.
                fs.Read(data, 0, 224);

                //check for optional header
                if (data[0] != 0xB || data[1] != 0x1)
                    return false;

                // check for CLR Header
                return BitConverter.ToInt32(data, 208) != 0;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        #endregion

        /// <summary>
        /// Computed once at type initialization, so DLLs added to the folder afterwards are not in
        /// this cache, and the folder scan delays the first use of the class.
        /// </summary>
        private static string[] myReferencedAssemblies = GetAssemblies();

        #region GenerateCode
        /// <summary>
        /// Generate sourc code and give the result to param "TextWriter"
        /// </summary>
        /// <param name="compileUnit">CodeCompileUnit</param>
        /// <param name="provider">CodeDomProvider</param>
        /// <param name="writer">TextWriter that used to log source code </param>
        public static void GenerateCode(System.CodeDom.CodeCompileUnit compileUnit, System.CodeDom.Compiler.CodeDomProvider provider, System.IO.TextWriter writer)
        {
            if (compileUnit == null)
                throw new ArgumentNullException("compileUnit");
            if (provider == null)
                throw new ArgumentNullException("provider");
            if (writer == null)
                throw new ArgumentNullException("writer");

            // Output goes through an IndentedTextWriter with default CodeGeneratorOptions; the
            // writer is neither flushed nor closed here and stays owned by the caller.
            provider.GenerateCodeFromCompileUnit(compileUnit, new IndentedTextWriter(writer), new CodeGeneratorOptions());
        }
        #endregion  // GenerateCode

        #region CompileCode
        /// <summary>Compiles with System.dll and System.Data.dll referenced (referencedAssemblies null).</summary>
        public static System.CodeDom.Compiler.CompilerResults CompileCode(CodeCompileUnit compileUnit, CodeDomProvider provider)
        {
            // Null makes the full overload fall back to the cached myReferencedAssemblies.
            return CompileCode(compileUnit, provider, null);
        }

        /// <summary>
        /// Compile code from a CodeCompileUnit
        /// </summary>
        /// <param name="compileUnit">CodeCompileUnit</param>
        /// <param name="provider">CodeDomProvider</param>
        /// <param name="referencedAssemblies">String array that contains all assemblies' name to complie, if set to null, System.dll and System.Data.dll will be added</param>
        /// <returns>CompilerResults</returns>
        public static System.CodeDom.Compiler.CompilerResults CompileCode(CodeCompileUnit compileUnit, CodeDomProvider provider, string[] referencedAssemblies)
        {
            if (compileUnit == null)
                throw new ArgumentNullException("compileUnit");
            if (provider == null)
                throw new ArgumentNullException("provider");

            CompilerParameters compileParams = new CompilerParameters();
            // Builds an optimized library in memory without debug information, so the result is
            // reached through the returned CompilerResults rather than an output file.
            compileParams.CompilerOptions = "/target:library /optimize";
            compileParams.GenerateExecutable = false;
            compileParams.GenerateInMemory = true;
            compileParams.IncludeDebugInformation = false;

            // A caller-supplied array replaces the cached list entirely instead of adding to it.
            compileParams.ReferencedAssemblies.AddRange(referencedAssemblies == null ? myReferencedAssemblies : referencedAssemblies);

            if (AddDynamicAssemblies != null)
            {
                string[] assemblies = AddDynamicAssemblies(myAssemblyNameList);
                if (assemblies != null)
                    compileParams.ReferencedAssemblies.AddRange(assemblies);
            }

#pragma warning disable 618
            return provider.CompileAssemblyFromDom(compileParams,
                new CodeCompileUnit[] { compileUnit });
#pragma warning restore 618
        }
        #endregion // CompileCode
    }
}
