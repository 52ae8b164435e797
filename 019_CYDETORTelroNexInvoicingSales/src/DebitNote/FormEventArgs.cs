/*
 * Passes a debit note, together with the entry form's header panel, grid and tab control, to
 * handlers of the older form events. The master and detail tables, window mode and database
 * setting are derived from the document on each read. The two subclasses add nothing beyond their
 * constructors and differ only in which event they mark. All three types are marked obsolete in
 * favour of FormDebitNoteEntry.FormEventArgs.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Debit Note Entry Form Event Arguments
    /// </summary>
    [Obsolete("Use FormDebitNoteEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private DebitNote myDebitNote;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;

        /// <summary>
        /// No argument is checked; the document must not be null for MasterTable, DetailTable,
        /// EditWindowMode and DBSetting, which dereference it on each access.
        /// </summary>
        public FormEventArgs(DebitNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myDebitNote = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel { get { return myHeaderPanel; } }

        public GridControl GridControl { get { return myGridControl; } }

        public XtraTabControl TabControl { get { return myTabControl; } }

        public DebitNote DebitNote { get { return myDebitNote; } }

        /// <summary>
        /// The tables are fetched from the document on every access, not stored in this object.
        /// </summary>
        public DataTable MasterTable { get { return myDebitNote.DataTableMaster; } }

        public DataTable DetailTable { get { return myDebitNote.DataTableDetail; } }

        /// <summary>
        /// Maps the document's action: New gives Add, Edit gives Edit, and any other action gives
        /// View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myDebitNote.Action == Action.New)
                {
                    return EditWindowMode.Add;
                }
                else if (myDebitNote.Action == Action.Edit)
                {
                    return EditWindowMode.Edit;
                }
                else
                {
                    return EditWindowMode.View;
                }
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Reached through the document's Command, so it follows whatever command the
                // document holds at the time of the call.
                return myDebitNote.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// This event will be call before the debit note data is prepared and user is
    /// not required to prepare the initial value by their own.
    /// </summary>
    [Obsolete("Use FormDebitNoteEntry.FormEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(DebitNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    /// <summary>
    /// This event will be call after the new debit note form is closed.
    /// </summary>
    [Obsolete("Use FormDebitNoteEntry.FormEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(DebitNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

}
