namespace CYDETOR.TelroNex.FilterUI
{
  using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraTreeList;
  using DevExpress.XtraTreeList.Columns;

  partial class FormMultiSelectAllDepartments
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiSelectAllDepartments));
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblSelectedCount = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.cbEdtFilter = new DevExpress.XtraEditors.ComboBoxEdit();
      this.sbtnUnselectAll = new DevExpress.XtraEditors.SimpleButton();
      this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
      this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
      this.treeList1 = new DevExpress.XtraTreeList.TreeList();
      this.tlColDeptNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.tlColCheck = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbEdtFilter.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.lblSelectedCount);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.cbEdtFilter);
      this.panel1.Controls.Add(this.sbtnUnselectAll);
      this.panel1.Controls.Add(this.sbtnSelectAll);
      this.panel1.Controls.Add(this.sbtnCancel);
      this.panel1.Controls.Add(this.sbtnOK);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // lblSelectedCount
      // 
      resources.ApplyResources(this.lblSelectedCount, "lblSelectedCount");
      this.lblSelectedCount.ForeColor = System.Drawing.Color.Navy;
      this.lblSelectedCount.Name = "lblSelectedCount";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cbEdtFilter
      // 
      resources.ApplyResources(this.cbEdtFilter, "cbEdtFilter");
      this.cbEdtFilter.Name = "cbEdtFilter";
      this.cbEdtFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtFilter.Properties.Buttons"))))});
      this.cbEdtFilter.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtFilter.Properties.Items"),
            resources.GetString("cbEdtFilter.Properties.Items1"),
            resources.GetString("cbEdtFilter.Properties.Items2")});
      this.cbEdtFilter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.cbEdtFilter.SelectedIndexChanged += new System.EventHandler(this.cbEdtFilter_SelectedIndexChanged);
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
      // sbtnCancel
      // 
      this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
      this.sbtnCancel.Name = "sbtnCancel";
      // 
      // sbtnOK
      // 
      this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.sbtnOK, "sbtnOK");
      this.sbtnOK.Name = "sbtnOK";
      this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
      // 
      // treeList1
      // 
      this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColDeptNo,
            this.tlColDescription,
            this.tlColCheck});
      resources.ApplyResources(this.treeList1, "treeList1");
      this.treeList1.KeyFieldName = "DeptNo";
      this.treeList1.Name = "treeList1";
      this.treeList1.OptionsBehavior.AllowIncrementalSearch = true;
      this.treeList1.OptionsSelection.MultiSelect = true;
      this.treeList1.ParentFieldName = "ParentDeptNo";
      this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
      this.treeList1.SelectionChanged += new System.EventHandler(this.treeList1_SelectionChanged);
      this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
      // 
      // tlColDeptNo
      // 
      resources.ApplyResources(this.tlColDeptNo, "tlColDeptNo");
      this.tlColDeptNo.FieldName = "DeptNo";
      this.tlColDeptNo.Name = "tlColDeptNo";
      this.tlColDeptNo.OptionsColumn.AllowEdit = false;
      this.tlColDeptNo.OptionsColumn.ReadOnly = true;
      // 
      // tlColDescription
      // 
      resources.ApplyResources(this.tlColDescription, "tlColDescription");
      this.tlColDescription.FieldName = "Description";
      this.tlColDescription.Name = "tlColDescription";
      this.tlColDescription.OptionsColumn.AllowEdit = false;
      this.tlColDescription.OptionsColumn.ReadOnly = true;
      // 
      // tlColCheck
      // 
      resources.ApplyResources(this.tlColCheck, "tlColCheck");
      this.tlColCheck.ColumnEdit = this.repositoryItemCheckEdit1;
      this.tlColCheck.FieldName = "Check";
      this.tlColCheck.Name = "tlColCheck";
      // 
      // repositoryItemCheckEdit1
      // 
      resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
      // 
      // FormMultiSelectAllDepartments
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.sbtnCancel;
      this.Controls.Add(this.treeList1);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormMultiSelectAllDepartments";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FormParameterCustom_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbEdtFilter.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion
		private DevExpress.XtraEditors.ComboBoxEdit cbEdtFilter;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
    private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
    private DevExpress.XtraEditors.SimpleButton sbtnUnselectAll;
    private TreeListColumn tlColCheck;
    private TreeListColumn tlColDeptNo;
    private TreeListColumn tlColDescription;
    private TreeList treeList1;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private Label label1;
    private Label lblSelectedCount;
    private Panel panel1;
  }
}
