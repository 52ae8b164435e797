/*
 * Imports PV and OR cash book documents from tab-delimited text whose first row holds column
 * titles, then validates them and saves them through CashBookCommand. Create builds the instance,
 * and ImportFromTabDelimitedText fills a flat import table, calls the virtual loaders for stored
 * and lookup data, and splits rows into master, detail and payment-detail tables joined by a
 * generated DocKey. UpdateDataSet and UpdateDataSetOnPaymentDetail record each document's result
 * in the master row's Status and StatusDesc. SaveDataSet must follow an import: it adds or edits
 * every master row not marked Error, then drops the saved rows.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.Misc;

using CYDETOR.Localization;

using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.CashBook
{
    /// <summary>
    /// Holds one import session: the parsed rows, the split tables built from them, and the stored
    /// and lookup tables they are checked against. Each ImportFromTabDelimitedText call rebuilds
    /// the split tables, so SaveDataSet always works on the most recent import.
    /// </summary>
    public class ImportCashBook
    {
        /// <summary>
        /// These names are used as table keys into myDBCashBookDataSet and myFKDataSet.
        /// PAYMENTMETHODTABLENAME and TAXTYPETABLENAME also serve as column names ("PaymentMethod",
        /// "TaxType") inside payment rows and lookup rows, so renaming either constant also changes
        /// those column lookups.
        /// </summary>
        protected const string CASHBOOKTABLENAME = "CashBook";        
        protected const string CASHBOOKDETAILTABLENAME = "CashBookDetail"; 
        protected const string CURRENCYTABLENAME = "Currency";        
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string PAYMENTMETHODTABLENAME = "PaymentMethod";

        /// <summary>
        /// Set once by Create and passed to every command, document-number, settings and schema
        /// call, so it must be set before any import or save runs.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// The flat table, with one row per data line of the text. CreateCashBookTable builds its
        /// columns once, and every import clears and refills it. Its column names are the only
        /// titles that ImportFromTabDelimitedText accepts.
        /// </summary>
        private DataTable myImportCashBookTable;
        /// <summary>
        /// Built new by SplitTable on every import as a nullable clone of the stored CashBook
        /// schema, plus RowNo, Successed, Status, StatusDesc, IsImported and TotalAmount. It holds
        /// one row per grouped document, and SaveDataSet walks these rows.
        /// </summary>
        private DataTable myCashBookMaster;
        /// <summary>
        /// One row per import line that carries line data. Its DocKey links the row to the master
        /// row of its group. Built by SplitTable and trimmed by ClearRowThatImported after a save.
        /// </summary>
        private DataTable myCashBookDetail;
        /// <summary>
        /// One row per import line that carries payment data, keyed to its master by DocKey.
        /// CreatePaymentDetailTable builds it fresh during each SplitTable.
        /// </summary>
        private DataTable myPaymentDetail;
        /// <summary>
        /// UDF definitions loaded for "CB" in Create. Each entry adds a "UDF_" + Name column to the
        /// import table, and the definitions drive the length and required checks in UpdateDataSet.
        /// </summary>
        private UDFTable myCashUDFTable;

        /// <summary>
        /// Stored cash book data that the subclass LoadCashBookTable must fill. SplitTable clones
        /// its tables for schema, and the duplicate and add-or-edit decisions look up DocNo in its
        /// CashBook table, so it has to be loaded before SplitTable runs.
        /// </summary>
        protected DataSet myDBCashBookDataSet;
        /// <summary>
        /// Lookup tables that the subclass LoadFKTable fills. The validation code calls Rows.Find
        /// and Rows.Contains on them, which need a primary key on each table, or those calls throw.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Rebuilt by InsertIntoDataSet on each import to hold the three split tables and the two
        /// DocKey relations between them.
        /// </summary>
        protected DataSet myImportCashBookDataSet;

        /// <summary>
        /// The title row, upper-cased and trimmed, in file order. A column's position here is its
        /// index in every data row. The length checks turn an index from TextColumnIndex back into
        /// a title, then use that title as a DataTable column name.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// UpdateDataSet compares this with the exact text "Update". Any other value, null
        /// included, turns a DocNo that already exists in the stored table into an Error row
        /// instead of an update.
        /// </summary>
        private string duplicateDocNoAction;

        #region TextColList
        /// <summary>
        /// Copied onto the CashBookCommand at the start of SaveDataSet, so it must be set before
        /// SaveDataSet is called.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity = false;

        /// <summary>
        /// These index fields stay 0 until TextColumnIndex runs during an import. After that each
        /// one holds the title's position in myTextCols, or -1 when the file has no such title. The
        /// Check...StringLength methods skip a check whose index is -1.
        /// </summary>
        private int colDocNoIndex = 0;
        public int ColDocNoIndex
        {
            get { return colDocNoIndex; }
        }
        private int colDocNo2Index = 0;
        public int ColDocNo2Index
        {
            get { return colDocNo2Index; }
        }
        private int colDocDateIndex = 0;
        public int ColDocDateIndex
        {
            get { return colDocDateIndex; }
        }
        private int colTaxDateIndex = 0;
        public int ColTaxDateIndex
        {
            get { return colTaxDateIndex; }
        }
        private int colDocTypeIndex = 0;
        public int ColDocTypeIndex
        {
            get { return colDocTypeIndex; }
        }
        private int colDealWithIndex = 0;
        public int ColDealWithIndex
        {
            get { return colDealWithIndex; }
        }
        private int colDescriptionIndex = 0;
        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }
        private int colCurrencyCodeIndex = 0;
        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }
        private int colCurrencyRateIndex = 0;
        public int ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
        }
        private int colToTaxCurrencyRateIndex = 0;
        public int ColToTaxCurrencyRateIndex
        {
            get { return colToTaxCurrencyRateIndex; }
        }
        private int colInclusiveTaxIndex = 0;
        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
        }
        private int colNoteIndex = 0;
        public int ColNoteIndex
        {
            get { return colNoteIndex; }
        }
        private int colDocKeyIndex = 0;
        public int ColDocKeyIndex
        {
            get { return colDocKeyIndex; }
        }
        private int colCancelledIndex = 0;
        public int ColCancelledIndex
        {
            get { return colCancelledIndex; }
        }
        private int colStatusIndex = 0;
        public int ColStatusIndex
        {
            get { return colStatusIndex; }
        }
        private int colAccNoIndex = 0;
        public int ColAccNoIndex
        {
            get { return colAccNoIndex; }
        }
        private int colToAccountRateIndex = 0;
        public int ColToAccountRateIndex
        {
            get { return colToAccountRateIndex; }
        }
        private int colProjNoIndex = 0;
        public int ColProjNoIndex
        {
            get { return colProjNoIndex; }
        }
        private int colDeptNoIndex = 0;
        public int ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
        }
        private int colTaxTypeIndex = 0;
        public int ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
        }
        private int colDetailDescriptionIndex = 0;
        public int ColDetailDescriptionIndex
        {
            get { return colDetailDescriptionIndex; }
        }
        private int colFurtherDescriptionIndex = 0;
        public int ColFurtherDescriptionIndex
        {
            get { return colFurtherDescriptionIndex; }
        }
        private int colSalesAgentIndex = 0;
        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
        }
        private int colTaxBRNoIndex = 0;
        public int ColTaxBRNoIndex
        {
            get { return colTaxBRNoIndex; }
        }
        private int colTaxRegisterNoIndex = 0;
        public int ColTaxRegisterNoIndex
        {
            get { return colTaxRegisterNoIndex; }
        }
        private int colTaxBNameIndex = 0;
        public int ColTaxBNameIndex
        {
            get { return colTaxBNameIndex; }
        }
        private int colTaxRefNoIndex = 0;
        public int ColTaxRefNoIndex
        {
            get { return colTaxRefNoIndex; }
        }
        private int colTaxBillDateIndex = 0;
        public int ColTaxBillDateIndex
        {
            get { return colTaxBillDateIndex; }
        }
        private int colTaxPermitNoIndex = 0;
        public int ColTaxPermitNoIndex
        {
            get { return colTaxPermitNoIndex; }
        }
        private int colTaxExportCountryIndex = 0;
        public int ColTaxExportCountryIndex
        {
            get { return colTaxExportCountryIndex; }
        }
        private int colAmountIndex = 0;
        public int ColAmountIndex
        {
            get { return colAmountIndex; }
        }
        private int colTaxableAmtIndex = 0;
        public int ColTaxableAmtIndex
        {
            get { return colTaxableAmtIndex; }
        }
        private int colTaxAdjustmentIndex = 0;
        public int ColTaxAdjustmentIndex
        {
            get { return colTaxAdjustmentIndex; }
        }
        private int colTaxIndex = 0;
        public int ColTaxIndex
        {
            get { return colTaxIndex; }
        }
        private int colRCHQAmountIndex = 0;
        public int ColRCHQAmountIndex
        {
            get { return colRCHQAmountIndex; }
        }
        private int colPaymentMethodIndex = 0;
        public int ColPaymentMethodIndex
        {
            get { return colPaymentMethodIndex; }
        }
        private int colChequeNoIndex = 0;
        public int ColChequeNoIndex
        {
            get { return colChequeNoIndex; }
        }
        private int colPaymentAmtIndex = 0;
        public int ColPaymentAmtIndex
        {
            get { return colPaymentAmtIndex; }
        }
        private int colBankChargeIndex = 0;
        public int ColBankChargeIndex
        {
            get { return colBankChargeIndex; }
        }
        private int colBankChargeTaxTypeIndex = 0;
        public int ColBankChargeTaxTypeIndex
        {
            get { return colBankChargeTaxTypeIndex; }
        }
        private int colBankChargeTaxRefNoIndex = 0;
        public int ColBankChargeTaxRefNoIndex
        {
            get { return colBankChargeTaxRefNoIndex; }
        }
        private int colBankChargeProjNoIndex = 0;
        public int ColBankChargeProjNoIndex
        {
            get { return colBankChargeProjNoIndex; }
        }
        private int colBankChargeDeptNoIndex = 0;
        public int ColBankChargeDeptNoIndex
        {
            get { return colBankChargeDeptNoIndex; }
        }
        private int colPaymentByIndex = 0;
        public int ColPaymentByIndex
        {
            get { return colPaymentByIndex; }
        }
        private int colFloatDayIndex = 0;
        public int ColFloatDayIndex
        {
            get { return colFloatDayIndex; }
        }
        private int colIsRCHQIndex = 0;
        public int ColIsRCHQIndex
        {
            get { return colIsRCHQIndex; }
        }
        private int colRCHQDateIndex = 0;
        public int ColRCHQDateIndex
        {
            get { return colRCHQDateIndex; }
        }
        #endregion


        //Data
        public DataTable ImportCashBookTable
        {
            get { return myImportCashBookTable; }
            set { myImportCashBookTable = value; }
        }

        /// <summary>
        /// Reads the stored-documents table out of myDBCashBookDataSet, so it only works after
        /// LoadCashBookTable or the DBIphistDataSet setter has filled that DataSet.
        /// </summary>
        public DataTable CashBookTable
        {
            get
            {
                return myDBCashBookDataSet.Tables[CASHBOOKTABLENAME];
            }
        }

        public DataTable CashBookDetailTable
        {
            get
            {
                return myDBCashBookDataSet.Tables[CASHBOOKDETAILTABLENAME];
            }
        }


        /// <summary>
        /// Null until the first import, because SplitTable creates this table. After SaveDataSet it
        /// holds only the rows that were not saved.
        /// </summary>
        public DataTable ImportCashBookMasterTable
        {
            get { return myCashBookMaster; }
        }

        public DataTable ImportCashBookDetailTable
        {
            get { return myCashBookDetail; }
        }

        /// <summary>
        /// Built per import by CreatePaymentDetailTable. ClearRowThatImported removes no rows from
        /// it.
        /// </summary>
        public DataTable ImportPaymentDetailTable
        {
            get { return myPaymentDetail; }

        }

        // FK
        public DataTable CurrencyTable
        {
            // Each lookup property reads myFKDataSet by table name, so each one works only after
            // LoadFKTable has run for the current import.
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        public DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public DataTable ProjectTable
        {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }

        public DataTable DepartmentTable
        {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }

        public DataTable TaxTypeTable
        {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }

        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }
        public DataTable PaymentMethodTable
        {
            get { return myFKDataSet.Tables[PAYMENTMETHODTABLENAME]; }
        }

        /// <summary>
        /// Used only when a Memo-type UDF cell is read: the cell text is wrapped into rich text
        /// with this font and size before it is stored.
        /// </summary>
        public string RichTextFont { get; set; }
        public int RichTextSize { get; set; }

        //Property
        public DataSet DBIphistDataSet
        {
            set
            {
                myDBCashBookDataSet = value;
            }
            get
            {
                return myDBCashBookDataSet;
            }
        }

        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }

        public string DuplicateDocNoAction
        {
            set
            {
                duplicateDocNoAction = value;
            }
            get
            {
                return duplicateDocNoAction;
            }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>
        /// Reset to empty at the start of each import. It collects one line per title that matches
        /// no import column. Those titles are skipped and the import still runs, so a non-empty
        /// Error does not mean the import failed.
        /// </summary>
        private string myError;

        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Cast to DateTimeUtils.DateFormat and passed to DateTimeUtils.ParseDate for every
        /// DocDate, TaxDate, RCHQDate and TaxBillDate cell. It chooses how the date text in the
        /// file is read.
        /// </summary>
        public int DateTimeOption;

        //Method
        internal ImportCashBook() { }
        /// <summary>
        /// This method creates an ImportCashBook object
        /// </summary>
        /// <param name="dbSetting">The database setting to be used</param>
        /// <returns>The ImportCashBook object</returns>
        public static ImportCashBook Create(DBSetting dbSetting)
        {
            // Only the SQL server type gets an instance, an ImportCashBookSQL. Other types are
            // handed to dbSetting.ThrowServerTypeNotSupportedException. The order below matters:
            // myCashUDFTable must exist before CreateCashBookTable, because that method adds one
            // import column per UDF definition.
            ImportCashBook i = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                i = new ImportCashBookSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            i.myDBSetting = dbSetting;

            i.myCashUDFTable = new CYDETOR.TelroNex.UDF.UDFTable("CB", dbSetting);

            i.CreateCashBookTable();

            return i;
        }       

        /// <summary>
        /// Reads tab-delimited text whose first row is titles and whose later rows are data. It
        /// clears and refills the import table, loads the stored and lookup data, and splits and
        /// validates the rows. It returns false when the text has no rows or no DOCNO title.
        /// Otherwise it returns true only when at least one data row was read. Unknown titles add
        /// to Error but do not stop the import.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {

            myError = "";

            DataTable dt = StringHelper.TabDelimittedTextToDataTable(tabText);
            // A text with no rows at all, not even a title row, ends the import with false and
            // leaves the previous import table untouched.
            if (dt.Rows.Count == 0) 
                return false;
            
            #region TileCaption Matching
            //Get the tilte of columns
            myTextCols = new string[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Titles are upper-cased and trimmed, so "DocNo " and "docno" both become "DOCNO".
                // The import table's columns use mixed case ("DocNo"), and DataTable name lookup
                // falls back to a case-insensitive match, so these titles still find their
                // columns.
                myTextCols[i] = dt.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }

            //Work off title                   
            myImportCashBookTable.Clear();

            // A DOCNO title is the one column whose absence stops the import, because SplitTable
            // groups rows by document number. Without it the method returns false after the table
            // has already been cleared.
            bool hasDocNoColumn = false;

            foreach (String colName in myTextCols)
            {
                if (colName == "DOCNO")
                    hasDocNoColumn = true;

                if (!myImportCashBookTable.Columns.Contains(colName))
                    myError = myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, colName) + Environment.NewLine; 

            }
            #endregion

            if (!hasDocNoColumn)
            {
                return false;
            }
            

            #region Import Data Row
            // import the other row
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                // Data starts at row 1 because row 0 held the titles. The loop index i becomes the
                // row's RowNo, so the first data line gets RowNo 1, the second 2, and so on.
                DataRow RowToImport = dt.Rows[i];

                DataRow row = myImportCashBookTable.NewRow();
                row.BeginEdit();

                for (int j = 0; j < myTextCols.Length; j++)
                {
                    string colName = myTextCols[j];

                    // A title with no matching column gets -1 and its cells are dropped. That is
                    // the same title already reported in myError above.
                    int colIndex = myImportCashBookTable.Columns.IndexOf(colName);

                    if (colIndex >= 0)
                    {
                        // Any cell that fails to convert, such as "abc" in a decimal column or an
                        // unreadable date, is left at its column default or DBNull. No message is
                        // recorded, so later checks see a missing value instead of a parse error.
                        try
                        {
                            // DocDate is always parsed, even when the cell is empty, while TaxDate
                            // is parsed only when it has text. An empty TaxDate therefore stays
                            // DBNull.
                            if (colName == "DOCDATE" || (colName == "TAXDATE" && RowToImport[j].ToString().Length > 0))
                            {
                                DateTimeUtils.DateFormat tmp = (DateTimeUtils.DateFormat)DateTimeOption;
                                row[colName] =DateTimeUtils.ParseDate(RowToImport[j].ToString(), tmp);
                                DateTimeOption = (int)tmp;
                            }
                            else if (colName == "RCHQDATE" || colName == "TAXBILLDATE")
                            {
                                // RCHQDate and TaxBillDate stay DBNull when empty. Only non-empty
                                // text is parsed.
                                DateTimeUtils.DateFormat tmp = (DateTimeUtils.DateFormat)DateTimeOption;
                                if (RowToImport[j].ToString().Length > 0)
                                {
                                    row[colName] = DateTimeUtils.ParseDate(RowToImport[j].ToString(), tmp);
                                }
                                DateTimeOption = (int)tmp;
                            }
                            else
                            {
                                // For a UDF column, the "UDFType" extended property set in
                                // CreateCashBookTable tells Memo fields apart. A Memo value is
                                // converted to rich text, and continue skips the plain-text
                                // assignment below.
                                if (TextCols[j].StartsWith("UDF_"))
                                {
                                    if (row.Table.Columns[colIndex].ExtendedProperties["UDFType"].ToString() ==
                                        UDFType.Memo.ToString())
                                    {

                                        // Will get back RichText format
                                        row[colIndex] = Rtf.ToRichText(RichTextFont, RichTextSize,
                                                                       RowToImport[j].ToString().TrimEnd());
                                        continue;
                                    }
                                }
                                // Trailing spaces are trimmed and the string is assigned to a
                                // typed column, so DataRow converts it. For example, "12.50"
                                // becomes 12.50m in a decimal column. A failed conversion falls
                                // into the catch below.
                                row[colIndex] = RowToImport[j].ToString().TrimEnd();
                            }
                        }
                        catch
                        {
                            //ignore converting error                        
                        }
                    }
                }

                row["RowNo"] = i;
                row.EndEdit();
                myImportCashBookTable.Rows.Add(row);

            }
            #endregion

            // The two virtual loaders must run before InsertIntoDataSet. SplitTable clones schemas
            // from the stored DataSet, and UpdateDataSet looks codes up in the lookup tables. In
            // this class both loaders are empty, so a subclass has to supply the data.
            LoadCashBookTable();
            LoadFKTable();

            //Insert them into the MasterTable
            InsertIntoDataSet();

            // Marks the import rows as unchanged, so their DocKey edits made during SplitTable no
            // longer count as pending changes.
            myImportCashBookTable.AcceptChanges();

            // The title row is never added, so a text with only titles returns false here.
            if (myImportCashBookTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        // Insert to the input Table from the table that read from file
        private void InsertIntoDataSet()
        {

            // Column indexes must be resolved before SplitTable. SplitTable runs the first,
            // header-only validation through InsertIntoMasterTable, and the length checks there
            // read these indexes.
            TextColumnIndex();
            SplitTable();

            // This is the second validation pass. For each document, payment problems are gathered
            // first as text, then every detail row is checked with that text carried in. Each
            // master row ends up with the combined StatusDesc and a TotalAmount.
            foreach (DataRow rowCurrentMaster in myCashBookMaster.Rows)
            {
                String strPaymentMethodStatus = "";

                // The DocKey is written into the filter as quoted text. DataTable.Select converts
                // it to the column's type for the comparison, so the match works on the number.
                DataRow[] paymentDetailRows = myPaymentDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'");

                foreach (DataRow detailPaymentRow in paymentDetailRows)
                {
                    // Payment checks return their messages instead of writing to the master. Any
                    // non-empty result later makes UpdateDataSet begin with canUpdate false.
                    strPaymentMethodStatus += UpdateDataSetOnPaymentDetail(detailPaymentRow);
                }                

                // TotalAmount is the plain sum of the document's detail Amounts. For example,
                // lines of 100 and 50.25 give 150.25. Tax and adjustments are not added.
                decimal totalAmount = 0;
                DataRow[] rows = myCashBookDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'");
                foreach (DataRow detailRow in rows)
                {
                    // UpdateDataSet resets StatusDesc to the messages passed in on each call, so
                    // the messages so far are carried into the next call. The master's checks run
                    // on each call, so a message already carried is not added again. The master's
                    // final status therefore reflects the payment checks plus every detail row.
                    UpdateDataSet(rowCurrentMaster, detailRow, strPaymentMethodStatus, true);                    
                    strPaymentMethodStatus = ImportFromExcel2.ImportMasterDetail.AddNewStatusLines(strPaymentMethodStatus, rowCurrentMaster["StatusDesc"].ToString());
                    rowCurrentMaster["StatusDesc"] = strPaymentMethodStatus;
                    totalAmount += Convert.ToDecimal(detailRow["Amount"]);
                }
                // A document with no detail rows keeps its header-only status from SplitTable and
                // gets a TotalAmount of 0.
                rowCurrentMaster["TotalAmount"] = totalAmount;
            }


            // The relations are added with createConstraints false, so no foreign-key constraint
            // is enforced. A detail or payment row whose DocKey has no master row, such as lines
            // after a blank header, does not make the Add throw.
            DataColumn dataColumn = myCashBookMaster.Columns["DocKey"];
            DataColumn detailColumn = myCashBookDetail.Columns["DocKey"];
            DataColumn PaymentDetailColumn = myPaymentDetail.Columns["DocKey"];


            // A DataTable can belong to only one DataSet. This works because SplitTable builds new
            // tables each time before they are added here.
            myImportCashBookDataSet = new DataSet();
            myImportCashBookDataSet.Tables.Add(myCashBookMaster);
            myImportCashBookDataSet.Tables.Add(myCashBookDetail);
            myImportCashBookDataSet.Tables.Add(myPaymentDetail);

            myImportCashBookDataSet.Relations.Add("MasterDetailRelation", dataColumn, detailColumn, false);
            myImportCashBookDataSet.Relations.Add("MasterPaymentDetailRelation", dataColumn, PaymentDetailColumn, false);


        }

        /// <summary>
        /// Saves every master row whose Status is not the Error code. A DocNo found in the stored
        /// table is edited through CashBookCommand, and any other DocNo is added. A failure on one
        /// document is written to its StatusDesc and the loop moves on. Returns true when at least
        /// one document was saved.
        /// </summary>
        public bool SaveDataSet()
        {
            bool hasUpdated = false;
            myImportCashBookTable.AcceptChanges();

            CashBookCommand cmd = CashBookCommand.Create(myDBSetting);
            CYDETOR.TelroNex.GL.CashBook.CashBook cashBook = null;
            cmd.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;

            foreach (DataRow rowCurrentMaster in myCashBookMaster.Rows)
            {
                try
                {
                    // The comparison uses the same localized Code_Error text that UpdateDataSet
                    // writes, so the two must stay in step.
                    if (rowCurrentMaster["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    //Check CashBook{DocDoc} record exists? 
                    try
                    {
                        // The trimmed DocNo goes through StringHelper.ToSingleQuoteString before
                        // it is placed inside the quoted filter. Any exception in the lookup or in
                        // cmd.Edit makes the document be added as new instead.
                        DataRow[] CashBooktDetail = CashBookTable.Select("DocNo =" + "'" + StringHelper.ToSingleQuoteString(rowCurrentMaster["DocNo"].ToString().Trim()) + "'");

                        if (CashBooktDetail.Length != 0)
                            cashBook = cmd.Edit(Convert.ToInt64(CashBooktDetail[0]["DocKey"]));
                        else
                            cashBook = null;
                    }
                    catch (System.Exception)
                    { 
                        cashBook = null;
                    }

                    // Adding a document: any DocType other than "PV" creates an OR document.
                    // UpdateDataSet has already rejected other types for new documents.
                    if (cashBook == null) // do add
                    {
                        if (rowCurrentMaster["DocType"].ToString() == "PV")
                            cashBook = cmd.AddNew(CashBookType.PV);
                        else
                            cashBook = cmd.AddNew(CashBookType.OR);

                        // DisableCalcNetTotal here and EnableCalcNetTotal at the end of the branch
                        // bracket all the header, payment and detail assignments.
                        cashBook.DisableCalcNetTotal();


                        // Udpated Master Table
                        if (rowCurrentMaster["DocNo"].ToString().ToUpperInvariant().Trim() == "<<NEW>>")
                        {

                            //check payment method no follow doc pattern
                            bool docPatternFollowPaymentMethodFound = false;
                            // A DocNo of "<<NEW>>" in any case is replaced with a generated number
                            // before it is assigned. If the document format follows the payment
                            // method and the first payment row names a method, that method's
                            // number series is used with the PV flag. Otherwise the "PV" or "OR"
                            // series is used. Both are dated by DocDate.
                            bool isPaymentVoucher = rowCurrentMaster["DocType"].ToString() == "PV";

                            if (cashBook.IsDocNoFormatFollowPaymentMethod)
                            {
                                // Only the first payment row decides the series. Later payment
                                // rows with other methods do not affect the number.
                                DataRow[] paymentDetailRows = myPaymentDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'");

                                if (paymentDetailRows.Length != 0)
                                {
                                    String strPaymentMethod = paymentDetailRows[0][PAYMENTMETHODTABLENAME].ToString();

                                    if (strPaymentMethod.Length > 0)
                                    {
                                        String uniqueDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber(strPaymentMethod, isPaymentVoucher, Convert.ToDateTime(rowCurrentMaster["DocDate"]));
                                        rowCurrentMaster["DocNo"] = uniqueDocNo;
                                        docPatternFollowPaymentMethodFound = true;
                                    }

                                }
                            }

                            // The fallback runs when the format does not follow the payment
                            // method, when there are no payment rows, or when the first payment
                            // row has a blank method.
                            if (!docPatternFollowPaymentMethodFound)
                            {
                                //cash Book no.
                                if (rowCurrentMaster["DocType"].ToString() == "PV")
                                {
                                    String uniqueDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("PV",
                                       "", Convert.ToDateTime(rowCurrentMaster["DocDate"]));

                                    rowCurrentMaster["DocNo"] = uniqueDocNo;
                                }
                                else
                                {

                                    String uniqueDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("OR",
                                        "", Convert.ToDateTime(rowCurrentMaster["DocDate"]));

                                    rowCurrentMaster["DocNo"] = uniqueDocNo;
                                }
                            }
                        }

                        // On add, every header field is written from the import row, empty ones
                        // included. The edit branch below keeps stored values when the import
                        // value is empty.
                        cashBook.DocNo = rowCurrentMaster["DocNo"].ToString();
                        cashBook.DocNo2 = rowCurrentMaster["DocNo2"].ToString();
                        cashBook.DocDate = Convert.ToDateTime(rowCurrentMaster["DocDate"]);
                        cashBook.TaxDate = Convert.ToDBDateTime(rowCurrentMaster["TaxDate"]);
                        cashBook.DealWith = rowCurrentMaster["DealWith"].ToString();
                        cashBook.Description = rowCurrentMaster["Description"].ToString();
                        cashBook.CurrencyCode = rowCurrentMaster["CurrencyCode"].ToString();
                        cashBook.CurrencyRate = Convert.ToDecimal(rowCurrentMaster["CurrencyRate"]);
                        cashBook.ToTaxCurrencyRate = Convert.ToDecimal(rowCurrentMaster["ToTaxCurrencyRate"]);
                        cashBook.Note = rowCurrentMaster["Note"].ToString();
                        cashBook.InclusiveTax = Convert.TextToBoolean(rowCurrentMaster["InclusiveTax"]);
                                                

                        // UDF values are copied only for columns that exist both on the document
                        // header and in the import table. The header is row 0 of DataTableMaster.
                        foreach (DataColumn col in cashBook.DataTableMaster.Columns)
                        {
                            if (col.ColumnName.StartsWith("UDF_") && myImportCashBookTable.Columns.Contains(col.ColumnName))
                            {
                                cashBook.DataTableMaster.Rows[0][col.ColumnName] = rowCurrentMaster[col.ColumnName];
                            }
                        }


                        #region Insert to table SInv


                        

                        DataRow[] paymentDetailRow = myPaymentDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'");

                        foreach (DataRow detailPaymentRow in paymentDetailRow)
                        {
                            // Every payment row of the document becomes a payment detail. Optional
                            // codes that are blank or only spaces are stored as DBNull instead of
                            // an empty string.
                            CashBookPaymentDetail payment = cashBook.AddPaymentDetail();

                            payment.PaymentMethod = detailPaymentRow[PAYMENTMETHODTABLENAME].ToString();
                            payment.ChequeNo = detailPaymentRow["ChequeNo"].ToString();
                            payment.PaymentAmount = Convert.ToDecimal(detailPaymentRow["PaymentAmt"]);
                            payment.BankCharge = Convert.ToDecimal(detailPaymentRow["BankCharge"]);


                            if(detailPaymentRow["BankChargeTaxType"].ToString().Trim().Length == 0)
                                payment.BankChargeTaxType = DBNull.Value;
                            else
                                payment.BankChargeTaxType = detailPaymentRow["BankChargeTaxType"].ToString();

                            if (detailPaymentRow["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                payment.BankChargeTaxRefNo = DBNull.Value;
                            else
                                payment.BankChargeTaxRefNo = detailPaymentRow["BankChargeTaxRefNo"].ToString();

                            if (detailPaymentRow["BankChargeProjNo"].ToString().Trim().Length == 0)
                                payment.BankChargeProjNo = DBNull.Value;
                            else
                                payment.BankChargeProjNo = detailPaymentRow["BankChargeProjNo"].ToString();

                            if (detailPaymentRow["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                payment.BankChargeDeptNo = DBNull.Value;
                            else
                                payment.BankChargeDeptNo = detailPaymentRow["BankChargeDeptNo"].ToString();


                            payment.ToBankRate = Convert.ToDecimal(detailPaymentRow["ToBankRate"]);
                            payment.PaymentBy = detailPaymentRow["PaymentBy"].ToString();
                            payment.FloatDay = Convert.ToInt16(detailPaymentRow["FloatDay"]);

                            // IsRCHQ "T" marks a returned cheque and takes its date from RCHQDate.
                            // Any other non-null value, such as the default "F", sets false. A
                            // DBNull IsRCHQ leaves the flag at whatever AddPaymentDetail set.
                            if (detailPaymentRow["IsRCHQ"] != DBNull.Value)
                            {
                                if (detailPaymentRow["IsRCHQ"].ToString() == "T")
                                {
                                    payment.IsReturnedCheque = true;
                                    payment.ReturnedChequeDate = Convert.ToDateTime(detailPaymentRow["RCHQDate"].ToString());
                                }
                                else
                                    payment.IsReturnedCheque = false;
                            }
                        }

                        // Every detail row of the document becomes a document line. Blank optional
                        // codes become DBNull, just as on the payment rows.
                        foreach (DataRow detailRow in myCashBookDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'"))
                        {
                            CashBookDetail detail = cashBook.AddDetail();

                            detail.AccNo = detailRow["AccNo"].ToString();
                            detail.ToAccountRate = Convert.ToDecimal(detailRow["ToAccountRate"]);

                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = DBNull.Value;
                            else
                                detail.DeptNo = detailRow["DeptNo"].ToString();


                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = DBNull.Value;
                            else
                                detail.ProjNo = detailRow["ProjNo"].ToString();



                            if (detailRow["TaxType"].ToString().Trim().Length == 0)
                                detail.TaxType = DBNull.Value;
                            else
                                detail.TaxType = detailRow["TaxType"].ToString();


                            detail.Description = detailRow["DetailDescription"].ToString();
                            detail.FurtherDescription = detailRow["FurtherDescription"].ToString();


                            if (detailRow["SalesAgent"].ToString().Trim().Length == 0)
                                detail.Row["SalesAgent"] = DBNull.Value;
                            else
                                detail.Row["SalesAgent"] = detailRow["SalesAgent"].ToString();


                            if (detailRow["TaxBRNo"].ToString().Trim().Length == 0)
                                detail.TaxBRNo = DBNull.Value;
                            else
                                detail.TaxBRNo = detailRow["TaxBRNo"].ToString();


                            if (detailRow["TaxRegisterNo"].ToString().Trim().Length == 0)
                                detail.TaxRegisterNo = DBNull.Value;
                            else
                                detail.TaxRegisterNo = detailRow["TaxRegisterNo"].ToString();


                            if (detailRow["TaxBName"].ToString().Trim().Length == 0)
                                detail.TaxBName = DBNull.Value;
                            else
                                detail.TaxBName = detailRow["TaxBName"].ToString();

                            if (detailRow["TaxRefNo"].ToString().Trim().Length == 0)
                                detail.TaxRefNo = DBNull.Value;
                            else
                                detail.TaxRefNo = detailRow["TaxRefNo"].ToString();


                            // Convert.ToDBDateTime is used here and for TaxDate, which are the
                            // date fields that may be empty.
                            detail.TaxBillDate = Convert.ToDBDateTime(detailRow["TaxBillDate"]);


                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = DBNull.Value;
                            else
                                detail.TaxPermitNo = detailRow["TaxPermitNo"].ToString();


                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                detail.TaxExportCountry = DBNull.Value;
                            else
                                detail.TaxExportCountry = detailRow["TaxExportCountry"].ToString();
                            
                            // Null amounts are not assigned, so the line keeps the value AddDetail
                            // gave it instead of taking a null.
                            if (!detailRow.IsNull("Amount"))
                                detail.Amount = Convert.ToDecimal(detailRow["Amount"]);
                            if (!detailRow.IsNull("TaxableAmt"))
                                detail.TaxableAmount = Convert.ToDecimal(detailRow["TaxableAmt"]);
                            if (!detailRow.IsNull("Tax"))
                                detail.Tax = Convert.ToDecimal(detailRow["Tax"]);
                            if (!detailRow.IsNull("TaxAdjustment"))
                                detail.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"]);
                            if (!detailRow.IsNull("RCHQAmount"))
                                detail.RCHQAmount = Convert.ToDecimal(detailRow["RCHQAmount"]);                           
                        }

                        #endregion
                        cashBook.EnableCalcNetTotal();
                    }
                    else // do edit
                    {
                        // Editing a stored document: the DocNo is the lookup key and is not
                        // reassigned. Text fields are overwritten only when the import value is
                        // non-empty. The two rates are overwritten only when they are non-zero.
                        cashBook.DisableCalcNetTotal();
                        
                        // Udpated Master Table
                        if (rowCurrentMaster["DocNo2"] != DBNull.Value && rowCurrentMaster["DocNo2"].ToString().Trim() != "")                        
                            cashBook.DocNo2 = rowCurrentMaster["DocNo2"].ToString();
                        if (rowCurrentMaster["DocDate"] != DBNull.Value)
                            cashBook.DocDate = Convert.ToDateTime(rowCurrentMaster["DocDate"]);
                        if (rowCurrentMaster["TaxDate"] != DBNull.Value)
                            cashBook.TaxDate = Convert.ToDBDateTime(rowCurrentMaster["TaxDate"]);

                        if (rowCurrentMaster["DealWith"] != DBNull.Value && rowCurrentMaster["DealWith"].ToString().Trim() != "")
                            cashBook.DealWith = rowCurrentMaster["DealWith"].ToString();

                        if (rowCurrentMaster["Description"] != DBNull.Value && rowCurrentMaster["Description"].ToString().Trim() != "")
                            cashBook.Description = rowCurrentMaster["Description"].ToString();


                        if (rowCurrentMaster["CurrencyCode"] != DBNull.Value && rowCurrentMaster["CurrencyCode"].ToString().Trim() != "")
                            cashBook.CurrencyCode = rowCurrentMaster["CurrencyCode"].ToString();

                        if (Convert.ToDecimal(rowCurrentMaster["CurrencyRate"]) != 0 && rowCurrentMaster["CurrencyRate"] != DBNull.Value && rowCurrentMaster["CurrencyRate"].ToString().Trim() != "")
                            cashBook.CurrencyRate = Convert.ToDecimal(rowCurrentMaster["CurrencyRate"]);
                        if (Convert.ToDecimal(rowCurrentMaster["ToTaxCurrencyRate"]) != 0 && rowCurrentMaster["ToTaxCurrencyRate"] != DBNull.Value && rowCurrentMaster["ToTaxCurrencyRate"].ToString().Trim() != "")
                            cashBook.ToTaxCurrencyRate = Convert.ToDecimal(rowCurrentMaster["ToTaxCurrencyRate"].ToString());
                        if (rowCurrentMaster["Note"] != DBNull.Value && rowCurrentMaster["Note"].ToString().Trim() != "")
                            cashBook.Note = rowCurrentMaster["Note"].ToString();
                        // InclusiveTax is always overwritten, even when empty, unlike the other
                        // header fields.
                        cashBook.InclusiveTax = Convert.TextToBoolean(rowCurrentMaster["InclusiveTax"]);

                        // All existing lines and payments are removed and rebuilt from the import.
                        // For example, a stored document with 3 lines, imported with 2, ends up
                        // with exactly those 2.
                        cashBook.ClearDetails();
                        cashBook.ClearPaymentDetails();

                        #region Insert to table SInv

                        DataRow[] paymentDetailRow = myPaymentDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'");

                        foreach (DataRow detailPaymentRow in paymentDetailRow)
                        {
                            CashBookPaymentDetail payment = cashBook.AddPaymentDetail();

                            payment.PaymentMethod = detailPaymentRow[PAYMENTMETHODTABLENAME].ToString();
                            payment.ChequeNo = detailPaymentRow["ChequeNo"].ToString();
                            payment.PaymentAmount = Convert.ToDecimal(detailPaymentRow["PaymentAmt"]);
                            payment.BankCharge = Convert.ToDecimal(detailPaymentRow["BankCharge"]);


                            if (detailPaymentRow["BankChargeTaxType"].ToString().Trim().Length == 0)
                                payment.BankChargeTaxType = DBNull.Value;
                            else
                                payment.BankChargeTaxType = detailPaymentRow["BankChargeTaxType"].ToString();

                            if (detailPaymentRow["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                payment.BankChargeTaxRefNo = DBNull.Value;
                            else
                                payment.BankChargeTaxRefNo = detailPaymentRow["BankChargeTaxRefNo"].ToString();

                            if (detailPaymentRow["BankChargeProjNo"].ToString().Trim().Length == 0)
                                payment.BankChargeProjNo = DBNull.Value;
                            else
                                payment.BankChargeProjNo = detailPaymentRow["BankChargeProjNo"].ToString();

                            if (detailPaymentRow["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                payment.BankChargeDeptNo = DBNull.Value;
                            else
                                payment.BankChargeDeptNo = detailPaymentRow["BankChargeDeptNo"].ToString();


                            payment.ToBankRate = Convert.ToDecimal(detailPaymentRow["ToBankRate"]);
                            payment.PaymentBy = detailPaymentRow["PaymentBy"].ToString();
                            payment.FloatDay = Convert.ToInt16(detailPaymentRow["FloatDay"]);

                            if (detailPaymentRow["IsRCHQ"] != DBNull.Value)
                            {
                                if (detailPaymentRow["IsRCHQ"].ToString() == "T")
                                {
                                    payment.IsReturnedCheque = true;
                                    payment.ReturnedChequeDate = Convert.ToDateTime(detailPaymentRow["RCHQDate"].ToString());
                                }
                                else
                                    payment.IsReturnedCheque = false;

                            }
                        }

                        foreach (DataRow detailRow in myCashBookDetail.Select("DocKey = '" + rowCurrentMaster["DocKey"].ToString() + "'"))
                        {
                            CashBookDetail detail = cashBook.AddDetail();

                            detail.AccNo = detailRow["AccNo"].ToString();
                            detail.ToAccountRate = Convert.ToDecimal(detailRow["ToAccountRate"]);

                            if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = DBNull.Value;
                            else
                                detail.DeptNo = detailRow["DeptNo"].ToString();


                            if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = DBNull.Value;
                            else
                                detail.ProjNo = detailRow["ProjNo"].ToString();

                            if (detailRow["TaxType"].ToString().Trim().Length == 0)
                                detail.TaxType = DBNull.Value;
                            else
                                detail.TaxType = detailRow["TaxType"].ToString();

                            detail.Description = detailRow["DetailDescription"].ToString();
                            detail.FurtherDescription = detailRow["FurtherDescription"].ToString();

                            if (detailRow["SalesAgent"].ToString().Trim().Length == 0)
                                detail.SalesAgent = DBNull.Value;
                            else
                                detail.SalesAgent = detailRow["SalesAgent"].ToString();


                            if (detailRow["TaxBRNo"].ToString().Trim().Length == 0)
                                detail.TaxBRNo = DBNull.Value;
                            else
                                detail.TaxBRNo = detailRow["TaxBRNo"].ToString();

                            if (detailRow["TaxRegisterNo"].ToString().Trim().Length == 0)
                                detail.TaxRegisterNo = DBNull.Value;
                            else
                                detail.TaxRegisterNo = detailRow["TaxRegisterNo"].ToString();


                            if (detailRow["TaxBName"].ToString().Trim().Length == 0)
                                detail.TaxBName = DBNull.Value;
                            else
                                detail.TaxBName = detailRow["TaxBName"].ToString();


                            if (detailRow["TaxRefNo"].ToString().Trim().Length == 0)
                                detail.TaxRefNo = DBNull.Value;
                            else
                                detail.TaxRefNo = detailRow["TaxRefNo"].ToString();

                            detail.TaxBillDate = Convert.ToDBDateTime(detailRow["TaxBillDate"]);


                            if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = DBNull.Value;
                            else
                                detail.TaxPermitNo = detailRow["TaxPermitNo"].ToString();


                            if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                detail.TaxExportCountry = DBNull.Value;
                            else
                                detail.TaxExportCountry = detailRow["TaxExportCountry"].ToString();

                            
                            if (!detailRow.IsNull("Amount"))
                                detail.Amount = Convert.ToDecimal(detailRow["Amount"]);
                            if (!detailRow.IsNull("TaxableAmt"))
                                detail.TaxableAmount = Convert.ToDecimal(detailRow["TaxableAmt"]);
                            if (!detailRow.IsNull("Tax"))
                                detail.Tax = Convert.ToDecimal(detailRow["Tax"]);
                            if (!detailRow.IsNull("TaxAdjustment"))
                                detail.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"]);
                            if (!detailRow.IsNull("RCHQAmount"))
                                detail.RCHQAmount = Convert.ToDecimal(detailRow["RCHQAmount"]);
                        }

                        // UDFs are copied after the lines here, while the add branch copies them
                        // before. Either way the same header row receives them.
                        foreach (DataColumn col in cashBook.DataTableMaster.Columns)
                        {
                            if (col.ColumnName.StartsWith("UDF_") && myImportCashBookTable.Columns.Contains(col.ColumnName))
                            {
                                cashBook.DataTableMaster.Rows[0][col.ColumnName] = rowCurrentMaster[col.ColumnName];
                            }
                        }

                        #endregion
                        cashBook.EnableCalcNetTotal();
                    }
                    // The save is made under the logged-in user ID. Only after it succeeds is the
                    // row flagged IsImported, and that flag is what ClearRowThatImported selects
                    // on.
                    cashBook.Save(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    hasUpdated = true;
                    rowCurrentMaster["IsImported"] = true;


                }
                catch (CYDETOR.Application.AppException appExcep)
                {
                    // The exception message replaces the whole StatusDesc. Status is not changed
                    // and IsImported stays unset, so the row stays in the master table after
                    // ClearRowThatImported.
                    rowCurrentMaster["StatusDesc"] = appExcep.Message;
                }
                catch (Exception excep)
                {
                    rowCurrentMaster["StatusDesc"] = excep.Message;
                }
            }

            // The stored table is reloaded first so that later lookups see the documents just
            // saved. Then the saved rows are removed, leaving only failed or skipped documents on
            // display.
            LoadCashBookTable();
            ClearRowThatImported();

            //Save them                    
            myImportCashBookTable.AcceptChanges();

            return hasUpdated;

        }

        private void ClearRowThatImported()
        {
            // Matching detail rows are removed before their master row. Payment-detail rows are
            // left in their table.
            DataRow[] rows = myCashBookMaster.Select("IsImported = True");
            foreach (DataRow rowMaster in rows)
            {
                DataRow[] rowSetails = myCashBookDetail.Select("DocKey = '" + rowMaster["DocKey"].ToString() + "'");
                foreach (DataRow rowDetails in rowSetails)
                    myCashBookDetail.Rows.Remove(rowDetails);
                
                myCashBookMaster.Rows.Remove(rowMaster);
            }

        }

        /// <summary>
        /// Validates one master row, optionally together with one detail row. It is called once
        /// from InsertIntoMasterTable with rDetail null and no messages, then once per detail row
        /// from InsertIntoDataSet with the messages gathered so far. It rewrites StatusDesc and
        /// sets Successed plus a localized New, Update or Error Status. The isFirstRun argument is
        /// not read.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc, bool isFirstRun)
        {
            bool canUpdate = true;

            // Messages carried in already count as failure. For example, a carried "payment method
            // not found" line makes the document Error even if every check below passes.
            if (statusDesc.Length > 0)
                canUpdate = false;

            bool isNewCashbook = false;            
            rCurrent["StatusDesc"] = statusDesc;

            // A document is new when its DocNo is blank or is not found among the stored
            // documents. A blank DocNo counts as new, so the new-only checks below report it.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0 || CashBookTable.Select("DocNo =" + "'" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                isNewCashbook = true;

            // These two checks apply only to documents not found in the stored table. An edited
            // document keeps its stored DocNo and DocType.
            if (isNewCashbook)
            {
                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }

                if (rCurrent["DocType"].ToString() != "OR" && rCurrent["DocType"].ToString() != "PV")
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocTypeNotExist) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }
            }

            // A non-empty currency code decides the rate, and any CurrencyRate in the file is
            // overwritten. The local currency gets 1. Any other code takes the rate from the
            // Currency lookup, and an unknown code is an error.
            if (rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
            {
                string currencyCode = rCurrent["CurrencyCode"].ToString();
                if (currencyCode == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                {
                    rCurrent["CurrencyRate"] = 1;
                }
                else
                {
                    DataRow rowCurr = CurrencyTable.Rows.Find(currencyCode);

                    if (rowCurr != null)
                    {
                        rCurrent["CurrencyRate"] = rowCurr["CurrencyRate"];
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + Environment.NewLine; 
                    }
                }
            }

            // A rate of 0, such as from a foreign currency whose stored rate is 0, fails the
            // document.
            if (Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine; 
                rCurrent.EndEdit();
            }


            // Only negative tax rates are rejected. For example, -1 fails while 0 passes.
            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "")
            {
                if (Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }                                                
            }



            // A found code is written back in its stored form, so the stored spelling replaces the
            // typed one whenever the lookup matches it in a different case.
            if (rCurrent["CurrencyCode"].ToString().Trim().Length > 0)
            {
                DataRow row = CurrencyTable.Rows.Find(rCurrent["CurrencyCode"]);
                if (row == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["CurrencyCode"] = row["CurrencyCode"];
                }

                #region UDF handling

                // These UDF checks sit inside the currency-code branch, so they run only for rows
                // whose CurrencyCode is non-empty.
                for (int i = 0; i < myCashUDFTable.Count; i++)
                {
                    if (myCashUDFTable[i].Type == UDFType.Text)
                    {
                        // A Text UDF longer than its defined size is reported. For example, 31
                        // characters against a size of 30. The required check runs only when the
                        // length is within limits, so one UDF gives at most one message.
                        if (rCurrent["UDF_" + myCashUDFTable[i].Name].ToString().Length > myCashUDFTable[i].TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, myCashUDFTable[i].Name) + Environment.NewLine; 
                            rCurrent.EndEdit();
                        }
                        else
                        {
                            if (myCashUDFTable[i].Properties.Required &&
                                rCurrent["UDF_" + myCashUDFTable[i].Name] == DBNull.Value)
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, myCashUDFTable[i].Name) + Environment.NewLine; 
                                rCurrent.EndEdit();
                            }

                        }
                    }
                    else
                    {
                        // Non-text UDFs are checked only for a missing required value, meaning
                        // DBNull.
                        if (myCashUDFTable[i].Properties.Required &&
                            rCurrent["UDF_" + myCashUDFTable[i].Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, myCashUDFTable[i].Name) + Environment.NewLine; 
                            rCurrent.EndEdit();
                        }
                    }
                }

                #endregion

                
            }

           

            // The fiscal year's actual data start date is read on every call. It is used by the
            // blank-account check below.
            DateTime tmpStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;


            if (rDetail != null)
            {

                // A blank AccNo is not checked here. The blank case is handled by the date rule
                // below, and for new documents by the required-column check.
                if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }

                // The account rate must be strictly positive. For example, 0 and -0.5 both fail,
                // while the column default of 1 passes.
                if (Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }

                // A line on a document dated on or after the data start date must have an account
                // whenever its Amount is non-zero. A zero-amount line without an account passes.
                if (Convert.ToDateTime(rCurrent["DocDate"]) >= tmpStartDate && rDetail["AccNo"].ToString().Trim().Length == 0 && Convert.ToDecimal(rDetail["Amount"]) != 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine; 
                    rCurrent.EndEdit();
                }

                // The project, department, tax type and sales agent codes follow one pattern.
                // Blank is allowed, an unknown code is an error, and a found code is replaced with
                // its stored form.
                if (rDetail["ProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow row = ProjectTable.Rows.Find(rDetail["ProjNo"]);
                    if (row == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine; 
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["ProjNo"] = row["ProjNo"];
                    }
                }


                if (rDetail["DeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow row = DepartmentTable.Rows.Find(rDetail["DeptNo"]);
                    if (row == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine; 
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["DeptNo"] = row["DeptNo"];
                    }
                }

                if (rDetail["TaxType"].ToString().Trim().Length > 0)
                {
                    DataRow row = TaxTypeTable.Rows.Find(rDetail["TaxType"]);
                    if (row == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine; 
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["TaxType"] = row["TaxType"];
                    }
                }

                if (rDetail["SalesAgent"].ToString().Trim().Length > 0)
                {
                    DataRow row = SalesAgentTable.Rows.Find(rDetail["SalesAgent"]);
                    if (row == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + Environment.NewLine; 
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["SalesAgent"] = row["SalesAgent"];
                    }
                }
            }

            // Required-column checks apply only to new documents. Each check is skipped when the
            // table lacks that column, so a required name missing from the table's schema is never
            // reported.
            if (isNewCashbook)
            {
                CheckRequiredColumnforCashBook("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumnforCashBook("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumnforCashBook("DocType", rCurrent, ref canUpdate);
                CheckRequiredColumnforCashBook("CurrencyCode", rCurrent, ref canUpdate);

                if (rDetail != null)
                {
                    CheckRequiredColumnforCashBookDetail("PaymentMethod", rCurrent, rDetail, ref canUpdate);
                    CheckRequiredColumnforCashBookDetail("AccNo", rCurrent, rDetail, ref canUpdate);
                    CheckRequiredColumnforCashBookDetail("Amount", rCurrent, rDetail, ref canUpdate);
                }
            }


            // The DocNo2 limit comes from the live CB schema on every call. The other limits are
            // fixed numbers.
            int docNo2Size = myDBSetting.GetSchema("SELECT DocNo2 FROM CB").Columns["DocNo2"].MaxLength;

            // Length checks use the file's titles, so only columns present in the file are
            // checked. For example, a DealWith value of 81 characters fails against the limit of
            // 80, and the message names the upper-case title "DEALWITH".
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colDocNo2Index, rCurrent, docNo2Size, ref canUpdate);
            CheckStringLength(colDocTypeIndex, rCurrent, 2, ref canUpdate);
            CheckStringLength(colDealWithIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, 100, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);

            if (rDetail != null)
            {
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, 100, ref canUpdate);
                CheckDetailStringLength(colTaxBRNoIndex, rCurrent, rDetail, 25, ref canUpdate);
                CheckDetailStringLength(colTaxRegisterNoIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colTaxBNameIndex, rCurrent, rDetail, 80, ref canUpdate);
                CheckDetailStringLength(colTaxRefNoIndex, rCurrent, rDetail, 30, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colTaxExportCountryIndex, rCurrent, rDetail, 50, ref canUpdate);
            }



            // When the action is not "Update", a DocNo already stored makes the row Error.
            // Otherwise the row is marked New. This Status is provisional, because the final block
            // below overwrites it.
            if (duplicateDocNoAction != "Update")
            {
                DataRow[] tmpRows = myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].Select("DocNo =" + "'" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                rCurrent.BeginEdit();
                if (tmpRows.Length != 0)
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

            // Looks for master rows that already hold the same DocNo and a status of 'NEW'. The
            // "<<NEW>>" placeholders are left out because each one receives its own number at
            // save. The row is flagged only when its own Status is not the New code.
            if (canUpdate)
            {
                DataRow[] tmpRows = myCashBookMaster.Select("DocNo <> '<<NEW>>' and  DocNo =" + "'" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (tmpRows.Length != 0)
                {
                    if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateDocNoInImportList) + Environment.NewLine; 
                        canUpdate = false;
                    }
                }
                rCurrent.EndEdit();
            }


            // The final outcome: a row that passes every check gets Successed true and New or
            // Update depending on whether it was found in the stored table. Any failure gives
            // Successed false and Error.
            if (canUpdate)
            {
                if (isNewCashbook)
                {                    
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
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
        /// Checks one payment row and returns the problems as newline-terminated messages, or an
        /// empty string when there are none. It never sets a Status itself. It also rewrites found
        /// codes in place with their stored form.
        /// </summary>
        public string UpdateDataSetOnPaymentDetail(DataRow rPaymentDetail)
        {
            String status = "";

            if (rPaymentDetail != null)
            {

                if (rPaymentDetail[PAYMENTMETHODTABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow row = PaymentMethodTable.Rows.Find(rPaymentDetail[PAYMENTMETHODTABLENAME]);
                    if (row == null)
                    {
                        status += Localizer.GetString(ImportExportStringId.ErrorMessage_PaymentMethodNotExist) + Environment.NewLine; 
                    }
                    else
                    {
                        rPaymentDetail[PAYMENTMETHODTABLENAME] = row[PAYMENTMETHODTABLENAME];
                    }
                }

                // The earliest allowed RCHQDate is 1753-01-01, the lower limit of the SQL Server
                // datetime type. For example, 1752-12-31 is reported.
                if (rPaymentDetail["RCHQDate"].ToString().Length > 0 && Convert.ToDateTime(rPaymentDetail["RCHQDate"]) < new DateTime(1753, 1, 1))
                {
                    status += Localizer.GetString(ImportExportStringId.ErrorMessage_RCHQDateNotExist) + Environment.NewLine; 
                }

                // A bank rate of zero or less is rejected.
                if (rPaymentDetail["ToBankRate"].ToString().Trim().Length != 0 && rPaymentDetail["ToBankRate"].ToString() != "")
                {
                    // A blank bank rate skips this test. The column default is 1.
                    if (Convert.ToDecimal(rPaymentDetail["ToBankRate"]) <= 0)
                    {
                        status += Localizer.GetString(ImportExportStringId.ErrorMessage_ToBankRateMustLargerThan0) + Environment.NewLine;
                    }                   
                }

                if (rPaymentDetail["BankChargeTaxType"].ToString().Trim().Length > 0)
                {
                    DataRow row = TaxTypeTable.Rows.Find(rPaymentDetail["BankChargeTaxType"]);
                    if (row == null)
                    {
                        status += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeTaxTypeNotExist) + Environment.NewLine; 
                    }
                    else
                    {
                        // The tax type lookup's key column shares the "TaxType" name held in
                        // TAXTYPETABLENAME.
                        rPaymentDetail["BankChargeTaxType"] = row[TAXTYPETABLENAME];
                    }
                }

                if (rPaymentDetail["BankChargeProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow row = ProjectTable.Rows.Find(rPaymentDetail["BankChargeProjNo"]);
                    if (row == null)
                    {
                        status += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeProjectNoNotExist) + Environment.NewLine; 
                    }
                    else
                    {
                        rPaymentDetail["BankChargeProjNo"] = row["ProjNo"];
                    }
                }


                if (rPaymentDetail["BankChargeDeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow row = DepartmentTable.Rows.Find(rPaymentDetail["BankChargeDeptNo"]);
                    if (row == null)
                    {
                        status += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeDepartmentNoNotExist) + Environment.NewLine; 
                    }
                    else
                    {
                        rPaymentDetail["BankChargeDeptNo"] = row["DeptNo"];
                    }
                }

              

                // PaymentMethod is required on every payment row, for new documents and edits
                // alike, unlike the detail checks in UpdateDataSet.
                status += CheckRequiredColumnforCashBookPayment("PaymentMethod", rPaymentDetail);


                // These limits apply only to titles present in the file. A payment method of 21
                // characters, for instance, returns an exceeded-length message.
                status += CheckPaymentDetailStringLength(colPaymentMethodIndex, rPaymentDetail, 20);
                status += CheckPaymentDetailStringLength(colChequeNoIndex, rPaymentDetail, 20);
                status += CheckPaymentDetailStringLength(colBankChargeTaxRefNoIndex, rPaymentDetail, 30);
                status += CheckPaymentDetailStringLength(colPaymentByIndex, rPaymentDetail, 20);
                status += CheckPaymentDetailStringLength(colIsRCHQIndex, rPaymentDetail, 1);
            }

            return status;

        }

        public void CreditorChanged(DataRow rCurrent)
        {
            
        }

        /// <summary>
        /// An index of -1 means the file had no such title. Otherwise the title names both the
        /// column to read and the column shown in the message. On failure it appends to StatusDesc
        /// and clears canUpdate.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rCurrent[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine; 
                rCurrent.EndEdit();
            }

        }

        /// <summary>
        /// Reads the value from the detail row but reports on the master row, because only master
        /// rows carry Status and StatusDesc.
        /// </summary>
        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rDetail[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine; 
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Returns the message instead of writing it, to match how payment checks are gathered into
        /// one string.
        /// </summary>
        private String CheckPaymentDetailStringLength(int textColIndex, DataRow rPaymentDetail, int length)
        {
            if (textColIndex == -1)
                return "";

            if (rPaymentDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rPaymentDetail[myTextCols[textColIndex]].ToString().Length > length)
            {
                return Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine; 
            }

            return "";

        }

        /// <summary>
        /// A value that is only whitespace counts as empty. A column the table does not have is not
        /// treated as required.
        /// </summary>
        private void CheckRequiredColumnforCashBook(string columnName, DataRow rCurrent, ref bool canUpdate)
        {


            //check required field
            if (!rCurrent.Table.Columns.Contains(columnName))
                return;

            if (rCurrent[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine; 
                rCurrent.EndEdit();
            }
        }

        private void CheckRequiredColumnforCashBookDetail(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {


            //check required field
            if (!rDetail.Table.Columns.Contains(columnName))
                return;

            if (rDetail[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine; 
                rCurrent.EndEdit();
            }
        }

        private String CheckRequiredColumnforCashBookPayment(string columnName, DataRow rPaymentDetail)
        {           

            //check required field
            if (!rPaymentDetail.Table.Columns.Contains(columnName))
                return "";

            if (rPaymentDetail[columnName].ToString().Trim().Length == 0)
            {
                return Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine; 
            }

            return "";
        }

        /// <summary>
        /// Splits the flat import rows into documents. Consecutive rows with the same header
        /// fields, or with a blank header after a document, share one DocKey. Each row can also add
        /// one detail row and one payment row. Master and detail are nullable clones of the stored
        /// schema, and DocDate and TaxDate are recreated as nullable DateTime columns.
        /// </summary>
        private void SplitTable()
        {
            myCashBookMaster = myDBCashBookDataSet.Tables[CASHBOOKTABLENAME].Clone();            
            myCashBookMaster = RemoveDBNullConstrains(myCashBookMaster);
            myCashBookMaster.Columns.Add(AddColumn("RowNo", typeof(int), true));
            myCashBookMaster.Columns.Add(AddColumn("Successed", typeof(bool), true));
            myCashBookMaster.Columns.Add(AddColumn("Status", typeof(string), true));
            myCashBookMaster.Columns.Add(AddColumn("StatusDesc", typeof(string), true));
            myCashBookMaster.Columns.Add(AddColumn("IsImported", typeof(bool), true));
            myCashBookMaster.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true)); 
            myCashBookMaster.Columns.Remove("DocDate");
            myCashBookMaster.Columns.Add(AddColumn("DocDate", typeof(DateTime), true));
            myCashBookMaster.Columns.Remove("TaxDate");
            myCashBookMaster.Columns.Add(AddColumn("TaxDate", typeof(DateTime), true));
            

            myCashBookDetail = myDBCashBookDataSet.Tables[CASHBOOKDETAILTABLENAME].Clone();
            myCashBookDetail = RemoveDBNullConstrains(myCashBookDetail);          

            CreatePaymentDetailTable();


            // create cashBook and cashBookDetail Key for Relationship

            Int64 key = 0;
            // One counter, totalDt, numbers both documents and lines. For example, row 1 starts
            // document 0 and takes detail key 1 and payment key 2. Row 2, with a blank header,
            // joins document 0 with keys 3 and 4. Row 3, with a new DocNo, starts document 5.
            string nowDocNo = "";
            // The first row almost surely starts a new document, because its dates will not equal
            // this DateTime.Now to the tick.
            DateTime nowDocDate = DateTime.Now;
            DateTime nowTaxDate = DateTime.Now;
            String nowDocType = "";
            String nowDealWith = "";
            String nowDescription = "";
            String nowCurrencyCode = "";
            String nowNote = "";
            String nowInclusiveTax = "";
            int totalDt = 0;


            foreach (DataRow rCurrent in myImportCashBookTable.Rows)
            {                

                // A blank-header row joins the current document only after some document with a
                // non-empty DocNo has been seen. Before that it goes through the comparison below.
                if (CheckBlank(rCurrent) && nowDocNo.Length > 0)
                {
                    rCurrent["DocKey"] = key;
                }
                else
                {
                    // Only these header fields decide a split. Rows that differ only in DocNo2,
                    // the rates, Cancelled or UDFs join the previous document and keep its header
                    // values.
                    if (rCurrent["DocNo"].ToString() != nowDocNo || Convert.ToDateTime(rCurrent["DocDate"]) != nowDocDate || Convert.ToDateTime(rCurrent["TaxDate"]) != nowTaxDate || rCurrent["DocType"].ToString() != nowDocType || rCurrent["DealWith"].ToString() != nowDealWith ||
                        rCurrent["Description"].ToString() != nowDescription || rCurrent["CurrencyCode"].ToString() != nowCurrencyCode || rCurrent["Note"].ToString() != nowNote || rCurrent["InclusiveTax"].ToString() != nowInclusiveTax)
                    {
                        // key takes the counter's current value, and the counter then moves on, so
                        // document keys are unique across the whole import.
                        key = totalDt++;
                        rCurrent["DocKey"] = key;
                        nowDocNo = rCurrent["DocNo"].ToString();
                        nowDocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                        nowTaxDate = Convert.ToDateTime(rCurrent["TaxDate"]);
                        nowDocType = rCurrent["DocType"].ToString();
                        nowDealWith = rCurrent["DealWith"].ToString();
                        nowDescription = rCurrent["Description"].ToString();
                        nowCurrencyCode = rCurrent["CurrencyCode"].ToString();
                        nowNote = rCurrent["Note"].ToString();
                        nowInclusiveTax = rCurrent["InclusiveTax"].ToString();

                        // Write DataRow to CashBook Master Table 

                        InsertIntoMasterTable(rCurrent);
                    }
                    else
                    {
                        rCurrent["DocKey"] = key;
                    }
                }

                // Write DataRow to CashBook Detail Table 
                InsertIntoDetailTable(rCurrent, totalDt++);

                // Write DataRow to CashBook Payment Detail Table 
                InsertIntoPaymentDetailTable(rCurrent, totalDt++);
            }


        }

        /// <summary>
        /// A header counts as blank when DocNo and DocNo2 are empty, TaxDate is null, all other
        /// header text is empty, and DocDate is either null or today's date.
        /// </summary>
        private Boolean CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent["DocType"].ToString().Length == 0 && rCurrent["DealWith"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Changes the given table in place and returns that same table, or null for null input.
        /// Import rows do not fill every stored column, so nulls must be allowed everywhere.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            if (inputTable == null) { return null; }
            foreach (DataColumn coloumn in inputTable.Columns)
            {
                coloumn.AllowDBNull = true;
            }
            return inputTable;
        }
        /// <summary>
        /// Repeats the blank-header test from CheckBlank, so a wholly blank header adds no master
        /// row. Otherwise it copies the header, the non-null UDFs and audit values for the current
        /// user, and runs header-only validation before adding the row.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent["DocType"].ToString().Length == 0 && rCurrent["DealWith"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            DataRow row = myCashBookMaster.NewRow();
            row["DocKey"] = rCurrent["DocKey"];
            row["DocNo"] = rCurrent["DocNo"];
            row["DocNo2"] = rCurrent["DocNo2"];
            row["DocDate"] = rCurrent["DocDate"];
            row["TaxDate"] = rCurrent["TaxDate"];
            row["DocType"] = rCurrent["DocType"];
            row["DealWith"] = rCurrent["DealWith"];
            row["Description"] = rCurrent["Description"];
            row["CurrencyCode"] = rCurrent["CurrencyCode"];
            row["CurrencyRate"] = rCurrent["CurrencyRate"];
            row["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            row["InclusiveTax"] = rCurrent["InclusiveTax"];
            row["Note"] = rCurrent["Note"];

            for (int j = 0; j < myCashUDFTable.Count; j++)
            {
                if (rCurrent["UDF_" + myCashUDFTable[j].Name] != DBNull.Value)
                    row["UDF_" + myCashUDFTable[j].Name] = rCurrent["UDF_" + myCashUDFTable[j].Name];
            }

            row["Cancelled"] = rCurrent["Cancelled"];

            row["LastModified"] = DateTime.Now;
            row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["CreatedTimeStamp"] = DateTime.Now;
            row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // RowNo lets a failed document be traced back to the line of the text where it
            // started.
            row["RowNo"] = rCurrent["RowNo"];

            UpdateDataSet(row, null, "", false);
            myCashBookMaster.Rows.Add(row);
        }

        /// <summary>
        /// The skip test compares the line fields with their defaults: ToAccountRate 1, empty codes
        /// and text, and zero Amount, TaxableAmt and RCHQAmount. A row carrying only payment data
        /// therefore creates no detail row. Tax and TaxAdjustment are not part of the test.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {

            if (rCurrent["AccNo"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["ToAccountRate"]) == 1 && rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 && 
                rCurrent["TaxType"].ToString().Length == 0 && rCurrent["DetailDescription"].ToString().Length == 0 && rCurrent["FurtherDescription"].ToString().Length == 0 && rCurrent["SalesAgent"].ToString().Length == 0 &&
                Convert.ToDecimal(rCurrent["Amount"]) == 0 && Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 && Convert.ToDecimal(rCurrent["RCHQAmount"]) == 0)
            {
                return;
            }

            DataRow row = myCashBookDetail.NewRow();
            
            row["Dtlkey"] = dtlkey;
            // "Dockey" finds the "DocKey" column through DataTable's case-insensitive name lookup.
            row["DocKey"] = rCurrent["Dockey"];
            row["AccNo"] = rCurrent["AccNo"];
            row["ToAccountRate"] = rCurrent["ToAccountRate"];
            row["ProjNo"] = rCurrent["ProjNo"];
            row["DeptNo"] = rCurrent["DeptNo"];
            row["TaxType"] = rCurrent["TaxType"];
            row["DetailDescription"] = rCurrent["DetailDescription"];
            row["FurtherDescription"] = rCurrent["FurtherDescription"];
            row["SalesAgent"] = rCurrent["SalesAgent"];
            row["TaxBRNo"] = rCurrent["TaxBRNo"];
            row["TaxRegisterNo"] = rCurrent["TaxRegisterNo"];
            row["TaxBName"] = rCurrent["TaxBName"];
            row["TaxRefNo"] = rCurrent["TaxRefNo"];
            row["TaxBillDate"] = rCurrent["TaxBillDate"];
            row["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            row["TaxExportCountry"] = rCurrent["TaxExportCountry"];

            row["Amount"] = rCurrent["Amount"];
            row["TaxableAmt"] = rCurrent["TaxableAmt"];
            row["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            row["Tax"] = rCurrent["Tax"];
            row["RCHQAmount"] = rCurrent["RCHQAmount"];

         

            myCashBookDetail.Rows.Add(row);
        }

        private void InsertIntoPaymentDetailTable(DataRow rCurrent, long dtlkey)
        {

            // A row is skipped when its payment fields are at their defaults: no cheque number,
            // zero amount, charge and float days, a ToBankRate of 1, and no PaymentBy.
            // PaymentMethod is not in the test, so a row that gives only a method adds no payment
            // row.
            if (rCurrent["ChequeNo"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0 && Convert.ToDecimal(rCurrent["BankCharge"]) == 0 && Convert.ToDecimal(rCurrent["ToBankRate"]) == 1 &&
                rCurrent["PaymentBy"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["FloatDay"]) == 0)
            {
                return;
            }

            DataRow row = myPaymentDetail.NewRow();

            row["DocKey"] = rCurrent["Dockey"];
            row[PAYMENTMETHODTABLENAME] = rCurrent[PAYMENTMETHODTABLENAME];
            row["ChequeNo"] = rCurrent["ChequeNo"];
            row["PaymentAmt"] = rCurrent["PaymentAmt"];
            row["BankCharge"] = rCurrent["BankCharge"];
            row["ToBankRate"] = rCurrent["ToBankRate"];
            row["BankChargeTaxType"] = rCurrent["BankChargeTaxType"];
            row["BankChargeTaxRefNo"] = rCurrent["BankChargeTaxRefNo"];
            row["BankChargeProjNo"] = rCurrent["BankChargeProjNo"];
            row["BankChargeDeptNo"] = rCurrent["BankChargeDeptNo"];
            row["PaymentBy"] = rCurrent["PaymentBy"];
            row["FloatDay"] = rCurrent["FloatDay"];
            row["IsRCHQ"] = rCurrent["IsRCHQ"];
            row["RCHQDate"] = rCurrent["RCHQDate"];

            myPaymentDetail.Rows.Add(row);

        }

        /// <summary>
        /// Array.IndexOf compares exactly and with case, so each literal must be upper case to
        /// match the titles in myTextCols. A missing title gives -1.
        /// </summary>
        private void TextColumnIndex()
        {
                        
           
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocNo2Index = Array.IndexOf(myTextCols, "DOCNO2");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            colDocTypeIndex = Array.IndexOf(myTextCols, "DOCTYPE");
            colDealWithIndex = Array.IndexOf(myTextCols, "DEALWITH");
            colDescriptionIndex= Array.IndexOf(myTextCols,"DESCRIPTION");
            colCurrencyCodeIndex= Array.IndexOf(myTextCols,"CURRENCYCODE");
            colCurrencyRateIndex= Array.IndexOf(myTextCols,"CURRENCYRATE");
            colToTaxCurrencyRateIndex= Array.IndexOf(myTextCols,"TOTAXCURRENCYRATE");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            colNoteIndex= Array.IndexOf(myTextCols,"NOTE");
            colDocKeyIndex= Array.IndexOf(myTextCols,"DOCKEY");
            colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");           
            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            colProjNoIndex= Array.IndexOf(myTextCols,"PROJNO");
            colDeptNoIndex= Array.IndexOf(myTextCols,"DEPTNO");
            colTaxTypeIndex= Array.IndexOf(myTextCols,"TAXTYPE");
            colDetailDescriptionIndex= Array.IndexOf(myTextCols,"DETAILDESCRIPTION");
            colFurtherDescriptionIndex= Array.IndexOf(myTextCols,"FURTHERDESCRIPTION");
            colSalesAgentIndex = Array.IndexOf(myTextCols, "SALESAGENT");
            colTaxBRNoIndex= Array.IndexOf(myTextCols,"TAXBRNO");
            colTaxRegisterNoIndex = Array.IndexOf(myTextCols, "TAXREGISTERNO");
            colTaxBNameIndex= Array.IndexOf(myTextCols,"TAXBNAME");
            colTaxRefNoIndex= Array.IndexOf(myTextCols,"TAXREFNO");
            colTaxBillDateIndex= Array.IndexOf(myTextCols,"TAXBILLDATE");
            colTaxPermitNoIndex= Array.IndexOf(myTextCols,"TAXPERMITNO");
            colTaxExportCountryIndex = Array.IndexOf(myTextCols, "TAXEXPORTCOUNTRY");
            colAmountIndex= Array.IndexOf(myTextCols,"AMOUNT");
            colTaxableAmtIndex= Array.IndexOf(myTextCols,"TAXABLEAMT");
            colTaxAdjustmentIndex= Array.IndexOf(myTextCols,"TAXADJUSTMENT");
            colTaxIndex = Array.IndexOf(myTextCols, "TAX");
            colRCHQAmountIndex= Array.IndexOf(myTextCols,"RCHQAMOUNT");
            colPaymentMethodIndex= Array.IndexOf(myTextCols,"PAYMENTMETHOD");
            colChequeNoIndex= Array.IndexOf(myTextCols,"CHEQUENO");
            colPaymentAmtIndex= Array.IndexOf(myTextCols,"PAYMENTAMT");
            colBankChargeIndex= Array.IndexOf(myTextCols,"BANKCHARGE");
            colBankChargeTaxTypeIndex= Array.IndexOf(myTextCols,"BANKCHARGETAXTYPE");
            colBankChargeTaxRefNoIndex= Array.IndexOf(myTextCols,"BANKCHARGETAXREFNO");
            colBankChargeProjNoIndex = Array.IndexOf(myTextCols, "BANKCHARGEPROJNO");
            colBankChargeDeptNoIndex= Array.IndexOf(myTextCols,"BANKCHARGEDEPTNO");
            colPaymentByIndex= Array.IndexOf(myTextCols,"PAYMENTBY");
            colFloatDayIndex= Array.IndexOf(myTextCols,"FLOATDAY");
            colIsRCHQIndex= Array.IndexOf(myTextCols,"ISRCHQ");
            colRCHQDateIndex = Array.IndexOf(myTextCols, "RCHQDATE");
        }

        /// <summary>
        /// Builds the flat import table once per instance. Every column is nullable. Cancelled and
        /// IsRCHQ default to 'F', and ToAccountRate and ToBankRate default to 1, which are the
        /// values the skip tests in InsertIntoDetailTable and InsertIntoPaymentDetailTable check
        /// for.
        /// </summary>
        private void CreateCashBookTable()
        {

            #region iccrm_I&P Data Table       
            myImportCashBookTable = new DataTable();

            myImportCashBookTable.Columns.AddRange(new DataColumn[]            
            {

            AddColumn("DocNo", typeof(string), true),
            AddColumn("DocDate", typeof(DateTime), true),
            AddColumn("TaxDate", typeof(DateTime), true),
            AddColumn("DocType", typeof(string), true),
            AddColumn("DocNo2", typeof(string), true),
            AddColumn("DealWith", typeof(string), true),           
            AddColumn("Description", typeof(string), true), 
            AddColumn("CurrencyCode", typeof(string), true), 
            AddColumn("CurrencyRate", typeof(decimal), true), 
            AddColumn("ToTaxCurrencyRate", typeof(decimal), true),
            AddColumn("InclusiveTax", typeof(string), true), 
            AddColumn("Note", typeof(string), true),
            AddColumn("DocKey", typeof(string), true),
            AddColumn("Cancelled", typeof(string), true, 'F'),            
       
            AddColumn("AccNo", typeof(string), true),
            AddColumn("ToAccountRate", typeof(decimal), true, 1),
             AddColumn("ProjNo", typeof(string), true),
            AddColumn("DeptNo", typeof(string), true),
            AddColumn("TaxType", typeof(string), true),
            AddColumn("DetailDescription", typeof(string), true),
            AddColumn("FurtherDescription", typeof(string), true),
            AddColumn("SalesAgent", typeof(string), true),
            AddColumn("TaxBRNo", typeof(string), true),
            AddColumn("TaxRegisterNo", typeof(string), true),
            AddColumn("TaxBName", typeof(string), true),
            AddColumn("TaxRefNo", typeof(string), true),
           AddColumn("TaxBillDate", typeof(DateTime), true),
            AddColumn("TaxPermitNo", typeof(string), true),
            AddColumn("TaxExportCountry", typeof(string), true),

            AddColumn("Amount", typeof(decimal), true),
            AddColumn("TaxableAmt", typeof(decimal), true),
            AddColumn("TaxAdjustment", typeof(decimal), true),
            AddColumn("Tax", typeof(decimal), true),
            AddColumn("RCHQAmount", typeof(decimal), true),

            AddColumn("PaymentMethod", typeof(string), true),
            AddColumn("ChequeNo", typeof(string), true),
            AddColumn("PaymentAmt", typeof(decimal), true),
            AddColumn("BankCharge", typeof(decimal), true),
            AddColumn("ToBankRate", typeof(decimal), true, 1),
            AddColumn("BankChargeTaxType", typeof(string), true),
            AddColumn("BankChargeTaxRefNo", typeof(string), true),
            AddColumn("BankChargeProjNo", typeof(string), true),
            AddColumn("BankChargeDeptNo", typeof(string), true),
            AddColumn("PaymentBy", typeof(string), true),
            AddColumn("FloatDay", typeof(int), true),
            AddColumn("IsRCHQ", typeof(string), true,'F'),
            AddColumn("RCHQDate", typeof(DateTime), true),

            AddColumn("RowNo", typeof(int), true),
            AddColumn("Successed", typeof(bool), true),
            AddColumn("Status", typeof(string), true),
            AddColumn("StatusDesc", typeof(string), true),
            });

            // UDF columns are typed by UDF kind: CheckBox becomes bool, Date becomes DateTime,
            // Decimal becomes decimal, Int becomes int, and every other kind becomes string. Each
            // one gets its defined default and the "UDFType" extended property that the Memo
            // handling reads.
            for (int i = 0; i < myCashUDFTable.Count; i++)
            {

                Type columnType;
                if (myCashUDFTable[i].Type == UDFType.CheckBox)
                    columnType = typeof(bool);
                else if (myCashUDFTable[i].Type == UDFType.Date)
                    columnType = typeof(DateTime);
                else if (myCashUDFTable[i].Type == UDFType.Decimal)
                    columnType = typeof(decimal);
                else if (myCashUDFTable[i].Type == UDFType.Int)
                    columnType = typeof(int);
                else
                    columnType = typeof(string);

                myImportCashBookTable.Columns.Add(
                  AddColumn("UDF_" + myCashUDFTable[i].Name, columnType, true,
                            myCashUDFTable[i].Properties.DefaultValue,
                            myCashUDFTable[i].Type.ToString()));

            }
            #endregion
        }

        /// <summary>
        /// DocKey is Int64 here, matching the long key values assigned in SplitTable.
        /// </summary>
        private void CreatePaymentDetailTable()
        {

            #region iccrm_I&P Payment Detail
            myPaymentDetail = new DataTable();

            myPaymentDetail.Columns.AddRange(new DataColumn[]            
            {
            AddColumn("DocKey", typeof(Int64), true),           

            AddColumn("PaymentMethod", typeof(string), true),
            AddColumn("ChequeNo", typeof(string), true),
            AddColumn("PaymentAmt", typeof(decimal), true),
            AddColumn("BankCharge", typeof(decimal), true),
            AddColumn("ToBankRate", typeof(decimal), true, 1),
            AddColumn("BankChargeTaxType", typeof(string), true),
            AddColumn("BankChargeTaxRefNo", typeof(string), true),
            AddColumn("BankChargeProjNo", typeof(string), true),
            AddColumn("BankChargeDeptNo", typeof(string), true),
            AddColumn("PaymentBy", typeof(string), true),
            AddColumn("FloatDay", typeof(int), true),
            AddColumn("IsRCHQ", typeof(string), true, 'F'),
            AddColumn("RCHQDate", typeof(DateTime), true),

                       
            });

            #endregion
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        /// <summary>
        /// A null default leaves the column's own default in place. The "UDFType" extended property
        /// is added only for a non-empty udfType, which only UDF columns pass.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                column.DefaultValue = defaultValue;
            column.Caption = columnName;
            column.ColumnName = columnName;

            if (udfType.Length > 0)
                column.ExtendedProperties.Add("UDFType", udfType);

            return column;
        }

        /// <summary>
        /// Both loaders are empty here. A subclass must fill myDBCashBookDataSet with the CashBook
        /// and CashBookDetail tables, and myFKDataSet with keyed lookup tables, because the import
        /// reads them right after these calls.
        /// </summary>
        protected virtual void LoadCashBookTable() { }
        protected virtual void LoadFKTable() { }
    }
}
