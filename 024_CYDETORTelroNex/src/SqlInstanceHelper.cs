/*
 * Finds the named SQL Server instances installed on this machine by reading the InstalledInstances
 * value under the local machine's Microsoft SQL Server registry key. The private overload turns
 * each registry entry into a server-style name. The public method keeps only named instances and
 * strips them to bare instance names in a one-column table. On a 64-bit OS, both the 64-bit and
 * 32-bit registry views are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data;

namespace CYDETOR.TelroNex
{
    public class SqlInstanceHelper
	{
        /// <summary>
        /// Returns a DataTable with one "Instance" column. The default instance becomes "." and
        /// fails the ".\" test, so only named instances are listed. Rows from the two registry
        /// views are appended in turn without de-duplication.
        /// </summary>
        public static DataTable ListLocalSqlInstances()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Instance", typeof(string));            
            if (Environment.Is64BitOperatingSystem)
            {
                using (RegistryKey r1 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    foreach (string type in ListLocalSqlInstances(r1))
                    {
                        if (type.StartsWith(@".\") && type.Length > 2)
                        {
                            DataRow drNew = dt.NewRow();
                            // Removes the leading ".\", so ".\SQLEXPRESS" becomes "SQLEXPRESS".
                            drNew["Instance"] = type.Substring(2, type.Length - 2);
                            dt.Rows.Add(drNew);
                        }

                    }
                }

                using (RegistryKey r2 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    foreach (string type in ListLocalSqlInstances(r2))
                    {
                        if (type.StartsWith(@".\") && type.Length > 2)
                        {
                            DataRow drNew = dt.NewRow();
                            drNew["Instance"] = type.Substring(2, type.Length - 2);
                            dt.Rows.Add(drNew);
                        }
                    }
                }
            }
            else
            {
                foreach (string type in ListLocalSqlInstances(Registry.LocalMachine))
                {
                    if (type.StartsWith(@".\") && type.Length > 2)
                    {
                        DataRow drNew = dt.NewRow();
                        drNew["Instance"] = type.Substring(2, type.Length - 2);
                        dt.Rows.Add(drNew);
                    }
                }
            }
            return dt;
        }
        
        
        /// <summary>
        /// Opens the key read-only. A missing key or missing value gives an empty sequence. The
        /// array is filled before the key is disposed, so callers can enumerate it after return.
        /// </summary>
        private static IEnumerable<string> ListLocalSqlInstances(RegistryKey hive)
        {
            
            using (RegistryKey instanceRoot = hive.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server", writable: false))
            {
                if (instanceRoot == null)
                    return Enumerable.Empty<string>();
                string[] instances = instanceRoot.GetValue("InstalledInstances") as string[];
                if (instances == null)
                    return Enumerable.Empty<string>();
                for (var i = 0; i < instances.Length; i++)
                {
                    // MSSQLSERVER, in any letter case, is the default instance and maps to "."
                    // alone. Every other name gets the ".\" prefix.
                    if (String.Equals(instances[i], "MSSQLSERVER", StringComparison.OrdinalIgnoreCase))
                        instances[i] = ".";
                    else
                        instances[i] = @".\" + instances[i];
                }
                return instances;
            }
        }
    }
}
