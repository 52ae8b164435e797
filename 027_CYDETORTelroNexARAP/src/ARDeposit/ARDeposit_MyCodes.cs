/*
 * Holds one AR deposit document in memory as a DataSet with Master, Detail (payment lines) and
 * Refund tables, and enforces the rules for editing it. The constructor hooks DataTable events so
 * that edits to master fields, payment lines and refund lines recalculate exchange rates, bank
 * charges, bank-charge tax and the PaymentAmt, RefundAmt and Outstanding totals, then pass each
 * change on to a per-document script object. An Action state (View, Edit, New) gates every
 * mutating call: Edit moves a document from View into editing, and Save or Cancel return it to
 * View. Save validates and normalises every line, asks for confirmation of tax changes, and hands
 * the data to the owning command to persist. A counter lets handlers write derived fields without
 * re-entering themselves.
 */
using System;
using System.IO;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Exceptions;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ARAP;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDeposit {
	/// <summary>
	/// Signature of the handler asked whether default tax codes should be applied; the bool it
	/// returns becomes the result of ConfirmApplyDefaultTaxCode and
	/// ConfirmApplyDefaultRefundTaxCode.
	/// </summary>
	public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

	/// <summary>
	/// The base record is built on the first Master row, so the master-level properties used here
	/// (DocDate, CurrencyCode, ToHomeRate, amounts) read and write that row, which is the same row
	/// exposed as MasterRow.
	/// </summary>
	public class ARDeposit : ARDepositCommonMasterRecord , IImportExport {
		/// <summary>
		/// The whole document; ExportAsXml writes it, Cancel rejects its changes, IsModified looks
		/// for a ShadowMaster table in it, and Save passes it to the command's tax-trans builders.
		/// </summary>
		internal DataSet myDataSet;
		private ARDepositAction myAction;  // A workaround for Enum which cannot expose directly.
		/// <summary>
		/// Source of database settings, GL helper, fiscal-year check, decimal rounding and
		/// persistence; PrepareForDispose sets it to null, so the object must not be used after
		/// that call.
		/// </summary>
		private ARDepositCommand myCommand;

		// These are actually copied from myDataSet.Tables for convenient/performance reason.
		private DataTable myMasterTable;
		/// <summary>
		/// Payment lines, keyed and ordered by Seq; GetValidDetailRows returns its current rows.
		/// </summary>
		private DataTable myDetailTable;
		/// <summary>
		/// Refund lines, handled in parallel with the detail table but dated by RefundDate instead
		/// of DocDate for tax purposes.
		/// </summary>
		private DataTable myRefundTable;

		/// <summary>
		/// Nesting depth of DisableColumnChanged; while it is above zero the three ColumnChanged
		/// handlers return at once and skip their script calls too.
		/// </summary>
		private int myDisableColumnChangedCounter = 0;

		/// <summary>
		/// Receives OnMasterColumnChanged, OnDetailColumnChanged, OnRefundDetailColumnChanged,
		/// OnNewDetail and OnNewRefundDetail calls from the event handlers below.
		/// </summary>
		internal ScriptObject myScriptObject;

		/// <summary>
		/// Opaque value for the caller; nothing in this class reads it.
		/// </summary>
		private object myUserData;

		/// <summary>
		/// When true, Save leaves LastModified untouched on an edited document; a New document is
		/// stamped regardless.
		/// </summary>
		private bool myKeepLastModifiedInfo = false;

		/// <summary>
		/// Read once in the constructor from the registry, falling back to the local currency code
		/// when the registry value is empty; the tax-gating properties compare it with MYR.
		/// </summary>
		private string myTaxBaseCurrencyCode;
		/// <summary>
		/// Registry switch for tax types; when false every tax-type default, clear and remap step
		/// in the handlers is skipped.
		/// </summary>
		private bool myUseTaxType;
		/// <summary>
		/// True while the detail lines' bank-charge tax types are cleared because DocDate lies
		/// before the GST start month; a later DocDate change into the allowed period uses it to
		/// decide whether to offer defaults again.
		/// </summary>
		private bool myIsClearTaxType;
		/// <summary>
		/// Refund counterpart of myIsClearTaxType, driven by RefundDate.
		/// </summary>
		private bool myIsClearRefundTaxType;
		/// <summary>
		/// Set by the ColumnChanging handler when GSTHelper reports that the old and proposed
		/// DocDate fall on different sides of a zero-rate boundary; the ColumnChanged handler
		/// consumes it and resets it.
		/// </summary>
		private bool myIsGSTZeroRateCrossDate;
		/// <summary>
		/// Refund counterpart of myIsGSTZeroRateCrossDate, set and consumed on RefundDate changes.
		/// </summary>
		private bool myIsRefundGSTZeroRateCrossDate;
		/// <summary>
		/// Looked up once in the constructor from GSTJEDocKey and not refreshed afterwards.
		/// </summary>
		private bool myHasGSTPayment;
        /// <summary>
        /// Loaded once in the constructor for this DocKey and exposed read-only.
        /// </summary>
        private DataTable myReverseGSTPaymentTable;

        /// <summary>
        /// Raised by the two Confirm methods; with no subscriber both methods return false, so no
        /// defaults are applied after a cleared period.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

		/// <summary>
		/// Requires a "Master" table with at least one row, plus "Detail" and "Refund" tables, or
		/// construction fails. The order matters: tables and handlers are in place before Action is
		/// assigned, and the clear flags are computed last because they read IsAllowRunTaxType,
		/// which needs myTaxBaseCurrencyCode and DocDate.
		/// </summary>
		internal ARDeposit(ARDepositCommand command, DataSet aDataSet, ARDepositAction action) : base(aDataSet.Tables["Master"].Rows[0]) {
			myCommand = command;
			myDataSet = aDataSet;

			// One script object per document; every handler below calls into it.
			myScriptObject = ScriptManager.CreateObject(command.DBSetting, "ARDeposit");

            CYDETOR.Data.DBRegistry db = DBRegistry.Create(command.DBSetting);
            myTaxBaseCurrencyCode = db.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty registry value means the tax base is the company's local currency.
            if (myTaxBaseCurrencyCode.Length == 0) {
                myTaxBaseCurrencyCode = command.GeneralSetting.LocalCurrencyCode;
            }
            myUseTaxType = db.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

			myMasterTable = myDataSet.Tables["Master"];
			myDetailTable = myDataSet.Tables["Detail"];
            myRefundTable = myDataSet.Tables["Refund"];
			
			// Track the ColumnChange event.
			myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);

            myRefundTable.ColumnChanged += new DataColumnChangeEventHandler(myRefundTable_ColumnChanged);
            myRefundTable.RowChanged += new DataRowChangeEventHandler(myRefundTable_RowChanged);

			// Assigning the property rather than the field runs its rate-enable logic for the
			// initial mode.
			Action = action;

            // For example, with tax types on and a DocDate before the GST start month,
            // IsAllowRunTaxType is false, so the flag starts true; moving DocDate into the allowed
            // period later triggers the confirm-and-default flow in the DocDate branch.
            myIsClearTaxType = myUseTaxType && (IsAllowRunTaxType == false);
            myIsClearRefundTaxType = myUseTaxType && (IsAllowRunRefundTaxType == false);

			// HasGSTPayment and ReverseGSTPaymentTable reflect the stored state at load time, not
			// later edits.
			myHasGSTPayment = myCommand.HasGSTPayments((long)GSTJEDocKey);
            myReverseGSTPaymentTable = myCommand.LoadReverseGSTPayments(DocKey);
		}

		#region Static members
		/// <summary>
		/// Case-insensitive check used by ImportFromDataSet; the excluded columns are keys,
		/// numbering, amounts that come from lines or later processing, forfeit and refund data,
		/// and audit stamps. For example "docno" returns false while "DebtorCode" returns true.
		/// </summary>
		public static bool CanCopyMasterField(string columnName) {
			string[] cantCopyColumns = new string[] {"DocKey", "GLTrxID", "DocNo", "DocDate", "PaymentAmt", "TransferedAmt", 
                "Outstanding", "CBKey", "Cancelled", "HasForfeit", "ForfeitedDate", "ForfeitedAmt", "ForfeitedAccNo", "HasRefund", 
                "RefundDate", "RefundDocNo", "RefundName", "RefundAmt", "RefundCBKey", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", 
                "CreatedUserID", "SourceType", "SourceKey", "PrintCount", "GSTJEDocKey"};
			// Linear scan; any column name not in the list is copyable, including names the
			// destination table lacks, which the importer then skips.
			foreach(string cantCopy in cantCopyColumns) {
				if(string.Compare(cantCopy, columnName, true) == 0) return false;
			}
			return true;
		}

		/// <summary>
		/// Keys and Seq are excluded because AddDetail assigns a fresh DtlKey, this document's
		/// DocKey and the next Seq to each imported line; BankChargeDtlKey is left for Save to
		/// allocate.
		/// </summary>
		public static bool CanCopyDetailField(string columnName) {
			string[] cantCopyColumns = new string[] {"DtlKey", "DocKey", "Seq", "BankChargeDtlKey"};
			foreach(string cantCopy in cantCopyColumns) {
				if(string.Compare(cantCopy, columnName, true) == 0) return false;
			}
			return true;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Caller-owned slot; carried along unchanged.
		/// </summary>
		public object UserData
		{
			get { return myUserData;}
			set { myUserData = value;}
		}
		public ScriptObject ScriptObject
		{
			get { return myScriptObject;}
		}

		/// <summary>
		/// The row the base record wraps, the first row of the Master table.
		/// </summary>
		public DataRow MasterRow {
			get { return myRow;}
		}

		public DataTable DataTableMaster {
			get { return myMasterTable;}
		}

		public DataTable DataTableDetail	{
			get { return myDetailTable;}
		}

        public DataTable DataTableRefund {
            get { return myRefundTable; }
        }

        // Advanced API. Do not use unless if you really know what you are doing.
        // Use advance API to get Xml string that identical the underlying dataset.
        public DataSet ARDepositDataSet {
            get { return myDataSet; }
        }

		public bool HasGSTPayment {
			get { return myHasGSTPayment; }
		}

        public DataTable ReverseGSTPaymentTable {
            get { return myReverseGSTPaymentTable; }
        }

		/// <summary>
		/// Runs a fresh Select on every read; deleted lines are not counted.
		/// </summary>
		public int DetailCount {
			get { return GetValidDetailRows().Length; }
		}

        /// <summary>
        /// Counts current refund lines; deleted ones are excluded.
        /// </summary>
        public int RefundCount {
            get { return GetValidRefundRows().Length; }
        }

		/// <summary>
		/// Every mutating call checks this first and throws in View; the setter also raises the
		/// toggle events for the two rate fields.
		/// </summary>
		public ARDepositAction Action {
			get {	return myAction;}
			set {	
				myAction = value;

				// Enable/Disable the To Home Rate and To Deposit Rate conversion TextBoxes.
				if(myAction == ARDepositAction.View) {
					EnableToHomeRate(false);
					EnableToDepositRate(false);
				}else {
					// ToHomeRate is editable only when the deposit currency differs from the local
					// currency.
					EnableToHomeRate(CurrencyCode != myCommand.GeneralSetting.LocalCurrencyCode);

					bool enableToDepositRate = false;
					// ToDepositRate is editable only when a deposit payment method is set, the GL
					// helper finds it, and its currency differs from the deposit currency; an
					// empty or unknown method leaves it disabled.
					if (DepositPaymentMethod != "") {
						DataRow row = myCommand.myGLHelper.GetPaymentMethodRow(DepositPaymentMethod);
						if (row != null) {
							enableToDepositRate = row["CurrencyCode"].ToString() != CurrencyCode;
						}
					}
					EnableToDepositRate(enableToDepositRate);
				}
			}
		}

		// Shorthand for accessing user command.
		public ARDepositCommand Command {
			get {
				return myCommand;
			}
		}

		// Keep last modified info when executing Save method.
		// Useful when copying a deposit
		public bool KeepLastModifiedInfo {
			get {return myKeepLastModifiedInfo;}
			set {myKeepLastModifiedInfo = value;}
		}

		/// <summary>
		/// Returns false only when the tax base currency is MYR, the Malaysia GST option registry
		/// value is 0, and DocDate is earlier than the first day of the GST start month; every
		/// other case returns true. The registry is queried on each read.
		/// </summary>
		public bool IsAllowRunTaxType {
			get {
				if (myTaxBaseCurrencyCode == "MYR") {
					CYDETOR.Data.DBRegistry db = DBRegistry.Create(myCommand.DBSetting);
					if (db.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
						string gstStartDate = db.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
						// An empty registry value falls back to a built-in start month in the same
						// yyyyMMdd text form.
						if (gstStartDate == "") gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
						// Only the year and month digits are read, so any stored day is dropped
						// and the cut-off is the 1st of that month; a value shorter than six
						// characters makes Substring throw.
						DateTime dtGSTStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
						return (DocDate.CompareTo(dtGSTStartDate) >= 0);
					}
				}
				return true;
			}
		}

        /// <summary>
        /// Same rule as IsAllowRunTaxType but tested against RefundDate; when RefundDate is null
        /// the check is skipped and true is returned.
        /// </summary>
        public bool IsAllowRunRefundTaxType {
            get {
                if (myTaxBaseCurrencyCode == "MYR" && RefundDate != null) {
                    CYDETOR.Data.DBRegistry db = DBRegistry.Create(myCommand.DBSetting);
                    if (db.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                        string gstStartDate = db.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                        if (gstStartDate == "") gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        DateTime dtGSTStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                        return (CYDETOR.Data.Convert.ToDateTime(RefundDate).CompareTo(dtGSTStartDate) >= 0);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Stored and returned only; nothing in this class reads it.
        /// </summary>
        private string myDocNoFormat = string.Empty;
        public string DocNoFormat {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }
        #endregion

        #region CRUD Operations
        // Allow saving a document without checking for validation. Useful
        // for saving temporary documents before an exception is thrown.
        // Use of this method is restricted and you need to obtain prior
        // permission before using it.
        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Kept for callers; CancelDocument and UncancelDocument still route through it.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            Save();
        }

		/// <summary>
		/// The checks run in a fixed order: View is refused, DocDate must pass the fiscal-year
		/// check, at least one current line must exist, and a cancelled deposit may not have a
		/// positive transferred amount. Each line is then normalised and validated, the tax audit
		/// is confirmed, and the data is saved. An exception part way through leaves earlier lines
		/// already normalised in memory and the document still in its editing mode.
		/// </summary>
		public void Save() {
			if(Action == ARDepositAction.View) {
				throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotSaveReadOnlyARDeposit));
			}

			myCommand.myFiscalYear.CheckTransactionDate(DocDate, "ARDeposit", myCommand.DBSetting);

			if(DetailCount == 0) {
				throw new NoDetailRecordFoundException();
			}

			if(Cancelled && (TransferedAmount > Decimal.Zero)) {
				throw new CancelTransferedDepositException(DocNo);
			}

            // The tax base currency is read again here rather than taken from
            // myTaxBaseCurrencyCode.
            CYDETOR.Data.DBRegistry db = DBRegistry.Create(myCommand.DBSetting);
            bool allowDefault = true, allowDefaultRefund = true;
            string taxBaseCurrencyCode = db.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
            }
			if (taxBaseCurrencyCode == "MYR") {
				CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);
				if (dbReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
					string gstStartDate = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
					if (gstStartDate == "") gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
					DateTime dtGSTStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
					// allowDefault and allowDefaultRefund become false only under the same MYR
					// rule as the IsAllowRun properties; they are used only to relax
					// MustSpecifyTaxType. For example, with UseTaxType and MustSpecifyTaxType on
					// and DocDate before the start month, a line with BankCharge 5 and no tax type
					// passes; on or after the start month it throws.
					allowDefault = (this.DocDate.CompareTo(dtGSTStartDate) >= 0);
                    if (this.RefundDate != null)
                        allowDefaultRefund = (CYDETOR.Data.Convert.ToDateTime(this.RefundDate).CompareTo(dtGSTStartDate) >= 0);
				}
			}

            // The write happens only if this flag ends up true. It starts from the master row
            // state and any deleted lines, and each loop below raises it when the normalising
            // steps or an earlier edit left a line changed.
            bool needUpdateTaxAudit = (this.myRow.RowState != DataRowState.Unchanged)
                || myDetailTable.GetChanges(DataRowState.Deleted) != null
                || myRefundTable.GetChanges(DataRowState.Deleted) != null;

            // Lines are visited in Seq order, so the first failing line in that order decides the
            // exception.
            foreach (DataRow dataRow in GetValidDetailRows())
            {
                if (dataRow["PaymentMethod"] == DBNull.Value) {
                    throw new NullPaymentMethodException();
                }

                // An unknown payment method code raises a missing-master-data error naming the
                // detail table.
                PaymentMethodEntity paymentMethod = myCommand.myGLHelper.GetPaymentMethodEntity(dataRow["PaymentMethod"].ToString());
                if (paymentMethod == null) {
                    throw new MissingMasterDataException("PaymentMethod", "ARDepositDTL");
                }

                // ToBankRate is forced to 1 when the method's currency is the deposit currency, or
                // to ToHomeRate when it is the local currency; a third currency keeps its stored
                // rate. Example: a USD deposit with ToHomeRate 4.2 and a local-currency method
                // whose line holds 4.0 is rewritten to 4.2.
                if (paymentMethod.CurrencyCode.ToString() == this.CurrencyCode && Convert.ToDecimal(dataRow["ToBankRate"]) != 1m )
                {
                    dataRow["ToBankRate"] = 1;
                }
                else if (paymentMethod.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode && Convert.ToDecimal(dataRow["ToBankRate"]) != this.ToHomeRate)
                {
                    dataRow["ToBankRate"] = this.ToHomeRate;
                }

                // Checked after normalisation, so only rates of third-currency methods can still
                // be zero or negative here.
                if (Convert.ToDecimal(dataRow["ToBankRate"]) <= 0)
                {
                    throw new ZeroNegativeCurrencyRateException("'To Bank Currency Rate'");
                }

                // A line marked IsRCHQ needs an RCHQDate; an unmarked line has its date cleared so
                // no stale date is saved.
                if (Convert.TextToBoolean(dataRow["IsRCHQ"]))
                {
                    if (dataRow["RCHQDate"] == DBNull.Value)
                    {
                        throw new NullRCHQDateException();
                    }
                }
                else
                {
                    dataRow["RCHQDate"] = DBNull.Value;
                }

                decimal bankCharge = Convert.ToDecimal(dataRow["BankCharge"]);
                if (bankCharge < 0)
                {
                    throw new NegativeBankChargeException();
                }

                // The largest allowed bank charge is the payment converted into the method's
                // currency and rounded: PaymentAmt 100 at ToBankRate 4.2 gives 420.00, so a
                // BankCharge of 420.01 throws.
                decimal bankCharge2 = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(dataRow["PaymentAmt"])
                    * Convert.ToDecimal(dataRow["ToBankRate"]));
                if (bankCharge > bankCharge2)
                {
                    throw new BankChargeGreaterThanPaymentAmountException();
                }

                // Tax rules per line: the tax must lie between zero and the bank charge, and a
                // non-zero tax needs a tax type.
                string bankChargeTaxType = dataRow["BankChargeTaxType"].ToString();
                decimal bankChargeTax = Convert.ToDecimal(dataRow["BankChargeTax"]);
                if (bankChargeTax < 0) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxSmallerThanZero));
                }
                if (bankChargeTax > bankCharge) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxLargerThanBankCharge));
                }
                if (bankChargeTaxType.Length == 0 && bankChargeTax != Decimal.Zero) {
                    throw new AppException(Localizer.GetString(ARDepositString.UnableSetTaxWithoutBankChargeTaxTypeInDtl));
                }
                if (db.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && 
                    db.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType()) &&
                    allowDefault && bankChargeTaxType.Length == 0 && bankCharge != Decimal.Zero) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxTypeMustBeSelected));
                }
                // The charge including its tax decides below whether the line needs its own
                // bank-charge key.
                if (bankChargeTaxType.Length > 0 && bankChargeTax > Decimal.Zero)
                    bankCharge += bankChargeTax;

                // A key is drawn from the global counter only once: for a positive charge, a
                // method that does not merge bank-charge transactions, and a line without a key. A
                // key already present is kept even if the charge later drops to zero.
                if (bankCharge > Decimal.Zero && !paymentMethod.MergeBankChargeTrans && dataRow["BankChargeDtlKey"] == DBNull.Value)
                {
                    var id = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    dataRow["BankChargeDtlKey"] = id;
                }

                // Commits pending edits so the RowState test below sees whether normalisation
                // changed the line.
                dataRow.EndEdit();
                if (!needUpdateTaxAudit && dataRow.RowState != DataRowState.Unchanged) needUpdateTaxAudit = true;
            }

            // Mirrors the detail loop for refund lines, using allowDefaultRefund and naming the
            // refund table in the missing-data error; here EndEdit is called before the RCHQ step
            // rather than at the end.
            foreach (DataRow dataRow in GetValidRefundRows()) {
                if (dataRow["PaymentMethod"] == DBNull.Value) {
                    throw new NullPaymentMethodException();
                }
                PaymentMethodEntity paymentMethod = myCommand.myGLHelper.GetPaymentMethodEntity(dataRow["PaymentMethod"].ToString());
                if (paymentMethod == null) {
                    throw new MissingMasterDataException("PaymentMethod", "ARRefundDepositDTL");
                }
                if (paymentMethod.CurrencyCode.ToString() == this.CurrencyCode && Convert.ToDecimal(dataRow["ToBankRate"]) != 1m) {
                    dataRow["ToBankRate"] = 1m;
                }
                else if (paymentMethod.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode && Convert.ToDecimal(dataRow["ToBankRate"]) != this.ToHomeRate) {
                    dataRow["ToBankRate"] = this.ToHomeRate;
                }
                if (Convert.ToDecimal(dataRow["ToBankRate"]) <= 0m) {
                    throw new ZeroNegativeCurrencyRateException("'To Bank Currency Rate'");
                }
                dataRow.EndEdit();

                if (Convert.TextToBoolean(dataRow["IsRCHQ"])) {
                    if (dataRow["RCHQDate"] == DBNull.Value) {
                        throw new NullRCHQDateException();
                    }
                }
                else {
                    dataRow["RCHQDate"] = DBNull.Value;
                }

                decimal bankCharge = Convert.ToDecimal(dataRow["BankCharge"]);
                if (bankCharge < decimal.Zero) {
                    throw new NegativeBankChargeException();
                }
                decimal bankCharge2 = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(dataRow["PaymentAmt"])
                    * Convert.ToDecimal(dataRow["ToBankRate"]));
                if (bankCharge > bankCharge2) {
                    throw new BankChargeGreaterThanPaymentAmountException();
                }
                string bankChargeTaxType = dataRow["BankChargeTaxType"].ToString();
                decimal bankChargeTax = Convert.ToDecimal(dataRow["BankChargeTax"]);
                if (bankChargeTax < 0) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxSmallerThanZero));
                }
                if (bankChargeTax > bankCharge) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxLargerThanBankCharge));
                }
                if (bankChargeTaxType.Length == 0 && bankChargeTax != Decimal.Zero) {
                    throw new AppException(Localizer.GetString(ARDepositString.UnableSetTaxWithoutBankChargeTaxTypeInDtl));
                }
                if (db.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) &&
                    db.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType()) &&
                    allowDefaultRefund && bankChargeTaxType.Length == 0 && bankCharge != Decimal.Zero) {
                    throw new AppException(Localizer.GetString(ARDepositString.BankChargeTaxTypeMustBeSelected));
                }
                if (bankChargeTaxType.Length > 0 && bankChargeTax > Decimal.Zero)
                    bankCharge += bankChargeTax;

                if (bankCharge > Decimal.Zero && !paymentMethod.MergeBankChargeTrans && dataRow["BankChargeDtlKey"] == DBNull.Value) {
                    var id = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    dataRow["BankChargeDtlKey"] = id;
                }

                if (!needUpdateTaxAudit && dataRow.RowState != DataRowState.Unchanged) needUpdateTaxAudit = true;
            }

            // When nothing changed, no audit is shown and nothing is written, but the document
            // still returns to View.
            if (needUpdateTaxAudit) {
                #region Show tax revise document if required.
                // Tax-trans audits are built from the current dataset by the command's deposit and
                // refund builders and merged by TaxTransCommand; a merged detail table with rows
                // is shown through the command's confirmation event along with its severity.
                CYDETOR.TelroNex.Tax.TaxTransAudit oldTaxTransAudit = myCommand.GetDepositTaxTrans(this.ARDepositDataSet, myCommand.DBSetting).GetTaxTransAudit();
                CYDETOR.TelroNex.Tax.TaxTransAudit newTaxTransAudit = myCommand.GetDepositRefundTaxTrans(this.ARDepositDataSet, myCommand.DBSetting).GetTaxTransAudit();

                CYDETOR.TelroNex.Tax.TaxTransAudit mergeTaxTransAudit = TaxTransCommand.Create(myCommand.DBSetting).MergeTaxTransAudit(oldTaxTransAudit, newTaxTransAudit);

                DataTable taxTransAuditDtlTable = mergeTaxTransAudit.TaxTransAuditDtlTable;
                TaxTransSeverity severity = mergeTaxTransAudit.TaxTransSeverity;

                if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
                    if (myCommand.DoConfirmChangeTaxTransFormEvent(taxTransAuditDtlTable, severity) == false) {
                        // Declining the confirmation aborts the save and leaves the document in
                        // its editing mode.
                        throw new AbortException();
                    }
                }
                #endregion

                // A New document is always stamped; an edited one is stamped unless
                // KeepLastModifiedInfo is set. The time comes from the database server.
                if (myKeepLastModifiedInfo == false || Action == ARDepositAction.New) {
                    // Update the last modified date
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }

                myRow.EndEdit();
                // Persisted under the current login user, not under any userID passed to the
                // obsolete overload.
                myCommand.SaveData(this, myCommand.UserAuthentication.LoginUserID);		
            }
            Action = ARDepositAction.View;
        }
		
		/// <summary>
		/// RejectChanges rolls back every table in the DataSet to its last accepted state,
		/// including added and deleted lines, then the document returns to View.
		/// </summary>
		public void Cancel() {
			if(Action == ARDepositAction.View) {
				throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotCancelReadOnlyARDeposit));
			}

			this.myDataSet.RejectChanges();
			Action = ARDepositAction.View;
		}

		/// <summary>
		/// Only a document in View can enter Edit, and only if DocDate still passes the fiscal-year
		/// check; a failed check leaves it in View.
		/// </summary>
		public void Edit() {
			if(Action == ARDepositAction.View) {
				// Check transaction date prior to editing to ensure the document can really
				// be edited on date of DocDate
				myCommand.myFiscalYear.CheckTransactionDate(DocDate, "ARDeposit", myCommand.DBSetting);
				Action = ARDepositAction.Edit;
			}
			else {
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Removes the stored document by DocKey through the command; the in-memory tables are left
		/// as they are.
		/// </summary>
		public void Delete() {
			if(Action == ARDepositAction.View) {
				myCommand.Delete(DocKey);
			}
			else {
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Runs Edit, sets Cancelled and saves; on any failure, including the fiscal-year check or
		/// the transferred-amount rule in Save, the flag is written back and the document is put in
		/// View before the exception is rethrown. Only the flag is restored; values Save already
		/// normalised stay in memory.
		/// </summary>
		public void CancelDocument(string userID) {
			if(Action == ARDepositAction.View) {
				try {
					Edit();
					myRow["Cancelled"] = Convert.BooleanToText(true);
					Save(userID);
				}catch(Exception) {
					myRow["Cancelled"] = Convert.BooleanToText(false);
					Action = ARDepositAction.View;
					throw;
				}
			}else {
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Mirror of CancelDocument; on failure Cancelled is set back to true and the document
		/// returns to View.
		/// </summary>
		public void UncancelDocument(string userID) {
			if(Action == ARDepositAction.View) {
				try {
					Edit();
					myRow["Cancelled"] = Convert.BooleanToText(false);
					Save(userID);
				}catch(Exception) {
					myRow["Cancelled"] = Convert.BooleanToText(true);
					Action = ARDepositAction.View;
					throw;
				}
			}else {
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
			}
		}
		#endregion

		#region Implementation of IImportExport
		/// <summary>
		/// Writes the whole DataSet with its schema so ImportFromXml can restore column types.
		/// </summary>
		public string ExportAsXml() {
			StringWriter writer = new StringWriter();
			myDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
			return writer.ToString();
		}

		/// <summary>
		/// Reads the XML into a new DataSet, inferring a schema if none is embedded, then applies
		/// it like ImportFromDataSet.
		/// </summary>
		public void ImportFromXml(string xmlString, bool wholeDocument) {
			DataSet newDataSet = new DataSet();
			StringReader reader = new StringReader(xmlString);
			newDataSet.ReadXml(reader, XmlReadMode.Auto);

			ImportFromDataSet(newDataSet, wholeDocument);
		}

		/// <summary>
		/// Acts only when the first table is named "Master"; otherwise nothing is copied. The
		/// second table, whatever its name, is taken as detail lines, and further tables such as
		/// refunds are ignored.
		/// </summary>
		public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument) {
			if(Action == ARDepositAction.View) {
				throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotImportIntoReadOnlyARDeposit));
			}

			if(newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master") {
				if(wholeDocument) {
					#region whole document copy, so copy the master...
					// Only the first source master row is used, and only columns allowed by
					// CanCopyMasterField that also exist here.
					myMasterTable.BeginLoadData();
					try {
						DataTable dtbl = newDataSet.Tables[0];
						DataRow dataRow = dtbl.Rows[0];

						foreach(DataColumn dataColumn in dtbl.Columns) {
							if(CanCopyMasterField(dataColumn.ColumnName)) {
								int columnIndex = myMasterTable.Columns.IndexOf(dataColumn.ColumnName);
								if(columnIndex >= 0) {
									myRow[columnIndex] = dataRow[dataColumn];
								}
							}// if(CanCopyMasterField(dataColumn.ColumnName)) {
						}// foreach(DataColumn dataColumn in dtbl.Columns) {
					}finally {
						myMasterTable.EndLoadData();
					}
					#endregion
				}// if(wholeDocument) {

				#region Detail copy...
				// Source lines are read in Seq order when a Seq column exists, else in table
				// order.
				if(newDataSet.Tables.Count > 1) {
					DataTable sourceDTL = newDataSet.Tables[1];
					DataView dataView = new DataView(sourceDTL);

					// Sort by seq before loading
					if(sourceDTL.Columns.IndexOf("Seq") >= 0) dataView.Sort = "Seq";

					// With the handlers unhooked, per-line bank-charge and tax recalculation does
					// not run for imported values; EndLoadData recomputes PaymentAmt once.
					// Example: lines of 100, 50 and an RCHQ line of 25 leave PaymentAmt at 150.
					this.BeginLoadData();
					try {
						for(int i = 0; i < dataView.Count; i++) {
							DataRowView sourceRow = dataView[i];
							DataRow destRow = null;

							foreach(DataColumn columnFrom in sourceDTL.Columns) {
								if(CanCopyDetailField(columnFrom.ColumnName)) {
									int columnIndex = myDetailTable.Columns.IndexOf(columnFrom.ColumnName);
									if(columnIndex >= 0) {
										if(destRow == null) {
											// Create a new detail row only if there is some fields needed to copy.
											destRow =  this.AddDetail().Row;
										}
										destRow[columnIndex] = sourceRow[columnFrom.ColumnName];
									}// if(columnIndex >= 0) {
								}// if(CanCopyDetailField(columnFrom.ColumnName)) {
							}// foreach(DataColumn columnFrom in sourceDTL.Columns) {
						}// for(int i = 0; i < dataView.Count; i++) {
					}finally {
						this.EndLoadData();
					}
				}// if(newDataSet.Tables.Count > 1) {
				#endregion
			}//if(newDataSet.Tables.Count > 0...
		}
		#endregion

		#region Implementation of BeginLoadData() and EndLoadData()
		/// <summary>
		/// Unhooks the master and detail ColumnChanged handlers and the master ColumnChanging
		/// handler; refund handlers stay attached. Calls must pair one-to-one with EndLoadData,
		/// because each EndLoadData subscribes the handlers again.
		/// </summary>
		void BeginLoadData() {
			myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myMasterTable.BeginLoadData();
			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}

		/// <summary>
		/// Handlers are re-attached after EndLoadData so the load itself raises no recalculation;
		/// CalculatePaymentDetails then brings PaymentAmt, and through the master handler
		/// Outstanding, up to date.
		/// </summary>
		void EndLoadData() {
			myMasterTable.EndLoadData();
			myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			CalculatePaymentDetails();
		}
		#endregion

		/// <summary>
		/// Current rows only, sorted by Seq; index-based detail methods use this order, and an
		/// empty table gives an empty array.
		/// </summary>
		public DataRow[] GetValidDetailRows() {
			return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
		}

        public DataRow[] GetValidRefundRows()
        {
            return myRefundTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

		// Toggle the To Home Rate enable/disable property.
		internal event ToggleEnableEventHandler ToggleToHomeRate;
		/// <summary>
		/// Does nothing when no form has subscribed.
		/// </summary>
		void EnableToHomeRate(bool enable) {
			if(ToggleToHomeRate != null) ToggleToHomeRate(enable);
		}

        // Toggle the To Deposit Rate enable/disable property.
        internal event ToggleEnableEventHandler ToggleToDepositRate;
        void EnableToDepositRate(bool enable) {
            if (ToggleToDepositRate != null) ToggleToDepositRate(enable);
        }
		
		// Call before the object discarded to release memory used.
		public void PrepareForDispose() {
			myCommand = null;

			// Break the event chain.
			myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
            myRefundTable.ColumnChanged -= new DataColumnChangeEventHandler(myRefundTable_ColumnChanged);
			
			myMasterTable.Clear();
			myDetailTable.Clear();
            myRefundTable.Clear();

			myMasterTable.PrimaryKey = null;
			myMasterTable.Columns.Clear();
			myDetailTable.PrimaryKey = null;
			myDetailTable.Columns.Clear();
            myRefundTable.PrimaryKey = null;
            myRefundTable.Columns.Clear();
		}

		/// <summary>
		/// Without a ShadowMaster table there is nothing to compare, so the result is false even
		/// after edits. Any pending change on detail or refund lines, deletions included, counts;
		/// the master is judged by comparing its contents with ShadowMaster rather than by
		/// RowState.
		/// </summary>
		public bool IsModified() {
			if(myDataSet.Tables.IndexOf("ShadowMaster") < 0) return false;

			if(myDetailTable.GetChanges() != null) {
				return true;
			}
            if (myRefundTable.GetChanges() != null) {
                return true;
            }

			DataTable master = myDataSet.Tables["Master"];
			DataTable shadowMaster = myDataSet.Tables["ShadowMaster"];
			return !DataTableHelper.IsTablesEqual(master, shadowMaster);
		}

        // Add refund detail
        public ARDepositRefundDetail AddRefundDetail() {
            if (Action == ARDepositAction.View) {
                throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
            }
            int lastSeq = GetLastRefundDetailSeq();
            int newSeq = lastSeq + 1;

            return InternalAddRefundDetail(newSeq);
        }

        // Edit refund detail
        // index is base on zero index
        public ARDepositRefundDetail EditRefundDetail(int index) {
            if (Action == ARDepositAction.View) {
                throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
            }
            DataRow[] rowsToEdit = this.GetValidRefundRows();
            if (index >= 0 && index < rowsToEdit.Length) {
                DataView dataView = new DataView(myRefundTable);
                dataView.Sort = "Seq";
                DataRow row = dataView[index].Row;
                return new ARDepositRefundDetail(myCommand.DBSetting, row);
            }
            else {
                return null;
            }
        }

        // Delete refund detail
        // index is base on zero index
        public bool DeleteRefundDetail(int index) {
            if (Action == ARDepositAction.View) {
                throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
            }
            DataRow[] rowsToDelete = this.GetValidRefundRows();
            if (index >= 0 && index < rowsToDelete.Length) {
                DataView dataView = new DataView(myRefundTable);
                dataView.Sort = "Seq";
                DataRow rowToDelete = dataView[index].Row;
                rowToDelete.Delete();
                return true;
            }
            else {
                return false;
            }
        }

        // Clear refund detail
        public void ClearRefundDetails() {
            if (myAction == ARDepositAction.View) {
                throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
            }
            DataRow[] rowsToDelete = this.GetValidRefundRows();
            foreach (DataRow row in rowsToDelete) {
                row.Delete();
            }
        }

        // Internal method called by AddRefundDetail() to create a new ARDepositRefundDetail.
        private ARDepositRefundDetail InternalAddRefundDetail(int seq) {
            DataRow row = myRefundTable.NewRow();
            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            row["PaymentMethod"] = "";
            row["IsRCHQ"] = "F";
            row["ToBankRate"] = 1.0d;
            row["BankChargeProjNo"] = myCommand.UserAuthentication.DefaultProject;
            row["BankChargeDeptNo"] = myCommand.UserAuthentication.DefaultDepartment;
            row.EndEdit();
            myRefundTable.Rows.Add(row);
            return new ARDepositRefundDetail(myCommand.DBSetting, row);
        }

		// Add a detail record.
		public ARDepositDetail AddDetail() {
			if(Action == ARDepositAction.View) {
				throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
			}

			int lastSeq = GetLastDetailSeq();
			int newSeq = lastSeq + 1;

			return InternalAddDetail(newSeq);
		}

		// Insert a detail record before the specified index.
		public ARDepositDetail InsertDetailBefore(int index) {
			if(Action == ARDepositAction.View) {
				throw new Exception(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_CannotEditReadOnlyARDeposit));
			}

			int newSeq = SeqUtils.GetNewSeqAtThisIndex(index , GetValidDetailRows());

			return InternalAddDetail(newSeq);
		}

		// Edit a detail record. Return null if the index is larger than the rows count.
		public ARDepositDetail EditDetail(int index) {
			if(Action == ARDepositAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}

			DataRow[] rowsToEdit = this.GetValidDetailRows();

			if((index >= 0) && (index < rowsToEdit.Length)) {
				return new ARDepositDetail(rowsToEdit[index]);
			}else {
				return null;
			}
		}

		// Edit a detail record given the DtlKey. Return null if the DtlKey not found.
		public ARDepositDetail EditDetail(long dtlKey) {
			if(myAction == ARDepositAction.View) {
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}

			DataRow dataRow = myDetailTable.Rows.Find(dtlKey);
			if(dataRow == null) {
				return null;
			}else {
				if(dataRow.RowState == DataRowState.Deleted) {
					throw new InvalidOperationException("Cannot edit a deleted detail record.");
				}
				return new ARDepositDetail(dataRow);
			}
		}

		// Delete detail record. Return true if the index within range, otherwise false.
		public bool DeleteDetail(int index) {
			if(Action == ARDepositAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}

			DataRow[] rowsToDelete = this.GetValidDetailRows();

			if((index >= 0) && (index < rowsToDelete.Length)) {
				rowsToDelete[index].Delete();
				return true;
			}else {
				return false;
			}
		}

		// Delete detail record. Return true if the DtlKey is found and deleted, otherwise false.
		public bool DeleteDetail(long dtlKey) {
			if(myAction == ARDepositAction.View) {
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}

			DataRow dataRow = myDetailTable.Rows.Find(dtlKey);
			if(dataRow == null) return false;
			if(dataRow.RowState == DataRowState.Deleted) return false;

			dataRow.Delete();
			return true;
		}

		// Clear all detail.
		public void ClearDetails() {
			if(myAction == ARDepositAction.View) {
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
			}

			DataRow[] rowsToDelete = this.GetValidDetailRows();
			foreach(DataRow dataRow in rowsToDelete) {
				dataRow.Delete();
			}
		}

		// Internal method called by AddDetail() and InsertDetailBefore() to create a new ARDepositDetail.
		private ARDepositDetail InternalAddDetail(int seq) {
			DataRow dataRow = myDetailTable.NewRow();
			CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);

			dataRow["DtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			dataRow["DocKey"] = myRow["DocKey"];
			dataRow["Seq"] = seq;
			dataRow["PaymentMethod"] = "";
			dataRow["ToBankRate"] = 1;
			dataRow["IsRCHQ"] = Convert.BooleanToText(false);
			dataRow["BankChargeProjNo"] = myCommand.UserAuthentication.DefaultProject;
			dataRow["BankChargeDeptNo"] = myCommand.UserAuthentication.DefaultDepartment;

			dataRow.EndEdit();
			myDetailTable.Rows.Add(dataRow);

			return new ARDepositDetail(dataRow);
		}

        /// <summary>
        /// Returns true only when tax types are on and allowed for DocDate, at least one line
        /// exists, the tax base is MYR with the Malaysia GST option at 0, and a subscriber answers
        /// true; every other path returns false.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode() {
            if (!myUseTaxType || !IsAllowRunTaxType) {
                return false;
            }
            if (DetailCount == 0) {
                return false;
            }
            if (myTaxBaseCurrencyCode == "MYR") {
                CYDETOR.Data.DBRegistry db = DBRegistry.Create(myCommand.DBSetting);
                if (db.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    if (this.ConfirmApplyDefaultTaxCodeEvent != null)
                        return this.ConfirmApplyDefaultTaxCodeEvent();
                }
            }
            return false;
        }

        /// <summary>
        /// Same gating over refund lines and RefundDate, asking through the same event as the
        /// detail version.
        /// </summary>
        public bool ConfirmApplyDefaultRefundTaxCode() {
            if (!myUseTaxType || !IsAllowRunRefundTaxType) {
                return false;
            }
            if (RefundCount == 0) {
                return false;
            }
            if (myTaxBaseCurrencyCode == "MYR") {
                CYDETOR.Data.DBRegistry db = DBRegistry.Create(myCommand.DBSetting);
                if (db.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    if (this.ConfirmApplyDefaultTaxCodeEvent != null)
                        return this.ConfirmApplyDefaultTaxCodeEvent();
                }
            }
            return false;
        }

		#region Implementation of DataTable events handling
		/// <summary>
		/// Outstanding = PaymentAmt - RefundAmt - TransferedAmt - ForfeitedAmt; for example 1000 -
		/// 200 - 300 - 100 = 400.
		/// </summary>
		private void CalculateOutstandingAmount()
		{
			this.myRow["Outstanding"] = this.PaymentAmount - this.RefundAmount - this.TransferedAmount - this.ForfeitedAmount;
			this.myRow.EndEdit();
		}

		/// <summary>
		/// Runs before the new value lands, the only point where the old and proposed dates are
		/// both known; it does nothing when either is empty or tax types are off.
		/// </summary>
		private void myMasterTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
			if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0) {
				if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value) {
					if (myUseTaxType) {
						DateTime dt1 = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
						DateTime dt2 = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
						myIsGSTZeroRateCrossDate = TelroNex.GSTHelper.IsGSTZeroRateCrossDate(myCommand.DBSetting, dt1, dt2);
					}
				}
			}
            else if (string.Compare(e.Column.ColumnName, "RefundDate", true) == 0) {
                if (e.Row["RefundDate"] != null && e.Row["RefundDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value) {
                    if (myUseTaxType) {
                        DateTime dt1 = CYDETOR.Data.Convert.ToDateTime(e.Row["RefundDate"]);
                        DateTime dt2 = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
                        myIsRefundGSTZeroRateCrossDate = TelroNex.GSTHelper.IsGSTZeroRateCrossDate(myCommand.DBSetting, dt1, dt2);
                    }
                }
            }
		}

		/// <summary>
		/// Writes made here to e.Row are not suppressed, so they re-enter this handler and chain.
		/// For example a DebtorCode change sets CurrencyCode, which looks up ToHomeRate, which in
		/// turn rewrites line ToBankRate values. Every change that passes the counter ends with the
		/// script call at the bottom.
		/// </summary>
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if(IsColumnChangedDisable()) return;

			#region CurrencyCode / DepositPaymentMethod column is changed, so recalculate the deposit rate.
			if(string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 || string.Compare(e.Column.ColumnName, "DepositPaymentMethod", true) == 0)
			{
				// An empty currency code skips the rate lookups entirely.
				if(e.Row["CurrencyCode"].ToString() != "") {
					Currency currency = Currency.Create(myCommand.myDBSetting);
					// The home rate is the bank buy rate at DocDate; setting it runs the
					// ToHomeRate branch for the lines.
					e.Row["ToHomeRate"] = currency.GetBankBuyRate(e.Row["CurrencyCode"].ToString(), this.DocDate);

					// Enable/Disable ToHomeRate TextBox if the deposit currency is not the home currency.
					EnableToHomeRate(e.Row["CurrencyCode"].ToString() != myCommand.GeneralSetting.LocalCurrencyCode);

                    // Update the To Deposit Rate if Deposit Payment Method is not empty
                    if (e.Row["DepositPaymentMethod"].ToString() != "") {
                        DataRow row = myCommand.myGLHelper.GetPaymentMethodRow(e.Row["DepositPaymentMethod"].ToString());
                        if (row != null) {
                            string curr = row["CurrencyCode"].ToString();
                            // The deposit rate converts from the deposit currency to the deposit
                            // payment method's currency at DocDate; an unknown method leaves the
                            // rate as it was.
                            e.Row["ToDepositRate"] = currency.GetBankBuyCurrencyToCurrency(e.Row["CurrencyCode"].ToString(), curr, DocDate);
                            // Enable/Disable ToDepositRate TextBox if the payment method currency is not the deposit currency
                            EnableToDepositRate(curr != this.CurrencyCode);
                        }//if (row != null) {
                    }
					e.Row.EndEdit();
				}//if(e.Row["CurrencyCode"].ToString() != "") {
			} // if(string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 || string.Compare(e.Column.ColumnName, "DepositPaymentMethod", true) == 0)
			#endregion

			#region Recalc the ToBankRate in every detail when the ToHomeRate has been changed.
			// Have not add PaymentMethodChanged events, so need to check whether need calc exchange rate again.
			else if(string.Compare(e.Column.ColumnName, "ToHomeRate", true) == 0) {
                // Update the To Deposit Rate if Deposit Payment Method currency is home currency
                if (e.Row["DepositPaymentMethod"].ToString() != "") {
                    DataRow row = myCommand.myGLHelper.GetPaymentMethodRow(e.Row["DepositPaymentMethod"].ToString());
                    if (row != null) {
                        if (row["CurrencyCode"].ToString() == myCommand.GeneralSetting.LocalCurrencyCode) {
                            e.Row["ToDepositRate"] = e.Row["ToHomeRate"];
                        }
                    }//if (row != null) {
                }

				foreach (DataRow row in GetValidDetailRows())
				{
					DataRow paymentMethodRow = myCommand.myGLHelper.GetPaymentMethodRow(row["PaymentMethod"].ToString());
					if (paymentMethodRow != null)
					{
						string pMethodCurrencyCode = paymentMethodRow["CurrencyCode"].ToString();
						if (pMethodCurrencyCode == this.CurrencyCode)
						{
							row["ToBankRate"] = 1;
							row.EndEdit();
						}
						else if (pMethodCurrencyCode == myCommand.GeneralSetting.LocalCurrencyCode)
						{
							row["ToBankRate"] = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
							row.EndEdit();
						}
					}
				}

                foreach (DataRow row in GetValidRefundRows()) {
                    DataRow paymentMethodRow = myCommand.myGLHelper.GetPaymentMethodRow(row["PaymentMethod"].ToString());
                    if (paymentMethodRow != null) {
                        string pMethodCurrencyCode = paymentMethodRow["CurrencyCode"].ToString();
                        if (pMethodCurrencyCode == this.CurrencyCode) {
                            row["ToBankRate"] = 1;
                            row.EndEdit();
                        }
                        else if (pMethodCurrencyCode == myCommand.GeneralSetting.LocalCurrencyCode) {
                            row["ToBankRate"] = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                            row.EndEdit();
                        }
                    }
                }
			} //else if(string.Compare(e.Column.ColumnName, "ToHomeRate", true) == 0) {
			#endregion
            
            #region DebtorCode Changed
            else if (string.Compare(e.Column.ColumnName, "DebtorCode", true) == 0) {
                DataRow debtorRow = myCommand.LoadDebtorDetailData(e.Row["DebtorCode"].ToString());
                if (debtorRow != null) {
                    e.Row["DebtorName"] = debtorRow["CompanyName"];
                    e.Row["InvAddr1"] = debtorRow["Address1"];
                    e.Row["InvAddr2"] = debtorRow["Address2"];
                    e.Row["InvAddr3"] = debtorRow["Address3"];
                    e.Row["InvAddr4"] = debtorRow["Address4"];
                    e.Row["Phone1"] = debtorRow["Phone1"];
                    e.Row["Fax1"] = debtorRow["Fax1"];
                    e.Row["Attention"] = debtorRow["Attention"];
                    e.Row["CurrencyCode"] = debtorRow["CurrencyCode"];

                    e.Row.EndEdit();
                }
            } //else if (string.Compare(e.Column.ColumnName, "DebtorCode", true) == 0) {
            #endregion

            #region OS fields recalculation triggers
            else if (string.Compare(e.Column.ColumnName, "HasRefund", true) == 0) {
                this.CalculateRefundDetails();
            }
			else if(string.Compare(e.Column.ColumnName, "HasForfeit", true) == 0) {
				if(!HasForfeited && ForfeitedAmount != Decimal.Zero) {
					e.Row["ForfeitedAmt"] = 0;
				}
			}
			else if(string.Compare(e.Column.ColumnName, "ForfeitedAmt", true) == 0
				|| string.Compare(e.Column.ColumnName, "RefundAmt", true) == 0
                || string.Compare(e.Column.ColumnName, "TransferedAmt", true) == 0
                || string.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0)
			{
				CalculateOutstandingAmount();
			}
            else if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0) {
                if (myUseTaxType) {
                    if (!IsAllowRunTaxType) {
                        foreach (DataRow row in GetValidDetailRows()) {
                            row["BankChargeTaxType"] = DBNull.Value;
                            row.EndEdit();
                        }
                        myIsClearTaxType = true;
                    }
                    else if (myIsClearTaxType || myIsGSTZeroRateCrossDate) {
                        if ((myIsClearTaxType && this.ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType)
                            UpdateAllDetailBankChargeTaxType(myIsClearTaxType);
                        myIsClearTaxType = false;
                        myIsGSTZeroRateCrossDate = false;
                    }
                }
            } //else if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0) {
            else if (string.Compare(e.Column.ColumnName, "RefundDate", true) == 0) {
                if (myUseTaxType) {
                    if (!IsAllowRunRefundTaxType) {
                        foreach (DataRow row in GetValidRefundRows()) {
                            row["BankChargeTaxType"] = DBNull.Value;
                            row.EndEdit();
                        }
                        myIsClearRefundTaxType = true;
                    }
                    else if (myIsClearRefundTaxType || myIsRefundGSTZeroRateCrossDate) {
                        if ((myIsClearRefundTaxType && this.ConfirmApplyDefaultRefundTaxCode()) || !myIsClearRefundTaxType)
                            UpdateAllRefundBankChargeTaxType(myIsClearRefundTaxType);
                        myIsClearRefundTaxType = false;
                        myIsRefundGSTZeroRateCrossDate = false;
                    }
                }

            }
            #endregion
            // Runs after every master change not suppressed by the counter, including changes this
            // handler made itself.
            ARDepositMasterColumnChangedEventArgs eventArgs = new ARDepositMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// Sums PaymentAmt over current lines not marked IsRCHQ: lines of 100, 50 (RCHQ) and 25
		/// give 125. Writing the master PaymentAmt then recalculates Outstanding through the master
		/// handler.
		/// </summary>
		public void CalculatePaymentDetails() {
			decimal payment = new decimal();
			foreach (DataRow row in GetValidDetailRows()) {
				if (!CYDETOR.Data.Convert.TextToBoolean(row["IsRCHQ"].ToString())) {
					payment += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
				}
			}
			myRow["PaymentAmt"] = payment;
			myRow.EndEdit();
		}

        /// <summary>
        /// Same sum over refund lines, but the total is 0 whenever HasRefund is off, whatever the
        /// lines hold.
        /// </summary>
        public void CalculateRefundDetails() {
            decimal refund = new decimal();
            if (HasRefund) {
                foreach (DataRow row in GetValidRefundRows()) {
                    if (!CYDETOR.Data.Convert.TextToBoolean(row["IsRCHQ"].ToString())) {
                        refund += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                    }
                }
            }
            myRow["RefundAmt"] = refund;
            myRow.EndEdit();
        }

		/// <summary>
		/// Reacts to one line's column; writes before DisableColumnChanged re-enter this handler,
		/// so a changed BankCharge or tax type runs the tax branch as well. The script call at the
		/// end runs for every unsuppressed change.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if(IsColumnChangedDisable()) return;

			// A non-zero percent on the method overwrites BankCharge with round(round(PaymentAmt x
			// ToBankRate) x percent / 100): 1000 at rate 1 and 1.5 percent gives 15.00. A zero
			// percent leaves a manually entered charge alone.
			if(string.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0) {
				CalculatePaymentDetails();
				PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
				if(paymentMethodEntity != null) {
					decimal bankChargePercentage = paymentMethodEntity.BankChargePercent;
					decimal convertedPaymentAmt = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
					if(bankChargePercentage != 0) {
						// Round the percentage
						e.Row["BankCharge"] = this.myCommand.DecimalSetting.RoundCurrency(convertedPaymentAmt * bankChargePercentage / 100);
						e.Row.EndEdit();
					}
				}
			}else if(string.Compare(e.Column.ColumnName, "PaymentMethod", true) == 0) {
                if (myUseTaxType && IsAllowRunTaxType) {
                    e.Row["BankChargeTaxType"] = DBNull.Value;
                }
                PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
                if (paymentMethodEntity != null) {
                    if (paymentMethodEntity.CurrencyCode.ToString() != this.CurrencyCode) {
                        Currency cur = Currency.Create(myCommand.DBSetting);
                        e.Row["ToBankRate"] = cur.GetBankBuyCurrencyToCurrency(this.CurrencyCode, (string)paymentMethodEntity.CurrencyCode, DocDate);
                    } else {
                        if (paymentMethodEntity.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode) {
                            e.Row["ToBankRate"] = this.ToHomeRate;
                        }
                        else {
                            e.Row["ToBankRate"] = 1;
                        }
                    }
                    decimal bankChargePercentage = paymentMethodEntity.BankChargePercent;
                    decimal convertedPaymentAmt = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    if (bankChargePercentage != 0) {
                        // Round the percentage
                        e.Row["BankCharge"] = this.myCommand.DecimalSetting.RoundCurrency(convertedPaymentAmt * bankChargePercentage / 100);
                    }
                    e.Row.EndEdit();
                }
                // A zero charge carries no tax type; otherwise an empty type is filled from the
                // method's default, adjusted for DocDate.
                if (myUseTaxType && IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string tempTaxType = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (tempTaxType.Length > 0) {
                            e.Row["BankChargeTaxType"] = tempTaxType;
                        }
                        else {
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                }
			} else if(string.Compare(e.Column.ColumnName, "IsRCHQ", true) == 0) {
				if(CYDETOR.Data.Convert.TextToBoolean(e.Row["IsRCHQ"])) {
					e.Row["RCHQDate"] = CYDETOR.TelroNex.Application.SystemDate;
				}else {
					e.Row["RCHQDate"] = DBNull.Value;
				}

				CalculatePaymentDetails();
            } else if (string.Compare(e.Column.ColumnName, "BankCharge", true) == 0 ||
                string.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 ||
                string.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0) {
				// TaxRate, TaxAmt Recalc...
                if (string.Compare(e.Column.ColumnName, "BankCharge", true) == 0 && myUseTaxType && IsAllowRunTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string tempTaxType = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (tempTaxType.Length > 0) {
                            e.Row["BankChargeTaxType"] = tempTaxType;
                        }
                        else {
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                }

                // Suppression stops the rate and tax writes below from re-entering; try/finally
                // restores the counter even if a lookup throws.
                this.DisableColumnChanged();
                try {
                    //calculate tax code first
                    if(string.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 ) {
                        if(e.Row["BankChargeTaxType"].ToString().Length > 0) {
                            try {
                                TaxType taxType = TaxType.Create(myCommand.DBSetting);
                                e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
                            }
                            catch(TaxTypeNotFoundException) {
                                e.Row["BankChargeTaxRate"] = DBNull.Value;
                            }
                        } else {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }
                    if(string.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0 ) {
                        if(e.Row["BankChargeTaxType"] == DBNull.Value) {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        } else if(e.Row["BankChargeTaxType"].ToString().Length > 0) {
                            // Parameterised lookup of the type's zero-rate flag; a zero-rate type
                            // overrides a manually entered rate.
                            if (CYDETOR.Data.Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString()))) {
                                e.Row["BankChargeTaxRate"] = 0;
                                e.Row.EndEdit();
                            }
                        }
                    }
                    e.Row["BankChargeTax"] = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
                    e.Row.EndEdit();
                }
                finally {
                    EnableColumnChanged();
                }
			}

            ARDepositDetailColumnChangedEventArgs eventArgs = new ARDepositDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		/// <summary>
		/// Fires when a row is added to the table, which InternalAddDetail does after filling it;
		/// the counter does not affect it.
		/// </summary>
		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e) {
			if(e.Action == DataRowAction.Add) {
				ARDepositNewDetailEventArgs newDetailEventArgs = new ARDepositNewDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewDetail", new Type[] { newDetailEventArgs.GetType() }, new object[] { newDetailEventArgs });
			}
		}

        /// <summary>
        /// Mirrors the detail handler for refund lines, recalculating RefundAmt instead of
        /// PaymentAmt and dating tax defaults by RefundDate.
        /// </summary>
        private void myRefundTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (IsColumnChangedDisable()) return;

            if (string.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0) {
                CalculateRefundDetails();
                PaymentMethodEntity pmEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
                if (pmEntity != null) {
                    decimal bankChargePercentage = pmEntity.BankChargePercent;
                    decimal convertedPaymentAmt = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    if (bankChargePercentage != 0) {
                        // Round the percentage
                        e.Row["BankCharge"] = this.myCommand.DecimalSetting.RoundCurrency(convertedPaymentAmt * bankChargePercentage / 100);
                        e.Row.EndEdit();
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "PaymentMethod", true) == 0) {
                if (myUseTaxType && IsAllowRunRefundTaxType) {
                    e.Row["BankChargeTaxType"] = DBNull.Value;
                }
                PaymentMethodEntity pmEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
                if (pmEntity != null) {
                    if (pmEntity.CurrencyCode.ToString() != this.CurrencyCode) {
                        Currency cur = Currency.Create(myCommand.DBSetting);
                        e.Row["ToBankRate"] = cur.GetBankBuyCurrencyToCurrency(this.CurrencyCode, (string)pmEntity.CurrencyCode, DocDate);
                    } else {
                        if (pmEntity.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode) {
                            e.Row["ToBankRate"] = this.ToHomeRate;
                        }
                        else {
                            e.Row["ToBankRate"] = 1;
                        }
                    }
                    // A refund by this method also takes the method's PaymentBy text and next
                    // cheque number.
                    e.Row["PaymentBy"] = pmEntity.PaymentBy.ToString();
                    e.Row["ChequeNo"] = pmEntity.NextChequeNo.ToString();

                    decimal bankChargePercentage = pmEntity.BankChargePercent;
                    decimal convertedPaymentAmt = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    if (bankChargePercentage != 0) {
                        // Round the percentage
                        e.Row["BankCharge"] = this.myCommand.DecimalSetting.RoundCurrency(convertedPaymentAmt * bankChargePercentage / 100);
                    }
                    e.Row.EndEdit();
                }
                if (myUseTaxType && IsAllowRunRefundTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string tempTaxType = GetRefundBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (tempTaxType.Length > 0) {
                            e.Row["BankChargeTaxType"] = tempTaxType;
                        }
                        else {
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                }

            }
            else if (string.Compare(e.Column.ColumnName, "IsRCHQ", true) == 0) {
                if (CYDETOR.Data.Convert.TextToBoolean(e.Row["IsRCHQ"])) {
                    e.Row["RCHQDate"] = CYDETOR.TelroNex.Application.SystemDate;
                }
                else {
                    e.Row["RCHQDate"] = DBNull.Value;
                }

                CalculateRefundDetails();
            } else if (string.Compare(e.Column.ColumnName, "BankCharge", true) == 0 ||
                string.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 ||
                string.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0) {
                // TaxRate, TaxAmt Recalc...
                if (string.Compare(e.Column.ColumnName, "BankCharge", true) == 0 && myUseTaxType && IsAllowRunRefundTaxType) {
                    if (Convert.ToDecimal(e.Row["BankCharge"]) == decimal.Zero) {
                        e.Row["BankChargeTaxType"] = DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                        string tempTaxType = GetRefundBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (tempTaxType.Length > 0) {
                            e.Row["BankChargeTaxType"] = tempTaxType;
                        }
                        else {
                            e.Row["BankChargeTaxType"] = DBNull.Value;
                        }
                    }
                }

                this.DisableColumnChanged();
                try {
                    //calculate tax code first
                    if (string.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 ) {
                        if (e.Row["BankChargeTaxType"].ToString().Length > 0) {
                            try {
                                TaxType taxType = TaxType.Create(myCommand.DBSetting);
                                e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
                            }
                            catch (TaxTypeNotFoundException) {
                                e.Row["BankChargeTaxRate"] = DBNull.Value;
                            }
                        }
                        else {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }
                    if (string.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0 ) {
                        if (e.Row["BankChargeTaxType"] == DBNull.Value) {
                            e.Row["BankChargeTaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["BankChargeTaxType"].ToString().Length > 0) {
                            if (CYDETOR.Data.Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString()))) {
                                e.Row["BankChargeTaxRate"] = 0;
                                e.Row.EndEdit();
                            }
                        }
                    }
                    e.Row["BankChargeTax"] = this.myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
                    e.Row.EndEdit();
                }
                finally {
                    EnableColumnChanged();
                }
            }

            ARDepositRefundDetailColumnChangedEventArgs eventArgs = new ARDepositRefundDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnRefundDetailColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Fires when a refund row is added, which InternalAddRefundDetail does after filling it.
        /// </summary>
        private void myRefundTable_RowChanged(object sender, DataRowChangeEventArgs e) {
            if (e.Action == DataRowAction.Add) {
                ARDepositNewRefundDetailEventArgs newDetailEventArgs = new ARDepositNewRefundDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewRefundDetail", new Type[] { newDetailEventArgs.GetType() }, new object[] { newDetailEventArgs });
            }
        }

        /// <summary>
        /// Returns an empty string when tax types are off or DocDate is before the start month.
        /// Otherwise reads the method's default bank-charge tax type (empty when the method or
        /// value is missing) and lets GSTHelper map it for DocDate.
        /// </summary>
        private string GetDetailBankChargeTaxCode(string paymentMethod) {
            if (!myUseTaxType || !IsAllowRunTaxType ) {
                return "";
            }

            string prefilledTaxType = "";
            if (paymentMethod.Length > 0) {
                object taxType = myCommand.DBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (taxType != null) {
                    prefilledTaxType = taxType.ToString();
                }
            }
            return TelroNex.GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, DocDate, prefilledTaxType);
        }

        private void UpdateAllDetailBankChargeTaxType() { UpdateAllDetailBankChargeTaxType(true);}
        /// <summary>
        /// With allowDefault true each current line is reset from its payment method, a zero charge
        /// getting no type; with false each existing code is only remapped for DocDate and written
        /// back when it differs. An empty result is stored as DBNull, not as an empty string.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType(bool allowDefault) {
            if (!myUseTaxType || !IsAllowRunTaxType) {
                return;
            }
            foreach (DataRow row in GetValidDetailRows()) {
                if (row.RowState != DataRowState.Deleted) {
                    if (allowDefault) {
                        if (Convert.ToDecimal(row["BankCharge"]) == decimal.Zero) {
                            row["BankChargeTaxType"] = DBNull.Value;
                        }
                        else {
                            string tempTaxType = GetDetailBankChargeTaxCode(row["PaymentMethod"].ToString());
                            if (tempTaxType.Length > 0) {
                                row["BankChargeTaxType"] = tempTaxType;
                            }
                            else {
                                row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    else {
                        string tempTaxType = TelroNex.GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, DocDate, row["BankChargeTaxType"].ToString());
                        if (!tempTaxType.Equals(row["BankChargeTaxType"].ToString())) {
                            if (tempTaxType.Length > 0) {
                                row["BankChargeTaxType"] = tempTaxType;
                            }
                            else {
                                row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }

                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same as the detail lookup but gated by IsAllowRunRefundTaxType and mapped for
        /// RefundDate.
        /// </summary>
        private string GetRefundBankChargeTaxCode(string paymentMethod) {
            if (!myUseTaxType || !IsAllowRunRefundTaxType) {
                return "";
            }

            string prefilledTaxType = "";
            if (paymentMethod.Length > 0) {
                object taxType = myCommand.DBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (taxType != null) {
                    prefilledTaxType = taxType.ToString();
                }
            }
            // With no refund date there is no date to map the code against, so the payment
            // method's code is returned as it is.
            if (RefundDate == DBNull.Value) {
                return prefilledTaxType;
            }
            return TelroNex.GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)RefundDate, prefilledTaxType);
        }

        private void UpdateAllRefundBankChargeTaxType() { UpdateAllRefundBankChargeTaxType(true); }
        /// <summary>
        /// Refund counterpart of UpdateAllDetailBankChargeTaxType; the remap path casts RefundDate
        /// to DateTime, so it needs a refund date set.
        /// </summary>
        private void UpdateAllRefundBankChargeTaxType(bool allowDefault) {
            if (!myUseTaxType || !IsAllowRunRefundTaxType) {
                return;
            }
            foreach (DataRow row in GetValidRefundRows()) {
                if (row.RowState != DataRowState.Deleted) {
                    if (allowDefault) {
                        if (Convert.ToDecimal(row["BankCharge"]) == decimal.Zero) {
                            row["BankChargeTaxType"] = DBNull.Value;
                        }
                        else {
                            string tempTaxType = GetRefundBankChargeTaxCode(row["PaymentMethod"].ToString());
                            if (tempTaxType.Length > 0) {
                                row["BankChargeTaxType"] = tempTaxType;
                            }
                            else {
                                row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }
                    else {
                        string tempTaxType = TelroNex.GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)RefundDate, row["BankChargeTaxType"].ToString());
                        if (!tempTaxType.Equals(row["BankChargeTaxType"].ToString())) {
                            if (tempTaxType.Length > 0) {
                                row["BankChargeTaxType"] = tempTaxType;
                            }
                            else {
                                row["BankChargeTaxType"] = DBNull.Value;
                            }
                        }
                    }

                    row.EndEdit();
                }
            }
        }
		#endregion

		#region Implementation of Trigger methods
		/// <summary>
		/// Calls nest: two disables need two enables before the handlers run again.
		/// </summary>
		public void DisableColumnChanged() {
			this.myDisableColumnChangedCounter++;
		}

		/// <summary>
		/// An enable at zero is ignored, so the counter never goes negative.
		/// </summary>
		public void EnableColumnChanged() {
			if(this.myDisableColumnChangedCounter > 0) {
				this.myDisableColumnChangedCounter--;
			}
		}

		public bool IsColumnChangedDisable() {
			return this.myDisableColumnChangedCounter > 0;
		}
		#endregion

		protected int GetLastDetailSeq() {
			DataRow[] detail = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
			if(detail.Length == 0) {
				return 0;
			}else {
				return Convert.ToInt32(detail[detail.Length - 1]["Seq"]);
			}
        }

        /// <summary>
        /// Refund counterpart of GetLastDetailSeq, also 0 for an empty or fully deleted refund
        /// table.
        /// </summary>
        protected int GetLastRefundDetailSeq() {
            DataRow[] detail = myRefundTable.Select("", "Seq", DataViewRowState.CurrentRows);
            if (detail.Length == 0) {
                return 0;
            } else {
                return Convert.ToInt32(detail[detail.Length - 1]["Seq"]);
            }
        }
	} //public class ARDeposit
}
