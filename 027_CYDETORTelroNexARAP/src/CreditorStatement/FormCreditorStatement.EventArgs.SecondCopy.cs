/*
 * Bundles the controls of the creditor statement form, the form itself and its report command into
 * read-only event-argument objects, so a handler receives the whole UI context in one parameter.
 * FormEventArgs holds the shared references. FormInitializeEventArgs passes the same seven values
 * through unchanged. FormInquiryEventArgs adds the DataTable produced by an inquiry. Every value
 * is set once in a constructor and exposed only through getters.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    public partial class FormCreditorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Base argument type: the constructor stores each reference as given, with no null checks,
        /// so a null control or command passed in comes back as null from its property.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The fields hold references to live controls, not copies, so a handler that changes a
            /// panel through these properties changes the one shown on the form.
            /// </summary>
            private DevExpress.XtraEditors.PanelControl myPanelAdvancedCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelBasicCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormCreditorStatement myForm;
            /// <summary>
            /// The report command object the form works with, typed through the
            /// CreditorStatementRpt name, so handlers can reach report logic without going back
            /// through the form.
            /// </summary>
            private CreditorStatementRpt.CreditorStatement myCommand;

            /// <summary>
            /// The parameter order here is the order the derived constructors forward to base, so a
            /// new parameter must be added in both derived classes as well.
            /// </summary>
            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                DevExpress.XtraEditors.PanelControl pnlButtons,
                                DevExpress.XtraTab.XtraTabControl tabControl,
                                DevExpress.XtraGrid.GridControl gridControl,
                                FormCreditorStatement form,
                                CreditorStatementRpt.CreditorStatement cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }
            /// <summary>
            /// Every property is get-only and the fields are private, so the context an argument
            /// carries cannot be reassigned after construction.
            /// </summary>
            public CreditorStatementRpt.CreditorStatement Command
            {
                get
                {
                    return myCommand;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAdvancedCriteria
            {
                get
                {
                    return myPanelAdvancedCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelBasicCriteria
            {
                get
                {
                    return myPanelBasicCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return myPanelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myTabControl;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myGridControl;
                }
            }

            public FormCreditorStatement Form
            {
                get
                {
                    return myForm;
                }
            }
        }

        /// <summary>
        /// Adds no members, so it carries exactly the base context. Its separate type only lets
        /// handlers tell initialization from other events.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Takes the same seven arguments in the same order as the base and forwards them
            /// unchanged.
            /// </summary>
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                            DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                            DevExpress.XtraEditors.PanelControl pnlButtons,
                                            DevExpress.XtraTab.XtraTabControl tabControl,
                                            DevExpress.XtraGrid.GridControl gridControl,
                                            FormCreditorStatement form,
                                            CreditorStatementRpt.CreditorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }

        }

        /// <summary>
        /// Argument type for an inquiry. It carries the base context plus the table of results.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// The result table is stored as passed, so a handler that edits its rows edits the
            /// same table the caller holds.
            /// </summary>
            private System.Data.DataTable myResultTable;

            /// <summary>
            /// resultTable sits before cmd here, unlike the base order, so positional callers must
            /// place the table second to last.
            /// </summary>
            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                        DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                        DevExpress.XtraEditors.PanelControl pnlButtons,
                                        DevExpress.XtraTab.XtraTabControl tabControl,
                                        DevExpress.XtraGrid.GridControl gridControl,
                                        FormCreditorStatement form,
                                        System.Data.DataTable resultTable,
                                        CreditorStatementRpt.CreditorStatement cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public System.Data.DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }
    }
}
