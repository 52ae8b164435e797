/*
 * Specializes the shared full-transfer event arguments for goods returns. The constructor passes
 * the document, button and bottom panels, grid, tab control and full transfer table straight to
 * the base class, and keeps the extra TransferFrom value itself. Readers get the document back
 * typed as GoodsReturn.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	[Serializable]
	public class FormGoodsReturnFullTransferEventArgs : FormFullTransferEventArgs
	{
		/// <summary>
		/// Within this class it is set only in the constructor and read only through TransferFrom.
		/// </summary>
		protected TransferFrom myTransferFrom;

		public FormGoodsReturnFullTransferEventArgs(GoodsReturn doc,
			DevExpress.XtraEditors.PanelControl buttonPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl,
			DevExpress.XtraEditors.PanelControl bottomPanel,
			System.Data.DataTable fullTransferTable, TransferFrom transferFrom)
			: base(doc, buttonPanel, gridControl, tabControl, bottomPanel,
			fullTransferTable)
		{
			myTransferFrom = transferFrom;
		}
		
		/// <summary>
		/// Uses an as cast on the inherited myDocument field, so this yields null rather than
		/// throwing when that document is not a GoodsReturn.
		/// </summary>
		public GoodsReturn GoodsReturn { get { return myDocument as GoodsReturn; } }

		public TransferFrom TransferFrom { get { return myTransferFrom; } }
	}
}
