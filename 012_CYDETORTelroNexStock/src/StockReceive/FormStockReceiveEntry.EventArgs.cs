/*
 * Declares the argument types that FormStockReceiveEntry hands to its event handlers, plus the
 * Enter-key filter option the form uses. FormEventArgs keeps only the form and the document. It
 * reads the header panel, grid, tab control and DBSetting from the form's fields on every access,
 * so handlers always see the form's live controls. The lifecycle subclasses (initialize, data
 * binding, show, closed, before save) differ only by type. The two copy argument types derive from
 * StockReceiveEventArgs instead and carry the source document.
 * BeforePromptSerialNumberEntryEventArgs adds a Handled flag and the detail row in question.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public partial class FormStockReceiveEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Configures EnterKeyMessageFilter for this form. It names the grid and three tab pages by
		/// string, and it decides which detail rows may be removed.
		/// </summary>
		private class MyFilterOption : EnterKeyMessageFilter.FilterOption
		{
			private CYDETOR.TelroNex.Stock.StockReceive.StockReceive myDocument;
			public CYDETOR.TelroNex.Stock.StockReceive.StockReceive Document {
				get {
					return myDocument;
				}
				set {
					myDocument = value;
				}
			}
			public MyFilterOption () {   
				AddGridControl("myGridControl");
				SetNoFilterTabPage("tabPageMoreHeader");
				SetNoFilterTabPage("tabPageExternalLink");
				SetNoFilterTabPage("tabPageNote");
			}
			/// <summary>
			/// In View mode no row may be deleted. Otherwise a row qualifies only when it is blank:
			/// ItemCode is DBNull, Description is empty and SubTotal converts to zero. For example,
			/// a row with no item, "" and 0 returns true, while the same row with SubTotal 5
			/// returns false. If Document was never set, the View check is skipped and only the
			/// blank test applies.
			/// </summary>
			protected override bool CanDelete(DataRow row) {
				if (myDocument != null && myDocument.Action == StockReceiveAction.View) {
					return false;
				}
				return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == decimal.Zero;
			}
		}

        public class FormEventArgs
        {
            /// <summary>
            /// Only the form and the document are stored. Every control property reads through the
            /// form, so the form must have its controls created before a handler touches them.
            /// </summary>
            private FormStockReceiveEntry myForm;
            private StockReceive myStockReceive;

            public FormEventArgs(FormStockReceiveEntry form, StockReceive doc)
            {
                myForm = form;
                myStockReceive = doc;
            }

            public FormStockReceiveEntry Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public StockReceive StockReceive
            {
                get { return myStockReceive; }
            }

            public DataTable MasterTable
            {
                get { return myStockReceive.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myStockReceive.DataTableDetail; }
            }

            /// <summary>
            /// Uses the same mapping as the standalone FormEventArgs: New and Edit keep their mode,
            /// and every other action becomes View.
            /// </summary>
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    if (myStockReceive.Action == StockReceiveAction.New) return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    else if (myStockReceive.Action == StockReceiveAction.Edit) return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    // Taken from the form's own myDBSetting field rather than through the
                    // document's Command, as the standalone class does.
                    return myForm.myDBSetting;
                }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockReceiveEntry form, StockReceive doc)
                : base(form, doc)
            {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockReceiveEntry form, StockReceive doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockReceiveEntry form, StockReceive doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockReceiveEntry form, StockReceive doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockReceiveEntry form, StockReceive doc)
                : base(form, doc)
            {
            }
        }

        public class AfterCopyToNewDocumentEventArgs : StockReceiveEventArgs
        {
            private StockReceive myFromStock;
            internal AfterCopyToNewDocumentEventArgs(StockReceive doc, StockReceive fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a new StockReceiveRecord around the source document on every get, so two
            /// reads return two separate wrapper objects over the same document.
            /// </summary>
            public StockReceiveRecord FromMasterRecord
            {
                get { return new StockReceiveRecord(myFromStock); }
            }

        }

        public class AfterCopyFromOtherDocumentEventArgs : StockReceiveEventArgs
        {
            private StockReceive myFromStock;
            internal AfterCopyFromOtherDocumentEventArgs(StockReceive doc, StockReceive fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockReceiveRecord FromMasterRecord
            {
                get { return new StockReceiveRecord(myFromStock); }
            }
        }

        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Starts false, so the prompt counts as unhandled unless a handler sets it.
            /// </summary>
            private bool myHandled;
            private DataRow mySelectedDetailRow;

            public BeforePromptSerialNumberEntryEventArgs(FormStockReceiveEntry form, StockReceive doc, DataRow selectedDetailRow)
                : base(form, doc)
            {
                mySelectedDetailRow = selectedDetailRow;
            }

            public bool Handled
            {
                get { return myHandled; }
                set { myHandled = value; }
            }

            public DataRow SelectedDetailRow
            {
                get { return mySelectedDetailRow; }
            }
        }
	}
}
