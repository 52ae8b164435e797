/*
 * Dialog that edits a credit limit, an overdue limit and, for each of five document types (QT, SO,
 * DO, IV, CS), a block status code and block message, and returns them through read-only
 * properties after OK. On load, BindDataControls spreads each stored status code over two combo
 * boxes, a radio group and a check box, then chooses between an all-documents panel (groupBox2)
 * and a per-document panel (groupBox1). The all-documents controls only copy their values into the
 * per-document controls, so the per-document controls are what okButton_Click reads.
 * okButton_Click folds each document's controls back into one code and message, and a context menu
 * opens password dialogs.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	/// <summary>
	/// Fixed-size modal dialog; because okButton has DialogResult.OK, the form closes after
	/// okButton_Click has filled the fields, and the caller then reads the properties.
	/// </summary>
	public class FormMultipleDebtorCreditControl : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEditCS;
        private DevExpress.XtraEditors.CheckEdit checkEditDO;
        private DevExpress.XtraEditors.CheckEdit checkEditIV;
        private DevExpress.XtraEditors.CheckEdit checkEditQT;
        private DevExpress.XtraEditors.CheckEdit checkEditSO;
        /// <summary>
        /// Each "1" combo holds the index from DebtorEntity.GetCreditStatus and each "2" combo the
        /// index from GetOverdueStatus, and every one of them has three items.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAllDocBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAllDocBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCSBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCSBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDOBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDOBlockStatus2;
        /// <summary>
        /// Index 0 shows the all-documents panel (groupBox2), index 1 the per-document panel
        /// (groupBox1).
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCreditControl;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxIVBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxIVBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxQTBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxQTBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSOBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSOBlockStatus2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Index 0 clears all five check boxes, 1 applies the same two status combos to every
        /// document, 2 applies the same message to every document, and -1 stands for mixed
        /// settings.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupAllDoc;
        private DevExpress.XtraEditors.RadioGroup radioGroupCS;
        private DevExpress.XtraEditors.RadioGroup radioGroupDO;
        private DevExpress.XtraEditors.RadioGroup radioGroupIV;
        private DevExpress.XtraEditors.RadioGroup radioGroupQT;
        private DevExpress.XtraEditors.RadioGroup radioGroupSO;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        /// <summary>
        /// Hidden in the Load handler, so its context menu is only reachable if the button is made
        /// visible again.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton passwordButton;
        private DevExpress.XtraEditors.TextEdit textEditAllDocBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditCreditLimit;
        private DevExpress.XtraEditors.TextEdit textEditCSBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditDOBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditIVBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditOverdueLimit;
        private DevExpress.XtraEditors.TextEdit textEditQTBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditSOBlockMessage;
        /// <summary>
        /// Opened under passwordButton; menuItem1 sets all five passwords at once and menuItem2 to
        /// menuItem6 set one document each, while menuItem7 has no Click handler.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxCS;
        private System.Windows.Forms.GroupBox groupBoxDO;
        private System.Windows.Forms.GroupBox groupBoxIV;
        private System.Windows.Forms.GroupBox groupBoxQT;
        private System.Windows.Forms.GroupBox groupBoxSO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelAllDocBlockMessage;
        private System.Windows.Forms.Label labelAllDocBlockStatus1;
        private System.Windows.Forms.Label labelAllDocBlockStatus2;
        private System.Windows.Forms.Label labelCSBlockMessage;
        private System.Windows.Forms.Label labelCSBlockStatus1;
        private System.Windows.Forms.Label labelCSBlockStatus2;
        private System.Windows.Forms.Label labelDOBlockMessage;
        private System.Windows.Forms.Label labelDOBlockStatus1;
        private System.Windows.Forms.Label labelDOBlockStatus2;
        private System.Windows.Forms.Label labelIVBlockMessage;
        private System.Windows.Forms.Label labelIVBlockStatus1;
        private System.Windows.Forms.Label labelIVBlockStatus2;
        private System.Windows.Forms.Label labelQTBlockMessage;
        private System.Windows.Forms.Label labelQTBlockStatus1;
        private System.Windows.Forms.Label labelQTBlockStatus2;
        private System.Windows.Forms.Label labelSOBlockMessage;
        private System.Windows.Forms.Label labelSOBlockStatus1;
        private System.Windows.Forms.Label labelSOBlockStatus2;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;

        /// <summary>
        /// Passed to FormControlUtil in InitForm and to every FormSetPassword dialog.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Only okButton_Click assigns these values, so BindDataControls shows the defaults (zero)
        /// when the form loads.
        /// </summary>
        private decimal myCreditLimit;
        private decimal myOverdueLimit;
        /// <summary>
        /// One block status code per document type, built by DebtorEntity.GetBlockStatusCode and
        /// read back through GetCreditStatus, GetOverdueStatus and IsSuspend.
        /// </summary>
        private int myQTBlockStatus;
        private int mySOBlockStatus;
        private int myDOBlockStatus;
        private int myIVBlockStatus;
        private int myCSBlockStatus;

        /// <summary>
        /// Results of the dialog, meaningful only after OK, since the fields change only in
        /// okButton_Click.
        /// </summary>
        public decimal CreditLimit { get { return myCreditLimit; } }
        public decimal OverdueLimit { get { return myOverdueLimit; } }
        public int QTBlockStatus { get { return myQTBlockStatus; } }
        public string QTBlockMessage { get { return myQTBlockMessage; } }
        public int SOBlockStatus { get { return mySOBlockStatus; } }
        public string SOBlockMessage { get { return mySOBlockMessage; } }
        public int DOBlockStatus { get { return myDOBlockStatus; } }
        public string DOBlockMessage { get { return myDOBlockMessage; } }
        public int IVBlockStatus { get { return myIVBlockStatus; } }
        public string IVBlockMessage { get { return myIVBlockMessage; } }
        public int CSBlockStatus { get { return myCSBlockStatus; } }
        public string CSBlockMessage { get { return myCSBlockMessage; } }

        /// <summary>
        /// Start empty rather than null so BindDataControls puts empty text into the message
        /// editors.
        /// </summary>
        private string myQTBlockMessage = string.Empty;
        private string mySOBlockMessage = string.Empty;
        private string myDOBlockMessage = string.Empty;
        private string myIVBlockMessage = string.Empty;
        private string myCSBlockMessage = string.Empty;

        /// <summary>
        /// The DB setting is stored before InitializeComponent so it is available to later Load
        /// logic.
        /// </summary>
        public FormMultipleDebtorCreditControl(DBSetting dbSetting)
            : base()
        {
            myDBSetting = dbSetting;
            InitializeComponent();
            // Runs only after the designer code has created every control.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        /// <summary>
        /// Called once from the Load handler; values go into the editors first and only then are
        /// the two limit fields registered as currency fields and the controls initialized.
        /// </summary>
        private void InitForm()
        {
            this.BindDataControls();
            XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("CreditLimit", "Currency");
            formControlUtil.AddField("OverdueLimit", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Pushes the stored fields into the controls; each assignment to SelectedIndex or Checked
        /// can raise the matching event handler, which updates visibility and layout.
        /// </summary>
        private void BindDataControls()
        {
            textEditCreditLimit.EditValue = myCreditLimit;
            textEditOverdueLimit.EditValue = myOverdueLimit;

            int QTCreditStatus = myQTBlockStatus;
            int SOCreditStatus = mySOBlockStatus;
            int DOCreditStatus = myDOBlockStatus;
            int IVCreditStatus = myIVBlockStatus;
            int CSCreditStatus = myCSBlockStatus;

            string QTMessage = myQTBlockMessage;
            string SOMessage = mySOBlockMessage;
            string DOMessage = myDOBlockMessage;
            string IVMessage = myIVBlockMessage;
            string CSMessage = myCSBlockMessage;

            // The stored code is decoded into two combo indices, the credit part and the overdue
            // part.
            comboBoxQTBlockStatus1.SelectedIndex = DebtorEntity.GetCreditStatus(QTCreditStatus);
            comboBoxSOBlockStatus1.SelectedIndex =  DebtorEntity.GetCreditStatus(SOCreditStatus);
            comboBoxDOBlockStatus1.SelectedIndex =  DebtorEntity.GetCreditStatus(DOCreditStatus);
            comboBoxIVBlockStatus1.SelectedIndex =  DebtorEntity.GetCreditStatus(IVCreditStatus);
            comboBoxCSBlockStatus1.SelectedIndex =  DebtorEntity.GetCreditStatus(CSCreditStatus);

            comboBoxQTBlockStatus2.SelectedIndex = DebtorEntity.GetOverdueStatus(QTCreditStatus);
            comboBoxSOBlockStatus2.SelectedIndex = DebtorEntity.GetOverdueStatus(SOCreditStatus);
            comboBoxDOBlockStatus2.SelectedIndex = DebtorEntity.GetOverdueStatus(DOCreditStatus);
            comboBoxIVBlockStatus2.SelectedIndex = DebtorEntity.GetOverdueStatus(IVCreditStatus);
            comboBoxCSBlockStatus2.SelectedIndex = DebtorEntity.GetOverdueStatus(CSCreditStatus);

            textEditQTBlockMessage.Text = QTMessage;
            textEditSOBlockMessage.Text = SOMessage;
            textEditDOBlockMessage.Text = DOMessage;
            textEditIVBlockMessage.Text = IVMessage;
            textEditCSBlockMessage.Text = CSMessage;

            // Radio index 1 means suspended (show the message), index 0 means use the status
            // combos.
            radioGroupQT.SelectedIndex = DebtorEntity.IsSuspend(QTCreditStatus) ? 1 : 0;
            radioGroupSO.SelectedIndex = DebtorEntity.IsSuspend(SOCreditStatus) ? 1 : 0;
            radioGroupDO.SelectedIndex = DebtorEntity.IsSuspend(DOCreditStatus) ? 1 : 0;
            radioGroupIV.SelectedIndex = DebtorEntity.IsSuspend(IVCreditStatus) ? 1 : 0;
            radioGroupCS.SelectedIndex = DebtorEntity.IsSuspend(CSCreditStatus) ? 1 : 0;

            // A code of 0 counts as "no block", so that document's check box is cleared and,
            // through its CheckedChanged handler, its group box hidden.
            checkEditQT.Checked = QTCreditStatus != 0;
            checkEditSO.Checked = SOCreditStatus != 0;
            checkEditDO.Checked = DOCreditStatus != 0;
            checkEditIV.Checked = IVCreditStatus != 0;
            checkEditCS.Checked = CSCreditStatus != 0;

            // The all-documents view (index 0) is chosen only when all five codes are equal and,
            // for suspended codes, all five messages are equal too; for example five equal codes
            // that are not suspended select 0.
            if (QTCreditStatus == SOCreditStatus && SOCreditStatus == DOCreditStatus && DOCreditStatus == IVCreditStatus && IVCreditStatus == CSCreditStatus)
            {
                if (!DebtorEntity.IsSuspend(QTCreditStatus))
                {
                    comboBoxEditCreditControl.SelectedIndex = 0;
                }
                else
                {
                    if (QTMessage == SOMessage && SOMessage == DOMessage && DOMessage == IVMessage && IVMessage == CSMessage)
                    {
                        comboBoxEditCreditControl.SelectedIndex = 0;
                    }
                }
            }
            // Anything not set to 0 above, including an unset index of -1, falls back to the
            // per-document view.
            if (comboBoxEditCreditControl.SelectedIndex != 0)
            {
                comboBoxEditCreditControl.SelectedIndex = 1;
            }
        }

		/// <summary>
		/// Load runs InitForm, which binds the data and lets the view combo pick the panel.
		/// </summary>
		private void FormMultipleDebtorCreditControl_Load(object sender, System.EventArgs e)
		{
            InitForm();
            passwordButton.Visible = false;
		}

        /// <summary>
        /// Swaps the two panels, resizes the form to fit the visible one, and, for the
        /// all-documents view, works out which all-documents option matches the current
        /// per-document controls.
        /// </summary>
        private void comboBoxEditCreditControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxEditCreditControl.SelectedIndex == 0)
            {
                groupBox1.Visible = false;
                groupBox2.Visible = true;
                // Height is groupBox2's bottom plus the OK button's height plus a 44-pixel margin;
                // for example a bottom of 200 with a 23-pixel button gives 267.
                this.Size = new Size(this.Width, groupBox2.Bottom + okButton.Height + 44);
                // No document checked matches the "clear all" option.
                if (!checkEditQT.Checked && !checkEditSO.Checked && !checkEditDO.Checked && !checkEditIV.Checked && !checkEditCS.Checked)
                {
                    radioGroupAllDoc.SelectedIndex = 0;
                }
                else if (checkEditQT.Checked && checkEditSO.Checked && checkEditDO.Checked && checkEditIV.Checked && checkEditCS.Checked)
                {
                    // A shared option is possible only when every document is checked and all five
                    // radio groups agree.
                    if (radioGroupQT.SelectedIndex == radioGroupSO.SelectedIndex && radioGroupSO.SelectedIndex == radioGroupDO.SelectedIndex 
                        && radioGroupDO.SelectedIndex == radioGroupIV.SelectedIndex && radioGroupIV.SelectedIndex == radioGroupCS.SelectedIndex)
                    {
                        if (radioGroupQT.SelectedIndex == 0)
                        {
                            // Each document's two combo indices are packed into one number so that
                            // equality of both can be tested at once; each combo has three items,
                            // so indices 2 and 1 give 2 * 3 + 1 = 7 and the values 0 to 8 stay
                            // distinct.
                            int QTCreditStatus = comboBoxQTBlockStatus1.SelectedIndex * 3 + comboBoxQTBlockStatus2.SelectedIndex;
                            int SOCreditStatus = comboBoxSOBlockStatus1.SelectedIndex * 3 + comboBoxSOBlockStatus2.SelectedIndex;
                            int DOCreditStatus = comboBoxDOBlockStatus1.SelectedIndex * 3 + comboBoxDOBlockStatus2.SelectedIndex;
                            int IVCreditStatus = comboBoxIVBlockStatus1.SelectedIndex * 3 + comboBoxIVBlockStatus2.SelectedIndex;
                            int CSCreditStatus = comboBoxCSBlockStatus1.SelectedIndex * 3 + comboBoxCSBlockStatus2.SelectedIndex;
                            if (QTCreditStatus == SOCreditStatus && SOCreditStatus == DOCreditStatus && DOCreditStatus == IVCreditStatus && IVCreditStatus == CSCreditStatus)
                            {
                                // The shared combos are filled before the radio is set, so when
                                // the radio handler runs its case 1 pushes these same values back
                                // to every document.
                                comboBoxAllDocBlockStatus1.SelectedIndex = comboBoxQTBlockStatus1.SelectedIndex;
                                comboBoxAllDocBlockStatus2.SelectedIndex = comboBoxQTBlockStatus2.SelectedIndex;
                                radioGroupAllDoc.SelectedIndex = 1;
                            }
                            else
                            {
                                // -1 leaves no all-documents option selected, and the radio
                                // handler then returns early without overwriting the differing
                                // per-document values.
                                radioGroupAllDoc.SelectedIndex = -1;
                            }
                        }
                        else
                        {
                            if (textEditQTBlockMessage.Text == textEditSOBlockMessage.Text && textEditSOBlockMessage.Text == textEditDOBlockMessage.Text
                                && textEditDOBlockMessage.Text == textEditIVBlockMessage.Text && textEditIVBlockMessage.Text == textEditCSBlockMessage.Text)
                            {
                                // Copied before selecting index 2 for the same reason: the radio
                                // handler then re-applies this message to every document.
                                textEditAllDocBlockMessage.EditValue = textEditQTBlockMessage.EditValue;
                                radioGroupAllDoc.SelectedIndex = 2;
                            }
                            else
                            {
                                radioGroupAllDoc.SelectedIndex = -1;
                            }
                        }
                    }
                    else
                    {
                        radioGroupAllDoc.SelectedIndex = -1;
                    }
                }
                else
                {
                    radioGroupAllDoc.SelectedIndex = -1;
                }
            }
            else
            {
                groupBox2.Visible = false;
                groupBox1.Visible = true;
                // The per-document height is measured from groupBox2's top plus groupBox1's
                // height, with the same button height and 44-pixel margin.
                this.Size = new Size(this.Width, groupBox2.Top + groupBox1.Height + okButton.Height + 44);
            }
            // Re-centres the dialog because its height has just changed.
            this.CenterToParent();
        }

        /// <summary>
        /// Shows the editors that belong to the chosen option and then writes that option into all
        /// five document sections.
        /// </summary>
        private void radioGroupAllDoc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            {
                bool visible = radioGroupAllDoc.SelectedIndex == 1;
                comboBoxAllDocBlockStatus1.Visible = visible;
                labelAllDocBlockStatus1.Visible = visible;
                comboBoxAllDocBlockStatus2.Visible = visible;
                labelAllDocBlockStatus2.Visible = visible;
            }
            {
                bool visible = radioGroupAllDoc.SelectedIndex == 2;
                textEditAllDocBlockMessage.Visible = visible;
                labelAllDocBlockMessage.Visible = visible;
            }
            // With -1 (mixed settings) only the visibility changes; the per-document controls keep
            // their own values.
            if (radioGroupAllDoc.SelectedIndex == -1)
            {
                return;
            }
            {
                // Option 0 clears every document check box and options 1 and 2 set them all, which
                // also toggles each group box through its CheckedChanged handler.
                bool UnCheck = radioGroupAllDoc.SelectedIndex == 0;
                checkEditQT.Checked = !UnCheck;
                checkEditSO.Checked = !UnCheck;
                checkEditDO.Checked = !UnCheck;
                checkEditIV.Checked = !UnCheck;
                checkEditCS.Checked = !UnCheck;
            }
            switch (radioGroupAllDoc.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                    radioGroupQT.SelectedIndex = 0;
                    radioGroupSO.SelectedIndex = 0;
                    radioGroupDO.SelectedIndex = 0;
                    radioGroupIV.SelectedIndex = 0;
                    radioGroupCS.SelectedIndex = 0;
                    // The combo handlers ignore their arguments, so calling them directly with
                    // null copies the shared indices into every document.
                    comboBoxAllDocBlockStatus1_SelectedIndexChanged(null, null);
                    comboBoxAllDocBlockStatus2_SelectedIndexChanged(null, null);
                    break;
                case 2:
                    radioGroupQT.SelectedIndex = 1;
                    radioGroupSO.SelectedIndex = 1;
                    radioGroupDO.SelectedIndex = 1;
                    radioGroupIV.SelectedIndex = 1;
                    radioGroupCS.SelectedIndex = 1;
                    // Same direct call for the message; the handler ignores sender and e.
                    textEditAllDocBlockMessage_EditValueChanged(null, null);
                    break;
            }
        }
        /// <summary>
        /// Copies the shared message into all five document message editors on every edit, so they
        /// remain identical while the all-documents view is in use.
        /// </summary>
        private void textEditAllDocBlockMessage_EditValueChanged(object sender, System.EventArgs e)
        {
            object messageValue = textEditAllDocBlockMessage.EditValue;
            textEditQTBlockMessage.EditValue = messageValue;
            textEditSOBlockMessage.EditValue = messageValue;
            textEditDOBlockMessage.EditValue = messageValue;
            textEditIVBlockMessage.EditValue = messageValue;
            textEditCSBlockMessage.EditValue = messageValue;
        }

        /// <summary>
        /// Copies the shared credit-status index into all five "1" combos; a -1 index would clear
        /// them too.
        /// </summary>
        private void comboBoxAllDocBlockStatus1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxAllDocBlockStatus1.SelectedIndex;
            comboBoxQTBlockStatus1.SelectedIndex = index;
            comboBoxSOBlockStatus1.SelectedIndex = index;
            comboBoxDOBlockStatus1.SelectedIndex = index;
            comboBoxIVBlockStatus1.SelectedIndex = index;
            comboBoxCSBlockStatus1.SelectedIndex = index;
        }

        private void comboBoxAllDocBlockStatus2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = comboBoxAllDocBlockStatus2.SelectedIndex;
            comboBoxQTBlockStatus2.SelectedIndex = index;
            comboBoxSOBlockStatus2.SelectedIndex = index;
            comboBoxDOBlockStatus2.SelectedIndex = index;
            comboBoxIVBlockStatus2.SelectedIndex = index;
            comboBoxCSBlockStatus2.SelectedIndex = index;
        }

        /// <summary>
        /// Reads the new state from sender, so it expects to be raised by its own check box.
        /// </summary>
        private void checkEditQT_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxQT.Visible = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void checkEditSO_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxSO.Visible = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void checkEditDO_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxDO.Visible = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void checkEditIV_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxIV.Visible = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void checkEditCS_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxCS.Visible = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        /// <summary>
        /// Index 0 shows the status combos and hides the message; any other index, including -1,
        /// shows the message instead.
        /// </summary>
        private void radioGroupQT_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool visible = radioGroupQT.SelectedIndex == 0;
            comboBoxQTBlockStatus1.Visible = visible;
            labelQTBlockStatus1.Visible = visible;
            comboBoxQTBlockStatus2.Visible = visible;
            labelQTBlockStatus2.Visible = visible;
            textEditQTBlockMessage.Visible = !visible;
            labelQTBlockMessage.Visible = !visible;
        }

        private void radioGroupSO_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool visible = radioGroupSO.SelectedIndex == 0;
            comboBoxSOBlockStatus1.Visible = visible;
            labelSOBlockStatus1.Visible = visible;
            comboBoxSOBlockStatus2.Visible = visible;
            labelSOBlockStatus2.Visible = visible;
            textEditSOBlockMessage.Visible = !visible;
            labelSOBlockMessage.Visible = !visible;
        }
        private void radioGroupDO_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool visible = radioGroupDO.SelectedIndex == 0;
            comboBoxDOBlockStatus1.Visible = visible;
            labelDOBlockStatus1.Visible = visible;
            comboBoxDOBlockStatus2.Visible = visible;
            labelDOBlockStatus2.Visible = visible;
            textEditDOBlockMessage.Visible = !visible;
            labelDOBlockMessage.Visible = !visible;
        }
        private void radioGroupIV_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool visible = radioGroupIV.SelectedIndex == 0;
            comboBoxIVBlockStatus1.Visible = visible;
            labelIVBlockStatus1.Visible = visible;
            comboBoxIVBlockStatus2.Visible = visible;
            labelIVBlockStatus2.Visible = visible;
            textEditIVBlockMessage.Visible = !visible;
            labelIVBlockMessage.Visible = !visible;
        }
        private void radioGroupCS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool visible = radioGroupCS.SelectedIndex == 0;
            comboBoxCSBlockStatus1.Visible = visible;
            labelCSBlockStatus1.Visible = visible;
            comboBoxCSBlockStatus2.Visible = visible;
            labelCSBlockStatus2.Visible = visible;
            textEditCSBlockMessage.Visible = !visible;
            labelCSBlockMessage.Visible = !visible;
        }

		/// <summary>
		/// Collects the control state into the fields that the properties return; the dialog closes
		/// after this handler through the button's DialogResult.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
            #region OK Button_Click
            try
            {
                // If EditValue is null or not a decimal, the exception is swallowed and the
                // earlier value (zero on a fresh form) stays.
                myCreditLimit = decimal.Parse(textEditCreditLimit.EditValue.ToString());
            }
            catch (System.Exception)
            {
            }
            try
            {
                myOverdueLimit = decimal.Parse(textEditOverdueLimit.EditValue.ToString());
            }
            catch (System.Exception)
            {
            }

            // An unchecked document, the two combo indices and the suspend flag (radio index 1)
            // are combined into one code by DebtorEntity.GetBlockStatusCode.
            myQTBlockStatus = DebtorEntity.GetBlockStatusCode(checkEditQT.Checked, comboBoxQTBlockStatus1.SelectedIndex, comboBoxQTBlockStatus2.SelectedIndex, radioGroupQT.SelectedIndex == 1);
            // A message is kept only for a checked, suspended document; otherwise it is stored as
            // an empty string even if the editor still holds text.
            myQTBlockMessage = checkEditQT.Checked && radioGroupQT.SelectedIndex == 1 ? textEditQTBlockMessage.Text : "";

            mySOBlockStatus = DebtorEntity.GetBlockStatusCode(checkEditSO.Checked, comboBoxSOBlockStatus1.SelectedIndex, comboBoxSOBlockStatus2.SelectedIndex, radioGroupSO.SelectedIndex == 1);
            mySOBlockMessage = checkEditSO.Checked && radioGroupSO.SelectedIndex == 1 ? textEditSOBlockMessage.Text : "";

            myDOBlockStatus = DebtorEntity.GetBlockStatusCode(checkEditDO.Checked, comboBoxDOBlockStatus1.SelectedIndex, comboBoxDOBlockStatus2.SelectedIndex, radioGroupDO.SelectedIndex == 1);
            myDOBlockMessage = checkEditDO.Checked && radioGroupDO.SelectedIndex == 1 ? textEditDOBlockMessage.Text : "";

            myIVBlockStatus = DebtorEntity.GetBlockStatusCode(checkEditIV.Checked, comboBoxIVBlockStatus1.SelectedIndex, comboBoxIVBlockStatus2.SelectedIndex, radioGroupIV.SelectedIndex == 1);
            myIVBlockMessage = checkEditIV.Checked && radioGroupIV.SelectedIndex == 1 ? textEditIVBlockMessage.Text : "";

            myCSBlockStatus = DebtorEntity.GetBlockStatusCode(checkEditCS.Checked, comboBoxCSBlockStatus1.SelectedIndex, comboBoxCSBlockStatus2.SelectedIndex, radioGroupCS.SelectedIndex == 1);
            myCSBlockMessage = checkEditCS.Checked && radioGroupCS.SelectedIndex == 1 ? textEditCSBlockMessage.Text : "";
            #endregion
		}
        private void passwordButton_Click(object sender, System.EventArgs e)
        {
            // Drops the menu just below the button's left edge, in form coordinates.
            this.contextMenu1.Show(this, new Point(passwordButton.Left, passwordButton.Bottom));
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // A single dialog receives all five password registry IDs, so one entry sets the
            // password for every document type; the using block disposes the dialog after it
            // closes.
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetAllDocumentPassword), new BaseRegistryID[] {new TelroNex.RegistryID.PasswordID.QTPassword(),new TelroNex.RegistryID.PasswordID.SOPassword(),new TelroNex.RegistryID.PasswordID.DOPassword(),new TelroNex.RegistryID.PasswordID.IVPassword(),new TelroNex.RegistryID.PasswordID.CSPassword()}, myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Same dialog limited to the QT password ID; the SO, DO, IV and CS items below follow
            // this pattern with their own title and ID.
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetQuotationPassword), new TelroNex.RegistryID.PasswordID.QTPassword(), myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetSalesOrderPassword), new TelroNex.RegistryID.PasswordID.SOPassword(), myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetDeliveryOrderPassword), new TelroNex.RegistryID.PasswordID.DOPassword(), myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetInvoicePassword), new TelroNex.RegistryID.PasswordID.IVPassword(), myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword dlg = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetCashSalePassword), new TelroNex.RegistryID.PasswordID.CSPassword(), myDBSetting))
            {
                dlg.ShowDialog(this);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form is disposed last, after the designer container.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultipleDebtorCreditControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.textEditOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.passwordButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkEditCS = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIV = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditQT = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSO = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxCS = new System.Windows.Forms.GroupBox();
            this.textEditCSBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelCSBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxCSBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxCSBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelCSBlockStatus2 = new System.Windows.Forms.Label();
            this.labelCSBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupCS = new DevExpress.XtraEditors.RadioGroup();
            this.groupBoxIV = new System.Windows.Forms.GroupBox();
            this.textEditIVBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelIVBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxIVBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxIVBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelIVBlockStatus2 = new System.Windows.Forms.Label();
            this.labelIVBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupIV = new DevExpress.XtraEditors.RadioGroup();
            this.groupBoxDO = new System.Windows.Forms.GroupBox();
            this.textEditDOBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelDOBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxDOBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxDOBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDOBlockStatus2 = new System.Windows.Forms.Label();
            this.labelDOBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupDO = new DevExpress.XtraEditors.RadioGroup();
            this.groupBoxSO = new System.Windows.Forms.GroupBox();
            this.textEditSOBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelSOBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxSOBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxSOBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSOBlockStatus2 = new System.Windows.Forms.Label();
            this.labelSOBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupSO = new DevExpress.XtraEditors.RadioGroup();
            this.groupBoxQT = new System.Windows.Forms.GroupBox();
            this.textEditQTBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelQTBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxQTBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxQTBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelQTBlockStatus2 = new System.Windows.Forms.Label();
            this.labelQTBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupQT = new DevExpress.XtraEditors.RadioGroup();
            this.comboBoxEditCreditControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textEditAllDocBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelAllDocBlockMessage = new System.Windows.Forms.Label();
            this.comboBoxAllDocBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxAllDocBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAllDocBlockStatus2 = new System.Windows.Forms.Label();
            this.labelAllDocBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupAllDoc = new DevExpress.XtraEditors.RadioGroup();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOverdueLimit.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditQT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSO.Properties)).BeginInit();
            this.groupBoxCS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCSBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCSBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCS.Properties)).BeginInit();
            this.groupBoxIV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIVBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIVBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIVBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupIV.Properties)).BeginInit();
            this.groupBoxDO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDOBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDOBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDOBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDO.Properties)).BeginInit();
            this.groupBoxSO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSOBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSOBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSOBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSO.Properties)).BeginInit();
            this.groupBoxQT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditQTBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxQTBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxQTBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupQT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCreditControl.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllDocBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAllDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textEditCreditLimit
            // 
            resources.ApplyResources(this.textEditCreditLimit, "textEditCreditLimit");
            this.textEditCreditLimit.Name = "textEditCreditLimit";
            // 
            // textEditOverdueLimit
            // 
            resources.ApplyResources(this.textEditOverdueLimit, "textEditOverdueLimit");
            this.textEditOverdueLimit.Name = "textEditOverdueLimit";
            // 
            // passwordButton
            // 
            resources.ApplyResources(this.passwordButton, "passwordButton");
            this.passwordButton.Name = "passwordButton";
            this.passwordButton.Click += new System.EventHandler(this.passwordButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditCS);
            this.groupBox1.Controls.Add(this.checkEditIV);
            this.groupBox1.Controls.Add(this.checkEditDO);
            this.groupBox1.Controls.Add(this.checkEditQT);
            this.groupBox1.Controls.Add(this.checkEditSO);
            this.groupBox1.Controls.Add(this.groupBoxCS);
            this.groupBox1.Controls.Add(this.groupBoxIV);
            this.groupBox1.Controls.Add(this.groupBoxDO);
            this.groupBox1.Controls.Add(this.groupBoxSO);
            this.groupBox1.Controls.Add(this.groupBoxQT);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkEditCS
            // 
            resources.ApplyResources(this.checkEditCS, "checkEditCS");
            this.checkEditCS.Name = "checkEditCS";
            this.checkEditCS.Properties.Caption = resources.GetString("checkEditCS.Properties.Caption");
            this.checkEditCS.CheckedChanged += new System.EventHandler(this.checkEditCS_CheckedChanged);
            // 
            // checkEditIV
            // 
            resources.ApplyResources(this.checkEditIV, "checkEditIV");
            this.checkEditIV.Name = "checkEditIV";
            this.checkEditIV.Properties.Caption = resources.GetString("checkEditIV.Properties.Caption");
            this.checkEditIV.CheckedChanged += new System.EventHandler(this.checkEditIV_CheckedChanged);
            // 
            // checkEditDO
            // 
            resources.ApplyResources(this.checkEditDO, "checkEditDO");
            this.checkEditDO.Name = "checkEditDO";
            this.checkEditDO.Properties.Caption = resources.GetString("checkEditDO.Properties.Caption");
            this.checkEditDO.CheckedChanged += new System.EventHandler(this.checkEditDO_CheckedChanged);
            // 
            // checkEditQT
            // 
            resources.ApplyResources(this.checkEditQT, "checkEditQT");
            this.checkEditQT.Name = "checkEditQT";
            this.checkEditQT.Properties.Caption = resources.GetString("checkEditQT.Properties.Caption");
            this.checkEditQT.CheckedChanged += new System.EventHandler(this.checkEditQT_CheckedChanged);
            // 
            // checkEditSO
            // 
            resources.ApplyResources(this.checkEditSO, "checkEditSO");
            this.checkEditSO.Name = "checkEditSO";
            this.checkEditSO.Properties.Caption = resources.GetString("checkEditSO.Properties.Caption");
            this.checkEditSO.CheckedChanged += new System.EventHandler(this.checkEditSO_CheckedChanged);
            // 
            // groupBoxCS
            // 
            this.groupBoxCS.Controls.Add(this.textEditCSBlockMessage);
            this.groupBoxCS.Controls.Add(this.labelCSBlockMessage);
            this.groupBoxCS.Controls.Add(this.comboBoxCSBlockStatus2);
            this.groupBoxCS.Controls.Add(this.comboBoxCSBlockStatus1);
            this.groupBoxCS.Controls.Add(this.labelCSBlockStatus2);
            this.groupBoxCS.Controls.Add(this.labelCSBlockStatus1);
            this.groupBoxCS.Controls.Add(this.radioGroupCS);
            resources.ApplyResources(this.groupBoxCS, "groupBoxCS");
            this.groupBoxCS.Name = "groupBoxCS";
            this.groupBoxCS.TabStop = false;
            // 
            // textEditCSBlockMessage
            // 
            resources.ApplyResources(this.textEditCSBlockMessage, "textEditCSBlockMessage");
            this.textEditCSBlockMessage.Name = "textEditCSBlockMessage";
            this.textEditCSBlockMessage.Properties.MaxLength = 40;
            // 
            // labelCSBlockMessage
            // 
            resources.ApplyResources(this.labelCSBlockMessage, "labelCSBlockMessage");
            this.labelCSBlockMessage.Name = "labelCSBlockMessage";
            // 
            // comboBoxCSBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxCSBlockStatus2, "comboBoxCSBlockStatus2");
            this.comboBoxCSBlockStatus2.Name = "comboBoxCSBlockStatus2";
            this.comboBoxCSBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCSBlockStatus2.Properties.Buttons"))))});
            this.comboBoxCSBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxCSBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxCSBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxCSBlockStatus2.Properties.Items2")});
            this.comboBoxCSBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxCSBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxCSBlockStatus1, "comboBoxCSBlockStatus1");
            this.comboBoxCSBlockStatus1.Name = "comboBoxCSBlockStatus1";
            this.comboBoxCSBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCSBlockStatus1.Properties.Buttons"))))});
            this.comboBoxCSBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxCSBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxCSBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxCSBlockStatus1.Properties.Items2")});
            this.comboBoxCSBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelCSBlockStatus2
            // 
            resources.ApplyResources(this.labelCSBlockStatus2, "labelCSBlockStatus2");
            this.labelCSBlockStatus2.Name = "labelCSBlockStatus2";
            // 
            // labelCSBlockStatus1
            // 
            resources.ApplyResources(this.labelCSBlockStatus1, "labelCSBlockStatus1");
            this.labelCSBlockStatus1.Name = "labelCSBlockStatus1";
            // 
            // radioGroupCS
            // 
            resources.ApplyResources(this.radioGroupCS, "radioGroupCS");
            this.radioGroupCS.Name = "radioGroupCS";
            this.radioGroupCS.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupCS.Properties.Appearance.BackColor")));
            this.radioGroupCS.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupCS.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupCS.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCS.Properties.Items"), resources.GetString("radioGroupCS.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCS.Properties.Items2"), resources.GetString("radioGroupCS.Properties.Items3"))});
            this.radioGroupCS.SelectedIndexChanged += new System.EventHandler(this.radioGroupCS_SelectedIndexChanged);
            // 
            // groupBoxIV
            // 
            this.groupBoxIV.Controls.Add(this.textEditIVBlockMessage);
            this.groupBoxIV.Controls.Add(this.labelIVBlockMessage);
            this.groupBoxIV.Controls.Add(this.comboBoxIVBlockStatus2);
            this.groupBoxIV.Controls.Add(this.comboBoxIVBlockStatus1);
            this.groupBoxIV.Controls.Add(this.labelIVBlockStatus2);
            this.groupBoxIV.Controls.Add(this.labelIVBlockStatus1);
            this.groupBoxIV.Controls.Add(this.radioGroupIV);
            resources.ApplyResources(this.groupBoxIV, "groupBoxIV");
            this.groupBoxIV.Name = "groupBoxIV";
            this.groupBoxIV.TabStop = false;
            // 
            // textEditIVBlockMessage
            // 
            resources.ApplyResources(this.textEditIVBlockMessage, "textEditIVBlockMessage");
            this.textEditIVBlockMessage.Name = "textEditIVBlockMessage";
            this.textEditIVBlockMessage.Properties.MaxLength = 40;
            // 
            // labelIVBlockMessage
            // 
            resources.ApplyResources(this.labelIVBlockMessage, "labelIVBlockMessage");
            this.labelIVBlockMessage.Name = "labelIVBlockMessage";
            // 
            // comboBoxIVBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxIVBlockStatus2, "comboBoxIVBlockStatus2");
            this.comboBoxIVBlockStatus2.Name = "comboBoxIVBlockStatus2";
            this.comboBoxIVBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxIVBlockStatus2.Properties.Buttons"))))});
            this.comboBoxIVBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxIVBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxIVBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxIVBlockStatus2.Properties.Items2")});
            this.comboBoxIVBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxIVBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxIVBlockStatus1, "comboBoxIVBlockStatus1");
            this.comboBoxIVBlockStatus1.Name = "comboBoxIVBlockStatus1";
            this.comboBoxIVBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxIVBlockStatus1.Properties.Buttons"))))});
            this.comboBoxIVBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxIVBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxIVBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxIVBlockStatus1.Properties.Items2")});
            this.comboBoxIVBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelIVBlockStatus2
            // 
            resources.ApplyResources(this.labelIVBlockStatus2, "labelIVBlockStatus2");
            this.labelIVBlockStatus2.Name = "labelIVBlockStatus2";
            // 
            // labelIVBlockStatus1
            // 
            resources.ApplyResources(this.labelIVBlockStatus1, "labelIVBlockStatus1");
            this.labelIVBlockStatus1.Name = "labelIVBlockStatus1";
            // 
            // radioGroupIV
            // 
            resources.ApplyResources(this.radioGroupIV, "radioGroupIV");
            this.radioGroupIV.Name = "radioGroupIV";
            this.radioGroupIV.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupIV.Properties.Appearance.BackColor")));
            this.radioGroupIV.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupIV.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupIV.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupIV.Properties.Items"), resources.GetString("radioGroupIV.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupIV.Properties.Items2"), resources.GetString("radioGroupIV.Properties.Items3"))});
            this.radioGroupIV.SelectedIndexChanged += new System.EventHandler(this.radioGroupIV_SelectedIndexChanged);
            // 
            // groupBoxDO
            // 
            this.groupBoxDO.Controls.Add(this.textEditDOBlockMessage);
            this.groupBoxDO.Controls.Add(this.labelDOBlockMessage);
            this.groupBoxDO.Controls.Add(this.comboBoxDOBlockStatus2);
            this.groupBoxDO.Controls.Add(this.comboBoxDOBlockStatus1);
            this.groupBoxDO.Controls.Add(this.labelDOBlockStatus2);
            this.groupBoxDO.Controls.Add(this.labelDOBlockStatus1);
            this.groupBoxDO.Controls.Add(this.radioGroupDO);
            resources.ApplyResources(this.groupBoxDO, "groupBoxDO");
            this.groupBoxDO.Name = "groupBoxDO";
            this.groupBoxDO.TabStop = false;
            // 
            // textEditDOBlockMessage
            // 
            resources.ApplyResources(this.textEditDOBlockMessage, "textEditDOBlockMessage");
            this.textEditDOBlockMessage.Name = "textEditDOBlockMessage";
            this.textEditDOBlockMessage.Properties.MaxLength = 40;
            // 
            // labelDOBlockMessage
            // 
            resources.ApplyResources(this.labelDOBlockMessage, "labelDOBlockMessage");
            this.labelDOBlockMessage.Name = "labelDOBlockMessage";
            // 
            // comboBoxDOBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxDOBlockStatus2, "comboBoxDOBlockStatus2");
            this.comboBoxDOBlockStatus2.Name = "comboBoxDOBlockStatus2";
            this.comboBoxDOBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxDOBlockStatus2.Properties.Buttons"))))});
            this.comboBoxDOBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxDOBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxDOBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxDOBlockStatus2.Properties.Items2")});
            this.comboBoxDOBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxDOBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxDOBlockStatus1, "comboBoxDOBlockStatus1");
            this.comboBoxDOBlockStatus1.Name = "comboBoxDOBlockStatus1";
            this.comboBoxDOBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxDOBlockStatus1.Properties.Buttons"))))});
            this.comboBoxDOBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxDOBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxDOBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxDOBlockStatus1.Properties.Items2")});
            this.comboBoxDOBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelDOBlockStatus2
            // 
            resources.ApplyResources(this.labelDOBlockStatus2, "labelDOBlockStatus2");
            this.labelDOBlockStatus2.Name = "labelDOBlockStatus2";
            // 
            // labelDOBlockStatus1
            // 
            resources.ApplyResources(this.labelDOBlockStatus1, "labelDOBlockStatus1");
            this.labelDOBlockStatus1.Name = "labelDOBlockStatus1";
            // 
            // radioGroupDO
            // 
            resources.ApplyResources(this.radioGroupDO, "radioGroupDO");
            this.radioGroupDO.Name = "radioGroupDO";
            this.radioGroupDO.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupDO.Properties.Appearance.BackColor")));
            this.radioGroupDO.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupDO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupDO.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDO.Properties.Items"), resources.GetString("radioGroupDO.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupDO.Properties.Items2"), resources.GetString("radioGroupDO.Properties.Items3"))});
            this.radioGroupDO.SelectedIndexChanged += new System.EventHandler(this.radioGroupDO_SelectedIndexChanged);
            // 
            // groupBoxSO
            // 
            this.groupBoxSO.Controls.Add(this.textEditSOBlockMessage);
            this.groupBoxSO.Controls.Add(this.labelSOBlockMessage);
            this.groupBoxSO.Controls.Add(this.comboBoxSOBlockStatus2);
            this.groupBoxSO.Controls.Add(this.comboBoxSOBlockStatus1);
            this.groupBoxSO.Controls.Add(this.labelSOBlockStatus2);
            this.groupBoxSO.Controls.Add(this.labelSOBlockStatus1);
            this.groupBoxSO.Controls.Add(this.radioGroupSO);
            resources.ApplyResources(this.groupBoxSO, "groupBoxSO");
            this.groupBoxSO.Name = "groupBoxSO";
            this.groupBoxSO.TabStop = false;
            // 
            // textEditSOBlockMessage
            // 
            resources.ApplyResources(this.textEditSOBlockMessage, "textEditSOBlockMessage");
            this.textEditSOBlockMessage.Name = "textEditSOBlockMessage";
            this.textEditSOBlockMessage.Properties.MaxLength = 40;
            // 
            // labelSOBlockMessage
            // 
            resources.ApplyResources(this.labelSOBlockMessage, "labelSOBlockMessage");
            this.labelSOBlockMessage.Name = "labelSOBlockMessage";
            // 
            // comboBoxSOBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxSOBlockStatus2, "comboBoxSOBlockStatus2");
            this.comboBoxSOBlockStatus2.Name = "comboBoxSOBlockStatus2";
            this.comboBoxSOBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSOBlockStatus2.Properties.Buttons"))))});
            this.comboBoxSOBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxSOBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxSOBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxSOBlockStatus2.Properties.Items2")});
            this.comboBoxSOBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxSOBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxSOBlockStatus1, "comboBoxSOBlockStatus1");
            this.comboBoxSOBlockStatus1.Name = "comboBoxSOBlockStatus1";
            this.comboBoxSOBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSOBlockStatus1.Properties.Buttons"))))});
            this.comboBoxSOBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxSOBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxSOBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxSOBlockStatus1.Properties.Items2")});
            this.comboBoxSOBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelSOBlockStatus2
            // 
            resources.ApplyResources(this.labelSOBlockStatus2, "labelSOBlockStatus2");
            this.labelSOBlockStatus2.Name = "labelSOBlockStatus2";
            // 
            // labelSOBlockStatus1
            // 
            resources.ApplyResources(this.labelSOBlockStatus1, "labelSOBlockStatus1");
            this.labelSOBlockStatus1.Name = "labelSOBlockStatus1";
            // 
            // radioGroupSO
            // 
            resources.ApplyResources(this.radioGroupSO, "radioGroupSO");
            this.radioGroupSO.Name = "radioGroupSO";
            this.radioGroupSO.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupSO.Properties.Appearance.BackColor")));
            this.radioGroupSO.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupSO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupSO.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSO.Properties.Items"), resources.GetString("radioGroupSO.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupSO.Properties.Items2"), resources.GetString("radioGroupSO.Properties.Items3"))});
            this.radioGroupSO.SelectedIndexChanged += new System.EventHandler(this.radioGroupSO_SelectedIndexChanged);
            // 
            // groupBoxQT
            // 
            this.groupBoxQT.Controls.Add(this.textEditQTBlockMessage);
            this.groupBoxQT.Controls.Add(this.labelQTBlockMessage);
            this.groupBoxQT.Controls.Add(this.comboBoxQTBlockStatus2);
            this.groupBoxQT.Controls.Add(this.comboBoxQTBlockStatus1);
            this.groupBoxQT.Controls.Add(this.labelQTBlockStatus2);
            this.groupBoxQT.Controls.Add(this.labelQTBlockStatus1);
            this.groupBoxQT.Controls.Add(this.radioGroupQT);
            resources.ApplyResources(this.groupBoxQT, "groupBoxQT");
            this.groupBoxQT.Name = "groupBoxQT";
            this.groupBoxQT.TabStop = false;
            // 
            // textEditQTBlockMessage
            // 
            resources.ApplyResources(this.textEditQTBlockMessage, "textEditQTBlockMessage");
            this.textEditQTBlockMessage.Name = "textEditQTBlockMessage";
            this.textEditQTBlockMessage.Properties.MaxLength = 40;
            // 
            // labelQTBlockMessage
            // 
            resources.ApplyResources(this.labelQTBlockMessage, "labelQTBlockMessage");
            this.labelQTBlockMessage.Name = "labelQTBlockMessage";
            // 
            // comboBoxQTBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxQTBlockStatus2, "comboBoxQTBlockStatus2");
            this.comboBoxQTBlockStatus2.Name = "comboBoxQTBlockStatus2";
            this.comboBoxQTBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxQTBlockStatus2.Properties.Buttons"))))});
            this.comboBoxQTBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxQTBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxQTBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxQTBlockStatus2.Properties.Items2")});
            this.comboBoxQTBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxQTBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxQTBlockStatus1, "comboBoxQTBlockStatus1");
            this.comboBoxQTBlockStatus1.Name = "comboBoxQTBlockStatus1";
            this.comboBoxQTBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxQTBlockStatus1.Properties.Buttons"))))});
            this.comboBoxQTBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxQTBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxQTBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxQTBlockStatus1.Properties.Items2")});
            this.comboBoxQTBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelQTBlockStatus2
            // 
            resources.ApplyResources(this.labelQTBlockStatus2, "labelQTBlockStatus2");
            this.labelQTBlockStatus2.Name = "labelQTBlockStatus2";
            // 
            // labelQTBlockStatus1
            // 
            resources.ApplyResources(this.labelQTBlockStatus1, "labelQTBlockStatus1");
            this.labelQTBlockStatus1.Name = "labelQTBlockStatus1";
            // 
            // radioGroupQT
            // 
            resources.ApplyResources(this.radioGroupQT, "radioGroupQT");
            this.radioGroupQT.Name = "radioGroupQT";
            this.radioGroupQT.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupQT.Properties.Appearance.BackColor")));
            this.radioGroupQT.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupQT.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupQT.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupQT.Properties.Items"), resources.GetString("radioGroupQT.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupQT.Properties.Items2"), resources.GetString("radioGroupQT.Properties.Items3"))});
            this.radioGroupQT.SelectedIndexChanged += new System.EventHandler(this.radioGroupQT_SelectedIndexChanged);
            // 
            // comboBoxEditCreditControl
            // 
            resources.ApplyResources(this.comboBoxEditCreditControl, "comboBoxEditCreditControl");
            this.comboBoxEditCreditControl.Name = "comboBoxEditCreditControl";
            this.comboBoxEditCreditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditCreditControl.Properties.Buttons"))))});
            this.comboBoxEditCreditControl.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditCreditControl.Properties.Items"),
            resources.GetString("comboBoxEditCreditControl.Properties.Items1")});
            this.comboBoxEditCreditControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditCreditControl.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditCreditControl_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textEditAllDocBlockMessage);
            this.groupBox2.Controls.Add(this.labelAllDocBlockMessage);
            this.groupBox2.Controls.Add(this.comboBoxAllDocBlockStatus2);
            this.groupBox2.Controls.Add(this.comboBoxAllDocBlockStatus1);
            this.groupBox2.Controls.Add(this.labelAllDocBlockStatus2);
            this.groupBox2.Controls.Add(this.labelAllDocBlockStatus1);
            this.groupBox2.Controls.Add(this.radioGroupAllDoc);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textEditAllDocBlockMessage
            // 
            resources.ApplyResources(this.textEditAllDocBlockMessage, "textEditAllDocBlockMessage");
            this.textEditAllDocBlockMessage.Name = "textEditAllDocBlockMessage";
            this.textEditAllDocBlockMessage.Properties.MaxLength = 40;
            this.textEditAllDocBlockMessage.EditValueChanged += new System.EventHandler(this.textEditAllDocBlockMessage_EditValueChanged);
            // 
            // labelAllDocBlockMessage
            // 
            resources.ApplyResources(this.labelAllDocBlockMessage, "labelAllDocBlockMessage");
            this.labelAllDocBlockMessage.Name = "labelAllDocBlockMessage";
            // 
            // comboBoxAllDocBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxAllDocBlockStatus2, "comboBoxAllDocBlockStatus2");
            this.comboBoxAllDocBlockStatus2.Name = "comboBoxAllDocBlockStatus2";
            this.comboBoxAllDocBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxAllDocBlockStatus2.Properties.Buttons"))))});
            this.comboBoxAllDocBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxAllDocBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxAllDocBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxAllDocBlockStatus2.Properties.Items2")});
            this.comboBoxAllDocBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxAllDocBlockStatus2.SelectedIndexChanged += new System.EventHandler(this.comboBoxAllDocBlockStatus2_SelectedIndexChanged);
            // 
            // comboBoxAllDocBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxAllDocBlockStatus1, "comboBoxAllDocBlockStatus1");
            this.comboBoxAllDocBlockStatus1.Name = "comboBoxAllDocBlockStatus1";
            this.comboBoxAllDocBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxAllDocBlockStatus1.Properties.Buttons"))))});
            this.comboBoxAllDocBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxAllDocBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxAllDocBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxAllDocBlockStatus1.Properties.Items2")});
            this.comboBoxAllDocBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxAllDocBlockStatus1.SelectedIndexChanged += new System.EventHandler(this.comboBoxAllDocBlockStatus1_SelectedIndexChanged);
            // 
            // labelAllDocBlockStatus2
            // 
            resources.ApplyResources(this.labelAllDocBlockStatus2, "labelAllDocBlockStatus2");
            this.labelAllDocBlockStatus2.Name = "labelAllDocBlockStatus2";
            // 
            // labelAllDocBlockStatus1
            // 
            resources.ApplyResources(this.labelAllDocBlockStatus1, "labelAllDocBlockStatus1");
            this.labelAllDocBlockStatus1.Name = "labelAllDocBlockStatus1";
            // 
            // radioGroupAllDoc
            // 
            resources.ApplyResources(this.radioGroupAllDoc, "radioGroupAllDoc");
            this.radioGroupAllDoc.Name = "radioGroupAllDoc";
            this.radioGroupAllDoc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupAllDoc.Properties.Appearance.BackColor")));
            this.radioGroupAllDoc.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAllDoc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupAllDoc.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupAllDoc.Properties.Items"), resources.GetString("radioGroupAllDoc.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupAllDoc.Properties.Items2"), resources.GetString("radioGroupAllDoc.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupAllDoc.Properties.Items4"), resources.GetString("radioGroupAllDoc.Properties.Items5"))});
            this.radioGroupAllDoc.SelectedIndexChanged += new System.EventHandler(this.radioGroupAllDoc_SelectedIndexChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem7,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuItem6});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            resources.ApplyResources(this.menuItem7, "menuItem7");
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 4;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 5;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            resources.ApplyResources(this.menuItem6, "menuItem6");
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.comboBoxEditCreditControl);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.passwordButton);
            this.panelControl1.Controls.Add(this.textEditOverdueLimit);
            this.panelControl1.Controls.Add(this.textEditCreditLimit);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormMultipleDebtorCreditControl
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMultipleDebtorCreditControl";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormMultipleDebtorCreditControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOverdueLimit.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditQT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSO.Properties)).EndInit();
            this.groupBoxCS.ResumeLayout(false);
            this.groupBoxCS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCSBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCSBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCSBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCS.Properties)).EndInit();
            this.groupBoxIV.ResumeLayout(false);
            this.groupBoxIV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIVBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIVBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxIVBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupIV.Properties)).EndInit();
            this.groupBoxDO.ResumeLayout(false);
            this.groupBoxDO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDOBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDOBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDOBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDO.Properties)).EndInit();
            this.groupBoxSO.ResumeLayout(false);
            this.groupBoxSO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSOBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSOBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSOBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSO.Properties)).EndInit();
            this.groupBoxQT.ResumeLayout(false);
            this.groupBoxQT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditQTBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxQTBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxQTBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupQT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCreditControl.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllDocBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAllDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
