/*
 * Wraps the form's two criteria panels, button panel, tab control, grid, the form itself and its
 * helper into read-only argument objects, and releases the form's designer container on dispose.
 * FormEventArgs stores the seven references once in its constructor and exposes them through
 * getters. FormInitializeEventArgs adds nothing to it, while FormInquiryEventArgs also carries a
 * result table.
 */
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;

#pragma warning disable 168

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Designer component container; while it stays null, Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container's components only when disposing is true, then always defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not the container exists, so the form's own resources
            // are released in every case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds references, not copies, so anything done through these properties acts on the
        /// form's live controls.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelAdvancedCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelBasicCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;

            private FormCreditorAgingByAgent myForm;
            private CreditorAgingByAgentHelper myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                 DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                 DevExpress.XtraEditors.PanelControl pnlButtons,
                                 DevExpress.XtraTab.XtraTabControl tabControl,
                                 DevExpress.XtraGrid.GridControl gridControl,
                                 FormCreditorAgingByAgent form,
                                 CreditorAgingByAgentHelper cmd)
            {
                // Each argument is stored as given, null included; nothing is checked here, so a
                // null control only shows up when a caller uses the matching property.
                this.myPanelAdvancedCriteria = pnlAdvancedCriteria;
                this.myPanelBasicCriteria = pnlBasicCriteria;
                this.myPanelButtons = pnlButtons;
                this.myTabControl = tabControl;
                this.myGridControl = gridControl;
                this.myForm = form;
                this.myCommand = cmd;
            }

            /// <summary>
            /// Exposes the helper under a name that differs from its field and type.
            /// </summary>
            public CreditorAgingByAgentHelper Command
            {
                get { return myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAdvancedCriteria
            {
                get { return this.myPanelAdvancedCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelBasicCriteria
            {
                get { return this.myPanelBasicCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return this.myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return this.myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myGridControl; }
            }

            public FormCreditorAgingByAgent Form
            {
                get { return this.myForm; }
            }
        }

        /// <summary>
        /// Adds no state or behaviour; only the type itself separates it from the base arguments.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                           DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                           DevExpress.XtraEditors.PanelControl pnlButtons,
                                           DevExpress.XtraTab.XtraTabControl tabControl,
                                           DevExpress.XtraGrid.GridControl gridControl,
                                           FormCreditorAgingByAgent form, 
                                           CreditorAgingByAgentHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Carries the same references as the base plus the table an inquiry produced.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            /// <summary>
            /// The result table comes before the helper in this parameter list, unlike the order
            /// passed on to the base constructor, so callers must follow this order.
            /// </summary>
            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria,
                                        DevExpress.XtraEditors.PanelControl pnlBasicCriteria,
                                        DevExpress.XtraEditors.PanelControl pnlButtons,
                                        DevExpress.XtraTab.XtraTabControl tabControl,
                                        DevExpress.XtraGrid.GridControl gridControl,
                                        FormCreditorAgingByAgent form,
                                        DataTable resultTable,
                                        CreditorAgingByAgentHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                // Stored without a check; the table may be null or empty.
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }
    }
}
#pragma warning restore 168
