/*
 * Shows a modal check when a purchase document's supplier is past its overdue limit, and turns the
 * user's response into a yes or no for the caller. Init reads the settings and decides whether
 * remote approval is on. It creates the polling timer only in that case, fills the labels and grid
 * from the CreditControl, and then either locks the window for a blocked supplier or takes a new
 * key and posts a remote request. While a request waits, a System.Timers.Timer polls its status on
 * a pool thread and marshals each poll onto the UI thread; a "Y" or "N" answer stops the timer and
 * clicks OK or Cancel. The OK handler accepts a local name-and-password approval or an earlier
 * remote one and writes the audit entry. Closing stops the timer and deletes the request by its
 * key.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// The overdue limit's twin of FormViolateCreditLimit: shows how far the supplier's overdue
    /// amount passes its overdue limit, with the overdue documents (CreditControl's
    /// OverdueLimitDetailTable), and lets a user holding SYS_CC_APPROVE_PURCHASE_OVERDUE_LIMIT
    /// approve the document by name and password, or, with the remote credit control module on, a
    /// manager approve it remotely (the request is posted as an overdue one). A blocked supplier
    /// can only be acknowledged (the caller gets false). The approval is written to the
    /// document's audit trail.
    /// </summary>
    public class FormViolateOverdueLimit : XtraForm
    {
        /// <summary>
        /// Set by CheckForPassword or by a "Y" poll; OK only closes the window once this is true.
        /// </summary>
        private bool myApprove = false;
        /// <summary>
        /// True only after a request call ended with result 1; DeleteRequest clears it, and polling
        /// does nothing while it is false.
        /// </summary>
        private bool myWaitingApprove = false;
        private bool myIsRemoteCreditControlEnable = false;
        /// <summary>
        /// Defaults to true, so with the two-argument constructor the module setting alone decides
        /// remote approval.
        /// </summary>
        private bool myIsRemoteCreditControlDepandModule = true;
        private bool myKeepActionForSubVisible = false;
        private CreditControl myCreditControl;
        private InvoicingDocument myDocument;
        /// <summary>
        /// Stays -1 for a blocked supplier, since CheckIsBlock returns before taking a key.
        /// </summary>
        private long myKey = -1;
        private string myUserID = "";
        /// <summary>
        /// Reentrancy guard: an Elapsed event that arrives while another is still being handled
        /// returns at once.
        /// </summary>
        private int myTimerEventCounter = 0;
        /// <summary>
        /// Stays null when remote approval is off, hence the null checks in closing and Dispose.
        /// </summary>
        private System.Timers.Timer myTimer;

        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;

        private Label lCreditorCode = new Label();
        private Label lCreditorName = new Label();
        private Label lOverdueOutstanding = new Label();
        private Label lOverdueLimit = new Label();
        private Label lExceeded = new Label();
        private Label labelPrompt = new Label();
        private Label labelWaiting = new Label();
        private DataGridView gridOverdue = new DataGridView();
        private TextEdit textEditUserName = new TextEdit();
        private TextEdit textEditPassword = new TextEdit();
        private ProgressBar progressBarWaiting = new ProgressBar();
        private CheckBox chkedtKeepActionToSub = new CheckBox();
        private SimpleButton sbtnOK = new SimpleButton();
        private SimpleButton sbtnCancel = new SimpleButton();
        private SimpleButton sbtnRequest = new SimpleButton();

        /// <summary>
        /// True without a window when nothing is exceeded; otherwise true only when the window
        /// closes with OK after an approval.
        /// </summary>
        public static bool DefaultOverdueLimitControlEvent(CreditControl creditControl, InvoicingDocument doc)
        {
            // A zero or negative excess means the supplier is within its limit, so no window is
            // shown.
            if (creditControl.OverdueLimitExceed <= 0)
                return true;

            using (FormViolateOverdueLimit frm = new FormViolateOverdueLimit(creditControl, doc))
            {
                // Cancel, the close box and a blocked supplier's relabelled Cancel all give false.
                if (frm.ShowDialog() == DialogResult.OK)
                    return frm.Approve;
                return false;
            }
        }

        /// <summary>
        /// Lets the caller turn remote approval off and show the "Apply this action to the rest"
        /// box.
        /// </summary>
        public FormViolateOverdueLimit(CreditControl creditControl, InvoicingDocument doc, bool isRemoteCreditControlDepandModule, bool keepActionForSubVisible)
        {
            myIsRemoteCreditControlDepandModule = isRemoteCreditControlDepandModule;
            myKeepActionForSubVisible = keepActionForSubVisible;
            Init(creditControl, doc);
        }

        public FormViolateOverdueLimit(CreditControl creditControl, InvoicingDocument doc)
        {
            Init(creditControl, doc);
        }

        public bool Approve
        {
            get { return myApprove; }
        }

        /// <summary>
        /// Reads the box even when it is hidden; it only matters when the window was built with
        /// keepActionForSubVisible true.
        /// </summary>
        public bool IsKeepActionForSub
        {
            get { return chkedtKeepActionToSub.Checked; }
        }

        /// <summary>
        /// As in FormViolateCreditLimit: the module setting decides remote approval before the
        /// timer is made, and the block check (which may post the request) runs last.
        /// </summary>
        private void Init(CreditControl creditControl, InvoicingDocument doc)
        {
            // Must run first, because every later step sets text or visibility on the controls it
            // creates.
            InitializeComponent();
            myDocument = doc;
            myCreditControl = creditControl;
            myDecimalSetting = DecimalSetting.GetOrCreate(doc.Command.DBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(doc.Command.DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(doc.Command.DBSetting);
            textEditUserName.Text = myUserAuthentication.LoginUserID;

            // InitTimer must come before CheckIsBlock, which calls myTimer.Start, and both read
            // the flag this step sets.
            SetModuleFeature(doc.Command.DBSetting);
            InitTimer();
            BindField();
            CheckIsBlock();
            chkedtKeepActionToSub.Visible = myKeepActionForSubVisible;
        }

        private void InitializeComponent()
        {
            Text = "Overdue Limit Exceeded";
            ClientSize = new Size(520, 470);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            string[] captions = { "Creditor Code", "Creditor Name", "Overdue Outstanding", "Overdue Limit", "Exceeded Amount" };
            Label[] values = { lCreditorCode, lCreditorName, lOverdueOutstanding, lOverdueLimit, lExceeded };
            for (int i = 0; i < captions.Length; i++)
            {
                Label caption = new Label();
                caption.Text = captions[i];
                caption.SetBounds(12, 12 + i * 22, 150, 20);
                values[i].SetBounds(170, 12 + i * 22, 338, 20);
                Controls.Add(caption);
                Controls.Add(values[i]);
            }
            gridOverdue.SetBounds(12, 126, 496, 150);
            gridOverdue.ReadOnly = true;
            gridOverdue.AllowUserToAddRows = false;
            gridOverdue.AllowUserToDeleteRows = false;

            labelPrompt.SetBounds(12, 284, 496, 20);
            labelPrompt.Text = "Please ask your manager to approve this document.";
            Label userCaption = new Label();
            userCaption.Text = "User Name";
            userCaption.SetBounds(12, 310, 120, 20);
            textEditUserName.SetBounds(140, 308, 200, 20);
            Label passwordCaption = new Label();
            passwordCaption.Text = "Password";
            passwordCaption.SetBounds(12, 336, 120, 20);
            textEditPassword.SetBounds(140, 334, 200, 20);
            textEditPassword.Properties.PasswordChar = '*';
            labelWaiting.Text = "Waiting for approval...";
            labelWaiting.SetBounds(12, 364, 150, 20);
            progressBarWaiting.SetBounds(170, 364, 230, 18);
            progressBarWaiting.Step = 10;
            sbtnRequest.Text = "Request Again";
            sbtnRequest.SetBounds(408, 362, 100, 24);
            sbtnRequest.Click += new EventHandler(sbtnRequest_Click);
            chkedtKeepActionToSub.Text = "Apply this action to the rest";
            chkedtKeepActionToSub.SetBounds(12, 396, 300, 20);

            sbtnOK.Text = "OK";
            sbtnOK.DialogResult = DialogResult.OK;
            sbtnOK.SetBounds(328, 430, 85, 26);
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel.Text = "Cancel";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.SetBounds(423, 430, 85, 26);
            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;

            Controls.AddRange(new Control[] { gridOverdue, labelPrompt, userCaption, textEditUserName, passwordCaption,
                textEditPassword, labelWaiting, progressBarWaiting, sbtnRequest, chkedtKeepActionToSub, sbtnOK, sbtnCancel });
            FormClosing += new FormClosingEventHandler(FormViolateOverdueLimit_FormClosing);
        }

        private void SetModuleFeature(DBSetting dbSetting)
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            // Both must hold: a caller passing false disables remote approval even when the module
            // is enabled.
            myIsRemoteCreditControlEnable = myIsRemoteCreditControlDepandModule && moduleController.RemoteCreditControl.Enable;
            if (!myIsRemoteCreditControlEnable)
            {
                labelWaiting.Visible = false;
                progressBarWaiting.Visible = false;
                sbtnRequest.Visible = false;
                labelPrompt.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_ProvideUsernameAndPassword);
            }
        }

        private void InitTimer()
        {
            if (myIsRemoteCreditControlEnable)
            {
                myTimer = new System.Timers.Timer();
                myTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTimer_Elapsed);
                // Interval is in milliseconds.
                myTimer.Interval = myGeneralSetting.RemoteCreditControlPoolingInterval;
                // The timer starts before any request exists; polls in that gap return at once
                // because myWaitingApprove is still false.
                myTimer.Enabled = true;
            }
        }

        private void BindField()
        {
            lCreditorCode.Text = myCreditControl.CreditorCode;
            lCreditorName.Text = myCreditControl.CreditorName;
            lOverdueOutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditorOverdueLimitOutStanding);
            lOverdueLimit.Text = myDecimalSetting.FormatCurrency(myCreditControl.OverdueLimit);
            lExceeded.Text = myDecimalSetting.FormatCurrency(myCreditControl.OverdueLimitExceed);
            gridOverdue.DataSource = myCreditControl.OverdueLimitDetailTable;
        }

        /// <summary>
        /// A blocked supplier cannot be approved: the approval controls and OK go, Cancel reads OK.
        /// Otherwise a fresh global key names this window's remote request.
        /// </summary>
        private void CheckIsBlock()
        {
            if (myCreditControl.GetOverdueLimitStatus() == CreditorCreditControlStatus.Block)
            {
                labelPrompt.Visible = false;
                labelWaiting.Visible = false;
                textEditUserName.Visible = false;
                textEditPassword.Visible = false;
                progressBarWaiting.Visible = false;
                sbtnRequest.Visible = false;
                sbtnOK.Visible = false;
                sbtnCancel.Text = Localizer.GetString(PurchaseCommonStringId.Code_OK);
                return;
            }

            // The key names this window's request in every request, poll and delete call.
            myKey = DBRegistry.Create(myCreditControl.DBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            if (myIsRemoteCreditControlEnable)
            {
                // A failed request only warns; the name and password fields stay visible, so local
                // approval is still possible.
                if (RequestRemoteApproval() > 0)
                    myTimer.Start();
                else
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_ApproveFailed));
            }
        }

        private int RequestRemoteApproval()
        {
            int result = 0;
            try
            {
                result = myCreditControl.RequestRemoteApproval(myKey, false);
                return result;
            }
            catch (PrimaryKeyException)
            {
                // A PrimaryKeyException counts as a posted request: result 1 sets the waiting flag
                // and lets the caller start the timer.
                result = 1;
                return result;
            }
            catch (DataAccessException)
            {
                // Returns 0, so no waiting is set; CheckIsBlock then warns, while Request Again
                // simply does nothing.
                return result;
            }
            finally
            {
                // Finally runs after each return, so the flag is set on both the normal and the
                // PrimaryKeyException path whenever result is 1.
                if (result == 1)
                    myWaitingApprove = true;
            }
        }

        private void DeleteRequest()
        {
            try
            {
                // A DataAccessException here is ignored so that closing cannot fail, and the
                // waiting flag is cleared either way.
                myCreditControl.DeleteRequest(myKey);
            }
            catch (DataAccessException)
            {
            }
            finally
            {
                myWaitingApprove = false;
            }
        }

        private void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (myTimerEventCounter > 0)
                return;
            myTimerEventCounter++;
            try
            {
                // A late Elapsed event can arrive after the window is gone.
                if (IsDisposed)
                    return;
                if (InvokeRequired)
                {
                    // Invoke blocks this pool thread until the poll finishes on the UI thread, so
                    // the counter stays raised for the whole poll.
                    Invoke(new System.Timers.ElapsedEventHandler(PollRemoteApproval), new object[] { sender, e });
                    return;
                }
                PollRemoteApproval(sender, e);
            }
            finally
            {
                if (myTimerEventCounter > 0)
                    myTimerEventCounter--;
            }
        }

        private void PollRemoteApproval(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Nothing to poll unless a request is pending and not yet approved.
            if (!myWaitingApprove || myApprove)
                return;

            // With Step 10 and the default range of 0 to 100, the bar fills after ten polls and
            // then resets to empty.
            progressBarWaiting.PerformStep();
            if (progressBarWaiting.Value == progressBarWaiting.Maximum)
                progressBarWaiting.Value = progressBarWaiting.Minimum;

            // Only "Y" and "N" end the wait; any other status leaves the timer running for the
            // next poll.
            string status = myCreditControl.PoolingRequest(myKey);
            if (status == "Y")
            {
                myTimer.Stop();
                myApprove = true;
                // Only a remote approval sets this; the OK handler uses it to choose the remote
                // log message.
                myUserID = myCreditControl.PoolingRequestUserID(myKey);
                DeleteRequest();
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_ApproveAccepted));
                // Runs sbtnOK_Click, which finds myApprove true, writes the audit entry and closes
                // with OK.
                sbtnOK.PerformClick();
            }
            else if (status == "N")
            {
                myTimer.Stop();
                myApprove = false;
                DeleteRequest();
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_ApproveRejected));
                // Closes with Cancel, so the caller gets false.
                sbtnCancel.PerformClick();
            }
        }

        private void sbtnRequest_Click(object sender, EventArgs e)
        {
            // Ignored while approved or while a request is still pending.
            if (myApprove || myWaitingApprove)
                return;
            if (RequestRemoteApproval() > 0)
                myTimer.Start();
        }

        private void FormViolateOverdueLimit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping first means no further poll follows the deletion.
            if (myTimer != null)
                myTimer.Stop();
            // Runs on every close, including after an approval whose request was already deleted.
            DeleteRequest();
        }

        private bool CheckForPassword()
        {
            // A non-null result means the typed name and password matched.
            if (UserAuthentication.Authenticate(myDocument.Command.DBSetting, textEditUserName.Text, textEditPassword.Text) != null)
            {
                // The permission is checked for the typed user, not the logged-in one.
                if (myUserAuthentication.AccessRight.IsAccessibleByUserID(textEditUserName.Text, "SYS_CC_APPROVE_PURCHASE_OVERDUE_LIMIT"))
                {
                    myApprove = true;
                    return true;
                }
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_NoPermission));
            }
            else
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidUsernamePassword));
            return false;
        }

        /// <summary>
        /// DialogResult None keeps the window open until the document is approved.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Both fields are required only without remote approval; with it, empty fields fall
            // through to the approval check below.
            if (!myIsRemoteCreditControlEnable)
            {
                if (textEditUserName.Text.Trim().Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_UserName));
                    DialogResult = DialogResult.None;
                    return;
                }
                if (textEditPassword.Text.Trim().Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_Password));
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            // Even with remote approval on, filled-in fields allow a local approval.
            if (!myApprove && textEditUserName.Text.Trim().Length > 0 && textEditPassword.Text.Trim().Length > 0 && !CheckForPassword())
            {
                DialogResult = DialogResult.None;
                return;
            }
            // Reached when the fields are empty in remote mode and no remote answer has come yet.
            if (!myApprove)
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_NotYetApprove));
                DialogResult = DialogResult.None;
                return;
            }

            // The log names the remote approver when myUserID is set, otherwise the user typed in
            // the window, along with the exceeded amount as shown.
            string docType = Document.DocumentType.DocTypeToString(myDocument.DocType);
            string logMessage = myUserID.Length > 0
                ? Localizer.GetString(PurchaseCommonStringId.ApprovedOverdueLimitRemotely, docType, myDocument.DocNo.ToString(), lExceeded.Text, myUserID)
                : Localizer.GetString(PurchaseCommonStringId.ApprovedOverdueLimitLocally, docType, myDocument.DocNo.ToString(), lExceeded.Text, textEditUserName.Text);
            myDocument.AuditTrail.LogToCacheTable(myDocument.DocType, myDocument.DocKey, CYDETOR.TelroNex.Common.AuditTrail.EventType.Approve,
                Localizer.GetString(CommonStringId.ApproveOverdueLimit), logMessage);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer exists only in remote mode.
            if (disposing && myTimer != null)
                myTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
