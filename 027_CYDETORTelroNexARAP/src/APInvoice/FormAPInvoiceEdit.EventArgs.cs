/*
 * Defines nested helpers for the AP invoice edit form: an option object for the base
 * EnterKeyMessageFilter.FilterOption, and argument classes that carry form state. The option names
 * the grid control and two tab pages, and decides which detail rows count as blank. FormEventArgs
 * captures the invoice entity, header panel, grid, tab control and form action when it is
 * constructed. Its properties expose these, read the master and detail tables through the entity,
 * and map the action to an EditWindowMode. FormInitializeEventArgs and FormClosedEventArgs add
 * nothing to it except distinct types.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.APInvoice;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Data;
    using CYDETOR.Utils;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTab;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FormAPInvoiceEdit : XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                // Controls and tab pages are passed by their names as strings, not by reference.
                base.AddGridControl("gridControl1");
                base.SetNoFilterTabPage("tabPageExternalLink");
                base.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row counts as blank only when all three hold: AccNo is DBNull, Description is
            /// empty text, and Amount is zero. For example, a row with no account, an empty
            /// description and amount 0 returns true, while the same row with amount 5 returns
            /// false. Amount is unboxed as decimal, so the column must hold a decimal value.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                return ((((row["AccNo"] == DBNull.Value) && (row["Description"].ToString().Length == 0)) && ((decimal) row["Amount"]) == 0M));
            }
        }

        /// <summary>
        /// Adds no members and differs from FormEventArgs only by its type.
        /// </summary>
        public class FormClosedEventArgs : FormAPInvoiceEdit.FormEventArgs
        {
            public FormClosedEventArgs(APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action)
            {
            }
        }

        public class FormEventArgs
        {
            /// <summary>
            /// All five fields are set once in the constructor, and no setters exist.
            /// </summary>
            private APInvoiceEntity myInvoice;
            private PanelControl myHeaderPanel;
            private GridControl myGridControlInvoice;
            private XtraTabControl myTabControl;
            private APInvoiceFormAction myAction;

            public FormEventArgs(APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
            {
                this.myInvoice = doc;
                this.myHeaderPanel = headerPanel;
                this.myGridControlInvoice = gridControl;
                this.myTabControl = tabControl;
                this.myAction = action;
            }

            public PanelControl HeaderPanel
            {
                get
                {
                    return this.myHeaderPanel;
                }
            }

            public GridControl GridControlInvoice
            {
                get
                {
                    return this.myGridControlInvoice;
                }
            }

            /// <summary>
            /// Reads through the entity on every access rather than keeping the table taken at
            /// construction.
            /// </summary>
            public DataTable MasterTable
            {
                get
                {
                    return this.myInvoice.APInvoiceTable;
                }
            }

            public DataTable DetailTable
            {
                get
                {
                    return this.myInvoice.APInvoiceDTLTable;
                }
            }

            /// <summary>
            /// Any action other than New or Edit falls back to View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (this.myAction == APInvoiceFormAction.New)
                    {
                        return EditWindowMode.New;
                    }
                    if (this.myAction == APInvoiceFormAction.Edit)
                    {
                        return EditWindowMode.Edit;
                    }
                    return EditWindowMode.View;
                }
            }

            public XtraTabControl TabControl
            {
                get
                {
                    return this.myTabControl;
                }
            }
        }

        public class FormInitializeEventArgs : FormAPInvoiceEdit.FormEventArgs
        {
            public FormInitializeEventArgs(APInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, APInvoiceFormAction action)
                : base(doc, headerPanel, gridControl, tabControl, action)
            {
            }
        }
    }
}
