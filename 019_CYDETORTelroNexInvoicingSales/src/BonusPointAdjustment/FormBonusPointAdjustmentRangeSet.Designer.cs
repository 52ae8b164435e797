namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    partial class FormBonusPointAdjustmentRangeSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBonusPointAdjustmentRangeSet));
            this.chkEdtPoint = new DevExpress.XtraEditors.CheckEdit();
            this.edtPoint = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtMemberNo = new DevExpress.XtraEditors.CheckEdit();
            this.luMemberNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtMemberNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luMemberNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtPoint
            // 
            resources.ApplyResources(this.chkEdtPoint, "chkEdtPoint");
            this.chkEdtPoint.Name = "chkEdtPoint";
            this.chkEdtPoint.Properties.Caption = resources.GetString("chkEdtPoint.Properties.Caption");
            // 
            // edtPoint
            // 
            resources.ApplyResources(this.edtPoint, "edtPoint");
            this.edtPoint.Name = "edtPoint";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtMemberNo
            // 
            resources.ApplyResources(this.chkEdtMemberNo, "chkEdtMemberNo");
            this.chkEdtMemberNo.Name = "chkEdtMemberNo";
            this.chkEdtMemberNo.Properties.Caption = resources.GetString("chkEdtMemberNo.Properties.Caption");
            // 
            // luMemberNo
            // 
            resources.ApplyResources(this.luMemberNo, "luMemberNo");
            this.luMemberNo.Name = "luMemberNo";
            this.luMemberNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luMemberNo.Properties.Buttons"))))});
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // FormBonusPointAdjustmentRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.lblAffectedRows);
            this.Controls.Add(this.luMemberNo);
            this.Controls.Add(this.chkEdtMemberNo);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.chkEdtPoint);
            this.Controls.Add(this.edtPoint);
            this.Name = "FormBonusPointAdjustmentRangeSet";
            this.Load += new System.EventHandler(this.FormBonusPointAdjustmentRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtMemberNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luMemberNo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkEdtPoint;
        private DevExpress.XtraEditors.TextEdit edtPoint;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.CheckEdit chkEdtMemberNo;
        private DevExpress.XtraEditors.LookUpEdit luMemberNo;
        private System.Windows.Forms.Label lblAffectedRows;
    }
}
