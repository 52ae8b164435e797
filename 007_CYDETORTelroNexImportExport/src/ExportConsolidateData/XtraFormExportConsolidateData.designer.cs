namespace CYDETOR.TelroNex.ImportExport.ExportConsolidateData
{
    partial class XtraFormExportConsolidateData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTablePercentage;
        private DevExpress.XtraEditors.LabelControl lblTableStatus;
        private DevExpress.XtraEditors.ProgressBarControl progressBarCtlTable;
        private DevExpress.XtraEditors.SimpleButton sBtnLoadDb;
        private Controls.PanelHeader panelHeader1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormExportConsolidateData));
            lblTablePercentage = new DevExpress.XtraEditors.LabelControl();
            lblTableStatus = new DevExpress.XtraEditors.LabelControl();
            progressBarCtlTable = new DevExpress.XtraEditors.ProgressBarControl();
            sBtnLoadDb = new DevExpress.XtraEditors.SimpleButton();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(progressBarCtlTable.Properties)).BeginInit();
            SuspendLayout();
            // 
            // lblTablePercentage
            // 
            resources.ApplyResources(lblTablePercentage, "lblTablePercentage");
            lblTablePercentage.Name = "lblTablePercentage";
            // 
            // lblTableStatus
            // 
            resources.ApplyResources(lblTableStatus, "lblTableStatus");
            lblTableStatus.Name = "lblTableStatus";
            // 
            // progressBarCtlTable
            // 
            resources.ApplyResources(progressBarCtlTable, "progressBarCtlTable");
            progressBarCtlTable.Name = "progressBarCtlTable";
            // 
            // sBtnLoadDb
            // 
            sBtnLoadDb.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(sBtnLoadDb, "sBtnLoadDb");
            sBtnLoadDb.Name = "sBtnLoadDb";
            sBtnLoadDb.Click += new System.EventHandler(sBtnLoadDb_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.Name = "panelHeader1";
            // 
            // XtraFormExportConsolidateData
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelHeader1);
            Controls.Add(sBtnLoadDb);
            Controls.Add(lblTablePercentage);
            Controls.Add(lblTableStatus);
            Controls.Add(progressBarCtlTable);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XtraFormExportConsolidateData";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(progressBarCtlTable.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
