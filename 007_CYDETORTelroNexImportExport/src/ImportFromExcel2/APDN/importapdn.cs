/*
 * Imports accounts-payable debit notes from rows shaped like a spreadsheet, checks them against
 * notes already in the database, and saves them. Create picks the SQL implementation, registers
 * the header and detail UDF columns, and builds the flat import table. Process loads the existing
 * notes matching the imported document numbers, plus the lookup tables, before handing the rows
 * on. SplitTable groups consecutive import rows into master rows and detail rows that share a
 * DocKey, and validates each master row through UpdateDataSet. Save then creates or updates one
 * note per valid master row, copies its detail lines, and records the outcome on that row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Misc;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APDN
{
    /// <summary>
    /// Flat import rows carry header and detail columns side by side. The master and detail tables
    /// built here are linked only by the DocKey value that SplitTable assigns.
    /// </summary>
    public class ImportAPDN : ImportMasterDetail
    {
        /// <summary>
        /// Serves as the name of the existing-notes table, the header UDF table, and the table name
        /// passed to the new-document and master-column checks.
        /// </summary>
        protected const string APDEBITNOTETABLENAME = "APDN";
        /// <summary>
        /// Name of the table inside myDBAPDNDataSet that holds the detail lines of existing notes;
        /// its schema is cloned for myDetailTable.
        /// </summary>
        protected const string APDEBITNOTEDETAILTABLENAME = "APDNDetail";
        /// <summary>
        /// Key of the journal-type lookup inside myFKDataSet, used by CheckMasterColumns to
        /// validate JournalType.
        /// </summary>
        protected const string JOURNALTYPEAPDNTABLENAME = "JournalTypeAPDN";

        /// <summary>
        /// Holds the existing notes. This class only reads it, through APDNTable and
        /// APDNDetailTable, so it must contain both named tables before SplitTable or UpdateDataSet
        /// run.
        /// </summary>
        protected DataSet myDBAPDNDataSet;

        /// <summary>
        /// Header UDF definitions. Their columns are added with the "UDF_" prefix, and Save copies
        /// every non-null one onto the saved note.
        /// </summary>
        private UDF.UDFTable myAPDNUDFTable;
        /// <summary>
        /// Detail-line UDF definitions, registered under the "APDNDTL" table name. Their columns
        /// are added to the import table with the "UDF_Detail_" prefix.
        /// </summary>
        private UDF.UDFTable myAPDNDTLUDFTable;

        /// <summary>
        /// The grouped header rows produced by SplitTable, each carrying its validation Status and
        /// StatusDesc.
        /// </summary>
        public System.Data.DataTable ImportAPDNMasterTable
        {
            get { return myMasterTable; }
        }

        /// <summary>
        /// The detail lines produced by SplitTable; each one points back to its header through
        /// DocKey.
        /// </summary>
        public System.Data.DataTable ImportAPDNDetailTable
        {
            get { return myDetailTable; }
        }

        /// <summary>
        /// Existing notes loaded for the imported document numbers. UpdateDataSet and Save search
        /// them to decide between creating a note and updating one.
        /// </summary>
        public System.Data.DataTable APDNTable
        {
            get { return myDBAPDNDataSet.Tables[APDEBITNOTETABLENAME]; }
        }

        public System.Data.DataTable APDNDetailTable
        {
            get { return myDBAPDNDataSet.Tables[APDEBITNOTEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Journal-type lookup rows, read from the foreign-key dataset that LoadFKTable fills.
        /// </summary>
        public System.Data.DataTable JournalTypeAPDNTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEAPDNTABLENAME]; }
        }

        /// <summary>
        /// Builds a ready importer. The UDF tables must be set before CreateInternalTable, because
        /// that method adds their columns to the field list that becomes the import table.
        /// </summary>
        public static ImportAPDN Create(CYDETOR.Data.DBSetting dbSetting)
        {
            ImportAPDN db = null;
            // SQL is the only server type with an implementation; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                db = new ImportAPDNSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            db.myDBSetting = dbSetting;
            // DOCNO is the one column that must be present for the import to proceed.
            db.myFieldMustHave = new string[] {"DOCNO"};

            db.myAPDNUDFTable = new UDF.UDFTable(APDEBITNOTETABLENAME, dbSetting);
            db.myAPDNDTLUDFTable = new UDF.UDFTable("APDNDTL", dbSetting);

            // The import table is built first, then InitializeData runs, so it runs against a
            // table that already has every column.
            db.CreateInternalTable();
            db.InitializeData();

            return db;
        }

        /// <summary>
        /// Declares the import columns in order: header fields first, then detail fields from AccNo
        /// to RowNo. Every field allows null. The only non-null defaults are false for
        /// InclusiveTax, Cancelled and IsJournal, and 1 for ToAccountRate, so a line with no rate
        /// given is imported at 1.
        /// </summary>
        internal ImportAPDN()
        {
            ColumnField[] nameFields = new ColumnField[] {  
                                                            new StringField("DocNo", true, null, ""),
                                                            new DateTimeField("DocDate", true, null, ""),
                                                            new DateTimeField("TaxDate", true, null, ""),
                                                            new StringField("CreditorCode", true, null, ""),
                                                            new StringField("SupplierDNNo", true, null, ""),
                                                            new StringField(JOURNALTYPETABLENAME, true, null, ""),
                                                            new StringField(DISPLAYTERMTABLENAME, true, null, ""),
                                                            new StringField(PURCHASEAGENTTABLENAME, true, null, ""),
                                                            new StringField("Description", true, null, ""),
                                                            new DecimalField("CurrencyRate", true, null, ""),
                                                            new DecimalField("ToTaxCurrencyRate", true, null, ""),
                                                            new StringField("CurrencyCode", true, null, ""),
                                                            new StringField("Note", true, null, ""),
                                                            new Int64Field("DocKey", true, null, ""),
                                                            new StringField("Ref", true, null, ""),
                                                            new StringField("RefNo2", true, null, ""),
                                                            new BoolField("InclusiveTax", true, false, ""),
                                                            new DateTimeField("DueDate", true, null, ""),
                                                            new BoolField("Cancelled", true, false, ""),
                                                            new BoolField("IsJournal", true, false, ""),
                                                            new StringField(DNTYPETABLENAME, true, null, ""),
                                                            new StringField("SupplierInvoiceNo", true, null, ""),
                                                            new StringField("Reason", true, null, ""),

                                                            new StringField("AccNo", true, null, ""),
                                                            new DecimalField("ToAccountRate", true, 1, ""),
                                                            new StringField("DetailDescription", true, null, ""),
                                                            new StringField("ProjNo", true, null, ""),
                                                            new StringField("DeptNo", true, null, ""),
                                                            new StringField(TAXTYPETABLENAME, true, null, ""),
                                                            new StringField("TaxPermitNo", true, null, ""),
                                                            new DecimalField("TaxableAmt", true, null, ""),
                                                            new DecimalField("Tax", true, null, ""),
                                                            new DecimalField("TaxAdjustment", true, null, ""),
                                                            new DecimalField("Amount", true, null, ""),
                                                            new Int32Field("RowNo",true,null,"")};

            // Appends to myFields, which may already hold fields from the base class;
            // CreateInternalTable turns the whole list into columns.
            myFields.AddRange(nameFields);
        }

        /// <summary>
        /// Turns the field list into the import table. UDF fields are added first so that they
        /// become columns too. Each string field has its maximum length taken from the database
        /// schema.
        /// </summary>
        private void CreateInternalTable()
        {
            // Header UDFs take the "UDF_" prefix and detail UDFs the "UDF_Detail_" prefix, so a
            // UDF name used on both levels still gives two distinct columns.
            AddUDFFields(myAPDNUDFTable, "UDF_");
            AddUDFFields(myAPDNDTLUDFTable, "UDF_Detail_");

            // The base LoadTableScheme returns null, so the schema comes from the subclass chosen
            // in Create.
            DataSet schemaDB = LoadTableScheme();

            myImportTable = new DataTable();

            foreach (ColumnField f in myFields)
            {
                myImportTable.Columns.Add(AddColumn(f.Name, f.Type, f.AllowNull, f.DefaultValue));
                // Only string columns need a length limit, which SetFieldsLength reads from the
                // schema for that field.
                if (f.Type == typeof(String))
                {
                    SetFieldsLength(schemaDB, f);
                }
            }
        }

        /// <summary>
        /// Loads the existing notes and lookups that validation depends on, then inserts through
        /// the base class under the APDN table name. Returns true when the import table has any
        /// rows at all.
        /// </summary>
        protected override bool Process()
        {
            LoadAPDNRelatedTables();
            InsertIntoDataSet(null, null, APDEBITNOTETABLENAME);
            
            if (myImportTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Collects the trimmed DocNo of every non-deleted import row. Deleted rows are skipped
        /// because reading a field of a deleted DataRow throws.
        /// </summary>
        private void LoadAPDNRelatedTables()
        {
            List<string> docNoList = new List<string>();
            foreach (DataRow r in myImportTable.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    docNoList.Add(r["DocNo"].ToString().Trim());
                }
            }
            // The numbers are joined into one string for LoadAPDNTable. That call fills the
            // existing-notes table, which the DocNo and SupplierDNNo/CreditorCode lookups search.
            LoadAPDNTable(StringHelper.ToList2String(docNoList.ToArray()));
            LoadFKTable();
        }

        /// <summary>
        /// Groups consecutive import rows into notes. A row starts a new master row when any header
        /// field differs from the note currently open. A row whose header is blank, once a note has
        /// started, is treated as another line of that note. Master rows are validated as they are
        /// inserted.
        /// </summary>
        protected override void SplitTable()
        {
            // The master and detail tables copy the schemas of the existing-note tables with their
            // not-null rules removed, so partly filled rows can be added before validation runs.
            myMasterTable = APDNTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();
            myDetailTable = APDNDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // These locals hold the header values of the note currently open; each new row's
            // header is compared against them.
            long docKey = 0;
            string docno = "";
            DateTime docdate = DateTime.Now;
            DateTime taxdate = DateTime.Now;
            string creditorcode = "";
            string supplierCN = "";
            decimal currencyRate = 0, toTaxCurrencyRate = 0;
            string journaltype = "";
            string displayterm = "";
            string purchaseagent = "";
            string desc = "";
            string dnnote = "";
            string currencyCode = "";
            string dntype = "";
            string isJournal = "";
            string inclusiveTax = "";
            string supplierInvoiceNo = "";
            string reason = "";

            // One counter supplies both DocKey values and detail keys, so no detail key equals any
            // DocKey. Example: row A (DocNo X) gets DocKey 0 and detail key 1. Blank-header row B
            // gets DocKey 0 and detail key 2. Row C (DocNo Y) gets DocKey 3 and detail key 4.
            int newdockeyN = 0;
            foreach (DataRow r in myImportTable.Rows)
            {
                // The docno check means a blank-header row only joins a note once one has started;
                // a leading blank row goes through the header comparison instead. Only the open
                // note is compared, so a DocNo that reappears after another note has started
                // produces a second master row.
                if (CheckBlank(r) && docno.Length > 0)
                    r["DocKey"] = docKey;
                else
                    if ((r["DocNo"].ToString() != docno) ||
                        (Convert.ToDateTime(r["DocDate"]) != docdate) ||
                        (Convert.ToDateTime(r["TaxDate"]) != taxdate) ||
                        (r["CreditorCode"].ToString() != creditorcode) ||
                        (Convert.ToDecimal(r["CurrencyRate"]) != currencyRate) ||
                        (r[JOURNALTYPETABLENAME].ToString() != journaltype) ||
                        (r[DISPLAYTERMTABLENAME].ToString() != displayterm) ||
                        (r[PURCHASEAGENTTABLENAME].ToString() != purchaseagent) ||
                        (r["Description"].ToString() != desc) ||
                        (r["Note"].ToString() != dnnote) ||
                        (r["CurrencyCode"].ToString() != currencyCode) ||
                        (r[DNTYPETABLENAME].ToString() != dntype) ||
                        (r["IsJournal"].ToString() != isJournal) ||
                        (r["SupplierDNNo"].ToString() != supplierCN) ||
                        (r["InclusiveTax"].ToString() != inclusiveTax) ||
                        (r["SupplierInvoiceNo"].ToString() != supplierInvoiceNo) ||
                        (r["Reason"].ToString() != reason) ||
                        (Convert.ToDecimal(r["ToTaxCurrencyRate"]) != toTaxCurrencyRate))
                    {
                        // The new DocKey comes from the shared counter. Each header value is then
                        // stored, so the following rows are compared against this note.
                        docKey = newdockeyN++;
                        r["DocKey"] = docKey;
                        docno = r["DocNo"].ToString();
                        docdate = Convert.ToDateTime(r["DocDate"]);
                        taxdate = Convert.ToDateTime(r["TaxDate"]);
                        creditorcode = r["CreditorCode"].ToString();
                        supplierCN = r["SupplierDNNo"].ToString();
                        currencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                        toTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                        journaltype = r[JOURNALTYPETABLENAME].ToString();
                        displayterm = r[DISPLAYTERMTABLENAME].ToString();
                        purchaseagent = r[PURCHASEAGENTTABLENAME].ToString();
                        desc = r["Description"].ToString();
                        dnnote = r["Note"].ToString();
                        currencyCode = r["CurrencyCode"].ToString();
                        dntype = r[DNTYPETABLENAME].ToString();
                        isJournal = r["IsJournal"].ToString();
                        inclusiveTax = r["InclusiveTax"].ToString();
                        supplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        reason = r["Reason"].ToString();

                        // InsertIntoMasterTable may still decline to add a row whose header is
                        // empty; the detail insert below happens either way.
                        InsertIntoMasterTable(r);
                    }
                    else
                    {
                        r["DocKey"] = docKey;
                    }

                // Every import row is offered as a detail line with the next counter value. Rows
                // with no detail values are dropped inside InsertIntoDetailTable, but the key is
                // still used up.
                InsertIntoDetailTable(r, newdockeyN++);
            }
        }

        /// <summary>
        /// Reports a row as a blank header only when DocNo is empty and DocDate is null or today.
        /// Every listed header text must also be empty, CurrencyRate must be zero, and IsJournal
        /// must convert to false.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == System.DBNull.Value &&
                    rCurrent["CreditorCode"].ToString().Length == 0 &&
                    rCurrent["SupplierDNNo"].ToString().Length == 0 &&
                    rCurrent["Description"].ToString().Length == 0 &&
                    rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                    rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                    rCurrent[DNTYPETABLENAME].ToString().Length == 0 &&
                    rCurrent["CurrencyCode"].ToString().Length == 0 &&
                    Convert.ToDecimal(rCurrent["CurrencyRate"]) == decimal.Zero &&
                    rCurrent["Note"].ToString().Length == 0 &&
                    rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 &&
                    rCurrent["Ref"].ToString().Length == 0 &&
                    rCurrent["RefNo2"].ToString().Length == 0 &&
                    (!CYDETOR.Data.Convert.ToBoolean(rCurrent["IsJournal"].ToString().Trim())))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Skips rows whose header is effectively empty. The test here differs from CheckBlank: it
        /// also needs empty InclusiveTax, SupplierInvoiceNo and Reason, needs IsJournal to read
        /// exactly "F" once trimmed and upper-cased, and does not look at CurrencyRate.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == System.DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == System.DBNull.Value &&
                        rCurrent["CreditorCode"].ToString().Length == 0 &&
                        rCurrent["SupplierDNNo"].ToString().Length == 0 &&
                        rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["Ref"].ToString().Length == 0 &&
                        rCurrent["RefNo2"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent[DNTYPETABLENAME].ToString().Length == 0 &&
                        rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F" &&
                        rCurrent["InclusiveTax"].ToString().Length == 0 &&
                        rCurrent["SupplierInvoiceNo"].ToString().Length == 0 &&
                        rCurrent["Reason"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            // Builds a master row from the import row, stamps audit fields, derives DueDate,
            // copies the header UDFs, and validates the row before adding it.
            DataRow rNew = myMasterTable.NewRow();

            string[] skipFieldNames = new string[] { "DocKey", 
                                                     "DocNo",
                                                     "DocDate",
                                                     "TaxDate",
                                                     "CreditorCode",
                                                     "SupplierDNNo",
                                                     "SupplierInvoiceNo",
                                                     "Description",
                                                     JOURNALTYPETABLENAME,
                                                     "CurrencyCode",
                                                     DNTYPETABLENAME,
                                                     "IsJournal",
                                                     "Ref",
                                                     "RefNo2",
                                                     "Reason",
                                                     "InclusiveTax",
                                                     "Note",
                                                     "Cancelled",
                                                     "CurrencyRate",
                                                     "ToTaxCurrencyRate",
                                                     DISPLAYTERMTABLENAME,
                                                     PURCHASEAGENTTABLENAME,
                                                     "RowNo"
            };

            // DueDate below is computed from rNew's DocDate and DisplayTerm columns, so this copy
            // has to run first.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myMasterTable, skipFieldNames);

            // One timestamp is taken and used for both LastModified and CreatedTimeStamp, so the
            // two are equal on an imported note.
            DateTime updatetime = System.DateTime.Now;
            rNew["LastModified"] = updatetime;
            // The login user comes from the authentication object for this database setting and is
            // recorded as both modifier and creator.
            rNew["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rNew["CreatedTimeStamp"] = updatetime;
            rNew["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            CYDETOR.TelroNex.Document.CreditTerm displayterm = null;
            // DueDate is always worked out from the display term and DocDate, so any DueDate value
            // in the import row is replaced.
            displayterm = new CYDETOR.TelroNex.Document.CreditTerm(rNew[DISPLAYTERMTABLENAME].ToString());
            rNew["DueDate"] = displayterm.GetDueDate((Convert.ToDateTime(rNew["DocDate"])));

            SetUDFField(myAPDNUDFTable, rCurrent, rNew);

            // Validates the header alone (no detail row, no prior status text) while the row is
            // still detached, so Status and StatusDesc are set before it joins the master table.
            UpdateDataSet(rNew, null, "");

            myMasterTable.Rows.Add(rNew);
        }
        
        /// <summary>
        /// Adds one detail line keyed by dtlkey. The line is skipped when every detail text field
        /// is empty and the taxable amount, tax adjustment, tax and amount are all zero, which is
        /// what a header-only import row looks like.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0 &&
                rCurrent["DetailDescription"].ToString().Length == 0 &&
                rCurrent["ProjNo"].ToString().Length == 0 &&
                rCurrent["DeptNo"].ToString().Length == 0 &&
                rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                rCurrent["TaxPermitNo"].ToString().Length == 0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0&&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0&&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["Tax"])==0 &&
                CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"])==0)
            {
                return;
            }

            DataRow rNew = myDetailTable.NewRow();
           
            // Dtlkey is set before the copy. The line links to its note only through DocKey, which
            // SplitTable has already written onto the import row.
            rNew["Dtlkey"] = dtlkey;

            string[] skipFieldNames = new string[] { 
                                                     "DocKey", 
                                                     "AccNo",
                                                     "ToAccountRate",
                                                     "DetailDescription",
                                                     "ProjNo",
                                                     "DeptNo",
                                                     TAXTYPETABLENAME,
                                                     "TaxPermitNo",
                                                     "TaxableAmt",
                                                     "Tax",
                                                     "TaxAdjustment",
                                                     "Amount"
            };

            // Copies the detail values into rNew, converted to the detail table's column types and
            // lengths, together with the skip list.
            AssignCorrectDataTypeAndColumnLength(rCurrent, rNew, myDetailTable, skipFieldNames);

            // Copies the detail UDF values onto the line, using the prefix given here.
            SetUDFField(myAPDNDTLUDFTable, rCurrent, rNew, "UDF_DETAIL_");

            myDetailTable.Rows.Add(rNew);
        }

        /// <summary>
        /// Validates one master row and records its outcome in Status, StatusDesc and Successed.
        /// Any check that fails turns result false, and the row ends as Error. Otherwise the row is
        /// marked New when no matching existing note was found, or Update when one was.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool result = true;
            bool TakeInNew = false;

            // A non-empty incoming status text counts as an earlier failure, so the row cannot end
            // as New or Update.
            if (statusDesc.Length > 0)
            {
                result = false;
            }

            rCurrent["StatusDesc"] = statusDesc;

            // Works out whether the row creates a note. Journal rows match existing notes by
            // DocNo; other rows match by SupplierDNNo together with CreditorCode. A row with a
            // blank DocNo never counts as new here, so it is checked and marked as an update.
            if (rCurrent["DocNo"].ToString().Trim().Length != 0)
            {
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    // Values are escaped with single quotes before going into the Select filter,
                    // so a quote inside a document number does not break the expression.
                    if (APDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                    {
                        TakeInNew = true;
                    }
                }
                else
                {
                    if (APDNTable.Select("SupplierDNNo ='" + StringHelper.ToSingleQuoteString(rCurrent["SupplierDNNo"].ToString().Trim()) + "' AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) + "'").Length == 0)
                    {
                        TakeInNew = true;
                    }
                }
            }

            if (TakeInNew)
            {
                // Brand-new documents get the new-document check, with these five fields passed as
                // the fields it must not check.
                string[] nonCheckFields = new string[] { "CreditorCode", "DocNo", "CurrencyCode", JOURNALTYPETABLENAME, DISPLAYTERMTABLENAME };

                CheckNewDocument(nonCheckFields, rCurrent, ref result, true, true, false, APDEBITNOTETABLENAME);
            }

            string[] checkMasterFields = new string[] { 
                                                        "CreditorCode", 
                                                        "CurrencyRate", 
                                                        "ToTaxCurrencyRate",
                                                        JOURNALTYPETABLENAME,
                                                        DNTYPETABLENAME,
                                                        PURCHASEAGENTTABLENAME
            };

            // Lookup-type header fields are checked for every row, new or update, against the
            // lookup data and the journal-type table.
            CheckMasterColumns(checkMasterFields, rCurrent, ref result, APDEBITNOTETABLENAME, JournalTypeAPDNTable);

            // Detail columns can only be checked when a detail row is supplied;
            // InsertIntoMasterTable passes null.
            if (rDetail != null)
            {
                string[] checkDetailFields = new string[] { "AccNo", "ToAccountRate", "DocDate", "ProjNo", "DeptNo", TAXTYPETABLENAME };

                CheckDetailColumns(checkDetailFields, rCurrent, rDetail, ref result);
            }

            // Required-field rules apply only to new notes; an update may leave these fields blank
            // and keep the stored values.
            if (TakeInNew)
            {
                string[] requiredMaterFields = new string[] { 
                                                              "DocNo", 
                                                              "DocDate", 
                                                              "CreditorCode",
                                                              "SupplierDNNo",
                                                              JOURNALTYPETABLENAME
                };
                
                CheckRequiredColumn(requiredMaterFields, rCurrent, ref result);
                
                if (rDetail != null)
                {
                    string[] requiredDetailField;
                    // The detail lines required depend on DocDate. A note dated on or after
                    // myActualDataStartDate needs both AccNo and Amount; an earlier note needs
                    // only Amount.
                    if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) >= myActualDataStartDate)
                    {
                        requiredDetailField = new string[] { "AccNo", "Amount" };
                        CheckRequiredDetailColumn(requiredDetailField, rCurrent, rDetail, ref result);
                    }
                    else
                    {
                        requiredDetailField = new string[] { "Amount" };
                        CheckRequiredDetailColumn(requiredDetailField, rCurrent, rDetail, ref result);
                    }
                }
            }

            // Header text lengths are checked under upper-case column names, including
            // JOURNALTYPE, DISPLAYTERM and PURCHASEAGENT.
            string[] checkMasterLengthFields = new string[] { 
                                                              "DOCNO",
                                                              "CREDITORCODE", 
                                                              "SUPPLIERDNNO",
                                                              "SUPPLIERINVOICENO",
                                                              "DESCRIPTION",
                                                              "JOURNALTYPE",
                                                              "CURRENCYCODE",
                                                              "ISJOURNAL",
                                                              "DNTYPE",
                                                              "REF",
                                                              "REFNO2",
                                                              "REASON",
                                                              "INCLUSIVETAX",
                                                              "DISPLAYTERM",
                                                              "PURCHASEAGENT"
            };

            CheckMasterStringLength(checkMasterLengthFields, rCurrent, ref result);

            if (rDetail != null)
            {
                // Detail text lengths are checked only when a detail row is supplied.
                string[] checkDetailLength = new string[] { 
                                                            "ACCNO",
                                                            "DETAILDESCRIPTION",
                                                            "PROJNO",
                                                            "DEPTNO",
                                                            "TAXTYPE",
                                                            "TAXPERMITNO"
                };

                CheckDetailStringLength(checkDetailLength, rCurrent, rDetail, ref result);
            }

            // The duplicate check runs against the existing notes on every row, even after an
            // earlier check has failed.
            CheckDuplicateOption(APDNTable, rCurrent, ref result);

            // Checks for a clash within this batch. When other master rows with the same DocNo
            // (and, for non-journal rows, the same creditor) already have status NEW, this row
            // becomes an error unless it is itself New. "<<NEW>>" is excluded because those rows
            // get their numbers later, in Save.
            if (result)
            {
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    DataRow[] rows = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "' and status = 'NEW'");
                    rCurrent.BeginEdit();
                    if (rows.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        result = false;
                    }
                    rCurrent.EndEdit();
                }
                else
                {
                    DataRow[] rows = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and creditorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString()) + "' and status = 'NEW'");
                    rCurrent.BeginEdit();
                    if (rows.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        result = false;
                    }
                    rCurrent.EndEdit();
                }
            }

            // UDF required-field checks run whatever the earlier result was, so their failures are
            // also recorded.
            CheckUDFRequiredField(myAPDNUDFTable, rCurrent, ref result);

            CheckUDFDetailRequiredField(myAPDNDTLUDFTable, rCurrent, rDetail, ref result);

            // Successed and the localized Status are set inside BeginEdit and EndEdit, so each
            // status change is committed as one edit.
            if (result)
            {
                if (TakeInNew)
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
        /// Saves each master row that is not marked Error. Each row has its own try block, so one
        /// failure is recorded in that row's StatusDesc and the loop goes on. Returns true when at
        /// least one note was saved. Imported rows are cleared at the end.
        /// </summary>
        protected override bool Save()
        {
            bool bResult = false;

            // One data-access object serves the whole loop. The note created here is only a
            // starting value and is replaced for each row.
            ARAP.APDN.APDNDataAccess dataAccess = ARAP.APDN.APDNDataAccess.Create(myDBSetting);

            ARAP.APDN.APDNEntity APDebitNote = dataAccess.NewAPDN();

            // The tax-transaction bypass setting is copied onto the data access before any note is
            // loaded or saved.
            dataAccess.AllowByPassTaxTransSeverity = this.AllowByPassTaxTransSeverity;

            foreach (DataRow rCurrent in myMasterTable.Rows)
            {
                try
                {
                    // Rows marked Error by UpdateDataSet are not saved, and their status text is
                    // left unchanged.
                    if (rCurrent["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        continue;
                    }

                    // Looks up the existing note the same way validation did. Any lookup failure
                    // is recorded on the row like other save errors, and no new note is created.
                    try
                    {
                        // The existing note found here decides the branch below. When no note is
                        // found the entity is set to null, so a new note is built for the row.
                        if (rCurrent["IsJournal"].ToString().Trim() == "T")
                        {
                            DataRow[] rows = APDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                            if (rows.Length > 0)
                            {
                                APDebitNote = dataAccess.GetAPDN(CYDETOR.Data.Convert.ToInt64(rows[0]["DocKey"]));
                            }
                            else
                            {
                                APDebitNote = null;
                            }
                        }
                        else
                        {
                            DataRow[] rows = APDNTable.Select("SupplierDNNo ='" + StringHelper.ToSingleQuoteString(rCurrent["SupplierDNNo"].ToString().Trim()) + "' AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) + "'");
                            if (rows.Length > 0)
                            {
                                APDebitNote = dataAccess.GetAPDN(CYDETOR.Data.Convert.ToInt64(rows[0]["DocKey"]));
                            }
                            else
                            {
                                APDebitNote = null;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        APDebitNote = null;
                        throw;
                    }

                    // Builds a new note from the import row. Blank text fields go in as null for
                    // PurchaseAgent, DNType and the detail text columns. Detail lines are taken
                    // from myDetailTable by DocKey.
                    if (APDebitNote == null)
                    {
                        APDebitNote = dataAccess.NewAPDN();

                        APDebitNote.CreditorCode = rCurrent["CreditorCode"].ToString();

                        // "<<NEW>>" asks for the next number from a document series: "JE" for
                        // journal notes and "PD" for others, numbered by DocDate. The number is
                        // written back to the row so the row shows the DocNo it received.
                        if (rCurrent["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            CYDETOR.TelroNex.Document.Document documentDataAccess = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);

                            string newDocNo = "";
                            if (rCurrent["IsJournal"].ToString() == "T")
                                newDocNo = documentDataAccess.IncreaseNextNumber("JE", "", Convert.ToDateTime(rCurrent["DocDate"]));
                            else
                                newDocNo = documentDataAccess.IncreaseNextNumber("PD", "", Convert.ToDateTime(rCurrent["DocDate"]));

                            rCurrent["DocNo"] = newDocNo;
                        }

                        APDebitNote.DocNo = rCurrent["DocNo"].ToString();
                        APDebitNote.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                        // TaxDate goes through ToDBDateTime rather than ToDateTime.
                        APDebitNote.TaxDate = Convert.ToDBDateTime(rCurrent["TaxDate"]);
                        APDebitNote.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                        APDebitNote.CurrencyRate = Convert.ToDecimal(rCurrent["CurrencyRate"]);
                        APDebitNote.ToTaxCurrencyRate = Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                        APDebitNote.DisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString();
                        APDebitNote.SupplierDNNo = rCurrent["SupplierDNNo"].ToString();
                        APDebitNote.SupplierInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();

                        if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0)
                            APDebitNote.PurchaseAgent = null;
                        else
                            APDebitNote.PurchaseAgent = rCurrent[PURCHASEAGENTTABLENAME].ToString();

                        APDebitNote.Description = rCurrent["Description"].ToString();
                        APDebitNote.JournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                        APDebitNote.Note = rCurrent["Note"].ToString();
                        APDebitNote.Reason = rCurrent["Reason"].ToString();

                        if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length == 0)
                        {
                            APDebitNote.DNType = null;
                        }
                        else
                        {
                            APDebitNote.DNType = rCurrent[DNTYPETABLENAME].ToString();
                        }

                        if (rCurrent["IsJournal"].ToString() == "T")
                        {
                            APDebitNote.IsJournal = true;
                        }
                        else
                        {
                            APDebitNote.IsJournal = false;
                        }

                        APDebitNote.Ref = rCurrent["Ref"].ToString();
                        APDebitNote.RefNo2 = rCurrent["RefNo2"].ToString();

                        APDebitNote.InclusiveTax = Convert.TextToBoolean(rCurrent["InclusiveTax"]);
                        // The detail lines of this note are the rows that share its DocKey from
                        // SplitTable.
                        DataRow[] drDetail = myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'");
                        foreach (DataRow rDetail in drDetail)
                        {
                            ARAP.APDN.APDNDTLEntity Detail = APDebitNote.NewDetail();

                            if (rDetail["AccNo"].ToString().Trim().Length == 0)
                            {
                                Detail.AccNo = null;
                            }
                            else
                            {
                                Detail.AccNo = rDetail["AccNo"].ToString();
                            }

                            // ToAccountRate is copied as it stands; import lines default to 1 when
                            // no rate is given.
                            Detail.ToAccountRate = Convert.ToDecimal(rDetail["ToAccountRate"]);

                            if (rDetail["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                Detail.Description = null;
                            }
                            else
                            {
                                Detail.Description = rDetail["DetailDescription"].ToString();
                            }

                            if (rDetail["DeptNo"].ToString().Trim().Length == 0)
                            {
                                Detail.DeptNo = null;
                            }
                            else
                            {
                                Detail.DeptNo = rDetail["DeptNo"].ToString();
                            }

                            if (rDetail["ProjNo"].ToString().Trim().Length == 0)
                            {
                                Detail.ProjNo = null;
                            }
                            else
                            {
                                Detail.ProjNo = rDetail["ProjNo"].ToString();
                            }

                            if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                Detail.TaxType = null;
                            }
                            else
                            {
                                Detail.TaxType = rDetail[TAXTYPETABLENAME].ToString();
                            }

                            if (rDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                Detail.TaxPermitNo = null;
                            }
                            else
                            {
                                Detail.TaxPermitNo = rDetail["TaxPermitNo"].ToString();
                            }

                            Detail.Amount = CYDETOR.Data.Convert.ToDecimal(rDetail["Amount"].ToString());
                            if (rDetail["TaxableAmt"] != System.DBNull.Value || rDetail["TaxableAmt"].ToString() != "")
                            {
                                Detail.TaxableAmt = CYDETOR.Data.Convert.ToDecimal(rDetail["TaxableAmt"].ToString());
                            }
                            if (rDetail["Tax"] != System.DBNull.Value || rDetail["Tax"].ToString() != "")
                            {
                                Detail.Tax = CYDETOR.Data.Convert.ToDecimal(rDetail["Tax"].ToString());
                            }
                            if (rDetail["TaxAdjustment"] != System.DBNull.Value || rDetail["TaxAdjustment"].ToString() != "")
                            {
                                Detail.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(rDetail["TaxAdjustment"].ToString());
                            }

                            // Non-null detail UDF values are copied onto the line, keyed by UDF
                            // name.
                            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
                            {
                                if (rDetail["UDF_" + myAPDNDTLUDFTable[i].Name] != DBNull.Value)
                                    Detail.UDF[myAPDNDTLUDFTable[i].Name] = rDetail["UDF_" + myAPDNDTLUDFTable[i].Name];
                            }
                        }

                        // Header UDFs are copied the same way, from the "UDF_" columns of the
                        // master row.
                        for (int i = 0; i < myAPDNUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPDNUDFTable[i].Name] != DBNull.Value)
                                APDebitNote.UDF[myAPDNUDFTable[i].Name] = rCurrent["UDF_" + myAPDNUDFTable[i].Name];
                        }

                    }
                    else
                    {
                        // Updates an existing note. Most header fields change only when the import
                        // cell holds a value, so blank cells keep the stored data. CurrencyCode is
                        // taken from the creditor record rather than from the import row.
                        if (rCurrent["CreditorCode"] != System.DBNull.Value && rCurrent["CreditorCode"].ToString().Trim() != "")
                        {
                            // Looks the creditor up by the primary key of the creditor table.
                            DataRow supplierR = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                            APDebitNote.CreditorCode = rCurrent["CreditorCode"].ToString();
                            APDebitNote.CurrencyCode = supplierR["CurrencyCode"].ToString();
                        }

                        if (rCurrent["SupplierDNNo"] != System.DBNull.Value && rCurrent["SupplierDNNo"].ToString().Trim() != "")
                        {
                            APDebitNote.SupplierDNNo = rCurrent["SupplierDNNo"].ToString();
                        }

                        if (rCurrent["SupplierInvoiceNo"] != System.DBNull.Value && rCurrent["SupplierInvoiceNo"].ToString().Trim() != "")
                        {
                            APDebitNote.SupplierInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();
                        }

                        if (rCurrent["DocDate"] != System.DBNull.Value)
                        {
                            APDebitNote.DocDate = Convert.ToDateTime(rCurrent["DocDate"]);
                        }

                        if (rCurrent["TaxDate"] != System.DBNull.Value)
                        {
                            APDebitNote.TaxDate = Convert.ToDBDateTime(rCurrent["TaxDate"]);
                        }

                        // A zero or blank rate leaves the stored CurrencyRate unchanged.
                        if (Convert.ToDecimal(rCurrent["CurrencyRate"]) != 0 && rCurrent["CurrencyRate"] != System.DBNull.Value && rCurrent["CurrencyRate"].ToString().Trim() != "")
                        {
                            APDebitNote.CurrencyRate = Convert.ToDecimal(rCurrent["CurrencyRate"].ToString());
                        }

                        // ToTaxCurrencyRate follows the same rule: only a non-zero value replaces
                        // the stored rate.
                        if (Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != 0 && rCurrent["ToTaxCurrencyRate"] != System.DBNull.Value && rCurrent["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            APDebitNote.ToTaxCurrencyRate = Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"].ToString());
                        }

                        if (rCurrent[JOURNALTYPETABLENAME] != System.DBNull.Value && rCurrent[JOURNALTYPETABLENAME].ToString().Trim() != "")
                        {
                            APDebitNote.JournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                        }

                        if (rCurrent[DISPLAYTERMTABLENAME] != System.DBNull.Value && rCurrent[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            APDebitNote.DisplayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString();
                        }

                        if (rCurrent[PURCHASEAGENTTABLENAME] != System.DBNull.Value && rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim() != "")
                        {
                            APDebitNote.PurchaseAgent = rCurrent[PURCHASEAGENTTABLENAME].ToString();
                        }

                        if (rCurrent["Description"] != System.DBNull.Value && rCurrent["Description"].ToString().Trim() != "")
                        {
                            APDebitNote.Description = rCurrent["Description"].ToString();
                        }

                        if (rCurrent["Note"] != System.DBNull.Value && rCurrent["Note"].ToString().Trim() != "")
                        {
                            APDebitNote.Note = rCurrent["Note"].ToString();
                        }

                        if (rCurrent[DNTYPETABLENAME] != System.DBNull.Value && rCurrent[DNTYPETABLENAME].ToString().Trim() != "")
                        {
                            APDebitNote.DNType = rCurrent[DNTYPETABLENAME].ToString();
                        }

                        // IsJournal is always overwritten: only "T" gives true, and any other
                        // value, blank included, gives false.
                        if (rCurrent["IsJournal"].ToString() == "T")
                        {
                            APDebitNote.IsJournal = true;
                        }
                        else
                        {
                            APDebitNote.IsJournal = false;
                        }

                        if (rCurrent["Ref"] != System.DBNull.Value && rCurrent["Ref"].ToString().Trim() != "")
                        {
                            APDebitNote.Ref = rCurrent["Ref"].ToString();
                        }

                        if (rCurrent["RefNo2"] != System.DBNull.Value && rCurrent["RefNo2"].ToString().Trim() != "")
                        {
                            APDebitNote.RefNo2 = rCurrent["RefNo2"].ToString();
                        }

                        if (rCurrent["Reason"] != System.DBNull.Value && rCurrent["Reason"].ToString().Trim() != "")
                        {
                            APDebitNote.Reason = rCurrent["Reason"].ToString();
                        }

                        // InclusiveTax is also overwritten whatever the cell holds, unlike the
                        // optional text fields above.
                        APDebitNote.InclusiveTax = Convert.TextToBoolean(rCurrent["InclusiveTax"]);

                        // Existing detail lines are removed before the imported ones are added, so
                        // the import replaces the note's lines instead of adding to them.
                        APDebitNote.ClearDetails();

                        // Rebuilds the lines from this note's import detail rows, using the same
                        // mapping as the new-note branch.
                        DataRow[] drDetail = myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'");
                        foreach (DataRow rDetail in drDetail)
                        {

                            ARAP.APDN.APDNDTLEntity Detail = APDebitNote.NewDetail();

                            if (rDetail["AccNo"].ToString().Trim().Length == 0)
                            {
                                Detail.AccNo = null;
                            }
                            else
                            {
                                Detail.AccNo = rDetail["AccNo"].ToString();
                            }

                            Detail.ToAccountRate = Convert.ToDecimal(rDetail["ToAccountRate"]);

                            if (rDetail["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                Detail.Description = null;
                            }
                            else
                            {
                                Detail.Description = rDetail["DetailDescription"].ToString();
                            }

                            if (rDetail["DeptNo"].ToString().Trim().Length == 0)
                            {
                                Detail.DeptNo = null;
                            }
                            else
                            {
                                Detail.DeptNo = rDetail["DeptNo"].ToString();
                            }

                            if (rDetail["ProjNo"].ToString().Trim().Length == 0)
                            {
                                Detail.ProjNo = null;
                            }
                            else
                            {
                                Detail.ProjNo = rDetail["ProjNo"].ToString();
                            }

                            if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                Detail.TaxType = null;
                            }
                            else
                            {
                                Detail.TaxType = rDetail[TAXTYPETABLENAME].ToString();
                            }

                            if (rDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                Detail.TaxPermitNo = null;
                            }
                            else
                            {
                                Detail.TaxPermitNo = rDetail["TaxPermitNo"].ToString();
                            }

                            Detail.Amount = Convert.ToDecimal(rDetail["Amount"].ToString());
                            if (rDetail["TaxableAmt"] != System.DBNull.Value || rDetail["TaxableAmt"].ToString() != "")
                            {
                                Detail.TaxableAmt = Convert.ToDecimal(rDetail["TaxableAmt"].ToString());
                            }
                            if (rDetail["Tax"] != System.DBNull.Value || rDetail["Tax"].ToString() != "")
                            {
                                Detail.Tax = Convert.ToDecimal(rDetail["Tax"].ToString());
                            }
                            if (rDetail["TaxAdjustment"] != System.DBNull.Value || rDetail["TaxAdjustment"].ToString() != "")
                            {
                                Detail.TaxAdjustment = Convert.ToDecimal(rDetail["TaxAdjustment"].ToString());
                            }

                            for (int i = 0; i < myAPDNDTLUDFTable.Count; i++)
                            {
                                if (rDetail["UDF_" + myAPDNDTLUDFTable[i].Name] != DBNull.Value)
                                    Detail.UDF[myAPDNDTLUDFTable[i].Name] = rDetail["UDF_" + myAPDNDTLUDFTable[i].Name];
                            }

                        }

                        // Header UDFs are then copied; null cells keep the values already on the
                        // note.
                        for (int i = 0; i < myAPDNUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPDNUDFTable[i].Name] != DBNull.Value)
                                APDebitNote.UDF[myAPDNUDFTable[i].Name] = rCurrent["UDF_" + myAPDNUDFTable[i].Name];
                        }
                    }

                    // Marks the row IsImported only after Save returns. If Save throws, the
                    // message goes to StatusDesc and the flag stays unset.
                    CYDETOR.TelroNex.ARAP.APDN.APDNDB mydb = new CYDETOR.TelroNex.ARAP.APDN.APDNDB(myDBSetting);
                    mydb.Save(APDebitNote);
                    bResult = true;
                    rCurrent["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Application errors and all other exceptions are handled alike: the message
                    // is stored on the master row.
                    rCurrent["StatusDesc"] = ex.Message;
                }
                catch (System.Exception ex)
                {
                    rCurrent["StatusDesc"] = ex.Message;
                }
            }
            // Runs once, after every master row has been tried.
            ClearRowThatImported(myMasterTable, myDetailTable);
            return bResult;
        }

        /// <summary>
        /// Forwards to the base creditor-change handling with the existing-notes table and three
        /// fixed flags.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent)
        {
            CreditorChanged(rCurrent, APDNTable, true, true, false);
        }

        /// <summary>
        /// Returns null here; the subclass created in Create supplies the schema that
        /// CreateInternalTable uses for string lengths.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Does nothing here. It receives the joined DocNo string and is expected to fill the
        /// existing-note tables in myDBAPDNDataSet.
        /// </summary>
        protected virtual void LoadAPDNTable(string docNo)
        {
        }

        /// <summary>
        /// Does nothing here. It is meant to fill myFKDataSet, which holds the journal-type lookup
        /// that JournalTypeAPDNTable reads.
        /// </summary>
        protected virtual void LoadFKTable() { }

    }
}
