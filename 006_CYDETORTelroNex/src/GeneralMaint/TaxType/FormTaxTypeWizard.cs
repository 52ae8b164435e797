/*
 * Builds a modal questionnaire in code. Each question becomes a check box stacked under the one
 * before it, OK and Cancel sit below the last box, and the window is sized to fit. After the
 * dialog returns, the caller reads the answers through the read-only properties. Those properties
 * read the check boxes live, so they report what was ticked when the window closed. Closing by any
 * route other than OK passes through the FormClosing handler, which can keep the window open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    /// <summary>
    /// The questions FormConfigureGST's wizard button asks about the business (what it sells,
    /// gives, imports and exports, whether partial exemption applies) and which proposed accounts
    /// it wants; on OK the configuration ticks the tax codes the answers call for. The partial
    /// exemption question is offered only when partial exemption is enabled. Cancelling asks
    /// FormTaxTypeWizardStringId.ConfirmMessage_CancelWizard first. Written from its caller: its
    /// designer is not part of the project.
    /// </summary>
    public class FormTaxTypeWizard : XtraForm
    {
        /// <summary>
        /// One check box per question, created in the constructor in display order; the answer
        /// properties read them directly.
        /// </summary>
        private CheckEdit chkSellZeroRated, chkSellExempted, chkApplyPartialExemption, chkExport, chkGiveGift,
            chkImportGoods, chkImportServices, chkProposedAccount, chkProposedDO, chkProposedPayment;
        /// <summary>
        /// Vertical position for the next control, advanced by AddQuestion. After the ten questions
        /// it is 12 + 10 × 26 = 272, so the buttons sit at 280 and the client height is 316.
        /// </summary>
        private int myTop = 12;

        public FormTaxTypeWizard(bool enablePartialExemption)
        {
            Text = Localizer.GetString(FormTaxTypeWizardStringId.Caption);
            chkSellZeroRated = AddQuestion(FormTaxTypeWizardStringId.Question_SellZeroRated);
            chkSellExempted = AddQuestion(FormTaxTypeWizardStringId.Question_SellExempted);
            chkApplyPartialExemption = AddQuestion(FormTaxTypeWizardStringId.Question_ApplyPartialExemption);
            // The box is disabled rather than hidden, so the row keeps its place in the stacked
            // layout.
            chkApplyPartialExemption.Enabled = enablePartialExemption;
            chkExport = AddQuestion(FormTaxTypeWizardStringId.Question_Export);
            chkGiveGift = AddQuestion(FormTaxTypeWizardStringId.Question_GiveGift);
            chkImportGoods = AddQuestion(FormTaxTypeWizardStringId.Question_ImportGoods);
            chkImportServices = AddQuestion(FormTaxTypeWizardStringId.Question_ImportServices);
            chkProposedAccount = AddQuestion(FormTaxTypeWizardStringId.Question_ProposedAccount);
            // The only question ticked by default.
            chkProposedAccount.Checked = true;
            chkProposedDO = AddQuestion(FormTaxTypeWizardStringId.Question_ProposedDO);
            chkProposedPayment = AddQuestion(FormTaxTypeWizardStringId.Question_ProposedPayment);

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            // The buttons are placed after all the questions because their top depends on myTop
            // having moved past the last check box.
            btnOK.SetBounds(228, myTop + 8, 80, 24);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(316, myTop + 8, 80, 24);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter presses OK and Esc presses Cancel. Cancel's DialogResult closes the window,
            // but the close still goes through the confirmation in the closing handler.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(408, myTop + 44);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(FormTaxTypeWizard_FormClosing);
        }

        /// <summary>
        /// Creates a check box at the current myTop, 384 wide at left 12, and adds it to the form.
        /// It then moves myTop down 26 (20 high plus a 6 gap), so the order of calls is the order
        /// on screen.
        /// </summary>
        private CheckEdit AddQuestion(FormTaxTypeWizardStringId question)
        {
            string text = Localizer.GetString(question);
            CheckEdit edit = new CheckEdit();
            edit.Properties.Caption = text;
            edit.Text = text;
            edit.SetBounds(12, myTop, 384, 20);
            Controls.Add(edit);
            myTop += 26;
            return edit;
        }

        public bool SellZeroRatedProduct { get { return chkSellZeroRated.Checked; } }
        public bool SellExemptedProduct { get { return chkSellExempted.Checked; } }
        /// <summary>
        /// A ticked box counts only while it is enabled: when the constructor was told partial
        /// exemption is off, this is false whatever the box's check state.
        /// </summary>
        public bool ApplyPartialExemption { get { return chkApplyPartialExemption.Enabled && chkApplyPartialExemption.Checked; } }
        public bool ExportGoodsAndServices { get { return chkExport.Checked; } }
        public bool GiveGift { get { return chkGiveGift.Checked; } }
        public bool ImportGoods { get { return chkImportGoods.Checked; } }
        public bool ImportServices { get { return chkImportServices.Checked; } }
        public bool ProposedAccount { get { return chkProposedAccount.Checked; } }
        public bool ProposedDO { get { return chkProposedDO.Checked; } }
        public bool ProposedPayment { get { return chkProposedPayment.Checked; } }

        private void FormTaxTypeWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is OK only when the OK button closed the window. For Cancel, Esc or the
            // title bar's close it is not, so the user is asked, and declining sets e.Cancel to
            // keep the wizard open with its answers.
            if (DialogResult != DialogResult.OK
                && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(FormTaxTypeWizardStringId.ConfirmMessage_CancelWizard)))
                e.Cancel = true;
        }
    }
}
