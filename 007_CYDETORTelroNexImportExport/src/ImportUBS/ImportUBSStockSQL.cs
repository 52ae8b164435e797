/*
 * Imports stock items, debtors, creditors and past-year price history from UBS data into a SQL
 * Server database, overriding the steps of the ImportUBSStock base class. Items and their UOM rows
 * are built in DataTables filled from the target tables and written back one row at a time through
 * command-builder adapters. Debtors and creditors are saved through their data-access entities,
 * and history lines are streamed from an OLE DB reader over the UBS ICTRAN table. Lookup codes
 * such as groups, types, areas, agents, currencies and terms are created on demand by
 * check-then-insert helpers. The helpers and imports issue commands on myConn, so InitConnection
 * must run before them; GetDefaultControlAccount fills the fallback control accounts that
 * ImportDebtor and ImportCreditor read.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using System.IO;
using System.Windows.Forms;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// SQL Server version of the UBS stock import. It reads its source rows from members held by
    /// the base class (myUBSItemTable, myUBSCustomerTable, myUBSSupplierTable, myUBSConn) and
    /// reports progress through the base class's event handler fields.
    /// </summary>
    public class ImportUBSStockSQL : ImportUBSStock
    {
        /// <summary>
        /// Opens a SqlConnection built from the database setting's connection string and leaves it
        /// open in myConn. Every SqlCommand and SqlDataAdapter below is bound to this connection.
        /// </summary>
        protected override void InitConnection()
        {
            myConn = new SqlConnection(myDBSetting.ConnectionString);
            myConn.Open();
        }

        /// <summary>
        /// Reads the GL accounts flagged with the special types 'SDC' and 'SCC' into the default
        /// debtor and creditor control account fields. A query that returns null or DBNull leaves
        /// its field at its previous value. If several accounts carry the same flag, ExecuteScalar
        /// returns the first column of the first row the server sends.
        /// </summary>
        protected override void GetDefaultControlAccount()
        {
            object obj = myDBSetting.ExecuteScalar("SELECT AccNo FROM GLMAST WHERE SpecialAccType='SDC'");
            if (obj != null && obj != DBNull.Value)
            {
                myDefaultDebtorControlAccNo = obj.ToString();
            }
            obj = myDBSetting.ExecuteScalar("SELECT AccNo FROM GLMAST WHERE SpecialAccType='SCC'");
            if (obj != null && obj != DBNull.Value)
            {
                myDefaultCreditorControlAccNo = obj.ToString();
            }
        }

        private void AddItemGroup(string itemGroup)
        {
            SqlCommand cmdCheck = new SqlCommand("SELECT COUNT(*) FROM ItemGroup WHERE ItemGroup=@ItemGroup", myConn);
            cmdCheck.Parameters.AddWithValue("@ItemGroup", itemGroup);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO ItemGroup (ItemGroup, LastUpdate) VALUES (@ItemGroup, 0)";
                cmdCheck.ExecuteNonQuery();
            }
        }

        private void AddItemType(string itemType)
        {
            SqlCommand cmdCheck = new SqlCommand("SELECT COUNT(*) FROM ItemType WHERE ItemType=@ItemType", myConn);
            cmdCheck.Parameters.AddWithValue("@ItemType", itemType);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO ItemType (ItemType, LastUpdate) VALUES (@ItemType, 0)";
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates one Item row for each new UBS item code and one ItemUOM row for each new (code,
        /// unit) pair. Target rows are loaded first with their primary keys, so Rows.Find catches
        /// duplicates from the database and from rows added earlier in this loop. Each new row is
        /// saved right after it is built, so a failure midway leaves the rows saved before it in
        /// the database.
        /// </summary>
        protected override void ImportItem(ImportUBSStockOptions option)
        {
            DataTable tblItem = new DataTable();
            SqlCommand cmdGenericQuery = new SqlCommand("SELECT * FROM Item", myConn);
            SqlDataAdapter adGenericQuery = new SqlDataAdapter(cmdGenericQuery);
            // AddWithKey makes Fill load the primary key and column lengths as well. The Rows.Find
            // calls on tblItem, tblItemUOM and tblDebtor depend on these keys, and this setting
            // holds for all three fills.
            adGenericQuery.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adGenericQuery.Fill(tblItem);

            DataTable tblItemUOM = new DataTable();
            cmdGenericQuery.CommandText = "SELECT * FROM ItemUOM";
            adGenericQuery.Fill(tblItemUOM);

            // Despite its name, this table is filled from CREDITOR. It is only used to turn a UBS
            // supplier code into a company name for UDF_SuppName.
            DataTable tblDebtor = new DataTable();
            cmdGenericQuery.CommandText = "SELECT * FROM CREDITOR";
            adGenericQuery.Fill(tblDebtor);

            // Saving goes through separate adapters. A SqlCommandBuilder derives the INSERT
            // command from each adapter's own SELECT, so adItem.Update and adItemUOM.Update can
            // push new rows while the generic adapter's text keeps changing.
            SqlDataAdapter adItem = new SqlDataAdapter(new SqlCommand("SELECT * FROM Item", myConn));
            SqlCommandBuilder cbItem = new SqlCommandBuilder(adItem);
            SqlDataAdapter adItemUOM = new SqlDataAdapter(new SqlCommand("SELECT * FROM ItemUOM", myConn));
            SqlCommandBuilder cbItemUOM = new SqlCommandBuilder(adItemUOM);

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSItemTable.Rows.Count);
            }
            int num = 1;
            // These lengths come from the schema that AddWithKey loaded. They cap the UBS unit and
            // barcode so the values fit the columns; for example, with a UOM length of 8,
            // "CARTON-BOX" would be stored as "CARTON-B".
            int itemUOMUOMMaxLength = tblItemUOM.Columns["UOM"].MaxLength;
            int itemUOMBarCodeMaxLength = tblItemUOM.Columns["BarCode"].MaxLength;
            DataRow[] specialMatchedCols = option.SpecialMatchedItemCols;

            // registry.IncOne(registryID) hands out one DocKey for each new item. decimalSetting
            // supplies the rounding used for cost, price, quantity and weight.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey();
            TelroNex.Settings.DecimalSetting decimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);

            foreach (DataRow rwUBSItem in myUBSItemTable.Rows)
            {
                // itemno and unit are trimmed. An empty item code skips both the Item step and the
                // UOM step, but the progress counter still advances.
                string itemCode = rwUBSItem["itemno"].ToString().Trim();
                string uom = rwUBSItem["unit"].ToString().Trim();
                if (uom.Length > itemUOMUOMMaxLength)
                {
                    uom = uom.Substring(0, itemUOMUOMMaxLength);
                }

                // num is post-incremented, so the handler receives 1, 2, 3 and so on for every UBS
                // row, imported or not. This matches the total passed to
                // mySetRecordCountEventHandler.
                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localization.Localizer.GetString(ImportExportStringId.ShowMessage_ImportItem, itemCode), num++);
                }

                // An Item is created only if its code is not yet in tblItem, which includes rows
                // added earlier in this run. A code that appears twice in UBS, for example with
                // two units, gives one Item; the second row then only adds a UOM below.
                if (itemCode.Length > 0 && tblItem.Rows.Find(itemCode) == null)
                {
                    DataRow rwItem = tblItem.NewRow();
                    rwItem["ItemCode"] = itemCode;
                    rwItem["DocKey"] = registry.IncOne(registryID);
                    rwItem["Description"] = rwUBSItem["desp"].ToString().Trim();
                    rwItem["Desc2"] = rwUBSItem["despa"].ToString().Trim();
                    // Fixed defaults for every new item: stock-controlled, no serial or batch
                    // numbers, zero duty, CostingMethod stored as 2, active, not discontinued,
                    // with back-order control.
                    rwItem["StockControl"] = "T";
                    rwItem["HasSerialNo"] = "F";
                    rwItem["HasBatchNo"] = "F";
                    rwItem["DutyRate"] = 0;
                    rwItem["CostingMethod"] = 2;
                    // Group and type codes are added to their lookup tables before the item refers
                    // to them. An empty code leaves the matching column unset.
                    string itemGroup = rwUBSItem["group"].ToString().Trim();
                    if (itemGroup.Length > 0)
                    {
                        AddItemGroup(itemGroup);
                        rwItem["ItemGroup"] = itemGroup;
                    }
                    string itemType = rwUBSItem["category"].ToString().Trim();
                    if (itemType.Length > 0)
                    {
                        AddItemType(itemType);
                        rwItem["ItemType"] = itemType;
                    }
                    // The one UBS unit becomes the sales, purchase, report and base UOM. The
                    // ItemUOM row added below uses the same trimmed value with rate 1.
                    rwItem["SalesUOM"] = uom;
                    rwItem["PurchaseUOM"] = uom;
                    rwItem["ReportUOM"] = uom;
                    rwItem["BaseUOM"] = uom;
                    rwItem["LastModified"] = System.DateTime.Now;
                    rwItem["LastModifiedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    rwItem["CreatedTimestamp"] = System.DateTime.Now;
                    rwItem["CreatedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    rwItem["IsActive"] = "T";
                    rwItem["Discontinued"] = "F";
                    rwItem["BackOrderControl"] = "T";
                    rwItem["LastUpdate"] = 0;
                    // Optional columns are written only when the target schema has them, so the
                    // same code runs against databases with or without these fields.
                    if (rwItem.Table.Columns.Contains("HasPromoter"))
                    {
                        rwItem["HasPromoter"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    // Supplier handling: with UseHyphen, "/" becomes "-", so "4000/A01" turns into
                    // "4000-A01". If a creditor with that AccNo exists, both its code and its name
                    // are stored. Otherwise the code goes into UDF_SuppName and UDF_SuppCode stays
                    // unset.
                    if (tblItem.Columns.Contains("UDF_SuppCode") && tblItem.Columns.Contains("UDF_SuppName"))
                    {
                        string suppCode = rwUBSItem["supp"].ToString().Trim();
                        if (suppCode.Length > 0)
                        {
                            if (option.UseHyphen)
                            {
                                suppCode = suppCode.Replace("/", "-");
                            }
                            DataRow rwDebtor = tblDebtor.Rows.Find(suppCode);
                            if (rwDebtor != null)
                            {
                                rwItem["UDF_SuppCode"] = suppCode;
                                rwItem["UDF_SuppName"] = rwDebtor["CompanyName"].ToString();
                            }
                            else
                            {
                                rwItem["UDF_SuppName"] = suppCode;
                            }
                        }
                    }
                    if (tblItem.Columns.Contains("UDF_Packing"))
                    {
                        rwItem["UDF_Packing"] = rwUBSItem["Packing"].ToString().Trim();
                    }
                    // Mapped extra columns are applied last, so a mapping can overwrite any
                    // default set above.
                    AssignSpecialItemColumns(specialMatchedCols, rwItem, rwUBSItem);
                    tblItem.Rows.Add(rwItem);
                    // Update runs after every Add, so the item is inserted at once. Its row state
                    // then becomes Unchanged, so later Update calls do not insert it again.
                    adItem.Update(tblItem);
                }

                // This step runs for new and already-existing items alike. A UOM row is added when
                // the item exists and its (ItemCode, UOM) key is not yet in tblItemUOM, so a UBS
                // row for an item already in the database can still add a new unit.
                if (itemCode.Length > 0 && tblItem.Rows.Find(itemCode) != null && tblItemUOM.Rows.Find(new object[] { itemCode, uom }) == null)
                {
                    DataRow rwItemUOM = tblItemUOM.NewRow();
                    rwItemUOM["ItemCode"] = itemCode;
                    rwItemUOM["UOM"] = uom;
                    rwItemUOM["Rate"] = 1;
                    string barCode = rwUBSItem["aitemno"].ToString().Trim();
                    // A barcode longer than the column's MaxLength is cut to its first 30
                    // characters. An empty barcode leaves BarCode unset.
                    if (barCode.Length > itemUOMBarCodeMaxLength)
                    {
                        barCode = barCode.Substring(0, 30);
                    }
                    if (barCode.Length > 0)
                    {
                        rwItemUOM["BarCode"] = barCode;
                    }
                    rwItemUOM["Shelf"] = rwUBSItem["shelf"].ToString().Trim();
                    // Cost, price and quantity limits pass through the database's decimal
                    // settings, so the stored precision follows the application's rounding rules.
                    rwItemUOM["Cost"] = decimalSetting.RoundCost(rwUBSItem["ucost"]);
                    rwItemUOM["Price"] = decimalSetting.RoundSalesPrice(rwUBSItem["price"]);
                    rwItemUOM["MinQty"] = decimalSetting.RoundQuantity(rwUBSItem["minimum"]);
                    rwItemUOM["MaxQty"] = decimalSetting.RoundQuantity(rwUBSItem["maximum"]);
                    rwItemUOM["ReOLevel"] = decimalSetting.RoundQuantity(rwUBSItem["reorder"]);
                    // Weight is read only when the UBS item table has a weight column.
                    if (rwUBSItem.Table.Columns.Contains("weight"))
                    {
                        rwItemUOM["Weight"] = decimalSetting.RoundWeight(rwUBSItem["weight"]);
                    }
                    // The balance starts at zero; no stock quantities are imported here.
                    rwItemUOM["BalQty"] = 0;
                    rwItemUOM["LastUpdate"] = 0;
                    AssignSpecialItemColumns(specialMatchedCols, rwItemUOM, rwUBSItem);
                    tblItemUOM.Rows.Add(rwItemUOM);
                    adItemUOM.Update(tblItemUOM);
                }
            }
        }

        /// <summary>
        /// Appends a message to a log file in the "Import UBS Data Log" folder under the TelroNex
        /// folder, creating the folder if it is missing. It stores the file path in myErrorFilePath
        /// and increments myErrorCount. The name comes from DateTime.Today, which has no time part,
        /// so the hour, minute and second fields are always "00" and one day's messages share one
        /// file.
        /// </summary>
        private void WriteErrorLog(string errorMsg)
        {
            string errLogFolder = Path.Combine(Application.MyTelroNexFolder, "Import UBS Data Log");
            if (!Directory.Exists(errLogFolder))
            {
                Directory.CreateDirectory(errLogFolder);
            }
            string errLogFile = DateTime.Today.ToString("yyyy-MM-dd-HH-mm-ss") + ".log";
            myErrorFilePath = Path.Combine(errLogFolder, errLogFile);

            using (FileStream fs = new FileStream(myErrorFilePath, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter mytext = new StreamWriter(fs))
                {
                    // Append mode already opens the file at its end, and the seek keeps the write
                    // there.
                    mytext.BaseStream.Seek(0, SeekOrigin.End);
                    mytext.Write(errorMsg);
                    mytext.Flush();
                    mytext.Close();
                }
            }
            myErrorCount++;
        }

        /// <summary>
        /// Each mapping row names a target column under TelroNex and a source column under UBS.
        /// Targets that are missing from the table, and types other than those listed, are ignored.
        /// </summary>
        private void AssignSpecialItemColumns(DataRow[] rwSpecialMatchedCols, DataRow ACRow, DataRow UBSRow)
        {
            // A null mapping array means there are no extra columns to copy, and the row is left
            // as built.
            if (rwSpecialMatchedCols == null)
                return;

            foreach (DataRow rwMatched in rwSpecialMatchedCols)
            {
                if (ACRow.Table.Columns.Contains(rwMatched["TelroNex"].ToString()))
                {
                    // The switch uses the CLR type name of the target column. Numeric and date
                    // targets go through System.Convert. On failure the error is logged with
                    // WriteErrorLog and the target is left as it was, so one bad value does not
                    // stop the import.
                    switch (ACRow.Table.Columns[rwMatched["TelroNex"].ToString()].DataType.ToString())
                    {
                        case "System.String":
                            // These three target columns hold rich text, so the plain UBS text is
                            // wrapped by Rtf.ToArialRichText before it is assigned.
                            if (rwMatched["TelroNex"].ToString() == "FurtherDescription" || rwMatched["TelroNex"].ToString() == "Note" || rwMatched["TelroNex"].ToString() == "ExternalLink")
                            {
                                ACRow[rwMatched["TelroNex"].ToString()] = CYDETOR.Misc.Rtf.ToArialRichText(UBSRow[rwMatched["UBS"].ToString()].ToString());
                            }
                            else
                            {
                                ACRow[rwMatched["TelroNex"].ToString()] = UBSRow[rwMatched["UBS"].ToString()].ToString();
                            }
                            break;
                        case "System.Int64":
                            try
                            {
                                // Convert.ToInt64 throws InvalidCastException for DBNull and
                                // FormatException for text that is not numeric. Both are caught
                                // and logged.
                                ACRow[rwMatched["TelroNex"].ToString()] = System.Convert.ToInt64(UBSRow[rwMatched["UBS"].ToString()]);
                            }
                            catch (Exception ex)
                            {
                                WriteErrorLog("Error Fail UBS's column [" + rwMatched["UBS"].ToString() + "] to Int64.\r\nDetails: " + ex.Message);
                            }
                            break;
                        case "System.Decimal":
                            try
                            {
                                ACRow[rwMatched["TelroNex"].ToString()] = System.Convert.ToDecimal(UBSRow[rwMatched["UBS"].ToString()]);
                            }
                            catch (Exception ex)
                            {
                                WriteErrorLog("Error Fail UBS's column [" + rwMatched["UBS"].ToString() + "] to Decimal.\r\nDetails: " + ex.Message);
                            }
                            break;
                        case "System.Byte":
                            try
                            {
                                // A value outside 0–255 raises OverflowException. For example, 300
                                // is logged and the column keeps its previous value.
                                ACRow[rwMatched["TelroNex"].ToString()] = System.Convert.ToByte(UBSRow[rwMatched["UBS"].ToString()]);
                            }
                            catch (Exception ex)
                            {
                                WriteErrorLog("Error Fail UBS's column [" + rwMatched["UBS"].ToString() + "] to Byte.\r\nDetails: " + ex.Message);
                            }
                            break;
                        case "System.DateTime":
                            try
                            {
                                ACRow[rwMatched["TelroNex"].ToString()] = System.Convert.ToDateTime(UBSRow[rwMatched["UBS"].ToString()]);
                            }
                            catch (Exception ex)
                            {
                                WriteErrorLog("Error Fail UBS's column [" + rwMatched["UBS"].ToString() + "] to DateTime.\r\nDetails: " + ex.Message);
                            }
                            break;
                        case "System.Int32":
                            try
                            {
                                ACRow[rwMatched["TelroNex"].ToString()] = System.Convert.ToInt32(UBSRow[rwMatched["UBS"].ToString()]);
                            }
                            catch (Exception ex)
                            {
                                WriteErrorLog("Error Fail UBS's column [" + rwMatched["UBS"].ToString() + "] to Int32.\r\nDetails: " + ex.Message);
                            }
                            break;
                    }
                }
            }
        }

        private void AddArea(string areaCode)
        {
            SqlCommand cmdCheck = null;
            cmdCheck = new SqlCommand("SELECT COUNT(*) FROM AREA WHERE AreaCode=@AreaCode", myConn);
            cmdCheck.Parameters.AddWithValue("@AreaCode", areaCode);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO AREA (AreaCode, Description, LastUpdate) VALUES (@AreaCode, @Description, 0)";
                cmdCheck.Parameters.AddWithValue("@Description", areaCode);
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same check-then-insert for SalesAgent. A new agent is inserted active ('T'), with its
        /// code as the description.
        /// </summary>
        private void AddSalesAgent(string agent)
        {
            SqlCommand cmdCheck = null;
            cmdCheck = new SqlCommand("SELECT COUNT(*) FROM SalesAgent WHERE SalesAgent=@Agent", myConn);
            cmdCheck.Parameters.AddWithValue("@Agent", agent);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO SalesAgent (SalesAgent, Description, IsActive, LastUpdate) VALUES (@Agent, @Description, 'T', 0)";
                cmdCheck.Parameters.AddWithValue("@Description", agent);
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same as AddSalesAgent, for the PurchaseAgent table.
        /// </summary>
        private void AddPurchaseAgent(string agent)
        {
            SqlCommand cmdCheck = null;
            cmdCheck = new SqlCommand("SELECT COUNT(*) FROM PurchaseAgent WHERE PurchaseAgent=@Agent", myConn);
            cmdCheck.Parameters.AddWithValue("@Agent", agent);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO PurchaseAgent (PurchaseAgent, Description, IsActive, LastUpdate) VALUES (@Agent, @Description, 'T', 0)";
                cmdCheck.Parameters.AddWithValue("@Description", agent);
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A new currency code is inserted with both bank rates set to 2, as written here. No other
        /// currency columns are set.
        /// </summary>
        private void AddCurrency(string currCode)
        {
            SqlCommand cmdCheck = null;
            cmdCheck = new SqlCommand("SELECT COUNT(*) FROM CURRENCY WHERE CurrencyCode=@CurrencyCode", myConn);
            cmdCheck.Parameters.AddWithValue("@CurrencyCode", currCode);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO CURRENCY (CurrencyCode, BankBuyRate, BankSellRate, LastUpdate) VALUES (@CurrencyCode, 2, 2, 0)";
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// TERMS rows are keyed by DisplayTerm. The Terms text is passed in by the caller and is
        /// stored only when the display term is first seen.
        /// </summary>
        private void AddDisplayTerm(string displayterm, string terms)
        {
            SqlCommand cmdCheck = null;
            cmdCheck = new SqlCommand("SELECT COUNT(*) FROM TERMS WHERE DisplayTerm=@DisplayTerm", myConn);
            cmdCheck.Parameters.AddWithValue("@DisplayTerm", displayterm);
            if (CYDETOR.Data.Convert.ToInt32(cmdCheck.ExecuteScalar()) == 0)
            {
                cmdCheck.CommandText = "INSERT INTO TERMS (DisplayTerm, Terms, LastUpdate) VALUES (@DisplayTerm, @Terms, 0)";
                cmdCheck.Parameters.AddWithValue("@Terms", terms);
                cmdCheck.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// For each UBS customer whose account number has at least four characters and is not in
        /// GLMAST, chooses a control account, builds a DebtorEntity and saves it. Control accounts
        /// are looked up in an in-memory copy of the 'CA' GL accounts. Accounts flagged 'SDC' along
        /// the way are written back only by the GLMAST update after the loop, so an exception
        /// midway keeps the debtors already saved but drops those flag changes.
        /// </summary>
        protected override void ImportDebtor(bool useHyphen)
        {
            DataTable tblGLMAST = new DataTable();
            // Only 'CA' accounts are loaded, keyed by AccNo through AddWithKey. The
            // control-account lookups below can therefore only match accounts of that type.
            SqlCommand cmdGenericQuery = new SqlCommand("SELECT * FROM GLMAST WHERE AccType='CA'", myConn);
            SqlDataAdapter adGenericQuery = new SqlDataAdapter(cmdGenericQuery);
            adGenericQuery.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adGenericQuery.Fill(tblGLMAST);

            Common.DisplayTerm displayTerm = Common.DisplayTerm.Create(myDBSetting);
            ARAP.Debtor.DebtorDataAccess debtorSchema = ARAP.Debtor.DebtorDataAccess.Create(myDBSetting);

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSCustomerTable.Rows.Count);
            }
            int num = 1;

            foreach (DataRow rwUBSDebtor in myUBSCustomerTable.Rows)
            {
                string accNo = rwUBSDebtor["custno"].ToString();

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localization.Localizer.GetString(ImportExportStringId.ShowMessage_ImportDebtor, accNo), num++);
                }

                // The prefix-based control-account search needs Substring(0, 4), so shorter
                // account numbers are skipped.
                if (accNo.Length >= 4)
                {
                    // The fill command is reused for the existence check. Its parameters are
                    // cleared on each pass so that only the current @AccNo is bound, and a row
                    // whose AccNo is already in GLMAST is skipped.
                    cmdGenericQuery.CommandText = "SELECT COUNT(*) FROM GLMAST WHERE AccNo=@AccNo";
                    cmdGenericQuery.Parameters.Clear();
                    cmdGenericQuery.Parameters.AddWithValue("@AccNo", accNo);
                    if (CYDETOR.Data.Convert.ToInt32(cmdGenericQuery.ExecuteScalar()) <= 0)
                    {
                        // Worked example for "3001/A02": first try "3001/000" ("3001-000" with
                        // useHyphen). If that is not found, try the first two characters plus
                        // "00/000", which gives "3000/000". If that also fails, use
                        // myDefaultDebtorControlAccNo. An account that is found but not yet
                        // flagged 'SDC' gets the flag in tblGLMAST.
                        string defaultControlAccNo = accNo.Substring(0, 4) + "/000";
                        if (useHyphen)
                        {
                            defaultControlAccNo = defaultControlAccNo.Replace('/', '-');
                        }
                        DataRow rwGLMast = tblGLMAST.Rows.Find(defaultControlAccNo);
                        if (rwGLMast != null)
                        {
                            if (rwGLMast["SpecialAccType"].ToString() != "SDC")
                            {
                                rwGLMast["SpecialAccType"] = "SDC";
                            }
                        }
                        else
                        {
                            defaultControlAccNo = accNo.Substring(0, 2) + "00/000";
                            if (useHyphen)
                            {
                                defaultControlAccNo = defaultControlAccNo.Replace('/', '-');
                            }
                            rwGLMast = tblGLMAST.Rows.Find(defaultControlAccNo);
                            if (rwGLMast != null)
                            {
                                if (rwGLMast["SpecialAccType"].ToString() != "SDC")
                                {
                                    rwGLMast["SpecialAccType"] = "SDC";
                                }
                            }
                            else
                            {
                                defaultControlAccNo = myDefaultDebtorControlAccNo;
                            }
                        }
                        // An empty control account aborts the whole import with an AppException
                        // that carries a localized message.
                        if (defaultControlAccNo.Length == 0)
                        {
                            throw new AppException(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDebtorControlAcc));
                        }

                        ARAP.Debtor.DebtorEntity debtor = debtorSchema.NewDebtor();
                        debtor.AccNo = accNo;
                        debtor.ControlAccount = defaultControlAccNo;
                        string companyName = rwUBSDebtor["name"].ToString().Trim();
                        // A blank UBS name is stored as "#EMPTY#", so every debtor gets a
                        // non-empty company name.
                        if (companyName.Length == 0)
                        {
                            debtor.CompanyName = "#EMPTY#";
                        }
                        else
                        {
                            debtor.CompanyName = companyName;
                        }
                        debtor.Desc2 = rwUBSDebtor["name2"].ToString().Trim();
                        debtor.Address1 = rwUBSDebtor["add1"].ToString().Trim();
                        debtor.Address2 = rwUBSDebtor["add2"].ToString().Trim();
                        debtor.Address3 = rwUBSDebtor["add3"].ToString().Trim();
                        debtor.Address4 = rwUBSDebtor["add4"].ToString().Trim();
                        debtor.Attention = rwUBSDebtor["attn"].ToString().Trim();
                        debtor.DeliverAddr1 = rwUBSDebtor["daddr1"].ToString().Trim();
                        debtor.DeliverAddr2 = rwUBSDebtor["daddr2"].ToString().Trim();
                        debtor.DeliverAddr3 = rwUBSDebtor["daddr3"].ToString().Trim();
                        debtor.DeliverAddr4 = rwUBSDebtor["daddr4"].ToString().Trim();
                        debtor.ContactInfo = rwUBSDebtor["contact"].ToString().Trim();
                        debtor.Phone1 = rwUBSDebtor["phone"].ToString().Trim();
                        debtor.Phone2 = rwUBSDebtor["phonea"].ToString().Trim();
                        debtor.Fax1 = rwUBSDebtor["fax"].ToString().Trim();
                        // e_mail and web_site are optional UBS columns. When a column is missing,
                        // the field keeps the value NewDebtor gave it.
                        if (rwUBSDebtor.Table.Columns.Contains("e_mail"))
                        {
                            debtor.EmailAddress = rwUBSDebtor["e_mail"].ToString().Trim();
                        }
                        if (rwUBSDebtor.Table.Columns.Contains("web_site"))
                        {
                            debtor.WebURL = rwUBSDebtor["web_site"].ToString().Trim();
                        }
                        // Area and agent codes are created in their lookup tables before the
                        // debtor refers to them.
                        string area = rwUBSDebtor["area"].ToString().Trim();
                        if (area.Length > 0)
                        {
                            AddArea(area);
                            debtor.AreaCode = area;
                        }
                        string agent = rwUBSDebtor["agent"].ToString().Trim();
                        if (agent.Length > 0)
                        {
                            AddSalesAgent(agent);
                            debtor.SalesAgent = agent;
                        }
                        debtor.NatureOfBusiness = rwUBSDebtor["business"].ToString().Trim();
                        // The UBS term text is kept as the display term. CreditTerm parses it, and
                        // its ToString value becomes TERMS.Terms when that display term is first
                        // added.
                        string term = rwUBSDebtor["term"].ToString().Trim();
                        if (term.Length > 0)
                        {
                            Document.CreditTerm creditTerm = new Document.CreditTerm(term);
                            AddDisplayTerm(term, creditTerm.ToString());
                            debtor.DisplayTerm = term;
                        }
                        debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rwUBSDebtor["crlimit"]);
                        string currency = rwUBSDebtor["currcode"].ToString().Trim();
                        // A blank currency falls back to the local currency from the general
                        // settings. Any other code is added to CURRENCY if it is new.
                        if (currency.Length == 0)
                        {
                            debtor.CurrencyCode = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                        }
                        else
                        {
                            AddCurrency(currency);
                            debtor.CurrencyCode = currency;
                        }

                        // Each debtor is saved at once, stamped with the login user's ID.
                        debtorSchema.SaveDebtor(debtor, TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    }
                }
            }

            // The command builder derives its commands from "SELECT * FROM GLMAST". Update sends
            // only the rows changed in tblGLMAST, which are the accounts newly flagged 'SDC'.
            SqlDataAdapter adGLMAST = new SqlDataAdapter(new SqlCommand("SELECT * FROM GLMAST", myConn));
            SqlCommandBuilder cbGLMAST = new SqlCommandBuilder(adGLMAST);
            adGLMAST.Update(tblGLMAST);
        }

        /// <summary>
        /// Mirrors ImportDebtor for UBS suppliers. It uses 'CL' accounts instead, flags them 'SCC',
        /// falls back to myDefaultCreditorControlAccNo, uses purchase agents and saves through
        /// CreditorDataAccess. No delivery-address fields are set for creditors.
        /// </summary>
        protected override void ImportCreditor(bool useHyphen)
        {
            DataTable tblGLMAST = new DataTable();
            SqlCommand cmdGenericQuery = new SqlCommand("SELECT * FROM GLMAST WHERE AccType='CL'", myConn);
            SqlDataAdapter adGenericQuery = new SqlDataAdapter(cmdGenericQuery);
            adGenericQuery.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            adGenericQuery.Fill(tblGLMAST);

            Common.DisplayTerm displayTerm = Common.DisplayTerm.Create(myDBSetting);
            TelroNex.ARAP.Creditor.CreditorDataAccess creditorSchema = TelroNex.ARAP.Creditor.CreditorDataAccess.Create(myDBSetting);

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(myUBSSupplierTable.Rows.Count);
            }
            int num = 1;

            foreach (DataRow rwUBSCreditor in myUBSSupplierTable.Rows)
            {
                // Supplier rows read their account number from the custno column as well.
                string accNo = rwUBSCreditor["custno"].ToString();

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localization.Localizer.GetString(ImportExportStringId.ShowMessage_ImportCreditor, accNo), num++);
                }

                if (accNo.Length >= 4)
                {
                    cmdGenericQuery.CommandText = "SELECT COUNT(*) FROM GLMAST WHERE AccNo=@AccNo";
                    cmdGenericQuery.Parameters.Clear();
                    cmdGenericQuery.Parameters.AddWithValue("@AccNo", accNo);
                    if (CYDETOR.Data.Convert.ToInt32(cmdGenericQuery.ExecuteScalar()) <= 0)
                    {
                        // Example for "4002/B10": try "4002/000", then "4000/000", then the
                        // default creditor control account, swapping "/" for "-" when useHyphen is
                        // set.
                        string defaultControlAccNo = accNo.Substring(0, 4) + "/000";
                        if (useHyphen)
                        {
                            defaultControlAccNo = defaultControlAccNo.Replace('/', '-');
                        }
                        DataRow rwGLMast = tblGLMAST.Rows.Find(defaultControlAccNo);
                        if (rwGLMast != null)
                        {
                            if (rwGLMast["SpecialAccType"].ToString() != "SCC")
                            {
                                rwGLMast["SpecialAccType"] = "SCC";
                            }
                        }
                        else
                        {
                            defaultControlAccNo = accNo.Substring(0, 2) + "00/000";
                            if (useHyphen)
                            {
                                defaultControlAccNo = defaultControlAccNo.Replace('/', '-');
                            }
                            rwGLMast = tblGLMAST.Rows.Find(defaultControlAccNo);
                            if (rwGLMast != null)
                            {
                                if (rwGLMast["SpecialAccType"].ToString() != "SCC")
                                {
                                    rwGLMast["SpecialAccType"] = "SCC";
                                }
                            }
                            else
                            {
                                defaultControlAccNo = myDefaultCreditorControlAccNo;
                            }
                        }
                        if (defaultControlAccNo.Length == 0)
                        {
                            throw new AppException(Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindCreditorControlAcc));
                        }

                        TelroNex.ARAP.Creditor.CreditorEntity creditor = creditorSchema.NewCreditor();
                        creditor.AccNo = accNo;
                        creditor.ControlAccount = defaultControlAccNo;
                        string companyName = rwUBSCreditor["name"].ToString().Trim();
                        if (companyName.Length == 0)
                        {
                            creditor.CompanyName = "#EMPTY#";
                        }
                        else
                        {
                            creditor.CompanyName = companyName;
                        }
                        creditor.Desc2 = rwUBSCreditor["name2"].ToString().Trim();
                        creditor.Address1 = rwUBSCreditor["add1"].ToString().Trim();
                        creditor.Address2 = rwUBSCreditor["add2"].ToString().Trim();
                        creditor.Address3 = rwUBSCreditor["add3"].ToString().Trim();
                        creditor.Address4 = rwUBSCreditor["add4"].ToString().Trim();
                        creditor.Attention = rwUBSCreditor["attn"].ToString().Trim();
                        creditor.ContactInfo = rwUBSCreditor["contact"].ToString().Trim();
                        creditor.Phone1 = rwUBSCreditor["phone"].ToString().Trim();
                        creditor.Phone2 = rwUBSCreditor["phonea"].ToString().Trim();
                        creditor.Fax1 = rwUBSCreditor["fax"].ToString().Trim();
                        if (rwUBSCreditor.Table.Columns.Contains("e_mail"))
                        {
                            creditor.EmailAddress = rwUBSCreditor["e_mail"].ToString().Trim();
                        }
                        if (rwUBSCreditor.Table.Columns.Contains("web_site"))
                        {
                            creditor.WebURL = rwUBSCreditor["web_site"].ToString().Trim();
                        }
                        string area = rwUBSCreditor["area"].ToString().Trim();
                        if (area.Length > 0)
                        {
                            AddArea(area);
                            creditor.AreaCode = area;
                        }
                        string agent = rwUBSCreditor["agent"].ToString().Trim();
                        if (agent.Length > 0)
                        {
                            AddPurchaseAgent(agent);
                            creditor.PurchaseAgent = agent;
                        }
                        creditor.NatureOfBusiness = rwUBSCreditor["business"].ToString().Trim();
                        string term = rwUBSCreditor["term"].ToString().Trim();
                        if (term.Length > 0)
                        {
                            Document.CreditTerm creditTerm = new Document.CreditTerm(term);
                            AddDisplayTerm(term, creditTerm.ToString());
                            creditor.DisplayTerm = term;
                        }
                        creditor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(rwUBSCreditor["crlimit"]);
                        string currency = rwUBSCreditor["currcode"].ToString().Trim();
                        if (currency.Length == 0)
                        {
                            creditor.CurrencyCode = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                        }
                        else
                        {
                            AddCurrency(currency);
                            creditor.CurrencyCode = currency;
                        }

                        creditorSchema.SaveCreditor(creditor, TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    }
                }
            }

            // Writes back the 'CL' accounts newly flagged 'SCC' during the loop.
            SqlDataAdapter adGLMAST = new SqlDataAdapter(new SqlCommand("SELECT * FROM GLMAST", myConn));
            SqlCommandBuilder cbGLMAST = new SqlCommandBuilder(adGLMAST);
            adGLMAST.Update(tblGLMAST);
        }

        /// <summary>
        /// Copies UBS ICTRAN lines dated before the fiscal year's actual data start date into
        /// IPHIST. Lines arrive ordered by type, refno and trancode, so each document's lines come
        /// together. When a new (type, refno) starts, the previous document's buffered rows are
        /// written and the buffer is cleared; a pair already in IPHIST is skipped entirely. Lines
        /// are dropped for short accounts, types not listed, unknown items, or accounts that are
        /// not a known debtor (sales types) or creditor (RC/PR).
        /// </summary>
        protected override void ImportPastYearPriceHistory(bool useHyphen)
        {
            DataTable tblDebtor = new DataTable();
            SqlCommand cmdGenericQuery = new SqlCommand("SELECT AccNo, CurrencyCode, SalesAgent FROM DEBTOR", myConn);
            SqlDataAdapter adGenericQuery = new SqlDataAdapter(cmdGenericQuery);
            adGenericQuery.Fill(tblDebtor);
            // These SELECTs return only some columns, so each primary key is set by hand to allow
            // Rows.Find by account or item code.
            tblDebtor.PrimaryKey = new DataColumn[] { tblDebtor.Columns["AccNo"] };

            DataTable tblCreditor = new DataTable();
            cmdGenericQuery.CommandText = "SELECT AccNo, CurrencyCode, PurchaseAgent FROM CREDITOR";
            adGenericQuery.Fill(tblCreditor);
            tblCreditor.PrimaryKey = new DataColumn[] { tblCreditor.Columns["AccNo"] };

            DataTable tblItem = new DataTable();
            // BaseUOM is aliased as UOM, so every history line uses its item's base unit.
            cmdGenericQuery.CommandText = "SELECT ItemCode, BaseUOM as UOM FROM Item";
            adGenericQuery.Fill(tblItem);
            tblItem.PrimaryKey = new DataColumn[] { tblItem.Columns["ItemCode"] };

            // Holds every (DocType, DocNo) pair already in IPHIST. It is loaded once and is not
            // updated with documents written during this run.
            DataTable tblImportedTrx = new DataTable();
            cmdGenericQuery.CommandText = "SELECT DISTINCT DocType, DocNo FROM IPHIST";
            adGenericQuery.Fill(tblImportedTrx);
            tblImportedTrx.PrimaryKey = new DataColumn[] { tblImportedTrx.Columns["DocType"], tblImportedTrx.Columns["DocNo"] };

            DataTable tblIPHIST = new DataTable();
            cmdGenericQuery.CommandText = "SELECT * FROM IPHIST";
            // FillSchema gives tblIPHIST the IPHIST columns but no rows, making it the buffer for
            // one document. The command builder is attached to the generic adapter, whose text is
            // now "SELECT * FROM IPHIST", so adGenericQuery.Update inserts the buffered rows into
            // IPHIST.
            adGenericQuery.FillSchema(tblIPHIST, SchemaType.Mapped);
            SqlCommandBuilder cbIPHIST = new SqlCommandBuilder(adGenericQuery);

            OleDbCommand UBSICTRANCmd = new OleDbCommand();
            UBSICTRANCmd.Connection = myUBSConn;
            DateTime actualDataStartDate = Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // OLE DB binds parameters by position, so only the order of the "?" matters, not the
            // name "@date". The ordinals below follow this SELECT list.
            UBSICTRANCmd.CommandText = "SELECT custno, itemno, date, type, refno, desp, qty, price, currrate FROM ICTRAN WHERE date < ? ORDER BY type, refno, trancode";
            UBSICTRANCmd.Parameters.AddWithValue("@date", actualDataStartDate);
            OleDbDataReader reader = UBSICTRANCmd.ExecuteReader();
            int totalRecord = reader.RecordsAffected;

            if (mySetRecordCountEventHandler != null)
            {
                mySetRecordCountEventHandler(totalRecord);
            }
            int num = 1;

            // These ordinals match the SELECT list, from custno at 0 to currrate at 8. Changing
            // the column list means changing them too.
            int custNoCol = 0;
            int itemNoCol = 1;
            int dateCol = 2;
            int typeCol = 3;
            int refNoCol = 4;
            int despCol = 5;
            int qtyCol = 6;
            int priceCol = 7;
            int currRateCol = 8;

            // Tracks the document currently buffered. Because both start empty and every accepted
            // type is non-empty, the first accepted line always counts as a new document.
            string currType = "";
            string currRefNo = "";
            string accNo;

            while (reader.Read())
            {
                accNo = reader.GetString(custNoCol).TrimEnd();
                // A null itemno gives an empty item string. The line is then kept below with no
                // ItemCode or UOM.
                string itemNo = reader.IsDBNull(itemNoCol) ? "" : reader.GetString(itemNoCol).TrimEnd();

                if (myUpdateProgressEventHandler != null)
                {
                    myUpdateProgressEventHandler(Localization.Localizer.GetString(ImportExportStringId.ShowMessage_ImportPastYearPriceHistory, accNo, itemNo), num++);
                }

                DateTime docDate = reader.GetDateTime(dateCol);
                string docType = reader.GetString(typeCol).Trim();

                if (accNo.Length >= 4)
                {
                    // Only these UBS document types are imported; every other type is ignored.
                    if (docType == "INV" || docType == "DO" || docType == "CS" || docType == "CN" || docType == "DN" || docType == "RC" || docType == "PR")
                    {
                        DataRow rwItem;
                        // A non-null item code must exist in Item, or the line is dropped. A null
                        // item code is kept with rwItem set to null.
                        if (!reader.IsDBNull(itemNoCol))
                        {
                            rwItem = tblItem.Rows.Find(itemNo);
                            if (rwItem == null)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            rwItem = null;
                        }

                        DataRow rwDebtor = null;
                        DataRow rwCreditor = null;
                        string debtorCreditorCurrCode;
                        // The hyphen conversion happens before the lookup, so it matches accounts
                        // that were imported with the same option.
                        if (useHyphen)
                        {
                            accNo = accNo.Replace('/', '-');
                        }
                        // RC and PR lines are matched to creditors and all other types to debtors.
                        // The partner's currency decides the currency rate further down.
                        if (docType == "RC" || docType == "PR")
                        {
                            rwCreditor = tblCreditor.Rows.Find(accNo);
                            if (rwCreditor == null)
                            {
                                continue;
                            }
                            debtorCreditorCurrCode = rwCreditor["CurrencyCode"].ToString();
                        }
                        else
                        {
                            rwDebtor = tblDebtor.Rows.Find(accNo);
                            if (rwDebtor == null)
                            {
                                continue;
                            }
                            debtorCreditorCurrCode = rwDebtor["CurrencyCode"].ToString();
                        }

                        // INV is renamed to IV and RC to GR before the duplicate check, so
                        // tblImportedTrx is compared using the target's codes.
                        if (docType == "INV")
                        {
                            docType = "IV";
                        }
                        else if (docType == "RC")
                        {
                            docType = "GR";
                        }

                        string docNo = reader.GetString(refNoCol).Trim();
                        // Example with lines (IV,1001), (IV,1001), (IV,1002): the first starts a
                        // document, writes the empty buffer and is buffered. The second joins the
                        // same buffer. The third writes both 1001 lines and starts 1002.
                        if (docType != currType || docNo != currRefNo)
                        {
                            // currType is not updated on this path, so each later line of an
                            // already-imported document hits the same check and is skipped too.
                            if (tblImportedTrx.Rows.Find(new object[] { docType, docNo }) != null)
                            {
                                continue;
                            }
                            else
                            {
                                currType = docType;
                                currRefNo = docNo;

                                // save
                                adGenericQuery.Update(tblIPHIST);
                                // After Update the buffered rows are Unchanged, and Clear empties
                                // the buffer for the next document.
                                tblIPHIST.Clear();
                            }
                        }
                        DataRow rwIPHIST = tblIPHIST.NewRow();

                        rwIPHIST["AccNo"] = accNo;
                        if (rwItem != null)
                        {
                            rwIPHIST["ItemCode"] = rwItem["ItemCode"];
                            rwIPHIST["UOM"] = rwItem["UOM"];
                        }
                        rwIPHIST["DocType"] = docType;
                        rwIPHIST["DocNo"] = docNo;
                        rwIPHIST["DocDate"] = docDate;
                        // Every history line takes the login user's main location.
                        rwIPHIST["Location"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                        if (rwDebtor != null)
                        {
                            // The agent comes from the debtor's sales agent or the creditor's
                            // purchase agent, whichever partner was matched.
                            rwIPHIST["Agent"] = rwDebtor["SalesAgent"];
                        }
                        else if (rwCreditor != null)
                        {
                            rwIPHIST["Agent"] = rwCreditor["PurchaseAgent"];
                        }
                        rwIPHIST["Description"] = reader.GetString(despCol).Trim();
                        decimal quantity = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundQuantity(reader.GetDecimal(qtyCol));
                        decimal unitPrice = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundSalesPrice(reader.GetDecimal(priceCol));
                        rwIPHIST["Qty"] = quantity;
                        rwIPHIST["UnitPrice"] = unitPrice;
                        // Example: with prices rounded to two places, qty 3 at 12.345 becomes 3 ×
                        // 12.35 = 37.05 before currency rounding.
                        rwIPHIST["SubTotal"] = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(quantity * unitPrice);
                        rwIPHIST["Rate"] = 1;
                        // The rate is 1 and SmallestQty equals Qty because every line uses the
                        // base UOM.
                        rwIPHIST["SmallestQty"] = quantity;
                        rwIPHIST["LastUpdate"] = 0;
                        rwIPHIST["Cancelled"] = "F";
                        // Partners in the local currency get rate 1. Otherwise the UBS currrate is
                        // rounded and stored only if it is non-zero; a zero rate leaves
                        // CurrencyRate unset.
                        if (debtorCreditorCurrCode == TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                        {
                            rwIPHIST["CurrencyRate"] = 1;
                        }
                        else
                        {
                            decimal currencyRate = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundCurrencyRate(reader.GetDecimal(currRateCol));
                            if (currencyRate != 0)
                            {
                                rwIPHIST["CurrencyRate"] = currencyRate;
                            }
                        }
                        // Each history row gets a new Guid.
                        rwIPHIST["Guid"] = Guid.NewGuid();

                        tblIPHIST.Rows.Add(rwIPHIST);
                    }
                }
            }
            // Closing the reader and calling a final Update writes the last document's buffered
            // rows; no later document change would flush them.
            reader.Close();
            adGenericQuery.Update(tblIPHIST);
        }
    }
}
