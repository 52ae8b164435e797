/*
 * Turns tab-delimited text pasted from a spreadsheet into debtor records.
 * ImportFromTabDelimitedText maps the header row onto a typed staging table, UpdateDataSet checks
 * each row against the loaded debtor and lookup tables, and SaveDataSet writes the accepted rows
 * through DebtorDataAccess. Checking can open dialogs that add missing lookup codes or supply
 * values for columns the paste left out. Answers marked "always" are kept in fields, so later rows
 * skip the question. Create must build each instance, because it sets the database settings and
 * UDF definitions before the staging table is made, and database loading and creation go through
 * virtual hooks whose bodies here are empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;

using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor
{
    /// <summary>
    /// Holds the staging table, the loaded debtor and lookup data sets, and the answers the user
    /// gave during checking. One instance therefore serves a whole paste, check and save cycle, and
    /// its "always" choices carry across rows and across later SaveDataSet calls.
    /// </summary>
    public class ImportDebtor
    {
        #region Const variable

        /// <summary>
        /// Each name is used as a table name inside myDBDebtorDataSet or myFKDataSet. SalesAgent,
        /// DebtorType, PriceCategory, TaxType and Terms are also used as staging column names, so
        /// renaming one changes both lookups at once. The Debtor name also selects the UDF
        /// definitions passed to UDFTable in Create.
        /// </summary>
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string SALESAGENTTABLENAME = "SalesAgent";
        protected const string AREATABLENAME = "Area";
        protected const string  DEBTORTYPETABLENAME = "DebtorType";
        protected const string TERMSTABLENAME = "Terms";
        protected const string CURRENCYTABLENAME = "Currency";
        protected const string PRICECATEGORYTABLENAME = "PriceCategory";
        protected const string TAXTYPETABLENAME = "TaxType";
        protected const string GLMASTTABLENAME = "GLMast";
        protected const string POSTINGACCOUNTGROUPTABLENAME = "PostingAccountGroup";

        #endregion

        #region Protected variable

        /// <summary>
        /// Set by Create. Every dialog, helper and data access object built in this class receives
        /// this setting.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Staging table built by CreateDebtorTable, with one row per pasted data row. Besides the
        /// typed debtor and contact columns and one column per UDF, it has the bookkeeping columns
        /// RowNo, Successed, Status, StatusDesc and IsImported, which UpdateDataSet writes and
        /// SaveDataSet reads.
        /// </summary>
        DataTable myImportDebtorTable;
        /// <summary>
        /// Holds the Debtor table of codes already stored. UpdateDataSet calls Rows.Find and
        /// Rows.Contains on it, and Rows.Find needs a primary key on the debtor code column or it
        /// throws.
        /// </summary>
        protected DataSet myDBDebtorDataSet;
        /// <summary>
        /// Holds the lookup tables named by the constants. UpdateDataSet tests membership in them
        /// with Rows.Contains, which also relies on each table having a primary key.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// UDF definitions for the Debtor table. They are loaded in Create before
        /// CreateDebtorTable, because each definition becomes a UDF_ column. The paste and the UDF
        /// checks in UpdateDataSet walk the same list.
        /// </summary>
        UDFTable myDebtorUDFTable;
        /// <summary>
        /// Upper-cased, trimmed header texts in pasted order. Every col...Index field is a position
        /// in this array. CheckStringLength and CheckRequiredColumn use such a position to get the
        /// header text back and read the staging column of that name.
        /// </summary>
        string[] myTextCols;

        /// <summary>
        /// When true, a blank debtor code on a new row is filled by AccountCodeHelper without
        /// asking. The other autoCreate flags do the same for missing lookup codes. On a Yes answer
        /// each flag is set to the dialog's "always" choice, so ticking "always" stops further
        /// questions of that kind for the rest of the session.
        /// </summary>
        bool autoCreateDebtorCode;
        bool autoCreateSalesAgent;
        bool autoCreateArea;
        bool autoCreateDebtorType;
        bool autoCreateDisplayTerm;
        bool autoCreateCurrencyCode;
        bool autoCreatePriceCategory;
        bool autoCreateTaxType;
        /// <summary>
        /// Default control account. New debtors whose DebtorControlAcc cell is blank receive it. It
        /// is also passed to GetNextDebtorCode whenever the row did not name a control account that
        /// was found.
        /// </summary>
        string debtorControlType;
        string userEnteredDebtorControlType;
        /// <summary>
        /// The isFixed flags and fixed values remember an "always" answer from the dialogs that
        /// fill a column missing from the paste. Once a flag is set, later rows receive the fixed
        /// value and the dialog is not shown again.
        /// </summary>
        bool isFixedCurrencyCode;

        string fixedCurrencyCode;
        bool isFixedDisplayTerm;
        string fixedDisplayTerm;
        bool isFixedAgingOn;
        string fixedAgingOn;
        bool isFixedStatementType;
        string fixedStatementType;

        /// <summary>
        /// Positions of each known header in myTextCols, filled by TextColumnIndex. A value of -1
        /// means the column was not pasted; the checks that take an index then do nothing, and
        /// UpdateDataSet uses -1 on the currency, term, aging and statement indexes to decide when
        /// to ask for a value.
        /// </summary>
        int colDesc2Index;
        int colRegisterNoIndex;
        int colAddress1Index;
        int colAddress2Index;
        int colAddress3Index;
        int colAddress4Index;
        int colPostCodeIndex;
        int colDeliverAddr1Index;
        int colDeliverAddr2Index;
        int colDeliverAddr3Index;
        int colDeliverAddr4Index;
        int colDeliverPostCodeIndex;
        int colAttentionIndex;
        int colPhone1Index;
        int colPhone2Index;
        int colFax1Index;
        int colFax2Index;
        int colAreaCodeIndex;
        int colSalesAgentIndex;
        int colDebtorTypeIndex;
        int colNatureOfBusinessIndex;
        int colWebURLIndex;
        int colEmailAddressIndex;
        int colDisplayTermIndex;
        int colTermsIndex;
        int colAccountGroupIndex;
        int colCreditLimitIndex;
        int colAgingOnIndex;
        int colStatementTypeIndex;
        int colCurrencyCodeIndex;
        int colNoteIndex;
        /// <summary>
        /// Set to true whenever UpdateDataSet meets a code that is not in DebtorTable. Nothing in
        /// this class resets it, so it stays true for the rest of the instance's life.
        /// </summary>
        bool hasNewDebtor;

        int colExemptNoIndex;
        int colExpiryDateIndex;
        int colPriceCategoryIndex;
        int colTaxTypeIndex;
        int colGSTStatusVerifiedDateIndex;
        int colInclusiveTaxIndex;
        int colDiscountPercentIndex;
        int colDetailDiscountIndex;
        int colOverdueLimitIndex;
        int colHasBonusPointIndex;
        int colIsActiveIndex;
        int colIsGroupCompanyIndex;

        int colBankBuyRateIndex;
        int colBankSellRateIndex;
        int colStatusIndex;

        int colContactIndex;
        int colDepartmentIndex;
        int colTitleIndex;
        int colMobilePhoneIndex;
        int colDirectPhoneIndex;
        int colDirectFaxIndex;
        int colEmailAddressContactIndex;
        int colIMAddressIndex;

        int colTaxRegisterNoIndex;
        int colSelfBilledApprovalNoIndex;
        int colDebtorControlAccIndex;

        /// <summary>
        /// Holds a DateTimeUtils.DateFormat value as an int. It selects how cells under the
        /// EXPIRYDATE and GSTSTATUSVERIFIEDDATE headers are parsed.
        /// </summary>
        public int DateTimeOption;
        /// <summary>
        /// Lines naming pasted headers that match no staging column. The text is reset at the start
        /// of each paste and built up one line per unknown header, and the import still goes ahead.
        /// </summary>
        string myError;

        #endregion

        #region Public index
        /// <summary>
        /// The index properties expose the header positions computed by TextColumnIndex, and each
        /// returns -1 when its header was not in the paste.
        /// </summary>
        public int ColDesc2Index
        {
            get { return colDesc2Index; }
        }

        public int ColRegisterNoIndex
        {
            get { return colRegisterNoIndex; }
        }

        public int ColAddress1Index
        {
            get { return colAddress1Index; }
        }

        public int ColAddress2Index
        {
            get { return colAddress2Index; }
        }

        public int ColAddress3Index
        {
            get { return colAddress3Index; }
        }

        public int ColAddress4Index
        {
            get { return colAddress4Index; }
        }

        public int ColPostCodeIndex
        {
            get { return colPostCodeIndex; }
        }

        public int ColDeliverAddr1Index
        {
            get { return colDeliverAddr1Index; }
        }

        public int ColDeliverAddr2Index
        {
            get { return colDeliverAddr2Index; }
        }

        public int ColDeliverAddr3Index
        {
            get { return colDeliverAddr3Index; }
        }

        public int ColDeliverAddr4Index
        {
            get { return colDeliverAddr4Index; }
        }

        public int ColDeliverPostCodeIndex
        {
            get { return colDeliverPostCodeIndex; }
        }

        public int ColAttentionIndex
        {
            get { return colAttentionIndex; }
        }

        public int ColPhone1Index
        {
            get { return colPhone1Index; }
        }

        public int ColPhone2Index
        {
            get { return colPhone2Index; }
        }

        public int ColFax1Index
        {
            get { return colFax1Index; }
        }

        public int ColFax2Index
        {
            get { return colFax2Index; }
        }

        public int ColAreaCodeIndex
        {
            get { return colAreaCodeIndex; }
        }

        public int ColSalesAgentIndex
        {
            get { return colSalesAgentIndex; }
        }

        public int ColDebtorTypeIndex
        {
            get { return colDebtorTypeIndex; }
        }

        public int ColNatureOfBusinessIndex
        {
            get { return colNatureOfBusinessIndex; }
        }

        public int ColWebURLIndex
        {
            get { return colWebURLIndex; }
        }

        public int ColEmailAddressIndex
        {
            get { return colEmailAddressIndex; }
        }

        public int ColDisplayTermIndex
        {
            get { return colDisplayTermIndex; }
        }

        public int ColTermsIndex
        {
            get { return colTermsIndex; }
        }

        public int ColAccountGroupIndex
        {
            get { return colAccountGroupIndex; }
        }

        public int ColCreditLimitIndex
        {
            get { return colCreditLimitIndex; }
        }

        public int ColAgingOnIndex
        {
            get { return colAgingOnIndex; }
        }

        public int ColStatementTypeIndex
        {
            get { return colStatementTypeIndex; }
        }

        public int ColCurrencyCodeIndex
        {
            get { return colCurrencyCodeIndex; }
        }

        public int ColNoteIndex
        {
            get { return colNoteIndex; }
        }

        /// <summary>
        /// True once any checked row had a debtor code not yet stored in the database.
        /// </summary>
        public bool HasNewDebtor
        {
            get { return hasNewDebtor; }
        }
        public int ColExemptNoIndex
        {
            get { return colExemptNoIndex; }
        }

        public int ColExpiryDateIndex
        {
            get { return colExpiryDateIndex; }
        }

        public int ColPriceCategoryIndex
        {
            get { return colPriceCategoryIndex; }
        }

        public int ColTaxTypeIndex
        {
            get { return colTaxTypeIndex; }
        }

        public int ColGSTStatusVerifiedDateIndex
        {
            get { return colGSTStatusVerifiedDateIndex; }
        }

        public int ColInclusiveTaxIndex
        {
            get { return colInclusiveTaxIndex; }
        }

        public int ColDiscountPercentIndex
        {
            get { return colDiscountPercentIndex; }
        }

        public int ColDetailDiscountIndex
        {
            get { return colDetailDiscountIndex; }
        }

        public int ColOverdueLimitIndex
        {
            get { return colOverdueLimitIndex; }
        }

        public int ColHasBonusPointIndex
        {
            get { return colHasBonusPointIndex; }
        }

        public int ColIsActiveIndex
        {
            get { return colIsActiveIndex; }
        }

        public int ColIsGroupCompanyIndex
        {
            get { return colIsGroupCompanyIndex; }
        }

        public int ColBankBuyRateIndex
        {
            get { return colBankBuyRateIndex; }
        }

        public int ColBankSellRateIndex
        {
            get { return colBankSellRateIndex; }
        }

        public int ColStatusIndex
        {
            get { return colStatusIndex; }
        }

        public int ColContactIndex
        {
            get { return colContactIndex; }
        }

        public int ColDepartmentIndex
        {
            get { return colDepartmentIndex; }
        }

        public int ColTitleIndex
        {
            get { return colTitleIndex; }
        }

        public int ColMobilePhoneIndex
        {
            get { return colMobilePhoneIndex; }
        }

        public int ColDirectPhoneIndex
        {
            get { return colDirectPhoneIndex; }
        }

        public int ColDirectFaxIndex
        {
            get { return colDirectFaxIndex; }
        }

        public int ColEmailAddressContactIndex
        {
            get { return colEmailAddressContactIndex; }
        }

        public int ColIMAddressIndex
        {
            get { return colIMAddressIndex; }
        }


        public int ColTaxRegisterNoIndex
        {
            get { return colTaxRegisterNoIndex; }
        }

        public int ColSelfBilledApprovalNoIndex
        {
            get { return colSelfBilledApprovalNoIndex; }
        }

        public int ColDebtorControlAccIndex
        {
            get { return colDebtorControlAccIndex; }
        }

        #endregion

        #region Public property

        /// <summary>
        /// Filled by ImportFromTabDelimitedText and emptied of imported rows by SaveDataSet. The
        /// rest of the class indexes it by the column names that CreateDebtorTable adds, so a
        /// replacement table must carry the same columns.
        /// </summary>
        public DataTable ImportDebtorTable
        {
            get { return myImportDebtorTable; }
            set { myImportDebtorTable = value; }
        }

        /// <summary>
        /// Reads through myDBDebtorDataSet, so it throws a NullReferenceException until that set
        /// has been loaded or assigned. The lookup table properties below depend on myFKDataSet in
        /// the same way.
        /// </summary>
        public DataTable DebtorTable
        {
            get { return myDBDebtorDataSet.Tables[DEBTORTABLENAME]; }
        }

        public DataTable SalesAgentTable
        {
            get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; }
        }

        public DataTable AreaTable
        {
            get { return myFKDataSet.Tables[AREATABLENAME]; }
        }

        public DataTable DebtorTypeTable
        {
            get { return myFKDataSet.Tables[DEBTORTYPETABLENAME]; }
        }

        public DataTable TermsTable
        {
            get { return myFKDataSet.Tables[TERMSTABLENAME]; }
        }

        public DataTable CurrencyTable
        {
            get { return myFKDataSet.Tables[CURRENCYTABLENAME]; }
        }

        public DataTable PriceCategoryTable
        {
            get { return myFKDataSet.Tables[PRICECATEGORYTABLENAME]; }
        }

        public DataTable TaxTypeTable
        {
            get { return myFKDataSet.Tables[TAXTYPETABLENAME]; }
        }

        public DataTable GLMastTable
        {
            get { return myFKDataSet.Tables[GLMASTTABLENAME]; }
        }

        public DataTable PostingAccountGroupTable
        {
            get { return myFKDataSet.Tables[POSTINGACCOUNTGROUPTABLENAME]; }
        }

        public DataSet DBDebtorDataSet
        {
            get { return myDBDebtorDataSet; }
            set { myDBDebtorDataSet = value; }
        }

        /// <summary>
        /// The col...Index fields are recomputed only during a paste, so replacing the headers here
        /// leaves them pointing at the old positions until the next paste.
        /// </summary>
        public string[] TextCols
        {
            get { return myTextCols; }
            set { myTextCols = value; }
        }

        public bool AutoCreateDebtorCode
        {
            get { return autoCreateDebtorCode; }
            set { autoCreateDebtorCode = value; }
        }

        public bool AutoCreateSalesAgent
        {
            get { return autoCreateSalesAgent; }
            set { autoCreateSalesAgent = value; }
        }

        public bool AutoCreateArea
        {
            get { return autoCreateArea; }
            set { autoCreateArea = value; }
        }

        public bool AutoCreateDebtorType
        {
            get { return autoCreateDebtorType; }
            set { autoCreateDebtorType = value; }
        }

        public bool AutoCreateDisplayTerm
        {
            get { return autoCreateDisplayTerm; }
            set { autoCreateDisplayTerm = value; }
        }

        public bool AutoCreateCurrencyCode
        {
            get { return autoCreateCurrencyCode; }
            set { autoCreateCurrencyCode = value; }
        }

        public bool AutoCreatePriceCategory
        {
            get { return autoCreatePriceCategory; }
            set { autoCreatePriceCategory = value; }
        }

        public bool AutoCreateTaxType
        {
            get { return autoCreateTaxType; }
            set { autoCreateTaxType = value; }
        }

        /// <summary>
        /// The value is read when rows are checked and saved. Changing it affects codes generated
        /// and debtors created afterwards, and leaves codes already generated unchanged.
        /// </summary>
        public string DebtorControlType
        {
            get { return debtorControlType; }
            set { debtorControlType = value; }
        }
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }

        /// <summary>
        /// After a paste, holds the unknown-header lines gathered in myError.
        /// </summary>
        public string Error
        {
            get { return myError; }
            set { myError = value; }
        }
        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Internal, so outside callers go through Create, which fills the setting, the UDF table
        /// and the staging table that every other member needs.
        /// </summary>
        internal ImportDebtor()
        {
        }

        /// <summary>
        /// Builds the importer for the given database. Only the SQL server type yields an instance,
        /// of type ImportDebtorSQL; any other type is passed to
        /// ThrowServerTypeNotSupportedException. The UDF table is assigned before CreateDebtorTable
        /// because that method adds one staging column per UDF definition.
        /// </summary>
        public static ImportDebtor Create(DBSetting dbSetting)
        {
            ImportDebtor result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new ImportDebtorSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            result.myDBSetting = dbSetting;

            result.myDebtorUDFTable = new UDFTable(DEBTORTABLENAME, dbSetting);
            result.CreateDebtorTable();

            return result;
        }

        #endregion

        /// <summary>
        /// Loads one paste and checks it. The first text row holds the headers and the rest hold
        /// data. Returns false when the text has no rows or when neither COMPANYNAME nor DEBTORCODE
        /// is among the headers; otherwise returns true only if the staging table ends up with
        /// rows. Unknown headers are reported in Error but do not stop the import.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";
            // Each cell comes back as text. The header row is Rows[0] of this table rather than
            // its column names, which is why the data loop below starts at index 1.
            DataTable importTextTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (importTextTable.Rows.Count == 0)
                return false;

            myTextCols = new string[importTextTable.Columns.Count];

            for (int i = 0; i < importTextTable.Columns.Count; i++)
                myTextCols[i] = importTextTable.Rows[0][i].ToString().ToUpperInvariant().Trim();

            // Clear removes rows from an earlier paste but keeps the columns, so the same staging
            // table is reused for every paste.
            myImportDebtorTable.Clear();

            bool found = false;
            foreach (string dcolText in myTextCols)
            {
                // The identifying-header test runs over every header, known or not. Unknown
                // headers are only logged.
                if (dcolText == "COMPANYNAME" || dcolText == "DEBTORCODE")
                    found = true;
                if (!myImportDebtorTable.Columns.Contains(dcolText))
                    myError += Localizer.GetString((ImportExportStringId.ErrorMessage_ColumnNameError), dcolText) + Environment.NewLine;
            }

            if (!found)
                return false;

            // Each data row becomes one staging row. RowNo stores i, the row's place below the
            // header, so the first data row gets 1.
            for (int i = 1; i < importTextTable.Rows.Count; i++)
            {
                DataRow rImport = importTextTable.Rows[i];
                DataRow r = myImportDebtorTable.NewRow();

                r.BeginEdit();
                for (int j = 0; j < myTextCols.Length; j++)
                {
                    string colName = myTextCols[j];
                    // A header that matches no staging column gives -1 here, and its cells are
                    // dropped without error.
                    int col = myImportDebtorTable.Columns.IndexOf(colName);
                    if (col >= 0)
                    {
                        try
                        {
                            // The two date columns are parsed with the format held in
                            // DateTimeOption instead of the default conversion of the DataColumn.
                            if (colName == "EXPIRYDATE" || colName == "GSTSTATUSVERIFIEDDATE")
                            {
                                DateTimeUtils.DateFormat tmpDateFormat = (DateTimeUtils.DateFormat)this.DateTimeOption;
                                r[colName] = DateTimeUtils.ParseDate(rImport[j].ToString(), tmpDateFormat);
                                this.DateTimeOption = (int)tmpDateFormat;
                            }
                            else
                                if (colName.StartsWith("UDF_"))
                                {
                                    // Only UDF columns carry the UDFType extended property, set by
                                    // the five-argument AddColumn. Html UDFs are stored as rich
                                    // text built from the cell with trailing spaces removed.
                                    if (r.Table.Columns[col].ExtendedProperties["UDFType"].ToString() == UDFType.Html.ToString())
                                        r[col] = Rtf.ToArialRichText(rImport[j].ToString().TrimEnd());
                                    else
                                    {
                                        // Strips the UDF_ prefix and compares the rest with each
                                        // definition's upper-cased name, so a header udf_colour
                                        // finds a UDF named Colour. If no definition matches, the
                                        // cell is left unset and the column keeps its default.
                                        string udfName = colName.Substring(4, colName.Length - 4);

                                        for (int k = 0; k < myDebtorUDFTable.Count; k++)
                                        {
                                            Field udfCol = myDebtorUDFTable[k];
                                            if (udfName == udfCol.Name.ToUpperInvariant())
                                            {
                                                // Flag UDFs are stored as T or F through
                                                // ReturnStringBooleanValue. Other UDF types assign
                                                // the text and let the column's data type convert
                                                // it, so a bad number or date throws into the catch
                                                // below.
                                                if (udfCol.Type == UDFType.Flag)
                                                {
                                                    r[col] = ReturnStringBooleanValue(rImport[j].ToString().Trim());
                                                    break;
                                                }
                                                else
                                                {
                                                    r[col] = rImport[j].ToString().TrimEnd();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    r[col] = rImport[j].ToString().TrimEnd();
                        }
                        catch (Exception ex)
                        {
                            // A blank cell is left empty. A filled cell that cannot be converted
                            // is emptied and marked, so the row is refused until it is corrected.
                            if (rImport[j].ToString().Trim().Length != 0)
                            {
                                r[col] = DBNull.Value;
                                r.SetColumnError(col, colName + ": " + ex.Message);
                            }
                        }
                    }
                }
                // RowNo is set after the cell loop so it is never overwritten by a pasted column
                // of the same name.
                r["RowNo"] = i;
                r.EndEdit();

                myImportDebtorTable.Rows.Add(r);
            }

            // The order matters. The debtor codes and lookup tables must be loaded before
            // InsertIntoDataSet, because UpdateDataSet checks every row against them and may add
            // to them through the auto-create hooks.
            LoadDebtorCodeTable();
            LoadFKTable();
            InsertIntoDataSet();

            // Accepting here marks every row Unchanged. A later edit in the grid then marks that
            // row ModifiedCurrent, and SaveDataSet checks only those edited rows again.
            myImportDebtorTable.AcceptChanges();
            
            // Rows are kept even when they failed their checks, so this returns true for any paste
            // with at least one data row under valid identifying headers.
            if (myImportDebtorTable.Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Maps a flag text to T or F, ignoring case. T, Yes, True, On and Checked give T; F, No,
        /// False, Off and Unchecked give F. Any other text, including an empty cell, also gives T.
        /// For example "off" gives F, while "maybe" or "" gives T.
        /// </summary>
        private string ReturnStringBooleanValue(string detail)
        {
            if (string.Compare(detail, "T", true) == 0 || string.Compare(detail, "Yes", true) == 0 || string.Compare(detail, "True", true) == 0 || string.Compare(detail, "On", true) == 0 || string.Compare(detail, "Checked", true) == 0)
                return "T";
            else
                if (string.Compare(detail, "F", true) == 0 || string.Compare(detail, "No", true) == 0 || string.Compare(detail, "False", true) == 0 || string.Compare(detail, "Off", true) == 0 || string.Compare(detail, "Unchecked", true) == 0)
                    return "F";
                else
                    return "T";
        }

        /// <summary>
        /// Recomputes the header positions for the current paste, then runs the first-pass checks
        /// on every staging row in order. Those checks may open dialogs for missing columns, codes
        /// and lookup values, and earlier answers affect later rows.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();

            for (int i = 0; i < myImportDebtorTable.Rows.Count; i++)
            {
                DataRow rCurrent = myImportDebtorTable.Rows[i];
                // isFirstRun true is what allows the missing-column dialogs and the
                // required-column checks to run for every row.
                UpdateDataSet(rCurrent, true);
            }
        }

        /// <summary>
        /// Checks rows edited since the last AcceptChanges again, then walks every staging row.
        /// Rows whose Status is not the localized error code are saved: rows already in the
        /// database are merged into the stored debtor, and the others are created. A row that saves
        /// is marked IsImported and later removed from the staging table. Returns true when at
        /// least one row was saved.
        /// </summary>
        public bool SaveDataSet()
        {
            bool saved = false;
            // An empty filter and sort with ModifiedCurrent select only rows the user changed
            // after the last check. Passing isFirstRun false keeps the missing-column dialogs from
            // showing again.
            foreach (DataRow rCurrent in myImportDebtorTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                UpdateDataSet(rCurrent, false);
            }

            // Accepting before the save loop means the Status and StatusDesc values just written
            // are not seen as user edits on a later save.
            myImportDebtorTable.AcceptChanges();

            // One data access object serves the whole loop, so each row is read and saved through
            // the same instance.
            DebtorDataAccess da = DebtorDataAccess.Create(myDBSetting);
            {
                DebtorEntity debtor = da.NewDebtor();

                foreach (DataRow dr in myImportDebtorTable.Rows)
                {
                    try
                    {
                        try
                        {
                            // A failed lookup is treated like a missing debtor, which sends the
                            // row down the new-debtor path.
                            debtor = da.GetDebtor(dr["DebtorCode"].ToString());
                        }
                        catch (Exception)
                        {
                            debtor = null;
                        }

                        // Three cases follow. A checked row with no stored debtor is built from
                        // scratch. A checked row with a stored debtor is merged into it. A row
                        // marked with the error code is skipped without saving.
                        if (dr["Status"].ToString() != Localizer.GetString((ImportExportStringId.Code_Error)) && debtor == null)
                        {
                            debtor = da.NewDebtor();

                            // The row's own control account takes precedence; a blank cell falls
                            // back to DebtorControlType.
                            if (dr["DebtorControlAcc"] != System.DBNull.Value && dr["DebtorControlAcc"].ToString().Trim() != "")
                                debtor.ControlAccount = dr["DebtorControlAcc"].ToString();
                            else
                                debtor.ControlAccount = debtorControlType;
                            
                            // For a new debtor every plain text field is copied as it stands, so
                            // an empty cell becomes an empty string on the entity.
                            debtor.AccNo = dr["DebtorCode"].ToString();
                            debtor.CompanyName = dr["CompanyName"].ToString();
                            debtor.Desc2 = dr["Desc2"].ToString();

                            debtor.Address1 = dr["Address1"].ToString();
                            debtor.Address2 = dr["Address2"].ToString();
                            debtor.Address3 = dr["Address3"].ToString();
                            debtor.Address4 = dr["Address4"].ToString();
                            debtor.PostCode = dr["PostCode"].ToString();

                            debtor.DeliverAddr1 = dr["DeliverAddr1"].ToString();
                            debtor.DeliverAddr2 = dr["DeliverAddr2"].ToString();
                            debtor.DeliverAddr3 = dr["DeliverAddr3"].ToString();
                            debtor.DeliverAddr4 = dr["DeliverAddr4"].ToString();
                            debtor.DeliverPostCode = dr["DeliverPostCode"].ToString();

                            debtor.EmailAddress = dr["EmailAddress"].ToString();
                            debtor.NatureOfBusiness = dr["NatureOfBusiness"].ToString();
                            debtor.WebURL = dr["WebURL"].ToString();

                            debtor.Phone1 = dr["Phone1"].ToString();
                            debtor.Phone2 = dr["Phone2"].ToString();
                            debtor.Fax1 = dr["Fax1"].ToString();
                            debtor.Fax2 = dr["Fax2"].ToString();

                            // Lookup codes are copied only when the cell is non-blank after
                            // trimming. A blank cell leaves the property as NewDebtor set it
                            // instead of writing an empty code.
                            if (dr["AreaCode"] != DBNull.Value)
                            {
                                string areaCode = dr["AreaCode"].ToString().Trim();

                                if (areaCode.Length > 0)
                                    debtor.AreaCode = areaCode;
                            }

                            // The DebtorType, PriceCategory, SalesAgent and TaxType staging
                            // columns are reached through the table-name constants, which double
                            // as their column names.
                            if (dr[DEBTORTYPETABLENAME] != DBNull.Value)
                            {
                                string debType = dr[DEBTORTYPETABLENAME].ToString().Trim();

                                if (debType.Length > 0)
                                    debtor.DebtorType = debType;
                            }

                            if (dr[PRICECATEGORYTABLENAME] != DBNull.Value)
                            {
                                string priceCat = dr[PRICECATEGORYTABLENAME].ToString().Trim();

                                if (priceCat.Length > 0)
                                    debtor.PriceCategory = priceCat;
                            }

                            if (dr[SALESAGENTTABLENAME] != DBNull.Value)
                            {
                                string sAgent = dr[SALESAGENTTABLENAME].ToString().Trim();

                                if (sAgent.Length > 0)
                                    debtor.SalesAgent = sAgent;
                            }

                            if (dr[TAXTYPETABLENAME] != DBNull.Value)
                            {
                                string tType = dr[TAXTYPETABLENAME].ToString().Trim();

                                if (tType.Length > 0)
                                    debtor.TaxType = tType;
                            }

                            // Aging and statement types are copied as stored. For pastes without
                            // those headers, the first-pass dialogs in UpdateDataSet already
                            // placed a value on the row.
                            debtor.AgingOn = dr["AgingOn"].ToString();
                            debtor.StatementType = dr["StatementType"].ToString();
                            debtor.Attention = dr["Attention"].ToString();

                            debtor.CurrencyCode = dr["CurrencyCode"].ToString();
                            debtor.RegisterNo = dr["RegisterNo"].ToString();
                            
                            // A blank display term is saved as C.O.D. for new debtors. A non-blank
                            // term is trimmed and was already rewritten to its stored spelling
                            // during the checks.
                            if (dr["DisplayTerm"] == DBNull.Value || dr["DisplayTerm"].ToString().Trim() == "")
                                debtor.DisplayTerm = "C.O.D.";
                            else
                                debtor.DisplayTerm = dr["DisplayTerm"].ToString().Trim();

                            debtor.ExemptNo = dr["ExemptNo"].ToString();
                            // Dates are passed as the raw cell object, so an empty cell passes
                            // DBNull.Value rather than a date.
                            debtor.ExpiryDate = dr["ExpiryDate"];

                            debtor.Note = dr["Note"].ToString();
                            debtor.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(dr["OverdueLimit"]);
                            // Numeric limits go through CYDETOR.Data.Convert.ToDecimal on the cell
                            // object, which is also how an empty cell reaches the entity.
                            debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(dr["CreditLimit"]);

                            debtor.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(dr["DiscountPercent"]);
                            debtor.GSTStatusVerifiedDate = dr["GSTStatusVerifiedDate"];
                            // InclusiveTax defaults to F in the staging table, so a new debtor
                            // from a paste without that header gets the value converted from F.
                            debtor.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(dr["InclusiveTax"]);

                            if (dr["AccountGroup"] != DBNull.Value)
                            {
                                string accG = dr["AccountGroup"].ToString().Trim();

                                if (accG.Length > 0)
                                    debtor.AccountGroup = accG;
                            }

                            // HasBonusPoint and IsGroupCompany become true only for the exact text
                            // T. Any other non-null value gives false, and the staging columns
                            // default to F.
                            if (dr["HasBonusPoint"] != DBNull.Value)
                            {
                                if (dr["HasBonusPoint"].ToString() == "T")
                                    debtor.HasBonusPoint = true;
                                else
                                    debtor.HasBonusPoint = false;
                            }

                            // IsActive is only switched off here: the exact text F sets it to
                            // false, and anything else leaves the value NewDebtor gave.
                            if( dr["IsActive"].ToString() == "F")
                                debtor.IsActive = false;

                            if (dr["IsGroupCompany"] != DBNull.Value)
                            {
                                if (dr["IsGroupCompany"].ToString() == "T")
                                    debtor.IsGroupCompany = true;
                                else
                                    debtor.IsGroupCompany = false;
                            }

                            // A contact is written only when the Contact cell holds a name and the
                            // entity exposes a contact table. A contact with the same name is
                            // reused; otherwise a new row is added with the debtor code as AccNo
                            // and LastUpdate set to 1.
                            if (dr["Contact"] != DBNull.Value && dr["Contact"].ToString().Trim().Length != 0 && debtor.ContactTable != null)
                            {
                                DataRow contactRow;
                                // The name goes through StringHelper.ToSingleQuoteString before
                                // being placed between the quotes of the Select filter.
                                DataRow[] contactRows = debtor.ContactTable.Select(string.Format("Name = '{0}'", StringHelper.ToSingleQuoteString(dr["Contact"].ToString())));

                                if (contactRows.Length != 0)
                                    contactRow = contactRows[0];
                                else
                                {
                                    contactRow = debtor.ContactTable.NewRow();
                                    contactRow["Name"] = dr["Contact"];
                                    contactRow["AccNo"] = dr["DebtorCode"];
                                    contactRow["LastUpdate"] = 1;
                                    debtor.ContactTable.Rows.Add(contactRow);
                                }

                                // The contact's details are copied whether the row was found or
                                // newly added, so an existing contact of that name takes the
                                // pasted values, blanks included.
                                contactRow["Department"] = dr["Department"];
                                contactRow["Title"] = dr["Title"];
                                contactRow["MobilePhone"] = dr["MobilePhone"];
                                contactRow["DirectPhone"] = dr["DirectPhone"];
                                contactRow["DirectFax"] = dr["DirectFax"];
                                // The staging column EmailAddressContact feeds the contact's
                                // EmailAddress, which keeps it apart from the debtor's own
                                // EmailAddress column.
                                contactRow["EmailAddress"] = dr["EmailAddressContact"];
                                contactRow["IMAddress"] = dr["IMAddress"];
                                contactRow.EndEdit();
                            }

                            // Tax registration and self-billed approval numbers are trimmed and
                            // written only when non-blank.
                            if (dr["TaxRegisterNo"] != DBNull.Value)
                            {
                                string txno = dr["TaxRegisterNo"].ToString().Trim();

                                if (txno.Length > 0)
                                    debtor.TaxRegisterNo = txno;
                            }

                            if (dr["SelfBilledApprovalNo"] != DBNull.Value)
                            {
                                string sbappno = dr["SelfBilledApprovalNo"].ToString().Trim();

                                if (sbappno.Length > 0)
                                    debtor.SelfBilledApprovalNo = sbappno;
                            }

                            // IsTaxRegistered is written when the cell is not DBNull: T gives
                            // true, and any other text, including the default F, gives false.
                            if (dr["IsTaxRegistered"] != DBNull.Value)
                            {
                                if (dr["IsTaxRegistered"].ToString() == "T")
                                    debtor.IsTaxRegistered = true;
                                else
                                    debtor.IsTaxRegistered = false;
                            }

                            // Import UDF
                            foreach (DataColumn dc in debtor.DebtorTable.Columns)
                            {
                                // UDF values are copied for every UDF_ column that exists both in
                                // the entity's DebtorTable and in the staging table, onto the
                                // entity's single debtor row. A DBNull cell is copied as DBNull.
                                if (dc.ColumnName.StartsWith("UDF_") && myImportDebtorTable.Columns.Contains(dc.ColumnName))
                                    debtor.DebtorTable.Rows[0][dc.ColumnName] = dr[dc.ColumnName];
                            }
                        }
                        else if (dr["Status"].ToString() != Localizer.GetString((ImportExportStringId.Code_Error)) && debtor != null)
                        {
                            // For an existing debtor most fields are overwritten only when the
                            // cell is non-blank after trimming, so a sparse paste updates just the
                            // cells it fills. For example, a row with only DebtorCode and Phone1
                            // leaves the stored names and addresses as they are. The flag fields
                            // further down follow their own rules.
                            if (dr["DebtorControlAcc"] != DBNull.Value && dr["DebtorControlAcc"].ToString().Trim() != "")
                                debtor.ControlAccount = dr["DebtorControlAcc"].ToString();

                            // The test trims, but the value written keeps its leading spaces, as
                            // in the new-debtor path.
                            if (dr["CompanyName"] != DBNull.Value && dr["CompanyName"].ToString().Trim() != "")
                                debtor.CompanyName = dr["CompanyName"].ToString();
                            if (dr["Desc2"] != DBNull.Value && dr["Desc2"].ToString().Trim() != "")
                                debtor.Desc2 = dr["Desc2"].ToString();

                            if (dr["Address1"] != DBNull.Value && dr["Address1"].ToString().Trim() != "")
                                debtor.Address1 = dr["Address1"].ToString();
                            if (dr["Address2"] != DBNull.Value && dr["Address2"].ToString().Trim() != "")
                                debtor.Address2 = dr["Address2"].ToString();
                            if (dr["Address3"] != DBNull.Value && dr["Address3"].ToString().Trim() != "")
                                debtor.Address3 = dr["Address3"].ToString();
                            if (dr["Address4"] != DBNull.Value && dr["Address4"].ToString().Trim() != "")
                                debtor.Address4 = dr["Address4"].ToString();
                            if (dr["PostCode"] != DBNull.Value && dr["PostCode"].ToString().Trim() != "")
                                debtor.PostCode = dr["PostCode"].ToString();

                            if (dr["DeliverAddr1"] != DBNull.Value && dr["DeliverAddr1"].ToString().Trim() != "")
                                debtor.DeliverAddr1 = dr["DeliverAddr1"].ToString();
                            if (dr["DeliverAddr2"] != DBNull.Value && dr["DeliverAddr2"].ToString().Trim() != "")
                                debtor.DeliverAddr2 = dr["DeliverAddr2"].ToString();
                            if (dr["DeliverAddr3"] != DBNull.Value && dr["DeliverAddr3"].ToString().Trim() != "")
                                debtor.DeliverAddr3 = dr["DeliverAddr3"].ToString();
                            if (dr["DeliverAddr4"] != DBNull.Value && dr["DeliverAddr4"].ToString().Trim() != "")
                                debtor.DeliverAddr4 = dr["DeliverAddr4"].ToString();
                            if (dr["DeliverPostCode"] != DBNull.Value && dr["DeliverPostCode"].ToString().Trim() != "")
                                debtor.DeliverPostCode = dr["DeliverPostCode"].ToString();

                            if (dr["EmailAddress"] != DBNull.Value && dr["EmailAddress"].ToString().Trim() != "")
                                debtor.EmailAddress = dr["EmailAddress"].ToString();
                            if (dr["NatureOfBusiness"] != DBNull.Value && dr["NatureOfBusiness"].ToString().Trim() != "")
                                debtor.NatureOfBusiness = dr["NatureOfBusiness"].ToString();
                            if (dr["WebURL"] != DBNull.Value && dr["WebURL"].ToString().Trim() != "")
                                debtor.WebURL = dr["WebURL"].ToString();

                            if (dr["Phone1"] != DBNull.Value && dr["Phone1"].ToString().Trim() != "")
                                debtor.Phone1 = dr["Phone1"].ToString();
                            if (dr["Phone2"] != DBNull.Value && dr["Phone2"].ToString().Trim() != "")
                                debtor.Phone2 = dr["Phone2"].ToString();
                            if (dr["Fax1"] != DBNull.Value && dr["Fax1"].ToString().Trim() != "")
                                debtor.Fax1 = dr["Fax1"].ToString();
                            if (dr["Fax2"] != DBNull.Value && dr["Fax2"].ToString().Trim() != "")
                                debtor.Fax2 = dr["Fax2"].ToString();

                            // Lookup codes for existing debtors are trimmed before they are
                            // written, matching the trimmed values UpdateDataSet checked.
                            if (dr["AreaCode"] != DBNull.Value && dr["AreaCode"].ToString().Trim() != "")
                            {
                                if (dr["AreaCode"] == DBNull.Value)
                                    debtor.AreaCode = null;
                                else
                                    debtor.AreaCode = dr["AreaCode"].ToString().Trim();
                            }

                            if (dr[DEBTORTYPETABLENAME] != DBNull.Value && dr[DEBTORTYPETABLENAME].ToString().Trim() != "")
                            {
                                if (dr[DEBTORTYPETABLENAME] == DBNull.Value)
                                    debtor.DebtorType = null;
                                else
                                    debtor.DebtorType = dr[DEBTORTYPETABLENAME].ToString().Trim();
                            }

                            if (dr[PRICECATEGORYTABLENAME] != DBNull.Value && dr[PRICECATEGORYTABLENAME].ToString().Trim() != "")
                            {
                                if (dr[PRICECATEGORYTABLENAME] == DBNull.Value)
                                    debtor.PriceCategory = null;
                                else
                                    debtor.PriceCategory = dr[PRICECATEGORYTABLENAME].ToString().Trim();
                            }

                            if (dr[SALESAGENTTABLENAME] != DBNull.Value && dr[SALESAGENTTABLENAME].ToString().Trim() != "")
                            {
                                if (dr[SALESAGENTTABLENAME] == DBNull.Value)
                                    debtor.SalesAgent = null;
                                else
                                    debtor.SalesAgent = dr[SALESAGENTTABLENAME].ToString().Trim();
                            }

                            if (dr[TAXTYPETABLENAME] != DBNull.Value && dr[TAXTYPETABLENAME].ToString().Trim() != "")
                            {
                                if (dr[TAXTYPETABLENAME] == DBNull.Value)
                                    debtor.TaxType = null;
                                else
                                    debtor.TaxType = dr[TAXTYPETABLENAME].ToString().Trim();
                            }

                            // Aging and statement types change only when the paste supplies them,
                            // so an update paste without those headers keeps the stored settings.
                            if (dr["AgingOn"] != DBNull.Value && dr["AgingOn"].ToString().Trim() != "")
                                debtor.AgingOn = dr["AgingOn"].ToString();

                            if (dr["StatementType"] != DBNull.Value && dr["StatementType"].ToString().Trim() != "")
                                debtor.StatementType = dr["StatementType"].ToString();

                            if (dr["Attention"] != DBNull.Value && dr["Attention"].ToString().Trim() != "")
                                debtor.Attention = dr["Attention"].ToString();

                            if (dr["CurrencyCode"] != DBNull.Value && dr["CurrencyCode"].ToString().Trim() != "")
                                debtor.CurrencyCode = dr["CurrencyCode"].ToString();

                            if (dr["RegisterNo"] != DBNull.Value && dr["RegisterNo"].ToString().Trim() != "")
                                debtor.RegisterNo = dr["RegisterNo"].ToString();

                            // By this point the term was rewritten to its stored spelling during
                            // the checks, so the value is written as it stands.
                            if (dr["DisplayTerm"] != DBNull.Value && dr["DisplayTerm"].ToString().Trim() != "")
                                debtor.DisplayTerm = dr["DisplayTerm"].ToString();

                            if (dr["ExemptNo"] != DBNull.Value && dr["ExemptNo"].ToString().Trim() != "")
                                debtor.ExemptNo = dr["ExemptNo"].ToString();

                            if (dr["ExpiryDate"] != DBNull.Value && dr["ExpiryDate"].ToString().Trim() != "")
                                debtor.ExpiryDate = dr["ExpiryDate"];

                            if (dr["GSTStatusVerifiedDate"] != DBNull.Value && dr["GSTStatusVerifiedDate"].ToString().Trim() != "")
                                debtor.GSTStatusVerifiedDate = dr["GSTStatusVerifiedDate"];

                            // InclusiveTax is written only when the INCLUSIVETAX header was pasted
                            // and the cell is non-blank. The header check keeps the column's
                            // default F from being written when the header was absent.
                            if (Array.IndexOf(myTextCols, "INCLUSIVETAX") >= 0 && dr["InclusiveTax"].ToString().Trim() != "")
                                debtor.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(dr["InclusiveTax"]);

                            if (dr["Note"] != DBNull.Value && dr["Note"].ToString().Trim() != "")
                                debtor.Note = dr["Note"].ToString();

                            // Numeric fields follow the same non-blank rule, so an empty limit
                            // cell keeps the stored amount rather than writing zero.
                            if (dr["OverdueLimit"] != DBNull.Value && dr["OverdueLimit"].ToString().Trim() != "")
                                debtor.OverdueLimit = CYDETOR.Data.Convert.ToDecimal(dr["OverdueLimit"]);

                            if (dr["CreditLimit"] != DBNull.Value && dr["CreditLimit"].ToString().Trim() != "")
                                debtor.CreditLimit = CYDETOR.Data.Convert.ToDecimal(dr["CreditLimit"]);

                            if (dr["DiscountPercent"] != DBNull.Value && dr["DiscountPercent"].ToString().Trim() != "")
                                debtor.DiscountPercent = CYDETOR.Data.Convert.ToDecimal(dr["DiscountPercent"]);

                            if (dr["AccountGroup"] != DBNull.Value && dr["AccountGroup"].ToString().Trim() != "")
                            {
                                if (dr["AccountGroup"] == DBNull.Value)
                                    debtor.AccountGroup = null;
                                else
                                    debtor.AccountGroup = dr["AccountGroup"].ToString().Trim();
                            }

                            // HasBonusPoint is always overwritten. Anything other than "T",
                            // including blank, sets it to false for an existing debtor.
                            if (dr["HasBonusPoint"].ToString() == "T")
                                debtor.HasBonusPoint = true;
                            else
                                debtor.HasBonusPoint = false;

                            // IsActive: T in any case gives true, any other non-blank text gives
                            // false, and a blank cell keeps the stored value.
                            if (string.Compare(dr["IsActive"].ToString().Trim(), "T", true) == 0)
                                debtor.IsActive = true;
                            else if (dr["IsActive"].ToString().Trim() != "")
                                debtor.IsActive = false;

                            // IsGroupCompany is cleared only when the ISGROUPCOMPANY header was
                            // pasted and the cell is non-blank, so the staging default F alone
                            // never clears it.
                            if (dr["IsGroupCompany"].ToString() == "T")
                                debtor.IsGroupCompany = true;
                            else if (colIsGroupCompanyIndex >= 0 && dr["IsGroupCompany"].ToString().Trim() != "")
                                debtor.IsGroupCompany = false;

                            // A non-blank Contact replaces the stored contact list. Every existing
                            // contact row is marked deleted, and one new row is built from this
                            // paste row.
                            if (dr["Contact"] != DBNull.Value && dr["Contact"].ToString().Trim().Length > 0 && debtor.ContactTable != null)
                            {
                                foreach (DataRow contactRow in debtor.ContactTable.Rows)
                                    contactRow.Delete();

                                {
                                    // The replacement contact takes the debtor code as AccNo and
                                    // LastUpdate 1, the same way a new debtor's first contact is
                                    // built.
                                    DataRow contactRow = debtor.ContactTable.NewRow();
                                    contactRow["Name"] = dr["Contact"];
                                    contactRow["AccNo"] = dr["DebtorCode"];
                                    contactRow["LastUpdate"] = 1;
                                    contactRow["Department"] = dr["Department"];
                                    contactRow["Title"] = dr["Title"];
                                    contactRow["MobilePhone"] = dr["MobilePhone"];
                                    contactRow["DirectPhone"] = dr["DirectPhone"];
                                    contactRow["DirectFax"] = dr["DirectFax"];
                                    contactRow["EmailAddress"] = dr["EmailAddressContact"];
                                    contactRow["IMAddress"] = dr["IMAddress"];
                                    debtor.ContactTable.Rows.Add(contactRow);
                                }
                            }

                            if (dr["TaxRegisterNo"] != DBNull.Value && dr["TaxRegisterNo"].ToString().Trim() != "")
                                debtor.TaxRegisterNo = dr["TaxRegisterNo"].ToString();

                            if (dr["SelfBilledApprovalNo"] != DBNull.Value && dr["SelfBilledApprovalNo"].ToString().Trim() != "")
                                debtor.SelfBilledApprovalNo = dr["SelfBilledApprovalNo"].ToString();

                            // IsTaxRegistered is always overwritten here: only T gives true, so a
                            // blank or absent value sets it to false.
                            if (dr["IsTaxRegistered"].ToString() == "T")
                                debtor.IsTaxRegistered = true;
                            else
                                debtor.IsTaxRegistered = false;

                            // Import UDF
                            foreach (DataColumn dc in debtor.DebtorTable.Columns)
                            {
                                // UDF columns are copied for existing debtors without a blank
                                // test, so a UDF header in the paste overwrites the stored value
                                // even with DBNull.
                                if (dc.ColumnName.StartsWith("UDF_") && myImportDebtorTable.Columns.Contains(dc.ColumnName))
                                {
                                    debtor.DebtorTable.Rows[0][dc.ColumnName] = dr[dc.ColumnName];
                                }
                            }
                        }
                        else
                            continue;

                        // Saved under the login user's ID. Only after a successful save is the row
                        // flagged IsImported and the method's result set to true.
                        da.SaveDebtor(debtor, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                        dr["IsImported"] = true;
                        saved = true;
                    }
                    catch (AppException ex)
                    {
                        // A failure stays on the row as StatusDesc, and the loop moves on to the
                        // next row, so one bad row does not stop the others.
                        dr["StatusDesc"] = ex.Message;                        
                    }
                    catch (Exception ex)
                    {
                        dr["StatusDesc"] = ex.Message;
                    }


                }

                // Reloading the codes makes the debtors just created count as existing in later
                // checks. Imported rows are then removed, so only failed or skipped rows stay in
                // the staging table.
                LoadDebtorCodeTable();
                ClearRowThatImported();
                myImportDebtorTable.AcceptChanges();
                return saved;
            }
        }

        /// <summary>
        /// Removes every row that SaveDataSet flagged IsImported. Select returns an array, so
        /// removing rows while looping over it does not disturb the loop.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach(DataRow dr in myImportDebtorTable.Select("IsImported = True"))
            {
                myImportDebtorTable.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Reports whether accNo, compared without regard to case, is already the DebtorCode of a
        /// staging row. It is attached to AccountCodeHelper.IsAccNoExistsEvent when codes are
        /// generated, so the helper can consult the codes already used in this import.
        /// </summary>
        public bool CheckDebtor(string accNo)
        {
            foreach (DataRow dr in myImportDebtorTable.Rows)
            {
                if (string.Compare(accNo, dr["DebtorCode"].ToString(), true) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks one staging row and sets its Status, Successed and StatusDesc. New codes get full
        /// checks and may prompt for missing columns, codes and lookup values. Codes already in
        /// DebtorTable check only the lookup values that differ from the stored ones. Missing
        /// lookups may be created through the auto-create hooks, either at once when the matching
        /// flag is set or after a Yes in a FormYesNoAlways dialog. isFirstRun is true during the
        /// paste and false when SaveDataSet checks edited rows again.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, bool isFirstRun)
        {
            // Find works on DebtorTable's primary key. A null result sends the row down the
            // new-debtor branch.
            DataRow rFound = DebtorTable.Rows.Find(rCurrent["DebtorCode"]);
            // The control-account list is fetched again on every call and is read through its
            // AccNo column.
            DataTable dt = this.LoadDebtorControlAcc();

            bool canUpdate = true;
            bool isNew = false;
            bool isAccControlFound = false;
            bool springControlAccFound = false;
            // The area code limit comes from the database schema's MaxLength for Debtor.AreaCode
            // rather than a fixed number, and it is queried once per row.
            int areaCodeLength = this.myDBSetting.GetSchema("SELECT AreaCode FROM Debtor").Columns["AreaCode"].MaxLength;

            // Clearing StatusDesc first keeps messages from an earlier check from piling up, since
            // every check below appends to it.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
                rCurrent["StatusDesc"] = DBNull.Value;

            // A cell that could not be converted from the paste stays refused until a value is entered.
            foreach (DataColumn dcError in rCurrent.GetColumnsInError())
            {
                // A conversion error whose cell has since been given a value is cleared, so
                // correcting the cell in the grid lets the row pass on the next check.
                if (rCurrent[dcError] == DBNull.Value)
                {
                    canUpdate = false;
                    rCurrent["StatusDesc"] += rCurrent.GetColumnError(dcError) + Environment.NewLine;
                }
                else
                    rCurrent.SetColumnError(dcError, "");
            }

            if (rFound == null) // New Debtor            
            {
                // isNew records the branch for the final status, which becomes New rather than
                // Update.
                hasNewDebtor = true;
                isNew = true;

                // Runs only on the first pass and only when the paste has no CURRENCYCODE header;
                // the dialog asks for a currency for this row. Because isFixedCurrencyCode is
                // tested before ShowDialog, the dialog object is still built but not shown once
                // "always" was chosen, and the else branch writes fixedCurrencyCode.
                if (isFirstRun && colCurrencyCodeIndex == -1)
                {                    
                    using(FormAddCurrencyCode dialog = new FormAddCurrencyCode(Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_CurrencyCodeMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString()), this.myDBSetting))
                    {
                        if (!isFixedCurrencyCode && (dialog.ShowDialog() == DialogResult.OK))
                        {
                            rCurrent.BeginEdit();
                            rCurrent["CurrencyCode"] = dialog.NewValue;
                            rCurrent.EndEdit();

                            // Choosing "always" fixes the entered value for every later new row on
                            // this instance.
                            if (dialog.IsAlways)
                            {
                                isFixedCurrencyCode = dialog.IsAlways;
                                fixedCurrencyCode = dialog.NewValue;
                            }
                        }
                        else
                        {
                            // Reached both when a fixed value exists and when the dialog was not
                            // confirmed. In the second case the row gets the last fixed value,
                            // which stays unset until some row chose "always".
                            rCurrent.BeginEdit();
                            rCurrent["CurrencyCode"] = fixedCurrencyCode;
                            rCurrent.EndEdit();
                        }
                    }
                }
                // The same pattern for a missing DISPLAYTERM header, with its own fixed flag and
                // value.
                if (isFirstRun && colDisplayTermIndex == -1)
                {
                    using (FormAddCreditTerm dialog = new FormAddCreditTerm(Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_DisplayTermMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString()), this.myDBSetting))
                    {
                        if (!isFixedDisplayTerm && (dialog.ShowDialog() == DialogResult.OK))
                        {
                            rCurrent.BeginEdit();
                            rCurrent["DisplayTerm"] = dialog.NewValue;
                            rCurrent.EndEdit();

                            if (dialog.IsAlways)
                            {
                                isFixedDisplayTerm = dialog.IsAlways;
                                fixedDisplayTerm = dialog.NewValue;
                            }
                        }
                        else
                        {
                            rCurrent.BeginEdit();
                            rCurrent["DisplayTerm"] = fixedDisplayTerm;
                            rCurrent.EndEdit();
                        }
                    }
                }

                // The same pattern for a missing AGINGON header. Its dialog needs no database
                // setting.
                if (isFirstRun && colAgingOnIndex == -1)
                {
                    using (FormAddAgingOn dialog = new FormAddAgingOn(Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_AgingOnMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString())))
                    {
                        if (!isFixedAgingOn && (dialog.ShowDialog() == DialogResult.OK))
                        {
                            rCurrent.BeginEdit();
                            rCurrent["AgingOn"] = dialog.NewValue;
                            rCurrent.EndEdit();

                            if (dialog.IsAlways)
                            {
                                isFixedAgingOn = dialog.IsAlways;
                                fixedAgingOn = dialog.NewValue;
                            }
                        }
                        else
                        {
                            rCurrent.BeginEdit();
                            rCurrent["AgingOn"] = fixedAgingOn;
                            rCurrent.EndEdit();
                        }
                    }
                }

                // The same pattern for a missing STATEMENTTYPE header.
                if (isFirstRun && colStatementTypeIndex == -1)
                {
                    using (FormAddStatementType dialog = new FormAddStatementType(Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_StatementTypeMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString())))
                    {
                        if (!isFixedStatementType && (dialog.ShowDialog() == DialogResult.OK))
                        {
                            rCurrent.BeginEdit();
                            rCurrent["StatementType"] = dialog.NewValue;
                            rCurrent.EndEdit();

                            if (dialog.IsAlways)
                            {
                                isFixedStatementType = dialog.IsAlways;
                                fixedStatementType = dialog.NewValue;
                            }
                        }
                        else
                        {
                            rCurrent.BeginEdit();
                            rCurrent["StatementType"] = fixedStatementType;
                            rCurrent.EndEdit();
                        }
                    }
                }

                // A control account named in the row must be at most 12 characters and must equal
                // an AccNo in the control-account list, with case. springControlAccFound then
                // makes code generation use that account instead of DebtorControlType.
                if (rCurrent["DebtorControlAcc"] != DBNull.Value && rCurrent["DebtorControlAcc"].ToString().Trim() != "")
                {
                    // Check length                    
                    CheckStringLength(colDebtorControlAccIndex, rCurrent, 12, ref canUpdate);

                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["AccNo"].ToString().Equals(rCurrent["DebtorControlAcc"].ToString()))
                        {
                            isAccControlFound = true;
                            springControlAccFound = true;
                            break;
                        }
                    }

                    if (!isAccControlFound)
                    {
                        // An unknown control account marks the row invalid and adds a message
                        // naming the rejected account.
                        canUpdate = false;

                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDebtorControlAcc, rCurrent["DebtorControlAcc"]) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // A blank debtor code on a new row is generated from the control account and
                // company name when AutoCreateDebtorCode is set; otherwise the user is asked, and
                // No marks the row invalid. An empty result from GetNextDebtorCode leaves the code
                // blank, which the blank-code check further down then rejects.
                if (rCurrent["DebtorCode"].ToString().Length == 0)
                {
                    if (AutoCreateDebtorCode)
                    {
                        AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
                        // CheckDebtor lets the helper see codes already taken by rows in this
                        // import, not only codes already stored.
                        helper.IsAccNoExistsEvent += CheckDebtor;
                        string newCode = "";

                        if (springControlAccFound)
                            newCode = helper.GetNextDebtorCode(rCurrent["DebtorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                        else
                            newCode = helper.GetNextDebtorCode(debtorControlType, rCurrent["CompanyName"].ToString());

                        if (newCode.Length > 0)
                            rCurrent["DebtorCode"] = newCode;
                    }
                    else
                    {
                        using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorCodeForCompanyNameNotExist, rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateDebtorCode)))
                        { 
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                // A Yes answer with "always" ticked switches AutoCreateDebtorCode
                                // on, so later blank codes are generated without asking.
                                autoCreateDebtorCode = frm.IsAlways;
                                if (rCurrent["DebtorCode"].ToString().Trim().Length <= 12)
                                {
                                    AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
                                    helper.IsAccNoExistsEvent += CheckDebtor;
                                    string newCode = "";

                                    if (springControlAccFound)
                                        newCode = helper.GetNextDebtorCode(rCurrent["DebtorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                                    else
                                        newCode = helper.GetNextDebtorCode(debtorControlType, rCurrent["CompanyName"].ToString());

                                    if (newCode.Length > 0)
                                        rCurrent["DebtorCode"] = newCode;
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorCode) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                // A new debtor must have a company name. Existing debtors are not checked here and
                // keep their stored name when the cell is blank.
                if (rCurrent["CompanyName"].ToString().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CompanyNameCannotEmpty) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // Sales agent: a code not found in SalesAgentTable is created when
                // autoCreateSalesAgent is set and the trimmed code is at most 12 characters.
                // Otherwise the user is asked, and No or an overlong code marks the row invalid.
                // The same shape repeats for area, debtor type, display term, currency, price
                // category and tax type, each with its own length limit.
                if (rCurrent[SALESAGENTTABLENAME].ToString().Length != 0)
                {
                    if (!SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
                    {
                        if (autoCreateSalesAgent)
                        {
                            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length <= 12)
                                AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, rCurrent[SALESAGENTTABLENAME].ToString().Trim());
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateSalesAgent) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            // The prompt names the missing code together with the row's debtor
                            // code and company name, so the user can tell which row is asking.
                            using(FormYesNoAlways frm = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_SalesAgentForDebtorCodeAndCompanyNameNotExist, rCurrent[SALESAGENTTABLENAME].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateSalesAgent)))
                            {
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    // Yes with "always" ticked turns automatic creation on for
                                    // sales agents on later rows.
                                    autoCreateSalesAgent = frm.IsAlways;
                                    if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length <= 12)
                                        AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, rCurrent[SALESAGENTTABLENAME].ToString().Trim());
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateSalesAgent) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Area codes are trimmed before the lookup and checked against the schema length.
                // Creation uses AutoCreateWithoutIsActive, like price categories, while sales
                // agents and debtor types use AutoCreate.
                string areaCode = rCurrent["AreaCode"].ToString().Trim();
                if (areaCode.Length != 0)
                {
                    if (!AreaTable.Rows.Contains(areaCode))
                    {
                        if (autoCreateArea)
                        {
                            if (areaCode.Length <= areaCodeLength)
                                AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", areaCode);
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_AreaCodeForDebtorCodeAndCompanyNameNotExist, areaCode, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
                            { 
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    autoCreateArea = frm.IsAlways;
                                    if (rCurrent["AreaCode"].ToString().Trim().Length <= areaCodeLength)
                                        AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", rCurrent["AreaCode"].ToString().Trim());
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Debtor types are trimmed before the lookup and may be at most 20 characters.
                string debType = rCurrent[DEBTORTYPETABLENAME].ToString().Trim();
                if (debType.Length != 0)
                {
                    if (!DebtorTypeTable.Rows.Contains(debType))
                    {
                        if (AutoCreateDebtorType)
                        {
                            if (debType.Length <= 20)
                                AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, debType);
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorTypeForDebtorCodeAndCompanyNameNotExist, debType, rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateDebtorType)))
                            {
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    autoCreateDebtorType = frm.IsAlways;
                                    if (rCurrent[DEBTORTYPETABLENAME].ToString().Trim().Length <= 20)
                                        AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, rCurrent[DEBTORTYPETABLENAME].ToString().Trim());
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorTypeNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Display terms of up to 30 characters after trimming are parsed into a
                // CreditTerm. When the term is missing from TermsTable, that CreditTerm's ToString
                // form is passed to AutoCreateTermInDB together with the typed text. Longer terms
                // are rejected.
                if (rCurrent["DisplayTerm"].ToString().Length != 0)
                {
                    CreditTerm ct = null;

                    if (rCurrent["DisplayTerm"].ToString().Trim().Length <= 30)
                    {
                        ct = new CreditTerm(rCurrent["DisplayTerm"].ToString());

                        if (!TermsTable.Rows.Contains(rCurrent["DisplayTerm"].ToString()))
                        {
                            if (AutoCreateDisplayTerm)
                                AutoCreateTermInDB(ct.ToString(), rCurrent["DisplayTerm"].ToString());
                            else
                            {
                                using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForDebtorCodeAndCompanyNameNotExist, rCurrent["DisplayTerm"].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateDisplayTerm)))
                                { 
                                    if (frm.ShowDialog() == DialogResult.Yes)
                                    {
                                        // Yes with "always" ticked turns automatic creation on for
                                        // display terms on later rows.
                                        autoCreateDisplayTerm = frm.IsAlways;
                                        DisplayTerm.Create(this.myDBSetting);
                                        AutoCreateTermInDB(ct.ToString(), rCurrent["DisplayTerm"].ToString());
                                    }
                                    else
                                    {
                                        // Declining marks the row invalid, but the term is still
                                        // rewritten to a stored spelling below if one matches.
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDisplayTerm) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                        ct = null;
                                    }
                                }
                            }
                        }

                        // The term is rewritten to the spelling stored in TermsTable when a match
                        // ignoring case exists. For example, "net 30" becomes "NET 30" if that is
                        // the stored form.
                        rCurrent["DisplayTerm"] = GetDisplayTermStringInTable(TermsTable, rCurrent["DisplayTerm"].ToString());
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        // Terms longer than 30 characters are rejected before any lookup or
                        // creation.
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermLenthLargerThan30) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Currency codes of up to 5 characters: before creation, FormCurrency asks for the
                // bank buy and sell rates. These are stored on the row and passed as text to
                // AutoCreateCurrencyInDB. If that dialog is cancelled, creation still runs with
                // whatever rates the row already holds.
                if (rCurrent["CurrencyCode"].ToString().Length != 0)
                {
                    if (!CurrencyTable.Rows.Contains(rCurrent["CurrencyCode"]))
                    {
                        if (AutoCreateCurrencyCode)
                        {
                            if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
                            {
                                using (FormCurrency frm = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), this.myDBSetting))
                                {
                                    if (DialogResult.OK == frm.ShowDialog())
                                    {
                                        rCurrent.BeginEdit();
                                        rCurrent["BankBuyRate"] = frm.BankBuyRate;
                                        rCurrent["BankSellRate"] = frm.BankSellRate;
                                        rCurrent.EndEdit();
                                    }
                                }

                                if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
                                {
                                    string curCode = rCurrent["CurrencyCode"].ToString();
                                    string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                                    string bankSellRate = rCurrent["BankSellRate"].ToString();
                                    AutoCreateCurrencyInDB(curCode, bankBuyRate, bankSellRate);
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForDebtorCodeAndCompanyNameNotExist, rCurrent["CurrencyCode"].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateCurrencyCode)))
                            { 
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    // Yes with "always" ticked turns automatic currency creation
                                    // on. The rates dialog is still shown for each later currency
                                    // that has to be created.
                                    autoCreateCurrencyCode = frm.IsAlways;

                                    using (FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), this.myDBSetting))
                                    {
                                        if (DialogResult.OK == frmCurrency.ShowDialog())
                                        {
                                            rCurrent.BeginEdit();
                                            rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
                                            rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
                                            rCurrent.EndEdit();
                                        }
                                    }

                                    // Here the length is checked after the rates dialog, so an
                                    // overlong code is rejected only after the user has entered
                                    // rates.
                                    if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
                                    {
                                        string curCode = rCurrent["CurrencyCode"].ToString();
                                        string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                                        string bankSellRate = rCurrent["BankSellRate"].ToString();
                                        AutoCreateCurrencyInDB(curCode, bankBuyRate, bankSellRate);
                                    }
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Price categories are trimmed, limited to 12 characters and created through
                // AutoCreateWithoutIsActive.
                string pricecat = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                if (pricecat.Length != 0)
                {
                    if (!PriceCategoryTable.Rows.Contains(pricecat))
                    {
                        if (AutoCreatePriceCategory)
                        {
                            if (pricecat.Length <= 12)
                                AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, pricecat);
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForDebtorCodeAndCompanyNameNotExist, pricecat,rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                            { 
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    autoCreatePriceCategory = frm.IsAlways;
                                    if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
                                        AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Tax types of up to 8 characters: FormTaxType collects the tax account and rate,
                // which are passed to AutoCreateTaxTypeInDB in the order code, rate, account. As
                // with currency, a cancelled dialog still lets creation run with the row's current
                // values.
                string taxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                if (taxType.Length != 0)
                {
                    if (!TaxTypeTable.Rows.Contains(taxType))
                    {
                        if (AutoCreateTaxType)
                        {
                            if (taxType.Length <= 8)
                            {
                                using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), this.myDBSetting))
                                {
                                    if (DialogResult.OK == frmTaxType.ShowDialog())
                                    {
                                        rCurrent.BeginEdit();
                                        rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
                                        rCurrent["TaxRate"] = frmTaxType.TaxRate;
                                        rCurrent.EndEdit();
                                    }
                                }

                                if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
                                {
                                    string taxCode = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                                    string taxAccNo = rCurrent["TaxAccNo"].ToString();
                                    string taxRate = rCurrent["TaxRate"].ToString();
                                    AutoCreateTaxTypeInDB(taxCode, taxRate, taxAccNo);
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForDebtorCodeAndCompanyNameNotExist, rCurrent[TAXTYPETABLENAME].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateTaxType)))
                            { 
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                // Yes with "always" ticked turns automatic tax type creation on.
                                // The account and rate dialog is still shown for each later tax
                                // type that has to be created.
                                autoCreateTaxType = frm.IsAlways;

                                using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), this.myDBSetting))
                                {
                                    if (DialogResult.OK == frmTaxType.ShowDialog())
                                    {
                                        rCurrent.BeginEdit();
                                        rCurrent["TaxRate"] = frmTaxType.TaxRate;
                                        rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
                                        rCurrent.EndEdit();
                                    }
                                }

                                if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
                                {
                                    string taxCode = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                                    string taxPercentage = rCurrent["TaxRate"].ToString();
                                    string taxAccNo = rCurrent["TaxAccNo"].ToString();
                                    AutoCreateTaxTypeInDB(taxCode, taxPercentage, taxAccNo);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        }
                    }
                }

                // The required-column checks run on the first pass and for rows whose Status reads
                // New. Each is skipped when its header was not pasted, since the index is then -1.
                if (isFirstRun || rCurrent["Status"].ToString() == "New")
                {
                    CheckRequiredColumn(colCurrencyCodeIndex, rCurrent, ref canUpdate);
                    CheckRequiredColumn(colStatementTypeIndex, rCurrent, ref canUpdate);
                    CheckRequiredColumn(colAgingOnIndex, rCurrent, ref canUpdate);
                }                
            }
            else
            {
                // Existing rows share the generated-code step only when AutoCreateDebtorCode is
                // already on, and no prompt is shown. springControlAccFound is set only in the
                // new-debtor branch, so here the code is always based on DebtorControlType.
                if (rCurrent["DebtorCode"].ToString().Length == 0 && AutoCreateDebtorCode)
                {
                    AccountCodeHelper helper = AccountCodeHelper.Create(myDBSetting);
                    helper.IsAccNoExistsEvent += CheckDebtor;
                    string newCode = "";

                    if (springControlAccFound)
                        newCode = helper.GetNextDebtorCode(rCurrent["DebtorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                    else
                        newCode = helper.GetNextDebtorCode(debtorControlType, rCurrent["CompanyName"].ToString());

                    if (newCode.Length > 0)
                        rCurrent["DebtorCode"] = newCode;
                }

                // For an existing debtor a lookup value is checked only when it is not blank and
                // differs from the stored value, ignoring case. An unchanged code is accepted even
                // if it is no longer in the lookup table.
                string salesAgentCode = rCurrent[SALESAGENTTABLENAME].ToString().Trim();
                string salAgent = rFound[SALESAGENTTABLENAME].ToString();
                if (string.Compare(salesAgentCode, salAgent, true) != 0 && rCurrent[SALESAGENTTABLENAME].ToString().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
                {
                    if (autoCreateSalesAgent)
                    {
                        if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length <= 12)
                            AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, rCurrent[SALESAGENTTABLENAME].ToString().Trim());
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_SalesAgentForDebtorCodeAndCompanyNameNotExist, rCurrent[SALESAGENTTABLENAME].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateSalesAgent)))
                        {
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreateSalesAgent = frm.IsAlways;
                                if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length <= 12)
                                    AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, rCurrent[SALESAGENTTABLENAME].ToString().Trim());
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateSalesAgent) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                // Area follows the same changed-value rule, with the length limit taken from the
                // schema.
                string areaCode = rCurrent["AreaCode"].ToString().Trim();
                string aCode = rFound["AreaCode"].ToString();
                if (string.Compare(areaCode, aCode, true) != 0 && areaCode.Length != 0)
                {
                    if (!AreaTable.Rows.Contains(areaCode))
                    {
                        if (autoCreateArea)
                        {
                            if (areaCode.Length <= areaCodeLength)
                                AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", areaCode);
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_AreaCodeForDebtorCodeAndCompanyNameNotExist,areaCode, rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
                            { 
                                if (frm.ShowDialog() == DialogResult.Yes)
                                {
                                    autoCreateArea = frm.IsAlways;
                                    if (rCurrent["AreaCode"].ToString().Trim().Length <= areaCodeLength)
                                        AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", rCurrent["AreaCode"].ToString().Trim());
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Debtor type follows the same changed-value rule, with a 20-character limit.
                string debType = rCurrent[DEBTORTYPETABLENAME].ToString().Trim();
                string dType = rFound[DEBTORTYPETABLENAME].ToString();
                if (string.Compare(debType, dType, true) != 0 && rCurrent[DEBTORTYPETABLENAME].ToString().Length != 0 && !DebtorTypeTable.Rows.Contains(rCurrent[DEBTORTYPETABLENAME]))
                {
                    if (autoCreateDebtorType)
                    {
                        if (rCurrent[DEBTORTYPETABLENAME].ToString().Trim().Length <= 20)
                            AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, rCurrent[DEBTORTYPETABLENAME].ToString().Trim());
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorTypeForDebtorCodeAndCompanyNameNotExist, rCurrent[DEBTORTYPETABLENAME].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateDebtorType)))
                        {
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreateDebtorType = frm.IsAlways;
                                if (rCurrent[DEBTORTYPETABLENAME].ToString().Trim().Length <= 20)
                                    AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, rCurrent[DEBTORTYPETABLENAME].ToString().Trim());
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorTypeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                string displayterm = rCurrent["DisplayTerm"].ToString().Trim();
                string disTerm = rFound["DisplayTerm"].ToString();
                // The display term is compared with case here, unlike the other lookups, so a
                // change only in letter case still goes through the lookup.
                if (string.Compare(displayterm, disTerm, false) != 0 && rCurrent["DisplayTerm"].ToString().Length != 0)
                {
                    CreditTerm ct = null;

                    if (rCurrent["DisplayTerm"].ToString().Length <= 30)
                    {
                        ct = new CreditTerm(rCurrent["DisplayTerm"].ToString());

                        if (!TermsTable.Rows.Contains(rCurrent["DisplayTerm"].ToString()))
                        {
                            if (AutoCreateDisplayTerm)
                                AutoCreateTermInDB(ct.ToString(), rCurrent["DisplayTerm"].ToString());
                            else
                            {
                                using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForDebtorCodeAndCompanyNameNotExist, rCurrent["DisplayTerm"].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()) ,Localizer.GetString(ImportExportStringId.Code_CreateDisplayTerm)))
                                { 
                                    if (frm.ShowDialog() == DialogResult.Yes)
                                    {
                                        autoCreateDisplayTerm = frm.IsAlways;
                                        DisplayTerm.Create(this.myDBSetting);
                                        AutoCreateTermInDB(ct.ToString(), rCurrent["DisplayTerm"].ToString());
                                    }
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDisplayTerm) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                        ct = null;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermLenthLargerThan30) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // The stored spelling is applied to every existing row, whether or not the term
                // changed.
                rCurrent["DisplayTerm"] = GetDisplayTermStringInTable(TermsTable, rCurrent["DisplayTerm"].ToString());
                rCurrent.EndEdit();

                string currCode = rCurrent["CurrencyCode"].ToString().Trim();
                string cCode = rFound["CurrencyCode"].ToString();
                // Currency follows the changed-value rule. With autoCreateCurrencyCode on, the
                // rates dialog opens before creation, as in the new-debtor branch.
                if (string.Compare(currCode, cCode, true) != 0 && rCurrent["CurrencyCode"].ToString().Length != 0)
                {
                    if (!CurrencyTable.Rows.Contains(rCurrent["CurrencyCode"]))
                    {
                        if (autoCreateCurrencyCode)
                        {
                            using (FormCurrency frm = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), this.myDBSetting))
                            {
                                if (DialogResult.OK == frm.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["BankBuyRate"] = frm.BankBuyRate;
                                    rCurrent["BankSellRate"] = frm.BankSellRate;
                                    rCurrent.EndEdit();
                                }
                            }

                            if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
                            {
                                string curCode = rCurrent["CurrencyCode"].ToString();
                                string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                                string bankSellRate = rCurrent["BankSellRate"].ToString();
                                AutoCreateCurrencyInDB(curCode, bankBuyRate, bankSellRate);
                            }
                        }
                        else
                        {
                            using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForDebtorCodeAndCompanyNameNotExist, rCurrent["CurrencyCode"].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateCurrencyCode)))
                            { 
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreateCurrencyCode = frm.IsAlways;

                                using (FormCurrency frmCurrency = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), this.myDBSetting))
                                {
                                    if (DialogResult.OK == frmCurrency.ShowDialog())
                                    {
                                        rCurrent.BeginEdit();
                                        rCurrent["BankBuyRate"] = frmCurrency.BankBuyRate;
                                        rCurrent["BankSellRate"] = frmCurrency.BankSellRate;
                                        rCurrent.EndEdit();
                                    }
                                }

                                if (rCurrent["CurrencyCode"].ToString().Trim().Length <= 5)
                                {
                                    string curCode = rCurrent["CurrencyCode"].ToString();
                                    string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                                    string bankSellRate = rCurrent["BankSellRate"].ToString();
                                    AutoCreateCurrencyInDB(curCode, bankBuyRate, bankSellRate);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        }
                    }
                }

                // Price category compares the trimmed pasted value with the stored PriceCategory,
                // with a 12-character limit.
                string priceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                string pricecat = rFound["PriceCategory"].ToString();
                if (string.Compare(priceCategory, pricecat, true) != 0 && rCurrent[PRICECATEGORYTABLENAME].ToString().Length != 0 && !PriceCategoryTable.Rows.Contains(rCurrent[PRICECATEGORYTABLENAME]))
                {
                    if (autoCreatePriceCategory)
                    {
                        if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
                            AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForDebtorCodeAndCompanyNameNotExist, rCurrent[PRICECATEGORYTABLENAME].ToString(), rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                        {
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreatePriceCategory = frm.IsAlways;
                                if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
                                    AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                // Tax type compares the trimmed pasted value with the stored TaxType, with an
                // 8-character limit and the same rate dialog as for new debtors.
                string taxCode = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                string taxT = rFound["TaxType"].ToString();
                if (string.Compare(taxCode, taxT, true) != 0 && rCurrent[TAXTYPETABLENAME].ToString().Length != 0 && !TaxTypeTable.Rows.Contains(rCurrent[TAXTYPETABLENAME]))
                {
                    if (autoCreateTaxType)
                    {
                        if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
                        {
                            using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), this.myDBSetting))
                            {
                                if (DialogResult.OK == frmTaxType.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
                                    rCurrent["TaxRate"] = frmTaxType.TaxRate;
                                    rCurrent.EndEdit();
                                }
                            }

                            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
                            {
                                string taxCd = rCurrent[TAXTYPETABLENAME].ToString();
                                string taxAccNo = rCurrent["TaxAccNo"].ToString();
                                string taxRate = rCurrent["TaxRate"].ToString();
                                AutoCreateTaxTypeInDB(taxCd, taxRate, taxAccNo);
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using(FormYesNoAlways frm = new FormYesNoAlways (Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForDebtorCodeAndCompanyNameNotExist, rCurrent[TAXTYPETABLENAME].ToString(),rCurrent["DebtorCode"].ToString(),rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateTaxType)))
                        {
                            if (frm.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreateTaxType = frm.IsAlways;

                                using (FormTaxType frmTaxType = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), this.myDBSetting))
                                {
                                    if (DialogResult.OK == frmTaxType.ShowDialog())
                                    {
                                        rCurrent.BeginEdit();
                                        rCurrent["TaxRate"] = frmTaxType.TaxRate;
                                        rCurrent["TaxAccNo"] = frmTaxType.TaxAccNo;
                                        rCurrent.EndEdit();
                                    }
                                }

                                if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length <= 8)
                                {
                                    string taxCd = rCurrent[TAXTYPETABLENAME].ToString();
                                    string taxRate = rCurrent["TaxRate"].ToString();
                                    string taxAccNo = rCurrent["TaxAccNo"].ToString();
                                    AutoCreateTaxTypeInDB(taxCd, taxRate, taxAccNo);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }

            // Column 0 of the staging table is DebtorCode, because CreateDebtorTable adds it
            // first. A code still blank after generation rejects the row.
            if (rCurrent[0].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotEmpty) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Single quotes are refused because the code is later placed between single quotes in
            // a DataTable.Select filter.
            if (rCurrent["DebtorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotContainQuote)+ Environment.NewLine;
                rCurrent.EndEdit();
            }

            // A code that is new to DebtorTable but already in GLMast belongs to another account
            // and is refused.
            if (rCurrent["DebtorCode"].ToString().Trim().Length != 0)
                if (!DebtorTable.Rows.Contains(rCurrent["DebtorCode"]))
                    if (GLMastTable.Rows.Contains(rCurrent["DebtorCode"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeExistInOtherAcc) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }

            // AccountGroup must already exist in PostingAccountGroupTable. It is never created
            // here.
            if (rCurrent["AccountGroup"].ToString().Trim().Length != 0)
                if (!PostingAccountGroupTable.Rows.Contains(rCurrent["AccountGroup"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AccountGroupNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

            // The length checks take positions in myTextCols, so index 0 is the first pasted
            // header, whichever it is, with an 80-character limit. Each limit applies to the
            // string form of the staging value. For example, a decimal CreditLimit of 1234567.5
            // has 9 characters and passes, while 12345678.5 has 10 and fails.
            CheckStringLength(0, rCurrent, 80, ref canUpdate);
            CheckStringLength(colDesc2Index, rCurrent, 80, ref canUpdate);
            CheckStringLength(colRegisterNoIndex, rCurrent, 25, ref canUpdate);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref canUpdate);
            CheckStringLength(colTaxTypeIndex, rCurrent, 8, ref canUpdate);

            CheckStringLength(colAddress1Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress2Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress3Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colAddress4Index, rCurrent, 40, ref canUpdate);

            CheckStringLength(colDeliverAddr1Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDeliverAddr2Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDeliverAddr3Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDeliverAddr4Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDeliverAddr3Index, rCurrent, 40, ref canUpdate);
            CheckStringLength(colDeliverAddr4Index, rCurrent, 40, ref canUpdate);

            CheckStringLength(colPostCodeIndex, rCurrent, 10, ref canUpdate);
            CheckStringLength(colDeliverPostCodeIndex, rCurrent, 10, ref canUpdate);

            CheckStringLength(colPhone1Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colPhone2Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colFax1Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colFax2Index, rCurrent, 25, ref canUpdate);
            CheckStringLength(colAttentionIndex, rCurrent, 40, ref canUpdate);

            // Area uses the schema length read at the start of this method.
            CheckStringLength(colAreaCodeIndex, rCurrent, areaCodeLength, ref canUpdate);
            CheckStringLength(colSalesAgentIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDebtorTypeIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colNatureOfBusinessIndex, rCurrent, 40, ref canUpdate);
            CheckStringLength(colWebURLIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colEmailAddressIndex, rCurrent, 80, ref canUpdate);
            CheckStringLength(colDisplayTermIndex, rCurrent, 30, ref canUpdate);
            CheckStringLength(colCreditLimitIndex, rCurrent, 9, ref canUpdate);

            // StatementType and AgingOn hold one-letter codes, like those the lookup builders
            // below offer, so they are capped at 1 character.
            CheckStringLength(colStatementTypeIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colAgingOnIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colCurrencyCodeIndex, rCurrent, 5, ref canUpdate);

            CheckStringLength(colExemptNoIndex, rCurrent, 60, ref canUpdate);
            CheckStringLength(colPriceCategoryIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colDiscountPercentIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colDetailDiscountIndex, rCurrent, 12, ref canUpdate);
            CheckStringLength(colOverdueLimitIndex, rCurrent, 9, ref canUpdate);
            CheckStringLength(colHasBonusPointIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colIsActiveIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colIsGroupCompanyIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colAccountGroupIndex, rCurrent, 12, ref canUpdate);

            CheckStringLength(colTaxRegisterNoIndex, rCurrent, 20, ref canUpdate);
            CheckStringLength(colInclusiveTaxIndex, rCurrent, 1, ref canUpdate);
            CheckStringLength(colSelfBilledApprovalNoIndex, rCurrent, 20, ref canUpdate);            

            // Text UDFs are checked against their defined size. Any UDF marked Required must not
            // be DBNull, whatever its type.
            for (int i = 0; i < myDebtorUDFTable.Count; i++)
            {
                if (myDebtorUDFTable[i].Type == UDFType.Text)
                {
                    if (rCurrent["UDF_" + myDebtorUDFTable[i].Name].ToString().Length > myDebtorUDFTable[i].TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, myDebtorUDFTable[i].Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        if (myDebtorUDFTable[i].Properties.Required && rCurrent["UDF_" + myDebtorUDFTable[i].Name] == System.DBNull.Value)
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, myDebtorUDFTable[i].Name) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
                else
                {
                    if (myDebtorUDFTable[i].Properties.Required && rCurrent["UDF_" + myDebtorUDFTable[i].Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, myDebtorUDFTable[i].Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }                                    
                }
            }

            // A row that passed is checked against other rows with the same code already marked
            // new. DataTable.Select compares strings without regard to case by default, which
            // affects the literal in the filter. The quote check above ensures the code holds no
            // single quote when it reaches this filter, since a quote clears canUpdate.
            if (canUpdate)
            {
               DataRow[] rfCurrentRows = myImportDebtorTable.Select("DebtorCode = '" + rCurrent["Debtorcode"].ToString() + "' and status = 'NEW'");
                rCurrent.BeginEdit();
                if (rfCurrentRows.Length != 0)
                {
                    // A matching row that is not this one turns this row into an error. For
                    // example, with two pasted rows coded C001, the first is marked new; the
                    // second then finds the first and is refused.
                    if (rCurrent["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        canUpdate = false;
                    }
                }
                else
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                rCurrent.EndEdit();
            }

            // Successed and Status carry the outcome. SaveDataSet skips rows whose Status is the
            // error code and saves New and Update rows alike, deciding the path by its own
            // database lookup.
            if (canUpdate)
            {
                if (isNew)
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
        /// Returns the DisplayTerm value from dt that matches tmp after trimming, ignoring case.
        /// tmp comes back unchanged when dt is null or nothing matches. For example, a typed " net
        /// 30" becomes "NET 30" when that term is stored.
        /// </summary>
        private string GetDisplayTermStringInTable(DataTable dt, string tmp)    // To prevent code like 02-b but exist in table with capital B
        {
            if (dt == null)
                return tmp;
            foreach (DataRow r in dt.Rows)
            {
                if (string.Compare(r["DisplayTerm"].ToString().ToUpperInvariant().Trim(), tmp.ToUpperInvariant().Trim(), true) == 0)
                    return r["DisplayTerm"].ToString();
            }
            return tmp;
        }

        /// <summary>
        /// Appends a length message and clears canUpdate when the staging value named by
        /// myTextCols[textColIndex] is longer than length characters. Index -1 means the header was
        /// not pasted, so nothing is checked, and a header with no staging column is skipped too.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    // The message names the header as pasted, in upper case, and the limit it
                    // broke.
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit, myTextCols[textColIndex], length.ToString()) + Environment.NewLine;                    
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Uses the same header lookup as CheckStringLength, but flags a value whose string form is
        /// empty, which covers both DBNull and an empty text cell.
        /// </summary>
        private void CheckRequiredColumn(int textColIndex, DataRow rCurrent, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
            {
                if (rCurrent[myTextCols[textColIndex]].ToString().Length == 0)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, myTextCols[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Finds each known header's position in myTextCols with an exact, case-sensitive
        /// comparison; a header that is absent gives -1. It must run after the headers are read and
        /// before any row is checked, which InsertIntoDataSet ensures.
        /// </summary>
        private void TextColumnIndex()
        {
            colDesc2Index = Array.IndexOf(myTextCols, "DESC2");
            colRegisterNoIndex = Array.IndexOf(myTextCols, "REGISTERNO");
            colAddress1Index = Array.IndexOf(myTextCols, "ADDRESS1");
            colAddress2Index = Array.IndexOf(myTextCols, "ADDRESS2");
            colAddress3Index = Array.IndexOf(myTextCols, "ADDRESS3");
            colAddress4Index = Array.IndexOf(myTextCols, "ADDRESS4");
            colPostCodeIndex = Array.IndexOf(myTextCols, "POSTCODE");
            colDeliverAddr1Index = Array.IndexOf(myTextCols, "DELIVERADDR1");
            colDeliverAddr2Index = Array.IndexOf(myTextCols, "DELIVERADDR2");
            colDeliverAddr3Index = Array.IndexOf(myTextCols, "DELIVERADDR3");
            colDeliverAddr4Index = Array.IndexOf(myTextCols, "DELIVERADDR4");
            colDeliverPostCodeIndex = Array.IndexOf(myTextCols, "DELIVERPOSTCODE");
            colAttentionIndex = Array.IndexOf(myTextCols, "ATTENTION");
            colPhone1Index = Array.IndexOf(myTextCols, "PHONE1");
            colPhone2Index = Array.IndexOf(myTextCols, "PHONE2");
            colFax1Index = Array.IndexOf(myTextCols, "FAX1");
            colFax2Index = Array.IndexOf(myTextCols, "FAX2");
            colAreaCodeIndex = Array.IndexOf(myTextCols, "AREACODE");
            colSalesAgentIndex = Array.IndexOf(myTextCols, "SALESAGENT");
            colDebtorTypeIndex = Array.IndexOf(myTextCols, "DEBTORTYPE");
            colNatureOfBusinessIndex = Array.IndexOf(myTextCols, "NATUREOFBUSINESS");
            colWebURLIndex = Array.IndexOf(myTextCols, "WEBURL");
            colEmailAddressIndex = Array.IndexOf(myTextCols, "EMAILADDRESS");
            colDisplayTermIndex = Array.IndexOf(myTextCols, "DISPLAYTERM");
            colCreditLimitIndex = Array.IndexOf(myTextCols, "CREDITLIMIT");
            colAgingOnIndex = Array.IndexOf(myTextCols, "AGINGON");
            colStatementTypeIndex = Array.IndexOf(myTextCols, "STATEMENTTYPE");
            colCurrencyCodeIndex = Array.IndexOf(myTextCols, "CURRENCYCODE");
            colNoteIndex = Array.IndexOf(myTextCols, "NOTE");
            colExemptNoIndex = Array.IndexOf(myTextCols, "EXEMPTNO");
            colExpiryDateIndex = Array.IndexOf(myTextCols, "EXPIRYDATE");
            colPriceCategoryIndex = Array.IndexOf(myTextCols, "PRICECATEGORY");
            colTaxTypeIndex = Array.IndexOf(myTextCols, "TAXTYPE");
            colGSTStatusVerifiedDateIndex = Array.IndexOf(myTextCols, "GSTSTATUSVERIFIEDDATE");
            colInclusiveTaxIndex = Array.IndexOf(myTextCols, "InclusiveTax");
            colDiscountPercentIndex = Array.IndexOf(myTextCols, "DISCOUNTPERCENT");
            colDetailDiscountIndex = Array.IndexOf(myTextCols, "DETAILDISCOUNT");
            colOverdueLimitIndex = Array.IndexOf(myTextCols, "OVERDUELIMIT");
            colHasBonusPointIndex = Array.IndexOf(myTextCols, "HASBONUSPOINT");
            colIsGroupCompanyIndex = Array.IndexOf(myTextCols, "ISGROUPCOMPANY");
            colIsActiveIndex = Array.IndexOf(myTextCols, "ISACTIVE");
            colBankBuyRateIndex = Array.IndexOf(myTextCols, "BANKBUYRATE");
            colBankSellRateIndex = Array.IndexOf(myTextCols, "BANKSELLRATE");
            colStatusIndex = Array.IndexOf(myTextCols, "STATUS");
            colContactIndex = Array.IndexOf(myTextCols, "CONTACT");
            colDepartmentIndex = Array.IndexOf(myTextCols, "DEPARTMENT");
            colTitleIndex = Array.IndexOf(myTextCols, "TITLE");
            colMobilePhoneIndex = Array.IndexOf(myTextCols, "MOBILEPHONE");
            colDirectPhoneIndex = Array.IndexOf(myTextCols, "DIRECTPHONE");
            colDirectFaxIndex = Array.IndexOf(myTextCols, "DIRECTFAX");
            colEmailAddressContactIndex = Array.IndexOf(myTextCols, "EMAILADDRESS");
            colIMAddressIndex = Array.IndexOf(myTextCols, "IMADDRESS");
            colTermsIndex = Array.IndexOf(myTextCols, "TERMS");
            colAccountGroupIndex = Array.IndexOf(myTextCols, "ACCOUNTGROUP");
            colTaxRegisterNoIndex = Array.IndexOf(myTextCols, "TAXREGISTERNO");
            colSelfBilledApprovalNoIndex = Array.IndexOf(myTextCols, "SELFBILLEDAPPROVALNO");
            colDebtorControlAccIndex = Array.IndexOf(myTextCols, "DEBTORCONTROLACC");
        }

        /// <summary>
        /// Builds the staging table in this order: the typed debtor and contact columns, then the
        /// bookkeeping columns, then one column per UDF. DebtorCode must stay first because
        /// UpdateDataSet reads it as column 0. Every column allows DBNull, so a cell left empty by
        /// a failed conversion never breaks a nullability rule.
        /// </summary>
        private void CreateDebtorTable()
        {
            myImportDebtorTable = new DataTable();

            // Defaults matter when a header is not pasted: InclusiveTax, HasBonusPoint,
            // IsGroupCompany and IsTaxRegistered start as F, IsActive as T and DiscountPercent as
            // 0. The save paths test those values, so a missing header still yields a defined
            // flag.
            myImportDebtorTable.Columns.AddRange(new DataColumn[]{

            AddColumn("DebtorCode", typeof(string), true),
	        AddColumn("CompanyName", typeof(string), true),
	        AddColumn("Desc2", typeof(string), true),
	        AddColumn("RegisterNo", typeof(string), true),
	        AddColumn("Address1", typeof(string), true),
	        AddColumn("Address2", typeof(string), true),
	        AddColumn("Address3", typeof(string), true),
	        AddColumn("Address4", typeof(string), true),
	        AddColumn("PostCode", typeof(string), true),
            AddColumn("DeliverAddr1", typeof(string), true),
            AddColumn("DeliverAddr2", typeof(string), true),
            AddColumn("DeliverAddr3", typeof(string), true),
            AddColumn("DeliverAddr4", typeof(string), true),
            AddColumn("DeliverPostCode", typeof(string), true),
            AddColumn("Attention", typeof(string), true),
            AddColumn("Phone1", typeof(string), true),
            AddColumn("Phone2", typeof(string), true),
	        AddColumn("Fax1", typeof(string), true),
	        AddColumn("Fax2", typeof(string), true),
	        AddColumn("AreaCode", typeof(string), true),
	        AddColumn(SALESAGENTTABLENAME , typeof(string), true),
            AddColumn(DEBTORTYPETABLENAME, typeof(string), true),
	        AddColumn("NatureOfBusiness", typeof(string), true),
	        AddColumn("WebURL", typeof(string), true),
	        AddColumn("EmailAddress", typeof(string), true),
	        AddColumn("DisplayTerm", typeof(string), true),
            AddColumn("CreditLimit", typeof(decimal), true),
	        AddColumn("AgingOn", typeof(string), true),
	        AddColumn("StatementType", typeof(string), true),
	        AddColumn("CurrencyCode", typeof(string), true),
	        AddColumn("Note", typeof(string), true),
	        AddColumn("ExemptNo", typeof(string), true),
	        AddColumn("ExpiryDate", typeof(DateTime), true),
            AddColumn(PRICECATEGORYTABLENAME, typeof(string), true),
            AddColumn(TAXTYPETABLENAME, typeof(string), true),
	        AddColumn("GSTStatusVerifiedDate", typeof(DateTime), true),
	        AddColumn("InclusiveTax", typeof(string), true, 'F'),
	        AddColumn("DiscountPercent", typeof(decimal), true, 0),
	        AddColumn("DetailDiscount", typeof(string), true),
	        AddColumn("OverdueLimit", typeof(decimal), true),
	        AddColumn("HasBonusPoint", typeof(string), true, "F"),
            AddColumn("IsGroupCompany", typeof(string), true, "F"),
	        AddColumn("IsActive", typeof(string), true, 'T'),
	        AddColumn("BankBuyRate", typeof(decimal), true), 
            AddColumn("BankSellRate", typeof(decimal), true), 
            AddColumn("TaxRate", typeof(decimal), true),
	        AddColumn("TaxAccNo", typeof(string), true),	        
	        AddColumn("Contact", typeof(string), true),
	        AddColumn("Department", typeof(string), true),
	        AddColumn("Title", typeof(string), true),
	        AddColumn("MobilePhone", typeof(string), true),
	        AddColumn("DirectPhone", typeof(string), true),
	        AddColumn("DirectFax", typeof(string), true),
	        AddColumn("EmailAddressContact", typeof(string), true),
	        AddColumn("IMAddress", typeof(string), true),
	        AddColumn(TERMSTABLENAME, typeof(string), true),
            AddColumn("AccountGroup", typeof(string), true),
            AddColumn("TaxRegisterNo", typeof(string), true),
            AddColumn("DebtorControlAcc", typeof(string), true),
            AddColumn("SelfBilledApprovalNo", typeof(string), true),
            AddColumn("IsTaxRegistered", typeof(string), true, "F"),

            AddColumn("RowNo", typeof(int), true),
            AddColumn("Successed", typeof(bool), true),
            AddColumn("NotAllowEditItemCodeUOM", typeof(bool), true, false),
            AddColumn("Status", typeof(string), true),
            AddColumn("StatusDesc", typeof(string), true),
            AddColumn("IsImported", typeof(bool), true)


        });

            // UDF columns come last, after all fixed columns, so adding a UDF never shifts the
            // position of DebtorCode.
            for (int i = 0; i < myDebtorUDFTable.Count; i++)
            {
                Type udfType;

                // UDF types map to column types: Flag to string holding T or F, Date to DateTime,
                // Float to decimal, Integer to int, and any other type to string.
                if (myDebtorUDFTable[i].Type == UDFType.Flag)
                    udfType = typeof(string);
                else
                    if (myDebtorUDFTable[i].Type == UDFType.Date)
                        udfType = typeof(DateTime);
                    else
                        if (myDebtorUDFTable[i].Type == UDFType.Float)
                            udfType = typeof(decimal);
                        else
                            if (myDebtorUDFTable[i].Type == UDFType.Integer)
                                udfType = typeof(int);
                            else
                                udfType = typeof(string);

                // The UDF's type name is stored in the column's extended properties, which the
                // paste reads to spot Html UDFs; its default value becomes the column default.
                myImportDebtorTable.Columns.Add(AddColumn("UDF_" + myDebtorUDFTable[i].Name, udfType, true, myDebtorUDFTable[i].Properties.DefaultValue, myDebtorUDFTable[i].Type.ToString()));
            }
        }

        /// <summary>
        /// Adds a plain column with no default value.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        /// <summary>
        /// A null defaultValue leaves the DataColumn's own default in place instead of setting one.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = columnType;
            dc.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                dc.DefaultValue = defaultValue;
            dc.Caption = columnName;
            dc.ColumnName = columnName;

            return dc;

        }

        public static void AgingOnLookupEditBuilder(RepositoryItemLookUpEdit agingOn)
        {
            agingOn.DisplayMember = "Display";
            agingOn.ValueMember = "ValueMember";
            agingOn.NullText = "";

            LookUpColumnInfo lkInfo = new LookUpColumnInfo("Display", "Aging On", 100);
            agingOn.Columns.Add(lkInfo);

            // The two-column table serves as the editor's data source: Display is what the user
            // sees, and ValueMember is what is written to the cell.
            DataTable dt = new DataTable();
            dt.Columns.Add("Display");
            dt.Columns.Add("ValueMember");

            DataRow dr = dt.NewRow();
            dr["Display"] = "Invoice Date";
            dr["ValueMember"] = "I";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Due Date";
            dr["ValueMember"] = "D";
            dt.Rows.Add(dr);

            agingOn.DataSource = dt;
        }

        /// <summary>
        /// Sets up the StatementType lookup editor the same way. It shows Open Item, Balance
        /// Forward or No Statement and stores O, B or N.
        /// </summary>
        public static void StatementTypeLookupEditBuilder(RepositoryItemLookUpEdit statementType)
        {
            statementType.DisplayMember = "Display";
            statementType.ValueMember = "ValueMember";
            statementType.NullText = "";

            LookUpColumnInfo lkInfo = new LookUpColumnInfo("Display", "Statement Type", 100);
            statementType.Columns.Add(lkInfo);

            DataTable dt = new DataTable();
            dt.Columns.Add("Display");
            dt.Columns.Add("ValueMember");

            DataRow dr = dt.NewRow();
            dr["Display"] = "Open Item";
            dr["ValueMember"] = "O";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "Balance Forward";
            dr["ValueMember"] = "B";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Display"] = "No Statement";
            dr["ValueMember"] = "N";
            dt.Rows.Add(dr);

            statementType.DataSource = dt;
        }

        /// <summary>
        /// Add new column especially used in UDF creation.
        /// </summary>
        /// <param name="udfType">The UDF type name, stored in the column's extended properties as "UDFType".</param>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = columnType;
            dc.AllowDBNull = allowDBNull;
            if (defaultValue != null)
                dc.DefaultValue = defaultValue;
            dc.Caption = columnName;
            dc.ColumnName = columnName;
            // udfType must not be null, because its Length is read. CreateDebtorTable always
            // passes the UDF type name, so every UDF column carries the property.
            if (udfType.Length != 0)
                dc.ExtendedProperties.Add("UDFType", udfType);

            return dc;
        }

        /// <summary>
        /// Hooks for database work. The bodies here load and create nothing: LoadDebtorCodeTable
        /// returns -1, LoadDebtorControlAcc returns null, and the create methods do nothing.
        /// UpdateDataSet reads DebtorTable, the lookup tables and the control-account list, so
        /// these must come from an override, or for the debtor set from DBDebtorDataSet.
        /// </summary>
        protected virtual int LoadDebtorCodeTable() { return -1; }

        /// <summary>
        /// Expected to fill myFKDataSet with the lookup tables named by the constants, since every
        /// lookup property reads from that set.
        /// </summary>
        protected virtual void LoadFKTable() { }

        /// <summary>
        /// Its result is read through an AccNo column only when a row names a control account.
        /// </summary>
        protected virtual DataTable LoadDebtorControlAcc() { return null; }

        /// <summary>
        /// AutoCreate is used for sales agents and debtor types, and AutoCreateWithoutIsActive for
        /// areas and price categories. Both receive the table name, the key column name and the
        /// trimmed new code.
        /// </summary>
        protected virtual void AutoCreate(string tableName, string columnName, string createValue) { }
        protected virtual void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue) { }
        /// <summary>
        /// Receives the CreditTerm's text form first and the display term as typed second.
        /// </summary>
        protected virtual void AutoCreateTermInDB(string term, string displayTerm) { }
        /// <summary>
        /// Rates arrive as the text form of the row's decimal cells, which is empty when no rate
        /// was entered.
        /// </summary>
        protected virtual void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate) { }
        /// <summary>
        /// Receives the tax code, rate and tax account number as text, in that order.
        /// </summary>
        protected virtual void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo) { }
    }
}
