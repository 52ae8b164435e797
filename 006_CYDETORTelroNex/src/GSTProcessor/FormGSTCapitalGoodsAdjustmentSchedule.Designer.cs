namespace CYDETOR.TelroNex.GSTProcessor
{
    partial class FormGSTCapitalGoodsAdjustmentSchedule
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.TextEdit lblCGADisposal;
        private DevExpress.XtraEditors.TextEdit lblCGAIncurred;
        private DevExpress.XtraEditors.TextEdit lblCGAContinuous;
        private System.Windows.Forms.Label lblCGAType;
        private DevExpress.XtraEditors.LookUpEdit luedtCapitalCode;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panMiddle;
        private DevExpress.XtraGrid.GridControl gridCtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGSTCapitalGoodsSchedule;
        private DevExpress.XtraGrid.Columns.GridColumn colInterval;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRETax;
        private DevExpress.XtraGrid.Columns.GridColumn colIRRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCGAAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colRETaxClaim;
        private DevExpress.XtraGrid.Columns.GridColumn colJEAdjDocNo;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBReportOption;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewGSTCapitalGoodsScheduleDtl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlIncurredDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlDisposalDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlRETax;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlIRRate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlRETaxClaim;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlTypeValue;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlDescription;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDtlSeq;
        private DevExpress.XtraEditors.TextEdit lblCGALost;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsAdjustmentSchedule));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridViewGSTCapitalGoodsScheduleDtl = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colDtlType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlIncurredDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlDisposalDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlRETax = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlIRRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlRETaxClaim = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlTypeValue = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDtlSeq = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridCtl = new DevExpress.XtraGrid.GridControl();
            this.gridViewGSTCapitalGoodsSchedule = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colInterval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRETax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIRRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRETaxClaim = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCGAAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEAdjDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.lblCGALost = new DevExpress.XtraEditors.TextEdit();
            this.lblCGADisposal = new DevExpress.XtraEditors.TextEdit();
            this.lblCGAIncurred = new DevExpress.XtraEditors.TextEdit();
            this.lblCGAContinuous = new DevExpress.XtraEditors.TextEdit();
            this.lblCGAType = new System.Windows.Forms.Label();
            this.luedtCapitalCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panMiddle = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGSTCapitalGoodsScheduleDtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGSTCapitalGoodsSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGALost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGADisposal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGAIncurred.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGAContinuous.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCapitalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
            this.panMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridViewGSTCapitalGoodsScheduleDtl
            // 
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.EvenRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.EvenRow.GradientMode")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.GradientMode")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.Font")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.BorderColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Font")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.GradientMode")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.OddRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.BackColor2")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.Font")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.Row.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.BackColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.ForeColor")));
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gBand1});
            this.gridViewGSTCapitalGoodsScheduleDtl.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colDtlType,
            this.colDtlTypeValue,
            this.colDtlSeq,
            this.colDtlIncurredDate,
            this.colDtlDisposalDate,
            this.colDtlDescription,
            this.colDtlRETax,
            this.colDtlIRRate,
            this.colDtlRETaxClaim});
            this.gridViewGSTCapitalGoodsScheduleDtl.GridControl = this.gridCtl;
            this.gridViewGSTCapitalGoodsScheduleDtl.Name = "gridViewGSTCapitalGoodsScheduleDtl";
            this.gridViewGSTCapitalGoodsScheduleDtl.OptionsCustomization.AllowSort = false;
            this.gridViewGSTCapitalGoodsScheduleDtl.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewGSTCapitalGoodsScheduleDtl.OptionsView.ShowGroupPanel = false;
            this.gridViewGSTCapitalGoodsScheduleDtl.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDtlTypeValue, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDtlSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewGSTCapitalGoodsScheduleDtl.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_CustomDrawCell);
            this.gridViewGSTCapitalGoodsScheduleDtl.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_RowCellStyle);
            this.gridViewGSTCapitalGoodsScheduleDtl.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_FocusedRowChanged);
            this.gridViewGSTCapitalGoodsScheduleDtl.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_FocusedColumnChanged);
            this.gridViewGSTCapitalGoodsScheduleDtl.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_CellValueChanged);
            this.gridViewGSTCapitalGoodsScheduleDtl.DoubleClick += new System.EventHandler(this.gridViewGSTCapitalGoodsScheduleDtl_DoubleClick);
            // 
            // gBand1
            // 
            this.gBand1.Columns.Add(this.colDtlType);
            this.gBand1.Columns.Add(this.colDtlIncurredDate);
            this.gBand1.Columns.Add(this.colDtlDisposalDate);
            this.gBand1.Columns.Add(this.colDtlDescription);
            this.gBand1.Columns.Add(this.colDtlRETax);
            this.gBand1.Columns.Add(this.colDtlIRRate);
            this.gBand1.Columns.Add(this.colDtlRETaxClaim);
            resources.ApplyResources(this.gBand1, "gBand1");
            this.gBand1.VisibleIndex = 0;
            // 
            // colDtlType
            // 
            resources.ApplyResources(this.colDtlType, "colDtlType");
            this.colDtlType.FieldName = "Type";
            this.colDtlType.Name = "colDtlType";
            this.colDtlType.OptionsColumn.AllowEdit = false;
            // 
            // colDtlIncurredDate
            // 
            resources.ApplyResources(this.colDtlIncurredDate, "colDtlIncurredDate");
            this.colDtlIncurredDate.FieldName = "IncurredDate";
            this.colDtlIncurredDate.Name = "colDtlIncurredDate";
            this.colDtlIncurredDate.OptionsColumn.AllowEdit = false;
            // 
            // colDtlDisposalDate
            // 
            resources.ApplyResources(this.colDtlDisposalDate, "colDtlDisposalDate");
            this.colDtlDisposalDate.FieldName = "DisposalDate";
            this.colDtlDisposalDate.Name = "colDtlDisposalDate";
            this.colDtlDisposalDate.OptionsColumn.AllowEdit = false;
            // 
            // colDtlDescription
            // 
            resources.ApplyResources(this.colDtlDescription, "colDtlDescription");
            this.colDtlDescription.FieldName = "Description";
            this.colDtlDescription.Name = "colDtlDescription";
            this.colDtlDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDtlRETax
            // 
            resources.ApplyResources(this.colDtlRETax, "colDtlRETax");
            this.colDtlRETax.FieldName = "RETax";
            this.colDtlRETax.Name = "colDtlRETax";
            this.colDtlRETax.OptionsColumn.AllowEdit = false;
            // 
            // colDtlIRRate
            // 
            resources.ApplyResources(this.colDtlIRRate, "colDtlIRRate");
            this.colDtlIRRate.FieldName = "IRRate";
            this.colDtlIRRate.Name = "colDtlIRRate";
            // 
            // colDtlRETaxClaim
            // 
            resources.ApplyResources(this.colDtlRETaxClaim, "colDtlRETaxClaim");
            this.colDtlRETaxClaim.FieldName = "RETaxClaim";
            this.colDtlRETaxClaim.Name = "colDtlRETaxClaim";
            this.colDtlRETaxClaim.OptionsColumn.AllowEdit = false;
            // 
            // colDtlTypeValue
            // 
            resources.ApplyResources(this.colDtlTypeValue, "colDtlTypeValue");
            this.colDtlTypeValue.FieldName = "TypeValue";
            this.colDtlTypeValue.Name = "colDtlTypeValue";
            this.colDtlTypeValue.OptionsColumn.AllowEdit = false;
            this.colDtlTypeValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDtlSeq
            // 
            resources.ApplyResources(this.colDtlSeq, "colDtlSeq");
            this.colDtlSeq.FieldName = "Seq";
            this.colDtlSeq.Name = "colDtlSeq";
            this.colDtlSeq.OptionsColumn.AllowEdit = false;
            this.colDtlSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridCtl
            // 
            resources.ApplyResources(this.gridCtl, "gridCtl");
            this.gridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gridViewGSTCapitalGoodsScheduleDtl;
            gridLevelNode1.RelationName = "MasterDetailRelation";
            this.gridCtl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridCtl.MainView = this.gridViewGSTCapitalGoodsSchedule;
            this.gridCtl.Name = "gridCtl";
            this.gridCtl.UseEmbeddedNavigator = true;
            this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGSTCapitalGoodsSchedule,
            this.gridViewGSTCapitalGoodsScheduleDtl});
            // 
            // gridViewGSTCapitalGoodsSchedule
            // 
            this.gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Empty.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Empty.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.EvenRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.EvenRow.GradientMode")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.GradientMode")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.Font")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.BorderColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Font")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.GradientMode")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.OddRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Preview.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Preview.BackColor2")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Preview.Font")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Preview.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.Options.UseFont = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Row.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.Row.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Row.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.Row.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.BackColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.ForeColor")));
            this.gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewGSTCapitalGoodsSchedule.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInterval,
            this.colFromDate,
            this.colToDate,
            this.colRETax,
            this.colIRRate,
            this.colRETaxClaim,
            this.colTotalCGAAmount,
            this.colJEAdjDocNo});
            this.gridViewGSTCapitalGoodsSchedule.GridControl = this.gridCtl;
            this.gridViewGSTCapitalGoodsSchedule.Name = "gridViewGSTCapitalGoodsSchedule";
            this.gridViewGSTCapitalGoodsSchedule.OptionsBehavior.Editable = false;
            this.gridViewGSTCapitalGoodsSchedule.OptionsCustomization.AllowSort = false;
            this.gridViewGSTCapitalGoodsSchedule.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewGSTCapitalGoodsSchedule.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewGSTCapitalGoodsSchedule.OptionsView.ShowFooter = true;
            this.gridViewGSTCapitalGoodsSchedule.OptionsView.ShowGroupPanel = false;
            this.gridViewGSTCapitalGoodsSchedule.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInterval, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewGSTCapitalGoodsSchedule.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewGSTCapitalGoodsSchedule_CustomDrawCell);
            this.gridViewGSTCapitalGoodsSchedule.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGSTCapitalGoodsSchedule_FocusedRowChanged);
            this.gridViewGSTCapitalGoodsSchedule.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewGSTCapitalGoodsSchedule_FocusedColumnChanged);
            this.gridViewGSTCapitalGoodsSchedule.DoubleClick += new System.EventHandler(this.gridViewGSTCapitalGoodsSchedule_DoubleClick);
            // 
            // colInterval
            // 
            resources.ApplyResources(this.colInterval, "colInterval");
            this.colInterval.FieldName = "Interval";
            this.colInterval.Name = "colInterval";
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            // 
            // colRETax
            // 
            resources.ApplyResources(this.colRETax, "colRETax");
            this.colRETax.FieldName = "RETax";
            this.colRETax.Name = "colRETax";
            this.colRETax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colRETax.Summary"))))});
            // 
            // colIRRate
            // 
            resources.ApplyResources(this.colIRRate, "colIRRate");
            this.colIRRate.FieldName = "IRRate";
            this.colIRRate.Name = "colIRRate";
            // 
            // colRETaxClaim
            // 
            resources.ApplyResources(this.colRETaxClaim, "colRETaxClaim");
            this.colRETaxClaim.FieldName = "RETaxClaim";
            this.colRETaxClaim.Name = "colRETaxClaim";
            this.colRETaxClaim.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colRETaxClaim.Summary"))))});
            // 
            // colTotalCGAAmount
            // 
            resources.ApplyResources(this.colTotalCGAAmount, "colTotalCGAAmount");
            this.colTotalCGAAmount.FieldName = "TotalCGAAmount";
            this.colTotalCGAAmount.Name = "colTotalCGAAmount";
            this.colTotalCGAAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalCGAAmount.Summary"))))});
            // 
            // colJEAdjDocNo
            // 
            resources.ApplyResources(this.colJEAdjDocNo, "colJEAdjDocNo");
            this.colJEAdjDocNo.FieldName = "JEAdjDocNo";
            this.colJEAdjDocNo.Name = "colJEAdjDocNo";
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
            this.barBReportOption});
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
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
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
            // barBReportOption
            // 
            resources.ApplyResources(this.barBReportOption, "barBReportOption");
            this.barBReportOption.Id = 2;
            this.barBReportOption.Name = "barBReportOption";
            this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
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
            // panTop
            // 
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.lblCGALost);
            this.panTop.Controls.Add(this.lblCGADisposal);
            this.panTop.Controls.Add(this.lblCGAIncurred);
            this.panTop.Controls.Add(this.lblCGAContinuous);
            this.panTop.Controls.Add(this.lblCGAType);
            this.panTop.Controls.Add(this.luedtCapitalCode);
            this.panTop.Controls.Add(this.label1);
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // lblCGALost
            // 
            resources.ApplyResources(this.lblCGALost, "lblCGALost");
            this.lblCGALost.Name = "lblCGALost";
            this.lblCGALost.Properties.AllowFocused = false;
            this.lblCGALost.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGALost.Properties.Appearance.BackColor")));
            this.lblCGALost.Properties.Appearance.Options.UseBackColor = true;
            this.lblCGALost.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGALost.Properties.AppearanceDisabled.BackColor")));
            this.lblCGALost.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblCGALost.Properties.AppearanceDisabled.ForeColor")));
            this.lblCGALost.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblCGALost.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblCGALost.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblCGALost.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCGALost.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblCGADisposal
            // 
            resources.ApplyResources(this.lblCGADisposal, "lblCGADisposal");
            this.lblCGADisposal.Name = "lblCGADisposal";
            this.lblCGADisposal.Properties.AllowFocused = false;
            this.lblCGADisposal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGADisposal.Properties.Appearance.BackColor")));
            this.lblCGADisposal.Properties.Appearance.Options.UseBackColor = true;
            this.lblCGADisposal.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGADisposal.Properties.AppearanceDisabled.BackColor")));
            this.lblCGADisposal.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblCGADisposal.Properties.AppearanceDisabled.ForeColor")));
            this.lblCGADisposal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblCGADisposal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblCGADisposal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblCGADisposal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCGADisposal.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblCGAIncurred
            // 
            resources.ApplyResources(this.lblCGAIncurred, "lblCGAIncurred");
            this.lblCGAIncurred.Name = "lblCGAIncurred";
            this.lblCGAIncurred.Properties.AllowFocused = false;
            this.lblCGAIncurred.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGAIncurred.Properties.Appearance.BackColor")));
            this.lblCGAIncurred.Properties.Appearance.Options.UseBackColor = true;
            this.lblCGAIncurred.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGAIncurred.Properties.AppearanceDisabled.BackColor")));
            this.lblCGAIncurred.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblCGAIncurred.Properties.AppearanceDisabled.ForeColor")));
            this.lblCGAIncurred.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblCGAIncurred.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblCGAIncurred.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblCGAIncurred.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCGAIncurred.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblCGAContinuous
            // 
            resources.ApplyResources(this.lblCGAContinuous, "lblCGAContinuous");
            this.lblCGAContinuous.Name = "lblCGAContinuous";
            this.lblCGAContinuous.Properties.AllowFocused = false;
            this.lblCGAContinuous.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGAContinuous.Properties.Appearance.BackColor")));
            this.lblCGAContinuous.Properties.Appearance.Options.UseBackColor = true;
            this.lblCGAContinuous.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCGAContinuous.Properties.AppearanceDisabled.BackColor")));
            this.lblCGAContinuous.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblCGAContinuous.Properties.AppearanceDisabled.ForeColor")));
            this.lblCGAContinuous.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblCGAContinuous.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblCGAContinuous.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblCGAContinuous.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblCGAContinuous.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblCGAType
            // 
            resources.ApplyResources(this.lblCGAType, "lblCGAType");
            this.lblCGAType.Name = "lblCGAType";
            // 
            // luedtCapitalCode
            // 
            resources.ApplyResources(this.luedtCapitalCode, "luedtCapitalCode");
            this.luedtCapitalCode.Name = "luedtCapitalCode";
            this.luedtCapitalCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luedtCapitalCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCapitalCode.Properties.Buttons"))))});
            this.luedtCapitalCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luedtCapitalCode.EditValueChanged += new System.EventHandler(this.luedtCapitalCode_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panBottom
            // 
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.sBtnPrintReport);
            this.panBottom.Controls.Add(this.sBtnPreviewReport);
            this.panBottom.Controls.Add(this.sBtnClose);
            this.panBottom.Controls.Add(this.sBtnCancel);
            this.panBottom.Controls.Add(this.sBtnSave);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // sBtnPrintReport
            // 
            resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
            this.sBtnPrintReport.Name = "sBtnPrintReport";
            this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
            // 
            // sBtnPreviewReport
            // 
            resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
            this.sBtnPreviewReport.Name = "sBtnPreviewReport";
            this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panMiddle
            // 
            this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMiddle.Controls.Add(this.gridCtl);
            resources.ApplyResources(this.panMiddle, "panMiddle");
            this.panMiddle.Name = "panMiddle";
            // 
            // FormGSTCapitalGoodsAdjustmentSchedule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panMiddle);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormGSTCapitalGoodsAdjustmentSchedule";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGSTCapitalGoodsAdjustmentSchedule_Closing);
            this.Load += new System.EventHandler(this.FormGSTCapitalGoodsAdjustmentSchedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGSTCapitalGoodsScheduleDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGSTCapitalGoodsSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGALost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGADisposal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGAIncurred.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCGAContinuous.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCapitalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
            this.panMiddle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
