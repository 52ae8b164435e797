/*
 * Defines credit note event data for full and partial transfers, built on shared invoicing
 * transfer event arguments. Each constructor casts the credit note to InvoicingDocument for the
 * base class, and the CreditNote property casts it back with as. Only the full transfer variant
 * also keeps where the transfer came from.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    using System;
    using System.Data;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Document;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTab;
    using CYDETOR.TelroNex.Common;

    ///	<summary>
    ///	FormCreditNoteFullTransferEventArgs contains event data for FormCreditNoteEntry.FormFullTransfer event.
    ///	</summary>
    [Serializable()]
    public class FormCreditNoteFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;

        /// <summary>
        /// Reads the base class's myDocument with as, so it yields null instead of throwing if that
        /// field does not hold a CreditNote.
        /// </summary>
        public CreditNote CreditNote
        {
            get
            {
                return myDocument as CreditNote;
            }
        }

        public TransferFrom TransferFrom
        {
            get
            {
                return myTransferFrom;
            }
        }

        /// <summary>
        /// The transfer table and UI controls go to the base constructor; only transferFrom is kept
        /// here, and this class does not change it afterwards.
        /// </summary>
        public FormCreditNoteFullTransferEventArgs(CreditNote doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base((InvoicingDocument)doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;

        }

    }

    ///	<summary>
    ///	FormCreditNotePartialTransferEventArgs contains event data for FormCreditNoteEntry.FormPartialTransfer event.
    ///	</summary>
    [Serializable()]
    public class FormCreditNotePartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public CreditNote CreditNote
        {
            get
            {
                return myDocument as CreditNote;
            }
        }

        public FormCreditNotePartialTransferEventArgs(CreditNote doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base((InvoicingDocument)doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {

        }

    }


}
#pragma warning restore 1591
