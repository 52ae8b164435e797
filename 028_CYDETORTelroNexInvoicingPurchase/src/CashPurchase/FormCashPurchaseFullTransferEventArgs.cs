/*
 * Full-transfer event arguments for cash purchase. The class adds the TransferFrom value given by
 * the caller and a typed view of the document held by the base class.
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
    public class FormCashPurchaseFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;

        public FormCashPurchaseFullTransferEventArgs(CashPurchase doc,
            PanelControl buttonPanel, GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl,
            PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom
            )
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        /// <summary>
        /// The as cast yields null instead of throwing if the base class's myDocument is not a
        /// CashPurchase.
        /// </summary>
        public CashPurchase CashPurchase { get { return this.myDocument as CashPurchase; } }

        /// <summary>
        /// Read-only, and fixed at construction.
        /// </summary>
        public TransferFrom TransferFrom
        {
            get { return this.myTransferFrom; }
        }
    }
}
