using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Marked Serializable and kept as public fields, so renaming or removing a field changes the
    /// shape of saved window settings.
    /// </summary>
    [System.Serializable]
    public class InvoiceSetting
    {
        /// <summary>
        /// Whether the form keeps its contents after a save.
        /// </summary>
        public bool CheckKeepAfterSave;
        /// <summary>
        /// The height of the instant info area, restored with the other window settings.
        /// </summary>
        public int InstantInfoHeight;
        /// <summary>
        /// Whether the invoice window opens maximized.
        /// </summary>
        public bool MaximizeWindow;
    }
    

	/// <summary>
	/// Event Argument for FormInitialize and FormClosed events
	/// </summary>
    [Obsolete("Use FormInvoiceEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// Invoice Object
        /// </summary>
        private Invoice myInvoice;
        /// <summary>
        /// Reference to the Header PanelControl
        /// </summary>
        private PanelControl myHeaderPanel;
        /// <summary>
        /// Reference to the Grid Control
        /// </summary>
        private GridControl myGridControl;
        /// <summary>
        /// Reference to the tab control that contains the Detail Grid and Footer Panel
        /// </summary>
        private XtraTabControl myTabControl;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Transaction object</param>
        /// <param name="headerPanel">Reference to the Header PanelControl</param>
        /// <param name="gridControl">Reference to the Grid Control</param>
        /// <param name="tabControl">Reference to the tab control that contains the Detail Grid and Footer Panel</param>
        public FormEventArgs(Invoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            // References are stored as given, with no null checks. A null argument shows up only
            // when the matching property is read, or in the derived properties once the invoice is
            // touched.
            myInvoice = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        /// <summary>
        /// Get a reference to the Header PanelControl
        /// </summary>
        public PanelControl HeaderPanel { get { return myHeaderPanel; } }

        /// <summary>
        /// Get a reference to the Grid Control
        /// </summary>
        public GridControl GridControl { get { return myGridControl; } }

        /// <summary>
        /// Get a reference to the tab control that contains the Detail Grid and Footer Panel
        /// </summary>
        public XtraTabControl TabControl { get { return myTabControl; } }

        /// <summary>
        /// Get a invoice object for the transaction
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                return myInvoice;
            }
        }

        /// <summary>
        /// Get a DataTable object that contains the Header fields defined for the transaction
        /// </summary>
        public DataTable MasterTable
        {
            get
            {
                // Reads through the invoice each time, so it reflects the invoice's current master
                // table. A null invoice throws here, since the constructor does not check its
                // argument.
                return myInvoice.DataTableMaster;
            }
        }

        /// <summary>
        /// Get a DataTable object that contains the Detail fields defined for the transaction
        /// </summary>
        public DataTable DetailTable
        {
            get
            {
                // Reads through the invoice each time, so it reflects the invoice's current detail
                // table. A null invoice throws here.
                return myInvoice.DataTableDetail;
            }
        }

        /// <summary>
        /// Get the current document edit mode (NewDocument, ViewDocument
        /// EditDocument)
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                // Action.Edit maps to EditDocument, and any action other than New or Edit maps to
                // ViewDocument. Callers that branch on this value get that pairing, so a change
                // here changes what every add-on sees.
                if (myInvoice.Action == Action.New)
                    return EditWindowMode.NewDocument;
                else if (myInvoice.Action == Action.Edit)
                    return EditWindowMode.EditDocument;
                else
                    return EditWindowMode.ViewDocument;
            }
        }

        /// <summary>
        /// Get the transaction database setting
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                // Goes through the invoice's Command, so the invoice and its Command must both be
                // set when this is read.
                return myInvoice.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Event Argument for FormInitialize event 
    /// </summary>
    [Obsolete("Use FormInvoiceEntry.FormEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Transaction object</param>
        /// <param name="headerPanel">Reference to the Header PanelControl</param>
        /// <param name="gridControl">Reference to the Grid Control</param>
        /// <param name="tabControl">Reference to the tab control that contains the Detail Grid and Footer Panel</param>
        public FormInitializeEventArgs(Invoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    /// <summary>
    /// Event data for FormClosed. It carries the same references as the base class, including the
    /// header panel, grid and tab control.
    /// </summary>
    [Obsolete("Use FormInvoiceEntry.FormEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        /// <summary>
        /// Passes every argument straight to the base class, with nothing added.
        /// </summary>
        public FormClosedEventArgs(Invoice doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

	/// <summary>
    /// Event Argument for FormInvoiceFullTransfer event
    /// </summary>
    [System.Serializable]
    public class FormInvoiceFullTransferEventArgs : FormFullTransferEventArgs
    {
        /// <summary>
        /// Protected so that subclasses can read the source; it is set only in the constructor.
        /// </summary>
        protected TransferFrom myTransferFrom;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Transaction object</param>
        /// <param name="buttonPanel">Reference to the button panel (Left hand side panel containing buttons)</param>
        /// <param name="gridControl">Reference to the Grid Control</param>
        /// <param name="tabControl">Reference to the tab control that contains the Detail Grid and Footer Panel</param>
        /// <param name="bottomPanel">Reference to the bottom panel that contains Transfer and Close buttons</param>
        /// <param name="fullTransferTable">The data table that contains the list of documents to be displayed for full transfer</param>
        public FormInvoiceFullTransferEventArgs(Invoice doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            :base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            // Stored as given; the base class keeps the document and table references.
            myTransferFrom = transferFrom;
        }

        /// <summary>
        /// Transaction object
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                // The 'as' cast yields null when the base class holds a document that is not an
                // Invoice, so callers must allow for a null result rather than expect an
                // exception.
                return myDocument as Invoice;
            }
        }

        /// <summary>
        /// The source of the current document
        /// </summary>
        public TransferFrom TransferFrom
        {
            get
            {
                return myTransferFrom;
            }
        }


    }

    /// <summary>
    /// Event Argument for FormInvoicePartialTransfer event
    /// </summary>
    [System.Serializable]
    public class FormInvoicePartialTransferEventArgs : FormPartialTransferEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Transaction object</param>
        /// <param name="buttonPanel">Reference to the button panel (Left hand side panel containing buttons)</param>
        /// <param name="gridControl">Reference to the Grid Control</param>
        /// <param name="tabControl">Reference to the tab control that contains the Detail Grid and Footer Panel</param>
        /// <param name="bottomPanel">Reference to the bottom panel that contains Transfer and Close buttons</param>
        /// <param name="partialTransferTable">The data table that contains the list of documents to be displayed for partial transfer</param>
        public FormInvoicePartialTransferEventArgs(Invoice doc, PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        /// <summary>
        /// The invoice for this transfer, taken from the document held by the base class.
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                // The 'as' cast yields null when the stored document is not an Invoice, so callers
                // must allow for a null result.
                return myDocument as Invoice;
            }
        }

    }
    /// <summary>
    /// Event Argument for FormInvoiceValueTransfer event
    /// </summary>
    [System.Serializable]
    public class FormInvoiceValueTransferEventArgs : FormValueTransferEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc">Transaction object</param>
        /// <param name="buttonPanel">Reference to the button panel (Left hand side panel containing buttons)</param>
        /// <param name="gridControl">Reference to the Grid Control</param>
        /// <param name="bottomPanel">Reference to the bottom panel that contains Transfer and Close buttons</param>
        /// <param name="valueTransferTable">The data table that contains the list of documents to be displayed for value transfer</param>
        public FormInvoiceValueTransferEventArgs(Invoice doc, PanelControl buttonPanel, GridControl gridControl, PanelControl bottomPanel, DataTable valueTransferTable)
            : base(doc, buttonPanel, gridControl, bottomPanel, valueTransferTable)
        {
        }

        /// <summary>
        /// Get the transaction object
        /// </summary>
        public Invoice Invoice
        {
            get
            {
                // The 'as' cast yields null when the stored document is not an Invoice, so callers
                // must allow for a null result.
                return myDocument as Invoice;
            }
        }
    }
} // End namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
