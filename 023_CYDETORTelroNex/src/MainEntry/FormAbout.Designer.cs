namespace CYDETOR.TelroNex.MainEntry
{
  partial class FormAbout
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblCopyright;
    private System.Windows.Forms.Label label3;
    private DevExpress.XtraEditors.SimpleButton sbtnClose;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblCountryOption;
    private System.Windows.Forms.Label lblSQLVersion;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label lblWarning;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblAppMode;
    private System.Windows.Forms.Label labelForAcademicUseOnly;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
      this.label1 = new System.Windows.Forms.Label();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblCountryOption = new System.Windows.Forms.Label();
      this.lblSQLVersion = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.lblWarning = new System.Windows.Forms.Label();
      this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
      this.label5 = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblAppMode = new System.Windows.Forms.Label();
      this.labelForAcademicUseOnly = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lblCopyright
      // 
      resources.ApplyResources(this.lblCopyright, "lblCopyright");
      this.lblCopyright.Name = "lblCopyright";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // sbtnClose
      // 
      this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.sbtnClose, "sbtnClose");
      this.sbtnClose.Name = "sbtnClose";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.sbtnClose);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.labelForAcademicUseOnly);
      this.panel1.Name = "panel1";
      // 
      // lblCountryOption
      // 
      resources.ApplyResources(this.lblCountryOption, "lblCountryOption");
      this.lblCountryOption.ForeColor = System.Drawing.Color.MediumBlue;
      this.lblCountryOption.Name = "lblCountryOption";
      // 
      // lblSQLVersion
      // 
      resources.ApplyResources(this.lblSQLVersion, "lblSQLVersion");
      this.lblSQLVersion.ForeColor = System.Drawing.Color.Blue;
      this.lblSQLVersion.Name = "lblSQLVersion";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.lblWarning);
      this.groupBox2.Controls.Add(this.simpleButton1);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // lblWarning
      // 
      resources.ApplyResources(this.lblWarning, "lblWarning");
      this.lblWarning.Name = "lblWarning";
      // 
      // simpleButton1
      // 
      this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.simpleButton1, "simpleButton1");
      this.simpleButton1.Name = "simpleButton1";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.ForeColor = System.Drawing.Color.Blue;
      this.label5.Name = "label5";
      // 
      // lblVersion
      // 
      resources.ApplyResources(this.lblVersion, "lblVersion");
      this.lblVersion.ForeColor = System.Drawing.Color.Black;
      this.lblVersion.Name = "lblVersion";
      // 
      // lblAppMode
      // 
      resources.ApplyResources(this.lblAppMode, "lblAppMode");
      this.lblAppMode.Name = "lblAppMode";
      // 
      // labelForAcademicUseOnly
      // 
      resources.ApplyResources(this.labelForAcademicUseOnly, "labelForAcademicUseOnly");
      this.labelForAcademicUseOnly.BackColor = System.Drawing.Color.Transparent;
      this.labelForAcademicUseOnly.ForeColor = System.Drawing.Color.Aqua;
      this.labelForAcademicUseOnly.Name = "labelForAcademicUseOnly";
      // 
      // FormAbout
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.lblAppMode);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.lblSQLVersion);
      this.Controls.Add(this.lblCountryOption);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.lblCopyright);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormAbout";
      this.groupBox1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
