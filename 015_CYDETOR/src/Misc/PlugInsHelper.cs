using System;
using Microsoft.Win32 ;
using System.IO ;
using System.Text ;

namespace CYDETOR.Misc
{
	/// <summary>
	/// Plug-in helper.
	/// </summary>
	public class PlugInsHelper
	{
		/// <summary>
		/// Gets TelroNex 2006 installation folder.
		/// </summary>
		/// <returns>The installation folder, or an empty string if it is not found.</returns>
		public static string GetA2006InstallFolder ()
		{
			// This default is used when the registry key or its InstallFolder value is absent.
			string installFolder = "C:\\Program Files\\CYDETOR\\TelroNex 2006" ;
			RegistryKey pathKey = Registry.LocalMachine.OpenSubKey (@"SOFTWARE\CYDETOR\TelroNex 2006") ;
			if (pathKey!=null)
			{
				object value = pathKey.GetValue ("InstallFolder");
				if (value!=null)
					installFolder = value.ToString() ;
			}
			// Reset the InstallFolder if it's invalid.
			if (!Directory.Exists (installFolder))
				installFolder = "" ;
			// A folder counts only if it holds TelroNex2006.exe. Otherwise callers get an empty
			// string.
			if (!File.Exists (Path.Combine (installFolder, "TelroNex2006.exe")))
				installFolder = "" ;
			return installFolder ;
		}

		/// <summary>
		/// Registers the specified plug-ins assembly to PlugIns.ini file.
		/// </summary>
		/// <param name="plugInsAssemblyFilename">The plug-ins assembly filename.</param>
		public static void InstallPlugInsAssembly (string plugInsAssemblyFilename)
		{
			string installFolder = GetA2006InstallFolder() ;

			if (installFolder.Length==0 || !Directory.Exists (installFolder))
				throw new DirectoryNotFoundException() ;

			string plugInsIni = Path.Combine (installFolder, "PlugIns.ini");
			
			StringBuilder content = new StringBuilder();
			if (File.Exists (plugInsIni))
			{
				using (StreamReader sr = File.OpenText (plugInsIni))
				{
					while (sr.Peek()>=0)
					{
						string s = sr.ReadLine() ;
						// A line equal to the filename, ignoring case, means the entry is already
						// there, and the file is left untouched.
						if (String.Compare(s, plugInsAssemblyFilename, true)==0)
						{
							// Found, so no need to add.
							return ;
						}

						// Existing lines are rejoined with "\n" whatever line endings they had.
						content.Append (s) ;
						content.Append ("\n") ;
					}
					sr.Close();
				}

			}
			// The new entry goes last, without a trailing newline.
			content.Append (plugInsAssemblyFilename) ;

			// The whole file is rewritten from the collected content.
			if (File.Exists (plugInsIni))
				File.Delete (plugInsIni) ;

			using (StreamWriter sw = new StreamWriter (plugInsIni, false))
			{
				sw.Write (content.ToString()) ;
				sw.Close();
			}


			
		}

	}
}
