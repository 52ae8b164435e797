/*
 * Provides helper types for the purchase order entry form. A filter option decides whether a blank
 * detail row may be deleted. Event-argument classes give handlers the form's controls, the
 * document's master and detail tables, the edit mode and the database setting. The nested
 * FormEventArgs family reads controls from the form on each access. The obsolete top-level family
 * instead keeps the controls passed to its constructor and takes DBSetting from the document's
 * command. All three edit-mode getters use the same mapping: New gives New, Revise gives View, and
 * any other action gives Edit.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	public partial class FormPurchaseOrderEntry : XtraForm
	{
		/// <summary>
		/// Filter option for the detail grid. The tab pages for external links and notes are
		/// excluded from filtering. GridView must be assigned before CanDelete runs, because
		/// CanDelete reads it without a null check, while Document may stay null.
		/// </summary>
		private class MyFilterOption : EnterKeyMessageFilter.FilterOption
		{
			private PurchaseOrder myDocument;
            private GridView myGridView;

			public PurchaseOrder Document
			{
				get { return myDocument; }
				set { myDocument = value; }
			}

			public GridView GridView
			{
				get { return myGridView; }
				set { myGridView = value; }
			}

			public MyFilterOption()
			{
				// The grid and the two tab pages are identified only by these name strings.
				AddGridControl(@"gridControlDetail");
				SetNoFilterTabPage(@"tabPageExtLink");
				SetNoFilterTabPage(@"tabPageNote");
			}

			protected override bool CanDelete(System.Data.DataRow row)
			{
                // A document in Edit action never allows a row to be deleted, whatever the row
                // holds. When Document is null this check is skipped and only the row's content
                // decides.
                if (myDocument != null && myDocument.Action == Action.Edit)
                    return false;

                // The flag is true when the grid's first visible column (index 0) has a non-empty
                // value in this row. The Contains check avoids an indexer exception when that
                // column's field is not in the row's table, for example an unbound column.
                bool isLastColumnFullLengthWidthMemoColumn = false;
                if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName) &&
                    row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
                {
                    isLastColumnFullLengthWidthMemoColumn = true;
                }

				// Deletion requires all four conditions: ItemCode is DBNull, Description is empty,
				// SubTotal converts to 0, and the flag is false. Example: ItemCode null,
				// Description DBNull (its ToString is empty), SubTotal 0, and first visible column
				// "Remark" holding "x" gives false, so the row is kept.
				return row["ItemCode"] == DBNull.Value &&
					   row["Description"].ToString().Length == 0 &&
					   CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0 &&
                       !isLastColumnFullLengthWidthMemoColumn;
			}
		}

		#region FormLoadedEventArgs
		/// <summary>
		/// Base for the form's lifecycle event arguments. The document reference is fixed at
		/// construction, while the control properties read the form's fields on every access and so
		/// return whatever controls the form holds at that moment.
		/// </summary>
		public class FormEventArgs
		{
			private FormPurchaseOrderEntry myForm;
			private PurchaseOrder myPurchaseOrder;

			public FormEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
			{
				myForm = form;
				myPurchaseOrder = doc;
			}

			public FormPurchaseOrderEntry Form
			{
				get { return myForm; }
			}

			public DevExpress.XtraEditors.PanelControl HeaderPanel
			{
				get { return myForm.panelHeader; }
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.gridControlDetail; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myForm.tabControl1; }
			}

			public PurchaseOrder PurchaseOrder
			{
				get { return myPurchaseOrder; }
			}

			public DataTable MasterTable
			{
				// The master and detail tables are fetched through the document on each access
				// rather than cached here.
				get { return myPurchaseOrder.DataTableMaster; }
			}

			public DataTable DetailTable
			{
				get { return myPurchaseOrder.DataTableDetail; }
			}

			public EditWindowMode EditWindowMode
			{
				get
				{
                    // Revise deliberately maps to View, not Edit, so a handler sees a revised
                    // document as read-only mode.
                    if (myPurchaseOrder.Action == Action.New) return EditWindowMode.New;
                    if (myPurchaseOrder.Action == Action.Revise) return EditWindowMode.View;
                    return EditWindowMode.Edit;
				}
			}

			public DBSetting DBSetting
			{
				// Taken from the form's own setting field, whereas the obsolete top-level class
				// goes through the document's command.
				get { return myForm.myDBSetting; }
			}
         }

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
				: base(form, doc)
			{ }
		}

		public class FormDataBindingEventArgs : FormEventArgs
		{
			public FormDataBindingEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
				: base(form, doc)
			{ }
		}

		public class FormShowEventArgs : FormEventArgs
		{
			public FormShowEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
				: base(form, doc)
			{ }
		}
		
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
				: base(form, doc)
			{ }
		}

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
                : base(form, doc)
            { }
        }

        /// <summary>
        /// Cancel starts false. A handler can set it to true, and the code that raises the event
        /// can read it back from the same instance.
        /// </summary>
        public class FormBeforeAddDetailEventArgs : FormEventArgs
        {
            private bool myCancel;

            public FormBeforeAddDetailEventArgs(FormPurchaseOrderEntry form, PurchaseOrder doc)
                : base(form, doc)
            { }

            public bool Cancel
            {
                get { return myCancel; }
                set { myCancel = value; }
            }
        }
		#endregion

        /// <summary>
        /// Carries the source document of a copy into a new document. FromMasterRecord wraps the
        /// source in a new PurchaseOrderRecord on every access, so two reads return two distinct
        /// wrapper objects over the same document.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : PurchaseOrderEventArgs
        {
            private PurchaseOrder myFromStock;

            internal AfterCopyToNewDocumentEventArgs(PurchaseOrder doc, PurchaseOrder fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public PurchaseOrderRecord FromMasterRecord
            {
                get { return new PurchaseOrderRecord(myFromStock); }
            }
        }

        /// <summary>
        /// Same pattern as the copy-to-new arguments, with the source document now being the one
        /// copied from.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : PurchaseOrderEventArgs
        {
            private PurchaseOrder myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(PurchaseOrder doc, PurchaseOrder fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public PurchaseOrderRecord FromMasterRecord
            {
                get { return new PurchaseOrderRecord(myFromStock); }
            }
        }
	}

    /// <summary>
    /// Options for the edit form. ShowProceedNewPurchaseOrder is true unless a caller turns it off.
    /// </summary>
    public class FormPurchaseOrderEditOption
    {
        public bool ShowProceedNewPurchaseOrder { get; set; } = true;


        public FormPurchaseOrderEditOption()
        {
        }
    }

	/// <summary>
	/// Window preferences marked Serializable. The public fields start as false and 0 until they
	/// are set or loaded.
	/// </summary>
	[Serializable]
	public class PurchaseOrderSetting
	{
		/// <summary>
		/// 是否保存后不关闭
		/// </summary>
		public bool CheckKeepAfterSave;

		/// <summary>
		/// 详细资料窗界的高度
		/// </summary>
		public int InstantInfoHeight;

		/// <summary>
		/// 是否最大化
		/// </summary>
		public bool MaximizeWindow;
	}
    
	#region Obsoleted Definition
	/// <summary>
	/// Older argument class that stores the controls it was constructed with instead of reading
	/// them from a form. Its properties therefore return exactly those references, even null ones.
	/// </summary>
	[Obsolete("Use FormPurchaseOrderEntry.FormEventArgs instead")]
	public class FormEventArgs
	{
		private PurchaseOrder myPurchaseOrder;
		private DevExpress.XtraEditors.PanelControl myHeaderPanel;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private DevExpress.XtraTab.XtraTabControl myTabControl;

		public FormEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
		{
			myPurchaseOrder = doc;
			myHeaderPanel = headerPanel;
			myGridControl = gridControl;
			myTabControl = tabControl;
		}

		public DevExpress.XtraEditors.PanelControl HeaderPanel
		{
			get { return myHeaderPanel; }
		}

		public DevExpress.XtraGrid.GridControl GridControl
		{
			get { return myGridControl; }
		}

		public DevExpress.XtraTab.XtraTabControl TabControl
		{
			get { return myTabControl; }
		}

		public PurchaseOrder PurchaseOrder
		{
			get { return myPurchaseOrder; }
		}

		public DataTable MasterTable
		{
			get { return myPurchaseOrder.DataTableMaster; }
		}

		public DataTable DetailTable
		{
			get { return myPurchaseOrder.DataTableDetail; }
		}

		public EditWindowMode EditWindowMode
		{
			get
			{
                if (myPurchaseOrder.Action == Action.New) return EditWindowMode.New;
                if (myPurchaseOrder.Action == Action.Revise) return EditWindowMode.View;
                return EditWindowMode.Edit; 
			}
		}

		public DBSetting DBSetting
		{
			// Depends on the document's Command being set when this property is read.
			get { return myPurchaseOrder.Command.DBSetting; }
		}
	}

	[Obsolete("Use FormPurchaseOrderEntry.FormInitializeEventArgs instead")]
	public class FormInitializeEventArgs : FormEventArgs
	{
		public FormInitializeEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{ }
	}

	[Obsolete("Use FormPurchaseOrderEntry.FormClosedEventArgs instead")]
	public class FormClosedEventArgs : FormEventArgs
	{
		public FormClosedEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
			: base(doc, headerPanel, gridControl, tabControl)
		{ }
	}
	#endregion

	#region Event Args Definition
    /// <summary>
    /// Full-transfer arguments that add the TransferFrom value to the base class's data. The
    /// document field comes from the base class.
    /// </summary>
    [Serializable]
    public class FormPurchaseOrderFullTransferEventArgs : FormFullTransferEventArgs
    {
        protected TransferFrom myTransferFrom;

        public FormPurchaseOrderFullTransferEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl buttonPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraEditors.PanelControl bottomPanel, DataTable fullTransferTable, TransferFrom transferFrom)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, fullTransferTable)
        {
            myTransferFrom = transferFrom;
        }

        public PurchaseOrder PurchaseOrder
        {
            // The "as" cast returns null, not an exception, if the base document is not a
            // PurchaseOrder.
            get { return myDocument as PurchaseOrder; }
        }

        public TransferFrom TransferFrom
        {
            get { return myTransferFrom; }
        }
    }

    /// <summary>
    /// Partial-transfer counterpart. It adds nothing beyond a typed view of the base document.
    /// </summary>
    [Serializable]
    public class FormPurchaseOrderPartialTransferEventArgs : FormPartialTransferEventArgs
    {
        public FormPurchaseOrderPartialTransferEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl buttonPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraEditors.PanelControl bottomPanel, DataTable partialTransferTable)
            : base(doc, buttonPanel, gridControl, tabControl, bottomPanel, partialTransferTable)
        {
        }

        public PurchaseOrder PurchaseOrder
        {
            get { return myDocument as PurchaseOrder; }
        }
    }

    /// <summary>
    /// Stand-alone argument class for transferring from a sales order; it derives from neither
    /// transfer base class and has no tab control. The document is stored as InvoicingDocument and
    /// cast back in the PurchaseOrder property. The constructor accepts only a PurchaseOrder, so
    /// that cast yields the original object.
    /// </summary>
    [Serializable]
    public class FormPurchaseOrderTransferFromSalesOrderEventArgs
    {
        protected InvoicingDocument myDocument;

        protected DevExpress.XtraEditors.PanelControl myButtonPanel;
        protected DevExpress.XtraEditors.PanelControl myBottomPanel;
        protected DevExpress.XtraGrid.GridControl myGridControl;

        protected DataTable myTransferFromSOTable;

        public FormPurchaseOrderTransferFromSalesOrderEventArgs(PurchaseOrder doc, DevExpress.XtraEditors.PanelControl buttonPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraEditors.PanelControl bottomPanel, DataTable transferFromSOTable)
        {
            myDocument = doc;

            myButtonPanel = buttonPanel;
            myBottomPanel = bottomPanel;
            myGridControl = gridControl;

            myTransferFromSOTable = transferFromSOTable;
        }

        public DevExpress.XtraEditors.PanelControl ButtonPanel
        {
            get { return myButtonPanel; }
        }

        public DevExpress.XtraEditors.PanelControl BottomPanel
        {
            get { return myBottomPanel; }
        }

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return myGridControl; }
        }

        public DataTable MasterTable
        {
            get { return myDocument.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return myDocument.DataTableDetail; }
        }

        public DataTable TransferFromSOTable
        {
            get { return myTransferFromSOTable; }
        }

        public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
        {
            get
            {
                // Same action-to-mode mapping as the form's event arguments.
                if (myDocument.Action == Action.New)
                    return EditWindowMode.New;
                else if (myDocument.Action == Action.Revise)
                    return EditWindowMode.View;
                else
                    return EditWindowMode.Edit;
            }
        }

        public PurchaseOrder PurchaseOrder
        {
            get { return myDocument as PurchaseOrder; }
        }

        public DBSetting DBSetting
        {
            // Like the obsolete class, this reads the setting through the document's Command,
            // which must be non-null.
            get { return myDocument.Command.DBSetting; }
        }
    }
	#endregion
}
