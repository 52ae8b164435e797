/*
 * Imports journal entries from a flat spreadsheet table in which each row carries both header and
 * detail columns. Create builds a SQL-backed instance, registers the user-defined field tables and
 * builds the import table. Process loads existing entries and foreign-key data for the imported
 * document numbers, then calls the inherited InsertIntoDataSet. SplitTable groups consecutive rows
 * into master documents and detail lines that share one running key counter, and UpdateDataSet
 * validates each master row and records its status. Save writes each master row not marked as an
 * error through the journal entry command, adding new documents or updating supplied header values
 * and replacing all detail lines of existing ones.
 */
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using System;
using System.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry
{
    public class ImportJournalEntry : ImportMasterDetail
    {
        /// <summary>
        /// Names of the tables in myDBJournalEntryDataSet that hold the journal entries already in
        /// the database; SplitTable clones their schemas for the master and detail tables.
        /// </summary>
        protected const string JOURNALENTRYTABLENAME = "JournalEntry";
        protected const string JOURNALENTRYDETAILTABLENAME = "JournalEntryDetail";
        /// <summary>
        /// Nothing in this class assigns this data set, so JournalEntryTable and
        /// JournalEntryDetailTable, which SplitTable, UpdateDataSet and Save all read, depend on it
        /// being filled elsewhere before they are used.
        /// </summary>
        protected DataSet myDBJournalEntryDataSet;

        /// <summary>
        /// User-defined field definitions for the master (JE) and detail (JEDTL) records; Create
        /// sets both before CreateInternalTable, and Save copies their values onto the saved
        /// document.
        /// </summary>
        private UDFTable myJournalEntryUDFTable;
        private UDFTable myJournalEntryDTLUDFTable;

        /// <summary>
        /// Flat table holding the spreadsheet rows as read, with one row per detail line plus its
        /// repeated header columns.
        /// </summary>
        public DataTable ImportJournalEntryTable
        {
            get { return myImportTable; }
        }

        /// <summary>
        /// Master table filled by SplitTable, one row per grouped document.
        /// </summary>
        public DataTable ImportJournalEntryMasterTable
        {
            get { return myMasterTable; }
        }

        /// <summary>
        /// Detail table filled by SplitTable, one row per non-blank detail line, linked to its
        /// master through DocKey.
        /// </summary>
        public DataTable ImportJournalEntryDetailTable
        {
            get { return myDetailTable; }
        }

        /// <summary>
        /// Existing journal entries loaded for the imported document numbers; UpdateDataSet and
        /// Save look DocNo up here to tell new documents from existing ones.
        /// </summary>
        public DataTable JournalEntryTable
        {
            get
            {
                return myDBJournalEntryDataSet.Tables[JOURNALENTRYTABLENAME];
            }
        }

        public DataTable JournalEntryDetailTable
        {
            get
            {
                return myDBJournalEntryDataSet.Tables[JOURNALENTRYDETAILTABLENAME];
            }
        }

        // static method create the instance of proper sub-type
        public static ImportJournalEntry Create(CYDETOR.Data.DBSetting dbSetting)
        {
            // Only SQL servers get a subtype; for any other server type the setting's
            // ThrowServerTypeNotSupportedException is called instead of creating one.
            ImportJournalEntry impJournalEntry = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                impJournalEntry = new ImportJournalEntrySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            impJournalEntry.myDBSetting = dbSetting;
            // DOCNO is the single column listed as required on the import side.
            impJournalEntry.myFieldMustHave = new string[] { "DOCNO" };

            // The UDF tables must be set before CreateInternalTable adds their fields, and the
            // internal table must exist before InitializeData runs.
            impJournalEntry.myJournalEntryUDFTable = new UDFTable("JE", dbSetting);
            impJournalEntry.myJournalEntryDTLUDFTable = new UDFTable("JEDTL", dbSetting);

            impJournalEntry.CreateInternalTable();

            impJournalEntry.InitializeData();

            return impJournalEntry;
        }

        /// <summary>
        /// Declares the columns of the flat import row: the journal header repeated on each line,
        /// then the detail line, then the tax details, the spreadsheet RowNo and the Successed,
        /// Status and StatusDesc result columns. For ToAccountRate, the value 1 passed as its third
        /// argument is also the value InsertIntoDetailTable treats as unset.
        /// </summary>
        internal ImportJournalEntry()
        {
            ColumnField[] fieldsMaster = new ColumnField[] {
                new StringField("DocNo", true),
                new DateTimeField("DocDate", true),
                new DateTimeField("TaxDate", true),
                new StringField(JOURNALTYPETABLENAME, true),
                new StringField("DocNo2"),
                new StringField("Description"),
                new StringField("CurrencyCode"),
                new DecimalField("CurrencyRate"),
                new DecimalField("ToTaxCurrencyRate"),
                new BoolField("InclusiveTax", true, null, ""),
                new StringField("Note"),
                new Int64Field("DocKey"),
                new BoolField("Cancelled", true, false, ""),

                new StringField("AccNo", true),
                new DecimalField("ToAccountRate", true, 1, ""),
                new StringField("ProjNo"),
                new StringField("DeptNo"),
                new StringField(TAXTYPETABLENAME),
                new StringField("DetailDescription"),
                new StringField("FurtherDescription"),
                new StringField("RefNo2"),
                new StringField(SALESAGENTTABLENAME),
                new DecimalField("CR"),
                new DecimalField("DR"),
                new DecimalField("TaxableCR"),
                new DecimalField("TaxableDR"),

                new StringField("SupplyPurchase"),
                new DecimalField("TaxAdjustment"),
                new DecimalField("TaxDR"),
                new DecimalField("TaxCR"),
                new StringField("TaxPermitNo"),
                new StringField("TaxExportCountry"),
                new StringField("TaxBRNo"),
                new StringField("TaxRegisterNo"),
                new StringField("TaxBName"),
                new StringField("TaxRefNo"),
                new DateTimeField("TaxBillDate"),

                new Int32Field("RowNo"),

                new BoolField("Successed"),
                new StringField("Status"),
                new StringField("StatusDesc"),                

            };

            // CreateInternalTable later builds one import column per entry of myFields, in this
            // order.
            myFields.AddRange(fieldsMaster);
        }

        /// <summary>
        /// Builds myImportTable from myFields after AddUDFFields has been called for the master and
        /// detail UDF tables with the UDF_ and UDF_DETAIL_ prefixes.
        /// </summary>
        private void CreateInternalTable()
        {
            AddUDFFields(myJournalEntryUDFTable, "UDF_");
            AddUDFFields(myJournalEntryDTLUDFTable, "UDF_DETAIL_");

            // LoadTableScheme returns null in this class; a subtype can override it to supply the
            // schema that SetFieldsLength receives.
            DataSet dbSchemaInfo = LoadTableScheme();

            // create internal table from outside
            myImportTable = new DataTable();
            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                // Only string columns are passed to SetFieldsLength along with the loaded schema.
                if (field.Type == typeof(string))
                    SetFieldsLength(dbSchemaInfo, field);
            }
        }

        /// <summary>
        /// Existing entries and foreign-key tables are loaded before InsertIntoDataSet, because
        /// UpdateDataSet looks document numbers up in JournalEntryTable. Returns false when the
        /// import table has no rows.
        /// </summary>
        protected override bool Process()
        {
            LoadJournalEntryRelatedTables();

            //process the file- set status, error msg and clean the data
            InsertIntoDataSet(null, null, "JE");

            if (myImportTable.Rows.Count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// Collects the trimmed DocNo of every import row, duplicates and blanks included, joins
        /// them with StringHelper.ToList2String and passes the result to LoadJournalEntryTable,
        /// then calls LoadFKTable; both are virtual and do nothing in this class.
        /// </summary>
        private void LoadJournalEntryRelatedTables()
        {
            System.Collections.Generic.List<string> docs = new System.Collections.Generic.List<string>();
            foreach (DataRow dt in myImportTable.Rows)
            {
                docs.Add(dt["DocNo"].ToString().Trim());
            }
            this.LoadJournalEntryTable(StringHelper.ToList2String(docs.ToArray()));
            this.LoadFKTable();
        }

        protected override void SplitTable()
        {
            // Clone copies only the schema of the loaded database tables, not their rows, so the
            // master and detail tables start empty with the database columns.
            myMasterTable = JournalEntryTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();
            myDetailTable = JournalEntryDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // State of the current document: its key and the header values of the row that started
            // it, used to decide whether the next row continues it.
            long DocumentKey = 0;
            string DocumentNo = "";
            DateTime TempDocDate = DateTime.Now;
            DateTime TempTaxDate = DateTime.Now;
            
            string TempJournalType = "";
            string Description = "";
            string CurrencyCode = "";
            string Note = "";
            // j is one running counter for both document keys and detail keys, so no two keys in
            // one import are equal.
            int j = 0;

            foreach (DataRow dt in myImportTable.Rows)
            {
                // A row with a blank header (see CheckBlank) continues the current document once
                // one has started. Otherwise a row starts a new document whenever any of DocNo,
                // DocDate, TaxDate, journal type, Description, CurrencyCode or Note differs from
                // the row that began the current one. Only consecutive rows are grouped, so a
                // DocNo that reappears later becomes a second master row, which UpdateDataSet then
                // reports as a duplicate within the import list.
                if (CheckBlank(dt) && DocumentNo.Length > 0)
                {
                    dt["DocKey"] = DocumentKey;
                }
                else if (!(dt["DocNo"].ToString() == DocumentNo &&
                    Convert.ToDateTime(dt["DocDate"]) == TempDocDate &&
                    Convert.ToDateTime(dt["TaxDate"]) == TempTaxDate &&
                    dt[JOURNALTYPETABLENAME].ToString() == TempJournalType &&
                    dt["Description"].ToString() == Description &&
                    dt["CurrencyCode"].ToString() == CurrencyCode &&
                    dt["Note"].ToString() == Note
                    ))
                {
                    // Example: rows A, A, B give DocKey 0 with detail keys 1 and 2 for the two A
                    // rows, then DocKey 3 with detail key 4 for B, since each new document and
                    // each detail line both advance j.
                    DocumentKey = j++;
                    dt["DocKey"] = DocumentKey;
                    DocumentNo = dt["DocNo"].ToString();
                    string DocumentNo2 = dt["DocNo2"].ToString();
                    TempDocDate = Convert.ToDateTime(dt["DocDate"]);
                    TempTaxDate = Convert.ToDateTime(dt["TaxDate"]);
                    TempJournalType = dt[JOURNALTYPETABLENAME].ToString();
                    Description = dt["Description"].ToString();
                    CurrencyCode = dt["CurrencyCode"].ToString();
                    Note = dt["Note"].ToString();
                    string InclusiveTax = dt["InclusiveTax"].ToString();

                    // insert into Master Table
                    this.InsertIntoMasterTable(dt);
                }
                else
                {
                    //set DocKey of myImportTable
                    dt["DocKey"] = DocumentKey;
                }

                //insert into Detail Table
                this.InsertIntoDetailTable(dt, j++);
            }
        }

        /// <summary>
        /// True when the row carries no header: no DocNo or DocNo2, no TaxDate, journal type,
        /// CurrencyCode or Note, and a DocDate that is null or falls on today's date, so a row
        /// whose only header value is today's date still counts as blank. Description is not tested
        /// here, unlike in the grouping test in SplitTable.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0)
                        if ((rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0) && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) && rCurrent["TaxDate"] == DBNull.Value && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0)
                        {
                            return true;
                        }
            return false;
        }

        /// <summary>
        /// Adds one master row per document. It skips a row that passes the same blank-header test
        /// as CheckBlank with InclusiveTax also empty. Otherwise it copies the values, stamps
        /// creation and modification with one time and the login user ID, fills the UDF columns and
        /// validates the row through UpdateDataSet before adding it, so the duplicate search there
        /// does not find the row itself.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0)
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0
                        && ((rCurrent["DocNo"].ToString().Length == 0 && rCurrent["DocNo2"].ToString().Length == 0) && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) && rCurrent["TaxDate"] == DBNull.Value && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 && rCurrent["CurrencyCode"].ToString().Length == 0 && rCurrent["Note"].ToString().Length == 0 && rCurrent["InclusiveTax"].ToString().Length == 0))
                        {
                            // means that there is no need to insert the row
                            return;
                        }

            DataRow dr = myMasterTable.NewRow();

            string[] ignoreList = new string[] { "DocKey", "DocNo", "DocNo2", "DocDate", "TaxDate", "Description", JOURNALTYPETABLENAME, "CurrencyCode", "CurrencyRate", "ToTaxCurrencyRate", "InclusiveTax", "Note", "Cancelled", "RowNo" };
            AssignCorrectDataTypeAndColumnLength(rCurrent, dr, myMasterTable, ignoreList);

            // A single DateTime.Now reading keeps LastModified and CreatedTimeStamp equal for the
            // new row.
            DateTime now = DateTime.Now;
            dr["LastModified"] = now;
            dr["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            dr["CreatedTimeStamp"] = now;
            dr["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

            //this to set UDF field for the document data
            SetUDFField(myJournalEntryUDFTable, rCurrent, dr);

            // No detail row is passed, so the detail-only checks in UpdateDataSet are skipped
            // here; the empty status text leaves the row successful until a check fails.
            UpdateDataSet(dr, null, "");

            myMasterTable.Rows.Add(dr);
        }

        /// <summary>
        /// Builds one detail row per import row unless every detail column is at its unset value:
        /// empty strings, a ToAccountRate of 1, and CR and DR of 0. The tax columns are not part of
        /// this test, so a row that holds only tax values is skipped. dtlkey comes from the counter
        /// shared in SplitTable.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0 && Convert.ToDecimal(rCurrent["ToAccountRate"]) == 1 && rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 && rCurrent[TAXTYPETABLENAME].ToString().Length == 0 && rCurrent["DetailDescription"].ToString().Length == 0 && rCurrent["FurtherDescription"].ToString().Length == 0 && rCurrent[SALESAGENTTABLENAME].ToString().Length == 0 && Convert.ToDecimal(rCurrent["CR"]) == 0 && Convert.ToDecimal(rCurrent["DR"]) == 0)
            {
                // means that there is no need to insert the row
                return;
            }

            DataRow dr = myDetailTable.NewRow();

            dr["Dtlkey"] = dtlkey;

            string[] ignoreList = new string[] { "DocKey", "AccNo", "ToAccountRate", "ProjNo", "DeptNo", TAXTYPETABLENAME, "DetailDescription", "FurtherDescription", "RefNo2", SALESAGENTTABLENAME, "CR", "DR", "TaxableCR", "TaxableDR", "SupplyPurchase", "TaxAdjustment", "TaxDR", "TaxCR", "TaxPermitNo", "TaxExportCountry", "TaxBRNo", "TaxRegisterNo", "TaxBName", "TaxRefNo", "TaxBillDate" };
            AssignCorrectDataTypeAndColumnLength(rCurrent, dr, myDetailTable, ignoreList);

            //this to set UDF field for the document data detail
            SetUDFField(myJournalEntryDTLUDFTable, rCurrent, dr, "UDF_DETAIL_");

            myDetailTable.Rows.Add(dr);
        }

        /// <summary>
        /// Validates one master row and, when given, one of its detail rows, passing Success by
        /// reference through each check so that any failing check leaves it false; UpdateStatus
        /// receives the final outcome. A non-empty statusDesc marks the row failed from the start
        /// and replaces any earlier StatusDesc text.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool Success = true;
            bool IsNewDocument = false;

            if (statusDesc.Length > 0)
                Success = false;

            //set the statusDesc only, without update the Document status
            rCurrent["StatusDesc"] = statusDesc;

            // A document is new when its DocNo is blank or not among the loaded existing
            // entries. Stricter required-field checks apply only to new documents.
            if (rCurrent["DocNo"].ToString().Trim().Length == 0 ||
                JournalEntryTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                IsNewDocument = true;

            // New documents must name DocNo and CurrencyCode here and, further down, DocDate and
            // journal type as well; existing documents skip these checks, and Save overwrites only
            // the header values the row supplies.
            if (IsNewDocument)
            {
                string[] fieldsMustHave = new string[] { "DocNo", "CurrencyCode" };

                CheckNewDocument(fieldsMustHave, rCurrent, ref Success, false, false, false, "JE");
            }

            // Lookup columns and currency rates are checked on every row, new or existing.
            string[] fieldsMustBeCorrect = new string[] { JOURNALTYPETABLENAME, "CurrencyCode", "CurrencyRate", "ToTaxCurrencyRate" };

            CheckMasterColumns(fieldsMustBeCorrect, rCurrent, ref Success, "JE", null);

            if (rDetail != null)
            {
                string[] DetailfieldsMustBeCorrect = new string[] { "AccNo", "ToAccountRate", "JEDocDate", "ProjNo", "DeptNo", TAXTYPETABLENAME, SALESAGENTTABLENAME };
                CheckDetailColumns(DetailfieldsMustBeCorrect, rCurrent, rDetail, ref Success);
            }

                        
            if (IsNewDocument)
            {

                string[] fieldsMustHave = new string[] { "DocNo", "DocDate", JOURNALTYPETABLENAME, "CurrencyCode" };
                CheckRequiredColumn(fieldsMustHave, rCurrent, ref Success);

                if (rDetail != null)
                {
                    string[] DetailfieldsMustHave = new string[] { "AccNo" };
                    CheckRequiredDetailColumn(DetailfieldsMustHave, rCurrent, rDetail, ref Success);
                }
            }

            string[] fieldNameToCheckStrLen = { "DOCNO", "DOCNO2", "JOURNALTYPE", "DESCRIPTION", "CURRENCYCODE", "INCLUSIVETAX" };
            // String length checks run for every row, new or existing; the column names are passed
            // in upper case.
            CheckMasterStringLength(fieldNameToCheckStrLen, rCurrent, ref Success);

            if (rDetail != null)
            {

                string[] DetailfieldNameToCheckStrLen = { "ACCNO", "DETAILDESCRIPTION", "PROJNO", "DEPTNO", "REFNO2", "TAXTYPE", "TAXPERMITNO", "TAXEXPORTCOUNTRY", "TAXBRNO", "TAXREGISTERNO", "TAXBNAME", "TAXREFNO" };
                CheckDetailStringLength(DetailfieldNameToCheckStrLen, rCurrent, rDetail, ref Success);
            }

            CheckUDFRequiredField(myJournalEntryUDFTable, rCurrent, ref Success);

            CheckUDFDetailRequiredField(myJournalEntryDTLUDFTable, rCurrent, rDetail, ref Success);
            // CheckDuplicateOption compares the row with the existing entries in
            // JournalEntryTable; the block below then looks for the same DocNo inside this import.
            CheckDuplicateOption(JournalEntryTable, rCurrent, ref Success);

            if (Success)
            {
                // Another master row with this DocNo but a different DocKey means the number
                // appears in two separate groups of the import; <<NEW>> rows are exempt because
                // Save gives each of them its own next number. Example: DocNo X on rows 1 and 3
                // with Y on row 2 yields DocKeys 0, 2 and 4, so when the row with key 4 is
                // validated it finds key 0 and is marked as an error.
                DataRow[] dupRows = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and DocKey <> " + rCurrent["DocKey"].ToString());

                rCurrent.BeginEdit();

                if (dupRows.Length > 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateDocNoInImportList) + Environment.NewLine;
                    Success = false;
                }

                rCurrent.EndEdit();
            }

            UpdateStatus(rCurrent, Success, IsNewDocument);
        }

        /// <summary>
        /// Writes the master rows through one JournalEntryCommand. Returns true when at least one
        /// document was saved, since Success is set only after a successful save and is never
        /// reset. A failure on one document stores the exception message in that row's StatusDesc,
        /// and the loop moves on to the next row.
        /// </summary>
        protected override bool Save()
        {
            bool Success = false;

            myImportTable.AcceptChanges();

            TelroNex.GL.JournalEntry.JournalEntryCommand cmd = TelroNex.GL.JournalEntry.JournalEntryCommand.Create(myDBSetting);

            TelroNex.GL.JournalEntry.JournalEntry comm = null;
            cmd.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity;
            foreach (DataRow r in myMasterTable.Rows)
            {
                try
                {
                    // If there is error row, no point in save again
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;
                    try
                    {
                        // DocNo decides between edit and add: a match among the loaded entries
                        // opens that document by its DocKey. Any exception while looking it up or
                        // opening it falls back to adding a new document.
                        DataRow[] docExists = JournalEntryTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(r["DocNo"].ToString().Trim()) + "'");
                        if (docExists.Length > 0) //existing document
                            comm = cmd.Edit(Convert.ToInt64(docExists[0]["DocKey"]));
                        else //new document
                            comm = null;
                    }
                    catch (Exception)
                    {
                        comm = null;
                    }

                    if (comm == null)
                    {
                        comm = cmd.AddNew();
                        // Net total calculation stays off while the header, details and UDFs are
                        // filled and is turned back on just before the save.
                        comm.DisableCalculateNetTotal();
                        // <<NEW>> in any letter case, once trimmed, takes the next JE number for
                        // the document date; the number is written back into the master row so the
                        // row shows the number given.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            string No = null;
                            No = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting).IncreaseNextNumber("JE", "", CYDETOR.Data.Convert.ToDateTime(r["DocDate"]));
                            r["DocNo"] = No;
                        }

                        comm.DocNo = r["DocNo"].ToString();
                        comm.DocNo2 = r["DocNo2"].ToString();
                        comm.DocDate = Convert.ToDateTime(r["DocDate"]);
                        comm.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);
                        comm.JournalType = r[JOURNALTYPETABLENAME].ToString();
                        comm.Description = r["Description"].ToString();
                        comm.CurrencyCode = r["CurrencyCode"].ToString();
                        comm.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                        comm.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                        comm.Note = r["Note"].ToString();
                        comm.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        // Detail rows are matched to this master row by the DocKey assigned in
                        // SplitTable.
                        DataRow[] dtls = myDetailTable.Select("DocKey = '"+r["DocKey"].ToString()+"'");

                        foreach (DataRow dr in dtls)
                        {
                            TelroNex.GL.JournalEntry.JournalEntryDetail dtl = comm.AddDetail();
                            dtl.AccNo = dr["AccNo"].ToString();
                            dtl.ToAccountRate = Convert.ToDecimal(dr["ToAccountRate"]);

                            // Blank optional text columns become DBNull rather than empty strings;
                            // below, a blank sales agent becomes null and a blank SupplyPurchase
                            // defaults to S.
                            if (dr["DeptNo"].ToString().Trim().Length == 0)
                                dtl.DeptNo = DBNull.Value;
                            else
                                dtl.DeptNo = dr["DeptNo"].ToString();

                            if (dr["ProjNo"].ToString().Trim().Length == 0)
                                dtl.ProjNo = DBNull.Value;
                            else
                                dtl.ProjNo = dr["ProjNo"].ToString();

                            dtl.Description = dr["DetailDescription"].ToString();
                            dtl.FurtherDescription = dr["FurtherDescription"].ToString();
                            dtl.RefNo2 = dr["RefNo2"].ToString();

                            if (dr[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                dtl.Row[SALESAGENTTABLENAME] = null;
                            else
                                dtl.Row[SALESAGENTTABLENAME] = dr[SALESAGENTTABLENAME].ToString();

                            if (dr["SupplyPurchase"].ToString().Trim().Length == 0)
                                dtl.Row["SupplyPurchase"] = "S";
                            else
                                dtl.Row["SupplyPurchase"] = dr["SupplyPurchase"].ToString();

                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0)
                                dtl.TaxPermitNo = DBNull.Value;
                            else
                                dtl.TaxPermitNo = dr["TaxPermitNo"].ToString();

                            if (dr["TaxExportCountry"].ToString().Trim().Length == 0)
                                dtl.TaxExportCountry = DBNull.Value;
                            else
                                dtl.TaxExportCountry = dr["TaxExportCountry"].ToString();

                            if (dr["TaxBRNo"].ToString().Trim().Length == 0)
                                dtl.TaxBRNo = DBNull.Value;
                            else
                                dtl.TaxBRNo = dr["TaxBRNo"].ToString();

                            if (dr["TaxRegisterNo"].ToString().Trim().Length == 0)
                                dtl.TaxRegisterNo = DBNull.Value;
                            else
                                dtl.TaxRegisterNo = dr["TaxRegisterNo"].ToString();

                            if (dr["TaxBName"].ToString().Trim().Length == 0)
                                dtl.TaxBName = DBNull.Value;
                            else
                                dtl.TaxBName = dr["TaxBName"].ToString();

                            if (dr["TaxRefNo"].ToString().Trim().Length == 0)
                                dtl.TaxRefNo = DBNull.Value;
                            else
                                dtl.TaxRefNo = dr["TaxRefNo"].ToString();

                            dtl.TaxBillDate = CYDETOR.Data.Convert.ToDBDateTime(dr["TaxBillDate"]);

                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                dtl.TaxType = DBNull.Value;
                            else
                                dtl.TaxType = dr[TAXTYPETABLENAME].ToString();

                            // CR and DR are assigned only when positive, so a zero or negative
                            // amount leaves that side unassigned.
                            if (dr["CR"].ToString().Trim().Length > 0 && Convert.ToDBDecimal(dr["CR"]) > 0)
                                dtl.CR = Convert.ToDBDecimal(dr["CR"]);

                            if (dr["DR"].ToString().Trim().Length > 0 && Convert.ToDBDecimal(dr["DR"]) > 0)
                                dtl.DR = Convert.ToDBDecimal(dr["DR"]);

                            
                            // Taxable amounts and tax amounts are copied only when
                            // IsTaxableCRExist or IsTaxableDRExist is set.
                            if (IsTaxableCRExist)
                            {
                                dtl.TaxableCR = Convert.ToDBDecimal(dr["TaxableCR"]);
                                dtl.TaxCR = Convert.ToDBDecimal(dr["TaxCR"]);
                            }

                            if (IsTaxableDRExist)
                            {
                                dtl.TaxableDR = Convert.ToDBDecimal(dr["TaxableDR"]);
                                dtl.TaxDR = Convert.ToDBDecimal(dr["TaxDR"]);
                            }

                            if (!dr.IsNull("TaxAdjustment"))
                                dtl.TaxAdjustment = Convert.ToDBDecimal(dr["TaxAdjustment"]);

                            //UDF for Detail
                            for (int j = 0; j < myJournalEntryDTLUDFTable.Count; j++)
                            {
                                if (dr["UDF_" + myJournalEntryDTLUDFTable[j].Name] != DBNull.Value)
                                    dtl.UDF[myJournalEntryDTLUDFTable[j].Name] = dr["UDF_" + myJournalEntryDTLUDFTable[j].Name];
                            }
                        }

                        //UDF for master
                        for (int j = 0; j < myJournalEntryUDFTable.Count; j++)
                        {
                            if (r["UDF_" + myJournalEntryUDFTable[j].Name] != DBNull.Value)
                                comm.UDF[myJournalEntryUDFTable[j].Name] = r["UDF_" + myJournalEntryUDFTable[j].Name];
                        }

                        comm.EnableCalculateNetTotal();
                    }
                    else
                    {
                        // For an existing document only the header values the row supplies replace
                        // the stored ones: blank text, null dates and zero currency rates keep
                        // what is stored, while InclusiveTax is always overwritten. Example: a
                        // CurrencyRate of 0 keeps the stored rate, while 3.5 replaces it.
                        comm.DisableCalculateNetTotal();
                        //update existing document
                        //document key fixed, no need to update
                        if (r["DocNo2"] != DBNull.Value && r["DocNo2"].ToString().Trim() != "")
                            comm.DocNo2 = r["DocNo2"].ToString();
                        if (r["DocDate"] != DBNull.Value)
                            comm.DocDate = Convert.ToDateTime(r["DocDate"]);
                        if (r["TaxDate"] != DBNull.Value)
                            comm.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(r["TaxDate"]);

                        if (r[JOURNALTYPETABLENAME] != DBNull.Value && r[JOURNALTYPETABLENAME].ToString().Trim() != "")
                            comm.JournalType = r[JOURNALTYPETABLENAME].ToString();

                        if (r["Description"] != DBNull.Value && r["Description"].ToString().Trim() != "")
                            comm.Description = r["Description"].ToString();

                        if (r["CurrencyCode"] != DBNull.Value && r["CurrencyCode"].ToString().Trim() != "")
                            comm.CurrencyCode = r["CurrencyCode"].ToString();

                        if (Convert.ToDecimal(r["CurrencyRate"]) != decimal.Zero && r["CurrencyRate"] != DBNull.Value && r["CurrencyRate"].ToString().Trim() != "")
                            comm.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);

                        if (Convert.ToDecimal(r["ToTaxCurrencyRate"]) != decimal.Zero && r["ToTaxCurrencyRate"] != DBNull.Value && r["ToTaxCurrencyRate"].ToString().Trim() != "")
                            comm.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        if (r["Note"] != DBNull.Value && r["Note"].ToString().Trim() != "")
                            comm.Note = r["Note"].ToString();

                        comm.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(r["InclusiveTax"]);

                        // All stored detail lines are dropped and rebuilt from the import rows
                        // with this DocKey, so an update must list every line the document should
                        // keep.
                        comm.ClearDetails();

                        DataRow[] dtls = myDetailTable.Select("DocKey = '" + r["DocKey"].ToString() + "'");
                        foreach (DataRow dr in dtls)
                        {
                            TelroNex.GL.JournalEntry.JournalEntryDetail dtl = comm.AddDetail();
                            dtl.AccNo = dr["AccNo"].ToString();
                            dtl.ToAccountRate = Convert.ToDecimal(dr["ToAccountRate"]);

                            if (dr["DeptNo"].ToString().Trim().Length == 0)
                                dtl.DeptNo = DBNull.Value;
                            else
                                dtl.DeptNo = dr["DeptNo"].ToString();

                            if (dr["ProjNo"].ToString().Trim().Length == 0)
                                dtl.ProjNo = DBNull.Value;
                            else
                                dtl.ProjNo = dr["ProjNo"].ToString();

                            dtl.Description = dr["DetailDescription"].ToString();
                            dtl.FurtherDescription = dr["FurtherDescription"].ToString();
                            dtl.RefNo2 = dr["RefNo2"].ToString();

                            if (dr[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                                dtl.Row[SALESAGENTTABLENAME] = null;
                            else
                                dtl.Row[SALESAGENTTABLENAME] = dr[SALESAGENTTABLENAME].ToString();

                            if (dr["SupplyPurchase"].ToString().Trim().Length == 0)
                                dtl.Row["SupplyPurchase"] = "S";
                            else
                                dtl.Row["SupplyPurchase"] = dr["SupplyPurchase"].ToString();

                            if (dr["TaxPermitNo"].ToString().Trim().Length == 0)
                                dtl.TaxPermitNo = DBNull.Value;
                            else
                                dtl.TaxPermitNo = dr["TaxPermitNo"].ToString();

                            if (dr["TaxExportCountry"].ToString().Trim().Length == 0)
                                dtl.TaxExportCountry = DBNull.Value;
                            else
                                dtl.TaxExportCountry = dr["TaxExportCountry"].ToString();

                            if (dr["TaxBRNo"].ToString().Trim().Length == 0)
                                dtl.TaxBRNo = DBNull.Value;
                            else
                                dtl.TaxBRNo = dr["TaxBRNo"].ToString();

                            if (dr["TaxRegisterNo"].ToString().Trim().Length == 0)
                                dtl.TaxRegisterNo = DBNull.Value;
                            else
                                dtl.TaxRegisterNo = dr["TaxRegisterNo"].ToString();

                            if (dr["TaxBName"].ToString().Trim().Length == 0)
                                dtl.TaxBName = DBNull.Value;
                            else
                                dtl.TaxBName = dr["TaxBName"].ToString();

                            if (dr["TaxRefNo"].ToString().Trim().Length == 0)
                                dtl.TaxRefNo = DBNull.Value;
                            else
                                dtl.TaxRefNo = dr["TaxRefNo"].ToString();


                            dtl.TaxBillDate = CYDETOR.Data.Convert.ToDBDateTime(dr["TaxBillDate"]);

                            if (dr[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                dtl.TaxType = DBNull.Value;
                            else
                                dtl.TaxType = dr[TAXTYPETABLENAME].ToString();

                            if (dr["CR"].ToString().Trim().Length > 0 && Convert.ToDBDecimal(dr["CR"]) > 0)
                                dtl.CR = Convert.ToDBDecimal(dr["CR"]);

                            if (dr["DR"].ToString().Trim().Length > 0 && Convert.ToDBDecimal(dr["DR"]) > 0)
                                dtl.DR = Convert.ToDBDecimal(dr["DR"]);


                            if (IsTaxableCRExist)
                            {
                                dtl.TaxableCR = Convert.ToDBDecimal(dr["TaxableCR"]);
                                dtl.TaxCR = Convert.ToDBDecimal(dr["TaxCR"]);
                            }

                            if (IsTaxableDRExist)
                            {
                                dtl.TaxableDR = Convert.ToDBDecimal(dr["TaxableDR"]);
                                dtl.TaxDR = Convert.ToDBDecimal(dr["TaxDR"]);
                            }

                            if (!dr.IsNull("TaxAdjustment"))
                                dtl.TaxAdjustment = Convert.ToDecimal(dr["TaxAdjustment"]);

                            //UDF for Detail
                            for (int j = 0; j < myJournalEntryDTLUDFTable.Count; j++)
                            {
                                if (dr["UDF_" + myJournalEntryDTLUDFTable[j].Name] != DBNull.Value)
                                    dtl.UDF[myJournalEntryDTLUDFTable[j].Name] = dr["UDF_" + myJournalEntryDTLUDFTable[j].Name];
                            }
                        }

                        //UDF for master
                        for (int j = 0; j < myJournalEntryUDFTable.Count; j++)
                        {
                            if (r["UDF_" + myJournalEntryUDFTable[j].Name] != DBNull.Value)
                                comm.UDF[myJournalEntryUDFTable[j].Name] = r["UDF_" + myJournalEntryUDFTable[j].Name];
                        }
                        comm.EnableCalculateNetTotal();
                    }

                    // Saves under the login user ID; an exception here skips the IsImported mark
                    // below and is caught by the handlers that follow.
                    comm.Save(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                    Success = true;

                    // IsImported marks the master row as saved; ClearRowThatImported is called
                    // once after the loop with both tables.
                    r["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException err)
                {
                    r["StatusDesc"] = err.Message;
                }
                catch (Exception err)
                {
                    r["StatusDesc"] = err.Message;
                }
            }
            ClearRowThatImported(myMasterTable, myDetailTable);
            return Success;
        }

        /// <summary>
        /// Returns null in this class; CreateInternalTable passes the result to SetFieldsLength for
        /// each string column.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Virtual and empty in this class; receives the joined DocNo list from
        /// LoadJournalEntryRelatedTables.
        /// </summary>
        protected virtual void LoadJournalEntryTable(String docNo)
        {

        }

        /// <summary>
        /// Virtual and empty in this class; called right after LoadJournalEntryTable.
        /// </summary>
        protected virtual void LoadFKTable()
        {

        }
    }

}
