/*
 * Specializes the shared partial-transfer event arguments for goods returns. The constructor
 * forwards every argument unchanged to the base class. The only addition is a GoodsReturn-typed
 * view of the document.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	[Serializable]
	public class FormGoodsReturnPartialTransferEventArgs : FormPartialTransferEventArgs
	{
		public FormGoodsReturnPartialTransferEventArgs(GoodsReturn doc,
			DevExpress.XtraEditors.PanelControl buttonPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl,
			DevExpress.XtraEditors.PanelControl bottomPanel,
			System.Data.DataTable partialTransferTable)
			: base(doc, buttonPanel, gridControl, tabControl, bottomPanel,
			partialTransferTable)
		{
		}

		/// <summary>
		/// The as cast yields null, not an exception, when the inherited document is not a
		/// GoodsReturn.
		/// </summary>
		public GoodsReturn GoodsReturn { get { return myDocument as GoodsReturn; } }
	}
}
