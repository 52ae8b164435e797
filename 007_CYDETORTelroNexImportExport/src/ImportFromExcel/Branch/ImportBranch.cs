/*
 * Imports branch rows for accounts held in the Debtor or Creditor tables from tab-delimited text,
 * such as cells pasted from Excel, into a staging DataTable, checks them against the database and
 * saves the valid ones to the Branch table. Create builds the SQL subclass, loads the branch UDF
 * definitions and builds the staging table. ImportFromTabDelimitedText then parses the text, fills
 * the staging rows, loads the current Branch table and lookup tables through the virtual loaders,
 * and marks each row through UpdateDataSet. SaveDataSet later merges the rows that are not in
 * error into BranchTable, calls the overridable SaveData and drops the saved rows, so only
 * rejected ones remain for correction. The staging columns Successed, Status, StatusDesc, IsNew
 * and RowNo carry each row's outcome between these steps.
 */
#pragma warning disable 1591

using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Misc;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Branch
{
    /// <summary>
    /// Holds all parsing, validation and merging logic; loading from and saving to the database go
    /// through the virtual methods at the end, which ImportBranchSQL overrides.
    /// </summary>
    public class ImportBranch
    {
        #region Protected Const String...
        /// <summary>
        /// Keys under which the loaded tables are stored in DBBranchDataSet and myFKDataSet; the
        /// table properties below look tables up by these names.
        /// </summary>
        protected const string BRANCHTABLENAME = "Branch";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
        protected const string AREACODETABLENAME = "Area";
        #endregion

        #region Protected Variable...
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds the account, area and agent lists that UpdateDataSet checks values against; it
        /// stays null until LoadFKTable runs, so the FK table properties cannot be read before an
        /// import.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Branch UDF definitions; each one adds a UDF_ column to the staging table and is checked
        /// and copied for every row.
        /// </summary>
        protected CYDETOR.TelroNex.UDF.UDFTable myBranchUDFTable;
        #endregion

        #region Private Variable...
        /// <summary>
        /// Upper-cased, trimmed header names from the first pasted line, in paste order, so entry j
        /// names column j of the parsed text.
        /// </summary>
        private string[] myTextCols;
        // index of column in DataTable
        private int colAccNoIndex = 0;
        /// <summary>
        /// All these hold 0 until TextColumnIndex sets them, and -1 for any header the pasted text
        /// lacks, which CheckStringLength takes as nothing to check.
        /// </summary>
        private int colBranchCodeIndex = 0;
        private int colBranchNameIndex = 0;
        private int colAddress1Index = 0;
        private int colAddress2Index = 0;
        private int colAddress3Index = 0;
        private int colAddress4Index = 0;
        private int colPostCodeIndex = 0;
        private int colContactIndex = 0;
        private int colPhone1Index = 0;
        private int colPhone2Index = 0;
        private int colFax1Index = 0;
        private int colFax2Index = 0;
        private int colAreaCodeIndex = 0;
        private int colSalesAgentIndex = 0;
        private int colPurchaseAgentIndex = 0;
        private int colIsActiveIndex = 0;
        private int colEmailAddressIndex = 0;
        public int DateTimeOption = 0;
        private string myError;
        #endregion

        #region Public Variable...

        /// <summary>
        /// Read-only views of the header positions found by TextColumnIndex, -1 where a header is
        /// absent.
        /// </summary>
        public int ColAccNoIndex
        {
            get { return colAccNoIndex; }
        }
        public int ColBranchCodeIndex
        {
            get { return colBranchCodeIndex; }
        }
        public int ColBranchNameIndex
        {
            get { return colBranchNameIndex; }
        }
        public int ColAddress1Index
        {
            get { return colAddress1Index; }
        }
        public int ColAddress2Index
        {
            get { return colAddress2Index; }
        }
        public int ColAddress3Index
        {
            get { return colAddress3Index; }
        }
        public int ColAddress4Index
        {
            get { return colAddress4Index; }
        }
        public int ColPostCodeIndex
        {
            get { return colPostCodeIndex; }
        }        
        public int ColContactIndex
        {
            get { return colContactIndex; }
        }
        public int ColPhone1Index
        {
            get { return colPhone1Index; }
        }
        public int ColPhone2Index
        {
            get { return colPhone2Index; }
        }
        public int ColFax1Index
        {
            get { return colFax1Index; }
        }
        public int ColFax2Index
        {
            get { return colFax2Index; }
        }
        public int ColAreaCodeIndex
        {
            get { return colAreaCodeIndex; }
        }
        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
        }
        public int ColPurchaseAgentIndex
        {
            get { return colPurchaseAgentIndex; }
        }
        public int ColIsActiveIndex
        {
            get { return colIsActiveIndex; }
        }
        public int ColEmailAddressIndex
        {
            get { return colEmailAddressIndex; }
        }
        #endregion

        #region Public Property

        /// <summary>
        /// Staging table with one row per pasted data line: the branch columns, the UDF_ columns
        /// and the status columns that SaveDataSet filters on.
        /// </summary>
        public DataTable ImportBranchTable { get; set; }

        public DataTable AreaCodeTable
        {
            get { return myFKDataSet.Tables[ImportBranch.AREACODETABLENAME]; }
        }
        public DataTable DebtorTable
        {
            get { return myFKDataSet.Tables[ImportBranch.DEBTORTABLENAME]; }
        }
        public DataTable CreditorTable
        {
            get { return myFKDataSet.Tables[ImportBranch.CREDITORTABLENAME]; }
        }
        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[ImportBranch.SALESAGENTTABLENAME]; }
        }
        public DataTable PurchaseAgentTable
        {
            get { return myFKDataSet.Tables[ImportBranch.PURCHASEAGENTTABLENAME]; }
        }
        /// <summary>
        /// Current Branch rows from LoadBranchTable; ValidateDataSet merges new and changed
        /// branches into this table before SaveData writes it back.
        /// </summary>
        public DataTable BranchTable
        {
	        get { return DBBranchDataSet.Tables[ImportBranch.BRANCHTABLENAME]; }
        }
        public DataSet DBBranchDataSet { get; set; }

        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }
        /// <summary>
        /// Set by ImportFromTabDelimitedText when a header is unknown; the same text is carried by
        /// the AppException it throws.
        /// </summary>
        public string Error
	    {
		    get { return myError;}
		    set { myError = value;}
	    }
        #endregion
        
        #region Constructor

        /// <summary>
        /// Instances come from Create, which sets the database, the UDF table and the staging table
        /// in the order they depend on.
        /// </summary>
        internal ImportBranch()
        {
        }

        /// <summary>
        /// Only SQL Server settings produce an instance; for any other server type
        /// ThrowServerTypeNotSupportedException is called. myBranchUDFTable must be set before
        /// CreateBranchTable, because that method adds one column per UDF.
        /// </summary>
        public static ImportBranch Create(DBSetting dbSetting)
        {
            ImportBranch instance = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                instance = new ImportBranchSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            instance.myDBSetting = dbSetting;
            instance.myBranchUDFTable = new UDFTable(BRANCHTABLENAME, dbSetting);
            instance.CreateBranchTable();
            return instance;
        }
		#endregion
        
        #region Public Method... Import From Tab Delimited Text
        /// <summary>
        /// Returns false when the text has no lines, or when neither an ACCNO nor a BRANCHCODE
        /// header is present, and throws AppException on the first header that matches no staging
        /// column. Each call past the empty check clears the staging table, so rows from an earlier
        /// paste are dropped.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Reset so Error only reports a problem from this call.
            myError = "";
            DataTable dtImported = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dtImported.Rows.Count == 0)
                return false;

            // The first parsed line is the header row; values are upper-cased and trimmed, so
            // "accno " becomes "ACCNO".
            myTextCols = new string[dtImported.Columns.Count];
            for (int i = 0; i < dtImported.Columns.Count; i++)
            {
                myTextCols[i] = dtImported.Rows[0][i].ToString().ToUpper().Trim();
            }

            #region 核查栏位名称与产品设定是否相符
            ImportBranchTable.Clear();
            // Becomes true once either key header appears; the other key may still be missing, and
            // is then reported on every row by CheckRequiredColumn.
            bool iteratorc = false;
            foreach (string col in myTextCols)
            {
                if (col == "ACCNO" || col == "BRANCHCODE")
                {
                    iteratorc = true;
                }
                // DataTable column lookups fall back to ignoring case, so the upper-cased headers
                // still match columns such as AccNo and the UDF_ columns.
                if (!ImportBranchTable.Columns.Contains(col))
                {
                    myError = myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, col) + Environment.NewLine;
                    throw new AppException(myError);
                }
            }
            if (iteratorc == false)
            {
                return false;
            }
            #endregion

            // Start index = 1, 因为第0行是column name
            for (int i = 1; i < dtImported.Rows.Count; i++)
            {
                DataRow rCurrent = dtImported.Rows[i];

                // A new row starts with the column defaults, so IsActive is "T" and UDF columns
                // hold their configured default unless the paste supplies that column.
                DataRow row = ImportBranchTable.NewRow();

                row.BeginEdit();

                for (int j = 0; j < myTextCols.Length; j++)
                {
                    string colName = myTextCols[j];
                    // Position in the staging table, which can differ from j, the position in the
                    // pasted text.
                    int rowcolindex = ImportBranchTable.Columns.IndexOf(colName);
                    if (rowcolindex >= 0) //In case incorrect column name
                    {
                        // Only UDF columns carry the UDFType extended property set by AddColumn,
                        // so the prefix test has to come before reading it; rich-text UDF values
                        // are converted with Rtf.ToArialRichText instead of being stored as typed.
                        if (TextCols[j].StartsWith("UDF_"))
                        {
                            if (string.Compare(row.Table.Columns[rowcolindex].ExtendedProperties["UDFType"].ToString(), 
                                UDFType.RichText.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                row[rowcolindex] = Rtf.ToArialRichText(rCurrent[j].ToString().TrimEnd());
                                continue;
                            }
                        }
                        
                        // Trailing blanks are dropped but leading ones kept; an empty cell becomes
                        // an empty string, not DBNull.
                        row[rowcolindex] = rCurrent[j].ToString().TrimEnd();
                    }
                }
                row["RowNo"] = i; //row number in excel

                row.EndEdit();

                ImportBranchTable.Rows.Add(row);
            }
            // Order matters: UpdateDataSet, reached through InsertIntoDataSet, reads BranchTable
            // and the FK tables, so both loads must finish first.
            LoadBranchTable();
            LoadFKTable();
            InsertIntoDataSet();
            // Marks every staging row Unchanged after UpdateDataSet has filled in the status
            // columns.
            ImportBranchTable.AcceptChanges();

            // True whenever the text had at least one line after the header, since each such line
            // adds a row.
            if (ImportBranchTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// TextColumnIndex runs first so the length checks in UpdateDataSet use this paste's header
        /// positions.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();
            for (int i = 0; i < ImportBranchTable.Rows.Count; i++)
            {
                DataRow rCurrent = ImportBranchTable.Rows[i];              

                UpdateDataSet(rCurrent, true);
            }
        }

        /// <summary>
        /// ValidateDataSet runs before the failures are counted, so BranchTable already holds the
        /// merged rows whichever branch follows. Example with 10 staging rows: 0 failures saves all
        /// 10; 3 failures asks for confirmation and then saves the other 7; 10 failures shows an
        /// error and saves nothing.
        /// </summary>
        public bool SaveDataSet()
        {
            ValidateDataSet();

            // A row counts as failed only when Successed is false; UpdateDataSet sets Successed on
            // every row it checks.
            DataRow[] hasErrorRows = ImportBranchTable.Select("Successed = false");
            if (hasErrorRows.Length == 0) // import all
            {              
                SaveData();

                // Saved rows leave the staging table, so only the failed rows, each with its
                // StatusDesc, stay for correction.
                ClearRowThatImported();
                return true;
            }
            else if (hasErrorRows.Length < ImportBranchTable.Rows.Count) // has error
            {
                if (AppMessage.ShowConfirmMessage(
                    Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemImportGetError, OEM.GetCurrentOEM().ProductName)))
                {
                    
                    SaveData();

                    ClearRowThatImported();

                    return true;
                }
                else
                    return false;
            }
            else // import nothing
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CorrectAllError));
                return false;
            }
        }
        
        /// <summary>
        /// Checks one staging row and records the outcome in Successed, IsNew, Status and
        /// StatusDesc. Every check runs even after one has failed, each adding its own line to
        /// StatusDesc, so one row can list several problems. It is public, so a row can be checked
        /// again after it is edited.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, bool isFirstRun)
        {
            bool canUpdate = true;// This is not for checking Create/Update (isNew), its checking for RowValidated
            bool isNew = false;// True is Create, false is Update

            // Cleared first so messages from an earlier check of the same row do not pile up.
            if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
                rCurrent["StatusDesc"] = System.DBNull.Value;

            #region 確認必須欄位有找到
            // DBNull reads as an empty string here, so a missing or blank key cell fails the row.
            CheckRequiredColumn("BranchCode", rCurrent, ref canUpdate);
            CheckRequiredColumn("AccNo", rCurrent, ref canUpdate);
            #endregion

            #region check Acc No
            if (rCurrent["AccNo"].ToString().Trim().Length != 0)
            {
                // An account number passes if it exists in either Debtor or Creditor;
                // Rows.Contains searches by primary key, so both tables need AccNo as their key.
                if (!DebtorTable.Rows.Contains(rCurrent["AccNo"]) && !CreditorTable.Rows.Contains(rCurrent["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] =
                        rCurrent["StatusDesc"] +
                        Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) +
                        Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            #endregion
            #region check Area Code
            if (rCurrent["AreaCode"].ToString().Trim().Length != 0)
            {
                if (!AreaCodeTable.Rows.Contains(rCurrent["AreaCode"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] =
                        rCurrent["StatusDesc"] +
                        Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) +
                        Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            #endregion
            #region check Sales Agent
            if (rCurrent["SalesAgent"].ToString().Trim().Length != 0)
            {
                if (!SalesAgentTable.Rows.Contains(rCurrent["SalesAgent"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] =
                        rCurrent["StatusDesc"] +
                        "Sales Agent does not exist." +
                        Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            #endregion
            #region check Purchase Agent
            if (rCurrent["PurchaseAgent"].ToString().Trim().Length != 0)
            {
                if (!PurchaseAgentTable.Rows.Contains(rCurrent["PurchaseAgent"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] =
                        rCurrent["StatusDesc"] +
                        "Purchase Agent does not exist." +
                        Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            #endregion

            // Check String Length
            int areaCodeMaxLength = myDBSetting.GetSchema("SELECT AreaCode FROM Branch").Columns["AreaCode"].MaxLength;
            // Limits are fixed character counts, except AreaCode, whose limit is read from the
            // Branch column schema on each call. Example: a 13-character account number exceeds
            // the 12 allowed for AccNo and adds an ExceededLengthLimit2 message naming ACCNO.
            CheckStringLength(colAccNoIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colBranchCodeIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colBranchNameIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colAddress1Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress2Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress3Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress4Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colPostCodeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colContactIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colPhone1Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(ColPhone2Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colFax1Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colFax2Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colAreaCodeIndex, rCurrent, areaCodeMaxLength, ref canUpdate);
            CheckStringLength(colSalesAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colPurchaseAgentIndex, rCurrent, 12, ref canUpdate);
            // IsActive allows one character; AssignBranch later keeps "T" only for an exact "T".
            CheckStringLength(colIsActiveIndex, rCurrent, 1, ref canUpdate);

            // UDF
            #region check UDF
            for (int i = 0; i < myBranchUDFTable.Count; i++)
            {
                Field udf = myBranchUDFTable[i];
                // For text UDFs the size limit is checked first, and the required check runs only
                // when the size is within the limit; other UDF types get only the required check.
                if (udf.Type == UDFType.Text)//对UDF Text类型的进行检查
                {
                    if (rCurrent["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] =
                            rCurrent["StatusDesc"] +
                            Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udf.Name) +
                            Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] =
                            rCurrent["StatusDesc"] +
                            Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) +
                            Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] =
                            rCurrent["StatusDesc"] +
                            Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) +
                            Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
            #endregion

            // A row counts as new when no loaded Branch row has the same trimmed AccNo and
            // BranchCode; both values pass through ToSingleQuoteString before they go into the
            // filter. With an empty AccNo, isNew stays false, but the required check has already
            // failed the row.
            if (rCurrent["AccNo"].ToString().Trim().Trim().Length != 0 && BranchTable.Select("AccNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString().Trim()) + "' AND BranchCode ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["BranchCode"].ToString().Trim()) + "'").Length == 0)
            {
                isNew = true;
            }

            if (canUpdate)
            {
                // Finds staging rows with the same key whose status is the literal 'NEW'. The row
                // itself may be among them, so it is a duplicate only if something besides itself
                // matches: with rCurrent in the result one other match is enough (2 > 1), and
                // without it any single match is (1 > 0).
                DataRow[] checkBranchCode = ImportBranchTable.Select("BranchCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["BranchCode"].ToString()) + "' and AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (checkBranchCode.Length > (Array.IndexOf(checkBranchCode, rCurrent) >= 0 ? 1 : 0))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + "Account Number and Branch Code exists in another row.";
                    canUpdate = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }

                rCurrent.EndEdit();
            }


            // Final outcome: Successed and IsNew drive ValidateDataSet, and Status is set to the
            // Code_New, Code_Update or Code_Error text.
            if (canUpdate)
            {
                if (isNew)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["IsNew"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["IsNew"] = false;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Merges every staging row whose Status is not the Code_Error text into BranchTable. A
        /// branch row is added when IsNew is true and no branch with that key exists; otherwise the
        /// found branch row is updated. Rows.Find with two values needs BranchTable's primary key
        /// to be AccNo plus BranchCode.
        /// </summary>
        public void ValidateDataSet()
        {
            foreach (DataRow r in this.ImportBranchTable.Rows)
            {
                DataRow rBranch = this.BranchTable.Rows.Find(new object[] { r["AccNo"], r["BranchCode"] });

                if (r["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    // IsNew is compared as text, so a DBNull IsNew takes the update branch.
                    if (r["IsNew"].ToString() == "True" && rBranch == null)
                    {
                        DataRow newBranchRow = this.BranchTable.NewRow();
                        AssignBranch(newBranchRow, r, true);
                        this.BranchTable.Rows.Add(newBranchRow);
                    }
                    else
                    {
                        AssignBranch(rBranch, r, false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies staging values onto a Branch row. The key fields and LastUpdate 0 are written
        /// only for new rows, so an existing row keeps its key as found. Any empty staging value
        /// becomes DBNull, so a blank cell in the paste clears that field on an existing branch.
        /// </summary>
        private void AssignBranch(DataRow rBranch, DataRow rCurrent, bool isNew)
        {
            rBranch.BeginEdit();
            if (isNew)
            {
                rBranch["AccNo"] = rCurrent["AccNo"];
                rBranch["BranchCode"] = rCurrent["BranchCode"];
                rBranch["IsActive"] = rCurrent["IsActive"];
                rBranch["LastUpdate"] = 0;
            }

            #region 必須欄位
            if (rCurrent["BranchName"].ToString().Length > 0)
                rBranch["BranchName"] = rCurrent["BranchName"];
            else
                rBranch["BranchName"] = System.DBNull.Value;
            #endregion

            #region 非必須欄位
            if (rCurrent["Address1"].ToString().Length > 0)
                rBranch["Address1"] = rCurrent["Address1"];
            else
                rBranch["Address1"] = System.DBNull.Value;

            if (rCurrent["Address2"].ToString().Length > 0)
                rBranch["Address2"] = rCurrent["Address2"];
            else
                rBranch["Address2"] = System.DBNull.Value;

            if (rCurrent["Address3"].ToString().Length > 0)
                rBranch["Address3"] = rCurrent["Address3"];
            else
                rBranch["Address3"] = System.DBNull.Value;

            if (rCurrent["Address4"].ToString().Length > 0)
                rBranch["Address4"] = rCurrent["Address4"];
            else
                rBranch["Address4"] = System.DBNull.Value;

            if (rCurrent["PostCode"].ToString().Length > 0)
                rBranch["PostCode"] = rCurrent["PostCode"];
            else
                rBranch["PostCode"] = System.DBNull.Value;

            if (rCurrent["Contact"].ToString().Length > 0)
                rBranch["Contact"] = rCurrent["Contact"];
            else
                rBranch["Contact"] = System.DBNull.Value;

            if (rCurrent["Phone1"].ToString().Length > 0)
                rBranch["Phone1"] = rCurrent["Phone1"];
            else
                rBranch["Phone1"] = System.DBNull.Value;

            if (rCurrent["Phone2"].ToString().Length > 0)
                rBranch["Phone2"] = rCurrent["Phone2"];
            else
                rBranch["Phone2"] = System.DBNull.Value;

            if (rCurrent["Fax1"].ToString().Length > 0)
                rBranch["Fax1"] = rCurrent["Fax1"];
            else
                rBranch["Fax1"] = System.DBNull.Value;

            if (rCurrent["Fax2"].ToString().Length > 0)
                rBranch["Fax2"] = rCurrent["Fax2"];
            else
                rBranch["Fax2"] = System.DBNull.Value;

            if (rCurrent["AreaCode"].ToString().Length > 0)
                rBranch["AreaCode"] = rCurrent["AreaCode"];
            else
                rBranch["AreaCode"] = System.DBNull.Value;

            if (rCurrent["SalesAgent"].ToString().Length > 0)
                rBranch["SalesAgent"] = rCurrent["SalesAgent"];
            else
                rBranch["SalesAgent"] = System.DBNull.Value;

            if (rCurrent["PurchaseAgent"].ToString().Length > 0)
                rBranch["PurchaseAgent"] = rCurrent["PurchaseAgent"];
            else
                rBranch["PurchaseAgent"] = System.DBNull.Value;

            // Only an exact "T" stays active; "F", "t" or an empty cell all become "F". A paste
            // without an ISACTIVE column keeps the staging default "T".
            if (rCurrent["IsActive"].ToString() == "T")
                rBranch["IsActive"] = "T";
            else
                rBranch["IsActive"] = "F";

            if (rCurrent["EmailAddress"].ToString().Length > 0)
                rBranch["EmailAddress"] = rCurrent["EmailAddress"];
            else
                rBranch["EmailAddress"] = System.DBNull.Value;
            #endregion

            #region UDF
            for (int i = 0; i < myBranchUDFTable.Count; i++)
            {
                // A UDF value is copied only when it is not DBNull, so an existing branch keeps
                // its stored value in that case.
                if (rCurrent["UDF_" + myBranchUDFTable[i].Name] != System.DBNull.Value)
                {
                    rBranch["UDF_" + myBranchUDFTable[i].Name] = rCurrent["UDF_" + myBranchUDFTable[i].Name];
                }
            }
            #endregion

            rBranch.EndEdit();
        }

        /// <summary>
        /// The numbered comments give the column order; the last five columns hold import status,
        /// and AssignBranch does not copy them to Branch.
        /// </summary>
        private void CreateBranchTable()
        {
            ImportBranchTable = new DataTable();
            ImportBranchTable.Columns.AddRange(new DataColumn[] {
                AddColumn("AccNo", typeof(string), true),//1
                AddColumn("BranchCode", typeof(string), true),//2
                AddColumn("BranchName", typeof(string), true),//3
                AddColumn("Address1", typeof(string), true),//4
                AddColumn("Address2", typeof(string), true),//5
                AddColumn("Address3", typeof(string), true),//6
                AddColumn("Address4", typeof(string), true),//7
                AddColumn("PostCode", typeof(string), true),//8
                AddColumn("Contact", typeof(string), true),//9
                AddColumn("Phone1", typeof(string), true),//10
                AddColumn("Phone2", typeof(string), true),//11
                AddColumn("Fax1", typeof(string), true),//12
                AddColumn("Fax2", typeof(string), true),//13
                AddColumn("AreaCode", typeof(string), true),//14
                AddColumn("SalesAgent", typeof(string), true),//15
                AddColumn("PurchaseAgent", typeof(string), true),//16
                AddColumn("IsActive", typeof(string), true, "T"),//17
                AddColumn("EmailAddress", typeof(string), true),//18
                AddColumn("RowNo", typeof(int), true),
		        AddColumn("Successed", typeof(bool), true),
		        AddColumn("Status", typeof(string), true),
		        AddColumn("StatusDesc", typeof(string), true),
                AddColumn("IsNew", typeof(bool), true)
            });
			
            // One staging column per branch UDF, typed from the UDF type (YesNo as bool, DateTime,
            // Decimal, Integer, any other type as string), with the UDF's default value and its
            // type name stored as the UDFType extended property.
            for (int i = 0; i < myBranchUDFTable.Count; i++)
            {
                Type type;
                if (myBranchUDFTable[i].Type == UDFType.YesNo)
                    type = typeof(bool);
                else if (myBranchUDFTable[i].Type == UDFType.DateTime)
                    type = typeof(DateTime);
                else if (myBranchUDFTable[i].Type == UDFType.Decimal)
                    type = typeof(decimal);
                else if (myBranchUDFTable[i].Type == UDFType.Integer)
                    type = typeof(int);
                else
                    type = typeof(string);
                ImportBranchTable.Columns.Add(AddColumn("UDF_" + myBranchUDFTable[i].Name, type, true,
                    myBranchUDFTable[i].Properties.DefaultValue, myBranchUDFTable[i].Type.ToString()));
            }

        }
        
        #endregion
        
        #region Private Method... Other

        /// <summary>
        /// Maps each expected header to its position in myTextCols; Array.IndexOf returns -1 when a
        /// header is absent, and the first position when a header repeats.
        /// </summary>
        private void TextColumnIndex()
        {
            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colBranchCodeIndex = Array.IndexOf(myTextCols, "BRANCHCODE");
            colBranchNameIndex = Array.IndexOf(myTextCols, "BRANCHNAME");
            colAddress1Index = Array.IndexOf(myTextCols, "ADDRESS1");
            colAddress2Index = Array.IndexOf(myTextCols, "ADDRESS2");
            colAddress3Index = Array.IndexOf(myTextCols, "ADDRESS3");
            colAddress4Index = Array.IndexOf(myTextCols, "ADDRESS4");
            colPostCodeIndex = Array.IndexOf(myTextCols, "POSTCODE");
            colContactIndex = Array.IndexOf(myTextCols, "CONTACT");
            colPhone1Index = Array.IndexOf(myTextCols, "PHONE1");
            colPhone2Index = Array.IndexOf(myTextCols, "PHONE2");
            colFax1Index = Array.IndexOf(myTextCols, "FAX1");
            colFax2Index = Array.IndexOf(myTextCols, "FAX2");
            colAreaCodeIndex = Array.IndexOf(myTextCols, "AREACODE");
            colSalesAgentIndex = Array.IndexOf(myTextCols, "SALESAGENT");
            colPurchaseAgentIndex = Array.IndexOf(myTextCols, "PURCHASEAGENT");
            colIsActiveIndex = Array.IndexOf(myTextCols, "ISACTIVE");
            colEmailAddressIndex = Array.IndexOf(myTextCols, "EMAILADDRESS");
        }
        /// <summary>
        /// Passes no default and an empty UDF type, which the full overload treats as neither a
        /// default value nor a UDF column.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }
        /// <summary>
        /// Builds a column that is not yet in a table; the caller adds it. DefaultValue is set only
        /// when a default is given, and UDFType only for a non-empty udfType.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
				column.DefaultValue = defaultValue;
            }
			
            column.Caption = columnName;
            column.ColumnName = columnName;
            if (udfType.Length > 0)
            {
                column.ExtendedProperties.Add("UDFType", udfType);
            }
            return column;
        }
        /// <summary>
        /// Skips headers absent from the paste (-1); otherwise reads the value by header name and
        /// adds a message naming that header when the value is longer than length.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0
                && rCurrent[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2,
                            myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
        /// <summary>
        /// Checks only whether the staging table has the column, not whether the paste had the
        /// header; a missing header leaves the value DBNull, which counts as empty.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName))
                return;

            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
        /// <summary>
        /// Removes every row whose Successed is true from the staging table.
        /// </summary>
        private void ClearRowThatImported()
        {
            DataRow[] rFixedRows = 
                ImportBranchTable.Select("Successed = True");

            foreach (DataRow r in rFixedRows)
                ImportBranchTable.Rows.Remove(r);
        }
        #endregion

        #region Protected Virtual Method...
        /// <summary>
        /// The base versions of these steps load and save nothing; ImportBranchSQL supplies the SQL
        /// Server versions.
        /// </summary>
        protected virtual int LoadBranchTable()
        {
            return -1;
        }

        protected virtual void LoadFKTable()
        {
        }

        protected virtual bool Branch()
        {
            return false;
        }

        protected virtual void SaveData()
        {
        }
        #endregion
    }
}
