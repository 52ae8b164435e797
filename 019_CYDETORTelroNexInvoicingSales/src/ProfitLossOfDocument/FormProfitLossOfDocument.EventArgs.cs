/*
 * Part of the profit-and-loss-by-document form. Nested event-argument classes give event
 * subscribers the form's criteria panels, grid panel, button panel, tab control and database
 * setting. The inquiry variant adds the result DataSet with its "Main" and "ProfitLoss" tables.
 * The remaining methods lay out the document-type filter rows, queue the module-feature refresh
 * onto the UI thread, enable the POS selector, save settings on close and scale design-time Y
 * values to the current DPI. The arguments keep a reference to the form, so subscribers reach the
 * live controls rather than copies.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraPivotGrid;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.POSFilterUI;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public partial class FormProfitLossOfDocument : XtraForm
    {
        /// <summary>
        /// Base for the form's event arguments. Each property reads through the stored form
        /// reference, so any change a subscriber makes to these panels shows on the open form.
        /// </summary>
        public class FormEventArgs
        {
            private FormProfitLossOfDocument myForm;

            public FormEventArgs(FormProfitLossOfDocument form)
            {
                myForm = form;
            }

            public PanelControl PanelCriteriaBasic
            {
                get { return myForm.pnCriteriaBasic; }
            }

            public PanelControl PanelCriteriaAdvance
            {
                get { return myForm.panelCriteria; }
            }

            public PanelControl PanelGrid
            {
                get { return myForm.panelbelow; }
            }

            public PanelControl PanelButtons
            {
                get { return myForm.panelBottom; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.xtraTabControl1; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormProfitLossOfDocument form)
                : base(form)
            {

            }
        }

        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Result set of the inquiry. The accessors below look up its tables by name on every
            /// call, and DataSet.Tables[name] returns null when that table is absent.
            /// </summary>
            private DataSet myResultDataSet;

            public FormInquiryEventArgs(FormProfitLossOfDocument form, DataSet resultDataSet)
                : base(form)
            {
                myResultDataSet = resultDataSet;
            }

            public DataTable ResultTable
            {
                get
                {
                    // "Main" matches ProfitLossOfDocument.DEBTORTABLENAME, the master side of the
                    // DocKey relation that Inquire adds.
                    return myResultDataSet.Tables["Main"];
                }
            }

            public DataTable ResultDetailTable
            {
                get
                {
                    // "ProfitLoss" matches PROFITLOSSTABLENAME, the detail side of that DocKey
                    // relation.
                    return myResultDataSet.Tables["ProfitLoss"];
                }
            }

            public DataSet ResultDataSet
            {
                get
                {
                    return myResultDataSet;
                }
            }
        }


        /// <summary>
        /// Stacks the document-type rows below the cancelled-option row, each row intGate pixels
        /// lower than the one before. With the label at Y 100 and intGate 24, Invoice lands at 124,
        /// Cash Sale at 148, Debit Note at 172, Credit Note at 196 and POS at 220. Checkboxes take
        /// the label's X and selectors take the combo's X.
        /// </summary>
        private void ResetDocTypeControlLocation( int intGate)
        {
            Point pntChkIV = lblCancelled.Location;
            Point pntCtrlIV = cbCancelledOption.Location;

            pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
            pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);

            chkedtIV.Location = pntChkIV;
            ucInvoiceSelector1.Location = pntCtrlIV;

            pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
            pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);

            chkedtCS.Location = pntChkIV;
            ucCashSaleSelector1.Location = pntCtrlIV;

            pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
            pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);

            chkedtDN.Location = pntChkIV;
            ucDebitNoteSelector1.Location = pntCtrlIV;

            pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
            pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);
            
            chkedtCN.Location = pntChkIV;
            ucCreditNoteSelector1.Location = pntCtrlIV;

            pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
            pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);

            // Only when the POS table is installed do the POS row get placed and the filter group
            // box and criteria panel grow by one intGate to hold it.
            if (myIsPOSTableInstalled )
            {
                chkedtPOS.Location = pntChkIV;
                ucPosDocNoSelector1.Location = pntCtrlIV;

                pntChkIV = new Point(pntChkIV.X, pntChkIV.Y + intGate);
                pntCtrlIV = new Point(pntCtrlIV.X, pntCtrlIV.Y + intGate);

                gbFilter.Size = new Size(gbFilter.Size.Width, gbFilter.Size.Height + intGate);

                panelCriteria.Size = new Size(panelCriteria.Size.Width, panelCriteria.Size.Height + intGate);
            }
        
        }
        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the form's UI thread and returns at once, so the
        /// update runs later on the correct thread whichever thread calls this.
        /// </summary>
        private void InvokeModuleFeature( ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }


        /// <summary>
        /// The POS document-number selector is usable only while its checkbox is ticked.
        /// </summary>
        private void chkedtPOS_CheckedChanged(object sender, EventArgs e)
        {
            ucPosDocNoSelector1.Enabled = chkedtPOS.Checked;
        }

        /// <summary>
        /// Saves the helper's settings once. Any exception while saving is caught so closing still
        /// completes, and clearing the helper makes a repeated close do nothing.
        /// </summary>
        private void FormProfitLossOfDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch {;}
                myFormHelper = null;
            }
        }


        /// <summary>
        /// Rescales a Y value laid out at 96 DPI to the form's AutoScaleDimensions height. With
        /// height 120, y 40 gives 120*40/96 = 50. The float cast keeps the division fractional
        /// before rounding.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32( Math.Round( ((float)base.AutoScaleDimensions.Height) * y/96));
        }
    }
}
