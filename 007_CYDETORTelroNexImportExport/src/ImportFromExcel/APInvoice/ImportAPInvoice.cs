/*
 * Imports AP invoices from tab-delimited text whose first row holds column names, checks them
 * against stored data and saves them. ImportFromTabDelimitedText parses the text into the flat
 * myImportAPInvoiceTable, with one row per line. It then loads existing invoices for the pasted
 * DocNos and the lookup tables through the virtual loaders, and calls InsertIntoDataSet. There
 * SplitTable groups consecutive lines into master and detail rows sharing a generated DocKey, and
 * UpdateDataSet writes Status, StatusDesc and Successed on each master row. SaveDataSet later
 * turns every master row not marked as an error into a new or updated invoice entity, saves it,
 * drops the saved rows and reloads existing invoices. Instances come from Create, which builds the
 * UDF definitions before the import table schema that depends on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Text;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.DefaultJournalType;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APInvoice {
    /// <summary>
    /// Stateful importer: the flat table, the master and detail tables, the header map in
    /// myTextCols and the column indexes persist between calls. ImportFromTabDelimitedText has to
    /// run before SaveDataSet, UpdateDataSet or CreditorChanged use them.
    /// </summary>
    public class ImportAPInvoice {
        protected const string APINVOICETABLENAME = "APInvoice";
        protected const string APINVOICEDETAILTABLENAME = "APInvoiceDetail";
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string JOURNALTABLENAME = "Journal";
        protected const string PURCHASEAGENTTABLENAME = "PurchaseAgent";
        /// <summary>
        /// DISPLAYTERMTABLENAME, PURCHASEAGENTTABLENAME and TAXTYPETABLENAME (below) also serve as
        /// column names inside the import, master and detail rows, not only as lookup table names.
        /// </summary>
        protected const string DISPLAYTERMTABLENAME = "DisplayTerm";
        protected const string PROJECTTABLENAME = "Project";
        protected const string DEPARTMENTTABLENAME = "Department";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string ACCOUNTTABLENAME = "Account";
        protected const string CURRENCYTABLENAME = "Currency";

        protected DBSetting myDBSetting;
        /// <summary>
        /// Flat table with one row per pasted line, carrying both header and detail fields; its
        /// schema comes from CreateAPInvoiceTable, and DocKey is a string column here.
        /// </summary>
        DataTable myImportAPInvoiceTable;
        /// <summary>
        /// One row per grouped invoice, built by SplitTable from the stored invoice schema plus
        /// RowNo, Successed, Status, StatusDesc, IsImported and TotalAmount.
        /// </summary>
        DataTable myAPMaster;
        /// <summary>
        /// Detail lines of the grouped invoices, linked to myAPMaster by the DocKey value
        /// SplitTable assigns.
        /// </summary>
        DataTable myAPDetail;
        /// <summary>
        /// Existing invoices from the database; its APInvoice and APInvoiceDetail tables supply
        /// both the schemas cloned in SplitTable and the rows used to tell new invoices from
        /// updates.
        /// </summary>
        protected DataSet myDBAPInvoiceDataSet;
        /// <summary>
        /// Lookup tables read through Rows.Contains and Rows.Find, so each table needs a primary
        /// key on the code column being looked up.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Built by InsertIntoDataSet to hold myAPMaster and myAPDetail together with a
        /// master-detail relation on DocKey.
        /// </summary>
        protected DataSet myImportAPInvoiceDataSet;
        /// <summary>
        /// Upper-cased, trimmed header names in the order of the pasted columns; every col*Index
        /// field is a position in this array.
        /// </summary>
        string[] myTextCols;
        /// <summary>
        /// Only the exact value "Update" lets a row whose DocNo already exists pass validation; any
        /// other value, including null, marks it as an error.
        /// </summary>
        string duplicateDocNoAction;
        /// <summary>
        /// Header UDF definitions; their values live in "UDF_" columns of the flat and master
        /// tables.
        /// </summary>
        private CYDETOR.TelroNex.UDF.UDFTable myAPIVUDFTable;
        /// <summary>
        /// Detail UDF definitions; the flat table holds them as "UDF_DETAIL_" columns, which
        /// InsertIntoDetailTable copies into "UDF_" columns of the detail table.
        /// </summary>
        private CYDETOR.TelroNex.UDF.UDFTable myAPIVDTLUDFTable;
        /// <summary>
        /// Passed on to both the data access object and APInvoiceDB in SaveDataSet.
        /// </summary>
        private bool myAllowByPassTaxTransSeverity;

        #region Column Index
        /// <summary>
        /// Positions within myTextCols, filled by TextColumnIndex; -1 means the header row had no
        /// such column, and the length checks then skip that field.
        /// </summary>
        int colDocKeyIndex;
        public int ColDocKeyIndex {
            get { return colDocKeyIndex; }
        }

        int colRefNo2Index;
        public int ColRefNo2Index {
            get { return colRefNo2Index; }
        }

        int colDueDateIndex;
        public int ColDueDateIndex {
            get { return colDueDateIndex; }
        }

        int colCancelledIndex;
        public int ColCancelledIndex {
            get { return colCancelledIndex; }
        }

        int colStatusIndex;
        public int ColStatusIndex {
            get { return colStatusIndex; }
        }


        int colDocNoIndex;
        public int ColDocNoIndex {
            get { return colDocNoIndex; }
        }

        int colDocDateIndex;
        public int ColDocDateIndex {
            get { return colDocDateIndex; }
        }

        int colTaxDateIndex;
        public int ColTaxDateIndex {
            get { return colTaxDateIndex; }
        }

        int colCreditorCodeIndex;
        public int ColCreditorCodeIndex {
            get { return colCreditorCodeIndex; }
        }

        int colSupplierInvoiceNoIndex;
        public int ColSupplierInvoiceNoIndex {
            get { return colSupplierInvoiceNoIndex; }
        }

        int colJournalTypeIndex;
        public int ColJournalTypeIndex {
            get { return colJournalTypeIndex; }
        }

        int colDisplayTermIndex;
        public int ColDisplayTermIIndex {
            get { return colDisplayTermIndex; }
        }

        int colPurchaseAgentIndex;
        public int ColPurchaseAgentIndex {
            get { return colPurchaseAgentIndex; }
        }

        int colDescriptionIndex;
        public int ColDescriptionIndex {
            get { return colDescriptionIndex; }
        }

        int colCurrencyRateIndex;
        public int ColCurrencyRateIndex {
            get { return colCurrencyRateIndex; }
        }

        int colToTaxCurrencyRateIndex;
        public int ColToTaxCurrencyRateIndex {
            get { return colToTaxCurrencyRateIndex; }
        }

        int colCurrencyCodeIndex;
        public int ColCurrencyCodeIndex {
            get { return colCurrencyCodeIndex; }
        }

        int colInclusiveTaxIndex;
        public int ColInclusiveTaxIndex {
            get { return colInclusiveTaxIndex; }
        }

        int colNoteIndex;
        public int ColNoteIndex {
            get { return colNoteIndex; }
        }

        int colAccNoIndex;
        public int ColAccNoIndex {
            get { return colAccNoIndex; }
        }

        int colToAccountRateIndex;
        public int ColToAccountRateIndex {
            get { return colToAccountRateIndex; }
        }

        int colDetailDescriptionIndex;
        public int ColDetailDescriptionIndex {
            get { return colDetailDescriptionIndex; }
        }

        int colProjNoIndex;
        public int ColProjNoIndex {
            get { return colProjNoIndex; }
        }

        int colDeptNoIndex;
        public int ColDeptNoIndex {
            get { return colDeptNoIndex; }
        }

        int colTaxTypeIndex;
        public int ColTaxTypeIndex {
            get { return colTaxTypeIndex; }
        }

        int colTaxPermitNoIndex;
        public int ColTaxPermitNoIndex {
            get { return colTaxPermitNoIndex; }
        }

        int colTaxableAmtIndex;
        public int ColTaxableAmtIndex {
            get { return colTaxableAmtIndex; }
        }

        int colTaxIndex;
        public int ColTaxIndex {
            get { return colTaxIndex; }
        }

        int colTaxAdjustmentIndex;
        public int ColTaxAdjustmentIndex {
            get { return colTaxAdjustmentIndex; }
        }

        int colAmountIndex;
        public int ColAmountIndex {
            get { return colAmountIndex; }
        }
        #endregion Column Index

        #region Properties
        /// <summary>
        /// Replacing this table must keep the columns CreateAPInvoiceTable defines, since parsing,
        /// SplitTable and CheckBlank read them by name.
        /// </summary>
        public DataTable ImportAPInvoiceTable {
            get { return myImportAPInvoiceTable; }
            set { myImportAPInvoiceTable = value; }
        }

        /// <summary>
        /// Rows of stored invoices used for the duplicate and update lookups; it reads from
        /// whatever dataset the loader or the DBIphistDataSet setter supplied.
        /// </summary>
        public DataTable APInvoiceTable {
            get { return myDBAPInvoiceDataSet.Tables[APINVOICETABLENAME]; }
        }

        public DataTable APInvoiceDetailTable {
            get { return myDBAPInvoiceDataSet.Tables[APINVOICEDETAILTABLENAME]; }
        }

        /// <summary>
        /// Produced by SplitTable, so it holds nothing until a text import has run.
        /// </summary>
        public DataTable ImportAPInvoiceDetailTable {
            get { return myAPDetail; }
        }

        public DataTable ImportAPInvoiceMasterTable {
            get { return myAPMaster; }
        }

        /// <summary>
        /// Creditor lookup used both for existence checks and for default currency, display term
        /// and purchase agent.
        /// </summary>
        public DataTable CreditorTable {
            get { return myFKDataSet.Tables[CREDITORTABLENAME]; }
        }

        public DataTable JournalTable {
            get { return myFKDataSet.Tables[JOURNALTABLENAME]; }
        }

        public DataTable PurchaseAgentTable {
            get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; }
        }

        public DataTable DisplayTermTable {
            get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; }
        }

        public DataTable ProjectTable {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }

        public DataTable DepartmentTable {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }

        public DataTable TaxTypeTable {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }

        public DataTable AccountTable {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public DataTable CurrencyTable {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        /// <summary>
        /// Same dataset that backs APInvoiceTable and APInvoiceDetailTable; setting it changes
        /// which invoices count as existing.
        /// </summary>
        public DataSet DBIphistDataSet {
            get { return myDBAPInvoiceDataSet; }
            set { myDBAPInvoiceDataSet = value; }
        }
        #endregion Properties

        /// <summary>
        /// Setting this changes which header name each col*Index refers to, but the indexes are
        /// only recomputed by TextColumnIndex.
        /// </summary>
        public string[] TextCols {
            get { return myTextCols; }
            set { myTextCols = value; }
        }

        public string DuplicateDocNoAction {
            get { return duplicateDocNoAction; }
            set { duplicateDocNoAction = value; }
        }

        public DBSetting DBSetting {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>
        /// Font and size handed to Rtf.ToRichText when a rich text UDF value is converted during
        /// import.
        /// </summary>
        public string RichTextFont { get; set; }
        public int RichTextSize { get; set; }

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Cast to DateTimeUtils.DateFormat and passed to ParseDate for DOCDATE and TAXDATE cells.
        /// </summary>
        public int DateTimeOption;

        /// <summary>
        /// Reset to empty at the start of each text import; gathers one line per header name that
        /// has no matching import column.
        /// </summary>
        string myError;
        public string Error {
            get { return myError; }
            set { myError = value; }
        }

        /// <summary>
        /// Not public, so callers go through Create, which also sets the DB setting, the UDF tables
        /// and the import schema.
        /// </summary>
        internal ImportAPInvoice() {
        }

        /// <summary>
        /// Only an SQL server type produces an instance (the ImportAPInvoiceSQL subclass); any
        /// other type goes to ThrowServerTypeNotSupportedException. The UDF tables are built before
        /// CreateAPInvoiceTable because that method adds one import column per UDF field.
        /// </summary>
        public static ImportAPInvoice Create(DBSetting dbSetting) {

            ImportAPInvoice importAPInvoice = null;

            if (dbSetting.ServerType == DBServerType.SQL) {
                importAPInvoice = new ImportAPInvoiceSQL();
            } else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            importAPInvoice.myDBSetting = dbSetting;
            importAPInvoice.myAPIVUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(APINVOICETABLENAME, dbSetting);
            importAPInvoice.myAPIVDTLUDFTable = new CYDETOR.TelroNex.UDF.UDFTable("APInvoiceDTL", dbSetting);
            importAPInvoice.CreateAPInvoiceTable();

            return importAPInvoice;
        }

        /// <summary>
        /// Saves every master row that is not marked as an error. Each row either loads the stored
        /// invoice it matches and overlays it, or builds a new invoice; a failure on one row is
        /// written to its StatusDesc and the loop goes on. Returns true once any row saves, even if
        /// later rows fail. Saved rows are then removed from the master and detail tables, and the
        /// stored invoices are reloaded for the DocNos still in the flat table.
        /// </summary>
        public bool SaveDataSet() {

            bool isSuccess = false;
            // Commits pending edits on the flat table before the master rows derived from it are
            // read.
            myImportAPInvoiceTable.AcceptChanges();
            APInvoiceDataAccess apInvoiceDataAccess = APInvoiceDataAccess.Create(myDBSetting);
            // Only a starting value; every loop pass reassigns it before use.
            APInvoiceEntity apInvoiceEntity = apInvoiceDataAccess.NewAPInvoice();
            apInvoiceDataAccess.AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity;

            foreach (DataRow r in myAPMaster.Rows) {

                try {
                    // Status holds localized text, so this skip works only when Status was set
                    // through the same Localizer strings, as UpdateDataSet does.
                    if (r["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) {
                        continue;
                    }

                    try
                    {
                        // A stored invoice matches on supplier invoice number plus creditor, or on
                        // DocNo alone. The first match's DocKey loads the full entity, and any
                        // exception during the lookup or the load falls back to building a new
                        // invoice.
                        DataRow[] row = APInvoiceTable.Select("(SupplierInvoiceNo ='" + StringHelper.ToSingleQuoteString(r["SupplierInvoiceNo"].ToString().Trim()) +
                                                                        "' AND CreditorCode ='" + StringHelper.ToSingleQuoteString(r["CreditorCode"].ToString().Trim()) +
                                                                        "') OR DocNo = '" + StringHelper.ToSingleQuoteString(r["DocNo"].ToString()) + "'");
                        if (row.Length > 0)
                        {
                            apInvoiceEntity = apInvoiceDataAccess.GetAPInvoice(CYDETOR.Data.Convert.ToInt64(row[0]["DocKey"]));
                        }
                        else
                        {
                            apInvoiceEntity = null;
                        }
                    }
                    catch (Exception)
                    {
                        apInvoiceEntity = null;
                    }
                     
                    if (apInvoiceEntity == null) {

                        #region Add
                        apInvoiceEntity = apInvoiceDataAccess.NewAPInvoice();
                        apInvoiceEntity.CreditorCode = r["CreditorCode"].ToString();

                        // "<<NEW>>" (in any letter case, padded or not) asks for the next "PI"
                        // document number for the DocDate. The number is written back into the
                        // master row so that row shows what was saved.
                        if (r["DocNo"].ToString().Trim().ToUpperInvariant() == "<<NEW>>") {
                            apInvoiceEntity.DocNo = Document.Document.CreateDocument(myDBSetting)
                                .IncreaseNextNumber("PI", "", Convert.ToDateTime(r["DocDate"]));
                            r["DocNo"] = apInvoiceEntity.DocNo;

                        } else {
                            apInvoiceEntity.DocNo = r["DocNo"].ToString();
                        }
                        apInvoiceEntity.DocDate = Convert.ToDateTime(r["DocDate"]);
                        apInvoiceEntity.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        apInvoiceEntity.CurrencyCode = r["CurrencyCode"].ToString();
                        apInvoiceEntity.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                        // A zero tax currency rate is not copied, so the new entity keeps its own
                        // value for it.
                        if ((Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0) && (r["ToTaxCurrencyRate"] != DBNull.Value) && (r["ToTaxCurrencyRate"].ToString().Trim() != "")) {
                            apInvoiceEntity.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                        }

                        apInvoiceEntity.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        apInvoiceEntity.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        // A blank purchase agent becomes null instead of an empty string; the
                        // detail fields below follow the same rule for account, description,
                        // department, project, tax type and permit number.
                        if (r[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0) {
                            apInvoiceEntity.PurchaseAgent = null;
                        } else {
                            apInvoiceEntity.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        }
                        apInvoiceEntity.Description = r["Description"].ToString();
                        apInvoiceEntity.JournalType = r["JournalType"].ToString();
                        apInvoiceEntity.Note = r["Note"].ToString();
                        apInvoiceEntity.RefNo2 = r["RefNo2"].ToString();
                        apInvoiceEntity.InclusiveTax = Convert.TextToBoolean(r["InclusiveTax"]);

                        // Detail rows are matched on the DocKey value SplitTable gave this master
                        // row.
                        foreach (DataRow rd in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'")) {
                            APInvoiceDTLEntity apInvoiceDTLEntity = apInvoiceEntity.NewDetail();

                            if (rd["AccNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.AccNo = null;
                            } else {
                                apInvoiceDTLEntity.AccNo = rd["AccNo"].ToString();
                            }
                            // ToAccountRate defaults to 1 in the import schema, and UpdateDataSet
                            // rejects values of 0 or below.
                            apInvoiceDTLEntity.ToAccountRate = Convert.ToDecimal(rd["ToAccountRate"]);
                            if (rd["DetailDescription"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.Description = null;
                            } else {
                                apInvoiceDTLEntity.Description = rd["DetailDescription"].ToString();
                            }
                            if (rd["DeptNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.DeptNo = null;
                            } else {
                                apInvoiceDTLEntity.DeptNo = rd["DeptNo"].ToString();
                            }
                            if (rd["ProjNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.ProjNo = null;
                            } else {
                                apInvoiceDTLEntity.ProjNo = rd["ProjNo"].ToString();
                            }
                            if (rd[TAXTYPETABLENAME].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.TaxType = null;
                            } else {
                                apInvoiceDTLEntity.TaxType = rd[TAXTYPETABLENAME].ToString();
                            }
                            if (rd["TaxPermitNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.TaxPermitNo = null;
                            } else {
                                apInvoiceDTLEntity.TaxPermitNo = rd["TaxPermitNo"].ToString();
                            }
                            apInvoiceDTLEntity.Amount = Convert.ToDecimal(rd["Amount"].ToString());
                            if ((rd["TaxableAmt"] != DBNull.Value) || (rd["TaxableAmt"].ToString() != "")) {
                                apInvoiceDTLEntity.TaxableAmt = Convert.ToDecimal(rd["TaxableAmt"].ToString());
                            }
                            if ((rd["Tax"] != DBNull.Value) || (rd["Tax"].ToString() != "")) {
                                apInvoiceDTLEntity.Tax = Convert.ToDecimal(rd["Tax"].ToString());
                            }
                            if ((rd["TaxAdjustment"] != DBNull.Value) || (rd["TaxAdjustment"].ToString() != "")) {
                                apInvoiceDTLEntity.TaxAdjustment = Convert.ToDecimal(rd["TaxAdjustment"].ToString());
                            }

                            // Detail rows keep UDF values in "UDF_" columns, which
                            // InsertIntoDetailTable filled from the flat table's "UDF_DETAIL_"
                            // columns; DBNull values are left unset on the entity.
                            for (int i = 0; i < myAPIVDTLUDFTable.Count; i++) {
                                if (rd["UDF_" + myAPIVDTLUDFTable[i].Name] != DBNull.Value) {
                                    apInvoiceDTLEntity.UDF[myAPIVDTLUDFTable[i].Name] = rd["UDF_" + myAPIVDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myAPIVUDFTable.Count; i++) {
                            if (r["UDF_" + myAPIVUDFTable[i].Name] != DBNull.Value) {
                                apInvoiceEntity.UDF[myAPIVUDFTable[i].Name] = r["UDF_" + myAPIVUDFTable[i].Name];
                            }
                        }
                        #endregion Add

                    } else {

                        #region Update
                        // Update path: each header field overwrites the stored value only when the
                        // import value is non-blank. A new creditor also resets the currency code
                        // to that creditor's default currency.
                        if (r["CreditorCode"] != DBNull.Value && r["CreditorCode"].ToString().Trim() != "") {
                            apInvoiceEntity.CreditorCode = r["CreditorCode"].ToString();
                            DataRow rowCreditor = CreditorTable.Rows.Find(r["CreditorCode"]);
                            apInvoiceEntity.CurrencyCode = rowCreditor["CurrencyCode"].ToString();
                        }
                        if (r["SupplierInvoiceNo"] != DBNull.Value && r["SupplierInvoiceNo"].ToString().Trim() != "") {
                            apInvoiceEntity.SupplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                        }
                        if (r["DocDate"] != DBNull.Value) {
                            apInvoiceEntity.DocDate = Convert.ToDateTime(r["DocDate"]);
                        }
                        if (r["TaxDate"] != DBNull.Value) {
                            apInvoiceEntity.TaxDate = Convert.ToDBDateTime(r["TaxDate"]);
                        }
                        // A zero or blank currency rate leaves the stored rate in place; the same
                        // applies to the tax currency rate below.
                        if ((Convert.ToDecimal(r["CurrencyRate"]) != 0) && (r["CurrencyRate"] != DBNull.Value) && (r["CurrencyRate"].ToString().Trim() != "")) {
                            apInvoiceEntity.CurrencyRate = Convert.ToDecimal(r["CurrencyRate"].ToString());
                        }
                        if ((Convert.ToDecimal(r["ToTaxCurrencyRate"]) != 0) && (r["ToTaxCurrencyRate"] != DBNull.Value) && (r["ToTaxCurrencyRate"].ToString().Trim() != "")) {
                            apInvoiceEntity.ToTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"].ToString());
                        }
                        if (r["Description"] != DBNull.Value && r["Description"].ToString().Trim() != "") {
                            apInvoiceEntity.Description = r["Description"].ToString();
                        }
                        if (r["JournalType"] != DBNull.Value && r["JournalType"].ToString().Trim() != "") {
                            apInvoiceEntity.JournalType = r["JournalType"].ToString();
                        }
                        if (r[DISPLAYTERMTABLENAME] != DBNull.Value && r[DISPLAYTERMTABLENAME].ToString().Trim() != "") {
                            apInvoiceEntity.DisplayTerm = r[DISPLAYTERMTABLENAME].ToString();
                        }
                        if (r[PURCHASEAGENTTABLENAME] != DBNull.Value && r[PURCHASEAGENTTABLENAME].ToString().Trim() != "") {
                            apInvoiceEntity.PurchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                        }
                        if (r["Note"] != DBNull.Value && r["Note"].ToString().Trim() != "") {
                            apInvoiceEntity.Note = r["Note"].ToString();
                        }
                        if (r["RefNo2"] != DBNull.Value && r["RefNo2"].ToString().Trim() != "") {
                            apInvoiceEntity.RefNo2 = r["RefNo2"].ToString();
                        }
                        if (r["InclusiveTax"] != DBNull.Value && r["InclusiveTax"].ToString().Trim() != "") {
                            apInvoiceEntity.InclusiveTax = Convert.TextToBoolean(r["InclusiveTax"]);
                        }

                        // The stored detail lines are discarded and rebuilt wholly from the import
                        // lines, so the saved invoice ends with exactly the imported details.
                        apInvoiceEntity.ClearDetails();
                        foreach (DataRow rd in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'")) {
                            APInvoiceDTLEntity apInvoiceDTLEntity = apInvoiceEntity.NewDetail();

                            if (rd["AccNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.AccNo = null;
                            } else {
                                apInvoiceDTLEntity.AccNo = rd["AccNo"].ToString();
                            }
                            apInvoiceDTLEntity.ToAccountRate = Convert.ToDecimal(rd["ToAccountRate"]);
                            if (rd["DetailDescription"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.Description = null;
                            } else {
                                apInvoiceDTLEntity.Description = rd["DetailDescription"].ToString();
                            }
                            if (rd["DeptNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.DeptNo = null;
                            } else {
                                apInvoiceDTLEntity.DeptNo = rd["DeptNo"].ToString();
                            }
                            if (rd["ProjNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.ProjNo = null;
                            } else {
                                apInvoiceDTLEntity.ProjNo = rd["ProjNo"].ToString();
                            }
                            if (rd[TAXTYPETABLENAME].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.TaxType = null;
                            } else {
                                apInvoiceDTLEntity.TaxType = rd[TAXTYPETABLENAME].ToString();
                            }
                            if (rd["TaxPermitNo"].ToString().Trim().Length == 0) {
                                apInvoiceDTLEntity.TaxPermitNo = null;
                            } else {
                                apInvoiceDTLEntity.TaxPermitNo = rd["TaxPermitNo"].ToString();
                            }

                            apInvoiceDTLEntity.Amount = Convert.ToDecimal(rd["Amount"].ToString());
                            if ((rd["TaxableAmt"] != DBNull.Value) || (rd["TaxableAmt"].ToString() != "")) {
                                apInvoiceDTLEntity.TaxableAmt = Convert.ToDecimal(rd["TaxableAmt"].ToString());
                            }
                            if ((rd["Tax"] != DBNull.Value) || (rd["Tax"].ToString() != "")) {
                                apInvoiceDTLEntity.Tax = Convert.ToDecimal(rd["Tax"].ToString());
                            }
                            if ((rd["TaxAdjustment"] != DBNull.Value) || (rd["TaxAdjustment"].ToString() != "")) {
                                apInvoiceDTLEntity.TaxAdjustment = Convert.ToDecimal(rd["TaxAdjustment"].ToString());
                            }

                            for (int i = 0; i < myAPIVDTLUDFTable.Count; i++) {
                                if (rd["UDF_" + myAPIVDTLUDFTable[i].Name] != DBNull.Value) {
                                    apInvoiceDTLEntity.UDF[myAPIVDTLUDFTable[i].Name] = rd["UDF_" + myAPIVDTLUDFTable[i].Name];
                                }
                            }
                        }

                        for (int i = 0; i < myAPIVUDFTable.Count; i++) {
                            if (r["UDF_" + myAPIVUDFTable[i].Name] != DBNull.Value) {
                                apInvoiceEntity.UDF[myAPIVUDFTable[i].Name] = r["UDF_" + myAPIVUDFTable[i].Name];
                            }
                        }
                        #endregion Update
                    }
                    // A new APInvoiceDB per row, with the same bypass flag the data access object
                    // got.
                    APInvoiceDB apInvoiceDB = new APInvoiceDB(myDBSetting) { AllowByPassTaxTransSeverity = myAllowByPassTaxTransSeverity };
                    apInvoiceDB.Save(apInvoiceEntity);

                    isSuccess = true;
                    // IsImported marks the row for ClearRowThatImported; rows that fail keep it
                    // unset and stay in the tables with their message.
                    r["IsImported"] = true;

                } catch (AppException aex) {
                    r["StatusDesc"] = aex.Message;

                } catch (Exception ex) {
                    r["StatusDesc"] = ex.Message;
                }
            }

            // Only the master and detail tables lose the saved rows; the flat table keeps every
            // line, so the reload below still includes the DocNos just saved.
            ClearRowThatImported();
            myImportAPInvoiceTable.AcceptChanges();
            List<string> docNo = new List<string>();
            foreach (DataRow r in myImportAPInvoiceTable.Rows) {
                docNo.Add(r["DocNo"].ToString().Trim());
            }
            // Reloading the stored invoices makes later validation treat the saved invoices as
            // existing ones.
            LoadAPInvoiceTable(StringHelper.ToList2String(docNo.ToArray()));

            return isSuccess;
        }

        /// <summary>
        /// Validates one master row, plus one detail line when rDetail is given, appending each
        /// problem to the master's StatusDesc. Ends by setting Successed and Status to Code_New,
        /// Code_Update or Code_Error. A master row that matches no stored invoice is first given
        /// defaults, such as creditor currency, display term, purchase agent, registry journal type
        /// and currency rate.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, DataRow rDetail, bool isFirstRun) {

            bool canUpdate = true;
            bool isUpdate = false;
            // StatusDesc is cleared on every call, so a second call for the same master wipes the
            // messages of the first; InsertIntoDataSet gathers them itself for that reason.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0) {
                rCurrent["StatusDesc"] = DBNull.Value;
            }

            //if can't find out in database, just detect it is update or add new APInvoice
            if (APInvoiceTable.Select("(SupplierInvoiceNo ='" + 
                    StringHelper.ToSingleQuoteString(rCurrent["SupplierInvoiceNo"].ToString().Trim()) +
                        "' AND CreditorCode ='" + 
                            StringHelper.ToSingleQuoteString(rCurrent["CreditorCode"].ToString().Trim()) +
                                    "') OR DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'").Length == 0) {
                // isUpdate is set when no loaded invoice matches by supplier
                // invoice number plus creditor or by DocNo. The row is then treated as a new
                // invoice and is given Code_New at the end.
                isUpdate = true;
            }

            // Defaults and checks here apply only to rows that match no stored invoice; rows that
            // update an invoice keep blanks, which SaveDataSet then leaves untouched.
            if (isUpdate) {
                if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) && isUpdate) {

                    DataRow row = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);

                    // currency code
                    if (rCurrent["CurrencyCode"].ToString().Trim().Length == 0) {
                        rCurrent["CurrencyCode"] = row["CurrencyCode"];
                    }

                    // display term
                    if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length == 0) {
                        rCurrent[DISPLAYTERMTABLENAME] = row[DISPLAYTERMTABLENAME];
                    }

                    // purchase agent
                    if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length == 0) {
                        rCurrent[PURCHASEAGENTTABLENAME] = row[PURCHASEAGENTTABLENAME];
                    }
                }

                // doc no
                if (rCurrent["DocNo"].ToString().Trim().Length == 0) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocNoCannotEmpty) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // journal type
                if (rCurrent["JournalType"].ToString().Trim().Length == 0) {
                    string sJournalType = DBRegistry.Create(myDBSetting).GetString(new APInvoiceJournalTypeID());
                    rCurrent["JournalType"] = sJournalType;
                }

                // currency rate
                if ((Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0) && (rCurrent["CurrencyCode"].ToString().Trim().Length != 0)) {
                    string sCurrencyCode = rCurrent["CurrencyCode"].ToString();
                    if (sCurrencyCode == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) {
                        rCurrent["CurrencyRate"] = 1;
                    } else {
                        DataRow row = CurrencyTable.Rows.Find(sCurrencyCode);
                        if (row != null) {
                            rCurrent["CurrencyRate"] = row["CurrencyRate"];
                        } else {
                            canUpdate = false;
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UnableFindCurrencyRate);
                        }
                    }
                }

                // display term
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length != 0 &&
                    !DisplayTermTable.Rows.Contains(rCurrent[DISPLAYTERMTABLENAME])) {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                }
            }

            // creditor code
            if (rCurrent["CreditorCode"].ToString().Trim().Length != 0 && !CreditorTable.Rows.Contains(rCurrent["CreditorCode"])) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // journal type
            if (rCurrent["JournalType"].ToString().Trim().Length != 0 && !JournalTable.Rows.Contains(rCurrent["JournalType"])) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_JournalTypeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // purchase agent
            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length != 0 && !PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME])) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // currency rate
            if (rCurrent["CurrencyRate"].ToString().Trim().Length != 0 && rCurrent["CurrencyRate"].ToString() != "" && Convert.ToDecimal(rCurrent["CurrencyRate"]) < 0) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // to tax currency rate
            if (rCurrent["ToTaxCurrencyRate"].ToString().Trim().Length != 0 && rCurrent["ToTaxCurrencyRate"].ToString() != "" && Convert.ToDecimal(rCurrent["ToTaxCurrencyRate"]) < 0) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToTaxCurrencyRateMustLargerThan0) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Documents dated on or after the actual data start date need an account on every
            // detail line with a non-zero amount, and AccNo becomes a required detail column for
            // them below.
            DateTime dtStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (rDetail != null) {
                // account no
                if (rDetail["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rDetail["AccNo"])) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // to account rate
                if (Convert.ToDecimal(rDetail["ToAccountRate"]) <= 0) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ToAccountRateMustLargerThan0) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // For example, a DocDate on or after the start date, a blank AccNo and an Amount
                // of 100 fail; the same line with an Amount of 0, or an earlier DocDate, passes
                // this check.
                if ((Convert.ToDateTime(rCurrent["DocDate"]) >= dtStartDate) && rDetail["AccNo"].ToString().Trim().Length == 0 &&
                    Convert.ToDecimal(rDetail["Amount"]) != 0) {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + Environment.NewLine;
                        rCurrent.EndEdit();
                }

                // proj no
                if (rDetail["ProjNo"].ToString().Trim().Length != 0 && !ProjectTable.Rows.Contains(rDetail["ProjNo"])) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // dept no
                if (rDetail["DeptNo"].ToString().Trim().Length != 0 && !DepartmentTable.Rows.Contains(rDetail["DeptNo"])) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                // tax type
                if (rDetail[TAXTYPETABLENAME].ToString().Trim().Length != 0 && !TaxTypeTable.Rows.Contains(rDetail[TAXTYPETABLENAME])) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Required header columns are enforced only for new invoices; CheckRequiredColumn
            // skips any column the row's table does not have.
            if (isUpdate) {
                CheckRequiredColumn("DocNo", rCurrent, ref canUpdate);
                CheckRequiredColumn("DocDate", rCurrent, ref canUpdate);
                CheckRequiredColumn("CreditorCode", rCurrent, ref canUpdate);
                CheckRequiredColumn("SupplierInvoiceNo", rCurrent, ref canUpdate);
                CheckRequiredColumn("JournalType", rCurrent, ref canUpdate);
            }

            // check the header’s string length
            CheckStringLength(colDocNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colCreditorCodeIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colSupplierInvoiceNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colJournalTypeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref canUpdate);
            CheckStringLength(colPurchaseAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDescriptionIndex, rCurrent, myAPMaster.Columns["Description"].MaxLength, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);
            CheckStringLength(colRefNo2Index, rCurrent, 20, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);

            // check the detail’s string length
            if (rDetail != null) {
                // AccNo is required only from the data start date on; Amount is required on every
                // detail line.
                if (Convert.ToDateTime(rCurrent["DocDate"]) >= dtStartDate) {
                    CheckDetailRequiredColumn("AccNo", rCurrent, rDetail, ref canUpdate);
                }
                CheckDetailRequiredColumn("Amount", rCurrent, rDetail, ref canUpdate);
                CheckDetailStringLength(colAccNoIndex, rCurrent, rDetail, 12, ref canUpdate);
                CheckDetailStringLength(colDetailDescriptionIndex, rCurrent, rDetail, myAPDetail.Columns["DetailDescription"].MaxLength, ref canUpdate);
                CheckDetailStringLength(colProjNoIndex, rCurrent, rDetail, CodeSize.GetProjNoSize(myDBSetting), ref canUpdate);
                CheckDetailStringLength(colDeptNoIndex, rCurrent, rDetail, 10, ref canUpdate);
                CheckDetailStringLength(colTaxTypeIndex, rCurrent, rDetail, 8, ref canUpdate);
                CheckDetailStringLength(colTaxPermitNoIndex, rCurrent, rDetail, 20, ref canUpdate);
            }

            // validate doc no
            if (duplicateDocNoAction != "Update") {
                DataRow[] row = APInvoiceTable.Select("DocNo = '" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString()) + "'");
                rCurrent.BeginEdit();
                if (row.Length > 0) {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                } else {
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                }
                rCurrent.EndEdit();
            }

            // Header text UDFs longer than their size fail, and required UDFs of any type fail
            // when DBNull; for a text UDF the length check takes precedence over the missing
            // check.
            for (int i = 0; i < myAPIVUDFTable.Count; i++) {
                CYDETOR.TelroNex.UDF.Field udf = myAPIVUDFTable[i];

                if (udf.Type == TelroNex.UDF.UDFType.Text) {
                    if (rCurrent["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size) {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    } else if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == DBNull.Value) {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                } else if (udf.Properties.Required && rCurrent["UDF_" + udf.Name] == DBNull.Value) {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, udf.Name) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Detail UDF values are read from the detail row's "UDF_" columns, but their messages
            // go to the master row.
            if (rDetail != null) {
                for (int i = 0; i < myAPIVDTLUDFTable.Count; i++) {
                    CYDETOR.TelroNex.UDF.Field udf = myAPIVDTLUDFTable[i];

                    if (udf.Type == CYDETOR.TelroNex.UDF.UDFType.Text) {
                        if (rDetail["UDF_" + udf.Name].ToString().Length > udf.TextProperties.Size) {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_DETAIL_ExceedLengthLimit, udf.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        } else if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value) {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    } else if (udf.Properties.Required && rDetail["UDF_" + udf.Name] == DBNull.Value) {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_DETAIL_Missing, udf.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }

            // isUpdate is true when no stored invoice matched, so a passing new row becomes
            // Code_New and a passing match becomes Code_Update.
            if (canUpdate) {
                if (isUpdate) {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                } else {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }
            } else {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// TextColumnIndex must run before SplitTable, because SplitTable calls UpdateDataSet,
        /// whose length checks use the column indexes. Each master is then checked against every
        /// detail line and totals the line amounts into TotalAmount.
        /// </summary>
        void InsertIntoDataSet() {
            TextColumnIndex();
            SplitTable();

            foreach (DataRow rA in myAPMaster.Rows) {
                decimal totalAmt = 0;

                bool allLinesValid = true;
                string allLinesDesc = "";
                // UpdateDataSet resets StatusDesc and the status on each call, so failures are
                // collected here. With three lines where only the second fails, the master still
                // ends as Code_Error and carries the second line's messages.
                foreach (DataRow rdp in myAPDetail.Select("DocKey = '" + rA["DocKey"].ToString() + "'")) {
                    UpdateDataSet(rA, rdp, true);
                    if (!Convert.ToBoolean(rA["Successed"])) {
                        allLinesValid = false;
                        allLinesDesc += rA["StatusDesc"].ToString();
                    }
                    totalAmt = totalAmt + Convert.ToDecimal(rdp["Amount"]);
                }

                // A master with no detail lines skips this block and keeps the status from its
                // header-only check in InsertIntoMasterTable.
                if (!allLinesValid) {
                    rA["Successed"] = false;
                    rA["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rA["StatusDesc"] = allLinesDesc;
                }
                rA["TotalAmount"] = totalAmt;
            }

            DataColumn keyColumn = myAPMaster.Columns["DocKey"];
            DataColumn foreignKeyColumn = myAPDetail.Columns["DocKey"];
            myImportAPInvoiceDataSet = new DataSet();
            myImportAPInvoiceDataSet.Tables.Add(myAPMaster);
            myImportAPInvoiceDataSet.Tables.Add(myAPDetail);
            // createConstraints is false, so the relation adds no constraints on the two tables'
            // DocKey values.
            myImportAPInvoiceDataSet.Relations.Add("MasterDetailRelation", keyColumn, foreignKeyColumn,false);
        }

        /// <summary>
        /// Detail rows go first, found by the DocKey of each master row flagged IsImported, and
        /// then the master row itself.
        /// </summary>
        void ClearRowThatImported() {
            foreach (DataRow r in myAPMaster.Select("IsImported = True")) {
                foreach (DataRow rd in myAPDetail.Select("DocKey = '" + r["DocKey"].ToString() + "'")) {
                    myAPDetail.Rows.Remove(rd);
                }
                myAPMaster.Rows.Remove(r);
            }
        }

        /// <summary>
        /// Clones of the stored schemas keep the database's non-null rules; lifting them lets
        /// partial import rows sit in the tables before validation. Returns the same table it was
        /// given, or null for null.
        /// </summary>
        public DataTable RemoveDBNullConstrains(DataTable inputTable) {
            if (inputTable == null) {
                return null;
            }

            foreach (DataColumn dc in inputTable.Columns) {
                dc.AllowDBNull = true;
            }

            return inputTable;
        }

        /// <summary>
        /// textColIndex refers to myTextCols, so the header name is matched against the row's
        /// columns through the name lookup of DataColumnCollection, which ignores letter case. The
        /// message names the header as typed (upper-cased).
        /// </summary>
        void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate) {
            if (textColIndex == -1) {
                return;
            }

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rCurrent[myTextCols[textColIndex]].ToString().Length > length) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Same test against the detail row, but the message is appended to the master row, where
        /// all statuses are shown.
        /// </summary>
        void CheckDetailStringLength(int textColIndex, DataRow rCurrent, DataRow rDetail, int length, ref bool canUpdate) {
            if (textColIndex == -1) {
                return;
            }

            if (rDetail.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0 && rDetail[myTextCols[textColIndex]].ToString().Length > length) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Empty means empty after trimming, so a value of spaces counts as missing.
        /// </summary>
        void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate) {
            if (!rCurrent.Table.Columns.Contains(columnName)) {
                return;
            }

            if (rCurrent[columnName].ToString().Trim().Length == 0) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        void CheckDetailRequiredColumn(string columnName, DataRow rCurrent, DataRow rDetail, ref bool canUpdate) {
            if (!rDetail.Table.Columns.Contains(columnName)) {
                return;
            }

            if (rDetail[columnName].ToString().Trim().Length == 0) {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Returns false when the text has no rows or no DOCNO header column. Unknown headers only
        /// add to Error and are ignored. A cell that fails to parse or convert is skipped silently,
        /// leaving the column default. After filling the flat table it loads the stored invoices
        /// for the pasted DocNos and the lookup tables, then splits and validates; the result is
        /// true when the flat table ended with rows.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText) {
            myError = "";

            DataTable tab = StringHelper.TabDelimittedTextToDataTable(tabText); // first row is col header

            if (tab.Rows.Count == 0) {
                return false;
            }

            myTextCols = new string[tab.Columns.Count];
            for (int i = 0; i < tab.Columns.Count; i++) {
                // Header names are upper-cased and trimmed, and the rest of the import relies on
                // the case-insensitive column lookup to reach the mixed-case columns.
                myTextCols[i] = tab.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }

            // Clear drops earlier rows but keeps the columns, including the UDF columns.
            myImportAPInvoiceTable.Clear();

            bool docNoFound = false;

            foreach (string s in myTextCols) {
                if (s == "DOCNO") {
                    docNoFound = true;
                }
                if (!myImportAPInvoiceTable.Columns.Contains(s)) {
                    myError = myError + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, s) + Environment.NewLine;
                }
            }

            if (!docNoFound) {
                return false;
            }

            for (int r = 1; r < tab.Rows.Count; r++) {
                DataRow rSrc = tab.Rows[r];
                DataRow rCurrent = myImportAPInvoiceTable.NewRow();
                rCurrent.BeginEdit();
                for (int c = 0; c < myTextCols.Length; c++) {
                    string colName = myTextCols[c];
                    int newColIndex = myImportAPInvoiceTable.Columns.IndexOf(colName);
                    if (newColIndex >= 0) {
                        try {

                            // DOCDATE is always parsed, TAXDATE only when the cell has text, so an
                            // empty tax date stays DBNull; a parse failure lands in the empty
                            // catch below.
                            if (colName == "DOCDATE" || (colName == "TAXDATE" && rSrc[c].ToString().Length > 0)) {

                                var dateFormat = (Misc.DateTimeUtils.DateFormat)DateTimeOption;
                                rCurrent[colName] = Misc.DateTimeUtils.ParseDate(rSrc[c].ToString(), dateFormat);
                                DateTimeOption = (int)dateFormat;

                            } else {
                                if (colName.StartsWith("UDF_")) {
                                    // Only UDF columns carry the UDFType extended property. Rich
                                    // text values are converted with the configured font and size,
                                    // and continue skips the plain assignment below.
                                    if (rCurrent.Table.Columns[newColIndex].ExtendedProperties["UDFType"].ToString() == CYDETOR.TelroNex.UDF.UDFType.RichText.ToString()) {
                                        rCurrent[newColIndex] = Misc.Rtf.ToRichText(RichTextFont, RichTextSize, rSrc[c].ToString().TrimEnd());
                                        continue;
                                    }
                                }
                                // Text is trimmed at the end only; typed columns such as decimals
                                // convert the string on assignment, and a failed conversion is
                                // ignored by the catch.
                                rCurrent[newColIndex] = rSrc[c].ToString().TrimEnd();
                            }

                        } catch {
                        }
                    }

                }
                // RowNo is the line's position in the pasted text, where 0 is the header row, so
                // the first data line is 1.
                rCurrent["RowNo"] = r;
                rCurrent.EndEdit();

                myImportAPInvoiceTable.Rows.Add(rCurrent);
            }

            //refresh table
            List<string> docNo = new List<string>();

            // The stored invoices are loaded for exactly the DocNos in the pasted lines before
            // validation looks for duplicates.
            foreach (DataRow r in myImportAPInvoiceTable.Rows) {
                docNo.Add(r["DocNo"].ToString().Trim());
            }
            LoadAPInvoiceTable(StringHelper.ToList2String(docNo.ToArray()));

            LoadFKTable();
            InsertIntoDataSet();
            myImportAPInvoiceTable.AcceptChanges();

            if (myImportAPInvoiceTable.Rows.Count > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// A line counts as a continuation line when every header field is empty, CurrencyRate is 0
        /// and DocDate is DBNull or today. This list differs from the similar test in
        /// InsertIntoMasterTable, which also checks RefNo2 but not CurrencyRate.
        /// </summary>
        bool CheckBlank(DataRow rCurrent) {

            if (rCurrent["DocNo"].ToString().Length == 0 && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) &&
                        rCurrent["TaxDate"] == DBNull.Value &&
                        rCurrent["CreditorCode"].ToString().Length == 0 &&
                        Convert.ToDecimal(rCurrent["CurrencyRate"]) == 0 &&
                        rCurrent["SupplierInvoiceNo"].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["InclusiveTax"].ToString().Length == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the master and detail tables from the stored schemas and assigns DocKeys. DocDate
        /// and TaxDate are removed and re-added as nullable DateTime columns at the end of the
        /// master schema. A line starts a new invoice when any compared header field differs from
        /// the previous invoice's; RefNo2 is not compared, so lines differing only there join one
        /// invoice.
        /// </summary>
        void SplitTable() {
            myAPMaster = APInvoiceTable.Clone();
            myAPMaster = RemoveDBNullConstrains(myAPMaster);
            myAPMaster.Columns.Add(AddColumn("RowNo", typeof(System.Int32), true));
            myAPMaster.Columns.Add(AddColumn("Successed", typeof(System.Boolean), true));
            myAPMaster.Columns.Add(AddColumn("Status", typeof(System.String), true));
            myAPMaster.Columns.Add(AddColumn("StatusDesc", typeof(System.String), true));
            myAPMaster.Columns.Add(AddColumn("IsImported", typeof(System.Boolean), true));
            myAPMaster.Columns.Add(AddColumn("TotalAmount", typeof(System.Decimal), true));
            myAPMaster.Columns.Remove("DocDate");
            myAPMaster.Columns.Add(AddColumn("DocDate", typeof(System.DateTime), true));
            myAPMaster.Columns.Remove("TaxDate");
            myAPMaster.Columns.Add(AddColumn("TaxDate", typeof(System.DateTime), true));

            myAPDetail = APInvoiceDetailTable.Clone();
            myAPDetail = RemoveDBNullConstrains(myAPDetail);

            // These hold the header values of the invoice currently being built, against which
            // each following line is compared.
            long docKey = 0;
            string docNo = "";
            DateTime docDate = DateTime.Now;
            DateTime taxDate = DateTime.Now;
            string displayTerm = "";
            string creditorCode = "";
            string supplierInvoiceNo = "";
            string journalType = "";
            string purchaseAgent = "";

            decimal currencyRate = 0;
            decimal toTaxCurrencyRate = 0;
            string inclusiveTax = "";
            string note = "";
            string currencyCode = "";
            string description = "";

            // One counter yields both DocKeys and Dtlkeys, so they never collide. Lines A,
            // A-continuation and B give DocKey 0 with detail 1, detail 2, then DocKey 3 with
            // detail 4.
            int dtlkey = 0;
            foreach (DataRow r in myImportAPInvoiceTable.Rows) {
                // A blank-header line joins the current invoice, but only after a DocNo has been
                // seen; a blank line before that goes through the comparison below.
                if (CheckBlank(r) && docNo.Length > 0) {
                    r["DocKey"] = docKey;
                } else if (r["DocNo"].ToString() != docNo ||
                        Convert.ToDateTime(r["DocDate"]) != docDate ||
                        Convert.ToDateTime(r["TaxDate"]) != taxDate ||
                        r[DISPLAYTERMTABLENAME].ToString() != displayTerm ||
                        r["CreditorCode"].ToString() != creditorCode ||
                        r["SupplierInvoiceNo"].ToString() != supplierInvoiceNo ||
                        r["JournalType"].ToString() != journalType ||
                        r[PURCHASEAGENTTABLENAME].ToString() != purchaseAgent ||
                        Convert.ToDecimal(r["CurrencyRate"]) != currencyRate ||
                        Convert.ToDecimal(r["ToTaxCurrencyRate"]) != toTaxCurrencyRate ||
                        r["CurrencyCode"].ToString() != currencyCode ||
                        r["InclusiveTax"].ToString() != inclusiveTax ||
                        r["Note"].ToString() != note ||
                        r["Description"].ToString() != description) {
                    docKey = dtlkey++;
                    r["DocKey"] = docKey;

                    docNo = r["DocNo"].ToString();
                    docDate = Convert.ToDateTime(r["DocDate"]);
                    taxDate = Convert.ToDateTime(r["TaxDate"]);
                    creditorCode = r["CreditorCode"].ToString();
                    supplierInvoiceNo = r["SupplierInvoiceNo"].ToString();
                    currencyRate = Convert.ToDecimal(r["CurrencyRate"]);
                    toTaxCurrencyRate = Convert.ToDecimal(r["ToTaxCurrencyRate"]);
                    journalType = r["JournalType"].ToString();
                    displayTerm = r[DISPLAYTERMTABLENAME].ToString();
                    purchaseAgent = r[PURCHASEAGENTTABLENAME].ToString();
                    description = r["Description"].ToString();
                    note = r["Note"].ToString();
                    currencyCode = r["CurrencyCode"].ToString();
                    inclusiveTax = r["InclusiveTax"].ToString();

                    // Each line that opens a new invoice is copied into the master table, and
                    // every line, including this one, is offered to InsertIntoDetailTable below.
                    InsertIntoMasterTable(r);

                } else {
                    r["DocKey"] = docKey;
                }
                InsertIntoDetailTable(r, dtlkey++);
            }
        }
        /// <summary>
        /// Copies one header line into a new master row, trimming over-long text to the master
        /// column MaxLength and stamping creation and modification with the current time and login
        /// user. It converts header UDFs, derives DueDate from the display term and validates the
        /// row without a detail line before adding it. A line with every header field empty adds
        /// nothing.
        /// </summary>
        void InsertIntoMasterTable(DataRow rCurrent) {

            if (rCurrent["DocNo"].ToString().Length == 0 && (rCurrent["DocDate"] == DBNull.Value || Convert.ToDateTime(rCurrent["DocDate"]).Date == DateTime.Today) &&
                        rCurrent["TaxDate"] == DBNull.Value &&
                        rCurrent["CreditorCode"].ToString().Length == 0 &&
                        rCurrent["SupplierInvoiceNo"].ToString().Length == 0 &&
                        rCurrent["JournalType"].ToString().Length == 0 &&
                        rCurrent[DISPLAYTERMTABLENAME].ToString().Length == 0 &&
                        rCurrent[PURCHASEAGENTTABLENAME].ToString().Length == 0 &&
                        rCurrent["Description"].ToString().Length == 0 &&
                        rCurrent["RefNo2"].ToString().Length == 0 &&
                        rCurrent["Note"].ToString().Length == 0 &&
                        rCurrent["CurrencyCode"].ToString().Length == 0 &&
                        rCurrent["InclusiveTax"].ToString().Length == 0) {
                            return;
            }

            DataRow rDest = myAPMaster.NewRow();
            rDest["DocKey"] = rCurrent["DocKey"];
            // Truncation keeps the leading characters: a 22-character DocNo with a MaxLength of 20
            // is stored as its first 20 characters.
            if (rCurrent["DocNo"].ToString().Trim().Length > myAPMaster.Columns["DocNo"].MaxLength) {
                rDest["DocNo"] = rCurrent["DocNo"].ToString().Substring(0, myAPMaster.Columns["DocNo"].MaxLength);
            } else {
                rDest["DocNo"] = rCurrent["DocNo"];
            }
            rDest["DocDate"] = rCurrent["DocDate"];
            rDest["TaxDate"] = rCurrent["TaxDate"];
            if (rCurrent["CreditorCode"].ToString().Trim().Length > myAPMaster.Columns["CreditorCode"].MaxLength) {
                rDest["CreditorCode"] = rCurrent["CreditorCode"].ToString().Substring(0, myAPMaster.Columns["CreditorCode"].MaxLength);
            } else {
                rDest["CreditorCode"] = rCurrent["CreditorCode"];
            }

            if (rCurrent["SupplierInvoiceNo"].ToString().Trim().Length > myAPMaster.Columns["SupplierInvoiceNo"].MaxLength) {
                rDest["SupplierInvoiceNo"] = rCurrent["SupplierInvoiceNo"].ToString().Substring(0, myAPMaster.Columns["SupplierInvoiceNo"].MaxLength);
            } else {
                rDest["SupplierInvoiceNo"] = rCurrent["SupplierInvoiceNo"];
            }
            if (rCurrent["CurrencyCode"].ToString().Trim().Length > myAPMaster.Columns["CurrencyCode"].MaxLength) {
                rDest["CurrencyCode"] = rCurrent["CurrencyCode"].ToString().Substring(0, myAPMaster.Columns["CurrencyCode"].MaxLength);
            } else {
                rDest["CurrencyCode"] = rCurrent["CurrencyCode"];
            }
            rDest["CurrencyRate"] = rCurrent["CurrencyRate"];
            rDest["ToTaxCurrencyRate"] = rCurrent["ToTaxCurrencyRate"];
            if (rCurrent["JournalType"].ToString().Trim().Length > myAPMaster.Columns["JournalType"].MaxLength) {
                rDest["JournalType"] = rCurrent["JournalType"].ToString().Substring(0, myAPMaster.Columns["JournalType"].MaxLength);
            } else {
                rDest["JournalType"] = rCurrent["JournalType"];
            }
            if (rCurrent[DISPLAYTERMTABLENAME].ToString().Trim().Length > myAPMaster.Columns[DISPLAYTERMTABLENAME].MaxLength) {
                rDest[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME].ToString().Substring(0, myAPMaster.Columns[DISPLAYTERMTABLENAME].MaxLength);
            } else {
                rDest[DISPLAYTERMTABLENAME] = rCurrent[DISPLAYTERMTABLENAME];
            }
            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length > myAPMaster.Columns[PURCHASEAGENTTABLENAME].MaxLength) {
                rDest[PURCHASEAGENTTABLENAME] = rCurrent[PURCHASEAGENTTABLENAME].ToString().Substring(0, myAPMaster.Columns[PURCHASEAGENTTABLENAME].MaxLength);
            } else {
                rDest[PURCHASEAGENTTABLENAME] = rCurrent[PURCHASEAGENTTABLENAME];
            }
            if (rCurrent["Description"].ToString().Trim().Length > myAPMaster.Columns["Description"].MaxLength) {
                rDest["Description"] = rCurrent["Description"].ToString().Substring(0, myAPMaster.Columns["Description"].MaxLength);
            } else {
                rDest["Description"] = rCurrent["Description"];
            }
            // RefNo2 and Note are copied without truncation; only the later length check in
            // UpdateDataSet covers RefNo2.
            rDest["RefNo2"] = rCurrent["RefNo2"];
            rDest["Note"] = rCurrent["Note"];
            if (rCurrent["InclusiveTax"].ToString().Trim().Length > myAPMaster.Columns["InclusiveTax"].MaxLength) {
                rDest["InclusiveTax"] = rCurrent["InclusiveTax"].ToString().Substring(0, myAPMaster.Columns["InclusiveTax"].MaxLength);
            } else {
                rDest["InclusiveTax"] = rCurrent["InclusiveTax"];
            }
            if (rCurrent["Cancelled"].ToString().Trim().Length > myAPMaster.Columns["Cancelled"].MaxLength) {
                rDest["Cancelled"] = rCurrent["Cancelled"].ToString().Substring(0, myAPMaster.Columns["Cancelled"].MaxLength);
            } else {
                rDest["Cancelled"] = rCurrent["Cancelled"];
            }
            rDest["LastModified"] = DateTime.Now;
            rDest["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rDest["CreatedTimeStamp"] = DateTime.Now;
            rDest["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            rDest["RowNo"] = rCurrent["RowNo"];

            // Boolean UDF values are stored as text through BooleanToText, and rich text values
            // are converted with the configured font and size; DBNull values are left at the
            // column default.
            for (int i = 0; i < myAPIVUDFTable.Count; i++) {
                if (rCurrent["UDF_" + myAPIVUDFTable[i].Name] != DBNull.Value) {
                    if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Boolean) {
                        rDest["UDF_" + myAPIVUDFTable[i].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_" + myAPIVUDFTable[i].Name]));
                    } else if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.RichText) {
                        rDest["UDF_" + myAPIVUDFTable[i].Name] = (Misc.Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_" + myAPIVUDFTable[i].Name].ToString().TrimEnd()));
                    } else {
                        rDest["UDF_" + myAPIVUDFTable[i].Name] = rCurrent["UDF_" + myAPIVUDFTable[i].Name];
                    }
                }
            }

            // The due date comes from a credit term built from the display term text, applied to
            // DocDate.
            CYDETOR.TelroNex.Document.CreditTerm creditTerm;
            creditTerm = new CYDETOR.TelroNex.Document.CreditTerm(rDest[DISPLAYTERMTABLENAME].ToString());
            rDest["DueDate"] = creditTerm.GetDueDate(Convert.ToDateTime(rDest["DocDate"]));

            // Validation runs before the row is added, so the master row already carries its
            // status when it appears in the table.
            UpdateDataSet(rDest, null, false);
            myAPMaster.Rows.Add(rDest);
        }

        /// <summary>
        /// Adds one detail row with the key that SplitTable passes. A line with no account, text
        /// codes or amounts is skipped, but its key number has still been used up by the caller's
        /// counter.
        /// </summary>
        void InsertIntoDetailTable(DataRow rCurrent, long dtlkey) {

            if (rCurrent["AccNo"].ToString().Length == 0 && rCurrent["DetailDescription"].ToString().Length == 0 &&
                    rCurrent["ProjNo"].ToString().Length == 0 && rCurrent["DeptNo"].ToString().Length == 0 && rCurrent[TAXTYPETABLENAME].ToString().Length == 0 &&
                    rCurrent["TaxPermitNo"].ToString().Length == 0 &&
                    Convert.ToDecimal(rCurrent["TaxableAmt"]) == 0 && Convert.ToDecimal(rCurrent["Tax"]) == 0 && Convert.ToDecimal(rCurrent["TaxAdjustment"]) == 0 &&
                    Convert.ToDecimal(rCurrent["Amount"]) == 0) {
                return;
            }

            DataRow rDest = myAPDetail.NewRow();
            // Dtlkey comes from SplitTable's shared counter, and DocKey ties the line to its
            // master row.
            rDest["Dtlkey"] = dtlkey;
            rDest["DocKey"] = rCurrent["DocKey"];
            if (rCurrent["AccNo"].ToString().Trim().Length > myAPDetail.Columns["AccNo"].MaxLength) {
                rDest["AccNo"] = rCurrent["AccNo"].ToString().Substring(0, myAPDetail.Columns["AccNo"].MaxLength);
            } else {
                rDest["AccNo"] = rCurrent["AccNo"];
            }
            rDest["ToAccountRate"] = rCurrent["ToAccountRate"];
            if (rCurrent["DetailDescription"].ToString().Trim().Length > myAPDetail.Columns["DetailDescription"].MaxLength) {
                rDest["DetailDescription"] = rCurrent["DetailDescription"].ToString().Substring(0, myAPDetail.Columns["DetailDescription"].MaxLength);
            } else {
                rDest["DetailDescription"] = rCurrent["DetailDescription"];
            }
            if (rCurrent["ProjNo"].ToString().Trim().Length > myAPDetail.Columns["ProjNo"].MaxLength) {
                rDest["ProjNo"] = rCurrent["ProjNo"].ToString().Substring(0, myAPDetail.Columns["ProjNo"].MaxLength);
            } else {
                rDest["ProjNo"] = rCurrent["ProjNo"];
            }
            if (rCurrent["DeptNo"].ToString().Trim().Length > myAPDetail.Columns["DeptNo"].MaxLength) {
                rDest["DeptNo"] = rCurrent["DeptNo"].ToString().Substring(0, myAPDetail.Columns["DeptNo"].MaxLength);
            } else {
                rDest["DeptNo"] = rCurrent["DeptNo"];
            }
            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length > myAPDetail.Columns[TAXTYPETABLENAME].MaxLength) {
                rDest[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME].ToString().Substring(0, myAPDetail.Columns[TAXTYPETABLENAME].MaxLength);
            } else {
                rDest[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME];
            }
            if (rCurrent["TaxPermitNo"].ToString().Trim().Length > myAPDetail.Columns["TaxPermitNo"].MaxLength) {
                rDest["TaxPermitNo"] = rCurrent["TaxPermitNo"].ToString().Substring(0, myAPDetail.Columns["TaxPermitNo"].MaxLength);
            } else {
                rDest["TaxPermitNo"] = rCurrent["TaxPermitNo"];
            }
            rDest["TaxableAmt"] = rCurrent["TaxableAmt"];
            rDest["Tax"] = rCurrent["Tax"];
            rDest["TaxAdjustment"] = rCurrent["TaxAdjustment"];
            rDest["Amount"] = rCurrent["Amount"];

            // Detail UDFs are read from the flat table's "UDF_DETAIL_" columns and written to the
            // detail table's "UDF_" columns, where SaveDataSet and UpdateDataSet look for them.
            for (int i = 0; i < myAPIVDTLUDFTable.Count; i++) {
                if (rCurrent["UDF_DETAIL_" + myAPIVDTLUDFTable[i].Name] != DBNull.Value) {
                    if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Boolean) {
                        rDest["UDF_" + myAPIVDTLUDFTable[i].Name] = Convert.BooleanToText(Convert.ToBoolean(rCurrent["UDF_DETAIL_" + myAPIVDTLUDFTable[i].Name]));
                    } else if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.RichText) {
                        rDest["UDF_" + myAPIVDTLUDFTable[i].Name] = Misc.Rtf.ToRichText(RichTextFont, RichTextSize, rCurrent["UDF_DETAIL_" + myAPIVDTLUDFTable[i].Name].ToString().TrimEnd());
                    } else {
                        rDest["UDF_" + myAPIVDTLUDFTable[i].Name] = rCurrent["UDF_DETAIL_" + myAPIVDTLUDFTable[i].Name];
                    }
                }
            }

            myAPDetail.Rows.Add(rDest);
        }

        /// <summary>
        /// Defines the flat import schema; every column allows DBNull. Cancelled defaults to 'F',
        /// ToAccountRate to 1 and UDF columns to their UDF default value. Header and detail fields
        /// share one row because each pasted line carries both.
        /// </summary>
        void CreateAPInvoiceTable() {
            myImportAPInvoiceTable = new DataTable();
            myImportAPInvoiceTable.Columns.AddRange(new DataColumn[] {
                    AddColumn("DocNo", typeof(System.String), true),
                    AddColumn("DocDate", typeof(System.DateTime), true),
                    AddColumn("TaxDate", typeof(System.DateTime), true),
                    AddColumn("CreditorCode", typeof(System.String), true),
                    AddColumn("SupplierInvoiceNo", typeof(System.String), true),
                    AddColumn("JournalType", typeof(System.String), true),
                    AddColumn(DISPLAYTERMTABLENAME, typeof(System.String), true),
                    AddColumn(PURCHASEAGENTTABLENAME, typeof(System.String), true),
                    AddColumn("Description", typeof(System.String), true),
                    AddColumn("CurrencyRate", typeof(System.Decimal), true),
                    AddColumn("ToTaxCurrencyRate", typeof(System.Decimal), true),
                    AddColumn("CurrencyCode", typeof(System.String), true),
                    AddColumn("Note", typeof(System.String), true),
                    AddColumn("DocKey", typeof(System.String), true),
                    AddColumn("RefNo2", typeof(System.String), true),
                    AddColumn("InclusiveTax", typeof(System.String), true),
                    AddColumn("DueDate", typeof(System.DateTime), true),
                    AddColumn("Cancelled", typeof(System.String), true, 'F'),
                    AddColumn("AccNo", typeof(System.String), true),
                    AddColumn("ToAccountRate", typeof(System.Decimal), true, 1),
                    AddColumn("DetailDescription", typeof(System.String), true),
                    AddColumn("ProjNo", typeof(System.String), true),
                    AddColumn("DeptNo", typeof(System.String), true),
                    AddColumn(TAXTYPETABLENAME, typeof(System.String), true),
                    AddColumn("TaxPermitNo", typeof(System.String), true),
                    AddColumn("TaxableAmt", typeof(System.Decimal), true),
                    AddColumn("Tax", typeof(System.Decimal), true),
                    AddColumn("TaxAdjustment", typeof(System.Decimal), true),
                    AddColumn("Amount", typeof(System.Decimal), true),
                    AddColumn("RowNo", typeof(System.Int32), true),
                    AddColumn("Successed", typeof(System.Boolean), true),
                    AddColumn("Status", typeof(System.String), true),
                    AddColumn("StatusDesc", typeof(System.String), true),
                });

            // UDF types map to Boolean → bool, DateTime → DateTime, Decimal → decimal, Integer →
            // int; anything else, including rich text, is a string column. The UDF type name is
            // saved as the UDFType extended property read during parsing.
            for (int i = 0; i < myAPIVUDFTable.Count; i++) {
                Type fieldType;
                if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Boolean) {
                    fieldType = typeof(bool);
                } else if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.DateTime) {
                    fieldType = typeof(DateTime);
                } else if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Decimal) {
                    fieldType = typeof(decimal);
                } else if (myAPIVUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Integer) {
                    fieldType = typeof(int);
                } else {
                    fieldType = typeof(string);
                }
                myImportAPInvoiceTable.Columns.Add(AddColumn("UDF_" + myAPIVUDFTable[i].Name, fieldType, true, myAPIVUDFTable[i].Properties.DefaultValue, myAPIVUDFTable[i].Type.ToString()));
            }
            for (int i = 0; i < myAPIVDTLUDFTable.Count; i++) {
                Type fieldType;
                if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Boolean) {
                    fieldType = typeof(bool);
                } else if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.DateTime) {
                    fieldType = typeof(DateTime);
                } else if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Decimal) {
                    fieldType = typeof(decimal);
                } else if (myAPIVDTLUDFTable[i].Type == CYDETOR.TelroNex.UDF.UDFType.Integer) {
                    fieldType = typeof(int);
                } else {
                    fieldType = typeof(string);
                }
                myImportAPInvoiceTable.Columns.Add(AddColumn("UDF_DETAIL_" + myAPIVDTLUDFTable[i].Name, fieldType, true, myAPIVDTLUDFTable[i].Properties.DefaultValue, myAPIVDTLUDFTable[i].Type.ToString()));
            }
        }

        /// <summary>
        /// Applies the creditor's defaults to a row whose DocNo is non-empty and not among the
        /// stored invoices. Only currency code, display term and purchase agent values that are
        /// already non-empty get overwritten. A currency code that becomes the local currency also
        /// sets CurrencyRate to 1.
        /// </summary>
        public void CreditorChanged(DataRow rCurrent) {
            bool isUpdate = false;

            if (rCurrent["DocNo"].ToString().Trim().Length != 0 && APInvoiceTable.Select("DocNo ='" + StringHelper.ToSingleQuoteString(rCurrent["DocNo"].ToString().Trim()) + "'").Length == 0) {
                isUpdate = true;
            }

            if (CreditorTable.Rows.Contains(rCurrent["CreditorCode"]) && isUpdate) {
                DataRow row = CreditorTable.Rows.Find(rCurrent["CreditorCode"]);
                if (rCurrent["CurrencyCode"].ToString().Length != 0) {
                    rCurrent["CurrencyCode"] = row["CurrencyCode"];
                    if (rCurrent["CurrencyCode"].ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) {
                        rCurrent["CurrencyRate"] = 1;
                    }
                }
                if (rCurrent[DISPLAYTERMTABLENAME].ToString().Length != 0) {
                    rCurrent[DISPLAYTERMTABLENAME] = row[DISPLAYTERMTABLENAME];
                }
                if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Length != 0) {
                    rCurrent[PURCHASEAGENTTABLENAME] = row[PURCHASEAGENTTABLENAME];
                }
            }
        }

        /// <summary>
        /// Array.IndexOf needs exact upper-case matches, so "TAX" finds only a header named TAX,
        /// never TAXTYPE or TAXABLEAMT; absent headers give -1.
        /// </summary>
        void TextColumnIndex() {
            #region Text Column Index
            colDocNoIndex = Array.IndexOf(myTextCols, "DOCNO");
            colDocDateIndex = Array.IndexOf(myTextCols, "DOCDATE");
            colTaxDateIndex = Array.IndexOf(myTextCols, "TAXDATE");
            colCreditorCodeIndex = Array.IndexOf(myTextCols, "CREDITORCODE");
            colSupplierInvoiceNoIndex = Array.IndexOf(myTextCols, "SUPPLIERINVOICENO");
            colJournalTypeIndex = Array.IndexOf(myTextCols, "JOURNALTYPE");
            colDisplayTermIndex = Array.IndexOf(myTextCols, "DISPLAYTERM");
            colPurchaseAgentIndex = Array.IndexOf(myTextCols, "PURCHASEAGENT");
            colDescriptionIndex = Array.IndexOf(myTextCols, "DESCRIPTION");
            colCurrencyRateIndex = Array.IndexOf(myTextCols, "CURRENCYRATE");
            colToTaxCurrencyRateIndex = Array.IndexOf(myTextCols, "TOTAXCURRENCYRATE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colDocKeyIndex = Array.IndexOf(myTextCols, "DOCKEY");
            colRefNo2Index = Array.IndexOf(myTextCols, "REFNO2");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "INCLUSIVETAX");
            colDueDateIndex = Array.IndexOf(myTextCols, "DUEDATE");
            colCancelledIndex = Array.IndexOf(myTextCols, "CANCELLED");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            colToAccountRateIndex = Array.IndexOf(myTextCols, "TOACCOUNTRATE");
            colDetailDescriptionIndex = Array.IndexOf(myTextCols, "DETAILDESCRIPTION");
            colProjNoIndex = Array.IndexOf(myTextCols, "PROJNO");
            colDeptNoIndex = Array.IndexOf(myTextCols, "DEPTNO");
            colTaxTypeIndex = Array.IndexOf(myTextCols, "TAXTYPE");
            colTaxPermitNoIndex = Array.IndexOf(myTextCols, "TAXPERMITNO");
            colTaxableAmtIndex = Array.IndexOf(myTextCols, "TAXABLEAMT");
            colTaxIndex = Array.IndexOf(myTextCols, "TAX");
            colTaxAdjustmentIndex = Array.IndexOf(myTextCols, "TAXADJUSTMENT");
            colAmountIndex = Array.IndexOf(myTextCols, "AMOUNT");
            #endregion Text Column Index
        }

        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull) {
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue) {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        /// <summary>
        /// Caption and name are the same; the UDFType extended property is added only when udfType
        /// is non-empty, and a null defaultValue leaves the column default unset.
        /// </summary>
        DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType) {
            DataColumn dcDest = new DataColumn();
            dcDest.DataType = columnType;
            dcDest.AllowDBNull = allowDBNull;
            if (defaultValue != null) {
                dcDest.DefaultValue = defaultValue;
            }
            dcDest.Caption = columnName;
            dcDest.ColumnName = columnName;
            if (udfType.Length > 0) {
                dcDest.ExtendedProperties.Add("UDFType", udfType);
            }

            return dcDest;
        }

        /// <summary>
        /// The base version loads nothing and returns -1. SaveDataSet, UpdateDataSet and SplitTable
        /// all read myDBAPInvoiceDataSet, so an override or the DBIphistDataSet setter has to
        /// supply its APInvoice and APInvoiceDetail tables.
        /// </summary>
        protected virtual int LoadAPInvoiceTable(string docNo) {
            return -1;
        }

        /// <summary>
        /// The base version loads nothing; the lookup properties read their tables from
        /// myFKDataSet, and Rows.Contains and Rows.Find there need primary keys.
        /// </summary>
        protected virtual void LoadFKTable() {
        }
    }
}
