/*
 * Imports accounts-receivable payments from a flat, spreadsheet-style table into payment
 * documents. Create builds an instance for a SQL server, defines the import columns and the UDF
 * columns, and loads foreign-key data. Process then loads the existing payments and the invoices
 * and debit notes that the rows knock off. SplitTable groups consecutive rows that share header
 * values into one master row and hands each row to the detail and knock-off builders, linking them
 * by DocKey. UpdateDataSet validates each master row and sets its status, and Save writes each
 * master row not marked as an error as a new or modified payment, recording failures on that row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARPayment {
    /// <summary>
    /// Serializable holder for two integer settings, both starting at 0; nothing else in this class
    /// reads them.
    /// </summary>
    [Serializable]
    public class ImportARPaymentSetting
    {
        public int RichTextFont=0;
        public int RichTextSize=0;
    }
    
    /// <summary>
    /// Work tables come from the base class: myImportTable holds the raw rows, and SplitTable
    /// derives the master, detail and knock-off tables from it. UpdateDataSet checks those rows and
    /// Save persists them.
    /// </summary>
    public class ImportARPayment : ImportMasterDetail
    {
        #region Constants
        /// <summary>
        /// These names index myDBARPaymentDataSet and myFKDataSet. ARPAYMENTTABLENAME also names
        /// the master UDF table and is passed to the base checks as the target table.
        /// </summary>
        protected const string ARPAYMENTTABLENAME = "ARPayment";
        protected const string ARPAYMENTDETAILTABLENAME = "ARPaymentDetail";
        protected const string ARPAYMENTKNOCKOFFTABLENAME = "ARPaymentKnockOff";
        protected const string ARINVOICETABLENAME = "ARInvoice";
        protected const string ARDEBITNOTETABLENAME = "ARDebitNote";
        #endregion

        #region Data Members
        /// <summary>
        /// Holds the payments already in the database that match the imported DocNo values. The
        /// getters below index it by table name, so it must contain tables with these names before
        /// any of them is called.
        /// </summary>
        protected DataSet myDBARPaymentDataSet;
        /// <summary>
        /// UDF definitions for the payment header and detail. CreateInternalTable uses them to add
        /// import columns, and SetUDFField and Save use them to copy values by field name.
        /// </summary>
        private UDFTable myARPaymentUDFTable;
        private UDFTable myARPaymentDTLUDFTable;
        #endregion

        #region Public Properties
        /// <summary>
        /// These three expose the base class's work tables, which SplitTable fills: master rows,
        /// detail rows and knock-off rows.
        /// </summary>
        public DataTable ImportARPaymentMasterTable
        {
            get { return this.myMasterTable; }
        }

        public DataTable ImportARPaymentDetailTable
        {
            get { return this.myDetailTable; }
        }

        public DataTable ImportARPaymentKnockOffTable
        {
            get { return this.myKnockOffTable; }
        }

        /// <summary>
        /// Schema and existing-row source: SplitTable clones the master and detail tables from
        /// here, and UpdateDataSet and Save look up DocNo in the master table to tell new documents
        /// from existing ones.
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
        /// Invoices and debit notes referenced by rows whose KnockOffDocType is RI or RD.
        /// LoadFKTable fills them, and they are passed to InsertIntoDataSet and to the knock-off
        /// update.
        /// </summary>
        public DataTable ARInvoiceTable
        {
            get { return myFKDataSet.Tables[ARINVOICETABLENAME]; }
        }

        public DataTable ARDebitNoteTable
        {
            get { return myFKDataSet.Tables[ARDEBITNOTETABLENAME]; }
        }

        #endregion

        #region Creation and Cleaning Up

        /// <summary>
        /// Factory that builds the instance. Only DBServerType.SQL produces an ImportARPaymentSQL;
        /// any other server type goes to dbSetting.ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportARPayment Create(DBSetting dbSetting)
        {
            ImportARPayment myImportARPayment = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                myImportARPayment = new ImportARPaymentSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The order matters. The settings must be set before the UDF tables are built from
            // them, and both UDF tables must exist before CreateInternalTable, because it adds
            // their fields as import columns.
            myImportARPayment.myDBSetting = dbSetting;

            // DOCNO is the only column the import must contain.
            myImportARPayment.myFieldMustHave = new string[] { "DOCNO" };

            // The header UDF table uses the payment table name, while the detail UDF table is
            // looked up under the literal ARPaymentDTL.
            myImportARPayment.myARPaymentUDFTable = new UDFTable(ARPAYMENTTABLENAME, dbSetting);
            myImportARPayment.myARPaymentDTLUDFTable = new UDFTable("ARPaymentDTL", dbSetting);

            myImportARPayment.CreateInternalTable();

            // Foreign-key data is loaded last, once the import table has its columns.
            myImportARPayment.LoadFKDataSet();
            return myImportARPayment;
        }

        /// <summary>
        /// Declares the fixed import columns. Each field passes a name, the true flag and a default
        /// value. Most defaults are null, but Cancelled and IsRCHQ default to false and ToBankRate
        /// defaults to 1.
        /// </summary>
        internal ImportARPayment()
            : base()
        {
            // Header columns come first (DocNo to Cancelled), then the payment-detail columns (the
            // payment method to BankChargeDeptNo), then the knock-off columns and RowNo.
            // SplitTable, InsertIntoMasterTable and InsertIntoDetailTable read these names
            // directly, so renaming a field here breaks them.
            ColumnField[] fields ={
                new StringField("DocNo", true, null, ""),
                new DateTimeField("DocDate", true, null, ""),
                new StringField("DebtorCode", true, null, ""),
                new StringField("DocNo2", true, null, ""),
                new StringField("Description", true, null, ""),
                new StringField("ProjNo", true, null, ""),
                new StringField("DeptNo", true, null, ""),
                new StringField("CurrencyCode", true, null, ""),
                new DecimalField("ToHomeRate", true, null, ""),
                new DecimalField("ToDebtorRate", true, null, ""),
                new StringField("Note", true, null, ""),
                new Int64Field("DocKey", true, null, ""),
                new BoolField("Cancelled", true, false, ""),
                new StringField(PAYMENTMETHODTABLENAME,true,null,""),
                new StringField("ChequeNo",true,null,""),
                new DecimalField("PaymentAmt",true,null,""),
                new DecimalField("BankCharge",true,null,""),
                new DecimalField("ToBankRate",true,1,""),
                new StringField("BankChargeTaxType",true,null,""),
                new StringField("BankChargeTaxRefNo",true,null,""),
                new StringField("PaymentBy",true,null,""),
                new Int32Field("FloatDay",true,null,""),
                new DecimalField("WithholdingTax",true,null,""),
                new BoolField("IsRCHQ",true,false,""),
                new DateTimeField("RCHQDate",true,null,""),
                new StringField("BankChargeProjNo",true,null,""),
                new StringField("BankChargeDeptNo",true,null,""),
                new StringField("KnockOffDocType",true,null,""),
                new StringField("KnockOffDocNo",true,null,""),
                new DecimalField("KnockOffAmt",true,null,""),
                new Int32Field("RowNo",true,null,"")
                                            };

            this.myFields.AddRange(fields);
        }
        /// <summary>
        /// Builds myImportTable with one column per entry in myFields. Header UDF columns get the
        /// UDF_ prefix and detail UDF columns get UDF_DETAIL_.
        /// </summary>
        private void CreateInternalTable()
        {
            // The UDF fields are added before the column loop so that the import table has columns
            // for them.
            AddUDFFields(myARPaymentUDFTable, "UDF_");
            AddUDFFields(myARPaymentDTLUDFTable, "UDF_DETAIL_");

            // LoadTableScheme returns null in this class, so the schema depends on the override of
            // the instance in use. The schema is passed to SetFieldsLength for each string column.
            DataSet ds = LoadTableScheme();
            myImportTable = new DataTable();

            foreach (ColumnField field in myFields)
            {
                this.myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                // Only string columns get a length taken from the schema; numeric, date and
                // boolean columns keep the field definition as is.
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(ds, field);
                }
            }
        }

        #endregion
        #region Process
        /// <summary>
        /// Loads the existing payments and the knock-off targets, then calls InsertIntoDataSet with
        /// the invoice and debit note tables. Returns true only when the import table has at least
        /// one row, so an empty import reports false.
        /// </summary>
        protected override bool Process()
        {
            LoadARPaymentRelatedTables();
            InsertIntoDataSet(this.ARInvoiceTable, this.ARDebitNoteTable, ARPAYMENTTABLENAME);
            if (myImportTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Collects the trimmed DocNo of every import row, plus the trimmed KnockOffDocNo split by
        /// document type. These lists drive the loads of existing payments and foreign-key
        /// documents.
        /// </summary>
        private void LoadARPaymentRelatedTables()
        {
            List<string> docNoList = new List<string>();
            List<string> debitNoteDocNoList = new List<string>();
            List<string> invoiceDocNoList = new List<string>();

            // Duplicates are not removed, so a DocNo repeated on several rows appears several
            // times in the list.
            foreach (DataRow row in myImportTable.Rows)
            {
                docNoList.Add(row["DocNo"].ToString().Trim());
                // The type is compared exactly and without trimming, so "ri" or "RI " is added to
                // neither list. Rows with any other type add only their DocNo.
                if (row["KnockOffDocType"].ToString().Equals("RI"))
                {
                    invoiceDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
                }
                else if (row["KnockOffDocType"].ToString().Equals("RD"))
                {
                    debitNoteDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
                }
            }

            // Each list is joined into a single string by StringHelper.ToList2String and passed to
            // the virtual loaders. Both loaders do nothing in this class.
            LoadARPaymentTable(CYDETOR.Misc.StringHelper.ToList2String(docNoList.ToArray()));
            LoadFKTable(CYDETOR.Misc.StringHelper.ToList2String(invoiceDocNoList.ToArray()), CYDETOR.Misc.StringHelper.ToList2String(debitNoteDocNoList.ToArray()));
        }

        /// <summary>
        /// Turns the flat import rows into master, detail and knock-off rows. Consecutive rows with
        /// identical header values form one document.
        /// </summary>
        protected override void SplitTable()
        {
            // The master and detail tables copy the schema of the loaded payment tables, with
            // their DBNull constraints removed so that partial rows can be added before
            // validation.
            myMasterTable = ARPaymentTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();

            myDetailTable = ARPaymentDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            CreateKnockOffTable();


            // These locals hold the header values of the current document, so each row is compared
            // with the row before it and not with every earlier document.
            long dockey = 0;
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
            // One counter supplies the DocKey, the detail key and the knock-off key, so keys are
            // unique across all three tables. For example, with two rows of one document and a
            // third row with a new header: row 1 gets DocKey 0, detail 1 and knock-off 2; row 2
            // gets DocKey 0, detail 3 and knock-off 4; row 3 gets DocKey 5, detail 6 and knock-off
            // 7.
            int tempDTLKey = 0;


            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // A row with a blank header continues the current document, but only once a
                // document with a DocNo has started. Before that, the row falls through to the
                // comparison below.
                if (CheckBlank(rCurrent) && docNo.Length > 0)
                {
                    rCurrent["DocKey"] = dockey;
                }
                else if (rCurrent["DocNo"].ToString() != docNo ||
                    Convert.ToDateTime(rCurrent["DocDate"]) != docDate ||
                    rCurrent["DebtorCode"].ToString() != debtorCode ||
                    rCurrent["Description"].ToString() != description ||
                    rCurrent["ProjNo"].ToString() != projNo ||
                    rCurrent["DeptNo"].ToString() != deptNo ||
                    rCurrent["CurrencyCode"].ToString() != currencyCode ||
                    Convert.ToDecimal(rCurrent["ToHomeRate"]) != toHomeRate ||
                    Convert.ToDecimal(rCurrent["ToDebtorRate"]) != toDebtorRate ||
                    rCurrent["Note"].ToString() != note)
                {
                    // The counter's current value becomes the new DocKey before it is incremented.
                    dockey = tempDTLKey++;
                    rCurrent["DocKey"] = dockey;

                    // The new header values are stored so that the next row can be compared with
                    // them.
                    docNo = rCurrent["DocNo"].ToString();
                    string docNo2 = rCurrent["DocNo2"].ToString();
                    docDate = Convert.ToDateTime(rCurrent["DocDate"]);
                    debtorCode = rCurrent["DebtorCode"].ToString();
                    description = rCurrent["Description"].ToString();
                    projNo = rCurrent["ProjNo"].ToString();
                    deptNo = rCurrent["DeptNo"].ToString();
                    currencyCode = rCurrent["CurrencyCode"].ToString();
                    toHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"]);
                    toDebtorRate = Convert.ToDecimal(rCurrent["ToDebtorRate"]);
                    note = rCurrent["Note"].ToString();

                    // InsertIntoMasterTable runs the same blank test again. A blank row that still
                    // starts a document, such as a blank first row, therefore gets a DocKey but no
                    // master row.
                    InsertIntoMasterTable(rCurrent);

                }
                else
                {
                    rCurrent["DocKey"] = dockey;
                }
                // Every row, including the first row of each document, gets a detail key and a
                // knock-off key. The detail insert may still skip the row when its payment columns
                // are empty.
                InsertIntoDetailTable(rCurrent, tempDTLKey++);
                InsertIntoKnockOffTable(rCurrent, tempDTLKey++);
            }
        }

        /// <summary>
        /// Returns true when DocNo, DocNo2 and every header field are empty or zero. A DocDate that
        /// is DBNull or equal to today's date also counts as blank.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["ProjNo"].ToString().Length == 0 &&
                        rCurrent["DeptNo"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0 &&
                        Convert.ToDecimal(rCurrent["ToDebtorRate"]) == 0 &&
                        rCurrent["Note"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;

        }


        /// <summary>
        /// Adds one master row from the header columns of rCurrent and stamps the creation and
        /// modification fields. The row is validated before it is added to the table.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // Same test as CheckBlank: a fully blank header produces no master row.
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["DebtorCode"].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["ProjNo"].ToString().Length == 0 &&
                        rCurrent["DeptNo"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        Convert.ToDecimal(rCurrent["ToHomeRate"]) == 0 &&
                        Convert.ToDecimal(rCurrent["ToDebtorRate"]) == 0 &&
                        rCurrent["Note"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }
            DataRow rNew = myMasterTable.NewRow();
            string[] columns = { 
                "DocKey",
                "DocNo",
                "DocNo2",
                "DocDate",
                "DebtorCode",
                "Description",
                "ProjNo",
                "DeptNo",
                "CurrencyCode",
                "ToHomeRate",
                "ToDebtorRate",
                "Note",
                "Cancelled",
                "RowNo"
            };

            // Copies the listed columns, converting each value to the master column's type and
            // length. RowNo is copied as well, so later status messages can refer to the source
            // row.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, columns);

            // One timestamp and the logged-in user ID are written to both the created and the
            // last-modified fields, so the two pairs match for imported rows.
            DateTime now = System.DateTime.Now;
            rNew["LastModified"] = now;
            rNew["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNew["CreatedTimeStamp"] = now;
            rNew["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            SetUDFField(myARPaymentUDFTable, rCurrent, rNew);
            // Runs with no detail row and an empty status text, so the validation starts out
            // passing. The row is added to the table only after validation, so UpdateDataSet's
            // duplicate search does not find the row itself.
            this.UpdateDataSet(rNew, null, "");
            myMasterTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Adds one payment-detail row, keyed by dtlkey and linked to its document through DocKey.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent,long dtlkey)
        {
            // The row is skipped when every payment column still holds its default: empty text,
            // zero amounts and a bank rate of 1, which is the constructor's default for
            // ToBankRate. A row that carries only a knock-off therefore adds no detail row.
            if (rCurrent["ChequeNo"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["PaymentAmt"]) == 0
                && Convert.ToDecimal(rCurrent["BankCharge"]) == 0
                && Convert.ToDecimal(rCurrent["ToBankRate"]) == 1
                && rCurrent["PaymentBy"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["FloatDay"]) == 0
                && Convert.ToDecimal(rCurrent["WithholdingTax"]) == 0)
            {
                return;
            }
            DataRow rNew = myDetailTable.NewRow();


            // Dtlkey is set before the copy, so the value from the shared counter in SplitTable is
            // kept.
            rNew["Dtlkey"] = dtlkey;

            string[] columns = { 
                "DocKey",
                PAYMENTMETHODTABLENAME,
                "ChequeNo",
                "PaymentAmt",
                "BankCharge",
                "ToBankRate",
                "BankChargeTaxType",
                "BankChargeTaxRefNo",
                "PaymentBy",
                "FloatDay",
                "WithholdingTax",
                "IsRCHQ",
                "RCHQDate",
                "BankChargeProjNo",
                "BankChargeDeptNo"
            };


            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myDetailTable, columns);

            // Detail UDF values are read from the import columns with the UDF_DETAIL_ prefix.
            SetUDFField(myARPaymentDTLUDFTable, rCurrent, rNew, "UDF_DETAIL_");

            myDetailTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Knock-off update for this document type: RI rows resolve against the invoice table and
        /// RD rows against the debit note table.
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rowDetail, DataRow row)
        {
            return UpdateDataSetOnKnockOff(rowDetail, row, this.ARInvoiceTable, this.ARDebitNoteTable, "RI", "RD", false);
        }
        /// <summary>
        /// Validates one master row, with an optional detail row, and records the outcome through
        /// UpdateStatus. Each check receives pass by reference and can set it to false; none sets
        /// it back to true.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            // A non-empty status text counts as an earlier error, so the row starts out failing
            // but is still checked in full.
            bool pass = true;
            bool newDocument = false;
            if (statusDesc.Length > 0)
            {
                pass = false;
            }

            rCurrent["StatusDesc"] = statusDesc;

            // A row is a new document only when its trimmed DocNo is non-empty and not found among
            // the existing payments. A blank DocNo is never treated as new.
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length > 0)
            {
                if (ARPaymentTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                {
                    newDocument = true;
                }
            }

            // For a new document, DebtorCode and DocNo must be present.
            if (newDocument)
            {
                string[] mustHaveColumn = { "DebtorCode", "DocNo" };
                CheckNewDocument(mustHaveColumn, rCurrent, ref pass, false, false, false, ARPAYMENTTABLENAME);
            }

            // These header columns, and the detail columns below, are passed to the checks on
            // columns that may not change. CheckMasterColumns runs for new and existing documents
            // alike.
            string[] columnNotAllowedToChange = { "DebtorCode", "ToHomeRate", "ToDebtorRate", "ProjNo", "DeptNo" };
            CheckMasterColumns(columnNotAllowedToChange, rCurrent, ref pass, ARPAYMENTTABLENAME, null);

            if (rDetail != null)
            {
                string[] detailColumnNotAllowedToChange = { PAYMENTMETHODTABLENAME, "RCHQDate", "ToBankRate", "BankChargeTaxType", "BankChargeProjNo", "BankChargeDeptNo" };
                CheckDetailColumns(detailColumnNotAllowedToChange, rCurrent, rDetail, ref pass);

            }


            // Required-value checks apply only to new documents, because a modification in Save
            // keeps the stored value when the imported one is blank.
            if (newDocument)
            {
                string[] blankNotAllow = { "DocNo", "DocDate", "DebtorCode", "ToHomeRate", "ToDebtorRate" };
                CheckRequiredColumn(blankNotAllow, rCurrent, ref pass);

                if (rDetail != null)
                {
                    string[] detailBlankNotAllow = { PAYMENTMETHODTABLENAME, "PaymentAmt" };
                    CheckRequiredDetailColumn(detailBlankNotAllow, rCurrent, rDetail, ref pass);

                }
            }

            // Upper-case column names are passed to the string-length checks, and the detail list
            // includes the amount and the RCHQ flag.
            string[] stringToCheck = { "DOCNO", "DOCNO2", "DEBTORCODE", "DESCRIPTION", "PROJNO", "DEPTNO", "CURRENCYCODE" };
            CheckMasterStringLength(stringToCheck, rCurrent, ref pass);

            if (rDetail != null)
            {
                string[] detailStringToCheck = { "PAYMENTMETHOD", "CHEQUENO", "PAYMENTAMT", "ISRCHQ", "BANKCHARGEPROJNO", "BANKCHARGEDEPTNO", "BANKCHARGETAXREFNO" };
                CheckDetailStringLength(detailStringToCheck, rCurrent, rDetail, ref pass);
            }

            // Checks rCurrent against the existing payments according to the duplicate option.
            CheckDuplicateOption(ARPaymentTable, rCurrent, ref pass);

            if (pass)
            {
                // Looks for an earlier master row with the same DocNo and status NEW. The <<NEW>>
                // placeholder is excluded, because each placeholder row receives its own generated
                // number in Save.
                DataRow[] rowFound = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (rowFound.Length > 0)
                {
                    // When such a row exists and this row's status is not the localized New code,
                    // the row is marked as an error and fails.
                    if (rCurrent["Status"].ToString() != CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error);
                        pass = false;
                    }
                }
                rCurrent.EndEdit();
            }                       

            // Required UDF fields are checked for the header and, through rDetail, for the detail.
            CheckUDFRequiredField(myARPaymentUDFTable, rCurrent, ref pass);
            CheckUDFDetailRequiredField(myARPaymentDTLUDFTable, rCurrent, rDetail, ref pass);



            // The status is set from the combined result and from whether the document is new.
            UpdateStatus(rCurrent, pass, newDocument);
        }

        /// <summary>
        /// Saves each master row that is not marked as an error as a payment. It returns true when
        /// at least one save succeeds.
        /// </summary>
        protected override bool Save()
        {
            bool success = false;
            ARPaymentDataAccess myARPaymentDataAccess = ARPaymentDataAccess.Create(myDBSetting);
            ARPaymentEntity myARPayment = myARPaymentDataAccess.NewARPayment();

            myARPaymentDataAccess.AllowByPassTaxTransSeverity = this.AllowByPassTaxTransSeverity;

            // Each row has its own try block, so a failing row stores its message in StatusDesc
            // and the loop moves on to the remaining rows.
            foreach (DataRow rCurrent in myMasterTable.Rows)
            {
                try
                {
                    if (rCurrent["Status"].ToString() != CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        try
                        {
                            // A DocNo found among the existing payments is loaded by its DocKey
                            // for modification. If it is not found, or if the lookup throws,
                            // myARPayment is set to null and the row takes the new-payment path.
                            DataRow[] rowFound = ARPaymentTable.Select("DocNo ='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                            if (rowFound.Length > 0)
                            {
                                myARPayment = myARPaymentDataAccess.GetARPayment(Convert.ToInt64(rowFound[0]["DocKey"]));
                            }
                            else
                            {
                                myARPayment = null;
                            }
                        }
                        catch (Exception)
                        {
                            myARPayment = null;
                        }
                        if (myARPayment == null)
                        {
                            //new payment
                            myARPayment = myARPaymentDataAccess.NewARPayment();

                            myARPayment.DebtorCode = rCurrent["DebtorCode"].ToString();

                            // The <<NEW>> placeholder, compared case-insensitively after trimming,
                            // is replaced by a generated number. That number is written back to
                            // rCurrent, so the row shows the number that was actually used.
                            if (rCurrent["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                            {
                                Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                                bool FollowFirstPM = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod());
                                bool success1 = false;

                                // When the registry flag is set, the number follows the payment
                                // method of the first detail row with this DocKey. If the flag is
                                // off, the document has no detail rows, or that method is empty,
                                // the default OR numbering is used instead.
                                if (FollowFirstPM == true)
                                {
                                    DataRow[] drDtl = myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'");
                                    if (drDtl.Length > 0)
                                    {
                                        //Get code from 1st payment method.
                                        string pMethod = drDtl[0][PAYMENTMETHODTABLENAME].ToString();

                                        if (pMethod.Length > 0)
                                        {
                                            string nextCode = doc.IncreaseNextNumber(pMethod, false, Convert.ToDateTime(rCurrent["DocDate"]));
                                            rCurrent["DocNo"] = nextCode;
                                            success1 = true;
                                        }
                                    }
                                }
                                if (success1 == false)
                                {
                                    //Get code from the default receipt numbering.
                                    string strNextCode = doc.IncreaseNextNumber("OR", "", Convert.ToDateTime(rCurrent["DocDate"]));
                                    rCurrent["DocNo"] = strNextCode;
                                }
                            }

                            // For a new payment every header field is taken as imported. A blank
                            // DeptNo or ProjNo becomes null and not an empty code.
                            myARPayment.DocNo = rCurrent["DocNo"].ToString();
                            myARPayment.DocNo2 = rCurrent["DocNo2"].ToString();
                            myARPayment.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                            myARPayment.DebtorCode = rCurrent["DebtorCode"].ToString();
                            myARPayment.Description = rCurrent["Description"].ToString();
                            if (rCurrent["DeptNo"].ToString().Trim().Length == 0)
                            {
                                myARPayment.DeptNo = null;
                            }
                            else
                            {
                                myARPayment.DeptNo = rCurrent["DeptNo"].ToString();
                            }
                            if (rCurrent["ProjNo"].ToString().Trim().Length == 0)
                            {
                                myARPayment.ProjNo = null;
                            }
                            else
                            {
                                myARPayment.ProjNo = rCurrent["ProjNo"].ToString();
                            }
                            myARPayment.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                            myARPayment.ToDebtorRate = Convert.ToDecimal(rCurrent["ToDebtorRate"]);
                            myARPayment.ToHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"].ToString());                   
                            myARPayment.Note = rCurrent["Note"].ToString();


                            // One payment detail is built for each detail row with this DocKey. A
                            // blank bank-charge tax type or tax reference number becomes DBNull,
                            // and a blank bank-charge department or project becomes null.
                            foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                            {
                                ARPaymentDTLEntity myDetail = myARPayment.NewDetail();
                                myDetail.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                                myDetail.ChequeNo = rDetail["ChequeNo"].ToString();
                                myDetail.PaymentAmt = Convert.ToDecimal(rDetail["PaymentAmt"]);
                                myDetail.BankCharge = Convert.ToDecimal(rDetail["BankCharge"]);
                                if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeTaxType = DBNull.Value;
                                }
                                else
                                {
                                    myDetail.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();
                                }
                                myDetail.ToBankRate = Convert.ToDecimal(rDetail["ToBankRate"]);
                                myDetail.PaymentBy = rDetail["PaymentBy"].ToString();
                                myDetail.FloatDay = Convert.ToInt32(rDetail["FloatDay"]);

                                // IsRCHQ is true only when the value reads exactly T, and only
                                // then is RCHQDate read. Any other non-null value sets it to
                                // false, and DBNull leaves the entity's value unchanged.
                                if (rDetail["IsRCHQ"] != DBNull.Value)
                                {
                                    if (rDetail["IsRCHQ"].ToString() == "T")
                                    {
                                        myDetail.IsRCHQ = true;
                                        myDetail.RCHQDate = Convert.ToDateTime(rDetail["RCHQDate"]);
                                    }
                                    else
                                    {
                                        myDetail.IsRCHQ = false;
                                    }
                                }
                                if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeDeptNo = null;
                                }
                                else
                                {
                                    myDetail.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();
                                }
                                if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeProjNo = null;
                                }
                                else
                                {
                                    myDetail.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();
                                }
                                if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeTaxRefNo = DBNull.Value;
                                }
                                else
                                {
                                    myDetail.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();
                                }

                                // Detail UDF values are read here from columns with the UDF_
                                // prefix on the detail row. Only non-DBNull values are copied, so
                                // blank cells keep the entity's defaults.
                                for (int t = 0; t < myARPaymentDTLUDFTable.Count; t++)
                                {
                                    if (rDetail["UDF_" + myARPaymentDTLUDFTable[t].Name] != DBNull.Value)
                                    {
                                        myDetail.UDF[myARPaymentDTLUDFTable[t].Name] = rDetail["UDF_" + myARPaymentDTLUDFTable[t].Name];
                                    }
                                }

                            }

                            for (int t = 0; t < myARPaymentUDFTable.Count; t++)
                            {
                                if (rCurrent["UDF_" + myARPaymentUDFTable[t].Name] != DBNull.Value)
                                {
                                    myARPayment.UDF[myARPaymentUDFTable[t].Name] = rCurrent["UDF_" + myARPaymentUDFTable[t].Name];
                                }
                            }

                            // Knock-offs are applied last, one per knock-off row with this DocKey,
                            // using its document type, document number and amount.
                            foreach (DataRow rKO in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                            {
                                myARPayment.KnockOff(rKO["KnockOffDocType"].ToString(), rKO["KnockOffDocNo"].ToString(), Convert.ToDecimal(rKO["KnockOffAmt"]));
                            }
                        }
                        else
                        {
                            //modify payment
                            if (rCurrent["DocNo2"] != DBNull.Value && rCurrent["DocNo2"].ToString().Trim() != "")
                            {
                                myARPayment.DocNo2 = rCurrent["DocNo2"].ToString();
                            }
                            // Modify path: DocNo2, DocDate, DebtorCode, Description and Note
                            // replace the stored values only when the import provides them, so
                            // blank cells keep what is already saved.
                            if (rCurrent["DocDate"] != DBNull.Value)
                            {
                                myARPayment.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                            }
                            if (rCurrent["DebtorCode"] != DBNull.Value && rCurrent["DebtorCode"].ToString().Trim() != "")
                            {
                                myARPayment.DebtorCode = rCurrent["DebtorCode"].ToString();
                                // Changing the debtor also resets the currency to the debtor's own
                                // currency. DataTable.Rows.Find requires DebtorTable to have a
                                // primary key on the debtor code.
                                DataRow rowDebtor = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                                myARPayment.CurrencyCode = rowDebtor["CurrencyCode"].ToString();
                            }
                            if (rCurrent["Description"] != DBNull.Value && rCurrent["Description"].ToString().Trim() != "")
                            {
                                myARPayment.Description = rCurrent["Description"].ToString();
                            }
                            // Unlike the other header fields, DeptNo and ProjNo are cleared to
                            // null when blank, so a blank cell removes a stored department or
                            // project.
                            if (rCurrent["DeptNo"].ToString().Trim().Length == 0)
                            {
                                myARPayment.DeptNo = null;
                            }
                            else
                            {
                                myARPayment.DeptNo = rCurrent["DeptNo"].ToString();
                            }
                            if (rCurrent["ProjNo"].ToString().Trim().Length == 0)
                            {
                                myARPayment.ProjNo = null;
                            }
                            else
                            {
                                myARPayment.ProjNo = rCurrent["ProjNo"].ToString();
                            }
                           

                            // The rates replace the stored values only when they are non-zero. A
                            // rate of 0 in the import keeps the stored rate.
                            if (Convert.ToDecimal(rCurrent["ToHomeRate"]) != 0 && rCurrent["ToHomeRate"] != DBNull.Value && rCurrent["ToHomeRate"].ToString().Trim() != "")
                            {
                                myARPayment.ToHomeRate = Convert.ToDecimal(rCurrent["ToHomeRate"]);
                            }
                            if (Convert.ToDecimal(rCurrent["ToDebtorRate"]) != 0 && rCurrent["ToDebtorRate"] != DBNull.Value && rCurrent["ToDebtorRate"].ToString().Trim() != "")
                            {
                                myARPayment.ToDebtorRate = Convert.ToDecimal(rCurrent["ToDebtorRate"]);
                            }
                            if (rCurrent["Note"] != DBNull.Value && rCurrent["Note"].ToString().Trim() != "")
                            {
                                myARPayment.Note = rCurrent["Note"].ToString();
                            }

                            // All stored knock-offs and details are removed and then rebuilt from
                            // the import. Details and knock-offs that are absent from the import
                            // are therefore dropped from the saved payment.
                            myARPayment.ClearKnockOff();
                            myARPayment.ClearDetails(); //Clean data first, and insert data below.

                            foreach (DataRow rDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                            {
                                ARPaymentDTLEntity myDetail = myARPayment.NewDetail();

                                myDetail.PaymentMethod = rDetail[PAYMENTMETHODTABLENAME].ToString();
                                myDetail.ChequeNo = rDetail["ChequeNo"].ToString();
                                myDetail.PaymentAmt = Convert.ToDecimal(rDetail["PaymentAmt"]);
                                myDetail.BankCharge = Convert.ToDecimal(rDetail["BankCharge"]);
                                if (rDetail["BankChargeTaxType"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeTaxType = DBNull.Value;
                                }
                                else
                                {
                                    myDetail.BankChargeTaxType = rDetail["BankChargeTaxType"].ToString();
                                }
                                myDetail.ToBankRate = Convert.ToDecimal(rDetail["ToBankRate"]);
                                myDetail.PaymentBy = rDetail["PaymentBy"].ToString();
                                myDetail.FloatDay = Convert.ToInt32(rDetail["FloatDay"]);

                                if (rDetail["IsRCHQ"] != DBNull.Value)
                                {
                                    if (rDetail["IsRCHQ"].ToString() == "T")
                                    {
                                        myDetail.IsRCHQ = true;
                                        myDetail.RCHQDate = Convert.ToDateTime(rDetail["RCHQDate"].ToString());
                                    }
                                    else
                                    {
                                        myDetail.IsRCHQ = false;
                                    }
                                }
                                if (rDetail["BankChargeDeptNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeDeptNo = null;
                                }
                                else
                                {
                                    myDetail.BankChargeDeptNo = rDetail["BankChargeDeptNo"].ToString();
                                }
                                if (rDetail["BankChargeProjNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeProjNo = null;
                                }
                                else
                                {
                                    myDetail.BankChargeProjNo = rDetail["BankChargeProjNo"].ToString();
                                }
                                if (rDetail["BankChargeTaxRefNo"].ToString().Trim().Length == 0)
                                {
                                    myDetail.BankChargeTaxRefNo = DBNull.Value;
                                }
                                else
                                {
                                    myDetail.BankChargeTaxRefNo = rDetail["BankChargeTaxRefNo"].ToString();
                                }

                                for (int t = 0; t < myARPaymentDTLUDFTable.Count; t++)
                                {
                                    if (rDetail["UDF_" + myARPaymentDTLUDFTable[t].Name] != DBNull.Value)
                                    {
                                        myDetail.UDF[myARPaymentDTLUDFTable[t].Name] = rDetail["UDF_" + myARPaymentDTLUDFTable[t].Name];
                                    }
                                }
                            }

                            for (int t = 0; t < myARPaymentUDFTable.Count; t++)
                            {
                                if (rCurrent["UDF_" + myARPaymentUDFTable[t].Name] != DBNull.Value)
                                {
                                    myARPayment.UDF[myARPaymentUDFTable[t].Name] = rCurrent["UDF_" + myARPaymentUDFTable[t].Name];
                                }
                            }

                            foreach (DataRow rKO in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                            {
                                myARPayment.KnockOff(rKO["KnockOffDocType"].ToString(), rKO["KnockOffDocNo"].ToString(), Convert.ToDecimal(rKO["KnockOffAmt"]));
                            }
                        }

                        // Saves under the logged-in user ID. Only after the save returns without
                        // an exception is the row flagged IsImported and counted toward success.
                        myARPaymentDataAccess.SaveARPayment(myARPayment, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                        success = true;
                        rCurrent["IsImported"] = true;
                    }
                }
                catch (AppException ex)
                {
                    // AppException messages and all other exception messages are both stored in
                    // StatusDesc.
                    rCurrent["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    rCurrent["StatusDesc"] = ex.Message;
                }
            }

            // ClearRowThatImported is called on the master and detail tables once every row has
            // been attempted.
            ClearRowThatImported(myMasterTable, myDetailTable);
            return success;
        }
        /// <summary>
        /// Delegates to the base debtor-change handler with the existing payment table and three
        /// fixed flags.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            this.DebtorChanged(rCurrent, ARPaymentTable, false, false, true);
        }
        /// <summary>
        /// These three hooks are virtual. Here the schema loader returns null and the two table
        /// loaders do nothing.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }
        /// <summary>
        /// Receives the DocNo list that StringHelper.ToList2String joined in
        /// LoadARPaymentRelatedTables.
        /// </summary>
        protected virtual void LoadARPaymentTable(string docNo)
        {
            return;
        }
        /// <summary>
        /// Receives the joined invoice and debit-note document numbers, in that order.
        /// </summary>
        protected virtual void LoadFKTable(string riDocNo, string rdDocNo)
        {
            return;
        }
        #endregion
    }
    
}
