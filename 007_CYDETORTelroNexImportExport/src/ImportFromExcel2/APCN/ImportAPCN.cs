/*
 * Imports AP credit notes from a flat spreadsheet table in which each row carries header,
 * detail-line and knock-off columns side by side. Create builds the server-specific importer,
 * registers the UDF columns and builds the flat import table. Process loads existing credit notes
 * and knock-off targets for the document numbers it finds. SplitTable then groups consecutive rows
 * into master, detail and knock-off tables linked by DocKey, validating each master through
 * UpdateDataSet. Save creates or updates each credit note through APCNDataAccess and records any
 * failure on its master row. SplitTable copies its schemas from the database tables, so those
 * tables must be loaded before it runs, and all steps share the DocKey values and the three split
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using DataConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.UDF;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN
{
    /// <summary>
    /// Holds the column layout and the split, validation and save logic for credit notes, while
    /// database reads go through the virtual loaders at the end; instances come only from Create,
    /// which picks a subclass by server type.
    /// </summary>
    public class ImportAPCN : ImportMasterDetail
    {
        #region Table Relation Naming Convention
        /// <summary>
        /// Names used to index the database and foreign-key data sets; a name that is missing from
        /// those sets makes the matching property below return null.
        /// </summary>
        protected const string APCREDITNOTETABLENAME = "APCN";
        protected const string APCREDITNOTEDETAILTABLENAME = "APCNDetail";
        protected const string APPAYMENTKNOCKOFFTABLENAME = "APPaymentKnockOff";
        protected const string APCNKNOCKOFFTABLENAME = "APCNKnockOff";
        protected const string JOURNALTYPEAPCNTABLENAME = "JournalTypeAPCN";
        protected const string APINVOICETABLENAME = "APInvoice";
        protected const string APDEBITNOTETABLENAME = "APDebitNote";
        #endregion

        #region DataSet
        /// <summary>
        /// Existing credit notes, their details and knock-offs read back from the database;
        /// APCNTable and the other database properties index into it by name, so it must hold those
        /// tables before they are read.
        /// </summary>
        protected DataSet myDBAPCNDataSet;
        #endregion

        #region UDF
        /// <summary>
        /// Field definitions for master-level and detail-level user-defined fields; both are read
        /// by CreateInternalTable to add UDF columns and by Save to copy UDF values into the
        /// entities.
        /// </summary>
        private UDFTable myAPCNUDFTable;
        private UDFTable myAPCNDTLUDFTable;
        #endregion

        #region Import Table
        /// <summary>
        /// These expose the base-class tables that SplitTable builds, so they reflect whatever the
        /// last split produced.
        /// </summary>
        public DataTable ImportAPCNMasterTable
        {
            get { return myMasterTable; }
        }
        public DataTable ImportAPCNDetailTable
        {
            get { return myDetailTable; }
        }
        public DataTable ImportAPPaymentKnockOffTable
        {
            get { return myKnockOffTable; }
        }

        #endregion

        #region Database Table
        public DataTable APCNTable
        {
            get { return myDBAPCNDataSet.Tables[APCREDITNOTETABLENAME]; }
        }
        public DataTable APCNDetailTable
        {
            get { return myDBAPCNDataSet.Tables[APCREDITNOTEDETAILTABLENAME]; }
        }
        /// <summary>
        /// Reads the table named by APCNKNOCKOFFTABLENAME from the database set.
        /// </summary>
        public DataTable APPaymentKnockOffTable
        {
            get { return myDBAPCNDataSet.Tables[APCNKNOCKOFFTABLENAME]; }
        }
        #endregion 
         
        #region FK DataTable
        /// <summary>
        /// Foreign-key tables: APInvoiceTable and APDebitNoteTable hold the targets of "PB" and
        /// "PD" knock-offs, matching the lists built in LoadAPCNRelatedTables and the arguments
        /// passed in UpdateDataSetOnKnockOff.
        /// </summary>
        public DataTable JournalTypeAPCNTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEAPCNTABLENAME]; }
        }
        public DataTable APInvoiceTable
        {
            get { return myFKDataSet.Tables[APINVOICETABLENAME]; }
        }
        public DataTable APDebitNoteTable
        {
            get { return myFKDataSet.Tables[APDEBITNOTETABLENAME]; }
        }
        #endregion

        /// <summary>
        /// Only the SQL server type builds an importer; any other type is handed to
        /// ThrowServerTypeNotSupportedException. The UDF tables are set before CreateInternalTable
        /// because that method reads them to add the UDF columns, and "DOCNO" is the only field the
        /// spreadsheet must provide.
        /// </summary>
        public static ImportAPCN Create(DBSetting dbSetting)
        {
            ImportAPCN result = null;
        
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ImportAPCNSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            result.myFieldMustHave = new string[] { "DOCNO" };
            result.myAPCNUDFTable = new UDFTable(APCREDITNOTETABLENAME, dbSetting);
            result.myAPCNDTLUDFTable = new UDFTable("APCNDTL", dbSetting);
            result.CreateInternalTable();
            result.InitializeData();
            return result;
        }
        /// <summary>
        /// Lists every column a flat import row can hold, in the order the import table will use;
        /// ToAccountRate defaults to 1, Cancelled, IsJournal and InclusiveTax default to false, and
        /// every other field defaults to null.
        /// </summary>
        internal ImportAPCN()
        {
            ColumnField[] fields = new ColumnField[] 
            {
                new StringField("DocNo", true, null, ""),
                new DateTimeField("DocDate", true, null, ""),
                new DateTimeField("TaxDate", true, null, ""),                
                new StringField("CreditorCode", true, null, ""),
                new StringField("SupplierCNNo", true, null, ""),
                new StringField("Description", true, null, ""),
                new StringField(JOURNALTYPETABLENAME, true, null, ""),
                new StringField("CurrencyCode", true, null, ""),
                new DecimalField("CurrencyRate", true, null, ""),
                new DecimalField("ToTaxCurrencyRate", true, null, ""),
                new StringField("Note", true, null, ""),
                new Int64Field("DocKey", true, null, ""),                
                new BoolField("Cancelled", true, false, ""),
                new BoolField("IsJournal", true, false, ""),
                new StringField(CNTYPETABLENAME, true, null, ""),
                new StringField("Ref", true, null, ""),
                new StringField("RefNo2", true, null, ""),
                new BoolField("InclusiveTax", true, false, ""),
                new StringField("SupplierInvoiceNo", true, null, ""),
                new StringField("Reason", true, null, ""),
                // Detail
                new StringField("AccNo", true, null, ""),
                new DecimalField("ToAccountRate", true, 1,""),
                new StringField("DetailDescription", true, null, ""),
                new StringField("ProjNo", true, null, ""),
                new StringField("DeptNo", true, null, ""),
                new StringField(TAXTYPETABLENAME, true, null, ""),
                new StringField("TaxPermitNo", true, null, ""),
                new DecimalField("TaxableAmt", true, null, ""),
                new DecimalField("Tax", true, null, ""),
                new DecimalField("TaxAdjustment", true, null, ""),
                new DecimalField("Amount", true, null, ""),

                //Knock Off
                new StringField("KnockOffDocType", true, null, ""),
                new StringField("KnockOffDocNo", true, null, ""),
                new DecimalField("KnockOffAmt", true, null, ""),
                
                // For Matching Only
                new Int32Field("RowNo", true, null, "")
            };
            myFields.AddRange(fields);
        }
        
        /// <summary>
        /// Registers the UDF fields with the prefixes "UDF_" and "UDF_DETAIL_" before building
        /// myImportTable, so they are present when the columns are created from myFields. String
        /// columns also take their lengths from the schema set that LoadTableScheme returns, which
        /// is null unless a subclass overrides it.
        /// </summary>
        private void CreateInternalTable()
        {
            AddUDFFields(myAPCNUDFTable, "UDF_");
            AddUDFFields(myAPCNDTLUDFTable, "UDF_DETAIL_");

            DataSet dset = LoadTableScheme();

            myImportTable = new DataTable();
            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                if (field.Type == typeof(string))
                {
                    SetFieldsLength(dset, field);
                }
            }
        }
        
        /// <summary>
        /// Loads the related database rows first, because InsertIntoDataSet and the later split and
        /// checks read them; reports true whenever the import table has any rows and false for an
        /// empty import.
        /// </summary>
        protected override bool Process()
        {
            LoadAPCNRelatedTables();
            InsertIntoDataSet(APInvoiceTable, APDebitNoteTable, APCREDITNOTETABLENAME);
            if (myImportTable.Rows.Count > 0)
                return true;
            return false;

        }

        /// <summary>
        /// Collects the trimmed credit note numbers and splits knock-off document numbers by type.
        /// Only the exact strings "PB" and "PD" are recognised (case-sensitive and untrimmed), so a
        /// row with any other type adds nothing to either knock-off list. Numbers are not
        /// deduplicated, and each list is joined by ToList2String into the single string the
        /// loaders take.
        /// </summary>
        private void LoadAPCNRelatedTables()
        {
            List<string> docNoList = new List<string>();
            List<string> pbDocNoList = new List<string>();
            List<string> pdDocNoList = new List<string>();
            foreach (DataRow row in myImportTable.Rows)
            {
                docNoList.Add(row["DocNo"].ToString().Trim());
                if (row["KnockOffDocType"].ToString().Equals("PB"))
                    pbDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
                else if (row["KnockOffDocType"].ToString().Equals("PD"))
                    pdDocNoList.Add(row["KnockOffDocNo"].ToString().Trim());
            }
            LoadAPCNTable(StringHelper.ToList2String(docNoList.ToArray()));
            LoadFKTable(StringHelper.ToList2String(pbDocNoList.ToArray()), StringHelper.ToList2String(pdDocNoList.ToArray()));
        }
        
        #region Split AP Credit Note code
        /// <summary>
        /// Master and detail tables take the schema of the loaded database tables, and the master
        /// also gets the info columns used for status reporting.
        /// </summary>
        protected override void SplitTable()
        {
            myMasterTable = APCNTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);
            AddInfoColumnToMasterTable();
            myDetailTable = APCNDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            CreateKnockOffTable();
            // Header values of the current document; a row opens a new document when any compared
            // header value differs from these. DocDate and TaxDate start at DateTime.Now, so the
            // first row almost always opens a document.
            long dockey = 0;
            String docNo = "";
            DateTime docDate = DateTime.Now;
            DateTime taxDate = DateTime.Now;
            String CreditorCode = "";
            String SupplierCNNo = "";
            String Description = "";
            String CurrencyCode = "";
            decimal CurrencyRate = 0;
            String JournalType = "";
            String CNType = "";
            String bJournal = "";
            decimal ToTaxCurrencyRate = 0;
            string Note = "";
            string InclusiveTax = "";
            string SupplierInvoiceNo = "";
            string Reason = "";

            // One counter supplies document keys, detail keys and knock-off keys, so all are
            // unique within a split. Example: row 1 opens a document and gets DocKey 0, detail key
            // 1 and knock-off key 2; row 2 with the same header gets DocKey 0 with keys 3 and 4;
            // row 3 with a new header gets DocKey 5.
            int iDtlKey = 0;
            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // A row whose header columns are blank continues the current document, but only
                // once one has been opened; a blank first row goes through the header comparison
                // instead.
                if (CheckBlank(rCurrent) && docNo.Length > 0)
                {
                    rCurrent["DocKey"] = dockey;
                }
                else if (rCurrent["DocNo"].ToString() != docNo ||
                    DataConvert.ToDateTime(rCurrent["DocDate"]) != docDate ||
                    DataConvert.ToDateTime(rCurrent["TaxDate"]) != taxDate ||
                    rCurrent["CreditorCode"].ToString() != CreditorCode ||
                    rCurrent["Description"].ToString() != Description ||
                    rCurrent["CurrencyCode"].ToString() != CurrencyCode ||
                    DataConvert.ToDecimal(rCurrent["CurrencyRate"]) != CurrencyRate ||
                    rCurrent[JOURNALTYPETABLENAME].ToString() != JournalType ||
                    rCurrent[CNTYPETABLENAME].ToString() != CNType ||
                    rCurrent["IsJournal"].ToString() != bJournal ||
                    rCurrent["Note"].ToString() != Note ||
                    rCurrent["SupplierCNNo"].ToString() != SupplierCNNo ||
                    rCurrent["InclusiveTax"].ToString() != InclusiveTax ||
                    rCurrent["SupplierInvoiceNo"].ToString() != SupplierInvoiceNo ||
                    rCurrent["Reason"].ToString() != Reason ||
                    DataConvert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != ToTaxCurrencyRate
                    )
                {
                    // The header comparison above leaves out Ref, RefNo2 and Cancelled, so rows
                    // that differ only there stay in one document and the master keeps the values
                    // of its first row.
                    dockey = iDtlKey++;
                    rCurrent["DocKey"] = dockey;
                    docNo = rCurrent["DocNo"].ToString();
                    docDate = DataConvert.ToDateTime(rCurrent["DocDate"]);
                    taxDate = DataConvert.ToDateTime(rCurrent["TaxDate"]);
                    CreditorCode = rCurrent["CreditorCode"].ToString();
                    SupplierCNNo = rCurrent["SupplierCNNo"].ToString();
                    Description = rCurrent["Description"].ToString();
                    CurrencyCode = rCurrent["CurrencyCode"].ToString();
                    CurrencyRate = DataConvert.ToDecimal(rCurrent["CurrencyRate"]);
                    ToTaxCurrencyRate = DataConvert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                    JournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                    CNType = rCurrent[CNTYPETABLENAME].ToString();
                    bJournal = rCurrent["IsJournal"].ToString();
                    Note = rCurrent["Note"].ToString();
                    InclusiveTax = rCurrent["InclusiveTax"].ToString();
                    SupplierInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();
                    Reason = rCurrent["Reason"].ToString();
                    // Even when InsertIntoMasterTable skips a blank header, this row keeps the new
                    // DocKey and its detail and knock-off are still inserted below.
                    InsertIntoMasterTable(rCurrent);
                }
                else
                {
                    rCurrent["DocKey"] = dockey;
                }
                // Detail and knock-off each consume a counter value whether or not their insert
                // keeps the row.
                InsertIntoDetailTable(rCurrent, iDtlKey++);
                InsertIntoKnockOffTable(rCurrent, iDtlKey++);
            }
        }

        /// <summary>
        /// True when the header columns read as blank: no DocNo, DocDate missing or equal to today,
        /// TaxDate missing, the listed codes and text empty and CurrencyRate zero. Ref, RefNo2,
        /// IsJournal, InclusiveTax, SupplierInvoiceNo and Reason are not checked, so a row filling
        /// only those still counts as blank.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            // If all blank, don't insert in to mastertable
            // Dont store if all data empty
            if (rCurrent["DocNo"].ToString().Length == 0)
                if (rCurrent["DocDate"] == DBNull.Value || DataConvert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value &&
                            rCurrent["CreditorCode"].ToString().Length == 0 &&
                            rCurrent["SupplierCNNo"].ToString().Length == 0 &&
                            rCurrent["Description"].ToString().Length == 0 &&
                            rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                            rCurrent[CNTYPETABLENAME].ToString().Length == 0 &&
                            rCurrent["CurrencyCode"].ToString().Length == 0 &&
                            DataConvert.ToDecimal(rCurrent["CurrencyRate"]) == 0 &&
                            rCurrent["Note"].ToString().Length == 0)
                        return true;
            return false;

        }
        /// <summary>
        /// Skips a blank header by a different test from CheckBlank: it also needs IsJournal to
        /// read "F" and Ref, RefNo2, InclusiveTax, SupplierInvoiceNo and Reason to be empty, but
        /// does not look at CurrencyRate.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {
            // Dont store if all data empty
            if (rCurrent["DocNo"].ToString().Length == 0)
                if (rCurrent["DocDate"] == DBNull.Value || DataConvert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                    if (rCurrent["TaxDate"] == DBNull.Value &&
                                rCurrent["CreditorCode"].ToString().Length == 0 &&
                                rCurrent["SupplierCNNo"].ToString().Length == 0 &&
                                rCurrent["Description"].ToString().Length == 0 &&
                                rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0 &&
                                rCurrent["CurrencyCode"].ToString().Length == 0 &&
                                rCurrent[CNTYPETABLENAME].ToString().Length == 0 &&
                                rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F" &&
                                rCurrent["Ref"].ToString().Length == 0 &&
                                rCurrent["RefNo2"].ToString().Length == 0 &&
                                rCurrent["Note"].ToString().Length == 0 &&
                                rCurrent["InclusiveTax"].ToString().Length == 0 &&
                                rCurrent["SupplierInvoiceNo"].ToString().Length == 0 &&
                                rCurrent["Reason"].ToString().Length == 0)
                        return;
            DataRow row = myMasterTable.NewRow();

            // Columns copied from the import row into the new master row;
            // AssignCorrectDataTypeAndColumnLength fits each value to the master table's columns.
            string[] ArrayList = new string[] {"DocKey" , "DocNo", "DocDate", "TaxDate", "CreditorCode" ,"SupplierCNNo", "SupplierInvoiceNo"  
                                              , "Description", JOURNALTYPETABLENAME, "CurrencyCode" , CNTYPETABLENAME, "IsJournal", "Ref", "RefNo2", "Reason", 
                                               "InclusiveTax", "Note", "Cancelled", "CurrencyRate", "ToTaxCurrencyRate", "RowNo"};

            AssignCorrectDataTypeAndColumnLength(rCurrent, row, myMasterTable, ArrayList);

            // One timestamp and the login user fill both the created and last-modified stamps, so
            // a freshly imported row shows the same time in both.
            DateTime currentTimestamp = DateTime.Now;
            row["LastModified"] = currentTimestamp;
            row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["CreatedTimeStamp"] = currentTimestamp;
            row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            SetUDFField(myAPCNUDFTable, rCurrent, row);
            // Validates the master with no detail row and an empty status before adding it to
            // myMasterTable, so the duplicate lookup in UpdateDataSet sees only masters added
            // earlier.
            UpdateDataSet(row, null, "");
            myMasterTable.Rows.Add(row);

        }
         
        /// <summary>
        /// Skips a row whose detail columns are all empty or zero; the caller has already consumed
        /// the detail key either way. DocKey comes from the import row, which SplitTable has set
        /// before this call.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            // Dont store if all data empty
            if (rCurrent["AccNo"].ToString().Length == 0 &&
                    rCurrent["DetailDescription"].ToString().Length == 0 &&
                    rCurrent["ProjNo"].ToString().Length == 0 &&
                    rCurrent["DeptNo"].ToString().Length == 0 &&
                    rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                    rCurrent["TaxPermitNo"].ToString().Length == 0 &&
                    DataConvert.ToDecimal(rCurrent["TaxableAmt"]) == 0 &&
                    DataConvert.ToDecimal(rCurrent["TaxAdjustment"]) == 0 &&
                    DataConvert.ToDecimal(rCurrent["Tax"]) == 0 &&
                    DataConvert.ToDecimal(rCurrent["Amount"]) == 0)
                return;

            DataRow row = myDetailTable.NewRow();

            // The key passed by SplitTable from its shared counter.
            row["Dtlkey"] = dtlkey;

            string[] ArrayList = new string[] {"DocKey", "AccNo", "ToAccountRate", "DetailDescription", "ProjNo", "DeptNo", TAXTYPETABLENAME, "TaxPermitNo", "TaxableAmt", "Tax",
                                               "TaxAdjustment", "Amount" };

            AssignCorrectDataTypeAndColumnLength(rCurrent, row, myDetailTable, ArrayList);
            // Detail UDF values are read under the "UDF_DETAIL_" prefix that CreateInternalTable
            // used for the detail UDF columns.
            SetUDFField(myAPCNDTLUDFTable, rCurrent, row, "UDF_DETAIL_");
            myDetailTable.Rows.Add(row);

        }
        #endregion
        
        /// <summary>
        /// Supplies this importer's knock-off targets: invoices for "PB" and debit notes for "PD".
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rowDetail, DataRow row)
        {
            return UpdateDataSetOnKnockOff(rowDetail, row, APInvoiceTable, APDebitNoteTable, "PB", "PD", true);
        }
        /// <summary>
        /// A non-empty statusDesc marks the row as incorrect from the start; each check below
        /// receives isCorrect by reference, and UpdateStatus records the final outcome.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail, string statusDesc)
        {
            bool isCorrect = true;
            bool bNewDocument = false;
            if (statusDesc.Length > 0)
                isCorrect = false;

            rCurrent["StatusDesc"] = statusDesc;

            // Find relevant DataRow according to ColumnKeyFields(not necessarily in DocKey or PrimaryKey).

            if (rCurrent["DocNo"].ToString().Trim().Trim().Length != 0)
            {
                // An existing credit note matches either on the same SupplierCNNo and CreditorCode
                // pair or on DocNo, with values escaped by ToSingleQuoteString for the filter. A
                // blank DocNo is never new; "<<NEW>>" with an unmatched pair is new, while a row
                // whose pair already exists counts as existing whatever its DocNo.
                if (APCNTable.Select(
                        "(SupplierCNNo ='" + StringHelper.ToSingleQuoteString(rCurrent["SupplierCNNo"].ToString().Trim()) + "'" +
                        " AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) + "')" +
                        " OR " +
                        "DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'").Length == 0)
                {
                    bNewDocument = true;
                }
            }

            if (bNewDocument)
            {
                String[] array = new String[] { "CreditorCode", "DocNo", "CurrencyCode", JOURNALTYPETABLENAME };
                // These four columns are checked only when the document is new.
                CheckNewDocument(array, rCurrent, ref isCorrect, false, false, false, APCREDITNOTETABLENAME);
            }

            // Compare value in MasterTable with Reference Table            
            String[] stringArray = new String[] { "CreditorCode", "CurrencyRate", "ToTaxCurrencyRate", JOURNALTYPETABLENAME, CNTYPETABLENAME };
            // Master codes and rates are checked against the reference tables, with
            // JournalTypeAPCNTable as the journal type source.
            CheckMasterColumns(stringArray, rCurrent, ref isCorrect, APCREDITNOTETABLENAME, JournalTypeAPCNTable);

            // Compare value in DetailTable with Reference Table
            if (rDetail != null)
            {
                string[] detailArray = new string[] { "AccNo", "ToAccountRate", "DocDate", "ProjNo", "DeptNo", TAXTYPETABLENAME };
                CheckDetailColumns(detailArray, rCurrent, rDetail, ref isCorrect);
            }
            
            // Check master required field black
            if (bNewDocument)
            {
                String[] masterArray = new String[] { "DocNo", "DocDate", "CreditorCode", "SupplierCNNo", JOURNALTYPETABLENAME };
                CheckRequiredColumn(masterArray, rCurrent, ref isCorrect);
                if (rDetail != null)
                {
                    string[] detailArray;
                    // AccNo is required only for documents dated on or after
                    // myActualDataStartDate; earlier documents need just Amount.
                    if (DataConvert.ToDateTime(rCurrent["DocDate"]) >= myActualDataStartDate)
                        detailArray = new string[] { "AccNo", "Amount" };
                    else
                        detailArray = new string[] { "Amount" };
                    CheckRequiredDetailColumn(detailArray, rCurrent, rDetail, ref isCorrect);
                }
            }

            // Check StringLength
            String[] masterStringArray = new String[] { "DOCNO", "CREDITORCODE", "SUPPLIERCNNO", "SUPPLIERINVOICENO", "DESCRIPTION", "JOURNALTYPE"
                                               ,"CURRENCYCODE", "ISJOURNAL", "CNTYPE", "REF", "REFNO2", "REASON", "INCLUSIVETAX" };
            // Upper-case names identify the columns for the length checks, in the same style as
            // myFieldMustHave.
            CheckMasterStringLength(masterStringArray, rCurrent, ref isCorrect);
            if (rDetail != null)
            {
                String[] detailStringArray = new String[] { "ACCNO", "DETAILDESCRIPTION", "PROJNO", "DEPTNO", "TAXTYPE", "TAXPERMITNO" };
                CheckDetailStringLength(detailStringArray, rCurrent, rDetail, ref isCorrect);
            }			

            // Check MasterTable for duplicate document
            CheckDuplicateOption(APCNTable, rCurrent, ref isCorrect);
            
            //Duplicate
            if (isCorrect == true)
            {
                // Looks for other masters already marked NEW with the same trimmed DocNo;
                // "<<NEW>>" rows are excluded, so several auto-numbered documents never clash. A
                // clash marks this row Error unless its own Status already reads the localized New
                // code.
                DataRow[] rows = myMasterTable.Select(
                                    "DocNo <> '<<NEW>>'" +
                                    " and  " +
                                    "DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'" +
                                    " and status = 'NEW'");
                // BeginEdit and EndEdit group the status change into a single edit.
                rCurrent.BeginEdit();
                if (rows.Length > 0)
                {
                    if (rCurrent["Status"].ToString() != Localization.Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localization.Localizer.GetString(ImportExportStringId.Code_Error);
                        isCorrect = false;
                    }
                }
                rCurrent.EndEdit();
            }
            
            // UDF required-field checks run whatever the earlier checks decided.
            CheckUDFRequiredField(myAPCNUDFTable, rCurrent, ref isCorrect);
            CheckUDFDetailRequiredField(myAPCNDTLUDFTable, rCurrent, rDetail, ref isCorrect);
            
            // The final status comes from isCorrect together with whether the document is new.
            UpdateStatus(rCurrent, isCorrect, bNewDocument);

        }
        
        #region Save AP Credit Note code
        /// <summary>
        /// Saves each master row separately: Error rows are skipped, and a failure stores the
        /// exception message in StatusDesc and moves on to the next row. The result is true when at
        /// least one document saved, and saved rows are flagged IsImported.
        /// </summary>
        protected override bool Save()
        {
            bool result = false;

            // Save To Database
            APCNDataAccess APCNData = APCNDataAccess.Create(myDBSetting);
            APCNEntity APCN = APCNData.NewAPCN();
            APCNData.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity;
            foreach (DataRow rCurrent in myMasterTable.Rows)
            {
                try
                {
                    if (rCurrent["Status"].ToString() == Localization.Localizer.GetString(ImportExportStringId.Code_Error))
                        continue;

                    //Check whether is new document or existing document
                    try
                    {
                        // Uses the same match rule as UpdateDataSet, and the first match's DocKey
                        // loads the stored credit note. A failing lookup or load counts as no
                        // match, so the row is saved as a new document.
                        DataRow[] match = APCNTable.Select(
                        "(SupplierCNNo ='" + StringHelper.ToSingleQuoteString(rCurrent["SupplierCNNo"].ToString().Trim()) + "'" +
                        " AND CreditorCode ='" + StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) + "')" +
                        " OR " +
                        "DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");

                        if (match.Length > 0)
                            APCN = APCNData.GetAPCN(DataConvert.ToInt64(match[0]["DocKey"]));
                        else
                            APCN = null;
                    }
                    catch (Exception)
                    {
                        APCN = null;
                    }

                    if (APCN == null)
                    {                        
                        APCN = APCNData.NewAPCN();
                        APCN.CreditorCode = rCurrent["CreditorCode"].ToString();

                        // "<<NEW>>" takes the next number for the row's DocDate: type "JE" when
                        // IsJournal is "T", otherwise "PR". The number is written back to the row
                        // so its DocNo shows what was saved.
                        if (rCurrent["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                            String type = "";
                            if (rCurrent["IsJournal"].ToString() == "T")
                                type = "JE";
                            else
                                type = "PR";

                            String number = doc.IncreaseNextNumber(type, "", DataConvert.ToDateTime(rCurrent["DocDate"]));
                            rCurrent["DocNo"] = number;
                        }
                        APCN.DocNo = rCurrent["DocNo"].ToString();

                        APCN.DocDate = DataConvert.ToDateTime(rCurrent["DocDate"]);
                        APCN.TaxDate = DataConvert.ToDBDateTime(rCurrent["TaxDate"]);
                        APCN.CreditorCode = rCurrent["CreditorCode"].ToString();                      
                        APCN.Description = rCurrent["Description"].ToString();
                        APCN.CurrencyCode = rCurrent["CurrencyCode"].ToString();
                        APCN.CurrencyRate = DataConvert.ToDecimal(rCurrent["CurrencyRate"]);
                        APCN.ToTaxCurrencyRate = DataConvert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                        APCN.JournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                        APCN.SupplierCNNo = rCurrent["SupplierCNNo"].ToString();
                        APCN.SupplierInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();
                        // Blank codes are stored as null rather than as empty strings, and the
                        // detail codes below follow the same rule.
                        if (rCurrent[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            APCN.CNType = null;
                        else
                            APCN.CNType = rCurrent[CNTYPETABLENAME].ToString();
                        if (rCurrent["IsJournal"].ToString() == "T")
                            APCN.IsJournal = true;
                        else
                            APCN.IsJournal = false;
                        APCN.Ref = rCurrent["Ref"].ToString();
                        APCN.RefNo2 = rCurrent["RefNo2"].ToString();
                        APCN.Note = rCurrent["Note"].ToString();
                        APCN.Reason = rCurrent["Reason"].ToString();
                        // InclusiveTax is converted from text by TextToBoolean, while IsJournal is
                        // true only for exactly "T".
                        APCN.InclusiveTax = DataConvert.TextToBoolean(rCurrent["InclusiveTax"]);

                        // Details are found by the DocKey that SplitTable gave this master,
                        // compared as a quoted string.
                        foreach (DataRow rowDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APCNDTLEntity detail = APCN.NewDetail();

                            if (rowDetail["AccNo"].ToString().Trim().Length == 0)
                                detail.AccNo = null;
                            else
                                detail.AccNo = rowDetail["AccNo"].ToString();
                            detail.ToAccountRate = DataConvert.ToDecimal(rowDetail["ToAccountRate"]);
                            detail.Description = rowDetail["DetailDescription"].ToString();
                            if (rowDetail["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = null;
                            else
                                detail.DeptNo = rowDetail["DeptNo"].ToString();
                            if (rowDetail["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = null;
                            else
                                detail.ProjNo = rowDetail["ProjNo"].ToString();
                            if (rowDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                detail.TaxType = null;
                            else
                                detail.TaxType = rowDetail[TAXTYPETABLENAME].ToString();
                            if (rowDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = null;
                            else
                                detail.TaxPermitNo = rowDetail["TaxPermitNo"].ToString();
                            // Amount is always set; the three tax amounts are set only when
                            // present, otherwise the detail keeps what NewDetail gave it.
                            detail.Amount = DataConvert.ToDecimal(rowDetail["Amount"].ToString());

                            if ((rowDetail["TaxableAmt"] != System.DBNull.Value))
                            {
                                detail.TaxableAmt = DataConvert.ToDecimal(rowDetail["TaxableAmt"].ToString());
                            }
                            if ((rowDetail["Tax"] != System.DBNull.Value))
                            {
                                detail.Tax = DataConvert.ToDecimal(rowDetail["Tax"].ToString());
                            }
                            if ((rowDetail["TaxAdjustment"] != System.DBNull.Value))
                            {
                                detail.TaxAdjustment = DataConvert.ToDecimal(rowDetail["TaxAdjustment"].ToString());
                            }
                            // Only non-null UDF values are copied, so other UDFs keep the entity's
                            // values.
                            for (int i = 0; i < myAPCNDTLUDFTable.Count; i++)
                            {
                                if (rowDetail["UDF_" + myAPCNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    detail.UDF[myAPCNDTLUDFTable[i].Name] = rowDetail["UDF_" + myAPCNDTLUDFTable[i].Name];
                                }
                            }
                        }
                        //UDF
                        for (int i = 0; i < myAPCNUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPCNUDFTable[i].Name] != DBNull.Value)
                            {
                                APCN.UDF[myAPCNUDFTable[i].Name] = rCurrent["UDF_" + myAPCNUDFTable[i].Name];
                            }
                        }

                        // Each knock-off row under this DocKey applies its amount to the document
                        // of the given type and number.
                        foreach (DataRow rowKnockoff in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APCN.KnockOff(Convert.ToString(rowKnockoff["KnockOffDocType"]), Convert.ToString(rowKnockoff["KnockOffDocNo"]), DataConvert.ToDecimal(rowKnockoff["KnockOffAmt"]));
                        }
                    }
                    else // Update existing document
                    {
                        //master update
                        if (rCurrent["DocDate"] != System.DBNull.Value)
                            APCN.DocDate = DataConvert.ToDateTime(rCurrent["DocDate"]);
                        // For an existing document a blank or null cell leaves the stored value
                        // unchanged, and only filled cells overwrite it.
                        if (rCurrent["TaxDate"] != System.DBNull.Value)
                            APCN.TaxDate = DataConvert.ToDBDateTime(rCurrent["TaxDate"]);
                        if (rCurrent["CreditorCode"] != System.DBNull.Value && rCurrent["CreditorCode"].ToString().Trim() != "")
                        {
                            // A new creditor also resets CurrencyCode from the creditor's record,
                            // found by primary key in CreditorTable. The spreadsheet CurrencyCode
                            // is not used here, and if no creditor row is found the indexer call
                            // fails, so this row's error lands in StatusDesc.
                            DataRow rCreditor = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                            APCN.CreditorCode = rCurrent["CreditorCode"].ToString();
                            APCN.CurrencyCode = rCreditor["CurrencyCode"].ToString();
                        }
                        if (rCurrent["SupplierCNNo"] != System.DBNull.Value && rCurrent["SupplierCNNo"].ToString().Trim() != "")
                        {
                            APCN.SupplierCNNo = rCurrent["SupplierCNNo"].ToString();
                        }
                        if (rCurrent["SupplierInvoiceNo"] != System.DBNull.Value && rCurrent["SupplierInvoiceNo"].ToString().Trim() != "")
                        {
                            APCN.SupplierInvoiceNo = rCurrent["SupplierInvoiceNo"].ToString();
                        }
                        if (rCurrent["Description"] != System.DBNull.Value && rCurrent["Description"].ToString().Trim() != "")
                        {
                            APCN.Description = rCurrent["Description"].ToString();
                        }
                        // A rate of zero in the sheet keeps the stored rate; only a non-zero value
                        // replaces it.
                        if (DataConvert.ToDecimal(rCurrent["CurrencyRate"]) != 0 && rCurrent["CurrencyRate"] != System.DBNull.Value && rCurrent["CurrencyRate"].ToString().Trim() != "")
                        {
                            APCN.CurrencyRate = DataConvert.ToDecimal(rCurrent["CurrencyRate"].ToString());
                        }
                        if (DataConvert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != 0 && rCurrent["ToTaxCurrencyRate"] != System.DBNull.Value && rCurrent["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            APCN.ToTaxCurrencyRate = DataConvert.ToDecimal(rCurrent["ToTaxCurrencyRate"].ToString());
                        }
                        // Unlike the text fields, a blank journal type or CN type clears the
                        // stored value to null. IsJournal and InclusiveTax are always overwritten.
                        if (rCurrent[JOURNALTYPETABLENAME].ToString().Trim().Length == 0)
                            APCN.JournalType = null;
                        else
                            APCN.JournalType = rCurrent[JOURNALTYPETABLENAME].ToString();
                        if (rCurrent["Note"] != System.DBNull.Value && rCurrent["Note"].ToString().Trim() != "")
                        {
                            APCN.Note = rCurrent["Note"].ToString();
                        }
                        if (rCurrent[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            APCN.CNType = null;
                        else
                            APCN.CNType = rCurrent[CNTYPETABLENAME].ToString();
                        if (rCurrent["IsJournal"].ToString() == "T")
                            APCN.IsJournal = true;
                        else
                            APCN.IsJournal = false;
                        if (rCurrent["Ref"] != System.DBNull.Value && rCurrent["Ref"].ToString().Trim() != "")
                        {
                            APCN.Ref = rCurrent["Ref"].ToString();
                        }
                        if (rCurrent["RefNo2"] != System.DBNull.Value && rCurrent["RefNo2"].ToString().Trim() != "")
                        {
                            APCN.RefNo2 = rCurrent["RefNo2"].ToString();
                        }
                        if (rCurrent["Reason"] != System.DBNull.Value && rCurrent["Reason"].ToString().Trim() != "")
                        {
                            APCN.Reason = rCurrent["Reason"].ToString();
                        }
                        APCN.InclusiveTax = DataConvert.TextToBoolean(rCurrent["InclusiveTax"]);
                        
                        // Existing knock-offs and details are dropped first so the rows below
                        // replace them rather than add to them; an update with no detail rows
                        // leaves the document with none.
                        APCN.ClearKnockOff();
                        APCN.ClearDetails();
                        //detail update
                        foreach (DataRow rowDetail in myDetailTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APCNDTLEntity detail = APCN.NewDetail();

                            if (rowDetail["AccNo"].ToString().Trim().Length == 0)
                                detail.AccNo = null;
                            else
                                detail.AccNo = rowDetail["AccNo"].ToString();
                            detail.ToAccountRate = DataConvert.ToDecimal(rowDetail["ToAccountRate"]);
                            detail.Description = rowDetail["DetailDescription"].ToString();
                            if (rowDetail["DeptNo"].ToString().Trim().Length == 0)
                                detail.DeptNo = null;
                            else
                                detail.DeptNo = rowDetail["DeptNo"].ToString();
                            if (rowDetail["ProjNo"].ToString().Trim().Length == 0)
                                detail.ProjNo = null;
                            else
                                detail.ProjNo = rowDetail["ProjNo"].ToString();
                            if (rowDetail[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                detail.TaxType = null;
                            else
                                detail.TaxType = rowDetail[TAXTYPETABLENAME].ToString();
                            if (rowDetail["TaxPermitNo"].ToString().Trim().Length == 0)
                                detail.TaxPermitNo = null;
                            else
                                detail.TaxPermitNo = rowDetail["TaxPermitNo"].ToString();
                            detail.Amount = DataConvert.ToDecimal(rowDetail["Amount"].ToString());

                            if ((rowDetail["TaxableAmt"] != System.DBNull.Value))
                            {
                                detail.TaxableAmt = DataConvert.ToDecimal(rowDetail["TaxableAmt"].ToString());
                            }
                            if ((rowDetail["Tax"] != System.DBNull.Value))
                            {
                                detail.Tax = DataConvert.ToDecimal(rowDetail["Tax"].ToString());
                            }
                            if ((rowDetail["TaxAdjustment"] != System.DBNull.Value))
                            {
                                detail.TaxAdjustment = DataConvert.ToDecimal(rowDetail["TaxAdjustment"].ToString());
                            }

                            for (int i = 0; i < myAPCNDTLUDFTable.Count; i++)
                            {
                                if (rowDetail["UDF_" + myAPCNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    detail.UDF[myAPCNDTLUDFTable[i].Name] = rowDetail["UDF_" + myAPCNDTLUDFTable[i].Name];
                                }
                            }
                        }
                        //udf
                        for (int i = 0; i < myAPCNUDFTable.Count; i++)
                        {
                            if (rCurrent["UDF_" + myAPCNUDFTable[i].Name] != DBNull.Value)
                            {
                                APCN.UDF[myAPCNUDFTable[i].Name] = rCurrent["UDF_" + myAPCNUDFTable[i].Name];
                            }
                        }

                        foreach (DataRow rowKnockoff in myKnockOffTable.Select("DocKey = '" + rCurrent["DocKey"].ToString() + "'"))
                        {
                            APCN.KnockOff(Convert.ToString(rowKnockoff["KnockOffDocType"]), Convert.ToString(rowKnockoff["KnockOffDocNo"]), DataConvert.ToDecimal(rowKnockoff["KnockOffAmt"]));
                        }
                        
                    }
                    // Saves under the login user; result becomes true on the first success and
                    // stays true.
                    APCNData.SaveAPCN(APCN, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    result = true;
                    rCurrent["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    rCurrent["StatusDesc"] = ex.Message;
                }
                catch (Exception ex)
                {
                    rCurrent["StatusDesc"] = ex.Message;
                }
            }
            // Runs once after every master has been tried, using the IsImported flags set above.
            ClearRowThatImported(myMasterTable, myDetailTable);
            return result;

        }
        #endregion
        
        /// <summary>
        /// Delegates to the shared handler, with APCNTable as the stored credit notes.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent)
        {
            CreditorChanged(rCurrent, APCNTable, false, false, false);
        }
        /// <summary>
        /// Schema source for string column lengths; it returns null in this class.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }
        /// <summary>
        /// Loaders with empty bodies in this class; Process calls them to fill the tables that the
        /// split, checks and save read.
        /// </summary>
        protected virtual void LoadAPCNTable(String docNo)
        {
        }
        protected virtual void LoadFKTable(String pbDocNo, String pdDocNo)
        {
        }

    }
}
