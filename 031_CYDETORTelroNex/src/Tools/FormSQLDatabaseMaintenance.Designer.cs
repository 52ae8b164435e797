namespace CYDETOR.TelroNex.Tools
{
    partial class FormSQLDatabaseMaintenance
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit ckEdtRebuildIndex;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit ckEdtShrinkDatabase;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblUnallocatedSpace;
        private System.Windows.Forms.Label lblDBSize;
        private System.Windows.Forms.Label lblDBName;
        private DevExpress.XtraEditors.SimpleButton sbtnStart;
        private System.Windows.Forms.Label lblRebuildIndexInfo;
        private System.Windows.Forms.Label lblRebuildIndexProgress;
        private System.Windows.Forms.Label lblShrinkDatabaseProgress;
        private System.Windows.Forms.Label lblShrinkDatabaseInfo;
        private System.Windows.Forms.Label lblNewDatabaseInfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSQLDatabaseMaintenance));
            this.ckEdtRebuildIndex = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ckEdtShrinkDatabase = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblUnallocatedSpace = new System.Windows.Forms.Label();
            this.lblDBSize = new System.Windows.Forms.Label();
            this.lblDBName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.sbtnStart = new DevExpress.XtraEditors.SimpleButton();
            this.lblRebuildIndexInfo = new System.Windows.Forms.Label();
            this.lblRebuildIndexProgress = new System.Windows.Forms.Label();
            this.lblShrinkDatabaseProgress = new System.Windows.Forms.Label();
            this.lblShrinkDatabaseInfo = new System.Windows.Forms.Label();
            this.lblNewDatabaseInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRebuildIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShrinkDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckEdtRebuildIndex
            // 
            resources.ApplyResources(this.ckEdtRebuildIndex, "ckEdtRebuildIndex");
            this.ckEdtRebuildIndex.Name = "ckEdtRebuildIndex";
            this.ckEdtRebuildIndex.Properties.AccessibleDescription = ((string)(resources.GetObject("ckEdtRebuildIndex.Properties.AccessibleDescription")));
            this.ckEdtRebuildIndex.Properties.AccessibleName = ((string)(resources.GetObject("ckEdtRebuildIndex.Properties.AccessibleName")));
            this.ckEdtRebuildIndex.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtRebuildIndex.Properties.AutoHeight")));
            this.ckEdtRebuildIndex.Properties.Caption = resources.GetString("ckEdtRebuildIndex.Properties.Caption");
            this.ckEdtRebuildIndex.Properties.DisplayValueChecked = resources.GetString("ckEdtRebuildIndex.Properties.DisplayValueChecked");
            this.ckEdtRebuildIndex.Properties.DisplayValueGrayed = resources.GetString("ckEdtRebuildIndex.Properties.DisplayValueGrayed");
            this.ckEdtRebuildIndex.Properties.DisplayValueUnchecked = resources.GetString("ckEdtRebuildIndex.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label1.Name = "label1";
            // 
            // ckEdtShrinkDatabase
            // 
            resources.ApplyResources(this.ckEdtShrinkDatabase, "ckEdtShrinkDatabase");
            this.ckEdtShrinkDatabase.Name = "ckEdtShrinkDatabase";
            this.ckEdtShrinkDatabase.Properties.AccessibleDescription = ((string)(resources.GetObject("ckEdtShrinkDatabase.Properties.AccessibleDescription")));
            this.ckEdtShrinkDatabase.Properties.AccessibleName = ((string)(resources.GetObject("ckEdtShrinkDatabase.Properties.AccessibleName")));
            this.ckEdtShrinkDatabase.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShrinkDatabase.Properties.AutoHeight")));
            this.ckEdtShrinkDatabase.Properties.Caption = resources.GetString("ckEdtShrinkDatabase.Properties.Caption");
            this.ckEdtShrinkDatabase.Properties.DisplayValueChecked = resources.GetString("ckEdtShrinkDatabase.Properties.DisplayValueChecked");
            this.ckEdtShrinkDatabase.Properties.DisplayValueGrayed = resources.GetString("ckEdtShrinkDatabase.Properties.DisplayValueGrayed");
            this.ckEdtShrinkDatabase.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShrinkDatabase.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label2.Name = "label2";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.lblUnallocatedSpace);
            this.groupControl1.Controls.Add(this.lblDBSize);
            this.groupControl1.Controls.Add(this.lblDBName);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Name = "groupControl1";
            // 
            // lblUnallocatedSpace
            // 
            resources.ApplyResources(this.lblUnallocatedSpace, "lblUnallocatedSpace");
            this.lblUnallocatedSpace.ForeColor = System.Drawing.Color.Blue;
            this.lblUnallocatedSpace.Name = "lblUnallocatedSpace";
            // 
            // lblDBSize
            // 
            resources.ApplyResources(this.lblDBSize, "lblDBSize");
            this.lblDBSize.ForeColor = System.Drawing.Color.Blue;
            this.lblDBSize.Name = "lblDBSize";
            // 
            // lblDBName
            // 
            resources.ApplyResources(this.lblDBName, "lblDBName");
            this.lblDBName.ForeColor = System.Drawing.Color.Blue;
            this.lblDBName.Name = "lblDBName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // sbtnStart
            // 
            resources.ApplyResources(this.sbtnStart, "sbtnStart");
            this.sbtnStart.Name = "sbtnStart";
            this.sbtnStart.Click += new System.EventHandler(this.sbtnStart_Click);
            // 
            // lblRebuildIndexInfo
            // 
            resources.ApplyResources(this.lblRebuildIndexInfo, "lblRebuildIndexInfo");
            this.lblRebuildIndexInfo.ForeColor = System.Drawing.Color.Black;
            this.lblRebuildIndexInfo.Name = "lblRebuildIndexInfo";
            // 
            // lblRebuildIndexProgress
            // 
            resources.ApplyResources(this.lblRebuildIndexProgress, "lblRebuildIndexProgress");
            this.lblRebuildIndexProgress.ForeColor = System.Drawing.Color.Black;
            this.lblRebuildIndexProgress.Name = "lblRebuildIndexProgress";
            // 
            // lblShrinkDatabaseProgress
            // 
            resources.ApplyResources(this.lblShrinkDatabaseProgress, "lblShrinkDatabaseProgress");
            this.lblShrinkDatabaseProgress.ForeColor = System.Drawing.Color.Black;
            this.lblShrinkDatabaseProgress.Name = "lblShrinkDatabaseProgress";
            // 
            // lblShrinkDatabaseInfo
            // 
            resources.ApplyResources(this.lblShrinkDatabaseInfo, "lblShrinkDatabaseInfo");
            this.lblShrinkDatabaseInfo.ForeColor = System.Drawing.Color.Black;
            this.lblShrinkDatabaseInfo.Name = "lblShrinkDatabaseInfo";
            // 
            // lblNewDatabaseInfo
            // 
            resources.ApplyResources(this.lblNewDatabaseInfo, "lblNewDatabaseInfo");
            this.lblNewDatabaseInfo.ForeColor = System.Drawing.Color.Black;
            this.lblNewDatabaseInfo.Name = "lblNewDatabaseInfo";
            // 
            // FormSQLDatabaseMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblNewDatabaseInfo);
            this.Controls.Add(this.lblShrinkDatabaseInfo);
            this.Controls.Add(this.lblShrinkDatabaseProgress);
            this.Controls.Add(this.lblRebuildIndexProgress);
            this.Controls.Add(this.lblRebuildIndexInfo);
            this.Controls.Add(this.sbtnStart);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ckEdtShrinkDatabase);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckEdtRebuildIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSQLDatabaseMaintenance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSQLDatabaseMaintenance_FormClosing);
            this.Load += new System.EventHandler(this.FormSQLDatabaseMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRebuildIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShrinkDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
