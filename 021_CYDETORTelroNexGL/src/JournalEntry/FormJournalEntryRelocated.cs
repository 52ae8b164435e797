/*
 * Top-level event-argument types for the journal entry form, each marked Obsolete and pointing to
 * its nested counterpart in FormJournalEntry. Unlike that version, the base class stores the
 * header panel, grid and tab control handed to its constructor, so later changes on the form are
 * not seen. It exposes the entry's master and detail tables and maps the entry's Action to a
 * window mode. The two subclasses only forward their constructor arguments.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [Obsolete("Use FormJournalEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private JournalEntry myJournalEntry;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;

        /// <summary>
        /// The controls are captured once here, and no argument is checked for null.
        /// </summary>
        public FormEventArgs(JournalEntry doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myJournalEntry = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public XtraTabControl TabControl { get { return myTabControl; } }
        public JournalEntry JournalEntry { get { return myJournalEntry; } }
        public DataTable MasterTable { get { return myJournalEntry.DataTableMaster; } }
        public DataTable DetailTable { get { return myJournalEntry.DataTableDetail; } }
        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                // Any Action other than New or Edit yields View.
                if (myJournalEntry.Action == JournalEntryAction.New)
                    return CYDETOR.TelroNex.Document.EditWindowMode.New;
                else if (myJournalEntry.Action == JournalEntryAction.Edit)
                    return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                else
                    return CYDETOR.TelroNex.Document.EditWindowMode.View;
            }
        }
        /// <summary>
        /// Reached through the entry's Command, since this type holds no form reference.
        /// </summary>
        public DBSetting DBSetting { get { return myJournalEntry.Command.DBSetting; } }
    }

    [Obsolete("Use FormJournalEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(JournalEntry doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl) { }
    }

    [Obsolete("Use FormJournalEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(JournalEntry doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl) : base(doc, headerPanel, gridControl, tabControl) { }
    }
}
