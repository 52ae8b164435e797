/*
 * Gives FormARDNEdit an Enter-key filter option and the event-argument types passed to handlers
 * when the form initializes or closes. The filter option names the grid it handles, excludes two
 * tab pages and decides which detail rows count as empty. The event arguments expose the
 * document's master and detail tables, the header panel, grid, tab control, database setting and
 * an edit mode derived from the form action.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public partial class FormARDNEdit : XtraForm
    {
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                // Registers the grid by its control name and excludes the external-link and note
                // tab pages from filtering.
                base.AddGridControl("gridControl1");
                base.SetNoFilterTabPage("tabPageExternalLink");
                base.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row is deletable only when all three hold: AccNo is DBNull, Description is empty
            /// text and Amount is exactly zero. For example, a row with no account but an Amount of
            /// 5 is kept. The cast requires Amount to hold a decimal.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                // DBNull.Value is a singleton, so this reference comparison detects a null account
                // number.
                return row["AccNo"] == (object)DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && (decimal)row["Amount"] == decimal.Zero;
            }
        }

        public class FormEventArgs
        {
            private FormARDNEdit myForm;

            public FormEventArgs(FormARDNEdit form, ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action)
            {
                this.myForm = form;
                this.myDN = doc;
                this.myHeaderPanel = headerPanel;
                this.myGridControlDN = gridControl;
                this.myTabControl = tabControl;
                this.myAction = action;
            }

            public PanelControl HeaderPanel
            {
                get { return myHeaderPanel; }
            }

            public GridControl GridControlDN
            {
                get { return myGridControlDN; }
            }

            public XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public DataTable MasterTable
            {
                get { return myDN.ARDNTable; }
            }

            public DataTable DetailTable
            {
                get { return myDN.ARDNDTLTable; }
            }

            public EditWindowMode EditWindowMode
            {
                get
                {
                    // Add and Edit map directly, and every other action falls to View, so handlers
                    // see a read-only mode for anything else.
                    switch (this.myAction)
                    {
                        case ARDNFormAction.Add: return EditWindowMode.Add;
                        case ARDNFormAction.Edit: return EditWindowMode.Edit;
                        default: return EditWindowMode.View;
                    }
                }
            }

            public DBSetting DBSetting
            {
                // Read from the owning form on each access.
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Adds nothing to the base, but as a distinct type it lets handlers tell initialization
        /// apart from closing.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormARDNEdit form, ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormARDNEdit form, ARDNEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARDNFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            {
            }
        }
    }
}
