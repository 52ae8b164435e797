/*
 * Models a delivery order as a typed document over a DataSet that holds one master row plus detail
 * and package-detail tables, built on a shared sales-with-stock base. The main document class adds
 * and edits lines by wrapping the base Internal* methods, forwards each data event to a user
 * script by method name, and runs a fixed chain of checks in InternalSave before handing itself to
 * its command for persistence. Host code takes part through the document events: handlers can
 * approve over-transfers, receive rows with bad account numbers, or report processing status. The
 * record classes give typed getters and setters over master and detail rows, and convert flags,
 * dates and costs into the stored column formats.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder {
	/// <summary>
	/// Delivery order document; the "DO" type code goes to the base class, and saves run through
	/// InternalSave, which finishes by calling DeliveryOrderCommand.SaveData.
	/// </summary>
	public class DeliveryOrder : SalesWithStockDocument {
		/// <summary>
		/// Kept for the delivery-order-specific SaveData call and cast to InvoicingCommonCommand
		/// for database settings, registry lookups and new keys; cleared on Dispose.
		/// </summary>
		private DeliveryOrderCommand myCommand;
		/// <summary>
		/// Computed once in the constructor, so it does not follow later changes to GSTJEDocKey or
		/// to the JE table.
		/// </summary>
		private bool myIsGSTDO;

		#region DocEvents

		public event EnterTotalCostEventHandler EnterTotalCostEvent;
		public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;
		/// <summary>
		/// Raised through UpdateProcessingStatus; the handler's bool becomes the method result.
		/// </summary>
		public event UpdateProcessingStatusEventHandler UpdateProcessingStatusEvent;
		/// <summary>
		/// Receives the rows with problem account numbers just before InternalSave throws
		/// InvalidAccNoException.
		/// </summary>
		public event InvalidAccountNoEventHandler InvalidAccountNoEvent;

		#endregion

		/// <summary>
		/// The base constructor runs first, so MasterRow and GSTJEDocKey can already be read when
		/// HasGSTDO is called here.
		/// </summary>
		internal DeliveryOrder(DeliveryOrderCommand command, DataSet ds, Action aAction)
			: base("DO", command, ds, aAction) {
			myCommand = command;
			myFunctionNameForPeriodLockException = "DeliveryOrder";
			// A null GSTJEDocKey is passed to the query as is; the result depends only on whether
			// a matching row exists.
			myIsGSTDO = HasGSTDO(GSTJEDocKey);
		}

		/// <summary>
		/// Drops the command reference only on an explicit dispose, then lets the base release its
		/// own state.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				myCommand = null;
			}
			base.Dispose(disposing);
		}

		public DeliveryOrderCommand DeliveryOrderCommand {
			get { return myCommand; }
		}

		[Obsolete("Use Action property instead.")]
		public Action DeliveryOrderAction {
			get { return myAction; }
		}

		[Obsolete("Use DataSet property instead.")]
		public DataSet DeliveryOrderDataSet {
			get { return myDataSet; }
		}

		/// <summary>
		/// Queries the database on every read instead of using a cached flag, so it reflects
		/// transfers saved by other documents.
		/// </summary>
		public override bool IsTransfered {
			get { return DocumentTransferHelper.IsDOTransfered(((InvoicingCommonCommand)myCommand).DBSetting, DocKey); }
		}

		public bool IsGSTDO {
			get { return myIsGSTDO; }
		}

		/// <summary>
		/// With no handler attached this returns true, so callers go ahead by default.
		/// </summary>
		internal bool UpdateProcessingStatus(object obj, DBSetting dbSetting, string docNo) {
			if (UpdateProcessingStatusEvent != null) {
				return UpdateProcessingStatusEvent(obj, dbSetting, docNo);
			} else {
				return true;
			}
		}

		/// <summary>
		/// Defaults to true when no handler is attached, so InternalSave then lets over-transfers
		/// through silently; a false from the handler makes InternalSave throw AbortException.
		/// </summary>
		private bool ShowOverTransferedQty(DataView dv, bool askConfirmation) {
			if (ConfirmOverTransferedQtyEvent != null)
				return ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation);
			else
				return true;
		}

		/// <summary>
		/// Counts non-cancelled JE rows whose DocKey matches; any count above zero means a linked
		/// entry exists.
		/// </summary>
		private bool HasGSTDO(long jeDocKey) {
			return ((int)myDBSetting.ExecuteScalar("Select Count(*) From JE Where DocKey = ? AND Cancelled = 'F'", jeDocKey) > 0);
		}

		/// <summary>
		/// The order matters: base and package checks first, then transfer-quantity rules,
		/// currency-rate normalisation, per-line checks, account validation, credit control,
		/// tax-type consistency, audit stamping, and only then the command save. Any exception
		/// along the way leaves the data unsaved.
		/// </summary>
		protected override void InternalSave() {
			base.InternalSave();

			ItemPackageHelper.ValidateItemPackage(myDBSetting, DataTableDetail, DataTablePackageDetail,
				DocDate, true, true);
			// Serial-number quantities are checked only when the document posts to stock.
			if (PostToStock)
				CheckSerialNumberQuantityNotMatch();

			// A null table means nothing is over-transferred, and both source checks are skipped.
			DataTable dtOverTransfer = PartialTransferHelper.GetOverTransferTable(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, MasterRow);
			if (dtOverTransfer != null) {
				// The same DefaultView is filtered twice; each RowFilter assignment replaces the
				// one before, so QT rows and SO rows are judged separately, each with its own
				// registry setting.
				dtOverTransfer.DefaultView.RowFilter = string.Format("DocType = '{0}'", "QT");
				if (dtOverTransfer.DefaultView.Count > 0) {
					// The registry flag is only passed to the handler as askConfirmation; the
					// handler's return value decides whether the save goes on.
					bool askConfirmation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new AllowOverTransferOfQtyFromQT());
					if (!ShowOverTransferedQty(dtOverTransfer.DefaultView, askConfirmation))
						throw new AbortException();
				}

				dtOverTransfer.DefaultView.RowFilter = string.Format("DocType = '{0}'", "SO");
				if (dtOverTransfer.DefaultView.Count > 0) {
					bool askConfirmation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new AllowOverTransferOfQtyFromSO());
					if (!ShowOverTransferedQty(dtOverTransfer.DefaultView, askConfirmation))
						throw new AbortException();
				}
			}

			// Runs on every save, whether or not any over-transfer rows were found.
			PartialTransferHelper.CheckIfQtyLessThanTransferedQty(mydtDetail);

			// RowState is tested first because an Added row has no Original version, and reading
			// it would throw. The debtor may still change on a new document or on one that has not
			// been transferred.
			if (this.myRow.RowState == DataRowState.Modified
				&& DocumentTransferHelper.IsDOTransfered(((InvoicingCommonCommand)myCommand).DBSetting, DocKey)
				&& myRow["DebtorCode"].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString())
				throw new TransferedDocNotAllowToChangeDebtorException();

			// A document in local currency always carries a rate of 1. For example, a rate of 4.2
			// is reset to 1.
			if (CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != Decimal.One) {
				CurrencyRate = Decimal.One;
			}

			// When the tax base currency is unset or local, the tax rate follows the document rate
			// unless the registry allows them to differ. For example, with CurrencyRate 4.2 and
			// ToTaxCurrencyRate 4.0, the tax rate becomes 4.2.
			if (myCommonCommand.TaxBaseCurrencyCode.Length == 0
				|| myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
				if (ToTaxCurrencyRate != CurrencyRate
					&& !myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate())) {
					ToTaxCurrencyRate = CurrencyRate;
				}
			}
			// Runs after the block above and overrides it. When the document is already in the tax
			// base currency (or in local currency with no tax base set), no conversion is needed,
			// so the tax rate is forced to 1.
			if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0
				&& CurrencyCode == myGeneralSetting.LocalCurrencyCode)
				|| (myCommonCommand.TaxBaseCurrencyCode == CurrencyCode)) {
				if (ToTaxCurrencyRate != Decimal.One) {
					ToTaxCurrencyRate = Decimal.One;
				}
			}

			// GetValidDetailRows supplies the rows checked here, so each line is validated before
			// account numbers and credit are looked at.
			foreach (DataRow r in GetValidDetailRows()) {
				decimal foc = Convert.ToDecimal(r["FOCQty"]);
				decimal qty = Convert.ToDecimal(r["Qty"]);

				// Only opposite non-zero signs are rejected. Qty 5 with FOCQty -1 throws, while
				// Qty 5 with FOCQty 0 passes.
				if ((qty > Decimal.Zero && foc < Decimal.Zero) || (qty < Decimal.Zero && foc > Decimal.Zero))
					throw new QtyAndFOCQtyMustHaveSameSignException();

				// Lines with an item must name a stock location; lines without an item, such as
				// subtotal or discount lines, may leave it empty.
				if ((r["ItemCode"] != DBNull.Value) && (r["Location"] == DBNull.Value))
					throw new LocationNotAllowDBNullException();

				CommonFunction.CheckDiscountFormat(r["Discount"].ToString(), r["ItemCode"].ToString());

				// A key is given once, on the first save where the FOC quantity is non-zero, and
				// any existing key is kept on later saves.
				if (foc != Decimal.Zero && r["FOCDtlKey"] == DBNull.Value)
					r["FOCDtlKey"] = ((InvoicingCommonCommand)myCommand).NewGlobalUniqueKey();
			}

			CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(((InvoicingCommonCommand)myCommand).DBSetting);

			// Selects only lines that carry a value: not DtlType 'S', not owned by a package, and
			// with a non-zero SubTotal, in Seq order.
			DataRow[] rows = this.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
			DataRow[] abnormalRows = gl.GetAbnormalAccountRows(rows, "AccNo");
			// Package-detail lines are checked only when no detail line came back from the first
			// check.
			if (abnormalRows == null || abnormalRows.Length == 0) {
				DataRow[] abnormalPackageRows = this.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
				abnormalRows = gl.GetAbnormalAccountRows(abnormalPackageRows, "AccNo");
			}

			if (abnormalRows != null) {
				if (InvalidAccountNoEvent != null) {
					InvalidAccountNoEvent(abnormalRows);
				}
				throw new InvalidAccNoException();
			}

			// Credit control runs only after every data check above has passed.
			CheckCreditControl();

			if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail))
				throw new TaxTypeNotConsistentBug();

			// BeginEdit and EndEdit wrap the audit-column updates so they are applied to the row
			// as one edit.
			DataRow row = MasterRow;
			row.BeginEdit();
			// Edits can keep the previous last-modified user and time when myKeepLastModifiedInfo
			// is set; new documents are always stamped with the login user and server time.
			if (!myKeepLastModifiedInfo || myAction == Action.New) {
				row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
				row["LastModified"] = myDBSetting.GetServerTime();
			}
			// Creation fields are filled once, from the last-modified values, only when they are
			// still empty.
			if (Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue) {
				row["CreatedTimeStamp"] = row["LastModified"];
			}
			if (row["CreatedUserID"].ToString().Length == 0) {
				row["CreatedUserID"] = row["LastModifiedUserID"];
			}
			// The update counter goes up by one on every save, for example from 3 to 4.
			row["LastUpdate"] = Convert.ToInt32(row["LastUpdate"]) + 1;
			row.EndEdit();

			myCommand.SaveData(this);
			// After the first save the document counts as an edit, which, for example, makes
			// AddPartialTransferDetail refuse new transfer lines.
			myAction = Action.Edit;
		}

		/// <summary>
		/// Like the insert and package wrappers below, this wraps the base record in a
		/// DeliveryOrderDetail and returns null whenever the base method returns null.
		/// </summary>
		public DeliveryOrderDetail AddDetail() {
			InvoicingCommonDetailRecord r = InternalAddNormalDetail();
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		public DeliveryOrderDetail InsertDetailBefore(int index) {
			InvoicingCommonDetailRecord r = InternalInsertNormalDetailBefore(index);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		/// <summary>
		/// Despite its name, this inserts the subtotal line before the given index instead of
		/// appending it.
		/// </summary>
		public DeliveryOrderDetail AddSubTotalDetail(int index) {
			InvoicingCommonDetailRecord r = InternalInsertSubTotalDetailBefore(index);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		/// <summary>
		/// The discount is a percentage here; AddValueDiscountDetail below takes a fixed amount.
		/// Both insert before the given index with the given tax type.
		/// </summary>
		public DeliveryOrderDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index) {
			InvoicingCommonDetailRecord r = InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		public DeliveryOrderDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index) {
			InvoicingCommonDetailRecord r = InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		public DeliveryOrderDetail EditDetail(long dtlKey) {
			InvoicingCommonDetailRecord r = InternalEditDetail(dtlKey);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		public DeliveryOrderDetail AddPackage(long packageDocKey) {
			InvoicingCommonDetailRecord r = InternalAddPackage(packageDocKey);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		public DeliveryOrderDetail AddPackage(string itemPackageCode) {
			InvoicingCommonDetailRecord r = InternalAddPackage(itemPackageCode);
			if (r == null)
				return null;
			else
				return new DeliveryOrderDetail(r.DataRow, this);
		}

		/// <summary>
		/// Package-detail records come back from the base class as is, without a delivery-order
		/// wrapper.
		/// </summary>
		public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey) {
			return InternalAddPackageDetail(dtlKey);
		}

		public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index) {
			return InternalInsertPackageDetailBefore(dtlKey, index);
		}

		public void RefreshAccNo() {
			InternalRefreshAccountNo();
		}

		/// <summary>
		/// Only "QT" and "SO" are accepted as sources, and only while the document is not in Edit
		/// mode. The new line goes after the highest Seq among the valid detail rows.
		/// </summary>
		public DeliveryOrderPartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster) {
			if (fromDocType != "QT"
				&& fromDocType != "SO")
				throw new ArgumentException("fromDocType must be either QT, SO.");

			if (myAction == Action.Edit)
				throw new AppException(Localizer.GetString(DeliveryOrderStringId.ErroMessage_UnableAddPartialTransfer));

			int lastSeq = SeqUtils.GetLastSeq(GetValidDetailRows());
			return InternalAddPartialTransferDetail(lastSeq, fromDocType, fromDocDtlKey, transferMaster);
		}

		/// <summary>
		/// Creates the transfer row and its record. When the source line belongs to a package, the
		/// package contents are copied from the source line's key onto the new line's key.
		/// </summary>
		private DeliveryOrderPartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster) {
			DataRow row = InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
			DeliveryOrderPartialTransferDetail r = DeliveryOrderPartialTransferDetail.Create(mydtMaster, row,
				((InvoicingCommonCommand)myCommand).DBSetting, transferMaster);

			if (row["PackageDocKey"] != DBNull.Value) {
				TransferFrom tf = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
				PerformItemPackageTransfer(tf, r.FromDocDtlKey, r.DtlKey, true);
			}

			return r;
		}

		#region DocScriptMesthods

		/// <summary>
		/// Each Run* method below wraps its data in a delivery-order event-args object and calls
		/// the script method of the same name with that exact argument type. The Before* variants
		/// return the opposite of the script's Cancel flag, so a script can veto the action.
		/// </summary>
		protected internal override bool RunBeforeEditEvent() {
			DeliveryOrderBeforeEditEventArgs ge = new DeliveryOrderBeforeEditEventArgs(this);
			ScriptObject.RunMethod("BeforeEdit", new Type[] { ge.GetType() }, new object[] { ge });
			return !ge.Cancel;
		}

		protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e) {
			DeliveryOrderDetailColumnChangedEventArgs dsce = new DeliveryOrderDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { dsce.GetType() }, new object[] { dsce });
		}

		protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e) {
			DeliveryOrderMasterColumnChangedEventArgs dsce = new DeliveryOrderMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { dsce.GetType() }, new object[] { dsce });
		}

		protected override void RunNewDetailEvent(DataRow row) {
			DeliveryOrderNewDetailEventArgs ge = new DeliveryOrderNewDetailEventArgs(this, row);
			ScriptObject.RunMethod("OnNewDetail", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunDetailDeletingEvent(DataRow row) {
			DeliveryOrderDetailDeletingEventArgs ge = new DeliveryOrderDetailDeletingEventArgs(this, row);
			ScriptObject.RunMethod("OnDetailDeleting", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunDetailDeletedEvent() {
			DeliveryOrderDetailDeletedEventArgs ge = new DeliveryOrderDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnDetailDeleted", new Type[] { ge.GetType() }, new object[] { ge });
		}		

		protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows) {
			DeliveryOrderNewItemPackageEventArgs ge = new DeliveryOrderNewItemPackageEventArgs(this, row, packageDetailRows);
			ScriptObject.RunMethod("OnNewItemPackage", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail) {
			DeliveryOrderAssignNewItemPackageDetailEventArgs ge = new DeliveryOrderAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new DeliveryOrderPackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
			ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow) {
			DeliveryOrderPackageDetailColumnChangedEventArgs dsce = new DeliveryOrderPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
			ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { dsce.GetType() }, new object[] { dsce });
		}

		protected override bool RunBeforeNewDetailEvent() {
			DeliveryOrderBeforeNewDetailEventArgs ge = new DeliveryOrderBeforeNewDetailEventArgs(this);
			ScriptObject.RunMethod("BeforeNewDetail", new Type[] { ge.GetType() }, new object[] { ge });
			return !ge.Cancel;
		}

		protected override bool RunBeforeNewPackageDetailEvent() {
			DeliveryOrderBeforeNewPackageDetailEventArgs ge = new DeliveryOrderBeforeNewPackageDetailEventArgs(this);
			ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { ge.GetType() }, new object[] { ge });
			return !ge.Cancel;
		}

		protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow) {
			DeliveryOrderNewPackageDetailEventArgs ge = new DeliveryOrderNewPackageDetailEventArgs(this, row, parentRow);
			ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow) {
			DeliveryOrderPackageDetailDeletingEventArgs ge = new DeliveryOrderPackageDetailDeletingEventArgs(this, row, parentRow);
			ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunPackageDetailDeletedEvent() {
			DeliveryOrderPackageDetailDeletedEventArgs ge = new DeliveryOrderPackageDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
			DeliveryOrderPartialTransferEventArgs ge = new DeliveryOrderPartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
			ScriptObject.RunMethod("OnPartialTransfer", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
			DeliveryOrderFullTransferOption1EventArgs ge = new DeliveryOrderFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
			ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow) {
			DeliveryOrderFullTransferOption2EventArgs ge = new DeliveryOrderFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
			ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { ge.GetType() }, new object[] { ge });
		}

		protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType) {
			DeliveryOrderFullTransferOption3EventArgs ge = new DeliveryOrderFullTransferOption3EventArgs(this, newRow, fromDocType);
			ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { ge.GetType() }, new object[] { ge });
		}

		/// <summary>
		/// Returns the script's Handled flag, which tells the caller whether the script already
		/// computed the subtotal.
		/// </summary>
		protected override bool RunCalcSubTotalEvent(DataRow row) {
			DeliveryOrderCalcSubTotalEventArgs ge = new DeliveryOrderCalcSubTotalEventArgs(this, row);
			ScriptObject.RunMethod("CalcSubTotal", new Type[] { ge.GetType() }, new object[] { ge });
			return ge.Handled;
		}

		#endregion

		public DBString ToDocType {
			get { return Convert.ToDBString(myRow["ToDocType"]); }
		}

		/// <summary>
		/// Flags are stored as text and converted with TextToBoolean and BooleanToText in both
		/// directions.
		/// </summary>
		public bool Transferable {
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}

		public bool PostToStock {
			get { return Convert.TextToBoolean(myRow["PostToStock"]); }
			set { myRow["PostToStock"] = Convert.BooleanToText(value); }
		}

		public bool CalcDiscountOnUnitPrice {
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}

		/// <summary>
		/// Read-only here; the constructor uses it to decide IsGSTDO.
		/// </summary>
		public DBInt64 GSTJEDocKey {
			get { return Convert.ToDBInt64(myRow["GSTJEDocKey"]); }
		}
	}

	/// <summary>
	/// Detail record returned by the document's add and insert methods; it also exposes the
	/// underlying row, which DeliveryOrderRecord uses to rebuild its own record.
	/// </summary>
	public class DeliveryOrderDetail : DeliveryOrderDetailRecord {
		internal DeliveryOrderDetail(DataRow row, DeliveryOrder doc)
			: base(row, doc) {
		}

		public DataRow DetailRow {
			get { return myRow; }
		}
	}

	/// <summary>
	/// Master-row view that can be built from just a DBSetting and a row, without a live document;
	/// it uses the same column conversions as DeliveryOrder.
	/// </summary>
	public class DeliveryOrderCommonMasterRecord : SalesCommonMasterRecord {
		internal DeliveryOrderCommonMasterRecord(DBSetting dbSetting, DataRow row)
			: base(dbSetting, row) {
		}

		public DBString ToDocType {
			get { return Convert.ToDBString(myRow["ToDocType"]); }
		}

		public bool Transferable {
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}

		public bool PostToStock {
			get { return Convert.TextToBoolean(myRow["PostToStock"]); }
			set { myRow["PostToStock"] = Convert.BooleanToText(value); }
		}

		public bool CalcDiscountOnUnitPrice {
			get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
		}
	}

	/// <summary>
	/// Script-facing wrapper that keeps its own array of valid detail rows. The array is refreshed
	/// only by NewDetail and by successful deletes made through this record, so lines added
	/// directly on the document are not seen until then.
	/// </summary>
	public class DeliveryOrderRecord : DeliveryOrderCommonMasterRecord {
		protected DeliveryOrder myDeliveryOrder;
		protected DataRow[] myDetailRows;

		internal DeliveryOrderRecord(DeliveryOrder doc)
			: base(doc.Command.DBSetting, doc.MasterRow) {
			myDeliveryOrder = doc;
			myDetailRows = doc.GetValidDetailRows();
		}

		/// <summary>
		/// Reads the cached array with no range check, so a bad index throws
		/// IndexOutOfRangeException from the array access.
		/// </summary>
		public DeliveryOrderDetailRecord GetDetailRecord(int index) {
			return new DeliveryOrderDetailRecord(myDetailRows[index], myDeliveryOrder);
		}

		/// <summary>
		/// Refreshes the cached rows after adding, so DetailCount and indexes include the new line.
		/// </summary>
		public DeliveryOrderDetailRecord NewDetail() {
			DeliveryOrderDetail d = myDeliveryOrder.AddDetail();
			if (d == null)
				return null;
			myDetailRows = myDeliveryOrder.GetValidDetailRows();
			return new DeliveryOrderDetailRecord(d.DetailRow, myDeliveryOrder);
		}

		/// <summary>
		/// Checks the index against the cached array, then deletes by that row's DtlKey; the cache
		/// is refreshed only when the delete succeeds.
		/// </summary>
		public bool DeleteDetailRecord(int index) {
			if (index < 0 || index >= myDetailRows.Length)
				throw new ArgumentException("index not in valid range.");

			long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
			if (myDeliveryOrder.DeleteDetail(dtlKey)) {
				myDetailRows = myDeliveryOrder.GetValidDetailRows();
				return true;
			} else {
				return false;
			}
		}

		public bool DeleteDetailRecordByDtlKey(long dtlKey) {
			if (myDeliveryOrder.DeleteDetail(dtlKey)) {
				myDetailRows = myDeliveryOrder.GetValidDetailRows();
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Changes the numbering format on the document itself, not on this record.
		/// </summary>
		public void SetDocNoFormatName(String formatName) {
			myDeliveryOrder.DocNoFormatName = formatName;
		}

		public int DetailCount {
			get { return myDetailRows.Length; }
		}

		public bool IsInPartialTransfer() {
			return myDeliveryOrder.IsInPartialTransfer();
		}

		public bool IsInFullTransfer() {
			return myDeliveryOrder.IsInFullTransfer();
		}

		public object UserData {
			get { return myDeliveryOrder.UserData; }
			set { myDeliveryOrder.UserData = value; }
		}
	}

	/// <summary>
	/// Typed view of one detail row. Setters convert values with ToDBObject, so null values are
	/// stored in the database's own form.
	/// </summary>
	public class DeliveryOrderDetailRecord : SalesWithStockCommonDetailRecord {
		internal DeliveryOrderDetailRecord(DataRow row, DeliveryOrder doc)
			: base(row, doc) {
		}

		public DBString AccNo {
			get { return Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Gets and sets the raw column value with no conversion.
		/// </summary>
		public object IsValueTransferedItem {
			get { return myRow["IsValueTransferedItem"]; }
			set { myRow["IsValueTransferedItem"] = value; }
		}

		public DBString YourPONo {
			get { return Convert.ToDBString(myRow["YourPONo"]); }
			set { myRow["YourPONo"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Only the date part is stored; a value with a time of 14:30 is saved at 00:00 of the same
		/// day, and a value without HasValue clears the column.
		/// </summary>
		public DBDateTime YourPODate {
			get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
			set {
				if (value.HasValue)
					myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
				else
					myRow["YourPODate"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Like YourPODate, the time part is dropped, and a value without HasValue stores DBNull.
		/// </summary>
		public DBDateTime DeliveryDate {
			get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
			set {
				if (value.HasValue)
					myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
				else
					myRow["DeliveryDate"] = DBNull.Value;
			}
		}

		public DBString EstimatedDeliveryDate {
			get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
			set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
		}

		public DBString BatchNo {
			get { return Convert.ToDBString(myRow["BatchNo"]); }
			set { myRow["BatchNo"] = Convert.ToDBObject(value); }
		}

		/// <summary>
		/// Read-only here, so this record cannot change the serial list.
		/// </summary>
		public DBString SerialNoList {
			get { return Convert.ToDBString(myRow["SerialNoList"]); }
		}

		public bool Transferable {
			get { return Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = Convert.BooleanToText(value); }
		}

		public DBString FromDocType {
			get { return Convert.ToDBString(myRow["FromDocType"]); }
		}

		public DBString FromDocNo {
			get { return Convert.ToDBString(myRow["FromDocNo"]); }
		}

		/// <summary>
		/// Converted straight to long, with no null-aware wrapper like the other From* fields.
		/// </summary>
		public long FromDocDtlKey {
			get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
		}

		public DBDecimal TransferedQty {
			get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
		}

		public DBDecimal FOCTransferedQty {
			get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
		}

		public DBDecimal LocalFOCTotalCost {
			get { return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]); }
			// Costs are rounded with the cost-precision rule of the decimal settings before they
			// are stored; LocalTotalCost below follows the same rule.
			set { myRow["LocalFOCTotalCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value); }
		}

		public DBDecimal LocalTotalCost {
			get { return Convert.ToDBDecimal(myRow["LocalTotalCost"]); }
			set { myRow["LocalTotalCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value); }
		}
	}
}
