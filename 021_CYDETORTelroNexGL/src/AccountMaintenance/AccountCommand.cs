/*
 * Manages general-ledger account master rows: it loads them alone or together with their
 * payment-method, asset-link or stock-set rows, saves such pairs inside one transaction, and
 * deletes an account along with the rows that depend on it. It also builds the parent-account pick
 * lists behind DevExpress lookup editors and converts between stored codes and the SpecialAccType
 * and CashFlowCategory enums. AccountCommand holds the shared state and virtual defaults that
 * return null, false, zero or nothing. AccountCommandSQL supplies the real queries. Create is the
 * intended entry point: it returns the SQL subclass with its database setting, general setting and
 * account-type table already filled in.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    /// <summary>
    /// Base of the account command pair: most members are virtual no-ops here, so only an instance
    /// obtained from Create does database work.
    /// </summary>
    public class AccountCommand
    {
        protected const string GLMastTableName = "GLMast";
        protected const string PaymentMethodTableName = "PaymentMethod";

        /// <summary>
        /// Connection settings shared by every query; Create assigns it before any other
        /// initialisation step runs, because those steps query through it.
        /// </summary>
        internal protected DBSetting myDBSetting = null;

        /// <summary>
        /// Whole AccType table, read once in Create and afterwards exposed through AccTypeTable
        /// without being re-read.
        /// </summary>
        protected DataTable myAccTypeTable = null;

        /// <summary>
        /// Lists one account type and leaves out accounts stored with special type SDR or SCR; a
        /// missing ParentAccNo comes back as '' in ViewParentAccNo.
        /// </summary>
        protected const string LoadGLMastByAccType = "SELECT AccNo AS ViewAccNo, ISNULL(ParentAccNo,'') AS ViewParentAccNo, * FROM GLMAST WHERE AccType=@AccType AND ISNULL(SpecialAccType,'')<>'SDR' AND ISNULL(SpecialAccType,'')<>'SCR' ORDER BY ViewAccNo ASC";
        /// <summary>
        /// Same filter across all account types, but ParentAccNo is not wrapped in ISNULL, so a
        /// top-level account has a null ViewParentAccNo here rather than ''.
        /// </summary>
        protected const string LoadAllGLMast = "SELECT AccNo AS ViewAccNo, ParentAccNo AS ViewParentAccNo, * FROM GLMAST WHERE ISNULL(SpecialAccType,'')<>'SDR' AND ISNULL(SpecialAccType,'')<>'SCR' ORDER BY ViewAccNo ASC";

        /// <summary>
        /// Plain SELECT statements that SimpleSaveDataTable receives for the GLMast, PaymentMethod,
        /// AssetLink and StockSet tables.
        /// </summary>
        protected const string SaveGLMastDataSQL = "SELECT * FROM GLMast";
        protected const string SavePaymentMethodDataSQL = "SELECT * FROM PaymentMethod";
        protected const string SaveAssetLinkDataSQL = "SELECT * FROM AssetLink";
        protected const string SaveStockSetDataSQL = "SELECT * FROM StockSet";

        protected const string DeleteGLMastDataSQL = "DELETE FROM GLMast WHERE AccNo=@AccNo";
        protected const string DeletePaymentMethodDataSQL = "DELETE FROM PaymentMethod WHERE BankAccNo=@BankAccNo";

        protected Form myFormOwner = null;
        protected GeneralSetting myGeneralSetting;

        internal AccountCommand()
        {
        }

        /// <summary>
        /// Only the SQL server type gets an instance; for any other type the setting's
        /// ThrowServerTypeNotSupportedException is called instead.
        /// </summary>
        public static AccountCommand Create(DBSetting dbSetting)
        {
            AccountCommand result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new AccountCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The order matters: myDBSetting must be set before GetAccTypeTable and
            // RemoveSelfCircleLinks, since both run SQL through it, and myGeneralSetting must be
            // set before anything reads the local currency.
            result.myDBSetting = dbSetting;
            result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            result.myAccTypeTable = result.GetAccTypeTable();
            // Clears any account that names itself as its own parent, so every remaining
            // ParentAccNo points at a different account.
            result.RemoveSelfCircleLinks();

            return result;
        }

        public DataTable AccTypeTable
        {
            get
            {
                return myAccTypeTable;
            }
        }

        /// <summary>
        /// The base returns 0 for every size; the SQL override reads the real column lengths from
        /// the GLMAST schema.
        /// </summary>
        public virtual void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize)
        {
            accNoCodeSize = 0;
            accDescriptionSize = 0;
        }

        public virtual void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize, out int accMSICCodeSize)
        {
            accNoCodeSize = 0;
            accDescriptionSize = 0;
            accMSICCodeSize = 0;
        }

        /// <summary>
        /// Gives a new row the local currency and then ends the edit on it.
        /// </summary>
        private void InitGLMastRow(DataRow row)
        {
            row["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
            row.EndEdit();
        }

        private DataSet AddNewGLMast()
        {
            DataSet result = this.LoadData("");
            DataTable table = result.Tables[GLMastTableName];
            DataRow row = table.NewRow();
            InitGLMastRow(row);
            table.Rows.Add(row);
            return result;
        }

        protected virtual DataTable GetSelectedParentAccountData(string accType)
        {
            return null;
        }

        internal virtual void LoadGLMastData(DataTable dt, string aAccType)
        {

        }

        /// <summary>
        /// Passing an empty account type makes the SQL override load every account type.
        /// </summary>
        internal void LoadGLMastData(DataTable dt)
        {
            this.LoadGLMastData(dt, "");
        }

        internal virtual void LoadGLMastPaymentMethodData(DataSet ds)
        {
        }

        internal virtual DataTable GetFixedAssetLinkTable()
        {
            return null;
        }

        internal virtual void SaveFixedAssetLinkTable(DataTable table)
        {
        }

        internal virtual DataTable GetStockLinkTable()
        {
            return null;
        }

        internal virtual void SaveStockLinkTable(DataTable table)
        {
        }

        internal virtual void LoadGLMastAssetLinkData(DataSet ds)
        {
        }

        internal virtual void LoadGLMastStockSetData(DataSet ds)
        {
        }

        protected virtual DataSet LoadData(string accNo)
        {
            return null;
        }

        protected virtual void LoadPaymentMethodData(string accNo, DataSet aDataSet)
        {
        }

        protected virtual void LoadFixedAssetLinkData(string accNo, SpecialAccType sType, DataSet aDataSet)
        {
        }

        protected virtual void LoadStockSetData(string accNo, SpecialAccType sType, DataSet aDataSet)
        {
        }

        internal protected virtual void SaveData(DataSet ds)
        {
        }

        internal virtual bool SaveData(DataTable dt)
        {
            return true;
        }

        internal virtual bool SaveGLMastPaymentMethodData(DataSet ds)
        {
            return true;
        }

        internal virtual bool SaveGLMastAssetLinkData(DataSet ds)
        {
            return true;
        }

        internal virtual bool SaveGLMastStockSetData(DataSet ds)
        {
            return true;
        }

        public virtual void DeleteAccount(string accNo)
        {

        }

        /// <summary>
        /// No-op in the base; see the SQL override.
        /// </summary>
        internal virtual void RemoveSelfCircleLinks()
        {
        }

        /// <summary>
        /// Builds the key of the pseudo root entry in a parent list, e.g. accType "CA" becomes
        /// "__CA__". Such a key cannot match a real account number unless one is stored with the
        /// same underscores.
        /// </summary>
        public static string ConvertToRootAccType(string accType)
        {
            return "__" + accType + "__";
        }

        /// <summary>
        /// Maps a stored three-letter code to the enum. A null, an empty string (a DBNull converted
        /// with ToString) or any unlisted code gives Normal.
        /// </summary>
        public static SpecialAccType ObjectToSpecialAccType(object obj)
        {
            if (obj == null)
                return SpecialAccType.Normal;

            string str = obj.ToString();
            if (str == "SFA") return SpecialAccType.FixedAsset;
            if (str == "SAD") return SpecialAccType.AccumulatedDepreciation;
            if (str == "SBK") return SpecialAccType.Bank;
            if (str == "SCH") return SpecialAccType.Cash;
            if (str == "SDP") return SpecialAccType.Deposit;
            if (str == "SOP") return SpecialAccType.Others;
            if (str == "SBS") return SpecialAccType.BalanceStock;
            if (str == "SOS") return SpecialAccType.OpenStock;
            if (str == "SCS") return SpecialAccType.CloseStock;
            if (str == "SDC") return SpecialAccType.DebtorControl;
            if (str == "SCC") return SpecialAccType.CreditorControl;
            if (str == "SRE") return SpecialAccType.RetainedEarning;
            if (str == "SDR") return SpecialAccType.Debtor;
            if (str == "SCR") return SpecialAccType.Creditor;
        

            return SpecialAccType.Normal;
        }

        /// <summary>
        /// Inverse of ObjectToSpecialAccType: Normal, and any value not listed, becomes DBNull, so
        /// an ordinary account stores null. Round trip: Bank gives "SBK", which maps back to Bank.
        /// </summary>
        public static object SpecialAccTypeToObject(SpecialAccType sType)
        {
            if (sType == SpecialAccType.FixedAsset) return "SFA";
            if (sType == SpecialAccType.AccumulatedDepreciation) return "SAD";
            if (sType == SpecialAccType.Bank) return "SBK";
            if (sType == SpecialAccType.Cash) return "SCH";
            if (sType == SpecialAccType.Deposit) return "SDP";
            if (sType == SpecialAccType.Others) return "SOP";
            if (sType == SpecialAccType.BalanceStock) return "SBS";
            if (sType == SpecialAccType.OpenStock) return "SOS";
            if (sType == SpecialAccType.CloseStock) return "SCS";
            if (sType == SpecialAccType.DebtorControl) return "SDC";
            if (sType == SpecialAccType.CreditorControl) return "SCC";
            if (sType == SpecialAccType.RetainedEarning) return "SRE";
            if (sType == SpecialAccType.Debtor) return "SDR";
            if (sType == SpecialAccType.Creditor) return "SCR";

            return DBNull.Value;
        }

        /// <summary>
        /// "O", "I" and "F" map to the three activity kinds; null or any other text gives
        /// Unassigned.
        /// </summary>
        public static CashFlowCategory ObjectToCashFlowCategory(object obj)
        {
            if (obj == null)
                return CashFlowCategory.Unassigned;

            string str = obj.ToString();
            if (str == "O") return CashFlowCategory.OperatingActivities;
            if (str == "I") return CashFlowCategory.InvestingActivities;
            if (str == "F") return CashFlowCategory.FinancingActivities;

            return CashFlowCategory.Unassigned;
        }

        /// <summary>
        /// Unassigned becomes DBNull, so the column stays null when no category is chosen.
        /// </summary>
        public static object CashFlowCategoryToObject(CashFlowCategory cfCategory)
        {
            if (cfCategory == CashFlowCategory.OperatingActivities) return "O";
            if (cfCategory == CashFlowCategory.InvestingActivities) return "I";
            if (cfCategory == CashFlowCategory.FinancingActivities) return "F";

            return DBNull.Value;
        }

        /// <summary>
        /// Returns localized display text rather than the code. The parent lists store this text in
        /// their CashFlowCategory column, and ConvertCashFlowStringToCode turns it back into a
        /// code.
        /// </summary>
        public static string GetCashFlowCategoryString(object obj)
        {
            if (obj == null) return "";
            string str = obj.ToString();

            if (str == "O") return Localizer.GetString(CashFlowActivities.OperatingActivities);
            if (str == "I") return Localizer.GetString(CashFlowActivities.InvestingActivities);
            if (str == "F") return Localizer.GetString(CashFlowActivities.FinancingActivities);

            return "";
        }

        /// <summary>
        /// Gives each grid lookup the same column layout: shows Description, stores AccNo, and
        /// lists Description 300 + ViewAccNo 100 + CurrencyCode 70 = 470 pixels, which is the popup
        /// width when no cash-flow column is added.
        /// </summary>
        internal static void BuildSelectedParentAccountLookupEdit(DBSetting dbSetting, params RepositoryItemLookUpEdit[] lookupEdits)
        {
            foreach (RepositoryItemLookUpEdit lookupEdit in lookupEdits)
            {
                lookupEdit.DisplayMember = "Description";
                lookupEdit.ValueMember = "AccNo";
                lookupEdit.Columns.Clear();
                lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(AccountMaintenanceStringId.Description), 300));
                lookupEdit.Columns.Add(new LookUpColumnInfo("ViewAccNo", Localizer.GetString(AccountMaintenanceStringId.AccNo), 100));
                lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", Localizer.GetString(AccountMaintenanceStringId.CurrCode), 70));
                // With the advanced financial report module enabled, the extra 130-pixel cash-flow
                // column widens the popup to 470 + 130 = 600.
                if (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedFinancialReport.Enable)
                {
                    lookupEdit.Columns.Add(new LookUpColumnInfo("CashFlowCategory", Localizer.GetString(AccountMaintenanceStringId.CashFlowCategory), 130));
                    lookupEdit.PopupWidth = 600;
                }
                else
                    lookupEdit.PopupWidth = 470;
            }
        }

        /// <summary>
        /// Standalone-editor version of the layout. It lists AccNo rather than ViewAccNo, and it
        /// appends its four columns without clearing existing ones, so each control should be set
        /// up once.
        /// </summary>
        internal void SelectedParentControlSetup(LookUpEdit aLookupParent)
        {
            LookUpColumnInfo colDesc = new LookUpColumnInfo();
            LookUpColumnInfo colAccNo = new LookUpColumnInfo();
            LookUpColumnInfo colCurrency = new LookUpColumnInfo();
            LookUpColumnInfo colCashFlowCategory = new LookUpColumnInfo();
            colDesc.Caption = Localizer.GetString(AccountMaintenanceStringId.Description);
            colDesc.FieldName = "Description";
            colDesc.Width = 250;
            colAccNo.Caption = Localizer.GetString(AccountMaintenanceStringId.AccNo);
            colAccNo.FieldName = "AccNo";
            colAccNo.Width = 80;
            colCurrency.Caption = Localizer.GetString(AccountMaintenanceStringId.Currency);
            colCurrency.FieldName = "CurrencyCode";
            colCurrency.Width = 70;
            colCashFlowCategory.Caption = Localizer.GetString(AccountMaintenanceStringId.CashFlowCategory);
            colCashFlowCategory.FieldName = "CashFlowCategory";
            colCashFlowCategory.Width = 130;

            aLookupParent.Properties.PopupWidth = 400;
            aLookupParent.Properties.Columns.Add(colDesc);
            aLookupParent.Properties.Columns.Add(colAccNo);
            aLookupParent.Properties.Columns.Add(colCurrency);
            aLookupParent.Properties.Columns.Add(colCashFlowCategory);
            aLookupParent.Properties.DisplayMember = "Description";
            aLookupParent.Properties.ValueMember = "AccNo";
        }

        /// <summary>
        /// Public overload that fills the display columns only; ViewAccNo keeps its default value.
        /// The cashFlowCategory argument is a code ("O", "I", "F"), which is stored as localized
        /// text.
        /// </summary>
        public void NewParentAccountRow(DataTable parentAccountTable, string description, string accNo, string currencyCode, string cashFlowCategory)
        {
            DataRow newRow = parentAccountTable.NewRow();
            newRow["Description"] = description;
            newRow["AccNo"] = accNo;
            newRow["CurrencyCode"] = currencyCode;
            newRow["CashFlowCategory"] = GetCashFlowCategoryString(cashFlowCategory);
            parentAccountTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Private overload used by BuildSelectedParentAccountData. It sets ViewAccNo explicitly,
        /// so the root entry can show DBNull there while real accounts show their number.
        /// </summary>
        private void NewParentAccountRow(DataTable parentAccountTable, string accNo, object viewAccNo, string description, string currencyCode, string cashFlowCategory)
        {
            DataRow newRow = parentAccountTable.NewRow();
            newRow["AccNo"] = accNo;
            newRow["ViewAccNo"] = viewAccNo;
            newRow["Description"] = description;
            newRow["CurrencyCode"] = currencyCode;
            newRow["CashFlowCategory"] = GetCashFlowCategoryString(cashFlowCategory);
            parentAccountTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Builds one in-memory table shared as DataSource by all the given lookups. AccNo is its
        /// primary key, which TrySetParentAccountLookupEditValue needs for Rows.Find, so this
        /// method must run first.
        /// </summary>
        public void BuildSelectedParentAccountData(string accType, params RepositoryItemLookUpEdit[] lookupEdits)
        {
            DataTable dtParentAccount = new DataTable();
            dtParentAccount.Columns.Add("AccNo", typeof(string));
            dtParentAccount.Columns.Add("ViewAccNo", typeof(string));
            dtParentAccount.Columns.Add("Description", typeof(string));
            dtParentAccount.Columns.Add("CurrencyCode", typeof(string));
            dtParentAccount.Columns.Add("CashFlowCategory", typeof(string));
            dtParentAccount.PrimaryKey = new DataColumn[] { dtParentAccount.Columns["AccNo"] };
            // The root entry always goes in first and so becomes row 0, the fallback choice. For
            // accType "CA" its key is "__CA__" and its description is "<<" + the type's
            // description + ">>".
            NewParentAccountRow(dtParentAccount, ConvertToRootAccType(accType), DBNull.Value, "<<" + GetAccTypeDescription(accType) + ">>", "", "");

            // The candidate accounts come only from the subclass query; the base version returns
            // null.
            foreach (DataRow row in GetSelectedParentAccountData(accType).Rows)
            {
                NewParentAccountRow(dtParentAccount, row["AccNo"].ToString(), row["AccNo"].ToString(), 
                    row["Description"].ToString(), row["CurrencyCode"].ToString(), row["CashFlowCategory"].ToString());
            }

            // Marks every row as unchanged, because the table only feeds the lookups and is never
            // saved.
            dtParentAccount.AcceptChanges();
            foreach (RepositoryItemLookUpEdit lookupEdit in lookupEdits)
            {
                lookupEdit.DataSource = dtParentAccount;
            }
        }

        /// <summary>
        /// Picks a value for each lookup in three steps: the account itself if it is in the list,
        /// else the first of its parent accounts (from GL.GetAllParentAccounts) that is in the
        /// list, else row 0, the root entry.
        /// </summary>
        public void TrySetParentAccountLookupEditValue(string accNo, params RepositoryItemLookUpEdit[] lookupEdits)
        {
            GL gl = GL.Create(myDBSetting);
            foreach (RepositoryItemLookUpEdit lookupEdit in lookupEdits)
            {
                bool parentFound = false;
                // The DataSource must be a keyed DataTable such as the one
                // BuildSelectedParentAccountData builds; Find looks up by that key.
                DataTable dt = (DataTable)lookupEdit.DataSource;
                if (dt.Rows.Find(accNo) != null)
                {
                    if (lookupEdit.OwnerEdit != null)
                        lookupEdit.OwnerEdit.EditValue = accNo;
                    parentFound = true;
                }
                else
                {
                    // The parent walk is skipped for a null account number, which leads straight
                    // to the row-0 fallback.
                    if (accNo != null)
                    {
                        foreach (string parentAccNo in gl.GetAllParentAccounts(accNo))
                        {
                            if (dt.Rows.Find(parentAccNo) != null)
                            {
                                if (lookupEdit.OwnerEdit != null)
                                    lookupEdit.OwnerEdit.EditValue = parentAccNo;
                                parentFound = true;
                                break;
                            }
                        }
                    }
                }

                // Lookups without an owner editor are only searched and never assigned, and an
                // empty list leaves the value unchanged.
                if (!parentFound && lookupEdit.OwnerEdit != null && dt.Rows.Count > 0)
                {
                    lookupEdit.OwnerEdit.EditValue = dt.Rows[0]["AccNo"].ToString();
                }
            }
        }
        
        /// <summary>
        /// Currency an account gets under a chosen parent: the parent's own currency wins, then the
        /// given one, then the local one. Examples: parent "USD" gives "USD"; parent "" with
        /// aCurrencyCode "EUR" gives "EUR"; both empty gives the local currency.
        /// </summary>
        internal string GetAcceptableCurrency(DataRowView row, string aCurrencyCode)
        {
            if (row == null)
                return myGeneralSetting.LocalCurrencyCode;
            if (row["CurrencyCode"].ToString() == "")
            {
                if (aCurrencyCode == "")
                    return myGeneralSetting.LocalCurrencyCode;
                return aCurrencyCode;
            }
            return row["CurrencyCode"].ToString();
        }

        /// <summary>
        /// A null parent row gives "O". Otherwise the parent's localized cash-flow text, or the
        /// given text when the parent's is empty, is turned back into a code. Empty or unmatched
        /// text also ends up as "O".
        /// </summary>
        internal string GetAcceptableCashFlow(DataRowView row, string aCashFlowCategory)
        {
            if (row == null)
                return "O";
            if (row["CashFlowCategory"].ToString() == "")
                return ConvertCashFlowStringToCode(aCashFlowCategory);
            return ConvertCashFlowStringToCode(row["CashFlowCategory"].ToString());
        }

        internal string ConvertCashFlowStringToCode(string cashFlow)
        {
            if (cashFlow == Localizer.GetString(CashFlowActivities.InvestingActivities))    // Cash flow category: Investing activities
                return "I";
            if (cashFlow == Localizer.GetString(CashFlowActivities.FinancingActivities))     // Cash flow category: Financing activities
                return "F";
            return "O";
        }

        /// <summary>
        /// Pushes a new currency and cash-flow code down a parent's subtree. The row is changed,
        /// then each row whose ParentAccNo equals its AccNo is handled recursively. The descent
        /// stops at a row that already has both values.
        /// </summary>
        internal bool AutoChangeCurrencyAndCashFlow(DataTable dtGLMast, DataRow aRowInGLMast, string aCurrCode, string aCashFlowCat, ref string aErrStr)
        {
            string msg;
            if (aRowInGLMast["CurrencyCode"].ToString() != aCurrCode || aRowInGLMast["CashFlowCategory"].ToString() != aCashFlowCat)
            {
                if (aRowInGLMast["CurrencyCode"].ToString() != aCurrCode)
                {
                    // Currency may change only while GLDTL holds no lines for the account.
                    // Otherwise the method stops with a message naming that account and returns
                    // false, and that message is passed up through every level of the recursion.
                    if (!IsAccountHasTransactions(aRowInGLMast["AccNo"].ToString()))
                        aRowInGLMast["CurrencyCode"] = aCurrCode;
                    else
                    {
                        msg = string.Format("Can't Convert currency while there're transactions in account " + aRowInGLMast["AccNo"].ToString());
                        aErrStr = msg;
                        return false;
                    }
                }
                // The cash-flow code is changed without any transaction check. A child whose own
                // call returns false stops the walk and its message replaces aErrStr.
                if (aRowInGLMast["CashFlowCategory"].ToString() != aCashFlowCat)
                {
                    aRowInGLMast["CashFlowCategory"] = aCashFlowCat;
                }
                // check child account
                foreach (DataRow row in dtGLMast.Select(string.Format("ParentAccNo='{0}'", StringHelper.ToSingleQuoteString(aRowInGLMast["AccNo"].ToString()))))
                {
                    string aStr = "";
                    if (!AutoChangeCurrencyAndCashFlow(dtGLMast, row, aCurrCode, aCashFlowCat, ref aStr))
                    {
                        aErrStr = aStr;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True for any non-empty parent number, including a root key such as "__CA__".
        /// </summary>
        internal bool AccountHasParent(string parentAccNo)
        {
            if (parentAccNo == null)
                return false;
            if (parentAccNo.Length <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Counts the direct children among the loaded rows only; deeper descendants are not
        /// counted.
        /// </summary>
        internal int AccountHasChildren(DataTable dtGLMast, string aAccNo)
        {
            return dtGLMast.Select(string.Format("ParentAccNo='{0}'", StringHelper.ToSingleQuoteString(aAccNo))).Length;
        }

        internal bool IsSpecialAccType(DataRow dr)
        {
            return dr["SpecialAccType"].ToString().Length > 0;
        }

        internal bool IsSpecialAccType(string aSpecialAccType)
        {
            if (aSpecialAccType == null)
                return false;
            return aSpecialAccType.Length > 0;
        }

        /// <summary>
        /// Needs a table with a ViewParentAccNo column, as LoadGLMastData provides. Only a found
        /// row with an empty ViewParentAccNo returns false; an account number not in the table
        /// returns true.
        /// </summary>
        internal bool IsAccountChildren(DataTable tblGLMast, string mySelectedAccNo)
        {
            DataRow[] myFindAccNo = tblGLMast.Select(string.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(mySelectedAccNo)));
            if (myFindAccNo.Length != 0 && myFindAccNo[0]["ViewParentAccNo"].ToString().Length == 0)
                return false;
            return true;
        }

        /// <summary>
        /// These checks answer false in the base; the SQL overrides count matching rows.
        /// </summary>
        public virtual bool IsAccountHasTransactions(string accNo)
        {
            return false;
        }

        public virtual bool IsAccountHasOpeningTransactions(string accNo)
        {
            return false;
        }

        public virtual bool IsAccountHasPBalance(string accNo)
        {
            return false;
        }

        public virtual bool IsAccountHasOpeningBalance(string accNo)
        {
            return false;
        }

        public virtual bool IsAccountExists(string accNo)
        {
            return false;
        }

        public virtual DataRow GetAssetLinkRow(string aAccNo)
        {
            return null;
        }

        public virtual bool HasRetainedEarningAccount()
        {
            return false;
        }

        public virtual Account NewAccount()
        {
            return null;
        }

        public virtual Account GetAccount(string accNo)
        {
            return null;
        }

        public virtual void SaveAccount(Account acc)
        {
        }

        public virtual void SaveFixedAsset(Account faAcc, Account adAcc)
        {
        }

        public virtual void SaveStock(Account osAcc, Account csAcc, Account bsAcc)
        {
        }

        public virtual DataRow GetStockSetRow(string aAccNo)
        {
            return null;
        }

        public virtual int GenerateStockSetKey()
        {
            return 0;
        }

        public virtual bool IsBSTypeAccount(string accType)
        {
            return false;
        }

        public virtual string GetAccTypeDescription(string accType)
        {
            return "";
        }

        protected virtual DataTable GetAccTypeTable()
        {
            return null;
        }

        #region class AccountCommandSQL
        /// <summary>
        /// SQL Server implementation. Queries use either ? placeholders filled by DBSetting or
        /// named SqlParameter objects, and multi-table saves share a transaction from
        /// StartTransaction.
        /// </summary>
        public class AccountCommandSQL : AccountCommand
        {
            /// <summary>
            /// The sizes are the MaxLength values reported by the GLMAST schema. A column without a
            /// length limit reports -1.
            /// </summary>
            public override void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize)
            {
                DataTable dt = myDBSetting.GetSchema("SELECT * FROM GLMAST");
                accNoCodeSize = dt.Columns["AccNo"].MaxLength; 
                accDescriptionSize = dt.Columns["Description"].MaxLength;
            }

            public override void GetCodeSize(out int accNoCodeSize, out int accDescriptionSize, out int accMSICCodeSize)
            {
                DataTable dt = myDBSetting.GetSchema("SELECT * FROM GLMAST");
                accNoCodeSize = dt.Columns["AccNo"].MaxLength; 
                accDescriptionSize = dt.Columns["Description"].MaxLength;
                accMSICCodeSize = dt.Columns["MSICCode"].MaxLength;
            }

            /// <summary>
            /// Keys are one above the current maximum, e.g. a maximum of 7 gives 8. When the scalar
            /// comes back null the first key is 1.
            /// </summary>
            public override int GenerateStockSetKey()
            {
                object newKey = myDBSetting.ExecuteScalar("SELECT MAX(StockSetKey) FROM StockSet");
                if (newKey == null)
                    return 1;
                else
                    return CYDETOR.Data.Convert.ToInt32(newKey) + 1;
            }

            /// <summary>
            /// True when at least one GLMast row has special type SRE.
            /// </summary>
            public override bool HasRetainedEarningAccount()
            {
                return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLMast WHERE SpecialAccType='SRE'") > 0;
            }

            /// <summary>
            /// The returned Account wraps a one-row table built from the GLMAST schema. AccNo and
            /// AccType start empty, the currency is local and the cash-flow code is "O".
            /// </summary>
            public override Account NewAccount()
            {
                DataTable table = myDBSetting.GetSchema("SELECT * FROM GLMAST");

                DataRow dr = table.NewRow();
                dr["AccNo"] = "";
                dr["AccType"] = "";
                dr["CurrencyCode"] = myGeneralSetting.LocalCurrencyCode;
                // The code is derived through the converter, so OperatingActivities is stored as
                // "O".
                dr["CashFlowCategory"] = AccountCommand.CashFlowCategoryToObject(CashFlowCategory.OperatingActivities);
                dr.EndEdit();
                table.Rows.Add(dr);

                return new Account(table);
            }

            /// <summary>
            /// Returns null when no row matches. The Account wraps the loaded table, so SaveAccount
            /// later writes that table back.
            /// </summary>
            public override Account GetAccount(string accNo)
            {
                if (accNo == null) throw new ArgumentNullException("accNo");

                DataTable table = myDBSetting.GetDataTable("SELECT * FROM GLMAST WHERE AccNo=?", false, accNo);
                if (table.Rows.Count > 0)
                    return new Account(table);
                else
                    return null;
            }

            /// <summary>
            /// Takes the setting explicitly so the fixed-asset and stock saves can write through
            /// their transaction instead of myDBSetting.
            /// </summary>
            private void SaveAccount(DBSetting dbSetting, Account acc)
            {
                if (dbSetting == null) throw new ArgumentNullException("dbSetting");
                if (acc == null) throw new ArgumentNullException("acc");

                dbSetting.SimpleSaveDataTable(acc.Table, "SELECT * FROM GLMAST");
            }

            public override void SaveAccount(Account acc)
            {
                SaveAccount(myDBSetting, acc);
            }

            /// <summary>
            /// Both accounts and their AssetLink row go through one transaction, and Commit is
            /// reached only after all three saves return.
            /// </summary>
            public override void SaveFixedAsset(Account faAcc, Account adAcc)
            {
                using (DBSetting newDBSetting = this.myDBSetting.StartTransaction())
                {
                    SaveAccount(newDBSetting, faAcc);
                    SaveAccount(newDBSetting, adAcc);
                    // Values are placed by position, so the first two AssetLink columns receive
                    // the fixed-asset number and then the depreciation number.
                    DataTable table = myDBSetting.GetSchema("SELECT * FROM AssetLink");
                    table.Rows.Add(faAcc.AccNo, adAcc.AccNo);
                    newDBSetting.SimpleSaveDataTable(table, SaveAssetLinkDataSQL);
                    newDBSetting.Commit();
                }
            }

            /// <summary>
            /// The three stock accounts and the StockSet row that ties them together are written
            /// through one transaction object.
            /// </summary>
            public override void SaveStock(Account osAcc, Account csAcc, Account bsAcc)
            {
                using (DBSetting newDBSetting = this.myDBSetting.StartTransaction())
                {
                    SaveAccount(newDBSetting, osAcc);
                    SaveAccount(newDBSetting, csAcc);
                    SaveAccount(newDBSetting, bsAcc);
                    DataTable table = myDBSetting.GetSchema("SELECT * FROM StockSet");
                    DataRow row = table.NewRow();
                    // The key is read through myDBSetting, not the transaction object, and takes
                    // the next value after the highest key.
                    row["StockSetKey"] = GenerateStockSetKey();
                    row["OpenStock"] = osAcc.AccNo;
                    row["CloseStock"] = csAcc.AccNo;
                    row["BalanceStock"] = bsAcc.AccNo;
                    table.Rows.Add(row);
                    newDBSetting.SimpleSaveDataTable(table, SaveStockSetDataSQL);
                    newDBSetting.Commit();
                }
            }

            public override bool IsAccountHasTransactions(string accNo)
            {
                return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLDTL WHERE AccNo=?", accNo) > 0;
            }

            public override bool IsAccountHasOpeningTransactions(string accNo)
            {
                return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM OBDTL WHERE AccNo=?", accNo) > 0;
            }

            /// <summary>
            /// Only rows with a non-zero amount in one of the four amount columns count, so a
            /// period balance row with all zeros does not count as a balance.
            /// </summary>
            public override bool IsAccountHasPBalance(string accNo)
            {
                return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM PBalance WHERE (DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0) AND AccNo=?", accNo)) > 0;
            }

            public override bool IsAccountHasOpeningBalance(string accNo)
            {
                return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM OBalance WHERE (DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0) AND AccNo=?", accNo)) > 0;
            }

            public override bool IsAccountExists(string accNo)
            {
                return (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLMast WHERE AccNo=?", accNo) > 0;
            }

            /// <summary>
            /// Matches either side of the link, so both the fixed-asset and the depreciation
            /// account find their shared row.
            /// </summary>
            public override DataRow GetAssetLinkRow(string accNo)
            {
                return myDBSetting.GetFirstDataRow("SELECT * FROM AssetLink WHERE AssetAccNo=@accNo OR AssetDeprnAccNo=@accNo", new SqlParameter("@accNo", accNo));
            }

            public override DataRow GetStockSetRow(string accNo)
            {
                return myDBSetting.GetFirstDataRow("SELECT * FROM StockSet WHERE BalanceStock=@accNo OR OpenStock=@accNo OR CloseStock=@accNo", new SqlParameter("@accNo", accNo));
            }

            /// <summary>
            /// Only direct self-links (A points to A) are cleared. A longer chain such as A to B to
            /// A is left unchanged.
            /// </summary>
            internal override void RemoveSelfCircleLinks()
            {
                myDBSetting.ExecuteNonQuery("UPDATE GLMAST Set ParentAccNo=NULL WHERE AccNo=ParentAccNo");
            }

            /// <summary>
            /// Candidate parents: same account type, no special type, not a debtor or creditor
            /// account, and without GL detail lines, opening detail lines or non-zero period or
            /// opening balances.
            /// </summary>
            protected override DataTable GetSelectedParentAccountData(string accType)
            {
                string SQLStatement = @"SELECT * FROM GLMAST WHERE AccType=? AND ISNULL(SpecialAccType, '')=''
AND AccNo NOT IN (SELECT AccNo FROM Debtor)
AND AccNo NOT IN (SELECT AccNo FROM Creditor)
AND AccNo NOT IN (SELECT DISTINCT AccNo FROM GLDTL)
AND AccNo NOT IN (SELECT DISTINCT AccNo FROM PBalance WHERE DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0)
AND AccNo NOT IN (SELECT DISTINCT AccNo FROM OBalance WHERE DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0)
AND AccNo NOT IN (SELECT DISTINCT AccNo FROM OBDTL)
ORDER BY AccNo";
                return myDBSetting.GetDataTable(SQLStatement, false, accType);
            }

            /// <summary>
            /// The table is cleared before loading, so it is replaced rather than appended to.
            /// Debtor and creditor accounts are left out by the subqueries.
            /// </summary>
            internal override void LoadGLMastData(DataTable table, string accType)
            {
                table.Clear();
                string SQLStatement;

                // An empty type loads every account. ISNULL turns a missing parent into '', which
                // IsAccountChildren reads as "top level".
                if (accType.Length == 0)
                {
                    SQLStatement = @"SELECT AccNo AS ViewAccNo, ISNULL(ParentAccNo, '') AS ViewParentAccNo, * FROM GLMAST 
WHERE AccNo NOT IN (SELECT AccNo FROM Debtor) 
AND AccNo NOT IN (SELECT AccNo FROM Creditor) 
ORDER BY ViewAccNo ASC";
                    myDBSetting.LoadDataTable(table, SQLStatement, false);
                }
                else
                {
                    SQLStatement = @"SELECT AccNo AS ViewAccNo, ISNULL(ParentAccNo, '') AS ViewParentAccNo, * FROM GLMAST 
WHERE AccType=? 
AND AccNo NOT IN (SELECT AccNo FROM Debtor) 
AND AccNo NOT IN (SELECT AccNo FROM Creditor) 
ORDER BY ViewAccNo ASC";
                    myDBSetting.LoadDataTable(table, SQLStatement, false, accType);
                }
            }

            /// <summary>
            /// Clears the whole DataSet and loads two tables under the constant names that
            /// SaveGLMastPaymentMethodData later looks up.
            /// </summary>
            internal override void LoadGLMastPaymentMethodData(DataSet ds)
            {
                ds.Clear();
                myDBSetting.LoadDataSet(ds, GLMastTableName, "SELECT * FROM GLMast", false);
                myDBSetting.LoadDataSet(ds, PaymentMethodTableName, "SELECT * FROM PaymentMethod", false);
            }

            /// <summary>
            /// Left outer joins keep a link row even when one of its accounts no longer exists in
            /// GLMAST; the description from that join is then null.
            /// </summary>
            internal override DataTable GetFixedAssetLinkTable()
            {
                return myDBSetting.GetDataTable("SELECT A.*, B.Description as AssetDesc, C.Description as AssetDeprnDesc FROM AssetLink A LEFT OUTER JOIN GLMAST B ON A.AssetAccNo=B.AccNo LEFT OUTER JOIN GLMAST C ON A.AssetDeprnAccNo=C.AccNo", false);
            }

            internal override void SaveFixedAssetLinkTable(DataTable table)
            {
                myDBSetting.SimpleSaveDataTable(table, SaveAssetLinkDataSQL);
            }

            internal override DataTable GetStockLinkTable()
            {
                return myDBSetting.GetDataTable("SELECT A.*, B.Description as OpenStockDesc, C.Description as CloseStockDesc, D.Description AS BalanceStockDesc FROM StockSet A LEFT OUTER JOIN GLMAST B ON A.OpenStock=B.AccNo LEFT OUTER JOIN GLMAST C ON A.CloseStock=C.AccNo LEFT OUTER JOIN GLMAST D ON A.BalanceStock=D.AccNo", false);
            }

            internal override void SaveStockLinkTable(DataTable table)
            {
                myDBSetting.SimpleSaveDataTable(table, SaveStockSetDataSQL);
            }

            internal override void LoadGLMastAssetLinkData(DataSet ds)
            {
                ds.Clear();
                myDBSetting.LoadDataSet(ds, GLMastTableName, "SELECT * FROM GLMast", false);
                myDBSetting.LoadDataSet(ds, "AssetLink", "SELECT * FROM AssetLink", false);
            }

            internal override void LoadGLMastStockSetData(DataSet ds)
            {
                ds.Clear();
                myDBSetting.LoadDataSet(ds, GLMastTableName, "SELECT * FROM GLMast", false);
                myDBSetting.LoadDataSet(ds, "StockSet", "SELECT * FROM StockSet", false);
            }

            /// <summary>
            /// Both tables are written through one transaction object, GLMast first, and Commit is
            /// reached only if both saves return. The method returns true on every path that does
            /// not throw.
            /// </summary>
            internal override bool SaveGLMastPaymentMethodData(DataSet ds)
            {
                using (DBSetting newDBSetting = this.myDBSetting.StartTransaction())
                {
                    newDBSetting.SimpleSaveDataTable(ds.Tables[GLMastTableName], SaveGLMastDataSQL);
                    newDBSetting.SimpleSaveDataTable(ds.Tables[PaymentMethodTableName], SavePaymentMethodDataSQL);
                    newDBSetting.Commit();
                }
                return true;
            }

            internal override bool SaveGLMastAssetLinkData(DataSet ds)
            {
                using (DBSetting newDBSetting = this.myDBSetting.StartTransaction())
                {
                    newDBSetting.SimpleSaveDataTable(ds.Tables[GLMastTableName], SaveGLMastDataSQL);
                    newDBSetting.SimpleSaveDataTable(ds.Tables["AssetLink"], SaveAssetLinkDataSQL);
                    newDBSetting.Commit();
                }
                return true;
            }

            internal override bool SaveGLMastStockSetData(DataSet ds)
            {
                using (DBSetting newDBSetting = this.myDBSetting.StartTransaction())
                {
                    newDBSetting.SimpleSaveDataTable(ds.Tables[GLMastTableName], SaveGLMastDataSQL);
                    newDBSetting.SimpleSaveDataTable(ds.Tables["StockSet"], SaveStockSetDataSQL);
                    newDBSetting.Commit();
                }
                return true;
            }

            internal override bool SaveData(DataTable table)
            {
                myDBSetting.SimpleSaveDataTable(table, SaveGLMastDataSQL);
                return true;
            }

            /// <summary>
            /// An unknown account type throws instead of answering false.
            /// </summary>
            public override bool IsBSTypeAccount(string accType)
            {
                object result = myDBSetting.ExecuteScalar("SELECT IsBSType FROM AccType WHERE AccType=@AccType", new SqlParameter("@AccType", accType));
                if (result == null)
                    throw new Exception("Invalid Account Type " + accType);
                else
                    return CYDETOR.Data.Convert.TextToBoolean(result);
            }

            public override string GetAccTypeDescription(string accType)
            {
                object result = myDBSetting.ExecuteScalar("SELECT Description FROM AccType WHERE AccType=?", accType);
                if (result == null)
                    return "";

                return result.ToString();
            }

            protected override DataTable GetAccTypeTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM AccType", true);
            }

            /// <summary>
            /// The lookup fails with a localized message when the account does not exist. Its
            /// special type then picks which dependent rows are removed with it.
            /// </summary>
            public override void DeleteAccount(string accNo)
            {
                DataRow accNoRow = myDBSetting.GetFirstDataRow("SELECT * FROM GLMast WHERE AccNo=?", accNo);
                if (accNoRow == null)
                    throw new StandardApplicationException(
                        Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNo, accNo));
                // A null special type becomes an empty string and then Normal, so it is routed to
                // DeleteNormalAccount.
                SpecialAccType sType = ObjectToSpecialAccType(accNoRow["SpecialAccType"].ToString());

                // Tax audit detail rows dated before this fiscal-year start take part in the
                // cleanup below.
                DateTime fiscalYearDate = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate;


                try
                {
                    using (DBSetting newDBSetting = myDBSetting.StartTransaction())
                    {
                        // Opening and period balances of the account are deleted inside the same
                        // transaction as the account itself.
                        newDBSetting.ExecuteNonQuery("DELETE FROM OBalance WHERE AccNo=?", accNo);
                        newDBSetting.ExecuteNonQuery("DELETE FROM PBalance WHERE AccNo=?", accNo);
                        // Removes audit detail rows that reference this account, have no surviving
                        // TaxTrans row, are dated before the fiscal-year start and whose Action is
                        // not 2.
                        newDBSetting.ExecuteNonQuery("DELETE FROM TaxTransAuditDTL WHERE TaxTransKey NOT IN (Select TaxTransKey From TaxTrans) AND TaxDate < ? AND Action != 2 AND (TaxableAccNo = ? OR TaxAccNo = ?)", fiscalYearDate, accNo, accNo);
                        // Removes Action 3 rows that meet the same age and missing-TaxTrans tests
                        // and are paired with an Action 2 row for this account. Pairs share
                        // TaxTransAuditKey and TaxTransKey.
                        newDBSetting.ExecuteNonQuery("DELETE TaxTransAuditDTL FROM TaxTransAuditDTL A WHERE A.TaxTransKey NOT IN (Select TaxTransKey From TaxTrans) AND A.TaxDate < ? AND A.Action = 3 AND Exists(SELECT 1 FROM TaxTransAuditDTL B WHERE B.Action = 2 and A.TaxTransAuditKey = B.TaxTransAuditKey and A.TaxTransKey = B.TaxTransKey AND (B.TaxableAccNo = ? OR B.TaxAccNo = ?))", fiscalYearDate, accNo, accNo);
                        // Then removes any Action 2 row left without an Action 3 partner. This
                        // statement is not limited to this account or to a date.
                        newDBSetting.ExecuteNonQuery("DELETE TaxTransAuditDTL FROM TaxTransAuditDTL A WHERE A.Action = 2 AND Not Exists(SELECT 1 FROM TaxTransAuditDTL B WHERE B.Action = 3 and A.TaxTransAuditKey = B.TaxTransAuditKey and A.TaxTransKey = B.TaxTransKey)");
                        // Finally drops audit headers that no longer have any detail rows.
                        newDBSetting.ExecuteNonQuery("DELETE FROM TaxTransAudit WHERE TaxTransAuditKey NOT IN (Select TaxTransAuditKey From TaxTransAuditDTL)");

                        // Payment-type accounts (bank, cash, deposit, others) also lose their
                        // PaymentMethod rows. Fixed-asset and stock accounts also lose their link
                        // rows. Anything unlisted goes to DeleteNormalAccount.
                        if (sType == SpecialAccType.Bank || sType == SpecialAccType.Cash || sType == SpecialAccType.Deposit || sType == SpecialAccType.Others)
                            DeletePaymentMethod(newDBSetting, accNo);
                        else if (sType == SpecialAccType.FixedAsset)
                            DeleteFixedAssetAccount(newDBSetting, accNo);
                        else if (sType == SpecialAccType.AccumulatedDepreciation)
                            DeleteAccumulatedDepreciationAccount(newDBSetting, accNo);
                        else if (sType == SpecialAccType.OpenStock)
                            DeleteOpenStockAccount(newDBSetting, accNo);
                        else if (sType == SpecialAccType.CloseStock)
                            DeleteCloseStockAccount(newDBSetting, accNo);
                        else if (sType == SpecialAccType.BalanceStock)
                            DeleteBalanceStockAccount(newDBSetting, accNo);
                        else if (sType == SpecialAccType.Debtor)
                        {
                            // Debtor and creditor accounts are refused inside the transaction,
                            // before Commit is reached.
                            throw new StandardApplicationException(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_ProhibitedDeleteDebtorAcc));
                        }
                        else if (sType == SpecialAccType.Creditor)
                        {
                            throw new StandardApplicationException(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_ProhibitedDeleteCreditorAcc));
                        }
                        else
                            DeleteNormalAccount(newDBSetting, accNo);

                        newDBSetting.Commit();
                    }
                }
                catch (MissingMasterDataException ex)
                {
                    // A missing-master error raised by the database layer becomes a message that
                    // names the dependent table. StandardApplicationException thrown above is not
                    // caught here and passes through unchanged.
                    throw new StandardApplicationException(
                        Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseHasBeenUsed,
                        accNo, DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }
            /// <summary>
            /// Removes only the GLMast row; balances and tax audit rows have already been handled
            /// by DeleteAccount.
            /// </summary>
            private void DeleteNormalAccount(DBSetting newDBSetting, string accNo)
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
            }

            /// <summary>
            /// PaymentMethod rows pointing at the account are deleted before the account itself.
            /// </summary>
            private void DeletePaymentMethod(DBSetting newDBSetting, string accNo)
            {
                try
                {
                    newDBSetting.ExecuteNonQuery("DELETE FROM PaymentMethod WHERE BankAccount=?", accNo);
                    newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
                    newDBSetting.Commit();
                }
                catch (MissingMasterDataException ex)
                {
                    // Only an error whose ColumnName is "PaymentMethod" (case-insensitive) gets
                    // the payment-specific message. Any other error is rethrown for
                    // DeleteAccount's handler.
                    if (String.Compare(ex.ColumnName, "PaymentMethod", true) == 0)
                        throw new StandardApplicationException(
                            Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseLinkedPaymentHasBeenUsed,
                            accNo, DataHelper.GetDisplayName(ex.DepentByTableName)));
                    else
                        throw;
                }
            }

            /// <summary>
            /// Only the AssetLink row is removed; the paired depreciation account stays in GLMast
            /// without its link.
            /// </summary>
            private void DeleteFixedAssetAccount(DBSetting newDBSetting, string accNo)
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM AssetLink WHERE AssetAccNo=?", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
            }

            private void DeleteAccumulatedDepreciationAccount(DBSetting newDBSetting, string accNo)
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM AssetLink WHERE AssetDeprnAccNo=?", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
                newDBSetting.Commit();
            }

            /// <summary>
            /// The open, close and balance stock deletes share one order: StockPBalance rows for
            /// the set, then the StockSet row, then the account.
            /// </summary>
            private void DeleteOpenStockAccount(DBSetting newDBSetting, string accNo)
            {
                // Deleting any one stock account removes its whole StockSet row. The other two
                // accounts in the set remain in GLMast without a set.
                newDBSetting.ExecuteNonQuery("DELETE FROM StockPBalance WHERE StockSetKey IN (SELECT StockSetKey FROM StockSet WHERE OpenStock=?)", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM StockSet WHERE OpenStock=?", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
                newDBSetting.Commit();
            }

            private void DeleteCloseStockAccount(DBSetting newDBSetting, string accNo)
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM StockPBalance WHERE StockSetKey IN (SELECT StockSetKey FROM StockSet WHERE CloseStock=?)", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM StockSet WHERE CloseStock=?", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
                newDBSetting.Commit();
            }

            private void DeleteBalanceStockAccount(DBSetting newDBSetting, string accNo)
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM StockPBalance WHERE StockSetKey IN (SELECT StockSetKey FROM StockSet WHERE BalanceStock=?)", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM StockSet WHERE BalanceStock=?", accNo);
                newDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", accNo);
                newDBSetting.Commit();
            }
        }

        #endregion
    }
}
