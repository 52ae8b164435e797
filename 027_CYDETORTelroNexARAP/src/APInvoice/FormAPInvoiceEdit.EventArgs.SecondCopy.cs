/*
 * Holds nested helpers for the AP invoice edit form. A filter option registers gridControl1 with
 * its base class, exempts the external-link and note tab pages, and decides which detail rows
 * count as blank. The event-argument classes give handlers the form's invoice tables, header
 * panel, grid, tab control, edit mode and database setting. The initialize and closed argument
 * types add nothing to the shared base.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public partial class FormAPInvoiceEdit : XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                this.AddGridControl("gridControl1");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(DataRow row)
            {
                // A row counts as deletable only when AccNo is DBNull, Description is empty and
                // Amount is zero. A row with no account, "" and 0.00 qualifies, but any account
                // number keeps the row. Unboxing with the (decimal) cast throws if Amount holds
                // DBNull or a non-decimal value.
                return row["AccNo"] == DBNull.Value && row["Description"].ToString().Length == 0 && (decimal)row["Amount"] == 0;
            }
        }

        public class FormEventArgs
        {
            /// <summary>
            /// These are set once by the constructor and exposed only through read-only properties.
            /// </summary>
            private FormAPInvoiceEdit myForm;
            private APInvoiceEntity myInvoice;
            private PanelControl myHeaderPanel;
            private GridControl myGridControlInvoice;
            private XtraTabControl myTabControl;
            private APInvoiceFormAction myAction;

            public FormEventArgs(FormAPInvoiceEdit form, APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
            {
                myForm = form;
                myInvoice = doc;
                myHeaderPanel = headerPanel;
                myGridControlInvoice = gridControl;
                myTabControl = tabControl;
                myAction = action;
            }

            public PanelControl HeaderPanel { get { return this.myHeaderPanel; } }

            public GridControl GridControlInvoice { get { return this.myGridControlInvoice; } }

            public XtraTabControl TabControl { get { return myTabControl; } }

            /// <summary>
            /// Both tables are read from the invoice entity on every access, so handlers see
            /// whatever tables the entity holds at that moment.
            /// </summary>
            public DataTable MasterTable { get { return this.myInvoice.APInvoiceTable; } }
            public DataTable DetailTable { get { return this.myInvoice.APInvoiceDTLTable; } }

            public EditWindowMode EditWindowMode
            {
                get
                {
					// Add and Edit map directly; any other action value falls back to View.
					if (myAction == APInvoiceFormAction.Add)
						return EditWindowMode.Add;
					else if (myAction == APInvoiceFormAction.Edit)
						return EditWindowMode.Edit;
					else
						return EditWindowMode.View;
                }
            }

            /// <summary>
            /// Reads the form's private myDBSetting field, which this nested class can access.
            /// </summary>
            public DBSetting DBSetting { get { return this.myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormAPInvoiceEdit form, APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormAPInvoiceEdit form, APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            { }
        }
    }
}
