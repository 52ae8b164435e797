/*
 * Defines argument objects, nested in FormDebtorStatement, that bundle references to the form's
 * two criteria panels, its button panel, tab control, grid, the form itself and a DebtorStatement
 * command. FormEventArgs stores these once in its constructor and exposes them as read-only
 * properties. FormInitializeEventArgs adds nothing to it, while FormInquiryEventArgs also carries
 * a result DataTable.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Widget;
using CYDETOR.TelroNex.ARAP;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Not derived from System.EventArgs but a plain holder; its seven references cannot be
        /// replaced after construction, because every property has only a getter.
        /// </summary>
        public class FormEventArgs
        {
            private PanelControl myPanelAdvancedCriteria;
            private PanelControl myPanelBasicCriteria;
            private PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormDebtorStatement myForm;
            private CYDETOR.TelroNex.ARAP.DebtorStatement.DebtorStatement myCommand;

            /// <summary>
            /// Stores each argument exactly as given, with no null checks, so a property returns
            /// null only when null was passed in; the controls and form are shared by reference
            /// with the form, not copied.
            /// </summary>
            public FormEventArgs(
                    PanelControl pnlAdvancedCriteria,
                    PanelControl pnlBasicCriteria,
                    PanelControl pnlButtons,
                    DevExpress.XtraTab.XtraTabControl tabControl,
                    GridControl gridControl,
                    FormDebtorStatement form,
                    CYDETOR.TelroNex.ARAP.DebtorStatement.DebtorStatement cmd)
            {
                this.myPanelAdvancedCriteria = pnlAdvancedCriteria;
                this.myPanelBasicCriteria = pnlBasicCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl= tabControl;
                this.myGridControl = gridControl;
                this.myForm = form;
                this.myCommand = cmd;
            }

            /// <summary>
            /// Exposes the command passed in, so code holding these arguments can reach the
            /// statement logic as well as the controls.
            /// </summary>
            public CYDETOR.TelroNex.ARAP.DebtorStatement.DebtorStatement Command
            {
                get { return myCommand; }
            }

            public PanelControl PanelAdvancedCriteria
            {
                get { return myPanelAdvancedCriteria; }
            }

            public PanelControl PanelBasicCriteria
            {
                get { return myPanelBasicCriteria; }
            }

            public PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormDebtorStatement Form
            {
                get { return myForm; }
            }

        }

        /// <summary>
        /// Adds no members and differs from FormEventArgs only by type, so code can tell this case
        /// apart from others by the argument class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(
                PanelControl pnlAdvancedCriteria,
                PanelControl pnlBasicCriteria,
                PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                GridControl gridControl,
                FormDebtorStatement form,
                CYDETOR.TelroNex.ARAP.DebtorStatement.DebtorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {}
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            /// <summary>
            /// Takes resultTable before cmd, unlike the base constructor's order, so callers must
            /// pass the table in the seventh position and the command last.
            /// </summary>
            public FormInquiryEventArgs(
                PanelControl pnlAdvancedCriteria,
                PanelControl pnlBasicCriteria,
                PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl,
                GridControl gridControl,
                FormDebtorStatement form,
                DataTable resultTable,
                CYDETOR.TelroNex.ARAP.DebtorStatement.DebtorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                this.myResultTable = resultTable;
            }

            /// <summary>
            /// Returns the table given at construction, which may be null; nothing here binds it to
            /// the grid control that is also carried.
            /// </summary>
            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
    }
}
