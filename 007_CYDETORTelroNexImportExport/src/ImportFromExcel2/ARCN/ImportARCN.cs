/*
 * Imports AR credit notes from a flat spreadsheet table in which each row holds master, detail and
 * knock-off columns side by side. Create builds the column layout, adds UDF columns and
 * initialises data, and returns an ImportARCNSQL instance. Process loads the existing credit notes
 * and the invoices and debit notes that the knock-off rows name. SplitTable groups consecutive
 * rows into masters, detail lines and knock-off rows linked by DocKey, and validates each master
 * through UpdateDataSet as it is inserted. Save then writes every master not marked as error
 * through ARCNDataAccess, either creating a credit note or rebuilding the details and knock-offs
 * of an existing one. The database loaders are empty in this class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN
{
    /// <summary>
    /// Provide method to import AR Credit Note
    /// </summary>
    public class ImportARCN : ImportMasterDetail
    {
        #region Protected Constants

        // Table Name
        /// <summary>
        /// ARCN Table Constants
        /// </summary>
        protected const string ARCREDITNOTETABLENAME = "ARCN";
        /// <summary>
        /// ARCNDetail Table Constants
        /// </summary>
        protected const string ARCREDITNOTEDETAILTABLENAME = "ARCNDetail";
        /// <summary>
        /// ARPaymentKnockOff Table Constants
        /// </summary>
        protected const string ARPAYMENTKNOCKOFFTABLENAME = "ARPaymentKnockOff";
        /// <summary>
        /// ARCNKnockOff Table Constants
        /// </summary>
        protected const string ARCNKNOCKOFFTABLENAME = "ARCNKnockOff";
        /// <summary>
        /// JournalTypeARCN Table Constants
        /// </summary>
        protected const string JOURNALTYPEARCNTABLENAME = "JournalTypeARCN";
        /// <summary>
        /// ARInvoice Table Constants
        /// </summary>
        protected const string ARINVOICETABLENAME = "ARInvoice";
        /// <summary>
        /// ARDebitNote Table Constants
        /// </summary>
        protected const string ARDEBITNOTETABLENAME = "ARDebitNote";

        #endregion

        #region Protected Variables

        /// <summary>
        /// DataSet for ARCN
        /// </summary>
        protected DataSet myDBARCNDataSet;

        /// <summary>
        /// UDF definitions for the ARCN master table. CreateInternalTable adds their import columns
        /// with the "UDF_" prefix, InsertIntoMasterTable copies their values, UpdateDataSet checks
        /// required ones, and Save copies each non-null value into the entity.
        /// </summary>
        private UDF.UDFTable myARCNUDFTable;
        /// <summary>
        /// UDF definitions loaded under the name "ARCNDTL". Their import columns take the
        /// "UDF_DETAIL_" prefix, while Save reads detail rows under "UDF_" plus the field name.
        /// </summary>
        private UDF.UDFTable myARCNDTLUDFTable;
        #endregion

        #region Public Properties

        /// <summary>
        /// Get master table imported from excel
        /// </summary>
        public DataTable ImportARCNMasterTable
        {
            // Holds the master rows that SplitTable builds, one for each group of consecutive rows
            // that share a header; Save walks this table.
            get { return myMasterTable; }
        }

        /// <summary>
        /// Get detail table imported from excel
        /// </summary>
        public DataTable ImportARCNDetailTable
        {
            // Holds the detail rows that SplitTable builds. Each links to its master through
            // DocKey and carries a Dtlkey taken from the same counter.
            get { return myDetailTable; }
        }

        /// <summary>
        /// Get knock off table imported from excel
        /// </summary>
        public DataTable ImportARPaymentKnockOffTable
        {
            // Holds the knock-off rows that SplitTable builds; Save selects them by DocKey and
            // passes each one to the entity's KnockOff.
            get { return myKnockOffTable; }
        }

        /// <summary>
        /// Get master table from database
        /// </summary>
        public DataTable ARCNTable
        {
            // Existing credit notes whose DocNo appears in the import. UpdateDataSet and Save look
            // DocNo up here to tell a new document from an update of a stored one.
            get { return myDBARCNDataSet.Tables[ARCREDITNOTETABLENAME]; }
        }

        /// <summary>
        /// Get detail table base on the MasterUID in ARCNTable, from database.
        /// </summary>
        public DataTable ARCNDetailTable
        {
            // SplitTable clones this table's schema to shape myDetailTable, so detail field names
            // must match its columns.
            get { return myDBARCNDataSet.Tables[ARCREDITNOTEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Get knock off table base on the MasterUID in ARCNTable, from database.
        /// </summary>
        public DataTable ARPaymentKnockOffTable
        {
            // Knock-off rows held in the same dataset as ARCNTable, under the ARPaymentKnockOff
            // name.
            get { return myDBARCNDataSet.Tables[ARPAYMENTKNOCKOFFTABLENAME]; }
        }


        /// <summary>
        /// Get Journal Type ARCN Table
        /// </summary>
        public DataTable JournalTypeARCNTable
        {
            // Journal types for credit notes, read from the foreign-key dataset; UpdateDataSet
            // passes this table to CheckMasterColumns.
            get { return myFKDataSet.Tables[JOURNALTYPEARCNTABLENAME]; }
        }


        /// <summary>
        /// Get AR Invoice Table
        /// </summary>
        public DataTable ARInvoiceTable
        {
            // AR invoices named by knock-off rows of type "RI", read from the foreign-key dataset.
            get { return myFKDataSet.Tables[ARINVOICETABLENAME]; }
        }


        /// <summary>
        /// Get AR Debit Note Table
        /// </summary>
        public DataTable ARDebitNoteTable
        {
            // AR debit notes named by knock-off rows of type "RD"; Process and
            // UpdateDataSetOnKnockOff use them together with ARInvoiceTable.
            get { return myFKDataSet.Tables[ARDEBITNOTETABLENAME]; }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Create instance of import
        /// </summary>
        /// <param name="dbSetting">database setting</param>
        public static ImportARCN Create(DBSetting dbSetting)
        {
            // Only the SQL server type produces an instance here; any other type is handed to
            // ThrowServerTypeNotSupportedException.
            ImportARCN aImportARCN = null;

            // Check Server Type
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                aImportARCN = new ImportARCNSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // Settings are set after construction because the constructor takes none; the UDF
            // tables below use these same settings.
            aImportARCN.myDBSetting = dbSetting;

            // DOCNO is the only column the spreadsheet is required to contain.
            aImportARCN.myFieldMustHave = new string[] { "DOCNO" };

            // Both UDF tables must exist before CreateInternalTable runs, because that method adds
            // their columns to the import layout.
            aImportARCN.myARCNUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(ARCREDITNOTETABLENAME, dbSetting);
            aImportARCN.myARCNDTLUDFTable = new CYDETOR.TelroNex.UDF.UDFTable("ARCNDTL", dbSetting);

            // Create Table
            aImportARCN.CreateInternalTable();

            // Initialize Data
            aImportARCN.InitializeData();

            return aImportARCN;
        }

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Defines the flat import layout, with master, detail and knock-off columns on one
        /// spreadsheet row and RowNo last. Every field allows null. Cancelled, IsJournal and
        /// InclusiveTax default to false, and ToAccountRate defaults to 1.
        /// </summary>
        internal ImportARCN()
        {
            ColumnField[] aFields = {
                // MASTER
                new StringField("DocNo", true, null, ""),
                new DateTimeField("DocDate", true, null, ""),
                new DateTimeField("TaxDate", true, null, ""), 
                new StringField("DebtorCode", true, null, ""),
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
                new StringField("OurInvoiceNo", true, null, ""), 
                new StringField("Reason", true, null, ""), 

                // DETAIL
                new StringField("AccNo", true, null, ""),
                new DecimalField("ToAccountRate", true, 1, ""),
                new StringField("DetailDescription", true, null, ""),
                new StringField("ProjNo", true, null, ""),
                new StringField("DeptNo", true, null, ""),
                new StringField(TAXTYPETABLENAME, true, null, ""),
                new StringField("TaxExportCountry", true, null, ""),
                new StringField("TaxPermitNo", true, null, ""),
                new DecimalField("TaxableAmt", true, null, ""),
                new DecimalField("Tax", true, null, ""),
                new DecimalField("TaxAdjustment", true, null, ""),
                new DecimalField("Amount", true, null, ""),

                // Knock Off
                new StringField("KnockOffDocType", true, null, ""),
                new StringField("KnockOffDocNo", true, null, ""),
                new DecimalField("KnockOffAmt", true, null, ""),

                // Row No
                new Int32Field("RowNo", true, null, "")};

            myFields.AddRange(aFields);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds myImportTable with one column for each entry in myFields, once the UDF columns
        /// have been added. String columns also take their lengths from the schema that
        /// LoadTableScheme returns.
        /// </summary>
        private void CreateInternalTable()
        {
            // The distinct prefixes keep a master UDF and a detail UDF of the same name from
            // colliding as columns.
            AddUDFFields(myARCNUDFTable, "UDF_");
            AddUDFFields(myARCNDTLUDFTable, "UDF_DETAIL_");

            DataSet schemaDataSet = LoadTableScheme();

            // Check Data Column
            myImportTable = new DataTable();
            foreach (ColumnField cf in myFields)
            {
                myImportTable.Columns.Add(AddColumn(cf.Name, cf.Type, cf.AllowNull, cf.DefaultValue));

                // Only string columns have a length to take from the schema.
                if (cf.Type == typeof(string))
                {
                    SetFieldsLength(schemaDataSet, cf);
                }
            }
        }

        /// <summary>
        /// Check if the data of table here (in myRawTable) exist in database or not. 
        /// Return true if at least 1 row is valid.
        /// Return false if all row is invalid.
        /// </summary>
        /// <returns></returns>
        protected override bool Process()
        {
            // Load DBTable
            LoadARCNRelatedTables();

            // Process available FK
            InsertIntoDataSet(ARInvoiceTable, ARDebitNoteTable, ARCREDITNOTETABLENAME);

            //No valid column
            if (myImportTable.Rows.Count > 0)
            {
                // Returns true whenever the import table holds any row, after the related database
                // tables are loaded and InsertIntoDataSet has run over them.
                return true;
            }

            // Reached only when the import table is empty.
            return false;
        }

        /// <summary>
        /// Collects every DocNo and the knock-off document numbers from the import rows, then
        /// passes them as joined strings to LoadARCNTable and LoadFKTable.
        /// </summary>
        private void LoadARCNRelatedTables()
        {
            // Create DocNo List To Select
            List<string> aDocNoList = new List<string>();
            List<string> aRDDocNoList = new List<string>();
            List<string> aRIDocNoList = new List<string>();
            foreach (DataRow dr in myImportTable.Rows)
            {
                // A blank DocNo is added too, as an empty string.
                aDocNoList.Add(dr["DocNo"].ToString().Trim());
                // The type test is exact, case-sensitive and untrimmed, so values such as "ri" or
                // "RI " add nothing to either list. Types other than "RI" and "RD" are ignored
                // here.
                if (dr["KnockOffDocType"].ToString().Equals("RI"))
                {
                    aRIDocNoList.Add(dr["KnockOffDocNo"].ToString().Trim());
                }
                else if (dr["KnockOffDocType"].ToString().Equals("RD"))
                {
                    aRDDocNoList.Add(dr["KnockOffDocNo"].ToString().Trim());
                }
            }
            // StringHelper.ToList2String joins each list into one string before it reaches the
            // virtual loaders.
            string aDocNoCSV = StringHelper.ToList2String(aDocNoList.ToArray());


            LoadARCNTable(aDocNoCSV);
            LoadFKTable(StringHelper.ToList2String(aRIDocNoList.ToArray()), StringHelper.ToList2String(aRDDocNoList.ToArray()));
        }

        /// <summary>
        /// Split the import raw table into tables (table to store master only, table to store detail only).
        /// </summary>
        protected override void SplitTable()
        {
            // DataTable.Clone copies the database table's columns but no rows, so master rows
            // share the ARCN column names and types.
            myMasterTable = ARCNTable.Clone();
            myMasterTable = RemoveDBNullConstrains(myMasterTable);

            // Runs before any master row is inserted. Master rows later receive StatusDesc, Status
            // and IsImported values from UpdateDataSet and Save.
            AddInfoColumnToMasterTable();


            // DETAIL
            myDetailTable = ARCNDetailTable.Clone();
            myDetailTable = RemoveDBNullConstrains(myDetailTable);

            // Knock-off rows are kept in their own table and linked to their master by DocKey.
            CreateKnockOffTable();

            // These variables hold the header of the current document. A row whose header differs
            // in any compared field starts a new master.
            long key = 0;
            string docNo = "";
            // Any first row with a non-empty DocNo differs from the empty docNo seed, so it starts
            // a new document whatever its dates are.
            DateTime date = DateTime.Now;
            DateTime taxDate = DateTime.Now;
            string pay = "";
            string description = "";
            string cural = "";
            decimal rate = 0;
            decimal taxRate = 0;
            string jOurnal = "";
            string cnType = "";
            string isJournal = "";
            string note = "";
            string inclusiveTax = "";
            string ourInvoiceNo = "";
            string reason = "";
            // One counter supplies master keys, detail keys and knock-off keys, so no two of them
            // repeat.
            int rowNo = 0;

            foreach (DataRow rCurrent in myImportTable.Rows)
            {
                // master only
                if (CheckBlank(rCurrent) && docNo.Length > 0)
                {
                    // Once a document has begun, a fully blank header continues it, and the row's
                    // detail and knock-off columns attach to the current key. Before any document
                    // exists, docNo is empty and the row falls through to the comparison below.
                    rCurrent["DocKey"] = key;
                }
                // detail and master
                else if ((rCurrent["DocNo"].ToString() != docNo)
                    || (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) != date)
                    || (CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]) != taxDate)
                    || (rCurrent["DebtorCode"].ToString() != pay)
                    || (rCurrent["Description"].ToString() != description)
                    || (rCurrent["CurrencyCode"].ToString() != cural)
                    || (CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) != rate)
                    || (rCurrent[JOURNALTYPETABLENAME].ToString() != jOurnal)
                    || (rCurrent[CNTYPETABLENAME].ToString() != cnType)
                    || (rCurrent["IsJournal"].ToString() != isJournal)
                    || (rCurrent["Note"].ToString() != note)
                    || (rCurrent["InclusiveTax"].ToString() != inclusiveTax)
                    || (rCurrent["OurInvoiceNo"].ToString() != ourInvoiceNo)
                    || (rCurrent["Reason"].ToString() != reason)
                    || CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) != taxRate)
                {
                    // Post-increment makes the key equal to the counter's current value. Trace:
                    // the first row gets DocKey 0, Dtlkey 1 and knock-off key 2. A second row with
                    // the same header adds Dtlkey 3 and knock-off key 4. A third row with a new
                    // DocNo gets DocKey 5, Dtlkey 6 and knock-off key 7.
                    key = rowNo++;

                    rCurrent["DocKey"] = key;

                    // Ref, RefNo2 and Cancelled are not among the compared fields. Rows that
                    // differ only in those stay in one document, and the master keeps the first
                    // row's values.
                    docNo = rCurrent["DocNo"].ToString();
                    date = CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]);
                    taxDate = CYDETOR.Data.Convert.ToDateTime(rCurrent["TaxDate"]);
                    pay = rCurrent["DebtorCode"].ToString();
                    description = rCurrent["Description"].ToString();
                    cural = rCurrent["CurrencyCode"].ToString();
                    rate = CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]);
                    taxRate = CYDETOR.Data.Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]);
                    jOurnal = rCurrent[JOURNALTYPETABLENAME].ToString();
                    cnType = rCurrent[CNTYPETABLENAME].ToString();
                    isJournal = rCurrent["IsJournal"].ToString();
                    note = rCurrent["Note"].ToString();
                    inclusiveTax = rCurrent["InclusiveTax"].ToString();
                    ourInvoiceNo = rCurrent["OurInvoiceNo"].ToString();
                    reason = rCurrent["Reason"].ToString();

                    // A master row is inserted only when a new group starts, and that insert also
                    // runs validation.
                    InsertIntoMasterTable(rCurrent);
                }
                // detail only
                else
                {
                    // The header matches the previous row, so this row is another line of the
                    // current document.
                    rCurrent["DocKey"] = key;
                }

                // Every row offers its detail and knock-off columns. The counter advances before
                // each call, even when InsertIntoDetailTable then skips a blank detail.
                InsertIntoDetailTable(rCurrent, rowNo++);
                InsertIntoKnockOffTable(rCurrent, rowNo++);
            }
        }

        /// <summary>
        /// Treats a header as blank when DocNo is empty, DocDate is null or today, TaxDate is null,
        /// the listed text fields are empty and CurrencyRate converts to zero. A DocDate equal to
        /// today's date still counts as blank.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value
                        && rCurrent["DebtorCode"].ToString().Length == 0
                        && rCurrent["Description"].ToString().Length == 0
                        && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0
                        && rCurrent[CNTYPETABLENAME].ToString().Length == 0
                        && rCurrent["CurrencyCode"].ToString().Length == 0
                        && CYDETOR.Data.Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                        && rCurrent["Note"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void InsertIntoMasterTable(DataRow rCurrent)
        {

            // Adds no master row when the header is wholly blank. This test is stricter than
            // CheckBlank: it also requires IsJournal to be "F" and Ref, RefNo2, InclusiveTax,
            // OurInvoiceNo and Reason to be empty.
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value
                        && rCurrent["DebtorCode"].ToString().Length == 0
                        && rCurrent["Description"].ToString().Length == 0
                        && rCurrent[JOURNALTYPETABLENAME].ToString().Length == 0
                        && rCurrent["CurrencyCode"].ToString().Length == 0
                        && rCurrent[CNTYPETABLENAME].ToString().Length == 0
                        && rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F"
                        && rCurrent["Ref"].ToString().Length == 0
                        && rCurrent["RefNo2"].ToString().Length == 0
                        && rCurrent["Note"].ToString().Length == 0
                                            && rCurrent["InclusiveTax"].ToString().Length == 0
                        && rCurrent["OurInvoiceNo"].ToString().Length == 0
                        && rCurrent["Reason"].ToString().Length == 0)
                        return;
                }
            }


            // The new row follows the ARCN schema that SplitTable cloned.
            DataRow row = myMasterTable.NewRow();

            // DocKey travels with the master so that Save can find its details and knock-offs by
            // that key.
            string[] masterFields = {"DocKey", "DocNo", "DocDate", "TaxDate",
		                                "DebtorCode", "OurInvoiceNo",
		                                "Description", 
		                                JOURNALTYPETABLENAME,	
		                                "CurrencyCode", 
		                                CNTYPETABLENAME,
		                                "IsJournal",
		                                "Ref", "RefNo2", "Reason",
		                                "InclusiveTax",
		                                "Note",
		                                "Cancelled",
		                                "CurrencyRate", "ToTaxCurrencyRate",
		                                "RowNo"};


            AssignCorrectDataTypeAndColumnLength(rCurrent, row, myMasterTable, masterFields);
            // One timestamp serves as both the created and the modified stamp, and both user IDs
            // come from the current login.
            DateTime dt = DateTime.Now;
            row["LastModified"] = dt;
            row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            row["CreatedTimeStamp"] = dt;
            row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;


            // UDF values are copied before validation, so CheckUDFRequiredField in UpdateDataSet
            // can see them.
            SetUDFField(myARCNUDFTable, rCurrent, row);

            // Validation runs before Rows.Add, so the duplicate search in UpdateDataSet sees only
            // earlier masters, not this row. rDetail is null, so every detail check is skipped.
            UpdateDataSet(row,null,"");

            myMasterTable.Rows.Add(row);
        }

        /// <summary>
        /// Adds a detail line unless every detail text field is empty and every amount converts to
        /// zero. dtlkey comes from the shared counter in SplitTable.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0
                && rCurrent["DetailDescription"].ToString().Length == 0
                && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0
                && rCurrent[TAXTYPETABLENAME].ToString().Length == 0
                && rCurrent["TaxExportCountry"].ToString().Length == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["Tax"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0
                && CYDETOR.Data.Convert.ToDecimal(rCurrent["Amount"]) == 0
                && rCurrent["TaxPermitNo"].ToString().Length == 0)
                return;

            DataRow row = myDetailTable.NewRow();

            row["Dtlkey"] = dtlkey;

            // DocKey in this list links the line to its master; Save later selects detail rows by
            // it.
            string[] detailFields = {"DocKey", "AccNo", 
                                        "ToAccountRate",
                                        "DetailDescription",
                                        "ProjNo", "DeptNo", 
                                        TAXTYPETABLENAME,
                                        "TaxExportCountry", "TaxPermitNo",
                                        "TaxableAmt", "Tax", "TaxAdjustment",
                                        "Amount"};

            AssignCorrectDataTypeAndColumnLength(rCurrent, row, myDetailTable, detailFields);

            SetUDFField(myARCNDTLUDFTable, rCurrent, row);

            myDetailTable.Rows.Add(row);
        }
        /// <summary>
        /// Checks a knock-off against AR invoices for type "RI" and AR debit notes for type "RD"
        /// through the base overload.
        /// </summary>
        public string UpdateDataSetOnKnockOff(DataRow rowDetail, DataRow row)
        {
            return UpdateDataSetOnKnockOff(rowDetail, row, ARInvoiceTable, ARDebitNoteTable, "RI", "RD", false);
        }

        /// <summary>
        /// Validates one master row, with an optional detail row, and records the outcome through
        /// UpdateStatus. Any check can clear b. A non-empty statusDesc clears b from the start, so
        /// a row that already carries a message never passes.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent, DataRow rDetail,string statusDesc)
        {
            bool b = true;

            bool addingNewDoc = false;

            if (statusDesc.Length > 0)
                b = false;


            // statusDesc is written even when it is empty, which clears any earlier message on the
            // row.
            rCurrent["StatusDesc"] = statusDesc;

            // Check the type of record to update
            if (rCurrent["DocNo"].ToString().Trim().Trim().Length != 0)
            {
                // If found the Master record already exist in database then
                if (ARCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
                {
                    addingNewDoc = true;
                }

            }

            if (addingNewDoc)
            {
                string[] strColumnsDebtor = { 
                                              "DebtorCode", 
                                              "DocNo", "CurrencyCode",
		                                      JOURNALTYPETABLENAME};

                // Debtor, DocNo, currency and journal type get new-document checks only when the
                // credit note is not already stored.
                CheckNewDocument(strColumnsDebtor, rCurrent, ref b,false,false,false, ARCREDITNOTETABLENAME);
            }


            string[] strCurrencyColumns = {"DebtorCode",
		                                    "CurrencyRate", 	"ToTaxCurrencyRate",
		                                    JOURNALTYPETABLENAME,
		                                    CNTYPETABLENAME};

            // Master lookups run for new and existing documents alike, with journal types checked
            // against JournalTypeARCNTable.
            CheckMasterColumns(strCurrencyColumns, rCurrent, ref b, ARCREDITNOTETABLENAME, JournalTypeARCNTable);

            if (rDetail != null)
            {
                string[] strMasterAccColumns = {"AccNo",
			                                "ToAccountRate",
			                                "DocDate",
			                                "ProjNo","DeptNo",
			                                TAXTYPETABLENAME
			};

                CheckDetailColumns(strMasterAccColumns, rCurrent, rDetail, ref b);
            }

            if (addingNewDoc)
            {
                string[] strRequiredColumns = { "DocNo", "DocDate", "DebtorCode", JOURNALTYPETABLENAME };

                CheckRequiredColumn(strRequiredColumns, rCurrent, ref b);

                if (rDetail != null)
                {
                    string[] strRequiredAccColumns = { "AccNo", "Amount" };

                    // Lines dated before myActualDataStartDate need only Amount. For example, a
                    // line dated one day before the start date passes without AccNo but still
                    // fails without Amount.
                    if (CYDETOR.Data.Convert.ToDateTime(rCurrent["DocDate"]) < this.myActualDataStartDate)
                    {
                        strRequiredAccColumns = new string[] { "Amount" };
                    }

                    CheckRequiredDetailColumn(strRequiredAccColumns, rCurrent, rDetail, ref b);
                }
            }

            // Only text columns are listed, since dates and amounts have no length to check.
            string[] masterColumns = {"DOCNO", "DEBTORCODE", "DESCRIPTION",
		                            "JOURNALTYPE", "CURRENCYCODE",
		                            "ISJOURNAL", 
		                            "CNTYPE", 
		                            "REF", "REFNO2", "REASON", "INCLUSIVETAX"};

            CheckMasterStringLength(masterColumns, rCurrent, ref b);

            if (rDetail != null)
            {
                string[] detailColumns = {"ACCNO", "DETAILDESCRIPTION",
		                                "PROJNO", "DEPTNO", 
		                                "TAXTYPE",	
		                                "TAXEXPORTCOUNTRY", "TAXPERMITNO" };

                CheckDetailStringLength(detailColumns, rCurrent, rDetail, ref b);
            }


            // Compares the row against the existing credit notes in ARCNTable.
            CheckDuplicateOption(ARCNTable, rCurrent, ref b);

            if (b)
            {
                // Looks for another master with the same DocNo already marked NEW. "<<NEW>>" is
                // excluded because each such row receives its own number in Save. A match turns
                // this row into an error unless its own status is the localized new code.
                DataRow[] aMasterFoundArray = myMasterTable.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (aMasterFoundArray.Length > 0 && rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    b = false;
                }
                rCurrent.EndEdit();
            }

            // The UDF required checks run for every row, and the detail check receives rDetail
            // even when it is null.
            CheckUDFRequiredField(this.myARCNUDFTable, rCurrent, ref b);
            CheckUDFDetailRequiredField(this.myARCNDTLUDFTable, rCurrent, rDetail, ref b);



            // UpdateStatus receives the overall result and whether the document is new.
            UpdateStatus(rCurrent, b, addingNewDoc);
        }

        /// <summary>
        /// Writes each master row not marked as error through ARCNDataAccess, one credit note at a
        /// time. A failure on one document is stored in its StatusDesc and the loop goes on.
        /// Returns true when at least one document was saved.
        /// </summary>
        protected override bool Save()
        {
            bool checkSaved = false;
            CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess aARCNDataAccess
                = CYDETOR.TelroNex.ARAP.ARCN.ARCNDataAccess.Create(myDBSetting);

            // This first entity is replaced on every pass by either a fetched entity or a fresh
            // one.
            CYDETOR.TelroNex.ARAP.ARCN.ARCNEntity aARCNEntity = aARCNDataAccess.NewARCN();

            // The tax severity bypass setting is copied onto the data access before any save.
            aARCNDataAccess.AllowByPassTaxTransSeverity = AllowByPassTaxTransSeverity;

            foreach (DataRow row in myMasterTable.Rows)
            {
                // Replaced with localized string for those displayed in the grid
                try
                {
                    // Rows that UpdateDataSet marked as error are not saved.
                    if (row["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        continue;
                    }


                    try
                    {
                        // An existing credit note with this DocNo is loaded by its DocKey so that
                        // it is updated rather than duplicated. A lookup failure falls back to
                        // creating a new document.
                        DataRow[] aFoundedDataRows = ARCNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(row["DocNo"].ToString().Trim()) + "'");
                        if (aFoundedDataRows.Length > 0)
                        {
                            aARCNEntity = aARCNDataAccess.GetARCN(CYDETOR.Data.Convert.ToInt64(aFoundedDataRows[0]["DocKey"]));
                        }
                        else
                        {
                            aARCNEntity = null;
                        }
                    }
                    catch (Exception)
                    {
                        aARCNEntity = null;
                    }

                    // Check the type of record to save
                    if (aARCNEntity == null)
                    {
                        aARCNEntity = aARCNDataAccess.NewARCN();

                        aARCNEntity.DebtorCode = row["DebtorCode"].ToString();

                        // A DocNo of "<<NEW>>", in any case after trimming, takes the next number
                        // from the document numbering for DocDate. It uses the "JE" series when
                        // IsJournal is "T" and "CN" otherwise. The number is written back into the
                        // row.
                        if (row["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            CYDETOR.TelroNex.Document.Document aDocument
                                = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);

                            String aNewDocNo = "";

                            if (row["IsJournal"].ToString() == "T")
                                aNewDocNo = aDocument.IncreaseNextNumber("JE", "", CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                            else
                                aNewDocNo = aDocument.IncreaseNextNumber("CN", "", CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));

                            row["DocNo"] = aNewDocNo;
                        }

                        aARCNEntity.DocNo = row["DocNo"].ToString();
                        aARCNEntity.DocDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                        aARCNEntity.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(row["TaxDate"]);
                        aARCNEntity.DebtorCode = row["DebtorCode"].ToString();
                        aARCNEntity.Description = row["Description"].ToString();
                        aARCNEntity.CurrencyCode = row["CurrencyCode"].ToString();
                        aARCNEntity.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]);
                        aARCNEntity.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                        aARCNEntity.JournalType = row[JOURNALTYPETABLENAME].ToString();
                        aARCNEntity.OurInvoiceNo = row["OurInvoiceNo"].ToString();

                        // Blank reference fields such as CNType, AccNo, DeptNo, ProjNo and the tax
                        // fields become null, while Description and similar text fields keep empty
                        // strings.
                        if (row[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            aARCNEntity.CNType = null;
                        else
                            aARCNEntity.CNType = row[CNTYPETABLENAME].ToString();

                        // Only the exact text "T" means true; any other value, including "t",
                        // gives false.
                        if (row["IsJournal"].ToString() == "T")
                            aARCNEntity.IsJournal = true;
                        else
                            aARCNEntity.IsJournal = false;

                        aARCNEntity.Ref = row["Ref"].ToString();
                        aARCNEntity.RefNo2 = row["RefNo2"].ToString();
                        aARCNEntity.Note = row["Note"].ToString();
                        aARCNEntity.Reason = row["Reason"].ToString();

                        aARCNEntity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);


                        // Detail rows are matched to this master through a string filter on the
                        // DocKey assigned in SplitTable.
                        foreach (DataRow aDetailDataRow in myDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                        {
                            ARAP.ARCN.ARCNDTLEntity aARCNDTLEntity = aARCNEntity.NewDetail();

                            if (aDetailDataRow["AccNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.AccNo = null;
                            else
                                aARCNDTLEntity.AccNo = aDetailDataRow["AccNo"].ToString();

                            aARCNDTLEntity.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["ToAccountRate"]);
                            aARCNDTLEntity.Description = aDetailDataRow["DetailDescription"].ToString();

                            if (aDetailDataRow["DeptNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.DeptNo = null;
                            else
                                aARCNDTLEntity.DeptNo = aDetailDataRow["DeptNo"].ToString();

                            if (aDetailDataRow["ProjNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.ProjNo = null;
                            else
                                aARCNDTLEntity.ProjNo = aDetailDataRow["ProjNo"].ToString();

                            if (aDetailDataRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxType = null;
                            else
                                aARCNDTLEntity.TaxType = aDetailDataRow[TAXTYPETABLENAME].ToString();

                            if (aDetailDataRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxExportCountry = null;
                            else
                                aARCNDTLEntity.TaxExportCountry = aDetailDataRow["TaxExportCountry"].ToString();

                            if (aDetailDataRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxPermitNo = null;
                            else
                                aARCNDTLEntity.TaxPermitNo = aDetailDataRow["TaxPermitNo"].ToString();

                            // Amount is always set, converted from its text.
                            aARCNDTLEntity.Amount = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["Amount"].ToString());

                            // For a DBNull cell, ToString gives an empty string, so both tests
                            // fail and the entity keeps its own TaxableAmt; any other value is
                            // converted.
                            if (aDetailDataRow["TaxableAmt"] != DBNull.Value || aDetailDataRow["TaxableAmt"].ToString() != "")
                                aARCNDTLEntity.TaxableAmt
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["TaxableAmt"].ToString());

                            if (aDetailDataRow["Tax"] != DBNull.Value || aDetailDataRow["Tax"].ToString() != "")
                                aARCNDTLEntity.Tax
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["Tax"].ToString());

                            if (aDetailDataRow["TaxAdjustment"] != DBNull.Value || aDetailDataRow["TaxAdjustment"].ToString() != "")
                                aARCNDTLEntity.TaxAdjustment
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["TaxAdjustment"].ToString());

                            // Detail UDF values are copied only when the cell is not DBNull, from
                            // columns named "UDF_" plus the field name.
                            for (int x = 0; x < this.myARCNDTLUDFTable.Count; x++)
                            {
                                if (aDetailDataRow["UDF_" + myARCNDTLUDFTable[x].Name] != DBNull.Value)
                                {
                                    aARCNDTLEntity.UDF[myARCNDTLUDFTable[x].Name] = aDetailDataRow["UDF_" + myARCNDTLUDFTable[x].Name];
                                }
                            }



                        }

                        for (int x = 0; x < this.myARCNUDFTable.Count; x++)
                        {
                            if (row["UDF_" + myARCNUDFTable[x].Name] != DBNull.Value)
                            {
                                aARCNEntity.UDF[myARCNUDFTable[x].Name] = row["UDF_" + myARCNUDFTable[x].Name];
                            }
                        }

                        // Knock-offs are applied after the details, each with its type, document
                        // number and amount.
                        foreach (DataRow dr in myKnockOffTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                        {

                            aARCNEntity.KnockOff(
                                dr["KnockOffDocType"].ToString(),
                                dr["KnockOffDocNo"].ToString(),
                                CYDETOR.Data.Convert.ToDecimal(dr["KnockOffAmt"]));
                        }

                    }
                    else
                    {
                        // For optional Insertion (System can't insert if update use)
                        if (row["DocDate"] != DBNull.Value)
                            aARCNEntity.DocDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);

                        // On update, most fields change only when the import supplies a value, so
                        // blank cells keep what the stored credit note already has.
                        if (row["TaxDate"] != DBNull.Value)
                            aARCNEntity.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(row["TaxDate"]);

                        if (row["DebtorCode"] != DBNull.Value && row["DebtorCode"].ToString().Trim() != "")
                        {
                            // A new debtor also resets CurrencyCode from that debtor's row.
                            // Rows.Find searches DebtorTable by its primary key, and the result is
                            // read at once, so the debtor must be present there.
                            DataRow aDebtorDataRow = DebtorTable.Rows.Find(row["DebtorCode"]);
                            aARCNEntity.DebtorCode = row["DebtorCode"].ToString();
                            aARCNEntity.CurrencyCode = aDebtorDataRow["CurrencyCode"].ToString();
                        }

                        if (row["Description"] != DBNull.Value && row["Description"].ToString().Trim() != "")
                            aARCNEntity.Description = row["Description"].ToString();


                        // A rate that is zero, blank or null leaves the stored rate in place.
                        if (CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]) != 0 && row["CurrencyRate"] != DBNull.Value && row["CurrencyRate"].ToString().Trim() != "")
                            aARCNEntity.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"].ToString());

                        if (CYDETOR.Data.Convert.ToDecimal(row["ToTaxCurrencyRate"]) != 0 && row["ToTaxCurrencyRate"] != DBNull.Value && row["ToTaxCurrencyRate"].ToString().Trim() != "")
                            aARCNEntity.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row["ToTaxCurrencyRate"].ToString());

                        // Unlike the optional fields above, JournalType, OurInvoiceNo and CNType
                        // are always overwritten, and a blank value becomes null.
                        if (row[JOURNALTYPETABLENAME].ToString().Trim().Length == 0)
                            aARCNEntity.JournalType = null;
                        else
                            aARCNEntity.JournalType = row[JOURNALTYPETABLENAME].ToString();

                        if (row["OurInvoiceNo"].ToString().Trim().Length == 0)
                            aARCNEntity.OurInvoiceNo = null;
                        else
                            aARCNEntity.OurInvoiceNo = row["OurInvoiceNo"].ToString();

                        if (row["Note"] != DBNull.Value && row["Note"].ToString().Trim() != "")
                            aARCNEntity.Note = row["Note"].ToString();

                        if (row[CNTYPETABLENAME].ToString().Trim().Length == 0)
                            aARCNEntity.CNType = null;
                        else
                            aARCNEntity.CNType = row[CNTYPETABLENAME].ToString();


                        // IsJournal and InclusiveTax are also always overwritten on update.
                        if (row["IsJournal"].ToString() == "T")
                            aARCNEntity.IsJournal = true;
                        else
                            aARCNEntity.IsJournal = false;

                        if (row["Ref"] != DBNull.Value && row["Ref"].ToString().Trim() != "")
                            aARCNEntity.Ref = row["Ref"].ToString();

                        if (row["RefNo2"] != DBNull.Value && row["RefNo2"].ToString().Trim() != "")
                            aARCNEntity.RefNo2 = row["RefNo2"].ToString();

                        if (row["Reason"] != DBNull.Value && row["Reason"].ToString().Trim() != "")
                            aARCNEntity.Reason = row["Reason"].ToString();

                        aARCNEntity.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);


                        // Existing knock-offs and details are dropped and rebuilt from the import
                        // rows alone, so an update replaces every line instead of merging.
                        aARCNEntity.ClearKnockOff();
                        aARCNEntity.ClearDetails();

                        foreach (DataRow aDetailDataRow in myDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                        {
                            ARAP.ARCN.ARCNDTLEntity aARCNDTLEntity = aARCNEntity.NewDetail();

                            if (aDetailDataRow["AccNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.AccNo = null;
                            else
                                aARCNDTLEntity.AccNo = aDetailDataRow["AccNo"].ToString();

                            aARCNDTLEntity.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["ToAccountRate"]);
                            aARCNDTLEntity.Description = aDetailDataRow["DetailDescription"].ToString();

                            if (aDetailDataRow["DeptNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.DeptNo = null;
                            else
                                aARCNDTLEntity.DeptNo = aDetailDataRow["DeptNo"].ToString();

                            if (aDetailDataRow["ProjNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.ProjNo = null;
                            else
                                aARCNDTLEntity.ProjNo = aDetailDataRow["ProjNo"].ToString();

                            if (aDetailDataRow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxType = null;
                            else
                                aARCNDTLEntity.TaxType = aDetailDataRow[TAXTYPETABLENAME].ToString();

                            if (aDetailDataRow["TaxExportCountry"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxExportCountry = null;
                            else
                                aARCNDTLEntity.TaxExportCountry = aDetailDataRow["TaxExportCountry"].ToString();

                            if (aDetailDataRow["TaxPermitNo"].ToString().Trim().Length == 0)
                                aARCNDTLEntity.TaxPermitNo = null;
                            else
                                aARCNDTLEntity.TaxPermitNo = aDetailDataRow["TaxPermitNo"].ToString();

                            aARCNDTLEntity.Amount = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["Amount"].ToString());

                            if (aDetailDataRow["TaxableAmt"] != DBNull.Value || aDetailDataRow["TaxableAmt"].ToString() != "")
                                aARCNDTLEntity.TaxableAmt
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["TaxableAmt"].ToString());

                            if (aDetailDataRow["Tax"] != DBNull.Value || aDetailDataRow["Tax"].ToString() != "")
                                aARCNDTLEntity.Tax
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["Tax"].ToString());

                            if (aDetailDataRow["TaxAdjustment"] != DBNull.Value || aDetailDataRow["TaxAdjustment"].ToString() != "")
                                aARCNDTLEntity.TaxAdjustment
                                    = CYDETOR.Data.Convert.ToDecimal(aDetailDataRow["TaxAdjustment"].ToString());

                            for (int x = 0; x < this.myARCNDTLUDFTable.Count; x++)
                            {
                                if (aDetailDataRow["UDF_" + myARCNDTLUDFTable[x].Name] != DBNull.Value)
                                {
                                    aARCNDTLEntity.UDF[myARCNDTLUDFTable[x].Name] = aDetailDataRow["UDF_" + myARCNDTLUDFTable[x].Name];
                                }
                            }

                        }

                        for (int x = 0; x < this.myARCNUDFTable.Count; x++)
                        {
                            if (row["UDF_" + myARCNUDFTable[x].Name] != DBNull.Value)
                            {
                                aARCNEntity.UDF[myARCNUDFTable[x].Name] = row["UDF_" + myARCNUDFTable[x].Name];
                            }
                        }


                        foreach (DataRow dr in myKnockOffTable.Select("DocKey = '" + row["DocKey"].ToString() + "'"))
                        {

                            aARCNEntity.KnockOff(
                                dr["KnockOffDocType"].ToString(),
                                dr["KnockOffDocNo"].ToString(),
                                CYDETOR.Data.Convert.ToDecimal(dr["KnockOffAmt"]));
                        }
                    }

                    // Saves under the current login user. A failure throws into the catches below
                    // and leaves IsImported unset.
                    aARCNDataAccess.SaveARCN(aARCNEntity
                        , CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);

                    checkSaved = true;
                    // IsImported marks this row as saved for ClearRowThatImported, which runs
                    // after the loop.
                    row["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // The exception message is kept on the row, so each failed document carries
                    // its own reason.
                    row["StatusDesc"] = ex.Message;

                }
                catch (Exception ex)
                {
                    row["StatusDesc"] = ex.Message;
                }
            }

            // Runs once, after every master has been tried.
            ClearRowThatImported(myMasterTable, myDetailTable);
            return checkSaved;
        }

        /// <summary>
        /// Runs the base debtor-change handling for a row against the existing credit notes in
        /// ARCNTable.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {
            DebtorChanged(rCurrent,ARCNTable, false, false, false);
        }

        #endregion
        #region Unoverride Virtual Methods

        /// <summary>
        /// The base version supplies no schema. CreateInternalTable passes whatever this returns to
        /// SetFieldsLength.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// The base version is empty. It receives the joined DocNo list from LoadARCNRelatedTables,
        /// while ARCNTable and the detail properties read from myDBARCNDataSet.
        /// </summary>
        protected virtual void LoadARCNTable(string docNo)
        {

        }


        /// <summary>
        /// The base version is empty. It receives the joined "RI" and "RD" knock-off numbers, while
        /// ARInvoiceTable and ARDebitNoteTable read from myFKDataSet.
        /// </summary>
        protected virtual void LoadFKTable(string riDocNo, string rdDocNo)
        {

        }

        #endregion

    }
}
