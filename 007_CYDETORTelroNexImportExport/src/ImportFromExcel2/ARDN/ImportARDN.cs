/*
 * Imports ARDN documents from flat spreadsheet-style rows, where each row carries both header and
 * line values, and saves them as ARDN entities. Create builds the SQL-specific instance, registers
 * the importable fields plus user-defined ones, and builds the flat import table. Process loads
 * the existing documents and lookup tables for the imported DocNo values. SplitTable groups
 * consecutive rows into master and detail rows that share a DocKey, validating each master through
 * UpdateDataSet. Save then creates new documents or overwrites existing ones, replacing their
 * lines, and both validation and saving read the loaded ARDNTable and lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Application;
using System.Data;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN
{
    /// <summary>
    /// Import handler for ARDN documents; only the SQL subclass is ever created, through Create,
    /// and it supplies the loading overrides at the end.
    /// </summary>
    public class ImportARDN : ImportMasterDetail
    {
        /// <summary>
        /// Table name used both for the loaded database dataset and as the document type passed to
        /// the validation helpers.
        /// </summary>
        protected const string ARDEBITNOTETABLENAME = "ARDN";
        protected const string ARDEBITNOTEDETAILTABLENAME = "ARDNDetail";
        /// <summary>
        /// Lookup table in the shared foreign-key dataset that holds the journal types allowed for
        /// ARDN; CheckMasterColumns checks JournalType against it.
        /// </summary>
        protected const string JOURNALTYPEARDNTABLENAME = "JournalTypeARDN";

        /// <summary>
        /// Existing documents whose DocNo appears in the import; they are filled by LoadARDNTable
        /// and decide whether a row creates a new document or updates a stored one.
        /// </summary>
        protected DataSet myDBARDNDataSet;

        /// <summary>
        /// User-defined field definitions for the header; their columns carry the "UDF_" prefix in
        /// the import and master tables.
        /// </summary>
        private TelroNex.UDF.UDFTable myARDNUDFTable;
        /// <summary>
        /// User-defined field definitions for the lines, added to the import table with the
        /// "UDF_DETAIL_" prefix.
        /// </summary>
        private TelroNex.UDF.UDFTable myARDNDTLUDFTable;
        /// <summary>
        /// Master rows produced by SplitTable, including status columns for display; the table is
        /// empty until SplitTable has run.
        /// </summary>
        public DataTable ImportARDNMasterTable { get { return this.myMasterTable; } }
        public DataTable ImportARDNDetailTable { get { return this.myDetailTable; } }

        /// <summary>
        /// Existing headers loaded from the database; these properties read the datasets directly,
        /// so they fail if used before those datasets are loaded.
        /// </summary>
        public DataTable ARDNTable { get { return this.myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME]; } }
        public DataTable ARDNDetailTable { get { return this.myDBARDNDataSet.Tables[ARDEBITNOTEDETAILTABLENAME]; } }        
        public DataTable JournalTypeARDNTable { get { return this.myFKDataSet.Tables[JOURNALTYPEARDNTABLENAME]; } }        
        /// <summary>
        /// Builds a ready-to-use importer for the given database setting; any server type other
        /// than SQL goes to the setting's unsupported-type exception.
        /// </summary>
        public static ImportARDN Create(CYDETOR.Data.DBSetting dbSetting)
        {
            ImportARDN result = null;

            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                result = new ImportARDNSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            // DOCNO is the only column a source sheet must contain.
            result.myFieldMustHave = new string[] { "DOCNO" };
            result.myARDNUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(ARDEBITNOTETABLENAME, dbSetting);
            result.myARDNDTLUDFTable = new TelroNex.UDF.UDFTable("ARDNDTL", dbSetting);
            // The UDF tables must exist before CreateInternalTable, because it adds their fields
            // as columns, and the table must exist before InitializeData runs.
            result.CreateInternalTable();
            result.InitializeData();
            return result;
        }

        /// <summary>
        /// Registers the fixed importable columns in order; header and line values share one flat
        /// row, and the BoolFields default to false while ToAccountRate defaults to 1.
        /// </summary>
        internal ImportARDN()
        {
            ColumnField[] cols = new ColumnField[] 
                { 
                    new StringField("DocNo",				true)
                    ,new DateTimeField("DocDate",			true)
                    ,new DateTimeField("TaxDate",			true)
                    ,new StringField("DebtorCode",			true) //Debtor.Code
                    ,new StringField(JOURNALTYPETABLENAME,	true)                                  
                    ,new StringField(DISPLAYTERMTABLENAME,	true)
                    ,new StringField(SALESAGENTTABLENAME,	true)
                    ,new StringField("Description",			true)
                    ,new DecimalField("CurrencyRate",		true)
                    ,new DecimalField("ToTaxCurrencyRate",	true)
                    ,new StringField("CurrencyCode",		true)
                    ,new StringField("Note",				true)
                    ,new Int64Field("DocKey",               true)
                    ,new StringField("Ref",					true)
                    ,new StringField("RefNo2",				true)
                    ,new BoolField("InclusiveTax",			true,false)
                    ,new DateTimeField("DueDate",			true)
                    ,new BoolField("Cancelled",				true,false)
                    ,new BoolField("IsJournal",				true,false)
                    ,new StringField(DNTYPETABLENAME,		true)
                    ,new StringField("OurInvoiceNo",		true)
                    ,new StringField("Reason",				true)                   
                    ,new StringField("AccNo",				true)                    
                    ,new DecimalField("ToAccountRate",      true,1)
                    ,new StringField("DetailDescription",	true)                    
                    ,new StringField("ProjNo",				true)
                    ,new StringField("DeptNo",				true)
                    ,new StringField(TAXTYPETABLENAME, true)
                    ,new StringField("TaxExportCountry", true)
                    ,new StringField("TaxPermitNo", true)
                    ,new DecimalField("TaxableAmt", true)
                    ,new DecimalField("Tax", true)
                    ,new DecimalField("TaxAdjustment", true)
                    ,new DecimalField("Amount",            true)
                    ,new Int32Field("RowNo",                true)                  
                };

            myFields.AddRange(cols);
        }

        /// <summary>
        /// Builds the flat import table from myFields after appending the UDF fields, so every UDF
        /// column is present alongside the fixed ones.
        /// </summary>
        private void CreateInternalTable()
        {
            AddUDFFields(this.myARDNUDFTable, "UDF_");
            AddUDFFields(this.myARDNDTLUDFTable, "UDF_DETAIL_");
            // The base LoadTableScheme returns null; a subclass override supplies the schema that
            // SetFieldsLength uses to cap string lengths.
            DataSet tableScheme = LoadTableScheme();
            // create table
            this.myImportTable = new System.Data.DataTable();

            foreach (ColumnField field in myFields)
            {
                this.myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                // Only string columns get a length taken from the schema; numeric, date and bool
                // columns keep the definition from AddColumn.
                if (((ColumnField)field).Type == typeof(string))
                {
                    SetFieldsLength(tableScheme, field);
                }
            }
                      
        }     

        /// <summary>
        /// Loads the existing documents and lookups needed for validation, then hands the rows to
        /// InsertIntoDataSet; it returns false when the import table has no rows.
        /// </summary>
        protected override bool Process()
        {
            LoadARDNRelatedTables();
            InsertIntoDataSet(null, null, ARDEBITNOTETABLENAME);
            if (this.myImportTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Collects the trimmed DocNo of every row that is not deleted and loads only those
        /// documents, plus the lookup tables. Duplicate DocNo values are not removed before
        /// joining.
        /// </summary>
        private void LoadARDNRelatedTables()
        {
            List<string> docNoList = new List<string>();

            foreach (DataRow r in this.myImportTable.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                    docNoList.Add(r["DocNo"].ToString().Trim());
            }

            LoadARDNTable(StringHelper.ToList2String(docNoList.ToArray()));
            LoadFKTable();
        }

        protected override void SplitTable()
        {
            // The master and detail tables copy the schema of the loaded database tables, so they
            // contain the same columns, including UDF ones, without any data.
            this.myMasterTable = this.ARDNTable.Clone();
            //Tring to remove DBNull constraits
            this.myMasterTable = RemoveDBNullConstrains(myMasterTable);

            AddInfoColumnToMasterTable();

            this.myDetailTable = this.ARDNDetailTable.Clone();

            //Tring to remove DBNull constraits
            this.myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // State of the current document: key is the DocKey in use, and the fields below hold
            // the header values of the last row that started a document, so each row is compared
            // only with the document just before it.
            long key = 0;
            string docNo = "";
            DateTime docDate = DateTime.Now;
            DateTime taxDate = DateTime.Now;
            string debtorCode = "";
            decimal currencyRate = 0;
            decimal toTaxCurrencyRate = 0;
            string journalType = "";
            string displayTerm = "";
            string salesAgent = "";
            string description = "";
            string note = "";
            string currencycode = "";
            string dnType = "";
            string isJournal = "";
            string inclusiveTax = "";
            string ourInvoiceNo = "";
            string reason = "";

            // One counter supplies both master DocKeys and detail Dtlkeys, so no two rows of
            // either kind share a number.
            int mId = 0;

            // Example with rows A, blank header, B: A gets DocKey 0 and Dtlkey 1; the blank row
            // joins DocKey 0 with Dtlkey 2; B gets DocKey 3 and Dtlkey 4. Non-adjacent rows with
            // the same DocNo make separate master rows.
            foreach (DataRow r in this.myImportTable.Rows)
            {
                // A row whose header columns are all blank continues the current document as
                // another line, but only once a document with a DocNo has been started.
                if (CheckBlank(r) && docNo.Length > 0)
                {
                    r["DocKey"] = key;
                }
                else if (r["DocNo"].ToString() != docNo ||
                    Convert.ToDateTime(r["DocDate"]) != docDate ||
                    Convert.ToDateTime(r["TaxDate"]) != taxDate ||
                    r["DebtorCode"].ToString() != debtorCode ||
                    Convert.ToDecimal(r["CurrencyRate"]) != currencyRate ||
                    r[JOURNALTYPETABLENAME].ToString() != journalType ||
                    r[DISPLAYTERMTABLENAME].ToString() != displayTerm ||
                    r[SALESAGENTTABLENAME].ToString() != salesAgent ||
                    r["Description"].ToString() != description ||
                    r["Note"].ToString() != note ||
                    r["CurrencyCode"].ToString() != currencycode ||
                    r[DNTYPETABLENAME].ToString() != dnType ||
                    r["IsJournal"].ToString() != isJournal ||
                    r["InclusiveTax"].ToString() != inclusiveTax ||
                    r["OurInvoiceNo"].ToString() != ourInvoiceNo ||
                    r["Reason"].ToString() != reason ||
                    Convert.ToDecimal(r["ToTaxCurrencyRate"]) != toTaxCurrencyRate)
                {
                    // The counter is post-incremented, so the master takes the current value and
                    // the detail row below takes the next one.
                    key = mId++;
                    r["DocKey"] = key;                    

                    docNo = r["DocNo"].ToString();
                    docDate = Convert.ToDateTime(r["DocDate"]);
                    taxDate = Convert.ToDateTime(r["TaxDate"]);
                    debtorCode = r["DebtorCode"].ToString();
                    currencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                    toTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                    journalType = r[JOURNALTYPETABLENAME].ToString();
                    displayTerm = r[DISPLAYTERMTABLENAME].ToString();
                    salesAgent = r[SALESAGENTTABLENAME].ToString();
                    description = r["Description"].ToString();
                    note = r["Note"].ToString();
                    currencycode = r["CurrencyCode"].ToString();
                    dnType = r[DNTYPETABLENAME].ToString();
                    isJournal = r["IsJournal"].ToString();
                    inclusiveTax = r["InclusiveTax"].ToString();
                    ourInvoiceNo = r["OurInvoiceNo"].ToString();
                    reason = r["Reason"].ToString();

                    // InsertIntoMasterTable can still skip the row, and in that case the lines
                    // under this DocKey have no master row.
                    InsertIntoMasterTable(r);
                }
                else
                {
                    r["DocKey"] = key;
                }
                // Every row is offered as a detail line, including the one that started a
                // document; InsertIntoDetailTable drops it if all its line columns are empty.
                InsertIntoDetailTable(r, mId++);
            }
        }

        /// <summary>
        /// Reports whether a row has no header data. A DocDate equal to today's date counts as
        /// blank, as does a null one, and CurrencyRate must be zero.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 &&
                (rCurrent["DocDate"] == System.DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) &&
                rCurrent["TaxDate"] == System.DBNull.Value &&
                rCurrent["DebtorCode"].ToString().Length == 0 &&
                rCurrent["Description"].ToString().Length == 0 &&
                rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                rCurrent[DNTYPETABLENAME].ToString().Length == 0 &&
                rCurrent["CurrencyCode"].ToString().Length == 0 &&
                Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 &&
                rCurrent["Note"].ToString().Length == 0 &&
                rCurrent[DISPLAYTERMTABLENAME].ToString() == "" &&
                rCurrent[SALESAGENTTABLENAME].ToString() == "")
                return true;
            else
                return false;
        }
        /// <summary>
        /// Builds one master row from a flat row, stamps audit fields, computes the due date,
        /// copies the UDF values and validates the row before adding it. A row whose header columns
        /// are all empty and whose IsJournal reads "F" is skipped.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 &&
                (rCurrent["DocDate"] == System.DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) &&
                rCurrent["TaxDate"] == System.DBNull.Value &&
                rCurrent["DebtorCode"].ToString().Length == 0 &&
                rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                rCurrent[DISPLAYTERMTABLENAME].ToString() == "" &&
                rCurrent[SALESAGENTTABLENAME].ToString() == "" &&
                rCurrent["Description"].ToString().Length == 0 &&
                rCurrent["Ref"].ToString().Length == 0 &&
                rCurrent["RefNo2"].ToString().Length == 0 &&
                rCurrent["Note"].ToString().Length == 0 &&
                rCurrent["CurrencyCode"].ToString().Length == 0 &&
                rCurrent[DNTYPETABLENAME].ToString().Length == 0 &&
                rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F" &&
                rCurrent["InclusiveTax"].ToString().Length == 0 &&
                rCurrent["OurInvoiceNo"].ToString().Length == 0 &&
                rCurrent["Reason"].ToString().Length == 0)
                return;


            DataRow r = this.myMasterTable.NewRow();
            // DueDate is not in this list, because it is computed from the credit term below and
            // not taken from the sheet.
            string[] columns = new string[] { "DocKey","DocNo", "DocDate", "TaxDate", "DebtorCode", "OurInvoiceNo", "Description",
                    JOURNALTYPETABLENAME, "CurrencyCode",DNTYPETABLENAME, "IsJournal", "Ref","RefNo2","Reason",
                    "InclusiveTax","Note", "Cancelled","CurrencyRate","ToTaxCurrencyRate",DISPLAYTERMTABLENAME,SALESAGENTTABLENAME,"RowNo"};

            AssignCorrectDataTypeAndColumnLength(rCurrent, r, this.myMasterTable, columns);
            

            // One timestamp is taken, so LastModified and CreatedTimeStamp hold equal values.
            DateTime ModifiedDate = DateTime.Now;
            r["LastModified"] = ModifiedDate;
            r["LastModifiedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;
            r["CreatedTimeStamp"] = ModifiedDate;
            r["CreatedUserID"] = UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID;

            TelroNex.Document.CreditTerm cTerm = null;
            // The credit term comes from the copied DisplayTerm, and the due date is derived from
            // DocDate, so both must already be set on the new row.
            cTerm = new CreditTerm(r[DISPLAYTERMTABLENAME].ToString());
            r["DueDate"] = cTerm.GetDueDate(Convert.ToDateTime(r["DocDate"]));

            SetUDFField(this.myARDNUDFTable, rCurrent, r);

            // Validation runs before the row is added, so the duplicate-DocNo search in
            // UpdateDataSet sees only earlier master rows and not this one.
            UpdateDataSet(r, null, "");
            this.myMasterTable.Rows.Add(r);
        }

        /// <summary>
        /// Adds one line under the DocKey already set on the flat row, using the shared-counter
        /// value as Dtlkey. Rows with no line data at all, and zero amounts, produce no line.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0 &&
                rCurrent["DetailDescription"].ToString().Length == 0 &&
                rCurrent["ProjNo"].ToString().Length == 0 &&
                rCurrent["DeptNo"].ToString().Length == 0 &&
                rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                (rCurrent["TaxExportCountry"].ToString().Length == 0) &&
                Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 &&
                Convert.ToDecimal(rCurrent["Tax"]) == 0 &&
                Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0 &&
                Convert.ToDecimal(rCurrent["Amount"]) == 0 &&
                (rCurrent["TaxPermitNo"].ToString().Length == 0))
                return;

            DataRow r = this.myDetailTable.NewRow();
            r["Dtlkey"] = dtlkey;
            string[] columns = new string[] { "DocKey", "AccNo", "ToAccountRate", "DetailDescription", "ProjNo", "DeptNo", TAXTYPETABLENAME, "TaxExportCountry", "TaxPermitNo", "TaxableAmt", "Tax", "TaxAdjustment", "Amount" };

            AssignCorrectDataTypeAndColumnLength(rCurrent, r, this.myDetailTable, columns);

            // Detail UDF values are read from the import columns prefixed "UDF_DETAIL_".
            SetUDFField(myARDNDTLUDFTable, rCurrent, r, "UDF_DETAIL_");

            this.myDetailTable.Rows.Add(r);
        }
        /// <summary>
        /// Validates a master row, and optionally one detail row, by running a chain of checks that
        /// each can clear uploadStatus, then records the result with UpdateStatus. A non-empty
        /// statusDesc marks the row as failed from the start.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool uploadStatus = true;
            bool isNewDocument = false;
            if (statusDesc.Length > 0)
                uploadStatus = false;

            rCurrent["StatusDesc"] = statusDesc;

            // A blank DocNo never counts as new, so FK and required-column checks for new
            // documents are skipped for it.
            if (rCurrent["DocNo"].ToString().Trim().Length > 0)
            {
                // The DocNo is quoted through ToSingleQuoteString, so single quotes in it do not
                // break the Select filter.
                DataRow[] DBRow = ARDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'");
                if (DBRow.Length == 0)
                {
                    isNewDocument = true;
                }
            }             

            if (isNewDocument)
            {
                string[] columnFKs = new string[] { "DebtorCode", "DocNo", "CurrencyCode", JOURNALTYPETABLENAME, DISPLAYTERMTABLENAME };

                // Only new documents get the foreign-key checks on these columns, DocNo included.
                CheckNewDocument(columnFKs, rCurrent, ref uploadStatus, true, false, true, ARDEBITNOTETABLENAME);
            }
            string[] masterColumns = new string[] { "DebtorCode", "CurrencyRate", "ToTaxCurrencyRate", JOURNALTYPETABLENAME, DNTYPETABLENAME, SALESAGENTTABLENAME };
            CheckMasterColumns(masterColumns, rCurrent, ref uploadStatus, ARDEBITNOTETABLENAME, this.JournalTypeARDNTable);

            if (rDetail != null)
            {
                string[] detailCheckColumns = new string[] { "AccNo", "ToAccountRate", "DocDate", "ProjNo", "DeptNo", TAXTYPETABLENAME };
                CheckDetailColumns(detailCheckColumns, rCurrent, rDetail, ref uploadStatus);
            }

            if (isNewDocument)
            {
                string[] requiredColumns = new string[] { "DocNo", "DocDate", "DebtorCode", JOURNALTYPETABLENAME };
                CheckRequiredColumn(requiredColumns, rCurrent, ref uploadStatus);
                if (rDetail != null)
                {
                    string[] requiredDetailColumns;
                    // Lines dated on or after myActualDataStartDate need an account number;
                    // earlier ones need only Amount.
                    if (Convert.ToDateTime(rCurrent["DocDate"]) >= myActualDataStartDate)
                        requiredDetailColumns = new string[] { "AccNo", "Amount" };
                    else
                        requiredDetailColumns = new string[] { "Amount" };
                    CheckRequiredDetailColumn(requiredDetailColumns, rCurrent, rDetail, ref uploadStatus);
                }
            }

            // These keys are upper-case column names, unlike the mixed-case names used by the
            // checks above.
            string[] masterStrings = new string[] { "DOCNO", "DEBTORCODE", "OURINVOICENO", "DESCRIPTION" ,"JOURNALTYPE", "CURRENCYCODE", "ISJOURNAL","DNTYPE","REF", 
                "REFNO2","REASON","INCLUSIVETAX","DISPLAYTERM","SALESAGENT"};
            CheckMasterStringLength(masterStrings, rCurrent, ref uploadStatus);

            if (rDetail != null)
            {
                string[] detailStrings = new string[] { "ACCNO", "DETAILDESCRIPTION", "PROJNO", "DEPTNO", "TAXTYPE", "TAXEXPORTCOUNTRY","TAXPERMITNO" };
                CheckDetailStringLength(detailStrings, rCurrent, rDetail, ref uploadStatus);
            }
            CheckDuplicateOption(this.ARDNTable, rCurrent, ref uploadStatus);
            #region custom validation
            // Flags a second master row with the same DocNo when an earlier one already has status
            // 'NEW', unless this row's own status is the localized New code; "<<NEW>>" is left
            // out, because each such row gets its own number at save time.
            if (uploadStatus)
            {
                DataRow[] DBRow = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (DBRow.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    uploadStatus = false; //set error                        
                }
                rCurrent.EndEdit();
            }
            #endregion
            // The UDF required checks run even when uploadStatus is already false, so every
            // missing field is still reported.
            CheckUDFRequiredField(this.myARDNUDFTable, rCurrent, ref uploadStatus);
            CheckUDFDetailRequiredField(this.myARDNDTLUDFTable, rCurrent, rDetail, ref uploadStatus);

            UpdateStatus(rCurrent, uploadStatus, isNewDocument);
        }

        /// <summary>
        /// Writes each master row that is not marked Error as an ARDN document. A failure is
        /// recorded in that row's StatusDesc and the loop goes on, and the result is true if at
        /// least one document was saved.
        /// </summary>
        protected override bool Save()
        {
            bool isSaveSuccess = false;
            ARDNDataAccess dao = ARDNDataAccess.Create(this.myDBSetting);
            ARDNEntity oARDN = dao.NewARDN();
            dao.AllowByPassTaxTransSeverity = this.AllowByPassTaxTransSeverity;
            foreach (DataRow r in myMasterTable.Rows)
            {
                try
                {
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    // The DocNo is looked up among the loaded documents; a missing match, or any
                    // exception while loading, makes the row create a new document.
                    try
                    {
                        DataRow[] DBRow = this.ARDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(r["DocNo"].ToString().Trim()) + "'");
                        if (DBRow.Length > 0)
                            oARDN = dao.GetARDN(Convert.ToInt64(DBRow[0]["DocKey"]));
                        else
                            oARDN = null;
                    }
                    catch (Exception)
                    {
                        oARDN = null;
                    }
                                       
                    if (oARDN == null)
                    {
                        oARDN = dao.NewARDN();

                        oARDN.DebtorCode = r["DebtorCode"].ToString();

                        // A DocNo of "<<NEW>>", in any case, is replaced by the next number from
                        // the JE series when IsJournal is "T", and from the DN series otherwise,
                        // for the document date.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            Document.Document o = Document.Document.CreateDocument(this.myDBSetting);
                            string newDocNo = "";
                            if (r["IsJournal"].ToString() == "T")
                                newDocNo = o.IncreaseNextNumber("JE", "", Convert.ToDateTime(r["DocDate"]));
                            else
                                newDocNo = o.IncreaseNextNumber("DN", "", Convert.ToDateTime(r["DocDate"]));
                            // The generated number is written back to the row, while the lines are
                            // still matched through DocKey below.
                            r["DocNo"] = newDocNo;
                        }

                        oARDN.DocNo = r["DocNo"].ToString(); 

                        oARDN.DocDate = Convert.ToDateTime(r["DocDate"]);
                        oARDN.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        oARDN.CurrencyCode = r["CurrencyCode"].ToString();

                        oARDN.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                        oARDN.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);

                        oARDN.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        // A blank SalesAgent or DNType is stored as null and not as an empty
                        // string.
                        if (r[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                            oARDN.SalesAgent = null;
                        else
                            oARDN.SalesAgent = r[SALESAGENTTABLENAME].ToString();

                        oARDN.Description = r["Description"].ToString();
                        oARDN.JournalType = r[JOURNALTYPETABLENAME].ToString();
                        oARDN.OurInvoiceNo = r["OurInvoiceNo"].ToString();
                        oARDN.Note = r["Note"].ToString();
                        if (r[DNTYPETABLENAME].ToString().Trim().Length == 0)
                            oARDN.DNType = null;
                        else
                            oARDN.DNType = r[DNTYPETABLENAME].ToString();
                        if (r["IsJournal"].ToString() == "T")
                            oARDN.IsJournal = true;
                        else
                            oARDN.IsJournal = false;
                        oARDN.Ref = r["Ref"].ToString();
                        oARDN.RefNo2 = r["RefNo2"].ToString();
                        oARDN.Reason = r["Reason"].ToString();
                        oARDN.InclusiveTax = Convert.TextToBoolean(r["InclusiveTax"]);

                        // Lines belong to this master through the DocKey that SplitTable gave
                        // both.
                        foreach (DataRow d in myDetailTable.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARDNDTLEntity oDetail = oARDN.NewDetail();

                            // Optional line strings that are blank or whitespace are stored as
                            // null.
                            if (d["AccNo"].ToString().Trim().Length == 0)
                                oDetail.AccNo = null;
                            else
                                oDetail.AccNo = d["AccNo"].ToString();
                            oDetail.ToAccountRate = Convert.ToDecimal(d["ToAccountRate"]);
                            if (d["DetailDescription"].ToString().Trim().Length == 0)
                                oDetail.Description = null;
                            else
                                oDetail.Description = d["DetailDescription"].ToString();
                            if (d["DeptNo"].ToString().Trim().Length == 0)
                                oDetail.DeptNo = null;
                            else
                                oDetail.DeptNo = d["DeptNo"].ToString();
                            if (d["ProjNo"].ToString().Trim().Length == 0)
                                oDetail.ProjNo = null;
                            else
                                oDetail.ProjNo = d["ProjNo"].ToString();
                            if (d[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                oDetail.TaxType = null;
                            else
                                oDetail.TaxType = d[TAXTYPETABLENAME].ToString();
                            if (d["TaxExportCountry"].ToString().Trim().Length == 0)
                                oDetail.TaxExportCountry = null;
                            else
                                oDetail.TaxExportCountry = d["TaxExportCountry"].ToString();

                            if (d["TaxPermitNo"].ToString().Trim().Length == 0)
                                oDetail.TaxPermitNo = null;
                            else
                                oDetail.TaxPermitNo = d["TaxPermitNo"].ToString();


                            // Amount is always converted; the three tax values below are set only
                            // when the column is not DBNull, since DBNull's string form is empty
                            // and fails both tests.
                            oDetail.Amount = Convert.ToDecimal(d["Amount"].ToString());

                            if (d["TaxableAmt"] != System.DBNull.Value || d["TaxableAmt"].ToString() != "")
                                oDetail.TaxableAmt = Convert.ToDecimal(d["TaxableAmt"].ToString());

                            if (d["Tax"] != System.DBNull.Value || d["Tax"].ToString() != "")
                                oDetail.Tax = Convert.ToDecimal(d["Tax"].ToString());

                            if (d["TaxAdjustment"] != System.DBNull.Value || d["TaxAdjustment"].ToString() != "")
                                oDetail.TaxAdjustment = Convert.ToDecimal(d["TaxAdjustment"].ToString());


                            // Detail UDF values are copied only when not null, so null cells leave
                            // the entity's own value in place.
                            for (int i = 0; i < this.myARDNDTLUDFTable.Count; i++)
                            {
                                if (d["UDF_" + myARDNDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    oDetail.UDF[myARDNDTLUDFTable[i].Name] = d["UDF_" + myARDNDTLUDFTable[i].Name];
                                }
                            }          
                        }

                        for (int i = 0; i < this.myARDNUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myARDNUDFTable[i].Name] != System.DBNull.Value)
                            {
                                oARDN.UDF[myARDNUDFTable[i].Name] = r["UDF_" + myARDNUDFTable[i].Name];
                            }
                        }          
                    }
                    else
                    {
                        // Update path: only non-blank values in the row overwrite the stored
                        // document, so an empty cell keeps the existing value.
                        if (r["DebtorCode"] != System.DBNull.Value && r["DebtorCode"].ToString().Trim() != "")
                        {
                            // Changing the debtor also resets the currency to that debtor's
                            // currency. The code assumes the debtor exists in DebtorTable, since
                            // the row found by Rows.Find is used without a check.
                            DataRow DebtorRow = this.DebtorTable.Rows.Find(r["DebtorCode"]);
                            oARDN.DebtorCode = r["DebtorCode"].ToString();
                            oARDN.CurrencyCode = DebtorRow["CurrencyCode"].ToString();
                        }

                        if (r["DocDate"] != System.DBNull.Value)
                        {
                            oARDN.DocDate = Convert.ToDateTime(r["DocDate"]);
                        }

                        if (r["TaxDate"] != System.DBNull.Value)
                        {
                            oARDN.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        }

                        // A zero rate leaves the stored rate unchanged, so an import cannot set a
                        // rate to zero on an existing document.
                        if (Convert.ToDecimal(r["CurrencyRate"]) != 0 && r["CurrencyRate"] != System.DBNull.Value && r["CurrencyRate"].ToString().Trim() != "")
                        {
                            oARDN.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"].ToString());
                        }
                        if (Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0 && r["ToTaxCurrencyRate"] != System.DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            oARDN.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        }
                        if (r[JOURNALTYPETABLENAME] != System.DBNull.Value && r[JOURNALTYPETABLENAME].ToString().Trim() != "")
                        {
                            oARDN.JournalType = r[JOURNALTYPETABLENAME].ToString();
                        }

                        if (r["OurInvoiceNo"].ToString().Trim().Length != 0)
                            oARDN.OurInvoiceNo = r["OurInvoiceNo"].ToString();

                        if (r[DISPLAYTERMTABLENAME] != System.DBNull.Value && r[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            oARDN.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (r[SALESAGENTTABLENAME] != System.DBNull.Value && r[SALESAGENTTABLENAME].ToString().Trim() != "")
                            oARDN.SalesAgent = r[SALESAGENTTABLENAME].ToString();

                        if (r["Description"] != System.DBNull.Value && r["Description"].ToString().Trim() != "")
                        {
                            oARDN.Description = r["Description"].ToString();
                        }
                        if (r["Note"] != System.DBNull.Value && r["Note"].ToString().Trim() != "")
                        {
                            oARDN.Note = r["Note"].ToString();
                        }
                        if (r[DNTYPETABLENAME] != System.DBNull.Value && r[DNTYPETABLENAME].ToString().Trim() != "")
                        {
                            oARDN.DNType = r[DNTYPETABLENAME].ToString();
                        }
                        // IsJournal and InclusiveTax are always overwritten, unlike the optional
                        // fields above.
                        if (r["IsJournal"].ToString() == "T")
                            oARDN.IsJournal = true;
                        else
                            oARDN.IsJournal = false;

                        if (r["Ref"] != System.DBNull.Value && r["Ref"].ToString().Trim() != "")
                        {
                            oARDN.Ref = r["Ref"].ToString();
                        }

                        if (r["RefNo2"] != System.DBNull.Value && r["RefNo2"].ToString().Trim() != "")
                        {
                            oARDN.RefNo2 = r["RefNo2"].ToString();
                        }
                        if (r["Reason"] != System.DBNull.Value && r["Reason"].ToString().Trim() != "")
                        {
                            oARDN.Reason = r["Reason"].ToString();
                        }


                        oARDN.InclusiveTax = Convert.TextToBoolean(r["InclusiveTax"]);

                        // Existing lines are all removed and rebuilt from the imported rows, so an
                        // update replaces the full set of lines.
                        oARDN.ClearDetails();

                        foreach (DataRow d in myDetailTable.Select("DocKey = '" + r["DocKey"].ToString() + "'"))
                        {
                            ARDNDTLEntity oDetail = oARDN.NewDetail();

                            if (d["AccNo"].ToString().Trim().Length == 0)
                                oDetail.AccNo = null;
                            else
                                oDetail.AccNo = d["AccNo"].ToString();
                            oDetail.ToAccountRate = Convert.ToDecimal(d["ToAccountRate"]);
                            if (d["DetailDescription"].ToString().Trim().Length == 0)
                                oDetail.Description = null;
                            else
                                oDetail.Description = d["DetailDescription"].ToString();
                            if (d["DeptNo"].ToString().Trim().Length == 0)
                                oDetail.DeptNo = null;
                            else
                                oDetail.DeptNo = d["DeptNo"].ToString();
                            if (d["ProjNo"].ToString().Trim().Length == 0)
                                oDetail.ProjNo = null;
                            else
                                oDetail.ProjNo = d["ProjNo"].ToString();
                            if (d[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                oDetail.TaxType = null;
                            else
                                oDetail.TaxType = d[TAXTYPETABLENAME].ToString();
                            if (d["TaxExportCountry"].ToString().Trim().Length == 0)
                                oDetail.TaxExportCountry = null;
                            else
                                oDetail.TaxExportCountry = d["TaxExportCountry"].ToString();




                            if (d["TaxPermitNo"].ToString().Trim().Length == 0)
                                oDetail.TaxPermitNo = null;
                            else
                                oDetail.TaxPermitNo = d["TaxPermitNo"].ToString();


                            oDetail.Amount = Convert.ToDecimal(d["Amount"].ToString());

                            if (d["TaxableAmt"] != System.DBNull.Value || d["TaxableAmt"].ToString() != "")
                                oDetail.TaxableAmt = Convert.ToDecimal(d["TaxableAmt"].ToString());

                            if (d["Tax"] != System.DBNull.Value || d["Tax"].ToString() != "")
                                oDetail.Tax = Convert.ToDecimal(d["Tax"].ToString());

                            if (d["TaxAdjustment"] != System.DBNull.Value || d["TaxAdjustment"].ToString() != "")
                                oDetail.TaxAdjustment = Convert.ToDecimal(d["TaxAdjustment"].ToString());

                            for (int i = 0; i < this.myARDNDTLUDFTable.Count; i++)
                            {
                                if (d["UDF_" + myARDNDTLUDFTable[i].Name] != System.DBNull.Value)
                                {
                                    oDetail.UDF[myARDNDTLUDFTable[i].Name] = d["UDF_" + myARDNDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < this.myARDNUDFTable.Count; i++)
                        {
                            if (r["UDF_" + myARDNUDFTable[i].Name] != System.DBNull.Value)
                            {
                                oARDN.UDF[myARDNUDFTable[i].Name] = r["UDF_" + myARDNUDFTable[i].Name];
                            }
                        }                       
                    }

                    // Both new and updated documents are saved through the same ARDNDB call. A row
                    // is marked IsImported only after that call returns.
                    ARDNDB ardnDB = new ARDNDB(myDBSetting);
                    ardnDB.Save(oARDN);

                    isSaveSuccess = true;
                    r["IsImported"] = true;
                }
                catch (AppException ex)
                {
                    r["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    r["StatusDesc"] = ex.Message;
                }
            }
            // Imported master and detail rows are removed afterwards, so only failed or skipped
            // rows remain to show.
            ClearRowThatImported(this.myMasterTable, this.myDetailTable);
            return isSaveSuccess;
        }

        /// <summary>
        /// Handles a debtor change on a master row, checked against the loaded ARDN documents.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            DebtorChanged(rCurrent, ARDNTable, true, true,false);
        }

        /// <summary>
        /// The base version returns null; the SQL subclass supplies the schema used to set string
        /// column lengths.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// The base does nothing; an override must fill myDBARDNDataSet for the given DocNo list
        /// before ARDNTable is read.
        /// </summary>
        protected virtual void LoadARDNTable(string docNo)
        {
        }

        /// <summary>
        /// The base does nothing; an override fills myFKDataSet with the lookup tables used in
        /// validation.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }
    }
}
