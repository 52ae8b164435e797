/*
 * Reads tab-delimited text whose first row is a header and turns it into accounts-receivable
 * credit notes, each with detail lines and knock-off lines. Create builds a flat typed table from
 * fixed columns plus the master and detail UDF columns. ImportFromTabDelimitedText fills that
 * table, lets the overridable loaders fetch existing notes and lookup data, then splits the rows
 * into master, detail and knock-off tables and validates each note. SaveDataSet then writes every
 * note not marked Error through ARCNDataAccess, drops the imported rows and reloads the existing
 * notes. The calls share the upper-cased header array, its column positions, the two loaded
 * DataSets and the split tables. Problems are recorded as text in the StatusDesc and Status
 * columns rather than thrown.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARCN
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.ARCN;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.RegistryID.DefaultJournalType;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// One instance carries one import from parse to save. Create, ImportFromTabDelimitedText and
    /// the loaders fill the fields below, and SaveDataSet reads them, so these calls must run on
    /// the same object and in that order.
    /// </summary>
    public class ImportARCN
    {
        /// <summary>
        /// These are the table names the loaded DataSets hold. The table properties near the end of
        /// the class look the tables up by the same literal strings, so a rename has to change both
        /// places.
        /// </summary>
        protected const string ARCREDITNOTETABLENAME = "ARCN";
        protected const string ARCREDITNOTEDETAILTABLENAME = "ARCNDetail";
        protected const string ARPAYMENTKNOCKOFFTABLENAME = "ARPaymentKnockOff";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string JOURNALTYPEARCNTABLENAME = "JournalTypeARCN";
        protected const string JOURNALTYPEJOURNALENTRYTABLENAME = "JournalTypeJournalEntry";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string CNTYPETABLENAME = "CNType";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";
        protected const string ARINVOICETABLENAME = "ARInvoice";
        protected const string ARDEBITNOTETABLENAME = "ARDebitNote";
        /// <summary>
        /// Create sets this. It is then used for general settings, the registry, the fiscal year,
        /// the login user, document numbering and the data access object.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// This is the flat parse target, with one row per data line of the text and the columns
        /// built by CreateARCNTable. Each parse clears it first. Its UDF detail columns carry the
        /// "UDF_DETAIL_" prefix, which the detail table does not use.
        /// </summary>
        private DataTable myImportARCNTable;
        /// <summary>
        /// SplitTable rebuilds this table on every import. It holds one row per credit note, using
        /// the ARCNTable schema plus RowNo, Successed, Status, StatusDesc, IsImported and
        /// TotalAmount. ClearRowThatImported removes rows once they are saved.
        /// </summary>
        private DataTable myARCNMaster;
        private DataTable myARCNDetail;
        private DataTable myARPaymentKnockOff;
        /// <summary>
        /// This holds the credit notes that already exist, fetched by LoadARCNTable. UpdateDataSet
        /// and SaveDataSet look in its "ARCN" table by DocNo to tell a new note from an update.
        /// </summary>
        protected DataSet myDBARCNDataSet;
        /// <summary>
        /// This holds the lookup tables (debtor, journal types, project, department, note type, tax
        /// type, account, currency, invoice, debit note). The code uses Rows.Find and Rows.Contains
        /// on them, which ADO.NET only allows on tables that have a primary key.
        /// </summary>
        protected DataSet myFKDataSet;
        protected DataSet myImportARCNDataSet;
        /// <summary>
        /// These are the header cells of the text, upper-cased and trimmed, in file order. Position
        /// k names column k of every data row. The length checks use these names to reach the
        /// matching column in the master, detail or knock-off table.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// This is compared only with the exact string "Update". Any other value, null included,
        /// makes an existing DocNo an error instead of an update.
        /// </summary>
        private string duplicateDocNoAction;
        private UDFTable myARCNUDFTable;
        private UDFTable myARCNDTLUDFTable;
        /// <summary>
        /// SaveDataSet copies this onto the ARCNDataAccess instance before any note is saved.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity = false;
        /// <summary>
        /// These are the positions of the known headers in myTextCols, or -1 when the text lacks
        /// that header. They stay 0 until TextColumnIndex runs during the first import.
        /// </summary>
        private int colDocNoIndex;
        private int colDocDateIndex;
        private int colTaxDateIndex;
        private int colDebtorCodeIndex;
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
        private int colOurInvoiceNoIndex;
        private int colReasonIndex;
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
        private int colKnockOffDocTypeIndex;
        private int colKnockOffDocNoIndex;
        private int colKnockOffAmtIndex;
        /// <summary>
        /// Each DOCDATE and TAXDATE cell is parsed with this value cast to
        /// DateTimeUtils.DateFormat, so it must hold a valid member of that enum before the import
        /// runs.
        /// </summary>
        public int DateTimeOption;
        /// <summary>
        /// This gathers header-name errors and per-cell conversion errors, one per line.
        /// ImportFromTabDelimitedText resets it, and it is only ever appended to after that.
        /// </summary>
        private string myError;

        /// <summary>
        /// Instances come from Create, which also sets up the setting, the UDF tables and the flat
        /// table. An object built this way alone has none of them.
        /// </summary>
        internal ImportARCN()
        {
        }

        /// <summary>
        /// Returns false when the text has no rows, when no header is DOCNO, or when no data rows
        /// remain after splitting. It still returns true when Error has collected messages, so a
        /// caller has to check Error separately. A header that matches no column is reported, and
        /// its cells are ignored.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            this.myError = "";
            // Row 0 of the result is treated as the header row and never imported.
            DataTable table = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (table.Rows.Count == 0)
            {
                return false;
            }
            this.myTextCols = new string[table.Columns.Count];
            for (int i = 0; i < table.Columns.Count; i++)
            {
                // A header such as " DocNo " becomes "DOCNO". The later checks against "DOCNO",
                // "DOCDATE" and "TAXDATE" rely on this upper-casing.
                this.myTextCols[i] = table.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }
            // Rows from an earlier call are dropped, so one instance can import several times.
            this.myImportARCNTable.Clear();
            bool hasDocNoColumn = false;
            foreach (string headerName in this.myTextCols)
            {
                if (headerName == "DOCNO")
                {
                    hasDocNoColumn = true;
                }
                // DataColumnCollection lookups ignore case, so "DOCNO" matches the DocNo column.
                // An unknown header only adds an Error line. Its cells are skipped below because
                // IndexOf returns -1.
                if (!this.myImportARCNTable.Columns.Contains(headerName))
                {
                    this.myError = this.myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, new object[] { headerName }) + Environment.NewLine;
                }
            }
            // Without a DOCNO column, nothing can be grouped or matched against existing notes, so
            // the import stops before any row is copied.
            if (!hasDocNoColumn)
            {
                return false;
            }
            // Data starts at j = 1. The same j is stored in RowNo, so the first line under the
            // header is RowNo 1.
            for (int j = 1; j < table.Rows.Count; j++)
            {
                DataRow row = table.Rows[j];
                DataRow importRow = this.myImportARCNTable.NewRow();
                importRow.BeginEdit();
                for (int k = 0; k < this.myTextCols.Length; k++)
                {
                    string columnName = this.myTextCols[k];
                    int ordinal = this.myImportARCNTable.Columns.IndexOf(columnName);
                    if (ordinal >= 0)
                    {
                        // A non-blank value that fails to parse or convert adds a line to Error naming the
                        // column and row, and the cell keeps its default or DBNull. The missing
                        // value then shows up through later checks such as "column empty".
                        try
                        {
                            // DOCDATE is parsed even when its cell is blank, while TAXDATE is
                            // parsed only when it has text. A blank DOCDATE that fails to parse
                            // stays DBNull without an Error line, because the catch only reports
                            // non-blank cells.
                            if ((columnName == "DOCDATE") || ((columnName == "TAXDATE") && (row[k].ToString().Length > 0)))
                            {
                                DateTimeUtils.DateFormat option = (DateTimeUtils.DateFormat) this.DateTimeOption;
                                importRow[columnName] = DateTimeUtils.ParseDate(row[k].ToString(), option);
                                this.DateTimeOption = (int) option;
                            }
                            else if (!columnName.StartsWith("UDF_") || (importRow.Table.Columns[ordinal].ExtendedProperties["UDFType"].ToString() != UDFType.RTF.ToString()))
                            {
                                // The string is assigned to a typed column, and DataRow converts
                                // it. "12.50" goes into the decimal Amount column, while "abc"
                                // throws and is caught below. TrimEnd with an empty array strips
                                // trailing white space only.
                                importRow[columnName] = row[k].ToString().TrimEnd(new char[0]);
                            }
                            else
                            {
                                // A UDF column whose UDFType extended property is RTF gets its
                                // text wrapped as rich text with the RichTextFont and RichTextSize
                                // settings. Both must be set before the import.
                                importRow[ordinal] = Rtf.ToRichText(this.RichTextFont, this.RichTextSize, row[k].ToString().TrimEnd(new char[0]));
                            }
                        }
                        catch (Exception exception)
                        {
                            if (row[k].ToString().Trim().Length > 0)
                                this.myError = this.myError + string.Format("{0} ({1}): {2}", columnName, j, exception.Message) + Environment.NewLine;
                        }
                    }
                }
                // RowNo is written after the cell loop, so it is present even when every cell
                // failed.
                importRow["RowNo"] = j;
                importRow.EndEdit();
                this.myImportARCNTable.Rows.Add(importRow);
            }
            // These lists collect every DocNo, plus the knock-off document numbers split by type:
            // RI goes to invoiceNos and RD goes to debitNoteNos. The loaders use them to fetch only the
            // related database rows.
            List<string> docNos = new List<string>();
            List<string> debitNoteNos = new List<string>();
            List<string> invoiceNos = new List<string>();
            foreach (DataRow importRow in this.myImportARCNTable.Rows)
            {
                docNos.Add(importRow["DocNo"].ToString().Trim());
                // The comparison is exact and case-sensitive. "ri" or " RI" adds no number to
                // either list, and UpdateDataSetOnKnockOff later rejects it as an unknown type.
                if (importRow["KnockOffDocType"].ToString().Equals("RI"))
                {
                    invoiceNos.Add(importRow["KnockOffDocNo"].ToString().Trim());
                }
                else if (importRow["KnockOffDocType"].ToString().Equals("RD"))
                {
                    debitNoteNos.Add(importRow["KnockOffDocNo"].ToString().Trim());
                }
            }
            // The loaders must run before InsertIntoDataSet. Validation and grouping read
            // ARCNTable, ARCNDetailTable and the lookup tables they fill.
            this.LoadARCNTable(StringHelper.ToList2String(docNos.ToArray()));
            this.LoadFKTable(StringHelper.ToList2String(invoiceNos.ToArray()), StringHelper.ToList2String(debitNoteNos.ToArray()));
            this.InsertIntoDataSet();
            this.myImportARCNTable.AcceptChanges();
            // The count is taken after splitting and validation, so a text that only had a header
            // and a DOCNO column returns false here.
            if (this.myImportARCNTable.Rows.Count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// TextColumnIndex must come first. SplitTable calls InsertIntoMasterTable, which runs
        /// UpdateDataSet, and its length checks read the col*Index fields. Every call rebuilds
        /// myImportARCNDataSet from the fresh split tables.
        /// </summary>
        private void InsertIntoDataSet()
        {
            this.TextColumnIndex();
            this.SplitTable();
            foreach (DataRow row in this.myARCNMaster.Rows)
            {
                string statusDesc = "";
                // Knock-off problems come back only as text. Passing them in as statusDesc makes
                // UpdateDataSet start with canUpdate false, so one bad knock-off line fails the
                // whole note.
                foreach (DataRow knockOffRow in this.myARPaymentKnockOff.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                {
                    statusDesc = statusDesc + this.UpdateDataSetOnKnockOff(knockOffRow);
                }
                decimal totalAmount = 0M;
                // Each detail line runs the full master validation again, and every run starts
                // over from statusDesc. The messages so far are carried into the next run, and a
                // message already carried is not added again, so an error on any detail line fails
                // the note.
                foreach (DataRow detailRow in this.myARCNDetail.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                {
                    this.UpdateDataSet(row, detailRow, statusDesc, true);
                    statusDesc = ImportFromExcel2.ImportMasterDetail.AddNewStatusLines(statusDesc, row["StatusDesc"].ToString());
                    row["StatusDesc"] = statusDesc;
                    // TotalAmount is the plain sum of the detail Amounts. Lines of 100 and 25.50
                    // give 125.50. A note with no detail rows keeps 0.
                    totalAmount += Convert.ToDecimal(detailRow["Amount"]);
                }
                row["TotalAmount"] = totalAmount;
            }
            DataColumn parentColumn = this.myARCNMaster.Columns["DocKey"];
            DataColumn childColumn = this.myARCNDetail.Columns["DocKey"];
            DataColumn knockOffColumn = this.myARPaymentKnockOff.Columns["DocKey"];
            // The three tables were just created by SplitTable, so they belong to no DataSet yet.
            // ADO.NET refuses to add a table that already belongs to another DataSet.
            this.myImportARCNDataSet = new DataSet();
            this.myImportARCNDataSet.Tables.Add(this.myARCNMaster);
            this.myImportARCNDataSet.Tables.Add(this.myARCNDetail);
            this.myImportARCNDataSet.Tables.Add(this.myARPaymentKnockOff);
            // The false argument creates the relations without constraints, so a detail or
            // knock-off row whose DocKey has no master row is still accepted.
            this.myImportARCNDataSet.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            this.myImportARCNDataSet.Relations.Add("MasterKnockOffRelation", parentColumn, knockOffColumn, false);
        }

        /// <summary>
        /// This does nothing in this class. It receives the import's DocNos as built by
        /// StringHelper.ToList2String and is expected to fill myDBARCNDataSet, which the ARCNTable
        /// and ARCNDetailTable properties read.
        /// </summary>
        protected virtual void LoadARCNTable(string docNo)
        {
        }

        /// <summary>
        /// This does nothing in this class. It receives the knock-off invoice numbers and debit
        /// note numbers, and every lookup table property reads myFKDataSet, which must be filled
        /// before validation runs.
        /// </summary>
        protected virtual void LoadFKTable(string riDocNo, string rdDocNo)
        {
        }

        /// <summary>
        /// Only the SQL server type is handled, and the object returned is an ImportARCNSQL. For
        /// other types, the setting's ThrowServerTypeNotSupportedException is called before any
        /// field is set.
        /// </summary>
        public static ImportARCN Create(DBSetting dbSetting)
        {
            ImportARCN arcn = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                arcn = new ImportARCNSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            arcn.myDBSetting = dbSetting;
            // The master UDFs are read under "ARCN" and the detail UDFs under "ARCNDTL".
            // CreateARCNTable below needs both to add the UDF columns.
            arcn.myARCNUDFTable = new UDFTable("ARCN", dbSetting);
            arcn.myARCNDTLUDFTable = new UDFTable("ARCNDTL", dbSetting);
            arcn.CreateARCNTable();
            return arcn;
        }

        /// <summary>
        /// This builds the flat table: one column per supported header, plus RowNo, Successed,
        /// Status and StatusDesc, and then one column per UDF. Every column allows DBNull, so a
        /// header missing from the text leaves its column null or at its default.
        /// </summary>
        private void CreateARCNTable()
        {
            this.myImportARCNTable = new DataTable();
            // Cancelled and IsJournal default to 'F' and ToAccountRate defaults to 1. A file
            // without those headers therefore produces non-journal notes and detail lines with an
            // account rate of 1.
            this.myImportARCNTable.Columns.AddRange(new DataColumn[] { this.AddColumn("DocNo", typeof(string), true), this.AddColumn("DocDate", typeof(DateTime), true), this.AddColumn("TaxDate", typeof(DateTime), true), this.AddColumn("DebtorCode", typeof(string), true), this.AddColumn("Description", typeof(string), true), this.AddColumn("JournalType", typeof(string), true), this.AddColumn("CurrencyCode", typeof(string), true), this.AddColumn("CurrencyRate", typeof(decimal), true), this.AddColumn("ToTaxCurrencyRate", typeof(decimal), true), this.AddColumn("Note", typeof(string), true), this.AddColumn("DocKey", typeof(string), true), this.AddColumn("Cancelled", typeof(string), true, 'F'), this.AddColumn("IsJournal", typeof(string), true, 'F'), this.AddColumn("CNType", typeof(string), true), this.AddColumn("Ref", typeof(string), true), this.AddColumn("RefNo2", typeof(string), true), this.AddColumn("InclusiveTax", typeof(string), true), this.AddColumn("OurInvoiceNo", typeof(string), true), this.AddColumn("Reason", typeof(string), true), this.AddColumn("AccNo", typeof(string), true), this.AddColumn("ToAccountRate", typeof(decimal), true, 1), this.AddColumn("DetailDescription", typeof(string), true), this.AddColumn("ProjNo", typeof(string), true), this.AddColumn("DeptNo", typeof(string), true), this.AddColumn("TaxType", typeof(string), true), this.AddColumn("TaxExportCountry", typeof(string), true), this.AddColumn("TaxPermitNo", typeof(string), true), this.AddColumn("TaxableAmt", typeof(decimal), true), this.AddColumn("Tax", typeof(decimal), true), this.AddColumn("TaxAdjustment", typeof(decimal), true), this.AddColumn("Amount", typeof(decimal), true), this.AddColumn("KnockOffDocType", typeof(string), true), this.AddColumn("KnockOffDocNo", typeof(string), true), this.AddColumn("KnockOffAmt", typeof(decimal), true), this.AddColumn("RowNo", typeof(int), true), this.AddColumn("Successed", typeof(bool), true), this.AddColumn("Status", typeof(string), true), this.AddColumn("StatusDesc", typeof(string), true) });
            for (int i = 0; i < this.myARCNUDFTable.Count; i++)
            {
                Type columnType;
                // The UDF type picks the column type: CheckBox becomes bool, Date becomes
                // DateTime, Float becomes decimal, Integer becomes int, and anything else, RTF and
                // Text included, becomes string.
                if (this.myARCNUDFTable[i].Type == UDFType.CheckBox)
                {
                    columnType = typeof(bool);
                }
                else if (this.myARCNUDFTable[i].Type == UDFType.Date)
                {
                    columnType = typeof(DateTime);
                }
                else if (this.myARCNUDFTable[i].Type == UDFType.Float)
                {
                    columnType = typeof(decimal);
                }
                else if (this.myARCNUDFTable[i].Type == UDFType.Integer)
                {
                    columnType = typeof(int);
                }
                else
                {
                    columnType = typeof(string);
                }
                // Master UDF columns are named "UDF_" plus the field name and start with the
                // field's default value. The UDF type name goes into the extended properties so
                // the parser can spot RTF columns.
                this.myImportARCNTable.Columns.Add(this.AddColumn("UDF_" + this.myARCNUDFTable[i].Name, columnType, true, this.myARCNUDFTable[i].Properties.DefaultValue, this.myARCNUDFTable[i].Type.ToString()));
            }
            for (int j = 0; j < this.myARCNDTLUDFTable.Count; j++)
            {
                Type type3;
                if (this.myARCNDTLUDFTable[j].Type == UDFType.CheckBox)
                {
                    type3 = typeof(bool);
                }
                else if (this.myARCNDTLUDFTable[j].Type == UDFType.Date)
                {
                    type3 = typeof(DateTime);
                }
                else if (this.myARCNDTLUDFTable[j].Type == UDFType.Float)
                {
                    type3 = typeof(decimal);
                }
                else if (this.myARCNDTLUDFTable[j].Type == UDFType.Integer)
                {
                    type3 = typeof(int);
                }
                else
                {
                    type3 = typeof(string);
                }
                // Detail UDF columns carry the "UDF_DETAIL_" prefix so they do not clash with
                // master UDFs of the same name. InsertIntoDetailTable maps them back to "UDF_"
                // names in the detail table.
                this.myImportARCNTable.Columns.Add(this.AddColumn("UDF_DETAIL_" + this.myARCNDTLUDFTable[j].Name, type3, true, this.myARCNDTLUDFTable[j].Properties.DefaultValue, this.myARCNDTLUDFTable[j].Type.ToString()));
            }
        }

        /// <summary>
        /// Validates one note and writes the result onto rCurrent: StatusDesc gets the messages,
        /// Status gets New, Update or Error, and Successed gets true or false. It runs once per
        /// master with rDetail null, then once per detail line. Detail problems are also reported
        /// on the master row, and some lookups replace codes with their stored form.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc, bool isFirstRun)
        {
            bool canUpdate = true;
            // Messages carried in from knock-off checks or earlier detail runs fail the note even
            // if nothing else is wrong.
            if (statusDesc.Length > 0)
            {
                canUpdate = false;
            }
            bool isNewNote = false;
            // Each run starts StatusDesc from the given text, so messages from a previous run
            // survive only if the caller passes them back in.
            rCurrent["StatusDesc"] = statusDesc;
            // isNewNote marks a new note: the DocNo is blank or not found among the existing credit
            // notes. Defaulting and required-field checks apply only to new notes. Updates keep
            // the stored values for any blank fields.
            if ((rCurrent["DocNo"].ToString().Trim().Trim().Length == 0) || (this.ARCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0))
            {
                isNewNote = true;
            }
            if (isNewNote)
            {
                // A new note with a known debtor and a blank CurrencyCode takes the debtor's
                // currency. This has to happen before the rate defaulting below, which needs a
                // currency code.
                if (this.DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) & isNewNote)
                {
                    DataRow debtorRow = this.DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                    {
                        rCurrent["CurrencyCode"] = debtorRow["CurrencyCode"];
                    }
                }
                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // Only a zero rate with a currency set is filled in. If the code equals the local
                // currency in GeneralSetting, the rate becomes 1. Otherwise it is taken from the
                // Currency lookup row. An unknown currency fails the note.
                if ((Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0M) && (rCurrent["CurrencyCode"].ToString().Trim().Length != 0))
                {
                    string s = rCurrent["CurrencyCode"].ToString();
                    if (s == GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                    else
                    {
                        DataRow currencyRow = this.CurrencyTable.Rows.Find(s);
                        if (currencyRow != null)
                        {
                            rCurrent["CurrencyRate"] = currencyRow["CurrencyRate"];
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate, new object[0]) + Environment.NewLine;
                        }
                    }
                }
                // A blank journal type is filled from the registry. A journal note ("T") gets the
                // journal-entry default, and any other note gets the credit-note default. This
                // runs only for new notes, so updates keep their stored type.
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string firstJournalTypeID = DBRegistry.Create(this.myDBSetting).GetString(new JournalEntryJournalTypeID());
                        rCurrent["JournalType"] = firstJournalTypeID;
                    }
                }
                else if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                {
                    string defaultARCNJournalTypeID = DBRegistry.Create(this.myDBSetting).GetString(new CNJournalTypeID());
                    rCurrent["JournalType"] = defaultARCNJournalTypeID;
                }
            }
            // A DebtorCode containing a quote is reported for new notes and updates alike. The
            // Find below still runs with it.
            if (rCurrent["DebtorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotContainQuote, new object[0]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (rCurrent["DebtorCode"].ToString().Trim().Length > 0)
            {
                // A found debtor replaces the imported code with the code as stored in the debtor
                // table, and SaveDataSet uses that value.
                DataRow debtorRow = this.DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                if (debtorRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["DebtorCode"] = debtorRow["DebtorCode"];
                }
            }
            // Only negative rates are rejected. A zero rate passes here, and SaveDataSet leaves a
            // zero rate unset on updates.
            if ((rCurrent["CurrencyRate"].ToString().Trim().Length != 0) && ((rCurrent["CurrencyRate"].ToString() != "") && (Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0M)))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0, new object[0]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if ((rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0) && ((rCurrent["ToTaxCurrencyRate"].ToString() != "") && (Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0M)))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0, new object[0]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            // A journal note ("T") is checked against the journal-entry journal types, and any
            // other note against the credit-note journal types. An empty JournalType is not
            // checked here.
            if (rCurrent["IsJournal"].ToString().Trim() == "T")
            {
                if ((rCurrent["JournalType"].ToString().Length != 0) && !this.JournalTypeJournalEntryTable.Rows.Contains(rCurrent["JournalType"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            else if ((rCurrent["JournalType"].ToString().Trim().Length != 0) && !this.JournalTypeARCNTable.Rows.Contains(rCurrent["JournalType"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist, new object[0]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if ((rCurrent["CNType"].ToString().Trim().Length != 0) && !this.CNTypeTable.Rows.Contains(rCurrent["CNType"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditNoteTypeNotExist, new object[0]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            // DocDate is compared with the fiscal year's actual data start date. Dates on or after
            // it need an account number on every detail line that has an amount.
            DateTime actualDataStartDate = FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;
            if (rDetail != null)
            {
                if ((rDetail["AccNo"].ToString().Trim().Length != 0) && !this.AccountTable.Rows.Contains(rDetail["AccNo"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // A ToAccountRate of zero or less fails the note. A file without the column gets
                // the default of 1 from CreateARCNTable.
                if (Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0M)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // With DocDate on or after the start date, a line with a blank AccNo fails when
                // its Amount is not 0. For example, a blank AccNo with Amount 0 passes, while the
                // same line with Amount 10 fails.
                if (((Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate) && (rDetail["AccNo"].ToString().Trim().Length == 0)) && (Convert.ToDecimal(rDetail["Amount"]) != 0M))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate, new object[0]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // Project, department and tax type codes that are found are replaced with the
                // stored key values. Codes that are not found add an error to the master row.
                if (rDetail["ProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow projectRow = this.ProjectTable.Rows.Find(rDetail["ProjNo"]);
                    if (projectRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist, new object[0]) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["ProjNo"] = projectRow["ProjNo"];
                    }
                }
                if (rDetail["DeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow deptRow = this.DepartmentTable.Rows.Find(rDetail["DeptNo"]);
                    if (deptRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist, new object[0]) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["DeptNo"] = deptRow["DeptNo"];
                    }
                }
                if (rDetail["TaxType"].ToString().Trim().Length > 0)
                {
                    DataRow taxTypeRow = this.TaxTypeTable.Rows.Find(rDetail["TaxType"]);
                    if (taxTypeRow == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist, new object[0]) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["TaxType"] = taxTypeRow["TaxType"];
                    }
                }
            }
            // These checks run only for new notes, since updates may leave fields blank and keep
            // the stored values. A DBNull DocDate reads as empty and is reported as a missing
            // column.
            if (isNewNote)
            {
                this.CheckRequiredColumnforARCN("DebtorCode", rCurrent, ref canUpdate);
                this.CheckRequiredColumnforARCN("DocNo", rCurrent, ref canUpdate);
                this.CheckRequiredColumnforARCN("DocDate", rCurrent, ref canUpdate);
                this.CheckRequiredColumnforARCN("JournalType", rCurrent, ref canUpdate);
                if (rDetail != null)
                {
                    if (Convert.ToDateTime(rCurrent["DocDate"]) >= actualDataStartDate)
                    {
                        this.CheckRequiredColumnforARCNDetail("AccNo", rCurrent, rDetail, ref canUpdate);
                    }
                    this.CheckRequiredColumnforARCNDetail("Amount", rCurrent, rDetail, ref canUpdate);
                }
            }
            // Each limit applies only when the header was in the text, because an index of -1 is
            // skipped. A DocNo of 21 characters fails with limit 20. ProjNo takes its limit from
            // CodeSize instead of a fixed number.
            this.CheckStringLength(this.colDocNoIndex, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colDebtorCodeIndex, rCurrent, 12, ref canUpdate);
            this.CheckStringLength(this.colDescriptionIndex, rCurrent, 80, ref canUpdate);
            this.CheckStringLength(this.colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            this.CheckStringLength(this.colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            this.CheckStringLength(this.colIsJournalIndex, rCurrent, 1, ref canUpdate);
            this.CheckStringLength(this.colCNTypeIndex, rCurrent, 12, ref canUpdate);
            this.CheckStringLength(this.colRefIndex, rCurrent, 40, ref canUpdate);
            this.CheckStringLength(this.colRefNo2Index, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);
            this.CheckStringLength(this.colOurInvoiceNoIndex, rCurrent, 40, ref canUpdate);
            this.CheckStringLength(this.colReasonIndex, rCurrent, 80, ref canUpdate);
            if (rDetail != null)
            {
                this.CheckDetailStringLength(this.colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                this.CheckDetailStringLength(this.colDetailDescriptionIndex, rCurrent, rDetail, 100, ref canUpdate);
                this.CheckDetailStringLength(this.colProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(this.myDBSetting), ref canUpdate);
                this.CheckDetailStringLength(this.colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                this.CheckDetailStringLength(this.colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                this.CheckDetailStringLength(this.colTaxExportCountryIndex, rCurrent, rDetail, 50, ref canUpdate);
                this.CheckDetailStringLength(this.colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
            }
            // When duplicateDocNoAction is anything but "Update", a DocNo that already exists
            // marks the note Error. Otherwise Status is set to New here, and the final step below
            // sets it again.
            if (this.duplicateDocNoAction != "Update")
            {
                DataRow[] rowArray = this.ARCNTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                rCurrent.BeginEdit();
                if (rowArray.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error, new object[0]);
                    canUpdate = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New, new object[0]);
                }
                rCurrent.EndEdit();
            }
            if (canUpdate)
            {
                // This looks for another note in the same import with the same DocNo, other than
                // "<<NEW>>", whose status column holds 'NEW'. If one exists and this row's Status
                // is not the localized New code, the row fails, which stops one DocNo from being
                // saved as new twice.
                DataRow[] rowArray2 = this.myARCNMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if ((rowArray2.Length > 0) && (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New, new object[0])))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error, new object[0]);
                    canUpdate = false;
                }
                rCurrent.EndEdit();
            }
            // For Text UDFs, the length check comes first and skips the required check. An
            // over-long value gets one message, not two. For other UDF types only the required
            // check runs, and a DBNull value counts as missing.
            for (int i = 0; i < this.myARCNUDFTable.Count; i++)
            {
                Field field = this.myARCNUDFTable[i];
                if (field.Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + field.Name].ToString().Length > field.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, new object[] { field.Name }) + Environment.NewLine;
                        rCurrent.EndEdit();
                        continue;
                    }
                    if (field.Properties.Required && (rCurrent["UDF_" + field.Name] == DBNull.Value))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, new object[] { field.Name }) + Environment.NewLine;
                        rCurrent.EndEdit();
                        continue;
                    }
                    continue;
                }
                if (field.Properties.Required && (rCurrent["UDF_" + field.Name] == DBNull.Value))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, new object[] { field.Name }) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            // Detail UDFs are read from the detail table's "UDF_" columns, but their messages go
            // to the master row like every other detail problem.
            if (rDetail != null)
            {
                for (int j = 0; j < this.myARCNDTLUDFTable.Count; j++)
                {
                    Field field3 = this.myARCNDTLUDFTable[j];
                    if (field3.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + field3.Name].ToString().Length > field3.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, new object[] { field3.Name }) + Environment.NewLine;
                            rCurrent.EndEdit();
                            continue;
                        }
                        if (field3.Properties.Required && (rDetail["UDF_" + field3.Name] == DBNull.Value))
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, new object[] { field3.Name }) + Environment.NewLine;
                            rCurrent.EndEdit();
                            continue;
                        }
                        continue;
                    }
                    if (field3.Properties.Required && (rDetail["UDF_" + field3.Name] == DBNull.Value))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, new object[] { field3.Name }) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
            // This final step sets Status again, so an earlier New from the duplicate check
            // becomes Update for an existing note, and any failure ends as Error with Successed
            // false.
            if (canUpdate)
            {
                if (isNewNote)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New, new object[0]);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update, new object[0]);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error, new object[0]);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Returns the knock-off messages as text and does not change the row. An empty result
        /// means the line passed. A null row returns an empty string.
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rKnockOff)
        {
            string str = "";
            if (rKnockOff != null)
            {
                // Only "RI" and "RD", exactly and case-sensitively, are accepted as knock-off
                // types.
                if ((rKnockOff["KnockOffDocType"].ToString() != "RI") && (rKnockOff["KnockOffDocType"].ToString() != "RD"))
                {
                    str = str + Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocTypeNotExist, new object[0]) + Environment.NewLine;
                }
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length == 0)
                {
                    str = str + Localizer.GetString(ImportExportStringId.ErrorMessage_EnterKnockOffDocNo, new object[0]) + Environment.NewLine;
                }
                // The document number is looked up by primary key in the invoice table for "RI"
                // and in the debit note table for "RD". Only numbers that LoadFKTable fetched can
                // be found.
                if (((rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0) && ((rKnockOff["KnockOffDocNo"].ToString() != "") && ((rKnockOff["KnockOffDocType"].ToString() == "RI") && (this.ARInvoiceTable.Rows.Find(rKnockOff["KnockOffDocNo"]) == null)))) || (((rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0) && ((rKnockOff["KnockOffDocNo"].ToString() != "") && ((rKnockOff["KnockOffDocType"].ToString() == "RD") && (this.ARDebitNoteTable.Rows.Find(rKnockOff["KnockOffDocNo"]) == null))))))
                {
                    str = str + Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist, new object[0]) + Environment.NewLine;
                }
                // The type column allows 2 characters and the number column 20. Both checks are
                // skipped when their header was not in the text.
                str = str + this.CheckKnockOffStringLength(this.colKnockOffDocTypeIndex, rKnockOff, 2);
                str = str + this.CheckKnockOffStringLength(this.colKnockOffDocNoIndex, rKnockOff, 20);
            }
            return str;
        }

        /// <summary>
        /// This is not called by the import or save code. It treats a note as new only when DocNo
        /// is non-blank and not found among existing notes. For such a note with a known debtor and
        /// a non-empty CurrencyCode, it replaces the code with the debtor's currency and sets the
        /// rate to 1 when that is the local currency.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            bool flag = false;
            if ((rCurrent["DocNo"].ToString().Trim().Length != 0) && (this.ARCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0))
            {
                flag = true;
            }
            if (this.DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) & flag)
            {
                DataRow row = this.DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                {
                    rCurrent["CurrencyCode"] = row["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == GeneralSetting.GetOrCreate(this.myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// The header name is used as the column name, and DataColumnCollection lookups ignore
        /// case, so "DOCNO" finds the DocNo column. An index of -1 means the header was not in the
        /// text, so nothing is checked.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex != -1)
            {
                if ((rCurrent.Table.Columns.IndexOf(this.myTextCols[textColIndex]) >= 0) && (rCurrent[this.myTextCols[textColIndex]].ToString().Length > length))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, new object[] { this.myTextCols[textColIndex], length.ToString() }) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// This works like CheckStringLength, but reads the value from the detail row and writes
        /// the message to the master row.
        /// </summary>
        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex != -1)
            {
                if ((rDetail.Table.Columns.IndexOf(this.myTextCols[textColIndex]) >= 0) && (rDetail[this.myTextCols[textColIndex]].ToString().Length > length))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, new object[] { this.myTextCols[textColIndex], length.ToString() }) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// This returns the message instead of setting it, so UpdateDataSetOnKnockOff can add it to
        /// its own text. It returns an empty string when the header is missing or the value fits.
        /// </summary>
        private string CheckKnockOffStringLength(int textColIndex, DataRow rKnockOff, int length)
        {
            if (textColIndex == -1)
            {
                return "";
            }
            if ((rKnockOff.Table.Columns.IndexOf(this.myTextCols[textColIndex]) >= 0) && (rKnockOff[this.myTextCols[textColIndex]].ToString().Length > length))
            {
                return (Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, new object[] { this.myTextCols[textColIndex], length.ToString() }) + Environment.NewLine);
            }
            return "";
        }

        /// <summary>
        /// A DBNull value reads as an empty string, so a missing date or code counts as empty. A
        /// column the table lacks is skipped instead of reported.
        /// </summary>
        private void CheckRequiredColumnforARCN(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent.Table.Columns.Contains(columnName) && (rCurrent[columnName].ToString().Trim().Length == 0))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, new object[] { columnName }) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// This reads the detail row but reports on the master row, so the note as a whole fails.
        /// </summary>
        private void CheckRequiredColumnforARCNDetail(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (rDetail.Table.Columns.Contains(columnName) && (rDetail[columnName].ToString().Trim().Length == 0))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, new object[] { columnName }) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Groups the flat rows into notes. A row starts a new note whenever any header field
        /// differs from the previous row. Otherwise it becomes another detail and knock-off line of
        /// the current note. One counter, nextKey, hands out keys for masters, details and knock-offs.
        /// For example, with two notes of one line each, the first note gets DocKey 0, its detail
        /// key 1 and its knock-off slot 2. The second note then gets DocKey 3, detail key 4 and
        /// knock-off slot 5.
        /// </summary>
        private void SplitTable()
        {
            // Cloning copies the existing-note schema but no rows. Nulls are then allowed
            // everywhere, because imported notes may leave any stored column blank.
            this.myARCNMaster = this.ARCNTable.Clone();
            this.myARCNMaster = this.RemoveDBNullConstrains(this.myARCNMaster);
            this.myARCNMaster.Columns.Add(this.AddColumn("RowNo", typeof(int), true));
            this.myARCNMaster.Columns.Add(this.AddColumn("Successed", typeof(bool), true));
            this.myARCNMaster.Columns.Add(this.AddColumn("Status", typeof(string), true));
            this.myARCNMaster.Columns.Add(this.AddColumn("StatusDesc", typeof(string), true));
            this.myARCNMaster.Columns.Add(this.AddColumn("IsImported", typeof(bool), true));
            this.myARCNMaster.Columns.Add(this.AddColumn("TotalAmount", typeof(decimal), true));
            // DocDate and TaxDate are dropped and added back as nullable DateTime columns at the
            // end of the table, whatever type the loaded schema gave them.
            this.myARCNMaster.Columns.Remove("DocDate");
            this.myARCNMaster.Columns.Add(this.AddColumn("DocDate", typeof(DateTime), true));
            this.myARCNMaster.Columns.Remove("TaxDate");
            this.myARCNMaster.Columns.Add(this.AddColumn("TaxDate", typeof(DateTime), true));
            // The detail table copies the loaded ARCNDetail schema, so its UDF columns are named
            // "UDF_" plus the field name.
            this.myARCNDetail = this.ARCNDetailTable.Clone();
            this.myARCNDetail = this.RemoveDBNullConstrains(this.myARCNDetail);
            this.CreateARPaymentKnockOffTable();
            long docKey = 0L;
            string lastDocNo = "";
            // The first row is compared with these starting values. Because lastDocNo starts
            // empty, any first row with a DocNo opens a note.
            DateTime lastDocDate = DateTime.Now;
            DateTime lastTaxDate = DateTime.Now;
            string lastDebtorCode = "";
            string lastDescription = "";
            string lastCurrencyCode = "";
            string lastJournalType = "";
            string lastCNType = "";
            string lastIsJournal = "";
            decimal lastCurrencyRate = 0M;
            decimal lastToTaxCurrencyRate = 0M;
            string lastNote = "";
            string lastInclusiveTax = "";
            string lastOurInvoiceNo = "";
            string lastReason = "";
            int nextKey = 0;
            foreach (DataRow row in this.myImportARCNTable.Rows)
            {
                // A row whose header fields are all blank continues the current note, as long as a
                // note has already been opened. Such a row only adds detail and knock-off lines.
                if (this.CheckBlank(row) && (lastDocNo.Length > 0))
                {
                    row["DocKey"] = docKey;
                }
                else if (((((((((((((((row["DocNo"].ToString() != lastDocNo) || (Convert.ToDateTime(row["DocDate"]) != lastDocDate)) || (Convert.ToDateTime(row["TaxDate"]) != lastTaxDate)) || (row["DebtorCode"].ToString() != lastDebtorCode)) || (row["Description"].ToString() != lastDescription)) || (row["CurrencyCode"].ToString() != lastCurrencyCode)) || (Convert.ToDecimal(row["CurrencyRate"]) != lastCurrencyRate)) || (row["JournalType"].ToString() != lastJournalType)) || (row["CNType"].ToString() != lastCNType)) || (row["IsJournal"].ToString() != lastIsJournal)) || (row["Note"].ToString() != lastNote)) || (row["InclusiveTax"].ToString() != lastInclusiveTax)) || (row["OurInvoiceNo"].ToString() != lastOurInvoiceNo)) || (row["Reason"].ToString() != lastReason)) || (Convert.ToDecimal(row["ToTaxCurrencyRate"]) != lastToTaxCurrencyRate))
                {
                    // The note key comes from the same counter as the line keys, so a new note's
                    // key is always greater than every key given out before it.
                    docKey = nextKey++;
                    row["DocKey"] = docKey;
                    lastDocNo = row["DocNo"].ToString();
                    lastDocDate = Convert.ToDateTime(row["DocDate"]);
                    lastTaxDate = Convert.ToDateTime(row["TaxDate"]);
                    lastDebtorCode = row["DebtorCode"].ToString();
                    lastDescription = row["Description"].ToString();
                    lastCurrencyCode = row["CurrencyCode"].ToString();
                    lastCurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
                    lastToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    lastJournalType = row["JournalType"].ToString();
                    lastCNType = row["CNType"].ToString();
                    lastIsJournal = row["IsJournal"].ToString();
                    lastNote = row["Note"].ToString();
                    lastInclusiveTax = row["InclusiveTax"].ToString();
                    lastOurInvoiceNo = row["OurInvoiceNo"].ToString();
                    lastReason = row["Reason"].ToString();
                    this.InsertIntoMasterTable(row);
                }
                else
                {
                    row["DocKey"] = docKey;
                }
                // Both calls use up a key even when no detail or knock-off row is created.
                this.InsertIntoDetailTable(row, (long) nextKey++);
                this.InsertIntoKnockOffTable(row, (long) nextKey++);
            }
        }

        /// <summary>
        /// A row counts as blank when DocNo, DebtorCode, Description, JournalType, CNType,
        /// CurrencyCode, Note and InclusiveTax are empty, TaxDate is DBNull, CurrencyRate is 0, and
        /// DocDate is DBNull or today. A DocDate of today is treated like no date.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            return ((((((((rCurrent["DocNo"].ToString().Length == 0) && ((rCurrent["DocDate"] == DBNull.Value) || (Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today))) && ((rCurrent["TaxDate"] == DBNull.Value) && (rCurrent["DebtorCode"].ToString().Length == 0))) && ((rCurrent["Description"].ToString().Length == 0) && (rCurrent["JournalType"].ToString().Length == 0))) && (((rCurrent["CNType"].ToString().Length == 0) && (rCurrent["CurrencyCode"].ToString().Length == 0)) && (Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0M))) && (rCurrent["Note"].ToString().Length == 0)) && (rCurrent["InclusiveTax"].ToString().Length == 0)));
        }

        /// <summary>
        /// This turns off the not-null rule on every column and returns the same table. A null
        /// table returns null.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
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

        /// <summary>
        /// A row whose header fields are all empty, with IsJournal "F", adds no master row.
        /// Otherwise the header is copied, audit columns are stamped with the current time and
        /// login user, and the row is validated before it is added.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (!((((rCurrent["DocNo"].ToString().Length == 0) && ((rCurrent["DocDate"] == DBNull.Value) || (Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today))) && (((rCurrent["TaxDate"] == DBNull.Value) && (rCurrent["DebtorCode"].ToString().Length == 0)) && ((rCurrent["Description"].ToString().Length == 0) && (rCurrent["JournalType"].ToString().Length == 0)))) && (((((rCurrent["CurrencyCode"].ToString().Length == 0) && (rCurrent["CNType"].ToString().Length == 0)) && (((rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F") && (rCurrent["Ref"].ToString().Length == 0)) && (rCurrent["RefNo2"].ToString().Length == 0))) && ((rCurrent["Note"].ToString().Length == 0) && ((rCurrent["InclusiveTax"].ToString().Length == 0) && (rCurrent["OurInvoiceNo"].ToString().Length == 0)))) && (rCurrent["Reason"].ToString().Length == 0))))
            {
                DataRow row = this.myARCNMaster.NewRow();
                row["DocKey"] = rCurrent["DocKey"];
                row["DocNo"] = rCurrent["DocNo"];
                row["DocDate"] = rCurrent["DocDate"];
                row["TaxDate"] = rCurrent["TaxDate"];
                row["DebtorCode"] = rCurrent["DebtorCode"];
                row["OurInvoiceNo"] = rCurrent["OurInvoiceNo"];
                row["Description"] = rCurrent["Description"];
                row["JournalType"] = rCurrent["JournalType"];
                row["CurrencyCode"] = rCurrent["CurrencyCode"];
                row["CNType"] = rCurrent["CNType"];
                row["IsJournal"] = rCurrent["IsJournal"];
                row["Ref"] = rCurrent["Ref"];
                row["RefNo2"] = rCurrent["RefNo2"];
                row["Reason"] = rCurrent["Reason"];
                row["InclusiveTax"] = rCurrent["InclusiveTax"];
                row["Note"] = rCurrent["Note"];
                row["Cancelled"] = rCurrent["Cancelled"];
                // Both the created and last-modified stamps use the current time and login user.
                row["LastModified"] = DateTime.Now;
                row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
                row["CreatedTimeStamp"] = DateTime.Now;
                row["CreatedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
                row["CurrencyRate"] = rCurrent["CurrencyRate"];
                row["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
                row["RowNo"] = rCurrent["RowNo"];
                // Only UDF values that are present are copied. A CheckBox value goes through
                // Convert.BooleanToText, and an RTF value goes through Rtf.ToRichText with the
                // current font and size.
                for (int i = 0; i < this.myARCNUDFTable.Count; i++)
                {
                    if (rCurrent["UDF_" + this.myARCNUDFTable[i].Name] != DBNull.Value)
                    {
                        if (this.myARCNUDFTable[i].Type == UDFType.CheckBox)
                        {
                            row["UDF_" + this.myARCNUDFTable[i].Name] = Convert.BooleanToText((bool) rCurrent["UDF_" + this.myARCNUDFTable[i].Name]);
                        }
                        else if (this.myARCNUDFTable[i].Type == UDFType.RTF)
                        {
                            row["UDF_" + this.myARCNUDFTable[i].Name] = Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_" + this.myARCNUDFTable[i].Name].ToString().TrimEnd(new char[0]));
                        }
                        else
                        {
                            row["UDF_" + this.myARCNUDFTable[i].Name] = rCurrent["UDF_" + this.myARCNUDFTable[i].Name];
                        }
                    }
                }
                // The validation runs before the row is added, so the same-DocNo check in
                // UpdateDataSet cannot match this row on this first run.
                this.UpdateDataSet(row, null, "", false);
                this.myARCNMaster.Rows.Add(row);
            }
        }

        /// <summary>
        /// A detail row is created only when some detail field has a value. The account rate alone
        /// does not count, since it defaults to 1. A header-only line therefore adds no detail.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (((rCurrent["AccNo"].ToString().Length != 0) || (rCurrent["DetailDescription"].ToString().Length != 0)) || (((((rCurrent["ProjNo"].ToString().Length != 0) || (rCurrent["DeptNo"].ToString().Length != 0)) || ((rCurrent["TaxType"].ToString().Length != 0) || (rCurrent["TaxExportCountry"].ToString().Length != 0))) || (((((Convert.ToDecimal(rCurrent["TaxableAmt"]) != 0M) || (Convert.ToDecimal(rCurrent["Tax"]) != 0M)) || (Convert.ToDecimal(rCurrent["TaxAdjustment"]) != 0M)) || (Convert.ToDecimal(rCurrent["Amount"]) != 0M)) || (rCurrent["TaxPermitNo"].ToString().Length != 0)))))
            {
                DataRow row = this.myARCNDetail.NewRow();
                // Dtlkey comes from the counter in SplitTable. "Dockey" finds the DocKey column
                // because column lookups ignore case.
                row["Dtlkey"] = dtlkey;
                row["DocKey"] = rCurrent["Dockey"];
                row["AccNo"] = rCurrent["AccNo"];
                row["ToAccountRate"] = rCurrent["ToAccountRate"];
                row["DetailDescription"] = rCurrent["DetailDescription"];
                row["ProjNo"] = rCurrent["ProjNo"];
                row["DeptNo"] = rCurrent["DeptNo"];
                row["TaxType"] = rCurrent["TaxType"];
                row["TaxExportCountry"] = rCurrent["TaxExportCountry"];
                row["TaxPermitNo"] = rCurrent["TaxPermitNo"];
                row["TaxableAmt"] = rCurrent["TaxableAmt"];
                row["Tax"] = rCurrent["Tax"];
                row["TaxAdjustment"] = rCurrent["TaxAdjustment"];
                row["Amount"] = rCurrent["Amount"];
                // Flat "UDF_DETAIL_" values are stored under "UDF_" names in the detail table, and
                // CheckBox and RTF values are converted the same way as for the master.
                for (int i = 0; i < this.myARCNDTLUDFTable.Count; i++)
                {
                    if (rCurrent["UDF_DETAIL_" + this.myARCNDTLUDFTable[i].Name] != DBNull.Value)
                    {
                        if (this.myARCNDTLUDFTable[i].Type == UDFType.CheckBox)
                        {
                            row["UDF_" + this.myARCNDTLUDFTable[i].Name] = Convert.BooleanToText((bool) rCurrent["UDF_DETAIL_" + this.myARCNDTLUDFTable[i].Name]);
                        }
                        else if (this.myARCNDTLUDFTable[i].Type == UDFType.RTF)
                        {
                            row["UDF_" + this.myARCNDTLUDFTable[i].Name] = Rtf.ToRichText(this.RichTextFont, this.RichTextSize, rCurrent["UDF_DETAIL_" + this.myARCNDTLUDFTable[i].Name].ToString().TrimEnd(new char[0]));
                        }
                        else
                        {
                            row["UDF_" + this.myARCNDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + this.myARCNDTLUDFTable[i].Name];
                        }
                    }
                }
                this.myARCNDetail.Rows.Add(row);
            }
        }

        /// <summary>
        /// A knock-off row is created when either the type or the number has text. The amount is
        /// copied as it is and not checked.
        /// </summary>
        private void InsertIntoKnockOffTable(DataRow rCurrent, long dtlkey)
        {
            if ((rCurrent["KnockOffDocType"].ToString().Length != 0) || (rCurrent["KnockOffDocNo"].ToString().Length != 0))
            {
                DataRow row = this.myARPaymentKnockOff.NewRow();
                row["DocKey"] = rCurrent["Dockey"];
                row["KnockOffDocType"] = rCurrent["KnockOffDocType"];
                row["KnockOffDocNo"] = rCurrent["KnockOffDocNo"];
                row["KnockOffAmt"] = rCurrent["KnockOffAmt"];
                this.myARPaymentKnockOff.Rows.Add(row);
            }
        }

        /// <summary>
        /// Saves each note whose Status is not Error, one note at a time. A failing note keeps its
        /// exception message in StatusDesc, and the loop moves on to the next one. Returns true if
        /// at least one note was saved. Afterward the saved rows are removed and the existing notes
        /// are reloaded.
        /// </summary>
        public bool SaveDataSet()
        {
            bool hasSaved = false;
            this.myImportARCNTable.AcceptChanges();
            ARCNDataAccess access = ARCNDataAccess.Create(this.myDBSetting);
            ARCNEntity arcn = access.NewARCN();
            access.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            foreach (DataRow row in this.myARCNMaster.Rows)
            {
                try
                {
                    // Notes that failed validation are skipped and keep their messages.
                    if (row["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error, new object[0]))
                    {
                        try
                        {
                            // The note is matched by DocNo against the existing notes. If the
                            // lookup or GetARCN throws, the note is treated as new instead of
                            // failing.
                            DataRow[] existingRows = this.ARCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(row["DocNo"].ToString().Trim()) + "'");
                            if (existingRows.Length > 0)
                            {
                                arcn = access.GetARCN(Convert.ToInt64(existingRows[0]["DocKey"]));
                            }
                            else
                            {
                                arcn = null;
                            }
                        }
                        catch (Exception)
                        {
                            arcn = null;
                        }
                        // For a new note every field is set from the row, and blank optional codes
                        // become null.
                        if (arcn == null)
                        {
                            arcn = access.NewARCN();
                            arcn.DebtorCode = row["DebtorCode"].ToString();
                            // For a DocNo of "<<NEW>>", whatever its case, a number is taken from
                            // the numbering series: "JE" for journal notes and "CN" for the
                            // others, dated by DocDate. The number is written back to the master
                            // row.
                            if (row["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                            {
                                Document document = Document.CreateDocument(this.myDBSetting);
                                string newDocNo = "";
                                if (row["IsJournal"].ToString() == "T")
                                {
                                    newDocNo = document.IncreaseNextNumber("JE", "", Convert.ToDateTime(row["DocDate"]));
                                }
                                else
                                {
                                    newDocNo = document.IncreaseNextNumber("CN", "", Convert.ToDateTime(row["DocDate"]));
                                }
                                row["DocNo"] = newDocNo;
                            }
                            arcn.DocNo = row["DocNo"].ToString();
                            arcn.DocDate = Convert.ToDateTime(row["DocDate"]);
                            arcn.TaxDate = Convert.ToDBDateTime(row["TaxDate"]);
                            arcn.DebtorCode = row["DebtorCode"].ToString();
                            arcn.Description = row["Description"].ToString();
                            arcn.CurrencyCode = row["CurrencyCode"].ToString();
                            arcn.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
                            // A zero ToTaxCurrencyRate is not set, so the entity keeps its own
                            // value.
                            if (((Convert.ToDecimal(row["ToTaxCurrencyRate"]) != 0M) && (row["ToTaxCurrencyRate"] != DBNull.Value)) && (row["ToTaxCurrencyRate"].ToString().Trim() != ""))
                            {
                                arcn.ToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                            }
                            arcn.JournalType = row["JournalType"].ToString();
                            arcn.OurInvoiceNo = row["OurInvoiceNo"].ToString();
                            if (row["CNType"].ToString().Trim().Length == 0)
                            {
                                arcn.CNType = null;
                            }
                            else
                            {
                                arcn.CNType = row["CNType"].ToString();
                            }
                            if (row["IsJournal"].ToString() == "T")
                            {
                                arcn.IsJournal = true;
                            }
                            else
                            {
                                arcn.IsJournal = false;
                            }
                            arcn.Ref = row["Ref"].ToString();
                            arcn.RefNo2 = row["RefNo2"].ToString();
                            arcn.Note = row["Note"].ToString();
                            arcn.Reason = row["Reason"].ToString();
                            arcn.InclusiveTax = Convert.TextToBoolean(row["InclusiveTax"]);
                            // Detail lines are matched to the note through DocKey. Empty code
                            // fields become null, and Amount is converted from its string form.
                            foreach (DataRow detailRow in this.myARCNDetail.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                            {
                                ARCNDTLEntity detailEntity = arcn.NewDetail();
                                if (detailRow["AccNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.AccNo = null;
                                }
                                else
                                {
                                    detailEntity.AccNo = detailRow["AccNo"].ToString();
                                }
                                detailEntity.ToAccountRate = Convert.ToDecimal(detailRow["ToAccountRate"]);
                                detailEntity.Description = detailRow["DetailDescription"].ToString();
                                if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.DeptNo = null;
                                }
                                else
                                {
                                    detailEntity.DeptNo = detailRow["DeptNo"].ToString();
                                }
                                if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.ProjNo = null;
                                }
                                else
                                {
                                    detailEntity.ProjNo = detailRow["ProjNo"].ToString();
                                }
                                if (detailRow["TaxType"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxType = null;
                                }
                                else
                                {
                                    detailEntity.TaxType = detailRow["TaxType"].ToString();
                                }
                                if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxExportCountry = null;
                                }
                                else
                                {
                                    detailEntity.TaxExportCountry = detailRow["TaxExportCountry"].ToString();
                                }
                                if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxPermitNo = null;
                                }
                                else
                                {
                                    detailEntity.TaxPermitNo = detailRow["TaxPermitNo"].ToString();
                                }
                                detailEntity.Amount = Convert.ToDecimal(detailRow["Amount"].ToString());
                                // DBNull's string form is empty, so this condition holds only when
                                // the cell has a value. A null TaxableAmt, Tax or TaxAdjustment
                                // leaves the entity's default.
                                if ((detailRow["TaxableAmt"] != DBNull.Value) || (detailRow["TaxableAmt"].ToString() != ""))
                                {
                                    detailEntity.TaxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"].ToString());
                                }
                                if ((detailRow["Tax"] != DBNull.Value) || (detailRow["Tax"].ToString() != ""))
                                {
                                    detailEntity.Tax = Convert.ToDecimal(detailRow["Tax"].ToString());
                                }
                                if ((detailRow["TaxAdjustment"] != DBNull.Value) || (detailRow["TaxAdjustment"].ToString() != ""))
                                {
                                    detailEntity.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"].ToString());
                                }
                                for (int k = 0; k < this.myARCNDTLUDFTable.Count; k++)
                                {
                                    if (detailRow["UDF_" + this.myARCNDTLUDFTable[k].Name] != DBNull.Value)
                                    {
                                        detailEntity.UDF[this.myARCNDTLUDFTable[k].Name] = detailRow["UDF_" + this.myARCNDTLUDFTable[k].Name];
                                    }
                                }
                            }
                            for (int i = 0; i < this.myARCNUDFTable.Count; i++)
                            {
                                if (row["UDF_" + this.myARCNUDFTable[i].Name] != DBNull.Value)
                                {
                                    arcn.UDF[this.myARCNUDFTable[i].Name] = row["UDF_" + this.myARCNUDFTable[i].Name];
                                }
                            }
                            // Each knock-off line is applied with its type, document number and
                            // amount.
                            foreach (DataRow knockOffRow in this.myARPaymentKnockOff.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                            {
                                arcn.KnockOff(knockOffRow["KnockOffDocType"].ToString(), knockOffRow["KnockOffDocNo"].ToString(), Convert.ToDecimal(knockOffRow["KnockOffAmt"]));
                            }
                        }
                        else
                        {
                            // For an existing note, most header fields are overwritten only when
                            // the import gives a value, so blank cells keep the stored data.
                            if (row["DocDate"] != DBNull.Value)
                            {
                                arcn.DocDate = Convert.ToDateTime(row["DocDate"]);
                            }
                            if (row["TaxDate"] != DBNull.Value)
                            {
                                arcn.TaxDate = Convert.ToDBDateTime(row["TaxDate"]);
                            }
                            // A new DebtorCode also resets CurrencyCode to that debtor's currency.
                            // The validation step has already required the debtor to exist.
                            if ((row["DebtorCode"] != DBNull.Value) && (row["DebtorCode"].ToString().Trim() != ""))
                            {
                                arcn.DebtorCode = row["DebtorCode"].ToString();
                                DataRow debtorRow = this.DebtorTable.Rows.Find(row["DebtorCode"]);
                                arcn.CurrencyCode = debtorRow["CurrencyCode"].ToString();
                            }
                            if ((row["Description"] != DBNull.Value) && (row["Description"].ToString().Trim() != ""))
                            {
                                arcn.Description = row["Description"].ToString();
                            }
                            if (((Convert.ToDecimal(row["CurrencyRate"]) != 0M) && (row["CurrencyRate"] != DBNull.Value)) && (row["CurrencyRate"].ToString().Trim() != ""))
                            {
                                arcn.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"].ToString());
                            }
                            if (((Convert.ToDecimal(row["ToTaxCurrencyRate"]) != 0M) && (row["ToTaxCurrencyRate"] != DBNull.Value)) && (row["ToTaxCurrencyRate"].ToString().Trim() != ""))
                            {
                                arcn.ToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"].ToString());
                            }
                            // Unlike most other fields, a blank JournalType, OurInvoiceNo or
                            // CNType is set to null rather than kept.
                            if (row["JournalType"].ToString().Trim().Length == 0)
                            {
                                arcn.JournalType = null;
                            }
                            else
                            {
                                arcn.JournalType = row["JournalType"].ToString();
                            }
                            if (row["OurInvoiceNo"].ToString().Trim().Length == 0)
                            {
                                arcn.OurInvoiceNo = null;
                            }
                            else
                            {
                                arcn.OurInvoiceNo = row["OurInvoiceNo"].ToString();
                            }
                            if ((row["Note"] != DBNull.Value) && (row["Note"].ToString().Trim() != ""))
                            {
                                arcn.Note = row["Note"].ToString();
                            }
                            if (row["CNType"].ToString().Trim().Length == 0)
                            {
                                arcn.CNType = null;
                            }
                            else
                            {
                                arcn.CNType = row["CNType"].ToString();
                            }
                            if (row["IsJournal"].ToString() == "T")
                            {
                                arcn.IsJournal = true;
                            }
                            else
                            {
                                arcn.IsJournal = false;
                            }
                            if ((row["Ref"] != DBNull.Value) && (row["Ref"].ToString().Trim() != ""))
                            {
                                arcn.Ref = row["Ref"].ToString();
                            }
                            if ((row["RefNo2"] != DBNull.Value) && (row["RefNo2"].ToString().Trim() != ""))
                            {
                                arcn.RefNo2 = row["RefNo2"].ToString();
                            }
                            if ((row["Reason"] != DBNull.Value) && (row["Reason"].ToString().Trim() != ""))
                            {
                                arcn.Reason = row["Reason"].ToString();
                            }
                            // IsJournal and InclusiveTax are always overwritten, so a file without
                            // those columns sets them to the column defaults.
                            arcn.InclusiveTax = Convert.TextToBoolean(row["InclusiveTax"]);
                            // The stored knock-offs and details are cleared and rebuilt from the
                            // import, so an update replaces all lines instead of merging them.
                            arcn.ClearKnockOff();
                            arcn.ClearDetails();
                            foreach (DataRow detailRow in this.myARCNDetail.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                            {
                                ARCNDTLEntity detailEntity = arcn.NewDetail();
                                if (detailRow["AccNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.AccNo = null;
                                }
                                else
                                {
                                    detailEntity.AccNo = detailRow["AccNo"].ToString();
                                }
                                detailEntity.ToAccountRate = Convert.ToDecimal(detailRow["ToAccountRate"]);
                                detailEntity.Description = detailRow["DetailDescription"].ToString();
                                if (detailRow["DeptNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.DeptNo = null;
                                }
                                else
                                {
                                    detailEntity.DeptNo = detailRow["DeptNo"].ToString();
                                }
                                if (detailRow["ProjNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.ProjNo = null;
                                }
                                else
                                {
                                    detailEntity.ProjNo = detailRow["ProjNo"].ToString();
                                }
                                if (detailRow["TaxType"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxType = null;
                                }
                                else
                                {
                                    detailEntity.TaxType = detailRow["TaxType"].ToString();
                                }
                                if (detailRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxExportCountry = null;
                                }
                                else
                                {
                                    detailEntity.TaxExportCountry = detailRow["TaxExportCountry"].ToString();
                                }
                                if (detailRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                {
                                    detailEntity.TaxPermitNo = null;
                                }
                                else
                                {
                                    detailEntity.TaxPermitNo = detailRow["TaxPermitNo"].ToString();
                                }
                                detailEntity.Amount = Convert.ToDecimal(detailRow["Amount"].ToString());
                                if ((detailRow["TaxableAmt"] != DBNull.Value) || (detailRow["TaxableAmt"].ToString() != ""))
                                {
                                    detailEntity.TaxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"].ToString());
                                }
                                if ((detailRow["Tax"] != DBNull.Value) || (detailRow["Tax"].ToString() != ""))
                                {
                                    detailEntity.Tax = Convert.ToDecimal(detailRow["Tax"].ToString());
                                }
                                if ((detailRow["TaxAdjustment"] != DBNull.Value) || (detailRow["TaxAdjustment"].ToString() != ""))
                                {
                                    detailEntity.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"].ToString());
                                }
                                for (int k = 0; k < this.myARCNDTLUDFTable.Count; k++)
                                {
                                    if (detailRow["UDF_" + this.myARCNDTLUDFTable[k].Name] != DBNull.Value)
                                    {
                                        detailEntity.UDF[this.myARCNDTLUDFTable[k].Name] = detailRow["UDF_" + this.myARCNDTLUDFTable[k].Name];
                                    }
                                }
                            }
                            for (int j = 0; j < this.myARCNUDFTable.Count; j++)
                            {
                                if (row["UDF_" + this.myARCNUDFTable[j].Name] != DBNull.Value)
                                {
                                    arcn.UDF[this.myARCNUDFTable[j].Name] = row["UDF_" + this.myARCNUDFTable[j].Name];
                                }
                            }
                            foreach (DataRow knockOffRow in this.myARPaymentKnockOff.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                            {
                                arcn.KnockOff(knockOffRow["KnockOffDocType"].ToString(), knockOffRow["KnockOffDocNo"].ToString(), Convert.ToDecimal(knockOffRow["KnockOffAmt"]));
                            }
                        }
                        // Each note is saved on its own. A failure here is caught below and does
                        // not undo notes saved before it.
                        access.SaveARCN(arcn, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID);
                        hasSaved = true;
                        row["IsImported"] = true;
                    }
                }
                catch (AppException exception)
                {
                    // The exception message replaces whatever StatusDesc held before.
                    row["StatusDesc"] = exception.Message;
                }
                catch (Exception exception2)
                {
                    row["StatusDesc"] = exception2.Message;
                }
            }
            // Saved notes drop out of the master and detail tables, so calling SaveDataSet again
            // only retries the notes that are left.
            this.ClearRowThatImported();
            this.myImportARCNTable.AcceptChanges();
            List<string> docNos = new List<string>();
            foreach (DataRow importRow in this.myImportARCNTable.Rows)
            {
                docNos.Add(importRow["DocNo"].ToString().Trim());
            }
            // The existing notes are reloaded for the import's DocNos, so a later save or
            // validation sees the notes just written as existing.
            this.LoadARCNTable(StringHelper.ToList2String(docNos.ToArray()));
            return hasSaved;
        }

        /// <summary>
        /// Select returns an array, so rows can be removed from the tables while this loop runs.
        /// Knock-off rows are not touched.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach (DataRow row in this.myARCNMaster.Select("IsImported = True"))
            {
                foreach (DataRow detailRow in this.myARCNDetail.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                {
                    this.myARCNDetail.Rows.Remove(detailRow);
                }
                this.myARCNMaster.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Each field gets the position of its upper-cased header in myTextCols, or -1 when that
        /// header is absent. The names must match the forms made in ImportFromTabDelimitedText.
        /// </summary>
        private void TextColumnIndex()
        {
            this.colDocNoIndex = Array.IndexOf<string>(this.myTextCols, "DOCNO");
            this.colDocDateIndex = Array.IndexOf<string>(this.myTextCols, "DOCDATE");
            this.colTaxDateIndex = Array.IndexOf<string>(this.myTextCols, "TAXDATE");
            this.colDebtorCodeIndex = Array.IndexOf<string>(this.myTextCols, "DEBTORCODE");
            this.colDescriptionIndex = Array.IndexOf<string>(this.myTextCols, "DESCRIPTION");
            this.colJournalTypeIndex = Array.IndexOf<string>(this.myTextCols, "JOURNALTYPE");
            this.colCurrencyCodeIndex = Array.IndexOf<string>(this.myTextCols, "CURRENCYCODE");
            this.colCurrencyRateIndex = Array.IndexOf<string>(this.myTextCols, "CURRENCYRATE");
            this.colToTaxCurrencyRateIndex = Array.IndexOf<string>(this.myTextCols, "TOTAXCURRENCYRATE");
            this.colNoteIndex = Array.IndexOf<string>(this.myTextCols, "NOTE");
            this.colDocKeyIndex = Array.IndexOf<string>(this.myTextCols, "DOCKEY");
            this.colCancelledIndex = Array.IndexOf<string>(this.myTextCols, "CANCELLED");
            this.colStatusIndex = Array.IndexOf<string>(this.myTextCols, "STATUS");
            this.colIsJournalIndex = Array.IndexOf<string>(this.myTextCols, "ISJOURNAL");
            this.colCNTypeIndex = Array.IndexOf<string>(this.myTextCols, "CNTYPE");
            this.colRefIndex = Array.IndexOf<string>(this.myTextCols, "REF");
            this.colRefNo2Index = Array.IndexOf<string>(this.myTextCols, "REFNO2");
            this.colInclusiveTaxIndex = Array.IndexOf<string>(this.myTextCols, "INCLUSIVETAX");
            this.colOurInvoiceNoIndex = Array.IndexOf<string>(this.myTextCols, "OURINVOICENO");
            this.colReasonIndex = Array.IndexOf<string>(this.myTextCols, "REASON");
            this.colAccNoIndex = Array.IndexOf<string>(this.myTextCols, "ACCNO");
            this.colToAccountRateIndex = Array.IndexOf<string>(this.myTextCols, "TOACCOUNTRATE");
            this.colDetailDescriptionIndex = Array.IndexOf<string>(this.myTextCols, "DETAILDESCRIPTION");
            this.colProjNoIndex = Array.IndexOf<string>(this.myTextCols, "PROJNO");
            this.colDeptNoIndex = Array.IndexOf<string>(this.myTextCols, "DEPTNO");
            this.colTaxTypeIndex = Array.IndexOf<string>(this.myTextCols, "TAXTYPE");
            this.colTaxExportCountryIndex = Array.IndexOf<string>(this.myTextCols, "TAXEXPORTCOUNTRY");
            this.colTaxPermitNoIndex = Array.IndexOf<string>(this.myTextCols, "TAXPERMITNO");
            this.colTaxableAmtIndex = Array.IndexOf<string>(this.myTextCols, "TAXABLEAMT");
            this.colTaxIndex = Array.IndexOf<string>(this.myTextCols, "TAX");
            this.colTaxAdjustmentIndex = Array.IndexOf<string>(this.myTextCols, "TAXADJUSTMENT");
            this.colAmountIndex = Array.IndexOf<string>(this.myTextCols, "AMOUNT");
            this.colKnockOffDocTypeIndex = Array.IndexOf<string>(this.myTextCols, "KNOCKOFFDOCTYPE");
            this.colKnockOffDocNoIndex = Array.IndexOf<string>(this.myTextCols, "KNOCKOFFDOCNO");
            this.colKnockOffAmtIndex = Array.IndexOf<string>(this.myTextCols, "KNOCKOFFAMT");
        }

        private void CreateARPaymentKnockOffTable()
        {
            this.myARPaymentKnockOff = new DataTable();
            // DocKey is a long here, while the flat table stores it as a string. Both the relation
            // and the DocKey filters join on it.
            this.myARPaymentKnockOff.Columns.AddRange(new DataColumn[] { this.AddColumn("DocKey", typeof(long), true), this.AddColumn("KnockOffDocType", typeof(string), true), this.AddColumn("KnockOffDocNo", typeof(string), true), this.AddColumn("KnockOffAmt", typeof(decimal), true) });
        }

        /// <summary>
        /// Without a default value, the column defaults to DBNull. Without a UDF type, no extended
        /// property is added.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return this.AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return this.AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn column = new DataColumn {
                DataType = columnType,
                AllowDBNull = allowDBNull
            };
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            if (udfType.Length != 0)
            {
                column.ExtendedProperties.Add("UDFType", udfType);
            }
            return column;
        }

        /// <summary>
        /// These are the font and size for the rich-text UDF conversion during parse and master
        /// insert. They must be set before the import if any UDF is of RTF type.
        /// </summary>
        public string RichTextFont
        {
            get;
            set;
        }

        public int RichTextSize
        {
            get;
            set;
        }

        /// <summary>
        /// SaveDataSet passes this on to the data access before it saves anything.
        /// </summary>
        public bool AllowByPassTaxTransSeverity
        {
            get
            {
                return myAllowByPassTaxTransSeverity;
            }
            set
            {
                myAllowByPassTaxTransSeverity = value;
            }
        }

        /// <summary>
        /// This and the Col*Index properties below return the header positions from
        /// TextColumnIndex. They return 0 until the first import and -1 for a header the text
        /// lacks.
        /// </summary>
        public int ColDocNoIndex
        {
            get
            {
                return this.colDocNoIndex;
            }
        }

        public int ColDocDateIndex
        {
            get
            {
                return this.colDocDateIndex;
            }
        }

        public int ColTaxDateIndex
        {
            get
            {
                return this.colTaxDateIndex;
            }
        }

        public int ColDebtorCodeIndex
        {
            get
            {
                return this.colDebtorCodeIndex;
            }
        }

        public int ColDescriptionIndex
        {
            get
            {
                return this.colDescriptionIndex;
            }
        }

        public int ColJournalTypeIndex
        {
            get
            {
                return this.colJournalTypeIndex;
            }
        }

        public int ColCurrencyCodeIndex
        {
            get
            {
                return this.colCurrencyCodeIndex;
            }
        }

        public int ColCurrencyRateIndex
        {
            get
            {
                return this.colCurrencyRateIndex;
            }
        }

        public int ColToTaxCurrencyRateIndex
        {
            get
            {
                return this.colToTaxCurrencyRateIndex;
            }
        }

        public int ColInclusiveTaxIndex
        {
            get
            {
                return this.colInclusiveTaxIndex;
            }
        }

        public int ColNoteIndex
        {
            get
            {
                return this.colNoteIndex;
            }
        }

        public int ColDocKeyIndex
        {
            get
            {
                return this.colDocKeyIndex;
            }
        }

        public int ColCancelledIndex
        {
            get
            {
                return this.colCancelledIndex;
            }
        }

        public int ColStatusIndex
        {
            get
            {
                return this.colStatusIndex;
            }
        }

        public int ColIsJournalIndex
        {
            get
            {
                return this.colIsJournalIndex;
            }
        }

        public int ColCNTypeIndex
        {
            get
            {
                return this.colCNTypeIndex;
            }
        }

        public int ColRefIndex
        {
            get
            {
                return this.colRefIndex;
            }
        }

        public int ColRefNo2Index
        {
            get
            {
                return this.colRefNo2Index;
            }
        }

        public int ColOurInvoiceNoIndex
        {
            get
            {
                return this.colOurInvoiceNoIndex;
            }
        }

        public int ColReasonIndex
        {
            get
            {
                return this.colReasonIndex;
            }
        }

        public int ColAccNoIndex
        {
            get
            {
                return this.colAccNoIndex;
            }
        }

        public int ColToAccountRateIndex
        {
            get
            {
                return this.colToAccountRateIndex;
            }
        }

        public int ColDetailDescriptionIndex
        {
            get
            {
                return this.colDetailDescriptionIndex;
            }
        }

        public int ColProjNoIndex
        {
            get
            {
                return this.colProjNoIndex;
            }
        }

        public int ColDeptNoIndex
        {
            get
            {
                return this.colDeptNoIndex;
            }
        }

        public int ColTaxTypeIndex
        {
            get
            {
                return this.colTaxTypeIndex;
            }
        }

        public int ColTaxExportCountryIndex
        {
            get
            {
                return this.colTaxExportCountryIndex;
            }
        }

        public int ColTaxPermitNoIndex
        {
            get
            {
                return this.colTaxPermitNoIndex;
            }
        }

        public int ColTaxableAmtIndex
        {
            get
            {
                return this.colTaxableAmtIndex;
            }
        }

        public int ColTaxIndex
        {
            get
            {
                return this.colTaxIndex;
            }
        }

        public int ColTaxAdjustmentIndex
        {
            get
            {
                return this.colTaxAdjustmentIndex;
            }
        }

        public int ColAmountIndex
        {
            get
            {
                return this.colAmountIndex;
            }
        }

        public int ColKnockOffDocTypeIndex
        {
            get
            {
                return this.colKnockOffDocTypeIndex;
            }
        }

        public int ColKnockOffDocNoIndex
        {
            get
            {
                return this.colKnockOffDocNoIndex;
            }
        }

        public int ColKnockOffAmtIndex
        {
            get
            {
                return this.colKnockOffAmtIndex;
            }
        }

        /// <summary>
        /// Replacing this table skips CreateARCNTable. A substitute needs the same column names,
        /// RowNo included, or the import will fail.
        /// </summary>
        public DataTable ImportARCNTable
        {
            get
            {
                return this.myImportARCNTable;
            }
            set
            {
                this.myImportARCNTable = value;
            }
        }

        /// <summary>
        /// This reads the existing-note DataSet directly, so it cannot be used until LoadARCNTable
        /// or DBIphistDataSet has supplied that DataSet.
        /// </summary>
        public DataTable ARCNTable
        {
            get
            {
                return this.myDBARCNDataSet.Tables["ARCN"];
            }
        }

        public DataTable ARCNDetailTable
        {
            get
            {
                return this.myDBARCNDataSet.Tables["ARCNDetail"];
            }
        }

        public DataTable ARPaymentKnockOffTable
        {
            get
            {
                return this.myDBARCNDataSet.Tables["ARPaymentKnockOff"];
            }
        }

        /// <summary>
        /// This holds the notes with their Status, StatusDesc and Successed results. It is null
        /// before the first import, and it loses saved rows after SaveDataSet.
        /// </summary>
        public DataTable ImportARCNMasterTable
        {
            get
            {
                return this.myARCNMaster;
            }
        }

        public DataTable ImportARCNDetailTable
        {
            get
            {
                return this.myARCNDetail;
            }
        }

        public DataTable ImportARPaymentKnockOffTable
        {
            get
            {
                return this.myARPaymentKnockOff;
            }
        }

        /// <summary>
        /// This and the lookup properties below read myFKDataSet, so LoadFKTable must have filled
        /// it before validation runs.
        /// </summary>
        public DataTable DebtorTable
        {
            get
            {
                return this.myFKDataSet.Tables["Debtor"];
            }
        }

        public DataTable JournalTypeARCNTable
        {
            get
            {
                return this.myFKDataSet.Tables["JournalTypeARCN"];
            }
        }

        public DataTable JournalTypeJournalEntryTable
        {
            get
            {
                return this.myFKDataSet.Tables["JournalTypeJournalEntry"];
            }
        }

        public DataTable ProjectTable
        {
            get
            {
                return this.myFKDataSet.Tables["Project"];
            }
        }

        public DataTable DepartmentTable
        {
            get
            {
                return this.myFKDataSet.Tables["Department"];
            }
        }

        public DataTable CNTypeTable
        {
            get
            {
                return this.myFKDataSet.Tables["CNType"];
            }
        }

        public DataTable TaxTypeTable
        {
            get
            {
                return this.myFKDataSet.Tables["TaxType"];
            }
        }

        public DataTable AccountTable
        {
            get
            {
                return this.myFKDataSet.Tables["Account"];
            }
        }

        public DataTable CurrencyTable
        {
            get
            {
                return this.myFKDataSet.Tables["Currency"];
            }
        }

        public DataTable ARInvoiceTable
        {
            get
            {
                return this.myFKDataSet.Tables["ARInvoice"];
            }
        }

        public DataTable ARDebitNoteTable
        {
            get
            {
                return this.myFKDataSet.Tables["ARDebitNote"];
            }
        }

        /// <summary>
        /// This exposes the existing-note DataSet that ARCNTable and the other properties read.
        /// Setting it replaces what LoadARCNTable loaded.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get
            {
                return this.myDBARCNDataSet;
            }
            set
            {
                this.myDBARCNDataSet = value;
            }
        }

        /// <summary>
        /// These are the upper-cased header names from the last parse. Setting them changes the
        /// names the length checks look up by index.
        /// </summary>
        public string[] TextCols
        {
            get
            {
                return this.myTextCols;
            }
            set
            {
                this.myTextCols = value;
            }
        }

        /// <summary>
        /// Only the exact value "Update" lets an existing DocNo through validation as an update.
        /// </summary>
        public string DuplicateDocNoAction
        {
            get
            {
                return this.duplicateDocNoAction;
            }
            set
            {
                this.duplicateDocNoAction = value;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
            set
            {
                this.myDBSetting = value;
            }
        }

        /// <summary>
        /// These are the parse messages, one per line. An empty value after a call that returned
        /// true means every cell converted.
        /// </summary>
        public string Error
        {
            get
            {
                return this.myError;
            }
            set
            {
                this.myError = value;
            }
        }
    }
}
