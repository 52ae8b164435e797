/*
 * Helper types nested in the AR invoice edit form. A filter option registers the detail grid with
 * the base FilterOption, excludes the external-link and note tab pages, and decides which detail
 * rows count as deletable. A family of event-args classes gives handlers the form's header panel,
 * grid, tab control, the invoice's master and detail tables, the window mode and the database
 * setting, all taken from one constructor call.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            public MyFilterOption()
            {
                this.AddGridControl("gridControl1");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A row qualifies only when all three checks hold: no account number, an empty
            /// description, and a zero amount. For example, a row with a blank AccNo and
            /// Description but Amount 5 is not treated as deletable.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                return row["AccNo"] == DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && (decimal)row["Amount"] == 0;
            }
        }

        #region FormEventArgs Class
        
        /// <summary>
        /// Stores the references passed at construction. MasterTable and DetailTable read the
        /// invoice's tables on each access instead of keeping copies.
        /// </summary>
        public class FormEventArgs
        {
            FormARInvoiceEdit myForm;
            ARInvoiceEntity myInvoice;
            PanelControl myHeaderPanel;
            GridControl myGridControlInvoice;
            XtraTabControl myTabControl;
            ARInvoiceFormAction myAction;
            
            public FormEventArgs(FormARInvoiceEdit form, ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARInvoiceFormAction action)
            {
                myForm = form;
                myInvoice = doc;
                myHeaderPanel = headerPanel;
                myGridControlInvoice = gridControl;
                myTabControl = tabControl;
                myAction = action;
            }
            
            public PanelControl HeaderPanel 
            { 
                get {return myHeaderPanel;}
            }

            public GridControl GridControlInvoice 
            {
                get {return myGridControlInvoice;}
            }

            public XtraTabControl TabControl 
            {
                get {return myTabControl;}
            }

            public DataTable MasterTable 
            {
                get {return myInvoice.ARInvoiceTable;}
            }

            public DataTable DetailTable 
            {
                get {return myInvoice.ARInvoiceDTLTable;}
            }

            /// <summary>
            /// Add maps to Add and Edit maps to Edit. Any other action, including values added to
            /// the enum later, falls through to View.
            /// </summary>
            public EditWindowMode EditWindowMode 
            {
                get 
                {
                    if (myAction == ARInvoiceFormAction.Add)
                        return EditWindowMode.Add;
                    else if (myAction == ARInvoiceFormAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
                }
            }

            /// <summary>
            /// Reads the outer form's private myDBSetting field on every call, which a nested class
            /// is allowed to do.
            /// </summary>
            public DBSetting DBSetting 
            {
                get {return myForm.myDBSetting;}
            }
        }
        
        #endregion
        
        #region FormInitializeEventArgs class
        
        /// <summary>
        /// Adds no members beyond FormEventArgs and only passes every argument on to the base
        /// constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormARInvoiceEdit form, ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARInvoiceFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            {
            
            }
        }

        #endregion

        #region FormClosedEventArgs class
        
        /// <summary>
        /// Like FormInitializeEventArgs, this is the same data under a separate type.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormARInvoiceEdit form, ARInvoiceEntity doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl, ARInvoiceFormAction action)
                : base(form, doc, headerPanel, gridControl, tabControl, action)
            {
            
            }
        }

        #endregion 
    }
}
