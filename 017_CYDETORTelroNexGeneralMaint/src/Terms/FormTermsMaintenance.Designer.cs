namespace CYDETOR.TelroNex.GeneralMaint.Terms
{
	partial class FormTermsMaintenance
	{
		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
		private DevExpress.XtraGrid.Columns.GridColumn colTerms;
		private DevExpress.XtraGrid.GridControl myTermGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Panel panel1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTermsMaintenance));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.myTermGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myTermGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnEdit);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Name = "panel1";
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
			this.btnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnDelete.Appearance.GradientMode")));
			this.btnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Appearance.Image")));
			this.btnDelete.Appearance.Options.UseForeColor = true;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// myTermGridControl
			// 
			resources.ApplyResources(this.myTermGridControl, "myTermGridControl");
			this.myTermGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myTermGridControl.EmbeddedNavigator.AccessibleDescription");
			this.myTermGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myTermGridControl.EmbeddedNavigator.AccessibleName");
			this.myTermGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myTermGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.myTermGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myTermGridControl.EmbeddedNavigator.Anchor")));
			this.myTermGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myTermGridControl.EmbeddedNavigator.BackgroundImage")));
			this.myTermGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myTermGridControl.EmbeddedNavigator.BackgroundImageLayout")));
			this.myTermGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Append.Hint");
			this.myTermGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.myTermGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.myTermGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
			this.myTermGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.myTermGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.myTermGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myTermGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
			this.myTermGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.myTermGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myTermGridControl.EmbeddedNavigator.ImeMode")));
			this.myTermGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myTermGridControl.EmbeddedNavigator.MaximumSize")));
			this.myTermGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myTermGridControl.EmbeddedNavigator.TextLocation")));
			this.myTermGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myTermGridControl.EmbeddedNavigator.ToolTip");
			this.myTermGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myTermGridControl.EmbeddedNavigator.ToolTipIconType")));
			this.myTermGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myTermGridControl.EmbeddedNavigator.ToolTipTitle");
			this.myTermGridControl.MainView = this.gridView1;
			this.myTermGridControl.Name = "myTermGridControl";
			this.myTermGridControl.UseEmbeddedNavigator = true;
			this.myTermGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			this.myTermGridControl.DoubleClick += new System.EventHandler(this.myTermGridControl_DoubleClick);
			// 
			// gridView1
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDisplayTerm,
            this.colTerms});
			this.gridView1.GridControl = this.myTermGridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			// 
			// colDisplayTerm
			// 
			resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
			this.colDisplayTerm.FieldName = "DisplayTerm";
			this.colDisplayTerm.Name = "colDisplayTerm";
			this.colDisplayTerm.OptionsColumn.AllowEdit = false;
			this.colDisplayTerm.OptionsColumn.ReadOnly = true;
			this.colDisplayTerm.OptionsFilter.AllowFilter = false;
			// 
			// colTerms
			// 
			resources.ApplyResources(this.colTerms, "colTerms");
			this.colTerms.FieldName = "Terms";
			this.colTerms.Name = "colTerms";
			this.colTerms.OptionsColumn.AllowEdit = false;
			this.colTerms.OptionsColumn.ReadOnly = true;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormTermsMaintenance
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.myTermGridControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormTermsMaintenance";
			this.Load += new System.EventHandler(this.FormTermsMaintenance_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormTermsMaintenance_KeyDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myTermGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
