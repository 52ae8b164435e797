/*
 * Imports UBS accounting data from Visual FoxPro tables (customers, suppliers and the general
 * ledger) into a CYDETOR database. Create picks the server-specific subclass, and Import drives
 * the whole run: it checks the files, opens the OLE DB connection, loads and cleans the three
 * tables in memory, then calls the virtual hooks in a fixed order before storing the account code
 * formats in the registry. The loaded tables and the old-to-new account map are held in protected
 * fields so that the subclass hooks can read them after LoadUBSTables has filled them.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Data;
using CYDETOR.Localization;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.ImportExport.ImportUBS {

	public class ImportUBSAcc {

		protected DBSetting myDBSetting;
        protected System.Data.SqlClient.SqlConnection myConn;
		protected OleDbConnection myUBSConn;

		protected DataTable myUBSCustomerTable;
		protected DataTable myUBSSupplierTable;
		protected DataTable myUBSGLDataTable;
        protected DataTable myAccountMapTable;


		/// <summary>
		/// Only an MSSQL setting gets an instance (ImportUBSAccSQL); for any other server type the
		/// setting's own exception helper is called before the DB setting is assigned.
		/// </summary>
		public static ImportUBSAcc Create(DBSetting dbSetting) {
			ImportUBSAcc importUBSAcc = null;

			if (dbSetting.ServerType == DBServerType.MSSQL) {
				importUBSAcc = new ImportUBSAccSQL();
			}
			else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			importUBSAcc.myDBSetting = dbSetting;
			return importUBSAcc;
		}


		protected SetRecordCountDelegate mySetRecordCountEventHandler;
		public SetRecordCountDelegate SetRecordCountEventHandler {
			get {
				return mySetRecordCountEventHandler;
			}
			set {
				mySetRecordCountEventHandler = value;
			}
		}

		protected UpdateProgressDelegate myUpdateProgressEventHandler;
		public UpdateProgressDelegate UpdateProgressEventHandler {
			get {
				return myUpdateProgressEventHandler;
			}
			set {
                myUpdateProgressEventHandler = value;
			}
		}

		
        
		/// <summary>
		/// Records each original code that had to be renamed, keyed on the old code; CaseSensitive
		/// makes "a1" and "A1" separate keys here.
		/// </summary>
		private void CreateAccountMapTable() {
			myAccountMapTable = new DataTable();
			myAccountMapTable.Columns.Add("OldAccNo", typeof(string));
			myAccountMapTable.Columns.Add("NewAccNo", typeof(string));

			myAccountMapTable.PrimaryKey = new DataColumn[] { myAccountMapTable.Columns["OldAccNo"]  };
			myAccountMapTable.CaseSensitive = true;
		}
		
		/// <summary>
		/// Codes are trimmed and, with useHyphen, '/' becomes '-' before any duplicate check, so
		/// two codes that differ only in separator or padding count as the same. The local
		/// dataTable collects every code seen across customers and then suppliers, so a supplier
		/// whose code matches any customer code is also renamed. Being a default DataTable, it
		/// compares keys without regard to case.
		/// </summary>
		private void LoadUBSTables(bool useHyphen, Encoding encoding) {
			OleDbCommand command = new OleDbCommand("SELECT * FROM ARCUST ORDER BY custno", myUBSConn);
			OleDbDataAdapter adapter = new OleDbDataAdapter(command);
			myUBSCustomerTable = new DataTable();
			adapter.Fill(myUBSCustomerTable);
			ConvertTable(myUBSCustomerTable, encoding);

			foreach (DataRow dr in myUBSCustomerTable.Rows) {
				if (useHyphen) {
					dr["custno"] = dr["custno"].ToString().Trim().Replace('/', '-');
				}
				else {
					dr["custno"] = dr["custno"].ToString().Trim();
  
				}
			}
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("AccNo", typeof(string));
			dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["AccNo"] };

			int i = 1;
			// Walks customers sorted by code, so which duplicate keeps the original code depends
			// on this order.
			DataRow[] rows = myUBSCustomerTable.Select("", "custno");
			for (int x = 0; x < rows.Length; x++) {
				if (dataTable.Rows.Find(rows[x]["custno"].ToString()) != null) {
					// Example: two customers "A1" in a row; the first is kept, and the second
					// becomes "3AAA/001" (or "3AAA-001"), the first free number from i, which only
					// grows and stops at 999.
					string accNo = "3AAA/" + i.ToString("000");
					if (useHyphen) {
						accNo = accNo.Replace('/', '-');
					}
					while (i < 1000 && dataTable.Rows.Find(accNo) != null) {
						i++;
						accNo = "3AAA/" + i.ToString("000");
						if (useHyphen) {
							accNo = accNo.Replace('/', '-');
						}
					}
					// Only the first renaming of an old code is mapped, so later duplicates of the
					// same code get new numbers but no map entry.
					if (myAccountMapTable.Rows.Find(rows[x]["custno"].ToString()) == null) {
						myAccountMapTable.Rows.Add(new object[] { rows[x]["custno"].ToString(), accNo });
					}
					dataTable.Rows.Add(new object[] { accNo });
					rows[x]["custno"] = accNo;
					rows[x].EndEdit();
				}
				else {
					dataTable.Rows.Add(new object[] { rows[x]["custno"].ToString() }); ;
				}
			}

			// Setting the key fails if any two codes are still equal after renaming; that is
			// reported as an import abort for the customer table.
			try {
				myUBSCustomerTable.PrimaryKey = new DataColumn[] { myUBSCustomerTable.Columns["custno"] };
			}
			catch {
				throw new CYDETOR.Application.AppException(Localizer.GetString(ImportExportStringId.ErrorMessage_ImportAborted_DuplicatedAtCustomerTable));
			}
			command.CommandText = "SELECT * FROM APVEND ORDER BY custno";
			myUBSSupplierTable = new DataTable();
			adapter.Fill(myUBSSupplierTable);
			ConvertTable(myUBSSupplierTable, encoding);
			foreach (DataRow dr in myUBSSupplierTable.Rows) {
				if (useHyphen) {
					dr["custno"] = dr["custno"].ToString().Trim().Replace('/', '-');
				}
				else {
					dr["custno"] = dr["custno"].ToString().Trim();

				}
			}
			// The numbering restarts for suppliers but uses the 4AAA prefix, and dataTable still
			// holds every customer code, so renamed suppliers cannot take a customer's code.
			i = 1;
			rows = myUBSSupplierTable.Select("", "custno");

			for (int x = 0; x < rows.Length; x++) {
				if (dataTable.Rows.Find(rows[x]["custno"].ToString()) != null) {
					string accNo = "4AAA/" + i.ToString("000");
					if (useHyphen) {
						accNo = accNo.Replace('/', '-');
					}
					while (i < 1000 && dataTable.Rows.Find(accNo) != null) {
						i++;
						accNo = "4AAA/" + i.ToString("000");
						if (useHyphen) {
							accNo = accNo.Replace('/', '-');
						}
					}
					if (myAccountMapTable.Rows.Find(rows[x]["custno"].ToString()) == null) {
						myAccountMapTable.Rows.Add(new object[] { rows[x]["custno"].ToString(), accNo });
					}
					dataTable.Rows.Add(new object[] { accNo });
					rows[x]["custno"] = accNo;
					rows[x].EndEdit();
				}
				else {
					dataTable.Rows.Add(new object[] { rows[x]["custno"].ToString() }); ;
				}
			}
			try {
				myUBSSupplierTable.PrimaryKey = new DataColumn[] { myUBSSupplierTable.Columns["custno"] };
			}
			catch {
				throw new AppException(Localizer.GetString(ImportExportStringId.ErrorMessage_ImportAborted_DuplicatedAtSupplierTable));
			}
			
			// GL accounts are only cleaned, not checked for duplicates or renamed.
			command.CommandText = "SELECT * FROM GLDATA ORDER BY accno";
			myUBSGLDataTable = new DataTable();
			adapter.Fill(myUBSGLDataTable);
			ConvertTable(myUBSGLDataTable, encoding);
			foreach (DataRow dr in myUBSGLDataTable.Rows) {
				if (useHyphen) {
					dr["accno"] = dr["accno"].ToString().Trim().Replace('/', '-');
				}
				else {
					dr["accno"] = dr["accno"].ToString().Trim();

				}
			}
		}
		
		/// <summary>
		/// All three .dbf files must exist in the folder before any connection is made.
		/// </summary>
		public void Import(string ubsDataFolder, ImportUBSAccOptions option) {



			string arCustTablePath = Path.Combine(ubsDataFolder, "arcust.dbf");
			string apVendTablePath = Path.Combine(ubsDataFolder, "apvend.dbf");
			string glDataTablePath = Path.Combine(ubsDataFolder, "gldata.dbf");
			if (!File.Exists(arCustTablePath)
				|| !File.Exists(apVendTablePath)
				|| !File.Exists(glDataTablePath)) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(ImportExportStringId.ErrorMessage_UBSAccountingDataNotFound, ubsDataFolder));
			}

			string connectionString = VisualFoxProHelper.CreateVisualFoxProOleDbConnectionString(ubsDataFolder);
			myUBSConn = new OleDbConnection(connectionString);
			try {
				myUBSConn.Open();
			}
			catch (OleDbException ex) {
				// A missing Visual FoxPro provider is recognised by its name in the message; the
				// user is told to install it and the import ends without changes. Any other
				// OleDbException is not rethrown here.
				if (ex.Message.IndexOf("VFPOLEDB.1") >= 0) {
					AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InstallOLEDBProviderForVisualFoxPro9, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
					return;
				}
				
			}
     
			// The map must exist before LoadUBSTables, which adds rows to it, and the tables must
			// be loaded before the hooks below read them.
			CreateAccountMapTable();
			LoadUBSTables(option.UseHyphen, option.DataEncoding);
			InitConnection();

			// Related tables are cleared before any part is imported, whichever options are
			// chosen.
			DeleteRelatedTables();

			if (option.ImportCOA) {
				ImportCOA(option);
            }
			if (option.ImportDebtor) {
				ImportDebtor(option);
			}
			if (option.ImportCreditor) {
				ImportCreditor(option);
			}
			if (option.ImportOpeningBalance)
            {
                ImportOpeningBalance();
            }
            // The stored formats use the same separator as the imported codes; "AAAA/AAA" has the
            // four-and-three shape of generated codes such as "3AAA/001".
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID setting = new AccountCodeFormat();
            if (option.UseHyphen) {
                setting.NewValue = "AAAA-AAA";
            }
            else {
                setting.NewValue = "AAAA/AAA";
            }
            registry.SetValue(setting);

            setting = new AutoDebtorCodeFormat();
            if (option.UseHyphen) {
                setting.NewValue = "PPPF-000";
            }
            else {
                setting.NewValue = "PPPF/000";
            }
            registry.SetValue(setting);

            setting = new AutoCreditorCodeFormat();
            if (option.UseHyphen) {
                setting.NewValue = "PPPF-000";
            }
            else {
                setting.NewValue = "PPPF/000";
            }
            registry.SetValue(setting);

        }

		/// <summary>
		/// Hooks run by Import in the order shown there; here they do nothing, and the SQL subclass
		/// supplies the work.
		/// </summary>
		protected virtual void InitConnection() { }
		protected virtual void DeleteRelatedTables() { }

		protected virtual void ImportCOA(ImportUBSAccOptions option) { }

		protected virtual void ImportDebtor(ImportUBSAccOptions option) { }
		protected virtual void ImportCreditor(ImportUBSAccOptions option) { }

		protected virtual void ImportOpeningBalance() { }

		protected string myDefaultDebtorControlAccNo = "";
		protected string myDefaultCreditorControlAccNo = "";

        private static string ConvertFromChinese(string text, bool isGB)
        {
            // The text is turned back into bytes with the system default code page and reread as
            // code page 936 (Simplified Chinese GBK) or 950 (Traditional Chinese Big5), which
            // recovers Chinese text the OLE DB read decoded with the wrong code page.
            byte[] b = System.Text.Encoding.Default.GetBytes(text);
            System.Text.Encoding enc;
            if (isGB) {
                enc = System.Text.Encoding.GetEncoding(936);
            }
            else {
                enc = System.Text.Encoding.GetEncoding(950);
            }
            return enc.GetString(b);
        }

        internal static void ConvertTable(DataTable t, Encoding encoding)
        {
            // With the Unicode value the strings are left as read; any other value is converted as
            // GB when it equals Encoding.GB, and as 950 otherwise.
            if (encoding == Encoding.Unicode) {
                return;
            }
            foreach (DataRow dr in t.Rows) {
                foreach (DataColumn dc in t.Columns) {
                    if (dc.DataType == typeof(string) && dr[dc] != DBNull.Value) {
                        dr[dc] = ConvertFromChinese(dr[dc].ToString(), encoding == Encoding.GB);
                    }
                }
                // AcceptChanges afterwards marks every row unchanged, so the conversion is not
                // seen as an edit by later code.
                dr.EndEdit();
            }
            t.AcceptChanges();
        }

    }
}
