/*
 * Provides three abstract argument classes for the full-transfer, partial-transfer and
 * value-transfer forms. Each gives subscribers the editing form's panels, grid and, except for
 * value transfer, tab control, together with a caller-supplied transfer DataTable. The controls
 * and the transfer table are stored when the object is built. The master and detail tables, the
 * DBSetting and the edit mode are not copied; every getter reads through to the InvoicingDocument
 * when it is called, so it reflects the document's current state. The classes derive from object,
 * not EventArgs.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.GeneralLedger;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Base for full-transfer form arguments. The constructor stores references without null
    /// checks, so a null document only shows up later, when MasterTable, DetailTable,
    /// EditWindowMode or DBSetting is read.
    /// </summary>
    public abstract class FormFullTransferEventArgs
    {
        /// <summary>
        /// Source for every derived getter. Only the stored transfer table and the controls are
        /// independent of it.
        /// </summary>
        protected InvoicingDocument myDocument;
        protected PanelControl myButtonPanel;
        protected PanelControl myBottomPanel;
        protected GridControl myGridControl;
        protected XtraTabControl myTabControl;

        /// <summary>
        /// The caller's table, held by reference; FullTransferTable returns this same instance, so
        /// changes a subscriber makes are visible to the caller.
        /// </summary>
        protected DataTable myFullTransferTable;

        public FormFullTransferEventArgs(InvoicingDocument doc, PanelControl buttonPanel, GridControl gridControl,
            XtraTabControl tabControl, PanelControl bottomPanel, DataTable fullTransferTable)
        {
            myDocument = doc;
            myButtonPanel = buttonPanel;
            myBottomPanel = bottomPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
            myFullTransferTable = fullTransferTable;
        }

        public PanelControl ButtonPanel { get { return myButtonPanel; } }
        public PanelControl BottomPanel { get { return myBottomPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public XtraTabControl TabControl { get { return myTabControl; } }
        /// <summary>
        /// Reads DataTableMaster on every call, so if the document replaces its table the new one
        /// is returned.
        /// </summary>
        public DataTable MasterTable { get { return myDocument.DataTableMaster; } }
        public DataTable DetailTable { get { return myDocument.DataTableDetail; } }
        public DataTable FullTransferTable { get { return myFullTransferTable; } }

        /// <summary>
        /// Maps document Action to window mode. New maps to Create and Edit maps to Edit; every
        /// other Action value, including View, falls to View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myDocument.Action == Action.New)
                    return EditWindowMode.Create;
                else if (myDocument.Action == Action.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }

        /// <summary>
        /// Goes through the document's Command, so it needs both the document and its Command to be
        /// set.
        /// </summary>
        public DBSetting DBSetting { get { return myDocument.Command.DBSetting; } }

    }

    /// <summary>
    /// Mirrors FormFullTransferEventArgs field for field; only the transfer table and its property
    /// name differ.
    /// </summary>
    public abstract class FormPartialTransferEventArgs
    {
        protected InvoicingDocument myDocument;
        protected PanelControl myButtonPanel;
        protected PanelControl myBottomPanel;
        protected GridControl myGridControl;
        protected XtraTabControl myTabControl;

        /// <summary>
        /// Returned unchanged by PartialTransferTable; it is stored as a reference, not copied.
        /// </summary>
        protected DataTable myPartialTransferTable;

        public FormPartialTransferEventArgs(InvoicingDocument doc, PanelControl buttonPanel, GridControl gridControl,
            XtraTabControl tabControl, PanelControl bottomPanel, DataTable partialTransferTable )
        {
            myDocument = doc;
            myButtonPanel = buttonPanel;
            myBottomPanel = bottomPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
            myPartialTransferTable = partialTransferTable;
        }

        public PanelControl ButtonPanel { get { return myButtonPanel; } }
        public PanelControl BottomPanel { get { return myBottomPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public XtraTabControl TabControl { get { return myTabControl; } }
        public DataTable MasterTable { get { return myDocument.DataTableMaster; } }
        public DataTable DetailTable { get { return myDocument.DataTableDetail; } }
        public DataTable PartialTransferTable { get { return myPartialTransferTable; } }

        /// <summary>
        /// Same Action mapping as the full-transfer class: any action other than New or Edit yields
        /// View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myDocument.Action == Action.New)
                    return EditWindowMode.Create;
                else if (myDocument.Action == Action.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }

        public DBSetting DBSetting { get { return myDocument.Command.DBSetting; } }
    }

    /// <summary>
    /// Value-transfer variant: it has no tab control field or property, and its constructor takes
    /// bottomPanel directly after gridControl.
    /// </summary>
    public abstract class FormValueTransferEventArgs
    {
        protected InvoicingDocument myDocument;
        protected PanelControl myButtonPanel;
        protected PanelControl myBottomPanel;
        protected GridControl myGridControl;

        /// <summary>
        /// Returned as-is by ValueTransferTable.
        /// </summary>
        protected DataTable myValueTransferTable;

        public FormValueTransferEventArgs(InvoicingDocument doc, PanelControl buttonPanel, GridControl gridControl,
            PanelControl bottomPanel, DataTable valueTransferTable)
        {
            myDocument = doc;
            myButtonPanel = buttonPanel;
            myBottomPanel = bottomPanel;
            myGridControl = gridControl;
            myValueTransferTable = valueTransferTable;
        }

        public PanelControl ButtonPanel { get { return myButtonPanel; } }
        public PanelControl BottomPanel { get { return myBottomPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public DataTable MasterTable { get { return myDocument.DataTableMaster; } }
        public DataTable DetailTable { get { return myDocument.DataTableDetail; } }
        public DataTable ValueTransferTable { get { return myValueTransferTable; } }

        /// <summary>
        /// Same three-way mapping as the other two classes, with View as the fallback.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myDocument.Action == Action.New)
                    return EditWindowMode.Create;
                else if (myDocument.Action == Action.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }

        public DBSetting DBSetting { get { return myDocument.Command.DBSetting; } }
    }
}
