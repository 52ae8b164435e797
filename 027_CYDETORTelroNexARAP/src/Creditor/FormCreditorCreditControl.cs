/*
 * Dialog that edits a creditor's credit limit, overdue limit and block settings for four document
 * kinds (PO, GN, PI, CP). Each kind is stored on the creditor entity as an integer block status
 * plus a message. The form works with a pair of three-way combo indices, combined as
 * first*3+second, and on OK rebuilds each status with CreditorEntity.GetBlockStatusCode. The top
 * combo switches between a per-document panel (groupBox1) and a single all-documents panel
 * (groupBox2). The all-documents handlers copy their values into the four per-document controls,
 * so OK reads only those controls. The constructor fills the list items, Load binds data and sets
 * the first selections, and the change handlers then keep visibility and both panels in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.RegistryID.PasswordID;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public class FormCreditorCreditControl : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Decides read-only View mode versus Edit mode in InitForm, and is passed to
        /// FormControlUtil.
        /// </summary>
        private CreditorFormAction myFormAction;
        /// <summary>
        /// Entity edited in place: BindDataControls reads its block fields and CreditorTable, and
        /// okButton_Click writes the rebuilt statuses and messages back to it.
        /// </summary>
        private CreditorEntity myCreditor;
        /// <summary>
        /// Database setting passed to FormControlUtil and to every password dialog opened from the
        /// context menu.
        /// </summary>
        private DBSetting myDBSetting;

        private DevExpress.XtraEditors.CheckEdit checkEditCP;
        private DevExpress.XtraEditors.CheckEdit checkEditGN;
        private DevExpress.XtraEditors.CheckEdit checkEditPI;
        private DevExpress.XtraEditors.CheckEdit checkEditPO;
        /// <summary>
        /// The All-documents block status combos (1 and 2) mirror the per-document pairs; their
        /// change handlers push the selected index to all four documents.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAllDocBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxAllDocBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCPBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCPBlockStatus2;
        /// <summary>
        /// Mode selector: index 0 shows the all-documents panel and index 1 shows the per-document
        /// panel; see comboBoxEditCreditControl_SelectedIndexChanged.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditCreditControl;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxGNBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxGNBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxPIBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxPIBlockStatus2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxPOBlockStatus1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxPOBlockStatus2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Three choices, index 0, 1 and 2, plus -1 when the four documents disagree; 1 and 2 map
        /// onto per-document radio index 0 and 1.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupAllDoc;
        private DevExpress.XtraEditors.RadioGroup radioGroupCP;
        private DevExpress.XtraEditors.RadioGroup radioGroupGN;
        private DevExpress.XtraEditors.RadioGroup radioGroupPI;
        private DevExpress.XtraEditors.RadioGroup radioGroupPO;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton passwordButton;
        private DevExpress.XtraEditors.TextEdit textEditAllDocBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditCPBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditCreditLimit;
        private DevExpress.XtraEditors.TextEdit textEditGNBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditOverdueLimit;
        private DevExpress.XtraEditors.TextEdit textEditPIBlockMessage;
        private DevExpress.XtraEditors.TextEdit textEditPOBlockMessage;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxCP;
        private System.Windows.Forms.GroupBox groupBoxGN;
        private System.Windows.Forms.GroupBox groupBoxPI;
        private System.Windows.Forms.GroupBox groupBoxPO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelAllDocBlockMessage;
        private System.Windows.Forms.Label labelAllDocBlockStatus1;
        private System.Windows.Forms.Label labelAllDocBlockStatus2;
        private System.Windows.Forms.Label labelCPBlockMessage;
        private System.Windows.Forms.Label labelCPBlockStatus1;
        private System.Windows.Forms.Label labelCPBlockStatus2;
        private System.Windows.Forms.Label labelGNBlockMessage;
        private System.Windows.Forms.Label labelGNBlockStatus1;
        private System.Windows.Forms.Label labelGNBlockStatus2;
        private System.Windows.Forms.Label labelPIBlockMessage;
        private System.Windows.Forms.Label labelPIBlockStatus1;
        private System.Windows.Forms.Label labelPIBlockStatus2;
        private System.Windows.Forms.Label labelPOBlockMessage;
        private System.Windows.Forms.Label labelPOBlockStatus1;
        private System.Windows.Forms.Label labelPOBlockStatus2;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Steps run in this order: the controls must exist before InitializeDefaultLocalizedValue
        /// can replace their items, and data binding waits for the Load event so the localized
        /// items are in place before any SelectedIndex is set from the entity.
        /// </summary>
        public FormCreditorCreditControl(CreditorFormAction action, CreditorEntity aCreditor, DBSetting dbSetting)
        {
            myFormAction = action;
            myCreditor = aCreditor;
            myDBSetting = dbSetting;
            InitializeComponent();
            this.AfterInitializeComponent();
            InitializeDefaultLocalizedValue();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Creditor_Maintenance.htm#ap003");
        }

        /// <summary>
        /// Replaces the designer-supplied radio and combo items with localized strings. Every block
        /// status combo gets exactly three items, so the indices 0 to 2 used across the form stay
        /// valid.
        /// </summary>
        private void InitializeDefaultLocalizedValue()
        {
            // The all-documents radio keeps three choices, while the per-document radios get only
            // the last two. That is why radioGroupAllDoc index n maps to per-document index n-1.
            this.radioGroupAllDoc.Properties.Items.Clear();
            this.radioGroupAllDoc.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Localizer.GetString(ARAPStringId.Code_AllDisabled)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Localizer.GetString(ARAPStringId.Code_ControlledByCreditTerm)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Localizer.GetString(ARAPStringId.Code_Suspend))
            });

            RadioGroup[] aRGArray = new DevExpress.XtraEditors.RadioGroup[] { this.radioGroupPO, this.radioGroupGN, this.radioGroupPI, this.radioGroupCP };
            foreach (RadioGroup aRG in aRGArray)
            {
                aRG.Properties.Items.Clear();
                aRG.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Localizer.GetString(ARAPStringId.Code_ControlledByCreditTerm)),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(null, Localizer.GetString(ARAPStringId.Code_Suspend))
                });
                aRG.SelectedIndex = 2;
            }

            // Both combos of every pair share one three-item list. A combined code first*3+second
            // therefore runs from 0 to 8; for example, indices 2 and 1 give 7.
            ComboBoxEdit[] aCEArray = new DevExpress.XtraEditors.ComboBoxEdit[] { this.comboBoxAllDocBlockStatus1, this.comboBoxAllDocBlockStatus2, this.comboBoxPOBlockStatus1, this.comboBoxPOBlockStatus2, this.comboBoxGNBlockStatus1, this.comboBoxGNBlockStatus2, this.comboBoxPIBlockStatus1, this.comboBoxPIBlockStatus2, this.comboBoxCPBlockStatus1, this.comboBoxCPBlockStatus2 };
            foreach (ComboBoxEdit aCE in aCEArray)
            {
                aCE.Properties.Items.Clear();
                aCE.Properties.Items.AddRange(new object[] {
                    Localizer.GetString(ARAPStringId.Code_NoBlock),
                    Localizer.GetString(ARAPStringId.Code_Block),
                    Localizer.GetString(ARAPStringId.Code_NeedPassword)
                });
                // Third item as the default until BindDataControls sets the real selection from
                // the entity.
                aCE.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Called from Load. It applies View mode, binds data and registers the currency fields. In
        /// Edit mode it also hands FormControlUtil the stored values from the row's Original
        /// version before InitControls runs on the whole form.
        /// </summary>
        private void InitForm()
        {
            if (myFormAction == CreditorFormAction.View)
            {
                // View mode makes every control read-only and offers only Close, which also
                // becomes the form's Cancel button, so Esc closes the form.
                CYDETOR.Controls.Utils.SetReadOnly(this.Controls, true);
                this.okButton.Visible = false;
                this.cancelButton.Visible = false;
                this.closeButton.Visible = true;
                this.CancelButton = this.closeButton;
            }

            BindDataControls();

            FormControlUtil aFormControlUtil = new FormControlUtil(myDBSetting, myFormAction != default(CreditorFormAction));
            // Both limit editors are registered as Currency fields before InitControls applies the
            // settings to the form.
            aFormControlUtil.AddField("CreditLimit", "Currency");
            aFormControlUtil.AddField("OverdueLimit", "Currency");

            if (myFormAction == CreditorFormAction.Edit)
            {
                // Reads the Original row version of row 0, so the row must exist and must not be
                // newly added; ADO.NET throws when an added row is asked for its Original version.
                string aPOBlockMessageOriginal = myCreditor.CreditorTable.Rows[0]["POBlockMessage", DataRowVersion.Original].ToString();
                string aGNBlockMessageOriginal = myCreditor.CreditorTable.Rows[0]["GNBlockMessage", DataRowVersion.Original].ToString();
                string aPIBlockMessageOriginal = myCreditor.CreditorTable.Rows[0]["PIBlockMessage", DataRowVersion.Original].ToString();
                string aCPBlockMessageOriginal = myCreditor.CreditorTable.Rows[0]["CPBlockMessage", DataRowVersion.Original].ToString();
                int aPOBlockStatus = CYDETOR.Data.Convert.ToInt32(myCreditor.CreditorTable.Rows[0]["POBlockStatus", DataRowVersion.Original]);
                int aGNBlockStatus = CYDETOR.Data.Convert.ToInt32(myCreditor.CreditorTable.Rows[0]["GNBlockStatus", DataRowVersion.Original]);
                int aPIBlockStatus = CYDETOR.Data.Convert.ToInt32(myCreditor.CreditorTable.Rows[0]["PIBlockStatus", DataRowVersion.Original]);
                int aCPBlockStatus = CYDETOR.Data.Convert.ToInt32(myCreditor.CreditorTable.Rows[0]["CPBlockStatus", DataRowVersion.Original]);

                aFormControlUtil.SetTextEdit(this.textEditPOBlockMessage.Name, aPOBlockMessageOriginal);
                aFormControlUtil.SetTextEdit(this.textEditGNBlockMessage.Name, aGNBlockMessageOriginal);
                aFormControlUtil.SetTextEdit(this.textEditPIBlockMessage.Name, aPIBlockMessageOriginal);
                aFormControlUtil.SetTextEdit(this.textEditCPBlockMessage.Name, aCPBlockMessageOriginal);
                // Splits a stored status into the two combo items: status 7 gives item 7/3 = 2 for
                // the first combo and 7%3 = 1 for the second. A stored 9 is passed as an empty
                // string instead.
                aFormControlUtil.SetTextEdit(this.comboBoxPOBlockStatus1.Name, aPOBlockStatus == 9 ? "" : this.comboBoxPOBlockStatus1.Properties.Items[aPOBlockStatus / 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxGNBlockStatus1.Name, aGNBlockStatus == 9 ? "" : this.comboBoxGNBlockStatus1.Properties.Items[aGNBlockStatus / 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxPIBlockStatus1.Name, aPIBlockStatus == 9 ? "" : this.comboBoxPIBlockStatus1.Properties.Items[aPIBlockStatus / 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxCPBlockStatus1.Name, aCPBlockStatus == 9 ? "" : this.comboBoxCPBlockStatus1.Properties.Items[aCPBlockStatus / 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxPOBlockStatus2.Name, aPOBlockStatus == 9 ? "" : this.comboBoxPOBlockStatus2.Properties.Items[aPOBlockStatus % 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxGNBlockStatus2.Name, aGNBlockStatus == 9 ? "" : this.comboBoxGNBlockStatus2.Properties.Items[aGNBlockStatus % 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxPIBlockStatus2.Name, aPIBlockStatus == 9 ? "" : this.comboBoxPIBlockStatus2.Properties.Items[aPIBlockStatus % 3]);
                aFormControlUtil.SetTextEdit(this.comboBoxCPBlockStatus2.Name, aCPBlockStatus == 9 ? "" : this.comboBoxCPBlockStatus2.Properties.Items[aCPBlockStatus % 3]);
                // The all-documents message gets the common original message only when all four
                // originals are equal, otherwise an empty string.
                aFormControlUtil.SetTextEdit(this.textEditAllDocBlockMessage.Name, ((aPOBlockMessageOriginal == aGNBlockMessageOriginal) && (aGNBlockMessageOriginal == aPIBlockMessageOriginal) && (aPIBlockMessageOriginal == aCPBlockMessageOriginal)) ? aPOBlockMessageOriginal : "");
                // Same rule for the all-documents status pair: all four originals must be equal
                // and not 9, otherwise both values are empty.
                aFormControlUtil.SetTextEdit(this.comboBoxAllDocBlockStatus1.Name, ((aPOBlockStatus == aGNBlockStatus) && (aGNBlockStatus == aPIBlockStatus) && (aPIBlockStatus == aCPBlockStatus) && (aPOBlockStatus != 9)) ? this.comboBoxAllDocBlockStatus1.Properties.Items[aPOBlockStatus == 9 ? 0 : aPOBlockStatus / 3] : "");
                aFormControlUtil.SetTextEdit(this.comboBoxAllDocBlockStatus2.Name, ((aPOBlockStatus == aGNBlockStatus) && (aGNBlockStatus == aPIBlockStatus) && (aPIBlockStatus == aCPBlockStatus) && (aPOBlockStatus != 9)) ? this.comboBoxAllDocBlockStatus2.Properties.Items[aPOBlockStatus % 3] : "");
            }
            aFormControlUtil.InitControls(this);
        }

        /// <summary>
        /// Binds the two limit editors to CreditorTable and copies each document's status and
        /// message from the entity into its group of controls. It then picks the mode combo: 0 when
        /// the four documents can be shown as one, otherwise 1.
        /// </summary>
        private void BindDataControls()
        {
            DataTable aDT = myCreditor.CreditorTable;
            CYDETOR.Controls.Utils.Bind(this.textEditCreditLimit, aDT, "CreditLimit");
            CYDETOR.Controls.Utils.Bind(this.textEditOverdueLimit, aDT, "OverdueLimit");

            int aPOBlockStatus = myCreditor.POBlockStatus;
            int aGNBlockStatus = myCreditor.GNBlockStatus;
            int aPIBlockStatus = myCreditor.PIBlockStatus;
            int aCPBlockStatus = myCreditor.CPBlockStatus;
            string aPOBlockMessage = myCreditor.POBlockMessage;
            string aGNBlockMessage = myCreditor.GNBlockMessage;
            string aPIBlockMessage = myCreditor.PIBlockMessage;
            string aCPBlockMessage = myCreditor.CPBlockMessage;

            // The CreditorEntity helpers turn the stored status into combo and radio indices;
            // their results must stay in 0..2 for the combos and in 0..1 for the radios.
            this.comboBoxPOBlockStatus1.SelectedIndex = CreditorEntity.GetCreditStatus(aPOBlockStatus);
            this.comboBoxGNBlockStatus1.SelectedIndex = CreditorEntity.GetCreditStatus(aGNBlockStatus);
            this.comboBoxPIBlockStatus1.SelectedIndex = CreditorEntity.GetCreditStatus(aPIBlockStatus);
            this.comboBoxCPBlockStatus1.SelectedIndex = CreditorEntity.GetCreditStatus(aCPBlockStatus);

            this.comboBoxPOBlockStatus2.SelectedIndex = CreditorEntity.GetOverdueStatus(aPOBlockStatus);
            this.comboBoxGNBlockStatus2.SelectedIndex = CreditorEntity.GetOverdueStatus(aGNBlockStatus);
            this.comboBoxPIBlockStatus2.SelectedIndex = CreditorEntity.GetOverdueStatus(aPIBlockStatus);
            this.comboBoxCPBlockStatus2.SelectedIndex = CreditorEntity.GetOverdueStatus(aCPBlockStatus);

            this.textEditPOBlockMessage.Text = aPOBlockMessage;
            this.textEditGNBlockMessage.Text = aGNBlockMessage;
            this.textEditPIBlockMessage.Text = aPIBlockMessage;
            this.textEditCPBlockMessage.Text = aCPBlockMessage;

            this.radioGroupPO.SelectedIndex = CreditorEntity.IsSuspend(aPOBlockStatus) ? 1 : 0;
            this.radioGroupGN.SelectedIndex = CreditorEntity.IsSuspend(aGNBlockStatus) ? 1 : 0;
            this.radioGroupPI.SelectedIndex = CreditorEntity.IsSuspend(aPIBlockStatus) ? 1 : 0;
            this.radioGroupCP.SelectedIndex = CreditorEntity.IsSuspend(aCPBlockStatus) ? 1 : 0;

            // A document counts as having a block only when its status is non-zero; the
            // CheckedChanged handlers then show or hide its group box.
            this.checkEditPO.Checked = aPOBlockStatus != 0;
            this.checkEditGN.Checked = aGNBlockStatus != 0;
            this.checkEditPI.Checked = aPIBlockStatus != 0;
            this.checkEditCP.Checked = aCPBlockStatus != 0;

            // All-documents mode (index 0) is chosen when all four statuses match and they are
            // either not suspended, or suspended with identical messages. For example, PO
            // suspended with one message and GN with another falls through to index 1.
            if (((aPOBlockStatus == aGNBlockStatus) && (aGNBlockStatus == aPIBlockStatus) && (aPIBlockStatus == aCPBlockStatus)))
            {
                if (CreditorEntity.IsSuspend(aPOBlockStatus))
                {
                    if (((aPOBlockMessage == aGNBlockMessage) && (aGNBlockMessage == aPIBlockMessage) && (aPIBlockMessage == aCPBlockMessage)))
                    {
                        comboBoxEditCreditControl.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBoxEditCreditControl.SelectedIndex = 0;
                }
            }
            // Any other value, including -1 or a leftover index, is forced to 1. Changing the
            // index fires comboBoxEditCreditControl_SelectedIndexChanged, which lays out the
            // matching panel.
            if (comboBoxEditCreditControl.SelectedIndex != 0)
            {
                comboBoxEditCreditControl.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Runs after the constructor, so the localized items already exist when InitForm selects
        /// indices from the data.
        /// </summary>
        private void FormCreditorCreditControl_Load(object sender, System.EventArgs e)
        {
            InitForm();
            this.passwordButton.Visible = false;
        }

        /// <summary>
        /// Switches panels and resizes the dialog to fit the one shown. On entering all-documents
        /// mode it works out a radioGroupAllDoc value from the current per-document controls, or -1
        /// when they differ.
        /// </summary>
        private void comboBoxEditCreditControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.comboBoxEditCreditControl.SelectedIndex == 0)
            {
                groupBox1.Visible = false;
                groupBox2.Visible = true;
                // The height leaves room below the panel for the buttons: with groupBox2.Bottom
                // 200 and a button 23 high, the form becomes 200 + 23 + 44 = 267.
                this.Size = new Size(this.Width, groupBox2.Bottom + okButton.Height + 44);

                // None checked maps to choice 0. All four checked with the same radio choice can
                // map to 1 or 2. Any mix of checked and unchecked gives -1.
                if (!checkEditPO.Checked && !checkEditGN.Checked && !checkEditPI.Checked && !checkEditCP.Checked)
                {
                    radioGroupAllDoc.SelectedIndex = 0;
                }
                else if (checkEditPO.Checked && checkEditGN.Checked && checkEditPI.Checked && checkEditCP.Checked)
                {
                    if ((radioGroupPO.SelectedIndex == radioGroupGN.SelectedIndex) && (radioGroupGN.SelectedIndex == radioGroupPI.SelectedIndex) && (radioGroupPI.SelectedIndex == radioGroupCP.SelectedIndex))
                    {
                        if (radioGroupPO.SelectedIndex == 0)
                        {
                            // Combined codes compare both combos at once: PO with indices 1 and 2
                            // gives 5, and GN with indices 2 and 0 gives 6, so they differ.
                            int aPOStatusCode = comboBoxPOBlockStatus1.SelectedIndex * 3 + comboBoxPOBlockStatus2.SelectedIndex;
                            int aGNStatusCode = comboBoxGNBlockStatus1.SelectedIndex * 3 + comboBoxGNBlockStatus2.SelectedIndex;
                            int aPIStatusCode = comboBoxPIBlockStatus1.SelectedIndex * 3 + comboBoxPIBlockStatus2.SelectedIndex;
                            int aCPStatusCode = comboBoxCPBlockStatus1.SelectedIndex * 3 + comboBoxCPBlockStatus2.SelectedIndex;
                            if ((aPOStatusCode == aGNStatusCode) && (aGNStatusCode == aPIStatusCode) && (aPIStatusCode == aCPStatusCode))
                            {
                                // Copying into the all-documents combos fires their handlers,
                                // which write the same indices back to all four documents, so
                                // nothing changes.
                                comboBoxAllDocBlockStatus1.SelectedIndex = comboBoxPOBlockStatus1.SelectedIndex;
                                comboBoxAllDocBlockStatus2.SelectedIndex = comboBoxPOBlockStatus2.SelectedIndex;
                                // Selecting choice 1 fires radioGroupAllDoc_SelectedIndexChanged,
                                // which shows the status combos and pushes the values to the
                                // documents again.
                                radioGroupAllDoc.SelectedIndex = 1;
                            }
                            else
                            {
                                radioGroupAllDoc.SelectedIndex = -1;
                            }
                        }
                        else
                        {
                            if ((textEditPOBlockMessage.Text == textEditGNBlockMessage.Text) && (textEditGNBlockMessage.Text == textEditPIBlockMessage.Text) && (textEditPIBlockMessage.Text == textEditCPBlockMessage.Text))
                            {
                                // Setting EditValue fires
                                // textEditAllDocBlockMessage_EditValueChanged, which copies the
                                // value back into the four (already equal) message boxes.
                                textEditAllDocBlockMessage.EditValue = textEditPOBlockMessage.EditValue;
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
                // The per-document panel is placed at the all-documents panel's top, so the height
                // uses groupBox2.Top plus groupBox1's own height.
                this.Size = new Size(this.Width, groupBox2.Top + groupBox1.Height + okButton.Height + 44);
            }
            this.CenterToParent();
         }

        /// <summary>
        /// Shows the status combos for choice 1 and the message box for choice 2. For choices 0 to
        /// 2 it also rewrites all four per-document controls to match.
        /// </summary>
        private void radioGroupAllDoc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aVisible;
            aVisible = (radioGroupAllDoc.SelectedIndex == 1);
            comboBoxAllDocBlockStatus1.Visible = aVisible;
            labelAllDocBlockStatus1.Visible = aVisible;
            comboBoxAllDocBlockStatus2.Visible = aVisible;
            labelAllDocBlockStatus2.Visible = aVisible;

            aVisible = (radioGroupAllDoc.SelectedIndex == 2);
            textEditAllDocBlockMessage.Visible = aVisible;
            labelAllDocBlockMessage.Visible = aVisible;

            // -1 means the documents differ. Returning here leaves every per-document value
            // untouched, so entering all-documents mode does not overwrite mixed settings.
            if (radioGroupAllDoc.SelectedIndex == -1)
            {
                return;
            }

            aVisible = (radioGroupAllDoc.SelectedIndex == 0);
            // Choice 0 unchecks all four documents, while choices 1 and 2 check them all; the
            // CheckedChanged handlers then hide or show the group boxes.
            checkEditPO.Checked = !aVisible;
            checkEditGN.Checked = !aVisible;
            checkEditPI.Checked = !aVisible;
            checkEditCP.Checked = !aVisible;

            switch (radioGroupAllDoc.SelectedIndex)
            {
                case 0:
                    break;
                case 1:
                case 2:
                    // Choice 1 selects per-document index 0 (status combos), and choice 2 selects
                    // index 1 (message).
                    radioGroupPO.SelectedIndex = radioGroupAllDoc.SelectedIndex - 1;
                    radioGroupGN.SelectedIndex = radioGroupAllDoc.SelectedIndex - 1;
                    radioGroupPI.SelectedIndex = radioGroupAllDoc.SelectedIndex - 1;
                    radioGroupCP.SelectedIndex = radioGroupAllDoc.SelectedIndex - 1;
                    if (radioGroupAllDoc.SelectedIndex == 1)
                    {
                        // The pushes are called directly because re-selecting the same index may
                        // not fire the combo or text events. This makes the four documents take
                        // the all-documents values every time.
                        comboBoxAllDocBlockStatus1_SelectedIndexChanged(null, null);
                        comboBoxAllDocBlockStatus2_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        textEditAllDocBlockMessage_EditValueChanged(null, null);;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the same EditValue object, including null, into all four message boxes, so OK
        /// saves the same message for each document.
        /// </summary>
        private void textEditAllDocBlockMessage_EditValueChanged(object sender, System.EventArgs e)
        {
            object aObj = textEditAllDocBlockMessage.EditValue;
            textEditPOBlockMessage.EditValue = aObj;
            textEditGNBlockMessage.EditValue = aObj;
            textEditPIBlockMessage.EditValue = aObj;
            textEditCPBlockMessage.EditValue = aObj;
        }

        /// <summary>
        /// Sets the first status combo of every document to the shared index. It runs on user
        /// change, from radioGroupAllDoc with null arguments, and when the mode handler copies
        /// values.
        /// </summary>
        private void comboBoxAllDocBlockStatus1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int aIndex = comboBoxAllDocBlockStatus1.SelectedIndex;
            comboBoxPOBlockStatus1.SelectedIndex = aIndex;
            comboBoxGNBlockStatus1.SelectedIndex = aIndex;
            comboBoxPIBlockStatus1.SelectedIndex = aIndex;
            comboBoxCPBlockStatus1.SelectedIndex = aIndex;
        }

        private void comboBoxAllDocBlockStatus2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int aIndex = comboBoxAllDocBlockStatus2.SelectedIndex;
            comboBoxPOBlockStatus2.SelectedIndex = aIndex;
            comboBoxGNBlockStatus2.SelectedIndex = aIndex;
            comboBoxPIBlockStatus2.SelectedIndex = aIndex;
            comboBoxCPBlockStatus2.SelectedIndex = aIndex;
        }

        /// <summary>
        /// Uses the sender, so it must be wired only to checkEditPO's CheckedChanged; the other
        /// three handlers follow the same rule for their own check box.
        /// </summary>
        private void checkEditPO_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxPO.Visible = ((CheckEdit)sender).Checked;
        }

        private void checkEditGN_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxGN.Visible = ((CheckEdit)sender).Checked;
        }

        private void checkEditPI_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxPI.Visible = ((CheckEdit)sender).Checked;
        }

        private void checkEditCP_CheckedChanged(object sender, System.EventArgs e)
        {
            groupBoxCP.Visible = ((CheckEdit)sender).Checked;
        }

        /// <summary>
        /// Index 0 shows the status combos and hides the message; index 1 does the reverse. The GN,
        /// PI and CP handlers below repeat this for their own controls.
        /// </summary>
        private void radioGroupPO_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aVisible = (radioGroupPO.SelectedIndex == 0);
            comboBoxPOBlockStatus1.Visible = aVisible;
            labelPOBlockStatus1.Visible = aVisible;
            comboBoxPOBlockStatus2.Visible = aVisible;
            labelPOBlockStatus2.Visible = aVisible;
            textEditPOBlockMessage.Visible = !aVisible;
            labelPOBlockMessage.Visible = !aVisible;
        }

        private void radioGroupGN_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aVisible = (radioGroupGN.SelectedIndex == 0);
            comboBoxGNBlockStatus1.Visible = aVisible;
            labelGNBlockStatus1.Visible = aVisible;
            comboBoxGNBlockStatus2.Visible = aVisible;
            labelGNBlockStatus2.Visible = aVisible;
            textEditGNBlockMessage.Visible = !aVisible;
            labelGNBlockMessage.Visible = !aVisible;
        }

        private void radioGroupPI_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aVisible = (radioGroupPI.SelectedIndex == 0);
            comboBoxPIBlockStatus1.Visible = aVisible;
            labelPIBlockStatus1.Visible = aVisible;
            comboBoxPIBlockStatus2.Visible = aVisible;
            labelPIBlockStatus2.Visible = aVisible;
            textEditPIBlockMessage.Visible = !aVisible;
            labelPIBlockMessage.Visible = !aVisible;
        }

        private void radioGroupCP_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool aVisible = (radioGroupCP.SelectedIndex == 0);
            comboBoxCPBlockStatus1.Visible = aVisible;
            labelCPBlockStatus1.Visible = aVisible;
            comboBoxCPBlockStatus2.Visible = aVisible;
            labelCPBlockStatus2.Visible = aVisible;
            textEditCPBlockMessage.Visible = !aVisible;
            labelCPBlockMessage.Visible = !aVisible;
        }

        /// <summary>
        /// Commits the pending edit on the limit editor's binding, then rebuilds every document's
        /// status from its check box, combo pair and suspend radio. The dialog then closes with
        /// DialogResult.OK.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            textEditCreditLimit.BindingManager.EndCurrentEdit();

            myCreditor.POBlockStatus = CreditorEntity.GetBlockStatusCode(checkEditPO.Checked, comboBoxPOBlockStatus1.SelectedIndex, comboBoxPOBlockStatus2.SelectedIndex, radioGroupPO.SelectedIndex == 1);
            // A message is kept only when the document is checked and set to suspend (radio index
            // 1); in every other case an empty string is stored.
            myCreditor.POBlockMessage = (checkEditPO.Checked && radioGroupPO.SelectedIndex == 1) ? textEditPOBlockMessage.Text : "";
            myCreditor.GNBlockStatus = CreditorEntity.GetBlockStatusCode(checkEditGN.Checked, comboBoxGNBlockStatus1.SelectedIndex, comboBoxGNBlockStatus2.SelectedIndex, radioGroupGN.SelectedIndex == 1);
            myCreditor.GNBlockMessage = (checkEditGN.Checked && radioGroupGN.SelectedIndex == 1) ? textEditGNBlockMessage.Text : "";
            myCreditor.PIBlockStatus = CreditorEntity.GetBlockStatusCode(checkEditPI.Checked, comboBoxPIBlockStatus1.SelectedIndex, comboBoxPIBlockStatus2.SelectedIndex, radioGroupPI.SelectedIndex == 1);
            myCreditor.PIBlockMessage = (checkEditPI.Checked && radioGroupPI.SelectedIndex == 1) ? textEditPIBlockMessage.Text : "";
            myCreditor.CPBlockStatus = CreditorEntity.GetBlockStatusCode(checkEditCP.Checked, comboBoxCPBlockStatus1.SelectedIndex, comboBoxCPBlockStatus2.SelectedIndex, radioGroupCP.SelectedIndex == 1);
            myCreditor.CPBlockMessage = (checkEditCP.Checked && radioGroupCP.SelectedIndex == 1) ? textEditCPBlockMessage.Text : "";
        }

        /// <summary>
        /// Discards the pending bound edit on the limit editor's binding before the dialog closes
        /// with DialogResult.Cancel. The block fields are written only in okButton_Click, so they
        /// need no undo.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            textEditCreditLimit.BindingManager.CancelCurrentEdit();
        }

        /// <summary>
        /// Opens the password menu just below the button, in the form's coordinates.
        /// </summary>
        private void passwordButton_Click(object sender, System.EventArgs e)
        {
            contextMenu1.Show(this, new Point(passwordButton.Left, passwordButton.Bottom));
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // One dialog sets the passwords for all four document kinds together. The using block
            // disposes the form once the modal dialog returns.
            using (FormSetPassword aForm = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetAllDocumentPassword), new BaseRegistryID[] { new POPassword(), new GRPassword(), new PIPassword(), new CPPassword() }, myDBSetting))
            {
                aForm.ShowDialog(this);
            }
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Each of the following menu items opens the same dialog for a single document
            // password type.
            using (FormSetPassword aForm = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetPurchaseOrderPassword), new POPassword(), myDBSetting))
            {
                aForm.ShowDialog(this);
            }
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword aForm = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetGoodsReceivedNotePassword), new GRPassword(), myDBSetting))
            {
                aForm.ShowDialog(this);
            }
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword aForm = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetPurchaseInvoicePassword), new PIPassword(), myDBSetting))
            {
                aForm.ShowDialog(this);
            }
        }

        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            using (FormSetPassword aForm = new FormSetPassword(Localizer.GetString(ARAPStringId.Code_SetCashPurchasePassword), new CPPassword(), myDBSetting))
            {
                aForm.ShowDialog(this);
            }
        }
        
        /// <summary>
        /// Disposes the designer component container when disposing is true, then the base form.
        /// </summary>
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
        /// Builds the controls and applies sizes, positions and texts from the form's resources.
        /// Block status and mode combos have their text editor disabled, so only list picks are
        /// possible, and each message editor is limited to 40 characters.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorCreditControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.textEditOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.passwordButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkEditCP = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPI = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPO = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditGN = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxCP = new System.Windows.Forms.GroupBox();
            this.comboBoxCPBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxCPBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelCPBlockStatus2 = new System.Windows.Forms.Label();
            this.labelCPBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupCP = new DevExpress.XtraEditors.RadioGroup();
            this.textEditCPBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelCPBlockMessage = new System.Windows.Forms.Label();
            this.groupBoxPI = new System.Windows.Forms.GroupBox();
            this.comboBoxPIBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxPIBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelPIBlockStatus2 = new System.Windows.Forms.Label();
            this.labelPIBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupPI = new DevExpress.XtraEditors.RadioGroup();
            this.textEditPIBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelPIBlockMessage = new System.Windows.Forms.Label();
            this.groupBoxGN = new System.Windows.Forms.GroupBox();
            this.comboBoxGNBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxGNBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelGNBlockStatus2 = new System.Windows.Forms.Label();
            this.labelGNBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupGN = new DevExpress.XtraEditors.RadioGroup();
            this.labelGNBlockMessage = new System.Windows.Forms.Label();
            this.textEditGNBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.groupBoxPO = new System.Windows.Forms.GroupBox();
            this.comboBoxPOBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxPOBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelPOBlockStatus2 = new System.Windows.Forms.Label();
            this.labelPOBlockStatus1 = new System.Windows.Forms.Label();
            this.radioGroupPO = new DevExpress.XtraEditors.RadioGroup();
            this.labelPOBlockMessage = new System.Windows.Forms.Label();
            this.textEditPOBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEditCreditControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxAllDocBlockStatus2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxAllDocBlockStatus1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelAllDocBlockStatus2 = new System.Windows.Forms.Label();
            this.radioGroupAllDoc = new DevExpress.XtraEditors.RadioGroup();
            this.labelAllDocBlockStatus1 = new System.Windows.Forms.Label();
            this.textEditAllDocBlockMessage = new DevExpress.XtraEditors.TextEdit();
            this.labelAllDocBlockMessage = new System.Windows.Forms.Label();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOverdueLimit.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGN.Properties)).BeginInit();
            this.groupBoxCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCPBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCPBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCPBlockMessage.Properties)).BeginInit();
            this.groupBoxPI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPIBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPIBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPIBlockMessage.Properties)).BeginInit();
            this.groupBoxGN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGNBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGNBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupGN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGNBlockMessage.Properties)).BeginInit();
            this.groupBoxPO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPOBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPOBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPOBlockMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCreditControl.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAllDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllDocBlockMessage.Properties)).BeginInit();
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
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditCP);
            this.groupBox1.Controls.Add(this.checkEditPI);
            this.groupBox1.Controls.Add(this.checkEditPO);
            this.groupBox1.Controls.Add(this.checkEditGN);
            this.groupBox1.Controls.Add(this.groupBoxCP);
            this.groupBox1.Controls.Add(this.groupBoxPI);
            this.groupBox1.Controls.Add(this.groupBoxGN);
            this.groupBox1.Controls.Add(this.groupBoxPO);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkEditCP
            // 
            resources.ApplyResources(this.checkEditCP, "checkEditCP");
            this.checkEditCP.Name = "checkEditCP";
            this.checkEditCP.Properties.Caption = resources.GetString("checkEditCP.Properties.Caption");
            this.checkEditCP.CheckedChanged += new System.EventHandler(this.checkEditCP_CheckedChanged);
            // 
            // checkEditPI
            // 
            resources.ApplyResources(this.checkEditPI, "checkEditPI");
            this.checkEditPI.Name = "checkEditPI";
            this.checkEditPI.Properties.Caption = resources.GetString("checkEditPI.Properties.Caption");
            this.checkEditPI.CheckedChanged += new System.EventHandler(this.checkEditPI_CheckedChanged);
            // 
            // checkEditPO
            // 
            resources.ApplyResources(this.checkEditPO, "checkEditPO");
            this.checkEditPO.Name = "checkEditPO";
            this.checkEditPO.Properties.Caption = resources.GetString("checkEditPO.Properties.Caption");
            this.checkEditPO.CheckedChanged += new System.EventHandler(this.checkEditPO_CheckedChanged);
            // 
            // checkEditGN
            // 
            resources.ApplyResources(this.checkEditGN, "checkEditGN");
            this.checkEditGN.Name = "checkEditGN";
            this.checkEditGN.Properties.Caption = resources.GetString("checkEditGN.Properties.Caption");
            this.checkEditGN.CheckedChanged += new System.EventHandler(this.checkEditGN_CheckedChanged);
            // 
            // groupBoxCP
            // 
            this.groupBoxCP.Controls.Add(this.comboBoxCPBlockStatus2);
            this.groupBoxCP.Controls.Add(this.comboBoxCPBlockStatus1);
            this.groupBoxCP.Controls.Add(this.labelCPBlockStatus2);
            this.groupBoxCP.Controls.Add(this.labelCPBlockStatus1);
            this.groupBoxCP.Controls.Add(this.radioGroupCP);
            this.groupBoxCP.Controls.Add(this.textEditCPBlockMessage);
            this.groupBoxCP.Controls.Add(this.labelCPBlockMessage);
            resources.ApplyResources(this.groupBoxCP, "groupBoxCP");
            this.groupBoxCP.Name = "groupBoxCP";
            this.groupBoxCP.TabStop = false;
            // 
            // comboBoxCPBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxCPBlockStatus2, "comboBoxCPBlockStatus2");
            this.comboBoxCPBlockStatus2.Name = "comboBoxCPBlockStatus2";
            this.comboBoxCPBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCPBlockStatus2.Properties.Buttons"))))});
            this.comboBoxCPBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxCPBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxCPBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxCPBlockStatus2.Properties.Items2")});
            this.comboBoxCPBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxCPBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxCPBlockStatus1, "comboBoxCPBlockStatus1");
            this.comboBoxCPBlockStatus1.Name = "comboBoxCPBlockStatus1";
            this.comboBoxCPBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCPBlockStatus1.Properties.Buttons"))))});
            this.comboBoxCPBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxCPBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxCPBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxCPBlockStatus1.Properties.Items2")});
            this.comboBoxCPBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelCPBlockStatus2
            // 
            resources.ApplyResources(this.labelCPBlockStatus2, "labelCPBlockStatus2");
            this.labelCPBlockStatus2.Name = "labelCPBlockStatus2";
            // 
            // labelCPBlockStatus1
            // 
            resources.ApplyResources(this.labelCPBlockStatus1, "labelCPBlockStatus1");
            this.labelCPBlockStatus1.Name = "labelCPBlockStatus1";
            // 
            // radioGroupCP
            // 
            resources.ApplyResources(this.radioGroupCP, "radioGroupCP");
            this.radioGroupCP.Name = "radioGroupCP";
            this.radioGroupCP.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupCP.Properties.Appearance.BackColor")));
            this.radioGroupCP.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupCP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupCP.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCP.Properties.Items"), resources.GetString("radioGroupCP.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupCP.Properties.Items2"), resources.GetString("radioGroupCP.Properties.Items3"))});
            this.radioGroupCP.SelectedIndexChanged += new System.EventHandler(this.radioGroupCP_SelectedIndexChanged);
            // 
            // textEditCPBlockMessage
            // 
            resources.ApplyResources(this.textEditCPBlockMessage, "textEditCPBlockMessage");
            this.textEditCPBlockMessage.Name = "textEditCPBlockMessage";
            this.textEditCPBlockMessage.Properties.MaxLength = 40;
            // 
            // labelCPBlockMessage
            // 
            resources.ApplyResources(this.labelCPBlockMessage, "labelCPBlockMessage");
            this.labelCPBlockMessage.Name = "labelCPBlockMessage";
            // 
            // groupBoxPI
            // 
            this.groupBoxPI.Controls.Add(this.comboBoxPIBlockStatus2);
            this.groupBoxPI.Controls.Add(this.comboBoxPIBlockStatus1);
            this.groupBoxPI.Controls.Add(this.labelPIBlockStatus2);
            this.groupBoxPI.Controls.Add(this.labelPIBlockStatus1);
            this.groupBoxPI.Controls.Add(this.radioGroupPI);
            this.groupBoxPI.Controls.Add(this.textEditPIBlockMessage);
            this.groupBoxPI.Controls.Add(this.labelPIBlockMessage);
            resources.ApplyResources(this.groupBoxPI, "groupBoxPI");
            this.groupBoxPI.Name = "groupBoxPI";
            this.groupBoxPI.TabStop = false;
            // 
            // comboBoxPIBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxPIBlockStatus2, "comboBoxPIBlockStatus2");
            this.comboBoxPIBlockStatus2.Name = "comboBoxPIBlockStatus2";
            this.comboBoxPIBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxPIBlockStatus2.Properties.Buttons"))))});
            this.comboBoxPIBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPIBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxPIBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxPIBlockStatus2.Properties.Items2")});
            this.comboBoxPIBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxPIBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxPIBlockStatus1, "comboBoxPIBlockStatus1");
            this.comboBoxPIBlockStatus1.Name = "comboBoxPIBlockStatus1";
            this.comboBoxPIBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxPIBlockStatus1.Properties.Buttons"))))});
            this.comboBoxPIBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPIBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxPIBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxPIBlockStatus1.Properties.Items2")});
            this.comboBoxPIBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelPIBlockStatus2
            // 
            resources.ApplyResources(this.labelPIBlockStatus2, "labelPIBlockStatus2");
            this.labelPIBlockStatus2.Name = "labelPIBlockStatus2";
            // 
            // labelPIBlockStatus1
            // 
            resources.ApplyResources(this.labelPIBlockStatus1, "labelPIBlockStatus1");
            this.labelPIBlockStatus1.Name = "labelPIBlockStatus1";
            // 
            // radioGroupPI
            // 
            resources.ApplyResources(this.radioGroupPI, "radioGroupPI");
            this.radioGroupPI.Name = "radioGroupPI";
            this.radioGroupPI.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupPI.Properties.Appearance.BackColor")));
            this.radioGroupPI.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupPI.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupPI.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPI.Properties.Items"), resources.GetString("radioGroupPI.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPI.Properties.Items2"), resources.GetString("radioGroupPI.Properties.Items3"))});
            this.radioGroupPI.SelectedIndexChanged += new System.EventHandler(this.radioGroupPI_SelectedIndexChanged);
            // 
            // textEditPIBlockMessage
            // 
            resources.ApplyResources(this.textEditPIBlockMessage, "textEditPIBlockMessage");
            this.textEditPIBlockMessage.Name = "textEditPIBlockMessage";
            this.textEditPIBlockMessage.Properties.MaxLength = 40;
            // 
            // labelPIBlockMessage
            // 
            resources.ApplyResources(this.labelPIBlockMessage, "labelPIBlockMessage");
            this.labelPIBlockMessage.Name = "labelPIBlockMessage";
            // 
            // groupBoxGN
            // 
            this.groupBoxGN.Controls.Add(this.comboBoxGNBlockStatus2);
            this.groupBoxGN.Controls.Add(this.comboBoxGNBlockStatus1);
            this.groupBoxGN.Controls.Add(this.labelGNBlockStatus2);
            this.groupBoxGN.Controls.Add(this.labelGNBlockStatus1);
            this.groupBoxGN.Controls.Add(this.radioGroupGN);
            this.groupBoxGN.Controls.Add(this.labelGNBlockMessage);
            this.groupBoxGN.Controls.Add(this.textEditGNBlockMessage);
            resources.ApplyResources(this.groupBoxGN, "groupBoxGN");
            this.groupBoxGN.Name = "groupBoxGN";
            this.groupBoxGN.TabStop = false;
            // 
            // comboBoxGNBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxGNBlockStatus2, "comboBoxGNBlockStatus2");
            this.comboBoxGNBlockStatus2.Name = "comboBoxGNBlockStatus2";
            this.comboBoxGNBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxGNBlockStatus2.Properties.Buttons"))))});
            this.comboBoxGNBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxGNBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxGNBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxGNBlockStatus2.Properties.Items2")});
            this.comboBoxGNBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxGNBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxGNBlockStatus1, "comboBoxGNBlockStatus1");
            this.comboBoxGNBlockStatus1.Name = "comboBoxGNBlockStatus1";
            this.comboBoxGNBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxGNBlockStatus1.Properties.Buttons"))))});
            this.comboBoxGNBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxGNBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxGNBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxGNBlockStatus1.Properties.Items2")});
            this.comboBoxGNBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelGNBlockStatus2
            // 
            resources.ApplyResources(this.labelGNBlockStatus2, "labelGNBlockStatus2");
            this.labelGNBlockStatus2.Name = "labelGNBlockStatus2";
            // 
            // labelGNBlockStatus1
            // 
            resources.ApplyResources(this.labelGNBlockStatus1, "labelGNBlockStatus1");
            this.labelGNBlockStatus1.Name = "labelGNBlockStatus1";
            // 
            // radioGroupGN
            // 
            resources.ApplyResources(this.radioGroupGN, "radioGroupGN");
            this.radioGroupGN.Name = "radioGroupGN";
            this.radioGroupGN.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupGN.Properties.Appearance.BackColor")));
            this.radioGroupGN.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupGN.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupGN.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupGN.Properties.Items"), resources.GetString("radioGroupGN.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupGN.Properties.Items2"), resources.GetString("radioGroupGN.Properties.Items3"))});
            this.radioGroupGN.SelectedIndexChanged += new System.EventHandler(this.radioGroupGN_SelectedIndexChanged);
            // 
            // labelGNBlockMessage
            // 
            resources.ApplyResources(this.labelGNBlockMessage, "labelGNBlockMessage");
            this.labelGNBlockMessage.Name = "labelGNBlockMessage";
            // 
            // textEditGNBlockMessage
            // 
            resources.ApplyResources(this.textEditGNBlockMessage, "textEditGNBlockMessage");
            this.textEditGNBlockMessage.Name = "textEditGNBlockMessage";
            this.textEditGNBlockMessage.Properties.MaxLength = 40;
            // 
            // groupBoxPO
            // 
            this.groupBoxPO.Controls.Add(this.comboBoxPOBlockStatus2);
            this.groupBoxPO.Controls.Add(this.comboBoxPOBlockStatus1);
            this.groupBoxPO.Controls.Add(this.labelPOBlockStatus2);
            this.groupBoxPO.Controls.Add(this.labelPOBlockStatus1);
            this.groupBoxPO.Controls.Add(this.radioGroupPO);
            this.groupBoxPO.Controls.Add(this.labelPOBlockMessage);
            this.groupBoxPO.Controls.Add(this.textEditPOBlockMessage);
            resources.ApplyResources(this.groupBoxPO, "groupBoxPO");
            this.groupBoxPO.Name = "groupBoxPO";
            this.groupBoxPO.TabStop = false;
            // 
            // comboBoxPOBlockStatus2
            // 
            resources.ApplyResources(this.comboBoxPOBlockStatus2, "comboBoxPOBlockStatus2");
            this.comboBoxPOBlockStatus2.Name = "comboBoxPOBlockStatus2";
            this.comboBoxPOBlockStatus2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxPOBlockStatus2.Properties.Buttons"))))});
            this.comboBoxPOBlockStatus2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPOBlockStatus2.Properties.Items"),
            resources.GetString("comboBoxPOBlockStatus2.Properties.Items1"),
            resources.GetString("comboBoxPOBlockStatus2.Properties.Items2")});
            this.comboBoxPOBlockStatus2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboBoxPOBlockStatus1
            // 
            resources.ApplyResources(this.comboBoxPOBlockStatus1, "comboBoxPOBlockStatus1");
            this.comboBoxPOBlockStatus1.Name = "comboBoxPOBlockStatus1";
            this.comboBoxPOBlockStatus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxPOBlockStatus1.Properties.Buttons"))))});
            this.comboBoxPOBlockStatus1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPOBlockStatus1.Properties.Items"),
            resources.GetString("comboBoxPOBlockStatus1.Properties.Items1"),
            resources.GetString("comboBoxPOBlockStatus1.Properties.Items2")});
            this.comboBoxPOBlockStatus1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelPOBlockStatus2
            // 
            resources.ApplyResources(this.labelPOBlockStatus2, "labelPOBlockStatus2");
            this.labelPOBlockStatus2.Name = "labelPOBlockStatus2";
            // 
            // labelPOBlockStatus1
            // 
            resources.ApplyResources(this.labelPOBlockStatus1, "labelPOBlockStatus1");
            this.labelPOBlockStatus1.Name = "labelPOBlockStatus1";
            // 
            // radioGroupPO
            // 
            resources.ApplyResources(this.radioGroupPO, "radioGroupPO");
            this.radioGroupPO.Name = "radioGroupPO";
            this.radioGroupPO.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupPO.Properties.Appearance.BackColor")));
            this.radioGroupPO.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupPO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupPO.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPO.Properties.Items"), resources.GetString("radioGroupPO.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupPO.Properties.Items2"), resources.GetString("radioGroupPO.Properties.Items3"))});
            this.radioGroupPO.SelectedIndexChanged += new System.EventHandler(this.radioGroupPO_SelectedIndexChanged);
            // 
            // labelPOBlockMessage
            // 
            resources.ApplyResources(this.labelPOBlockMessage, "labelPOBlockMessage");
            this.labelPOBlockMessage.Name = "labelPOBlockMessage";
            // 
            // textEditPOBlockMessage
            // 
            resources.ApplyResources(this.textEditPOBlockMessage, "textEditPOBlockMessage");
            this.textEditPOBlockMessage.Name = "textEditPOBlockMessage";
            this.textEditPOBlockMessage.Properties.MaxLength = 40;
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
            this.groupBox2.Controls.Add(this.comboBoxAllDocBlockStatus2);
            this.groupBox2.Controls.Add(this.comboBoxAllDocBlockStatus1);
            this.groupBox2.Controls.Add(this.labelAllDocBlockStatus2);
            this.groupBox2.Controls.Add(this.radioGroupAllDoc);
            this.groupBox2.Controls.Add(this.labelAllDocBlockStatus1);
            this.groupBox2.Controls.Add(this.textEditAllDocBlockMessage);
            this.groupBox2.Controls.Add(this.labelAllDocBlockMessage);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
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
            // labelAllDocBlockStatus1
            // 
            resources.ApplyResources(this.labelAllDocBlockStatus1, "labelAllDocBlockStatus1");
            this.labelAllDocBlockStatus1.Name = "labelAllDocBlockStatus1";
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
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem7,
            this.menuItem2,
            this.menuItem3,
            this.menuItem4,
            this.menuItem5});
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.closeButton);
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
            // FormCreditorCreditControl
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreditorCreditControl";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormCreditorCreditControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOverdueLimit.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGN.Properties)).EndInit();
            this.groupBoxCP.ResumeLayout(false);
            this.groupBoxCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCPBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCPBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCPBlockMessage.Properties)).EndInit();
            this.groupBoxPI.ResumeLayout(false);
            this.groupBoxPI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPIBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPIBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPIBlockMessage.Properties)).EndInit();
            this.groupBoxGN.ResumeLayout(false);
            this.groupBoxGN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGNBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGNBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupGN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditGNBlockMessage.Properties)).EndInit();
            this.groupBoxPO.ResumeLayout(false);
            this.groupBoxPO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPOBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPOBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPOBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCreditControl.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAllDocBlockStatus1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAllDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAllDocBlockMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
