/*
 * Carries the debtor aging form's layout pieces and its DebtorAging command to event handlers, and
 * tears the form down. FormEventArgs holds the advanced and basic criteria panels, the button
 * panel, the tab control, the grid, the form and the command. These are set once in the
 * constructor and exposed read-only. FormInitializeEventArgs passes the same set unchanged, while
 * FormInquiryEventArgs adds the DataTable produced by an inquiry. Dispose unregisters the form's
 * module listener and saves criteria and report options before it releases components.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
    {
        #region FormEventArgs
        
        /// <summary>
        /// Base payload shared by the initialize and inquiry arguments; it has no setters, so a
        /// handler can read each reference but never replace it.
        /// </summary>
        public class FormEventArgs
        {
            private PanelControl myPanelAdvancedCriteria;
            private PanelControl myPanelBasicCriteria;
            private PanelControl myPanelButtons;
            private XtraTabControl myTabControl;
            private GridControl myGridControl;
            private FormDebtorAging myForm;
            private DebtorAging myCommand;

            /// <summary>
            /// Stores each argument as given, with no null checks, so a null control passed here
            /// surfaces only when a handler reads the matching property.
            /// </summary>
            public FormEventArgs(PanelControl pnlAdvancedCriteria,
                PanelControl pnlBasicCriteria, PanelControl pnlButtons, XtraTabControl tabControl,
                GridControl gridControl, FormDebtorAging form, DebtorAging cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public DebtorAging Command { get { return myCommand; } }
            public PanelControl PanelAdvancedCriteria { get { return myPanelAdvancedCriteria; } }
            public PanelControl PanelBasicCriteria { get { return myPanelBasicCriteria; } }
            public PanelControl PanelButtons { get { return myPanelButtons; } }
            public XtraTabControl TabControl { get { return myTabControl; } }
            public GridControl GridControl { get { return myGridControl; } }
            public FormDebtorAging Form { get { return myForm; } }
        }

        /// <summary>
        /// Adds no members; its type alone lets a handler tell an initialize event from an inquiry
        /// event.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria,
                PanelControl pnlButtons, XtraTabControl tabControl,
                GridControl gridControl, FormDebtorAging form, DebtorAging cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form , cmd)
            {
            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Inquiry result, held by reference exactly as passed in; ResultTable returns that
            /// same instance.
            /// </summary>
            private DataTable myResultTable;
            public FormInquiryEventArgs(PanelControl pnlAdvancedCriteria, PanelControl pnlBasicCriteria, PanelControl pnlButtons,
                XtraTabControl tabControl, 
                GridControl gridControl, FormDebtorAging form, DataTable resultTable, DebtorAging cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable { get { return myResultTable; } }
        }
        #endregion

        /// <summary>
        /// Runs on both the explicit and the finalizer path; the listener removal and the saves
        /// happen only when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Fetches the module controller for myDBSetting through GetOrCreate and removes
                // myModuleDelegate from it; this and the two saves below run before components and
                // the base form are disposed.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(
                myModuleDelegate);

                SaveCriteriaToDisk();
                SaveReportOptionToDisk();
            }

            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            // Called on both paths and last, so the base form does its own cleanup after the steps
            // above.
            base.Dispose( disposing );
        }
    }
}
