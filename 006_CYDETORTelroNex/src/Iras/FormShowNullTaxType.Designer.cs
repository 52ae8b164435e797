namespace CYDETOR.TelroNex.Iras
{
    partial class FormShowNullTaxType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShowNullTaxType));
            this.gridVerifyTaxType = new DevExpress.XtraGrid.GridControl();
            this.gvVerifyTaxType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridVerifyTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVerifyTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridVerifyTaxType
            // 
            resources.ApplyResources(this.gridVerifyTaxType, "gridVerifyTaxType");
            this.gridVerifyTaxType.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridVerifyTaxType.EmbeddedNavigator.AccessibleDescription");
            this.gridVerifyTaxType.EmbeddedNavigator.AccessibleName = resources.GetString("gridVerifyTaxType.EmbeddedNavigator.AccessibleName");
            this.gridVerifyTaxType.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.Anchor")));
            this.gridVerifyTaxType.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.BackgroundImage")));
            this.gridVerifyTaxType.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridVerifyTaxType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridVerifyTaxType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridVerifyTaxType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridVerifyTaxType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridVerifyTaxType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridVerifyTaxType.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.ImeMode")));
            this.gridVerifyTaxType.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.MaximumSize")));
            this.gridVerifyTaxType.EmbeddedNavigator.Name = "";
            this.gridVerifyTaxType.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.TextLocation")));
            this.gridVerifyTaxType.EmbeddedNavigator.ToolTip = resources.GetString("gridVerifyTaxType.EmbeddedNavigator.ToolTip");
            this.gridVerifyTaxType.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridVerifyTaxType.EmbeddedNavigator.ToolTipIconType")));
            this.gridVerifyTaxType.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridVerifyTaxType.EmbeddedNavigator.ToolTipTitle");
            this.gridVerifyTaxType.MainView = this.gvVerifyTaxType;
            this.gridVerifyTaxType.Name = "gridVerifyTaxType";
            this.gridVerifyTaxType.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1,
            this.repositoryItemLookUpEdit2});
            this.gridVerifyTaxType.UseEmbeddedNavigator = true;
            this.gridVerifyTaxType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVerifyTaxType});
            // 
            // gvVerifyTaxType
            // 
            resources.ApplyResources(this.gvVerifyTaxType, "gvVerifyTaxType");
            this.gvVerifyTaxType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocKey,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colAccNo,
            this.colDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colSourceType});
            this.gvVerifyTaxType.GridControl = this.gridVerifyTaxType;
            this.gvVerifyTaxType.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "MonthName", this.colDocNo, "Count = {0}")});
            this.gvVerifyTaxType.Name = "gvVerifyTaxType";
            this.gvVerifyTaxType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvVerifyTaxType.OptionsView.ShowFooter = true;
            this.gvVerifyTaxType.DoubleClick += new System.EventHandler(this.gvTaxType_DoubleClick);
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            this.colDocKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colSourceType
            // 
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.FieldName = "SourceType";
            this.colSourceType.Name = "colSourceType";
            this.colSourceType.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TaxCode", "TaxCode", 15),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TaxPercentage", "Tax %", 13),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description", 80)});
            this.repositoryItemLookUpEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemLookUpEdit1.Mask.AutoComplete")));
            this.repositoryItemLookUpEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.BeepOnError")));
            this.repositoryItemLookUpEdit1.Mask.EditMask = resources.GetString("repositoryItemLookUpEdit1.Mask.EditMask");
            this.repositoryItemLookUpEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemLookUpEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemLookUpEdit1.Mask.MaskType")));
            this.repositoryItemLookUpEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemLookUpEdit1.Mask.PlaceHolder")));
            this.repositoryItemLookUpEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.SaveLiteral")));
            this.repositoryItemLookUpEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemLookUpEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.PopupWidth = 400;
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TaxCode", "TaxCode", 15),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TaxPercentage", "Tax %", 13),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description", 50)});
            this.repositoryItemLookUpEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemLookUpEdit2.Mask.AutoComplete")));
            this.repositoryItemLookUpEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemLookUpEdit2.Mask.BeepOnError")));
            this.repositoryItemLookUpEdit2.Mask.EditMask = resources.GetString("repositoryItemLookUpEdit2.Mask.EditMask");
            this.repositoryItemLookUpEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemLookUpEdit2.Mask.IgnoreMaskBlank")));
            this.repositoryItemLookUpEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemLookUpEdit2.Mask.MaskType")));
            this.repositoryItemLookUpEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemLookUpEdit2.Mask.PlaceHolder")));
            this.repositoryItemLookUpEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemLookUpEdit2.Mask.SaveLiteral")));
            this.repositoryItemLookUpEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemLookUpEdit2.Mask.ShowPlaceHolders")));
            this.repositoryItemLookUpEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemLookUpEdit2.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.PopupWidth = 350;
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnRefresh);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnView);
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.gridVerifyTaxType);
            this.panel1.Name = "panel1";
            // 
            // xtraTabPage4
            // 
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            this.xtraTabPage4.Controls.Add(this.barDockControlLeft);
            this.xtraTabPage4.Controls.Add(this.barDockControlRight);
            this.xtraTabPage4.Controls.Add(this.barDockControlBottom);
            this.xtraTabPage4.Controls.Add(this.barDockControlTop);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.PageEnabled = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // xtraTabPage5
            // 
            resources.ApplyResources(this.xtraTabPage5, "xtraTabPage5");
            this.xtraTabPage5.Controls.Add(this.barDockControl3);
            this.xtraTabPage5.Controls.Add(this.barDockControl4);
            this.xtraTabPage5.Controls.Add(this.barDockControl2);
            this.xtraTabPage5.Controls.Add(this.barDockControl1);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.PageEnabled = false;
            // 
            // barDockControl3
            // 
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            // 
            // barDockControl4
            // 
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            // 
            // barDockControl2
            // 
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            // 
            // barDockControl1
            // 
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            // 
            // FormShowNullTaxType
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControl2);
            this.KeyPreview = true;
            this.Name = "FormShowNullTaxType";
            ((System.ComponentModel.ISupportInitialize)(this.gridVerifyTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVerifyTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType;
        private DevExpress.XtraGrid.GridControl gridVerifyTaxType;
        private DevExpress.XtraGrid.Views.Grid.GridView gvVerifyTaxType;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
    }
}
