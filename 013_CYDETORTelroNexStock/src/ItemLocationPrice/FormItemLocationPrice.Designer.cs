namespace CYDETOR.TelroNex.Stock.ItemLocationPrice
{
    partial class FormItemLocationPrice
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
            if (myUpdateDataSetDelegate != null)
            {
                myCmdDataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
            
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemLocationPrice));
            this.gCtlEditFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.sBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.myGridCtl = new DevExpress.XtraGrid.GridControl();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.reChkedtActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.reChkedtRental = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.reChkedtMonthlyBilling = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repcboType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelButton = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlEditFilterOptions)).BeginInit();
            this.gCtlEditFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtRental)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtMonthlyBilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcboType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButton)).BeginInit();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // gCtlEditFilterOptions
            // 
            resources.ApplyResources(this.gCtlEditFilterOptions, "gCtlEditFilterOptions");
            this.gCtlEditFilterOptions.Controls.Add(this.sBtnEdit);
            this.gCtlEditFilterOptions.Controls.Add(this.ucLocationSelector1);
            this.gCtlEditFilterOptions.Controls.Add(this.ucItemSelector1);
            this.gCtlEditFilterOptions.Controls.Add(this.labelControl2);
            this.gCtlEditFilterOptions.Controls.Add(this.labelControl1);
            this.gCtlEditFilterOptions.Name = "gCtlEditFilterOptions";
            // 
            // sBtnEdit
            // 
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new System.EventHandler(this.sBtnEdit_Click);
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.SalesLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // sBtnDelete
            // 
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnDelete.Appearance.ForeColor")));
            this.sBtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sBtnDelete.Appearance.GradientMode")));
            this.sBtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDelete.Appearance.Image")));
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // myGridCtl
            // 
            resources.ApplyResources(this.myGridCtl, "myGridCtl");
            // 
            // 
            // 
            this.myGridCtl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridCtl.EmbeddedNavigator.AccessibleDescription");
            this.myGridCtl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridCtl.EmbeddedNavigator.AccessibleName");
            this.myGridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myGridCtl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridCtl.EmbeddedNavigator.Anchor")));
            this.myGridCtl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridCtl.EmbeddedNavigator.BackgroundImage")));
            this.myGridCtl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridCtl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myGridCtl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myGridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridCtl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myGridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridCtl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myGridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridCtl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridCtl.EmbeddedNavigator.ImeMode")));
            this.myGridCtl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridCtl.EmbeddedNavigator.MaximumSize")));
            this.myGridCtl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridCtl.EmbeddedNavigator.TextLocation")));
            this.myGridCtl.EmbeddedNavigator.ToolTip = resources.GetString("myGridCtl.EmbeddedNavigator.ToolTip");
            this.myGridCtl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridCtl.EmbeddedNavigator.ToolTipIconType")));
            this.myGridCtl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridCtl.EmbeddedNavigator.ToolTipTitle");
            this.myGridCtl.MainView = this.myGridView;
            this.myGridCtl.Name = "myGridCtl";
            this.myGridCtl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBox1,
            this.reChkedtActive,
            this.reChkedtRental,
            this.reChkedtMonthlyBilling,
            this.repcboType});
            this.myGridCtl.UseEmbeddedNavigator = true;
            this.myGridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
            // 
            // myGridView
            // 
            this.myGridView.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BackColor")));
            this.myGridView.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.myGridView.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.myGridView.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.myGridView.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.Image")));
            this.myGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.myGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.myGridView.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.DetailTip.BackColor")));
            this.myGridView.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.DetailTip.ForeColor")));
            this.myGridView.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.DetailTip.GradientMode")));
            this.myGridView.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.DetailTip.Image")));
            this.myGridView.Appearance.DetailTip.Options.UseBackColor = true;
            this.myGridView.Appearance.DetailTip.Options.UseForeColor = true;
            this.myGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Empty.BackColor")));
            this.myGridView.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Empty.ForeColor")));
            this.myGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Empty.GradientMode")));
            this.myGridView.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Empty.Image")));
            this.myGridView.Appearance.Empty.Options.UseBackColor = true;
            this.myGridView.Appearance.Empty.Options.UseForeColor = true;
            this.myGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.EvenRow.BackColor")));
            this.myGridView.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.EvenRow.GradientMode")));
            this.myGridView.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.EvenRow.Image")));
            this.myGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.myGridView.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BackColor")));
            this.myGridView.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BackColor2")));
            this.myGridView.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BorderColor")));
            this.myGridView.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.ForeColor")));
            this.myGridView.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FilterCloseButton.GradientMode")));
            this.myGridView.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FilterCloseButton.Image")));
            this.myGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.myGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.myGridView.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.myGridView.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.BackColor")));
            this.myGridView.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.BackColor2")));
            this.myGridView.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.ForeColor")));
            this.myGridView.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FilterPanel.GradientMode")));
            this.myGridView.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FilterPanel.Image")));
            this.myGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.myGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.myGridView.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FixedLine.BackColor")));
            this.myGridView.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FixedLine.ForeColor")));
            this.myGridView.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FixedLine.GradientMode")));
            this.myGridView.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FixedLine.Image")));
            this.myGridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.myGridView.Appearance.FixedLine.Options.UseForeColor = true;
            this.myGridView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedCell.BackColor")));
            this.myGridView.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedCell.ForeColor")));
            this.myGridView.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FocusedCell.GradientMode")));
            this.myGridView.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FocusedCell.Image")));
            this.myGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.myGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.myGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.BackColor")));
            this.myGridView.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.BackColor2")));
            this.myGridView.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.ForeColor")));
            this.myGridView.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FocusedRow.GradientMode")));
            this.myGridView.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FocusedRow.Image")));
            this.myGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.myGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.myGridView.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BackColor")));
            this.myGridView.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BackColor2")));
            this.myGridView.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BorderColor")));
            this.myGridView.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.ForeColor")));
            this.myGridView.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FooterPanel.GradientMode")));
            this.myGridView.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FooterPanel.Image")));
            this.myGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.myGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.myGridView.Appearance.FooterPanel.Options.UseForeColor = true;
            this.myGridView.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.BackColor")));
            this.myGridView.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.BorderColor")));
            this.myGridView.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.ForeColor")));
            this.myGridView.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupButton.GradientMode")));
            this.myGridView.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupButton.Image")));
            this.myGridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.myGridView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.myGridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.myGridView.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BackColor")));
            this.myGridView.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BackColor2")));
            this.myGridView.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BorderColor")));
            this.myGridView.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.ForeColor")));
            this.myGridView.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupFooter.GradientMode")));
            this.myGridView.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupFooter.Image")));
            this.myGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.myGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.myGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.myGridView.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.BackColor")));
            this.myGridView.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.BackColor2")));
            this.myGridView.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.GroupPanel.Font")));
            this.myGridView.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.ForeColor")));
            this.myGridView.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupPanel.GradientMode")));
            this.myGridView.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupPanel.Image")));
            this.myGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.myGridView.Appearance.GroupPanel.Options.UseFont = true;
            this.myGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.myGridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.BackColor")));
            this.myGridView.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.BackColor2")));
            this.myGridView.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.ForeColor")));
            this.myGridView.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupRow.GradientMode")));
            this.myGridView.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupRow.Image")));
            this.myGridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.myGridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.myGridView.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BackColor")));
            this.myGridView.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BackColor2")));
            this.myGridView.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BorderColor")));
            this.myGridView.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.HeaderPanel.Font")));
            this.myGridView.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.ForeColor")));
            this.myGridView.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HeaderPanel.GradientMode")));
            this.myGridView.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HeaderPanel.Image")));
            this.myGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.myGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.myGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.myGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.myGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HideSelectionRow.BackColor")));
            this.myGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HideSelectionRow.ForeColor")));
            this.myGridView.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HideSelectionRow.GradientMode")));
            this.myGridView.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HideSelectionRow.Image")));
            this.myGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.myGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.myGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HorzLine.BackColor")));
            this.myGridView.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HorzLine.ForeColor")));
            this.myGridView.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HorzLine.GradientMode")));
            this.myGridView.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HorzLine.Image")));
            this.myGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.myGridView.Appearance.HorzLine.Options.UseForeColor = true;
            this.myGridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.OddRow.BackColor")));
            this.myGridView.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.OddRow.ForeColor")));
            this.myGridView.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.OddRow.GradientMode")));
            this.myGridView.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.OddRow.Image")));
            this.myGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.myGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.myGridView.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.BackColor")));
            this.myGridView.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.BackColor2")));
            this.myGridView.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.Preview.Font")));
            this.myGridView.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.ForeColor")));
            this.myGridView.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Preview.GradientMode")));
            this.myGridView.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Preview.Image")));
            this.myGridView.Appearance.Preview.Options.UseBackColor = true;
            this.myGridView.Appearance.Preview.Options.UseFont = true;
            this.myGridView.Appearance.Preview.Options.UseForeColor = true;
            this.myGridView.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Row.BackColor")));
            this.myGridView.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Row.ForeColor")));
            this.myGridView.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Row.GradientMode")));
            this.myGridView.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Row.Image")));
            this.myGridView.Appearance.Row.Options.UseBackColor = true;
            this.myGridView.Appearance.Row.Options.UseForeColor = true;
            this.myGridView.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.RowSeparator.BackColor")));
            this.myGridView.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.RowSeparator.ForeColor")));
            this.myGridView.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.RowSeparator.GradientMode")));
            this.myGridView.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.RowSeparator.Image")));
            this.myGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.myGridView.Appearance.RowSeparator.Options.UseForeColor = true;
            this.myGridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.SelectedRow.BackColor")));
            this.myGridView.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.SelectedRow.ForeColor")));
            this.myGridView.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.SelectedRow.GradientMode")));
            this.myGridView.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.SelectedRow.Image")));
            this.myGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.myGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.myGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.VertLine.BackColor")));
            this.myGridView.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.VertLine.ForeColor")));
            this.myGridView.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.VertLine.GradientMode")));
            this.myGridView.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.VertLine.Image")));
            this.myGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.myGridView.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.GridControl = this.myGridCtl;
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsBehavior.Editable = false;
            this.myGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.myGridView.OptionsView.EnableAppearanceOddRow = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // reChkedtActive
            // 
            resources.ApplyResources(this.reChkedtActive, "reChkedtActive");
            this.reChkedtActive.Name = "reChkedtActive";
            this.reChkedtActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reChkedtActive.ValueChecked = "T";
            this.reChkedtActive.ValueUnchecked = "F";
            // 
            // reChkedtRental
            // 
            resources.ApplyResources(this.reChkedtRental, "reChkedtRental");
            this.reChkedtRental.Name = "reChkedtRental";
            this.reChkedtRental.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reChkedtRental.ReadOnly = true;
            this.reChkedtRental.ValueChecked = "T";
            this.reChkedtRental.ValueUnchecked = "F";
            // 
            // reChkedtMonthlyBilling
            // 
            resources.ApplyResources(this.reChkedtMonthlyBilling, "reChkedtMonthlyBilling");
            this.reChkedtMonthlyBilling.Name = "reChkedtMonthlyBilling";
            this.reChkedtMonthlyBilling.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.reChkedtMonthlyBilling.ReadOnly = true;
            this.reChkedtMonthlyBilling.ValueChecked = "T";
            this.reChkedtMonthlyBilling.ValueUnchecked = "F";
            // 
            // repcboType
            // 
            resources.ApplyResources(this.repcboType, "repcboType");
            this.repcboType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repcboType.Buttons"))))});
            this.repcboType.Items.AddRange(new object[] {
            resources.GetString("repcboType.Items"),
            resources.GetString("repcboType.Items1"),
            resources.GetString("repcboType.Items2")});
            this.repcboType.Name = "repcboType";
            // 
            // panelButton
            // 
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButton.Controls.Add(this.sbtnClose);
            this.panelButton.Controls.Add(this.gCtlEditFilterOptions);
            this.panelButton.Controls.Add(this.sBtnRefresh);
            this.panelButton.Controls.Add(this.sBtnDelete);
            this.panelButton.Name = "panelButton";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Item_Price_by_Location_Mainten.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.myGridCtl);
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormItemLocationPrice";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemLocationPrice_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlEditFilterOptions)).EndInit();
            this.gCtlEditFilterOptions.ResumeLayout(false);
            this.gCtlEditFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtRental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reChkedtMonthlyBilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repcboType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButton)).EndInit();
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl gCtlEditFilterOptions;
        private DevExpress.XtraEditors.SimpleButton sBtnEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private DevExpress.XtraEditors.SimpleButton sBtnDelete;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
        private DevExpress.XtraGrid.GridControl myGridCtl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtRental;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtMonthlyBilling;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repcboType;
        private DevExpress.XtraEditors.PanelControl panelButton;
        private CYDETOR.Data.DBSetting myDBSetting;
        private FilterCriteria myFilterCriteria;
        private ItemLocationPriceCommand myItemLocationPriceCmd;
        private System.Data.DataTable myBrowseTable;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private Controls.PanelHeader panelHeader1;
        /// <summary>
        /// This form uses async update dataset technique.
        /// </summary>
        public static CYDETOR.Application.AsyncDataSetUpdate CmdDataSetUpdate
        {
            get { return myCmdDataSetUpdate; }
            set { myCmdDataSetUpdate = value; }
        }
        private static CYDETOR.Application.AsyncDataSetUpdate myCmdDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
        private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
    }
}
