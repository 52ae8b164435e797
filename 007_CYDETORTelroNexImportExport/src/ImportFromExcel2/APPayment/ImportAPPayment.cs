/*
 * Imports accounts-payable payments from a flat import table in which each row carries master,
 * payment-detail and knock-off columns side by side. Create builds the SQL-backed instance,
 * registers UDF columns, builds the import table and loads foreign-key data. Process passes the
 * row DocNo values and the PB/PD knock-off numbers to the loading hooks, then fills the data set.
 * The SplitTable override groups consecutive rows into documents and gives them shared DocKey
 * values that tie master, detail and knock-off rows together, validating each master row as it is
 * added. Save then creates or updates one payment per valid master row, numbering <<NEW>>
 * documents and recording each row's error instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using System.Windows.Forms;
using System.IO;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Document;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APPayment
{
    /// <summary>
    /// Serializable holder for two integer rich-text settings, a font and a size.
    /// </summary>
    [Serializable]
    public class ImportAPPaymentSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }
    
    /// <summary>
    /// Import handler for AP payments. Master rows come from APPayment, detail rows from
    /// APPaymentDetail, and knock-off rows settle PB and PD documents.
    /// </summary>
    public class ImportAPPayment : ImportMasterDetail
    {
        protected const string APPAYMENTTABLENAME = "APPayment";
        protected const string APPAYMENTDETAILTABLENAME = "APPaymentDetail";
        protected const string APPAYMENTKNOCKOFFTABLENAME = "APPaymentKnockOff";

        protected const string APINVOICETABLENAME = "APInvoice";
        protected const string APDEBITNOTETABLENAME = "APDebitNote";

        /// <summary>
        /// Holds the APPayment, APPaymentDetail and APPaymentKnockOff tables of payments already in
        /// the database. The APPayment*Table properties read from it, and UpdateDataSet and Save
        /// use APPaymentTable to decide whether a DocNo is new or an update.
        /// </summary>
        protected DataSet myDBAPPaymentDataSet;
        /// <summary>
        /// Master-level user-defined fields. Their import columns are prefixed "UDF_", and Save
        /// copies any non-null value into payment.UDF.
        /// </summary>
        private UDFTable myAPPaymentUDFTable;
        /// <summary>
        /// Detail-level user-defined fields, registered on the import table with the "UDF_DETAIL_"
        /// prefix.
        /// </summary>
        private UDFTable myAPPaymentDTLUDFTable;

        /// <summary>
        /// These three expose the split tables built by SplitTable, which Save reads. They return
        /// null until SplitTable has run.
        /// </summary>
        public DataTable ImportAPPaymentMasterTable { get { return myMasterTable; } }
        public DataTable ImportAPPaymentDetailTable { get { return myDetailTable; } }
        public DataTable ImportAPPaymentKnockOffTable { get { return myKnockOffTable; } }

        /// <summary>
        /// These read from the loaded payment data set and the foreign-key data set, so they depend
        /// on the loading hooks and LoadFKDataSet having filled those sets.
        /// </summary>
        public DataTable APPaymentTable { get { return myDBAPPaymentDataSet.Tables[APPAYMENTTABLENAME]; } }
        public DataTable APPaymentDetailTable { get { return myDBAPPaymentDataSet.Tables[APPAYMENTDETAILTABLENAME]; } }
        public DataTable APPaymentKnockOffTable { get { return myDBAPPaymentDataSet.Tables[APPAYMENTKNOCKOFFTABLENAME]; } }

        public DataTable APInvoiceTable { get { return myFKDataSet.Tables[APINVOICETABLENAME]; } }
        public DataTable APDebitNoteTable { get { return myFKDataSet.Tables[APDEBITNOTETABLENAME]; } }

        /// <summary>
        /// Factory and only public way to build an instance. Only the SQL server type produces an
        /// object. The UDF tables are assigned before CreateInternalTable because that method adds
        /// their columns to the import table. LoadFKDataSet comes last, after the settings are in
        /// place.
        /// </summary>
        public static ImportAPPayment Create(DBSetting dbSetting)
        {
            ImportAPPayment obj = null;
            if (dbSetting.ServerType == DBServerType.SQL) obj = new ImportAPPaymentSQL();

            if (obj == null) dbSetting.ThrowServerTypeNotSupportedException();

            obj.myDBSetting = dbSetting;
            // DOCNO is the one column that the import source must supply.
            obj.myFieldMustHave = new string[] { "DOCNO" };

            obj.myAPPaymentUDFTable = new UDFTable(APPAYMENTTABLENAME, dbSetting);
            obj.myAPPaymentDTLUDFTable = new UDFTable("APPaymentDTL", dbSetting);

            obj.CreateInternalTable();
            obj.LoadFKDataSet();
            return obj;
        }

        internal ImportAPPayment()
        {
            // Columns of the flat import sheet in three groups: master header fields,
            // payment-detail fields and knock-off fields. One sheet row can carry all three.
            ColumnField[] fields = new ColumnField[]{
                new StringField("DocNo", true),
                new DateTimeField("DocDate", true),
                new StringField("CreditorCode", true),
                new StringField("DocNo2", true),
                new StringField("Description", true),
                new StringField("ProjNo", true),
                new StringField("DeptNo", true),
                new StringField("CurrencyCode", true),
                new DecimalField("ToHomeRate", true),
                new DecimalField("ToCreditorRate", true),
                new StringField("Note", true),
                new Int64Field("DocKey", true),
                new BoolField("Cancelled", true, false),

                new StringField(PAYMENTMETHODTABLENAME, true),
                new StringField("ChequeNo", true),
                new DecimalField("PaymentAmt", true),
                new DecimalField("BankCharge", true),
                new DecimalField("ToBankRate", true),
                new StringField("BankChargeTaxType", true),
                new StringField("BankChargeTaxRefNo", true),
                new StringField("PaymentBy", true),
                new Int32Field("FloatDay", true),
                new BoolField("IsRCHQ", true, false),
                new DateTimeField("RCHQDate", true),                                
                new StringField("BankChargeProjNo", true),
                new StringField("BankChargeDeptNo", true),

                new StringField("KnockOffDocType", true),
                new StringField("KnockOffDocNo", true),
                new DecimalField("KnockOffAmt", true),
                new Int32Field("RowNo", true),
            };

            myFields.AddRange(fields);
        }

        /// <summary>
        /// Builds myImportTable from myFields after the UDF fields are appended. String columns
        /// also get their lengths from the schema returned by LoadTableScheme.
        /// </summary>
        private void CreateInternalTable()
        {
            AddUDFFields(myAPPaymentUDFTable, "UDF_");
            AddUDFFields(myAPPaymentDTLUDFTable, "UDF_DETAIL_");

            DataSet schema = LoadTableScheme();

            myImportTable = new DataTable();
            foreach (ColumnField f in myFields)
            {
                myImportTable.Columns.Add(AddColumn(f.Name, f.Type, f.AllowNull, f.DefaultValue));

                if (f.Type == typeof(string))
                {
                    SetFieldsLength(schema, f);
                }
            }
        }

        /// <summary>
        /// Loads the existing payments and referenced documents for this import, then fills the
        /// data set with the invoice and debit-note tables as knock-off targets. It returns true
        /// only when the import table holds at least one row.
        /// </summary>
        protected override bool Process()
        {
            LoadAPPaymentRelatedTables();

            InsertIntoDataSet(APInvoiceTable,
                            APDebitNoteTable,
                            APPAYMENTTABLENAME);


            if (myImportTable.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Collects the lookup keys from every import row. Each trimmed DocNo goes into
        /// listCurrency, and knock-off numbers are sorted by their exact, case-sensitive type code.
        /// For example, "PB" goes to the invoice list, "PD" to the debit-note list, and "pb" or any
        /// other type is ignored. Duplicates are kept as they are before joining.
        /// </summary>
        private void LoadAPPaymentRelatedTables()
        {
            List<string> listCurrency = new List<string>();
            List<string> pbDocNoList = new List<string>();
            List<string> pdDocNoList = new List<string>();

            foreach (DataRow row in myImportTable.Rows)
            {
                listCurrency.Add(row["DocNo"].ToString().Trim());

                if (row["KnockOffDocType"].ToString().Equals("PB")) pbDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
                else if (row["KnockOffDocType"].ToString().Equals("PD")) pdDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
            }

            // Each list is joined into one string by StringHelper.ToList2String and passed to the
            // virtual loaders. In this class those loaders do nothing.
            LoadAPPaymentTable(StringHelper.ToList2String(listCurrency.ToArray()));
            LoadFKTable(StringHelper.ToList2String(pbDocNoList.ToArray()), StringHelper.ToList2String(pdDocNoList.ToArray()));
        }

        /// <summary>
        /// Rebuilds the master and detail tables from the schemas of the loaded payment tables,
        /// with not-null constraints removed. It then walks the import rows in order. A counter
        /// gives every master, detail and knock-off row its own key.
        /// </summary>
        protected override void SplitTable()
        {
            myMasterTable = APPaymentTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();

            myDetailTable = APPaymentDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            CreateKnockOffTable();

            // docKey is the key of the document being built. The variables below hold that
            // document's master values, so a following row can be compared against them.
            long docKey = 0;

            string docNo = "";
            DateTime docDate = DateTime.Now;
            string creditorCode = "";
            string description = "";
            string projNo = "";
            string deptNo = "";
            string currencyCode = "";
            decimal toHomeRate = 0;
            decimal toCreditorRate = 0;
            string note = "";

            int count = 0;

            // Only consecutive rows are grouped. A row with the same DocNo that appears after a
            // different document starts a new master row of its own.
            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // A row whose master fields are all blank continues the current document, but only
                // once a document with a non-empty DocNo has been started.
                if (CheckBlank(rCurrent) && docNo.Length > 0)
                {
                    rCurrent["DocKey"] = docKey;
                }
                else if (rCurrent["DocNo"].ToString() != docNo || Convert.ToDateTime(rCurrent["DocDate"]) != docDate ||
                    rCurrent["CreditorCode"].ToString() != creditorCode || rCurrent["Description"].ToString() != description ||
                    rCurrent["ProjNo"].ToString() != projNo || rCurrent["DeptNo"].ToString() != deptNo ||
                    rCurrent["CurrencyCode"].ToString() != currencyCode || Convert.ToDecimal(rCurrent["ToHomeRate"]) != toHomeRate ||
                    Convert.ToDecimal(rCurrent["ToCreditorRate"]) != toCreditorRate || rCurrent["Note"].ToString() != note)
                {
                    // docKey takes the current counter value, and the counter then moves on.
                    // Tracing the counter: the first document gets DocKey 0, its detail key 1 and
                    // its knock-off key 2. A second row of the same document uses 3 and 4. A third
                    // row that starts a new document gets DocKey 5, then 6 and 7.
                    docKey = count++;
                    rCurrent["DocKey"] = docKey;
                    docNo = rCurrent["DocNo"].ToString();
                    docDate = Convert.ToDateTime(rCurrent["DocDate"]);
                    creditorCode = rCurrent["CreditorCode"].ToString();
                    description = rCurrent["Description"].ToString();
                    projNo = rCurrent["ProjNo"].ToString();
                    deptNo = rCurrent["DeptNo"].ToString();
                    currencyCode = rCurrent["CurrencyCode"].ToString();
                    toHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"]);
                    toCreditorRate = Convert.ToDecimal(rCurrent["ToCreditorRate"]);
                    note = rCurrent["Note"].ToString();

                    // For a blank row that reaches this branch, InsertIntoMasterTable runs the
                    // same blank test again and adds no master row, though the DocKey is still
                    // assigned.
                    InsertIntoMasterTable(rCurrent);
                }
                else
                {
                    rCurrent["DocKey"] = docKey;
                }

                // Detail and knock-off rows are attempted for every import row. Each consumes a
                // counter value even when the insert methods skip the row.
                InsertIntoDetailTable(rCurrent, count++);
                InsertIntoKnockOffTable(rCurrent, count++);
            }
        }

        /// <summary>
        /// True when both document numbers are empty, the date is null or today's date, the text
        /// fields are empty and both rates are zero. A row dated today with nothing else filled in
        /// therefore counts as blank.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["CreditorCode"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0 &&
                        Convert.ToDecimal(rCurrent["ToCreditorRate"]) == 0 && rCurrent["Note"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // Same blank test as CheckBlank. A row with no master content adds no master row.
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["CreditorCode"].ToString().Length == 0 && rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0 &&
                        Convert.ToDecimal(rCurrent["ToCreditorRate"]) == 0 && rCurrent["Note"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            DataRow rNew = myMasterTable.NewRow();
            

            // Master columns copied from the import row, converted and trimmed to the master
            // table's column types and lengths.
            string[] columnNames = new string[] { "DocKey", "DocNo", "DocNo2", "DocDate", "CreditorCode", "Description", "ProjNo", "DeptNo", "CurrencyCode", 
            "ToHomeRate", "ToCreditorRate", "Note", "Cancelled", "RowNo" };

            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, columnNames);

            // The created and last-modified stamps share one timestamp and the logged-in user's
            // ID.
            DateTime dtDateTimeNow = DateTime.Now;
            rNew["LastModified"] = dtDateTimeNow;
            rNew["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNew["CreatedTimeStamp"] = dtDateTimeNow;
            rNew["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            SetUDFField(myAPPaymentUDFTable, rCurrent, rNew);

            // The row is validated before it is added. The duplicate-DocNo search in UpdateDataSet
            // runs on myMasterTable, so the new row cannot match itself there.
            UpdateDataSet(rNew,null,"");
            myMasterTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Adds the payment line of an import row under the row's DocKey. dtlkey is the counter
        /// value handed over by SplitTable.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            // A row is skipped when it has no payment content: no cheque number, no payer and a
            // float of 0 days, with amount and bank charge at 0 and the bank rate at 1. The
            // payment method is not part of this test.
            if (rCurrent["ChequeNo"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0 && Convert.ToDecimal(rCurrent["BankCharge"]) == 0 &&
                Convert.ToDecimal(rCurrent["ToBankRate"]) == 1 && rCurrent["PaymentBy"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["FloatDay"]) == 0)
            {
                return;
            }

            DataRow rNew = myDetailTable.NewRow();

            rNew["Dtlkey"] = dtlkey;

            string[] columnNames = new string[] { "DocKey", PAYMENTMETHODTABLENAME, "ChequeNo", "PaymentAmt", "BankCharge", "ToBankRate", "BankChargeTaxType", "BankChargeTaxRefNo", "PaymentBy", "FloatDay",
                    "IsRCHQ", "RCHQDate", "BankChargeProjNo", "BankChargeDeptNo" };

            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myDetailTable, columnNames);

            SetUDFField(myAPPaymentDTLUDFTable, rCurrent, rNew, "UDF_DETAIL_");

            myDetailTable.Rows.Add(rNew);
        }
        /// <summary>
        /// Validates a knock-off row through the base routine, with APInvoice as the "PB" target
        /// and APDebitNote as the "PD" target.
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rowDetail,DataRow row)
        {
            return base.UpdateDataSetOnKnockOff(rowDetail, row, APInvoiceTable, APDebitNoteTable, "PB", "PD", true);
        }
        /// <summary>
        /// Validates one master row and, when rDetail is given, its detail row. Every check clears
        /// bValid on failure. A non-empty statusDesc starts the row as invalid. The final state is
        /// written by UpdateStatus.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool bValid = true;
            bool bNewDocument = false;
            if (statusDesc.Length>0)
                bValid = false;
            rCurrent["StatusDesc"] = statusDesc;

            // The document counts as new when its DocNo is blank or is not among the payments
            // loaded for this import. A placeholder DocNo such as <<NEW>> is never loaded, so it
            // is treated as new.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length == 0 || APPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                bNewDocument = true;

            // Only a new document is checked for creditor code and document-number availability.
            // Only a new document must have every required column filled; an update can leave
            // fields blank.
            if (bNewDocument)
            {
                string[] newDocFieldNames = new string[] { "CreditorCode", "DocNo" };
                CheckNewDocument(newDocFieldNames, rCurrent, ref bValid,false,false,false,APPAYMENTTABLENAME);
            }

            string[] masterFieldNames = new string[] { "CreditorCode", "ToHomeRate", "ToCreditorRate", "ProjNo", "DeptNo" };
            CheckMasterColumns(masterFieldNames, rCurrent, ref bValid, APPAYMENTTABLENAME);

            if (rDetail != null)
            {
                string[] detailFieldNames = new string[] { PAYMENTMETHODTABLENAME, "RCHQDate", "ToBankRate", "BankChargeTaxType", "BankChargeProjNo", "BankChargeDeptNo" };
                CheckDetailColumns(detailFieldNames, rCurrent, rDetail, ref bValid);
            }

            if (bNewDocument)
            {
                string[] requiredMasterFields = new string[] { "DocNo", "DocDate", "CreditorCode", "ToHomeRate", "ToCreditorRate" };
                CheckRequiredColumn(requiredMasterFields, rCurrent, ref bValid);

                if (rDetail != null)
                {
                    string[] requiredDetailFields = new string[] { PAYMENTMETHODTABLENAME, "PaymentAmt" };
                    CheckRequiredDetailColumn(requiredDetailFields, rCurrent, rDetail, ref bValid);
                }
            }

            // Length checks use upper-case column names, unlike the checks above.
            string[] masterFields = new string[] { "DOCNO", "DOCNO2", "CREDITORCODE", "DESCRIPTION", "PROJNO", "DEPTNO", "CURRENCYCODE" };
            CheckMasterStringLength(masterFields, rCurrent, ref bValid);

            if (rDetail != null)
            {
                string[] detailFields = new string[] { "PAYMENTMETHOD", "CHEQUENO", "PAYMENTAMT", "ISRCHQ", "BANKCHARGEPROJNO", "BANKCHARGEDEPTNO", "BANKCHARGETAXREFNO" };
                CheckDetailStringLength(detailFields, rCurrent, rDetail, ref bValid);
            }

            // After the duplicate-option check, a still-valid row is also compared with other
            // master rows of this import. If another row with the same real DocNo has status 'NEW'
            // and this row's Status is not the localized New code, this row becomes an error.
            CheckDuplicateOption(APPaymentTable, rCurrent, ref bValid);
            if (bValid)
            {
                DataRow[] drNewCommon = myMasterTable.Select("DocNo <> '<<NEW>>' and " +" DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (drNewCommon.Length != 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    bValid = false;
                }
                rCurrent.EndEdit();
            }

            // The UDF required-field checks run even when the row is already invalid.
            CheckUDFRequiredField(myAPPaymentUDFTable, rCurrent, ref bValid);
            CheckUDFDetailRequiredField(myAPPaymentDTLUDFTable, rCurrent, rDetail, ref bValid);

            UpdateStatus(rCurrent, bValid, bNewDocument);
        }

        /// <summary>
        /// Saves each master row as its own payment. A failure on one document is written to that
        /// row's StatusDesc, and the loop moves on. The method returns true when at least one
        /// payment was saved.
        /// </summary>
        protected override bool Save()
        {
            bool bOK = false;

            myImportTable.AcceptChanges();

            APPaymentDataAccess obj = APPaymentDataAccess.Create(myDBSetting);

            APPaymentEntity payment = obj.NewAPPayment();

            // The data-access object takes this import's tax-transaction bypass setting before any
            // save.
            obj.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity; 

            foreach (DataRow rCurrent in myMasterTable.Rows)
            {
                try
                {
                    // Rows marked as errors during validation are never saved.
                    if (rCurrent["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) continue;

                    // An existing payment is looked up by DocNo in the loaded table and then read
                    // by its DocKey. Any failure in this lookup falls back to creating a new
                    // payment.
                    try
                    {
                        DataRow[] rows = APPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                        if (rows.Length != 0)
                            payment = obj.GetAPPayment(Convert.ToInt64(rows[0]["DocKey"]));
                        else
                            payment = null;
                    }
                    catch (Exception)
                    {
                        payment = null;
                    }

                    if (payment == null)
                    {
                        payment = obj.NewAPPayment();
                        payment.CreditorCode = rCurrent["CreditorCode"].ToString();

                        // The placeholder matches after trimming and in any letter case, for
                        // example " <<new>> ".
                        if (rCurrent["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                            // When this registry option is set, the number series is named by the
                            // payment method of the first detail row with this DocKey. Without a
                            // detail row, or with an empty method, the "PV" series is used
                            // instead. The new number is written back into the master row, so the
                            // status shown afterwards carries the real DocNo.
                            bool IsPaymentVoucherNoFollowFirstPaymentMethod = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod());
                            bool IsGenerated = false;

                            if (IsPaymentVoucherNoFollowFirstPaymentMethod)
                            {
                                DataRow[] rowDetails = myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'");
                                if (rowDetails.Length != 0)
                                {
                                    string paymentMethod = rowDetails[0][PAYMENTMETHODTABLENAME].ToString();
                                    if (paymentMethod.Length > 0)
                                    {
                                        string noFirstPaymentMethod = doc.IncreaseNextNumber(paymentMethod, true, Convert.ToDateTime(rCurrent["DocDate"]));
                                        rCurrent["DocNo"] = noFirstPaymentMethod;
                                        IsGenerated = true;
                                    }
                                }
                            }

                            if (!IsGenerated)
                            {
                                string docNo = doc.IncreaseNextNumber("PV", "", Convert.ToDateTime(rCurrent["DocDate"]));
                                rCurrent["DocNo"] = docNo;
                            }

                        }

                        // A new payment takes every master field as given. Blank DeptNo and ProjNo
                        // become null rather than empty strings.
                        payment.DocNo = rCurrent["DocNo"].ToString();
                        payment.DocNo2 = rCurrent["DocNo2"].ToString();
                        payment.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                        payment.CreditorCode = rCurrent["CreditorCode"].ToString();
                        payment.Description = rCurrent["Description"].ToString();

                        if (rCurrent["DeptNo"].ToString().Trim().Length == 0) payment.DeptNo = null;
                        else payment.DeptNo = rCurrent["DeptNo"].ToString();

                        if (rCurrent["ProjNo"].ToString().Trim().Length == 0) payment.ProjNo = null;
                        else payment.ProjNo = rCurrent["ProjNo"].ToString();

                        payment.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                        payment.ToCreditorRate = Convert.ToDecimal( rCurrent["ToCreditorRate"]);
                        payment.ToHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"].ToString());
                        payment.Note = rCurrent["Note"].ToString();

                        // Detail rows are matched by DocKey. Blank bank-charge tax type and tax
                        // reference become DBNull.Value, and blank bank-charge department and
                        // project become null.
                        foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APPaymentDTLEntity detail = payment.NewDetail();
                            detail.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                            detail.ChequeNo = rDetail["ChequeNo"].ToString();
                            detail.PaymentAmt = Convert.ToDecimal(rDetail["PaymentAmt"]);
                            detail.BankCharge = Convert.ToDecimal(rDetail["BankCharge"]);

                            if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0) detail.BankChargeTaxType = DBNull.Value;
                            else detail.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();

                            detail.ToBankRate = Convert.ToDecimal(rDetail["ToBankRate"]);
                            detail.PaymentBy = rDetail["PaymentBy"].ToString();
                            detail.FloatDay = Convert.ToInt32(rDetail["FloatDay"]);

                            // The cheque flag counts as true only for the exact text "T", and only
                            // then is RCHQDate read. Any other non-null value sets it false, and
                            // null leaves the detail's own value.
                            if (rDetail["IsRCHQ"] != DBNull.Value)
                            {
                                if (rDetail["IsRCHQ"].ToString() == "T")
                                {
                                    detail.IsRCHQ = true;
                                    detail.RCHQDate = Convert.ToDateTime(rDetail["RCHQDate"]);
                                }
                                else
                                {
                                    detail.IsRCHQ = false;
                                }
                            }

                            if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0) detail.BankChargeDeptNo = null;
                            else detail.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();
                            
                            if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0) detail.BankChargeProjNo = null;
                            else detail.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();

                            if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0) detail.BankChargeTaxRefNo = DBNull.Value;
                            else detail.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();

                            for (int i = 0; i < myAPPaymentDTLUDFTable.Count; i++)
                            {
                                if (rDetail["UDF_" + myAPPaymentDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    detail.UDF[myAPPaymentDTLUDFTable[i].Name] = rDetail["UDF_" + myAPPaymentDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myAPPaymentUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPPaymentUDFTable[i].Name] != DBNull.Value)
                            {
                                payment.UDF[myAPPaymentUDFTable[i].Name] = rCurrent["UDF_" + myAPPaymentUDFTable[i].Name];
                            }
                        }


                        // Every knock-off row with this DocKey is applied by document type, number
                        // and amount.
                        foreach (DataRow row in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'" ))
                        {
                            payment.KnockOff(row["KnockOffDocType"].ToString(), row["KnockOffDocNo"].ToString(), Convert.ToDecimal(row["KnockOffAmt"]));
                        }                       
                    }
                    else
                    {
                        // An existing payment is updated selectively. DocNo2, DocDate, Description
                        // and Note change only when the import row supplies a non-blank value.
                        if (rCurrent["DocNo2"] != DBNull.Value && rCurrent["DocNo2"].ToString().Trim() != "")
                        {
                            payment.DocNo2 = rCurrent["DocNo2"].ToString();
                        }

                        if (rCurrent["DocDate"] != DBNull.Value)
                        {
                            payment.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                        }

                        // A changed creditor also resets the currency to the one stored on that
                        // creditor's CreditorTable row, found by primary key.
                        if (rCurrent["CreditorCode"] != DBNull.Value && rCurrent["CreditorCode"].ToString().Trim() != "")
                        {
                            DataRow rCreditor = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);

                            payment.CreditorCode = rCurrent["CreditorCode"].ToString();
                            payment.CurrencyCode = rCreditor["CurrencyCode"].ToString();
                        }

                        if (rCurrent["Description"] != DBNull.Value && rCurrent["Description"].ToString().Trim() != "")
                        {
                            payment.Description = rCurrent["Description"].ToString();
                        }

                        // Unlike the fields above, DeptNo and ProjNo are always overwritten, so a
                        // blank cell clears them to null.
                        if (rCurrent["DeptNo"].ToString().Trim().Length == 0) payment.DeptNo = null;
                        else payment.DeptNo = rCurrent["DeptNo"].ToString();

                        if (rCurrent["ProjNo"].ToString().Trim().Length == 0) payment.ProjNo = null;
                        else payment.ProjNo = rCurrent["ProjNo"].ToString();

                        // Rates are overwritten only when the import value is non-zero. A rate
                        // left at 0 keeps the stored rate.
                        if (Convert.ToDecimal(rCurrent["ToHomeRate"]) != decimal.Zero && rCurrent["ToHomeRate"]!=DBNull.Value && rCurrent["ToHomeRate"].ToString().Trim() != "")
                            payment.ToHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"]);

                        if (Convert.ToDecimal(rCurrent["ToCreditorRate"]) != decimal.Zero && rCurrent["ToCreditorRate"] != DBNull.Value && rCurrent["ToCreditorRate"].ToString().Trim()!="")
                            payment.ToCreditorRate = Convert.ToDecimal(rCurrent["ToCreditorRate"]);

                        if (rCurrent["Note"] != DBNull.Value && rCurrent["Note"].ToString().Trim() != "")
                        {
                            payment.Note = rCurrent["Note"].ToString();
                        }

                        // Existing details and knock-offs are dropped and rebuilt entirely from
                        // this import's rows. A document with no detail rows in the import ends up
                        // with no details.
                        payment.ClearKnockOff();
                        payment.ClearDetails();

                        foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APPaymentDTLEntity detail = payment.NewDetail();
                            detail.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                            detail.ChequeNo = rDetail["ChequeNo"].ToString();
                            detail.PaymentAmt = Convert.ToDecimal(rDetail["PaymentAmt"]);
                            detail.BankCharge = Convert.ToDecimal(rDetail["BankCharge"]);

                            if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0) detail.BankChargeTaxType = DBNull.Value;
                            else detail.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();

                            detail.ToBankRate = Convert.ToDecimal(rDetail["ToBankRate"]);
                            detail.PaymentBy = rDetail["PaymentBy"].ToString();
                            detail.FloatDay = Convert.ToInt32(rDetail["FloatDay"]);

                            if (rDetail["IsRCHQ"] != DBNull.Value)
                            {
                                if (rDetail["IsRCHQ"].ToString() == "T")
                                {
                                    detail.IsRCHQ = true;
                                    detail.RCHQDate = Convert.ToDateTime(rDetail["RCHQDate"]);
                                }
                                else
                                {
                                    detail.IsRCHQ = false;
                                }
                            }

                            if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0) detail.BankChargeDeptNo = null;
                            else detail.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();

                            if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0) detail.BankChargeProjNo = null;
                            else detail.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();

                            if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0) detail.BankChargeTaxRefNo = DBNull.Value;
                            else detail.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();


                            for (int i = 0; i < myAPPaymentDTLUDFTable.Count; i++)
                            {
                                if (rDetail["UDF_" + myAPPaymentDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    detail.UDF[myAPPaymentDTLUDFTable[i].Name] = rDetail["UDF_" + myAPPaymentDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myAPPaymentUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPPaymentUDFTable[i].Name] != DBNull.Value)
                            {
                                payment.UDF[myAPPaymentUDFTable[i].Name] = rCurrent["UDF_" + myAPPaymentUDFTable[i].Name];
                            }
                        }

                        foreach (DataRow row in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            payment.KnockOff(row["KnockOffDocType"].ToString(), row["KnockOffDocNo"].ToString(), Convert.ToDecimal(row["KnockOffAmt"]));
                        } 
                    }

                    // IsImported is set only after SaveAPPayment returns. A row whose save throws
                    // keeps the exception message in StatusDesc instead.
                    obj.SaveAPPayment(payment, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    bOK = true;

                    rCurrent["IsImported"] = true;
                }
                catch (AppException exp)
                {
                    rCurrent["StatusDesc"] = exp.Message;
                }
                catch (Exception exp)
                {
                    rCurrent["StatusDesc"] = exp.Message;
                }
            }

            // Imported rows are removed from the master and detail tables. Rows that failed stay
            // behind with their StatusDesc.
            ClearRowThatImported(myMasterTable, myDetailTable);
            return bOK;
        }

        /// <summary>
        /// Handles a creditor change on a row by calling the base routine with the loaded payment
        /// table and fixed option flags.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent)
        {
            CreditorChanged(rCurrent,APPaymentTable,false,false, true);
        }

        /// <summary>
        /// Hook for the table schema that CreateInternalTable uses to size string columns. This
        /// version returns null.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Hook that receives the joined DocNo list from LoadAPPaymentRelatedTables. It is empty
        /// here.
        /// </summary>
        protected virtual void LoadAPPaymentTable(string docNo)
        {
        }

        /// <summary>
        /// Hook that receives the joined PB and PD document-number lists for the foreign-key
        /// tables. It is empty here.
        /// </summary>
        protected virtual void LoadFKTable(string pbDocNo, string pdDocNo)
        {
        }
    }
}
