/*
 * Maintains the detail rows of an invoicing document held in in-memory DataTables. It adds normal,
 * subtotal, discount and package rows at a computed Seq, edits and deletes them, and expands a
 * stored package into one parent detail row with child package rows. Most add paths share one
 * order: refuse in View mode, get a Seq from SeqUtils over the valid rows, run a before-new event
 * that may veto by returning false, then add the row with grid update, undo and total
 * recalculation suspended, restoring them in finally. Deletes are refused for rows already
 * transferred to other documents. Event-argument base classes give transfer forms the document's
 * tables, edit mode and controls, and the exception types take their messages from Localizer.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.ItemPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing
{
	#region class InvoicingDocument

	public abstract partial class InvoicingDocument : IImportExport, IDisposable
	{
		#region Detail Helper

		/// <summary>
		/// The new row goes at the Seq that SeqUtils.GetLastSeq returns for the valid detail rows,
		/// and InternalAddNormalDetailAt builds it. InternalAddPackageByPackageDocKey uses this to
		/// create a package's parent row, so the View-mode guard here also covers that path.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalAddNormalDetail()
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add detail in the document which is in View mode.");

			int lastSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			return InternalAddNormalDetailAt(lastSeq);
		}

		/// <summary>
		/// Builds a subtotal row with DtlType "S" and AddToSubTotal false, stored through
		/// BooleanToText in the column's text form. It returns null when a before-new handler
		/// vetoes. Grid update, undo and net-total calculation are restored in finally even if
		/// Rows.Add throws.
		/// </summary>
		private InvoicingCommonDetailRecord InternalAddSubTotalDetailAt(int seq)
		{
			if (RunBeforeNewDetailEvent() == false) return null;

			SuspendGridUpdateAndUndo(true);
			DisableCalcNetTotal();
			try
			{
				DataRow row = mydtDetail.NewRow();
				row["Seq"] = seq;
				row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(false);
				row["DtlType"] = "S";
				row["Description"] = "SubTotal ";
				mydtDetail.Rows.Add(row);
				return new InvoicingCommonDetailRecord(myDBSetting, row);
			}
			finally
			{
				EnableCalcNetTotal();
				ResumeGridUpdateAndUndo(true);
			}
		}

		/// <summary>
		/// The Seq is looked up at index + 1, not at index. For example, index 2 asks SeqUtils for
		/// the Seq at position 3 among the valid detail rows.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalInsertSubTotalDetailBefore(int index)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add sub-total detail in the document which is in View mode.");

			int newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, GetValidDetailRows());
			return InternalAddSubTotalDetailAt(newSeq);
		}

		/// <summary>
		/// Builds a percentage discount row with DtlType "D" and the percentage in CalcByPercent.
		/// taxType must not be null because its Length is read, and an empty string leaves TaxType
		/// unset.
		/// </summary>
		private InvoicingCommonDetailRecord InternalAddDiscountByPercentDetailAt(int seq, string description, decimal discountPercentage, string taxType)
		{
			if (RunBeforeNewDetailEvent() == false) return null;

			SuspendGridUpdateAndUndo(true);
			DisableCalcNetTotal();
			try
			{
				DataRow row = mydtDetail.NewRow();
				row["Seq"] = seq;
				row["Description"] = description;
				if (taxType.Length > 0)
					row["TaxType"] = taxType;
				row["DtlType"] = "D";
				row["CalcByPercent"] = discountPercentage;
				// The column checks let one method serve detail tables with and without
				// SupplyPurchase. A master table that has a DebtorCode column gives "S", and any
				// other master gives "P".
				if (mydtDetail.Columns.Contains("SupplyPurchase"))
				{
					if (mydtMaster.Columns.Contains("DebtorCode"))
					{
						row["SupplyPurchase"] = "S";
					}
					else
					{
						row["SupplyPurchase"] = "P";
					}
				}
				mydtDetail.Rows.Add(row);
				return new InvoicingCommonDetailRecord(myDBSetting, row);
			}
			finally
			{
				EnableCalcNetTotal();
				ResumeGridUpdateAndUndo(true);
			}
		}

		/// <summary>
		/// A negative index appends at the last Seq. Any other index uses the same index + 1 lookup
		/// as the subtotal insert.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalInsertDiscountByPercentDetailBefore(int index, string description, decimal discountPercentage, string taxType)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add discount by percentage detail in the document which is in View mode.");

			int newSeq;
			if (index < 0)
				newSeq = newSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			else
				newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, GetValidDetailRows());
			return InternalAddDiscountByPercentDetailAt(newSeq, description, discountPercentage, taxType);
		}

		/// <summary>
		/// The same as the percentage discount except that DtlType is "V". The amount also goes
		/// into CalcByPercent, so DtlType alone tells whether that column holds a percentage or an
		/// amount.
		/// </summary>
		private InvoicingCommonDetailRecord InternalAddDiscountByValueDetailAt(int seq, string description, decimal discountAmount, string taxType)
		{
			if (RunBeforeNewDetailEvent() == false) return null;

			SuspendGridUpdateAndUndo(true);
			DisableCalcNetTotal();
			try
			{
				DataRow row = mydtDetail.NewRow();
				row["Seq"] = seq;
				row["Description"] = description;
				if (taxType.Length > 0)
					row["TaxType"] = taxType;
				row["DtlType"] = "V";
				row["CalcByPercent"] = discountAmount;
				if (mydtDetail.Columns.Contains("SupplyPurchase"))
				{
					if (mydtMaster.Columns.Contains("DebtorCode"))
					{
						row["SupplyPurchase"] = "S";
					}
					else
					{
						row["SupplyPurchase"] = "P";
					}
				}
				mydtDetail.Rows.Add(row);
				return new InvoicingCommonDetailRecord(myDBSetting, row);
			}
			finally
			{
				EnableCalcNetTotal();
				ResumeGridUpdateAndUndo(true);
			}
		}

		/// <summary>
		/// The value passed as discountPercentage is stored as the discount amount of a "V" row. A
		/// negative index appends at the last Seq.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalInsertDiscountByValueDetailBefore(int index, string description, decimal discountPercentage, string taxType)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add discount by value detail in the document which is in View mode.");

			int newSeq;
			if (index < 0)
				newSeq = newSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			else
				newSeq = SeqUtils.GetNewSeqAtThisIndex(index + 1, GetValidDetailRows());
			return InternalAddDiscountByValueDetailAt(newSeq, description, discountPercentage, taxType);
		}

		/// <summary>
		/// Finds the row by primary key and returns null when the key is absent. A row marked
		/// Deleted throws instead, so callers can tell "not found" apart from "removed in this
		/// session".
		/// </summary>
		protected InvoicingCommonDetailRecord InternalEditDetail(long dtlKey)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

			DataRow row = mydtDetail.Rows.Find(dtlKey);
			if (row == null) return null;
			if (row.RowState == DataRowState.Deleted)
				throw new InvalidOperationException("Cannot edit a deleted detail record.");
			return new InvoicingCommonDetailRecord(myDBSetting, row);
		}

		/// <summary>
		/// Returns false when the key is absent or the row is already deleted. It throws when
		/// transfer rules forbid the delete, and returns true once the row is marked.
		/// </summary>
		public virtual bool DeleteDetail(long dtlKey)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

			DataRow row = mydtDetail.Rows.Find(dtlKey);
			if (row == null) return false;
			if (row.RowState == DataRowState.Deleted) return false;
			
			// Handling TransferOut
			if (mydtMaster.Columns.Contains("ToDocType") && MasterRow["ToDocType"] != DBNull.Value)
			{
				if (row.RowState != DataRowState.Added)
				{
					throw new UnableToDeleteFullTransferredItemException(MasterRow["ToDocType"].ToString());
				}
			}
			else
			{
				string result = DocumentTransferHelper.IsDetailPartialTransfered(myDBSetting, myDocType, dtlKey);
				if (result.Length > 0)
					throw new UnableToDeletePartialTransferredItemException(result);
			}

			// Sales orders ("SO") are also checked for partial transfers to purchase orders and to
			// assembly orders.
			if (myDocType == "SO")
			{
				if (DocumentTransferHelper.IsSODtlPartialTransferedToPO(myDBSetting, dtlKey))
					throw new UnableToDeleteTransferredItemException(DocumentType.PurchaseOrder);
				if (DocumentTransferHelper.IsSODtlPartialTransferedToAO(myDBSetting, dtlKey))
					throw new UnableToDeleteTransferredItemException(DocumentType.StockAssemblyOrder);
			}

			// Under ADO.NET, Delete on an Added row removes it from the table outright. Any other
			// row stays in the table marked Deleted until changes are accepted.
			row.Delete();
			return true;
		}

		/// <summary>
		/// Switches a discount row between percentage ("D") and amount ("V") and overwrites
		/// CalcByPercent with the new value. DtlType is written only when it differs from the
		/// current value.
		/// </summary>
		public void EditDiscount(DataRow row, string description, decimal discountValue, bool byPercent)
		{
			SuspendGridUpdateAndUndo(true);
			try
			{
				row["Description"] = description;
				if (byPercent)
				{
					if (row["DtlType"].ToString() != "D")
						row["DtlType"] = "D";
				}
				else
				{
					if (row["DtlType"].ToString() != "V")
						row["DtlType"] = "V";
				}
				row["CalcByPercent"] = discountValue;
			}
			finally
			{
				ResumeGridUpdateAndUndo(true);
			}
		}

		#endregion

		#region Package Detail Helper

		/// <summary>
		/// Virtual, so a subclass can return a derived package record. InternalAddPackageDetailAt
		/// calls it for each new package row.
		/// </summary>
		protected virtual InvoicingPackageDetailRecord CreateInvoicingPackageDetailRecord(DataRow row)
		{
			return new InvoicingPackageDetailRecord(myDBSetting, row);
		}

		/// <summary>
		/// Creates a child row in mydtPackageDetail, linked to its parent detail through
		/// ParentDtlKey. UpdateNewDetailTaxType runs before Rows.Add, so the tax type is already
		/// set when the row joins the table. It returns null when a before-new package handler
		/// vetoes.
		/// </summary>
		private InvoicingPackageDetailRecord InternalAddPackageDetailAt(int seq, long dtlKey)
		{
			if (RunBeforeNewPackageDetailEvent() == false) return null;

			SuspendGridUpdateAndUndo(true);
			try
			{
				DataRow row = mydtPackageDetail.NewRow();
				row["Seq"] = seq;
				row["ParentDtlKey"] = dtlKey;
				if (mydtDetail.Columns.Contains("SupplyPurchase"))
				{
					if (mydtMaster.Columns.Contains("DebtorCode"))
					{
						row["SupplyPurchase"] = "S";
					}
					else
					{
						row["SupplyPurchase"] = "P";
					}
				}
				UpdateNewDetailTaxType(row);
				mydtPackageDetail.Rows.Add(row);
				return CreateInvoicingPackageDetailRecord(row);
			}
			finally
			{
				ResumeGridUpdateAndUndo(true);
			}
		}

		/// <summary>
		/// Appends after the last Seq among the package rows under the dtlKey parent only.
		/// </summary>
		protected InvoicingPackageDetailRecord InternalAddPackageDetail(long dtlKey)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add package detail in the document which is in View mode.");

			int lastSeq = SeqUtils.GetLastSeq(GetValidPackageDetailRows(dtlKey));
			return InternalAddPackageDetailAt(lastSeq, dtlKey);
		}

		/// <summary>
		/// Unlike the detail inserts, the index goes to SeqUtils as given, with no + 1.
		/// </summary>
		protected InvoicingPackageDetailRecord InternalInsertPackageDetailBefore(long dtlKey, int index)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot insert package detail in the document which is in View mode.");

			int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidPackageDetailRows(dtlKey));
			return InternalAddPackageDetailAt(newSeq, dtlKey);
		}

		/// <summary>
		/// Deletes every valid package row under the parent with master unit-price calculation
		/// disabled. It is re-enabled in finally even if a Delete throws.
		/// </summary>
		public void DeletePackageDetailByDtlKey(long dtlKey)
		{
			DisableCalcItemPackageMasterUnitPrice();
			try
			{
				Array.ForEach(GetValidPackageDetailRows(dtlKey),
					delegate(DataRow dr)
					{
						dr.Delete();
					});
			}
			finally
			{
				EnableCalcItemPackageMasterUnitPrice(-1);
			}
		}
		#endregion

		#region IPackage Helper

		/// <summary>
		/// The View-mode guard sits here, so both overloads are checked before any database read.
		/// </summary>
		protected InvoicingCommonDetailRecord InternalAddPackage(long packageDocKey)
		{
			if (myAction == Action.View) throw new InvalidOperationException("Cannot add item package in the document which is in View mode.");

			return InternalAddPackageByPackageDocKey(packageDocKey);
		}

		/// <summary>
		/// Returns null when no package has this code. The (long) cast is an unboxing cast, so the
		/// scalar must come back as a boxed Int64.
		/// </summary>
		public InvoicingCommonDetailRecord InternalAddPackage(string itemPackageCode)
		{
			object objDocKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM Package WHERE PackageCode=?", itemPackageCode);
			if (objDocKey == null) return null;

			return InternalAddPackage((long)objDocKey);
		}

		/// <summary>
		/// Expands a stored package into one parent detail row plus one child row per PackageDtl
		/// row, in Seq order. It returns null if the package or its detail rows are missing, or if
		/// a child add is vetoed.
		/// </summary>
		private InvoicingCommonDetailRecord InternalAddPackageByPackageDocKey(long packageDocKey)
		{
			DataTable dtPackage = myDBSetting.GetDataTable("SELECT * FROM Package WHERE DocKey = ?", false, packageDocKey);
			if (dtPackage.Rows.Count == 0) return null;

			DataTable dtPackageDetail = myDBSetting.GetDataTable(@"SELECT A.*, ItemGroup.* From PackageDtl A LEFT OUTER JOIN Item ON A.ItemCode = Item.ItemCode LEFT OUTER JOIN ItemGroup on Item.ItemGroup = ItemGroup.ItemGroup WHERE A.DocKey = ? ORDER BY Seq", false, packageDocKey);
			if (dtPackageDetail.Rows.Count == 0) return null;

			InvoicingCommonDetailRecord masterDtlRecord;
			// Holds the new child rows by loop index for RunNewItemPackageEvent. It is sized to
			// the package's detail count.
			DataRow[] newRows = new DataRow[dtPackageDetail.Rows.Count];
			SuspendGridUpdateAndUndo(true);
			try
			{				
				DataRow packageMasterRow = dtPackage.Rows[0];
				masterDtlRecord = this.InternalAddNormalDetail();
				long packageDtlKey = masterDtlRecord.DtlKey;

				// Clear SupplyPurchase & TaxType first
				if (masterDtlRecord.DataRow.Table.Columns.Contains("SupplyPurchase"))
					masterDtlRecord.DataRow["SupplyPurchase"] = DBNull.Value;
				// The parent's SupplyPurchase and TaxType are cleared after
				// InternalAddNormalDetail has created the row.
				masterDtlRecord.TaxType = DBNull.Value;

				//Set the item code description 
				masterDtlRecord.Description = packageMasterRow["Description"].ToString();
				// copy package doc key
				masterDtlRecord.DataRow["PackageDocKey"] = packageDocKey;

				// copy master location
				masterDtlRecord.Location = GetMasterLocation();
				masterDtlRecord.FurtherDescription = packageMasterRow["FurtherDescription"].ToString();
				masterDtlRecord.UserUOM = packageMasterRow["UserUOM"].ToString();

				// Add all items detail to the child item detail
				bool declined = false;
				// Both calculations stay off while children are added, so the net total and the
				// package master unit price are not recomputed per child. The finally re-enables
				// them in reverse order.
				DisableCalcNetTotal();
				DisableCalcItemPackageMasterUnitPrice();
				try
				{
					for (int i = 0; i < dtPackageDetail.Rows.Count; i++)
					{
						DataRow row = dtPackageDetail.Rows[i];
						ItemPackageMaintainanceDetail oldPackageDetail = new ItemPackageMaintainanceDetail(myDBSetting, row);
						// Stored prices are divided by the document's currency rate, so a price of
						// 100 at rate 4 becomes 25. Decimal division by a rate of 0 throws
						// DivideByZeroException.
						if (myAutoConvertPriceBasedOnCurrencyRate)
						{
							if (oldPackageDetail.PurchasePrice != DBNull.Value)
								oldPackageDetail.PurchasePrice = (decimal)oldPackageDetail.PurchasePrice / (decimal)this.CurrencyRate;
							if (oldPackageDetail.UnitPrice != DBNull.Value)
								oldPackageDetail.UnitPrice = (decimal)oldPackageDetail.UnitPrice / (decimal)this.CurrencyRate;
						}

						// A null here means a before-new package handler vetoed. The loop stops,
						// and the partly built package is removed after the calculations are
						// re-enabled.
						InvoicingPackageDetailRecord packageDetailRecord = this.InternalAddPackageDetail(packageDtlKey);
						if (packageDetailRecord == null)
						{
							declined = true;
							break;
						}
						packageDetailRecord.ItemCode = oldPackageDetail.ItemCode;
						packageDetailRecord.Description = oldPackageDetail.Description;
						packageDetailRecord.Location = masterDtlRecord.Location;
						packageDetailRecord.UOM = oldPackageDetail.UOM;
						packageDetailRecord.FurtherDescription = oldPackageDetail.FurtherDescription;
						if (this.myDocType == DocumentType.RequestForQuotation || this.myDocType == DocumentType.PurchaseOrder || this.myDocType == DocumentType.PurchaseInvoice || this.myDocType == DocumentType.CashPurchase || this.myDocType == DocumentType.GoodsReceive || this.myDocType == DocumentType.PurchaseReturn || this.myDocType == DocumentType.GoodsReturn || this.myDocType == DocumentType.CancelPO)
							// Since some screens don't have UnitPrice field on Package Items, exceptional handling is needed
							packageDetailRecord.UnitPrice = oldPackageDetail.PurchasePrice;
						else
							packageDetailRecord.UnitPrice = oldPackageDetail.UnitPrice;
						packageDetailRecord.Qty = oldPackageDetail.Qty;
						packageDetailRecord.PrintOut = oldPackageDetail.PrintOut;

						// Copy Package Detail <-> Package Detail Project Data
						RunAssignNewItemPackageDetailEvent(myDBSetting, masterDtlRecord.DataRow, packageDetailRecord.DataRow, oldPackageDetail);

						// Get the new record for NewItemPackageEvent
						newRows[i] = packageDetailRecord.DataRow;
					}
				}
				finally
				{
					EnableCalcItemPackageMasterUnitPrice(packageDtlKey);
					// Will calc item package master unit price
					EnableCalcNetTotal();
				}

				// Children are deleted before the parent. This runs inside the outer try, so grid
				// updates are still suspended during the rollback.
				if (declined)
				{
					DeletePackageDetailByDtlKey(packageDtlKey);
					DeleteDetail(packageDtlKey);
					return null;
				}
			}
			finally
			{
				// Resumed before RunNewItemPackageEvent below, so that event runs only after grid
				// update and undo are active again.
				ResumeGridUpdateAndUndo(true);
			}

			// This will call NewItemPackageEvent
			RunNewItemPackageEvent(masterDtlRecord.DataRow, newRows);
			return masterDtlRecord;
		}

		/// <summary>
		/// dtlKey is the key of a package row, not of a parent detail. It returns silently when the
		/// row is absent or already deleted, and applies the same transfer rules as DeleteDetail.
		/// </summary>
		public virtual void DeletePackageDetail(long dtlKey)
		{
			DataRow row = mydtPackageDetail.Rows.Find(dtlKey);
			if (row == null) return;
			if (row.RowState == DataRowState.Deleted) return;

			// Handling TransferOut
			if (mydtMaster.Columns.Contains("ToDocType") && MasterRow["ToDocType"] != DBNull.Value)
			{
				if (row.RowState != DataRowState.Added)
				{
					throw new UnableToDeleteFullTransferredItemException(MasterRow["ToDocType"].ToString());
				}
			}
			else
			{
				string result = DocumentTransferHelper.IsDetailPartialTransfered(myDBSetting, myDocType, dtlKey);
				if (result.Length > 0)
					throw new UnableToDeletePartialTransferredItemException(result);
			}

			if (myDocType == "SO")
			{
				if (DocumentTransferHelper.IsSODtlPartialTransferedToPO(myDBSetting, dtlKey))
					throw new UnableToDeleteTransferredItemException(DocumentType.PurchaseOrder);
				if (DocumentTransferHelper.IsSODtlPartialTransferedToAO(myDBSetting, dtlKey))
					throw new UnableToDeleteTransferredItemException(DocumentType.StockAssemblyOrder);
			}

			// ParentDtlKey is read before Delete because ADO.NET throws on reading current values
			// from a row marked Deleted.
			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(row["ParentDtlKey"]);
			row.Delete();
			// Once the last valid child is gone, the parent detail row is deleted too, through
			// DeleteDetail and its transfer checks.
			if (GetValidPackageDetailRows(parentDtlKey).Length == 0)
				DeleteDetail(parentDtlKey);
		}

		#endregion

		#region PartialTransfer Helper

		/// <summary>
		/// Adds a bare detail row that records its source document type and source detail key, with
		/// Rate set to 1. Unlike the other add paths it runs no before-new event and no suspension,
		/// and it returns the DataRow itself.
		/// </summary>
		protected DataRow InternalAddPartialTransferDetailAt(int seq, string fromDocType, long fromDocDtlKey)
		{
			DataRow row = mydtDetail.NewRow();
			row["Seq"] = seq;
			row["FromDocType"] = fromDocType;
			row["FromDocDtlKey"] = fromDocDtlKey;
			row["Rate"] = 1;
			mydtDetail.Rows.Add(row);
			return row;
		}

		#endregion
	}

	#endregion

	#region Full Transfer EventArgs

	/// <summary>
	/// Carries the document and the form controls to full-transfer handlers. MasterTable,
	/// DetailTable and DBSetting are read from the document on every access rather than being
	/// stored.
	/// </summary>
	public abstract class FormFullTransferEventArgs
	{
		protected InvoicingDocument myDocument;
		protected PanelControl myButtonPanel;
		protected PanelControl myBottomPanel;
		protected GridControl myGridControl;
		protected XtraTabControl myTabControl;
		protected DataTable myFullTransferTable;

		public FormFullTransferEventArgs(InvoicingDocument doc,
			PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel,
			DataTable fullTransferTable)
		{
			myDocument = doc;
			myButtonPanel = buttonPanel;
			myBottomPanel = bottomPanel;
			myGridControl = gridControl;
			myTabControl = tabControl;
			myFullTransferTable = fullTransferTable;
		}

		public PanelControl ButtonPanel
		{
			get { return myButtonPanel; }
		}

		public PanelControl BottomPanel
		{
			get { return myBottomPanel; }
		}

		public GridControl GridControl
		{
			get { return myGridControl; }
		}

		public XtraTabControl TabControl
		{
			get { return myTabControl; }
		}

		public DataTable MasterTable
		{
			get { return myDocument.DataTableMaster; }
		}


		public DataTable DetailTable
		{
			get { return myDocument.DataTableDetail; }
		}

		public DataTable FullTransferTable
		{
			get { return myFullTransferTable; }
		}

		/// <summary>
		/// Action New maps to New and Edit maps to Edit. Every other action, View included, maps to
		/// View.
		/// </summary>
		public TelroNex.Document.EditWindowMode EditWindowMode
		{
			get
			{
				if (myDocument.Action == Action.New)
					return TelroNex.Document.EditWindowMode.New;
				else if (myDocument.Action == Action.Edit)
					return TelroNex.Document.EditWindowMode.Edit;
				else
					return TelroNex.Document.EditWindowMode.View;
			}
		}

		/// <summary>
		/// Comes from the document's Command, not from a field of this class.
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myDocument.Command.DBSetting; }
		}

	}
	#endregion

	#region Partial Transfer EventArgs

	/// <summary>
	/// Mirrors the full-transfer arguments, but carries the partial-transfer table.
	/// </summary>
	public abstract class FormPartialTransferEventArgs
	{
		protected InvoicingDocument myDocument;
		protected PanelControl myButtonPanel;
		protected PanelControl myBottomPanel;
		protected GridControl myGridControl;
		protected XtraTabControl myTabControl;
		protected DataTable myPartialTransferTable;

		public FormPartialTransferEventArgs(InvoicingDocument doc,
			PanelControl buttonPanel, GridControl gridControl, XtraTabControl tabControl, PanelControl bottomPanel,
			DataTable partialTransferTable)
		{
			myDocument = doc;
			myButtonPanel = buttonPanel;
			myBottomPanel = bottomPanel;
			myGridControl = gridControl;
			myTabControl = tabControl;
			myPartialTransferTable = partialTransferTable;
		}

		public PanelControl ButtonPanel
		{
			get { return myButtonPanel; }
		}

		public PanelControl BottomPanel
		{
			get { return myBottomPanel; }
		}

		public GridControl GridControl
		{
			get { return myGridControl; }
		}

		public XtraTabControl TabControl
		{
			get { return myTabControl; }
		}

		public DataTable MasterTable
		{
			get { return myDocument.DataTableMaster; }
		}


		public DataTable DetailTable
		{
			get { return myDocument.DataTableDetail; }
		}

		public DataTable PartialTransferTable
		{
			get { return myPartialTransferTable; }
		}

		public TelroNex.Document.EditWindowMode EditWindowMode
		{
			get
			{
				if (myDocument.Action == Action.New)
					return TelroNex.Document.EditWindowMode.New;
				else if (myDocument.Action == Action.Edit)
					return TelroNex.Document.EditWindowMode.Edit;
				else
					return TelroNex.Document.EditWindowMode.View;
			}
		}

		public DBSetting DBSetting
		{
			get { return myDocument.Command.DBSetting; }
		}
	}

	#endregion

	#region Value Transfer EventArgs

	/// <summary>
	/// Like the other transfer arguments but without a tab control. It carries the value-transfer
	/// table.
	/// </summary>
	public abstract class FormValueTransferEventArgs
	{
		protected InvoicingDocument myDocument;
		protected PanelControl myButtonPanel;
		protected PanelControl myBottomPanel;
		protected GridControl myGridControl;
		protected DataTable myValueTransferTable;

		public FormValueTransferEventArgs(InvoicingDocument doc,
			PanelControl buttonPanel, GridControl gridControl, PanelControl bottomPanel,
			DataTable valueTransferTable)
		{
			myDocument = doc;
			myButtonPanel = buttonPanel;
			myBottomPanel = bottomPanel;
			myGridControl = gridControl;
			myValueTransferTable = valueTransferTable;
		}

		public PanelControl ButtonPanel
		{
			get { return myButtonPanel; }
		}

		public PanelControl BottomPanel
		{
			get { return myBottomPanel; }
		}

		public GridControl GridControl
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

		public DataTable ValueTransferTable
		{
			get { return myValueTransferTable; }
		}

		public TelroNex.Document.EditWindowMode EditWindowMode
		{
			get
			{
				if (myDocument.Action == Action.New)
					return TelroNex.Document.EditWindowMode.New;
				else if (myDocument.Action == Action.Edit)
					return TelroNex.Document.EditWindowMode.Edit;
				else
					return TelroNex.Document.EditWindowMode.View;
			}
		}

		public DBSetting DBSetting
		{
			get { return myDocument.Command.DBSetting; }
		}
	}

	#endregion

	#region ErrorTaxDocumentNumberException
	/// <summary>
	/// The three constructors choose between three localized messages: a number that can't be used,
	/// a number that doesn't exist (given taxNo), or a date range.
	/// </summary>
	[Serializable]
	public class ErrorTaxDocumentNumberException : AppException
	{
		public ErrorTaxDocumentNumberException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_TaxDocumentCantUse))
		{
		}

		public ErrorTaxDocumentNumberException(string taxNo)
			: base(Localizer.GetString(CommonStringId.ErrorMessage_TaxDocumentNoExist, taxNo))
		{
		}

		/// <summary>
		/// In the dd/MM/yyyy pattern, "/" is replaced by the current culture's date separator, so
		/// both dates come out day first with two-digit day and month.
		/// </summary>
		public ErrorTaxDocumentNumberException(DateTime fromDate, DateTime toDate)
			: base(Localizer.GetString(CommonStringId.ErrorMessage_InvalidTaxDocumentNo, string.Format("{0:dd/MM/yyyy}", fromDate), string.Format("{0:dd/MM/yyyy}", toDate)))
		{
		}
	}
	#endregion

	#region UnableToGenerateTaxDocumentNumberException
	/// <summary>
	/// Its message comes from the common string set under ErrorMessage_NoDefaultTaxDocumentNoFound.
	/// </summary>
	[Serializable]
	public class UnableToGenerateTaxDocumentNumberException : AppException
	{
		public UnableToGenerateTaxDocumentNumberException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_NoDefaultTaxDocumentNoFound))
		{
		}
	}
	#endregion

	#region RequiredGenerateNewTaxDocumentNumberException
	[Serializable]
	public class RequiredGenerateNewTaxDocumentNumberException : AppException
	{
		public RequiredGenerateNewTaxDocumentNumberException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo))
		{
		}
	}
	#endregion

	#region UnableUncancelException
	[Serializable]
	public class UnableUncancelException : AppException
	{
		public UnableUncancelException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_UnableUncancel))
		{
		}
	}
	#endregion

	#region UnableCancelException
	[Serializable]
	public class UnableCancelException : AppException
	{
		public UnableCancelException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_UnableCancel))
		{
		}
	}
	#endregion

	#region UnableToUpdateTaxTransException
	[Serializable]
	public class UnableToUpdateTaxTransException : AppException
	{
		public UnableToUpdateTaxTransException()
			: base(Localizer.GetString(CommonStringId.ErrorMessage_UnableToUpdateTaxTrans))
		{
		}
	}
	#endregion

	#region GSTOnDeliveryOrderNotAllowToDeleteException
	/// <summary>
	/// Unlike the classes above, this message and the next come from InvoicingStringId rather than
	/// CommonStringId.
	/// </summary>
	[Serializable]
	public class GSTOnDeliveryOrderNotAllowToDeleteException : AppException
	{
		public GSTOnDeliveryOrderNotAllowToDeleteException()
			: base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableDeleteCauseGSTOnDeliveryOrder))
		{
		}
	}
	#endregion

	#region GSTOnDeliveryOrderNotAllowToCancelException
	[Serializable]
	public class GSTOnDeliveryOrderNotAllowToCancelException : AppException
	{
		public GSTOnDeliveryOrderNotAllowToCancelException()
			: base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableCancelCauseGSTOnDeliveryOrder))
		{
		}
	}
	#endregion
}
