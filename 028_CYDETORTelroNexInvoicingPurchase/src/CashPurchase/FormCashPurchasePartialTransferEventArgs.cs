/*
 * Partial-transfer event arguments for cash purchase. The constructor only forwards to the base
 * class, and the one added member gives a typed view of the document.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [Serializable]
    public class FormCashPurchasePartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public FormCashPurchasePartialTransferEventArgs(CashPurchase doc,
            PanelControl buttonPanel, GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl,
            PanelControl bottomPanel, DataTable partialTransferTable
            )
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        { 
        }

        /// <summary>
        /// The as cast returns null instead of throwing when the base class's myDocument is not a
        /// CashPurchase.
        /// </summary>
        public CashPurchase CashPurchase { get { return this.myDocument as CashPurchase; } }
    }
}
