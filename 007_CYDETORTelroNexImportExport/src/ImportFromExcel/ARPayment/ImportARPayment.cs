/*
 * Imports accounts receivable payment receipts from tab-delimited text, checks them against
 * database lookups and saves them through the ARPayment data access layer.
 * ImportFromTabDelimitedText reads the first row as headers and fills a flat import table. It then
 * calls the virtual loaders for existing receipts and lookup tables, and InsertIntoDataSet splits
 * the flat rows into master, detail and knock-off tables linked by a generated DocKey, running
 * UpdateDataSet to set each receipt's Status. SaveDataSet later creates or updates one receipt per
 * master row not marked Error, then drops the saved rows and reloads existing receipts. Instances
 * come from Create, and parsing must run before saving because saving reads the split tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using System.ComponentModel;
using CYDETOR.TelroNex;
using System.Data.SqlClient;

using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using System.IO;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARPayment
{
    /// <summary>
    /// Base class that holds the import state and validation rules. The server-specific subclass
    /// chosen in Create supplies LoadARPaymentTable and LoadFKTable, which are empty here, so the
    /// lookup datasets are only filled when going through that subclass.
    /// </summary>
    public class ImportARPayment
    {

        #region Protected Member
        /// <summary>
        /// The first three names key tables in myDBARPaymentDataSet and the rest key tables in
        /// myFKDataSet. PAYMENTMETHODTABLENAME doubles as the payment method column name in the
        /// import, detail and lookup rows, and TAXTYPETABLENAME doubles as the tax type column name
        /// in the lookup row.
        /// </summary>
        protected const string ARPAYMENTTABLENAME = "ARPayment";
        protected const string ARPAYMENTDETAILTABLENAME = "ARPaymentDetail";
        protected const string ARPAYMENTKNOCKOFFTABLENAME = "ARPaymentKnockOff";
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string CURRENCYTABLENAME = "Currency";
        protected const string ARINVOICETABLENAME = "ARInvoice";
        protected const string ARDEBITNOTETABLENAME = "ARDebitNote";
        protected const string PAYMENTMETHODTABLENAME = "PaymentMethod";

        /// <summary>
        /// Assigned in Create and used for the UDF definitions, the DocNo2 schema lookup, document
        /// numbering, registry reads and the login user ID written into audit fields.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Flat table with one row per data line of the source text, so a single row carries
        /// master, detail and knock-off fields side by side. Its columns come from
        /// CreateARPaymentTable and are matched to header names by ImportFromTabDelimitedText.
        /// </summary>
        private DataTable myImportARPaymentTable;
        /// <summary>
        /// The three split tables are rebuilt by SplitTable on every import and are linked only by
        /// DocKey, a counter local to the import rather than a database key.
        /// </summary>
        private DataTable myARPaymentMaster;
        private DataTable myARPaymentDetail;
        private DataTable myARPaymentKnockOff;

        /// <summary>
        /// myDBARPaymentDataSet holds the stored receipts whose DocNo appears in the import and is
        /// used for duplicate detection; myFKDataSet holds the lookup tables. Both are filled by
        /// the subclass loaders. myImportARPaymentDataSet is rebuilt at the end of
        /// InsertIntoDataSet.
        /// </summary>
        protected DataSet myDBARPaymentDataSet;
        protected DataSet myFKDataSet;
        protected DataSet myImportARPaymentDataSet;

        /// <summary>
        /// Upper-cased, trimmed header cells in source order. The column index fields are positions
        /// in this array, and the length checks read row columns by the names stored here.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Any value other than "Update" makes UpdateDataSet mark a row as Error when its DocNo
        /// already exists among the stored receipts.
        /// </summary>
        private string duplicateDocNoAction;
        /// <summary>
        /// Master UDF fields appear as UDF_ columns in the import table. Detail UDF fields appear
        /// as UDF_DETAIL_ columns there and are renamed to UDF_ in the detail table by
        /// InsertIntoDetailTable.
        /// </summary>
        private CYDETOR.TelroNex.UDF.UDFTable myARPaymentUDFTable;
        private CYDETOR.TelroNex.UDF.UDFTable myARPaymentDTLUDFTable;
        /// <summary>
        /// Copied onto the data access object in SaveDataSet before any receipt is saved.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;

        #region Column Index

        /// <summary>
        /// Positions within myTextCols, set by TextColumnIndex. A value of -1 means the header was
        /// absent, and each length check returns early for that column.
        /// </summary>
        private int colDocNoIndex;
        private int colDocNo2Index;
        private int colDocDateIndex;
        private int colDebtorCodeIndex;
        private int colDescriptionIndex;
        private int colProjNoIndex;
        private int colDeptNoIndex;
        private int colCurrencyCodeIndex;
        private int colToHomeRateIndex;
        private int colToDebtorRateIndex;
        private int colNoteIndex;
        private int colDocKeyIndex;
        private int colCancelledIndex;
        private int colStatusIndex;
        private int colPaymentMethodIndex;
        private int colChequeNoIndex;
        private int colPaymentAmtIndex;
        private int colBankChargeIndex;
        private int colPaymentByIndex;
        private int colFloatDayIndex;
        private int colWithholdingTaxIndex;
        private int colIsRCHQIndex;
        private int colRCHQDateIndex;
        private int colBankChargeTaxTypeIndex;
        private int colBankChargeTaxRefNoIndex;
        private int colBankChargeProjNoIndex;
        private int colBankChargeDeptNoIndex;

        private int colKnockOffDocTypeIndex;
        private int colKnockOffDocNoIndex;
        private int colKnockOffAmtIndex;

        #endregion

        /// <summary>
        /// Cast to DateTimeUtils.DateFormat and passed to ParseDate each time a DOCDATE or RCHQDATE
        /// cell is read. The same format therefore applies to every row and both date columns.
        /// </summary>
        public int DateTimeOption = 0;

        /// <summary>
        /// Collects header name errors and cell conversion errors as newline-separated text.
        /// ImportFromTabDelimitedText resets it at the start, and it can hold text even when that
        /// method returns true.
        /// </summary>
        private string myError;

        #endregion

        #region Public Property

        #region Column Index

        /// <summary>
        /// The index properties return the positions found by TextColumnIndex, which runs inside
        /// InsertIntoDataSet. Before the first import they read 0 because the fields have not been
        /// set.
        /// </summary>
        public int ColDocNoIndex
        {
            get { return colDocNoIndex; }
        }

        public int ColDocNo2Index
        {
            get { return colDocNo2Index; }
        }

        public int ColDocDateIndex
        {
            get { return colDocDateIndex; }
        }

        public int ColDebtorCodeIndex
        {
            get { return colDebtorCodeIndex; }
        }

        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
        }

        public int ColProjNoIndex
        {
            get { return colProjNoIndex; }
        }

        public int ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
        }

        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }

        public int ColToHomeRateIndex
        {
            get { return colToHomeRateIndex; }
        }

        public int ColToDebtorRateIndex
        {
            get { return colToDebtorRateIndex; }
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

        public int ColPaymentMethodIndex
        {
            get { return colPaymentMethodIndex; }
        }
        
        public int ColChequeNoIndex
        {
            get { return colChequeNoIndex; }
        }

        public int ColPaymentAmtIndex
        {
            get { return colPaymentAmtIndex; }
        }

        public int ColBankChargeIndex
        {
            get { return colBankChargeIndex; }
        }

        public int ColPaymentByIndex
        {
            get { return colPaymentByIndex; }
        }

        public int ColFloatDayIndex
        {
            get { return colFloatDayIndex; }
        }

        public int ColWithholdingTaxIndex
        {
            get { return colWithholdingTaxIndex; }
        }

        public int ColIsRCHQIndex
        {
            get { return colIsRCHQIndex; }
        }

        public int ColRCHQDateIndex
        {
            get { return colRCHQDateIndex; }
        }

        public int ColBankChargeTaxTypeIndex
        {
            get { return colBankChargeTaxTypeIndex; }
        }

        public int ColBankChargeTaxRefNoIndex
        {
            get { return colBankChargeTaxRefNoIndex; }
        }

        public int ColBankChargeProjNoIndex
        {
            get { return colBankChargeProjNoIndex; }
        }

        public int ColBankChargeDeptNoIndex
        {
            get { return colBankChargeDeptNoIndex; }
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

        /// <summary>
        /// Created by CreateARPaymentTable. A replacement table must keep the same column names,
        /// because the parsing, splitting and saving code looks up columns by name.
        /// </summary>
        public DataTable ImportARPaymentTable
        {
            get { return myImportARPaymentTable; }
            set { myImportARPaymentTable = value; }
        }

        /// <summary>
        /// These read from myDBARPaymentDataSet, so LoadARPaymentTable must have filled it first.
        /// The DataTableCollection indexer returns null when no table has the given name.
        /// </summary>
        public DataTable ARPaymentTable
        {
            get { return myDBARPaymentDataSet.Tables[ARPAYMENTTABLENAME]; }
        }

        public DataTable ARPaymentDetailTable
        {
            get { return myDBARPaymentDataSet.Tables[ARPAYMENTDETAILTABLENAME]; }
        }

        public DataTable ARPaymentKnockOffTable
        {
            get { return myDBARPaymentDataSet.Tables[ARPAYMENTKNOCKOFFTABLENAME]; }
        }

        /// <summary>
        /// Null until the first import runs SplitTable, and replaced by new table objects on every
        /// import. Callers holding an earlier reference keep seeing the old rows.
        /// </summary>
        public DataTable ImportARPaymentMasterTable
        {
            get { return myARPaymentMaster; }
        }

        public DataTable ImportARPaymentDetailTable
        {
            get { return myARPaymentDetail; }
        }

        public DataTable ImportARPaymentKnockOffTable
        {
            get { return myARPaymentKnockOff; }
        }
         
        /// <summary>
        /// UpdateDataSet and UpdateDataSetOnKnockOff call Rows.Find and Rows.Contains on these
        /// tables. ADO.NET requires a primary key for those calls, so the loader must define one on
        /// the lookup code of each table.
        /// </summary>
        public DataTable DebtorTable
        {
            get { return myFKDataSet.Tables[DEBTORTABLENAME]; }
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

        public DataTable CurrencyTable
        {
             get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        public DataTable ARInvoiceTable
        {
             get { return myFKDataSet.Tables[ARINVOICETABLENAME]; }
        }

        public DataTable ARDebitNoteTable
        {
             get { return myFKDataSet.Tables[ARDEBITNOTETABLENAME]; }
        }

        public DataTable PaymentMethodTable
        {
             get { return myFKDataSet.Tables[PAYMENTMETHODTABLENAME]; }
        }

        /// <summary>
        /// Exposes the stored receipt dataset under another name. Setting it replaces the data that
        /// DocNo duplicate checks and the update path in SaveDataSet depend on.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return myDBARPaymentDataSet; }
            set { myDBARPaymentDataSet = value; }
        }

        /// <summary>
        /// Normally set by ImportFromTabDelimitedText. Replacing it alters which columns the length
        /// checks read and which positions TextColumnIndex finds.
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

        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Font and size handed to Rtf.ToRichText whenever a RichText UDF value is converted from
        /// plain text.
        /// </summary>
        public string RichTextFont { get; set; }
        
        public int RichTextSize { get; set; }

        public bool AllowByPassTaxTransSeverity
        {
            get
            {
                return this.myAllowByPassTaxTransSeverity;
            }
            set
            {
                this.myAllowByPassTaxTransSeverity = value;
            }
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// Internal so that callers outside the assembly go through Create, which sets the DB
        /// setting, UDF tables and import table that every other member expects.
        /// </summary>
        internal ImportARPayment()
        {

        }

        /// <summary>
        /// Only DBServerType.SQL yields an instance, of the ImportARPaymentSQL subclass. Every
        /// other server type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportARPayment Create(DBSetting dbSetting)
        {
            ImportARPayment result = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new ImportARPaymentSQL();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            result.myDBSetting = dbSetting;
            // The UDF tables must exist before CreateARPaymentTable runs, because that method adds
            // one import column per master and per detail UDF field.
            result.myARPaymentUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(ARPAYMENTTABLENAME, dbSetting);
            result.myARPaymentDTLUDFTable = new CYDETOR.TelroNex.UDF.UDFTable("ARPaymentDTL", dbSetting);
            result.CreateARPaymentTable();
            return result;
        }

        /// <summary>
        /// Returns false when the text has no rows, when no header is DOCNO, or when no data lines
        /// remain. Header names are matched case-insensitively, unknown headers only add to Error,
        /// and cell conversion failures are logged but do not reject the line.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";
            DataTable mySourceTable = Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (mySourceTable.Rows.Count == 0)
                return false;

            // Row 0 is always the header row. Upper-casing lets a header such as "docno" match the
            // mixed-case column "DocNo", since DataColumnCollection lookups ignore case when no
            // exact match exists.
            myTextCols = new string[mySourceTable.Columns.Count];
            for (int i = 0; i < mySourceTable.Columns.Count; i++)
                myTextCols[i] = mySourceTable.Rows[0][i].ToString().ToUpperInvariant().Trim();
            
            // Clearing keeps rows from an earlier call from merging with this import.
            myImportARPaymentTable.Clear();
            bool mergeColFound = false;
            // An unknown header adds a message but does not stop the import. Its cells are skipped
            // later because IndexOf returns -1 for that name.
            foreach (string t in myTextCols)
            {
                if (t == "DOCNO")
                    mergeColFound = true;
                if (!myImportARPaymentTable.Columns.Contains(t))
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, t) + Environment.NewLine;
            }
            // DOCNO is the one required header. Without it the method stops before reading any
            // data lines, although Error may already hold column messages.
            if (!mergeColFound)
                return false;
            // Starts at 1 to skip the header. RowNo is the source row index, so the first data
            // line gets RowNo 1 and the third gets 3.
            for (int row = 1; row < mySourceTable.Rows.Count; row++)
            {
                DataRow sourceRow = mySourceTable.Rows[row];
                DataRow targetRow = myImportARPaymentTable.NewRow();
                targetRow.BeginEdit();
                for (int col = 0; col < myTextCols.Length; col++)
                {
                    string columnName = myTextCols[col];
                    int targetColIndex = myImportARPaymentTable.Columns.IndexOf(columnName);
                    if (targetColIndex >= 0)
                    {
                        // A cell that fails conversion keeps the column default. Its exception
                        // message is added to Error only when the trimmed cell text is non-empty,
                        // so blank cells that fail are dropped silently.
                        try
                        {
                            if (columnName == "DOCDATE")
                            {
                                CYDETOR.Misc.DateTimeUtils.DateFormat dateFormat = (CYDETOR.Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                targetRow[columnName] = Misc.DateTimeUtils.ParseDate(sourceRow[col].ToString(), dateFormat);
                                DateTimeOption = (int)dateFormat;
                            }
                            else if (columnName == "RCHQDATE")
                            {
                                CYDETOR.Misc.DateTimeUtils.DateFormat dateFormat = (CYDETOR.Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                // A blank RCHQDATE cell is skipped and keeps DBNull. The RCHQ
                                // checks in UpdateDataSet and SaveDataSet treat DBNull as no date.
                                if(sourceRow[col].ToString().Length>0)
                                    targetRow[columnName] = Misc.DateTimeUtils.ParseDate(sourceRow[col].ToString(), dateFormat);
                                DateTimeOption = (int)dateFormat;
                            }
                            else
                            {
                                // UDF_DETAIL_ columns also start with "UDF_", so both master and
                                // detail RichText UDFs are converted here. The UDFType extended
                                // property exists on every UDF column because AddColumn sets it.
                                if (columnName.StartsWith("UDF_") &&
                                    targetRow.Table.Columns[targetColIndex].ExtendedProperties["UDFType"].ToString() == UDFType.RichText.ToString())
                                    targetRow[targetColIndex] = Misc.Rtf.ToRichText(this.RichTextFont, this.RichTextSize, sourceRow[col].ToString().TrimEnd());
                                else
                                    targetRow[targetColIndex] = sourceRow[col].ToString().TrimEnd();
                            }
                        }
                        catch (Exception ex) { if (sourceRow[col].ToString().Trim().Length > 0) myError += ex.Message + Environment.NewLine; }
                    }
                }
                // RowNo ties each split master row back to its source line, so messages can be
                // traced to that line.
                targetRow["RowNo"] = row;
                targetRow.EndEdit();
                myImportARPaymentTable.Rows.Add(targetRow);
            }

            #region FK Index

            // KnockOffDocType must equal "RI" or "RD" exactly, with no trimming or case folding.
            // The lists are joined by ToList2String and passed to the loaders so that only the
            // receipts and knock-off documents named in the import are fetched.
            List<string> masterDocNo = new List<string>();
            List<string> apDocNo = new List<string>();
            List<string> arDocNo = new List<string>();

            foreach (DataRow r in myImportARPaymentTable.Rows)
            {
                masterDocNo.Add(r["DocNo"].ToString().Trim());
                
                if (r["KnockOffDocType"].ToString().Equals("RI"))
                   arDocNo.Add(r["KnockOffDocNo"].ToString().Trim());
                else if (r["KnockOffDocType"].ToString().Equals("RD"))
                    apDocNo.Add(r["KnockOffDocNo"].ToString().Trim());
            }
            // The loaders must run before InsertIntoDataSet, because the validation there looks up
            // debtors, projects, departments, payment methods, tax types, knock-off documents and
            // existing DocNos in the loaded tables.
            LoadARPaymentTable(Misc.StringHelper.ToList2String(masterDocNo.ToArray()));
            LoadFKTable(Misc.StringHelper.ToList2String(arDocNo.ToArray()), Misc.StringHelper.ToList2String(apDocNo.ToArray()));
        
            #endregion

            InsertIntoDataSet();
            // Marks the parsed rows as unchanged, so the flat table reports no pending edits
            // afterwards.
            myImportARPaymentTable.AcceptChanges();

            // A row is added for every data line, so this is true whenever the text had at least
            // one line after the header and the DOCNO header was present.
            if (myImportARPaymentTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// TextColumnIndex must run before SplitTable, because SplitTable calls
        /// InsertIntoMasterTable, which runs UpdateDataSet and its length checks using those
        /// indexes. Each master row is then validated again with its knock-off and detail rows, and
        /// its TotalAmount is set.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();
            SplitTable();
            foreach (DataRow rMaster in myARPaymentMaster.Rows)
            {
                //Knock Off Details
                string strStatusDescKnockOff = "";
                // Knock-off messages are only gathered here. They reach the master row's
                // StatusDesc when UpdateDataSet receives them as the seed for a detail line.
                foreach (DataRow rKnockOff in myARPaymentKnockOff.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                {
                   strStatusDescKnockOff += UpdateDataSetOnKnockOff(rKnockOff); //knock off verification
 
                }
                //Payment Details
                decimal paymentAmount = 0;
                // The receipt is validated again once for each payment line. Each call starts
                // from the knock-off text plus the messages of the earlier lines, so an error on
                // any line keeps the receipt failed.
                string strStatusDescDetail = strStatusDescKnockOff;
                // A master with no detail rows keeps the status from its first validation in
                // InsertIntoMasterTable. Its knock-off messages are never applied, and its
                // TotalAmount becomes 0.
                foreach (DataRow rDetail in myARPaymentDetail.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                {
                    UpdateDataSet(rMaster, rDetail, strStatusDescDetail, true);
                    strStatusDescDetail = rMaster["StatusDesc"].ToString();
                    // TotalAmount is the sum of detail PaymentAmt values. For example, lines of
                    // 100 and 250.50 give 350.50; knock-off amounts are not included.
                    paymentAmount += CYDETOR.Data.Convert.ToDecimal(rDetail["PaymentAmt"]);
                }
                rMaster["TotalAmount"] = paymentAmount;
            }
            DataColumn parentColumn = myARPaymentMaster.Columns["DocKey"];
            DataColumn childColumn = myARPaymentDetail.Columns["DocKey"];
            DataColumn childKnockOffColumn = myARPaymentKnockOff.Columns["DocKey"];

            // A DataTable can belong to only one DataSet. This works because SplitTable builds new
            // table objects on every import.
            myImportARPaymentDataSet = new DataSet();
            myImportARPaymentDataSet.Tables.Add(myARPaymentMaster);
            myImportARPaymentDataSet.Tables.Add(myARPaymentDetail);
            myImportARPaymentDataSet.Tables.Add(myARPaymentKnockOff);
            // Passing false creates the relations for navigation only, without foreign key
            // constraints. Detail or knock-off rows whose DocKey matches no master row are
            // therefore allowed.
            myImportARPaymentDataSet.Relations.Add("MasterDetailRelation", parentColumn, childColumn, false);
            myImportARPaymentDataSet.Relations.Add("MasterKnockOffRelation", parentColumn, childKnockOffColumn, false);
        }

        /// <summary>
        /// Returns true when at least one receipt saved. Each master row is handled in its own try
        /// block, so one failure only sets that row's StatusDesc and the loop continues with the
        /// next row.
        /// </summary>
        public bool SaveDataSet()
        {
            bool result = false;
            myImportARPaymentTable.AcceptChanges();

            // One data access object serves every row. The entity created here is replaced on each
            // pass by a loaded or new receipt.
            ARAP.ARPayment.ARPaymentDataAccess da = ARAP.ARPayment.ARPaymentDataAccess.Create(myDBSetting);
            ARAP.ARPayment.ARPaymentEntity hist = da.NewARPayment();
            da.AllowByPassTaxTransSeverity = this.myAllowByPassTaxTransSeverity;
            
            foreach (DataRow rMaster in myARPaymentMaster.Rows)
            {
                try
                {
                    // Rows whose Status equals the localized Error code are skipped. That code
                    // marks rows that failed validation or the duplicate DocNo check.
                    if (rMaster["Status"].ToString()==Localizer.GetString(ImportExportStringId.Code_Error)) continue;
                    try
                    {
                        // ToSingleQuoteString escapes quotes in the DocNo for the Select filter.
                        // If the lookup or GetARPayment throws, hist becomes null and the row is
                        // saved as a new receipt.
                        DataRow[] r = ARPaymentTable.Select("DocNo ='" + Misc.StringHelper.ToSingleQuoteString(rMaster["DocNo"].ToString().Trim()) + "'");
                        if (r.Length > 0)
                            hist = da.GetARPayment(CYDETOR.Data.Convert.ToInt64(r[0]["DocKey"]));
                        else
                            hist = null;
                    }
                    catch (Exception)
                    {
                        hist = null;
                    }
                    // New receipt path: every master field is copied as given, with blank DeptNo
                    // and ProjNo stored as null rather than as empty strings.
                    if (hist == null)
                    {
                        hist = da.NewARPayment();
                        hist.DebtorCode = rMaster["DebtorCode"].ToString();
                        // A DocNo of "<<NEW>>", compared after trimming and upper-casing, asks for
                        // a generated number. The number is written back into rMaster so the grid
                        // shows it and hist.DocNo below picks it up.
                        if (rMaster["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            Document.Document document = Document.Document.CreateDocument(myDBSetting);
                            bool allowDocNoFollowFirstPaymentMethod = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod());
                            bool created = false;
                            // With the registry option on, numbering follows the PaymentMethod of
                            // the first detail row for this DocKey. created stays false when there
                            // is no detail row or its payment method is blank, and the code then
                            // falls back to the "OR" numbering.
                            if (allowDocNoFollowFirstPaymentMethod)
                            {
                                DataRow[] r = myARPaymentDetail.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'");
                                if (r.Length > 0)
                                {
                                    string paymentMetno = r[0][PAYMENTMETHODTABLENAME].ToString();
                                    if (paymentMetno.Length > 0)
                                    {
                                        string docNo = document.IncreaseNextNumber(paymentMetno, false, CYDETOR.Data.Convert.ToDateTime(rMaster["DocDate"]));
                                        rMaster["DocNo"] = docNo;
                                        created = true;
                                    }
                                }
                            }
                            if (!created)
                            {
                                string docNo = document.IncreaseNextNumber("OR", "", CYDETOR.Data.Convert.ToDateTime(rMaster["DocDate"]));
                                rMaster["DocNo"] = docNo;
                            }
                        }
                        // Because of the block above, DocNo here is either the value from the
                        // source or the newly generated number.
                        hist.DocNo = rMaster["DocNo"].ToString();
                        hist.DocNo2 = rMaster["DocNo2"].ToString();
                        hist.DocDate = CYDETOR.Data.Convert.ToDateTime(rMaster["DocDate"]);
                        hist.DebtorCode = rMaster["DebtorCode"].ToString();
                        hist.Description = rMaster["Description"].ToString();
                        if (rMaster["DeptNo"].ToString().Trim().Length==0)
                            hist.DeptNo = null;
                        else
                            hist.DeptNo = rMaster["DeptNo"].ToString();
                        
                        if (rMaster["ProjNo"].ToString().Trim().Length==0)
                            hist.ProjNo = null;
                        else
                            hist.ProjNo = rMaster["ProjNo"].ToString();
                        hist.CurrencyCode = rMaster["CurrencyCode"].ToString();
                        hist.ToDebtorRate = CYDETOR.Data.Convert.ToDecimal(rMaster["ToDebtorRate"]);
                        hist.ToHomeRate = CYDETOR.Data.Convert.ToDecimal(rMaster["ToHomeRate"].ToString());
                        hist.Note = rMaster["Note"].ToString();                       
                        // One detail entity is added for each detail row sharing this DocKey, in
                        // the order Select returns the rows.
                        foreach (DataRow rDetail in myARPaymentDetail.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            ARAP.ARPayment.ARPaymentDTLEntity dtl = hist.NewDetail();
                            dtl.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                            dtl.ChequeNo = rDetail["ChequeNo"].ToString();
                            dtl.PaymentAmt = CYDETOR.Data.Convert.ToDecimal(rDetail["PaymentAmt"]);
                            dtl.BankCharge = CYDETOR.Data.Convert.ToDecimal(rDetail["BankCharge"]);
                            // A blank BankChargeTaxType or BankChargeTaxRefNo is stored as
                            // DBNull.Value, while a blank BankChargeDeptNo or BankChargeProjNo is
                            // stored as null.
                            if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0)
                                dtl.BankChargeTaxType = DBNull.Value;
                            else
                                dtl.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();
                            dtl.ToBankRate = CYDETOR.Data.Convert.ToDecimal(rDetail["ToBankRate"]);
                            dtl.PaymentBy = rDetail["PaymentBy"].ToString();
                            dtl.FloatDay = CYDETOR.Data.Convert.ToInt32(rDetail["FloatDay"]);
                            // "T" sets IsRCHQ and reads RCHQDate; any other text clears IsRCHQ.
                            // When the cell is DBNull, neither property is set here. The import
                            // column defaults to 'F'.
                            if (rDetail["IsRCHQ"] != DBNull.Value)
                            {
                                if (rDetail["IsRCHQ"].ToString() == "T")
                                {
                                    dtl.IsRCHQ = true;
                                    dtl.RCHQDate = CYDETOR.Data.Convert.ToDateTime(rDetail["RCHQDate"]);
                                }
                                else
                                {
                                    dtl.IsRCHQ = false;
                                }
                            }

                            
                            if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeDeptNo = null;
                            else
                                dtl.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();
                            
                            if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeProjNo = null;
                            else
                                dtl.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();

                            if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeTaxRefNo = DBNull.Value;
                            else
                                dtl.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();
                            
                            //udf
                            for (int i = 0; i < myARPaymentDTLUDFTable.Count; i++)
                            {
                                // Detail UDF values are read from the UDF_ columns of the detail
                                // row, filled from UDF_DETAIL_ columns in InsertIntoDetailTable.
                                // Only non-null values are assigned, so DBNull leaves the entity
                                // value unchanged.
                                if (rDetail["UDF_" + myARPaymentDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    ((BaseRecord)dtl).UDF[myARPaymentDTLUDFTable[i].Name] = rDetail["UDF_" + myARPaymentDTLUDFTable[i].Name];
                                }

                            }
                        }
                        
                        //udf
                        for (int i = 0; i < myARPaymentUDFTable.Count; i++)
                        {
                            // Master UDF values are copied only when present in the import row, so
                            // a DBNull cell leaves the new receipt's UDF value unchanged.
                            if (rMaster["UDF_" + myARPaymentUDFTable[i].Name] != System.DBNull.Value)
                            {
                                hist.UDF[myARPaymentUDFTable[i].Name] = rMaster["UDF_" + myARPaymentUDFTable[i].Name];
                            }

                        }


                        //knock off
                        foreach (DataRow rKnockOff in myARPaymentKnockOff.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            // Each knock-off row is applied with its document type, document
                            // number and amount. The document was checked in
                            // UpdateDataSetOnKnockOff only when the row reached the detail pass.
                            hist.KnockOff(rKnockOff["KnockOffDocType"].ToString(), rKnockOff["KnockOffDocNo"].ToString(), CYDETOR.Data.Convert.ToDecimal(rKnockOff["KnockOffAmt"])); 
                        }
                    }
                    else
                    {

                        // Update path: DocNo2, DebtorCode, Description and Note overwrite the
                        // stored receipt only when non-blank, and DocDate only when not null.
                        // DeptNo and ProjNo are always written, so a blank cell clears the stored
                        // value.
                        if (rMaster["DocNo2"] != DBNull.Value && rMaster["DocNo2"].ToString().Trim() != "")
                            hist.DocNo2 = rMaster["DocNo2"].ToString();
                        if (rMaster["DocDate"] != DBNull.Value)
                            hist.DocDate = CYDETOR.Data.Convert.ToDateTime(rMaster["DocDate"]);
                        if (rMaster["DebtorCode"] != DBNull.Value && rMaster["DebtorCode"].ToString().Trim() != "")
                        {
                            // Changing the debtor also sets CurrencyCode from that debtor's
                            // record. The CurrencyCode column of the import is not read on this
                            // path.
                            hist.DebtorCode = rMaster["DebtorCode"].ToString();
                            DataRow customER = DebtorTable.Rows.Find(rMaster["DebtorCode"]);
                            hist.CurrencyCode = customER["CurrencyCode"].ToString();
                        }
                        if (rMaster["Description"] != DBNull.Value && rMaster["Description"].ToString().Trim() != "")
                            hist.Description = rMaster["Description"].ToString();
                        if (rMaster["DeptNo"].ToString().Trim().Length == 0)
                            hist.DeptNo = null;
                        else
                            hist.DeptNo = rMaster["DeptNo"].ToString();
                        
                        if (rMaster["ProjNo"].ToString().Trim().Length == 0)
                            hist.ProjNo = null;
                        else
                            hist.ProjNo = rMaster["ProjNo"].ToString();

                        // A zero or blank rate keeps the stored rate. This matches UpdateDataSet,
                        // which rejects zero rates only for new receipts.
                        if (CYDETOR.Data.Convert.ToDecimal(rMaster["ToHomeRate"]) != 0 && rMaster["ToHomeRate"] != DBNull.Value && rMaster["ToHomeRate"].ToString().Trim() != "")
                            hist.ToHomeRate = CYDETOR.Data.Convert.ToDecimal(rMaster["ToHomeRate"]);
                        if (CYDETOR.Data.Convert.ToDecimal(rMaster["ToDebtorRate"]) != 0 && rMaster["ToDebtorRate"] != DBNull.Value && rMaster["ToDebtorRate"].ToString().Trim() != "")
                            hist.ToDebtorRate = CYDETOR.Data.Convert.ToDecimal(rMaster["ToDebtorRate"]);
                        if (rMaster["Note"] != DBNull.Value && rMaster["Note"].ToString().Trim() != "")
                            hist.Note = rMaster["Note"].ToString();

                        // Existing knock-offs and details are cleared before rebuilding, so the
                        // imported lines replace the stored lines rather than adding to them.
                        hist.ClearKnockOff();
                        hist.ClearDetails();     
                        
                        foreach (DataRow rDetail in myARPaymentDetail.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            ARAP.ARPayment.ARPaymentDTLEntity dtl = hist.NewDetail();
                            dtl.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                            dtl.ChequeNo = rDetail["ChequeNo"].ToString();
                            dtl.PaymentAmt = CYDETOR.Data.Convert.ToDecimal(rDetail["PaymentAmt"]);
                            dtl.BankCharge = CYDETOR.Data.Convert.ToDecimal(rDetail["BankCharge"]);
                            if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0)
                                dtl.BankChargeTaxType = DBNull.Value;
                            else
                                dtl.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();
                            dtl.ToBankRate = CYDETOR.Data.Convert.ToDecimal(rDetail["ToBankRate"]);
                            dtl.PaymentBy = rDetail["PaymentBy"].ToString();
                            dtl.FloatDay = CYDETOR.Data.Convert.ToInt32(rDetail["FloatDay"]);
                            if (rDetail["IsRCHQ"] != DBNull.Value)
                            {
                                if (rDetail["IsRCHQ"].ToString() == "T")
                                {
                                    dtl.IsRCHQ = true;
                                    dtl.RCHQDate = CYDETOR.Data.Convert.ToDateTime(rDetail["RCHQDate"].ToString());
                                }
                                else
                                {
                                    dtl.IsRCHQ = false;
                                }

                            }
                            if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeDeptNo = null;
                            else
                                dtl.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();
                            
                            if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeProjNo = null;
                            else
                                dtl.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();

                            if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                dtl.BankChargeTaxRefNo = DBNull.Value;
                            else
                                dtl.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();
                            //udf
                            for (int i = 0; i < myARPaymentDTLUDFTable.Count; i++)
                            {
                                if (rDetail["UDF_" + myARPaymentDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    ((BaseRecord)dtl).UDF[myARPaymentDTLUDFTable[i].Name] = rDetail["UDF_" + myARPaymentDTLUDFTable[i].Name];
                                }

                            }
                        }
                        //udf
                        for (int i = 0; i < myARPaymentUDFTable.Count; i++)
                        {
                            if (rMaster["UDF_" + myARPaymentUDFTable[i].Name] != System.DBNull.Value)
                            {
                                hist.UDF[myARPaymentUDFTable[i].Name] = rMaster["UDF_" + myARPaymentUDFTable[i].Name];
                            }

                        }
                        //knock off
                        foreach (DataRow rKnockOff in myARPaymentKnockOff.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                        {
                            hist.KnockOff(rKnockOff["KnockOffDocType"].ToString(), rKnockOff["KnockOffDocNo"].ToString(), CYDETOR.Data.Convert.ToDecimal(rKnockOff["KnockOffAmt"])); 
                        }
                    }

                    // Saves under the login user. Any exception from building or saving the
                    // receipt is caught below, and IsImported stays unset.
                    da.SaveARPayment(hist, Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                    result = true;
                    // IsImported is the flag ClearRowThatImported selects on.
                    rMaster["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException e1)
                {
                    // AppException and other exceptions are handled the same way. Status is left
                    // unchanged, so a later call to SaveDataSet tries this row again.
                    rMaster["StatusDesc"] = e1.Message;
                }
                catch (Exception e2)
                {
                    rMaster["StatusDesc"] = e2.Message;
                }
            }

            // Saved masters and their detail rows are removed. The stored receipts are then
            // reloaded with the DocNos of the flat import table, so later duplicate checks see the
            // receipts that were just written.
            ClearRowThatImported();
            myImportARPaymentTable.AcceptChanges();
            List<string> masterDocNo = new List<string>();

            foreach (DataRow r in myImportARPaymentTable.Rows)
            {
                masterDocNo.Add(r["DocNo"].ToString().Trim());
            }

            LoadARPaymentTable(Misc.StringHelper.ToList2String(masterDocNo.ToArray()));

            return result;
        }

        /// <summary>
        /// Select returns an array, so rows can be removed from the tables while iterating over it
        /// without breaking the loop.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach (DataRow rMaster in myARPaymentMaster.Select("IsImported = True"))
            {
                foreach (DataRow rDetail in myARPaymentDetail.Select("DocKey = '" + rMaster["DocKey"].ToString() + "'"))
                    myARPaymentDetail.Rows.Remove(rDetail);
                myARPaymentMaster.Rows.Remove(rMaster);
            }
        }

        /// <summary>
        /// Validates a master row, and optionally one detail row, and records the result in Status,
        /// Successed and StatusDesc. A non-empty statusDesc seeds the messages and forces failure.
        /// It runs once from InsertIntoMasterTable with rDetail null, then once per detail line
        /// from InsertIntoDataSet.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc,bool isFirstRun)
        {
            bool canUpdate = true;
            if (statusDesc.Length > 0)
                canUpdate = false;

            bool docNoEmpty = false;
            // StatusDesc is overwritten by the seed, so messages from an earlier call on the same
            // row survive only when the caller passes them back in. InsertIntoDataSet does this
            // between detail lines.
            rCurrent["StatusDesc"] = statusDesc;

            // Despite its name, docNoEmpty is true when the DocNo is blank or is not yet in
            // ARPaymentTable, that is, when the row will create a new receipt. The mandatory-field
            // and zero-rate checks below apply only to this case.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0 || ARPaymentTable.Select("DocNo ='" + Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                docNoEmpty = true;

            // For a new receipt with a known debtor and a blank CurrencyCode, the debtor's
            // currency is filled in. For example, a new row for a debtor held in USD with an empty
            // currency cell becomes USD.
            if ((DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) && (docNoEmpty)))
            {
                DataRow customer = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);

                if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                {
                    rCurrent["CurrencyCode"] = customer["CurrencyCode"];
                }
            }

            if (docNoEmpty)
            {
                // Checks for new receipts only: a blank DocNo and a zero ToHomeRate or
                // ToDebtorRate each add a message and block saving.
                if (rCurrent["DocNo"].ToString().Trim().Length == 0) { canUpdate = false; rCurrent.BeginEdit(); rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine; rCurrent.EndEdit(); }
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0) { canUpdate = false; rCurrent.BeginEdit(); rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToHomeRateMustLargerThan0) + Environment.NewLine; rCurrent.EndEdit(); }
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToDebtorRate"]) == 0) { canUpdate = false; rCurrent.BeginEdit(); rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToDebtorRateMustLargerThan0) + Environment.NewLine; rCurrent.EndEdit(); }
            }
            
            #region DebtorCode
          
            // A quote in DebtorCode is rejected for both new and existing receipts, before the
            // debtor lookup below runs.
            if (rCurrent["DebtorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotContainQuote) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["DebtorCode"].ToString().Trim().Length > 0)
            {
                // On a match, the code stored in the debtor table is written back, so the row
                // carries the form of the code held in that table.
                DataRow customER = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                if (customER == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["DebtorCode"] = customER["DebtorCode"];
                }
            }
            
            #endregion

            #region Check To Home Rate and To Debtor Rate

            // Negative rates are rejected for new and existing receipts. A zero rate passes here
            // for an update, and SaveDataSet then keeps the stored rate.
            if (rCurrent["ToHomeRate"].ToString().Trim().Length != 0 && rCurrent["ToHomeRate"].ToString() != "" )
            {
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToHomeRate"]) < 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToHomeRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            if (rCurrent["ToDebtorRate"].ToString().Trim().Length != 0 && rCurrent["ToDebtorRate"].ToString() != "")
            {
                if (CYDETOR.Data.Convert.ToDecimal(rCurrent["ToDebtorRate"]) < 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToDebtorRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
            
            #endregion

            #region ProjNo

            // A non-blank project must exist in the project lookup. On a match, the stored code
            // replaces the imported one.
            if (rCurrent["ProjNo"].ToString().Trim().Length > 0)
            {
                DataRow proJECT = ProjectTable.Rows.Find(rCurrent["ProjNo"]);
                if (proJECT == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["ProjNo"] = proJECT["ProjNo"];
                }
            }

            #endregion

            #region DeptNo

            // A non-blank department must exist in the department lookup. On a match, the stored
            // code replaces the imported one.
            if (rCurrent["DeptNo"].ToString().Trim().Length > 0)
            {
                DataRow department = DepartmentTable.Rows.Find(rCurrent["DeptNo"]);
                if (department == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["DeptNo"] = department["DeptNo"];
                }
            }

            #endregion

            #region Payment Method

            // The detail checks write their messages to the master row, so a fault in any payment
            // line fails the whole receipt. The normalised codes are written back into the detail
            // row.
            if (rDetail != null)
            {
                if (rDetail[PAYMENTMETHODTABLENAME].ToString().Trim().Length > 0)
                {
                    DataRow PAYMENTMETHOD = PaymentMethodTable.Rows.Find(rDetail[PAYMENTMETHODTABLENAME]);
                    if (PAYMENTMETHOD == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PaymentMethodNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail[PAYMENTMETHODTABLENAME] = PAYMENTMETHOD[PAYMENTMETHODTABLENAME];
                    }
                }
                // The earliest date a SQL Server datetime column holds is 1 January 1753, so
                // earlier RCHQ dates are rejected before saving.
                if (rDetail["RCHQDate"] != DBNull.Value && CYDETOR.Data.Convert.ToDateTime(rDetail["RCHQDate"]) < new DateTime(1753, 1, 1))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RCHQDateNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // A present ToBankRate must be above zero. Unlike the master rates, zero is
                // refused here too. The import column defaults to 1.
                if (rDetail["ToBankRate"].ToString().Trim().Length > 0 && rDetail["ToBankRate"].ToString()!="")
                {
                    if (CYDETOR.Data.Convert.ToDecimal(rDetail["ToBankRate"]) <= 0)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToBankRateMustLargerThan0) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                if (rDetail["BankChargeTaxType"].ToString().Trim().Length > 0)
                {
                    DataRow bankChargeTaxtype = TaxTypeTable.Rows.Find(rDetail["BankChargeTaxType"]);
                    if (bankChargeTaxtype == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeTaxTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        // The lookup row's TaxType column supplies the stored form of the code.
                        rDetail["BankChargeTaxType"] = bankChargeTaxtype[TAXTYPETABLENAME];
                    }
                }

                if (rDetail["BankChargeProjNo"].ToString().Trim().Length > 0)
                {
                    DataRow proJECT = ProjectTable.Rows.Find(rDetail["BankChargeProjNo"]);
                    if (proJECT == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeProjectNoNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["BankChargeProjNo"] = proJECT["ProjNo"];
                    }
                }

                if (rDetail["BankChargeDeptNo"].ToString().Trim().Length > 0)
                {
                    DataRow department = DepartmentTable.Rows.Find(rDetail["BankChargeDeptNo"]);
                    if (department == null)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_BankChargeDepartmentNoNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        rDetail["BankChargeDeptNo"] = department["DeptNo"];
                    }
                }
            }

            #endregion

            // Required field checks apply to new receipts only. Each check returns silently when
            // the row's table has no column of that name.
            if (docNoEmpty)
            {
                CheckRequiredColumnforARPayment("DebtorCode", rCurrent, ref canUpdate);
                CheckRequiredColumnforARPayment("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumnforARPayment("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumnforARPayment("ToHomeRate", rCurrent, ref canUpdate);
                CheckRequiredColumnforARPayment("ToDebtorRate", rCurrent, ref canUpdate);
                if (rDetail != null)
                {
                    CheckRequiredColumnforARPaymentDetail(PAYMENTMETHODTABLENAME, rCurrent, rDetail, ref canUpdate);
                    CheckRequiredColumnforARPaymentDetail("PaymentAmt", rCurrent, rDetail, ref canUpdate);
                }
            }
            // The DocNo2 limit is read from the ARPayment schema on every call. The other limits
            // are fixed numbers, apart from ProjNo, which comes from CodeSize.
            int docNo2Length = myDBSetting.GetSchema("SELECT DocNo2 FROM ARPayment").Columns["DocNo2"].MaxLength;

            // Each check reads the column named by the header at the given index and skips it when
            // the index is -1. The detail checks below report their overruns on the master row.
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colDocNo2Index, rCurrent, docNo2Length, ref canUpdate);
            CheckStringLength(colDebtorCodeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colProjNoIndex, rCurrent, Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
            CheckStringLength(colDeptNoIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);

            if (rDetail != null)
            {
                CheckDetailStringLength(colPaymentMethodIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colChequeNoIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colPaymentByIndex, rCurrent, rDetail, 20, ref canUpdate);
                CheckDetailStringLength(colIsRCHQIndex, rCurrent, rDetail, 1, ref canUpdate);
                CheckDetailStringLength(colBankChargeProjNoIndex, rCurrent, rDetail, Common.CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colBankChargeDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colBankChargeTaxRefNoIndex, rCurrent, rDetail, 30, ref canUpdate);
            }

           
            // Unless the action is "Update", an existing DocNo marks the row as Error and blocks
            // it, while any other DocNo is provisionally marked New. Under "Update", existing
            // DocNos pass and end as Update below.
            if (duplicateDocNoAction != "Update")
            {
                DataRow[] r = ARPaymentTable.Select("DocNo = '" + Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                rCurrent.BeginEdit();
                if (r.Length > 0)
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
            if (canUpdate)
            {
                // Second guard against repeated DocNos within the import: if another master row
                // with this DocNo, other than "<<NEW>>", has status 'NEW' and the current row's
                // Status differs from the localized New code, the row becomes Error.
                DataRow[] r = myARPaymentMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (r.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                }
                rCurrent.EndEdit();
            }

            //udf master

            for (int i = 0; i < myARPaymentUDFTable.Count; i++)
            {
                // A Text UDF longer than its size fails on length, and the else-if means an
                // over-long required field reports only that. Other UDF types are checked for a
                // required value only.
                CYDETOR.TelroNex.UDF.Field udfField = myARPaymentUDFTable[i];
                if (udfField.Type == CYDETOR.TelroNex.UDF.UDFType.Text)
                {
                    if (rCurrent["UDF_" + udfField.Name].ToString().Length > udfField.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udfField.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (udfField.Properties.Required)
                    {
                        if (rCurrent["UDF_" + udfField.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udfField.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
                else
                {
                    if (udfField.Properties.Required)
                    {
                        if (rCurrent["UDF_" + udfField.Name] == DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udfField.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }


            if (rDetail != null)
            {
                // Detail UDF values are read from the UDF_ columns of the detail row, and their
                // messages go to the master row.
                for (int i = 0; i < myARPaymentDTLUDFTable.Count; i++)
                {
                    CYDETOR.TelroNex.UDF.Field udfField = myARPaymentDTLUDFTable[i];
                    if (udfField.Type == CYDETOR.TelroNex.UDF.UDFType.Text)
                    {
                        if (rDetail["UDF_" + udfField.Name].ToString().Length > udfField.TextProperties.Size)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, udfField.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                        else if (udfField.Properties.Required)
                        {
                            if (rDetail["UDF_" + udfField.Name] == DBNull.Value)
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udfField.Name) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                    else
                    {
                        if (udfField.Properties.Required)
                        {
                            if (rDetail["UDF_" + udfField.Name] == DBNull.Value)
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udfField.Name) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }



            // The final status replaces any provisional value set above: New for a new receipt,
            // Update for an existing DocNo, and Error with Successed false when any check failed.
            if (canUpdate)
            {
                if (docNoEmpty)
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
        /// Returns the messages instead of writing them to a row; a null row yields "". The type
        /// must be exactly "RI" or "RD", and a non-blank number must exist in ARInvoiceTable or
        /// ARDebitNoteTable respectively. Lengths are capped at 2 and 20.
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rKnockOff)
        {
            string statusDesc = "";

            if (rKnockOff != null)
            {
               
                if (rKnockOff["KnockOffDocType"].ToString() != "RI" && rKnockOff["KnockOffDocType"].ToString() != "RD")
                {
                   statusDesc += Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocTypeNotExist) + System.Environment.NewLine;
                }
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length == 0)
                {
                    statusDesc += Localizer.GetString(ImportExportStringId.ErrorMessage_EnterKnockOffDocNo) + System.Environment.NewLine;
                }
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != "" && rKnockOff["KnockOffDocType"].ToString() == "RI")
                {
                    DataRow AR_INVOICE = ARInvoiceTable.Rows.Find(rKnockOff["KnockOffDocNo"]);
                    if (AR_INVOICE == null)
                    {
                        statusDesc += Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
                    }
                }
                if (rKnockOff["KnockOffDocNo"].ToString().Trim().Length != 0 && rKnockOff["KnockOffDocNo"].ToString() != "" && rKnockOff["KnockOffDocType"].ToString() == "RD")
                {
                    DataRow AR_DEBIT_NOTE = ARDebitNoteTable.Rows.Find(rKnockOff["KnockOffDocNo"]);
                    if (AR_DEBIT_NOTE == null)
                    {
                        statusDesc += Localizer.GetString(ImportExportStringId.ErrorMessage_KnockOffDocNoNotExist) + System.Environment.NewLine;
                     }
                }
                statusDesc += CheckKnockOffStringLength(colKnockOffDocTypeIndex, rKnockOff, 2);
                statusDesc += CheckKnockOffStringLength(colKnockOffDocNoIndex, rKnockOff, 20);

            }

            return statusDesc;

        }


        /// <summary>
        /// When DocNo is non-blank and not among the stored receipts, and the debtor is known,
        /// CurrencyCode is replaced by the debtor's currency. The replacement happens only when
        /// CurrencyCode is already non-empty.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            bool docNoExist = false;
            if (rCurrent["DocNo"].ToString().Trim().Length != 0 && ARPaymentTable.Select("DocNo ='" + Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                docNoExist = true;
            if ((DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) && (docNoExist)))
            {
                DataRow customer = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                    rCurrent["CurrencyCode"] = customer["CurrencyCode"];
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Example: with length 20, a 21-character DOCNO cell fails and adds a message naming DOCNO
        /// and the limit 20. The master row's Status is decided later by UpdateDataSet from
        /// canUpdate.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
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
        /// Reads the value from the detail row but writes the message to the master row, because
        /// the master row alone carries StatusDesc.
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
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Returns the message text, or "" when the length is within the limit or the column is
        /// absent. The caller concatenates the result into the knock-off message string.
        /// </summary>
        private string CheckKnockOffStringLength(int textColIndex, DataRow rKnockOff, int length)
        {
            if (textColIndex == -1)
                return "";

            if (rKnockOff.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rKnockOff[myTextCols[textColIndex]].ToString().Length > length)
                {
                    return Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
                     
                }
            }
            return "";
        }

        /// <summary>
        /// Trimmed emptiness counts as missing, so a value of spaces fails the check just as DBNull
        /// does.
        /// </summary>
        private void CheckRequiredColumnforARPayment(string columnName, DataRow rCurrent, ref bool canUpdate)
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
        /// Same rule as the master check, but reads the value from the detail row and reports the
        /// message on the master row.
        /// </summary>
        private void CheckRequiredColumnforARPaymentDetail(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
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
        /// The master schema is cloned from the stored ARPayment table, with nulls allowed and the
        /// status columns added. DocDate is removed and re-added as DateTime, which also moves it
        /// to the last column position.
        /// </summary>
        private void SplitTable()
        {
            myARPaymentMaster = ARPaymentTable.Clone();
            myARPaymentMaster = RemoveDBNullConstrains(myARPaymentMaster);
            myARPaymentMaster.Columns.Add(AddColumn("RowNo", typeof(System.Int32), true));
            myARPaymentMaster.Columns.Add(AddColumn("Successed", typeof(System.Boolean), true));
            myARPaymentMaster.Columns.Add(AddColumn("Status", typeof(System.String), true));
            myARPaymentMaster.Columns.Add(AddColumn("StatusDesc", typeof(System.String), true));
            myARPaymentMaster.Columns.Add(AddColumn("IsImported", typeof(System.Boolean), true));
            myARPaymentMaster.Columns.Add(AddColumn("TotalAmount", typeof(System.Decimal), true));
            myARPaymentMaster.Columns.Remove("DocDate");
            myARPaymentMaster.Columns.Add(AddColumn("DocDate", typeof(System.DateTime), true));

            myARPaymentDetail = ARPaymentDetailTable.Clone();
            myARPaymentDetail = RemoveDBNullConstrains(myARPaymentDetail);

            CreateARPaymentKnockOffTable();

            long docKey = 0;
            string docNo = "";
            DateTime docDate = DateTime.Now;
            string debtorCode = "";
            string description = "";
            string projNo = "";
            string deptNo = "";
            string currencyCode = "";
            decimal toHomeRate = 0;
            decimal toDebtorRate = 0;
            string note = "";
            int tempDtlkey = 0;

            foreach (DataRow r in myImportARPaymentTable.Rows)
            {
                // A line whose header fields are all blank continues the current receipt, but only
                // once a receipt with a non-empty DocNo has been started.
                if (CheckBlank(r) && docNo.Length > 0)
                {
                    r["DocKey"] = docKey;
                }
                else if (r["DocNo"].ToString() != docNo || CYDETOR.Data.Convert.ToDateTime(r["DocDate"]) != docDate || r["DebtorCode"].ToString() != debtorCode || r["Description"].ToString() != description || r["ProjNo"].ToString() != projNo || r["DeptNo"].ToString() != deptNo || r["CurrencyCode"].ToString() != currencyCode || CYDETOR.Data.Convert.ToDecimal(r["ToHomeRate"]) != toHomeRate || CYDETOR.Data.Convert.ToDecimal(r["ToDebtorRate"]) != toDebtorRate || r["Note"].ToString() != note)
                {
                    docKey = tempDtlkey++;
                    r["DocKey"] = docKey;
                    docNo = r["DocNo"].ToString();
                    docDate = CYDETOR.Data.Convert.ToDateTime(r["DocDate"]);
                    debtorCode = r["DebtorCode"].ToString();
                    description = r["Description"].ToString();
                    projNo = r["ProjNo"].ToString();
                    deptNo = r["DeptNo"].ToString();
                    currencyCode = r["CurrencyCode"].ToString();
                    toHomeRate = CYDETOR.Data.Convert.ToDecimal(r["ToHomeRate"]);
                    toDebtorRate = CYDETOR.Data.Convert.ToDecimal(r["ToDebtorRate"]);
                    note = r["Note"].ToString();
                    // Every new DocKey reaches this call, and InsertIntoMasterTable still skips
                    // lines whose header fields are all blank.
                    InsertIntoMasterTable(r);
                }
                else
                {
                    r["DocKey"] = docKey;
                }
                // Detail and knock-off insertion is attempted for every line, and each method
                // applies its own blank test.
                InsertIntoDetailTable(r, tempDtlkey++);
                InsertIntoKnockOffTable(r, tempDtlkey++);
            }
        }

        /// <summary>
        /// A line counts as blank when DocNo, DocNo2 and the other header strings are empty, both
        /// rates are zero and DocDate is null or today's date.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date==DateTime.Today)
                {
                    if (rCurrent["DebtorCode"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 && rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToDebtorRate"]) == 0 && rCurrent["Note"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Changes the table in place and returns it. Rows with missing values can then be added
        /// and carry validation messages, where a non-null column would make Add throw.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable)
        {
            if (inputTable == null)
                return null;
            foreach (DataColumn col in inputTable.Columns)
            {
                col.AllowDBNull = true;
            }
            return inputTable;
        }

        /// <summary>
        /// Applies the same blank test as CheckBlank, then copies the header fields and sets the
        /// audit fields to now and the login user.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date==DateTime.Today)
                {
                    if (rCurrent["DebtorCode"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 && rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToHomeRate"])== 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToDebtorRate"]) == 0 && rCurrent["Note"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }
            DataRow r = myARPaymentMaster.NewRow();
            r["DocKey"] = rCurrent["DocKey"];
            r["DocNo"] = rCurrent["DocNo"];
            r["DocNo2"] = rCurrent["DocNo2"];
            r["DocDate"] = rCurrent["DocDate"];
            r["DebtorCode"] = rCurrent["DebtorCode"];
            r["Description"] = rCurrent["Description"];
            r["ProjNo"] = rCurrent["ProjNo"];
            r["DeptNo"] = rCurrent["DeptNo"];
            r["CurrencyCode"] = rCurrent["CurrencyCode"];
            r["ToHomeRate"] = rCurrent["ToHomeRate"];
            r["ToDebtorRate"] = rCurrent["ToDebtorRate"];
            r["Note"] = rCurrent["Note"];
            r["Cancelled"] = rCurrent["Cancelled"];
            r["LastModified"] = DateTime.Now;
            r["LastModifiedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            r["CreatedTimeStamp"] = DateTime.Now;
            r["CreatedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            r["RowNo"] = rCurrent["RowNo"];

            for (int i = 0; i < myARPaymentUDFTable.Count; i++)
            {
                if (rCurrent["UDF_" + myARPaymentUDFTable[i].Name] != System.DBNull.Value)
                {
                    // YesNo values are stored as text through BooleanToText, and RichText values
                    // go through Rtf.ToRichText. Other types are copied unchanged.
                    if (myARPaymentUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.YesNo)
                    {
                        r["UDF_" + myARPaymentUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_" + myARPaymentUDFTable[i].Name]));
                    }
                    else if (myARPaymentUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.RichText)
                    {
                        r["UDF_" + myARPaymentUDFTable[i].Name] = Misc.Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_" + myARPaymentUDFTable[i].Name].ToString().TrimEnd());

                    }
                    else
                    {
                        r["UDF_" + myARPaymentUDFTable[i].Name] = rCurrent["UDF_" + myARPaymentUDFTable[i].Name];
                    }
                }

            }


            // The first pass has no detail row, so only header checks run. Its StatusDesc is
            // replaced once InsertIntoDataSet validates the detail lines.
            UpdateDataSet(r, null, "", false);
            myARPaymentMaster.Rows.Add(r);
        }

        /// <summary>
        /// A line is skipped as detail when ChequeNo and PaymentBy are empty, the amounts, FloatDay
        /// and WithholdingTax are zero and ToBankRate is 1. PaymentMethod is not part of this test.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["ChequeNo"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["BankCharge"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["ToBankRate"]) == 1 && rCurrent["PaymentBy"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["FloatDay"]) == 0 && CYDETOR.Data.Convert.ToDecimal(rCurrent["WithholdingTax"]) == 0)
            {
                return;
            }
            DataRow r = myARPaymentDetail.NewRow();
            r["Dtlkey"] = dtlkey;
            r["DocKey"] = rCurrent["Dockey"];
            r[PAYMENTMETHODTABLENAME] = rCurrent[PAYMENTMETHODTABLENAME];
            r["ChequeNo"] = rCurrent["ChequeNo"];
            r["PaymentAmt"] = rCurrent["PaymentAmt"];
            r["BankCharge"] = rCurrent["BankCharge"];
            r["ToBankRate"] = rCurrent["ToBankRate"];
            r["BankChargeTaxType"] = rCurrent["BankChargeTaxType"];
            r["BankChargeTaxRefNo"] = rCurrent["BankChargeTaxRefNo"];
            r["PaymentBy"] = rCurrent["PaymentBy"];
            r["FloatDay"] = rCurrent["FloatDay"];
            r["WithholdingTax"] = rCurrent["WithholdingTax"];
            r["IsRCHQ"] = rCurrent["IsRCHQ"];
            r["RCHQDate"] = rCurrent["RCHQDate"];
            r["BankChargeProjNo"] = rCurrent["BankChargeProjNo"];
            r["BankChargeDeptNo"] = rCurrent["BankChargeDeptNo"];

            //udf detail
            for (int i = 0; i < myARPaymentDTLUDFTable.Count; i++)
            {
                // Reads the UDF_DETAIL_ column of the import row and writes the UDF_ column of the
                // detail table, matching the detail schema cloned from the database.
                if (rCurrent["UDF_DETAIL_" + myARPaymentDTLUDFTable[i].Name] != System.DBNull.Value)
                {
                    if (myARPaymentDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.YesNo)
                    {
                        r["UDF_" + myARPaymentDTLUDFTable[i].Name] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myARPaymentDTLUDFTable[i].Name]));
                    }
                    else if (myARPaymentDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.RichText)
                    {
                        r["UDF_" + myARPaymentDTLUDFTable[i].Name] = Misc.Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_DETAIL_" + myARPaymentDTLUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        r["UDF_" + myARPaymentDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myARPaymentDTLUDFTable[i].Name];
                    }
                }

            }

            myARPaymentDetail.Rows.Add(r);
        }

        /// <summary>
        /// A knock-off row is added only when the type or the number is given, and it takes the
        /// DocKey of the source line.
        /// </summary>
        private void InsertIntoKnockOffTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["KnockOffDocType"].ToString().Length == 0 && rCurrent["KnockOffDocNo"].ToString().Length == 0)
            {
                return;
            }

            DataRow r = myARPaymentKnockOff.NewRow();
            r["DocKey"] = rCurrent["Dockey"];
            r["KnockOffDocType"] = rCurrent["KnockOffDocType"];
            r["KnockOffDocNo"] = rCurrent["KnockOffDocNo"];
            r["KnockOffAmt"] = rCurrent["KnockOffAmt"];
          
            myARPaymentKnockOff.Rows.Add(r);
        }

        /// <summary>
        /// Finds each header's position in myTextCols. The payment method header is matched as
        /// "PAYMENTMETHOD", the upper-cased table name.
        /// </summary>
        private void TextColumnIndex()
        {
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocNo2Index = Array.IndexOf(myTextCols, "DOCNO2");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colDebtorCodeIndex = Array.IndexOf(myTextCols, "DEBTORCODE");
            colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colToHomeRateIndex = Array.IndexOf(myTextCols, "TOHOMERATE");
            colToDebtorRateIndex = Array.IndexOf(myTextCols, "TODEBTORRATE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colPaymentMethodIndex = Array.IndexOf(myTextCols, PAYMENTMETHODTABLENAME.ToUpperInvariant());
            colChequeNoIndex = Array.IndexOf(myTextCols, "CHEQUENO");
            colPaymentAmtIndex = Array.IndexOf(myTextCols, "PAYMENTAMT");
            colBankChargeIndex = Array.IndexOf(myTextCols, "BANKCHARGE");
            colBankChargeTaxTypeIndex = Array.IndexOf(myTextCols, "BANKCHARGETAXTYPE");
            colBankChargeTaxRefNoIndex = Array.IndexOf(myTextCols, "BANKCHARGETAXREFNO");
            colPaymentByIndex = Array.IndexOf(myTextCols, "PAYMENTBY");
            colFloatDayIndex = Array.IndexOf(myTextCols, "FLOATDAY");
            colWithholdingTaxIndex = Array.IndexOf(myTextCols, "WITHHOLDINGTAX");
            colIsRCHQIndex = Array.IndexOf(myTextCols, "ISRCHQ");
            colRCHQDateIndex = Array.IndexOf(myTextCols, "RCHQDATE");
            colBankChargeProjNoIndex = Array.IndexOf(myTextCols, "BANKCHARGEPROJNO");
            colBankChargeDeptNoIndex = Array.IndexOf(myTextCols, "BANKCHARGEDEPTNO");

            colKnockOffDocTypeIndex = Array.IndexOf(myTextCols, "KNOCKOFFDOCTYPE");
            colKnockOffDocNoIndex = Array.IndexOf(myTextCols, "KNOCKOFFDOCNO");
            colKnockOffAmtIndex = Array.IndexOf(myTextCols, "KNOCKOFFAMT");
        }

        /// <summary>
        /// Every column allows nulls. Cancelled and IsRCHQ default to 'F' and ToBankRate to 1, so
        /// those values appear when the source has no such column or the cell failed to convert.
        /// </summary>
        private void CreateARPaymentTable()
        {
            myImportARPaymentTable = new DataTable();
            myImportARPaymentTable.Columns.AddRange(new DataColumn[] {
                AddColumn("DocNo", typeof(System.String), true),
                AddColumn("DocDate", typeof(DateTime), true),
                AddColumn("DebtorCode", typeof(System.String), true),
                AddColumn("DocNo2", typeof(System.String), true),
                AddColumn("Description", typeof(System.String), true),
                AddColumn("ProjNo", typeof(System.String), true),
                AddColumn("DeptNo", typeof(System.String), true),
                AddColumn("JournalType", typeof(System.String), true),
                AddColumn("CurrencyCode", typeof(System.String), true),
                AddColumn("ToHomeRate", typeof(System.Decimal), true),
                AddColumn("ToDebtorRate", typeof(System.Decimal), true),
                AddColumn("Note", typeof(System.String), true),
                AddColumn("DocKey", typeof(System.String), true),
                AddColumn("Cancelled", typeof(System.String), true, 'F'),

                AddColumn(PAYMENTMETHODTABLENAME, typeof(System.String), true),
                AddColumn("ChequeNo", typeof(System.String), true),
                AddColumn("PaymentAmt", typeof(System.Decimal), true),
                AddColumn("BankCharge", typeof(System.Decimal), true),
                AddColumn("ToBankRate", typeof(System.Decimal), true,(object)1),
                AddColumn("BankChargeTaxType", typeof(System.String), true),
                AddColumn("BankChargeTaxRefNo", typeof(System.String), true),
                AddColumn("PaymentBy", typeof(System.String), true),
                AddColumn("FloatDay", typeof(System.Int32), true),
                AddColumn("WithholdingTax", typeof(System.Decimal), true),
                AddColumn("IsRCHQ", typeof(System.String), true,'F'),
                AddColumn("RCHQDate", typeof(System.DateTime), true),
                AddColumn("BankChargeProjNo", typeof(System.String), true),
                AddColumn("BankChargeDeptNo", typeof(System.String), true),

                AddColumn("KnockOffDocType", typeof(System.String), true),
                AddColumn("KnockOffDocNo", typeof(System.String), true),
                AddColumn("KnockOffAmt", typeof(System.Decimal), true),
                                  
                AddColumn("RowNo", typeof(System.Int32), true),
                AddColumn("Successed", typeof(System.Boolean), true),
                AddColumn("Status", typeof(System.String), true),
                AddColumn("StatusDesc",typeof(System.String), true)});

            //udf master
            for (int i = 0; i < myARPaymentUDFTable.Count; i++)
            {
                // UDF types map to column types: YesNo to bool, Date to DateTime, Number to
                // decimal and Integer to Int32. Every other type, RichText included, becomes a
                // string.
                Type udfType;
                if (myARPaymentUDFTable[i].Type == UDFType.YesNo)
                {
                    udfType = typeof(bool);
                }
                else if (myARPaymentUDFTable[i].Type == UDFType.Date)
                {
                    udfType = typeof(DateTime);
                }
                else if (myARPaymentUDFTable[i].Type == UDFType.Number)
                {
                    udfType = typeof(decimal);
                }
                else if (myARPaymentUDFTable[i].Type == UDFType.Integer)
                {
                    udfType = typeof(Int32);
                }
                else
                {
                    udfType = typeof(string);
                }
                // The column carries the UDF default value and the UDFType extended property that
                // the RichText check during parsing reads.
                myImportARPaymentTable.Columns.Add(AddColumn("UDF_" + myARPaymentUDFTable[i].Name, udfType, true, myARPaymentUDFTable[i].Properties.DefaultValue, myARPaymentUDFTable[i].Type.ToString()));
            }
            //udf detail
            for (int i = 0; i < myARPaymentDTLUDFTable.Count; i++)
            {
                Type udfType;
                if (myARPaymentDTLUDFTable[i].Type == UDFType.YesNo)
                {
                    udfType = typeof(bool);
                }
                else if (myARPaymentDTLUDFTable[i].Type == UDFType.Date)
                {
                    udfType = typeof(DateTime);
                }
                else if (myARPaymentDTLUDFTable[i].Type == UDFType.Number)
                {
                    udfType = typeof(decimal);
                }
                else if (myARPaymentDTLUDFTable[i].Type == UDFType.Integer)
                {
                    udfType = typeof(Int32);
                }
                else
                {
                    udfType = typeof(string);
                }
                // The UDF_DETAIL_ prefix keeps detail fields apart from master fields that share a
                // name.
                myImportARPaymentTable.Columns.Add(AddColumn("UDF_DETAIL_" + myARPaymentDTLUDFTable[i].Name, udfType, true, myARPaymentDTLUDFTable[i].Properties.DefaultValue, myARPaymentDTLUDFTable[i].Type.ToString()));
            }

        }

        /// <summary>
        /// Built by hand rather than cloned, with a long DocKey to match the keys SplitTable
        /// assigns.
        /// </summary>
        private void CreateARPaymentKnockOffTable()
        {
            myARPaymentKnockOff = new DataTable();
            myARPaymentKnockOff.Columns.AddRange(new DataColumn[] {
                AddColumn("DocKey", typeof(long), true),

                AddColumn("KnockOffDocType", typeof(System.String), true),
                AddColumn("KnockOffDocNo", typeof(System.String), true),
                AddColumn("KnockOffAmt", typeof(System.Decimal), true)});

        }

        /// <summary>
        /// A null default value means no DefaultValue is set on the column, and an empty udfType
        /// means no UDFType extended property.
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
        /// Caption and ColumnName are both set to the given name. The extended property is added
        /// only when udfType is non-empty.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn result = new DataColumn();
            result.DataType = columnType;
            result.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                result.DefaultValue = defaultValue;
            result.Caption = columnName;
            result.ColumnName = columnName;
            if (udfType.Length > 0)
            {
                result.ExtendedProperties.Add("UDFType", udfType);
            }
            return result;
        }

        /// <summary>
        /// Empty here. The server-specific subclass is expected to fill myDBARPaymentDataSet with
        /// the receipts whose DocNo appears in the list it receives.
        /// </summary>
        protected virtual void LoadARPaymentTable(string docNo)
        {
        }

        /// <summary>
        /// Empty here. riDocNo receives the "RI" knock-off numbers and rdDocNo the "RD" numbers,
        /// for filling myFKDataSet with the lookup tables.
        /// </summary>
        protected virtual void LoadFKTable(string riDocNo, string rdDocNo)
        {
        }

        #endregion
    }
}
