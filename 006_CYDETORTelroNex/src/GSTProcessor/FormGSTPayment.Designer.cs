namespace CYDETOR.TelroNex.GSTProcessor
{
    partial class FormGSTPayment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTPayment));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvReversePaymentDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAppliedDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReversePaymentMaster = new DevExpress.XtraGrid.GridControl();
            this.gvReversePaymentMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrPayment = new DevExpress.XtraGrid.GridControl();
            this.gvPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnappliedAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocKey1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundRCHQAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferedAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gvReversePaymentDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReversePaymentMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReversePaymentMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvReversePaymentDetail
            // 
            this.gvReversePaymentDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAppliedDocType2,
            this.colAppliedDocNo2,
            this.colAppliedDocDate2,
            this.colPaymentAmt2,
            this.colStatus2,
            this.colJEDocNo2,
            this.colAppliedDocKey2,
            this.colJEDocKey2});
            this.gvReversePaymentDetail.GridControl = this.gctrReversePaymentMaster;
            this.gvReversePaymentDetail.Name = "gvReversePaymentDetail";
            this.gvReversePaymentDetail.OptionsBehavior.Editable = false;
            this.gvReversePaymentDetail.OptionsView.ShowGroupPanel = false;
            this.gvReversePaymentDetail.DoubleClick += new System.EventHandler(this.gvReversePaymentDetail_DoubleClick);
            // 
            // colAppliedDocType2
            // 
            resources.ApplyResources(this.colAppliedDocType2, "colAppliedDocType2");
            this.colAppliedDocType2.FieldName = "AppliedDocType";
            this.colAppliedDocType2.Name = "colAppliedDocType2";
            // 
            // colAppliedDocNo2
            // 
            resources.ApplyResources(this.colAppliedDocNo2, "colAppliedDocNo2");
            this.colAppliedDocNo2.FieldName = "AppliedDocNo";
            this.colAppliedDocNo2.Name = "colAppliedDocNo2";
            // 
            // colAppliedDocDate2
            // 
            resources.ApplyResources(this.colAppliedDocDate2, "colAppliedDocDate2");
            this.colAppliedDocDate2.FieldName = "AppliedDocDate";
            this.colAppliedDocDate2.Name = "colAppliedDocDate2";
            // 
            // colPaymentAmt2
            // 
            resources.ApplyResources(this.colPaymentAmt2, "colPaymentAmt2");
            this.colPaymentAmt2.FieldName = "PaymentAmt";
            this.colPaymentAmt2.Name = "colPaymentAmt2";
            // 
            // colStatus2
            // 
            resources.ApplyResources(this.colStatus2, "colStatus2");
            this.colStatus2.FieldName = "Status";
            this.colStatus2.Name = "colStatus2";
            // 
            // colJEDocNo2
            // 
            resources.ApplyResources(this.colJEDocNo2, "colJEDocNo2");
            this.colJEDocNo2.FieldName = "JEDocNo";
            this.colJEDocNo2.Name = "colJEDocNo2";
            // 
            // colAppliedDocKey2
            // 
            this.colAppliedDocKey2.FieldName = "AppliedDocKey";
            this.colAppliedDocKey2.Name = "colAppliedDocKey2";
            this.colAppliedDocKey2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colJEDocKey2
            // 
            this.colJEDocKey2.FieldName = "JEDocKey";
            this.colJEDocKey2.Name = "colJEDocKey2";
            this.colJEDocKey2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gctrReversePaymentMaster
            // 
            resources.ApplyResources(this.gctrReversePaymentMaster, "gctrReversePaymentMaster");
            this.gctrReversePaymentMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReversePaymentMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReversePaymentMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReversePaymentMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReversePaymentMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvReversePaymentDetail;
            gridLevelNode1.RelationName = "ReverseGSTPayment";
            this.gctrReversePaymentMaster.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReversePaymentMaster.MainView = this.gvReversePaymentMaster;
            this.gctrReversePaymentMaster.Name = "gctrReversePaymentMaster";
            this.gctrReversePaymentMaster.UseEmbeddedNavigator = true;
            this.gctrReversePaymentMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReversePaymentMaster,
            this.gvReversePaymentDetail});
            // 
            // gvReversePaymentMaster
            // 
            this.gvReversePaymentMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType2,
            this.colDocNo2,
            this.colDocDate2,
            this.colCurrencyCode2,
            this.colCurrencyRate2,
            this.colCompanyName2,
            this.colRegisterNo2,
            this.colDocKey2});
            this.gvReversePaymentMaster.GridControl = this.gctrReversePaymentMaster;
            this.gvReversePaymentMaster.Name = "gvReversePaymentMaster";
            this.gvReversePaymentMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvReversePaymentMaster.OptionsBehavior.Editable = false;
            this.gvReversePaymentMaster.OptionsView.ShowFooter = true;
            this.gvReversePaymentMaster.DoubleClick += new System.EventHandler(this.gvReversePaymentMaster_DoubleClick);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencyRate2
            // 
            resources.ApplyResources(this.colCurrencyRate2, "colCurrencyRate2");
            this.colCurrencyRate2.FieldName = "CurrencyRate";
            this.colCurrencyRate2.Name = "colCurrencyRate2";
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            // 
            // colRegisterNo2
            // 
            resources.ApplyResources(this.colRegisterNo2, "colRegisterNo2");
            this.colRegisterNo2.FieldName = "RegisterNo";
            this.colRegisterNo2.Name = "colRegisterNo2";
            // 
            // colDocKey2
            // 
            this.colDocKey2.FieldName = "DocKey";
            this.colDocKey2.Name = "colDocKey2";
            this.colDocKey2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrPayment);
            this.xtraTabPage1.Controls.Add(this.pnTop);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // gctrPayment
            // 
            resources.ApplyResources(this.gctrPayment, "gctrPayment");
            this.gctrPayment.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPayment.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPayment.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPayment.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPayment.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrPayment.MainView = this.gvPayment;
            this.gctrPayment.Name = "gctrPayment";
            this.gctrPayment.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrPayment.UseEmbeddedNavigator = true;
            this.gctrPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPayment});
            // 
            // gvPayment
            // 
            this.gvPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelect,
            this.colDocNo1,
            this.colDocDate1,
            this.colCurrencyCode1,
            this.colCurrencyRate1,
            this.colPaymentAmt1,
            this.colUnappliedAmt1,
            this.colCompanyName1,
            this.colRegisterNo1,
            this.colJEDocNo1,
            this.colJEDocKey1,
            this.colDocKey1,
            this.colRCHQAmt1,
            this.colKnockOffAmt1,
            this.colRefundAmt1,
            this.colRefundRCHQAmt1,
            this.colTransferedAmt1});
            this.gvPayment.GridControl = this.gctrPayment;
            this.gvPayment.Name = "gvPayment";
            this.gvPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPayment.OptionsView.ShowFooter = true;
            this.gvPayment.DoubleClick += new System.EventHandler(this.gvPayment_DoubleClick);
            // 
            // colSelect
            // 
            resources.ApplyResources(this.colSelect, "colSelect");
            this.colSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelect.FieldName = "Select";
            this.colSelect.Name = "colSelect";
            this.colSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSelect.OptionsColumn.AllowMove = false;
            this.colSelect.OptionsColumn.AllowSize = false;
            this.colSelect.OptionsColumn.FixedWidth = true;
            this.colSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.colSelect.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            this.colDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            this.colDocDate1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode1
            // 
            resources.ApplyResources(this.colCurrencyCode1, "colCurrencyCode1");
            this.colCurrencyCode1.FieldName = "CurrencyCode";
            this.colCurrencyCode1.Name = "colCurrencyCode1";
            this.colCurrencyCode1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate1
            // 
            resources.ApplyResources(this.colCurrencyRate1, "colCurrencyRate1");
            this.colCurrencyRate1.FieldName = "CurrencyRate";
            this.colCurrencyRate1.Name = "colCurrencyRate1";
            this.colCurrencyRate1.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt1
            // 
            resources.ApplyResources(this.colPaymentAmt1, "colPaymentAmt1");
            this.colPaymentAmt1.FieldName = "PaymentAmt";
            this.colPaymentAmt1.Name = "colPaymentAmt1";
            this.colPaymentAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colUnappliedAmt1
            // 
            resources.ApplyResources(this.colUnappliedAmt1, "colUnappliedAmt1");
            this.colUnappliedAmt1.FieldName = "UnappliedAmt";
            this.colUnappliedAmt1.Name = "colUnappliedAmt1";
            this.colUnappliedAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colRegisterNo1
            // 
            resources.ApplyResources(this.colRegisterNo1, "colRegisterNo1");
            this.colRegisterNo1.FieldName = "RegisterNo";
            this.colRegisterNo1.Name = "colRegisterNo1";
            this.colRegisterNo1.OptionsColumn.AllowEdit = false;
            // 
            // colJEDocNo1
            // 
            resources.ApplyResources(this.colJEDocNo1, "colJEDocNo1");
            this.colJEDocNo1.FieldName = "JEDocNo";
            this.colJEDocNo1.Name = "colJEDocNo1";
            this.colJEDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colJEDocKey1
            // 
            this.colJEDocKey1.FieldName = "GSTJEDocKey";
            this.colJEDocKey1.Name = "colJEDocKey1";
            this.colJEDocKey1.OptionsColumn.AllowEdit = false;
            this.colJEDocKey1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocKey1
            // 
            this.colDocKey1.FieldName = "DocKey";
            this.colDocKey1.Name = "colDocKey1";
            this.colDocKey1.OptionsColumn.AllowEdit = false;
            this.colDocKey1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colRCHQAmt1
            // 
            resources.ApplyResources(this.colRCHQAmt1, "colRCHQAmt1");
            this.colRCHQAmt1.FieldName = "RCHQAmt";
            this.colRCHQAmt1.Name = "colRCHQAmt1";
            this.colRCHQAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colKnockOffAmt1
            // 
            resources.ApplyResources(this.colKnockOffAmt1, "colKnockOffAmt1");
            this.colKnockOffAmt1.FieldName = "KnockOffAmt";
            this.colKnockOffAmt1.Name = "colKnockOffAmt1";
            this.colKnockOffAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colRefundAmt1
            // 
            resources.ApplyResources(this.colRefundAmt1, "colRefundAmt1");
            this.colRefundAmt1.FieldName = "RefundAmt";
            this.colRefundAmt1.Name = "colRefundAmt1";
            this.colRefundAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colRefundRCHQAmt1
            // 
            resources.ApplyResources(this.colRefundRCHQAmt1, "colRefundRCHQAmt1");
            this.colRefundRCHQAmt1.FieldName = "RefundRCHQAmt";
            this.colRefundRCHQAmt1.Name = "colRefundRCHQAmt1";
            this.colRefundRCHQAmt1.OptionsColumn.AllowEdit = false;
            // 
            // colTransferedAmt1
            // 
            resources.ApplyResources(this.colTransferedAmt1, "colTransferedAmt1");
            this.colTransferedAmt1.FieldName = "TransferedAmt";
            this.colTransferedAmt1.Name = "colTransferedAmt1";
            this.colTransferedAmt1.OptionsColumn.AllowEdit = false;
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.sbtnUnCheckAll);
            this.pnTop.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // sbtnUnCheckAll
            // 
            resources.ApplyResources(this.sbtnUnCheckAll, "sbtnUnCheckAll");
            this.sbtnUnCheckAll.Name = "sbtnUnCheckAll";
            this.sbtnUnCheckAll.Click += new System.EventHandler(this.sbtnUnCheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gctrReversePaymentMaster);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // FormGSTPayment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormGSTPayment";
            ((System.ComponentModel.ISupportInitialize)(this.gvReversePaymentDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReversePaymentMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReversePaymentMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gctrReversePaymentMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReversePaymentDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colAppliedDocKey2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReversePaymentMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus2;
        private DevExpress.XtraGrid.GridControl gctrPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colUnappliedAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocKey1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey1;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundRCHQAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt1;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.SimpleButton sbtnUnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
    }
}
