/*
 * Provides the helper types around the purchase return entry form. The nested MyFilterOption
 * decides when a blank detail row may be removed under Enter-key handling. The nested event
 * argument classes give handlers the form, its header panel, detail grid, tab control, the
 * document and its master and detail tables. A few of them also carry a flag a handler can set,
 * Cancel or Handled. The top-level classes are an edit option, a serializable window setting, and
 * the obsolete argument types, which get their controls as constructor arguments instead of
 * reading them from the form.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public partial class FormPurchaseReturnEntry : XtraForm
    {
        /// <summary>
        /// Registers the detail grid by control name and names two tab pages on which the base
        /// filter should not act.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            /// <summary>
            /// May stay null; CanDelete checks it before use.
            /// </summary>
            private PurchaseReturn myDocument;
            
            public PurchaseReturn Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }
            
            /// <summary>
            /// Must be assigned before CanDelete runs, because CanDelete reads its visible columns
            /// without a null check.
            /// </summary>
            private GridView myGridView;
            
            public GridView GridView
            {
                get { return myGridView; }
                set { myGridView = value; }
            }
            
            public MyFilterOption()
                : base()
            {
                AddGridControl("gridControlDetail");
                SetNoFilterTabPage("tabPageExtLink");
                SetNoFilterTabPage("tabPageNote");
            }
            
            /// <summary>
            /// Treats a row as deletable only when it is blank. ItemCode must be DBNull,
            /// Description empty, SubTotal zero, and the field shown in the first visible grid
            /// column empty. Example: no item, empty description, SubTotal 0, but the first visible
            /// column holds "5" gives false, so the row is kept.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                // While the document is being cancelled, no row counts as deletable.
                if (myDocument != null && myDocument.Action == Action.Cancel)
                    return false;
                
                bool myUDFColumnHasValue = false;
                // The first visible column counts only when the row's table has a field of that
                // name, so an unbound grid column is ignored. With no visible columns, the check
                // is skipped.
                if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName)
                    && row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
                {
                    myUDFColumnHasValue = true;
                }

                // ItemCode is compared to DBNull.Value itself, so an empty-string item code does
                // not count as blank. A DBNull Description converts to an empty string and does
                // count as blank.
                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0 && myUDFColumnHasValue == false;
            }
        }
        
        /// <summary>
        /// Every accessor reads the form's fields or the document's tables at the moment of the
        /// call, not a copy taken at construction.
        /// </summary>
        public class FormEventArgs
        {
            protected FormPurchaseReturnEntry myForm; 
            protected PurchaseReturn myPurchaseReturn;

            public FormEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
            {
                myForm = form;
                myPurchaseReturn = doc;
            }
            
            public FormPurchaseReturnEntry Form { get { return myForm; } }
            public PanelControl HeaderPanel { get { return myForm.panelHeader; } }
            public GridControl GridControl { get { return myForm.gridControlDetail; } }
            public XtraTabControl TabControl { get { return myForm.tabControl1; } }
            public PurchaseReturn PurchaseReturn { get { return myPurchaseReturn; } }
            public DataTable MasterTable { get { return myPurchaseReturn.DataTableMaster; } }
            public DataTable DetailTable { get { return myPurchaseReturn.DataTableDetail; } }

            /// <summary>
            /// Any Action other than New or Edit, Cancel included, maps to View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myPurchaseReturn.Action == Action.New)
                        return EditWindowMode.New;
                    else if (myPurchaseReturn.Action == Action.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
                }
            }
            /// <summary>
            /// Comes from the form's own DBSetting field, unlike the obsolete top-level class,
            /// which goes through the document's Command.
            /// </summary>
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }
        
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
        }
        
        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
        }


        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// Cancel starts false, so the detail row goes ahead unless a handler sets it to true.
        /// </summary>
        public class FormBeforeAddDetailEventArgs : FormEventArgs
        {
            private bool myCancel = false;

            public FormBeforeAddDetailEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc)
                : base(form, doc)
            {
            }
            
            public bool Cancel { get { return myCancel; } set { myCancel = value; } }
        }

        /// <summary>
        /// Keeps the source document of the copy next to the new document held by the base class.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : PurchaseReturnEventArgs
        {
            private PurchaseReturn myFromStock;
            
            internal AfterCopyToNewDocumentEventArgs(PurchaseReturn doc, PurchaseReturn fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new PurchaseReturnRecord around the source document on every read.
            /// </summary>
            public PurchaseReturnRecord FromMasterRecord { get { return new PurchaseReturnRecord(myFromStock); } }
        }

        /// <summary>
        /// Same shape as AfterCopyToNewDocumentEventArgs: the target document goes to the base
        /// class and the source document is kept here.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : PurchaseReturnEventArgs
        {
            private PurchaseReturn myFromStock;
            
            internal AfterCopyFromOtherDocumentEventArgs(PurchaseReturn doc, PurchaseReturn fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public PurchaseReturnRecord FromMasterRecord { get { return new PurchaseReturnRecord(myFromStock); } }
        }

        /// <summary>
        /// Identifies the chosen detail row by its DtlKey. Handled starts false, and a handler can
        /// set it to true.
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            private bool myHandled = false;
            private long myDtlkey = -1;
            private string myDocType = "PR";
            
            public BeforePromptSerialNumberEntryEventArgs(FormPurchaseReturnEntry form, PurchaseReturn doc, long dtlKey)
                : base(form, doc)
            {
                myDtlkey = dtlKey;
            }

            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }

            public long SelectedDetailRowDtlKey
            {
                get { return myDtlkey; }
            }

            /// <summary>
            /// Looks up the key through DataRowCollection.Find. That returns null when no row has
            /// the key, and throws when the detail table has no primary key.
            /// </summary>
            public DataRow SelectedDetailRow
            {
                get { return myPurchaseReturn.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }
    }
    
    /// <summary>
    /// ShowProceedNewPurchaseReturn is true unless a caller turns it off.
    /// </summary>
    public class FormPurchaseReturnEditOption
    {
        public FormPurchaseReturnEditOption()
        {
        }

        public bool ShowProceedNewPurchaseReturn { get; set; } = true;
    }

    /// <summary>
    /// Marked Serializable with public fields so that serializers can store and restore these
    /// values. InstantInfoHeight defaults to 0.
    /// </summary>
    [Serializable()]
    public class PurchaseReturnSetting
    {
        public bool CheckKeepAfterSave = false;
        public int InstantInfoHeight;
        public bool MaximizeWindow = false;
    }

    /// <summary>
    /// Holds the controls handed to its constructor rather than reading them from a form, so each
    /// can be null if a caller passes null.
    /// </summary>
    [Obsolete("Use FormPurchaseReturnEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private PurchaseReturn myPurchaseReturn;
        private PanelControl myHeaderPanel;
        private GridControl myGridControl;
        private XtraTabControl myTabControl;
        
        public FormEventArgs(PurchaseReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
        {
            myPurchaseReturn = doc;
            myHeaderPanel = headerPanel;
            myGridControl = gridControl;
            myTabControl = tabControl;
        }

        public PanelControl HeaderPanel { get { return myHeaderPanel; } }
        public GridControl GridControl { get { return myGridControl; } }
        public XtraTabControl TabControl { get { return myTabControl; } }
        public PurchaseReturn PurchaseReturn { get { return myPurchaseReturn; } }
        public DataTable MasterTable { get { return myPurchaseReturn.DataTableMaster; } }
        public DataTable DetailTable { get { return myPurchaseReturn.DataTableDetail; } }

        /// <summary>
        /// Uses the same mapping as the nested class: New and Edit map through, every other Action
        /// maps to View.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                if (myPurchaseReturn.Action == Action.New)
                    return EditWindowMode.New;
                else if (myPurchaseReturn.Action == Action.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }
        
        /// <summary>
        /// Reaches the database setting through the document's Command, so Command must be set on
        /// the document.
        /// </summary>
        public DBSetting DBSetting
        {
            get {
                return myPurchaseReturn.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Adds only a constructor that forwards its four arguments to the obsolete base class.
    /// </summary>
    [Obsolete("Use FormPurchaseReturnEntry.FormEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(PurchaseReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }

    /// <summary>
    /// Like the obsolete FormInitializeEventArgs, it adds nothing beyond forwarding its arguments.
    /// </summary>
    [Obsolete("Use FormPurchaseReturnEntry.FormEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(PurchaseReturn doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        {
        }
    }
}
