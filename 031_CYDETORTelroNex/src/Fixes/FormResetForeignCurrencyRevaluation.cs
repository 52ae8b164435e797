/*
 * Provides a dialog that removes all foreign currency revaluation data in one transaction.
 * Clicking the button goes ahead only for the login ID ADMIN, compared without regard to case, and
 * only after the user confirms. The reset first deletes GLDTL rows tied to each FCRevalue key and
 * the journal entries with SourceType 'FR'. It then empties the FCRevalue tables and sets the
 * revaluation columns to NULL on AR and AP documents and knock-offs. An AppException is shown as
 * an error and suppresses the success message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormResetForeignCurrencyRevaluation : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;

        public FormResetForeignCurrencyRevaluation(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            // The authentication object supplies the login ID that the click handler checks before
            // allowing the reset.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            this.Icon = Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The third argument makes the comparison case-insensitive, so "admin" or "Admin" also
            // pass; any other user gets an error and nothing is changed.
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(ResetForeignCurrencyRevaluationFormStringId.ErrorMessage_AdminCanPerformThisFunc));
                return;
            }

            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ResetForeignCurrencyRevaluationFormStringId.ConfirmMessage_ResetForeignCurrencyRevaluation)))
                return;

            // Only AppException is caught and shown here; any other exception type leaves the
            // handler.
            try
            {
                ResetForeignCurrencyRevaluation();
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
                return;
            }

            AppMessage.ShowMessage(Localizer.GetString(ResetForeignCurrencyRevaluationFormStringId.ShowMessage_SuccessResetForeignCurrencyRevaluation));
        }

        private void ResetForeignCurrencyRevaluation()
        {
            // Every delete and update shares this transaction. Commit is only reached at the end
            // of the block, so an exception in any statement leaves the block without it.
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                // The FCRevalue keys are read before any delete, because the FCRevalue table
                // itself is emptied further down.
                DataTable tableFCRevalue = dbSetting.GetDataTable("SELECT * FROM FCRevalue", false);
                foreach (DataRow row in tableFCRevalue.Rows)
                {
                    long fcRevalueKey = CYDETOR.Data.Convert.ToInt64(row["FCRevalueKey"]);
                    // For each key, GLDTL rows with SourceType 'FR' are deleted first. If that
                    // removes no rows, every GLDTL row with that SourceKey is deleted, whatever
                    // its SourceType.
                    if (dbSetting.ExecuteNonQuery(string.Format("DELETE FROM GLDTL WHERE SourceType='{0}' AND SourceKey=?", "FR"), fcRevalueKey) == 0)
                        dbSetting.ExecuteNonQuery("DELETE FROM GLDTL WHERE SourceKey=?", fcRevalueKey);
                }
                // JEDTL is deleted before JE because its subquery finds the DocKeys in JE.
                // Deleting JE first would leave the subquery empty and the matching JEDTL rows in
                // place.
                dbSetting.ExecuteNonQuery(string.Format("DELETE FROM JEDTL WHERE DocKey IN (SELECT DocKey FROM JE WHERE SourceType='{0}')", "FR"));
                dbSetting.ExecuteNonQuery(string.Format("DELETE FROM JE WHERE SourceType='{0}'", "FR"));
                // The FCRevalue detail tables are emptied before FCRevalue itself; none of these
                // statements has a WHERE clause, so every row goes.
                dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueRate");
                dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueLock");
                dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueGLAccount");
                dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueDocument");
                dbSetting.ExecuteNonQuery("DELETE FROM FCRevalue");
                // Each update has no WHERE clause and clears the columns on every row. Documents
                // lose RevalueRate and, where the table has it, TotalRevalueGainLoss.
                dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARDN SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARCN SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARPayment SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARRefund SET RevalueRate=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARAPContra SET RevalueRate=NULL");
                // Knock-off tables lose both the Revalue amount and their FCRevalueKey link to the
                // revaluation records deleted above.
                dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APInvoice SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APDN SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APCN SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APPayment SET RevalueRate=NULL, TotalRevalueGainLoss=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APRefund SET RevalueRate=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue=NULL, FCRevalueKey=NULL");
                dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue=NULL, FCRevalueKey=NULL");

                // Commit is the last statement, so the deletes and updates are committed together,
                // after all of them have run.
                dbSetting.Commit();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetForeignCurrencyRevaluation));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();

            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButton1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";

            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);

            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormResetForeignCurrencyRevaluation";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
