using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.ARAP;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	/// <summary>
	/// Summary description for FormGoodsReturnEntry.
	/// </summary>
	public partial class FormGoodsReturnEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
		/// Event arguments for Event FormInitializeEventArgs, which can be handled via  
        /// FormGoodsReturnEntry.OnFormInitialize() method
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for Event FormDataBindingEventArgs, which can be handled via  
        /// FormGoodsReturnEntry.OnFormDataBinding() method
		/// </summary>
		public class FormDataBindingEventArgs : FormEventArgs
		{
			public FormDataBindingEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for event Show, which can be handled via  
        /// FormGoodsReturnEntry.OnFormShow() method
		/// </summary>
		public class FormShowEventArgs : FormEventArgs
		{
			public FormShowEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for event Closed, which can be handled via  
        /// FormGoodsReturnEntry.OnFormClosed() method
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
				: base(form, doc)
			{
			}
		}

		/// <summary>
		/// Event arguments for before save event, which can be handled via  
        /// FormGoodsReturnEntry.OnBeforeSaving() method before save.
		/// </summary>
		public class FormBeforeSaveEventArgs : FormEventArgs
		{
			public FormBeforeSaveEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
				: base(form, doc)
			{
			}
		}

        /// <summary>
        /// Event arguments for Event BeforePromptSerialNumberEntryEventArgs, which can be handled via  
        /// FormGoodsReturnEntry.OnBeforePromptSerialNumberEntry() method
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Built for one detail line, given by its key, just before the serial number entry
            /// prompt opens for it.
            /// </summary>
            public BeforePromptSerialNumberEntryEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc, long dtlKey)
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
            public DataRow SelectedDetailRow { get { return myGoodsReturn.DataTableDetail.Rows.Find(myDtlkey); } }
        }

		/// <summary>
		/// Enter key handling for the detail grid; the external link and note tab pages are
		/// excluded from the filter.
		/// </summary>
		private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
		{
			#region Constructor
			public MyFilterOption()
			{
				// Refers to the grid by its control name, so renaming gridControlDetail on the
				// form breaks this setting.
				AddGridControl("gridControlDetail");
				SetNoFilterTabPage("tabPageExtLink");
				SetNoFilterTabPage("tabPageNote");
			}
			#endregion

			#region Properties
			private GoodsReturn myDocument;
			public GoodsReturn Document
			{
				get { return myDocument; }
				set { myDocument = value; }
			}

			private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
			public DevExpress.XtraGrid.Views.Grid.GridView GridView
			{
				get { return myGridView; }
				set { myGridView = value; }
			}
			#endregion

			#region Protected Overrides
			/// <summary>
			/// A detail row may be deleted only when it is blank: no item code, an empty
			/// description, a zero subtotal and nothing in the first visible grid column. Any one
			/// of these filled in keeps the row.
			/// </summary>
			protected override bool CanDelete(System.Data.DataRow row)
			{
				// In Action.ViewUpdate no row may be deleted, however blank it is.
				if (myDocument != null && myDocument.Action == Action.ViewUpdate) return false;

				bool bIsExtLink = false;

				// Whatever field the first visible column shows counts as an external link, so
				// moving columns changes which value protects a row. With no visible columns this
				// check never applies. Only myDocument is checked for null; myGridView must be set
				// before this runs.
				if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName) && row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
				{
					bIsExtLink = true;
				}

				// row["SubTotal"] is read through CYDETOR.Data.Convert.ToDecimal, and the row is
				// deletable only when that result equals zero.
				return (
					row["ItemCode"] == DBNull.Value
					&& row["Description"].ToString().Length == 0
					&& CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0
					&& !bIsExtLink
					);
			}
			#endregion
		}
        
		/// <summary>
		/// Shared base for the nested event args. It reads the panels, grid and tab control
		/// straight from the live form, so add-ons always get the controls the form holds now.
		/// </summary>
		public class FormEventArgs
		{
			#region Protected Class Members
			protected FormGoodsReturnEntry myForm;
			protected GoodsReturn myGoodsReturn;
			#endregion

			#region Constructor
			public FormEventArgs(FormGoodsReturnEntry form,
                GoodsReturn doc)
			{
				myForm = form;
				myGoodsReturn = doc;
			}
			#endregion

			#region Properties
			/// <summary>
			/// FormGoodsReturnEntry instance
			/// </summary>
			public FormGoodsReturnEntry Form { get { return myForm; } }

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
			/// GoodsReturn instance
			/// </summary>
			public GoodsReturn GoodsReturn { get { return myGoodsReturn; } }

			/// <summary>
			/// Master Table
			/// </summary>
			public DataTable MasterTable { get { return myGoodsReturn.DataTableMaster; } }

			/// <summary>
			/// Detail Table
			/// </summary>
			public DataTable DetailTable { get { return myGoodsReturn.DataTableDetail; } }

			/// <summary>
			/// Whether the form is for editing new GoodsReturn or update existing GoodsReturn
			/// </summary>
			public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
			{
                // Action.Add maps to EditNew and Action.Update to EditExisting. Every other
                // action, ViewUpdate included, maps to View.
                get
                {
                    if (myGoodsReturn.Action == Action.Add) return CYDETOR.TelroNex.Document.EditWindowMode.EditNew;
                    else if (myGoodsReturn.Action == Action.Update) return CYDETOR.TelroNex.Document.EditWindowMode.EditExisting;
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
	[Obsolete("Use FormGoodsReturnEntry.FormEventArgs instead")]
	public class FormEventArgs
	{
		#region Private Class Members
		private GoodsReturn myGoodsReturn;
		private DevExpress.XtraEditors.PanelControl myHeaderPanel;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraTab.XtraTabControl myTabControl;
		#endregion

		#region Constructor
		public FormEventArgs(GoodsReturn doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
		{
			myGoodsReturn = doc;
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
		/// GoodsReturn instance
		/// </summary>
		public GoodsReturn GoodsReturn { get { return myGoodsReturn; } }

		/// <summary>
		/// Master Table
		/// </summary>
		public DataTable MasterTable { get { return myGoodsReturn.DataTableMaster; } }

		/// <summary>
		/// Detail Table
		/// </summary>
		public DataTable DetailTable { get { return myGoodsReturn.DataTableDetail; } }

		/// <summary>
		/// Whether the form is for editing new GoodsReturn or update existing GoodsReturn
		/// </summary>
		public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
		{
            // Uses the same mapping as the nested class, so the two must be changed together.
            get
            {
                if (myGoodsReturn.Action == Action.Add) return CYDETOR.TelroNex.Document.EditWindowMode.EditNew;
                else if (myGoodsReturn.Action == Action.Update) return CYDETOR.TelroNex.Document.EditWindowMode.EditExisting;
                else return CYDETOR.TelroNex.Document.EditWindowMode.View;
            }
		}

        /// <summary>
        /// DBSetting instance
        /// </summary>
        public DBSetting DBSetting { get { return myGoodsReturn.Command.DBSetting; } }
        #endregion
	}

	[Obsolete("Use FormGoodsReturnEntry.FormInitializeEventArgs instead")]
	public class FormInitializeEventArgs : FormEventArgs
	{
		public FormInitializeEventArgs(GoodsReturn doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}

	[Obsolete("Use FormGoodsReturnEntry.FormClosedEventArgs instead")]
	public class FormClosedEventArgs : FormEventArgs
	{
		public FormClosedEventArgs(GoodsReturn doc,
			DevExpress.XtraEditors.PanelControl headerPanel,
			DevExpress.XtraGrid.GridControl gridControl,
			DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}
}
