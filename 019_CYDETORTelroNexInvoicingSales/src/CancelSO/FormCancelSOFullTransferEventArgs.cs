/*
 * Extends the full-transfer event arguments with a typed view of the cancel-SO document and a
 * TransferFrom value fixed at construction.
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
    public class FormCancelSOFullTransferEventArgs : FormFullTransferEventArgs
    {
        /// <summary>
        /// Set only by the constructor, and protected so subclasses can read it.
        /// </summary>
        protected TransferFrom myTransferFrom;

        public FormCancelSOFullTransferEventArgs(CancelSO doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl,
            PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        public CancelSO CancelSO
        {
            // Casts the base class's document with as, so it gives null if that document is not a
            // CancelSO.
            get { return myDocument as CancelSO; }
        }

        public TransferFrom TransferFrom
        {
            get { return myTransferFrom; }
        }
    }
}
