/*
 * Imports debit notes from tab-delimited text in which each row holds both header and line
 * columns, validates them, and saves them as documents. ImportFromTabDelimitedText fills a flat
 * table, has the subclass load the matching stored documents and the lookup tables, and
 * InsertIntoDataSet groups consecutive rows into master and line tables. UpdateDataSet holds the
 * validation rules. It runs once per header and again per line, and leaves Status, Successed and
 * StatusDesc on the master. SaveDataSet creates or updates each master not in error and drops
 * saved rows from the import tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARDN;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARDN
{
    /// <summary>
    /// Instances come from Create, which picks the subclass by server type. The internal
    /// constructor keeps other assemblies from building one without the UDF tables and the import
    /// table that Create sets up. Callers import first, may edit rows and call UpdateDataSet or
    /// DebtorChanged again, and then call SaveDataSet.
    /// </summary>
    public class ImportARDN
    {
        #region Constant

        /// <summary>
        /// Keys of the master and line tables inside myDBARDNDataSet. The ARDN name is also the UDF
        /// table name used for header fields.
        /// </summary>
        protected const string ARDEBITNOTETABLENAME = "ARDN";
        protected const string ARDEBITNOTEDETAILTABLENAME = "ARDNDetail";

        #region Foreign

        /// <summary>
        /// Keys of the lookup tables inside myFKDataSet. DisplayTerm, SalesAgent, DNType and
        /// TaxType are also used as column names in the import, master and line tables, so renaming
        /// one of them changes both the lookup key and the column.
        /// </summary>
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string JOURNALTYPEARDNTABLENAME = "JournalTypeARDN";
        protected const string JOURNALTYPEJOURNALENTRYTABLENAME = "JournalTypeJournalEntry";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string DISPLAYTERMTABLENAME = "DisplayTerm";
        protected const string DNTYPETABLENAME = "DNType";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";
      

        #endregion
        #endregion

        #region Private Field

        /// <summary>
        /// Connection settings passed to every data-access, registry, settings and numbering call.
        /// Create assigns it, and the DBSetting property can replace it.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Flat table that receives every data row of the text. It holds header columns, line
        /// columns, master UDF_ and line UDF_DETAIL_ columns, and the RowNo, Successed, Status and
        /// StatusDesc bookkeeping columns; CreateARDNTable fixes its layout.
        /// </summary>
        private DataTable myImportARDNTable;
        /// <summary>
        /// Master rows built by SplitTable, one per document group, carrying the status columns
        /// that validation writes and SaveDataSet reads. A new instance is created on each import.
        /// </summary>
        private DataTable myARMaster;
        /// <summary>
        /// Line rows built by SplitTable and tied to their master through DocKey. Dtlkey numbers
        /// them from the same counter that produces the DocKey values.
        /// </summary>
        private DataTable myARDetail;
       
        /// <summary>
        /// Stored documents whose DocNo matches the import. ARDNTable and ARDNDetailTable read from
        /// it, and SplitTable clones their schema, so it must be filled before InsertIntoDataSet
        /// runs.
        /// </summary>
        protected DataSet myDBARDNDataSet;
        /// <summary>
        /// Lookup tables for debtors, journal types, terms, agents, debit-note types, projects,
        /// departments, tax types, accounts and currencies. The validation in UpdateDataSet reads
        /// them through the table properties below.
        /// </summary>
        protected DataSet myFKDataSet;

        /// <summary>
        /// Holds myARMaster and myARDetail, joined by MasterDetailRelation, after
        /// InsertIntoDataSet.
        /// </summary>
        protected DataSet myImportARDNDataSet;
        /// <summary>
        /// Header texts of the imported columns in sheet order, upper-cased and trimmed. The
        /// col...Index fields are positions in this array, and the length checks use its entries as
        /// column names; this works because DataTable column lookup by name ignores case.
        /// </summary>
        private string[] myTextCols;

        /// <summary>
        /// Any value other than Update, including null, makes a DocNo that already exists in
        /// ARDNTable put the document in error instead of updating it.
        /// </summary>
        private string duplicateDocNoAction;

        /// <summary>
        /// User-defined field definitions for headers (table ARDN) and for lines (table ARDNDTL).
        /// Create loads both before CreateARDNTable adds one column per field.
        /// </summary>
        private UDFTable myARDNUDFTable;
        private UDFTable myARDNDTLUDFTable;
		/// <summary>
		/// Passed on to ARDNDataAccess and ARDNDB in SaveDataSet.
		/// </summary>
		private bool myAllowByPassTaxTransSeverity = false;
        /// <summary>
        /// Date format used to parse DOCDATE and TAXDATE cells, held as the integer value of
        /// DateTimeUtils.DateFormat.
        /// </summary>
        public int DateTimeOption;

        #region Column Index

        /// <summary>
        /// Positions of each known header in myTextCols, set by TextColumnIndex. A value of -1
        /// means the text had no such column, and the length check for that column is then skipped.
        /// </summary>
        private int colDocKeyIndex;
        private int colRefIndex; 
        private int colRefNo2Index; 
        private int colOurInvoiceNoIndex;
        private int colReasonIndex;
        private int colDueDateIndex;
        private int colCancelledIndex;
        private int colIsJournalIndex;
        private int colDNTypeIndex;
        private int colStatusIndex;        
        private int colDocNoIndex;
        private int colDocDateIndex;
        private int colTaxDateIndex;
        private int colDebtorCodeIndex;
        private int colJournalTypeIndex;        
        private int colDisplayTermIndex;
        private int colSalesAgentIndex;
        private int colDescriptionIndex;
        private int colCurrencyRateIndex;
        private int colToTaxCurrencyRateIndex;
        private int colCurrencyCodeIndex;
        private int colInclusiveTaxIndex;
        private int colNoteIndex;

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

        #endregion
        #endregion

        #region public Field

        /// <summary>
        /// The Col...Index properties expose these positions read-only. They hold 0 until
        /// TextColumnIndex runs during the first import.
        /// </summary>
        public int ColDocKeyIndex
        {
            get { return colDocKeyIndex; }
            
        }
        public int ColRefIndex
        {
            get { return colRefIndex; }
            
        }
        public int ColRefNo2Index
        {
            get { return colRefNo2Index; }
            
        }
        public int ColOurInvoiceNoIndex
        {
            get { return colOurInvoiceNoIndex; }
            
        }
        public int ColReasonIndex
        {
            get { return colReasonIndex; }
            
        }
        public int ColDueDateIndex
        {
            get { return colDueDateIndex; }
            
        }
        public int ColCancelledIndex
        {
            get { return colCancelledIndex; }
            
        }
        public int ColIsJournalIndex
        {
            get { return colIsJournalIndex; }
            
        }
        public int ColDNTypeIndex
        {
            get { return colDNTypeIndex; }
            
        }
        public int ColStatusIndex
        {
            get { return colStatusIndex; }
            
        }
        public int ColDocNoIndex
        {
            get { return colDocNoIndex; }
            
        }
        public int ColDocDateIndex
        {
            get { return colDocDateIndex; }
            
        }
        public int ColTaxDateIndex
        {
            get { return colTaxDateIndex; }
            
        }
        public int ColDebtorCodeIndex
        {
            get { return colDebtorCodeIndex; }
            
        }
        public int ColJournalTypeIndex
        {
            get { return colJournalTypeIndex; }
            
        }
        public int ColDisplayTermIIndex
        {
            get { return colDisplayTermIndex; }
            
        }
        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
            
        }
        public int ColDescriptionIndex
        {
            get { return colDescriptionIndex; }
            
        }
        public int ColCurrencyRateIndex
        {
            get { return colCurrencyRateIndex; }
          
        }
        public int ColToTaxCurrencyRateIndex
        {
            get { return colToTaxCurrencyRateIndex; }
           
        }
        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
           
        }
        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
            
        }
        public int ColNoteIndex
        {
            get { return colNoteIndex; }
            
        }

        public int ColAccNoIndex
        {
            get { return colAccNoIndex; }
            
        }
        public int ColToAccountRateIndex
        {
            get { return colToAccountRateIndex; }
            
        }
        public int ColDetailDescriptionIndex
        {
            get { return colDetailDescriptionIndex; }
            
        }
        public int ColProjNoIndex
        {
            get { return colProjNoIndex; }
            
        }
        public int ColDeptNoIndex
        {
            get { return colDeptNoIndex; }
            
        }
        public int ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
          
        }
        public int ColTaxExportCountryIndex
        {
            get { return colTaxExportCountryIndex; }
            
        }
        public int ColTaxPermitNoIndex
        {
            get { return colTaxPermitNoIndex; }
            
        }
        public int ColTaxableAmtIndex
        {
            get { return colTaxableAmtIndex; }
            
        }
        public int ColTaxIndex
        {
            get { return colTaxIndex; }
            
        }
        public int ColTaxAdjustmentIndex
        {
            get { return colTaxAdjustmentIndex; }
           
        }
        public int ColAmountIndex
        {
            get { return colAmountIndex; }
            
        }       

        /// <summary>
        /// Replacing this table bypasses the columns that CreateARDNTable builds.
        /// ImportFromTabDelimitedText clears it and expects those columns, RowNo and DocNo among
        /// them.
        /// </summary>
        public DataTable ImportARDNTable
        {
            get { return myImportARDNTable; }
            set { myImportARDNTable = value; }
        }
        /// <summary>
        /// Rows of stored documents. UpdateDataSet and SaveDataSet choose between a new and an
        /// existing document by filtering this table on DocNo, so it must be loaded for the DocNo
        /// values being imported.
        /// </summary>
        public DataTable ARDNTable
        {
            get { return myDBARDNDataSet.Tables[ARDEBITNOTETABLENAME]; }

        }
        public DataTable ARDNDetailTable
        {
            get { return myDBARDNDataSet.Tables[ARDEBITNOTEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Null until the first InsertIntoDataSet. Each import replaces the master and line
        /// instances, so a reference taken earlier points to the old table.
        /// </summary>
        public DataTable ImportARDNDetailTable
        {
            get { return myARDetail; }
        }
        public DataTable ImportARDNMasterTable
        {
            get { return myARMaster; }
        }
        /// <summary>
        /// The lookup tables below are used with Rows.Contains and Rows.Find, which need a primary
        /// key on each table. The imported code, such as DebtorCode, is the value searched for.
        /// </summary>
        public DataTable DebtorTable
        {
            get { return myFKDataSet.Tables[DEBTORTABLENAME]; }

        }

        public DataTable JournalTypeARDNTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEARDNTABLENAME]; }
        } 
        public DataTable JournalTypeJournalEntryTable
        {
            get { return myFKDataSet.Tables[JOURNALTYPEJOURNALENTRYTABLENAME]; }
        }
        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }
        public DataTable DisplayTermTable
        {
            get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; }

        }

        public DataTable DNTypeTable
        {
            get { return myFKDataSet.Tables[DNTYPETABLENAME]; }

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
        public DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }

        }
        public DataTable CurrencyTable
        {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }

        }

        #region DataSet
        /// <summary>
        /// Gives direct access to myDBARDNDataSet, the data set behind ARDNTable and
        /// ARDNDetailTable.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return myDBARDNDataSet; }
            set { myDBARDNDataSet = value; }
        }
        /// <summary>
        /// Setting this leaves the column index fields pointing at the old positions until
        /// TextColumnIndex runs again inside InsertIntoDataSet.
        /// </summary>
        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }
        #endregion
        public string DuplicateDocNoAction
        {
            set { duplicateDocNoAction = value; }
            get { return duplicateDocNoAction; }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        #region Error
        /// <summary>
        /// Collects messages for unknown header names and for cells that could not be converted
        /// during ImportFromTabDelimitedText, and is reset at the start of each import.
        /// Per-document validation text goes to the master's StatusDesc instead.
        /// </summary>
        private string myError;
        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }
        #endregion

        /// <summary>
        /// Font and size handed to Rtf.ToRichText whenever a RichText UDF value is converted.
        /// </summary>
        public string RichTextFont { get; set; }
        public int RichTextSize { get; set; }

        public bool AllowByPassTaxTransSeverity
        {
            set { myAllowByPassTaxTransSeverity = value; }
            get { return myAllowByPassTaxTransSeverity; }
        }
        #endregion

        #region contractor
        //prevent from public contractor
        internal ImportARDN()
        {

        }
        /// <summary>
        /// Only SQL server settings produce an instance (ImportARDNSQL); any other server type goes
        /// to ThrowServerTypeNotSupportedException. The UDF tables are loaded before
        /// CreateARDNTable because that method adds one column per UDF.
        /// </summary>
        public static ImportARDN Create(DBSetting dbSetting)
        {

            ImportARDN defaultObject = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                defaultObject = new ImportARDNSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            defaultObject.myDBSetting = dbSetting;
            defaultObject.myARDNUDFTable = new UDFTable(ARDEBITNOTETABLENAME, dbSetting);
            defaultObject.myARDNDTLUDFTable = new UDFTable("ARDNDTL", dbSetting);
            // Builds the flat import table now, so ImportARDNTable already has its columns before
            // any import.
            defaultObject.CreateARDNTable();

            return defaultObject;
        }
        #endregion


        #region public method
        /// <summary>
        /// Row 0 of the parsed text is the header, and every later row becomes one import row.
        /// Returns false when the text has no rows, when no header reads DOCNO, or when no data
        /// rows end up in the table. An unknown header adds a message to Error but does not stop
        /// the import, and its cells are ignored.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            this.myError = "";
            // StringHelper splits the text into a table whose first row still holds the header
            // texts.
            DataTable tempTable = CYDETOR.Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tempTable.Rows.Count == 0)
                return false;
            // Header texts are trimmed and upper-cased so the comparisons below and in
            // TextColumnIndex can use fixed upper-case names such as DOCNO and DOCDATE.
            this.myTextCols = new string[tempTable.Columns.Count];
            for (int i = 0; i < tempTable.Columns.Count; i++)
            {
                this.myTextCols[i] = tempTable.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }
            // Removes rows left from a previous import; the column layout stays.
            this.myImportARDNTable.Clear();
            bool colDocNo = false;
            foreach (string colName in this.myTextCols)
            {
                if (colName.ToUpperInvariant().Trim() == "DOCNO")
                {
                    colDocNo = true;
                }

                // Contains ignores case, so the upper-cased header DOCNO matches the DocNo column.
                // A header with no matching column only adds a message.
                if (!this.myImportARDNTable.Columns.Contains(colName))
                {
                    this.myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, colName) + Environment.NewLine;
                }
            }
            // Without a DocNo column, rows can be neither grouped by document nor matched to
            // stored documents, so the import stops here.
            if (!colDocNo)
            {
                return false;
            }
            // Starts at 1 to skip the header row. The cell at position t belongs to the column
            // named myTextCols[t].
            for (int i = 1; i < tempTable.Rows.Count; i++)
            {
                DataRow rowText = tempTable.Rows[i];
                DataRow rowARDN = this.myImportARDNTable.NewRow();
                rowARDN.BeginEdit();
                for (int t = 0; t < this.myTextCols.Length; t++)
                {
                    string colName = this.myTextCols[t];
                    // IndexOf also ignores case and gives -1 for a header with no matching column;
                    // such cells are skipped.
                    int colIndex = this.myImportARDNTable.Columns.IndexOf(colName);
                    if (colIndex >= 0)
                    {
                        // When a non-blank cell cannot be converted to its column type, the message
                        // goes to Error and the cell keeps its default or DBNull. The row is still
                        // added.
                        try
                        {
                            // && binds tighter than ||, so DOCDATE cells always go through
                            // ParseDate, while TAXDATE cells do so only when they hold text. A
                            // blank TAXDATE falls through to the plain assignment at the bottom
                            // and lands in the catch, which stays silent for blank cells.
                            if (colName == "DOCDATE" || colName == "TAXDATE" && rowText[t].ToString().Length > 0)
                            {
                                // DateTimeOption selects the format that ParseDate uses for this
                                // cell.
                                DateTimeUtils.DateFormat df = (DateTimeUtils.DateFormat) DateTimeOption;
                                rowARDN[colName] = DateTimeUtils.ParseDate(rowText[t].ToString(), df);
                                DateTimeOption = (int)df;
                            }
                            else if (colName.StartsWith("UDF_"))
                            {
                                // UDF columns are recognised by their prefix, which also covers
                                // the UDF_DETAIL_ columns. The UDFType extended property set by
                                // AddColumn decides whether the text is wrapped as rich text with
                                // RichTextFont and RichTextSize.
                                if (rowARDN.Table.Columns[colIndex].ExtendedProperties["UDFType"].ToString() ==
                                    UDFType.RichText.ToString())
                                {
                                    rowARDN[colIndex] = Rtf.ToRichText(RichTextFont, RichTextSize, rowText[t].ToString().TrimEnd());
                                }
                                else
                                {
                                    rowARDN[colIndex] = rowText[t].ToString().TrimEnd();
                                }
                            }
                            else
                            {
                                // Other cells are assigned as text with trailing blanks removed,
                                // and the DataColumn converts them to its type. A failed
                                // conversion goes to the catch below.
                                rowARDN[colIndex] = rowText[t].ToString().TrimEnd();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (rowText[t].ToString().Trim().Length > 0)
                                myError += ex.Message + Environment.NewLine;
                        }
                    }
                }
                // RowNo is the row's position after the header, so the first data row gets 1.
                rowARDN["RowNo"] = i;

                rowARDN.EndEdit();
                this.myImportARDNTable.Rows.Add(rowARDN);

            }

            // Gathers the DocNo of every row so that LoadARDNTable can fetch only the stored
            // documents with those numbers.
            List<string> docList = new List<string>();

            foreach (DataRow row in myImportARDNTable.Rows)
            {
                docList.Add(row["DocNo"].ToString().Trim());
            }
            LoadARDNTable(StringHelper.ToList2String(docList.ToArray()));

            // The lookup tables must be loaded before InsertIntoDataSet, because the validation it
            // triggers reads them.
            LoadFKTable();
            this.InsertIntoDataSet();
            this.myImportARDNTable.AcceptChanges();
            if (this.myImportARDNTable.Rows.Count > 0)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// Builds the master and line tables and validates them in two passes. SplitTable validates
        /// each header alone as its master row is created; this loop then validates the header
        /// again with each of its lines and totals the line amounts. A master with no lines keeps
        /// the header-only result.
        /// </summary>
        private void InsertIntoDataSet()
        {
            // Must run before SplitTable, because the first validation pass inside SplitTable
            // calls CheckStringLength, which reads the column index fields.
            TextColumnIndex();
            this.SplitTable();
            foreach (DataRow masterRow in myARMaster.Rows)
            {
                decimal totalAmount = 0;
                // Finds this document's lines through the DocKey value that SplitTable gave both
                // tables.
                string filter = "DocKey = '" + masterRow["DocKey"].ToString() + "'";
                DataRow[] rows = myARDetail.Select(filter);
                bool lineFailed = false;
                string lineErrors = "";
                foreach (DataRow detailRow in rows)
                {
                    // Each call clears and rewrites the master's StatusDesc, Status and Successed,
                    // so one line's result must be read right after its call.
                    this.UpdateDataSet(masterRow, detailRow, true);
                    if (!Convert.ToBoolean(masterRow["Successed"]))
                    {
                        lineFailed = true;
                        // Collects a failing line's whole StatusDesc only if that exact text is
                        // not already in the collected errors. Two lines with identical messages
                        // therefore add it once, while differing texts are appended one after
                        // another.
                        if (!lineErrors.Contains(masterRow["StatusDesc"].ToString()))
                            lineErrors += masterRow["StatusDesc"].ToString();
                    }
                    // Example: lines of 100.00 and 25.50 give a TotalAmount of 125.50. Amounts of
                    // failed lines are counted too.
                    totalAmount = totalAmount + Convert.ToDecimal(detailRow["Amount"]);
                }
                // Any failing line puts the whole document in error, even when the last line
                // passed, although that line's call was the last to write Status.
                if (lineFailed)
                {
                    masterRow["Successed"] = false;
                    masterRow["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    masterRow["StatusDesc"] = lineErrors;
                }
                // TotalAmount is written whether or not the document is in error.
                masterRow["TotalAmount"] = totalAmount;
            }


            // A new DataSet is needed each time because a DataTable can belong to only one
            // DataSet, and SplitTable has just created new master and line tables.
            myImportARDNDataSet = new DataSet();
            myImportARDNDataSet.Tables.Add(myARMaster);
            myImportARDNDataSet.Tables.Add(myARDetail);
            // Passing false adds the relation without creating constraints, so a line whose DocKey
            // has no master row raises no error.
            myImportARDNDataSet.Relations.Add("MasterDetailRelation", myARMaster.Columns["DocKey"], myARDetail.Columns["DocKey"], false);
        }
        /// <summary>
        /// Saves each master whose Status is not the error code, one document at a time. A failure
        /// on one document is written to its StatusDesc, and the loop goes on. Returns true when at
        /// least one document was saved. Saved masters and their lines are then removed from the
        /// import tables, and ARDNTable is reloaded.
        /// </summary>
        public bool SaveDataSet()
        {

            bool success = false;
            myImportARDNTable.AcceptChanges();
            ARDNDataAccess ardnDA = ARDNDataAccess.Create(myDBSetting);
            // An entity from NewARDN is created here; inside the loop it is replaced either by the
            // stored document or by a fresh NewARDN.
            ARDNEntity ardnEnt = ardnDA.NewARDN();
			ardnDA.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
            foreach (DataRow dtr in myARMaster.Rows)
            {
                try
                {
                    // Masters left in error by validation are not saved and keep their StatusDesc.
                    if (dtr["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        continue;
                    }
                    try
                    {
                        // A DocNo found among the loaded stored documents means the document is
                        // updated, and the stored entity is fetched by the DocKey of the first
                        // match. Any exception during this lookup is treated as not found, so a
                        // new document is built.
                        DataRow[] rows = this.ARDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(dtr["DocNo"].ToString().Trim()) + "'");
                        if (rows.Length != 0)
                        {
                            ardnEnt = ardnDA.GetARDN(Convert.ToInt64(rows[0]["DocKey"]));
                        }
                        else
                        {
                            ardnEnt = null;
                        }
                    }
                    catch (Exception)
                    {
                        //mean document not exist
                        //continue, create new document
                        ardnEnt = null;
                    }
                    // New document: every header field is copied from the master, blank optional
                    // codes become null, and each line is built from scratch.
                    if (ardnEnt == null)
                    {
                        ardnEnt = ardnDA.NewARDN();
                        ardnEnt.DebtorCode = dtr["DebtorCode"].ToString();
                        // The placeholder <<NEW>>, in any case and trimmed, asks for the next
                        // number: from the JE series for journal documents and from the DN series
                        // otherwise, both dated by DocDate. The generated number is written back
                        // into the master row before the entity takes it.
                        if (dtr["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>")
                        {
                            CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                            string docNo = "";
                            // IsJournal is compared with the exact text T; any other text counts
                            // as not a journal, here and below.
                            if (dtr["IsJournal"].ToString() == "T")
                            {
                                docNo = doc.IncreaseNextNumber("JE", "", Convert.ToDateTime(dtr["DocDate"]));
                            }
                            else
                            {
                                docNo = doc.IncreaseNextNumber("DN", "", Convert.ToDateTime(dtr["DocDate"]));
                            }
                            dtr["DocNo"] = docNo;
                        }
                        ardnEnt.DocNo = dtr["DocNo"].ToString();
                        ardnEnt.DocDate = Convert.ToDateTime(dtr["DocDate"]);
                        ardnEnt.TaxDate = Convert.ToDBDateTime(dtr["TaxDate"]);
                        ardnEnt.CurrencyCode = dtr["CurrencyCode"].ToString();
                        ardnEnt.CurrencyRate = Convert.ToDecimal(dtr["CurrencyRate"]);
                        // ToTaxCurrencyRate is copied only when it is non-zero and non-blank;
                        // otherwise the entity keeps its own value.
                        if (Convert.ToDecimal(dtr["ToTaxCurrencyRate"]) != 0
                            && dtr["ToTaxCurrencyRate"] != DBNull.Value
                            && dtr["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            ardnEnt.ToTaxCurrencyRate = Convert.ToDecimal(dtr["ToTaxCurrencyRate"]);
                        }
                        // DisplayTerm, SalesAgent and DNType are read through the lookup table
                        // name constants, which double as column names.
                        ardnEnt.DisplayTerm = dtr[DISPLAYTERMTABLENAME].ToString();
                        if (dtr[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                        {
                            ardnEnt.SalesAgent = null;
                        }
                        else
                        {
                            ardnEnt.SalesAgent = dtr[SALESAGENTTABLENAME].ToString();
                        }
                        ardnEnt.Description = dtr["Description"].ToString();
                        ardnEnt.JournalType = dtr["JournalType"].ToString();
                        ardnEnt.OurInvoiceNo = dtr["OurInvoiceNo"].ToString();
                        ardnEnt.Note = dtr["Note"].ToString();
                        if (dtr[DNTYPETABLENAME].ToString().Trim().Length == 0)
                        {
                            ardnEnt.DNType = null;
                        }
                        else
                        {
                            ardnEnt.DNType = dtr[DNTYPETABLENAME].ToString();
                        }
                        if (dtr["IsJournal"].ToString() == "T")
                        {
                            ardnEnt.IsJournal = true;
                        }
                        else
                        {
                            ardnEnt.IsJournal = false;
                        }
                        ardnEnt.Ref = dtr["Ref"].ToString();
                        ardnEnt.RefNo2 = dtr["RefNo2"].ToString();
                        ardnEnt.Reason = dtr["Reason"].ToString();
                        // InclusiveTax is held as text in the import and is turned into a boolean
                        // by Convert.TextToBoolean.
                        ardnEnt.InclusiveTax = Convert.TextToBoolean(dtr["InclusiveTax"]);
                        // Lines are matched to this master by DocKey, and each one becomes a new
                        // detail entity.
                        string filter = "DocKey = '" + dtr["DocKey"].ToString() + "'";
                        DataRow[] rows = myARDetail.Select(filter);
                        foreach (DataRow dtlrow in rows)
                        {
                            // Blank AccNo, description, department, project, tax type, export
                            // country and permit number become null rather than empty text.
                            ARDNDTLEntity dtlEnt = ardnEnt.NewDetail();
                            if (dtlrow["AccNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.AccNo = null;
                            }
                            else
                            {
                                dtlEnt.AccNo = dtlrow["AccNo"].ToString();
                            }
                            // The import table gives ToAccountRate a default of 1, so a line whose
                            // cell was absent or blank carries 1 through to here.
                            dtlEnt.ToAccountRate = Convert.ToDecimal(dtlrow["ToAccountRate"]);

                            if (dtlrow["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.Description = null;
                            }
                            else
                            {
                                dtlEnt.Description = dtlrow["DetailDescription"].ToString();
                            }
                            if (dtlrow["DeptNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.DeptNo = null;
                            }
                            else
                            {
                                dtlEnt.DeptNo = dtlrow["DeptNo"].ToString();
                            }
                            if (dtlrow["ProjNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.ProjNo = null;
                            }
                            else
                            {
                                dtlEnt.ProjNo = dtlrow["ProjNo"].ToString();
                            }
                            if (dtlrow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxType = null;
                            }
                            else
                            {
                                dtlEnt.TaxType = dtlrow[TAXTYPETABLENAME].ToString();
                            }
                            if (dtlrow["TaxExportCountry"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxExportCountry = null;
                            }
                            else
                            {
                                dtlEnt.TaxExportCountry = dtlrow["TaxExportCountry"].ToString();
                            }
                            if (dtlrow["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxPermitNo = null;
                            }
                            else
                            {
                                dtlEnt.TaxPermitNo = dtlrow["TaxPermitNo"].ToString();
                            }
                            // Amount goes through its text form before Convert.ToDecimal.
                            dtlEnt.Amount = Convert.ToDecimal(dtlrow["Amount"].ToString());

                            // DBNull.Value.ToString() is empty, so this test passes exactly when
                            // the cell is not DBNull. TaxableAmt, Tax and TaxAdjustment are copied
                            // only in that case.
                            if (dtlrow["TaxableAmt"] != DBNull.Value || dtlrow["TaxableAmt"].ToString() != "")
                            {
                                dtlEnt.TaxableAmt = Convert.ToDecimal(dtlrow["TaxableAmt"].ToString());
                            }
                            if (dtlrow["Tax"] != DBNull.Value || dtlrow["Tax"].ToString() != "")
                            {
                                dtlEnt.Tax = Convert.ToDecimal(dtlrow["Tax"].ToString());
                            }
                            if (dtlrow["TaxAdjustment"] != DBNull.Value || dtlrow["TaxAdjustment"].ToString() != "")
                            {
                                dtlEnt.TaxAdjustment = Convert.ToDecimal(dtlrow["TaxAdjustment"].ToString());
                            }
                            // Line UDF values are read from the UDF_ columns of the line table,
                            // which InsertIntoDetailTable filled from the import's UDF_DETAIL_
                            // columns. A DBNull cell leaves the entity's value as it is.
                            for (int i = 0; i < myARDNDTLUDFTable.Count; i++)
                            {
                                if (dtlrow["UDF_" + myARDNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    dtlEnt.UDF[myARDNDTLUDFTable[i].Name] = dtlrow["UDF_" + myARDNDTLUDFTable[i].Name];
                                }
                            }

                        }
                        // Header UDF values are copied the same way from the master's UDF_
                        // columns.
                        for (int i = 0; i < myARDNUDFTable.Count; i++)
                        {
                            if (dtr["UDF_" + myARDNUDFTable[i].Name] != DBNull.Value)
                            {
                                ardnEnt.UDF[myARDNUDFTable[i].Name] = dtr["UDF_" + myARDNUDFTable[i].Name];
                            }
                        }
                    }
                    else
                    {
                        // Existing document: only non-blank imported header fields overwrite the
                        // stored values. A new DebtorCode also resets CurrencyCode to that
                        // debtor's currency.
                        if (dtr["DebtorCode"] != DBNull.Value && dtr["DebtorCode"].ToString().Trim() != "")
                        {
                            ardnEnt.DebtorCode = dtr["DebtorCode"].ToString();
                            DataRow debtorRow = DebtorTable.Rows.Find(dtr["DebtorCode"]);
                            // Rows.Find relies on the debtor existing; UpdateDataSet has already
                            // put masters with an unknown non-blank DebtorCode in error, and those
                            // are skipped above.
                            ardnEnt.CurrencyCode = debtorRow["CurrencyCode"].ToString();
                        }
                        if (dtr["DocDate"] != DBNull.Value)
                        {
                            ardnEnt.DocDate = Convert.ToDateTime(dtr["DocDate"]);
                        }
                        if (dtr["TaxDate"] != DBNull.Value)
                        {
                            ardnEnt.TaxDate = Convert.ToDBDateTime(dtr["TaxDate"]);
                        }

                        // A zero or blank imported rate leaves the stored CurrencyRate. Example: a
                        // stored rate of 4.20 with an imported 0 stays at 4.20, while an imported
                        // 4.35 replaces it.
                        if (Convert.ToDecimal(dtr["CurrencyRate"]) != 0
                            && dtr["CurrencyRate"] != DBNull.Value
                            && dtr["CurrencyRate"].ToString().Trim() != "")
                        {
                            ardnEnt.CurrencyRate = Convert.ToDecimal(dtr["CurrencyRate"].ToString());
                        }
                        if (Convert.ToDecimal(dtr["ToTaxCurrencyRate"]) != 0
                            && dtr["ToTaxCurrencyRate"] != DBNull.Value
                            && dtr["ToTaxCurrencyRate"].ToString().Trim() != "")
                        {
                            ardnEnt.ToTaxCurrencyRate = Convert.ToDecimal(dtr["ToTaxCurrencyRate"].ToString());
                        }

                        if (dtr["JournalType"] != DBNull.Value && dtr["JournalType"].ToString().Trim() != "")
                        {
                            ardnEnt.JournalType = dtr["JournalType"].ToString();
                        }

                        if (dtr["OurInvoiceNo"].ToString().Trim().Length != 0)
                        {
                            ardnEnt.OurInvoiceNo = dtr["OurInvoiceNo"].ToString();
                        }
                        if (dtr[DISPLAYTERMTABLENAME] != DBNull.Value && dtr[DISPLAYTERMTABLENAME].ToString().Trim() != "")
                        {
                            ardnEnt.DisplayTerm = dtr[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (dtr[SALESAGENTTABLENAME] != DBNull.Value && dtr[SALESAGENTTABLENAME].ToString().Trim() != "")
                        {
                            ardnEnt.SalesAgent = dtr[SALESAGENTTABLENAME].ToString();
                        }
                        if (dtr["Description"] != DBNull.Value && dtr["Description"].ToString().Trim() != "")
                        {
                            ardnEnt.Description = dtr["Description"].ToString();
                        }
                        if (dtr["Note"] != DBNull.Value && dtr["Note"].ToString().Trim() != "")
                        {
                            ardnEnt.Note = dtr["Note"].ToString();
                        }
                        if (dtr[DNTYPETABLENAME] != DBNull.Value && dtr[DNTYPETABLENAME].ToString().Trim() != "")
                        {
                            ardnEnt.DNType = dtr[DNTYPETABLENAME].ToString();
                        }
                        // IsJournal is always overwritten, whether or not the cell is blank.
                        if (dtr["IsJournal"].ToString() == "T")
                        {
                            ardnEnt.IsJournal = true;
                        }
                        else
                        {
                            ardnEnt.IsJournal = false;
                        }
                        if (dtr["Ref"] != DBNull.Value && dtr["Ref"].ToString().Trim() != "")
                        {
                            ardnEnt.Ref = dtr["Ref"].ToString();
                        }
                        if (dtr["RefNo2"] != DBNull.Value && dtr["RefNo2"].ToString().Trim() != "")
                        {
                            ardnEnt.RefNo2 = dtr["RefNo2"].ToString();
                        }
                        if (dtr["Reason"] != DBNull.Value && dtr["Reason"].ToString().Trim() != "")
                        {
                            ardnEnt.Reason = dtr["Reason"].ToString();
                        }
                        // InclusiveTax is always set from the imported text, even for an existing
                        // document.
                        ardnEnt.InclusiveTax = Convert.TextToBoolean(dtr["InclusiveTax"]);
                        // All stored lines are dropped and replaced by the imported lines, so an
                        // update must list every line the document should keep.
                        ardnEnt.ClearDetails();

                        string filter = "DocKey = '" + dtr["DocKey"].ToString() + "'";
                        DataRow[] rows = myARDetail.Select(filter);
                        foreach (DataRow dtlrow in rows)
                        {
                            ARDNDTLEntity dtlEnt = ardnEnt.NewDetail();
                            if (dtlrow["AccNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.AccNo = null;
                            }
                            else
                            {
                                dtlEnt.AccNo = dtlrow["AccNo"].ToString();
                            }
                            dtlEnt.ToAccountRate = Convert.ToDecimal(dtlrow["ToAccountRate"]);

                            if (dtlrow["DetailDescription"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.Description = null;
                            }
                            else
                            {
                                dtlEnt.Description = dtlrow["DetailDescription"].ToString();
                            }
                            if (dtlrow["DeptNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.DeptNo = null;
                            }
                            else
                            {
                                dtlEnt.DeptNo = dtlrow["DeptNo"].ToString();
                            }
                            if (dtlrow["ProjNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.ProjNo = null;
                            }
                            else
                            {
                                dtlEnt.ProjNo = dtlrow["ProjNo"].ToString();
                            }
                            if (dtlrow[TAXTYPETABLENAME].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxType = null;
                            }
                            else
                            {
                                dtlEnt.TaxType = dtlrow[TAXTYPETABLENAME].ToString();
                            }
                            if (dtlrow["TaxExportCountry"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxExportCountry = null;
                            }
                            else
                            {
                                dtlEnt.TaxExportCountry = dtlrow["TaxExportCountry"].ToString();
                            }
                            if (dtlrow["TaxPermitNo"].ToString().Trim().Length == 0)
                            {
                                dtlEnt.TaxPermitNo = null;
                            }
                            else
                            {
                                dtlEnt.TaxPermitNo = dtlrow["TaxPermitNo"].ToString();
                            }
                            dtlEnt.Amount = Convert.ToDecimal(dtlrow["Amount"].ToString());

                            if (dtlrow["TaxableAmt"] != DBNull.Value || dtlrow["TaxableAmt"].ToString() != "")
                            {
                                dtlEnt.TaxableAmt = Convert.ToDecimal(dtlrow["TaxableAmt"].ToString());
                            }
                            if (dtlrow["Tax"] != DBNull.Value || dtlrow["Tax"].ToString() != "")
                            {
                                dtlEnt.Tax = Convert.ToDecimal(dtlrow["Tax"].ToString());
                            }
                            if (dtlrow["TaxAdjustment"] != DBNull.Value || dtlrow["TaxAdjustment"].ToString() != "")
                            {
                                dtlEnt.TaxAdjustment = Convert.ToDecimal(dtlrow["TaxAdjustment"].ToString());
                            }
                            for (int i = 0; i < myARDNDTLUDFTable.Count; i++)
                            {
                                if (dtlrow["UDF_" + myARDNDTLUDFTable[i].Name] != DBNull.Value)
                                {
                                    dtlEnt.UDF[myARDNDTLUDFTable[i].Name] = dtlrow["UDF_" + myARDNDTLUDFTable[i].Name];
                                }
                            }
                        }
                        for (int i = 0; i < myARDNUDFTable.Count; i++)
                        {
                            if (dtr["UDF_" + myARDNUDFTable[i].Name] != DBNull.Value)
                            {
                                ardnEnt.UDF[myARDNUDFTable[i].Name] = dtr["UDF_" + myARDNUDFTable[i].Name];
                            }
                        }
                    }
                    // The same ARDNDB save handles new and existing entities.
                    ARDNDB ardnDB = new ARDNDB(myDBSetting);
					ardnDB.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;
                    ardnDB.Save(ardnEnt);

                    // Set once any document has been saved; later failures do not reset it.
                    success = true;
                    // IsImported marks the master for removal by ClearRowThatImported.
                    dtr["IsImported"] = true;
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // AppException and all other exceptions are handled alike: the message
                    // replaces StatusDesc, Status is left as it was, and the row stays in the
                    // tables for another attempt.
                    dtr["StatusDesc"] = ex.Message;
                }
                catch (System.Exception ex)
                {
                    dtr["StatusDesc"] = ex.Message;
                }
            }
            // Removing saved masters leaves only unsaved or failed documents in the master and
            // line tables.
            ClearRowThatImported();
            myImportARDNTable.AcceptChanges();
            // The DocNo list comes from the flat import table, which still holds every row of the
            // text, so the reload covers saved and unsaved documents alike.
            List<string> docList = new List<string>();
            foreach (DataRow row in myImportARDNTable.Rows)
            {
                docList.Add(row["DocNo"].ToString().Trim());
            }
            LoadARDNTable(StringHelper.ToList2String(docList.ToArray()));
            return success;
        }
        private void ClearRowThatImported()
        {

            // Select returns an array of the matching rows, so rows can be removed from the tables
            // while the loop walks that array. The filter matches only masters marked by
            // SaveDataSet.
            foreach (DataRow masterRow in myARMaster.Select("IsImported = True"))
            {

                foreach (DataRow detailRow in myARDetail.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'"))
                {
                    myARDetail.Rows.Remove(detailRow);
                }
                myARMaster.Rows.Remove(masterRow);
            }
        }
        /// <summary>
        /// Validates one master row, and one of its lines when rDetail is given, then sets
        /// Successed and Status to NEW, UPDATE or the error code. Every failure appends a localized
        /// message to the master's StatusDesc, so line errors are reported on the master. For a new
        /// document it first fills a missing currency, term, sales agent, rate and journal type
        /// with defaults. InsertIntoMasterTable calls it with no line, and InsertIntoDataSet calls
        /// it once per line.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, bool isFirstRun)
        {
            bool success = true;
            bool hasNoExistInDB = false;
            // Earlier messages are removed so that repeated calls on the same row do not pile up
            // text.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
            {
                //clear for upload
                rCurrent["StatusDesc"] = DBNull.Value;
            }

            // A document is new when its DocNo is blank or not in ARDNTable. A blank DocNo is
            // then reported by the new-document checks below.
            if (rCurrent["DocNo"].ToString().Trim().Length == 0 || this.ARDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
            {
                hasNoExistInDB = true;
            }
            // Defaults and most required-field rules apply only to new documents. An update may
            // leave fields blank, and SaveDataSet then keeps the stored values.
            if (hasNoExistInDB)
            {
                // A blank currency, display term or sales agent takes the debtor's value before
                // the checks below test it.
                if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"]) && hasNoExistInDB)
                {
                    //set default
                    DataRow defaultDebtorCode = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0)
                    {
                        rCurrent["CurrencyCode"] = defaultDebtorCode["CurrencyCode"];
                    }
                    if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0)
                    {
                        rCurrent[DISPLAYTERMTABLENAME] = defaultDebtorCode[DISPLAYTERMTABLENAME];
                    }
                    if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length == 0)
                    {
                        rCurrent[SALESAGENTTABLENAME] = defaultDebtorCode[SALESAGENTTABLENAME];
                    }
                }

                // A blank DocNo is reported here and also by CheckRequiredColumn further down.
                if (rCurrent["DocNo"].ToString().Trim().Length == 0)
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine;
                    rCurrent.EndEdit();

                }

                // A zero rate is derived from the currency: the local currency from GeneralSetting
                // gets 1, and any other code takes its rate from CurrencyTable. Example: an
                // imported rate of 0 with a foreign code whose CurrencyTable row holds 4.20 ends
                // at 4.20. A code missing from CurrencyTable fails.
                if (Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                    && rCurrent["CurrencyCode"].ToString().Trim().Length != 0)
                {
                    string code = rCurrent["CurrencyCode"].ToString();
                    if (code == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                    else
                    {

                        DataRow currencyRow = this.CurrencyTable.Rows.Find(code);
                        if (currencyRow != null)
                        {
                            rCurrent["CurrencyRate"] = currencyRow["CurrencyRate"];
                        }
                        else
                        {
                            success = false;
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate);

                        }

                    }
                }

                // A blank journal type is read from the registry: the journal-entry default when
                // IsJournal is T, and the debit-note default otherwise.
                if (rCurrent["IsJournal"].ToString().Trim() == "T")
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string journalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.JournalEntryJournalTypeID());
                        rCurrent["JournalType"] = journalType;
                    }


                }
                else
                {
                    if (rCurrent["JournalType"].ToString().Trim().Length == 0)
                    {
                        string journalType = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultJournalType.DNJournalTypeID());
                        rCurrent["JournalType"] = journalType;
                    }
                }


                // For new documents only, a given display term must exist; the check runs after
                // the debtor's default has been applied.
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length != 0 && !DisplayTermTable.Rows.Contains(rCurrent[DISPLAYTERMTABLENAME]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
            // The checks from here on run for new and existing documents alike. Each tests a code
            // only when it is non-blank, so blanks pass.
            if (rCurrent["DebtorCode"].ToString().Trim().Length != 0 && !DebtorTable.Rows.Contains(rCurrent["DebtorCode"]))
            {
                success = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();

            }
            // A currency rate, and below a tax currency rate, fails only when it is below zero.
            if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && (rCurrent["CurrencyRate"].ToString() != ""))
            {
                if (Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0)
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && (rCurrent["ToTaxCurrencyRate"].ToString() != ""))
            {
                if (Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0)
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }

            // Journal types are looked up in the journal-entry table for journal documents and in
            // the debit-note table otherwise, so the same code can be valid for one kind and not
            // for the other.
            if (rCurrent["IsJournal"].ToString().Trim() == "T")
            {
                if (rCurrent["JournalType"].ToString().Length != 0 && !JournalTypeJournalEntryTable.Rows.Contains(rCurrent["JournalType"]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
            else
            {
                if (rCurrent["JournalType"].ToString().Trim().Length != 0 && !JournalTypeARDNTable.Rows.Contains(rCurrent["JournalType"]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }

            // Sales agent and debit-note type codes, when given, must exist in their lookup
            // tables.
            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
            {
                success = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + Environment.NewLine;
                rCurrent.EndEdit();

            }

            if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length != 0
                && !DNTypeTable.Rows.Contains(rCurrent[DNTYPETABLENAME]))
            {
                success = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebitNoteTypeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();

            }

            // Start of actual data from the fiscal year; lines of documents dated on or after it
            // must name an account.
            DateTime actualStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (rDetail != null)
            {
                // Line codes are checked against the account, project, department and tax type
                // tables, with messages written to the master row.
                if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
                // ToAccountRate must be above zero; the import's default of 1 passes.
                if (Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0)
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
                // Example: when DocDate is on or after the start date, a line with a blank AccNo
                // and an Amount of 50 fails here, while the same line with an Amount of 0 passes.
                // A document dated before the start date passes this check either way.
                if (Convert.ToDateTime(rCurrent["DocDate"]) >= actualStartDate && rDetail["AccNo"].ToString().Trim().Length == 0 && Convert.ToDecimal(rDetail["Amount"]) != 0)
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
                if (rDetail["ProjNo"].ToString().Trim().Length != 0 && !ProjectTable.Rows.Contains(rDetail["ProjNo"]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
                if (rDetail["DeptNo"].ToString().Trim().Length != 0 && !DepartmentTable.Rows.Contains(rDetail["DeptNo"]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length != 0 && !TaxTypeTable.Rows.Contains(rDetail[TAXTYPETABLENAME]))
                {
                    success = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
            // Required fields for new documents. JournalType was filled from the registry above,
            // so it fails only when the registry value is blank too.
            if (hasNoExistInDB)
            {


                this.CheckRequiredColumn("DebtorCode", rCurrent, ref success);
                this.CheckRequiredColumn("DocNo", rCurrent, ref success);
                this.CheckRequiredColumn("DocDate", rCurrent, ref success);
                this.CheckRequiredColumn("JournalType", rCurrent, ref success);
                if (rDetail != null)
                {
                    // AccNo is required only for documents dated on or after the actual start
                    // date.
                    if (Convert.ToDateTime(rCurrent["DocDate"]) >= actualStartDate)
                    {
                        this.CheckRequiredDetailColumn("AccNo", rCurrent, rDetail, ref success);
                    }
                    this.CheckRequiredDetailColumn("Amount", rCurrent, rDetail, ref success);
                }
            }
            // Length limits on header fields, in characters. Each value is looked up by its sheet
            // header name, and the check is skipped when that header was absent. Example: a
            // 21-character DocNo exceeds 20 and fails.
            this.CheckStringLength(colDocNoIndex, rCurrent, 20, ref success);
            this.CheckStringLength(colDebtorCodeIndex, rCurrent, 12, ref success);            
            this.CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref success);
            this.CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref success);
            this.CheckStringLength(colSalesAgentIndex, rCurrent, 12, ref success);
            // The Description and DetailDescription limits come from the MaxLength of the cloned
            // stored-table columns, and the ProjNo limit comes from CodeSize.
            this.CheckStringLength(colDescriptionIndex, rCurrent, myARMaster.Columns["Description"].MaxLength, ref success);
            this.CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref success);
            this.CheckStringLength(colIsJournalIndex, rCurrent, 1, ref success);
            this.CheckStringLength(colDNTypeIndex, rCurrent, 12, ref success);
            this.CheckStringLength(colRefIndex, rCurrent, 40, ref success);
            this.CheckStringLength(colRefNo2Index, rCurrent, 20, ref success);
            this.CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref success);

            this.CheckStringLength(colOurInvoiceNoIndex, rCurrent, 40, ref success);
            this.CheckStringLength(colReasonIndex, rCurrent, 80, ref success);

            if (rDetail != null)
            {
                this.CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref success);
                this.CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, myARDetail.Columns["DetailDescription"].MaxLength, ref success);
                this.CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(myDBSetting), ref success);
                this.CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref success);
                this.CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref success);
                this.CheckDetailStringLength(colTaxExportCountryIndex, rCurrent, rDetail, 50, ref success);
                this.CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref success);

            }

            // Status is set here first and overwritten at the end. With any action other than
            // Update, an existing DocNo makes the document an error without adding a message to
            // StatusDesc.
            if (duplicateDocNoAction != "Update")
            {
                DataRow[] rows = this.ARDNTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");
                rCurrent.BeginEdit();
                if (rows.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    success = false;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }
            // Looks for another master in this import with the same DocNo, a Status of NEW and a
            // different DocKey. The placeholder <<NEW>> is excluded, so several documents can each
            // ask for a generated number.
            if (success)
            {
                DataRow[] rows = myARMaster.Select("DocNo <> '<<NEW>>' and  DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "' and status = 'NEW' and DocKey <> '" + rCurrent["DocKey"].ToString() + "'");
                rCurrent.BeginEdit();
                if (rows.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    success = false;
                }
                rCurrent.EndEdit();
            }

            // Header UDFs: a Text field must fit TextProperties.Size, and any field marked
            // Required must not be DBNull. A Text field that is too long reports only the length
            // error.
            for (int i = 0; i < myARDNUDFTable.Count; i++)
            {

                Field udfCol = myARDNUDFTable[i];

                if (udfCol.Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + udfCol.Name].ToString().Length > udfCol.TextProperties.Size)
                    {
                        success = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udfCol.Name) + Environment.NewLine;
                        rCurrent.EndEdit();

                    }
                    else if (udfCol.Properties.Required && rCurrent["UDF_" + udfCol.Name] == DBNull.Value)
                    {
                        success = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udfCol.Name) + Environment.NewLine;
                        rCurrent.EndEdit();

                    }
                }
                else
                {
                    if (udfCol.Properties.Required && rCurrent["UDF_" + udfCol.Name] == DBNull.Value)
                    {
                        success = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udfCol.Name) + Environment.NewLine;
                        rCurrent.EndEdit();

                    }
                }
            }
            if (rDetail != null)
            {
                // Line UDFs are checked on the line row's UDF_ columns, with messages written to
                // the master.
                for (int i = 0; i < myARDNDTLUDFTable.Count; i++)
                {
                    Field udfDetailCol = myARDNDTLUDFTable[i];
                    if (udfDetailCol.Type == UDFType.Text)
                    {
                        if (rDetail["UDF_" + udfDetailCol.Name].ToString().Length > udfDetailCol.TextProperties.Size)
                        {
                            success = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, udfDetailCol.Name) + Environment.NewLine;
                            rCurrent.EndEdit();

                        }
                        else if (udfDetailCol.Properties.Required && rDetail["UDF_" + udfDetailCol.Name] == DBNull.Value)
                        {
                            success = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udfDetailCol.Name) + Environment.NewLine;
                            rCurrent.EndEdit();

                        }
                    }
                    else
                    {
                        if (udfDetailCol.Properties.Required && rDetail["UDF_" + udfDetailCol.Name] == DBNull.Value)
                        {
                            success = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udfDetailCol.Name) + Environment.NewLine;
                            rCurrent.EndEdit();

                        }
                    }
                }
            }
            // Successed and Status are recalculated on every call; InsertIntoDataSet keeps a
            // document in error when any of its lines failed.
            if (success)
            {
                // A passing document is NEW when its DocNo was not among the stored documents, and
                // UPDATE otherwise.
                if (hasNoExistInDB)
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
        /// Re-applies the defaults of the row's debtor to a new document after its DebtorCode
        /// changes. Unlike UpdateDataSet, this method does not treat a blank DocNo as new, so such
        /// rows are left untouched. CurrencyCode, DisplayTerm and SalesAgent are each replaced by
        /// the debtor's value only when the row already has text in that field.
        /// </summary>
        public void DebtorChanged(DataRow rCurrent)
        {

            bool hasNoExistInDB = false;
            if (rCurrent["DocNo"].ToString().Trim().Length != 0
                && this.ARDNTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0)
            {
                hasNoExistInDB = true;
            }
            if (DebtorTable.Rows.Contains(rCurrent["DebtorCode"])
                && hasNoExistInDB)
            {

                DataRow defaultDebtorCode = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                {

                    // The local-currency check runs only in this branch; when the debtor's
                    // currency is the local one, CurrencyRate becomes 1, and otherwise the rate
                    // keeps its value.
                    rCurrent["CurrencyCode"] = defaultDebtorCode["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
                    {
                        rCurrent["CurrencyRate"] = 1;
                    }
                }
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0)
                {
                    rCurrent[DISPLAYTERMTABLENAME] = defaultDebtorCode[DISPLAYTERMTABLENAME];
                }
                if (rCurrent[SALESAGENTTABLENAME].ToString().Length != 0)
                {
                    rCurrent[SALESAGENTTABLENAME] = defaultDebtorCode[SALESAGENTTABLENAME];

                }


            }
        }
        /// <summary>
        /// Fails and appends a message naming the sheet header and the limit when the value is
        /// longer than length. Example: header DEBTORCODE with a 13-character code against a limit
        /// of 12 fails. canUpdate is only ever set to false here, so earlier failures are kept.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
            {
                return;
            }
            // The upper-cased header name finds the column regardless of case; a header that the
            // row's table lacks is skipped.
            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
        }
        /// <summary>
        /// Same as CheckStringLength, except that the value is read from the line row and the
        /// message, which names the column but not the limit, goes to the master.
        /// </summary>
        private void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
            {
                return;
            }
            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rDetail[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();

                }
            }
        }
        /// <summary>
        /// Fails when the column exists and its value is blank after trimming. DBNull counts as
        /// blank because its text is empty, and a table without the column skips the check.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName))
            {
                return;
            }
            if (rCurrent[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();

            }

        }
        /// <summary>
        /// Line version of CheckRequiredColumn: the value comes from the line row, and the message
        /// goes to the master.
        /// </summary>
        private void CheckRequiredDetailColumn(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate)
        {
            if (!rDetail.Table.Columns.Contains(columnName))
            {
                return;
            }
            if (rDetail[columnName].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();

            }

        }
        /// <summary>
        /// Decides whether a row is a continuation line. That needs no DocNo, a DocDate that is
        /// blank or today, blank tax date, debtor, description, journal type, term, agent, type,
        /// currency, note and inclusive tax, and a currency rate of 0. SplitTable then adds such a
        /// row as a line of the previous document.
        /// </summary>
        private bool CheckBlank(DataRow rCurrent)
        {
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value
                        && rCurrent["DebtorCode"].ToString().Length == 0
                        
                        && rCurrent["Description"].ToString().Length == 0
                        && rCurrent["JournalType"].ToString().Length == 0
                        && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0
                        && rCurrent[SALESAGENTTABLENAME].ToString().Length == 0
                        && rCurrent[DNTYPETABLENAME].ToString().Length == 0
                        && rCurrent["CurrencyCode"].ToString().Length == 0
                        && Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0
                        && rCurrent["Note"].ToString().Length == 0
                        && rCurrent["InclusiveTax"].ToString().Length == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Groups the flat rows into documents. A row starts a new document when any header field
        /// differs from the previous document's header. Otherwise, or when CheckBlank calls it a
        /// continuation line, it shares the previous DocKey. Every row is then offered to
        /// InsertIntoDetailTable, which drops rows with no line data.
        /// </summary>
        private void SplitTable()
        {
            // The master and line tables take the stored tables' schema, with nulls allowed in
            // every column so that blank imported cells can be held.
            myARMaster = ARDNTable.Clone();
            myARMaster = RemoveDBNullConstrains(myARMaster);
            // Extra bookkeeping columns used by validation, SaveDataSet and ClearRowThatImported.
            myARMaster.Columns.Add(AddColumn("RowNo", typeof(int), true));
            myARMaster.Columns.Add(AddColumn("Successed", typeof(bool), true));
            myARMaster.Columns.Add(AddColumn("Status", typeof(string), true)); // NEW/ UPDATE/ ERROR
            myARMaster.Columns.Add(AddColumn("StatusDesc", typeof(string), true));
            myARMaster.Columns.Add(AddColumn("IsImported", typeof(bool), true));
            myARMaster.Columns.Add(AddColumn("TotalAmount", typeof(decimal), true));

            //change date time type to datetime
            myARMaster.Columns.Remove("DocDate");
            myARMaster.Columns.Add(AddColumn("DocDate", typeof(DateTime), true));

            myARMaster.Columns.Remove("TaxDate");
            myARMaster.Columns.Add(AddColumn("TaxDate", typeof(DateTime), true));

            myARDetail = ARDNDetailTable.Clone();
            myARDetail = RemoveDBNullConstrains(myARDetail);
            // Header of the last document started, together with its DocKey; each following row is
            // compared against these values.
            long dockey = 0;
            string lastdocno = "";
            DateTime lastdocdate = DateTime.Now;
            DateTime lasttaxdate = DateTime.Now;
            string lastcustcode = "";
            decimal lastcurrencyrate = 0;
            string lastjournaltype = "";
            string lastdisplayterm = "";
            string lastsalesagent = "";
            string lastremarkdescription = "";
            string lastremarknote = "";
            string lastcurrencycode = "";
            string lastdebit = "";
            string lastIsJournal = "";
            string lastInclusiveTax = "";
            string lastOurInvoiceNo = "";
            string lastReason = "";
            decimal lastToTaxCurrencyRate = 0;
            // One counter numbers both documents and lines. Example: rows A, A, B (two rows with
            // the same header, then a different one) give DocKeys 0, 0, 3 and line keys 1, 2, 4,
            // because dockey = dtlkey++ takes the counter before incrementing it.
            int dtlkey = 0;
            foreach (DataRow row in myImportARDNTable.Rows)
            {

                // A blank continuation row joins the previous document only if a document with a
                // DocNo has been started; otherwise the header comparison below decides.
                if (this.CheckBlank(row) && lastdocno.Length > 0)
                {
                    row["DocKey"] = dockey;
                }
                else if (row["DocNo"].ToString() != lastdocno || Convert.ToDateTime(row["DocDate"]) != lastdocdate || Convert.ToDateTime(row["TaxDate"]) != lasttaxdate ||
                    row["DebtorCode"].ToString() != lastcustcode || Convert.ToDecimal(row["CurrencyRate"]) != lastcurrencyrate
                    || row["JournalType"].ToString() != lastjournaltype
                    || row[DISPLAYTERMTABLENAME].ToString() != lastdisplayterm
                    || row[SALESAGENTTABLENAME].ToString() != lastsalesagent
                    || row["Description"].ToString() != lastremarkdescription
                    || row["Note"].ToString() != lastremarknote
                    || row["CurrencyCode"].ToString() != lastcurrencycode
                    || row[DNTYPETABLENAME].ToString() != lastdebit
                    || row["IsJournal"].ToString() != lastIsJournal
                    || row["InclusiveTax"].ToString() != lastInclusiveTax
                    || row["OurInvoiceNo"].ToString() != lastOurInvoiceNo
                    || row["Reason"].ToString() != lastReason
                    || Convert.ToDecimal(row["ToTaxCurrencyRate"]) != lastToTaxCurrencyRate
                    )
                {

                    // Remembers this header so that following rows with identical values join it.
                    // InsertIntoMasterTable then creates and validates the master row.
                    dockey = dtlkey++;
                    row["DocKey"] = dockey;
                    lastdocno = row["DocNo"].ToString();
                    lastdocdate = Convert.ToDateTime(row["DocDate"]);
                    lasttaxdate = Convert.ToDateTime(row["TaxDate"]);
                    lastcustcode = row["DebtorCode"].ToString();
                    lastcurrencyrate = Convert.ToDecimal(row["CurrencyRate"]);
                    lastToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    lastjournaltype = row["JournalType"].ToString();
                    lastdisplayterm = row[DISPLAYTERMTABLENAME].ToString();
                    lastsalesagent = row[SALESAGENTTABLENAME].ToString();
                    lastremarkdescription = row["Description"].ToString();
                    lastremarknote = row["Note"].ToString();
                    lastcurrencycode = row["CurrencyCode"].ToString();
                    lastdebit = row[DNTYPETABLENAME].ToString();
                    lastIsJournal = row["IsJournal"].ToString();
                    lastInclusiveTax = row["InclusiveTax"].ToString();
                    lastOurInvoiceNo = row["OurInvoiceNo"].ToString();
                    lastReason = row["Reason"].ToString();


                    InsertIntoMasterTable(row);
                }
                else
                {
                    row["DocKey"] = dockey;
                }
                // Every row, including the first row of a document, is also offered as a line.
                InsertIntoDetailTable(row, dtlkey++);


            }


        }
        /// <summary>
        /// Makes every column nullable and returns the same table instance; null input gives null.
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
        /// Creates and validates the master row for the first row of a document. Header texts
        /// longer than the master column's MaxLength are cut to it; for example, with a MaxLength
        /// of 12, a 15-character DebtorCode keeps its first 12 characters. A row blank in every
        /// header field creates no master.
        /// </summary>
        private void InsertIntoMasterTable(DataRow rCurrent)
        {

            // Blank-header test: no DocNo, a DocDate that is blank or today, IsJournal still F,
            // and all other header text empty. Unlike CheckBlank, it also looks at Ref, RefNo2,
            // OurInvoiceNo and Reason, and it ignores CurrencyRate.
            if (rCurrent["DocNo"].ToString().Length == 0)
            {
                if (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today)
                {
                    if (rCurrent["TaxDate"] == DBNull.Value
                        && rCurrent["DebtorCode"].ToString().Length == 0
                        && rCurrent["JournalType"].ToString().Length == 0
                        && rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0
                        && rCurrent[SALESAGENTTABLENAME].ToString().Length == 0
                        && rCurrent["Description"].ToString().Length == 0
                        && rCurrent["Ref"].ToString().Length == 0
                        && rCurrent["RefNo2"].ToString().Length == 0
                        && rCurrent["Note"].ToString().Length == 0
                        && rCurrent["CurrencyCode"].ToString().Length == 0
                        && rCurrent[DNTYPETABLENAME].ToString().Length == 0
                         && rCurrent["IsJournal"].ToString().Trim().ToUpperInvariant() == "F"
                         && rCurrent["InclusiveTax"].ToString().Length == 0
                         && rCurrent["OurInvoiceNo"].ToString().Length == 0
                         && rCurrent["Reason"].ToString().Length == 0)
                    {
                        return;
                    }
                }
            }

            DataRow rMaster = myARMaster.NewRow();
            rMaster["DocKey"] = rCurrent["DocKey"];
            if (rCurrent["DocNo"].ToString().Trim().Length > myARMaster.Columns["DocNo"].MaxLength)
            {
                rMaster["DocNo"] = rCurrent["DocNo"].ToString().Substring(0, myARMaster.Columns["DocNo"].MaxLength);

            }
            else
            {
                rMaster["DocNo"] = rCurrent["DocNo"];
            }
            rMaster["DocDate"] = rCurrent["DocDate"];
            rMaster["TaxDate"] = rCurrent["TaxDate"];
            if (rCurrent["DebtorCode"].ToString().Trim().Length > myARMaster.Columns["DebtorCode"].MaxLength)
            {
                rMaster["DebtorCode"] = rCurrent["DebtorCode"].ToString().Substring(0, myARMaster.Columns["DebtorCode"].MaxLength);

            }
            else
            {
                rMaster["DebtorCode"] = rCurrent["DebtorCode"];
            }
            if (rCurrent["CurrencyCode"].ToString().Trim().Length > myARMaster.Columns["CurrencyCode"].MaxLength)
            {
                rMaster["CurrencyCode"] = rCurrent["CurrencyCode"].ToString().Substring(0, myARMaster.Columns["CurrencyCode"].MaxLength);

            }
            else
            {
                rMaster["CurrencyCode"] = rCurrent["CurrencyCode"];
            }
            rMaster["CurrencyRate"] = rCurrent["CurrencyRate"];
            rMaster["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];

            if (rCurrent["JournalType"].ToString().Trim().Length > myARMaster.Columns["JournalType"].MaxLength)
            {
                rMaster["JournalType"] = rCurrent["JournalType"].ToString().Substring(0, myARMaster.Columns["JournalType"].MaxLength);

            }
            else
            {
                rMaster["JournalType"] = rCurrent["JournalType"];
            }
            if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length > myARMaster.Columns[DISPLAYTERMTABLENAME].MaxLength)
            {
                rMaster[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME].ToString().Substring(0, myARMaster.Columns[DISPLAYTERMTABLENAME].MaxLength);

            }
            else
            {
                rMaster[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME];
            }
            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length > myARMaster.Columns[SALESAGENTTABLENAME].MaxLength)
            {
                rMaster[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME].ToString().Substring(0, myARMaster.Columns[SALESAGENTTABLENAME].MaxLength);

            }
            else
            {
                rMaster[SALESAGENTTABLENAME] = rCurrent[SALESAGENTTABLENAME];
            }

            if (rCurrent["Description"].ToString().Trim().Length > myARMaster.Columns["Description"].MaxLength)
            {
                rMaster["Description"] = rCurrent["Description"].ToString().Substring(0, myARMaster.Columns["Description"].MaxLength);

            }
            else
            {
                rMaster["Description"] = rCurrent["Description"];
            }
            if (rCurrent["OurInvoiceNo"].ToString().Trim().Length > myARMaster.Columns["OurInvoiceNo"].MaxLength)
            {
                rMaster["OurInvoiceNo"] = rCurrent["OurInvoiceNo"].ToString().Substring(0, myARMaster.Columns["OurInvoiceNo"].MaxLength);

            }
            else
            {
                rMaster["OurInvoiceNo"] = rCurrent["OurInvoiceNo"];
            }

            if (rCurrent[DNTYPETABLENAME].ToString().Trim().Length > myARMaster.Columns[DNTYPETABLENAME].MaxLength)
            {
                rMaster[DNTYPETABLENAME] = rCurrent[DNTYPETABLENAME].ToString().Substring(0, myARMaster.Columns[DNTYPETABLENAME].MaxLength);

            }
            else
            {
                rMaster[DNTYPETABLENAME] = rCurrent[DNTYPETABLENAME];
            }

            rMaster["Ref"] = rCurrent["Ref"];
            rMaster["RefNo2"] = rCurrent["RefNo2"];
            rMaster["Note"] = rCurrent["Note"];
            rMaster["Reason"] = rCurrent["Reason"];

            if (rCurrent["InclusiveTax"].ToString().Trim().Length > myARMaster.Columns["InclusiveTax"].MaxLength)
            {
                rMaster["InclusiveTax"] = rCurrent["InclusiveTax"].ToString().Substring(0, myARMaster.Columns["InclusiveTax"].MaxLength);

            }
            else
            {
                rMaster["InclusiveTax"] = rCurrent["InclusiveTax"];
            }
            if (rCurrent["Cancelled"].ToString().Trim().Length > myARMaster.Columns["Cancelled"].MaxLength)
            {
                rMaster["Cancelled"] = rCurrent["Cancelled"].ToString().Substring(0, myARMaster.Columns["Cancelled"].MaxLength);

            }
            else
            {
                rMaster["Cancelled"] = rCurrent["Cancelled"];
            }

            // Audit columns take the current time and the logged-in user from UserAuthentication.
            rMaster["LastModified"] = DateTime.Now;
            rMaster["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rMaster["CreatedTimeStamp"] = DateTime.Now;
            rMaster["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            // RowNo links the master back to the first text row of its document.
            rMaster["RowNo"] = rCurrent["RowNo"];

            if (rCurrent["IsJournal"].ToString().Trim().Length > myARMaster.Columns["IsJournal"].MaxLength)
            {
                rMaster["IsJournal"] = rCurrent["IsJournal"].ToString().Substring(0, myARMaster.Columns["IsJournal"].MaxLength);

            }
            else
            {
                rMaster["IsJournal"] = rCurrent["IsJournal"];
            }

            //set UDF
            for (int i = 0; i < myARDNUDFTable.Count; i++)
            {
                // Header UDFs: YesNo values are stored as text through Convert.BooleanToText,
                // RichText values are wrapped with RichTextFont and RichTextSize, and other types
                // are copied as they are. DBNull cells are left unset.
                if (rCurrent["UDF_" + myARDNUDFTable[i].Name] != DBNull.Value)
                {
                    if (myARDNUDFTable[i].Type == UDFType.YesNo)
                    {
                        rMaster["UDF_" + myARDNUDFTable[i].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_" + myARDNUDFTable[i].Name]));
                    }
                    else if (myARDNUDFTable[i].Type == UDFType.RichText)
                    {
                        rMaster["UDF_" + myARDNUDFTable[i].Name] = Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_" + myARDNUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        rMaster["UDF_" + myARDNUDFTable[i].Name] = rCurrent["UDF_" + myARDNUDFTable[i].Name];
                    }
                }
            }

            CreditTerm creditTerm;
            creditTerm = null;
            // DueDate is derived from the display term and DocDate by CreditTerm.GetDueDate.
            creditTerm = new CreditTerm(rMaster[DISPLAYTERMTABLENAME].ToString());
            rMaster["DueDate"] = creditTerm.GetDueDate(Convert.ToDateTime(rMaster["DocDate"]));

            // The row is validated with no line before it is added, so header errors and the NEW
            // or UPDATE status are set even for a document that has no lines.
            this.UpdateDataSet(rMaster, null, false);
            myARMaster.Rows.Add(rMaster);

        }
        /// <summary>
        /// Creates one line row from a flat row unless every line text is blank and every amount is
        /// zero. Texts longer than the line column's MaxLength are cut to it, and the row gets the
        /// given key and the flat row's DocKey.
        /// </summary>
        private void InsertIntoDetailTable(DataRow rCurrent, long dtlkey)
        {
            if (rCurrent["AccNo"].ToString().Length == 0
                && rCurrent["DetailDescription"].ToString().Length == 0
                && rCurrent["ProjNo"].ToString().Length == 0
                && rCurrent["DeptNo"].ToString().Length == 0
                && rCurrent[TAXTYPETABLENAME].ToString().Length == 0
                && rCurrent["TaxExportCountry"].ToString().Length == 0
                && Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0
                && Convert.ToDecimal(rCurrent["Tax"]) == 0
                && Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0
                && Convert.ToDecimal(rCurrent["Amount"]) == 0
                && rCurrent["TaxPermitNo"].ToString().Length == 0)
            {
                return;
            }
            DataRow rDetail = myARDetail.NewRow();
            rDetail["Dtlkey"] = dtlkey;
            // DataRow column names ignore case, so Dockey here reads the DocKey that SplitTable
            // set.
            rDetail["DocKey"] = rCurrent["Dockey"];
            if (rCurrent["AccNo"].ToString().Trim().Length > myARDetail.Columns["AccNo"].MaxLength)
            {
                rDetail["AccNo"] = rCurrent["AccNo"].ToString().Substring(0, myARDetail.Columns["AccNo"].MaxLength);

            }
            else
            {
                rDetail["AccNo"] = rCurrent["AccNo"];
            }
            rDetail["ToAccountRate"] = rCurrent["ToAccountRate"];

            if (rCurrent["DetailDescription"].ToString().Trim().Length > myARDetail.Columns["DetailDescription"].MaxLength)
            {
                rDetail["DetailDescription"] = rCurrent["DetailDescription"].ToString().Substring(0, myARDetail.Columns["DetailDescription"].MaxLength);

            }
            else
            {
                rDetail["DetailDescription"] = rCurrent["DetailDescription"];
            }

            if (rCurrent["ProjNo"].ToString().Trim().Length > myARDetail.Columns["ProjNo"].MaxLength)
            {
                rDetail["ProjNo"] = rCurrent["ProjNo"].ToString().Substring(0, myARDetail.Columns["ProjNo"].MaxLength);

            }
            else
            {
                rDetail["ProjNo"] = rCurrent["ProjNo"];
            }
            if (rCurrent["DeptNo"].ToString().Trim().Length > myARDetail.Columns["DeptNo"].MaxLength)
            {
                rDetail["DeptNo"] = rCurrent["DeptNo"].ToString().Substring(0, myARDetail.Columns["DeptNo"].MaxLength);

            }
            else
            {
                rDetail["DeptNo"] = rCurrent["DeptNo"];
            }
            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length > myARDetail.Columns[TAXTYPETABLENAME].MaxLength)
            {
                rDetail[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME].ToString().Substring(0, myARDetail.Columns[TAXTYPETABLENAME].MaxLength);

            }
            else
            {
                rDetail[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            }
            if (rCurrent["TaxExportCountry"].ToString().Trim().Length > myARDetail.Columns["TaxExportCountry"].MaxLength)
            {
                rDetail["TaxExportCountry"] = rCurrent["TaxExportCountry"].ToString().Substring(0, myARDetail.Columns["TaxExportCountry"].MaxLength);

            }
            else
            {
                rDetail["TaxExportCountry"] = rCurrent["TaxExportCountry"];
            }
            if (rCurrent["TaxPermitNo"].ToString().Trim().Length > myARDetail.Columns["TaxPermitNo"].MaxLength)
            {
                rDetail["TaxPermitNo"] = rCurrent["TaxPermitNo"].ToString().Substring(0, myARDetail.Columns["TaxPermitNo"].MaxLength);

            }
            else
            {
                rDetail["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            }
            rDetail["TaxableAmt"] = rCurrent["TaxableAmt"];
            rDetail["Tax"] = rCurrent["Tax"];
            rDetail["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            rDetail["Amount"] = rCurrent["Amount"];
            for (int i = 0; i < myARDNDTLUDFTable.Count; i++)
            {
                // Line UDF values are read from the import's UDF_DETAIL_ columns and written to
                // the line table's UDF_ columns, converted the same way as header UDFs.
                if (rCurrent["UDF_DETAIL_" + myARDNDTLUDFTable[i].Name] != DBNull.Value)
                {
                    if (myARDNDTLUDFTable[i].Type == UDFType.YesNo)
                    {
                        
                        rDetail["UDF_" + myARDNDTLUDFTable[i].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myARDNDTLUDFTable[i].Name]));
                    }
                    else if (myARDNDTLUDFTable[i].Type == UDFType.RichText)
                    {
                        rDetail["UDF_" + myARDNDTLUDFTable[i].Name] = Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_DETAIL_" + myARDNDTLUDFTable[i].Name].ToString().TrimEnd());
                    }
                    else
                    {
                        rDetail["UDF_" + myARDNDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myARDNDTLUDFTable[i].Name];
                    }
                }
            }
            myARDetail.Rows.Add(rDetail);
        }
        /// <summary>
        /// Records where each known header sits in myTextCols. Array.IndexOf compares whole strings
        /// exactly, so TAX does not match TAXTYPE, and the names must be upper case like the stored
        /// headers.
        /// </summary>
        private void TextColumnIndex()
        {
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            colDebtorCodeIndex = Array.IndexOf(myTextCols, "DEBTORCODE");
            colJournalTypeIndex = Array.IndexOf(myTextCols, "JOURNALTYPE");
            colDisplayTermIndex = Array.IndexOf(myTextCols, DISPLAYTERMTABLENAME.ToUpperInvariant());
            colSalesAgentIndex = Array.IndexOf(myTextCols, SALESAGENTTABLENAME.ToUpperInvariant());
            colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            colCurrencyRateIndex = Array.IndexOf(myTextCols, "CURRENCYRATE");
            colToTaxCurrencyRateIndex = Array.IndexOf(myTextCols, "TOTAXCURRENCYRATE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            colRefIndex = Array.IndexOf(myTextCols, "REF");
            colRefNo2Index = Array.IndexOf(myTextCols, "REFNO2");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            colDueDateIndex = Array.IndexOf(myTextCols, ("DUEDATE"));
            colCancelledIndex = Array.IndexOf(myTextCols, ("CANCELLED"));
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colIsJournalIndex = Array.IndexOf(myTextCols, "ISJOURNAL");
            colDNTypeIndex = Array.IndexOf(myTextCols, DNTYPETABLENAME.ToUpperInvariant());
            colOurInvoiceNoIndex = Array.IndexOf(myTextCols, "OURINVOICENO");
            colReasonIndex = Array.IndexOf(myTextCols, "REASON");
            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            colDetailDescriptionIndex = Array.IndexOf(myTextCols, "DETAILDESCRIPTION");
            colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            colTaxTypeIndex = Array.IndexOf(myTextCols, TAXTYPETABLENAME.ToUpperInvariant());
            colTaxExportCountryIndex = Array.IndexOf(myTextCols, "TAXEXPORTCOUNTRY");
            colTaxPermitNoIndex = Array.IndexOf(myTextCols, "TAXPERMITNO");
            colTaxableAmtIndex = Array.IndexOf(myTextCols, "TAXABLEAMT");
            colTaxIndex = Array.IndexOf(myTextCols, "TAX");
            colTaxAdjustmentIndex = Array.IndexOf(myTextCols, "TAXADJUSTMENT");
            colAmountIndex = Array.IndexOf(myTextCols, "AMOUNT");
        }
        /// <summary>
        /// Builds the flat import table from header columns, line columns and bookkeeping columns.
        /// It then adds one column per header UDF, named UDF_ plus the field name, and one per line
        /// UDF, named UDF_DETAIL_ plus the name. Each UDF column records its UDFType as an extended
        /// property, which ImportFromTabDelimitedText reads.
        /// </summary>
        private void CreateARDNTable()
        {
            myImportARDNTable = new DataTable();
            // Cancelled and IsJournal default to F and ToAccountRate defaults to 1, so rows
            // without those cells are not journals and carry a rate of 1. DocKey is a string here
            // and is filled by SplitTable.
            myImportARDNTable.Columns.AddRange(new DataColumn[]{
					AddColumn("DocNo", typeof(string), true),
					AddColumn("DocDate", typeof(DateTime), true),
                    AddColumn("TaxDate", typeof(DateTime), true),
                    AddColumn("DebtorCode", typeof(string), true),
                    AddColumn("JournalType", typeof(string), true),
                    AddColumn(DISPLAYTERMTABLENAME, typeof(string),true),
                    AddColumn(SALESAGENTTABLENAME, typeof(string),true),
                    AddColumn("Description", typeof(string), true),                    
                    AddColumn("CurrencyRate", typeof(decimal),true),
                    AddColumn("ToTaxCurrencyRate", typeof(decimal),true),
                    AddColumn("CurrencyCode", typeof(string), true),
                    AddColumn("Note", typeof(string),true),                   
                    AddColumn("DocKey", typeof(string), true),                    
                    AddColumn("Ref", typeof(string), true),
                    AddColumn("RefNo2", typeof(string), true),
                    AddColumn("InclusiveTax", typeof(string), true),
                    AddColumn(("DueDate"), typeof(DateTime), true),
                    AddColumn(("Cancelled"), typeof(string), true, 'F'),
                    AddColumn("IsJournal", typeof(string), true, 'F'),   
                    AddColumn(DNTYPETABLENAME, typeof(string), true),                    
                    AddColumn("OurInvoiceNo", typeof(string), true),
                    AddColumn("Reason", typeof(string), true),


                    AddColumn("AccNo", typeof(string), true),
                    AddColumn("ToAccountRate", typeof(decimal), true, 1),
                    AddColumn("DetailDescription", typeof(string), true),
                    AddColumn("ProjNo", typeof(string), true),
                    AddColumn("DeptNo", typeof(string), true),
                    AddColumn(TAXTYPETABLENAME, typeof(string), true),
                    AddColumn("TaxExportCountry", typeof(string), true),
                    AddColumn("TaxPermitNo", typeof(string), true),
                    AddColumn("TaxableAmt", typeof(decimal), true),
                    AddColumn("Tax", typeof(decimal), true),
                    AddColumn("TaxAdjustment",typeof(decimal), true),
                    AddColumn("Amount", typeof(decimal), true),
                     AddColumn("RowNo", typeof(int), true),
                    AddColumn("Successed",typeof(bool), true),
                    AddColumn("Status", typeof(string), true),
                    AddColumn("StatusDesc", typeof(string), true)
                  });
            #region UDF

            // UDF types map to column types: YesNo to bool, DateTime to DateTime, Currency to
            // decimal, Integer to Int32, and any other type to string. The field's DefaultValue
            // becomes the column default.
            for (int i = 0; i < myARDNUDFTable.Count; i++)
            {


                Type type;
                if (myARDNUDFTable[i].Type == UDFType.YesNo)
                {
                    type = typeof(bool);
                }
                else if (myARDNUDFTable[i].Type == UDFType.DateTime)
                {
                    type = typeof(DateTime);
                }
                else if (myARDNUDFTable[i].Type == UDFType.Currency)
                {
                    type = typeof(decimal);
                }
                else if (myARDNUDFTable[i].Type == UDFType.Integer)
                {
                    type = typeof(Int32);
                }
                else
                {
                    type = typeof(string);
                }

                // Master UDF columns use the UDF_ prefix, the same name that SaveDataSet and
                // UpdateDataSet read on the master table.
                myImportARDNTable.Columns.Add(AddColumn("UDF_" + myARDNUDFTable[i].Name, type, true, myARDNUDFTable[i].Properties.DefaultValue, myARDNUDFTable[i].Type.ToString()));

            }

            for (int i = 0; i < myARDNDTLUDFTable.Count; i++)
            {


                Type type;
                if (myARDNDTLUDFTable[i].Type == UDFType.YesNo)
                {
                    type = typeof(bool);
                }
                else if (myARDNDTLUDFTable[i].Type == UDFType.DateTime)
                {
                    type = typeof(DateTime);
                }
                else if (myARDNDTLUDFTable[i].Type == UDFType.Currency)
                {
                    type = typeof(decimal);
                }
                else if (myARDNDTLUDFTable[i].Type == UDFType.Integer)
                {
                    type = typeof(Int32);
                }
                else
                {
                    type = typeof(string);
                }
                // Line UDF columns use the UDF_DETAIL_ prefix, which keeps them apart from header
                // UDFs with the same name; InsertIntoDetailTable maps them back to UDF_ names.
                myImportARDNTable.Columns.Add(AddColumn("UDF_DETAIL_" + myARDNDTLUDFTable[i].Name, type, true, myARDNDTLUDFTable[i].Properties.DefaultValue, myARDNDTLUDFTable[i].Type.ToString()));

            }

            #endregion
        }
        /// <summary>
        /// The shorter overloads pass no default value and no UDF type.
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
        /// Caption and ColumnName both take columnName.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            // A null defaultValue leaves the column's default untouched.
            if (defaultValue != null)
            {
                column.DefaultValue = defaultValue;
            }
            column.Caption = columnName;
            column.ColumnName = columnName;
            // An empty udfType adds no UDFType extended property, so only UDF columns carry one.
            if (udfType.Length != 0)
            {
                column.ExtendedProperties.Add("UDFType", udfType);
            }
            return column;


        }
        #endregion

        #region pretected method . Several method are implement by subclass
        /// <summary>
        /// Called with the imported DocNo values before validation; afterwards, ARDNTable must hold
        /// the stored documents with those numbers. The base version does nothing and returns -1.
        /// </summary>
        protected virtual int LoadARDNTable(string docNo)
        {
            return -1;
        }
        
        /// <summary>
        /// Called before validation; afterwards, the lookup tables read from myFKDataSet must be in
        /// place. The base version does nothing.
        /// </summary>
        protected virtual void LoadFKTable()
        {

        }
        #endregion
    }
}
