/*
 * Event arguments for the purchase return partial transfer form: the document, its panels, grid,
 * tab control and partial transfer table all go to the shared base class unchanged.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
	[Serializable]
	public class FormPurchaseReturnPartialTransferEventArgs:FormPartialTransferEventArgs
	{
		public FormPurchaseReturnPartialTransferEventArgs(PurchaseReturn doc,
            DevExpress.XtraEditors.PanelControl buttonPanel,
            DevExpress.XtraGrid.GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl,
            DevExpress.XtraEditors.PanelControl bottomPanel,
            DataTable partialTransferTable):
            base(doc,buttonPanel,gridControl,tabControl,bottomPanel,partialTransferTable)
        {
        }

		/// <summary>
		/// Uses an "as" cast on the base document, so this is null when the stored document is not
		/// a PurchaseReturn.
		/// </summary>
		public PurchaseReturn PurchaseReturn
        {
            get {return myDocument as PurchaseReturn;}
        }
	}
}
