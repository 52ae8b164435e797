/*
 * Nested event-argument and helper types of the journal entry form. FormEventArgs gives handlers
 * the form, its header panel, grid, tab control and database setting, along with the journal
 * entry's master and detail tables. It also works out the window mode from the entry's Action, and
 * its five subclasses add nothing but their constructors. The two copy-event types keep the source
 * entry next to the target entry. MyFilterOption sets up Enter-key filtering for the form's grid
 * and decides when a detail row counts as blank enough to delete.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.LookAndFeel;
namespace CYDETOR.TelroNex.GL.JournalEntry
{	
	public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm

	{
        #region Form Event Args
        /// <summary>
        /// Each control property reads the form's field at the moment it is called rather than at
        /// construction, so it returns whatever control the form holds then.
        /// </summary>
        public class FormEventArgs
        {
            FormJournalEntry myForm;
            JournalEntry myJournalEntry;
            
            public FormEventArgs(FormJournalEntry form, JournalEntry doc)
            {
                myForm = form;
                myJournalEntry = doc;
            }
            public FormJournalEntry Form{get{return myForm;}}
            public PanelControl HeaderPanel{get{return myForm.panelHeader;}}
            public DevExpress.XtraGrid.GridControl GridControl{get{return myForm.myGridControl;}}
            public XtraTabControl TabControl{get{return myForm.tabControl1;}}
            public JournalEntry JournalEntry { get { return myJournalEntry; } }
            public DataTable MasterTable { get { return myJournalEntry.DataTableMaster; } }
            public DataTable DetailTable { get { return myJournalEntry.DataTableDetail; } }
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    // New and Edit map directly, and any other Action value, View included, falls
                    // through to View.
                    if (myJournalEntry.Action == JournalEntryAction.New)
                        return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    else if (myJournalEntry.Action == JournalEntryAction.Edit)
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
            }
            /// <summary>
            /// The setting is taken from the form's own field, not from the journal entry.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }
        
        public class FormInitializeEventArgs: FormEventArgs
        {
            public FormInitializeEventArgs(FormJournalEntry form, JournalEntry doc) : base(form, doc) { }
        }
        
        public class FormDataBindingEventArgs: FormEventArgs
        {
            public FormDataBindingEventArgs(FormJournalEntry form, JournalEntry doc) : base(form, doc) { }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormJournalEntry form, JournalEntry doc) : base(form, doc) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormJournalEntry form, JournalEntry doc) : base(form, doc) { }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormJournalEntry form, JournalEntry doc) : base(form, doc) { }
        }
        #endregion
        public class AfterCopyToNewDocumentEventArgs : JournalEntryEventArgs
        {
            /// <summary>
            /// Holds the source entry, while the new document goes to the base class.
            /// </summary>
            private JournalEntry myFromStock;

            internal AfterCopyToNewDocumentEventArgs(JournalEntry doc, JournalEntry fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// A new JournalEntryRecord wrapping the source is built on every read, so two reads
            /// give two separate wrapper objects.
            /// </summary>
            public JournalEntryRecord FromMasterRecord
            {
                get { return new JournalEntryRecord(myFromStock); }
            }
        }
        public class AfterCopyFromOtherDocumentEventArgs : JournalEntryEventArgs
        {
            /// <summary>
            /// Holds the entry copied from, while the receiving document goes to the base class.
            /// </summary>
            private JournalEntry myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(JournalEntry doc, JournalEntry fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public JournalEntryRecord FromMasterRecord
            {
                get { return new JournalEntryRecord(myFromStock); }
            }
        }

        private class MyFilterOption: CYDETOR.Application.EnterKeyMessageFilter.FilterOption
		{
			private JournalEntry myDocument;
			
			public JournalEntry Document
			{
				get{return myDocument;}
				set{myDocument = value;}
			}
			
			public MyFilterOption()
			{
				// These are control names and must match the form's actual grid and tab page names
				// to take effect.
				AddGridControl("myGridControl");
				SetNoFilterTabPage("tabPageExternalLink");
				SetNoFilterTabPage("tabPageNote");
			}
			
			protected override bool CanDelete(DataRow row)
			{
			    // With a null document the View check is skipped and only the blank-row test
			    // applies. A row with AccNo DBNull, empty Description and TotalDR and TotalCR both
			    // 0 can be deleted, but a single filled field blocks it.
			    if (myDocument != null && myDocument.Action == JournalEntryAction.View)
                    return false;
                else
                    return row["AccNo"] == DBNull.Value &&
                      row["Description"].ToString().Length == 0 &&
                      CYDETOR.Data.Convert.ToDecimal(row["TotalDR"]) == 0 &&
                      CYDETOR.Data.Convert.ToDecimal(row["TotalCR"]) == 0 ;
			}
		}
	}
}
