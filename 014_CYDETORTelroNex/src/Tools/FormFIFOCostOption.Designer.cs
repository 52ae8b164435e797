#pragma warning disable 1591

namespace CYDETOR.TelroNex.Tools
{
	partial class FormFIFOCostOption
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFIFOCostOption));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new System.Windows.Forms.Label();
            this.ckEdtMultipleLevelFIFOCost = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ckEdtOneLevelFIFOCost = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnStartYearEndClosing = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMultipleLevelFIFOCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOneLevelFIFOCost.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.ckEdtMultipleLevelFIFOCost);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.ckEdtOneLevelFIFOCost);
            this.groupControl1.Name = "groupControl1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.MediumBlue;
            this.label3.Name = "label3";
            // 
            // ckEdtMultipleLevelFIFOCost
            // 
            resources.ApplyResources(this.ckEdtMultipleLevelFIFOCost, "ckEdtMultipleLevelFIFOCost");
            this.ckEdtMultipleLevelFIFOCost.Name = "ckEdtMultipleLevelFIFOCost";
            this.ckEdtMultipleLevelFIFOCost.Properties.AccessibleDescription = resources.GetString("ckEdtMultipleLevelFIFOCost.Properties.AccessibleDescription");
            this.ckEdtMultipleLevelFIFOCost.Properties.AccessibleName = resources.GetString("ckEdtMultipleLevelFIFOCost.Properties.AccessibleName");
            this.ckEdtMultipleLevelFIFOCost.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtMultipleLevelFIFOCost.Properties.AutoHeight")));
            this.ckEdtMultipleLevelFIFOCost.Properties.Caption = resources.GetString("ckEdtMultipleLevelFIFOCost.Properties.Caption");
            this.ckEdtMultipleLevelFIFOCost.Properties.RadioGroupIndex = 0;
            this.ckEdtMultipleLevelFIFOCost.TabStop = false;
            this.ckEdtMultipleLevelFIFOCost.CheckedChanged += new System.EventHandler(this.ckEdtOneLevelFIFOCost_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label2.Name = "label2";
            // 
            // ckEdtOneLevelFIFOCost
            // 
            resources.ApplyResources(this.ckEdtOneLevelFIFOCost, "ckEdtOneLevelFIFOCost");
            this.ckEdtOneLevelFIFOCost.Name = "ckEdtOneLevelFIFOCost";
            this.ckEdtOneLevelFIFOCost.Properties.AccessibleDescription = resources.GetString("ckEdtOneLevelFIFOCost.Properties.AccessibleDescription");
            this.ckEdtOneLevelFIFOCost.Properties.AccessibleName = resources.GetString("ckEdtOneLevelFIFOCost.Properties.AccessibleName");
            this.ckEdtOneLevelFIFOCost.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtOneLevelFIFOCost.Properties.AutoHeight")));
            this.ckEdtOneLevelFIFOCost.Properties.Caption = resources.GetString("ckEdtOneLevelFIFOCost.Properties.Caption");
            this.ckEdtOneLevelFIFOCost.Properties.RadioGroupIndex = 0;
            this.ckEdtOneLevelFIFOCost.TabStop = false;
            this.ckEdtOneLevelFIFOCost.CheckedChanged += new System.EventHandler(this.ckEdtOneLevelFIFOCost_CheckedChanged);
            // 
            // sbtnStartYearEndClosing
            // 
            resources.ApplyResources(this.sbtnStartYearEndClosing, "sbtnStartYearEndClosing");
            this.sbtnStartYearEndClosing.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnStartYearEndClosing.Name = "sbtnStartYearEndClosing";
            // 
            // FormFIFOCostOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sbtnStartYearEndClosing);
            this.Controls.Add(this.groupControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFIFOCostOption";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMultipleLevelFIFOCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOneLevelFIFOCost.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.CheckEdit ckEdtMultipleLevelFIFOCost;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.CheckEdit ckEdtOneLevelFIFOCost;
		private DevExpress.XtraEditors.SimpleButton sbtnStartYearEndClosing;

	}
}
#pragma warning restore 1591
