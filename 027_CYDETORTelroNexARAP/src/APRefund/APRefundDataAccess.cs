/*
 * Validates, knocks off and posts AP refund documents. Each refund is held in a DataSet whose
 * APRefund master row is Rows[0], together with payment detail, withholding tax, knock-off and
 * knock-off detail tables. A second "documents" DataSet holds the APPayment ("PP"), APCN and
 * APCNDTL ("PC") rows being knocked off. CheckIntegrity and the rate checks guard the data;
 * UpdateKnockOff and ProcessKnockOff keep RefundAmt and credit-note line KnockOffAmount in step
 * with the knock-off rows. GetPostingData splits each non-returned-cheque payment over the
 * knock-off amounts for PostOBTrans, PostGL and UpdateKnockOff. The Post* methods add, replace or
 * remove GL, opening-balance, tax, cash book, bank, withholding tax and audit records, depending
 * on the master row's state and on whether Cancelled changed between its original and current
 * versions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.APRefund.Exceptions;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.WithholdingTax;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ForeignCurrencyRevaluation;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.UDF;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APRefund {
	/// <summary>
	/// Implements the data access methods for SqlAPRefund objects.
	/// </summary>
	public abstract class APRefundDataAccess {

		#region Shared Variables

		/// <summary>
		/// Filled by Create from the fiscal year. In PostGL a DocDate before this period's Date
		/// counts as "before cut-off", which sends the creditor-side amounts and gain/loss to
		/// OBTrans instead of GL. SetGainLossDate and PostGL move gain/loss dates that fall between
		/// this date and ActualDataStartPeriod forward to ActualDataStartPeriod.
		/// </summary>
		internal Period FiscalYearStartPeriod;

		/// <summary>
		/// Filled by Create. GL bank-charge and payment entries, cash book, bank and tax postings
		/// are made only for documents dated on or after this period's Date; earlier documents have
		/// those postings removed or skipped.
		/// </summary>
		internal Period ActualDataStartPeriod;

		/// <summary>
		/// Supplies both period fields in Create and is used by SetGainLossDate to check each
		/// knock-off's gain/loss date.
		/// </summary>
		internal FiscalYear myFiscalYear;

		/// <summary>
		/// When true, PostGLTrxIDTrash does nothing, PostGL leaves the GL untouched but still
		/// replaces OBTrans, and PostBankTrans first checks the statement dates of existing bank
		/// entries against YearEndDate.
		/// </summary>
		internal bool YearEndClosing;

        /// <summary>
        /// Compared in PostBankTrans against BankStatementDate of existing bank entries while
        /// YearEndClosing is true.
        /// </summary>
        internal DateTime YearEndDate;

		/// <summary>
		/// Supplies LocalCurrencyCode, which decides the rate rules in CheckIntegrity,
		/// CheckCurrencyRate and CheckToBankRate, and the date formatting in error messages.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

		/// <summary>
		/// Supplies RoundCurrency and RoundCurrencyRate, used wherever an amount or rate is derived
		/// from another; all exact-equality comparisons in this class depend on this rounding.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

		/// <summary>
		/// Gives the login user ID for the trash table and activity log, and the AP_RF_EDIT_DOCNO
		/// access right checked by EndUpdate.
		/// </summary>
		internal UserAuthentication myUserAuthentication;

        /// <summary>
        /// Backing field for AllowByPassTaxTransSeverity. DoConfirmChangeTaxTransFormEvent reads it
        /// only when no handler is attached to ConfirmChangeTaxTransFormEvent.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity = false;

		#endregion

		#region Table, Column Name Constants

		/// <summary>
		/// Keys into the refund DataSet (the first five) and into the documents DataSet (the last
		/// three); every table lookup in this class goes through these names.
		/// </summary>
		public const string APREFUND_TABLE = "APRefund";
		public const string APREFUNDDTL_TABLE = "APRefundDTL";
		public const string WITHHOLDINGTAXDOCDTL_TABLE = "WithholdingTaxDocDTL";
		public const string APREFUNDKNOCKOFF_TABLE = "APRefundKnockOff";
		public const string APREFUNDKNOCKOFFDETAIL_TABLE = "APRefundKnockOffDetail";
		public const string APPAYMENT_TABLE = "APPayment";
		public const string APCN_TABLE = "APCN";
		public const string APCNDTL_TABLE = "APCNDTL";

		/// <summary>
		/// Master-row columns. Several later constants are aliases of these (for example
		/// XDOCKEY_COL and DTLDOCKEY_COL equal DOCKEY_COL), so changing one of these strings also
		/// changes its aliases.
		/// </summary>
		public const string DOCKEY_COL = "DocKey";
		public const string DOCNO_COL = "DocNo";
		public const string CREDITORCODE_COL = "CreditorCode";
		public const string DOCDATE_COL = "DocDate";
		public const string DESCRIPTION_COL = "Description";
		public const string PROJNO_COL = "ProjNo";
		public const string DEPTNO_COL = "DeptNo";
		public const string CURRENCYCODE_COL = "CurrencyCode";
		public const string TOCREDITORRATE_COL = "ToCreditorRate";
		public const string TOHOMERATE_COL = "ToHomeRate";
		public const string PAYMENTAMT_COL = "PaymentAmt";
		public const string LOCALPAYMENTAMT_COL = "LocalPaymentAmt";
		public const string KNOCKOFFAMT_COL = "KnockOffAmt";
		public const string CBKEY_COL = "CBKey";
		public const string CANCELLED_COL = "Cancelled";
		public const string NOTE_COL = "Note";
		public const string EXTERNALLINK_COL = "ExternalLink";
		public const string LASTMODIFIED_COL = "LastModified";
		public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";
		public const string CREATEDUSERID_COL = "CreatedUserID";
		public const string SOURCETYPE_COL = "SourceType";
		public const string SOURCEKEY_COL = "SourceKey";
		public const string GLTRXID_COL = "GLTrxID";

		/// <summary>
		/// Payment detail columns. DTLPAYMENTAMT_COL has the same text as PAYMENTAMT_COL and
		/// WITHHOLDINGTAXAMT_COL the same as WTAMT_COL, so either constant reads the same column.
		/// </summary>
		public const string DTLKEY_COL = "DtlKey";
		public const string DTLDOCKEY_COL = DOCKEY_COL;
		public const string SEQ_COL = "Seq";
		public const string PAYMENTMETHOD_COL = "PaymentMethod";
		public const string PAYMENTBY_COL = "PaymentBy";
		public const string TOBANKRATE_COL = "ToBankRate";
		public const string CHEQUENO_COL = "ChequeNo";
		public const string FLOATDAY_COL = "FloatDay";
		public const string BANKCHARGE_COL = "BankCharge";
		public const string DTLPAYMENTAMT_COL = "PaymentAmt";
		public const string CREDITORPAYMENTAMT_COL = "CreditorPaymentAmt";
		public const string ISRCHQ_COL = "IsRCHQ";
		public const string RCHQDATE_COL = "RCHQDate";
		public const string BANKCHARGEPROJNO_COL = "BankChargeProjNo";
		public const string BANKCHARGEDEPTNO_COL = "BankChargeDeptNo";
		public const string BANKCHARGETAXTYPE_COL = "BankChargeTaxType";
		public const string BANKCHARGETAXRATE_COL = "BankChargeTaxRate";
		public const string BANKCHARGETAX_COL = "BankChargeTax";
		public const string BANKCHARGETAXREFNO_COL = "BankChargeTaxRefNo";
		public const string WITHHOLDINGTAXAMT_COL = "WithholdingTax";

		/// <summary>
		/// WithholdingTaxDocDtl columns. A withholding row is tied to its payment detail by DtlKey,
		/// which CheckIntegrity, PostGL, GetPostingData, PostCashBook and PostWithholdingTax use to
		/// group the rows.
		/// </summary>
		public const string WTTAXDOCDTLKEY_COL = "TaxDocDtlKey";
		public const string WTDOCTYPE_COL = "DocType";
		public const string WTDOCKEY_COL = "DocKey";
		public const string WTDTLKEY_COL = "DtlKey";
		public const string WTPAYMENTAMT_COL = "PaymentAmt";
		public const string WTCODE_COL = "WithholdingTaxCode";
		public const string WTRATE_COL = "WithholdingTaxRate";
		public const string WTAMT_COL = "WithholdingTax";

		/// <summary>
		/// Knock-off columns. KnockOffDocType decides whether KnockOffDocKey points to an APPayment
		/// row ("PP") or an APCN row ("PC").
		/// </summary>
		public const string KNOCKOFFKEY_COL = "KnockOffKey";
		public const string KODOCKEY_COL = "DocKey";
		public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
		public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
		public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
		public const string KOAMOUNT_COL = "Amount";
		public const string GAINLOSSDATE_COL = "GainLossDate";

		/// <summary>
		/// Knock-off detail columns. ProcessKnockOff stores the payment's own DocKey in
		/// KnockOffDtlKey for "PP" documents, and the credit-note line's DtlKey for "PC" documents.
		/// </summary>
		public const string KODTLKNOCKOFFKEY_COL = KNOCKOFFKEY_COL;
		public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
		public const string KODTLAMOUNT_COL = KOAMOUNT_COL;
		public const string LOCALREFUNDAMT_COL = "LocalRefundAmt";
		public const string KODTLLOCALPAYMENTAMT_COL = LOCALPAYMENTAMT_COL;

		/// <summary>
		/// Columns read from the documents DataSet rows and written into the gain/loss table.
		/// RefundAmt on a document row is the total refunded against that document, and
		/// ProcessKnockOff keeps it up to date.
		/// </summary>
		public const string XDOCKEY_COL = DOCKEY_COL;
		public const string XDOCNO_COL = DOCNO_COL;
		public const string XCREDITORCODE_COL = CREDITORCODE_COL;
		public const string XDOCDATE_COL = DOCDATE_COL;
		public const string XKNOCKOFFAMT_COL = KNOCKOFFAMT_COL;
		public const string XREFUNDAMT_COL = "RefundAmt";
		public const string XLASTMODIFIED_COL = LASTMODIFIED_COL;
		public const string XLASTMODIFIEDUSERID_COL = LASTMODIFIEDUSERID_COL;

		/// <summary>
		/// APPayment columns; LocalUnappliedAmount is used by ProcessKnockOff when a knock-off
		/// clears the rest of a payment.
		/// </summary>
		public const string PMTPROJNO_COL = PROJNO_COL;
		public const string PMTDEPTNO_COL = DEPTNO_COL;
		public const string PMTTOCREDITORRATE_COL = TOCREDITORRATE_COL;
		public const string PMTTOHOMERATE_COL = TOHOMERATE_COL;
		public const string PMTPAYMENTAMT_COL = PAYMENTAMT_COL;
		public const string PMTLOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount";

		/// <summary>
		/// APCN master columns: NetTotal minus KnockOffAmt gives a credit note's unapplied amount,
		/// and CurrencyRate gives its knock-off rate.
		/// </summary>
		public const string CNCURRENCYRATE_COL = "CurrencyRate";
		public const string CNNETTOTAL_COL = "NetTotal";

		/// <summary>
		/// APCNDTL line columns. ProcessKnockOff spreads a knock-off over these lines and raises
		/// KnockOffAmount up to each line's UnappliedAmount.
		/// </summary>
		public const string CNDTLKEY_COL = DTLKEY_COL;
		public const string CNDTLPROJNO_COL = PMTPROJNO_COL;
		public const string CNDTLDEPTNO_COL = PMTDEPTNO_COL;
		public const string CNDTLUNAPPLIEDAMOUNT_COL = "UnappliedAmount";
		public const string CNDTLLOCALUNAPPLIEDAMOUNT_COL = PMTLOCALUNAPPLIEDAMOUNT_COL;
		public const string CNDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";

		#endregion

		#region Data Access Abstract Methods

		/// <summary>
		/// Create a new SqlAPRefund object.
		/// </summary>
		/// <returns>A new created SqlAPRefund object.</returns>
		public abstract APRefundEntity NewAPRefund();

		/// <summary>
		/// Get a SqlAPRefund object using the specified unique reference key.
		/// </summary>
		/// <param name="docKey">The unique reference key of the SqlAPRefund object to retrieve.</param>
		/// <returns>An APRefundEntity object with data loaded from database.</returns>
		public abstract APRefundEntity GetAPRefund(long docKey);

		/// <summary>
		/// Get a SqlAPRefund object using the specified document number.
		/// </summary>
		/// <param name="docNo">The document number of the SqlAPRefund object to retrieve.</param>
		/// <returns>An APRefundEntity object with data loaded from database.</returns>
		public abstract APRefundEntity GetAPRefund(string docNo);

        internal abstract void YearEndPostOBTrans(APRefundEntity aRefund, DateTime endDate);

		/// <summary>
		/// Saves changes to SqlAPRefund object with audit trail and return the changed data as a DataSet object, which contains the data inserted into the database server.
		/// </summary>
		/// <param name="aRefund">The SqlAPRefund object to save changes to.</param>
		/// <param name="userID">The user performing the saving.</param>
		public abstract void SaveAPRefund(APRefundEntity aRefund, string userID);

		/// <summary>
		/// Delete the SqlAPRefund object from the database.
		/// </summary>
		/// <param name="docKey">The unique reference key of the SqlAPRefund object to delete.</param>
		/// <param name="userID">The user performing the deletion.</param>
		public abstract void DeleteAPRefund(long docKey, string userID);

		/// <summary>
		/// Executes a Select SQL statement.
		/// </summary>
		/// <param name="columns">The columns to be retrieved.</param>
		/// <param name="criteria">The select criteria.</param>
		/// <returns>A DataTable contains the results.</returns>
		public abstract DataTable LoadAPRefundData(string[] columns, SearchFilter.SearchCriteria criteria);

		/// <summary>
		/// Executes a Select SQL statement.
		/// </summary>
		/// <param name="columns">The columns to be retrieved.</param>
		/// <param name="masterPrefix">The master document prefix.</param>
		/// <param name="detailPrefix">The detail record prefix.</param>
		/// <param name="criteria">The select criteria.</param>
		/// <returns>A DataTable contains the results.</returns>
		public abstract DataTable LoadAPRefundMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchFilter.SearchCriteria criteria);

		public abstract DataTable LoadPaidDocuments(long docKey);

		/// <summary>
		/// Gets the creditor data of the specified account.
		/// </summary>
		public abstract APRefundCreditorData GetCreditorData(string accNo);
		
		/// <summary>
		/// Gets the project description from specified project no. Returns empty string without raising exception if project number does not exists.
		/// </summary>
		/// <param name="projNo">The project no.</param>
		/// <returns>The project description of the specified project no.</returns>
		public abstract string GetProjDesc(string projNo);

		/// <summary>
		/// Gets the department description from specified department no. Returns empty string without raising exception if department number does not exists.
		/// </summary>
		/// <param name="projNo">The department no.</param>
		/// <returns>The department description of the specified department no.</returns>
		public abstract string GetDeptDesc(string projNo);

		internal abstract decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt);

		/// <summary>
		/// Used by CheckIntegrity and CheckCurrencyRate to compare the creditor's currency with the
		/// refund's CurrencyCode and the local currency.
		/// </summary>
		protected abstract string GetCreditorCurrencyCode(string accNo);

		/// <summary>
		/// Supplies the creditor name used in GL descriptions, the cash book DealWith, bank
		/// entries, tax entries and withholding entries.
		/// </summary>
		protected abstract string GetCreditorCompanyName(string accNo);

		/// <summary>
		/// Its LocalPaymentAmt rows, matched by KnockOffDtlKey, are subtracted when ProcessKnockOff
		/// sets the local amount of a knock-off that finishes a document. A table with no columns
		/// makes ProcessKnockOff skip that subtraction.
		/// </summary>
		protected abstract DataTable GetPartialRefundKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);

		/// <summary>
		/// Looked up with Rows.Find by payment method, so the returned table must have the payment
		/// method as primary key; the columns read are CurrencyCode, BankAccount,
		/// BankChargeAccount, JournalType, MergeBankChargeTrans and the BankChargeTax* fields.
		/// </summary>
		public abstract DataTable GetPaymentMethodData();

		/// <summary>
		/// Fills the gain account, loss account and journal type for a creditor; PostGL uses them
		/// for the exchange difference entries of knock-offs.
		/// </summary>
		protected abstract void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
		protected abstract void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);

		#endregion

		#region Data Access Change Tax Trans Form

		/// <summary>
		/// Raised through DoConfirmChangeTaxTransFormEvent; the handler's return value is the
		/// answer.
		/// </summary>
		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

		/// <summary>
		/// With a handler attached, returns the handler's result (for a multicast delegate, the
		/// last handler's result). Without a handler, throws UnableToUpdateTaxTransException unless
		/// AllowByPassTaxTransSeverity is true, in which case it returns true.
		/// </summary>
		protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity) {
			if (ConfirmChangeTaxTransFormEvent != null) {
				return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
			} else {
				if (myAllowByPassTaxTransSeverity == false) {
					throw new UnableToUpdateTaxTransException();
				} else {
					return true;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the process continues when a system event triggered by tax related modifications. True to continue the process automatically. False to throw a UnableToUpdateTaxTransException exception. The default is false.
		/// </summary>
		public bool AllowByPassTaxTransSeverity {
			get { return myAllowByPassTaxTransSeverity; }
			set { myAllowByPassTaxTransSeverity = value; }
		}

		#endregion

		#region Data Access Get Gain Loss Date

		/// <summary>
		/// Raised by SetGainLossDate with a table of knock-offs that have an exchange difference or
		/// need a project/department. The handler may edit ProjNo, DeptNo and UseProjDept in that
		/// table, or set Cancel to stop the save.
		/// </summary>
		public event APRefundGetGainLossEventHandler GetGainLossDate;

		/// <summary>
		/// Raises the <c>GetGainLossDate</c> event.
		/// </summary>
		/// <param name="e">A <c>APRefundGetGainLossEventArgs</c> that contains the event data.</param>
		protected virtual void OnGetGainLossDate(APRefundGetGainLossEventArgs e) {
			// With no subscriber, SetGainLossDate keeps the defaults it has filled in and returns
			// true.
			if (GetGainLossDate != null) {
				GetGainLossDate(this, e);
			}
		}

		#endregion

		#region Protected Utility Methods

		/// <summary>
		/// Appends a fresh master row to an empty refund. DocKey comes from the registry's global
		/// unique key counter. DocNo is the placeholder that EndUpdate replaces with a real number.
		/// Currency is local at rates 1, all amounts are zero, and Description is taken from the
		/// last saved refund description in the registry.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting) {
			DataTable masterTable = ds.Tables[APREFUND_TABLE];
			DataRow masterRow = masterTable.NewRow();

			DBRegistry registry = DBRegistry.Create(dbSetting);
			CYDETOR.Data.BaseRegistryID idDocKey = new RegistryID.PrimaryKeyID.GlobalUniqueKey();
			masterRow[DOCKEY_COL] = registry.IncOne(idDocKey);
			// EndUpdate matches this placeholder case-insensitively; a DocNo left as "<<New>>" is
			// numbered on save.
			masterRow[DOCNO_COL] = "<<New>>";
			masterRow[CREDITORCODE_COL] = "";
			// When the registry asks for an empty date on new documents, DateTime.MaxValue serves
			// as the empty marker; otherwise the application's system date is used.
			if (registry.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument()))
				masterRow[DOCDATE_COL] = DateTime.MaxValue;
			else
				masterRow[DOCDATE_COL] = Application.SystemDate;
			masterRow[CURRENCYCODE_COL] = myGeneralSetting.LocalCurrencyCode;
			masterRow[TOCREDITORRATE_COL] = 1;
			masterRow[TOHOMERATE_COL] = 1;
			masterRow[PAYMENTAMT_COL] = 0;
			masterRow[LOCALPAYMENTAMT_COL] = 0;
			masterRow[KNOCKOFFAMT_COL] = 0;
			// Cancelled is stored as text through BooleanToText and read back with TextToBoolean
			// throughout this class.
			masterRow[CANCELLED_COL] = Convert.BooleanToText(false);
			// Provisional values; EndUpdate overwrites LastModified with server time, and also
			// CreatedTimeStamp and CreatedUserID for added rows.
			masterRow[LASTMODIFIED_COL] = DateTime.Now;
			masterRow[LASTMODIFIEDUSERID_COL] = "";
			masterRow[CREATEDTIMESTAMP_COL] = DateTime.Now;
			masterRow[CREATEDUSERID_COL] = "";
			masterRow[DESCRIPTION_COL] = registry.GetString(new RegistryID.LastSavedDescriptionID.APRefundDescriptionID());

			masterTable.Rows.Add(masterRow);
		}

		/// <summary>
		/// Stamps the master row before it is written: creation fields for an added row, a real
		/// DocNo if it still holds the placeholder, and LastModified fields in all other cases.
		/// Does nothing when the DataSet has no pending changes, so an unchanged document keeps its
		/// old stamps.
		/// </summary>
		protected void EndUpdate(DataSet ds, string userID, string docnoformat, DBSetting dbSetting) {
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

			if (!ds.HasChanges()) {
				return;
			}

			// Server time is used so that all clients stamp documents from the same clock.
			DateTime time = dbSetting.GetServerTime();
			if (masterRow.RowState == DataRowState.Added) {
				masterRow[CREATEDTIMESTAMP_COL] = time;
				masterRow[CREATEDUSERID_COL] = userID;
			}
			
			if (string.Compare(masterRow["DocNo"].ToString(), "<<New>>", true) == 0) {
				// The view hides deleted rows and is sorted by Seq, so paymentDetails[0] is the
				// surviving detail with the lowest Seq. A refund whose details are all deleted is
				// rejected before any number is taken.
				DataView paymentDetails = new DataView(ds.Tables[APREFUNDDTL_TABLE]);
				paymentDetails.Sort = SEQ_COL;
				if (paymentDetails.Count == 0) {
					throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.NoDtlRecordFound));
				}
				Document.Document doc = Document.Document.CreateDocument(dbSetting);
				bool useDocNoFormat;
				// With the registry option set, or when the user lacks AP_RF_EDIT_DOCNO, the
				// number comes from the series of the first detail's payment method. Otherwise it
				// comes from the docnoformat passed in, under the "OR" key. In both cases the
				// document date is passed to the numbering.
				if (DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod()))
					useDocNoFormat = false;
				else
					useDocNoFormat = myUserAuthentication.AccessRight.IsAccessible("AP_RF_EDIT_DOCNO", false);
				if (useDocNoFormat)
					masterRow["DocNo"] = doc.IncreaseNextNumber("OR", docnoformat, System.Convert.ToDateTime(masterRow["DocDate"]));
				else
					masterRow["DocNo"] = doc.IncreaseNextNumber(paymentDetails[0][PAYMENTMETHOD_COL].ToString(), false, System.Convert.ToDateTime(masterRow["DocDate"]));
			}


			// Set even for existing documents, so every save that has changes records who saved it
			// last.
			masterRow[LASTMODIFIED_COL] = time;
			masterRow[LASTMODIFIEDUSERID_COL] = userID;
		}

		/// <summary>
		/// Throws an AppException, with a localized message and identifier, at the first rule the
		/// refund breaks. Master fields and rates are checked first, then each payment detail and
		/// its withholding rows, the payment total, the knock-off totals, the creditors of the
		/// knocked-off documents, and finally the revaluation lock. Only rows that are not deleted
		/// are counted.
		/// </summary>
		protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting) {
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);

			// For example, DocKey 1234 gives " (APRefund[1234])", which is appended to each
			// message so the failing document can be found.
			string identifier = " (APRefund[" + masterRow["DocKey"].ToString() + "])";

			if (masterRow["DocNo"].ToString().Length == 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.EmptyDocNo, identifier));
			}
			if (masterRow["CreditorCode"].ToString().Length == 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.EmptyCreditorCode, identifier));
			}

			string currencyCode = masterRow[CURRENCYCODE_COL].ToString();
			if (currencyCode.Length == 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.EmptyCurrencyCode, identifier));
			}
			decimal toCreditorRate = Convert.ToDecimal(masterRow["ToCreditorRate"]);
			if (toCreditorRate <= 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToCreditorRateSmallerEqualZero, identifier));
			}
			decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			if (toHomeRate <= 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToHomeRateSmallerEqualZero, identifier));
			}

			// Three rate rules. If the refund is in the creditor's currency, ToCreditorRate must
			// be 1. If it is in local currency, ToHomeRate must be 1. If the creditor is in local
			// currency, both rates must be equal. Example: with local currency L, a creditor in L
			// and a refund in F at ToCreditorRate 3.5, ToHomeRate must also be 3.5.
			string creditorCurrencyCode = GetCreditorCurrencyCode(masterRow["CreditorCode"].ToString());
			bool isLocalCurrency = currencyCode == myGeneralSetting.LocalCurrencyCode;
			bool isLocalCompanyCurrency = creditorCurrencyCode == myGeneralSetting.LocalCurrencyCode;
			if (creditorCurrencyCode == currencyCode && toCreditorRate != 1) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToCreditorRateNotEqualToOne, identifier));
			}
			if (isLocalCurrency && toHomeRate != 1) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToHomeRateNotEqualToOne, identifier));
			}
			if (isLocalCompanyCurrency && toCreditorRate != toHomeRate) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToHomeRateNotEqualToToCreditorRate, identifier));
			}

			DBRegistry registry = DBRegistry.Create(dbSetting);

			// Stays true unless the tax base currency is "MYR", ApplyMalaysiaGSTLogicOption is 0,
			// and DocDate falls before the month of the start date. When false, the mandatory
			// bank-charge tax type rule below is not enforced.
			bool isWithinFromMalaysiaGSTLogicVersion4 = true;
            // An empty registry value falls back to the local currency code.
            string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode == "MYR") {
                DBRegistry reg = DBRegistry.Create(dbSetting);
                if (reg.GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    string gstStart = reg.GetString(new RegistryID.Misc.GSTStartDate());
                    // An empty registry value is replaced by a fixed default in the "yyyyMMdd"
                    // form the parse below expects.
                    if (gstStart == "") {
                        DateTime dt = new System.DateTime(2015, 4, 1);
                        gstStart = dt.ToString("yyyyMMdd");
                    }

                    // Only the year (first 4 characters) and month (next 2) are used, and the day
                    // is forced to 1. For example "20150415" becomes the first day of that month,
                    // so any document dated in that month or later counts as within.
                    DateTime gstStartDate = new DateTime(Convert.ToInt32(gstStart.Substring(0, 4)), Convert.ToInt32(gstStart.Substring(4, 2)), 1);
                    isWithinFromMalaysiaGSTLogicVersion4 = docDate.CompareTo(gstStartDate) >= 0;
                }
            }

			// Running total of CreditorPaymentAmt over non-returned-cheque details; it must match
			// the master PaymentAmt exactly once the loop ends.
			decimal sumOfPaymentDetailPaymentAmt = 0;
			DataTable paymentDetails = ds.Tables[APREFUNDDTL_TABLE];
			DataTable withholdingTaxDocDtls = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
			foreach (DataRow paymentDetail in paymentDetails.Rows) {
				if (paymentDetail.RowState != DataRowState.Deleted) {
					if (paymentDetail[PAYMENTMETHOD_COL].ToString().Length == 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.EmptyPaymentMethodDetail, identifier));
					}
					if (Convert.ToDecimal(paymentDetail[TOBANKRATE_COL]) <= 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToBankRateSmallerEqualZeroDetail, identifier));
					}

					// Zero is allowed; only a negative PaymentAmt is rejected.
					decimal paymentAmt = Convert.ToDecimal(paymentDetail["PaymentAmt"]);
					if (paymentAmt < 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.PaymentAmtSmallerZeroDetail, identifier));
					}

					decimal creditorPaymentAmt = Convert.ToDecimal(paymentDetail[CREDITORPAYMENTAMT_COL]);
					// A returned-cheque detail is left out of the total and must have an RCHQDate.
					// Any other detail must leave RCHQDate empty.
					if (Convert.TextToBoolean(paymentDetail[ISRCHQ_COL]) == false) {
						sumOfPaymentDetailPaymentAmt += creditorPaymentAmt;

						if (paymentDetail[RCHQDATE_COL] != DBNull.Value) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.UnableHaveRCHQDateForDtlNotReturnedCheque, identifier));
						}
					} else {
						if (paymentDetail[RCHQDATE_COL] == DBNull.Value) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.RCHQDateEmptyForReturnedCheque, identifier));
						}
					}

					// The bank charge must lie between zero and the payment converted to bank
					// currency and rounded. Example: PaymentAmt 100 at ToBankRate 4.2 allows at
					// most 420.00, so a charge of 420.01 fails.
					decimal bankCharge = Convert.ToDecimal(paymentDetail[BANKCHARGE_COL]);
					decimal amtBeforeProcessBankCharge = myDecimalSetting.RoundCurrency(Convert.ToDecimal(paymentDetail[TOBANKRATE_COL]) * paymentAmt);
					if (bankCharge < 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.BankChargeSmallerThanZero, identifier));
					}
					if (bankCharge > amtBeforeProcessBankCharge) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.BankChargeLargerThanPaymentAmt, identifier));
					}
					// Bank-charge tax must lie between zero and the bank charge, and a nonzero tax
					// needs a tax type. A tax type is also required when UseTaxType and
					// MustSpecifyTaxType are both on, the document is within the date range above,
					// and the bank charge is nonzero.
					string bankChargeTaxType = paymentDetail[BANKCHARGETAXTYPE_COL].ToString();
					decimal bankChargeTax = Convert.ToDecimal(paymentDetail[BANKCHARGETAX_COL]);
					if (bankChargeTax < 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.BankChargeTaxSmallerThanZero, identifier));
					}
					if (bankChargeTax > bankCharge) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.BankChargeTaxLargerThanBankCharge, identifier));
					}
					if (bankChargeTaxType.Length == 0 && bankChargeTax != 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.UnableSetTaxWithoutBankChargeTaxTypeInDtl, identifier));
					}
					if (registry.GetBoolean(new RegistryID.Misc.UseTaxType()) == true && registry.GetBoolean(new RegistryID.Misc.MustSpecifyTaxType()) == true && isWithinFromMalaysiaGSTLogicVersion4 == true && bankChargeTaxType.Length == 0 && bankCharge != 0) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.BankChargeTaxTypeMustBeSelected, identifier));
					}

					// With withholding tax enabled, the detail's withholding rows (same DtlKey)
					// each need a code and a non-negative PaymentAmt. Their PaymentAmt sum, when
					// nonzero, may not exceed the detail's PaymentAmt plus WithholdingTax. Their
					// WithholdingTax sum must equal the detail's WithholdingTax. Example: detail
					// 95 plus tax 5 allows rows of 60 and 40, with taxes of 3 and 2 adding up to
					// 5.
					if (registry.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax())) {
						long dtlKey = Convert.ToInt64(paymentDetail[DTLKEY_COL]);
						decimal dtlWithholdingTaxAmt = Convert.ToDecimal(paymentDetail[WITHHOLDINGTAXAMT_COL]);
						decimal maxWithholding = paymentAmt + dtlWithholdingTaxAmt;
						decimal sumWithholdingSumPaymentAmt = 0;
						decimal sumWithholdingSumWithholdingAmt = 0;
						DataRow[] dtlWithholdingTaxDocDtls = withholdingTaxDocDtls.Select(DTLKEY_COL + "=" + dtlKey);
						foreach (DataRow dtlWithholdingTaxDocDtl in dtlWithholdingTaxDocDtls) {
							if (dtlWithholdingTaxDocDtl.RowState != DataRowState.Deleted) {
								string withholdingTaxCode = dtlWithholdingTaxDocDtl[WTCODE_COL].ToString();
								decimal pmtAmt = Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTPAYMENTAMT_COL]);
								decimal withholdingTaxAmt = Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]);
								if (withholdingTaxCode.Length == 0) {
									throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.WithholdingTaxCodeMustBeSelected, identifier));
								}
								if (pmtAmt < 0) {
									throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.WithholdingAmtSmallerThanZeroInDtl, identifier));
								}
								sumWithholdingSumPaymentAmt += pmtAmt;
								sumWithholdingSumWithholdingAmt += withholdingTaxAmt;
							}
						}
						if (sumWithholdingSumPaymentAmt != 0 && sumWithholdingSumPaymentAmt > maxWithholding) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(sumWithholdingSumPaymentAmt), myDecimalSetting.FormatCurrency(maxWithholding), identifier));
						}
						if (sumWithholdingSumWithholdingAmt != dtlWithholdingTaxAmt) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt, myDecimalSetting.FormatCurrency(dtlWithholdingTaxAmt), myDecimalSetting.FormatCurrency(sumWithholdingSumWithholdingAmt), identifier));
						}
					}
				}
			}
			// Compared without tolerance, so the master PaymentAmt must be kept exactly equal to
			// the sum of the detail CreditorPaymentAmt values.
			decimal paymentAmtOfMaster = Convert.ToDecimal(masterRow["PaymentAmt"]);
			if (paymentAmtOfMaster != sumOfPaymentDetailPaymentAmt) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.PaymentAmtShouldBeCorrect, sumOfPaymentDetailPaymentAmt, identifier));
			}



			// For each live knock-off, its detail amounts must all be positive and add up to its
			// Amount. The master KnockOffAmt must equal the sum of those Amounts and must not
			// exceed the master PaymentAmt. Example: PaymentAmt 500 with knock-offs 300 and 250
			// fails on the last rule.
			decimal sumOfKODtlAmt = 0;
			DataTable knockOff = ds.Tables[APREFUNDKNOCKOFF_TABLE];
			DataTable knockOffDtls = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE];
			int knockOffCount = 0;
			bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
			foreach (DataRow koRow in knockOff.Rows) {
				if (koRow.RowState != DataRowState.Deleted) {
					knockOffCount++;
					decimal koAmt = Convert.ToDecimal(koRow[KOAMOUNT_COL]);
					long key = Convert.ToInt64(koRow[KNOCKOFFKEY_COL]);
					DataRow[] knockOffDetailRows = knockOffDtls.Select(KODTLKNOCKOFFKEY_COL + "=" + key);
					decimal sumOfKODtlAmtInOneKO = 0;
					for (int i = 0; i < knockOffDetailRows.Length; i++) {
						decimal koDtlAmt = Convert.ToDecimal(knockOffDetailRows[i][KODTLAMOUNT_COL]);
						if (koDtlAmt <= 0) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.AmtOfAPRefundKODtlSmallerEqualZero, identifier));
						}
						sumOfKODtlAmtInOneKO += koDtlAmt;
					}
					if (sumOfKODtlAmtInOneKO != koAmt) {
						throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.AmtOfAPRefundKOShouldBe, key, sumOfKODtlAmtInOneKO, identifier));
					}
					sumOfKODtlAmt += koAmt;
				}
			}
			// A cancelled refund may not keep any knock-off rows, so cancelling requires the
			// knock-offs to be removed in the same save.
			if (cancelled && knockOffCount > 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.UnableHaveKOForRefundCancelled, identifier));
			}
			decimal knockOffAmtOfMaster = Convert.ToDecimal(masterRow[KNOCKOFFAMT_COL]);
			if (knockOffAmtOfMaster != sumOfKODtlAmt) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.KnockOffAmtShouldBeCorrect, sumOfKODtlAmt, identifier));
			}
			if (knockOffAmtOfMaster > paymentAmtOfMaster) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.KOAmtLargerThanPaymentAmt, identifier));
			}

			#region Check integrity between knock off and document

			DataTable documentMaster = documents.Tables[APPAYMENT_TABLE];
			DataTable documentDtl = documents.Tables[APCN_TABLE];
			// Every knocked-off payment and credit note must belong to the refund's creditor;
			// object.Equals is used, so the values are compared with their stored types.
			object creditor = masterRow[CREDITORCODE_COL];
			foreach (DataRow docRow in documentMaster.Rows) {
				if (docRow[CREDITORCODE_COL].Equals(creditor) == false) {
					throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.APPaymentBelongsDifferentCreditor, docRow[DOCNO_COL], identifier));
				}
			}
			foreach (DataRow noteRow in documentDtl.Rows) {
				if (noteRow[CREDITORCODE_COL].Equals(creditor) == false) {
					throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.APCNBelongsDifferentCreditor, noteRow[DOCNO_COL], identifier));
				}
			}

            // A non-null RevalueRate means the refund has been revalued. Then the master's date,
            // creditor, project, department, currency and both rates must match their original
            // versions. A detail may not be added, deleted or changed in bank charge, amount,
            // withholding tax, returned-cheque flag or date, or bank-charge tax; other detail
            // fields may still change.
            if (masterRow["RevalueRate"] != DBNull.Value)
            {
                if (masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]) == false ||
                    masterRow["CreditorCode"].Equals(masterRow["CreditorCode", DataRowVersion.Original]) == false ||
                    masterRow["ProjNo"].Equals(masterRow["ProjNo", DataRowVersion.Original]) == false ||
                    masterRow["DeptNo"].Equals(masterRow["DeptNo", DataRowVersion.Original]) == false ||
                    masterRow[CURRENCYCODE_COL].Equals(masterRow[CURRENCYCODE_COL, DataRowVersion.Original]) == false ||
                    masterRow[TOCREDITORRATE_COL].Equals(masterRow[TOCREDITORRATE_COL, DataRowVersion.Original]) == false ||
                    masterRow[TOHOMERATE_COL].Equals(masterRow[TOHOMERATE_COL, DataRowVersion.Original]) == false) {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.UnableChangeAPPaymentRevalued, identifier));
                }
                foreach (DataRow paymentDetail in paymentDetails.Rows) {
                    bool hasSevereChange = false;
                    if (paymentDetail.RowState == DataRowState.Added || paymentDetail.RowState == DataRowState.Deleted) {
                        hasSevereChange = true;
                    } else if (paymentDetail.RowState == DataRowState.Modified) {
                        if (paymentDetail[BANKCHARGE_COL].Equals(paymentDetail[BANKCHARGE_COL, DataRowVersion.Original]) == false ||
                            paymentDetail["PaymentAmt"].Equals(paymentDetail["PaymentAmt", DataRowVersion.Original]) == false ||
                            paymentDetail["WithholdingTax"].Equals(paymentDetail["WithholdingTax", DataRowVersion.Original]) == false ||
                            paymentDetail[ISRCHQ_COL].Equals(paymentDetail[ISRCHQ_COL, DataRowVersion.Original]) == false ||
                            paymentDetail[RCHQDATE_COL].Equals(paymentDetail[RCHQDATE_COL, DataRowVersion.Original]) == false ||
                            paymentDetail[BANKCHARGETAX_COL].Equals(paymentDetail[BANKCHARGETAX_COL, DataRowVersion.Original]) == false
                            ) {
                            hasSevereChange = true;
                        }
                    }
                    if (hasSevereChange) {
                        throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.UnableChangeAPPaymentRevalued, identifier));
                    }
                }
            } else {
                // For a refund that is not revalued and not in local currency, the date must be
                // strictly after the last foreign currency revaluation date; a document on that
                // date itself is rejected.
                if (isLocalCurrency == false) {
                    DateTime lastForeignCurrencyRevaluationDate = ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                    DateTime docDate2 = Convert.ToDateTime(masterRow["DocDate"]);
                    if (docDate2.CompareTo(lastForeignCurrencyRevaluationDate) <= 0) {
                        throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.DocDateCantBeforeRevaluedDate, Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastForeignCurrencyRevaluationDate), identifier));
                    }
                }
            }

			#endregion
		}

		/// <summary>
		/// Works on the entity rather than the DataSet. Missing currency and non-positive rates
		/// still throw, but the three rate rules of CheckIntegrity are repaired instead of
		/// rejected. The order matters: ToCreditorRate is fixed first, so the third rule compares
		/// against the corrected value.
		/// </summary>
		protected void CheckCurrencyRate(APRefundEntity aRefund, DBSetting dbSetting) {
			string identifier = " (APRefund[" + aRefund.DocKey.ToString() + "])";

			string currencyCode = aRefund.CurrencyCode;
			decimal toCreditorRate = aRefund.ToCreditorRate;
			decimal toHomeRate = aRefund.ToHomeRate;

			string creditorCurrencyCode = GetCreditorCurrencyCode(aRefund.CreditorCode);

			if (currencyCode.Length == 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.EmptyCurrencyCode, identifier));
			}
			if (toCreditorRate <= 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToCreditorRateSmallerEqualZero, identifier));
			}
			if (toHomeRate <= 0) {
				throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.ToHomeRateSmallerEqualZero, identifier));
			}

			bool isLocalCurrency = currencyCode == myGeneralSetting.LocalCurrencyCode;
			bool isLocalCompanyCurrency = creditorCurrencyCode == myGeneralSetting.LocalCurrencyCode;

			if (creditorCurrencyCode == currencyCode && toCreditorRate != 1) {
				aRefund.ToCreditorRate = 1;
				toCreditorRate = 1;
			}

			if (isLocalCurrency && toHomeRate != 1) {
				aRefund.ToHomeRate = 1;
				toHomeRate = 1;
			}

			// Example: a creditor in local currency, a refund in another currency, ToCreditorRate
			// 4.1 and ToHomeRate 4.0. ToHomeRate becomes 4.1, which then passes CheckIntegrity's
			// equality rule.
			if (isLocalCompanyCurrency && toCreditorRate != toHomeRate) {
				aRefund.ToHomeRate = toCreditorRate;
				toHomeRate = toCreditorRate;
			}
		}

		/// <summary>
		/// Forces ToBankRate on live details whose bank currency is known. A bank account in the
		/// refund currency gets rate 1; a bank account in local currency gets the master
		/// ToHomeRate. Other bank currencies keep the user's rate. An unknown payment method leaves
		/// the bank currency empty, so neither case applies.
		/// </summary>
		protected void CheckToBankRate(DataSet ds) {
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

			string masterCurrencyCode = masterRow[CURRENCYCODE_COL].ToString();
			decimal masterToHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);

			DataTable paymentMethodInfo = GetPaymentMethodData();

			DataRowCollection rows = ds.Tables[APREFUNDDTL_TABLE].Rows;
			foreach (DataRow row in rows) {
				if (row.RowState != DataRowState.Deleted) {
					string paymentMethod = row[PAYMENTMETHOD_COL].ToString();
					if (paymentMethod.Length > 0) {
						string bankAccountCurrencyCode = "";
						DataRow infoRow = paymentMethodInfo.Rows.Find(paymentMethod);
						if (infoRow != null) {
							bankAccountCurrencyCode = infoRow[CURRENCYCODE_COL].ToString();
						}

						decimal bankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
						if (bankAccountCurrencyCode == masterCurrencyCode) {
							if (bankRate != 1) {
								row[TOBANKRATE_COL] = 1;
							}
						} else if (bankAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
							if (bankRate != masterToHomeRate) {
								row[TOBANKRATE_COL] = masterToHomeRate;
							}
						}
					}
				}
			}
		}

		#region Data Access Knock Off methods

		/// <summary>
		/// Brings knock-off details and document totals up to date before posting. ProcessKnockOff
		/// runs for every knock-off row, deleted ones included. Then LocalRefundAmt on each live
		/// detail is rebuilt from GetPostingData, so that SetGainLossDate, PostOBTrans and PostGL
		/// can compare it with LocalPaymentAmt to find exchange differences.
		/// </summary>
		protected void UpdateKnockOff(DataSet ds, DataSet documents, string userID, DBSetting dbSetting) {
			DataTable knockOffDetails = GetPartialRefundKnockOffDetail(ds, documents, dbSetting);

			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			DataTable knockOff = ds.Tables[APREFUNDKNOCKOFF_TABLE];
			DataTable knockOffDetail = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE];
			DataTable paymentDocs = documents.Tables[APPAYMENT_TABLE];
			DataTable noteDocs = documents.Tables[APCN_TABLE];
			DataTable noteDetail = documents.Tables[APCNDTL_TABLE];

			string paymentDocType = "PP";
			string noteDocType = "PC";
			DateTime currentTime = dbSetting.GetServerTime();

			foreach (DataRow koRow in knockOff.Rows) {
				// Field values of a deleted row can only be read from its Original version, hence
				// the row-state check on each read.
				long key = Convert.ToInt64(koRow[KNOCKOFFKEY_COL, (koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);
				string docType = koRow[KNOCKOFFDOCTYPE_COL, (koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)].ToString();
				long docKey = Convert.ToInt64(koRow[KNOCKOFFDOCKEY_COL, (koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);

				// Knock-off types other than "PP" and "PC" are passed over here.
				if (docType == paymentDocType) {
					ProcessKnockOff(key, docKey, paymentDocs, null, koRow, knockOffDetail, knockOffDetails, userID, currentTime);
				} else if (docType == noteDocType) {
					ProcessKnockOff(key, docKey, noteDocs, noteDetail, koRow, knockOffDetail, knockOffDetails, userID, currentTime);
				}
			}

            // Built after the ProcessKnockOff loop, so detail rows added or removed there are
            // reflected in the split.
            DataTable postingData = GetPostingData(ds, documents, dbSetting);

            bool isRevaluation = masterRow["RevalueRate"] != DBNull.Value;
            decimal revalueRate = Convert.ToDecimal(masterRow["RevalueRate"]);

			foreach (DataRow row in knockOffDetail.Rows) {
                // Details under a knock-off flagged Revalue keep their LocalRefundAmt.
                // Select(...)[0] assumes the parent knock-off row exists.
                if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(knockOff.Select(KNOCKOFFKEY_COL + "=" + row[KNOCKOFFKEY_COL])[0]["Revalue"]) == false) {
                    long dtlkey = Convert.ToInt64(row[KNOCKOFFDTLKEY_COL]);
                    // Posting rows carry the knock-off detail key in DtlKey, so this picks the
                    // parts of the payment allocated to this detail.
                    DataRow[] rows = postingData.Select(DTLKEY_COL + "=" + dtlkey);
                    decimal LocalRefundAmt = 0;
                    for (int i = 0; i < rows.Length; i++) {
                        if (isRevaluation) {
                            if (Convert.TextToBoolean(knockOff.Select(KNOCKOFFKEY_COL + "=" + row[KNOCKOFFKEY_COL])[0]["Revalue"])) {
                                // Reads PrevRevalueRate from FCRevalueLock for this refund and
                                // knock-off key; a null or DBNull result falls back to the posting
                                // row's LocalAmount.
                                object prevRevalueRate = dbSetting.ExecuteScalar("SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", masterRow["DocKey"], row[KNOCKOFFKEY_COL]);
                                if (prevRevalueRate == null || prevRevalueRate == DBNull.Value) {
                                    LocalRefundAmt += Convert.ToDecimal(rows[i]["LocalAmount"]);
                                } else {
                                    LocalRefundAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i]["UnroundedOrgAmount"]) * Convert.ToDecimal(prevRevalueRate));
                                }
                            } else {
                                // For a revalued refund, each part is converted at the refund's
                                // RevalueRate and rounded one at a time; otherwise the already
                                // rounded LocalAmount from GetPostingData is summed.
                                LocalRefundAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i]["UnroundedOrgAmount"]) * revalueRate);
                            }
                        } else {
                            LocalRefundAmt += Convert.ToDecimal(rows[i]["LocalAmount"]);
                        }
                    }
                    // Written only when it differs, so a detail whose value is already right is
                    // not touched.
                    if (Convert.ToDecimal(row[LOCALREFUNDAMT_COL]) != LocalRefundAmt) {
                        row[LOCALREFUNDAMT_COL] = LocalRefundAmt;
                    }
                    // A null left in the column is replaced by 0, so later reads find a number.
                    if (row[LOCALREFUNDAMT_COL] == DBNull.Value) {
                        row[LOCALREFUNDAMT_COL] = 0;
                    }
                }
            }
		}

		/// <summary>
		/// Applies one knock-off row to its document in DocMaster and, for credit notes, to its
		/// lines in DocDetail. A null DocDetail means a "PP" payment, which gets one detail row
		/// keyed by the document's own key; a credit note's amount is spread over its lines in Seq
		/// order. The document's RefundAmt and each line's KnockOffAmount are kept in step, and the
		/// amount is checked against what is still unapplied.
		/// </summary>
		private void ProcessKnockOff(long key, long docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow, DataTable KODetail, DataTable knockOffDetails, string userID, DateTime currentTime) {
			DataRow masterDoc = DocMaster.Rows.Find(docKey);
            // The document's total refunded so far, across all knock-offs; for a modified row this
            // still includes the row's old amount.
            decimal refundAmt = Convert.ToDecimal(masterDoc[XREFUNDAMT_COL]);

            decimal amt2_real_unapplied_amount;
            decimal rate2_real_knock_off_rate;

            bool isRevaluation = masterDoc["RevalueRate"] != DBNull.Value;
            decimal revalueRate = Convert.ToDecimal(masterDoc["RevalueRate"]);
            // Payment: unapplied = PaymentAmt - KnockOffAmt, and the rate is ToHomeRate (or
            // RevalueRate) / ToCreditorRate, rounded to rate precision; for example 4.20 / 1.05
            // gives 4.0. Credit note: unapplied = NetTotal - KnockOffAmt, and the rate is
            // CurrencyRate or RevalueRate.
            if (DocDetail == null) {
                amt2_real_unapplied_amount = Convert.ToDecimal(masterDoc["PaymentAmt"]) - Convert.ToDecimal(masterDoc["KnockOffAmt"]);
                if (isRevaluation) {
                    rate2_real_knock_off_rate = myDecimalSetting.RoundCurrencyRate(revalueRate / Convert.ToDecimal(masterDoc["ToCreditorRate"]));
                } else {
                    rate2_real_knock_off_rate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(masterDoc["ToHomeRate"]) / Convert.ToDecimal(masterDoc["ToCreditorRate"]));
                }
            } else {
                amt2_real_unapplied_amount = Convert.ToDecimal(masterDoc["NetTotal"]) - Convert.ToDecimal(masterDoc["KnockOffAmt"]);
                if (isRevaluation) {
                    rate2_real_knock_off_rate = revalueRate;
                } else {
                    rate2_real_knock_off_rate = Convert.ToDecimal(masterDoc["CurrencyRate"]);
                }
            }

			// A deleted knock-off gives back its original Amount to RefundAmt, and each of its
			// detail rows is deleted after its amount has been taken off the matching credit-note
			// line's KnockOffAmount.
			if (koRow.RowState == DataRowState.Deleted) {
                refundAmt -= Convert.ToDecimal(koRow["Amount", DataRowVersion.Original]);

				masterDoc[XREFUNDAMT_COL] = refundAmt;
				DataRow[] rows = KODetail.Select(KODTLKNOCKOFFKEY_COL + "=" + key);
				for (int i = 0; i < rows.Length; i++) {
					if (DocDetail != null) {
						// Rows.Find needs APCNDTL's primary key to be DtlKey.
						DataRow row = DocDetail.Rows.Find(Convert.ToInt64(rows[i][KNOCKOFFDTLKEY_COL]));
                        decimal amt = Convert.ToDecimal(rows[i]["Amount"]);
                        decimal amt3_knock_off_amount = Convert.ToDecimal(row[CNDTLKNOCKOFFAMOUNT_COL]);
                        row[CNDTLKNOCKOFFAMOUNT_COL] = amt3_knock_off_amount - amt;
					}
					rows[i].Delete();
				}

			} else if (koRow.RowState == DataRowState.Modified || koRow.RowState == DataRowState.Added) {
				// The new amount may not exceed unapplied - RefundAmt + the row's own old amount.
				// Example: unapplied 1000 and RefundAmt 700, which includes this row's old 200:
				// the limit is 1000 - 700 + 200 = 500, so 450 passes and 550 throws.
				decimal amt4_input_amount = Convert.ToDecimal(koRow["Amount"]);
                decimal own_amt = koRow.RowState == DataRowState.Modified ? Convert.ToDecimal(koRow["Amount", DataRowVersion.Original]) : 0;

				if (amt4_input_amount > amt2_real_unapplied_amount - refundAmt + own_amt) {
					throw new CYDETOR.Application.AppException(Localizer.GetString(APRefundString.RefundAmtLargerThanUnappliedAmt, DocMaster, masterDoc[DOCNO_COL].ToString()));
				}

				DataRow[] rows = KODetail.Select(KODTLKNOCKOFFKEY_COL + "=" + key);

				// A payment gets a single detail row. A new row takes the input amount and a local
				// amount of round(amount × rate). An existing row has its local amount recomputed
				// only when the amount changed. rounding_applied is set when this knock-off brings
				// RefundAmt up to the unapplied amount.
				if (DocDetail == null) {
					// Knock Off document is "Payment Voucher"
					DataRow row = null;
                    bool rounding_applied = false;
					if (rows.Length == 0) {
						row = KODetail.NewRow();
						row[KNOCKOFFKEY_COL] = key;
						row[KNOCKOFFDTLKEY_COL] = docKey;
						row[KODTLAMOUNT_COL] = amt4_input_amount;
						row[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt4_input_amount * rate2_real_knock_off_rate);
						KODetail.Rows.Add(row);

						if (refundAmt + amt4_input_amount == amt2_real_unapplied_amount) {
							rounding_applied = true;
						}
					} else {
						row = rows[0];

						// The rounding fix for an existing row is applied only when its amount
						// changed and the new amount finishes the document; an unchanged amount
						// keeps its earlier local value.
						decimal amt9_old_input_amount = Convert.ToDecimal(row[KODTLAMOUNT_COL]);
						row[KODTLAMOUNT_COL] = amt4_input_amount;
						if (amt9_old_input_amount != amt4_input_amount) {
							row[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt4_input_amount * rate2_real_knock_off_rate);
						}

						// Check rounding error...
                        if (refundAmt - amt9_old_input_amount + amt4_input_amount == amt2_real_unapplied_amount && amt9_old_input_amount != amt4_input_amount) {
                            rounding_applied = true;
                        }
                    }

					// The last knock-off of a document takes the rest of its local value instead
					// of a rate product: LocalUnappliedAmount (plus TotalRevalueGainLoss when
					// revalued) minus local amounts already taken by earlier partial refunds.
					// Example: 4200.00 unapplied locally with 2099.99 already taken gives 2100.01,
					// even if 2100.00 would be computed.
					if (rounding_applied) {
                        decimal decLocalKnockOffAmt = Convert.ToDecimal(masterDoc["LocalUnappliedAmount"]);
						if (isRevaluation) {
							decLocalKnockOffAmt = Convert.ToDecimal(masterDoc["LocalUnappliedAmount"]) + Convert.ToDecimal(masterDoc["TotalRevalueGainLoss"]);
						}
						if (knockOffDetails.Columns.Count > 0) {
							DataRow[] detailRows = knockOffDetails.Select(KNOCKOFFDTLKEY_COL + "=" + docKey);
							for (int i = 0; i < detailRows.Length; i++) {
								decLocalKnockOffAmt -= Convert.ToDecimal(detailRows[i][KODTLLOCALPAYMENTAMT_COL]);
							}
						}
						row[KODTLLOCALPAYMENTAMT_COL] = decLocalKnockOffAmt;
					}

					// RefundAmt swaps the row's old amount for its new one; for an added row
					// own_amt is 0.
					refundAmt = refundAmt - own_amt + amt4_input_amount;
					masterDoc[XREFUNDAMT_COL] = refundAmt;
				} else {
					// Knock Off document is "Credit Note"
                    List<DataRow> detailRows = new List<DataRow>();
					// Starts as all existing detail rows of this knock-off; rows reused below are
					// removed, and those left over are reversed and deleted after the spread.
					for (int i = 0; i < rows.Length; i++) {
						detailRows.Add(rows[i]);
					}

					// What is still to be spread over the credit-note lines; it must reach exactly
					// 0 or the method throws below.
					decimal amt_to_knock_off = amt4_input_amount;
					DataRow[] cndtlRows = DocDetail.Select(DTLDOCKEY_COL + "=" + docKey);
					// Bubble sort of the selected lines by Seq ascending, so earlier lines are
					// filled first whatever order Select returned.
					for (int j = 0; j < cndtlRows.Length; j++) {
						for (int k = 0; k < cndtlRows.Length - 1; k++) {
							if (Convert.ToInt32(cndtlRows[k][SEQ_COL]) > Convert.ToInt32(cndtlRows[k + 1][SEQ_COL])) {
								DataRow tempRow = cndtlRows[k];
								cndtlRows[k] = cndtlRows[k + 1];
								cndtlRows[k + 1] = tempRow;
							}
						}
					}
					// Each line takes the smaller of the amount left and its room, where room is
					// UnappliedAmount - KnockOffAmount. Example: 300 to spread; line A with 200
					// unapplied and 50 knocked off takes 150; line B with 500 and 0 takes the
					// remaining 150.
					for (int j = 0; j < cndtlRows.Length; j++) {
						long cndtlkey = Convert.ToInt64(cndtlRows[j][DTLKEY_COL]);
						decimal amt_unapplied = Convert.ToDecimal(cndtlRows[j][CNDTLUNAPPLIEDAMOUNT_COL]);
						decimal amt_total_knock_off = Convert.ToDecimal(cndtlRows[j][CNDTLKNOCKOFFAMOUNT_COL]);
						decimal amt_this_knock_off = 0;

						// Looks up a knock-off detail row that already points at this credit-note
						// line by its DtlKey.
						rows = KODetail.Select(KNOCKOFFDTLKEY_COL + "=" + cndtlkey);

						DataRow row = null;
                        bool rounding_applied = false;
						if (rows.Length == 0) {
							amt_this_knock_off = (amt_to_knock_off > amt_unapplied - amt_total_knock_off ? amt_unapplied - amt_total_knock_off : amt_to_knock_off);
							// A line with no room gets no row; the spread moves on to the next
							// line.
							if (amt_this_knock_off == 0)	// check rounding error.
								continue;
							row = KODetail.NewRow();
							row[KNOCKOFFKEY_COL] = key;
							row[KNOCKOFFDTLKEY_COL] = cndtlkey;
							row[KODTLAMOUNT_COL] = amt_this_knock_off;
							row[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt_this_knock_off * rate2_real_knock_off_rate);
							KODetail.Rows.Add(row);

							// The line's cumulative KnockOffAmount includes this knock-off
							// straight away, so later checks on the same line see it.
							cndtlRows[j][CNDTLKNOCKOFFAMOUNT_COL] = amt_total_knock_off + amt_this_knock_off;
                            
							// When this knock-off fills the line completely, its local amount is
							// corrected below.
							if (amt_total_knock_off + amt_this_knock_off == amt_unapplied) {
                                rounding_applied = true; // check rounding error.
							}
						} else {
							row = rows[0];

							decimal amt_input_amount_old = Convert.ToDecimal(row[KODTLAMOUNT_COL]);

							// For a row that is being replaced, its old amount is added back to
							// the room, since it is about to be swapped.
							amt_this_knock_off = (amt_to_knock_off > amt_unapplied - amt_total_knock_off + amt_input_amount_old ? amt_unapplied - amt_total_knock_off + amt_input_amount_old : amt_to_knock_off);
							// An existing row that would get 0 is skipped before it is removed
							// from detailRows, so the leftover loop reverses and deletes it.
							if (amt_this_knock_off == 0)	// check rounding error.
								continue;

							row[KODTLAMOUNT_COL] = amt_this_knock_off;
							if (amt_input_amount_old != amt_this_knock_off) {
								row[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt_this_knock_off * rate2_real_knock_off_rate);
							}

							// The line total swaps the row's old amount for its new one.
							cndtlRows[j][CNDTLKNOCKOFFAMOUNT_COL] = amt_total_knock_off - amt_input_amount_old + amt_this_knock_off;

							// Check rounding error...
							if (amt_total_knock_off - amt_input_amount_old + amt_this_knock_off == amt_unapplied && amt_input_amount_old != amt_this_knock_off) {
                                rounding_applied = true;
							}
							detailRows.Remove(row);
						}
						amt_to_knock_off -= amt_this_knock_off;

						// The default local amount is the line's LocalUnappliedAmount. For a
						// revalued note, lines other than the last with positive UnappliedAmount
						// use round(unapplied × revalueRate). The last line takes
						// TotalRevalueGainLoss plus the sum of all lines' LocalUnappliedAmount,
						// minus the other lines' rounded revalued amounts, so the lines add up to
						// the revalued total. Earlier partial refunds are then subtracted.
						if (rounding_applied) {
                            decimal decLocalKnockOffAmt = Convert.ToDecimal(cndtlRows[j][CNDTLLOCALUNAPPLIEDAMOUNT_COL]);
							if (isRevaluation) {
								// Stays 0 when no line has a positive UnappliedAmount.
								int lastUnappliedDtlIndex = 0;
								for (int loopIndex = cndtlRows.Length - 1 ; loopIndex >= 0 ; loopIndex--) {
									if (Convert.ToDecimal(cndtlRows[loopIndex][CNDTLUNAPPLIEDAMOUNT_COL]) > 0) {
										lastUnappliedDtlIndex = loopIndex;
										break;
									}
								}

								if (j != lastUnappliedDtlIndex) {
									decLocalKnockOffAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(cndtlRows[j][CNDTLUNAPPLIEDAMOUNT_COL]) * revalueRate);
								} else {
									decLocalKnockOffAmt = Convert.ToDecimal(masterDoc["TotalRevalueGainLoss"]);
									for (int loopIndex = 0 ; loopIndex < cndtlRows.Length ; loopIndex++) {
										decLocalKnockOffAmt += Convert.ToDecimal(cndtlRows[loopIndex][CNDTLLOCALUNAPPLIEDAMOUNT_COL]);
										if (j == loopIndex) {
											continue;
										}else {
											decLocalKnockOffAmt -= myDecimalSetting.RoundCurrency(Convert.ToDecimal(cndtlRows[loopIndex][CNDTLUNAPPLIEDAMOUNT_COL]) * revalueRate);
										}
									}
								}
							}
							// A table without columns means there are no earlier partial-refund
							// amounts to subtract.
							if (knockOffDetails.Columns.Count > 0) {
								DataRow[] detailRows2 = knockOffDetails.Select(KNOCKOFFDTLKEY_COL + "=" + cndtlkey);
								for (int i = 0; i < detailRows2.Length; i++) {
									decLocalKnockOffAmt -= Convert.ToDecimal(detailRows2[i][KODTLLOCALPAYMENTAMT_COL]);
								}
							}
							row[KODTLLOCALPAYMENTAMT_COL] = decLocalKnockOffAmt;
						}
					}

					// Minus unused row!
					for (int i = 0; i < detailRows.Count; i++) {
						// Leftover rows belong to lines this knock-off no longer uses; their
						// amount is taken off the line's KnockOffAmount before the row is deleted.
						DataRow row = detailRows[i];
						long dtlLnkey = Convert.ToInt64(row[KNOCKOFFDTLKEY_COL]);
						DataRow dtlRow = DocDetail.Rows.Find(dtlLnkey);
						decimal amt_total_knock_off = Convert.ToDecimal(dtlRow[CNDTLKNOCKOFFAMOUNT_COL]);
						dtlRow[CNDTLKNOCKOFFAMOUNT_COL] = amt_total_knock_off - Convert.ToDecimal(row[KODTLAMOUNT_COL]);
						row.Delete();
					}

					// Thrown when the credit-note lines together have too little room for the
					// requested amount; the message includes the detail table.
					if (amt_to_knock_off != 0) {
						throw new CYDETOR.Application.AppException("Not enough " + DocDetail + " to knock off.");
					}

					refundAmt = refundAmt - own_amt + amt4_input_amount;
					masterDoc[XREFUNDAMT_COL] = refundAmt;
				}
			}
		}

		#endregion

		#region Data Access Get Gain Loss Date

		/// <summary>
		/// Prepares each live knock-off's gain/loss date and its project/department before posting.
		/// A missing date defaults to the later of the refund and document dates. A given date is
		/// checked against both when the registry demands it. Knock-offs with an exchange
		/// difference, or all of them when the registry says to always ask, are offered to the
		/// GetGainLossDate handler. Returns false when the handler cancels.
		/// </summary>
		protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting) {
			// Rows of this table are handed to the event handler; one row per knock-off needing a
			// decision.
			DataTable tempTable = new DataTable();
			tempTable.Columns.Add("Type", typeof(string));
			tempTable.Columns.Add(XDOCKEY_COL, typeof(long));
			tempTable.Columns.Add(XDOCDATE_COL, typeof(DateTime));
			tempTable.Columns.Add(XDOCNO_COL, typeof(string));
			tempTable.Columns.Add("UnappliedAmt", typeof(decimal));
			tempTable.Columns.Add("Outstanding", typeof(decimal));
			tempTable.Columns.Add(XREFUNDAMT_COL, typeof(decimal));
			tempTable.Columns.Add("GainLossAmt", typeof(decimal));
			tempTable.Columns.Add(PROJNO_COL, typeof(string));
			tempTable.Columns.Add(DEPTNO_COL, typeof(string));
			tempTable.Columns.Add("UseProjDept", typeof(string));

			DateTime refundDocDate = System.Convert.ToDateTime(ds.Tables[APREFUND_TABLE].Rows[0][DOCDATE_COL]);

			string paymentDocType = "PP";
			string noteDocType = "PC";

			bool useDocDate = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate());
			foreach (DataRow koRow in ds.Tables[APREFUNDKNOCKOFF_TABLE].Rows) {
				if (koRow.RowState != DataRowState.Deleted) {
					DataRow[] koDtlRows = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE].Select(KNOCKOFFKEY_COL + "=" + koRow[KNOCKOFFKEY_COL]);
					string docType = koRow[KNOCKOFFDOCTYPE_COL].ToString();
					long docKey = Convert.ToInt64(koRow[KNOCKOFFDOCKEY_COL]);
					DataTable docTable = null;
					if (docType == paymentDocType) {
						docTable = documents.Tables[APPAYMENT_TABLE];
					} else if (docType == noteDocType) {
						docTable = documents.Tables[APCN_TABLE];
					}
					// Rows.Find needs the document table's primary key to be its DocKey; docTable
					// stays null for types other than "PP" and "PC".
					DataRow docRow = docTable.Rows.Find(docKey);
					DateTime knockOffDocDate = System.Convert.ToDateTime(docRow[DOCDATE_COL]);
					// The later of the two dates; if that falls on or after the fiscal year start
					// but before ActualDataStartPeriod, it moves forward to ActualDataStartPeriod,
					// so gain/loss is not dated in the range with no actual data.
					DateTime maxDate = knockOffDocDate.CompareTo(refundDocDate) > 0 ? knockOffDocDate : refundDocDate;
					if (maxDate.CompareTo(ActualDataStartPeriod.Date) < 0 && maxDate.CompareTo(FiscalYearStartPeriod.Date) >= 0) {
						maxDate = ActualDataStartPeriod.Date;
					}
					// The default is used only when no date is set. A user-entered date must be on
					// or after both the refund date and the document date, when the registry
					// option is on.
					if (koRow[GAINLOSSDATE_COL] == DBNull.Value) {
						koRow[GAINLOSSDATE_COL] = maxDate;

					} else if (useDocDate) {
						DateTime gainLossDate = System.Convert.ToDateTime(koRow[GAINLOSSDATE_COL]);
						if (gainLossDate.CompareTo(refundDocDate) < 0 || gainLossDate.CompareTo(knockOffDocDate) < 0) {
							throw new CYDETOR.Application.AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
						}
					}
					// Checked after defaulting, so a defaulted date goes through the same fiscal
					// year check as an entered one.
					myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(koRow[GAINLOSSDATE_COL]), APREFUND_TABLE, dbSetting, false);
					bool foundDiffDtl = false;
					bool alwaysAskForProjDept = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.AlwaysAskForProjectDeptWhenKnockOff());
					decimal gainLossAmtDiff = 0;
					// Sum of LocalRefundAmt - LocalPaymentAmt over the knock-off's details. For
					// example 420.00 against 415.50 gives 4.50, which shows the handler an
					// exchange difference of 4.50 for that knock-off.
					for (int i = 0; i < koDtlRows.Length; i++) {
						decimal localRefundAmt = Convert.ToDecimal(koDtlRows[i][LOCALREFUNDAMT_COL]);
						decimal localPaymentAmt = Convert.ToDecimal(koDtlRows[i][KODTLLOCALPAYMENTAMT_COL]);
						decimal diff = localRefundAmt - localPaymentAmt;
						if (diff != 0) {
							gainLossAmtDiff += diff;
							foundDiffDtl = true;
						}
					}
					if (foundDiffDtl || alwaysAskForProjDept) {
						// A null UseProjDept is defaulted to "F" before being shown, so the
						// handler and PostGL see a value.
						if (koRow["UseProjDept"] == DBNull.Value) {
							koRow["UseProjDept"] = "F";
						}
						DataRow row = tempTable.NewRow();
						row["Type"] = docType;
						row[XDOCKEY_COL] = docKey;
						row[XDOCDATE_COL] = knockOffDocDate;
						row[XDOCNO_COL] = docRow[DOCNO_COL].ToString();
						if (docType == paymentDocType) {
							row["UnappliedAmt"] = Convert.ToDecimal(docRow[PAYMENTAMT_COL]) - Convert.ToDecimal(docRow[KNOCKOFFAMT_COL]);
						} else if (docType == noteDocType) {
							row["UnappliedAmt"] = Convert.ToDecimal(docRow[CNNETTOTAL_COL]) - Convert.ToDecimal(docRow[KNOCKOFFAMT_COL]);
						}
						// Outstanding is the document's unapplied amount minus its total
						// RefundAmt, which after UpdateKnockOff already includes this refund. For
						// example 1000 unapplied and 700 refunded leaves 300.
						row["Outstanding"] = Convert.ToDecimal(row["UnappliedAmt"]) - Convert.ToDecimal(docRow[XREFUNDAMT_COL]);
						// KODTLAMOUNT_COL has the text "Amount", so this reads the knock-off's own
						// Amount.
						row[XREFUNDAMT_COL] = Convert.ToDecimal(koRow[KODTLAMOUNT_COL]);
						row["GainLossAmt"] = gainLossAmtDiff;
						row[PROJNO_COL] = koRow[PMTPROJNO_COL];
						row[DEPTNO_COL] = koRow[PMTDEPTNO_COL];
						row["UseProjDept"] = koRow["UseProjDept"];
						tempTable.Rows.Add(row);
					} else {
						// A knock-off with no difference and no forced question has its project
						// and department cleared and UseProjDept set to "F", so PostGL falls back
						// to the document or master values.
						koRow[PROJNO_COL] = koRow[DEPTNO_COL] = DBNull.Value;
						koRow["UseProjDept"] = "F";
					}
				}
			}

			if (tempTable.Rows.Count > 0) {
				// AcceptChanges makes the handler's edits show as Modified rows with Original
				// versions, which the copy-back loop compares.
				tempTable.AcceptChanges();
				APRefundGetGainLossEventArgs e = new APRefundGetGainLossEventArgs(tempTable);

				OnGetGainLossDate(e);
				if (e.Cancel) {
					return false;
				}

				// Changed values are copied to the knock-off whose KnockOffDocKey matches;
				// Select(...)[0] takes the first match if the same document is knocked off twice.
				foreach (DataRow row in tempTable.Rows) {
					if (row.RowState == DataRowState.Modified) {
						if (row[PMTPROJNO_COL].Equals(row[PMTPROJNO_COL, DataRowVersion.Original]) == false) {
							ds.Tables[APREFUNDKNOCKOFF_TABLE].Select(KNOCKOFFDOCKEY_COL + "=" + row[XDOCKEY_COL])[0][PMTPROJNO_COL] = row[PMTPROJNO_COL];
						}
						if (row[PMTDEPTNO_COL].Equals(row[PMTDEPTNO_COL, DataRowVersion.Original]) == false) {
							ds.Tables[APREFUNDKNOCKOFF_TABLE].Select(KNOCKOFFDOCKEY_COL + "=" + row[XDOCKEY_COL])[0][PMTDEPTNO_COL] = row[PMTDEPTNO_COL];
						}
						if (row["UseProjDept"].Equals(row["UseProjDept",DataRowVersion.Original]) == false) {
							ds.Tables[APREFUNDKNOCKOFF_TABLE].Select(KNOCKOFFDOCKEY_COL + "=" + row[XDOCKEY_COL])[0]["UseProjDept"] = row["UseProjDept"];
						}
					}
				}
			}

			// Also returned when no knock-off needed the handler.
			return true;
		}
        #endregion

        #region Data Access Post Trans methods

        /// <summary>
        /// Builds the refund's opening-balance entries as of endDate and replaces the stored ones;
        /// a cancelled refund is left untouched. Included are: exchange differences of knock-offs
        /// with a gain/loss date on or before endDate, the reversal of returned cheques returned
        /// after endDate, and the creditor amounts of normal payments from GetPostingData.
        /// </summary>
        protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate) {
			string docType = "PF";
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

			OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);
			if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
				return;
			}
			OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));

			// When set, and a knock-off does not carry its own project/department, postings use
			// the refund master's project and department instead of the document's.
			bool postByOwnerPrjDept = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.GLLogic.PostByOwnerProjectDepartment());
			string creditor = masterRow[CREDITORCODE_COL].ToString();

			string paymentDocType = "PP";
			string noteDocType = "PC";

			foreach (DataRow koRow in ds.Tables[APREFUNDKNOCKOFF_TABLE].Rows) {
				if (koRow.RowState != DataRowState.Deleted) {
					DataRow[] paymentDtlRows = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE].Select(KNOCKOFFKEY_COL + "=" + koRow[KNOCKOFFKEY_COL]);
					string koDocType = koRow[KNOCKOFFDOCTYPE_COL].ToString();
					long koDocKey = Convert.ToInt64(koRow[KNOCKOFFDOCKEY_COL]);
					DataTable koDocMaster = null;
					DataTable koDocDetail = null;
					if (koDocType == paymentDocType) {
						koDocMaster = documents.Tables[APPAYMENT_TABLE];
						koDocDetail = null;
					} else if (koDocType == noteDocType) {
						koDocMaster = documents.Tables[APCN_TABLE];
						koDocDetail = documents.Tables[APCNDTL_TABLE];
					}
					// Knock-offs without a gain/loss date are skipped here; SetGainLossDate
					// normally fills one.
					object dtGainLoss = koRow[GAINLOSSDATE_COL];
					if (dtGainLoss != DBNull.Value) {
						DateTime gainLossDate = System.Convert.ToDateTime(dtGainLoss);
						if (gainLossDate.CompareTo(endDate) <= 0) {
							for (int i = 0; i < paymentDtlRows.Length; i++) {
                                decimal localKnockOffAmt = Convert.ToDecimal(paymentDtlRows[i][LOCALREFUNDAMT_COL]);
                                decimal localPaymentAmt = Convert.ToDecimal(paymentDtlRows[i]["LocalPaymentAmt"]);
                                decimal localDiff = localKnockOffAmt - localPaymentAmt;
								if (localDiff != 0) {
									// The project/department starts from the knocked-off payment,
									// or from the credit-note line. A knock-off with UseProjDept
									// "T" overrides it with its own values; otherwise the registry
									// option can override it with the master's.
									object projNo = null, deptNo = null;
									if (koDocDetail == null) {
										DataRow row = koDocMaster.Rows.Find(koDocKey);
										projNo = row["ProjNo"];
										deptNo = row["DeptNo"];
									} else {
										object key = paymentDtlRows[i][KNOCKOFFDTLKEY_COL];
										DataRow row = koDocDetail.Rows.Find(key);
										projNo = row["ProjNo"];
										deptNo = row["DeptNo"];
									}
									if (koRow["UseProjDept"].ToString() == "T") {
										projNo = koRow[PROJNO_COL];
										deptNo = koRow[DEPTNO_COL];
									} else if (postByOwnerPrjDept) {
										projNo = masterRow[PROJNO_COL];
										deptNo = masterRow[DEPTNO_COL];
									}
                                    // The exchange difference has no creditor-currency amount,
                                    // only a local one.
                                    obTrans.Add(creditor, projNo, deptNo, 0, localDiff);
								}
							}
						}
					}
				}
			}

            DataTable paymentMethodInfo = GetPaymentMethodData();

            object projNoMaster = masterRow[PROJNO_COL];
			object deptNoMaster = masterRow[DEPTNO_COL];
			decimal toCreditorRate = Convert.ToDecimal(masterRow["ToCreditorRate"]);
            decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);

			// Posting rows are used up by setting UnroundedOrgAmount to 0, so a part posted for
			// one detail is skipped by later details.
			DataTable postingData = GetPostingData(ds, documents, dbSetting);
			DataView paymentDetails = new DataView(ds.Tables[APREFUNDDTL_TABLE]);
			paymentDetails.Sort = SEQ_COL;
			// The view hides deleted details and is sorted by Seq, so payments take posting rows
			// in the same order GetPostingData allocated them.
			foreach (DataRowView paymentDetail in paymentDetails) {
				decimal amt2_pmt_amt_org_currency = Convert.ToDecimal(paymentDetail[PAYMENTAMT_COL]);
				decimal withholdingTax = Convert.ToDecimal(paymentDetail["WithholdingTax"]);

				// A cheque returned after endDate is still outstanding at that date, so its
				// payment and withholding amounts are reversed, converted with the master rates.
				if (Convert.TextToBoolean(paymentDetail[ISRCHQ_COL])) {
					DateTime returnedChequeDate = System.Convert.ToDateTime(paymentDetail["RCHQDate"]);
                    if (returnedChequeDate.CompareTo(endDate) > 0) {
						decimal amt = Convert.ToDecimal(paymentDetail[PAYMENTAMT_COL]);
                        obTrans.Add(creditor, projNoMaster, deptNoMaster, -myDecimalSetting.RoundCurrency(amt * toCreditorRate), -myDecimalSetting.RoundCurrency(amt * toHomeRate));
                        if (Convert.ToDecimal(paymentDetail[WITHHOLDINGTAXAMT_COL]) != 0) {
							amt = Convert.ToDecimal(paymentDetail[WITHHOLDINGTAXAMT_COL]);
                            obTrans.Add(creditor, projNoMaster, deptNoMaster, -myDecimalSetting.RoundCurrency(amt * toCreditorRate), -myDecimalSetting.RoundCurrency(amt * toHomeRate));

						}
					}
				} else {
					// Posting rows are taken in table order until the detail's PaymentAmt is used
					// up. The loop stops only when the remainder is exactly 0; rows already used
					// (UnroundedOrgAmount 0) add nothing.
					foreach (DataRow row in postingData.Rows) {
						if (amt2_pmt_amt_org_currency == 0) {
							break;
						}
                        decimal unroundedOrgAmt = Convert.ToDecimal(row["UnroundedOrgAmount"]);
                        decimal localAmt = Convert.ToDecimal(row["LocalAmount"]);
                        if (unroundedOrgAmt != 0) {
                            obTrans.Add(creditor, row["ProjNo"], row["DeptNo"], -myDecimalSetting.RoundCurrency(unroundedOrgAmt * toCreditorRate), -localAmt);
                            row["UnroundedOrgAmount"] = 0;
                            amt2_pmt_amt_org_currency -= Convert.ToDecimal(row["OrgAmount"]);
                        }
                    }
                    // A second pass takes further posting rows for the detail's withholding tax in
                    // the same way.
                    foreach (DataRow row in postingData.Rows) {
                        if (withholdingTax == 0) {
                            break;
                        }
                        decimal unroundedOrgAmt = Convert.ToDecimal(row["UnroundedOrgAmount"]);
                        decimal localAmt = Convert.ToDecimal(row["LocalAmount"]);
                        if (unroundedOrgAmt != 0) {
                            decimal orgAmt = Convert.ToDecimal(row["OrgAmount"]);
                            obTrans.Add(creditor, row["ProjNo"], row["DeptNo"], -myDecimalSetting.RoundCurrency(unroundedOrgAmt * toCreditorRate), -localAmt);
                            row["UnroundedOrgAmount"] = 0;
                            withholdingTax -= orgAmt;
                        }
                    }
                }
			}

            // AddReplace swaps in the full set for this "PF" document, so entries built on an
            // earlier call are not added twice.
            obTransCmd.AddReplace(obTrans);
		}

		/// <summary>
		/// Returns 0 for a deleted master. Otherwise a GL transaction ID is taken from the registry
		/// counter once and stored in the master row, so later calls return the same ID.
		/// </summary>
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			if (masterRow.RowState == DataRowState.Deleted)
				return 0;
			if (masterRow[GLTRXID_COL] == DBNull.Value) {
				masterRow[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());
			}
			return Convert.ToInt64(masterRow[GLTRXID_COL]);
		}

		/// <summary>
		/// Records the document's GL transaction ID and a compressed XML snapshot of the DataSet in
		/// GLTrxIDTrash. It does nothing during year-end closing or when no ID was assigned.
		/// </summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
			if (YearEndClosing) {
				return;
			}

			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			try {
				if (masterRow[GLTRXID_COL] != DBNull.Value) {
					dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
						Convert.ToInt64(masterRow[GLTRXID_COL]), myUserAuthentication.LoginUserID, "PF", Convert.ToInt64(masterRow[DOCKEY_COL]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
				}
			} catch (Exception ex) {
				// Failures are only logged, with a millisecond timestamp and the GL transaction
				// ID, so the surrounding save goes on.
				CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), masterRow[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
			}
		}

        /// <summary>
        /// Binary-formats the whole DataSet into memory; DeserializeGLTrxIDTrashData reverses it.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, ds);
            byte[] data = stream.GetBuffer();
            return data;
        }

        /// <summary>
        /// Writes the DataSet as XML with its schema, so it can be read back without knowing the
        /// tables, then zips it into a single entry named "data". The result matches the Compressed
        /// "T" flag stored with it and is read by DeserializeGLTrxIDTrashSourceDataViaMemory.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
            int bufferSize = 10240;

            byte[] uncompressedData;
            MemoryStream outputStream = new MemoryStream();
            using (MemoryStream ms = new MemoryStream()) {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);

                uncompressedData = ms.ToArray();
                ms.Close();
            }
            
            using (MemoryStream uncompressedInputStream = new MemoryStream(uncompressedData)) {
                using (ZipOutputStream zos = new ZipOutputStream(outputStream)) {
                    ZipEntry entry = new ZipEntry("data");
                    // The entry size is set to the uncompressed length before writing.
                    entry.Size = uncompressedInputStream.Length; 
                    zos.PutNextEntry(entry);

                    byte[] buffer = new byte[bufferSize];
                    // Copies the XML in 10240-byte chunks until the byte count reaches the input
                    // length.
                    int totalRead = uncompressedInputStream.Read(buffer, 0, buffer.Length);
                    zos.Write(buffer, 0, totalRead);
                    while (totalRead < uncompressedInputStream.Length) {
                        int read = uncompressedInputStream.Read(buffer, 0, buffer.Length);
                        zos.Write(buffer, 0, read);
                        totalRead += read;
                    }
                    // Closing the zip stream writes its closing records into outputStream before
                    // its buffer is returned.
                    zos.Close();
                }
                uncompressedInputStream.Close();
            }

            return outputStream.GetBuffer();
        }

        /// <summary>
        /// An empty array gives an empty DataSet instead of an error.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
            DataSet ds = new DataSet();
            byte[] bytes = data;
            if (bytes.Length > 0) {
                MemoryStream stream = new MemoryStream(bytes);
                BinaryFormatter formatter = new BinaryFormatter();
                ds = (DataSet) formatter.Deserialize(stream);
            }
            return ds;
        }

        /// <summary>
        /// Reverses SerializeGLTrxIDTrashSourceDataViaMemory: reads the first zip entry into
        /// memory, then loads the XML with its schema. An empty array gives an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
            DataSet ds = new DataSet();
            byte[] bytes = data;
            if (bytes.Length > 0) {
                MemoryStream outputStream = new MemoryStream(bytes);

                int bufferSize = 10240;

                byte[] uncompressedData;
                ZipInputStream zis = new ZipInputStream(outputStream);
                try {
                    zis.GetNextEntry();
                    using (MemoryStream uncompressedOutputStream = new MemoryStream()) {
                        int totalRead = bufferSize;
                        byte[] buffer = new byte[bufferSize];
                        // Reads until the entry returns 0 bytes.
                        while ((totalRead = zis.Read(buffer, 0, buffer.Length)) > 0) {
                            uncompressedOutputStream.Write(buffer, 0, totalRead);
                        }
                        uncompressedData = uncompressedOutputStream.ToArray();
                        uncompressedOutputStream.Close();
                    }

                    using (MemoryStream uncompressedInputStream = new MemoryStream(uncompressedData)) {
                        ds.ReadXml(uncompressedInputStream);
                        uncompressedInputStream.Close();
                    }
                    zis.Close();
                } finally {
                    if (zis != null) {
                        zis.Dispose();
                    }
                }
            }
            return ds;
        }

		/// <summary>
		/// Builds the GL and opening-balance entries for the refund and returns the GLTrans; with
		/// post true it also stores them. Deleted and newly cancelled documents have their entries
		/// removed and get null back, and so does a document that is still cancelled. The entries
		/// cover the knock-off exchange differences, then, for each detail by Seq, bank charge and
		/// its tax, then the payment and withholding amounts.
		/// </summary>
		protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post) {
			string docType = "PF";
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			GLTransCommand glTransCmd = GLTransCommand.Create(dbSetting);
            // Opening-balance entries are kept under the fiscal year start period.
            OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);
			// A document that was already cancelled has no entries, so nothing is removed. During
			// year-end closing only the opening-balance entries are removed.
			if (masterRow.RowState == DataRowState.Deleted) {
				if (Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]) == false) {
					if (YearEndClosing == false) {
						glTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
					}
                    obTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
				}
				return null;
			}

			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
				bool originalCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				// Only a change from not cancelled to cancelled removes entries; uncancelling
				// falls through and rebuilds them.
				if (cancelled != originalCancelled && cancelled) {
					glTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
					obTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
					return null;
				}
			}
			if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
				return null;
			}

			GLTrans glTrans = new GLTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]), Convert.ToInt64(masterRow[GLTRXID_COL]), dbSetting);
			OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
			bool postByOwnerPrjDept = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.GLLogic.PostByOwnerProjectDepartment());

			string creditor = masterRow[CREDITORCODE_COL].ToString();
			string gainAccount = "";
			string lossAccount = "";
			string journalType = "";

			GetGainLossAccData(creditor, ref gainAccount, ref lossAccount, ref journalType);

			string docNo = masterRow["DocNo"].ToString();
			DateTime docDate = System.Convert.ToDateTime(masterRow["DocDate"]);
			// With fiscal start F and actual data start A: a DocDate before F is before the
			// cut-off, so creditor amounts go to OBTrans; a DocDate on or after A is after the
			// boundary, so GL lines are written. A date between F and A gets neither.
			bool isOBTransBeforeCutOffDate = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool isOBTransAfterBoundaryDate = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			string paymentDocType = "PP";
			string noteDocType = "PC";

			// accKey starts one below the new DE key and is raised before each entry pair, so the
			// first pair uses deKey itself. Example: 500 gives pairs 500, 501, 502, and the final
			// NewDEKey reserves the 2 extra keys used.
			long deKey = glTrans.NewDEKey();
			long accKey = deKey - 1;
			TaxType taxType = TaxType.Create(dbSetting);
			foreach (DataRow koRow in ds.Tables[APREFUNDKNOCKOFF_TABLE].Rows) {
				if (koRow.RowState != DataRowState.Deleted) {
					DataRow[] paymentDtlRows = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE].Select(KNOCKOFFKEY_COL + "=" + koRow[KNOCKOFFKEY_COL]);
					string koDocType = koRow[KNOCKOFFDOCTYPE_COL].ToString();
					long koDocKey = Convert.ToInt64(koRow[KNOCKOFFDOCKEY_COL]);
					DataTable koDocMaster = null;
					DataTable koDocDetail = null;
					if (koDocType == paymentDocType) {
						koDocMaster = documents.Tables[APPAYMENT_TABLE];
						koDocDetail = null;
					} else if (koDocType == noteDocType) {
						koDocMaster = documents.Tables[APCN_TABLE];
						koDocDetail = documents.Tables[APCNDTL_TABLE];
					}
					// As in SetGainLossDate, a gain/loss date between F and A is moved to A, and
					// the moved value is written back into the knock-off row.
					object dtGainLoss = koRow[GAINLOSSDATE_COL];
					DateTime gainLossDate;
					if (dtGainLoss != DBNull.Value) {
						gainLossDate = System.Convert.ToDateTime(dtGainLoss);
						if (gainLossDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
							gainLossDate = System.Convert.ToDateTime(dtGainLoss);
							if (gainLossDate.CompareTo(FiscalYearStartPeriod.Date) >= 0) {
								koRow[GAINLOSSDATE_COL] = dtGainLoss = ActualDataStartPeriod.Date;
							}
						}
					}
					for (int i = 0; i < paymentDtlRows.Length; i++) {
                        decimal localKnockOffAmt = Convert.ToDecimal(paymentDtlRows[i][LOCALREFUNDAMT_COL]);
                        decimal localPaymentAmt = Convert.ToDecimal(paymentDtlRows[i]["LocalPaymentAmt"]);
                        decimal localDiff = localKnockOffAmt - localPaymentAmt;
						if (localDiff != 0) {
							object projNo = null, deptNo = null;
							object key = paymentDtlRows[i][KNOCKOFFDTLKEY_COL];
							if (koDocDetail == null) {
								DataRow row = koDocMaster.Rows.Find(koDocKey);
								projNo = row["ProjNo"];
								deptNo = row["DeptNo"];
							} else {
								DataRow row = koDocDetail.Rows.Find(key);
								projNo = row["ProjNo"];
								deptNo = row["DeptNo"];
							}
							if (koRow["UseProjDept"].ToString() == "T") {
								projNo = koRow[PROJNO_COL];
								deptNo = koRow[DEPTNO_COL];
							} else if (postByOwnerPrjDept) {
								projNo = masterRow[PROJNO_COL];
								deptNo = masterRow[DEPTNO_COL];
							}

                            // A positive difference goes to the gain account with the gain text;
                            // zero is excluded above, and a negative difference goes to the loss
                            // account.
                            string account = localDiff > 0 ? gainAccount : lossAccount;
                            string description = localDiff > 0 ? Localizer.GetString(APRefundString.ForeignCurrencyGain) : Localizer.GetString(APRefundString.ForeignCurrencyLoss);
							gainLossDate = System.Convert.ToDateTime(dtGainLoss);
							// A gain/loss date before F goes to the creditor's opening balance.
							// Otherwise two single entries share one key: creditor against the
							// gain or loss account for +diff, and the account against the creditor
							// for -diff, in local currency, linked to the knock-off detail key.
							if (gainLossDate.CompareTo(FiscalYearStartPeriod.Date) < 0) {
                                obTrans.Add(creditor, projNo, deptNo, 0, localDiff);
							} else {
								accKey++;
								glTrans.AddSingleEntry(accKey, creditor, account, journalType,
								                       projNo, deptNo, myGeneralSetting.LocalCurrencyCode,
                                                       0, 1, localDiff, System.Convert.ToDateTime(dtGainLoss), description,
								                       docNo, "", null, Convert.ToInt64(key));
								glTrans.AddSingleEntry(accKey, account, creditor, journalType,
								                       projNo, deptNo, myGeneralSetting.LocalCurrencyCode,
                                                       1, 1, -localDiff, System.Convert.ToDateTime(dtGainLoss), description,
								                       docNo, "", null, Convert.ToInt64(key));
							}
						}
					}
				}
			}

			DataTable paymentMethodInfo = GetPaymentMethodData();

			string masterDescription = masterRow[DESCRIPTION_COL].ToString();
			object masterProjNo = masterRow[PROJNO_COL];
			object masterDeptNo = masterRow[DEPTNO_COL];
			string masterCurrencyCode = masterRow[CURRENCYCODE_COL].ToString();
			decimal masterToCreditorRate = Convert.ToDecimal(masterRow["ToCreditorRate"]);
            decimal masterToHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);

			DataTable postingData = GetPostingData(ds, documents, dbSetting);
			DataView paymentDetails = new DataView(ds.Tables[APREFUNDDTL_TABLE]);
			paymentDetails.Sort = SEQ_COL;
			DataTable withholdingTaxDocDtls = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
			WithholdingTax.WithholdingTax withholdingTax = WithholdingTax.WithholdingTax.Create(dbSetting);
			// Registry switches for the line texts: the creditor-side line gets the master
			// description or the bank account's GL description, and the bank-side line gets the
			// master description or the creditor's company name.
			bool postCreditorToBank = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.PostDocumentDescriptionToAPPaymentAccounts());
			bool postBankToCreditor = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.PostDocumentDescriptionToAPPaymentBankAccounts());
			string creditorCompanyName = GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString());
			foreach (DataRowView paymentDetail in paymentDetails) {
				long dtlKey = Convert.ToInt64(paymentDetail[DTLKEY_COL]);
				string paymentMethod = paymentDetail[PAYMENTMETHOD_COL].ToString();
				string bankAccount = "";
				string bankChargeAccount = "";
				string journalType2 = "";
				string bankAccountCurrencyCode = "";
				decimal bankRate = Convert.ToDecimal(paymentDetail[TOBANKRATE_COL]);
				// Withholding rows of this detail; Field<long> requires their DtlKey to be a
				// non-null long.
				List<DataRow> dtlWithholdingTaxDocDtls = withholdingTaxDocDtls.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>(DTLKEY_COL) == dtlKey).ToList();
				// An unknown payment method leaves the bank, charge and journal fields empty.
				DataRow infoRow = paymentMethodInfo.Rows.Find(paymentMethod);
				if (infoRow != null) {
					bankAccount = infoRow["BankAccount"].ToString();
					bankChargeAccount = infoRow["BankChargeAccount"].ToString();
					journalType2 = infoRow["JournalType"].ToString();
					bankAccountCurrencyCode = infoRow[CURRENCYCODE_COL].ToString();
				}
				string chequeNo = paymentDetail[CHEQUENO_COL].ToString();
				decimal bankCharge = Convert.ToDecimal(paymentDetail[BANKCHARGE_COL]);
				string bankChargeTaxType = paymentDetail[BANKCHARGETAXTYPE_COL].ToString();
				if (bankChargeTaxType.Length > 0) {
					Convert.ToDecimal(paymentDetail[BANKCHARGETAXRATE_COL]);
				}
				// The bank charge is posted only for documents on or after A. The bank-currency
				// amount is converted at ToHomeRate / ToBankRate; for example 4.20 / 4.20 gives 1
				// for a bank account in the refund currency.
				if (bankCharge > 0) {
					if (isOBTransAfterBoundaryDate) {
						accKey++;
						glTrans.AddSingleEntry(accKey, bankChargeAccount, bankAccount, journalType2,
						                       paymentDetail[BANKCHARGEPROJNO_COL],
											   paymentDetail[BANKCHARGEDEPTNO_COL], bankAccountCurrencyCode,
						                       myDecimalSetting.RoundCurrencyRate(masterToHomeRate / bankRate),
											   myDecimalSetting.RoundCurrencyRate(masterToHomeRate / bankRate),
						                       bankCharge, docDate, masterDescription, docNo, chequeNo, bankChargeTaxType, dtlKey);
						glTrans.AddSingleEntry(accKey, bankAccount, bankChargeAccount, journalType2,
						                       paymentDetail[BANKCHARGEPROJNO_COL],
											   paymentDetail[BANKCHARGEDEPTNO_COL], bankAccountCurrencyCode,
						                       1, myDecimalSetting.RoundCurrencyRate(masterToHomeRate / bankRate),
						                       -bankCharge, docDate, Localizer.GetString(APRefundString.BankCharges),
                                               docNo, chequeNo, null, dtlKey);
					}
				}
				decimal bankChargeTax2 = Convert.ToDecimal(paymentDetail[BANKCHARGETAX_COL]);
				// Bank-charge tax is posted to the tax type's account, or to the bank charge
				// account when the tax type uses the transaction account.
				if (bankChargeTaxType.Length > 0 && bankChargeTax2 > 0) {
					if (isOBTransAfterBoundaryDate) {
						string bankChargeTaxAccount = taxType.GetTaxAccount(bankChargeTaxType);
						if (taxType.GetUseTransactionTaxAccount(bankChargeTaxType)) {
							bankChargeTaxAccount = bankChargeAccount;
						}
						accKey++;
						glTrans.AddDoubleEntry(accKey, bankChargeTaxAccount, bankAccount, journalType2,
						                       paymentDetail[BANKCHARGEPROJNO_COL],
											   paymentDetail[BANKCHARGEDEPTNO_COL], bankAccountCurrencyCode,
						                       myDecimalSetting.RoundCurrencyRate(masterToHomeRate / bankRate), 1,
											   myDecimalSetting.RoundCurrencyRate(masterToHomeRate / bankRate),
						                       bankChargeTax2, docDate, masterDescription, "BANK CHARGES TAX", docNo, chequeNo, null, dtlKey);
					}
				}

				decimal dtlPmtAmt = Convert.ToDecimal(paymentDetail[DTLPAYMENTAMT_COL]);
				// A returned cheque dated on or after A is posted twice: creditor against bank on
				// the document date, then bank against creditor on the return date. Both carry the
				// negative amount, so together they reverse each other. Its withholding rows are
				// handled the same way.
				if (Convert.TextToBoolean(paymentDetail[ISRCHQ_COL])) {
					if (isOBTransAfterBoundaryDate) {
						accKey++;
						glTrans.AddDoubleEntry(accKey, creditor, bankAccount, journalType2, masterProjNo, masterDeptNo,
											   masterCurrencyCode, masterToCreditorRate, bankRate, masterToHomeRate,
											   -Convert.ToDecimal(paymentDetail[DTLPAYMENTAMT_COL]), docDate,
											   (postCreditorToBank ? masterDescription : GetAccountDescription(bankAccount, dbSetting)), 
											   (postBankToCreditor ? masterDescription : creditorCompanyName),
											   docNo, chequeNo, null, dtlKey);
						accKey++;
						glTrans.AddDoubleEntry(accKey, bankAccount, creditor, journalType2, masterProjNo, masterDeptNo,
											   masterCurrencyCode, bankRate, masterToCreditorRate, masterToHomeRate,
											   -Convert.ToDecimal(paymentDetail[DTLPAYMENTAMT_COL]), System.Convert.ToDateTime(paymentDetail[RCHQDATE_COL]),
											   (postBankToCreditor ? masterDescription : creditorCompanyName), 
											   (postCreditorToBank ? masterDescription : GetAccountDescription(bankAccount, dbSetting)),
											   docNo, chequeNo, null, dtlKey);
						foreach (DataRow dtlWithholdingTaxDocDtl in dtlWithholdingTaxDocDtls) {
							string withholdingTaxCode = dtlWithholdingTaxDocDtl[WTCODE_COL].ToString();
							string withholdingTaxAccount = withholdingTax.GetWithholdingTaxAccount(withholdingTaxCode);
							if (Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]) != 0) {
								accKey++;
								glTrans.AddDoubleEntry(accKey, creditor, withholdingTaxAccount, journalType2, masterProjNo, masterDeptNo,
								                       masterCurrencyCode, masterToCreditorRate, bankRate, masterToHomeRate,
								                       -Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]), docDate,
                                                       (postCreditorToBank ? masterDescription : GetAccountDescription(withholdingTaxAccount, dbSetting)),
								                       creditorCompanyName,
								                       docNo, chequeNo, null, dtlKey);
								accKey++;
								glTrans.AddDoubleEntry(accKey, withholdingTaxAccount, creditor, journalType2, masterProjNo, masterDeptNo,
								                       masterCurrencyCode, bankRate, masterToCreditorRate, masterToHomeRate,
								                       -Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]), System.Convert.ToDateTime(paymentDetail[RCHQDATE_COL]),
								                       creditorCompanyName,
                                                       (postCreditorToBank ? masterDescription : GetAccountDescription(withholdingTaxAccount, dbSetting)),
								                       docNo, chequeNo, null, dtlKey);
							}
						}
					} else {
						// A returned cheque on a document before A, but returned on or after A,
						// posts only its return-date side. If the document is also before F, the
						// creditor's opening balance is reduced too. The matching bank entries are
						// added when post is true.
						DateTime returnedChequeDate = System.Convert.ToDateTime(paymentDetail[RCHQDATE_COL]);
						if (returnedChequeDate.CompareTo(ActualDataStartPeriod.Date) >= 0) {
							if (isOBTransBeforeCutOffDate) {
								decimal amt = Convert.ToDecimal(paymentDetail[PAYMENTAMT_COL]);
                                obTrans.Add(creditor, masterProjNo, masterDeptNo, -myDecimalSetting.RoundCurrency(amt * masterToCreditorRate), -myDecimalSetting.RoundCurrency(amt * masterToHomeRate));
                                if (Convert.ToDecimal(paymentDetail["WithholdingTax"]) != 0) {
									amt = Convert.ToDecimal(paymentDetail["WithholdingTax"]);
                                    obTrans.Add(creditor, masterProjNo, masterDeptNo, -myDecimalSetting.RoundCurrency(amt * masterToCreditorRate), -myDecimalSetting.RoundCurrency(amt * masterToHomeRate));
								}
							}
							accKey++;
							glTrans.AddDoubleEntry(accKey, bankAccount, creditor, journalType2, masterProjNo, masterDeptNo,
							                       masterCurrencyCode, bankRate, masterToCreditorRate, masterToHomeRate,
							                       -Convert.ToDecimal(paymentDetail[DTLPAYMENTAMT_COL]), System.Convert.ToDateTime(paymentDetail[RCHQDATE_COL]),
							                       (postBankToCreditor ? masterDescription : creditorCompanyName), (postCreditorToBank ? masterDescription : GetAccountDescription(bankAccount, dbSetting)),
							                       docNo, chequeNo, null, dtlKey);
							foreach (DataRow dtlWithholdingTaxDocDtl in dtlWithholdingTaxDocDtls) {
								string withholdingTaxCode = dtlWithholdingTaxDocDtl[WTCODE_COL].ToString();
								string withholdingTaxAccount = withholdingTax.GetWithholdingTaxAccount(withholdingTaxCode);
								if (Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]) != 0) {
									accKey++;
									glTrans.AddDoubleEntry(accKey, withholdingTaxAccount, creditor, journalType2, masterProjNo, masterDeptNo,
									                       masterCurrencyCode, bankRate, masterToCreditorRate, masterToHomeRate,
									                       -Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]), System.Convert.ToDateTime(paymentDetail[RCHQDATE_COL]),
														   creditorCompanyName,
                                                           (postCreditorToBank ? masterDescription : GetAccountDescription(withholdingTaxAccount, dbSetting)),
									                       docNo, chequeNo, null, dtlKey);
								}
							}

							BankTrans bankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
							// Paired bank entries: +(payment + withholding) on the document date
							// under DtlKey, and the negative amount on the return date under
							// -DtlKey, so the two keys stay distinct.
							bankTrans.Add(Convert.ToInt64(paymentDetail[DTLKEY_COL]), docNo, docDate, bankAccount, chequeNo, Convert.ToInt16(paymentDetail["FloatDay"]), masterDescription, Convert.ToDecimal(paymentDetail["PaymentAmt"]) + Convert.ToDecimal(paymentDetail["WithholdingTax"]));
							bankTrans.Add(-Convert.ToInt64(paymentDetail[DTLKEY_COL]), docNo, System.Convert.ToDateTime(paymentDetail["RCHQDate"]), bankAccount, chequeNo, Convert.ToInt16(paymentDetail["FloatDay"]), masterDescription, -Convert.ToDecimal(paymentDetail["PaymentAmt"]) - Convert.ToDecimal(paymentDetail["WithholdingTax"]));
							if (post) {
                                BankTransCommand.Create(dbSetting).Add(bankTrans);
							}
						}
					}
				} else {
					// A normal payment posts one creditor/bank pair for each posting row it takes.
					// The creditor line uses Amount2, and the bank line uses acc1_loc_dr, the
					// bank-currency amount: equal to Amount2 when the rates match, the unrounded
					// amount when the bank rate is 1, and otherwise a running rounded total.
					decimal amt2_pmt_amt_org_currency = dtlPmtAmt;
                    decimal acc11_total_loc_dr = 0;
                    decimal acc11_total_loc_cr = 0;
                    decimal acc22_total_loc_dr = 0;
                    decimal acc22_total_loc_cr = 0;
					foreach (DataRow row in postingData.Rows) {
						if (amt2_pmt_amt_org_currency == 0) {
							break;
						}
						decimal orgAmount = Convert.ToDecimal(row["OrgAmount"]);
                        decimal unroundedOrgAmount = Convert.ToDecimal(row["UnroundedOrgAmount"]);
                        decimal localAmount = Convert.ToDecimal(row["LocalAmount"]);
                        if (unroundedOrgAmount != 0) {
                            decimal acc1_loc_dr;
                            if (masterToCreditorRate == bankRate) {
                                acc1_loc_dr = Convert.ToDecimal(row["Amount2"]);
                            } else {
                                if (bankRate == 1) {
                                    acc1_loc_dr = unroundedOrgAmount;
                                } else {
                                    // Running rounding: each row gets round(total so far) minus
                                    // what earlier rows got. Example at rate 1.5 with two rows of
                                    // 3.333: 4.9995 rounds to 5.00; the total 9.999 rounds to
                                    // 10.00, leaving 5.00 for the second row. The rows add up to
                                    // the rounded total.
                                    acc11_total_loc_dr += unroundedOrgAmount * bankRate;
                                    acc1_loc_dr = myDecimalSetting.RoundCurrency(acc11_total_loc_dr) - acc11_total_loc_cr;
                                    acc11_total_loc_cr += acc1_loc_dr;
                                }
                            }
                            if (isOBTransAfterBoundaryDate) {
                                AddDoubleEntry(glTrans, ref accKey, creditor, bankAccount, journalType2, row["ProjNo"], row["DeptNo"],
                                    masterCurrencyCode, masterToCreditorRate, bankRate, masterToHomeRate,
                                    -unroundedOrgAmount, -localAmount, -Convert.ToDecimal(row["Amount2"]), -acc1_loc_dr, docDate,
                                    (postCreditorToBank ? masterDescription : GetAccountDescription(bankAccount, dbSetting)),
                                    (postBankToCreditor ? masterDescription : creditorCompanyName),
                                    docNo, chequeNo, dtlKey);
                            }
                            // Before the cut-off, the creditor's opening balance gets the same
                            // part, with its creditor-currency amount rounded as a running total
                            // at ToCreditorRate.
                            if (isOBTransBeforeCutOffDate) {
                                decimal acc2_loc_cr;
                                if (masterToCreditorRate == 1) {
                                    acc2_loc_cr = unroundedOrgAmount;
                                } else {
                                    acc22_total_loc_cr += unroundedOrgAmount * masterToCreditorRate;
                                    acc2_loc_cr = myDecimalSetting.RoundCurrency(acc22_total_loc_cr) - acc22_total_loc_dr;
                                    acc22_total_loc_dr += acc2_loc_cr;
                                }
                                obTrans.Add(creditor, row["ProjNo"], row["DeptNo"], -acc2_loc_cr, -localAmount);
                            }
                            // Marks the part as used so later details and the withholding pass
                            // skip it.
                            row["UnroundedOrgAmount"] = 0;
                            amt2_pmt_amt_org_currency -= orgAmount;
                        }
                    }

                    // The running totals restart for the withholding pass, so its rounding does
                    // not carry over from the payment pass.
                    acc11_total_loc_dr = 0;
                    acc11_total_loc_cr = 0;
                    acc22_total_loc_dr = 0;
                    acc22_total_loc_cr = 0;
					// Withholding rows post creditor against the withholding tax account, taking
					// further posting rows until the row's WithholdingTax is used up.
					foreach (DataRow dtlWithholdingTaxDocDtl in dtlWithholdingTaxDocDtls) {
						string withholdingTaxCode = dtlWithholdingTaxDocDtl[WTCODE_COL].ToString();
						string withholdingTaxAccount = withholdingTax.GetWithholdingTaxAccount(withholdingTaxCode);
						decimal dtlWithholdingAmt = Convert.ToDecimal(dtlWithholdingTaxDocDtl["WithholdingTax"]);
						foreach (DataRow row in postingData.Rows) {
							if (dtlWithholdingAmt == 0) {
								break;
							}
							decimal orgAmount = Convert.ToDecimal(row["OrgAmount"]);
							decimal unroundedOrgAmount = Convert.ToDecimal(row["UnroundedOrgAmount"]);
							decimal localAmount = Convert.ToDecimal(row["LocalAmount"]);
							if (unroundedOrgAmount != 0) {
								decimal acc1_loc_dr;
								if (masterToCreditorRate == bankRate) {
									acc1_loc_dr = Convert.ToDecimal(row["Amount2"]);
								} else {
									if (bankRate == 1) {
										acc1_loc_dr = unroundedOrgAmount;
									} else {
										acc11_total_loc_dr += unroundedOrgAmount * bankRate;
										acc1_loc_dr = myDecimalSetting.RoundCurrency(acc11_total_loc_dr) - acc11_total_loc_cr;
										acc11_total_loc_cr += acc1_loc_dr;
									}
								}
								if (isOBTransAfterBoundaryDate) {
                                    AddDoubleEntry(glTrans, ref accKey, creditor, withholdingTaxAccount, journalType2, row["ProjNo"], row["DeptNo"],
										masterCurrencyCode, masterToCreditorRate, bankRate, masterToHomeRate,
										-unroundedOrgAmount, -localAmount, - Convert.ToDecimal(row["Amount2"]), -acc1_loc_dr, docDate,
                                        (postCreditorToBank ? masterDescription : GetAccountDescription(withholdingTaxAccount, dbSetting)),
										creditorCompanyName,
										docNo, chequeNo, dtlKey);
								}
								if (isOBTransBeforeCutOffDate) {
									decimal acc2_loc_cr;
									if (masterToCreditorRate == 1) {
										acc2_loc_cr = unroundedOrgAmount;
									} else {
										acc22_total_loc_cr += unroundedOrgAmount * masterToCreditorRate;
										acc2_loc_cr = myDecimalSetting.RoundCurrency(acc22_total_loc_cr) - acc22_total_loc_dr;
										acc22_total_loc_dr += acc2_loc_cr;
									}
									obTrans.Add(creditor, row["ProjNo"], row["DeptNo"], -acc2_loc_cr, -localAmount);
								}
								row["UnroundedOrgAmount"] = 0;
								dtlWithholdingAmt -= orgAmount;
							}
						}
					}

				}
			}
			// The GL transaction ID is generated only when entries exist and none is set yet.
			// During year-end closing the GL is left alone, while the opening balance is still
			// replaced.
			if (post) {
                if (YearEndClosing == false) {
                    if (glTrans.Count > 0 && glTrans.GLTrxId == 0) {
                        glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);
                    }

                    glTransCmd.AddReplace(glTrans, userID);
                }
                obTransCmd.AddReplace(obTrans);
            }

			// Reserves the keys used beyond the first, so the next document's entries do not reuse
			// them.
			if (accKey - deKey > 0) {
				glTrans.NewDEKey((uint)(accKey - deKey));
			}
			return glTrans;
		}

		/// <summary>
		/// Writes a balanced pair under one new key: the first line for accNo with amount, and the
		/// mirror line for deAccNo with negated amounts and its own deAmount and deCurrencyRate.
		/// deKey is passed by ref and raised once per call.
		/// </summary>
		private void AddDoubleEntry(GLTrans gl, ref long deKey, string accNo, string deAccNo, string journalType,
									object projNo, object deptNo, string currencyCode, decimal currencyRate, decimal deCurrencyRate,
									decimal homeRate, decimal orgAmount, decimal homeAmount, decimal amount, decimal deAmount, DateTime transDate, string description,
									string deDescription, string refNo1, string refNo2, long dtlKey) {
			deKey++;
			gl.AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate,
							  orgAmount, homeAmount, amount, transDate, description, refNo1, refNo2, null, dtlKey);
			gl.AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate,
							  -orgAmount, -homeAmount, -deAmount, transDate, deDescription, refNo1, refNo2, null, dtlKey);
		}

		/// <summary>
		/// Returns the account's GLMast description, or an empty string when no row is found; a
		/// DBNull description also becomes an empty string through ToString.
		/// </summary>
		private string GetAccountDescription(string accNo, DBSetting dbSetting) {
			object obj = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo);
			if (obj != null) {
				return obj.ToString();
			} else {
				return String.Empty;
			}
        }

        /// <summary>
        /// Splits the payments into parts per knock-off detail, with a part for the unmatched rest.
        /// It first lists the knock-off detail amounts with their project and department, then lets
        /// each non-returned detail, in Seq order, use them up for its net payment and then for
        /// each withholding row. Finally it assigns LocalAmount (ToHomeRate) and Amount2
        /// (ToCreditorRate) so their totals match the master's LocalPaymentAmt and PaymentAmt.
        /// </summary>
        private DataTable GetPostingData(DataSet ds, DataSet documents, DBSetting dbSetting) {
            bool postByOwnerPrjDept = DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.GLLogic.PostByOwnerProjectDepartment());
            DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
            object projNoMaster = masterRow[PROJNO_COL];
            object deptNoMaster = masterRow[DEPTNO_COL];
            decimal toCreditorRate = Convert.ToDecimal(masterRow["ToCreditorRate"]);

            // One row per live knock-off detail. Its Amount is reduced as payments use it, and the
            // table is shared by all details, so a later detail continues where the earlier one
            // stopped.
            DataTable table = new DataTable();
            table.Columns.Add(DTLKEY_COL, typeof(long));
            table.Columns.Add(KODOCKEY_COL, typeof(long));
            table.Columns.Add(KODTLAMOUNT_COL, typeof(decimal));
            table.Columns.Add(PROJNO_COL, typeof(string));
            table.Columns.Add(DEPTNO_COL, typeof(string));

            DataTable paymentDocMaster = documents.Tables[APPAYMENT_TABLE];
            DataTable noteDocDetail = documents.Tables[APCNDTL_TABLE];
            string paymentDocType = "PP";
            string noteDocType = "PC";
            foreach (DataRow koRow in ds.Tables[APREFUNDKNOCKOFF_TABLE].Rows) {
                if (koRow.RowState != DataRowState.Deleted) {
                    string docType = koRow[KNOCKOFFDOCTYPE_COL].ToString();
                    DataRow[] rows = ds.Tables[APREFUNDKNOCKOFFDETAIL_TABLE].Select(KNOCKOFFKEY_COL + "=" + koRow["KnockOffKey"]);
                    for (int i = 0; i < rows.Length; i++) {
                        DataRow row = table.NewRow();
                        row[DTLKEY_COL] = rows[i][KNOCKOFFDTLKEY_COL];
                        row[KODOCKEY_COL] = rows[i][KNOCKOFFKEY_COL];
                        row[KODTLAMOUNT_COL] = rows[i][KODTLAMOUNT_COL];
                        // The project/department comes from the master when the registry option is
                        // on; otherwise from the APPayment row for "PP" or the APCNDTL line for
                        // "PC", both matched on KnockOffDtlKey. Select(...)[0] requires that row
                        // to be present in the documents DataSet.
                        if (postByOwnerPrjDept) {
                            row[PROJNO_COL] = projNoMaster;
                            row[DEPTNO_COL] = deptNoMaster;
                        } else if (docType == paymentDocType) {
                            DataRow dtlRow = paymentDocMaster.Select(DOCKEY_COL + "=" + rows[i][KNOCKOFFDTLKEY_COL])[0];
                            row[PROJNO_COL] = dtlRow[PROJNO_COL];
                            row[DEPTNO_COL] = dtlRow[DEPTNO_COL];
                        } else if (docType == noteDocType) {
                            DataRow dtlRow = noteDocDetail.Select(DTLKEY_COL + "=" + rows[i][KNOCKOFFDTLKEY_COL])[0];
                            row[PROJNO_COL] = dtlRow[PROJNO_COL];
                            row[DEPTNO_COL] = dtlRow[DEPTNO_COL];
                        }
                        table.Rows.Add(row);
                    }
                }
            }

            DataTable postingTable = new DataTable();
            postingTable.Columns.Add(DTLKEY_COL, typeof(long));
            postingTable.Columns.Add(KODOCKEY_COL, typeof(long));
            postingTable.Columns.Add("OrgAmount", typeof(decimal));
            postingTable.Columns.Add("UnroundedOrgAmount", typeof(decimal));
            postingTable.Columns.Add("Amount", typeof(decimal));
            postingTable.Columns.Add("LocalAmount", typeof(decimal));
            postingTable.Columns.Add("ProjNo", typeof(string));
            postingTable.Columns.Add("DeptNo", typeof(string));
            postingTable.Columns.Add("Amount2", typeof(decimal));
            postingTable.Columns.Add("IsTax", typeof(bool));
            DataView paymentDetails = new DataView(ds.Tables[APREFUNDDTL_TABLE]);
            paymentDetails.Sort = SEQ_COL;
            // Returned cheques are filtered out, so they take no knock-off parts.
            paymentDetails.RowFilter = "IsRCHQ='" + Convert.BooleanToText(false) + "'";
            DataTable withholdingTaxDocDtls = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];

            foreach (DataRowView paymentDetail in paymentDetails) {
                long dtlKey = Convert.ToInt64(paymentDetail[DTLKEY_COL]);
                decimal amt1_pmt_amt_org_currency = Convert.ToDecimal(paymentDetail[PAYMENTAMT_COL]);
                decimal tax_amt_org_currency = Convert.ToDecimal(paymentDetail["WithholdingTax"]);
                // Withholding is converted at ToCreditorRate and taken out first. Example:
                // WithholdingTax 5 at rate 1.1 gives 5.50, so CreditorPaymentAmt 110 leaves 104.50
                // for the payment parts.
                decimal tax_amt_in_master_currency = myDecimalSetting.RoundCurrency(tax_amt_org_currency * toCreditorRate);
                decimal amt2_pmt_amt_org_currency = Convert.ToDecimal(paymentDetail[CREDITORPAYMENTAMT_COL]) - tax_amt_in_master_currency;
                List<DataRow> dtlWithholdingTaxDocDtls = withholdingTaxDocDtls.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>(DTLKEY_COL) == dtlKey).ToList();
                ArrayList paymentPostingRows = new ArrayList();
                ArrayList taxPostingRows;
                foreach (DataRow row in table.Rows) {
                    if (amt2_pmt_amt_org_currency == 0) {
                        break;
                    }
                    decimal amt3_total_amt_org_currency = Convert.ToDecimal(row["Amount"]);
                    if (amt3_total_amt_org_currency != 0) {
                        // Takes the smaller of what is left to spread and the detail's remaining
                        // amount. Example: 104.50 against details holding 60 and 80 takes 60 and
                        // then 44.50, leaving 35.50 on the second detail for withholding or the
                        // next payment.
                        decimal amt4_this_knock_off_amt_org_currency = amt2_pmt_amt_org_currency < amt3_total_amt_org_currency ? amt2_pmt_amt_org_currency : amt3_total_amt_org_currency;
                        row["Amount"] = amt3_total_amt_org_currency - amt4_this_knock_off_amt_org_currency;
                        amt2_pmt_amt_org_currency -= amt4_this_knock_off_amt_org_currency;
                        // Converted back by dividing by ToCreditorRate, which CheckIntegrity
                        // requires to be positive; the rounded value goes to OrgAmount and the
                        // exact one to UnroundedOrgAmount.
                        decimal amt5_in_doc_currency = amt4_this_knock_off_amt_org_currency / toCreditorRate;
                        DataRow postingRow = postingTable.NewRow();
                        postingRow[DTLKEY_COL] = row[DTLKEY_COL];
                        postingRow["DocKey"] = row["DocKey"];
                        postingRow["OrgAmount"] = myDecimalSetting.RoundCurrency(amt5_in_doc_currency);
                        postingRow["UnroundedOrgAmount"] = amt5_in_doc_currency;
                        postingRow["Amount"] = amt4_this_knock_off_amt_org_currency;
                        postingRow["ProjNo"] = row[PROJNO_COL];
                        postingRow["DeptNo"] = row[DEPTNO_COL];
                        postingRow["IsTax"] = false;
                        postingTable.Rows.Add(postingRow);
                        paymentPostingRows.Add(postingRow);
                    }
                }
                // A positive rest that matches no knock-off becomes a part with null DtlKey and
                // DocKey, carrying the master's project and department.
                if (amt2_pmt_amt_org_currency > 0) {
                    decimal amt5_in_doc_currency = amt2_pmt_amt_org_currency / toCreditorRate;
                    DataRow postingRow = postingTable.NewRow();
                    postingRow[DTLKEY_COL] = DBNull.Value;
                    postingRow["DocKey"] = DBNull.Value;
                    postingRow["OrgAmount"] = myDecimalSetting.RoundCurrency(amt5_in_doc_currency);
                    postingRow["UnroundedOrgAmount"] = amt5_in_doc_currency;
                    postingRow["Amount"] = amt2_pmt_amt_org_currency;
                    postingRow["ProjNo"] = projNoMaster;
                    postingRow["DeptNo"] = deptNoMaster;
                    postingRow["IsTax"] = false;
                    postingTable.Rows.Add(postingRow);
                    paymentPostingRows.Add(postingRow);
                }
                // Earlier parts keep their rounded OrgAmount. The last part gets the detail's
                // PaymentAmt minus those, so the parts add up to PaymentAmt exactly. Example:
                // 100.00 with an earlier 54.55 gives a last part of 45.45.
                for (int k = 0; k < paymentPostingRows.Count; k++) {
                    DataRow row = (DataRow)paymentPostingRows[k];
                    if (k == paymentPostingRows.Count - 1) {
                        row["OrgAmount"] = amt1_pmt_amt_org_currency;
                        row["UnroundedOrgAmount"] = amt1_pmt_amt_org_currency;
                        // Check rounding error, brought forward from previous rows of same doc...
                        if (myDecimalSetting.RoundCurrency(amt1_pmt_amt_org_currency * toCreditorRate) != Convert.ToDecimal(row["Amount"])) {
                            // If the last part, converted and rounded, misses its Amount, 0.01
                            // (decimal 1 at scale 2) is moved from earlier parts, which still
                            // match their own Amount when reduced. This repeats until the last
                            // part's converted value reaches its Amount.
                            decimal amt = 0;
                            for (int l = k - 1; l >= 0; l--) {
                                DataRow bRow = (DataRow)paymentPostingRows[l];
                                decimal orgAmount = Convert.ToDecimal(bRow["OrgAmount"]);
                                decimal unroundedOrgAmount = Convert.ToDecimal(bRow["UnroundedOrgAmount"]);
                                decimal lcyAmount = Convert.ToDecimal(bRow["Amount"]);
                                if (myDecimalSetting.RoundCurrency((orgAmount - new decimal(1, 0, 0, false, 2)) * toCreditorRate) == lcyAmount) {
                                    bRow["OrgAmount"] = orgAmount - new decimal(1, 0, 0, false, 2);
                                    bRow["UnroundedOrgAmount"] = unroundedOrgAmount - new decimal(1, 0, 0, false, 2);
                                    amt += new decimal(1, 0, 0, false, 2);
                                    if (myDecimalSetting.RoundCurrency((amt1_pmt_amt_org_currency + amt) * toCreditorRate) >= Convert.ToDecimal(row["Amount"])) {
                                        break;
                                    }
                                }
                            }
                            if (amt > 0) {
                                row["OrgAmount"] = amt1_pmt_amt_org_currency + amt;
                                row["UnroundedOrgAmount"] = amt1_pmt_amt_org_currency + amt;
                            }
                        }
                    } else {
                        amt1_pmt_amt_org_currency -= Convert.ToDecimal(row["OrgAmount"]);
                    }
                }

                // Each withholding row is spread like the payment, from where the payment stopped.
                // The amount is converted at ToCreditorRate and rounded, and then gets the same
                // last-part correction.
                foreach (DataRow dtlWithholdingTaxDocDtl in dtlWithholdingTaxDocDtls) {
                    decimal docWithholdingTax = Convert.ToDecimal(dtlWithholdingTaxDocDtl[WTAMT_COL]);
                    decimal creditorWithholdingTax = myDecimalSetting.RoundCurrency(docWithholdingTax * toCreditorRate);
                    taxPostingRows = new ArrayList();
                    foreach (DataRow row in table.Rows) {
                        if (creditorWithholdingTax == 0) {
                            break;
                        }
                        decimal amt3_total_amt_org_currency = Convert.ToDecimal(row["Amount"]);
                        if (amt3_total_amt_org_currency != 0) {
                            decimal amt4_this_knock_off_amt_org_currency = creditorWithholdingTax < amt3_total_amt_org_currency ? creditorWithholdingTax : amt3_total_amt_org_currency;
                            row["Amount"] = amt3_total_amt_org_currency - amt4_this_knock_off_amt_org_currency;
                            creditorWithholdingTax -= amt4_this_knock_off_amt_org_currency;
                            decimal amt5_in_doc_currency = amt4_this_knock_off_amt_org_currency / toCreditorRate;
                            DataRow postingRow = postingTable.NewRow();
                            postingRow[DTLKEY_COL] = row[DTLKEY_COL];
                            postingRow["DocKey"] = row["DocKey"];
                            postingRow["OrgAmount"] = myDecimalSetting.RoundCurrency(amt5_in_doc_currency);
                            postingRow["UnroundedOrgAmount"] = amt5_in_doc_currency;
                            postingRow["Amount"] = amt4_this_knock_off_amt_org_currency;
                            postingRow["ProjNo"] = row[PROJNO_COL];
                            postingRow["DeptNo"] = row[DEPTNO_COL];
                            postingRow["IsTax"] = true;
                            postingTable.Rows.Add(postingRow);
                            taxPostingRows.Add(postingRow);
                        }
                    }
                    if (creditorWithholdingTax > 0) {
                        decimal amt5_in_doc_currency = creditorWithholdingTax / toCreditorRate;
                        DataRow postingRow = postingTable.NewRow();
                        postingRow[DTLKEY_COL] = DBNull.Value;
                        postingRow["DocKey"] = DBNull.Value;
                        postingRow["OrgAmount"] = myDecimalSetting.RoundCurrency(amt5_in_doc_currency);
                        postingRow["UnroundedOrgAmount"] = amt5_in_doc_currency;
                        postingRow["Amount"] = creditorWithholdingTax;
                        postingRow["ProjNo"] = projNoMaster;
                        postingRow["DeptNo"] = deptNoMaster;
                        postingRow["IsTax"] = true;
                        postingTable.Rows.Add(postingRow);
                        taxPostingRows.Add(postingRow);
                    }
                    for (int k = 0; k < taxPostingRows.Count; k++) {
                        DataRow row = (DataRow)taxPostingRows[k];
                        if (k == taxPostingRows.Count - 1) {
                            row["OrgAmount"] = docWithholdingTax;
                            row["UnroundedOrgAmount"] = docWithholdingTax;
                            // Check rounding error, brought forward from previous rows of same doc...
                            if (myDecimalSetting.RoundCurrency(docWithholdingTax * toCreditorRate) != Convert.ToDecimal(row["Amount"])) {
                                decimal amt = 0;
                                for (int l = k - 1; l >= 0; l--) {
                                    DataRow bRow = (DataRow)taxPostingRows[l];
                                    decimal orgAmount = Convert.ToDecimal(bRow["OrgAmount"]);
                                    decimal unroundedOrgAmount = Convert.ToDecimal(bRow["UnroundedOrgAmount"]);
                                    decimal lcyAmount = Convert.ToDecimal(bRow["Amount"]);
                                    if (myDecimalSetting.RoundCurrency((orgAmount - new decimal(1, 0, 0, false, 2)) * toCreditorRate) == lcyAmount) {
                                        bRow["OrgAmount"] = orgAmount - new decimal(1, 0, 0, false, 2);
                                        bRow["UnroundedOrgAmount"] = unroundedOrgAmount - new decimal(1, 0, 0, false, 2);
                                        amt += new decimal(1, 0, 0, false, 2);
                                        if (myDecimalSetting.RoundCurrency((docWithholdingTax + amt) * toCreditorRate) >= Convert.ToDecimal(row["Amount"])) {
                                            break;
                                        }
                                    }
                                }
                                if (amt > 0) {
                                    row["OrgAmount"] = docWithholdingTax + amt;
                                    row["UnroundedOrgAmount"] = docWithholdingTax + amt;
                                }
                            }
                        } else {
                            docWithholdingTax -= Convert.ToDecimal(row["OrgAmount"]);
                        }
                    }
                }
            }
            // LocalAmount is the OrgAmount when ToHomeRate is 1, and otherwise the unrounded
            // amount × ToHomeRate, rounded as a running total per DocKey through CalcRoundedValue.
            // The hashtable keeps the pair [running sum, last rounded total] for each DocKey.
            Hashtable unroundedOrgAmountSumList = new Hashtable();
            decimal rate = Convert.ToDecimal(masterRow["ToHomeRate"]);
            decimal LocalPaymentAmt = Convert.ToDecimal(masterRow["LocalPaymentAmt"]);
            foreach (DataRow row in postingTable.Rows) {
                long docKey = Convert.ToInt64(row["DocKey"]);
                decimal accValue;
                decimal prevValue;
                if (unroundedOrgAmountSumList.ContainsKey(docKey)) {
                    List<decimal> values = (List<decimal>)unroundedOrgAmountSumList[docKey];
                    if (values.Count == 2) {
                        accValue = values[0];
                        prevValue = values[1];
                    } else {
                        accValue = 0;
                        prevValue = 0;
                    }
                } else {
                    accValue = 0;
                    prevValue = 0;
                }
                decimal value = rate == 1 ? Convert.ToDecimal(row["OrgAmount"]) : Convert.ToDecimal(row["UnroundedOrgAmount"]) * rate;
                decimal amt = CalcRoundedValue(ref accValue, ref prevValue, value);
                row["LocalAmount"] = amt;
                // Tracks how far the parts still differ from the master's LocalPaymentAmt.
                LocalPaymentAmt -= amt;
                if (unroundedOrgAmountSumList.ContainsKey(docKey)) {
                    unroundedOrgAmountSumList[docKey] = new List<decimal>() { accValue, prevValue };
                } else {
                    unroundedOrgAmountSumList.Add(docKey, new List<decimal>() { accValue, prevValue });
                }
            }
            // Any remainder is put on the parts from the last backwards. If adding it would flip a
            // part's sign, the part becomes 0 and the rest carries on; otherwise the part takes it
            // all. Example: a remainder of 0.01 turns a last part of 45.45 into 45.46.
            for (int i = postingTable.Rows.Count - 1; i >= 0; i--) {
                if (LocalPaymentAmt == 0) {
                    break;
                }
                DataRow row = postingTable.Rows[i];
                decimal value = Convert.ToDecimal(row["LocalAmount"]);
                if (value != 0) {
                    decimal adjustedAmount = value + LocalPaymentAmt;
                    if ((value < 0 && adjustedAmount > 0) || (value > 0 && adjustedAmount < 0)) {
                        LocalPaymentAmt = adjustedAmount;
                        adjustedAmount = 0;
                    } else {
                        LocalPaymentAmt = 0;
                    }
                    row["LocalAmount"] = adjustedAmount;
                }
            }
            // Whatever still remains goes to the last part that has an unrounded amount, sign
            // aside.
            if (LocalPaymentAmt != 0) {
                for (int i = postingTable.Rows.Count - 1; i >= 0; i--) {
                    DataRow row = postingTable.Rows[i];
                    if (Convert.ToDecimal(row["UnroundedOrgAmount"]) != 0) {
                        decimal value = Convert.ToDecimal(row["LocalAmount"]);
                        row["LocalAmount"] = value + LocalPaymentAmt;
                        break;
                    }
                }
            }

            // Amount2 uses plain rounding per part at ToCreditorRate, not a running total, and is
            // then matched to the master PaymentAmt in the same way as LocalAmount.
            LocalPaymentAmt = Convert.ToDecimal(masterRow["PaymentAmt"]);
            foreach (DataRow row in postingTable.Rows) {
                decimal value = toCreditorRate == 1 ? Convert.ToDecimal(row["OrgAmount"]) : Convert.ToDecimal(row["UnroundedOrgAmount"]) * toCreditorRate;
                decimal amt = myDecimalSetting.RoundCurrency(value);
                row["Amount2"] = amt;
                LocalPaymentAmt -= amt;
            }
            for (int i = postingTable.Rows.Count - 1; i >= 0; i--) {
                if (LocalPaymentAmt == 0) {
                    break;
                }
                DataRow row = postingTable.Rows[i];
                decimal value = Convert.ToDecimal(row["Amount2"]);
                if (value != 0) {
                    decimal adjustedAmount = value + LocalPaymentAmt;
                    if ((value < 0 && adjustedAmount > 0) || (value > 0 && adjustedAmount < 0)) {
                        LocalPaymentAmt = adjustedAmount;
                        adjustedAmount = 0;
                    } else {
                        LocalPaymentAmt = 0;
                    }
                    row["Amount2"] = adjustedAmount;
                }
            }
            if (LocalPaymentAmt != 0) {
                for (int i = postingTable.Rows.Count - 1; i >= 0; i--) {
                    DataRow row = postingTable.Rows[i];
                    if (Convert.ToDecimal(row["UnroundedOrgAmount"]) != 0) {
                        decimal value = Convert.ToDecimal(row["Amount2"]);
                        row["Amount2"] = value + LocalPaymentAmt;
                        break;
                    }
                }
            }
            return postingTable;
        }

		/// <summary>
		/// Adds value to the running sum and returns how much the rounded sum grew. Example at 2
		/// places: 0.333 gives 0.33; a further 0.333 makes the sum 0.666, which rounds to 0.67, so
		/// it returns 0.34. The returned parts add up to the rounded total.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue += value;
			decimal curValue = myDecimalSetting.RoundCurrency(accValue);
			value = curValue - prevValue;
			prevValue = curValue;

			return value;
		}

        /// <summary>
        /// Removes the tax entries of a deleted (but not already cancelled), newly cancelled, or
        /// pre-A document. A still-cancelled document is left as is. Otherwise the entries from
        /// GetTaxTrans replace the stored ones.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
            string docType = "PF";
            DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
            TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

            if (masterRow.RowState == DataRowState.Deleted) {
                if (Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]) == false) {
                    taxTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                }
                return;
            }

            if (masterRow.RowState == DataRowState.Modified) {
                bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
                bool originalCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
                if (cancelled != originalCancelled && cancelled) {
                    taxTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                    return;
                }
            }
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                return;
            }

            DBRegistry registry = DBRegistry.Create(dbSetting);

            DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
                taxTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                return;
            }
            TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
            taxTransCmd.AddReplace(taxTrans);
        }

        /// <summary>
        /// Builds the purchase tax entries for bank-charge tax. An empty TaxTrans is returned for
        /// deleted, cancelled or pre-A documents, which lets callers compare or replace with
        /// nothing.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting) {
            string docType = "PF";
            DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

            // A deleted row's DocKey is read from its Original version.
            TaxTrans taxTrans = new TaxTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL, masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));
            if (masterRow.RowState == DataRowState.Deleted) {
                return taxTrans;
            }

            if (masterRow.RowState == DataRowState.Modified) {
                bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
                bool originalCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
                if (cancelled != originalCancelled && cancelled) {
                    return taxTrans;
                }
            }
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                return taxTrans;
            }

            DBRegistry registry = DBRegistry.Create(dbSetting);

            DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
                return taxTrans;
            }

            string docNo = masterRow["DocNo"].ToString();
            decimal toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
            string creditorCompanyName = GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString());

            TaxType taxType = TaxType.Create(dbSetting);

            DataView paymentDetails = new DataView(ds.Tables[APREFUNDDTL_TABLE]);
            paymentDetails.Sort = SEQ_COL;

            DataTable paymentMethodInfo = GetPaymentMethodData();

            for (int i = 0; i < paymentDetails.Count; i++) {
                DataRowView paymentDetail = paymentDetails[i];
                string bankChargeTax = paymentDetail[BANKCHARGETAXTYPE_COL].ToString();
                decimal bankChargeTaxAmt = Convert.ToDecimal(paymentDetail[BANKCHARGETAX_COL]);

                decimal bankRate = Convert.ToDecimal(paymentDetail[TOBANKRATE_COL]);
                // The bank-to-local rate is ToHomeRate / ToBankRate, rounded to rate precision.
                // Example: 4.2 / 1 gives 4.2, so a charge of 10 is 42.0 taxable and a tax of 0.6
                // is 2.52 local. These products are not rounded here.
                decimal bankRate2 = myDecimalSetting.RoundCurrencyRate(toHomeRate / bankRate);

                // Zero tax passes this test, so a detail with a tax type and zero tax still yields
                // an entry.
                if (bankChargeTax.Length > 0 && bankChargeTaxAmt >= 0) {
                    // Bank Charge Tax

                    string paymentMethod = paymentDetail[PAYMENTMETHOD_COL].ToString();
                    string bankAccount = "";
                    string bankAccountCurrencyCode = "";
                    string bankName = "";
                    string bankBranch = "";
                    string registerNo = "";
                    DataRow infoRow = paymentMethodInfo.Rows.Find(paymentMethod);
                    if (infoRow != null) {
                        // bankAccount here holds the BankChargeAccount column, which becomes the
                        // tax account when the tax type uses the transaction account.
                        bankAccount = infoRow["BankChargeAccount"].ToString();
                        bankAccountCurrencyCode = infoRow[CURRENCYCODE_COL].ToString();
                        bankName = infoRow["BankChargeTaxBName"].ToString();
                        bankBranch = infoRow["BankChargeTaxBRNo"].ToString();
                        registerNo = infoRow["BankChargeTaxRegisterNo"].ToString();
                    }

                    decimal taxRate = Convert.ToDecimal(paymentDetail[BANKCHARGETAXRATE_COL]);

                    string taxAccount = taxType.GetTaxAccount(bankChargeTax);
                    if (taxType.GetUseTransactionTaxAccount(bankChargeTax)) {
                        taxAccount = bankAccount;
                    }

                    decimal taxableAmountBC = Convert.ToDecimal(paymentDetail[BANKCHARGE_COL]);

                    decimal taxableAmount = taxableAmountBC * bankRate2;
                    decimal taxAmount = bankChargeTaxAmt * bankRate2;

                    taxTrans.Add(bankChargeTax, TaxSupplyPurchase.Purchase, docNo, docDate, docDate,
                                 paymentDetail[BANKCHARGEPROJNO_COL], paymentDetail[BANKCHARGEDEPTNO_COL],
                                 bankAccount, bankName, bankAccountCurrencyCode, bankRate2,
                                 taxableAmountBC, taxableAmount, bankChargeTaxAmt, taxAmount,
                                 Convert.ToInt64(paymentDetail[DTLKEY_COL]), Convert.ToInt32(paymentDetail[SEQ_COL]), taxRate, taxAccount, bankBranch, registerNo, paymentDetail[BANKCHARGETAXREFNO_COL].ToString(), string.Empty, string.Empty, "BANK CHARGES", null, string.Empty);
                }
            }

            return taxTrans;

        }

        /// <summary>
        /// An empty TaxTrans for the key, with no entries.
        /// </summary>
        public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting) {
            string docType = "PF";
            return new TaxTrans(dbSetting, docType, docKey);
        }

		/// <summary>
		/// Mirrors the refund as a receipt cash book document linked through CBKey. A delete
		/// removes it. A cancel change only cancels or uncancels it. A document before A has it
		/// deleted and CBKey cleared. Otherwise it is created, or edited with its payment details
		/// rebuilt, from the refund's details, withholding rows and master fields.
		/// </summary>
		protected void PostCashBook(DataSet ds, string userID, DBSetting dbSetting) {
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

			CashBookCommand cashBookCmd = CashBookCommand.Create(dbSetting);
			if (masterRow.RowState == DataRowState.Deleted) {
				if (masterRow[CBKEY_COL, DataRowVersion.Original] != DBNull.Value) {
					cashBookCmd.Delete(Convert.ToInt64(masterRow[CBKEY_COL, DataRowVersion.Original]));
				}
				return;
			}

			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
				bool wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelled != wasCancelled) {
					if (cancelled) {
						cashBookCmd.CancelDocument(Convert.ToInt64(masterRow[CBKEY_COL]), userID);
					} else {
						cashBookCmd.UncancelDocument(Convert.ToInt64(masterRow[CBKEY_COL]), userID);
					}
					return;
				}
			}

			DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
			if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
				if (masterRow[CBKEY_COL] != DBNull.Value) {
					cashBookCmd.Delete(Convert.ToInt64(masterRow[CBKEY_COL]));
					masterRow[CBKEY_COL] = DBNull.Value;
				}
				return;
			}

			CashBook cashBook = null;
			CashBookDetail cashBookDtl = null;
			if (masterRow[CBKEY_COL] == DBNull.Value) {
				// A new cash book's DocKey is stored in CBKey, so the refund row carries the link
				// for later edits, cancels and deletes.
				cashBook = cashBookCmd.AddNew(CashBookType.Receipt);
				masterRow[CBKEY_COL] = cashBook.DocKey;

				cashBookDtl = cashBook.AddDetail();
			} else {
				cashBook = cashBookCmd.Edit(Convert.ToInt64(masterRow[CBKEY_COL]));
				cashBookDtl = cashBook.EditDetail(0);
				// The first detail line is reused and all payment lines are cleared and re-added,
				// so edited and deleted refund details are reflected.
				cashBook.ClearPaymentDetails();
			}
			cashBook.EnableAutoUpdateFirstPaymentAmount = false;
			decimal sumOfAmt = 0, sumOfRChqAmt = 0;

			Hashtable detailLink = new Hashtable();
			DataRowCollection rows = ds.Tables[APREFUNDDTL_TABLE].Rows;
			foreach (DataRow row in rows) {
				if (row.RowState != DataRowState.Deleted) {
					CashBookPaymentDetail pmtDtl = cashBook.AddPaymentDetail();
					pmtDtl.PaymentMethod = row[PAYMENTMETHOD_COL].ToString();
					pmtDtl.PaymentBy = row[PAYMENTBY_COL].ToString();
					pmtDtl.ToBankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
					pmtDtl.ChequeNo = row[CHEQUENO_COL].ToString();
					pmtDtl.FloatDay = Convert.ToInt16(row[FLOATDAY_COL]);
					// The cash book amount includes withholding tax. Returned cheques count in
					// Amount and also in RCHQAmount.
					pmtDtl.PaymentAmount = Convert.ToDecimal(row[DTLPAYMENTAMT_COL]) + Convert.ToDecimal(row[WITHHOLDINGTAXAMT_COL]);
					pmtDtl.BankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
					pmtDtl.IsReturnedCheque = Convert.TextToBoolean(row[ISRCHQ_COL]);
					pmtDtl.ReturnedChequeDate = Convert.ToDBDateTime(row[RCHQDATE_COL]);
					pmtDtl.BankChargeProjNo = Convert.ToDBString(row[BANKCHARGEPROJNO_COL]);
					pmtDtl.BankChargeDeptNo = Convert.ToDBString(row[BANKCHARGEDEPTNO_COL]);
					pmtDtl.BankChargeTaxType = Convert.ToDBString(row[BANKCHARGETAXTYPE_COL]);
					pmtDtl.BankChargeTaxRate = Convert.ToDecimal(row[BANKCHARGETAXRATE_COL]);
					pmtDtl.BankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);
					pmtDtl.BankChargeTaxRefNo = Convert.ToDBString(row["BankChargeTaxRefNo"]);
					// Maps each refund DtlKey to the new cash book payment line key, so
					// withholding rows attach to the right line; a repeated DtlKey keeps its first
					// mapping.
					if (!detailLink.Contains(row[DTLKEY_COL])) {
						detailLink.Add(row[DTLKEY_COL], pmtDtl.DtlKey);
					}
					if (pmtDtl.IsReturnedCheque) {
						sumOfRChqAmt += pmtDtl.PaymentAmount;
					}
					sumOfAmt += pmtDtl.PaymentAmount;
				}
			}

			rows = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].Rows;
			foreach (DataRow row in rows) {
				// Withholding rows whose detail was deleted have no mapping and are skipped.
				if (row.RowState != DataRowState.Deleted && detailLink.Contains(row[DTLKEY_COL])) {
					long cbPmtDtlKey = (long)detailLink[row[DTLKEY_COL]];
					var cbWithholdingTaxDocDtl = cashBook.AddWithholdingTaxDocDtl(cbPmtDtlKey);
					cbWithholdingTaxDocDtl.PaymentAmt = Convert.ToDecimal(row["PaymentAmt"]);
					cbWithholdingTaxDocDtl.WithholdingTaxCode = Convert.ToDBString(row["WithholdingTaxCode"]);
					cbWithholdingTaxDocDtl.WithholdingTaxRate = Convert.ToDecimal(row["WithholdingTaxRate"]);
					cbWithholdingTaxDocDtl.WithholdingTax = Convert.ToDecimal(row["WithholdingTax"]);
				}
			}

			cashBookDtl.AccNo = masterRow[CREDITORCODE_COL].ToString();
			cashBookDtl.Description = masterRow[DESCRIPTION_COL].ToString();
			cashBookDtl.ProjNo = Convert.ToDBString(masterRow[PROJNO_COL]);
			cashBookDtl.DeptNo = Convert.ToDBString(masterRow[DEPTNO_COL]);
			cashBookDtl.ToAccountRate = Convert.ToDecimal(masterRow["ToCreditorRate"]);
			cashBookDtl.Amount = sumOfAmt;
			cashBookDtl.RCHQAmount = sumOfRChqAmt;
			cashBookDtl.TaxType = DBNull.Value;

			cashBook.GLTrxID = Convert.ToDBInt64(masterRow[GLTRXID_COL]);
			cashBook.DocNo = masterRow["DocNo"].ToString();
			cashBook.DocDate = System.Convert.ToDateTime(masterRow["DocDate"]);
			cashBook.CurrencyCode = masterRow[CURRENCYCODE_COL].ToString();
			cashBook.CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			cashBook.DealWith = GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString());
			string masterDesc = masterRow[DESCRIPTION_COL].ToString();
			// An empty description is stored as DBNull.
			if (masterDesc.Length > 0) {
				cashBook.Description = masterDesc;
			} else {
				cashBook.Description = DBNull.Value;
			}
			// Source type "PF" and the refund DocKey tie the cash book back to this document.
			cashBook.SourceType = "PF";
			cashBook.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
			cashBook.Note = masterRow[NOTE_COL].ToString();
			cashBook.DocNo2 = masterRow["DocNo2"].ToString();

			cashBook.Save(userID);

		}

		/// <summary>
		/// Rebuilds the bank entries for the refund's details. During year-end closing, it leaves
		/// existing entries alone if any has no statement date or a statement date after
		/// YearEndDate. A deleted document, a newly cancelled one and a still-cancelled one get
		/// their entries removed.
		/// </summary>
		protected void PostBankTrans(DataSet ds, DBSetting dbSetting) {
			string docType = "PF";
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

			BankTransCommand bankTransCmd = BankTransCommand.Create(dbSetting);

			if (this.YearEndClosing) {
				foreach (DataRow row in dbSetting.GetDataTable("SELECT BankStatementDate FROM BankTrans WHERE SourceType=? AND SourceKey=?", false, docType, masterRow[DOCKEY_COL, masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]).Rows) {
					if (row[0] == DBNull.Value)
						return;
					if ((DateTime)row[0] > this.YearEndDate)
						return;
				}
			}


			if (masterRow.RowState == DataRowState.Deleted) {
				bankTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
				return;
			}

			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
				bool wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelled != wasCancelled) {
					if (cancelled) {
						bankTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
						return;
					}
				}
			}
			if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
				bankTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
				return;
			}

			DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
			bool isOBTransAfterBoundaryDate = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			BankTrans bankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
			DateTime chequeDate = System.Convert.ToDateTime(masterRow[DOCDATE_COL]);

			DataTable paymentMethodInfo = GetPaymentMethodData();
			// Local rounding is overridden only when every live non-returned detail pays through a
			// bank account in local currency. lastRow is the last such detail in table order,
			// found by scanning backwards.
			bool overrideLocalRounding = true;
			DataRow lastRow = null;
			for (int i = ds.Tables[APREFUNDDTL_TABLE].Rows.Count - 1; i >= 0; i--) {
				DataRow row = ds.Tables[APREFUNDDTL_TABLE].Rows[i];
				if (row.RowState != DataRowState.Deleted && Convert.TextToBoolean(row[ISRCHQ_COL]) == false) {
					if (lastRow == null) {
						lastRow = row;
					}

					DataRow infoRow = paymentMethodInfo.Rows.Find(row[PAYMENTMETHOD_COL]);
					// Find can return null for an unknown payment method, so a missing method is
					// not caught here.
					string currencyCode = infoRow[CURRENCYCODE_COL].ToString();
					if (currencyCode != myGeneralSetting.LocalCurrencyCode) {
						overrideLocalRounding = false;
						break;
					}
				}
			}

			decimal sumOfNormalPaymentAmt = 0;
			foreach (DataRow row in ds.Tables[APREFUNDDTL_TABLE].Rows) {
				if (row.RowState != DataRowState.Deleted) {
					if (Convert.TextToBoolean(row[ISRCHQ_COL]) == false) {
						sumOfNormalPaymentAmt += Convert.ToDecimal(row["PaymentAmt"]);
					}
				}
			}
			// With the override, each non-returned detail's bank amount is capped at what remains
			// of the master's LocalPaymentAmt after its withholding × ToBankRate. The last detail
			// takes all that remains. Example: master 300.01 with two details rounding to 150.00
			// each gives 150.00 and 150.01.
			decimal LocalReceiptAmt = Convert.ToDecimal(masterRow["LocalPaymentAmt"]);

			foreach (DataRow row in ds.Tables[APREFUNDDTL_TABLE].Rows) {
				if (row.RowState != DataRowState.Deleted) {
					DataRow infoRow = paymentMethodInfo.Rows.Find(row[PAYMENTMETHOD_COL].ToString());
					decimal localAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["PaymentAmt"]) * Convert.ToDecimal(row[TOBANKRATE_COL]));
					if (overrideLocalRounding && Convert.TextToBoolean(row[ISRCHQ_COL]) == false) {
						LocalReceiptAmt -= Convert.ToDecimal(row["WithholdingTax"]) * Convert.ToDecimal(row[TOBANKRATE_COL]);

						if (localAmt > LocalReceiptAmt || row == lastRow) {
							localAmt = LocalReceiptAmt;
						}
						LocalReceiptAmt -= localAmt;
					}
					decimal localReceiptAmt = localAmt;
					// On or after A, the bank-charge tax is added to the bank charge. With
					// MergeBankChargeTrans the charge is taken off the payment entry; otherwise it
					// becomes its own negative entry.
					if (isOBTransAfterBoundaryDate) {
						decimal BankCharge = Convert.ToDecimal(row["BankCharge"]);
						string BankChargeTaxType = row["BankChargeTaxType"].ToString();
						decimal BankChargeTax = Convert.ToDecimal(row["BankChargeTax"]);

						if (BankChargeTaxType.Length > 0 && BankChargeTax > 0) {
							BankCharge += BankChargeTax;
						}
						if (Convert.TextToBoolean(infoRow["MergeBankChargeTrans"]) && BankCharge > 0) {
							localAmt -= BankCharge;
						}

						bankTrans.Add(Convert.ToInt64(row[DTLKEY_COL]), masterRow[DOCNO_COL].ToString(), chequeDate, infoRow["BankAccount"].ToString(), row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]), GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString()), localAmt);
						if (!Convert.TextToBoolean(infoRow["MergeBankChargeTrans"]) && BankCharge > 0) {
							// A detail's bank charge gets a key from the global counter the first
							// time, stored on the detail, so later saves replace the same entry.
							if (row["BankChargeDtlKey"] == DBNull.Value) {
								CYDETOR.Data.BaseRegistryID id = new RegistryID.PrimaryKeyID.GlobalUniqueKey();
								row["BankChargeDtlKey"] = DBRegistry.Create(dbSetting).IncOne(id);
							}
							bankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]), masterRow[DOCNO_COL].ToString(), chequeDate, infoRow["BankAccount"].ToString(), row["ChequeNo"].ToString(), Convert.ToInt16(row["FloatDay"]), Localizer.GetString(APRefundString.BankCharges), -BankCharge);
						}
					}
					// A cheque returned on or after A adds a negative entry on the return date
					// under -DtlKey, for the amount before the bank charge was taken off.
					if (Convert.TextToBoolean(row[ISRCHQ_COL])) {
						DateTime returnedChequeDate = Convert.ToDateTime(row["RCHQDate"]);
						if (returnedChequeDate.CompareTo(ActualDataStartPeriod.Date) >= 0) {
							bankTrans.Add(-Convert.ToInt64(row[DTLKEY_COL]), masterRow[DOCNO_COL].ToString(), returnedChequeDate, infoRow["BankAccount"].ToString(), row["ChequeNo"].ToString(), 0, GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString()), -localReceiptAmt);
						}
					}
				}
			}
			bankTransCmd.Add(bankTrans);
		}

		/// <summary>
		/// Maps UDF types to audit column types; types not listed here are audited as String.
		/// </summary>
		private CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType GetType(CYDETOR.TelroNex.UDF.UDFType type) {
			if (type == CYDETOR.TelroNex.UDF.UDFType.CheckBox) {
				return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.TrueFalse;
			} else if (type == CYDETOR.TelroNex.UDF.UDFType.Date) {
				return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.DateTime;
			} else if (type == CYDETOR.TelroNex.UDF.UDFType.Numeric) {
				return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Currency;
			} else if (type == CYDETOR.TelroNex.UDF.UDFType.Integer) {
				return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Integer;
			} else {
				return CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String;
			}
		}

		/// <summary>
		/// Writes the audit trail and the activity entry for a save. Documents with a SourceType
		/// are skipped. The event is New, Delete or Edit from the row state, and Cancel or Uncancel
		/// when the Cancelled flag changed. Master, detail and knock-off columns are mapped, plus
		/// user-defined fields except file, file name and image types.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting) {
			string docType = "PF";

			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];
			if (masterRow[SOURCETYPE_COL, (masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)] != DBNull.Value) {
				return;
			}

			AuditTrail.EventType eventType;
			if (masterRow.RowState == DataRowState.Added) {
				eventType = AuditTrail.EventType.New;
			} else if (masterRow.RowState == DataRowState.Deleted) {
				eventType = AuditTrail.EventType.Delete;
			} else {
				eventType = AuditTrail.EventType.Edit;
			}

			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
				bool wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelled != wasCancelled) {
					eventType = (cancelled ? AuditTrail.EventType.Cancel : AuditTrail.EventType.Uncancel);
				}
			}

			AuditColumnMap data = new AuditColumnMap(Localizer.GetString(APRefundString.APRefund), ds.Tables[APREFUND_TABLE]);
			data.AddColumn(GLTRXID_COL, Localizer.GetString(APRefundString.GLTransactionID), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
			data.AddColumn("DocNo", Localizer.GetString(APRefundString.ORNo), DocumentAuditTrail.ColumnType.String);
			data.AddColumn("CreditorCode", Localizer.GetString(APRefundString.Creditor), DocumentAuditTrail.ColumnType.String);
			data.AddColumn("DocDate", Localizer.GetString(APRefundString.Date), DocumentAuditTrail.ColumnType.DateTime);
			data.AddColumn(DESCRIPTION_COL, Localizer.GetString(APRefundString.Description), DocumentAuditTrail.ColumnType.String);
			data.AddColumn(PROJNO_COL, Localizer.GetString(APRefundString.ProjNo), DocumentAuditTrail.ColumnType.String);
			data.AddColumn(DEPTNO_COL, Localizer.GetString(APRefundString.DeptNo), DocumentAuditTrail.ColumnType.String);
			data.AddColumn(CURRENCYCODE_COL, Localizer.GetString(APRefundString.Currency), DocumentAuditTrail.ColumnType.String);
			data.AddColumn(TOCREDITORRATE_COL, Localizer.GetString(APRefundString.ToCreditorRate), DocumentAuditTrail.ColumnType.Currency);
			data.AddColumn(TOHOMERATE_COL, Localizer.GetString(APRefundString.ToHomeRate), DocumentAuditTrail.ColumnType.Currency);

			UDFColumn[] udf = new UDFUtil(dbSetting).GetUDF(APREFUND_TABLE);
			for (int i = 0; i < udf.Length; i++) {
				if (udf[i].Type != UDFType.FileName && udf[i].Type != UDFType.File && udf[i].Type != UDFType.Image) {
					data.AddColumn(udf[i].FieldName, udf[i].Caption, GetType(udf[i].Type));
				}
			}

			AuditColumnMap data2 = new AuditColumnMap(Localizer.GetString(APRefundString.Detail), ds.Tables[APREFUNDDTL_TABLE]);
			data2.AddColumn(PAYMENTMETHOD_COL, Localizer.GetString(APRefundString.PaymentMethod), DocumentAuditTrail.ColumnType.String);
			data2.AddColumn(PAYMENTBY_COL, Localizer.GetString(APRefundString.PaymentBy), DocumentAuditTrail.ColumnType.String);
			data2.AddColumn(TOBANKRATE_COL, Localizer.GetString(APRefundString.ToBankRate), DocumentAuditTrail.ColumnType.Currency);
			data2.AddColumn(CHEQUENO_COL, Localizer.GetString(APRefundString.ChequeNo), DocumentAuditTrail.ColumnType.String);
			data2.AddColumn(FLOATDAY_COL, Localizer.GetString(APRefundString.FloatDay), DocumentAuditTrail.ColumnType.Integer);
			data2.AddColumn(BANKCHARGE_COL, Localizer.GetString(APRefundString.BankCharge), DocumentAuditTrail.ColumnType.Currency);
			data2.AddColumn(BANKCHARGETAXTYPE_COL, Localizer.GetString(APRefundString.BankChargeTaxCode), DocumentAuditTrail.ColumnType.String);
			data2.AddColumn(BANKCHARGETAXRATE_COL, Localizer.GetString(APRefundString.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Percentage);
			data2.AddColumn(BANKCHARGETAX_COL, Localizer.GetString(APRefundString.BankChargeTax), DocumentAuditTrail.ColumnType.Currency);
			data2.AddColumn(BANKCHARGETAXREFNO_COL, Localizer.GetString(APRefundString.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.String);
			data2.AddColumn(DTLPAYMENTAMT_COL, Localizer.GetString(APRefundString.PaymentAmount), DocumentAuditTrail.ColumnType.Currency);
			data2.AddColumn(WITHHOLDINGTAXAMT_COL, Localizer.GetString(APRefundString.WithholdingTax), DocumentAuditTrail.ColumnType.Currency);
			data2.AddColumn(ISRCHQ_COL, Localizer.GetString(APRefundString.IsRCHQ), DocumentAuditTrail.ColumnType.TrueFalse);
			data2.AddColumn(RCHQDATE_COL, Localizer.GetString(APRefundString.RCQHDate), DocumentAuditTrail.ColumnType.DateTime);

			AuditColumnMap data3 = new AuditColumnMap(Localizer.GetString(APRefundString.KnockOff), ds.Tables[APREFUNDKNOCKOFF_TABLE]);
			data3.AddColumn(KNOCKOFFDOCTYPE_COL, Localizer.GetString(APRefundString.DocType), DocumentAuditTrail.ColumnType.String);
			data3.AddColumn(KNOCKOFFDOCKEY_COL, Localizer.GetString(APRefundString.DocKey), DocumentAuditTrail.ColumnType.String);
			data3.AddColumn(KNOCKOFFDOCNO_COL, Localizer.GetString(APRefundString.DocNo), DocumentAuditTrail.ColumnType.String);
			data3.AddColumn("Amount", Localizer.GetString(APRefundString.Amount), DocumentAuditTrail.ColumnType.Currency);
			data3.AddColumn(GAINLOSSDATE_COL, Localizer.GetString(APRefundString.GainLossDate), DocumentAuditTrail.ColumnType.DateTime);

			DocumentAuditTrail docAuditTrail = new DocumentAuditTrail(dbSetting, docType);
			docAuditTrail.PostAuditLog(data, data2, data3, dbSetting, eventType);

			if (masterRow[SOURCETYPE_COL, (masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)] != DBNull.Value) {
				return;
			}

			// Documents with a SourceKey still get the audit trail above, but no activity stream
			// entry.
			if (masterRow[SOURCEKEY_COL, (masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)] != DBNull.Value) {
				return;
			}

			string auditLog = "";
			docAuditTrail.BuildAuditLog(data, data2, eventType, ref auditLog);

			long docKey;
			if (masterRow.RowState == DataRowState.Deleted) {
				docKey = Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]);
			} else {
				docKey = Convert.ToInt64(masterRow[DOCKEY_COL]);
			}

			string myActivity = "";
			if (eventType == AuditTrail.EventType.New) {
				// New uses the current DocNo; Edit and Delete use the original one. Cancel and
				// Uncancel events produce no activity entry, and an Edit only does when the built
				// log is not empty.
				myActivity = Localizer.GetString(APRefundString.CreateNewAPRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL].ToString());
				Activity.Log(dbSetting, docType, docKey, 0, myActivity, auditLog);
			} else if (eventType == AuditTrail.EventType.Edit) {
				if (auditLog.Length > 0) {
					myActivity = Localizer.GetString(APRefundString.UpdatedAPRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL, DataRowVersion.Original].ToString());
					Activity.Log(dbSetting, docType, docKey, 0, myActivity, auditLog);
				}
			} else if (eventType == AuditTrail.EventType.Delete) {
				myActivity = Localizer.GetString(APRefundString.DeleteAPRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL, DataRowVersion.Original].ToString());
				Activity.Log(dbSetting, docType, docKey, 0, myActivity, auditLog);
			}
		}

		/// <summary>
		/// Replaces the withholding tax records of the refund with one receipt entry per live
		/// withholding row of a live detail. A deleted or newly cancelled document has them
		/// removed; a document that stays cancelled is left unchanged.
		/// </summary>
		protected void PostWithholdingTax(DataSet ds, DBSetting dbSetting) {
			string docType = "PF";
			DataRow masterRow = ds.Tables[APREFUND_TABLE].Rows[0];

            WithholdingTaxTransCommand withholdingTaxTransCmd = WithholdingTaxTransCommand.Create(dbSetting);

			if (masterRow.RowState == DataRowState.Deleted) {
				withholdingTaxTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
				return;
			}

			if (masterRow.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
				bool wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelled != wasCancelled) {
					if (cancelled) {
						withholdingTaxTransCmd.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
						return;
					}
				}
			}
			if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
				return;
			}

			string currencyCode = masterRow[CURRENCYCODE_COL].ToString();
			decimal currencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
			string creditorName = GetCreditorCompanyName(masterRow[CREDITORCODE_COL].ToString());
            WithholdingTaxTrans withholdingTaxTrans = new WithholdingTaxTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));

			foreach (DataRow paymentDtlRow in ds.Tables[APREFUNDDTL_TABLE].Rows) {
				if (paymentDtlRow.RowState != DataRowState.Deleted) {
					long dtlKey = Convert.ToInt64(paymentDtlRow[DTLKEY_COL]);
					var dtlRows = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<long>(DTLKEY_COL) == dtlKey).ToList();
					foreach (DataRow dtlRow in dtlRows) {
						string withholdingTaxCode = dtlRow[WTCODE_COL].ToString();
						decimal withholdingTaxRate = Convert.ToDecimal(dtlRow[WTRATE_COL]);
						decimal paymentAmtForeign = Convert.ToDecimal(dtlRow["PaymentAmt"]);
						decimal withholdingTaxAmtForeign = Convert.ToDecimal(dtlRow["WithholdingTax"]);
						
						// Local amounts are foreign amount × ToHomeRate, rounded; for example 5.00
						// at 4.2 gives 21.00.
						withholdingTaxTrans.Add(withholdingTaxCode, WithholdingTaxReceiptPayment.Receipt, Convert.ToInt64(dtlRow[WTTAXDOCDTLKEY_COL]),
							Convert.ToInt32(paymentDtlRow[SEQ_COL]), masterRow["DocNo"].ToString(), (DateTime)masterRow[DOCDATE_COL],
							masterRow[CREDITORCODE_COL].ToString(), creditorName, currencyCode, currencyRate, paymentAmtForeign,
							myDecimalSetting.RoundCurrency(currencyRate * paymentAmtForeign), withholdingTaxAmtForeign, myDecimalSetting.RoundCurrency(withholdingTaxAmtForeign * currencyRate), withholdingTaxRate);
					}
				}
			}

			withholdingTaxTransCmd.AddReplace(withholdingTaxTrans);
		}
		#endregion

		#endregion

		#region Data Access Cancel, Delete methods

		/// <summary>
		/// Cancel a SqlAPRefund object and save it to the database.
		/// </summary>
		/// <param name="docKey">The reference key of the SqlAPRefund object to be cancelled.</param>
		/// <param name="userID">The user performing the cancellation.</param>
		public void CancelAPRefund(long docKey, string userID) {
			// Cancelling is only a flag change saved through SaveAPRefund. CheckIntegrity rejects
			// a cancelled refund that still has knock-off rows.
			APRefundEntity aRefund = GetAPRefund(docKey);
			aRefund.APRefundTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
			SaveAPRefund(aRefund, userID);
		}

		/// <summary>
		/// Cancel a SqlAPRefund object and save it to the database.
		/// </summary>
		/// <param name="docNo">The document number of the SqlAPRefund object to be cancelled.</param>
		/// <param name="userID">The user performing the cancellation.</param>
		public void CancelAPRefund(string docNo, string userID) {
			// The document number is resolved to a key first, then cancelled by key.
			CancelAPRefund(GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Un-cancel a SqlAPRefund object and save it to the database.
		/// </summary>
		/// <param name="docKey">The reference key of the SqlAPRefund object to be un-cancelled.</param>
		/// <param name="userID">The user performing the un-cancellation.</param>
		public void UncancelAPRefund(long docKey, string userID) {
			// Clears the Cancelled flag and saves; PostGL treats a document that is no longer
			// cancelled as live and rebuilds its entries.
			APRefundEntity aRefund = GetAPRefund(docKey);
			aRefund.APRefundTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
			SaveAPRefund(aRefund, userID);
		}

		/// <summary>
		/// Un-cancel a SqlAPRefund object and save it to the database.
		/// </summary>
		/// <param name="docNo">The document number of the SqlAPRefund object to be un-cancelled.</param>
		/// <param name="userID">The user performing the un-cancellation.</param>
		public void UncancelAPRefund(string docNo, string userID) {
			UncancelAPRefund(GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Deletes a SqlAPRefund object from database.
		/// </summary>
		/// <param name="docNo">The document number of the SqlAPRefund object to be deleted.</param>
		/// <param name="userID">The user performing the deletion.</param>
		public abstract void DeleteAPRefund(string docNo, string userID);

		/// <summary>
		/// Deletes a set of SqlAPRefund objects from database.
		/// </summary>
		/// <param name="docKey">A list of reference keys of the SqlAPRefund objects to be deleted.</param>
		/// <param name="userID">The user performing the deletion.</param>
		public void DeleteAPRefunds(long[] docKey, string userID) {
			if (docKey == null) {
				throw new ArgumentNullException("docKey");
			}

			// Tries every key. An AbortException is ignored for that key, and other failures are
			// collected per key and thrown together afterwards. Deletions that succeeded are kept
			// even when others fail.
			DeleteAPRefundException exception = new DeleteAPRefundException();
			for (int i = 0; i < docKey.Length; i++) {
				try {
					DeleteAPRefund(docKey[i], userID);
				} catch (ContextException.AbortException) {
					// do nothing
				} catch (Exception ex) {
					exception.SetError(docKey[i], ex);
				}
			}
			if (exception.Error.Count > 0) {
				throw exception;
			}
		}

		protected abstract long GetDocKey(string docNo);

		#endregion

        public abstract GLTrans GetGLTrans(APRefundEntity refund);

		#region Data Access Factory

		/// <summary>
		/// Only SQL Server settings are supported. The settings fields are assigned after
		/// construction, so they are still null inside the SqlAPRefundDataAccess constructor.
		/// YearEndClosing and YearEndDate keep their defaults here.
		/// </summary>
		public static APRefundDataAccess Create(DBSetting dbSetting) {
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL) {
				SqlAPRefundDataAccess dataAccess = new SqlAPRefundDataAccess(dbSetting);
				dataAccess.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
				dataAccess.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
				dataAccess.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
                dataAccess.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
                dataAccess.FiscalYearStartPeriod = dataAccess.myFiscalYear.FiscalYearStartPeriod;
                dataAccess.ActualDataStartPeriod = dataAccess.myFiscalYear.ActualDataStartPeriod;
				return dataAccess;
			} else {
				// Any other server type throws ArgumentException naming the type.
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
			}
		}

		#endregion

	}
}
