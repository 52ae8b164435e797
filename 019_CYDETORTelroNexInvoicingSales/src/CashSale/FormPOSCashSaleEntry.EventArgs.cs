// The POS cash sale entry's script event arguments and the grid column fields its designer half
// creates but no code half declares; the event arguments are those of the cash sale entry
// (FormCashSaleEntry.EventArgs.cs), for this form.
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry
    {
        private DevExpress.XtraGrid.Columns.GridColumn colTariffCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTariffCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailSalesExemptionNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_TariffCode;

        /// <summary>
        /// Base for the form's script event arguments. It keeps only the form and the document.
        /// Every property reads through them when it is called, so a handler sees their state at
        /// the moment of reading, not at construction.
        /// </summary>
        public class FormEventArgs {
            protected FormPOSCashSaleEntry myForm;
            protected CashSale myCashSale;

            public FormEventArgs(FormPOSCashSaleEntry form, CashSale doc) {
                myForm = form;
                myCashSale = doc;
            }
            
            public FormPOSCashSaleEntry Form {
                get { return myForm; }
            }
            
            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl {
                get { return myForm.gridControlDetail; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myForm.tabControl1; }
            }

            public CashSale CashSale {
                get { return myCashSale; }
            }

            /// <summary>
            /// These are the document's own tables, not copies, so rows a handler changes here
            /// change the document.
            /// </summary>
            public DataTable MasterTable {
                get { return myCashSale.DataTableMaster; }
            }

            public DataTable DetailTable {
                get { return myCashSale.DataTableDetail; }
            }

            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode {
                // Maps the document's action to a window mode: View gives View, Update gives
                // Update, and every other action gives Add.
                get {
                    if (myCashSale.Action == Invoicing.Action.View)
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    else if (myCashSale.Action == Invoicing.Action.Update)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Update;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.Add;
                }
            }

            public DBSetting DBSetting {
                // Reads the form's private setting field, which is reachable here because this
                // class is nested in the form.
                get { return myForm.myDBSetting; }
            }
        }
        
        /// <summary>
        /// This and the next four subclasses add nothing to FormEventArgs; only their type tells
        /// the events apart.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs {
            public FormDataBindingEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormShowEventArgs : FormEventArgs {
            public FormShowEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }
        
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs {
            public FormBeforeSaveEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
        }

        public class FormBeforeAddDetailEventArgs : FormEventArgs {
            /// <summary>
            /// Cancel starts false, and only a handler changes it.
            /// </summary>
            bool myCancel = false;
            public FormBeforeAddDetailEventArgs(FormPOSCashSaleEntry form, CashSale doc)
                : base(form, doc) {
            }
            
            public bool Cancel {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }

        /// <summary>
        /// Derives from CashSaleEventArgs rather than FormEventArgs, so it carries the new document
        /// and the source document but no form. FromMasterRecord builds a new record over the
        /// source on every read.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : CashSaleEventArgs {
            CashSale myFromStock;

            internal AfterCopyToNewDocumentEventArgs(CashSale doc, CashSale fromDoc)
                : base(doc) {
                    myFromStock = fromDoc;
            }
                
            public CashSaleRecord FromMasterRecord {
                get { return new CashSaleRecord(myFromStock); }
            }
        }

        public class AfterCopyFromOtherDocumentEventArgs : CashSaleEventArgs {
            CashSale myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(CashSale doc, CashSale fromDoc)
                : base(doc) {
                myFromStock = fromDoc;
            }

            public CashSaleRecord FromMasterRecord {
                get { return new CashSaleRecord(myFromStock); }
            }
        }

        /// <summary>
        /// Handled starts false. The detail key comes in through the constructor and replaces the
        /// field's initial -1.
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs {
            bool myHandled;

            public BeforePromptSerialNumberEntryEventArgs(FormPOSCashSaleEntry form, CashSale doc,
                                                          long dtlKey)
                : base(form, doc) {
                myDtlkey = dtlKey;
            }

            public bool Handled {
                get { return myHandled; }
                set { myHandled = value; }
            }

            long myDtlkey = -1;
            public long SelectedDetailRowDtlKey {
                get { return myDtlkey; }
            }

            public DataRow SelectedDetailRow {
                // Rows.Find searches by the detail table's primary key, so the table needs one. It
                // returns null when no row has the key.
                get { return myCashSale.DataTableDetail.Rows.Find(myDtlkey); }
            }
        }

        public class SetCreditControlEventArgs: FormEventArgs {
            CreditControl myCreditControl;

            public SetCreditControlEventArgs(FormPOSCashSaleEntry form, CashSale doc, CreditControl creditControl)
                : base(form, doc) {
                    myCreditControl = creditControl;
            }

            /// <summary>
            /// The setter lets a handler replace the credit control instance it was given.
            /// </summary>
            public CreditControl CreditControl {
                get { return myCreditControl; }
                set { myCreditControl = value; }
            }
        }
    }
}
