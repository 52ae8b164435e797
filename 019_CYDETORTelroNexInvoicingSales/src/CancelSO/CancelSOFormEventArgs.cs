/*
 * Bundles a cancel-SO document with the header panel, detail grid and tab control it is shown in,
 * so handlers get the controls and the document's tables from one object. The initialize and
 * closed variants add nothing but their type. The master table, detail table, edit mode and
 * database setting are not stored; each is read from the document every time it is accessed.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    [Obsolete("Use FormCancelSOEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// Each field is set once in the constructor and has no setter, so an instance keeps the
        /// objects it was built with.
        /// </summary>
        CancelSO myCancelSO;
        PanelControl myHeaderPanel;
        GridControl myGridControl;
        XtraTabControl myTabControl;

        public FormEventArgs(CancelSO doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myCancelSO = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public XtraTabControl TabControl { get { return myTabControl; } }
        public CancelSO CancelSO { get { return myCancelSO; } }
        public DataTable MasterTable { get { return myCancelSO.DataTableMaster; } }
        public DataTable DetailTable { get { return myCancelSO.DataTableDetail; } }
        /// <summary>
        /// Maps the document's Action to a window mode. New gives NewMode, Edit gives EditMode, and
        /// any other action, View included, falls through to ViewMode.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myCancelSO.Action == Action.New)
                    return EditWindowMode.NewMode;
                else if (myCancelSO.Action == Action.Edit)
                    return EditWindowMode.EditMode;
                else
                    return EditWindowMode.ViewMode;
            }
        }
        /// <summary>
        /// Taken from the document's Command rather than from any form.
        /// </summary>
        public DBSetting DBSetting { get { return myCancelSO.Command.DBSetting; } }
    }

    [Obsolete("Use FormCancelSOEntry.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(CancelSO doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    [Obsolete("Use FormCancelSOEntry.FormClosedEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(CancelSO doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
