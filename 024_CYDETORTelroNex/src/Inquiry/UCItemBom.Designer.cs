namespace CYDETOR.TelroNex.Inquiry
{
    partial class UCItemBom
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCItemBom));
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnSubItemCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnItemCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnQty = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnOverheadCost = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnSubItemCode,
            this.treeListColumnDescription,
            this.treeListColumnItemCode,
            this.treeListColumnQty,
            this.treeListColumnOverheadCost});
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.KeyFieldName = "SubItemCode";
            this.treeList1.Name = "treeList1";
            this.treeList1.ParentFieldName = "ItemCode";
            // 
            // treeListColumnSubItemCode
            // 
            resources.ApplyResources(this.treeListColumnSubItemCode, "treeListColumnSubItemCode");
            this.treeListColumnSubItemCode.FieldName = "SubItemCode";
            this.treeListColumnSubItemCode.Name = "treeListColumnSubItemCode";
            this.treeListColumnSubItemCode.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnDescription
            // 
            resources.ApplyResources(this.treeListColumnDescription, "treeListColumnDescription");
            this.treeListColumnDescription.FieldName = "Description";
            this.treeListColumnDescription.Name = "treeListColumnDescription";
            this.treeListColumnDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnItemCode
            // 
            resources.ApplyResources(this.treeListColumnItemCode, "treeListColumnItemCode");
            this.treeListColumnItemCode.FieldName = "ItemCode";
            this.treeListColumnItemCode.Name = "treeListColumnItemCode";
            this.treeListColumnItemCode.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnQty
            // 
            resources.ApplyResources(this.treeListColumnQty, "treeListColumnQty");
            this.treeListColumnQty.FieldName = "Qty";
            this.treeListColumnQty.Name = "treeListColumnQty";
            this.treeListColumnQty.OptionsColumn.ReadOnly = true;
            // 
            // treeListColumnOverheadCost
            // 
            resources.ApplyResources(this.treeListColumnOverheadCost, "treeListColumnOverheadCost");
            this.treeListColumnOverheadCost.FieldName = "OverheadCost";
            this.treeListColumnOverheadCost.Name = "treeListColumnOverheadCost";
            this.treeListColumnOverheadCost.OptionsColumn.ReadOnly = true;
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeList1);
            this.Name = "UCItemBom";
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSubItemCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnItemCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnQty;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnOverheadCost;
    }
}
