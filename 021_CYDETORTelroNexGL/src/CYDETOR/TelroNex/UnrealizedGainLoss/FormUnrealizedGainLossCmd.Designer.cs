namespace CYDETOR.TelroNex.UnrealizedGainLoss
{
    partial class FormUnrealizedGainLossCmd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnrealizedGainLossCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlAll = new DevExpress.XtraGrid.GridControl();
            this.gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnrealizedGainAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnrealizedLossAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGLGainAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGLLossAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnNew);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.gridControlAll);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnNew
            // 
            resources.ApplyResources(this.sbtnNew, "sbtnNew");
            this.sbtnNew.Name = "sbtnNew";
            this.sbtnNew.Click += new System.EventHandler(this.sbtnNew_Click);
            // 
            // sbtnDel
            // 
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // gridControlAll
            // 
            resources.ApplyResources(this.gridControlAll, "gridControlAll");
            this.gridControlAll.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAll.MainView = this.gridViewMain;
            this.gridControlAll.Name = "gridControlAll";
            this.gridControlAll.UseEmbeddedNavigator = true;
            this.gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
            // 
            // gridViewMain
            // 
            this.gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colUnrealizedGainAccount,
            this.colUnrealizedLossAccount,
            this.colGLGainAccount,
            this.colGLLossAccount,
            this.colGainLossJournalType,
            this.colPrintCount,
            this.colTotalGainLoss,
            this.colCreatedTimeStamp,
            this.colCreatedUserID});
            this.gridViewMain.GridControl = this.gridControlAll;
            resources.ApplyResources(this.gridViewMain, "gridViewMain");
            this.gridViewMain.Name = "gridViewMain";
            this.gridViewMain.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewMain.OptionsView.ShowFooter = true;
            this.gridViewMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMain_FocusedRowChanged);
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
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colUnrealizedGainAccount
            // 
            resources.ApplyResources(this.colUnrealizedGainAccount, "colUnrealizedGainAccount");
            this.colUnrealizedGainAccount.FieldName = "UnrealizedGainAccount";
            this.colUnrealizedGainAccount.Name = "colUnrealizedGainAccount";
            this.colUnrealizedGainAccount.OptionsColumn.AllowEdit = false;
            // 
            // colUnrealizedLossAccount
            // 
            resources.ApplyResources(this.colUnrealizedLossAccount, "colUnrealizedLossAccount");
            this.colUnrealizedLossAccount.FieldName = "UnrealizedLossAccount";
            this.colUnrealizedLossAccount.Name = "colUnrealizedLossAccount";
            this.colUnrealizedLossAccount.OptionsColumn.AllowEdit = false;
            // 
            // colGLGainAccount
            // 
            resources.ApplyResources(this.colGLGainAccount, "colGLGainAccount");
            this.colGLGainAccount.FieldName = "GLGainAccount";
            this.colGLGainAccount.Name = "colGLGainAccount";
            this.colGLGainAccount.OptionsColumn.AllowEdit = false;
            // 
            // colGLLossAccount
            // 
            resources.ApplyResources(this.colGLLossAccount, "colGLLossAccount");
            this.colGLLossAccount.FieldName = "GLLossAccount";
            this.colGLLossAccount.Name = "colGLLossAccount";
            this.colGLLossAccount.OptionsColumn.AllowEdit = false;
            // 
            // colGainLossJournalType
            // 
            resources.ApplyResources(this.colGainLossJournalType, "colGainLossJournalType");
            this.colGainLossJournalType.FieldName = "GainLossJournalType";
            this.colGainLossJournalType.Name = "colGainLossJournalType";
            this.colGainLossJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colTotalGainLoss
            // 
            resources.ApplyResources(this.colTotalGainLoss, "colTotalGainLoss");
            this.colTotalGainLoss.FieldName = "TotalGainLoss";
            this.colTotalGainLoss.Name = "colTotalGainLoss";
            this.colTotalGainLoss.OptionsColumn.AllowEdit = false;
            this.colTotalGainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalGainLoss.Summary")))),});
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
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
            this.barBtnReportOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOptions
            // 
            resources.ApplyResources(this.barBtnReportOptions, "barBtnReportOptions");
            this.barBtnReportOptions.Id = 2;
            this.barBtnReportOptions.Name = "barBtnReportOptions";
            this.barBtnReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOptions_ItemClick);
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
            this.panelHeader1.HelpTopicId = "Advanced_Multi_Currency.htm#UGL";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormUnrealizedGainLossCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormUnrealizedGainLossCmd";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormUnrealizedGainLossCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormUnrealizedGainLossCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormUnrealizedGainLossCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colUnrealizedGainAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colUnrealizedLossAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colGLGainAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colGLLossAccount;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraGrid.GridControl gridControlAll;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    }
}
