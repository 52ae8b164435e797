namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    partial class FormBOMOptionalEntry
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
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.Manufacturing.BOMOptional.FormBOMOptionalEntry));
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.chkedtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtDescription2 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDescription = new DevExpress.XtraEditors.TextEdit();
            this.txtedtBOMOptionalCode = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabCtlBOMOptional = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabDetails = new DevExpress.XtraTab.XtraTabPage();
            this.gridCtlItem = new DevExpress.XtraGrid.GridControl();
            this.gvItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSubItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLuedtItem = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverheadCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelGridEdit = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabBOMItem = new DevExpress.XtraTab.XtraTabPage();
            this.gridCtlItemBOM = new DevExpress.XtraGrid.GridControl();
            this.gvBOMItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBOMItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repBOMItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBOMDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBOMDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColBOMQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUndo1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddDTL1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL1 = new DevExpress.XtraEditors.SimpleButton();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEditUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtProceedNew = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabCtlPriceSchemeII = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPriceSchemeI = new DevExpress.XtraTab.XtraTabPage();
            this.tabCtlPriceI = new DevExpress.XtraTab.XtraTabControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCreateProposeCont = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBOMOptionalCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlBOMOptional)).BeginInit();
            this.xtraTabCtlBOMOptional.SuspendLayout();
            this.xtraTabDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuedtItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridEdit)).BeginInit();
            this.panelGridEdit.SuspendLayout();
            this.xtraTabBOMItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtlItemBOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBOMItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtProceedNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlPriceI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.chkedtIsActive);
            this.panelTop.Controls.Add(this.txtedtDescription2);
            this.panelTop.Controls.Add(this.txtedtDescription);
            this.panelTop.Controls.Add(this.txtedtBOMOptionalCode);
            this.panelTop.Controls.Add(this.label5);
            this.panelTop.Controls.Add(this.label1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // chkedtIsActive
            // 
            resources.ApplyResources(this.chkedtIsActive, "chkedtIsActive");
            this.chkedtIsActive.Name = "chkedtIsActive";
            this.chkedtIsActive.Properties.Caption = resources.GetString("chkedtIsActive.Properties.Caption");
            this.chkedtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtIsActive.Properties.ValueChecked = "T";
            this.chkedtIsActive.Properties.ValueUnchecked = "F";
            // 
            // txtedtDescription2
            // 
            resources.ApplyResources(this.txtedtDescription2, "txtedtDescription2");
            this.txtedtDescription2.Name = "txtedtDescription2";
            // 
            // txtedtDescription
            // 
            resources.ApplyResources(this.txtedtDescription, "txtedtDescription");
            this.txtedtDescription.Name = "txtedtDescription";
            // 
            // txtedtBOMOptionalCode
            // 
            resources.ApplyResources(this.txtedtBOMOptionalCode, "txtedtBOMOptionalCode");
            this.txtedtBOMOptionalCode.Name = "txtedtBOMOptionalCode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelMiddle
            // 
            this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMiddle.Controls.Add(this.panelGrid);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.xtraTabCtlBOMOptional);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // xtraTabCtlBOMOptional
            // 
            resources.ApplyResources(this.xtraTabCtlBOMOptional, "xtraTabCtlBOMOptional");
            this.xtraTabCtlBOMOptional.Name = "xtraTabCtlBOMOptional";
            this.xtraTabCtlBOMOptional.SelectedTabPage = this.xtraTabDetails;
            this.xtraTabCtlBOMOptional.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabDetails,
            this.xtraTabBOMItem});
            // 
            // xtraTabDetails
            // 
            this.xtraTabDetails.Controls.Add(this.gridCtlItem);
            this.xtraTabDetails.Controls.Add(this.panelGridEdit);
            this.xtraTabDetails.Name = "xtraTabDetails";
            resources.ApplyResources(this.xtraTabDetails, "xtraTabDetails");
            // 
            // gridCtlItem
            // 
            resources.ApplyResources(this.gridCtlItem, "gridCtlItem");
            this.gridCtlItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtlItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtlItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtlItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtlItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCtlItem.MainView = this.gvItem;
            this.gridCtlItem.Name = "gridCtlItem";
            this.gridCtlItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemLuedtItem});
            this.gridCtlItem.UseEmbeddedNavigator = true;
            this.gridCtlItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItem});
            // 
            // gvItem
            // 
            this.gvItem.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvItem.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvItem.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvItem.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvItem.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvItem.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.DetailTip.BackColor")));
            this.gvItem.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.DetailTip.ForeColor")));
            this.gvItem.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvItem.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvItem.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Empty.BackColor")));
            this.gvItem.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Empty.ForeColor")));
            this.gvItem.Appearance.Empty.Options.UseBackColor = true;
            this.gvItem.Appearance.Empty.Options.UseForeColor = true;
            this.gvItem.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.EvenRow.BackColor")));
            this.gvItem.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.EvenRow.GradientMode")));
            this.gvItem.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BackColor")));
            this.gvItem.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BackColor2")));
            this.gvItem.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.BorderColor")));
            this.gvItem.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterCloseButton.ForeColor")));
            this.gvItem.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.FilterCloseButton.GradientMode")));
            this.gvItem.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvItem.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvItem.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.BackColor")));
            this.gvItem.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.BackColor2")));
            this.gvItem.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FilterPanel.ForeColor")));
            this.gvItem.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FixedLine.BackColor")));
            this.gvItem.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FixedLine.ForeColor")));
            this.gvItem.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvItem.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvItem.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.BackColor")));
            this.gvItem.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.ForeColor")));
            this.gvItem.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvItem.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvItem.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.BackColor")));
            this.gvItem.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.BackColor2")));
            this.gvItem.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedRow.ForeColor")));
            this.gvItem.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvItem.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvItem.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BackColor")));
            this.gvItem.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BackColor2")));
            this.gvItem.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.BorderColor")));
            this.gvItem.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FooterPanel.ForeColor")));
            this.gvItem.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.FooterPanel.GradientMode")));
            this.gvItem.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvItem.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.BackColor")));
            this.gvItem.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.BorderColor")));
            this.gvItem.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupButton.ForeColor")));
            this.gvItem.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvItem.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BackColor")));
            this.gvItem.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BackColor2")));
            this.gvItem.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.BorderColor")));
            this.gvItem.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupFooter.ForeColor")));
            this.gvItem.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.GroupFooter.GradientMode")));
            this.gvItem.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvItem.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.BackColor")));
            this.gvItem.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.BackColor2")));
            this.gvItem.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.GroupPanel.Font")));
            this.gvItem.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupPanel.ForeColor")));
            this.gvItem.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.GroupPanel.GradientMode")));
            this.gvItem.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupPanel.Options.UseFont = true;
            this.gvItem.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.BackColor")));
            this.gvItem.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.BackColor2")));
            this.gvItem.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.GroupRow.ForeColor")));
            this.gvItem.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvItem.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvItem.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BackColor")));
            this.gvItem.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BackColor2")));
            this.gvItem.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.BorderColor")));
            this.gvItem.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.HeaderPanel.Font")));
            this.gvItem.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HeaderPanel.ForeColor")));
            this.gvItem.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItem.Appearance.HeaderPanel.GradientMode")));
            this.gvItem.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvItem.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvItem.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HideSelectionRow.BackColor")));
            this.gvItem.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HideSelectionRow.ForeColor")));
            this.gvItem.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvItem.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvItem.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HorzLine.BackColor")));
            this.gvItem.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.HorzLine.ForeColor")));
            this.gvItem.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvItem.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvItem.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.OddRow.BackColor")));
            this.gvItem.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.OddRow.ForeColor")));
            this.gvItem.Appearance.OddRow.Options.UseBackColor = true;
            this.gvItem.Appearance.OddRow.Options.UseForeColor = true;
            this.gvItem.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.BackColor")));
            this.gvItem.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.BackColor2")));
            this.gvItem.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvItem.Appearance.Preview.Font")));
            this.gvItem.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Preview.ForeColor")));
            this.gvItem.Appearance.Preview.Options.UseBackColor = true;
            this.gvItem.Appearance.Preview.Options.UseFont = true;
            this.gvItem.Appearance.Preview.Options.UseForeColor = true;
            this.gvItem.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Row.BackColor")));
            this.gvItem.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.Row.ForeColor")));
            this.gvItem.Appearance.Row.Options.UseBackColor = true;
            this.gvItem.Appearance.Row.Options.UseForeColor = true;
            this.gvItem.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.RowSeparator.BackColor")));
            this.gvItem.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.RowSeparator.ForeColor")));
            this.gvItem.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvItem.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvItem.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.SelectedRow.BackColor")));
            this.gvItem.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.SelectedRow.ForeColor")));
            this.gvItem.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvItem.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvItem.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.VertLine.BackColor")));
            this.gvItem.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.VertLine.ForeColor")));
            this.gvItem.Appearance.VertLine.Options.UseBackColor = true;
            this.gvItem.Appearance.VertLine.Options.UseForeColor = true;
            this.gvItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSubItemCode,
            this.colDesc,
            this.colDesc2,
            this.colQty,
            this.colOverheadCost});
            this.gvItem.GridControl = this.gridCtlItem;
            this.gvItem.Name = "gvItem";
            this.gvItem.OptionsSelection.InvertSelection = true;
            this.gvItem.OptionsView.EnableAppearanceEvenRow = true;
            this.gvItem.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colSubItemCode
            // 
            resources.ApplyResources(this.colSubItemCode, "colSubItemCode");
            this.colSubItemCode.ColumnEdit = this.repItemLuedtItem;
            this.colSubItemCode.FieldName = "SubItemCode";
            this.colSubItemCode.Name = "colSubItemCode";
            // 
            // repItemLuedtItem
            // 
            resources.ApplyResources(this.repItemLuedtItem, "repItemLuedtItem");
            this.repItemLuedtItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLuedtItem.Buttons"))))});
            this.repItemLuedtItem.Name = "repItemLuedtItem";
            this.repItemLuedtItem.EditValueChanged += new System.EventHandler(this.repItemLuedtItem_EditValueChanged);
            // 
            // colDesc
            // 
            resources.ApplyResources(this.colDesc, "colDesc");
            this.colDesc.FieldName = "Description";
            this.colDesc.Name = "colDesc";
            this.colDesc.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colOverheadCost
            // 
            resources.ApplyResources(this.colOverheadCost, "colOverheadCost");
            this.colOverheadCost.FieldName = "OverheadCost";
            this.colOverheadCost.Name = "colOverheadCost";
            // 
            // panelGridEdit
            // 
            this.panelGridEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGridEdit.Controls.Add(this.sbtnUndo);
            this.panelGridEdit.Controls.Add(this.sbtnAddDTL);
            this.panelGridEdit.Controls.Add(this.sbtnDeleteDTL);
            resources.ApplyResources(this.panelGridEdit, "panelGridEdit");
            this.panelGridEdit.Name = "panelGridEdit";
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // xtraTabBOMItem
            // 
            this.xtraTabBOMItem.Controls.Add(this.gridCtlItemBOM);
            this.xtraTabBOMItem.Controls.Add(this.panelControl1);
            this.xtraTabBOMItem.Name = "xtraTabBOMItem";
            resources.ApplyResources(this.xtraTabBOMItem, "xtraTabBOMItem");
            // 
            // gridCtlItemBOM
            // 
            resources.ApplyResources(this.gridCtlItemBOM, "gridCtlItemBOM");
            this.gridCtlItemBOM.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCtlItemBOM.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCtlItemBOM.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCtlItemBOM.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCtlItemBOM.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCtlItemBOM.MainView = this.gvBOMItem;
            this.gridCtlItemBOM.Name = "gridCtlItemBOM";
            this.gridCtlItemBOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemComboBox4,
            this.repositoryItemComboBox2,
            this.repBOMItemLookUpEdit,
            this.repositoryItemLookUpEdit2});
            this.gridCtlItemBOM.UseEmbeddedNavigator = true;
            this.gridCtlItemBOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBOMItem});
            // 
            // gvBOMItem
            // 
            this.gvBOMItem.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvBOMItem.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvBOMItem.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvBOMItem.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.DetailTip.BackColor")));
            this.gvBOMItem.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.DetailTip.ForeColor")));
            this.gvBOMItem.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Empty.BackColor")));
            this.gvBOMItem.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Empty.ForeColor")));
            this.gvBOMItem.Appearance.Empty.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.Empty.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.EvenRow.BackColor")));
            this.gvBOMItem.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.EvenRow.GradientMode")));
            this.gvBOMItem.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterCloseButton.BackColor")));
            this.gvBOMItem.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterCloseButton.BackColor2")));
            this.gvBOMItem.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterCloseButton.BorderColor")));
            this.gvBOMItem.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterCloseButton.ForeColor")));
            this.gvBOMItem.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.FilterCloseButton.GradientMode")));
            this.gvBOMItem.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterPanel.BackColor")));
            this.gvBOMItem.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterPanel.BackColor2")));
            this.gvBOMItem.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FilterPanel.ForeColor")));
            this.gvBOMItem.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FixedLine.BackColor")));
            this.gvBOMItem.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FixedLine.ForeColor")));
            this.gvBOMItem.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FocusedCell.BackColor")));
            this.gvBOMItem.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FocusedCell.ForeColor")));
            this.gvBOMItem.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FocusedRow.BackColor")));
            this.gvBOMItem.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FocusedRow.BackColor2")));
            this.gvBOMItem.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FocusedRow.ForeColor")));
            this.gvBOMItem.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FooterPanel.BackColor")));
            this.gvBOMItem.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FooterPanel.BackColor2")));
            this.gvBOMItem.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FooterPanel.BorderColor")));
            this.gvBOMItem.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.FooterPanel.ForeColor")));
            this.gvBOMItem.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.FooterPanel.GradientMode")));
            this.gvBOMItem.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupButton.BackColor")));
            this.gvBOMItem.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupButton.BorderColor")));
            this.gvBOMItem.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupButton.ForeColor")));
            this.gvBOMItem.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupFooter.BackColor")));
            this.gvBOMItem.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupFooter.BackColor2")));
            this.gvBOMItem.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupFooter.BorderColor")));
            this.gvBOMItem.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupFooter.ForeColor")));
            this.gvBOMItem.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.GroupFooter.GradientMode")));
            this.gvBOMItem.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupPanel.BackColor")));
            this.gvBOMItem.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupPanel.BackColor2")));
            this.gvBOMItem.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvBOMItem.Appearance.GroupPanel.Font")));
            this.gvBOMItem.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupPanel.ForeColor")));
            this.gvBOMItem.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.GroupPanel.GradientMode")));
            this.gvBOMItem.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.GroupPanel.Options.UseFont = true;
            this.gvBOMItem.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupRow.BackColor")));
            this.gvBOMItem.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupRow.BackColor2")));
            this.gvBOMItem.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.GroupRow.ForeColor")));
            this.gvBOMItem.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.BackColor")));
            this.gvBOMItem.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.BackColor2")));
            this.gvBOMItem.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.BorderColor")));
            this.gvBOMItem.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.Font")));
            this.gvBOMItem.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.ForeColor")));
            this.gvBOMItem.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvBOMItem.Appearance.HeaderPanel.GradientMode")));
            this.gvBOMItem.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvBOMItem.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvBOMItem.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HideSelectionRow.BackColor")));
            this.gvBOMItem.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HideSelectionRow.ForeColor")));
            this.gvBOMItem.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HorzLine.BackColor")));
            this.gvBOMItem.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.HorzLine.ForeColor")));
            this.gvBOMItem.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.OddRow.BackColor")));
            this.gvBOMItem.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.OddRow.ForeColor")));
            this.gvBOMItem.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.OddRow.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Preview.BackColor")));
            this.gvBOMItem.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Preview.BackColor2")));
            this.gvBOMItem.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvBOMItem.Appearance.Preview.Font")));
            this.gvBOMItem.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Preview.ForeColor")));
            this.gvBOMItem.Appearance.Preview.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.Preview.Options.UseFont = true;
            this.gvBOMItem.Appearance.Preview.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Row.BackColor")));
            this.gvBOMItem.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.Row.ForeColor")));
            this.gvBOMItem.Appearance.Row.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.Row.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.RowSeparator.BackColor")));
            this.gvBOMItem.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.RowSeparator.ForeColor")));
            this.gvBOMItem.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.SelectedRow.BackColor")));
            this.gvBOMItem.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.SelectedRow.ForeColor")));
            this.gvBOMItem.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBOMItem.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.VertLine.BackColor")));
            this.gvBOMItem.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBOMItem.Appearance.VertLine.ForeColor")));
            this.gvBOMItem.Appearance.VertLine.Options.UseBackColor = true;
            this.gvBOMItem.Appearance.VertLine.Options.UseForeColor = true;
            this.gvBOMItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBOMItemCode,
            this.colBOMDesc,
            this.colBOMDesc2,
            this.ColBOMQty});
            this.gvBOMItem.GridControl = this.gridCtlItemBOM;
            this.gvBOMItem.Name = "gvBOMItem";
            this.gvBOMItem.OptionsSelection.InvertSelection = true;
            this.gvBOMItem.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBOMItem.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colBOMItemCode
            // 
            resources.ApplyResources(this.colBOMItemCode, "colBOMItemCode");
            this.colBOMItemCode.ColumnEdit = this.repBOMItemLookUpEdit;
            this.colBOMItemCode.FieldName = "BOMItemCode";
            this.colBOMItemCode.Name = "colBOMItemCode";
            // 
            // repBOMItemLookUpEdit
            // 
            resources.ApplyResources(this.repBOMItemLookUpEdit, "repBOMItemLookUpEdit");
            this.repBOMItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repBOMItemLookUpEdit.Buttons"))))});
            this.repBOMItemLookUpEdit.Name = "repBOMItemLookUpEdit";
            this.repBOMItemLookUpEdit.EditValueChanged += new System.EventHandler(this.repBOMItemLookUpEdit_EditValueChanged);
            // 
            // colBOMDesc
            // 
            resources.ApplyResources(this.colBOMDesc, "colBOMDesc");
            this.colBOMDesc.FieldName = "Description";
            this.colBOMDesc.Name = "colBOMDesc";
            this.colBOMDesc.OptionsColumn.AllowEdit = false;
            // 
            // colBOMDesc2
            // 
            resources.ApplyResources(this.colBOMDesc2, "colBOMDesc2");
            this.colBOMDesc2.FieldName = "Desc2";
            this.colBOMDesc2.Name = "colBOMDesc2";
            this.colBOMDesc2.OptionsColumn.AllowEdit = false;
            // 
            // ColBOMQty
            // 
            resources.ApplyResources(this.ColBOMQty, "ColBOMQty");
            this.ColBOMQty.FieldName = "Qty";
            this.ColBOMQty.Name = "ColBOMQty";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // repositoryItemComboBox4
            // 
            resources.ApplyResources(this.repositoryItemComboBox4, "repositoryItemComboBox4");
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox4.Buttons"))))});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox2.Items"),
            resources.GetString("repositoryItemComboBox2.Items1")});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemLookUpEdit2
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit2, "repositoryItemLookUpEdit2");
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit2.Buttons"))))});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnUndo1);
            this.panelControl1.Controls.Add(this.sbtnAddDTL1);
            this.panelControl1.Controls.Add(this.sbtnDeleteDTL1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnUndo1
            // 
            this.sbtnUndo1.ImageIndex = 3;
            this.sbtnUndo1.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnUndo1, "sbtnUndo1");
            this.sbtnUndo1.Name = "sbtnUndo1";
            this.sbtnUndo1.TabStop = false;
            this.sbtnUndo1.Click += new System.EventHandler(this.sbtnUndo1_Click);
            // 
            // sbtnAddDTL1
            // 
            this.sbtnAddDTL1.ImageIndex = 0;
            this.sbtnAddDTL1.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAddDTL1, "sbtnAddDTL1");
            this.sbtnAddDTL1.Name = "sbtnAddDTL1";
            this.sbtnAddDTL1.TabStop = false;
            this.sbtnAddDTL1.Click += new System.EventHandler(this.sbtnAddDTL1_Click);
            // 
            // sbtnDeleteDTL1
            // 
            this.sbtnDeleteDTL1.ImageIndex = 1;
            this.sbtnDeleteDTL1.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDeleteDTL1, "sbtnDeleteDTL1");
            this.sbtnDeleteDTL1.Name = "sbtnDeleteDTL1";
            this.sbtnDeleteDTL1.TabStop = false;
            this.sbtnDeleteDTL1.Click += new System.EventHandler(this.sbtnDeleteDTL1_Click);
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1")});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemLookUpEditUOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditUOM, "repositoryItemLookUpEditUOM");
            this.repositoryItemLookUpEditUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditUOM.Buttons"))))});
            this.repositoryItemLookUpEditUOM.Name = "repositoryItemLookUpEditUOM";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.chkedtProceedNew);
            this.panelBottom.Controls.Add(this.sBtnOK);
            this.panelBottom.Controls.Add(this.sBtnCancel);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // chkedtProceedNew
            // 
            resources.ApplyResources(this.chkedtProceedNew, "chkedtProceedNew");
            this.chkedtProceedNew.Name = "chkedtProceedNew";
            this.chkedtProceedNew.Properties.Caption = resources.GetString("chkedtProceedNew.Properties.Caption");
            this.chkedtProceedNew.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtProceedNew.Properties.ValueChecked = "T";
            this.chkedtProceedNew.Properties.ValueUnchecked = "F";
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // xtraTabCtlPriceSchemeII
            // 
            this.xtraTabCtlPriceSchemeII.Name = "xtraTabCtlPriceSchemeII";
            resources.ApplyResources(this.xtraTabCtlPriceSchemeII, "xtraTabCtlPriceSchemeII");
            // 
            // xtraTabPriceSchemeI
            // 
            this.xtraTabPriceSchemeI.Name = "xtraTabPriceSchemeI";
            resources.ApplyResources(this.xtraTabPriceSchemeI, "xtraTabPriceSchemeI");
            // 
            // tabCtlPriceI
            // 
            resources.ApplyResources(this.tabCtlPriceI, "tabCtlPriceI");
            this.tabCtlPriceI.Name = "tabCtlPriceI";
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCopyTo)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnCopyFrom
            // 
            resources.ApplyResources(this.barBtnCopyFrom, "barBtnCopyFrom");
            this.barBtnCopyFrom.Id = 1;
            this.barBtnCopyFrom.Name = "barBtnCopyFrom";
            // 
            // barBtnCopyTo
            // 
            resources.ApplyResources(this.barBtnCopyTo, "barBtnCopyTo");
            this.barBtnCopyTo.Id = 2;
            this.barBtnCopyTo.Name = "barBtnCopyTo";
            // 
            // barBtnCreateProposeCont
            // 
            resources.ApplyResources(this.barBtnCreateProposeCont, "barBtnCreateProposeCont");
            this.barBtnCreateProposeCont.Id = 3;
            this.barBtnCreateProposeCont.Name = "barBtnCreateProposeCont";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnCopyFrom,
            this.barBtnCopyTo,
            this.barBtnCreateProposeCont,
            this.barButtonItem1});
            this.barManager1.MaxItemId = 5;
            // 
            // FormBOMOptionalEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormBOMOptionalEntry";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBOMOptionalEntry_Closing);
            this.Load += new System.EventHandler(this.FormBOMOptionalEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBOMOptionalEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBOMOptionalCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlBOMOptional)).EndInit();
            this.xtraTabCtlBOMOptional.ResumeLayout(false);
            this.xtraTabDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLuedtItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGridEdit)).EndInit();
            this.panelGridEdit.ResumeLayout(false);
            this.xtraTabBOMItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtlItemBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBOMItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBOMItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtProceedNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlPriceI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabPage xtraTabDetails;
        private DevExpress.XtraTab.XtraTabPage xtraTabCtlPriceSchemeII;
        private DevExpress.XtraTab.XtraTabPage xtraTabPriceSchemeI;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private DevExpress.XtraGrid.Columns.GridColumn colSubItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colOverheadCost;
        private DevExpress.XtraEditors.TextEdit txtedtBOMOptionalCode;
        private DevExpress.XtraEditors.TextEdit txtedtDescription;
        private DevExpress.XtraEditors.TextEdit txtedtDescription2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraTab.XtraTabControl tabCtlPriceI;
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlBOMOptional;
        private DevExpress.XtraEditors.PanelControl panelGridEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItem;
        private DevExpress.XtraGrid.GridControl gridCtlItem;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraTab.XtraTabPage xtraTabBOMItem;
        private DevExpress.XtraGrid.GridControl gridCtlItemBOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBOMItem;
        private DevExpress.XtraGrid.Columns.GridColumn colBOMItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBOMDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colBOMDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn ColBOMQty;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo1;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL1;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repBOMItemLookUpEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.CheckEdit chkedtProceedNew;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barBtnCopyTo;
        private DevExpress.XtraBars.BarButtonItem barBtnCreateProposeCont;
        private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLuedtItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    }
}
