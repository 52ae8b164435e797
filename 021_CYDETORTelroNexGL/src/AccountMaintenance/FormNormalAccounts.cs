/*
 * A dialog for entering several new ledger accounts of one account type in a grid and saving each
 * one through AccountCommand. The constructor stores the caller's defaults (parent account, type,
 * currency, cash-flow category) and reads the tax registry settings and field lengths. Load then
 * builds the lookups, sets column visibility and adds the first row. Every new row copies the
 * current myCurrencyCode and myCashFlowCategory, which change whenever the parent lookup's value
 * changes. ValidateAccNoAndCashCategoryFlow must pass both before a row is added and before
 * saving. Save walks dtNewAccount, skips deleted rows, builds and saves an Account per row, logs
 * an activity entry for each, and closes with DialogResult.OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Help;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.GL.AccountMaintenance {
    public class FormNormalAccounts : XtraForm {
        #region Private Members

        /// <summary>
        /// Supplies the database setting, field sizes, existence checks, parent lookup data and
        /// saving; set once in the constructor and used by every other method.
        /// </summary>
        private AccountCommand myAccountCommand;

        /// <summary>
        /// Written into every saved account, and also used to filter the parent lookup data and to
        /// decide whether the currency column stays editable.
        /// </summary>
        private string mySelectedAccType;
        /// <summary>
        /// Preselects the parent lookup and decides through AccountHasParent whether the currency
        /// column starts read-only.
        /// </summary>
        private string myParentAccNo;
        /// <summary>
        /// Copied into each new row's CurrencyCode; replaced by the chosen parent's currency when
        /// that is non-empty, which affects only rows added afterwards.
        /// </summary>
        private string myCurrencyCode;
        /// <summary>
        /// Copied into each new row's CashFlowCategory; a parent change replaces it with the first
        /// character of the parent's category.
        /// </summary>
        private string myCashFlowCategory;

        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Starts true and stays true if the registry read throws; it controls the tax columns and,
        /// together with the base currency, the MSIC column.
        /// </summary>
        private bool useTaxType = true;
        /// <summary>
        /// Stays empty if the registry read fails or returns nothing, in which case the constructor
        /// falls back to the local currency.
        /// </summary>
        private string taxBaseCurrencyCode = "";

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Data.DataSet dsMaster;
        private System.Data.DataTable dtParentAccount;
        private System.Data.DataTable dtGLMast;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColCurrencyCode;
        private System.Data.DataTable dtNewAccount;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdtDescription;
        private System.Data.DataColumn dataColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdtAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColCashFlowCategory;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataTable dtCashFlowCategory;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luEdtCashFlowCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luEdtCurrCode;
        private DevExpress.XtraEditors.PanelControl pnlTitle;
        private DevExpress.XtraGrid.GridControl gridAccounts;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnAddNew;
        private System.Windows.Forms.Label lblTips;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private System.Windows.Forms.Label lblErrMsg;
        private DevExpress.XtraEditors.LookUpEdit luEdtParentAcc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColMSICCode;
        private System.Data.DataColumn dataColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemTxtEdtMSICCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInputTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luEdtInputTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColOutputTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luEdtOutputTaxType;
        private System.Data.DataColumn dataColumn14;
        private System.Data.DataColumn dataColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit luEdtTariffCode;
        private System.Data.DataColumn dataColumn16;

        #endregion Private Members

        #region Constructors

        public FormNormalAccounts(AccountCommand accCommand, string parentAccNo, string selectedAccType, string currencyCode, string cashFlowCategory) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            Icon = global::CYDETOR.TelroNex.Application.Icon;

            myAccountCommand = accCommand;
            myCurrencyCode = currencyCode;
            myCashFlowCategory = cashFlowCategory;

            myParentAccNo = parentAccNo;
            mySelectedAccType = selectedAccType;

            int accMaxLength, descMaxLength, msicMaxLength;
            // These sizes override the designer's fixed MaxLength values (12, 80 and 5) on the
            // three text editors.
            myAccountCommand.GetCodeSize(out accMaxLength, out descMaxLength, out msicMaxLength);
            repItemTxtEdtAccNo.MaxLength = accMaxLength;
            repItemTxtEdtDescription.MaxLength = descMaxLength;
            repItemTxtEdtMSICCode.MaxLength = msicMaxLength;

            // The empty catch swallows any registry failure, so the tax settings keep whatever
            // values were read before the exception.
            try {
                var registry = CYDETOR.Data.DBRegistry.Create(myAccountCommand.myDBSetting);
                useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            } catch { }

            myGeneralSetting = GeneralSetting.GetOrCreate(myAccountCommand.myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myAccountCommand.myDBSetting);

            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            // Uses an exact, case-sensitive comparison, so the MSIC column appears only when tax
            // types are on and the base currency is "MYR". SetupControls does not change this
            // column later.
            gridColMSICCode.Visible = useTaxType && taxBaseCurrencyCode == "MYR";

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Account_Maintenance.htm#gl002");
        }

        #endregion Constructors

        #region Event Handlers

        #region Form's Event

        /// <summary>
        /// SetupControls must run first, so the lookups, column visibility and AccNo mask are in
        /// place before the first row is added. With the grid still empty, validation passes and
        /// the first row is always added.
        /// </summary>
        private void FormNormalAccounts_Load(object sender, EventArgs e) {
            SetupControls();

            lblTips.Text = Localizer.GetString(
                AccountMaintenanceStringId.ShowMessage_CreateMoreThan1Acc
                );

            AddNewAccountRow();

            gridAccounts.Focus();
        }

        /// <summary>
        /// KeyPreview is set on the form, so Insert adds a row from any focused control. It goes
        /// through the same validation as the Add New button.
        /// </summary>
        private void FormNormalAccounts_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Insert) {
                AddNewAccountRow();
            }
        }

        #endregion Form's Event

        #region Button & LookupEdit Event

        private void btnSave_Click(object sender, EventArgs e) {
            // On failure the validator has already written the specific reason to lblErrMsg and
            // focused the offending row; this adds a generic message box on top.
            if (ValidateAccNoAndCashCategoryFlow() == false) {

                AppMessage.ShowErrorMessage(Localizer.GetString(
                    AccountMaintenanceStringId.ErrorMessage_InvalidInput
                    )
                    );

                return;
            }

            try {
                #region Post Account & Structure

                // Rows marked Deleted are skipped because reading their field values would throw.
                foreach (DataRow rowAccount in dtNewAccount.Rows) {
                    if (rowAccount.RowState != DataRowState.Deleted) {
                        Account newAccount = myAccountCommand.NewAccount();
                        newAccount.AccNo = rowAccount["AccNo"].ToString();
                        newAccount.AccType = mySelectedAccType;
                        // When the column is hidden, whatever the row holds is ignored and
                        // OperatingActivities is used.
                        if (gridColCashFlowCategory.Visible) {
                            newAccount.CashFlowCategory = AccountCommand.ObjectToCashFlowCategory(rowAccount["CashFlowCategory"]);
                        } else {
                            newAccount.CashFlowCategory = CashFlowCategory.OperatingActivities;
                        }

                        // A visible but blank currency cell falls back to the local currency, the
                        // same value a hidden column gives.
                        if (gridColCurrencyCode.Visible) {
                            newAccount.CurrencyCode = rowAccount["CurrencyCode"].ToString();
                            if (newAccount.CurrencyCode.Length == 0) newAccount.CurrencyCode = myGeneralSetting.LocalCurrencyCode;
                        } else {
                            newAccount.CurrencyCode = myGeneralSetting.LocalCurrencyCode;
                        }

                        newAccount.Description = rowAccount["Description"];
                        newAccount.Desc2 = rowAccount["Desc2"];
                        newAccount.InputTaxType = rowAccount["InputTaxType"];
                        newAccount.OutputTaxType = rowAccount["OutputTaxType"];
                        newAccount.TariffCode = rowAccount["TariffCode"];
                        newAccount.MSICCode = rowAccount["MSICCode"];
                        newAccount.SpecialAccType = SpecialAccType.Normal;


                        // The parent is read from the lookup for each row, so all rows share one
                        // parent. What gets stored is the lookup row's ViewAccNo value, not the
                        // key.
                        if (luEdtParentAcc.EditValue != null && luEdtParentAcc.EditValue.ToString().Length > 0) {
                            DataRowView rowParentAccount = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(luEdtParentAcc.EditValue.ToString());

                            if (rowParentAccount != null) {
                                newAccount.ParentAccNo = rowParentAccount["ViewAccNo"];
                            }
                        }

                        // Each account is saved on its own. An AppException from any row ends the
                        // loop, the dialog stays open, and the grid rows are left as they were.
                        myAccountCommand.SaveAccount(newAccount);

                        // One activity entry is written per saved account, with a message built
                        // from the login user ID.
                        Activity.Log(
                            myAccountCommand.myDBSetting,
                            "",
                            0,
                            0,
                            Localizer.GetString(AccountMaintenanceStringId.CreatedNormalAccount, myUserAuthentication.LoginUserID),
                            ""
                            );
                    }
                }
                #endregion Post Account & Structure

                // DialogResult is set before Close so the caller can tell a completed save apart
                // from Cancel.
                DialogResult = DialogResult.OK;

                Close();
            } catch (AppException ae) {
                AppMessage.ShowErrorMessage(ae.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void btnAddNew_Click(object sender, EventArgs e) {
            AddNewAccountRow();
        }

        /// <summary>
        /// GetSelectedDataRow returns null when no data row has focus, in which case nothing is
        /// removed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e) {
            DataRow selectedDataRow = GetSelectedDataRow();

            if (selectedDataRow != null) {
                selectedDataRow.Delete();
            }
        }

        private void luEdtParentAcc_EditValueChanged(object sender, EventArgs e) {
            // A null value, such as a cleared lookup, leaves the defaults and read-only flags
            // unchanged.
            if (luEdtParentAcc.EditValue == null) return;

            DataRowView rowSelectedAcc = (DataRowView)luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(luEdtParentAcc.EditValue.ToString());

            if (rowSelectedAcc == null) return;

            // A parent with a blank currency or category keeps the earlier default for that field.
            if (rowSelectedAcc["CurrencyCode"].ToString().Length > 0) {
                myCurrencyCode = rowSelectedAcc["CurrencyCode"].ToString();
            }

            if (rowSelectedAcc["CashFlowCategory"].ToString().Length > 0) {
                myCashFlowCategory = rowSelectedAcc["CashFlowCategory"].ToString().Substring(0, 1);
            }

            // A parent that has a ViewAccNo locks both columns and returns early. Without one,
            // currency is editable only when IsBSTypeAccount accepts the selected type, and cash
            // flow becomes editable.
            if (rowSelectedAcc["ViewAccNo"] != DBNull.Value) {
                gridColCurrencyCode.OptionsColumn.ReadOnly = true;
                gridColCashFlowCategory.OptionsColumn.ReadOnly = true;
                return;
            }

            if (myAccountCommand.IsBSTypeAccount(mySelectedAccType) == false) {
                gridColCurrencyCode.OptionsColumn.ReadOnly = true;
            } else {
                gridColCurrencyCode.OptionsColumn.ReadOnly = false;
            }

            gridColCashFlowCategory.OptionsColumn.ReadOnly = false;
        }

        #endregion Button & LookupEdit Event

        #endregion Event Handlers

        #region Grid Related

        /// <summary>
        /// Validating first means a new row can't be added while any existing row is invalid. After
        /// adding, the AccNo cell of the last row gets focus and its editor opens; for example,
        /// with three rows the focused handle becomes 2.
        /// </summary>
        private void AddNewAccountRow() {
            if (ValidateAccNoAndCashCategoryFlow() == false) {
                return;
            }

            DataRow newRow = dtNewAccount.NewRow();
            newRow["CurrencyCode"] = myCurrencyCode;
            newRow["CashFlowCategory"] = myCashFlowCategory;
            newRow.EndEdit();
            dtNewAccount.Rows.Add(newRow);
            gridView1.FocusedColumn = gridColAccNo;
            gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            gridView1.ShowEditor();
        }

        /// <summary>
        /// Returns the DataRow behind the grid's focused row handle.
        /// </summary>
        private DataRow GetSelectedDataRow() {
            GridView view = gridView1 as GridView;
            return view.GetDataRow(view.FocusedRowHandle);
        }

        /// <summary>
        /// Checks rows in grid order and stops at the first failure, setting lblErrMsg and focusing
        /// that row. The order of checks is: empty AccNo, an underscore (reported as incomplete), a
        /// number already in the database or earlier in the grid, then a blank cash-flow category
        /// when that column is visible. For example, two rows both "1000" fail on the second row
        /// with the exists message.
        /// </summary>
        private bool ValidateAccNoAndCashCategoryFlow() {
            ArrayList accNoList = new ArrayList();

            // Goes through grid row handles 0 to RowCount-1, so the order matches what the user
            // sees, and makes one IsAccountExists call per row checked.
            for (int i = 0; i < gridView1.RowCount; i++) {
                DataRow currentRow = (gridView1 as GridView).GetDataRow(i);
                if (currentRow.RowState != DataRowState.Deleted) {
                    if (currentRow["AccNo"].ToString() == "") {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideAcc);
                        gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    if (currentRow["AccNo"].ToString().IndexOf("_") > -1) {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompletedAccountNo);
                        gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    if (myAccountCommand.IsAccountExists(currentRow["AccNo"].ToString()) || accNoList.Contains(currentRow["AccNo"].ToString())) {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, currentRow["AccNo"].ToString());
                        gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    if (gridColCashFlowCategory.Visible && currentRow["CashFlowCategory"].ToString() == "") {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyCashFlowCategory);
                        gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    // Records each accepted number so a later row with the same number is caught
                    // as a duplicate.
                    if (accNoList.Contains(currentRow["AccNo"].ToString()) == false) {
                        accNoList.Add(currentRow["AccNo"].ToString());
                    }
                }
            }

            // Clears any earlier error only after every row passes.
            lblErrMsg.Text = "";

            return true;
        }

        #endregion Grid Related

        #region Setup Controls

        private void SetupControls() {
            try {
                // Each lookup is filled from the database through the shared builder for this
                // database setting.
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(luEdtCurrCode, myAccountCommand.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder.BuildLookupEdit(luEdtCashFlowCategory, myAccountCommand.myDBSetting, false);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(luEdtInputTaxType, myAccountCommand.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(luEdtOutputTaxType, myAccountCommand.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).TariffLookupEditBuilder.BuildLookupEdit(luEdtTariffCode, myAccountCommand.myDBSetting);

                // Parent lookup setup runs in three steps: configure the editor, load the parent
                // candidates for the selected type, then try to select the caller's parent number.
                AccountCommand.BuildSelectedParentAccountLookupEdit(
                    myAccountCommand.myDBSetting, luEdtParentAcc.Properties
                    );
                myAccountCommand.BuildSelectedParentAccountData(mySelectedAccType, luEdtParentAcc.Properties);
                myAccountCommand.TrySetParentAccountLookupEditValue(myParentAccNo, luEdtParentAcc.Properties);

                // Visibility follows the licensed modules. btnSave reads these Visible flags to
                // decide whether to use the cell values or the defaults.
                gridColCurrencyCode.Visible = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.MultiCurrency.Enable;
                gridColCashFlowCategory.Visible = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.AdvancedFinancialReport.Enable;
                gridColInputTaxType.Visible = useTaxType;
                gridColOutputTaxType.Visible = useTaxType;
                gridColTariffCode.Visible = useTaxType;

                var helper = AccountCodeHelper.Create(myAccountCommand.myDBSetting);
                // The mask from the account code helper controls what can be typed into the AccNo
                // cells.
                repItemTxtEdtAccNo.Mask.Assign(helper.GetAccountCodeMaskData());

                if (myAccountCommand.AccountHasParent(myParentAccNo)) {
                    gridColCurrencyCode.OptionsColumn.ReadOnly = true;
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        #endregion Setup Controls

        #region Dispose

        protected override void Dispose(bool disposing) {
            // Releases the designer's component container when the form is disposed explicitly.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// The column names of dtNewAccount, the grid's data source, must match the strings that
        /// btnSave and the validator read, such as "AccNo" and "TariffCode".
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNormalAccounts));
            this.gridAccounts = new DevExpress.XtraGrid.GridControl();
            this.dtNewAccount = new System.Data.DataTable();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn13 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdtAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdtDescription = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luEdtCurrCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColCashFlowCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luEdtCashFlowCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.dtCashFlowCategory = new System.Data.DataTable();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.gridColInputTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luEdtInputTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColOutputTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luEdtOutputTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.luEdtTariffCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColMSICCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemTxtEdtMSICCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnlTitle = new DevExpress.XtraEditors.PanelControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.lblTips = new System.Windows.Forms.Label();
            this.luEdtParentAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.dtParentAccount = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.btnAddNew = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.dsMaster = new System.Data.DataSet();
            this.dtGLMast = new System.Data.DataTable();
            this.dataColumn16 = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashFlowCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCashFlowCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtInputTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOutputTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtTariffCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtMSICCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTitle)).BeginInit();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtParentAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParentAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).BeginInit();
            this.SuspendLayout();
            // 
            // gridAccounts
            // 
            this.gridAccounts.DataSource = this.dtNewAccount;
            resources.ApplyResources(this.gridAccounts, "gridAccounts");
            this.gridAccounts.MainView = this.gridView1;
            this.gridAccounts.Name = "gridAccounts";
            this.gridAccounts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemTxtEdtAccNo,
            this.repItemTxtEdtDescription,
            this.luEdtCurrCode,
            this.luEdtCashFlowCategory,
            this.repItemTxtEdtMSICCode,
            this.luEdtInputTaxType,
            this.luEdtOutputTaxType,
            this.luEdtTariffCode});
            this.gridAccounts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // dtNewAccount
            // 
            this.dtNewAccount.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn3,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn8,
            this.dataColumn4,
            this.dataColumn7,
            this.dataColumn13,
            this.dataColumn14,
            this.dataColumn15,
            this.dataColumn16});
            this.dtNewAccount.TableName = "NewAccount";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "AccNo";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "Description";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "Desc2";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "CurrencyCode";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "OK";
            this.dataColumn4.DataType = typeof(bool);
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "CashFlowCategory";
            // 
            // dataColumn13
            // 
            this.dataColumn13.Caption = "MSIC Code";
            this.dataColumn13.ColumnName = "MSICCode";
            // 
            // dataColumn14
            // 
            this.dataColumn14.Caption = "Input Tax Code";
            this.dataColumn14.ColumnName = "InputTaxType";
            // 
            // dataColumn15
            // 
            this.dataColumn15.Caption = "Output Tax Code";
            this.dataColumn15.ColumnName = "OutputTaxType";
            // 
            // gridView1
            // 
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridView1.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView1.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.BackColor")));
            this.gridView1.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.ForeColor")));
            this.gridView1.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridView1.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.ForeColor")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.Empty.Options.UseForeColor = true;
            this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
            this.gridView1.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.EvenRow.GradientMode")));
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor")));
            this.gridView1.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor2")));
            this.gridView1.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor")));
            this.gridView1.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor")));
            this.gridView1.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FilterCloseButton.GradientMode")));
            this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView1.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor")));
            this.gridView1.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor2")));
            this.gridView1.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor")));
            this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.BackColor")));
            this.gridView1.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.ForeColor")));
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
            this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor2")));
            this.gridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor")));
            this.gridView1.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor2")));
            this.gridView1.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor")));
            this.gridView1.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor")));
            this.gridView1.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FooterPanel.GradientMode")));
            this.gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BackColor")));
            this.gridView1.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BorderColor")));
            this.gridView1.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.ForeColor")));
            this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor")));
            this.gridView1.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor2")));
            this.gridView1.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor")));
            this.gridView1.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor")));
            this.gridView1.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupFooter.GradientMode")));
            this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor")));
            this.gridView1.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor2")));
            this.gridView1.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.GroupPanel.Font")));
            this.gridView1.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor")));
            this.gridView1.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupPanel.GradientMode")));
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupPanel.Options.UseFont = true;
            this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
            this.gridView1.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor2")));
            this.gridView1.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.ForeColor")));
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
            this.gridView1.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor2")));
            this.gridView1.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor")));
            this.gridView1.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.HeaderPanel.Font")));
            this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
            this.gridView1.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.HeaderPanel.GradientMode")));
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BackColor")));
            this.gridView1.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.ForeColor")));
            this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
            this.gridView1.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.ForeColor")));
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor")));
            this.gridView1.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor2")));
            this.gridView1.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Preview.Font")));
            this.gridView1.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.ForeColor")));
            this.gridView1.Appearance.Preview.Options.UseBackColor = true;
            this.gridView1.Appearance.Preview.Options.UseFont = true;
            this.gridView1.Appearance.Preview.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.BackColor")));
            this.gridView1.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.ForeColor")));
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor")));
            this.gridView1.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.ForeColor")));
            this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView1.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BackColor")));
            this.gridView1.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.ForeColor")));
            this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView1.Appearance.VertLine.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColAccNo,
            this.gridColDescription,
            this.gridColDesc2,
            this.gridColCurrencyCode,
            this.gridColCashFlowCategory,
            this.gridColInputTaxType,
            this.gridColOutputTaxType,
            this.gridColTariffCode,
            this.gridColMSICCode});
            this.gridView1.GridControl = this.gridAccounts;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColAccNo
            // 
            resources.ApplyResources(this.gridColAccNo, "gridColAccNo");
            this.gridColAccNo.ColumnEdit = this.repItemTxtEdtAccNo;
            this.gridColAccNo.FieldName = "AccNo";
            this.gridColAccNo.Name = "gridColAccNo";
            this.gridColAccNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColAccNo.OptionsColumn.AllowMove = false;
            this.gridColAccNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColAccNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColAccNo.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtAccNo
            // 
            resources.ApplyResources(this.repItemTxtEdtAccNo, "repItemTxtEdtAccNo");
            this.repItemTxtEdtAccNo.MaxLength = 12;
            this.repItemTxtEdtAccNo.Name = "repItemTxtEdtAccNo";
            // 
            // gridColDescription
            // 
            resources.ApplyResources(this.gridColDescription, "gridColDescription");
            this.gridColDescription.ColumnEdit = this.repItemTxtEdtDescription;
            this.gridColDescription.FieldName = "Description";
            this.gridColDescription.Name = "gridColDescription";
            this.gridColDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDescription.OptionsColumn.AllowMove = false;
            this.gridColDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColDescription.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtDescription
            // 
            resources.ApplyResources(this.repItemTxtEdtDescription, "repItemTxtEdtDescription");
            this.repItemTxtEdtDescription.MaxLength = 80;
            this.repItemTxtEdtDescription.Name = "repItemTxtEdtDescription";
            // 
            // gridColDesc2
            // 
            resources.ApplyResources(this.gridColDesc2, "gridColDesc2");
            this.gridColDesc2.ColumnEdit = this.repItemTxtEdtDescription;
            this.gridColDesc2.FieldName = "Desc2";
            this.gridColDesc2.Name = "gridColDesc2";
            this.gridColDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDesc2.OptionsColumn.AllowMove = false;
            this.gridColDesc2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColDesc2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColDesc2.OptionsFilter.AllowFilter = false;
            // 
            // gridColCurrencyCode
            // 
            resources.ApplyResources(this.gridColCurrencyCode, "gridColCurrencyCode");
            this.gridColCurrencyCode.ColumnEdit = this.luEdtCurrCode;
            this.gridColCurrencyCode.FieldName = "CurrencyCode";
            this.gridColCurrencyCode.Name = "gridColCurrencyCode";
            this.gridColCurrencyCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColCurrencyCode.OptionsColumn.AllowMove = false;
            this.gridColCurrencyCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColCurrencyCode.OptionsFilter.AllowFilter = false;
            // 
            // luEdtCurrCode
            // 
            resources.ApplyResources(this.luEdtCurrCode, "luEdtCurrCode");
            this.luEdtCurrCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCurrCode.Buttons"))))});
            this.luEdtCurrCode.ImmediatePopup = true;
            this.luEdtCurrCode.Name = "luEdtCurrCode";
            this.luEdtCurrCode.ShowPopupShadow = false;
            // 
            // gridColCashFlowCategory
            // 
            resources.ApplyResources(this.gridColCashFlowCategory, "gridColCashFlowCategory");
            this.gridColCashFlowCategory.ColumnEdit = this.luEdtCashFlowCategory;
            this.gridColCashFlowCategory.FieldName = "CashFlowCategory";
            this.gridColCashFlowCategory.Name = "gridColCashFlowCategory";
            this.gridColCashFlowCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColCashFlowCategory.OptionsColumn.AllowMove = false;
            this.gridColCashFlowCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColCashFlowCategory.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColCashFlowCategory.OptionsFilter.AllowFilter = false;
            // 
            // luEdtCashFlowCategory
            // 
            resources.ApplyResources(this.luEdtCashFlowCategory, "luEdtCashFlowCategory");
            this.luEdtCashFlowCategory.DataSource = this.dtCashFlowCategory;
            this.luEdtCashFlowCategory.DisplayMember = "Description";
            this.luEdtCashFlowCategory.Name = "luEdtCashFlowCategory";
            this.luEdtCashFlowCategory.PopupWidth = 300;
            this.luEdtCashFlowCategory.ValueMember = "CashFlowCategory";
            // 
            // dtCashFlowCategory
            // 
            this.dtCashFlowCategory.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn9,
            this.dataColumn10});
            this.dtCashFlowCategory.TableName = "CashFlowCategory";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "CashFlowCategory";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "Description";
            // 
            // gridColInputTaxType
            // 
            resources.ApplyResources(this.gridColInputTaxType, "gridColInputTaxType");
            this.gridColInputTaxType.ColumnEdit = this.luEdtInputTaxType;
            this.gridColInputTaxType.FieldName = "InputTaxType";
            this.gridColInputTaxType.Name = "gridColInputTaxType";
            this.gridColInputTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInputTaxType.OptionsColumn.AllowMove = false;
            this.gridColInputTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInputTaxType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColInputTaxType.OptionsFilter.AllowFilter = false;
            // 
            // luEdtInputTaxType
            // 
            resources.ApplyResources(this.luEdtInputTaxType, "luEdtInputTaxType");
            this.luEdtInputTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtInputTaxType.Buttons"))))});
            this.luEdtInputTaxType.ImmediatePopup = true;
            this.luEdtInputTaxType.Name = "luEdtInputTaxType";
            this.luEdtInputTaxType.ShowPopupShadow = false;
            // 
            // gridColOutputTaxType
            // 
            resources.ApplyResources(this.gridColOutputTaxType, "gridColOutputTaxType");
            this.gridColOutputTaxType.ColumnEdit = this.luEdtOutputTaxType;
            this.gridColOutputTaxType.FieldName = "OutputTaxType";
            this.gridColOutputTaxType.Name = "gridColOutputTaxType";
            this.gridColOutputTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColOutputTaxType.OptionsColumn.AllowMove = false;
            this.gridColOutputTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColOutputTaxType.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColOutputTaxType.OptionsFilter.AllowFilter = false;
            // 
            // luEdtOutputTaxType
            // 
            resources.ApplyResources(this.luEdtOutputTaxType, "luEdtOutputTaxType");
            this.luEdtOutputTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtOutputTaxType.Buttons"))))});
            this.luEdtOutputTaxType.ImmediatePopup = true;
            this.luEdtOutputTaxType.Name = "luEdtOutputTaxType";
            this.luEdtOutputTaxType.ShowPopupShadow = false;
            // 
            // gridColTariffCode
            // 
            resources.ApplyResources(this.gridColTariffCode, "gridColTariffCode");
            this.gridColTariffCode.ColumnEdit = this.luEdtTariffCode;
            this.gridColTariffCode.FieldName = "TariffCode";
            this.gridColTariffCode.Name = "gridColTariffCode";
            this.gridColTariffCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColTariffCode.OptionsColumn.AllowMove = false;
            this.gridColTariffCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColTariffCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColTariffCode.OptionsFilter.AllowFilter = false;
            // 
            // luEdtTariffCode
            // 
            resources.ApplyResources(this.luEdtTariffCode, "luEdtTariffCode");
            this.luEdtTariffCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtTariffCode.Buttons"))))});
            this.luEdtTariffCode.ImmediatePopup = true;
            this.luEdtTariffCode.Name = "luEdtTariffCode";
            this.luEdtTariffCode.ShowPopupShadow = false;
            // 
            // gridColMSICCode
            // 
            resources.ApplyResources(this.gridColMSICCode, "gridColMSICCode");
            this.gridColMSICCode.ColumnEdit = this.repItemTxtEdtMSICCode;
            this.gridColMSICCode.FieldName = "MSICCode";
            this.gridColMSICCode.Name = "gridColMSICCode";
            this.gridColMSICCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMSICCode.OptionsColumn.AllowMove = false;
            this.gridColMSICCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColMSICCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColMSICCode.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtMSICCode
            // 
            resources.ApplyResources(this.repItemTxtEdtMSICCode, "repItemTxtEdtMSICCode");
            this.repItemTxtEdtMSICCode.MaxLength = 5;
            this.repItemTxtEdtMSICCode.Name = "repItemTxtEdtMSICCode";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlTitle.Appearance.BackColor")));
            this.pnlTitle.Appearance.Options.UseBackColor = true;
            this.pnlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTitle.Controls.Add(this.btnRemove);
            this.pnlTitle.Controls.Add(this.lblTips);
            this.pnlTitle.Controls.Add(this.luEdtParentAcc);
            this.pnlTitle.Controls.Add(this.btnAddNew);
            this.pnlTitle.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblTips
            // 
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.ForeColor = System.Drawing.Color.Blue;
            this.lblTips.Name = "lblTips";
            // 
            // luEdtParentAcc
            // 
            resources.ApplyResources(this.luEdtParentAcc, "luEdtParentAcc");
            this.luEdtParentAcc.Name = "luEdtParentAcc";
            this.luEdtParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtParentAcc.Properties.Buttons"))))});
            this.luEdtParentAcc.Properties.DataSource = this.dtParentAccount;
            this.luEdtParentAcc.Properties.ImmediatePopup = true;
            this.luEdtParentAcc.Properties.NullText = resources.GetString("luEdtParentAcc.Properties.NullText");
            this.luEdtParentAcc.Properties.PopupWidth = 400;
            this.luEdtParentAcc.Properties.ShowPopupShadow = false;
            this.luEdtParentAcc.TabStop = false;
            this.luEdtParentAcc.EditValueChanged += new System.EventHandler(this.luEdtParentAcc_EditValueChanged);
            // 
            // dtParentAccount
            // 
            this.dtParentAccount.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn11,
            this.dataColumn12});
            this.dtParentAccount.TableName = "ParentAccount";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Description";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "AccNo";
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "CurrencyCode";
            // 
            // dataColumn12
            // 
            this.dataColumn12.ColumnName = "CashFlowCategory";
            // 
            // btnAddNew
            // 
            resources.ApplyResources(this.btnAddNew, "btnAddNew");
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dsMaster
            // 
            this.dsMaster.DataSetName = "NewDataSet";
            this.dsMaster.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsMaster.Tables.AddRange(new System.Data.DataTable[] {
            this.dtGLMast,
            this.dtParentAccount,
            this.dtNewAccount,
            this.dtCashFlowCategory});
            // 
            // dtGLMast
            // 
            this.dtGLMast.TableName = "GLMast";
            // 
            // dataColumn16
            // 
            this.dataColumn16.Caption = "Tariff Code";
            this.dataColumn16.ColumnName = "TariffCode";
            // 
            // FormNormalAccounts
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.gridAccounts);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNormalAccounts";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormNormalAccounts_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormNormalAccounts_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtNewAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashFlowCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCashFlowCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtInputTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOutputTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtTariffCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemTxtEdtMSICCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTitle)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtParentAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParentAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
