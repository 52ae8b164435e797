/*
 * Turns tab-delimited text, one line per credit note detail row, into AP credit notes and saves
 * them through APCNDataAccess. ImportFromTabDelimitedText copies the text into a flat import
 * table, loads the existing notes and lookup tables, and then calls InsertIntoDataSet.
 * InsertIntoDataSet splits the rows into master, detail and knock-off tables linked by a generated
 * DocKey and validates them with UpdateDataSet. SaveDataSet then creates or updates one entity per
 * valid master row, drops the rows it saved and reloads the existing notes. The calls must follow
 * that order, because each step reads tables that the step before it filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APCN
{
    public class ImportAPCN
    {
        /// <summary>
        /// These names are keys into myDBAPCNDataSet, which holds the credit notes already stored,
        /// so APCNTable, APCNDetailTable and APPaymentKnockOffTable depend on them matching the
        /// names LoadAPCNTable uses. APCREDITNOTETABLENAME also names the UDF table for the master.
        /// </summary>
        protected const string APCREDITNOTETABLENAME = "APCN";
        protected const string APCREDITNOTEDETAILTABLENAME = "APCNDetail";
        protected const string APPAYMENTKNOCKOFFTABLENAME = "APPaymentKnockOff";

        /// <summary>
        /// Keys into myFKDataSet, which holds the lookup tables used for validation.
        /// CNTYPETABLENAME and TAXTYPETABLENAME also serve as column names in the import, master
        /// and detail rows, so renaming one renames a column as well.
        /// </summary>
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string JOURNALTYPEAPCNTABLENAME = "JournalTypeAPCN";
        protected const string JOURNALTYPEJOURNALENTRYTABLENAME = "JournalTypeJournalEntry";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string CNTYPETABLENAME = "CNType";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";
        protected const string APINVOICETABLENAME = "APInvoice";
        protected const string APDEBITNOTETABLENAME = "APDebitNote";

        /// <summary>
        /// Connection settings that are set by Create and passed to every data access, registry,
        /// settings and numbering helper this class creates.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Flat table with one row per data line of the text and columns for master, detail,
        /// knock-off and UDF values, built by CreateAPCNTable. It is cleared and refilled on each
        /// import, and SplitTable reads it to build the three tables below.
        /// </summary>
        private DataTable myImportAPCNTable;
        /// <summary>
        /// Split tables that SplitTable rebuilds on each import. The master table has one row per
        /// credit note, and detail and knock-off rows point to it through DocKey. SaveDataSet reads
        /// all three.
        /// </summary>
        private DataTable myAPCNMaster;
        private DataTable myAPCNDetail;
        private DataTable myAPPaymentKnockOff;

        /// <summary>
        /// Existing credit notes that LoadAPCNTable reads from the database. UpdateDataSet and
        /// SaveDataSet use them to decide whether an import row creates a new note or updates one,
        /// and SplitTable clones its schema.
        /// </summary>
        protected DataSet myDBAPCNDataSet;
        /// <summary>
        /// Lookup tables (creditors, journal types, projects, departments, tax types, accounts,
        /// currencies, and invoices and debit notes for knock-off) that LoadFKTable fills. The code
        /// looks them up with Rows.Find and Rows.Contains, so each needs a primary key.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Holds the master, detail and knock-off tables with their DocKey relations once
        /// InsertIntoDataSet has run; it is replaced on each import.
        /// </summary>
        protected DataSet myImportAPCNDataSet;

        /// <summary>
        /// Upper-cased, trimmed header names from the first text row, in file order. The
        /// colXxxIndex fields are positions in this array, and the length checks read row columns
        /// by these names.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Only the value "Update" changes behaviour. Any other value, null included, makes
        /// UpdateDataSet mark a row as an error when its DocNo already exists.
        /// </summary>
        private string duplicateDocNoAction;
        /// <summary>
        /// UDF field lists for the credit note master and its detail lines, loaded in Create before
        /// CreateAPCNTable so that the import table gets one column per field.
        /// </summary>
        private UDFTable myAPCNUDFTable;
        private UDFTable myAPCNDTLUDFTable;
        /// <summary>
        /// Copied into APCNDataAccess before each save in SaveDataSet.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity = false;

        #region "Text Column Index" - private
        /// <summary>
        /// Position of each known header in myTextCols, set by TextColumnIndex, or -1 when the text
        /// has no such column. The length checks skip a column whose index is -1.
        /// </summary>
        private int colDocNoIndex;
        private int colDocDateIndex;
        private int colTaxDateIndex;
        private int colCreditorCodeIndex;
        private int colSupplierCNNoIndex;
        private int colSupplierInvoiceNoIndex;
        private int colDescriptionIndex;
        private int colJournalTypeIndex;
        private int colCurrencyCodeIndex;
        private int colCurrencyRateIndex;
        private int colToTaxCurrencyRateIndex;
        private int colInclusiveTaxIndex;
        private int colNoteIndex;
        private int colDocKeyIndex;
        private int colCancelledIndex;
        private int colStatusIndex;
        private int colIsJournalIndex;
        private int colCNTypeIndex;
        private int colRefIndex;
        private int colRefNo2Index;
        private int colReasonIndex;
        private int colAccNoIndex;
        private int colToAccountRateIndex;
        private int colDetailDescriptionIndex;
        private int colProjNoIndex;
        private int colDeptNoIndex;
        private int colTaxTypeIndex;
        private int colTaxPermitNoIndex;
        private int colTaxableAmtIndex;
        private int colTaxAdjustmentIndex;
        private int colTaxIndex;
        private int colAmountIndex;
        private int colKnockOffDocTypeIndex;
        private int colKnockOffDocNoIndex;
        private int colKnockOffAmtIndex;
        #endregion

        #region "Text Column Index" - public
        /// <summary>
        /// Read-only views of the header positions. They are only meaningful after an import has
        /// run TextColumnIndex, and before that they are 0.
        /// </summary>
        public int ColDocNoIndex
        {
            get { return colDocNoIndex; }
        }
        public int ColDocDateIndex
        {
            get { return colDocDateIndex; }
        }
        public int ColTaxDateIndex
        {
            get { return colTaxDateIndex; }
        }
        public int ColCreditorCodeIndex
        {
            get { return colCreditorCodeIndex; }
        }
        public int ColSupplierCNNoIndex
        {
            get { return colSupplierCNNoIndex; }
        }
        public int ColSupplierInvoiceNoIndex
        {
            get { return colSupplierInvoiceNoIndex; }
        }
        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }
        public int ColJournalTypeIndex
        {
            get { return colJournalTypeIndex; }
        }
        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }
        public int ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
        }
        public int ColToTaxCurrencyRateIndex
        {
            get { return colToTaxCurrencyRateIndex; }
        }
        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
        }
        public int ColNoteIndex
        {
            get { return colNoteIndex; }
        }
        public int ColDocKeyIndex
        {
            get { return colDocKeyIndex; }
        }
        public int ColCancelledIndex
        {
            get { return colCancelledIndex; }
        }
        public int ColStatusIndex
        {
            get { return colStatusIndex; }
        }
        public int ColIsJournalIndex
        {
            get { return colIsJournalIndex; }
        }
        public int ColCNTypeIndex
        {
            get { return colCNTypeIndex; }
        }
        public int ColRefIndex
        {
            get { return colRefIndex; }
        }
        public int ColRefNo2Index
        {
            get { return colRefNo2Index; }
        }
        public int ColReasonIndex
        {
            get { return colReasonIndex; }
        }
        public int ColAccNoIndex
        {
            get { return colAccNoIndex; }
        }
        public int ColToAccountRateIndex
        {
            get { return colToAccountRateIndex; }
        }
        public int ColDetailDescriptionIndex
        {
            get { return colDetailDescriptionIndex; }
        }
        public int ColProjNoIndex
        {
            get { return colProjNoIndex; }
        }
        public int ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
        }
        public int ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
        }
        public int ColTaxPermitNoIndex
        {
            get { return colTaxPermitNoIndex; }
        }
        public int ColTaxableAmtIndex
        {
            get { return colTaxableAmtIndex; }
        }
        public int ColTaxAdjustmentIndex
        {
            get { return colTaxAdjustmentIndex; }
        }
        public int ColTaxIndex
        {
            get { return colTaxIndex; }
        }
        public int ColAmountIndex
        {
            get { return colAmountIndex; }
        }
        public int ColKnockOffDocTypeIndex
        {
            get { return colKnockOffDocTypeIndex; }
        }
        public int ColKnockOffDocNoIndex
        {
            get { return colKnockOffDocNoIndex; }
        }
        public int ColKnockOffAmtIndex
        {
            get { return colKnockOffAmtIndex; }
        }
        #endregion

        #region "DataTable" - public
        /// <summary>
        /// Setting this replaces the table that CreateAPCNTable built, so the replacement needs the
        /// same columns or the import will fail on missing columns.
        /// </summary>
        public DataTable ImportAPCNTable
        {
            get { return myImportAPCNTable; }
            set { myImportAPCNTable = value; }
        }
        /// <summary>
        /// Read from myDBAPCNDataSet on each access, so these always show the result of the latest
        /// LoadAPCNTable call, including the reload at the end of SaveDataSet.
        /// </summary>
        public DataTable APCNTable
        {
            get { return myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME]; }
        }
        public DataTable APCNDetailTable
        {
            get { return myDBAPCNDataSet.Tables[APCREDITNOTEDETAILTABLENAME]; }
        }
        public DataTable APPaymentKnockOffTable
        {
            get { return myDBAPCNDataSet.Tables[APPAYMENTKNOCKOFFTABLENAME]; }
        }
        /// <summary>
        /// Return the current split tables. Each import replaces them with new instances, so
        /// references taken before an import do not see its rows.
        /// </summary>
        public DataTable ImportAPCNMasterTable
        {
            get { return myAPCNMaster; }
        }
        public DataTable ImportAPCNDetailTable
        {
            get { return myAPCNDetail; }
        }
        public DataTable ImportAPPaymentKnockOffTable
        {
            get { return myAPPaymentKnockOff; }
        }
        /// <summary>
        /// Lookup tables read from myFKDataSet on each access; they are what UpdateDataSet and
        /// UpdateDataSetOnKnockOff validate against.
        /// </summary>
        public DataTable CreditorTable
        {
            get { return myFKDataSet.Tables[CREDITORTABLENAME]; }
        }
        public DataTable JournalTypeAPCNTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME]; }
        }
        public DataTable JournalTypeJournalEntryTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME]; }
        }
        public DataTable ProjectTable
        {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }
        public DataTable DepartmentTable
        {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }
        public DataTable CNTypeTable
        {
            get { return myFKDataSet.Tables[CNTYPETABLENAME]; }
        }
        public DataTable TaxTypeTable
        {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }
        public DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }
        public DataTable CurrencyTable
        {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }
        public DataTable APInvoiceTable
        {
            get { return myFKDataSet.Tables[APINVOICETABLENAME]; }
        }
        public DataTable APDebitNoteTable
        {
            get { return myFKDataSet.Tables[APDEBITNOTETABLENAME]; }
        }
        #endregion

        #region "DataSet" - public
        /// <summary>
        /// Exposes myDBAPCNDataSet under this name. The setter replaces the dataset that APCNTable
        /// and the other existing-note properties read.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return myDBAPCNDataSet; }
            set { myDBAPCNDataSet = value; }
        }
        #endregion

        /// <summary>
        /// Header names of the last import. Setting this by hand changes the names the length
        /// checks use to read columns.
        /// </summary>
        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }
        /// <summary>
        /// Read by UpdateDataSet for each row. Set it before importing, because the row statuses
        /// are decided during the import.
        /// </summary>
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

        private string myError;
        /// <summary>
        /// Collects messages about unknown headers and unparsable cells during
        /// ImportFromTabDelimitedText, one per line. It is reset at the start of each import, and
        /// row-level problems go to each master row's StatusDesc instead.
        /// </summary>
        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Font and size passed to Rtf.ToRichText when a rich-text UDF value is converted.
        /// </summary>
        public string RichTextFont { get; set; }

        public int RichTextSize { get; set; }

        /// <summary>
        /// Cast to DateTimeUtils.DateFormat to choose how DocDate and TaxDate cells are parsed.
        /// </summary>
        public int DateTimeOption;

        /// <summary>
        /// By pass the Tax Transaction Severity Validation.
        /// </summary>
        public bool AllowByPassTaxTransSeverity
        {
            // SaveDataSet passes this flag to its APCNDataAccess before any save.
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Instances come from Create, which picks the server-specific subclass and runs the setup
        /// the other methods rely on.
        /// </summary>
        internal ImportAPCN()
        {
        }

        /// <summary>
        /// Create an instance of ImportAPCN
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        /// <returns>ImportAPCN</returns>
        public static ImportAPCN Create(DBSetting dbSetting)
        {
            // Only the SQL server type produces an instance. Any other type goes to
            // ThrowServerTypeNotSupportedException before the setup below runs.
            ImportAPCN vetABCN = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                vetABCN = new ImportAPCNSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The order matters: the UDF tables must be loaded before CreateAPCNTable, which adds
            // one UDF_ column per master field and one UDF_DETAIL_ column per detail field.
            vetABCN.myDBSetting = dbSetting;
            vetABCN.myAPCNUDFTable = new UDFTable(APCREDITNOTETABLENAME, dbSetting);
            vetABCN.myAPCNDTLUDFTable = new UDFTable("APCNDTL", dbSetting);
            // Builds the empty flat import table, so ImportFromTabDelimitedText can be called
            // right after Create.
            vetABCN.CreateAPCNTable();
            return vetABCN;
        }

        /// <summary>
        /// Import AP credit notes from tab delimitted text
        /// </summary>
        /// <param name="tabText">tab delimitted text</param>
        /// <returns>import tab delimitted text loaded or not</returns>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Messages from an earlier import are dropped, so Error only describes this one.
            myError = "";

            // An empty result returns false before the headers are read, so the import table keeps
            // the rows of the previous import.
            DataTable dtTemp = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dtTemp.Rows.Count == 0)
            {
                return false;
            }

            // Row 0 of the parsed text is the header. For example, " docno " becomes "DOCNO", so
            // header case and surrounding spaces do not matter.
            myTextCols = new string[dtTemp.Columns.Count];
            for (int i = 0; i < dtTemp.Columns.Count; i++)
            {
                // remove spaces and uppercase the column names
                myTextCols[i] = dtTemp.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }

            // Rows from the previous import are removed here, even if the missing-DOCNO check
            // below then returns false.
            myImportAPCNTable.Clear();

            // An unknown header only adds a message to Error; its column is skipped for every data
            // row. A missing DOCNO header, however, stops the import.
            bool hasDocNo = false;
            foreach (string s in myTextCols)
            {
                if (s == "DOCNO") hasDocNo = true;

                // DataColumnCollection name lookups fall back to a case-insensitive match, so
                // "DOCNO" finds the column "DocNo".
                if (!myImportAPCNTable.Columns.Contains(s))
                {
                    myError += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ColumnNameError, s) + System.Environment.NewLine;
                }
            }

            if (!hasDocNo)
                return false;

            // Data starts at text row 1. Each text row becomes one import row, and rows are never
            // merged here; SplitTable does the grouping.
            for (int i = 1; i < dtTemp.Rows.Count; i++)
            {
                DataRow rowTemp = dtTemp.Rows[i];
                DataRow newRow = myImportAPCNTable.NewRow();
                newRow.BeginEdit();
                for (int j = 0; j < myTextCols.Length; j++)
                {
                    string columnName = myTextCols[j];
                    // -1 for unknown headers, so those cells are skipped.
                    int dataColumnIndex = myImportAPCNTable.Columns.IndexOf(columnName);
                    if (dataColumnIndex >= 0)
                    {
                        try
                        {
                            // Date cells are parsed with the format chosen by DateTimeOption
                            // rather than by the DataTable's own conversion.
                            if (columnName == "DOCDATE" || columnName == "TAXDATE" && rowTemp[j].ToString().Length > 0)
                            {
                                DateTimeUtils.DateFormat format = (DateTimeUtils.DateFormat)this.DateTimeOption;
                                newRow[columnName] = DateTimeUtils.ParseDate(rowTemp[j].ToString(), format);
                                this.DateTimeOption = (int)format;
                            }
                            else if (columnName.StartsWith("UDF_"))
                            {
                                // UDF columns carry their UDF type in ExtendedProperties (set by
                                // AddColumn), so rich-text fields can be converted with the
                                // current font and size.
                                if (newRow.Table.Columns[dataColumnIndex].ExtendedProperties["UDFType"].ToString() == UDFType.RichText.ToString())
                                {
                                    newRow[dataColumnIndex] = Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rowTemp[j].ToString().TrimEnd(new Char[] { }));
                                }
                                else
                                {
                                    newRow[dataColumnIndex] = rowTemp[j].ToString().TrimEnd(new Char[] { });
                                }
                            }
                            else
                            {
                                // TrimEnd with an empty array strips trailing white space, for
                                // example "ABC  " becomes "ABC". The DataTable then converts the
                                // string to the column type, and that conversion throws if the
                                // text does not fit the type.
                                newRow[dataColumnIndex] = rowTemp[j].ToString().TrimEnd(new Char[] { });
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed conversion leaves the cell at its default, so a blank
                            // ToAccountRate cell keeps the default of 1. The message is only
                            // recorded when the cell had real content, so blank numeric or date
                            // cells pass silently.
                            if (rowTemp[j].ToString().Trim().Length > 0)
                                myError += ex.Message + Environment.NewLine;
                        }
                    }
                }

                // The first data line gets RowNo 1. The value is copied to the master row so the
                // user can find the source line.
                newRow["RowNo"] = i;

                newRow.EndEdit();

                myImportAPCNTable.Rows.Add(newRow);
            }

            // Collect every DocNo, plus knock-off document numbers split by type ("PB" or "PD"),
            // so that only the matching existing notes, invoices and debit notes need to be
            // loaded.
            List<string> apDocNo = new List<string>();
            List<string> pbDocNo = new List<string>();
            List<string> pdDocNo = new List<string>();
            foreach (DataRow row in myImportAPCNTable.Rows)
            {
                apDocNo.Add(row["DocNo"].ToString().Trim());
                if (row["KnockOffDocType"].ToString().Equals("PB"))
                    pbDocNo.Add(row["KnockOffDocNo"].ToString().Trim());
                else if (row["KnockOffDocType"].ToString().Equals("PD"))
                    pdDocNo.Add(row["KnockOffDocNo"].ToString().Trim());
            }

            // These loads must come before InsertIntoDataSet: SplitTable clones APCNTable's
            // schema, and validation looks up existing notes and lookup rows.
            LoadAPCNTable(StringHelper.ToList2String(apDocNo.ToArray()));
            LoadFKTable(StringHelper.ToList2String(pbDocNo.ToArray()), StringHelper.ToList2String(pdDocNo.ToArray()));
            InsertIntoDataSet();
            // Marks the import rows unchanged. Their DocKey values, written during SplitTable, are
            // then part of the accepted state.
            myImportAPCNTable.AcceptChanges();
            if (myImportAPCNTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// establish relationship between tables
        /// </summary>
        private void InsertIntoDataSet()
        {
            // Header positions must be known before validation, because the length checks in
            // UpdateDataSet and UpdateDataSetOnKnockOff use them.
            TextColumnIndex();
            // SplitTable also runs the master-only validation for each new master row before the
            // per-detail pass below.
            SplitTable();
            foreach (DataRow rCN in myAPCNMaster.Rows)
            {
                string statusDesc = "";
                // Knock-off errors for this note are gathered first and passed to every detail
                // validation, where any of them makes the note an error.
                foreach (DataRow rKnockOff in myAPPaymentKnockOff.Select("DocKey = '" + rCN["DocKey"].ToString() + "'"))
                {
                    statusDesc += UpdateDataSetOnKnockOff(rKnockOff, rCN);
                }

                decimal totalAmount = 0.00M;
                // Each UpdateDataSet call restarts StatusDesc from statusDesc and sets Status
                // again, so a note's final Status and messages come from its last detail row. A
                // note with no detail rows keeps the result of the master-only check made in
                // SplitTable.
                foreach (DataRow rDetail in myAPCNDetail.Select("DocKey = '" + rCN["DocKey"].ToString() + "'"))
                {
                    UpdateDataSet(rCN, rDetail, statusDesc, true);
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]);
                }
                // Sum of the detail Amount values. For example, details of 100.00 and 25.50 give
                // 125.50; non-numeric or missing amounts count as 0 through Convert.ToDecimal.
                rCN["TotalAmount"] = totalAmount;
            }

            DataColumn dcMaster = myAPCNMaster.Columns["DocKey"];
            DataColumn dcDetail = myAPCNDetail.Columns["DocKey"];
            DataColumn dcKnockOff = myAPPaymentKnockOff.Columns["DocKey"];
            myImportAPCNDataSet = new DataSet();
            myImportAPCNDataSet.Tables.Add(myAPCNMaster);
            myImportAPCNDataSet.Tables.Add(myAPCNDetail);
            myImportAPCNDataSet.Tables.Add(myAPPaymentKnockOff);
            // The false argument creates the relations without foreign-key constraints, so a
            // detail or knock-off row whose master was skipped as blank does not throw.
            myImportAPCNDataSet.Relations.Add("MasterDetailRelation", dcMaster, dcDetail, false);
            myImportAPCNDataSet.Relations.Add("MasterKnockOffRelation", dcMaster, dcKnockOff, false);
        }

        /// <summary>
        /// Save data to dataset
        /// </summary>
        /// <returns>data saved or not</returns>
        public bool SaveDataSet()
        {
            // Becomes true once any one note saves, so true does not mean that every note was
            // saved.
            bool saveSuccess = false;
            // Accepts changes on the flat import table only; the split tables keep their row
            // states.
            myImportAPCNTable.AcceptChanges();
            // create
            APCNDataAccess apcnDataAccess = APCNDataAccess.Create(myDBSetting);
            // A placeholder. The loop below replaces it for each row, either with the stored note
            // or with a new one.
            APCNEntity apcnEntity = apcnDataAccess.NewAPCN();
            apcnDataAccess.AllowByPassTaxTransSeverity = this.AllowByPassTaxTransSeverity;

            foreach (DataRow rowCurrent in myAPCNMaster.Rows)
            {
                try
                {
                    // Rows that validation marked with the localized error code are not saved, and
                    // their StatusDesc stays as validation left it.
                    if (rowCurrent["Status"].ToString() == Localizer.GetString((Enum)ImportExportStringId.Code_Error))
                    {
                        continue;
                    }
                    try
                    {
                        // An existing note matches either by the supplier's credit note number
                        // together with the creditor, or by DocNo. The first match decides which
                        // stored note is updated.
                        DataRow[] rows = APCNTable.Select("(SupplierCNNo ='" + StringHelper.ToSingleQuoteString(rowCurrent["SupplierCNNo"].ToString().Trim()) + "' AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rowCurrent["CreditorCode"].ToString().Trim()) + "') OR DocNo = '" + StringHelper.ToSingleQuoteString(rowCurrent["DocNo"].ToString()) + "'");
                        if (rows.Length > 0)
                            apcnEntity = apcnDataAccess.GetAPCN(CYDETOR.Data.Convert.ToInt64(rows[0]["DocKey"]));
                        else
                            apcnEntity = null;
                    }
                    catch (Exception)
                    {
                        apcnEntity = null;
                    }

                    // Create path: every header field is copied from the row, even when blank.
                    // Only the optional codes handled below become null.
                    if (apcnEntity == null)
                    {
                        apcnEntity = apcnDataAccess.NewAPCN();
                        apcnEntity.CreditorCode = rowCurrent["CreditorCode"].ToString();
                        // The DocNo "<<NEW>>", in any case, asks for the next number from the
                        // document numbering, dated by DocDate.
                        if (rowCurrent["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            Document.Document d = Document.Document.CreateDocument(myDBSetting);
                            string pbNumber = "";
                            // Journal notes take their number from the "JE" series and all others
                            // from "PR". Calling IncreaseNextNumber advances that counter even if
                            // the save later fails.
                            if (rowCurrent["IsJournal"].ToString() == "T")
                            {
                                pbNumber = d.IncreaseNextNumber(
                                    "JE",
                                    "",
                                    CYDETOR.Data.Convert.ToDateTime(rowCurrent["DocDate"])
                                    );
                            }
                            else
                            {
                                pbNumber = d.IncreaseNextNumber(
                                    "PR",
                                    "",
                                    CYDETOR.Data.Convert.ToDateTime(rowCurrent["DocDate"])
                                    );
                            }
                            // The generated number is written back into the master row, so
                            // StatusDesc and the grid show it.
                            rowCurrent["DocNo"] = pbNumber;
                        }
                        apcnEntity.DocNo = rowCurrent["DocNo"].ToString();
                        apcnEntity.DocDate = CYDETOR.Data.Convert.ToDateTime(rowCurrent["DocDate"]);
                        apcnEntity.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(rowCurrent["TaxDate"]);
                        apcnEntity.CreditorCode = rowCurrent["CreditorCode"].ToString();
                        apcnEntity.Description = rowCurrent["Description"].ToString();
                        apcnEntity.CurrencyCode = rowCurrent["CurrencyCode"].ToString();
                        apcnEntity.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(rowCurrent["CurrencyRate"]);
                        // A rate of 0 or a blank cell leaves the entity's own ToTaxCurrencyRate in
                        // place instead of storing 0.
                        if (CYDETOR.Data.Convert.ToDecimal(rowCurrent["ToTaxCurrencyRate"]) != 0 && rowCurrent["ToTaxCurrencyRate"] != System.DBNull.Value && rowCurrent["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            apcnEntity.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rowCurrent["ToTaxCurrencyRate"]);
                        }
                        apcnEntity.JournalType = rowCurrent["JournalType"].ToString();
                        apcnEntity.SupplierCNNo = rowCurrent["SupplierCNNo"].ToString();
                        apcnEntity.SupplierInvoiceNo = rowCurrent["SupplierInvoiceNo"].ToString();
                        // A blank CNType becomes null rather than an empty code.
                        if (rowCurrent[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            apcnEntity.CNType = null;
                        else
                            apcnEntity.CNType = rowCurrent[CNTYPETABLENAME].ToString();
                        // Only the exact text "T" makes a journal note; "t", "Y" or blank give
                        // false.
                        if (rowCurrent["IsJournal"].ToString() == "T")
                            apcnEntity.IsJournal = true;
                        else
                            apcnEntity.IsJournal = false;
                        apcnEntity.Ref = rowCurrent["Ref"].ToString();
                        apcnEntity.RefNo2 = rowCurrent["RefNo2"].ToString();
                        apcnEntity.Note = rowCurrent["Note"].ToString();
                        apcnEntity.Reason = rowCurrent["Reason"].ToString();
                        // InclusiveTax is always set from the row, even when the cell is blank.
                        apcnEntity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rowCurrent["InclusiveTax"]);

                        // Details are found by the DocKey that SplitTable assigned, so every line
                        // grouped under this note is added to it in import order.
                        foreach (DataRow rowDetail in myAPCNDetail.Select("DocKey = '" + rowCurrent["DocKey"].ToString() + "'"))
                        {
                            APCNDTLEntity apcnDtlEntity = apcnEntity.NewDetail();
                            if (rowDetail["AccNo"].ToString().Trim().Length == 0)
                                apcnDtlEntity.AccNo = null;
                            else
                                apcnDtlEntity.AccNo = rowDetail["AccNo"].ToString();
                            apcnDtlEntity.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(rowDetail["ToAccountRate"]);
                            apcnDtlEntity.Description = rowDetail["DetailDescription"].ToString();
                            if (rowDetail["DeptNo"].ToString().Trim().Length == 0)
                                apcnDtlEntity.DeptNo = null;
                            else
                                apcnDtlEntity.DeptNo = rowDetail["DeptNo"].ToString();
                            if (rowDetail["ProjNo"].ToString().Trim().Length == 0)
                                apcnDtlEntity.ProjNo = null;
                            else
                                apcnDtlEntity.ProjNo = rowDetail["ProjNo"].ToString();
                            if (rowDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                apcnDtlEntity.TaxType = null;
                            else
                                apcnDtlEntity.TaxType = rowDetail[TAXTYPETABLENAME].ToString();
                            if (rowDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                                apcnDtlEntity.TaxPermitNo = null;
                            else
                                apcnDtlEntity.TaxPermitNo = rowDetail["TaxPermitNo"].ToString();
                            apcnDtlEntity.Amount = CYDETOR.Data.Convert.ToDecimal(rowDetail["Amount"].ToString());
                            // Tax amounts are converted from their text form through
                            // Convert.ToDecimal before they are set on the detail.
                            if (rowDetail["TaxableAmt"] != System.DBNull.Value || rowDetail["TaxableAmt"].ToString() != "")
                                apcnDtlEntity.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(rowDetail["TaxableAmt"].ToString());
                            if (rowDetail["Tax"] != System.DBNull.Value || rowDetail["Tax"].ToString() != "")
                                apcnDtlEntity.Tax = CYDETOR.Data.Convert.ToDecimal(rowDetail["Tax"].ToString());
                            if (rowDetail["TaxAdjustment"] != System.DBNull.Value || rowDetail["TaxAdjustment"].ToString() != "")
                                apcnDtlEntity.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(rowDetail["TaxAdjustment"].ToString());

                            // Only detail UDF values that are not DBNull are copied. Detail rows
                            // name their UDF columns "UDF_" plus the field name
                            // (InsertIntoDetailTable maps them from "UDF_DETAIL_").
                            for (int j = 0; j < myAPCNDTLUDFTable.Count; j++)
                            {
                                if (rowDetail["UDF_" + myAPCNDTLUDFTable[j].Name] != System.DBNull.Value)
                                {
                                    apcnDtlEntity.UDF[myAPCNDTLUDFTable[j].Name] = rowDetail["UDF_" + myAPCNDTLUDFTable[j].Name];
                                }
                            }
                        }

                        // Master UDF values follow the same rule: a DBNull cell leaves the
                        // entity's value unchanged.
                        for (int i = 0; i < myAPCNUDFTable.Count; i++)
                        {
                            if (rowCurrent["UDF_" + myAPCNUDFTable[i].Name] != System.DBNull.Value)
                            {
                                apcnEntity.UDF[myAPCNUDFTable[i].Name] = rowCurrent["UDF_" + myAPCNUDFTable[i].Name];
                            }
                        }

                        // Each knock-off row applies one amount against an invoice ("PB") or a
                        // debit note ("PD") that UpdateDataSetOnKnockOff has already checked.
                        foreach (DataRow rowKnockOff in myAPPaymentKnockOff.Select("DocKey = '" + rowCurrent["DocKey"].ToString() + "'"))
                        {
                            apcnEntity.KnockOff(
                                rowKnockOff["KnockOffDocType"].ToString(),
                                rowKnockOff["KnockOffDocNo"].ToString(),
                                CYDETOR.Data.Convert.ToDecimal(rowKnockOff["KnockOffAmt"])
                                );
                        }
                    }
                    else
                    {
                        #region "Update"

                        // Update path: most header fields change only when the import supplies a
                        // value, so blank cells keep what is stored.
                        if (rowCurrent["DocDate"] != System.DBNull.Value)
                        {
                            apcnEntity.DocDate = CYDETOR.Data.Convert.ToDateTime(rowCurrent["DocDate"]);
                        }

                        if (rowCurrent["TaxDate"] != System.DBNull.Value)
                        {
                            apcnEntity.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(rowCurrent["TaxDate"]);
                        }

                        // A new creditor also resets CurrencyCode to that creditor's currency. The
                        // Find assumes the code passed the existence check in UpdateDataSet; if it
                        // did not, the exception is caught and stored in StatusDesc.
                        if (rowCurrent["CreditorCode"] != System.DBNull.Value && rowCurrent["CreditorCode"].ToString().Trim() != "")
                        {
                            apcnEntity.CreditorCode = rowCurrent["CreditorCode"].ToString();

                            DataRow creditorRow = CreditorTable.Rows.Find(rowCurrent["CreditorCode"]);
                            apcnEntity.CurrencyCode = creditorRow["CurrencyCode"].ToString();

                        }

                        if (rowCurrent["SupplierCNNo"] != System.DBNull.Value && rowCurrent["SupplierCNNo"].ToString().Trim() != "")
                        {
                            apcnEntity.SupplierCNNo = rowCurrent["SupplierCNNo"].ToString();
                        }

                        if (rowCurrent["SupplierInvoiceNo"] != System.DBNull.Value && rowCurrent["SupplierInvoiceNo"].ToString().Trim() != "")
                        {
                            apcnEntity.SupplierInvoiceNo = rowCurrent["SupplierInvoiceNo"].ToString();
                        }

                        if (rowCurrent["Description"] != System.DBNull.Value && rowCurrent["Description"].ToString().Trim() != "")
                        {
                            apcnEntity.Description = rowCurrent["Description"].ToString();
                        }

                        // A rate is applied only when it is non-zero and present, so 0 or a blank
                        // cell keeps the stored rate.
                        if (CYDETOR.Data.Convert.ToDecimal(rowCurrent["CurrencyRate"]) != 0 && rowCurrent["CurrencyRate"] != System.DBNull.Value && rowCurrent["CurrencyRate"].ToString().Trim() != "")
                        {
                            apcnEntity.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(rowCurrent["CurrencyRate"].ToString());
                        }

                        if (CYDETOR.Data.Convert.ToDecimal(rowCurrent["ToTaxCurrencyRate"]) != 0 && rowCurrent["ToTaxCurrencyRate"] != System.DBNull.Value && rowCurrent["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            apcnEntity.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rowCurrent["ToTaxCurrencyRate"].ToString());
                        }

                        // Unlike the fields around it, a blank JournalType clears the stored one
                        // to null. CNType below follows the same rule.
                        if (rowCurrent["JournalType"].ToString().Trim().Length == 0)
                            apcnEntity.JournalType = null;
                        else
                            apcnEntity.JournalType = rowCurrent["JournalType"].ToString();

                        if (rowCurrent["Note"] != System.DBNull.Value && rowCurrent["Note"].ToString().Trim() != "")
                        {
                            apcnEntity.Note = rowCurrent["Note"].ToString();
                        }

                        if (rowCurrent[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            apcnEntity.CNType = null;
                        else
                            apcnEntity.CNType = rowCurrent[CNTYPETABLENAME].ToString();
                        if (rowCurrent["IsJournal"].ToString() == "T")
                            apcnEntity.IsJournal = true;
                        else
                            apcnEntity.IsJournal = false;

                        if (rowCurrent["Ref"] != System.DBNull.Value && rowCurrent["Ref"].ToString().Trim() != "")
                        {
                            apcnEntity.Ref = rowCurrent["Ref"].ToString();
                        }

                        if (rowCurrent["RefNo2"] != System.DBNull.Value && rowCurrent["RefNo2"].ToString().Trim() != "")
                        {
                            apcnEntity.RefNo2 = rowCurrent["RefNo2"].ToString();
                        }

                        if (rowCurrent["Reason"] != System.DBNull.Value && rowCurrent["Reason"].ToString().Trim() != "")
                        {
                            apcnEntity.Reason = rowCurrent["Reason"].ToString();
                        }

                        // InclusiveTax and IsJournal are always overwritten, even from a blank
                        // cell.
                        apcnEntity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rowCurrent["InclusiveTax"]);

                        // Existing knock-offs and details are removed, and those from the import
                        // are added again, so the import fully replaces the note's lines.
                        apcnEntity.ClearKnockOff();
                        apcnEntity.ClearDetails();

                        foreach (DataRow drDtl in myAPCNDetail.Select("DocKey = '" + rowCurrent["DocKey"].ToString() + "'"))
                        {
                            APCNDTLEntity dtl = apcnEntity.NewDetail();
                            if (drDtl["AccNo"].ToString().Trim().Length == 0)
                                dtl.AccNo = null;
                            else
                                dtl.AccNo = drDtl["AccNo"].ToString();
                            dtl.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(drDtl["ToAccountRate"]);
                            dtl.Description = drDtl["DetailDescription"].ToString();
                            if (drDtl["DeptNo"].ToString().Trim().Length == 0)
                                dtl.DeptNo = null;
                            else
                                dtl.DeptNo = drDtl["DeptNo"].ToString();
                            if (drDtl["ProjNo"].ToString().Trim().Length == 0)
                                dtl.ProjNo = null;
                            else
                                dtl.ProjNo = drDtl["ProjNo"].ToString();
                            if (drDtl[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                dtl.TaxType = null;
                            else
                                dtl.TaxType = drDtl[TAXTYPETABLENAME].ToString();
                            if (drDtl["TaxPermitNo"].ToString().Trim().Length == 0)
                                dtl.TaxPermitNo = null;
                            else
                                dtl.TaxPermitNo = drDtl["TaxPermitNo"].ToString();
                            dtl.Amount = CYDETOR.Data.Convert.ToDecimal(drDtl["Amount"].ToString());
                            if (drDtl["TaxableAmt"] != System.DBNull.Value || drDtl["TaxableAmt"].ToString() != "")
                                dtl.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(drDtl["TaxableAmt"].ToString());
                            if (drDtl["Tax"] != System.DBNull.Value || drDtl["Tax"].ToString() != "")
                                dtl.Tax = CYDETOR.Data.Convert.ToDecimal(drDtl["Tax"].ToString());
                            if (drDtl["TaxAdjustment"] != System.DBNull.Value || drDtl["TaxAdjustment"].ToString() != "")
                                dtl.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(drDtl["TaxAdjustment"].ToString());

                            for (int j = 0; j < myAPCNDTLUDFTable.Count; j++)
                            {
                                if (drDtl["UDF_" + myAPCNDTLUDFTable[j].Name] != System.DBNull.Value)
                                {
                                    dtl.UDF[myAPCNDTLUDFTable[j].Name] = drDtl["UDF_" + myAPCNDTLUDFTable[j].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myAPCNUDFTable.Count; i++)
                        {
                            if (rowCurrent["UDF_" + myAPCNUDFTable[i].Name] != System.DBNull.Value)
                            {
                                apcnEntity.UDF[myAPCNUDFTable[i].Name] = rowCurrent["UDF_" + myAPCNUDFTable[i].Name];
                            }
                        }

                        foreach (DataRow rowKnockOff in myAPPaymentKnockOff.Select("DocKey = '" + rowCurrent["DocKey"].ToString() + "'"))
                        {
                            apcnEntity.KnockOff(
                                rowKnockOff["KnockOffDocType"].ToString(),
                                rowKnockOff["KnockOffDocNo"].ToString(),
                                CYDETOR.Data.Convert.ToDecimal(rowKnockOff["KnockOffAmt"])
                                );
                        }

                        #endregion
                    }

                    // Saves with the current login user. An AppException or any other exception
                    // puts its message in StatusDesc and moves on to the next note.
                    apcnDataAccess.SaveAPCN(apcnEntity, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    saveSuccess = true;
                    // Marks the row for ClearRowThatImported, which removes it and its details
                    // after the loop.
                    rowCurrent["IsImported"] = true;
                }
                catch (AppException ae)
                {
                    rowCurrent["StatusDesc"] = ae.Message;
                }
                catch (Exception e)
                {
                    rowCurrent["StatusDesc"] = e.Message;
                }
            }

            // Removing saved notes leaves only the failed or skipped ones in the split tables, so
            // the user can correct them and save again.
            ClearRowThatImported();
            myImportAPCNTable.AcceptChanges();

            // The existing notes are reloaded for every DocNo in the flat import table, so
            // APCNTable now includes the notes just saved.
            List<string> apDocNo = new List<string>();
            foreach (DataRow rowCurrent in myImportAPCNTable.Rows)
            {
                apDocNo.Add(rowCurrent["DocNo"].ToString().Trim());
            }

            LoadAPCNTable(StringHelper.ToList2String(apDocNo.ToArray()));
            return saveSuccess;
        }

        /// <summary>
        /// Clear row that contain DocNo already imported
        /// </summary>
        private void ClearRowThatImported()
        {
            // Select returns an array, so rows can be removed from the tables while it is being
            // walked. Knock-off rows of saved notes remain in myAPPaymentKnockOff.
            DataRow[] rows = myAPCNMaster.Select("IsImported = True");
            foreach (DataRow rowMaster in rows)
            {
                foreach (DataRow rowDetail in myAPCNDetail.Select("DocKey = '" + rowMaster["DocKey"].ToString() + "'"))
                {
                    myAPCNDetail.Rows.Remove(rowDetail);
                }
                myAPCNMaster.Rows.Remove(rowMaster);
            }
        }

        /// <summary>
        /// Validate a master row and one of its detail rows and set its status
        /// </summary>
        /// <param name="rCurrent">master row</param>
        /// <param name="rDetail">detail row, or null</param>
        /// <param name="statusDesc">errors found so far</param>
        /// <param name="isFirstRun">first validation run</param>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc, bool isFirstRun)
        {
            // canUpdate starts false when statusDesc already holds knock-off errors. Every failed
            // check below also clears it and adds its message to the master row's StatusDesc.
            bool canUpdate = true;
            if (statusDesc.Length > 0)
            {
                canUpdate = false;
            }
            bool isNewDocNo = false;
            // Overwrites the messages of any earlier call for this master row.
            rCurrent["StatusDesc"] = statusDesc;
            // A row counts as new only when DocNo is not blank and no stored note matches it by
            // supplier credit note number with creditor, or by DocNo. A blank DocNo counts as not
            // new, so the defaults and required-column checks below are skipped for it.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0)
            {
            }
            else if (APCNTable.Select("(SupplierCNNo ='" + StringHelper.ToSingleQuoteString(rCurrent["SupplierCNNo"].ToString().Trim()) + "' AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) + "') OR DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'").Length == 0)
            {
                isNewDocNo = true;
            }

            if (isNewDocNo)
            {
                // New notes with no CurrencyCode take the creditor's currency.
                if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & isNewDocNo)
                {
                    DataRow creditorRow = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                        rCurrent["CurrencyCode"] = creditorRow["CurrencyCode"];
                }
                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // A zero rate with a known currency is filled in: the local currency gets 1, and
                // any other currency takes its rate from CurrencyTable. A currency missing from
                // CurrencyTable is an error.
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                    && rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
                {
                    string currencyCode = rCurrent["CurrencyCode"].ToString();
                    if (currencyCode == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                        rCurrent["CurrencyRate"] = 1;
                    else
                    {
                        DataRow currencyRow = CurrencyTable.Rows.Find(currencyCode);

                        if (currencyRow != null)
                            rCurrent["CurrencyRate"] = currencyRow["CurrencyRate"];
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + System.Environment.NewLine;
                        }
                    }
                }
                // A blank JournalType is filled from the registry: the journal-entry default for
                // journal notes and the APCN default for the others.
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string defaultJournalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.JournalEntryJournalTypeID());
                        rCurrent["JournalType"] = defaultJournalType;
                    }
                }
                else
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string defaultJournalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.APCNJournalTypeID());
                        rCurrent["JournalType"] = defaultJournalType;
                    }
                }
            }

            // A creditor code that contains a single quote is reported as an error.
            if (rCurrent["CreditorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditorCodeCannotContainQuote) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            // When the creditor is found, the code as stored in CreditorTable replaces the typed
            // value.
            if (rCurrent["CreditorCode"].ToString().Trim().Length > 0)
            {
                DataRow creditorRow = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                if (creditorRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["CreditorCode"] = creditorRow["CreditorCode"];
                }
            }

            // Negative rates are rejected; blank and zero rates pass this check.
            if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && rCurrent["CurrencyRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Journal notes check JournalType against the journal-entry journal types, and all
            // other notes check it against the APCN journal types. A blank value passes here; the
            // required check below covers new notes.
            if (rCurrent["IsJournal"].ToString().Trim() == "T")
            {
                if (rCurrent["JournalType"].ToString().Length != 0 && !JournalTypeJournalEntryTable.Rows.Contains(rCurrent["JournalType"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            else
            {
                if (rCurrent["JournalType"].ToString().Trim().Length != 0 && !JournalTypeAPCNTable.Rows.Contains(rCurrent["JournalType"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_JournalTypeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            // A CNType that is given must exist in CNTypeTable.
            if (rCurrent[CNTYPETABLENAME].ToString().Trim().Length != 0 && !CNTypeTable.Rows.Contains(rCurrent[CNTYPETABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_CreditNoteTypeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
            // Documents dated on or after this date must post to an account, as the two AccNo
            // checks below show.
            DateTime ActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            // Detail checks run only in the per-detail pass. The master-only call from
            // InsertIntoMasterTable passes null and skips them.
            if (rDetail != null)
            {
                if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_AccountNoNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // ToAccountRate must be positive. Its column default of 1 keeps rows without the
                // column valid, while an explicit 0 fails.
                if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // For a DocDate on or after the start date, a line with a non-zero Amount but no
                // AccNo is an error. A line with zero Amount passes this check.
                if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= ActualDataStartDate && rDetail["AccNo"].ToString().Trim().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]) != 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // A project, department or tax type that is given must exist. When it is found,
                // the stored code is written back into the detail row.
                if (rDetail["ProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow projectRow = ProjectTable.Rows.Find(rDetail["ProjNo"]);
                    if (projectRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ProjectNoNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["ProjNo"] = projectRow["ProjNo"];
                    }
                }

                if (rDetail["DeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow departmentRow = DepartmentTable.Rows.Find(rDetail["DeptNo"]);
                    if (departmentRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["DeptNo"] = departmentRow["DeptNo"];
                    }
                }

                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow taxTypeRow = TaxTypeTable.Rows.Find(rDetail[TAXTYPETABLENAME]);
                    if (taxTypeRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_TaxTypeNotExist) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail[TAXTYPETABLENAME] = taxTypeRow[TAXTYPETABLENAME];
                    }
                }
            }
            // Required fields are enforced only for new notes, because updates keep stored values
            // for blank cells.
            if (isNewDocNo)
            {
                CheckRequiredColumnforAPCN("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumnforAPCN("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumnforAPCN("CreditorCode", rCurrent, ref canUpdate);
                CheckRequiredColumnforAPCN("SupplierCNNo", rCurrent, ref canUpdate);
                CheckRequiredColumnforAPCN("JournalType", rCurrent, ref canUpdate);

                if (rDetail != null)
                {
                    if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= ActualDataStartDate)
                    {
                        CheckRequiredColumnforAPCNDetail("AccNo", rCurrent, rDetail, ref canUpdate);
                    }
                    CheckRequiredColumnforAPCNDetail("Amount", rCurrent, rDetail, ref canUpdate);
                }
            }

            // Length limits are checked only for columns present in the header. For example, a
            // SupplierInvoiceNo of 41 characters exceeds 40 and the row fails.
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colCreditorCodeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colSupplierCNNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colSupplierInvoiceNoIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colIsJournalIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colCNTypeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colRefIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colRefNo2Index, rCurrent, 20, ref canUpdate);
            CheckStringLength(colReasonIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);

            if (rDetail != null)
            {
                // The project number limit comes from CodeSize for this database instead of being
                // fixed like the others.
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, 100, ref canUpdate);
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
            }

            // Unless the action is "Update", a DocNo already stored makes the row an error. The
            // status set here is overwritten by the final block, except that the error also clears
            // canUpdate.
            if (duplicateDocNoAction != "Update")
            {
                DataRow[] checkingDocNo = APCNTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                rCurrent.BeginEdit();
                if (checkingDocNo.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }

            // Within this import, a DocNo that is not "<<NEW>>" and already sits on a master row
            // with status 'NEW' fails, unless the current row's own status is already the
            // localized New code.
            if (canUpdate)
            {
                DataRow[] checking = myAPCNMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (checking.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString((Enum)ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                rCurrent.EndEdit();
            }

            // Text UDFs longer than their field size fail, and required UDFs that are DBNull fail.
            // Each field reports at most one of the two messages.
            for (int i = 0; i < myAPCNUDFTable.Count; i++)
            {
                Field f = myAPCNUDFTable[i];
                if (f.Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + f.Name].ToString().Length > f.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, f.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (f.Properties.Required && rCurrent["UDF_" + f.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RequiredUDFMissing, f.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    if (f.Properties.Required && rCurrent["UDF_" + f.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RequiredUDFMissing, f.Name) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // The same UDF rules apply to the detail row, but messages go to the master row's
            // StatusDesc.
            if (rDetail != null)
            {
                for (int j = 0; j < myAPCNDTLUDFTable.Count; j++)
                {
                    Field f = myAPCNDTLUDFTable[j];
                    if (f.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + f.Name].ToString().Length > f.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, f.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else if (f.Properties.Required && rDetail["UDF_" + f.Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, f.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        if (f.Properties.Required && rDetail["UDF_" + f.Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, f.Name) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }

            // Final status: a valid row becomes New or Update according to isNewDocNo, and any
            // failure sets Error. SaveDataSet skips rows with the Error status.
            if (canUpdate)
            {
                if (isNewDocNo)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString((Enum)ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Validate a knock off row and return its error messages
        /// </summary>
        /// <param name="rKnockOff">knock off row</param>
        /// <param name="masterRow">master row</param>
        public string UpdateDataSetOnKnockOff(DataRow rKnockOff, DataRow masterRow)
        {
            // Returns the messages for one knock-off row, one per line, or "" when it is valid.
            // The caller treats any text as a failure of the whole note.
            string errorMsg = "";
            if (rKnockOff != null)
            {
                // Only the document types "PD" and "PB" are accepted, and the comparison is
                // case-sensitive.
                if (rKnockOff["KnockOffDocType"].ToString() != "PD" && rKnockOff["KnockOffDocType"].ToString() != "PB")
                {
                    errorMsg += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocTypeNotExist) + System.Environment.NewLine;
                }

                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length == 0)
                {
                    errorMsg += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_EnterKnockOffDocNo) + System.Environment.NewLine;
                }
                // Invoices and debit notes are found by the composite key of document number and
                // the master row's creditor, so a document of another creditor counts as not
                // found.
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != "" && rKnockOff["KnockOffDocType"].ToString() == "PB" &&
                    APInvoiceTable.Rows.Find(new Object[] { rKnockOff["KnockOffDocNo"], masterRow["CreditorCode"] }) == null)
                {
                    errorMsg += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
                }
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != "" && rKnockOff["KnockOffDocType"].ToString() == "PD" &&
                    APDebitNoteTable.Rows.Find(new Object[] { rKnockOff["KnockOffDocNo"], masterRow["CreditorCode"] }) == null)
                {
                    errorMsg += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
                }
                // Length limits of 2 and 20 apply only when the knock-off headers are present.
                errorMsg += CheckKnockOffStringLength(colKnockOffDocTypeIndex, rKnockOff, 2);
                errorMsg += CheckKnockOffStringLength(colKnockOffDocNoIndex, rKnockOff, 20);

            }
            return errorMsg;
        }


        /// <summary>
        /// Update data in dataset where there is new creditor code
        /// </summary>
        /// <param name="rCurrent">current creditor row</param>
        public void CreditorChanged(DataRow rCurrent)
        {
            // Unlike UpdateDataSet, a note counts as new here when no stored note has its DocNo;
            // supplier credit note numbers are not considered.
            bool isNewDocNo = false;
            if (rCurrent["DocNo"].ToString().Trim().Length == 0)
            {
            }
            else if (APCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
            {
                isNewDocNo = true;
            }

            // The creditor's currency replaces CurrencyCode only when a currency is already filled
            // in, and the rate is set to 1 only when the new currency is the local one.
            if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & isNewDocNo)
            {
                DataRow creditorRow = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                {
                    rCurrent["CurrencyCode"] = creditorRow["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                        rCurrent["CurrencyRate"] = 1;
                }
            }
        }

        #region "Check Column length" - private
        /// <summary>
        /// textColIndex selects a header name from myTextCols, which then names the row column; the
        /// name lookup falls back to a case-insensitive match, so "CREDITORCODE" reads
        /// CreditorCode.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;
            // A header whose column is not in this table, for example a detail header checked on a
            // master row, is skipped.
            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }
        /// <summary>
        /// Reads the value from the detail row but writes the message to the master row, because
        /// only master rows carry StatusDesc.
        /// </summary>
        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;
            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rDetail[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }
        /// <summary>
        /// Returns the message instead of setting a flag, because knock-off errors are gathered
        /// into the string that UpdateDataSet receives.
        /// </summary>
        private string CheckKnockOffStringLength(int textColIndex, DataRow rKnockOff, int length)
        {
            if (textColIndex == -1)
                return "";
            if (rKnockOff.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rKnockOff[myTextCols[textColIndex]].ToString().Length > length)
                {
                    return Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + System.Environment.NewLine;
                }
            }
            return "";
        }

        /// <summary>
        /// A column that the table lacks passes. A blank or white-space value fails and names the
        /// column in StatusDesc.
        /// </summary>
        private void CheckRequiredColumnforAPCN(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName))
            {
                return;
            }
            if (rCurrent[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Reads the value from the detail row and reports on the master row, as
        /// CheckDetailStringLength does.
        /// </summary>
        private void CheckRequiredColumnforAPCNDetail(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (!rDetail.Table.Columns.Contains(columnName))
            {
                return;
            }
            if (rDetail[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString((Enum)ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
        #endregion
        /// <summary>
        /// Split master & detail & payment table
        /// </summary>
        private void SplitTable()
        {
            // Split into 3 tables : master, detail & knock off
            myAPCNMaster = APCNTable.Clone();
            // The master table starts from the schema of the stored notes, with every column made
            // nullable so partial import rows fit. Extra columns then hold the import status.
            myAPCNMaster = RemoveDBNullConstrains(myAPCNMaster);
            myAPCNMaster.Columns.Add(AddColumn("RowNo", typeof(int), true));
            myAPCNMaster.Columns.Add(AddColumn("Successed", typeof(bool), true));
            myAPCNMaster.Columns.Add(AddColumn("Status", typeof(string), true));
            myAPCNMaster.Columns.Add(AddColumn("StatusDesc", typeof(string), true));
            myAPCNMaster.Columns.Add(AddColumn("IsImported", typeof(bool), true));
            myAPCNMaster.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true));
            // DocDate and TaxDate are rebuilt as nullable DateTime columns, which moves them to
            // the end of the column order.
            myAPCNMaster.Columns.Remove("DocDate");
            myAPCNMaster.Columns.Add(AddColumn("DocDate", typeof(DateTime), true));
            myAPCNMaster.Columns.Remove("TaxDate");
            myAPCNMaster.Columns.Add(AddColumn("TaxDate", typeof(DateTime), true));

            // Detail rows use the stored detail schema with every column made nullable.
            myAPCNDetail = APCNDetailTable.Clone();
            myAPCNDetail = RemoveDBNullConstrains(myAPCNDetail);
            // Knock-off rows use their own four-column table, rebuilt on each import.
            CreateAPPaymentKnockOffTable();
            // The prev values hold the header of the current note; a row whose header differs in
            // any of them starts a new note.
            long dockey = 0;
            string prevDocNo = "";
            DateTime prevDocDate = DateTime.Now;
            DateTime prevTaxDate = DateTime.Now;
            string prevCreditorCode = "";
            string prevSupplierCN = "";
            string prevDescription = "";
            string prevCurrencyCode = "";
            decimal prevCurrencyRate = 0.00M;
            decimal prevToTaxCurrencyRate = 0.00M;
            string prevJournalType = "";
            string prevCNType = "";
            string prevIsJournal = "";
            string prevNote = "";
            string prevInclusiveTax = "";
            string prevInvoiceNo = "";
            string prevReason = "";
            int dtlkey = 0;
            foreach (DataRow rCurrent in myImportAPCNTable.Rows)
            {
                // A row with a blank header, after a note has started, continues that note. The
                // row's detail and knock-off lines join it.
                if (CheckBlank(rCurrent) & prevDocNo.Length > 0)
                {
                    rCurrent["DocKey"] = dockey;
                }
                else if (rCurrent["DocNo"].ToString() != prevDocNo
                   || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) != prevDocDate
                   || CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]) != prevTaxDate
                   || rCurrent["CreditorCode"].ToString() != prevCreditorCode
                   || rCurrent["Description"].ToString() != prevDescription
                   || rCurrent["CurrencyCode"].ToString() != prevCurrencyCode
                   || CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) != prevCurrencyRate
                   || rCurrent["JournalType"].ToString() != prevJournalType
                   || rCurrent[CNTYPETABLENAME].ToString() != prevCNType
                   || rCurrent["IsJournal"].ToString() != prevIsJournal
                   || rCurrent["Note"].ToString() != prevNote
                   || rCurrent["SupplierCNNo"].ToString() != prevSupplierCN
                   || rCurrent["InclusiveTax"].ToString() != prevInclusiveTax
                   || rCurrent["SupplierInvoiceNo"].ToString() != prevInvoiceNo
                   || rCurrent["Reason"].ToString() != prevReason
                   || CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != prevToTaxCurrencyRate
                   )
                {

                    // A single counter numbers notes, detail lines and knock-off calls. For
                    // example, a note with two lines gives DocKey 0 and detail keys 1 and 3
                    // (knock-off calls get 2 and 4), and the next note gets DocKey 5.
                    dockey = dtlkey++;
                    rCurrent["DocKey"] = dockey;
                    prevDocNo = rCurrent["DocNo"].ToString();
                    prevDocDate = CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]);
                    prevTaxDate = CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]);
                    prevCreditorCode = rCurrent["CreditorCode"].ToString();
                    prevSupplierCN = rCurrent["SupplierCNNo"].ToString();
                    prevDescription = rCurrent["Description"].ToString();
                    prevCurrencyCode = rCurrent["CurrencyCode"].ToString();
                    prevCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]);
                    prevToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                    prevJournalType = rCurrent["JournalType"].ToString();
                    prevCNType = rCurrent[CNTYPETABLENAME].ToString();
                    prevIsJournal = rCurrent["IsJournal"].ToString();
                    prevNote = rCurrent["Note"].ToString();
                    prevInclusiveTax = rCurrent["InclusiveTax"].ToString();
                    prevInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();
                    prevReason = rCurrent["Reason"].ToString();
                    InsertIntoMasterTable(rCurrent);
                }
                else
                {
                    rCurrent["DocKey"] = dockey;
                }
                // Every import row gets a detail row and a knock-off row, unless the insert method
                // finds those parts blank.
                InsertIntoDetailTable(rCurrent, dtlkey++);
                InsertIntoKnockOffTable(rCurrent, dtlkey++);
            }
        }

        /// <summary>
        /// A row counts as blank when every header field is empty and its DocDate is DBNull or
        /// today's date, so a DocDate filled in with today's date still counts as blank.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0
                && (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == System.DateTime.Today)
                && rCurrent["TaxDate"] == System.DBNull.Value
                && rCurrent["CreditorCode"].ToString().Length == 0
                && rCurrent["SupplierCNNo"].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent["JournalType"].ToString().Length == 0
                && rCurrent[CNTYPETABLENAME].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                && rCurrent["Note"].ToString().Length == 0
                && rCurrent["InclusiveTax"].ToString().Length == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Changes the columns of the given table and returns the same table; null input returns
        /// null.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            if (inputTable == null)
                return null;
            foreach (DataColumn dc in inputTable.Columns)
                dc.AllowDBNull = true;
            return inputTable;
        }


        /// <summary>
        /// Insert record into master table
        /// </summary>
        /// <param name="rCurrent">current row</param>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // A row whose header is blank and whose IsJournal is "F" adds no master row. Its
            // details still get this DocKey, but no note exists for them.
            if (rCurrent["DocNo"].ToString().Length == 0
                && (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == System.DateTime.Today)
                && rCurrent["TaxDate"] == System.DBNull.Value
                && rCurrent["CreditorCode"].ToString().Length == 0
                && rCurrent["SupplierCNNo"].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent["JournalType"].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && rCurrent[CNTYPETABLENAME].ToString().Length == 0
                && rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F"
                && rCurrent["Ref"].ToString().Length == 0
                && rCurrent["RefNo2"].ToString().Length == 0
                && rCurrent["Note"].ToString().Length == 0
                && rCurrent["InclusiveTax"].ToString().Length == 0
                && rCurrent["SupplierInvoiceNo"].ToString().Length == 0
                && rCurrent["Reason"].ToString().Length == 0)
            {
                return;
            }
            DataRow rNewRow = myAPCNMaster.NewRow();
            rNewRow["DocKey"] = rCurrent["DocKey"];
            rNewRow["DocNo"] = rCurrent["DocNo"];
            rNewRow["DocDate"] = rCurrent["DocDate"];
            rNewRow["TaxDate"] = rCurrent["TaxDate"];
            rNewRow["CreditorCode"] = rCurrent["CreditorCode"];
            rNewRow["SupplierCNNo"] = rCurrent["SupplierCNNo"];
            rNewRow["SupplierInvoiceNo"] = rCurrent["SupplierInvoiceNo"];
            rNewRow["Description"] = rCurrent["Description"];
            rNewRow["JournalType"] = rCurrent["JournalType"];
            rNewRow["CurrencyCode"] = rCurrent["CurrencyCode"];
            rNewRow[CNTYPETABLENAME] = rCurrent[CNTYPETABLENAME];
            rNewRow["IsJournal"] = rCurrent["IsJournal"];
            rNewRow["Ref"] = rCurrent["Ref"];
            rNewRow["RefNo2"] = rCurrent["RefNo2"];
            rNewRow["Reason"] = rCurrent["Reason"];
            rNewRow["InclusiveTax"] = rCurrent["InclusiveTax"];
            rNewRow["Note"] = rCurrent["Note"];
            rNewRow["Cancelled"] = rCurrent["Cancelled"];
            // Creation and modification stamps are set to the current time and login user.
            rNewRow["LastModified"] = System.DateTime.Now;
            rNewRow["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNewRow["CreatedTimeStamp"] = System.DateTime.Now;
            rNewRow["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNewRow["CurrencyRate"] = rCurrent["CurrencyRate"];
            rNewRow["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            rNewRow["RowNo"] = rCurrent["RowNo"];

            // Master UDF values are converted by type: YesNo values go through BooleanToText, rich
            // text is rebuilt with the current font and size, and DBNull cells are left unset.
            for (int i = 0; i < myAPCNUDFTable.Count; i++)
            {
                if (rCurrent["UDF_" + myAPCNUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myAPCNUDFTable[i].Type == UDFType.YesNo)
                    {
                        rNewRow["UDF_" + myAPCNUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_" + myAPCNUDFTable[i].Name]));
                    }
                    else if (myAPCNUDFTable[i].Type == UDFType.RichText)
                    {
                        rNewRow["UDF_" + myAPCNUDFTable[i].Name] = Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_" + myAPCNUDFTable[i].Name].ToString().TrimEnd(new Char[] { }));
                    }
                    else
                    {
                        rNewRow["UDF_" + myAPCNUDFTable[i].Name] = rCurrent["UDF_" + myAPCNUDFTable[i].Name];
                    }
                }
            }

            // Runs the master-only validation before the row joins the table, so the in-batch
            // DocNo check does not find the row itself.
            UpdateDataSet(rNewRow, null, "", false);
            myAPCNMaster.Rows.Add(rNewRow);
        }

        /// <summary>
        /// Insert record into detail table
        /// </summary>
        /// <param name="rCurrent">current row</param>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            // A line with no detail text and zero amounts adds no detail row, for example a line
            // that carries only a knock-off.
            if (rCurrent["AccNo"].ToString().Length == 0
                && rCurrent["DetailDescription"].ToString().Length == 0
                && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0
                && rCurrent[TAXTYPETABLENAME].ToString().Length == 0
                && rCurrent["TaxPermitNo"].ToString().Length == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["Tax"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"]) == 0)
            {
                return;
            }
            DataRow rNewRow = myAPCNDetail.NewRow();
            // The key comes from the shared counter in SplitTable, so detail keys are unique
            // within one import but not consecutive.
            rNewRow["Dtlkey"] = dtlkey;
            rNewRow["DocKey"] = rCurrent["Dockey"];
            rNewRow["AccNo"] = rCurrent["AccNo"];
            rNewRow["ToAccountRate"] = rCurrent["ToAccountRate"];
            rNewRow["DetailDescription"] = rCurrent["DetailDescription"];
            rNewRow["ProjNo"] = rCurrent["ProjNo"];
            rNewRow["DeptNo"] = rCurrent["DeptNo"];
            rNewRow[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            rNewRow["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            rNewRow["TaxableAmt"] = rCurrent["TaxableAmt"];
            rNewRow["Tax"] = rCurrent["Tax"];
            rNewRow["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            rNewRow["Amount"] = rCurrent["Amount"];

            // Import rows hold detail UDFs as "UDF_DETAIL_" plus the field name, and they are
            // stored under "UDF_" plus the field name to match the detail schema.
            for (int i = 0; i < myAPCNDTLUDFTable.Count; i++)
            {
                if (rCurrent["UDF_DETAIL_" + myAPCNDTLUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myAPCNDTLUDFTable[i].Type == UDFType.YesNo)
                    {
                        rNewRow["UDF_" + myAPCNDTLUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myAPCNDTLUDFTable[i].Name]));
                    }
                    else if (myAPCNDTLUDFTable[i].Type == UDFType.RichText)
                    {
                        rNewRow["UDF_" + myAPCNDTLUDFTable[i].Name] = Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_DETAIL_" + myAPCNDTLUDFTable[i].Name].ToString().TrimEnd(new Char[] { }));
                    }
                    else
                    {
                        rNewRow["UDF_" + myAPCNDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myAPCNDTLUDFTable[i].Name];
                    }
                }
            }
            myAPCNDetail.Rows.Add(rNewRow);
        }

        /// <summary>
        /// Insert record into Knock off table
        /// </summary>
        /// <param name="rCurrent">current row</param>
        private void InsertIntoKnockOffTable(DataRow rCurrent, long dtlkey)
        {
            // A row is added when either the knock-off type or number is filled, and
            // UpdateDataSetOnKnockOff reports the missing half.
            if (rCurrent["KnockOffDocType"].ToString().Length == 0
                && rCurrent["KnockOffDocNo"].ToString().Length == 0)
            {
                return;
            }
            DataRow rNewRow = myAPPaymentKnockOff.NewRow();
            rNewRow["DocKey"] = rCurrent["Dockey"];
            rNewRow["KnockOffDocType"] = rCurrent["KnockOffDocType"];
            rNewRow["KnockOffDocNo"] = rCurrent["KnockOffDocNo"];
            rNewRow["KnockOffAmt"] = rCurrent["KnockOffAmt"];
            myAPPaymentKnockOff.Rows.Add(rNewRow);
        }

        /// <summary>
        /// Set TextColumnIndex
        /// </summary>
        private void TextColumnIndex()
        {
            // Array.IndexOf compares exact strings, which works because the headers were
            // upper-cased when read. A missing header gives -1.
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            colCreditorCodeIndex = Array.IndexOf(myTextCols, "CREDITORCODE");
            colSupplierCNNoIndex = Array.IndexOf(myTextCols, "SUPPLIERCNNO");
            colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            colJournalTypeIndex = Array.IndexOf(myTextCols, "JOURNALTYPE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colCurrencyRateIndex = Array.IndexOf(myTextCols, "CURRENCYRATE");
            colToTaxCurrencyRateIndex = Array.IndexOf(myTextCols, "TOTAXCURRENCYRATE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colIsJournalIndex = Array.IndexOf(myTextCols, "ISJOURNAL");
            colCNTypeIndex = Array.IndexOf(myTextCols, "CNTYPE");
            colRefIndex = Array.IndexOf(myTextCols, "REF");
            colRefNo2Index = Array.IndexOf(myTextCols, "REFNO2");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            colSupplierInvoiceNoIndex = Array.IndexOf(myTextCols, "SUPPLIERINVOICENO");
            colReasonIndex = Array.IndexOf(myTextCols, "REASON");
            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            colDetailDescriptionIndex = Array.IndexOf(myTextCols, "DETAILDESCRIPTION");
            colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            colTaxTypeIndex = Array.IndexOf(myTextCols, "TAXTYPE");
            colTaxPermitNoIndex = Array.IndexOf(myTextCols, "TAXPERMITNO");
            colTaxableAmtIndex = Array.IndexOf(myTextCols, "TAXABLEAMT");
            colTaxAdjustmentIndex = Array.IndexOf(myTextCols, "TAXADJUSTMENT");
            colTaxIndex = Array.IndexOf(myTextCols, "TAX");
            colAmountIndex = Array.IndexOf(myTextCols, "AMOUNT");
            colKnockOffDocTypeIndex = Array.IndexOf(myTextCols, "KNOCKOFFDOCTYPE");
            colKnockOffDocNoIndex = Array.IndexOf(myTextCols, "KNOCKOFFDOCNO");
            colKnockOffAmtIndex = Array.IndexOf(myTextCols, "KNOCKOFFAMT");
        }

        /// <summary>
        /// Create import DataTable
        /// </summary>
        private void CreateAPCNTable()
        {
            myImportAPCNTable = new DataTable();
            // Every column accepts DBNull. Cancelled and IsJournal default to 'F' and
            // ToAccountRate to 1, so these apply when the text omits the column.
            myImportAPCNTable.Columns.AddRange(
            new DataColumn[] {
                AddColumn("DocNo", typeof(string), true)
                ,AddColumn("DocDate", typeof(DateTime), true)
                ,AddColumn("TaxDate", typeof(DateTime), true)
                ,AddColumn("CreditorCode", typeof(string), true)
                ,AddColumn("SupplierCNNo", typeof(string), true)
                ,AddColumn("Description", typeof(string), true)
                ,AddColumn("JournalType", typeof(string), true)
                ,AddColumn("CurrencyCode", typeof(string), true)
                ,AddColumn("CurrencyRate", typeof(decimal), true)
                ,AddColumn("ToTaxCurrencyRate", typeof(decimal), true)
                ,AddColumn("Note", typeof(string), true)
                ,AddColumn("DocKey", typeof(string), true)
                ,AddColumn("Cancelled", typeof(string), true, 'F')
                ,AddColumn("IsJournal", typeof(string), true, 'F')
                ,AddColumn(CNTYPETABLENAME, typeof(string), true)
                ,AddColumn("Ref", typeof(string), true)
                ,AddColumn("RefNo2", typeof(string), true)
                ,AddColumn("InclusiveTax", typeof(string), true)
                ,AddColumn("SupplierInvoiceNo", typeof(string), true)
                ,AddColumn("Reason", typeof(string), true)

                ,AddColumn("AccNo", typeof(string), true)
                ,AddColumn("ToAccountRate", typeof(decimal), true, 1)
                ,AddColumn("DetailDescription", typeof(string), true)
                ,AddColumn("ProjNo", typeof(string), true)
                ,AddColumn("DeptNo", typeof(string), true)
                ,AddColumn(TAXTYPETABLENAME, typeof(string), true)
                ,AddColumn("TaxPermitNo", typeof(string), true)
                ,AddColumn("TaxableAmt", typeof(decimal), true)
                ,AddColumn("Tax", typeof(decimal), true)
                ,AddColumn("TaxAdjustment", typeof(decimal), true)
                ,AddColumn("Amount", typeof(decimal), true)

                ,AddColumn("KnockOffDocType", typeof(string), true)
                ,AddColumn("KnockOffDocNo", typeof(string), true)
                ,AddColumn("KnockOffAmt", typeof(decimal), true)

                ,AddColumn("RowNo", typeof(int), true)
                ,AddColumn("Successed", typeof(bool), true)
                ,AddColumn("Status", typeof(string), true)
                ,AddColumn("StatusDesc", typeof(string), true)
            });

            // Master UDF columns get .NET types from their UDF type (YesNo to bool, Date to
            // DateTime, Value to decimal, Integer to int, any other to string), along with the
            // field default and type tag.
            for (int i = 0; i < myAPCNUDFTable.Count; i++)
            {
                Type udfType;
                if (myAPCNUDFTable[i].Type == UDFType.YesNo) udfType = typeof(bool);
                else if (myAPCNUDFTable[i].Type == UDFType.Date) udfType = typeof(DateTime);
                else if (myAPCNUDFTable[i].Type == UDFType.Value) udfType = typeof(decimal);
                else if (myAPCNUDFTable[i].Type == UDFType.Integer) udfType = typeof(int);
                else udfType = typeof(string);

                myImportAPCNTable.Columns.Add(AddColumn("UDF_" + myAPCNUDFTable[i].Name, udfType, true, myAPCNUDFTable[i].Properties.DefaultValue, myAPCNUDFTable[i].Type.ToString()));
            }
            // Detail UDFs get the same mapping under the "UDF_DETAIL_" prefix, which keeps them
            // apart from master fields that share a name.
            for (int i = 0; i < myAPCNDTLUDFTable.Count; i++)
            {
                Type udfType;
                if (myAPCNDTLUDFTable[i].Type == UDFType.YesNo) udfType = typeof(bool);
                else if (myAPCNDTLUDFTable[i].Type == UDFType.Date) udfType = typeof(DateTime);
                else if (myAPCNDTLUDFTable[i].Type == UDFType.Value) udfType = typeof(decimal);
                else if (myAPCNDTLUDFTable[i].Type == UDFType.Integer) udfType = typeof(int);
                else udfType = typeof(string);

                myImportAPCNTable.Columns.Add(AddColumn("UDF_DETAIL_" + myAPCNDTLUDFTable[i].Name, udfType, true, myAPCNDTLUDFTable[i].Properties.DefaultValue, myAPCNDTLUDFTable[i].Type.ToString()));
            }
        }

        /// <summary>
        /// Create myAPPaymentKnockOff
        /// </summary>
        private void CreateAPPaymentKnockOffTable()
        {
            // DocKey is long here, matching the values SplitTable assigns. It is compared by text
            // in the Select filters.
            myAPPaymentKnockOff = new DataTable();
            myAPPaymentKnockOff.Columns.AddRange(new DataColumn[] {
                AddColumn("DocKey", typeof(long), true),
                AddColumn("KnockOffDocType", typeof(string), true),
                AddColumn("KnockOffDocNo", typeof(string), true),
                AddColumn("KnockOffAmt", typeof(decimal), true)});
        }

        /// <summary>
        /// Add DataColumn
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        /// <param name="columnType">Type of the column</param>
        /// <param name="allowDBNull">Whether DBNull is allowed or not</param>
        /// <returns>DataColumn</returns>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            // No default value and no UDF tag.
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        /// <summary>
        /// Add DataColumn
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        /// <param name="columnType">Type of the column</param>
        /// <param name="allowDBNull">Whether DBNull is allowed or not</param>
        /// <param name="defaultValue">DefaultValue</param>
        /// <returns>DataColumn</returns>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        /// <summary>
        /// Add DataColumn
        /// </summary>
        /// <param name="columnName">Name of the column</param>
        /// <param name="columnType">Type of the column</param>
        /// <param name="allowDBNull">Whether DBNull is allowed or not</param>
        /// <param name="defaultValue">DefaultValue</param>
        /// <param name="udfType">Type of the UDF</param>
        /// <returns>DataColumn</returns>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            // The default is set only when one is given, so a null default leaves the column's own
            // default in place.
            DataColumn dc = new DataColumn();
            dc.DataType = columnType;
            dc.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                dc.DefaultValue = defaultValue;
            }
            dc.Caption = columnName;
            dc.ColumnName = columnName;
            // Only UDF columns get the "UDFType" tag that ImportFromTabDelimitedText reads to find
            // rich-text fields.
            if (udfType.Length > 0)
            {
                dc.ExtendedProperties.Add("UDFType", udfType);
            }

            return dc;
        }

        #region Load Data into DataTable
        /// <summary>
        /// Load DataTable with Data
        /// </summary>
        protected virtual void LoadAPCNTable(string docNo)
        {
        }

        /// <summary>
        /// Load FK DataTable with Data
        /// </summary>
        protected virtual void LoadFKTable(string pbDocNo, string pdDocNo)
        {
        }
        #endregion
    }

}
