using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using Action = CYDETOR.TelroNex.Invoicing.Action;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    // Event data the cancel purchase order entry hands to scripts at each stage of the window,
    // modelled on the purchase order entry's (PurchaseOrder/FormPurchaseOrderEntry.FilterOptionAndEventArgs.cs).
    public partial class FormCancelPOEntry
    {
        /// <summary>
        /// Event data handed to add-ins at each stage of the entry form. The panel, grid and tab
        /// properties return the form's live controls.
        /// </summary>
        public class FormEventArgs
        {
            private FormCancelPOEntry myForm;
            private CancelPO myCancelPO;

            public FormEventArgs(FormCancelPOEntry form, CancelPO doc)
            {
                myForm = form;
                myCancelPO = doc;
            }

            public FormCancelPOEntry Form { get { return myForm; } }
            public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return myForm.panelHeader; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.gridControlDetail; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.tabControl1; } }
            public CancelPO CancelPO { get { return myCancelPO; } }
            public DataTable MasterTable { get { return myCancelPO.DataTableMaster; } }
            public DataTable DetailTable { get { return myCancelPO.DataTableDetail; } }

            /// <summary>
            /// New maps to New, a document only viewed to View, anything else to Edit.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myCancelPO.Action == Action.New) return EditWindowMode.New;
                    if (myCancelPO.Action == Action.View) return EditWindowMode.View;
                    return EditWindowMode.Edit;
                }
            }

            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCancelPOEntry form, CancelPO doc) : base(form, doc) { }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormCancelPOEntry form, CancelPO doc) : base(form, doc) { }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormCancelPOEntry form, CancelPO doc) : base(form, doc) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormCancelPOEntry form, CancelPO doc) : base(form, doc) { }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormCancelPOEntry form, CancelPO doc) : base(form, doc) { }
        }
    }

    /// <summary>
    /// The older form of the event data (scripts called with the form and this object): it holds
    /// the controls passed in, and reads DBSetting from the document's command.
    /// </summary>
    public class FormEventArgs
    {
        private CancelPO myCancelPO;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        public FormEventArgs(CancelPO doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
        {
            myCancelPO = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
        public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }
        public CancelPO CancelPO { get { return myCancelPO; } }
        public DataTable MasterTable { get { return myCancelPO.DataTableMaster; } }
        public DataTable DetailTable { get { return myCancelPO.DataTableDetail; } }
        public DBSetting DBSetting { get { return myCancelPO.Command.DBSetting; } }
    }

    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(CancelPO doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        { }
    }

    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(CancelPO doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        { }
    }
}
