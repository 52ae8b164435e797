/*
 * Defines how the debtor-aging-by-agent form releases its designer components, plus a small
 * hierarchy of argument objects that bundle the form's criteria panels, button panel, tab control,
 * grid, the form itself and its helper into one read-only package. The base class holds these
 * references and exposes them as getters. The initialize variant adds nothing to the base, while
 * the inquiry variant also carries a result DataTable.
 */
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    [SingleInstanceThreadForm]
    public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the components container only when disposing is true and it was created, then
        /// always calls the base class, so a call with disposing false leaves the managed
        /// components untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Plain holder rather than a System.EventArgs subclass; every reference is fixed by the
        /// constructor, and no property has a setter.
        /// </summary>
        public class FormEventArgs
        {
            private PanelControl myPanelAdvancedCriteria;
            private PanelControl myPanelBasicCriteria;
            private PanelControl myPanelButtons;
            private XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormDebtorAgingByAgent myForm;
            private DebtorAgingByAgentHelper myCommand;

            /// <summary>
            /// Stores each argument as given with no null checks, so a null passed here comes back
            /// as null from the matching property.
            /// </summary>
            public FormEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormDebtorAgingByAgent form, DebtorAgingByAgentHelper cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public DebtorAgingByAgentHelper Command { get { return myCommand; } }
            public PanelControl PanelAdvancedCriteria { get { return myPanelAdvancedCriteria; } }
            public PanelControl PanelBasicCriteria { get { return myPanelBasicCriteria; } }
            public PanelControl PanelButtons { get { return myPanelButtons; } }
            public XtraTabControl TabControl { get { return myTabControl; } }
            public GridControl GridControl { get { return myGridControl; } }
            public FormDebtorAgingByAgent Form { get { return myForm; } }
        }

        /// <summary>
        /// Declares no members of its own and only forwards the same seven arguments to the base.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormDebtorAgingByAgent form, DebtorAgingByAgentHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            private System.Data.DataTable myResultTable;

            /// <summary>
            /// The result table comes before the helper in this parameter list, unlike the base
            /// constructor, so positional callers must follow this order.
            /// </summary>
            public FormInquiryEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormDebtorAgingByAgent form, System.Data.DataTable resultTable, DebtorAgingByAgentHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable { get { return myResultTable; } }
        }
    }
}
