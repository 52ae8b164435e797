/*
 * Keeps one cash book document in a single DataSet and holds its totals, exchange rates and tax
 * codes in step while it is edited. The DataSet comes from a CashBookCommand and has a master row
 * plus detail, imported-goods, payment and withholding-tax tables. The constructor hooks column
 * and row events on each table. Those handlers pass rate changes down to lines, fill default tax
 * and withholding codes, and call RecalculateNetTotal or UpdateTotalPayment; nesting counters let
 * code write columns without the handlers re-entering. The document moves between View, Edit and
 * New actions: changes are refused in View, and Save checks everything, stamps audit fields,
 * writes through the command and returns to View. After each handled change a user script method
 * runs, so scripts see the final values.
 */
#region Using Directives

using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;

using CYDETOR.TelroNex.Exceptions;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
#endregion

namespace CYDETOR.TelroNex.GL.CashBook
{
    #region CashBook Class
    //--------------------------------------------------------------
	//CashBook class	
	public class CashBook : CashBookCommonMasterRecord, CYDETOR.TelroNex.Document.IImportExport
	{
        #region Fields
        /// <summary>
        /// Every table of the document lives here. The command receives it on save through this
        /// object, and the tax audit reads it as CashBookDataSet.
        /// </summary>
        internal DataSet myDataSet;        
        /// <summary>
        /// Current mode. View refuses every method that changes rows. Edit and New allow them.
        /// Save, Cancel and the void helpers put it back to View.
        /// </summary>
        private CashBookAction myAction;		
		private CashBookCommand myCommand;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		private DataTable myImportedGoodsDetailTable;
		private DataTable myPaymentTable;
        private DataTable myWithholdingTaxDocDtlTable;

        /// <summary>
        /// Nesting count raised by DisableColumnChanged. While it is above zero, the ColumnChanged
        /// handlers of the master, detail, imported-goods, payment and withholding tables return at
        /// once. Their script calls are skipped too. Handlers use it to write columns they also
        /// watch without re-entering themselves.
        /// </summary>
        private int myDisableColumnChangedCounter = 0;
        /// <summary>
        /// Script object for the "CB" scope, one per document. The handlers call its
        /// OnMasterColumnChanged, OnDetailColumnChanged, OnNewDetail, OnNewPaymentDetail and
        /// OnPaymentDetailColumnChanged methods.
        /// </summary>
        internal ScriptObject myScriptObject;
        private object myUserData;
        /// <summary>
        /// When true, a save of an existing document keeps the stored LastModified and
        /// LastModifiedUserID. A document in New action is stamped either way.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;
        /// <summary>
        /// This and the next flag are read from the registry once, in the constructor. Later
        /// registry changes do not reach an instance that already exists.
        /// </summary>
        private bool myUseTaxType;
        private bool myUseWithholdingTaxCode;
        /// <summary>
        /// When true, RecalculateNetTotal moves the difference between NetTotal and TotalPayment
        /// onto the first valid payment line.
        /// </summary>
        private bool myEnableAutoUpdateFirstPaymentAmount = true;
        /// <summary>
        /// Nesting count raised by DisableCalcNetTotal. IsCalcNetTotalDisabled reports it, and
        /// EnableCalcNetTotal recalculates once it is back at zero.
        /// </summary>
        private int myDisableCalcNetTotalCounter;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Name handed to SetDocNoFormatEvent listeners whenever DocNoFormatName is set. It starts
        /// empty.
        /// </summary>
        private string myDocNoFormatName="";
        /// <summary>
        /// True while tax types are cleared because the date lies outside the tax period. When a
        /// later DocDate or TaxDate change brings the date back inside, the master handler uses it
        /// to decide whether to refill default codes.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set by the master ColumnChanging handler when a DocDate change crosses a zero-rate
        /// boundary, as GSTHelper judges it. The DocDate branch of ColumnChanged reads it and
        /// clears it.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        /// <summary>
        /// Nesting count. While it is above zero, ConfirmApplyCapitalGoodsTaxCode accepts any
        /// account and tax pair without asking.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter;

		#endregion
		#region Constructors
        /// <summary>
        /// The DataSet must already hold tables named Master (with at least one row), Detail,
        /// ImportedGoodsDetail, Payment and WithholdingTaxDocDTL. Each is fetched by name and used
        /// without a null check. The base record is bound to the first master row, which the rest
        /// of the class reaches as myRow.
        /// </summary>
        internal CashBook(CashBookCommand command, DataSet aDataSet, CashBookAction action)
            : base(command.DBSetting, aDataSet.Tables["Master"].Rows[0])
		{
			myCommand = command;			
			myDataSet = aDataSet;
            myAction = action;
            // The script object exists before any handler is attached, so the very first column
            // event can already run scripts.
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "CB");            
            myMasterTable = myDataSet.Tables["Master"];
			myDetailTable = myDataSet.Tables["Detail"];
			myImportedGoodsDetailTable = myDataSet.Tables["ImportedGoodsDetail"];
			myPaymentTable = myDataSet.Tables["Payment"];
            myWithholdingTaxDocDtlTable = myDataSet.Tables["WithholdingTaxDocDTL"];


			// ColumnChanging still sees the old DocDate, which the zero-rate crossing test needs.
			// ColumnChanged then reacts to the stored value.
			myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

			// Payment events keep TotalPayment, bank charges, bank charge tax and RCHQ amounts up
			// to date. They also fire the new-payment script.
			myPaymentTable.ColumnChanged += new DataColumnChangeEventHandler(myPaymentTable_ColumnChanged);
			// RowDeleting runs while the payment's DtlKey can still be read, so its withholding
			// rows can be removed. RowDeleted then recomputes TotalPayment without the row.
			myPaymentTable.RowDeleting += new DataRowChangeEventHandler(myPaymentTable_RowDeleting);
			myPaymentTable.RowDeleted += new DataRowChangeEventHandler(myPaymentTable_RowDeleted);
			myPaymentTable.RowChanged += new DataRowChangeEventHandler(myPaymentTable_RowChanged);

            // Withholding rows push their tax back into the owning payment's PaymentAmt and
            // WithholdingTax. A new row also gets the default withholding code.
            myWithholdingTaxDocDtlTable.ColumnChanged += new DataColumnChangeEventHandler(myWithholdingTaxDocDtlTable_ColumnChanged);
            myWithholdingTaxDocDtlTable.RowDeleted += new DataRowChangeEventHandler(myWithholdingTaxDocDtlTable_RowDeleted);
            myWithholdingTaxDocDtlTable.RowChanged += new DataRowChangeEventHandler(myWithholdingTaxDocDtlTable_RowChanged);

			// Detail RowDeleting removes the line's imported-goods rows before the line is marked
			// deleted. After deletion its DtlKey is no longer readable as a current value.
			myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
			myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);
			myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);

			// Imported-goods rows have no RowChanged hook. They get defaults when created in
			// InternalAddImportedGoodsDetail.
			myImportedGoodsDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myImportedGoodsDetailTable_ColumnChanging);
			myImportedGoodsDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myImportedGoodsDetailTable_ColumnChanged);
			myImportedGoodsDetailTable.RowDeleted += new DataRowChangeEventHandler(myImportedGoodsDetailTable_RowDeleted);

            // Registry values read here stay fixed for the life of the instance.
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(command.DBSetting);
            myEnableAutoUpdateFirstPaymentAmount = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.EnableAutoUpdateFirstPaymentAmountInCashBookEntry());
            myUseTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            myUseWithholdingTaxCode = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax());
            // Shared authentication object. It gives the login check, the user ID for audit
            // stamps, and the default project and department for new lines.
            myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
            // A document whose date lies outside the tax period starts in the cleared state.
            // Moving the date into the period then triggers the refill logic in the master
            // handler.
            myIsClearTaxType = myUseTaxType && !IsAllowRunTaxType;
            
        }
        #endregion

        #region CanCopy
        /// <summary>
        /// Tells ImportFromDataSet whether a master column may be copied from another document. It
        /// refuses keys, numbering, dates, source links, audit stamps and every computed total and
        /// tax figure, so those stay owned by this document and are rebuilt by RecalculateNetTotal.
        /// Any column not in the list may be copied.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] secretFields = new string[]{
                "DocKey", 
                "GLTrxID", 
                "DocNo", 
                "DocDate",
                "TaxDate",
                "DocType", 
                "TotalPayment", 
                "Total", 
                "LocalTotal", 
                "Tax", 
                "LocalTax", 
                "TaxCurrencyTax", 
                "NetTotal",
                "LocalNetTotal", 
                "PrintCount", 
                "Cancelled", 
                "LastModified",
                "LastModifiedUserID",
                "CreatedTimeStamp", 
                "CreatedUserID", 
                "LastUpdate",
                "SourceType",
                "SourceKey",
                "TotalExTax",
                "LocalTotalExTax",
                "TaxableAmt",
                "LocalTaxableAmt",
                "TaxCurrencyTaxableAmt"
            };
            foreach (string s in secretFields)
            {
                // The match ignores case, so "docno" is refused just like "DocNo".
                if (String.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Detail columns that are never copied: keys, Seq, and the tax and amount figures that the
        /// TaxType handler and RecalculateNetTotal derive. Inputs such as Amount, AccNo and
        /// TaxableAmt pass. TaxType passes too, but the import remaps it separately.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] secretFields = new string[]{
                "DtlKey", 
                "DocKey", 
                "Seq",
                "TaxRate",
                "Tax",
                "ToAccountRate",
                "LocalTax",
                "TaxCurrencyTax",
                "LocalTaxableAmt",
                "TaxCurrencyTaxableAmt",
                "AmountExTax",
                "LocalAmountExTax",
                "AmountWithTax",
                "LocalAmountWithTax"
            };
            foreach (string s in secretFields)
            {
                if (String.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Payment columns that are never copied: keys, Seq, the bank charge tax rate and tax, and
        /// WithholdingTax. The payment and withholding handlers work those out. PaymentAmt,
        /// PaymentMethod and BankCharge are copied.
        /// </summary>
        public static bool CanCopyPaymentField(string columnName)
        {
            string[] secretFields = new string[]{
                "DtlKey", 
                "DocKey", 
                "Seq",
                "BankChargeTaxRate",
                "BankChargeTax",
                "WithholdingTax"
            };
            foreach (string s in secretFields)
            {
                if (String.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Properties
        public object UserData
        {
            get
            {
                return myUserData;
            }
            set
            {
                myUserData = value;
            }
        }
        public ScriptObject ScriptObject
        {
            get
            {
                return myScriptObject;
            }
        }

        /// <summary>
        /// Read by callers that build the document number.
        /// </summary>
        public string DocNoFormatName
        {
            get
            {
                return myDocNoFormatName;
            }
            set
            {
                // Listeners are told of the new name before the field changes, so a listener that
                // reads DocNoFormatName still gets the old value.
                if (SetDocNoFormatEvent != null)
                    SetDocNoFormatEvent(value);
                myDocNoFormatName = value;
            }
        }

		public DataRow MasterRow
		{
			get { return myRow; }
		}

		public DataTable DataTableMaster
		{
			get { return myMasterTable; }
		}

		public DataTable DataTableDetail
		{
			get { return myDetailTable; }
		}

		public DataTable DataTablePayment
		{
			get { return myPaymentTable; }
		}

		public DataTable DataTableImportedGoodsDetail
		{
			get { return myImportedGoodsDetailTable; }
		}

        public DataTable DataTableWithholdingTaxDocDtl
        {
            get { return myWithholdingTaxDocDtlTable; }
        }

        public DataSet CashBookDataSet
		{
			get { return myDataSet; }
		}

        /// <summary>
        /// Counts current detail rows only, leaving out deleted ones. It runs a fresh Select on
        /// every call.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return GetValidDetailRows().Length;
            }
        }

        /// <summary>
        /// Save uses this count to refuse a document without payment lines.
        /// </summary>
        public int PaymentCount
        {
            get
            {
                return GetValidPaymentRows().Length;
            }
        }

		public CashBookAction Action
		{
			get { return myAction; }
		}

		public CashBookCommand Command
		{
			get { return myCommand; }
		}

        public bool EnableAutoUpdateFirstPaymentAmount
        {
            get
            {
                return myEnableAutoUpdateFirstPaymentAmount;
            }
            set
            {
                myEnableAutoUpdateFirstPaymentAmount = value;
            }
        }

        public bool KeepLastModifiedInfo
        {
            get
            {
                return myKeepLastModifiedInfo;
            }
            set
            {
                myKeepLastModifiedInfo = value;
            }
        }

        /// <summary>
        /// Decides whether tax codes apply to this document at all. The date matters only when the
        /// tax base currency is MYR and the registry logic option is 0. In that case the start
        /// month comes from the registry, or a built-in default when blank, and is compared with
        /// TaxDate, or with DocDate when TaxDate is empty. Every other setup returns true.
        /// </summary>
        public bool IsAllowRunTaxType
        {
            get
            {
                // The registry is read again on each call, so a changed start date takes effect at
                // once here, unlike the flags cached by the constructor.
                if (myCommand.TaxBaseCurrencyCode == "MYR")
                {
                    CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);
                    if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        string startDateString = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                        if (startDateString == "")
                        {
                            // Built-in start used when the registry holds no value. It is
                            // formatted in the same yyyyMMdd layout as the stored value.
                            startDateString = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Only the year and month are parsed and the day is forced to 1. Any date
                        // in the start month therefore counts as inside the period. The string
                        // must be at least six characters long.
                        DateTime startDate = new DateTime(CYDETOR.Data.Convert.ToInt32(startDateString.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(startDateString.Substring(4, 2)), 1);
                        // TaxDate wins over DocDate when it is set. Save keeps TaxDate only for an
                        // MYR tax base and when it differs from DocDate.
                        if (!TaxDate.HasValue)
                        {
                            return ((DateTime)DocDate).CompareTo(startDate) >= 0;
                        }
                        else
                        {
                            return ((DateTime)TaxDate).CompareTo(startDate) >= 0;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Calls nest. Each call should be matched by one EnableCalcNetTotal.
        /// </summary>
        public void DisableCalcNetTotal()
        {
            myDisableCalcNetTotalCounter++;
        }

        /// <summary>
        /// Extra calls cannot push the count below zero. The recalculation runs whenever the count
        /// is zero after the decrement, so an unmatched call also recalculates.
        /// </summary>
        public void EnableCalcNetTotal()
        {
            if (myDisableCalcNetTotalCounter > 0)
            {
                myDisableCalcNetTotalCounter--;
            }
            if (myDisableCalcNetTotalCounter == 0)
            {
                RecalculateNetTotal();
            }
        }

        /// <summary>
        /// Reports whether at least one DisableCalcNetTotal call is still open.
        /// </summary>
        public bool IsCalcNetTotalDisabled()
        {
            return 0 < myDisableCalcNetTotalCounter;
        }

        /// <summary>
        /// Picks the voucher numbering setting by document kind. CashPayment uses the payment
        /// voucher flag, and every other type uses the receipt voucher flag.
        /// </summary>
        public bool IsDocNoFormatFollowPaymentMethod
        {
            get
            {
                if (DocType == CashBookType.CashPayment)
                {
                    return Command.PaymentVoucherNoFollowFirstPaymentMethod;
                }
                else
                {
                    return Command.ReceiptVoucherNoFollowFirstPaymentMethod;
                }
            }
        }
        #endregion

        #region Check For X In Source
		/// <summary>
		/// Refuses an action on a document created by another module. Each listed SourceType code
		/// raises its own exception carrying the action text. Any other value returns normally, so
		/// ordinary cash book documents pass.
		/// </summary>
		private void CheckForAction(string action)
		{
			// Codes are compared as exact, case-sensitive strings.
			if (SourceType.ToString() == "RP")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInARPaymentException(action);													
			}
			else if (SourceType.ToString() == "PP")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInAPPaymentException(action);													
			}
			else if (SourceType.ToString() == "RS")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInARDepositException(action);													
			}
			else if (SourceType.ToString() == "PS")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInAPDepositException(action);													
			}
			else if (SourceType.ToString() == "RU")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInARDepositRefundException(action);													
			}
			else if (SourceType.ToString() == "PU")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInAPDepositRefundException(action);													
			}
			else if (SourceType.ToString() == "RF")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInARRefundException(action);													
			}
			else if (SourceType.ToString() == "PF")
			{
				throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.DoInAPRefundException(action);													
			}			
		}

		/// <summary>
		/// Only checks. It changes no state, and Edit does not call it, so callers must run it
		/// themselves before editing.
		/// </summary>
		public void CheckForEdit()
		{
			CheckForAction("edit");
		}

		public void CheckForCancel()
		{
			CheckForAction("cancel/uncancel");
		}


		/// <summary>
		/// The action text becomes part of the exception raised for a sourced document.
		/// </summary>
		public void CheckForDelete()
		{
			CheckForAction("delete");
		}
        #endregion

        #region Save/Cancel/Edit/Delete
        /// <summary>
        /// Hands this document and the reason to the command. None of Save's checks run on this
        /// path.
        /// </summary>
        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Kept for older callers. The user recorded is always the logged-in user from
        /// myUserAuthentication.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            Save();
        }

        /// <summary>
        /// Checks the whole document, normalises rates, stamps audit fields and writes it through
        /// the command. The order is: mode and login, transaction count and fiscal year, header
        /// rules, each detail line, each payment line, the RCHQ balance, then the tax audit
        /// confirmation and the write. Any exception leaves the action unchanged so the caller can
        /// correct and retry. Only a completed run switches to View, even when nothing changed and
        /// nothing was written.
        /// </summary>
        public void Save()
        {
            // A document in View has no pending edit to save.
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotSaveCauseTransaction));
            }

            //user authen: check logined
            myUserAuthentication.CheckHasLogined();


            //transaction count control
            LicenseControl.TransactionControl.CheckTransactionCount(myCommand.DBSetting);

            //check for posted financial year
            myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "CashBook", myCommand.DBSetting, false);
            // With an MYR tax base, a separate TaxDate must also fall in an open fiscal period.
            if (myCommand.TaxBaseCurrencyCode == "MYR")
            {
                if (TaxDate.HasValue)
                {
                    myCommand.myFiscalYear.CheckTransactionDate((DateTime)TaxDate, "CashBook", myCommand.DBSetting, false);
                }                
            }

            // This registry object is reused below for the tax currency rate, mandatory tax type
            // and withholding settings.
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);

            // A document without payment lines cannot be saved, even when its total is zero.
            if (PaymentCount == 0)
            {
                throw new NoPaymentRecordFoundException();
            }
            // NetTotal and TotalPayment must match exactly. RecalculateNetTotal and
            // UpdateTotalPayment maintain both, and the automatic first-payment adjustment
            // normally keeps them equal.
            if ((decimal)NetTotal != (decimal)TotalPayment)
            {
                throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.PaymentNotEqualTotalException();
            }
            // Rates are checked before they are normalised below. A zero or negative rate is
            // refused even for a local-currency document.
            if (CurrencyRate <= 0)
            {
                throw new ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookStringId.Code_CurrencyRate));
            }
            if (ToTaxCurrencyRate <= 0)
            {
                throw new ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookStringId.Code_ToTaxCurrencyRate));
            }

            //for myr
            if (myCommand.TaxBaseCurrencyCode != "MYR" || (TaxDate.HasValue && ((DateTime)DocDate).CompareTo((DateTime)TaxDate) == 0))
            {
                // TaxDate is kept only for an MYR tax base and only when it differs from DocDate.
                // Otherwise it is cleared, so the later checks fall back to DocDate.
                TaxDate = (DBDateTime)System.DBNull.Value;
            }
            // A TaxDate earlier than DocDate is refused outright. A later TaxDate is accepted only
            // when a deferred tax account is set up: the output account for receipts, the input
            // account for every other type.
            if (myCommand.TaxBaseCurrencyCode == "MYR" && TaxDate.HasValue)
            {
                if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) > 0)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate((DateTime)TaxDate)));
                }
                if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) != 0)
                {
                    GSTSettingCommand fiscalYearCommand = GSTSettingCommand.Create(myCommand.DBSetting);
                    if (DocType == CashBookType.CashReceipt)
                    {
                        if (fiscalYearCommand.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo).Length == 0)
                        {
                            throw new AppException(Localizer.GetString(CashBookStringId.EmptyDeferredOutputTaxAccount));
                        }
                    }
                    else
                    {
                        if (fiscalYearCommand.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo).Length == 0)
                        {
                            throw new AppException(Localizer.GetString(CashBookStringId.EmptyDeferredInputTaxAccount));
                        }
                    }
                }
            }            
            
            // Rates are normalised before the line checks. A document in local currency forces
            // CurrencyRate to 1, so a local document at 1.2 is saved at 1.
            if ((string)CurrencyCode == myCommand.LocalCurrencyCode && CurrencyRate != 1)
            {
                CurrencyRate = 1;
            }
            // When the tax base is the local currency, ToTaxCurrencyRate is forced to equal
            // CurrencyRate unless the registry allows the two to differ.
            if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && ToTaxCurrencyRate != CurrencyRate && !registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
            {
                ToTaxCurrencyRate = CurrencyRate;
            }
            // When the document is in the tax base currency, ToTaxCurrencyRate is forced to 1.
            // This runs after the line above, so it wins when both apply.
            if (myCommand.myTaxBaseCurrencyCode == (string)CurrencyCode && ToTaxCurrencyRate != 1)
            {
                ToTaxCurrencyRate = 1;
            }


            // Starts true when the master row itself has pending changes. The loops below set it
            // when any detail, imported-goods or payment row has changes. Only a changed document
            // is written.
            bool changed = !(myRow.RowState == DataRowState.Unchanged);
            // Running RCHQ balance. Detail RCHQAmount values are added, and each RCHQ payment's
            // PaymentAmt plus WithholdingTax is taken away. The result must end at zero.
            decimal totalDRCHQAmount = 0;
            // One-based line number, used only in the invalid-account message.
            int lineNum = 1;


            // Lines are checked in Seq order. Deleted lines are not included.
            foreach (DataRow row in GetValidDetailRows())
            {
                // A line with a non-zero amount needs an account. A zero line may stay blank.
                if (CYDETOR.Data.Convert.ToDecimal(row["Amount"]) != 0 && row["AccNo"] == DBNull.Value)
                {
                    throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.MissingAccountCodeForNonZeroAmountException();
                }

                bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);
                string taxType = row["TaxType"].ToString();
                decimal rchqAmount = CYDETOR.Data.Convert.ToDecimal(row["RCHQAmount"]);
                decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                decimal amountWithTax = CYDETOR.Data.Convert.ToDecimal(row["AmountWithTax"]);
                decimal taxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                decimal localTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);

                // A line counts as taxed when it has its own TaxType or any of its imported-goods
                // rows has one.
                bool importedGoodsTax = false;
                foreach (DataRow taxRow in GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    if (taxRow["TaxType"].ToString().Length > 0)
                    {
                        importedGoodsTax = true;
                        break;
                    }
                }

                // Only non-negative lines are capped. A taxed line's RCHQ amount may not exceed
                // AmountWithTax, an untaxed line's may not exceed Amount. For example Amount 100
                // with tax 6 gives AmountWithTax 106, so RCHQ 106 passes and 107 fails.
                if (amount >= 0)
                {
                    if (taxType.Length > 0 || importedGoodsTax)
                    {
                        if (rchqAmount > amountWithTax)
                        {
                            throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.RCHQAmountGreaterThanAmountWithTaxException();
                        }
                    }
                    else
                    {
                        if (rchqAmount > amount)
                        {
                            throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.RCHQAmountGreaterThanAmountException();
                        }
                    }
                }

                // On a taxed line, any non-zero RCHQ amount must equal AmountWithTax exactly, so a
                // partial RCHQ of 50 on the 106 line fails. Partial amounts are only possible on
                // untaxed lines.
                if (rchqAmount != 0 && (taxType.Length > 0 || importedGoodsTax) && rchqAmount != amountWithTax)
                {
                    throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.RCHQAmountNotEqualAmountWithTaxException();
                }                

                // Accumulated whether or not the line is taxed. Zero lines add nothing.
                totalDRCHQAmount += rchqAmount;

                if (row["AccNo"] != DBNull.Value)
                {
                    // The account must exist. Its currency sets ToAccountRate: the document
                    // currency forces 1, the local currency forces the document's CurrencyRate,
                    // and any other currency keeps the stored rate.
                    DataRow accRow = myCommand.LoadAccountData(row["AccNo"].ToString());
                    if (accRow == null)
                    {
                        throw new StandardApplicationException(Localizer.GetString(CashBookStringId.ErrorMessage_InvalidAccNoAtLine, lineNum, row["AccNo"].ToString()));
                    }
                    // This is the same rule the detail AccNo handler and the master CurrencyRate
                    // handler apply. Here it catches rates that were left stale.
                    if (accRow["CurrencyCode"].ToString() == (string)CurrencyCode && CYDETOR.Data.Convert.ToDecimal(row["ToAccountRate"]) != 1)
                    {
                        row["ToAccountRate"] = 1;
                    }
                    else if (accRow["CurrencyCode"].ToString() == myCommand.LocalCurrencyCode && CYDETOR.Data.Convert.ToDecimal(row["ToAccountRate"]) != CurrencyRate)
                    {
                        row["ToAccountRate"] = CurrencyRate;
                    }
                    // Whatever rate remains must be positive, including one typed for a third
                    // currency.
                    if (CYDETOR.Data.Convert.ToDecimal(row["ToAccountRate"]) <= 0)
                    {
                        throw new ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookStringId.Code_ToAccountCurrencyRate));
                    }
                }

                // Receipts never keep a TaxBillDate.
                if (DocType == CashBookType.CashReceipt && row["TaxBillDate"] != DBNull.Value)
                {
                    row["TaxBillDate"] = System.DBNull.Value;
                }
                // The bill date may not be later than the reference date. The message names
                // TaxDate for an MYR tax base and DocDate otherwise.
                if (row["TaxBillDate"] != DBNull.Value)
                {
                    // The reference is TaxDate only when the tax base is MYR and a TaxDate
                    // survived the clearing step above. Otherwise it is DocDate.
                    DateTime docOrTaxDate = (myCommand.TaxBaseCurrencyCode != "MYR" || !TaxDate.HasValue ? (DateTime)DocDate : (DateTime)TaxDate);
                    if (docOrTaxDate.CompareTo(CYDETOR.Data.Convert.ToDateTime(row["TaxBillDate"])) < 0)
                    {
                        if (myCommand.TaxBaseCurrencyCode == "MYR")
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(CashBookStringId.TaxDateCantBeforeTaxBillDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["TaxBillDate"]))));
                        }
                        else
                        {
                            throw new CYDETOR.Application.AppException(Localizer.GetString(CashBookStringId.DocDateCantBeforeTaxBillDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["TaxBillDate"]))));
                        }
                    }
                }
                // Line tax adjustments in either currency need a tax type on the line.
                if (taxType.Length == 0 && taxAdjustment != 0)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.UnableSetTaxAdjustmentWithoutTaxTypeInDtl));
                }
                if (taxType.Length == 0 && localTaxAdjustment != 0)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl));
                }
                // A tax type is compulsory only when all of these hold: the document has no
                // SourceType, both registry settings are on, tax is in force for the date, and the
                // line amount is non-zero.
                if (!SourceType.HasValue && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType()) && IsAllowRunTaxType && taxType.Length == 0 && amount != 0)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(CashBookStringId.TaxTypeMustSelected));
                }

                //check for import goods tax
                foreach (DataRow itemRow in GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    // Each imported-goods row is checked against its parent line's adjustments. If
                    // the parent carries a tax or local tax adjustment, every child needs its own
                    // tax type.
                    string itemGoodTaxType = itemRow["TaxType"].ToString();

                    // Every imported-goods row needs a positive rate, because its TaxableAmt is
                    // worked out from it.
                    if (CYDETOR.Data.Convert.ToDecimal(itemRow["CurrencyRate"]) <= 0)
                    {
                        throw new ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookStringId.Code_CustomAssessedCurrencyRate));
                    }

                    if (itemGoodTaxType.Length == 0 && taxAdjustment != 0)
                    {
                        throw new AppException(Localizer.GetString(CashBookStringId.UnableSetTaxAdjustmentWithoutTaxTypeInIGDtl));
                    }

                    if (itemGoodTaxType.Length == 0 && localTaxAdjustment != 0)
                    {
                        throw new AppException(Localizer.GetString(CashBookStringId.UnableSetLocalTaxAdjustmentWithoutTaxTypeInIGDtl));
                    }

                    // Pending changes in imported-goods rows also count, so a save that only
                    // touched them is still written.
                    if (!changed)
                    {
                        if (itemRow.RowState != DataRowState.Unchanged)
                        {
                            changed = true;
                        }
                    }
                }
                // Commits any open edit on the row before its RowState is tested.
                row.EndEdit();
                if (!changed)
                {                    
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        changed = true;
                    }
                }
                lineNum++;
            }

            // Payment lines are checked in Seq order. Deleted lines are not included.
            foreach (DataRow row in GetValidPaymentRows())
            {
                if (row["PaymentMethod"].ToString().Length == 0)
                {
                    throw new NullPaymentMethodException();
                }
                // The payment method must resolve to a known entity. Its currency drives
                // ToBankRate below.
                PaymentMethodEntity entity = myCommand.myGLHelper.GetPaymentMethodEntity(row["PaymentMethod"].ToString());
                if (entity == null)
                {
                    throw new StandardApplicationException(Localizer.GetString(CashBookStringId.ErrorMessage_InvalidPaymentMethod, row["PaymentMethod"].ToString()));
                }
                // Same currency rule as for detail accounts. The document currency gives 1, the
                // local currency gives CurrencyRate, and other currencies keep a stored rate that
                // must be positive.
                if (entity.CurrencyCode.ToString() == (string)CurrencyCode && CYDETOR.Data.Convert.ToDecimal(row["ToBankRate"]) != 1)
                {
                    row["ToBankRate"] = 1;
                }
                else if ((string)entity.CurrencyCode == myCommand.LocalCurrencyCode && CYDETOR.Data.Convert.ToDecimal(row["ToBankRate"]) != CurrencyRate)
                {
                    row["ToBankRate"] = CurrencyRate;
                }
                if (CYDETOR.Data.Convert.ToDecimal(row["ToBankRate"]) <= 0)
                {
                    throw new ZeroNegativeCurrencyRateException(Localizer.GetString(CashBookStringId.Code_ToBankCurrencyRate));
                }

                // A negative bank charge is refused.
                decimal bankCharge = CYDETOR.Data.Convert.ToDecimal(row["BankCharge"]);
                if (bankCharge < 0)
                {
                    throw new NegativeBankChargeException();
                }

                // The charge may not exceed the payment converted to bank currency and rounded.
                // PaymentAmt 100 at ToBankRate 4.2 gives 420.00, so a charge of 421 fails.
                decimal paymentAmt = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]) * CYDETOR.Data.Convert.ToDecimal(row["ToBankRate"]));
                if (bankCharge > paymentAmt)
                {
                    throw new BankChargeGreaterThanPaymentAmountException();
                }

                // Bank charge tax must lie between zero and the charge, and needs a tax type when
                // it is non-zero.
                string bankChargeTaxType = row["BankChargeTaxType"].ToString();
                decimal bankChargeTax = CYDETOR.Data.Convert.ToDecimal(row["BankChargeTax"]);
                if (bankChargeTax < 0)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.BankChargeTaxSmallerThanZero));
                }
                if (bankChargeTax > bankCharge)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.BankChargeTaxLargerThanBankCharge));
                }
                if (bankChargeTaxType.Length == 0 && bankChargeTax != 0)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.UnableSetTaxWithoutBankChargeTaxTypeInDtl));
                }

                // The tax is added so that the key test below sees the gross charge.
                if (bankChargeTaxType.Length > 0 && bankChargeTax > 0)
                {
                    bankCharge += bankChargeTax;
                }

                // A payment whose method does not merge bank charges gets its own bank-charge key,
                // once. An existing key survives later saves.
                if (bankCharge > 0 && !entity.MergeBankChargeTrans && row["BankChargeDtlKey"] == System.DBNull.Value)
                {
                    CYDETOR.Data.DBRegistry globalKeyRegistry = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
                    row["BankChargeDtlKey"] = globalKeyRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                }

                row.EndEdit();

                // An RCHQ payment needs an RCHQDate on or after DocDate. Its gross amount,
                // PaymentAmt plus WithholdingTax, is then taken from the RCHQ balance.
                Boolean isRCHQ = CYDETOR.Data.Convert.TextToBoolean(row["IsRCHQ"]);
                if (isRCHQ)
                {
                    if (row["RCHQDate"] == System.DBNull.Value)
                    {
                        throw new CYDETOR.TelroNex.Exceptions.NullRCHQDateException();
                    }
                    else if (CYDETOR.Data.Convert.ToDateTime(row["RCHQDate"]) < (DateTime)DocDate)
                    {
                        throw new CYDETOR.TelroNex.Exceptions.RCHQDateEarlierThanDocDateException();
                    }
                    // Using the gross amount matches how UpdateTotalPayment counts payments.
                    totalDRCHQAmount -= CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(row["WithholdingTax"]);
                }
                // With withholding tax enabled, the payment's withholding rows are checked as a
                // group. Each needs a code and a non-negative amount. Their amounts together may
                // not exceed the payment's gross, and their taxes must add up exactly to the
                // payment's WithholdingTax. A payment of 900 with withholding 100 allows row
                // amounts up to 1000.
                if (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax()))
                {
                    long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
                    decimal whTax = CYDETOR.Data.Convert.ToDecimal(row["WithholdingTax"]);
                    decimal totalWHAmt = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]) + whTax;
                    decimal subTotalWHAmt = 0;
                    decimal subTotalWHTax = 0;

                    foreach (DataRow whRow in GetValidWithholdingTaxDetailRows(dtlKey))
                    {
                        if (whRow.RowState != DataRowState.Deleted)
                        {
                            string whtCode = whRow["WithholdingTaxCode"].ToString();
                            decimal whAmt = CYDETOR.Data.Convert.ToDecimal(whRow["PaymentAmt"]);
                            decimal whRowTax = CYDETOR.Data.Convert.ToDecimal(whRow["WithholdingTax"]);

                            if (whtCode.Length == 0)
                            {
                                throw new AppException(Localizer.GetString(CashBookStringId.WithholdingTaxCodeMustBeSelected));
                            }
                            if (whAmt < 0)
                            {
                                throw new AppException(Localizer.GetString(CashBookStringId.WithholdingAmtSmallerThanZeroInDtl));
                            }

                            subTotalWHAmt += whAmt;
                            subTotalWHTax += whRowTax;
                        }
                    }

                    // A zero subtotal skips this test, so a payment without withholding rows
                    // passes here. It then needs WithholdingTax of zero to pass the next test.
                    if (subTotalWHAmt != 0 && subTotalWHAmt > totalWHAmt)
                    {
                        throw new AppException(Localizer.GetString(CashBookStringId.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(subTotalWHAmt), myDecimalSetting.FormatCurrency(totalWHAmt)));
                    }
                    // CalculateWithholdingTax normally keeps these equal. A mismatch points to
                    // edits that bypassed the handlers.
                    if (subTotalWHTax != whTax)
                    {
                        throw new AppException(Localizer.GetString(CashBookStringId.WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt, myDecimalSetting.FormatCurrency(whTax), myDecimalSetting.FormatCurrency(subTotalWHTax)));
                    }
                }

                if (!changed)
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        changed = true;
                    }
                }
            }

            // Every RCHQ amount on the lines must be matched by RCHQ payments. Lines holding RCHQ
            // 106 need RCHQ payments whose amount plus withholding come to exactly 106.
            if (totalDRCHQAmount != 0)
            {
                throw new CYDETOR.TelroNex.GL.CashBook.Exceptions.TotalRCHQNotEqualTotalRCHQAmountException();
            }

            // When nothing changed, nothing is written and the audit fields stay as they were.
            if (changed)
            {                
                // The tax audit lists how the posted tax transactions would change. When it has
                // rows, the user must confirm through the command's event. A refusal aborts the
                // save with the document still in its current action.
                TaxTransAudit taxTransAudit = myCommand.GetTaxTrans(CashBookDataSet, myCommand.DBSetting).GetTaxTransAudit();
                DataTable changeTable = taxTransAudit.TaxTransAuditDtlTable;
                TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
                if (changeTable != null && changeTable.Rows.Count > 0 && !myCommand.DoConfirmChangeTaxTransFormEvent(changeTable, severity))
                {
                    throw new AbortException();
                }

                // LastModified comes from server time, not the local clock.
                if (!myKeepLastModifiedInfo || CashBookAction.New == myAction)
                {
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }
                // The creation stamp and creating user are filled from the modified values only
                // while empty. They are set on the first save and kept after that.
                if (CYDETOR.Data.Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                {
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                }
                if (myRow["CreatedUserID"].ToString().Length == 0)
                {
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
                }

                // Adds one to LastUpdate on every save that writes.
                myRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]) + 1;
                myRow.EndEdit();

                // The command receives this object and reads the tables from it.
                myCommand.SaveData(this);
            }

            // Reached only when every check passed, whether or not anything was written.
            myAction = CashBookAction.View;
        }        

		/// <summary>
		/// Throws away all uncommitted changes in every table by rejecting them on the whole
		/// DataSet, then returns to View. Rows added since the last accept are removed, and the
		/// recalculated totals fall back to their stored values.
		/// </summary>
		public void Cancel()
		{
			if (myAction == CashBookAction.View)
			{
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotCancelCauseTransaction));
			}

			// Rejecting on the DataSet covers the master, lines, imported goods, payments and
			// withholding rows in one call.
			myDataSet.RejectChanges();
			myAction = CashBookAction.View;
		}

		/// <summary>
		/// Switching to Edit requires DocDate, and for an MYR tax base any TaxDate, to lie in an
		/// open fiscal period. It does not check SourceType; that is left to CheckForEdit.
		/// </summary>
		public void Edit()
		{
			if (myAction == CashBookAction.View)
			{
                myCommand.myFiscalYear.CheckTransactionDate((DateTime)DocDate, "CashBook", myCommand.DBSetting, false);
                if (myCommand.TaxBaseCurrencyCode == "MYR")
                {
                    if (TaxDate.HasValue)
                    {
                        myCommand.myFiscalYear.CheckTransactionDate((DateTime)TaxDate, "CashBook", myCommand.DBSetting, false);
                    }                    
                }
                
				// From here every line and import method is allowed until Save or Cancel.
				myAction = CashBookAction.Edit;
			}
			else
			{
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
        }

		/// <summary>
		/// Allowed only in View. The command deletes by the master DocKey, and this object's tables
		/// and action stay as they were.
		/// </summary>
		public void Delete()
		{
			if (myAction == CashBookAction.View)
			{
                // The key is read straight from the first master row, the same row the base record
                // wraps.
                myCommand.Delete(CYDETOR.Data.Convert.ToInt64(myMasterTable.Rows[0]["DocKey"]));
			}
			else
			{
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
			}
		}

        /// <summary>
        /// Voids the document by a full Edit-then-Save cycle, so every Save check applies to the
        /// cancelled state.
        /// </summary>
        public void CancelDocument(string userID)
        {
            if (myAction == CashBookAction.View)
            {
                try
                {
                    this.Edit();
                    myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                    // The user ID goes to the older overload, which ignores it and stamps the
                    // logged-in user.
                    this.Save(userID);
                }
                catch (Exception)
                {
                    // On failure the flag is put back and the action forced to View before the
                    // exception is rethrown. Other values Save had already normalised stay in the
                    // row.
                    myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                    myAction = CashBookAction.View;
                    throw;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// Mirror of CancelDocument. It clears the flag through Edit and Save, and restores it if
        /// that fails.
        /// </summary>
        public void UncancelDocument(string userID)
        {
            if (myAction == CashBookAction.View)
            {
                try
                {
                    this.Edit();
                    myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                    this.Save(userID);
                }
                catch (Exception)
                {
                    myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                    myAction = CashBookAction.View;
                    throw;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
            }
        }
        #endregion

        #region Get Local Methods
        /******************************************/
        /* This method is for internal used only, */
        /* So we will not clone the table.        */
        /* This avoid unnecessary memory clone.   */
        /******************************************/
        private DataTable GetActiveTaxTypeTable()
        {            
            // Active tax types for the document side: supply types for receipts, purchase types
            // for every other type. Only ImportFromDataSet uses it, to remap imported TaxType
            // values.
            DataTable table;
            if (DocType == CashBookType.CashReceipt)
            {
                table = myCommand.DBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType", true);
            }
            else
            {
                table = myCommand.DBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            }
            // Case sensitivity is switched off so that lookups against this table ignore case.
            table.CaseSensitive = false;

            return table;
        }

        /******************************************/
        /* This method is for internal used only, */
        /* So we will not clone the table.        */
        /* This avoid unnecessary memory clone.   */
        /******************************************/
        private DataTable GetActiveBankChargeTaxTypeTable()
        {
            // Bank charges are matched against purchase tax types whatever the document type.
            DataTable table = myCommand.DBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true); 
            table.CaseSensitive = false;

            return table;
        }
        #endregion

        #region IImportExport Interface Members
        /// <summary>
        /// Writes every table together with its schema, so ImportFromXml can rebuild typed columns.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter writer = new StringWriter();
            myDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        /// <summary>
        /// Parses the XML into a fresh DataSet and passes it to ImportFromDataSet with the same
        /// wholeDocument flag.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet dataSet = new DataSet();
            StringReader reader = new StringReader(xmlString);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so parsing cannot fetch external entities
            // or files.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(reader, settings))
            {
                dataSet.ReadXml(xmlReader, XmlReadMode.Auto);
            }
            // The mode check happens inside ImportFromDataSet, after parsing. A View document
            // therefore still parses the XML before refusing.
            ImportFromDataSet(dataSet, wholeDocument);
        }

        /// <summary>
        /// Copies another cash book's data into this document by table position. Table 0 must be
        /// named Master, table 1 is read as detail and table 3 as payment; other tables are
        /// ignored. Lines are appended to the existing ones. Only allowed outside View.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotImportCauseTransaction));
            }

            // A set that does not start with a Master table is ignored without error.
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                // The tax type tables are loaded once for the whole import.
                DataTable activeTaxTypeTable = GetActiveTaxTypeTable();
                DataTable activeBankChargeTaxTypeTable = GetActiveBankChargeTaxTypeTable();
                
                // Capital-goods prompts are suppressed and the net-total counter raised during the
                // copy. The closing EnableCalcNetTotal then recalculates once the count is back at
                // zero.
                DisableApplyCapitalGoodsTaxCode();
                DisableCalcNetTotal();
                try
                {
                    // The master row is overwritten only for a whole-document import. Otherwise
                    // only lines are added under the current header.
                    if (wholeDocument)
                    {
                        myMasterTable.BeginLoadData();
                        try
                        {
                            DataTable table = newDataSet.Tables[0];
                            // Only the first source master row is used. Columns that this master
                            // table lacks are skipped.
                            DataRow oldRow = table.Rows[0];
                            foreach (DataColumn column in table.Columns)
                            {
                                if (!CanCopyMasterField(column.ColumnName))
                                {
                                    continue;
                                }

                                // Columns are matched by name, so a source with extra or reordered
                                // columns still imports.
                                int index = myMasterTable.Columns.IndexOf(column.ColumnName);
                                if (index >= 0)
                                {
                                    myRow[index] = oldRow[column];
                                }
                            }
                        }
                        finally
                        {
                            myMasterTable.EndLoadData();
                        }
                    }

                    // Payments are imported before details. The detail recalculation at the end
                    // can then adjust the first imported payment.
                    if (newDataSet.Tables.Count > 3)
                    {
                        DataTable oldPaymentTable = newDataSet.Tables[3];
                        // Sorting by Seq, when the column exists, keeps the source line order.
                        DataView view = new DataView(oldPaymentTable);
                        if (oldPaymentTable.Columns.IndexOf("Seq") >= 0)
                        {
                            view.Sort = "Seq";
                        }

                        myPaymentTable.BeginLoadData();
                        try
                        {
                            // Blank payment lines, those without a payment method, are removed
                            // first. The loop runs backwards because deleting an added row takes
                            // it out of the collection and would shift the rows still to visit.
                            for (int i = myPaymentTable.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow row = myPaymentTable.Rows[i];
                                if (row.RowState != DataRowState.Deleted && row["PaymentMethod"].ToString().Length == 0)
                                {
                                    row.Delete();
                                }
                            }

                            // Each source payment becomes at most one new line.
                            for (int i = 0; i < view.Count; i++)
                            {
                                DataRowView oldRow = view[i];
                                // The target row is created lazily, at the first copyable column
                                // that exists here. A source row with no usable columns adds
                                // nothing.
                                DataRow newRow = null;
                                foreach (DataColumn column in oldPaymentTable.Columns)
                                {
                                    if (!CanCopyPaymentField(column.ColumnName))
                                    {
                                        continue;
                                    }

                                    int newIndex = myPaymentTable.Columns.IndexOf(column.ColumnName);
                                    if (newIndex >= 0)
                                    {
                                        if (newRow == null)
                                        {                                            
                                            // AddPaymentDetail assigns a fresh key and the next
                                            // Seq, which is why DtlKey and Seq are excluded from
                                            // copying. The new row is the last one in the table.
                                            AddPaymentDetail();
                                            newRow = myPaymentTable.Rows[myPaymentTable.Rows.Count - 1];
                                        }
                                        // A bank charge tax type is copied only when it matches an
                                        // active purchase type, and is stored with this table's
                                        // spelling. Otherwise the column keeps what the new row
                                        // already has.
                                        if (String.Compare(column.ColumnName, "BankChargeTaxType", true) == 0)
                                        {
                                            DataRow tax_row = activeBankChargeTaxTypeTable.Rows.Find(oldRow[column.ColumnName]);
                                            if (tax_row != null)
                                            {
                                                newRow[newIndex] = tax_row["TaxType"];
                                            }
                                        }
                                        else
                                        {                                            
                                            newRow[newIndex] = oldRow[column.ColumnName];                                            
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            myPaymentTable.EndLoadData();
                        }
                    }

                    // Detail lines are appended after the existing ones, in source Seq order.
                    if (newDataSet.Tables.Count > 1)
                    {
                        DataTable oldDetailTable = newDataSet.Tables[1];
                        DataView view = new DataView(oldDetailTable);
                        if (oldDetailTable.Columns.IndexOf("Seq") >= 0)
                        {
                            view.Sort = "Seq";
                        }

                        myDetailTable.BeginLoadData();
                        try
                        {
                            // Each source line becomes at most one new detail line, created lazily
                            // as for payments.
                            for (int i = 0; i < view.Count; i++)
                            {
                                DataRowView oldRow = view[i];
                                DataRow newRow = null;
                                foreach (DataColumn column in oldDetailTable.Columns)
                                {
                                    if (!CanCopyDetailField(column.ColumnName))
                                    {
                                        continue;
                                    }

                                    int newIndex = myDetailTable.Columns.IndexOf(column.ColumnName);
                                    if (newIndex >= 0)
                                    {
                                        if (newRow == null)
                                        {
                                            // AddDetail fires RowChanged with Add, which may set a
                                            // default tax type and copies InclusiveTax from the
                                            // header. Imported columns then overwrite those
                                            // values.
                                            newRow = this.AddDetail().Row;
                                        }
                                        // Tax types are remapped through the active list for the
                                        // document side. An inactive or unknown code leaves the
                                        // default in place.
                                        if (String.Compare(column.ColumnName, "TaxType", true) == 0)
                                        {
                                            DataRow tax_row = activeTaxTypeTable.Rows.Find(oldRow[column.ColumnName]);
                                            if (tax_row != null)
                                            {
                                                newRow[newIndex] = tax_row["TaxType"];
                                            }
                                        }
                                        else
                                        {
                                            newRow[newIndex] = oldRow[column.ColumnName];                                        
                                        }                                        
                                    }
                                }
                            }
                        }
                        finally
                        {
                            myDetailTable.EndLoadData();
                            // Capital-goods prompts come back at the end of the detail copy.
                            EnableApplyCapitalGoodsTaxCode();
                        }                        
                    }
                }
                finally
                {
                    // Runs on every path out of the import, so the net-total counter is always
                    // lowered again.
                    EnableCalcNetTotal();
                }
            }
        }
        #endregion

        #region Load Data and Dispose
        /// <summary>
        /// Detaches the detail ColumnChanged handler and enters load mode for bulk loading.
        /// EndLoadDetailData must follow, or the handler stays detached.
        /// </summary>
        private void BeginLoadDetailData()
        {
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
            myDetailTable.BeginLoadData();
        }

        private void EndLoadDetailData()
        {
            myDetailTable.EndLoadData();
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
            RecalculateNetTotal();
        }

        /// <summary>
        /// Same pattern for payments. EndLoadPaymentData reattaches the handler and recomputes
        /// TotalPayment.
        /// </summary>
        private void BeginLoadPaymentData()
        {
            myPaymentTable.ColumnChanged -= new DataColumnChangeEventHandler(this.myPaymentTable_ColumnChanged);
            myPaymentTable.BeginLoadData();
        }

        private void EndLoadPaymentData()
        {
            myPaymentTable.EndLoadData();
            myPaymentTable.ColumnChanged += new DataColumnChangeEventHandler(this.myPaymentTable_ColumnChanged);
            UpdateTotalPayment();
        }

        /// <summary>
        /// Current detail rows in Seq order. EditDetail and DeleteDetail take their index in this
        /// order.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return myDetailTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Imported-goods rows whose CBDtlKey is the given detail key, in Seq order.
        /// </summary>
        public DataRow[] GetValidImportedGoodsDetailRows(long dtlKey)
        {
            return myImportedGoodsDetailTable.Select("CBDtlKey = " + dtlKey, "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Current payment rows in Seq order. RecalculateNetTotal treats the first of them as the
        /// line that absorbs differences.
        /// </summary>
        public DataRow[] GetValidPaymentRows()
        {
            return myPaymentTable.Select(string.Empty, "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Withholding rows point to their payment through their DtlKey column, which holds the
        /// payment's DtlKey. No sort order is applied.
        /// </summary>
        public DataRow[] GetValidWithholdingTaxDetailRows(long dtlKey)
        {
            return myWithholdingTaxDocDtlTable.Select(
                string.Format(
                    "DtlKey = {0}",
                    dtlKey),
                string.Empty,
                DataViewRowState.CurrentRows);
        }

		/// <summary>
		/// Detaches handlers, empties the tables and removes their keys and columns, then drops the
		/// command reference. Any later call that needs the command or the columns will fail.
		/// </summary>
		public void PrepareForDispose()
		{
			this.myCommand = null;

			myMasterTable.ColumnChanging -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);

			myPaymentTable.ColumnChanged -= new DataColumnChangeEventHandler(myPaymentTable_ColumnChanged);
			myPaymentTable.RowDeleted -= new DataRowChangeEventHandler(myPaymentTable_RowDeleted);
			myPaymentTable.RowChanged -= new DataRowChangeEventHandler(myPaymentTable_RowChanged);

			myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleted -= new DataRowChangeEventHandler(myDetailTable_RowDeleted);
			myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);

			myMasterTable.Clear();
			myDetailTable.Clear();
			myImportedGoodsDetailTable.Clear();
			myPaymentTable.Clear();

			myMasterTable.PrimaryKey = null;
			myMasterTable.Columns.Clear();

			// The relation to imported goods is removed first, because columns that take part in a
			// relation cannot be cleared.
			myDetailTable.ChildRelations.Remove("ImportedGoodsDetailRelationship");
			myDetailTable.PrimaryKey = null;
			myDetailTable.Columns.Clear();

			myImportedGoodsDetailTable.PrimaryKey = null;
			myImportedGoodsDetailTable.Columns.Clear();

			myPaymentTable.PrimaryKey = null;
			myPaymentTable.Columns.Clear();
		}

        /// <summary>
        /// Compares the document with snapshot tables. Without a ShadowMaster table it reports no
        /// change. Any pending change in detail or imported-goods rows counts as a change.
        /// Otherwise master and payment are compared with ShadowMaster and ShadowPayment through
        /// DataTableHelper.
        /// </summary>
        public bool IsModified()
        {
            if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
            {
                return false;
            }
            else if (myDetailTable.GetChanges() != null || myImportedGoodsDetailTable.GetChanges() != null)
            {
                return true;
            }
            // The master and payment tables are compared by content, so a change that was later
            // undone by hand does not count.
            DataTable masterTable = myDataSet.Tables["Master"];
            DataTable shadowTableMaster = myDataSet.Tables["ShadowMaster"];
            if (!DataTableHelper.IsTablesEqual(masterTable, shadowTableMaster))
            {
                return true;
            }
            DataTable paymentTable = myDataSet.Tables["Payment"];
            DataTable shadowTablePayment = myDataSet.Tables["ShadowPayment"];
            return !DataTableHelper.IsTablesEqual(paymentTable, shadowTablePayment);
        }
        #endregion

        #region Payment
        /// <summary>
        /// Adds a payment after the last Seq. It is refused in View.
        /// </summary>
        public CashBookPaymentDetail AddPaymentDetail()
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }
            // SeqUtils works out the next Seq from the current rows.
            int seq = SeqUtils.GetLastSeq(this.GetValidPaymentRows());
            CashBookPaymentDetail result = this.InternalAddPaymentDetail(seq);
            return result;
        }

        /// <summary>
        /// Wraps the valid payment at that position in Seq order. An index out of range returns
        /// null.
        /// </summary>
        public CashBookPaymentDetail EditPaymentDetail(int index)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }

            DataRow[] validRows = this.GetValidPaymentRows();
            if (index >= 0 && index < validRows.Length)
            {
                // The wrapper writes straight to the row, so its changes fire the payment
                // handlers.
                return new CashBookPaymentDetail(myCommand.DBSetting, validRows[index]);
            }
            return null;

        }

        /// <summary>
        /// Looks up by primary key. A missing key returns null, and a row marked deleted throws.
        /// </summary>
        public CashBookPaymentDetail EditPaymentDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot edit payment detail in the document which is in View mode.");
            }

            DataRow row = myPaymentTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }

            // A deleted row is refused loudly so that callers notice a stale key.
            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted payment detail record.");
            }

            return new CashBookPaymentDetail(myCommand.DBSetting, row);
        }

        /// <summary>
        /// The index counts valid rows in Seq order. It returns false when out of range.
        /// </summary>
        public bool DeletePaymentDetail(int index)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }
            DataRow[] validRows = this.GetValidPaymentRows();
            if (index >= 0 && index < validRows.Length)
            {
                // Delete fires RowDeleting, which removes the payment's withholding rows, then
                // RowDeleted, which recomputes TotalPayment.
                validRows[index].Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for an unknown or already deleted key instead of throwing.
        /// </summary>
        public bool DeletePaymentDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot delete payment detail in the document which is in View mode.");
            }

            DataRow row = myPaymentTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }

            row.Delete();
            return true;
        }

        /// <summary>
        /// Each deletion fires the payment row events, so withholding rows go and TotalPayment is
        /// recomputed after every row.
        /// </summary>
        public void ClearPaymentDetails()
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }

            DataRow[] validRows = this.GetValidPaymentRows();

            foreach (DataRow row in validRows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Builds a payment with a new global key, the document key, the given Seq, zero amounts,
        /// RCHQ off, rate 1, and the user's default project and department for the bank charge.
        /// </summary>
        private CashBookPaymentDetail InternalAddPaymentDetail(int seq)
        {
            DataRow row = myPaymentTable.NewRow();
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            // An empty payment method marks the line as blank. ImportFromDataSet deletes such
            // lines and Save refuses them.
            row["PaymentMethod"] = "";
            row["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
            row["ToBankRate"] = 1;
            row["PaymentAmt"] = 0d;
            row["WithholdingTax"] = 0d;
            row["FloatDay"] = 0;
            row["BankCharge"] = 0d;
            // Bank charge project and department come from the login defaults, so a separate bank
            // charge entry is coded to them.
            row["BankChargeProjNo"] = myUserAuthentication.DefaultProject;
            row["BankChargeDeptNo"] = myUserAuthentication.DefaultDepartment;
            
            // The row is completed before it is added, so RowChanged with Add runs the
            // OnNewPaymentDetail script with the defaults already in place.
            row.EndEdit();
            myPaymentTable.Rows.Add(row);
            return new CashBookPaymentDetail(myCommand.DBSetting, row);
        }
        #endregion

        #region Details
        /// <summary>
        /// Adds a detail line after the last Seq. It is refused in View.
        /// </summary>
        public CashBookDetail AddDetail()
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }
            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            CashBookDetail detail = this.InternalAddDetail(seq);
            return detail;
        }

        /// <summary>
        /// Adds a detail line that sorts before the valid row at the given index.
        /// </summary>
        public CashBookDetail InsertDetailBefore(int index)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(CashBookStringId.ErrorMessage_CannotEdit));
            }
            // SeqUtils picks a Seq for that slot from the current rows. The new line then takes
            // it.
            int seq = SeqUtils.GetNewSeqAtThisIndex(index, this.GetValidDetailRows());
            CashBookDetail detail = this.InternalAddDetail(seq);
            return detail;
        }

        /// <summary>
        /// Wraps the valid line at that position in Seq order. An index out of range returns null.
        /// </summary>
        public CashBookDetail EditDetail(int index)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            DataRow[] validRows = this.GetValidDetailRows();
            if (index >= 0 && index < validRows.Length)
            {
                return new CashBookDetail(myCommand.DBSetting, validRows[index]);
            }
            return null;

        }

        /// <summary>
        /// A missing key returns null. A deleted row throws, as for payments.
        /// </summary>
        public CashBookDetail EditDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }

            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted detail record.");
            }

            return new CashBookDetail(myCommand.DBSetting, row);
        }

        /// <summary>
        /// Deleting fires RowDeleting, which clears the line's imported goods, and RowDeleted,
        /// which recalculates the totals.
        /// </summary>
        public bool DeleteDetail(int index)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }
            DataRow[] validRows = this.GetValidDetailRows();
            if (index >= 0 && index < validRows.Length)
            {
                validRows[index].Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for an unknown or already deleted key.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }

            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }

            row.Delete();
            return true;
        }

        /// <summary>
        /// Each deletion recalculates the totals through RowDeleted.
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            DataRow[] validRows = this.GetValidDetailRows();

            foreach (DataRow row in validRows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// New lines get a global key, the document key, rate 1, and the user's default project and
        /// department.
        /// </summary>
        private CashBookDetail InternalAddDetail(int seq)
        {
            DataRow row = myDetailTable.NewRow();
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            row["ToAccountRate"] = 1;
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;

            // The line takes the header's InclusiveTax, so all lines start in step with the master
            // flag.
            row["InclusiveTax"] = myRow["InclusiveTax"];
            row.EndEdit();
            // Adding fires RowChanged with Add, which may set a default tax type and runs
            // OnNewDetail.
            myDetailTable.Rows.Add(row);
            return new CashBookDetail(myCommand.DBSetting, row);
        }
        #endregion

        #region Imported Goods
        /// <summary>
        /// Adds an imported-goods row under the detail line parentDtlKey, after that line's last
        /// Seq.
        /// </summary>
        public CashBookImportedGoodsDetailRecord AddImportedGoodsDetail(long parentDtlKey, long sourceDtlKey, string sourceDtlType)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }
            // Seq is counted within the parent line only, so each line numbers its imported goods
            // from its own last Seq.
            int seq = SeqUtils.GetLastSeq(this.GetValidImportedGoodsDetailRows(parentDtlKey));
            return InternalAddImportedGoodsDetail(seq, parentDtlKey, sourceDtlKey, sourceDtlType);
        }

        /// <summary>
        /// A missing key returns null. A deleted row throws.
        /// </summary>
        public CashBookImportedGoodsDetailRecord EditImportedGoodsDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot edit imported goods detail in the document which is in View mode.");
            }

            DataRow row = myImportedGoodsDetailTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }

            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted imported goods detail record.");
            }

            return new CashBookImportedGoodsDetailRecord(myCommand.DBSetting, row);
        }

        /// <summary>
        /// Deleting fires RowDeleted, which recalculates the totals.
        /// </summary>
        public bool DeleteImportedGoodsDetail(long dtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot delete imported goods detail in the document which is in View mode.");
            }

            DataRow row = myImportedGoodsDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }

            row.Delete();
            return true;
        }

        /// <summary>
        /// Used by detail RowDeleting, so it must work while the parent line is being deleted.
        /// </summary>
        public void ClearImportedGoodsDetails(long parentDtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            DataRow[] validRows = this.GetValidImportedGoodsDetailRows(parentDtlKey);

            foreach (DataRow row in validRows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// The source fields are filled on the row here. The lookup of the source line's data
        /// happens in the ColumnChanged handler once SourceDtlKey is changed on the added row.
        /// </summary>
        private CashBookImportedGoodsDetailRecord InternalAddImportedGoodsDetail(int seq, long parentDtlKey, long sourceDtlKey, string sourceDtlType)
        {
            // The parent line must exist. Its TaxType becomes the default for the new row. A
            // missing parent makes Find return null, and the indexer then throws.
            String docTaxType = myDetailTable.Rows.Find(parentDtlKey)["TaxType"].ToString();

            DataRow row = myImportedGoodsDetailTable.NewRow();
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            row["CBDtlKey"] = parentDtlKey;
            // An empty source type leaves the column at its default.
            if (sourceDtlType.Length > 0)
            {
                row["SourceDtlType"] = sourceDtlType;
            }
            row["SourceDtlKey"] = sourceDtlKey;
            // The parent's tax type is copied only when it is not empty.
            if (docTaxType != string.Empty)
            {
                row["TaxType"] = docTaxType;
            }
            row.EndEdit();
            myImportedGoodsDetailTable.Rows.Add(row);
            return new CashBookImportedGoodsDetailRecord(myCommand.DBSetting, row);
        }
        #endregion

        #region Withholding Tax Doc Detail
        /// <summary>
        /// Adds a withholding row under the payment parentDtlKey. It is refused in View.
        /// </summary>
        public CashBookWithholdingTaxDocDtl AddWithholdingTaxDocDtl(long parentDtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }            

            CashBookWithholdingTaxDocDtl result = this.InternalAddWithholdingTaxDocDtl(parentDtlKey);
            return result;
        }

        /// <summary>
        /// A missing key returns null. A deleted row throws.
        /// </summary>
        public CashBookWithholdingTaxDocDtl EditWithholdingTaxDocDtl(long taxDocDtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }

            DataRow row = myWithholdingTaxDocDtlTable.Rows.Find(taxDocDtlKey);
            if (row == null)
            {
                return null;
            }

            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted withholding tax document detail record.");
            }

            return new CashBookWithholdingTaxDocDtl(myCommand.DBSetting, row);
        }

        /// <summary>
        /// Deleting fires RowDeleted, which moves withholding back into the payment amounts.
        /// </summary>
        public bool DeleteWithholdingTaxDocDtl(long taxDocDtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }

            DataRow row = myWithholdingTaxDocDtlTable.Rows.Find(taxDocDtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }

            row.Delete();            
            return true;
        }

        /// <summary>
        /// Used by payment RowDeleting to drop all withholding rows of a payment.
        /// </summary>
        public void ClearWithholdingTaxDocDtls(long parentDtlKey)
        {
            if (myAction == CashBookAction.View)
            {
                throw new Exception(
                    Localizer.GetString(
                        CashBookStringId.ErrorMessage_CannotEditCauseTransaction));
            }
            
            DataRow[] validRows = this.GetValidWithholdingTaxDetailRows(parentDtlKey);

            foreach (DataRow row in validRows)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Creates a withholding row pre-filled with the part of the payment not yet covered by
        /// other withholding rows, never below zero. A payment of 900 with withholding 100 and
        /// existing rows totalling 600 gives 400.
        /// </summary>
        private CashBookWithholdingTaxDocDtl InternalAddWithholdingTaxDocDtl(long parentDtlKey)
        {
            decimal subTotalMinusWHAmt = this.GetTotalNonWithholdingPaymentAmt(parentDtlKey);
            if (subTotalMinusWHAmt < 0)
            {
                subTotalMinusWHAmt = 0;
            }

            // The DocType stored on the row is one of two fixed codes, chosen by cash book type.
            string docBillType;
            if (this.DocType == CashBookType.CashPayment)
            {
                docBillType = "PV";
            }
            else
            {
                docBillType = "OR";
            }

            DataRow row = myWithholdingTaxDocDtlTable.NewRow();
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.myDBSetting);
            row["TaxDocDtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocType"] = docBillType;
            row["DocKey"] = this.DocKey;
            row["DtlKey"] = parentDtlKey;            
            row["PaymentAmt"] = subTotalMinusWHAmt;
            row["WithholdingTax"] = 0;

            row.EndEdit();            
            // Adding fires RowChanged with Add, which fills the default withholding code when the
            // feature is on.
            myWithholdingTaxDocDtlTable.Rows.Add(row);
            return new CashBookWithholdingTaxDocDtl(myCommand.DBSetting, row);
        }        

        /// <summary>
        /// Gives the payment's gross, PaymentAmt plus WithholdingTax, minus the PaymentAmt of its
        /// current withholding rows. A missing payment counts as zero gross, which makes the result
        /// zero or negative.
        /// </summary>
        private decimal GetTotalNonWithholdingPaymentAmt(long parentDtlKey)
        {
            DataRow paymentRow = this.myPaymentTable.Rows.Find(parentDtlKey);
            decimal paymentAmt = 0;
            decimal totalWithholdingAmt = 0;
            if (paymentRow != null)
            {
                decimal docPaymentAmt = CYDETOR.Data.Convert.ToDecimal(paymentRow["PaymentAmt"]);
                decimal docWithholdingAmt = CYDETOR.Data.Convert.ToDecimal(paymentRow["WithholdingTax"]);
                paymentAmt = docPaymentAmt + docWithholdingAmt;
            }

            foreach (DataRow withholdingTaxRow in this.GetValidWithholdingTaxDetailRows(parentDtlKey))
            {
                decimal paymentAmtWithDetail = CYDETOR.Data.Convert.ToDecimal(withholdingTaxRow["PaymentAmt"]);

                totalWithholdingAmt += paymentAmtWithDetail;
            }

            // Existing rows cover 1000 of a 1000 gross leaves 0, and more than that gives a
            // negative value, which the caller clamps to zero.
            return paymentAmt - totalWithholdingAmt;
        }
        #endregion

        #region Apply Capital Goods
        /// <summary>
        /// Asks a listener whether to refill default tax codes. It answers false without asking
        /// when tax types are off, the date is outside the tax period, the document has no lines,
        /// or the setup is not MYR with logic option 0. With no listener it also answers false.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode()
        {
            if (!myUseTaxType || !this.IsAllowRunTaxType)
            {
                return false;
            }
            // A document without lines has nothing to refill.
            if (DetailCount == 0 && PaymentCount == 0)
            {
                return false;
            }
            // Outside the MYR setup with option 0, no refill is ever offered through this path.
            if (myCommand.TaxBaseCurrencyCode == "MYR")
            {
                CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);
                if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                {
                    return ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent();
                }
            }
            return false;
        }

        /// <summary>
        /// Nesting counter. Each Disable call needs a matching Enable.
        /// </summary>
        public void DisableApplyCapitalGoodsTaxCode()
        {
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        /// <summary>
        /// Extra Enable calls cannot push the count below zero.
        /// </summary>
        public void EnableApplyCapitalGoodsTaxCode()
        {
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
            {
                myApplyCapitalGoodsTaxCodeCounter--;
            }
        }

        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        /// <summary>
        /// Checks whether an account and a tax code agree on being capital goods, and lets a
        /// listener decide when they do not. While suppressed it returns true without checking.
        /// When tax types are off, the date is outside the period, or the document has no lines, it
        /// returns false. Outside MYR, or when they agree, or with no listener, it returns true.
        /// </summary>
        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            if (IsApplyCapitalGoodsTaxCodeDisable())
            {
                return true;
            }
            if (!myUseTaxType || !this.IsAllowRunTaxType)
            {
                return false;
            }
            if (DetailCount == 0 && PaymentCount == 0)
            {
                return false;
            }
            if (myCommand.TaxBaseCurrencyCode == "MYR")
            {
                bool isAccCapitalGoods = false;
                bool isTaxCapitalGoods = false;
                // A tax code counts as capital goods when it is in this fixed list.
                List<string> validCapTaxType = new List<string>(new string[] {
                        "SR-CG", 
                        "ZDA-CG",
                        "ZRE-CG",
                        "OS-TXM-CG",
                        "NTX-CG",
                        "ES-CG",
                        "RS-CG",
                        "GS-CG",
                        "TX-CG",
                        "IM-CG",
                        "TX-IES-CG",
                        "TX-ES-CG", 
                        "TX-RE-CG"
                    });
                // The account counts as capital goods when GLMast holds it with both of the listed
                // type values. A missing account counts as not capital goods.
                isAccCapitalGoods = (int)myCommand.DBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo) > 0;
                // The list match is exact and case-sensitive.
                isTaxCapitalGoods = validCapTaxType.Contains(taxCode);
                if (!isTaxCapitalGoods)
                {
                    // Codes outside the list still count when the TaxType table maps them to one
                    // of the two listed codes.
                    isTaxCapitalGoods = (int)myCommand.DBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode) > 0;
                }
                // Only a mismatch in either direction reaches the listener. Its answer of false
                // makes the detail handler clear the tax type.
                if (isAccCapitalGoods != isTaxCapitalGoods)
                {
                    if (ConfirmApplyCapitalGoodsTaxCodeEvent != null)
                    {
                        return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, isTaxCapitalGoods);
                    }
                }
            }
            return true;
        }
        #endregion

        #region DisableColumnChanged
        /// <summary>
        /// Handlers wrap their own writes with this pair. While the count is above zero, the
        /// ColumnChanged handlers of every table skip all work and their script calls.
        /// </summary>
        public void DisableColumnChanged()
        {
            myDisableColumnChangedCounter++;
        }

        /// <summary>
        /// Extra Enable calls cannot push the count below zero.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCounter > 0)
            {
                myDisableColumnChangedCounter--;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCounter > 0;
        }
        #endregion

        #region Master

        /// <summary>
        /// Raised from the DocNoFormatName setter with the new name.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        /// <summary>
        /// Answered by the entry window when tax codes are about to be refilled. Without a
        /// listener, no refill happens.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;
        /// <summary>
        /// Receives the account, the tax code and whether the code is capital goods. It returns
        /// whether to keep the tax code.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;
        /// <summary>
        /// The entry window listens to these to stop and restart its undo capture while the
        /// document changes many detail rows at once (PauseUndo, ResumeUndo), as the invoicing
        /// documents do.
        /// </summary>
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;

        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        public void PauseUndo()
        {
            if (PauseUndoEvent != null)
                PauseUndoEvent();
        }

        /// <summary>
        /// Passes both flags to the listener unchanged. Does nothing without a listener.
        /// </summary>
        public void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (ResumeUndoEvent != null)
                ResumeUndoEvent(captureChanges, keepCurrentChanges);
        }

		/// <summary>
		/// Runs before a DocDate change is stored, only when both the old and the new dates are
		/// present and tax types are on. It records whether the move crosses a zero-rate boundary.
		/// </summary>
		private void myMasterTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
            if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0 && e.Row["DocDate"] != null && e.Row["DocDate"] != System.DBNull.Value && e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
            {
                if (myUseTaxType)
                {
                    DateTime oldDocDate = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
                    DateTime newDocDate = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
                    myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myCommand.DBSetting, oldDocDate, newDocDate);
                }
            }
		}

		/// <summary>
		/// Reacts to master edits. Currency and rate changes flow down to line and payment rates,
		/// inclusive-tax and rounding changes recalculate, and date changes clear or restore tax
		/// codes. The user script runs last with the column name.
		/// </summary>
		private void myMasterTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            // Suppressed writes skip both the cascade and the script.
            if (IsColumnChangedDisable())
            {
                return;
            }
			// A new currency gets a fresh CurrencyRate and a fresh ToTaxCurrencyRate at DocDate.
			// Payments use bank sell rates, receipts bank buy rates. Writing CurrencyRate
			// re-enters this handler through the CurrencyRate branch before the code below
			// continues.
			if (String.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0)
			{
				e.Row.BeginEdit();
				// The local currency forces rate 1 only when the stored rate is not already the
				// decimal 1. Otherwise the bank rate lookup runs.
				if (e.Row[e.Column].ToString() == myCommand.LocalCurrencyCode && !e.Row["CurrencyRate"].Equals(1m))
				{
					e.Row["CurrencyRate"] = 1;
				}
				else
				{
					Currency currency = Currency.Create(myCommand.DBSetting);
					if (this.DocType == CashBookType.CashPayment)
					{
						e.Row["CurrencyRate"] = currency.GetBankSellRate(e.Row[e.Column].ToString(), (DateTime)DocDate);
					}
					else
					{
						e.Row["CurrencyRate"] = currency.GetBankBuyRate(e.Row[e.Column].ToString(), (DateTime)DocDate);
					}
				}
                // The tax base currency forces ToTaxCurrencyRate to 1 under the same kind of test.
                // Otherwise a bank cross rate to the tax base currency is used.
                if (e.Row[e.Column].ToString() == myCommand.myTaxBaseCurrencyCode && !e.Row["ToTaxCurrencyRate"].Equals(1m))
                {
                    e.Row["ToTaxCurrencyRate"] = 1;
                }
                else
                {
                    Currency currency = Currency.Create(myCommand.DBSetting);
                    if (this.DocType == CashBookType.CashPayment)
                    {
                        e.Row["ToTaxCurrencyRate"] = currency.GetBankSellCurrencyToCurrency(e.Row[e.Column].ToString(), myCommand.myTaxBaseCurrencyCode, (DateTime)DocDate);
                    }
                    else
                    {
                        e.Row["ToTaxCurrencyRate"] = currency.GetBankBuyCurrencyToCurrency(e.Row[e.Column].ToString(), myCommand.myTaxBaseCurrencyCode, (DateTime)DocDate);
                    }
                }
				// Commits the rate writes as one edit.
				e.Row.EndEdit();

                // When the document is in the tax base currency, local tax adjustments are cleared
                // on every line and imported-goods row. The ColumnChanging handlers refuse new
                // ones in that state too.
                if (myUseTaxType && myCommand.myTaxBaseCurrencyCode == (string)this.CurrencyCode)
                {
                    foreach (DataRow detailRow in GetValidDetailRows())
                    {
                        foreach (DataRow importedGoodsRow in this.GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"])))
                        {
                            if (importedGoodsRow["LocalTaxAdjustment"] != System.DBNull.Value)
                            {
                                importedGoodsRow["LocalTaxAdjustment"] = DBNull.Value;
                                importedGoodsRow.EndEdit();
                            }
                        }
                        if (detailRow["LocalTaxAdjustment"] != System.DBNull.Value)
                        {
                            detailRow["LocalTaxAdjustment"] = DBNull.Value;
                            detailRow.EndEdit();
                        }
                    }
                }
			}
			else if (String.Compare(e.Column.ColumnName, "CurrencyRate", true) == 0)
			{
                // When the tax base is the local currency, ToTaxCurrencyRate follows CurrencyRate.
                // That write reaches the ToTaxCurrencyRate branch, which recalculates, so the
                // recalculation here is skipped.
                bool ballToRecalc = true;
                if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                {
                    e.Row["ToTaxCurrencyRate"] = CurrencyRate;
                    e.Row.EndEdit();
                    ballToRecalc = false;
                }

				// Detail rates follow the new rate. In a local-currency document every line takes
				// it. Otherwise a line whose account is in the document currency gets 1, one in
				// local currency gets the new rate, and the rest keep theirs.
				foreach (DataRow row in GetValidDetailRows())
				{
					if ((string)CurrencyCode == myCommand.LocalCurrencyCode)
					{			
						row["ToAccountRate"] = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
						row.EndEdit();
					}
					else
					{
						// A line without an account finds no account data and keeps its rate.
						DataRow accRow = myCommand.LoadAccountData(row["AccNo"].ToString());

						if (accRow != null)
						{
							if (accRow["CurrencyCode"].ToString() == (string)CurrencyCode)
							{
								row["ToAccountRate"] = 1;
								row.EndEdit();
							}
							else if (accRow["CurrencyCode"].ToString() == myCommand.LocalCurrencyCode)
							{
								row["ToAccountRate"] = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
								row.EndEdit();
							}
						}
					}

					row.EndEdit();
				}
                // Local amounts depend on CurrencyRate, so the totals are rebuilt unless the
                // ToTaxCurrencyRate branch already did it.
                if (ballToRecalc)
                {
                    RecalculateNetTotal();
                }
                

                // Payment ToBankRate follows the same currency rule, using the payment method's
                // currency. Lines with an unknown method are left as they are.
                foreach (DataRow paymentRow in GetValidPaymentRows())
                {
                    PaymentMethodEntity entity = myCommand.myGLHelper.GetPaymentMethodEntity(paymentRow["PaymentMethod"].ToString());
                    if (entity != null)
                    {
                        string currencyCode = (string)entity.CurrencyCode;
                        if (currencyCode == (string)CurrencyCode)
                        {
                            paymentRow["ToBankRate"] = 1;
                            paymentRow.EndEdit();
                        }
                        else if (currencyCode == myCommand.LocalCurrencyCode)
                        {
                            paymentRow["ToBankRate"] = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                            paymentRow.EndEdit();
                        }
                    }
                }
			}
            else if (String.Compare(e.Column.ColumnName, "ToTaxCurrencyRate", true) == 0)
            {
                // Local and tax-currency tax figures depend on this rate.
                RecalculateNetTotal();
            }
			else if (String.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0 || String.Compare(e.Column.ColumnName, "RoundingMethod", true) == 0)
			{
				// InclusiveTax is pushed to every line with the handlers suppressed, so the lines
				// do not recalculate one by one.
				if (String.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0)
				{
					this.DisableColumnChanged();
					try
					{
						foreach (DataRow row in GetValidDetailRows())
						{
							row["InclusiveTax"] = e.Row[e.Column];
							row.EndEdit();
						}
					}
					finally
					{
						this.EnableColumnChanged();
					}
				}
				// A single recalculation covers both the inclusive flag and a rounding method
				// change.
				RecalculateNetTotal();
			}
			else if (String.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                // When the new date is outside the tax period, every bank charge, detail and
                // imported-goods tax type is cleared and the cleared state recorded. Back inside
                // the period after a clear, defaults are refilled only if the listener confirms.
                // After a zero-rate crossing without a clear, existing codes are mapped through
                // GSTHelper without asking.
                if (myUseTaxType)
                {
                    if (!this.IsAllowRunTaxType)
                    {
                        foreach (DataRow row in GetValidPaymentRows())
                        {
                            row["BankChargeTaxType"] = System.DBNull.Value;
                            row.EndEdit();
                        }
                        foreach (DataRow row in GetValidDetailRows())
                        {
                            foreach (DataRow importedGoodsRow in this.GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                            {
                                importedGoodsRow["TaxType"] = System.DBNull.Value;
                                importedGoodsRow.EndEdit();
                            }
                            row["TaxType"] = System.DBNull.Value;
                            row.EndEdit();
                        }
                        myIsClearTaxType = true;
                    }
                    else if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                    {
                        // After a clear, allowDefault is true and codes are filled from account
                        // and payment method defaults. After a crossing it is false and only
                        // existing codes are converted.
                        if (myIsClearTaxType && this.ConfirmApplyDefaultTaxCode() || !myIsClearTaxType)
                        {
                            UpdateAllDetailBankChargeTaxType(myIsClearTaxType);
                            UpdateAllDetailTaxType(myIsClearTaxType);
                        }
                        // Both flags reset whether or not the refill was confirmed. A declined
                        // refill is not offered again until the date leaves the period once more.
                        myIsClearTaxType = false;
                        myIsGSTZeroRateCrossDate = false;
                    }
                }
				// Any DocDate change clears TaxDate, so a separate tax date must be entered again
				// after the document date.
				e.Row["TaxDate"] = System.DBNull.Value;
                e.Row.EndEdit();
			}
            else if (String.Compare(e.Column.ColumnName, "TaxDate", true) == 0)
            {
                // A TaxDate equal to DocDate is dropped. Writing it re-enters this handler with an
                // empty value.
                if (myUseTaxType)
                {
                    if (e.Row["TaxDate"] != System.DBNull.Value && CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]).CompareTo(CYDETOR.Data.Convert.ToDateTime(e.Row["TaxDate"])) == 0)
                    {
                        e.Row["TaxDate"] = System.DBNull.Value;
                    }
                    // The tax period is judged against TaxDate when one is set, so moving TaxDate
                    // alone can clear or restore tax codes.
                    if (!this.IsAllowRunTaxType)
                    {
                        foreach (DataRow row in GetValidPaymentRows())
                        {
                            row["BankChargeTaxType"] = System.DBNull.Value;
                            row.EndEdit();
                        }
                        foreach (DataRow row in GetValidDetailRows())
                        {
                            foreach (DataRow importedGoodsRow in this.GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                            {
                                importedGoodsRow["TaxType"] = System.DBNull.Value;
                                importedGoodsRow.EndEdit();
                            }
                            row["TaxType"] = System.DBNull.Value;
                            row.EndEdit();
                        }
                        myIsClearTaxType = true;
                    }
                    else if (myIsClearTaxType)
                    {
                        // The cleared flag is reset before asking. Declining leaves the codes
                        // empty and is not offered again on the next date change.
                        myIsClearTaxType = false;
                        if (this.ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailBankChargeTaxType();
                            UpdateAllDetailTaxType();
                        }
                    }
                }
            }

            // Runs after every branch, including columns no branch handles.
            CashBookMasterColumnChangedEventArgs args = new CashBookMasterColumnChangedEventArgs(e.Column.ColumnName, this);
			myScriptObject.RunMethod("OnMasterColumnChanged", new Type[]{args.GetType()}, new Object[]{args});
		}
        #endregion

        #region Details

        /// <summary>
        /// Converts a proposed local tax adjustment to decimal, which throws on bad input. It drops
        /// the value when the document is in the tax base currency, the case where
        /// RecalculateNetTotal ignores local adjustments.
        /// </summary>
        private void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
            {
                CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                if (myCommand.myTaxBaseCurrencyCode == (string)this.CurrencyCode)
                {
                    e.ProposedValue = DBNull.Value;
                }
            }
        }

		/// <summary>
		/// Keeps a detail line's dependent columns in step, then runs the detail script with the
		/// column name and row.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            if (IsColumnChangedDisable())
            {
                return;
            }

            // A new account fills its description and ToAccountRate. The document currency gives
            // 1, the local currency gives CurrencyRate, and other currencies a bank cross rate at
            // DocDate. An unknown account leaves both untouched.
            if (String.Compare(e.Column.ColumnName, "AccNo", true) == 0)
			{
				DataRow accRow = myCommand.LoadAccountData(e.Row[e.Column].ToString());
				if (accRow != null)
				{
					e.Row["AccountDesc"] = accRow["Description"];
				
					if (accRow["CurrencyCode"].ToString() == (string)CurrencyCode)
					{
						e.Row["ToAccountRate"] = 1;
					}
					else if (accRow["CurrencyCode"].ToString() == myCommand.LocalCurrencyCode)
					{
						e.Row["ToAccountRate"] = CurrencyRate;
					}
					else
					{
						// A failed cross-rate lookup is ignored and the previous rate kept.
						try
						{
							Currency currency = Currency.Create(myCommand.DBSetting);
							if (this.DocType == CashBookType.CashReceipt)
							{
								e.Row["ToAccountRate"] = currency.GetBankBuyCurrencyToCurrency((string)CurrencyCode, accRow["CurrencyCode"].ToString(), (DateTime)DocDate);
							}
							else
							{
								e.Row["ToAccountRate"] = currency.GetBankSellCurrencyToCurrency((string)CurrencyCode, accRow["CurrencyCode"].ToString(), (DateTime)DocDate);
							}
						}
						catch
						{
						}
					}
				}

                // Payments take the account's input tax default, receipts its output default.
                TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
                if ((CashBookType)this.DocType == CashBookType.CashPayment)
                {
                    taxSupplyPurchase = TaxSupplyPurchase.Purchase;
                }
                else
                {
                    taxSupplyPurchase = TaxSupplyPurchase.Supply;
                }
                // When tax applies, the line's TaxType is set or cleared. That write re-enters
                // this handler through the TaxType branch, which sets the rate.
                string taxCode = this.GetDetailTaxCode(e.Row["AccNo"].ToString(), taxSupplyPurchase);
                if (myUseTaxType && this.IsAllowRunTaxType)
                {
                    if (taxCode.Length > 0)
                    {
                        e.Row["TaxType"] = taxCode;
                    }
                    else
                    {
                        e.Row["TaxType"] = DBNull.Value;
                    }
                }
			}
            else if (String.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                // A non-empty tax type first passes the capital-goods check when the line has an
                // account. A rejected type is set back to empty.
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    if (e.Row["AccNo"].ToString().Length > 0)
                    {
                        if (!this.ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                        {
                            e.Row["TaxType"] = DBNull.Value;
                        }
                    }
                    // The rate is looked up for whatever type the row holds now. An unknown type
                    // gives an empty rate. Writing TaxRate re-enters the handler and recalculates.
                    try
                    {
                        e.Row["TaxRate"] = myCommand.myTaxTypeHelper.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = System.DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = System.DBNull.Value;
                }
                e.Row.EndEdit();                
            }
            else if (String.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || String.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0 || String.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0|| String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 || String.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0)
            {
                // A TaxRate write is overruled with the handlers suppressed. No tax type means no
                // rate, and a zero-rate tax type forces 0.
                if (String.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
                {
                    DisableColumnChanged();
                    try
                    {
                        if (e.Row["TaxType"] == System.DBNull.Value)
                        {
                            e.Row["TaxRate"] = System.DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["TaxType"].ToString().Length > 0 && CYDETOR.Data.Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                        {
                            e.Row["TaxRate"] = 0;
                            e.Row.EndEdit();
                        }
                    }
                    finally
                    {
                        this.EnableColumnChanged();
                    }
                }
                // Every column in this branch feeds the line tax, so the totals are rebuilt.
                RecalculateNetTotal();
            }
            else if (String.Compare(e.Column.ColumnName, "Amount", true) == 0)
            {
                // Amount drives TaxableAmt, rounded to currency. That write reaches the TaxableAmt
                // branch, which recalculates, so Amount changes update the totals through it.
                if (e.Row["Amount"] == System.DBNull.Value)
                {
                    e.Row["TaxableAmt"] = System.DBNull.Value;
                }
                else
                {
                    e.Row["TaxableAmt"] = myDecimalSetting.RoundCurrency(e.Row["Amount"]);
                }
            }

            // The script sees the row after all handler writes.
            CashBookDetailColumnChangedEventArgs args = new CashBookDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			myScriptObject.RunMethod("OnDetailColumnChanged", new Type[]{args.GetType()}, new Object[]{args});
		}

		/// <summary>
		/// Removes the line's imported-goods rows while its DtlKey can still be read.
		/// </summary>
		private void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			ClearImportedGoodsDetails(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]));
		}


		/// <summary>
		/// The totals drop the deleted line and its imported goods.
		/// </summary>
		private void myDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			RecalculateNetTotal();
		}

		/// <summary>
		/// On Add only, fills the default tax code from the account, copies InclusiveTax from the
		/// header and runs OnNewDetail. Other row actions are ignored.
		/// </summary>
		private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
                TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
                if ((CashBookType)this.DocType == CashBookType.CashPayment)
                {
                    taxSupplyPurchase = TaxSupplyPurchase.Purchase;
                }
                else
                {
                    taxSupplyPurchase = TaxSupplyPurchase.Supply;
                }
                // A new line usually has no account yet, so the default comes from GSTHelper's
                // mapping of an empty code.
                string taxCode = this.GetDetailTaxCode(e.Row["AccNo"].ToString(), taxSupplyPurchase);
                if (taxCode != "")
                {
                    e.Row["TaxType"] = taxCode;
                }
                // The header flag overrides any InclusiveTax set before the row was added.
                e.Row["InclusiveTax"] = myRow["InclusiveTax"];
                e.Row.EndEdit();

                CashBookNewDetailEventArgs args = new CashBookNewDetailEventArgs(this, e.Row);
				// The script runs after the defaults, so it can override them.
				myScriptObject.RunMethod("OnNewDetail", new Type[]{args.GetType()}, new Object[]{args});
			}
		}
        #endregion

        #region ImportedGoodsDetails

        /// <summary>
        /// Same rule as for detail lines. A bad value throws, and in the tax base currency the
        /// value is dropped.
        /// </summary>
        private void myImportedGoodsDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
            {
                CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                if (myCommand.myTaxBaseCurrencyCode == (string)this.CurrencyCode)
                {
                    e.ProposedValue = DBNull.Value;
                }
            }
        }

		/// <summary>
		/// Keeps an imported-goods row in step with its source line, rate and tax type. The closing
		/// EndEdit commits whatever the branches wrote.
		/// </summary>
		private void myImportedGoodsDetailTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            if (IsColumnChangedDisable())
            {
                return;
            }

			// Choosing a source line copies its document and line data from
			// LoadImportedGoodsPBData. Its rate is converted into the document currency by
			// dividing by CurrencyRate and rounding; a zero result becomes 1. Source rate 4.20
			// with document rate 2.10 gives 2.00.
			if (String.Compare(e.Column.ColumnName, "SourceDtlKey", true) == 0)
			{
				if (e.Row[e.Column] != System.DBNull.Value)
				{
					DataRow pbDtlRow = myCommand.LoadImportedGoodsPBData(CYDETOR.Data.Convert.ToInt64(e.Row[e.Column]), e.Row["SourceDtlType"].ToString());					
					if(pbDtlRow != null)
					{
                        decimal rate = CYDETOR.Data.Convert.ToDecimal(pbDtlRow["CurrencyRate"]);

                        // A zero document rate would divide by zero, so the source rate is used as
                        // it is.
                        decimal currencyRate = (CurrencyRate == 0) ? myDecimalSetting.RoundCurrencyRate(rate) : myDecimalSetting.RoundCurrencyRate(rate / CurrencyRate);
                        if (currencyRate == 0)
                        {
                            currencyRate = 1;
                        }
                        // An empty key or a source line that is not found leaves the row
                        // unchanged.
                        e.Row["SourceKey"] = pbDtlRow["DocKey"];
						e.Row["PBDocNo"] = pbDtlRow["DocNo"];
						e.Row["PBSupplierDocNo"] = pbDtlRow["SupplierInvoiceNo"];
						e.Row["PBCompanyName"] = pbDtlRow["CompanyName"];
						e.Row["PBDocDate"] = pbDtlRow["DocDate"];
						e.Row["PBCurrencyCode"] = pbDtlRow["CurrencyCode"];
						e.Row["PBCurrencyRate"] = pbDtlRow["CurrencyRate"];
						e.Row["PBDtlAccNo"] = pbDtlRow["AccNo"];
						e.Row["PBDtlDescription"] = pbDtlRow["Description"];
						e.Row["PBDtlSubTotal"] = pbDtlRow["SubTotal"];
						e.Row["PBDtlLocalSubTotal"] = pbDtlRow["LocalSubTotal"];				
						// Writing CurrencyRate re-enters this handler and recomputes TaxableAmt.
						e.Row["CurrencyRate"] = currencyRate;
                        // A source line without its own SourceType gets a fixed default code.
                        if (pbDtlRow["SourceType"] != DBNull.Value)
                        {
                            e.Row["SourceType"] = pbDtlRow["SourceType"];
                        }
                        else
                        {
                            e.Row["SourceType"] = "PB";
                        }
						e.Row.EndEdit();
					}
				}
			}
			else if (String.Compare(e.Column.ColumnName, "CurrencyRate", true) == 0)
			{
                // TaxableAmt is the source subtotal times this row's rate, rounded. A subtotal of
                // 1000 at 2.00 gives 2000.00. The write then reaches the TaxableAmt branch, which
                // recalculates.
                e.Row["TaxableAmt"] = myDecimalSetting.RoundToCurrencyDBObject((DBDecimal)(CYDETOR.Data.Convert.ToDecimal(e.Row["PBDtlSubTotal"]) * CYDETOR.Data.Convert.ToDecimal(e.Row["CurrencyRate"])));
				e.Row.EndEdit();			
			}
			else if (String.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                // Unlike detail lines, imported-goods tax types skip the capital-goods check.
                if (e.Row["TaxType"].ToString().Length > 0)
                {
                    try
                    {
                        e.Row["TaxRate"] = myCommand.myTaxTypeHelper.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = System.DBNull.Value;
                    }
                }
                else
                {
                    e.Row["TaxRate"] = System.DBNull.Value;
                }
                e.Row.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, "TaxRate", true) == 0 || String.Compare(e.Column.ColumnName, "TaxableAmt", true) == 0 || String.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 || String.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                // The same rate overrides as for detail lines, followed by a recalculation.
                if (String.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
                {
                    DisableColumnChanged();
                    try
                    {
                        if (e.Row["TaxType"] == System.DBNull.Value)
                        {
                            e.Row["TaxRate"] = System.DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["TaxType"].ToString().Length > 0 && CYDETOR.Data.Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                        {
                            e.Row["TaxRate"] = 0;
                            e.Row.EndEdit();
                        }
                    }
                    finally
                    {
                        this.EnableColumnChanged();
                    }
                }
                RecalculateNetTotal();
            }
			// Runs for every column, including ones no branch handles.
			e.Row.EndEdit();
		}

		/// <summary>
		/// The totals drop the deleted row's tax.
		/// </summary>
		private void myImportedGoodsDetailTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			RecalculateNetTotal();			
		}
        #endregion

        #region Tax

        #region Detail
        /// <summary>
        /// Returns the account's default input or output tax type from GLMast, passed through
        /// GSTHelper for DocDate. It is empty when tax types are off or the date is outside the
        /// period. A blank or unknown account gives GSTHelper an empty default.
        /// </summary>
        private string GetDetailTaxCode(string accNo, TaxSupplyPurchase taxSupplyPurchase)
        {
            if (myUseTaxType == false || !this.IsAllowRunTaxType)
            {
                return "";
            }

            string taxTypeDefault = "";
            if (accNo.Length > 0)
            {
                string query;
                // The side decides which GLMast column holds the default.
                if (taxSupplyPurchase == TaxSupplyPurchase.Purchase)
                {
                    query = "Select InputTaxType From GLMast Where AccNo=?";
                }
                else
                {
                    query = "Select OutputTaxType From GLMast Where AccNo=?";
                }

                object result = myCommand.DBSetting.ExecuteScalar(query, accNo);
                if (result != null)
                {
                    taxTypeDefault = result.ToString();
                }
            }


            // GSTHelper may swap the default for one valid at DocDate.
            return GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)this.DocDate, taxTypeDefault);
        }

        /// <summary>
        /// Fills every line from account defaults.
        /// </summary>
        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, every line and imported-goods row takes the parent account's
        /// default tax type, or none. With false, each row's existing type is mapped through
        /// GSTHelper for DocDate and written only when the mapping changes it. Imported-goods rows
        /// are updated before their parent line.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType)
            {
                return;
            }
            if (!this.IsAllowRunTaxType)
            {
                return;
            }
            TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
            if ((CashBookType)this.DocType == CashBookType.CashPayment)
            {
                taxSupplyPurchase = TaxSupplyPurchase.Purchase;
            }
            else
            {
                taxSupplyPurchase = TaxSupplyPurchase.Supply;
            }
            foreach (DataRow row in GetValidDetailRows())
            {
                string taxType = this.GetDetailTaxCode(row["AccNo"].ToString(), taxSupplyPurchase);
                // In default mode, imported-goods rows get the parent account's default, not their
                // own code.
                foreach (DataRow taxRow in this.GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    // In mapping mode, the shared variable is recomputed from each row's own code.
                    // The parent line's code is recomputed separately below.
                    if (!allowDefault)
                    {
                        taxType = GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)DocDate, taxRow["TaxType"].ToString());
                    }
                    if (allowDefault || (!allowDefault && !taxType.Equals(taxRow["TaxType"].ToString())))
                    {
                        if (taxType.Length > 0)
                        {
                            taxRow["TaxType"] = taxType;
                        }
                        else
                        {
                            taxRow["TaxType"] = System.DBNull.Value;
                        }
                        taxRow.EndEdit();
                    }
                }

                if (!allowDefault)
                {
                    taxType = GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)DocDate, row["TaxType"].ToString());
                }
                // Each write fires the TaxType handlers, which refresh rates and recalculate.
                if (allowDefault || (!allowDefault && !taxType.Equals(row["TaxType"].ToString())))
                {                                    
                    if (taxType.Length > 0)
                    {
                        row["TaxType"] = taxType;
                    }
                    else
                    {
                        row["TaxType"] = System.DBNull.Value;
                    }
                    row.EndEdit();
                }
            }
        }
        #endregion

        #region Payment

        /// <summary>
        /// Default bank charge tax type from the payment method, mapped for DocDate. It is empty
        /// when tax types are off or the date is outside the period.
        /// </summary>
        private string GetDetailBankChargeTaxCode(string paymentMethod)
        {
            if (!myUseTaxType)
            {
                return "";
            }
            if (!this.IsAllowRunTaxType)
            {
                return "";
            }
            string taxTypeDefault = "";
            if (paymentMethod.Length > 0)
            {
                object result = myCommand.DBSetting.ExecuteScalar("Select BankChargeTaxType From PaymentMethod Where PaymentMethod=?", paymentMethod);
                if (result != null)
                {
                    taxTypeDefault = result.ToString();
                }
            }
            return GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)this.DocDate, taxTypeDefault);
        }

        private void UpdateAllDetailBankChargeTaxType()
        {
            UpdateAllDetailBankChargeTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, every payment's bank charge tax type is filled from its method,
        /// or cleared when the charge is zero. With false, existing types are only mapped through
        /// GSTHelper for DocDate.
        /// </summary>
        private void UpdateAllDetailBankChargeTaxType(bool allowDefault)
        {
            if (!myUseTaxType)
            {
                return;
            }
            if (!this.IsAllowRunTaxType)
            {
                return;
            }
            foreach (DataRow row in GetValidPaymentRows())
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    // Rows from GetValidPaymentRows are never deleted, so this test always passes.
                    if (allowDefault)
                    {
                        // A zero bank charge never carries a tax type.
                        if (CYDETOR.Data.Convert.ToDecimal(row["BankCharge"]) == 0)
                        {
                            row["BankChargeTaxType"] = System.DBNull.Value;
                        }
                        else
                        {
                            string taxType = this.GetDetailBankChargeTaxCode(row["PaymentMethod"].ToString());
                            if (taxType.Length > 0)
                            {
                                row["BankChargeTaxType"] = taxType;
                            }
                            else
                            {
                                row["BankChargeTaxType"] = System.DBNull.Value;
                            }
                        }
                    }
                    else
                    {
                        // Only a type whose mapping differs is written.
                        string taxType = GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, (DateTime)this.DocDate, row["BankChargeTaxType"].ToString());
                        if (!taxType.Equals(row["BankChargeTaxType"].ToString()))
                        {
                            if (taxType.Length > 0)
                            {
                                row["BankChargeTaxType"] = taxType;
                            }
                            else
                            {
                                row["BankChargeTaxType"] = System.DBNull.Value;
                            }
                        }
                    }
                    // Commits the row, so the BankChargeTaxType handler sets the rate and tax.
                    row.EndEdit();
                }
            }
        }
        #endregion

        #endregion

        #region Recalculate NetTotal

        /// <summary>
        /// On Add only, runs the OnNewPaymentDetail script.
        /// </summary>
        private void myPaymentTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
                CashBookNewPaymentDetailEventArgs args = new CashBookNewPaymentDetailEventArgs(this, e.Row);
				myScriptObject.RunMethod("OnNewPaymentDetail", new Type[]{args.GetType()}, new Object[]{args});
			}
		}

		/// <summary>
		/// Rounds a running sum instead of each item, so rounding differences do not pile up. It
		/// adds value to the unrounded sum, rounds that sum, and returns the rise over the previous
		/// rounded sum. Three items of 0.333 return 0.33, 0.34 (0.666 rounds to 0.67) and 0.33
		/// (0.999 rounds to 1.00), totalling 1.00.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
		{
			accValue += value;
			decimal currentValue = myDecimalSetting.RoundCurrency(accValue);
			decimal res = currentValue - prevValue;
			prevValue = currentValue;
			return res;
		}

		//This function will recalculate NetTotal and update all the values w.r.t. table Detail
		private void RecalculateNetTotal()
		{
			// Rebuilds every line's local, tax, ex-tax and taxable figures and the header totals
			// from scratch. The rounding method sets how far rounding is shared. LineLevel and
			// DocumentLevelTaxOnly reset the running sums for each line, so every line rounds
			// alone. Other methods carry them across the document, so line values add up to the
			// rounded document total.
			decimal total = 0;
			decimal accLocalTotal = 0;
			decimal prevLocalTotal = 0;
			decimal localTotal = 0;
            decimal accLocalExTaxAmt = 0;
            decimal prevLocalExTaxAmt = 0;
            decimal accTax = 0;
            decimal prevTax = 0;
            decimal accCurrencyTax = 0;
            decimal prevCurrencyTax = 0;
            decimal accLocalTaxableAmt = 0;
            decimal prevLocalTaxableAmt = 0;
            decimal accCurrencyTaxableAmt = 0;
            decimal prevCurrencyTaxableAmt = 0;
            decimal localTaxableAmt = 0;
            decimal currencyTaxableAmt = 0;
			decimal tax = 0;
			decimal localTax = 0;
            decimal currencyTax = 0;
            decimal exTax = 0;
			decimal localExTax = 0;
            decimal totalExTax = 0;
            decimal localTotalExTax = 0;
            decimal sumTaxable = 0;
            // Document-level running sum of local amounts. Only the pre-pass below and the local
            // tax of the main loop use it.
            decimal accDocLocalAmt = 0;
            decimal prevDocLocalAmt = 0;
            decimal currencyRate = CurrencyRate;
            decimal toTaxCurrencyRate = ToTaxCurrencyRate;
            // Local tax uses ToTaxCurrencyRate when the tax base is the local currency, otherwise
            // the ordinary CurrencyRate.
            decimal gstCurrencyRate;
            if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
            {
                gstCurrencyRate = ToTaxCurrencyRate;
            }
            else
            {
                gstCurrencyRate = CurrencyRate;
            }

            DataRow[] detailRows = GetValidDetailRows();
            // The master row's rounding method is read on every recalculation, so a change takes
            // effect on the next one.
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myRow["RoundingMethod"];
            // These two methods round each line separately in the main loop.
            bool isLineLevel = roundingMethod == DocumentRoundingMethod.LineLevel || roundingMethod == DocumentRoundingMethod.DocumentLevelTaxOnly;
            // Any method other than the three listed first walks the lines to fill the
            // document-level local amount sum. The main loop then adds each line's local tax into
            // that same sum.
            switch (roundingMethod)
            {
                case DocumentRoundingMethod.DocumentLevelAmount:
                case DocumentRoundingMethod.LineLevel:
                case DocumentRoundingMethod.DocumentLevelTaxOnly:
                    break;
                default:
                    {
                        foreach (DataRow row in detailRows)
                        {
                            bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);
                            decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);

                            // Under these methods an inclusive line has its rounded tax taken out
                            // first, except for DocumentLevelAmountAndTax, which keeps the full
                            // amount.
                            if (roundingMethod != DocumentRoundingMethod.DocumentLevelAmountAndTax && inclusiveTax)
                            {
                                decimal taxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                                decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                                decimal taxAmount = myCommand.myTaxTypeHelper.CalcTaxAmount(taxRate, taxableAmt, inclusiveTax).UnroundedTaxAmount + CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);

                                decimal taxToBaseCurrency = CalcRoundedValue(ref accTax, ref prevTax, taxAmount);

                                amount -= taxToBaseCurrency;
                            }
                            // Only the running sum matters here. The returned increments are
                            // discarded.
                            CalcRoundedValue(ref accDocLocalAmt, ref prevDocLocalAmt, amount * currencyRate);
                        }                        

                        // The tax running sums were only borrowed for the pre-pass and start again
                        // for the main loop.
                        accTax = 0;
                        prevTax = 0;
                    }
                    break;
            }            

			// For each line, its imported-goods taxes come first, then the line's own amount and
			// tax.
			foreach (DataRow row in detailRows)
			{
				bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row["InclusiveTax"]);

                decimal subTax = 0;
                decimal subLocalTax = 0;
                decimal subCurrencyTax = 0;
                decimal subLocalTaxableAmt = 0;
                decimal subCurrencyTaxableAmt = 0;
                decimal accGoodsTax = 0;
                decimal prevGoodsTax = 0;
                decimal accGoodsLocalTax = 0;
                decimal prevGoodsLocalTax = 0;
                decimal accGoodsCurrencyTax = 0;
                decimal prevGoodsCurrencyTax = 0;
                decimal accGoodsLocalTaxableAmt = 0;
                decimal prevGoodsLocalTaxableAmt = 0;
                decimal accGoodsCurrencyTaxableAmt = 0;
                decimal prevGoodsCurrencyTaxableAmt = 0;

                // Imported-goods tax uses the parent line's inclusive flag.
                foreach (DataRow taxRow in this.GetValidImportedGoodsDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    decimal goodsTaxRate = CYDETOR.Data.Convert.ToDecimal(taxRow["TaxRate"]);
                    decimal goodsTaxableAmt = CYDETOR.Data.Convert.ToDecimal(taxRow["TaxableAmt"]);

                    TaxRecord goodsTaxRecord = myCommand.myTaxTypeHelper.CalcTaxAmount(goodsTaxRate, goodsTaxableAmt, inclusiveTax);
                    // Under line-level rounding every imported-goods row rounds on its own.
                    if (isLineLevel)
                    {
                        accGoodsTax = 0;
                        prevGoodsTax = 0;
                        accGoodsLocalTax = 0;
                        prevGoodsLocalTax = 0;
                        accGoodsCurrencyTax = 0;
                        prevGoodsCurrencyTax = 0;
                        accGoodsLocalTaxableAmt = 0;
                        prevGoodsLocalTaxableAmt = 0;
                        accGoodsCurrencyTaxableAmt = 0;
                        prevGoodsCurrencyTaxableAmt = 0;
                    }
                    
                    // The row's tax adjustment is added before rounding.
                    decimal goodsTaxAmount = goodsTaxRecord.UnroundedTaxAmount + CYDETOR.Data.Convert.ToDecimal(taxRow["TaxAdjustment"]);

                    decimal goodsTax = CalcRoundedValue(ref accGoodsTax, ref prevGoodsTax, goodsTaxAmount);
                    // The local adjustment is added only when the tax base is the local currency
                    // and differs from the document currency.
                    decimal goodsLocalTax = CalcRoundedValue(ref accGoodsLocalTax, ref prevGoodsLocalTax, goodsTax * gstCurrencyRate + (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != (string)CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(taxRow["LocalTaxAdjustment"]) : 0));
                    decimal goodsCurrencyTax;
                    // When the tax base is the local currency, the tax-currency figure equals the
                    // local one.
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        goodsCurrencyTax = goodsLocalTax;
                    }
                    else
                    {
                        goodsCurrencyTax = CalcRoundedValue(ref accGoodsCurrencyTax, ref prevGoodsCurrencyTax, goodsTax * toTaxCurrencyRate + (myCommand.myTaxBaseCurrencyCode != (string)CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(taxRow["LocalTaxAdjustment"]) : 0));
                    }
                    taxRow["Tax"] = goodsTax;
                    taxRow["LocalTax"] = goodsLocalTax;
                    taxRow["TaxCurrencyTax"] = goodsCurrencyTax;
                    subTax += goodsTax;
                    subLocalTax += goodsLocalTax;
                    subCurrencyTax += goodsCurrencyTax;

                    // Taxable amounts convert at the same rates as tax.
                    decimal goodsLocalTaxableAmt = CalcRoundedValue(ref accGoodsLocalTaxableAmt, ref prevGoodsLocalTaxableAmt, goodsTaxableAmt * gstCurrencyRate);
                    decimal goodsCurrencyTaxableAmt;
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        goodsCurrencyTaxableAmt = goodsLocalTaxableAmt;
                    }
                    else
                    {
                        goodsCurrencyTaxableAmt = CalcRoundedValue(ref accGoodsCurrencyTaxableAmt, ref prevGoodsCurrencyTaxableAmt, goodsTaxableAmt * toTaxCurrencyRate);
                    }
                    taxRow["LocalTaxableAmt"] = goodsLocalTaxableAmt;
                    taxRow["TaxCurrencyTaxableAmt"] = goodsCurrencyTaxableAmt;
                    subLocalTaxableAmt += goodsLocalTaxableAmt;
                    subCurrencyTaxableAmt += goodsCurrencyTaxableAmt;

                    // Taxable sums count only items that produce tax. Line-level rounding adds the
                    // rounded taxable amount, other methods the unrounded one, and the header
                    // rounds the sum once.
                    if (goodsTaxRecord.UnroundedTaxAmount != 0)
                    {
                        if (isLineLevel)
                        {
                            sumTaxable += goodsTaxRecord.TaxableAmount;
                        }
                        else
                        {
                            sumTaxable += goodsTaxRecord.UnroundedTaxableAmount;
                        }
                    }
                }

                // Total sums the raw amounts. For inclusive lines these already contain tax.
                decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                total += amount;
                // Line-level methods restart every running sum for each line.
                if (isLineLevel)
                {
                    accLocalTotal = 0;
                    prevLocalTotal = 0;
                    accLocalExTaxAmt = 0;
                    prevLocalExTaxAmt = 0;
                    accTax = 0;
                    prevTax = 0;
                    accCurrencyTax = 0;
                    prevCurrencyTax = 0;
                    accLocalTaxableAmt = 0;
                    prevLocalTaxableAmt = 0;
                    accCurrencyTaxableAmt = 0;
                    prevCurrencyTaxableAmt = 0;
                }
                // Local amount is rounded through the running sum, which under document-level
                // methods keeps line values summing to the rounded document total.
                decimal localAmount = CalcRoundedValue(ref accLocalTotal, ref prevLocalTotal, amount * currencyRate);
                row["LocalAmount"] = localAmount;
                localTotal += localAmount;                
                decimal taxRate2 = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                decimal taxableAmt2 = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);

                TaxRecord taxRecord2 = myCommand.myTaxTypeHelper.CalcTaxAmount(taxRate2, taxableAmt2, inclusiveTax);
                // The line's tax adjustment is added before rounding.
                decimal taxAmount2 = taxRecord2.UnroundedTaxAmount + CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                decimal taxToBaseCurrency2 = CalcRoundedValue(ref accTax, ref prevTax, taxAmount2);
                // Same rule as for imported goods: a local adjustment only when the tax base is
                // local and not the document currency.
                decimal localTaxAdjustment = (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != (string)CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0);
                decimal localTax2;
                // Under DocumentLevelTaxOnly with inclusive tax, local tax shares a running sum
                // with the local ex-tax amount, so the two round as one figure. The other listed
                // methods continue the local amount sum. Every remaining method continues the
                // pre-pass sum.
                switch (roundingMethod)
                {
                    case DocumentRoundingMethod.DocumentLevelAmount:
                    case DocumentRoundingMethod.LineLevel:
                    case DocumentRoundingMethod.DocumentLevelTaxOnly:
                        if (roundingMethod == DocumentRoundingMethod.DocumentLevelTaxOnly && inclusiveTax)
                        {
                            CalcRoundedValue(ref accLocalExTaxAmt, ref prevLocalExTaxAmt, (amount - taxToBaseCurrency2) * currencyRate);
                            localTax2 = CalcRoundedValue(ref accLocalExTaxAmt, ref prevLocalExTaxAmt, taxToBaseCurrency2 * gstCurrencyRate + localTaxAdjustment);
                        }
                        else
                        {
                            localTax2 = CalcRoundedValue(ref accLocalTotal, ref prevLocalTotal, taxToBaseCurrency2 * gstCurrencyRate + localTaxAdjustment);
                        }
                        break;
                    default:
                        localTax2 = CalcRoundedValue(ref accDocLocalAmt, ref prevDocLocalAmt, taxToBaseCurrency2 * gstCurrencyRate + localTaxAdjustment);
                        break;
                }
                decimal currencyTax2;
                // When the tax base is the local currency, the tax-currency tax equals local tax.
                if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                {
                    currencyTax2 = localTax2;
                }
                else
                {
                    currencyTax2 = CalcRoundedValue(ref accCurrencyTax, ref prevCurrencyTax, taxToBaseCurrency2 * toTaxCurrencyRate + (myCommand.myTaxBaseCurrencyCode != (string)CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }
                // The line row keeps only its own tax. From here the line's figures also include
                // its imported-goods taxes.
                row["Tax"] = taxToBaseCurrency2;
                row["LocalTax"] = localTax2;
                row["TaxCurrencyTax"] = currencyTax2;
                taxToBaseCurrency2 += subTax;
                localTax2 += subLocalTax;
                currencyTax2 += subCurrencyTax;
                // Exclusive tax comes on top of the amount, so it is collected separately for
                // NetTotal.
                if (!inclusiveTax)
                {
                    exTax += taxToBaseCurrency2;
                    localExTax += localTax2;
                }
                tax += taxToBaseCurrency2;
                localTax += localTax2;
                currencyTax += currencyTax2;

                // Taxable amounts use their own running sums and the same currency split as tax.
                decimal taxableAmtLocal2 = CalcRoundedValue(ref accLocalTaxableAmt, ref prevLocalTaxableAmt, taxableAmt2 * gstCurrencyRate);
                decimal localTaxableAmtLocalCurrency2;
                if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                {
                    localTaxableAmtLocalCurrency2 = taxableAmtLocal2;
                }
                else
                {
                    localTaxableAmtLocalCurrency2 = CalcRoundedValue(ref accCurrencyTaxableAmt, ref prevCurrencyTaxableAmt, taxableAmt2 * toTaxCurrencyRate);
                }
                row["LocalTaxableAmt"] = taxableAmtLocal2;
                row["TaxCurrencyTaxableAmt"] = localTaxableAmtLocalCurrency2;
                taxableAmtLocal2 += subLocalTaxableAmt;
                localTaxableAmtLocalCurrency2 += subCurrencyTaxableAmt;

                // Header taxable amounts leave out tax, so inclusive lines have their local tax
                // taken off.
                if (inclusiveTax)
                {
                    localTaxableAmt += taxableAmtLocal2 - localTax2;
                    currencyTaxableAmt += localTaxableAmtLocalCurrency2 - currencyTax2;
                }
                else
                {
                    localTaxableAmt += taxableAmtLocal2;
                    currencyTaxableAmt += localTaxableAmtLocalCurrency2;
                }

                decimal subTotalExcludeTax;
                decimal subTotalExcludeTaxLocal;
                // An exclusive line of 100 with tax 6 gives AmountExTax 100 and AmountWithTax 106.
                // An inclusive line of 106 with tax 6 gives the same two figures. The tax here
                // includes imported-goods tax.
                if (inclusiveTax == false)
                {
                    subTotalExcludeTax = amount;
                    subTotalExcludeTaxLocal = localAmount;
                }
                else
                {
                    subTotalExcludeTax = amount - taxToBaseCurrency2;
                    subTotalExcludeTaxLocal = localAmount - localTax2;
                }
                row["AmountExTax"] = subTotalExcludeTax;
                row["LocalAmountExTax"] = subTotalExcludeTaxLocal;
                row["AmountWithTax"] = subTotalExcludeTax + taxToBaseCurrency2;
                row["LocalAmountWithTax"] = subTotalExcludeTaxLocal + localTax2;
                totalExTax += subTotalExcludeTax;
                localTotalExTax += subTotalExcludeTaxLocal;
                // Only taxed lines add to the taxable total.
                if (taxRecord2.UnroundedTaxAmount != 0)
                {
                    if (isLineLevel)
                    {
                        sumTaxable += taxRecord2.TaxableAmount;
                    }
                    else
                    {
                        sumTaxable += taxRecord2.UnroundedTaxableAmount;
                    }
                }
            }

            // Header totals are written as one edit.
            myRow.BeginEdit();
            myRow["Total"] = total;
            myRow["LocalTotal"] = localTotal;
            myRow["Tax"] = tax;
            myRow["LocalTax"] = localTax;
            myRow["TaxCurrencyTax"] = currencyTax;
            myRow["ExTax"] = exTax;
            myRow["LocalExTax"] = localExTax;
            // NetTotal adds only exclusive tax, since inclusive tax is already in Total. An
            // exclusive line of 100 with tax 6 and an inclusive line of 106 give Total 206 and
            // NetTotal 212.
            myRow["NetTotal"] = total + exTax;
            myRow["LocalNetTotal"] = localTotal + localExTax;
            myRow["TotalExTax"] = totalExTax;
            myRow["LocalTotalExTax"] = localTotalExTax;
            // The taxable total is rounded once here, after summing the unrounded or per-line
            // values.
            myRow["TaxableAmt"] = myDecimalSetting.RoundCurrency(sumTaxable);
            myRow["LocalTaxableAmt"] = localTaxableAmt;
            myRow["TaxCurrencyTaxableAmt"] = currencyTaxableAmt;
            myRow.EndEdit();

            // The first valid payment absorbs any gap between NetTotal and TotalPayment. NetTotal
            // 212 with payments of 200 and 10 raises the first to 202. The write fires the payment
            // handler, which recomputes TotalPayment.
            if (myEnableAutoUpdateFirstPaymentAmount)
            {
                DataRow[] validPaymentRows = GetValidPaymentRows();
                if (validPaymentRows.Length != 0)
                {
                    if (total + exTax != (decimal)TotalPayment)
                    {
                        validPaymentRows[0].BeginEdit();
                        validPaymentRows[0]["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(validPaymentRows[0]["PaymentAmt"]) + total + exTax - (decimal)TotalPayment;
                        validPaymentRows[0].EndEdit();
                    }
                }
            }    
		}

		/// <summary>
		/// Keeps payment lines in step: method defaults, bank rates, bank charges and their tax,
		/// RCHQ dates and TotalPayment. The payment script runs last.
		/// </summary>
		private void myPaymentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
            if (IsColumnChangedDisable())
            {
                return;
            }
			// A new payment method clears the bank charge tax type when tax applies.
			if (String.Compare(e.Column.ColumnName, "PaymentMethod", true) == 0)
			{
                if (myUseTaxType && this.IsAllowRunTaxType)
                {
                    // Clearing first lets the code below fill the method's default afterwards.
                    e.Row["BankChargeTaxType"] = System.DBNull.Value;
                }
				PaymentMethodEntity entity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row[e.Column].ToString());
				if (entity != null)
				{
					// Payments also copy the method's PaymentBy and next cheque number.
					if ((CashBookType)DocType == CashBookType.CashPayment)
					{
						e.Row["PaymentBy"] = CYDETOR.Data.Convert.ToDBObject(entity.PaymentBy);
						e.Row["ChequeNo"] = CYDETOR.Data.Convert.ToDBObject(entity.NextChequeNo);
					}

					// ToBankRate by method currency: the local currency gives CurrencyRate, a
					// third currency a bank cross rate at DocDate, and the document currency 1.
					if (entity.CurrencyCode.ToString() == myCommand.LocalCurrencyCode)
					{
						e.Row["ToBankRate"] = CurrencyRate;
					}
					else if (entity.CurrencyCode.ToString() != (string)CurrencyCode)
					{
						Currency currency = Currency.Create(myCommand.DBSetting);
						if (this.DocType == CashBookType.CashReceipt)
						{
							e.Row["ToBankRate"] = currency.GetBankBuyCurrencyToCurrency((string)CurrencyCode, (string)entity.CurrencyCode, (DateTime)DocDate);
						}
						else
						{
							e.Row["ToBankRate"] = currency.GetBankSellCurrencyToCurrency((string)CurrencyCode, (string)entity.CurrencyCode, (DateTime)DocDate);
						}
					}
					else
					{
						e.Row["ToBankRate"] = 1;
					}
					// A method with a charge percentage sets BankCharge from the gross payment in
					// bank currency. A gross of 1000 at rate 1 with 1.5 percent gives 15.00. A
					// zero percentage leaves the charge as it is.
					decimal charge = entity.BankChargePercent;
					decimal sum = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTax"])) * CYDETOR.Data.Convert.ToDecimal(e.Row["ToBankRate"]));
					if (charge != 0)
					{
                        e.Row["BankCharge"] = myDecimalSetting.RoundCurrency(sum * charge / 100);
					}
				}

                // A non-zero charge without a tax type then receives the method's default, and a
                // zero charge keeps none.
                if (myUseTaxType && this.IsAllowRunTaxType)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) == 0)
                    {
                        e.Row["BankChargeTaxType"] = System.DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == System.DBNull.Value)
                    {
                        string taxType = this.GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (taxType.Length > 0)
                        {
                            e.Row["BankChargeTaxType"] = taxType;
                        }
                        else
                        {
                            e.Row["BankChargeTaxType"] = System.DBNull.Value;
                        }
                    }
                }
			}
			else if (String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0)
			{
				// A new amount recomputes a percentage bank charge, then TotalPayment.
				PaymentMethodEntity entity = myCommand.myGLHelper.GetPaymentMethodEntity(e.Row["PaymentMethod"].ToString());
				if (entity != null)
				{
					decimal charge = entity.BankChargePercent;
					decimal sum = myDecimalSetting.RoundCurrency((CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTax"])) * CYDETOR.Data.Convert.ToDecimal(e.Row["ToBankRate"]));
					if (charge != 0)
					{
                        e.Row["BankCharge"] = myDecimalSetting.RoundCurrency(sum * charge / 100);
					}
				}
                // Also reached when RecalculateNetTotal or CalculateWithholdingTax writes
                // PaymentAmt.
                UpdateTotalPayment();
			}
            else if (String.Compare(e.Column.ColumnName, "WithholdingTax", true) == 0)
            {                
                // Withholding counts toward the payment gross, so the total is rebuilt.
                this.UpdateTotalPayment();
            }
			else if (String.Compare(e.Column.ColumnName, "IsRCHQ", true) == 0)
			{
				// Turning RCHQ on defaults its date to DocDate. Turning it off clears the date.
				if (CYDETOR.Data.Convert.TextToBoolean(e.Row[e.Column]))
				{
					e.Row["RCHQDate"] = CYDETOR.Data.Convert.ToDBObject(DocDate);
				}
				else
				{
					e.Row["RCHQDate"] = System.DBNull.Value;
				}
				// Mirrors the flag onto detail RCHQ amounts when there is exactly one payment.
				UpdateRCHQAmount();
			}
			else if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0 || String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0)
			{
                // A charge change fills or clears the default tax type. That write re-enters this
                // handler before the suppressed block below runs.
                if (String.Compare(e.Column.ColumnName, "BankCharge", true) == 0 && myUseTaxType && this.IsAllowRunTaxType)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) == 0)
                    {
                        e.Row["BankChargeTaxType"] = System.DBNull.Value;
                    }
                    else if (e.Row["BankChargeTaxType"] == System.DBNull.Value)
                    {
                        string taxType = this.GetDetailBankChargeTaxCode(e.Row["PaymentMethod"].ToString());
                        if (taxType.Length > 0)
                        {
                            e.Row["BankChargeTaxType"] = taxType;
                        }
                        else
                        {
                            e.Row["BankChargeTaxType"] = System.DBNull.Value;
                        }
                    }
                }
                // Writes inside this block run with the handlers suppressed, so the rate and tax
                // updates do not re-enter.
                DisableColumnChanged();
                try
                {
                    // A new tax type looks up its rate. An unknown or empty type gives no rate.
                    if (String.Compare(e.Column.ColumnName, "BankChargeTaxType", true) == 0)
                    {
                        if (e.Row["BankChargeTaxType"].ToString().Length > 0)
                        {
                            try
                            {
                                e.Row["BankChargeTaxRate"] = myCommand.myTaxTypeHelper.GetTaxTypeRate(e.Row["BankChargeTaxType"].ToString());
                            }
                            catch (TaxTypeNotFoundException)
                            {
                                e.Row["BankChargeTaxRate"] = System.DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Row["BankChargeTaxRate"] = System.DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }

                    // A rate write is overruled when there is no type, or forced to 0 for a
                    // zero-rate type.
                    if (String.Compare(e.Column.ColumnName, "BankChargeTaxRate", true) == 0)
                    {
                        if (e.Row["BankChargeTaxType"] == System.DBNull.Value)
                        {
                            e.Row["BankChargeTaxRate"] = System.DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else if (e.Row["BankChargeTaxType"].ToString().Length > 0 && CYDETOR.Data.Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["BankChargeTaxType"].ToString())))
                        {
                            e.Row["BankChargeTaxRate"] = 0;
                            e.Row.EndEdit();
                        }
                    }

                    // BankChargeTax is charge times rate over 100, rounded. A charge of 20.00 at
                    // rate 6 gives 1.20.
                    e.Row["BankChargeTax"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["BankCharge"]) * CYDETOR.Data.Convert.ToDecimal(e.Row["BankChargeTaxRate"]) / 100);
                    e.Row.EndEdit();
                }
                finally
                {
                    this.EnableColumnChanged();
                }
			}

            // The script sees the row after all handler writes.
            CashBookPaymentDetailColumnChangedEventArgs args = new CashBookPaymentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
			myScriptObject.RunMethod("OnPaymentDetailColumnChanged", new Type[]{args.GetType()}, new Object[]{args});
		}

		/// <summary>
		/// Removes the payment's withholding rows while its DtlKey can still be read.
		/// </summary>
		private void myPaymentTable_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			ClearWithholdingTaxDocDtls(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]));
		}

		/// <summary>
		/// TotalPayment drops the deleted line.
		/// </summary>
		private void myPaymentTable_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			UpdateTotalPayment();
		}

        /// <summary>
        /// Keeps a withholding row's tax equal to PaymentAmt times its rate over 100, rounded. An
        /// amount of 1000 at rate 10 gives 100.00.
        /// </summary>
        private void myWithholdingTaxDocDtlTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
            {
                return;
            }
            if (String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0 || String.Compare(e.Column.ColumnName, "WithholdingTaxCode", true) == 0 || String.Compare(e.Column.ColumnName, "WithholdingTaxRate", true) == 0)
            {
                this.DisableColumnChanged();
                try
                {
                    // A negative amount is reset to zero.
                    if (String.Compare(e.Column.ColumnName, "PaymentAmt", true) == 0)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) < 0)
                        {
                            e.Row["PaymentAmt"] = 0;
                            e.Row.EndEdit();
                        }
                    }

                    // A code change looks up its rate. An unknown or empty code gives no rate.
                    if (String.Compare(e.Column.ColumnName, "WithholdingTaxCode", true) == 0)
                    {
                        if (e.Row["WithholdingTaxCode"].ToString().Length > 0)
                        {
                            try
                            {
                                CYDETOR.TelroNex.WithholdingTax.WithholdingTax whtCommand = CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(myCommand.DBSetting);
                                e.Row["WithholdingTaxRate"] = whtCommand.GetWithholdingTaxRate(e.Row["WithholdingTaxCode"].ToString());
                            }
                            catch (WithholdingTaxCodeNotFoundException)
                            {
                                e.Row["WithholdingTaxRate"] = System.DBNull.Value;
                            }
                        }
                        else
                        {
                            e.Row["WithholdingTaxRate"] = System.DBNull.Value;
                        }
                        e.Row.EndEdit();
                    }

                    // A rate without a code is cleared.
                    if (String.Compare(e.Column.ColumnName, "WithholdingTaxRate", true) == 0)
                    {
                        if (e.Row["WithholdingTaxCode"] == System.DBNull.Value)
                        {
                            e.Row["WithholdingTaxRate"] = System.DBNull.Value;
                            e.Row.EndEdit();
                        }
                    }
                }
                finally
                {
                    this.EnableColumnChanged();
                }

                // Written after the handlers are enabled again, so this write reaches the
                // WithholdingTax branch and rebalances the payment.
                e.Row["WithholdingTax"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["PaymentAmt"]) * CYDETOR.Data.Convert.ToDecimal(e.Row["WithholdingTaxRate"]) / 100);
                e.Row.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, "WithholdingTax", true) == 0)
            {
                // Moves the new tax into the owning payment's amounts.
                this.CalculateWithholdingTax();
            }
        }

        /// <summary>
        /// The deleted row's tax goes back into PaymentAmt.
        /// </summary>
        private void myWithholdingTaxDocDtlTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.CalculateWithholdingTax();
        }

        /// <summary>
        /// On Add only, fills the default withholding code for the document side when one exists.
        /// </summary>
        private void myWithholdingTaxDocDtlTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {                
                WithholdingTaxReceiptPayment withholdingTaxReceiptPayment = WithholdingTaxReceiptPayment.Receipt;
                if ((CashBookType)this.DocType == CashBookType.CashPayment)
                {
                    withholdingTaxReceiptPayment = WithholdingTaxReceiptPayment.Payment;
                }
                else
                {
                    withholdingTaxReceiptPayment = WithholdingTaxReceiptPayment.Receipt;
                }
                // Payments ask for the payment-side default, receipts for the receipt side.
                string whtCode = this.GetDetailWithholdingTaxCode(withholdingTaxReceiptPayment);
                if (whtCode != "")
                {
                    e.Row["WithholdingTaxCode"] = whtCode;
                }                
                e.Row.EndEdit();
            }
        }

        /// <summary>
        /// Returns empty when withholding tax is disabled.
        /// </summary>
        private string GetDetailWithholdingTaxCode(WithholdingTaxReceiptPayment withholdingTaxReceiptPayment)
        {
            if (myUseWithholdingTaxCode == false)
            {
                return "";
            }            
            return CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(myCommand.DBSetting).GetDefaultWithholdingTaxCode(withholdingTaxReceiptPayment);
        }

        /// <summary>
        /// Moves withholding between each payment's PaymentAmt and WithholdingTax, keeping their
        /// sum fixed. WithholdingTax becomes the total of the payment's withholding rows and
        /// PaymentAmt takes the rest. PaymentAmt 1000 with WithholdingTax 0 and rows totalling 100
        /// becomes 900 and 100.
        /// </summary>
        private void CalculateWithholdingTax()
        {
            foreach (DataRow paymentRow in myPaymentTable.Rows)
            {
                // Every payment is rebalanced, not only the one whose withholding changed.
                if (paymentRow.RowState != DataRowState.Deleted)
                {
                    long dtlKey = CYDETOR.Data.Convert.ToInt64(paymentRow["DtlKey"]);
                    decimal docPaymentAmt = CYDETOR.Data.Convert.ToDecimal(paymentRow["PaymentAmt"]);
                    decimal docWithholdingAmt = CYDETOR.Data.Convert.ToDecimal(paymentRow["WithholdingTax"]);
                    decimal totalWithholdingAmt = 0;

                    foreach (DataRow withholdingTaxRow in this.GetValidWithholdingTaxDetailRows(dtlKey))
                    {
                        if (withholdingTaxRow.RowState != DataRowState.Deleted)
                        {
                            decimal docDtlWithholdingAmt = CYDETOR.Data.Convert.ToDecimal(withholdingTaxRow["WithholdingTax"]);
                            totalWithholdingAmt += docDtlWithholdingAmt;
                        }
                    }

                    // The gross amount stays the same, so TotalPayment does not change.
                    docPaymentAmt += docWithholdingAmt;
                    docPaymentAmt -= totalWithholdingAmt;
                    // These writes fire the payment handler, which recomputes a percentage bank
                    // charge and TotalPayment.
                    paymentRow["PaymentAmt"] = docPaymentAmt;
                    paymentRow["WithholdingTax"] = totalWithholdingAmt;
                }
            }
        }

        /// <summary>
        /// Counts each payment at its gross, PaymentAmt plus WithholdingTax, so withholding never
        /// changes the total that Save compares with NetTotal.
        /// </summary>
        private void UpdateTotalPayment()
		{              
			decimal totalPayment = 0;
			foreach (DataRow row in GetValidPaymentRows())
			{
				totalPayment += CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]) + CYDETOR.Data.Convert.ToDecimal(row["WithholdingTax"]);
			}
			myRow.BeginEdit();
			myRow["TotalPayment"] = totalPayment;
			myRow.EndEdit();
		}

		/// <summary>
		/// With exactly one valid payment, every detail line's RCHQAmount becomes its AmountWithTax
		/// when that payment is RCHQ, or 0 otherwise. With several payments the lines are left for
		/// the user to fill.
		/// </summary>
		private void UpdateRCHQAmount()
		{
			DataRow[] paymentRows = GetValidPaymentRows();
			// With one payment, the RCHQ balance in Save works out on its own: lines total
			// NetTotal and the single payment matches it.
			if (paymentRows.Length == 1)
			{
				bool isRCHQ = CYDETOR.Data.Convert.TextToBoolean(paymentRows[0]["IsRCHQ"]);
				foreach (DataRow row in GetValidDetailRows())
				{
					if (isRCHQ)
					{
						row["RCHQAmount"] = row["AmountWithTax"];
					}
					else
					{
                        row["RCHQAmount"] = 0;
					}
					row.EndEdit();
				}
			}
		}
        #endregion
    }
    #endregion
}
