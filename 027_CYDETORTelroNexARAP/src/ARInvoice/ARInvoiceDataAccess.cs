/*
 * Holds the shared logic for reading, checking and posting accounts-receivable invoices. Each
 * invoice is held as a DataSet with a header table and a detail table, and every routine here
 * reads only the first header row. A concrete subclass does the storage. The helpers here build a
 * new header (AddNewRecord), stamp it before saving (EndUpdate), and check or correct it
 * (CheckIntegrity, CheckCurrencyRate, CheckToAccountRate). They then turn it into ledger,
 * opening-balance, tax and audit records (PostGL, PostOBTrans, PostTaxTrans, PostAuditLog). The
 * posting and checking routines branch on row state, original column values and the Cancelled text
 * flag, so they only work while the DataSet's changes have not yet been accepted. The static
 * Create factory fills in the fiscal periods and settings that all of these methods read.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.ARBadDebt;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	/// <summary>
	/// Abstract base whose storage members are supplied by a server-specific subclass. The fields
	/// below are filled in only by Create, so an instance built any other way has null periods and
	/// settings, and most checks here would then fail.
	/// </summary>
	public abstract class ARInvoiceDataAccess
	{
		/// <summary>
		/// Start of the current fiscal year. PostGL opens its opening-balance command on this
		/// period and sends anything dated before it to opening balances instead of the ledger.
		/// </summary>
		internal CYDETOR.TelroNex.Period FiscalYearStartPeriod;
		/// <summary>
		/// Documents dated on or after this period count as actual data. Only these get ledger
		/// entries, detail account checks and tax transactions; tax dated earlier is removed or
		/// left empty.
		/// </summary>
		internal CYDETOR.TelroNex.Period ActualDataStartPeriod;
		/// <summary>
		/// Source of both periods above; set only by Create.
		/// </summary>
		internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;

		/// <summary>
		/// Supplies LocalCurrencyCode. It is the fallback whenever the registry's tax base currency
		/// code is empty, and the currency whose rate must be exactly one.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		/// <summary>
		/// Read only by CalcRoundedValue, which casts it to BaseDecimalSetting to round currency.
		/// </summary>
		internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		/// <summary>
		/// Its LoginUserID is written into the trash record and into the activity log messages.
		/// </summary>
		internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;		

	    /// <summary>
	    /// When true, PostGL leaves ledger entries untouched (no removal, no posting) but still
	    /// updates opening balances, and PostGLTrxIDTrash writes nothing.
	    /// </summary>
	    internal bool YearEndClosing;

		/// <summary>
		/// Defaults to false. When no handler is attached to ConfirmChangeTaxTransFormEvent, this
		/// decides whether the confirmation silently succeeds or throws.
		/// </summary>
		protected bool myAllowByPassTaxTransSeverity = false;

		#region Constants

		#region Table - ARInvoice
		/// <summary>
		/// Constant variable for ARInvoice table.
		/// </summary>
		public const string ARINVOICE_TABLE = "ARInvoice";

		/// <summary>
		/// Constant variable of ARInvoice detail table name.
		/// </summary>
		public const string ARINVOICEDTL_TABLE = "ARInvoiceDTL";

		//DocKey
		/// <summary>
		/// Constant variable for DocKey column of ARInvoice table.
		/// </summary>
		public const string DOCKEY_COL = "DocKey";

		//DocNo
		/// <summary>
		/// Constant variable for DocNo column of ARInvoice table.
		/// </summary>
		public const string DOCNO_COL = "DocNo";

		//DebtorCode
		/// <summary>
		/// Constant variable for DebtorCode column of ARInvoice table.
		/// </summary>
		public const string DEBTORCODE_COL = "DebtorCode";

		//JournalType
		/// <summary>
		/// Constant variable for JournalType column of ARInvoice table.
		/// </summary>
		public const string JOURNALTYPE_COL = "JournalType";

		//DocDate
		/// <summary>
		/// Constant variable for DocDate column of ARInvoice table.
		/// </summary>
		public const string DOCDATE_COL = "DocDate";

		//TaxDate
		/// <summary>
		/// Constant variable for TaxDate column of ARInvoice table.
		/// </summary>
		public const string TAXDATE_COL = "TaxDate";

		//DisplayTerm
		/// <summary>
		/// Constant variable for DisplayTerm column of ARInvoice table.
		/// </summary>
		public const string DISPLAYTERM_COL = "DisplayTerm";

		//DueDate
		/// <summary>
		/// Constant variable for DueDate column of ARInvoice table.
		/// </summary>
		public const string DUEDATE_COL = "DueDate";

		//Description
		/// <summary>
		/// Constant variable for Description column of ARInvoice table.
		/// </summary>
		public const string DESCRIPTION_COL = "Description";

		//SalesAgent
		/// <summary>
		/// Constant variable for SalesAgent column of ARInvoice table.
		/// </summary>
		public const string SALESAGENT_COL = "SalesAgent";

		//CurrencyCode
		/// <summary>
		/// Constant variable for CurrencyCode column of ARInvoice table.
		/// </summary>
		public const string CURRENCYCODE_COL = "CurrencyCode";

		//CurrencyRate
		/// <summary>
		/// Constant variable for CurrencyRate column of ARInvoice table.
		/// </summary>
		public const string CURRENCYRATE_COL = "CurrencyRate";

		//ToTaxCurrencyRate
		/// <summary>
		/// Constant variable for ToTaxCurrencyRate column of ARInvoice table.
		/// </summary>
		public const string TOTAXCURRENCYRATE_COL = "ToTaxCurrencyRate";

		//Total
		/// <summary>
		/// Constant variable for Total column of ARInvoice table.
		/// </summary>
		public const string TOTAL_COL = "Total";

		//LocalTotal
		/// <summary>
		/// Constant variable for LocalTotal column of ARInvoice table.
		/// </summary>
		public const string LOCALTOTAL_COL = "LocalTotal";

		//Total2
		/// <summary>
		/// Constant variable for Total2 column of ARInvoice table.
		/// </summary>
		public const string TOTAL2_COL = "Total2";

		//LocalTotal2
		/// <summary>
		/// Constant variable for LocalTotal2 column of ARInvoice table.
		/// </summary>
		public const string LOCALTOTAL2_COL = "LocalTotal2";

		//ExTax
		/// <summary>
		/// Constant variable for ExTax column of ARInvoice table.
		/// </summary>
		public const string EXTAX_COL = "ExTax";

		//LocalExTax
		/// <summary>
		/// Constant variable for LocalExTax column of ARInvoice table.
		/// </summary>
		public const string LOCALEXTAX_COL = "LocalExTax";

		//Tax
		/// <summary>
		/// Constant variable for Tax column of ARInvoice table.
		/// </summary>
		public const string TAX_COL = "Tax";

		//LocalTax
		/// <summary>
		/// Constant variable for LocalTax column of ARInvoice table.
		/// </summary>
		public const string LOCALTAX_COL = "LocalTax";

		//TaxCurrencyTax
		/// <summary>
		/// Constant variable for TaxCurrencyTax column of ARInvoice table.
		/// </summary>
		public const string TAXCURRENCYTAX_COL = "TaxCurrencyTax";

		//NetTotal
		/// <summary>
		/// Constant variable for NetTotal column of ARInvoice table.
		/// </summary>
		public const string NETTOTAL_COL = "NetTotal";

		//LocalNetTotal
		/// <summary>
		/// Constant variable for LocalNetTotal column of ARInvoice table.
		/// </summary>
		public const string LOCALNETTOTAL_COL = "LocalNetTotal";

		//PaymentAmt
		/// <summary>
		/// Constant variable for PaymentAmt column of ARInvoice table.
		/// </summary>
		public const string PAYMENTAMT_COL = "PaymentAmt";

		//LocalPaymentAmt
		/// <summary>
		/// Constant variable for LocalPaymentAmt column of ARInvoice table.
		/// </summary>
		public const string LOCALPAYMENTAMT_COL = "LocalPaymentAmt";

		//Outstanding
		/// <summary>
		/// Constant variable for Outstanding column of ARInvoice table.
		/// </summary>
		public const string OUTSTANDING_COL = "Outstanding";

		//Cancelled
		/// <summary>
		/// Constant variable for Cancelled column of ARInvoice table.
		/// </summary>
		public const string CANCELLED_COL = "Cancelled";

		//Note
		/// <summary>
		/// Constant variable for Note column of ARInvoice table.
		/// </summary>
		public const string NOTE_COL = "Note";

		//ExternalLink
		/// <summary>
		/// Constant variable for ExternalLink column of ARInvoice table.
		/// </summary>
		public const string EXTERNALLINK_COL = "ExternalLink";

		//LastModified
		/// <summary>
		/// Constant variable for LastModified column of ARInvoice table.
		/// </summary>
		public const string LASTMODIFIED_COL = "LastModified";

		//LastModifiedUserID
		/// <summary>
		/// Constant variable for LastModifiedUserID column of ARInvoice table.
		/// </summary>
		public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";

		//CreatedTimeStamp
		/// <summary>
		/// Constant variable for CreatedTimeStamp column of ARInvoice table.
		/// </summary>
		public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";

		//CreatedUserID
		/// <summary>
		/// Constant variable for CreatedUserID column of ARInvoice table.
		/// </summary>
		public const string CREATEDUSERID_COL = "CreatedUserID";

		//SourceType
		/// <summary>
		/// Constant variable for SourceType column of ARInvoice table.
		/// </summary>
		public const string SOURCETYPE_COL = "SourceType";

		//SourceKey
		/// <summary>
		/// Constant variable for SourceKey column of ARInvoice table.
		/// </summary>
		public const string SOURCEKEY_COL = "SourceKey";

		//RefNo2
		/// <summary>
		/// Constant variable for RefNo2 column of ARInvoice table.
		/// </summary>
		public const string REFNO2_COL = "RefNo2";

		//AgingDate
		/// <summary>
		/// Constant variable for AgingDate column of ARInvoice table.
		/// </summary>
		public const string AGINGDATE_COL = "AgingDate";

		//TaxDocNo
		/// <summary>
		/// Constant variable for TaxDocNo column of ARInvoice table.
		/// </summary>
		public const string TAXDOCNO_COL = "TaxDocNo";

		//InclusiveTax
		/// <summary>
		/// Constant variable for InclusiveTax column of ARInvoice table.
		/// </summary>
		public const string INCLUSIVETAX_COL = "InclusiveTax";

		//TaxableAmt
		/// <summary>
		/// Constant variable for TaxableAmt column of ARInvoice table.
		/// </summary>
		public const string TAXABLEAMT_COL = "TaxableAmt";

		//LocalTaxableAmt
		/// <summary>
		/// Constant variable for LocalTaxableAmt column of ARInvoice table.
		/// </summary>
		public const string LOCALTAXABLEAMT_COL = "LocalTaxableAmt";

		//TaxCurrencyTaxableAmt
		/// <summary>
		/// Constant variable for TaxCurrencyTaxableAmt column of ARInvoice table.
		/// </summary>
		public const string TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";

		//GLTrxID
		/// <summary>
		/// Constant variable for GLTrxID column of ARInvoice table.
		/// </summary>
		public const string GLTRXID_COL = "GLTrxID";

		//RoundingMethod
		/// <summary>
		/// Constant variable for RoundingMethod column of ARInvoice table.
		/// </summary>
		public const string ROUNDINGMETHOD_COL = "RoundingMethod";


		#endregion

		#region Table - ARInvoiceDTL

		//DtlKey
		/// <summary>
		/// Constant variable for DtlKey column of ARInvoice detail table.
		/// </summary>
		public const string DTLKEY_COL = "DtlKey";

		//DocKey
		/// <summary>
		/// Constant variable for DocKey column of ARInvoice detail table.
		/// </summary>
		public const string DTLDOCKEY_COL = "DocKey";

		//Seq
		/// <summary>
		/// Constant variable for Seq column of ARInvoice detail table.
		/// </summary>
		public const string SEQ_COL = "Seq";

		//AccNo
		/// <summary>
		/// Constant variable for AccNo column of ARInvoice detail table.
		/// </summary>
		public const string ACCNO_COL = "AccNo";

		//ToAccountRate
		/// <summary>
		/// Constant variable for ToAccountRate column of ARInvoice detail table.
		/// </summary>
		public const string TOACCOUNTRATE_COL = "ToAccountRate";

		//Description
		/// <summary>
		/// Constant variable for Description column of ARInvoice detail table.
		/// </summary>
		public const string DTLDESCRIPTION_COL = "Description";

		//ProjNo
		/// <summary>
		/// Constant variable for ProjNo column of ARInvoice detail table.
		/// </summary>
		public const string PROJNO_COL = "ProjNo";

		//DeptNo
		/// <summary>
		/// Constant variable for DeptNo column of ARInvoice detail table.
		/// </summary>
		public const string DEPTNO_COL = "DeptNo";

		//TaxType
		/// <summary>
		/// Constant variable for TaxType column of ARInvoice detail table.
		/// </summary>
		public const string TAXTYPE_COL = "TaxType";

		//TaxRate
		/// <summary>
		/// Constant variable for TaxRate column of ARInvoice detail table.
		/// </summary>
		public const string TAXRATE_COL = "TaxRate";

		//Tax
		/// <summary>
		/// Constant variable for Tax column of ARInvoice detail table.
		/// </summary>
		public const string DTLTAX_COL = "Tax";

		//LocalTax
		/// <summary>
		/// Constant variable for LocalTax column of ARInvoice detail table.
		/// </summary>
		public const string DTLLOCALTAX_COL = "LocalTax";

		//TaxCurrencyTax
		/// <summary>
		/// Constant variable for TaxCurrencyTax column of ARInvoice detail table.
		/// </summary>
		public const string DTLTAXCURRENCYTAX_COL = "TaxCurrencyTax";

		//Amount
		/// <summary>
		/// Constant variable for Amount column of ARInvoice detail table.
		/// </summary>
		public const string AMOUNT_COL = "Amount";

		//NetAmount
		/// <summary>
		/// Constant variable for NetAmount column of ARInvoice detail table.
		/// </summary>
		public const string NETAMOUNT_COL = "NetAmount";

		//LocalNetAmount
		/// <summary>
		/// Constant variable for LocalNetAmount column of ARInvoice detail table.
		/// </summary>
		public const string LOCALNETAMOUNT_COL = "LocalNetAmount";

		//KnockOffAmount
		/// <summary>
		/// Constant variable for KnockOffAmount column of ARInvoice detail table.
		/// </summary>
		public const string KNOCKOFFAMOUNT_COL = "KnockOffAmount";

		//TaxableAmt
		/// <summary>
		/// Constant variable for TaxableAmt column of ARInvoice detail table.
		/// </summary>
		public const string DTLTAXABLEAMT_COL = "TaxableAmt";

		//LocalTaxableAmt
		/// <summary>
		/// Constant variable for LocalTaxableAmt column of ARInvoice detail table.
		/// </summary>
		public const string DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt";

		//TaxCurrencyTaxableAmt
		/// <summary>
		/// Constant variable for TaxCurrencyTaxableAmt column of ARInvoice detail table.
		/// </summary>
		public const string DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";

		//SubTotal
		/// <summary>
		/// Constant variable for SubTotal column of ARInvoice detail table.
		/// </summary>
		public const string SUBTOTAL_COL = "SubTotal";

		//LocalSubTotal
		/// <summary>
		/// Constant variable for LocalSubTotal column of ARInvoice detail table.
		/// </summary>
		public const string LOCALSUBTOTAL_COL = "LocalSubTotal";

		//SourceDtlKey
		/// <summary>
		/// Constant variable for SourceDtlKey column of ARInvoice detail table.
		/// </summary>
		public const string SOURCEDTLKEY_COL = "SourceDtlKey";

		//SourceDtlType
		/// <summary>
		/// Constant variable for SourceDtlType column of ARInvoice detail table.
		/// </summary>
		public const string SOURCEDTLTYPE_COL = "SourceDtlType";


		#endregion

		#endregion

		#region New Data Access Methods

		/// <summary>
		/// Creates an empty invoice entity; supplied by the subclass that Create returns.
		/// </summary>
		public abstract ARInvoiceEntity NewARInvoice();

		#endregion

		#region Get Data Access Methods

		/// <summary>
		/// Loads one invoice by key. CancelARInvoice and UncancelARInvoice use it before flipping
		/// the Cancelled flag.
		/// </summary>
		public abstract ARInvoiceEntity GetARInvoice(long docKey);
		/// <summary>
		/// Year-end opening-balance posting for one invoice, given the closing date; supplied by
		/// the subclass.
		/// </summary>
		internal abstract void YearEndPostOBTrans(ARInvoiceEntity aInvoice, System.DateTime endDate);


		#endregion

		#region Save Data Access Methods

		/// <summary>
		/// Persists the entity under the given user. The cancel and uncancel helpers rely on it to
		/// store their flag change.
		/// </summary>
		public abstract void SaveARInvoice(ARInvoiceEntity aInvoice, string userID);

		#endregion

		#region Delete Data Access Methods

		/// <summary>
		/// Deletes one invoice by key. DeleteARInvoices calls it once per key and collects any
		/// failure instead of stopping.
		/// </summary>
		public abstract void DeleteARInvoice(long docKey);

		#endregion

		#region Load Data Access Methods

		/// <summary>
		/// Returns the requested columns of invoices matching the criteria.
		/// </summary>
		public abstract DataTable LoadARInvoiceData(string[] columns, SearchCriteria criteria);
		/// <summary>
		/// Same as LoadARInvoiceData but joins header and detail columns, which are told apart by
		/// the two prefixes.
		/// </summary>
		public abstract DataTable LoadARInvoiceMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);

		/// <summary>
		/// Load payment detail for a specific ARInvoice bill.
		/// </summary>
		public abstract DataTable LoadPayments(long docKey);

		/// <summary>
		/// Returns the bad debt recovery records linked to the invoice key.
		/// </summary>
		public abstract DataTable LoadBadDebtRecoverys(long docKey);

		#endregion

		#region Get Data Access Methods

		/// <summary>
		/// Returns the debtor's data as it applies on the given document date.
		/// </summary>
		public abstract ARInvoiceDebtorData GetDebtorData(string accNo, DateTime docDate);

		#endregion

		#region Get Data Access Methods

		/// <summary>
		/// Get the outstanding amount for a specific ARInvoice bill.
		/// </summary>
		public abstract decimal GetOutstanding(string docNo);

		#endregion

		#region Get Info Methods

		/// <summary>
		/// CheckIntegrity and CheckCurrencyRate require the invoice currency to equal the code
		/// returned here for the invoice's debtor.
		/// </summary>
		protected abstract string GetDebtorCurrencyCode(string accNo);
		/// <summary>
		/// CheckToAccountRate calls Rows.Find with an account number on the result. The table must
		/// therefore have a primary key on the account number and a CurrencyCode column.
		/// </summary>
		protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
		/// <summary>
		/// GetTaxTrans uses this name as the supply party of every tax line.
		/// </summary>
		protected abstract string GetDebtorCompanyName(string accNo);

		#endregion

		#region Redirect Methods

		/// <summary>
		/// Document-number overload of GetARInvoice.
		/// </summary>
		public abstract ARInvoiceEntity GetARInvoice(string docNo);
		/// <summary>
		/// Document-number overload of DeleteARInvoice.
		/// </summary>
		public abstract void DeleteARInvoice(string docNo);

		/// <summary>
		/// Turns a document number into the key used by the docNo overloads of CancelARInvoice and
		/// UncancelARInvoice.
		/// </summary>
		protected abstract long GetDocKey(string docNo);

		#endregion

		#region GLTrans


		/// <summary>
		/// Returns the ledger transaction for an invoice entity.
		/// </summary>
		public abstract GLTrans GetGLTrans(ARInvoiceEntity invoice);
		#endregion

		
		#region TaxTrans

		/// <summary>
		/// Returns the default tax document number for the given database.
		/// </summary>
		public abstract string GetDefaultTaxDocNo(CYDETOR.Data.DBSetting dbSetting);
		/// <summary>
		/// Checks whether saving the invoice would change its recorded tax transactions. Subclasses
		/// can call DoConfirmChangeTaxTransFormEvent to ask before proceeding.
		/// </summary>
		public abstract void CheckChangeTaxTrans(ARInvoiceEntity aInvoice);
		

		#region TaxTrans Events

		/// <summary>
		/// The handler receives the database setting, a table and a severity, and returns whether
		/// the tax change may go ahead.
		/// </summary>
		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
		/// <summary>
		/// If a handler is attached, its answer is returned unchanged, even when it says no. With
		/// no handler, it throws UnableToUpdateTaxTransException unless bypass is allowed, in which
		/// case it returns true. The table and severity are used only by the handler.
		/// </summary>
		protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
		{
			if (ConfirmChangeTaxTransFormEvent != null)
			{
				return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
			}
			
			if (!myAllowByPassTaxTransSeverity)
				throw new CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions.UnableToUpdateTaxTransException();


			return true;
		}


		/// <summary>
		/// Lets callers without a user interface switch the no-handler case from throwing to
		/// accepting.
		/// </summary>
		public bool AllowByPassTaxTransSeverity
		{
			get
			{
				return myAllowByPassTaxTransSeverity;
			}
			set
			{
				myAllowByPassTaxTransSeverity = value;
			}
		}

		#endregion

		#endregion

		#region Protected Methods

		/// <summary>
		/// Adds a default header row to the DataSet's ARInvoice table; the table must already
		/// exist. No detail rows are created. The row is added last, so it has the Added state that
		/// EndUpdate uses to stamp creation details.
		/// </summary>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
		{
			DataTable table = ds.Tables[ARInvoiceDataAccess.ARINVOICE_TABLE];
			DataRow row = table.NewRow();
			DBRegistry dbReg = DBRegistry.Create(dbSetting);

			// Takes the next global unique key from the registry counter, so the key is fixed
			// before any document number exists.
			row[DOCKEY_COL] = dbReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
			// Placeholder that EndUpdate replaces with the next number from the document series
			// when the invoice is saved.
			row[DOCNO_COL] = "<<New>>";
			row[DEBTORCODE_COL] = "";
			row[JOURNALTYPE_COL] = "";
			// A registry option makes a new document open with DateTime.MaxValue in its three
			// dates instead of the system date.
			if (dbReg.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument()))
			{
				row[DOCDATE_COL] = DateTime.MaxValue;
				row[AGINGDATE_COL] = DateTime.MaxValue;
				row[DUEDATE_COL] = DateTime.MaxValue;
			}
			else
			{
				row[DOCDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
				row[AGINGDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
				row[DUEDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
			}
			row[DISPLAYTERM_COL] = "";
			row[CURRENCYCODE_COL] = "";
			// A rate of one fits the rule in CheckIntegrity that an invoice in local currency must
			// have a currency rate of exactly one.
			row[CURRENCYRATE_COL] = 1;
			row[TOTAXCURRENCYRATE_COL] = 1;
			row[TOTAL_COL] = 0;
			row[LOCALTOTAL_COL] = 0;
			row[TOTAL2_COL] = 0;
			row[LOCALTOTAL2_COL] = 0;
			row[EXTAX_COL] = 0;
			row[LOCALEXTAX_COL] = 0;
			row[TAX_COL] = 0;
			row[LOCALTAX_COL] = 0;
			row[TAXCURRENCYTAX_COL] = 0;
			row[NETTOTAL_COL] = 0;
			row[LOCALNETTOTAL_COL] = 0;
			row[PAYMENTAMT_COL] = 0;
			row[LOCALPAYMENTAMT_COL] = 0;
			row[OUTSTANDING_COL] = 0;
			// Boolean columns are stored as text, so every read of Cancelled elsewhere goes
			// through Convert.TextToBoolean.
			row[CANCELLED_COL] = Convert.BooleanToText(false);
			row[LASTMODIFIED_COL] = DateTime.Now;
			row[LASTMODIFIEDUSERID_COL] = "";
			row[CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[CREATEDUSERID_COL] = "";
			// Pre-fills the description saved by the last invoice, which is kept in the registry.
			row[DESCRIPTION_COL] = dbReg.GetString(new RegistryID.LastSavedDescriptionID.ARInvoiceDescriptionID());
			// Tax document number placeholder of the same form as the document number placeholder.
			row[TAXDOCNO_COL] = "<<New>>";
			row[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
			row[TAXABLEAMT_COL] = 0;
			row[LOCALTAXABLEAMT_COL] = 0;
			row[TAXCURRENCYTAXABLEAMT_COL] = 0;
            // Starts from the registry's default rounding method and passes it through
            // DocumentHelper.GetLatestRoundingMethod.
            row[ROUNDINGMETHOD_COL] = CYDETOR.TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(dbReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));

			table.Rows.Add(row);
		}

		/// <summary>
		/// Final stamping before saving, working on the first header row. If the DataSet has no
		/// changes it returns at once, so even a "&lt;&lt;New&gt;&gt;" number stays unassigned.
		/// </summary>
		protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting)
		{
			DataRow row = ds.Tables[ARInvoiceDataAccess.ARINVOICE_TABLE].Rows[0];

			if (!ds.HasChanges())
				return;
			// Creation and modification times come from the database server clock rather than the
			// local machine.
			DateTime systemTime = dbSetting.GetServerTime();


			// Creation details are written only for a header added in this session; edits keep the
			// original creator.
			if (row.RowState == DataRowState.Added)
			{
				row[CREATEDTIMESTAMP_COL] = systemTime;
				row[CREATEDUSERID_COL] = userID;
			}
			// The placeholder is matched case-insensitively. The real number comes from the "IV"
			// series, formatted with docnoFormat and based on the document date, which must
			// therefore already hold a valid date.
			if (String.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
			{
				CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
				row[DOCNO_COL] = doc.IncreaseNextNumber("IV", docnoFormat, System.Convert.ToDateTime(row[DOCDATE_COL]));
			}


			row[LASTMODIFIED_COL] = systemTime;
			row[LASTMODIFIEDUSERID_COL] = userID;
			// An empty registry value means the tax base currency is the local currency; the same
			// fallback appears in every tax-related method here.
			String taxBaseCurCode = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxBaseCurCode.Length == 0)
				taxBaseCurCode = myGeneralSetting.LocalCurrencyCode;
			// TaxDate is cleared unless the tax base currency is "MYR" and TaxDate differs from
			// DocDate. It stays null when already null, and it is cleared when equal to DocDate.
			// Elsewhere a null TaxDate is read as DocDate, so only a real difference is ever
			// stored.
			if (taxBaseCurCode != "MYR" || (row[TAXDATE_COL] != DBNull.Value && System.Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(System.Convert.ToDateTime(row[TAXDATE_COL])) == 0))
				row[TAXDATE_COL] = DBNull.Value;
		}

		/// <summary>
		/// Validates header and detail rows before saving and throws an AppException on the first
		/// rule broken. The message carries the " (ARInvoice[key])" suffix built below. It reads
		/// current and original versions, so it has to run before changes are accepted. Nothing in
		/// the data is changed.
		/// </summary>
		protected void CheckIntegrity(DataSet ds, DBSetting dbSetting)
		{
			DataRow row = ds.Tables[ARINVOICE_TABLE].Rows[0];

			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL]);
			DateTime taxDate;

			// A null TaxDate means the tax point is the document date.
			if (row[TAXDATE_COL] == DBNull.Value)
				taxDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
			else
				taxDate = System.Convert.ToDateTime(row[TAXDATE_COL]);

			// True when the document date falls on or after the actual data start period. Only
			// such documents must have an account on every line that has an amount.
			bool beyondFiscalYear = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;

			// Appended to each localized error so the message names the offending document key.
			string errorNameInfo = " (ARInvoice[" + row["DocKey"].ToString() + "])";

			#region Check empty fields
			// These four header fields must be non-empty. An unsaved document still holding
			// "<<New>>" passes this check.
			if (row[DOCNO_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyDocNo), errorNameInfo));

			if (row[DEBTORCODE_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyDebtorCode), errorNameInfo));

			if (row[JOURNALTYPE_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyJournalType), errorNameInfo));

			if (row[DISPLAYTERM_COL].ToString().Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyDisplayTerm), errorNameInfo));

			#endregion

			#region Check CurrencyCode and CurrencyRate

			string curCode = row[CURRENCYCODE_COL].ToString();

			if (curCode.Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyCurrencyCode), errorNameInfo));

			// The currency must match the one set on the debtor, so an invoice cannot be raised in
			// any other currency.
			string chkCurCode = GetDebtorCurrencyCode(row[DEBTORCODE_COL].ToString());

			if (curCode != chkCurCode)
				throw new AppException(Localizer.GetString((ARInvoiceString.CurrencyCodeMustFollowDebtorCurrency), errorNameInfo));


			// The currency rate must be positive. A local-currency invoice must use exactly one;
			// this method throws rather than correcting it, unlike CheckCurrencyRate.
			decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(row[CURRENCYRATE_COL]);
			if (currencyRate <= 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.CurrencyRateSmallerEqualZero), errorNameInfo));

			if (curCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
				throw new AppException(Localizer.GetString((ARInvoiceString.CurrencyRateNotEqualToOne), errorNameInfo));
			#endregion

			#region Check ToTaxCurrencyRate
			// The tax currency rate must equal the currency rate when the tax base currency is the
			// local currency, unless the registry allows a different tax rate. It must be one when
			// the tax base currency is the invoice currency, and it must always be positive.
			decimal taxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
			DBRegistry dbReg = DBRegistry.Create(dbSetting);
			string taxCurCode = dbReg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxCurCode.Length == 0)
				taxCurCode = myGeneralSetting.LocalCurrencyCode;

            if (taxCurCode == myGeneralSetting.LocalCurrencyCode && taxCurrencyRate != currencyRate && !dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
				throw new AppException(Localizer.GetString((ARInvoiceString.ToTaxCurrencyRateNotEqualToCurrencyRate), errorNameInfo));
			if (taxCurCode == curCode && taxCurrencyRate != 1)
				throw new AppException(Localizer.GetString((ARInvoiceString.ToTaxCurrencyRateNotEqualToOne), errorNameInfo));
			if (taxCurrencyRate <= 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.ToTaxCurrencyRateSmallerEqualZero), errorNameInfo));

			#endregion
			// Decides below whether to check for revaluations: only foreign-currency invoices
			// compare their date with the last revaluation.
			bool curCodeEqualToHomeCurrency = (curCode == myGeneralSetting.LocalCurrencyCode);

			DBRegistry dbReg1 = CYDETOR.Data.DBRegistry.Create(dbSetting);
			// Controls the rule that lines must have a tax type. It stays true except under the
			// "MYR" tax base with logic option zero.
			bool NeedTimingCheck = true;
			if (taxCurCode == "MYR")
			{
				// Under option zero, the tax type rule applies only when the tax date is on or
				// after the first day of the start month. The start date is a registry string in
				// yyyyMMdd form. Only the year and month are read, so the day is ignored, and a
				// string shorter than six characters throws. An empty value falls back to a fixed
				// built-in date.
				int OptionValue = dbReg1.GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption());
				if (OptionValue == 0)
				{
					string sGSTstartDate = dbReg1.GetString(new RegistryID.Misc.GSTStartDate());
					if (sGSTstartDate == "")
					{
						System.DateTime gstStartDate = new DateTime(2015, 04, 01);
						sGSTstartDate = gstStartDate.ToString("yyyyMMdd");
					}
					System.DateTime gst1 = new DateTime(
					Convert.ToInt32(sGSTstartDate.Substring(0, 4)),
					Convert.ToInt32(sGSTstartDate.Substring(4, 2)),
					1);
					NeedTimingCheck = taxDate.CompareTo(gst1) >= 0;
				}
			}


			#region Check DataSet

			//Declarartions
			decimal subTotalNetAmt = 0;
			decimal localSubTotalNetAmt = 0;
			decimal taxSum = 0;
			decimal localTaxSum = 0;
			decimal payment = 0;
			decimal total;
			decimal localTotal;
			decimal tax;
			decimal localTax;
			decimal paymentAmt;
			decimal outstanding;
			decimal netTotal;
			decimal localNetTotal;
			// Detail totals are collected below and compared with the header totals afterwards.
			DataTable dtlTable = ds.Tables[ARINVOICEDTL_TABLE];

			foreach (DataRow rowDTL in dtlTable.Rows)
			{
				// Current values cannot be read from a deleted row, so the original knock-off
				// amount is used. A line with any amount knocked off cannot be deleted.
				if (rowDTL.RowState == DataRowState.Deleted)
				{
					if (Convert.ToDecimal(rowDTL[KNOCKOFFAMOUNT_COL, DataRowVersion.Original]) > 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.UnableDeleteDtlHasKOAmt), errorNameInfo));
				}
				else
				{
					#region Check KnockOffAmount When Unable to Change
					string accNo = rowDTL[ACCNO_COL].ToString();
					string taxType = rowDTL[TAXTYPE_COL].ToString();
					decimal toAccRate;
					decimal amount;
					decimal dtlTax;
					decimal dtlLocalTax;
					decimal koAmount;
					decimal strTaxAdj;
					decimal strLocalTaxAdj;

                    // The detail table must also contain TaxAdjustment and LocalTaxAdjustment
                    // columns; they are read by literal name.
                    toAccRate = CYDETOR.Data.Convert.ToDecimal(rowDTL[TOACCOUNTRATE_COL]);
                    amount = CYDETOR.Data.Convert.ToDecimal(rowDTL[AMOUNT_COL]);
					dtlTax = CYDETOR.Data.Convert.ToDecimal(rowDTL[TAX_COL]);
					dtlLocalTax = CYDETOR.Data.Convert.ToDecimal(rowDTL[LOCALTAX_COL]);
					koAmount = CYDETOR.Data.Convert.ToDecimal(rowDTL[KNOCKOFFAMOUNT_COL]);
					strTaxAdj = CYDETOR.Data.Convert.ToDecimal(rowDTL["TaxAdjustment"]);
					strLocalTaxAdj = CYDETOR.Data.Convert.ToDecimal(rowDTL["LocalTaxAdjustment"]);

					// A negative knock-off amount is never valid.
					if (koAmount < 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.KnockOffAmtOfDtlSmallerThanZero), errorNameInfo));

					// Once part of a line is knocked off, an edit may not move it to another
					// project or department.
					if (koAmount > 0 && rowDTL.RowState == DataRowState.Modified)
					{
						if (!rowDTL[PROJNO_COL].Equals(rowDTL[PROJNO_COL, DataRowVersion.Original]))
							throw new AppException(Localizer.GetString((ARInvoiceString.UnableChangeProjNoDtlHasKOAmt), errorNameInfo));
						if (!rowDTL[DEPTNO_COL].Equals(rowDTL[DEPTNO_COL, DataRowVersion.Original]))
							throw new AppException(Localizer.GetString((ARInvoiceString.UnableChangeDeptNoDtlHasKOAmt), errorNameInfo));
					}

					#endregion

					#region Check InputMis

					// Documents before actual data may have amounts without an account. From
					// actual data onwards a line with a non-zero amount needs an account, and any
					// line with an account needs a positive account rate.
					if (beyondFiscalYear)
					{
						if (accNo.Length == 0 && amount != 0)
							throw new AppException(Localizer.GetString((ARInvoiceString.UnableSetAmtForDtlWhichAccNoEmpty), errorNameInfo));

					}

					if (accNo.Length > 0)
					{
						if (toAccRate <= 0)
							throw new AppException(Localizer.GetString((ARInvoiceString.ToAccRateSmallerEqualZeroInDtl), errorNameInfo));
					}

					// Without a tax type, a line may carry no tax, no tax adjustment and no local
					// tax adjustment.
					if (taxType.Length == 0 && dtlTax != 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.UnableSetTaxWithoutTaxTypeInDtl), errorNameInfo));

					if (taxType.Length == 0 && strTaxAdj != 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.UnableSetTaxAdjustmentWithoutTaxTypeInDtl), errorNameInfo));

					if (taxType.Length == 0 && strLocalTaxAdj != 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl), errorNameInfo));

					#endregion
					#region Check must Select taxType

                    // A non-zero line must name a tax type only when both registry flags are on
                    // and the timing check above passed.
                    if (dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType())
                        && NeedTimingCheck && taxType.Length == 0 && amount != 0)
						throw new AppException(Localizer.GetString((ARInvoiceString.TaxTypeMustBeSelected), errorNameInfo));
					#endregion Check must Select taxType

					// Tax and payment sums include only rows that are not deleted; payment is the
					// sum of the knock-off amounts.
					taxSum += dtlTax;
					localTaxSum += dtlLocalTax;
					payment += koAmount;
				}
			}

			// A new DataView shows current rows by default, so deleted details are skipped here.
			// They are summed in sequence order.
			DataView viewDtl = new DataView(dtlTable);
			viewDtl.Sort = SEQ_COL;
			for (int i = 0; i < viewDtl.Count; i++)
			{
				decimal dtlNetAmt = Convert.ToDecimal(viewDtl[i][NETAMOUNT_COL]);
				decimal dtlLocalNetAmt = Convert.ToDecimal(viewDtl[i][LOCALNETAMOUNT_COL]);

				// A line's knock-off amount may not exceed its net amount.
				if (Convert.ToDecimal(viewDtl[i][KNOCKOFFAMOUNT_COL]) > dtlNetAmt)
                    throw new ARInvoiceKnockOffOverFlowException();

				subTotalNetAmt += dtlNetAmt;
				localSubTotalNetAmt += dtlLocalNetAmt;
			}

			#region Check row
			// Header totals must equal the detail sums exactly, with no rounding tolerance.
			netTotal = Convert.ToDecimal(row[NETTOTAL_COL]);
			if (netTotal != subTotalNetAmt)
				throw new AppException(Localizer.GetString((ARInvoiceString.NetTotalShouldBeCorrect), subTotalNetAmt, errorNameInfo));

			tax = Convert.ToDecimal(row[TAX_COL]);
			if (tax != taxSum)
				throw new AppException(Localizer.GetString((ARInvoiceString.TaxShouldBeCorrect), taxSum, errorNameInfo));

			// Total2 must equal net total minus tax. For example, lines netting 106 and 53 with
			// tax 6 and 3 require NetTotal 159, Tax 9 and Total2 150. The local columns are
			// checked the same way.
			total = Convert.ToDecimal(row[TOTAL2_COL]);
			decimal chkTotal = subTotalNetAmt - taxSum;
			if (total != chkTotal)
				throw new AppException(Localizer.GetString((ARInvoiceString.TotalShouldBeCorrect), chkTotal, errorNameInfo));

			localNetTotal = Convert.ToDecimal(row[LOCALNETTOTAL_COL]);
			if (localNetTotal != localSubTotalNetAmt)
				throw new AppException(Localizer.GetString((ARInvoiceString.LocalNetTotalShouldBeCorrect), localSubTotalNetAmt, errorNameInfo));

			localTax = Convert.ToDecimal(row[LOCALTAX_COL]);
			if (localTax != localTaxSum)
				throw new AppException(Localizer.GetString((ARInvoiceString.LocalTaxShouldBeCorrect), localTaxSum, errorNameInfo));

			localTotal = Convert.ToDecimal(row[LOCALTOTAL2_COL]);
			decimal chklocalTotal = localSubTotalNetAmt - localTaxSum;
			if (localTotal != chklocalTotal)
				throw new AppException(Localizer.GetString((ARInvoiceString.LocalTotalShouldBeCorrect), chklocalTotal, errorNameInfo));

			// PaymentAmt must equal the sum of the detail knock-off amounts. Once there is a
			// payment, an edit may not change the debtor, currency or currency rate.
			paymentAmt = Convert.ToDecimal(row[PAYMENTAMT_COL]);
			if (paymentAmt != payment)
				throw new AppException(Localizer.GetString((ARInvoiceString.PaymentAmtShouldBeCorrect), payment, errorNameInfo));

			if (paymentAmt > 0 && row.RowState == DataRowState.Modified)
			{
				if (!row[DEBTORCODE_COL].Equals(row[DEBTORCODE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString((ARInvoiceString.UnableChangeDebtorWhenHasPayment), errorNameInfo));

				if (!row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString((ARInvoiceString.UnableChangeCurrCodeWhenHasPayment), errorNameInfo));

				if (!row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString((ARInvoiceString.UnableChangeCurrRateWhenHasPayment), errorNameInfo));
			}

			// LocalPaymentAmt is checked only for being non-negative, not against the details.
			if (Convert.ToDecimal(row[LOCALPAYMENTAMT_COL]) < 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.LocalPaymentAmtLessThanZero), errorNameInfo));

			// Outstanding must be net total minus payment: for example 159 minus 59 requires 100.
			outstanding = Convert.ToDecimal(row[OUTSTANDING_COL]);
			decimal chkoutstanding = netTotal - paymentAmt;
			if (outstanding != chkoutstanding)
				throw new AppException(Localizer.GetString((ARInvoiceString.OutstandingShouldBeCorrect), chkoutstanding, errorNameInfo));

			bool Cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);

			// An invoice with any payment cannot be cancelled.
			if (Cancelled && paymentAmt > 0)
				throw new CancelARInvoiceWithPaymentException();

			// A non-null RevalueRate marks a revalued invoice. Its Cancelled state can then no
			// longer change in either direction.
			if (row.RowState == DataRowState.Modified && row["RevalueRate"] != DBNull.Value && !row["Cancelled"].Equals(row["Cancelled", DataRowVersion.Original]))
			{
				if (Cancelled)
					throw new AppException(Localizer.GetString(ARInvoiceString.UnableCancelARIVRevalued, errorNameInfo));
				else
					throw new AppException(Localizer.GetString(ARInvoiceString.UnableUncancelARIVRevalued, errorNameInfo) + errorNameInfo);
			}
			// On a revalued invoice the header date, debtor, currency and rate are frozen. No
			// detail line may be added or deleted, and an edited line may not change project,
			// department, tax, amount or tax adjustment.
			if (row["RevalueRate"] != DBNull.Value)
			{
				if (!row[DOCDATE_COL].Equals(row[DOCDATE_COL, DataRowVersion.Original])
					|| !row[DEBTORCODE_COL].Equals(row[DEBTORCODE_COL, DataRowVersion.Original])
					|| !row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original])
					|| !row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString(ARInvoiceString.UnableChangeARIVRevalued, errorNameInfo));
				foreach (DataRow rowD in dtlTable.Rows)
				{
					bool Key = false;
					if (rowD.RowState == DataRowState.Added || rowD.RowState == DataRowState.Deleted)
						Key = true;
					else
						if (rowD.RowState == DataRowState.Modified)
                            if (!rowD[PROJNO_COL].Equals(rowD[PROJNO_COL, DataRowVersion.Original]) || !rowD[DEPTNO_COL].Equals(rowD[DEPTNO_COL, DataRowVersion.Original])
								|| !rowD["Tax"].Equals(rowD["Tax", DataRowVersion.Original]) || !rowD["Amount"].Equals(rowD["Amount", DataRowVersion.Original]) ||
								!rowD["TaxAdjustment"].Equals(rowD["TaxAdjustment", DataRowVersion.Original]))
								Key = true;
					if (Key)
						throw new AppException(Localizer.GetString(ARInvoiceString.UnableChangeARIVRevalued, errorNameInfo));
				}

			}
			else
				if (!curCodeEqualToHomeCurrency)
				{
					DateTime ForeignCurrencyRevaluationDate = CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
					if (docDate.CompareTo(ForeignCurrencyRevaluationDate) <= 0)
						throw new AppException(Localizer.GetString(ARInvoiceString.DocDateCantBeforeRevaluedDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(ForeignCurrencyRevaluationDate), errorNameInfo));
				}

			// Under the "MYR" tax base, the document date may not be after the tax date. When the
			// two dates differ, a deferred output tax account must be set up, because PostGL
			// routes the tax through that account.
			if (taxCurCode == "MYR")
			{
				if (docDate.CompareTo(taxDate) > 0)
					throw new AppException(Localizer.GetString(ARInvoiceString.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(taxDate), errorNameInfo));

				if (docDate.CompareTo(taxDate) != 0
					&& CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo).Length == 0)
					throw new AppException(Localizer.GetString(ARInvoiceString.EmptyDeferredOutputTaxAccount));
			}

			//Check payment and local net total
			if (paymentAmt > 0 && row.RowState == DataRowState.Modified)
				if (row[NETTOTAL_COL, DataRowVersion.Original].Equals(row[NETTOTAL_COL]) && !row[LOCALNETTOTAL_COL, DataRowVersion.Original].Equals(row[LOCALNETTOTAL_COL]))
					throw new AppException(Localizer.GetString(ARInvoiceString.UnableChangeLocalNetTotalWhenHasPaymentAmt, errorNameInfo));

			//Allow update AR Invoice that have issued bad debt relief before cancel
			if (Cancelled)
			{
				// A cancelled invoice is rejected if its bad debt record (looked up by "RI" and
				// the key) is a relief. Otherwise, changing the date of a stored invoice is
				// rejected when that record's type is anything but New.
				if (ARBadDebtCommand.Create(dbSetting).LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(row["DocKey"]), "RI").BadDebtType == ARBadDebtType.BDR)
					throw new AppException(Localizer.GetString(ARInvoiceString.CannotCancelARInvoiceThatHasBadDebtRelief));
			}
			else
				if (row.RowState == DataRowState.Modified && (CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL, DataRowVersion.Original]) != docDate) && (ARBadDebtCommand.Create(dbSetting).LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(row["DocKey"]), "RI").BadDebtType != ARBadDebtType.New))
					throw new AppException(Localizer.GetString(ARInvoiceString.CannotChangeARInvoiceThatHasBadDebtOrBadDebtRelief));
			#endregion

			#endregion
		}

		/// <summary>
		/// Entity-based currency check. Empty currency, a currency different from the debtor's, and
		/// a non-positive rate throw. The rate-one rules are applied by writing corrected values
		/// back into the entity instead of throwing.
		/// </summary>
		protected void CheckCurrencyRate(ARInvoiceEntity aInvoice, DBSetting dbSetting)
		{
			DBRegistry dbReg = DBRegistry.Create(dbSetting);

			string errorNameInfo = " (ARInvoice[" + aInvoice.DocKey.ToString() + "])";

			#region Check CurrencyCode and CurrencyRate

			string curCode = aInvoice.CurrencyCode;
			decimal currencyRate = aInvoice.CurrencyRate;

			if (curCode.Length == 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.EmptyCurrencyCode), errorNameInfo));

			string chkCurCode = GetDebtorCurrencyCode(aInvoice.DebtorCode);

			if (curCode != chkCurCode)
				throw new AppException(Localizer.GetString((ARInvoiceString.CurrencyCodeMustFollowDebtorCurrency), errorNameInfo));


			if (currencyRate <= 0)
				throw new AppException(Localizer.GetString((ARInvoiceString.CurrencyRateSmallerEqualZero), errorNameInfo));

			// A local-currency invoice is forced to a rate of exactly one.
			if (curCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
				aInvoice.CurrencyRate = currencyRate = 1;
			#endregion

			#region Check ToTaxCurrencyRate
			decimal taxCurrencyRate = aInvoice.ToTaxCurrencyRate;
			string taxCurCode = dbReg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxCurCode.Length == 0)
				taxCurCode = myGeneralSetting.LocalCurrencyCode;

            // When the tax base is the local currency and different rates are not allowed, the tax
            // rate is copied from the currency rate.
            if (taxCurCode == myGeneralSetting.LocalCurrencyCode && taxCurrencyRate != currencyRate && !dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
				aInvoice.ToTaxCurrencyRate = taxCurrencyRate = currencyRate;

			// This runs last, so when the tax base currency is the invoice currency the tax rate
			// ends up as one, even after the copy above.
			if (taxCurCode == curCode && taxCurrencyRate != 1)
				aInvoice.ToTaxCurrencyRate = taxCurrencyRate = 1;
			#endregion
		}

		/// <summary>
		/// Corrects each line's account rate from the account's own currency; nothing is thrown.
		/// Only lines that are not deleted and that have an account are touched.
		/// </summary>
		protected void CheckToAccountRate(DBSetting dbSetting, DataSet ds)
		{
			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];
			string curCode = rowMain[CURRENCYCODE_COL].ToString();
			decimal currRate = Convert.ToDecimal(rowMain[CURRENCYRATE_COL]);

			DataTable accCurrency = GetAccCurrency(dbSetting);
			foreach (DataRow row in ds.Tables[ARINVOICEDTL_TABLE].Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					String accNo = row[ACCNO_COL].ToString();
					if (accNo.Length > 0)
					{
						String accountCurCode = "";
						// If the account is not found, its currency is treated as empty, which
						// matches only an invoice with an empty currency.
						DataRow rowAccCurrency = accCurrency.Rows.Find(accNo);
						if (rowAccCurrency != null)
							accountCurCode = rowAccCurrency[CURRENCYCODE_COL].ToString();
						decimal toAccountRate = Convert.ToDecimal(row[TOACCOUNTRATE_COL]);
						// An account in the invoice currency gets rate one. An account in local
						// currency gets the invoice rate; for example, at an invoice rate of 4.2
						// the line rate becomes 4.2. Accounts in any third currency keep the rate
						// they had.
						if (accountCurCode == curCode)
						{
							if (toAccountRate != 1)
								row[TOACCOUNTRATE_COL] = 1;
						}
						else if (accountCurCode == myGeneralSetting.LocalCurrencyCode && toAccountRate != currRate)
							row[TOACCOUNTRATE_COL] = currRate;
					}
				}
			}
		}

		/// <summary>
		/// Builds opening-balance entries for the period that contains endDate. A cancelled invoice
		/// returns before anything is written.
		/// </summary>
		protected void PostOBTrans(DataSet ds, DBSetting dbSetting, DateTime endDate)
		{
			const string docOrigName = "RI";

			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];
			OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, new CYDETOR.TelroNex.Period(endDate).PeriodNo);

			if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
				return;

			OBTrans oTrx = new OBTrans(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]));

			string debtorCode = rowMain[DEBTORCODE_COL].ToString();

			TaxType taxType = TaxType.Create(dbSetting);

			DataView dtlView = new DataView(ds.Tables[ARINVOICEDTL_TABLE]);
			dtlView.Sort = SEQ_COL;
			// Each line adds its subtotal to the debtor. When it has a tax type and non-zero tax
			// it adds the tax as a second entry, again with the line's project and department.
			foreach (DataRowView rowDTL in dtlView)
			{
				object projNo = rowDTL[PROJNO_COL];
				object deptNo = rowDTL[DEPTNO_COL];

				string dtlTaxType = rowDTL[TAXTYPE_COL].ToString();

				decimal subTotal = Convert.ToDecimal(rowDTL[SUBTOTAL_COL]);
				decimal localSubTotal = Convert.ToDecimal(rowDTL[LOCALSUBTOTAL_COL]);
				decimal tax = Convert.ToDecimal(rowDTL[TAX_COL]);
				decimal localTax = Convert.ToDecimal(rowDTL[LOCALTAX_COL]);

				oTrx.Add(debtorCode, projNo, deptNo, subTotal, localSubTotal);
				if (dtlTaxType.Length > 0 && tax != 0)
				{
					oTrx.Add(debtorCode, projNo, deptNo, tax, localTax);
				}
			}

			obTransCmd.AddReplace(oTrx);
		}

		/// <summary>
		/// Returns zero for a deleted header. Otherwise it takes a new ID from the registry only
		/// when the column is null and stores it in the row, so repeated calls return the same ID.
		/// </summary>
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
		{
			DataRow row = ds.Tables[ARINVOICE_TABLE].Rows[0];
			if (row.RowState == DataRowState.Deleted)
				return 0;

			if (row[GLTRXID_COL] == DBNull.Value)
				row[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());

			return Convert.ToInt64(row[GLTRXID_COL]);
		}

		/// <summary>
		/// Writes the ledger transaction ID, user, "RI", key and a compressed XML snapshot of the
		/// whole DataSet into GLTrxIDTrash. Nothing is written when there is no ID or during
		/// year-end closing.
		/// </summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
		{
			if (YearEndClosing)
				return;

			DataRow row = ds.Tables[ARINVOICE_TABLE].Rows[0];

			try
			{
				if (row[GLTRXID_COL] != DBNull.Value)
					dbSetting.ExecuteNonQuery(@"INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
									Convert.ToInt64(row[GLTRXID_COL]),
									myUserAuthentication.LoginUserID,
									"RI",
									Convert.ToInt64(row[DOCKEY_COL]),
									SerializeGLTrxIDTrashSourceDataViaMemory(ds),
									"T");
			}
			catch (Exception e)
			{
				CYDETOR.Application.ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
					DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"),
					row[GLTRXID_COL].ToString(),
					e.Message,
					e.StackTrace));
			}
		}

		/// <summary>
		/// Uncompressed form: the DataSet and its schema as XML bytes, read back by
		/// DeserializeGLTrxIDTrashData.
		/// </summary>
		protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
		{
			MemoryStream ms = new MemoryStream();
			ds.WriteXml(ms, XmlWriteMode.WriteSchema);
			return ms.ToArray();
		}

		/// <summary>
		/// Compressed form: the DataSet XML with its schema is stored as a single zip entry named
		/// "data". DeserializeGLTrxIDTrashSourceDataViaMemory reads this form back.
		/// </summary>
		protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
		{
			int readBlockSize = 10240;
			byte[] xmlBytes;

			MemoryStream outputStream = new MemoryStream();
			using (MemoryStream inputStream = new MemoryStream())
			{
				ds.WriteXml(inputStream, XmlWriteMode.WriteSchema);

				xmlBytes = inputStream.ToArray();

				inputStream.Close();
			}

			using (MemoryStream origStreamSource = new MemoryStream(xmlBytes))
			{
				using (ZipOutputStream sourceZipStream = new ZipOutputStream(outputStream))
				{
					ZipEntry entryInfo = new ZipEntry("data");
					// The entry size is set from the whole XML length before writing.
					entryInfo.Size = origStreamSource.Length;
					sourceZipStream.PutNextEntry(entryInfo);

					byte[] buffer = new byte[readBlockSize];
					// Copies in 10240-byte blocks, keeping a running total until it reaches the
					// source length.
					int readResult = origStreamSource.Read(buffer, 0, buffer.Length);
					sourceZipStream.Write(buffer, 0, readResult);

					while (readResult < origStreamSource.Length)
					{
						int subResult;
						subResult = origStreamSource.Read(buffer, 0, buffer.Length);
						sourceZipStream.Write(buffer, 0, subResult);
						readResult += subResult;
					}
					// Closing the zip stream finishes the archive before the output bytes are
					// returned.
					sourceZipStream.Close();
				}

				origStreamSource.Close();
			}

			return outputStream.GetBuffer();
		}

		/// <summary>
		/// An empty array gives an empty DataSet. XML is read with DTD processing prohibited and no
		/// external resolver.
		/// </summary>
		protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
		{
			DataSet resultDs = new DataSet();
			byte[] sourceData = data;
			if (sourceData.Length > 0)
			{
				MemoryStream ms = new MemoryStream(sourceData);
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				resultDs.ReadXml(XmlReader.Create(ms, settings));
			}


			return resultDs;
		}

		/// <summary>
		/// Reverse of the compressed form: only the first zip entry is unpacked, in 10240-byte
		/// blocks. It is then read as XML with the same reader settings. An empty array gives an
		/// empty DataSet.
		/// </summary>
		protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
		{
			DataSet resultDs = new DataSet();
			byte[] sourceData = data;
			if (sourceData.Length > 0)
			{
				MemoryStream ms = new MemoryStream(sourceData);
				int readBlockSize = 10240;

				byte[] serializeSourceData;

				using (ZipInputStream sourceZipStream = new ZipInputStream(ms))
				{
					sourceZipStream.GetNextEntry();
					using (MemoryStream streamWriter = new MemoryStream())
					{
						byte[] buffer = new byte[readBlockSize];

						int destinationSize;
						while ((destinationSize = sourceZipStream.Read(buffer, 0, buffer.Length)) > 0)
						{
							streamWriter.Write(buffer, 0, destinationSize);
						}

						serializeSourceData = streamWriter.ToArray();
						streamWriter.Close();
					}

					using (MemoryStream streamRetrieve = new MemoryStream(serializeSourceData))
					{
						XmlReaderSettings settings = new XmlReaderSettings();
						settings.DtdProcessing = DtdProcessing.Prohibit;
						settings.XmlResolver = null;
						resultDs.ReadXml(XmlReader.Create(streamRetrieve, settings));
						streamRetrieve.Close();
					}
					sourceZipStream.Close();
				}
			}

			return resultDs;
		}

		/// <summary>
		/// Builds the invoice's ledger and opening-balance entries, and stores them when post is
		/// true. It returns null when the invoice is deleted or cancelled, after removing what that
		/// state requires. Otherwise it returns the built ledger transaction whether or not it was
		/// stored.
		/// </summary>
		protected CYDETOR.TelroNex.GL.GLTrans PostGL(DataSet ds, string userID, DBSetting dbSetting, bool post)
		{
			const string docOrigName = "RI";

			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];

			GLTransCommand glTransCmd = GLTransCommand.Create(dbSetting);
			// Opening balances are kept against the fiscal year start period.
			OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

			#region Remove OB and GL

			// For a deleted invoice that was not cancelled, both ledger and opening-balance
			// entries are removed. Ledger removal is skipped during year-end closing. A deleted
			// cancelled invoice had nothing posted, so nothing is removed.
			if (rowMain.RowState == DataRowState.Deleted)
			{
				if (!Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]))
				{
					if (!YearEndClosing)
						glTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL, DataRowVersion.Original]));
					obTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL, DataRowVersion.Original]));
				}
				return null;
			}


			#endregion

			// Switching to cancelled removes ledger and opening-balance entries, even during
			// year-end closing. Switching back to uncancelled falls through and posts again.
			if (rowMain.RowState == DataRowState.Modified && Convert.TextToBoolean(rowMain[CANCELLED_COL]) != Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]))
			//Switch Cancel state
			{
				if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
				{
                    glTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]));
					obTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL, DataRowVersion.Original]));
					return null;
				}
			}

			if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
				return null;


			CYDETOR.TelroNex.GL.GLTrans glTrans = new CYDETOR.TelroNex.GL.GLTrans(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]), Convert.ToInt64(rowMain[GLTRXID_COL]), dbSetting);
			OBTrans obTrans = new OBTrans(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]));

			string refNo = rowMain[REFNO2_COL].ToString();

			String debtorCode = rowMain[DEBTORCODE_COL].ToString();
			string journalType = rowMain[JOURNALTYPE_COL].ToString();
			string curCode = rowMain[CURRENCYCODE_COL].ToString();

			decimal curRate = Convert.ToDecimal(rowMain[CURRENCYRATE_COL]);
			DateTime docDate = System.Convert.ToDateTime(rowMain[DOCDATE_COL]);
			// A date before the fiscal year goes to opening balances, and a date on or after
			// actual data goes to the ledger. A date between the two periods gets neither for its
			// line subtotal.
			bool beforeFiscalYear = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool beyondFiscalYear = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;
			String docNo = rowMain[DOCNO_COL].ToString();

			// One entry key is reserved here. The counter starts one below it and is raised before
			// each entry, so the first entry uses the reserved key.
			long dEKey = glTrans.NewDEKey();
			long dEKeyOndhoresCompare = dEKey - 1;

			#region Get Detail Information

			TaxType tt = TaxType.Create(dbSetting);

			DataView dtlView = new DataView(ds.Tables[ARINVOICEDTL_TABLE]);
			dtlView.Sort = SEQ_COL;

			DBRegistry dbReg = DBRegistry.Create(dbSetting);
			// Registry options pick each entry's description. NameOption 0 uses the account's
			// description, 2 uses the header description, and any other value uses the line
			// description. DetailOption 0 uses the debtor's company name, 2 uses the header
			// description, and any other value uses the line description.
			int NameOption = dbReg.GetInt32(new RegistryID.Misc.PostingOptionInARDocuments());
			int DetailOption = dbReg.GetInt32(new RegistryID.Misc.PostingOptionInARDocumentsDetail());

			object name = dbSetting.ExecuteScalar("SELECT CompanyName FROM Debtor WHERE AccNo=?", debtorCode);
			string hmCurCode = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (hmCurCode.Length == 0)
				hmCurCode = myGeneralSetting.LocalCurrencyCode;
			DateTime taxDate;
			// The tax date is used only under the "MYR" tax base; otherwise the document date
			// serves.
			if (hmCurCode != "MYR" || rowMain[TAXDATE_COL] == DBNull.Value)
				taxDate = System.Convert.ToDateTime(rowMain[DOCDATE_COL]);
			else
				taxDate = System.Convert.ToDateTime(rowMain[TAXDATE_COL]);

			bool taxDtBeforeFiscalYear = taxDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool taxDtBeyondFiscalYear = taxDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			// True when tax and document dates match; tax then posts directly. When they differ,
			// tax goes through the deferred output tax account read on the next line.
			bool sameFC_taxFC_Doc = docDate.CompareTo(taxDate) == 0;
			string guid = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo);

			foreach (DataRowView rowDTL in dtlView)
			{
				long dtlKey = Convert.ToInt64(rowDTL[DTLKEY_COL]);
				string accNo = rowDTL[ACCNO_COL].ToString();

				#region NameOption & Description Index
				string dtlDescription = rowDTL[DESCRIPTION_COL].ToString();
				string dtlDescriptionEachDTL = dtlDescription;
				if (NameOption == 0)
				{
					if (accNo.Length > 0)
						dtlDescription = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo).ToString();
				}
				else
					if (NameOption == 2)
						dtlDescription = rowMain[DESCRIPTION_COL].ToString();

				if (DetailOption == 0)
					dtlDescriptionEachDTL = name.ToString();
				else
					if (DetailOption == 2)
						dtlDescriptionEachDTL = rowMain[DESCRIPTION_COL].ToString();
				#endregion

				object dtlProjNo = rowDTL[PROJNO_COL];
				object dtlDeptNo = rowDTL[DEPTNO_COL];

				string dtlTaxType = rowDTL[TAXTYPE_COL].ToString();

				decimal subTotal = Convert.ToDecimal(rowDTL[SUBTOTAL_COL]);
				decimal localSubTotal = Convert.ToDecimal(rowDTL[LOCALSUBTOTAL_COL]);
				decimal tax = Convert.ToDecimal(rowDTL[TAX_COL]);
				decimal localTax = Convert.ToDecimal(rowDTL[LOCALTAX_COL]);

				#region GL

				// Each line with an account, dated in actual data, makes a pair of entries under
				// one key. The debtor side carries the subtotal against the sales account. The
				// sales account side carries the negated subtotal at the line's account rate and
				// the line's tax type.
				if (beyondFiscalYear && accNo.Length > 0)
				{
					dEKeyOndhoresCompare++;

					glTrans.AddSingleEntry(dEKeyOndhoresCompare,
											debtorCode,
											accNo,
											journalType, dtlProjNo, dtlDeptNo,
											curCode, 1, curRate,
											subTotal, localSubTotal,
											docDate,
											dtlDescription,
											docNo, refNo,
											null, dtlKey);

					glTrans.AddSingleEntry(dEKeyOndhoresCompare,
											accNo,
											debtorCode,
											journalType, dtlProjNo, dtlDeptNo,
											curCode, Convert.ToDecimal(rowDTL[TOACCOUNTRATE_COL]), curRate,
											-subTotal, -localSubTotal,
											docDate,
											dtlDescriptionEachDTL,
											docNo, refNo, dtlTaxType, dtlKey);
				}
				else
					if (beforeFiscalYear)
						obTrans.Add(debtorCode, dtlProjNo, dtlDeptNo, subTotal, localSubTotal);

				// Tax is posted only for lines that have a tax type and non-zero tax. Its
				// placement follows the tax date: in actual data it posts to the ledger, and
				// before the fiscal year it goes to opening balances.
				if (dtlTaxType.Length > 0 && tax != 0)
				{
					if (taxDtBeyondFiscalYear)
					{
						// The tax account is the tax type's own account, or the line's sales
						// account when the tax type says to use the transaction account.
						string account = tt.GetTaxAccount(dtlTaxType);
						decimal taxAccCurRate = Convert.ToDecimal(rowMain[TOTAXCURRENCYRATE_COL]);

						if (tt.GetUseTransactionTaxAccount(dtlTaxType))
						{
							account = accNo;
						}

						// When the tax base currency is not the local currency, the tax account
						// rate starts from ToTaxCurrencyRate. A local-currency tax account uses
						// the invoice rate instead. A tax account in a third currency uses the
						// bank sell cross rate on the document date, if that rate is positive.
						if (hmCurCode != myGeneralSetting.LocalCurrencyCode)
						{
							string taxAccCurCode = tt.GetTaxAccountCurrencyCode(dtlTaxType);
							if (taxAccCurCode.Length > 0)
							{
								if (taxAccCurCode == myGeneralSetting.LocalCurrencyCode)
									taxAccCurRate = curRate;
								else if (taxAccCurCode != hmCurCode)
								{
									decimal betweenRate = CYDETOR.TelroNex.Common.Currency.Create(dbSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(curCode, taxAccCurCode, docDate);
									if (betweenRate > 0)
									{
										taxAccCurRate = betweenRate;
									}
								}
							}

							// With matching dates, one double entry moves the tax from the debtor
							// to the tax account.
							if (sameFC_taxFC_Doc)
							{
								dEKeyOndhoresCompare++;

								glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
											debtorCode, account,
											journalType, dtlProjNo, dtlDeptNo,
											curCode, 1, taxAccCurRate, curRate,
											tax, localTax,

											docDate, dtlDescription,
											docNo, refNo, null, dtlKey);
							}
							else
							{
								// With different dates, the tax first moves from the debtor to the
								// deferred account on the document date, which for a date before
								// the fiscal year goes to opening balances instead. A second entry
								// then moves it from the deferred account to the tax account on
								// the tax date.
								if (beyondFiscalYear)
								{
									dEKeyOndhoresCompare++;

									glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
												debtorCode, guid,
												journalType, dtlProjNo, dtlDeptNo,
												curCode, 1, taxAccCurRate, curRate,
												tax, localTax,

												docDate, dtlDescription,
												docNo, refNo, null, dtlKey);
								}
								else if (beforeFiscalYear)
									obTrans.Add(debtorCode, dtlProjNo, dtlDeptNo, tax, localTax);

								dEKeyOndhoresCompare++;

								glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
														guid, account,
														journalType, dtlProjNo, dtlDeptNo,
														curCode, taxAccCurRate, taxAccCurRate, curRate,
														tax, localTax, 

														taxDate,
														dtlDescription,
														docNo, refNo, null, dtlKey);
							}
						}
						else
						{
							// Same routing when the tax base currency is the local currency,
							// except that ToTaxCurrencyRate is passed in every rate position.
							if (sameFC_taxFC_Doc)
							{
								dEKeyOndhoresCompare++;

								glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
											debtorCode, account,
											journalType, dtlProjNo, dtlDeptNo,
											curCode, 1, taxAccCurRate, taxAccCurRate,
											tax, localTax,

											docDate, dtlDescription,
											docNo, refNo, null, dtlKey);
							}
							else
							{
								if (beyondFiscalYear)
								{
									dEKeyOndhoresCompare++;

									glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
												debtorCode, guid,
												journalType, dtlProjNo, dtlDeptNo,
												curCode, 1, taxAccCurRate, taxAccCurRate,
												tax, localTax,

												docDate, dtlDescription,
												docNo, refNo, null, dtlKey);
								}
								else if (beforeFiscalYear)
									obTrans.Add(debtorCode, dtlProjNo, dtlDeptNo, tax, localTax);

								dEKeyOndhoresCompare++;

								glTrans.AddDoubleEntry(dEKeyOndhoresCompare,
														guid, account,
														journalType, dtlProjNo, dtlDeptNo,
														curCode, taxAccCurRate, taxAccCurRate, taxAccCurRate,
														tax, localTax,

														taxDate,
														dtlDescription,
														docNo, refNo, null, dtlKey);
							}
						}
					}
					else if (taxDtBeforeFiscalYear)
					{
						// Tax dated before the fiscal year is added to opening balances, on top of
						// the line subtotal.
						obTrans.Add(debtorCode, dtlProjNo, dtlDeptNo, tax, localTax);
					}
				}

				#endregion
			}
			#endregion
			// Ledger entries are stored only outside year-end closing. A transaction ID is
			// generated only when there are entries and none is set yet. Opening balances are
			// always stored.
			if (post)
			{

				if (!YearEndClosing)
				{
                    if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
                        glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);

                    glTransCmd.AddReplace(glTrans, userID);
				}

				obTransCmd.AddReplace(obTrans);
			}

			// Moves the key counter past every extra key used. For example, three entries end the
			// counter at the reserved key plus two, so two more keys are taken.
			if (dEKeyOndhoresCompare - dEKey > 0)
				glTrans.NewDEKey((uint)(dEKeyOndhoresCompare - dEKey));

			return glTrans;
		}

		/// <summary>
		/// Keeps the stored tax transactions in step with the invoice. Deleting an uncancelled
		/// invoice or cancelling one removes its "RI" tax records. Invoices still cancelled write
		/// nothing more. A tax date before actual data removes any stored records. Otherwise the
		/// set built by GetTaxTrans replaces them.
		/// </summary>
		public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
		{
			const string docOrigName = "RI";

			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];
			TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

			if (rowMain.RowState == DataRowState.Deleted)
			{
				if (!Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]))
					taxTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL, DataRowVersion.Original]));

				return;
			}

			if (rowMain.RowState == DataRowState.Modified && Convert.TextToBoolean(rowMain[CANCELLED_COL]) != Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]))
			//Switch Cancel state
			{
				if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
					taxTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]));
			}

			if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
				return;

			String taxBaseCurCode = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxBaseCurCode.Length == 0)
				taxBaseCurCode = myGeneralSetting.LocalCurrencyCode;

			DateTime taxDate;
			if (taxBaseCurCode != "MYR" || rowMain[TAXDATE_COL] == DBNull.Value)
				taxDate = Convert.ToDateTime(rowMain[DOCDATE_COL]);
			else
				taxDate = Convert.ToDateTime(rowMain[TAXDATE_COL]);

            if (taxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)
			{
				taxTransCmd.Remove(docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL]));
				return;
			}

			TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
			taxTransCmd.AddReplace(taxTrans);
		}

		/// <summary>
		/// Builds the tax transaction set for the invoice without storing it. Deleted, cancelled or
		/// pre-actual-data invoices give an empty set that still carries the document key.
		/// </summary>
		public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting)
		{
			const string docOrigName = "RI";

			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];

			// A deleted row only exposes original values, so the key is read from the original
			// version in that case.
			TaxTrans taxTrans = new TaxTrans(dbSetting, docOrigName, Convert.ToInt64(rowMain[DOCKEY_COL, rowMain.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

			if (rowMain.RowState == DataRowState.Deleted)
				return taxTrans;

			if (rowMain.RowState == DataRowState.Modified && Convert.TextToBoolean(rowMain[CANCELLED_COL]) != Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]))
			{
				if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
					return taxTrans;
			}

			if (Convert.TextToBoolean(rowMain[CANCELLED_COL]))
				return taxTrans;


			String taxBaseCurCode = CYDETOR.Data.DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxBaseCurCode.Length == 0)
				taxBaseCurCode = myGeneralSetting.LocalCurrencyCode;

			DateTime taxDate;
			if (taxBaseCurCode != "MYR" || rowMain[TAXDATE_COL] == DBNull.Value)
				taxDate = Convert.ToDateTime(rowMain[DOCDATE_COL]);
			else
				taxDate = Convert.ToDateTime(rowMain[TAXDATE_COL]);

			if (taxDate.CompareTo(ActualDataStartPeriod.Date) < 0)
				return taxTrans;

			// The document number serves as the reference of every tax line.
			String refNo = rowMain[DOCNO_COL].ToString();

			DateTime docDate = System.Convert.ToDateTime(rowMain[DOCDATE_COL]);
			DateTime taxBaseDate;
			if (taxBaseCurCode != "MYR" || rowMain[TAXDATE_COL] == DBNull.Value)
				taxBaseDate = System.Convert.ToDateTime(rowMain[DOCDATE_COL]);
			else
				taxBaseDate = System.Convert.ToDateTime(rowMain[TAXDATE_COL]);

			string curCode = rowMain[CURRENCYCODE_COL].ToString();


			decimal toTaxCurRate = Convert.ToDecimal(rowMain[TOTAXCURRENCYRATE_COL]);

			string supplyPurchaseName = GetDebtorCompanyName(rowMain[DEBTORCODE_COL].ToString());

			string taxRegisterNo = string.Empty;
			string registerNo = string.Empty;
			// Register and tax register numbers come from the debtor record and stay empty when
			// the debtor is not found.
			DataRow companyRow = dbSetting.GetFirstDataRow(@"Select D.RegisterNo, D.TaxRegisterNo From Debtor D Where D.AccNo = ?", rowMain[DEBTORCODE_COL].ToString());
			if (companyRow != null)
			{
				registerNo = companyRow["RegisterNo"].ToString();
				taxRegisterNo = companyRow["TaxRegisterNo"].ToString();
			}

			TaxType taxType = TaxType.Create(dbSetting);

			DataView dtlView = new DataView(ds.Tables[ARINVOICEDTL_TABLE]);
			dtlView.Sort = SEQ_COL;

			// When the invoice is tax-inclusive, tax is subtracted from each line's taxable
			// amounts.
			bool tiansaction = Convert.TextToBoolean(rowMain[INCLUSIVETAX_COL]);
			for (int j = 0; j < dtlView.Count; j++)
			{
				DataRowView rowDTL = dtlView[j];

				string taxCode = rowDTL[TAXTYPE_COL].ToString();

				long? SourceDtlKey = null;
				if (rowDTL[SOURCEDTLKEY_COL] != DBNull.Value)
					SourceDtlKey = Convert.ToInt64(rowDTL[SOURCEDTLKEY_COL]);
				string SourceDtlType = rowDTL[SOURCEDTLTYPE_COL].ToString();


				decimal taxRate = Convert.ToDecimal(rowDTL[TAXRATE_COL]);
				decimal tax = Convert.ToDecimal(rowDTL[DTLTAX_COL]);
				// For example, an inclusive line with a taxable amount of 106 and tax of 6 is
				// reported as 100 taxable. The tax-currency amounts are reduced the same way
				// below.
				decimal taxTaxableAmt = Convert.ToDecimal(rowDTL[DTLTAXABLEAMT_COL]) - (tiansaction ? tax : 0);
				decimal taxBaseTaxableAmt = Convert.ToDecimal(rowDTL[DTLTAXCURRENCYTAXABLEAMT_COL]);
				decimal taxBaseTax = Convert.ToDecimal(rowDTL[DTLTAXCURRENCYTAX_COL]);

				// Lines without a tax code are left out, while a line with a code but zero tax is
				// still reported. Each entry is a supply and carries the line's key and sequence.
				if (taxCode.Length > 0)
				{
					string account = taxType.GetTaxAccount(taxCode);
					if (taxType.GetUseTransactionTaxAccount(taxCode))
					{
						// As in PostGL, the line's sales account replaces the tax account when the
						// tax type asks for the transaction account.
						account = rowDTL[ACCNO_COL].ToString();
					}

					if (tiansaction)
					{
						taxBaseTaxableAmt -= taxBaseTax;
					}

					taxTrans.Add(
						taxCode,
						TaxSupplyPurchase.Supply,
						refNo,
						docDate,
						taxBaseDate,
						rowDTL[PROJNO_COL],
						rowDTL[DEPTNO_COL],
						rowDTL[ACCNO_COL].ToString(),
						supplyPurchaseName,
						curCode,
						toTaxCurRate,
						taxTaxableAmt,
						taxBaseTaxableAmt,
						tax,
						taxBaseTax,
						Convert.ToInt64(rowDTL[DTLKEY_COL]),
						Convert.ToInt32(rowDTL[SEQ_COL]),
						taxRate,
						account,
						registerNo,
						taxRegisterNo,
						String.Empty,
                        rowDTL["TaxPermitNo"].ToString(),
                        rowDTL["TaxExportCountry"].ToString(),
						rowDTL["Description"].ToString(),
						SourceDtlKey,
						SourceDtlType
						);

				}
			}

			return taxTrans;
		}

		/// <summary>
		/// Running-total rounding: it adds value to the running total, rounds the total, and
		/// returns the change from the previous rounded total. Rounding to two places, the inputs
		/// 0.333, 0.333 and 0.334 return 0.33, 0.34 and 0.33, which add up to exactly 1.00.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
		{
			accValue = accValue + value;
			decimal t = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(accValue);
			decimal result = t - prevValue;
			prevValue = t;
			return result;
		}

		/// <summary>
		/// Returns an empty tax set for the key, matching what GetTaxTrans gives for a deleted
		/// invoice.
		/// </summary>
		public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting)
		{
			const string docOrigName = "RI";
			return new TaxTrans(dbSetting, docOrigName, docKey);
		}


		#endregion

		#region PostAuditLog
		/// <summary>
		/// Maps a user-defined field type to its audit column type. Any type not listed is audited
		/// as text.
		/// </summary>
		private DocumentAuditTrail.ColumnType GetType(UDFType type)
		{
			switch (type)
			{
				case UDFType.TrueFalse:
					return DocumentAuditTrail.ColumnType.Boolean;

				case UDFType.DateTime:
					return DocumentAuditTrail.ColumnType.DateTime;

				case UDFType.Float:
					return DocumentAuditTrail.ColumnType.Currency;

				case UDFType.Integer:
					return DocumentAuditTrail.ColumnType.Integer;

				default:				
					return DocumentAuditTrail.ColumnType.Text;
			}
		}

		/// <summary>
		/// Records the change in the document audit trail and the activity stream. Invoices with a
		/// SourceType are skipped entirely, with the value read from the original version when the
		/// row is deleted.
		/// </summary>
		protected void PostAuditLog(DataSet ds,DBSetting dbSetting)
		{
			DataRow rowMain = ds.Tables[ARINVOICE_TABLE].Rows[0];

			if (rowMain[SOURCETYPE_COL, rowMain.RowState == DataRowState.Deleted?DataRowVersion.Original:DataRowVersion.Current] != DBNull.Value)
				return;

			// Attach eventType
			AuditTrail.EventType eventType;
			// The event follows the header row state. A modified row whose Cancelled flag changed
			// becomes Cancel or Uncancel instead of Edit.
			if (rowMain.RowState == DataRowState.Added)
				eventType = AuditTrail.EventType.Add;
			else if (rowMain.RowState == DataRowState.Deleted)
				eventType = AuditTrail.EventType.Remove;
			else
				eventType = AuditTrail.EventType.Edit;

			// Check Cancel
			if (rowMain.RowState == DataRowState.Modified)
			{
				bool cancel = Convert.TextToBoolean(rowMain[CANCELLED_COL]);
				bool cancel_Original = Convert.TextToBoolean(rowMain[CANCELLED_COL, DataRowVersion.Original]);
				if (cancel != cancel_Original)
				{
					if (cancel)
						eventType = AuditTrail.EventType.Cancel;
					else
						eventType = AuditTrail.EventType.Uncancel;
				}
			}

			//Build AuditColumnMap for Header Part
			AuditColumnMap arMain = new AuditColumnMap(Localizer.GetString(ARInvoiceString.ARInvoice), ds.Tables[ARINVOICE_TABLE]);

			arMain.AddColumn(GLTRXID_COL, Localizer.GetString(ARInvoiceString.GLTransactionID), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(DOCNO_COL, Localizer.GetString(ARInvoiceString.InvoiceNo), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(DEBTORCODE_COL, Localizer.GetString(ARInvoiceString.Debtor), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(JOURNALTYPE_COL, Localizer.GetString(ARInvoiceString.JournalType), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(DOCDATE_COL, Localizer.GetString(ARInvoiceString.Date), DocumentAuditTrail.ColumnType.DateTime);
			arMain.AddColumn(TAXDATE_COL, Localizer.GetString(ARInvoiceString.TaxDate), DocumentAuditTrail.ColumnType.DateTime);
			arMain.AddColumn(DISPLAYTERM_COL, Localizer.GetString(ARInvoiceString.CreditTerm), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(DESCRIPTION_COL, Localizer.GetString(ARInvoiceString.Description), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(SALESAGENT_COL, Localizer.GetString(ARInvoiceString.Agent), DocumentAuditTrail.ColumnType.Text);
			arMain.AddColumn(CURRENCYRATE_COL, Localizer.GetString(ARInvoiceString.CurrencyRate), DocumentAuditTrail.ColumnType.CurrencyRate);
			arMain.AddColumn(TOTAXCURRENCYRATE_COL, Localizer.GetString(ARInvoiceString.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.CurrencyRate);
			arMain.AddColumn(ROUNDINGMETHOD_COL, Localizer.GetString(ARInvoiceString.RoundingMethod), DocumentAuditTrail.ColumnType.Integer);

			// User-defined header fields are audited too, except the list and filter types.
			CYDETOR.TelroNex.UDF.UDFColumn[] udfSchemas = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).GetUDF(ARINVOICE_TABLE);
			for (int i = 0; i < udfSchemas.Length; ++i)
			{
				if (udfSchemas[i].Type != UDFType.CommaSepList
					&& udfSchemas[i].Type != UDFType.DocumentFilter
					&& udfSchemas[i].Type != UDFType.LocalDocFilter)
					arMain.AddColumn(udfSchemas[i].FieldName, udfSchemas[i].Caption, GetType(udfSchemas[i].Type));
			}

		#region ------------------ Build the audit column map for detail part of AR --------------------

			// The detail audit map names the adjustment columns literally, so the detail table
			// must contain them.
			AuditColumnMap arDtl = new AuditColumnMap(Localizer.GetString(ARInvoiceString.Detail), ds.Tables[ARINVOICEDTL_TABLE]);
		
			arDtl.AddColumn(ACCNO_COL, Localizer.GetString(ARInvoiceString.SalesAC), DocumentAuditTrail.ColumnType.Text);
			arDtl.AddColumn(TOACCOUNTRATE_COL, Localizer.GetString(ARInvoiceString.ToAccountRate), DocumentAuditTrail.ColumnType.CurrencyRate);
			arDtl.AddColumn(DESCRIPTION_COL, Localizer.GetString(ARInvoiceString.Description), DocumentAuditTrail.ColumnType.Text);
			arDtl.AddColumn(PROJNO_COL, Localizer.GetString(ARInvoiceString.ProjNo), DocumentAuditTrail.ColumnType.Text);
			arDtl.AddColumn(DEPTNO_COL, Localizer.GetString(ARInvoiceString.DeptNo), DocumentAuditTrail.ColumnType.Text);
			arDtl.AddColumn(TAXTYPE_COL, Localizer.GetString(ARInvoiceString.TaxType), DocumentAuditTrail.ColumnType.Text);
			arDtl.AddColumn(TAXRATE_COL, Localizer.GetString(ARInvoiceString.TaxRate), DocumentAuditTrail.ColumnType.Quantity);
			arDtl.AddColumn(DTLTAX_COL, Localizer.GetString(ARInvoiceString.Tax), DocumentAuditTrail.ColumnType.Currency);
			arDtl.AddColumn(AMOUNT_COL, Localizer.GetString(ARInvoiceString.Amount), DocumentAuditTrail.ColumnType.Currency);
			arDtl.AddColumn("TaxAdjustment", Localizer.GetString(ARInvoiceString.TaxAdjustment), DocumentAuditTrail.ColumnType.Currency);
			arDtl.AddColumn("LocalTaxAdjustment", Localizer.GetString(ARInvoiceString.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Currency);

			#endregion
			
			DocumentAuditTrail docAuditTrail = new DocumentAuditTrail(dbSetting, "RI");
			
			docAuditTrail.PostAuditLog(arMain,
										arDtl,
										dbSetting,
										eventType);

			// An activity stream entry is written only when both SourceType and SourceKey are
			// null. Its details text comes from BuildAuditLog.
			if (rowMain[SOURCETYPE_COL, rowMain.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
			{
				if (rowMain[SOURCEKEY_COL, rowMain.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
				{
					string info = "";
					// 1st, Build Audit log message
					docAuditTrail.BuildAuditLog(arMain, arDtl, eventType, ref info);

					long docKey;
					if (rowMain.RowState == DataRowState.Deleted)
						docKey = Convert.ToInt64(rowMain[DOCKEY_COL, DataRowVersion.Original]);
					else
						docKey = Convert.ToInt64(rowMain[DOCKEY_COL]);

					string log = "";
					// An add is always logged. An edit is logged only if BuildAuditLog reported
					// changes, and it uses the original number. A removal is always logged. Cancel
					// and Uncancel events get no activity entry.
					if (eventType == AuditTrail.EventType.Add)
					{
						log = Localizer.GetString(ARInvoiceString.CreateNewARInvoice, myUserAuthentication.LoginUserID, rowMain[DOCNO_COL].ToString());
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RI", docKey, 0, log, info);
						return;
					}
					else if (eventType == AuditTrail.EventType.Edit)
					{
						if (info.Length > 0)
						{
							log = Localizer.GetString(ARInvoiceString.UpdatedARInvoice, myUserAuthentication.LoginUserID, rowMain[DOCNO_COL, DataRowVersion.Original].ToString());
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RI", docKey, 0, log, info);
						}
					}
					else if (eventType == AuditTrail.EventType.Remove)
					{
						log = Localizer.GetString(ARInvoiceString.DeleteARInvoice, myUserAuthentication.LoginUserID, rowMain[DOCNO_COL, DataRowVersion.Original].ToString());
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "RI", docKey, 0, log, info);
					}
				}
			}
		}
		#endregion

		#region Cancel / Delete AR Invoice method

		/// <summary>
		/// Loads the invoice, sets its Cancelled flag to true and saves it through SaveARInvoice.
		/// Any validation or posting therefore happens inside that save.
		/// </summary>
		public void CancelARInvoice(long docKey, string userID)
		{
			ARInvoiceEntity aInvoice = this.GetARInvoice(docKey);
			aInvoice.ARInvoiceTable.Rows[0][CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(true);

			this.SaveARInvoice(aInvoice, userID);
		}

		/// <summary>
		/// Looks up the key for the document number and cancels by key.
		/// </summary>
		public void CancelARInvoice(string docNo, string userID)
		{
			this.CancelARInvoice(this.GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Loads the invoice, sets its Cancelled flag to false and saves it through SaveARInvoice.
		/// </summary>
		public void UncancelARInvoice(long docKey, string userID)
		{
			ARInvoiceEntity aInvoice = this.GetARInvoice(docKey);
			aInvoice.ARInvoiceTable.Rows[0][CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(false);

			this.SaveARInvoice(aInvoice, userID);
		}

		/// <summary>
		/// Looks up the key for the document number and uncancels by key.
		/// </summary>
		public void UncancelARInvoice(string docNo, string userID)
		{
			this.UncancelARInvoice(this.GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Tries every key even after failures. An AbortException is ignored, and any other error
		/// is recorded against its key. If any errors were recorded, a single
		/// DeleteARInvoiceException is thrown at the end. A null array throws at once.
		/// </summary>
		public void DeleteARInvoices(long[] docKey)
		{
			if (docKey == null)
				throw new ArgumentNullException("docKey");

			DeleteARInvoiceException ex = new DeleteARInvoiceException();
			for (int i = 0; i < docKey.Length; i++)
			{
				try
				{
					this.DeleteARInvoice(docKey[i]);
				}
				catch (CYDETOR.TelroNex.ContextException.AbortException)
				{
					//Nothing need to handle for this exception
				}
				catch (Exception ex1)
				{
					ex.SetError(docKey[i], ex1);
				}
			}

			if (ex.Error.Count > 0)
				throw ex;
		}

		#endregion

		#region Factory

		/// <summary>
		/// Only the SQL2000 server type is supported; any other throws ArgumentException. The
		/// fiscal periods, general, decimal and authentication settings are copied into the new
		/// instance, since the methods above read them without checking.
		/// </summary>
		public static ARInvoiceDataAccess Create(DBSetting dbSetting)
		{
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL2000)
			{
				SqlARInvoiceDataAccess res = new SqlARInvoiceDataAccess(dbSetting);
				res.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
				res.FiscalYearStartPeriod = res.myFiscalYear.FiscalYearStartPeriod;
				res.ActualDataStartPeriod = res.myFiscalYear.ActualDataStartPeriod;
				res.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
				res.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
				res.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
				return res;
			}

			throw new System.ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}

		#endregion

	}
}
