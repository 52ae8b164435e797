/*
 * Bundles an ARCN document's entity, the form's header panel, both grids, the tab control and the
 * form action into event argument objects, and configures how the edit form handles the Enter key
 * and row deletion. FormEventArgs exposes the entity's master and detail tables and turns the form
 * action into a generic edit mode, and its two subclasses add nothing beyond distinct types for
 * initialize and closed events. MyFilterOption plugs into the application's Enter-key message
 * filter, and FormARCNEditOption holds a single form setting.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.ARAP.ARCN {
    public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm {
        #region Form Event Handling.
        /// <summary>
        /// Holds references given at construction and exposes them read-only, so handlers receive
        /// the same controls and entity the form uses.
        /// </summary>
        public class FormEventArgs {
            private ARCNEntity myCN;
            private PanelControl myHeaderPanel;
            private GridControl myGridControl;
            private GridControl myGridControlKnockOff;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            /// <summary>
            /// Kept only to derive EditWindowMode, so the ARCN-specific action type is not exposed
            /// directly.
            /// </summary>
            private ARCNFormAction myAction;

            public FormEventArgs(ARCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, ARCNFormAction action) {
                myCN = doc;
                myHeaderPanel = headerPanel;
                myGridControl = gridControl;
                myGridControlKnockOff = gridControlKnockOff;
                myTabControl = tabControl;
                myAction = action;
            }

            public PanelControl HeaderPanel {
                get { return myHeaderPanel; }
            }

            public GridControl GridControl {
                get { return myGridControl; }
            }

            public GridControl GridControlKnockOff {
                get { return myGridControlKnockOff; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myTabControl; }
            }

            /// <summary>
            /// Read through the entity on each access rather than captured when the args are built.
            /// </summary>
            public DataTable MasterTable {
                get { return myCN.ARCNTable; }
            }

            public DataTable DetailTable {
                get { return myCN.ARCNDTLTable; }
            }

            public EditWindowMode EditWindowMode {
                get {
                    // KnockOff is reported to add-ons as Edit; every action other than New, Edit
                    // and KnockOff is reported as View.
                    if (myAction == ARCNFormAction.New)	return EditWindowMode.New;
                    else if (myAction == ARCNFormAction.Edit || myAction == ARCNFormAction.KnockOff) return EditWindowMode.Edit;
                    else return EditWindowMode.View;
                }
            }
        }

        /// <summary>
        /// Adds no members; a separate type lets initialize handlers be told apart from closed
        /// handlers.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(ARCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, ARCNFormAction action) : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) { }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(ARCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, DevExpress.XtraTab.XtraTabControl tabControl, ARCNFormAction action) : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action) { }
        }
        #endregion

        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
            public MyFilterOption() {
                // Registers the grid by control name, so renaming that grid control means updating
                // this string.
                this.AddGridControl("gridControl1");
                // The external link and note pages are excluded by tab page name.
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row counts as deletable only when it is blank. For example, no AccNo, empty
            /// Description and Amount 0 gives true, while Amount 5 gives false. Amount is unboxed
            /// as decimal, so that column must hold decimal values.
            /// </summary>
            protected override bool CanDelete(DataRow row) {
                return row["AccNo"] == DBNull.Value && row["Description"].ToString().Length == 0 && (decimal)row["Amount"] == (decimal)0;
            }
        }
    }

    public class FormARCNEditOption {
        /// <summary>
        /// Defaults to true until a caller sets it.
        /// </summary>
        public bool ShowProceedNewCN { get; set; } = true;
    }
}
