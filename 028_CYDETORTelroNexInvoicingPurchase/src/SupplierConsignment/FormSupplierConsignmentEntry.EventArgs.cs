// The entry form's nested event-argument classes (passed to scripts and to the document's events),
// written from their callers in FormSupplierConsignmentEntry*.cs and modelled on 019's
// FormConsignmentEntry (its sales twin); the original piece holding them is not part of the project.
using System;
using System.Data;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public partial class FormSupplierConsignmentEntry
    {
        /// <summary>
        /// Base of the form-level arguments: it keeps the form and the document and reads every
        /// exposed value through them on each access, so a handler sees the form's current controls
        /// and the document's current tables rather than a snapshot.
        /// </summary>
        public class FormEventArgs
        {
            private FormSupplierConsignmentEntry myForm;
            private SupplierConsignment myConsignment;

            public FormEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
            {
                myForm = form;
                myConsignment = doc;
            }

            public FormSupplierConsignmentEntry Form
            {
                get { return myForm; }
            }

            /// <summary>
            /// HeaderPanel, GridControl and TabControl hand out the form's own controls, so changes
            /// a handler makes to them show on the open window.
            /// </summary>
            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public SupplierConsignment SupplierConsignment
            {
                get { return myConsignment; }
            }

            /// <summary>
            /// MasterTable and DetailTable go through the document on every read, so they follow
            /// whichever tables it holds at that moment.
            /// </summary>
            public DataTable MasterTable
            {
                get { return myConsignment.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myConsignment.DataTableDetail; }
            }

            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    // Only View and Edit map to their own mode; any other action reports AddNew.
                    if (myConsignment.Action == SupplierConsignmentAction.View)
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    else if (myConsignment.Action == SupplierConsignmentAction.Edit)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.AddNew;
                }
            }

            /// <summary>
            /// Taken from the form, not from the document's command as SupplierConsignmentEventArgs
            /// does.
            /// </summary>
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// The Initialize, DataBinding, Show, Closed and BeforeSave arguments add nothing to the
        /// base; their type alone tells which form event they belong to.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeAddDetailEventArgs : FormEventArgs
        {
            /// <summary>
            /// Starts false and is a plain flag, so the last handler to set Cancel decides its
            /// value.
            /// </summary>
            private bool myCancel = false;

            public FormBeforeAddDetailEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc)
                : base(form, doc)
            {
            }

            public bool Cancel
            {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }

        /// <summary>
        /// Derives from the document-level SupplierConsignmentEventArgs, not FormEventArgs, so it
        /// carries no form. MasterRecord wraps the new document's master row and FromMasterRecord
        /// the source document's, each as a new wrapper on every read.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : SupplierConsignmentEventArgs
        {
            private SupplierConsignment myFromDoc;

            internal AfterCopyToNewDocumentEventArgs(SupplierConsignment doc, SupplierConsignment fromDoc)
                : base(doc)
            {
                myFromDoc = fromDoc;
            }

            public SupplierConsignmentCommonMasterRecord FromMasterRecord
            {
                get { return new SupplierConsignmentCommonMasterRecord(myFromDoc.MasterRow); }
            }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Handled starts false; like Cancel above, the last handler to set it wins.
            /// </summary>
            private bool myHandled;
            /// <summary>
            /// The -1 default is always replaced by the constructor's dtlKey.
            /// </summary>
            private long myDtlkey = -1;
            /// <summary>
            /// A second reference to the document, since the base keeps its own in a private field.
            /// </summary>
            private SupplierConsignment myConsignment;

            public BeforePromptSerialNumberEntryEventArgs(FormSupplierConsignmentEntry form, SupplierConsignment doc, long dtlKey)
                : base(form, doc)
            {
                myDtlkey = dtlKey;
                myConsignment = doc;
            }

            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }

            /// <summary>
            /// Dtlkey of the Selected Detail Row in the supplier consignment
            /// </summary>
            public long SelectedDetailRowDtlKey
            {
                get { return myDtlkey; }
            }

            /// <summary>
            /// The row is looked up by primary key on each read; null when no detail row has that key.
            /// </summary>
            public DataRow SelectedDetailRow
            {
                // Rows.Find needs a primary key on the detail table and compares it with the
                // stored DtlKey.
                get { return myConsignment.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }
    }
}
