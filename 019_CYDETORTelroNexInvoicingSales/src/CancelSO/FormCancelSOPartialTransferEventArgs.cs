/*
 * Extends the partial-transfer event arguments only with a typed CancelSO view of the document;
 * every constructor argument goes straight to the base.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    [Serializable]
    public class FormCancelSOPartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public FormCancelSOPartialTransferEventArgs(CancelSO doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl,
            PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        public CancelSO CancelSO
        {
            // Uses as, so a document that is not a CancelSO yields null rather than an exception.
            get { return myDocument as CancelSO; }
        }
    }
}
