namespace CYDETOR.TelroNex.GSTProcessor {
    partial class GSTCapitalGoodsGrid {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTCapitalGoodsGrid));
            this.colNumOfInterval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisposalDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCommenceDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCapitalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIsLost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // colNumOfInterval
            // 
            resources.ApplyResources(this.colNumOfInterval, "colNumOfInterval");
            this.colNumOfInterval.FieldName = "NumOfInterval";
            this.colNumOfInterval.Name = "colNumOfInterval";
            this.colNumOfInterval.OptionsColumn.AllowEdit = false;
            // 
            // colDisposalDate
            // 
            resources.ApplyResources(this.colDisposalDate, "colDisposalDate");
            this.colDisposalDate.FieldName = "DisposalDate";
            this.colDisposalDate.Name = "colDisposalDate";
            this.colDisposalDate.OptionsColumn.AllowEdit = false;
            // 
            // colCommenceDate
            // 
            resources.ApplyResources(this.colCommenceDate, "colCommenceDate");
            this.colCommenceDate.FieldName = "CommenceDate";
            this.colCommenceDate.Name = "colCommenceDate";
            this.colCommenceDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colCapitalCode
            // 
            resources.ApplyResources(this.colCapitalCode, "colCapitalCode");
            this.colCapitalCode.FieldName = "CapitalCode";
            this.colCapitalCode.Name = "colCapitalCode";
            this.colCapitalCode.OptionsColumn.AllowEdit = false;
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            this.colDocKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // myGridView
            // 
            this.myGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocKey,
            this.colCapitalCode,
            this.colDescription,
            this.colCommenceDate,
            this.colDisposalDate,
            this.colIsLost,
            this.colNumOfInterval});
            this.myGridView.GridControl = this.myGridControl;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsSelection.MultiSelect = true;
            this.myGridView.OptionsView.ShowFooter = true;
            this.myGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.myGridView_SelectionChanged);
            // 
            // colIsLost
            // 
            resources.ApplyResources(this.colIsLost, "colIsLost");
            this.colIsLost.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colIsLost.FieldName = "IsLost";
            this.colIsLost.Name = "colIsLost";
            this.colIsLost.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.myGridView;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGridView});
            this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
            this.myGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myGridControl_KeyDown);
            // 
            // GSTCapitalGoodsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myGridControl);
            this.Name = "GSTCapitalGoodsGrid";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Columns.GridColumn colNumOfInterval;
        private DevExpress.XtraGrid.Columns.GridColumn colDisposalDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCommenceDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCapitalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn colIsLost;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
    }
}
