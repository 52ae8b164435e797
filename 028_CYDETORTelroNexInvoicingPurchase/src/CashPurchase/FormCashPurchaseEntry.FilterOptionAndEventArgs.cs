/*
 * Nested helper types for the cash purchase entry form: an Enter-key filter option that decides
 * which detail grid rows may be deleted, and a family of event argument classes passed to form
 * event subscribers. The argument classes expose the form's header panel, detail grid, tab control
 * and database setting alongside the document's master and detail tables, so one object gives
 * handlers both the UI and the data. Two of them carry a writable flag (Cancel, Handled) that
 * subscribers can set. A small option class at the end defaults its proceed-new flag to true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry
    {
        /// <summary>
        /// Filter option that ties Enter-key handling to the detail grid and judges whether a grid
        /// row is blank enough to delete. Both Document and GridView are set from outside after
        /// construction.
        /// </summary>
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            private CashPurchase myDocument;
            private GridView myGridView;

            public CashPurchase Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public GridView GridView
            {
                get { return myGridView; }
                set { myGridView = value; }
            }

            /// <summary>
            /// Controls are referred to by name strings here, so these names have to match the
            /// form's control names.
            /// </summary>
            public MyFilterOption()
            {
                this.AddGridControl("gridControlDetail");
                this.SetNoFilterTabPage("tabPageExtLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// GridView must be set before this runs, because it is dereferenced without a null
            /// check. A null Document skips the view-mode test and goes straight to the blank-row
            /// test.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                // A document opened only for viewing never allows row deletion, whatever the row
                // holds.
                if (myDocument != null && myDocument.Action == Action.View)
                    return false;

                // The first visible column can be any field the user has moved to the front. Its
                // text is checked as well, so a row with data only in that column is not treated
                // as blank.
                bool hasFirstVisibleColumnData = false;
                // The Contains test covers a first column whose field is not in the table, such as
                // an unbound column; that column then counts as having no data.
                if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName))
                    if(row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
                        hasFirstVisibleColumnData = true;
                // A row is deletable only when all four conditions hold. For example, a row with
                // ItemCode DBNull, Description empty and SubTotal 0, but with "5" in a first
                // visible Qty column, is kept because that text has length 1.
                return (row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 &&
                   CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0 && !(hasFirstVisibleColumnData));


            }
        }

        #region *** Events ***
        /// <summary>
        /// Base argument for form events. It reads its controls and setting live from the form it
        /// wraps, so values reflect the form's state when a property is accessed.
        /// </summary>
        public class FormEventArgs
        {
            private FormCashPurchaseEntry myForm;
            protected CashPurchase myCashPurchase;

            public FormEventArgs(FormCashPurchaseEntry form, CashPurchase doc)
            {
                myForm = form;
                myCashPurchase = doc;
            }

            public FormCashPurchaseEntry Form
            {
                get { return myForm; }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get{return myForm.panelHeader;}
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get{return myForm.gridControlDetail;}
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public CashPurchase CashPurchase
            {
                get { return myCashPurchase; }
            }

            public DataTable MasterTable
            {
                get { return myCashPurchase.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myCashPurchase.DataTableDetail; }
            }

            /// <summary>
            /// New maps to New and Update maps to Modify. Every other action, including View, maps
            /// to View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get 
                {
                    if (myCashPurchase.Action == Action.New)
                        return EditWindowMode.New;
                    else if (myCashPurchase.Action == Action.Update)
                        return EditWindowMode.Modify;
                    else
                        return EditWindowMode.View;
                }
            }


            /// <summary>
            /// Takes the setting from the form's own field rather than from the document.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCashPurchaseEntry form, CashPurchase doc):base(form, doc){}

        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormCashPurchaseEntry form, CashPurchase doc):base(form, doc){}
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormCashPurchaseEntry form, CashPurchase doc):base(form, doc){}
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormCashPurchaseEntry form, CashPurchase doc):base(form, doc){}
        }
        
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormCashPurchaseEntry form, CashPurchase doc)
                : base(form, doc) { }
        }

        /// <summary>
        /// Cancel starts false. A subscriber sets it to true to ask that the detail row not be
        /// added.
        /// </summary>
        public class FormBeforeAddDetailEventArgs : FormEventArgs
        {
            private bool myCancel;

            public FormBeforeAddDetailEventArgs(FormCashPurchaseEntry form, CashPurchase doc)
                : base(form, doc) { }

            public bool Cancel
            {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly creates these arguments. The source
        /// document is kept alongside the new document passed to the base.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : CashPurchaseEventArgs
        {
            private CashPurchase myFromStock;
            internal AfterCopyToNewDocumentEventArgs(CashPurchase doc, CashPurchase fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            /// <summary>
            /// Each access wraps the source document in a new CashPurchaseRecord.
            /// </summary>
            public CashPurchaseRecord FromMasterRecord { get { return new CashPurchaseRecord(this.myFromStock); } }
        }

        public class AfterCopyFromOtherDocumentEventArgs : CashPurchaseEventArgs
        {
            private CashPurchase myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(CashPurchase doc, CashPurchase fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            public CashPurchaseRecord FromMasterRecord { get { return new CashPurchaseRecord(this.myFromStock); } }
        }

        /// <summary>
        /// Handled lets a subscriber report that it has taken care of serial number entry for the
        /// given detail row itself.
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            private bool myHandled;
            /// <summary>
            /// The -1 default is always replaced by the constructor argument.
            /// </summary>
            private long myDtlkey = -1;

            public BeforePromptSerialNumberEntryEventArgs(FormCashPurchaseEntry form, CashPurchase doc, long dtlKey)
                : base(form, doc)
            {
                this.myDtlkey = dtlKey;
            }

            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }

            public long SelectedDetailRowDtlKey { get { return this.myDtlkey; } }

            public DataRow SelectedDetailRow 
            { 
                // Rows.Find searches by primary key, so the detail table needs a primary key or
                // DataTable throws MissingPrimaryKeyException. When no row has this key, the
                // result is null.
                get { return this.myCashPurchase.DataTableDetail.Rows.Find(this.myDtlkey); } 
            }
        }
        #endregion
    }

    /// <summary>
    /// ShowProceedNewCashPurchase is set to true in the constructor, so it is on unless a caller
    /// turns it off.
    /// </summary>
    public class FormCashPurchaseEditOption
    {
        public bool ShowProceedNewCashPurchase { get; set; }

        public FormCashPurchaseEditOption()
        {
            ShowProceedNewCashPurchase = true;
        }
    }
}
