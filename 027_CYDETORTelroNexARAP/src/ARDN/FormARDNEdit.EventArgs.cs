/*
 * Supplies the edit form's helper types: a nested filter option that names the grid and tab pages
 * the Enter-key message filter uses and decides when a detail row counts as blank, and
 * event-argument classes that give a handler the ARDN entity, its master and detail tables, the
 * header panel, grid and tab control, and a window mode derived from the form action. The
 * initialize and closed arguments share one base and differ only by type. A separate option class
 * carries a display setting for the form.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.ARDN {

    public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm {

        #region FilterOption

        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption {
            public MyFilterOption() {
                // These strings must match the designer names of the controls, because the
                // controls are registered by name.
                AddGridControl("gridControl1");
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row qualifies only when all three fields are empty: no account, a Description that
            /// is blank (DBNull renders as an empty string), and an Amount of exactly 0. For
            /// example, a row with Amount 0 and Description "x" is not deletable. Amount is cast
            /// directly, so it must hold a decimal rather than DBNull.
            /// </summary>
            protected override bool CanDelete(DataRow row) {
                return row["AccNo"] == DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && (decimal)row["Amount"] == 0m;
            }

        }

        #endregion
    
        #region FormEventArgs

        public class FormEventArgs {
            private ARDNEntity myDN;
            private PanelControl myHeaderPanel;
            private GridControl myGridControlDN;
            private XtraTabControl myTabControl;
            private ARDNFormAction myAction;

            /// <summary>
            /// The entity and controls are stored as given and no argument is checked for null, so
            /// a null doc fails only when MasterTable or DetailTable is read.
            /// </summary>
            public FormEventArgs(ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action) {
                myDN = doc;
                myHeaderPanel = headerPanel;
                myGridControlDN = gridControl;
                myTabControl = tabControl;
                myAction = action;
            }

            public PanelControl HeaderPanel {
                get {
                    return myHeaderPanel;
                }
            }

            public GridControl GridControlDN {
                get {
                    return myGridControlDN;
                }
            }

            public XtraTabControl TabControl {
                get {
                    return myTabControl;
                }
            }

            /// <summary>
            /// Read through the entity on every access rather than captured at construction.
            /// </summary>
            public DataTable MasterTable {
                get {
                    return myDN.ARDNTable;
                }
            }

            public DataTable DetailTable {
                get {
                    return myDN.ARDNDTLTable;
                }
            }

            public EditWindowMode EditWindowMode {
                get { 
                    // Any action not listed here opens read-only, so
                    // only New and Edit allow changes.
                    switch( myAction ){
                        case ARDNFormAction.New:            return EditWindowMode.New;
                        case ARDNFormAction.Edit:           return EditWindowMode.Edit;
                    }
                    return EditWindowMode.View;
                }
            }
        

        }

        /// <summary>
        /// Adds no members, and the distinct type lets a handler tell form setup from closing.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action) {
            }
        }

        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action) {
            }
        }

        #endregion

    }

    public class FormARDNEditOption {
        /// <summary>
        /// Defaults to true, so the option stays on unless a caller turns it off.
        /// </summary>
        public bool ShowProceedNewDN { get; set; } = true;

        public FormARDNEditOption() {
        }
    }

}
