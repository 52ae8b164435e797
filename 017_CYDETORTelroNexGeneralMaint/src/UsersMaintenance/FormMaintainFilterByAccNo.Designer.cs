namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    partial class FormMaintainFilterByAccNo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaintainFilterByAccNo));
            this.dsUsersAccNo = new System.Data.DataSet();
            this.dtUsersAccNo = new System.Data.DataTable();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.tlGLMast = new DevExpress.XtraTreeList.TreeList();
            this.tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColChecked = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.dtGLMast = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.dsGLMast = new System.Data.DataSet();
            this.sbtnUnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dsUsersAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMast)).BeginInit();
            this.SuspendLayout();
            // 
            // dsUsersAccNo
            // 
            this.dsUsersAccNo.DataSetName = "NewDataSet";
            this.dsUsersAccNo.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsUsersAccNo.Tables.AddRange(new System.Data.DataTable[] {
            this.dtUsersAccNo});
            // 
            // dtUsersAccNo
            // 
            this.dtUsersAccNo.TableName = "UsersAccNo";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlGLMast);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // tlGLMast
            // 
            this.tlGLMast.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColDescription,
            this.tlColAccNo,
            this.tlColChecked});
            resources.ApplyResources(this.tlGLMast, "tlGLMast");
            this.tlGLMast.Name = "tlGLMast";
            this.tlGLMast.OptionsBehavior.AllowIncrementalSearch = true;
            this.tlGLMast.OptionsView.ShowIndentAsRowStyle = true;
            this.tlGLMast.OptionsView.ShowIndicator = false;
            this.tlGLMast.OptionsView.ShowVertLines = false;
            this.tlGLMast.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // tlColDescription
            // 
            resources.ApplyResources(this.tlColDescription, "tlColDescription");
            this.tlColDescription.FieldName = "Description";
            this.tlColDescription.Name = "tlColDescription";
            this.tlColDescription.OptionsColumn.AllowEdit = false;
            this.tlColDescription.OptionsColumn.AllowMove = false;
            this.tlColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColDescription.OptionsColumn.ReadOnly = true;
            this.tlColDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColAccNo
            // 
            resources.ApplyResources(this.tlColAccNo, "tlColAccNo");
            this.tlColAccNo.FieldName = "AccNo";
            this.tlColAccNo.Name = "tlColAccNo";
            this.tlColAccNo.OptionsColumn.AllowEdit = false;
            this.tlColAccNo.OptionsColumn.AllowMove = false;
            this.tlColAccNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColAccNo.OptionsColumn.ReadOnly = true;
            this.tlColAccNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlColChecked
            // 
            this.tlColChecked.ColumnEdit = this.repositoryItemCheckEdit1;
            this.tlColChecked.FieldName = "Checked";
            this.tlColChecked.Name = "tlColChecked";
            this.tlColChecked.OptionsColumn.AllowMove = false;
            this.tlColChecked.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlColChecked.OptionsColumn.FixedWidth = true;
            this.tlColChecked.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.tlColChecked, "tlColChecked");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueGrayed = "False";
            // 
            // dtGLMast
            // 
            this.dtGLMast.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn3,
            this.dataColumn4});
            this.dtGLMast.TableName = "GLMast";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Checked";
            this.dataColumn1.DataType = typeof(bool);
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "AccNo";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "Description";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dsGLMast
            // 
            this.dsGLMast.DataSetName = "NewDataSet";
            this.dsGLMast.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsGLMast.Tables.AddRange(new System.Data.DataTable[] {
            this.dtGLMast});
            // 
            // sbtnUnselectAll
            // 
            resources.ApplyResources(this.sbtnUnselectAll, "sbtnUnselectAll");
            this.sbtnUnselectAll.Name = "sbtnUnselectAll";
            this.sbtnUnselectAll.Click += new System.EventHandler(this.sbtnUnselectAll_Click);
            // 
            // sbtnSelectAll
            // 
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // FormMaintainFilterByAccNo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnUnselectAll);
            this.Controls.Add(this.sbtnSelectAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaintainFilterByAccNo";
            this.Load += new System.EventHandler(this.FormMaintainFilterByAccNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dsUsersAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUsersAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMast)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Data.DataSet dsUsersAccNo;
        private System.Data.DataTable dtUsersAccNo;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Data.DataTable dtGLMast;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Data.DataSet dsGLMast;
        private DevExpress.XtraTreeList.TreeList tlGLMast;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColChecked;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnUnselectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
    }
}
