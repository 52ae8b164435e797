using System;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.GL.FADisposal
{
    partial class FormFADisposal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFADisposal));
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnNew = new DevExpress.XtraEditors.SimpleButton();
            this.panGrid = new DevExpress.XtraEditors.PanelControl();
            this.gridCtl = new DevExpress.XtraGrid.GridControl();
            this.gvFixedAsset = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDisposalKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFixedAssetAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisposalValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalDisposalValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).BeginInit();
            this.panGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFixedAsset)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sBtnRefresh);
            this.panButton.Controls.Add(this.sBtnDelete);
            this.panButton.Controls.Add(this.sBtnEdit);
            this.panButton.Controls.Add(this.sBtnNew);
            this.panButton.Name = "panButton";
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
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
            // sBtnEdit
            // 
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new System.EventHandler(this.sBtnEdit_Click);
            // 
            // sBtnNew
            // 
            resources.ApplyResources(this.sBtnNew, "sBtnNew");
            this.sBtnNew.Name = "sBtnNew";
            this.sBtnNew.Click += new System.EventHandler(this.sBtnNew_Click);
            // 
            // panGrid
            // 
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panGrid.Appearance.BackColor")));
            this.panGrid.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panGrid.Appearance.GradientMode")));
            this.panGrid.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panGrid.Appearance.Image")));
            this.panGrid.Appearance.Options.UseBackColor = true;
            this.panGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panGrid.Controls.Add(this.gridCtl);
            this.panGrid.Name = "panGrid";
            // 
            // gridCtl
            // 
            resources.ApplyResources(this.gridCtl, "gridCtl");
            this.gridCtl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridCtl.EmbeddedNavigator.AccessibleDescription");
            this.gridCtl.EmbeddedNavigator.AccessibleName = resources.GetString("gridCtl.EmbeddedNavigator.AccessibleName");
            this.gridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridCtl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridCtl.EmbeddedNavigator.Anchor")));
            this.gridCtl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridCtl.EmbeddedNavigator.BackgroundImage")));
            this.gridCtl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridCtl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridCtl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridCtl.EmbeddedNavigator.ImeMode")));
            this.gridCtl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridCtl.EmbeddedNavigator.MaximumSize")));
            this.gridCtl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridCtl.EmbeddedNavigator.TextLocation")));
            this.gridCtl.EmbeddedNavigator.ToolTip = resources.GetString("gridCtl.EmbeddedNavigator.ToolTip");
            this.gridCtl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridCtl.EmbeddedNavigator.ToolTipIconType")));
            this.gridCtl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridCtl.EmbeddedNavigator.ToolTipTitle");
            this.gridCtl.MainView = this.gvFixedAsset;
            this.gridCtl.Name = "gridCtl";
            this.gridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFixedAsset});
            // 
            // gvFixedAsset
            // 
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.ColumnFilterButtonActive.Image")));
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.DetailTip.BackColor")));
            this.gvFixedAsset.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.DetailTip.ForeColor")));
            this.gvFixedAsset.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.DetailTip.GradientMode")));
            this.gvFixedAsset.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.DetailTip.Image")));
            this.gvFixedAsset.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Empty.BackColor")));
            this.gvFixedAsset.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Empty.ForeColor")));
            this.gvFixedAsset.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.Empty.GradientMode")));
            this.gvFixedAsset.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.Empty.Image")));
            this.gvFixedAsset.Appearance.Empty.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.Empty.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.EvenRow.BackColor")));
            this.gvFixedAsset.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.EvenRow.GradientMode")));
            this.gvFixedAsset.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.EvenRow.Image")));
            this.gvFixedAsset.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.BackColor")));
            this.gvFixedAsset.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.BackColor2")));
            this.gvFixedAsset.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.BorderColor")));
            this.gvFixedAsset.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.ForeColor")));
            this.gvFixedAsset.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.GradientMode")));
            this.gvFixedAsset.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FilterCloseButton.Image")));
            this.gvFixedAsset.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterPanel.BackColor")));
            this.gvFixedAsset.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterPanel.BackColor2")));
            this.gvFixedAsset.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FilterPanel.ForeColor")));
            this.gvFixedAsset.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FilterPanel.GradientMode")));
            this.gvFixedAsset.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FilterPanel.Image")));
            this.gvFixedAsset.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FixedLine.BackColor")));
            this.gvFixedAsset.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FixedLine.ForeColor")));
            this.gvFixedAsset.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FixedLine.GradientMode")));
            this.gvFixedAsset.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FixedLine.Image")));
            this.gvFixedAsset.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FocusedCell.BackColor")));
            this.gvFixedAsset.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FocusedCell.ForeColor")));
            this.gvFixedAsset.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FocusedCell.GradientMode")));
            this.gvFixedAsset.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FocusedCell.Image")));
            this.gvFixedAsset.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FocusedRow.BackColor")));
            this.gvFixedAsset.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FocusedRow.BackColor2")));
            this.gvFixedAsset.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FocusedRow.ForeColor")));
            this.gvFixedAsset.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FocusedRow.GradientMode")));
            this.gvFixedAsset.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FocusedRow.Image")));
            this.gvFixedAsset.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.BackColor")));
            this.gvFixedAsset.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.BackColor2")));
            this.gvFixedAsset.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.BorderColor")));
            this.gvFixedAsset.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.ForeColor")));
            this.gvFixedAsset.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.GradientMode")));
            this.gvFixedAsset.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.FooterPanel.Image")));
            this.gvFixedAsset.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupButton.BackColor")));
            this.gvFixedAsset.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupButton.BorderColor")));
            this.gvFixedAsset.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupButton.ForeColor")));
            this.gvFixedAsset.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.GroupButton.GradientMode")));
            this.gvFixedAsset.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.GroupButton.Image")));
            this.gvFixedAsset.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.BackColor")));
            this.gvFixedAsset.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.BackColor2")));
            this.gvFixedAsset.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.BorderColor")));
            this.gvFixedAsset.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.ForeColor")));
            this.gvFixedAsset.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.GradientMode")));
            this.gvFixedAsset.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.GroupFooter.Image")));
            this.gvFixedAsset.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.BackColor")));
            this.gvFixedAsset.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.BackColor2")));
            this.gvFixedAsset.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.Font")));
            this.gvFixedAsset.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.ForeColor")));
            this.gvFixedAsset.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.GradientMode")));
            this.gvFixedAsset.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.GroupPanel.Image")));
            this.gvFixedAsset.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.GroupPanel.Options.UseFont = true;
            this.gvFixedAsset.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupRow.BackColor")));
            this.gvFixedAsset.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupRow.BackColor2")));
            this.gvFixedAsset.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.GroupRow.ForeColor")));
            this.gvFixedAsset.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.GroupRow.GradientMode")));
            this.gvFixedAsset.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.GroupRow.Image")));
            this.gvFixedAsset.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.BackColor")));
            this.gvFixedAsset.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.BackColor2")));
            this.gvFixedAsset.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.BorderColor")));
            this.gvFixedAsset.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.Font")));
            this.gvFixedAsset.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.ForeColor")));
            this.gvFixedAsset.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.GradientMode")));
            this.gvFixedAsset.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.HeaderPanel.Image")));
            this.gvFixedAsset.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvFixedAsset.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvFixedAsset.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HideSelectionRow.BackColor")));
            this.gvFixedAsset.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HideSelectionRow.ForeColor")));
            this.gvFixedAsset.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.HideSelectionRow.GradientMode")));
            this.gvFixedAsset.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.HideSelectionRow.Image")));
            this.gvFixedAsset.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HorzLine.BackColor")));
            this.gvFixedAsset.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.HorzLine.ForeColor")));
            this.gvFixedAsset.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.HorzLine.GradientMode")));
            this.gvFixedAsset.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.HorzLine.Image")));
            this.gvFixedAsset.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.OddRow.BackColor")));
            this.gvFixedAsset.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.OddRow.ForeColor")));
            this.gvFixedAsset.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.OddRow.GradientMode")));
            this.gvFixedAsset.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.OddRow.Image")));
            this.gvFixedAsset.Appearance.OddRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.OddRow.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Preview.BackColor")));
            this.gvFixedAsset.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Preview.BackColor2")));
            this.gvFixedAsset.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvFixedAsset.Appearance.Preview.Font")));
            this.gvFixedAsset.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Preview.ForeColor")));
            this.gvFixedAsset.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.Preview.GradientMode")));
            this.gvFixedAsset.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.Preview.Image")));
            this.gvFixedAsset.Appearance.Preview.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.Preview.Options.UseFont = true;
            this.gvFixedAsset.Appearance.Preview.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Row.BackColor")));
            this.gvFixedAsset.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.Row.ForeColor")));
            this.gvFixedAsset.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.Row.GradientMode")));
            this.gvFixedAsset.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.Row.Image")));
            this.gvFixedAsset.Appearance.Row.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.Row.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.RowSeparator.BackColor")));
            this.gvFixedAsset.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.RowSeparator.ForeColor")));
            this.gvFixedAsset.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.RowSeparator.GradientMode")));
            this.gvFixedAsset.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.RowSeparator.Image")));
            this.gvFixedAsset.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.SelectedRow.BackColor")));
            this.gvFixedAsset.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.SelectedRow.ForeColor")));
            this.gvFixedAsset.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.SelectedRow.GradientMode")));
            this.gvFixedAsset.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.SelectedRow.Image")));
            this.gvFixedAsset.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvFixedAsset.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.VertLine.BackColor")));
            this.gvFixedAsset.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFixedAsset.Appearance.VertLine.ForeColor")));
            this.gvFixedAsset.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvFixedAsset.Appearance.VertLine.GradientMode")));
            this.gvFixedAsset.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gvFixedAsset.Appearance.VertLine.Image")));
            this.gvFixedAsset.Appearance.VertLine.Options.UseBackColor = true;
            this.gvFixedAsset.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvFixedAsset, "gvFixedAsset");
            this.gvFixedAsset.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisposalKey,
            this.colFixedAssetAccNo,
            this.colTransDate,
            this.colDescription,
            this.colCurrencyCode,
            this.colDisposalValue,
            this.colLocalDisposalValue});
            this.gvFixedAsset.GridControl = this.gridCtl;
            this.gvFixedAsset.Name = "gvFixedAsset";
            this.gvFixedAsset.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvFixedAsset.OptionsBehavior.Editable = false;
            this.gvFixedAsset.OptionsView.EnableAppearanceEvenRow = true;
            this.gvFixedAsset.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colDisposalKey
            // 
            resources.ApplyResources(this.colDisposalKey, "colDisposalKey");
            this.colDisposalKey.FieldName = "disposalKey";
            this.colDisposalKey.Name = "colDisposalKey";
            this.colDisposalKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFixedAssetAccNo
            // 
            resources.ApplyResources(this.colFixedAssetAccNo, "colFixedAssetAccNo");
            this.colFixedAssetAccNo.FieldName = "FixedAssetAccNo";
            this.colFixedAssetAccNo.Name = "colFixedAssetAccNo";
            // 
            // colTransDate
            // 
            resources.ApplyResources(this.colTransDate, "colTransDate");
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colDisposalValue
            // 
            resources.ApplyResources(this.colDisposalValue, "colDisposalValue");
            this.colDisposalValue.FieldName = "DisposalValue";
            this.colDisposalValue.Name = "colDisposalValue";
            // 
            // colLocalDisposalValue
            // 
            resources.ApplyResources(this.colLocalDisposalValue, "colLocalDisposalValue");
            this.colLocalDisposalValue.FieldName = "LocalDisposalValue";
            this.colLocalDisposalValue.Name = "colLocalDisposalValue";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Fixed_Asset_Disposal_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFADisposal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panGrid);
            this.Controls.Add(this.panButton);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormFADisposal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormFADisposal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).EndInit();
            this.panGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFixedAsset)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gvFixedAsset;
        private DevExpress.XtraGrid.Columns.GridColumn colDisposalKey;
        private DevExpress.XtraGrid.Columns.GridColumn colFixedAssetAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisposalValue;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDisposalValue;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panButton;
        private DevExpress.XtraEditors.PanelControl panGrid;
        private DevExpress.XtraEditors.SimpleButton sBtnNew;
        private DevExpress.XtraEditors.SimpleButton sBtnEdit;
        private DevExpress.XtraEditors.SimpleButton sBtnDelete;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
        private DevExpress.XtraGrid.GridControl gridCtl;
        private Controls.PanelHeader panelHeader1;
    }
}
