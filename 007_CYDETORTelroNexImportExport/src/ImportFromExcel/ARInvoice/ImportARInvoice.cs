/*
 * Reads tab-delimited receivable invoice text into a flat staging table, checks it against
 * existing invoices and lookup tables, and saves each invoice that passes through the ARInvoice
 * data access layer. Create returns the SQL Server subclass and builds the staging table from
 * fixed columns plus header and detail UDF columns. ImportFromTabDelimitedText copies text cells
 * by header name, loads existing invoices and lookup tables through virtual hooks, then groups
 * consecutive rows into master rows keyed by DocKey with their detail rows, and UpdateDataSet
 * writes Status and StatusDesc on every master. SaveDataSet creates or updates each master not
 * marked as an error, removes the rows that saved, and reloads existing invoices for the DocNos
 * still in the staging table. The column index fields hold real values only after
 * InsertIntoDataSet has run TextColumnIndex.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARInvoice
{
    /// <summary>
    /// Holds the whole import state between calls: staging rows, the master and detail tables split
    /// from them, existing invoices and lookup tables. Instances come only from Create, and the
    /// expected order is Create, then ImportFromTabDelimitedText, then optional edits revalidated
    /// through UpdateDataSet or DebtorChanged, then SaveDataSet.
    /// </summary>
    public class ImportARInvoice
    {
        /// <summary>
        /// Connection settings assigned by Create and passed to every data-access, registry, fiscal
        /// year, numbering and authentication factory used below.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// The last several constants name lookup tables in myFKDataSet, but DisplayTerm,
        /// SalesAgent and TaxType are also used as column names in the staging, master and detail
        /// tables, so changing one of those values changes both meanings at once.
        /// </summary>
        protected const string ARINVOICETABLENAME = "ARInvoice";
        protected const string ARINVOICEDETAILTABLENAME = "ARInvoiceDetail";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string JOURNALTABLENAME = "Journal";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string DISPLAYTERMTABLENAME = "DisplayTerm";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";

        /// <summary>
        /// Flat staging table with one row per data line of the text, carrying header and detail
        /// fields side by side plus RowNo, Successed, Status, StatusDesc and UDF columns; built
        /// once by CreateARInvoiceTable and cleared at the start of each import.
        /// </summary>
        private DataTable myImportARInvoiceTable;
        /// <summary>
        /// Master rows produced by SplitTable, one per distinct run of header values; recreated on
        /// every import as a clone of ARInvoiceTable plus status columns.
        /// </summary>
        private DataTable myARMaster;
        /// <summary>
        /// Detail rows produced by SplitTable, linked to their master by DocKey; recreated on every
        /// import as a clone of ARInvoiceDetailTable.
        /// </summary>
        private DataTable myARDetail;

        /// <summary>
        /// Existing invoices used for duplicate checks and for finding the DocKey to update.
        /// Nothing in this class fills it except the DBIphistDataSet setter, so it must hold
        /// ARInvoice and ARInvoiceDetail tables before any method reads ARInvoiceTable.
        /// </summary>
        protected DataSet myDBARInvoiceDataSet;
        /// <summary>
        /// Lookup tables read by the DebtorTable through CurrencyTable getters; this class never
        /// assigns it, so it has to be filled by a derived type before validation runs.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Built fresh by InsertIntoDataSet to hold myARMaster and myARDetail with a master-detail
        /// relation.
        /// </summary>
        protected DataSet myImportARInvoiceDataSet;

        /// <summary>
        /// Header names from the first text line, upper-cased and trimmed, in text column order;
        /// the col*Index fields are positions in this array.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Compared case-sensitively against "Update" in UpdateDataSet; any other value, null
        /// included, makes a DocNo that already exists in ARInvoiceTable an error.
        /// </summary>
        private string duplicateDocNoAction;

        /// <summary>
        /// Field definitions for header UDFs; they decide which UDF_ columns exist in the staging
        /// table and which values are copied and validated.
        /// </summary>
        private UDFTable myARIVUDFTable;
        /// <summary>
        /// Field definitions for detail UDFs, loaded under the name "ARInvoiceDTL"; they become
        /// UDF_DETAIL_ columns in the staging table and UDF_ columns in the detail table.
        /// </summary>
        private UDFTable myARIVDTLUDFTable;

        /// <summary>
        /// Copied onto both the data access object and every ARInvoiceDB instance in SaveDataSet.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;

        // Header Column Index
        private int colDocKeyIndex;
        /// <summary>
        /// Each index is the position of the matching upper-case header in myTextCols, or -1 when
        /// the text has no such column; TextColumnIndex fills all of them.
        /// </summary>
        private int colRefNo2Index;
        private int colDueDateIndex;
        private int colCancelledIndex;
        private int colStatusIndex;

        private int colDocNoIndex;
        private int colDocDateIndex;
        private int colTaxDateIndex;
        private int colDebtorCodeIndex;
        private int colJournalTypeIndex;
        private int colDisplayTermIndex;
        private int colSalesAgentIndex;
        private int colDescriptionIndex;
        private int colCurrencyRateIndex;
        private int colToTaxCurrencyRateIndex;
        private int colCurrencyCodeIndex;
        private int colInclusiveTaxIndex;
        private int colNoteIndex;

        // Detail Column Index
        private int colAccNoIndex;
        private int colToAccountRateIndex;
        private int colDetailDescriptionIndex;
        private int colProjNoIndex;
        private int colDeptNoIndex;
        private int colTaxTypeIndex;
        private int colTaxExportCountryIndex;
        private int colTaxPermitNoIndex;

        private int colTaxableAmtIndex;
        private int colTaxIndex;
        private int colTaxAdjustmentIndex;
        private int colAmountIndex;


        /// <summary>
        /// These getters expose the indexes found by TextColumnIndex; before the first import has
        /// reached it they return the int default 0, which is indistinguishable from a real first
        /// column.
        /// </summary>
        public int ColDocKeyIndex
        {
            get { return colDocKeyIndex; }
        }

        public int ColRefNo2Index
        {
            get { return colRefNo2Index; }
        }

        public int ColDueDateIndex
        {
            get { return colDueDateIndex; }
        }

        public int ColCancelledIndex
        {
            get { return colCancelledIndex; }
        }

        public int ColStatusIndex
        {
            get { return colStatusIndex; }
        }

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

        public int ColDebtorCodeIndex
        {
            get { return colDebtorCodeIndex; }
        }

        public int ColJournalTypeIndex
        {
            get { return colJournalTypeIndex; }
        }

        public int ColDisplayTermIIndex
        {
            get { return colDisplayTermIndex; }
        }

        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
        }

        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }

        public int ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
        }

        public int ColToTaxCurrencyRateIndex
        {
            get { return colToTaxCurrencyRateIndex; }
        }

        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }

        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
        }

        public int ColNoteIndex
        {
            get { return colNoteIndex; }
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

        public int ColTaxExportCountryIndex
        {
            get { return colTaxExportCountryIndex; }
        }

        public int ColTaxPermitNoIndex
        {
            get { return colTaxPermitNoIndex; }
        }

        public int ColTaxableAmtIndex
        {
            get { return colTaxableAmtIndex; }
        }

        public int ColTaxIndex
        {
            get { return colTaxIndex; }
        }

        public int ColTaxAdjustmentIndex
        {
            get { return colTaxAdjustmentIndex; }
        }

        public int ColAmountIndex
        {
            get { return colAmountIndex; }
        }


        /// <summary>
        /// The setter swaps the staging table; a replacement needs the same column names and the
        /// RowNo, DocNo and UDF_ columns that the import code reads by name.
        /// </summary>
        public DataTable ImportARInvoiceTable
        {
            get { return myImportARInvoiceTable; }
            set { myImportARInvoiceTable = value; }
        }

        /// <summary>
        /// Also the template for myARMaster, which SplitTable clones, so its schema decides the
        /// master columns and their MaxLength values.
        /// </summary>
        public DataTable ARInvoiceTable
        {
            get { return myDBARInvoiceDataSet.Tables[ARINVOICETABLENAME]; }
        }

        /// <summary>
        /// Template for myARDetail, which SplitTable clones; DataTableCollection lookup returns
        /// null when no such table was loaded.
        /// </summary>
        public DataTable ARInvoiceDetailTable
        {
            get { return myDBARInvoiceDataSet.Tables[ARINVOICEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Null until the first import and replaced on each import; SaveDataSet and
        /// ClearRowThatImported remove rows from it.
        /// </summary>
        public DataTable ImportARInvoiceDetailTable
        {
            get { return myARDetail; }
        }

        /// <summary>
        /// Null until the first import; rows left here after SaveDataSet are the ones that failed
        /// or were skipped.
        /// </summary>
        public DataTable ImportARInvoiceMasterTable
        {
            get { return myARMaster; }
        }

        /// <summary>
        /// Rows.Contains and Rows.Find are called on these lookup tables, and DataRowCollection
        /// throws MissingPrimaryKeyException for both unless the table has a primary key on the
        /// code column.
        /// </summary>
        public DataTable DebtorTable
        {
            get { return myFKDataSet.Tables[DEBTORTABLENAME];  }
        }

        public DataTable JournalTable
        {
            get { return myFKDataSet.Tables[JOURNALTABLENAME]; }
        }

        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }

        public DataTable DisplayTermTable
        {
            get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; }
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

        public DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public DataTable CurrencyTable
        {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        /// <summary>
        /// Same data set as ARInvoiceTable and ARInvoiceDetailTable read from; assigning it is how
        /// existing invoices reach this class when no derived type loads them.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return myDBARInvoiceDataSet; }
            set { myDBARInvoiceDataSet = value; }
        }

        /// <summary>
        /// Overwritten by every call to ImportFromTabDelimitedText, so a value set here only
        /// matters for calls made without an import.
        /// </summary>
        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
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
        /// Collects column-name and cell-conversion messages, one per line; reset to empty at the
        /// start of each import.
        /// </summary>
        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Font and size passed to Rtf.ToRichText when plain text goes into a rich-text UDF column.
        /// </summary>
        public string RichTextFont { get; set; }
        public int RichTextSize { get; set; }

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Holds a DateTimeUtils.DateFormat value as an int; it picks how DOCDATE and TAXDATE text
        /// is parsed.
        /// </summary>
        public int DateTimeOption;

        #region Constructor
        /// <summary>
        /// Internal so that callers go through Create, which sets the fields the constructor leaves
        /// empty.
        /// </summary>
        internal ImportARInvoice()
        {
        }

        /// <summary>
        /// Supports only SQL Server; for any other server type the settings object throws, and the
        /// null return is reached only if that call returns. The settings and both UDF tables are
        /// assigned before CreateARInvoiceTable because that method adds one column per UDF field.
        /// </summary>
        public static ImportARInvoice Create(DBSetting dbSetting)
        {
            ImportARInvoice obj;
            if (dbSetting.ServerType == DBServerType.SQLServer)
            {
                obj = new ImportARInvoiceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
                return null;
            }
            obj.myDBSetting = dbSetting;
            obj.myARIVUDFTable = new UDFTable(ARINVOICETABLENAME, dbSetting);
            obj.myARIVDTLUDFTable = new UDFTable("ARInvoiceDTL", dbSetting);
            obj.CreateARInvoiceTable();
            return obj;
        }
        #endregion

        /// <summary>
        /// Returns false for text with no rows, for text without a DOCNO header, and when no data
        /// lines follow the header; unknown headers do not stop the import but add a message to
        /// Error. Existing invoices and lookup tables are loaded before InsertIntoDataSet because
        /// its validation reads both.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText) 
        {
            myError = "";
            DataTable t = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);

            if (t.Rows.Count == 0) { return false; }

            myTextCols = new string[t.Columns.Count];
            for (int i = 0; i < t.Columns.Count; i++) 
            {
                // Row 0 is the header; a cell of " DocNo " becomes "DOCNO", so later comparisons
                // use upper-case names.
                myTextCols[i] = t.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }

            // Drops rows from any earlier import so each call starts from an empty staging table.
            myImportARInvoiceTable.Clear();

            bool isExistDocNo = false;
            foreach (string co in myTextCols)
            {
                if (co.ToUpperInvariant().Trim() == "DOCNO")
                {
                    isExistDocNo = true;
                }
                // The header is upper-case while columns are named like DocNo;
                // DataColumnCollection name lookup falls back to a case-insensitive match, which
                // is what lets "DOCNO" find DocNo here and in the copy loop below.
                if (!myImportARInvoiceTable.Columns.Contains(co)) { myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, co) + Environment.NewLine; }
            }
            // By this point the staging table is already cleared and Error may already list
            // unknown columns.
            if (!isExistDocNo) { return false; }

            // Starts at 1 to skip the header line; RowNo gets r, so the first data line is RowNo
            // 1.
            for (int r = 1; r < t.Rows.Count; r++) 
            {
                DataRow rs = t.Rows[r];
                DataRow rt = myImportARInvoiceTable.NewRow();
                rt.BeginEdit();

                for (int c = 0; c < myTextCols.Length; c++) 
                {
                    string textCol = myTextCols[c];
                    // Headers with no matching column give -1 and their cells are skipped, which
                    // is how unknown columns are ignored after being reported.
                    int destColIndex = myImportARInvoiceTable.Columns.IndexOf(textCol);
                    if (destColIndex >= 0)  
                    {
                        // Failures are caught per cell, and a message is added only when the cell
                        // held non-blank text, so an empty cell that cannot convert to a typed
                        // column just stays at its default.
                        try
                        {
                            if (textCol == "DOCDATE" || textCol == "TAXDATE" && rs[c].ToString().Length > 0)
                            {
                                // The configured format is handed to DateTimeUtils.ParseDate
                                // instead of relying on the column's own conversion from text.
                                DateTimeUtils.DateFormat valueToUse = (DateTimeUtils.DateFormat)DateTimeOption;
                                rt[textCol] = DateTimeUtils.ParseDate(rs[c].ToString(), valueToUse);
                                this.DateTimeOption = (int)valueToUse;
                            }
                            else if(textCol.StartsWith("UDF_")) 
                            {
                                // Any header starting with UDF_ matches both UDF_ and UDF_DETAIL_
                                // columns; the UDFType extended property set by AddColumn decides
                                // whether the text is wrapped as rich text with RichTextFont and
                                // RichTextSize.
                                if (rt.Table.Columns[destColIndex].ExtendedProperties["UDFType"].ToString() == UDF.UDFType.RichText.ToString())
                                    rt[destColIndex] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rs[c].ToString().TrimEnd());
                                else
                                    rt[destColIndex] = rs[c].ToString().TrimEnd();
                            }
                            else
                            {
                                rt[destColIndex] = rs[c].ToString().TrimEnd();
                            }
                        }
                        catch (Exception ex) { if (rs[c].ToString().Trim().Length > 0) myError += textCol + ": " + ex.Message + Environment.NewLine; }
                    }
                }
                rt["RowNo"] = r;
                rt.EndEdit();
                myImportARInvoiceTable.Rows.Add(rt);
            }

            // Every staging row contributes its DocNo, blanks and repeats included, and
            // ToList2String turns the array into the single string LoadARInvoiceTable takes.
            List<string> lsDocNo = new List<string>();
            foreach (DataRow r in myImportARInvoiceTable.Rows)
            {
                lsDocNo.Add(r["DocNo"].ToString().Trim());
            }

            this.LoadARInvoiceTable( CYDETOR.Misc.StringHelper.ToList2String(lsDocNo.ToArray()));
            this.LoadFKTable();
            this.InsertIntoDataSet();

            // Marks the freshly added staging rows unchanged.
            myImportARInvoiceTable.AcceptChanges();

            // True as soon as one data line was read, even if every resulting master row failed
            // validation; the per-row result is in Status.
            if (myImportARInvoiceTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// TextColumnIndex must run before SplitTable, because SplitTable calls
        /// InsertIntoMasterTable, which calls UpdateDataSet, which length-checks columns through
        /// the col*Index fields. Each master is validated once with no detail inside SplitTable,
        /// then once per detail row here.
        /// </summary>
        private void InsertIntoDataSet()
        {
            this.TextColumnIndex();
            this.SplitTable();

            foreach (DataRow r in myARMaster.Rows)
            {
                decimal totalAmount = 0;
                bool detailFailed = false;
                string detailErrors = "";
                // Every call to UpdateDataSet clears StatusDesc and resets Status, so a later
                // valid detail would hide an earlier failure; detailFailed and detailErrors keep
                // each distinct message across the loop.
                foreach (DataRow dr in myARDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                {
                    this.UpdateDataSet(r, dr, true);
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        detailFailed = true;
                        string desc = r["StatusDesc"].ToString();
                        // Skips a message already collected, so two details failing for the same
                        // text report it once.
                        if (!detailErrors.Contains(desc))
                            detailErrors += desc;
                    }
                    // Sums Amount over all detail rows whether they passed or not; details of 100
                    // and 50.25 give a TotalAmount of 150.25.
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(dr["Amount"]);
                }
                // A master with no detail rows never enters the loop and keeps the Status set
                // during SplitTable.
                if (detailFailed)
                {
                    r["Successed"] = false;
                    r["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    r["StatusDesc"] = detailErrors;
                }
                r["TotalAmount"] = totalAmount;
            }

            // The relation is added with createConstraints false, so no foreign key constraint
            // blocks removing masters or details independently in ClearRowThatImported.
            DataColumn dcParentColumn = myARMaster.Columns["DocKey"];
            DataColumn dcChildColumn = myARDetail.Columns["DocKey"];
            myImportARInvoiceDataSet = new DataSet();
            myImportARInvoiceDataSet.Tables.Add(myARMaster);
            myImportARInvoiceDataSet.Tables.Add(myARDetail);
            myImportARInvoiceDataSet.Relations.Add("MasterDetailRelation", dcParentColumn, dcChildColumn, false);
        }

        /// <summary>
        /// Saves each master on its own: errors are caught per row and written to StatusDesc, and
        /// the loop goes on. Returns true when at least one invoice was saved.
        /// </summary>
        public bool SaveDataSet()
        {
            bool saved = false;
            myImportARInvoiceTable.AcceptChanges();
            ARInvoiceDataAccess obj = ARInvoiceDataAccess.Create(myDBSetting);
            // This first entity is replaced inside the loop before use.
            ARInvoiceEntity ri = obj.NewARInvoice();

            obj.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            foreach (DataRow r in myARMaster.Rows)
            {
                try
                {
                    // Rows marked as errors by validation are not saved and stay in the tables.
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    try
                    {
                        // A DocNo found among existing invoices loads that invoice by DocKey for
                        // updating; an absent DocNo, or any failure while looking it up or
                        // loading, falls through to creating a new invoice.
                        DataRow[] rExist = ARInvoiceTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["DocNo"].ToString().Trim()) + "'");
                        if (rExist.Length > 0)
                        {
                            ri = obj.GetARInvoice(CYDETOR.Data.Convert.ToInt64(rExist[0]["DocKey"]));
                        }
                        else
                        {
                            ri = null;
                        }
                    }
                    catch (Exception)
                    {
                        ri = null;
                    }

                    if (ri == null)
                    {
                        ri = obj.NewARInvoice();
                        ri.DebtorCode = r["DebtorCode"].ToString();
                        // The "<<NEW>>" placeholder, matched case-insensitively after trimming,
                        // takes the next IV number for the document date; it is written back into
                        // the master row so the status and later lookups show the real number.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            string newDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("IV", "", CYDETOR.Data.Convert.ToDateTime(r["DocDate"]));
                            r["DocNo"] = newDocNo;
                        }
                        ri.DocNo = r["DocNo"].ToString();
                        ri.DocDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        ri.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);
                        ri.CurrencyCode = r["CurrencyCode"].ToString();

                        ri.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]);
                        // A zero or blank ToTaxCurrencyRate leaves the value the new entity starts
                        // with.
                        if (CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 && r["ToTaxCurrencyRate"] != System.DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                            ri.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                        ri.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        // A blank sales agent is stored as null, not as an empty string.
                        if (r[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                            ri.SalesAgent = null;
                        else
                            ri.SalesAgent = r[SALESAGENTTABLENAME].ToString();
                        ri.Description = r["Description"].ToString();
                        ri.JournalType = r["JournalType"].ToString();
                        ri.Note = r["Note"].ToString();
                        ri.RefNo2 = r["RefNo2"].ToString();
                        ri.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        // Blank text fields on each detail become null; numeric fields are
                        // converted from their string form.
                        foreach (DataRow dr in myARDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARInvoiceDTLEntity dtl = ri.NewDetail();
                            if (dr["AccNo"].ToString().Trim().Length == 0) { dtl.AccNo = null; } else { dtl.AccNo = dr["AccNo"].ToString(); }
                            dtl.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(dr["ToAccountRate"]);
                            if (dr["DetailDescription"].ToString().Trim().Length == 0) { dtl.Description = null; } else { dtl.Description = dr["DetailDescription"].ToString(); }
                            if (dr["DeptNo"].ToString().Trim().Length == 0) { dtl.DeptNo = null; } else { dtl.DeptNo = dr["DeptNo"].ToString(); }
                            if (dr["ProjNo"].ToString().Trim().Length == 0) { dtl.ProjNo = null; } else { dtl.ProjNo = dr["ProjNo"].ToString(); }
                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0) { dtl.TaxType = null; } else { dtl.TaxType = dr[TAXTYPETABLENAME].ToString(); }
                            if (dr["TaxExportCountry"].ToString().Trim().Length == 0) { dtl.TaxExportCountry = null; } else { dtl.TaxExportCountry = dr["TaxExportCountry"].ToString(); }
                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0) { dtl.TaxPermitNo = null; } else { dtl.TaxPermitNo = dr["TaxPermitNo"].ToString(); }
                            dtl.Amount = CYDETOR.Data.Convert.ToDecimal(dr["Amount"].ToString());
                            if (dr["TaxableAmt"] != System.DBNull.Value || dr["TaxableAmt"].ToString() != "")
                                dtl.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(dr["TaxableAmt"].ToString());
                            if (dr["Tax"] != System.DBNull.Value || dr["Tax"].ToString() != "")
                                dtl.Tax = CYDETOR.Data.Convert.ToDecimal(dr["Tax"].ToString());
                            if (dr["TaxAdjustment"] != System.DBNull.Value || dr["TaxAdjustment"].ToString() != "")
                                dtl.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr["TaxAdjustment"].ToString());

                            // Detail UDF values sit in myARDetail under UDF_ names, since
                            // InsertIntoDetailTable copies them from the staging UDF_DETAIL_
                            // columns; only non-null values overwrite the entity's.
                            for (int i = 0; i < myARIVDTLUDFTable.Count; i++)
                            {
                                if (dr["UDF_" + myARIVDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    dtl.UDF[myARIVDTLUDFTable[i].Name] = dr["UDF_" + myARIVDTLUDFTable[i].Name];
                                }
                            }
                        }
                        for (int i = 0; i < myARIVUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myARIVUDFTable[i].Name] != System.DBNull.Value)
                            {
                                ri.UDF[myARIVUDFTable[i].Name] = r["UDF_" + myARIVUDFTable[i].Name];
                            }
                        }
                    }
                    else
                    {
                        // Updating an existing invoice overwrites only fields the import supplied.
                        // A new debtor also resets CurrencyCode to that debtor's currency;
                        // validation has already rejected unknown debtor codes, so Find returns a
                        // row for rows that reach this point.
                        if (r["DebtorCode"] != System.DBNull.Value && r["DebtorCode"].ToString().Trim() != "")
                        {
                            ri.DebtorCode = r["DebtorCode"].ToString();

                            DataRow rDebtor = DebtorTable.Rows.Find(r["DebtorCode"]);
                            ri.CurrencyCode = rDebtor["CurrencyCode"].ToString();
                        }

                        if (r["DocDate"] != System.DBNull.Value)
                            ri.DocDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                        if (r["TaxDate"] != System.DBNull.Value)
                            ri.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);

                        // A zero or blank rate keeps the existing invoice's rate.
                        if (CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]) != 0 && r["CurrencyRate"] != System.DBNull.Value && r["CurrencyRate"].ToString().Trim() != "")
                            ri.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["CurrencyRate"]);
                        if (CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 && r["ToTaxCurrencyRate"] != System.DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                            ri.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        if (r["Description"] != System.DBNull.Value && r["Description"].ToString().Trim() != "")
                            ri.Description = r["Description"].ToString();
                        if (r["JournalType"] != System.DBNull.Value && r["JournalType"].ToString().Trim() != "")
                            ri.JournalType = r["JournalType"].ToString();
                        if (r[DISPLAYTERMTABLENAME] != System.DBNull.Value && r[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                            ri.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        if (r[SALESAGENTTABLENAME] != System.DBNull.Value && r[SALESAGENTTABLENAME].ToString().Trim() != "")
                            ri.SalesAgent = r[SALESAGENTTABLENAME].ToString();
                        if (r["Note"] != System.DBNull.Value && r["Note"].ToString().Trim() != "")
                            ri.Note = r["Note"].ToString();
                        if (r["RefNo2"] != System.DBNull.Value && r["RefNo2"].ToString().Trim() != "")
                            ri.RefNo2 = r["RefNo2"].ToString();
                        // InclusiveTax is always overwritten, even when the import cell was blank.
                        ri.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        // Existing detail lines are dropped, and the imported ones below fully
                        // replace them.
                        ri.ClearDetails();
                        foreach (DataRow dr in myARDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARInvoiceDTLEntity dtl = ri.NewDetail();
                            if (dr["AccNo"].ToString().Trim().Length == 0) { dtl.AccNo = null; } else { dtl.AccNo = dr["AccNo"].ToString(); }
                            dtl.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(dr["ToAccountRate"]);
                            if (dr["DetailDescription"].ToString().Trim().Length == 0) { dtl.Description = null; } else { dtl.Description = dr["DetailDescription"].ToString(); }
                            if (dr["DeptNo"].ToString().Trim().Length == 0) { dtl.DeptNo = null; } else { dtl.DeptNo = dr["DeptNo"].ToString(); }
                            if (dr["ProjNo"].ToString().Trim().Length == 0) { dtl.ProjNo = null; } else { dtl.ProjNo = dr["ProjNo"].ToString(); }
                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0) { dtl.TaxType = null; } else { dtl.TaxType = dr[TAXTYPETABLENAME].ToString(); }
                            if (dr["TaxExportCountry"].ToString().Trim().Length == 0) { dtl.TaxExportCountry = null; } else { dtl.TaxExportCountry = dr["TaxExportCountry"].ToString(); }
                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0) { dtl.TaxPermitNo = null; } else { dtl.TaxPermitNo = dr["TaxPermitNo"].ToString(); }
                            dtl.Amount = CYDETOR.Data.Convert.ToDecimal(dr["Amount"].ToString());
                            if (dr["TaxableAmt"] != System.DBNull.Value || dr["TaxableAmt"].ToString() != "")
                                dtl.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(dr["TaxableAmt"].ToString());
                            if (dr["Tax"] != System.DBNull.Value || dr["Tax"].ToString() != "")
                                dtl.Tax = CYDETOR.Data.Convert.ToDecimal(dr["Tax"].ToString());
                            if (dr["TaxAdjustment"] != System.DBNull.Value || dr["TaxAdjustment"].ToString() != "")
                                dtl.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dr["TaxAdjustment"].ToString());

                            for (int i = 0; i < myARIVDTLUDFTable.Count; i++)
                            {
                                if (dr["UDF_" + myARIVDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    dtl.UDF[myARIVDTLUDFTable[i].Name] = dr["UDF_" + myARIVDTLUDFTable[i].Name];
                                }
                            }
                        }
                        for (int i = 0; i < myARIVUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myARIVUDFTable[i].Name] != System.DBNull.Value)
                            {
                                ri.UDF[myARIVUDFTable[i].Name] = r["UDF_" + myARIVUDFTable[i].Name];
                            }
                        }
                    }
                    // A new ARInvoiceDB per invoice does the actual save; IsImported marks the
                    // master so ClearRowThatImported removes it.
                    ARInvoiceDB db = new ARInvoiceDB(myDBSetting);
                    db.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                    db.Save(ri);
                    saved = true;
                    r["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // The exception message replaces any earlier StatusDesc text for the row
                    // rather than being appended.
                    r["StatusDesc"] = ex.Message;
                }
                catch (Exception ex1)
                {
                    r["StatusDesc"] = ex1.Message;
                }
            }
            // Saved rows are removed first, then existing invoices are reloaded for every staging
            // DocNo so a second save or revalidation sees the invoices just written as existing.
            this.ClearRowThatImported();
            myImportARInvoiceTable.AcceptChanges();
            List<string> lsDocNo = new List<string>();
            foreach (DataRow r in myImportARInvoiceTable.Rows)
            {
                lsDocNo.Add(r["DocNo"].ToString().Trim());
            }
            this.LoadARInvoiceTable(CYDETOR.Misc.StringHelper.ToList2String(lsDocNo.ToArray()));
            return saved;
        }

        /// <summary>
        /// Removes every saved master and its details so only unsaved rows stay for review and
        /// retry. Select returns an array, so removing rows while looping over it does not disturb
        /// the iteration.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach (DataRow rSuccess in myARMaster.Select("IsImported = True"))
            {
                foreach (DataRow rDetail in myARDetail.Select("DocKey = '" + rSuccess["DocKey"].ToString() + "'"))
                {
                    myARDetail.Rows.Remove(rDetail);
                }
                myARMaster.Rows.Remove(rSuccess);
            }
        }

        /// <summary>
        /// Validates one master row, and when rDetail is given, one of its detail rows, writing
        /// Successed, Status and StatusDesc on the master. Messages are appended to StatusDesc with
        /// a line break each, and canUpdate turns false on the first failed rule. It is public so
        /// edited rows can be checked again.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, bool isFirstRun)
        {
            bool canUpdate = true;
            bool isInsertNewRow = rCurrent["DocNo"].ToString().Trim().Length == 0;
            // An empty DocNo counts as a new invoice, so the checks below report it as empty.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length != 0)
            {
                // A DocNo absent from the loaded existing invoices marks the row as new, which
                // turns on defaulting and the required-field checks below.
                if (ARInvoiceTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                {
                    isInsertNewRow = true;
                }
            }

            // Clears earlier messages so each validation run reports only its own findings.
            if (rCurrent["StatusDesc"] != System.DBNull.Value)
            {
                if (rCurrent["StatusDesc"].ToString().Length != 0)
                    rCurrent["StatusDesc"] = System.DBNull.Value;
            }

            if (isInsertNewRow)
            {
                // For new invoices a known debtor fills currency, display term and sales agent,
                // but only where the row left them blank.
                if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"]))
                {
                    DataRow rDebtor = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                        rCurrent["CurrencyCode"] = rDebtor["CurrencyCode"];

                    if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0)
                        rCurrent[DISPLAYTERMTABLENAME] = rDebtor[DISPLAYTERMTABLENAME];

                    if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                        rCurrent[SALESAGENTTABLENAME] = rDebtor[SALESAGENTTABLENAME];
                }
                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
               
                // A blank journal type on a new invoice takes the default invoice journal type
                // stored in the registry.
                if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                {
                    string id = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.InvoiceJournalTypeID());
                    rCurrent["JournalType"] = id;
                }
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // For a zero rate with a currency code, the local currency gets 1 and any other
                // currency takes its rate from CurrencyTable; a code found in neither adds an
                // error.
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 && rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
                {
                    string currencyCode = rCurrent["CurrencyCode"].ToString();
                    if (currencyCode == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                    else
                    {
                        DataRow rCurrency = CurrencyTable.Rows.Find(currencyCode);
                        if (rCurrency != null)
                        {
                            rCurrent["CurrencyRate"] = rCurrency["CurrencyRate"];
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate) + Environment.NewLine;
                        }
                    }
                }

                // A display term is checked against the lookup table only for new invoices, and
                // only when one is given.
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length != 0 && !DisplayTermTable.Rows.Contains(rCurrent[DISPLAYTERMTABLENAME]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // From here the checks run for new and existing invoices alike; blank codes pass and
            // only codes that are given but absent from their lookup table are rejected.
            if (rCurrent["DebtorCode"].ToString().Trim().Length != 0 && !DebtorTable.Rows.Contains(rCurrent["DebtorCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (rCurrent["JournalType"].ToString().Trim().Length != 0 && !JournalTable.Rows.Contains(rCurrent["JournalType"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist)+ Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Only negative rates are rejected here, so a rate of 0 passes this check.
            if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && rCurrent["CurrencyRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "" && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            // Documents dated on or after this date must carry an account number on lines with a
            // nonzero amount.
            DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

            if (rDetail != null)
            {
                // All detail failures are written onto the master row, since only masters carry
                // status columns.
                if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // The staging column defaults ToAccountRate to 1, so a text without that column
                // passes; 0 or any negative value fails.
                if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0 )
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // With a start date of 1 January, a line on a 5 January document with blank AccNo
                // and Amount 10 fails, while the same line with Amount 0 passes.
                if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate && rDetail["AccNo"].ToString().Trim().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"]) != 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                if (rDetail["ProjNo"].ToString().Trim().Length != 0 && !ProjectTable.Rows.Contains(rDetail["ProjNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                if (rDetail["DeptNo"].ToString().Trim().Length != 0 && !DepartmentTable.Rows.Contains(rDetail["DeptNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length != 0 && !TaxTypeTable.Rows.Contains(rDetail[TAXTYPETABLENAME]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Required fields are enforced only for new invoices; an update can leave them blank
            // and keep the stored values.
            if (isInsertNewRow)
            {
                CheckRequiredColumn("DebtorCode", rCurrent, ref canUpdate);
                CheckRequiredColumn("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumn("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumn("JournalType", rCurrent, ref canUpdate);
                if (rDetail != null)
                {
                    // AccNo is required only when the document date is on or after the actual data
                    // start date, matching the account check above.
                    if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate)
                    {
                        CheckRequiredDetailColumn("AccNo", rCurrent, rDetail, ref canUpdate);
                    }
                    CheckRequiredDetailColumn("Amount", rCurrent, rDetail, ref canUpdate);
                }
            }
            // Each limit is checked only when the text had that header; the column is read by the
            // header name, which resolves to the master column by the case-insensitive lookup.
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colDebtorCodeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref canUpdate);
            CheckStringLength(colSalesAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, myARMaster.Columns["Description"].MaxLength, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colRefNo2Index, rCurrent, 20, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);
            
            if (rDetail != null)
            {
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, myARDetail.Columns["DetailDescription"].MaxLength, ref canUpdate);
                // The project number limit comes from the code size configured for the database
                // rather than a fixed number.
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CYDETOR.TelroNex.Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colTaxExportCountryIndex, rCurrent, rDetail, 50, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
            }

            // Unless DuplicateDocNoAction is exactly "Update", an existing DocNo makes the row an
            // error; otherwise Status is set to New here and finalized at the end.
            if (this.duplicateDocNoAction != "Update")
            {
                DataRow[] drDocNo = ARInvoiceTable.Select("DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");
                rCurrent.BeginEdit();
                if (drDocNo.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New); ;
                }
                rCurrent.EndEdit();
            }

            if (canUpdate)
            {
                // Looks for other master rows in this batch with the same DocNo, leaving out the
                // "<<NEW>>" placeholder because each placeholder gets its own number at save.
                DataRow[] drDocNo = myARMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (drDocNo.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                }

                rCurrent.EndEdit();
            }

            // Text UDFs are checked for length against their configured size before the required
            // check; other UDF types are checked only for being required and null.
            for (int i = 0; i < myARIVUDFTable.Count; i++)
            {
                UDF.Field f = myARIVUDFTable[i];
                if (f.Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + f.Name].ToString().Length > f.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, f.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (f.Properties.Required && rCurrent["UDF_" + f.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, f.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else if (f.Properties.Required && rCurrent["UDF_" + f.Name] == System.DBNull.Value)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, f.Name) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            // Detail UDF values are read from the detail row under UDF_ names, while the messages
            // go onto the master.
            if (rDetail != null)
            {
                for (int i = 0; i < myARIVDTLUDFTable.Count; i++)
                {
                    UDF.Field f = myARIVDTLUDFTable[i];
                    if (f.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + f.Name].ToString().Length > f.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, f.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else if (f.Properties.Required && rDetail["UDF_" + f.Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, f.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else if (f.Properties.Required && rDetail["UDF_" + f.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, f.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // The final status follows canUpdate alone: a passing row becomes New or Update by
            // isInsertNewRow, and a failing one becomes Error whatever Status was set above.
            if (canUpdate)
            {
                if (isInsertNewRow)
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
        /// Reapplies debtor values to a new invoice, meaning a non-empty DocNo not found among
        /// existing invoices; unlike UpdateDataSet, an empty DocNo does not count as new here. Both
        /// operands of the single &amp; are evaluated.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            bool isInsertNewRow = false;
            if (rCurrent["DocNo"].ToString().Trim().Length != 0)
            {
                if (ARInvoiceTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                {
                    isInsertNewRow = true;
                }
            }

            if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) & isInsertNewRow)
            {
                DataRow rDebtor = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                // Only fields that already hold a value are replaced from the debtor row; when the
                // debtor's currency is the local one, the rate becomes 1.
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                { 
                    rCurrent["CurrencyCode"] = rDebtor["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                }

                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0)
                {
                    rCurrent[DISPLAYTERMTABLENAME] = rDebtor[DISPLAYTERMTABLENAME];
                }

                if (rCurrent[SALESAGENTTABLENAME].ToString().Length != 0)
                {
                    rCurrent[SALESAGENTTABLENAME] = rDebtor[SALESAGENTTABLENAME];
                }
            }
        }

        /// <summary>
        /// Returns without checking when the header is absent (index -1). With a limit of 20, a
        /// DOCNO value of 25 characters sets canUpdate false and adds a message naming the column
        /// and the limit.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)  { return; }

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 &&
                rCurrent[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit,
                    myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Reads the value from the detail row but records the failure on the master; the message
        /// names only the column, not the limit.
        /// </summary>
        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)  { return; }

            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 &&
                rDetail[myTextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Does nothing when the column is missing from the table; a value of only spaces counts as
        /// empty.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName)) { return; }

            if (rCurrent[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty,columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Same rule as CheckRequiredColumn, applied to a detail row with the message recorded on
        /// the master.
        /// </summary>
        private void CheckRequiredDetailColumn(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (!rDetail.Table.Columns.Contains(columnName)) { return; }

            if (rDetail[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// True when a staging row has no header values of its own, so SplitTable treats it as
        /// another detail line of the invoice above. A DocDate equal to today's date is treated the
        /// same as no date.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == System.DBNull.Value &&
                        rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Master columns come from the existing invoice schema with every column made nullable,
        /// plus status columns; DocDate and TaxDate are removed and re-added as DateTime, which
        /// moves them to the end of the column order.
        /// </summary>
        private void SplitTable()
        {
            myARMaster = ARInvoiceTable.Clone();
            myARMaster = RemoveDBNullConstrains(myARMaster);

            myARMaster.Columns.Add(AddColumn("RowNo", typeof(int), true));
            myARMaster.Columns.Add(AddColumn("Successed", typeof(bool), true));
            myARMaster.Columns.Add(AddColumn("Status", typeof(string), true));
            myARMaster.Columns.Add(AddColumn("StatusDesc", typeof(string), true));
            myARMaster.Columns.Add(AddColumn("IsImported", typeof(bool), true));
            myARMaster.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true));
            myARMaster.Columns.Remove("DocDate");
            myARMaster.Columns.Add(AddColumn("DocDate", typeof(DateTime), true));
            myARMaster.Columns.Remove("TaxDate");
            myARMaster.Columns.Add(AddColumn("TaxDate", typeof(DateTime), true));

            myARDetail = ARInvoiceDetailTable.Clone();
            myARDetail = this.RemoveDBNullConstrains(myARDetail);

            // key is the DocKey of the current invoice and dtlKey is one counter shared by DocKeys
            // and detail keys; the last* values hold the previous row's header fields.
            int key = 0;
            string lastDocNo = "";
            DateTime lastDocDate = DateTime.Now;
            DateTime lastTaxDate = DateTime.Now;
            string lastDebtorCode = "";
            string lastJournalType = "";
            string lastDisplayTerm = "";
            string lastSalesAgent = "";
            string lastDescription = "";
            string lastNote = "";
            decimal lastCurrencyRate = 0;
            decimal lastToTaxCurrencyRate = 0;
            string lastCurrencyCode = "";
            string lastInclusiveTax = "";

            int dtlKey = 0;
            foreach (DataRow rCurrent in myImportARInvoiceTable.Rows)
            {
                // A blank header row continues the previous invoice. While lastDocNo is still
                // empty, as on the first row, it falls through to the comparison below instead.
                if (CheckBlank(rCurrent) && lastDocNo.Length > 0)
                {
                    rCurrent["DocKey"] = key;
                }
                else
                {
                    // Any header field that differs from the row before starts a new invoice, so
                    // grouping depends on row order: two runs with the same DocNo separated by
                    // another invoice become two masters.
                    if (rCurrent["DocNo"].ToString() != lastDocNo ||
                        CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) != lastDocDate ||
                        CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]) != lastTaxDate ||
                        rCurrent["DebtorCode"].ToString() != lastDebtorCode ||
                        CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"])!= lastCurrencyRate ||
                        rCurrent["JournalType"].ToString() != lastJournalType ||
                        rCurrent[DISPLAYTERMTABLENAME].ToString() != lastDisplayTerm ||
                        rCurrent[SALESAGENTTABLENAME].ToString() != lastSalesAgent ||
                        rCurrent["Description"].ToString() != lastDescription ||
                        rCurrent["Note"].ToString() != lastNote ||
                        rCurrent["CurrencyCode"].ToString() != lastCurrencyCode ||
                        rCurrent["InclusiveTax"].ToString() != lastInclusiveTax ||
                        CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"])!= lastToTaxCurrencyRate)
                    {
                        // Trace: the first invoice gets key 0 and its detail key 1; a following
                        // row of the same invoice gets detail key 2; the next invoice gets key 3
                        // and detail key 4.
                        key = dtlKey++;
                        rCurrent["DocKey"] = key;

                        lastDocNo = rCurrent["DocNo"].ToString();
                        lastDocDate = CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]);
                        lastTaxDate = CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]);
                        lastDebtorCode = rCurrent["DebtorCode"].ToString();
                        lastCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]);
                        lastToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                        lastJournalType = rCurrent["JournalType"].ToString();
                        lastDisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString();
                        lastSalesAgent = rCurrent[SALESAGENTTABLENAME].ToString();
                        lastDescription = rCurrent["Description"].ToString();
                        lastNote = rCurrent["Note"].ToString();
                        lastCurrencyCode = rCurrent["CurrencyCode"].ToString();
                        lastInclusiveTax = rCurrent["InclusiveTax"].ToString();

                        // InsertIntoMasterTable may still add nothing when the row has no header
                        // values at all.
                        this.InsertIntoMasterTable(rCurrent);
                    }
                    else
                    {
                        rCurrent["DocKey"] = key;
                    }
                }
                // Every staging row tries to add a detail row and consumes a counter value even
                // when InsertIntoDetailTable skips it as empty.
                this.InsertIntoDetailTable(rCurrent, dtlKey++);
            }
        }

        /// <summary>
        /// Changes the columns of the given table in place and returns the same instance; null
        /// gives null.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            if (inputTable == null) { return null; }
            foreach (DataColumn col in inputTable.Columns)
            {
                col.AllowDBNull = true;
            }
            return inputTable;
        }

        /// <summary>
        /// Applies its own blank test, which also checks RefNo2 but not CurrencyRate, and adds
        /// nothing for a blank row. Text fields longer than the column MaxLength are cut: with
        /// MaxLength 20, a 25-character DocNo keeps its first 20 characters.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if ( rCurrent["TaxDate"] == System.DBNull.Value &&
                        rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["RefNo2"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            DataRow ri = myARMaster.NewRow();
            ri["DocKey"] = rCurrent["DocKey"];
            if (rCurrent["DocNo"].ToString().Trim().Length > myARMaster.Columns["DocNo"].MaxLength)
                ri["DocNo"] = rCurrent["DocNo"].ToString().Substring(0, myARMaster.Columns["DocNo"].MaxLength);
            else
                ri["DocNo"] = rCurrent["DocNo"];
            ri["DocDate"] = rCurrent["DocDate"];
            ri["TaxDate"] = rCurrent["TaxDate"];
            if (rCurrent["DebtorCode"].ToString().Trim().Length > myARMaster.Columns["DebtorCode"].MaxLength)
                ri["DebtorCode"] = rCurrent["DebtorCode"].ToString().Substring(0, myARMaster.Columns["DebtorCode"].MaxLength); 
            else
                ri["DebtorCode"] = rCurrent["DebtorCode"]; 
            if (rCurrent["CurrencyCode"].ToString().Trim().Length > myARMaster.Columns["CurrencyCode"].MaxLength)
                ri["CurrencyCode"] = rCurrent["CurrencyCode"].ToString().Substring(0, myARMaster.Columns["CurrencyCode"].MaxLength);
            else
                ri["CurrencyCode"] = rCurrent["CurrencyCode"];
            ri["CurrencyRate"] = rCurrent["CurrencyRate"];
            ri["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            if (rCurrent["JournalType"].ToString().Trim().Length > myARMaster.Columns["JournalType"].MaxLength)
                ri["JournalType"] = rCurrent["JournalType"].ToString().Substring(0, myARMaster.Columns["JournalType"].MaxLength);
            else
                ri["JournalType"] = rCurrent["JournalType"];
            if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length > myARMaster.Columns[DISPLAYTERMTABLENAME].MaxLength)
                ri[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME].ToString().Substring(0, myARMaster.Columns[DISPLAYTERMTABLENAME].MaxLength);
            else
                ri[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME];
            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length > myARMaster.Columns[SALESAGENTTABLENAME].MaxLength)
                ri[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME].ToString().Substring(0, myARMaster.Columns[SALESAGENTTABLENAME].MaxLength);
            else
                ri[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME];
            if (rCurrent["Description"].ToString().Trim().Length > myARMaster.Columns["Description"].MaxLength)
                ri["Description"] = rCurrent["Description"].ToString().Substring(0, myARMaster.Columns["Description"].MaxLength);
            else
                ri["Description"] = rCurrent["Description"];
            ri["RefNo2"] = rCurrent["RefNo2"];
            ri["Note"] = rCurrent["Note"];
            if (rCurrent["InclusiveTax"].ToString().Trim().Length > myARMaster.Columns["InclusiveTax"].MaxLength)
                ri["InclusiveTax"] = rCurrent["InclusiveTax"].ToString().Substring(0, myARMaster.Columns["InclusiveTax"].MaxLength);
            else
                ri["InclusiveTax"] = rCurrent["InclusiveTax"];

            if (rCurrent["Cancelled"].ToString().Trim().Length > myARMaster.Columns["Cancelled"].MaxLength)
                ri["Cancelled"] = rCurrent["Cancelled"].ToString().Substring(0, myARMaster.Columns["Cancelled"].MaxLength);
            else
                ri["Cancelled"] = rCurrent["Cancelled"];
            // Audit fields are set to the current time and the logged-in user, since these rows do
            // not come from the database.
            ri["LastModified"] = System.DateTime.Now;
            ri["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            ri["CreatedTimeStamp"] = System.DateTime.Now;
            ri["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            ri["RowNo"] = rCurrent["RowNo"];
            // Bool UDFs are stored as text through BooleanToText, rich-text UDFs are wrapped as
            // RTF, and other types are copied as they are; null values are left unset.
            for (int i = 0; i < myARIVUDFTable.Count; i++)
            {
                if (rCurrent["UDF_" + myARIVUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myARIVUDFTable[i].Type == UDFType.Bool)
                        ri["UDF_" + myARIVUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_" + myARIVUDFTable[i].Name]));
                    else if (myARIVUDFTable[i].Type == UDFType.RichText)
                        ri["UDF_" + myARIVUDFTable[i].Name] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_" + myARIVUDFTable[i].Name].ToString().TrimEnd());
                    else
                        ri["UDF_" + myARIVUDFTable[i].Name] = rCurrent["UDF_" + myARIVUDFTable[i].Name];
                }
            }
            // DueDate is derived from the display term and the document date through
            // CreditTerm.GetDueDate.
            CYDETOR.TelroNex.Document.CreditTerm term = null;
            term = new CYDETOR.TelroNex.Document.CreditTerm(ri[DISPLAYTERMTABLENAME].ToString());
            ri["DueDate"] = term.GetDueDate(CYDETOR.Data.Convert.ToDateTime(ri["DocDate"]));
            
            // Validated before the row joins myARMaster, so the batch duplicate search in
            // UpdateDataSet does not find the row itself.
            UpdateDataSet(ri, null, false);
            myARMaster.Rows.Add(ri);
        }

        /// <summary>
        /// Skips a staging row with no detail values; ToAccountRate is not part of that test
        /// because it defaults to 1. Text values are truncated to the detail column MaxLength like
        /// the master fields.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0 &&
                rCurrent["DetailDescription"].ToString().Length == 0 &&
                rCurrent["ProjNo"].ToString().Length == 0 && 
                rCurrent["DeptNo"].ToString().Length == 0 && 
                
                rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                rCurrent["TaxExportCountry"].ToString().Length == 0 && 
                CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["Tax"]) == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"]) == 0 &&
                rCurrent["TaxPermitNo"].ToString().Length == 0)
            {
                return;
            }

            DataRow ri = myARDetail.NewRow();
            ri["Dtlkey"] = dtlkey;
            ri["DocKey"] = rCurrent["Dockey"];
            if (rCurrent["AccNo"].ToString().Trim().Length > myARDetail.Columns["AccNo"].MaxLength)
                ri["AccNo"] = rCurrent["AccNo"].ToString().Substring(0, myARDetail.Columns["AccNo"].MaxLength);
            else
                ri["AccNo"] = rCurrent["AccNo"];
            ri["ToAccountRate"] = rCurrent["ToAccountRate"];
            if (rCurrent["DetailDescription"].ToString().Trim().Length > myARDetail.Columns["DetailDescription"].MaxLength)
                ri["DetailDescription"] = rCurrent["DetailDescription"].ToString().Substring(0, myARDetail.Columns["DetailDescription"].MaxLength);
            else
                ri["DetailDescription"] = rCurrent["DetailDescription"];
            if (rCurrent["ProjNo"].ToString().Trim().Length > myARDetail.Columns["ProjNo"].MaxLength)
                ri["ProjNo"] = rCurrent["ProjNo"].ToString().Substring(0, myARDetail.Columns["ProjNo"].MaxLength);
            else
                ri["ProjNo"] = rCurrent["ProjNo"];
            if (rCurrent["DeptNo"].ToString().Trim().Length > myARDetail.Columns["DeptNo"].MaxLength)
                ri["DeptNo"] = rCurrent["DeptNo"].ToString().Substring(0, myARDetail.Columns["DeptNo"].MaxLength);
            else
                ri["DeptNo"] = rCurrent["DeptNo"];
            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length > myARDetail.Columns[TAXTYPETABLENAME].MaxLength)
                ri[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME].ToString().Substring(0, myARDetail.Columns[TAXTYPETABLENAME].MaxLength);
            else
                ri[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            if (rCurrent["TaxExportCountry"].ToString().Trim().Length > myARDetail.Columns["TaxExportCountry"].MaxLength)
                ri["TaxExportCountry"] = rCurrent["TaxExportCountry"].ToString().Substring(0, myARDetail.Columns["TaxExportCountry"].MaxLength);
            else
                ri["TaxExportCountry"] = rCurrent["TaxExportCountry"];
            if (rCurrent["TaxPermitNo"].ToString().Trim().Length > myARDetail.Columns["TaxPermitNo"].MaxLength)
                ri["TaxPermitNo"] = rCurrent["TaxPermitNo"].ToString().Substring(0, myARDetail.Columns["TaxPermitNo"].MaxLength);
            else
                ri["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            ri["TaxableAmt"] = rCurrent["TaxableAmt"];
            ri["Tax"] = rCurrent["Tax"];
            ri["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            ri["Amount"] = rCurrent["Amount"];
            for (int i = 0; i < myARIVDTLUDFTable.Count; i++)
            {
                // Values come from the staging UDF_DETAIL_ columns and go into detail columns
                // named UDF_ plus the field name, the names SaveDataSet and UpdateDataSet read.
                if (rCurrent["UDF_DETAIL_" + myARIVDTLUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myARIVDTLUDFTable[i].Type == UDFType.Bool)
                        ri["UDF_" + myARIVDTLUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myARIVDTLUDFTable[i].Name]));
                    else if (myARIVDTLUDFTable[i].Type == UDFType.RichText)
                        ri["UDF_" + myARIVDTLUDFTable[i].Name] = CYDETOR.Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_DETAIL_" + myARIVDTLUDFTable[i].Name].ToString().TrimEnd());
                    else
                        ri["UDF_" + myARIVDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myARIVDTLUDFTable[i].Name];
                }
            }
            myARDetail.Rows.Add(ri);
        }

        
        /// <summary>
        /// Array.IndexOf matches exactly, which works because the header names were upper-cased on
        /// import; DisplayTerm and TaxType use their constants upper-cased.
        /// </summary>
        private void TextColumnIndex()
        {
            colDocNoIndex = Array.IndexOf(this.myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf(this.myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(this.myTextCols, "TAXDATE");
            colDebtorCodeIndex = Array.IndexOf(this.myTextCols, "DEBTORCODE");
            colJournalTypeIndex = Array.IndexOf(this.myTextCols, "JOURNALTYPE");
            colDisplayTermIndex = Array.IndexOf(this.myTextCols, DISPLAYTERMTABLENAME.ToUpperInvariant());
            colSalesAgentIndex = Array.IndexOf(this.myTextCols, "SALESAGENT");
            colDescriptionIndex = Array.IndexOf(this.myTextCols, "DESCRIPTION");
            colCurrencyRateIndex = Array.IndexOf(this.myTextCols, "CURRENCYRATE");
            colToTaxCurrencyRateIndex = Array.IndexOf(this.myTextCols, "TOTAXCURRENCYRATE");
            colCurrencyCodeIndex = Array.IndexOf(this.myTextCols, "CURRENCYCODE");
            colNoteIndex = Array.IndexOf(this.myTextCols, "NOTE");

            colDocKeyIndex = Array.IndexOf(this.myTextCols, "DOCKEY");
            colRefNo2Index = Array.IndexOf(this.myTextCols, "REFNO2");
            colInclusiveTaxIndex = Array.IndexOf(this.myTextCols, "INCLUSIVETAX");
            colDueDateIndex = Array.IndexOf(this.myTextCols, "DUEDATE");
            colCancelledIndex = Array.IndexOf(this.myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(this.myTextCols, "STATUS");

            colAccNoIndex = Array.IndexOf(this.myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(this.myTextCols, "TOACCOUNTRATE");
            colDetailDescriptionIndex = Array.IndexOf(this.myTextCols, "DETAILDESCRIPTION");
            colProjNoIndex = Array.IndexOf(this.myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(this.myTextCols, "DEPTNO");
            colTaxTypeIndex = Array.IndexOf(this.myTextCols, TAXTYPETABLENAME.ToUpperInvariant());
            colTaxExportCountryIndex = Array.IndexOf(this.myTextCols, "TAXEXPORTCOUNTRY");
            colTaxPermitNoIndex = Array.IndexOf(this.myTextCols, "TAXPERMITNO");
            colTaxableAmtIndex = Array.IndexOf(this.myTextCols, "TAXABLEAMT");
            colTaxIndex = Array.IndexOf(this.myTextCols, "TAX");
            colTaxAdjustmentIndex = Array.IndexOf(this.myTextCols, "TAXADJUSTMENT");
            colAmountIndex = Array.IndexOf(this.myTextCols, "AMOUNT");
        }
        /// <summary>
        /// Every column allows null. Cancelled defaults to 'F' and ToAccountRate to 1, so absent
        /// columns still give those values; DocKey is a string here and receives the int keys
        /// assigned by SplitTable.
        /// </summary>
        private void CreateARInvoiceTable()
        {
            myImportARInvoiceTable = new DataTable();
            myImportARInvoiceTable.Columns.AddRange(
                new DataColumn[]
                {
                    AddColumn("DocNo", typeof(string), true),
                    AddColumn("DocDate", typeof(DateTime), true),
                    AddColumn("TaxDate", typeof(DateTime), true),
                    AddColumn("DebtorCode", typeof(string), true),
                    AddColumn("JournalType", typeof(string), true),
                    AddColumn(DISPLAYTERMTABLENAME, typeof(string), true), 
                    AddColumn(SALESAGENTTABLENAME, typeof(string), true),
                    AddColumn("Description", typeof(string), true), 
                    AddColumn("CurrencyRate", typeof(decimal), true),
                    AddColumn("ToTaxCurrencyRate", typeof(decimal), true),
                    AddColumn("CurrencyCode", typeof(string), true),
                    AddColumn("Note", typeof(string), true),
                    AddColumn("DocKey", typeof(string), true),
                    AddColumn("RefNo2", typeof(string), true),
                    AddColumn("InclusiveTax", typeof(string), true),
                    AddColumn("DueDate", typeof(DateTime), true),
                    AddColumn("Cancelled", typeof(string), true, 'F'),
                    AddColumn("AccNo", typeof(string), true),
                    AddColumn("ToAccountRate", typeof(decimal), true, 1),
                    AddColumn("DetailDescription", typeof(string), true),
                    AddColumn("ProjNo", typeof(string), true),
                    AddColumn("DeptNo", typeof(string), true),
                    AddColumn(TAXTYPETABLENAME, typeof(string), true),
                    AddColumn("TaxExportCountry", typeof(string), true),
                    AddColumn("TaxPermitNo", typeof(string), true),
                    AddColumn("TaxableAmt", typeof(decimal), true),
                    AddColumn("Tax", typeof(decimal), true),
                    AddColumn("TaxAdjustment", typeof(decimal), true),
                    AddColumn("Amount", typeof(decimal), true),
                    AddColumn("RowNo", typeof(int), true),
                    AddColumn("Successed", typeof(bool), true),
                    AddColumn("Status", typeof(string), true),
                    AddColumn("StatusDesc", typeof(string), true)
                }
            );
            
            // UDF types map to Bool as bool, Date as DateTime, Decimal as decimal, Integer as int,
            // and any other type as string; each column also carries the field's default value and
            // its type name.
            for (int i = 0; i < myARIVUDFTable.Count; i++)
            {
                Type t;
                if (myARIVUDFTable[i].Type == UDFType.Bool)
                    t = typeof(bool);
                else if (myARIVUDFTable[i].Type == UDFType.Date)
                    t = typeof(DateTime);
                else if (myARIVUDFTable[i].Type == UDFType.Decimal)
                    t = typeof(decimal);
                else if (myARIVUDFTable[i].Type == UDFType.Integer)
                    t = typeof(int);
                else
                    t = typeof(string);

                myImportARInvoiceTable.Columns.Add(AddColumn("UDF_" + myARIVUDFTable[i].Name, t, true, myARIVUDFTable[i].Properties.DefaultValue, myARIVUDFTable[i].Type.ToString()));
            }
            for (int i = 0; i < myARIVDTLUDFTable.Count; i++)
            {
                Type t;
                if (myARIVDTLUDFTable[i].Type == UDFType.Bool)
                    t = typeof(bool);
                else if (myARIVDTLUDFTable[i].Type == UDFType.Date)
                    t = typeof(DateTime);
                else if (myARIVDTLUDFTable[i].Type == UDFType.Decimal)
                    t = typeof(decimal);
                else if (myARIVDTLUDFTable[i].Type == UDFType.Integer)
                    t = typeof(int);
                else
                    t = typeof(string);
                myImportARInvoiceTable.Columns.Add(AddColumn("UDF_DETAIL_" + myARIVDTLUDFTable[i].Name, t, true, myARIVDTLUDFTable[i].Properties.DefaultValue, myARIVDTLUDFTable[i].Type.ToString()));
            }
        }
        /// <summary>
        /// The overloads leave the default value unset and add no UDFType property.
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
        /// The UDFType extended property is added only for a non-empty udfType, which is what the
        /// rich-text check in ImportFromTabDelimitedText reads.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn ci = new DataColumn();
            ci.DataType = columnType;
            ci.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                ci.DefaultValue = defaultValue;
            ci.Caption = columnName;
            ci.ColumnName = columnName;
            if (udfType.Length > 0)
            {
                ci.ExtendedProperties.Add("UDFType", udfType);
            }
            return ci;
        }
        

        /// <summary>
        /// Hooks for derived types: the base LoadARInvoiceTable loads nothing and returns -1, and
        /// the base LoadFKTable does nothing.
        /// </summary>
        protected virtual int LoadARInvoiceTable(string docNo) { return -1; }
        protected virtual void LoadFKTable() { }

        /// <summary>
        /// Backing field for Error; null until the first import sets it to an empty string.
        /// </summary>
        private string myError;
    }
}
