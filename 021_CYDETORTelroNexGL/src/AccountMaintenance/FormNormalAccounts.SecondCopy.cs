/*
 * Shows a dialog for creating several normal accounts at once under a parent account chosen from a
 * lookup, all saved through the supplied AccountCommand. The constructor reads code lengths and
 * tax settings from the database registry. Load builds the lookups, sets which columns are
 * visible, and adds the first blank row. The Insert key or the add button appends more rows, but
 * only once every existing row passes validation. Save validates again, saves each non-deleted row
 * as an Account with one activity entry per account, then closes with OK. Picking a parent changes
 * the currency and cash flow defaults used for rows added after that point, and locks or unlocks
 * those columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraEditors.Mask;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
	/// <summary>
	/// Modal grid editor in which each grid row becomes one new account of the account type given
	/// to the constructor.
	/// </summary>
	public class FormNormalAccounts : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members

		/// <summary>
		/// Supplies the database setting, code sizes, existence checks and saving. Every step in
		/// this form depends on it.
		/// </summary>
		private AccountCommand myAccountCommand;
        /// <summary>
        /// myCurrencyCode and myCashFlowCategory are copied into each new row as defaults. Changing
        /// the parent account can overwrite them.
        /// </summary>
        private string mySelectedAccType, myParentAccNo, myCurrencyCode, myCashFlowCategory;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Stays true if reading the registry fails. It controls the tax type columns and, together
        /// with the tax base currency, the MSIC column.
        /// </summary>
        private bool useTaxType = true;
        /// <summary>
        /// An empty value is replaced by the local currency in the constructor.
        /// </summary>
        private string taxBaseCurrencyCode = "";

		#endregion

		#region Components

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
        /// <summary>
        /// Data source of the grid. Rows can also be reached through gridView1, which validation
        /// iterates instead of the table.
        /// </summary>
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

		#endregion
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

		/// <summary>
		/// The caller passes the parent account and account type plus the currency and cash flow
		/// defaults used for the first rows.
		/// </summary>
		public FormNormalAccounts(AccountCommand accCommand, string parentAccNo, string selectedAccType, string currencyCode, string cashFlowCategory)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
			
			this.myAccountCommand = accCommand;
            this.myCurrencyCode = currencyCode;
            this.myCashFlowCategory = cashFlowCategory;
            this.myParentAccNo = parentAccNo;
			this.mySelectedAccType = selectedAccType;

            //Set Code Length
            int maxSizeAccNo, maxSizeDesc, maxSizeMSICCode;
            // These sizes replace the MaxLength values set in the designer (12, 80 and 5), so the
            // database decides the limits.
            this.myAccountCommand.GetCodeSize(out maxSizeAccNo, out maxSizeDesc, out maxSizeMSICCode);
            this.repItemTxtEdtAccNo.MaxLength = maxSizeAccNo;
            this.repItemTxtEdtDescription.MaxLength = maxSizeDesc;
            this.repItemTxtEdtMSICCode.MaxLength = maxSizeMSICCode;

            // Any registry failure is ignored. useTaxType then stays true and taxBaseCurrencyCode
            // stays empty, which the local currency fallback below covers.
            try
            {
                DBRegistry registry = DBRegistry.Create(myAccountCommand.myDBSetting);
                useTaxType = registry.GetBoolean(new UseTaxType());
                taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            }
            catch { }

            myGeneralSetting = GeneralSetting.GetOrCreate(myAccountCommand.myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myAccountCommand.myDBSetting);
            // Example: with no registry value and a local currency of "MYR", the MSIC column is
            // shown when useTaxType is true.
            if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            this.gridColMSICCode.Visible = useTaxType && taxBaseCurrencyCode == "MYR";

            Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Account_Maintenance.htm#gl002");
		}

		private void FormNormalAccounts_Load(object sender, System.EventArgs e)
		{
			// SetupControls runs first because it sets the cash flow column's visibility, which
			// the validation inside AddNewAccountRow reads.
			SetupControls();            
            this.lblTips.Text = Localizer.GetString(AccountMaintenanceStringId.ShowMessage_CreateMoreThan1Acc);
			AddNewAccountRow();
			this.gridAccounts.Focus();

		}

		/// <summary>
		/// KeyPreview is enabled, so Insert reaches the form even while the grid has focus.
		/// </summary>
		private void FormNormalAccounts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert)
			{
				AddNewAccountRow();
			}			
		}

		#region Setup Controls

		/// <summary>
		/// Binds every lookup to the current database setting and decides which columns can be seen
		/// and edited. An AppException is shown as a message and the form still opens.
		/// </summary>
		private void SetupControls()
		{
			try
			{
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(luEdtCurrCode, myAccountCommand.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder.BuildLookupEdit(luEdtCashFlowCategory, myAccountCommand.myDBSetting, false);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(luEdtInputTaxType, myAccountCommand.myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(luEdtOutputTaxType, myAccountCommand.myDBSetting);
                // The parent lookup is set up in three steps: its layout, then the data for the
                // selected account type, then an attempt to select myParentAccNo.
                AccountCommand.BuildSelectedParentAccountLookupEdit(myAccountCommand.myDBSetting,luEdtParentAcc.Properties);
                myAccountCommand.BuildSelectedParentAccountData(this.mySelectedAccType, luEdtParentAcc.Properties);
                myAccountCommand.TrySetParentAccountLookupEditValue(this.myParentAccNo,luEdtParentAcc.Properties);
                // The currency column is shown only with multi-currency. The cash flow column is
                // shown only with advanced financial reports. Save and validation both branch on
                // these Visible flags.
                gridColCurrencyCode.Visible = ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.MultiCurrency.Enable;
                gridColCashFlowCategory.Visible = ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.AdvancedFinancialReport.Enable;
                gridColInputTaxType.Visible = useTaxType;
                gridColOutputTaxType.Visible = useTaxType;
                AccountCodeHelper helper = AccountCodeHelper.Create(myAccountCommand.myDBSetting);
                // Validation rejects any account number still containing "_", which treats that
                // character as an unfilled part of the mask.
                this.repItemTxtEdtAccNo.Mask.Assign(helper.GetAccountCodeMaskData());

                // With a parent account, currency is fixed for the initial rows. The parent lookup
                // handler may change this later.
                if (this.myAccountCommand.AccountHasParent(this.myParentAccNo ))
                {
                    this.gridColCurrencyCode.OptionsColumn.ReadOnly = true;
                }
			}
			catch(AppException error)
			{
				AppMessage.ShowErrorMessage(error.Message);
			}
		}
		#endregion 

		#region Button Procedure

		/// <summary>
		/// Nothing is saved unless every visible row passes validation. The specific reason is
		/// already shown in lblErrMsg.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (!ValidateAccNoAndCashCategoryFlow())
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_InvalidInput));
				return;
			}

			try
			{
                // Rows marked Deleted are skipped, so only live rows become accounts.
                foreach (DataRow drAccount in this.dtNewAccount.Rows)
				{
                    if (drAccount.RowState != DataRowState.Deleted)
                    {
                        Account account = this.myAccountCommand.NewAccount();
                        account.AccNo = drAccount["AccNo"].ToString();
                        account.AccType = mySelectedAccType;
                        // When the cash flow column is hidden, the row value is ignored and
                        // OperatingActivities is used.
                        if (this.gridColCashFlowCategory.Visible)
                            account.CashFlowCategory = AccountCommand.ObjectToCashFlowCategory(drAccount["CashFlowCategory"]);
                        else
                            account.CashFlowCategory = CashFlowCategory.OperatingActivities;
                        if (this.gridColCurrencyCode.Visible)
                        {
                            account.CurrencyCode = drAccount["CurrencyCode"].ToString();
                            // A currency column that is shown but left blank falls back to the
                            // local currency, as it does when the column is hidden.
                            if (account.CurrencyCode.Length == 0) account.CurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
                        }
                        else 
                            account.CurrencyCode = this.myGeneralSetting.LocalCurrencyCode;                        

                        account.Description = drAccount["Description"];
                        account.Desc2 = drAccount["Desc2"];
                        account.InputTaxType = drAccount["InputTaxType"];
                        account.OutputTaxType = drAccount["OutputTaxType"];
                        account.MSICCode = drAccount["MSICCode"];

                        account.SpecialAccType = SpecialAccType.Normal;

                        // The parent is taken from the lookup's ViewAccNo field, not its AccNo. If
                        // nothing is selected or no row matches, ParentAccNo is left as NewAccount
                        // set it.
                        if (this.luEdtParentAcc.EditValue != null && this.luEdtParentAcc.EditValue.ToString().Length > 0)
                        {
                            System.Data.DataRowView rv = (System.Data.DataRowView)this.luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtParentAcc.EditValue.ToString());
                            if (rv != null)
                                account.ParentAccNo = rv["ViewAccNo"];
                        }

                        // Each account is saved with its own call. If a later one throws
                        // AppException, accounts saved before it are not undone here, and the form
                        // stays open.
                        myAccountCommand.SaveAccount(account);
                        Activity.Log(myAccountCommand.myDBSetting, "", 0, 0, Localizer.GetString(AccountMaintenanceStringId.CreatedNormalAccount, this.myUserAuthentication.LoginUserID), "");
                    }
				}				

				// OK tells the caller that at least the validation passed and every row was saved.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(AppException error)
			{
				AppMessage.ShowErrorMessage(error.Message);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			AddNewAccountRow();
		}

		/// <summary>
		/// Deleting a row that was added and never accepted removes it from the table outright. A
		/// null focused row is ignored.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
            System.Data.DataRow dr = GetSelectedDataRow();
            if (dr != null) dr.Delete();
		}
		#endregion


		#region Private Methods

        /// <summary>
        /// Runs when a different parent is picked. Rows already in the grid keep their values; only
        /// rows added later get the new defaults.
        /// </summary>
        private void luEdtParentAcc_EditValueChanged(object sender, EventArgs e)
        {
            if (this.luEdtParentAcc.EditValue == null) return;
            System.Data.DataRowView rv = (System.Data.DataRowView)this.luEdtParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtParentAcc.EditValue.ToString());
            if (rv == null) return;
            // Only non-empty parent values replace the defaults. The cash flow value keeps its
            // first character only, for example "Xyz" becomes "X".
            if (rv["CurrencyCode"].ToString().Length > 0)
                this.myCurrencyCode = rv["CurrencyCode"].ToString();
            if (rv["CashFlowCategory"].ToString().Length > 0)
                this.myCashFlowCategory = rv["CashFlowCategory"].ToString().Substring(0, 1);

            // A parent with a ViewAccNo locks both currency and cash flow. Without one, currency
            // is editable only for BS-type accounts and cash flow is always editable.
            if (rv["ViewAccNo"] != System.DBNull.Value)
            {
                this.gridColCurrencyCode.OptionsColumn.ReadOnly = true;
                this.gridColCashFlowCategory.OptionsColumn.ReadOnly = true;
            }
            else
            {
                if (!this.myAccountCommand.IsBSTypeAccount(this.mySelectedAccType))
                    this.gridColCurrencyCode.OptionsColumn.ReadOnly = true;
                else
                    this.gridColCurrencyCode.OptionsColumn.ReadOnly = false;

                this.gridColCashFlowCategory.OptionsColumn.ReadOnly = false;            
            }
        }

		/// <summary>
		/// Adds a row only when all existing rows are valid, so one bad row blocks adding more
		/// until it is corrected.
		/// </summary>
		private void AddNewAccountRow()
		{
			if (ValidateAccNoAndCashCategoryFlow())
			{
                System.Data.DataRow dr = dtNewAccount.NewRow();
                dr["CurrencyCode"] = this.myCurrencyCode;
                dr["CashFlowCategory"] = this.myCashFlowCategory;
                // The row is filled with the current defaults before it is added, so the grid
                // shows them right away.
                dr.EndEdit();
				dtNewAccount.Rows.Add(dr);
				this.gridView1.FocusedColumn = this.gridColAccNo;
                // The new row is last in the view, so focusing RowCount - 1 and the AccNo column
                // places the user in the cell to type into.
                this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
				this.gridView1.ShowEditor();
			}
		}

		private System.Data.DataRow GetSelectedDataRow()
		{
			// Returns null when nothing is focused. Callers must check for null.
			return this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
		}

		/// <summary>
		/// Stops at the first bad row, focuses it and puts the reason in lblErrMsg. Checks run in
		/// order: empty number, incomplete number, existing or repeated number, then missing cash
		/// flow category.
		/// </summary>
		private bool ValidateAccNoAndCashCategoryFlow()
		{
			// Holds the account numbers accepted so far, so a repeat inside the grid is caught.
			// Comparison is an exact string match.
			System.Collections.ArrayList arrAccountNo = new System.Collections.ArrayList();;

			for (int i = 0; i<this.gridView1.RowCount;i++)
			{
                System.Data.DataRow dr = this.gridView1.GetDataRow(i);
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr["AccNo"].ToString() == "")
                    {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideAcc);
                        this.gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    if (dr["AccNo"].ToString().IndexOf("_") > -1)
                    {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompletedAccountNo);
                        this.gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    // Each row triggers an existence lookup through AccountCommand. Example: with
                    // rows "A1" and "A1", the second fails on the local list even if "A1" is not
                    // yet in the database.
                    if (this.myAccountCommand.IsAccountExists(dr["AccNo"].ToString()) || arrAccountNo.Contains(dr["AccNo"].ToString()))
                    {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, dr["AccNo"].ToString());
                        this.gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    // The cash flow category is required only while its column is shown, the same
                    // condition Save uses.
                    if (this.gridColCashFlowCategory.Visible && dr["CashFlowCategory"].ToString() == "")
                    {
                        lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyCashFlowCategory);
                        this.gridView1.FocusedRowHandle = i;
                        return false;
                    }

                    if (!arrAccountNo.Contains(dr["AccNo"].ToString()))
                    {
                        arrAccountNo.Add(dr["AccNo"].ToString());
                    }
                }
			}			
			// Clearing the label on success removes any earlier error text.
			lblErrMsg.Text = "";
			return true;
		}

		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Releases designer components before the base form cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
            resources.ApplyResources(this.gridAccounts, "gridAccounts");
            this.gridAccounts.DataSource = this.dtNewAccount;
            // 
            // gridAccounts.EmbeddedNavigator
            // 
            this.gridAccounts.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridAccounts.EmbeddedNavigator.AccessibleDescription");
            this.gridAccounts.EmbeddedNavigator.AccessibleName = resources.GetString("gridAccounts.EmbeddedNavigator.AccessibleName");
            this.gridAccounts.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridAccounts.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridAccounts.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridAccounts.EmbeddedNavigator.Anchor")));
            this.gridAccounts.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridAccounts.EmbeddedNavigator.BackgroundImage")));
            this.gridAccounts.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridAccounts.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridAccounts.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridAccounts.EmbeddedNavigator.ImeMode")));
            this.gridAccounts.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridAccounts.EmbeddedNavigator.MaximumSize")));
            this.gridAccounts.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridAccounts.EmbeddedNavigator.TextLocation")));
            this.gridAccounts.EmbeddedNavigator.ToolTip = resources.GetString("gridAccounts.EmbeddedNavigator.ToolTip");
            this.gridAccounts.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridAccounts.EmbeddedNavigator.ToolTipIconType")));
            this.gridAccounts.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridAccounts.EmbeddedNavigator.ToolTipTitle");
            this.gridAccounts.MainView = this.gridView1;
            this.gridAccounts.Name = "gridAccounts";
            this.gridAccounts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemTxtEdtAccNo,
            this.repItemTxtEdtDescription,
            this.luEdtCurrCode,
            this.luEdtCashFlowCategory,
            this.repItemTxtEdtMSICCode,
            this.luEdtInputTaxType,
            this.luEdtOutputTaxType});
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
            this.dataColumn15});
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
            this.gridView1.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridView1.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.Image")));
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView1.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.BackColor")));
            this.gridView1.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.DetailTip.ForeColor")));
            this.gridView1.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.DetailTip.GradientMode")));
            this.gridView1.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.DetailTip.Image")));
            this.gridView1.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridView1.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
            this.gridView1.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.ForeColor")));
            this.gridView1.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Empty.GradientMode")));
            this.gridView1.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.Empty.Image")));
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.Empty.Options.UseForeColor = true;
            this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
            this.gridView1.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.EvenRow.GradientMode")));
            this.gridView1.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.EvenRow.Image")));
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor")));
            this.gridView1.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor2")));
            this.gridView1.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor")));
            this.gridView1.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor")));
            this.gridView1.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FilterCloseButton.GradientMode")));
            this.gridView1.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FilterCloseButton.Image")));
            this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView1.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor")));
            this.gridView1.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor2")));
            this.gridView1.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor")));
            this.gridView1.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FilterPanel.GradientMode")));
            this.gridView1.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FilterPanel.Image")));
            this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.BackColor")));
            this.gridView1.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.ForeColor")));
            this.gridView1.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FixedLine.GradientMode")));
            this.gridView1.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FixedLine.Image")));
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
            this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
            this.gridView1.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FocusedCell.GradientMode")));
            this.gridView1.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FocusedCell.Image")));
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
            this.gridView1.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor2")));
            this.gridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor")));
            this.gridView1.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FocusedRow.GradientMode")));
            this.gridView1.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FocusedRow.Image")));
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor")));
            this.gridView1.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor2")));
            this.gridView1.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor")));
            this.gridView1.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor")));
            this.gridView1.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FooterPanel.GradientMode")));
            this.gridView1.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FooterPanel.Image")));
            this.gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BackColor")));
            this.gridView1.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BorderColor")));
            this.gridView1.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.ForeColor")));
            this.gridView1.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupButton.GradientMode")));
            this.gridView1.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.GroupButton.Image")));
            this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor")));
            this.gridView1.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor2")));
            this.gridView1.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor")));
            this.gridView1.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor")));
            this.gridView1.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupFooter.GradientMode")));
            this.gridView1.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.GroupFooter.Image")));
            this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor")));
            this.gridView1.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor2")));
            this.gridView1.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.GroupPanel.Font")));
            this.gridView1.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor")));
            this.gridView1.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupPanel.GradientMode")));
            this.gridView1.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.GroupPanel.Image")));
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupPanel.Options.UseFont = true;
            this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
            this.gridView1.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor2")));
            this.gridView1.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.ForeColor")));
            this.gridView1.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.GroupRow.GradientMode")));
            this.gridView1.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.GroupRow.Image")));
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
            this.gridView1.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor2")));
            this.gridView1.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor")));
            this.gridView1.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.HeaderPanel.Font")));
            this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
            this.gridView1.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.HeaderPanel.GradientMode")));
            this.gridView1.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.HeaderPanel.Image")));
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor")));
            this.gridView1.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.HideSelectionRow.GradientMode")));
            this.gridView1.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.HideSelectionRow.Image")));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BackColor")));
            this.gridView1.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.ForeColor")));
            this.gridView1.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.HorzLine.GradientMode")));
            this.gridView1.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.HorzLine.Image")));
            this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
            this.gridView1.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.ForeColor")));
            this.gridView1.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.OddRow.GradientMode")));
            this.gridView1.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.OddRow.Image")));
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor")));
            this.gridView1.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor2")));
            this.gridView1.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Preview.Font")));
            this.gridView1.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.ForeColor")));
            this.gridView1.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Preview.GradientMode")));
            this.gridView1.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.Preview.Image")));
            this.gridView1.Appearance.Preview.Options.UseBackColor = true;
            this.gridView1.Appearance.Preview.Options.UseFont = true;
            this.gridView1.Appearance.Preview.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.BackColor")));
            this.gridView1.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.ForeColor")));
            this.gridView1.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.Row.GradientMode")));
            this.gridView1.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.Row.Image")));
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor")));
            this.gridView1.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.ForeColor")));
            this.gridView1.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.RowSeparator.GradientMode")));
            this.gridView1.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.RowSeparator.Image")));
            this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView1.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
            this.gridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor")));
            this.gridView1.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.SelectedRow.GradientMode")));
            this.gridView1.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.SelectedRow.Image")));
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BackColor")));
            this.gridView1.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.ForeColor")));
            this.gridView1.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.VertLine.GradientMode")));
            this.gridView1.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.VertLine.Image")));
            this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView1.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColAccNo,
            this.gridColDescription,
            this.gridColDesc2,
            this.gridColCurrencyCode,
            this.gridColCashFlowCategory,
            this.gridColInputTaxType,
            this.gridColOutputTaxType,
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
            this.gridColAccNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColAccNo.OptionsColumn.AllowMove = false;
            this.gridColAccNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColAccNo.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColAccNo.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtAccNo
            // 
            resources.ApplyResources(this.repItemTxtEdtAccNo, "repItemTxtEdtAccNo");
            this.repItemTxtEdtAccNo.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdtAccNo.Mask.AutoComplete")));
            this.repItemTxtEdtAccNo.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdtAccNo.Mask.BeepOnError")));
            this.repItemTxtEdtAccNo.Mask.EditMask = resources.GetString("repItemTxtEdtAccNo.Mask.EditMask");
            this.repItemTxtEdtAccNo.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdtAccNo.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdtAccNo.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdtAccNo.Mask.MaskType")));
            this.repItemTxtEdtAccNo.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdtAccNo.Mask.PlaceHolder")));
            this.repItemTxtEdtAccNo.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdtAccNo.Mask.SaveLiteral")));
            this.repItemTxtEdtAccNo.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdtAccNo.Mask.ShowPlaceHolders")));
            this.repItemTxtEdtAccNo.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdtAccNo.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdtAccNo.MaxLength = 12;
            this.repItemTxtEdtAccNo.Name = "repItemTxtEdtAccNo";
            // 
            // gridColDescription
            // 
            resources.ApplyResources(this.gridColDescription, "gridColDescription");
            this.gridColDescription.ColumnEdit = this.repItemTxtEdtDescription;
            this.gridColDescription.FieldName = "Description";
            this.gridColDescription.Name = "gridColDescription";
            this.gridColDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColDescription.OptionsColumn.AllowMove = false;
            this.gridColDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColDescription.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtDescription
            // 
            resources.ApplyResources(this.repItemTxtEdtDescription, "repItemTxtEdtDescription");
            this.repItemTxtEdtDescription.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdtDescription.Mask.AutoComplete")));
            this.repItemTxtEdtDescription.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdtDescription.Mask.BeepOnError")));
            this.repItemTxtEdtDescription.Mask.EditMask = resources.GetString("repItemTxtEdtDescription.Mask.EditMask");
            this.repItemTxtEdtDescription.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdtDescription.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdtDescription.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdtDescription.Mask.MaskType")));
            this.repItemTxtEdtDescription.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdtDescription.Mask.PlaceHolder")));
            this.repItemTxtEdtDescription.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdtDescription.Mask.SaveLiteral")));
            this.repItemTxtEdtDescription.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdtDescription.Mask.ShowPlaceHolders")));
            this.repItemTxtEdtDescription.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdtDescription.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdtDescription.MaxLength = 80;
            this.repItemTxtEdtDescription.Name = "repItemTxtEdtDescription";
            // 
            // gridColDesc2
            // 
            resources.ApplyResources(this.gridColDesc2, "gridColDesc2");
            this.gridColDesc2.ColumnEdit = this.repItemTxtEdtDescription;
            this.gridColDesc2.FieldName = "Desc2";
            this.gridColDesc2.Name = "gridColDesc2";
            this.gridColDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColDesc2.OptionsColumn.AllowMove = false;
            this.gridColDesc2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColDesc2.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColDesc2.OptionsFilter.AllowFilter = false;
            // 
            // gridColCurrencyCode
            // 
            resources.ApplyResources(this.gridColCurrencyCode, "gridColCurrencyCode");
            this.gridColCurrencyCode.ColumnEdit = this.luEdtCurrCode;
            this.gridColCurrencyCode.FieldName = "CurrencyCode";
            this.gridColCurrencyCode.Name = "gridColCurrencyCode";
            this.gridColCurrencyCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColCurrencyCode.OptionsColumn.AllowMove = false;
            this.gridColCurrencyCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColCashFlowCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColCashFlowCategory.OptionsColumn.AllowMove = false;
            this.gridColCashFlowCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColInputTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColInputTaxType.OptionsColumn.AllowMove = false;
            this.gridColInputTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridColOutputTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColOutputTaxType.OptionsColumn.AllowMove = false;
            this.gridColOutputTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            // gridColMSICCode
            // 
            resources.ApplyResources(this.gridColMSICCode, "gridColMSICCode");
            this.gridColMSICCode.ColumnEdit = this.repItemTxtEdtMSICCode;
            this.gridColMSICCode.FieldName = "MSICCode";
            this.gridColMSICCode.Name = "gridColMSICCode";
            this.gridColMSICCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColMSICCode.OptionsColumn.AllowMove = false;
            this.gridColMSICCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMSICCode.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColMSICCode.OptionsFilter.AllowFilter = false;
            // 
            // repItemTxtEdtMSICCode
            // 
            resources.ApplyResources(this.repItemTxtEdtMSICCode, "repItemTxtEdtMSICCode");
            this.repItemTxtEdtMSICCode.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repItemTxtEdtMSICCode.Mask.AutoComplete")));
            this.repItemTxtEdtMSICCode.Mask.BeepOnError = ((bool)(resources.GetObject("repItemTxtEdtMSICCode.Mask.BeepOnError")));
            this.repItemTxtEdtMSICCode.Mask.EditMask = resources.GetString("repItemTxtEdtMSICCode.Mask.EditMask");
            this.repItemTxtEdtMSICCode.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repItemTxtEdtMSICCode.Mask.IgnoreMaskBlank")));
            this.repItemTxtEdtMSICCode.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repItemTxtEdtMSICCode.Mask.MaskType")));
            this.repItemTxtEdtMSICCode.Mask.PlaceHolder = ((char)(resources.GetObject("repItemTxtEdtMSICCode.Mask.PlaceHolder")));
            this.repItemTxtEdtMSICCode.Mask.SaveLiteral = ((bool)(resources.GetObject("repItemTxtEdtMSICCode.Mask.SaveLiteral")));
            this.repItemTxtEdtMSICCode.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repItemTxtEdtMSICCode.Mask.ShowPlaceHolders")));
            this.repItemTxtEdtMSICCode.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repItemTxtEdtMSICCode.Mask.UseMaskAsDisplayFormat")));
            this.repItemTxtEdtMSICCode.MaxLength = 5;
            this.repItemTxtEdtMSICCode.Name = "repItemTxtEdtMSICCode";
            // 
            // pnlTitle
            // 
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlTitle.Appearance.BackColor")));
            this.pnlTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnlTitle.Appearance.GradientMode")));
            this.pnlTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("pnlTitle.Appearance.Image")));
            this.pnlTitle.Appearance.Options.UseBackColor = true;
            this.pnlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTitle.Controls.Add(this.btnRemove);
            this.pnlTitle.Controls.Add(this.lblTips);
            this.pnlTitle.Controls.Add(this.luEdtParentAcc);
            this.pnlTitle.Controls.Add(this.btnAddNew);
            this.pnlTitle.Controls.Add(this.label1);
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
            resources.ApplyResources(this.lblTips, "lblTips");
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.Blue;
            this.lblTips.Name = "lblTips";
            // 
            // luEdtParentAcc
            // 
            resources.ApplyResources(this.luEdtParentAcc, "luEdtParentAcc");
            this.luEdtParentAcc.Name = "luEdtParentAcc";
            this.luEdtParentAcc.Properties.AccessibleDescription = resources.GetString("luEdtParentAcc.Properties.AccessibleDescription");
            this.luEdtParentAcc.Properties.AccessibleName = resources.GetString("luEdtParentAcc.Properties.AccessibleName");
            this.luEdtParentAcc.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtParentAcc.Properties.AutoHeight")));
            this.luEdtParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtParentAcc.Properties.Buttons"))))});
            this.luEdtParentAcc.Properties.DataSource = this.dtParentAccount;
            this.luEdtParentAcc.Properties.ImmediatePopup = true;
            this.luEdtParentAcc.Properties.NullText = resources.GetString("luEdtParentAcc.Properties.NullText");
            this.luEdtParentAcc.Properties.NullValuePrompt = resources.GetString("luEdtParentAcc.Properties.NullValuePrompt");
            this.luEdtParentAcc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtParentAcc.Properties.NullValuePromptShowForEmptyValue")));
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
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
        #endregion
	}
}
