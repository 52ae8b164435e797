namespace CYDETOR.TelroNex.GL.BankRecon {
    partial class FormBankReconEntry {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBankReconEntry));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvSubDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSubDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubDebit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubCredit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewBankReconDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDebit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCredit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankStatementDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkboxShowOtherDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowAllDate = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlshowalldate = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.dtedtTo = new DevExpress.XtraEditors.DateEdit();
            this.dtedtFrom = new DevExpress.XtraEditors.DateEdit();
            this.chkboxShowUntick = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtStatementDate = new DevExpress.XtraEditors.DateEdit();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtedtBankAccount = new DevExpress.XtraEditors.TextEdit();
            this.txtedtCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtedtdescription = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPreview3 = new DevExpress.XtraEditors.SimpleButton();
            this.panel4 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.panelOK = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBody = new DevExpress.XtraEditors.PanelControl();
            this.pnlFooter = new DevExpress.XtraEditors.PanelControl();
            this.txtedtDifference = new DevExpress.XtraEditors.TextEdit();
            this.txtedtStatementBalance = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAccBalance = new DevExpress.XtraEditors.TextEdit();
            this.txtedtActualBalance = new DevExpress.XtraEditors.TextEdit();
            this.labelActualBankStatementBalance = new System.Windows.Forms.Label();
            this.labelDifference = new System.Windows.Forms.Label();
            this.labelSystemBankStatementBalance = new System.Windows.Forms.Label();
            this.labelAccountBalance = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.iReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBankReconDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxShowOtherDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlshowalldate)).BeginInit();
            this.pnlshowalldate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxShowUntick.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtdescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel4)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).BeginInit();
            this.panelOK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).BeginInit();
            this.panelCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).BeginInit();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDifference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtStatementBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAccBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtActualBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvSubDetail
            // 
            this.gvSubDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubDocNo,
            this.colSubDocDate,
            this.colSubDebit,
            this.colSubCredit,
            this.colSubChequeNo,
            this.colSubDescription});
            this.gvSubDetail.GridControl = this.myGridControl;
            this.gvSubDetail.Name = "gvSubDetail";
            this.gvSubDetail.OptionsBehavior.Editable = false;
            // 
            // colSubDocNo
            // 
            resources.ApplyResources(this.colSubDocNo, "colSubDocNo");
            this.colSubDocNo.FieldName = "DocNo";
            this.colSubDocNo.Name = "colSubDocNo";
            // 
            // colSubDocDate
            // 
            resources.ApplyResources(this.colSubDocDate, "colSubDocDate");
            this.colSubDocDate.FieldName = "DocDate";
            this.colSubDocDate.Name = "colSubDocDate";
            // 
            // colSubDebit
            // 
            resources.ApplyResources(this.colSubDebit, "colSubDebit");
            this.colSubDebit.FieldName = "Debit";
            this.colSubDebit.Name = "colSubDebit";
            // 
            // colSubCredit
            // 
            resources.ApplyResources(this.colSubCredit, "colSubCredit");
            this.colSubCredit.FieldName = "Credit";
            this.colSubCredit.Name = "colSubCredit";
            // 
            // colSubChequeNo
            // 
            resources.ApplyResources(this.colSubChequeNo, "colSubChequeNo");
            this.colSubChequeNo.FieldName = "ChequeNo";
            this.colSubChequeNo.Name = "colSubChequeNo";
            // 
            // colSubDescription
            // 
            resources.ApplyResources(this.colSubDescription, "colSubDescription");
            this.colSubDescription.FieldName = "Description";
            this.colSubDescription.Name = "colSubDescription";
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvSubDetail;
            gridLevelNode1.RelationName = "BankSlipBankTrans";
            this.myGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.myGridControl.MainView = this.gridViewBankReconDetail;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditTick});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBankReconDetail,
            this.gvSubDetail});
            // 
            // gridViewBankReconDetail
            // 
            this.gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.DetailTip.BackColor")));
            this.gridViewBankReconDetail.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.DetailTip.ForeColor")));
            this.gridViewBankReconDetail.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Empty.BackColor")));
            this.gridViewBankReconDetail.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Empty.ForeColor")));
            this.gridViewBankReconDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.EvenRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.EvenRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.EvenRow.GradientMode")));
            this.gridViewBankReconDetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterCloseButton.BackColor")));
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterPanel.BackColor")));
            this.gridViewBankReconDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterPanel.BackColor2")));
            this.gridViewBankReconDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FilterPanel.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FixedLine.BackColor")));
            this.gridViewBankReconDetail.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FixedLine.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FocusedCell.BackColor")));
            this.gridViewBankReconDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FocusedCell.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FocusedRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FocusedRow.BackColor2")));
            this.gridViewBankReconDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FocusedRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FooterPanel.BackColor")));
            this.gridViewBankReconDetail.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FooterPanel.BackColor2")));
            this.gridViewBankReconDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FooterPanel.BorderColor")));
            this.gridViewBankReconDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.FooterPanel.ForeColor")));
            this.gridViewBankReconDetail.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.FooterPanel.GradientMode")));
            this.gridViewBankReconDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupButton.BackColor")));
            this.gridViewBankReconDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupButton.BorderColor")));
            this.gridViewBankReconDetail.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupButton.ForeColor")));
            this.gridViewBankReconDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupFooter.BackColor")));
            this.gridViewBankReconDetail.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupFooter.BackColor2")));
            this.gridViewBankReconDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupFooter.BorderColor")));
            this.gridViewBankReconDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupFooter.ForeColor")));
            this.gridViewBankReconDetail.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupFooter.GradientMode")));
            this.gridViewBankReconDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupPanel.BackColor")));
            this.gridViewBankReconDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupPanel.BackColor2")));
            this.gridViewBankReconDetail.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupPanel.Font")));
            this.gridViewBankReconDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupPanel.ForeColor")));
            this.gridViewBankReconDetail.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupPanel.GradientMode")));
            this.gridViewBankReconDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewBankReconDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupRow.BackColor2")));
            this.gridViewBankReconDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.GroupRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.BackColor")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.BackColor2")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.BorderColor")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.Font")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.ForeColor")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewBankReconDetail.Appearance.HeaderPanel.GradientMode")));
            this.gridViewBankReconDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewBankReconDetail.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewBankReconDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HideSelectionRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HorzLine.BackColor")));
            this.gridViewBankReconDetail.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.HorzLine.ForeColor")));
            this.gridViewBankReconDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.OddRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.OddRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Preview.BackColor")));
            this.gridViewBankReconDetail.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Preview.BackColor2")));
            this.gridViewBankReconDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewBankReconDetail.Appearance.Preview.Font")));
            this.gridViewBankReconDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Preview.ForeColor")));
            this.gridViewBankReconDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.Preview.Options.UseFont = true;
            this.gridViewBankReconDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Row.BackColor")));
            this.gridViewBankReconDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.Row.ForeColor")));
            this.gridViewBankReconDetail.Appearance.Row.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.Row.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.RowSeparator.BackColor")));
            this.gridViewBankReconDetail.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.RowSeparator.ForeColor")));
            this.gridViewBankReconDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.SelectedRow.BackColor")));
            this.gridViewBankReconDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.SelectedRow.ForeColor")));
            this.gridViewBankReconDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.VertLine.BackColor")));
            this.gridViewBankReconDetail.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewBankReconDetail.Appearance.VertLine.ForeColor")));
            this.gridViewBankReconDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewBankReconDetail.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewBankReconDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colDebit,
            this.colCredit,
            this.colChequeNo,
            this.colDocNo,
            this.colDocDate,
            this.colDescription,
            this.colBankStatementDate});
            this.gridViewBankReconDetail.GridControl = this.myGridControl;
            this.gridViewBankReconDetail.Name = "gridViewBankReconDetail";
            this.gridViewBankReconDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewBankReconDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewBankReconDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewBankReconDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewBankReconDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewBankReconDetail.OptionsView.ShowFooter = true;
            this.gridViewBankReconDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewBankReconDetail_CustomDrawCell);
            this.gridViewBankReconDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewBankReconDetail_RowCellStyle);
            this.gridViewBankReconDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewBankReconDetail_CellValueChanged);
            this.gridViewBankReconDetail.DoubleClick += new System.EventHandler(this.gridViewBankReconDetail_DoubleClick);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEditTick;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            this.colTick.OptionsColumn.AllowIncrementalSearch = false;
            this.colTick.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTick.OptionsColumn.ReadOnly = true;
            this.colTick.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEditTick
            // 
            resources.ApplyResources(this.repositoryItemCheckEditTick, "repositoryItemCheckEditTick");
            this.repositoryItemCheckEditTick.Name = "repositoryItemCheckEditTick";
            this.repositoryItemCheckEditTick.ValueChecked = "T";
            this.repositoryItemCheckEditTick.ValueUnchecked = "F";
            this.repositoryItemCheckEditTick.Click += new System.EventHandler(this.repositoryItemCheckEditTick_Click);
            // 
            // colDebit
            // 
            resources.ApplyResources(this.colDebit, "colDebit");
            this.colDebit.FieldName = "Debit";
            this.colDebit.Name = "colDebit";
            this.colDebit.OptionsColumn.AllowEdit = false;
            this.colDebit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDebit.Summary"))))});
            // 
            // colCredit
            // 
            resources.ApplyResources(this.colCredit, "colCredit");
            this.colCredit.FieldName = "Credit";
            this.colCredit.Name = "colCredit";
            this.colCredit.OptionsColumn.AllowEdit = false;
            this.colCredit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCredit.Summary"))))});
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            this.colChequeNo.OptionsColumn.AllowEdit = false;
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
            // colBankStatementDate
            // 
            resources.ApplyResources(this.colBankStatementDate, "colBankStatementDate");
            this.colBankStatementDate.FieldName = "BankStatementDate";
            this.colBankStatementDate.Name = "colBankStatementDate";
            this.colBankStatementDate.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEditAccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
            this.repositoryItemLookUpEditAccNo.ValidateOnEnterKey = true;
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelHeader.Appearance.ForeColor")));
            this.panelHeader.Appearance.Options.UseForeColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.sbtnCheckAll);
            this.panelHeader.Controls.Add(this.sbtnUncheckAll);
            this.panelHeader.Controls.Add(this.groupControl1);
            this.panelHeader.Controls.Add(this.dateEdtStatementDate);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Controls.Add(this.txtedtBankAccount);
            this.panelHeader.Controls.Add(this.txtedtCurrencyCode);
            this.panelHeader.Controls.Add(this.label7);
            this.panelHeader.Controls.Add(this.txtedtdescription);
            this.panelHeader.Controls.Add(this.label6);
            this.panelHeader.Controls.Add(this.label3);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // sbtnUncheckAll
            // 
            resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.chkboxShowOtherDate);
            this.groupControl1.Controls.Add(this.chkedtShowAllDate);
            this.groupControl1.Controls.Add(this.label8);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.pnlshowalldate);
            this.groupControl1.Controls.Add(this.chkboxShowUntick);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // chkboxShowOtherDate
            // 
            resources.ApplyResources(this.chkboxShowOtherDate, "chkboxShowOtherDate");
            this.chkboxShowOtherDate.Name = "chkboxShowOtherDate";
            this.chkboxShowOtherDate.Properties.Caption = resources.GetString("chkboxShowOtherDate.Properties.Caption");
            this.chkboxShowOtherDate.CheckedChanged += new System.EventHandler(this.chkboxShowUntick_CheckedChanged);
            // 
            // chkedtShowAllDate
            // 
            resources.ApplyResources(this.chkedtShowAllDate, "chkedtShowAllDate");
            this.chkedtShowAllDate.Name = "chkedtShowAllDate";
            this.chkedtShowAllDate.Properties.Caption = resources.GetString("chkedtShowAllDate.Properties.Caption");
            this.chkedtShowAllDate.CheckedChanged += new System.EventHandler(this.chkedtShowAll_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // pnlshowalldate
            // 
            this.pnlshowalldate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlshowalldate.Controls.Add(this.label2);
            this.pnlshowalldate.Controls.Add(this.dtedtTo);
            this.pnlshowalldate.Controls.Add(this.dtedtFrom);
            resources.ApplyResources(this.pnlshowalldate, "pnlshowalldate");
            this.pnlshowalldate.Name = "pnlshowalldate";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dtedtTo
            // 
            resources.ApplyResources(this.dtedtTo, "dtedtTo");
            this.dtedtTo.Name = "dtedtTo";
            this.dtedtTo.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("dtedtTo.Properties.AppearanceDisabled.ForeColor")));
            this.dtedtTo.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dtedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtTo.Properties.Buttons"))))});
            this.dtedtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtedtTo.Properties.NullDate = "";
            this.dtedtTo.Validated += new System.EventHandler(this.dtedtTo_Validated);
            // 
            // dtedtFrom
            // 
            resources.ApplyResources(this.dtedtFrom, "dtedtFrom");
            this.dtedtFrom.Name = "dtedtFrom";
            this.dtedtFrom.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("dtedtFrom.Properties.AppearanceDisabled.ForeColor")));
            this.dtedtFrom.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dtedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtFrom.Properties.Buttons"))))});
            this.dtedtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtedtFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtedtFrom.Properties.NullDate = "";
            this.dtedtFrom.Validated += new System.EventHandler(this.dtedtFrom_Validated);
            // 
            // chkboxShowUntick
            // 
            resources.ApplyResources(this.chkboxShowUntick, "chkboxShowUntick");
            this.chkboxShowUntick.Name = "chkboxShowUntick";
            this.chkboxShowUntick.Properties.Caption = resources.GetString("chkboxShowUntick.Properties.Caption");
            this.chkboxShowUntick.CheckedChanged += new System.EventHandler(this.chkboxShowUntick_CheckedChanged);
            // 
            // dateEdtStatementDate
            // 
            resources.ApplyResources(this.dateEdtStatementDate, "dateEdtStatementDate");
            this.dateEdtStatementDate.Name = "dateEdtStatementDate";
            this.dateEdtStatementDate.Properties.AllowFocused = false;
            this.dateEdtStatementDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateEdtStatementDate.Properties.Appearance.BackColor")));
            this.dateEdtStatementDate.Properties.Appearance.Options.UseBackColor = true;
            this.dateEdtStatementDate.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("dateEdtStatementDate.Properties.AppearanceDisabled.BackColor")));
            this.dateEdtStatementDate.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("dateEdtStatementDate.Properties.AppearanceDisabled.ForeColor")));
            this.dateEdtStatementDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.dateEdtStatementDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.dateEdtStatementDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtStatementDate.Properties.Buttons"))))});
            this.dateEdtStatementDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtStatementDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtStatementDate.Properties.NullDate = "";
            this.dateEdtStatementDate.Properties.ReadOnly = true;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // txtedtBankAccount
            // 
            resources.ApplyResources(this.txtedtBankAccount, "txtedtBankAccount");
            this.txtedtBankAccount.Name = "txtedtBankAccount";
            this.txtedtBankAccount.Properties.AllowFocused = false;
            this.txtedtBankAccount.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtBankAccount.Properties.Appearance.BackColor")));
            this.txtedtBankAccount.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtBankAccount.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtBankAccount.Properties.AppearanceDisabled.BackColor")));
            this.txtedtBankAccount.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtBankAccount.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtBankAccount.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtedtBankAccount.Properties.AppearanceDisabled.Options.UseForeColor = true;
            // 
            // txtedtCurrencyCode
            // 
            resources.ApplyResources(this.txtedtCurrencyCode, "txtedtCurrencyCode");
            this.txtedtCurrencyCode.Name = "txtedtCurrencyCode";
            this.txtedtCurrencyCode.Properties.AllowFocused = false;
            this.txtedtCurrencyCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtCurrencyCode.Properties.Appearance.BackColor")));
            this.txtedtCurrencyCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtCurrencyCode.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtCurrencyCode.Properties.AppearanceDisabled.BackColor")));
            this.txtedtCurrencyCode.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtCurrencyCode.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtCurrencyCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtedtCurrencyCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtedtCurrencyCode.Properties.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // txtedtdescription
            // 
            resources.ApplyResources(this.txtedtdescription, "txtedtdescription");
            this.txtedtdescription.Name = "txtedtdescription";
            this.txtedtdescription.Properties.AllowFocused = false;
            this.txtedtdescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtdescription.Properties.Appearance.BackColor")));
            this.txtedtdescription.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtdescription.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtdescription.Properties.AppearanceDisabled.BackColor")));
            this.txtedtdescription.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtdescription.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtdescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtedtdescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtedtdescription.Properties.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panelOK);
            this.panel2.Controls.Add(this.panelCancel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.btnEdit);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnPreview3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnPreview3
            // 
            resources.ApplyResources(this.sbtnPreview3, "sbtnPreview3");
            this.sbtnPreview3.Name = "sbtnPreview3";
            this.sbtnPreview3.Click += new System.EventHandler(this.sbtnPreview3_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel4.Controls.Add(this.sBtnPrint);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // sBtnPrint
            // 
            resources.ApplyResources(this.sBtnPrint, "sBtnPrint");
            this.sBtnPrint.Name = "sBtnPrint";
            this.sBtnPrint.Click += new System.EventHandler(this.sBtnPrint_Click);
            // 
            // panelOK
            // 
            this.panelOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelOK.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panelOK, "panelOK");
            this.panelOK.Name = "panelOK";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelCancel
            // 
            this.panelCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCancel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelCancel, "panelCancel");
            this.panelCancel.Name = "panelCancel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.myGridControl);
            resources.ApplyResources(this.pnlBody, "pnlBody");
            this.pnlBody.Name = "pnlBody";
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFooter.Controls.Add(this.txtedtDifference);
            this.pnlFooter.Controls.Add(this.txtedtStatementBalance);
            this.pnlFooter.Controls.Add(this.txtedtAccBalance);
            this.pnlFooter.Controls.Add(this.txtedtActualBalance);
            this.pnlFooter.Controls.Add(this.labelActualBankStatementBalance);
            this.pnlFooter.Controls.Add(this.labelDifference);
            this.pnlFooter.Controls.Add(this.labelSystemBankStatementBalance);
            this.pnlFooter.Controls.Add(this.labelAccountBalance);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // txtedtDifference
            // 
            resources.ApplyResources(this.txtedtDifference, "txtedtDifference");
            this.txtedtDifference.Name = "txtedtDifference";
            this.txtedtDifference.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtDifference.Properties.Appearance.BackColor")));
            this.txtedtDifference.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtDifference.Properties.Appearance.Options.UseTextOptions = true;
            this.txtedtDifference.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtedtDifference.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtDifference.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtDifference.Properties.AppearanceDisabled.Options.UseForeColor = true;
            // 
            // txtedtStatementBalance
            // 
            resources.ApplyResources(this.txtedtStatementBalance, "txtedtStatementBalance");
            this.txtedtStatementBalance.Name = "txtedtStatementBalance";
            this.txtedtStatementBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtStatementBalance.Properties.Appearance.BackColor")));
            this.txtedtStatementBalance.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtStatementBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtedtStatementBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtedtStatementBalance.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtStatementBalance.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtStatementBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            // 
            // txtedtAccBalance
            // 
            resources.ApplyResources(this.txtedtAccBalance, "txtedtAccBalance");
            this.txtedtAccBalance.Name = "txtedtAccBalance";
            this.txtedtAccBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtAccBalance.Properties.Appearance.BackColor")));
            this.txtedtAccBalance.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtAccBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtedtAccBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtedtAccBalance.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtedtAccBalance.Properties.AppearanceDisabled.ForeColor")));
            this.txtedtAccBalance.Properties.AppearanceDisabled.Options.UseForeColor = true;
            // 
            // txtedtActualBalance
            // 
            resources.ApplyResources(this.txtedtActualBalance, "txtedtActualBalance");
            this.txtedtActualBalance.Name = "txtedtActualBalance";
            this.txtedtActualBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtActualBalance.Properties.Appearance.BackColor")));
            this.txtedtActualBalance.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtActualBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtedtActualBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtedtActualBalance.EditValueChanged += new System.EventHandler(this.txtedtActualBalance_EditValueChanged);
            this.txtedtActualBalance.Validating += new System.ComponentModel.CancelEventHandler(this.txtedtActualBalance_Validating);
            // 
            // labelActualBankStatementBalance
            // 
            resources.ApplyResources(this.labelActualBankStatementBalance, "labelActualBankStatementBalance");
            this.labelActualBankStatementBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelActualBankStatementBalance.Name = "labelActualBankStatementBalance";
            // 
            // labelDifference
            // 
            resources.ApplyResources(this.labelDifference, "labelDifference");
            this.labelDifference.BackColor = System.Drawing.Color.Transparent;
            this.labelDifference.Name = "labelDifference";
            // 
            // labelSystemBankStatementBalance
            // 
            resources.ApplyResources(this.labelSystemBankStatementBalance, "labelSystemBankStatementBalance");
            this.labelSystemBankStatementBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelSystemBankStatementBalance.Name = "labelSystemBankStatementBalance";
            // 
            // labelAccountBalance
            // 
            resources.ApplyResources(this.labelAccountBalance, "labelAccountBalance");
            this.labelAccountBalance.BackColor = System.Drawing.Color.Transparent;
            this.labelAccountBalance.Name = "labelAccountBalance";
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemCopyWholeDocument,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barItemCopyFrom,
            this.barItemCopyTo,
            this.barItemCopySelectedDetails,
            this.iUndoMaster,
            this.iEditMRU,
            this.iDesignReport,
            this.iReportOption,
            this.barSubItem1,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barBtnViewSourceDocument,
            this.barButtonItem3});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 20;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 14;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 16;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 19;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 17;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // barItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            // 
            // barItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            // 
            // barItemPasteItemDetailOnly
            // 
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            // 
            // barItemCopyFrom
            // 
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            // 
            // barItemCopyTo
            // 
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            // 
            // barItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            // 
            // iEditMRU
            // 
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.Id = 10;
            this.iEditMRU.Name = "iEditMRU";
            // 
            // iDesignReport
            // 
            resources.ApplyResources(this.iDesignReport, "iDesignReport");
            this.iDesignReport.Id = 12;
            this.iDesignReport.Name = "iDesignReport";
            // 
            // iReportOption
            // 
            resources.ApplyResources(this.iReportOption, "iReportOption");
            this.iReportOption.Id = 13;
            this.iReportOption.Name = "iReportOption";
            // 
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 18;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // FormBankReconEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBankReconEntry";
            this.barManager1.SetPopupContextMenu(this, this.popupMenu1);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBankReconEntry_Closing);
            this.Load += new System.EventHandler(this.FormBankReconEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormBankReconEntry_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBankReconEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBankReconDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditTick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxShowOtherDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlshowalldate)).EndInit();
            this.pnlshowalldate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtedtTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtedtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkboxShowUntick.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtStatementDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtdescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel4)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).EndInit();
            this.panelOK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).EndInit();
            this.panelCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
            this.pnlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDifference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtStatementBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAccBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtActualBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBankReconDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditTick;
        private DevExpress.XtraGrid.Columns.GridColumn colCredit;
        private DevExpress.XtraGrid.Columns.GridColumn colDebit;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem iDesignReport;
        private DevExpress.XtraBars.BarButtonItem iReportOption;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colBankStatementDate;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colSubDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSubDebit;
        private DevExpress.XtraGrid.Columns.GridColumn colSubCredit;
        private DevExpress.XtraGrid.Columns.GridColumn colSubChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubDescription;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelCancel;
        private DevExpress.XtraEditors.PanelControl panelOK;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.PanelControl pnlBody;
        private System.Windows.Forms.Label labelAccountBalance;
        private System.Windows.Forms.Label labelSystemBankStatementBalance;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit txtedtCurrencyCode;
        private DevExpress.XtraEditors.TextEdit txtedtdescription;
        private DevExpress.XtraEditors.TextEdit txtedtBankAccount;
        private DevExpress.XtraEditors.DateEdit dateEdtStatementDate;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit chkboxShowUntick;
        private System.Windows.Forms.Label labelDifference;
        private DevExpress.XtraEditors.PanelControl pnlshowalldate;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit dtedtTo;
        private DevExpress.XtraEditors.DateEdit dtedtFrom;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelActualBankStatementBalance;
        private DevExpress.XtraEditors.TextEdit txtedtActualBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowAllDate;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview3;
        private DevExpress.XtraEditors.SimpleButton sBtnPrint;
        private DevExpress.XtraEditors.PanelControl panel4;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.PanelControl panel5;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkboxShowOtherDate;
        private DevExpress.XtraEditors.PanelControl pnlFooter;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraEditors.TextEdit txtedtDifference;
        private DevExpress.XtraEditors.TextEdit txtedtStatementBalance;
        private DevExpress.XtraEditors.TextEdit txtedtAccBalance;
    }
}
