namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
	[global::CYDETOR.Application.SingleInstanceThreadFormAttribute()]
	public partial class FormCurrencyMaint : global::DevExpress.XtraEditors.XtraForm
	{
		private global::System.ComponentModel.IContainer components;
		private global::DevExpress.XtraEditors.PanelControl panel1;
		private global::DevExpress.XtraEditors.SimpleButton btnDelete;
		private global::DevExpress.XtraEditors.SimpleButton btnEdit;
		private global::DevExpress.XtraEditors.SimpleButton btnAdd;
		private global::CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private global::DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private global::DevExpress.XtraGrid.Columns.GridColumn colBankBuyRate;
		private global::DevExpress.XtraGrid.GridControl myGridControl;
		private global::DevExpress.XtraGrid.Views.Grid.GridView myGridView;
		private global::DevExpress.XtraEditors.SimpleButton btnCurrencyRate;
		private global::DevExpress.XtraGrid.Columns.GridColumn colBankSellRate;
		private global::DevExpress.XtraGrid.Columns.GridColumn colCurrencyWord;
		private global::DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
		private global::DevExpress.XtraGrid.Columns.GridColumn colFCGainAccount;
		private global::DevExpress.XtraGrid.Columns.GridColumn colFCLossAccount;
		private global::DevExpress.XtraGrid.Columns.GridColumn colGainLossJournal;
		private global::CYDETOR.Data.DBSetting myDBSetting;
		protected global::CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		protected global::CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		private CurrencyCommand myCurrencyCommand;
		private global::CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		private global::CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;


		#region Windows Forms Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormCurrencyMaint));
			this.panel1 = new global::DevExpress.XtraEditors.PanelControl();
			this.btnCurrencyRate = new global::DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new global::DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new global::DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new global::DevExpress.XtraEditors.SimpleButton();
			this.myGridControl = new global::DevExpress.XtraGrid.GridControl();
			this.myGridView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCurrencyCode = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyWord = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencySymbol = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colBankBuyRate = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colBankSellRate = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colFCGainAccount = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colFCLossAccount = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.colGainLossJournal = new global::DevExpress.XtraGrid.Columns.GridColumn();
			this.panelHeader1 = new global::CYDETOR.TelroNex.Controls.PanelHeader();
			((global::System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.btnCurrencyRate);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnCurrencyRate
			// 
			resources.ApplyResources(this.btnCurrencyRate, "btnCurrencyRate");
			this.btnCurrencyRate.Name = "btnCurrencyRate";
			this.btnCurrencyRate.Click += new global::System.EventHandler(this.btnCurrencyRate_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Appearance.ForeColor = ((global::System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
			this.btnDelete.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new global::System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new global::System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new global::System.EventHandler(this.btnAdd_Click);
			// 
			// myGridControl
			// 
			resources.ApplyResources(this.myGridControl, "myGridControl");
			this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myGridControl.MainView = this.myGridView;
			this.myGridControl.Name = "myGridControl";
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
			this.myGridControl.DoubleClick += new global::System.EventHandler(this.myGridControl_DoubleClick);
			// 
			// myGridView
			// 
			this.myGridView.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCurrencyCode,
            this.colCurrencyWord,
            this.colCurrencySymbol,
            this.colBankBuyRate,
            this.colBankSellRate,
            this.colFCGainAccount,
            this.colFCLossAccount,
            this.colGainLossJournal});
			this.myGridView.GridControl = this.myGridControl;
			this.myGridView.Name = "myGridView";
			this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
			this.myGridView.OptionsBehavior.Editable = false;
			this.myGridView.OptionsView.ShowGroupPanel = false;
			this.myGridView.FocusedRowChanged += new global::DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.myGridView_FocusedRowChanged);
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			this.colCurrencyCode.OptionsColumn.AllowEdit = false;
			this.colCurrencyCode.OptionsColumn.ReadOnly = true;
			this.colCurrencyCode.OptionsFilter.AllowFilter = false;
			// 
			// colCurrencyWord
			// 
			resources.ApplyResources(this.colCurrencyWord, "colCurrencyWord");
			this.colCurrencyWord.FieldName = "CurrencyWord";
			this.colCurrencyWord.Name = "colCurrencyWord";
			this.colCurrencyWord.OptionsColumn.AllowEdit = false;
			this.colCurrencyWord.OptionsColumn.ReadOnly = true;
			// 
			// colCurrencySymbol
			// 
			resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
			this.colCurrencySymbol.FieldName = "CurrencySymbol";
			this.colCurrencySymbol.Name = "colCurrencySymbol";
			this.colCurrencySymbol.OptionsColumn.AllowEdit = false;
			this.colCurrencySymbol.OptionsColumn.ReadOnly = true;
			// 
			// colBankBuyRate
			// 
			resources.ApplyResources(this.colBankBuyRate, "colBankBuyRate");
			this.colBankBuyRate.FieldName = "BankBuyRate";
			this.colBankBuyRate.Name = "colBankBuyRate";
			this.colBankBuyRate.OptionsColumn.AllowEdit = false;
			this.colBankBuyRate.OptionsColumn.ReadOnly = true;
			// 
			// colBankSellRate
			// 
			resources.ApplyResources(this.colBankSellRate, "colBankSellRate");
			this.colBankSellRate.FieldName = "BankSellRate";
			this.colBankSellRate.Name = "colBankSellRate";
			this.colBankSellRate.OptionsColumn.AllowEdit = false;
			this.colBankSellRate.OptionsColumn.ReadOnly = true;
			// 
			// colFCGainAccount
			// 
			resources.ApplyResources(this.colFCGainAccount, "colFCGainAccount");
			this.colFCGainAccount.FieldName = "FCGainAccount";
			this.colFCGainAccount.Name = "colFCGainAccount";
			this.colFCGainAccount.OptionsColumn.AllowEdit = false;
			this.colFCGainAccount.OptionsColumn.ReadOnly = true;
			// 
			// colFCLossAccount
			// 
			resources.ApplyResources(this.colFCLossAccount, "colFCLossAccount");
			this.colFCLossAccount.FieldName = "FCLossAccount";
			this.colFCLossAccount.Name = "colFCLossAccount";
			this.colFCLossAccount.OptionsColumn.AllowEdit = false;
			this.colFCLossAccount.OptionsColumn.ReadOnly = true;
			// 
			// colGainLossJournal
			// 
			resources.ApplyResources(this.colGainLossJournal, "colGainLossJournal");
			this.colGainLossJournal.FieldName = "GainLossJournalType";
			this.colGainLossJournal.Name = "colGainLossJournal";
			this.colGainLossJournal.OptionsColumn.AllowEdit = false;
			this.colGainLossJournal.OptionsColumn.ReadOnly = true;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpNavigator = global::System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "Currency_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormCurrencyMaint
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormCurrencyMaint";
			this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.FormCurrencyMaint_FormClosed);
			this.Load += new global::System.EventHandler(this.fmCurrencyMaint_Load);
			this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.FormCurrencyMaint_KeyDown);
			((global::System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
