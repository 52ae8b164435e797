namespace CYDETOR.TelroNex.GL.GSTSetting
{
    partial class FormGSTControlAccNoSetting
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTControlAccNoSetting));
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.luEdtGSTControlAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.hylinkEditOpenAccountMaint = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtGSTControlAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // luEdtGSTControlAccNo
            // 
            resources.ApplyResources(this.luEdtGSTControlAccNo, "luEdtGSTControlAccNo");
            this.luEdtGSTControlAccNo.Name = "luEdtGSTControlAccNo";
            this.luEdtGSTControlAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luEdtGSTControlAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtGSTControlAccNo.Properties.Buttons"))))});
            this.luEdtGSTControlAccNo.Properties.NullText = resources.GetString("luEdtGSTControlAccNo.Properties.NullText");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // hylinkEditOpenAccountMaint
            // 
            resources.ApplyResources(this.hylinkEditOpenAccountMaint, "hylinkEditOpenAccountMaint");
            this.hylinkEditOpenAccountMaint.Name = "hylinkEditOpenAccountMaint";
            this.hylinkEditOpenAccountMaint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hylinkEditOpenAccountMaint.Properties.Appearance.BackColor")));
            this.hylinkEditOpenAccountMaint.Properties.Appearance.Options.UseBackColor = true;
            this.hylinkEditOpenAccountMaint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hylinkEditOpenAccountMaint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hylinkEditOpenAccountMaint_OpenLink);
            // 
            // FormGSTControlAccNoSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.hylinkEditOpenAccountMaint);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.luEdtGSTControlAccNo);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGSTControlAccNoSetting";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormGSTControlAccNoSetting_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.luEdtGSTControlAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.LookUpEdit luEdtGSTControlAccNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditOpenAccountMaint;
    }
}
