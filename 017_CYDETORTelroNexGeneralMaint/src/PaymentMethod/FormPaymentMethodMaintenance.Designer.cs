namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    partial class FormPaymentMethodMaintenance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPaymentMethodMaintenance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlPaymentMethod = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSpecialAccType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAcceptChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colODLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentFormatName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiptFormatName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargePercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMergeBankChargeTrans = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colBankChargeTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridControlPaymentMethod
            // 
            resources.ApplyResources(this.gridControlPaymentMethod, "gridControlPaymentMethod");
            this.gridControlPaymentMethod.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlPaymentMethod.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlPaymentMethod.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlPaymentMethod.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlPaymentMethod.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlPaymentMethod.MainView = this.gridView1;
            this.gridControlPaymentMethod.Name = "gridControlPaymentMethod";
            this.gridControlPaymentMethod.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit1});
            this.gridControlPaymentMethod.UseEmbeddedNavigator = true;
            this.gridControlPaymentMethod.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControlPaymentMethod.DoubleClick += new System.EventHandler(this.gridControlPaymentMethod_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSpecialAccType,
            this.colPaymentMethod,
            this.colBankAccount,
            this.colBankChargeAccount,
            this.colJournalType,
            this.colAcceptChequeNo,
            this.colPaymentBy,
            this.colODLimit,
            this.colPaymentFormatName,
            this.colReceiptFormatName,
            this.colIsActive,
            this.colBankChargePercent,
            this.colMergeBankChargeTrans,
            this.colBankChargeTaxType,
            this.colBankChargeTaxBName,
            this.colBankChargeTaxBRNo,
            this.colBankChargeTaxRegisterNo});
            this.gridView1.GridControl = this.gridControlPaymentMethod;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // colSpecialAccType
            // 
            resources.ApplyResources(this.colSpecialAccType, "colSpecialAccType");
            this.colSpecialAccType.FieldName = "SpecialAccType";
            this.colSpecialAccType.Name = "colSpecialAccType";
            this.colSpecialAccType.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            this.colPaymentMethod.OptionsColumn.AllowEdit = false;
            // 
            // colBankAccount
            // 
            resources.ApplyResources(this.colBankAccount, "colBankAccount");
            this.colBankAccount.FieldName = "BankAccount";
            this.colBankAccount.Name = "colBankAccount";
            this.colBankAccount.OptionsColumn.AllowEdit = false;
            // 
            // colBankChargeAccount
            // 
            resources.ApplyResources(this.colBankChargeAccount, "colBankChargeAccount");
            this.colBankChargeAccount.FieldName = "BankChargeAccount";
            this.colBankChargeAccount.Name = "colBankChargeAccount";
            this.colBankChargeAccount.OptionsColumn.AllowEdit = false;
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colAcceptChequeNo
            // 
            resources.ApplyResources(this.colAcceptChequeNo, "colAcceptChequeNo");
            this.colAcceptChequeNo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colAcceptChequeNo.FieldName = "AcceptChequeNo";
            this.colAcceptChequeNo.Name = "colAcceptChequeNo";
            this.colAcceptChequeNo.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ReadOnly = true;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            this.colPaymentBy.OptionsColumn.AllowEdit = false;
            // 
            // colODLimit
            // 
            resources.ApplyResources(this.colODLimit, "colODLimit");
            this.colODLimit.FieldName = "ODLimit";
            this.colODLimit.Name = "colODLimit";
            this.colODLimit.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentFormatName
            // 
            resources.ApplyResources(this.colPaymentFormatName, "colPaymentFormatName");
            this.colPaymentFormatName.FieldName = "PaymentFormatName";
            this.colPaymentFormatName.Name = "colPaymentFormatName";
            this.colPaymentFormatName.OptionsColumn.AllowEdit = false;
            // 
            // colReceiptFormatName
            // 
            resources.ApplyResources(this.colReceiptFormatName, "colReceiptFormatName");
            this.colReceiptFormatName.FieldName = "ReceiptFormatName";
            this.colReceiptFormatName.Name = "colReceiptFormatName";
            this.colReceiptFormatName.OptionsColumn.AllowEdit = false;
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            // 
            // colBankChargePercent
            // 
            resources.ApplyResources(this.colBankChargePercent, "colBankChargePercent");
            this.colBankChargePercent.FieldName = "BankChargePercent";
            this.colBankChargePercent.Name = "colBankChargePercent";
            this.colBankChargePercent.OptionsColumn.AllowEdit = false;
            // 
            // colMergeBankChargeTrans
            // 
            resources.ApplyResources(this.colMergeBankChargeTrans, "colMergeBankChargeTrans");
            this.colMergeBankChargeTrans.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colMergeBankChargeTrans.FieldName = "MergeBankChargeTrans";
            this.colMergeBankChargeTrans.Name = "colMergeBankChargeTrans";
            this.colMergeBankChargeTrans.OptionsColumn.AllowEdit = false;
            // 
            // colBankChargeTaxType
            // 
            resources.ApplyResources(this.colBankChargeTaxType, "colBankChargeTaxType");
            this.colBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType.Name = "colBankChargeTaxType";
            // 
            // colBankChargeTaxBName
            // 
            resources.ApplyResources(this.colBankChargeTaxBName, "colBankChargeTaxBName");
            this.colBankChargeTaxBName.FieldName = "BankChargeTaxBName";
            this.colBankChargeTaxBName.Name = "colBankChargeTaxBName";
            // 
            // colBankChargeTaxBRNo
            // 
            resources.ApplyResources(this.colBankChargeTaxBRNo, "colBankChargeTaxBRNo");
            this.colBankChargeTaxBRNo.FieldName = "BankChargeTaxBRNo";
            this.colBankChargeTaxBRNo.Name = "colBankChargeTaxBRNo";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Payment_Method_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colBankChargeTaxRegisterNo
            // 
            resources.ApplyResources(this.colBankChargeTaxRegisterNo, "colBankChargeTaxRegisterNo");
            this.colBankChargeTaxRegisterNo.FieldName = "BankChargeTaxRegisterNo";
            this.colBankChargeTaxRegisterNo.Name = "colBankChargeTaxRegisterNo";
            // 
            // FormPaymentMethodMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControlPaymentMethod);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormPaymentMethodMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPaymentMethodMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormPaymentMethodMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPaymentMethodMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colAcceptChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargePercent;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colMergeBankChargeTrans;
        private DevExpress.XtraGrid.Columns.GridColumn colODLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentFormatName;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colReceiptFormatName;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecialAccType;
        private DevExpress.XtraGrid.GridControl gridControlPaymentMethod;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxRegisterNo;
    }
}
