/*
 * Shows a debtor's credit position when a sales document goes over its credit limit, and decides
 * whether the document may go ahead. Approval is given either locally or remotely. Locally, a
 * user's name and password are checked against an access right or against that user's own
 * credit-limit increment percentage. Remotely, a request row is written under a new global key and
 * a timer polls it until it reads "Y" or "N". Init must load the settings before it works out the
 * module flag, builds the timer, binds the labels and checks for a block, because each later step
 * reads what the earlier ones set. Callers read Approve after an OK result, and every close path
 * deletes the request row.
 */
using System;
using System.Windows.Forms;
using System.Timers;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// Modal dialog whose outcome is exposed through Approve and IsKeepActionForSub once ShowDialog
	/// returns.
	/// </summary>
	public class FormViolateCreditLimit : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Key of the remote approval request row. It stays -1 unless CheckIsBlock finds the debtor
        /// not blocked and takes a new global key.
        /// </summary>
        private long myKey = -1;
        /// <summary>
        /// Filled only by a remote "Y" poll. When it is non-empty, the audit entry uses the
        /// remote-approval wording.
        /// </summary>
        private string myUserID = "";
        /// <summary>
        /// Set to true either by a successful local credential check or by a remote "Y".
        /// sbtnOK_Click refuses to close with OK until it is true.
        /// </summary>
        private bool myApprove = false;
        /// <summary>
        /// True while a remote request row is outstanding. It gates polling in _myTimer_Elapsed and
        /// blocks duplicate requests from Request Again.
        /// </summary>
        private bool myWaitingApprove = false;
        private string myMsg = "";
        /// <summary>
        /// Only the four-argument constructor can set this to false, which turns remote control off
        /// whatever the license allows.
        /// </summary>
        private bool myIsRemoteCreditControlDepandModule = true;
        private bool myIsRemoteCreditControlEnable;
        private CreditControl myCreditControl; 
        /// <summary>
        /// Guard that drops a timer tick while an earlier tick is still being handled.
        /// </summary>
        private int myTimerEventCounter = 0;
        private InvoicingDocument myDocument;
        /// <summary>
        /// Created only when remote control is enabled, and null otherwise.
        /// </summary>
        private System.Timers.Timer myTimer;

        /// <summary>
        /// Leaves remote control tied to the module license and keeps the keep-action checkbox
        /// hidden, since its visibility field defaults to false.
        /// </summary>
        public FormViolateCreditLimit(CreditControl creditControl, InvoicingDocument doc)
        {
            Init(creditControl, doc);
        }

        public FormViolateCreditLimit(CreditControl creditControl, InvoicingDocument doc, bool isRemoteCreditControlDepandModule, bool keepActionForSubVisible)
        {
            // These must be assigned before Init, because SetModuleFeature and the checkbox
            // visibility read them.
            myIsRemoteCreditControlDepandModule = isRemoteCreditControlDepandModule;
            myKeepActionForSubVisible = keepActionForSubVisible;
            Init(creditControl, doc);
        }

        /// <summary>
        /// InitTimer needs myGeneralSetting and the enable flag from SetModuleFeature, BindField
        /// needs myDecimalSetting, and CheckIsBlock starts the timer, so it must run last.
        /// </summary>
        private void Init(CreditControl creditControl, InvoicingDocument doc)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDecimalSetting = DecimalSetting.GetOrCreate(doc.Command.DBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(doc.Command.DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(doc.Command.DBSetting);
            myModuleControl = LicenseControl.ModuleControl.GetOrCreate(doc.Command.DBSetting);
            myDocument = doc;
            textEditUserName.Text = myUserAuthentication.LoginUserID;
            textEditPassword.Focus();
            myCreditControl = creditControl;
            SetModuleFeature();
            InitTimer();
            BindField();
            CheckIsBlock();
            chkedtKeepActionToSub.Visible = myKeepActionForSubVisible;
        }

        /// <summary>
        /// Returns true without showing anything when the exceeded amount is zero or negative.
        /// Otherwise the result is Approve only for an OK close, and Cancel or the close box give
        /// false.
        /// </summary>
        public static bool DefaultCreditLimitControlEvent(CreditControl creditControl, InvoicingDocument doc)
        {
            if (creditControl.CreditLimitExceed <= 0) return true;
            using (FormViolateCreditLimit form = new FormViolateCreditLimit(creditControl, doc))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    return form.Approve;
                else
                    return false;
            }
        }

        public bool Approve
        {
            get => myApprove;
        }

        public string Msg
        {
            get => myMsg;
        }

        /// <summary>
        /// Interval is in milliseconds. Setting Enabled starts ticks at once, but ticks that arrive
        /// before a request exists do nothing because the handler checks the waiting flag.
        /// </summary>
        private void InitTimer()
        {
            if (myIsRemoteCreditControlEnable)
            {
                double interval = myGeneralSetting.RemoteCreditControlPoolingInterval;
                myTimer = new System.Timers.Timer();
                myTimer.Elapsed += new ElapsedEventHandler(myTimer_Elapsed);
                myTimer.Interval = interval;
                myTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the CreditControl figures into the labels as formatted currency or percent. The
        /// outstanding credit-limit amount is shown in two places.
        /// </summary>
        private void BindField()
        {
            lDebtorCode.Text = myCreditControl.DebtorCode;
            lDebtorName.Text = myCreditControl.DebtorName;
            lAROutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.AROutstanding);
            // The post-dated cheque amount is displayed with its sign flipped.
            lPDCheque.Text = myDecimalSetting.FormatCurrency(-myCreditControl.ARPDCheque);
            lSOOutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.SOOutstanding);
            lDOOutstanding.Text = myDecimalSetting.FormatCurrency(myCreditControl.DOOutstanding);
            lOutstandingAmt1.Text = myDecimalSetting.FormatCurrency(myCreditControl.DebtorCreditLimitOutstanding);
            lOutstandingAmt2.Text = myDecimalSetting.FormatCurrency(myCreditControl.DebtorCreditLimitOutstanding);
            lCreditLimit.Text = myDecimalSetting.FormatCurrency(myCreditControl.OriginalCreditLimit);
            lCreditLimitIncrementPercentage.Text = myDecimalSetting.FormatPercent(myCreditControl.CreditLimitIncrementPercentage);
            lAdjustedCreditLimit.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditLimit);
            lExceededCredit.Text = myDecimalSetting.FormatCurrency(myCreditControl.CreditLimitExceed);
        }

        /// <summary>
        /// A blocked debtor gets a read-only view with a single button that still returns Cancel,
        /// so DefaultCreditLimitControlEvent yields false. Otherwise a request key is reserved and,
        /// when remote control is on, the request is sent.
        /// </summary>
        private void CheckIsBlock()
        {
            if (myCreditControl.GetCreditLimitStatus() == DebtorCreditControlStatus.Block)
            {
                labelWaiting.Visible = false;
                label2.Visible = false;
                label4.Visible = false;
                label8.Visible = false;
                textEditUserName.Visible = false;
                textEditPassword.Visible = false;
                progressBarWaiting.Visible = false;
                sbtnOK.Visible = false;
                int width = this.Width;
                // Centres nothing exactly; it puts the button's left edge at half the form width,
                // so a width of 500 gives x = 250, and raises it by the 150 px removed from the
                // form.
                sbtnCancel.Location = new System.Drawing.Point(width / 2, sbtnCancel.Location.Y - 150);
                sbtnCancel.Text = Localizer.GetString(SalesCommonStringId.OK);
                sbtnRequestAgain.Visible = false;
                this.Height = this.Height - 150;
            }
            else
            {
                DBRegistry reg = DBRegistry.Create(myCreditControl.DBSetting);
                // A key is taken for every non-blocked case, including local-only mode, so
                // DeleteRequest always has a key to pass.
                myKey = reg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                if (myIsRemoteCreditControlEnable)
                {
                    if (RequestRemoteApproval() > 0)
                    {
                        myTimer.Start();
                    }
                    else
                    {
                        AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.ErrorMessage_RequestFail));
                    }
                }
            }
        }

        /// <summary>
        /// Returns what CreditControl.RequestRemoteApproval returns. A PrimaryKeyException is
        /// treated as 1 and a DataAccessException as 0, while other exceptions propagate. Callers
        /// start polling on any positive result.
        /// </summary>
        private int RequestRemoteApproval()
        {
            int rt = 0;
            try
            {
                rt = myCreditControl.RequestRemoteApproval(myKey, true);
                return rt;
            }
            catch (PrimaryKeyException)
            {
                rt = 1;
                return rt;
            }
            catch (DataAccessException)
            {
                return rt;
            }
            finally
            {
                // The waiting flag is set when the request call returned 1 or its row already
                // existed. Any other outcome leaves the flag unchanged.
                if (rt == 1) myWaitingApprove = true;
            }
        }

        /// <summary>
        /// Data-access failures are swallowed so that closing the form cannot fail here. The
        /// waiting flag is always cleared, which stops polling and re-enables Request Again.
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

        /// <summary>
        /// Runs on a thread-pool thread. Invoke is synchronous, so the counter stays raised until
        /// the UI-thread work, including any message box, has finished. The IsDisposed check keeps
        /// a late tick from invoking on a closed form.
        /// </summary>
        private void myTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (myTimerEventCounter > 0)
                return;

            myTimerEventCounter++;

            try
            {
                if (this.IsDisposed) return;

                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate() { _myTimer_Elapsed(sender, e); });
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
        /// Each tick advances the progress bar, wrapping it to the minimum when it is full, and
        /// then polls the request. "Y" approves, "N" rejects, and any other value keeps waiting.
        /// </summary>
        private void _myTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!myWaitingApprove) return;
            if (myApprove) return;

            progressBarWaiting.PerformStep();
            if (progressBarWaiting.Value == progressBarWaiting.Maximum)
            {
                progressBarWaiting.Value = progressBarWaiting.Minimum;
            }

            string approveStatus = myCreditControl.PoolingRequest(myKey);
            if (approveStatus == "Y")
            {
                // The timer is stopped before the message box so that no further polls run after
                // the decision.
                myTimer.Stop();
                myApprove = true;
                myUserID = myCreditControl.PoolingRequestUserID(myKey);
                DeleteRequest();
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(SalesCommonStringId.InfoMessage_RequestAccepted));
                // Clicking OK runs sbtnOK_Click with myApprove already true, so credentials are
                // skipped and the remote wording is logged.
                sbtnOK.PerformClick();
            }
            else if (approveStatus == "N")
            {
                myTimer.Stop();
                myApprove = false;
                DeleteRequest();
                CYDETOR.Application.AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.InfoMessage_RequestRejected));
                sbtnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Runs on every close path (OK, Cancel or the close box), so no request row is left
        /// behind.
        /// </summary>
        private void FormViolateCreditLimit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DeleteRequest();
        }

        /// <summary>
        /// Does nothing once approved or while a request is pending. Unlike CheckIsBlock, it shows
        /// no warning when the request fails.
        /// </summary>
        private void sbtnRequestAgain_Click(object sender, System.EventArgs e)
        {
            if (myApprove) return;
            if (myWaitingApprove) return;
            if (RequestRemoteApproval() > 0)
            {
                myTimer.Start();
            }
        }

        /// <summary>
        /// Passes when authentication succeeds and the user either holds the approval right or has
        /// an increment large enough. For example, with outstanding 12,000, an original limit of
        /// 10,000 and 15%, the allowance is 11,500, which leaves an excess of 500, so the check is
        /// refused. At 25% the excess is -500, so it passes.
        /// </summary>
        private bool CheckForPassword()
        {
            if (UserAuthentication.Authenticate(myDocument.Command.DBSetting, textEditUserName.Text, textEditPassword.Text) == null)
            {
                CYDETOR.Application.AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.ErrorMessage_InvalidUsernamePassword));
                return false;
            }

            if (myUserAuthentication.AccessRight.IsAccessibleByUserID(textEditUserName.Text, "SYS_CC_APPROVE_SALES_CREDIT_LIMIT"))
            {
                myApprove = true;
                return true;
            }

            decimal creditLimitIncrementPercentage = 0;
            // A missing user row leaves the percentage at 0, so only the original limit is
            // allowed.
            object obj = myCreditControl.DBSetting.ExecuteScalar("SELECT SalesCreditLimitIncrementPercentage FROM Users WHERE UserID=?", textEditUserName.Text);
            if (obj != null)
                creditLimitIncrementPercentage = CYDETOR.Data.Convert.ToDecimal(obj);

            decimal excessLimit = myCreditControl.DebtorCreditLimitOutstanding - myCreditControl.OriginalCreditLimit * (1 + creditLimitIncrementPercentage / 100);
            
            if (excessLimit <= 0)
            {
                myApprove = true;
                return true;
            }

            string msg = Localizer.GetString(SalesCommonStringId.ErrorMessage_NoPermissionToApproveCreditLimitViolation,
                myDecimalSetting.FormatCurrency(excessLimit));
            AppMessage.ShowWarningMessage(this, msg);
            return false;
        }

        /// <summary>
        /// The button's DialogResult is OK, so setting DialogResult to None on each failure keeps
        /// the dialog open. In local mode both fields are required. In remote mode credentials are
        /// checked only when both are non-blank, and otherwise a remote approval must already
        /// exist.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            if (!myIsRemoteCreditControlEnable)
            {
                if (textEditUserName.Text.Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.InfoMessage_UserName));
                    this.DialogResult = DialogResult.None;
                    return;
                }
                if (textEditPassword.Text.Length == 0)
                {
                    AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.InfoMessage_Password));
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            if (!myApprove)
            {
                if (textEditUserName.Text.Trim().Length > 0 && textEditPassword.Text.Trim().Length > 0)
                {
                    if (!CheckForPassword())
                    {
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            if (!myApprove)
            {
                AppMessage.ShowWarningMessage(this, Localizer.GetString(SalesCommonStringId.InfoMessage_DocumentNotYetApproved));
                this.DialogResult = DialogResult.None;
                return;
            }

            // myUserID is filled only by a remote approval, so its length selects between the
            // remote and local descriptions.
            string desp;
            if (myUserID.Length > 0)
                desp = Localizer.GetString(SalesCommonStringId.ApprovedCreditLimitRemotely, CYDETOR.TelroNex.Document.DocumentType.DocTypeToString(myDocument.DocType), myDocument.DocNo.ToString(), lExceededCredit.Text, myUserID);
            else
                desp = Localizer.GetString(SalesCommonStringId.ApprovedCreditLimitLocally, CYDETOR.TelroNex.Document.DocumentType.DocTypeToString(myDocument.DocType), myDocument.DocNo.ToString(), lExceededCredit.Text, textEditUserName.Text);

            // The approval is written to the audit cache against the document's type and key only
            // after every check has passed.
            myDocument.AuditTrail.LogToCacheTable(myDocument.DocType, myDocument.DocKey,
                AuditTrail.EventType.Approve, Localizer.GetString(CommonStringId.ApproveCreditLimit), desp);
        }

        /// <summary>
        /// Remote control is on only when module dependence is kept and the licensed module enables
        /// it. Otherwise the waiting UI is hidden and label2 shows the credit-violation message
        /// instead.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController mc = myModuleControl.ModuleController;
            if (myIsRemoteCreditControlDepandModule)
                myIsRemoteCreditControlEnable = mc.RemoteCreditControl.Enable;
            else
                myIsRemoteCreditControlEnable = false;

            if (!myIsRemoteCreditControlEnable)
            {
                labelWaiting.Visible = false;
                progressBarWaiting.Visible = false;
                sbtnRequestAgain.Visible = false;
                label2.Text = Localizer.GetString(SalesCommonStringId.InfoMessage_CreditLimitViolation);
            }
        }

        /// <summary>
        /// Returns the checkbox state even when the checkbox is hidden.
        /// </summary>
        public bool IsKeepActionForSub
        {
            get { return chkedtKeepActionToSub.Checked; }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The timer is not part of components, so it is released here separately, whatever the
            // disposing flag is.
            if (myTimer != null)
            {
                myTimer.Dispose();
            }
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.Invoicing.Sales.FormViolateCreditLimit));
            this.label1 = new System.Windows.Forms.Label();
            this.lDebtorCode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lDebtorName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lOutstandingAmt1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lCreditLimit = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lExceededCredit = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.label10 = new System.Windows.Forms.Label();
            this.lOutstandingAmt2 = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.lSOOutstanding = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lDOOutstanding = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lAROutstanding = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lPDCheque = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.progressBarWaiting = new System.Windows.Forms.ProgressBar();
            this.labelWaiting = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.sbtnRequestAgain = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtKeepActionToSub = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lAdjustedCreditLimit = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lCreditLimitIncrementPercentage = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lDebtorCode
            // 
            resources.ApplyResources(this.lDebtorCode, "lDebtorCode");
            this.lDebtorCode.ForeColor = System.Drawing.Color.Blue;
            this.lDebtorCode.Name = "lDebtorCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lDebtorName
            // 
            resources.ApplyResources(this.lDebtorName, "lDebtorName");
            this.lDebtorName.ForeColor = System.Drawing.Color.Blue;
            this.lDebtorName.Name = "lDebtorName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lOutstandingAmt1
            // 
            resources.ApplyResources(this.lOutstandingAmt1, "lOutstandingAmt1");
            this.lOutstandingAmt1.ForeColor = System.Drawing.Color.Green;
            this.lOutstandingAmt1.Name = "lOutstandingAmt1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lCreditLimit
            // 
            resources.ApplyResources(this.lCreditLimit, "lCreditLimit");
            this.lCreditLimit.ForeColor = System.Drawing.Color.Blue;
            this.lCreditLimit.Name = "lCreditLimit";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lExceededCredit
            // 
            resources.ApplyResources(this.lExceededCredit, "lExceededCredit");
            this.lExceededCredit.ForeColor = System.Drawing.Color.Red;
            this.lExceededCredit.Name = "lExceededCredit";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("groupBox1.Appearance.ForeColor")));
            this.groupBox1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupBox1.Appearance.GradientMode")));
            this.groupBox1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("groupBox1.Appearance.Image")));
            this.groupBox1.Appearance.Options.UseForeColor = true;
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lOutstandingAmt2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.lSOOutstanding);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.lDOOutstanding);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.lAROutstanding);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.lPDCheque);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Name = "groupBox1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lOutstandingAmt2
            // 
            resources.ApplyResources(this.lOutstandingAmt2, "lOutstandingAmt2");
            this.lOutstandingAmt2.ForeColor = System.Drawing.Color.Green;
            this.lOutstandingAmt2.Name = "lOutstandingAmt2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panel1.Appearance.BackColor")));
            this.panel1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panel1.Appearance.GradientMode")));
            this.panel1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panel1.Appearance.Image")));
            this.panel1.Appearance.Options.UseBackColor = true;
            this.panel1.Name = "panel1";
            // 
            // lSOOutstanding
            // 
            resources.ApplyResources(this.lSOOutstanding, "lSOOutstanding");
            this.lSOOutstanding.ForeColor = System.Drawing.Color.Green;
            this.lSOOutstanding.Name = "lSOOutstanding";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lDOOutstanding
            // 
            resources.ApplyResources(this.lDOOutstanding, "lDOOutstanding");
            this.lDOOutstanding.ForeColor = System.Drawing.Color.Green;
            this.lDOOutstanding.Name = "lDOOutstanding";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // lAROutstanding
            // 
            resources.ApplyResources(this.lAROutstanding, "lAROutstanding");
            this.lAROutstanding.ForeColor = System.Drawing.Color.Green;
            this.lAROutstanding.Name = "lAROutstanding";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lPDCheque
            // 
            resources.ApplyResources(this.lPDCheque, "lPDCheque");
            this.lPDCheque.ForeColor = System.Drawing.Color.Green;
            this.lPDCheque.Name = "lPDCheque";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // progressBarWaiting
            // 
            resources.ApplyResources(this.progressBarWaiting, "progressBarWaiting");
            this.progressBarWaiting.Name = "progressBarWaiting";
            // 
            // labelWaiting
            // 
            resources.ApplyResources(this.labelWaiting, "labelWaiting");
            this.labelWaiting.Name = "labelWaiting";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textEditUserName
            // 
            resources.ApplyResources(this.textEditUserName, "textEditUserName");
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Properties.AccessibleDescription = resources.GetString("textEditUserName.Properties.AccessibleDescription");
            this.textEditUserName.Properties.AccessibleName = resources.GetString("textEditUserName.Properties.AccessibleName");
            this.textEditUserName.Properties.AutoHeight = ((bool)(resources.GetObject("textEditUserName.Properties.AutoHeight")));
            this.textEditUserName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditUserName.Properties.Mask.AutoComplete")));
            this.textEditUserName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.BeepOnError")));
            this.textEditUserName.Properties.Mask.EditMask = resources.GetString("textEditUserName.Properties.Mask.EditMask");
            this.textEditUserName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.IgnoreMaskBlank")));
            this.textEditUserName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditUserName.Properties.Mask.MaskType")));
            this.textEditUserName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditUserName.Properties.Mask.PlaceHolder")));
            this.textEditUserName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.SaveLiteral")));
            this.textEditUserName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.ShowPlaceHolders")));
            this.textEditUserName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditUserName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditUserName.Properties.NullValuePrompt = resources.GetString("textEditUserName.Properties.NullValuePrompt");
            this.textEditUserName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditUserName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnRequestAgain
            // 
            resources.ApplyResources(this.sbtnRequestAgain, "sbtnRequestAgain");
            this.sbtnRequestAgain.Name = "sbtnRequestAgain";
            this.sbtnRequestAgain.Click += new System.EventHandler(this.sbtnRequestAgain_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtKeepActionToSub);
            this.panelControl1.Controls.Add(this.label17);
            this.panelControl1.Controls.Add(this.label13);
            this.panelControl1.Controls.Add(this.label15);
            this.panelControl1.Controls.Add(this.lAdjustedCreditLimit);
            this.panelControl1.Controls.Add(this.label11);
            this.panelControl1.Controls.Add(this.lCreditLimitIncrementPercentage);
            this.panelControl1.Controls.Add(this.progressBarWaiting);
            this.panelControl1.Controls.Add(this.labelWaiting);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.textEditUserName);
            this.panelControl1.Controls.Add(this.sbtnRequestAgain);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lDebtorCode);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.lDebtorName);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lOutstandingAmt1);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.lCreditLimit);
            this.panelControl1.Controls.Add(this.label9);
            this.panelControl1.Controls.Add(this.lExceededCredit);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.textEditPassword);
            this.panelControl1.Name = "panelControl1";
            // 
            // chkedtKeepActionToSub
            // 
            resources.ApplyResources(this.chkedtKeepActionToSub, "chkedtKeepActionToSub");
            this.chkedtKeepActionToSub.Name = "chkedtKeepActionToSub";
            this.chkedtKeepActionToSub.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Name = "label17";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Name = "label13";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lAdjustedCreditLimit
            // 
            resources.ApplyResources(this.lAdjustedCreditLimit, "lAdjustedCreditLimit");
            this.lAdjustedCreditLimit.ForeColor = System.Drawing.Color.Blue;
            this.lAdjustedCreditLimit.Name = "lAdjustedCreditLimit";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // lCreditLimitIncrementPercentage
            // 
            resources.ApplyResources(this.lCreditLimitIncrementPercentage, "lCreditLimitIncrementPercentage");
            this.lCreditLimitIncrementPercentage.ForeColor = System.Drawing.Color.Blue;
            this.lCreditLimitIncrementPercentage.Name = "lCreditLimitIncrementPercentage";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textEditPassword
            // 
            resources.ApplyResources(this.textEditPassword, "textEditPassword");
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.AccessibleDescription = resources.GetString("textEditPassword.Properties.AccessibleDescription");
            this.textEditPassword.Properties.AccessibleName = resources.GetString("textEditPassword.Properties.AccessibleName");
            this.textEditPassword.Properties.AutoHeight = ((bool)(resources.GetObject("textEditPassword.Properties.AutoHeight")));
            this.textEditPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditPassword.Properties.Mask.AutoComplete")));
            this.textEditPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.BeepOnError")));
            this.textEditPassword.Properties.Mask.EditMask = resources.GetString("textEditPassword.Properties.Mask.EditMask");
            this.textEditPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.IgnoreMaskBlank")));
            this.textEditPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditPassword.Properties.Mask.MaskType")));
            this.textEditPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditPassword.Properties.Mask.PlaceHolder")));
            this.textEditPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.SaveLiteral")));
            this.textEditPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.ShowPlaceHolders")));
            this.textEditPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditPassword.Properties.NullValuePrompt = resources.GetString("textEditPassword.Properties.NullValuePrompt");
            this.textEditPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditPassword.Properties.PasswordChar = '*';
            // 
            // FormViolateCreditLimit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormViolateCreditLimit";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormViolateCreditLimit_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owned by the designer code and disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkedtKeepActionToSub;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnRequestAgain;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lAdjustedCreditLimit;
        private System.Windows.Forms.Label lCreditLimitIncrementPercentage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelWaiting;
        private System.Windows.Forms.Label lAROutstanding;
        private System.Windows.Forms.Label lCreditLimit;
        private System.Windows.Forms.Label lDebtorCode;
        private System.Windows.Forms.Label lDebtorName;
        private System.Windows.Forms.Label lDOOutstanding;
        private System.Windows.Forms.Label lExceededCredit;
        private System.Windows.Forms.Label lOutstandingAmt1;
        private System.Windows.Forms.Label lOutstandingAmt2;
        private System.Windows.Forms.Label lPDCheque;
        private System.Windows.Forms.Label lSOOutstanding;
        private System.Windows.Forms.ProgressBar progressBarWaiting;

        /// <summary>
        /// Defaults to false and is set only by the four-argument constructor.
        /// </summary>
        private bool myKeepActionForSubVisible;

        #region Program Settings

        /// <summary>
        /// Filled in Init through GetOrCreate from the document command's DBSetting.
        /// </summary>
        protected DecimalSetting myDecimalSetting = null;
        protected GeneralSetting myGeneralSetting = null;
        protected UserAuthentication myUserAuthentication = null;
        protected ModuleControl myModuleControl = null;

        #endregion
    }
}
