/*
 * Shows a dialog when a purchase document would take a creditor past its credit limit. The user
 * can approve with the credentials of a user who holds a specific access right. When remote credit
 * control is enabled, the dialog can instead file a remote approval request and poll it until it
 * is accepted or rejected. Init reads the settings, then SetModuleFeature decides the mode, and
 * InitTimer and CheckIsBlock read that result. myApprove, myWaitingApprove and myKey tie the
 * timer, the buttons and the close handler together.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Purchase;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;





namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public partial class FormViolateCreditLimit : XtraForm
    {
        /// <summary>
        /// Set true either by a valid local credential check or by a remote "Y" status; the OK
        /// handler refuses to close the dialog while it is false.
        /// </summary>
        private bool myApprove = false;
        /// <summary>
        /// True only while a remote request is outstanding; it gates polling in _myTimer_Elapsed
        /// and stops the request button from submitting a second request.
        /// </summary>
        private bool myWaitingApprove = false;
        /// <summary>
        /// Decided once in SetModuleFeature; when false the timer is never created and the form
        /// works only with local credentials.
        /// </summary>
        private bool myIsRemoteCreditControlEnable = false;

        CreditControl myCreditControl = null;

        /// <summary>
        /// Request key taken from the global unique key sequence in CheckIsBlock; -1 until then,
        /// and it identifies the request for RequestRemoteApproval, PoolingRequest and
        /// DeleteRequest.
        /// </summary>
        long myKey = -1;
        /// <summary>
        /// Filled only by a remote approval; a non-empty value makes the OK handler log a remote
        /// approval rather than a local one.
        /// </summary>
        string myUserID = "";
        /// <summary>
        /// Reentrancy guard for the timer callback, which runs on a thread-pool thread and may fire
        /// again before the previous poll finishes.
        /// </summary>
        int myTimerEventCounter = 0;

        InvoicingDocument myDocument;
        /// <summary>
        /// Only the four-argument constructor sets this; the two-argument form leaves the checkbox
        /// hidden.
        /// </summary>
        private bool myKeepActionForSubVisible = false;

        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;

        #region Static Method
        /// <summary>
        /// Returns true without showing anything when the excess is zero or negative. Otherwise it
        /// shows the dialog modally and returns Approve only if the dialog closed with OK, so
        /// Cancel or the close box counts as a refusal.
        /// </summary>
        public static bool DefaultCreditLimitControlEvent(CreditControl creditControl, InvoicingDocument doc)
        {
            if (creditControl.CreditLimitExceed <= 0)
                return true;

            using (FormViolateCreditLimit frm = new FormViolateCreditLimit(creditControl, doc))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    return frm.Approve;
                else
                    return false;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Defaults to true, so with the two-argument constructor the module setting alone decides
        /// whether remote approval is offered; passing false forces local-only approval.
        /// </summary>
        private bool myIsRemoteCreditControlDepandModule = true;


        public FormViolateCreditLimit(CreditControl creditControl, InvoicingDocument doc, bool isRemoteCreditControlDepandModule, bool keepActionForSubVisible)
        {
            myIsRemoteCreditControlDepandModule = isRemoteCreditControlDepandModule;
            myKeepActionForSubVisible = keepActionForSubVisible;
            Init(creditControl, doc);
        }

        public FormViolateCreditLimit(CreditControl creditControl, InvoicingDocument doc)
        {
            Init(creditControl, doc);
        }


        /// <summary>
        /// SetModuleFeature must run before InitTimer and CheckIsBlock, because both read
        /// myIsRemoteCreditControlEnable to decide whether a timer exists and whether to submit a
        /// request.
        /// </summary>
        private void Init(CreditControl creditControl, InvoicingDocument doc)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDocument = doc;

            myDecimalSetting = DecimalSetting.GetOrCreate(doc.Command.DBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(doc.Command.DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(doc.Command.DBSetting);
            // Pre-fills the logged-in user, so only a password is needed when that user holds the
            // approval right.
            textEditUserName.Text = myUserAuthentication.LoginUserID;
            textEditPassword.Focus();

            myCreditControl = creditControl;


            SetModuleFeature(doc.Command.DBSetting);

            InitTimer();
            BindField();
            CheckIsBlock();

            chkedtKeepActionToSub.Visible = myKeepActionForSubVisible;
        }

        #endregion

        #region Property

        public bool Approve
        {
            get { return myApprove; }
        }

        public bool IsKeepActionForSub
        {
            get { return chkedtKeepActionToSub.Checked; }
        }

        #endregion

        #region Private Method

        private void InitTimer()
        {
            // The timer exists only in remote mode, and Enabled starts it at once; ticks do
            // nothing until myWaitingApprove is set.
            if (myIsRemoteCreditControlEnable)
            {
                double interval = myGeneralSetting.RemoteCreditControlPoolingInterval;

                myTimer = new System.Timers.Timer();
                myTimer.Elapsed += new System.Timers.ElapsedEventHandler(myTimer_Elapsed);
                myTimer.Interval = interval;
                myTimer.Enabled = true;
            }
        }

        private void BindField()
        {
            lCreditorCode.Text = myCreditControl.CreditorCode;
            lCreditorName.Text = myCreditControl.CreditorName;
            lAROutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.APOutstanding);
            // The post-dated cheque amount is negated for display, so a stored -500 shows as 500.
            lPDCheque.Text = myDecimalSetting.FormatCurrency(myCreditControl.APPDCheque * (-1));
            lSOOutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.POOutstanding);
            lDOOutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.GROutstanding);
            // The same combined outstanding amount is shown twice, once in the summary and once as
            // the total under the breakdown.
            lOutstandingAmt1.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditorCreditLimitOutStanding);
            lOutstandingAmt2.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditorCreditLimitOutStanding);
            lCreditLimit.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditLimit);
            lExceededCredit.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditLimitExceed);
        }

        private void CheckIsBlock()
        {
            // A blocked creditor cannot be approved, so the credential, progress and request
            // controls are hidden. Cancel is relabelled OK and moved up, and the form shrinks by
            // 150 pixels, so the caller always gets false.
            if (myCreditControl.GetCreditLimitStatus() == CreditorCreditControlStatus.Block)
            {
                labelWaiting.Visible = false;
                label2.Visible = false;
                label4.Visible = false;
                label8.Visible = false;
                textEditUserName.Visible = false;
                textEditPassword.Visible = false;
                progressBarWaiting.Visible = false;
                sbtnOK.Visible = false;
                int myWidth = this.Width;
                // The x position is half the form width, so the button's left edge, not its
                // centre, sits at the middle.
                sbtnCancel.Location = new System.Drawing.Point(myWidth / 2, sbtnCancel.Location.Y - 150);
                sbtnCancel.Text = Localizer.GetString(PurchaseCommonStringId.Code_OK);
                simpleButton1.Visible = false;

                this.Height = this.Height - 150;
            }
            else
            {

                // Each dialog that is not blocked takes a fresh key, even in local mode, where the
                // key is used only by DeleteRequest on close.
                DBRegistry reg = DBRegistry.Create(myCreditControl.DBSetting);
                myKey = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());

                if (myIsRemoteCreditControlEnable)
                {
                    // A positive result starts polling. A zero result, which includes a data
                    // access failure, shows a warning and leaves the request button for a retry.
                    int iResult = RequestRemoteApproval();
                    if (iResult > 0)
                    {
                        myTimer.Start();
                    }
                    else
                    {
                        AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_ApproveFailed));
                    }
                }
            }

        }

        /// <summary>
        /// Returns the controller's result, or 1 when a PrimaryKeyException shows the key already
        /// exists, so a duplicate counts as already submitted. The finally block sets
        /// myWaitingApprove only for a result of exactly 1.
        /// </summary>
        private int RequestRemoteApproval()
        {
            int iResult = 0;
            try
            {
                iResult = myCreditControl.RequestRemoteApproval(myKey, true);
                return iResult;
            }
            catch (PrimaryKeyException)
            {
                iResult = 1;
                return iResult;
            }
            catch (DataAccessException)
            {
                return iResult;
            }
            finally
            {
                if (iResult == 1)
                {
                    myWaitingApprove = true;
                }
            }
        }

        /// <summary>
        /// Clears the waiting flag even if the delete fails, and swallows data access errors. It is
        /// called after a "Y" or "N" status and on every close, including when no request was made.
        /// </summary>
        private void DeleteRequest()
        {
            try
            {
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
        #endregion

        #region Event

        /// <summary>
        /// Runs on a timer thread, so it marshals to the UI thread with Invoke before touching
        /// controls. The counter check drops a tick while another is still running.
        /// </summary>
        private void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (myTimerEventCounter > 0)//block the event
                return;

            myTimerEventCounter++;

            try
            {
                if (this.IsDisposed)
                    return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Timers.ElapsedEventHandler(_myTimer_Elapsed), new object[] { sender, e });
                    return;
                }

                _myTimer_Elapsed(sender, e);
            }
            finally
            {
                if (myTimerEventCounter > 0)
                    myTimerEventCounter--;
            }
        }

        /// <summary>
        /// Polls only while a request is outstanding and not yet approved. The progress bar steps
        /// and wraps back to Minimum when full, so it keeps cycling as a busy indicator.
        /// </summary>
        private void _myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!myWaitingApprove)
                return;

            if (myApprove)
                return;

            progressBarWaiting.PerformStep();
            if (progressBarWaiting.Value == progressBarWaiting.Maximum)
                progressBarWaiting.Value = progressBarWaiting.Minimum;


            string returnStatus = myCreditControl.PoolingRequest(myKey);


            // "Y" records the approving user, removes the request and clicks OK, which passes the
            // myApprove check and logs a remote approval. "N" clicks Cancel, and any other status
            // keeps polling.
            if (returnStatus == "Y")
            {
                myTimer.Stop();
                myApprove = true;
                myUserID = myCreditControl.PoolingRequestUserID(myKey);
                DeleteRequest();
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_ApproveAccepted));
                sbtnOK.PerformClick();
            }
            else if (returnStatus == "N")
            {
                myTimer.Stop();
                myApprove = false;
                DeleteRequest();
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_ApproveRejected));
                sbtnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Runs on every close path, so the request row is removed whether the dialog ended with
        /// OK, Cancel or the window close box.
        /// </summary>
        private void FormViolateCreditLimit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DeleteRequest();
        }


        /// <summary>
        /// Manual submit or resubmit; it does nothing once approved or while a request is pending,
        /// so only one request exists per key at a time.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (myApprove)
                return;


            if (myWaitingApprove)
                return;

            int iResult = RequestRemoteApproval();
            if (iResult > 0)
            {
                myTimer.Start();
            }

        }

        #endregion

        /// <summary>
        /// The credentials must authenticate against the document's database, and that user must
        /// hold the purchase credit-limit approval right. Either failure warns and returns false;
        /// success sets myApprove.
        /// </summary>
        private bool CheckForPassword()
        {
            if (UserAuthentication.Authenticate(myDocument.Command.DBSetting, textEditUserName.Text, textEditPassword.Text) != null)
            {
                if (myUserAuthentication.AccessRight.IsAccessibleByUserID(textEditUserName.Text, "SYS_CC_APPROVE_PURCHASE_CREDIT_LIMIT"))
                {
                    myApprove = true;
                    return true;
                }
                else
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_NoPermission));
                }
            }
            else
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.ErrorMessage_InvalidUsernamePassword));
            }
            return false;
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so each rejected path resets DialogResult to None
        /// to keep the dialog open. Empty fields are rejected only in local mode, so in remote mode
        /// a remote approval alone can close the form.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (!myIsRemoteCreditControlEnable)
            {
                if (textEditUserName.Text.Trim().Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_UserName));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (textEditPassword.Text.Trim().Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_Password));
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }




            // Credentials are checked only when not yet approved and both fields are filled; in
            // remote mode this gives a local alternative to waiting.
            if (!myApprove && textEditUserName.Text.Trim().Length > 0 && textEditPassword.Text.Trim().Length > 0)
            {
                if (!CheckForPassword())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }


            if (!myApprove)
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseCommonStringId.InfoMessage_NotYetApprove));
                this.DialogResult = DialogResult.None;
                return;
            }

            // The audit entry records the document type and number, the exceeded amount as
            // displayed, and either the remote approver or the typed user name.
            string logMessage;
            if (myUserID.Length > 0)
            {
                logMessage = Localizer.GetString(PurchaseCommonStringId.ApprovedCreditLimitRemotely, Document.DocumentType.DocTypeToString(myDocument.DocType), myDocument.DocNo.ToString(), this.lExceededCredit.Text, myUserID);
            }
            else
            {
                logMessage = Localizer.GetString(PurchaseCommonStringId.ApprovedCreditLimitLocally, Document.DocumentType.DocTypeToString(myDocument.DocType), myDocument.DocNo.ToString(), this.lExceededCredit.Text, this.textEditUserName.Text);
            }
            string title = Localizer.GetString(CommonStringId.ApproveCreditLimit);
            myDocument.AuditTrail.LogToCacheTable(myDocument.DocType, myDocument.DocKey, CYDETOR.TelroNex.Common.AuditTrail.EventType.Approve, title, logMessage);
        }


        /// <summary>
        /// Remote mode needs both the constructor flag and the module's RemoteCreditControl
        /// feature. Otherwise the waiting controls and request button are hidden, and label2 asks
        /// for a username and password.
        /// </summary>
        private void SetModuleFeature(DBSetting dbSetting)
        {
            ModuleController myModuleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;

            if (myIsRemoteCreditControlDepandModule)
            {
                myIsRemoteCreditControlEnable = myModuleController.RemoteCreditControl.Enable;
            }
            else
            {
                myIsRemoteCreditControlEnable = false;
            }

            if (!myIsRemoteCreditControlEnable)
            {
                this.labelWaiting.Visible = false;
                this.progressBarWaiting.Visible = false;
                this.simpleButton1.Visible = false;
                this.label2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_ProvideUsernameAndPassword);
            }
        }
    }
}
