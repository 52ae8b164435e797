/*
 * Handles the package-detail table's events for an invoicing document, sets and updates tax types
 * on detail rows, and exposes the document's state. It runs the View/Edit lifecycle: Edit, Delete,
 * CancelDocument, UncancelDocument, Cancel and the base save checks. It also holds nestable
 * disable counters that pause column-changed handling, recalculation, grid updates and undo. The
 * shared state is myAction plus those counters, and each Disable or Suspend call must be matched
 * by its Enable or Resume, as ClearDetails does in a finally block. RowDeleting passes the parent
 * key to RowDeleted through myDeletedParentDtlKey.
 */
using CYDETOR.TelroNex.Accounting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controls.ContextType;
using CYDETOR.TelroNex.Controls.GiftVoucherSelector;
using CYDETOR.TelroNex.Controls.ItemSelector;
using CYDETOR.TelroNex.Controls.PackageDetailEntryForm;
using CYDETOR.TelroNex.Controls.PackageDetailEntryGrid;
using CYDETOR.TelroNex.Controls.VerifyControl;
using CYDETOR.TelroNex.CreditControl;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ParamForm;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Setting;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UIAccounting;
using CYDETOR.TelroNex.Voucher;
using CYDETOR.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MsgBox = CYDETOR.TelroNex.Controls.MsgBox;
namespace CYDETOR.TelroNex.Invoicing
{
	public abstract partial class InvoicingDocument : IImportExport, IDisposable
	{
		/// <summary>
		/// Assigning e.ProposedValue replaces the value that will be stored. A nonzero tax
		/// adjustment on a row with no TaxType is turned into DBNull. LocalTaxAdjustment is also
		/// nulled whenever the tax base currency equals the document currency.
		/// </summary>
		private void mydtPackageDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
			{
				if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
				{
					// Zero passes through even without a tax type; only a nonzero adjustment is
					// rejected.
					if (CYDETOR.Data.Convert.ToDecimal(e.ProposedValue) != 0m && e.Row["TaxType"] == DBNull.Value)
					{
						e.ProposedValue = DBNull.Value;
					}
					if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && this.myCommonCommand.TaxBaseCurrencyCode == (string)this.CurrencyCode)
					{
						e.ProposedValue = DBNull.Value;
					}
				}
			}
		}
		/// <summary>
		/// The level counter lets nested ColumnChanged events, raised when the handler writes other
		/// columns, share one grid/undo suspension and one queue of serial-number forms.
		/// </summary>
		private void mydtPackageDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (this.IsColumnChangedDisable())
			{
				return;
			}
			if (this.myPackageDetailColumnChangedLevel == 0)
			{
				// The grid is suspended and the queue cleared only on the outermost entry, so
				// inner events add to the same batch.
				this.SuspendGridUpdateAndUndo(false);
				this.myPackageDtlKeyListForShowSerialNumberEntryForm.Clear();
			}
			this.myPackageDetailColumnChangedLevel++;
			try
			{
				this.PackageDetailColumnChanged(sender, e);
			}
			finally
			{
				// The decrement runs in finally, so an exception in the handler cannot leave the
				// level stuck above zero and block every later suspension.
				this.myPackageDetailColumnChangedLevel--;
				if (this.myPackageDetailColumnChangedLevel == 0)
				{
					this.ResumeGridUpdateAndUndo(true);
					// The queued forms open only after the outermost handler has finished and grid
					// updates have resumed, one form per queued key.
					this.myPackageDtlKeyListForShowSerialNumberEntryForm.ForEach(new System.Action<long>(this.ShowSerialNumberEntryForm));
				}
			}
		}
		/// <summary>
		/// Sets defaults on every new package-detail row. Columns checked with Contains are
		/// optional and differ between document types. MainItem, PrintOut, AddToSubTotal, Rate and
		/// DtlType are set without a check, so the table must have those columns or the DataRow
		/// indexer throws.
		/// </summary>
		private void mydtPackageDetail_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			DataTable dataTable = sender as DataTable;
			e.Row["DtlKey"] = this.myCommonCommand.NewGlobalUniqueKey();
			if (dataTable.Columns.Contains("Guid"))
			{
				e.Row["Guid"] = System.Guid.NewGuid();
			}
			// Links the new row to this document through the master row's DocKey.
			e.Row["DocKey"] = this.MasterRow["DocKey"];
			if (dataTable.Columns.Contains("Transferable"))
			{
				e.Row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(false);
			}
			if (dataTable.Columns.Contains("Transferable"))
			{
				e.Row["TransferedQty"] = 0;
			}
			if (dataTable.Columns.Contains("ForConsignment"))
			{
				e.Row["ForConsignment"] = CYDETOR.Data.Convert.BooleanToText(false);
			}
			if (dataTable.Columns.Contains("IsCalcBonusPoint"))
			{
				e.Row["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);
			}
			if (dataTable.Columns.Contains("StockReceived"))
			{
				e.Row["StockReceived"] = CYDETOR.Data.Convert.BooleanToText(false);
			}
			if (dataTable.Columns.Contains("GoodsReturn"))
			{
				e.Row["GoodsReturn"] = CYDETOR.Data.Convert.BooleanToText(true);
			}
			e.Row["MainItem"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
			e.Row["Rate"] = 1;
			e.Row["DtlType"] = "P";
		}
		private void mydtPackageDetail_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Runs only for newly added rows. Rows.Find needs a primary key on mydtDetail and
			// returns null when ParentDtlKey matches no detail row, so the event may receive a
			// null parent.
			if (e.Action == DataRowAction.Add)
			{
				long dtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["ParentDtlKey"]);
				DataRow parentDetailRow = this.mydtDetail.Rows.Find(dtlKey);
				this.RunNewPackageDetailEvent(e.Row, parentDetailRow);
			}
		}
		private void mydtPackageDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			// The parent key is saved here because, once RowDeleted fires, the row's current
			// values can no longer be read.
			this.myDeletedParentDtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["ParentDtlKey"]);
			DataRow parentDetailRow = this.mydtDetail.Rows.Find(this.myDeletedParentDtlKey);
			this.RunPackageDetailDeletingEvent(e.Row, parentDetailRow);
		}
		private void mydtPackageDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			// Recalculates the package master columns of the parent whose child was just removed,
			// inside a grid/undo suspension. The deleted event is raised only after updates have
			// resumed.
			this.SuspendGridUpdateAndUndo(false);
			try
			{
				this.CalcAllRelatedItemPackageMasterColumns(this.myDeletedParentDtlKey);
			}
			finally
			{
				this.ResumeGridUpdateAndUndo(true);
			}
			this.RunPackageDetailDeletedEvent();
		}
		/// <summary>
		/// Package rows (PackageDocKey set) always get a null TaxType. Other rows are resolved in
		/// this order: the master account's tax type when the row's direction matches the
		/// document's, else the item's tax type, else the default for that direction. Each choice
		/// goes through GSTHelper with DocDate. Example: a sales document (DebtorCode present) with
		/// a row whose SupplyPurchase is "P" gets direction Purchase, so the account tax type is
		/// skipped and the item is looked up for purchase.
		/// </summary>
		protected void UpdateNewDetailTaxType(DataRow row)
		{
			if (row["PackageDocKey"] == System.DBNull.Value)
			{
				if (this.myCommonCommand.UseTaxType && this.IsAllowRunTaxType)
				{
					TaxSupplyPurchase taxSupplyPurchase = this.GetTaxSupplyPurchase(row);
					bool forSales = taxSupplyPurchase == TaxSupplyPurchase.Sales;
					bool isSales = this.mydtMaster.Columns.Contains("DebtorCode");
					if (this.myMasterAccountTaxType.HasValue)
					{
						// Sales documents use the account tax type only for sales rows, and
						// purchase documents only for purchase rows.
						if (isSales && taxSupplyPurchase == TaxSupplyPurchase.Sales || !isSales && taxSupplyPurchase == TaxSupplyPurchase.Purchase)
						{
							row["TaxType"] = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)this.myMasterAccountTaxType);
							return;
						}
					}
					DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, row["ItemCode"].ToString(), forSales);
					if (itemRow == null || itemRow["TaxType"] == System.DBNull.Value)
					{
						string defaultTaxType = CYDETOR.TelroNex.Tax.TaxType.Create(this.myDBSetting).GetDefaultTaxType(taxSupplyPurchase);
						defaultTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, defaultTaxType);
						// An empty default leaves the row's TaxType as it was.
						if (defaultTaxType.Length > 0)
						{
							row["TaxType"] = defaultTaxType;
							return;
						}
					}
					else
					{
						row["TaxType"] = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, itemRow["TaxType"].ToString());
						return;
					}
				}
			}
			else
			{
				row["TaxType"] = System.DBNull.Value;
			}
		}
		/// <summary>
		/// Starts from the document direction: sales if the master table has DebtorCode, else
		/// purchase. A SupplyPurchase column on the row overrides it: "S" means sales and any other
		/// value, including DBNull, means purchase.
		/// </summary>
		private TaxSupplyPurchase GetTaxSupplyPurchase(DataRow row)
		{
			TaxSupplyPurchase result = this.mydtMaster.Columns.Contains("DebtorCode") ? TaxSupplyPurchase.Sales : TaxSupplyPurchase.Purchase;
			if (row.Table.Columns.Contains("SupplyPurchase"))
			{
				if (row["SupplyPurchase"].ToString() == "S")
				{
					result = TaxSupplyPurchase.Sales;
				}
				else
				{
					result = TaxSupplyPurchase.Purchase;
				}
			}
			return result;
		}
		/// <summary>
		/// Same resolution as UpdateNewDetailTaxType, but for an item change, and it also needs
		/// CheckMustCalculateTax. It writes TaxType only when the value actually differs, so an
		/// unchanged tax type raises no further column-change events.
		/// </summary>
		protected void UpdateChangeItemDetailTaxType(string itemCode, DataRow row)
		{
			if (row["PackageDocKey"] == System.DBNull.Value)
			{
				if (this.myCommonCommand.UseTaxType && this.IsAllowRunTaxType && this.CheckMustCalculateTax())
				{
					TaxSupplyPurchase taxSupplyPurchase = this.GetTaxSupplyPurchase(row);
					bool forSales = taxSupplyPurchase == TaxSupplyPurchase.Sales;
					bool isSales = this.mydtMaster.Columns.Contains("DebtorCode");
					DataRow itemRow = InvoicingHelper.GetItemRow(this.myDBSetting, itemCode, forSales);
					if (this.myMasterAccountTaxType.HasValue)
					{
						if (isSales && taxSupplyPurchase == TaxSupplyPurchase.Sales || !isSales && taxSupplyPurchase == TaxSupplyPurchase.Purchase)
						{
							row["TaxType"] = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, (string)this.myMasterAccountTaxType);
							return;
						}
					}
					if (itemRow == null || itemRow["TaxType"] == System.DBNull.Value)
					{
						string defaultTaxType = CYDETOR.TelroNex.Tax.TaxType.Create(this.myDBSetting).GetDefaultTaxType(taxSupplyPurchase);
						defaultTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, defaultTaxType);
						if (defaultTaxType.Length > 0 && !row["TaxType"].Equals(defaultTaxType))
						{
							row["TaxType"] = defaultTaxType;
							return;
						}
					}
					else
					{
						string changeDefaultTaxType = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, (DateTime)this.DocDate, itemRow["TaxType"].ToString());
						if (!row["TaxType"].Equals(changeDefaultTaxType))
						{
							row["TaxType"] = changeDefaultTaxType;
							return;
						}
					}
				}
			}
			else
			{
				// A package row is written only if it still holds a tax type, which also avoids a
				// needless column change.
				if (!row.IsNull("TaxType"))
				{
					row["TaxType"] = System.DBNull.Value;
				}
			}
		}
		public bool KeepLastModifiedInfo
		{
			get
			{
				return this.myKeepLastModifiedInfo;
			}
			set
			{
				this.myKeepLastModifiedInfo = value;
			}
		}
		/// <summary>
		/// Restricts tax types only when the tax base currency is MYR and the registry option is 0.
		/// In that case it is true when TaxDate, or DocDate if there is no TaxDate, falls on or
		/// after the first day of the GST start month. In every other case it returns true.
		/// </summary>
		public bool IsAllowRunTaxType
		{
			get
			{
				if (this.myCommonCommand.TaxBaseCurrencyCode == "MYR")
				{
					DBRegistry dBRegistry = DBRegistry.Create(this.myDBSetting);
					if (dBRegistry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
					{
						string text = dBRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
						// An empty registry value falls back to a built-in start date in the same
						// yyyyMMdd form.
						if (text == "")
						{
							text = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
						}
						// Only the year and month digits are read, so a start date in the middle
						// of a month counts from the first of that month.
						DateTime t = new DateTime(CYDETOR.Data.Convert.ToInt32(text.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(text.Substring(4, 2)), 1);
						if (!this.TaxDate.HasValue)
						{
							return ((DateTime)this.DocDate).CompareTo(t) >= 0;
						}
						return ((DateTime)this.TaxDate).CompareTo(t) >= 0;
					}
				}
				return true;
			}
		}
		public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication
		{
			get
			{
				return this.myUserAuthentication;
			}
		}
		public CYDETOR.TelroNex.Settings.GeneralSetting GeneralSetting
		{
			get
			{
				return this.myGeneralSetting;
			}
		}
		public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting
		{
			get
			{
				return this.myDecimalSetting;
			}
		}
		public object UserData
		{
			get
			{
				return this.myUserData;
			}
			set
			{
				this.myUserData = value;
			}
		}
		public bool EnableAutoLoadItemDetail
		{
			get
			{
				return this.myEnableAutoLoadItemDetail;
			}
			set
			{
				this.myEnableAutoLoadItemDetail = value;
			}
		}
		public bool EnableAutoPrice
		{
			get
			{
				return this.myEnableAutoPrice;
			}
			set
			{
				this.myEnableAutoPrice = value;
			}
		}
		public bool EnableNoDetailItemChecking
		{
			get
			{
				return this.myEnableNoDetailItemChecking;
			}
			set
			{
				this.myEnableNoDetailItemChecking = value;
			}
		}
		public bool EnableZeroNetTotalChecking
		{
			get
			{
				return this.myEnableZeroNetTotalChecking;
			}
			set
			{
				this.myEnableZeroNetTotalChecking = value;
			}
		}
		public bool WarnZeroNetTotal
		{
			get
			{
				return this.myWarnZeroNetTotal;
			}
		}
		public bool IsInvoiceAddressEditedManually
		{
			get
			{
				return this.myIsInvoiceAddressEditedManually;
			}
			set
			{
				this.myIsInvoiceAddressEditedManually = value;
			}
		}
		/// <summary>
		/// The event receives the new name before it is stored, so handlers that read the property
		/// still see the old value.
		/// </summary>
		public string DocNoFormatName
		{
			get
			{
				return this.myDocNoFormatName;
			}
			set
			{
				if (this.SetDocNoFormatEvent != null)
				{
					this.SetDocNoFormatEvent(value);
				}
				this.myDocNoFormatName = value;
			}
		}
		public bool SetSubTotalToNullWhenAllNull
		{
			get
			{
				return this.mySetSubTotalToNullWhenAllNull;
			}
			set
			{
				this.mySetSubTotalToNullWhenAllNull = value;
			}
		}
		public string DocType
		{
			get
			{
				return this.myDocType;
			}
		}
		public CYDETOR.TelroNex.Invoicing.Action Action
		{
			get
			{
				return this.myAction;
			}
		}
		public InvoicingCommonCommand Command
		{
			get
			{
				return this.myCommonCommand;
			}
		}
		public DataSet DataSet
		{
			get
			{
				return this.myDataSet;
			}
		}
		public DataTable DataTableMaster
		{
			get
			{
				return this.mydtMaster;
			}
		}
		public DataTable DataTableDetail
		{
			get
			{
				return this.mydtDetail;
			}
		}
		public DataTable DataTablePackageDetail
		{
			get
			{
				return this.mydtPackageDetail;
			}
		}
		public DataTable FullTransferredTable
		{
			get
			{
				return this.myFullTransferredTable;
			}
		}
		public DataView DataViewDetail
		{
			get
			{
				return this.mydvDetail;
			}
		}
		public DataRow MasterRow
		{
			get
			{
				return this.myRow;
			}
		}
		public ScriptObject ScriptObject
		{
			get
			{
				return this.myScriptObject;
			}
		}
		public CYDETOR.TelroNex.Common.AuditTrail AuditTrail
		{
			get
			{
				return this.myAuditTrail;
			}
		}
		/// <summary>
		/// Counts only current rows, so deleted detail rows are excluded.
		/// </summary>
		public int DetailCount
		{
			get
			{
				return this.GetValidDetailRows().Length;
			}
		}
		/// <summary>
		/// The base class reports never transferred; derived document types override this to block
		/// cancelling and ClearDetails.
		/// </summary>
		public virtual bool IsTransfered
		{
			get
			{
				return false;
			}
		}
		public bool IsTransferFromSupported
		{
			get
			{
				return this.mydtMaster.Columns.Contains("ToDocType");
			}
		}
		/// <summary>
		/// Throws if the detail table has no TransferedQty column, if the key is not found, or if
		/// the row is deleted; Rows.Find can return deleted rows, hence the state check. Otherwise
		/// it returns true when TransferedQty is above zero.
		/// </summary>
		public bool IsPartialTransfered(long dtlKey)
		{
			if (!this.mydtDetail.Columns.Contains("TransferedQty"))
			{
				throw new InvalidOperationException("This document does not allow to transfer from.");
			}
			DataRow dataRow = this.mydtDetail.Rows.Find(dtlKey);
			if (dataRow != null)
			{
				if (dataRow.RowState == DataRowState.Deleted)
				{
					throw new DetailItemDeletedException();
				}
				return CYDETOR.Data.Convert.ToDecimal(dataRow["TransferedQty"]) > 0m;
			}
			else
			{
				throw new DetailItemNotFoundException();
			}
		}
		public bool IsFullTransfered()
		{
			if (!this.mydtMaster.Columns.Contains("ToDocType"))
			{
				throw new InvalidOperationException("This document does not allow to transfer from.");
			}
			return this.MasterRow["ToDocType"] != System.DBNull.Value;
		}
		public virtual bool CanChangeMasterAccountNo()
		{
			if (this.myFullTransferredTable != null && this.myFullTransferredTable.Select("Transfer = True").Length != 0)
			{
				return false;
			}
			if (this.mydtMaster.Columns.Contains("ToDocType") && this.MasterRow["ToDocType"] != System.DBNull.Value)
			{
				return false;
			}
			if (this.mydtDetail.Columns.Contains("FromDocType") && this.mydtDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length != 0)
			{
				return false;
			}
			if (this.mydtDetail.Columns.Contains("TransferedQty") && this.mydtDetail.Select("TransferedQty > 0", "", DataViewRowState.CurrentRows).Length != 0)
			{
				return false;
			}
			if (this.mydtMaster.Columns.Contains("CanTransferByValue") && this.mydtMaster.Columns.Contains("TransferedAmt") && this.mydtMaster.Select("CanTransferByValue = 'T' AND TransferedAmt > 0", "", DataViewRowState.CurrentRows).Length != 0)
			{
				return false;
			}
			return true;
		}
		protected virtual void OnErrorOccurDuringTransferEvent(string msg)
		{
			if (this.ErrorOccurDuringTransferEvent != null)
			{
				this.ErrorOccurDuringTransferEvent(msg);
			}
		}
		public void SaveToKIVFolder(string saveReason)
		{
			this.myCommonCommand.SaveToKIVFolder(this, saveReason);
		}
		[Obsolete("Use SaveToKIVFolder instead.")]
		public void SaveToTempDocument(string saveReason)
		{
			this.SaveToKIVFolder(saveReason);
		}
		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID)
		{
			this.InternalSave();
		}
		public void Save()
		{
			this.InternalSave();
		}
		/// <summary>
		/// Allowed only from View. The period-lock checks on DocDate, DocDate2 and, for MYR,
		/// TaxDate come first, then the BeforeEdit event, which can veto with an empty-message
		/// exception. The mode switches to Edit only after all of them pass, so any failure leaves
		/// the document in View.
		/// </summary>
		public void Edit()
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.DocDate, this.myFunctionNameForPeriodLockException, this.myDBSetting);
				if (this.DocDate2.HasValue)
				{
					this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.DocDate2, this.myFunctionNameForPeriodLockException, this.myDBSetting, false);
				}
				if (this.myCommonCommand.TaxBaseCurrencyCode == "MYR" && this.TaxDate.HasValue)
				{
					this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.TaxDate, this.myFunctionNameForPeriodLockException, this.myDBSetting, false);
				}
				if (!this.RunBeforeEditEvent())
				{
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
				}
				this.myAction = CYDETOR.TelroNex.Invoicing.Action.Edit;
				return;
			}
			throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
		}
		/// <summary>
		/// Deleting is allowed only in View mode and goes through the overridable InternalDelete.
		/// </summary>
		public void Delete()
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				this.InternalDelete();
				return;
			}
			throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
		}
		/// <summary>
		/// Refuses transferred documents and delivery orders flagged for GST, then lets the
		/// CanCancelDocument hook throw. It then enters Edit, sets Cancelled and saves. If the save
		/// fails, it restores View, rejects the master row's changes and rethrows.
		/// </summary>
		public void CancelDocument(string userID)
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				if (this.IsTransfered)
				{
					throw new TransferedDocNotAllowToCancelException();
				}
				if (this.myDocType == "DO" && this.myCommonCommand.IsGSTOnDeliveryOrder(this.DocKey))
				{
					throw new GSTOnDeliveryOrderNotAllowToCancelException();
				}
				this.CanCancelDocument();
				this.Edit();
				this.myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
				try
				{
					this.InternalSave();
					return;
				}
				catch
				{
					// Only the master row is rolled back here, which undoes the Cancelled flag set
					// above.
					this.myAction = CYDETOR.TelroNex.Invoicing.Action.View;
					this.myRow.RejectChanges();
					throw;
				}
			}
			throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
		}
		public void UncancelDocument(string userID)
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				// When the transfer-existence check returns false, the method returns without
				// changing anything and without raising an error.
				if (!DocumentTransferHelper.CheckExistenceOfTransferedDocument(this.myDBSetting, this.DataTableDetail, this.myFullTransferredTable, this.myDocType, this.DocKey))
				{
					return;
				}
				this.Edit();
				this.myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
				try
				{
					this.InternalSave();
					return;
				}
				catch
				{
					this.myAction = CYDETOR.TelroNex.Invoicing.Action.View;
					this.myRow.RejectChanges();
					throw;
				}
			}
			throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
		}
		/// <summary>
		/// Discards every pending change in the whole dataset, including detail and package rows,
		/// and returns to View.
		/// </summary>
		public void Cancel()
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				throw new InvalidOperationException("Cannot cancel the document which is in View mode.");
			}
			this.myDataSet.RejectChanges();
			this.myAction = CYDETOR.TelroNex.Invoicing.Action.View;
		}
		/// <summary>
		/// Returns false and changes nothing for a transferred document. Otherwise it deletes each
		/// current detail row and unticks every full-transfer row while net-total recalculation is
		/// paused. The matching Enable in finally then recalculates once the counter reaches zero.
		/// </summary>
		public bool ClearDetails()
		{
			if (this.IsTransfered)
			{
				return false;
			}
			this.DisableCalcNetTotal();
			try
			{
				Array.ForEach<DataRow>(this.GetValidDetailRows(), delegate(DataRow row)
				{
					row.Delete();
				});
				if (this.myFullTransferredTable != null)
				{
					// Select with an empty filter returns all rows of the full-transfer table.
					Array.ForEach<DataRow>(this.myFullTransferredTable.Select(""), delegate(DataRow row)
					{
						row["Transfer"] = false;
					});
				}
			}
			finally
			{
				this.EnableCalcNetTotal();
			}
			return true;
		}
		/// <summary>
		/// Only validates; it stops at the first failing check by throwing. The order is: login,
		/// transaction count, period locks, inactive account, net total not negative (zero passes),
		/// currency rate above zero, inactive items unless disabled, address, extra discount, IRAS,
		/// then package validation against DocDate.
		/// </summary>
		protected virtual void InternalSave()
		{
			if (this.myAction == CYDETOR.TelroNex.Invoicing.Action.View)
			{
				throw new InvalidOperationException("Cannot save the document which is in View mode.");
			}
			this.myUserAuthentication.CheckHasLogined();
			TransactionControl.CheckTransactionCount(this.myDBSetting);
			this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.DocDate, this.myFunctionNameForPeriodLockException, this.myDBSetting);
			if (this.DocDate2.HasValue)
			{
				this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.DocDate2, this.myFunctionNameForPeriodLockException, this.myDBSetting, false);
			}
			if (this.myCommonCommand.TaxBaseCurrencyCode == "MYR" && this.TaxDate.HasValue)
			{
				this.myCommonCommand.FiscalYear.CheckTransactionDate((DateTime)this.TaxDate, this.myFunctionNameForPeriodLockException, this.myDBSetting, false);
			}
			if (!this.CheckInactiveAccNo())
			{
				throw new InactiveAccNoException((string)this.GetMasterAccountNo());
			}
			if ((decimal)this.NetTotal < 0m)
			{
				throw new NetTotalMustPositiveException();
			}
			if ((decimal)this.CurrencyRate <= 0m)
			{
				throw new ZeroNegativeCurrencyRateException();
			}
			if (!this.IsCheckInactiveItemDisabled())
			{
				this.CheckInactiveItem();
			}
			this.CheckDocumentAddress();
			this.CheckExtraDiscountAmount();
			this.CheckIRASCustomerAccounting();
			ItemPackageHelper.ValidateItemPackage(this.myDBSetting, this.mydtDetail, this.mydtPackageDetail, (DateTime)this.DocDate, true, true);
		}
		protected virtual void InternalDelete()
		{
			this.myCommonCommand.DeleteData(this.DocKey);
		}
		protected virtual void CanCancelDocument()
		{
		}
		public bool IsInPartialTransfer()
		{
			return this.myPartialTransferCounter > 0;
		}
		public bool IsInFullTransfer()
		{
			return this.myFullTransferCounter > 0;
		}
		/// <summary>
		/// The Disable/Enable pairs below are nestable counters. Enable never lets a counter go
		/// below zero, so an extra Enable does nothing.
		/// </summary>
		public void DisableColumnChanged()
		{
			this.myDisableColumnChangedCounter++;
		}
		public void EnableColumnChanged()
		{
			if (this.myDisableColumnChangedCounter > 0)
			{
				this.myDisableColumnChangedCounter--;
			}
		}
		public bool IsColumnChangedDisable()
		{
			return this.myDisableColumnChangedCounter > 0;
		}
		public void DisableShowSerialNumberEntryForm()
		{
			this.myDisableShowSerialNumberEntryFormCounter++;
		}
		public void EnableShowSerialNumberEntryForm()
		{
			if (this.myDisableShowSerialNumberEntryFormCounter > 0)
			{
				this.myDisableShowSerialNumberEntryFormCounter--;
			}
		}
		public bool IsShowSerialNumberEntryFormDisable()
		{
			return this.myDisableShowSerialNumberEntryFormCounter > 0;
		}
		public void DisableCreditControl()
		{
			this.myDisableCreditControlCounter++;
		}
		public void EnableCreditControl()
		{
			if (this.myDisableCreditControlCounter > 0)
			{
				this.myDisableCreditControlCounter--;
			}
		}
		public bool IsCreditControlDisabled()
		{
			return this.myDisableCreditControlCounter > 0;
		}
		public void DisableCheckInactiveItem()
		{
			this.myDisableCheckInactiveItemCounter++;
		}
		public void EnableCheckInactiveItem()
		{
			if (this.myDisableCheckInactiveItemCounter > 0)
			{
				this.myDisableCheckInactiveItemCounter--;
			}
		}
		public bool IsCheckInactiveItemDisabled()
		{
			return this.myDisableCheckInactiveItemCounter > 0;
		}
		/// <summary>
		/// EnableCalcNetTotal recalculates whenever the counter ends at zero, even if it was
		/// already zero. Example: Disable twice, then Enable once leaves 1 with no recalculation; a
		/// second Enable reaches 0 and recalculates.
		/// </summary>
		public void DisableCalcNetTotal()
		{
			this.myDisableCalcNetTotalCounter++;
		}
		public void EnableCalcNetTotal()
		{
			if (this.myDisableCalcNetTotalCounter > 0)
			{
				this.myDisableCalcNetTotalCounter--;
			}
			if (this.myDisableCalcNetTotalCounter == 0)
			{
				this.CalcNetTotal();
			}
		}
		public bool IsCalcNetTotalDisabled()
		{
			return this.myDisableCalcNetTotalCounter > 0;
		}
		public void DisableCalcItemPackageMasterUnitPrice()
		{
			this.myDisableCalcItemPackageMasterUnitPriceCounter++;
		}
		/// <summary>
		/// Only the parentDtlKey passed to the final Enable that reaches zero is recalculated; keys
		/// passed to inner calls are ignored.
		/// </summary>
		public void EnableCalcItemPackageMasterUnitPrice(long parentDtlKey)
		{
			if (this.myDisableCalcItemPackageMasterUnitPriceCounter > 0)
			{
				this.myDisableCalcItemPackageMasterUnitPriceCounter--;
			}
			if (this.myDisableCalcItemPackageMasterUnitPriceCounter == 0)
			{
				this.CalcItemPackageMasterUnitPrice(parentDtlKey);
			}
		}
		public bool IsCalcItemPackageMasterUnitPriceDisabled()
		{
			return this.myDisableCalcItemPackageMasterUnitPriceCounter > 0;
		}
		public void DisableCalcItemPackageMasterTaxableAmt()
		{
			this.myDisableCalcItemPackageMasterTaxableAmtCounter++;
		}
		public void EnableCalcItemPackageMasterTaxableAmt(long parentDtlKey)
		{
			if (this.myDisableCalcItemPackageMasterTaxableAmtCounter > 0)
			{
				this.myDisableCalcItemPackageMasterTaxableAmtCounter--;
			}
			if (this.myDisableCalcItemPackageMasterTaxableAmtCounter == 0)
			{
				this.CalcItemPackageMasterTaxableAmt(parentDtlKey);
			}
		}
		public bool IsCalcItemPackageMasterTaxableAmtDisabled()
		{
			return this.myDisableCalcItemPackageMasterTaxableAmtCounter > 0;
		}
		/// <summary>
		/// Only the first call raises GridBeginUpdate and pauses undo, so the masterView argument
		/// matters only on that call. Nested calls just raise the count.
		/// </summary>
		public void SuspendGridUpdateAndUndo(bool masterView)
		{
			if (this.mySuspendGridUpdateAndUndoCounter == 0)
			{
				if (this.GridBeginUpdateEvent != null)
				{
					this.GridBeginUpdateEvent(masterView);
				}
				this.PauseUndo();
			}
			this.mySuspendGridUpdateAndUndoCounter++;
		}
		/// <summary>
		/// Only the call that brings the count back to zero ends the grid update and resumes undo,
		/// so only that call's captureChanges is used.
		/// </summary>
		public void ResumeGridUpdateAndUndo(bool captureChanges)
		{
			if (this.mySuspendGridUpdateAndUndoCounter > 0)
			{
				this.mySuspendGridUpdateAndUndoCounter--;
			}
			if (this.mySuspendGridUpdateAndUndoCounter == 0)
			{
				if (this.GridEndUpdateEvent != null)
				{
					this.GridEndUpdateEvent();
				}
				this.ResumeUndo(captureChanges);
			}
		}
		public void PauseUndo()
		{
			if (this.PauseUndoEvent != null)
			{
				this.PauseUndoEvent();
			}
		}
		/// <summary>
		/// Maps the flag into the two-argument form: captureChanges is always passed as true, and
		/// keepCurrentChanges is its inverse. Example: ResumeUndo(false) raises the event with
		/// (true, true).
		/// </summary>
		public void ResumeUndo(bool captureChanges)
		{
			this.ResumeUndo(true, !captureChanges);
		}
		public void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{
			if (this.ResumeUndoEvent != null)
			{
				this.ResumeUndoEvent(captureChanges, keepCurrentChanges);
			}
		}
		protected void ReloadInquiryUserControl()
		{
			if (this.ReloadInquiryUserControlEvent != null)
			{
				this.ReloadInquiryUserControlEvent();
			}
		}
		/// <summary>
		/// Returns the current, non-deleted detail rows sorted by Seq.
		/// </summary>
		public DataRow[] GetValidDetailRows()
		{
			return this.mydtDetail.Select("", "Seq", DataViewRowState.CurrentRows);
		}
		/// <summary>
		/// The key is written straight into the filter text, so this returns current child rows of
		/// that parent ordered by Seq.
		/// </summary>
		public DataRow[] GetValidPackageDetailRows(long dtlKey)
		{
			return this.mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", dtlKey), "Seq", DataViewRowState.CurrentRows);
		}
		/// <summary>
		/// With no handler attached, the answer is false.
		/// </summary>
		protected bool ConfirmNotSameMainAddress()
		{
			return this.ConfirmNotSameMainAddressEvent != null && this.ConfirmNotSameMainAddressEvent();
		}
		/// <summary>
		/// Reads the same registry start date as IsAllowRunTaxType, but does not check the currency
		/// or the option. It is true when the given date falls before the first day of the start
		/// month.
		/// </summary>
		protected bool IsDocDateBeforeGSTStartDate(DateTime fromDocDate)
		{
			DBRegistry dBRegistry = DBRegistry.Create(this.myDBSetting);
			string text = dBRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
			if (text == "")
			{
				text = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
			}
			DateTime t = new DateTime(CYDETOR.Data.Convert.ToInt32(text.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(text.Substring(4, 2)), 1);
			return fromDocDate.CompareTo(t) < 0;
		}
		protected bool ConfirmApplyDefaultTaxCode()
		{
			// The conditions short-circuit, so the user is asked through the event only when all
			// earlier conditions hold; with no handler the answer is false.
			return this.myCommonCommand.UseTaxType && this.IsAllowRunTaxType && this.DetailCount != 0 && this.myCommonCommand.TaxBaseCurrencyCode == "MYR" && DBRegistry.Create(this.myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 && this.ConfirmApplyDefaultTaxCodeEvent != null && this.ConfirmApplyDefaultTaxCodeEvent();
		}
		/// <summary>
		/// With no handler attached, the caller's default answer is returned without asking.
		/// </summary>
		protected bool GetUserConfirmation(string msg, bool defaultAnswer)
		{
			if (this.GeneralConfirmationEvent != null)
			{
				return this.GeneralConfirmationEvent(msg);
			}
			return defaultAnswer;
		}
		/// <summary>
		/// Reports unmodified when no shadow master table exists to compare against. Any change in
		/// the detail or package tables counts as modified; otherwise it compares the master table
		/// with its shadow copy.
		/// </summary>
		public bool IsModified()
		{
			if (this.myDataSet.Tables.IndexOf(this.ShadowMasterTableName) < 0)
			{
				return false;
			}
			if (this.mydtDetail.GetChanges() != null)
			{
				return true;
			}
			if (this.mydtPackageDetail.GetChanges() != null)
			{
				return true;
			}
			DataTable masterTable = this.myDataSet.Tables[this.MasterTableName];
			DataTable shadowMasterTable = this.myDataSet.Tables[this.ShadowMasterTableName];
			return !CYDETOR.Misc.DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
		}
		/// <summary>
		/// Picks the nearest row with a lower Seq. If none exists, it takes the lowest row at or
		/// above seq, which may be the row itself. Example: with Seq values 1, 2 and 5, seq 5 gives
		/// row 2, while seq 1 gives row 1.
		/// </summary>
		protected DataRow GetLastDetailRow(int seq)
		{
			DataRow[] array = this.mydtDetail.Select(string.Format("Seq < {0}", seq), "Seq DESC");
			if (array.Length == 0)
			{
				array = this.mydtDetail.Select(string.Format("Seq >= {0}", seq), "Seq");
			}
			if (array.Length != 0)
			{
				return array[0];
			}
			return null;
		}
		/// <summary>
		/// Copies the listed header-like fields from the neighbouring detail row, skipping any the
		/// table lacks, then calls the overridable hook for extra fields.
		/// </summary>
		protected void CopyLastDetailRow(DataRow row)
		{
			string[] copyFields = new string[]
			{
				"YourPONo",
				"YourPODate",
				"OurPONo",
				"OurPODate",
				"DeliveryDate",
				"EstimatedDeliveryDate",
				"ProjNo",
				"DeptNo"
			};
			DataRow lastDetailRow = this.GetLastDetailRow(CYDETOR.Data.Convert.ToInt32(row["Seq"]));
			if (lastDetailRow != null)
			{
				string[] fields = copyFields;
				for (int i = 0; i < fields.Length; i++)
				{
					string columnName = fields[i];
					if (row.Table.Columns.Contains(columnName))
					{
						row[columnName] = lastDetailRow[columnName];
					}
				}
				this.CopyLastDetailRow(lastDetailRow, row);
			}
		}
		protected virtual void CopyLastDetailRow(DataRow lastRow, DataRow row)
		{
		}
		/// <summary>
		/// Rows of type S, D or V always count as calculated, and type N counts only when
		/// CalcByPercent is nonzero. Example: an N row with CalcByPercent 0 is not calculated.
		/// </summary>
		protected bool IsCalculatedDetailRow(DataRow row)
		{
			string a = row["DtlType"].ToString();
			return a == "S" || a == "D" || a == "V" || (CYDETOR.Data.Convert.ToDecimal(row["CalcByPercent"]) != 0m && a == "N");
		}
		/// <summary>
		/// A master field may be copied unless it appears in the exclusion hashtable; the two
		/// methods below apply the same rule to detail and package-detail fields.
		/// </summary>
		protected bool CanCopyMasterField(string columnName)
		{
			return !this.myNotCopyMasterFieldsHashtable.Contains(columnName);
		}
		protected bool CanCopyDetailField(string columnName)
		{
			return !this.myNotCopyDetailFieldsHashtable.Contains(columnName);
		}
		protected bool CanCopyPackageDetailField(string columnName)
		{
			return !this.myNotCopyPackageDetailFieldsHashtable.Contains(columnName);
		}
		/// <summary>
		/// Writes the whole dataset together with its schema, so the XML carries the table and
		/// column definitions as well as the rows.
		/// </summary>
		public string ExportAsXml()
		{
			string result;
			using (StringWriter stringWriter = new StringWriter())
			{
				this.myDataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
				result = stringWriter.ToString();
			}
			return result;
		}
	}
}
