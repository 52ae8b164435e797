/*
 * Defines event data for the credit note entry form: the credit note plus its header panel, grid
 * and tab control. The table, mode and database setting properties are not stored; each access
 * reads them through the credit note, so they follow its current state. The two derived classes
 * add nothing and only pass their arguments to the base constructor.
 */
using System;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using System.Data;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	#pragma warning disable 1591

	///	<summary>
	///	FormEventArgs is no longer used. Please use FormCreditNoteEntry.FormEventArgs instead.
	///	</summary>
	[Obsolete("Use FormCreditNoteEntry.FormEventArgs instead")]
	public class FormEventArgs
	{
		/// <summary>
		/// Set once in the constructor and not changed afterwards. No argument is checked, so a
		/// null credit note only fails when a property that reads through it is used.
		/// </summary>
		private CreditNote myCreditNote;
		private PanelControl myHeaderPanel;
		private GridControl myGridControl;
		private XtraTabControl myTabControl;

		public FormEventArgs(CreditNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
		{
			myCreditNote = doc;
			myHeaderPanel = headerPanel;
			myGridControl = gridControl;
			myTabControl = tabControl;
		}

		public PanelControl HeaderPanel
		{
			get { return myHeaderPanel; }
		}

		public GridControl GridControl
		{
			get { return myGridControl; }
		}

		public XtraTabControl TabControl
		{
			get { return myTabControl; }
		}

		public CreditNote CreditNote
		{
			get { return myCreditNote; }
		}

		public System.Data.DataTable MasterTable
		{
			get { return myCreditNote.DataTableMaster; }
		}

		public System.Data.DataTable DetailTable
		{
			get { return myCreditNote.DataTableDetail; }
		}

		/// <summary>
		/// Maps the credit note's Action: New gives Add, Edit gives Edit, and any other value gives
		/// View.
		/// </summary>
		public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
		{
			get
			{
				if(myCreditNote.Action == CYDETOR.TelroNex.Invoicing.Action.New)
					return EditWindowMode.Add;
				else if(myCreditNote.Action == CYDETOR.TelroNex.Invoicing.Action.Edit)
					return EditWindowMode.Edit;
				else
					return EditWindowMode.View;
			}
		}

		/// <summary>
		/// Reaches the setting through the credit note's Command, so a null Command fails here.
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myCreditNote.Command.DBSetting; }
		}
	}

    ///	<summary>
    ///	FormInitializeEventArgs is no longer used. Please use FormCreditNoteEntry.FormInitializeEventArgs instead.
    ///	</summary>
    [Obsolete("Use FormCreditNoteEntry.FormInitializeEventArgs instead")]
	public class FormInitializeEventArgs : FormEventArgs
	{
		/// <summary>
		/// Holds the same data as FormEventArgs; only the type tells it apart from
		/// FormClosedEventArgs.
		/// </summary>
		public FormInitializeEventArgs(CreditNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}

    ///	<summary>
    ///	FormClosedEventArgs is no longer used. Please use FormCreditNoteEntry.FormClosedEventArgs instead.
    ///	</summary>
    [Obsolete("Use FormCreditNoteEntry.FormClosedEventArgs instead")]
	public class FormClosedEventArgs : FormEventArgs
	{
		public FormClosedEventArgs(CreditNote doc, PanelControl headerPanel, GridControl gridControl, XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{
		}
	}
}
#pragma warning restore 1591
