namespace CYDETOR.TelroNex.HomePage
{
    partial class FormSearchResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearchResult));
            this.gridControlSearch = new DevExpress.XtraGrid.GridControl();
            this.gvResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlSearch
            // 
            resources.ApplyResources(this.gridControlSearch, "gridControlSearch");
            this.gridControlSearch.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlSearch.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlSearch.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlSearch.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlSearch.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlSearch.MainView = this.gvResult;
            this.gridControlSearch.Name = "gridControlSearch";
            this.gridControlSearch.UseEmbeddedNavigator = true;
            this.gridControlSearch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResult,
            this.gridView1});
            this.gridControlSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridControlSearch_KeyPress);
            // 
            // gvResult
            // 
            this.gvResult.GridControl = this.gridControlSearch;
            this.gvResult.Name = "gvResult";
            this.gvResult.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvResult.OptionsBehavior.Editable = false;
            this.gvResult.OptionsDetail.AllowZoomDetail = false;
            this.gvResult.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvResult.OptionsView.ShowGroupPanel = false;
            this.gvResult.DoubleClick += new System.EventHandler(this.gvResult_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControlSearch;
            this.gridView1.Name = "gridView1";
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // FormSearchResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.gridControlSearch);
            this.Controls.Add(this.sBtnClose);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSearchResult";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraGrid.GridControl gridControlSearch;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvResult;
    }
}
