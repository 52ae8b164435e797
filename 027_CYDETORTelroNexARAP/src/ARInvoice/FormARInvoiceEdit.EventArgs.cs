/*
 * Defines an option class and the event-argument types for the AR invoice edit form. FormEventArgs
 * bundles the invoice entity, the header panel, the invoice grid, the tab control and the form
 * action, so handlers can reach the form's controls and the invoice's master and detail tables.
 * The two subclasses add no data of their own. A nested filter option sets up Enter-key handling
 * for the grid, excludes two tab pages and decides which detail rows count as blank.
 */
using System;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ARAP;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Utils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock;
using DevExpress.Utils.Menu;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class FormARInvoiceEditOption
    {
        /// <summary>
        /// Defaults to true, so the option stays on unless a caller turns it off.
        /// </summary>
        public bool ShowProceedNewInvoice { get; set; } = true;
    }

    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                AddGridControl("gridControl1");
                SetNoFilterTabPage("tabPageExternalLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row counts as blank only when all three checks hold: no account, an empty
            /// description and a zero amount. A row with an amount of 5 is kept even if the other
            /// fields are empty. Amount is unboxed straight to decimal, so it must hold a decimal
            /// value.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                return (row["AccNo"] == DBNull.Value
                    && (row["Description"].ToString().Length == 0)
                    && ((decimal)row["Amount"] == decimal.Zero));
            }
        }

        public class FormEventArgs
        {
            ARInvoiceEntity myInvoice;
            PanelControl myHeaderPanel;
            GridControl myGridControlInvoice;
            DevExpress.XtraTab.XtraTabControl myTabControl;
            ARInvoiceFormAction myAction;

            public FormEventArgs(ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl,
                ARInvoiceFormAction action)
            {
                myInvoice = doc;
                myHeaderPanel = headerPanel;
                myGridControlInvoice = gridControl;
                myTabControl = tabControl;
                myAction = action;
            }

            public PanelControl HeaderPanel { get { return myHeaderPanel; } }
            public GridControl GridControlInvoice { get { return myGridControlInvoice; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }

            /// <summary>
            /// These tables are read through the invoice entity on each access, not stored in this
            /// object.
            /// </summary>
            public DataTable MasterTable { get { return myInvoice.ARInvoiceTable; } }
            public DataTable DetailTable { get { return myInvoice.ARInvoiceDTLTable; } }

            public EditWindowMode EditWindowMode
            {
                get
                {
                    // New maps to New and Edit maps to Edit; every other action falls through to
                    // View.
                    if (myAction == ARInvoiceFormAction.New)
                        return  EditWindowMode.New;
                    else if (myAction == ARInvoiceFormAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
                }
            }
        }

        /// <summary>
        /// The event is told apart from the closed event by its type alone.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl,
                ARInvoiceFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action)
            { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl,
                ARInvoiceFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action)
            { }
        }
    }
}
