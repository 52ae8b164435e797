/*
 * Carries the APCN edit form's state to event handlers and sets Enter-key behaviour for the form.
 * FormEventArgs stores the document entity, header panel, two grids, tab control and form action.
 * It exposes the entity's master and detail tables and turns the action into an edit window mode.
 * Two subclasses only give initialize and closed events their own types. MyFilterOption names the
 * grid and tab pages for Enter-key filtering and decides which detail rows count as blank.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
        #region APCN Events on other form
        /// <summary>
        /// Adds no members, so handlers get the same data as FormEventArgs.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(APCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, APCNFormAction action)
                : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(APCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, APCNFormAction action)
                : base(doc, headerPanel, gridControl, gridControlKnockOff, tabControl, action)
            {
            }
        }

        /// <summary>
        /// Keeps the references it is given; it does not check them for null.
        /// </summary>
        public class FormEventArgs
        {
            APCNEntity myCN;
            PanelControl myHeaderPanel;
            GridControl myGridControl;
            GridControl myGridControlKnockOff;
            XtraTabControl myTabControl;
            APCNFormAction myAction;

            public FormEventArgs(APCNEntity doc, PanelControl headerPanel, GridControl gridControl, GridControl gridControlKnockOff, XtraTabControl tabControl, APCNFormAction action)
            {
                myCN = doc;
                myHeaderPanel = headerPanel;
                myGridControl = gridControl;
                myGridControlKnockOff = gridControlKnockOff;
                myTabControl = tabControl;
                myAction = action;
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get { return myHeaderPanel; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControlKnockOff
            {
                get { return myGridControlKnockOff; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            /// <summary>
            /// Reads the table from the entity on every access, so doc must be non-null before this
            /// or DetailTable is used.
            /// </summary>
            public System.Data.DataTable MasterTable
            {
                get { return myCN.APCNTable; }
            }

            public System.Data.DataTable DetailTable
            {
                get { return myCN.APCNDTLTable; }
            }

            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    // New gives New, while Edit and KnockOff both give Edit. Any other action
                    // falls to View; for example, KnockOff still opens the window in Edit mode.
                    switch (myAction)
                    {
                        case APCNFormAction.New:
                            return CYDETOR.TelroNex.Document.EditWindowMode.New;
                        case APCNFormAction.Edit:
                        case APCNFormAction.KnockOff:
                            return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                        default:
                            return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    }
                }
            }
        }
        #endregion

        #region MyFilterOption
        /// <summary>
        /// Enter-key filtering applies to gridControl1 but not to the external link and note tab
        /// pages.
        /// </summary>
        class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                this.AddGridControl("gridControl1");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(DataRow row)
            {
                // A row counts as blank only if AccNo is DBNull, Description is empty and Amount
                // is zero. A DBNull Description also counts as empty, since its ToString gives "".
                // The unboxing cast throws if Amount is DBNull or not a decimal. For example, a
                // row with no account, no text and Amount 0 can be deleted, but Amount 5 keeps it.
                return row["AccNo"] == DBNull.Value && row["Description"].ToString().Length == 0 && (decimal)row["Amount"] == 0;
            }
        }
        #endregion
    }

    public class FormAPCNEditOption
    {
        /// <summary>
        /// Defaults to true when no caller sets it.
        /// </summary>
        public bool ShowProceedNewCN { get; set; } = true;
    }
}
