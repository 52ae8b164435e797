/*
 * Handles several purchase invoice form events: the round-adjustment toggle shows the final-total
 * panel and resizes the footer, the rounding-method submenu ticks the method the invoice now uses,
 * a dialog edits the second document date and its label, and disposal unhooks lookup handlers
 * before releasing components.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
	{  
		private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e)
		{
			EndDocumentEdit();
			panelFinalTotal.Visible = ckEdtIsRoundAdj.Checked;
			// Runs after the visibility change so the footer is sized for the panel being shown or
			// hidden.
			FooterHeightAdjustment();
		}

		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
		{
			// Recomputed on each popup so the ticks follow the invoice; at most one item ends up
			// checked, and none for any other method value.
			barChkItmWholeDocument_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion1;
			barChkItmWholeDocument_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion2;
			barChkItmWholeDocument_Ver3.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion3;
			barChkItmLineByLine_Ver1.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineVersion1;
			barChkItmLineByLine_Ver2.Checked = myPurchaseInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineVersion2;
		}
		
        private void iSetDocDate2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetDocDate2Form();
        }

        /// <summary>
        /// Returns true only when the dialog is accepted; cancelling leaves DocDate2 and the label
        /// unchanged.
        /// </summary>
        private bool SetDocDate2Form()
        {
            using (CYDETOR.TelroNex.CommonForms.FormSetDocDate2 frm = new CYDETOR.TelroNex.CommonForms.FormSetDocDate2(this.myDBSetting, myPurchaseInvoice.DocDate))
            {
                frm.DocDate2 = myPurchaseInvoice.DocDate2;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    myPurchaseInvoice.DocDate2 = frm.DocDate2;
                    // A null date hides the label; otherwise it shows the date as dd/MM/yyyy in
                    // invariant culture.
                    lblDocDate2Display.Visible = myPurchaseInvoice.DocDate2.HasValue;
                    if (myPurchaseInvoice.DocDate2.HasValue)
                        lblDocDate2Display.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_DocDate2Display, ((DateTime)myPurchaseInvoice.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    return true;
                }
            }
            return false;
        }

		protected override void Dispose(bool disposing)
		{
			// The flag keeps unlinking to a single run across repeated Dispose calls, and it runs
			// whether or not disposing is true.
			if (!myHasUnlinkLookupEditEventHandlers)
			{
				UnlinkLookupEdit();
				myHasUnlinkLookupEditEventHandlers = true;
			}
	
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
