/*
 * Event argument types passed to delivery return entry form handlers. The three obsolete types
 * wrap a document together with the form's header panel, grid and tab control. They read the
 * tables, the edit mode and the database setting from the document each time. The transfer types
 * pass the document to the shared invoicing transfer base and expose it again as a DeliveryReturn,
 * and the full-transfer type also carries its TransferFrom value.
 */
using System;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    [Obsolete("Use FormDeliveryReturnEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// These fields are set only in the constructor and are never checked for null, so a null
        /// document makes every document-based property throw.
        /// </summary>
        DeliveryReturn myDeliveryReturn;
        PanelControl myHeaderPanel;
        GridControl myGridControl;
        XtraTabControl myTabControl;

        public FormEventArgs(DeliveryReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myDeliveryReturn = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }

        public GridControl GridControl
        {
            get { return myGridControl; }
        }

        public XtraTabControl TabControl
        {
            get { return myTabControl; }
        }

        public DeliveryReturn DeliveryReturn
        {
            get { return myDeliveryReturn; }
        }

        /// <summary>
        /// The document is read on each access, so these properties return the document's current
        /// tables.
        /// </summary>
        public DataTable MasterTable
        {
            get { return myDeliveryReturn.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return myDeliveryReturn.DataTableDetail; }
        }

        public EditWindowMode EditWindowMode
        {
            // Maps the document's Action: New gives New, Delete gives Delete, and every other
            // value, such as an edit, gives Edit.
            get
            {
                if (myDeliveryReturn.Action == Action.New)
                    return EditWindowMode.New;
                else if (myDeliveryReturn.Action == Action.Delete)
                    return EditWindowMode.Delete;
                else
                    return EditWindowMode.Edit;
            }
        }

        /// <summary>
        /// Return DB Setting.
        /// </summary>
        public DBSetting DBSetting
        {
            // The value is reached through the document's Command, so both the document and its
            // Command must be non-null.
            get { return myDeliveryReturn.Command.DBSetting; }
        }
    }

    [Obsolete("Use FormDeliveryReturnEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        /// <summary>
        /// Adds no members; only the type differs from FormEventArgs.
        /// </summary>
        public FormInitializeEventArgs(DeliveryReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormDeliveryReturnEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        /// <summary>
        /// Adds no members; only the type differs from FormEventArgs.
        /// </summary>
        public FormClosedEventArgs(DeliveryReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Serializable]
    public class FormDeliveryReturnFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;

        /// <summary>
        /// The document is passed to the base as an InvoicingDocument, and the TransferFrom value
        /// is kept in this class.
        /// </summary>
        public FormDeliveryReturnFullTransferEventArgs(DeliveryReturn doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base((InvoicingDocument)doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        public DeliveryReturn DeliveryReturn
        {
            // Uses as, so it returns null if the base's myDocument is not a DeliveryReturn.
            get { return myDocument as DeliveryReturn; }
        }

        public TransferFrom TransferFrom
        {
            get { return myTransferFrom; }
        }
    }

    [Serializable]
    public class FormDeliveryReturnPartialTransferEventArgs : FormPartialTransferEventArgs
    {
        /// <summary>
        /// Partial-transfer counterpart with no TransferFrom; DeliveryReturn is read back from the
        /// base in the same way.
        /// </summary>
        public FormDeliveryReturnPartialTransferEventArgs(DeliveryReturn doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base((InvoicingDocument)doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {

        }
        public DeliveryReturn DeliveryReturn
        {
            get { return myDocument as DeliveryReturn; }
        }
    }
}
