/*
 * Nested helper types for the contra edit form. A filter option exempts two tab pages from
 * enter-key filtering. FormEventArgs bundles the contra entity, header panel, two grids, tab
 * control and form action, and turns the action into an EditWindowMode. Two subclasses share that
 * payload and differ only by type. A separate options class carries one display flag.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.Contra {
    public partial class FormContraEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// The tab pages are given by name string, so the names must stay in step with the
        /// designer's control names.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
            public MyFilterOption() {
                // skip filter tab pages since they don't need
                base.SetNoFilterTabPage("tabPageExternalLink");
                base.SetNoFilterTabPage("tabPageNote");
            }
        }
        /// <summary>
        /// Fields keep the references given to the constructor, so handlers work on the live
        /// controls rather than snapshots.
        /// </summary>
        public class FormEventArgs {
            ContraEntity myContra;
            PanelControl myHeaderPanel;
            GridControl myGridControl1, myGridControl2;
            XtraTabControl myTabControl;
            ContraFormAction myAction;

            public FormEventArgs(ContraEntity doc, PanelControl headerPanel, GridControl gridControl1, GridControl gridControl2, XtraTabControl tabControl, ContraFormAction action) {
                myContra = doc;
                myHeaderPanel = headerPanel;
                myGridControl1 = gridControl1;
                myGridControl2 = gridControl2;
                myTabControl = tabControl;
                myAction = action;
            }

            public PanelControl HeaderPanel { get { return myHeaderPanel; } }
            public GridControl GridControl1 { get { return myGridControl1; } }
            public GridControl GridControl2 { get { return myGridControl2; } }
            public XtraTabControl TabControl { get { return myTabControl; } }
            /// <summary>
            /// Reads the entity's table on every access, so a null doc fails here rather than in
            /// the constructor.
            /// </summary>
            public DataTable MasterTable { get { return myContra.ARAPContraTable; } }
            public EditWindowMode EditWindowMode {
                get {
                    // New maps to New and Edit to Edit. Any other action, including values added
                    // to ContraFormAction later, falls to View.
                    if (myAction == ContraFormAction.New) { return EditWindowMode.New; }
                    else if (myAction == ContraFormAction.Edit) { return EditWindowMode.Edit; }
                    else { return EditWindowMode.View; }
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base. The separate type only lets handlers tell initialization apart
        /// from closing.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(ContraEntity doc, PanelControl headerPanel, GridControl gridControl1, GridControl gridControl2, XtraTabControl tabControl, ContraFormAction action) : base(doc, headerPanel, gridControl1, gridControl2, tabControl, action) {
            }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(ContraEntity doc, PanelControl headerPanel, GridControl gridControl1, GridControl gridControl2, XtraTabControl tabControl, ContraFormAction action) : base(doc, headerPanel, gridControl1, gridControl2, tabControl, action) {
            }
        }
    }

    public class FormContraEditOption {
        public bool ShowProceedNewContra { get; set; }

        /// <summary>
        /// Defaults to true, so the proceed option shows unless a caller turns it off.
        /// </summary>
        public FormContraEditOption() {
            ShowProceedNewContra = true;
        }
    }
}
