namespace CYDETOR.TelroNex.GL.BankRecon
{
    partial class FormBankReconCmd
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGLMain;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn gcolBankStatementDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcolStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gcolAccountBalance;
        private DevExpress.XtraGrid.Columns.GridColumn gcolActualBankStatementBalance;
        private DevExpress.XtraGrid.Columns.GridColumn gcolSystemBankStatementBalance;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraGrid.GridControl gridControlAll;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem MenuEdit;
        private System.Windows.Forms.MenuItem MenuView;
        private System.Windows.Forms.MenuItem MenuPrint;
        private System.Windows.Forms.MenuItem MenuDelete;
        private System.Windows.Forms.MenuItem MenuRefresh;
        private DevExpress.XtraEditors.SimpleButton btnUnclearBankTrans;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton sbtnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBankReconCmd));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition3 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition4 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gcolStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcolBankStatementDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolAccountBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolActualBankStatementBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcolSystemBankStatementBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlAll = new DevExpress.XtraGrid.GridControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.MenuEdit = new System.Windows.Forms.MenuItem();
            this.MenuView = new System.Windows.Forms.MenuItem();
            this.MenuPrint = new System.Windows.Forms.MenuItem();
            this.MenuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.MenuRefresh = new System.Windows.Forms.MenuItem();
            this.gridViewGLMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnclearBankTrans = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGLMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gcolStatus
            // 
            resources.ApplyResources(this.gcolStatus, "gcolStatus");
            this.gcolStatus.FieldName = "Status";
            this.gcolStatus.Name = "gcolStatus";
            this.gcolStatus.OptionsColumn.AllowEdit = false;
            // 
            // gridViewDetail
            // 
            this.gridViewDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewDetail.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.DetailTip.BackColor")));
            this.gridViewDetail.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.DetailTip.ForeColor")));
            this.gridViewDetail.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Empty.BackColor")));
            this.gridViewDetail.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Empty.ForeColor")));
            this.gridViewDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.EvenRow.BackColor")));
            this.gridViewDetail.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.EvenRow.GradientMode")));
            this.gridViewDetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterCloseButton.BackColor")));
            this.gridViewDetail.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewDetail.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterPanel.BackColor")));
            this.gridViewDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterPanel.BackColor2")));
            this.gridViewDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FilterPanel.ForeColor")));
            this.gridViewDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FixedLine.BackColor")));
            this.gridViewDetail.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FixedLine.ForeColor")));
            this.gridViewDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FocusedCell.BackColor")));
            this.gridViewDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FocusedCell.ForeColor")));
            this.gridViewDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FocusedRow.BackColor")));
            this.gridViewDetail.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FocusedRow.BackColor2")));
            this.gridViewDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FocusedRow.ForeColor")));
            this.gridViewDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FooterPanel.BackColor")));
            this.gridViewDetail.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FooterPanel.BackColor2")));
            this.gridViewDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FooterPanel.BorderColor")));
            this.gridViewDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.FooterPanel.ForeColor")));
            this.gridViewDetail.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.FooterPanel.GradientMode")));
            this.gridViewDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupButton.BackColor")));
            this.gridViewDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupButton.BorderColor")));
            this.gridViewDetail.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupButton.ForeColor")));
            this.gridViewDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupFooter.BackColor")));
            this.gridViewDetail.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupFooter.BackColor2")));
            this.gridViewDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupFooter.BorderColor")));
            this.gridViewDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupFooter.ForeColor")));
            this.gridViewDetail.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.GroupFooter.GradientMode")));
            this.gridViewDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupPanel.BackColor")));
            this.gridViewDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupPanel.BackColor2")));
            this.gridViewDetail.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDetail.Appearance.GroupPanel.Font")));
            this.gridViewDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupPanel.ForeColor")));
            this.gridViewDetail.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.GroupPanel.GradientMode")));
            this.gridViewDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupRow.BackColor")));
            this.gridViewDetail.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupRow.BackColor2")));
            this.gridViewDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.GroupRow.ForeColor")));
            this.gridViewDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.BackColor")));
            this.gridViewDetail.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.BackColor2")));
            this.gridViewDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.BorderColor")));
            this.gridViewDetail.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.Font")));
            this.gridViewDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.ForeColor")));
            this.gridViewDetail.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewDetail.Appearance.HeaderPanel.GradientMode")));
            this.gridViewDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewDetail.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HideSelectionRow.BackColor")));
            this.gridViewDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HorzLine.BackColor")));
            this.gridViewDetail.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.HorzLine.ForeColor")));
            this.gridViewDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.OddRow.BackColor")));
            this.gridViewDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.OddRow.ForeColor")));
            this.gridViewDetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Preview.BackColor")));
            this.gridViewDetail.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Preview.BackColor2")));
            this.gridViewDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewDetail.Appearance.Preview.Font")));
            this.gridViewDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Preview.ForeColor")));
            this.gridViewDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.Preview.Options.UseFont = true;
            this.gridViewDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Row.BackColor")));
            this.gridViewDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.Row.ForeColor")));
            this.gridViewDetail.Appearance.Row.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.Row.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.RowSeparator.BackColor")));
            this.gridViewDetail.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.RowSeparator.ForeColor")));
            this.gridViewDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.SelectedRow.BackColor")));
            this.gridViewDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.SelectedRow.ForeColor")));
            this.gridViewDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.VertLine.BackColor")));
            this.gridViewDetail.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewDetail.Appearance.VertLine.ForeColor")));
            this.gridViewDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewDetail.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcolBankStatementDate,
            this.gcolAccountBalance,
            this.gcolActualBankStatementBalance,
            this.gcolSystemBankStatementBalance,
            this.gcolStatus});
            styleFormatCondition3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.Column = this.gcolStatus;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = "Bank Reconciliation balance";
            styleFormatCondition4.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor1")));
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.Column = this.gcolStatus;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.NotEqual;
            styleFormatCondition4.Value1 = "Bank Reconciliation balance";
            this.gridViewDetail.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition3,
            styleFormatCondition4});
            this.gridViewDetail.GridControl = this.gridControlAll;
            this.gridViewDetail.Name = "gridViewDetail";
            this.gridViewDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewDetail.OptionsCustomization.AllowGroup = false;
            this.gridViewDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewDetail.DoubleClick += new System.EventHandler(this.gridViewDetail_DoubleClick);
            this.gridViewDetail.GotFocus += new System.EventHandler(this.gridViewDetail_GotFocus);
            // 
            // gcolBankStatementDate
            // 
            resources.ApplyResources(this.gcolBankStatementDate, "gcolBankStatementDate");
            this.gcolBankStatementDate.FieldName = "BankStatementDate";
            this.gcolBankStatementDate.Name = "gcolBankStatementDate";
            this.gcolBankStatementDate.OptionsColumn.AllowEdit = false;
            // 
            // gcolAccountBalance
            // 
            resources.ApplyResources(this.gcolAccountBalance, "gcolAccountBalance");
            this.gcolAccountBalance.FieldName = "AccountBalance";
            this.gcolAccountBalance.Name = "gcolAccountBalance";
            this.gcolAccountBalance.OptionsColumn.AllowEdit = false;
            // 
            // gcolActualBankStatementBalance
            // 
            resources.ApplyResources(this.gcolActualBankStatementBalance, "gcolActualBankStatementBalance");
            this.gcolActualBankStatementBalance.FieldName = "ActualBankStatementBalance";
            this.gcolActualBankStatementBalance.Name = "gcolActualBankStatementBalance";
            this.gcolActualBankStatementBalance.OptionsColumn.AllowEdit = false;
            // 
            // gcolSystemBankStatementBalance
            // 
            resources.ApplyResources(this.gcolSystemBankStatementBalance, "gcolSystemBankStatementBalance");
            this.gcolSystemBankStatementBalance.FieldName = "BankStatementBalance";
            this.gcolSystemBankStatementBalance.Name = "gcolSystemBankStatementBalance";
            this.gcolSystemBankStatementBalance.OptionsColumn.AllowEdit = false;
            // 
            // gridControlAll
            // 
            resources.ApplyResources(this.gridControlAll, "gridControlAll");
            this.gridControlAll.ContextMenu = this.contextMenu1;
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
            gridLevelNode1.LevelTemplate = this.gridViewDetail;
            gridLevelNode1.RelationName = "GLMastBankTrans";
            this.gridControlAll.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlAll.MainView = this.gridViewGLMain;
            this.gridControlAll.Name = "gridControlAll";
            this.gridControlAll.UseEmbeddedNavigator = true;
            this.gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGLMain,
            this.gridViewDetail});
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuEdit,
            this.MenuView,
            this.MenuPrint,
            this.MenuDelete,
            this.menuItem5,
            this.MenuRefresh});
            // 
            // MenuEdit
            // 
            this.MenuEdit.Index = 0;
            resources.ApplyResources(this.MenuEdit, "MenuEdit");
            this.MenuEdit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // MenuView
            // 
            this.MenuView.Index = 1;
            resources.ApplyResources(this.MenuView, "MenuView");
            this.MenuView.Click += new System.EventHandler(this.View_Click);
            // 
            // MenuPrint
            // 
            this.MenuPrint.Index = 2;
            resources.ApplyResources(this.MenuPrint, "MenuPrint");
            // 
            // MenuDelete
            // 
            this.MenuDelete.Index = 3;
            resources.ApplyResources(this.MenuDelete, "MenuDelete");
            this.MenuDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            // 
            // MenuRefresh
            // 
            this.MenuRefresh.Index = 5;
            resources.ApplyResources(this.MenuRefresh, "MenuRefresh");
            this.MenuRefresh.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // gridViewGLMain
            // 
            this.gridViewGLMain.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewGLMain.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewGLMain.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewGLMain.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.DetailTip.BackColor")));
            this.gridViewGLMain.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.DetailTip.ForeColor")));
            this.gridViewGLMain.Appearance.DetailTip.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.DetailTip.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Empty.BackColor")));
            this.gridViewGLMain.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Empty.ForeColor")));
            this.gridViewGLMain.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.Empty.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.EvenRow.BackColor")));
            this.gridViewGLMain.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.EvenRow.GradientMode")));
            this.gridViewGLMain.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterCloseButton.BackColor")));
            this.gridViewGLMain.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewGLMain.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewGLMain.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewGLMain.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewGLMain.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterPanel.BackColor")));
            this.gridViewGLMain.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterPanel.BackColor2")));
            this.gridViewGLMain.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FilterPanel.ForeColor")));
            this.gridViewGLMain.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FixedLine.BackColor")));
            this.gridViewGLMain.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FixedLine.ForeColor")));
            this.gridViewGLMain.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FocusedCell.BackColor")));
            this.gridViewGLMain.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FocusedCell.ForeColor")));
            this.gridViewGLMain.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FocusedRow.BackColor")));
            this.gridViewGLMain.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FocusedRow.BackColor2")));
            this.gridViewGLMain.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FocusedRow.ForeColor")));
            this.gridViewGLMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FooterPanel.BackColor")));
            this.gridViewGLMain.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FooterPanel.BackColor2")));
            this.gridViewGLMain.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FooterPanel.BorderColor")));
            this.gridViewGLMain.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.FooterPanel.ForeColor")));
            this.gridViewGLMain.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.FooterPanel.GradientMode")));
            this.gridViewGLMain.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupButton.BackColor")));
            this.gridViewGLMain.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupButton.BorderColor")));
            this.gridViewGLMain.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupButton.ForeColor")));
            this.gridViewGLMain.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupFooter.BackColor")));
            this.gridViewGLMain.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupFooter.BackColor2")));
            this.gridViewGLMain.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupFooter.BorderColor")));
            this.gridViewGLMain.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupFooter.ForeColor")));
            this.gridViewGLMain.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.GroupFooter.GradientMode")));
            this.gridViewGLMain.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupPanel.BackColor")));
            this.gridViewGLMain.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupPanel.BackColor2")));
            this.gridViewGLMain.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGLMain.Appearance.GroupPanel.Font")));
            this.gridViewGLMain.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupPanel.ForeColor")));
            this.gridViewGLMain.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.GroupPanel.GradientMode")));
            this.gridViewGLMain.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewGLMain.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupRow.BackColor")));
            this.gridViewGLMain.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupRow.BackColor2")));
            this.gridViewGLMain.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.GroupRow.ForeColor")));
            this.gridViewGLMain.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.BackColor")));
            this.gridViewGLMain.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.BackColor2")));
            this.gridViewGLMain.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.BorderColor")));
            this.gridViewGLMain.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.Font")));
            this.gridViewGLMain.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.ForeColor")));
            this.gridViewGLMain.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewGLMain.Appearance.HeaderPanel.GradientMode")));
            this.gridViewGLMain.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewGLMain.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewGLMain.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HideSelectionRow.BackColor")));
            this.gridViewGLMain.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewGLMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HorzLine.BackColor")));
            this.gridViewGLMain.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.HorzLine.ForeColor")));
            this.gridViewGLMain.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.OddRow.BackColor")));
            this.gridViewGLMain.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.OddRow.ForeColor")));
            this.gridViewGLMain.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Preview.BackColor")));
            this.gridViewGLMain.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Preview.BackColor2")));
            this.gridViewGLMain.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridViewGLMain.Appearance.Preview.Font")));
            this.gridViewGLMain.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Preview.ForeColor")));
            this.gridViewGLMain.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.Preview.Options.UseFont = true;
            this.gridViewGLMain.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Row.BackColor")));
            this.gridViewGLMain.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.Row.ForeColor")));
            this.gridViewGLMain.Appearance.Row.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.Row.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.RowSeparator.BackColor")));
            this.gridViewGLMain.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.RowSeparator.ForeColor")));
            this.gridViewGLMain.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.SelectedRow.BackColor")));
            this.gridViewGLMain.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.SelectedRow.ForeColor")));
            this.gridViewGLMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewGLMain.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.VertLine.BackColor")));
            this.gridViewGLMain.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewGLMain.Appearance.VertLine.ForeColor")));
            this.gridViewGLMain.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewGLMain.Appearance.VertLine.Options.UseForeColor = true;
            this.gridViewGLMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colDescription,
            this.colCurrencyCode});
            this.gridViewGLMain.GridControl = this.gridControlAll;
            this.gridViewGLMain.Name = "gridViewGLMain";
            this.gridViewGLMain.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewGLMain.OptionsCustomization.AllowFilter = false;
            this.gridViewGLMain.OptionsCustomization.AllowGroup = false;
            this.gridViewGLMain.OptionsDetail.AllowZoomDetail = false;
            this.gridViewGLMain.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewGLMain.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewGLMain.OptionsView.ShowGroupPanel = false;
            this.gridViewGLMain.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewGLMain_CustomDrawGroupPanel);
            this.gridViewGLMain.DoubleClick += new System.EventHandler(this.gridViewGLMain_DoubleClick);
            this.gridViewGLMain.GotFocus += new System.EventHandler(this.gridViewGLMain_GotFocus);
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
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.sbtnPreview);
            this.panelGrid.Controls.Add(this.btnUnclearBankTrans);
            this.panelGrid.Controls.Add(this.sbtnNew);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnPrint);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            this.panelGrid.Controls.Add(this.gridControlAll);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(this.sbtnPreview, "sbtnPreview");
            this.sbtnPreview.Name = "sbtnPreview";
            this.sbtnPreview.Click += new System.EventHandler(this.sbtnPreview_Click);
            // 
            // btnUnclearBankTrans
            // 
            resources.ApplyResources(this.btnUnclearBankTrans, "btnUnclearBankTrans");
            this.btnUnclearBankTrans.Name = "btnUnclearBankTrans";
            this.btnUnclearBankTrans.Click += new System.EventHandler(this.btnUnclearBankTrans_Click);
            // 
            // sbtnNew
            // 
            resources.ApplyResources(this.sbtnNew, "sbtnNew");
            this.sbtnNew.Name = "sbtnNew";
            this.sbtnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // sbtnDel
            // 
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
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
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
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
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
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
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Bank_Slip.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBankReconCmd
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
            this.Name = "FormBankReconCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBankReconCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormBankReconCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashBookCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGLMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
