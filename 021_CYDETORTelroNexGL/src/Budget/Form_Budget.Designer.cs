namespace CYDETOR.TelroNex.GL.Budget {
    partial class Form_Budget {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Budget));
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBudget = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnChangeBudget = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.gctrReport);
            this.panTop.Controls.Add(this.panBottom);
            this.panTop.Name = "panTop";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gvAccount;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAccount});
            // 
            // gvAccount
            // 
            this.gvAccount.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.Image")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvAccount.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvAccount.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.DetailTip.BackColor")));
            this.gvAccount.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.DetailTip.ForeColor")));
            this.gvAccount.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.DetailTip.GradientMode")));
            this.gvAccount.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.DetailTip.Image")));
            this.gvAccount.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvAccount.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvAccount.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Empty.BackColor")));
            this.gvAccount.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Empty.ForeColor")));
            this.gvAccount.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.Empty.GradientMode")));
            this.gvAccount.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.Empty.Image")));
            this.gvAccount.Appearance.Empty.Options.UseBackColor = true;
            this.gvAccount.Appearance.Empty.Options.UseForeColor = true;
            this.gvAccount.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.EvenRow.BackColor")));
            this.gvAccount.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.EvenRow.GradientMode")));
            this.gvAccount.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.EvenRow.Image")));
            this.gvAccount.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BackColor")));
            this.gvAccount.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BackColor2")));
            this.gvAccount.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BorderColor")));
            this.gvAccount.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.ForeColor")));
            this.gvAccount.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.GradientMode")));
            this.gvAccount.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.Image")));
            this.gvAccount.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvAccount.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvAccount.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.BackColor")));
            this.gvAccount.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.BackColor2")));
            this.gvAccount.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.ForeColor")));
            this.gvAccount.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FilterPanel.GradientMode")));
            this.gvAccount.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FilterPanel.Image")));
            this.gvAccount.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FixedLine.BackColor")));
            this.gvAccount.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FixedLine.ForeColor")));
            this.gvAccount.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FixedLine.GradientMode")));
            this.gvAccount.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FixedLine.Image")));
            this.gvAccount.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvAccount.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedCell.BackColor")));
            this.gvAccount.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedCell.ForeColor")));
            this.gvAccount.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FocusedCell.GradientMode")));
            this.gvAccount.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FocusedCell.Image")));
            this.gvAccount.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvAccount.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvAccount.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.BackColor")));
            this.gvAccount.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.BackColor2")));
            this.gvAccount.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.ForeColor")));
            this.gvAccount.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FocusedRow.GradientMode")));
            this.gvAccount.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FocusedRow.Image")));
            this.gvAccount.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BackColor")));
            this.gvAccount.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BackColor2")));
            this.gvAccount.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BorderColor")));
            this.gvAccount.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.ForeColor")));
            this.gvAccount.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FooterPanel.GradientMode")));
            this.gvAccount.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.FooterPanel.Image")));
            this.gvAccount.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvAccount.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.BackColor")));
            this.gvAccount.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.BorderColor")));
            this.gvAccount.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.ForeColor")));
            this.gvAccount.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupButton.GradientMode")));
            this.gvAccount.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.GroupButton.Image")));
            this.gvAccount.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvAccount.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BackColor")));
            this.gvAccount.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BackColor2")));
            this.gvAccount.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BorderColor")));
            this.gvAccount.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.ForeColor")));
            this.gvAccount.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupFooter.GradientMode")));
            this.gvAccount.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.GroupFooter.Image")));
            this.gvAccount.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvAccount.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.BackColor")));
            this.gvAccount.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.BackColor2")));
            this.gvAccount.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.GroupPanel.Font")));
            this.gvAccount.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.ForeColor")));
            this.gvAccount.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupPanel.GradientMode")));
            this.gvAccount.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.GroupPanel.Image")));
            this.gvAccount.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupPanel.Options.UseFont = true;
            this.gvAccount.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.BackColor")));
            this.gvAccount.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.BackColor2")));
            this.gvAccount.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.ForeColor")));
            this.gvAccount.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupRow.GradientMode")));
            this.gvAccount.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.GroupRow.Image")));
            this.gvAccount.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BackColor")));
            this.gvAccount.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BackColor2")));
            this.gvAccount.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BorderColor")));
            this.gvAccount.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.HeaderPanel.Font")));
            this.gvAccount.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.ForeColor")));
            this.gvAccount.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.HeaderPanel.GradientMode")));
            this.gvAccount.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.HeaderPanel.Image")));
            this.gvAccount.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.BackColor")));
            this.gvAccount.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.ForeColor")));
            this.gvAccount.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.GradientMode")));
            this.gvAccount.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.Image")));
            this.gvAccount.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HorzLine.BackColor")));
            this.gvAccount.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HorzLine.ForeColor")));
            this.gvAccount.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.HorzLine.GradientMode")));
            this.gvAccount.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.HorzLine.Image")));
            this.gvAccount.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvAccount.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.OddRow.BackColor")));
            this.gvAccount.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.OddRow.ForeColor")));
            this.gvAccount.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.OddRow.GradientMode")));
            this.gvAccount.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.OddRow.Image")));
            this.gvAccount.Appearance.OddRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.OddRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.BackColor")));
            this.gvAccount.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.BackColor2")));
            this.gvAccount.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.Preview.Font")));
            this.gvAccount.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.ForeColor")));
            this.gvAccount.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.Preview.GradientMode")));
            this.gvAccount.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.Preview.Image")));
            this.gvAccount.Appearance.Preview.Options.UseBackColor = true;
            this.gvAccount.Appearance.Preview.Options.UseFont = true;
            this.gvAccount.Appearance.Preview.Options.UseForeColor = true;
            this.gvAccount.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Row.BackColor")));
            this.gvAccount.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Row.ForeColor")));
            this.gvAccount.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.Row.GradientMode")));
            this.gvAccount.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.Row.Image")));
            this.gvAccount.Appearance.Row.Options.UseBackColor = true;
            this.gvAccount.Appearance.Row.Options.UseForeColor = true;
            this.gvAccount.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.RowSeparator.BackColor")));
            this.gvAccount.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.RowSeparator.ForeColor")));
            this.gvAccount.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.RowSeparator.GradientMode")));
            this.gvAccount.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.RowSeparator.Image")));
            this.gvAccount.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvAccount.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvAccount.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.SelectedRow.BackColor")));
            this.gvAccount.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.SelectedRow.ForeColor")));
            this.gvAccount.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.SelectedRow.GradientMode")));
            this.gvAccount.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.SelectedRow.Image")));
            this.gvAccount.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.VertLine.BackColor")));
            this.gvAccount.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.VertLine.ForeColor")));
            this.gvAccount.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.VertLine.GradientMode")));
            this.gvAccount.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gvAccount.Appearance.VertLine.Image")));
            this.gvAccount.Appearance.VertLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvAccount, "gvAccount");
            this.gvAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colBudget});
            this.gvAccount.GridControl = this.gctrReport;
            this.gvAccount.Name = "gvAccount";
            this.gvAccount.OptionsBehavior.Editable = false;
            this.gvAccount.OptionsView.EnableAppearanceEvenRow = true;
            this.gvAccount.OptionsView.EnableAppearanceOddRow = true;
            this.gvAccount.OptionsView.ShowGroupPanel = false;
            this.gvAccount.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAccount_FocusedRowChanged);
            // 
            // colKey
            // 
            resources.ApplyResources(this.colKey, "colKey");
            this.colKey.FieldName = "BudgetKey";
            this.colKey.Name = "colKey";
            this.colKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colBudget
            // 
            resources.ApplyResources(this.colBudget, "colBudget");
            this.colBudget.FieldName = "BudgetName";
            this.colBudget.Name = "colBudget";
            // 
            // panBottom
            // 
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.sBtnChangeBudget);
            this.panBottom.Controls.Add(this.sBtnRefresh);
            this.panBottom.Controls.Add(this.btnNew);
            this.panBottom.Controls.Add(this.sbtnView);
            this.panBottom.Controls.Add(this.sbtnDel);
            this.panBottom.Controls.Add(this.sbtnEdit);
            this.panBottom.Name = "panBottom";
            // 
            // sBtnChangeBudget
            // 
            resources.ApplyResources(this.sBtnChangeBudget, "sBtnChangeBudget");
            this.sBtnChangeBudget.Name = "sBtnChangeBudget";
            this.sBtnChangeBudget.Click += new System.EventHandler(this.sBtnChangeBudget_Click);
            // 
            // sBtnRefresh
            // 
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDel.Appearance.GradientMode")));
            this.sbtnDel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDel.Appearance.Image")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            this.sbtnDel.Name = "sbtnDel";
            this.sbtnDel.Click += new System.EventHandler(this.sbtnDel_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Budget.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // Form_Budget
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panelHeader1);
            this.Name = "Form_Budget";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraGrid.Views.Grid.GridView gvAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colBudget;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sBtnChangeBudget;
    }
}
