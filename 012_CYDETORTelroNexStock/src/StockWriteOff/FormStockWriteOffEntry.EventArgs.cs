/*
 * Defines the argument objects passed to handlers of the stock write-off entry form, and the
 * Enter-key filter option that form uses. FormEventArgs pairs the form with its document. It reads
 * each control, data table and setting from them only when a property is asked for, so handlers
 * see the current state rather than a snapshot. The Initialize, DataBinding, Show, Closed and
 * BeforeSave subclasses add nothing to it. The two copy argument types extend
 * StockWriteOffEventArgs instead and keep the source document, while the serial-number type adds a
 * detail key and a Handled flag. MyFilterOption answers whether a grid row may be deleted.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public partial class FormStockWriteOffEntry : XtraForm
    {
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            private global::CYDETOR.TelroNex.Stock.StockWriteOff.StockWriteOff myDocument;
            /// <summary>
            /// While this is null, CanDelete skips the view-mode check and judges only the row's
            /// content.
            /// </summary>
            public global::CYDETOR.TelroNex.Stock.StockWriteOff.StockWriteOff Document { get { return myDocument; } set { myDocument = value; } }

            public MyFilterOption()
            {
                this.AddGridControl("myGridControl");
                this.SetNoFilterTabPage("tabPageMoreHeader");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(System.Data.DataRow row)
            {
                // A document opened for viewing refuses deletion of any row, whatever it holds.
                if (this.myDocument != null && this.myDocument.Action == global::CYDETOR.TelroNex.Stock.StockWriteOff.StockWriteOffAction.View)
                    return false;
                // Otherwise only an untouched row qualifies: ItemCode is DBNull, the Description
                // text is empty and SubTotal converts to zero. For example, ItemCode DBNull,
                // Description empty and SubTotal 0 gives true, while the same row with SubTotal
                // 12.50 gives false.
                return row["ItemCode"] == System.DBNull.Value && row["Description"].ToString().Length == 0 && (CYDETOR.Data.Convert.ToDecimal(row["SubTotal"])) == 0;
            }
        }

        public class FormEventArgs
        {
            private FormStockWriteOffEntry myForm;
            private StockWriteOff myStockWriteOff;

            public FormEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
            {
                this.myForm = form;
                this.myStockWriteOff = doc;
            }

            public StockWriteOff StockWriteOff { get { return myStockWriteOff; } }
            public FormStockWriteOffEntry Form { get { return myForm; } }
            /// <summary>
            /// These read the form's controls at each access, so a handler gets whatever the form
            /// holds at the moment it asks.
            /// </summary>
            public PanelControl HeaderPanel { get { return myForm.panelHeader; } }
            public GridControl GridControl { get { return myForm.myGridControl; } }
            public DevExpress.XtraTab.XtraTabControl TabControl { get { return myForm.tabControl1; } }
            public System.Data.DataTable MasterTable { get { return myStockWriteOff.DataTableMaster; } }
            public System.Data.DataTable DetailTable { get { return myStockWriteOff.DataTableDetail; } }
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    // Any action other than New or Edit, View included, maps to View mode.
                    if (myStockWriteOff.Action == StockWriteOffAction.New)
                        return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    else if (myStockWriteOff.Action == StockWriteOffAction.Edit)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
            }
            /// <summary>
            /// Taken from the form's own field, not from the document.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
                : base(form, doc)
            {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockWriteOffEntry form, StockWriteOff doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// Derives from StockWriteOffEventArgs rather than FormEventArgs, so it carries no form.
        /// Its internal constructor limits creation to this assembly.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockWriteOffEventArgs
        {
            private StockWriteOff myFromStock;

            internal AfterCopyToNewDocumentEventArgs(StockWriteOff doc, StockWriteOff fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new record wrapper around the source document on every read, so two reads
            /// return different objects.
            /// </summary>
            public StockWriteOffRecord FromMasterRecord { get { return new StockWriteOffRecord(this.myFromStock); } }
        }

        public class AfterCopyFromOtherDocumentEventArgs : StockWriteOffEventArgs
        {
            private StockWriteOff myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(StockWriteOff doc, StockWriteOff fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            /// <summary>
            /// Like the copy-to-new arguments, this wraps the source document in a fresh record on
            /// each access.
            /// </summary>
            public StockWriteOffRecord FromMasterRecord { get { return new StockWriteOffRecord(this.myFromStock); } }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            private bool myHandled;
            private long myDtlkey = -1;
            public BeforePromptSerialNumberEntryEventArgs(FormStockWriteOffEntry form, StockWriteOff doc, long dtlKey)
                : base(form, doc)
            {
                this.myDtlkey = dtlKey;
            }
            /// <summary>
            /// Starts false and can be set by any handler of the event.
            /// </summary>
            public bool Handled { get { return this.myHandled; } set { this.myHandled = value; } }
            /// <summary>
            /// Returns the detail key given to the constructor for the selected row.
            /// </summary>
            public long SelectedDetailRowDtlKey { get { return this.myDtlkey; } }
        }
    }
}
