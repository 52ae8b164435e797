/*
 * Imports journal entries from tab-delimited text, checks them against lookup tables and existing
 * documents, and saves them through JournalEntryCommand. ImportFromTabDelimitedText reads a header
 * row and fills a flat import table with one row per text line. It then loads existing documents
 * and lookup tables and calls InsertIntoDataSet, which splits the flat rows into master and detail
 * tables joined by DocKey and records Status and StatusDesc on each master. SaveDataSet adds or
 * edits one document per master not marked Error, removes the saved rows and reloads existing
 * documents. Create must be used so the UDF tables and import table exist before any import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.JournalEntry
{
    /// <summary>
    /// Create picks a concrete subclass by server type. All per-import state lives in fields, so an
    /// instance handles one import at a time, and SaveDataSet works on whatever the last
    /// ImportFromTabDelimitedText and InsertIntoDataSet left behind.
    /// </summary>
    public class ImportJournalEntry
    {
        #region Protected Variables

        /// <summary>
        /// These table names are keys into myDBJournalEntryDataSet and myFKDataSet.
        /// TAXTYPETABLENAME and SALESAGENTTABLENAME also serve as column names in the import and
        /// detail rows. JOURNALTYPETABLENAME names the import column that other code reads as
        /// "JOURNALTYPE" through the case-insensitive DataTable column lookup.
        /// </summary>
        protected const string JOURNALENTRYTABLENAME = "JournalEntry";
        protected const string JOURNALENTRYDETAILTABLENAME = "JournalEntryDetail";
        protected const string CURRENCYTABLENAME = "Currency";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string VALIDACCOUNTTABLENAME = "ValidAccount";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string JOURNALTYPETABLENAME = "JournalType";

        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Flat import table with one row per text line below the header, holding header and line
        /// fields side by side. CreateJournalEntryTable builds it once, and each import clears and
        /// refills it.
        /// </summary>
        private System.Data.DataTable myImportJournalEntryTable;
        /// <summary>
        /// Master rows produced by SplitTable, one per distinct document header. Besides the
        /// document columns they carry RowNo, Successed, Status, StatusDesc and IsImported, which
        /// validation and SaveDataSet read and write.
        /// </summary>
        private System.Data.DataTable myJournalEntryMaster;
        /// <summary>
        /// Detail rows produced by SplitTable, one per non-blank text line, linked to their master
        /// through DocKey and keyed by a Dtlkey drawn from the same counter.
        /// </summary>
        private System.Data.DataTable myJournalEntryDetail;
        /// <summary>
        /// Existing documents loaded for the imported DocNo list, read through JournalEntryTable.
        /// Validation uses them to choose between New and Update and to reject duplicates;
        /// SaveDataSet uses them to find the DocKey to edit.
        /// </summary>
        protected System.Data.DataSet myDBJournalEntryDataSet;
        /// <summary>
        /// Lookup tables for currency, journal type, account, project, department, tax type and
        /// sales agent, read by name through the FK table properties.
        /// </summary>
        protected System.Data.DataSet myFKDataSet;
        /// <summary>
        /// Rebuilt on every InsertIntoDataSet call to hold the current master and detail tables and
        /// the relation between them.
        /// </summary>
        protected System.Data.DataSet myImportJournalEntryDataSet;
        /// <summary>
        /// Upper-cased, trimmed header cells in text order. The column index properties are
        /// positions in this array, and the length checks use its entries as column names.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Only the exact value "Update" lets a DocNo that already exists in the database pass
        /// validation. Any other value, including null, sends such a document to Error.
        /// </summary>
        private string duplicateDocNoAction;

        private UDFTable myJournalEntryUDFTable;
        private UDFTable myJournalEntryDTLUDFTable;

        /// <summary>
        /// Copied onto the JournalEntryCommand in SaveDataSet before any document is saved.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;

        /// <summary>
        /// Set when the header row contains TAXABLEDR or TAXABLECR. SaveDataSet only writes the
        /// taxable and tax amounts for a side whose column was present, so an absent column leaves
        /// those line values as AddDetail created them.
        /// </summary>
        private bool isTaxableDRExist;
        private bool isTaxableCRExist;

        /// <summary>
        /// Cast to DateTimeUtils.DateFormat and passed to ParseDate for every DocDate, TaxDate and
        /// TaxBillDate cell.
        /// </summary>
        public int DateTimeOption;

        #endregion Protected Variables

        #region Public Properties

        #region Index of Each Text Column
        /// <summary>
        /// Each index is the position of its header in TextCols, set by TextColumnIndex during
        /// InsertIntoDataSet. A value of -1 means the header was absent, and the length checks then
        /// skip that column.
        /// </summary>
        private int colDocNoIndex;
        public int ColDocNoIndex
        {
            get { return colDocNoIndex; }
        }

        private int colDocNo2Index;
        public int ColDocNo2Index
        {
            get { return colDocNo2Index; }
        }

        private int colDocDateIndex;
        public int ColDocDateIndex
        {
            get { return colDocDateIndex; }
        }

        private int colTaxDateIndex;
        public int ColTaxDateIndex
        {
            get { return colTaxDateIndex; }
        }

        private int colJournalTypeIndex;
        public int ColJournalTypeIndex
        {
            get { return colJournalTypeIndex; }
        }

        private int colDocDescriptionIndex;
        public int ColDocDescriptionIndex
        {
            get { return colDocDescriptionIndex; }
        }

        private int colCurrencyCodeIndex;
        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }

        private int colCurrencyRateIndex;
        public int ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
        }

        private int colToTaxCurrencyRateIndex;
        public int ColToTaxCurrencyRateIndex
        {
            get { return colToTaxCurrencyRateIndex; }
        }

        private int colInclusiveTaxIndex;
        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
        }

        private int colNoteIndex;
        public int ColNoteIndex
        {
            get { return colNoteIndex; }
        }

        private int colDocKeyIndex;
        public int ColDocKeyIndex
        {
            get { return colDocKeyIndex; }
        }

        private int colCancelledIndex;
        public int ColCancelledIndex
        {
            get { return colCancelledIndex; }
        }

        private int colStatusIndex;
        public int ColStatusIndex
        {
            get { return colStatusIndex; }
        }

        private int colAccNoIndex;
        public int ColAccNoIndex
        {
            get { return colAccNoIndex; }
        }

        private int colToAccountRateIndex;
        public int ColToAccountRateIndex
        {
            get { return colToAccountRateIndex; }
        }

        private int colProjNoIndex;
        public int ColProjNoIndex
        {
            get { return colProjNoIndex; }
        }

        private int colDeptNoIndex;
        public int ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
        }

        private int colTaxTypeIndex;
        public int ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
        }

        private int colDescriptionIndex;
        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }

        private int colFurtherDescriptionIndex;
        public int ColFurtherDescriptionIndex
        {
            get { return colFurtherDescriptionIndex; }
        }

        private int colRefNo2Index;
        public int ColRefNo2Index
        {
            get { return colRefNo2Index; }
        }

        private int colSalesAgentIndex;
        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
        }

        private int colCRIndex;
        public int ColCRIndex
        {
            get { return colCRIndex; }
        }

        private int colDRIndex;
        public int ColDRIndex
        {
            get { return colDRIndex; }
        }

        private int colTaxableCRIndex;
        public int ColTaxableCRIndex
        {
            get { return colTaxableCRIndex; }
        }

        private int colTaxableDRIndex;
        public int ColTaxableDRIndex
        {
            get { return colTaxableDRIndex; }
        }

        private int colSupplyPurchaseIndex;
        public int ColSupplyPurchaseIndex
        {
            get { return colSupplyPurchaseIndex; }
        }

        private int colTaxAdjustmentIndex;
        public int ColTaxAdjustmentIndex
        {
            get { return colTaxAdjustmentIndex; }
        }

        private int colTaxDRIndex;
        public int ColTaxDRIndex
        {
            get { return colTaxDRIndex; }
        }

        private int colTaxCRIndex;
        public int ColTaxCRIndex
        {
            get { return colTaxCRIndex; }
        }

        private int colTaxPermitNoIndex;
        public int ColTaxPermitNoIndex
        {
            get { return colTaxPermitNoIndex; }
        }

        private int colTaxExportCountryIndex;
        public int ColTaxExportCountryIndex
        {
            get { return colTaxExportCountryIndex; }
        }

        private int colTaxBRNoIndex;
        public int ColTaxBRNoIndex
        {
            get { return colTaxBRNoIndex; }
        }

        private int colTaxRegisterNoIndex;
        public int ColTaxRegisterNoIndex
        {
            get { return colTaxRegisterNoIndex; }
        }

        private int colTaxBNameIndex;
        public int ColTaxBNameIndex
        {
            get { return colTaxBNameIndex; }
        }

        private int colTaxRefNoIndex;
        public int ColTaxRefNoIndex
        {
            get { return colTaxRefNoIndex; }
        }

        private int colTaxBillDateIndex;
        public int ColTaxBillDateIndex
        {
            get { return colTaxBillDateIndex; }
        }
        #endregion



        /// <summary>
        /// Replacing this table with one that lacks the columns made by CreateJournalEntryTable
        /// breaks the header check, the cell copy and SplitTable, which all address columns by
        /// name.
        /// </summary>
        public System.Data.DataTable ImportJournalEntryTable
        {
            get { return myImportJournalEntryTable; }
            set { myImportJournalEntryTable = value; }
        }

        #region Tables After Split
        /// <summary>
        /// Needs myDBJournalEntryDataSet to hold a table under this name before validation runs. It
        /// can be assigned through DBIphistDataSet or by a loader.
        /// </summary>
        public System.Data.DataTable JournalEntryTable
        {
            get { return myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME]; }
        }

        public System.Data.DataTable JournalEntryDetailTable
        {
            get { return myDBJournalEntryDataSet.Tables[JOURNALENTRYDETAILTABLENAME]; }
        }

        /// <summary>
        /// Null until the first InsertIntoDataSet, because SplitTable creates both split tables.
        /// Each import replaces them with new instances.
        /// </summary>
        public System.Data.DataTable ImportJournalEntryMasterTable
        {
            get { return myJournalEntryMaster; }
        }

        public System.Data.DataTable ImportJournalEntryDetailTable
        {
            get { return myJournalEntryDetail; }
        }
        #endregion Tables After Split

        #region Tables For FK Checking

        /// <summary>
        /// UpdateDataSet calls Rows.Find and Rows.Contains on these tables, which requires each one
        /// to have a primary key on its code column.
        /// </summary>
        public System.Data.DataTable CurrencyTable
        {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        public System.Data.DataTable JournalTypeTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPETABLENAME]; }
        }

        public System.Data.DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public System.Data.DataTable ProjectTable
        {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }
        public System.Data.DataTable DepartmentTable
        {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }

        public System.Data.DataTable TaxTypeTable
        {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }

        public System.Data.DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }

        #endregion Tables For FK Checking


        /// <summary>
        /// Exposes the same data set that JournalEntryTable and JournalEntryDetailTable read from.
        /// </summary>
        public System.Data.DataSet DBIphistDataSet
        {
            get { return myDBJournalEntryDataSet; }
            set { myDBJournalEntryDataSet = value; }
        }

        /// <summary>
        /// ImportFromTabDelimitedText overwrites this from the header row, so a value set
        /// beforehand only lasts until the next import.
        /// </summary>
        public string[] TextCols
        {
            set { myTextCols = value; }
            get { return myTextCols; }
        }

        public string DuplicateDocNoAction
        {
            get { return duplicateDocNoAction; }
            set { duplicateDocNoAction = value; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>
        /// Collects one line per unknown header or unconvertible cell. A non-empty value does not
        /// make ImportFromTabDelimitedText return false, so callers must read it separately.
        /// </summary>
        private string myError;

        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Rich text font for each text line of RTF
        /// </summary>
        public string RichTextFont
        {
            get;
            set;
        }

        /// <summary>
        /// Rich text size for each text line of RTF
        /// </summary>
        public int RichTextSize
        {
            get;
            set;
        }
        /// <summary>
        /// Allow bypass tax transaction error/warning when saving
        /// </summary>
        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        internal ImportJournalEntry()
        {
        }
        #endregion Constructor

        #region Public Static Methods

        /// <summary>
        /// Create a new instance of ImportJournalEntry (Provider).
        /// </summary>
        /// <param name="dbSetting">The DBSetting object, which allow the software know which type of database it's about to work with.</param>
        /// <returns>A new instance of ImportJournalEntry (Provider).</returns>
        public static ImportJournalEntry Create(CYDETOR.Data.DBSetting dbSetting)
        {
            ImportJournalEntry result = null;

            // Only the SQL server type produces an instance. Any other type is handed to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                result = new ImportJournalEntrySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The UDF tables must be assigned before CreateJournalEntryTable runs, because it adds
            // one import column per master UDF and one UDF_DETAIL_ column per detail UDF.
            result.myDBSetting = dbSetting;
            result.myJournalEntryUDFTable = new UDFTable("JE", dbSetting);
            result.myJournalEntryDTLUDFTable = new UDFTable("JEDTL", dbSetting);
            result.CreateJournalEntryTable();

            return result;
        }
        #endregion Public Static Methods

        #region Public Methods

        /// <summary>
        /// Import a tab-delimitted text.
        /// </summary>
        /// <param name="tabText">TabText</param>
        /// <returns>True if ok; False if error has been found</returns>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Clear Error
            myError = "";

            // Row 0 of the parsed table is the header row and data starts at index 1. A text with
            // only a header therefore passes the empty check but leaves the import table empty, so
            // the method returns false at the end.
            System.Data.DataTable dataTable = StringHelper.TabDelimittedTextToDataTable(tabText);

            // No Record Found
            if (dataTable.Rows.Count == 0)
                return false;

            // Getting the column names
            myTextCols = new string[dataTable.Columns.Count];
            // Headers are upper-cased and trimmed, so " docNo " and "DocNo" both match the DOCNO
            // test below.
            for (int col = 0; col < dataTable.Columns.Count; col++)
            {
                myTextCols[col] = dataTable.Rows[0][col].ToString().ToUpperInvariant().Trim();
            }

            // Clear keeps the column schema but drops every row left from a previous import.
            myImportJournalEntryTable.Clear();

            // Check For Column Name, and Must Have "DocNo"
            bool mustHaveDocNo = false;
            // The taxable flags are reset on each import, so a previous header row cannot affect
            // the next SaveDataSet.
            isTaxableDRExist = false;
            isTaxableCRExist = false;

            // An unknown header only adds a line to myError. Its cells are ignored later because
            // IndexOf returns -1 for it. The lookup is case-insensitive, so "DOCUMENTDESCRIPTION"
            // matches the DocumentDescription column.
            foreach (string col in myTextCols)
            {
                if (col == "DOCNO")
                    mustHaveDocNo = true;
                if (col == "TAXABLECR")
                    isTaxableCRExist = true;
                if (col == "TAXABLEDR")
                    isTaxableDRExist = true;
                if (!myImportJournalEntryTable.Columns.Contains(col))
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, col) + System.Environment.NewLine;
            }

            // No "DocNo" found
            if (mustHaveDocNo == false)
                return false;

            // Create Temp Table
            for (int row = 1; row < dataTable.Rows.Count; row++)
            {
                // Each data line becomes one fresh import row. A conversion failure is caught per
                // cell, so the remaining cells of the line still load.
                System.Data.DataRow dataRow = dataTable.Rows[row];

                System.Data.DataRow newDataRow = myImportJournalEntryTable.NewRow();

                newDataRow.BeginEdit();

                for (int col = 0; col < myTextCols.Length; col++)
                {
                    string colName = myTextCols[col];
                    // IndexOf on a DataColumnCollection falls back to a case-insensitive match,
                    // which is how upper-case headers reach mixed-case columns such as DocNo or
                    // TaxType.
                    int colIndex = myImportJournalEntryTable.Columns.IndexOf(colName);

                    if (colIndex >= 0)
                    {
                        try
                        {
                            // Every DocDate cell, and any TaxDate cell with text, is parsed with
                            // the format from DateTimeOption, and the resulting DateTime is stored
                            // in the DateTime column.
                            if ((colName == "DOCDATE") ||
                            (colName == "TAXDATE") && dataRow[col].ToString().Length > 0)
                            {
                                CYDETOR.Misc.DateTimeUtils.DateFormat dateTimeOption = (CYDETOR.Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                newDataRow[colName] = CYDETOR.Misc.DateTimeUtils.ParseDate(dataRow[col].ToString(), dateTimeOption);
                                DateTimeOption = (int)dateTimeOption;

                            }
                            else if ((colName == "TAXBILLDATE"))
                            {
                                CYDETOR.Misc.DateTimeUtils.DateFormat dateTimeOption = (CYDETOR.Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                // An empty TaxBillDate cell is skipped, so that column stays
                                // DBNull.
                                if (dataRow[col].ToString().Length > 0)
                                {
                                    newDataRow[colName] = CYDETOR.Misc.DateTimeUtils.ParseDate(dataRow[col].ToString(), dateTimeOption);
                                }
                                DateTimeOption = (int)dateTimeOption;
                            }
                            else
                            {
                                // Columns whose UDFType extended property is RichText are wrapped
                                // with RichTextFont and RichTextSize; CreateJournalEntryTable sets
                                // that property on both UDF_ and UDF_DETAIL_ columns. Every other
                                // cell keeps its text with trailing blanks removed and relies on
                                // DataRow conversion to the column type.
                                if ((colName.StartsWith("UDF_") &&
                                    (newDataRow.Table.Columns[colIndex].ExtendedProperties["UDFType"].ToString() == UDFType.RichText.ToString())))//Only convert UDF Data
                                {
                                    newDataRow[colIndex] = Rtf.ToRichText(RichTextFont, RichTextSize, dataRow[col].ToString().TrimEnd());
                                }
                                else
                                {
                                    newDataRow[colIndex] = dataRow[col].ToString().TrimEnd();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Blank cells are left empty. A non-empty cell that cannot be converted is reported.
                            if (dataRow[col].ToString().Trim().Length > 0)
                                myError += "[" + row.ToString() + ", " + colName + "] " + ex.Message + System.Environment.NewLine;
                        }
                    }
                }

                // RowNo keeps the source line number, counting the first data line as 1, so master
                // rows can be traced back to the text.
                newDataRow["RowNo"] = row;

                newDataRow.EndEdit();

                myImportJournalEntryTable.Rows.Add(newDataRow);
            }

            // Try to load the table
            List<string> inStrList = new List<string>();

            // Every imported DocNo, blanks and <<NEW>> included, goes to LoadJournalEntryTable, so
            // documents already stored under those numbers are available before validation.
            foreach (DataRow dataRow in myImportJournalEntryTable.Rows)
            {
                inStrList.Add(dataRow["DocNo"].ToString().Trim());
            }

            // The order matters: the existing documents and the lookup tables must be loaded
            // before InsertIntoDataSet validates against them. In this class both loaders are
            // empty virtual methods.
            LoadJournalEntryTable(StringHelper.ToList2String(inStrList.ToArray()));
            LoadFKTable();
            InsertIntoDataSet();

            // By this point SplitTable has written a DocKey into every import row; AcceptChanges
            // marks those rows unchanged.
            myImportJournalEntryTable.AcceptChanges();

            // Returns true whenever data rows exist, even if every master ended with Status Error
            // or myError holds messages.
            if (myImportJournalEntryTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        private void InsertIntoDataSet()
        {
            // TextColumnIndex must run before SplitTable, because SplitTable calls UpdateDataSet,
            // whose length checks read the column index fields.
            TextColumnIndex();
            SplitTable();

            // This is the second validation pass. Each master is checked again once per detail
            // line, now with every master present, so duplicate DocNo values within the import are
            // caught in both directions. A master with no lines keeps only the result of the check
            // in InsertIntoMasterTable, and its totals are 0.
            foreach (System.Data.DataRow currentRow in myJournalEntryMaster.Rows)
            {
                System.Decimal TotalDR = 0;
                System.Decimal TotalCR = 0;
                DataRow[] detailRows = myJournalEntryDetail.Select("DocKey = '" + currentRow["DocKey"].ToString() + "'");
                string statusDesc = "";
                bool isFirstTime = true;

                foreach (System.Data.DataRow detailRow in detailRows)
                {
                    UpdateDataSet(currentRow, detailRow, statusDesc, isFirstTime);
                    statusDesc = currentRow["StatusDesc"].ToString();
                    isFirstTime = false;
                    // Totals add DR and CR across the lines. Example: lines with DR 100 and DR 50
                    // plus one line with CR 150 give TotalDR 150 and TotalCR 150.
                    TotalDR += CYDETOR.Data.Convert.ToDecimal(detailRow["DR"]);
                    TotalCR += CYDETOR.Data.Convert.ToDecimal(detailRow["CR"]);
                }
                currentRow["TotalDR"] = TotalDR;
                currentRow["TotalCR"] = TotalCR;
            }
            DataColumn colMaster = myJournalEntryMaster.Columns["DocKey"];
            DataColumn colDetail = myJournalEntryDetail.Columns["DocKey"];

            // A new DataSet is built on each call. The relation is created with createConstraints
            // false, so detail rows whose DocKey has no master row, such as lines under a header
            // treated as blank, raise no constraint error.
            myImportJournalEntryDataSet = new DataSet();
            myImportJournalEntryDataSet.Tables.Add(myJournalEntryMaster);
            myImportJournalEntryDataSet.Tables.Add(myJournalEntryDetail);
            myImportJournalEntryDataSet.Relations.Add("MasterDetailRelation", colMaster, colDetail, false);
        }

        /// <summary>
        /// Import to database
        /// </summary>
        public bool SaveDataSet()
        {
            // Becomes true once at least one document has been saved, and stays true even if later
            // documents fail.
            bool haveSaved = false;

            myImportJournalEntryTable.AcceptChanges();

            // One command serves every document in the loop, and the bypass flag is set on it
            // before the first Save.
            JournalEntryCommand journalEntryCmd = JournalEntryCommand.Create(myDBSetting);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntry journalEntryMasterRec = null;
            journalEntryCmd.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;

            foreach (System.Data.DataRow masterRow in myJournalEntryMaster.Rows)
            {
                try
                {
                    // Masters whose Status equals the localized Error code are skipped without a
                    // new message. Both a failed check and the duplicate-DocNo rule set this
                    // status.
                    if (masterRow["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;
                    // Edit
                    try
                    {
                        // Existing documents are matched by trimmed DocNo against the rows loaded
                        // into JournalEntryTable, and a match is opened with Edit using its
                        // DocKey. If the search or Edit throws, the catch clears the record, so
                        // the document is added as new under the same DocNo.
                        DataRow[] searchResult = JournalEntryTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(masterRow["DocNo"].ToString().Trim()) + "'");

                        if (searchResult.Length != 0)
                        {
                            journalEntryMasterRec = journalEntryCmd.Edit(CYDETOR.Data.Convert.ToInt64(searchResult[0]["DocKey"]));
                        }
                        else
                        {
                            journalEntryMasterRec = null;
                        }

                    }
                    catch (Exception)
                    {
                        journalEntryMasterRec = null;
                    }

                    // Edit failed
                    if (journalEntryMasterRec == null)
                    {
                        // On the add path every header field is copied from the master row, blank
                        // cells included, so a blank imported field becomes an empty or default
                        // value on the new document.
                        journalEntryMasterRec = journalEntryCmd.AddNew();
                        journalEntryMasterRec.DisableCalculateNetTotal();

                        // A DocNo of <<NEW>>, matched in any case after trimming, takes the next
                        // number from the "JE" numbering for the document's DocDate. The generated
                        // number is written back into the master row, so the displayed grid shows
                        // it.
                        if (masterRow["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            string newDocNo = Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("JE", "", CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                            masterRow["DocNo"] = newDocNo;
                        }

                        journalEntryMasterRec.DocNo = masterRow["DocNo"].ToString();
                        journalEntryMasterRec.DocNo2 = masterRow["DocNo2"].ToString();
                        journalEntryMasterRec.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        journalEntryMasterRec.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                        journalEntryMasterRec.JournalType = masterRow["JOURNALTYPE"].ToString();
                        journalEntryMasterRec.Description = masterRow["Description"].ToString();
                        journalEntryMasterRec.CurrencyCode = masterRow["CurrencyCode"].ToString();
                        journalEntryMasterRec.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                        journalEntryMasterRec.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                        journalEntryMasterRec.Note = masterRow["Note"].ToString();
                        journalEntryMasterRec.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);

                        // Each detail row carrying this master's DocKey becomes one document line,
                        // added in the order Select returns them.
                        foreach (DataRow detailRow in myJournalEntryDetail.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
                        {
                            JournalEntryDetail journalEntryDetail = journalEntryMasterRec.AddDetail();
                            journalEntryDetail.AccNo = detailRow["AccNo"].ToString();
                            journalEntryDetail.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(detailRow["ToAccountRate"]);

                            // Blank optional codes are stored as DBNull rather than empty strings.
                            // Non-blank values are cast directly to string, and the same rule
                            // repeats for the other codes and tax reference fields below.
                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.DeptNo = System.DBNull.Value;
                            else
                                journalEntryDetail.DeptNo = (string)detailRow["DeptNo"];

                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.ProjNo = System.DBNull.Value;
                            else
                                journalEntryDetail.ProjNo = (string)detailRow["ProjNo"];

                            journalEntryDetail.Description = detailRow["Description"].ToString();
                            journalEntryDetail.FurtherDescription = detailRow["FurtherDescription"].ToString();
                            journalEntryDetail.RefNo2 = detailRow["RefNo2"].ToString();
                            if (detailRow[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                journalEntryDetail.Row[SALESAGENTTABLENAME] = null;
                            else
                                journalEntryDetail.Row[SALESAGENTTABLENAME] = (string)detailRow[SALESAGENTTABLENAME];
                            // A blank SupplyPurchase defaults to "S"; any other value is copied
                            // unchanged.
                            if (detailRow["SupplyPurchase"].ToString().Trim().Length == 0)
                                journalEntryDetail.Row["SupplyPurchase"] = "S";
                            else
                                journalEntryDetail.Row["SupplyPurchase"] = (string)detailRow["SupplyPurchase"];
                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxPermitNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxPermitNo = (string)detailRow["TaxPermitNo"];

                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxExportCountry = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxExportCountry = (string)detailRow["TaxExportCountry"];

                            if (detailRow["TaxBRNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxBRNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxBRNo = (string)detailRow["TaxBRNo"];
                            if (detailRow["TaxRegisterNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxRegisterNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxRegisterNo = (string)detailRow["TaxRegisterNo"];
                            if (detailRow["TaxBName"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxBName = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxBName = (string)detailRow["TaxBName"];
                            if (detailRow["TaxRefNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxRefNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxRefNo = (string)detailRow["TaxRefNo"];

                            // TaxBillDate goes through ToDBDateTime without a blank test, so an
                            // empty import cell arrives as the DBNull the cell holds.
                            journalEntryDetail.TaxBillDate = CYDETOR.Data.Convert.ToDBDateTime(detailRow["TaxBillDate"]);
                            if (detailRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxType = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxType = (string)detailRow[TAXTYPETABLENAME];

                            // CR and DR are assigned only when the cell has text and converts to a
                            // value above 0. For CR "0" or "-5", the line's CR stays as AddDetail
                            // created it.
                            if (detailRow["CR"].ToString().Trim().Length > 0 && (decimal)CYDETOR.Data.Convert.ToDBDecimal(detailRow["CR"]) > 0)
                            {
                                journalEntryDetail.CR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["CR"]);
                            }
                            if (detailRow["DR"].ToString().Trim().Length > 0 && (decimal)CYDETOR.Data.Convert.ToDBDecimal(detailRow["DR"]) > 0)
                            {
                                journalEntryDetail.DR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["DR"]);
                            }
                            // Taxable and tax amounts are copied only when the header row had the
                            // matching TAXABLE column. TaxCR and TaxDR follow those flags even
                            // when their own headers were absent, in which case their DBNull cells
                            // pass through ToDBDecimal.
                            if (isTaxableCRExist)
                            {
                                journalEntryDetail.TaxableCR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxableCR"]);
                                journalEntryDetail.TaxCR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxCR"]);
                            }
                            if (isTaxableDRExist)
                            {
                                journalEntryDetail.TaxableDR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxableDR"]);
                                journalEntryDetail.TaxDR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxDR"]);
                            }

                            // TaxAdjustment is written only when the cell holds a value, leaving
                            // the line default otherwise.
                            if (!detailRow.IsNull("TaxAdjustment"))
                            {
                                journalEntryDetail.TaxAdjustment = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxAdjustment"]);
                            }
                            // Detail UDF values are read from the detail table's UDF_ columns,
                            // where InsertIntoDetailTable stored them. A DBNull value leaves that
                            // UDF on the line unchanged.
                            for (int i = 0; i < myJournalEntryDTLUDFTable.Count; i++)
                            {
                                if (detailRow["UDF_" + myJournalEntryDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    journalEntryDetail.UDF[myJournalEntryDTLUDFTable[i].Name] = detailRow["UDF_" + myJournalEntryDTLUDFTable[i].Name];
                                }
                            }
                        }

                        // Master UDFs follow the same rule: only cells with a value overwrite the
                        // document's UDF.
                        for (int i = 0; i < myJournalEntryUDFTable.Count; i++)
                        {
                            if (masterRow["UDF_" + myJournalEntryUDFTable[i].Name] != System.DBNull.Value)
                            {
                                journalEntryMasterRec.UDF[myJournalEntryUDFTable[i].Name] = masterRow["UDF_" + myJournalEntryUDFTable[i].Name];
                            }
                        }

                        // The DisableCalculateNetTotal and EnableCalculateNetTotal calls bracket
                        // every field and line assignment of the add path.
                        journalEntryMasterRec.EnableCalculateNetTotal();

                    }
                    else //edit
                    {
                        // On the edit path, a header field is overwritten only when the master
                        // cell has a non-blank value, so an empty cell keeps the stored value.
                        // InclusiveTax is the exception and is always written.
                        journalEntryMasterRec.DisableCalculateNetTotal();

                        if ((masterRow["DocNo2"] != System.DBNull.Value) && masterRow["DocNo2"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.DocNo2 = masterRow["DocNo2"].ToString();
                        }

                        if (masterRow["DocDate"] != System.DBNull.Value)
                        {
                            journalEntryMasterRec.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
                        }
                        if (masterRow["TaxDate"] != System.DBNull.Value)
                        {
                            journalEntryMasterRec.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
                        }
                        if ((masterRow["JOURNALTYPE"] != System.DBNull.Value) && masterRow["JOURNALTYPE"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.JournalType = masterRow["JOURNALTYPE"].ToString();
                        }
                        if ((masterRow["Description"] != System.DBNull.Value) && masterRow["Description"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.Description = masterRow["Description"].ToString();
                        }
                        if (masterRow["CurrencyCode"] != System.DBNull.Value && masterRow["CurrencyCode"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.CurrencyCode = masterRow["CurrencyCode"].ToString();
                        }
                        // Currency rates are also skipped when they convert to 0, so a zero cell
                        // keeps the stored rate rather than writing 0.
                        if (CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]) != (decimal)0 && masterRow["CurrencyRate"] != System.DBNull.Value && masterRow["CurrencyRate"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]) != (decimal)0 && masterRow["ToTaxCurrencyRate"] != System.DBNull.Value && masterRow["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"].ToString());
                        }
                        if (masterRow["Note"] != System.DBNull.Value && masterRow["Note"].ToString().Trim() != "")
                        {
                            journalEntryMasterRec.Note = masterRow["Note"].ToString();
                        }

                        journalEntryMasterRec.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);

                        // All stored lines are cleared and rebuilt from the import, so the edited
                        // document ends with exactly the imported lines. A line that is absent
                        // from the text is removed from the document.
                        journalEntryMasterRec.ClearDetails();

                        // The line mapping matches the add path, except that TaxAdjustment is
                        // converted through ToDecimal and cast to DBDecimal.
                        foreach (DataRow detailRow in myJournalEntryDetail.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
                        {
                            JournalEntryDetail journalEntryDetail = journalEntryMasterRec.AddDetail();
                            journalEntryDetail.AccNo = detailRow["AccNo"].ToString();
                            journalEntryDetail.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(detailRow["ToAccountRate"]);

                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.DeptNo = System.DBNull.Value;
                            else
                                journalEntryDetail.DeptNo = (string)detailRow["DeptNo"];

                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.ProjNo = System.DBNull.Value;
                            else
                                journalEntryDetail.ProjNo = (string)detailRow["ProjNo"];
                            journalEntryDetail.Description = detailRow["Description"].ToString();
                            journalEntryDetail.FurtherDescription = detailRow["FurtherDescription"].ToString();
                            journalEntryDetail.RefNo2 = detailRow["RefNo2"].ToString();

                            if (detailRow[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                journalEntryDetail.Row[SALESAGENTTABLENAME] = null;
                            else
                                journalEntryDetail.Row[SALESAGENTTABLENAME] = (string)detailRow[SALESAGENTTABLENAME];
                            if (detailRow["SupplyPurchase"].ToString().Trim().Length == 0)
                                journalEntryDetail.Row["SupplyPurchase"] = "S";
                            else
                                journalEntryDetail.Row["SupplyPurchase"] = (string)detailRow["SupplyPurchase"];
                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxPermitNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxPermitNo = (string)detailRow["TaxPermitNo"];

                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxExportCountry = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxExportCountry = (string)detailRow["TaxExportCountry"];
                            if (detailRow["TaxBRNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxBRNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxBRNo = (string)detailRow["TaxBRNo"];
                            if (detailRow["TaxRegisterNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxRegisterNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxRegisterNo = (string)detailRow["TaxRegisterNo"];
                            if (detailRow["TaxBName"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxBName = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxBName = (string)detailRow["TaxBName"];
                            if (detailRow["TaxRefNo"].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxRefNo = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxRefNo = (string)detailRow["TaxRefNo"];

                            journalEntryDetail.TaxBillDate = CYDETOR.Data.Convert.ToDBDateTime(detailRow["TaxBillDate"]);
                            if (detailRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                journalEntryDetail.TaxType = System.DBNull.Value;
                            else
                                journalEntryDetail.TaxType = (string)detailRow[TAXTYPETABLENAME];

                            if (detailRow["CR"].ToString().Trim().Length > 0 && (decimal)CYDETOR.Data.Convert.ToDBDecimal(detailRow["CR"]) > 0)
                            {
                                journalEntryDetail.CR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["CR"]);
                            }
                            if (detailRow["DR"].ToString().Trim().Length > 0 && (decimal)CYDETOR.Data.Convert.ToDBDecimal(detailRow["DR"]) > 0)
                            {
                                journalEntryDetail.DR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["DR"]);
                            }
                            if (isTaxableCRExist)
                            {
                                journalEntryDetail.TaxableCR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxableCR"]);
                                journalEntryDetail.TaxCR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxCR"]);
                            }
                            if (isTaxableDRExist)
                            {
                                journalEntryDetail.TaxableDR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxableDR"]);
                                journalEntryDetail.TaxDR = CYDETOR.Data.Convert.ToDBDecimal(detailRow["TaxDR"]);
                            }
                            if (!detailRow.IsNull("TaxAdjustment"))
                            {
                                journalEntryDetail.TaxAdjustment = (DBDecimal)CYDETOR.Data.Convert.ToDecimal(detailRow["TaxAdjustment"]);
                            }

                            for (int i = 0; i < myJournalEntryDTLUDFTable.Count; i++)
                            {
                                if (detailRow["UDF_" + myJournalEntryDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    journalEntryDetail.UDF[myJournalEntryDTLUDFTable[i].Name] = detailRow["UDF_" + myJournalEntryDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myJournalEntryUDFTable.Count; i++)
                        {
                            if (masterRow["UDF_" + myJournalEntryUDFTable[i].Name] != System.DBNull.Value)
                            {
                                journalEntryMasterRec.UDF[myJournalEntryUDFTable[i].Name] = masterRow["UDF_" + myJournalEntryUDFTable[i].Name];
                            }
                        }

                        journalEntryMasterRec.EnableCalculateNetTotal();
                    }

                    // Save receives the logged-in user id. IsImported is set only after Save
                    // returns, so a document that throws stays in the master table with its
                    // exception message in StatusDesc, and the loop moves on to the next one.
                    journalEntryMasterRec.Save(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    haveSaved = true;
                    masterRow["IsImported"] = true;
                }
                catch (AppException ex)
                {
                    // Both catches only replace StatusDesc with the message and leave Status as
                    // validation set it.
                    masterRow["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    masterRow["StatusDesc"] = ex.Message;
                }
            }

            // Saved documents and their lines are removed, leaving only skipped or failed ones for
            // display and for a later retry.
            ClearRowThatImported();

            myImportJournalEntryTable.AcceptChanges();

            // The import table is not trimmed. JournalEntryTable is reloaded for the DocNo values
            // it holds, so later lookups reflect what this call stored.
            List<string> inStrList = new List<string>();

            foreach (DataRow dataRow in myImportJournalEntryTable.Rows)
            {
                inStrList.Add(dataRow["DocNo"].ToString().Trim());
            }

            this.LoadJournalEntryTable(StringHelper.ToList2String(inStrList.ToArray()));

            return haveSaved;
        }

        private void ClearRowThatImported()
        {
            // Select returns an array, so removing rows inside the loop does not disturb the
            // iteration. A document's detail lines are removed first, then its master.
            foreach (System.Data.DataRow masterRow in myJournalEntryMaster.Select("IsImported = True"))
            {
                foreach (System.Data.DataRow detailRow in myJournalEntryDetail.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
                {
                    myJournalEntryDetail.Rows.Remove(detailRow);
                }

                myJournalEntryMaster.Rows.Remove(masterRow);
            }
        }

        /// <summary>
        /// Update the data in the dataset
        /// </summary>
        public void UpdateDataSet(System.Data.DataRow rCurrent, System.Data.DataRow rDetail, string statusDesc, bool isFirstTime)
        {
            // Checks one master row, optionally together with one of its detail rows, and writes
            // the outcome into the master's Successed, Status and StatusDesc. Every failed check
            // sets canUpdate to false and appends a line to StatusDesc, and nothing later sets it
            // back to true.
            bool canUpdate = true;

            if (statusDesc.Length > 0)
                canUpdate = false;

            bool newRecord = false;

            // On the first call for a master, StatusDesc is cleared and canUpdate is forced true,
            // ignoring the incoming text. Later calls restore the accumulated text, so new
            // messages append to it.
            if (isFirstTime)
            {
                rCurrent["StatusDesc"] = "";
                canUpdate = true;
            }
            else
            {
                rCurrent["StatusDesc"] = statusDesc;
            }

            // Check if we can find this DocNo in database
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0 || JournalEntryTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                newRecord = true;


            #region Check if FK found
            // Header checks run only on the first call for a master, so each header message
            // appears once however many lines the document has.
            if (isFirstTime)
            {
                // An empty DocNo always counts as a new record and is rejected here. A non-empty
                // DocNo that is absent from JournalEntryTable makes a new record, and <<NEW>> is
                // always one.
                if (newRecord && rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // A JournalType is optional at this point, but when given it must be a key in
                // JournalTypeTable. Whether it may be empty for a new document is checked further
                // down.
                if (rCurrent["JOURNALTYPE"].ToString().Trim().Length > 0 && JournalTypeTable.Rows.Find(rCurrent["JOURNALTYPE"]) == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // Check Currency Rate
                if (rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
                {
                    string strCurrencyCode = rCurrent["CurrencyCode"].ToString();
                    // The rate comes from the data, not the text. The local currency gets 1, and
                    // any other currency takes CurrencyRate from its CurrencyTable row,
                    // overwriting the imported value. Example: with local code L, a row with code
                    // L and rate 4.2 ends with rate 1.
                    if (strCurrencyCode == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                    else
                    {
                        DataRow currencyRow = CurrencyTable.Rows.Find(strCurrencyCode);

                        if (currencyRow != null)
                        {
                            rCurrent["CurrencyRate"] = currencyRow["CurrencyRate"];
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + System.Environment.NewLine;
                        }
                    }
                }
                // This check runs even without a CurrencyCode, so an imported rate that converts
                // to 0 is rejected. With a code, the value checked is the one just derived.
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // Check To Tax Currency Rate
                if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "")
                {
                    // Only a negative ToTaxCurrencyRate is rejected here; a value of 0 passes.
                    if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Check Currency Code
                if (rCurrent["CurrencyCode"].ToString().Trim().Length > 0)
                {
                    // A code that is found is written back as it is stored in CurrencyTable. When
                    // the table's lookup is case-insensitive, this replaces a typed spelling such
                    // as "usd" with the stored one.
                    DataRow currencyRow = CurrencyTable.Rows.Find(rCurrent["CurrencyCode"]);

                    if (currencyRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rCurrent["CurrencyCode"] = currencyRow["CurrencyCode"];
                    }
                }
            }
            // The fiscal start date is read on every call, including header-only calls. On line
            // calls it gates the rule that a line without an account may carry no amount: with a
            // start of 1 Jan and DocDate 15 Jan, an empty AccNo with DR 100 fails, while DR 0 and
            // CR 0 pass.
            DateTime actualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            // Line checks run only when a detail row is given; InsertIntoMasterTable passes null.
            if (rDetail != null)
            {
                // Check Account
                if (rDetail["AccNo"].ToString().Trim().Length != 0)
                {
                    // A blank AccNo is not looked up here; for new documents the required-field
                    // check below reports it. ToAccountRate must convert to more than 0, and an
                    // imported cell left blank carries the column default of 1.
                    if (!AccountTable.Rows.Contains(rDetail["AccNo"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += "[" + rDetail["AccNo"].ToString() + "] - " + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Check To Account Rate
                if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                //Check Account Activity
                if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate && rDetail["AccNo"].ToString().Trim().Length == 0)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(rDetail["DR"]) != 0 || CYDETOR.Data.Convert.ToDecimal(rDetail["CR"]) != 0)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                // Check ProjNo
                if (rDetail["ProjNo"].ToString().Trim().Length > 0)
                {
                    // ProjNo, DeptNo, TaxType and SalesAgent follow one pattern. A blank value is
                    // allowed, an unknown code adds a bracketed message naming it, and a code that
                    // is found is written back into the detail row as stored in its lookup table.
                    DataRow projectRow = ProjectTable.Rows.Find(rDetail["ProjNo"]);

                    if (projectRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += "[" + rDetail["ProjNo"].ToString() + "] - " + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["ProjNo"] = projectRow["ProjNo"];
                    }
                }

                // Check DeptNo
                if (rDetail["DeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow departmentRow = DepartmentTable.Rows.Find(rDetail["DeptNo"]);

                    if (departmentRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += "[" + rDetail["DeptNo"].ToString() + "] - " + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["DeptNo"] = departmentRow["DeptNo"];
                    }
                }

                // Check Tax Type
                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow taxTypeRow = TaxTypeTable.Rows.Find(rDetail[TAXTYPETABLENAME]);

                    if (taxTypeRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += "[" + rDetail[TAXTYPETABLENAME].ToString() + "] - " + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail[TAXTYPETABLENAME] = taxTypeRow[TAXTYPETABLENAME];
                    }
                }

                // Check Sales Agent
                if (rDetail[SALESAGENTTABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow salesAgentRow = SalesAgentTable.Rows.Find(rDetail[SALESAGENTTABLENAME]);

                    if (salesAgentRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += "[" + rDetail[SALESAGENTTABLENAME].ToString() + "] - " + Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail[SALESAGENTTABLENAME] = salesAgentRow[SALESAGENTTABLENAME];
                    }
                }


            }

            if (newRecord)
            {
                // Required fields apply to new documents only. An edit may leave header cells
                // blank, and SaveDataSet then keeps the stored values. The AccNo check reads the
                // detail row but reports into the master's StatusDesc.
                CheckRequiredColumnforJournalEntry("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumnforJournalEntry("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumnforJournalEntry("JOURNALTYPE", rCurrent, ref canUpdate);
                CheckRequiredColumnforJournalEntry("CurrencyCode", rCurrent, ref canUpdate);
                if (rDetail != null)
                {
                    CheckRequiredColumnforJournalEntryDetail("AccNo", rCurrent, rDetail, ref canUpdate);
                }
            }

            // The DocNo2 limit is read as MaxLength from a schema query. The other limits are
            // fixed numbers, except ProjNo, which takes CodeSize.GetProjNoSize.
            int docNo2Length = myDBSetting.GetSchema("SELECT DocNo2 FROM CB").Columns["DocNo2"].MaxLength;
            // Each length check finds its column in the master or detail row by the header's
            // upper-case name. A header absent from the text, or one that names no column of that
            // table, is skipped. Example: a DOCNO cell of 21 characters exceeds the limit of 20
            // and sends the document to Error.
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colDocNo2Index, rCurrent, docNo2Length, ref canUpdate);
            CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colDocDescriptionIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);
            if (rDetail != null)
            {
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CYDETOR.TelroNex.Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colDescriptionIndex, rCurrent, rDetail, 100, ref canUpdate);
                CheckDetailStringLength(colRefNo2Index, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colTaxExportCountryIndex, rCurrent, rDetail, 50, ref canUpdate);
                CheckDetailStringLength(colTaxBRNoIndex, rCurrent, rDetail, 25, ref canUpdate);
                CheckDetailStringLength(colTaxRegisterNoIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colTaxBNameIndex, rCurrent, rDetail, 80, ref canUpdate);
                CheckDetailStringLength(colTaxRefNoIndex, rCurrent, rDetail, 30, ref canUpdate);
            }

            #region Check UDF
            // For master UDFs, a Text UDF longer than its TextProperties.Size fails; otherwise a
            // required UDF that is DBNull fails. Non-text UDFs get only the required check.
            for (int i = 0; i < myJournalEntryUDFTable.Count; i++)
            {
                Field UDF = myJournalEntryUDFTable[i];
                if (UDF.Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + UDF.Name].ToString().Length > UDF.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, UDF.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (UDF.Properties.Required && rCurrent["UDF_" + UDF.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, UDF.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    if (UDF.Properties.Required && rCurrent["UDF_" + UDF.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, UDF.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
            if (rDetail != null)
            {
                // Detail UDFs are read from the detail row's UDF_ columns, but their messages go
                // to the master's StatusDesc.
                for (int i = 0; i < myJournalEntryDTLUDFTable.Count; i++)
                {
                    Field UDF = myJournalEntryDTLUDFTable[i];
                    if (UDF.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + UDF.Name].ToString().Length > UDF.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, UDF.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else if (UDF.Properties.Required && rDetail["UDF_" + UDF.Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, UDF.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        if (UDF.Properties.Required && rDetail["UDF_" + UDF.Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, UDF.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
            #endregion

            // Check for existance of a record if Duplicate Action = "Don't Import"
            if (duplicateDocNoAction != "Update")
            {
                // Unless duplicates are being updated, a DocNo already in JournalEntryTable sets
                // canUpdate false, which ends in Status Error below. The Status written here is
                // always replaced by the final outcome.
                DataRow[] searchResult = JournalEntryTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");

                rCurrent.BeginEdit();
                if (searchResult.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }

            // Check not same doc no import
            if (canUpdate)
            {
                // Two masters with the same DocNo in one import are rejected; <<NEW>> and the
                // row's own DocKey are excluded. Select sees only rows already added, so the pass
                // from InsertIntoMasterTable catches only later repeats, while the pass from
                // InsertIntoDataSet sees every master. Example: masters with DocKey 0 and DocKey 3
                // that both carry J1 are each flagged in the second pass. This check runs only
                // while canUpdate is still true.
                DataRow[] searchResult = myJournalEntryMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and DocKey <> " + rCurrent["DocKey"].ToString());

                rCurrent.BeginEdit();
                if (searchResult.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateDocNoInImportList) + System.Environment.NewLine;
                    canUpdate = false;
                }
                rCurrent.EndEdit();
            }


            #endregion Check if FK found

            // The outcome is Successed true with Status New for a document not yet stored, or
            // Update for one found in JournalEntryTable. Otherwise Successed is false and Status
            // is Error, which SaveDataSet skips.
            if (canUpdate)
            {
                if (newRecord)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                    return;
                }

                rCurrent.BeginEdit();
                rCurrent["Successed"] = true;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                rCurrent.EndEdit();
                return;
            }

            rCurrent.BeginEdit();
            rCurrent["Successed"] = false;
            rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
            rCurrent.EndEdit();
        } // UpdateDataSet

        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            // An index of -1 means the header was absent from the text, so there is no imported
            // value to measure.
            if (textColIndex == -1)
                return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            // This applies the same test to the detail row but writes the message on the master,
            // so all of a document's problems collect in one StatusDesc.
            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rDetail[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        private void CheckRequiredColumnforJournalEntry(string columnName, System.Data.DataRow rCurrent, ref bool canUpdate)
        {
            // A column missing from the table is not checked. A value that is empty after trimming
            // fails, and that includes DBNull, whose ToString is empty.
            if (rCurrent.Table.Columns.Contains(columnName))
            {
                if (rCurrent[columnName].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        private void CheckRequiredColumnforJournalEntryDetail(string columnName, System.Data.DataRow rCurrent, System.Data.DataRow rDetail, ref bool canUpdate)
        {
            // This applies the same emptiness test to a detail column, reporting on the master row
            // so the whole document fails.
            if (rDetail.Table.Columns.Contains(columnName))
            {
                if (rDetail[columnName].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        private void SplitTable()
        {
            // Both split tables are cloned from the loaded database tables, so they share those
            // columns, UDF_ columns included. Their null rules are then relaxed so partly filled
            // rows can be added and later reported by validation, instead of throwing on Rows.Add.
            myJournalEntryMaster = JournalEntryTable.Clone();
            myJournalEntryMaster = RemoveDBNullConstrains(myJournalEntryMaster);
            // The extra columns hold the source line number, the validation outcome and the saved
            // flag; only the split tables carry them, not the database table.
            myJournalEntryMaster.Columns.Add(AddColumn("RowNo", System.Type.GetType("System.Int32"), true));
            myJournalEntryMaster.Columns.Add(AddColumn("Successed", System.Type.GetType("System.Boolean"), true));
            myJournalEntryMaster.Columns.Add(AddColumn("Status", System.Type.GetType("System.String"), true));
            myJournalEntryMaster.Columns.Add(AddColumn("StatusDesc", System.Type.GetType("System.String"), true));
            myJournalEntryMaster.Columns.Add(AddColumn("IsImported", System.Type.GetType("System.Boolean"), true));
            // DocDate and TaxDate are dropped and added back as DateTime columns, which also moves
            // them to the end of the column list.
            myJournalEntryMaster.Columns.Remove("DocDate");
            myJournalEntryMaster.Columns.Add(AddColumn("DocDate", System.Type.GetType("System.DateTime"), true));
            myJournalEntryMaster.Columns.Remove("TaxDate");
            myJournalEntryMaster.Columns.Add(AddColumn("TaxDate", System.Type.GetType("System.DateTime"), true));

            myJournalEntryDetail = JournalEntryDetailTable.Clone();
            myJournalEntryDetail = RemoveDBNullConstrains(myJournalEntryDetail);
            // oldDockey and the old* values describe the header of the document being built.
            // dtlkey is a single counter shared by masters and lines.
            Int64 oldDockey = 0;
            string oldDocNo = "";
            DateTime oldDate = System.DateTime.Now;
            DateTime oldTaxDate = System.DateTime.Now;
            string oldJournalType = "";
            string oldDocDescription = "";
            string oldCurrencyCode = "";
            string oldNote = "";
            string oldInclusiveTax = "";
            int dtlkey = 0;

            foreach (System.Data.DataRow currentRow in myImportJournalEntryTable.Rows)
            {
                // A row whose header cells are blank continues the previous document when one
                // exists. On the first row nothing precedes it, so the header comparison below
                // decides.
                if (CheckBlank(currentRow) && oldDocNo.Length > 0)
                {
                    currentRow["DocKey"] = oldDockey;
                }
                else if (currentRow["DocNo"].ToString() != oldDocNo
                || CYDETOR.Data.Convert.ToDateTime(currentRow["DocDate"]) != oldDate
                || CYDETOR.Data.Convert.ToDateTime(currentRow["TaxDate"]) != oldTaxDate
                || currentRow["JOURNALTYPE"].ToString() != oldJournalType
                || currentRow["DocumentDescription"].ToString() != oldDocDescription
                || currentRow["CurrencyCode"].ToString() != oldCurrencyCode
                || currentRow["Note"].ToString() != oldNote
                || currentRow["InclusiveTax"].ToString() != oldInclusiveTax)
                {
                    oldDockey = dtlkey++;
                    currentRow["DocKey"] = oldDockey;
                    oldDocNo = currentRow["DocNo"].ToString();
                    oldDate = CYDETOR.Data.Convert.ToDateTime((currentRow["DocDate"]));
                    oldTaxDate = CYDETOR.Data.Convert.ToDateTime((currentRow["TaxDate"]));
                    oldJournalType = currentRow["JOURNALTYPE"].ToString();
                    oldDocDescription = currentRow["DocumentDescription"].ToString();
                    oldCurrencyCode = currentRow["CurrencyCode"].ToString();
                    oldNote = currentRow["Note"].ToString();
                    oldInclusiveTax = currentRow["InclusiveTax"].ToString();

                    InsertIntoMasterTable(currentRow);
                }
                else
                {
                    // A row with the same header as the previous one is another line of that
                    // document.
                    currentRow["DocKey"] = oldDockey;
                }

                // Every row, including the first of each document, also becomes a detail line
                // unless InsertIntoDetailTable finds it blank.
                InsertIntoDetailTable(currentRow, dtlkey++);
            }
        }

        private bool CheckBlank(System.Data.DataRow rCurrent)
        {
            // A header counts as blank when DocNo, DocNo2, JournalType, CurrencyCode, Note and
            // InclusiveTax are empty, TaxDate is DBNull, and DocDate is DBNull or today's date.
            // DocumentDescription and the rates are not examined.
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0 &&
               ((rCurrent["DocDate"] == System.DBNull.Value) || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == System.DateTime.Today) &&
               rCurrent["TaxDate"] == System.DBNull.Value && rCurrent["JOURNALTYPE"].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 &&
               rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Removes the null constrains.
        /// </summary>
        /// <param name="inputTable">The input table.</param>
        /// <returns>table with null constraints removed</returns>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            // Null input returns null. Otherwise every column of the given table is changed in
            // place, and the same instance is returned.
            if (inputTable == null)
            {
                return null;
            }
            foreach (DataColumn column in inputTable.Columns)
            {
                column.AllowDBNull = true;
            }
            return inputTable;
        }


        private void InsertIntoMasterTable(System.Data.DataRow rCurrent)
        {
            #region Determine if adding a blank record
            // This is the same test as CheckBlank. A blank header adds no master row, although
            // SplitTable still assigns its DocKey to the row's lines.
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0 &&
                ((rCurrent["DocDate"] == System.DBNull.Value) || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == System.DateTime.Today) &&
                rCurrent["TaxDate"] == System.DBNull.Value && rCurrent["JOURNALTYPE"].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 &&
                rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0)
                return;
            #endregion

            System.Data.DataRow rNew = myJournalEntryMaster.NewRow();
            rNew["DocKey"] = rCurrent["DocKey"];
            rNew["DocNo"] = rCurrent["DocNo"];
            rNew["DocNo2"] = rCurrent["DocNo2"];
            rNew["DocDate"] = rCurrent["DocDate"];
            rNew["TaxDate"] = rCurrent["TaxDate"];
            // The import column DocumentDescription feeds the master's Description, while the
            // line-level Description stays on the detail row.
            rNew["Description"] = rCurrent["DocumentDescription"];
            rNew["JOURNALTYPE"] = rCurrent["JOURNALTYPE"];
            rNew["CurrencyCode"] = rCurrent["CurrencyCode"];
            rNew["CurrencyRate"] = rCurrent["CurrencyRate"];
            rNew["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            rNew["InclusiveTax"] = rCurrent["InclusiveTax"];
            rNew["Note"] = rCurrent["Note"];
            rNew["Cancelled"] = rCurrent["Cancelled"];
            // Both the modified and created stamps take the current time and the logged-in user;
            // SaveDataSet does not copy these columns to the saved document.
            rNew["LastModified"] = System.DateTime.Now;
            rNew["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNew["CreatedTimeStamp"] = System.DateTime.Now;
            rNew["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // Additional Columns
            rNew["RowNo"] = rCurrent["RowNo"];
            // YesNo values are stored as text through BooleanToText, RichText values are wrapped
            // again with the configured font and size, and other types are copied. A DBNull cell
            // leaves the master column empty.
            for (int i = 0; i < myJournalEntryUDFTable.Count; i++)
            {
                if (rCurrent["UDF_" + myJournalEntryUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myJournalEntryUDFTable[i].Type == UDFType.YesNo)
                    {
                        rNew["UDF_" + myJournalEntryUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_" + myJournalEntryUDFTable[i].Name]));
                    }
                    else if (myJournalEntryUDFTable[i].Type == UDFType.RichText)
                    {
                        rNew["UDF_" + myJournalEntryUDFTable[i].Name] = Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_" + myJournalEntryUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        rNew["UDF_" + myJournalEntryUDFTable[i].Name] = rCurrent["UDF_" + myJournalEntryUDFTable[i].Name];
                    }
                }
            }

            // Header-only validation runs before Rows.Add, so the duplicate search within the
            // import cannot match this row against itself.
            this.UpdateDataSet(rNew, null, "", true);

            myJournalEntryMaster.Rows.Add(rNew);
        }

        private void InsertIntoDetailTable(System.Data.DataRow rCurrent, Int64 dtlkey)
        {
            #region Determine if adding a blank record

            // A line is skipped when it has no account, project, department, tax type,
            // descriptions or sales agent, its ToAccountRate is 1 (the import default) and CR and
            // DR are both 0. A text row that carries only header data therefore yields a master
            // with no lines. RefNo2 and the tax fields are not examined.
            if (rCurrent["AccNo"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToAccountRate"]) == 1 && rCurrent["ProjNo"].ToString().Length == 0 &&
                rCurrent["DeptNo"].ToString().Length == 0 && rCurrent[TAXTYPETABLENAME].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                rCurrent["FurtherDescription"].ToString().Length == 0 && rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["CR"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["DR"]) == 0)
                return;

            #endregion
            System.Data.DataRow rNew = myJournalEntryDetail.NewRow();
            rNew["Dtlkey"] = dtlkey;
            // The DocKey comes from the value SplitTable wrote into the import row just before
            // this call.
            rNew["DocKey"] = rCurrent["Dockey"];
            rNew["AccNo"] = rCurrent["AccNo"];
            rNew["ToAccountRate"] = rCurrent["ToAccountRate"];
            rNew["ProjNo"] = rCurrent["ProjNo"];
            rNew["DeptNo"] = rCurrent["DeptNo"];
            rNew[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            rNew["Description"] = rCurrent["Description"];
            rNew["FurtherDescription"] = rCurrent["FurtherDescription"];
            rNew["RefNo2"] = rCurrent["RefNo2"];
            rNew[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME];

            rNew["CR"] = rCurrent["CR"];
            rNew["DR"] = rCurrent["DR"];
            rNew["TaxableCR"] = rCurrent["TaxableCR"];
            rNew["TaxableDR"] = rCurrent["TaxableDR"];
            rNew["SupplyPurchase"] = rCurrent["SupplyPurchase"];
            rNew["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            rNew["TaxDR"] = rCurrent["TaxDR"];
            rNew["TaxCR"] = rCurrent["TaxCR"];
            rNew["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            rNew["TaxExportCountry"] = rCurrent["TaxExportCountry"];
            rNew["TaxBRNo"] = rCurrent["TaxBRNo"];
            rNew["TaxRegisterNo"] = rCurrent["TaxRegisterNo"];
            rNew["TaxBName"] = rCurrent["TaxBName"];
            rNew["TaxRefNo"] = rCurrent["TaxRefNo"];
            rNew["TaxBillDate"] = rCurrent["TaxBillDate"];
            // Detail UDFs move from the import's UDF_DETAIL_ columns into the detail table's UDF_
            // columns, with the same type conversions as the master UDFs.
            for (int i = 0; i < myJournalEntryDTLUDFTable.Count; i++)
            {
                if (rCurrent["UDF_DETAIL_" + myJournalEntryDTLUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myJournalEntryDTLUDFTable[i].Type == UDFType.YesNo)
                    {
                        rNew["UDF_" + myJournalEntryDTLUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myJournalEntryDTLUDFTable[i].Name]));
                    }
                    else if (myJournalEntryDTLUDFTable[i].Type == UDFType.RichText)
                    {
                        rNew["UDF_" + myJournalEntryDTLUDFTable[i].Name] = Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_DETAIL_" + myJournalEntryDTLUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        rNew["UDF_" + myJournalEntryDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myJournalEntryDTLUDFTable[i].Name];
                    }
                }
            }

            myJournalEntryDetail.Rows.Add(rNew);
        }

        private void TextColumnIndex()
        {
            // Each index is the header's position in myTextCols, or -1 when the header is absent.
            // For a repeated header, Array.IndexOf gives the first position.
            this.colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            this.colDocNo2Index = Array.IndexOf(myTextCols, "DOCNO2");
            this.colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            this.colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            this.colJournalTypeIndex = Array.IndexOf(myTextCols, "JOURNALTYPE");
            this.colDocDescriptionIndex = Array.IndexOf(myTextCols, "DOCUMENTDESCRIPTION");
            this.colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            this.colCurrencyRateIndex = Array.IndexOf(myTextCols, "CURRENCYRATE");
            this.colToTaxCurrencyRateIndex = Array.IndexOf(myTextCols, "TOTAXCURRENCYRATE");
            this.colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            this.colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            this.colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            this.colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            this.colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            this.colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            this.colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            this.colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            this.colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            this.colTaxTypeIndex = Array.IndexOf(myTextCols, "TAXTYPE");
            this.colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            this.colFurtherDescriptionIndex = Array.IndexOf(myTextCols, "FURTHERDESCRIPTION");
            this.colRefNo2Index = Array.IndexOf(myTextCols, "REFNO2");
            this.colSalesAgentIndex = Array.IndexOf(myTextCols, "SALESAGENT");
            this.colCRIndex = Array.IndexOf(myTextCols, "CR");
            this.colDRIndex = Array.IndexOf(myTextCols, "DR");
            this.colTaxableCRIndex = Array.IndexOf(myTextCols, "TAXABLECR");
            this.colTaxableDRIndex = Array.IndexOf(myTextCols, "TAXABLEDR");
            this.colSupplyPurchaseIndex = Array.IndexOf(myTextCols, "SUPPLYPURCHASE");
            this.colTaxAdjustmentIndex = Array.IndexOf(myTextCols, "TAXADJUSTMENT");
            this.colTaxDRIndex = Array.IndexOf(myTextCols, "TAXDR");
            this.colTaxCRIndex = Array.IndexOf(myTextCols, "TAXCR");
            this.colTaxPermitNoIndex = Array.IndexOf(myTextCols, "TAXPERMITNO");
            this.colTaxExportCountryIndex = Array.IndexOf(myTextCols, "TAXEXPORTCOUNTRY");
            this.colTaxBRNoIndex = Array.IndexOf(myTextCols, "TAXBRNO");
            this.colTaxRegisterNoIndex = Array.IndexOf(myTextCols, "TAXREGISTERNO");
            this.colTaxBNameIndex = Array.IndexOf(myTextCols, "TAXBNAME");
            this.colTaxRefNoIndex = Array.IndexOf(myTextCols, "TAXREFNO");
            this.colTaxBillDateIndex = Array.IndexOf(myTextCols, "TAXBILLDATE");
        }

        private void CreateJournalEntryTable()
        {
            // The import table holds every header and line field of one text row side by side,
            // plus RowNo, Successed, Status and StatusDesc. Cancelled defaults to "F" and
            // ToAccountRate to 1, and InsertIntoDetailTable's blank-line test relies on that 1.
            myImportJournalEntryTable = new System.Data.DataTable();
            myImportJournalEntryTable.Columns.AddRange(new System.Data.DataColumn[] {
				AddColumn("DocNo",System.Type.GetType("System.String"),true),
				AddColumn("DocDate",System.Type.GetType("System.DateTime"),true),
				AddColumn("TaxDate",System.Type.GetType("System.DateTime"),true),
				AddColumn(JOURNALTYPETABLENAME,System.Type.GetType("System.String"),true),
				AddColumn("DocNo2",System.Type.GetType("System.String"),true),
				AddColumn("DocumentDescription",System.Type.GetType("System.String"),true),
				AddColumn("CurrencyCode",System.Type.GetType("System.String"),true),
				AddColumn("CurrencyRate",System.Type.GetType("System.Decimal"),true),
				AddColumn("ToTaxCurrencyRate",System.Type.GetType("System.Decimal"),true),
				AddColumn("InclusiveTax",System.Type.GetType("System.String"),true),
				AddColumn("Note",System.Type.GetType("System.String"),true),
				AddColumn("DocKey",System.Type.GetType("System.String"),true),
				AddColumn("Cancelled",System.Type.GetType("System.String"),true,'F'),
				AddColumn("AccNo",System.Type.GetType("System.String"),true),
				AddColumn("ToAccountRate",System.Type.GetType("System.Decimal"),true, 1),
				AddColumn("ProjNo",System.Type.GetType("System.String"),true),
				AddColumn("DeptNo",System.Type.GetType("System.String"),true),
                AddColumn("TaxType",System.Type.GetType("System.String"),true),
				AddColumn("Description",System.Type.GetType("System.String"),true),
				AddColumn("FurtherDescription",System.Type.GetType("System.String"),true),
                AddColumn("RefNo2",System.Type.GetType("System.String"),true),
				AddColumn("SalesAgent",System.Type.GetType("System.String"),true),
				AddColumn("CR",System.Type.GetType("System.Decimal"),true),
				AddColumn("DR",System.Type.GetType("System.Decimal"),true),
                AddColumn("TaxableCR",System.Type.GetType("System.Decimal"),true),
                AddColumn("TaxableDR",System.Type.GetType("System.Decimal"),true),
                AddColumn("SupplyPurchase",System.Type.GetType("System.String"),true),
				AddColumn("TaxAdjustment",System.Type.GetType("System.Decimal"),true),
                AddColumn("TaxDR",System.Type.GetType("System.Decimal"),true),
				AddColumn("TaxCR",System.Type.GetType("System.Decimal"),true),
                AddColumn("TaxPermitNo",System.Type.GetType("System.String"),true),
                AddColumn("TaxExportCountry",System.Type.GetType("System.String"),true),
                AddColumn("TaxBRNo",System.Type.GetType("System.String"),true),
                AddColumn("TaxRegisterNo",System.Type.GetType("System.String"),true),
				AddColumn("TaxBName",System.Type.GetType("System.String"),true),
				AddColumn("TaxRefNo",System.Type.GetType("System.String"),true),
				AddColumn("TaxBillDate",System.Type.GetType("System.DateTime"),true),
				AddColumn("RowNo",System.Type.GetType("System.Int32"),true),
				AddColumn("Successed",System.Type.GetType("System.Boolean"),true),
				AddColumn("Status",System.Type.GetType("System.String"),true),
				AddColumn("StatusDesc",System.Type.GetType("System.String"),true)});

            // The UDF type decides the column type: YesNo maps to Boolean, Date to DateTime,
            // Numeric to Decimal, Integer to Int32, and anything else to String. The UDF's default
            // value and type name are attached to the column.
            for (int i = 0; i < myJournalEntryUDFTable.Count; i++)
            {
                Type colType;
                if (myJournalEntryUDFTable[i].Type == UDFType.YesNo)
                {
                    colType = Type.GetType("System.Boolean");
                }
                else if (myJournalEntryUDFTable[i].Type == UDFType.Date)
                {
                    colType = Type.GetType("System.DateTime");
                }
                else if (myJournalEntryUDFTable[i].Type == UDFType.Numeric)
                {
                    colType = Type.GetType("System.Decimal");
                }
                else if (myJournalEntryUDFTable[i].Type == UDFType.Integer)
                {
                    colType = Type.GetType("System.Int32");
                }
                else
                {
                    colType = Type.GetType("System.String");
                }
                myImportJournalEntryTable.Columns.Add(AddColumn("UDF_" + myJournalEntryUDFTable[i].Name, colType, true, myJournalEntryUDFTable[i].Properties.DefaultValue, myJournalEntryUDFTable[i].Type.ToString()));
            }
            // Detail UDFs use the UDF_DETAIL_ prefix, so a master UDF and a detail UDF with the
            // same name get distinct columns in the flat table.
            for (int i = 0; i < myJournalEntryDTLUDFTable.Count; i++)
            {
                Type colType;
                if (myJournalEntryDTLUDFTable[i].Type == UDFType.YesNo)
                {
                    colType = Type.GetType("System.Boolean");
                }
                else if (myJournalEntryDTLUDFTable[i].Type == UDFType.Date)
                {
                    colType = Type.GetType("System.DateTime");
                }
                else if (myJournalEntryDTLUDFTable[i].Type == UDFType.Numeric)
                {
                    colType = Type.GetType("System.Decimal");
                }
                else if (myJournalEntryDTLUDFTable[i].Type == UDFType.Integer)
                {
                    colType = Type.GetType("System.Int32");
                }
                else
                {
                    colType = Type.GetType("System.String");
                }
                myImportJournalEntryTable.Columns.Add(AddColumn("UDF_DETAIL_" + myJournalEntryDTLUDFTable[i].Name, colType, true, myJournalEntryDTLUDFTable[i].Properties.DefaultValue, myJournalEntryDTLUDFTable[i].Type.ToString()));
            }
        }

        private System.Data.DataColumn AddColumn(string columnName, System.Type columnType, bool allowDBNull)
        {
            // The shorter overloads pass null for "no default value" and an empty udfType for "no
            // UDFType property".
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        private System.Data.DataColumn AddColumn(string columnName, System.Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        private System.Data.DataColumn AddColumn(string columnName, System.Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            System.Data.DataColumn column = new System.Data.DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            // A null default leaves DefaultValue unset, so new rows start with DBNull in that
            // column.
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            // ImportFromTabDelimitedText reads this UDFType extended property to pick out
            // rich-text columns.
            if (udfType.Length != 0)
            {
                column.ExtendedProperties.Add("UDFType", udfType);
            }
            return column;
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Load the JournalEntry Table.
        /// </summary>
        /// <param name="docNo">Docno</param>
        protected virtual void LoadJournalEntryTable(string docNo)
        {
        }

        /// <summary>
        /// Load the FK Table.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }
        #endregion Protected Methods
    }
}
