/*
 * Represents a sales invoice built on a DataSet of master, detail and package-detail rows, with
 * the data access done through an InvoiceCommand. The constructor gathers related state from the
 * database: the linked AR payment, the table of sales-order value transfers for the debtor, and
 * the debtor's posting group. InternalSave runs a fixed chain of checks that can throw or abort,
 * then stamps audit columns on the master row and hands the document to the command's SaveData.
 * The public events let a UI confirm over-transfers and over-payments, report bad account numbers
 * and open the payment window. The Run* overrides forward row and column changes to the script
 * object.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.GL.GSTSetting;
using System.Text;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice {
	/// <summary>
	/// Invoice document class.
	/// </summary>
	public class Invoice : SalesWithStockDocument {
		/// <summary>
		/// Typed as InvoiceCommand; the same object is cast to SalesCommonCommand or
		/// InvoicingCommonCommand to reach account IDs, DBSetting and DBReg.
		/// </summary>
		private InvoiceCommand myCommand;
		/// <summary>
		/// Payment entered from this invoice. It is loaded in the constructor when
		/// ReferPaymentDocKey is set, and replaced by InternalDoPayment when the payment window
		/// confirms.
		/// </summary>
		internal ARPaymentEntity myARPayment = null;
        /// <summary>
        /// Set once in the constructor from MemberNo.HasValue. Later changes to MemberNo do not
        /// update it.
        /// </summary>
        private bool myIsApplyBonusPoint;
		/// <summary>
		/// Sales account from the command. ValueTransfer puts it on every line it creates.
		/// </summary>
		private string mySalesAccountID;
		private string myDiscountID;
		private PostingGroup myPostingGroup;
		/// <summary>
		/// Sales-order rows available for value-based transfer to this debtor. It comes from the
		/// DataSet's "FullTransferSOValue" table when present, otherwise from
		/// LoadTransferByValueFromSO.
		/// </summary>
		protected DataTable mySOTransferedByValueDataTable = null; //for value based transferring

        /// <summary>
        /// Raised by InternalSave with the offending rows just before InvalidAccNoException is
        /// thrown.
        /// </summary>
        public event InvalidAccountNoEventHandler InvalidAccountNoEvent;
        public event EnterTotalCostEventHandler EnterTotalCostEvent;
        /// <summary>
        /// When no handler is attached, an over-payment found by InternalSave passes without
        /// confirmation. A handler that returns false aborts the save.
        /// </summary>
        public event ConfirmOverPaymentEventHandler ConfirmOverPaymentEvent;
        /// <summary>
        /// With no handler, ShowOverTransferedQty returns true, so over-transferred quantities are
        /// accepted.
        /// </summary>
        public event ConfirmOverTransferedQtyEventHandler ConfirmOverTransferedQtyEvent;        
        /// <summary>
        /// DoPayment does nothing when no handler is attached. The handler's return value decides
        /// whether the payment is linked to the invoice.
        /// </summary>
        public event OpenInvoicePaymentWindowEventHandler OpenInvoicePaymentEvent;

		/// <summary>
		/// Passes "IV" as the document type to the base. The account IDs are read before the
		/// payment lookup because the command is only assigned here.
		/// </summary>
		internal Invoice(InvoiceCommand command, DataSet ds, Action aAction) : base("IV", command, ds, aAction) {
			myCommand = command;
			myFunctionNameForPeriodLockException = "Invoice";

			mySalesAccountID = ((SalesCommonCommand)myCommand).SaleAccountID;
			myDiscountID = ((SalesCommonCommand)myCommand).SalesDiscountAccountID;

            myIsApplyBonusPoint = MemberNo.HasValue;

			try {
				// Only documents that already reference a payment load it. New invoices leave
				// myARPayment null until DoPayment links one.
				if(base.MasterRow["ReferPaymentDocKey"] != System.DBNull.Value) {
					ARPaymentDataAccess arpd = ARPaymentDataAccess.Create(((InvoicingCommonCommand) myCommand).DBSetting);
					myARPayment = arpd.GetARPayment(this.ReferPaymentDocKey);
				}
			}
			catch {
			}

			// Prefers a table already carried in the DataSet. The database query by DebtorCode
			// runs only when that table is absent.
			if (ds.Tables.Contains("FullTransferSOValue")) {
				mySOTransferedByValueDataTable = ds.Tables["FullTransferSOValue"];
			} else {
				LoadTransferByValueFromSO();
			}
			// Posting group is resolved once for the debtor at construction. Changing DebtorCode
			// afterwards does not refresh it.
			myPostingGroup = InvoicingHelper.GetPostingGroup((string)DebtorCode, ((InvoicingCommonCommand) myCommand).DBSetting, false);
		}

		#region Dispose
		/// <summary>
		/// Clears and disposes the value-transfer table before the base dispose runs. The command
		/// and payment references are only dropped.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				myCommand = null;

				if (mySOTransferedByValueDataTable != null) {
					mySOTransferedByValueDataTable.Clear();
					mySOTransferedByValueDataTable.Dispose();
					mySOTransferedByValueDataTable = null;
				}
				myARPayment = null;
			}
			base.Dispose(disposing);
		}
		#endregion 

        public InvoiceCommand InvoiceCommand {
            get { return myCommand; }
        }

		[Obsolete("Use Action property instead.")]
		public Action InvoiceAction {
			get { return myAction; }
		}

		[Obsolete("Use DataSet property instead.")]
		public DataSet InvoiceDataSet {
			get { return myDataSet; }
		}

		public ARPaymentEntity ARPayment {
			get { return myARPayment; }
		}

		public DataTable TransferedFromSOByValueDataTable {
			get { return mySOTransferedByValueDataTable; }
		}

		/// <summary>
		/// Returns <b>true</b> if this document has been transfered to others.
		/// </summary>
		public override bool IsTransfered {
			// Asks the database on every read, so the result reflects transfers saved by other
			// documents.
			get { return DocumentTransferHelper.IsIVTransfered(((InvoicingCommonCommand)myCommand).DBSetting, this.DocKey); }
		}

		/// <summary>
		/// Besides the base rules, the debtor is locked once a payment exists or any current detail
		/// row came from a sales-order value transfer. Those lines carry ValueXferSODocKey and were
		/// taken from the old debtor's orders.
		/// </summary>
		public override bool CanChangeMasterAccountNo() {
			if (!base.CanChangeMasterAccountNo()) return false;
			if (HasPayment()) return false;
			if (mydtDetail.Select("ValueXferSODocKey is not null", "", DataViewRowState.CurrentRows).Length > 0) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Cancelling is refused with CancelInvoiceHasPaymentException while a payment is recorded
		/// against the invoice.
		/// </summary>
		protected override void CanCancelDocument() {
			if (HasPayment()) {
				throw new CancelInvoiceHasPaymentException();
			}
		}

        #region InternalSave

        /// <summary>
        /// The order matters: base checks, package validation, serial numbers, over-transfer
        /// confirmations, debtor change locks, tax currency normalisation and per-line rules run
        /// first. Then come account, credit, tax-type and over-payment checks. The master row is
        /// stamped and saved only after every check has passed.
        /// </summary>
        protected override void InternalSave() {
            base.InternalSave();            
            
            CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageHelper.ValidateItemPackage(
              this.myDBSetting,
              this.DataTableDetail,
              this.DataTablePackageDetail,
              (DateTime)this.DocDate,
              true,
              true);            
            
            // Serial-number quantities are only checked when the invoice posts to stock.
            if (PostToStock) {
                CheckSerialNumberQuantityNotMatch();
            }

			// A null result skips all three over-transfer checks. The same DefaultView is
			// re-filtered per source type, so each check sees only its own rows.
			DataTable overTransferedRows = PartialTransferHelper.GetOverTransferTable(((InvoicingCommonCommand)myCommand).DBSetting, DataTableDetail, MasterRow);
			if (overTransferedRows != null) {
                overTransferedRows.DefaultView.RowFilter = String.Format("DocType = '{0}'", "QT");
                if (overTransferedRows.DefaultView.Count > 0) {
                    bool allowOverTransferFromQuotation = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromQT());
                    // Rows from "QT" lines are shown to the handler. The registry flag tells it
                    // whether the user may confirm, and a false reply aborts the save.
                    if (!ShowOverTransferedQty(overTransferedRows.DefaultView, allowOverTransferFromQuotation)) throw new AbortException();
                }

				overTransferedRows.DefaultView.RowFilter = String.Format("DocType = '{0}'", "SO");
				if (overTransferedRows.DefaultView.Count > 0) {
                    bool allowOverTransferFromSalesOrder = ((InvoicingCommonCommand)myCommand).DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowOverTransferOfQtyFromSO());
					if (!ShowOverTransferedQty(overTransferedRows.DefaultView, allowOverTransferFromSalesOrder)) throw new AbortException();
				}

                //check if transfer DO, Over Qty Transfer not allow
				overTransferedRows.DefaultView.RowFilter = String.Format("DocType = '{0}'", "DO");
                // Rows from "DO" lines always pass askConfirmation as false, so the handler gets
                // no option to allow the over-transfer.
                if (overTransferedRows.DefaultView.Count > 0 && !ShowOverTransferedQty(overTransferedRows.DefaultView, false)) throw new AbortException();
			}

			PartialTransferHelper.CheckIfQtyLessThanTransferedQty(mydtDetail);

			// Only an edit of an existing row is checked. Comparing the current debtor with the
			// Original row version detects a debtor change on an invoice already transferred
			// onward.
			if ((myRow.RowState == DataRowState.Modified) && DocumentTransferHelper.IsIVTransfered(((InvoicingCommonCommand)myCommand).DBSetting, this.DocKey)) {
				if (myRow["DebtorCode"].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString()) {
					throw new TransferedDocNotAllowToChangeDebtorException();
				}
			}

			if ((myRow.RowState == DataRowState.Modified) && (HasPayment())) {
				if (myRow["DebtorCode", DataRowVersion.Current].ToString() != myRow["DebtorCode", DataRowVersion.Original].ToString()) {
					throw new ChangeDebtorThatHasPaymentException();
				}
			}

			//tax currency processing -- Starts
			if (myCommonCommand.TaxBaseCurrencyCode != "MYR" || (TaxDate.HasValue && ((DateTime)DocDate).CompareTo((DateTime)TaxDate) == 0)) {
				TaxDate = DBNull.Value;
			}
			if (myCommonCommand.TaxBaseCurrencyCode == "MYR") {
				if (TaxDate.HasValue) {
					// A DocDate later than TaxDate is rejected. For example, DocDate 10th with
					// TaxDate 5th throws. A TaxDate that differs from DocDate also needs a default
					// GST account setting.
					if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) > 0) {
						throw new AppException(Localizer.GetString(CYDETOR.TelroNex.Invoicing.CommonStringId.TaxDateCannotEarlierThanDocDateMessage, myGeneralSetting.FormatDate((DateTime)TaxDate)));
					}
					if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) != 0 && (GSTSettingCommand.Create(myDBSetting).GetGSTSettingInString(GSTSettingName.Def_Account_GST) == string.Empty))
						throw new AppException(Localizer.GetString(CYDETOR.TelroNex.Invoicing.CommonStringId.NoGSTSettingExceptionMessage));
				}
			}

			// A document in the local currency always has CurrencyRate 1. For example, a stored
			// 1.05 is reset to 1.
			if ((string)CurrencyCode == myGeneralSetting.LocalCurrencyCode && (decimal)CurrencyRate != Decimal.One) {
				CurrencyRate = Decimal.One;
			}
			// When the tax base is empty or local, ToTaxCurrencyRate follows CurrencyRate unless
			// the AllowDifferentGSTCurrencyRate registry flag is on.
			if (myCommonCommand.TaxBaseCurrencyCode.Length == 0 || myCommonCommand.TaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
				if ((decimal) ToTaxCurrencyRate != (decimal) CurrencyRate && (!myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))) {
					ToTaxCurrencyRate = CurrencyRate;
				}
			}
			// When the document is already in the tax base currency, or both are local, no
			// conversion is needed, so ToTaxCurrencyRate is forced to 1. This runs after the
			// previous block and overrides it.
			if ((myCommonCommand.TaxBaseCurrencyCode.Length == 0 && (string) CurrencyCode == myGeneralSetting.LocalCurrencyCode) || myCommonCommand.TaxBaseCurrencyCode == (string) CurrencyCode) {
				if ((decimal) ToTaxCurrencyRate != Decimal.One) {
					ToTaxCurrencyRate = Decimal.One;
				}
			}
			//tax currency processing -- Ends

			foreach(DataRow drow in GetValidDetailRows()) {
				decimal focQty = CYDETOR.Data.Convert.ToDecimal(drow["FOCQty"]);
				decimal qty = CYDETOR.Data.Convert.ToDecimal(drow["Qty"]);
				// Qty and FOCQty must not have opposite signs. For example, Qty 5 with FOCQty -1
				// throws, while either being zero passes.
				if (qty > 0 && focQty < 0 || qty < 0 && focQty > 0) {
					throw new QtyAndFOCQtyMustHaveSameSignException();
				}

				if (drow["ItemCode"] != DBNull.Value && drow["Location"] == DBNull.Value) {
					throw new LocationNotAllowDBNullException();
				}

				CommonFunction.CheckDiscountFormat(drow["Discount"].ToString(), drow["ItemCode"].ToString());

				// A line with free quantity gets its own global key once. Lines that already have
				// one keep it across saves.
				if (focQty != 0 && drow["FOCDtlKey"] == DBNull.Value) {
					drow["FOCDtlKey"] = ((InvoicingCommonCommand) myCommand).NewGlobalUniqueKey();
				}

				// Recomputes cost for lines copied from a "DO" line, so the invoice carries the
				// source line's cost share.
				CalculateTransferedTotalCost(drow);
			}

			//check abnormal account
			GL.GL gl = GL.GL.Create(((InvoicingCommonCommand)myCommand).DBSetting);
			// Only non-subtotal, non-package lines with a non-zero SubTotal in Seq order are
			// checked first. Package detail rows are checked only when those normal lines report
			// no abnormal account.
			DataRow[] detailRows = base.DataTableDetail.Select("DtlType <> 'S' AND PackageDocKey IS NULL AND SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
			DataRow[] abnormalRows = gl.GetAbnormalAccountRows(detailRows, "AccNo");
            if (abnormalRows == null || abnormalRows.Length == 0)
            {
                DataRow[] packageDetailRows = base.DataTablePackageDetail.Select(" SubTotal is not null AND SubTotal <> 0", "Seq", DataViewRowState.CurrentRows);
                abnormalRows = gl.GetAbnormalAccountRows(packageDetailRows, "AccNo");
            }

			if (abnormalRows != null) {
				if (InvalidAccountNoEvent != null) InvalidAccountNoEvent(abnormalRows);
				throw new InvalidAccNoException();
			}

			// Runs after the payment and currency values above are settled.
			CheckCreditControl();

			// Discount and tax-type consistency across detail and package rows is enforced, and a
			// mismatch throws TaxTypeNotConsistentBug.
			if (!InvoicingHelper.CheckIsValueDiscountTaxType(mydtDetail, mydtPackageDetail)) {
				throw new TaxTypeNotConsistentBug();
			}

			// The over-payment check uses the current payment entity, which DoPayment may have
			// replaced before saving.
			if (myCommand.CheckPaymentOverPay(myDataSet, myARPayment, ((InvoicingCommonCommand)myCommand).DBSetting)) {
				if (ConfirmOverPaymentEvent != null) {
					if (!ConfirmOverPaymentEvent()) {
						throw new AbortException();
					}
				}
			}
		
			// update master
			DataRow row = base.MasterRow;
			
			// don't use AddDocument event to handle this as sometimes user may want to manipulate these row values after this event.
			row.BeginEdit();
			// With myKeepLastModifiedInfo set, an edited document keeps its previous modifier and
			// time, while a new document is always stamped.
			if (!this.myKeepLastModifiedInfo || myAction == Action.New) {
				row["LastModifiedUserID"]	= myUserAuthentication.LoginUserID;
				row["LastModified"]			= myDBSetting.GetServerTime();
			}

			// An unset creation time is filled from LastModified. That value is this save's server
			// time, or the previous value when it is kept.
			if ( (CYDETOR.Data.Convert.ToDateTime(row["CreatedTimeStamp"]) == DateTime.MinValue) ) {
				row["CreatedTimeStamp"]		= row["LastModified"];
			}

			if(row["CreatedUserID"].ToString().Length == 0) {
				row["CreatedUserID"]		= row["LastModifiedUserID"];
			}

			// LastUpdate counts saves, for example 3 becomes 4. Null is converted before adding.
			row["LastUpdate"]			= CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;

			row.EndEdit();

			// myAction becomes Saved only after SaveData returns. A throw leaves the previous
			// action, so AddPartialTransferDetail and DoPayment still treat the document as
			// unsaved.
			myCommand.SaveData(this);
			myAction					= Action.Saved;
		}
        #endregion

		/// <summary>
		/// Gives the payment amount that credit control should offset. An Added payment counts in
		/// full. A Modified one counts only its change, for example original 500 and current 650
		/// give 150. An unchanged payment, or none at all, gives 0. It reads only the first row of
		/// the payment table.
		/// </summary>
		protected override decimal GetCreditControlPaymentAmount() {
			decimal localPayAmt = 0;
			if (myARPayment != null) {
				DataTable paymentTable = myARPayment.ARPaymentTable;
				if (paymentTable.Rows[0].RowState == DataRowState.Added) {
					localPayAmt = localPayAmt + CYDETOR.Data.Convert.ToDecimal(paymentTable.Rows[0]["PaymentAmt"]);
				} else if (paymentTable.Rows[0].RowState == DataRowState.Modified) {
					localPayAmt = localPayAmt + 
						myDecimalSetting.RoundCurrency(paymentTable.Rows[0]["PaymentAmt", DataRowVersion.Current]) - 
						myDecimalSetting.RoundCurrency(paymentTable.Rows[0]["PaymentAmt", DataRowVersion.Original]);
				}
			}
			return localPayAmt;
		}

		#region Master/Detail level Event Invocation methods.
		/// <summary>
		/// Each Run* method below wraps the document and rows in an invoice-specific args object
		/// and invokes the named script method. Those returning bool pass back the script's Cancel
		/// or Handled flag.
		/// </summary>
		protected internal override bool RunBeforeEditEvent() {
			InvoiceBeforeEditEventArgs args = new InvoiceBeforeEditEventArgs(this);
			ScriptObject.RunMethod("BeforeEdit", new Type[] { args.GetType() }, new object[] { args });
			return !args.Cancel;
		}

		protected override void RunDetailColumnChangedEvent(DataColumnChangeEventArgs e) {
			InvoiceDetailColumnChangedEventArgs args = new InvoiceDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunMasterColumnChangedEvent(DataColumnChangeEventArgs e) {
			InvoiceMasterColumnChangedEventArgs args = new InvoiceMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunNewDetailEvent(DataRow row) {
			InvoiceNewDetailEventArgs args = new InvoiceNewDetailEventArgs(this, row);
			ScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunDetailDeletingEvent(DataRow row) {
			InvoiceDetailDeletingEventArgs args = new InvoiceDetailDeletingEventArgs(this, row);
			ScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunDetailDeletedEvent() {
			InvoiceDetailDeletedEventArgs args = new InvoiceDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunNewItemPackageEvent(DataRow row, DataRow[] packageDetailRows) {
			InvoiceNewItemPackageEventArgs args = new InvoiceNewItemPackageEventArgs(this, row, packageDetailRows);
			ScriptObject.RunMethod("OnNewItemPackage", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunAssignNewItemPackageDetailEvent(DBSetting dbSetting, DataRow packageMasterRow, DataRow packageDetailRow, ItemPackageMaintainanceDetail ipDetail) {
			InvoiceAssignNewItemPackageDetailEventArgs args = new InvoiceAssignNewItemPackageDetailEventArgs(this, packageMasterRow, new InvoicePackageDetailRecord(dbSetting, packageDetailRow), ipDetail);
			ScriptObject.RunMethod("OnAssignNewItemPackageDetail", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunPackageDetailColumnChangedEvent(DataColumnChangeEventArgs e, DataRow parentRow) {
			InvoicePackageDetailColumnChangedEventArgs args = new InvoicePackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, parentRow);
			ScriptObject.RunMethod("OnPackageDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override bool RunBeforeNewDetailEvent() {
			InvoiceBeforeNewDetailEventArgs args = new InvoiceBeforeNewDetailEventArgs(this);
			ScriptObject.RunMethod("BeforeNewDetail", new Type[] { args.GetType() }, new object[] { args });
			return !args.Cancel;
		}
		protected override bool RunBeforeNewPackageDetailEvent() {
			InvoiceBeforeNewPackageDetailEventArgs args = new InvoiceBeforeNewPackageDetailEventArgs(this);
			ScriptObject.RunMethod("BeforeNewPackageDetail", new Type[] { args.GetType() }, new object[] { args });
			return !args.Cancel;
		}

		protected override void RunNewPackageDetailEvent(DataRow row, DataRow parentRow) {
			InvoiceNewPackageDetailEventArgs args = new InvoiceNewPackageDetailEventArgs(this, row, parentRow);
			ScriptObject.RunMethod("OnNewPackageDetail", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunPackageDetailDeletingEvent(DataRow row, DataRow parentRow) {
			InvoicePackageDetailDeletingEventArgs args = new InvoicePackageDetailDeletingEventArgs(this, row, parentRow);
			ScriptObject.RunMethod("OnPackageDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunPackageDetailDeletedEvent() {
			InvoicePackageDetailDeletedEventArgs args = new InvoicePackageDetailDeletedEventArgs(this);
			ScriptObject.RunMethod("OnPackageDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunPartialTransferEvent(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
			InvoicePartialTransferEventArgs args = new InvoicePartialTransferEventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
			ScriptObject.RunMethod("OnPartialTransfer", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunFullTransferOption1Event(DataRow newRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow) {
			InvoiceFullTransferOption1EventArgs args = new InvoiceFullTransferOption1EventArgs(this, newRow, fromDocType, fromDetailRow, fromMasterRow);
			ScriptObject.RunMethod("OnFullTransferOption1", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunFullTransferOption2Event(DataRow newRow, string fromDocType, DataRow fromMasterRow) {
			InvoiceFullTransferOption2EventArgs args = new InvoiceFullTransferOption2EventArgs(this, newRow, fromDocType, fromMasterRow);
			ScriptObject.RunMethod("OnFullTransferOption2", new Type[] { args.GetType() }, new object[] { args });
		}

		protected override void RunFullTransferOption3Event(DataRow newRow, string fromDocType) {
			InvoiceFullTransferOption3EventArgs args = new InvoiceFullTransferOption3EventArgs(this, newRow, fromDocType);
			ScriptObject.RunMethod("OnFullTransferOption3", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Returns Handled so the caller can tell whether the script computed the subtotal for this
		/// row.
		/// </summary>
		protected override bool RunCalcSubTotalEvent(DataRow row) {
			InvoiceCalcSubTotalEventArgs args = new InvoiceCalcSubTotalEventArgs(this, row);
			ScriptObject.RunMethod("CalcSubTotal", new Type[] { args.GetType() }, new object[] { args });
			return args.Handled;
		}

		/// <summary>
		/// Only negative quantities get a cost here. A stock-controlled item uses the unit cost of
		/// the latest earlier invoice line, for example 12.5 × -2 = -25. Other items use
		/// InvoicingHelper.GetItemCost for the item and UOM, times Qty.
		/// </summary>
		protected override void CalcNegativeQtyLocalTotalCost(DataRow row) {			
			decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
			if (qty < 0) {
                string itemCode = row["ItemCode"].ToString();
				if (InvoicingHelper.IsStockControlItem(myDBSetting, itemCode)) {
					string uom = row["UOM"].ToString();

					decimal lastLocalTotalCost = GetLastLocalTotalCost(itemCode, uom);

					decimal totalCost = myDecimalSetting.RoundCost(lastLocalTotalCost * qty);
					row["LocalTotalCost"] = totalCost;
				} else {
					decimal lastCost = InvoicingHelper.GetItemCost(myDBSetting, row["ItemCode"].ToString(), row["Uom"].ToString());
					row["LocalTotalCost"] = myDecimalSetting.RoundCost(lastCost * CYDETOR.Data.Convert.ToDecimal(row["Qty"]));
				}
			}
		}

		/// <summary>
		/// True means proceed: either no handler is attached or the handler accepted the rows in
		/// dv.
		/// </summary>
		private bool ShowOverTransferedQty(DataView dv, bool askConfirmation) {
            return (ConfirmOverTransferedQtyEvent == null || ConfirmOverTransferedQtyEvent(myDBSetting, dv, askConfirmation));
		}

		#endregion

		/// <summary>
		/// Checked against the database for the current master row. InternalSave and
		/// CanCancelDocument both depend on it.
		/// </summary>
		public bool HasPayment() {
			return SalesCommonFunction.IsInvoiceHasPayment(((InvoicingCommonCommand)myCommand).DBSetting, this.MasterRow);
		}

        /// <summary>
        /// Uses the membership flag captured at construction for both master and detail controls.
        /// </summary>
        public void ShowBonusPointControls()
        {               
            ShowMasterBonusPointControls(myIsApplyBonusPoint);
            ShowDetailBonusPointControls(myIsApplyBonusPoint);
        }

		/// <summary>
		/// A saved document passes true to InternalDoPayment.
		/// </summary>
		public void DoPayment() {
			InternalDoPayment(myAction == Action.Saved);
		}

		/// <summary>
		/// Expects tableSO to contain at least one row with XferByAmount &gt; 0. Master fields are
		/// copied from the first such row, then one line is added per row with Qty 1, UnitPrice and
		/// SubTotal equal to XferByAmount, the sales account, and TaxType cleared.
		/// </summary>
		public void ValueTransfer(DataTable tableSO) {
			DBRegistry reg = DBRegistry.Create(((InvoicingCommonCommand)myCommand).DBSetting);

			DBDateTime soMaxDate = DBNull.Value;
			DataRow[] selectedRows = tableSO.Select("XferByAmount > 0");
			this.DebtorCode = selectedRows[0]["DebtorCode"].ToString();
			this.Ref = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Ref"]);
			this.RefDocNo = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["RefDocNo"]);
			this.Remark1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Remark1"]);
			this.Remark2 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Remark2"]);
			this.Remark3 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Remark3"]);
			this.Remark4 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Remark4"]);
			this.Attention = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Attention"]);
			this.Phone1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Phone1"]);
			this.Fax1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["Fax1"]);
			this.DeliverAddr1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverAddr1"]);
			this.DeliverAddr2 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverAddr2"]);
			this.DeliverAddr3 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverAddr3"]);
			this.DeliverAddr4 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverAddr4"]);
			this.DeliverContact = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverContact"]);
			this.DeliverFax1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverFax1"]);
			this.DeliverPhone1 = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["DeliverPhone1"]);
			this.SalesExemptionExpiryDate = CYDETOR.Data.Convert.ToDBDateTime(selectedRows[0]["SalesExemptionExpiryDate"]);
			this.SalesExemptionNo = CYDETOR.Data.Convert.ToDBString(selectedRows[0]["SalesExemptionNo"]);

			foreach (DataRow drow in selectedRows) {
				InvoiceDetail detail = this.AddDetail();
				detail.AccNo = mySalesAccountID;
				detail.TaxType = DBNull.Value;
				detail.Qty = 1;
				detail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(drow["XferByAmount"]);
				detail.SubTotal = CYDETOR.Data.Convert.ToDecimal(drow["XferByAmount"]);
				detail.Description = Localizer.GetString(InvoiceString.ValueTransferedFromDoc, drow["DocNo"].ToString());
				// Links the line to its sales order. CanChangeMasterAccountNo uses this column to
				// lock the debtor.
				detail.DataRow["ValueXferSODocKey"] = drow["DocKey"];
				DataRow dr = myCommand.LoadYourPONO_YouPODate_DeliveryDate_WhenValueTransfer(CYDETOR.Data.Convert.ToInt64(drow["DocKey"]));
				if (dr != null) {
					if (dr["YourPODate"] != System.DBNull.Value) {
						detail.YourPODate = CYDETOR.Data.Convert.ToDateTime(dr["YourPODate"]);
					}
					if (dr["YourPONo"] != System.DBNull.Value) {
						detail.YourPONo = dr["YourPONo"].ToString();
					}
				}
				// soMaxDate keeps the earliest DocDate among the selected rows. For example, dates
				// 3rd and 1st leave the 1st.
				if (soMaxDate == System.DBNull.Value) {
					soMaxDate = CYDETOR.Data.Convert.ToDateTime(drow["DocDate"]);
				} else if (CYDETOR.Data.Convert.ToDateTime(drow["DocDate"]).CompareTo((DateTime)soMaxDate) < 0) {
					soMaxDate = CYDETOR.Data.Convert.ToDateTime(drow["DocDate"]);
				}
			}
			if (soMaxDate != DBNull.Value) {
				// If that date falls before the GST start date and the user confirms, default tax
				// codes are re-applied to all lines.
				if (base.IsDocDateBeforeGSTStartDate((DateTime)soMaxDate) && ConfirmApplyDefaultTaxCode()) {
					UpdateAllDetailTaxType();
				}
			}
		}

		/// <summary>
		/// Replaces the cached table with a fresh database load for the current DebtorCode and
		/// returns it.
		/// </summary>
		public DataTable LoadTransferByValueFromSO() {
			mySOTransferedByValueDataTable = myCommand.LoadTransferByValueFromSO((string)this.DebtorCode);

			return mySOTransferedByValueDataTable;
		}

		/// <summary>
		/// Adds one consignment line per non-null carrier. Empty batch, project or department
		/// values are stored as DBNull rather than empty strings.
		/// </summary>
		public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll) {
			if (coll == null) return;
			if (coll.Count == 0) return;
			InvoiceDetail detail = null;
			foreach (ConsignmentCarrier cvo in coll) {
				if (cvo != null) {
					detail = AddDetail();
					detail.ItemCode = cvo.ItemCode;
					detail.Description = cvo.Description;
					detail.UOM = cvo.UOM;
					detail.Qty = cvo.Qty;
					detail.ForConsignment = true;
					if (cvo.BatchNo.ToString().Length > 0) {
						detail.BatchNo = cvo.BatchNo.ToString();
					} else {
						detail.BatchNo  = DBNull.Value;
					}
					if (cvo.ProjNo.ToString().Length > 0) {
						detail.ProjNo = cvo.ProjNo.ToString();
					} else {
						detail.ProjNo  = DBNull.Value;
					}
					if (cvo.DeptNo.ToString().Length > 0) {
						detail.DeptNo = cvo.DeptNo.ToString();
					} else {
						detail.DeptNo  = DBNull.Value;
					}
				}
			}
		}

		public void RefreshAccNo() {
			InternalRefreshAccountNo();
		}

		/// <summary>
		/// Reuses the linked payment only while its debtor matches the invoice. Otherwise a new
		/// payment is seeded from the invoice date, debtor, currency and note, with the invoice as
		/// its "IV" source. The payment is stored and ReferPaymentDocKey is set only when the
		/// handler returns true.
		/// </summary>
		private void InternalDoPayment(bool isView) {
			if(this.OpenInvoicePaymentEvent != null) {
				ARPaymentEntity arPayment = myARPayment;
				if (arPayment ==null || arPayment.DebtorCode != (string)DebtorCode) {
					arPayment = ARPaymentDataAccess.Create(((InvoicingCommonCommand)myCommand).DBSetting).NewARPayment();
					arPayment.DocDate = (DateTime) DocDate;
					arPayment.DebtorCode = (string) DebtorCode;
					arPayment.CurrencyCode = (string) CurrencyCode;
					arPayment.Note = (string) Note;
					arPayment.SourceKey = DocKey;
					arPayment.SourceType = "IV";
				}
		
				if (OpenInvoicePaymentEvent(arPayment)) {
					this.myARPayment = arPayment;
					this.myRow["ReferPaymentDocKey"] = this.myARPayment.DocKey;
				}
			}
		}

		/// <summary>
		/// For a line copied from a "DO" line, cost is prorated by smallest-unit quantity. For
		/// example, a source line of 10 units costing 200 gives 4 transferred units a cost of 4 /
		/// 10 × 200 = 80. Free-quantity cost is prorated the same way by FOCQty. A zero source
		/// quantity or cost leaves the existing value untouched, which also avoids dividing by
		/// zero.
		/// </summary>
		private void CalculateTransferedTotalCost(DataRow detailRow) {
			if (detailRow["FromDocType"].ToString() == "DO" && detailRow["FromDocDtlKey"] != DBNull.Value) {
				DataRow doRow = myDBSetting.GetFirstDataRow("SELECT SmallestQty, LocalTotalCost, FOCQty, LocalFOCTotalCost FROM DODTL WHERE DtlKey=?", CYDETOR.Data.Convert.ToInt64(detailRow["FromDocDtlKey"]));
				if (doRow != null) {
					decimal docSmallestTotalCost = myDecimalSetting.RoundCost(doRow["LocalTotalCost"]);
					decimal docSmallestQty = myDecimalSetting.RoundQuantity(doRow["SmallestQty"]);
					decimal docTransferedQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
					if (docSmallestQty != 0 && docSmallestTotalCost != 0) {
						detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(docTransferedQty / docSmallestQty * docSmallestTotalCost);
					}
					decimal docTransferedFOCQty = myDecimalSetting.RoundQuantity(detailRow["FOCQty"]);
					if (docTransferedFOCQty != 0) {
						decimal docSmallestFOCTotalCost = myDecimalSetting.RoundCost(doRow["LocalFOCTotalCost"]);
						decimal docSmallestFOCQty = myDecimalSetting.RoundQuantity(doRow["FOCQty"]);
						if (docSmallestFOCQty != 0 && docSmallestFOCTotalCost != 0) {
							detailRow["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(docTransferedFOCQty / docSmallestFOCQty * docSmallestFOCTotalCost);
						}
					}
				}
			}
		}

		private decimal GetLastLocalTotalCost(string itemCode, string uom) {
			// Finds the per-unit cost of the most recent invoice line for the same item and UOM.
			// The line must have positive Qty, be dated on or before this DocDate, and belong to a
			// different invoice.
			string sqlCmd = "Select TOP 1 (A.LocalTotalCost / A.Qty) as LocalTotalCost From IVDTL A INNER JOIN IV B ON A.DocKey = B.DocKey " +
				" WHERE B.DocDate <= @DocDate AND A.Qty > 0 AND B.Dockey <> @DocKey AND A.ItemCode = @ItemCode AND A.UOM = @UOM " +
				"Order by DocDate Desc";
		
			return CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar(sqlCmd,
				new SqlParameter("@DocDate", (DateTime)DocDate),
				new SqlParameter("@DocKey", DocKey),
				new SqlParameter("@ItemCode", itemCode),
				new SqlParameter("@UOM", uom)	));
		}

		#region Control detail methods.
		/// <summary>
		/// Each method in this region wraps the base record in an InvoiceDetail. When the base
		/// returns null, null is passed on to the caller.
		/// </summary>
		public InvoiceDetail AddDetail() {
			InvoicingCommonDetailRecord dtl = InternalAddNormalDetail();
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail InsertDetailBefore(int index) {
			InvoicingCommonDetailRecord dtl = InternalInsertNormalDetailBefore(index);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail AddSubTotalDetail(int index) {
			InvoicingCommonDetailRecord dtl = InternalInsertSubTotalDetailBefore(index);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail AddDiscountDetail(string description, decimal discountPercentage, string taxType, int index) {
			InvoicingCommonDetailRecord dtl = InternalInsertDiscountByPercentDetailBefore(index, description, discountPercentage, taxType);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail AddValueDiscountDetail(string description, decimal discountValue, string taxType, int index) {
			InvoicingCommonDetailRecord dtl = InternalInsertDiscountByValueDetailBefore(index, description, discountValue, taxType);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail EditDetail(long dtlKey) {
			InvoicingCommonDetailRecord dtl = InternalEditDetail(dtlKey);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}
		#endregion

		#region Item package methods.
		public InvoiceDetail AddPackage(long packageDocKey) {
			InvoicingCommonDetailRecord dtl = InternalAddPackage(packageDocKey);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoiceDetail AddPackage(string itemPackageCode) {
			InvoicingCommonDetailRecord dtl = InternalAddPackage(itemPackageCode);
			if (dtl == null) return null;
			return new InvoiceDetail(dtl.DataRow, this);
		}

		public InvoicingPackageDetailRecord AddPackageDetail(long dtlKey) {
			return InternalAddPackageDetail(dtlKey);
		}

		public InvoicingPackageDetailRecord InsertPackageDetailBefore(long dtlKey, int index) {
			return InternalInsertPackageDetailBefore(dtlKey, index);
		}

		#endregion

		#region Partial / Full Transfer methods.
		/// <summary>
		/// Only "QT", "SO" and "DO" sources are accepted, and a saved document refuses new
		/// transfers. The new line is placed using the last sequence among the valid detail rows.
		/// </summary>
		public InvoicePartialTransferDetail AddPartialTransferDetail(string fromDocType, long fromDocDtlKey, bool transferMaster) {
			if (fromDocType != "QT" && fromDocType != "SO" && fromDocType != "DO")
				throw new ArgumentException("fromDocType must be either QT, SO, DO.");

			if( myAction == Action.Saved ){
				throw new AppException(Localizer.GetString(InvoiceStringId.ErrorMessage_UnableAddPartialTransfer));
			}

			int seq = SeqUtils.GetLastSeq(GetValidDetailRows());
			return InternalAddPartialTransferDetail(seq, fromDocType, fromDocDtlKey, transferMaster);
		}

		private InvoicePartialTransferDetail InternalAddPartialTransferDetail(int seq, string fromDocType, long fromDocDtlKey, bool transferMaster) {
			DataRow newRow = InternalAddPartialTransferDetailAt(seq, fromDocType, fromDocDtlKey);
            
			InvoicePartialTransferDetail detail = InvoicePartialTransferDetail.Create(mydtMaster, newRow, ((InvoicingCommonCommand)myCommand).DBSetting, transferMaster);
            
			// only for 'Detail Item Package', no action on Duplication (edited lines) as detail package lines are
			//   not allowed to be edited.
			if (newRow["PackageDocKey"] != System.DBNull.Value) {
				TransferFrom from = TransferHelper.DocumentTypeToTransferFrom(fromDocType);
				PerformItemPackageTransfer(from, detail.FromDocDtlKey, detail.DtlKey, true);
			}
         
			return detail;
		}
		#endregion

		#region GST properties methods.

		/// <summary>
		/// Created lazily inside the document's DataSet, so every price-change entry for this
		/// document lands in the same table.
		/// </summary>
		private DataTable GetChangeUnitPriceAuditTable() {
			if (!myDataSet.Tables.Contains("ChangeUnitPriceAudit")) {
				DataTable dt = new DataTable("ChangeUnitPriceAudit");
				dt.Columns.Add("Dtlkey", typeof(long));
                dt.Columns.Add("Description", typeof(string));

				myDataSet.Tables.Add(dt);
				return dt;
			} else {
				return myDataSet.Tables["ChangeUnitPriceAudit"];
			}
		}

        /// <summary>
        /// Records one audit row per price change. The message uses the item code, the old and new
        /// prices in sales-price format, and the user.
        /// </summary>
        public void AddChangeUnitPriceAudit(long dtlKey, string itemCode, decimal oldPrice, decimal newPrice, string userID)
        {
			DataTable dt = GetChangeUnitPriceAuditTable();
			DataRow row = dt.NewRow();
			row["Dtlkey"]	= dtlKey;
            row["Description"] = Localizer.GetString(InvoiceStringId.InfoMessage_UnitPriceChanged, itemCode, myDecimalSetting.FormatSalesPrice(oldPrice), myDecimalSetting.FormatSalesPrice(newPrice), userID);

			dt.Rows.Add(row);
		}

		/// <summary>
		/// Reads the payment link that InternalDoPayment writes.
		/// </summary>
		public long ReferPaymentDocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["ReferPaymentDocKey"]); }
		}

		public long ReferDocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["ReferDocKey"]); }
		}

		public long CSGNDocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["CSGNDocKey"]); }
		}

		/// <summary>
		/// Boolean properties here are stored as text in the master row through TextToBoolean and
		/// BooleanToText.
		/// </summary>
		public bool Transferable {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Transferable"]); }
			set { myRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public DBString ToDocType {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ToDocType"]); }
		}

		/// <summary>
		/// InternalSave checks serial-number quantities only when this is true.
		/// </summary>
		public bool PostToStock {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToStock"]); }
			set { myRow["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public bool PostToGL {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PostToGL"]); }
			set { myRow["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

        public DBDecimal LocalTotalCost {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["LocalTotalCost"]); }
            // Rounded to cost precision before it is stored in the master row.
            set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

		public bool ReallocatePurchaseByProject {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["ReallocatePurchaseByProject"]); }
			set { myRow["ReallocatePurchaseByProject"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public long ReallocatePurchaseByProjectJEDocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["ReallocatePurchaseByProjectJEDocKey"]); }
		}

		public DBString ReallocatePurchaseByProjectNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ReallocatePurchaseByProjectNo"]); }
			set { myRow["ReallocatePurchaseByProjectNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public bool CalcDiscountOnUnitPrice {
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public DBString TaxDocNo {
			get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxDocNo"]); }
			set { myRow["TaxDocNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		#endregion
	}
}
