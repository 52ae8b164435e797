/*
 * Asks the backup service on the SQL server's host to delete the scheduled backup of one database,
 * at a port the user can edit. Loading the form clicks OK at once, so the delete is tried before
 * the user acts. After a failed delete the dialog stays open so another port can be tried. Closing
 * with any result other than OK asks the user to confirm first.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.Tools.BackupServiceReference;
using System.ServiceModel;
using System.Net;

namespace CYDETOR.TelroNex.Tools
{
	public class FormBackupServicePort : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Full server name, which may carry an instance or port suffix; the host is cut from it,
        /// but the service receives it whole.
        /// </summary>
        private String myServerName;
        private String myDatabase;
        private String myCompanyName;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.TextEdit txtServerPort;
        private System.Windows.Forms.Label label2;

        public FormBackupServicePort(String servername, String database, String companyName, Int32 serverPort)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myServerName = servername;
            myDatabase = database;
            myCompanyName = companyName;
            // OK reads the box's Text, so an edited port replaces this value.
            txtServerPort.EditValue = serverPort;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps only the host part: "SRV\SQLEXPRESS,1433" becomes "SRV".
                String host = myServerName.Split('\\')[0].Split(',')[0];
                // The local aliases become this machine's name, so the address names a real host.
                if (host == "(local)" || host == ".")
                {
                    host = Dns.GetHostName().ToUpper();
                }

                String baseUrl = String.Format("http://{0}:{1}/BackupService", host, txtServerPort.Text.ToString());
                var binding = BackupRestoreHelper.SetupServiceBinding();
                var endPointAddress = new EndpointAddress("http://localhost:19500/BackupService");
                var client = new BackupServiceReference.BackupServiceClient(binding, endPointAddress);
                // This address replaces the one given to the constructor, so the call goes to the
                // computed host and port.
                client.Endpoint.Address = new EndpointAddress(baseUrl);
                client.Open();
                client.DeleteScheduledBackup(myServerName, myDatabase);
                client.Close();
                AppMessage.ShowMessage(this, "The scheduled backup of this account book was successfully deleted.");
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(String.Format("Fail to delete this account book's scheduled backup: {0}", ex.Message));
                // Clearing DialogResult keeps the OK button's result from closing the dialog after
                // a failure.
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void FormBackupServicePort_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK) return;
            // Answering no cancels the close, so the form stays open.
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_DoNotRemoveAccountBookFromScheduledBackup, myCompanyName)))
            {
                e.Cancel = true;
            }
        }

        private void FormBackupServicePort_Load(object sender, EventArgs e)
        {
            // Runs the delete as soon as the form loads.
            sbtnOK.PerformClick();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackupServicePort));
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtServerPort = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).BeginInit();
            this.SuspendLayout();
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
            // txtServerPort
            // 
            resources.ApplyResources(this.txtServerPort, "txtServerPort");
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Properties.Mask.EditMask = resources.GetString("txtServerPort.Properties.Mask.EditMask");
            this.txtServerPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtServerPort.Properties.Mask.MaskType")));
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormBackupServicePort
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.txtServerPort);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBackupServicePort";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBackupServicePort_FormClosing);
            this.Load += new System.EventHandler(this.FormBackupServicePort_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
