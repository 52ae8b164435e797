/*
 * Imports AP invoices from a spreadsheet-shaped table into the accounting database. Create builds
 * the import table from a fixed field list plus UDF columns. Process loads the invoices and lookup
 * tables that the imported DocNos refer to. SplitTable groups the flat rows into master and detail
 * tables keyed by DocKey, and each master row is validated through UpdateDataSet as it is added.
 * Save then matches each good master row to an existing invoice by DocNo, or by SupplierInvoiceNo
 * plus CreditorCode, and either fills a new invoice or overwrites the stored one. It rebuilds the
 * detail lines, saves, and records per-row errors in StatusDesc.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.UDF;
using System.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice
{
    /// <summary>
    /// AP Invoice Import Setting.
    /// </summary>
    [Serializable()]
    public class ImportAPInvoiceSetting
    {
        /// <summary>
        /// Plain serializable ints; this class only holds them.
        /// </summary>
        public int RichTextFont;
        public int RichTextSize;
    }

    /// <summary>
    /// AP Invoice Import Class.
    /// </summary>
    public class ImportAPInvoice : ImportMasterDetail
    {

        /// <summary>
        /// Holds the stored APInvoice and APInvoiceDetail tables that the properties below read.
        /// Nothing in this class assigns it, and the base LoadAPInvoiceTable is empty, so it has to
        /// be filled before APInvoiceTable or APInvoiceDetailTable is read.
        /// </summary>
        protected DataSet myDBAPInvoiceDataSet;
        /// <summary>
        /// Names the master table inside myDBAPInvoiceDataSet. The same name is used to build the
        /// master UDF table in Create.
        /// </summary>
        protected const string APINVOICETABLENAME = "APInvoice";
        /// <summary>
        /// Names the detail table inside myDBAPInvoiceDataSet. The detail UDF table is built from
        /// "APInvoiceDTL" instead, so the two names are not interchangeable.
        /// </summary>
        protected const string APINVOICEDETAILTABLENAME = "APInvoiceDetail";

        /// <summary>
        /// UDF definitions for the invoice header. Create uses them to add columns, SplitTable to
        /// copy values, UpdateDataSet to check required fields, and Save to write them onto the
        /// entity.
        /// </summary>
        private UDFTable myAPInvoiceUDFTable;
        /// <summary>
        /// UDF definitions for invoice lines, used the same way as the header set but for detail
        /// rows.
        /// </summary>
        private UDFTable myAPInvoiceDTLUDFTable;

        #region Properties

        /// <summary>
        /// Get the master table instance.
        /// </summary>
        public DataTable ImportAPInvoiceMasterTable
        {
            // Returns the master table that SplitTable last built, one row per invoice group, or
            // whatever the base class holds before SplitTable has run.
            get { return myMasterTable; }
        }

        /// <summary>
        /// Get the detail table instance.
        /// </summary>
        public DataTable ImportAPInvoiceDetailTable
        {
            // Returns the detail table that SplitTable last built, one row per non-empty import
            // line, linked to its master row through DocKey.
            get { return myDetailTable; }
        }

        /// <summary>
        /// Get the AP Invoice table instance.
        /// </summary>
        public DataTable APInvoiceTable
        {
            // Supplies the stored invoices loaded for this import. UpdateDataSet and Save filter
            // it to tell new invoices from existing ones, and SplitTable clones its schema.
            get { return myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME]; }
        }

        /// <summary>
        /// Get AP Invoice Detail table instance.
        /// </summary>
        public DataTable APInvoiceDetailTable
        {
            // Only the schema of this table is used in this file, when SplitTable clones it for
            // myDetailTable.
            get { return myDBAPInvoiceDataSet.Tables[APINVOICEDETAILTABLENAME]; }
        }

        #endregion

        #region Import Master Detail Function

        /// <summary>
        /// Create a new instance of the AP Invoice Import Class.
        /// </summary>
        /// <param name="dbSetting">Database Setting.</param>
        /// <returns>AP Invoice Import Class.</returns>
        public static ImportAPInvoice Create(CYDETOR.Data.DBSetting dbSetting)
        {
            // Only the SQL branch assigns an instance; every later step dereferences
            // importAPInvoice.
            ImportAPInvoice importAPInvoice = null;

            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                importAPInvoice = new ImportAPInvoiceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }


            // The settings, required fields and UDF tables must be in place before
            // CreateInternalTable, because that call reads the UDF tables and the database scheme.
            importAPInvoice.myDBSetting = dbSetting;
            // The one must-have import field is given upper-cased, matching the upper-case names
            // used in the length checks of UpdateDataSet.
            importAPInvoice.myFieldMustHave = new string[] { "DOCNO" };

            importAPInvoice.myAPInvoiceUDFTable = new UDFTable(APINVOICETABLENAME, dbSetting);
            // Detail UDFs are defined under "APInvoiceDTL", not under APINVOICEDETAILTABLENAME.
            importAPInvoice.myAPInvoiceDTLUDFTable = new UDFTable("APInvoiceDTL", dbSetting);

            // The import table has to exist before InitializeData runs, which is why
            // CreateInternalTable comes first.
            importAPInvoice.CreateInternalTable();
            importAPInvoice.InitializeData();

            return importAPInvoice;
        }

        internal ImportAPInvoice()
            : base()
        {
            // Defines every import column in order: the header fields first, then the line fields
            // (AccNo through Amount) and RowNo. All columns allow null. Defaults are null except
            // InclusiveTax and Cancelled, which default to false, and ToAccountRate, which
            // defaults to 1. A blank rate therefore imports as 1 rather than as 0.
            ColumnField[] fieldList = new ColumnField[] 
			{
				new StringField("DocNo",true,null,""),
				new DateTimeField("DocDate",true,null,""),
				new DateTimeField("TaxDate",true,null,""),
				new StringField("CreditorCode",true,null,""),
				new StringField("SupplierInvoiceNo",true,null,""),
				new StringField(JOURNALTYPETABLENAME,true,null,""),
				new StringField(DISPLAYTERMTABLENAME,true,null,""),
				new StringField(PURCHASEAGENTTABLENAME,true,null,""),     
				new StringField("Description",true,null,""),				
				new DecimalField("CurrencyRate",true,null,""),
				new DecimalField("ToTaxCurrencyRate",true,null,""),
				new StringField("CurrencyCode",true,null,""),
                new StringField("Note",true,null,""),

				new Int64Field("DocKey",true,null,""),
				new StringField("RefNo2",true,null,""),
				new BoolField("InclusiveTax",true,false,""),

				new DateTimeField("DueDate",true,null,""),
				new BoolField("Cancelled",true,false,""),

				new StringField("AccNo",true,null,""),
				new DecimalField("ToAccountRate",true,1,""),

				new StringField("DetailDescription",true,null,""),
				new StringField("ProjNo",true,null,""),
				new StringField("DeptNo",true,null,""),
				new StringField(TAXTYPETABLENAME,true,null,""),
				new StringField("TaxPermitNo",true,null,""),

				new DecimalField("TaxableAmt",true,null,""),
				new DecimalField("Tax",true,null,""),
				new DecimalField("TaxAdjustment",true,null,""),
				new DecimalField("Amount",true,null,""),
				new Int32Field("RowNo",true,null,"")
			};

            // Appends the fields to myFields. CreateInternalTable turns each entry into a column
            // of myImportTable.
            myFields.AddRange(fieldList);
        }

        /// <summary>
        /// Create Internal table.
        /// </summary>
        private void CreateInternalTable()
        {
            // UDF fields are added before the column loop. Any fields these calls append to
            // myFields therefore get columns too, under the "UDF_" header prefix or the
            // "UDF_DETAIL_" line prefix.
            AddUDFFields(myAPInvoiceUDFTable, "UDF_");
            AddUDFFields(myAPInvoiceDTLUDFTable, "UDF_DETAIL_");

            // The base LoadTableScheme returns null. Only an override gives SetFieldsLength a real
            // scheme to read column lengths from.
            DataSet importSpec = LoadTableScheme();

            // Builds a fresh import table, one column per ColumnField with its type, nullability
            // and default.
            myImportTable = new DataTable();
            foreach (ColumnField cf in myFields)
            {
                myImportTable.Columns.Add(AddColumn(cf.Name, cf.Type, cf.AllowNull, cf.DefaultValue));

                if (cf.Type == typeof(string))
                {
                    // Only string columns take a length limit from the database scheme. Numeric,
                    // date and bool columns are left as they are.
                    SetFieldsLength(importSpec, cf);
                }

            }

        }

        /// <summary>
        /// Loads the stored invoices and lookup tables first, so that InsertIntoDataSet can check
        /// rows against them. Returns false when the import table has no rows at all.
        /// </summary>
        protected override bool Process()
        {
            LoadAPInvoiceRelatedTables();

            // The two nulls and the table name are passed straight to the base InsertIntoDataSet.
            InsertIntoDataSet(null, null, APINVOICETABLENAME);

            if (myImportTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gathers the DocNo of every live import row, trims it, and asks LoadAPInvoiceTable for
        /// the invoices with those numbers. It then asks LoadFKTable for the lookup tables.
        /// </summary>
        private void LoadAPInvoiceRelatedTables()
        {
            List<string> listDocNo = new List<string>();
            foreach (DataRow dr in myImportTable.Rows)
            {
                // Reading a column of a row in the Deleted state throws in ADO.NET, so deleted
                // rows are skipped. Duplicates and blank DocNos are still collected.
                if (dr.RowState != DataRowState.Deleted)
                {
                    listDocNo.Add(dr["DocNo"].ToString().Trim());
                }
            }

            // Both loaders are empty virtuals here, so this call does nothing unless a derived
            // class overrides them.
            LoadAPInvoiceTable(Misc.StringHelper.ToList2String(listDocNo.ToArray()));
            LoadFKTable();

        }

        /// <summary>
        /// Walks the import rows in order and starts a new invoice whenever a header field changes.
        /// A row with a blank header inherits the current invoice. For example, suppose rows A, A
        /// and B carry headers with the same field values for both A rows. The first A row gets
        /// DocKey 0 and detail key 1. The second A row gets DocKey 0 and detail key 2. Row B gets
        /// DocKey 3 and detail key 4, because master and detail keys share the nextKeyNo counter.
        /// </summary>
        protected override void SplitTable()
        {
            // Clones give the stored table's columns without its rows. Removing the not-null
            // constraints lets partially filled rows be staged and then reported through
            // StatusDesc instead of throwing on add.
            myMasterTable = APInvoiceTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);

            // Adds the extra columns that UpdateDataSet and Save use, such as Status, StatusDesc
            // and IsImported.
            AddInfoColumnToMasterTable();

            myDetailTable = APInvoiceDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // These locals remember the header of the current invoice group. Each one is filled
            // from, and later compared against, the column named in the matching assignment below,
            // not the column its name suggests.
            long masterkey = 0;
            string masterInvoiceNoKey = "";
            // Starts at the current time, so the first row almost always differs from it and opens
            // the first group.
            DateTime masterDate = DateTime.Now;
            DateTime masterTaxDate = DateTime.Now;
            string masterCreditorCodeKey = "";
            string masterSupplierInvoiceNo = "";
            decimal masterCurrencyRate = 0;
            decimal masterToTaxCurrencyRate = 0;
            string masterDesc = "";
            string masterRemark = "";
            string masterProjNo = "";
            string masterDeptNo = "";
            string masterJournalType = "";
            string masterCurrency = "";
            string masterInclusiveTax = "";

            // A single counter feeds both master DocKeys and detail Dtlkeys. Keys are therefore
            // unique across both tables, but within each table they are not consecutive.
            int nextKeyNo = 0;

            foreach (DataRow r in myImportTable.Rows)
            {
                #region DocNo

                // A blank header only joins a group when one has already started. A blank first
                // row falls through to the comparison and goes to InsertIntoMasterTable, which may
                // skip it.
                if (CheckBlank(r) && masterInvoiceNoKey.Length > 0)
                {
                    r["DocKey"] = masterkey;
                }
                else if (r["DocNo"].ToString() != masterInvoiceNoKey ||
                    Convert.ToDateTime(r["DocDate"]) != masterDate ||
                    Convert.ToDateTime(r["TaxDate"]) != masterTaxDate ||
                    r["CreditorCode"].ToString() != masterCreditorCodeKey ||
                    Convert.ToDecimal(r["CurrencyRate"]) != masterCurrencyRate ||
                    r[JOURNALTYPETABLENAME].ToString() != masterJournalType ||
                    r[DISPLAYTERMTABLENAME].ToString() != masterDesc ||
                    r[PURCHASEAGENTTABLENAME].ToString() != masterProjNo ||
                    r["Description"].ToString() != masterDeptNo ||
                    r["Note"].ToString() != masterRemark ||
                    r["CurrencyCode"].ToString() != masterCurrency ||
                    r["SupplierInvoiceNo"].ToString() != masterSupplierInvoiceNo ||
                    r["InclusiveTax"].ToString() != masterInclusiveTax ||
                    Convert.ToDecimal(r["ToTaxCurrencyRate"]) != masterToTaxCurrencyRate)
                {
                    // Reserves a key for the new master row before the detail row takes the next
                    // one.
                    masterkey = nextKeyNo++;
                    r["DocKey"] = masterkey;

                    // Records this row's header as the new group to compare the following rows
                    // against.
                    masterInvoiceNoKey = r["DocNo"].ToString();
                    masterDate = Convert.ToDateTime(r["DocDate"]);
                    masterTaxDate = Convert.ToDateTime(r["TaxDate"]);
                    masterCreditorCodeKey = r["CreditorCode"].ToString();
                    masterSupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                    masterCurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                    masterToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                    masterJournalType = r[JOURNALTYPETABLENAME].ToString();
                    masterDesc = r[DISPLAYTERMTABLENAME].ToString();
                    masterProjNo = r[PURCHASEAGENTTABLENAME].ToString();
                    masterDeptNo = r["Description"].ToString();
                    masterRemark = r["Note"].ToString();
                    masterCurrency = r["CurrencyCode"].ToString();
                    masterInclusiveTax = r["InclusiveTax"].ToString();

                    // The master row is validated and added here, before its first detail row
                    // exists.
                    InsertIntoMasterTable(r);
                }
                else
                {
                    // Same header as the previous row, so the row becomes another line of the
                    // current invoice.
                    r["DocKey"] = masterkey;
                }
                #endregion

                // Every import row, whether it opened a group or not, is offered as a detail line
                // with a fresh key. Empty lines are dropped inside InsertIntoDetailTable.
                InsertIntoDetailTable(r, nextKeyNo++);
            }

        }

        /// <summary>
        /// Treats a header as blank when the text fields are empty, both dates are unset (a DocDate
        /// of today also counts as unset) and CurrencyRate is 0. Only these header fields are
        /// checked. RefNo2, InclusiveTax and ToTaxCurrencyRate are not.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            return (rCurrent["DocNo"].ToString().Length == 0 && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                && rCurrent["TaxDate"] == DBNull.Value && rCurrent["CreditorCode"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                && rCurrent["SupplierInvoiceNo"].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0
                && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                && rCurrent["Note"].ToString().Length == 0
                && rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0);
        }

        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // Skips creating a master row when the header is empty in the listed fields. This list
            // differs from CheckBlank: it adds RefNo2 and InclusiveTax and leaves out
            // CurrencyRate.
            if (rCurrent["DocNo"].ToString().Length == 0 && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                && rCurrent["TaxDate"] == DBNull.Value && rCurrent["CreditorCode"].ToString().Length == 0
                && rCurrent["SupplierInvoiceNo"].ToString().Length == 0
                && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0
                && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0
                && rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0
                && rCurrent["Description"].ToString().Length == 0
                && rCurrent["RefNo2"].ToString().Length == 0
                && rCurrent["Note"].ToString().Length == 0
                && rCurrent["CurrencyCode"].ToString().Length == 0
                && rCurrent["InclusiveTax"].ToString().Length == 0)
            {
                return;
            }

            DataRow r = myMasterTable.NewRow();
            // Only these columns are copied from the import row. The copy converts each value to
            // the master column's type and fits it to its length.
            string[] CopyArray = new string[] { "DocKey", "DocNo", "DocDate", "TaxDate", "CreditorCode", "SupplierInvoiceNo", "Description", JOURNALTYPETABLENAME, "CurrencyCode", "RefNo2", "InclusiveTax", "Note", "Cancelled", "CurrencyRate", "ToTaxCurrencyRate", DISPLAYTERMTABLENAME, PURCHASEAGENTTABLENAME, "RowNo" };

            AssignCorrectDataTypeAndColumnLength(rCurrent, r, myMasterTable, CopyArray);

            // One timestamp is taken so that LastModified and CreatedTimeStamp are equal on a
            // newly staged row.
            DateTime currentDateTime = System.DateTime.Now;
            r["LastModified"] = currentDateTime;
            // The logged-in user from the shared authentication object is stamped as both creator
            // and last modifier.
            r["LastModifiedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            r["CreatedTimeStamp"] = currentDateTime;
            r["CreatedUserID"] = Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;


            CYDETOR.TelroNex.Document.CreditTerm displayTerm = null;
            // DueDate is derived from the credit term text and DocDate, and is not taken from the
            // import's DueDate column.
            displayTerm = new CYDETOR.TelroNex.Document.CreditTerm(r[DISPLAYTERMTABLENAME].ToString());
            r["DueDate"] = displayTerm.GetDueDate(Convert.ToDateTime(r["DocDate"]));

            // Header UDF values move from the "UDF_"-prefixed import columns onto the master row.
            SetUDFField(myAPInvoiceUDFTable, rCurrent, r);

            // Validates the row with no detail row and no preset error, which sets its Status and
            // StatusDesc. It runs before Rows.Add, so the row is validated while still detached.
            UpdateDataSet(r, null, "");
            myMasterTable.Rows.Add(r);
        }

        /// <summary>
        /// Adds one invoice line under the DocKey already written to the import row. dtlkey comes
        /// from SplitTable's shared counter.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            // A line whose account, text fields and all four amounts are empty or zero adds
            // nothing. A header-only import row therefore yields a master row with no lines.
            if (rCurrent["AccNo"].ToString().Length == 0 && rCurrent["DetailDescription"].ToString().Length == 0 && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0 && rCurrent[TAXTYPETABLENAME].ToString().Length == 0 && rCurrent["TaxPermitNo"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 && Convert.ToDecimal(rCurrent["Tax"]) == 0 && Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0
                && Convert.ToDecimal(rCurrent["Amount"]) == 0)
            {
                return;
            }

            DataRow r = myDetailTable.NewRow();

            // Dtlkey is set before the copy; it is not in CopyArray.
            r["Dtlkey"] = dtlkey;
            string[] CopyArray = new string[] { "DocKey", "AccNo", "ToAccountRate", "DetailDescription", "ProjNo", "DeptNo", TAXTYPETABLENAME, "TaxPermitNo"
                                                        , "TaxableAmt","Tax","TaxAdjustment","Amount"};

            AssignCorrectDataTypeAndColumnLength(rCurrent, r, myDetailTable, CopyArray);

            // Line UDFs are read from the "UDF_DETAIL_"-prefixed import columns.
            SetUDFField(myAPInvoiceDTLUDFTable, rCurrent, r, "UDF_DETAIL_");
            myDetailTable.Rows.Add(r);
        }

        /// <summary>
        /// Validates one master row, and its detail row when one is given, through the base check
        /// helpers. Each helper can clear goodStatus and add to the status. The final UpdateStatus
        /// call turns the result into the row's Status.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            // Starts as good. Any check below can turn it false, but none turns it back to true.
            bool goodStatus = true;

            //By pass when having status desc
            if (statusDesc.Length > 0)
            {
                goodStatus = false;
            }

            // The given text replaces any earlier StatusDesc. The checks that follow then build on
            // it.
            rCurrent["StatusDesc"] = statusDesc;

            //Check new document to create or existing document to update
            bool isNewDocument = false;
            // An invoice counts as existing when SupplierInvoiceNo plus CreditorCode match, or
            // when DocNo matches, among the invoices loaded for this import. Any other row, a blank
            // DocNo included, is new and gets the new-document checks below. Values are passed
            // through ToSingleQuoteString before they go into the filter expression.
            if (APInvoiceTable.Select("(SupplierInvoiceNo ='"
                + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["SupplierInvoiceNo"].ToString().Trim())
                + "' AND CreditorCode ='"
                + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim())
                + "') OR DocNo = '"
                + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString())
                + "'").Length == 0)
            {
                isNewDocument = true;
            }


            if (isNewDocument)
            {
                // New invoices are checked for the creditor, document number, currency, journal
                // type and credit term. "APIV" is passed to the check along with its flags.
                string[] newValidationColumns = new string[] { "CreditorCode", "DocNo", "CurrencyCode", JOURNALTYPETABLENAME, DISPLAYTERMTABLENAME };
                CheckNewDocument(newValidationColumns, rCurrent, ref goodStatus, true, true, false, "APIV");
            }
     
            string[] masterValidationColumns = new string[] { "CreditorCode", "CurrencyRate", "ToTaxCurrencyRate", JOURNALTYPETABLENAME, PURCHASEAGENTTABLENAME };
            // These master columns are checked against the stored invoices whether the document is
            // new or existing.
            CheckMasterColumns(masterValidationColumns, rCurrent, ref goodStatus, APINVOICETABLENAME, null);

            //Check detail acc code
            if (rDetail != null)
            {
                // DocDate is checked at line level too, alongside the account, project, department
                // and tax type.
                string[] detailValidationColumns = new string[] { "AccNo", "ToAccountRate", "DocDate", "ProjNo", "DeptNo", TAXTYPETABLENAME };
                CheckDetailColumns(detailValidationColumns, rCurrent, rDetail, ref goodStatus);
            }

            if ( isNewDocument)//Addition required field checking for new document
            {
                string[] masterRequiredColumns = new string[] { "DocNo", "DocDate", "CreditorCode", "SupplierInvoiceNo", JOURNALTYPETABLENAME };
                CheckRequiredColumn(masterRequiredColumns, rCurrent, ref goodStatus);

                if (rDetail != null)
                {
                    string[] detailRequiredColumns;
                    // Invoices dated on or after myActualDataStartDate need an account on each
                    // line. Earlier invoices need only an Amount. For example, with a start date
                    // of the first of a month, a line dated the day before passes with Amount
                    // alone.
                    if (Convert.ToDateTime(rCurrent["DocDate"]) >= myActualDataStartDate)
                    {
                        detailRequiredColumns = new string[] { "AccNo", "Amount" };
                        CheckRequiredDetailColumn(detailRequiredColumns, rCurrent, rDetail, ref goodStatus);
                    }
                    else
                    {
                        detailRequiredColumns = new string[] { "Amount" };
                        CheckRequiredDetailColumn(detailRequiredColumns, rCurrent, rDetail, ref goodStatus);
                    }
                }
            }

            //Check string length
            string[] validStringLengths = new string[] { "DOCNO", "CREDITORCODE", "SUPPLIERINVOICENO", "DESCRIPTION", 
                "JOURNALTYPE", "CURRENCYCODE", "REFNO2", "INCLUSIVETAX", "DISPLAYTERM","PURCHASEAGENT"};
            CheckMasterStringLength(validStringLengths, rCurrent, ref goodStatus);

            //Detail
            if (rDetail != null)
            {
                string[] validStrDetailLengths = new string[] { "ACCNO", "DETAILDESCRIPTION", "PROJNO", "DEPTNO", "TAXTYPE", "TAXPERMITNO" };
                CheckDetailStringLength(validStrDetailLengths, rCurrent, rDetail, ref goodStatus);
            }

            //Check duplicate doc no.
            CheckDuplicateOption(APInvoiceTable, rCurrent, ref goodStatus);
            
            CheckUDFRequiredField(myAPInvoiceUDFTable, rCurrent, ref goodStatus);
            // Line UDFs are checked even when rDetail is null, as it is when called from
            // InsertIntoMasterTable.
            CheckUDFDetailRequiredField(myAPInvoiceDTLUDFTable, rCurrent, rDetail, ref goodStatus);

            // isNewDocument is passed on, so the status can tell new invoices from updates.
            UpdateStatus(rCurrent, goodStatus, isNewDocument);
        }

        /// <summary>
        /// Writes each valid master row to the database as a new or updated AP invoice. Returns
        /// true when at least one invoice was saved. A failure on one invoice is written to that
        /// row's StatusDesc and does not stop the rest.
        /// </summary>
        protected override bool Save()
        {
            bool itemsSaved = false;

            // Commits pending changes on the import table before saving.
            myImportTable.AcceptChanges();

            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess apInvoiceDataAccess = CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
            // This entity is only a starting value. Each loop pass replaces it with a loaded
            // invoice, null, or a new invoice.
            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceEntity entity = apInvoiceDataAccess.NewAPInvoice();


            // Passes the import's tax-severity bypass setting to the data access object before any
            // invoice is built.
            apInvoiceDataAccess.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity;



            foreach (DataRow r in myMasterTable.Rows)
            {
                try
                {
                    // Rows marked with the localized error code are skipped and not saved.
                    if (r["Status"].ToString() == Localization.Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    try
                    {
                        // Uses the same match rule as UpdateDataSet, so an invoice judged existing
                        // during validation is the one loaded here. The first match wins.
                        DataRow[] matchRows = APInvoiceTable.Select("(SupplierInvoiceNo ='"
                               + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["SupplierInvoiceNo"].ToString().Trim())
                               + "' AND CreditorCode ='"
                               + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["CreditorCode"].ToString().Trim())
                               + "') OR DocNo = '"
                               + CYDETOR.Misc.StringHelper.ToSingleQuoteString(r["DocNo"].ToString())
                               + "'");

                        if (matchRows.Length > 0)
                        {
                            entity = apInvoiceDataAccess.GetAPInvoice(Convert.ToInt64(matchRows[0]["DocKey"]));
                        }
                        else
                        {
                            entity = null;
                        }

                    }
                    catch (Exception)
                    {
                        // Any failure while looking up or loading the stored invoice makes the row
                        // fall back to creating a new invoice.
                        entity = null;
                    }

                    if (entity == null)//new Document
                    {
                        entity = apInvoiceDataAccess.NewAPInvoice();
                        entity.CreditorCode = r["CreditorCode"].ToString();

                        // A DocNo of "<<NEW>>", in any case and with any surrounding spaces, asks
                        // for the next number from the "PI" numbering series, dated by DocDate.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            string newDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting)
                                                 .IncreaseNextNumber(
                                                 "PI",
                                                 "",
                                                 Convert.ToDateTime(r["DocDate"]));

                            // Writing the generated number back to the row makes the status show
                            // the real number.
                            r["DocNo"] = newDocNo;
                        }
                        entity.DocNo = r["DocNo"].ToString();

                        #region UDF

                        // Only non-null UDF values are set, so the entity keeps its own defaults
                        // for UDFs that were left empty.
                        for (int i = 0; i < myAPInvoiceUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myAPInvoiceUDFTable[i].Name] != System.DBNull.Value)
                            {
                                entity.UDF[myAPInvoiceUDFTable[i].Name] = r["UDF_" + myAPInvoiceUDFTable[i].Name];
                            }
                        }
                        #endregion

                        entity.DocDate = Convert.ToDateTime(r["DocDate"]);
                        // TaxDate goes through ToDBDateTime, while DocDate uses ToDateTime.
                        entity.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        entity.CurrencyCode = r["CurrencyCode"].ToString();
                        entity.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                        entity.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);

                        entity.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();

                        entity.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        // A blank purchase agent is stored as null rather than as an empty string.
                        if (r[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0)
                        {
                            entity.PurchaseAgent = null;
                        }
                        else
                        {
                            entity.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        }
                        entity.Description = r["Description"].ToString();
                        entity.JournalType = r[JOURNALTYPETABLENAME].ToString();
                        entity.Note = r["Note"].ToString();
                        entity.RefNo2 = r["RefNo2"].ToString();
                        entity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);


                        // Picks this invoice's lines by the DocKey that SplitTable gave both
                        // tables. Lines come out in detail-table order.
                        foreach (DataRow dr in myDetailTable.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDTLEntity dtlEntity = entity.NewDetail();

                            // Each optional line text field that is blank after trimming becomes
                            // null. Non-blank values are kept untrimmed.
                            if (dr["AccNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.AccNo = null;
                            }
                            else
                            {
                                dtlEntity.AccNo = dr["AccNo"].ToString();
                            }

                            // ToAccountRate defaults to 1 in the import field list when left
                            // blank.
                            dtlEntity.ToAccountRate = Convert.ToDecimal(dr["ToAccountRate"]);

                            if (dr["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.Description = null;
                            }
                            else
                            {
                                dtlEntity.Description = dr["DetailDescription"].ToString();
                            }

                            if (dr["DeptNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.DeptNo = null;
                            }
                            else
                            {
                                dtlEntity.DeptNo = dr["DeptNo"].ToString();
                            }

                            if (dr["ProjNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.ProjNo = null;
                            }
                            else
                            {
                                dtlEntity.ProjNo = dr["ProjNo"].ToString();
                            }

                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                dtlEntity.TaxType = null;
                            }
                            else
                            {
                                dtlEntity.TaxType = dr[TAXTYPETABLENAME].ToString();
                            }

                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.TaxPermitNo = null;
                            }
                            else
                            {
                                dtlEntity.TaxPermitNo = dr["TaxPermitNo"].ToString();
                            }

                            // Amount is converted through its text form.
                            dtlEntity.Amount = Convert.ToDecimal(dr["Amount"].ToString());

                            if (dr["TaxableAmt"] != System.DBNull.Value
                                || dr["TaxableAmt"].ToString() != "")
                            {
                                dtlEntity.TaxableAmt = Convert.ToDecimal(dr["TaxableAmt"].ToString());
                            }

                            if (dr["Tax"] != System.DBNull.Value
                                || dr["Tax"].ToString() != "")
                            {
                                dtlEntity.Tax = Convert.ToDecimal(dr["Tax"].ToString());
                            }

                            if (dr["TaxAdjustment"] != System.DBNull.Value
                                || dr["TaxAdjustment"].ToString() != "")
                            {
                                dtlEntity.TaxAdjustment = Convert.ToDecimal(dr["TaxAdjustment"].ToString());
                            }

                            #region UDF

                            for (int i = 0; i < myAPInvoiceDTLUDFTable.Count; i++)
                            {
                                if (dr["UDF_" + myAPInvoiceDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    dtlEntity.UDF[myAPInvoiceDTLUDFTable[i].Name] = dr["UDF_" + myAPInvoiceDTLUDFTable[i].Name];
                                }
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        // For an existing invoice, only header values given in the import
                        // overwrite the stored ones. Blank cells keep what the database holds.
                        if (r["CreditorCode"] != System.DBNull.Value && r["CreditorCode"].ToString().Trim() != "")
                        {
                            // Changing the creditor also resets CurrencyCode to that creditor's
                            // currency from CreditorTable. The import's CurrencyCode is not used
                            // on this path.
                            DataRow drCreditor = CreditorTable.Rows.Find(r["CreditorCode"]);
                            entity.CreditorCode = r["CreditorCode"].ToString();
                            entity.CurrencyCode = drCreditor["CurrencyCode"].ToString();
                        }

                        if (r["SupplierInvoiceNo"] != System.DBNull.Value && r["SupplierInvoiceNo"].ToString().Trim() != "")
                        {
                            entity.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        }

                        if (r["DocDate"] != System.DBNull.Value)
                        {
                            entity.DocDate = Convert.ToDateTime(r["DocDate"]);
                        }

                        if (r["TaxDate"] != System.DBNull.Value)
                        {
                            entity.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        }

                        // A rate of 0 counts as not given. For example, an import CurrencyRate of
                        // 0 leaves a stored rate of 3.5 unchanged, while 4.2 replaces it.
                        if (Convert.ToDecimal(r["CurrencyRate"]) != 0 && r["CurrencyRate"] != System.DBNull.Value && r["CurrencyRate"].ToString().Trim() != "")
                        {
                            entity.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"].ToString());
                        }

                        if (Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 && r["ToTaxCurrencyRate"] != System.DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            entity.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        }

                        if (r["Description"] != System.DBNull.Value && r["Description"].ToString().Trim() != "")
                        {
                            entity.Description = r["Description"].ToString();
                        }

                        if (r[JOURNALTYPETABLENAME] != System.DBNull.Value && r[JOURNALTYPETABLENAME].ToString().Trim() != "")
                        {
                            entity.JournalType = r[JOURNALTYPETABLENAME].ToString();
                        }

                        if (r[DISPLAYTERMTABLENAME] != System.DBNull.Value && r[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            entity.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        }


                        if (r[PURCHASEAGENTTABLENAME] != System.DBNull.Value && r[PURCHASEAGENTTABLENAME].ToString().Trim() != "")
                        {
                            entity.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        }

                        if (r["Note"] != System.DBNull.Value && r["Note"].ToString().Trim() != "")
                        {
                            entity.Note = r["Note"].ToString();
                        }

                        if (r["RefNo2"] != System.DBNull.Value && r["RefNo2"].ToString().Trim() != "")
                        {
                            entity.RefNo2 = r["RefNo2"].ToString();
                        }

                        // InclusiveTax is always overwritten, even when the cell is blank, unlike
                        // the other header fields.
                        entity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        #region UDF

                        // UDFs follow the same rule as for new invoices: only non-null values are
                        // written.
                        for (int i = 0; i < myAPInvoiceUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myAPInvoiceUDFTable[i].Name] != System.DBNull.Value)
                            {
                                entity.UDF[myAPInvoiceUDFTable[i].Name] = r["UDF_" + myAPInvoiceUDFTable[i].Name];
                            }
                        }
                        #endregion

                        // Existing lines are removed first, so the stored invoice ends up with
                        // exactly the imported lines. With no imported lines it is left with none.
                        entity.ClearDetails();
                        // Builds the lines the same way as the new-document branch above,
                        // including blank-to-null handling, converting amounts through text, and
                        // copying only non-null UDFs.
                        foreach (DataRow dr in myDetailTable.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDTLEntity dtlEntity = entity.NewDetail();

                            if (dr["AccNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.AccNo = null;
                            }
                            else
                            {
                                dtlEntity.AccNo = dr["AccNo"].ToString();
                            }

                            dtlEntity.ToAccountRate = Convert.ToDecimal(dr["ToAccountRate"]);

                            if (dr["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.Description = null;
                            }
                            else
                            {
                                dtlEntity.Description = dr["DetailDescription"].ToString();
                            }

                            if (dr["DeptNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.DeptNo = null;
                            }
                            else
                            {
                                dtlEntity.DeptNo = dr["DeptNo"].ToString();
                            }

                            if (dr["ProjNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.ProjNo = null;
                            }
                            else
                            {
                                dtlEntity.ProjNo = dr["ProjNo"].ToString();
                            }

                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                dtlEntity.TaxType = null;
                            }
                            else
                            {
                                dtlEntity.TaxType = dr[TAXTYPETABLENAME].ToString();
                            }

                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                dtlEntity.TaxPermitNo = null;
                            }
                            else
                            {
                                dtlEntity.TaxPermitNo = dr["TaxPermitNo"].ToString();
                            }

                            dtlEntity.Amount = Convert.ToDecimal(dr["Amount"].ToString());

                            if (dr["TaxableAmt"] != System.DBNull.Value
                                || dr["TaxableAmt"].ToString() != "")
                            {
                                dtlEntity.TaxableAmt = Convert.ToDecimal(dr["TaxableAmt"].ToString());
                            }

                            if (dr["Tax"] != System.DBNull.Value
                                || dr["Tax"].ToString() != "")
                            {
                                dtlEntity.Tax = Convert.ToDecimal(dr["Tax"].ToString());
                            }

                            if (dr["TaxAdjustment"] != System.DBNull.Value
                                || dr["TaxAdjustment"].ToString() != "")
                            {
                                dtlEntity.TaxAdjustment = Convert.ToDecimal(dr["TaxAdjustment"].ToString());
                            }

                            #region UDF

                            for (int i = 0; i < myAPInvoiceDTLUDFTable.Count; i++)
                            {
                                if (dr["UDF_" + myAPInvoiceDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    dtlEntity.UDF[myAPInvoiceDTLUDFTable[i].Name] = dr["UDF_" + myAPInvoiceDTLUDFTable[i].Name];
                                }
                            }
                            #endregion
                        }
                    }

                    // A fresh APInvoiceDB is created for each invoice to save the finished entity.
                    new CYDETOR.TelroNex.ARAP.APInvoice.APInvoiceDB(myDBSetting).Save(entity);

                    itemsSaved = true;
                    // IsImported marks the row for ClearRowThatImported after the loop.
                    r["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Application errors and other exceptions both put their message in
                    // StatusDesc. The row stays in the table and the loop continues.
                    r["StatusDesc"] = ex.Message;
                }
                catch (System.Exception ex)
                {
                    r["StatusDesc"] = ex.Message;
                }
            }

            // Removes the rows that were imported, leaving failed and skipped rows for review.
            ClearRowThatImported(myMasterTable, myDetailTable);

            // True when at least one invoice was saved, even if others failed.
            return itemsSaved;
        }

        /// <summary>
        /// Applies a creditor change to one import row. It checks against the stored invoices and
        /// passes three fixed flags to the base handler.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent)
        {
            CreditorChanged(rCurrent, APInvoiceTable, true, true, false);
        }

        /// <summary>
        /// Returns null here. CreateInternalTable then passes null to SetFieldsLength for every
        /// string field.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Empty in this class. Any loading of invoices into myDBAPInvoiceDataSet for the given
        /// DocNo list has to come from an override.
        /// </summary>
        protected virtual void LoadAPInvoiceTable(string docNo)
        {
        }

        /// <summary>
        /// Empty in this class. It is called right after LoadAPInvoiceTable, so an override that
        /// loads lookup tables runs once per Process.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }

        #endregion
    }
}
