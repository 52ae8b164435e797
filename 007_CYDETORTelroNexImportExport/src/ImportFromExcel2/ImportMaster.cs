/*
 * Checks the rows of an imported master-data spreadsheet against reference tables cached in
 * myFKDataSet, then copies accepted item rows into item and UOM tables. A subclass fills
 * myMasterTable in AssignIntoTable and checks each row in UpdateDataSet. It does so by calling
 * CheckNewDocument, CheckMasterColumns and the item validators with arrays of check names that
 * select which checks run, in array order. Failing checks append a message to the row's StatusDesc
 * and clear a shared canUpdate flag, which UpdateStatus reads to either write the row or mark it
 * as an error. InitializeData must run before any check so the cached tables and the data start
 * date exist. Answers a user marks as 'always' are kept in fields and reused for the rest of the
 * import.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Location;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    /// <summary>
    /// Abstract base for master-data importers. It adds lookup caches, per-column checks, user
    /// prompts and item/UOM row writing on top of Import, whose members myFKDataSet, myDBSetting,
    /// myIsBudget, myActualDataStartDate, CheckFieldVisible and GetColumnLength it uses throughout.
    /// </summary>
    public abstract class ImportMaster : Import
    {
        #region Table Name
        /// <summary>
        /// Names under which reference tables are cached in myFKDataSet. Several also serve as
        /// column names: the Location, ItemGroup, ItemType, MemberType and Race caches are keyed on
        /// a column named like the table, and rows of the import read those columns by the same
        /// constant.
        /// </summary>
        protected const string POSTINGACCOUNTGROUPTABLENAME = "PostingAccountGroup";
        protected const string LOCATIONTABLENAME = "Location";
        protected const string ITEMTABLENAME = "Item";
        protected const string ITEMUOMTABLENAME = "ItemUOM";
        protected const string ITEMBATCHTABLENAME = "ItemBatch";
        protected const string MEMBERTABLENAME = "Member";
        protected const string MEMBERTYPETABLENAME = "MemberType";
        protected const string RACETABLENAME = "Race";
        protected const string BRANCHTABLENAME = "Branch";
        protected const string PRICEBOOKRULETABLENAME = "PriceBookRule";
        protected const string ITEMGROUPTABLENAME = "ItemGroup";
        protected const string ITEMTYPETABLENAME = "ItemType";
        #endregion

        #region Load Table
        /// <summary>
        /// Queries that fill the cached reference tables. Each selects the key column or columns,
        /// plus the rates for Currency and ItemUOM, which is all that Rows.Contains, Rows.Find and
        /// CheckRate need.
        /// </summary>
        protected const string LoadPostingAccountGroupTable = "SELECT AccountGroup FROM PostingAccountGroup";
        protected const string LoadCurrencyTable = "SELECT CurrencyCode, BankBuyRate, BankSellRate FROM Currency";
        protected const string LoadLocationTable = "SELECT Location FROM Location";
        protected const string LoadItemTable = "SELECT ItemCode FROM Item";
        protected const string LoadItemUOMTable = "SELECT ItemCode, UOM, Rate FROM ItemUOM";
        protected const string LoadItemBatchTable = "SELECT ItemCode, BatchNo FROM ItemBatch";
        protected const string LoadMemberNoTable = "SELECT MemberNo FROM Member";
        protected const string LoadMemberTypeTable = "SELECT MemberType FROM MemberType";
        protected const string LoadRaceTable = "SELECT Race FROM Race";
        protected const string LoadBranchCodeTable = "SELECT AccNo, BranchCode FROM Branch";
        protected const string LoadPriceBookRuleNoTable = "SELECT RuleNo FROM PriceBookRule";
        protected const string LoadItemGroupTable = "SELECT ItemGroup FROM ItemGroup";
        protected const string LoadItemTypeTable = "SELECT ItemType FROM ItemType";
        #endregion

        #region Save Table
        protected const string SaveAutoCreate = "INSERT INTO {0} ({1}, IsActive, LastUpdate) VALUES (@value, 'T', 1)";
        protected const string SaveAutoCreate2 = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
        protected const string SaveAutoCreateWithoutIsActive = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
        /// <summary>
        /// Fixed-table inserts for credit terms and currencies, which store more than one value per
        /// row and so take numbered parameters instead of a {0}/{1} template.
        /// </summary>
        protected const string SaveAutoCreateTermInDB = "INSERT INTO Terms (Terms, DisplayTerm, LastUpdate) VALUES (@value1, @value2, 1)";
        protected const string SaveAutoCreateCurrencyInDB = "INSERT INTO Currency (CurrencyCode, BankBuyRate, BankSellRate, LastUpdate) VALUES (@value1, @value2, @value3, 1)";
        #endregion

        /// <summary>
        /// Rows read from the data file, one per spreadsheet line. AssignIntoTable fills it,
        /// AddInfoColumnToMasterTable adds the status columns, and every check reads its input and
        /// writes its messages here.
        /// </summary>
        protected DataTable myMasterTable;
        /// <summary>
        /// Auto-create switches, one per kind of reference value. When one is true the matching
        /// foreign-key check creates a missing value without asking. A Yes answer in
        /// FormYesNoAlways sets it to the dialog's IsAlways, so ticking 'always' suppresses the
        /// question for later rows.
        /// </summary>
        protected bool myAutoCreateCreditorCode;
        protected bool myAutoCreateDebtorCode;
        protected bool myAutoCreatePurchaseAgent;
        protected bool myAutoCreateSalesAgent;
        protected bool myAutoCreateArea;
        protected bool myAutoCreateCreditorType;
        protected bool myAutoCreateDebtorType;
        protected bool myAutoCreateDisplayTerm;
        protected bool myAutoCreateCurrencyCode;
        protected bool myAutoCreatePriceCategory;
        protected bool myAutoCreateTaxType;
        protected bool myAutoCreateLocation;
        /// <summary>
        /// Read by CheckRuleNo: when true a RuleNo that is not yet in PriceBookRule is let through
        /// with a message, when false the row fails.
        /// </summary>
        protected bool myUseProvidedRuleNo;
        protected bool myAutoCreateItemGroup;
        protected bool myAutoCreateItemType;
        /// <summary>
        /// True when an item may carry several units of measure. It decides whether SetRate forces
        /// rates to 1, whether ValidateFKItemUOM overwrites or looks up a UOM field, and whether
        /// ValidateBaseUomIsRateOne checks anything at all.
        /// </summary>
        protected bool myIsMultiUOMEnabled;
        /// <summary>
        /// Set by PromptAddRateForm when a row's Rate is 1, with myRateOneUOM taking that row's
        /// UOM. Both carry over from row to row and steer SetRate and the UOM defaults in
        /// ValidateFKItemUOM.
        /// </summary>
        protected bool myHasRateOne;
        /// <summary>
        /// Control types passed to the account-code helper when the row has no validated control
        /// account of its own; empty until a caller sets the properties.
        /// </summary>
        protected string myCreditorControlType = "";
        protected string myDebtorControlType = "";
        protected string myRateOneUOM = "";

        /// <summary>
        /// Answers remembered after the user ticks 'always' in a missing-field dialog. Each pairs
        /// with a myIsFixed... flag; once the flag is true the prompt writes the stored value
        /// instead of showing its dialog.
        /// </summary>
        private string myFixedCurrencyCode = "";
        private string myFixedDisplayTerm = "";
        private string myFixedAgingOn = "";
        private string myFixedStatementType = "";
        private string myFixedUOM = "";
        /// <summary>
        /// True while InsertIntoDataSet walks the rows. The string prompts and CheckPriceCategory
        /// return at once when it is false; the boolean, numeric and UOM prompts then act on a
        /// missing value only.
        /// </summary>
        private bool myIsFirstRun = true;
        private bool myIsFixedCurrencyCode;
        private bool myIsFixedDisplayTerm;
        private bool myIsFixedAgingOn;
        private bool myIsFixedStatementType;
        /// <summary>
        /// Per-row results of the control-account checks. myIsUserEnteredCCA and myIsUserEnteredDCA
        /// tell the code generators to build the new code from the row's own control account
        /// instead of the default control type.
        /// </summary>
        private bool myIsCreditorControlAcc;
        private bool myIsUserEnteredCCA;
        private bool myIsDebtorControlAcc;
        private bool myIsUserEnteredDCA;
        private decimal myFixedRate;
        private decimal myFixedDutyRate;
        private int myFixedCostingMethod;
        private bool myIsFixedUOM;
        private bool myIsFixedRate;
        private bool myIsFixedStockControl;
        private bool myIsFixedHasSerialNo;
        private bool myIsFixedHasBatchNo;
        private bool myIsFixedCalcBonusPoint;
        private bool myIsFixedDutyRate;
        private bool myIsFixedCostingMethod;
        private bool myFixedStockControl;
        private bool myFixedHasSerialNo;
        private bool myFixedHasBatchNo;
        private bool myFixedCalcBonusPoint;
        /// <summary>
        /// Rows already in the import, scanned by CheckCreditor and CheckDebtor when the
        /// account-code helper raises its event. CheckMasterColumns replaces both on each call, and
        /// the short overload sets them to null.
        /// </summary>
        private DataTable myImportCreditorTable;
        private DataTable myImportDebtorTable;

        #region Properties
        /// <summary>
        /// Views of cached reference tables by name. The DataTableCollection indexer returns null
        /// for a name not loaded, so these return null until LoadFKDataSet has run.
        /// </summary>
        public DataTable AccountTable
        {
            get { return myFKDataSet.Tables[ACCOUNTTABLENAME]; }
        }

        public DataTable ProjectTable
        {
            get { return myFKDataSet.Tables[PROJECTTABLENAME]; }
        }

        public DataTable DepartmentTable
        {
            get { return myFKDataSet.Tables[DEPARTMENTTABLENAME]; }
        }

        public DataTable CreditorCodeTable { get { return myFKDataSet.Tables[CREDITORTABLENAME]; } }

        public DataTable DebtorCodeTable { get { return myFKDataSet.Tables[DEBTORTABLENAME]; } }

        public DataTable CurrencyTable { get { return myFKDataSet.Tables[CURRENCYTABLENAME]; } }

        public DataTable DisplayTermTable { get { return myFKDataSet.Tables[DISPLAYTERMTABLENAME]; } }

        public DataTable TaxTypeTable { get { return myFKDataSet.Tables[TAXTYPETABLENAME]; } }

        public DataTable PurchaseAgentTable { get { return myFKDataSet.Tables[PURCHASEAGENTTABLENAME]; } }

        public DataTable SalesAgentTable { get { return myFKDataSet.Tables[SALESAGENTTABLENAME]; } }

        public DataTable AreaTable { get { return myFKDataSet.Tables[AREATABLENAME]; } }

        public DataTable CreditorTypeTable { get { return myFKDataSet.Tables[CREDITORTYPETABLENAME]; } }

        public DataTable DebtorTypeTable { get { return myFKDataSet.Tables[DEBTORTYPETABLENAME]; } }

        public DataTable PriceCategoryTable { get { return myFKDataSet.Tables[PRICECATEGORYTABLENAME]; } }

        /// <summary>
        /// GLMastTable and AccountTable are both loaded from GLMast under different names. The
        /// creditor and debtor code checks use GLMastTable to detect codes already held by another
        /// kind of account.
        /// </summary>
        public DataTable GLMastTable { get { return myFKDataSet.Tables[GLMASTTABLENAME]; } }

        public DataTable PostingAccountGroupTable { get { return myFKDataSet.Tables[POSTINGACCOUNTGROUPTABLENAME]; } }

        public DataTable LocationTable { get { return myFKDataSet.Tables[LOCATIONTABLENAME]; } }

        /// <summary>
        /// The item caches have different keys: Item on ItemCode alone, ItemUOM and ItemBatch on
        /// two columns, so their lookups pass an object array with ItemCode first.
        /// </summary>
        public DataTable ItemTable { get { return myFKDataSet.Tables[ITEMTABLENAME]; } }

        public DataTable ItemUOMTable { get { return myFKDataSet.Tables[ITEMUOMTABLENAME]; } }

        public DataTable ItemBatchTable { get { return myFKDataSet.Tables[ITEMBATCHTABLENAME]; } }

        public DataTable MemberNoTable { get { return myFKDataSet.Tables[MEMBERTABLENAME]; } }

        public DataTable MemberTypeTable { get { return myFKDataSet.Tables[MEMBERTYPETABLENAME]; } }

        public DataTable RaceTable { get { return myFKDataSet.Tables[RACETABLENAME]; } }

        /// <summary>
        /// Keyed on AccNo then BranchCode, so CheckBranchCode looks up the pair and the same branch
        /// code can exist under several accounts.
        /// </summary>
        public DataTable BranchCodeTable { get { return myFKDataSet.Tables[BRANCHTABLENAME]; } }

        public DataTable PriceBookRuleNoTable { get { return myFKDataSet.Tables[PRICEBOOKRULETABLENAME]; } }

        public DataTable ItemGroupTable { get { return myFKDataSet.Tables[ITEMGROUPTABLENAME]; } }

        public DataTable ItemTypeTable { get { return myFKDataSet.Tables[ITEMTYPETABLENAME]; } }

        /// <summary>
        /// Control type used to generate a creditor code when the row's CreditorControlAcc was
        /// blank or failed validation; the debtor property below does the same for debtor codes.
        /// </summary>
        public string CreditorControlType
        {
            get { return myCreditorControlType; }
            set { myCreditorControlType = value; }
        }

        public string DebtorControlType
        {
            get { return myDebtorControlType; }
            set { myDebtorControlType = value; }
        }

        /// <summary>
        /// Each AutoCreate property exposes one switch that the foreign-key checks read and change.
        /// Setting one to true before the import removes the matching Yes/No question entirely.
        /// </summary>
        public bool AutoCreateCreditorCode
        {
            get { return myAutoCreateCreditorCode; }
            set { myAutoCreateCreditorCode = value; }
        }

        public bool AutoCreateDebtorCode
        {
            get { return myAutoCreateDebtorCode; }
            set { myAutoCreateDebtorCode = value; }
        }

        public bool AutoCreatePurchaseAgent
        {
            get { return myAutoCreatePurchaseAgent; }
            set { myAutoCreatePurchaseAgent = value; }
        }

        public bool AutoCreateSalesAgent
        {
            get { return myAutoCreateSalesAgent; }
            set { myAutoCreateSalesAgent = value; }
        }

        public bool AutoCreateArea
        {
            get { return myAutoCreateArea; }
            set { myAutoCreateArea = value; }
        }

        public bool AutoCreateCreditorType
        {
            get { return myAutoCreateCreditorType; }
            set { myAutoCreateCreditorType = value; }
        }

        public bool AutoCreateDebtorType
        {
            get { return myAutoCreateDebtorType; }
            set { myAutoCreateDebtorType = value; }
        }

        public bool AutoCreateDisplayTerm
        {
            get { return myAutoCreateDisplayTerm; }
            set { myAutoCreateDisplayTerm = value; }
        }

        public bool AutoCreateCurrencyCode
        {
            get { return myAutoCreateCurrencyCode; }
            set { myAutoCreateCurrencyCode = value; }
        }

        public bool AutoCreatePriceCategory
        {
            get { return myAutoCreatePriceCategory; }
            set { myAutoCreatePriceCategory = value; }
        }

        public bool AutoCreateTaxType
        {
            get { return myAutoCreateTaxType; }
            set { myAutoCreateTaxType = value; }
        }

        public bool AutoCreateLocation
        {
            get { return myAutoCreateLocation; }
            set { myAutoCreateLocation = value; }
        }

        /// <summary>
        /// Backs myUseProvidedRuleNo, which CheckRuleNo reads for a rule number that does not exist
        /// yet.
        /// </summary>
        public bool UseProvidedRuleNoToSetRuleNo
        {
            get { return myUseProvidedRuleNo; }
            set { myUseProvidedRuleNo = value; }
        }

        public bool AutoCreateItemGroup
        {
            get { return myAutoCreateItemGroup; }
            set { myAutoCreateItemGroup = value; }
        }

        public bool AutoCreateItemType
        {
            get { return myAutoCreateItemType; }
            set { myAutoCreateItemType = value; }
        }

        public bool IsMultiUOMEnabled
        {
            get { return myIsMultiUOMEnabled; }
            set { myIsMultiUOMEnabled = value; }
        }

        /// <summary>
        /// Lets a caller preset or reset the rate-one state between imports. While it is false,
        /// ValidateFKItemUOM copies a new item's UOM into RateOneUOM.
        /// </summary>
        public bool HasRateOne
        {
            get { return myHasRateOne; }
            set { myHasRateOne = value; }
        }

        public string RateOneUOM
        {
            get { return myRateOneUOM; }
            set { myRateOneUOM = value; }
        }
        #endregion

        #region AfterDataFileIsRead
        /// <summary>
        /// Loads the data file through AssignIntoTable and passes each row to the subclass's
        /// UpdateDataSet with myIsFirstRun true, so missing-field dialogs can appear during this
        /// pass.
        /// </summary>
        protected void InsertIntoDataSet()
        {
            AssignIntoTable();
            // Set again before the loop, because a previous call leaves it false; without it a
            // second import would skip the string prompts.
            myIsFirstRun = true;
            foreach (DataRow rCurrent in myMasterTable.Rows)
            {
                UpdateDataSet(rCurrent);
            }
            // Cleared afterwards so that later UpdateDataSet calls on single rows skip the
            // first-pass prompts.
            myIsFirstRun = false;
            // AcceptChanges makes the values written during validation the rows' baseline, leaving
            // every row in the Unchanged state.
            myMasterTable.AcceptChanges();
        }

        /// <summary>
        /// Subclass fills myMasterTable from the data file. The table must contain every column
        /// that the checks it later names will read.
        /// </summary>
        protected abstract void AssignIntoTable();

        /// <summary>
        /// Subclass checks one row, calling the check dispatchers with its own column lists. Public
        /// so a caller can rerun it on a row after InsertIntoDataSet.
        /// </summary>
        public abstract void UpdateDataSet(DataRow rCurrent);
        #endregion

        #region AfterInsertIntoDataSet
        /// <summary>
        /// Adds the bookkeeping columns written by the checks and UpdateStatus: RowNo, Status,
        /// StatusDesc (the appended messages) and Successed, plus the new-item flags for non-budget
        /// imports.
        /// </summary>
        protected void AddInfoColumnToMasterTable()
        {
            myMasterTable.Columns.Add(AddColumn("RowNo", typeof(int), true, null));
            myMasterTable.Columns.Add(AddColumn("Status", typeof(string), true, null));
            myMasterTable.Columns.Add(AddColumn("StatusDesc", typeof(string), true, null));
            myMasterTable.Columns.Add(AddColumn("Successed", typeof(bool), true, null));
            // Budget imports get no IsImported, IsNewDuplicate or IsNew columns; the item methods
            // below read IsNew, so they need a non-budget table.
            if (!myIsBudget)
            {
                myMasterTable.Columns.Add(AddColumn("IsImported", typeof(bool), true, null));
                myMasterTable.Columns.Add(AddColumn("IsNewDuplicate", typeof(bool), true, false));
                myMasterTable.Columns.Add(AddColumn("IsNew", typeof(bool), true, false));
            }
        }

        /// <summary>
        /// Runs the missing-field prompts named in columnNames against one row, in array order;
        /// names that match nothing are ignored. isCreditor only picks the code column and message
        /// the string prompts show. Placing "Rate" before "SetRate" matters, because SetRate reads
        /// myHasRateOne, which PromptAddRateForm sets when it sees a rate of 1.
        /// </summary>
        protected void CheckNewDocument(string[] columnNames, DataRow rCurrent, bool isCreditor)
        {
            foreach (string s in columnNames)
            {
                if (s == "CurrencyCode") PromptAddCurrencyCodeForm(rCurrent, isCreditor);
                else if (s == DISPLAYTERMTABLENAME) PromptAddDisplayTermForm(rCurrent, isCreditor);
                else if (s == "AgingOn") PromptAddAgingOnForm(rCurrent, isCreditor);
                else if (s == "StatementType") PromptAddStatementTypeForm(rCurrent, isCreditor);
                else if (s == "StockControl") PromptAddStockControlForm(rCurrent);
                else if (s == "HasSerialNo") PromptAddHasSerialNoForm(rCurrent);
                else if (s == "HasBatchNo") PromptAddHasBatchNoForm(rCurrent);
                else if (s == "DutyRate") PromptAddDutyRateForm(rCurrent);
                else if (s == "CostingMethod") PromptAddCostingMethodForm(rCurrent);
                else if (s == "UOM") PromptAddUOMForm(rCurrent);
                else if (s == "Rate") PromptAddRateForm(rCurrent);
                else if (s == "SetRate") SetRate(rCurrent);
                else if (s == "IsCalcBonusPoint") PromptAddIsCalcBonusPointForm(rCurrent);
            }
        }

        /// <summary>
        /// Supplies CurrencyCode during the first pass when CheckFieldVisible("CURRENCYCODE") is
        /// false. Without a fixed answer the dialog asks; its value goes into the row, and ticking
        /// 'always' stores it. From then on the dialog is skipped and each later row receives the
        /// stored code.
        /// </summary>
        private void PromptAddCurrencyCodeForm(DataRow rCurrent, bool isCreditor)
        {
            // Outside the first pass nothing is asked, so revalidating a row keeps whatever
            // currency it already holds.
            if (!myIsFirstRun) return;
            if (CheckFieldVisible("CURRENCYCODE")) return;

            // The message names the creditor or debtor code and the company name so the user can
            // tell which spreadsheet line the dialog is about.
            string message = "";
            if (isCreditor) message = Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeMissing, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
            else message = Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_CurrencyCodeMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());

            using (FormAddCurrencyCode f = new FormAddCurrencyCode(message, myDBSetting))
            {
                // The fixed flag is tested before ShowDialog, so with a fixed answer the dialog is
                // never shown and the else branch writes the stored value.
                if (!myIsFixedCurrencyCode && DialogResult.OK == f.ShowDialog())
                {
                    rCurrent.BeginEdit();
                    rCurrent["CurrencyCode"] = f.NewValue;
                    rCurrent.EndEdit();
                    if (f.IsAlways)
                    {
                        myIsFixedCurrencyCode = f.IsAlways;
                        myFixedCurrencyCode = f.NewValue;
                    }
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["CurrencyCode"] = myFixedCurrencyCode;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same first-pass pattern for the display term, gated by CheckFieldVisible("DISPLAYTERM");
        /// the column is read and written through the DISPLAYTERMTABLENAME constant.
        /// </summary>
        private void PromptAddDisplayTermForm(DataRow rCurrent, bool isCreditor)
        {
            if (!myIsFirstRun) return;
            if (CheckFieldVisible("DISPLAYTERM")) return;
            
            string message = "";
            if (isCreditor) message = Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermMissing,rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
            else message = Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_DisplayTermMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());
            
            using (FormAddCreditTerm f = new FormAddCreditTerm(message, myDBSetting))
            {
                if (!myIsFixedDisplayTerm && DialogResult.OK == f.ShowDialog())
                {
                    rCurrent.BeginEdit();
                    rCurrent[DISPLAYTERMTABLENAME] = f.NewValue;
                    rCurrent.EndEdit();
                    if (f.IsAlways)
                    {
                        myIsFixedDisplayTerm = f.IsAlways;
                        myFixedDisplayTerm = f.NewValue;
                    }
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent[DISPLAYTERMTABLENAME] = myFixedDisplayTerm;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same first-pass pattern for AgingOn; FormAddAgingOn takes only the message, with no
        /// database setting.
        /// </summary>
        private void PromptAddAgingOnForm(DataRow rCurrent, bool isCreditor)
        {
            if (!myIsFirstRun) return;
            if (CheckFieldVisible("AGINGON")) return;

            string message = "";
            if (isCreditor) message = Localizer.GetString(ImportExportStringId.ErrorMessage_AgingOnMissing,rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
            else message = Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_AgingOnMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());
            
            using (FormAddAgingOn f = new FormAddAgingOn(message))
            {
                if (!myIsFixedAgingOn && DialogResult.OK == f.ShowDialog())
                {
                    rCurrent.BeginEdit();
                    rCurrent["AgingOn"] = f.NewValue;
                    rCurrent.EndEdit();
                    if (f.IsAlways)
                    {
                        myIsFixedAgingOn = f.IsAlways;
                        myFixedAgingOn = f.NewValue;
                    }
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["AgingOn"] = myFixedAgingOn;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same first-pass pattern for StatementType, with FormAddStatementType taking only the
        /// message.
        /// </summary>
        private void PromptAddStatementTypeForm(DataRow rCurrent, bool isCreditor)
        {
            if (!myIsFirstRun) return;
            if (CheckFieldVisible("STATEMENTTYPE")) return;

            string message = "";
            if (isCreditor) message = Localizer.GetString(ImportExportStringId.ErrorMessage_StatementTypeMissing,rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
            else message = Localizer.GetString(ImportExportStringId.ErrorMessage_Debtor_StatementTypeMissing, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());
            
            using (FormAddStatementType f = new FormAddStatementType(message))
            {
                if (!myIsFixedStatementType && DialogResult.OK == f.ShowDialog())
                {
                    rCurrent.BeginEdit();
                    rCurrent["StatementType"] = f.NewValue;
                    rCurrent.EndEdit();
                    if (f.IsAlways)
                    {
                        myIsFixedStatementType = f.IsAlways;
                        myFixedStatementType = f.NewValue;
                    }
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["StatementType"] = myFixedStatementType;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Supplies StockControl as the char 'T' or 'F'. Because &amp;&amp; binds tighter than ||,
        /// the test is (first pass and column not visible) or cell is DBNull, so a null cell is
        /// filled on any pass. A fixed answer is written directly; otherwise FormAddBoolean asks,
        /// and closing it without OK leaves the cell as it was.
        /// </summary>
        private void PromptAddStockControlForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("STOCKCONTROL") || rCurrent["StockControl"]==DBNull.Value)
            {
                if (myIsFixedStockControl)
                {
                    rCurrent.BeginEdit();
                    // Booleans are stored as the characters 'T' and 'F', the same form
                    // SaveAutoCreate writes for IsActive.
                    rCurrent["StockControl"] = myFixedStockControl ? 'T' : 'F';
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingStockControl, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),
                        Localizer.GetString(ImportExportStringId.Code_UseStockControl), "Stock Control"))
                    {
                        if (!myIsFixedStockControl && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["StockControl"] = f.NewValue ? 'T' : 'F';
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                // IsAlways is true inside this branch, so the flag and the answer
                                // are stored together; from the next row on the fixed branch above
                                // runs instead of the dialog.
                                myIsFixedStockControl = f.IsAlways;
                                myFixedStockControl = f.NewValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the StockControl prompt, for HasSerialNo: a null cell or a hidden column
        /// on the first pass is filled with 'T' or 'F'.
        /// </summary>
        private void PromptAddHasSerialNoForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("HASSERIALNO") || rCurrent["HasSerialNo"] == DBNull.Value)
            {
                if (myIsFixedHasSerialNo)
                {
                    rCurrent.BeginEdit();
                    rCurrent["HasSerialNo"] = myFixedHasSerialNo ? 'T' : 'F';
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingHasSerialNo, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),
                        Localizer.GetString(ImportExportStringId.Code_HasSerialNo), "Has Serial No"))
                    {
                        if (!myIsFixedHasSerialNo && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["HasSerialNo"] = f.NewValue ? 'T' : 'F';
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedHasSerialNo = f.IsAlways;
                                myFixedHasSerialNo = f.NewValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for HasBatchNo, with the item code and UOM named in the message.
        /// </summary>
        private void PromptAddHasBatchNoForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("HASBATCHNO") || rCurrent["HasBatchNo"] == DBNull.Value)
            {
                if (myIsFixedHasBatchNo)
                {
                    rCurrent.BeginEdit();
                    rCurrent["HasBatchNo"] = myFixedHasBatchNo ? 'T' : 'F';
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingHasBatchNo, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),
                        Localizer.GetString(ImportExportStringId.Code_HasBatchNo), "Has Batch No"))
                    {
                        if (!myIsFixedHasBatchNo && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["HasBatchNo"] = f.NewValue ? 'T' : 'F';
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedHasBatchNo = f.IsAlways;
                                myFixedHasBatchNo = f.NewValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for IsCalcBonusPoint.
        /// </summary>
        private void PromptAddIsCalcBonusPointForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("ISCALCBONUSPOINT") || rCurrent["IsCalcBonusPoint"] == DBNull.Value)
            {
                if (myIsFixedCalcBonusPoint)
                {
                    rCurrent.BeginEdit();
                    rCurrent["IsCalcBonusPoint"] = myFixedCalcBonusPoint ? 'T' : 'F';
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingIsCalcBonusPoint, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),
                        Localizer.GetString(ImportExportStringId.Code_IsCalcBonusPoint), "Calculate Bonus Point"))
                    {
                        if (!myIsFixedCalcBonusPoint && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["IsCalcBonusPoint"] = f.NewValue ? 'T' : 'F';
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedCalcBonusPoint = f.IsAlways;
                                myFixedCalcBonusPoint = f.NewValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for DutyRate. The row receives the dialog's value as returned, while the
        /// remembered copy is converted to decimal so the fixed branch writes a decimal.
        /// </summary>
        private void PromptAddDutyRateForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("DUTYRATE") || rCurrent["DutyRate"] == DBNull.Value)
            {
                if (myIsFixedDutyRate)
                {
                    rCurrent.BeginEdit();
                    rCurrent["DutyRate"] = myFixedDutyRate;
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddDutyRate f = new FormAddDutyRate(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingDutyRate, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), myDBSetting))
                    {
                        if (!myIsFixedDutyRate && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["DutyRate"] = f.NewValue;
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedDutyRate = f.IsAlways;
                                myFixedDutyRate = Convert.ToDecimal(f.NewValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for CostingMethod, whose answer is an int both in the row and in
        /// myFixedCostingMethod.
        /// </summary>
        private void PromptAddCostingMethodForm(DataRow rCurrent)
        {
            if (myIsFirstRun && !CheckFieldVisible("COSTINGMETHOD") || rCurrent["CostingMethod"] == DBNull.Value)
            {
                if (myIsFixedCostingMethod)
                {
                    rCurrent.BeginEdit();
                    rCurrent["CostingMethod"] = myFixedCostingMethod;
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddCostingMethod f = new FormAddCostingMethod(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingCostingMethod, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString())))
                    {
                        if (!myIsFixedCostingMethod && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["CostingMethod"] = f.NewValue;
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedCostingMethod = f.IsAlways;
                                myFixedCostingMethod = f.NewValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies a UOM when the column is hidden on the first pass or the cell is null, empty or
        /// whitespace. Blank text counts as missing here, while the boolean prompts test for DBNull
        /// only.
        /// </summary>
        private void PromptAddUOMForm(DataRow rCurrent)
        {
            if ((myIsFirstRun && !CheckFieldVisible("UOM")) ||
                (rCurrent["UOM"] == DBNull.Value || rCurrent["UOM"].ToString().Trim().Length == 0))
            {
                if (myIsFixedUOM)
                {
                    rCurrent.BeginEdit();
                    rCurrent["UOM"] = myFixedUOM;
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddUOM f = new FormAddUOM(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMissingUOM, rCurrent["ItemCode"])))
                    {
                        if (!myIsFixedUOM && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["UOM"] = f.NewUOM;
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedUOM = f.IsAlways;
                                // The remembered UOM is kept as a string and written as such to
                                // later rows.
                                myFixedUOM = f.NewUOM.ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a missing Rate the same way as PromptAddUOMForm, converting the dialog's answer to
        /// decimal, then records whether this row's rate is 1. Example: rows (CTN, 12) then (PCS,
        /// 1) leave myHasRateOne true and myRateOneUOM "PCS"; a later rate-1 row would replace
        /// "PCS" with its own UOM.
        /// </summary>
        private void PromptAddRateForm(DataRow rCurrent)
        {
            if ((myIsFirstRun && !CheckFieldVisible("RATE")) ||
                (rCurrent["Rate"] == DBNull.Value || rCurrent["Rate"].ToString().Trim().Length == 0))
            {
                if (myIsFixedRate)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Rate"] = myFixedRate;
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddRate f = new FormAddRate(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingRate, rCurrent["ItemCode"], rCurrent["UOM"]),myDBSetting))
                    {
                        if (!myIsFixedRate && DialogResult.OK == f.ShowDialog())
                        {
                            rCurrent.BeginEdit();
                            rCurrent["Rate"] = Convert.ToDecimal(f.NewValue);
                            rCurrent.EndEdit();
                            if (f.IsAlways)
                            {
                                myIsFixedRate = f.IsAlways;
                                myFixedRate = Convert.ToDecimal(f.NewValue);
                            }
                        }
                    }
                }
            }
            
            // Runs for rows that were not prompted too, so any row with a rate of 1 updates the
            // remembered rate-one UOM.
            if (Convert.ToDecimal(rCurrent["Rate"]) == 1)
            {
                myHasRateOne = true;
                myRateOneUOM = rCurrent["UOM"].ToString();
            }
        }

        /// <summary>
        /// Forces Rate to 1 when it is not 1 and either multi-UOM is off or no rate-one UOM has
        /// been seen, appending a note. Example: Rate 12 with multi-UOM off becomes 1; Rate 12 with
        /// multi-UOM on and myHasRateOne already true stays 12.
        /// </summary>
        private void SetRate(DataRow rCurrent)
        {
            if (Convert.ToDecimal(rCurrent["Rate"]) != 1)
            {
                if (!myIsMultiUOMEnabled || !myHasRateOne )
                {
                    rCurrent.BeginEdit();
                    rCurrent["Rate"] = 1;
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChangeRateToOne) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Short form of the dispatcher: it passes null for the control-account and import tables
        /// and false for isCreditor.
        /// </summary>
        protected void CheckMasterColumns(string[] columnNames, DataRow rCurrent, ref bool canUpdate)
        {
            CheckMasterColumns(columnNames, rCurrent, ref canUpdate, null, null, null, false);
        }

        /// <summary>
        /// Sends each name in columnNames to its check, in array order; unmatched names are
        /// skipped. Failing checks set canUpdate false and append to StatusDesc, so one row gathers
        /// all its problems in a single pass. CreditorControlAcc or DebtorControlAcc must come
        /// before the matching code foreign-key check, because they set the flags the code
        /// generator reads. controlAccCheckTable serves both control-account checks.
        /// </summary>
        protected void CheckMasterColumns(string[] columnNames, DataRow rCurrent, ref bool canUpdate, DataTable controlAccCheckTable, DataTable importCreditorTable, DataTable importDebtorTalbe, bool isCreditor)
        {
            // Kept in fields because CheckCreditor and CheckDebtor are event handlers and can only
            // reach them that way.
            myImportCreditorTable = importCreditorTable;
            myImportDebtorTable = importDebtorTalbe;

            foreach (string s in columnNames)
            {
                if (s == "CreditorControlAcc") CheckCreditorControlAccount(rCurrent, ref canUpdate, controlAccCheckTable);
                else if (s == "DebtorControlAcc") CheckDebtorControlAccount(rCurrent, ref canUpdate, controlAccCheckTable);
                else if (s == "CreditorCodeForeignKey") CheckCreditorCodeForeignKey(rCurrent, ref canUpdate);
                else if (s == "DebtorCodeForeignKey") CheckDebtorCodeForeignKey(rCurrent, ref canUpdate);
                else if (s == "PurchaseAgentForeignKey") CheckPurchaseAgentForeignKey(rCurrent, ref canUpdate);
                else if (s == "SalesAgentForeignKey") CheckSalesAgentForeignKey(rCurrent, ref canUpdate);
                else if (s == "AreaCodeForeignKey") CheckAreaCodeForeignKey(rCurrent, ref canUpdate, isCreditor);
                else if (s == "CreditorTypeForeignKey") CheckCreditorTypeForeignKey(rCurrent, ref canUpdate);
                else if (s == "DebtorTypeForeignKey") CheckDebtorTypeForeignKey(rCurrent, ref canUpdate);
                else if (s == "DisplayTermForeignKey") CheckDisplayTermForeignKey(rCurrent, ref canUpdate, isCreditor);
                else if (s == "CurrencyCodeForeignKey") CheckCurrencyCodeForeignKey(rCurrent, ref canUpdate, isCreditor);
                else if (s == "PriceCategoryForeignKey") CheckPriceCategoryForeignKey(rCurrent, ref canUpdate, isCreditor);
                else if (s == "TaxTypeForeignKey") CheckTaxTypeForeignKey(rCurrent, ref canUpdate, isCreditor);
                else if (s == "LocationForeignKey") CheckLocationForeignKey(rCurrent, ref canUpdate);
                else if (s == "ItemGroupForeignKey") CheckItemGroupForeignKey(rCurrent, ref canUpdate);
                else if (s == "ItemTypeForeignKey") CheckItemTypeForeignKey(rCurrent, ref canUpdate);
                else if (s == "CreditorCode") CheckCreditorCode(rCurrent, ref canUpdate);
                else if (s == "CreditorCodeExist") CheckCreditorCodeExist(rCurrent, ref canUpdate);
                else if (s == "DebtorCode") CheckDebtorCode(rCurrent, ref canUpdate);
                else if (s == "DebtorCodeExist") CheckDebtorCodeExist(rCurrent, ref canUpdate);
                else if (s == "CompanyName") CheckCompanyName(rCurrent, ref canUpdate);
                else if (s == "AccountGroup") CheckAccountGroup(rCurrent, ref canUpdate);
                else if (s == "AccNo") CheckAccNo(rCurrent, ref canUpdate);
                else if (s == "AreaCode") CheckAreaCode(rCurrent, ref canUpdate);
                else if (s == SALESAGENTTABLENAME) CheckSalesAgent(rCurrent, ref canUpdate);
                else if (s == PURCHASEAGENTTABLENAME) CheckPurchaseAgent(rCurrent, ref canUpdate);
                else if (s == "BudgetAccoNo") CheckBudgetAccoNo(rCurrent, ref canUpdate);
                else if (s == "ProjNo") CheckProjNo(rCurrent, ref canUpdate);
                else if (s == "DeptNo") CheckDeptNo(rCurrent, ref canUpdate);
                else if (s == "ItemCode") CheckItemCode(rCurrent, ref canUpdate);
                else if (s == "ItemCodeLength") CheckItemCodeLength(rCurrent, ref canUpdate);
                else if (s == "UOM") CheckUOM(rCurrent, ref canUpdate);
                else if (s == "UOMLength") CheckUOMLength(rCurrent, ref canUpdate);
                else if (s == LOCATIONTABLENAME) CheckLocation(rCurrent, ref canUpdate);
                else if (s == "MemberNo") CheckMemberNo(rCurrent, ref canUpdate);
                else if (s == MEMBERTYPETABLENAME) CheckMemberType(rCurrent, ref canUpdate);
                else if (s == RACETABLENAME) CheckRace(rCurrent, ref canUpdate);
                else if (s == "AddDebtor") AddDebtor(rCurrent, ref canUpdate);
                else if (s == "AddArea") AddArea(rCurrent, ref canUpdate);
                else if (s == "DocType") CheckDocType(rCurrent, ref canUpdate);
                else if (s == "DocDate") CheckDocDate(rCurrent, ref canUpdate);
                else if (s == "BranchCode") CheckBranchCode(rCurrent, ref canUpdate);
                else if (s == "Rate") CheckRate(rCurrent, ref canUpdate);
                else if (s == "BatchNo") CheckBatchNo(rCurrent, ref canUpdate);
                else if (s == "Agent") CheckAgent(rCurrent, ref canUpdate);
                else if (s == TAXTYPETABLENAME) CheckTaxType(rCurrent, ref canUpdate);
                else if (s == "CurrencyRate") CheckCurrencyRate(rCurrent, ref canUpdate);
                else if (s == "Qty") CheckQty(rCurrent, ref canUpdate);
                else if (s == PRICECATEGORYTABLENAME) CheckPriceCategory(rCurrent, ref canUpdate);
                else if (s == "QtyPrice") CheckQtyPrice(rCurrent, ref canUpdate);
                else if (s == "FixedPrice") CheckFixedPrice(rCurrent, ref canUpdate);
                else if (s == "AccNoPriceCategory") CheckAccNoPriceCategory(rCurrent, ref canUpdate);
                else if (s == "RuleNo") CheckRuleNo(rCurrent,ref canUpdate);
                else if (s == "FromDebtorCode") CheckFromDebtorCode(rCurrent, ref canUpdate);
                else if (s == "ToDebtorCode") CheckToDebtorCode(rCurrent, ref canUpdate);
                else if (s == "FromItemCode") CheckFromItemCode(rCurrent, ref canUpdate);
                else if (s == "ToItemCode") CheckToItemCode(rCurrent, ref canUpdate);
                else if (s == "Priority") CheckPriority(rCurrent, ref canUpdate);
                else if (s == "PurchaseTaxType") CheckPurchaseTaxType(rCurrent, ref canUpdate);
            }
        }

        /// <summary>
        /// Accepts a non-blank CreditorControlAcc only if it equals an AccNo in the given table, as
        /// an exact, case-sensitive string match in a linear scan. Both flags are reset first, so a
        /// blank cell sends the code generator to myCreditorControlType for this row.
        /// </summary>
        private void CheckCreditorControlAccount(DataRow rCurrent, ref bool canUpdate, DataTable creditorControlAccCheckTable)
        {
            myIsCreditorControlAcc = false;
            myIsUserEnteredCCA = false;
            if ((rCurrent["CreditorControlAcc"] != DBNull.Value) && (rCurrent["CreditorControlAcc"].ToString().Trim() != ""))
            {
                foreach (DataRow r in creditorControlAccCheckTable.Rows)
                {
                    if (r["AccNo"].ToString().Equals(rCurrent["CreditorControlAcc"].ToString()))
                    {
                        myIsCreditorControlAcc = true;
                        myIsUserEnteredCCA = true;
                        break;
                    }
                }

                // A value that matched no account fails the row and names the rejected account in
                // the message.
                if (!myIsCreditorControlAcc)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidCreditorControlAcc, rCurrent["CreditorControlAcc"]) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Debtor twin of the creditor control-account check, setting myIsDebtorControlAcc and
        /// myIsUserEnteredDCA from the given table.
        /// </summary>
        private void CheckDebtorControlAccount(DataRow rCurrent, ref bool canUpdate, DataTable debtorControlAccCheckTable)
        {
            myIsDebtorControlAcc = false;
            myIsUserEnteredDCA = false;
            if ((rCurrent["DebtorControlAcc"] != DBNull.Value) && (rCurrent["DebtorControlAcc"].ToString().Trim() != ""))
            {
                foreach (DataRow r in debtorControlAccCheckTable.Rows)
                {
                    if (r["AccNo"].ToString().Equals(rCurrent["DebtorControlAcc"].ToString()))
                    {
                        myIsDebtorControlAcc = true;
                        myIsUserEnteredDCA = true;
                        break;
                    }
                }

                if (!myIsDebtorControlAcc)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDebtorControlAcc, rCurrent["DebtorControlAcc"]) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Acts only when CreditorCode is blank, generating a code instead of rejecting the row.
        /// With auto-create on it asks AccountCodeHelper for the next code, built from the row's
        /// validated control account or else myCreditorControlType, plus the company name.
        /// Otherwise the user is asked first. A non-empty result is written into the row; an empty
        /// result leaves the code blank without failing it.
        /// </summary>
        private void CheckCreditorCodeForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string creditorCode = rCurrent["CreditorCode"].ToString().Trim();
            if (creditorCode.Length == 0)
            {
                if (myAutoCreateCreditorCode)
                {
                    AccountCodeHelper accHelper = AccountCodeHelper.Create(myDBSetting);
                    // CheckCreditor is subscribed to the helper's IsAccNoExistsEvent; it answers
                    // true for codes already in myImportCreditorTable, compared without regard to
                    // case.
                    accHelper.IsAccNoExistsEvent += CheckCreditor;
                    string newCreditorCode;
                    if (myIsUserEnteredCCA)
                        newCreditorCode = accHelper.GetNextCreditorCode(rCurrent["CreditorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                    else
                        newCreditorCode = accHelper.GetNextCreditorCode(myCreditorControlType, rCurrent["CompanyName"].ToString());
                    if (newCreditorCode.Length > 0)
                    {
                        rCurrent["CreditorCode"] = newCreditorCode;
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_CreditorCodeForCompanyNameNotExist, creditorCode, rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateCreditorCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            // A Yes turns auto-create on only if 'always' was ticked; a plain Yes
                            // creates a code for this row and asks again on the next one.
                            myAutoCreateCreditorCode = f.IsAlways;
                            if (creditorCode.Length <= GetColumnLength("CREDITORCODE"))
                            {
                                AccountCodeHelper accHelper = AccountCodeHelper.Create(myDBSetting);
                                accHelper.IsAccNoExistsEvent += CheckCreditor;
                                string newCreditorCode;
                                if (myIsUserEnteredCCA)
                                    newCreditorCode = accHelper.GetNextCreditorCode(rCurrent["CreditorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                                else
                                    newCreditorCode = accHelper.GetNextCreditorCode(myCreditorControlType, rCurrent["CompanyName"].ToString());
                                if (newCreditorCode.Length > 0)
                                {
                                    rCurrent["CreditorCode"] = newCreditorCode;
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorCode) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            // Declining the creation fails the row with the not-exist message.
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Debtor twin of the creditor code generator, using DebtorControlType, the row's
        /// DebtorControlAcc when validated, and CheckDebtor as the existence handler.
        /// </summary>
        private void CheckDebtorCodeForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string debtorCode = rCurrent["DebtorCode"].ToString().Trim();
            if (debtorCode.Length == 0)
            {
                if (myAutoCreateDebtorCode)
                {
                    AccountCodeHelper accHelper = AccountCodeHelper.Create(myDBSetting);
                    accHelper.IsAccNoExistsEvent += CheckDebtor;
                    string newDebtorCode;
                    if (myIsUserEnteredDCA)
                        newDebtorCode = accHelper.GetNextDebtorCode(rCurrent["DebtorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                    else
                        newDebtorCode = accHelper.GetNextDebtorCode(DebtorControlType, rCurrent["CompanyName"].ToString());
                    if (newDebtorCode.Length > 0)
                    {
                        rCurrent["DebtorCode"] = newDebtorCode;
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorCodeForCompanyNameNotExist, debtorCode.ToString(), rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateDebtorCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateDebtorCode = f.IsAlways;
                            if (debtorCode.Length <= GetColumnLength("DEBTORCODE"))
                            {
                                AccountCodeHelper accHelper = AccountCodeHelper.Create(myDBSetting);
                                accHelper.IsAccNoExistsEvent += CheckDebtor;
                                string newDebtorCode;
                                if (myIsUserEnteredDCA)
                                    newDebtorCode = accHelper.GetNextDebtorCode(rCurrent["DebtorControlAcc"].ToString(), rCurrent["CompanyName"].ToString());
                                else
                                    newDebtorCode = accHelper.GetNextDebtorCode(DebtorControlType, rCurrent["CompanyName"].ToString());
                                if (newDebtorCode.Length > 0)
                                {
                                    rCurrent["DebtorCode"] = newDebtorCode;
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorCode) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks a non-blank PurchaseAgent against the cache. A missing value is created through
        /// AutoCreate when its trimmed length fits GetColumnLength("PURCHASEAGENT"), otherwise the
        /// row fails. With auto-create off the user is asked first, and No fails the row.
        /// </summary>
        private void CheckPurchaseAgentForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string purchaseAgent = rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim();
            if (purchaseAgent.Length != 0 && !PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
            {
                if (myAutoCreatePurchaseAgent)
                {
                    if (purchaseAgent.Length <= GetColumnLength("PURCHASEAGENT"))
                    {
                        // One constant serves as both table and column name, matching the
                        // single-column insert in SaveAutoCreate.
                        AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME, purchaseAgent);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_PurchaseAgentForCreditorAndCompanyNameNotExist, purchaseAgent, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreatePurchaseAgent)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreatePurchaseAgent = f.IsAlways;
                            if (purchaseAgent.Length <= GetColumnLength("PURCHASEAGENT"))
                            {
                                AutoCreate(PURCHASEAGENTTABLENAME, PURCHASEAGENTTABLENAME, purchaseAgent);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePurchaseAgent) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseAgentNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for SalesAgent, with the debtor code in the question and
        /// GetColumnLength("SALESAGENT") as the length limit.
        /// </summary>
        private void CheckSalesAgentForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string saleAgent = rCurrent[SALESAGENTTABLENAME].ToString().Trim();
            if (saleAgent.Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
            {
                if (myAutoCreateSalesAgent)
                {
                    if (saleAgent.Length <= GetColumnLength("SALESAGENT"))
                    {
                        AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, saleAgent);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateSalesAgent) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_SalesAgentForDebtorCodeAndCompanyNameNotExist, saleAgent, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateSalesAgent)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateSalesAgent = f.IsAlways;
                            if (saleAgent.Length <= GetColumnLength("SALESAGENT"))
                            {
                                AutoCreate(SALESAGENTTABLENAME, SALESAGENTTABLENAME, saleAgent);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateSalesAgent) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_SalesAgentNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for AreaCode, with isCreditor choosing which code appears in the question.
        /// Areas are keyed on the AreaCode column and created through AutoCreateWithoutIsActive, so
        /// no IsActive value is passed for them.
        /// </summary>
        private void CheckAreaCodeForeignKey(DataRow rCurrent, ref bool canUpdate, bool isCreditor)
        {
            string areaCode = rCurrent["AreaCode"].ToString().Trim();
            if (areaCode.Length != 0 && !AreaTable.Rows.Contains(areaCode))
            {
                if (myAutoCreateArea)
                {
                    if (areaCode.Length <= GetColumnLength("AREACODE"))
                    {
                        AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", areaCode);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    string message = "";
                    if (isCreditor) message = Localizer.GetString(ImportExportStringId.ConfirmMessage_AreaCodeForCreditorAndCompanyNameNotExist, areaCode, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
                    else message = Localizer.GetString(ImportExportStringId.ConfirmMessage_AreaCodeForDebtorCodeAndCompanyNameNotExist, areaCode, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());

                    using (FormYesNoAlways f = new FormYesNoAlways(message, Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateArea = f.IsAlways;
                            if (areaCode.Trim().Length <= GetColumnLength("AREACODE"))
                            {
                                AutoCreateWithoutIsActive(AREATABLENAME, "AreaCode", areaCode);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateAreaCode) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for CreditorType, limited by GetColumnLength("CREDITORTYPE").
        /// </summary>
        private void CheckCreditorTypeForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string creditorType = rCurrent[CREDITORTYPETABLENAME].ToString().Trim();
            if (creditorType.Length != 0 && !CreditorTypeTable.Rows.Contains(creditorType))
            {
                if (myAutoCreateCreditorType)
                {
                    if (creditorType.Length <= GetColumnLength("CREDITORTYPE"))
                    {
                        AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, creditorType);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_CreditorTypeForCompanyNameNotExist, creditorType, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateCreditorType)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateCreditorType = f.IsAlways;
                            if (creditorType.Length <= GetColumnLength("CREDITORTYPE"))
                            {
                                AutoCreate(CREDITORTYPETABLENAME, CREDITORTYPETABLENAME, creditorType);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCreditorType) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorTypeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for DebtorType, limited by GetColumnLength("DEBTORTYPE").
        /// </summary>
        private void CheckDebtorTypeForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string debtorType = rCurrent[DEBTORTYPETABLENAME].ToString().Trim();
            if (debtorType.Length != 0 && !DebtorTypeTable.Rows.Contains(debtorType))
            {
                if (myAutoCreateDebtorType)
                {
                    if (debtorType.Length <= GetColumnLength("DEBTORTYPE"))
                    {
                        AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, debtorType);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorTypeForDebtorCodeAndCompanyNameNotExist, debtorType, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateDebtorType)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateDebtorType = f.IsAlways;
                            if (debtorType.Length <= GetColumnLength("DEBTORTYPE"))
                            {
                                AutoCreate(DEBTORTYPETABLENAME, DEBTORTYPETABLENAME, debtorType);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDebtorType) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorTypeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates a non-blank display term. Text longer than the DISPLAYTERM column fails the
        /// row. Otherwise it parses the text into a CreditTerm; a term missing from the cache is
        /// inserted through AutoCreateTermInDB, automatically or after a Yes, with the CreditTerm's
        /// string form as Terms and the raw text as DisplayTerm. The cell is then replaced by what
        /// GetDisplayTermStringInTable returns for the text.
        /// </summary>
        private void CheckDisplayTermForeignKey(DataRow rCurrent, ref bool canUpdate, bool isCreditor)
        {
            string displayTerm = rCurrent[DISPLAYTERMTABLENAME].ToString().Trim();
            if (displayTerm.Length != 0)
            {
                CYDETOR.TelroNex.Document.CreditTerm term = null;
                if (displayTerm.Length <= GetColumnLength("DISPLAYTERM"))
                {
                    // The parsed CreditTerm supplies the Terms value stored beside the display
                    // text.
                    term = new CYDETOR.TelroNex.Document.CreditTerm(displayTerm);
                    if (!DisplayTermTable.Rows.Contains(displayTerm))
                    {
                        if (myAutoCreateDisplayTerm)
                        {
                            AutoCreateTermInDB(term.ToString(), displayTerm);
                        }
                        else
                        {
                            string message = "";
                            if (isCreditor) message = Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForCreditorAndCompanyNameNotExist, displayTerm, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
                            else message = Localizer.GetString(ImportExportStringId.ConfirmMessage_DisplayTermForDebtorCodeAndCompanyNameNotExist, displayTerm, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());
                            
                            using (FormYesNoAlways f = new FormYesNoAlways(message, Localizer.GetString(ImportExportStringId.Code_CreateDisplayTerm)))
                            {
                                if (f.ShowDialog() == DialogResult.Yes)
                                {
                                    // A Yes with 'always' ticked makes later unknown terms insert
                                    // without asking.
                                    myAutoCreateDisplayTerm = f.IsAlways;
                                    CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting);
                                    AutoCreateTermInDB(term.ToString(), displayTerm);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateDisplayTerm) + System.Environment.NewLine;
                                    rCurrent.EndEdit();
                                    term = null;
                                }
                            }
                        }
                    }
                    // Runs whenever the text fits the column, after a creation or a refusal alike,
                    // so the cell ends up with the table's form of the term where one exists.
                    rCurrent[DISPLAYTERMTABLENAME] = GetDisplayTermStringInTable(DisplayTermTable, displayTerm);
                    rCurrent.EndEdit();
                }
                else
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DisplayTermLenthLargerThan30) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// For a non-blank currency code missing from the cache, FormCurrency asks for bank buy and
        /// sell rates, which are written into the row's BankBuyRate and BankSellRate cells and then
        /// passed as strings to AutoCreateCurrencyInDB. With auto-create off a Yes/No question
        /// comes first and No fails the row. If FormCurrency is closed without OK, the cells keep
        /// what they held and that is sent.
        /// </summary>
        private void CheckCurrencyCodeForeignKey(DataRow rCurrent, ref bool canUpdate, bool isCreditor)
        {
            string currencyCode = rCurrent["CurrencyCode"].ToString().Trim();
            if (currencyCode.Length != 0 && !CurrencyTable.Rows.Contains(currencyCode))
            {
                if (myAutoCreateCurrencyCode)
                {
                    if (currencyCode.Length <= GetColumnLength("CURRENCYCODE"))
                    {
                        using (FormCurrency f = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate), myDBSetting))
                        {
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                rCurrent.BeginEdit();
                                rCurrent["BankBuyRate"] = f.BankBuyRate;
                                rCurrent["BankSellRate"] = f.BankSellRate;
                                rCurrent.EndEdit();
                            }
                        }

                        if (currencyCode.Length <= GetColumnLength("CURRENCYCODE"))
                        {
                            string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                            string bankSellRate = rCurrent["BankSellRate"].ToString();
                            AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
                        }
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    string message = "";
                    if (isCreditor) message = Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForCreditorAndCompanyNameNotExist, currencyCode, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
                    else message = Localizer.GetString(ImportExportStringId.ConfirmMessage_CurrencyCodeForDebtorCodeAndCompanyNameNotExist, currencyCode, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());

                    using (FormYesNoAlways f = new FormYesNoAlways(message, Localizer.GetString(ImportExportStringId.Code_CreateCurrencyCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            // The 'always' choice is stored before the rates are asked for, so it
                            // takes effect even if the rate dialog is then closed.
                            myAutoCreateCurrencyCode = f.IsAlways;
                            using (FormCurrency fc = new FormCurrency(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterBankBuyAndBankSellRate),myDBSetting))
                            {
                                if (DialogResult.OK == fc.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["BankBuyRate"] = fc.BankBuyRate;
                                    rCurrent["BankSellRate"] = fc.BankSellRate;
                                    rCurrent.EndEdit();
                                }
                            }
                            if (currencyCode.Length <= GetColumnLength("CURRENCYCODE"))
                            {
                                string bankBuyRate = rCurrent["BankBuyRate"].ToString();
                                string bankSellRate = rCurrent["BankSellRate"].ToString();
                                AutoCreateCurrencyInDB(currencyCode, bankBuyRate, bankSellRate);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateCurrencyCode) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyCodeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for the price category, created through
        /// AutoCreateWithoutIsActive and limited by GetColumnLength("PRICECATEGORY").
        /// </summary>
        private void CheckPriceCategoryForeignKey(DataRow rCurrent, ref bool canUpdate, bool isCreditor)
        {
            string priceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
            if (priceCategory.Length != 0 && !PriceCategoryTable.Rows.Contains(priceCategory))
            {
                if (myAutoCreatePriceCategory)
                {
                    if (priceCategory.Length <= GetColumnLength("PRICECATEGORY"))
                    {
                        AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategory);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    string message = "";
                    if (isCreditor) message = Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForCreditorAndCompanyNameNotExist, priceCategory, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
                    else message = Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForDebtorCodeAndCompanyNameNotExist, priceCategory, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());

                    using (FormYesNoAlways f = new FormYesNoAlways(message, Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreatePriceCategory = f.IsAlways;
                            if (priceCategory.Length <= GetColumnLength("PRICECATEGORY"))
                            {
                                AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategory);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as the currency check, but FormTaxType gathers TaxAccNo and TaxRate into the
        /// row, and those cells go to AutoCreateTaxTypeInDB as strings.
        /// </summary>
        private void CheckTaxTypeForeignKey(DataRow rCurrent, ref bool canUpdate, bool isCreditor)
        {
            string taxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
            if (taxType.Length != 0 && !TaxTypeTable.Rows.Contains(taxType))
            {
                if (myAutoCreateTaxType)
                {
                    if (taxType.Length <= GetColumnLength("TAXTYPE"))
                    {
                        using (FormTaxType f = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting))
                        {
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                rCurrent.BeginEdit();
                                rCurrent["TaxAccNo"] = f.TaxAccNo;
                                rCurrent["TaxRate"] = f.TaxRate;
                                rCurrent.EndEdit();
                            }
                        }

                        if (taxType.Length <= GetColumnLength("TAXTYPE"))
                        {
                            string taxRate = rCurrent["TaxRate"].ToString();
                            string taxAccNo = rCurrent["TaxAccNo"].ToString();
                            AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
                        }
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    string message = "";
                    if (isCreditor) message = Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForCreditorAndCompanyNameNotExist, taxType, rCurrent["CreditorCode"].ToString(), rCurrent["CompanyName"].ToString());
                    else message = Localizer.GetString(ImportExportStringId.ConfirmMessage_TaxTypeForDebtorCodeAndCompanyNameNotExist, taxType, rCurrent["DebtorCode"].ToString(), rCurrent["CompanyName"].ToString());
                   
                    using (FormYesNoAlways f = new FormYesNoAlways(message, Localizer.GetString(ImportExportStringId.Code_CreateTaxType)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateTaxType = f.IsAlways;
                            using (FormTaxType fc = new FormTaxType(Localizer.GetString(ImportExportStringId.ErrorMessage_EnterTaxAccNoAndTaxPercentage), myDBSetting))
                            {
                                if (DialogResult.OK == fc.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["TaxRate"] = fc.TaxRate;
                                    rCurrent["TaxAccNo"] = fc.TaxAccNo;
                                    rCurrent.EndEdit();
                                }
                            }

                            if (taxType.Length <= GetColumnLength("TAXTYPE"))
                            {
                                string taxRate = rCurrent["TaxRate"].ToString();
                                string taxAccNo = rCurrent["TaxAccNo"].ToString();
                                AutoCreateTaxTypeInDB(taxType, taxRate, taxAccNo);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateTaxType) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A blank location is filled with the user's MainLocation. If LocationMaintenance finds no
        /// such location the value is still written but the row fails, so the output shows which
        /// default was tried. A non-blank unknown location follows the create-or-ask flow used by
        /// the other foreign-key checks.
        /// </summary>
        private void CheckLocationForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string location = rCurrent[LOCATIONTABLENAME].ToString().Trim();
            if (location.Length == 0)
            {
                rCurrent.BeginEdit();
                // GetLocation returning null is taken as the default location being absent from
                // the database.
                if (LocationMaintenance.CreateLocationMaint(myDBSetting).GetLocation(UserAuthentication.GetOrCreate(myDBSetting).MainLocation) == null)
                {
                    canUpdate = false;
                    rCurrent[LOCATIONTABLENAME] = UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DefaultLocationNotExist) + System.Environment.NewLine;
                }
                else
                {
                    rCurrent[LOCATIONTABLENAME] = UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                }
                rCurrent.EndEdit();
            }
            else if (location.Length != 0 && !LocationTable.Rows.Contains(location))
            {
                // Reached only for a non-blank location that the cache does not contain.
                if (myAutoCreateLocation)
                {
                    if (location.Length <= GetColumnLength("LOCATION"))
                    {
                        AutoCreate(LOCATIONTABLENAME, LOCATIONTABLENAME, location);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateLocation) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_LocationForItemCodeAndUOMNotExist, location, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),Localizer.GetString(ImportExportStringId.Code_CreateLocation)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateLocation = f.IsAlways;
                            if (location.Length <= GetColumnLength("LOCATION"))
                            {
                                AutoCreate(LOCATIONTABLENAME, LOCATIONTABLENAME, location);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateLocation) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_LocationNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for ItemGroup, with the item code and UOM named in the question.
        /// </summary>
        private void CheckItemGroupForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string itemGroup = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
            if (itemGroup.Length != 0 && !ItemGroupTable.Rows.Contains(itemGroup))
            {
                if (myAutoCreateItemGroup)
                {
                    if (itemGroup.Length <= GetColumnLength("ITEMGROUP"))
                    {
                        AutoCreate(ITEMGROUPTABLENAME, ITEMGROUPTABLENAME, itemGroup);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemGroupForItemCodeAndUOMNotExist, itemGroup, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemGroup)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateItemGroup = f.IsAlways;
                            if (itemGroup.Length <= GetColumnLength("ITEMGROUP"))
                            {
                                AutoCreate(ITEMGROUPTABLENAME, ITEMGROUPTABLENAME, itemGroup);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemGroupNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same create-or-ask flow for ItemType, limited by GetColumnLength("ITEMTYPE").
        /// </summary>
        private void CheckItemTypeForeignKey(DataRow rCurrent, ref bool canUpdate)
        {
            string itemType = rCurrent[ITEMTYPETABLENAME].ToString().Trim();
            if (itemType.Length != 0 && !ItemTypeTable.Rows.Contains(itemType))
            {
                if (myAutoCreateItemType)
                {
                    if (itemType.Length <= GetColumnLength("ITEMTYPE"))
                    {
                        AutoCreate(ITEMTYPETABLENAME, ITEMTYPETABLENAME, itemType);
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemTypeForItemCodeAndUOMNotExist, itemType, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemType)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateItemType = f.IsAlways;
                            if (itemType.Length <= GetColumnLength("ITEMTYPE"))
                            {
                                AutoCreate(ITEMTYPETABLENAME, ITEMTYPETABLENAME, itemType);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemTypeNotExist) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Three independent tests, each appending its own message: a single quote anywhere in the
        /// code, an empty code, and a code absent from the creditor cache but present in GLMast,
        /// which means another account already holds it. A code found in neither cache passes as a
        /// new creditor.
        /// </summary>
        private void CheckCreditorCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["CreditorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeCannotContainQuote) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["CreditorCode"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeCannotEmpty) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["CreditorCode"].ToString().Trim().Length != 0 && !CreditorCodeTable.Rows.Contains(rCurrent["CreditorCode"]) && GLMastTable.Rows.Contains(rCurrent["CreditorCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeExistInOtherAcc) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Requires a non-blank code to exist in the creditor cache, then copies the cached key
        /// back into the row. DataTable lookups ignore case unless CaseSensitive is set, so a cell
        /// "abc01" that matched "ABC01" is rewritten to "ABC01".
        /// </summary>
        private void CheckCreditorCodeExist(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["CreditorCode"].ToString().Trim().Length > 0)
            {
                DataRow rCreditorCodeRow = CreditorCodeTable.Rows.Find(rCurrent["CreditorCode"]);
                if (rCreditorCodeRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["CreditorCode"] = rCreditorCodeRow["CreditorCode"];
                }
            }
        }

        /// <summary>
        /// Debtor twin of CheckCreditorCode: quote, empty, and held-by-another-account tests
        /// against the debtor cache and GLMast.
        /// </summary>
        private void CheckDebtorCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["DebtorCode"].ToString().Trim().IndexOf("'") >= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotContainQuote) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["DebtorCode"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeCannotEmpty) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["DebtorCode"].ToString().Trim().Length != 0 && !DebtorCodeTable.Rows.Contains(rCurrent["DebtorCode"]) && GLMastTable.Rows.Contains(rCurrent["DebtorCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeExistInOtherAcc) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Debtor twin of CheckCreditorCodeExist, rewriting the cell to the cached DebtorCode on a
        /// match.
        /// </summary>
        private void CheckDebtorCodeExist(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["DebtorCode"].ToString().Trim().Length > 0)
            {
                DataRow rDebtorCodeRow = DebtorCodeTable.Rows.Find(rCurrent["DebtorCode"]);
                if (rDebtorCodeRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["DebtorCode"] = rDebtorCodeRow["DebtorCode"];
                }
            }
        }

        /// <summary>
        /// Only a zero-length name fails; unlike the code checks this one does not trim first.
        /// </summary>
        private void CheckCompanyName(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["CompanyName"].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CompanyNameCannotEmpty) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A blank AccountGroup passes; a filled one must be a posting account group in the cache.
        /// </summary>
        private void CheckAccountGroup(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["AccountGroup"].ToString().Trim().Length != 0 && !PostingAccountGroupTable.Rows.Contains(rCurrent["AccountGroup"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountGroupNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A non-blank AccNo passes when it is a known debtor or creditor code; a blank one passes
        /// too.
        /// </summary>
        private void CheckAccNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["AccNo"].ToString().Trim().Length != 0 && !DebtorCodeTable.Rows.Contains(rCurrent["AccNo"]) && !CreditorCodeTable.Rows.Contains(rCurrent["AccNo"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Plain existence check for AreaCode without any creation, unlike CheckAreaCodeForeignKey.
        /// </summary>
        private void CheckAreaCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["AreaCode"].ToString().Trim().Length != 0 && !AreaTable.Rows.Contains(rCurrent["AreaCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AreaCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Plain existence check for the sales agent with no creation.
        /// </summary>
        private void CheckSalesAgent(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent[SALESAGENTTABLENAME].ToString().Trim().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent[SALESAGENTTABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + "Sales Agent does not exist." + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Plain existence check for the purchase agent with no creation.
        /// </summary>
        private void CheckPurchaseAgent(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent[PURCHASEAGENTTABLENAME].ToString().Trim().Length != 0 && !PurchaseAgentTable.Rows.Contains(rCurrent[PURCHASEAGENTTABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + "Purchase Agent does not exist." + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// AccNo is mandatory here and must exist in GLMast through AccountTable. An empty value
        /// gets only the empty message, because the second test needs a non-blank value.
        /// </summary>
        private void CheckBudgetAccoNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["AccNo"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoCannotBeEmpty) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["AccNo"].ToString().Trim().Length != 0 && !AccountTable.Rows.Contains(rCurrent["AccNo"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A blank ProjNo passes. A found project replaces the cell with the cached ProjNo, in the
        /// same way CheckCreditorCodeExist normalises a code.
        /// </summary>
        private void CheckProjNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["ProjNo"].ToString().Trim().Length > 0)
            {
                DataRow rProjectRow = ProjectTable.Rows.Find(rCurrent["ProjNo"]);
                if (rProjectRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ProjectNoNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["ProjNo"] = rProjectRow["ProjNo"];
                }
            }
        }

        /// <summary>
        /// Same lookup-and-normalise step for DeptNo against DepartmentTable.
        /// </summary>
        private void CheckDeptNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["DeptNo"].ToString().Trim().Length > 0)
            {
                DataRow rDepartmentRow = DepartmentTable.Rows.Find(rCurrent["DeptNo"]);
                if (rDepartmentRow == null)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DepartmentNoNotExist) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent["DeptNo"] = rDepartmentRow["DeptNo"];
                }
            }
        }

        /// <summary>
        /// A blank ItemCode passes here; CheckItemCodeLength is the check that rejects a blank one,
        /// so both are named together when the code is mandatory.
        /// </summary>
        private void CheckItemCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["ItemCode"].ToString().Trim().Length != 0 && !ItemTable.Rows.Contains(rCurrent["ItemCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        private void CheckItemCodeLength(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["ItemCode"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMustAtLeast1Char) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// The UOM must exist for this particular item, so the lookup uses the (ItemCode, UOM) pair
        /// in key order.
        /// </summary>
        private void CheckUOM(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["UOM"].ToString().Trim().Length != 0 && !ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UOMNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Rejects a blank UOM; CheckUOM handles the existence test.
        /// </summary>
        private void CheckUOMLength(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["UOM"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UOMMustAtLeast1Char) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        private void CheckLocation(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent[LOCATIONTABLENAME].ToString().Trim().Length != 0 && !LocationTable.Rows.Contains(rCurrent[LOCATIONTABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_LocationNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Only tests that MemberNo is not blank; it is not looked up in MemberNoTable here.
        /// </summary>
        private void CheckMemberNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["MemberNo"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_MemberNoCannotEmpty) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A trimmed, non-blank MemberType must exist in the cache.
        /// </summary>
        private void CheckMemberType(DataRow rCurrent, ref bool canUpdate)
        {
            string memberType = rCurrent[MEMBERTYPETABLENAME].ToString().Trim();
            if (memberType.Length > 0 && !MemberTypeTable.Rows.Contains(memberType))
            {
                canUpdate = false;
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_MemberTypeNotExist) + System.Environment.NewLine;
            }
        }

        /// <summary>
        /// Race is not trimmed before the lookup, so surrounding spaces become part of the searched
        /// value.
        /// </summary>
        private void CheckRace(DataRow rCurrent, ref bool canUpdate)
        {
            string race = rCurrent[RACETABLENAME].ToString();
            if (race.Length > 0 && !RaceTable.Rows.Contains(race))
            {
                canUpdate = false;
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RaceNotExist) + System.Environment.NewLine;
            }
        }

        /// <summary>
        /// Creates a debtor named by DebtorCode when it is missing from the cache, automatically or
        /// after a Yes, through AddDebtor(string). No column-length test is applied before
        /// creation.
        /// </summary>
        private void AddDebtor(DataRow rCurrent, ref bool canUpdate)
        {
            string debtorCode = rCurrent["DebtorCode"].ToString();
            if (debtorCode.Length > 0 && !DebtorCodeTable.Rows.Contains(debtorCode))
            {
                if (myAutoCreateDebtorCode)
                {
                    AddDebtor(debtorCode);
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_DebtorCodeForCompanyNameNotExist, debtorCode.ToString(),rCurrent["CompanyName"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateDebtorCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateDebtorCode = f.IsAlways;
                            AddDebtor(debtorCode);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorNotExist) + System.Environment.NewLine;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for AreaCode, handing creation to AutoCreate(string), which does nothing in
        /// this class.
        /// </summary>
        private void AddArea(DataRow rCurrent, ref bool canUpdate)
        {
            string areaCode = rCurrent["AreaCode"].ToString();
            if (areaCode.Length > 0 && !AreaTable.Rows.Contains(areaCode))
            {
                if (myAutoCreateArea)
                {
                    AutoCreate(areaCode);
                }
                else
                {
                    using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.Code_CreateAreaCode, areaCode), Localizer.GetString(ImportExportStringId.Code_CreateAreaCode)))
                    {
                        if (f.ShowDialog() == DialogResult.Yes)
                        {
                            myAutoCreateArea = f.IsAlways;
                            AutoCreate(areaCode);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AreaNotExist) + System.Environment.NewLine;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A non-blank DocType must be one of the seventeen two-letter codes listed, compared after
        /// trimming and with case respected. A blank value fails only the second test and an
        /// unknown one only the first, so a row gets at most one of the two messages.
        /// </summary>
        private void CheckDocType(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["DocType"].ToString().Trim().Length != 0 && rCurrent["DocType"].ToString().Trim() != "QT" && rCurrent["DocType"].ToString().Trim() != "SO" && rCurrent["DocType"].ToString().Trim() != "DO" && rCurrent["DocType"].ToString().Trim() != "IV" && rCurrent["DocType"].ToString().Trim() != "CS" && rCurrent["DocType"].ToString().Trim() != "CN" && rCurrent["DocType"].ToString().Trim() != "DN" && rCurrent["DocType"].ToString().Trim() != "DR" && rCurrent["DocType"].ToString().Trim() != "XS" && rCurrent["DocType"].ToString().Trim() != "RQ" && rCurrent["DocType"].ToString().Trim() != "PO" && rCurrent["DocType"].ToString().Trim() != "GR" && rCurrent["DocType"].ToString().Trim() != "PI" && rCurrent["DocType"].ToString().Trim() != "CP" && rCurrent["DocType"].ToString().Trim() != "PR" && rCurrent["DocType"].ToString().Trim() != "GT" && rCurrent["DocType"].ToString().Trim() != "XP")
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocumentTypeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["DocType"].ToString().Trim().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocTypeMustAtLeastHave1Char) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Fails rows dated after myActualDataStartDate, which GetActualDataStartDate sets in
        /// InitializeData. A date equal to it passes and a null date is skipped.
        /// </summary>
        private void CheckDocDate(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["DocDate"] != DBNull.Value && Convert.ToDateTime(rCurrent["DocDate"]) > myActualDataStartDate)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_DocDateLargerThanActualStartDate) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A filled BranchCode must exist for the row's AccNo, looked up as the (AccNo, BranchCode)
        /// pair.
        /// </summary>
        private void CheckBranchCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["BranchCode"].ToString().Trim().Length != 0 && !BranchCodeTable.Rows.Contains(new object[] { rCurrent["AccNo"], rCurrent["BranchCode"] }))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BranchCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Fills an empty Rate from the ItemUOM cache when the (ItemCode, UOM) pair exists, then
        /// rejects a rate at or below zero. Example: an empty Rate for item "A1" in "CTN" with a
        /// cached rate of 12 becomes 12; a Rate of 0 or -1 fails.
        /// </summary>
        private void CheckRate(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["Rate"].ToString().Trim().Length == 0 && ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                DataRow r = ItemUOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] });
                // A pair with an empty ItemCode or UOM gets a rate of 1 instead of the cached one.
                if (rCurrent["ItemCode"].ToString().Length != 0 && rCurrent["UOM"].ToString().Length != 0)
                {
                    rCurrent["Rate"] = r["Rate"];
                }
                else
                {
                    rCurrent["Rate"] = 1;
                }
            }

            if (Convert.ToDecimal(rCurrent["Rate"]) <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RateMustLargerThanZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// BatchNo must exist for this item, looked up as the (ItemCode, BatchNo) pair.
        /// </summary>
        private void CheckBatchNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["BatchNo"].ToString().Trim().Length != 0 && !ItemBatchTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["BatchNo"] }))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BatchNoNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Agent may be either a sales agent or a purchase agent; it fails only when neither cache
        /// contains it.
        /// </summary>
        private void CheckAgent(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["Agent"].ToString().Trim().Length != 0 && !SalesAgentTable.Rows.Contains(rCurrent["Agent"]) && !PurchaseAgentTable.Rows.Contains(rCurrent["Agent"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AgentNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Plain existence check for TaxType, without the creation offered by
        /// CheckTaxTypeForeignKey.
        /// </summary>
        private void CheckTaxType(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length != 0 && !TaxTypeTable.Rows.Contains(rCurrent[TAXTYPETABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Fails only when CurrencyRate is empty or whitespace.
        /// </summary>
        private void CheckCurrencyRate(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["CurrencyRate"].ToString().Trim().Length <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CurrencyRateMustLargerThan0) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Derives SmallestQty as Qty times Rate when both are present; for example Qty 3 at Rate
        /// 12 gives 36. It never fails the row, and listing Rate before Qty lets a rate filled by
        /// CheckRate take part.
        /// </summary>
        private void CheckQty(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["Qty"].ToString().Trim().Length != 0 && rCurrent["Rate"].ToString().Length != 0)
            {
                decimal qty = Convert.ToDecimal(rCurrent["Qty"]);
                decimal rate = Convert.ToDecimal(rCurrent["Rate"]);
                rCurrent["SmallestQty"] = qty * rate;
            }
        }

        /// <summary>
        /// Runs during the first pass only. When the cell's value is not found by key, a non-blank
        /// value follows the create-or-ask flow. When a cached row is found, that flow repeats only
        /// if the value differs from the cached spelling, ignoring case, and is also not contained
        /// in the cache.
        /// </summary>
        private void CheckPriceCategory(DataRow rCurrent, ref bool canUpdate)
        {
            if (!myIsFirstRun) return;
            DataRow rPCRow = PriceCategoryTable.Rows.Find(rCurrent[PRICECATEGORYTABLENAME]);
            if (rPCRow == null)
            {
                string priceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                if (priceCategory.Length != 0 && !PriceCategoryTable.Rows.Contains(priceCategory))
                {
                    if (myAutoCreatePriceCategory)
                    {
                        if (priceCategory.Length <= GetColumnLength("PRICECATEGORY"))
                        {
                            AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategory);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForItemCodeAndUOMNotExist, priceCategory, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                        {
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                myAutoCreatePriceCategory = f.IsAlways;
                                // The length test rereads and trims the cell, which holds the same
                                // text as priceCategory here.
                                if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= GetColumnLength("PRICECATEGORY"))
                                {
                                    AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }
            else
            {
                string priceCategory = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                if (String.Compare(priceCategory, rPCRow[PRICECATEGORYTABLENAME].ToString(), true) != 0 && priceCategory.Length != 0 && !PriceCategoryTable.Rows.Contains(priceCategory))
                {
                    if (myAutoCreatePriceCategory)
                    {
                        if (priceCategory.Length <= GetColumnLength("PRICECATEGORY"))
                        {
                            AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategory);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForItemCodeAndUOMNotExist, priceCategory, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                        {
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                myAutoCreatePriceCategory = f.IsAlways;
                                if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= GetColumnLength("PRICECATEGORY"))
                                {
                                    AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + System.Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + System.Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Eight independent tests, one per quantity and price column from 1 to 4, each appending
        /// its own message when the value is negative; zero passes.
        /// </summary>
        private void CheckQtyPrice(DataRow rCurrent, ref bool canUpdate)
        {
            if (Convert.ToDecimal(rCurrent["Qty1"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty1MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Price1"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price1MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Qty2"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty2MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Price2"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price2MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Qty3"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty3MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Price3"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price3MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Qty4"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty4MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (Convert.ToDecimal(rCurrent["Price4"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price4MustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A negative FixedPrice fails; zero passes.
        /// </summary>
        private void CheckFixedPrice(DataRow rCurrent, ref bool canUpdate)
        {
            if (Convert.ToDecimal(rCurrent["FixedPrice"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_FixedPriceMustGreaterOrEqualToZero) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A row must name exactly one of AccNo and PriceCategory: both blank fails and both filled
        /// fails, while either one alone passes.
        /// </summary>
        private void CheckAccNoPriceCategory(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["AccNo"].ToString().Trim().Length <= 0 && rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotHavePriceCategoryAndAccNoTogether) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent["AccNo"].ToString().Trim().Length > 0 && rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length > 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotHavePriceCategoryAndAccNoTogether) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        private void CheckRuleNo(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["RuleNo"].ToString().Trim().Length != 0)
            {
                // Looks the rule up with DataTable.Select; doubling single quotes keeps a quote in
                // the value inside the filter's string literal.
                if ( PriceBookRuleNoTable.Select("RuleNo = '" + rCurrent["RuleNo"].ToString().Trim().Replace("'", "''") + "'").Length == 0)
                { 
                    // An unknown number is accepted when the caller chose to create rules from
                    // provided numbers, with a message saying so.
                    if (myUseProvidedRuleNo)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = Localizer.GetString(ImportExportStringId.ShowMessage_UseRuleNoProvidedToCreateNewRule, rCurrent["RuleNo"].ToString().Trim()) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_RuleNoProvidedCantBeFound, rCurrent["RuleNo"].ToString().Trim()) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Each end of the debtor range must be a known debtor when filled; the two ends are not
        /// compared with each other.
        /// </summary>
        private void CheckFromDebtorCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["FromDebtorCode"].ToString().Trim().Length != 0 && !DebtorCodeTable.Rows.Contains(rCurrent["FromDebtorCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_FromDebtorCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        private void CheckToDebtorCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["ToDebtorCode"].ToString().Trim().Length != 0 && !DebtorCodeTable.Rows.Contains(rCurrent["ToDebtorCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToDebtorCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Each end of the item range must be a known item when filled, checked independently like
        /// the debtor range.
        /// </summary>
        private void CheckFromItemCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["FromItemCode"].ToString().Trim().Length != 0 && !ItemTable.Rows.Contains(rCurrent["FromItemCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_FromItemCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        private void CheckToItemCode(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["ToItemCode"].ToString().Trim().Length != 0 && !ItemTable.Rows.Contains(rCurrent["ToItemCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ToItemCodeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Accepts priorities from 0 to 32767 inclusive; anything outside fails.
        /// </summary>
        private void CheckPriority(DataRow rCurrent, ref bool canUpdate)
        {
            if (Convert.ToInt32(rCurrent["Priority"]) < 0 || Convert.ToInt32(rCurrent["Priority"]) > 32767)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_IncorrectPriorityRange) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// PurchaseTaxType is not trimmed; a filled value must be a known tax type.
        /// </summary>
        private void CheckPurchaseTaxType(DataRow rCurrent, ref bool canUpdate)
        {
            if (rCurrent["PurchaseTaxType"].ToString().Length != 0 && !TaxTypeTable.Rows.Contains(rCurrent["PurchaseTaxType"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseTaxTypeNotExist) + System.Environment.NewLine;
                rCurrent.EndEdit();
            }
        }
        #endregion

        #region Item Certain Validation

        /// <summary>
        /// For each column in columnNames that holds a UOM reference, fills, corrects or verifies
        /// that UOM. A new item without a recorded rate-one UOM adopts its own UOM as RateOneUOM,
        /// and empty UOM fields are filled from RateOneUOM. Otherwise a UOM that differs from the
        /// row's own, ignoring case, is set to the row's UOM when multi-UOM is off, or must match a
        /// UOM in rCurrentItems or the ItemUOM cache when it is on.
        /// </summary>
        protected void ValidateFKItemUOM(string[] columnNames, DataRow rCurrent, DataRow[] rCurrentItems, ref bool canUpdate, bool isNewItem)
        {
            foreach (string checkValidate in columnNames)
            {
                // IsNew on the row overrides the isNewItem argument locally; the caller's value is
                // not changed.
                if (Convert.ToBoolean(rCurrent["IsNew"]))
                {
                    isNewItem = true;
                }

                if (isNewItem && !myHasRateOne)
                {
                    RateOneUOM = rCurrent["UOM"].ToString();
                }

                // Marks a column just filled from RateOneUOM so the comparison below leaves it
                // alone.
                bool hasUsed = false;
                if (isNewItem && rCurrent[checkValidate].ToString().Length == 0 && myRateOneUOM.Length != 0)
                {
                    hasUsed = true;
                    rCurrent.BeginEdit();
                    rCurrent[checkValidate] = myRateOneUOM;
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AutoAddRate, checkValidate) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                }

                // For an existing item with no visible UOM column, this return ends the whole
                // method, so later names in columnNames are not processed.
                if (!isNewItem && !CheckFieldVisible("UOM"))
                {
                    return;
                }

                if (!hasUsed &&
                    String.Compare(rCurrent[checkValidate].ToString(), rCurrent["UOM"].ToString(), true) != 0
                    && rCurrent[checkValidate].ToString().Length != 0)
                {
                    // With a single UOM per item, any other UOM named is replaced by the row's own
                    // UOM and noted rather than rejected.
                    if (!myIsMultiUOMEnabled)
                    {
                        rCurrent.BeginEdit();
                        rCurrent[checkValidate] = rCurrent["UOM"];
                        rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChange, checkValidate) + System.Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        // rCurrentItems holds the UOM rows being imported for the same item, so a
                        // UOM defined further along the spreadsheet counts as valid.
                        bool found = false;
                        foreach (DataRow rItem in rCurrentItems)
                        {
                            if (String.Compare(rCurrent[checkValidate].ToString().Trim(), rItem["UOM"].ToString().Trim(), true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found && ItemUOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent[checkValidate] }) == null)
                        {
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_NotFound, checkValidate) + System.Environment.NewLine;
                            rCurrent.EndEdit();
                            canUpdate = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires the BaseUOM of a new item, or of any row that names one, to have a rate of 1.
        /// The first case-insensitive UOM match in rCurrentItems decides the in-file result; if it
        /// did not pass, the ItemUOM cache gets a final say. Returns the resulting canUpdate.
        /// Example: BaseUOM "PCS" imported with rate 12 and no rate-1 "PCS" stored fails the row.
        /// </summary>
        protected bool ValidateBaseUomIsRateOne(DataRow rCurrent, DataRow[] rCurrentItems, ref bool canUpdate)
        {
            // With multi-UOM off, each item keeps one UOM and this rule is not applied.
            if (!myIsMultiUOMEnabled)
            {
                return canUpdate;
            }

            if (Convert.ToBoolean(rCurrent["IsNew"]) || rCurrent["BaseUOM"].ToString().Length != 0)
            {
                bool found = false;
                foreach (DataRow rItem in rCurrentItems)
                {
                    if (String.Compare(rCurrent["BaseUOM"].ToString().Trim(), rItem["UOM"].ToString().Trim(), true) == 0)
                    {
                        if (Convert.ToDecimal(rItem["Rate"]) == 1)
                        {
                            found = true;
                        }
                        // The loop stops at the first UOM match whether or not its rate is 1, so a
                        // later duplicate row with rate 1 is not consulted.
                        break;
                    }
                }

                if (!found)
                {
                    // The cached rate is used when the base UOM is already stored for the item
                    // with a rate of 1.
                    DataRow rItemUom = ItemUOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent["BaseUOM"] });
                    if (rItemUom != null && Convert.ToDecimal(rItemUom["Rate"]) == 1)
                    {
                        return canUpdate;
                    }

                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_BaseUOMIsNotRateOne, rCurrent["BaseUOM"]) + System.Environment.NewLine;
                    rCurrent.EndEdit();
                    canUpdate = false;
                }
            }

            return canUpdate;
        }

        /// <summary>
        /// Writes a validated row into the caller's item and UOM tables, or marks it as an error. A
        /// new item gets a new Item row and a new UOM row. An existing item (rItemFind) is updated,
        /// and its UOM row is added when isNewUOM is set or updated (rUOMFind) otherwise. Status,
        /// Successed, IsNew and IsImported on the import row report the outcome.
        /// </summary>
        protected void UpdateStatus(DataRow rCurrent, bool canUpdate, bool isNewItem, bool isNewUOM, DataTable itemTable, DataTable uOMTable, DataRow rItemFind, DataRow rUOMFind, UDFTable itemUDFTable, UDFTable itemUOMUDFTable)
        {
            // The registry supplies the DocKey numbers for new item rows in AssignItem.
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);

            if (canUpdate)
            {
                if (isNewItem)
                {
                    #region New Item
                    // Both new rows are filled before Rows.Add, so the tables receive complete
                    // rows.
                    DataRow rNewItem = itemTable.NewRow();

                    AssignItem(rNewItem, rCurrent, true, dbReg, itemUDFTable);
                    itemTable.Rows.Add(rNewItem);

                    DataRow rNewUOM = uOMTable.NewRow();
                    AssignUOM(rNewUOM, rCurrent, true, dbReg, itemUOMUDFTable);
                    uOMTable.Rows.Add(rNewUOM);

                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent["IsNew"] = true;
                    rCurrent["IsImported"] = true;
                    rCurrent.EndEdit();
                    #endregion
                }
                else
                {
                    #region Update Item
                    AssignItem(rItemFind, rCurrent, false, dbReg, itemUDFTable);

                    if (isNewUOM)
                    {
                        DataRow rNewUOM = uOMTable.NewRow();
                        AssignUOM(rNewUOM, rCurrent, true, dbReg, itemUOMUDFTable);
                        uOMTable.Rows.Add(rNewUOM);
                    }
                    else
                    {
                        AssignUOM(rUOMFind, rCurrent, false, dbReg, itemUOMUDFTable);
                    }
     
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["IsImported"] = true;
                    // The status reads Update only for rows flagged neither IsNew nor
                    // IsNewDuplicate; rows created earlier in this import still report New.
                    if (!Convert.ToBoolean(rCurrent["IsNew"]) && !Convert.ToBoolean(rCurrent["IsNewDuplicate"]))
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    }
                    else
                    {
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    }

                    // IsNew is set after the status is chosen, so a new UOM on an existing item
                    // reports Update yet is flagged new for later steps.
                    if (isNewUOM)
                    {
                        rCurrent["IsNew"] = true;
                    }
                    rCurrent.EndEdit();
                    #endregion
                }
            }
            else
            {
                // A rejected row touches no item or UOM table; only its status columns change.
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Copies import fields into an Item row in one of three modes. A new row gets every item
        /// field plus a fresh DocKey. An existing row for an import row flagged IsNew takes only
        /// non-null values. Any other existing row takes only the fields for which
        /// CheckFieldVisible is true. Common fields, UDF values and audit stamps follow in all
        /// modes inside one BeginEdit/EndEdit pair.
        /// </summary>
        private void AssignItem(DataRow rItem, DataRow rCurrent, bool isNew, DBRegistry dbReg, UDFTable itemUDFTable)
        {
            rItem.BeginEdit();
            if (isNew)
            {
                #region New
                rItem["ItemCode"] = rCurrent["ItemCode"];
                // DocKey comes from the registry's GlobalUniqueKey counter, incremented on each
                // call.
                rItem["DocKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                // A blank item group is stored as DBNull rather than as empty text.
                if (rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                {
                    rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                }
                else
                {
                    rItem[ITEMGROUPTABLENAME] = DBNull.Value;
                }

                rItem["StockControl"] = rCurrent["StockControl"];
                rItem["HasSerialNo"] = rCurrent["HasSerialNo"];
                rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                rItem["CostingMethod"] = rCurrent["CostingMethod"];

                rItem["BaseUOM"] = rCurrent["BaseUOM"];
                rItem["SalesUOM"]  = rCurrent["SalesUOM"];
                rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                rItem["ReportUOM"] = rCurrent["ReportUOM"];

                rItem["IsActive"] = rCurrent["IsActive"];
                rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                rItem["Discontinued"] = rCurrent["Discontinued"];
                rItem["DutyRate"] = rCurrent["DutyRate"];

                rItem["HasPromoter"] = rCurrent["HasPromoter"];
                rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
                #endregion
            }
            else if (Convert.ToBoolean(rCurrent["IsNew"]))
            {
                #region New One
                // A non-blank value is stored trimmed. Null, empty or whitespace values reach the
                // else branch and are stored as DBNull.
                if (rCurrent[ITEMGROUPTABLENAME] != DBNull.Value && rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                {
                    rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                }
                else
                {
                    rItem[ITEMGROUPTABLENAME] = DBNull.Value;
                }

                // In this mode a null cell leaves the item's existing value in place instead of
                // clearing it.
                if (rCurrent["StockControl"] != DBNull.Value)
                {
                    rItem["StockControl"] = rCurrent["StockControl"];
                }

                if (rCurrent["HasSerialNo"] != DBNull.Value)
                {
                    rItem["HasSerialNo"] = rCurrent["HasSerialNo"];
                }

                if (rCurrent["HasBatchNo"] != DBNull.Value)
                {
                    rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                }

                if (rCurrent["CostingMethod"] != DBNull.Value)
                {
                    rItem["CostingMethod"] = rCurrent["CostingMethod"];
                }

                if (rCurrent["BaseUOM"] != DBNull.Value)
                {
                    rItem["BaseUOM"] = rCurrent["BaseUOM"];
                }

                if (rCurrent["SalesUOM"] != DBNull.Value)
                {
                    rItem["SalesUOM"] = rCurrent["SalesUOM"];
                }

                if (rCurrent["PurchaseUOM"] != DBNull.Value)
                {
                    rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                }

                if (rCurrent["ReportUOM"] != DBNull.Value)
                {
                    rItem["ReportUOM"] = rCurrent["ReportUOM"];
                }

                if (rCurrent["IsActive"] != DBNull.Value)
                {
                    rItem["IsActive"] = rCurrent["IsActive"];
                }

                if (rCurrent["IsCalcBonusPoint"] != DBNull.Value)
                {
                    rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                }

                if (rCurrent["Discontinued"] != DBNull.Value)
                {
                    rItem["Discontinued"] = rCurrent["Discontinued"];
                }

                if (rCurrent["DutyRate"] != DBNull.Value)
                {
                    rItem["DutyRate"] = rCurrent["DutyRate"];
                }

                if (rCurrent["HasPromoter"] != DBNull.Value)
                {
                    rItem["HasPromoter"] = rCurrent["HasPromoter"];
                }

                if (rCurrent["BackOrderControl"] != DBNull.Value)
                {
                    rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
                }
                #endregion
            }
            else
            {
                #region Update
                // Update mode: each field is copied only when CheckFieldVisible returns true for
                // it; the others keep their stored values.
                if (CheckFieldVisible("ITEMGROUP"))
                {
                    if (rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                    {
                        rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                    }
                    else
                    {
                        rItem[ITEMGROUPTABLENAME] = DBNull.Value;
                    }
                }

                if (CheckFieldVisible("STOCKCONTROL"))
                {
                    rItem["StockControl"] = rCurrent["StockControl"];
                }

                if (CheckFieldVisible("HASSERIALNO"))
                {
                    rItem["HasSerialNo"] = rCurrent["HasSerialNo"];
                }

                if (CheckFieldVisible("HASBATCHNO"))
                {
                    rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                }

                if (CheckFieldVisible("COSTINGMETHOD"))
                {
                    // CostingMethod is written only when the integer values differ, so repeating
                    // the stored method leaves that column unmodified.
                    if (Convert.ToInt32(rItem["CostingMethod"]) != Convert.ToInt32(rCurrent["CostingMethod"]) )
                    {
                        rItem["CostingMethod"] = rCurrent["CostingMethod"];
                    }
                }

                if (CheckFieldVisible("BASEUOM"))
                {
                    rItem["BaseUOM"] = rCurrent["BaseUOM"];
                }

                if (CheckFieldVisible("SALESUOM"))
                {
                    rItem["SalesUOM"] = rCurrent["SalesUOM"];
                }

                if (CheckFieldVisible("PURCHASEUOM"))
                {
                    rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                }

                if (CheckFieldVisible("REPORTUOM"))
                {
                    rItem["ReportUOM"] = rCurrent["ReportUOM"];
                }

                if (CheckFieldVisible("ISACTIVE"))
                {
                    rItem["IsActive"] = rCurrent["IsActive"];
                }

                if (CheckFieldVisible("ISCALCBONUSPOINT"))
                {
                    rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                }

                if (CheckFieldVisible("DISCONTINUED"))
                {
                    rItem["Discontinued"] = rCurrent["Discontinued"];
                }

                if (CheckFieldVisible("DUTYRATE"))
                {
                    rItem["DutyRate"] = rCurrent["DutyRate"];
                }

                if (CheckFieldVisible("HASPROMOTER"))
                {
                    rItem["HasPromoter"] = rCurrent["HasPromoter"];
                }

                if (CheckFieldVisible("BACKORDERCONTROL"))
                {
                    rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
                }
                #endregion
            }

            // The fields below apply in all three modes and are gated by CheckFieldVisible alone.
            if (CheckFieldVisible("DESCRIPTION"))
            {
                rItem["Description"] = rCurrent["Description"];
            }

            if (CheckFieldVisible("DESC2"))
            {
                rItem["Desc2"] = rCurrent["Desc2"];
            }

            if (CheckFieldVisible("FURTHERDESCRIPTION"))
            {
                rItem["FurtherDescription"] = rCurrent["FurtherDescription"];
            }

            if (CheckFieldVisible("NOTE"))
            {
                rItem["Note"] = rCurrent["Note"];
            }

            // A blank ItemType clears the item's type to DBNull.
            if (CheckFieldVisible("ITEMTYPE"))
            {
                string itemType = rCurrent[ITEMTYPETABLENAME].ToString().Trim();
                if (itemType.Length > 0)
                {
                    rItem[ITEMTYPETABLENAME] = itemType;
                }
                else
                {
                    rItem[ITEMTYPETABLENAME] = DBNull.Value;
                }
            }

            if (CheckFieldVisible("ASSEMBLYCOST"))
            {
                rItem["AssemblyCost"] = rCurrent["AssemblyCost"];
            }

            if (CheckFieldVisible("LEADTIME"))
            {
                rItem["LeadTime"] = rCurrent["LeadTime"];
            }

            if (CheckFieldVisible("TAXTYPE"))
            {
                // A blank TaxType leaves the item's tax type as it was, unlike ItemType above.
                if (rCurrent[TAXTYPETABLENAME].ToString().Trim().Length != 0)
                {
                    rItem[TAXTYPETABLENAME] = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                }
            }

            if (CheckFieldVisible("IMAGEFILENAME"))
            {
                rItem["ImageFileName"] = rCurrent["ImageFileName"];
            }

            if (CheckFieldVisible("AUTOUOMCONVERSION"))
            {
                rItem["AutoUOMConversion"] = rCurrent["AutoUOMConversion"];
            }

            if (CheckFieldVisible("PURCHASETAXTYPE"))
            {
                if (rCurrent["PurchaseTaxType"].ToString().Trim().Length != 0)
                {
                    rItem["PurchaseTaxType"] = rCurrent["PurchaseTaxType"].ToString().Trim();
                }
            }

            // Item UDFs are read from UDF_<name> columns in the import row and copied only when
            // not null.
            for (int i = 0; i < itemUDFTable.Count; i++)
            {
                Field udfField = itemUDFTable[i];
                if (rCurrent["UDF_" + udfField.Name] != DBNull.Value)
                {
                    rItem["UDF_" + udfField.Name] = rCurrent["UDF_" + udfField.Name];
                }
            }

            // One timestamp serves both modified and created fields, so a new item gets equal
            // values.
            DateTime now = System.DateTime.Now;
            rItem["LastModified"] = now;
            rItem["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            if (isNew)
            {
                rItem["CreatedTimeStamp"] = now;
                rItem["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            }
            // LastUpdate grows by one on each assignment.
            rItem["LastUpdate"] = Convert.ToInt32(rItem["LastUpdate"]) + 1;
            // Fallbacks so the item is not saved with a null HasPromoter (when the column exists)
            // or a null DutyRate.
            if (rItem.Table.Columns.Contains("HasPromoter") && rItem["HasPromoter"]==DBNull.Value) rItem["HasPromoter"] = Convert.BooleanToText(false);
            if (rItem["DutyRate"] == DBNull.Value) rItem["DutyRate"] = 0;
            rItem.EndEdit();
        }

        /// <summary>
        /// Copies import fields into an ItemUOM row, returning at once for a null row. A new row
        /// gets ItemCode, UOM, Rate, a zero BalQty and an empty BaseUOM. An existing row for an
        /// import row flagged IsNew takes only the Rate; any other existing row takes UOM and Rate.
        /// Visible UOM fields and UOM UDFs follow, and LastUpdate is incremented.
        /// </summary>
        private void AssignUOM(DataRow rUOM, DataRow rCurrent, bool isNew, DBRegistry dbReg, UDFTable itemUOMUDFTable)
        {
            if (rUOM == null)
            {
                return;
            }

            rUOM.BeginEdit();
            if (isNew)
            {
                rUOM["ItemCode"] = rCurrent["ItemCode"];
                rUOM["UOM"] = rCurrent["UOM"];
                rUOM["Rate"] = rCurrent["Rate"];
                rUOM["BalQty"] = 0;
                rUOM["BaseUOM"] = "";
            }
            else if (Convert.ToBoolean(rCurrent["IsNew"]))
            {
                if (rCurrent["Rate"] != DBNull.Value || rCurrent["Rate"].ToString().Length != 0)
                {
                    rUOM["Rate"] = rCurrent["Rate"];
                }
            }
            else
            {
                rUOM["UOM"] = rCurrent["UOM"];
                rUOM["Rate"] = rCurrent["Rate"];
            }

            if (CheckFieldVisible("SHELF"))
            {
                rUOM["Shelf"] = rCurrent["Shelf"];
            }

            if (CheckFieldVisible("PRICE"))
            {
                rUOM["Price"] = rCurrent["Price"];
            }

            if (CheckFieldVisible("PRICE2"))
            {
                rUOM["Price2"] = rCurrent["Price2"];
            }

            if (CheckFieldVisible("COST"))
            {
                rUOM["Cost"] = rCurrent["Cost"];
            }

            if (CheckFieldVisible("MOSTRECENTLYCOST"))
            {
                rUOM["MostRecentlyCost"] = rCurrent["MostRecentlyCost"];
            }

            if (CheckFieldVisible("MINSALEPRICE"))
            {
                rUOM["MinSalePrice"] = rCurrent["MinSalePrice"];
            }

            if (CheckFieldVisible("MAXSALEPRICE"))
            {
                rUOM["MaxSalePrice"] = rCurrent["MaxSalePrice"];
            }

            if (CheckFieldVisible("MINPURCHASEPRICE"))
            {
                rUOM["MinPurchasePrice"] = rCurrent["MinPurchasePrice"];
            }

            if (CheckFieldVisible("MAXPURCHASEPRICE"))
            {
                rUOM["MaxPurchasePrice"] = rCurrent["MaxPurchasePrice"];
            }

            if (CheckFieldVisible("MINQTY"))
            {
                rUOM["MinQty"] = rCurrent["MinQty"];
            }

            if (CheckFieldVisible("MAXQTY"))
            {
                rUOM["MaxQty"] = rCurrent["MaxQty"];
            }

            if (CheckFieldVisible("NORMALLEVEL"))
            {
                rUOM["NormalLevel"] = rCurrent["NormalLevel"];
            }

            if (CheckFieldVisible("REOLEVEL"))
            {
                rUOM["ReOLevel"] = rCurrent["ReOLevel"];
            }

            if (CheckFieldVisible("REOQTY"))
            {
                rUOM["ReOQty"] = rCurrent["ReOQty"];
            }

            if (CheckFieldVisible("FOCLEVEL"))
            {
                rUOM["FOCLevel"] = rCurrent["FOCLevel"];
            }

            if (CheckFieldVisible("FOCQTY"))
            {
                rUOM["FOCQty"] = rCurrent["FOCQty"];
            }

            if (CheckFieldVisible("BONUSPOINTQTY"))
            {
                rUOM["BonusPointQty"] = rCurrent["BonusPointQty"];
            }

            if (CheckFieldVisible("BONUSPOINT"))
            {
                rUOM["BonusPoint"] = rCurrent["BonusPoint"];
            }

            if (CheckFieldVisible("WEIGHT"))
            {
                rUOM["Weight"] = rCurrent["Weight"];
            }

            if (CheckFieldVisible("WEIGHTUOM"))
            {
                rUOM["WeightUOM"] = rCurrent["WeightUOM"];
            }

            if (CheckFieldVisible("VOLUME"))
            {
                rUOM["Volume"] = rCurrent["Volume"];
            }

            if (CheckFieldVisible("VOLUMEUOM"))
            {
                rUOM["VolumeUOM"] = rCurrent["VolumeUOM"];
            }

            if (CheckFieldVisible("BARCODE"))
            {
                rUOM["BarCode"] = rCurrent["BarCode"];
            }

            if (CheckFieldVisible("REDEEMBONUSPOINT"))
            {
                rUOM["RedeemBonusPoint"] = rCurrent["RedeemBonusPoint"];
            }

            rUOM["LastUpdate"] = Convert.ToInt32(rUOM["LastUpdate"]) + 1;

            // UOM UDFs come from UDF_UOM_<name> columns in the import row but go to UDF_<name> in
            // the UOM row, so item and UOM UDFs of the same name can sit side by side in one
            // import row.
            for (int i = 0; i < itemUOMUDFTable.Count; i++)
            {
                Field udfField = itemUOMUDFTable[i];
                if (rCurrent["UDF_UOM_" + udfField.Name] != DBNull.Value)
                {
                    rUOM["UDF_" + udfField.Name] = rCurrent["UDF_UOM_" + udfField.Name];
                }
            }

            rUOM.EndEdit();
        }

        /// <summary>
        /// Handler for the account-code helper: true when accNo matches a CreditorCode in
        /// myImportCreditorTable, ignoring case, found by a linear scan.
        /// </summary>
        private bool CheckCreditor(string accNo)
        {
            foreach (DataRow r in myImportCreditorTable.Rows)
            {
                if (String.Compare(accNo, r["CreditorCode"].ToString(), true) == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Debtor twin of CheckCreditor, scanning myImportDebtorTable's DebtorCode column.
        /// </summary>
        private bool CheckDebtor(string accNo)
        {
            foreach (DataRow r in myImportDebtorTable.Rows)
            {
                if (String.Compare(accNo, r["DebtorCode"].ToString(), true) == 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Saves a new debtor whose code and company name are both debtorCode, then adds the code
        /// to the debtor cache so later rows with the same code find it and do not create it again.
        /// </summary>
        private void AddDebtor(string debtorCode)
        {
            DebtorDataAccess dataAccess = DebtorDataAccess.Create(myDBSetting);
            DebtorEntity d = dataAccess.NewDebtor();
            d.AccNo = debtorCode;
            d.CompanyName = debtorCode;
            DataTable dtControlAccounts = new DebtorControlLookupEditBuilder().BuildDataTable(myDBSetting);
            // With a single debtor control account that one is used; otherwise the registry
            // default is used only when it appears in the list, else the entity keeps the control
            // account NewDebtor gave it.
            if (dtControlAccounts.Rows.Count == 1)
            {
                d.ControlAccount = dtControlAccounts.Rows[0]["AccNo"].ToString();
            }
            else
            {
                string defaultDebtorControlAccountNo = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultAccount.DebtorControlAccountID());
                // Single quotes are doubled so the registry value stays inside the Select filter's
                // string literal.
                if (dtControlAccounts.Select("AccNo='" + defaultDebtorControlAccountNo.Replace("'", "''") + "'").Length != 0)
                {
                    d.ControlAccount = defaultDebtorControlAccountNo;
                }
            }
            dataAccess.SaveDebtor(d, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            DebtorCodeTable.Rows.Add(new object[] { debtorCode });
        }
        #endregion

        #region Before Import

        /// <summary>
        /// Prepares an import: sets myActualDataStartDate for CheckDocDate, then fills the
        /// reference caches the checks read.
        /// </summary>
        protected void InitializeData()
        {
            GetActualDataStartDate();
            LoadFKDataSet();
        }

        /// <summary>
        /// Fills myFKDataSet with every reference table the checks use and gives each a primary
        /// key, creating the DataSet on first use.
        /// </summary>
        protected void LoadFKDataSet()
        {
            if (myFKDataSet == null)
            {
                myFKDataSet = new DataSet();
            }

            // DataSet.Clear removes the rows of tables loaded by an earlier call, so reloading
            // does not mix old rows with new ones.
            myFKDataSet.Clear();

            myDBSetting.LoadDataSet(myFKDataSet, ACCOUNTTABLENAME, "SELECT AccNo FROM GLMast", false);
            // Each table gets a primary key because Rows.Contains and Rows.Find throw
            // MissingPrimaryKeyException on a table without one.
            myFKDataSet.Tables[ACCOUNTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ACCOUNTTABLENAME].Columns["AccNo"] };
            // ProjectTable and DepartmentTable, which CheckProjNo and CheckDeptNo read (budget, past year price history).
            myDBSetting.LoadDataSet(myFKDataSet, PROJECTTABLENAME, LoadProjectTable, false);
            myFKDataSet.Tables[PROJECTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PROJECTTABLENAME].Columns["ProjNo"] };
            myDBSetting.LoadDataSet(myFKDataSet, DEPARTMENTTABLENAME, LoadDepartmentTable, false);
            myFKDataSet.Tables[DEPARTMENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEPARTMENTTABLENAME].Columns["DeptNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, CREDITORTABLENAME, LoadCreditorTable, false);
            myFKDataSet.Tables[CREDITORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CREDITORTABLENAME].Columns["CreditorCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, DEBTORTABLENAME, LoadDebtorTable, false);
            myFKDataSet.Tables[DEBTORTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEBTORTABLENAME].Columns["DebtorCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, DISPLAYTERMTABLENAME, LoadDisplayTermTable, false);
            myFKDataSet.Tables[DISPLAYTERMTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DISPLAYTERMTABLENAME].Columns[DISPLAYTERMTABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, CURRENCYTABLENAME, LoadCurrencyTable, false);
            myFKDataSet.Tables[CURRENCYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CURRENCYTABLENAME].Columns["CurrencyCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, false);
            myFKDataSet.Tables[TAXTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[TAXTYPETABLENAME].Columns[TAXTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, PURCHASEAGENTTABLENAME, LoadPurchaseAgentTable, false);
            myFKDataSet.Tables[PURCHASEAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PURCHASEAGENTTABLENAME].Columns[PURCHASEAGENTTABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, SALESAGENTTABLENAME, LoadSalesAgentTable, false);
            myFKDataSet.Tables[SALESAGENTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[SALESAGENTTABLENAME].Columns[SALESAGENTTABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, AREATABLENAME, LoadAreaTable, false);
            myFKDataSet.Tables[AREATABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[AREATABLENAME].Columns["AreaCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, CREDITORTYPETABLENAME, LoadCreditorTypeTable, false);
            myFKDataSet.Tables[CREDITORTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[CREDITORTYPETABLENAME].Columns[CREDITORTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, DEBTORTYPETABLENAME, LoadDebtorTypeTable, false);
            myFKDataSet.Tables[DEBTORTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[DEBTORTYPETABLENAME].Columns[DEBTORTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, PRICECATEGORYTABLENAME, LoadPriceCategoryTable, false);
            myFKDataSet.Tables[PRICECATEGORYTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PRICECATEGORYTABLENAME].Columns[PRICECATEGORYTABLENAME] };

            // A second copy of GLMast under its own name; CheckCreditorCode and CheckDebtorCode
            // use it to find codes owned by other accounts.
            myDBSetting.LoadDataSet(myFKDataSet, GLMASTTABLENAME, "SELECT AccNo FROM GLMast", false);
            myFKDataSet.Tables[GLMASTTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[GLMASTTABLENAME].Columns["AccNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, POSTINGACCOUNTGROUPTABLENAME, LoadPostingAccountGroupTable, false);
            myFKDataSet.Tables[POSTINGACCOUNTGROUPTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[POSTINGACCOUNTGROUPTABLENAME].Columns["AccountGroup"] };

            myDBSetting.LoadDataSet(myFKDataSet, LOCATIONTABLENAME, LoadLocationTable, false);
            myFKDataSet.Tables[LOCATIONTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[LOCATIONTABLENAME].Columns[LOCATIONTABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, ITEMTABLENAME, LoadItemTable, false);
            myFKDataSet.Tables[ITEMTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ITEMTABLENAME].Columns["ItemCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, ITEMUOMTABLENAME, LoadItemUOMTable, false);
            // Composite key in the order ItemCode, UOM; lookups must pass values in this same
            // order.
            myFKDataSet.Tables[ITEMUOMTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ITEMUOMTABLENAME].Columns["ItemCode"], myFKDataSet.Tables[ITEMUOMTABLENAME].Columns["UOM"] };

            myDBSetting.LoadDataSet(myFKDataSet, MEMBERTABLENAME, LoadMemberNoTable, false);
            myFKDataSet.Tables[MEMBERTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[MEMBERTABLENAME].Columns["MemberNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, MEMBERTYPETABLENAME, LoadMemberTypeTable, false);
            myFKDataSet.Tables[MEMBERTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[MEMBERTYPETABLENAME].Columns[MEMBERTYPETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, RACETABLENAME, LoadRaceTable, false);
            myFKDataSet.Tables[RACETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[RACETABLENAME].Columns[RACETABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, BRANCHTABLENAME, LoadBranchCodeTable, false);
            // Composite key in the order AccNo, BranchCode, matching CheckBranchCode's lookup.
            myFKDataSet.Tables[BRANCHTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[BRANCHTABLENAME].Columns["AccNo"], myFKDataSet.Tables[BRANCHTABLENAME].Columns["BranchCode"] };

            myDBSetting.LoadDataSet(myFKDataSet, PRICEBOOKRULETABLENAME, LoadPriceBookRuleNoTable, false);
            myFKDataSet.Tables[PRICEBOOKRULETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[PRICEBOOKRULETABLENAME].Columns["RuleNo"] };

            myDBSetting.LoadDataSet(myFKDataSet, ITEMGROUPTABLENAME, LoadItemGroupTable, false);
            myFKDataSet.Tables[ITEMGROUPTABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ITEMGROUPTABLENAME].Columns[ITEMGROUPTABLENAME] };

            myDBSetting.LoadDataSet(myFKDataSet, ITEMTYPETABLENAME, LoadItemTypeTable, false);
            myFKDataSet.Tables[ITEMTYPETABLENAME].PrimaryKey = new DataColumn[] { myFKDataSet.Tables[ITEMTYPETABLENAME].Columns[ITEMTYPETABLENAME] };
        }

        /// <summary>
        /// Creation hook for AddArea; it does nothing here, so an area is stored only if a subclass
        /// overrides it.
        /// </summary>
        protected virtual void AutoCreate(string createValue)
        {
        }

        /// <summary>
        /// Creation hook for the single-column foreign-key checks. It does nothing in this class.
        /// The checks do not add the created value to the cached table themselves, so unless an
        /// override does, a later row with the same value is found missing again.
        /// </summary>
        protected virtual void AutoCreate(string tableName, string columnName, string createValue)
        {
        }

        /// <summary>
        /// Creation hook for areas and price categories, which are inserted without an IsActive
        /// value; empty in this class.
        /// </summary>
        protected virtual void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
        }

        /// <summary>
        /// Creation hook for credit terms, receiving the parsed term string and the display text;
        /// empty in this class.
        /// </summary>
        protected virtual void AutoCreateTermInDB(string term, string displayTerm)
        {
        }

        /// <summary>
        /// Creation hook for currencies, receiving the buy and sell rates as strings taken from the
        /// row cells; empty in this class.
        /// </summary>
        protected virtual void AutoCreateCurrencyInDB(string currencyCode, string bankBuyRate, string bankSellRate)
        {
        }

        /// <summary>
        /// Creation hook for tax types, receiving rate and account as strings taken from the row
        /// cells; empty in this class.
        /// </summary>
        protected virtual void AutoCreateTaxTypeInDB(string taxType, string taxRate, string taxAccNo)
        {
        }
        #endregion
    }
}
