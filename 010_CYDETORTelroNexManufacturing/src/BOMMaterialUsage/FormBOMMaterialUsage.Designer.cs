namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage
{
    partial class FormBOMMaterialUsage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBOMMaterialUsage));
            this.panInquiry = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAdvancedSearch = new DevExpress.XtraEditors.SimpleButton();
            this.luedtSubItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panSubItem = new DevExpress.XtraEditors.PanelControl();
            this.gbBasicInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtItemType = new DevExpress.XtraEditors.TextEdit();
            this.txtItemGroup = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panBOMItem = new DevExpress.XtraEditors.PanelControl();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPreviewReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrintReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panInquiry)).BeginInit();
            this.panInquiry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSubItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSubItem)).BeginInit();
            this.panSubItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).BeginInit();
            this.gbBasicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBOMItem)).BeginInit();
            this.panBOMItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panInquiry
            // 
            this.panInquiry.Controls.Add(this.sbtnClose);
            this.panInquiry.Controls.Add(this.sbtnAdvancedSearch);
            this.panInquiry.Controls.Add(this.luedtSubItemCode);
            this.panInquiry.Controls.Add(this.label5);
            resources.ApplyResources(this.panInquiry, "panInquiry");
            this.panInquiry.Name = "panInquiry";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnAdvancedSearch
            // 
            resources.ApplyResources(this.sbtnAdvancedSearch, "sbtnAdvancedSearch");
            this.sbtnAdvancedSearch.Name = "sbtnAdvancedSearch";
            this.sbtnAdvancedSearch.Click += new System.EventHandler(this.sbtnAdvancedSearch_Click);
            // 
            // luedtSubItemCode
            // 
            resources.ApplyResources(this.luedtSubItemCode, "luedtSubItemCode");
            this.luedtSubItemCode.Name = "luedtSubItemCode";
            this.luedtSubItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("luedtSubItemCode.Properties.Appearance.BackColor")));
            this.luedtSubItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.luedtSubItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSubItemCode.Properties.Buttons"))))});
            this.luedtSubItemCode.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.luedtSubItemCode_Closed);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // panSubItem
            // 
            this.panSubItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSubItem.Controls.Add(this.gbBasicInfo);
            resources.ApplyResources(this.panSubItem, "panSubItem");
            this.panSubItem.Name = "panSubItem";
            // 
            // gbBasicInfo
            // 
            this.gbBasicInfo.Controls.Add(this.txtItemType);
            this.gbBasicInfo.Controls.Add(this.txtItemGroup);
            this.gbBasicInfo.Controls.Add(this.txtDesc2);
            this.gbBasicInfo.Controls.Add(this.txtDesc);
            this.gbBasicInfo.Controls.Add(this.label4);
            this.gbBasicInfo.Controls.Add(this.label3);
            this.gbBasicInfo.Controls.Add(this.label2);
            this.gbBasicInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.gbBasicInfo, "gbBasicInfo");
            this.gbBasicInfo.Name = "gbBasicInfo";
            // 
            // txtItemType
            // 
            resources.ApplyResources(this.txtItemType, "txtItemType");
            this.txtItemType.Name = "txtItemType";
            this.txtItemType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemType.Properties.Appearance.BackColor")));
            this.txtItemType.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtItemType.Properties.Appearance.ForeColor")));
            this.txtItemType.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemType.Properties.Appearance.Options.UseForeColor = true;
            this.txtItemType.Properties.ReadOnly = true;
            // 
            // txtItemGroup
            // 
            resources.ApplyResources(this.txtItemGroup, "txtItemGroup");
            this.txtItemGroup.Name = "txtItemGroup";
            this.txtItemGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemGroup.Properties.Appearance.BackColor")));
            this.txtItemGroup.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtItemGroup.Properties.Appearance.ForeColor")));
            this.txtItemGroup.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemGroup.Properties.Appearance.Options.UseForeColor = true;
            this.txtItemGroup.Properties.ReadOnly = true;
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            this.txtDesc2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDesc2.Properties.Appearance.BackColor")));
            this.txtDesc2.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtDesc2.Properties.Appearance.ForeColor")));
            this.txtDesc2.Properties.Appearance.Options.UseBackColor = true;
            this.txtDesc2.Properties.Appearance.Options.UseForeColor = true;
            this.txtDesc2.Properties.ReadOnly = true;
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.BackColor")));
            this.txtDesc.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.ForeColor")));
            this.txtDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtDesc.Properties.Appearance.Options.UseForeColor = true;
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panBOMItem
            // 
            this.panBOMItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBOMItem.Controls.Add(this.gctrReport);
            resources.ApplyResources(this.panBOMItem, "panBOMItem");
            this.panBOMItem.Name = "panBOMItem";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
            // 
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvBOM;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBOM});
            // 
            // gvBOM
            // 
            this.gvBOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colItemDesc2,
            this.colItemGroup,
            this.colItemType,
            this.colQty});
            this.gvBOM.GridControl = this.gctrReport;
            this.gvBOM.Name = "gvBOM";
            this.gvBOM.OptionsBehavior.Editable = false;
            this.gvBOM.OptionsDetail.AllowZoomDetail = false;
            this.gvBOM.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBOM.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemDesc
            // 
            resources.ApplyResources(this.colItemDesc, "colItemDesc");
            this.colItemDesc.FieldName = "ItemDesc";
            this.colItemDesc.Name = "colItemDesc";
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "ItemDesc2";
            this.colItemDesc2.Name = "colItemDesc2";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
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
            this.barBtnPreviewReport,
            this.barBtnPrintReport,
            this.barBtnReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 9;
            // 
            // bar1
            // 
            this.bar1.BarName = "bar1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 2;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreviewReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrintReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Enabled = false;
            this.barBtnDesignReport.Id = 4;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBtnPreviewReport
            // 
            resources.ApplyResources(this.barBtnPreviewReport, "barBtnPreviewReport");
            this.barBtnPreviewReport.Enabled = false;
            this.barBtnPreviewReport.Id = 5;
            this.barBtnPreviewReport.Name = "barBtnPreviewReport";
            this.barBtnPreviewReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPreviewReport_ItemClick);
            // 
            // barBtnPrintReport
            // 
            resources.ApplyResources(this.barBtnPrintReport, "barBtnPrintReport");
            this.barBtnPrintReport.Enabled = false;
            this.barBtnPrintReport.Id = 7;
            this.barBtnPrintReport.Name = "barBtnPrintReport";
            this.barBtnPrintReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPrintReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 8;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            this.panelHeader1.HelpTopicId = "Bill_of_Material.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormBOMMaterialUsage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panBOMItem);
            this.Controls.Add(this.panSubItem);
            this.Controls.Add(this.panInquiry);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBOMMaterialUsage";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBOMMaterialUsage_FormClosed);
            this.Load += new System.EventHandler(this.FormBOMMaterialUsage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panInquiry)).EndInit();
            this.panInquiry.ResumeLayout(false);
            this.panInquiry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtSubItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSubItem)).EndInit();
            this.panSubItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).EndInit();
            this.gbBasicInfo.ResumeLayout(false);
            this.gbBasicInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBOMItem)).EndInit();
            this.panBOMItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panInquiry;
        private DevExpress.XtraEditors.LookUpEdit luedtSubItemCode;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.PanelControl panSubItem;
        private DevExpress.XtraEditors.GroupControl gbBasicInfo;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private DevExpress.XtraEditors.TextEdit txtItemGroup;
        private DevExpress.XtraEditors.TextEdit txtItemType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        private DevExpress.XtraEditors.PanelControl panBOMItem;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBOM;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnPreviewReport;
        private DevExpress.XtraBars.BarButtonItem barBtnPrintReport;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvancedSearch;
        private System.Windows.Forms.Timer timer1;
    }
}
