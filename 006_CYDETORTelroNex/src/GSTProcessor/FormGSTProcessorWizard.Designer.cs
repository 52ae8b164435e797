namespace CYDETOR.TelroNex.GSTProcessor
{
	partial class FormGSTProcessorWizard
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTProcessorWizard));
			this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
			this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.wizardPageUnappliedCN = new DevExpress.XtraWizard.WizardPage();
			this.gctrMaster = new DevExpress.XtraGrid.GridControl();
			this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.wizardPageARBadDebtRelief = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageAPBadDebtRelief = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageDO21Days = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageGSTPayment = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageGSTRealizedGainLoss = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageARBadDebtRecovery = new DevExpress.XtraWizard.WizardPage();
			this.wizardPageAPBadDebtRecovery = new DevExpress.XtraWizard.WizardPage();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
			this.wizardControl1.SuspendLayout();
			this.wizardPageUnappliedCN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.completionWizardPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizardControl1
			// 
			this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
			this.wizardControl1.Controls.Add(this.wizardPageUnappliedCN);
			this.wizardControl1.Controls.Add(this.completionWizardPage1);
			this.wizardControl1.Controls.Add(this.wizardPageARBadDebtRelief);
			this.wizardControl1.Controls.Add(this.wizardPageAPBadDebtRelief);
			this.wizardControl1.Controls.Add(this.wizardPageDO21Days);
			this.wizardControl1.Controls.Add(this.wizardPageGSTPayment);
			this.wizardControl1.Controls.Add(this.wizardPageGSTRealizedGainLoss);
			this.wizardControl1.Controls.Add(this.wizardPageARBadDebtRecovery);
			this.wizardControl1.Controls.Add(this.wizardPageAPBadDebtRecovery);
			resources.ApplyResources(this.wizardControl1, "wizardControl1");
			this.wizardControl1.Name = "wizardControl1";
			this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageUnappliedCN,
            this.wizardPageARBadDebtRelief,
            this.wizardPageARBadDebtRecovery,
            this.wizardPageAPBadDebtRelief,
            this.wizardPageAPBadDebtRecovery,
            this.wizardPageDO21Days,
            this.wizardPageGSTPayment,
            this.wizardPageGSTRealizedGainLoss,
            this.completionWizardPage1});
			this.wizardControl1.UseCancelButton = false;
			this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
			this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
			this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
			// 
			// welcomeWizardPage1
			// 
			resources.ApplyResources(this.welcomeWizardPage1, "welcomeWizardPage1");
			this.welcomeWizardPage1.Name = "welcomeWizardPage1";
			// 
			// wizardPageUnappliedCN
			// 
			this.wizardPageUnappliedCN.Controls.Add(this.gctrMaster);
			resources.ApplyResources(this.wizardPageUnappliedCN, "wizardPageUnappliedCN");
			this.wizardPageUnappliedCN.Name = "wizardPageUnappliedCN";
			// 
			// gctrMaster
			// 
			resources.ApplyResources(this.gctrMaster, "gctrMaster");
			this.gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gctrMaster.MainView = this.gvMaster;
			this.gctrMaster.Name = "gctrMaster";
			this.gctrMaster.UseEmbeddedNavigator = true;
			this.gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gridView1});
			// 
			// gvMaster
			// 
			this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colDocType,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colLocalTax,
            this.colUnappliedAmount});
			this.gvMaster.GridControl = this.gctrMaster;
			this.gvMaster.Name = "gvMaster";
			this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvMaster.OptionsBehavior.Editable = false;
			this.gvMaster.OptionsView.ShowFooter = true;
			this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			// 
			// colDocType
			// 
			resources.ApplyResources(this.colDocType, "colDocType");
			this.colDocType.FieldName = "DocType";
			this.colDocType.Name = "colDocType";
			// 
			// colNetTotal
			// 
			resources.ApplyResources(this.colNetTotal, "colNetTotal");
			this.colNetTotal.FieldName = "NetTotal";
			this.colNetTotal.Name = "colNetTotal";
			// 
			// colLocalNetTotal
			// 
			resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
			this.colLocalNetTotal.FieldName = "LocalNetTotal";
			this.colLocalNetTotal.Name = "colLocalNetTotal";
			// 
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			// 
			// colLocalTax
			// 
			resources.ApplyResources(this.colLocalTax, "colLocalTax");
			this.colLocalTax.FieldName = "LocalTax";
			this.colLocalTax.Name = "colLocalTax";
			// 
			// colUnappliedAmount
			// 
			resources.ApplyResources(this.colUnappliedAmount, "colUnappliedAmount");
			this.colUnappliedAmount.FieldName = "UnappliedAmount";
			this.colUnappliedAmount.Name = "colUnappliedAmount";
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gctrMaster;
			this.gridView1.Name = "gridView1";
			// 
			// completionWizardPage1
			// 
			this.completionWizardPage1.Controls.Add(this.webBrowser1);
			resources.ApplyResources(this.completionWizardPage1, "completionWizardPage1");
			this.completionWizardPage1.Name = "completionWizardPage1";
			// 
			// webBrowser1
			// 
			resources.ApplyResources(this.webBrowser1, "webBrowser1");
			this.webBrowser1.Name = "webBrowser1";
			// 
			// wizardPageARBadDebtRelief
			// 
			resources.ApplyResources(this.wizardPageARBadDebtRelief, "wizardPageARBadDebtRelief");
			this.wizardPageARBadDebtRelief.Name = "wizardPageARBadDebtRelief";
			// 
			// wizardPageAPBadDebtRelief
			// 
			resources.ApplyResources(this.wizardPageAPBadDebtRelief, "wizardPageAPBadDebtRelief");
			this.wizardPageAPBadDebtRelief.Name = "wizardPageAPBadDebtRelief";
			// 
			// wizardPageDO21Days
			// 
			resources.ApplyResources(this.wizardPageDO21Days, "wizardPageDO21Days");
			this.wizardPageDO21Days.Name = "wizardPageDO21Days";
			// 
			// wizardPageGSTPayment
			// 
			resources.ApplyResources(this.wizardPageGSTPayment, "wizardPageGSTPayment");
			this.wizardPageGSTPayment.Name = "wizardPageGSTPayment";
			// 
			// wizardPageGSTRealizedGainLoss
			// 
			resources.ApplyResources(this.wizardPageGSTRealizedGainLoss, "wizardPageGSTRealizedGainLoss");
			this.wizardPageGSTRealizedGainLoss.Name = "wizardPageGSTRealizedGainLoss";
			// 
			// wizardPageARBadDebtRecovery
			// 
			resources.ApplyResources(this.wizardPageARBadDebtRecovery, "wizardPageARBadDebtRecovery");
			this.wizardPageARBadDebtRecovery.Name = "wizardPageARBadDebtRecovery";
			// 
			// wizardPageAPBadDebtRecovery
			// 
			resources.ApplyResources(this.wizardPageAPBadDebtRecovery, "wizardPageAPBadDebtRecovery");
			this.wizardPageAPBadDebtRecovery.Name = "wizardPageAPBadDebtRecovery";
			// 
			// FormGSTProcessorWizard
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.wizardControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormGSTProcessorWizard";
			this.Activated += new System.EventHandler(this.FormGSTProcessorWizard_Activated);
			this.Deactivate += new System.EventHandler(this.FormGSTProcessorWizard_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
			this.wizardControl1.ResumeLayout(false);
			this.wizardPageUnappliedCN.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.completionWizardPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraWizard.WizardControl wizardControl1;
		private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
		private DevExpress.XtraWizard.WizardPage wizardPageUnappliedCN;
		private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
		private DevExpress.XtraWizard.WizardPage wizardPageARBadDebtRelief;
		private DevExpress.XtraWizard.WizardPage wizardPageAPBadDebtRelief;
		private DevExpress.XtraGrid.GridControl gctrMaster;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
		private DevExpress.XtraGrid.Columns.GridColumn colUnappliedAmount;
		private DevExpress.XtraWizard.WizardPage wizardPageDO21Days;
		private DevExpress.XtraWizard.WizardPage wizardPageGSTPayment;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private DevExpress.XtraWizard.WizardPage wizardPageGSTRealizedGainLoss;
		private DevExpress.XtraWizard.WizardPage wizardPageARBadDebtRecovery;
		private DevExpress.XtraWizard.WizardPage wizardPageAPBadDebtRecovery;
	}
}
