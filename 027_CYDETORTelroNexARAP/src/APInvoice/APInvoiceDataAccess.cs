/*
 * Provides the database-independent half of accounts-payable invoice persistence. Create builds
 * the SQL Server implementation and loads fiscal-year, currency and decimal settings into its
 * fields, while the abstract members leave loading, saving and deleting to that subclass. The
 * protected helpers work on a DataSet holding an APInvoice master table, whose first row is the
 * invoice, and an APInvoiceDTL detail table; they read row states and Original versions to tell
 * new, edited, cancelled and deleted invoices apart. AddNewRecord seeds a row, EndUpdate stamps
 * users, times and the document number, CheckCurrencyRate and CheckToAccountRate correct rates,
 * and CheckIntegrity throws on inconsistent totals, rates, dates or locked changes. The posting
 * helpers turn the same DataSet into ledger, opening-balance, tax, audit and linked journal-entry
 * records, and cancel, uncancel and bulk delete are built on the abstract get, save and delete
 * calls.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL.GSTSetting;

namespace CYDETOR.TelroNex.ARAP.APInvoice {
	using Convert = CYDETOR.Data.Convert;
	using Application = CYDETOR.Application;
	using Misc = CYDETOR.TelroNex.RegistryID.Misc;
	using LastSavedDescriptionID = CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
	using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;

    /// <summary>
    /// Abstraction of the data access layer that give access to the APInvoice 
    /// </summary>
    public abstract class APInvoiceDataAccess {

		/// <summary>
		/// Set by Create from the fiscal year. PostGL compares document and tax dates against its
		/// Date to decide when amounts go to opening-balance entries, and its PeriodNo selects the
		/// opening-balance command used there.
		/// </summary>
		internal Period FiscalYearStartPeriod;
		/// <summary>
		/// Set by Create. Documents or tax dates earlier than its Date produce no live ledger or
		/// tax entries, EndUpdate clears DocDate2 for them, and the linked journal-entry helpers
		/// delete their entries; comparisons of zero or more mean on or after this date.
		/// </summary>
		internal Period ActualDataStartPeriod;
		/// <summary>
		/// Fiscal-year object from Create. The linked journal-entry helpers switch its transaction
		/// date checking off around cancel, uncancel, delete and empty operations and switch it
		/// back on in finally blocks.
		/// </summary>
		internal FiscalYear myFiscalYear;
		/// <summary>
		/// Supplies LocalCurrencyCode, the fallback tax base currency whenever the
		/// TaxBaseCurrencyCode registry value is empty, and the currency that must carry a rate of
		/// 1.
		/// </summary>
		internal GeneralSetting myGeneralSetting;
		/// <summary>
		/// Read only by CalcRoundedValue, which casts it to BaseDecimalSetting to round currency
		/// amounts.
		/// </summary>
		internal DecimalSetting myDecimalSetting;
        /// <summary>
        /// Supplies LoginUserID for the GLTrxIDTrash record and for the activity-stream messages
        /// written by PostAuditLog.
        /// </summary>
        internal Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// When true, PostGL leaves general-ledger entries in place and only stores or removes
        /// opening-balance entries, and PostGLTrxIDTrash writes nothing. Create leaves it false.
        /// </summary>
        internal bool YearEndClosing = false;

		/// <summary>
		/// Backing field of AllowByPassTaxTransSeverity, consulted by
		/// DoConfirmChangeTaxTransFormEvent only when no handler is attached.
		/// </summary>
		protected bool myAllowByPassTaxTransSeverity = false;

		#region Table and Field name
		/// <summary>
		/// Master table name. Every helper treats Rows[0] of this table as the one invoice being
		/// processed.
		/// </summary>
		public const string APINVOICE_TABLE = "APInvoice";
		/// <summary>
		/// Detail table name. Wherever posting order matters, rows are read through a DataView
		/// sorted on Seq.
		/// </summary>
		public const string APINVOICEDTL_TABLE = "APInvoiceDTL";

		#region APInvoice table
		public const string DOCKEY_COL = "DocKey";
		public const string DOCNO_COL = "DocNo";
		public const string CREDITORCODE_COL = "CreditorCode";
		public const string JOURNALTYPE_COL = "JournalType";
		public const string DOCDATE_COL = "DocDate";
		/// <summary>
		/// Optional second date. EndUpdate clears it when it equals DocDate or the document
		/// predates actual data; CheckIntegrity then falls back to DocDate and requires DocDate not
		/// to be earlier than it.
		/// </summary>
		public const string DOCDATE2_COL = "DocDate2";
		/// <summary>
		/// Kept only when the tax base currency is "MYR" and it differs from DocDate; otherwise
		/// EndUpdate clears it and the posting code uses DocDate as the tax date.
		/// </summary>
		public const string TAXDATE_COL = "TaxDate";
		public const string DISPLAYTERM_COL = "DisplayTerm";
		public const string DUEDATE_COL = "DueDate";
		public const string DESCRIPTION_COL = "Description";
		public const string PURCHASEAGENT_COL = "PurchaseAgent";
		public const string CURRENCYCODE_COL = "CurrencyCode";
		public const string CURRENCYRATE_COL = "CurrencyRate";
		public const string TOTAXCURRENCYRATE_COL = "ToTaxCurrencyRate";
		public const string TOTAL_COL = "Total";
		public const string LOCALTOTAL_COL = "LocalTotal";
		/// <summary>
		/// CheckIntegrity requires this to equal the detail net total minus detail tax; the Total
		/// column itself is not compared there.
		/// </summary>
		public const string TOTAL2_COL = "Total2";
		public const string LOCALTOTAL2_COL = "LocalTotal2";
		public const string EXTAX_COL = "ExTax";
		public const string LOCALEXTAX_COL = "LocalExTax";
		public const string TAX_COL = "Tax";
		public const string LOCALTAX_COL = "LocalTax";
		public const string TAXCURRENCYTAX_COL = "TaxCurrencyTax";
		public const string NETTOTAL_COL = "NetTotal";
		public const string LOCALNETTOTAL_COL = "LocalNetTotal";
		public const string PAYMENTAMT_COL = "PaymentAmt";
		public const string LOCALPAYMENTAMT_COL = "LocalPaymentAmt";
		/// <summary>
		/// Must equal NetTotal minus PaymentAmt or CheckIntegrity throws.
		/// </summary>
		public const string OUTSTANDING_COL = "Outstanding";
		/// <summary>
		/// Stored as text written by Convert.BooleanToText and read by Convert.TextToBoolean in
		/// every use in this class.
		/// </summary>
		public const string CANCELLED_COL = "Cancelled";
		public const string NOTE_COL = "Note";
		public const string EXTERNALLINK_COL = "ExternalLink";
		public const string LASTMODIFIED_COL = "LastModified";
		public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
		public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";
		public const string CREATEDUSERID_COL = "CreatedUserID";
		/// <summary>
		/// When this holds a value, PostAuditLog returns at once and records nothing.
		/// </summary>
		public const string SOURCETYPE_COL = "SourceType";
		public const string SOURCEKEY_COL = "SourceKey";
		public const string REFNO2_COL = "RefNo2";
		public const string SUPPLIERIVNO_COL = "SupplierInvoiceNo";
		public const string AGINGDATE_COL = "AgingDate";
		public const string INCLUSIVETAX_COL = "InclusiveTax";
		public const string TAXABLEAMT_COL = "TaxableAmt";
		public const string LOCALTAXABLEAMT_COL = "LocalTaxableAmt";
		public const string TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
		/// <summary>
		/// Key of the journal entry that PostApprovedTollManufacturerScheme keeps in step with this
		/// invoice; DBNull means none exists yet and a new one is added.
		/// </summary>
		public const string REFERATMSJEDOCKEY_COL = "ReferATMSJEDocKey";
		public const string REFERATMSJEDOCNO_COL = "ReferATMSJEDocNo";
		/// <summary>
		/// Text flag read by PostApprovedTollManufacturerScheme: "N" and "B" select different tax
		/// types and any other value selects the default one.
		/// </summary>
		public const string REFERATMSJEISNONTaxableSupply_COL = "ReferATMSJEIsNonTaxableSupply";
		/// <summary>
		/// When TextToBoolean gives true, PostImportedServicesJE empties an existing linked journal
		/// entry instead of filling it.
		/// </summary>
		public const string REFERISJEISPAYMENT_COL = "ReferISJEIsPayment";
		/// <summary>
		/// Key of the journal entry that PostImportedServicesJE maintains; DBNull makes that method
		/// add a new entry.
		/// </summary>
		public const string REFERISJEDOCKEY_COL = "ReferISJEDocKey";
		public const string REFERISJEDOCNO_COL = "ReferISJEDocNo";
		public const string REFERISJEISNONTaxableSupply_COL = "ReferISJEIsNonTaxableSupply";
		public const string REFERCAJEISPAYMENT_COL = "ReferCAJEIsPayment";
		/// <summary>
		/// Key of the journal entry that PostCustomerAccountingJE maintains; DBNull makes that
		/// method add a new entry.
		/// </summary>
		public const string REFERCAJEDOCKEY_COL = "ReferCAJEDocKey";
		public const string REFERCAJEDOCNO_COL = "ReferCAJEDocNo";
		/// <summary>
		/// Filled on demand by GenerateGLTrxID from a registry counter and kept afterwards;
		/// PostGLTrxIDTrash writes a trash record only when it holds a value.
		/// </summary>
		public const string GLTRXID_COL = "GLTrxID";
		/// <summary>
		/// Seeded by AddNewRecord from the registry default through
		/// DocumentHelper.GetLatestRoundingMethod, and audited as an integer column.
		/// </summary>
		public const string ROUNDINGMETHOD_COL = "RoundingMethod";
		#endregion
		#region APInvoiceDTL table
		public const string DTLKEY_COL = "DtlKey";
		/// <summary>
		/// Same column name as the master key, so master and detail rows link on DocKey.
		/// </summary>
		public const string DTLDOCKEY_COL = DOCKEY_COL;
		public const string SEQ_COL = "Seq";
		public const string ACCNO_COL = "AccNo";
		/// <summary>
		/// Rate from the invoice currency to the detail account's currency. CheckToAccountRate
		/// resets it to 1 or to the invoice CurrencyRate depending on the account currency, and
		/// PostGL passes it to the purchase-account entry.
		/// </summary>
		public const string TOACCOUNTRATE_COL = "ToAccountRate";
		/// <summary>
		/// Same column name as the master Description; the table being read decides which one is
		/// meant, and the same holds for Tax, LocalTax and the taxable amount columns below.
		/// </summary>
		public const string DTLDESCRIPTION_COL = "Description";
		public const string PROJNO_COL = "ProjNo";
		public const string DEPTNO_COL = "DeptNo";
		public const string TAXTYPE_COL = "TaxType";
		public const string TAXRATE_COL = "TaxRate";
		public const string DTLTAX_COL = "Tax";
		public const string DTLLOCALTAX_COL = "LocalTax";
		public const string DTLTAXCURRENCYTAX_COL = "TaxCurrencyTax";
		public const string AMOUNT_COL = "Amount";
		public const string NETAMOUNT_COL = "NetAmount";
		public const string LOCALNETAMOUNT_COL = "LocalNetAmount";
		/// <summary>
		/// Amount already knocked off against this line. CheckIntegrity sums it into the expected
		/// PaymentAmt, forbids negative values or values above NetAmount, and blocks deleting the
		/// line or changing its project or department while it is positive.
		/// </summary>
		public const string KNOCKOFFAMOUNT_COL = "KnockOffAmount";
		public const string DTLTAXABLEAMT_COL = "TaxableAmt";
		public const string DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt";
		public const string DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
		/// <summary>
		/// Amount before tax. PostGL and PostOBTrans post it negated against the creditor, and
		/// PostGL posts it positive against the purchase account.
		/// </summary>
		public const string SUBTOTAL_COL = "SubTotal";
		public const string LOCALSUBTOTAL_COL = "LocalSubTotal";
		/// <summary>
		/// Optional link to a source line; GetTaxTrans passes null to TaxTrans.Add when it is
		/// DBNull.
		/// </summary>
		public const string SOURCEDTLKEY_COL = "SourceDtlKey";
		public const string SOURCEDTLTYPE_COL = "SourceDtlType";
		#endregion

		#endregion

		#region APInvoice table CRUD

		/// <summary>
		/// Creates a new APInvoice
		/// </summary>
		/// <returns></returns>
		public abstract APInvoiceEntity NewAPInvoice();

		/// <summary>
		/// Gets the APInvoice with the specified document key
		/// </summary>
		/// <param name="docKey">The document key</param>
		/// <returns></returns>
		public abstract APInvoiceEntity GetAPInvoice(long docKey);

        /// <summary>
        /// Takes an invoice and an end date; PostOBTrans in this class is the protected helper that
        /// posts opening-balance entries for the period derived from such an end date.
        /// </summary>
        internal abstract void YearEndPostOBTrans(APInvoiceEntity aInvoice, DateTime endDate);

		/// <summary>
		/// Saves a APInvoice
		/// </summary>
		/// <param name="aInvoice">The APInvoice to be saved</param>
        /// <param name="userID">The user id</param>
		public abstract void SaveAPInvoice(APInvoiceEntity aInvoice, string userID);

		/// <summary>
		/// Deletes APInvoice with the specified document key
		/// </summary>
		/// <param name="docKey">The document key</param>
		public abstract void DeleteAPInvoice(long docKey);

		/// <summary>
		/// Loads APInvoice data with the specified search criteria
		/// </summary>        
        /// <param name="columns">The columns to be loaded</param>
		/// <param name="criteria">Search criteria</param>
		/// <returns></returns>
		public abstract DataTable LoadAPInvoiceData(string[] columns, SearchCriteria criteria);

        /// <summary>
		/// Loads APInvoice and its detail data for master detail report
		/// </summary>
		/// <param name="columns">The columns to be loaded</param>
		/// <param name="masterPrefix">The column prefix to be used in result table for master</param>
		/// <param name="detailPrefix">The column prefix to be used in result table for detail</param>
		/// <param name="criteria">Search criteria</param>
		/// <returns></returns>
		public abstract DataTable LoadAPInvoiceMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);

        /// <summary>
        /// Loads all payements belongs to the APInvoice
        /// </summary>
        /// <param name="docKey">The APInvoice DocKey</param>
        /// <returns></returns>
        public abstract DataTable LoadPayments(long docKey);

        /// <summary>
        /// Loads all BadDebtRecovery belongs to the APInvoice
        /// </summary>
        /// <param name="docKey">The APInvoice DocKey</param>
        /// <returns></returns>
        public abstract DataTable LoadBadDebtRecoverys(long docKey);

		/// <summary>
		/// Gets the Creditor data for updating APInvoice 
		/// </summary>
		/// <param name="accNo">The account no</param>
		/// <param name="docDate">The current document date</param>
        /// <returns></returns>
		public abstract APInvoiceCreditorData GetCreditorData(string accNo, DateTime docDate);

		/// <summary>
		/// Gets the own outstanding amount with the specified document no
		/// </summary>
		/// <param name="docNo">The document no</param>
		/// <returns></returns>
		public abstract decimal GetOutstanding(string docNo);

		/// <summary>
		/// Gets the own outstanding amount with the specified supplier invoice and creditor
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditor">The creditor</param>
		/// <returns></returns>
		public abstract decimal GetOutstanding(string supplierInvoiceNo, string creditor);

        /// <summary>
        /// Gets the account CurrencyCode
        /// </summary>
        /// <param name="accNo">The account no</param>
        /// <returns></returns>
        protected abstract string GetCreditorCurrencyCode(string accNo);

        /// <summary>
        /// Gets the Acc Code and CurreneyCode
        /// </summary>
        /// <returns></returns>
        protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
 
        /// <summary>
        /// Gets the account CompanyName
        /// </summary>
        /// <param name="accNo">The account no</param>
        /// <returns></returns>
        protected abstract string GetCreditorCompanyName(string accNo);
		
		#endregion

		#region Get/ Cancel / Uncancel
        /// <summary>
        /// Gets the APInvoice with the specified document no
        /// </summary>
        /// <param name="docNo">The document no</param>
        /// <returns></returns>
        public abstract APInvoiceEntity GetAPInvoice(string docNo);

		/// <summary>
		/// Gets the APInvoice with the specified calculated by supplier invoice no and creditor code
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditorCode">The creditor code</param>
		/// <returns></returns>
		public abstract APInvoiceEntity GetAPInvoice(string supplierInvoiceNo, string creditorCode);

        /// <summary>
        /// Deletes APInvoice with the specified document no
        /// </summary>
        /// <param name="docNo">The document no</param>
        public abstract void DeleteAPInvoice(string docNo);

		/// <summary>
		/// Deletes APInvoice with the specified calculated by supplier invoice no and  creditor code
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditorCode">The creditor code</param>
		public abstract void DeleteAPInvoice(string supplierInvoiceNo, string creditorCode);

        /// <summary>
        /// Gets the doc key with the specified document no
        /// </summary>
        /// <param name="docNo">The document no</param>
        protected abstract long GetDocKey(string docNo);

		/// <summary>
		/// Gets the doc key calculated by supplier invoice no and creditor code
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditorCode">The creditor code</param>
		/// <returns></returns>
		protected abstract long GetDocKey(string supplierInvoiceNo, string creditorCode);
		#endregion

		#region APInvoice table transactions

		/// <summary>
		/// Gets the GLTrans to be effected
		/// </summary>
		/// <param name="invoice">The invoice</param>
		/// <returns></returns>
		public abstract GL.GLTrans GetGLTrans(APInvoiceEntity invoice);
		#endregion


		#region Tax BR Events

		/// <summary>
		/// Left to the subclass; DoConfirmChangeTaxTransFormEvent below is the protected hook for
		/// asking a listener to confirm tax-transaction changes at a given severity.
		/// </summary>
		public abstract void CheckChangeTaxTrans(APInvoiceEntity aInvoice);

		/// <summary>
		/// Optional listener deciding whether tax-transaction changes go ahead; with none attached,
		/// the AllowByPassTaxTransSeverity flag decides instead.
		/// </summary>
		public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
		/// <summary>
		/// Returns the listener's answer when one is attached; with several handlers the delegate
		/// call returns the last handler's result. Without a listener it throws
		/// UnableToUpdateTaxTransException unless AllowByPassTaxTransSeverity is true, in which
		/// case it returns true.
		/// </summary>
		protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity) {
			if (ConfirmChangeTaxTransFormEvent != null) {
				return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
			} else {
				if (!myAllowByPassTaxTransSeverity) {
					throw new CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.UnableToUpdateTaxTransException();
				} else
					return true;
			}
		}
		#endregion

		/// <summary>
		/// Lets callers accept tax-transaction changes without a listener. The journal-entry
		/// helpers below set the same-named property on JournalEntryCommand to true before changing
		/// linked entries.
		/// </summary>
		public bool AllowByPassTaxTransSeverity {
			get { return myAllowByPassTaxTransSeverity; }
			set { myAllowByPassTaxTransSeverity = value; }
		}

		#region Protected Method

		/// <summary>
		/// Adds a new record
		/// </summary>
		/// <param name="ds">The DataSet to add</param>
		/// <param name="dbSetting">The database setting</param>
		protected void AddNewRecord(DataSet ds, DBSetting dbSetting) {
			// Only builds and appends a row: the master table must already exist in ds, and the
			// defaults stay until the caller fills creditor, journal type, term and currency,
			// which CheckIntegrity later insists on.
			DataTable table = ds.Tables[APINVOICE_TABLE];
			DataRow drv = table.NewRow();

			DBRegistry registry = DBRegistry.Create(dbSetting);
			// The key is drawn from the registry's global counter when the row is created, so a
			// row that is never saved still consumes a key.
			drv[DOCKEY_COL] = registry.IncOne(new GlobalUniqueKey());
			// Placeholder document number; EndUpdate recognises it case-insensitively and swaps in
			// the next number of the numbering series.
			drv[DOCNO_COL] = "<<New>>";
			drv[CREDITORCODE_COL] = "";
			drv[JOURNALTYPE_COL] = "";

            // With this registry option on, the three dates start at DateTime.MaxValue as an empty
            // marker; otherwise they start at the application's system date.
            if (registry.GetBoolean(new EmptyDateInGRPNewDocument())) {
                drv[DOCDATE_COL] = DateTime.MaxValue;
                drv[AGINGDATE_COL] = DateTime.MaxValue;
                drv[DUEDATE_COL] = DateTime.MaxValue;
            }
            else {
                drv[DOCDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
                drv[AGINGDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
                drv[DUEDATE_COL] = CYDETOR.TelroNex.Application.SystemDate;
            }

			drv[DISPLAYTERM_COL] = "";
			drv[CURRENCYCODE_COL] = "";
			// Rates start at 1, the value CheckIntegrity demands when the invoice is in the local
			// currency or in the tax base currency.
			drv[CURRENCYRATE_COL] = 1;
			drv[TOTAXCURRENCYRATE_COL] = 1;
			drv[TOTAL_COL] = 0;
			drv[LOCALTOTAL_COL] = 0;
			drv[TOTAL2_COL] = 0;
			drv[LOCALTOTAL2_COL] = 0;
			drv[EXTAX_COL] = 0;
			drv[LOCALEXTAX_COL] = 0;
			drv[TAX_COL] = 0;
			drv[LOCALTAX_COL] = 0;
            drv[TAXCURRENCYTAX_COL] = 0;
			drv[NETTOTAL_COL] = 0;
			drv[LOCALNETTOTAL_COL] = 0;
			drv[PAYMENTAMT_COL] = 0;
			drv[LOCALPAYMENTAMT_COL] = 0;
			drv[OUTSTANDING_COL] = 0;
			// Cancelled and InclusiveTax are text flags produced by Convert.BooleanToText,
			// matching how the rest of the class reads them.
			drv[CANCELLED_COL] = Convert.BooleanToText(false);
			// These stamps are provisional: EndUpdate overwrites LastModified with server time,
			// and CreatedTimeStamp too while the row is still Added.
			drv[LASTMODIFIED_COL] = DateTime.Now;
			drv[LASTMODIFIEDUSERID_COL] = "";
			drv[CREATEDTIMESTAMP_COL] = DateTime.Now;
			drv[CREATEDUSERID_COL] = "";
			// Prefills the description last saved for an AP invoice, read from the registry.
			drv[DESCRIPTION_COL] = registry.GetString(new LastSavedDescriptionID.APInvoiceDescriptionID());
			drv[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
			drv[TAXABLEAMT_COL] = 0;
			drv[LOCALTAXABLEAMT_COL] = 0;
			drv[TAXCURRENCYTAXABLEAMT_COL] = 0;
			drv[ROUNDINGMETHOD_COL] = CYDETOR.TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new Misc.DefaultDocumentRoundingMethod()));

			// Adding the row puts it in the Added state, which EndUpdate and PostAuditLog use to
			// recognise a new invoice.
			table.Rows.Add(drv);
		}
		/// <summary>
		/// Prepare dataset for update
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="dbSetting"></param>
		protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting) {
			// The master table must contain a row; when the DataSet has no pending changes at all,
			// the method returns without touching it.
			DataRow drv = ds.Tables[APINVOICE_TABLE].Rows[0];
			if(!ds.HasChanges())
				return;
			// One server timestamp serves both creation and modification, so a new invoice gets
			// identical values, and the server clock is used rather than the local one.
			DateTime currentDateTime = dbSetting.GetServerTime();

			#region Update Created TimeStamp and UserID
			// Only rows still in the Added state receive creator details, so re-saving an existing
			// invoice keeps its original creator.
			if (drv.RowState == DataRowState.Added) {
				drv[CREATEDTIMESTAMP_COL] = currentDateTime;
				drv[CREATEDUSERID_COL] = userID;
			}
			#endregion
			// A placeholder document number, in any letter case, is replaced by the next number of
			// the "PI" series, formatted by docnoFormat and based on the document date.
			if (string.Compare(drv[DOCNO_COL].ToString(), "<<New>>", true) == 0) {
                Document.Document document = Document.Document.CreateDocument(dbSetting);
                string id = "PI";
                drv[DOCNO_COL] = document.IncreaseNextNumber(id, docnoFormat, Convert.ToDateTime(drv[DOCDATE_COL]));
			}
			#region Update LastModified TimeStamp
			drv[LASTMODIFIED_COL] = currentDateTime;
			#endregion
			drv[LASTMODIFIEDUSERID_COL] = userID;
			// True when DocDate is on or after the actual data start period's date.
			bool dateOfFiscalYear2Gtor = ((DateTime)drv[DOCDATE_COL]).CompareTo(this.ActualDataStartPeriod.Date) >= 0;
			
			// DocDate2 is cleared when the document predates actual data or when it merely repeats
			// DocDate, so after this step a stored DocDate2 differs from DocDate.
			if (drv[DOCDATE2_COL] != DBNull.Value) {
				if (dateOfFiscalYear2Gtor == false || Convert.ToDateTime(drv[DOCDATE_COL]).CompareTo(Convert.ToDateTime(drv[DOCDATE2_COL])) == 0)
					drv[DOCDATE2_COL] = DBNull.Value;
			}

			// The tax base currency falls back to the local currency when the registry value is
			// empty. For any base other than "MYR" the tax date is dropped; for "MYR" it is
			// dropped only when it equals DocDate, so a stored TaxDate marks a tax date distinct
			// from the document date.
			string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
				taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
			if (taxBaseCurrencyCode != "MYR")
				drv[TAXDATE_COL] = DBNull.Value;
			else
				if(drv[TAXDATE_COL] != DBNull.Value && ((DateTime)drv[DOCDATE_COL]).CompareTo(Convert.ToDateTime(drv[TAXDATE_COL])) == 0)
					drv[TAXDATE_COL] = DBNull.Value;
		}
        /// <summary>
        /// Check for integrity
        /// Throw exception if error found
        /// </summary>
        /// <param name="ds">The dataset</param>
        /// <param name="dbSetting"></param>
        protected void CheckIntegrity(DataSet ds, DBSetting dbSetting) {
            // Validates the master row, then each detail row, then master totals against detail
            // sums, then rules for payments, revaluation, tax dates and bad debts. The first
            // broken rule throws, and no column is changed.
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];

			DateTime docDate = Convert.ToDateTime(master[DOCDATE_COL]);
			// A missing DocDate2 or TaxDate falls back to DocDate, so later comparisons always
			// work on a real date.
			DateTime dateOfFiscalYear2 = (master[DOCDATE2_COL] == DBNull.Value ? Convert.ToDateTime(master[DOCDATE_COL]) : Convert.ToDateTime(master[DOCDATE2_COL]));
			DateTime taxDate = (master[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(master[DOCDATE_COL]) : Convert.ToDateTime(master[TAXDATE_COL]));
			bool dateOfFiscalYear2Gtor = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;

			// Text identifying the invoice by DocKey, embedded in most error messages below.
			string apDescription = Localizer.GetString((APInvoiceString.APInvoiceID), master["DocKey"].ToString());
            #region Empty DocNo, Creditor, SupplierIVNo, JournalType, DisplayTerm, CurrencyCode not allowed
            if (master[DOCNO_COL].ToString().Length == 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyDocNo, apDescription));

            if (master[CREDITORCODE_COL].ToString().Length == 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyCreditorCode, apDescription));

			DBRegistry dbRegistry = DBRegistry.Create(dbSetting);

			// Unless duplicates are allowed, a non-empty supplier invoice number may appear only
			// once per creditor; the query excludes this invoice's own DocKey so re-saving it does
			// not collide with itself. An empty number is not checked.
			if (!dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDuplicateSupplierDocumentNumber())) {
				if (master[SUPPLIERIVNO_COL].ToString().Length != 0 &&
					Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM APInvoice WHERE CreditorCode=? AND SupplierInvoiceNo=? AND DocKey<>?", master[CREDITORCODE_COL], master[SUPPLIERIVNO_COL], master[DOCKEY_COL])) > 0)

					throw new Application.AppException(Localizer.GetString(APInvoiceString.SupplierIVNoExist, master[SUPPLIERIVNO_COL]));

			}

            if (master[JOURNALTYPE_COL].ToString().Length == 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyJournalType, apDescription));

			if (master[DISPLAYTERM_COL].ToString().Length == 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyDisplayTerm, apDescription));

			string CurrencyCode = master[CURRENCYCODE_COL].ToString();
			if (CurrencyCode.Length == 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyCurrencyCode, apDescription));

            // The invoice currency must match the creditor's currency as returned by the
            // subclass's GetCreditorCurrencyCode.
            string creditorCurrencyCode = GetCreditorCurrencyCode(master[CREDITORCODE_COL].ToString());
            if (CurrencyCode != creditorCurrencyCode)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.CurrencyCodeMustEqualCreditorCurrency, apDescription));
			#endregion

			// The rate must be positive, and exactly 1 for a local-currency invoice; a
			// local-currency invoice with rate 1.05 is rejected here, whereas CheckCurrencyRate
			// would have reset it to 1.
			decimal CurrencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);
			if (CurrencyRate <= 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.CurrencyRateSmallerThanZero, apDescription));

			if(CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != 1)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.CurrencyRateNotEqualToOne, apDescription));

			// With the local currency as tax base, the tax rate must equal the currency rate
			// unless the registry allows them to differ; an invoice already in the tax base
			// currency needs a tax rate of 1. For example, local base, rate 4.2 and tax rate 4.1
			// fails without that option.
			decimal toTaxCurrencyRate = Convert.ToDecimal(master[TOTAXCURRENCYRATE_COL]);
			string taxBaseCurrencyCode = dbRegistry.GetString(new Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;

			if (taxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode
				&& toTaxCurrencyRate != CurrencyRate
				&& !dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
				throw new Application.AppException(Localizer.GetString(APInvoiceString.ToTaxCurrencyRateNotEqualToCurrencyRate, apDescription));

			if(taxBaseCurrencyCode == CurrencyCode && toTaxCurrencyRate != 1)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.ToTaxCurrencyRateNotEqualToOne, apDescription));

			// This positivity test runs after the two equality tests, so a zero tax rate on an
			// invoice bound by one of them reports that mismatch first.
			if (toTaxCurrencyRate <= 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.ToTaxCurrencyRateSmallerThanZero, apDescription));

			// taxDateOfFiscalYear2Gtor starts true and only becomes a real comparison for an "MYR"
			// tax base with ApplyMalaysiaGSTLogicOption equal to 0, where it tests the tax date
			// against the GST start month.
			bool forCurrencyIsLocal = CurrencyCode == this.myGeneralSetting.LocalCurrencyCode;
			bool taxDateOfFiscalYear2Gtor = true;
			if (taxBaseCurrencyCode == "MYR") {
				DBRegistry registry = DBRegistry.Create(dbSetting);
				if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
					// The registry string is read in yyyyMMdd layout, but only year and month are
					// used and the day is forced to 1, so any tax date within the start month
					// counts as on or after it. An empty value falls back to a fixed built-in
					// start date.
					string gstStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
					if (gstStartDate == "")
						gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
					DateTime gstStartDateTime = new DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)), Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
					taxDateOfFiscalYear2Gtor = taxDate.CompareTo(gstStartDateTime) >= 0;
				}
			}


			#region Check Net Total, Tax, Total, Payment Amt, Outstanding
			decimal detailNetTotal;
			decimal detailLocalNetTotal;
			decimal detailTax;
			decimal detailLocalTax;
			decimal detailPaymentAmt;
			// Running totals for the detail rows: tax, local tax and knock-off amounts are summed
			// in the first loop, net amounts in the second.
			detailNetTotal = detailLocalNetTotal = detailTax = detailLocalTax = detailPaymentAmt = 0;
			DataTable detail = ds.Tables[APINVOICEDTL_TABLE];
			foreach(DataRow row in detail.Rows) {
				// A deleted line is checked through its Original version, since deleted rows
				// expose no Current values; it must not have had a knock-off amount, and is
				// otherwise skipped.
				if (row.RowState == DataRowState.Deleted) {
					if (Convert.ToDecimal(row[KNOCKOFFAMOUNT_COL, DataRowVersion.Original]) > 0)
						throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableDeleteRecordHasKnockedOffAmt, apDescription));
					continue;
				}
				string accNo = row[ACCNO_COL].ToString();
				string taxType = row[TAXTYPE_COL].ToString();
				decimal toAccRate = Convert.ToDecimal(row[TOACCOUNTRATE_COL]);
				decimal amount = Convert.ToDecimal(row[AMOUNT_COL]);
				decimal Tax = Convert.ToDecimal(row[DTLTAX_COL]);
				decimal localTax = Convert.ToDecimal(row[DTLLOCALTAX_COL]);
				decimal knockOffAmount = Convert.ToDecimal(row[KNOCKOFFAMOUNT_COL]);
				// TaxAdjustment and LocalTaxAdjustment are read by literal name, so the detail
				// table must contain both columns.
				decimal taxAdjustment = Convert.ToDecimal(row["TaxAdjustment"]);
				decimal localTaxAdjustment = Convert.ToDecimal(row["LocalTaxAdjustment"]);

				if (knockOffAmount < 0)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.KnockOffAmtDetailSmallerThanZero, apDescription));

				// Once a line carries a knock-off amount, an edit may not move it to another
				// project or department.
				if (knockOffAmount > 0 && row.RowState == DataRowState.Modified) {
					if(!row[PROJNO_COL].Equals(row[PROJNO_COL, DataRowVersion.Original]))
						throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeProjNoHasKnockedOffAmt, apDescription));
					if (!row[DEPTNO_COL].Equals(row[DEPTNO_COL, DataRowVersion.Original]))
						throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeDeptNoHasKnockedOffAmt, apDescription));
				}

				// Documents on or after actual data start need an account on every line with an
				// amount; older documents may hold amounts without an account.
				if(dateOfFiscalYear2Gtor)
					if (accNo.Length == 0 && amount != 0)
						throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableSetAmtDetailEmptyAccNo, apDescription));

				if (accNo.Length > 0 && toAccRate <= 0)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.ToAccRateSmallerEqualThanZeroInDetail, apDescription));

				// Tax, TaxAdjustment and LocalTaxAdjustment each need a tax type when non-zero;
				// zero amounts without a tax type pass.
				if (taxType.Length == 0 && Tax != 0)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableSetTaxWithoutTaxTypeInDetail, apDescription));

                if (taxType.Length == 0 && taxAdjustment != 0)
                    throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableSetTaxAdjustWithoutTaxTypeDetail, apDescription));

                if (taxType.Length == 0 && localTaxAdjustment != 0)
                    throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableSetLocalTaxAdjustWithoutTaxTypeDetail, apDescription));

                // When both UseTaxType and MustSpecifyTaxType are on and taxDateOfFiscalYear2Gtor
                // is true, any line with an amount needs a tax type. The single & makes both
                // registry reads happen on every row.
                if ( (dbRegistry.GetBoolean(new Misc.UseTaxType())) & (dbRegistry.GetBoolean(new Misc.MustSpecifyTaxType()))
					&& taxDateOfFiscalYear2Gtor && taxType.Length == 0 && amount != 0 )
					throw new Application.AppException(Localizer.GetString(APInvoiceString.TaxTypeMustSelected, apDescription));

				detailTax += Tax;
                detailLocalTax += localTax;
                detailPaymentAmt += knockOffAmount;
			}

			#region Check Net Total
			// A DataView's default row filter shows current rows only, so deleted detail rows,
			// which the first loop also skipped, stay out of the net sums.
			DataView detailSortedBySeq = new DataView(detail);
			detailSortedBySeq.Sort = SEQ_COL;
			for (int pos = 0; pos < detailSortedBySeq.Count; pos++) {
				decimal netAmt = Convert.ToDecimal(detailSortedBySeq[pos][NETAMOUNT_COL]);
				decimal localNetAmt = Convert.ToDecimal(detailSortedBySeq[pos][LOCALNETAMOUNT_COL]);
				// Knock-off may not exceed the line's net amount: NetAmount 100 with
				// KnockOffAmount 120 throws APInvoiceKnockOffOverFlowException.
				if (Convert.ToDecimal(detailSortedBySeq[pos][KNOCKOFFAMOUNT_COL]) > netAmt) {
					throw new CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceKnockOffOverFlowException();
				}
				detailNetTotal += netAmt;
				detailLocalNetTotal += localNetAmt;
			}
			#endregion

			// Each master total must equal its detail sum exactly. Two lines with NetAmount 106
			// and 53 and Tax 6 and 3 need NetTotal 159, Tax 9 and Total2 150, which is net minus
			// tax; the local columns follow the same rule.
			decimal netTotal = Convert.ToDecimal(master[NETTOTAL_COL]);
			if(netTotal != detailNetTotal)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.NetTotalShouldBeCorrect, detailNetTotal, apDescription));

			decimal tax = Convert.ToDecimal(master[TAX_COL]);
			if(tax != detailTax)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.TaxShouldBeCorrect, detailTax, apDescription));

			decimal total = Convert.ToDecimal(master[TOTAL2_COL]);
			decimal detailTotal = detailNetTotal - detailTax;
			if(total != detailTotal)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.TotalShouldBeCorrect, detailTotal, apDescription));

			decimal localNetTotal = Convert.ToDecimal(master[LOCALNETTOTAL_COL]);
			if(localNetTotal != detailLocalNetTotal)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.LocalNetTotalShouldBeCorrect, detailLocalNetTotal, apDescription));

			decimal masterLocalTax = Convert.ToDecimal(master[LOCALTAX_COL]);
			if(masterLocalTax != detailLocalTax)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.LocalTaxShouldBeCorrect, detailLocalTax, apDescription));

			decimal localTotal = Convert.ToDecimal(master[LOCALTOTAL2_COL]);
			decimal detailLocalTotal = detailLocalNetTotal - detailLocalTax;
			if(localTotal != detailLocalTotal)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.LocalTotalShouldBeCorrect, detailLocalTotal, apDescription));

			// PaymentAmt must equal the summed knock-off amounts, and once it is positive an
			// edited invoice may not change creditor, currency code or currency rate.
			decimal paymentAmt = Convert.ToDecimal(master[PAYMENTAMT_COL]);
			if(paymentAmt != detailPaymentAmt)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.PaymentAmtShouldBeCorrect, detailPaymentAmt, apDescription));
			if (paymentAmt > 0 && master.RowState == DataRowState.Modified) {
				if (master[CREDITORCODE_COL].Equals(master[CREDITORCODE_COL, DataRowVersion.Original]) == false)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeCreditorHasPayment, apDescription));
				if (master[CURRENCYCODE_COL].Equals(master[CURRENCYCODE_COL, DataRowVersion.Original]) == false)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeCurrCodeHasPayment, apDescription));
				if (master[CURRENCYRATE_COL].Equals(master[CURRENCYRATE_COL, DataRowVersion.Original]) == false)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeCurrRateHasPayment, apDescription));
			}
			if (Convert.ToDecimal(master[LOCALPAYMENTAMT_COL]) < 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.LocalPaymentAmtSmallerThanZero, apDescription));

			// Outstanding is derived: with NetTotal 159 and PaymentAmt 50 it must be 109.
			decimal outstanding = Convert.ToDecimal(master[OUTSTANDING_COL]);
			decimal detailOutstanding = netTotal - paymentAmt;
			if (outstanding != detailOutstanding)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.OutstandingShouldBeCorrect, detailOutstanding, apDescription));

            // An invoice with any payment cannot be cancelled.
            bool Cancelled = Convert.TextToBoolean(master[CANCELLED_COL]);
            if (Cancelled && paymentAmt > 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableCancelIVHasPayments, apDescription));

			// A value in RevalueRate marks a revalued invoice; changing its cancelled flag in
			// either direction is refused, with a message matching the direction.
			if(master.RowState == DataRowState.Modified && master["RevalueRate"] != DBNull.Value && !master[CANCELLED_COL].Equals(master[CANCELLED_COL, DataRowVersion.Original]))
				if(Cancelled)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableCancelAPIVRevalued, apDescription));
				else
					throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableUncancelAPIVRevalued, apDescription));

            // A revalued invoice may not change date, creditor, currency or rate, nor add or
            // delete detail lines or alter their amount, tax, tax adjustment, project or
            // department.
            if (master["RevalueRate"] != DBNull.Value) {
                if (master[DOCDATE_COL].Equals(master[DOCDATE_COL, DataRowVersion.Original]) == false
                    || master[CREDITORCODE_COL].Equals(master[CREDITORCODE_COL, DataRowVersion.Original]) == false
                    || master[CURRENCYCODE_COL].Equals(master[CURRENCYCODE_COL, DataRowVersion.Original]) == false
                    || master[CURRENCYRATE_COL].Equals(master[CURRENCYRATE_COL, DataRowVersion.Original]) == false)
                    throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeAPIVRevalued, apDescription));

                foreach (DataRow aDtlRow in detail.Rows) {
                    bool unableToChange = false;
                    if (aDtlRow.RowState == DataRowState.Added || aDtlRow.RowState == DataRowState.Deleted)
                        unableToChange = true;
                    else if (aDtlRow.RowState == DataRowState.Modified) {
                        if (aDtlRow[PROJNO_COL].Equals(aDtlRow[PROJNO_COL, DataRowVersion.Original]) == false
                            || aDtlRow[DEPTNO_COL].Equals(aDtlRow[DEPTNO_COL, DataRowVersion.Original]) == false
                            || aDtlRow[DTLTAX_COL].Equals(aDtlRow[DTLTAX_COL, DataRowVersion.Original]) == false
                            || aDtlRow[AMOUNT_COL].Equals(aDtlRow[AMOUNT_COL, DataRowVersion.Original]) == false
                            || aDtlRow["TaxAdjustment"].Equals(aDtlRow["TaxAdjustment", DataRowVersion.Original]) == false
			                    )
                            unableToChange = true;
                    }
                    if (unableToChange)
                        throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeAPIVRevalued, apDescription));
                }
            }
            else {
                // For a non-revalued foreign-currency invoice, the document date must fall after
                // the last foreign-currency revaluation date; a date on or before it throws.
                if (forCurrencyIsLocal == false) {
                    DateTime lastRevalueDate = CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                    if (docDate.CompareTo(lastRevalueDate) <= 0)
                        throw new Application.AppException(Localizer.GetString(APInvoiceString.DocDateCantBeforeRevaluedDate, Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastRevalueDate), apDescription));
                }
            }


			// DocDate may not be earlier than DocDate2; when DocDate2 is empty the fallback makes
			// them equal and the check passes.
			if (docDate.CompareTo(dateOfFiscalYear2) < 0)
				throw new Application.AppException(Localizer.GetString(APInvoiceString.DocDateCantBeforeDocDate2, Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(dateOfFiscalYear2), apDescription));


			// Only for an "MYR" tax base: the document date may not come after the tax date, and a
			// tax date different from the document date needs a deferred input tax account in the
			// GST settings, which PostGL posts through.
			if (taxBaseCurrencyCode == "MYR") {
				if (docDate.CompareTo(taxDate) > 0)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.DocDateCantAfterTaxDate, Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(taxDate), apDescription));

				if (docDate.CompareTo(taxDate) != 0)	//Check for Deffered GST Account
					if (GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo).Length == 0)
						throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyDeferredInputTaxAccount));
			}

			// With payments, an edit that keeps NetTotal may not change LocalNetTotal.
			if (paymentAmt > 0 && master.RowState == DataRowState.Modified)
				if (master[NETTOTAL_COL, DataRowVersion.Original].Equals(master[NETTOTAL_COL]))
					if (!master[LOCALNETTOTAL_COL, DataRowVersion.Original].Equals(master[LOCALNETTOTAL_COL]))
						throw new Application.AppException(Localizer.GetString(APInvoiceString.UnableChangeLocalNetTotalHasPaymentAmt, apDescription));

            // A cancelled invoice with a bad-debt record of type BDR cannot be saved; an edited,
            // uncancelled invoice whose effective second date changed is blocked when any bad-debt
            // record type other than None exists.
            if (Cancelled) {
				CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand apBadDebtCommand = CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand.Create(dbSetting);
				CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtEntity aAPBadDebt = apBadDebtCommand.LoadAPBadDebt(Convert.ToInt64(master["DocKey"]), "PB");
				if (aAPBadDebt.BadDebtType == CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtType.BDR)
					throw new Application.AppException(Localizer.GetString(APInvoiceString.CannotCancelAPInvoiceThatHasBadDebtRelief));
            }
			else if (master.RowState == DataRowState.Modified) {
				DateTime currentDateOfFiscalYear2, previousDateOfFiscalYear2;
				currentDateOfFiscalYear2 = dateOfFiscalYear2;
				// The previous effective date comes from the Original versions, using the same
				// DocDate fallback as the current one.
				previousDateOfFiscalYear2 = (master[DOCDATE2_COL, DataRowVersion.Original] == DBNull.Value ? Convert.ToDateTime(master[DOCDATE_COL, DataRowVersion.Original]) : Convert.ToDateTime(master[DOCDATE2_COL, DataRowVersion.Original]));
				if (!currentDateOfFiscalYear2.Equals(previousDateOfFiscalYear2)) {
					CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand apBadDebtCommand = CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtCommand.Create(dbSetting);
					CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtEntity aAPBadDebt = apBadDebtCommand.LoadAPBadDebt(Convert.ToInt64(master["DocKey"]), "PB");
					if (aAPBadDebt.BadDebtType != CYDETOR.TelroNex.ARAP.APBadDebt.APBadDebtType.None)
						throw new Application.AppException(Localizer.GetString(APInvoiceString.CannotChangeAPInvoiceThatHasBadDebtOrBadDebtRelief));
				}
			}
			#endregion
		}

        /// <summary>
        /// Works on the entity and repairs rates instead of rejecting them: the currency code must
        /// be set and match the creditor, and the rate must be positive, after which a
        /// local-currency rate is forced to 1 and the tax rate is forced to follow CheckIntegrity's
        /// rules. A local-currency invoice with rate 1.05 and tax rate 1.05 ends with both at 1.
        /// </summary>
        protected void CheckCurrencyRate(APInvoiceEntity aInvoice, DBSetting dbSetting) {

            DBRegistry dbRegistry = DBRegistry.Create(dbSetting);

            string apDescription = Localizer.GetString((APInvoiceString.APInvoiceID), aInvoice.DocKey.ToString());
            string CurrencyCode = aInvoice.CurrencyCode;
            decimal CurrencyRate = aInvoice.CurrencyRate;
            if (CurrencyCode.Length == 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.EmptyCurrencyCode, apDescription));

            string creditorCurrencyCode = GetCreditorCurrencyCode(aInvoice.CreditorCode);
            if (CurrencyCode != creditorCurrencyCode)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.CurrencyCodeMustEqualCreditorCurrency, apDescription));
            
            if (CurrencyRate <= 0)
                throw new Application.AppException(Localizer.GetString(APInvoiceString.CurrencyRateSmallerThanZero, apDescription));

            if (CurrencyCode == myGeneralSetting.LocalCurrencyCode && CurrencyRate != 1) {
                aInvoice.CurrencyRate = 1;
                CurrencyRate = 1;
            }

            decimal toTaxCurrencyRate = aInvoice.ToTaxCurrencyRate;
            string taxBaseCurrencyCode = dbRegistry.GetString(new Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;


            // Order matters: the tax rate is first aligned with the possibly corrected currency
            // rate, then set to 1 if the invoice is already in the tax base currency. Local
            // variables are updated alongside the entity so the second test sees the first one's
            // result.
            if (taxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode
                && toTaxCurrencyRate != CurrencyRate
                && !dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate())) {
                aInvoice.ToTaxCurrencyRate = CurrencyRate;
                toTaxCurrencyRate = CurrencyRate;
            }

            if (taxBaseCurrencyCode == CurrencyCode
                && toTaxCurrencyRate != 1) {
                aInvoice.ToTaxCurrencyRate = 1;
                toTaxCurrencyRate = 1;
            }

        }

        /// <summary>
        /// Resets each live detail line's ToAccountRate from its account's currency: 1 when the
        /// account is in the invoice currency, the invoice CurrencyRate when it is in the local
        /// currency, unchanged otherwise. A USD invoice at 4.2 gets 1 on a USD account and 4.2 on a
        /// local-currency account.
        /// </summary>
        protected void CheckToAccountRate(DBSetting dbSetting, DataSet ds) {

            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
            string masterCurrencyCode = master[CURRENCYCODE_COL].ToString();
            decimal currencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);
            // GetAccCurrency must return a table with a primary key on the account number, since
            // Rows.Find below needs one.
            DataTable AccTable = GetAccCurrency(dbSetting);

            DataTable detailTable = ds.Tables[APINVOICEDTL_TABLE];
            foreach (DataRow detailRow in detailTable.Rows) {
                if (detailRow.RowState != DataRowState.Deleted) {
                    string accNo = detailRow[ACCNO_COL].ToString();
                    if (accNo.Length > 0) {
                        string AccCurrencyCode = "";
                        // An account missing from the table gets an empty currency code, so its
                        // rate is left alone unless the invoice or local currency code is also
                        // empty.
                        DataRow row = AccTable.Rows.Find(accNo);
                        if (row != null)
                            AccCurrencyCode = row[CURRENCYCODE_COL].ToString();
                        decimal toAccRate = Convert.ToDecimal(detailRow[TOACCOUNTRATE_COL]); 

                        if (AccCurrencyCode == masterCurrencyCode) {
                            if (toAccRate != 1)
                                detailRow[TOACCOUNTRATE_COL] = 1;
                        } else if (AccCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                            if (toAccRate != currencyRate)
                                detailRow[TOACCOUNTRATE_COL] = currencyRate;
                        }
                    }
                }

            }
        }

		/// <summary>
		/// Rebuilds the opening-balance entries of a non-cancelled invoice for the period
		/// containing endDate: each current detail line in Seq order adds its negated SubTotal,
		/// plus its negated tax when it has a tax type and non-zero tax, against the creditor with
		/// the line's project and department. A line of 100 with tax 6 adds -100 and -6, and
		/// AddReplace stores the set under the "PB" key.
		/// </summary>
		protected void PostOBTrans(DataSet ds, DBSetting dbSetting, DateTime endDate) {
			string DocType = "PB";
			DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			GL.OBTransCommand OBTransCommand = GL.OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);
			// A cancelled invoice returns before anything is added or replaced.
			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				return;
			}

			GL.OBTrans OBTrans = new GL.OBTrans(DocType, Convert.ToInt64(master[DOCKEY_COL]));
			string creditor = master[CREDITORCODE_COL].ToString();

			TaxType.Create(dbSetting);

			DataView detailSortedBySeq = new DataView(ds.Tables[APINVOICEDTL_TABLE]);
			detailSortedBySeq.Sort = SEQ_COL;
			foreach (DataRowView detail in detailSortedBySeq) {
				object projNo = detail[PROJNO_COL];
				object deptNo = detail[DEPTNO_COL];
				string taxType = detail[TAXTYPE_COL].ToString();
				decimal subTotal = Convert.ToDecimal(detail[SUBTOTAL_COL]);
				decimal localSubTotal = Convert.ToDecimal(detail[LOCALSUBTOTAL_COL]);
				decimal tax = Convert.ToDecimal(detail[DTLTAX_COL]);
				decimal localTax = Convert.ToDecimal(detail[DTLLOCALTAX_COL]);

				OBTrans.Add(creditor, projNo, deptNo, -subTotal, -localSubTotal);
				if (taxType.Length > 0 && tax != 0) {
					OBTrans.Add(creditor, projNo, deptNo, -tax, -localTax);
				}
			}
			OBTransCommand.AddReplace(OBTrans);
		}

		/// <summary>
		/// Returns the invoice's ledger transaction id, drawing one from the registry counter and
		/// storing it in the master row the first time, so repeated calls return the same id. A
		/// deleted master row yields 0.
		/// </summary>
		protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
			DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			if (master.RowState == DataRowState.Deleted)
				return 0;
			if (master[GLTRXID_COL] == DBNull.Value)
				master[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
			return Convert.ToInt64(master[GLTRXID_COL]);
		}

        /// <summary>
        /// Writes the master's GLTrxID with user, document type, DocKey and the whole DataSet as
        /// zipped XML, flagged "T", into GLTrxIDTrash. Nothing is written during year-end closing
        /// or when no id was assigned, and any failure, serialisation included, goes to the error
        /// log instead of being thrown.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
            if (YearEndClosing == true)
                return;
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
            try {
                if (master[GLTRXID_COL] != DBNull.Value) {
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)", Convert.ToInt64(master[GLTRXID_COL]), myUserAuthentication.LoginUserID, "PB", Convert.ToInt64(master["DocKey"]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
                }
            } catch (Exception ex) {
                // The log message carries a millisecond timestamp, the id, the exception message
                // and the stack trace.
                Application.ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), master[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Binary-serialises the DataSet into memory; DeserializeGLTrxIDTrashData reads this format
        /// back.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            bf.Serialize(ms, ds);
            return ms.GetBuffer();
        }

        /// <summary>
        /// Produces the bytes PostGLTrxIDTrash stores: the DataSet written as XML with its schema,
        /// then zipped by SharpZipLib as a single entry named "data".
        /// DeserializeGLTrxIDTrashSourceDataViaMemory reverses both steps.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
            int offset = 10240; //10K
            MemoryStream uncomtms = new MemoryStream();
            byte[] dataUncom;
            // 1st Memory Stream
            using (MemoryStream ms = new MemoryStream()) {
                // WriteSchema keeps table and column definitions, so the XML reads back into a
                // DataSet of the same shape.
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                dataUncom = ms.ToArray();
                ms.Close();
            }

            // 2nd Memory Stream
            using (MemoryStream tms = new MemoryStream(dataUncom)) {
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream streamZip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(uncomtms)) {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry newEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
                    newEntry.Size = tms.Length;
                    streamZip.PutNextEntry(newEntry);

                    // Copies in 10240-byte chunks: 25,000 bytes of XML go through as 10,240,
                    // 10,240 and 4,520, and the loop ends when nSizeIn reaches the stream length.
                    byte[] outbyte = new byte[offset];
                    int nSizeIn = tms.Read(outbyte, 0, outbyte.Length);
                    streamZip.Write(outbyte, 0, nSizeIn);

                    while (nSizeIn < tms.Length) {
                        int realSizeOut = tms.Read(outbyte, 0, outbyte.Length);
                        streamZip.Write(outbyte, 0, realSizeOut);
                        nSizeIn += realSizeOut;
                    }

                    // Closing the zip stream writes the archive's closing records into uncomtms
                    // before its buffer is returned.
                    streamZip.Close();
                }
                tms.Close();
            }
            return uncomtms.GetBuffer();
        }

        /// <summary>
        /// Reads bytes from SerializeGLTrxIDTrashData back into a DataSet through a binder that
        /// limits which types may be created; an empty array returns an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(Byte[] data) {
            DataSet ds = new DataSet();
            if (data.Length > 0) {
                MemoryStream ms = new MemoryStream(data);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new DataSetOnlyBinder();
                ds = (DataSet)bf.Deserialize(ms);
            }
            return ds;
        }

        /// <summary>
        /// Resolves each serialised type name and accepts it only if it lives in the assembly
        /// defining DataSet or derives from DataSet; an unresolved or other type throws
        /// SerializationException and ends deserialisation.
        /// </summary>
        private sealed class DataSetOnlyBinder : System.Runtime.Serialization.SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type.Assembly == typeof(DataSet).Assembly || typeof(DataSet).IsAssignableFrom(type)))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in serialized data: " + typeName);
            }
        }

        /// <summary>
        /// Unzips the first entry of data produced by SerializeGLTrxIDTrashSourceDataViaMemory and
        /// loads its XML, schema included, into a new DataSet; an empty array gives an empty
        /// DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(Byte[] data) {
            DataSet decomds = new DataSet();
            if (data.Length > 0) {
                MemoryStream comms = new MemoryStream(data);
                int offset = 10240;
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream streamZip = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(comms)) {
                    streamZip.GetNextEntry();
                    byte[] dataUncom;
                    using (MemoryStream decomms = new MemoryStream()) {
                        byte[] outbyte = new byte[offset];
                        // offset is reused as the byte count of each read, and the loop stops when
                        // Read returns 0 at the end of the entry.
                        while ((offset = streamZip.Read(outbyte, 0, outbyte.Length)) > 0) {
                            decomms.Write(outbyte, 0, offset);
                        }
                        dataUncom = decomms.ToArray();
                        decomms.Close();
                    }

                    using (MemoryStream ms = new MemoryStream(dataUncom)) {
                        // The reader prohibits DTDs and has no resolver, so the XML cannot pull in
                        // external entities or documents.
                        System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                        readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(ms, readerSettings)) {
                            decomds.ReadXml(reader);
                        }
                        ms.Close();
                    }
                    streamZip.Close();
                }
            }
            return decomds;
        }

        /// <summary>
        /// Builds the ledger entries for the invoice and stores them when post is true, returning
        /// the built GLTrans, or null for an invoice that is deleted, being cancelled or already
        /// cancelled, after removing earlier entries where needed. Each detail line in Seq order
        /// posts its SubTotal and, when taxed, its tax, choosing between live entries, deferred-tax
        /// pairs and opening balances by comparing DocDate and the tax date with the fiscal-year
        /// and actual-data start dates.
        /// </summary>
        protected GL.GLTrans PostGL(DataSet ds, string userID, DBSetting dbSetting, bool post) {
			string DocType = "PB";
			DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			GL.GLTransCommand GLTransCommand = GL.GLTransCommand.Create(dbSetting);
			// Opening balances here belong to the fiscal year's start period, unlike PostOBTrans,
			// which takes the period from an end date.
			GL.OBTransCommand OBTransCommand = GL.OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);
			// A deleted invoice that was not cancelled still has entries to remove: ledger ones
			// are kept during year-end closing, opening-balance ones are removed regardless. A
			// deleted cancelled invoice had none and returns directly.
			if (master.RowState == DataRowState.Deleted) {
				if (Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]) == false) {
					if (!this.YearEndClosing)
						GLTransCommand.Remove(DocType, Convert.ToInt64(master[DOCKEY_COL, DataRowVersion.Original]));
					OBTransCommand.Remove(DocType, Convert.ToInt64(master[DOCKEY_COL, DataRowVersion.Original]));
				}
				return null;
			}
			if (master.RowState == DataRowState.Modified) {
				bool cancelledNew = Convert.TextToBoolean(master[CANCELLED_COL]);
				bool cancelledOld = Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]);
				// Only the change to cancelled removes entries here, even during year-end closing;
				// uncancelling falls through and reposts.
				if (cancelledNew != cancelledOld && cancelledNew) {
					GLTransCommand.Remove(DocType, Convert.ToInt64(master[DOCKEY_COL]));
					OBTransCommand.Remove(DocType, Convert.ToInt64(master[DOCKEY_COL, DataRowVersion.Original]));
					return null;
				}
			}

			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				return null;
			}

			GL.GLTrans GLTrans = new GL.GLTrans(DocType, Convert.ToInt64(master[DOCKEY_COL]), Convert.ToInt64(master[GLTRXID_COL]), dbSetting);

			GL.OBTrans OBTrans = new GL.OBTrans(DocType, Convert.ToInt64(master[DOCKEY_COL]));
			string SupplierInvoiceNo = master[SUPPLIERIVNO_COL].ToString();
			string creditor = master[CREDITORCODE_COL].ToString();
			string journalType = master[JOURNALTYPE_COL].ToString();
			string currencyCode = master[CURRENCYCODE_COL].ToString();
			decimal currencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);
			DateTime docDate = Convert.ToDateTime(master[DOCDATE_COL]);
			// firstBusinessDayOfFY2 means DocDate is before the fiscal year start;
			// systemStartDateOfActualData means it is on or after the actual data start. A date
			// after the fiscal year start but before actual data start gets neither ledger nor
			// opening-balance entries for subtotals.
			bool firstBusinessDayOfFY2 = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool systemStartDateOfActualData = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;
			string docNo = master[DOCNO_COL].ToString();

			// currentDEKey starts one below the key just obtained and is incremented before each
			// entry or pair, so the first pair uses DEKey itself and both sides of a pair share
			// one key.
			long DEKey = GLTrans.NewDEKey();
			long currentDEKey = (long)DEKey - 1;

			TaxType taxType = TaxType.Create(dbSetting);

			DataView detailSortedBySeq = new DataView(ds.Tables[APINVOICEDTL_TABLE]);
			detailSortedBySeq.Sort = SEQ_COL;

            DBRegistry dbRegistry = DBRegistry.Create(dbSetting);

            // Registry options pick descriptions. description, used on creditor-side and tax
            // entries, becomes the account's GLMast description for 0 when an account is set, the
            // invoice description for 2, else the line description; transDescription, used on the
            // purchase-account entry, becomes the creditor's company name for 0, the invoice
            // description for 2, else the line description.
            int postingOptionInAPDocuments = dbRegistry.GetInt32(new Misc.PostingOptionInAPDocuments());
            int postingOptionInAPDocumentsDetail = dbRegistry.GetInt32(new Misc.PostingOptionInAPDocumentsDetail());

            // The creditor's company name is fetched once per posting and serves posting option 0
            // for transDescription.
            string CompanyName = dbSetting.ExecuteScalar("SELECT CompanyName FROM Creditor WHERE AccNo=?", creditor).ToString();

            string taxBaseCurrencyCode = dbRegistry.GetString(new Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
			// The tax date is TaxDate only for an "MYR" tax base with a stored TaxDate; otherwise
			// it is DocDate, which makes sameTaxDateAsDocDate true.
			DateTime taxDate = (taxBaseCurrencyCode != "MYR" || master[TAXDATE_COL] == DBNull.Value) ? (DateTime) master[DOCDATE_COL] : (DateTime)master[TAXDATE_COL];
			bool firstBusinessDayOfTaxDateFY2 = taxDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool systemStartDateOfActualTaxData = taxDate.CompareTo(ActualDataStartPeriod.Date) >= 0;
			bool sameTaxDateAsDocDate = docDate.CompareTo(taxDate) == 0;

			// Deferred input tax account from the GST settings, used as the intermediate account
			// whenever the tax date differs from DocDate.
			string gstDeferredAccount = GSTSettingCommand.Create(dbSetting).GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

            foreach (DataRowView detail in detailSortedBySeq) {
				long dtlKey = Convert.ToInt64(detail[DTLKEY_COL]);
				string accNo = detail[ACCNO_COL].ToString();
				string description = detail[DTLDESCRIPTION_COL].ToString();
                string transDescription = description;
				if (postingOptionInAPDocuments == 0) {
					if (accNo.Length > 0)
						description = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo).ToString();
				} else if (postingOptionInAPDocuments == 2) {
						description = master[DESCRIPTION_COL].ToString();
				}

				if(postingOptionInAPDocumentsDetail == 0)
					transDescription = CompanyName;
				else
				if (postingOptionInAPDocumentsDetail == 2)
					transDescription = master[DESCRIPTION_COL].ToString();


				object projNo = detail[PROJNO_COL];
				object deptNo = detail[DEPTNO_COL];
				string taxBType = detail[TAXTYPE_COL].ToString();
				decimal subTotal = Convert.ToDecimal(detail[SUBTOTAL_COL]);
				decimal localSubTotal = Convert.ToDecimal(detail[LOCALSUBTOTAL_COL]);
				decimal tax = Convert.ToDecimal(detail[DTLTAX_COL]);
				decimal localTax = Convert.ToDecimal(detail[DTLLOCALTAX_COL]);
				if (taxBType.Length > 0) {
					decimal taxRate = Convert.ToDecimal(detail[TAXRATE_COL]);
				}

					// A line with an account on an actual-data date posts a pair under one key:
					// the creditor takes -SubTotal and the purchase account +SubTotal, the latter
					// converted with the line's ToAccountRate. SubTotal 100 with LocalSubTotal 400
					// posts -100/-400 and 100/400.
					if (systemStartDateOfActualData && accNo.Length > 0) {
						++currentDEKey;
						GLTrans.AddSingleEntry(currentDEKey, creditor, accNo, journalType, projNo, deptNo,
							 currencyCode, 1, currencyRate, -subTotal, -localSubTotal, docDate, description, docNo, SupplierInvoiceNo, null, dtlKey);

						GLTrans.AddSingleEntry(currentDEKey, accNo, creditor, journalType, projNo, deptNo,
							 currencyCode, Convert.ToDecimal(detail[TOACCOUNTRATE_COL]), currencyRate, subTotal, localSubTotal, docDate, transDescription, docNo, SupplierInvoiceNo, taxBType, dtlKey);
					} else if (firstBusinessDayOfFY2) {
						// Otherwise a document before the fiscal year start adds the negated
						// subtotal to opening balances instead.
						OBTrans.Add(creditor, projNo, deptNo, -subTotal, -localSubTotal);
					}

				// Live tax entries depend on the tax date, not the document date, being on or
				// after the actual data start.
				if (taxBType.Length > 0 && tax != 0) {
					if (systemStartDateOfActualTaxData) {
						// The tax account is the tax type's account, or the line's own account
						// when the tax type says to use the transaction account.
						string taxAccount = taxType.GetTaxAccount(taxBType);
                        decimal toTaxCurrencyRate = Convert.ToDecimal(master[TOTAXCURRENCYRATE_COL]);
						if (taxType.GetUseTransactionTaxAccount(taxBType))
							taxAccount = accNo;
						// With a tax base other than the local currency, the rate toward the tax
						// side follows the tax account's currency: local currency uses the invoice
						// CurrencyRate, a third currency uses the bank selling rate on DocDate
						// when that rate is positive, and an empty or tax-base currency keeps
						// ToTaxCurrencyRate.
						if (taxBaseCurrencyCode != this.myGeneralSetting.LocalCurrencyCode) {
							string taxAccountCurrencyCode = taxType.GetTaxAccountCurrencyCode(taxBType);
							if (taxAccountCurrencyCode.Length > 0) {
								if (taxAccountCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
									toTaxCurrencyRate = currencyRate;
								else if (taxAccountCurrencyCode != taxBaseCurrencyCode) {
									decimal temp = Common.Currency.Create(dbSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(currencyCode, taxAccountCurrencyCode, docDate);
									if (temp > 0)
										toTaxCurrencyRate = temp;
								}
							}

							// Same dates: one entry moves the negated tax from the creditor to the
							// tax account on DocDate.
							if (sameTaxDateAsDocDate) {
								++currentDEKey;
								GLTrans.AddDoubleEntry(currentDEKey, creditor, taxAccount, journalType, projNo, deptNo,
									 currencyCode, 1, toTaxCurrencyRate, currencyRate, -tax, -localTax, docDate, description, docNo, SupplierInvoiceNo, null, dtlKey);

							}
							else {
								// Different dates: on DocDate the tax first goes from the creditor
								// to the deferred account, or to opening balances for a document
								// before the fiscal year start; a second entry dated at the tax
								// date then moves it from the deferred account to the tax account,
								// and is added even when the first step posted nothing live.
								if (systemStartDateOfActualData) {
									++currentDEKey;
									GLTrans.AddDoubleEntry(currentDEKey, creditor, gstDeferredAccount, journalType, projNo, deptNo,
										 currencyCode, 1, toTaxCurrencyRate, currencyRate, -tax, -localTax, docDate, description, docNo, SupplierInvoiceNo, null, dtlKey);

								} else if (firstBusinessDayOfFY2) {
									OBTrans.Add(creditor, projNo, deptNo, -tax, -localTax);
								}

								++currentDEKey;
								GLTrans.AddDoubleEntry(currentDEKey, gstDeferredAccount, taxAccount, journalType, projNo, deptNo,
									 currencyCode, toTaxCurrencyRate, toTaxCurrencyRate, currencyRate, -tax, -localTax, taxDate, description, docNo, SupplierInvoiceNo, null, dtlKey);
							}
						}
						else {
							// With the local currency as tax base the same three cases apply, but
							// ToTaxCurrencyRate is passed where the other branch passes
							// CurrencyRate.
							if (sameTaxDateAsDocDate) {
								++currentDEKey;
								GLTrans.AddDoubleEntry(currentDEKey, creditor, taxAccount, journalType, projNo, deptNo,
									 currencyCode, 1, toTaxCurrencyRate, toTaxCurrencyRate, -tax, -localTax, docDate, description, docNo, SupplierInvoiceNo, null, dtlKey);
							}
							else {
								if (systemStartDateOfActualData) {
									++currentDEKey;
									GLTrans.AddDoubleEntry(currentDEKey, creditor, gstDeferredAccount, journalType, projNo, deptNo,
										 currencyCode, 1, toTaxCurrencyRate, toTaxCurrencyRate, -tax, -localTax, docDate, description, docNo, SupplierInvoiceNo, null, dtlKey);
								}
								else if (firstBusinessDayOfFY2) {
									OBTrans.Add(creditor, projNo, deptNo, -tax, -localTax);
								}

								++currentDEKey;
								GLTrans.AddDoubleEntry(currentDEKey, gstDeferredAccount, taxAccount, journalType, projNo, deptNo,
									 currencyCode, toTaxCurrencyRate, toTaxCurrencyRate, toTaxCurrencyRate, -tax, -localTax, taxDate, description, docNo, SupplierInvoiceNo, null, dtlKey);
							}
						}
					} else
						if (firstBusinessDayOfTaxDateFY2) {
						// Tax dated before the actual data start goes to opening balances only
						// when that tax date is also before the fiscal year start.
						OBTrans.Add(creditor, projNo, deptNo, -tax, -localTax);
					}
				}
			}

			// With post false the entries are built and returned but nothing is stored. A
			// transaction id is created only when there are entries and none is set, and during
			// year-end closing only the opening-balance entries are stored.
			if (post) {
				if (!this.YearEndClosing) {
					if (GLTrans.Count > 0 && GLTrans.GLTrxId == 0)
						GLTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);
					GLTransCommand.AddReplace(GLTrans, userID);
				}
				OBTransCommand.AddReplace(OBTrans);
			}

			// Reserves the keys used beyond the first: three entries leave currentDEKey at DEKey +
			// 2, so 2 more are requested; with one or no entries nothing is requested.
			if (currentDEKey-DEKey > 0)
				GLTrans.NewDEKey((uint)(currentDEKey - DEKey));
			return GLTrans;
		}

        /// <summary>
        /// Keeps stored tax transactions in step with the invoice: removes them when a
        /// non-cancelled invoice is deleted, when it becomes cancelled, or when its tax date falls
        /// before the actual data start; leaves them alone when it was already cancelled; otherwise
        /// replaces them with the set built by GetTaxTrans.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
            string docType = "PB";
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
            TaxTransCommand command = TaxTransCommand.Create(dbSetting);
            #region Remove Tax Entry
            if (master.RowState == DataRowState.Deleted) {
                if (Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]) == false)
                    command.Remove(docType, Convert.ToInt64(master[DOCKEY_COL, DataRowVersion.Original]));
                return;
            }
            if (master.RowState == DataRowState.Modified) {
                bool cancelledNew = Convert.TextToBoolean(master[CANCELLED_COL]);
                bool cancelledOld = Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]);
                if (cancelledNew != cancelledOld && cancelledNew) {
                    command.Remove(docType, Convert.ToInt64(master[DOCKEY_COL]));
                    return;
                }
            }

            if (Convert.TextToBoolean(master[CANCELLED_COL])) {
                return;
            }

            string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;

			// Same tax-date rule as PostGL: TaxDate only for an "MYR" base with a stored value,
			// DocDate otherwise.
			DateTime taxDate = (taxBaseCurrencyCode != "MYR" || master[TAXDATE_COL] == DBNull.Value) ? Convert.ToDateTime(master[DOCDATE_COL]) : Convert.ToDateTime(master[TAXDATE_COL]);
            if (taxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0) {
                command.Remove(docType, Convert.ToInt64(master[DOCKEY_COL]));
                return;
            }

            #endregion


            TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
            command.AddReplace(taxTrans);
        }

		/// <summary> 
		/// Generate TaxTrans BO from DataSet
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="dbSetting"></param>
		/// <returns></returns>
		public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting) {
			string docType = "PB";
			DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			// A deleted row's key comes from its Original version because its Current values are
			// gone; the returned object carries document type and key even when no lines are
			// added.
			TaxTrans taxTrans = new TaxTrans(dbSetting, docType, Convert.ToInt64(master[DOCKEY_COL, master.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));
			#region Not Generate TaxTrans if Deleted
			// Deleted, newly cancelled, cancelled and tax-dated-before-actual-data invoices all
			// return this object without lines.
			if (master.RowState == DataRowState.Deleted) {
				return taxTrans;
			}
			if (master.RowState == DataRowState.Modified) {
				bool cancelledNew = Convert.TextToBoolean(master[CANCELLED_COL]);
				bool cancelledOld = Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelledNew != cancelledOld && cancelledNew) {
					return taxTrans;
				}
			}
			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				return taxTrans;
			}

			string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
				taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;

			DateTime taxDate = (taxBaseCurrencyCode != "MYR" || master[TAXDATE_COL] == DBNull.Value) ? Convert.ToDateTime(master[DOCDATE_COL]) : Convert.ToDateTime(master[TAXDATE_COL]);
			if (taxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0) {
				return taxTrans;
			}
			#endregion

			string supplierInvoiceNo = master[SUPPLIERIVNO_COL].ToString();
			DateTime documentDate = Convert.ToDateTime(master[DOCDATE_COL]);
			// taxDocDate repeats the rule used for taxDate above, so both hold the same date.
			DateTime taxDocDate = (taxBaseCurrencyCode != "MYR" || master[TAXDATE_COL] == DBNull.Value) ? Convert.ToDateTime(master[DOCDATE_COL]) : Convert.ToDateTime(master[TAXDATE_COL]);
			string CurrencyCode = master[CURRENCYCODE_COL].ToString();
			decimal toTaxCurrencyRate = Convert.ToDecimal(master[TOTAXCURRENCYRATE_COL]);
			// The seller name comes from the subclass's GetCreditorCompanyName; registration and
			// tax registration numbers come from the creditor row and stay empty when no row is
			// found.
			string buyerSellerName = GetCreditorCompanyName(master[CREDITORCODE_COL].ToString());
			string buyerSellerRegNo = String.Empty;
			string buyerSellerTaxRegNo = String.Empty;
			DataRow creditorSection = dbSetting.GetFirstDataRow("Select C.RegisterNo, C.TaxRegisterNo From Creditor C Where C.AccNo = ?", master[CREDITORCODE_COL].ToString());
			if (creditorSection != null) {
				buyerSellerRegNo = creditorSection["RegisterNo"].ToString();
				buyerSellerTaxRegNo = creditorSection["TaxRegisterNo"].ToString();

			}
			TaxType taxType = TaxType.Create(dbSetting);
			DataView detailSortedBySeq = new DataView(ds.Tables[APINVOICEDTL_TABLE]);
			detailSortedBySeq.Sort = SEQ_COL;
			// With inclusive tax the stored taxable amounts include the tax, so it is taken out:
			// TaxableAmt 106 with Tax 6 reports 100, and the tax-currency taxable amount is
			// reduced by the tax-currency tax in the same way.
			bool inclusiveTax = Convert.TextToBoolean(master[INCLUSIVETAX_COL]);
			for (int i = 0; i < detailSortedBySeq.Count; i++) {
				DataRowView detail = detailSortedBySeq[i];
				string toTaxType = detail[TAXTYPE_COL].ToString();
				long? sourceDtlKey = null;
				if (detail[SOURCEDTLKEY_COL] != DBNull.Value)
					sourceDtlKey = Convert.ToInt64(detail[SOURCEDTLKEY_COL]);
				string sourceDtlType = detail[SOURCEDTLTYPE_COL].ToString();
				decimal taxRate = Convert.ToDecimal(detail[TAXRATE_COL]);
				decimal tax = Convert.ToDecimal(detail[DTLTAX_COL]);
				decimal taxableAmt = Convert.ToDecimal(detail[DTLTAXABLEAMT_COL]) - (inclusiveTax ? tax : 0);
				decimal taxCurrencyTaxableAmt = Convert.ToDecimal(detail[DTLTAXCURRENCYTAXABLEAMT_COL]);
				decimal taxCurrencyTax = Convert.ToDecimal(detail[DTLTAXCURRENCYTAX_COL]);

                // Only lines with a tax type produce a tax line, each tagged as a purchase with
                // its DtlKey, Seq, rate, account, TaxPermitNo and the optional source link;
                // TaxPermitNo and Description are read by literal column name.
                if (toTaxType.Length > 0) {
                    string toTaxAccount = taxType.GetTaxAccount(toTaxType);
                    if (taxType.GetUseTransactionTaxAccount(toTaxType))
                        toTaxAccount = detail[ACCNO_COL].ToString();

                    if (inclusiveTax) {
						taxCurrencyTaxableAmt -= taxCurrencyTax;
					}
					taxTrans.Add(toTaxType, TaxSupplyPurchase.Purchase, supplierInvoiceNo, documentDate, taxDocDate,
						detail[PROJNO_COL], detail[DEPTNO_COL], detail[ACCNO_COL].ToString(),
						buyerSellerName, CurrencyCode, toTaxCurrencyRate, taxableAmt, taxCurrencyTaxableAmt, tax, taxCurrencyTax,
						Convert.ToInt64(detail[DTLKEY_COL]), Convert.ToInt32(detail[SEQ_COL]),
						taxRate, toTaxAccount, buyerSellerRegNo, buyerSellerTaxRegNo, String.Empty, detail["TaxPermitNo"].ToString(), String.Empty, string.Empty, detail["Description"].ToString()
						, sourceDtlKey, sourceDtlType
						);
				}
			}
			return taxTrans;
		}

		/// <summary>
		/// Rounds a running total instead of each value and returns how much the rounded total
		/// grew, so the returned pieces add up to the rounded sum. With two-place rounding, inputs
		/// 0.333, 0.333 and 0.334 return 0.33, 0.34 and 0.33, totalling 1.00, provided the same
		/// accValue and prevValue variables, starting at zero, are passed on every call of a
		/// series.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue += value;
			decimal roundedValue = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(accValue);
			decimal value2Return = roundedValue - prevValue;
			prevValue = roundedValue;
			return value2Return;
		}

		/// <summary>
		/// Returns a TaxTrans with document type "PB" and the given key but no lines, the same
		/// shape GetTaxTrans returns for a deleted invoice.
		/// </summary>
		public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting) {
			string docType = "PB";
			return new TaxTrans(dbSetting, docType, docKey);
		}

		/// <summary>
		/// Maps a user-defined field type to an audit column type: check box to Bool, date-time to
		/// DateTime, float to Currency, integer to Int, anything else to String. It overloads
		/// object.GetType by parameter, so a call without arguments still reaches the framework
		/// method.
		/// </summary>
		private ColumnType GetType(UDFType type) {
			if (type == UDFType.CheckBox)
				return ColumnType.Bool;
			else if (type == UDFType.DateTime)
				return ColumnType.DateTime;
			else if (type == UDFType.Float)
				return ColumnType.Currency;
			else if (type == UDFType.Integer)
				return ColumnType.Int;
			else
				return ColumnType.String;
        }

		/// <summary>
		/// Records an audit-trail entry covering master columns, user-defined columns and detail
		/// columns, and for an add, an edit with changes or a delete also a matching
		/// activity-stream message. Invoices carrying a SourceType are skipped entirely.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting) {
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
            // Deleted rows expose only Original values, hence the version switch used here and
            // below.
            if (master[SOURCETYPE_COL, (master.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
                return;
			AuditTrail.EventType eventInThisDoc;
			if (master.RowState == DataRowState.Added)
				eventInThisDoc = AuditTrail.EventType.Add;
			else if (master.RowState == DataRowState.Deleted)
				eventInThisDoc = AuditTrail.EventType.Remove;
			else
				eventInThisDoc = AuditTrail.EventType.Edit;

			#region Post Audit Log
			// A change of the cancelled flag turns an edit into a Cancel or Uncancel event.
			if (master.RowState == DataRowState.Modified) {
				bool cancelledNew = Convert.TextToBoolean(master[CANCELLED_COL]);
				bool cancelledOld = Convert.TextToBoolean(master[CANCELLED_COL, DataRowVersion.Original]);
				if (cancelledNew != cancelledOld) {
					eventInThisDoc = cancelledNew ? AuditTrail.EventType.Cancel : AuditTrail.EventType.Uncancel;
				}
			}
			#region Master Column map
			AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(APInvoiceString.APInvoice), ds.Tables[APINVOICE_TABLE]);
            masterColumnMap.AddColumn(GLTRXID_COL, Localizer.GetString(APInvoiceString.GLTransactionID), ColumnType.String);
			masterColumnMap.AddColumn(DOCNO_COL, Localizer.GetString(APInvoiceString.InvoiceNo), ColumnType.String);
			masterColumnMap.AddColumn(CREDITORCODE_COL, Localizer.GetString(APInvoiceString.Creditor), ColumnType.String);
			masterColumnMap.AddColumn(JOURNALTYPE_COL, Localizer.GetString(APInvoiceString.JournalType), ColumnType.String);
			masterColumnMap.AddColumn(DOCDATE_COL, Localizer.GetString(APInvoiceString.Date), ColumnType.DateTime);
			masterColumnMap.AddColumn(DOCDATE2_COL, Localizer.GetString(APInvoiceString.Date2), ColumnType.DateTime);
			masterColumnMap.AddColumn(TAXDATE_COL, Localizer.GetString(APInvoiceString.TaxDate), ColumnType.DateTime);
			masterColumnMap.AddColumn(DISPLAYTERM_COL, Localizer.GetString(APInvoiceString.CreditTerm), ColumnType.String);
			masterColumnMap.AddColumn(DESCRIPTION_COL, Localizer.GetString(APInvoiceString.Desciption), ColumnType.String);
			masterColumnMap.AddColumn(PURCHASEAGENT_COL, Localizer.GetString(APInvoiceString.Agent), ColumnType.String);
			masterColumnMap.AddColumn(CURRENCYRATE_COL, Localizer.GetString(APInvoiceString.CurrencyRate), ColumnType.Rate);
			masterColumnMap.AddColumn(TOTAXCURRENCYRATE_COL, Localizer.GetString(APInvoiceString.ToTaxCurrencyRate), ColumnType.Rate);
			masterColumnMap.AddColumn(ROUNDINGMETHOD_COL, Localizer.GetString(APInvoiceString.RoundingMethod), ColumnType.Int);

			/////////////Add UDF Columns/////////////////////////////
			UDFUtil udf = new UDFUtil(dbSetting);
			UDFColumn[] udfColumns = udf.GetUDF(APINVOICE_TABLE);
			// Calculated, evaluated and knock-off pop-up user-defined fields are left out of the
			// audit map; the others are added with a type from GetType.
			for (int i = 0; i < udfColumns.Length; i++) {
				if (udfColumns[i].Type != UDFType.Calculate && udfColumns[i].Type != UDFType.Evaluate && udfColumns[i].Type != UDFType.PopUpApInvoiceKnockOff)
					masterColumnMap.AddColumn(udfColumns[i].FieldName, udfColumns[i].Caption, GetType(udfColumns[i].Type));
			}
			#endregion

			#region Detail Column map
			AuditColumnMap detailColumnMap = new AuditColumnMap(Localizer.GetString(APInvoiceString.Detail), ds.Tables[APINVOICEDTL_TABLE]);
			detailColumnMap.AddColumn(ACCNO_COL, Localizer.GetString(APInvoiceString.PurchaseAC), ColumnType.String);
			detailColumnMap.AddColumn(TOACCOUNTRATE_COL, Localizer.GetString(APInvoiceString.ToAccRate), ColumnType.Rate);
			detailColumnMap.AddColumn(DTLDESCRIPTION_COL, Localizer.GetString(APInvoiceString.Desciption), ColumnType.String);
			detailColumnMap.AddColumn(PROJNO_COL, Localizer.GetString(APInvoiceString.ProjNo), ColumnType.String);
			detailColumnMap.AddColumn(DEPTNO_COL, Localizer.GetString(APInvoiceString.DeptNo), ColumnType.String);
			detailColumnMap.AddColumn(TAXTYPE_COL, Localizer.GetString(APInvoiceString.TaxType), ColumnType.String);
			detailColumnMap.AddColumn(TAXRATE_COL, Localizer.GetString(APInvoiceString.TaxRate), ColumnType.Percentage);
			detailColumnMap.AddColumn(DTLTAX_COL, Localizer.GetString(APInvoiceString.Tax), ColumnType.Currency);
            detailColumnMap.AddColumn(AMOUNT_COL, Localizer.GetString(APInvoiceString.Amount), ColumnType.Currency);
            detailColumnMap.AddColumn("TaxAdjustment", Localizer.GetString(APInvoiceString.TaxAdjustment), ColumnType.Currency);
            detailColumnMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(APInvoiceString.LocalTaxAdjustment), ColumnType.Currency);
			#endregion

			DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "PB");
			auditTrail.PostAuditLog(masterColumnMap, detailColumnMap, dbSetting, eventInThisDoc);
            // The SourceType test repeats the early return, so the activity message depends only
            // on SourceKey being empty.
            if (master[SOURCETYPE_COL, (master.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
                if (master[SOURCEKEY_COL, (master.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
                    string desc = "";
                    // BuildAuditLog fills desc with the change description; an edit with an empty
                    // desc posts nothing, and Cancel and Uncancel events match none of the
                    // branches below.
                    auditTrail.BuildAuditLog(masterColumnMap, detailColumnMap, eventInThisDoc, ref desc);
                    long docKey;
                    if (master.RowState == DataRowState.Deleted) {
                        docKey = Convert.ToInt64(master[DOCKEY_COL, DataRowVersion.Original]);
                    }
                    else {
                        docKey = Convert.ToInt64(master[DOCKEY_COL]);
                    }
                    string keyDesc = "";
                    if (eventInThisDoc == AuditTrail.EventType.Add) {
                        keyDesc = Localizer.GetString(APInvoiceString.CreateNewAPInvoice, myUserAuthentication.LoginUserID, master[DOCNO_COL].ToString());
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PB", docKey, 0, keyDesc, desc);
                    }
                    else if (eventInThisDoc == AuditTrail.EventType.Edit) {
                        if (desc.Length > 0) {
                            // Edits and removals quote the Original document number, so a
                            // renumbered invoice is named by the number it had before.
                            keyDesc = Localizer.GetString(APInvoiceString.UpdatedAPInvoice, myUserAuthentication.LoginUserID, master[DOCNO_COL, DataRowVersion.Original].ToString());
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PB", docKey, 0, keyDesc, desc);
                        }
                    }
                    else if (eventInThisDoc == AuditTrail.EventType.Remove) {
                        keyDesc = Localizer.GetString(APInvoiceString.DeleteAPInvoice, myUserAuthentication.LoginUserID, master[DOCNO_COL, DataRowVersion.Original].ToString());
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PB", docKey, 0, keyDesc, desc);
                    }
                }
            }
			#endregion
			

			
		}


		/// <summary>
		/// Keeps one linked journal entry, whose key and number live in ReferATMSJEDocKey and
		/// ReferATMSJEDocNo, in step with lines whose tax type is "IS-ATMS" in any letter case. A
		/// cancelled invoice cancels the entry, no such line with a non-zero amount empties it, a
		/// document before actual data start deletes it, and otherwise the entry is rebuilt and its
		/// key and number are written back to the master row.
		/// </summary>
		protected void PostApprovedTollManufacturerScheme(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat) {
			bool isExist = false;
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			DataTable detailTable = ds.Tables[APINVOICEDTL_TABLE];
			object referDocKey = master[REFERATMSJEDOCKEY_COL];

			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				if (referDocKey != DBNull.Value) {
					// Date checking is switched off around the call and back on in finally, so it
					// is restored even when the call throws; a DBConcurrencyException from the
					// cancel is caught and ignored.
					myFiscalYear.DisableTransactionDateChecking();
					try {
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
							CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
						journalEntryCommand.AllowByPassTaxTransSeverity = true;
						journalEntryCommand.CancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}

			foreach (DataRow dtlRow in detailTable.Rows) {
				if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "IS-ATMS", true) == 0 && Convert.ToDecimal(dtlRow[AMOUNT_COL]) != 0) {
					isExist = true;
					break;
				}
			}
			// With nothing left to post, an existing entry is uncancelled and saved with no
			// details rather than deleted, so the master keeps pointing at it; any exception while
			// emptying it is caught and ignored.
			if (isExist == false) {
				if (referDocKey != DBNull.Value) {
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					journalEntryCommand.AllowByPassTaxTransSeverity = true;
					myFiscalYear.DisableTransactionDateChecking();
					try {
						journalEntryCommand.UncancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}

					myFiscalYear.DisableTransactionDateChecking();
					try {
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntry journalEntry = journalEntryCommand.Edit(Convert.ToInt64(referDocKey));
                        journalEntry.ClearDetails();
                        journalEntry.Save();
					}
					catch (Exception) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}
			// A document dated before actual data start removes the linked entry entirely through
			// InternalJournalEntryCommandHelper.DeleteByDocKey.
			if (Convert.ToDateTime(master[DOCDATE_COL]).CompareTo(ActualDataStartPeriod.Date) < 0) {
				if (referDocKey != DBNull.Value) {
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					journalEntryCommand.AllowByPassTaxTransSeverity = true;
					myFiscalYear.DisableTransactionDateChecking();
					try {
						CYDETOR.TelroNex.GL.JournalEntry.InternalJournalEntryCommandHelper.DeleteByDocKey(journalEntryCommand, Convert.ToInt64(referDocKey));
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}

				return;
			}


			GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(dbSetting);

			GL.GL gl = GL.GL.Create(dbSetting);

			// The configured sales account is checked by putting it in a one-column table and
			// passing the matching rows to GL.GetAbnormalAccountRows; quotes are doubled for the
			// DataTable.Select filter, so A'B becomes A''B.
			DataTable table = new DataTable();
			table.Columns.Add(ACCNO_COL, typeof(string));
            string toAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ATMSSalesAccNo);
			table.Rows.Add(new object[] {toAccNo});
			DataRow[] abnormalAccountRows = gl.GetAbnormalAccountRows(table.Select(string.Format("{0} = '{1}'", ACCNO_COL, toAccNo.Replace("'", "''"))), ACCNO_COL);

            // An empty account number or any abnormal row stops posting with an AppException
            // before the journal entry is touched.
            if (toAccNo.ToString().Length == 0 || (abnormalAccountRows != null && abnormalAccountRows.Length > 0))
                throw new Application.AppException(Localizer.GetString(APInvoiceString.ATMSSalesAccNoIsEmptyOrInvalid));


			CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand command =
				CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
			command.AllowByPassTaxTransSeverity = true;
			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry updateEntry = null;
			// An existing entry is uncancelled and reopened for editing; a new one is added when
			// there is none or Edit returns null.
			if (referDocKey != DBNull.Value) {
				command.UncancelDocument(Convert.ToInt64(referDocKey), userID);
				updateEntry = command.Edit(Convert.ToInt64(referDocKey));
			}
			else {
                updateEntry = command.AddNew();
			}
			if (updateEntry == null)
                updateEntry = command.AddNew();

			updateEntry.DocDate = (CYDETOR.Data.DBDateTime)Convert.ToDateTime(master[DOCDATE_COL]);

            updateEntry.TaxDate = Convert.ToDBDateTime(master[TAXDATE_COL]);

			// A stored journal number is kept, and docNoFormat is set as the entry's number format
			// in every case.
			if (master[REFERATMSJEDOCNO_COL].ToString().Length > 0)
                updateEntry.DocNo = master[REFERATMSJEDOCNO_COL].ToString();

            updateEntry.DocNoFormatName = docNoFormat;

            updateEntry.Description = Localizer.GetString(APInvoiceString.ApprovedTollManufacturerSchemePostedFromAPInvoice, master[DOCNO_COL].ToString());
            updateEntry.CurrencyCode = master[CURRENCYCODE_COL].ToString();
            updateEntry.CurrencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);

            // All existing details are dropped, so the entry mirrors only the current lines.
            updateEntry.ClearDetails();

            string documentNo = master[DOCNO_COL].ToString();

            string taxRefNo = master[SUPPLIERIVNO_COL].ToString();

            string taxBName = String.Empty;
            string taxBRNo = String.Empty;
            string taxRegisterNo = string.Empty;

            string taxTypeADM = "DS-ATMS", taxTypeATMS = string.Empty;

            DataRow creditorSection = dbSetting.GetFirstDataRow("Select CompanyName, RegisterNo, TaxRegisterNo From Creditor Where AccNo=?", master["CreditorCode"]);
            if (creditorSection != null) {
                taxBName = creditorSection["CompanyName"].ToString();
                taxBRNo = creditorSection["RegisterNo"].ToString();
                taxRegisterNo = creditorSection["TaxRegisterNo"].ToString();
            }
			// ReferATMSJEIsNonTaxableSupply selects the tax type of the first detail in each pair:
			// "N" gives "TX-ES", "B" gives "TX-RE", anything else, including empty, "TX-S". Both
			// tax types then pass through GSTHelper.GetChangeDefaultTaxType for the entry's date.
			if (master[REFERATMSJEISNONTaxableSupply_COL].ToString() == "N") {
				taxTypeATMS = "TX-ES";
			} else if (master[REFERATMSJEISNONTaxableSupply_COL].ToString() == "B") {
				taxTypeATMS = "TX-RE";
			} else {
				taxTypeATMS = "TX-S";
			}

			taxTypeADM = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)updateEntry.DocDate, taxTypeADM);
			taxTypeATMS = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)updateEntry.DocDate, taxTypeATMS);

			TaxType taxType = TaxType.Create(dbSetting);
			taxType.GetTaxAccount(taxTypeADM);
			string ftTaxAccount = taxType.GetTaxAccount(taxTypeATMS);

			// Each qualifying line yields two details on the same account with opposite sides:
			// amount 500 gives TaxableDR 500 under the first tax type and TaxableCR 500 under the
			// adjusted "DS-ATMS"; amount -200 gives CR 200 and DR 200. The tax reference is the
			// supplier invoice number, or the invoice number when that is empty.
			foreach (DataRow dtlRow in detailTable.Rows) {
				if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "IS-ATMS", true) == 0) {
					Decimal lAmout = Convert.ToDecimal(dtlRow[AMOUNT_COL]);
					if (lAmout != 0) {
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail dtlEntry = updateEntry.AddDetail();
                        dtlEntry.AccNo = toAccNo;
						dtlEntry.Description = Localizer.GetString(APInvoiceString.ApprovedTollManufacturerSchemePostedFromAPInvoice, documentNo);

						if (lAmout >= 0)
							dtlEntry.TaxableDR = lAmout;
						else
							dtlEntry.TaxableCR = -lAmout;
						dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
						dtlEntry.TaxType = taxTypeATMS;
						dtlEntry.TaxBName = taxBName;
						dtlEntry.TaxBRNo = taxBRNo;
                        dtlEntry.TaxRegisterNo = taxRegisterNo;
                        dtlEntry.TaxRefNo = taxRefNo.Length > 0 ? taxRefNo : documentNo;

						dtlEntry = updateEntry.AddDetail();
						dtlEntry.AccNo = toAccNo;
						dtlEntry.Description = Localizer.GetString(APInvoiceString.ApprovedTollManufacturerSchemePostedFromAPInvoice, documentNo);

						if (lAmout >= 0)
							dtlEntry.TaxableCR = lAmout;
						else
							dtlEntry.TaxableDR = -lAmout;
						dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
						dtlEntry.TaxType = taxTypeADM;
						dtlEntry.TaxBName = taxBName;
						dtlEntry.TaxBRNo = taxBRNo;
                        dtlEntry.TaxRegisterNo = taxRegisterNo;
                        dtlEntry.TaxRefNo = taxRefNo.Length > 0 ? taxRefNo : documentNo;
					}
				}
			}

			// Saving assigns the key and number written back into the master row, which later
			// calls read to find this entry again.
			updateEntry.Save();

            master[REFERATMSJEDOCKEY_COL] = updateEntry.DocKey;
            master[REFERATMSJEDOCNO_COL] = updateEntry.DocNo;
		}

		/// <summary>
		/// Same pattern as PostApprovedTollManufacturerScheme for lines with tax type "IM-SVC",
		/// linked through the ReferISJE columns and posted against the imported-service sales
		/// account.
		/// </summary>
		protected void PostImportedServicesJE(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat) {
			bool isExist = false;
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			DataTable detailTable = ds.Tables[APINVOICEDTL_TABLE];

			string currencyCode = myGeneralSetting.LocalCurrencyCode;
			DBRegistry registry = DBRegistry.Create(dbSetting);
			string taxBaseCurrencyCode = registry.GetString(new Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
				taxBaseCurrencyCode = currencyCode;

			object referDocKey = master[REFERISJEDOCKEY_COL];

			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				if (referDocKey != DBNull.Value) {
					myFiscalYear.DisableTransactionDateChecking();
					try {
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
							CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
						journalEntryCommand.AllowByPassTaxTransSeverity = true;
						journalEntryCommand.CancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}

			foreach (DataRow dtlRow in detailTable.Rows) {
				if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "IM-SVC", true) == 0 &&
					Convert.ToDecimal(dtlRow[AMOUNT_COL]) != 0) {
					isExist = true;
					break;
				}
			}
			// Any of three conditions empties an existing entry: no non-zero "IM-SVC" line, a tax
			// base other than "MYR", or the ReferISJEIsPayment flag set.
			if (isExist == false || taxBaseCurrencyCode != "MYR" || Convert.TextToBoolean(master[REFERISJEISPAYMENT_COL]) == true) {
				if (referDocKey != DBNull.Value) {
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					journalEntryCommand.AllowByPassTaxTransSeverity = true;
					myFiscalYear.DisableTransactionDateChecking();
					try {
						journalEntryCommand.UncancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}

					myFiscalYear.DisableTransactionDateChecking();
					try {
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntry journalEntry = journalEntryCommand.Edit(Convert.ToInt64(referDocKey));
                        journalEntry.ClearDetails();
                        journalEntry.Save();
					}
					catch (Exception) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}

			if (Convert.ToDateTime(master[DOCDATE_COL]).CompareTo(ActualDataStartPeriod.Date) < 0) {
				if (referDocKey != DBNull.Value) {
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					journalEntryCommand.AllowByPassTaxTransSeverity = true;
					myFiscalYear.DisableTransactionDateChecking();
					try {
						CYDETOR.TelroNex.GL.JournalEntry.InternalJournalEntryCommandHelper.DeleteByDocKey(journalEntryCommand, Convert.ToInt64(referDocKey));
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}
			GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(dbSetting);

			GL.GL gl = GL.GL.Create(dbSetting);

			DataTable table = new DataTable();
			table.Columns.Add(ACCNO_COL, typeof(string));
			string toAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.ImportedServiceSalesAccNo);
			table.Rows.Add(new object[] { toAccNo });
			DataRow[] abnormalAccountRows = gl.GetAbnormalAccountRows(table.Select(string.Format("{0} = '{1}'", ACCNO_COL, toAccNo.Replace("'", "''"))), ACCNO_COL);

			if (toAccNo.ToString().Length == 0 || (abnormalAccountRows != null && abnormalAccountRows.Length > 0))
				throw new Application.AppException(Localizer.GetString(APInvoiceString.ImportedServiceSalesAccNoIsEmptyOrInvalid));


			CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand command =
				CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
			command.AllowByPassTaxTransSeverity = true;
			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry si = null;
			if (referDocKey != DBNull.Value) {
				command.UncancelDocument(Convert.ToInt64(referDocKey), userID);
				si = command.Edit(Convert.ToInt64(referDocKey));
			}
			else {
                si = command.AddNew();
			}
			if (si == null)
				si = command.AddNew();

            si.DocDate = (CYDETOR.Data.DBDateTime)Convert.ToDateTime(master[DOCDATE_COL]);
            si.TaxDate = Convert.ToDBDateTime(master[TAXDATE_COL]);
			if (master[REFERISJEDOCNO_COL].ToString().Length > 0)
                si.DocNo = master[REFERISJEDOCNO_COL].ToString();

            si.DocNoFormatName = docNoFormat;

            si.Description = Localizer.GetString(APInvoiceString.ImportedServicesPostedFromAPInvoice, master[DOCNO_COL].ToString());
            si.CurrencyCode = master[CURRENCYCODE_COL].ToString();
            si.CurrencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);
            si.ClearDetails();

			string documentNo = master[DOCNO_COL].ToString();
			string taxRefNo = master[SUPPLIERIVNO_COL].ToString();

            string taxBName = string.Empty;
            string taxBRNo = string.Empty;
            string taxRegisterNo = string.Empty;

			string taxTypeISJE = "DS-I", taxTypeIMSVC = string.Empty;

            DataRow creditorSection = dbSetting.GetFirstDataRow("Select CompanyName, RegisterNo, TaxRegisterNo From Creditor Where AccNo=?", master["CreditorCode"]);
            if (creditorSection != null) {
                taxBName = creditorSection["CompanyName"].ToString();
                taxBRNo = creditorSection["RegisterNo"].ToString();
                taxRegisterNo = creditorSection["TaxRegisterNo"].ToString();
            }

			// ReferISJEIsNonTaxableSupply picks "TX-ES" for "N", "TX-RE" for "B" and "TX-I"
			// otherwise; the paired detail uses "DS-I", and both are adjusted for the entry date
			// by GSTHelper.
			if (master[REFERISJEISNONTaxableSupply_COL].ToString() == "N") {
				taxTypeIMSVC = "TX-ES";
			}
			else if (master[REFERISJEISNONTaxableSupply_COL].ToString() == "B") {
				taxTypeIMSVC = "TX-RE";
			}
			else {
				taxTypeIMSVC = "TX-I";
			}

            taxTypeISJE = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)si.DocDate, taxTypeISJE);
            taxTypeIMSVC = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)si.DocDate, taxTypeIMSVC);
            
            TaxType taxType = TaxType.Create(dbSetting);
            taxType.GetTaxAccount(taxTypeISJE);
            string taxAccount = taxType.GetTaxAccount(taxTypeIMSVC);

			// As above, each non-zero line gives two details on toAccNo with opposite sides, so
			// amount 300 becomes DR 300 under the first tax type and CR 300 under the second.
			foreach (DataRow dtlRow in detailTable.Rows) {
				if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "IM-SVC", true) == 0) {
					Decimal lAmout = Convert.ToDecimal(dtlRow[AMOUNT_COL]);
					if (lAmout != 0) {
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail dtlEntry = si.AddDetail();
						dtlEntry.AccNo = toAccNo;
						dtlEntry.Description = Localizer.GetString(APInvoiceString.ImportedServicesPostedFromAPInvoice, documentNo);

						if (lAmout >= 0)
							dtlEntry.TaxableDR = lAmout;
						else
							dtlEntry.TaxableCR = -lAmout;
						dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
						dtlEntry.TaxType = taxTypeIMSVC;
						dtlEntry.TaxBName = taxBName;
						dtlEntry.TaxBRNo = taxBRNo;
						dtlEntry.TaxRegisterNo = taxRegisterNo;
						dtlEntry.TaxRefNo = taxRefNo.Length > 0 ? taxRefNo : documentNo;

						dtlEntry = si.AddDetail();
						dtlEntry.AccNo = toAccNo;
						dtlEntry.Description = Localizer.GetString(APInvoiceString.ImportedServicesPostedFromAPInvoice, documentNo);

						if (lAmout >= 0)
							dtlEntry.TaxableCR = lAmout;
						else
							dtlEntry.TaxableDR = -lAmout;
                        dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                        dtlEntry.TaxType = taxTypeISJE;
						dtlEntry.TaxBName = taxBName;
						dtlEntry.TaxBRNo = taxBRNo;
						dtlEntry.TaxRegisterNo = taxRegisterNo;
						dtlEntry.TaxRefNo = taxRefNo.Length > 0 ? taxRefNo : documentNo;
					}
				}
			}

			si.Save();

			master[REFERISJEDOCKEY_COL] = si.DocKey;
			master[REFERISJEDOCNO_COL] = si.DocNo;
		}


		/// <summary>
		/// Same pattern for lines with tax type "SRCA", linked through the ReferCAJE columns; it
		/// posts only with a tax base currency of "SGD" and without the ReferCAJEIsPayment flag.
		/// Unlike the two methods above it validates no sales account, has no actual-data-start
		/// check, and posts to two different accounts taken from tax types "TXCA" and "SRCA-C".
		/// </summary>
		protected void PostCustomerAccountingJE(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat) {
			bool isExist = false;
            DataRow master = ds.Tables[APINVOICE_TABLE].Rows[0];
			DataTable detailTable = ds.Tables[APINVOICEDTL_TABLE];

			string currencyCode = myGeneralSetting.LocalCurrencyCode;
			DBRegistry registry = DBRegistry.Create(dbSetting);
			string taxBaseCurrencyCode = registry.GetString(new Misc.TaxBaseCurrencyCode());
			if (taxBaseCurrencyCode.Length == 0)
				taxBaseCurrencyCode = currencyCode;

			object referDocKey = master[REFERCAJEDOCKEY_COL];

			if (Convert.TextToBoolean(master[CANCELLED_COL])) {
				if (referDocKey != DBNull.Value) {
					myFiscalYear.DisableTransactionDateChecking();
					try {
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
							CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
						journalEntryCommand.AllowByPassTaxTransSeverity = true;
						journalEntryCommand.CancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}

			foreach (DataRow dtlRow in detailTable.Rows) {
				if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "SRCA", true) == 0 &&
					Convert.ToDecimal(dtlRow[AMOUNT_COL]) != 0) {
					isExist = true;
					break;
				}
			}
			if (isExist == false || taxBaseCurrencyCode != "SGD" || Convert.TextToBoolean(master[REFERCAJEISPAYMENT_COL]) == true) {
				if (referDocKey != DBNull.Value) {
					CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand journalEntryCommand =
						CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
					journalEntryCommand.AllowByPassTaxTransSeverity = true;
					myFiscalYear.DisableTransactionDateChecking();
					try {
						journalEntryCommand.UncancelDocument(Convert.ToInt64(referDocKey), userID);
					}
					catch (System.Data.DBConcurrencyException) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}

					myFiscalYear.DisableTransactionDateChecking();
					try {
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntry journalEntry = journalEntryCommand.Edit(Convert.ToInt64(referDocKey));
                        journalEntry.ClearDetails();
                        journalEntry.Save();
					}
					catch (Exception) {
					}
					finally {
						myFiscalYear.EnableTransactionDateChecking();
					}
				}
				return;
			}

			CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand command =
				CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
			command.AllowByPassTaxTransSeverity = true;
			CYDETOR.TelroNex.GL.JournalEntry.JournalEntry si = null;
			if (referDocKey != DBNull.Value) {
				command.UncancelDocument(Convert.ToInt64(referDocKey), userID);
				si = command.Edit(Convert.ToInt64(referDocKey));
			}
			else {
                si = command.AddNew();
			}
			if (si == null)
				si = command.AddNew();

            si.DocDate = (CYDETOR.Data.DBDateTime)Convert.ToDateTime(master[DOCDATE_COL]);
            si.TaxDate = Convert.ToDBDateTime(master[TAXDATE_COL]);
			if (master[REFERCAJEDOCNO_COL].ToString().Length > 0)
                si.DocNo = master[REFERCAJEDOCNO_COL].ToString();

            si.DocNoFormatName = docNoFormat;

            si.Description = Localizer.GetString(APInvoiceString.CustomerAccountingPostedFromAPInvoice, master[DOCNO_COL].ToString());
            si.CurrencyCode = master[CURRENCYCODE_COL].ToString();
            si.CurrencyRate = Convert.ToDecimal(master[CURRENCYRATE_COL]);
            si.ClearDetails();

			string documentNo = master[DOCNO_COL].ToString();
			string taxRefNo = master[SUPPLIERIVNO_COL].ToString();

			string taxBName = string.Empty;
			string taxBRNo = string.Empty;
			string taxRegisterNo = string.Empty;

			DataRow creditorSection = dbSetting.GetFirstDataRow("Select CompanyName, RegisterNo, TaxRegisterNo From Creditor Where AccNo=?", master["CreditorCode"]);
			if (creditorSection != null) {
				taxBName = creditorSection["CompanyName"].ToString();
				taxBRNo = creditorSection["RegisterNo"].ToString();
				taxRegisterNo = creditorSection["TaxRegisterNo"].ToString();
			}

            // Tax types are fixed here, not adjusted by GSTHelper; each non-zero line debits the
            // "TXCA" account and credits the "SRCA-C" account for amount 250, or takes the reverse
            // sides for -250.
            string debitAccountTaxType = "TXCA";
            string creditAccountTaxType = "SRCA-C";

            string debitAccount;
            string creditAccount;

            TaxType taxType = TaxType.Create(dbSetting);
            creditAccount = taxType.GetTaxAccount(creditAccountTaxType);
            debitAccount = taxType.GetTaxAccount(debitAccountTaxType);

            foreach (DataRow dtlRow in detailTable.Rows) {
                if (dtlRow.RowState != DataRowState.Deleted && string.Compare(dtlRow[TAXTYPE_COL].ToString(), "SRCA", true) == 0) {
                    Decimal lAmout = Convert.ToDecimal(dtlRow[AMOUNT_COL]);
                    if (lAmout != 0) {
                        #region Debit Entry
                        CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail dtlEntry = si.AddDetail();
                        dtlEntry.AccNo = debitAccount;
                        dtlEntry.Description = Localizer.GetString(APInvoiceString.CustomerAccountingPostedFromAPInvoice, documentNo);

                        if (lAmout >= 0)
                            dtlEntry.TaxableDR = lAmout;
                        else
                            dtlEntry.TaxableCR = -lAmout;
                        dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                        dtlEntry.TaxType = debitAccountTaxType;
                        dtlEntry.TaxBName = taxBName;
                        dtlEntry.TaxBRNo = taxBRNo;
                        dtlEntry.TaxRegisterNo = taxRegisterNo;
                        dtlEntry.TaxRefNo = (taxRefNo.Length > 0 ? taxRefNo : documentNo);
                        #endregion
                        #region Credit Entry
                        dtlEntry = si.AddDetail();
                        dtlEntry.AccNo = creditAccount;
                        dtlEntry.Description = Localizer.GetString(APInvoiceString.CustomerAccountingPostedFromAPInvoice, documentNo);

                        if (lAmout >= 0)
                            dtlEntry.TaxableCR = lAmout;
                        else
                            dtlEntry.TaxableDR = -lAmout;
                        dtlEntry.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                        dtlEntry.TaxType = creditAccountTaxType;
                        dtlEntry.TaxBName = taxBName;
                        dtlEntry.TaxBRNo = taxBRNo;
                        dtlEntry.TaxRegisterNo = taxRegisterNo;
                        dtlEntry.TaxRefNo = (taxRefNo.Length > 0 ? taxRefNo : documentNo);
                        #endregion
					}
				}
			}

			si.Save();

            master[REFERCAJEDOCKEY_COL] = si.DocKey;
            master[REFERCAJEDOCNO_COL] = si.DocNo;
		}
		#endregion

		/// <summary>
		/// Loads the invoice, sets the text flag and saves through the subclass's SaveAPInvoice, so
		/// cancelling follows the same save path as any edit.
		/// </summary>
		public void CancelAPInvoice(long docKey, string userID) {
			APInvoiceEntity ap = GetAPInvoice(docKey);
			ap.APInvoiceTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
			SaveAPInvoice(ap, userID);
		}

        /// <summary>
        /// Cancels the APInvoice with the specified document no
        /// </summary>
        /// <param name="docNo">The document no</param>
        /// <param name="userID">The user ID</param>
		public void CancelAPInvoice(string docNo, string userID) {
			// Resolves the number to a key with the subclass's GetDocKey before cancelling.
			CancelAPInvoice(GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Cancels the APInvoice with the specified supplier invoice no and creditor code
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditorCode">The creditor code</param>
		/// <param name="userID">The user ID</param>
		public void CancelAPInvoice(string supplierInvoiceNo, string creditorCode, string userID) {
			CancelAPInvoice(GetDocKey(supplierInvoiceNo, creditorCode), userID);
		}

		/// <summary>
		/// Mirror of CancelAPInvoice: loads, clears the text flag and saves through SaveAPInvoice.
		/// </summary>
		public void UncancelAPInvoice(long docKey, string userID) {
			APInvoiceEntity ap = GetAPInvoice(docKey);
			ap.APInvoiceTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
			SaveAPInvoice(ap, userID);
		}

        /// <summary>
        /// Uncancels the APInvoice with the specified document no
        /// </summary>
        /// <param name="docNo">The document no</param>
        /// <param name="userID">The user ID</param>
		public void UncancelAPInvoice(string docNo, string userID) {
			UncancelAPInvoice(GetDocKey(docNo), userID);
		}

		/// <summary>
		/// Uncancels the APInvoice with the specified supplier invoice no and creditor code
		/// </summary>
		/// <param name="supplierInvoiceNo">The supplier invoice no</param>
		/// <param name="creditorCode">The creditor code</param>
		/// <param name="userID">The user ID</param>
		public void UncancelAPInvoice(string supplierInvoiceNo, string creditorCode, string userID) {
			UncancelAPInvoice(GetDocKey(supplierInvoiceNo, creditorCode), userID);
		}

		/// <summary>
		/// Deletes APInvoices with the specified document keys
		/// </summary>
		/// <param name="docKey">The document keys</param>
		public void DeleteAPInvoices(long[] docKey) {
			// Tries every key and collects failures per key into a DeleteAPInvoiceException,
			// thrown after the loop if any occurred; an AbortException is neither collected nor
			// rethrown. An empty array does nothing.
			if (docKey == null)
				throw new ArgumentNullException("docKey");
			CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException dex = new CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException();
			for (int i = 0; i < docKey.Length; i++) {
				try {
					DeleteAPInvoice(docKey[i]);
				} catch (CYDETOR.TelroNex.ContextException.AbortException) {
					//All exception handled
				} catch (Exception ex) {
					dex.SetError(docKey[i], ex);
				}
			}
			if (dex.Error.Count > 0)
				throw dex;
		}

        /// <summary>
        /// Returns the SQL Server implementation with its settings loaded; any other server type
        /// throws ArgumentException.
        /// </summary>
        public static APInvoiceDataAccess Create(DBSetting dbSetting) {
			if(dbSetting.ServerType == DBServerType.SQL) {
				// The object initializer assigns myFiscalYear after the constructor has run, so
				// the constructor cannot rely on it or on the fields set below.
				SqlAPInvoiceDataAccess dataAccess = new SqlAPInvoiceDataAccess(dbSetting) {myFiscalYear = FiscalYear.GetOrCreate(dbSetting)};
				dataAccess.FiscalYearStartPeriod = dataAccess.myFiscalYear.FiscalYearStartPeriod;
				dataAccess.ActualDataStartPeriod = dataAccess.myFiscalYear.ActualDataStartPeriod;
				dataAccess.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
				dataAccess.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
				dataAccess.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
				return dataAccess;
			}
			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }
    }
}
