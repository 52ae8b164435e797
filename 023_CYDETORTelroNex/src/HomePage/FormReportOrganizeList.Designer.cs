namespace CYDETOR.TelroNex.HomePage
{
    partial class FormReportOrganizeList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReportOrganizeList));
            this.sBtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl2 = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lsbDisplayReport = new DevExpress.XtraEditors.ListBoxControl();
            this.sBtnToLeft = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnToRight = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsbDisplayReport)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnDown
            // 
            this.sBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDown.Image")));
            this.sBtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sBtnDown, "sBtnDown");
            this.sBtnDown.Name = "sBtnDown";
            this.sBtnDown.TabStop = false;
            this.sBtnDown.Click += new System.EventHandler(this.sBtnDown_Click);
            // 
            // sBtnUp
            // 
            this.sBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sBtnUp.Image")));
            this.sBtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sBtnUp, "sBtnUp");
            this.sBtnUp.Name = "sBtnUp";
            this.sBtnUp.TabStop = false;
            this.sBtnUp.Click += new System.EventHandler(this.sBtnUp_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnCheckAll
            // 
            resources.ApplyResources(this.sBtnCheckAll, "sBtnCheckAll");
            this.sBtnCheckAll.Name = "sBtnCheckAll";
            this.sBtnCheckAll.Click += new System.EventHandler(this.sBtnCheckAll_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // sBtnUncheckAll
            // 
            resources.ApplyResources(this.sBtnUncheckAll, "sBtnUncheckAll");
            this.sBtnUncheckAll.Name = "sBtnUncheckAll";
            this.sBtnUncheckAll.Click += new System.EventHandler(this.sBtnUncheckAll_Click);
            // 
            // checkedListBoxControl2
            // 
            this.checkedListBoxControl2.CheckOnClick = true;
            this.checkedListBoxControl2.ItemHeight = 17;
            resources.ApplyResources(this.checkedListBoxControl2, "checkedListBoxControl2");
            this.checkedListBoxControl2.Name = "checkedListBoxControl2";
            this.checkedListBoxControl2.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // lsbDisplayReport
            // 
            resources.ApplyResources(this.lsbDisplayReport, "lsbDisplayReport");
            this.lsbDisplayReport.Name = "lsbDisplayReport";
            this.lsbDisplayReport.SelectedIndexChanged += new System.EventHandler(this.lsbDisplayReport_SelectedIndexChanged);
            // 
            // sBtnToLeft
            // 
            resources.ApplyResources(this.sBtnToLeft, "sBtnToLeft");
            this.sBtnToLeft.Name = "sBtnToLeft";
            this.sBtnToLeft.TabStop = false;
            this.sBtnToLeft.Click += new System.EventHandler(this.sBtnToLeft_Click);
            // 
            // sBtnToRight
            // 
            resources.ApplyResources(this.sBtnToRight, "sBtnToRight");
            this.sBtnToRight.Name = "sBtnToRight";
            this.sBtnToRight.TabStop = false;
            this.sBtnToRight.Click += new System.EventHandler(this.sBtnToRight_Click);
            // 
            // FormReportOrganizeList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.sBtnToLeft);
            this.Controls.Add(this.sBtnToRight);
            this.Controls.Add(this.lsbDisplayReport);
            this.Controls.Add(this.checkedListBoxControl2);
            this.Controls.Add(this.sBtnUncheckAll);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.sBtnCheckAll);
            this.Controls.Add(this.sBtnClose);
            this.Controls.Add(this.sBtnDown);
            this.Controls.Add(this.sBtnUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportOrganizeList";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lsbDisplayReport)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl2;
        private DevExpress.XtraEditors.ListBoxControl lsbDisplayReport;
        private DevExpress.XtraEditors.SimpleButton sBtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnDown;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.SimpleButton sBtnToLeft;
        private DevExpress.XtraEditors.SimpleButton sBtnToRight;
        private DevExpress.XtraEditors.SimpleButton sBtnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton sBtnUp;
    }
}
