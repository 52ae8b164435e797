/*
 * Defines the argument objects that FormCreditorStatement hands out at form initialization and
 * after an inquiry. FormEventArgs bundles the criteria panels, button panel, tab control, result
 * grid, the form itself and the CreditorStatement command, all fixed at construction and exposed
 * read-only. The initialization variant adds nothing to that bundle. The inquiry variant also
 * carries the DataTable the inquiry produced, so a handler can reach the result rows and the
 * controls that show them through one object.
 */
#region Using Directives

using System.Data;
using System.Windows.Forms;

using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using DevControls = CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Controls;

#endregion

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    public partial class FormCreditorStatement : XtraForm
    {
        #region Form Events

        /// <summary>
        /// Nested inside the form and not derived from System.EventArgs; every reference is set
        /// once in the constructor and has no setter, so a handler cannot swap the controls it was
        /// given.
        /// </summary>
        public class FormEventArgs
        {
            #region Private Members

            /// <summary>
            /// Advanced and basic criteria live in separate panels, so a handler can change either
            /// group without touching the other.
            /// </summary>
            private PanelControl myPanelAdvancedCriteria;
            private PanelControl myPanelBasicCriteria;
            private PanelControl myPanelButtons;
            private XtraTabControl myTabControl;
            private GridControl myGridControl;

            /// <summary>
            /// A back-reference to the owning form, for handlers that need more than the listed
            /// controls.
            /// </summary>
            private FormCreditorStatement myForm;
            private CreditorStatement myCommand;

            #endregion

            /// <summary>
            /// Arguments are stored exactly as passed; nothing here checks for null.
            /// </summary>
            public FormEventArgs(
                PanelControl pnlAdvancedCriteria,
                PanelControl pnlBasicCriteria,
                PanelControl pnlButtons,
                XtraTabControl tabControl,
                GridControl gridControl,
                FormCreditorStatement form,
                CreditorStatement cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }
            
            public CreditorStatement Command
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

            public XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormCreditorStatement Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Exists so handlers for the initialization stage get their own argument type; it forwards
        /// every argument unchanged.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(
                PanelControl pnlAdvancedCriteria,
                PanelControl pnlBasicCriteria, 
                PanelControl pnlButtons,
                XtraTabControl tabControl,
                GridControl gridControl,
                FormCreditorStatement form,
                CreditorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            #region Private Members

            private DataTable myResultTable;

            #endregion

            /// <summary>
            /// Note the order: the result table comes before the command here, while the base
            /// constructor takes the command last.
            /// </summary>
            public FormInquiryEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl, GridControl gridControl, FormCreditorStatement form, DataTable resultTable, CreditorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                // Stored as given; a handler should be ready for whatever the caller passed,
                // including an empty table.
                myResultTable = resultTable;
            }

            /// <summary>
            /// The table produced by the inquiry, for handlers that post-process rows or bind them
            /// to the grid.
            /// </summary>
            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
        #endregion
    }
}
