/*
 * Turns tab-delimited text, such as rows copied from a spreadsheet, into accounts payable debit
 * notes and saves them. ImportFromTabDelimitedText reads a header row and data rows into one flat
 * table and loads the stored notes that match the imported document numbers, along with the lookup
 * tables. InsertIntoDataSet then splits the flat rows into master and detail tables, grouping
 * consecutive lines that share the same header values into one document, and UpdateDataSet
 * validates each document, writing Status, Successed and StatusDesc. SaveDataSet creates or
 * updates every document not marked as an error and removes the saved ones from the master and
 * detail tables. Instances must come from Create, because the UDF definitions it loads shape the
 * columns of the flat import table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.ItemGroup;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Authentication;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APDN
{
    /// <summary>
    /// Holds the state of one import session: the flat input table, the master and detail tables
    /// split from it, the stored notes matched by document number, and the lookup tables. Create
    /// returns an ImportAPDNSQL, and the LoadAPDNTable and LoadFKTable overrides are expected to
    /// fill the two datasets.
    /// </summary>
    public class ImportAPDN
    {
        /// <summary>
        /// These names are keys into myDBAPDNDataSet and myFKDataSet. DISPLAYTERMTABLENAME,
        /// PURCHASEAGENTTABLENAME, DNTYPETABLENAME and TAXTYPETABLENAME are also used as column
        /// names in the import, master and detail rows, so changing one of these constants also
        /// changes the column that is read.
        /// </summary>
        protected const string APDEBITNOTETABLENAME = "APDN";
        protected const string APDEBITNOTEDETAILTABLENAME = "APDNDetail";
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string JOURNALTYPEAPDNTABLENAME = "JournalTypeAPDN";
        protected const string JOURNALTYPEJOURNALENTRYTABLENAME = "JournalTypeJournalEntry";
        protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
        protected const string DISPLAYTERMTABLENAME = "DisplayTerm";
        protected const string DNTYPETABLENAME = "DNType";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";

        /// <summary>
        /// Connection settings passed to every data access, numbering, registry and settings object
        /// this class creates.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// One row per data line of the pasted text, with header and detail columns side by side.
        /// Rows keep their input order, and SplitTable depends on that order to group lines into
        /// documents.
        /// </summary>
        DataTable myImportAPDNTable;
        /// <summary>
        /// Header rows split out of the flat table, one per document and keyed by DocKey. The
        /// schema is a clone of APDNTable plus the tracking columns that SplitTable adds.
        /// </summary>
        DataTable myAPMaster;
        /// <summary>
        /// Detail rows split out of the flat table. Each row points to its master through DocKey,
        /// and master and detail keys are drawn from one shared running counter.
        /// </summary>
        DataTable myAPDetail;
        /// <summary>
        /// Stored debit notes whose numbers appear in the import. UpdateDataSet and SaveDataSet
        /// search it to decide whether a document is new or an update of an existing one.
        /// </summary>
        protected DataSet myDBAPDNDataSet;
        /// <summary>
        /// Lookup tables (creditors, journal types, agents, display terms, note types, projects,
        /// departments, tax types, accounts, currencies). They supply default values and back the
        /// existence checks in UpdateDataSet.
        /// </summary>
        protected DataSet myFKDataSet;
        protected DataSet myImportAPDNDataSet;
        /// <summary>
        /// Header names from the first row of the text, upper-cased and trimmed and kept in their
        /// original order. The col...Index fields are positions in this array, and
        /// CheckStringLength uses these names to find columns.
        /// </summary>
        string[] myTextCols;
        /// <summary>
        /// Any value other than "Update" makes UpdateDataSet mark a row as an error whenever its
        /// DocNo already exists among the stored notes.
        /// </summary>
        string duplicateDocNoAction;
        /// <summary>
        /// UDF definitions for the note header and for the note detail lines. They decide which
        /// UDF_ and UDF_DETAIL_ columns the flat table gets, and which values are converted,
        /// checked and copied to the entities.
        /// </summary>
        CYDETOR.TelroNex.UDF.UDFTable myAPDNUDFTable;
        CYDETOR.TelroNex.UDF.UDFTable myAPDNDTLUDFTable;
        /// <summary>
        /// Forwarded to the data access object and to the save object in SaveDataSet.
        /// </summary>
        bool myAllowByPassTaxTransSeverity = false;

        /// <summary>
        /// Each field holds the position of one header name in myTextCols, or -1 when that column
        /// is not in the pasted header. TextColumnIndex sets these fields, and the length checks
        /// skip any column whose index is -1.
        /// </summary>
        int colDocKeyIndex = -1;
        int colRefIndex = -1;
        int colRefNo2Index = -1;
        int colDueDateIndex = -1;
        int colCancelledIndex = -1;
        int colIsJournalIndex = -1;
        int colDNTypeIndex = -1;

        int colStatusIndex = -1;
        int colDocNoIndex = -1;
        int colDocDateIndex = -1;
        int colTaxDateIndex = -1;
        int colCreditorCodeIndex = -1;
        int colSupplierDNNoIndex = -1;
        int colSupplierInvoiceNoIndex = -1;
        int colJournalTypeIndex = -1;
        int colDisplayTermIndex = -1;
        int colPurchaseAgentIndex = -1;
        int colDescriptionIndex = -1;
        int colCurrencyRateIndex = -1;
        int colToTaxCurrencyRateIndex = -1;
        int colCurrencyCodeIndex = -1;
        int colInclusiveTaxIndex = -1;
        int colNoteIndex = -1;
        int colReasonIndex = -1;
        int colAccNoIndex = -1;
        int colToAccountRateIndex = -1;
        int colDetailDescriptionIndex = -1;
        int colProjNoIndex = -1;
        int colDeptNoIndex = -1;
        int colTaxTypeIndex = -1;
        int colTaxPermitNoIndex = -1;
        int colTaxableAmtIndex = -1;
        int colTaxIndex = -1;
        int colTaxAdjustmentIndex = -1;
        int colAmountIndex = -1;

        /// <summary>
        /// Cast to the DateTimeUtils date format used to parse the DOCDATE and TAXDATE cells.
        /// </summary>
        public int DateTimeOption;

        /// <summary>
        /// Expose the header positions found by TextColumnIndex. They stay -1 until
        /// InsertIntoDataSet has run at least once.
        /// </summary>
        public int ColDocKeyIndex { get { return colDocKeyIndex; } }
        public int ColRefIndex { get { return colRefIndex; } }
        public int ColRefNo2Index { get { return colRefNo2Index; } }
        public int ColDueDateIndex { get { return colDueDateIndex; } }
        public int ColCancelledIndex { get { return colCancelledIndex; } }
        public int ColIsJournalIndex { get { return colIsJournalIndex; } }
        public int ColDNTypeIndex { get { return colDNTypeIndex; } }

        public int ColStatusIndex { get { return colStatusIndex; } }
        public int ColDocNoIndex { get { return colDocNoIndex; } }
        public int ColDocDateIndex { get { return colDocDateIndex; } }
        public int ColTaxDateIndex { get { return colTaxDateIndex; } }
        public int ColCreditorCodeIndex { get { return colCreditorCodeIndex; } }
        public int ColSupplierDNNoIndex { get { return colSupplierDNNoIndex; } }
        public int ColSupplierInvoiceNoIndex { get { return colSupplierInvoiceNoIndex; } }
        public int ColJournalTypeIndex { get { return colJournalTypeIndex; } }
        public int ColDisplayTermIIndex { get { return colDisplayTermIndex; } }
        public int ColPurchaseAgentIndex { get { return colPurchaseAgentIndex; } }
        public int ColDescriptionIndex { get { return colDescriptionIndex; } }
        public int ColCurrencyRateIndex { get { return colCurrencyRateIndex; } }
        public int ColToTaxCurrencyRateIndex { get { return colToTaxCurrencyRateIndex; } }
        public int ColCurrencyCodeIndex { get { return colCurrencyCodeIndex; } }
        public int ColInclusiveTaxIndex { get { return colInclusiveTaxIndex; } }
        public int ColNoteIndex { get { return colNoteIndex; } }
        public int ColReasonIndex { get { return colReasonIndex; } }
        public int ColAccNoIndex { get { return colAccNoIndex; } }
        public int ColToAccountRateIndex { get { return colToAccountRateIndex; } }
        public int ColDetailDescriptionIndex { get { return colDetailDescriptionIndex; } }
        public int ColProjNoIndex { get { return colProjNoIndex; } }
        public int ColDeptNoIndex { get { return colDeptNoIndex; } }
        public int ColTaxTypeIndex { get { return colTaxTypeIndex; } }
        public int ColTaxPermitNoIndex { get { return colTaxPermitNoIndex; } }
        public int ColTaxableAmtIndex { get { return colTaxableAmtIndex; } }
        public int ColTaxIndex { get { return colTaxIndex; } }
        public int ColTaxAdjustmentIndex { get { return colTaxAdjustmentIndex; } }
        public int ColAmountIndex { get { return colAmountIndex; } }

        /// <summary>
        /// The setter replaces the flat table. ImportFromTabDelimitedText clears and refills
        /// whatever table is current, so a replacement needs the columns that CreateAPDNTable adds.
        /// </summary>
        public DataTable ImportAPDNTable { get { return myImportAPDNTable; } set { myImportAPDNTable = value; } }
        /// <summary>
        /// Both are read from myDBAPDNDataSet, so that dataset must be set first, either by
        /// LoadAPDNTable or through DBIphistDataSet.
        /// </summary>
        public DataTable APDNTable { get { return myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME]; } }
        public DataTable APDNDetailTable { get { return myDBAPDNDataSet.Tables[APDEBITNOTEDETAILTABLENAME]; } }
        /// <summary>
        /// These return the tables built by SplitTable. They are replaced on every import, so any
        /// reference a caller keeps goes stale after the next import.
        /// </summary>
        public DataTable ImportAPDNDetailTable { get { return myAPDetail; } }
        public DataTable ImportAPDNMasterTable { get { return myAPMaster; } }
        /// <summary>
        /// Each lookup table is fetched by name from myFKDataSet, which LoadFKTable is expected to
        /// fill.
        /// </summary>
        public DataTable CreditorTable { get { return myFKDataSet.Tables[CREDITORTABLENAME]; } }

        public DataTable JournalTypeAPDNTable { get { return myFKDataSet.Tables[JOURNALTYPEAPDNTABLENAME]; } }
        public DataTable JournalTypeJournalEntryTable { get { return myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME]; } }
        public DataTable PurchaseAgentTable { get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; } }
        public DataTable DisplayTermTable { get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; } }
        public DataTable DNTypeTable { get { return myFKDataSet.Tables[DNTYPETABLENAME]; } }
        public DataTable ProjectTable { get { return myFKDataSet.Tables[PROJECTTABLENAME]; } }
        public DataTable DepartmentTable { get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; } }
        public DataTable TaxTypeTable { get { return myFKDataSet.Tables[TAXTYPETABLENAME]; } }
        public DataTable AccountTable { get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; } }
        public DataTable CurrencyTable { get { return myFKDataSet.Tables[CURRENCYTABLENAME]; } }

        /// <summary>
        /// Gives direct access to the dataset that APDNTable and APDNDetailTable read from.
        /// </summary>
        public DataSet DBIphistDataSet { get { return myDBAPDNDataSet; } set { myDBAPDNDataSet = value; } }
        public string[] TextCols { get { return myTextCols; } set { myTextCols = value; } }
        public string DuplicateDocNoAction { get { return duplicateDocNoAction; } set { duplicateDocNoAction = value; } }

        public DBSetting DBSetting { get { return myDBSetting; } set { myDBSetting = value; } }

        /// <summary>
        /// Collects header-name and cell-conversion messages from the latest
        /// ImportFromTabDelimitedText call, one per line. Validation messages for individual
        /// documents go to each master row's StatusDesc instead.
        /// </summary>
        string myError;

        public string Error { get { return myError; } set { myError = value; } }

        /// <summary>
        /// Font and size used when plain cell text is wrapped as rich text for UDFs of the RichText
        /// type.
        /// </summary>
        public string RichTextFont { get; set; }
        public int RichTextSize { get; set; }

        public bool AllowByPassTaxTransSeverity { get { return myAllowByPassTaxTransSeverity; } set { myAllowByPassTaxTransSeverity = value; } }

        /// <summary>
        /// Internal so that callers go through Create, which sets up the settings and UDF tables
        /// the other methods depend on.
        /// </summary>
        internal ImportAPDN()
        {

        }

        /// <summary>
        /// Builds the importer for the server type. The settings and both UDF tables are assigned
        /// before CreateAPDNTable because that method adds one flat-table column per UDF field.
        /// Detail UDFs are defined under "APDNDTL".
        /// </summary>
        public static ImportAPDN Create(DBSetting dbSetting)
        {
            ImportAPDN importAPDN = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                importAPDN = new ImportAPDNSQL();
            }
            else
            {
                // Any server type other than SQL is handed to
                // ThrowServerTypeNotSupportedException.
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            importAPDN.myDBSetting = dbSetting;
            importAPDN.myAPDNUDFTable = new TelroNex.UDF.UDFTable(APDEBITNOTETABLENAME, dbSetting);
            importAPDN.myAPDNDTLUDFTable = new TelroNex.UDF.UDFTable("APDNDTL", dbSetting);

            importAPDN.CreateAPDNTable();
            return importAPDN;

        }

        /// <summary>
        /// The first row of the text is the header and the remaining rows are data. Returns false
        /// when the text has no rows or no DOCNO header. Otherwise it fills the flat table, loads
        /// the stored notes and lookups, and splits and validates the rows, and it returns whether
        /// any data row was added. Unknown header names are reported in Error but do not stop the
        /// import.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";

            DataTable dt = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dt.Rows.Count == 0)
                return false;

            // Headers are upper-cased so that "DocNo" and "docno" both match. DataTable column
            // lookups by name fall back to a case-insensitive match, so "DOCNO" finds the column
            // "DocNo".
            myTextCols = new string[dt.Columns.Count];
            for (int col1 = 0; col1 < dt.Columns.Count; col1++)
                myTextCols[col1] = dt.Rows[0][col1].ToString().ToUpperInvariant().Trim();

            // Clearing first means a repeated call replaces the previous import instead of adding
            // to it.
            myImportAPDNTable.Clear();
            bool hasDocNoCol = false;
            foreach (string textCol in myTextCols)
            {
                if (textCol == "DOCNO")
                    hasDocNoCol = true;

                // An unknown column is only reported here. Its cells are skipped in the copy loop
                // below because its IndexOf returns -1.
                if (!myImportAPDNTable.Columns.Contains(textCol))
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, textCol) + Environment.NewLine;
            }

            if (!hasDocNoCol)
                return false;

            // Starts at 1 because row 0 holds the header names.
            for (int row = 1; row < dt.Rows.Count; row++)
            {
                DataRow rText = dt.Rows[row];
                DataRow rInsert = myImportAPDNTable.NewRow();
                rInsert.BeginEdit();
                for (int col2 = 0; col2 < myTextCols.Length; col2++)
                {
                    string updateCol = myTextCols[col2];
                    int insertColIndex = myImportAPDNTable.Columns.IndexOf(updateCol);
                    if (insertColIndex >= 0)
                    {
                        // A non-blank cell that fails to convert is reported in Error; it keeps the
                        // column default. For example, a blank ToAccountRate keeps 1, while a
                        // blank Amount stays DBNull. The row is still added.
                        try
                        {
                            // Date columns are parsed with the format chosen by DateTimeOption
                            // rather than stored as raw text.
                            if (updateCol == "DOCDATE" ||
                                updateCol == "TAXDATE" && rText[col2].ToString().Length > 0)
                            {
                                CYDETOR.Misc.DateTimeUtils.DateFormat format = (CYDETOR.Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                rInsert[updateCol] = CYDETOR.Misc.DateTimeUtils.ParseDate(rText[col2].ToString(), format);
                                DateTimeOption = (int)format;

                            }
                            else if (updateCol.StartsWith("UDF_"))
                            {
                                // The UDF type is read from the ExtendedProperties entry that
                                // AddColumn set. RichText cells are wrapped using RichTextFont and
                                // RichTextSize, and other UDF cells are stored as trimmed text.
                                if (rInsert.Table.Columns[insertColIndex].ExtendedProperties["UDFType"].ToString() == TelroNex.UDF.UDFType.RichText.ToString())
                                {
                                    rInsert[insertColIndex] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rText[col2].ToString().TrimEnd());
                                }
                                else
                                {
                                    rInsert[insertColIndex] = rText[col2].ToString().TrimEnd();
                                }
                            }
                            else
                            {
                                // Assigning text to a typed column makes the DataRow convert it.
                                // For example, "12.50" becomes 12.50 in a decimal column, while
                                // "abc" throws and lands in the catch below.
                                rInsert[insertColIndex] = rText[col2].ToString().TrimEnd();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Blank cells that fail conversion are skipped silently, so only real
                            // bad input shows up in Error.
                            if (rText[col2].ToString().Trim().Length > 0)
                                myError += ex.Message + Environment.NewLine;
                        }
                    }
                }
                // RowNo is the data-line number, 1 for the first line after the header. It is
                // copied to the master row so that messages can be traced back to the source text.
                rInsert["RowNo"] = row;
                rInsert.EndEdit();
                myImportAPDNTable.Rows.Add(rInsert);
            }

            // Every DocNo in the import is gathered so that only the matching stored notes need to
            // be loaded.
            List<string> al = new List<string>();
            foreach (DataRow r1 in myImportAPDNTable.Rows)
                al.Add(r1["DocNo"].ToString().Trim());

            // This order is required. InsertIntoDataSet clones APDNTable's schema and checks rows
            // against both the stored notes and the lookup tables, so both loads must happen
            // first.
            LoadAPDNTable(CYDETOR.Misc.StringHelper.ToList2String(al.ToArray()));
            LoadFKTable();


            InsertIntoDataSet();
            // Marks the flat rows as unchanged after the split.
            myImportAPDNTable.AcceptChanges();

            if (myImportAPDNTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the master and detail tables from the flat table, validates each document once
        /// per detail line, totals the line amounts, and wraps the two tables in a fresh dataset
        /// with a master-detail relation.
        /// </summary>
        void InsertIntoDataSet()
        {
            // Header positions are refreshed first because the length checks in UpdateDataSet rely
            // on them.
            TextColumnIndex();

            SplitTable();
            // Each master was already validated alone while being inserted. Here it is validated
            // again together with each of its detail lines, so the line checks (accounts, rates,
            // projects, departments, tax types) also apply.
            foreach (DataRow r in myAPMaster.Rows)
            {
                decimal totalAmount;
                totalAmount = 0;
                foreach (DataRow r2 in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                {
                    this.UpdateDataSet(r, r2, true);
                    // Detail amounts are already stored as absolute values. For example, lines of
                    // -50 and 30 give a TotalAmount of 80.
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(r2["Amount"]);
                }
                r["TotalAmount"] = totalAmount;
            }
            DataColumn parentCol = myAPMaster.Columns["DocKey"];
            DataColumn childCol = myAPDetail.Columns["DocKey"];

            myImportAPDNDataSet = new DataSet();
            myImportAPDNDataSet.Tables.Add(myAPMaster);
            myImportAPDNDataSet.Tables.Add(myAPDetail);
            // Passing false for createConstraints adds the relation without unique or foreign key
            // constraints. Detail rows whose DocKey has no master row therefore do not block the
            // relation.
            myImportAPDNDataSet.Relations.Add("MasterDetailRelation", parentCol, childCol, false);
        }

        /// <summary>
        /// Saves every master row that is not marked as an error, together with its detail rows. A
        /// matching stored note is loaded and updated, and any other document is created. A failure
        /// on one document is written to its StatusDesc and the loop moves on. Returns true when at
        /// least one document was saved.
        /// </summary>
        public bool SaveDataSet()
        {
            bool hasImported = false;
            myImportAPDNTable.AcceptChanges();
            TelroNex.ARAP.APDN.APDNDataAccess o = ARAP.APDN.APDNDataAccess.Create(myDBSetting);
            ARAP.APDN.APDNEntity savingAPDN = o.NewAPDN();
            o.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            foreach (DataRow r in myAPMaster.Rows)
            {
                try
                {
                    // Rows rejected during validation stay in the tables with their messages, so
                    // the user can correct and save them again.
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;
                    try
                    {
                        // Journal rows are matched to stored notes by DocNo. Other rows are
                        // matched by SupplierDNNo together with CreditorCode, the same keys
                        // UpdateDataSet used to decide between new and update.
                        if (r["IsJournal"].ToString().Trim() == "T")
                        {
                            DataRow[] rr = APDNTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["DocNo"].ToString().Trim()) + "'");
                            if (rr.Length != 0)
                                savingAPDN = o.GetAPDN(CYDETOR.Data.Convert.ToInt64(rr[0]["DocKey"]));
                            else
                                savingAPDN = null;
                        }
                        else
                        {
                            DataRow[] rr = APDNTable.Select("SupplierDNNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["SupplierDNNo"].ToString().Trim()) + "' AND CreditorCode ='" + r["CreditorCode"].ToString().Trim() + "'");
                            if (rr.Length != 0)
                                savingAPDN = o.GetAPDN(CYDETOR.Data.Convert.ToInt64(rr[0]["DocKey"]));
                            else
                                savingAPDN = null;

                        }
                    }
                    catch (Exception)
                    {
                        savingAPDN = null;
                        throw;
                    }

                    // New document: every field is taken from the imported row, and blank optional
                    // references become null.
                    if (savingAPDN == null)
                    {
                        savingAPDN = o.NewAPDN();

                        savingAPDN.CreditorCode = r["CreditorCode"].ToString();

                        // "<<NEW>>", in any letter case, asks for an automatic number. The number
                        // is taken from the "JE" series for journal rows and the "PD" series
                        // otherwise, based on DocDate, and it is written back into the row so that
                        // the saved number is visible.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            TelroNex.Document.Document doc = TelroNex.Document.Document.CreateDocument(myDBSetting);
                            String autoDocNo = "";

                            if (r["IsJournal"].ToString() == "T")
                                autoDocNo = doc.IncreaseNextNumber("JE", "", CYDETOR.Data.Convert.ToDateTime(r["DocDate"]));
                            else
                                autoDocNo = doc.IncreaseNextNumber("PD", "", CYDETOR.Data.Convert.ToDateTime(r["DocDate"]));

                            r["DocNo"] = autoDocNo;

                        }

                        savingAPDN.DocNo = r["DocNo"].ToString();
                        savingAPDN.DocDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        savingAPDN.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);
                        savingAPDN.CurrencyCode = r["CurrencyCode"].ToString();
                        savingAPDN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]);
                        // The tax currency rate is set only when it is non-zero, so a blank or
                        // zero cell leaves the new entity's own value in place.
                        if (CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 &&
                            r["ToTaxCurrencyRate"] != DBNull.Value &&
                            r["ToTaxCurrencyRate"].ToString().Trim() != "")
                            savingAPDN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]);

                        savingAPDN.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        savingAPDN.SupplierDNNo = r["SupplierDNNo"].ToString();
                        savingAPDN.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        // Blank references are set to null rather than to an empty string. The
                        // same rule applies to the other optional fields and to the detail fields
                        // below.
                        if (r[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0)
                            savingAPDN.PurchaseAgent = null;
                        else
                            savingAPDN.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        savingAPDN.Description = r["Description"].ToString();
                        savingAPDN.JournalType = r["JournalType"].ToString();
                        savingAPDN.Note = r["Note"].ToString();
                        savingAPDN.Reason = r["Reason"].ToString();
                        if (r[DNTYPETABLENAME].ToString().Trim().Length == 0)
                            savingAPDN.DNType = null;
                        else
                            savingAPDN.DNType = r[DNTYPETABLENAME].ToString();
                        if (r["IsJournal"].ToString() == "T")
                            savingAPDN.IsJournal = true;
                        else
                            savingAPDN.IsJournal = false;
                        savingAPDN.Ref = r["Ref"].ToString();
                        savingAPDN.RefNo2 = r["RefNo2"].ToString();
                        savingAPDN.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        // One entity line is added for each detail row that shares this master's
                        // DocKey, in table order.
                        foreach (DataRow r2 in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARAP.APDN.APDNDTLEntity savingAPDNDTL = savingAPDN.NewDetail();

                            if (r2["AccNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.AccNo = null;
                            else
                                savingAPDNDTL.AccNo = r2["AccNo"].ToString();
                            savingAPDNDTL.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(r2["ToAccountRate"]);
                            if (r2["DetailDescription"].ToString().Trim().Length == 0)
                                savingAPDNDTL.Description = null;
                            else
                                savingAPDNDTL.Description = r2["DetailDescription"].ToString();
                            if (r2["DeptNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.DeptNo = null;
                            else
                                savingAPDNDTL.DeptNo = r2["DeptNo"].ToString();
                            if (r2["ProjNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.ProjNo = null;
                            else
                                savingAPDNDTL.ProjNo = r2["ProjNo"].ToString();
                            if (r2[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                savingAPDNDTL.TaxType = null;
                            else
                                savingAPDNDTL.TaxType = r2[TAXTYPETABLENAME].ToString();
                            if (r2["TaxPermitNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.TaxPermitNo = null;
                            else
                                savingAPDNDTL.TaxPermitNo = r2["TaxPermitNo"].ToString();
                            // Amount is never negative here, because InsertIntoDetailTable stored
                            // its absolute value.
                            savingAPDNDTL.Amount = CYDETOR.Data.Convert.ToDecimal(r2["Amount"].ToString());
                            if (r2["TaxableAmt"] != DBNull.Value || r2["TaxableAmt"].ToString() != "")
                                savingAPDNDTL.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(r2["TaxableAmt"].ToString());
                            if (r2["Tax"] != DBNull.Value || r2["Tax"].ToString() != "")
                                savingAPDNDTL.Tax = CYDETOR.Data.Convert.ToDecimal(r2["Tax"].ToString());
                            if (r2["TaxAdjustment"] != DBNull.Value || r2["TaxAdjustment"].ToString() != "")
                                savingAPDNDTL.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(r2["TaxAdjustment"].ToString());

                            // Detail UDFs are copied only when the imported cell has a value, so
                            // empty cells keep the entity's defaults.
                            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
                            {
                                if (r2["UDF_" + myAPDNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    savingAPDNDTL.UDF[myAPDNDTLUDFTable[i].Name] = r2["UDF_" + myAPDNDTLUDFTable[i].Name];
                                }
                            }
                        }
                        for (int i = 0; i < myAPDNUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myAPDNUDFTable[i].Name] != DBNull.Value)
                            {
                                savingAPDN.UDF[myAPDNUDFTable[i].Name] = r["UDF_" + myAPDNUDFTable[i].Name];
                            }
                        }
                    }
                    else
                    {
                        // Changing the creditor also resets the currency code to that creditor's
                        // currency from the lookup table.
                        if (r["CreditorCode"] != DBNull.Value && r["CreditorCode"].ToString().Trim() != "")
                        {
                            savingAPDN.CreditorCode = r["CreditorCode"].ToString();
                            DataRow r1 = CreditorTable.Rows.Find(r["CreditorCode"]);
                            savingAPDN.CurrencyCode = r1["CurrencyCode"].ToString();
                        }
                        if (r["SupplierDNNo"] != DBNull.Value && r["SupplierDNNo"].ToString().Trim() != "")
                        {
                            savingAPDN.SupplierDNNo = r["SupplierDNNo"].ToString();
                        }
                        if (r["SupplierInvoiceNo"] != DBNull.Value && r["SupplierInvoiceNo"].ToString().Trim() != "")
                        {
                            savingAPDN.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        }
                        if (r["DocDate"] != DBNull.Value)
                        {
                            savingAPDN.DocDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        }
                        if (r["TaxDate"] != DBNull.Value)
                        {
                            savingAPDN.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]) != 0 && r["CurrencyRate"] != DBNull.Value && r["CurrencyRate"].ToString().Trim() != "")
                        {
                            savingAPDN.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"].ToString());
                        }
                        if (CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 && r["ToTaxCurrencyRate"] != DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            savingAPDN.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        }
                        if (r["JournalType"] != DBNull.Value && r["JournalType"].ToString().Trim() != "")
                        {
                            savingAPDN.JournalType = r["JournalType"].ToString();
                        }
                        if (r[DISPLAYTERMTABLENAME] != DBNull.Value && r[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            savingAPDN.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (r[PURCHASEAGENTTABLENAME] != DBNull.Value && r[PURCHASEAGENTTABLENAME].ToString().Trim() != "")
                        {
                            savingAPDN.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        }
                        if (r["Description"] != DBNull.Value && r["Description"].ToString().Trim() != "")
                        {
                            savingAPDN.Description = r["Description"].ToString();
                        }
                        if (r["Note"] != DBNull.Value && r["Note"].ToString().Trim() != "")
                        {
                            savingAPDN.Note = r["Note"].ToString();
                        }
                        if (r[DNTYPETABLENAME] != DBNull.Value && r[DNTYPETABLENAME].ToString().Trim() != "")
                        {
                            savingAPDN.DNType = r[DNTYPETABLENAME].ToString();
                        }
                        // IsJournal and InclusiveTax are always overwritten, unlike the other
                        // header fields, even when their cells are blank.
                        if (r["IsJournal"].ToString() == "T")
                            savingAPDN.IsJournal = true;
                        else
                            savingAPDN.IsJournal = false;
                        if (r["Ref"] != DBNull.Value && r["Ref"].ToString().Trim() != "")
                        {
                            savingAPDN.Ref = r["Ref"].ToString();
                        }
                        if (r["RefNo2"] != DBNull.Value && r["RefNo2"].ToString().Trim() != "")
                        {
                            savingAPDN.RefNo2 = r["RefNo2"].ToString();
                        }
                        if (r["Reason"] != DBNull.Value && r["Reason"].ToString().Trim() != "")
                        {
                            savingAPDN.Reason = r["Reason"].ToString();
                        }

                        savingAPDN.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);
                        // The stored lines are dropped and rebuilt from the import. An update
                        // therefore replaces all detail lines instead of merging them.
                        savingAPDN.ClearDetails();

                        foreach (DataRow r2 in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARAP.APDN.APDNDTLEntity savingAPDNDTL = savingAPDN.NewDetail();

                            if (r2["AccNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.AccNo = null;
                            else
                                savingAPDNDTL.AccNo = r2["AccNo"].ToString();
                            savingAPDNDTL.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(r2["ToAccountRate"]);
                            if (r2["DetailDescription"].ToString().Trim().Length == 0)
                                savingAPDNDTL.Description = null;
                            else
                                savingAPDNDTL.Description = r2["DetailDescription"].ToString();
                            if (r2["DeptNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.DeptNo = null;
                            else
                                savingAPDNDTL.DeptNo = r2["DeptNo"].ToString();
                            if (r2["ProjNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.ProjNo = null;
                            else
                                savingAPDNDTL.ProjNo = r2["ProjNo"].ToString();
                            if (r2[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                savingAPDNDTL.TaxType = null;
                            else
                                savingAPDNDTL.TaxType = r2[TAXTYPETABLENAME].ToString();
                            if (r2["TaxPermitNo"].ToString().Trim().Length == 0)
                                savingAPDNDTL.TaxPermitNo = null;
                            else
                                savingAPDNDTL.TaxPermitNo = r2["TaxPermitNo"].ToString();
                            savingAPDNDTL.Amount = CYDETOR.Data.Convert.ToDecimal(r2["Amount"].ToString());
                            if (r2["TaxableAmt"] != DBNull.Value || r2["TaxableAmt"].ToString() != "")
                                savingAPDNDTL.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(r2["TaxableAmt"].ToString());
                            if (r2["Tax"] != DBNull.Value || r2["Tax"].ToString() != "")
                                savingAPDNDTL.Tax = CYDETOR.Data.Convert.ToDecimal(r2["Tax"].ToString());
                            if (r2["TaxAdjustment"] != DBNull.Value || r2["TaxAdjustment"].ToString() != "")
                                savingAPDNDTL.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(r2["TaxAdjustment"].ToString());

                            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
                            {
                                if (r2["UDF_" + myAPDNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    savingAPDNDTL.UDF[myAPDNDTLUDFTable[i].Name] = r2["UDF_" + myAPDNDTLUDFTable[i].Name];
                                }
                            }
                        }
                        for (int i = 0; i < myAPDNUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myAPDNUDFTable[i].Name] != DBNull.Value)
                            {
                                savingAPDN.UDF[myAPDNUDFTable[i].Name] = r["UDF_" + myAPDNUDFTable[i].Name];
                            }
                        }
                    }
                    // Each document is saved in its own call, so an exception affects only the
                    // current row.
                    ARAP.APDN.APDNDB db = new ARAP.APDN.APDNDB(myDBSetting);
                    db.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                    db.Save(savingAPDN);
                    hasImported = true;

                    // Flags the row so that ClearRowThatImported can remove it after the loop.
                    r["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    r["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    r["StatusDesc"] = ex.Message;
                }
            }

            // Saved documents leave the master and detail tables, while failed ones stay for
            // another attempt.
            ClearRowThatImported();
            myImportAPDNTable.AcceptChanges();

            // The stored notes are reloaded for every DocNo in the flat table, so documents just
            // saved now count as existing when rows are validated again.
            List<string> al = new List<string>();
            foreach (DataRow r1 in myImportAPDNTable.Rows)
                al.Add(r1["DocNo"].ToString().Trim());

            LoadAPDNTable(CYDETOR.Misc.StringHelper.ToList2String(al.ToArray()));

            return hasImported;
        }

        /// <summary>
        /// Removes every master row flagged IsImported, together with its detail rows. Select
        /// returns an array, so removing rows while looping over it does not disturb the loop.
        /// </summary>
        void ClearRowThatImported()
        {
            foreach (DataRow r in myAPMaster.Select("IsImported = True"))
            {
                foreach (DataRow rDetail in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                {
                    myAPDetail.Rows.Remove(rDetail);
                }
                myAPMaster.Rows.Remove(r);
            }

        }

        /// <summary>
        /// Validates one master row, paired with one detail row or with null for a header-only
        /// check. For a new document it fills missing values from the creditor, currency and
        /// registry defaults. Messages pile up in StatusDesc, and the method ends by setting
        /// Successed and Status to New, Update or Error.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, bool isFirstRun)
        {
            bool canUpdate = true;
            bool canAddNew = false;
            // Documents dated on or after this date must name an account on every line with a
            // non-zero amount, as checked below.
            DateTime actualDataStartDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // Each call starts with a clean StatusDesc, so the messages always reflect the latest
            // call rather than piling up across repeated validations.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
                rCurrent["StatusDesc"] = DBNull.Value;

            // A document counts as new only when its DocNo is filled and no stored note matches
            // it: by DocNo for journal rows, or by SupplierDNNo and CreditorCode for other rows.
            if (rCurrent["DocNo"].ToString().Trim().Length != 0)
            {
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (APDNTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                        canAddNew = true;
                }
                else
                {
                    if (APDNTable.Select("SupplierDNNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["SupplierDNNo"].ToString().Trim()) + "' AND CreditorCode ='" + rCurrent["CreditorCode"].ToString().Trim() + "'").Length == 0)
                        canAddNew = true;
                }
            }

            // Defaults from the creditor fill only blank fields, and only for new documents, so
            // values already stored on existing notes are not touched.
            if (canAddNew)
            {
                if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"])&&canAddNew)
                {
                    DataRow creditor = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                        rCurrent["CurrencyCode"] = creditor["CurrencyCode"];
                    if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0)
                        rCurrent[DISPLAYTERMTABLENAME] = creditor[DISPLAYTERMTABLENAME];
                    if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0)
                        rCurrent[PURCHASEAGENTTABLENAME] = creditor[PURCHASEAGENTTABLENAME];
                }

                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // A zero rate with a currency code is filled in. The local currency gives 1.
                // Another currency takes its rate from the currency lookup table. For example, a
                // code present there with rate 4.2 gives 4.2. A code missing from the table is
                // reported as an error.
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 && rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
                {
                    string localCurrency = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                    string creditorCurrency = rCurrent["CurrencyCode"].ToString();
                    if (creditorCurrency == localCurrency)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                    else
                    {
                        DataRow findCurrency = CurrencyTable.Rows.Find(creditorCurrency);
                        if (findCurrency != null)
                        {
                            rCurrent["CurrencyRate"] = findCurrency["CurrencyRate"];
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + System.Environment.NewLine;
                        }
                    }
                }

                // A blank journal type falls back to the default stored in the registry: the
                // journal-entry default for journal rows and the debit note default otherwise.
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string journalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.JournalEntryJournalTypeID());
                        rCurrent["JournalType"] = journalType;
                    }
                }
                else
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string journalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.APDNJournalTypeID());
                        rCurrent["JournalType"] = journalType;
                    }
                }

                // A display term, whether typed in or copied from the creditor, must exist in the
                // display term lookup table.
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length != 0)
                {
                    if (!DisplayTermTable.Rows.Contains(rCurrent[DISPLAYTERMTABLENAME]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // This check runs for new and existing documents alike, and it applies only when a
            // creditor code is given.
            if (rCurrent["CreditorCode"].ToString().Trim().Length != 0)
            {
                if (!CreditorTable.Rows.Contains(rCurrent["CreditorCode"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Journal rows are checked against the journal-entry journal types, and other rows
            // against the debit note journal types.
            if (rCurrent["IsJournal"].ToString().Trim() == "T")
            {
                if (rCurrent["JournalType"].ToString().Length != 0)
                {
                    if (!JournalTypeJournalEntryTable.Rows.Contains(rCurrent["JournalType"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
            else
            {
                if (rCurrent["JournalType"].ToString().Trim().Length != 0)
                {
                    if (!JournalTypeAPDNTable.Rows.Contains(rCurrent["JournalType"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // Negative rates are rejected. A zero rate passes this check.
            if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && rCurrent["CurrencyRate"].ToString() != "")
            {
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "")
            {
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length != 0)
            {
                if (!PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length != 0)
            {
                if (!DNTypeTable.Rows.Contains(rCurrent[DNTYPETABLENAME]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebitNoteTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Line checks run only when a detail row is supplied, which happens during the pass in
            // InsertIntoDataSet and not during the header-only pass made at insert time.
            if (rDetail != null)
            {
                if (rDetail["AccNo"].ToString().Trim().Length != 0)
                {
                    if (!AccountTable.Rows.Contains(rDetail["AccNo"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // The flat table defaults ToAccountRate to 1, so a blank cell passes. An explicit
                // 0 or a negative value is rejected.
                if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // For example, with a start date of 1 Jan, a document dated 5 Jan with a line of
                // Amount 100 and no AccNo is rejected. The same line passes if the document is
                // dated before the start date or if its amount is 0.
                if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate)
                {
                    if (rDetail["AccNo"].ToString().Trim().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]) != 0)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                if (rDetail["ProjNo"].ToString().Trim().Length != 0)
                {
                    if (!ProjectTable.Rows.Contains(rDetail["ProjNo"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                if (rDetail["DeptNo"].ToString().Trim().Length != 0)
                {
                    if (!DepartmentTable.Rows.Contains(rDetail["DeptNo"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length != 0)
                {
                    if (!TaxTypeTable.Rows.Contains(rDetail[TAXTYPETABLENAME]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

            }

            // Required-field checks apply only to new documents, because an update keeps stored
            // values wherever the import leaves cells blank.
            if (canAddNew)
            {
                CheckRequiredColumn("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumn("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumn("CreditorCode", rCurrent, ref canUpdate);
                CheckRequiredColumn("SupplierDNNo", rCurrent, ref canUpdate);
                CheckRequiredColumn("JournalType", rCurrent, ref canUpdate);

                if (rDetail != null)
                {
                    if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate)
                    {
                        CheckRequiredDetailColumn("AccNo", rCurrent, rDetail, ref canUpdate);
                    }
                    CheckRequiredDetailColumn("Amount", rCurrent, rDetail, ref canUpdate);
                }
            }

            // Fixed length limits for the header columns. Description takes its limit from the
            // master schema and ProjNo from the configured project code size. Columns absent from
            // the pasted header are skipped because their index is -1.
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colCreditorCodeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colSupplierDNNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colSupplierInvoiceNoIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref canUpdate);
            CheckStringLength(colPurchaseAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, myAPMaster.Columns["Description"].MaxLength, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colIsJournalIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colDNTypeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colRefIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colRefNo2Index, rCurrent, 20, ref canUpdate);
            CheckStringLength(colReasonIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);
            if (rDetail != null)
            {
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, myAPDetail.Columns["DetailDescription"].MaxLength, ref canUpdate);
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CYDETOR.TelroNex.Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
            }

            // Unless updates are allowed, any DocNo already stored rejects the row. For rows that
            // are not journals, the earlier new-or-update decision used different keys.
            if (duplicateDocNoAction != "Update")
            {
                DataRow[] rr = APDNTable.Select("DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");
                rCurrent.BeginEdit();
                if (rr.Length != 0)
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
            // Looks for other documents in the same import that have the same DocNo and are
            // already marked 'NEW', adding the creditor for rows that are not journals. "<<NEW>>"
            // placeholders are left out because each of them gets its own number at save time.
            if (canUpdate)
            {
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    DataRow[] findDuplicate = myAPMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "' and status = 'NEW'");
                    rCurrent.BeginEdit();
                    if (findDuplicate.Length != 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        canUpdate = false;
                    }
                    rCurrent.EndEdit();
                }
                else
                {
                    DataRow[] findDuplicate = myAPMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and creditorCode = '" + rCurrent["CreditorCode"] + "' and status = 'NEW'");
                    rCurrent.BeginEdit();
                    if (findDuplicate.Length != 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        canUpdate = false;
                    }
                    rCurrent.EndEdit();
                }
            }

            // Check Required UDF
            for (int i = 0; i < myAPDNUDFTable.Count; i++)
            {
                // A Text UDF longer than its defined size is reported first. Otherwise, a required
                // UDF is reported when its cell is DBNull, so an empty string passes the required
                // check.
                TelroNex.UDF.Field fld = myAPDNUDFTable[i];
                if (fld.Type == TelroNex.UDF.UDFType.Text)
                {
                    if (rCurrent["UDF_" + fld.Name].ToString().Length > fld.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, fld.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        if (fld.Properties.Required && rCurrent["UDF_" + fld.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, fld.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
                else
                {
                    if (fld.Properties.Required && rCurrent["UDF_" + fld.Name] == DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, fld.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // Detail UDFs are checked the same way, but the messages still go to the master row's
            // StatusDesc, because that row carries the document's status.
            if (rDetail != null)
            {
                // Check Required UDF for APDNDTL
                for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
                {
                    TelroNex.UDF.Field fld = myAPDNDTLUDFTable[i];
                    if (fld.Type == TelroNex.UDF.UDFType.Text)
                    {
                        if (rDetail["UDF_" + fld.Name].ToString().Length > fld.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, fld.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else
                        {
                            if (fld.Properties.Required && rDetail["UDF_" + fld.Name] == DBNull.Value)
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, fld.Name) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                    else
                    {
                        if (fld.Properties.Required && rDetail["UDF_" + fld.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, fld.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }

            // New or Update reflects the canAddNew decision above, and any failed check turns the
            // row into Error.
            if (canUpdate)
            {
                if (canAddNew)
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
        /// Refreshes a row's currency, display term and purchase agent from the creditor lookup,
        /// but only when the DocNo is not yet stored and the creditor exists. When the resulting
        /// currency is the local one, the rate is set to 1.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent)
        {
            bool canAddNew = false;
            if (rCurrent["DocNo"].ToString().Trim().Length != 0)
            {
                if (APDNTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                    canAddNew = true;
            }

            if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) & canAddNew)
            {
                DataRow creditor = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                {
                    rCurrent["CurrencyCode"] = creditor["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                        rCurrent["CurrencyRate"] = 1;

                }
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0)
                    rCurrent[DISPLAYTERMTABLENAME] = creditor[DISPLAYTERMTABLENAME];
                if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Length != 0)
                    rCurrent[PURCHASEAGENTTABLENAME] = creditor[PURCHASEAGENTTABLENAME];
            }
        }
        /// <summary>
        /// Compares the master row's value in the column named by the header at textColIndex with
        /// the given limit, and adds a message that names the header and the limit. A column the
        /// pasted text lacks, or one the master table lacks, is skipped.
        /// </summary>
        void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;
            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }
        /// <summary>
        /// Same check applied to a detail row. The message goes to the master row and names only
        /// the column, not the limit.
        /// </summary>
        void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;
            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rDetail[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// A column the table does not have is skipped. Otherwise a value that is blank after
        /// trimming is reported as empty.
        /// </summary>
        void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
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
        /// <summary>
        /// Same as CheckRequiredColumn, but it reads the detail row and reports on the master row.
        /// </summary>
        void CheckRequiredDetailColumn(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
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

        /// <summary>
        /// Splits the flat rows into documents. A new master starts whenever any header value
        /// differs from the previous document's values. Rows with blank header cells that follow a
        /// document are treated as extra lines of it. Every flat row is also passed to
        /// InsertIntoDetailTable, which skips rows without line data.
        /// </summary>
        void SplitTable()
        {
            myAPMaster = APDNTable.Clone();
            myAPMaster = RemoveDBNullConstrains(myAPMaster);
            myAPMaster.Columns.Add(AddColumn("RowNo", typeof(int), true));
            myAPMaster.Columns.Add(AddColumn("Successed", typeof(bool), true));
            myAPMaster.Columns.Add(AddColumn("Status", typeof(string), true));
            myAPMaster.Columns.Add(AddColumn("StatusDesc", typeof(string), true));
            myAPMaster.Columns.Add(AddColumn("IsImported", typeof(bool), true));
            myAPMaster.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true));

            // to alert if user enter DateTime value into date column
            myAPMaster.Columns.Remove("DocDate");
            // DocDate and TaxDate are rebuilt as plain DateTime columns that allow nulls, in place
            // of the cloned definitions.
            myAPMaster.Columns.Add(AddColumn("DocDate", typeof(System.DateTime), true));
            myAPMaster.Columns.Remove("TaxDate");
            myAPMaster.Columns.Add(AddColumn("TaxDate", typeof(System.DateTime), true));

            // Detail rows follow the stored detail schema, with null constraints lifted so that
            // partly filled rows can be added.
            myAPDetail = APDNDetailTable.Clone();
            myAPDetail = RemoveDBNullConstrains(myAPDetail);

            // These trackers hold the header values of the current document, and each incoming row
            // is compared with them.
            long dockey = 0;
            string docNo = "";
            DateTime docDate = DateTime.Now;
            DateTime taxDate = DateTime.Now;
            string creditorCode = "";
            string supplierDNNo = "";
            decimal currencyRate = 0;
            decimal toTaxCurrencyRate = 0;
            string journalType = "";
            string displayTerm = "";
            string purchaseAgent = "";
            string description = "";
            string note = "";
            string currencyCode = "";
            string dnType = "";
            string isJournal = "";
            string inclusiveTax = "";
            string supplierInvoiceNo = "";
            string reason = "";
            int runNo = 0;

            foreach (DataRow r in myImportAPDNTable.Rows)
            {
                // A row whose header cells are all blank joins the current document, but only
                // after some document with a DocNo has started.
                if (CheckBlank(r) && docNo.Length > 0)
                {
                    r["DocKey"] = dockey;
                }
                else if (r["DocNo"].ToString() != docNo || CYDETOR.Data.Convert.ToDateTime(r["DocDate"]) != docDate ||
                    CYDETOR.Data.Convert.ToDateTime(r["TaxDate"]) != taxDate ||
                    r["CreditorCode"].ToString() != creditorCode ||
                    CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]) != currencyRate ||
                    r["JournalType"].ToString() != journalType ||
                    r[DISPLAYTERMTABLENAME].ToString() != displayTerm ||
                    r[PURCHASEAGENTTABLENAME].ToString() != purchaseAgent ||
                    r["Description"].ToString() != description ||
                    r["Note"].ToString() != note ||
                    r["CurrencyCode"].ToString() != currencyCode ||
                    r[DNTYPETABLENAME].ToString() != dnType ||
                    r["IsJournal"].ToString() != isJournal ||
                    r["SupplierDNNo"].ToString() != supplierDNNo ||
                    r["InclusiveTax"].ToString() != inclusiveTax ||
                    r["SupplierInvoiceNo"].ToString() != supplierInvoiceNo ||
                    r["Reason"].ToString() != reason ||
                    CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]) != toTaxCurrencyRate
                    )
                {
                    // Master and detail keys share runNo. For example, a first document with two
                    // lines gets DocKey 0 and DtlKeys 1 and 2, and the next document gets DocKey 3
                    // and its first line DtlKey 4.
                    dockey = runNo++;
                    r["DocKey"] = dockey;

                    docNo = r["DocNo"].ToString();
                    docDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                    taxDate = CYDETOR.Data.Convert.ToDateTime(r["TaxDate"]);
                    creditorCode = r["CreditorCode"].ToString();
                    supplierDNNo = r["SupplierDNNo"].ToString();
                    currencyRate = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]);
                    toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                    journalType = r["JournalType"].ToString();
                    displayTerm = r[DISPLAYTERMTABLENAME].ToString();
                    purchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                    description = r["Description"].ToString();
                    note = r["Note"].ToString();
                    currencyCode = r["CurrencyCode"].ToString();
                    dnType = r[DNTYPETABLENAME].ToString();
                    isJournal = r["IsJournal"].ToString();
                    inclusiveTax = r["InclusiveTax"].ToString();
                    supplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                    reason = r["Reason"].ToString();

                    // The master row is inserted, and validated alone, as soon as a new header is
                    // seen.
                    InsertIntoMasterTable(r);
                }
                else
                {
                    r["DocKey"] = dockey;
                }

                // Every flat row, including the one that opened a document, may also be a line of
                // it, so each row receives a fresh detail key.
                InsertIntoDetailTable(r, runNo++);
            }
        }

        //need to remove DBNull constraints from table as the table from another table will have that constraint.
        //thus while trying to add a row that contain an empty column, the error of NULL exist will occur,
        //so we need to remove that constraint.
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            // Returns the same table instance with every column's AllowDBNull set to true. A null
            // input gives null.
            if (inputTable == null)
            {
                return null;
            }
            else
            {
                foreach (DataColumn dc in inputTable.Columns)
                {
                    dc.AllowDBNull = true;
                }
                return inputTable;
            }
        }
        /// <summary>
        /// True when a row looks like an extra line of the previous document: DocNo empty, DocDate
        /// missing or equal to today, IsJournal "F", and the other header cells blank, with
        /// CurrencyRate equal to 0.
        /// </summary>
        bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
                if (rCurrent["DocDate"] == DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent["CreditorCode"].ToString().Length == 0 &&
                        rCurrent["SupplierDNNo"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[DNTYPETABLENAME].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 && rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 && rCurrent["Ref"].ToString().Length == 0 &&
                        rCurrent["RefNo2"].ToString().Length == 0 && rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F"
                        && rCurrent["InclusiveTax"].ToString().Length == 0)
                        return true;

            return false;
        }

        /// <summary>
        /// Adds one master row built from a flat row, cutting long text to the column widths,
        /// stamping audit fields, converting UDFs and computing DueDate. The row is validated alone
        /// before being added. Rows with an empty DocNo and blank header cells are not added.
        /// </summary>
        void InsertIntoMasterTable(DataRow rCurrent)
        {
            // This blank test also requires SupplierInvoiceNo and Reason to be empty, but unlike
            // CheckBlank it ignores CurrencyRate.
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent["CreditorCode"].ToString().Length == 0 &&
                        rCurrent["SupplierDNNo"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["Ref"].ToString().Length == 0 && rCurrent["RefNo2"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent[DNTYPETABLENAME].ToString().Length == 0 &&
                        rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F" &&
                        rCurrent["InclusiveTax"].ToString().Length == 0 &&
                        rCurrent["SupplierInvoiceNo"].ToString().Length == 0 &&
                        rCurrent["Reason"].ToString().Length == 0)
                        return;
            }

            DataRow r = myAPMaster.NewRow();
            // The master row keeps the DocKey that SplitTable gave the flat row, so that detail
            // rows with the same key attach to it.
            r["DocKey"] = rCurrent["DocKey"];

            // Text longer than the column's MaxLength is cut to it. For example, with MaxLength 20
            // a 25-character DocNo keeps its first 20 characters. The test measures the trimmed
            // text, but the cut is applied to the untrimmed text.
            if (rCurrent["DocNo"].ToString().Trim().Length > myAPMaster.Columns["DocNo"].MaxLength)
                r["DocNo"] = rCurrent["DocNo"].ToString().Substring(0, myAPMaster.Columns["DocNo"].MaxLength);
            else
                r["DocNo"] = rCurrent["DocNo"];
            r["DocDate"] = rCurrent["DocDate"];
            r["TaxDate"] = rCurrent["TaxDate"];
            if (rCurrent["CreditorCode"].ToString().Trim().Length > myAPMaster.Columns["CreditorCode"].MaxLength)
                r["CreditorCode"] = rCurrent["CreditorCode"].ToString().Substring(0, myAPMaster.Columns["CreditorCode"].MaxLength);
            else
                r["CreditorCode"] = rCurrent["CreditorCode"];
            if (rCurrent["SupplierDNNo"].ToString().Trim().Length > myAPMaster.Columns["SupplierDNNo"].MaxLength)
                r["SupplierDNNo"] = rCurrent["SupplierDNNo"].ToString().Substring(0, myAPMaster.Columns["SupplierDNNo"].MaxLength);
            else
                r["SupplierDNNo"] = rCurrent["SupplierDNNo"];
            if (rCurrent["SupplierInvoiceNo"].ToString().Trim().Length > myAPMaster.Columns["SupplierInvoiceNo"].MaxLength)
                r["SupplierInvoiceNo"] = rCurrent["SupplierInvoiceNo"].ToString().Substring(0, myAPMaster.Columns["SupplierInvoiceNo"].MaxLength);
            else
                r["SupplierInvoiceNo"] = rCurrent["SupplierInvoiceNo"];
            if (rCurrent["CurrencyCode"].ToString().Trim().Length > myAPMaster.Columns["CurrencyCode"].MaxLength)
                r["CurrencyCode"] = rCurrent["CurrencyCode"].ToString().Substring(0, myAPMaster.Columns["CurrencyCode"].MaxLength);
            else
                r["CurrencyCode"] = rCurrent["CurrencyCode"];
            r["CurrencyRate"] = rCurrent["CurrencyRate"];
            r["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            if (rCurrent["JournalType"].ToString().Trim().Length > myAPMaster.Columns["JournalType"].MaxLength)
                r["JournalType"] = rCurrent["JournalType"].ToString().Substring(0, myAPMaster.Columns["JournalType"].MaxLength);
            else
                r["JournalType"] = rCurrent["JournalType"];
            if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length > myAPMaster.Columns[DISPLAYTERMTABLENAME].MaxLength)
                r[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME].ToString().Substring(0, myAPMaster.Columns[DISPLAYTERMTABLENAME].MaxLength);
            else
                r[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME];
            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length > myAPMaster.Columns[PURCHASEAGENTTABLENAME].MaxLength)
                r[PURCHASEAGENTTABLENAME] = rCurrent[PURCHASEAGENTTABLENAME].ToString().Substring(0, myAPMaster.Columns[PURCHASEAGENTTABLENAME].MaxLength);
            else
                r[PURCHASEAGENTTABLENAME] = rCurrent[PURCHASEAGENTTABLENAME];
            if (rCurrent["Description"].ToString().Trim().Length > myAPMaster.Columns["Description"].MaxLength)
                r["Description"] = rCurrent["Description"].ToString().Substring(0, myAPMaster.Columns["Description"].MaxLength);
            else
                r["Description"] = rCurrent["Description"];
            if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length > myAPMaster.Columns[DNTYPETABLENAME].MaxLength)
                r[DNTYPETABLENAME] = rCurrent[DNTYPETABLENAME].ToString().Substring(0, myAPMaster.Columns[DNTYPETABLENAME].MaxLength);
            else
                r[DNTYPETABLENAME] = rCurrent[DNTYPETABLENAME];
            r["Ref"] = rCurrent["Ref"];
            r["RefNo2"] = rCurrent["RefNo2"];
            r["Note"] = rCurrent["Note"];
            r["Reason"] = rCurrent["Reason"];
            if (rCurrent["InclusiveTax"].ToString().Trim().Length > myAPMaster.Columns["InclusiveTax"].MaxLength)
                r["InclusiveTax"] = rCurrent["InclusiveTax"].ToString().Substring(0, myAPMaster.Columns["InclusiveTax"].MaxLength);
            else
                r["InclusiveTax"] = rCurrent["InclusiveTax"];
            if (rCurrent["Cancelled"].ToString().Trim().Length > myAPMaster.Columns["Cancelled"].MaxLength)
                r["Cancelled"] = rCurrent["Cancelled"].ToString().Substring(0, myAPMaster.Columns["Cancelled"].MaxLength);
            else
                r["Cancelled"] = rCurrent["Cancelled"];
            // Creation and modification stamps both use the current time and the logged-in user.
            r["LastModified"] = DateTime.Now;
            r["LastModifiedUserID"] = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            r["CreatedTimeStamp"] = DateTime.Now;
            r["CreatedUserID"] = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            r["RowNo"] = rCurrent["RowNo"];
            if (rCurrent["IsJournal"].ToString().Trim().Length > myAPMaster.Columns["IsJournal"].MaxLength)
                r["IsJournal"] = rCurrent["IsJournal"].ToString().Substring(0, myAPMaster.Columns["IsJournal"].MaxLength);
            else
                r["IsJournal"] = rCurrent["IsJournal"];
            // Header UDFs are copied from the flat row's UDF_ column into the master column of the
            // same name. Booleans are stored as text through BooleanToText, RichText values are
            // wrapped, and other types are copied as they are. Empty cells leave the master column
            // null.
            for (int i = 0; i < myAPDNUDFTable.Count; i++)
            {
                if (rCurrent["UDF_" + myAPDNUDFTable[i].Name] != DBNull.Value)
                {
                    if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.Boolean)
                    {
                        r["UDF_" + myAPDNUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_" + myAPDNUDFTable[i].Name]));
                    }
                    else if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.RichText)
                    {
                        r["UDF_" + myAPDNUDFTable[i].Name] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_" + myAPDNUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                        r["UDF_" + myAPDNUDFTable[i].Name] = rCurrent["UDF_" + myAPDNUDFTable[i].Name];
                }
            }

            TelroNex.Document.CreditTerm creditTerm = null;

            // DueDate is derived from the display term applied to DocDate, and it is computed
            // after the term has been copied so that the imported term is used.
            creditTerm = new CYDETOR.TelroNex.Document.CreditTerm(r[DISPLAYTERMTABLENAME].ToString());
            r["DueDate"] = creditTerm.GetDueDate(CYDETOR.Data.Convert.ToDateTime(r["DocDate"]));


            // Validated before being added, so the header-level Status and messages are already
            // set when the row enters the table.
            UpdateDataSet(r, null, false);

            myAPMaster.Rows.Add(r);

        }
        /// <summary>
        /// Adds one detail row built from a flat row under the given detail key. The row is linked
        /// to its document through the flat row's DocKey.
        /// </summary>
        void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            // A row with no account, text or non-zero amounts carries no line data, so nothing is
            // added. This is how a header-only row produces a master without lines.
            if (rCurrent["AccNo"].ToString().Length == 0 && rCurrent["DetailDescription"].ToString().Length == 0 &&
                rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 &&
                rCurrent[TAXTYPETABLENAME].ToString().Length == 0 && rCurrent["TaxPermitNo"].ToString().Length == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["Tax"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"]) == 0)
            {
                return;
            }
            DataRow r = myAPDetail.NewRow();
            r["Dtlkey"] = dtlkey;
            // The flat table stores DocKey as text. The DataRow converts it on assignment into the
            // detail table's DocKey column.
            r["DocKey"] = rCurrent["Dockey"];
            if (rCurrent["AccNo"].ToString().Trim().Length > myAPDetail.Columns["AccNo"].MaxLength)
                r["AccNo"] = rCurrent["AccNo"].ToString().Substring(0, myAPDetail.Columns["AccNo"].MaxLength);
            else
                r["AccNo"] = rCurrent["AccNo"];
            r["ToAccountRate"] = rCurrent["ToAccountRate"];
            if (rCurrent["DetailDescription"].ToString().Trim().Length > myAPDetail.Columns["DetailDescription"].MaxLength)
                r["DetailDescription"] = rCurrent["DetailDescription"].ToString().Substring(0, myAPDetail.Columns["DetailDescription"].MaxLength);
            else
                r["DetailDescription"] = rCurrent["DetailDescription"];
            if (rCurrent["ProjNo"].ToString().Trim().Length > myAPDetail.Columns["ProjNo"].MaxLength)
                r["ProjNo"] = rCurrent["ProjNo"].ToString().Substring(0, myAPDetail.Columns["ProjNo"].MaxLength);
            else
                r["ProjNo"] = rCurrent["ProjNo"];
            if (rCurrent["DeptNo"].ToString().Trim().Length > myAPDetail.Columns["DeptNo"].MaxLength)
                r["DeptNo"] = rCurrent["DeptNo"].ToString().Substring(0, myAPDetail.Columns["DeptNo"].MaxLength);
            else
                r["DeptNo"] = rCurrent["DeptNo"];
            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length > myAPDetail.Columns[TAXTYPETABLENAME].MaxLength)
                r[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME].ToString().Substring(0, myAPDetail.Columns[TAXTYPETABLENAME].MaxLength);
            else
                r[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            if (rCurrent["TaxPermitNo"].ToString().Trim().Length > myAPDetail.Columns["TaxPermitNo"].MaxLength)
                r["TaxPermitNo"] = rCurrent["TaxPermitNo"].ToString().Substring(0, myAPDetail.Columns["TaxPermitNo"].MaxLength);
            else
                r["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            r["TaxableAmt"] = rCurrent["TaxableAmt"];
            r["Tax"] = rCurrent["Tax"];
            r["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            // Only the magnitude of Amount is kept. For example, -120 is stored as 120.
            r["Amount"] = System.Math.Abs(CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"]));

            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
            {
                // Detail UDFs come from UDF_DETAIL_ columns in the flat table, which keeps them
                // apart from header UDFs with the same name. They land in UDF_ columns of the
                // detail table, and the same conversions apply as for the header.
                if (rCurrent["UDF_DETAIL_" + myAPDNDTLUDFTable[i].Name] != DBNull.Value)
                {
                    if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.Boolean)
                    {
                        r["UDF_" + myAPDNDTLUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myAPDNDTLUDFTable[i].Name]));
                    }
                    else if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.RichText)
                    {
                        r["UDF_" + myAPDNDTLUDFTable[i].Name] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_DETAIL_" + myAPDNDTLUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                        r["UDF_" + myAPDNDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myAPDNDTLUDFTable[i].Name];
                }
            }

            myAPDetail.Rows.Add(r);



        }

        /// <summary>
        /// Finds the position of each known header name in myTextCols, or -1 when it is absent. The
        /// names must match the upper-cased form produced in ImportFromTabDelimitedText.
        /// </summary>
        private void TextColumnIndex()
        {
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            colCreditorCodeIndex = Array.IndexOf(myTextCols, "CREDITORCODE");
            colSupplierDNNoIndex = Array.IndexOf(myTextCols, "SUPPLIERDNNO");
            colJournalTypeIndex = Array.IndexOf(myTextCols, "JOURNALTYPE");
            colDisplayTermIndex = Array.IndexOf(myTextCols, "DISPLAYTERM");
            colPurchaseAgentIndex = Array.IndexOf(myTextCols, "PURCHASEAGENT");
            colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            colCurrencyRateIndex = Array.IndexOf(myTextCols, "CURRENCYRATE");
            colToTaxCurrencyRateIndex = Array.IndexOf(myTextCols, "TOTAXCURRENCYRATE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            colRefIndex = Array.IndexOf(myTextCols, "REF");
            colRefNo2Index = Array.IndexOf(myTextCols, "REFNO2");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            colSupplierInvoiceNoIndex = Array.IndexOf(myTextCols, "SUPPLIERINVOICENO");
            colReasonIndex = Array.IndexOf(myTextCols, "REASON");
            colDueDateIndex = Array.IndexOf(myTextCols, "DUEDATE");
            colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colIsJournalIndex = Array.IndexOf(myTextCols, "ISJOURNAL");
            colDNTypeIndex = Array.IndexOf(myTextCols, "DNTYPE");

            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            colDetailDescriptionIndex = Array.IndexOf(myTextCols, "DETAILDESCRIPTION");
            colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            colTaxTypeIndex = Array.IndexOf(myTextCols, "TAXTYPE");
            colTaxPermitNoIndex = Array.IndexOf(myTextCols, "TAXPERMITNO");
            colTaxableAmtIndex = Array.IndexOf(myTextCols, "TAXABLEAMT");
            colTaxIndex = Array.IndexOf(myTextCols, "TAX");
            colTaxAdjustmentIndex = Array.IndexOf(myTextCols, "TAXADJUSTMENT");
            colAmountIndex = Array.IndexOf(myTextCols, "AMOUNT");
        }

        /// <summary>
        /// Builds the flat import table: header columns, then detail columns, then tracking
        /// columns, then one column per header UDF and one per detail UDF. Every column allows
        /// nulls so that partial rows can be added.
        /// </summary>
        private void CreateAPDNTable()
        {
            myImportAPDNTable = new DataTable();
            // Cancelled and IsJournal default to 'F' and ToAccountRate to 1, so rows that leave
            // these cells out still get usable values.
            myImportAPDNTable.Columns.AddRange(new DataColumn[] 
                {
                 AddColumn("DocNo", typeof(string), true),
                 AddColumn("DocDate", typeof(System.DateTime), true),
                 AddColumn("TaxDate", typeof(System.DateTime), true),
                 AddColumn("CreditorCode", typeof(string), true),
                 AddColumn("SupplierDNNo", typeof(string), true),
                 AddColumn("JournalType", typeof(string), true),
                 AddColumn(DISPLAYTERMTABLENAME, typeof(string), true),
                 AddColumn(PURCHASEAGENTTABLENAME, typeof(string), true),
                 AddColumn("Description", typeof(string), true),
                 AddColumn("CurrencyRate", typeof(decimal), true),
                 AddColumn("ToTaxCurrencyRate", typeof(decimal), true),
                 AddColumn("CurrencyCode", typeof(string), true),
                 AddColumn("Note", typeof(string), true),
                 AddColumn("DocKey", typeof(string), true),
                 AddColumn("Ref", typeof(string), true),
                 AddColumn("RefNo2", typeof(string), true),
                 AddColumn("InclusiveTax", typeof(string), true),
                 AddColumn("DueDate", typeof(System.DateTime), true),
                 AddColumn("Cancelled", typeof(string), true,'F'),
                 AddColumn("IsJournal", typeof(string), true,'F'),
                 AddColumn(DNTYPETABLENAME, typeof(string), true),
                 AddColumn("SupplierInvoiceNo", typeof(string), true),
                 AddColumn("Reason", typeof(string), true),
                 
                 AddColumn("AccNo", typeof(string), true),
                 AddColumn("ToAccountRate", typeof(decimal), true,1),
                 AddColumn("DetailDescription", typeof(string), true),
                 AddColumn("ProjNo", typeof(string), true),
                 AddColumn("DeptNo", typeof(string), true),
                 AddColumn(TAXTYPETABLENAME, typeof(string), true),
                 AddColumn("TaxPermitNo", typeof(string), true),
                 AddColumn("TaxableAmt", typeof(decimal), true),
                 AddColumn("Tax", typeof(decimal), true),
                 AddColumn("TaxAdjustment", typeof(decimal), true),
                 AddColumn("Amount", typeof(decimal), true),

                 AddColumn("RowNo", typeof(int), true),
                 AddColumn("Successed", typeof(bool), true),
                 AddColumn("Status", typeof(string), true),
                 AddColumn("StatusDesc", typeof(string), true)
                });
            // Maps each UDF type to a column type. Boolean, Date, Decimal and Integer get matching
            // CLR types, and every other type is stored as string. Each column carries the UDF's
            // default value and records its type name for the parsing step.
            for (int i = 0; i < myAPDNUDFTable.Count; i++)
            {
                Type os;
                if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.Boolean)
                    os = typeof(bool);
                else if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.Date)
                    os = typeof(System.DateTime);
                else if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.Decimal)
                    os = typeof(decimal);
                else if (myAPDNUDFTable[i].Type == TelroNex.UDF.UDFType.Integer)
                    os = typeof(int);
                else
                    os = typeof(string);

                //to keep the default value in column of udf_doc
                myImportAPDNTable.Columns.Add(AddColumn("UDF_" + myAPDNUDFTable[i].Name, os, true, myAPDNUDFTable[i].Properties.DefaultValue, myAPDNUDFTable[i].Type.ToString()));
            }

            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
            {
                Type os;
                if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.Boolean)
                    os = typeof(bool);
                else if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.Date)
                    os = typeof(System.DateTime);
                else if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.Decimal)
                    os = typeof(decimal);
                else if (myAPDNDTLUDFTable[i].Type == TelroNex.UDF.UDFType.Integer)
                    os = typeof(int);
                else
                    os = typeof(string);

                //to keep the default value in column of udf_doc_detail
                myImportAPDNTable.Columns.Add(AddColumn("UDF_DETAIL_" + myAPDNDTLUDFTable[i].Name, os, true, myAPDNDTLUDFTable[i].Properties.DefaultValue, myAPDNDTLUDFTable[i].Type.ToString()));
            }
        }

        /// <summary>
        /// These overloads pass through to the five-argument form with no default value and no UDF
        /// type.
        /// </summary>
        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        /// <summary>
        /// Creates a detached column. A null default leaves the column's own default in place, and
        /// a UDF type name is recorded only when one is given.
        /// </summary>
        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, String udfType)
        {
            DataColumn c = new DataColumn();
            c.DataType = columnType;
            c.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                c.DefaultValue = defaultValue;
            }
            c.Caption = columnName;
            c.ColumnName = columnName;

            //set the extended properties to UDF for default value
            if (udfType.Length != 0)
            {
                // ImportFromTabDelimitedText reads this entry to spot RichText UDF columns.
                // Columns without it are not treated as UDFs there.
                c.ExtendedProperties.Add("UDFType", udfType);
            }
            return c;
        }

        /// <summary>
        /// The base implementation loads nothing and returns -1. The argument is the list of
        /// imported DocNo values built by ToList2String.
        /// </summary>
        protected virtual int LoadAPDNTable(string docNo)
        {
            return -1;
        }

        /// <summary>
        /// The base implementation loads nothing. The lookup table getters read whatever an
        /// override puts into myFKDataSet.
        /// </summary>
        protected virtual void LoadFKTable()
        {

        }
    }
}
