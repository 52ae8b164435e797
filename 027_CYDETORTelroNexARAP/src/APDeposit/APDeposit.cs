/*
 * Holds one AP deposit in a DataSet with Master, Detail and Refund tables, and keeps those tables
 * consistent while they are edited. The constructor attaches column and row change handlers. These
 * recompute exchange rates, bank charges, bank charge tax, the payment and refund totals and the
 * outstanding balance, and pass each change on to a script object. Action tracks the mode: View
 * blocks editing, Edit and New allow it, and Save checks every live payment and refund row, asks
 * for confirmation of tax transaction differences, hands the data to the command and returns to
 * View. A shared counter silences the handlers while they write related columns. Tax type handling
 * depends on registry settings and on whether the document and refund dates fall on or after a
 * configured GST start month.
 */
#region Imports

using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;
#endregion

#region public delegates

/// <summary>
/// Callback raised to ask whether default bank charge tax codes should be filled in. A true result
/// lets ConfirmApplyDefaultTaxCode and ConfirmApplyDefaultRefundTaxCode succeed when their other
/// conditions also hold.
/// </summary>
public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

#endregion

namespace CYDETOR.TelroNex.ARAP.APDeposit {
	#region public class APDeposit
	/// <summary>
	/// An APDeposit contains all information and mehods about an AP Deposit.
	/// </summary>
	public class APDeposit : APDepositCommonMasterRecord, IImportExport {
		#region internal variables

		/// <summary>
		/// The whole deposit. Master has the one row that the base class wraps as myRow, Detail
		/// holds payment lines and Refund holds refund lines. IsModified also looks for a
		/// ShadowMaster table here.
		/// </summary>
		internal DataSet myDataSet;

		#endregion

		#region internal event

		/// <summary>
		/// Raised with true or false to enable or disable the home currency rate. It fires from the
		/// Action setter and whenever the master currency or deposit payment method changes.
		/// </summary>
		internal event ToggleEnableEventHandler ToggleToHomeRate;
		/// <summary>
		/// Raised to enable the deposit rate only when the deposit payment method's currency
		/// differs from the document currency, and to disable it otherwise.
		/// </summary>
		internal event ToggleEnableEventHandler ToggleToDepositRate;

		#endregion

		#region private variables

		/// <summary>
		/// Backing field of Action. Assigning through the property also raises the rate toggle
		/// events. Several detail methods read this field directly and raise nothing.
		/// </summary>
		private APDepositAction myAction;
		private APDepositCommand myCommand;

		/// <summary>
		/// Cached references to the three tables in myDataSet, taken once in the constructor and
		/// used by every handler and helper below.
		/// </summary>
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		private DataTable myRefundTable;
		/// <summary>
		/// Nesting counter for DisableColumnChanged and EnableColumnChanged. While it is above
		/// zero, all three ColumnChanged handlers return at once, including their script calls. Two
		/// Disable calls therefore need two Enable calls before the handlers run again.
		/// </summary>
		private int myDisableColumnChangedCounter;

		/// <summary>
		/// Script object created for this document. The handlers call OnMasterColumnChanged,
		/// OnDetailColumnChanged, OnRefundDetailColumnChanged, OnNewDetail and OnNewRefundDetail on
		/// it.
		/// </summary>
		internal ScriptObject myScriptObject;
		private object myUserData;

		/// <summary>
		/// Read only by Save, where true skips the LastModified stamp for documents that are not
		/// New.
		/// </summary>
		private bool myKeepLastModifiedInfo;

		/// <summary>
		/// Tax base currency from the registry, or the local currency when the registry value is
		/// empty. The GST start date checks apply only when it equals "MYR".
		/// </summary>
		private string myTaxBaseCurrencyCode;
		/// <summary>
		/// Registry UseTaxType flag, read once at construction. When it is false, every bank charge
		/// tax type branch in the handlers is skipped.
		/// </summary>
		private bool myUseTaxType;
		/// <summary>
		/// True when detail tax types were cleared, or never allowed, because DocDate fell before
		/// the GST start month. When DocDate later moves onto or past the start, the DocDate
		/// handler uses this flag to offer default codes.
		/// </summary>
		private bool myIsClearTaxType = false;
		/// <summary>
		/// Refund counterpart of myIsClearTaxType, driven by RefundDate and
		/// IsAllowRunRefundTaxType.
		/// </summary>
		private bool myIsClearRefundTaxType = false;
		/// <summary>
		/// Set in ColumnChanging when GSTHelper reports that a DocDate change crosses a zero rate
		/// boundary. The following ColumnChanged remaps the existing detail tax types and then
		/// resets the flag.
		/// </summary>
		private bool myIsGSTZeroRateCrossDate = false;
		/// <summary>
		/// Refund counterpart of myIsGSTZeroRateCrossDate, set and consumed around RefundDate
		/// changes.
		/// </summary>
		private bool myIsRefundGSTZeroRateCrossDate = false;
		#endregion

		#region public event

		/// <summary>
		/// Both confirm methods return false when nothing is subscribed, so without a handler the
		/// default codes are never applied after tax types have been cleared.
		/// </summary>
		public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

		#endregion

        /// <summary>
        /// Backing storage for DocNoFormat. It starts empty and is changed only through the
        /// property setter.
        /// </summary>
        private string myDocNoFormat = string.Empty;
		#region internal constructor
		/// <summary>
		/// The base class wraps the first Master row, so the data set must arrive with a Master
		/// table that holds at least one row.
		/// </summary>
		internal APDeposit(APDepositCommand command, DataSet aDataSet, APDepositAction action)
			: base(aDataSet.Tables["Master"].Rows[0]) {
			myCommand = command;
			myDataSet = aDataSet;
			// The script object is created before any handler is attached, because every handler
			// calls it.
			myScriptObject = ScriptManager.CreateObject(myCommand.DBSetting, "APDeposit");

			DBRegistry registry = DBRegistry.Create(command.DBSetting);
            // The tax base currency and UseTaxType are cached here. The IsAllowRun properties
            // still read the GST option and start date from the registry on every call.
            myTaxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
            {
                myTaxBaseCurrencyCode = command.GeneralSetting.LocalCurrencyCode;
            }
            myUseTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

			//Perform event binding.
			myMasterTable = myDataSet.Tables["Master"];
			// Detail and Refund are looked up by name. If either is missing, the lookup gives null
			// and attaching a handler below throws.
			myDetailTable = myDataSet.Tables["Detail"];
			myRefundTable = myDataSet.Tables["Refund"];
			
			// Master needs ColumnChanging as well as ColumnChanged, because only ColumnChanging
			// still sees the old DocDate or RefundDate next to the proposed value.
			myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			// RowChanged is attached only so that newly added detail and refund rows are reported
			// to the script.
			myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);

            myRefundTable.ColumnChanged += new DataColumnChangeEventHandler(myRefundTable_ColumnChanged);
            myRefundTable.RowChanged += new DataRowChangeEventHandler(myRefundTable_RowChanged);

			// Assigned through the property, not the field, so that the rate enable and disable
			// events fire for the starting mode.
			Action = action;

                // When tax types are in use but DocDate is before the GST start month, the
                // document counts as already cleared. A later DocDate change onto or past the
                // start will then ask whether to apply default codes.
                myIsClearTaxType = this.myUseTaxType && !this.IsAllowRunTaxType;

                // Same starting state for refund rows, based on RefundDate.
                myIsClearRefundTaxType = this.myUseTaxType && !this.IsAllowRunRefundTaxType;
		}
		#endregion

		#region public CanCopyMasterField static method
		/// <summary>
		/// Get the value whether current document can copy specified column of master data to another AP Deposit.
		/// </summary>
		/// <param name="columnName">Column name</param>
		/// <returns>True if specified column could be copied to another AP Deposit.</returns>
		public static bool CanCopyMasterField(string columnName) {
			// These columns identify, number, date, total or audit the source document, or track
			// its transfer, forfeit, refund and cancel state. ImportFromDataSet skips them, so
			// imported master data never overwrites them.
			string[] excludedFields = new string[] {
				"DocKey", "GLTrxID", "DocNo", "DocDate", "PaymentAmt", "TransferedAmt", "Outstanding",
				"CBKey", "Cancelled",
				"HasForfeit", "ForfeitedDate", "ForfeitedAmt", "ForfeitedAccNo", 
				"HasRefund", "RefundDate", "RefundDocNo", "RefundName", "RefundAmt", "RefundCBKey", 
				"LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID",
				"SourceType",
				"SourceKey",
				"PrintCount"
				};

			foreach (string s in excludedFields) {
				// The comparison ignores case, so "dockey" or "DOCNO" is excluded just like the
				// listed spelling.
				if (String.Compare(s, columnName, true) == 0)
					return false;
			}

			// Any other name returns true, even one the target table lacks. The caller still
			// checks the column index before copying.
			return true;
		}
		#endregion

		#region public CanCopyDetailField static method
		/// <summary>
		/// Get the value whether current document can copy specified column of detail data to a new AP Deposit.
		/// </summary>
		/// <param name="columnName">Column name</param>
		/// <returns>True if specified column could be copied to another AP Deposit.</returns>
		public static bool CanCopyDetailField(string columnName) {
			// Row keys, the parent key, the sequence and the bank charge detail key are created
			// for each new row by InternalAddDetail or Save, so imports never copy them.
			string[] excludedFields = new string[] {
				 "DtlKey", "DocKey", "Seq", "BankChargeDtlKey"
			};

			foreach (string s in excludedFields) {
				if (String.Compare(s, columnName, true) == 0)
					return false;
			}

			return true;
		}
		#endregion

		#region public properties

		#region public UserData
		/// <summary>
		/// Opaque slot for callers. This class stores the value but never reads it.
		/// </summary>
		public object UserData {
			get {
				return this.myUserData;
			}
			set {
				this.myUserData = value;
			}
		}
		#endregion

		#region public ScriptObject
		/// <summary>
		/// Get the ScriptObject instance for current APDeposit.
		/// </summary>
		public ScriptObject ScriptObject {
			get { return myScriptObject; }
		}
		#endregion

		#region public MasterRow
		/// <summary>
		/// Get the master DataRow of current AP Deposit.
		/// </summary>
		public DataRow MasterRow {
			// The same Master row the base class wraps. Writes through it raise the master column
			// handlers.
			get { return this.myRow; }
		}
		#endregion

		#region public DataTableMaster
		/// <summary>
		/// Get the master DataTable of current AP Deposit.
		/// </summary>
		public DataTable DataTableMaster {
			get { return this.myMasterTable; }
		}
		#endregion

		#region public DataTableDetail
		/// <summary>
		/// Get the Payment Details DataTable of current AP Deposit.
		/// </summary>
		public DataTable DataTableDetail {
			get { return myDetailTable; }
		}
		#endregion

		#region public DataTableRefund
		/// <summary>
		/// Get the Refund Details DataTable of current AP Deposit.
		/// </summary>
		public DataTable DataTableRefund
		{
			get { return myRefundTable; }
		}
		#endregion

		#region public APDepositDataSet
		/// <summary>
		/// Get all data tables together as a AP Deposit Dataset.
		/// </summary>
		public DataSet APDepositDataSet {
			get { return myDataSet; }
		}
		#endregion

		#region public DetailCount
		/// <summary>
		/// Get the number of valid detail rows.
		/// </summary>
		public int DetailCount {
			// Runs a Select on every call, so the count always leaves out rows marked Deleted and
			// includes added ones.
			get { return GetValidDetailRows().Length; }
		}
		#endregion

		#region public RefundCount
		/// <summary>
		/// Get the number of valid refund rows.
		/// </summary>
		public int RefundCount
		{
			get { return GetValidRefundRows().Length; }
		}
		#endregion

		#region public Action
		/// <summary>
		/// Getter and setter for APDepositAction.  Updating the value will
		/// also affect the CanModify flag.
		/// </summary>
		public APDepositAction Action {
			get { return myAction; }
			// In View both rate editors are disabled. Otherwise the home rate is editable only for
			// a foreign document currency. The deposit rate is editable only when a deposit
			// payment method is set and found and its currency differs from the document currency.
			// Example: a USD document with a USD deposit payment method has the deposit rate
			// disabled and the home rate enabled.
			set {
				myAction = value;

				if (myAction == APDepositAction.View) {
					EnableToHomeRate(false);
					EnableToDepositRate(false);
				} else {

					EnableToHomeRate(CurrencyCode != myCommand.GeneralSetting.LocalCurrencyCode);

					if (DepositPaymentMethod != "") {
						// An unknown payment method code gives a null row and falls through to
						// disabling the deposit rate.
						DataRow rowPaymentMethod = myCommand.myGLHelper.GetPaymentMethodRow(DepositPaymentMethod);
						if (rowPaymentMethod != null) {
							string paymentMethodCurCode = rowPaymentMethod["CurrencyCode"].ToString();

							EnableToDepositRate(paymentMethodCurCode != CurrencyCode);
						}
						else
							EnableToDepositRate(false);
					} else
						EnableToDepositRate(false);
				}
			}
		}
		#endregion

		#region public Command
		/// <summary>
		/// Get the APDepositCommand which is loaded it.
		/// </summary>
		public APDepositCommand Command {
			get { return myCommand; }
		}
		#endregion

		#region public KeepLastModifiedInfo
		/// <summary>
		/// Allow to keep the LastModifiedDate and the LastModifiedUserID of a AP Deposit while calling Save.
		/// It will overwritten the LastModifiedDate and the LastModifiedUserID automatically when executing Save,
		/// unless you set KeepLastModifiedInfo to true.
		/// </summary>
		public bool KeepLastModifiedInfo {
			get { return myKeepLastModifiedInfo; }
			set { myKeepLastModifiedInfo = value; }
		}
		#endregion

		#region public IsAllowRunTaxType
        /// <summary>
        /// Returns false only when the tax base currency is "MYR", the registry
        /// ApplyMalaysiaGSTLogicOption is 0 and DocDate is before the first day of the GST start
        /// month. Every other combination returns true.
        /// </summary>
        public bool IsAllowRunTaxType
		{
			get
			{
				if (this.myTaxBaseCurrencyCode == "MYR")
				{
					DBRegistry registry = DBRegistry.Create(this.myCommand.DBSetting);
					if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
					{
						string gSTStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
						if (gSTStartDate == "")
						{
							// With no start date in the registry, a built-in default in yyyyMMdd
							// form is used.
							gSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
						}
						// Only the year and month of the stored yyyyMMdd value are used, and the
						// day is forced to 1. A start value in the middle of a month therefore
						// still puts the cutoff on that month's first day.
						DateTime dateTime = new DateTime(Convert.ToInt32(gSTStartDate.Substring(0, 4)), Convert.ToInt32(gSTStartDate.Substring(4, 2)), 1);
                        return this.DocDate.CompareTo(dateTime) >= 0;
					}
				}

				return true;
			}
		}
		#endregion

		#region public IsAllowRunRefundTaxType
		/// <summary>
		/// Same rule as IsAllowRunTaxType, but applied to RefundDate. The check is skipped, giving
		/// true, when RefundDate is null.
		/// </summary>
		public bool IsAllowRunRefundTaxType
		{
			get
			{
				if (this.myTaxBaseCurrencyCode == "MYR" && this.RefundDate != null)
				{
					DBRegistry registry = DBRegistry.Create(this.myCommand.DBSetting);
					if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
					{
						string gSTStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
						if (gSTStartDate == "")
						{
							gSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
						}
						DateTime dateTime = new DateTime(Convert.ToInt32(gSTStartDate.Substring(0, 4)), Convert.ToInt32(gSTStartDate.Substring(4, 2)), 1);
						// RefundDate is converted here before the comparison with the first day of
						// the GST start month.
						return Convert.ToDateTime(this.RefundDate).CompareTo(dateTime) >= 0;
					}
				}

				return true;
			}
		}
		#endregion

        public string DocNoFormat {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }
		#endregion

		#region public methods

		/// <summary>
		/// Passes this document and the reason straight to the command. Unlike Save, it makes no
		/// mode check and validates nothing here.
		/// </summary>
		public void SaveToTempDocument(string saveReason)
		{
			this.myCommand.SaveToTempDocument(this, saveReason);
		}

		#region Save
		/// <summary>
		/// Save all AP Deposit and it's details.
		/// </summary>
		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID) {
			// The userID argument is ignored. CancelDocument and UncancelDocument still go through
			// this overload.
			this.Save();
		}
		#endregion

		#region Save
		/// <summary>
		/// Save all AP Deposit and it's details.
		/// </summary>
		public void Save() {
			// Save runs in fixed order: mode, fiscal year and detail checks, then per-row checks
			// and normalisation, then a tax audit confirmation, then the write, and finally a
			// return to View.
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotSaveReadOnlyAPDeposit));

			// The fiscal year check on DocDate runs before anything is changed, so a rejected date
			// leaves every row as it was.
			myCommand.myFiscalYear.CheckTransactionDate(this.DocDate, "APDeposit", myCommand.DBSetting);

			// At least one live payment row is required. An empty refund table is allowed.
			if (DetailCount == 0)
				throw new NoDetailRecordFoundException();

			// A cancelled deposit cannot be saved once any amount has been transferred, so
			// cancelling such a deposit always fails here.
			if (Cancelled && TransferedAmount > 0)
				throw new CancelTransferedDepositException(this.DocNo);

			// Repeats the GST start month checks of the IsAllowRun properties from fresh registry
			// reads. The refund result stays true when RefundDate is null.
			DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
			bool isAllowRunTaxType = true;
			bool isAllowRunRefundTaxType = true;			
			string taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
			{
				taxBaseCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
			}
			if (taxBaseCurrencyCode == "MYR")
			{				
				if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
				{
					string gSTStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
					if (gSTStartDate == "")
					{
						gSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
					}
					DateTime dateTime = new DateTime(Convert.ToInt32(gSTStartDate.Substring(0, 4)), Convert.ToInt32(gSTStartDate.Substring(4, 2)), 1);
					isAllowRunTaxType = DocDate.CompareTo(dateTime) >= 0;
					if (this.RefundDate != null)
					{
						isAllowRunRefundTaxType = Convert.ToDateTime(this.RefundDate).CompareTo(dateTime) >= 0;
					}
				}
			}

			// Starts true when the master row is not Unchanged or when any payment or refund row
			// is deleted. Added or modified rows are picked up in the loops below, and nothing is
			// written unless this ends up true.
			bool dataChanged = (this.myRow.RowState != DataRowState.Unchanged)
				|| myDetailTable.GetChanges(DataRowState.Deleted) != null
				|| myRefundTable.GetChanges(DataRowState.Deleted) != null;

			DataRow[] validDetailRows = GetValidDetailRows();
			foreach (DataRow rowDetail in validDetailRows) {
				// Each live payment row must name a payment method, and that method must still
				// exist in the master data.
				if (rowDetail["PaymentMethod"] == DBNull.Value) {
					throw new NullPaymentMethodException();
				}

				PaymentMethodEntity payMethod = myCommand.myGLHelper.GetPaymentMethodEntity(rowDetail["PaymentMethod"].ToString());
				if (payMethod == null) {
					throw new MissingMasterDataException("PaymentMethod", "APDepositDTL");
				}

				// Normalises the bank rate. A payment method in the document currency forces 1,
				// and one in the local currency forces ToHomeRate. Example: in a USD document with
				// ToHomeRate 4.2, a local currency line is set to 4.2. Lines in other currencies
				// keep the rate they have.
				if (payMethod.CurrencyCode.ToString() == CurrencyCode && Convert.ToDecimal(rowDetail["ToBankRate"]) != 1m) {
					rowDetail["ToBankRate"] = 1m;
				} else if (payMethod.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode && Convert.ToDecimal(rowDetail["ToBankRate"]) != ToHomeRate) {
					rowDetail["ToBankRate"] = ToHomeRate;
				}

				// The rate is checked only after normalisation, so a bad rate on a
				// document-currency or local-currency line has already been replaced.
				if (Convert.ToDecimal(rowDetail["ToBankRate"]) <= 0) {
					throw new ZeroNegativeCurrencyRateException("'To Bank Currency Rate'");
				}

				// A row flagged as a post-dated cheque must carry RCHQDate. Rows without the flag
				// have the date cleared.
				if (Convert.TextToBoolean(rowDetail["IsRCHQ"])) {
					if (rowDetail["RCHQDate"] == DBNull.Value) {
						throw new CYDETOR.TelroNex.Exceptions.NullRCHQDateException();
					}
				} else {
					rowDetail["RCHQDate"] = DBNull.Value;
				}

				decimal detailBankCharge = Convert.ToDecimal(rowDetail["BankCharge"]);
				if (detailBankCharge < 0) {
					throw new NegativeBankChargeException();
				}

				// The bank charge may not exceed the payment converted at the bank rate and
				// rounded. Example: PaymentAmt 100 at ToBankRate 4.2 gives 420.00, so a charge of
				// 421 is rejected.
				if (detailBankCharge > myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(rowDetail["PaymentAmt"]) * Convert.ToDecimal(rowDetail["ToBankRate"]))) {
					throw new BankChargeGreaterThanPaymentAmountException();
				}

				// The bank charge tax must lie between zero and the bank charge, and any non-zero
				// tax needs a tax type.
				string detailBankChargeTaxType = rowDetail["BankChargeTaxType"].ToString();
				decimal detailBankChargeTax = Convert.ToDecimal(rowDetail["BankChargeTax"]);
				if (detailBankChargeTax < 0)
				{
					throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxSmallerThanZero));
				}
				if (detailBankChargeTax > detailBankCharge)
				{
					throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxLargerThanBankCharge));
				}
				if (detailBankChargeTaxType.Length == 0 && detailBankChargeTax != 0)
				{
					throw new AppException(Localizer.GetString(APDepositString.UnableSetTaxWithoutBankChargeTaxTypeInDtl));
				}
				// When the registry UseTaxType and MustSpecifyTaxType flags are both on and
				// DocDate is on or after the GST start, a non-zero bank charge must have a tax
				// type.
				if ((registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType())) && isAllowRunTaxType && detailBankChargeTaxType.Length == 0 && detailBankCharge != 0)
				{
					throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxTypeMustBeSelected));
				}

				// Adds the tax to the local copy of the charge only, for the key decision below.
				// The row's BankCharge column stays as it is.
				if (detailBankChargeTaxType.Length > 0 && detailBankChargeTax > 0)
				{
					detailBankCharge += detailBankChargeTax;
				}

				// A positive charge plus tax on a method that does not merge bank charge
				// transactions gets a BankChargeDtlKey from the global unique key counter. A key
				// is assigned only once, so a re-save keeps it. A zero charge gets no key.
				if (detailBankCharge > 0 && !payMethod.MergeBankChargeTrans) {
					if (rowDetail["BankChargeDtlKey"] == DBNull.Value) {
						DBRegistry dbReg = DBRegistry.Create(myCommand.myDBSetting);
						rowDetail["BankChargeDtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
					}
				}

				// Commits any pending edit, so the RowState test below sees the rate, date and key
				// written above.
				rowDetail.EndEdit();

				// A row whose values were added or changed marks the document as changed even when
				// the master row itself was not touched.
				if (!dataChanged && rowDetail.RowState != DataRowState.Unchanged) {
					dataChanged = true;
				}
			}

            // Refund rows get the same checks and normalisation as payment rows. Missing methods
            // are reported against APRefundDepositDTL, and the tax type requirement uses the
            // refund date result.
            DataRow[] validRefundRows = GetValidRefundRows();
            foreach (DataRow rowDetail in validRefundRows)
            {
                if (rowDetail["PaymentMethod"] == DBNull.Value)
                {
                    throw new NullPaymentMethodException();
                }

                PaymentMethodEntity payMethod = myCommand.myGLHelper.GetPaymentMethodEntity(rowDetail["PaymentMethod"].ToString());
                if (payMethod == null)
                {
                    throw new MissingMasterDataException("PaymentMethod", "APRefundDepositDTL");
                }

                if (payMethod.CurrencyCode.ToString() == CurrencyCode && Convert.ToDecimal(rowDetail["ToBankRate"]) != 1m)
                {
                    rowDetail["ToBankRate"] = 1m;
                }
                else if (payMethod.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode && Convert.ToDecimal(rowDetail["ToBankRate"]) != ToHomeRate)
                {
                    rowDetail["ToBankRate"] = ToHomeRate;
                }

                if (Convert.ToDecimal(rowDetail["ToBankRate"]) <= 0)
                {
                    throw new ZeroNegativeCurrencyRateException("'To Bank Currency Rate'");
                }

                rowDetail.EndEdit();

                if (Convert.TextToBoolean(rowDetail["IsRCHQ"]))
                {
                    if (rowDetail["RCHQDate"] == DBNull.Value)
                    {
						throw new CYDETOR.TelroNex.Exceptions.NullRCHQDateException();
                    }
                }
                else
                {
                    rowDetail["RCHQDate"] = DBNull.Value;
                }

                decimal detailBankCharge = Convert.ToDecimal(rowDetail["BankCharge"]);
                if (detailBankCharge < 0)
                {
                    throw new NegativeBankChargeException();
                }

                if (detailBankCharge > myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(rowDetail["PaymentAmt"]) * Convert.ToDecimal(rowDetail["ToBankRate"])))
                {
                    throw new BankChargeGreaterThanPaymentAmountException();
                }

                string detailBankChargeTaxType = rowDetail["BankChargeTaxType"].ToString();
                decimal detailBankChargeTax = Convert.ToDecimal(rowDetail["BankChargeTax"]);
                if (detailBankChargeTax < 0)
                {
                    throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxSmallerThanZero));
                }
                if (detailBankChargeTax > detailBankCharge)
                {
                    throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxLargerThanBankCharge));
                }
                if (detailBankChargeTaxType.Length == 0 && detailBankChargeTax != 0)
                {
                    throw new AppException(Localizer.GetString(APDepositString.UnableSetTaxWithoutBankChargeTaxTypeInDtl));
                }
                // Uses isAllowRunRefundTaxType, so a refund dated before the GST start month may
                // leave its tax type empty.
                if ((registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType())) && isAllowRunRefundTaxType && detailBankChargeTaxType.Length == 0 && detailBankCharge != 0)
                {
                    throw new AppException(Localizer.GetString(APDepositString.BankChargeTaxTypeMustBeSelected));
                }

                if (detailBankChargeTaxType.Length > 0 && detailBankChargeTax > 0)
                {
                    detailBankCharge += detailBankChargeTax;
                }

                if (detailBankCharge > 0 && !payMethod.MergeBankChargeTrans)
                {
                    if (rowDetail["BankChargeDtlKey"] == DBNull.Value)
                    {
                        DBRegistry dbReg = DBRegistry.Create(myCommand.myDBSetting);
                        rowDetail["BankChargeDtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    }
                }

                if (!dataChanged && rowDetail.RowState != DataRowState.Unchanged) {
                    dataChanged = true;
                }
            }

			// Builds the expected tax transactions for the deposit and for the refund, then merges
			// their audits. If the merged audit has rows, the command asks for confirmation, and a
			// refusal throws AbortException. The document then stays in its editing mode with its
			// changes in place.
			if (dataChanged) {
                TaxTransAudit expectedTaxTransAudit = this.myCommand.GetDepositTaxTrans(this.APDepositDataSet, this.myCommand.DBSetting).GetTaxTransAudit();
                TaxTransAudit expectedRefundTaxTransAudit = this.myCommand.GetDepositRefundTaxTrans(this.APDepositDataSet, this.myCommand.DBSetting).GetTaxTransAudit();
                TaxTransAudit taxTransAudit = TaxTransCommand.Create(this.myCommand.DBSetting).MergeTaxTransAudit(expectedTaxTransAudit, expectedRefundTaxTransAudit);

				DataTable dataTableTaxTransAuditDtl = taxTransAudit.TaxTransAuditDtlTable;
				TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
                // The confirmation is skipped when the audit table is null or empty.
                if (dataTableTaxTransAuditDtl != null && dataTableTaxTransAuditDtl.Rows.Count > 0 &&
                    !myCommand.DoConfirmChangeTaxTransFormEvent(dataTableTaxTransAuditDtl, severity))
                {
                    throw new AbortException();
				}

                // LastModified takes the server time unless KeepLastModifiedInfo is set. A New
                // document is always stamped, whatever the flag says.
                if (!myKeepLastModifiedInfo || this.myAction == APDepositAction.New)
                {
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }

                myRow.EndEdit();

                // The login user is passed, not the userID given to the obsolete overload.
                myCommand.SaveData(this, myCommand.UserAuthentication.LoginUserID);
            }

			// Reached even when nothing changed, so a Save without changes still ends Edit or New
			// mode.
			Action = APDepositAction.View;
		}
		#endregion

		#region Cancel
		/// <summary>
		/// Cancel all changes occurred in this APDeposit and it's details.
		/// </summary>
		public void Cancel() {
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotCancelReadOnlyAPDeposit));

			// Rejects pending changes in every table of the data set, so added payment and refund
			// rows disappear and deleted ones come back.
			myDataSet.RejectChanges();
			Action = APDepositAction.View;
		}
		#endregion

		#region public void Edit()
		/// <summary>
		/// Switch the AP Deposit to edit mode.
		/// </summary>
		public void Edit() {

			// Edit is allowed only from View.
			if (Action == APDepositAction.View) {

				// The fiscal year check runs before the mode changes. If it throws, the document
				// stays in View.
				myCommand.myFiscalYear.CheckTransactionDate(this.DocDate, "APDeposit", myCommand.DBSetting);

				Action = APDepositAction.Edit;

			} else
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
		}
		#endregion

		#region public void Delete()
		/// <summary>
		/// Delete current document from database.
		/// </summary>
		public void Delete() {
			if (Action == APDepositAction.View) {
				// Removes the document by DocKey through the command. The rows held in memory are
				// left untouched.
				myCommand.Delete(this.DocKey);
			} else
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
		}
		#endregion

		#region public CancelDocument
		/// <summary>
		/// Cancel current document and save to database.
		/// </summary>
		public void CancelDocument(string userID) {
			// Runs Edit, sets Cancelled, then Save. Any failure along the way, including the
			// transferred-amount check in Save, resets the flag, forces View and rethrows.
			if (Action == APDepositAction.View) {
				try {
					Edit();
					myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
					Save(userID);
				} catch (Exception) {
					// The flag is reset by writing it again, not by rejecting changes, so the row
					// may still show as modified after a failure.
					myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
					Action = APDepositAction.View;
					throw;
				}
			} else
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
		}
		#endregion

		#region public UncancelDocument
		/// <summary>
		/// Un-cancel current document and save to database.
		/// </summary>
		public void UncancelDocument(string userID) {
			// Mirror of CancelDocument. The flag is set back to true when any step fails.
			if (Action == APDepositAction.View) {
				try {
					Edit();
					myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
					Save(userID);
				} catch (Exception) {
					myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
					Action = APDepositAction.View;
					throw;
				}
			} else
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
		}
		#endregion

		#region ExportAsXml function
		public string ExportAsXml() {
			StringWriter sw = new StringWriter();
			// Writes every table of the data set with its schema, so ImportFromXml can rebuild the
			// column types when reading the XML back.
			myDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
			return sw.ToString();
		}
		#endregion

		#region ImportFromXml function
		public void ImportFromXml(string xmlString, bool wholeDocument) {
			DataSet aDataSet = new DataSet();
			StringReader sr = new StringReader(xmlString);
			System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
			// DTD processing is prohibited and no resolver is set, so reading the XML loads no
			// external content.
			readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			aDataSet.ReadXml(System.Xml.XmlReader.Create(sr, readerSettings), XmlReadMode.Auto);
			ImportFromDataSet(aDataSet, wholeDocument);
		}
		#endregion

		#region ImportFromDataSet function
		/// <summary>
		/// Needs Edit or New mode. Nothing happens unless the first table is named Master. With
		/// wholeDocument the copyable master columns are copied, and details from the second table
		/// are always appended after the existing ones, never replacing them.
		/// </summary>
		public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument) {
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotImportIntoReadOnlyAPDeposit));

			// Tables are taken by position, so the source must list Master first and its detail
			// table second.
			if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master") {
				if (wholeDocument) {
					//Copy master information
					myMasterTable.BeginLoadData();
					try {
						DataTable masterTableSource = newDataSet.Tables[0];
						// Only the first source master row is used. A source master with no rows
						// makes this line throw.
						DataRow rowMasterSource = masterTableSource.Rows[0];
						foreach (DataColumn column in masterTableSource.Columns) {
							if (CanCopyMasterField(column.ColumnName)) {
								int idx = myMasterTable.Columns.IndexOf(column.ColumnName);
								if (idx >= 0) {
									myRow[idx] = rowMasterSource[column];
								}
							}
						}
					} finally {
						myMasterTable.EndLoadData();
					}
				}

				//Copy detail information
				if (newDataSet.Tables.Count > 1) {
					DataTable detailTableSource = newDataSet.Tables[1];
					// Sorting by Seq keeps the source line order when the source has that column.
					// Otherwise the view keeps the source row order.
					DataView detailSourceView = new DataView(detailTableSource);
					if (detailTableSource.Columns.IndexOf("Seq") >= 0) {
						detailSourceView.Sort = "Seq";
					}

					// This private BeginLoadData detaches the master and detail column handlers,
					// so copied values do not trigger per-column rate and charge recalculation.
					// The detail RowChanged handler stays attached, so OnNewDetail still runs for
					// each added row.
					BeginLoadData();
					try {
						for (int rowIdx = 0; rowIdx < detailSourceView.Count; rowIdx++) {
							DataRowView rowDetailSource = detailSourceView[rowIdx];
							DataRow newRow = null;
							foreach (DataColumn column in detailTableSource.Columns) {
								if (CanCopyDetailField(column.ColumnName)) {
									int idx = myDetailTable.Columns.IndexOf(column.ColumnName);
									if (idx >= 0) {
										if (newRow == null) {
											// A row is added only when the first copyable column
											// with a match in the target is found. A source row
											// with no matching columns adds nothing. The copied
											// values then overwrite the defaults that AddDetail
											// set.
											newRow = AddDetail().Row;
										}
										newRow[idx] = rowDetailSource[column.ColumnName];
									}
								}
							}
						}
					} finally {
						EndLoadData();
					}
				}
			}
		}
		#endregion

		#endregion

		#region private method

		#region BeginLoadData / EndLoadData
		/// <summary>
		/// Must be paired with EndLoadData. ImportFromDataSet does this in a finally block, so the
		/// handlers come back even after an exception.
		/// </summary>
		private void BeginLoadData() {
			myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myMasterTable.BeginLoadData();

			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}

		/// <summary>
		/// The handlers are attached again before the total is recomputed, so writing PaymentAmt
		/// fires the master handler and updates Outstanding as well.
		/// </summary>
		private void EndLoadData() {
			myMasterTable.EndLoadData();
			myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			// PaymentAmt has to be recomputed here, because the detail handler that normally keeps
			// the total current was detached during the load.
			CalculatePaymentDetails();
		}
		#endregion

		#region public GetValidDetailRows method

		/// <summary>
		/// Get all 'alive' item rows, ignore all deleted rows.
		/// </summary>
		/// <returns>An array of all valid item detail rows.</returns>
		public DataRow[] GetValidDetailRows() {
			// An empty filter with a Seq sort over CurrentRows returns added, modified and
			// unchanged rows in Seq order and leaves out deleted ones. EditDetail and DeleteDetail
			// interpret their index in this same order.
			return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
		}
		#endregion

        /// <summary>
        /// Refund counterpart of GetValidDetailRows, with the same filter and Seq order.
        /// </summary>
        public DataRow[] GetValidRefundRows()
        {
            return myRefundTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

		#region private EnableToHomeRate method

		private void EnableToHomeRate(bool enable) {
			// Nothing happens when no handler is subscribed.
			if (ToggleToHomeRate != null)
				ToggleToHomeRate.Invoke(enable);
		}

		#endregion

		#region private EnableToDepositRate method

		private void EnableToDepositRate(bool enable) {
			if (ToggleToDepositRate != null)
				ToggleToDepositRate.Invoke(enable);
		}

		#endregion

		#region PrepareForDispose method

		/// <summary>
		/// Detaches the column change handlers and clears all data tables.
		/// </summary>
		public void PrepareForDispose() {
			//Reset all variables inside this class.
			myCommand = null;

			//Remove all events handler.
			myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);

            myRefundTable.ColumnChanged -= new DataColumnChangeEventHandler(myRefundTable_ColumnChanged);

			// Rows are cleared first, then primary keys are removed before the columns. A column
			// that belongs to a primary key cannot be removed from the table.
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
		#endregion

		#region public IsModified method
		/// <summary>
		/// Determine whether the information of the current AP Deposit has beem modified.
		/// </summary>
		/// <returns>True if any information has been changed.</returns>
		public bool IsModified() {
			// Without a ShadowMaster snapshot this always reports false, even when details have
			// changed.
			if (myDataSet.Tables.IndexOf("ShadowMaster") < 0) {
				return false;
			}

			// Any pending added, modified or deleted payment or refund row counts as a
			// modification.
			if (this.myDetailTable.GetChanges() != null)
				return true;

			if (this.myRefundTable.GetChanges() != null)
				return true;

			DataTable curTable = myDataSet.Tables["Master"];
			DataTable prevTable = myDataSet.Tables["ShadowMaster"];
			// The master is judged by comparing the current Master table with the ShadowMaster
			// snapshot, not by RowState.
			return !DataTableHelper.IsTablesEqual(curTable, prevTable);
		}
		#endregion

		#region public Add/Edit/Delete Refund Details methods
		/// <summary>
		/// Appends after the highest Seq among live refund rows. An empty refund table gives Seq 1.
		/// </summary>
		public APDepositRefundDetail AddRefundDetail()
		{
			if (Action == APDepositAction.View)
			{
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));
			}

			int seq = GetLastRefundDetailSeq();
			seq++;

			return InternalAddRefundDetail(seq);
		}

		public APDepositRefundDetail EditRefundDetail(int index)
		{
			if (Action == APDepositAction.View)
			{
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));
			}

			// The index is checked against the count of live refund rows. Out-of-range values
			// return null.
			DataRow[] validDetailRows = GetValidRefundRows();
			if (index >= 0 && index < validDetailRows.Length)
			{
				// A view sorted by Seq uses the default current-rows filter, so dv[index] is the
				// same row as position index in GetValidRefundRows.
				DataView dv = new DataView(myRefundTable);
				dv.Sort = "Seq";
				DataRow rowDetail = dv[index].Row;
				return new APDepositRefundDetail(this.myCommand.DBSetting, rowDetail);
			}

			return null;
		}

		public bool DeleteRefundDetail(int index)
		{
			if (Action == APDepositAction.View)
			{
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));
			}

			DataRow[] validDetailRows = GetValidRefundRows();
			if (index >= 0 && index < validDetailRows.Length)
			{
				DataView dv = new DataView(myRefundTable);
				dv.Sort = "Seq";
				DataRow rowDetail = dv[index].Row;
				// A row added since the last accept is removed outright. Other rows stay as
				// Deleted until changes are accepted or rejected.
				rowDetail.Delete();
				return true;
			}

			return false;
		}

		public void ClearRefundDetails()
		{
			if (myAction == APDepositAction.View)
			{
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));
			}

			DataRow[] validDetailRows = GetValidRefundRows();
			foreach (DataRow rowDetail in validDetailRows)
			{
				rowDetail.Delete();
			}
		}

		/// <summary>
		/// Fills the keys, sequence and defaults before the row joins the table. Adding it raises
		/// RowChanged, which calls OnNewRefundDetail on the script.
		/// </summary>
		private APDepositRefundDetail InternalAddRefundDetail(int seq)
		{
			DataRow newRow = myRefundTable.NewRow();
			DBRegistry dbReg = DBRegistry.Create(myCommand.myDBSetting);
			newRow["DtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			newRow["DocKey"] = myRow["DocKey"];
			newRow["Seq"] = seq;

			newRow["PaymentMethod"] = "";
			newRow["IsRCHQ"] = "F";
			// Defaults to a rate of 1 and an empty payment method until the user picks one. The
			// PaymentMethod handler then replaces the rate.
			newRow["ToBankRate"] = 1.0d;

			newRow["BankChargeProjNo"] = myCommand.UserAuthentication.DefaultProject;
			newRow["BankChargeDeptNo"] = myCommand.UserAuthentication.DefaultDepartment;

			newRow.EndEdit();
			// Adding the row is what raises the Add action in the RowChanged handler.
			myRefundTable.Rows.Add(newRow);

			return new APDepositRefundDetail(this.myCommand.DBSetting, newRow);
		}
		#endregion

		#region public Add/Edit/Delete details methods

		#region AddDetail
		/// <summary>
		/// Create a new detail object and return it.
		/// </summary>
		/// <returns>New APDepositDetail object.</returns>
		public APDepositDetail AddDetail() {
			// Appends after the highest Seq among live payment rows, which is 1 when there are
			// none.
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));

			//Get the last sequence
			int seq = GetLastDetailSeq();
			seq++;

			return InternalAddDetail(seq);
		}
		#endregion

		#region InsertDetailBefore
		/// <summary>
		/// Insert a new detail and return it.
		/// </summary>
		/// <param name="index">The current index of the item in detail table.</param>
		/// <returns>New APDepositDetail object.</returns>
		public APDepositDetail InsertDetailBefore(int index) {
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));

			// SeqUtils works out a Seq for the given position among the live rows in Seq order,
			// and the new row takes that Seq.
			int seq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());

			return InternalAddDetail(seq);
		}
		#endregion

		#region EditDetail
		/// <summary>
		/// Return a APDepositDetail object by current index of the detail record.
		/// </summary>
		/// <param name="index">The current index of the item in detail table.</param>
		/// <returns>APDepositDetail object.</returns>
		public APDepositDetail EditDetail(int index) {
			if (Action == APDepositAction.View)
				throw new Exception(Localizer.GetString(ARAPStringId.ErrorMsg_CannotEditReadOnlyAPDeposit));

			//Get all valid detail rows.
			DataRow[] validDetailRows = GetValidDetailRows();
			// Position index refers to live rows in Seq order. Out-of-range values return null
			// instead of throwing.
			if (index >= 0 && index < validDetailRows.Length) {
				DataRow rowDetail = validDetailRows[index];
				return new APDepositDetail(rowDetail);
			}

			return null;
		}

		/// <summary>
		/// Return a APDepositDetail object by detail key.
		/// </summary>
		/// <param name="dtlKey">The detail key of the detail.</param>
		/// <returns>Detail record with the specified detail key. Returns null if not found.</returns>
		public APDepositDetail EditDetail(Int64 dtlKey) {
			if (myAction == APDepositAction.View)
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");

			// Rows.Find looks up the value through the Detail table's primary key.
			DataRow rowDetail = myDetailTable.Rows.Find(dtlKey);
			if (rowDetail == null)
				return null;

			// The key lookup can reach a row marked Deleted, which the index version never sees,
			// so such a row is rejected explicitly.
			if (rowDetail.RowState == DataRowState.Deleted)
				throw new InvalidOperationException("Cannot edit a deleted detail record.");

			return new APDepositDetail(rowDetail);
		}
		#endregion

		#region DeleteDetail
		/// <summary>
		/// Delete a current detail by it's current index.
		/// </summary>
		/// <param name="index">The current index of the item in detail table.</param>
		/// <returns>True if detail is deleted</returns>
		public bool DeleteDetail(int index) {
			if (Action == APDepositAction.View)
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

			//Get all valid detail rows.
			DataRow[] validDetailRows = GetValidDetailRows();
			if (index >= 0 && index < validDetailRows.Length) {
				validDetailRows[index].Delete();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Delete a detail by it's detail key.
		/// </summary>
		/// <param name="dtlKey">The detail key of the detail.</param>
		/// <returns>True if detail is deleted</returns>
		public bool DeleteDetail(Int64 dtlKey) {
			if (myAction == APDepositAction.View)
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");

			DataRow rowDetail = myDetailTable.Rows.Find(dtlKey);
			// A missing key or an already deleted row returns false.
			if (rowDetail != null && rowDetail.RowState != DataRowState.Deleted) {
				rowDetail.Delete();
				return true;
			}

			return false;
		}
		#endregion

		#region ClearDetails
		/// <summary>
		/// Delete all available detail rows.
		/// </summary>
		public void ClearDetails() {
			if (myAction == APDepositAction.View)
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");

			//Get all valid detail rows.
			DataRow[] validDetailRows = GetValidDetailRows();
			// Deletes against a snapshot array, so rows removed outright do not disturb the loop.
			foreach (DataRow rowDetail in validDetailRows) {
				rowDetail.Delete();
			}
		}
		#endregion

		#region InternalAddDetail
		/// <summary>
		/// Generates DtlKey from the global unique key counter and copies DocKey from the master.
		/// Adding the row raises RowChanged, which calls OnNewDetail on the script.
		/// </summary>
		private APDepositDetail InternalAddDetail(int seq) {
			DataRow newRow = myDetailTable.NewRow();
			DBRegistry dbReg = DBRegistry.Create(myCommand.myDBSetting);
			newRow["DtlKey"] = dbReg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			newRow["DocKey"] = myRow["DocKey"];
			newRow["Seq"] = seq;

			newRow["PaymentMethod"] = "";
			newRow["ToBankRate"] = 1.0d;
			newRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);

			// The bank charge project and department start from the logged-in user's defaults.
			newRow["BankChargeProjNo"] = myCommand.UserAuthentication.DefaultProject;
			newRow["BankChargeDeptNo"] = myCommand.UserAuthentication.DefaultDepartment;

			newRow.EndEdit();
			// The row is complete before it is added, so the script handler sees its keys and
			// defaults.
			myDetailTable.Rows.Add(newRow);

			return new APDepositDetail(newRow);
		}
		#endregion

		#endregion

		#region ConfirmApplyDefaultTaxCode
		/// <summary>
		/// Returns false when tax types are off, DocDate is before the GST start month or there is
		/// no live payment row. Otherwise it needs an "MYR" tax base, GST option 0 and a subscriber
		/// that returns true. Because of short-circuiting, the event is raised only when all other
		/// conditions hold.
		/// </summary>
		public bool ConfirmApplyDefaultTaxCode()
		{
			if (!myUseTaxType || !IsAllowRunTaxType)
			{
				return false;
			}
			if (DetailCount == 0)
			{
				return false;
			}
			return (myTaxBaseCurrencyCode == "MYR" &&
				DBRegistry.Create(myCommand.DBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 &&
				ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent.Invoke());
		}

        /// <summary>
        /// Refund counterpart. It uses the refund date rule and requires at least one live refund
        /// row.
        /// </summary>
        public bool ConfirmApplyDefaultRefundTaxCode()
        {
            if (!myUseTaxType || !IsAllowRunRefundTaxType)
            {
                return false;
            }
            if (RefundCount == 0)
            {
                return false;
            }
            return (myTaxBaseCurrencyCode == "MYR" &&
                DBRegistry.Create(myCommand.DBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 &&
                ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent.Invoke());
        }
		#endregion

		#region private CalculateOutstandingAmount method

		private void CalculateOutstandingAmount() {
			// Example: payment 1000, refund 200, transferred 300 and forfeited 0 give an
			// outstanding balance of 500. Writing Outstanding fires the master handler again,
			// which only notifies the script.
			myRow["Outstanding"] = PaymentAmount - RefundAmount - TransferedAmount - ForfeitedAmount;
			myRow.EndEdit();
		}
		#endregion

		#region myMasterTable ColumnChanged events
		private void myMasterTable_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
			#region DocDate
			// ColumnChanging runs before the value is stored, so e.Row still holds the old date
			// while ProposedValue holds the new one.
			if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0) 
			{
				// The flag is updated only when both the old and the new date are present and tax
				// types are on. Otherwise it keeps its earlier value.
				if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value)
				{
					if (this.myUseTaxType)
					{
						DateTime oldDocDate = Convert.ToDateTime(e.Row["DocDate"]);
						DateTime newDocDate = Convert.ToDateTime(e.ProposedValue);
						this.myIsGSTZeroRateCrossDate = CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossDate(this.myCommand.DBSetting, oldDocDate, newDocDate);
					}
				}
			}
			#endregion
			#region RefundDate
			else if (String.Compare(e.Column.ColumnName, "RefundDate", true) == 0)
			{
				// Same old-and-new test for RefundDate, feeding the refund crossing flag.
				if (e.Row["RefundDate"] != null && e.Row["RefundDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value)
				{
					if (this.myUseTaxType)
					{
						DateTime oldRefundDate = Convert.ToDateTime(e.Row["RefundDate"]);
						DateTime newRefundDate = Convert.ToDateTime(e.ProposedValue);
						this.myIsRefundGSTZeroRateCrossDate = CYDETOR.TelroNex.GSTHelper.IsGSTZeroRateCrossDate(this.myCommand.DBSetting, oldRefundDate, newRefundDate);
					}
				}
			}
			#endregion
		}
		
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			// While handlers are suppressed, even the script notification at the end is skipped.
			if (IsColumnChangedDisable())
				return;

			#region CurrencyCode
			// A change of currency or deposit payment method reloads ToHomeRate as the bank sell
			// rate on DocDate. That write re-enters this handler's ToHomeRate branch and resyncs
			// the line rates. An empty currency code changes nothing.
			if (String.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0 || String.Compare(e.Column.ColumnName, "DepositPaymentMethod", true) == 0) {

				if (e.Row["CurrencyCode"].ToString() != "") {
					Currency currency = Currency.Create(myCommand.myDBSetting);
					// Writing ToHomeRate here is what brings the payment and refund line rates
					// into line with the new currency.
					e.Row["ToHomeRate"] = currency.GetBankSellRate(e.Row["CurrencyCode"].ToString(), DocDate);

					EnableToHomeRate(e.Row["CurrencyCode"].ToString() != myCommand.GeneralSetting.LocalCurrencyCode);

					if (e.Row["DepositPaymentMethod"].ToString() != "") {
						DataRow rowPaymentMethod = myCommand.myGLHelper.GetPaymentMethodRow(e.Row["DepositPaymentMethod"].ToString());
						if (rowPaymentMethod != null) {
							string paymentMethodCurCode = rowPaymentMethod["CurrencyCode"].ToString();

							// ToDepositRate converts the document currency to the deposit payment
							// method's currency at the bank sell rate on DocDate.
							e.Row["ToDepositRate"] = currency.GetBankSellCurrencyToCurrency(e.Row["CurrencyCode"].ToString(), paymentMethodCurCode, DocDate);

							EnableToDepositRate(paymentMethodCurCode != CurrencyCode);
						}
					}

					// An unknown or empty deposit payment method leaves ToDepositRate and the
					// deposit rate toggle unchanged.
					e.Row.EndEdit();
				} 

			#endregion

			#region ToHomeRate
			} else if (String.Compare(e.Column.ColumnName, "ToHomeRate", true) == 0) {
				// When the deposit payment method is in the local currency, ToDepositRate simply
				// follows ToHomeRate.
				if (e.Row["DepositPaymentMethod"].ToString() != "") {
					DataRow rowPaymentMethod = myCommand.myGLHelper.GetPaymentMethodRow(e.Row["DepositPaymentMethod"].ToString());
					if (rowPaymentMethod != null) {
						if (rowPaymentMethod["CurrencyCode"].ToString() == myCommand.GeneralSetting.LocalCurrencyCode)
							e.Row["ToDepositRate"] = e.Row["ToHomeRate"];
					}
				}

				// Lines paid in the document currency get a rate of 1, and lines in the local
				// currency take the new ToHomeRate. Lines in any other currency keep their own
				// rate.
				DataRow[] validDetailRows = GetValidDetailRows();
				foreach (DataRow rowDetail in validDetailRows) {
					DataRow rowPaymentMethod = myCommand.myGLHelper.GetPaymentMethodRow(rowDetail["PaymentMethod"].ToString());
					if (rowPaymentMethod != null) {
						string paymentCurCode = rowPaymentMethod["CurrencyCode"].ToString();
						if (paymentCurCode == CurrencyCode) {
							rowDetail["ToBankRate"] = 1m;
							rowDetail.EndEdit();
						} else if (paymentCurCode == myCommand.GeneralSetting.LocalCurrencyCode) {
							rowDetail["ToBankRate"] = Convert.ToDecimal(e.Row[e.Column]);
							rowDetail.EndEdit();
						}
					}
				}

				DataRow[] validRefundRows = GetValidRefundRows();
				foreach (DataRow rowDetail in validRefundRows)
				{
					DataRow rowPaymentMethod = myCommand.myGLHelper.GetPaymentMethodRow(rowDetail["PaymentMethod"].ToString());
					if (rowPaymentMethod != null)
					{
						string paymentCurCode = rowPaymentMethod["CurrencyCode"].ToString();
						if (paymentCurCode == CurrencyCode)
						{
							rowDetail["ToBankRate"] = 1m;
							rowDetail.EndEdit();
						}
						else if (paymentCurCode == myCommand.GeneralSetting.LocalCurrencyCode)
						{
							rowDetail["ToBankRate"] = Convert.ToDecimal(e.Row[e.Column]);
							rowDetail.EndEdit();
						}
					}
				}
			#endregion

			#region CreditorCode
			} else if (String.Compare(e.Column.ColumnName, "CreditorCode", true) == 0) {
				// An unknown creditor returns null and leaves every field as it was.
				DataRow rowCreditor = myCommand.LoadCreditorDetailData(e.Row["CreditorCode"].ToString());
				if (rowCreditor != null) {
					e.Row["CreditorName"] = rowCreditor["CompanyName"];
					e.Row["InvAddr1"] = rowCreditor["Address1"];
					e.Row["InvAddr2"] = rowCreditor["Address2"];
					e.Row["InvAddr3"] = rowCreditor["Address3"];
					e.Row["InvAddr4"] = rowCreditor["Address4"];
					e.Row["Phone1"] = rowCreditor["Phone1"];
					e.Row["Fax1"] = rowCreditor["Fax1"];
					e.Row["Attention"] = rowCreditor["Attention"];
					// Setting CurrencyCode from the creditor re-enters this handler and reloads
					// the exchange rates.
					e.Row["CurrencyCode"] = rowCreditor["CurrencyCode"];
					e.Row.EndEdit();
				}

			#endregion

			#region HasRefund,HasForfeit, RefundAmt, ForfeitAmt, PaymentAmt
			} else if (String.Compare(e.Column.ColumnName, "HasRefund", true) == 0) {
				// RefundAmt is rebuilt from the refund lines, or set to 0 when HasRefund is off.
				// Writing it then updates Outstanding.
				CalculateRefundDetails();
			} else if (String.Compare(e.Column.ColumnName, "HasForfeit", true) == 0) {
				// Turning forfeiting off zeroes any forfeited amount. That write re-enters the
				// handler and recalculates Outstanding.
				if (!HasForfeited && ForfeitedAmount != 0m) {
					e.Row["ForfeitedAmt"] = 0m;
				}
			} else if (String.Compare(e.Column.ColumnName, "ForfeitedAmt", true) == 0 ||
					   String.Compare(e.Column.ColumnName, "RefundAmt", true) == 0 ||
					   String.Compare(e.Column.ColumnName, "TransferedAmt", true) == 0 ||
					   String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0) {
				// Any change to one of the four amounts keeps Outstanding equal to payment minus
				// refund, transferred and forfeited.
				CalculateOutstandingAmount();
			#endregion

			#region DocDate
			} else if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0)
			{
				if (this.myUseTaxType)
				{
					// Before the GST start month, all payment line tax types are cleared and the
					// clearing is remembered.
					if (!this.IsAllowRunTaxType)
					{
						foreach (DataRow rowDetail in GetValidDetailRows())
						{
							rowDetail["BankChargeTaxType"] = DBNull.Value;
							rowDetail.EndEdit();
						}
						this.myIsClearTaxType = true;
					}
					else if (this.myIsClearTaxType || this.myIsGSTZeroRateCrossDate)
					{
						// After an earlier clear, defaults are filled only when the user confirms.
						// After a zero rate crossing only, the existing codes are remapped by
						// date. Both flags reset either way, so a declined offer is not repeated
						// on later date changes.
						if ((this.myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !this.myIsClearTaxType)
						{
							UpdateAllDetailBankChargeTaxType(myIsClearTaxType);
						}
						this.myIsClearTaxType = false;
						this.myIsGSTZeroRateCrossDate = false;
					}
				}
			}
			#endregion

			#region RefundDate
			else if (String.Compare(e.Column.ColumnName, "RefundDate", true) == 0)
			{
				if (this.myUseTaxType)
				{
					// Same sequence for refund lines, keyed on RefundDate and the refund flags.
					if (!IsAllowRunRefundTaxType)
					{
						foreach (DataRow rowDetail in GetValidRefundRows())
						{
							rowDetail["BankChargeTaxType"] = DBNull.Value;
							rowDetail.EndEdit();
						}
						this.myIsClearRefundTaxType = true;
					}
					else if (this.myIsClearRefundTaxType || this.myIsRefundGSTZeroRateCrossDate)
					{
						if ((this.myIsClearRefundTaxType && ConfirmApplyDefaultRefundTaxCode()) || !this.myIsClearRefundTaxType)
						{
							UpdateAllRefundBankChargeTaxType(myIsClearRefundTaxType);
						}
						this.myIsClearRefundTaxType = false;
						this.myIsRefundGSTZeroRateCrossDate = false;
					}
				}
			}
			#endregion

			// Every master column change that is not suppressed reaches the script, after the
			// built-in handling above.
			APDepositMasterColumnChangedEventArgs eventArgs = new APDepositMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}
		#endregion
		#region CalculatePaymentDetails Method

		/// <summary>
		/// Re-calcuate all payment details which are not chq deposit.
		/// </summary>
		public void CalculatePaymentDetails() {
			// Adds up PaymentAmt over the live payment rows that are not post-dated cheques.
			// Example: a 500 cash line and a 300 post-dated cheque give 500.
			decimal paymentAmount = 0;
			DataRow[] validDetailRows = GetValidDetailRows();
			foreach (DataRow rowDetail in validDetailRows) {
				if (!Convert.TextToBoolean(rowDetail["IsRCHQ"].ToString()))
					paymentAmount += Convert.ToDecimal(rowDetail["PaymentAmt"]);
			}

			// Writing the master PaymentAmt fires the master handler, which recalculates
			// Outstanding.
			myRow["PaymentAmt"] = paymentAmount;
			myRow.EndEdit();
		}

		public void CalculateRefundDetails()
		{
			decimal paymentAmount = 0;
			// With HasRefund off, RefundAmt becomes 0 whatever refund rows exist.
			if (this.HasRefund)
			{
				DataRow[] validDetailRows = GetValidRefundRows();
				foreach (DataRow rowDetail in validDetailRows)
				{
					if (!Convert.TextToBoolean(rowDetail["IsRCHQ"].ToString()))
						paymentAmount += Convert.ToDecimal(rowDetail["PaymentAmt"]);
				}
			}

			myRow["RefundAmt"] = paymentAmount;
			myRow.EndEdit();
		}

		#endregion

		#region myDetailTable ColumnChanged events
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (IsColumnChangedDisable())
				return;

			#region PaymentAmt
			// The total is recomputed first. The bank charge is then the rounded payment at the
			// bank rate times the method's percent. Example: 1000 at rate 1 with 1.5 percent gives
			// 15.00. A percent of 0 keeps a charge typed in by hand.
			if (String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0) {
				CalculatePaymentDetails();

				PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
				if (paymentMethodEntity != null) {
					decimal bankChargePercent = paymentMethodEntity.BankChargePercent;
					decimal paymentDetailMY = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
					if (bankChargePercent != 0) {
						// Writing BankCharge re-enters this handler's BankCharge branch, which
						// recomputes the bank charge tax.
						e.Row["BankCharge"] = myCommand.DecimalSetting.RoundCurrency(paymentDetailMY * bankChargePercent / 100m);
						e.Row.EndEdit();
					}
				}

			#endregion

			#region PaymentMethod
			} else if (String.Compare(e.Column.ColumnName, "PaymentMethod", true) == 0) {
				// Clearing the tax type first means the default code lookup below always runs for
				// the new method, when tax types are allowed.
				if (this.myUseTaxType && IsAllowRunTaxType)
				{
					e.Row["BankChargeTaxType"] = DBNull.Value;
				}
				
				PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
				if (paymentMethodEntity != null) {
					// Payment type and next cheque number are copied from the chosen method.
					e.Row["PaymentBy"] = paymentMethodEntity.PaymentBy.ToString();
					e.Row["ChequeNo"] = paymentMethodEntity.NextChequeNo.ToString();

					// A method in another currency gets the cross rate on DocDate. A method in the
					// document currency gets ToHomeRate when that currency is local, and 1
					// otherwise.
					if (paymentMethodEntity.CurrencyCode.ToString() != CurrencyCode) {
						Currency currency = Currency.Create(myCommand.DBSetting);
						e.Row["ToBankRate"] = currency.GetBankSellCurrencyToCurrency(CurrencyCode, paymentMethodEntity.CurrencyCode, DocDate);
					} else if (paymentMethodEntity.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode) {
						e.Row["ToBankRate"] = ToHomeRate;
					} else {
						e.Row["ToBankRate"] = 1m;
					}

					decimal bankChargePercent = paymentMethodEntity.BankChargePercent;
					decimal paymentDetailMY = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
					if (bankChargePercent != 0) {
						e.Row["BankCharge"] = myCommand.DecimalSetting.RoundCurrency(paymentDetailMY * bankChargePercent / 100m);
					}

					e.Row.EndEdit();
				}

				if (this.myUseTaxType && IsAllowRunTaxType)
				{
					// A zero charge carries no tax type. A missing tax type takes the method's
					// default as mapped for DocDate, or stays empty.
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0m)
					{
						e.Row["BankChargeTaxType"] = DBNull.Value;
					}
					else if (e.Row["BankChargeTaxType"] == DBNull.Value)
					{
						string defaultTaxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
						if (defaultTaxCode.Length > 0)
						{
							e.Row["BankChargeTaxType"] = defaultTaxCode;
						}
						else
						{
							e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}

			#endregion

			#region IsRCHQ
			} else if (String.Compare(e.Column.ColumnName, "IsRCHQ", true) == 0) {
				// Ticking the post-dated cheque flag stamps today's system date, and unticking
				// clears it. The total is then rebuilt, because post-dated lines are left out of
				// it.
				if (Convert.TextToBoolean(e.Row["IsRCHQ"])) {
					e.Row["RCHQDate"] = Application.SystemDate;
				} else {
					e.Row["RCHQDate"] = DBNull.Value;
				}

				CalculatePaymentDetails();

			#endregion

			#region BankCharge
			} else if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0) {

				// A change to BankCharge with tax types allowed clears the type for a zero charge,
				// or fills in a default when none is set. Each of these writes re-enters this
				// branch as a BankChargeTaxType change.
				if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 && this.myUseTaxType && IsAllowRunTaxType)
				{
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0m)
					{
						e.Row["BankChargeTaxType"] = DBNull.Value;
					}
					else if (e.Row["BankChargeTaxType"] == DBNull.Value)
					{
						string defaultTaxCode = GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
						if (defaultTaxCode.Length > 0)
						{
							e.Row["BankChargeTaxType"] = defaultTaxCode;
						}
						else
						{
							e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}

				// Handlers are suppressed while rate and tax are written, so those writes do not
				// recurse. The finally block restores the counter even when a lookup throws.
				this.DisableColumnChanged();
				try
				{
					if (String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0)
					{
						// A new tax type loads its rate. An empty or unknown type clears the rate
						// instead.
						if (e.Row["BankChargeTaxType"].ToString().Length > 0)
						{
							try
							{
								TaxType taxType = TaxType.Create(myCommand.DBSetting);
								e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
							}
							catch (TaxTypeNotFoundException)
							{
								e.Row["BankChargeTaxRate"] = DBNull.Value;
							}
						}
						else
						{
							e.Row["BankChargeTaxRate"] = DBNull.Value;
						}
						e.Row.EndEdit();
					}

					if (String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0)
					{
						// A rate edited directly is cleared when there is no tax type and forced
						// to 0 for a type flagged as zero rated.
						if (e.Row["BankChargeTaxType"] == DBNull.Value)
						{
							e.Row["BankChargeTaxRate"] = DBNull.Value;
							e.Row.EndEdit();
						}
						else if (e.Row["BankChargeTaxType"].ToString().Length > 0 && Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", new object[] { e.Row["BankChargeTaxType"].ToString() })))
						{
							// The zero rate query runs only for a non-empty tax type.
							e.Row["BankChargeTaxRate"] = 0;
							e.Row.EndEdit();
						}
					}

					// Tax is the rounded charge times rate over 100. Example: a charge of 15.00 at
					// rate 6 gives 0.90.
					e.Row["BankChargeTax"] = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100m);
					e.Row.EndEdit();
				}
				finally
				{
					EnableColumnChanged();
				}
			}

			#endregion

			// The script sees the detail change after the built-in recalculation, and it gets the
			// changed row.
			APDepositDetailColumnChangedEventArgs eventArgs = new APDepositDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}
		#endregion

		#region myDetailTable RowChanged events
		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e) {
			// Only newly added rows are reported. Other row actions raise nothing here.
			if (e.Action == DataRowAction.Add) {
				APDepositNewDetailEventArgs eventArgs = new APDepositNewDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewDetail", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			}
		}
		#endregion

        #region myRefundTable ColumnChanged events
        /// <summary>
        /// Mirrors the payment handler for refund lines. It totals into RefundAmt, does not set
        /// PaymentBy or ChequeNo, and uses the refund date rules for tax types.
        /// </summary>
        private void myRefundTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
                return;

            #region PaymentAmt
            if (String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0)
            {
                CalculateRefundDetails();

                PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
                if (paymentMethodEntity != null)
                {
                    decimal bankChargePercent = paymentMethodEntity.BankChargePercent;
                    decimal paymentDetailMY = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    if (bankChargePercent != 0)
                    {
                        e.Row["BankCharge"] = myCommand.DecimalSetting.RoundCurrency(paymentDetailMY * bankChargePercent / 100m);
                        e.Row.EndEdit();
                    }
                }

                #endregion

                #region PaymentMethod
            }
            else if (String.Compare(e.Column.ColumnName, "PaymentMethod", true) == 0)
            {
				// Cleared first so that a default tax type is always looked up for the new refund
				// method.
				if (this.myUseTaxType && IsAllowRunRefundTaxType) {
					e.Row["BankChargeTaxType"] = DBNull.Value;
				}

				PaymentMethodEntity paymentMethodEntity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
                if (paymentMethodEntity != null)
                {
                    // Same rate rule as payment lines: cross rate on DocDate for another currency,
                    // ToHomeRate for a local document currency, 1 otherwise.
                    if (paymentMethodEntity.CurrencyCode.ToString() != CurrencyCode)
                    {
                        Currency currency = Currency.Create(myCommand.DBSetting);
                        e.Row["ToBankRate"] = currency.GetBankSellCurrencyToCurrency(CurrencyCode, paymentMethodEntity.CurrencyCode, DocDate);
                    }
                    else if (paymentMethodEntity.CurrencyCode.ToString() == myCommand.GeneralSetting.LocalCurrencyCode)
                    {
                        e.Row["ToBankRate"] = ToHomeRate;
                    }
                    else
                    {
                        e.Row["ToBankRate"] = 1m;
                    }

                    decimal bankChargePercent = paymentMethodEntity.BankChargePercent;
                    decimal paymentDetailMY = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["PaymentAmt"]) * Convert.ToDecimal(e.Row["ToBankRate"]));
                    if (bankChargePercent != 0)
                    {
                        e.Row["BankCharge"] = myCommand.DecimalSetting.RoundCurrency(paymentDetailMY * bankChargePercent / 100m);
                    }

                    e.Row.EndEdit();
                }
				
				if (this.myUseTaxType && IsAllowRunRefundTaxType)
				{
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0m)
					{
						e.Row["BankChargeTaxType"] = DBNull.Value;
					}
					else if (e.Row["BankChargeTaxType"] == DBNull.Value)
					{
						// The refund default code is mapped by RefundDate rather than DocDate.
						string defaultTaxCode = GetRefundBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
						if (defaultTaxCode.Length > 0)
						{
							e.Row["BankChargeTaxType"] = defaultTaxCode;
						}
						else
						{
							e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}

                #endregion

                #region IsRCHQ
            }
            else if (String.Compare(e.Column.ColumnName, "IsRCHQ", true) == 0)
            {
                if (Convert.TextToBoolean(e.Row["IsRCHQ"]))
                {
                    e.Row["RCHQDate"] = Application.SystemDate;
                }
                else
                {
                    e.Row["RCHQDate"] = DBNull.Value;
                }

                // Post-dated refund lines are left out of RefundAmt, so the total is rebuilt after
                // the flag changes.
                CalculateRefundDetails();

                #endregion

                #region BankCharge
            }
            else if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0)
            {

				if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 && this.myUseTaxType && IsAllowRunRefundTaxType)
				{
					if (Convert.ToDecimal(e.Row["BankCharge"]) == 0m)
					{
						e.Row["BankChargeTaxType"] = DBNull.Value;
					}
					else if (e.Row["BankChargeTaxType"] == DBNull.Value)
					{
						string defaultTaxCode = GetRefundBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
						if (defaultTaxCode.Length > 0)
						{
							e.Row["BankChargeTaxType"] = defaultTaxCode;
						}
						else
						{
							e.Row["BankChargeTaxType"] = DBNull.Value;
						}
					}
				}

				// Same suppressed block as for payment lines, computing the refund line's tax rate
				// and tax.
				this.DisableColumnChanged();
				try
				{
					if (String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0)
					{
						if (e.Row["BankChargeTaxType"].ToString().Length > 0)
						{
							try
							{
								TaxType taxType = TaxType.Create(myCommand.DBSetting);
								e.Row["BankChargeTaxRate"] = taxType.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
							}
							catch (TaxTypeNotFoundException)
							{
								e.Row["BankChargeTaxRate"] = DBNull.Value;
							}
						}
						else
						{
							e.Row["BankChargeTaxRate"] = DBNull.Value;
						}
						e.Row.EndEdit();
					}

					if (String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0)
					{
						if (e.Row["BankChargeTaxType"] == DBNull.Value)
						{
							e.Row["BankChargeTaxRate"] = DBNull.Value;
							e.Row.EndEdit();
						}
						else if (e.Row["BankChargeTaxType"].ToString().Length > 0 && Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", new object[] { e.Row["BankChargeTaxType"].ToString() })))
						{
							e.Row["BankChargeTaxRate"] = 0;
							e.Row.EndEdit();
						}
					}

					// Refund tax is the rounded charge times rate over 100, just like a payment
					// line.
					e.Row["BankChargeTax"] = myCommand.DecimalSetting.RoundCurrency(Convert.ToDecimal(e.Row["BankCharge"]) * Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100m);
					e.Row.EndEdit();
				}
				finally
				{
					EnableColumnChanged();
				}
            }

            #endregion

            // The script gets the refund row and the column name after the built-in handling.
            APDepositRefundDetailColumnChangedEventArgs eventArgs = new APDepositRefundDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnRefundDetailColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }
        #endregion

        #region myRefundTable RowChanged events
        private void myRefundTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only refund rows being added raise the OnNewRefundDetail script call.
            if (e.Action == DataRowAction.Add)
            {
                APDepositNewRefundDetailEventArgs eventArgs = new APDepositNewRefundDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewRefundDetail", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            }
        }
		#endregion

		#region private methods
		/// <summary>
		/// Returns an empty code when tax types are off or DocDate is before the GST start month.
		/// </summary>
		private string GetDetailBankChargeTaxCode(string paymentMethod)
		{
			if (!this.myUseTaxType || !IsAllowRunTaxType)
			{
				return "";
			}

			string taxCode = "";
			if (paymentMethod.Length > 0)
			{
				// Reads the payment method's own bank charge tax type. A method not found leaves
				// the code empty.
				object objTaxCode = myCommand.DBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", new object[] { paymentMethod });
				if (objTaxCode != null)
				{
					taxCode = objTaxCode.ToString();
				}
			}
			// GSTHelper maps the method's code to the one that applies on DocDate.
			return CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(this.myCommand.DBSetting, this.DocDate, taxCode);
		}

		private void UpdateAllDetailBankChargeTaxType()
		{
			// Convenience overload that always fills defaults.
			this.UpdateAllDetailBankChargeTaxType(true);
		}

		/// <summary>
		/// With allowDefault, every live line gets its method's default code, or none for a zero
		/// charge. Without it, each existing code is remapped for DocDate and written only when it
		/// differs. Each write fires the detail handler, which refreshes the tax rate and tax.
		/// </summary>
		private void UpdateAllDetailBankChargeTaxType(bool allowDefault)
		{
			if (!this.myUseTaxType || !IsAllowRunTaxType)
			{
				return;
			}

			foreach (DataRow rowDetail in GetValidDetailRows())
			{
				if (rowDetail.RowState != DataRowState.Deleted)
				{
					// The RowState test matches GetValidDetailRows, which already leaves out
					// deleted rows.
					if (allowDefault)
					{
						if (Convert.ToDecimal(rowDetail["BankCharge"]) == 0m)
						{
							rowDetail["BankChargeTaxType"] = DBNull.Value;
						}
						else
						{
							string defaultTaxCode = GetDetailBankChargeTaxCode(rowDetail["PaymentMethod"].ToString());
							if (defaultTaxCode.Length > 0)
							{
								rowDetail["BankChargeTaxType"] = defaultTaxCode;
							}
							else
							{
								rowDetail["BankChargeTaxType"] = DBNull.Value;
							}
						}
					}
					else
					{
						// An empty mapped code clears the column to DBNull rather than storing an
						// empty string.
						string newTaxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(this.myCommand.DBSetting, this.DocDate, rowDetail["BankChargeTaxType"].ToString());
						if (!newTaxType.Equals(rowDetail["BankChargeTaxType"].ToString()))
						{
							if (newTaxType.Length > 0)
							{
								rowDetail["BankChargeTaxType"] = newTaxType;
							}
							else
							{
								rowDetail["BankChargeTaxType"] = DBNull.Value;
							}
						}
					}
					// Commits the row so the tax type change is recorded before the next line is
					// processed.
					rowDetail.EndEdit();
				}
			}
		}

		/// <summary>
		/// Returns an empty code when tax types are off or the refund date rule disallows them.
		/// </summary>
		private string GetRefundBankChargeTaxCode(string paymentMethod)
		{
			if (!this.myUseTaxType || !IsAllowRunRefundTaxType)
			{
				return "";
			}

			string taxCode = "";
			if (paymentMethod.Length > 0)
            {
				object objTaxCode = myCommand.DBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", new object[] { paymentMethod });
				if (objTaxCode != null)
				{
					taxCode = objTaxCode.ToString();
				}
            }
			// With no refund date there is no date to map the code against, so the payment
			// method's code is returned as it is.
			if (this.RefundDate == DBNull.Value)
			{
				return taxCode;
			}
			// RefundDate is cast directly, so only a DateTime value reaches GSTHelper.
			return CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(this.myCommand.DBSetting, (DateTime)this.RefundDate, taxCode);
		}

		private void UpdateAllRefundBankChargeTaxType()
		{
			this.UpdateAllRefundBankChargeTaxType(true);
		}

		/// <summary>
		/// Refund counterpart of UpdateAllDetailBankChargeTaxType, remapping existing codes by
		/// RefundDate when allowDefault is false.
		/// </summary>
		private void UpdateAllRefundBankChargeTaxType(bool allowDefault)
		{
			if (!this.myUseTaxType || !IsAllowRunRefundTaxType)
			{
				return;
			}

			foreach (DataRow rowDetail in GetValidRefundRows())
			{
				if (rowDetail.RowState != DataRowState.Deleted)
				{
					if (allowDefault)
					{
						if (Convert.ToDecimal(rowDetail["BankCharge"]) == 0m)
						{
							rowDetail["BankChargeTaxType"] = DBNull.Value;
						}
						else
						{
							string defaultTaxCode = GetRefundBankChargeTaxCode(rowDetail["PaymentMethod"].ToString());
							if (defaultTaxCode.Length > 0)
							{
								rowDetail["BankChargeTaxType"] = defaultTaxCode;
							}
							else
							{
								rowDetail["BankChargeTaxType"] = DBNull.Value;
							}
						}
					}
					else
					{
						// Remaps the refund line's existing code for RefundDate and writes only
						// when the result changes.
						string newTaxType = CYDETOR.TelroNex.GSTHelper.GetChangeDefaultTaxType(this.myCommand.DBSetting, (DateTime)this.RefundDate, rowDetail["BankChargeTaxType"].ToString());
						if (!newTaxType.Equals(rowDetail["BankChargeTaxType"].ToString()))
						{
							if (newTaxType.Length > 0)
							{
								rowDetail["BankChargeTaxType"] = newTaxType;
							}
							else
							{
								rowDetail["BankChargeTaxType"] = DBNull.Value;
							}
						}
					}
					rowDetail.EndEdit();
				}
			}
		}

		/// <summary>
		/// Public so that callers outside this class can batch edits without triggering
		/// recalculation. Every call must be matched by EnableColumnChanged.
		/// </summary>
		public void DisableColumnChanged()
		{
			myDisableColumnChangedCounter++;
		}

		/// <summary>
		/// Never drops below zero, so extra Enable calls have no effect.
		/// </summary>
		public void EnableColumnChanged()
		{
			if (myDisableColumnChangedCounter > 0)
			{
				myDisableColumnChangedCounter--;
			}
		}

		/// <summary>
		/// All three ColumnChanged handlers check this before doing anything.
		/// </summary>
		public bool IsColumnChangedDisable()
		{
			return myDisableColumnChangedCounter > 0;
		}
		#endregion

		#region protected GetLastDetailSeq method
		/// <summary>
		/// Returns the highest Seq among live payment rows, or 0 when there are none. Example: live
		/// rows with Seq 1, 2 and 5 give 5, so AddDetail assigns 6.
		/// </summary>
		protected int GetLastDetailSeq() {
			DataRow[] validDetailRows = myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
			if (validDetailRows.Length == 0)
				return 0;
			// Deleted rows are ignored, so a deleted last row's Seq can be handed out again.
			return Convert.ToInt32(validDetailRows[validDetailRows.Length - 1]["Seq"]);
		}
		#endregion

		#region protected GetLastRefundDetailSeq method
		/// <summary>
		/// Refund counterpart, feeding AddRefundDetail.
		/// </summary>
		protected int GetLastRefundDetailSeq()
		{
			DataRow[] validDetailRows = myRefundTable.Select("", "Seq", DataViewRowState.CurrentRows);
			if (validDetailRows.Length == 0)
				return 0;
			return Convert.ToInt32(validDetailRows[validDetailRows.Length - 1]["Seq"]);
		}
		#endregion

		#endregion
	}
	#endregion
}
