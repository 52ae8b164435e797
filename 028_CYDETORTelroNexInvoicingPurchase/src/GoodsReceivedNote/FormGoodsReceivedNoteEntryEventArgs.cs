using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	/// <summary>
	/// The goods received note entry's script event arguments (modelled on the goods return
	/// entry's): nested ones that read the live form, and the older namespace-level ones that
	/// hold the controls they were given.
	/// </summary>
	public partial class FormGoodsReceivedNoteEntry
	{
        /// <summary>
		/// Event arguments for Event FormInitializeEventArgs, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnFormInitialize() method
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for Event FormDataBindingEventArgs, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnFormDataBinding() method
		/// </summary>
		public class FormDataBindingEventArgs : FormEventArgs
		{
			public FormDataBindingEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for event Show, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnFormShow() method
		/// </summary>
		public class FormShowEventArgs : FormEventArgs
		{
			public FormShowEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for event Closed, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnFormClosed() method
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for before save event, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnBeforeSaving() method before save.
		/// </summary>
		public class FormBeforeSaveEventArgs : FormEventArgs
		{
			public FormBeforeSaveEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
				: base(form, doc)
			{
			}
		}

        /// <summary>
        /// Event arguments for Event BeforePromptSerialNumberEntryEventArgs, which can be handled via  
        /// FormGoodsReceivedNoteEntry.OnBeforePromptSerialNumberEntry() method
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Built for one detail line, given by its key, just before the serial number entry
            /// prompt opens for it.
            /// </summary>
            public BeforePromptSerialNumberEntryEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc, long dtlKey)
                : base(form, doc)
            {
                myDtlkey = dtlKey;
            }

            /// <summary>
            /// Set by an add-on to show it has taken over the serial number prompt.
            /// </summary>
            private bool myHandled;
            public bool Handled { set { myHandled = value; } get { return myHandled; } }

            /// <summary>
            /// Starts at -1 only as a field default; the constructor always overwrites it with the
            /// key it is given.
            /// </summary>
            private long myDtlkey = -1;
            public long SelectedDetailRowDtlKey { get { return myDtlkey; } }

            /// <summary>
            /// Looks the row up by primary key on the detail table, so this returns null when no
            /// detail row has that key, for example when the key was left at -1.
            /// </summary>
            public DataRow SelectedDetailRow { get { return myGoodsReceivedNote.DataTableDetail.Rows.Find(myDtlkey); } }
        }

		/// <summary>
		/// Shared base for the nested event args. It reads the panels, grid and tab control
		/// straight from the live form, so add-ons always get the controls the form holds now.
		/// </summary>
		public class FormEventArgs
		{
			#region Protected Class Members
			protected FormGoodsReceivedNoteEntry myForm;
			protected GoodsReceivedNote myGoodsReceivedNote;
			#endregion

			#region Constructor
			public FormEventArgs(FormGoodsReceivedNoteEntry form,
                GoodsReceivedNote doc)
			{
				myForm = form;
				myGoodsReceivedNote = doc;
			}
			#endregion

			#region Properties
			/// <summary>
			/// FormGoodsReceivedNoteEntry instance
			/// </summary>
			public FormGoodsReceivedNoteEntry Form { get { return myForm; } }

			/// <summary>
			/// Header Panel for display control mean for Master Table data binding.
			/// </summary>
			public PanelControl HeaderPanel { get { return myForm.panelHeader; } }

			/// <summary>
			/// Grid Control for display Detail Table
			/// </summary>
			public GridControl GridControl { get { return myForm.gridControlDetail; } }

			/// <summary>
			/// Tab Control for for used as parent control.
			/// </summary>
			public XtraTabControl TabControl { get { return myForm.tabControl1; } }

			/// <summary>
			/// GoodsReceivedNote instance
			/// </summary>
			public GoodsReceivedNote GoodsReceivedNote { get { return myGoodsReceivedNote; } }

			/// <summary>
			/// Master Table
			/// </summary>
			public DataTable MasterTable { get { return myGoodsReceivedNote.DataTableMaster; } }

			/// <summary>
			/// Detail Table
			/// </summary>
			public DataTable DetailTable { get { return myGoodsReceivedNote.DataTableDetail; } }

			/// <summary>
			/// Whether the form is for editing new GoodsReceivedNote or update existing GoodsReceivedNote
			/// </summary>
			public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
			{
                // Action.New maps to New and Action.Edit to Edit. Every other
                // action maps to View.
                get
                {
                    if (myGoodsReceivedNote.Action == Action.New) return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    else if (myGoodsReceivedNote.Action == Action.Edit) return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    else return CYDETOR.TelroNex.Document.EditWindowMode.View;
                }
			}

            /// <summary>
            /// DBSetting instance
            /// </summary>
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
            #endregion
		}
	}

	/// <summary>
	/// Kept for add-ons built against it; it holds the controls it was given when built, not the
	/// form.
	/// </summary>
	[Obsolete("Use FormGoodsReceivedNoteEntry.FormEventArgs instead")]
	public class FormEventArgs
	{
		#region Private Class Members
		private GoodsReceivedNote myGoodsReceivedNote;
		private DevExpress.XtraEditors.PanelControl myHeaderPanel;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraTab.XtraTabControl myTabControl;
		#endregion

		#region Constructor
		public FormEventArgs(GoodsReceivedNote doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
		{
			myGoodsReceivedNote = doc;
			myHeaderPanel = headerPanel;
			myGridControl = gridControl;
			myTabControl = tabControl;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Header Panel for display control mean for Master Table data binding.
		/// </summary>
		public DevExpress.XtraEditors.PanelControl HeaderPanel { get { return myHeaderPanel; } }

		/// <summary>
		/// Grid Control for display Detail Table
		/// </summary>
		public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }

		/// <summary>
		/// Tab Control for for used as parent control.
		/// </summary>
		public DevExpress.XtraTab.XtraTabControl TabControl { get { return myTabControl; } }

		/// <summary>
		/// GoodsReceivedNote instance
		/// </summary>
		public GoodsReceivedNote GoodsReceivedNote { get { return myGoodsReceivedNote; } }

		/// <summary>
		/// Master Table
		/// </summary>
		public DataTable MasterTable { get { return myGoodsReceivedNote.DataTableMaster; } }

		/// <summary>
		/// Detail Table
		/// </summary>
		public DataTable DetailTable { get { return myGoodsReceivedNote.DataTableDetail; } }

		/// <summary>
		/// Whether the form is for editing new GoodsReceivedNote or update existing GoodsReceivedNote
		/// </summary>
		public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
		{
            // Uses the same mapping as the nested class, so the two must be changed together.
            get
            {
                if (myGoodsReceivedNote.Action == Action.New) return CYDETOR.TelroNex.Document.EditWindowMode.New;
                else if (myGoodsReceivedNote.Action == Action.Edit) return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                else return CYDETOR.TelroNex.Document.EditWindowMode.View;
            }
		}

        /// <summary>
        /// DBSetting instance
        /// </summary>
        public DBSetting DBSetting { get { return myGoodsReceivedNote.Command.DBSetting; } }
        #endregion
	}

	[Obsolete("Use FormGoodsReceivedNoteEntry.FormInitializeEventArgs instead")]
	public class FormInitializeEventArgs : FormEventArgs
	{
		public FormInitializeEventArgs(GoodsReceivedNote doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}

	[Obsolete("Use FormGoodsReceivedNoteEntry.FormClosedEventArgs instead")]
	public class FormClosedEventArgs : FormEventArgs
	{
		public FormClosedEventArgs(GoodsReceivedNote doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}
}

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	public partial class FormGoodsReceivedNoteEntry
	{
		/// <summary>
		/// Carries the source note of a copy to a new note, so handlers can read its master values.
		/// </summary>
		public class AfterCopyToNewDocumentEventArgs : GoodsReceivedNoteEventArgs
		{
			private GoodsReceivedNote myFromDoc;
			internal AfterCopyToNewDocumentEventArgs(GoodsReceivedNote doc, GoodsReceivedNote fromDoc)
				: base(doc)
			{
				myFromDoc = fromDoc;
			}

			/// <summary>
			/// Builds a new record wrapper on each read.
			/// </summary>
			public GoodsReceivedNoteRecord FromMasterRecord { get { return new GoodsReceivedNoteRecord(myFromDoc); } }
		}

		/// <summary>
		/// Carries the note copied from into the current note.
		/// </summary>
		public class AfterCopyFromOtherDocumentEventArgs : GoodsReceivedNoteEventArgs
		{
			private GoodsReceivedNote myFromDoc;
			internal AfterCopyFromOtherDocumentEventArgs(GoodsReceivedNote doc, GoodsReceivedNote fromDoc)
				: base(doc)
			{
				myFromDoc = fromDoc;
			}

			public GoodsReceivedNoteRecord FromMasterRecord { get { return new GoodsReceivedNoteRecord(myFromDoc); } }
		}
	}
}
