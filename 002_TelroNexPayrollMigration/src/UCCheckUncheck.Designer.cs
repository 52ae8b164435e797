namespace TelroNex.Payroll.Migration
{
    partial class UCCheckUncheck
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // sbtnCheckAll
            // 
            this.sbtnCheckAll.Location = new System.Drawing.Point(6, 5);
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Size = new System.Drawing.Size(75, 23);
            this.sbtnCheckAll.TabIndex = 33;
            this.sbtnCheckAll.Text = "Check All";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // sbtnUncheckAll
            // 
            this.sbtnUncheckAll.Location = new System.Drawing.Point(87, 5);
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Size = new System.Drawing.Size(75, 23);
            this.sbtnUncheckAll.TabIndex = 34;
            this.sbtnUncheckAll.Text = "Uncheck All";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // UCCheckUncheck
            // 
            this.Appearance.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnCheckAll);
            this.Controls.Add(this.sbtnUncheckAll);
            this.Name = "UCCheckUncheck";
            this.Size = new System.Drawing.Size(202, 33);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
    }
}
