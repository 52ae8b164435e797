/*
 * Imports customers, suppliers and stock items from a folder of Visual FoxPro tables into the
 * database described by a DBSetting. Create picks the SQL Server subclass for that setting. Import
 * checks the files, opens an OLE DB connection and loads the enabled tables into memory, renaming
 * repeated account numbers and recording each rename in an old-to-new map. It then calls
 * overridable steps in a fixed order, which are empty here and read the loaded tables and the map.
 * Only after the connection is closed is the account code format written to the registry.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using System.IO;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    public class ImportUBSStock
    {
        /// <summary>
        /// Assigned by Create after the object is built, so a subclass constructor cannot use it.
        /// </summary>
        protected DBSetting myDBSetting;
        protected SqlConnection myConn;

        protected string myDefaultDebtorControlAccNo = "";
        protected string myDefaultCreditorControlAccNo = "";

        protected System.Data.OleDb.OleDbConnection myUBSConn;
        protected DataTable myUBSCustomerTable;
        protected DataTable myUBSSupplierTable;
        protected DataTable myUBSItemTable;
        protected DataTable myUBSPriceHistoryTable;
        /// <summary>
        /// Maps an original account number to the generated one that replaced it; rebuilt on each
        /// Import call.
        /// </summary>
        protected DataTable myAccountMapTable;

        protected SetRecordCountDelegate mySetRecordCountEventHandler;
        protected UpdateProgressDelegate myUpdateProgressEventHandler;
        protected int myErrorCount;
        protected string myErrorFilePath;


        /// <summary>
        /// Only the MSSQL2005 server type gives an instance; any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportUBSStock Create(DBSetting dbSetting)
        {
            ImportUBSStock result = null;
            if (dbSetting.ServerType == DBServerType.MSSQL2005)
            {
                result = new ImportUBSStockSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            return result;
        }

        public int ErrorCount
        {
            get
            {
                return this.myErrorCount;
            }
        }

        public string ErrorFilePath
        {
            get
            {
                return this.myErrorFilePath;
            }
        }

        public SetRecordCountDelegate SetRecordCountEventHandler
        {
            get { return mySetRecordCountEventHandler; }
            set { mySetRecordCountEventHandler = value; }
        }

        public UpdateProgressDelegate UpdateProgressEventHandler
        {
            get { return myUpdateProgressEventHandler; }
            set { myUpdateProgressEventHandler = value; }
        }

        /// <summary>
        /// CaseSensitive makes "a01" and "A01" separate keys, so they are not treated as the same
        /// old number.
        /// </summary>
        private void CreateAccountMapTable()
        {
            myAccountMapTable = new DataTable();
            myAccountMapTable.Columns.Add("OldAccNo", typeof(string));
            myAccountMapTable.Columns.Add("NewAccNo", typeof(string));
            myAccountMapTable.PrimaryKey = new DataColumn[] { myAccountMapTable.Columns["OldAccNo"] };
            myAccountMapTable.CaseSensitive = true;
        }

        /// <summary>
        /// Each block runs only when its option is set, so a disabled table's field keeps whatever
        /// it held before.
        /// </summary>
        private void LoadUBSTables(ImportUBSStockOptions option)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = myUBSConn;
            System.Data.OleDb.OleDbDataAdapter adp = new System.Data.OleDb.OleDbDataAdapter(cmd);

            // Holds every account number already taken in this load. The customer and supplier
            // blocks share it, so a supplier number equal to a customer number counts as a
            // duplicate and is renamed.
            DataTable testTable = new DataTable();
            testTable.Columns.Add("AccNo", typeof(string));
            testTable.PrimaryKey = new DataColumn[] { testTable.Columns["AccNo"] };

            if (option.ImportDebtor)
            {
                cmd.CommandText = "SELECT * FROM ARCUST ORDER BY custno";
                myUBSCustomerTable = new DataTable();
                adp.Fill(myUBSCustomerTable);
                // Encoding conversion runs before the numbers are trimmed and compared.
                ImportUBSAcc.ConvertTable(myUBSCustomerTable, option.DataEncoding);

                foreach (DataRow row in myUBSCustomerTable.Rows)
                {
                    // Trimming first makes "C001 " and "C001" collide; with UseHyphen, "300/A01"
                    // becomes "300-A01".
                    if (option.UseHyphen)
                    {
                        row["custno"] = row["custno"].ToString().Trim().Replace('/', '-');
                    }
                    else
                    {
                        row["custno"] = row["custno"].ToString().Trim();
                    }
                }

                // detect duplicate Account No and change the Account No

                int intRunningNo = 1;
                // The returned rows are the table's own rows, so assigning custno below changes
                // myUBSCustomerTable itself.
                DataRow[] detailRows = myUBSCustomerTable.Select("", "custno");
                for (int idx = 0; idx < detailRows.Length; idx++)
                {
                    // Example: two rows with "3000/A01". The first is kept; the second becomes
                    // "3AAA/001", or "3AAA-001" with UseHyphen.
                    if (testTable.Rows.Find(detailRows[idx]["custno"].ToString()) != null)
                    {
                        string strNewAccNo = "3AAA/" + intRunningNo.ToString("000");
                        if(option.UseHyphen)
                            strNewAccNo = strNewAccNo.Replace('/', '-');
                        // intRunningNo is not advanced after a number is used, but that number is
                        // then in testTable, so the next duplicate skips to 002. The search stops
                        // once the counter reaches 1000.
                        while (intRunningNo < 1000 && (myAccountMapTable.Rows.Find(strNewAccNo) != null || testTable.Rows.Find(strNewAccNo) != null))
                        {
                            intRunningNo++;
                            strNewAccNo = "3AAA/" + intRunningNo.ToString("000");
                            if (option.UseHyphen)
                                strNewAccNo = strNewAccNo.Replace('/', '-');
                        }
                        // This records the old number and its replacement. The map's primary key
                        // is OldAccNo, so only the first replacement of an old number is recorded.
                        if (myAccountMapTable.Rows.Find(detailRows[idx]["custno"].ToString()) == null)
                            myAccountMapTable.Rows.Add(new object[] { detailRows[idx]["custno"].ToString(), strNewAccNo });
                        // Adding the new number keeps it from being handed out again or matched by
                        // a later row.
                        testTable.Rows.Add(new object[] { strNewAccNo });
                        detailRows[idx]["custno"] = strNewAccNo;
                        detailRows[idx].EndEdit();
                    }
                    else
                    {
                        testTable.Rows.Add(new object[] { detailRows[idx]["custno"].ToString() });
                    }

                }

                // Setting the key fails if any custno value still repeats or is null; that failure
                // is reported as the customer-table duplicate error.
                try
                {
                    myUBSCustomerTable.PrimaryKey = new DataColumn[] { myUBSCustomerTable.Columns["custno"] };
                }
                catch
                {
                    throw new AppException(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_ImportAborted_DuplicatedAtCustomerTable));
                }
            }

            if (option.ImportCreditor)
            {
                // Works like the customer block, but generated numbers start with "4AAA" and the
                // search stops at 10000. testTable already holds the customer numbers at this
                // point.
                cmd.CommandText = "SELECT * FROM APVEND ORDER BY custno";
                myUBSSupplierTable = new DataTable();
                adp.Fill(myUBSSupplierTable);
                ImportUBSAcc.ConvertTable(myUBSSupplierTable, option.DataEncoding);

                foreach (DataRow row in myUBSSupplierTable.Rows)
                {
                    if (option.UseHyphen)
                    {
                        row["custno"] = row["custno"].ToString().Trim().Replace('/', '-');
                    }
                    else
                    {
                        row["custno"] = row["custno"].ToString().Trim();
                    }
                }

                // detect duplicate Account No and change the Account No

                int intRunningNo = 1;
                DataRow[] detailRows = myUBSSupplierTable.Select("", "custno");

                for (int idx = 0; idx < detailRows.Length; idx++)
                {
                    if (testTable.Rows.Find(detailRows[idx]["custno"].ToString()) != null)
                    {
                        string strNewAccNo = "4AAA/" + intRunningNo.ToString("000");
                        if (option.UseHyphen)
                            strNewAccNo = strNewAccNo.Replace('/', '-');
                        while (intRunningNo < 10000 && (myAccountMapTable.Rows.Find(strNewAccNo) != null || testTable.Rows.Find(strNewAccNo) != null))
                        {
                            intRunningNo++;
                            strNewAccNo = "4AAA/" + intRunningNo.ToString("000");
                            if (option.UseHyphen)
                                strNewAccNo = strNewAccNo.Replace('/', '-');
                        }
                        if (myAccountMapTable.Rows.Find(detailRows[idx]["custno"].ToString()) == null)
                            myAccountMapTable.Rows.Add(new object[] { detailRows[idx]["custno"].ToString(), strNewAccNo });
                        testTable.Rows.Add(new object[] { strNewAccNo });
                        detailRows[idx]["custno"] = strNewAccNo;
                        detailRows[idx].EndEdit();
                    }
                    else
                    {
                        testTable.Rows.Add(new object[] { detailRows[idx]["custno"].ToString() });
                    }

                }

                try
                {
                    // Fails on any remaining repeated or null custno and is reported as the
                    // supplier-table duplicate error.
                    myUBSSupplierTable.PrimaryKey = new DataColumn[] { myUBSSupplierTable.Columns["custno"] };
                }
                catch
                {
                    throw new AppException(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_ImportAborted_DuplicatedAtSupplierTable));
                }
            }

            if (option.ImportItem)
            {
                // Item numbers are neither trimmed nor checked for duplicates. The numeric columns
                // are selected again as numeric(20,8) ahead of the full column list.
                cmd.CommandText = @"SELECT cast(ucost as numeric(20,8)) ucost, cast(price as numeric(20,8)) price, cast(minimum as numeric(20,8)) minimum, cast(maximum as numeric(20,8)) maximum, cast(reorder as numeric(20,8)) reorder, cast(weight as numeric(20,8)) weight, * FROM ICITEM";
                myUBSItemTable = new DataTable();
                adp.Fill(myUBSItemTable);
                ImportUBSAcc.ConvertTable(myUBSItemTable, option.DataEncoding);
            }
        }

        /// <summary>
        /// Order matters: the map must exist before loading fills it, and the loaded tables and map
        /// must be ready before the import steps run.
        /// </summary>
        public void Import(string ubsDataFolder, ImportUBSStockOptions option)
        {
            string custFile = Path.Combine(ubsDataFolder,"arcust.dbf");
            string vendFile = Path.Combine(ubsDataFolder, "apvend.dbf");
            string itemFile = Path.Combine(ubsDataFolder, "icitem.dbf");
            string tranFile = Path.Combine(ubsDataFolder, "ictran.dbf");

            // All four files must exist even when the options skip some of them; the message names
            // the folder.
            if (!File.Exists(custFile) || !File.Exists(vendFile) || !File.Exists(itemFile) || !File.Exists(tranFile))
            {
                throw new AppException(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_UBSStockDataNotFound, ubsDataFolder));
            }

            string strConn = VisualFoxProHelper.CreateVisualFoxProOleDbConnectionString(ubsDataFolder);
            myUBSConn = new System.Data.OleDb.OleDbConnection(strConn);

            try
            {
                myUBSConn.Open();

                // Built before LoadUBSTables, which reads and fills it while renaming duplicates.
                CreateAccountMapTable();

                LoadUBSTables(option);

                // These steps run while the OLE DB connection is still open. Items go first, then
                // debtors, creditors and past-year price history.
                InitConnection();
                GetDefaultControlAccount();

                if (option.ImportItem)
                {
                    ImportItem(option);
                }

                if (option.ImportDebtor)
                {
                    ImportDebtor(option.UseHyphen);
                }

                if( option.ImportCreditor)
                {
                    ImportCreditor(option.UseHyphen);
                }

                if (option.ImportPastYearPriceHistory)
                {
                    ImportPastYearPriceHistory(option.UseHyphen);
                }

            }
            catch (System.Data.OleDb.OleDbException x)
            {
                // A message containing "VFPOLEDB.1" is shown to the user as an install prompt. The
                // method then returns, which skips the registry update. Any other OLE DB error is
                // rethrown.
                if (x.Message.IndexOf("VFPOLEDB.1") >= 0)
                {
                    AppMessage.ShowErrorMessage(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_InstallOLEDBProviderForVisualFoxPro9, OEM.GetCurrentOEM().ProductName));
                    return;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Runs on success, on the early return and on a rethrow.
                myUBSConn.Close();
                myUBSConn.Dispose();
            }

            // Reached only when the import finished without an exception or the early return.
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            BaseRegistryID x1 = new TelroNex.RegistryID.AccountCodeFormat();
            // The format follows the generated account numbers: four characters, a separator, then
            // three, as in "3AAA-001" or "3AAA/001".
            if (option.UseHyphen)
            {
                x1.NewValue = "AAAA-AAA";
            }
            else
            {
                x1.NewValue = "AAAA/AAA";
            }
            reg.SetValue(x1);

        }

        /// <summary>
        /// The overridable steps below do nothing here; a subclass supplies their work using
        /// myConn, the loaded tables and myAccountMapTable.
        /// </summary>
        protected virtual void InitConnection()
        {
        }
        protected virtual void GetDefaultControlAccount()
        {
        }
        protected virtual void ImportItem(ImportUBSStockOptions option)
        {
        }
        /// <summary>
        /// The debtor and creditor steps get only the hyphen flag, which matches how the account
        /// numbers were rewritten during loading.
        /// </summary>
        protected virtual void ImportDebtor(bool useHyphen)
        {
        }
        protected virtual void ImportCreditor(bool useHyphen)
        {
        }
        protected virtual void ImportPastYearPriceHistory(bool useHyphen)
        {
        }
    }

}
