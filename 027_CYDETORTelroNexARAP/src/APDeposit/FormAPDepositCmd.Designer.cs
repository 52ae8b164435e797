namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    partial class FormAPDepositCmd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPDepositCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.gridControlAll = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepositPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDepositRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colForfeitedAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreateTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.gridControlAll);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            // 
            // gridControlAll
            // 
            resources.ApplyResources(this.gridControlAll, "gridControlAll");
            // 
            // 
            // 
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
            this.gridControlAll.MainView = this.gridViewStockMain;
            this.gridControlAll.Name = "gridControlAll";
            this.gridControlAll.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridControlAll.UseEmbeddedNavigator = true;
            this.gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockMain});
            // 
            // gridViewStockMain
            // 
            this.gridViewStockMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colCreditorCode,
            this.colCreditorName,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colDocDate,
            this.colDescription,
            this.colProjNo,
            this.colProjDesc,
            this.colDeptNo,
            this.colDeptDesc,
            this.colDepositPaymentMethod,
            this.colCurrencyCode,
            this.colToDepositRate,
            this.colToHomeRate,
            this.colPaymentAmt,
            this.colTransferedAmt,
            this.colForfeitedDate,
            this.colForfeitedAmt,
            this.colForfeitedAccNo,
            this.colRefundDate,
            this.colRefundDocNo,
            this.colRefundName,
            this.colRefundAmt,
            this.colCancelled,
            this.colOutstanding,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreateTimeStamp,
            this.colCreatedUserID});
            this.gridViewStockMain.GridControl = this.gridControlAll;
            resources.ApplyResources(this.gridViewStockMain, "gridViewStockMain");
            this.gridViewStockMain.Name = "gridViewStockMain";
            this.gridViewStockMain.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewStockMain.OptionsView.ShowFooter = true;
            this.gridViewStockMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewStockMain.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockMain_CustomDrawGroupPanel);
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorName
            // 
            resources.ApplyResources(this.colCreditorName, "colCreditorName");
            this.colCreditorName.FieldName = "CreditorName";
            this.colCreditorName.Name = "colCreditorName";
            this.colCreditorName.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr1
            // 
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr2
            // 
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr3
            // 
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr4
            // 
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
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
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjDesc
            // 
            resources.ApplyResources(this.colProjDesc, "colProjDesc");
            this.colProjDesc.FieldName = "ProjDesc";
            this.colProjDesc.Name = "colProjDesc";
            this.colProjDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptDesc
            // 
            resources.ApplyResources(this.colDeptDesc, "colDeptDesc");
            this.colDeptDesc.FieldName = "DeptDesc";
            this.colDeptDesc.Name = "colDeptDesc";
            this.colDeptDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDepositPaymentMethod
            // 
            resources.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
            this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
            this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
            this.colDepositPaymentMethod.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colToDepositRate
            // 
            resources.ApplyResources(this.colToDepositRate, "colToDepositRate");
            this.colToDepositRate.FieldName = "ToDepositRate";
            this.colToDepositRate.Name = "colToDepositRate";
            this.colToDepositRate.OptionsColumn.AllowEdit = false;
            // 
            // colToHomeRate
            // 
            resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
            this.colToHomeRate.FieldName = "ToHomeRate";
            this.colToHomeRate.Name = "colToHomeRate";
            this.colToHomeRate.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            this.colPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmt.Summary"))))});
            // 
            // colTransferedAmt
            // 
            resources.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
            this.colTransferedAmt.FieldName = "TransferedAmt";
            this.colTransferedAmt.Name = "colTransferedAmt";
            this.colTransferedAmt.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedDate
            // 
            resources.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
            this.colForfeitedDate.FieldName = "ForfeitedDate";
            this.colForfeitedDate.Name = "colForfeitedDate";
            this.colForfeitedDate.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedAmt
            // 
            resources.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
            this.colForfeitedAmt.FieldName = "ForfeitedAmt";
            this.colForfeitedAmt.Name = "colForfeitedAmt";
            this.colForfeitedAmt.OptionsColumn.AllowEdit = false;
            // 
            // colForfeitedAccNo
            // 
            resources.ApplyResources(this.colForfeitedAccNo, "colForfeitedAccNo");
            this.colForfeitedAccNo.FieldName = "ForfeitedAccNo";
            this.colForfeitedAccNo.Name = "colForfeitedAccNo";
            this.colForfeitedAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colRefundDate
            // 
            resources.ApplyResources(this.colRefundDate, "colRefundDate");
            this.colRefundDate.FieldName = "RefundDate";
            this.colRefundDate.Name = "colRefundDate";
            this.colRefundDate.OptionsColumn.AllowEdit = false;
            // 
            // colRefundDocNo
            // 
            resources.ApplyResources(this.colRefundDocNo, "colRefundDocNo");
            this.colRefundDocNo.FieldName = "RefundDocNo";
            this.colRefundDocNo.Name = "colRefundDocNo";
            this.colRefundDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colRefundName
            // 
            resources.ApplyResources(this.colRefundName, "colRefundName");
            this.colRefundName.FieldName = "RefundName";
            this.colRefundName.Name = "colRefundName";
            this.colRefundName.OptionsColumn.AllowEdit = false;
            // 
            // colRefundAmt
            // 
            resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
            this.colRefundAmt.FieldName = "RefundAmt";
            this.colRefundAmt.Name = "colRefundAmt";
            this.colRefundAmt.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary"))))});
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreateTimeStamp
            // 
            resources.ApplyResources(this.colCreateTimeStamp, "colCreateTimeStamp");
            this.colCreateTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreateTimeStamp.Name = "colCreateTimeStamp";
            this.colCreateTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            // 
            // sbtnDel
            // 
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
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
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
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
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            // 
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowAll.ForeColor = System.Drawing.Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Deposit_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAPDepositCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPDepositCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAPDepositCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormAPDepositCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockMain;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.GridControl gridControlAll;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private System.Windows.Forms.Label lblShowAll;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDepositPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDepositRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundName;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreateTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
    }
}
