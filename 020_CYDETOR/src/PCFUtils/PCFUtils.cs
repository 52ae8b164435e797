/*
 * Finds and reads package configuration files that list account books. A product type picks a
 * registry subkey whose PCF1 value holds the file path. Open parses that file into a DataTable
 * with one row per account book. The lookup methods then either match a row by company name and
 * remark or let the user pick one from a dialog. The chosen row is wrapped in PCFInfo together
 * with the file path, and the database folder, NETDIR folder and Paradox connection strings are
 * derived from them.
 */
using System;
using System.IO;
using CYDETOR.Data;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using Microsoft.Win32;

namespace CYDETOR.PCFUtils
{
	public class PCF
	{
		/// <summary>
		/// Returns an empty string rather than null when the subkey or its PCF1 value is absent.
		/// </summary>
		private static string GetDefaultPCFPath(string subKeyName)
		{
			RegistryKey rk = Registry.LocalMachine;
			string fullKeyName;
			// An 8-byte IntPtr means a 64-bit process, which has to read the Wow6432Node branch
			// where the 32-bit registry view is kept.
			if (IntPtr.Size == 8)
				fullKeyName = @"SOFTWARE\Wow6432Node\CYDETOR\" + subKeyName;
			else
				fullKeyName = @"SOFTWARE\CYDETOR\" + subKeyName;
			rk = rk.OpenSubKey(fullKeyName);
			if (rk == null)
				return "";
			object value = rk.GetValue("PCF1");
			if (value == null)
				return "";
			return value.ToString();
		}

		public static string GetPlusDefaultPCFPath()
		{
			return GetDefaultPCFPath("Accounting2000");
		}

		public static string GetProDefaultPCFPath()
		{
			return GetDefaultPCFPath("TelroNex");
		}

		public static string GetXPDefaultPCFPath()
		{
			return GetDefaultPCFPath("TelroNexXP");
		}

		public static string GetPremier30DefaultPCFPath()
		{
			return GetDefaultPCFPath("Premier");
		}

		public static string GetPremier35DefaultPCFPath()
		{
			return GetDefaultPCFPath("Premier35");
		}

		/// <summary>
		/// Returns TelroNexProductType.None when the dialog closes with any result other than OK.
		/// </summary>
		public static TelroNexProductType SelectProduct()
		{
			FormSelectProduct frm = new FormSelectProduct();
			if (frm.ShowDialog() == DialogResult.OK)
				return frm.TelroNexProductType;
			return TelroNexProductType.None;
		}

		/// <summary>
		/// Product types not listed here, including None, map to an empty path.
		/// </summary>
		public static string GetPCFPath(TelroNexProductType productType)
		{
			if (productType == TelroNexProductType.Plus)
				return GetPlusDefaultPCFPath();
			if (productType == TelroNexProductType.Pro)
				return GetProDefaultPCFPath();
			if (productType == TelroNexProductType.P30)
				return GetPremier30DefaultPCFPath();
			if (productType == TelroNexProductType.XP)
				return GetXPDefaultPCFPath();
			if (productType == TelroNexProductType.P35)
				return GetPremier35DefaultPCFPath();
			return "";
		}

		/// <summary>
		/// Returns null for a file that is missing or cannot be read, an empty file, an unknown
		/// header line, or any exception while parsing. The first line selects the record format.
		/// </summary>
		public static DataTable Open(string pcfPath)
		{
			try
			{
				StreamReader sr = new StreamReader(pcfPath);
				try
				{
					// Test if it is a valid PCF file and
					// what PCF version is the file.
					string s = sr.ReadLine();
					if (s == null)
						return null;
					if (s == "TelroNex Package Configuration File Version 1.1")
					{
						DataTable table = new DataTable();
						table.Columns.Add("CompanyName", System.Type.GetType("System.String"));
						table.Columns.Add("Remark", System.Type.GetType("System.String"));
						table.Columns.Add("DBPath", System.Type.GetType("System.String"));
						table.Columns.Add("DBVersion", System.Type.GetType("System.String"));
						table.Columns.Add("Registered", System.Type.GetType("System.Boolean"));
						// In version 1.1 each record is six lines: company name, remark, database
						// path, database version, a Yes/No registered flag, and one more line that
						// is read and discarded. The row is added before its fields are filled, so
						// a record cut short at end of file still appears, with its remaining
						// columns left as DBNull.
						while ((s = sr.ReadLine()) != null)
						{
							DataRow row = table.NewRow();
							table.Rows.Add(row);
							row["CompanyName"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["Remark"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["DBPath"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["DBVersion"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							// Only the exact text "Yes" counts as registered. Any other value,
							// including "yes", stores false.
							row["Registered"] = (s == "Yes");
							if ((s = sr.ReadLine()) == null)
								break;
							row.EndEdit();
						}
						return table;
					}
					else if (s == "Accounting 2000 Package Configuration File Version 1.0")
					{
						DataTable table = new DataTable();
						table.Columns.Add("CompanyName", System.Type.GetType("System.String"));
						table.Columns.Add("Remark", System.Type.GetType("System.String"));
						table.Columns.Add("DBPath", System.Type.GetType("System.String"));
						table.Columns.Add("DBVersion", System.Type.GetType("System.String"));
						table.Columns.Add("Registered", System.Type.GetType("System.Boolean"));
						// Version 1.0 records are five lines, with no extra line after the
						// registered flag.
						while ((s = sr.ReadLine()) != null)
						{
							DataRow row = table.NewRow();
							table.Rows.Add(row);
							row["CompanyName"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["Remark"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["DBPath"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["DBVersion"] = s;
							if ((s = sr.ReadLine()) == null)
								break;
							row["Registered"] = (s == "Yes");
							row.EndEdit();
						}
						return table;
					}
					else
					{
						return null;
					}
				}
				finally
				{
					sr.Close();
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Matches company name and remark without regard to case and returns the first matching
		/// row. When nothing matches it returns null without showing a message, unlike the
		/// open-failure and empty cases.
		/// </summary>
		public static PCFInfo GetAccountBook(string pcfPath, string companyName, string remark)
		{
			DataTable table = Open(pcfPath);
			if (table == null)
			{
				AppMessage.ShowErrorMessage("Invalid TelroNex Package Configuration File or open error.");
				return null;
			}
			if (table.Rows.Count == 0)
			{
				AppMessage.ShowErrorMessage("Empty Account Book.");
				return null;
			}
			foreach (DataRow row in table.Rows)
			{
				if (String.Compare(row["CompanyName"].ToString(), companyName, true) == 0
					&& String.Compare(row["Remark"].ToString(), remark, true) == 0)
				{
					return new PCFInfo(row, pcfPath);
				}
			}
			return null;
		}

		/// <summary>
		/// Shows the account books in a selection dialog bound directly to the parsed table.
		/// Returns null on cancel as well as on open failure or an empty file.
		/// </summary>
		public static PCFInfo SelectAccountBook(string pcfPath)
		{
			DataTable table = Open(pcfPath);
			if (table == null)
			{
				AppMessage.ShowErrorMessage("Invalid TelroNex Package Configuration File or open error.");
				return null;
			}
			if (table.Rows.Count == 0)
			{
				AppMessage.ShowErrorMessage("Empty Account Book.");
				return null;
			}

			PCFInfo info;
			FormSelectAccountBook frm = new FormSelectAccountBook();
			frm.MainGridControl.DataSource = table;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				info = new PCFInfo(frm.SelectedRow, pcfPath);
			}
			else
			{
				info = null;
			}
			frm.Dispose();
			return info;
		}
	}

	public class PCFInfo
	{
		private DataRow myRow;
		private string myPCFPath;

		/// <summary>
		/// Keeps a reference to the row instead of copying its fields, so every property reads the
		/// row's current values.
		/// </summary>
		internal PCFInfo(DataRow row, string pcfPath)
		{
			this.myRow = row;
			this.myPCFPath = pcfPath;
		}

		public override string ToString()
		{
			if (this.Remark.Length > 0)
				return this.CompanyName + " [" + this.Remark + "]";
			else
				return this.CompanyName;
		}

		public string CompanyName
		{
			get
			{
				return this.myRow["CompanyName"].ToString();
			}
		}

		public string Remark
		{
			get
			{
				return this.myRow["Remark"].ToString();
			}
		}

		public string DBPath
		{
			get
			{
				return this.myRow["DBPath"].ToString();
			}
		}

		public string FullDBPath
		{
			get
			{
				// Resolves DBPath under a DB folder beside the configuration file: for
				// C:\App\x.pcf and DBPath Co1 this gives C:\App\DB\Co1.
				return Path.GetDirectoryName(myPCFPath) + Path.DirectorySeparatorChar + "DB"
					+ Path.DirectorySeparatorChar + this.DBPath;
			}
		}

		public string NetFileDir
		{
			get
			{
				// NETDIR sits beside the configuration file and is passed to the ODBC connection
				// string together with the database folder.
				return	Path.GetDirectoryName(myPCFPath) + Path.DirectorySeparatorChar + "NETDIR";
			}
		}

		public string DBVersion
		{
			get
			{
				return this.myRow["DBVersion"].ToString();
			}
		}

		public bool Registered
		{
			get
			{
				// A record that ended before its registered line holds DBNull here, which reads as
				// false.
				object value = this.myRow["Registered"];
				return value is bool && (bool)value;
			}
		}

		public string OdbcConnectionString
		{
			get
			{
				return ParadoxUtils.CreateParadoxOdbcConnectionString(
					this.FullDBPath, this.NetFileDir);
			}
		}

		public string OleDbConnectionString
		{
			get
			{
				return ParadoxUtils.CreateParadoxOleDbConnectionString(
					this.FullDBPath);
			}
		}
	}
}
