/*
 * Event argument types that bundle a deposit document with the form's header panel, grid and tab
 * controls, with subclasses named for form initialization and closing. The base class takes the
 * four references in its constructor and exposes them through get-only properties. The table
 * properties read through to the document on each access, so they reflect whatever tables it holds
 * at that moment. The two subclasses add nothing but a distinct type, so a handler can tell which
 * case it received from the argument's type alone.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {

    public class FormEventArgs {
        /// <summary>
        /// These fields are assigned only in the constructor, so each instance keeps the same
        /// references for its lifetime.
        /// </summary>
        ARDeposit myARDeposit;
        PanelControl myHeaderPanel;
        GridControl myGridControl;
        XtraTabControl myTabControl;

        public FormEventArgs(ARDeposit doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl) {
            this.myARDeposit = doc;
            this.myHeaderPanel = headerPanel;
            this.myGridControl = gridControl;
            this.myTabControl = tabControl;
        }

        public PanelControl HeaderPanel {
            get { return myHeaderPanel; }
        }

        public GridControl GridControl {
            get { return myGridControl; }
        }

        public XtraTabControl TabControl {
            get { return myTabControl; }
        }

        public ARDeposit ARDeposit {
            get { return myARDeposit; }
        }

        /// <summary>
        /// Reads through to the document, so a null document given to the constructor surfaces here
        /// as a NullReferenceException rather than at construction.
        /// </summary>
        public DataTable MasterTable {
            get { return myARDeposit.DataTableMaster; }
        }

        public DataTable DetailTable {
            get { return myARDeposit.DataTableDetail; }
        }

        public DataTable RefundTable {
            get { return myARDeposit.DataTableRefund; }
        }

        /// <summary>
        /// Maps the document action to a window mode. New gives New, Edit gives Edit,
        /// and any other action gives View.
        /// </summary>
        public EditWindowMode EditWindowMode {
            get {
                if (myARDeposit.Action == ARDepositAction.New) {
                    return EditWindowMode.New;
                } else if (myARDeposit.Action == ARDepositAction.Edit) {
                    return EditWindowMode.Edit;
                } else {
                    return EditWindowMode.View;
                }
            }
        }
    }

    public class FormInitializeEventArgs : FormEventArgs {

        public FormInitializeEventArgs(ARDeposit doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl) {
        }
    }

    public class FormClosedEventArgs : FormEventArgs {

        public FormClosedEventArgs(ARDeposit doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl) {
        }
    }
}
