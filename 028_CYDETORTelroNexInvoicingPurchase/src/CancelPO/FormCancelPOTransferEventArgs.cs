using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// The entry form's full transfer arguments (the transfer window makes them from the type it
    /// is given); they add the transfer source to the shared ones, like the other purchase documents'.
    /// </summary>
    [Serializable]
    public class FormCancelPOFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;

        public FormCancelPOFullTransferEventArgs(CancelPO doc, PanelControl buttonPanel, GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        /// <summary>
        /// Null when the stored document is not a CancelPO.
        /// </summary>
        public CancelPO CancelPO
        {
            get { return myDocument as CancelPO; }
        }

        public TransferFrom TransferFrom
        {
            get { return myTransferFrom; }
        }
    }

    /// <summary>
    /// Partial transfer arguments that add a typed view of the document.
    /// </summary>
    [Serializable]
    public class FormCancelPOPartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public FormCancelPOPartialTransferEventArgs(CancelPO doc, PanelControl buttonPanel, GridControl gridControl,
            DevExpress.XtraTab.XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        public CancelPO CancelPO
        {
            get { return myDocument as CancelPO; }
        }
    }
}
