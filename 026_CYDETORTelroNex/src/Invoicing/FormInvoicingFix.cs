using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// The window Management Studio's invoicing fixes share (their windows exist nowhere in the
    /// tree; plain layout, modelled on 031's FormFixPartialTransferedIncorrectDocNo): a header
    /// with the fix's name and what it does, the start button, the step the fix is on and its
    /// progress bar. Start runs the fix for the ADMIN user only, the fix's UpdateProgressEvent
    /// driving the bar; each fix window gives its texts and runs its fix in RunFix.
    /// </summary>
    public abstract class FormInvoicingFix : XtraForm
    {
        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        private PanelHeader panelHeader1;
        private PanelControl panelControl1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton simpleButtonStart;
        private Label lblAction;
        private Label lblRecordCount;

        protected FormInvoicingFix(DBSetting dbSetting, FixesStringId header, FixesStringId hint)
        {
            InitializeComponent(Localizer.GetString(header), Localizer.GetString(hint));
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// Runs the fix with UpdateProgress as its UpdateProgressEvent and returns what to tell the
        /// user when it is done.
        /// </summary>
        protected abstract string RunFix();

        private void InitializeComponent(string header, string hint)
        {
            this.panelControl1 = new PanelControl();
            this.lblAction = new Label();
            this.lblRecordCount = new Label();
            this.progressBarControl1 = new ProgressBarControl();
            this.simpleButtonStart = new SimpleButton();
            this.SuspendLayout();

            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Name = "panelControl1";

            this.lblAction.Location = new Point(12, 14);
            this.lblAction.Size = new Size(420, 18);
            this.lblAction.Name = "lblAction";

            this.lblRecordCount.Location = new Point(440, 14);
            this.lblRecordCount.Size = new Size(60, 18);
            this.lblRecordCount.TextAlign = ContentAlignment.TopRight;
            this.lblRecordCount.Name = "lblRecordCount";

            this.progressBarControl1.Location = new Point(12, 36);
            this.progressBarControl1.Size = new Size(496, 20);
            this.progressBarControl1.Name = "progressBarControl1";

            this.simpleButtonStart.Location = new Point(408, 68);
            this.simpleButtonStart.Size = new Size(100, 26);
            this.simpleButtonStart.Text = Localizer.GetString(FixesStringId.StartFix);
            this.simpleButtonStart.Name = "simpleButtonStart";
            this.simpleButtonStart.Click += new EventHandler(this.simpleButtonStart_Click);

            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.simpleButtonStart);

            this.ClientSize = new Size(520, 170);
            this.Controls.Add(this.panelControl1);
            // Added after the panel, so the header docks at the top above it.
            this.panelHeader1 = new PanelHeader(this, header, hint);
            this.panelHeader1.Name = "panelHeader1";
            this.Text = header;
            this.AcceptButton = this.simpleButtonStart;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = GetType().Name;
            this.ResumeLayout(false);
        }

        private void simpleButtonStart_Click(object sender, EventArgs e)
        {
            // Only the login ID ADMIN, compared case-insensitively, may run these repairs.
            if (string.Compare(myUserAuthentication.LoginUserID, "ADMIN", true) != 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.TelroNex.Fixes.FixesStringId.ErrorMessage_MustBeAdminUser));
                return;
            }

            string doneMessage;
            simpleButtonStart.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                try
                {
                    doneMessage = RunFix();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
            }
            catch (AppException ex)
            {
                // The fix's transaction is not committed, so nothing it did is kept.
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                simpleButtonStart.Enabled = true;
            }

            AppMessage.ShowMessage(doneMessage);
        }

        /// <summary>
        /// The fixes' progress event: the bar follows whatever total the fix reports at each step.
        /// </summary>
        protected void UpdateProgress(int pos, int total, string action)
        {
            lblAction.Text = action;
            progressBarControl1.Properties.Maximum = total;
            progressBarControl1.Position = pos;
            lblRecordCount.Text = pos + "/" + total;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// What a fix without its own count says when it is done: "{header} completed successfully."
        /// </summary>
        protected string Completed(FixesStringId header)
        {
            return Localizer.GetString(FixesStringId.ShowMessage_FixCompleted, Localizer.GetString(header));
        }
    }
}
