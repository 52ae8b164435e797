/*
 * Displays the general-ledger chart of accounts as a DevExpress tree with up-to-date balances, and
 * lets the user create, edit, delete, move, find, drill into and print accounts. The constructor
 * gathers the settings objects, the tax-type registry flag and an access-right listener. Load
 * configures the controls while myInFormInitialize suppresses reloads, then calls ReloadGLMast.
 * ReloadGLMast fills dtGLMast through AccountCommand, adds one synthetic root row per account
 * type, hangs parentless rows under those roots and then fills the balance columns. Every child
 * dialog that returns OK and every confirmed drag-drop ends with another ReloadGLMast, so
 * dtGLMast, bound to tlGLMast through ViewAccNo/ViewParentAccNo, is the state that all handlers
 * share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraPivotGrid;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
	[CYDETOR.Application.SingleInstanceThreadForm()]
    public class FormAccountMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Loads, saves and deletes accounts and answers the transaction and balance checks; the
        /// same instance is passed to every child dialog this form opens.
        /// </summary>
        private AccountCommand myAccountCommand;
        /// <summary>
        /// Builds the account-type drop-down used by lookupAccTypeFilter in SetupControls.
        /// </summary>
        private TelroNex.XtraUtils.LookupEditBuilder.AccTypeLookupEditBuilder myAccTypeLookupEdit;
        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance that the constructor
        /// registered.
        /// </summary>
        private TelroNex.Authentication.AccessRightListenerDelegate myAccessRightDelegate;
        /// <summary>
        /// Node where FindAccount last found a match; when a search starts on this node it first
        /// steps one node forward, so repeated F3 presses move on to the next match.
        /// </summary>
        private TreeListNode myLastFoundNode;
        private DBSetting myDBSetting;
        /// <summary>
        /// Supplies the report builder, design and report-option actions used by the bar menu
        /// items.
        /// </summary>
        private PrintChartOfAccountHelper myFormHelper;
        /// <summary>
        /// True only while Load runs SetupControls and InitFormControls; ReloadGLMast returns at
        /// once while it is set, so change events fired by setting default control values do not
        /// load data early.
        /// </summary>
        private bool myInFormInitialize;
        /// <summary>
        /// Earliest allowed up-to-date date; used to clamp dateEditUpToDate and as the start of
        /// balance drill-downs.
        /// </summary>
        private DateTime myActualDataStartDate;
        protected TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private System.Data.DataSet dsAccMaint;
        private System.Data.DataTable dtCurrency;
        /// <summary>
        /// Table bound to tlGLMast. The designer declares only ViewAccNo (primary key, non-null),
        /// ViewBalance, ViewParentAccNo and ViewLocalBalance; the other columns this form reads,
        /// such as AccNo, AccType, ParentAccNo and SpecialAccType, come from outside the designer.
        /// </summary>
        private System.Data.DataTable dtGLMast;
        private System.Data.DataColumn dataColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColCurrencyCode;
        private System.Data.DataColumn dataColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColViewAccNo;
        private System.Data.DataColumn dataColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColViewBalance;
        private System.Data.DataSet dsAccountMaintenance;
        private System.Data.DataTable dataTable1;
        private System.Data.DataTable dataTable2;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColCashFlowCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTextEditCashFlowCategory;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDesc2;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barBtnMaintainFixedAssetLinks;
        private DevExpress.XtraBars.BarButtonItem barBtnMaintainStockLink;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColSpecialAccType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColViewLocalBalance;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn7;
        private DevExpress.XtraEditors.PanelControl pnlTitle;
        private DevExpress.XtraEditors.PanelControl pnlControl;
        private DevExpress.XtraEditors.GroupControl grpNewAcc;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnNewFixedAsset;
        private DevExpress.XtraEditors.SimpleButton btnNewBank;
        private DevExpress.XtraEditors.SimpleButton btnNewStock;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraTreeList.TreeList tlGLMast;
        private DevExpress.XtraEditors.LookUpEdit lookupAccTypeFilter;
        private DevExpress.XtraEditors.CheckEdit chkShowAllAccounts;
        private DevExpress.XtraEditors.SimpleButton btnNewNormal;
        private DevExpress.XtraEditors.SimpleButton btnNewRetainedEarning;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.DateEdit dateEditUpToDate;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnNewCreditorControl;
        private DevExpress.XtraEditors.SimpleButton btnNewDebtorControl;
        private DevExpress.XtraEditors.TextEdit edtFind;
        private System.Windows.Forms.Label lblFind;
        private TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColInputTaxType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColOutputTaxType;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColTariffCode;

        /// <summary>
        /// Defaults to true and keeps that value when the registry read in the constructor throws,
        /// so the tax columns stay visible on failure.
        /// </summary>
        private bool useTaxType = true;

        #region Constructor

        /// <summary>
        /// Runs before Load: it resolves the per-database settings, authentication and fiscal-year
        /// objects and creates the AccountCommand that the rest of the form uses.
        /// </summary>
        public FormAccountMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
            myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = new PrintChartOfAccountHelper(myDBSetting);

            // Cached once; the up-to-date date validation and the balance drill-down both compare
            // against this value.
            myActualDataStartDate = TelroNex.Common.FiscalYear.GetOrCreate(dbSetting).ActualDataStartDate;

            myAccountCommand = AccountCommand.Create(dbSetting);

            // Any exception while reading the UseTaxType registry entry is swallowed, leaving
            // useTaxType at its default of true.
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
            }
            catch
            {
            }

            // Applied once now for the current rights, then registered as a listener so the Design
            // Report item follows later access-right changes; Dispose unregisters it.
            RefreshDesignReport();
            myAccessRightDelegate = new TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport);
            myUserAuthentication.AccessRight.AddListener(myAccessRightDelegate);

            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Account_Maintenance.htm");

            // Writes an activity-stream entry recording that the current login user opened this
            // window.
            TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(AccountMaintenanceStringId.OpenedAccountMaintenanceWindow,
                    myUserAuthentication.LoginUserID), "");
        }

        #endregion Constructor


        #region Form event

        /// <summary>
        /// Setup runs inside try/finally so myInFormInitialize is cleared even if setup throws;
        /// otherwise every later ReloadGLMast would return without loading.
        /// </summary>
        private void FormAccountMaintenance_Load(object sender, EventArgs e)
        {
            myInFormInitialize = true;
            try
            {
                SetupControls();
                InitFormControls();
            }
            finally
            {
                myInFormInitialize = false;
            }

            // Applies the saved tree layout customisation for this form and sets the page header
            // used when the tree is printed.
            new TelroNex.XtraUtils.CustomizeTreeListLayout(myDBSetting, Name, tlGLMast).PageHeader = Localizer.GetString(AccountMaintenanceStringId.Code_AccountMaintenanceTreeList);

            edtFind.ToolTip = Localizer.GetString(AccountMaintenanceStringId.ShowMessage_FindText);

            // Defaults to today but never earlier than the actual data start date; for example, a
            // start date after today moves the default up to that start date.
            dateEditUpToDate.DateTime = DateTime.Today;
            if (dateEditUpToDate.DateTime < myActualDataStartDate)
            {
                dateEditUpToDate.DateTime = myActualDataStartDate;
            }

            // First real load, made only after myInFormInitialize has been cleared.
            ReloadGLMast();
        }

        /// <summary>
        /// Adapts the window to the licensed modules and the tax setting, then sets the default
        /// filter and the tree's key fields; runs while myInFormInitialize is true.
        /// </summary>
        private void SetupControls()
        {
            // The bank button gets a bank-and-cash caption in the express edition, or when the POS
            // account module is enabled without the GL module.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                || (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSAccount.Enable
                    && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.GL.Enable))
            {
                btnNewBank.Text = Localizer.GetString(AccountMaintenanceStringId.Code_BankAndCash);
            }

            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                // A VisibleIndex of -1 hides the column; FindAccount also tests VisibleIndex, so
                // hidden columns are skipped by the search.
                tlColCurrencyCode.VisibleIndex = -1;
            }

            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedFinancialReport.Enable)
            {
                tlColCashFlowCategory.VisibleIndex = -1;
            }

            if (!this.useTaxType)
            {
                this.tlColInputTaxType.VisibleIndex = -1;
                this.tlColOutputTaxType.VisibleIndex = -1;
                this.tlColTariffCode.VisibleIndex = -1;
            }

            myAccTypeLookupEdit = new TelroNex.XtraUtils.LookupEditBuilder.AccTypeLookupEditBuilder();
            myAccTypeLookupEdit.BuildLookupEdit(lookupAccTypeFilter.Properties, myAccountCommand.myDBSetting, false);
            lookupAccTypeFilter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            lookupAccTypeFilter.Properties.DisplayMember = "Description";
            // Setting the default type fires EditValueChanged, whose ReloadGLMast call is ignored
            // because myInFormInitialize is still true.
            lookupAccTypeFilter.EditValue = "CA";

            // The tree hierarchy uses the view keys, so synthetic root rows and parentless
            // accounts can be linked, while the account-number column shows the real AccNo, which
            // is blank for root rows.
            tlGLMast.KeyFieldName = "ViewAccNo";
            tlGLMast.ParentFieldName = "ViewParentAccNo";
            tlColViewAccNo.FieldName = "AccNo";
            // If this changes the value, CheckedChanged disables the type lookup and requests a
            // reload that the initialisation guard ignores.
            chkShowAllAccounts.Checked = true;
        }

        /// <summary>
        /// Registers both balance columns as currency-formatted fields and applies date formatting
        /// to the up-to-date editor.
        /// </summary>
        private void InitFormControls()
        {
            TelroNex.XtraUtils.FormControlUtil controlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            controlUtil.AddField("ViewBalance", "Currency");
            controlUtil.AddField("ViewLocalBalance", "Currency");
            controlUtil.InitControls(this);
            controlUtil.SetupRepositoryItem(dateEditUpToDate.Properties, "Date");
        }

        #endregion Form event


        #region Handler

        /// <summary>
        /// Reloads only when the lookup shows text, then re-enables the command panel that
        /// chkShowAllAccounts_CheckedChanged may have disabled.
        /// </summary>
        private void lookupAccTypeFilter_EditValueChanged(object sender, EventArgs e)
        {
            if (lookupAccTypeFilter.Text.Length > 0)
            {
                ReloadGLMast();
                pnlControl.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds dtGLMast and rebinds the tree. In "show all" mode it loads every account plus
        /// one root per account type; otherwise it loads only the type selected in the lookup.
        /// Focus is restored by visible position, not by node, because rebinding recreates the
        /// nodes, so after an insert or delete the same position can point at a different account.
        /// </summary>
        private void ReloadGLMast()
        {
            // Skips loading during Load's setup phase; see myInFormInitialize.
            if (myInFormInitialize)
            {
                return;
            }

            TreeListNode selectedNode = tlGLMast.FocusedNode;
            int nodeVisibleIndex = tlGLMast.GetVisibleIndexByNode(selectedNode);

            // The tree is detached and node reloading is locked while the table is refilled, so
            // the control does not rebuild for each row change.
            tlGLMast.DataSource = null;
            tlGLMast.LockReloadNodes();
            try
            {
                if (chkShowAllAccounts.Checked)
                {
                    myAccountCommand.LoadGLMastData(dtGLMast);
                    foreach (DataRow row in myAccountCommand.AccTypeTable.Rows)
                    {
                        AddRootAccType(row["AccType"].ToString(), row["Description"].ToString(), row["Desc2"].ToString());
                    }
                }
                else
                {
                    // Maps the lookup's key back to its data-source row; nothing is loaded when no
                    // row matches the current value.
                    DataRowView row = ((DataRowView)lookupAccTypeFilter.Properties.GetDataSourceRowByKeyValue(lookupAccTypeFilter.EditValue));
                    if (row != null)
                    {
                        // DataRowCollection.Find requires AccTypeTable to have a primary key,
                        // which here must be the AccType column.
                        DataRow accTypeInsertRow = myAccountCommand.AccTypeTable.Rows.Find(row["AccType"].ToString());
                        if (accTypeInsertRow != null)
                        {
                            myAccountCommand.LoadGLMastData(dtGLMast, accTypeInsertRow["AccType"].ToString());
                            AddRootAccType(accTypeInsertRow["AccType"].ToString(), accTypeInsertRow["Description"].ToString(), accTypeInsertRow["Desc2"].ToString());
                        }
                    }
                }

                // Every row with no view parent receives the root key of its AccType, the same key
                // AddRootAccType stores as ViewAccNo, so top-level accounts appear under their
                // account-type node.
                foreach (DataRow row in dtGLMast.Select("(ViewParentAccNo = '') OR (ViewParentAccNo IS NULL)"))
                {
                    row["ViewParentAccNo"] = AccountCommand.ConvertToRootAccType(row["AccType"].ToString());
                }
                // Marks the display-only parent keys as unchanged, because the drag-drop path
                // later passes this whole table to SaveData.
                dtGLMast.AcceptChanges();

                // Balances are filled only after the hierarchy is complete, because the leaf test
                // in RefreshUpToDateBalance depends on the loaded rows.
                RefreshUpToDateBalance();
            }
            finally
            {
                // Runs even if loading throws: the tree is unlocked and rebound, fully expanded,
                // and focus returns to the remembered visible index.
                tlGLMast.UnlockReloadNodes();
                tlGLMast.DataSource = dtGLMast;
                tlGLMast.ExpandAll();
                tlGLMast.SetFocusedNode(tlGLMast.GetNodeByVisibleIndex(nodeVisibleIndex));
            }
        }

        /// <summary>
        /// Fills ViewBalance and ViewLocalBalance for leaf accounts only, using balances up to the
        /// date in dateEditUpToDate; root rows and accounts with children keep whatever values
        /// their cells already had.
        /// </summary>
        private void RefreshUpToDateBalance()
        {
            AccountBalance accountBalance = AccountBalance.Create(myAccountCommand.myDBSetting);
            DateTime upToDate = dateEditUpToDate.DateTime;

            TreeListNode selectedNode = tlGLMast.FocusedNode;
            int nodeVisibleIndex = tlGLMast.GetVisibleIndexByNode(selectedNode);

            tlGLMast.LockReloadNodes();
            // BeginLoadData suspends notifications, index maintenance and constraints while many
            // cells are written; EndLoadData in the finally block restores them even if a balance
            // lookup throws.
            dtGLMast.BeginLoadData();
            try
            {
                foreach (DataRow row in dtGLMast.Rows)
                {
                    // Skips synthetic type roots (AccNo is DBNull) and group accounts that are the
                    // ParentAccNo of another row.
                    if (IsRootAccount(row) || HasChildrenAccounts(row["AccNo"].ToString()))
                    {
                        continue;
                    }

                    Money accountBalanceValue = accountBalance.GetUpToDateBalance(row["AccNo"].ToString(), upToDate);

                    // The currency comparison ignores case. A local-currency account shows its
                    // local value in ViewBalance; any other account shows its foreign amount, with
                    // the local equivalent in ViewLocalBalance.
                    if (String.Compare(row["CurrencyCode"].ToString(), myGeneralSetting.LocalCurrencyCode, true) == 0)
                    {
                        // Zero balances are written as DBNull so the cell is blank. For example, a
                        // foreign account with Value 100 and LocalValue 420 shows 100 and 420, and
                        // a local account with LocalValue 0 shows two blank cells.
                        if (accountBalanceValue.LocalValue != 0)
                        {
                            row["ViewBalance"] = accountBalanceValue.LocalValue;
                        }
                        else
                        {
                            row["ViewBalance"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        if (accountBalanceValue.Value != 0)
                        {
                            row["ViewBalance"] = accountBalanceValue.Value;
                        }
                        else
                        {
                            row["ViewBalance"] = DBNull.Value;
                        }
                    }

                    if (accountBalanceValue.LocalValue != 0)
                    {
                        row["ViewLocalBalance"] = accountBalanceValue.LocalValue;
                    }
                    else
                    {
                        row["ViewLocalBalance"] = DBNull.Value;
                    }
                }

                // Balance writes are display-only, so they are accepted and do not count as
                // pending row changes.
                dtGLMast.AcceptChanges();
            }
            finally
            {
                dtGLMast.EndLoadData();

                tlGLMast.UnlockReloadNodes();
                tlGLMast.SetFocusedNode(tlGLMast.GetNodeByVisibleIndex(nodeVisibleIndex));
            }
        }

        /// <summary>
        /// Colours rows by kind: account-type root rows use Moccasin/Maroon and special accounts
        /// use Lavender/Navy. The focused node is left alone so the tree's own focus appearance
        /// still shows.
        /// </summary>
        private void tlGLMast_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(e.Node));

            if (e.Node != null && tlGLMast.FocusedNode != null && (e.Node).Id == tlGLMast.FocusedNode.Id)
            {
                return;
            }

            if (dataRow != null)
            {
                //For Group Title
                if (dataRow["AccNo"].ToString() == "")
                {
                    e.Appearance.BackColor = Color.Moccasin;
                    e.Appearance.ForeColor = Color.Maroon;
                }

                //For SpecialAcc
                if (dataRow["SpecialAccType"].ToString() != "")
                {
                    e.Appearance.BackColor = Color.Lavender;
                    e.Appearance.ForeColor = Color.Navy;
                }
            }
        }

        /// <summary>
        /// Creates a normal account under the focused node, pre-filling account type, currency and
        /// cash-flow category from it; the grid reloads only when the dialog returns OK.
        /// </summary>
        private void btnNewNormal_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            // With nothing focused the parent is null and is replaced by an empty string; a
            // focused root row also yields an empty string, because its AccNo is DBNull.
            string viewParentAccNo = GetFocusedNodeAccNo();
            if (viewParentAccNo == null)
            {
                viewParentAccNo = "";
            }

            using (FormNormalAccounts formNormalAccount = new FormNormalAccounts(myAccountCommand, viewParentAccNo, GetFocusedNodeAccType(),
                GetFocusedNodeCurrencyCode(), GetFocusedNodeCashFlowCategory()))
            {
                if (formNormalAccount.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        private void btnNewFixedAsset_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            // Passes ViewAccNo rather than AccNo, so on a type root row the dialog receives the
            // root key instead of an empty account number.
            using (FormFixedAssets formFixedAssets = new FormFixedAssets(myAccountCommand, GetFocusedNodeViewAccNo()))
            {
                if (formFixedAssets.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        private void btnNewBank_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            // An empty first argument means a new account; the focused account's AccNo is passed
            // as the parent, the same role GetFocusedNodeParentAccNo fills when EditAccount opens
            // an existing bank account.
            using (FormBank formBank = new FormBank(myAccountCommand, "", GetFocusedNodeAccNo(),
                GetFocusedNodeAccType(), GetFocusedNodeSpecialAccType(), GetFocusedNodeCurrencyCode(), GetFocusedNodeCashFlowCategory()))
            {
                if (formBank.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        private void btnNewDebtorControl_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            // Debtor control accounts are created with fixed type "CA". The final argument is true
            // on every create path and false on the edit paths in EditAccount.
            using (FormSingleSpecialAccType formDebtorCtrl = new FormSingleSpecialAccType(myAccountCommand,
                GetFocusedNodeViewAccNo(), "CA", SpecialAccType.DebtorControl, "Create New Debtor Control Account", true))
            {
                if (formDebtorCtrl.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        private void btnNewCreditorControl_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            // Creditor control accounts are created with fixed type "CL".
            using (FormSingleSpecialAccType formCreditorCtrl = new FormSingleSpecialAccType(myAccountCommand,
                GetFocusedNodeViewAccNo(), "CL", SpecialAccType.CreditorControl, Localizer.GetString(AccountMaintStringId.CreateCreditorAccount), true))
            {
                if (formCreditorCtrl.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        private void btnNewStock_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            using (FormStocks formStocks = new FormStocks(myAccountCommand, GetFocusedNodeViewAccNo()))
            {
                if (formStocks.ShowDialog(this) == DialogResult.OK)
                {
                    ReloadGLMast();
                }
            }
        }

        /// <summary>
        /// Allows at most one retained-earning account: the dialog opens only when
        /// HasRetainedEarningAccount is false; otherwise an existing-account message is shown.
        /// </summary>
        private void btnNewRetainedEarning_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_NEW", true))
            {
                return;
            }

            if (!myAccountCommand.HasRetainedEarningAccount())
            {
                using (FormSingleSpecialAccType formRetained = new FormSingleSpecialAccType(myAccountCommand,
                    GetFocusedNodeViewAccNo(), "RE", SpecialAccType.RetainedEarning, Localizer.GetString(AccountMaintStringId.CreateRetainedEarningAccount), true))
                {
                    if (formRetained.ShowDialog(this) == DialogResult.OK)
                    {
                        ReloadGLMast();
                    }
                }
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(AccountMaintenanceStringId.ShowMessage_RetainedEarningAccountExist));
            }
        }

        /// <summary>
        /// Only AppException is turned into an error message; any other exception from EditAccount
        /// propagates out of the click handler.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_EDIT", true))
            {
                return;
            }

            try
            {
                EditAccount();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// As with edit, only AppException from DeleteAccount is shown to the user; other
        /// exceptions propagate.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_DELETE", true))
            {
                return;
            }

            try
            {
                DeleteAccount();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The wait cursor covers creation of the print dialog; the previous cursor is put back
        /// after the dialog closes.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            using (FormPrintChartOfAccount formPrintChartOfAccount = new FormPrintChartOfAccount(myDBSetting))
            {
                formPrintChartOfAccount.ShowDialog(this);
            }

            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Chooses the edit dialog from the focused row's special account type code. No code means
        /// a normal account, edited only when AccNo is non-empty, so a type root row does nothing.
        /// The bank codes open FormBank; the listed special codes open FormSingleSpecialAccType
        /// with a matching caption; any other code opens nothing.
        /// </summary>
        private void EditAccount()
        {
            string accNo = GetFocusedNodeAccNo();
            string accType = GetFocusedNodeAccType();
            string specialAccType = GetFocusedNodeSpecialAccType();

            // GetFocusedNodeSpecialAccType turns an empty code into null, so both forms are
            // tested.
            if (specialAccType == "" || specialAccType == null)
            {
                if (accNo != "")
                {
                    using (FormSingleSpecialAccType formNormalAccount = new FormSingleSpecialAccType(myAccountCommand,
                        GetFocusedNodeViewAccNo(), GetFocusedNodeAccType(), AccountCommand.ObjectToSpecialAccType(specialAccType), Localizer.GetString(AccountMaintStringId.EditNormalAccount), false))
                    {
                        if (formNormalAccount.ShowDialog(this) == DialogResult.OK)
                        {
                            ReloadGLMast();
                        }
                    }
                }
            }
            else if (specialAccType == "SBK" || specialAccType == "SCH" || specialAccType == "SDP" || specialAccType == "SOP")
            {
                // Editing passes the existing accNo and the row's real ParentAccNo, unlike
                // btnNewBank_Click, which passes an empty accNo and the focused AccNo as parent.
                using (FormBank formBank = new FormBank(myAccountCommand, accNo, GetFocusedNodeParentAccNo(),
                    GetFocusedNodeAccType(), GetFocusedNodeSpecialAccType(), GetFocusedNodeCurrencyCode(), GetFocusedNodeCashFlowCategory()))
                {
                    if (formBank.ShowDialog(this) == DialogResult.OK)
                    {
                        ReloadGLMast();
                    }
                }
            }
            else if (specialAccType == "SFA" || specialAccType == "SAD" || specialAccType == "SDC" || specialAccType == "SCC"
                || specialAccType == "SRE" || specialAccType == "SBS" || specialAccType == "SOS" || specialAccType == "SCS")
            {
                string formCaption;
                if (specialAccType == "SDC")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditDebtorControl);
                }
                else if (specialAccType == "SCC")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditCreditorControl);
                }
                else if (specialAccType == "SRE")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditRetainedEarning);
                }
                else if (specialAccType == "SBS")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditBalanceStock);
                }
                else if (specialAccType == "SCS")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditCloseStock);
                }
                else if (specialAccType == "SOS")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditOpenStock);
                }
                else if (specialAccType == "SFA")
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditFixedAsset);
                }
                else 
                {
                    formCaption = Localizer.GetString(AccountMaintenanceStringId.Code_EditAccumulatedDepreciation);
                }
                using (FormSingleSpecialAccType formSpecialAccType = new FormSingleSpecialAccType(myAccountCommand,
                    GetFocusedNodeViewAccNo(), GetFocusedNodeAccType(), AccountCommand.ObjectToSpecialAccType(specialAccType), formCaption, false))
                {
                    if (formSpecialAccType.ShowDialog(this) == DialogResult.OK)
                    {
                        ReloadGLMast();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the focused account only after a fixed chain of checks: it must be a real leaf
        /// account, with no transactions, no opening transactions, no opening balance, no P
        /// balance, and not be a default account in the registry. The user must then confirm. On
        /// success the node is removed in place and focus moves to a neighbour, without a full
        /// reload.
        /// </summary>
        private void DeleteAccount()
        {
            // The neighbour is captured before deletion, while the focused node still exists to
            // navigate from.
            TreeListNode nearByNode = GetNearByNode();

            AccountNode accNode = GetFocusedAccountNode();
            if (accNode == null)
            {
                return;
            }
            // Synthetic account-type root rows have a DBNull AccNo and cannot be deleted.
            if (accNode.AccNo == DBNull.Value)
            {
                return;
            }

            // Only leaf accounts can be deleted; the leaf test is made through GL, not against
            // dtGLMast.
            if (!GL.Create(myDBSetting).IsLeafAccount(accNode.AccNo.ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseSubAcc,
                    accNode.AccNo.ToString(), accNode.Description));
                return;
            }

            if (myAccountCommand.IsAccountHasTransactions(accNode.AccNo.ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseTransactions,
                    accNode.AccNo.ToString(), accNode.Description));
                return;
            }

            if (myAccountCommand.IsAccountHasOpeningTransactions(accNode.AccNo.ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseARAPTransactions,
                    accNode.AccNo.ToString(), accNode.Description));
                return;
            }

            if (myAccountCommand.IsAccountHasOpeningBalance(accNode.AccNo.ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseOpeningBalance,
                    accNode.AccNo.ToString(), accNode.Description));
                return;
            }

            if (myAccountCommand.IsAccountHasPBalance(accNode.AccNo.ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseYearToDateBalance,
                    accNode.AccNo.ToString(), accNode.Description));
                return;
            }

            // Maps the registry IDs queried below to localized transaction-type names, used to say
            // which default the account is bound to.
            System.Collections.Hashtable regIDNameDic = new System.Collections.Hashtable();
            regIDNameDic.Add(264, Localizer.GetString(AccountMaintStringId.Sales));
            regIDNameDic.Add(265, Localizer.GetString(AccountMaintStringId.CashSale));
            regIDNameDic.Add(304, Localizer.GetString(AccountMaintStringId.SalesReturn));
            regIDNameDic.Add(296, Localizer.GetString(AccountMaintStringId.SalesDiscount));
            regIDNameDic.Add(268, Localizer.GetString(AccountMaintStringId.Purchase));
            regIDNameDic.Add(305, Localizer.GetString(AccountMaintStringId.PurchaseReturn));
            regIDNameDic.Add(301, Localizer.GetString(AccountMaintStringId.PurchaseDiscount));
            regIDNameDic.Add(369, Localizer.GetString(AccountMaintStringId.ARForfeited));
            regIDNameDic.Add(370, Localizer.GetString(AccountMaintStringId.ContraTemporary));
            regIDNameDic.Add(371, Localizer.GetString(AccountMaintStringId.APForfeited));
            DataTable registry = myDBSetting.GetDataTable(@"SELECT RegID, RegValue FROM REGISTRY WHERE RegID IN (264, 265, 304, 296, 268, 305, 301, 369, 370, 371)", true);
            // If any of these registry values equals the account number, deletion is refused. For
            // example, when the RegID 265 entry holds this AccNo, the message names the CashSale
            // string; an ID missing from the table yields an empty name.
            foreach (DataRow row in registry.Rows)
            {
                if (row["RegValue"].ToString() == accNode.AccNo.ToString())
                {
                    string transTypeName = "";
                    object transTypeVal = regIDNameDic[CYDETOR.Data.Convert.ToInt32(row["RegID"])];
                    if (transTypeVal != null)
                    {
                        transTypeName = transTypeVal.ToString();
                    }
                    AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableDeleteAccNoCauseDefaultAcc,
                        accNode.AccNo.ToString(), accNode.Description, transTypeName));
                    return;
                }
            }

            // Special account types get their own confirmation text and normal accounts get the
            // generic one; declining any prompt returns without deleting.
            if (accNode.SpecialAccType == SpecialAccType.FixedAsset)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_FixedAssetSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.AccumulatedDepreciation)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_FixedAssetAccumulatedSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.OpenStock)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_OpenStockSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.CloseStock)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_CloseStockSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.BalanceStock)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_BalanceStockSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.DebtorControl)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_DebtorControlSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.CreditorControl)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_CreditorControlSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (accNode.SpecialAccType == SpecialAccType.RetainedEarning)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_RetainedEarningSpecialAccConfirmation,
                    accNode.AccNo.ToString(), accNode.Description)))
                {
                    return;
                }
            }
            else if (!AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_DeleteConfirmation,
                accNode.AccNo.ToString(), accNode.Description)))
            {
                return;
            }

            // The database delete happens first; the tree node is removed and focus moves to the
            // neighbour afterwards.
            myAccountCommand.DeleteAccount(accNode.AccNo.ToString());
            
            tlGLMast.DeleteSelectedNodes();
            tlGLMast.FocusedNode = nearByNode;
        }

        /// <summary>
        /// Tests whether any row names aAccNo as its real ParentAccNo; the value is passed through
        /// ToSingleQuoteString before being placed in the quoted filter expression.
        /// </summary>
        private bool HasChildrenAccounts(string aAccNo)
        {
            if (dtGLMast.Select(string.Format("ParentAccNo='{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(aAccNo))).Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when any direct child of accNo (a row whose ParentAccNo is accNo) is a
        /// special account according to AccountCommand.IsSpecialAccType.
        /// </summary>
        private bool SpecialAccTypeInParentAccount(string accNo)
        {
            foreach (DataRow row in dtGLMast.Select(string.Format("ParentAccNo='{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(accNo))))
            {
                if (myAccountCommand.IsSpecialAccType(row))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Commits any pending tree edit into dtGLMast before passing the whole table to SaveData.
        /// </summary>
        private void SaveChanged()
        {
            tlGLMast.EndCurrentEdit();
            myAccountCommand.SaveData(dtGLMast);
        }
        #endregion Handler


        #region Operation

        /// <summary>
        /// Wraps the focused row in an AccountNode; returns null when no data record is focused.
        /// </summary>
        private AccountNode GetFocusedAccountNode()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));

            if (dataRow != null)
            {
                return new AccountNode(dataRow.Row);
            }
            return null;
        }

        /// <summary>
        /// Prefers the next visible node and falls back to the previous one; returns null when
        /// nothing is focused or the focused node has no visible neighbour.
        /// </summary>
        private TreeListNode GetNearByNode()
        {
            if (tlGLMast.FocusedNode == null)
            {
                return null;
            }

            TreeListNode nearByNode = tlGLMast.FocusedNode.NextVisibleNode;
            if (nearByNode == null)
            {
                nearByNode = tlGLMast.FocusedNode.PrevVisibleNode;
            }
            return nearByNode;
        }

        /// <summary>
        /// With no focused record, falls back to the key of the item currently shown in the type
        /// filter lookup.
        /// </summary>
        private string GetFocusedNodeAccType()
        {
            DataRowView dataRow = (DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode);
            if (dataRow != null)
            {
                return dataRow["AccType"].ToString();
            }
            return lookupAccTypeFilter.Properties.GetKeyValueByDisplayValue(lookupAccTypeFilter.Text).ToString();
        }

        /// <summary>
        /// Returns null when nothing is focused and an empty string for type root rows, whose AccNo
        /// is DBNull.
        /// </summary>
        private string GetFocusedNodeAccNo()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                return dataRow["AccNo"].ToString();
            }
            return null;
        }

        /// <summary>
        /// For type root rows this is the synthetic root key, not an account number.
        /// </summary>
        private string GetFocusedNodeViewAccNo()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                return dataRow["ViewAccNo"].ToString();
            }
            return null;
        }

        private string GetFocusedNodeDesc()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                return dataRow["Description"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Returns null for both an empty code and DBNull, since DBNull.ToString() is empty and is
        /// caught by the first test.
        /// </summary>
        private string GetFocusedNodeSpecialAccType()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                if (dataRow["SpecialAccType"].ToString() == "")
                {
                    return null;
                }
                if (dataRow["SpecialAccType"] != DBNull.Value)
                {
                    return dataRow["SpecialAccType"].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// An empty ParentAccNo (top-level account or root row) is reported as null.
        /// </summary>
        private string GetFocusedNodeParentAccNo()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                if (dataRow["ParentAccNo"].ToString() == "")
                {
                    return null;
                }
                return dataRow["ParentAccNo"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Falls back to the local currency when nothing is focused or the row has no currency, so
        /// dialogs always receive a currency code.
        /// </summary>
        private string GetFocusedNodeCurrencyCode()
        {
            string currencyCode = "";
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                currencyCode = dataRow["CurrencyCode"].ToString();
            }
            if (currencyCode.Length == 0)
            {
                currencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            return currencyCode;
        }

        private string GetFocusedNodeCashFlowCategory()
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
            if (dataRow != null)
            {
                return dataRow["CashFlowCategory"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Adds a synthetic root row keyed by ConvertToRootAccType(accType) and leaves AccNo as
        /// DBNull, which IsRootAccount and the deletion and drag rules rely on. A duplicate type
        /// would violate the unique constraint on ViewAccNo and throw.
        /// </summary>
        private void AddRootAccType(String accType, string desc, string desc2)
        {
            DataRow row = dtGLMast.NewRow();
            row["ViewAccNo"] = AccountCommand.ConvertToRootAccType(accType);
            row["Description"] = desc;
            row["Desc2"] = desc2;
            row["AccType"] = accType;
            dtGLMast.Rows.Add(row);
            dtGLMast.AcceptChanges();
        }

        /// <summary>
        /// Only synthetic type roots have a DBNull AccNo; a real account with an empty-string AccNo
        /// would not be treated as a root here.
        /// </summary>
        private bool IsRootAccount(DataRow row)
        {
            return row["AccNo"] == DBNull.Value;
        }

        /// <summary>
        /// Writes aAccType to the node's row through its DataRowView, then recurses into every
        /// child node, so the whole moved subtree takes the new account type.
        /// </summary>
        private void AutoSetDragDropChanges(DevExpress.XtraTreeList.Nodes.TreeListNode FocusNode, string aAccType)
        {
            ((DataRowView)tlGLMast.GetDataRecordByNode(FocusNode))["AccType"] = aAccType;

            if (FocusNode.HasChildren == true)
            {
                for (int i = 0; i < FocusNode.Nodes.Count; i++)
                {
                    AutoSetDragDropChanges(FocusNode.Nodes[i], aAccType);
                }
            }
        }

        #endregion Operation


        /// <summary>
        /// Handles dropping the focused account onto another node. Rules are checked in order: the
        /// target may not be special; an account with special children may not change type; a
        /// special account may change type only for the listed bank-family codes moving to CA or
        /// CL; the target must have no transactions or balances; currencies must be compatible. The
        /// user then confirms, the parent and type are updated, the table is saved and the tree
        /// reloaded.
        /// </summary>
        private void tlGLMast_DragDrop(object sender, DragEventArgs e)
        {
            DataRowView focusedRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));

            // Drag coordinates arrive in screen space and are converted to client space before the
            // hit test.
            TreeListHitInfo hitInfo = tlGLMast.CalcHitInfo(tlGLMast.PointToClient(new Point(e.X, e.Y)));

            DataRowView dropRow = ((DataRowView)tlGLMast.GetDataRecordByNode(hitInfo.Node));
            if (focusedRow == null || dropRow == null)
            {
                return;
            }

            if (myAccountCommand.IsSpecialAccType(dropRow.Row))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAnySpecialAcc,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString()));
                return;
            }

            // SpecialAccTypeInParentAccount looks at the dragged account's children, so an account
            // that holds special children keeps its account type.
            if (SpecialAccTypeInParentAccount(focusedRow["AccNo"].ToString()))
            {
                if (focusedRow["AccType"].ToString() != dropRow["AccType"].ToString())
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccountType,
                        focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccType"].ToString()));
                    return;
                }
            }

            if (myAccountCommand.IsSpecialAccType(focusedRow.Row))
            {
                if (focusedRow["AccType"].ToString() != dropRow["AccType"].ToString())
                {
                    string specialAccType = focusedRow["SpecialAccType"].ToString();
                    // Refused unless both conditions hold: the code is SBK, SDP or SOP, and the
                    // target type is CA or CL. For example, SBK moving to a CL account is allowed,
                    // while SFA moving to any other type is refused.
                    if (!(specialAccType == "SBK" || specialAccType == "SDP" || specialAccType == "SOP")
                        || (dropRow["AccType"].ToString() != "CA" && (dropRow["AccType"].ToString() != "CL")))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccountType,
                            focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccType"].ToString()));
                        return;
                    }
                }
            }

            // A target that already has postings, opening items or balances cannot become a parent
            // account.
            if (myAccountCommand.IsAccountHasTransactions(dropRow["AccNo"].ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccCauseTransactions,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
                return;
            }

            if (myAccountCommand.IsAccountHasOpeningTransactions(dropRow["AccNo"].ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccCauseARAPTransactions,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
                return;
            }

            if (myAccountCommand.IsAccountHasOpeningBalance(dropRow["AccNo"].ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccCauseOpeningBalance,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
                return;
            }

            if (myAccountCommand.IsAccountHasPBalance(dropRow["AccNo"].ToString()))
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_UnableMoveUnderAccCauseYearToDateBalance,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
                return;
            }

            string specialAccType1 = focusedRow["SpecialAccType"].ToString();
            // A bank-family account dropped onto a local-currency target skips the currency rule
            // entirely.
            if ((specialAccType1 == "SBK" || specialAccType1 == "SCH" || specialAccType1 == "SDP" || specialAccType1 == "SOP")
                && dropRow["CurrencyCode"].ToString() == myGeneralSetting.LocalCurrencyCode)
            {
                //bank account can be move under any currency root account
            }
            else
            {
                // Refused when the currencies differ and the target is a real account, or when the
                // target type is not a balance-sheet type and the dragged account is not in local
                // currency. For example, a foreign account may go under the root of a
                // balance-sheet type but not under a local-currency account.
                if ((focusedRow["CurrencyCode"].ToString() != dropRow["CurrencyCode"].ToString() && !IsRootAccount(dropRow.Row))
                    || (!myAccountCommand.IsBSTypeAccount(dropRow["AccType"].ToString()) && focusedRow["CurrencyCode"].ToString() != myGeneralSetting.LocalCurrencyCode))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_NotAllowGroupingDiffCurrency,
                        focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
                    return;
                }
            }

            string msg;
            // An empty AccNo means the target is a type root, so the account-type wording is used.
            if (dropRow["AccNo"].ToString().Length == 0)
            {
                msg = string.Format(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_MoveUnderAccountTypeConfirmation,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["Description"].ToString()));
            }
            else
            {
                msg = string.Format(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_MoveUnderAccountConfirmation,
                    focusedRow["AccNo"].ToString(), focusedRow["Description"].ToString(), dropRow["AccNo"].ToString(), dropRow["Description"].ToString()));
            }
            if (AppMessage.ShowConfirmMessage(msg))
            {
                // Dropping on a type root copies its DBNull AccNo, making the account top-level;
                // the following reload then hangs it under that type's root again.
                focusedRow["ParentAccNo"] = dropRow["AccNo"];

                if (focusedRow["AccType"].ToString() != dropRow["AccType"].ToString())
                {
                    //Auto change move node and children accType
                    AutoSetDragDropChanges(tlGLMast.FocusedNode, dropRow["AccType"].ToString());
                }

                // The pending edit is committed before SaveData reads the table; the reload then
                // rebuilds the hierarchy and balances from the saved data.
                tlGLMast.EndCurrentEdit();
                myAccountCommand.SaveData(dtGLMast);

                ReloadGLMast();
            }
        }

        /// <summary>
        /// Dragging is turned off while a type root row is focused, so only real accounts can be
        /// moved; when the node has no record the setting is left as it was.
        /// </summary>
        private void tlGLMast_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(e.Node));
            if (dataRow != null)
            {
                tlGLMast.OptionsBehavior.DragNodes = !IsRootAccount(dataRow.Row);
            }
        }

        /// <summary>
        /// The type lookup is usable only when not showing all accounts; the command panel stays
        /// enabled in "show all" mode or when a type is selected.
        /// </summary>
        private void chkShowAllAccounts_CheckedChanged(object sender, EventArgs e)
        {
            lookupAccTypeFilter.Enabled = !chkShowAllAccounts.Checked;
            pnlControl.Enabled = (chkShowAllAccounts.Checked) || (lookupAccTypeFilter.EditValue != null);
            ReloadGLMast();
        }

        /// <summary>
        /// A double-click on a balance cell of a leaf account opens a year-to-date drill-down from
        /// the actual data start to the up-to-date date; anywhere else it acts like Edit when that
        /// button is enabled.
        /// </summary>
        private void tlGLMast_DoubleClick(object sender, EventArgs e)
        {
            if (tlGLMast.FocusedColumn == tlColViewBalance || tlGLMast.FocusedColumn == tlColViewLocalBalance)
            {
                DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(tlGLMast.FocusedNode));
                if (dataRow != null)
                {
                    if (!IsRootAccount(dataRow.Row) && !HasChildrenAccounts(dataRow["AccNo"].ToString()))
                    {
                        new AccountBalanceInquiry.DrillDown(myDBSetting).DoDrillDown(dataRow["AccNo"].ToString(), AccountBalanceType.YearToDate, myActualDataStartDate, dateEditUpToDate.DateTime.Date);
                    }
                }
            }
            else if (btnEdit.Enabled)
            {
                btnEdit.PerformClick();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The report builder is inquired before the designer opens.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.InquireReportBuilder();
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// Report options are saved after the options dialog closes.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the focused
        /// control: Esc closes the form, Ctrl+F moves to the find box with its text selected, and
        /// F3 finds the next match.
        /// </summary>
        private void FormAccountMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F && e.Control)
            {
                edtFind.SelectAll();
                edtFind.Focus();
            }
            else if (e.KeyCode == Keys.F3)
            {
                FindAccount();
            }
        }

        /// <summary>
        /// Runs after dateEditUpToDate_Validating has clamped the date, so balances are always
        /// recomputed for an allowed date.
        /// </summary>
        private void dateEditUpToDate_Validated(object sender, EventArgs e)
        {
            RefreshUpToDateBalance();
        }

        private void repositoryItemTextEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            if (e.Value.ToString() == "O")
            {
                e.DisplayText = Localizer.GetString(CashFlowActivities.Operating);
            }
            else if (e.Value.ToString() == "I")
            {
                e.DisplayText = Localizer.GetString(CashFlowActivities.Investing);
            }
            else if (e.Value.ToString() == "F")
            {
                e.DisplayText = Localizer.GetString(CashFlowActivities.Financing);
            }
            else
            {
                e.DisplayText = "";
            }
        }

        /// <summary>
        /// Shows a hand cursor over non-blank balance cells to hint that a double-click drills
        /// down; the mouse position is already in tree coordinates.
        /// </summary>
        private void tlGLMast_MouseMove(object sender, MouseEventArgs e)
        {
            TreeListHitInfo info = tlGLMast.CalcHitInfo(new Point(e.X, e.Y));

            if (info.Column == tlColViewBalance && info.Node != null)
            {
                DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(info.Node));

                if (dataRow != null)
                {
                    if (dataRow["ViewBalance"] != DBNull.Value)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
            }

            if (info.Column == tlColViewLocalBalance && info.Node != null)
            {
                DataRowView dataRow = ((DataRowView)tlGLMast.GetDataRecordByNode(info.Node));

                if (dataRow != null)
                {
                    if (dataRow["ViewLocalBalance"] != DBNull.Value)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                }
            }
        }

        /// <summary>
        /// The links dialog does not change the tree, so no reload follows it.
        /// </summary>
        private void barBtnMaintainFixedAssetLinks_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormFixedAssetLinks form = new FormFixedAssetLinks(myAccountCommand))
            {
                form.ShowDialog(this);
            }
        }

        private void barBtnMaintainStockLink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormStockLinks formStockLinks = new FormStockLinks(myAccountCommand))
            {
                formStockLinks.ShowDialog(this);
            }
        }

        /// <summary>
        /// Finds the next row whose ViewAccNo, Description or Desc2 contains the find text,
        /// ignoring case, and checks only columns that are visible. The search moves the tree's
        /// focus with MoveNext. At the end it offers one wrap to the top; reaching the end again
        /// reports that the text was not found.
        /// </summary>
        private void FindAccount()
        {
            if (edtFind.Text.Length == 0)
            {
                return;
            }

            string searchText = edtFind.Text.ToLower();

            if (tlGLMast.FocusedNode == null)
            {
                tlGLMast.MoveFirst();
            }
            TreeListNode beginFindNode = tlGLMast.FocusedNode;
            // Starting on the previous match steps past it first, so consecutive searches advance
            // instead of finding the same row again.
            if (beginFindNode == myLastFoundNode)
            {
                beginFindNode = tlGLMast.MoveNext();
            }

            bool warpFindFromTop = false;
            while (beginFindNode != null)
            {
                DataRowView dataRow = (DataRowView)tlGLMast.GetDataRecordByNode(beginFindNode);
                if (tlColViewAccNo.VisibleIndex >= 0
                    && dataRow["ViewAccNo"].ToString().ToLower().IndexOf(searchText) >= 0)
                {
                    myLastFoundNode = beginFindNode;
                    tlGLMast.FocusedColumn = tlColViewAccNo;
                    tlGLMast.Focus();
                    return;
                }
                else if (tlColDescription.VisibleIndex >= 0
                    && dataRow["Description"].ToString().ToLower().IndexOf(searchText) >= 0)
                {
                    myLastFoundNode = beginFindNode;
                    tlGLMast.FocusedColumn = tlColDescription;
                    tlGLMast.Focus();
                    return;
                }
                else if (tlColDesc2.VisibleIndex >= 0
                    && dataRow["Desc2"].ToString().ToLower().IndexOf(searchText) >= 0)
                {
                    myLastFoundNode = beginFindNode;
                    tlGLMast.FocusedColumn = tlColDesc2;
                    tlGLMast.Focus();
                    return;
                }

                TreeListNode nextVisibleNode = tlGLMast.MoveNext();
                // MoveNext returns the same node when focus cannot advance, which marks the end of
                // the visible list.
                if (nextVisibleNode == beginFindNode)
                {
                    if (!warpFindFromTop)
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_FindTopConfirmation)))
                        {
                            beginFindNode = tlGLMast.MoveFirst();
                            warpFindFromTop = true;
                        }
                        else
                        {
                            beginFindNode = null;
                        }
                    }
                    else
                    {
                        AppMessage.ShowInformationMessage(Localizer.GetString(AccountMaintenanceStringId.ShowMessage_CannotFindText, searchText));
                        beginFindNode = null;
                    }
                }
                else
                {
                    beginFindNode = nextVisibleNode;
                }
            }
        }

        /// <summary>
        /// Leaving the find box also runs a search, so tabbing out of it searches.
        /// </summary>
        private void edtFind_Leave(object sender, EventArgs e)
        {
            FindAccount();
        }

        /// <summary>
        /// Shows the Design Report item only when the user has the TOOLS_RPT_SHOW right; called at
        /// construction and on every access-right change.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool showDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = showDesignReport ? CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(true) : CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(false);
        }

        /// <summary>
        /// A date earlier than the actual data start is reported and reset to the start date rather
        /// than cancelled, so validation succeeds and Validated then refreshes balances.
        /// </summary>
        private void dateEditUpToDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (dateEditUpToDate.DateTime < myActualDataStartDate)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.UpToDateCannotEarlierThanActualDataStartDate,
                    TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).FormatDate(myActualDataStartDate)));
                dateEditUpToDate.DateTime = myActualDataStartDate;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadGLMast();
        }

        /// <summary>
        /// Removes the access-right listener first, so the authentication object no longer holds a
        /// delegate into this disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (myAccessRightDelegate != null)
            {
                myUserAuthentication.AccessRight.RemoveListener(myAccessRightDelegate);
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. It wires every event handler used above, binds the tree
        /// columns to their data fields, turns on KeyPreview for the shortcuts and DragNodes for
        /// drag-drop, and declares the view columns and ViewAccNo primary key of dtGLMast.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccountMaintenance));
            this.pnlTitle = new DevExpress.XtraEditors.PanelControl();
            this.edtFind = new DevExpress.XtraEditors.TextEdit();
            this.lblFind = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowAllAccounts = new DevExpress.XtraEditors.CheckEdit();
            this.lookupAccTypeFilter = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditUpToDate = new DevExpress.XtraEditors.DateEdit();
            this.pnlControl = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.grpNewAcc = new DevExpress.XtraEditors.GroupControl();
            this.btnNewRetainedEarning = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewStock = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewCreditorControl = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewDebtorControl = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewBank = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewFixedAsset = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewNormal = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.tlGLMast = new DevExpress.XtraTreeList.TreeList();
            this.tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColDesc2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColViewAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColSpecialAccType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColCashFlowCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repItemTextEditCashFlowCategory = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tlColInputTaxType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColOutputTaxType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColTariffCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColViewBalance = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColViewLocalBalance = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dsAccMaint = new System.Data.DataSet();
            this.dtCurrency = new System.Data.DataTable();
            this.dtGLMast = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dsAccountMaintenance = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataTable2 = new System.Data.DataTable();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnMaintainFixedAssetLinks = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnMaintainStockLink = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTitle)).BeginInit();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllAccounts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAccTypeFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditUpToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditUpToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpNewAcc)).BeginInit();
            this.grpNewAcc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTextEditCashFlowCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccMaint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccountMaintenance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTitle.Controls.Add(this.edtFind);
            this.pnlTitle.Controls.Add(this.lblFind);
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Controls.Add(this.chkShowAllAccounts);
            this.pnlTitle.Controls.Add(this.lookupAccTypeFilter);
            this.pnlTitle.Controls.Add(this.dateEditUpToDate);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // edtFind
            // 
            resources.ApplyResources(this.edtFind, "edtFind");
            this.edtFind.Name = "edtFind";
            this.edtFind.Leave += new System.EventHandler(this.edtFind_Leave);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.BackColor = System.Drawing.Color.Transparent;
            this.lblFind.Name = "lblFind";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkShowAllAccounts
            // 
            resources.ApplyResources(this.chkShowAllAccounts, "chkShowAllAccounts");
            this.chkShowAllAccounts.Name = "chkShowAllAccounts";
            this.chkShowAllAccounts.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkShowAllAccounts.Properties.Appearance.BackColor")));
            this.chkShowAllAccounts.Properties.Appearance.Options.UseBackColor = true;
            this.chkShowAllAccounts.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.chkShowAllAccounts.Properties.Caption = resources.GetString("chkShowAllAccounts.Properties.Caption");
            this.chkShowAllAccounts.CheckedChanged += new System.EventHandler(this.chkShowAllAccounts_CheckedChanged);
            // 
            // lookupAccTypeFilter
            // 
            resources.ApplyResources(this.lookupAccTypeFilter, "lookupAccTypeFilter");
            this.lookupAccTypeFilter.Name = "lookupAccTypeFilter";
            this.lookupAccTypeFilter.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookupAccTypeFilter.Properties.Appearance.Font")));
            this.lookupAccTypeFilter.Properties.Appearance.Options.UseFont = true;
            this.lookupAccTypeFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookupAccTypeFilter.Properties.Buttons"))))});
            this.lookupAccTypeFilter.Properties.DropDownRows = 10;
            this.lookupAccTypeFilter.Properties.NullText = resources.GetString("lookupAccTypeFilter.Properties.NullText");
            this.lookupAccTypeFilter.EditValueChanged += new System.EventHandler(this.lookupAccTypeFilter_EditValueChanged);
            // 
            // dateEditUpToDate
            // 
            resources.ApplyResources(this.dateEditUpToDate, "dateEditUpToDate");
            this.dateEditUpToDate.Name = "dateEditUpToDate";
            this.dateEditUpToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditUpToDate.Properties.Buttons"))))});
            this.dateEditUpToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditUpToDate.Properties.Mask.EditMask = resources.GetString("dateEditUpToDate.Properties.Mask.EditMask");
            this.dateEditUpToDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditUpToDate.Properties.Mask.MaskType")));
            this.dateEditUpToDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditUpToDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEditUpToDate.Validating += new System.ComponentModel.CancelEventHandler(this.dateEditUpToDate_Validating);
            this.dateEditUpToDate.Validated += new System.EventHandler(this.dateEditUpToDate_Validated);
            // 
            // pnlControl
            // 
            this.pnlControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControl.Controls.Add(this.btnClose);
            this.pnlControl.Controls.Add(this.btnPrint);
            this.pnlControl.Controls.Add(this.btnDelete);
            this.pnlControl.Controls.Add(this.grpNewAcc);
            this.pnlControl.Controls.Add(this.btnEdit);
            this.pnlControl.Controls.Add(this.btnNewNormal);
            this.pnlControl.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.Name = "pnlControl";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpNewAcc
            // 
            this.grpNewAcc.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpNewAcc.Appearance.BackColor")));
            this.grpNewAcc.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("grpNewAcc.Appearance.ForeColor")));
            this.grpNewAcc.Appearance.Options.UseBackColor = true;
            this.grpNewAcc.Appearance.Options.UseForeColor = true;
            this.grpNewAcc.Controls.Add(this.btnNewRetainedEarning);
            this.grpNewAcc.Controls.Add(this.btnNewStock);
            this.grpNewAcc.Controls.Add(this.btnNewCreditorControl);
            this.grpNewAcc.Controls.Add(this.btnNewDebtorControl);
            this.grpNewAcc.Controls.Add(this.btnNewBank);
            this.grpNewAcc.Controls.Add(this.btnNewFixedAsset);
            resources.ApplyResources(this.grpNewAcc, "grpNewAcc");
            this.grpNewAcc.Name = "grpNewAcc";
            // 
            // btnNewRetainedEarning
            // 
            resources.ApplyResources(this.btnNewRetainedEarning, "btnNewRetainedEarning");
            this.btnNewRetainedEarning.Name = "btnNewRetainedEarning";
            this.btnNewRetainedEarning.Click += new System.EventHandler(this.btnNewRetainedEarning_Click);
            // 
            // btnNewStock
            // 
            resources.ApplyResources(this.btnNewStock, "btnNewStock");
            this.btnNewStock.Name = "btnNewStock";
            this.btnNewStock.Click += new System.EventHandler(this.btnNewStock_Click);
            // 
            // btnNewCreditorControl
            // 
            resources.ApplyResources(this.btnNewCreditorControl, "btnNewCreditorControl");
            this.btnNewCreditorControl.Name = "btnNewCreditorControl";
            this.btnNewCreditorControl.Click += new System.EventHandler(this.btnNewCreditorControl_Click);
            // 
            // btnNewDebtorControl
            // 
            resources.ApplyResources(this.btnNewDebtorControl, "btnNewDebtorControl");
            this.btnNewDebtorControl.Name = "btnNewDebtorControl";
            this.btnNewDebtorControl.Click += new System.EventHandler(this.btnNewDebtorControl_Click);
            // 
            // btnNewBank
            // 
            resources.ApplyResources(this.btnNewBank, "btnNewBank");
            this.btnNewBank.Name = "btnNewBank";
            this.btnNewBank.Click += new System.EventHandler(this.btnNewBank_Click);
            // 
            // btnNewFixedAsset
            // 
            resources.ApplyResources(this.btnNewFixedAsset, "btnNewFixedAsset");
            this.btnNewFixedAsset.Name = "btnNewFixedAsset";
            this.btnNewFixedAsset.Click += new System.EventHandler(this.btnNewFixedAsset_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNewNormal
            // 
            resources.ApplyResources(this.btnNewNormal, "btnNewNormal");
            this.btnNewNormal.Name = "btnNewNormal";
            this.btnNewNormal.Click += new System.EventHandler(this.btnNewNormal_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tlGLMast
            // 
            this.tlGLMast.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColDescription,
            this.tlColDesc2,
            this.tlColViewAccNo,
            this.tlColSpecialAccType,
            this.tlColCurrencyCode,
            this.tlColCashFlowCategory,
            this.tlColInputTaxType,
            this.tlColOutputTaxType,
            this.tlColTariffCode,
            this.tlColViewBalance,
            this.tlColViewLocalBalance});
            resources.ApplyResources(this.tlGLMast, "tlGLMast");
            this.tlGLMast.Name = "tlGLMast";
            this.tlGLMast.OptionsBehavior.AllowIncrementalSearch = true;
            this.tlGLMast.OptionsBehavior.DragNodes = true;
            this.tlGLMast.OptionsBehavior.Editable = false;
            this.tlGLMast.OptionsBehavior.MoveOnEdit = false;
            this.tlGLMast.OptionsView.ShowIndentAsRowStyle = true;
            this.tlGLMast.OptionsView.ShowIndicator = false;
            this.tlGLMast.OptionsView.ShowVertLines = false;
            this.tlGLMast.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemTextEditCashFlowCategory});
            this.tlGLMast.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlGLMast_FocusedNodeChanged);
            this.tlGLMast.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlGLMast_CustomDrawNodeCell);
            this.tlGLMast.DragDrop += new System.Windows.Forms.DragEventHandler(this.tlGLMast_DragDrop);
            this.tlGLMast.DoubleClick += new System.EventHandler(this.tlGLMast_DoubleClick);
            this.tlGLMast.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tlGLMast_MouseMove);
            // 
            // tlColDescription
            // 
            resources.ApplyResources(this.tlColDescription, "tlColDescription");
            this.tlColDescription.FieldName = "Description";
            this.tlColDescription.Name = "tlColDescription";
            this.tlColDescription.OptionsColumn.AllowMove = false;
            this.tlColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColDescription.OptionsColumn.ReadOnly = true;
            this.tlColDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColDesc2
            // 
            resources.ApplyResources(this.tlColDesc2, "tlColDesc2");
            this.tlColDesc2.FieldName = "Desc2";
            this.tlColDesc2.Name = "tlColDesc2";
            this.tlColDesc2.OptionsColumn.ReadOnly = true;
            // 
            // tlColViewAccNo
            // 
            resources.ApplyResources(this.tlColViewAccNo, "tlColViewAccNo");
            this.tlColViewAccNo.FieldName = "AccNo";
            this.tlColViewAccNo.Name = "tlColViewAccNo";
            this.tlColViewAccNo.OptionsColumn.AllowMove = false;
            this.tlColViewAccNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColViewAccNo.OptionsColumn.FixedWidth = true;
            this.tlColViewAccNo.OptionsColumn.ReadOnly = true;
            this.tlColViewAccNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColSpecialAccType
            // 
            resources.ApplyResources(this.tlColSpecialAccType, "tlColSpecialAccType");
            this.tlColSpecialAccType.FieldName = "SpecialAccType";
            this.tlColSpecialAccType.Name = "tlColSpecialAccType";
            this.tlColSpecialAccType.OptionsColumn.AllowMove = false;
            this.tlColSpecialAccType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColSpecialAccType.OptionsColumn.AllowSort = false;
            this.tlColSpecialAccType.OptionsColumn.FixedWidth = true;
            this.tlColSpecialAccType.OptionsColumn.ReadOnly = true;
            this.tlColSpecialAccType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColCurrencyCode
            // 
            resources.ApplyResources(this.tlColCurrencyCode, "tlColCurrencyCode");
            this.tlColCurrencyCode.FieldName = "CurrencyCode";
            this.tlColCurrencyCode.Name = "tlColCurrencyCode";
            this.tlColCurrencyCode.OptionsColumn.AllowMove = false;
            this.tlColCurrencyCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColCurrencyCode.OptionsColumn.AllowSort = false;
            this.tlColCurrencyCode.OptionsColumn.FixedWidth = true;
            this.tlColCurrencyCode.OptionsColumn.ReadOnly = true;
            this.tlColCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColCashFlowCategory
            // 
            resources.ApplyResources(this.tlColCashFlowCategory, "tlColCashFlowCategory");
            this.tlColCashFlowCategory.ColumnEdit = this.repItemTextEditCashFlowCategory;
            this.tlColCashFlowCategory.FieldName = "CashFlowCategory";
            this.tlColCashFlowCategory.Name = "tlColCashFlowCategory";
            this.tlColCashFlowCategory.OptionsColumn.AllowMove = false;
            this.tlColCashFlowCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColCashFlowCategory.OptionsColumn.AllowSort = false;
            this.tlColCashFlowCategory.OptionsColumn.FixedWidth = true;
            this.tlColCashFlowCategory.OptionsColumn.ReadOnly = true;
            this.tlColCashFlowCategory.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repItemTextEditCashFlowCategory
            // 
            resources.ApplyResources(this.repItemTextEditCashFlowCategory, "repItemTextEditCashFlowCategory");
            this.repItemTextEditCashFlowCategory.Name = "repItemTextEditCashFlowCategory";
            // 
            // tlColInputTaxType
            // 
            resources.ApplyResources(this.tlColInputTaxType, "tlColInputTaxType");
            this.tlColInputTaxType.FieldName = "InputTaxType";
            this.tlColInputTaxType.Name = "tlColInputTaxType";
            this.tlColInputTaxType.OptionsColumn.AllowMove = false;
            this.tlColInputTaxType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColInputTaxType.OptionsColumn.AllowSort = false;
            this.tlColInputTaxType.OptionsColumn.FixedWidth = true;
            this.tlColInputTaxType.OptionsColumn.ReadOnly = true;
            this.tlColInputTaxType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColOutputTaxType
            // 
            resources.ApplyResources(this.tlColOutputTaxType, "tlColOutputTaxType");
            this.tlColOutputTaxType.FieldName = "OutputTaxType";
            this.tlColOutputTaxType.Name = "tlColOutputTaxType";
            this.tlColOutputTaxType.OptionsColumn.AllowMove = false;
            this.tlColOutputTaxType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColOutputTaxType.OptionsColumn.AllowSort = false;
            this.tlColOutputTaxType.OptionsColumn.FixedWidth = true;
            this.tlColOutputTaxType.OptionsColumn.ReadOnly = true;
            this.tlColOutputTaxType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColTariffCode
            // 
            resources.ApplyResources(this.tlColTariffCode, "tlColTariffCode");
            this.tlColTariffCode.FieldName = "TariffCode";
            this.tlColTariffCode.Name = "tlColTariffCode";
            this.tlColTariffCode.OptionsColumn.AllowMove = false;
            this.tlColTariffCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColTariffCode.OptionsColumn.AllowSort = false;
            this.tlColTariffCode.OptionsColumn.FixedWidth = true;
            this.tlColTariffCode.OptionsColumn.ReadOnly = true;
            this.tlColTariffCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColViewBalance
            // 
            this.tlColViewBalance.AppearanceCell.Options.UseTextOptions = true;
            this.tlColViewBalance.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.tlColViewBalance, "tlColViewBalance");
            this.tlColViewBalance.FieldName = "ViewBalance";
            this.tlColViewBalance.Name = "tlColViewBalance";
            this.tlColViewBalance.OptionsColumn.AllowSort = false;
            this.tlColViewBalance.OptionsColumn.FixedWidth = true;
            this.tlColViewBalance.OptionsColumn.ReadOnly = true;
            // 
            // tlColViewLocalBalance
            // 
            resources.ApplyResources(this.tlColViewLocalBalance, "tlColViewLocalBalance");
            this.tlColViewLocalBalance.FieldName = "ViewLocalBalance";
            this.tlColViewLocalBalance.Name = "tlColViewLocalBalance";
            this.tlColViewLocalBalance.OptionsColumn.AllowSort = false;
            this.tlColViewLocalBalance.OptionsColumn.FixedWidth = true;
            this.tlColViewLocalBalance.OptionsColumn.ReadOnly = true;
            // 
            // dsAccMaint
            // 
            this.dsAccMaint.DataSetName = "NewDataSet";
            this.dsAccMaint.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsAccMaint.Tables.AddRange(new System.Data.DataTable[] {
            this.dtCurrency,
            this.dtGLMast});
            // 
            // dtCurrency
            // 
            this.dtCurrency.TableName = "Currency";
            // 
            // dtGLMast
            // 
            this.dtGLMast.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn8});
            this.dtGLMast.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ViewAccNo"}, true)});
            this.dtGLMast.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn1};
            this.dtGLMast.TableName = "GLMast";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.Caption = "Account No";
            this.dataColumn1.ColumnName = "ViewAccNo";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Up To Date Balance";
            this.dataColumn2.ColumnName = "ViewBalance";
            this.dataColumn2.DataType = typeof(decimal);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "ViewParentAccNo";
            // 
            // dataColumn8
            // 
            this.dataColumn8.Caption = "Local Up To Date Balance";
            this.dataColumn8.ColumnName = "ViewLocalBalance";
            this.dataColumn8.DataType = typeof(decimal);
            // 
            // dsAccountMaintenance
            // 
            this.dsAccountMaintenance.DataSetName = "NewDataSet";
            this.dsAccountMaintenance.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsAccountMaintenance.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1,
            this.dataTable2});
            // 
            // dataTable1
            // 
            this.dataTable1.TableName = "Currency";
            // 
            // dataTable2
            // 
            this.dataTable2.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7});
            this.dataTable2.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "ViewAccNo"}, true)});
            this.dataTable2.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn4};
            this.dataTable2.TableName = "GLMast";
            // 
            // dataColumn4
            // 
            this.dataColumn4.AllowDBNull = false;
            this.dataColumn4.Caption = "Account No";
            this.dataColumn4.ColumnName = "ViewAccNo";
            // 
            // dataColumn5
            // 
            this.dataColumn5.Caption = "Up To Date Balance";
            this.dataColumn5.ColumnName = "ViewBalance";
            this.dataColumn5.DataType = typeof(decimal);
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "ViewParentAccNo";
            // 
            // dataColumn7
            // 
            this.dataColumn7.Caption = "Local Up To Date Balance";
            this.dataColumn7.ColumnName = "ViewLocalBalance";
            this.dataColumn7.DataType = typeof(decimal);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem2,
            this.barSubItem2,
            this.barBtnMaintainFixedAssetLinks,
            this.barBtnMaintainStockLink});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 3;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMaintainFixedAssetLinks),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnMaintainStockLink)});
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barBtnMaintainFixedAssetLinks
            // 
            resources.ApplyResources(this.barBtnMaintainFixedAssetLinks, "barBtnMaintainFixedAssetLinks");
            this.barBtnMaintainFixedAssetLinks.Id = 4;
            this.barBtnMaintainFixedAssetLinks.Name = "barBtnMaintainFixedAssetLinks";
            this.barBtnMaintainFixedAssetLinks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMaintainFixedAssetLinks_ItemClick);
            // 
            // barBtnMaintainStockLink
            // 
            resources.ApplyResources(this.barBtnMaintainStockLink, "barBtnMaintainStockLink");
            this.barBtnMaintainStockLink.Id = 5;
            this.barBtnMaintainStockLink.Name = "barBtnMaintainStockLink";
            this.barBtnMaintainStockLink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnMaintainStockLink_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Account_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAccountMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlGLMast);
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAccountMaintenance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormAccountMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAccountMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTitle)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllAccounts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAccTypeFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditUpToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditUpToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).EndInit();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpNewAcc)).EndInit();
            this.grpNewAcc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTextEditCashFlowCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccMaint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAccountMaintenance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
