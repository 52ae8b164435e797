/*
 * Validates, applies and posts AR payment receipts, each held in a DataSet whose ARPayment table
 * has one header row at index 0, with payment-method lines, withholding tax lines, knock-offs and
 * knock-off details beside it. A second DataSet holds the AR invoices and debit notes being
 * knocked off; UpdateKnockOff and ProcessKnockOff change their paid, outstanding and per-line
 * amounts. Those changes also set the local amounts on the knock-off detail rows. PostGL,
 * PostOBTrans and SetGainLossDate read those local amounts, so the knock-off update has to run
 * before them. GetPostingData splits each line's amount across the knock-offs and any unapplied
 * remainder, and the GL and opening-balance postings consume that split. The other Post methods
 * mirror the payment into tax, bank, cash book, withholding tax, deposit, discount credit note and
 * audit records, using settings and fiscal periods that Create fills in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.ARPayment.Exceptions;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
	/// <summary>
	/// Subclasses supply the database work through the abstract members, and this base class holds
	/// the shared validation and posting logic. Create fills the settings, user and fiscal-year
	/// fields. An instance built any other way must set those fields before the helpers run,
	/// because they read them directly.
	/// </summary>
	public abstract class ARPaymentDataAccess {
		/// <summary>
		/// Dates before this period's Date count as before the current fiscal year. PostGL sends
		/// gain/loss differences and pre-year payment amounts to opening-balance entries instead of
		/// GL entries. PostCN copies this value onto the credit-note data access.
		/// </summary>
		internal Period FiscalYearStartPeriod;
		/// <summary>
		/// Documents dated before this period's Date get no GL entries from PostGL and no tax, cash
		/// book or bank transactions. Gain/loss dates that fall between the fiscal-year start and
		/// this date are moved forward to it.
		/// </summary>
		internal Period ActualDataStartPeriod;
		
		/// <summary>
		/// Used in two places. SetGainLossDate validates each knock-off's gain/loss date through
		/// it. PostCN switches its transaction-date checking off around the credit-note save and
		/// back on in a finally block.
		/// </summary>
		internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
		
		/// <summary>
		/// Supplies the local currency code. It is compared against the payment, debtor and bank
		/// currencies to decide which exchange rates must be exactly one or must match each other.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		
		/// <summary>
		/// Does all currency and rate rounding here, so posted pieces and totals agree with the
		/// precision the rest of the system stores.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		
		/// <summary>
		/// Gives the default project for new payments, the document-number access right checked in
		/// EndUpdate, and the login user id written to the trash table and activity log.
		/// </summary>
		internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		/// <summary>
		/// When set, PostGL leaves GL transactions untouched but still replaces opening balances.
		/// The trash insert and the bad-debt check are skipped, and PostBankTrans may keep existing
		/// bank entries. PostCN copies the flag to the credit-note access.
		/// </summary>
		internal bool YearEndClosing;
		/// <summary>
		/// PostBankTrans compares existing bank statement dates against this date during year-end
		/// closing, to decide whether the bank transactions may be rebuilt.
		/// </summary>
		internal DateTime YearEndDate;

		/// <summary>
		/// Table names expected inside the payment DataSet. Every protected helper below reads the
		/// header from Rows[0] of the first table and its lines from the others.
		/// </summary>
		public const string ARPAYMENT_TABLE = "ARPayment";
		public const string ARPAYMENTDTL_TABLE = "ARPaymentDTL";
		public const string WITHHOLDINGTAXDOCDTL_TABLE = "WithholdingTaxDocDTL";
		public const string ARPAYMENTKNOCKOFF_TABLE = "ARPaymentKnockOff";
		public const string ARPAYMENTKNOCKOFFDETAIL_TABLE = "ARPaymentKnockOffDetail";

		/// <summary>
		/// Table names expected in the separate documents DataSet, which holds the AR invoices and
		/// debit notes referenced by knock-off rows together with their lines.
		/// </summary>
		public const string ARINVOICE_TABLE = "ARInvoice";
		public const string ARINVOICEDTL_TABLE = "ARInvoiceDTL";
		public const string ARDN_TABLE = "ARDN";
		public const string ARDNDTL_TABLE = "ARDNDTL";

		#region ARPayment Column Name helper constants
		/// <summary>
		/// Several constants in the following groups resolve to the same column name, such as
		/// DocKey, PaymentAmt or Amount. Each group names the table it is meant to be used on, so
		/// the grouping matters more than the text.
		/// </summary>
		public const string DOCKEY_COL = "DocKey";
		public const string DOCNO_COL = "DocNo";
		public const string DOCNO2_COL = "DocNo2";
		public const string DEBTORCODE_COL = "DebtorCode";
		public const string DOCDATE_COL = "DocDate";
		public const string DESCRIPTION_COL = "Description";
		public const string PROJNO_COL = "ProjNo";
		public const string DEPTNO_COL = "DeptNo";
		public const string CURRENCYCODE_COL = "CurrencyCode";
		public const string TODEBTORRATE_COL = "ToDebtorRate";
		public const string TOHOMERATE_COL = "ToHomeRate";
		public const string PAYMENTAMT_COL = "PaymentAmt";
		public const string LOCALPAYMENTAMT_COL = "LocalPaymentAmt";
		public const string KNOCKOFFAMT_COL = "KnockOffAmt";
		public const string LOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount";
		public const string REFUNDAMT_COL = "RefundAmt";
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
		public const string REFERCNDOCKEY_COL = "ReferCNDocKey";
		public const string REFERCNDOCDATE_COL = "ReferCNDocDate";
		public const string REFERCNDOCNO_COL = "ReferCNDocNo";
		public const string REFERCNREASON_COL = "ReferCNReason";
		public const string GLTRXID_COL = "GLTrxID";
		public const string GSTJEDOCKEY_COL = "GSTJEDocKey";
		#endregion ARPayment Column Name helper constants

		#region ARPaymentDTL Column Name helper constants
		/// <summary>
		/// DTLKEY_COL is also used against the withholding tax, posting and cash-book mapping
		/// tables, because those rows carry the payment line's DtlKey to link back to it.
		/// </summary>
		public const string DTLKEY_COL = "DtlKey";
		public const string DTLDOCKEY_COL = "DocKey";
		public const string SEQ_COL = "Seq";
		public const string PAYMENTMETHOD_COL = "PaymentMethod";
		public const string PAYMENTBY_COL = "PaymentBy";
		public const string TOBANKRATE_COL = "ToBankRate";
		public const string CHEQUENO_COL = "ChequeNo";
		public const string FLOATDAY_COL = "FloatDay";
		public const string BANKCHARGE_COL = "BankCharge";
		public const string DTLPAYMENTAMT_COL = "PaymentAmt";
		public const string DEBTORPAYMENTAMT_COL = "DebtorPaymentAmt";
		public const string ISRCHQ_COL = "IsRCHQ";
		public const string RCHQDATE_COL = "RCHQDate";
		public const string DEPOSITDOCKEY_COL = "DepositDocKey";
		public const string BANKCHARGEPROJNO_COL = "BankChargeProjNo";
		public const string BANKCHARGEDEPTNO_COL = "BankChargeDeptNo";
		public const string BANKCHARGETAXTYPE_COL = "BankChargeTaxType";
		public const string BANKCHARGETAXRATE_COL = "BankChargeTaxRate";
		public const string BANKCHARGETAX_COL = "BankChargeTax";
		public const string BANKCHARGETAXREFNO_COL = "BankChargeTaxRefNo";
		#endregion ARPaymentDTL Column Name helper constants

		#region WithholdingTaxDocDTL Column Name helper constants
		/// <summary>
		/// WITHHOLDINGTAXAMT_COL and WTAMT_COL share a column name. The first is read from
		/// ARPaymentDTL rows as the line total. The second is read from each WithholdingTaxDocDTL
		/// row, and CheckIntegrity requires those rows to sum to the line total.
		/// </summary>
		public const string WITHHOLDINGTAXAMT_COL = "WithholdingTax";
		public const string WTTAXDOCDTLKEY_COL = "TaxDocDtlKey";
		public const string WTDOCTYPE_COL = "DocType";
		public const string WTDOCKEY_COL = "DocKey";
		public const string WTDTLKEY_COL = "DtlKey";
		public const string WTPAYMENTAMT_COL = "PaymentAmt";
		public const string WTCODE_COL = "WithholdingTaxCode";
		public const string WTRATE_COL = "WithholdingTaxRate";
		public const string WTAMT_COL = "WithholdingTax";
		#endregion WithholdingTaxDocDTL Column Name helper constants

		#region ARPaymentKnockOff Column Name helper constants

		/// <summary>
		/// A knock-off row links this payment to one invoice (type "RI") or debit note (type "RD")
		/// by KnockOffDocKey. Its Amount is split into knock-off detail rows, one per document
		/// line.
		/// </summary>
		public const string KNOCKOFFKEY_COL = "KnockOffKey";
		public const string KODOCKEY_COL = "DocKey";
		public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
		public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
		public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
		public const string KOAMOUNT_COL = "Amount";
		public const string GAINLOSSDATE_COL = "GainLossDate";
		public const string DISCOUNTAMT_COL = "DiscountAmt";
		#endregion ARPaymentKnockOff Column Name helper constants

		#region ARPaymentKnockOffDetail Column Name helper constants
		/// <summary>
		/// Knock-off detail rows carry three amounts. Amount is in the document's currency.
		/// LocalPaymentAmt is the payment side in local currency and LocalInvoiceAmt is the invoice
		/// side in local currency. Their difference is the exchange gain or loss.
		/// </summary>
		public const string KODTLKNOCKOFFKEY_COL = "KnockOffKey";
		public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
		public const string KODTLAMOUNT_COL = "Amount";
		public const string KODTLLOCALPAYMENTAMT_COL = "LocalPaymentAmt";
		public const string LOCALINVOICEAMT_COL = "LocalInvoiceAmt";
		#endregion ARPaymentKnockOffDetail Column Name helper constants

		#region ARInvoice/ARDN Column Name helper constants
		/// <summary>
		/// The X-prefixed names are columns that ARInvoice and ARDN have in common. This lets
		/// ProcessKnockOff and the posting code treat both kinds of document through the same code.
		/// </summary>
		public const string XDOCKEY_COL = "DocKey";
		public const string XDOCNO_COL = "DocNo";
		public const string XDEBTORCODE_COL = "DebtorCode";
		public const string XDOCDATE_COL = "DocDate";
		public const string XDUEDATE_COL = "DueDate";
		public const string XCURRENCYRATE_COL = "CurrencyRate";
		public const string XNETTOTAL_COL = "NetTotal";
		public const string XPAYMENTAMT_COL = "PaymentAmt";
		public const string XLOCALPAYMENTAMT_COL = "LocalPaymentAmt";
		public const string XOUTSTANDING_COL = "Outstanding";
		public const string XLASTMODIFIED_COL = "LastModified";
		public const string XLASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		#endregion

		#region ARInvoiceDTL/ARDNDTL Column Name helper constants
		public const string XDTLKEY_COL = "DtlKey";
		public const string XDTLPROJNO_COL = "ProjNo";
		public const string XDTLDEPTNO_COL = "DeptNo";
		public const string XDTLNETAMOUNT_COL = "NetAmount";
		public const string XDTLLOCALNETAMOUNT_COL = "LocalNetAmount";
		public const string XDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";

		#endregion		

		/// <summary>
		/// Loading, saving and deleting belong to the subclass. The Cancel and Uncancel methods
		/// near the end load through GetARPayment and save through SaveARPayment.
		/// </summary>
		public abstract CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity NewARPayment();
		public abstract CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity GetARPayment(long docKey);
        internal abstract void YearEndPostOBTrans(ARPaymentEntity aPayment, System.DateTime endDate);
        public abstract void SaveARPayment(CYDETOR.TelroNex.ARAP.ARPayment.ARPaymentEntity aPayment, string userID);
		public abstract void DeleteARPayment(long docKey, string userID);

        public abstract DataTable LoadARPaymentData(string[] columns, SearchCriteria criteria);
		public abstract DataTable LoadARPaymentMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);

        public abstract bool HasGSTPayments(long jeDocKey);
        public abstract DataTable LoadReverseGSTPayments(long docKey);
        
        public abstract DataTable LoadPaidDocuments(long docKey);

		public abstract ARPaymentDebtorData GetDebtorData(string accNo);
        public abstract ARPaymentDebtorData GetDebtorData(string accNo, long docKey);
		
		public abstract string GetProjDesc(string projNo);
		public abstract string GetDeptDesc(string projNo);
		internal abstract decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt);

		public abstract bool IsDepositPaymentMethod(string paymentMethod);
		public abstract DataTable GetARDeposit(string accNo, string currencyCode, string paymentMethod);
		public abstract DataTable GetUnassignedARDeposit(string currencyCode, string paymentMethod);

		protected abstract string GetDebtorCurrencyCode(string accNo);
		protected abstract string GetDebtorCompanyName(string accNo);
		
		/// <summary>
		/// Its result is handed to ProcessKnockOff as knockOffDetails, where earlier partial
		/// payments' Amount and LocalInvoiceAmt are subtracted when a document line is finished. A
		/// table with no columns is accepted and skipped.
		/// </summary>
		protected abstract DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);
		
		public abstract DataTable GetPaymentMethodData();

		/// <summary>
		/// Both variants return the gain account, the loss account and the journal type through ref
		/// parameters. PostGL calls the debtor-based one before building gain/loss entries.
		/// </summary>
		protected abstract void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
		protected abstract void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
		
		/// <summary>
		/// Receives the DocKey/TransferedAmt table built by UpdateDeposit, with one signed amount
		/// per deposit reference. The debtor is null when the payment header is deleted.
		/// </summary>
		protected abstract void UpdateARDeposit(DataTable data, string debtor, DBSetting dbSetting);

		public abstract ARPaymentEntity GetARPayment(string docNo);
		public abstract void DeleteARPayment(string docNo, string userID);
		
		protected abstract long GetDocKey(string docNo);

		public abstract GLTrans GetGLTrans(ARPaymentEntity payment);

		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
		/// <summary>
		/// Asks an attached handler whether a tax-transaction change may go ahead and returns its
		/// answer. With no handler, it throws UnableToUpdateTaxTransException unless the bypass
		/// flag is set, and in that case it returns true.
		/// </summary>
		protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity) {
			if (ConfirmChangeTaxTransFormEvent != null) {
				return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
			}
			if (!myAllowByPassTaxTransSeverity) {
				throw new CYDETOR.TelroNex.ARAP.ARPayment.Exceptions.UnableToUpdateTaxTransException();
			}
			return true;
		}

		/// <summary>
		/// Off by default. PostCN turns it on for the credit-note data access, so the discount
		/// credit note saves without a tax-change confirmation when no handler is attached.
		/// </summary>
		protected bool myAllowByPassTaxTransSeverity = false;
		public bool AllowByPassTaxTransSeverity {
			get { return myAllowByPassTaxTransSeverity; }
			set { myAllowByPassTaxTransSeverity = value; }
		}

		public event ARPaymentGetGainLossEventHandler GetGainLossDate;
		/// <summary>
		/// Raised by SetGainLossDate with a table of knock-offs that need a project/department
		/// choice. The handler may edit ProjNo, DeptNo or UseProjDept in that table, or set Cancel
		/// to stop the save.
		/// </summary>
		protected virtual void OnGetGainLossDate(ARPaymentGetGainLossEventArgs e) {
			if (GetGainLossDate != null) {
				GetGainLossDate(this, e);
			}
		}

		/// <summary>
		/// Appends a header row with defaults for a new payment. EndUpdate later replaces the
		/// placeholder document number and the client timestamps with real values.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting) {
			DataTable table = ds.Tables[ARPAYMENT_TABLE];

			DataRow row = table.NewRow();

			DBRegistry reg = DBRegistry.Create(dbSetting);
			// DocKey is taken from the registry's global unique key counter, so the key exists
			// before the row is saved and detail rows can refer to it.
			row[DOCKEY_COL] = reg.IncOne(new GlobalUniqueKey());
			// EndUpdate compares against this exact text, ignoring case, to know it still has to
			// assign a document number.
			row[DOCNO_COL] = "<<New>>";
			row[DEBTORCODE_COL] = "";
			// A registry option leaves the date as DateTime.MaxValue instead of the system date
			// for new documents.
			if (reg.GetBoolean(new EmptyDateInGRPNewDocument())) {
				row[DOCDATE_COL] = DateTime.MaxValue;
			} else {
				row[DOCDATE_COL] = Application.SystemDate;
			}

			row[CURRENCYCODE_COL] = myGeneralSetting.LocalCurrencyCode;
			row[TODEBTORRATE_COL] = 1;
			row[TOHOMERATE_COL] = 1;
			row[PAYMENTAMT_COL] = 0;
			row[LOCALPAYMENTAMT_COL] = 0;
			row[KNOCKOFFAMT_COL] = 0;
			row[LOCALUNAPPLIEDAMOUNT_COL] = 0;
			row[REFUNDAMT_COL] = 0;
			// Boolean columns such as Cancelled and IsRCHQ hold text produced by
			// Convert.BooleanToText, and every reader in this class goes through
			// Convert.TextToBoolean.
			row[CANCELLED_COL] = Convert.BooleanToText(false);
			row[LASTMODIFIED_COL] = DateTime.Now;
			row[LASTMODIFIEDUSERID_COL] = "";
			row[CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[CREATEDUSERID_COL] = "";
			row[REFERCNDOCDATE_COL] = DateTime.Now.Date;
			// The description starts from the last saved AR payment description kept in the
			// registry. The project starts from the logged-in user's default project.
			row[DESCRIPTION_COL] = reg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARPaymentDescriptionID());
			row[PROJNO_COL] = myUserAuthentication.DefaultProject;

			table.Rows.Add(row);
		}

		/// <summary>
		/// Stamps creation and modification details with server time and assigns the real document
		/// number. An unchanged DataSet returns at once, so nothing is stamped and no number is
		/// consumed.
		/// </summary>
		protected void EndUpdate(DataSet ds, string userID, string docnoformat, DBSetting dbSetting, bool bUseLastModified) {
			DataRow row = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			if (!ds.HasChanges()) {
				return;
			}
			DateTime serverTime = dbSetting.GetServerTime();
			// Only a newly added header gets created-by details, which overwrite the client-side
			// values AddNewRecord put there.
			if (row.RowState == DataRowState.Added) {
				row[CREATEDTIMESTAMP_COL] = serverTime;
				row[CREATEDUSERID_COL] = userID;
			}

			if (string.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0) {
				// The DataView's default filter hides deleted rows, so a payment whose lines were
				// all deleted fails here with NoDetailRecordFound.
				DataView view = new DataView(ds.Tables[ARPAYMENTDTL_TABLE]);
				view.Sort = SEQ_COL;
				if (view.Count == 0) {
					throw new AppException(Localizer.GetString(ARPaymentString.NoDetailRecordFound));
				}

				CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
				bool canEditDocNo;
				// When the registry makes receipt numbers follow the first payment method, the
				// access right is ignored and the number comes from that method's series.
				if (DBRegistry.Create(dbSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod())) {
					canEditDocNo = false;
				} else {
					canEditDocNo = myUserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT_DOCNO", false);
				}
				// Users holding AR_PMT_EDIT_DOCNO get the next number from the "OR" series in the
				// caller's format. Others get it from the series of the lowest-Seq payment method.
				// Either way the number depends on DocDate.
				if (canEditDocNo) {
					row[DOCNO_COL] = doc.IncreaseNextNumber("OR", docnoformat, Convert.ToDateTime(row[DOCDATE_COL]));
				} else {
					row[DOCNO_COL] = doc.IncreaseNextNumber((string)(view[0][PAYMENTMETHOD_COL].ToString()), false, Convert.ToDateTime(row[DOCDATE_COL]));
				}
			}
			
			// Passing true keeps whatever LastModified the caller put on the row. The modifying
			// user id is still overwritten.
			if (!bUseLastModified) {
				row[LASTMODIFIED_COL] = serverTime;
			}
			row[LASTMODIFIEDUSERID_COL] = userID;
		}
		
		/// <summary>
		/// Validates the whole payment before saving and throws an AppException naming the payment
		/// key at the first broken rule. It changes nothing. Rate fixes are done separately by
		/// CheckCurrencyRate and CheckToBankRate.
		/// </summary>
		protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting) {
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			DateTime maindate = Convert.ToDateTime(maindr[DOCDATE_COL]);
			string str = Localizer.GetString(ARPaymentString.ARPaymentID, maindr[DOCKEY_COL].ToString());
			
			if (maindr[DOCNO_COL].ToString().Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.EmptyDocNo, str));
			}

			if (maindr[DEBTORCODE_COL].ToString().Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.EmptyDebtorCode, str));
			}

			string maincurrcode = maindr[CURRENCYCODE_COL].ToString();
			if (maincurrcode.Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.EmptyCurrencyCode, str));
			}

			decimal maintodebtorrate = Convert.ToDecimal(maindr[TODEBTORRATE_COL]);
			if (maintodebtorrate <= decimal.Zero) {
				throw new AppException(Localizer.GetString(ARPaymentString.ToDebtorRateSmallerEqualZero, str));
			}

			decimal maintohomerate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);
			if (maintohomerate <= decimal.Zero) {
				throw new AppException(Localizer.GetString(ARPaymentString.ToHomeRateSmallerEqualZero, str));
			}

			{
				// Three rate rules. The same currency as the debtor needs a ToDebtorRate of 1, and
				// a local-currency payment needs a ToHomeRate of 1. A debtor billed in local
				// currency needs both rates equal. Example: a USD payment for a local-currency
				// debtor with ToDebtorRate 4.2 must also have ToHomeRate 4.2.
				string debtorCurrencyCode = this.GetDebtorCurrencyCode(maindr[DEBTORCODE_COL].ToString());

				bool isMainCurrCodeHomeCurrCode = maincurrcode == myGeneralSetting.LocalCurrencyCode;
				bool isDebtorCurrCodeHomeCurrCode = debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode;

				if (debtorCurrencyCode == maincurrcode && maintodebtorrate != Decimal.One) {
					throw new AppException(Localizer.GetString(ARPaymentString.ToDebtorRateNotEqualToOne, str));
				}

				if (isMainCurrCodeHomeCurrCode && maintohomerate != Decimal.One) {
					throw new AppException(Localizer.GetString(ARPaymentString.ToHomeRateNotEqualToOne, str));
				}

				if (isDebtorCurrCodeHomeCurrCode && maintodebtorrate != maintohomerate) {
					throw new AppException(Localizer.GetString(ARPaymentString.ToHomeRateNotEqualToToDebtorRate, str));
				}
			}

			{
				DBRegistry reg = DBRegistry.Create(dbSetting);
				bool isValidTaxDate = true;

				// An empty tax base currency falls back to the local currency code.
				string TaxBaseCurrCode = reg.GetString(new TaxBaseCurrencyCode());
				
				if (TaxBaseCurrCode.Length == 0) {
					TaxBaseCurrCode = myGeneralSetting.LocalCurrencyCode;
				}

				// For this tax base currency with the logic option at 0, the tax-type requirement
				// applies only from a start month read from the registry. isValidTaxDate stays
				// true in every other case.
				if (TaxBaseCurrCode == "MYR") {
					DBRegistry regKey = DBRegistry.Create(dbSetting);
					if (regKey.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
						string value = regKey.GetString(new GSTStartDate());
						if (value == "") {
							DateTime default_GST_date = new DateTime(2015, 4, 1);
							value = default_GST_date.ToString("yyyyMMdd");
						}
						// The registry value is read as yyyyMMdd, but only year and month are used
						// and the day is set to 1. Any payment dated in or after the start month
						// counts as valid.
						DateTime GST_date = new DateTime(Convert.ToInt32(value.Substring(0, 4)), Convert.ToInt32(value.Substring(4, 2)), 1);
						isValidTaxDate = maindate.CompareTo(GST_date) >= 0;
					}
				}

				decimal total = decimal.Zero;

				DataTable maintable = ds.Tables[ARPAYMENTDTL_TABLE];
				DataTable whtable = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];

				// Deleted lines are skipped. Each remaining line must have a payment method, a
				// positive ToBankRate and a non-negative amount.
				foreach (DataRow maintable_dr in maintable.Rows) {
					if (maintable_dr.RowState != DataRowState.Deleted) {
						if (maintable_dr[PAYMENTMETHOD_COL].ToString().Length == 0) {
							throw new AppException(Localizer.GetString(ARPaymentString.EmptyPaymentMethodInDtl, str));
						}

						if (Convert.ToDecimal(maintable_dr[TOBANKRATE_COL]) <= decimal.Zero) {
							throw new AppException(Localizer.GetString(ARPaymentString.ToBankRateSmallerEqualZeroInDtl, str));
						}

						decimal orgAmt = Convert.ToDecimal(maintable_dr[DTLPAYMENTAMT_COL]);
						if (orgAmt < decimal.Zero) {
							throw new AppException(Localizer.GetString(ARPaymentString.PaymentAmtSmallerThanZeroInDtl, str));
						}

						// The running total adds DebtorPaymentAmt, the line converted to the
						// debtor's currency. Returned-cheque lines are left out, and the total
						// must later equal the header PaymentAmt.
						decimal debtorPaymentAmt = Convert.ToDecimal(maintable_dr[DEBTORPAYMENTAMT_COL]);

						// A line that is not a returned cheque must have no return date. A
						// returned cheque must have one.
						if (!Convert.TextToBoolean(maintable_dr[ISRCHQ_COL])) {
							total += debtorPaymentAmt;

							if (maintable_dr[RCHQDATE_COL] != DBNull.Value) {
								throw new AppException(Localizer.GetString(ARPaymentString.UnableHaveRCHQDateForDtlNotReturnedCheque, str));
							}
						} else {
							if (maintable_dr[RCHQDATE_COL] == DBNull.Value) {
								throw new AppException(Localizer.GetString(ARPaymentString.RCHQDateIsEmptyForReturnedCheque, str));
							}
						}

						decimal bankCharge = Convert.ToDecimal(maintable_dr[BANKCHARGE_COL]);
						// The bank charge may not exceed the line amount converted to bank
						// currency and rounded. Example: 100.00 at ToBankRate 4.2 allows at most
						// 420.00.
						decimal bankChargeBase = myDecimalSetting.RoundCurrency(Convert.ToDecimal(maintable_dr[TOBANKRATE_COL]) * orgAmt);

						if (bankCharge < decimal.Zero) {
							throw new AppException(Localizer.GetString(ARPaymentString.BankChargeSmallerThanZero, str));
						}

						if (bankCharge > bankChargeBase) {
							throw new AppException(Localizer.GetString(ARPaymentString.BankChargeLargerThanPaymentAmt, str));
						}

						string bankChargeTaxType = maintable_dr[BANKCHARGETAXTYPE_COL].ToString();
						decimal bcTax = Convert.ToDecimal(maintable_dr[BANKCHARGETAX_COL]);

						if (bcTax < decimal.Zero) {
							throw new AppException(Localizer.GetString(ARPaymentString.BankChargeTaxSmallerThanZero, str));
						}

						// Bank charge tax has to lie between zero and the bank charge itself, and
						// any non-zero tax needs a tax type.
						if (bcTax > bankCharge) {
							throw new AppException(Localizer.GetString(ARPaymentString.BankChargeTaxLargerThanBankCharge, str));
						}

						if (bankChargeTaxType.Length == 0 && bcTax != decimal.Zero) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableSetTaxWithoutBankChargeTaxTypeInDtl, str));
						}

						// Applies only when tax types are switched on and mandatory and the date
						// check above passed. A non-zero bank charge then needs a tax type even
						// when its tax is zero.
						if (reg.GetBoolean(new UseTaxType()) && reg.GetBoolean(new MustSpecifyTaxType()) && isValidTaxDate) {
							if (bankChargeTaxType.Length == 0 && bankCharge != decimal.Zero) {
								throw new AppException(Localizer.GetString(ARPaymentString.BankChargeTaxTypeMustBeSelected, str));
							}
						}

						// Withholding tax checks run only when the feature is enabled. Each line's
						// withholding rows are found by its DtlKey.
						if (reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax())) {
							Int64 dtlKey = Convert.ToInt64(maintable_dr[DTLKEY_COL]);

							decimal wt = Convert.ToDecimal(maintable_dr[WITHHOLDINGTAXAMT_COL]);
							// The withholding base may cover the gross amount, meaning the
							// received payment plus the tax withheld. Example: 950 received with
							// 50 withheld allows withholding rows whose PaymentAmt adds up to at
							// most 1000.
							decimal maxAmount = orgAmt + wt;

							decimal totalWTpayment;
							decimal sumWT;

							totalWTpayment = decimal.Zero;
							sumWT = decimal.Zero;

							foreach (DataRow whtable_dr in whtable.Select(DTLKEY_COL + "=" + dtlKey)) {
								if (whtable_dr.RowState != DataRowState.Deleted) {
									string code = whtable_dr[WTCODE_COL].ToString();
									decimal amt = Convert.ToDecimal(whtable_dr[WTPAYMENTAMT_COL]);
									decimal amt2 = Convert.ToDecimal(whtable_dr[WTAMT_COL]);

									if (code.Length == 0) {
										throw new AppException(Localizer.GetString(ARPaymentString.WithholdingTaxCodeMustBeSelected, str));
									}

									if (amt < decimal.Zero) {
										throw new AppException(Localizer.GetString(ARPaymentString.WithholdingAmtSmallerThanZeroInDtl, str));
									}

									totalWTpayment += amt;
									sumWT += amt2;
								}
							}

							if (totalWTpayment != decimal.Zero && totalWTpayment > maxAmount) {
								throw new AppException(Localizer.GetString(ARPaymentString.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(totalWTpayment), myDecimalSetting.FormatCurrency(maxAmount), str));
							}

							// The sum of the withholding rows' tax must equal the line's
							// WithholdingTax exactly, with no rounding tolerance.
							if (sumWT != wt) {
								throw new AppException(Localizer.GetString(ARPaymentString.WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt, myDecimalSetting.FormatCurrency(wt), myDecimalSetting.FormatCurrency(sumWT), str));
							}
						}
					}
				}

				// The header PaymentAmt has to match the total of the non-returned lines in the
				// debtor's currency.
				decimal amount = Convert.ToDecimal(maindr[PAYMENTAMT_COL]);
				if (amount != total) {
					throw new AppException(Localizer.GetString(ARPaymentString.PaymentAmtShouldBeCorrect, total, str));
				}
			}

			{
				decimal total = decimal.Zero;

				DataTable maintable = ds.Tables[ARPAYMENTKNOCKOFF_TABLE];
				DataTable detailtable = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE];

				int i = 0;
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				foreach (DataRow maintable_dr in maintable.Rows) {
					if (maintable_dr.RowState != DataRowState.Deleted) {
						i++;
						decimal koAmt = Convert.ToDecimal(maintable_dr[KOAMOUNT_COL]);
						Int64 koKey = Convert.ToInt64(maintable_dr[KNOCKOFFKEY_COL]);

						// Each knock-off's Amount must equal the sum of its detail rows, and every
						// detail amount must be positive. Example: details of 300 and 200 require
						// a knock-off Amount of exactly 500.
						DataRow[] dr = detailtable.Select("KnockOffKey=" + koKey);

						decimal _detail_total;
						_detail_total = decimal.Zero;
						for (int ii = 0; ii < dr.Length; ii++) {
							decimal dtlAmt = Convert.ToDecimal(dr[ii][KOAMOUNT_COL]);
							if (dtlAmt <= decimal.Zero) {
								throw new AppException(Localizer.GetString(ARPaymentString.AmtOfARPaymentKODtlSmallerEqualZero, str));
							}
							_detail_total += dtlAmt;
						}

						if (_detail_total != koAmt) {
							throw new AppException(Localizer.GetString(ARPaymentString.AmtOfARPaymentKOShouldBe, koKey, _detail_total, str));
						}

						total += koAmt;
					}
				}

				// A cancelled payment may not keep any live knock-off rows.
				if (cancelled && i > 0) {
					throw new AppException(Localizer.GetString(ARPaymentString.UnableHaveKOForPaymentCancelled, str));
				}

				// The header KnockOffAmt must equal the sum of the live knock-off Amounts.
				decimal res_total = Convert.ToDecimal(maindr[KNOCKOFFAMT_COL]);
				if (res_total != total) {
					throw new AppException(Localizer.GetString(ARPaymentString.KOAmtShouldBeCorrect, total, str));
				}

				decimal refundAmt = Convert.ToDecimal(maindr[REFUNDAMT_COL]);
				if (refundAmt < decimal.Zero) {
					throw new AppException(Localizer.GetString(ARPaymentString.RefundAmtSmallerThanZero, str));
				}

				// Knock-offs plus refunds may not exceed the payment. Example: a payment of 1000
				// with a refund of 200 can knock off at most 800.
				if (res_total > (Convert.ToDecimal(maindr[PAYMENTAMT_COL]) - refundAmt)) {
					throw new AppException(Localizer.GetString(ARPaymentString.KOAmtLargerThanPaymentAmt, str));
				}

				if (cancelled && refundAmt > decimal.Zero) {
					throw new AppException(Localizer.GetString(ARPaymentString.UnableCancelPaymentHasRefundAmt, str));
				}

				// Once part of the payment has been refunded, an edited header may not change
				// debtor, currency, project, department or either rate. Those values are compared
				// with the row's original version.
				if (refundAmt > decimal.Zero) { 
					if (maindr.RowState == DataRowState.Modified) {
						if (!maindr[DEBTORCODE_COL].Equals(maindr[DEBTORCODE_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeDebtorHasRefundAmt, str));
						}

						if (!maindr[CURRENCYCODE_COL].Equals(maindr[CURRENCYCODE_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeCurrCodeHasRefundAmt, str));
						}

						if (!maindr[PROJNO_COL].Equals(maindr[PROJNO_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeProjNoHasRefundAmt, str));
						}

						if (!maindr[DEPTNO_COL].Equals(maindr[DEPTNO_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeDeptNoHasRefundAmt, str));
						}

						if (!maindr[TOHOMERATE_COL].Equals(maindr[TOHOMERATE_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeToHomeRateHasRefundAmt, str));
						}

						if (!maindr[TODEBTORRATE_COL].Equals(maindr[TODEBTORRATE_COL, DataRowVersion.Original])) {
							throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeToDebtorRateHasRefundAmt, str));
						}
					}
				}
			}

			{
				// Every invoice and debit note in the documents DataSet must belong to the
				// payment's debtor. The comparison uses object Equals, so the stored value types
				// must match as well.
				DataTable arinv = documents.Tables[ARINVOICE_TABLE];
				DataTable ardn = documents.Tables[ARDN_TABLE];

				object currentDebtor = maindr[DEBTORCODE_COL];

				foreach (DataRow dr in arinv.Rows) {
					if (!dr[DEBTORCODE_COL].Equals(currentDebtor)) {
						throw new AppException(Localizer.GetString(ARPaymentString.ARIVBelongsDifferentDebtor, dr[DOCNO_COL], str));
					}
				}

				foreach (DataRow dr in ardn.Rows) {
					if (!dr[DEBTORCODE_COL].Equals(currentDebtor)) {
						throw new AppException(Localizer.GetString(ARPaymentString.ARDNBelongsDifferentDebtor, dr[DOCNO_COL], str));
					}
				}
			}

			// A non-null RevalueRate marks a payment already revalued. Its header date, debtor,
			// project, department, currency and rates are then frozen against their original
			// values.
			if (maindr["RevalueRate"] != DBNull.Value) {
				if (!maindr[DOCDATE_COL].Equals(maindr[DOCDATE_COL, DataRowVersion.Original]) ||
					!maindr[DEBTORCODE_COL].Equals(maindr[DEBTORCODE_COL, DataRowVersion.Original]) ||
					!maindr[PROJNO_COL].Equals(maindr[PROJNO_COL, DataRowVersion.Original]) ||
					!maindr[DEPTNO_COL].Equals(maindr[DEPTNO_COL, DataRowVersion.Original]) ||
					!maindr[CURRENCYCODE_COL].Equals(maindr[CURRENCYCODE_COL, DataRowVersion.Original]) ||
					!maindr[TODEBTORRATE_COL].Equals(maindr[TODEBTORRATE_COL, DataRowVersion.Original]) ||
					!maindr[TOHOMERATE_COL].Equals(maindr[TOHOMERATE_COL, DataRowVersion.Original])) {
					throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeARPaymentRevalued, str));
				}

				// On a revalued payment, adding or deleting a line counts as a change. So does
				// editing a line's bank charge, amount, withholding tax, returned-cheque flag or
				// date, or bank charge tax.
				foreach (DataRow maintable_dr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
					bool isChanged = false;
					if (maintable_dr.RowState == DataRowState.Added || maintable_dr.RowState == DataRowState.Deleted) {
						isChanged = true;
					} else if (maintable_dr.RowState == DataRowState.Modified) {
						if (!maintable_dr[BANKCHARGE_COL].Equals(maintable_dr[BANKCHARGE_COL, DataRowVersion.Original]) ||
							!maintable_dr[DTLPAYMENTAMT_COL].Equals(maintable_dr[DTLPAYMENTAMT_COL, DataRowVersion.Original]) ||
							!maintable_dr[WITHHOLDINGTAXAMT_COL].Equals(maintable_dr[WITHHOLDINGTAXAMT_COL, DataRowVersion.Original]) ||
							!maintable_dr[ISRCHQ_COL].Equals(maintable_dr[ISRCHQ_COL, DataRowVersion.Original]) ||
							!maintable_dr[RCHQDATE_COL].Equals(maintable_dr[RCHQDATE_COL, DataRowVersion.Original]) ||
							!maintable_dr[BANKCHARGETAX_COL].Equals(maintable_dr[BANKCHARGETAX_COL, DataRowVersion.Original])) {
							isChanged = true;
						}
					}

					if (isChanged) {
						throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeARPaymentRevalued, str));
					}
				}
			} else {
                // A payment that is not revalued but is in a foreign currency must be dated after
                // the last revaluation date. The same date is rejected too.
                if (maincurrcode != myGeneralSetting.LocalCurrencyCode) {
					DateTime lastRevalDate = ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
					maindate = Convert.ToDateTime(maindr[DOCDATE_COL]);
					if (maindate.CompareTo(lastRevalDate) <= 0) {
						throw new AppException(Localizer.GetString(ARPaymentString.DocDateCantBeforeRevalueDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastRevalDate), str));
					}
				}
			}

			// With a refund present, the local payment amount may not change on its own while the
			// foreign amount stays the same.
			if (Convert.ToDecimal(maindr[REFUNDAMT_COL]) > decimal.Zero && maindr.RowState == DataRowState.Modified) {
				decimal paymentAmt = Convert.ToDecimal(maindr[PAYMENTAMT_COL]);
				decimal localPaymentAmt = Convert.ToDecimal(maindr[LOCALPAYMENTAMT_COL]);

				decimal paymentAmt_Org = Convert.ToDecimal(maindr[PAYMENTAMT_COL, DataRowVersion.Original]);
				decimal localPaymentAmt_Org = Convert.ToDecimal(maindr[LOCALPAYMENTAMT_COL, DataRowVersion.Original]);

				if (paymentAmt == paymentAmt_Org && localPaymentAmt != localPaymentAmt_Org) {
					throw new AppException(Localizer.GetString(ARPaymentString.UnableChangeLocalPaymentAmtHasRefundAmt, str));
				}
			}
		}

		/// <summary>
		/// Works on the entity rather than the DataSet. Empty currency and non-positive rates
		/// throw, but mismatched rates are quietly corrected using the same three rules as
		/// CheckIntegrity. The rules run in this order, so the third one sees the first two
		/// corrections.
		/// </summary>
		protected void CheckCurrencyRate(ARPaymentEntity aPayment, DBSetting dbSetting) {
            DBRegistry reg = DBRegistry.Create(dbSetting);
			
			string str = Localizer.GetString(ARPaymentString.ARPaymentID, aPayment.DocKey.ToString());
			string cur_code = aPayment.CurrencyCode;
			decimal cur_todebtorrate = aPayment.ToDebtorRate;
			decimal cur_tohomerate = aPayment.ToHomeRate;

			string debtorCurrencyCode = this.GetDebtorCurrencyCode(aPayment.DebtorCode);

			if (cur_code.Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.EmptyCurrencyCode, str));
			}

			if (cur_todebtorrate <= decimal.Zero) {
				throw new AppException(Localizer.GetString(ARPaymentString.ToDebtorRateSmallerEqualZero, str));
			}

			if (cur_tohomerate <= decimal.Zero) {
				throw new AppException(Localizer.GetString(ARPaymentString.ToHomeRateSmallerEqualZero, str));
			}

			bool _isHomeCurrency = (cur_code == myGeneralSetting.LocalCurrencyCode);
			bool isHomeCurrCode = (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode);

			if (debtorCurrencyCode == cur_code && cur_todebtorrate != Decimal.One) {
				aPayment.ToDebtorRate = 1;
				cur_todebtorrate = 1;
			}

			if (_isHomeCurrency && cur_tohomerate != Decimal.One) {
				aPayment.ToHomeRate = 1;
				cur_tohomerate = 1;
			}

			// For a debtor billed in local currency, ToHomeRate is made equal to ToDebtorRate.
			// Example: ToDebtorRate 4.2 and ToHomeRate 4.1 both end at 4.2.
			if (isHomeCurrCode && cur_todebtorrate != cur_tohomerate) {
				aPayment.ToHomeRate = cur_todebtorrate;
				cur_tohomerate = cur_todebtorrate;
            }
		}

		/// <summary>
		/// Sets each live line's ToBankRate from its payment method's bank currency. It becomes 1
		/// when the bank uses the payment currency, and the header ToHomeRate when the bank uses
		/// local currency. Other bank currencies keep the entered rate.
		/// </summary>
		protected void CheckToBankRate(DataSet ds) {
			DataRow dr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			string currencyCode = dr[CURRENCYCODE_COL].ToString();
			decimal toHomeRate = Convert.ToDecimal(dr[TOHOMERATE_COL]);

			DataTable table = GetPaymentMethodData();

			foreach (DataRow dtldr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (dtldr.RowState != DataRowState.Deleted) {
					string method = dtldr[PAYMENTMETHOD_COL].ToString();
					if (method.Length > 0) {
						string bankCurrCode = "";
						// Rows.Find needs the payment method table to have a primary key on the
						// method code. An unknown method leaves the bank currency as an empty
						// string.
						DataRow pdr = table.Rows.Find(method);
						if (pdr != null) {
							bankCurrCode = pdr[CURRENCYCODE_COL].ToString();
						}

						decimal orgToBankRate = Convert.ToDecimal(dtldr[TOBANKRATE_COL]);

						if (bankCurrCode == currencyCode) {
							// The rate is written only when it differs, so unchanged lines keep
							// their row state.
							if (orgToBankRate != decimal.One) {
								dtldr[TOBANKRATE_COL] = 1;
							}
						} else if (bankCurrCode == myGeneralSetting.LocalCurrencyCode) {
							if (orgToBankRate != toHomeRate) {
								dtldr[TOBANKRATE_COL] = toHomeRate;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Brings the knock-offs into line with the payment and the documents. It applies each
		/// knock-off to its document, then recomputes the unapplied local amount and each detail
		/// row's local payment amount. Last, it moves the net change in local paid amount onto each
		/// document header.
		/// </summary>
		protected void UpdateKnockOff(DataSet ds, DataSet documents, string userID, bool bUseLastModified, DBSetting dbSetting) {
			// Fetched before any rows are changed, so it reflects the state the knock-off rows had
			// when passed in.
			DataTable partialKODetail = GetPartialPaymentKnockOffDetail(ds, documents, dbSetting);

			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			DataTable maintable = ds.Tables[ARPAYMENTKNOCKOFF_TABLE];

			DataTable detailtable = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE];

			DataTable arinvmaintable = documents.Tables[ARINVOICE_TABLE];
			DataTable arinvdetailtable = documents.Tables[ARINVOICEDTL_TABLE];

			DataTable ardnmaintable = documents.Tables[ARDN_TABLE];
			DataTable ardndetailtable = documents.Tables[ARDNDTL_TABLE];

			// Only these two knock-off types are applied. Rows of any other type are passed over
			// here.
			string arInvKODocType = "RI";
			string arDNKODocType = "RD";

			DateTime currentTime = dbSetting.GetServerTime();
			foreach (DataRow maintable_dr in maintable.Rows) {
				// Deleted rows can only be read through their Original version, so every read
				// picks the version from the row state.
				Int64 maintable_key = Convert.ToInt64(maintable_dr[KNOCKOFFKEY_COL, (maintable_dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);

				string doctype = maintable_dr[KNOCKOFFDOCTYPE_COL, (maintable_dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)].ToString();
				Int64 dockey = Convert.ToInt64(maintable_dr[KNOCKOFFDOCKEY_COL, (maintable_dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);

				if (doctype == arInvKODocType) {
					this.ProcessKnockOff(maintable_key, dockey, arinvmaintable, arinvdetailtable, maintable_dr, detailtable, partialKODetail, userID, currentTime, bUseLastModified);
				} else if (doctype == arDNKODocType) {
					this.ProcessKnockOff(maintable_key, dockey, ardnmaintable, ardndetailtable, maintable_dr, detailtable, partialKODetail, userID, currentTime, bUseLastModified);
				}
			}

			// Posting rows with no DtlKey hold the part of each line not applied to any document
			// line. Their LocalAmount total becomes the header's LocalUnappliedAmount.
			DataTable postingData = GetPostingData(ds, documents, dbSetting);
			decimal totalUnapplied = decimal.Zero;

			foreach (DataRow dr in postingData.Rows) {
				if (dr[DTLKEY_COL] == DBNull.Value) {
					totalUnapplied += Convert.ToDecimal(dr["LocalAmount"]);
				}
			}

			if (Convert.ToDecimal(maindr[LOCALUNAPPLIEDAMOUNT_COL]) != totalUnapplied) {
				maindr[LOCALUNAPPLIEDAMOUNT_COL] = totalUnapplied;
			}

			bool foreign = maindr["RevalueRate"] != DBNull.Value;
			decimal revalueRate = Convert.ToDecimal(maindr["RevalueRate"]);
			// The revaluation-adjusted local payment total. On a fully applied revalued payment,
			// it is handed out across the knock-off details further down.
			decimal interCalLocalPaymentAmt = Convert.ToDecimal(maindr[LOCALPAYMENTAMT_COL]) - Convert.ToDecimal(maindr["TotalRevalueGainLoss"]);
			ArrayList koMainTableList = new ArrayList();
			
			foreach (DataRow koDetailRow in detailtable.Rows) {
				if (koDetailRow.RowState != DataRowState.Deleted) {
					Int64 koKey = Convert.ToInt64(koDetailRow[KNOCKOFFDTLKEY_COL]);
					DataRow[] dr = postingData.Select(DTLKEY_COL + "=" + koKey);
					decimal koDtlLocalPaymentAmt = decimal.Zero;

					for (int i = 0; i < dr.Length; i++) {
						if (foreign) {
							// For a revalued payment, knock-offs flagged Revalue use the rate from
							// before the revaluation, looked up in FCRevalueLock, and fall back to
							// the posting row's LocalAmount when none is stored. Other knock-offs
							// use the current RevalueRate. Both apply it to UnroundedOrgAmount.
							if (Convert.TextToBoolean(maintable.Select("KnockOffKey=" + koDetailRow["KnockOffKey"])[0]["Revalue"])) {
								object oldRate = dbSetting.ExecuteScalar("SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", maindr[DOCKEY_COL], koDetailRow["KnockOffKey"]);
								if (oldRate == null || oldRate == DBNull.Value) {
									koDtlLocalPaymentAmt += Convert.ToDecimal(dr[i]["LocalAmount"]);
								} else {
									koDtlLocalPaymentAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr[i]["UnroundedOrgAmount"]) * Convert.ToDecimal(oldRate));
								}
							} else {
								koDtlLocalPaymentAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr[i]["UnroundedOrgAmount"]) * revalueRate);
							}
						} else {
							koDtlLocalPaymentAmt += Convert.ToDecimal(dr[i]["LocalAmount"]);
						}
					}

					// Assigning only when the value differs keeps unchanged rows in their current
					// row state. The last loop relies on Modified versus Unchanged to compute
					// deltas.
					if (Convert.ToDecimal(koDetailRow[KODTLLOCALPAYMENTAMT_COL]) != koDtlLocalPaymentAmt) {
						koDetailRow[KODTLLOCALPAYMENTAMT_COL] = koDtlLocalPaymentAmt;
					}

					if (koDetailRow[KODTLLOCALPAYMENTAMT_COL] == DBNull.Value) {
						koDetailRow[KODTLLOCALPAYMENTAMT_COL] = 0.0M;
					}

					if (foreign) {
						koMainTableList.Add(koDetailRow);
					}
				}
			}

			if (foreign) {
				// On a revalued payment that is fully applied, the last collected detail row takes
				// the remainder of the adjusted total, so the details sum to it exactly. Example:
				// pool 980 with earlier details of 300 and 400 leaves 280 for the last.
				if (Convert.ToDecimal(maindr[KNOCKOFFAMT_COL]) == (Convert.ToDecimal(maindr[PAYMENTAMT_COL]) - Convert.ToDecimal(maindr[REFUNDAMT_COL]))) {
					for (int i = 0; i < koMainTableList.Count - 1; i++) {
						DataRow koDetailRow = (DataRow)koMainTableList[i];
						interCalLocalPaymentAmt -= Convert.ToDecimal(koDetailRow[KODTLLOCALPAYMENTAMT_COL]);
					}
					
					if (koMainTableList.Count > 0) {
						DataRow koDetailRow = (DataRow)koMainTableList[koMainTableList.Count -1];
						if (Convert.ToDecimal(koDetailRow[KODTLLOCALPAYMENTAMT_COL]) != interCalLocalPaymentAmt) {
							koDetailRow[KODTLLOCALPAYMENTAMT_COL] = interCalLocalPaymentAmt;
						}

						if (koDetailRow[KODTLLOCALPAYMENTAMT_COL] == DBNull.Value) {
							koDetailRow[KODTLLOCALPAYMENTAMT_COL] = 0.0M;
						}
					}
				}
			}

			// Groups all detail rows, deleted ones included, by KnockOffKey. This lets each
			// knock-off see both the removed and the current local amounts.
			Hashtable koHash = new Hashtable();
			foreach (DataRow koDetailRow in detailtable.Rows) {
				Int64 koKey = Convert.ToInt64(koDetailRow[KNOCKOFFKEY_COL, (koDetailRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current)]);
				
				if (!koHash.Contains(koKey)) {
					koHash[koKey] = new System.Collections.Generic.List<DataRow>{koDetailRow};
				} else {
					((System.Collections.Generic.List<DataRow>)koHash[koKey]).Add(koDetailRow);
				}
			}

			// For each knock-off, the net change in local paid amount is the new amount of added
			// or modified details minus the original amount of deleted or modified details. It is
			// added to the document's LocalPaymentAmt. Example: a detail edited from 500 to 480
			// reduces the document by 20.
			foreach (DataRow koMainRow in maintable.Rows) {
				DataRowVersion ver = (koMainRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current);

				Int64 koKey = Convert.ToInt64(koMainRow[KNOCKOFFKEY_COL, ver]);
				
				string doctype = koMainRow[KNOCKOFFDOCTYPE_COL, ver].ToString();
				Int64 dockey = Convert.ToInt64(koMainRow[KNOCKOFFDOCKEY_COL, ver]);

				DataRow docrow = null;

				if (doctype == arInvKODocType) {
					docrow = arinvmaintable.Rows.Find(dockey);
				} else if (doctype == arDNKODocType) {
					docrow = ardnmaintable.Rows.Find(dockey);
				}

				decimal LocalPaymentAmt = decimal.Zero;

				if (koHash.Contains(koKey)) {
					foreach (DataRow koDetailRow in (System.Collections.Generic.List<DataRow>)koHash[koKey]) {
						if (koDetailRow.RowState == DataRowState.Deleted || koDetailRow.RowState == DataRowState.Modified) {
							LocalPaymentAmt -= Convert.ToDecimal(koDetailRow[KODTLLOCALPAYMENTAMT_COL, DataRowVersion.Original]);
						}

						if (koDetailRow.RowState == DataRowState.Added || koDetailRow.RowState == DataRowState.Modified) {
							LocalPaymentAmt += Convert.ToDecimal(koDetailRow[KODTLLOCALPAYMENTAMT_COL]);
						}
					}
				}

				if (LocalPaymentAmt != decimal.Zero) {
					docrow[LOCALPAYMENTAMT_COL] = Convert.ToDecimal(docrow[LOCALPAYMENTAMT_COL]) + LocalPaymentAmt;
				}
			}
		}

		/// <summary>
		/// Applies one knock-off row to one document. A deleted knock-off reverses its amounts. An
		/// added or modified one spreads its Amount across the document lines in Seq order, filling
		/// each up to its unsettled net amount, then updates PaymentAmt and Outstanding. The
		/// document and its lines must exist in the tables passed in.
		/// </summary>
		private void ProcessKnockOff(Int64 key, Int64 docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow, DataTable KODetail, DataTable knockOffDetails, string userID, DateTime currentTime, bool bUseLastModified) {
			DataRow docRow = DocMaster.Rows.Find(docKey);
			decimal paymentAmt = Convert.ToDecimal(docRow[PAYMENTAMT_COL]);
			decimal netTotalAmt = Convert.ToDecimal(docRow[XNETTOTAL_COL]);
			decimal orgCurrRate = Convert.ToDecimal(docRow[XCURRENCYRATE_COL]);

			// When the document itself has been revalued, local invoice amounts use its
			// RevalueRate instead of its original CurrencyRate.
			bool foreign = docRow["RevalueRate"] != DBNull.Value;
			decimal revalueRate = Convert.ToDecimal(docRow["RevalueRate"]);

			// Reversal: the header loses the original Amount. Each detail row gives its amount
			// back to its document line and is then deleted.
			if (koRow.RowState == DataRowState.Deleted) {
				paymentAmt -= Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]);
				docRow[PAYMENTAMT_COL] = paymentAmt;
				docRow[XOUTSTANDING_COL] = netTotalAmt - paymentAmt;

				DataRow[] koDetailRows = KODetail.Select( KNOCKOFFKEY_COL + "=" + key);
				for (int i = 0; i < koDetailRows.Length; i++) {
					DataRow dockeyrow = DocDetail.Rows.Find(Convert.ToInt64(koDetailRows[i][KNOCKOFFDTLKEY_COL]));

					decimal koDtlAmount = Convert.ToDecimal(koDetailRows[i][KOAMOUNT_COL]);

					decimal dockeyrow_knockoff = Convert.ToDecimal(dockeyrow[XDTLKNOCKOFFAMOUNT_COL]);
					dockeyrow[XDTLKNOCKOFFAMOUNT_COL] = dockeyrow_knockoff - koDtlAmount;
					koDetailRows[i].Delete();
				}
			} else if (koRow.RowState == DataRowState.Modified || koRow.RowState == DataRowState.Added) {
				decimal koAmt = Convert.ToDecimal(koRow[KOAMOUNT_COL]);
				decimal orgAmt = (koRow.RowState == DataRowState.Modified ? Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]) : decimal.Zero);
				
				// The new Amount may not exceed the net total minus what is paid, counting this
				// knock-off's previous amount as free. Example: NetTotal 1000 with 700 paid, 200
				// of it from this knock-off, allows up to 500.
				if (koAmt > (netTotalAmt - paymentAmt + orgAmt)) {
					throw new CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException(docRow[XDOCNO_COL].ToString());
				}

				DataRow[] koDetails = KODetail.Select(KNOCKOFFKEY_COL + "=" + key);
				// Existing detail rows are listed here and crossed off as they are reused. Any
				// left over are reversed and deleted after the spread.
				ArrayList koDetailsMayNeedToClear = new ArrayList();
				
				for (int i = 0; i < koDetails.Length; i++) {
					koDetailsMayNeedToClear.Add(koDetails[i]);
				}

				decimal _KOAMT = koAmt;
				
				DataRow[] ardnDetails = DocDetail.Select(DOCKEY_COL + "=" + docKey);

				// A simple bubble sort by Seq, so the amount fills document lines in line order.
				for (int i2 = 0; i2 < ardnDetails.Length; i2++) {
					for (int i3 = 0; i3 < ardnDetails.Length - 1; i3++) {
						if (Convert.ToInt32(ardnDetails[i3][SEQ_COL]) > Convert.ToInt32(ardnDetails[i3 + 1][SEQ_COL])) {
							DataRow swap = ardnDetails[i3];
							ardnDetails[i3] = ardnDetails[i3 + 1];
							ardnDetails[i3 + 1] = swap;
						}
					}
				}

				for (int i4 = 0; i4 < ardnDetails.Length; i4++) {
					Int64 dtlKey = Convert.ToInt64(ardnDetails[i4]["DtlKey"]);
					decimal netAmt = Convert.ToDecimal(ardnDetails[i4][XDTLNETAMOUNT_COL]);
					decimal orgKOAmount = Convert.ToDecimal(ardnDetails[i4][XDTLKNOCKOFFAMOUNT_COL]);

					decimal currAmt = decimal.Zero;
					DataRow[] koDetailRow = KODetail.Select(KNOCKOFFDTLKEY_COL + "=" + dtlKey);

					DataRow newKODetailRow = null;

					bool clearProjDept = false;

					if (koDetailRow.Length == 0) {
						// A new detail row takes the lesser of what remains to spread and what the
						// line still lacks. Example: 300 remaining on a line of 200 with 50
						// already settled gives 150, and 150 carries on to the next line.
						currAmt = (_KOAMT > netAmt - orgKOAmount) ? netAmt - orgKOAmount : _KOAMT;
						if (currAmt == decimal.Zero) {
							continue;
						}

						// A local invoice amount is set on each new detail row. It may be replaced
						// below when the row settles its line.
						newKODetailRow = KODetail.NewRow();

						newKODetailRow[KNOCKOFFKEY_COL] = key;
						newKODetailRow[KNOCKOFFDTLKEY_COL] = dtlKey;
						newKODetailRow[KODTLAMOUNT_COL] = currAmt;

						if (foreign) {
							newKODetailRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(currAmt * revalueRate);
						} else {
							newKODetailRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(currAmt * orgCurrRate);
						}

						KODetail.Rows.Add(newKODetailRow);
						ardnDetails[i4][XDTLKNOCKOFFAMOUNT_COL] = (orgKOAmount + currAmt);

						// A line that this knock-off brings to full settlement gets its local
						// invoice amount recomputed, so the local amounts on that line add up
						// exactly.
						if (orgKOAmount + currAmt == netAmt) {
							clearProjDept = true;
						}
					} else {
						newKODetailRow = koDetailRow[0];
						decimal old_koDtl_amt = Convert.ToDecimal(newKODetailRow[KODTLAMOUNT_COL]);
						// A reused detail row may refill up to its own previous amount as well,
						// since that amount is being replaced rather than added.
						currAmt = _KOAMT > netAmt - orgKOAmount + old_koDtl_amt ? netAmt - orgKOAmount + old_koDtl_amt : _KOAMT;
						if (currAmt == decimal.Zero) {
							continue;
						}

						newKODetailRow[KODTLAMOUNT_COL] = currAmt;
						if (old_koDtl_amt != currAmt) {
							if (foreign) {
								newKODetailRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(currAmt * revalueRate);
							} else {
								newKODetailRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(currAmt * orgCurrRate);
							}
						}
						ardnDetails[i4][XDTLKNOCKOFFAMOUNT_COL] = (orgKOAmount - old_koDtl_amt + currAmt);

						// For a reused row, the recompute happens only when the row both settles
						// the line and changed amount.
						if (orgKOAmount - old_koDtl_amt + currAmt == netAmt) {
							if (old_koDtl_amt != currAmt) {
								clearProjDept = true;
							}
						}

						koDetailsMayNeedToClear.Remove(newKODetailRow);
					}

					_KOAMT -= currAmt;

					if (clearProjDept) {
						if (foreign) {
							// Calculated again to ensure gain/loss is -->
							// _NetTotal - sum(LocalInvoiceAmt_others) - calculated LocalInvoiceAmt_last_foreigncurrency_row - TotalGainLossAmt <> _LocalNetTotal
							int lastSequence = 0;
							// Finds the last line with a positive net amount. Only that line, and
							// only when this knock-off makes the whole document fully paid, gets
							// the balancing local amount.
							for (int rowIdx = ardnDetails.Length - 1; rowIdx >= 0; rowIdx--) {
								if (Convert.ToDecimal(ardnDetails[rowIdx][XDTLNETAMOUNT_COL]) > decimal.Zero) {
									lastSequence = rowIdx;
									break;
								}
							}
							if (i4 == lastSequence) {
								// The balancing amount starts from LocalNetTotal plus
								// TotalRevalueGainLoss. It then subtracts earlier partial
								// payments' local invoice amounts on every line, and every other
								// line's remaining amount converted at the revalue rate. The
								// result is what is left for this line.
								if (netTotalAmt == paymentAmt - orgAmt + koAmt) {
									decimal netAmtForeign = Convert.ToDecimal(docRow["LocalNetTotal"]) + Convert.ToDecimal(docRow["TotalRevalueGainLoss"]);

									for (int j = 0; j < ardnDetails.Length; j++) {
										decimal netAmt2 = Convert.ToDecimal(ardnDetails[j][XDTLNETAMOUNT_COL]);

										if (knockOffDetails.Columns.Count > 0) {
											DataRow[] paidDetails = knockOffDetails.Select("KnockOffDtlKey=" + Convert.ToInt64(ardnDetails[j]["DtlKey"]));
											for (int k = 0; k < paidDetails.Length; k++ ) {
												netAmtForeign -= Convert.ToDecimal(paidDetails[k][LOCALINVOICEAMT_COL]);
												netAmt2 -= Convert.ToDecimal(paidDetails[k]["Amount"]);
											}
										}

										if (i4 != j) {
											netAmtForeign -= myDecimalSetting.RoundCurrency(netAmt2 * revalueRate);
										}
									}

									newKODetailRow[LOCALINVOICEAMT_COL] = netAmtForeign;
								}
							}
						} else {
							// Without revaluation, the line's LocalNetAmount minus earlier partial
							// payments' local invoice amounts on that line absorbs the rounding.
							// Example: LocalNetAmount 421.00 with 210.53 paid before gives 210.47.
							decimal interCalLocalInvoiceAmt = Convert.ToDecimal(ardnDetails[i4][XDTLLOCALNETAMOUNT_COL]);

							if (knockOffDetails.Columns.Count > 0) {
								DataRow[] paidDetails = knockOffDetails.Select("KnockOffDtlKey=" + dtlKey);
								for (int k = 0; k < paidDetails.Length; k++ ) {
									interCalLocalInvoiceAmt -= Convert.ToDecimal(paidDetails[k][LOCALINVOICEAMT_COL]);
								}
							}

							newKODetailRow[LOCALINVOICEAMT_COL] = interCalLocalInvoiceAmt;
						}
					}
				}

				// Detail rows not reused by this spread give their amount back to their document
				// line and are deleted.
				for (int i = 0; i < koDetailsMayNeedToClear.Count; i++) {
					DataRow mayDeleteRow = (DataRow)koDetailsMayNeedToClear[i];
					Int64 dtlKey = Convert.ToInt64(mayDeleteRow[KNOCKOFFDTLKEY_COL]);

					DataRow dockeyrow = DocDetail.Rows.Find(dtlKey);
					decimal dockeyrow_knockoff = Convert.ToDecimal(dockeyrow[XDTLKNOCKOFFAMOUNT_COL]);
					dockeyrow[XDTLKNOCKOFFAMOUNT_COL] = dockeyrow_knockoff - Convert.ToDecimal(mayDeleteRow[KODTLAMOUNT_COL]);

					mayDeleteRow.Delete();
				}
				
				// Anything left over means the document lines had too little unsettled amount to
				// take the full knock-off.
				if (_KOAMT != decimal.Zero) {
					throw new AppException(Localizer.GetString(ARPaymentString.NotEnoughDocDetailToKO, DocDetail));
				}

				paymentAmt = paymentAmt - orgAmt + koAmt;

				docRow[PAYMENTAMT_COL] = paymentAmt;
				docRow[XOUTSTANDING_COL] = netTotalAmt - paymentAmt;
			}
		}

		/// <summary>
		/// Sets and checks each knock-off's gain/loss date. It then gathers the knock-offs that
		/// show an exchange difference, or all of them when the registry says to always ask, into a
		/// table passed to GetGainLossDate. It returns false when the handler cancels and true
		/// otherwise.
		/// </summary>
		protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting) {
			DataTable dataSource = new DataTable();
			dataSource.Columns.Add("Type", typeof(string));
			dataSource.Columns.Add("DocKey", typeof(Int64));
			dataSource.Columns.Add("DocDate", typeof(DateTime));
			dataSource.Columns.Add("DocNo", typeof(string));
			dataSource.Columns.Add("OrgAmt", typeof(decimal));
			dataSource.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
			dataSource.Columns.Add("PaidAmt", typeof(decimal));
			dataSource.Columns.Add("GainLossAmt", typeof(decimal));
			dataSource.Columns.Add("ProjNo", typeof(string));
			dataSource.Columns.Add("DeptNo", typeof(string));
			dataSource.Columns.Add("UseProjDept", typeof(string));

			DateTime _PayDate = Convert.ToDateTime(ds.Tables[ARPAYMENT_TABLE].Rows[0]["DocDate"]);

			string arInvKODocType = "RI";
			string arDNKODocType = "RD";

			DBRegistry gainLossCheckReg = DBRegistry.Create(dbSetting);
			bool gainLossKnockOffDateMustGreaterEqualToDocDate = gainLossCheckReg.GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate());

			foreach (DataRow maintable_dr in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
				if (maintable_dr.RowState != DataRowState.Deleted) {
					DataRow[] dr = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + maintable_dr["KnockOffKey"]);

					string koDocType = maintable_dr[KNOCKOFFDOCTYPE_COL].ToString();
					Int64 koDocKey = Convert.ToInt64(maintable_dr[KNOCKOFFDOCKEY_COL]);

					DataTable docMasterTable = null;

					if (koDocType == arInvKODocType) {
						docMasterTable = documents.Tables[ARINVOICE_TABLE];
					} else if (koDocType == arDNKODocType) {
						docMasterTable = documents.Tables[ARDN_TABLE];
					}

					DataRow docRow = docMasterTable.Rows.Find(koDocKey);

					DateTime docDate = Convert.ToDateTime(docRow["DocDate"]);

					// The default date is the later of the document date and the payment date. A
					// date before the actual-data start but on or after the fiscal-year start is
					// moved up to the actual-data start.
					DateTime koDate = docDate.CompareTo(_PayDate) > 0 ? docDate : _PayDate;
					if (koDate.CompareTo(this.ActualDataStartPeriod.Date) < 0 && koDate.CompareTo(this.FiscalYearStartPeriod.Date) >= 0) {
						koDate = this.ActualDataStartPeriod.Date;
					}

					if (maintable_dr[GAINLOSSDATE_COL] == DBNull.Value) {
						maintable_dr[GAINLOSSDATE_COL] = koDate;
					} else {
						// Dates the user set are kept. When the registry requires it, such a date
						// may not precede either the payment date or the document date.
						if (gainLossKnockOffDateMustGreaterEqualToDocDate) {
							DateTime gainLossDate = Convert.ToDateTime(maintable_dr[GAINLOSSDATE_COL]);
							if (gainLossDate.CompareTo(_PayDate) < 0 || gainLossDate.CompareTo(docDate) < 0) {
								throw new AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
							}
						}
					}

					this.myFiscalYear.CheckTransactionDate(Convert.ToDateTime(maintable_dr[GAINLOSSDATE_COL]), ARPAYMENT_TABLE, dbSetting, false);
					
					bool gainLoss = false;
					bool showDlg = DBRegistry.Create(dbSetting).GetBoolean(new AlwaysAskForProjectDeptWhenKnockOff());
					decimal gainLossAmt = decimal.Zero;

					for (int i = 0; i < dr.Length; i++) {
						// A positive LocalPaymentAmt minus LocalInvoiceAmt is a gain. Example:
						// 4200.00 paid locally against 4100.00 invoiced locally gives a 100.00
						// gain.
						decimal debtorPayment = Convert.ToDecimal(dr[i][LOCALPAYMENTAMT_COL]);
						decimal debtorKO = Convert.ToDecimal(dr[i][LOCALINVOICEAMT_COL]);
						decimal diffAmt = debtorPayment - debtorKO;

						if (diffAmt != decimal.Zero) {
							gainLossAmt += diffAmt;
							gainLoss = true;
						}
					}

					// The non-short-circuit OR makes no difference here, because both flags are
					// already computed.
					if (gainLoss | showDlg) {
						if (maintable_dr["UseProjDept"] == DBNull.Value) {
							maintable_dr["UseProjDept"] = "F";
						}

						DataRow PaidDocRow = dataSource.NewRow();
						PaidDocRow["Type"] = koDocType;
						PaidDocRow["DocKey"] = koDocKey;
						PaidDocRow["DocDate"] = docDate;
						PaidDocRow["DocNo"] = docRow["DocNo"].ToString();
						PaidDocRow["OrgAmt"] = Convert.ToDecimal(docRow[XNETTOTAL_COL]);
						PaidDocRow[XOUTSTANDING_COL] = Convert.ToDecimal(docRow[XOUTSTANDING_COL]);
						PaidDocRow["PaidAmt"] = Convert.ToDecimal(maintable_dr["Amount"]);
						PaidDocRow["GainLossAmt"] = gainLossAmt;
						PaidDocRow["ProjNo"] = maintable_dr["ProjNo"];
						PaidDocRow["DeptNo"] = maintable_dr["DeptNo"];
						PaidDocRow["UseProjDept"] = maintable_dr["UseProjDept"];
						dataSource.Rows.Add(PaidDocRow);
					} else {
						// Knock-offs with no exchange difference and no prompt lose any
						// project/department override.
						maintable_dr["ProjNo"] = maintable_dr["DeptNo"] = DBNull.Value;
						maintable_dr["UseProjDept"] = "F";
					}
				}
			}

			if (dataSource.Rows.Count > 0) {
				// AcceptChanges makes every row Unchanged before the handler runs, so only the
				// handler's edits show up as Modified and are copied back.
				dataSource.AcceptChanges();
				ARPaymentGetGainLossEventArgs eventargs = new ARPaymentGetGainLossEventArgs(dataSource);
				OnGetGainLossDate(eventargs);
				if (eventargs.Cancel) {
					return false;
				}

				foreach (DataRow tableRow in dataSource.Rows) {
					if (tableRow.RowState == DataRowState.Modified) {
						if (!tableRow["ProjNo"].Equals(tableRow["ProjNo", DataRowVersion.Original])) {
							// Changes are copied onto the first knock-off row whose KnockOffDocKey
							// matches the edited row's DocKey.
							ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tableRow["DocKey"])[0]["ProjNo"] = tableRow["ProjNo"];
						}

						if (!tableRow["DeptNo"].Equals(tableRow["DeptNo", DataRowVersion.Original])) {
							ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tableRow["DocKey"])[0]["DeptNo"] = tableRow["DeptNo"];
						}

						if (!tableRow["UseProjDept"].Equals(tableRow["UseProjDept", DataRowVersion.Original])) {
							ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tableRow["DocKey"])[0]["UseProjDept"] = tableRow["UseProjDept"];
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds the opening-balance transaction for the period containing endDate. A cancelled
		/// payment returns before anything is added or replaced.
		/// </summary>
		protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			
			OBTransCommand command = OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				return;
			}

			OBTrans ob = new OBTrans(docType, Convert.ToInt64(maindr[DOCKEY_COL]));

			bool ShouldPostByOwnerDept = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.PostByOwnerProjectDepartment());

			string debtorAccNo = maindr[DEBTORCODE_COL].ToString();

			string arInvKODocType = "RI";
			string arDNKODocType = "RD";

			foreach (DataRow maintable_dr in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
				if (maintable_dr.RowState != DataRowState.Deleted) {
					DataRow[] dr = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + maintable_dr[KNOCKOFFKEY_COL]);
					string koDocType = maintable_dr[KNOCKOFFDOCTYPE_COL].ToString();

					DataTable detailTable = null;

					if (koDocType == arInvKODocType) {
						detailTable = documents.Tables[ARINVOICEDTL_TABLE];
					} else if (koDocType == arDNKODocType) {
						detailTable = documents.Tables[ARDNDTL_TABLE];
					}

					object gainLossDate = maintable_dr[GAINLOSSDATE_COL];
					// Exchange differences count only when their gain/loss date is on or before
					// endDate. They go in with zero in the position where the other calls here
					// pass the debtor-currency amount, so they change only the local balance.
					if (gainLossDate != DBNull.Value) {
						DateTime d = Convert.ToDateTime(gainLossDate);
						if (d.CompareTo(endDate) <= 0) {
							for (int i = 0; i < dr.Length; i++) {
								decimal debtorPayment = Convert.ToDecimal(dr[i][LOCALPAYMENTAMT_COL]);
								decimal debtorKO = Convert.ToDecimal(dr[i][LOCALINVOICEAMT_COL]);
								decimal diffAmt = debtorPayment - debtorKO;

								if (diffAmt != decimal.Zero) {
									object dtlKey = dr[i][KNOCKOFFDTLKEY_COL];

									object projNo = detailTable.Rows.Find(dtlKey)["ProjNo"];
									object deptNo = detailTable.Rows.Find(dtlKey)["DeptNo"];
									// UseProjDept "T" uses the knock-off's own project and
									// department. The owner-project option otherwise uses the
									// header's. Failing both, the document line's are used.
									if (maintable_dr["UseProjDept"].ToString() == "T") {
										projNo = maintable_dr["ProjNo"];
										deptNo = maintable_dr["DeptNo"];
									} else if (ShouldPostByOwnerDept) {
										projNo = maindr[PROJNO_COL];
										deptNo = maindr[DEPTNO_COL];
									}

									ob.Add(debtorAccNo, projNo, deptNo, 0, diffAmt);
								}
							}
						}
					}
				}
			}

			object ui_projNo = maindr[PROJNO_COL];
			object ui_deptNo = maindr[DEPTNO_COL];
			decimal toAcct_rate = Convert.ToDecimal(maindr[TODEBTORRATE_COL]);
			decimal toHome_rate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);

			DataTable postingData = GetPostingData(ds, documents, dbSetting);
			
			DataView view = new DataView(ds.Tables[ARPAYMENTDTL_TABLE]);
			view.Sort = SEQ_COL;

			foreach (DataRowView dtldr in view) {
				decimal amount = Convert.ToDecimal(dtldr[DTLPAYMENTAMT_COL]);
				decimal wtAmount = Convert.ToDecimal(dtldr[WITHHOLDINGTAXAMT_COL]);

				if (Convert.TextToBoolean(dtldr[ISRCHQ_COL])) {
					DateTime d = Convert.ToDateTime(dtldr[RCHQDATE_COL]);
					// A returned cheque whose return date is after endDate still counts as
					// received at endDate. It reduces the debtor balance by the line amount and
					// any withholding tax, converted with both header rates.
					if (d.CompareTo(endDate) > 0) {
						decimal remainAmt = Convert.ToDecimal(dtldr[DTLPAYMENTAMT_COL]);
						ob.Add(debtorAccNo, ui_projNo, ui_deptNo, -myDecimalSetting.RoundCurrency(remainAmt * toAcct_rate), -myDecimalSetting.RoundCurrency(remainAmt * toHome_rate));
						
						if (Convert.ToDecimal(dtldr[WITHHOLDINGTAXAMT_COL]) != decimal.Zero) {
							remainAmt = Convert.ToDecimal(dtldr[WITHHOLDINGTAXAMT_COL]);
							ob.Add(debtorAccNo, ui_projNo, ui_deptNo, -myDecimalSetting.RoundCurrency(remainAmt * toAcct_rate), -myDecimalSetting.RoundCurrency(remainAmt * toHome_rate));
						}
					}
				} else {
					// Ordinary lines take posting rows in order until their amount is used up.
					// Each row's UnroundedOrgAmount is set to zero once posted, so later lines and
					// the withholding loop skip it.
					foreach (DataRow dataRow in postingData.Rows) {
						if (amount == decimal.Zero) {
							break;
						}

						decimal currOrgAmt = Convert.ToDecimal(dataRow["OrgAmount"]);
						decimal currUnOrgAmt = Convert.ToDecimal(dataRow["UnroundedOrgAmount"]);
						decimal currLocalAmt = Convert.ToDecimal(dataRow["LocalAmount"]);
						if (currUnOrgAmt != decimal.Zero) {
							ob.Add(debtorAccNo, dataRow["ProjNo"], dataRow["DeptNo"], -myDecimalSetting.RoundCurrency(currUnOrgAmt * toAcct_rate), -currLocalAmt);
							dataRow["UnroundedOrgAmount"] = 0;

							amount -= currOrgAmt;
						}
					}

					foreach (DataRow dataRow in postingData.Rows) {
						if (wtAmount == decimal.Zero) {
							break;
						}

						decimal currOrgAmt = Convert.ToDecimal(dataRow["OrgAmount"]);
						decimal currUnOrgAmt = Convert.ToDecimal(dataRow["UnroundedOrgAmount"]);
						decimal currLocalAmt = Convert.ToDecimal(dataRow["LocalAmount"]);
						if (currUnOrgAmt != decimal.Zero) {
							ob.Add(debtorAccNo, dataRow["ProjNo"], dataRow["DeptNo"], -myDecimalSetting.RoundCurrency(currUnOrgAmt * toAcct_rate), -currLocalAmt);
							dataRow["UnroundedOrgAmount"] = 0;

							wtAmount -= currOrgAmt;
						}
					}
				}
			}

			command.AddReplace(ob);
		}
		
		/// <summary>
		/// Returns the header's GL transaction id, drawing a new one from the registry counter and
		/// storing it on the row if none is set. A deleted header returns 0.
		/// </summary>
		protected Int64 GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
			DataRow dr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			if (dr.RowState == DataRowState.Deleted) {
				return 0;
			}

			if (dr[GLTRXID_COL] == DBNull.Value) {
				dr[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
			}

			return Convert.ToInt64(dr[GLTRXID_COL]);
		}
		
		/// <summary>
		/// Writes the GL transaction id, document key and a compressed XML copy of the DataSet to
		/// GLTrxIDTrash. Any exception is written to the error log and not rethrown, so the
		/// surrounding save carries on.
		/// </summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
			if (YearEndClosing) {
				return;
			}
			DataRow dr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			
			try {
				if (dr[GLTRXID_COL] != DBNull.Value) {
					dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
						Convert.ToInt64(dr[GLTRXID_COL]), myUserAuthentication.LoginUserID, "RP", Convert.ToInt64(dr[DOCKEY_COL]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
				}
			} catch (Exception ex) {
				ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), dr[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
			}
		}
		
		/// <summary>
		/// Binary-formatter form of the DataSet. DeserializeGLTrxIDTrashData reads this form back.
		/// </summary>
		protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream memory = new MemoryStream();
			formatter.Serialize(memory, ds);
			return memory.GetBuffer();
		}
		
		/// <summary>
		/// Writes the DataSet as XML with its schema, then zips it into a single entry named
		/// "data". DeserializeGLTrxIDTrashSourceDataViaMemory reverses both steps.
		/// </summary>
		protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
			int bufferSize = 10240;
			byte[] data;
			MemoryStream compressed = new MemoryStream();
			using (MemoryStream memory = new MemoryStream()) {
				ds.WriteXml(memory, XmlWriteMode.WriteSchema);
				data = memory.ToArray();
				memory.Close();
			}
			using (MemoryStream raw = new MemoryStream(data)) {
				using (ZipOutputStream zipStream = new ZipOutputStream(compressed)) {
					ZipEntry newEntry = new ZipEntry("data");
					newEntry.Size = raw.Length;
					zipStream.PutNextEntry(newEntry);

					byte[] buffer = new byte[bufferSize];
					// The first read and the loop together copy the raw XML in buffer-sized
					// chunks, until the bytes read reach the stream length.
					int size = raw.Read(buffer, 0, buffer.Length);
					zipStream.Write(buffer, 0, size);
					while (size < raw.Length) {
						int sizeRead = raw.Read(buffer, 0, buffer.Length);
						zipStream.Write(buffer, 0, sizeRead);
						size += sizeRead;
					}
					zipStream.Close();
				}
				raw.Close();
			}
			return compressed.GetBuffer();
		}
		
		/// <summary>
		/// For 031's FormRecompressGLTransactionIDTrash: a GLTrxIDTrash.SourceData kept in this
		/// class's uncompressed form (binary, through the type-limiting binder), read back.
		/// </summary>
		internal DataSet ReadUncompressedGLTrxIDTrashData(byte[] data) { return DeserializeGLTrxIDTrashData(data); }

		/// <summary>
		/// An empty array gives an empty DataSet. Otherwise the binder limits which types the
		/// formatter may create while reading.
		/// </summary>
		protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
			DataSet ds = new DataSet();
			byte[] dataToUnserialize = data;
			if (dataToUnserialize.Length != 0) {
				MemoryStream compressed = new MemoryStream(dataToUnserialize);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new GLTrxIDTrashBinder();
				ds = (DataSet)formatter.Deserialize(compressed);
			}
			return ds;
		}
		
		/// <summary>
		/// Opens the first zip entry, reads it fully into memory and loads it as XML. DTDs are
		/// prohibited and no resolver is set. The embedded schema rebuilds the tables, and an empty
		/// array gives an empty DataSet.
		/// </summary>
		protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
			DataSet ds = new DataSet();
			byte[] dataToUnserialize = data;
			if (dataToUnserialize.Length != 0) {
				MemoryStream compressed = new MemoryStream(dataToUnserialize);
				byte[] raw;
				int size = 10240;
				using (ZipInputStream zipStream = new ZipInputStream(compressed)) {
					zipStream.GetNextEntry();
					using (MemoryStream rawStream = new MemoryStream()) {
						byte[] buffer = new byte[size];
						// size is reused to hold the byte count of each read. The loop ends when a
						// read returns zero.
						while ((size = zipStream.Read(buffer, 0, buffer.Length)) > 0) {
							rawStream.Write(buffer, 0, size);
						}
						raw = rawStream.ToArray();
						rawStream.Close();
					}
					using (MemoryStream rawStream = new MemoryStream(raw)) {
						XmlReaderSettings settings = new XmlReaderSettings();
						settings.DtdProcessing = DtdProcessing.Prohibit;
						settings.XmlResolver = null;
						using (XmlReader reader = XmlReader.Create(rawStream, settings)) {
							ds.ReadXml(reader);
						}
						rawStream.Close();
					}
					zipStream.Close();
				}
			}
			return ds;
		}

		/// <summary>
		/// Only types from the DataSet assembly, plain value types, string, object and a few
		/// collection types are allowed. Anything else throws SerializationException.
		/// </summary>
		// A data set's own binary form carries its remoting version (System.Version), so that is
		// allowed too: without it no data set this class wrote could be read back.
		private sealed class GLTrxIDTrashBinder : SerializationBinder {
			/// <summary>
			/// Resolves the type named in the stream. A name that cannot be resolved, or a type
			/// outside the allowed set, raises SerializationException instead of being created.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName) {
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || !IsAllowedType(type)) {
					throw new SerializationException("Type is not allowed: " + typeName);
				}
				return type;
			}

			private static bool IsAllowedType(Type type) {
				// Arrays are checked by their element type, so an array of an allowed type, nested
				// to any depth, is allowed.
				while (type.IsArray) {
					type = type.GetElementType();
				}
				if (type.Assembly == typeof(DataSet).Assembly) {
					return true;
				}
				return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) ||
					type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(DBNull) || type == typeof(object) || type == typeof(Version) ||
					type == typeof(ArrayList) || type == typeof(Hashtable) || type == typeof(BitArray);
			}
		}

		/// <summary>
		/// Builds the GL transaction for the payment, with matching opening-balance entries for
		/// amounts before the fiscal year. It writes them only when post is true and returns the GL
		/// either way. Deleted or cancelled payments remove existing entries and return null.
		/// </summary>
		protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post, ARPaymentEntity paymentEntity) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			
			GLTransCommand command = GLTransCommand.Create(dbSetting);
			OBTransCommand command2 = OBTransCommand.Create(dbSetting, this.FiscalYearStartPeriod.PeriodNo);

			// Removing a deleted payment is skipped when it was already cancelled, since
			// cancelling removed its entries. The GL removal is also skipped during year-end
			// closing, but the opening-balance removal is not.
			if (maindr.RowState == DataRowState.Deleted) {
				if (!Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original])) {
					if (!this.YearEndClosing) {
						command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
					}
					command2.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
				}
				return null;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				// Cancelling an existing payment removes both GL and opening-balance entries and
				// returns null.
				if (cancelled != cancelled_org && cancelled) {
					command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
					command2.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
					return null;
				}
			}

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				return null;
			}

			GLTrans gl = new GLTrans(docType, Convert.ToInt64(maindr[DOCKEY_COL]), Convert.ToInt64(maindr[GLTRXID_COL]), dbSetting);
			OBTrans ob = new OBTrans(docType, Convert.ToInt64(maindr[DOCKEY_COL]));

			bool ShouldPostByOwnerDept = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.PostByOwnerProjectDepartment());

			string debtorAccNo = maindr[DEBTORCODE_COL].ToString();

			string gainAccount = "";
			string lossAccount = "";
			string jrnType = "";
			GetGainLossAccData(debtorAccNo, ref gainAccount, ref lossAccount, ref jrnType);

			string docNo = maindr[DOCNO_COL].ToString();
			DateTime docDate = Convert.ToDateTime(maindr[DOCDATE_COL]);
			// Three zones. Payments dated before the fiscal year also feed opening balances. Those
			// dated on or after the actual-data start get GL entries. Dates in between get neither
			// for ordinary lines.
			bool preFiscalYear = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool hasActualData = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			string arInvKODocType = "RI";
			string arDNKODocType = "RD";

			// Entry keys start one below the reserved key and are raised before each pair, so both
			// legs of a pair share one key. Any extra keys used are reserved at the end.
			long gl_tableEntryKey = gl.NewDEKey();
			long remainEntryCountGL = gl_tableEntryKey - 1;

            TaxType taxType = TaxType.Create(dbSetting);

			foreach (DataRow maintable_dr in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
				if (maintable_dr.RowState != DataRowState.Deleted) {
					DataRow[] dr = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + maintable_dr["KnockOffKey"]);
					string koDocType = maintable_dr[KNOCKOFFDOCTYPE_COL].ToString();

					DataTable detailTable = null;

					if (koDocType == arInvKODocType) {
						detailTable = documents.Tables[ARINVOICEDTL_TABLE];
					} else if (koDocType == arDNKODocType) {
						detailTable = documents.Tables[ARDNDTL_TABLE];
					}

					object gainLossDate = maintable_dr[GAINLOSSDATE_COL];

					if (gainLossDate != DBNull.Value) {
						DateTime d = Convert.ToDateTime(gainLossDate);
						// A gain/loss date before the actual-data start but within the fiscal year
						// is moved forward and written back to the knock-off row.
						if (d.CompareTo(this.ActualDataStartPeriod.Date) < 0) {
							d = Convert.ToDateTime(gainLossDate);
							if (d.CompareTo(this.FiscalYearStartPeriod.Date) >= 0) {
								maintable_dr[GAINLOSSDATE_COL] = gainLossDate = this.ActualDataStartPeriod.Date;
							}
						}
					}

					for (int i = 0; i < dr.Length; i++) {
						decimal debtorPayment = Convert.ToDecimal(dr[i][LOCALPAYMENTAMT_COL]);
						decimal debtorKO = Convert.ToDecimal(dr[i][LOCALINVOICEAMT_COL]);
						decimal diffAmt = debtorPayment - debtorKO;

						if (diffAmt != decimal.Zero) {
							object dtlKey = dr[i][KNOCKOFFDTLKEY_COL];

							object projNo = detailTable.Rows.Find(dtlKey)["ProjNo"];
							object deptNo = detailTable.Rows.Find(dtlKey)["DeptNo"];
							if (maintable_dr["UseProjDept"].ToString() == "T") {
								projNo = maintable_dr["ProjNo"];
								deptNo = maintable_dr["DeptNo"];
							} else if (ShouldPostByOwnerDept) {
								projNo = maindr[PROJNO_COL];
								deptNo = maindr[DEPTNO_COL];
							}

							// A positive difference posts to the gain account and a negative one
							// to the loss account. The debtor leg takes the difference and the
							// contra leg the negative. Dates before the fiscal year go to opening
							// balances instead.
							string accNo = diffAmt > decimal.Zero ? gainAccount : lossAccount;
							string description = diffAmt > decimal.Zero ? Localizer.GetString(ARPaymentString.ForeignCurrencyGain) : Localizer.GetString(ARPaymentString.ForeignCurrencyLoss);

							DateTime d = System.Convert.ToDateTime(gainLossDate);
							if (d.CompareTo(this.FiscalYearStartPeriod.Date) < 0) {
								ob.Add(debtorAccNo, projNo, deptNo, 0, diffAmt);
							} else {
								remainEntryCountGL++;
								gl.AddSingleEntry(remainEntryCountGL, debtorAccNo, accNo, jrnType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 0, 1, diffAmt, System.Convert.ToDateTime(gainLossDate), description, docNo, "", null, Convert.ToInt64(dtlKey));
								gl.AddSingleEntry(remainEntryCountGL, accNo, debtorAccNo, jrnType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 1, 1, -diffAmt, System.Convert.ToDateTime(gainLossDate), description, docNo, "", null, Convert.ToInt64(dtlKey));
							}
						}
					}
				}
			}

			DataTable paymentMethodTable = GetPaymentMethodData();

			string paymentDesc = maindr[DESCRIPTION_COL].ToString();
			object ui_projNo = maindr[PROJNO_COL];
			object ui_deptNo = maindr[DEPTNO_COL];
			string CurrencyCode = maindr[CURRENCYCODE_COL].ToString();

			decimal toAcct_rate = Convert.ToDecimal(maindr[TODEBTORRATE_COL]);
			decimal toHome_rate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);

			DataTable postingData = GetPostingData(ds, documents, dbSetting);

			DataView view = new DataView(ds.Tables[ARPAYMENTDTL_TABLE]);
			view.Sort = SEQ_COL;

			DataTable whTable = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];

			CYDETOR.TelroNex.WithholdingTax.WithholdingTax withholdingTax = CYDETOR.TelroNex.WithholdingTax.WithholdingTax.Create(dbSetting);

			DBRegistry regPC = DBRegistry.Create(dbSetting);

			bool descToCoaArPayment = regPC.GetBoolean(new PostDocumentDescriptionToARPaymentAccounts());
			bool descToBankArPayment = regPC.GetBoolean(new PostDocumentDescriptionToARPaymentBankAccounts());

			string debtorCompanyName = GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString());

			foreach (DataRowView dtldr in view) {
				Int64 dtlKey = Convert.ToInt64(dtldr[DTLKEY_COL]);

				string paymentMethod = dtldr[PAYMENTMETHOD_COL].ToString();

				string BankAccount = "";
				string BankChargeAccount = "";
				string bankJrnType = "";
				string bankCurrCode = "";

				decimal toBank_rate = Convert.ToDecimal(dtldr[TOBANKRATE_COL]);

				// The withholding rows belonging to this payment line, with deleted ones excluded.
				List<DataRow> whList = whTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey).ToList();

				DataRow drr_1 = paymentMethodTable.Rows.Find(paymentMethod);
				if (drr_1 != null) {
					BankAccount = drr_1["BankAccount"].ToString();
					BankChargeAccount = drr_1["BankChargeAccount"].ToString();
					bankJrnType = drr_1["JournalType"].ToString();
					bankCurrCode = drr_1[CURRENCYCODE_COL].ToString();
				}

				string chqno = dtldr[CHEQUENO_COL].ToString();

				decimal bankCharge = Convert.ToDecimal(dtldr[BANKCHARGE_COL]);

				string bankChargeTaxCode = dtldr[BANKCHARGETAXTYPE_COL].ToString();
				if (bankChargeTaxCode.Length > 0) {
					Convert.ToDecimal(dtldr[BANKCHARGETAXRATE_COL]);
				}

				// Bank charge entries exist only for payments in the actual-data range. The rate
				// ToHomeRate/ToBankRate turns bank currency into local. Example: payment rate 4.2
				// with bank rate 1 gives 4.2, and a local bank at 4.2/4.2 gives 1.
				if (bankCharge > decimal.Zero) {
					if (hasActualData) {
						remainEntryCountGL++;

						gl.AddSingleEntry(remainEntryCountGL, BankChargeAccount, BankAccount, bankJrnType, dtldr[BANKCHARGEPROJNO_COL], dtldr[BANKCHARGEDEPTNO_COL], bankCurrCode, myDecimalSetting.RoundCurrencyRate(toHome_rate / toBank_rate), myDecimalSetting.RoundCurrencyRate(toHome_rate / toBank_rate), bankCharge, docDate, paymentDesc, docNo, chqno, bankChargeTaxCode, dtlKey);
						gl.AddSingleEntry(remainEntryCountGL, BankAccount, BankChargeAccount, bankJrnType, dtldr[BANKCHARGEPROJNO_COL], dtldr[BANKCHARGEDEPTNO_COL], bankCurrCode, decimal.One, myDecimalSetting.RoundCurrencyRate(toHome_rate / toBank_rate), -bankCharge, docDate, "BANK CHARGES", docNo, chqno, null, dtlKey);
					}
				}

				decimal bcTax = Convert.ToDecimal(dtldr[BANKCHARGETAX_COL]);
				if (bankChargeTaxCode.Length > 0 && bcTax > decimal.Zero) {
					if (hasActualData) {
						string acc2 = taxType.GetTaxAccount(bankChargeTaxCode);

						// When the tax type uses the transaction's account, the bank charge tax is
						// booked against the bank charge account instead of the tax type's own
						// account.
						if (taxType.GetUseTransactionTaxAccount(bankChargeTaxCode)) {
							acc2 = BankChargeAccount;
						}

						remainEntryCountGL++;
						gl.AddDoubleEntry(remainEntryCountGL, acc2, BankAccount, bankJrnType, dtldr[BANKCHARGEPROJNO_COL], dtldr[BANKCHARGEDEPTNO_COL], bankCurrCode, myDecimalSetting.RoundCurrencyRate(toHome_rate / toBank_rate), decimal.One, myDecimalSetting.RoundCurrencyRate(toHome_rate / toBank_rate), bcTax, docDate, paymentDesc, "BANK CHARGES TAX", docNo, chqno, null, dtlKey);
					}
				}

				decimal orgAmt = Convert.ToDecimal(dtldr["PaymentAmt"]);

				// With actual data, a returned cheque posts the receipt at the payment date and
				// its reversal at the return date. Any withholding tax is handled the same way.
				if (Convert.TextToBoolean(dtldr[ISRCHQ_COL])) {
					if (hasActualData) {
						remainEntryCountGL++;
						gl.AddDoubleEntry(remainEntryCountGL,
							BankAccount, debtorAccNo, bankJrnType,
							ui_projNo, ui_deptNo, CurrencyCode,
							toBank_rate, toAcct_rate, toHome_rate,
							Convert.ToDecimal(dtldr["PaymentAmt"]), docDate,
							descToBankArPayment ? paymentDesc : debtorCompanyName,
							descToCoaArPayment ? paymentDesc : GetAccountDescription(BankAccount, dbSetting),
							docNo, chqno, null, dtlKey);

						remainEntryCountGL++;
						gl.AddDoubleEntry(remainEntryCountGL,
							debtorAccNo, BankAccount, bankJrnType,
							ui_projNo, ui_deptNo, CurrencyCode,
							toAcct_rate, toBank_rate, toHome_rate,
							Convert.ToDecimal(dtldr["PaymentAmt"]),
							System.Convert.ToDateTime(dtldr[RCHQDATE_COL]),
							descToCoaArPayment ? paymentDesc : GetAccountDescription(BankAccount, dbSetting),
							descToBankArPayment ? paymentDesc : debtorCompanyName,
							docNo, chqno, null, dtlKey);

						foreach (DataRow whdr in whList) {
							string wtCode = whdr[WTCODE_COL].ToString();
							string wtAcc = withholdingTax.GetWithholdingTaxAccount(wtCode);

							if (Convert.ToDecimal(whdr[WTAMT_COL]) != decimal.Zero) {
								remainEntryCountGL++;
								gl.AddDoubleEntry(remainEntryCountGL,
									wtAcc, debtorAccNo, bankJrnType,
									ui_projNo, ui_deptNo, CurrencyCode,
									toBank_rate, toAcct_rate, toHome_rate,
									Convert.ToDecimal(whdr[WTAMT_COL]),
									docDate,
									debtorCompanyName,
									descToCoaArPayment ? paymentDesc : GetAccountDescription(wtAcc, dbSetting),
									docNo, chqno, null, dtlKey);

								remainEntryCountGL++;
								gl.AddDoubleEntry(remainEntryCountGL,
									debtorAccNo, wtAcc, bankJrnType,
									ui_projNo, ui_deptNo, CurrencyCode,
									toAcct_rate, toBank_rate, toHome_rate,
									Convert.ToDecimal(whdr[WTAMT_COL]),
									System.Convert.ToDateTime(dtldr[RCHQDATE_COL]),
									descToCoaArPayment ? paymentDesc : GetAccountDescription(wtAcc, dbSetting),
									debtorCompanyName,
									docNo, chqno, null, dtlKey);
							}
						}
					} else {
						// Before the actual-data start, nothing is posted unless the cheque came
						// back on or after it. Then a pre-year payment adds opening-balance
						// entries, and the reversal is posted to GL at the return date.
						DateTime r = System.Convert.ToDateTime(dtldr[RCHQDATE_COL]);
						if (r.CompareTo(this.ActualDataStartPeriod.Date) >= 0) {
							if (preFiscalYear) {
								decimal debtorPay = Convert.ToDecimal(dtldr["PaymentAmt"]);
								ob.Add(debtorAccNo, ui_projNo, ui_deptNo, -myDecimalSetting.RoundCurrency(debtorPay * toAcct_rate), -myDecimalSetting.RoundCurrency(debtorPay * toHome_rate));
								if (Convert.ToDecimal(dtldr["WithholdingTax"]) != decimal.Zero) {
									debtorPay = Convert.ToDecimal(dtldr["WithholdingTax"]);
									ob.Add(debtorAccNo, ui_projNo, ui_deptNo, -myDecimalSetting.RoundCurrency(debtorPay * toAcct_rate), -myDecimalSetting.RoundCurrency(debtorPay * toHome_rate));
								}
                            }

							remainEntryCountGL++;
							gl.AddDoubleEntry(remainEntryCountGL,
								debtorAccNo, BankAccount, bankJrnType,
								ui_projNo, ui_deptNo, CurrencyCode,
								toAcct_rate, toBank_rate, toHome_rate,
								Convert.ToDecimal(dtldr["PaymentAmt"]), System.Convert.ToDateTime(dtldr[RCHQDATE_COL]),
								descToCoaArPayment ? paymentDesc : GetAccountDescription(BankAccount, dbSetting),
								descToBankArPayment ? paymentDesc : debtorCompanyName,
								docNo, chqno, null, dtlKey);

							foreach (DataRow whdr in whList) {
								string wtCode = whdr[WTCODE_COL].ToString();
								string wtAcc = withholdingTax.GetWithholdingTaxAccount(wtCode);

								if (Convert.ToDecimal(whdr["WithholdingTax"]) != decimal.Zero) {
									remainEntryCountGL++;
									gl.AddDoubleEntry(remainEntryCountGL,
										debtorAccNo, wtAcc, bankJrnType,
										ui_projNo, ui_deptNo, CurrencyCode,
										toAcct_rate, toBank_rate, toHome_rate,
										Convert.ToDecimal(whdr["WithholdingTax"]),
										System.Convert.ToDateTime(dtldr[RCHQDATE_COL]), 
										descToCoaArPayment ? paymentDesc : GetAccountDescription(wtAcc, dbSetting),
										debtorCompanyName,
										docNo, chqno, null, dtlKey);
								}
							}

							// Both bank legs of such a cheque are written here as a separate
							// BankTrans. The reversal uses the negated detail key, and both are
							// written only when post is true.
							BankTrans rchqBankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(maindr[DOCKEY_COL]));
							rchqBankTrans.Add(dtlKey, docNo, docDate, BankAccount, chqno, Convert.ToInt16(dtldr[FLOATDAY_COL]), paymentDesc, Convert.ToDecimal(dtldr["PaymentAmt"]) + Convert.ToDecimal(dtldr["WithholdingTax"]));
							rchqBankTrans.Add(-dtlKey, docNo, System.Convert.ToDateTime(dtldr[RCHQDATE_COL]), BankAccount, chqno, Convert.ToInt16(dtldr[FLOATDAY_COL]), paymentDesc, -Convert.ToDecimal(dtldr["PaymentAmt"]) - Convert.ToDecimal(dtldr["WithholdingTax"]));
							if (post) {
								BankTransCommand.Create(dbSetting).Add(rchqBankTrans);
							}
						}
					}
				} else {
					decimal debtoramt = decimal.Zero;
					decimal homeamt = decimal.Zero;
					decimal debtoramt2 = decimal.Zero;
					decimal homeamt2 = decimal.Zero;

					foreach (DataRow dataRow in postingData.Rows) {
						if (orgAmt == decimal.Zero) {
							break;
						}

						decimal currOrgAmt = Convert.ToDecimal(dataRow["OrgAmount"]);
						decimal currUnOrgAmt = Convert.ToDecimal(dataRow["UnroundedOrgAmount"]);
						decimal currLocalAmt = Convert.ToDecimal(dataRow["LocalAmount"]);
						// Ordinary lines take the posting rows, skipping those whose
						// UnroundedOrgAmount is already zero. Each row gives one debtor/bank pair
						// with its own project and department.
						if (currUnOrgAmt != decimal.Zero) {
							decimal debtorAmt2 = 0;
							// The bank-side amount is Amount2 when both rates are equal, and the
							// unrounded original when the bank uses the payment currency.
							// Otherwise it uses running rounding. Example: three pieces of 33.3333
							// at 1.1 round cumulatively to 36.67, 36.66 and 36.67, totalling
							// 110.00.
							if (toAcct_rate == toBank_rate) {
								debtorAmt2 = Convert.ToDecimal(dataRow["Amount2"]);
							} else if (toBank_rate == 1) {
								debtorAmt2 = currUnOrgAmt;
							} else {
								debtoramt2 += currUnOrgAmt * toBank_rate;
								debtorAmt2 = myDecimalSetting.RoundCurrency(debtoramt2) - homeamt2;
								homeamt2 += debtorAmt2;
							}

							if (hasActualData) {
								AddDoubleEntry(gl,
									ref remainEntryCountGL,
									debtorAccNo,
									BankAccount,
									bankJrnType,
									dataRow["ProjNo"],
									dataRow["DeptNo"],
									CurrencyCode,
									toAcct_rate,
									toBank_rate,
									toHome_rate,
									-currUnOrgAmt,
									-currLocalAmt,
									-Convert.ToDecimal(dataRow["Amount2"]),
									-debtorAmt2,
									docDate,
									descToCoaArPayment ? paymentDesc : GetAccountDescription(BankAccount, dbSetting),
									descToBankArPayment ? paymentDesc : debtorCompanyName,
									docNo, chqno, dtlKey);
							}

							// Pre-year payments also write opening balances with the same running
							// rounding on ToDebtorRate. A rate of 1 uses the unrounded original
							// directly.
							if (preFiscalYear) {
								decimal debtorAmt;
								if (toAcct_rate == 1) {
									debtorAmt = currUnOrgAmt;
								} else {
									debtoramt += currUnOrgAmt * toAcct_rate;
									debtorAmt = myDecimalSetting.RoundCurrency(debtoramt) - homeamt;
									homeamt += debtorAmt;
								}

								ob.Add(debtorAccNo, dataRow["ProjNo"], dataRow["DeptNo"], -debtorAmt, -currLocalAmt);
							}

							// Zeroing UnroundedOrgAmount marks the posting row consumed for the
							// rest of this method.
							dataRow["UnroundedOrgAmount"] = 0;

							orgAmt -= currOrgAmt;
						}
					}

					// The rounding accumulators restart for the withholding pieces, so their
					// cumulative rounding does not carry over from the payment pieces.
					debtoramt = decimal.Zero;
					homeamt = decimal.Zero;
					debtoramt2 = decimal.Zero;
					homeamt2 = decimal.Zero;

					// Withholding Tax
					foreach (DataRow whdr in whList) {
						string wtCode = whdr[WTCODE_COL].ToString();
						string wtAcc = withholdingTax.GetWithholdingTaxAccount(wtCode);

						decimal wtAmt = Convert.ToDecimal(whdr["WithholdingTax"]);

						foreach (DataRow dataRow in postingData.Rows) {
							if (wtAmt == decimal.Zero) {
								break;
							}

							decimal currOrgAmt = Convert.ToDecimal(dataRow["OrgAmount"]);
							decimal currUnOrgAmt = Convert.ToDecimal(dataRow["UnroundedOrgAmount"]);
							decimal currLocalAmt = Convert.ToDecimal(dataRow["LocalAmount"]);
							if (currUnOrgAmt != decimal.Zero) {
								decimal debtorAmt2 = 0;
								if (toAcct_rate == toBank_rate) {
									debtorAmt2 = Convert.ToDecimal(dataRow["Amount2"]);
								} else if (toBank_rate == 1) {
									debtorAmt2 = currUnOrgAmt;
								} else {
									debtoramt2 += currUnOrgAmt * toBank_rate;
									debtorAmt2 = myDecimalSetting.RoundCurrency(debtoramt2) - homeamt2;
									homeamt2 += debtorAmt2;
								}

								if (hasActualData) {
									AddDoubleEntry(gl,
										ref remainEntryCountGL,
										debtorAccNo,
										wtAcc,
										bankJrnType,
										dataRow["ProjNo"],
										dataRow["DeptNo"],
										CurrencyCode,
										toAcct_rate,
										toBank_rate,
										toHome_rate,
										-currUnOrgAmt,
										-currLocalAmt,
										-Convert.ToDecimal(dataRow["Amount2"]),
										-debtorAmt2,
										docDate,
										descToCoaArPayment ? paymentDesc : GetAccountDescription(wtAcc, dbSetting),
										debtorCompanyName,
										docNo, chqno, dtlKey);
								}
								if (preFiscalYear) {
									decimal debtorAmt;
									if (toAcct_rate == 1) {
										debtorAmt = currUnOrgAmt;
									} else {
										debtoramt += currUnOrgAmt * toAcct_rate;
										debtorAmt = myDecimalSetting.RoundCurrency(debtoramt) - homeamt;
										homeamt += debtorAmt;
									}

									ob.Add(debtorAccNo, dataRow["ProjNo"], dataRow["DeptNo"], -debtorAmt, -currLocalAmt);
								}

								dataRow["UnroundedOrgAmount"] = 0;

								wtAmt -= currOrgAmt;
							}
						}
					}
				}
			}

			// With post set and outside year-end closing, a GL id is created when entries exist
			// and none is set. The script's BeforePostGL method then runs, and the GL is replaced.
			// Opening balances are replaced whenever post is set.
			if (post) {
				if (!this.YearEndClosing) {
					if (gl.Count > 0 && gl.GLTrxId == 0) {
						gl.GLTrxId = GenerateGLTrxID(ds, dbSetting);
					}

					ARPaymentBeforePostGLEventArgs e = new ARPaymentBeforePostGLEventArgs(paymentEntity, dbSetting, gl);
					paymentEntity.ScriptObject.RunMethod("BeforePostGL", new Type[] { e.GetType() }, new object[] { e });

					command.AddReplace(gl, userID);
				}

				command2.AddReplace(ob);
			}

			// Tells the GL how many entry keys beyond the first reservation were used.
			if (remainEntryCountGL - gl_tableEntryKey > 0) {
				gl.NewDEKey((uint)(remainEntryCountGL - gl_tableEntryKey));
			}

			return gl;
		}
		
		/// <summary>
		/// Raises the shared key and adds two mirror legs. The second leg swaps the accounts,
		/// negates the amounts, and uses the contra currency rate and amount.
		/// </summary>
		private void AddDoubleEntry(GLTrans gl, ref long deKey, string accNo, string deAccNo, string journalType, object projNo, object deptNo, string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount, decimal homeAmount, decimal amount, decimal deAmount, DateTime transDate, string description, string deDescription, string refNo1, string refNo2, Int64 dtlKey) {
			deKey ++;
			gl.AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, homeAmount, amount, transDate, description, refNo1, refNo2, null, dtlKey);
			gl.AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount, -homeAmount, -deAmount, transDate, deDescription, refNo1, refNo2, null, dtlKey);
		}
		
		/// <summary>
		/// Reads an account's description from GLMast. A null result gives an empty string.
		/// </summary>
		private string GetAccountDescription(string accNo, DBSetting dbSetting) {
			object accountDesc = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo);
			if (accountDesc != null) {
				return accountDesc.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Splits every non-returned payment line into pieces, one per knock-off detail it pays,
		/// plus an unapplied remainder. Each piece carries debtor-currency, original, local and
		/// bank-side amounts. Rounding is adjusted so the pieces total the header amounts exactly.
		/// </summary>
		private DataTable GetPostingData(DataSet ds, DataSet documents, DBSetting dbSetting) {
			bool ShouldPostByOwnerDept = DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.GLLogic.PostByOwnerProjectDepartment());

			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			object ui_projNo = maindr[PROJNO_COL];
			object ui_deptNo = maindr[DEPTNO_COL];
			decimal toAcct_rate = Convert.ToDecimal(maindr[TODEBTORRATE_COL]);

			// First step: one row per live knock-off detail holding its Amount, which is used as
			// the capacity still to be paid. Its DocKey column holds the KnockOffKey.
			DataTable postingTable = new DataTable();
			postingTable.Columns.Add("DtlKey", typeof(Int64));
			postingTable.Columns.Add("DocKey", typeof(Int64));
			postingTable.Columns.Add("Amount", typeof(decimal));
			postingTable.Columns.Add("ProjNo", typeof(string));
			postingTable.Columns.Add("DeptNo", typeof(string));

			DataTable arinv_detailtable = documents.Tables[ARINVOICEDTL_TABLE];
			DataTable ardn_detailtable = documents.Tables[ARDNDTL_TABLE];

			string arInvKODocType = "RI";
			string arDNKODocType = "RD";

			foreach (DataRow maintable_dr in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {
				if (maintable_dr.RowState != DataRowState.Deleted) {
					string koDocType = maintable_dr[KNOCKOFFDOCTYPE_COL].ToString();
					DataRow[] dr = ds.Tables[ARPAYMENTKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + maintable_dr["KnockOffKey"]);
					
					for (int i = 0; i < dr.Length; i++) {
						DataRow newRow = postingTable.NewRow();
						newRow["DtlKey"] = dr[i][KNOCKOFFDTLKEY_COL];
						newRow["DocKey"] = dr[i]["KnockOffKey"];
						newRow["Amount"] = dr[i]["Amount"];

						DataTable dataTable = null;

						if (koDocType == arInvKODocType) {
							dataTable = arinv_detailtable;
						} else if (koDocType == arDNKODocType) {
							dataTable = ardn_detailtable;
						}

						// The matching document line supplies project and department unless the
						// owner-project option selects the header's.
						DataRow rowarinv = dataTable.Select("DtlKey=" + dr[i][KNOCKOFFDTLKEY_COL])[0];
						if (ShouldPostByOwnerDept) {
							newRow["ProjNo"] = ui_projNo;
							newRow["DeptNo"] = ui_deptNo;
						} else {
							newRow["ProjNo"] = rowarinv["ProjNo"];
							newRow["DeptNo"] = rowarinv["DeptNo"];
						}

						postingTable.Rows.Add(newRow);
					}
				}
			}

			DataTable dt = new DataTable();
			dt.Columns.Add("DtlKey", typeof(Int64));
			dt.Columns.Add("DocKey", typeof(Int64));
			dt.Columns.Add("OrgAmount", typeof(decimal));
			dt.Columns.Add("UnroundedOrgAmount", typeof(decimal));
			dt.Columns.Add("Amount", typeof(decimal));
			dt.Columns.Add("LocalAmount", typeof(decimal));
			dt.Columns.Add("ProjNo", typeof(string));
			dt.Columns.Add("DeptNo", typeof(string));
			dt.Columns.Add("Amount2", typeof(decimal));
			dt.Columns.Add("IsTax", typeof(bool));

			DataView currview = new DataView(ds.Tables[ARPAYMENTDTL_TABLE]);
			currview.Sort = SEQ_COL;
			// Returned-cheque lines are filtered out, and deleted lines are hidden by the view, so
			// only live received lines are split.
			currview.RowFilter = ISRCHQ_COL + "='" + Convert.BooleanToText(false) + "'";

			DataTable whTable = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];

			foreach (DataRowView currency_dr in currview) {
				Int64 dtlKey = Convert.ToInt64(currency_dr["DtlKey"]);

				decimal orgAmt = Convert.ToDecimal(currency_dr[PAYMENTAMT_COL]);
				decimal wtAmt = Convert.ToDecimal(currency_dr[WITHHOLDINGTAXAMT_COL]);

				// The line's withholding tax converted to the debtor's currency. It is taken out
				// first so the payment pieces cover only the net amount.
				decimal localAmt = myDecimalSetting.RoundCurrency(wtAmt * toAcct_rate);

				decimal pAmt = Convert.ToDecimal(currency_dr[DEBTORPAYMENTAMT_COL]) - localAmt;

				List<DataRow> whList = whTable.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey).ToList();

				ArrayList temparray = new ArrayList();
				ArrayList wtTempArray = new ArrayList();

				foreach (DataRow dr in postingTable.Rows) {
					if (pAmt == decimal.Zero) {
						break;
					}

					decimal amount = Convert.ToDecimal(dr["Amount"]);
					if (amount != decimal.Zero) {
						// Capacity is used first-come. Example: 1000 to spread over knock-offs of
						// 600 and 700 gives 600 and 400, leaving 300 of the second for the next
						// line.
						decimal payAmt = pAmt < amount ? pAmt : amount;

						dr["Amount"] = amount - payAmt;
						pAmt -= payAmt;
						// The original-currency share is the debtor amount divided by
						// ToDebtorRate, kept unrounded beside its rounded copy.
						decimal orgamt = payAmt / toAcct_rate;

						DataRow _drr = dt.NewRow();
						_drr["DtlKey"] = dr["DtlKey"];
						_drr["DocKey"] = dr["DocKey"];
						_drr["OrgAmount"] = myDecimalSetting.RoundCurrency(orgamt);
						_drr["UnroundedOrgAmount"] = orgamt;
						_drr["Amount"] = payAmt;
						_drr["ProjNo"] = dr["ProjNo"];
						_drr["DeptNo"] = dr["DeptNo"];
						_drr["IsTax"] = false;
						dt.Rows.Add(_drr);

						temparray.Add(_drr);
					}
				}

				// Any amount left after all knock-offs becomes an unapplied piece, with null keys
				// and the header's project and department.
				if (pAmt > decimal.Zero) {
					decimal orgamt = pAmt / toAcct_rate;

					DataRow _drr = dt.NewRow();
					_drr["DtlKey"] = DBNull.Value;
					_drr["DocKey"] = DBNull.Value;
					_drr["OrgAmount"] = myDecimalSetting.RoundCurrency(orgamt);
					_drr["UnroundedOrgAmount"] = orgamt;
					_drr["Amount"] = pAmt;
					_drr["ProjNo"] = ui_projNo;
					_drr["DeptNo"] = ui_deptNo;
					_drr["IsTax"] = false;
					dt.Rows.Add(_drr);

					temparray.Add(_drr);
				}

				// The last piece takes the line's PaymentAmt minus the rounded originals of the
				// earlier pieces, so the pieces add up exactly.
				for (int i = 0; i < temparray.Count; i++) {
					DataRow _drr = (DataRow)temparray[i];
					if (i == temparray.Count - 1) {
						_drr["OrgAmount"] = orgAmt;
						_drr["UnroundedOrgAmount"] = orgAmt;
						if (myDecimalSetting.RoundCurrency(orgAmt * toAcct_rate) != Convert.ToDecimal(_drr["Amount"])) {
							decimal orgDiff;
							orgDiff = decimal.Zero;

							for (int ii = i - 1; ii >= 0; ii--) {
								DataRow _drr2 = (DataRow)temparray[ii];
								decimal currOrgAmt = Convert.ToDecimal(_drr2["OrgAmount"]);
								decimal currUnOrgAmt = Convert.ToDecimal(_drr2["UnroundedOrgAmount"]);
								decimal currLocalAmt = Convert.ToDecimal(_drr2["Amount"]);
								// When the last piece's original no longer converts back to its
								// debtor amount, earlier pieces give up 0.01 each while their own
								// conversion still rounds to the same value. This stops once the
								// last piece converts to at least its amount.
								if (myDecimalSetting.RoundCurrency((currOrgAmt - 0.01m) * toAcct_rate) == currLocalAmt) {
									_drr2["OrgAmount"] = currOrgAmt - 0.01m;
									_drr2["UnroundedOrgAmount"] = currUnOrgAmt - 0.01m;
									orgDiff = orgDiff + 0.01m;

									if (myDecimalSetting.RoundCurrency((orgAmt + orgDiff) * toAcct_rate) >= Convert.ToDecimal(_drr["Amount"])) {
										break;
									}
								}
							}

							if (orgDiff > decimal.Zero) {
								_drr["OrgAmount"] = orgAmt + orgDiff;
								_drr["UnroundedOrgAmount"] = orgAmt + orgDiff;
							}	
						}
					} else {
						orgAmt -= Convert.ToDecimal(_drr["OrgAmount"]);
					}
				}

				// Withholding Tax
				foreach (DataRow whdr in whList) {
					decimal wt = Convert.ToDecimal(whdr["WithholdingTax"]);
					decimal localAmt2 = myDecimalSetting.RoundCurrency(wt * toAcct_rate);
					wtTempArray = new ArrayList();
					foreach (DataRow dr in postingTable.Rows) {
						if (localAmt2 == decimal.Zero) {
							break;
						}

						decimal amount = Convert.ToDecimal(dr["Amount"]);
						if (amount != decimal.Zero) {
							decimal payAmt = localAmt2 < amount ? localAmt2 : amount;

							dr["Amount"] = amount - payAmt;
							localAmt2 -= payAmt;
							decimal orgamt = payAmt / toAcct_rate;

							DataRow _drr = dt.NewRow();
							_drr["DtlKey"] = dr["DtlKey"];
							_drr["DocKey"] = dr["DocKey"];
							_drr["OrgAmount"] = myDecimalSetting.RoundCurrency(orgamt);
							_drr["UnroundedOrgAmount"] = orgamt;
							_drr["Amount"] = payAmt;
							_drr["ProjNo"] = dr["ProjNo"];
							_drr["DeptNo"] = dr["DeptNo"];
							_drr["IsTax"] = true;
							dt.Rows.Add(_drr);

							wtTempArray.Add(_drr);
						}
					}

					if (localAmt2 > decimal.Zero) {
						decimal orgamt = localAmt2 / toAcct_rate;

						DataRow _drr = dt.NewRow();
						_drr["DtlKey"] = DBNull.Value;
						_drr["DocKey"] = DBNull.Value;
						_drr["OrgAmount"] = myDecimalSetting.RoundCurrency(orgamt);
						_drr["UnroundedOrgAmount"] = orgamt;
						_drr["Amount"] = localAmt2;
						_drr["ProjNo"] = ui_projNo;
						_drr["DeptNo"] = ui_deptNo;
						_drr["IsTax"] = true;
						dt.Rows.Add(_drr);

						wtTempArray.Add(_drr);
					}

					for (int i = 0; i < wtTempArray.Count; i++) {
						DataRow _drr = (DataRow)wtTempArray[i];
						if (i == wtTempArray.Count - 1) {
							_drr["OrgAmount"] = wt;
							_drr["UnroundedOrgAmount"] = wt;
							if (myDecimalSetting.RoundCurrency(wt * toAcct_rate) != Convert.ToDecimal(_drr["Amount"])) {
								decimal orgDiff;
								orgDiff = decimal.Zero;

								for (int ii = i - 1; ii >= 0; ii--) {
									DataRow _drr2 = (DataRow)wtTempArray[ii];
									decimal currOrgAmt = Convert.ToDecimal(_drr2["OrgAmount"]);
									decimal currUnOrgAmt = Convert.ToDecimal(_drr2["UnroundedOrgAmount"]);
									decimal currLocalAmt = Convert.ToDecimal(_drr2["Amount"]);
									if (myDecimalSetting.RoundCurrency((currOrgAmt - 0.01m) * toAcct_rate) == currLocalAmt) {
										_drr2["OrgAmount"] = currOrgAmt - 0.01m;
										_drr2["UnroundedOrgAmount"] = currUnOrgAmt - 0.01m;
										orgDiff = orgDiff + 0.01m;

										if (myDecimalSetting.RoundCurrency((wt + orgDiff) * toAcct_rate) >= Convert.ToDecimal(_drr["Amount"])) {
											break;
										}
									}
								}

								if (orgDiff > decimal.Zero) {
									_drr["OrgAmount"] = wt + orgDiff;
									_drr["UnroundedOrgAmount"] = wt + orgDiff;
								}
							}
						} else {
							wt -= Convert.ToDecimal(_drr["OrgAmount"]);
						}
					}
				}
			}

			// Local amounts are converted with ToHomeRate using running rounding per knock-off
			// key. When the rate is 1, the rounded original is used directly.
			Hashtable hash = new Hashtable();
			decimal hm_rate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);
			decimal payAmt2 = Convert.ToDecimal(maindr["LocalPaymentAmt"]);
			decimal accRoundValue = decimal.Zero;
			decimal prevRoundValue = decimal.Zero;
			foreach (DataRow dr in dt.Rows) {
				Int64 paymentKey = Convert.ToInt64(dr["DocKey"]);
				decimal orgAmt;
				decimal amt;

				if (hash.ContainsKey(paymentKey)) {
					List<decimal> keyvalue = (List<decimal>)hash[paymentKey];
					if (keyvalue.Count == 2) {
						accRoundValue = keyvalue[0];
						prevRoundValue = keyvalue[1];
					} else {
						accRoundValue = decimal.Zero;
						prevRoundValue = decimal.Zero;
					}
				} else {
					accRoundValue = decimal.Zero;
					prevRoundValue = decimal.Zero;
				}

				orgAmt = (hm_rate == Decimal.One ? Convert.ToDecimal(dr["OrgAmount"]) : Convert.ToDecimal(dr["UnroundedOrgAmount"]) * hm_rate);
				amt = CalcRoundedValue(ref accRoundValue, ref prevRoundValue, orgAmt);

				dr["LocalAmount"] = amt;
				payAmt2 -= amt;

				if (hash.ContainsKey(paymentKey)) {
					hash[paymentKey] = new List<decimal>{ accRoundValue, prevRoundValue };
				} else {
					hash.Add(paymentKey, new List<decimal>{ accRoundValue, prevRoundValue });
				}
			}

			// The gap to the header LocalPaymentAmt is pushed into pieces from the end. A piece
			// that would change sign is set to zero and the rest moves on to the previous one.
			for (int i = dt.Rows.Count - 1; i >= 0; i--) {
				if (payAmt2 == decimal.Zero) {
					break;
				}

				DataRow dr = dt.Rows[i];
				decimal amount = Convert.ToDecimal(dr["LocalAmount"]);
				if (amount != decimal.Zero) {
					decimal tempAmt = amount + payAmt2;

					if ((amount < decimal.Zero && tempAmt > decimal.Zero) || (amount > decimal.Zero && tempAmt < decimal.Zero)) {
						payAmt2 = tempAmt;
						tempAmt = decimal.Zero;
					} else {
						payAmt2 = decimal.Zero;
					}

					dr["LocalAmount"] = tempAmt;
				}
			}

			// Whatever is still left goes onto the last piece whose UnroundedOrgAmount is
			// non-zero.
			if (payAmt2 != decimal.Zero) {
				for (int i = dt.Rows.Count - 1; i >= 0; i--) {
					DataRow dr = dt.Rows[i];
					if (Convert.ToDecimal(dr["UnroundedOrgAmount"]) != decimal.Zero) {
						decimal amount = Convert.ToDecimal(dr["LocalAmount"]);
						dr["LocalAmount"] = amount + payAmt2;
						break;
					}
				}
			}

			// Amount2 is each piece rounded in the debtor's currency. The same end-first
			// adjustment makes the pieces total the header PaymentAmt.
			payAmt2 = Convert.ToDecimal(maindr["PaymentAmt"]);
			foreach (DataRow dr in dt.Rows) {
				decimal orgAmt = (toAcct_rate == Decimal.One ? Convert.ToDecimal(dr["OrgAmount"]) : Convert.ToDecimal(dr["UnroundedOrgAmount"]) * toAcct_rate);
				decimal Amount3 = myDecimalSetting.RoundCurrency(orgAmt);
				dr["Amount2"] = Amount3;
				payAmt2 -= Amount3;
			}

			for (int i = dt.Rows.Count - 1; i >= 0; i--) {
				if (payAmt2 == decimal.Zero) {
					break;
				}

				DataRow dr = dt.Rows[i];
				decimal amount = Convert.ToDecimal(dr["Amount2"]);
				if (amount != decimal.Zero) {
					decimal tempAmt = amount + payAmt2;

					if ((amount < decimal.Zero && tempAmt > decimal.Zero) || (amount > decimal.Zero && tempAmt < decimal.Zero)) {
						payAmt2 = tempAmt;
						tempAmt = decimal.Zero;
					} else {
						payAmt2 = decimal.Zero;
					}

					dr["Amount2"] = tempAmt;
				}
			}

			if (payAmt2 != decimal.Zero) {
				for (int i = dt.Rows.Count - 1; i >= 0; i--) {
					DataRow dr = dt.Rows[i];
					if (Convert.ToDecimal(dr["UnroundedOrgAmount"]) != decimal.Zero) {
						decimal amount = Convert.ToDecimal(dr["Amount2"]);
						dr["Amount2"] = amount + payAmt2;
						break;
					}
				}
			}

			return dt;
		}
		
		/// <summary>
		/// Returns the next piece of a running rounded total. Example with two-decimal rounding:
		/// 0.333, 0.333 and 0.334 give 0.33, 0.34 and 0.33, which total 1.00.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue = accValue + value;
			decimal accValueRounded = myDecimalSetting.RoundCurrency(accValue);
			decimal retValue = accValueRounded - prevValue;
			prevValue = accValueRounded;
			return retValue;
		}

		/// <summary>
		/// Replaces the stored tax transaction for this payment. It is removed for deleted, newly
		/// cancelled or pre-actual-data payments, and nothing is done for one already cancelled.
		/// </summary>
		public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			TaxTransCommand command = TaxTransCommand.Create(dbSetting);
			if (maindr.RowState == DataRowState.Deleted) {
				if (!Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original])) {
					command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
				}
				return;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org && cancelled) {
					command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
					return;
				}
			}

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				return;
			}

			DBRegistry reg = DBRegistry.Create(dbSetting);
			DateTime docDate = Convert.ToDateTime(maindr[DOCDATE_COL]);

			if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
				command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
				return;
			}

			TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
			command.AddReplace(taxTrans);
		}

		/// <summary>
		/// Builds the tax transaction without saving it. It is empty for deleted, cancelled or
		/// pre-actual-data payments. Otherwise it has one purchase entry per line that has a bank
		/// charge tax code, including lines whose tax is zero.
		/// </summary>
		public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			TaxTrans taxTrans = new TaxTrans(dbSetting, docType, Convert.ToInt64(maindr[DOCKEY_COL, maindr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

			if (maindr.RowState == DataRowState.Deleted) {
				return taxTrans;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org && cancelled) {
					return taxTrans;
				}
			}

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				return taxTrans;
			}

			DBRegistry reg = DBRegistry.Create(dbSetting);
			DateTime docDate = Convert.ToDateTime(maindr[DOCDATE_COL]);

			if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
				return taxTrans;
			}

			string docNo = maindr[DOCNO_COL].ToString();
			decimal homeRate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);
			string debtorCompanyName = GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString());

			TaxType taxType = TaxType.Create(dbSetting);

			DataView view = new DataView(ds.Tables[ARPAYMENTDTL_TABLE]);
			view.Sort = SEQ_COL;

			DataTable paymentMethodTable = GetPaymentMethodData();

			for (int i = 0; i < view.Count; i ++) {
				DataRowView dtldr = view[i];

				string bankChargeTaxCode = dtldr[BANKCHARGETAXTYPE_COL].ToString();
				decimal bankChargeTax = Convert.ToDecimal(dtldr[BANKCHARGETAX_COL]);
				decimal toBankRate = Convert.ToDecimal(dtldr[TOBANKRATE_COL]);
				// Converts bank currency to local: ToHomeRate divided by the line's ToBankRate,
				// rounded as a rate.
				decimal conversionRate = myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate);

				if (bankChargeTaxCode.Length > 0 && bankChargeTax >= decimal.Zero) {
					string paymentMethod = dtldr[PAYMENTMETHOD_COL].ToString();

					string bankChargeAccount = "";
					string currencyCode = "";
					string coBName = "";
					string coBRNo = "";
					string coRegNo = "";

					DataRow drr_1 = paymentMethodTable.Rows.Find(paymentMethod);

					if (drr_1 != null) {
						bankChargeAccount = drr_1["BankChargeAccount"].ToString();
						currencyCode = drr_1[CURRENCYCODE_COL].ToString();
						coBName = drr_1["BankChargeTaxBName"].ToString();
						coBRNo = drr_1["BankChargeTaxBRNo"].ToString();
						coRegNo = drr_1["BankChargeTaxRegisterNo"].ToString();
					}

					decimal bcTaxRate = Convert.ToDecimal(dtldr[BANKCHARGETAXRATE_COL]);
					string taxAccount = taxType.GetTaxAccount(bankChargeTaxCode);
					if (taxType.GetUseTransactionTaxAccount(bankChargeTaxCode)) {
						taxAccount = bankChargeAccount;
					}

					decimal bankCharge = Convert.ToDecimal(dtldr[BANKCHARGE_COL]);
					decimal foreignAmt = bankCharge * conversionRate;

					decimal bctax = bankChargeTax * conversionRate;

					taxTrans.Add(bankChargeTaxCode, TaxSupplyPurchase.Purchase, docNo, docDate, docDate, dtldr[BANKCHARGEPROJNO_COL], dtldr[BANKCHARGEDEPTNO_COL], bankChargeAccount, coBName, currencyCode, conversionRate, bankCharge, foreignAmt, bankChargeTax, bctax, Convert.ToInt64(dtldr[DTLKEY_COL]), Convert.ToInt32(dtldr[SEQ_COL]), bcTaxRate, taxAccount, coBRNo, coRegNo, dtldr[BANKCHARGETAXREFNO_COL].ToString(), "", "", "BANK CHARGES");
				}
			}

			return taxTrans;
		}
		
		/// <summary>
		/// An empty tax transaction keyed to the given payment, for comparing against what is
		/// stored.
		/// </summary>
		public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting) {
			string docType = "RP";
			return new TaxTrans(dbSetting, docType, docKey);
		}

		/// <summary>
		/// Keeps a cash-book payment document in step with this receipt, linked through CBKey.
		/// Deleting deletes it, a cancel change cancels or uncancels it, and a pre-actual-data date
		/// deletes it and clears the link.
		/// </summary>
		protected void PostCashBook(DataSet ds, string userID, DBSetting dbSetting) {
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			CYDETOR.TelroNex.GL.CashBook.CashBookCommand cashBookCmd = CYDETOR.TelroNex.GL.CashBook.CashBookCommand.Create(dbSetting);


			if (maindr.RowState == DataRowState.Deleted) {
				if (maindr[CBKEY_COL, DataRowVersion.Original] != DBNull.Value) {
					cashBookCmd.Delete(Convert.ToInt64(maindr[CBKEY_COL, DataRowVersion.Original]));
				}
				return;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org) {
					if (cancelled) {
						cashBookCmd.CancelDocument(Convert.ToInt64(maindr[CBKEY_COL]), userID);
					} else {
						cashBookCmd.UncancelDocument(Convert.ToInt64(maindr[CBKEY_COL]), userID);
					}
					return;
				}
			}

			DateTime docDate = Convert.ToDateTime(maindr[DOCDATE_COL]);
			if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
				if (maindr[CBKEY_COL] != DBNull.Value) {
					cashBookCmd.Delete(Convert.ToInt64(maindr[CBKEY_COL]));
					maindr[CBKEY_COL] = DBNull.Value;
				}
				return;
			}

			CashBook mCashbook = null;
			CashBookDetail mDetail = null;
			if (maindr[CBKEY_COL] == DBNull.Value) {
				mCashbook = cashBookCmd.AddNew(CashBookType.Payment);
				maindr[CBKEY_COL] = mCashbook.DocKey;
				mDetail = mCashbook.AddDetail();
			} else {
				// An existing cash book keeps its first detail, has its payment lines cleared and
				// rebuilt, and has its totals recomputed.
				mCashbook = cashBookCmd.Edit(Convert.ToInt64(maindr[CBKEY_COL]));
				mDetail = mCashbook.EditDetail(0);
                mCashbook.ClearPaymentDetails();
            }

            mCashbook.EnableAutoUpdateFirstPaymentAmount = false;
			decimal totalAmount = decimal.Zero;
			decimal totalRCHQAmount = decimal.Zero;

			Hashtable paymentKey2CashbookPaymentKey = new Hashtable();

			foreach (DataRow dr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (dr.RowState != DataRowState.Deleted) {
                    CashBookPaymentDetail mPaymentDetail = mCashbook.AddPaymentDetail();
					mPaymentDetail.PaymentMethod = dr[PAYMENTMETHOD_COL].ToString();
					mPaymentDetail.PaymentBy = dr[PAYMENTBY_COL].ToString();
					mPaymentDetail.ToBankRate = Convert.ToDecimal(dr[TOBANKRATE_COL]);
					mPaymentDetail.ChequeNo = dr[CHEQUENO_COL].ToString();
					mPaymentDetail.FloatDay = Convert.ToInt16(dr[FLOATDAY_COL]);

					// The cash book records the gross amount, meaning the received amount plus the
					// tax withheld.
					mPaymentDetail.PaymentAmount = Convert.ToDecimal(dr["PaymentAmt"]) + Convert.ToDecimal(dr["WithholdingTax"]);

					mPaymentDetail.BankCharge = Convert.ToDecimal(dr[BANKCHARGE_COL]);

					mPaymentDetail.IsReturnedCheque = Convert.TextToBoolean(dr[ISRCHQ_COL]);
					mPaymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(dr[RCHQDATE_COL]);
					mPaymentDetail.BankChargeProjNo = Convert.ToDBString(dr[BANKCHARGEPROJNO_COL]);
					mPaymentDetail.BankChargeDeptNo = Convert.ToDBString(dr[BANKCHARGEDEPTNO_COL]);
					mPaymentDetail.BankChargeTaxType = Convert.ToDBString(dr[BANKCHARGETAXTYPE_COL]);
					mPaymentDetail.BankChargeTaxRate = Convert.ToDecimal(dr[BANKCHARGETAXRATE_COL]);
					mPaymentDetail.BankChargeTax = Convert.ToDecimal(dr[BANKCHARGETAX_COL]);
					mPaymentDetail.BankChargeTaxRefNo = Convert.ToDBString(dr[BANKCHARGETAXREFNO_COL]);

					// Maps each payment line's DtlKey to its new cash-book line key, so
					// withholding rows can be attached to the right cash-book line.
					if (!paymentKey2CashbookPaymentKey.Contains(dr[DTLKEY_COL])) {
						paymentKey2CashbookPaymentKey.Add(dr[DTLKEY_COL], mPaymentDetail.DtlKey);
					}

					if (mPaymentDetail.IsReturnedCheque) {
						totalRCHQAmount += (decimal)mPaymentDetail.PaymentAmount;
					}
					totalAmount += (decimal)mPaymentDetail.PaymentAmount;
				}
			}

			foreach (DataRow dr in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					if (paymentKey2CashbookPaymentKey.Contains(dr[DTLKEY_COL])) {
						Int64 cashbookPaymentKey = (Int64)paymentKey2CashbookPaymentKey[dr[DTLKEY_COL]];
						CashBookWithholdingTaxDocDtl whDtl = null;
						whDtl = mCashbook.AddWithholdingTaxDocDtl(cashbookPaymentKey);
						whDtl.PaymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);
						whDtl.WithholdingTaxCode = Convert.ToDBString(dr[WTCODE_COL]);
						whDtl.WithholdingTaxRate = Convert.ToDecimal(dr[WTRATE_COL]);
						whDtl.WithholdingTax = Convert.ToDecimal(dr["WithholdingTax"]);
					}
				}
			}

			mDetail.AccNo = maindr[DEBTORCODE_COL].ToString();
			mDetail.Description = maindr[DESCRIPTION_COL].ToString();
			mDetail.ProjNo = Convert.ToDBString(maindr[PROJNO_COL]);
			mDetail.DeptNo = Convert.ToDBString(maindr[DEPTNO_COL]);
			mDetail.ToAccountRate = Convert.ToDecimal(maindr[TODEBTORRATE_COL]);
			mDetail.Amount = totalAmount;
			mDetail.RCHQAmount = totalRCHQAmount;
			mDetail.TaxType = DBNull.Value;

			mCashbook.GLTrxID = Convert.ToDBInt64(maindr[GLTRXID_COL]);
			mCashbook.DocNo = maindr[DOCNO_COL].ToString();
			mCashbook.DocDate = Convert.ToDateTime(maindr[DOCDATE_COL]);
			mCashbook.CurrencyCode = maindr[CURRENCYCODE_COL].ToString();
			mCashbook.CurrencyRate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);
			mCashbook.DealWith = GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString());
			string desc = maindr[DESCRIPTION_COL].ToString();
			if (desc.Length > 0) {
				mCashbook.Description = desc;
			} else {
				mCashbook.Description = DBNull.Value;
			}
			mCashbook.SourceType = "RP";
			mCashbook.SourceKey = Convert.ToInt64(maindr[DOCKEY_COL]);
			mCashbook.Note = maindr[NOTE_COL].ToString();
			mCashbook.DocNo2 = maindr[DOCNO2_COL].ToString();

			mCashbook.Save(userID);
		}

		/// <summary>
		/// Works out how much each referenced deposit's transferred amount changes. Cancel flags
		/// reverse every live line and uncancel flags restore them, on top of the deltas from each
		/// line's row state.
		/// </summary>
		protected void UpdateDeposit(DataSet ds, DBSetting dbSetting, bool cancel, bool uncancel) {
			string debtorAccNo = null;
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];
			if (maindr.RowState != DataRowState.Deleted) {
				debtorAccNo = maindr[DEBTORCODE_COL].ToString();
			}
			
			DataTable table = new DataTable();
			table.Columns.Add(DOCKEY_COL, typeof(Int64));
			table.Columns.Add("TransferedAmt", typeof(decimal));

			if (cancel) {
				foreach (DataRow detaildr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
					if (detaildr.RowState != DataRowState.Deleted) {
						object depositkey = detaildr[DEPOSITDOCKEY_COL];
						if (depositkey != DBNull.Value) {
							decimal amount = -Convert.ToDecimal(detaildr[DTLPAYMENTAMT_COL]);
							DataRow drr = table.NewRow();
							drr[0] = depositkey;
							drr[1] = amount;
							table.Rows.Add(drr);
						}
					}
				}
			}

			if (uncancel) {
				foreach (DataRow detaildr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
					if (detaildr.RowState != DataRowState.Deleted) {
						object depositkey = detaildr[DEPOSITDOCKEY_COL];
						if (depositkey != DBNull.Value) {
							decimal amount = Convert.ToDecimal(detaildr[DTLPAYMENTAMT_COL]);
							DataRow drr = table.NewRow();
							drr[0] = depositkey;
							drr[1] = amount;
							table.Rows.Add(drr);
						}
					}
				}
			}

			foreach (DataRow detali_dr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (detali_dr.RowState == DataRowState.Deleted) {
					object orgDeDocKey = detali_dr[DEPOSITDOCKEY_COL, DataRowVersion.Original];

					if (orgDeDocKey != DBNull.Value) {
						DataRow drr = table.NewRow();
						drr[0] = orgDeDocKey;
						drr[1] = -Convert.ToDecimal(detali_dr[DTLPAYMENTAMT_COL, DataRowVersion.Original]);
						table.Rows.Add(drr);
					}
				} else if (detali_dr.RowState == DataRowState.Added) {
					object deDocKey = detali_dr[DEPOSITDOCKEY_COL];

					if (deDocKey != DBNull.Value) {
						DataRow drr = table.NewRow();
						drr[0] = deDocKey;
						drr[1] = Convert.ToDecimal(detali_dr[DTLPAYMENTAMT_COL]);
						table.Rows.Add(drr);
					}
				} else if (detali_dr.RowState == DataRowState.Modified) {
					object orgDeDocKey = detali_dr[DEPOSITDOCKEY_COL, DataRowVersion.Original];
					object deDocKey = detali_dr[DEPOSITDOCKEY_COL];

					// When an edited line keeps the same deposit, only the difference is recorded.
					// Example: 500 changed to 300 gives -200. A different deposit records -500 on
					// the old deposit and +300 on the new one.
					if (orgDeDocKey != DBNull.Value) {
						decimal amount = -Convert.ToDecimal(detali_dr[DTLPAYMENTAMT_COL, DataRowVersion.Original]);
						if (orgDeDocKey.Equals(deDocKey)) {
							amount += Convert.ToDecimal(detali_dr[DTLPAYMENTAMT_COL]);
							deDocKey = DBNull.Value;
						}

						if (amount != decimal.Zero) {
							DataRow drr = table.NewRow();
							drr[0] = orgDeDocKey;
							drr[1] = amount;
							table.Rows.Add(drr);
						}
					}

					if (deDocKey != DBNull.Value) {
						DataRow drr = table.NewRow();
						drr[0] = deDocKey;
						drr[1] = Convert.ToDecimal(detali_dr[DTLPAYMENTAMT_COL]);
						table.Rows.Add(drr);
					}
				}
			}

			if (table.Rows.Count > 0) {
				UpdateARDeposit(table, debtorAccNo, dbSetting);
			}
		}

		protected void PostBankTrans(DataSet ds, DBSetting dbSetting) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			BankTransCommand command = BankTransCommand.Create(dbSetting);

			// During year-end closing, finding an existing bank entry with no statement date, or
			// one dated after the year end, leaves the bank transactions as they are.
			if (YearEndClosing) {
				foreach (DataRow dr in dbSetting.GetDataTable("SELECT BankStatementDate FROM BankTrans WHERE SourceType=? AND SourceKey=?", false, docType, maindr[DOCKEY_COL, maindr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]).Rows) {
					if (dr[0] == DBNull.Value) {
						return;
					}
					if ((DateTime)dr[0] > this.YearEndDate) {
						return;
					}
				}
			}

			DateTime docDate;

			if (maindr.RowState == DataRowState.Deleted) {
				command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
				return;
			}
			
			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org && cancelled) {
					command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
					return;
				}
			}

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
				return;
			}

			docDate = Convert.ToDateTime(maindr[DOCDATE_COL]);
			bool hasActualData = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;

			BankTrans bankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(maindr[DOCKEY_COL]));

			DataTable paymentMethodTable = GetPaymentMethodData();

			// Scans the non-returned lines from the end. firstRow becomes the last such line in
			// table order, and allLocal stays true only if every bank uses local currency.
			bool allLocal = true;
			DataRow firstRow = null; 

			for (int i = ds.Tables[ARPAYMENTDTL_TABLE].Rows.Count - 1; i >= 0; i --) {
				DataRow detaildr = ds.Tables[ARPAYMENTDTL_TABLE].Rows[i];
				if (detaildr.RowState != DataRowState.Deleted) {
					if (!Convert.TextToBoolean(detaildr[ISRCHQ_COL])) {
						if (firstRow == null) {
							firstRow = detaildr;
						}

						string bankCurrCode = paymentMethodTable.Rows.Find(detaildr[PAYMENTMETHOD_COL])[CURRENCYCODE_COL].ToString();
						if (bankCurrCode != myGeneralSetting.LocalCurrencyCode) {
							allLocal = false;
							break;
						}
					}
				}
			}

			decimal totalPaymentAmt = decimal.Zero;

			foreach (DataRow detaildr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (detaildr.RowState != DataRowState.Deleted) {
					if (!Convert.TextToBoolean(detaildr[ISRCHQ_COL])) {
						totalPaymentAmt += Convert.ToDecimal(detaildr["PaymentAmt"]);
					}
				}
			}

			// When all banks are local, each line's local amount is capped by what remains of
			// LocalPaymentAmt after withholding. firstRow takes the remainder. Example: 1000.00
			// split as 333.33 and 666.66 ends with 666.67 on firstRow.
			decimal remainToLocalAmount = Convert.ToDecimal(maindr["LocalPaymentAmt"]);

			foreach (DataRow detaildr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (detaildr.RowState != DataRowState.Deleted) {
					DataRow pdr = paymentMethodTable.Rows.Find(detaildr[PAYMENTMETHOD_COL].ToString());

					decimal toLocalAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(detaildr["PaymentAmt"]) * Convert.ToDecimal(detaildr[TOBANKRATE_COL]));

					if (allLocal && !Convert.TextToBoolean(detaildr[ISRCHQ_COL])) {
						remainToLocalAmount -= Convert.ToDecimal(detaildr["WithholdingTax"]) * Convert.ToDecimal(detaildr[TOBANKRATE_COL]);

						if (toLocalAmt > remainToLocalAmount || detaildr == firstRow) {
							toLocalAmt = remainToLocalAmount;
						}

						remainToLocalAmount -= toLocalAmt;
					}

					decimal bankRecAmt = toLocalAmt;

					if (hasActualData) {
						decimal bankCharge = Convert.ToDecimal(detaildr[BANKCHARGE_COL]);
						string bcTaxCode = detaildr[BANKCHARGETAXTYPE_COL].ToString();
						decimal bctax = Convert.ToDecimal(detaildr[BANKCHARGETAX_COL]);
						if (bcTaxCode.Length > 0 && bctax > decimal.Zero) {
							bankCharge += bctax;
						}

						// MergeBankChargeTrans nets the charge and its tax into the main entry.
						// Otherwise the charge is a separate negative entry, keyed by
						// BankChargeDtlKey, which is created once and stored on the line.
						if (Convert.TextToBoolean(pdr["MergeBankChargeTrans"]) && bankCharge > decimal.Zero) {
							toLocalAmt -= bankCharge;
						}

						bankTrans.Add(Convert.ToInt64(detaildr[DTLKEY_COL]), maindr[DOCNO_COL].ToString(), docDate, pdr["BankAccount"].ToString(), detaildr[CHEQUENO_COL].ToString(), Convert.ToInt16(detaildr[FLOATDAY_COL]), GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString()), toLocalAmt);
						if (!Convert.TextToBoolean(pdr["MergeBankChargeTrans"]) && bankCharge > decimal.Zero) {
							if (detaildr["BankChargeDtlKey"] == DBNull.Value) {
								detaildr["BankChargeDtlKey"] = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
							}
							bankTrans.Add(Convert.ToInt64(detaildr["BankChargeDtlKey"]), maindr[DOCNO_COL].ToString(), docDate, pdr["BankAccount"].ToString(), detaildr[CHEQUENO_COL].ToString(), Convert.ToInt16(detaildr[FLOATDAY_COL]), "BANK CHARGES", -bankCharge);
						}
					}
					
					// A returned cheque on or after the actual-data start adds a reversal at the
					// return date. It uses the negated line key, zero float days and the amount
					// before any bank charge.
					if (Convert.TextToBoolean(detaildr[ISRCHQ_COL])) {
						DateTime raw_date = Convert.ToDateTime(detaildr[RCHQDATE_COL]);

						if (raw_date >= ActualDataStartPeriod.Date) {
							bankTrans.Add(-Convert.ToInt64(detaildr[DTLKEY_COL]), maindr[DOCNO_COL].ToString(), raw_date, pdr["BankAccount"].ToString(), detaildr[CHEQUENO_COL].ToString(), 0, GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString()), -bankRecAmt);
						}
					}
				}
			}

			command.Add(bankTrans);
		}
		
		/// <summary>
		/// Maps a user-defined field type to its audit column type. Unlisted types are logged as
		/// strings.
		/// </summary>
		private DocumentAuditTrail.ColumnType GetType(UDF.UDFType type) {
			switch (type) {
				case UDF.UDFType.Boolean:
					return DocumentAuditTrail.ColumnType.Boolean;
				case UDF.UDFType.Date:
					return DocumentAuditTrail.ColumnType.DateTime;
				case UDF.UDFType.Decimal:
					return DocumentAuditTrail.ColumnType.Currency;
				case UDF.UDFType.Integer:
					return DocumentAuditTrail.ColumnType.Integer;
				default:
					return DocumentAuditTrail.ColumnType.String;
			}
		}
		
		/// <summary>
		/// Writes the document audit trail and an activity log entry. Payments with a SourceType
		/// come from another document and are skipped. A cancel or uncancel change is logged as
		/// that event rather than as an update.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting) {
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			if (maindr[SOURCETYPE_COL, maindr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value) {
				return;
			}

			AuditTrail.EventType type;
			if (maindr.RowState == DataRowState.Added) {
				type = AuditTrail.EventType.Created;
			} else if (maindr.RowState == DataRowState.Deleted) {
				type = AuditTrail.EventType.Deleted;
			} else {
				type = AuditTrail.EventType.Updated;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org) {
					type = cancelled ? AuditTrail.EventType.Cancelled : AuditTrail.EventType.UnCancelled;
				}
			}

			AuditColumnMap distbl = new AuditColumnMap(Localizer.GetString(ARPaymentString.ARPayment), ds.Tables[ARPAYMENT_TABLE]);

			distbl.AddColumn(GLTRXID_COL, Localizer.GetString(ARPaymentString.GLTransactionID), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(DOCNO_COL, Localizer.GetString(ARPaymentString.OrNo), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(DEBTORCODE_COL, Localizer.GetString(ARPaymentString.Debtor), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(DOCDATE_COL, Localizer.GetString(ARPaymentString.Date), DocumentAuditTrail.ColumnType.DateTime);
			distbl.AddColumn(DESCRIPTION_COL, Localizer.GetString(ARPaymentString.Description), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(PROJNO_COL, Localizer.GetString(ARPaymentString.ProjNo), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(DEPTNO_COL, Localizer.GetString(ARPaymentString.DeptNo), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(CURRENCYCODE_COL, Localizer.GetString(ARPaymentString.Currency), DocumentAuditTrail.ColumnType.String);
			distbl.AddColumn(TODEBTORRATE_COL, Localizer.GetString(ARPaymentString.ToDebtorRate), DocumentAuditTrail.ColumnType.Rate);
			distbl.AddColumn(TOHOMERATE_COL, Localizer.GetString(ARPaymentString.ToHomeRate), DocumentAuditTrail.ColumnType.Rate);

			UDF.UDFColumn[] arUDF = new UDF.UDFUtil(dbSetting).GetUDF(ARPAYMENT_TABLE);
			for (int i = 0; i < arUDF.Length; i++) {
				// Image, multiple and file-path user fields are left out of the audit.
				if (arUDF[i].Type != UDF.UDFType.Image && arUDF[i].Type != UDF.UDFType.Multiple && arUDF[i].Type != UDF.UDFType.FilePath) {
					distbl.AddColumn(arUDF[i].FieldName, arUDF[i].Caption, GetType(arUDF[i].Type));
				}
			}

			AuditColumnMap dataTable = new AuditColumnMap(Localizer.GetString(ARPaymentString.Detail), ds.Tables[ARPAYMENTDTL_TABLE]);

			dataTable.AddColumn(PAYMENTMETHOD_COL, Localizer.GetString(ARPaymentString.PaymentMethod), DocumentAuditTrail.ColumnType.String);
			dataTable.AddColumn(PAYMENTBY_COL, Localizer.GetString(ARPaymentString.PaymentBy), DocumentAuditTrail.ColumnType.String);
			dataTable.AddColumn(TOBANKRATE_COL, Localizer.GetString(ARPaymentString.ToBankRate), DocumentAuditTrail.ColumnType.Rate);
			dataTable.AddColumn(CHEQUENO_COL, Localizer.GetString(ARPaymentString.ChequeNo), DocumentAuditTrail.ColumnType.String);
			dataTable.AddColumn(FLOATDAY_COL, Localizer.GetString(ARPaymentString.FloatDay), DocumentAuditTrail.ColumnType.Integer);
			dataTable.AddColumn(BANKCHARGE_COL, Localizer.GetString(ARPaymentString.BankCharge), DocumentAuditTrail.ColumnType.Currency);
			dataTable.AddColumn(BANKCHARGETAXTYPE_COL, Localizer.GetString(ARPaymentString.BankChargeTaxCode), DocumentAuditTrail.ColumnType.String);
			dataTable.AddColumn(BANKCHARGETAXRATE_COL, Localizer.GetString(ARPaymentString.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Float);
			dataTable.AddColumn(BANKCHARGETAX_COL, Localizer.GetString(ARPaymentString.BankChargeTax), DocumentAuditTrail.ColumnType.Currency);
			dataTable.AddColumn(BANKCHARGETAXREFNO_COL, Localizer.GetString(ARPaymentString.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.String);
			dataTable.AddColumn(PAYMENTAMT_COL, Localizer.GetString(ARPaymentString.PaymentAmount), DocumentAuditTrail.ColumnType.Currency);
			dataTable.AddColumn(WITHHOLDINGTAXAMT_COL, Localizer.GetString(ARPaymentString.WithholdingTax), DocumentAuditTrail.ColumnType.Currency);
			dataTable.AddColumn(ISRCHQ_COL, Localizer.GetString(ARPaymentString.IsRCHQ), DocumentAuditTrail.ColumnType.Boolean);
			dataTable.AddColumn(RCHQDATE_COL, Localizer.GetString(ARPaymentString.RCHQDate), DocumentAuditTrail.ColumnType.DateTime);

			AuditColumnMap knockoffTable = new AuditColumnMap(Localizer.GetString(ARPaymentString.KnockOff), ds.Tables[ARPAYMENTKNOCKOFF_TABLE]);

			knockoffTable.AddColumn(KNOCKOFFDOCTYPE_COL, Localizer.GetString(ARPaymentString.DocType), DocumentAuditTrail.ColumnType.String);
			knockoffTable.AddColumn(KNOCKOFFDOCKEY_COL, Localizer.GetString(ARPaymentString.DocKey), DocumentAuditTrail.ColumnType.String);
			knockoffTable.AddColumn(KNOCKOFFDOCNO_COL, Localizer.GetString(ARPaymentString.DocNo), DocumentAuditTrail.ColumnType.String);
			knockoffTable.AddColumn(KOAMOUNT_COL, Localizer.GetString(ARPaymentString.Amount), DocumentAuditTrail.ColumnType.Currency);
			knockoffTable.AddColumn(GAINLOSSDATE_COL, Localizer.GetString(ARPaymentString.GainLossDate), DocumentAuditTrail.ColumnType.DateTime);

			DocumentAuditTrail docTrail = new DocumentAuditTrail(dbSetting, "RP");
			docTrail.PostAuditLog(distbl, dataTable, knockoffTable, dbSetting, type);

			if (maindr[SOURCETYPE_COL, maindr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
				// The activity entry also requires no SourceKey. An update is logged only when the
				// built change text is not empty.
				if (maindr[SOURCEKEY_COL, maindr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
					String s = "";
					docTrail.BuildAuditLog(distbl, dataTable, type, ref s);

					Int64 docKey;

					if (maindr.RowState == DataRowState.Deleted) {
						docKey = Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]);
					} else {
						docKey = Convert.ToInt64(maindr[DOCKEY_COL]);
					}

					String subject = "";
					if (type == AuditTrail.EventType.Created) {
						subject = Localizer.GetString(ARPaymentString.CreateNewARPayment, this.myUserAuthentication.LoginUserID, maindr[DOCNO_COL].ToString());
						Activity.Log(dbSetting, "RP", docKey, 0, subject, s);
					} else if (type == AuditTrail.EventType.Updated) {
						if (s.Length > 0) {
							subject = Localizer.GetString(ARPaymentString.UpdatedARPayment, this.myUserAuthentication.LoginUserID, maindr[DOCNO_COL, DataRowVersion.Original].ToString());
							Activity.Log(dbSetting, "RP", docKey, 0, subject, s);
						}
					} else if (type == AuditTrail.EventType.Deleted) {
						subject = Localizer.GetString(ARPaymentString.DeleteARPayment, this.myUserAuthentication.LoginUserID, maindr[DOCNO_COL, DataRowVersion.Original].ToString());
						Activity.Log(dbSetting, "RP", docKey, 0, subject, s);
					}
				}
			}
		}
		
		/// <summary>
		/// Saves the discount credit note for the total DiscountAmt of the live knock-offs, reusing
		/// the one in ReferCNDocKey if set. The new key and number are stored back on the header. A
		/// zero total returns without touching the credit note.
		/// </summary>
		protected void PostCN(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat, string taxCode, Int64 firstCNDtlKey) {
			decimal discTot = decimal.Zero;
			DataTable table = ds.Tables[ARPAYMENTKNOCKOFF_TABLE];

			foreach (DataRow dr in table.Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					discTot += Convert.ToDecimal(dr[DISCOUNTAMT_COL]);
				}
			}

			if (discTot == 0) {
				return;
			}

			DBRegistry reg = DBRegistry.Create(dbSetting);

			// A default discount account must be set in the registry. Its description from GLMast
			// becomes the credit-note line description.
			string arDiscAccount = reg.GetString(new DiscountAccountID());

			if (arDiscAccount.Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.SetDefaultDiscountAcc));
			}

			object descobj = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", arDiscAccount);
			string arDiscDesc = descobj == null ? "" : descobj.ToString();

			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			ARCNDataAccess cncmnd = ARCNDataAccess.Create(dbSetting);
			cncmnd.AllowByPassTaxTransSeverity = true;

			ARCNEntity _ARCN = maindr[REFERCNDOCKEY_COL] != DBNull.Value ? cncmnd.GetARCN(Convert.ToInt64(maindr[REFERCNDOCKEY_COL])) : cncmnd.NewARCN();

			// The credit note either takes the payment's number or keeps its existing one, and is
			// numbered in the given format when its number is empty.
			if (reg.GetBoolean(new ARDiscountCNFollowORNo())) {
				_ARCN.DocNo = maindr[DOCNO_COL].ToString();
			} else {
				if (maindr[REFERCNDOCNO_COL].ToString().Length > 0) {
					_ARCN.DocNo = maindr[REFERCNDOCNO_COL].ToString();
				}
				_ARCN.DocNoFormat = docNoFormat;
			}

			_ARCN.DebtorCode = maindr[DEBTORCODE_COL].ToString();
			_ARCN.CurrencyCode = GetDebtorCurrencyCode(_ARCN.DebtorCode);
			// The credit note's rate converts the debtor's currency to local. Example:
			// ToDebtorRate 0.25 and ToHomeRate 1 give 4.
			_ARCN.CurrencyRate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(maindr[TOHOMERATE_COL]) / Convert.ToDecimal(maindr[TODEBTORRATE_COL]));
			_ARCN.DocDate = maindr[REFERCNDOCDATE_COL] == DBNull.Value ? Convert.ToDateTime(maindr[DOCDATE_COL]) : Convert.ToDateTime(maindr[REFERCNDOCDATE_COL]);
			_ARCN.JournalType = reg.GetString(new ARCreditNoteJournalTypeID());
			_ARCN.Description = Localizer.GetString(ARPaymentString.PostFromARPayment, maindr[DOCNO_COL].ToString());
			_ARCN.Reason = maindr[REFERCNREASON_COL].ToString();

			_ARCN.InclusiveTax = true;

			// The line with the given key is reused when found. Otherwise a new line carries the
			// whole discount.
			CYDETOR.TelroNex.ARAP.ARCN.ARCNDTLEntity _ARCNDetail = _ARCN.GetDetail(firstCNDtlKey);
			if (_ARCNDetail == null) {
				_ARCNDetail = _ARCN.NewDetail();
			}

			_ARCNDetail.AccNo = arDiscAccount;
			_ARCNDetail.Description = arDiscDesc;
			_ARCNDetail.ProjNo = maindr[PROJNO_COL];
			_ARCNDetail.DeptNo = maindr[DEPTNO_COL];

			if (taxCode.Length > 0) {
				_ARCNDetail.TaxType = taxCode;
			} else {
				_ARCNDetail.TaxType = DBNull.Value;
			}

			_ARCNDetail.Amount = discTot;

			Hashtable knockOffHT = _ARCN.GetKnockOffHT();
			foreach (DataRow dr in table.Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					decimal amt = Convert.ToDecimal(dr[DISCOUNTAMT_COL]);

					if (amt != decimal.Zero) {
						// Each discount is knocked off against the same document, on the
						// knock-off's gain/loss date.
						_ARCN.KnockOff(knockOffHT, dr[KNOCKOFFDOCTYPE_COL].ToString(), Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL]), amt, Convert.ToDBDateTime(dr[GAINLOSSDATE_COL]));
					}
				}
			}

			myFiscalYear.DisableTransactionDateChecking();

			try {
				cncmnd.FiscalYearStartPeriod = this.FiscalYearStartPeriod;
				cncmnd.ActualDataStartPeriod = this.ActualDataStartPeriod;
				cncmnd.YearEndClosing = this.YearEndClosing;

				cncmnd.MustUseTaxType = false;

				// The user id is passed only when creating a new credit note. An existing one is
				// saved with null.
				cncmnd.SaveARCN(_ARCN, maindr[REFERCNDOCKEY_COL] == DBNull.Value ? userID : null);
			} catch (DuplicateDocumentNoException ex) {
				DataRow dr = _ARCN.ARCNTable.Rows[0];
				if (dr.RowState != DataRowState.Added) {
					_ARCN.DocNo = dr[DOCNO_COL, DataRowVersion.Original].ToString();
					cncmnd.SaveARCN(_ARCN, maindr[REFERCNDOCKEY_COL] == DBNull.Value ? userID : null);
				} else {
					string msgPostfix = " (ARPayment[" + maindr[DOCKEY_COL].ToString() + "])";
					throw new AppException(ex.Message + msgPostfix, ex);
				}
			} finally {
				myFiscalYear.EnableTransactionDateChecking();
			}

			maindr[REFERCNDOCKEY_COL] = _ARCN.DocKey;
			maindr[REFERCNDOCNO_COL] = _ARCN.DocNo;
		}

		/// <summary>
		/// Builds the discount credit note the same way PostCN does but does not save it, and
		/// returns its tax audit for comparison. It returns null when there is no credit note and
		/// no discount.
		/// </summary>
		protected TaxTransAudit CheckCNTaxTransAudit(DataSet ds, DBSetting dbSetting, string docNoFormat, string taxCode) {
			TaxTransAudit ttrAudit = null;
			ARCNDataAccess cncmnd = ARCNDataAccess.Create(dbSetting);
			DBRegistry reg = DBRegistry.Create(dbSetting);

			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			ARCNEntity _ARCN = null;
			Int64 firstARCNDtlKey = -1;
			if (maindr[REFERCNDOCKEY_COL] != DBNull.Value) {
				try {
					_ARCN = cncmnd.GetARCN(Convert.ToInt64(maindr[REFERCNDOCKEY_COL]));
				} catch (APCNRecordNotFoundException) {
					_ARCN = null;
				}
			}

			decimal discTot;
			discTot = decimal.Zero;
			DataTable table = ds.Tables[ARPAYMENTKNOCKOFF_TABLE];
			foreach (DataRow dr in table.Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					discTot += Convert.ToDecimal(dr[DISCOUNTAMT_COL]);
				}
			}

			if (_ARCN == null) {
				if (discTot == 0) {
					return ttrAudit;
				}
				_ARCN = cncmnd.NewARCN();
			} else {
				if (maindr.RowState == DataRowState.Modified) {
					bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);
					bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);

					if (cancelled != cancelled_org && !cancelled) {
						_ARCN.ARCNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
					}
				}

				// Outside year-end closing with a discount present, the first line by Seq is kept
				// for reuse and the others are deleted. When none is kept, all lines are cleared.
				if (!this.YearEndClosing && discTot != decimal.Zero) {
					int j = 0;
					foreach (DataRow dr in _ARCN.ARCNDTLTable.Select("", SEQ_COL, DataViewRowState.CurrentRows)) {
						if (j == 0) {
							firstARCNDtlKey = Convert.ToInt64(dr[DTLKEY_COL]);
						} else {
							_ARCN.DeleteDetail(Convert.ToInt64(dr[DTLKEY_COL]));
						}
						j++;
					}
				}

				if (firstARCNDtlKey == -1) {
					_ARCN.ClearDetails();
				}
				_ARCN.ClearKnockOff();

				// A zero discount on an existing credit note returns the audit of the emptied
				// note.
				if (discTot == decimal.Zero) {
					return cncmnd.GetTaxTrans(_ARCN.Data, dbSetting).GetTaxTransAudit();
				}
			}

			string arDiscAccount = reg.GetString(new DiscountAccountID());
			if (arDiscAccount.Length == 0) {
				throw new AppException(Localizer.GetString(ARPaymentString.SetDefaultDiscountAcc));
			}

			object descobj = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", arDiscAccount);
			string arDiscDesc = descobj == null ? "" : descobj.ToString();

			if (reg.GetBoolean(new ARDiscountCNFollowORNo())) {
				_ARCN.DocNo = maindr[DOCNO_COL].ToString();
			} else {
				if (maindr[REFERCNDOCNO_COL].ToString().Length > 0) {
					_ARCN.DocNo = maindr[REFERCNDOCNO_COL].ToString();
				}
				_ARCN.DocNoFormat = docNoFormat;
			}

			_ARCN.DebtorCode = maindr[DEBTORCODE_COL].ToString();
			_ARCN.CurrencyCode = GetDebtorCurrencyCode(_ARCN.DebtorCode);
			_ARCN.CurrencyRate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(maindr[TOHOMERATE_COL]) / Convert.ToDecimal(maindr[TODEBTORRATE_COL]));
			_ARCN.DocDate = maindr[REFERCNDOCDATE_COL] == DBNull.Value ? Convert.ToDateTime(maindr[DOCDATE_COL]) : Convert.ToDateTime(maindr[REFERCNDOCDATE_COL]);
			_ARCN.JournalType = reg.GetString(new ARCreditNoteJournalTypeID());
			_ARCN.Description = Localizer.GetString(ARPaymentString.PostFromARPayment, maindr[DOCNO_COL].ToString());
			_ARCN.Reason = maindr[REFERCNREASON_COL].ToString();
			_ARCN.InclusiveTax = true;

			ARCNDTLEntity _ARCNDetail = _ARCN.GetDetail(firstARCNDtlKey);
			if (_ARCNDetail == null) {
				_ARCNDetail = _ARCN.NewDetail();
			}

			_ARCNDetail.AccNo = arDiscAccount;
			_ARCNDetail.Description = arDiscDesc;
			_ARCNDetail.ProjNo = maindr[PROJNO_COL];
			_ARCNDetail.DeptNo = maindr[DEPTNO_COL];

			if (taxCode.Length > 0) {
				_ARCNDetail.TaxType = taxCode;
			} else {
				_ARCNDetail.TaxType = DBNull.Value;
			}

			_ARCNDetail.Amount = discTot;

			Hashtable knockOffHT = _ARCN.GetKnockOffHT();
			foreach (DataRow dr in table.Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					decimal amt = Convert.ToDecimal(dr[DISCOUNTAMT_COL]);
					if (amt != decimal.Zero) {
						_ARCN.KnockOff(knockOffHT, dr[KNOCKOFFDOCTYPE_COL].ToString(), Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL]), amt, Convert.ToDBDateTime(dr[GAINLOSSDATE_COL]));
					}
				}
			}

			cncmnd.FiscalYearStartPeriod = this.FiscalYearStartPeriod;
			cncmnd.ActualDataStartPeriod = this.ActualDataStartPeriod;
			cncmnd.YearEndClosing = this.YearEndClosing;

			cncmnd.MustUseTaxType = false;

			ttrAudit = cncmnd.GetTaxTrans(_ARCN.Data, dbSetting).GetTaxTransAudit();

			return ttrAudit;
		}
		
		/// <summary>
		/// Returns null when no credit note is linked. Otherwise it returns the audit of an empty
		/// tax transaction for that credit note.
		/// </summary>
		protected TaxTransAudit CheckRemovedCNTaxTransAudit(object referCNDocKey, DBSetting dbSetting) {
			TaxTransAudit ttrAudit = null;
			if (referCNDocKey == DBNull.Value) {
				return ttrAudit;
			}
			ttrAudit = ARCNDataAccess.Create(dbSetting).GetRemovedTaxTrans(Convert.ToInt64(referCNDocKey), dbSetting).GetTaxTransAudit();
			return ttrAudit;
		}

		/// <summary>
		/// Replaces the withholding tax receipts: one entry for each live withholding row under
		/// each live line. Local amounts are the rounded product with ToHomeRate.
		/// </summary>
		protected void PostWithholdingTax(DataSet ds, DBSetting dbSetting) {
			string docType = "RP";
			DataRow maindr = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			WithholdingTaxTransCommand command = WithholdingTaxTransCommand.Create(dbSetting);

			if (maindr.RowState == DataRowState.Deleted) {
				command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL, DataRowVersion.Original]));
				return;
			}

			if (maindr.RowState == DataRowState.Modified) {
				bool cancelled = Convert.TextToBoolean(maindr[CANCELLED_COL]);
				bool cancelled_org = Convert.TextToBoolean(maindr[CANCELLED_COL, DataRowVersion.Original]);

				if (cancelled != cancelled_org && cancelled) {
					command.Remove(docType, Convert.ToInt64(maindr[DOCKEY_COL]));
					return;
				}
			}

			if (Convert.TextToBoolean(maindr[CANCELLED_COL])) {
				return;
			}

			string currencyCode = maindr[CURRENCYCODE_COL].ToString();
			decimal homeRate = Convert.ToDecimal(maindr[TOHOMERATE_COL]);
			string ownerName = GetDebtorCompanyName(maindr[DEBTORCODE_COL].ToString());

			WithholdingTaxTrans whtax = new WithholdingTaxTrans(dbSetting, docType, Convert.ToInt64(maindr[DOCKEY_COL]));

			foreach (DataRow dr in ds.Tables[ARPAYMENTDTL_TABLE].Rows) {
				if (dr.RowState != DataRowState.Deleted) {
					Int64 dtlKey = Convert.ToInt64(dr[DTLKEY_COL]);

					List<DataRow> whList = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey).ToList();

					foreach (DataRow whdr in whList) {
						string code = whdr[WTCODE_COL].ToString();
						decimal rate = Convert.ToDecimal(whdr[WTRATE_COL]);
						decimal amt = Convert.ToDecimal(whdr[WTPAYMENTAMT_COL]);
						decimal wt = Convert.ToDecimal(whdr[WTAMT_COL]);

						whtax.Add(code, WithholdingTaxReceiptPayment.Receipt, Convert.ToInt64(whdr[WTTAXDOCDTLKEY_COL]), Convert.ToInt32(dr[SEQ_COL]), maindr[DOCNO_COL].ToString(), Convert.ToDateTime(maindr[DOCDATE_COL]), maindr[DEBTORCODE_COL].ToString(), ownerName, currencyCode, homeRate, amt, myDecimalSetting.RoundCurrency(homeRate * amt), wt, myDecimalSetting.RoundCurrency(wt * homeRate), rate);
					}
				}
			}

			command.AddReplace(whtax);
		}
		
		/// <summary>
		/// Blocks knock-off changes on a document recorded with BDR bad debt when the affected
		/// gain/loss date falls within the range covered by the GST processor. It is skipped during
		/// year-end closing or when CheckKnockOffBadDebt is off.
		/// </summary>
		protected void CheckKnockOffDocBadDebt(DataSet ds, DBSetting dbSetting) {
			if (this.YearEndClosing) {
				return;
			}

			if (!this.CheckKnockOffBadDebt) {
				return;
			}

			DataRow mainRow = ds.Tables[ARPAYMENT_TABLE].Rows[0];

			ARBadDebtCommand badDebtCommand = ARBadDebtCommand.Create(dbSetting);

			DBDateTime dbMin = (DBDateTime)DBNull.Value;
			DBDateTime dbMax = (DBDateTime)DBNull.Value;
			object minDate = dbSetting.ExecuteScalar("SELECT MIN(FromDate) FROM GSTProcessor");
			object maxDate = dbSetting.ExecuteScalar("SELECT MAX(ToDate) FROM GSTProcessor");
			// The range runs from the earliest FromDate to the latest ToDate. If either is
			// missing, no knock-off is checked.
			if (minDate != null && maxDate != null) {
				dbMin = (DBDateTime)Convert.ToDateTime(minDate);
				dbMax = (DBDateTime)Convert.ToDateTime(maxDate);
			}

			foreach (DataRow dr in ds.Tables[ARPAYMENTKNOCKOFF_TABLE].Rows) {

				// Check only Knockoff when KO'ing a BDR ARI or 
				// 'Added' or 'Modified' with changes in Amount or GainLossDate
				ARBadDebtEntity entity = null;

				Int64 koDocKey = (dr.RowState != DataRowState.Deleted ? Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL]) : Convert.ToInt64(dr[KNOCKOFFDOCKEY_COL, DataRowVersion.Original]));
				string koDocType = (dr.RowState != DataRowState.Deleted ? dr[KNOCKOFFDOCTYPE_COL].ToString() : dr[KNOCKOFFDOCTYPE_COL, DataRowVersion.Original].ToString());
				string koDocNo = (dr.RowState != DataRowState.Deleted ? dr[KNOCKOFFDOCNO_COL].ToString() : dr[KNOCKOFFDOCNO_COL, DataRowVersion.Original].ToString());

				string docTypeName = string.Empty;
				string gainLossDate = string.Empty;
				// The type name is only used in the message. Any type other than "RI" is described
				// as a debit note.
				if (koDocType == "RI") {
					docTypeName = "A/R Invoice";
				} else {
					docTypeName = "A/R Debit Note";
				}

				if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Added) {
					DateTime d = (dr.RowState != DataRowState.Deleted ? Convert.ToDateTime(dr[GAINLOSSDATE_COL]) : Convert.ToDateTime(dr[GAINLOSSDATE_COL, DataRowVersion.Original]));

					gainLossDate = d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

					if (dbMin.HasValue && dbMax.HasValue) {
						if (d.CompareTo((DateTime)dbMin) >= 0 && d.CompareTo((DateTime)dbMax) <= 0) {
							entity = badDebtCommand.LoadARBadDebt(koDocKey, koDocType);
						}
					}
				} else if (dr.RowState == DataRowState.Modified) {
					decimal org = Convert.ToDecimal(dr[KOAMOUNT_COL, DataRowVersion.Original]);
					decimal cur = Convert.ToDecimal(dr[KOAMOUNT_COL]);

					DateTime org_date = Convert.ToDateTime(dr[GAINLOSSDATE_COL, DataRowVersion.Original]);
					DateTime cur_date = Convert.ToDateTime(dr[GAINLOSSDATE_COL]);

					gainLossDate = string.Format("{0} to {1}", org_date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), cur_date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

					// An edited knock-off is checked only when its amount or date changed. It
					// counts if either the old or the new date falls in the range.
					if (org != cur || org_date != cur_date) {
						if (dbMin.HasValue && dbMax.HasValue) {
							if ((org_date.CompareTo((DateTime)dbMin) >= 0 && org_date.CompareTo((DateTime)dbMax) <= 0) || (cur_date.CompareTo((DateTime)dbMin) >= 0 && cur_date.CompareTo((DateTime)dbMax) <= 0)) {
								entity = badDebtCommand.LoadARBadDebt(koDocKey, koDocType);
							}
						}
					}
				}

				if (entity != null &&
					entity.BadDebtType == ARBadDebtType.BDR) {
					throw new AppException(Localizer.GetString(ARPaymentString.UnableUpdateKnockOffARInvoiceOrARDN, docTypeName, koDocNo, gainLossDate));
				}
			}
		}

		/// <summary>
		/// Sets the cancelled flag and saves through SaveARPayment, so every posting step sees the
		/// cancel change on the modified header.
		/// </summary>
		public void CancelARPayment(Int64 docKey, string userID) {
			ARPaymentEntity arpayment = this.GetARPayment(docKey);
			arpayment.ARPaymentTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
			this.SaveARPayment(arpayment, userID);
		}

		public void CancelARPayment(string docNo, string userID) {
			this.CancelARPayment(this.GetDocKey(docNo), userID);
		}

		public void UncancelARPayment(Int64 docKey, string userID) {
			ARPaymentEntity arpayment = this.GetARPayment(docKey);
			arpayment.ARPaymentTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
			this.SaveARPayment(arpayment, userID);
		}

		public void UncancelARPayment(string docNo, string userID) {
			this.UncancelARPayment(this.GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Deletes each key on its own. Abort exceptions are dropped silently, while other failures
		/// are gathered per key and thrown together once all keys have been tried.
		/// </summary>
		public void DeleteARPayments(Int64[] docKey, string userID) {
			if (docKey == null) {
				throw new ArgumentNullException("docKey");
			}

			CYDETOR.TelroNex.ARAP.ARPayment.Exceptions.DeleteARPaymentException ex = new CYDETOR.TelroNex.ARAP.ARPayment.Exceptions.DeleteARPaymentException();

			for (int i = 0; i < docKey.Length; i++) {
				try {
					this.DeleteARPayment(docKey[i], userID);
                } catch (CYDETOR.TelroNex.ContextException.AbortException) {
                } catch (Exception ex1) {
					ex.SetError(docKey[i], ex1);
				}
			}

			if (ex.Error.Count > 0) {
				throw ex;
			}
		}
		
		/// <summary>
		/// Only SQL server settings are supported. Settings, user, fiscal year and both periods are
		/// filled in before the instance is returned.
		/// </summary>
		public static ARPaymentDataAccess Create(DBSetting dbSetting) {
			if (dbSetting.ServerType == DBServerType.SQL) {
				SqlARPaymentDataAccess access = new SqlARPaymentDataAccess(dbSetting);
				access.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
				access.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
				access.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
				access.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
				access.FiscalYearStartPeriod = access.myFiscalYear.FiscalYearStartPeriod;
				access.ActualDataStartPeriod = access.myFiscalYear.ActualDataStartPeriod;
				return access;
			}
			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		/// <summary>
		/// On by default. Setting it false lets CheckKnockOffDocBadDebt return without checking.
		/// </summary>
		internal bool CheckKnockOffBadDebt = true;
	}
}
