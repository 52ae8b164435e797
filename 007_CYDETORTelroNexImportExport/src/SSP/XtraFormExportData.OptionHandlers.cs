/*
 * Keeps the export form's selector controls in step with the user's choices. Each checkbox handler
 * sets a matching selector control's Enabled state to the box's Checked value. The AR and AP
 * radio-group handlers first hide both choices and untick that group's source-document boxes, then
 * show either a selector control (index 0) or a source-document panel (index 1). The tab-change
 * handler applies the current AR invoice, payment and debit-note radio choices again whenever the
 * AR page is selected. Dispose releases the designer's components container and then hands off to
 * the base form.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ImportExport.SSP
{
    public partial class XtraFormExportData : DevExpress.XtraEditors.XtraForm
    {
        #region Sales - UI Features

        #region AR Selection

        /// <summary>
        /// Enabled follows Checked directly, so unticking disables the cash-sale selector but does
        /// not change what it holds.
        /// </summary>
        private void chkedtARPayCashSale_CheckedChanged(object sender, EventArgs e)
        {
            this.ucCashSaleSelectorARPay.Enabled = this.chkedtARPayCashSale.Checked;
        }

        private void chkedtARDnDebitNote_CheckedChanged(object sender, EventArgs e)
        {
            this.ucDebitNoteSelectorARDN.Enabled = this.chkedtARDnDebitNote.Checked;
        }
        #endregion        

        #region AR Inv, Pay, DN and CN UI
        /// <summary>
        /// For example, choosing index 1 hides the invoice selector, unticks the sales-invoice and
        /// cash-sale boxes, and then shows the source-document panel. Any other index, such as -1
        /// when nothing is selected, leaves both hidden.
        /// </summary>
        private void rdARInvoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hiding both choices before the branch means that at most one of them is visible
            // afterwards, whatever was shown before.
            this.ucarInvoiceSelector1.Visible = false;
            // Unticking here means every change of choice starts with no source document type
            // selected.
            this.chkedtARInvSalesInvoice.Checked = false;
            this.chkedtARInvCashSale.Checked = false;

            this.panARInvoiceSourceDoc.Visible = false;

            if (this.rdARInvoice.SelectedIndex == 0)
            {
                this.ucarInvoiceSelector1.Visible = true;
            }
            else if (this.rdARInvoice.SelectedIndex == 1)
            {
                this.panARInvoiceSourceDoc.Visible = true;
            }
        }

        /// <summary>
        /// Only the AR page is handled, and any other page returns without changes. This handler
        /// does not touch the checkboxes, so boxes ticked earlier stay ticked when the user
        /// switches tabs. Only the invoice, payment and debit-note pairs are set here.
        /// </summary>
        private void xtraTabCtlExportSSP_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Reset all three pairs before applying each radio group's index, using the same rule
            // as the individual radio handlers.
            if (xtraTabCtlExportSSP.SelectedTabPage == this.xtraTabPgAR)
            {
                this.ucarInvoiceSelector1.Visible = false;
                this.panARInvoiceSourceDoc.Visible = false;
                this.ucarPaymentSelector1.Visible = false;
                this.panARPaymentSourceDoc.Visible = false;
                this.ucardnSelector1.Visible = false;
                this.panARDNSourceCode.Visible = false;

                if (this.rdARInvoice.SelectedIndex == 0)
                {
                    this.ucarInvoiceSelector1.Visible = true;
                }
                else if (this.rdARInvoice.SelectedIndex == 1)
                {
                    this.panARInvoiceSourceDoc.Visible = true;
                }

                if (this.rdARPayment.SelectedIndex == 0)
                {
                    this.ucarPaymentSelector1.Visible = true;
                }
                else if (this.rdARPayment.SelectedIndex == 1)
                {
                    this.panARPaymentSourceDoc.Visible = true;
                }

                if (this.rdARDN.SelectedIndex == 0)
                {
                    this.ucardnSelector1.Visible = true;
                }
                else if (this.rdARDN.SelectedIndex == 1)
                {
                    this.panARDNSourceCode.Visible = true;
                }
            }
        }

        /// <summary>
        /// Same pattern as the invoice group: both alternatives are hidden and the sales-invoice
        /// and cash-sale boxes are unticked before the chosen index is shown.
        /// </summary>
        private void rdARPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucarPaymentSelector1.Visible = false;
            this.panARPaymentSourceDoc.Visible = false;
            this.chkedtARPaySalesInvoice.Checked = false;
            this.chkedtARPayCashSale.Checked = false;

            if (this.rdARPayment.SelectedIndex == 0)
            {
                this.ucarPaymentSelector1.Visible = true;
            }
            else if (this.rdARPayment.SelectedIndex == 1)
            {
                this.panARPaymentSourceDoc.Visible = true;
            }
        }

        /// <summary>
        /// Unlike the invoice and payment groups, index 1 ticks the debit-note box after showing
        /// the panel, so that source type starts out selected. Index 0 leaves it unticked.
        /// </summary>
        private void rdARDN_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucardnSelector1.Visible = false;
            this.panARDNSourceCode.Visible = false;
            this.chkedtARDnDebitNote.Checked = false;

            if (this.rdARDN.SelectedIndex == 0)
            {
                this.ucardnSelector1.Visible = true;
            }
            else if (this.rdARDN.SelectedIndex == 1)
            {
                this.panARDNSourceCode.Visible = true;
                // This runs after the box was unticked above, so choosing index 1 always ends with
                // it ticked, including when it was ticked before.
                this.chkedtARDnDebitNote.Checked = true;
            }
        }

        /// <summary>
        /// Follows the debit-note rule. Index 1 shows the credit-note panel and ticks its box, and
        /// index 0 shows the selector with the box left unticked.
        /// </summary>
        private void rdARCN_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucarcnSelector1.Visible = false;
            this.panARCNSourceCode.Visible = false;
            this.chkedtARCNCreditNote.Checked = false;

            if (this.rdARCN.SelectedIndex == 0)
            {
                this.ucarcnSelector1.Visible = true;
            }
            else if (this.rdARCN.SelectedIndex == 1)
            {
                this.panARCNSourceCode.Visible = true;
                this.chkedtARCNCreditNote.Checked = true;
            }
        }        
        #endregion
        
        #endregion

        #region Purchase - UI Features

        #region AP UI

        /// <summary>
        /// The purchase-invoice and cash-purchase boxes are both unticked on every change, so index
        /// 1 opens the panel with neither source type selected.
        /// </summary>
        private void rdAPInvoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucapInvoiceSelector1.Visible = false;
            this.panAPInvSourceDoc.Visible = false;
            this.chkedtAPInvPI.Checked = false;
            this.chkedtAPInvCP.Checked = false;

            if (this.rdAPInvoice.SelectedIndex == 0)
            {
                this.ucapInvoiceSelector1.Visible = true;
            }
            else if (this.rdAPInvoice.SelectedIndex == 1)
            {
                this.panAPInvSourceDoc.Visible = true;
            }
        }

        /// <summary>
        /// Each AP checkbox handler below ties one selector's Enabled state to its own box,
        /// independently of the others.
        /// </summary>
        private void chkedtAPInvPI_CheckedChanged(object sender, EventArgs e)
        {
            this.ucPurchaseInvoiceSelectorAPInv.Enabled = this.chkedtAPInvPI.Checked;
        }

        private void chkedtAPInvCP_CheckedChanged(object sender, EventArgs e)
        {
            this.ucCashPurchaseSelectorAPInv.Enabled = this.chkedtAPInvCP.Checked;
        }

        /// <summary>
        /// Same show-one-hide-other rule as the AP invoice group, clearing this panel's
        /// purchase-invoice and cash-purchase boxes.
        /// </summary>
        private void rdAPPayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucapPaymentSelector1.Visible = false;
            this.panAPPaySourceDoc.Visible = false;
            this.chkedtAPPayPI.Checked = false;
            this.chkedtAPPayCP.Checked = false;

            if (this.rdAPPayment.SelectedIndex == 0)
            {
                this.ucapPaymentSelector1.Visible = true;
            }
            else if (this.rdAPPayment.SelectedIndex == 1)
            {
                this.panAPPaySourceDoc.Visible = true;
            }
        }

        private void chkedtAPPayPI_CheckedChanged(object sender, EventArgs e)
        {
            this.ucPurchaseInvoiceSelectorAPPay.Enabled = this.chkedtAPPayPI.Checked;
        }

        private void chkedtAPPayCP_CheckedChanged(object sender, EventArgs e)
        {
            this.ucCashPurchaseSelectorAPPay.Enabled = this.chkedtAPPayCP.Checked;
        }

        /// <summary>
        /// Index 1 ticks the purchase-return box after it was unticked above, so the credit-note
        /// panel opens with that source type already selected.
        /// </summary>
        private void rdAPCreditNote_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ucapcnSelector1.Visible = false;
            this.panAPCNSourceDoc.Visible = false;
            this.chkedtAPCNPurchaseReturn.Checked = false;

            if (this.rdAPCreditNote.SelectedIndex == 0)
            {
                this.ucapcnSelector1.Visible = true;
            }
            else if (this.rdAPCreditNote.SelectedIndex == 1)
            {
                this.panAPCNSourceDoc.Visible = true;
                this.chkedtAPCNPurchaseReturn.Checked = true;
            }
        }

        private void chkedtAPCNPurchaseReturn_CheckedChanged(object sender, EventArgs e)
        {
            this.ucPurchaseReturnSelectorAPCN.Enabled = this.chkedtAPCNPurchaseReturn.Checked;
        }
        #endregion

        #region Consignment related
        /// <summary>
        /// The consignment selectors follow their boxes in the same way: ticked enables, unticked
        /// disables.
        /// </summary>
        private void chkedtCsgn_CheckedChanged(object sender, EventArgs e)
        {
            ucConsignmentSelector1.Enabled = chkedtCsgn.Checked;
        }
        private void chkedtSupplierCsgn_CheckedChanged(object sender, EventArgs e)
        {
            ucSupplierConsignmentSelector1.Enabled = chkedtSupplierCsgn.Checked;
        }
        #endregion
        #endregion        

        #region POS
        /// <summary>
        /// Each POS handler ties exactly one selector's Enabled state to one checkbox. None of them
        /// changes any other control.
        /// </summary>
        private void chkedtMasMemberType_CheckedChanged(object sender, EventArgs e)
        {
            ucMemberTypeSelector1.Enabled = chkedtMasMemberType.Checked;
        }

        private void chkedtMasMember_CheckedChanged(object sender, EventArgs e)
        {
            ucMemberSelector1.Enabled = chkedtMasMember.Checked;
        }

        private void chkedtPromotion_CheckedChanged(object sender, EventArgs e)
        {
            ucPosPromotionSelector1.Enabled = chkedtPromotion.Checked;
        }

        private void chkedtPosDebitCard_CheckedChanged(object sender, EventArgs e)
        {
            ucPosDebitCardSelector1.Enabled = chkedtPosDebitCard.Checked;
        }

        private void chkedtPosVoucher_CheckedChanged(object sender, EventArgs e)
        {
            ucPosVoucherSelector1.Enabled = chkedtPosVoucher.Checked;
        }

        private void chkedtFastSelectionMenu_CheckedChanged(object sender, EventArgs e)
        {
            ucFastSelectionMenuSelector1.Enabled = chkedtFastSelectionMenu.Checked;
        }

        private void chkedtAutoPrompt_CheckedChanged(object sender, EventArgs e)
        {
            ucPosAutoPromptSelector1.Enabled = chkedtAutoPrompt.Checked;
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container can be null when the designer created none, so it is
            // checked before use, and it is released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's Dispose is called on both paths, including when disposing is false.
            base.Dispose(disposing);
        }
    }
}
