/*
 * Validates, applies and posts accounts-receivable credit notes held in DataSets. The credit note
 * DataSet has a header table (ARCN) with one row at Rows[0], a detail table, and knock-off and
 * knock-off-detail tables; a second DataSet holds the invoices (ARInvoice/ARInvoiceDTL) and debit
 * notes (ARDN/ARDNDTL) being knocked off. Loading, saving and deleting are abstract and supplied
 * by the subclass that Create builds for SQL servers, which also fills in the shared settings and
 * fiscal periods these helpers read. The helpers seed new headers, normalise rates, reject
 * inconsistent totals with AppException, spread knock-off amounts over document lines with their
 * local-currency amounts, and write general ledger, opening balance, tax, journal and audit
 * records. GetPostingData is shared by UpdateKnockOff, PostOBTrans and PostGL; it splits every
 * credit note line into knocked-off and unapplied parts with rounded local amounts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.IO;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.ARCN.Exceptions;
using CYDETOR.TelroNex.Tax;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARCN {
	/// <summary>
	/// Base for credit note data access; every helper here reads the header as
	/// ds.Tables[ARCN_TABLE].Rows[0], so each DataSet passed in is expected to hold exactly one
	/// credit note. The settings fields below are null until Create assigns them, so instances
	/// built any other way must set them before the helpers are used.
	/// </summary>
	public abstract class ARCNDataAccess {
    #region FiscalYearPeriodTable
    /// <summary>
    /// Start of the fiscal year; in PostGL and PostOBTrans, amounts dated before it go to opening
    /// balance records (OBTrans) rather than to general ledger entries.
    /// </summary>
    internal Period FiscalYearStartPeriod;
    /// <summary>
    /// Start of the period that holds live data; ledger, tax and journal postings are only made for
    /// dates on or after it, and gain/loss dates between the fiscal year start and this date are
    /// moved forward to it.
    /// </summary>
    internal Period ActualDataStartPeriod;
    internal FiscalYear myFiscalYear;
    internal GeneralSetting myGeneralSetting;
    internal DecimalSetting myDecimalSetting;
    internal UserAuthentication myUserAuthentication;
    #endregion
    /// <summary>
    /// When false, CheckKnockOffDocBadDebt returns without looking up bad debt records for the
    /// knocked-off documents.
    /// </summary>
    internal bool CheckKnockOffBadDebt = true;
    /// <summary>
    /// Set during year-end closing; it suppresses GL posting and removal in PostGL, the
    /// GLTrxIDTrash snapshot and the bad debt check, while opening balance records are still
    /// written.
    /// </summary>
    internal bool YearEndClosing = false;
    /// <summary>
    /// Gates the "tax type must be selected" rule in CheckIntegrity; the rule also needs both
    /// registry flags UseTaxType and MustSpecifyTaxType to be on.
    /// </summary>
    internal bool MustUseTaxType = true;
    /// <summary>
    /// Consulted only when no ConfirmChangeTaxTransFormEvent handler is attached: true lets the
    /// change proceed, false makes it throw UnableToUpdateTaxTransException.
    /// </summary>
    protected bool myAllowByPassTaxTransSeverity = false;

		#region Constants
		/// <summary>
		/// Table names used to index both the credit note DataSet and the documents DataSet; the
		/// column-name constants that follow are used in the same way, and several share one string
		/// (for example "DocKey" and "Amount") because the same name appears in different tables.
		/// </summary>
		public
		const string ARCN_TABLE = "ARCN",
		ARCNDTL_TABLE = "ARCNDTL",
		ARCNKNOCKOFF_TABLE = "ARCNKnockOff",
		ARCNKNOCKOFFDETAIL_TABLE = "ARCNKnockOffDetail",
		ARINVOICE_TABLE = "ARInvoice",
		ARINVOICEDTL_TABLE = "ARInvoiceDTL",
		ARDN_TABLE = "ARDN",
		ARDNDTL_TABLE = "ARDNDTL";

		// Table ARCN
		public const string
			DOCKEY_COL = "DocKey",
			DOCNO_COL = "DocNo",
			DEBTORCODE_COL = "DebtorCode",
			JOURNALTYPE_COL = "JournalType",
			CNTYPE_COL = "CNType",
			REF_COL = "Ref",
			DOCDATE_COL = "DocDate",
			TAXDATE_COL = "TaxDate",
			DESCRIPTION_COL = "Description",
			CURRENCYCODE_COL = "CurrencyCode",
			CURRENCYRATE_COL = "CurrencyRate",
			TOTAXCURRENCYRATE_COL = "ToTaxCurrencyRate",
			TOTAL_COL = "Total",
			LOCALTOTAL_COL = "LocalTotal",
			TOTAL2_COL = "Total2",
			LOCALTOTAL2_COL = "LocalTotal2",
			EXTAX_COL = "ExTax",
			LOCALEXTAX_COL = "LocalExTax",
			TAX_COL = "Tax",
			LOCALTAX_COL = "LocalTax",
			TAXCURRENCYTAX_COL = "TaxCurrencyTax",
			NETTOTAL_COL = "NetTotal",
			LOCALNETTOTAL_COL = "LocalNetTotal",
			KNOCKOFFAMT_COL = "KnockoffAmt",
			REFUNDAMT_COL = "RefundAmt",
			CANCELLED_COL = "Cancelled",
			ISJOURNAL_COL = "IsJournal",
			JEKEY_COL = "JEKey",
			NOTE_COL = "Note",
			EXTERNALLINK_COL = "ExternalLink",
			LASTMODIFIED_COL = "LastModified",
			LASTMODIFIEDUSERID_COL = "LastModifiedUserID",
		   	CREATEDTIMESTAMP_COL = "CreatedTimeStamp",
			CREATEDUSERID_COL = "CreatedUserID",
			SOURCETYPE_COL = "SourceType",
			SOURCEKEY_COL = "SourceKey",
			REFNO2_COL = "RefNo2",
			TAXDOCNO_COL = "TaxDocNo",
			OURIVNO_COL = "OurInvoiceNo",
			REASON_COL = "Reason",
			INCLUSIVETAX_COL = "InclusiveTax",
			TAXABLEAMT_COL = "TaxableAmt",
			LOCALTAXABLEAMT_COL = "LocalTaxableAmt",
			TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt",
			GLTRXID_COL = "GLTrxID",
			GSTJEDOCKEY_COL = "GSTJEDocKey",
			ROUNDINGMETHOD_COL = "RoundingMethod";         

		// Table ARCNDTL
		public const string 
			DTLKEY_COL = "DtlKey",
			DTLDOCKEY_COL = "DocKey",
			SEQ_COL = "Seq",
			ACCNO_COL = "AccNo",
			TOACCOUNTRATE_COL = "ToAccountRate",
			DTLDESCRIPTION_COL = "Description",
			PROJNO_COL = "ProjNo",
			DEPTNO_COL = "DeptNo",
			TAXTYPE_COL = "TaxType",
			TAXRATE_COL = "TaxRate",
			DTLTAX_COL = "Tax",
			DTLLOCALTAX_COL = "LocalTax",
			DTLTAXCURRENCYTAX_COL = "TaxCurrencyTax",
			AMOUNT_COL = "Amount",
			NETAMOUNT_COL = "NetAmount",
			LOCALNETAMOUNT_COL = "LocalNetAmount",
			UNAPPLIEDAMOUNT_COL = "UnappliedAmount",
			LOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount",
			KNOCKOFFAMOUNT_COL = "KnockOffAmount",
			DTLTAXABLEAMT_COL = "TaxableAmt",
			DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt",
			DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt",
	        SUBTOTAL_COL = "SubTotal",
			LOCALSUBTOTAL_COL = "LocalSubTotal",
			SOURCEDTLKEY_COL = "SourceDtlKey",
			SOURCEDTLTYPE_COL = "SourceDtlType",
			SUPPLYPURCHASE_COL = "SupplyPurchase";

		// Table ARCNKNOCKOFF                    
		public const string 
			KNOCKOFFKEY_COL = "KnockOffKey",
			KODOCKEY_COL = "DocKey",
			KNOCKOFFDOCTYPE_COL = "KnockOffDocType",
			KNOCKOFFDOCKEY_COL = "KnockOffDocKey",
			KNOCKOFFDOCNO_COL = "KnockOffDocNo",
			KOAMOUNT_COL = "Amount",
			GAINLOSSDATE_COL = "GainLossDate";

		// Table ARCNKNOCKOFFDETAIL
		public const string 
			KODTLKNOCKOFFKEY_COL = "KnockOffKey",
			KNOCKOFFDTLKEY_COL = "KnockOffDtlKey",
			KODTLAMOUNT_COL = "Amount",			
			LOCALCNAMT_COL = "LocalCNAmt",
			LOCALINVOICEAMT_COL = "LocalInvoiceAmt"                     ;

		// Table ARInvoice and ARDN
		public const string 
			XDOCKEY_COL = "DocKey",
			XDOCNO_COL = "DocNo",
			XDEBTORCODE_COL = "DebtorCode",
			XDOCDATE_COL = "DocDate",
			XDUEDATE_COL = "DueDate",
			XCURRENCYRATE_COL = "CurrencyRate",
			XNETTOTAL_COL = "NetTotal",
			XPAYMENTAMT_COL = "PaymentAmt",
			XLOCALPAYMENTAMT_COL = "LocalPaymentAmt",
			XOUTSTANDING_COL = "Outstanding",
			XLASTMODIFIED_COL = "LastModified",
			XLASTMODIFIEDUSERID_COL = "LastModifiedUserID";

		// Table ARInvoiceDTL and ARDNDTL
		public const string
			XDTLKEY_COL = "DtlKey",
			XDTLPROJNO_COL = "ProjNo",
			XDTLDEPTNO_COL = "DeptNo",
			XDTLNETAMOUNT_COL = "NetAmount",
			XDTLLOCALNETAMOUNT_COL = "LocalNetAmount",
			XDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";
		#endregion

		// Implemented by class SqlARCNDataAccess
		public abstract ARCNEntity NewARCN();
		public abstract ARCNEntity GetARCN( long docKey );
        internal abstract void YearEndPostOBTrans(ARCNEntity aCN, DateTime endDate);
        public abstract void SaveARCN(ARCNEntity aCN, string userID);
        public abstract void DeleteARCN(long docKey, string userID);
        internal abstract void DeleteARCN(long docKey, string userID, bool checkDiscountCN);
		public abstract DataTable LoadARCNData( string[] columns, SearchCriteria criteria );
		public abstract DataTable LoadARCNMasterDetailData( string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria );
		public abstract bool HasGSTPayments(long jeDocKey);
		public abstract DataTable LoadReverseGSTPayments(long docKey);
		public abstract DataTable LoadPaidDocuments(long docKey);

        /// <summary>
        /// Protected so that instances come from a subclass; the public path is the static Create
        /// method at the end of the class.
        /// </summary>
        protected ARCNDataAccess() { }

		public abstract ARCNDebtorData GetDebtorData(string accNo, DateTime docDate);
		/// <summary>
		/// Compared for exact string equality with the credit note currency in CheckIntegrity and
		/// CheckCurrencyRate; a mismatch throws CurrencyCodeMustFollowDebtorCurrency.
		/// </summary>
		protected abstract string GetDebtorCurrencyCode(string accNo);
		/// <summary>
		/// ds tables - ARCNKnockOff, ARCNKnockOffDetail
		/// documents tables - ARInvoice, ARInvoiceDTL, ARDN, ARDNDTL
		/// knockoff above are new records
		/// create knockoff details of those amounts in ds
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="documents"></param>
		/// <returns></returns>
		protected abstract DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);
		/// <summary>
		/// CheckToAccountRate calls Rows.Find(accNo) on the result, so the table must have the
		/// account number as its primary key and a CurrencyCode column.
		/// </summary>
		protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
		/// <summary>
		/// PostGL uses gainAccount for positive gain/loss amounts, lossAccount for negative ones,
		/// and gainLossJournalType as the journal type of those entries.
		/// </summary>
		protected abstract void GetGainLossAccData(string accNo, out string gainAccount, out string lossAccount, out string gainLossJournalType);

		public abstract ARCNEntity GetARCN( string docNo );
		public abstract void DeleteARCN( string docNo, string userID );
		/// <summary>
		/// Used by the docNo overloads of CancelARCN and UncancelARCN to turn a document number
		/// into the key that GetARCN(long) takes.
		/// </summary>
		protected abstract long GetDocKey( string docNo );

		/// <summary>
		/// Get GL Trans of one AR credit note
		/// </summary>
		/// <param name="cn"></param>
		/// <returns></returns>
		public abstract GLTrans GetGLTrans( ARCNEntity cn );
		/// <summary>
		/// Supplies the debtor company name written on every tax transaction line built by
		/// GetTaxTrans.
		/// </summary>
		protected abstract string GetDebtorCompanyName(string accNo);
		public abstract string GetDefaultTaxDocNo(DBSetting dbSetting);
		public abstract TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode);

		#region for checking Tax Rate change

        /// <summary>
        /// Raised by subclasses through DoConfirmChangeTaxTransFormEvent to let a caller approve a
        /// change to tax transactions; the handler's boolean result becomes the decision.
        /// </summary>
        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;
        /// <summary>
        /// With a handler attached, its return value is passed straight back. Without one, the
        /// result depends on AllowByPassTaxTransSeverity: false throws
        /// UnableToUpdateTaxTransException and true returns true, so callers never see false unless
        /// a handler returns it.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, System.Data.DataTable table, TaxTransSeverity taxTransSeverity) {
            if (ConfirmChangeTaxTransFormEvent != null) return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
            else {
                if (!AllowByPassTaxTransSeverity) throw new Exceptions.UnableToUpdateTaxTransException();
                return true;
            }
        }
        public bool AllowByPassTaxTransSeverity { get { return this.myAllowByPassTaxTransSeverity; } set { this.myAllowByPassTaxTransSeverity = value; } }
        #endregion

        #region Event
        /// <summary>
        /// SetGainLossDate raises this through OnGetGainLossDate with a table of knock-offs that
        /// carry a gain or loss; a handler may edit ProjNo, DeptNo and UseProjDept in that table or
        /// set Cancel to stop the save.
        /// </summary>
        public event ARCNGetGainLossEventHandler GetGainLossDate;
        protected virtual void OnGetGainLossDate(ARCNGetGainLossEventArgs e) {
			if(GetGainLossDate != null)
				GetGainLossDate(this, e);
		}
        #endregion

        /// <summary>
        /// Adds a blank header row with every non-null column given a starting value. The DocKey is
        /// taken at once from the global registry counter, so a key is used up even if the note is
        /// never saved, while DocNo and TaxDocNo hold the "&lt;&lt;New&gt;&gt;" placeholder that
        /// EndUpdate replaces with a real number.
        /// </summary>
        protected void AddNewRecord(DataSet ds, DBSetting dbSetting) {
			DataTable table = ds.Tables[ ARCN_TABLE];
			DataRow row = table.NewRow();
			DBRegistry registry = DBRegistry.Create( dbSetting );

			row[ DOCKEY_COL] = registry.IncOne( new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey() );
			row[ DOCNO_COL] = "<<New>>";
			row[ DEBTORCODE_COL] = "";
			row[ JOURNALTYPE_COL] = "";

			// A registry option asks for an empty date on new documents; DateTime.MaxValue stands
			// for that empty date here, otherwise the application's system date is used.
			if( registry.GetBoolean( new CYDETOR.TelroNex.RegistryID.EmptyDateInGRPNewDocument() ) )
				row[ DOCDATE_COL] = DateTime.MaxValue;
			else
				row[ DOCDATE_COL] = Application.SystemDate;
			row[ CURRENCYCODE_COL] = "";
			row[ CURRENCYRATE_COL] = 1m;
            row[TOTAXCURRENCYRATE_COL] = 1m;
			row[ TOTAL_COL] = 0m;
			row[ LOCALTOTAL_COL] = 0m;
			row[ TOTAL2_COL] = 0m;
			row[ LOCALTOTAL2_COL] = 0m;
			row[ EXTAX_COL] = 0m;
			row[ LOCALEXTAX_COL] = 0m;
			row[ TAX_COL] = 0m;
			row[ LOCALTAX_COL] = 0m;
            row[TAXCURRENCYTAX_COL] = 0m;
			row[ NETTOTAL_COL] = 0m;
			row[ LOCALNETTOTAL_COL] = 0m;
			row[ KNOCKOFFAMT_COL] = 0m;
			row[ REFUNDAMT_COL] = 0m;
			// Boolean columns are stored as text through BooleanToText and read back with
			// TextToBoolean throughout this class, so they must not be written as bool values.
			row[ CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText( false );
			row[ ISJOURNAL_COL] = CYDETOR.Data.Convert.BooleanToText( false );
			row[ LASTMODIFIED_COL] = DateTime.Now;
			row[ LASTMODIFIEDUSERID_COL] = "";
			row[ CREATEDTIMESTAMP_COL] = DateTime.Now;
			row[ CREATEDUSERID_COL] = "";

			// The description is pre-filled with the last credit note description saved in the
			// registry.
			row[ DESCRIPTION_COL] = registry.GetString( new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARCreditNoteDescriptionID() );

			row[ TAXDOCNO_COL] = "<<New>>";
			row[ INCLUSIVETAX_COL] = CYDETOR.Data.Convert.BooleanToText( false );
			row[ TAXABLEAMT_COL] = 0m;
			row[ LOCALTAXABLEAMT_COL] = 0m;
			row[ TAXCURRENCYTAXABLEAMT_COL] = 0m;
			// The registry's default rounding method is passed through GetLatestRoundingMethod
			// before being stored; PostJournal later casts this column to DocumentRoundingMethod.
			row[ ROUNDINGMETHOD_COL] = CYDETOR.TelroNex.Data.DocumentHelper.GetLatestRoundingMethod( registry.GetInt32( new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod() ) );
			table.Rows.Add( row );
        }

        /// <summary>
        /// Final header stamping before a save: audit fields, the document number and the tax date.
        /// Nothing is touched when the DataSet has no pending changes. bUseLastModified keeps the
        /// LastModified value already in the row instead of overwriting it with server time.
        /// </summary>
        protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting, bool bUseLastModified) {
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];
			if( !ds.HasChanges() )
				return;

			// Server time rather than the client clock, so every workstation stamps the same time
			// source.
			DateTime serverTime = dbSetting.GetServerTime();

			// Setting audit fields value

			if( head.RowState == DataRowState.Added) {
				// Creation fields are only written for a header in the Added state, so edits keep
				// the original creator and time.
				head[ CREATEDTIMESTAMP_COL] = serverTime;
				head[ CREATEDUSERID_COL] = userID;
			}

			// Update Doc No
			if (String.Compare(head[DOCNO_COL].ToString(), "<<New>>", true) == 0) {
				// The "<<New>>" placeholder is matched ignoring case. Journal credit notes draw
				// their number from the "JE" series and others from the "CN" series; the document
				// date is passed to IncreaseNextNumber with the format string.
				Document.Document docnumber = Document.Document.CreateDocument(dbSetting);
				bool bisJournal = Convert.TextToBoolean(head[ISJOURNAL_COL]);
				string module = null;
				if (bisJournal)
					module = "JE";
				else
					module = "CN";
				head[DOCNO_COL] = docnumber.IncreaseNextNumber(module, docnoFormat, Convert.ToDateTime(head[DOCDATE_COL]));
			}

			if( !bUseLastModified)
				head[ LASTMODIFIED_COL] = serverTime;

			head[ LASTMODIFIEDUSERID_COL] = userID;

			// Update Tax Date Null if it's same as Doc Date
			string taxBaseCy = CYDETOR.Data.DBRegistry.Create( dbSetting ).GetString( new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			// An empty registry value means the tax base currency is the local currency; the same
			// fallback is repeated in CheckIntegrity, CheckCurrencyRate, PostGL, PostTaxTrans and
			// GetTaxTrans.
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;

			// TaxDate is cleared whenever the tax base currency is not "MYR", or when it equals
			// DocDate. A null TaxDate therefore means "same as the document date", and
			// CheckIntegrity, PostGL and GetTaxTrans fall back to DocDate when they find it null.
			if( taxBaseCy != "MYR" || 
				(head[ TAXDATE_COL] != DBNull.Value && Convert.ToDateTime( head[ DOCDATE_COL]).CompareTo( Convert.ToDateTime( head[ TAXDATE_COL])) == 0) )
					head[ TAXDATE_COL] = DBNull.Value;
		}

		/// <summary>
		/// Rejects a credit note whose data is inconsistent; each failed rule throws AppException
		/// with a localized message carrying an id built from the DocKey, and nothing is changed in
		/// either DataSet. It checks the header fields and rates, the detail lines, the totals
		/// against the sums of the details, the knock-off tables, the refund rules, the debtor of
		/// every loaded document, revaluation locks and the GST tax-date accounts.
		/// </summary>
		protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting) {
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];                              

			DateTime docDate = Convert.ToDateTime(head[DOCDATE_COL]);
			// A null TaxDate means the tax date equals the document date (see EndUpdate).
			DateTime taxDate = head[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime( head[DOCDATE_COL]) : Convert.ToDateTime(head[TAXDATE_COL]);
			// True when the document date is on or after the actual data start; only then must a
			// line with a non-zero amount have an account.
			bool isNotYetActualData = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			string id = Localizer.GetString( ARCNString.ARCNID, head[ DOCKEY_COL].ToString());

			if( head[ DOCNO_COL].ToString().Length == 0 )
				throw new AppException( Localizer.GetString( ARCNString.EmptyDocNo, id));

			if( head[ DEBTORCODE_COL].ToString().Length == 0 )
				throw new AppException( Localizer.GetString( ARCNString.EmptyDebtorCode, id));

			if( head[ JOURNALTYPE_COL].ToString().Length == 0 )
				throw new AppException( Localizer.GetString( ARCNString.EmptyJournalType, id));

			string currencyCode = head[ CURRENCYCODE_COL].ToString();
			if( currencyCode.Length == 0 )
				throw new AppException( Localizer.GetString( ARCNString.EmptyCurrencyCode, id));

            // The credit note currency must equal the debtor's currency; the local variable name
            // is used as it stands.
            string creditorCurrencyCode = GetDebtorCurrencyCode(head[DEBTORCODE_COL].ToString());
            if (currencyCode != creditorCurrencyCode)
                throw new AppException(Localizer.GetString(ARCNString.CurrencyCodeMustFollowDebtorCurrency, id));
                                
			decimal currencyRate = Convert.ToDecimal( head[ CURRENCYRATE_COL]);
			if( currencyRate <= 0m)
				throw new AppException( Localizer.GetString( ARCNString.CurrencyRateSmallerEqualZero, id));

			// A document in the local currency must have a rate of exactly 1; CheckCurrencyRate
			// corrects this case before it reaches here.
			if( currencyCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1m )
				throw new AppException( Localizer.GetString( ARCNString.CurrencyRateNotEqualToOne, id));

			decimal toTaxCurrencyRate = Convert.ToDecimal( head[ TOTAXCURRENCYRATE_COL]);
			DBRegistry modReg = DBRegistry.Create( dbSetting );
			string taxBaseCy = modReg.GetString( new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;

			// When tax is based on the local currency, the to-tax rate must equal the document
			// rate unless the registry flag AllowDifferentGSTCurrencyRate is on. When the tax base
			// currency is the document currency, the to-tax rate must be 1.
			if( taxBaseCy == myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && !modReg.GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate() ) ) {
				throw new AppException( Localizer.GetString( ARCNString.ToTaxCurrencyRateNotEqualToCurrencyRate, id));
			}

			if( taxBaseCy == currencyCode && toTaxCurrencyRate != 1m )
				throw new AppException( Localizer.GetString( ARCNString.ToTaxCurrencyRateNotEqualToOne, id));

			if( toTaxCurrencyRate <= 0m)
				throw new AppException( Localizer.GetString( ARCNString.ToTaxCurrencyRateSmallerEqualZero, id));

			bool isLocalCUrrency = currencyCode == myGeneralSetting.LocalCurrencyCode;
            bool needOfChargeGST = true;

            // For the "MYR" tax base with ApplyMalaysiaGSTLogicOption equal to 0, GST applies only
            // when the tax date falls on or after the first day of the start month; otherwise
            // needOfChargeGST stays true and the tax-type rule applies regardless of date.
            if (taxBaseCy == "MYR") {
                DBRegistry modReg1 = DBRegistry.Create(dbSetting);
                if (modReg1.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    string strGSTStartDate = modReg1.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                    if (strGSTStartDate == "") strGSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                    // The registry string is read as yyyyMMdd, but only the year (first four
                    // characters) and month (next two) are parsed and the day is forced to 1.
                    DateTime dateGSTStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(strGSTStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(strGSTStartDate.Substring(4, 2)), 1);
                    needOfChargeGST = (taxDate.CompareTo(dateGSTStartDate) >= 0);
                }
            }
            decimal detailNetTotal = 0;
			decimal detailTax = 0m, detailAmt = decimal.Zero;
			DataTable detail = ds.Tables[ARCNDTL_TABLE];
			// The detail loop sees rows in every state. Deleted rows can only be read through
			// their Original version, and one that had a knocked-off amount may not be deleted.
			// Live rows are checked one by one and their tax and KnockOffAmount are summed for the
			// header checks further down.
			foreach( DataRow dtl in detail.Rows) {
				 if(dtl.RowState == DataRowState.Deleted) {
					 if( Convert.ToDecimal( dtl[ "KnockOffAmount", DataRowVersion.Original]) > decimal.Zero)
						 throw new AppException( Localizer.GetString( ARCNString.UnableDeleteDtlHasKOAmt, id));
				 }
				 else {
					 string accNo = dtl[ ACCNO_COL].ToString();
					 string taxCode = dtl[ TAXTYPE_COL].ToString();
					 decimal toAccRate = Convert.ToDecimal( dtl[ TOACCOUNTRATE_COL]);
					 decimal amount = Convert.ToDecimal( dtl[ AMOUNT_COL]);
					 decimal tax = Convert.ToDecimal( dtl[ DTLTAX_COL]);
					 decimal koAmt = Convert.ToDecimal( dtl[ KNOCKOFFAMOUNT_COL]);
					 // TaxAdjustment and LocalTaxAdjustment are read by literal name and must
					 // exist on the detail table; a non-zero value is only allowed when the line
					 // has a tax type.
					 decimal taxAdj = Convert.ToDecimal(dtl["TaxAdjustment"]);
					 decimal localTaxAdj = Convert.ToDecimal(dtl["LocalTaxAdjustment"]);

					 if( koAmt < decimal.Zero)
						 throw new AppException( "KnockOffAmount of detail record < 0" + id);

					// Once any of a line's amount is knocked off, its project and department are
					// frozen, because knock-off and ledger entries were booked against them.
					if (koAmt > 0 && dtl.RowState == DataRowState.Modified )
					{
						if (!dtl[PROJNO_COL].Equals(dtl[PROJNO_COL, DataRowVersion.Original]))
							throw new AppException(Localizer.GetString(ARCNString.UnableChangeProjNoDtlHasKOAmt, id));

						if (!dtl[DEPTNO_COL].Equals(dtl[DEPTNO_COL, DataRowVersion.Original]))
							throw new AppException(Localizer.GetString(ARCNString.UnableChangeDeptNoDtlHasKOAmt, id));
					}
					   
					if( isNotYetActualData && accNo.Length == 0 && amount != decimal.Zero)
						 throw new AppException( Localizer.GetString( ARCNString.UnableSetAmtDtlWhichAccNoEmpty, id));

					 if( accNo.Length > 0 && toAccRate <= 0m)
						 throw new AppException( Localizer.GetString( ARCNString.ToAccRateSmallerEqualZero, id));

					 if( taxCode.Length == 0 && tax != decimal.Zero)
						 throw new AppException( Localizer.GetString( ARCNString.UnableSetTaxWithoutTaxTypeInDtl, id));

					 if ( taxCode.Length == 0 && taxAdj != Decimal.Zero)
						 throw new AppException(Localizer.GetString(ARCNString.UnableSetTaxAdjustmentWithoutTaxTypeInDtl, id));

					 if (taxCode.Length == 0 && localTaxAdj != Decimal.Zero)
						 throw new AppException(Localizer.GetString(ARCNString.UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl, id));

					 // The tax type becomes mandatory only when MustUseTaxType is set, both
					 // registry flags are on, GST applies for the tax date, and the line amount is
					 // non-zero.
					 if( MustUseTaxType) {
						 if( modReg.GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType() ) && modReg.GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType() ) ) {
							 if( needOfChargeGST && taxCode.Length == 0 && amount != decimal.Zero)
								throw new AppException( Localizer.GetString( ARCNString.TaxTypeMustSelected, id));
						 }
					 }
					 // detailTax feeds the header Tax check. detailAmt sums the lines'
					 // KnockOffAmount and is compared with the header RefundAmt, so RefundAmt must
					 // equal that sum.
					 detailTax += tax;
					 detailAmt +=  koAmt;					 
				 }
			}

			// A DataView with the default row-state filter leaves out deleted rows, so these sums
			// cover live lines only, in Seq order.
			DataView view = new DataView( detail);
			view.Sort = SEQ_COL;

			for(int i = 0; i < view.Count; i ++) {
				decimal netAmount = Convert.ToDecimal( view[ i][ NETAMOUNT_COL]);
				decimal unappliedAmount = Convert.ToDecimal( view[ i][UNAPPLIEDAMOUNT_COL]);

				// Each line must satisfy KnockOffAmount ≤ UnappliedAmount ≤ NetAmount, for example
				// 20 ≤ 56 ≤ 106.
				if( unappliedAmount > netAmount)
					throw new AppException( Localizer.GetString( ARCNString.UnappliedAmtLargerThanNetAmtInDtl, id));
				
				if( Convert.ToDecimal( view[ i][KNOCKOFFAMOUNT_COL]) > unappliedAmount)
					throw new AppException( Localizer.GetString( ARCNString.KOAmtLargerThanUnappliedAmtInDtl, id));

				detailNetTotal += netAmount;
			}

			// The header totals must match the live lines exactly. For lines with NetAmount 106
			// and 53 and Tax 6 and 3: NetTotal must be 159, Tax 9, and Total2 (the ex-tax total)
			// 159 − 9 = 150.
			decimal netTotal = Convert.ToDecimal( head[ NETTOTAL_COL]);
			if( netTotal != detailNetTotal)
				throw new AppException( Localizer.GetString( ARCNString.NetTotalShouldBeCorrect, detailNetTotal, id));

			decimal tax1 = Convert.ToDecimal( head[ TAX_COL]);
			if( tax1 != detailTax)
				throw new AppException( Localizer.GetString( ARCNString.TaxShouldBeCorrect, detailTax, id));

			decimal extax = Convert.ToDecimal( head[ TOTAL2_COL]);
			decimal computedExTax = detailNetTotal - detailTax;
			if( extax != computedExTax)
				throw new AppException( Localizer.GetString( ARCNString.TotalShouldBeCorrect, computedExTax, id));
			
			//Check knocked off amount
			decimal knockOffAmount = decimal.Zero;
			DataTable knockOff = ds.Tables[ ARCNKNOCKOFF_TABLE];
			DataTable knockOffDtl = ds.Tables[ ARCNKNOCKOFFDETAIL_TABLE];
			int knockOffCount = 0;												

			bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);

			// Each live knock-off row must equal the sum of its detail rows, and each detail
			// amount must be above zero; the knock-off amounts are then summed for the header
			// KnockoffAmt check.
			foreach( DataRow ko in knockOff.Rows){

				if( ko.RowState != DataRowState.Deleted){

					knockOffCount ++;
					decimal koAmt = Convert.ToDecimal( ko[ KOAMOUNT_COL]);
					long koKey = Convert.ToInt64( ko[ KNOCKOFFKEY_COL]);
					// DataTable.Select with a filter returns only current rows, so deleted
					// knock-off details are left out of the sum.
					DataRow[] dtls = knockOffDtl.Select( KODTLKNOCKOFFKEY_COL + "=" + koKey);
					decimal amt = new decimal();
					amt = decimal.Zero;

					for(int i = 0; i < dtls.Length; i ++) {
						decimal dtlAmt = Convert.ToDecimal( dtls[ i][ KODTLAMOUNT_COL]);
						if( dtlAmt <= decimal.Zero)
							throw new AppException( Localizer.GetString( ARCNString.AmtARCNKODtlSmallerEqualZero, id));
						amt += dtlAmt;
					}
					if( amt != koAmt)
						throw new AppException( Localizer.GetString( ARCNString.AmtARCNKOShouldBe, koKey, amt, id));

					knockOffAmount += koAmt;
				}
			}

			// A cancelled credit note may not keep any live knock-off.
			if(cancelled && knockOffCount > 0)
				throw new AppException( Localizer.GetString( ARCNString.UnableHaveKOForCNCancelled, id));
			
			decimal computedKOAmt = Convert.ToDecimal( head[ KNOCKOFFAMT_COL]);
			if( computedKOAmt != knockOffAmount)
				throw new AppException( Localizer.GetString( ARCNString.KOAmtShouldBeCorrect, knockOffAmount, id));

			decimal refundAmt = Convert.ToDecimal( head[ REFUNDAMT_COL]);
			if( refundAmt != detailAmt)
				throw new AppException( Localizer.GetString( ARCNString.RefundAmtShouldBeCorrect, detailAmt, id));

			// Knock-offs may only use what is left after the refund: with NetTotal 100 and
			// RefundAmt 30, KnockoffAmt may be at most 70.
			if(computedKOAmt > netTotal - refundAmt)
				throw new AppException( Localizer.GetString( ARCNString.KOAmtLargerThanNetTotal, id));

			if( cancelled && refundAmt > 0)
				throw new AppException( Localizer.GetString( ARCNString.UnableCancelCNHasRefundAmt, id));

			// Once part of the note is refunded, the debtor, currency code and currency rate of an
			// existing header are locked.
			if( refundAmt > decimal.Zero && head.RowState == DataRowState.Modified ) {
				if(!head[DEBTORCODE_COL].Equals(head[DEBTORCODE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString(ARCNString.UnableChangeDebtorHasRefundAmt, id));

				if(!head[CURRENCYCODE_COL].Equals(head[CURRENCYCODE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString(ARCNString.UnableChangeCurrCodeHasRefundAmt, id));

				if(!head[CURRENCYRATE_COL].Equals(head[CURRENCYRATE_COL, DataRowVersion.Original]))
					throw new AppException(Localizer.GetString(ARCNString.UnableChangeCurrRateHasRefundAmt, id));
			}

			// Every loaded invoice and debit note must belong to the credit note's debtor,
			// compared by exact value of DebtorCode.
			DataTable AR = documents.Tables[ ARINVOICE_TABLE];
			DataTable DN = documents.Tables[ ARDN_TABLE];
			object debtorCode = head[ "DebtorCode"];
			foreach(  DataRow aRInv in AR.Rows) {
				if( !aRInv[ "DebtorCode"].Equals( debtorCode) )
					throw new AppException( Localizer.GetString( ARCNString.ARIVBelongsDifferentDebtor, aRInv[ "DocNo"], id));
			}
			foreach ( DataRow dn in DN.Rows) {
				if( !dn[ "DebtorCode"].Equals( debtorCode))
					throw new AppException( Localizer.GetString( ARCNString.ARDNBelongsDifferentDebtor, dn[ "DocNo"], id));
			}

			// A non-null RevalueRate marks a note that foreign currency revaluation has already
			// processed; its date, debtor, currency and rate are then locked against their
			// Original values.
			if( head[ "RevalueRate"] != DBNull.Value) {
				// This is a credit note that has been revalued before
				if( !head[ DOCDATE_COL].Equals( head[ DOCDATE_COL, DataRowVersion.Original]) ||
					!head[ DEBTORCODE_COL].Equals( head[ DEBTORCODE_COL, DataRowVersion.Original]) ||
					!head[ CURRENCYCODE_COL].Equals( head[ CURRENCYCODE_COL, DataRowVersion.Original]) ||
					!head[ CURRENCYRATE_COL].Equals( head[ CURRENCYRATE_COL, DataRowVersion.Original]) ) {
						throw new AppException( Localizer.GetString( ARCNString.UnableChangeARCNRevalued, id));
				}

				// For a revalued note, adding or deleting a line, or changing a line's project,
				// department, tax, amount or tax adjustment, is refused.
				foreach( DataRow dtl in detail.Rows) {
					bool hasProjOrTaxChanged = false;
					
					if( dtl.RowState == DataRowState.Added || dtl.RowState == DataRowState.Deleted)
						hasProjOrTaxChanged = true;
					else if( dtl.RowState == DataRowState.Modified)
						if( !dtl[ PROJNO_COL].Equals( dtl[ PROJNO_COL, DataRowVersion.Original]) ||
							!dtl[ DEPTNO_COL].Equals( dtl[ DEPTNO_COL, DataRowVersion.Original]) ||
							!dtl[ DTLTAX_COL].Equals( dtl[ DTLTAX_COL, DataRowVersion.Original]) ||
							!dtl[ AMOUNT_COL].Equals( dtl[ AMOUNT_COL, DataRowVersion.Original]) ||
							!dtl["TaxAdjustment"].Equals(dtl["TaxAdjustment", DataRowVersion.Original]))
							hasProjOrTaxChanged = true;

					if( hasProjOrTaxChanged)
						throw new AppException( Localizer.GetString( ARCNString.UnableChangeARCNRevalued, id));
				}
			}
			else {
			// Get last foreign currency revaluation date
            if (!isLocalCUrrency) {
                // A foreign-currency note that has not been revalued must be dated strictly after
                // the last revaluation date; a date on that day is also rejected.
                DateTime lastForeignCurrencyRevaluationDate = ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                if (docDate.CompareTo(lastForeignCurrencyRevaluationDate) <= 0)
					throw new AppException( Localizer.GetString( ARCNString.DocDateCantBeforeRevalueDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastForeignCurrencyRevaluationDate), id));
			}
			}
			
			// More checking on taxDate
			if( taxBaseCy == "MYR") {	
				// For the "MYR" tax base, the document date may not be after the tax date. When
				// the two dates differ, PostGL routes tax through a deferred account, so the
				// deferred output account (supply lines, "S") or the deferred input account (all
				// other lines) must be configured.
				if( docDate.CompareTo( taxDate) > 0)
					throw new AppException(Localizer.GetString(ARCNString.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(taxDate), id));

				if( docDate.CompareTo( taxDate) != 0) {
					CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSetting = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create( dbSetting );
					string deferredInputTaxAccNo = gstSetting.GetGSTSettingInString( CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DeferredInputTaxAccNo );
					string deferredOutputTaxAccNo = gstSetting.GetGSTSettingInString( CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo );

					foreach( DataRow dtl in detail.Rows ) {
						if( dtl.RowState != DataRowState.Deleted ) {
							if( dtl[ SUPPLYPURCHASE_COL].ToString() == "S" ){
								if( deferredOutputTaxAccNo.Length == 0 )
									throw new AppException( Localizer.GetString( ARCNString.EmptyDeferredOutputTaxAccount ) );
							}
							else {
								if( deferredInputTaxAccNo.Length == 0 )
									throw new AppException( Localizer.GetString( ARCNString.EmptyDeferredInputTaxAccount ) );
							}
						}
					}
				}
			}

			// With a refund present and NetTotal unchanged, the local net total may not change on
			// its own, which would happen through a rate edit.
			if( refundAmt > decimal.Zero && head.RowState == DataRowState.Modified && 
				head[ NETTOTAL_COL, DataRowVersion.Original].Equals( head[ NETTOTAL_COL]) &&
				!head[ LOCALNETTOTAL_COL, DataRowVersion.Original].Equals( head[ LOCALNETTOTAL_COL]) )
				throw new AppException( Localizer.GetString( ARCNString.UnableChangeLocalNetTotalHasRefundAmt, id));
		}

		/// <summary>
		/// Corrects the entity's rates in place instead of throwing, where CheckIntegrity would
		/// reject them. It still throws for an empty currency code, a code that differs from the
		/// debtor's, or a rate ≤ 0.
		/// </summary>
		protected void CheckCurrencyRate( ARCNEntity aCN, DBSetting dbSetting ){

			DBRegistry reg = DBRegistry.Create( dbSetting );
			string id = Localizer.GetString( ARCNString.ARCNID, aCN.DocKey );

			string currencyCode = aCN.CurrencyCode;
			decimal currencyRate = aCN.CurrencyRate;

			if( currencyCode.Length == 0 )
				throw new AppException( Localizer.GetString( ARCNString.EmptyCurrencyCode, id));

			string debtorCurrencyCode = GetDebtorCurrencyCode( aCN.DebtorCode );
			if( currencyCode != debtorCurrencyCode )
				throw new AppException( Localizer.GetString( ARCNString.CurrencyCodeMustFollowDebtorCurrency, id));

			if( currencyRate <= 0m)
				throw new AppException( Localizer.GetString( ARCNString.CurrencyRateSmallerEqualZero, id));

			// The local-currency fix runs first so the to-tax rate below copies the corrected
			// value: a local-currency note at rate 4.2 becomes 1, and with a local tax base its
			// to-tax rate then also becomes 1.
			if( currencyCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1m ) {
				aCN.CurrencyRate = 1m;
				currencyRate = 1m;
			}

			decimal toTaxCurrencyRate = aCN.ToTaxCurrencyRate;

			string taxBaseCy = reg.GetString( new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;

			// With a local tax base and different GST rates not allowed, the to-tax rate is copied
			// from the document rate; if the tax base currency is the document's own currency it
			// is set to 1 instead.
			if( taxBaseCy == myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && !reg.GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate() ) ) {
				aCN.ToTaxCurrencyRate = currencyRate;
				toTaxCurrencyRate = currencyRate;
			}

			if( taxBaseCy == currencyCode && toTaxCurrencyRate != 1m ) {
				aCN.ToTaxCurrencyRate = 1m;
				toTaxCurrencyRate = 1m;
			}
		}

		/// <summary>
		/// Sets each live line's ToAccountRate from the currency of its account. An account in the
		/// document currency gets 1; an account in the local currency gets the document rate, for
		/// example 4.1 for a USD note at 4.1. Accounts in any other currency, and lines with no
		/// account, keep the rate they have.
		/// </summary>
		protected void CheckToAccountRate( DBSetting dbSetting, DataSet ds )
		{
			DataRow aRInvoice = ds.Tables[ARCN_TABLE].Rows[0];
			string currencyCode = aRInvoice[ CURRENCYCODE_COL].ToString();
			decimal currencyRate = Convert.ToDecimal( aRInvoice[ CURRENCYRATE_COL] );

			DataTable accCurrencyTable = GetAccCurrency(dbSetting);

			foreach (DataRow dtl in ds.Tables[ARCNDTL_TABLE].Rows)
			{
				if (dtl.RowState != DataRowState.Deleted)
				{
					string accNo = dtl[ACCNO_COL].ToString();
					if (accNo.Length > 0)
					{
						string accCurrencyCode = "";
						// An account missing from the table gets an empty currency code, which
						// matches neither branch, so its rate is left as entered.
						DataRow accCurrency = accCurrencyTable.Rows.Find(accNo);
						if (accCurrency != null)
							accCurrencyCode = accCurrency[CURRENCYCODE_COL].ToString();

						decimal toAccRate = Convert.ToDecimal(dtl[TOACCOUNTRATE_COL]);
						if (accCurrencyCode == currencyCode)
						{
							if (toAccRate != 1m)
								dtl[TOACCOUNTRATE_COL] = 1m;
						}
						else if (accCurrencyCode == myGeneralSetting.LocalCurrencyCode)
						{
							if (toAccRate != currencyRate)
								dtl[TOACCOUNTRATE_COL] = currencyRate;
						}
					}
				}
			}
		}

		
        // This method must be called after defaultchecked input on ds because there must be
        // adding of new records to ds for partial payment detail record.
		protected void UpdateKnockOff( DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool bUseLastModified) {

			// The partial-payment table lists knock-off detail amounts from outside this DataSet;
			// ProcessKnockOff uses it only for rounding fixes, and only when it has columns.
			DataTable knockOffDetails = GetPartialPaymentKnockOffDetail( ds, documents, dbSetting);
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];
			DataTable knockOffs = ds.Tables[ ARCNKNOCKOFF_TABLE];
			DataTable knockOffDtls = ds.Tables[ ARCNKNOCKOFFDETAIL_TABLE];
			DataTable AR = documents.Tables[ ARINVOICE_TABLE];
			DataTable ARDtl = documents.Tables[ ARINVOICEDTL_TABLE];
			DataTable DN = documents.Tables[ ARDN_TABLE];
			DataTable DNDtl = documents.Tables[ ARDNDTL_TABLE];
			// Knock-off doc type "RI" is processed against the invoice tables and "RD" against the
			// debit note tables; rows of any other type are skipped.
			string arInvoice = "RI", dn = "RD";
			DateTime serverTime = dbSetting.GetServerTime();

			// Update pay amt of obj documents

			foreach( DataRow knockOff in knockOffs.Rows) {
				
				// Deleted knock-off rows can only be read through their Original version; they are
				// still processed so their amounts are taken back off the target document.
				long knockOffKey = Convert.ToInt64( knockOff[ KNOCKOFFKEY_COL, knockOff.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
				string docType = knockOff[ KNOCKOFFDOCTYPE_COL, knockOff.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
				long docKey =  Convert.ToInt64( knockOff[ KNOCKOFFDOCKEY_COL, knockOff.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
				
				if( docType == arInvoice)
					ProcessKnockOff( knockOffKey, docKey, AR, ARDtl, knockOff, knockOffDtls, knockOffDetails, userID, serverTime, bUseLastModified);
				else if( docType == dn)
					ProcessKnockOff( knockOffKey, docKey, DN, DNDtl, knockOff, knockOffDtls, knockOffDetails, userID, serverTime, bUseLastModified);
			}
			
			// UnappliedAmount and LocalUnappliedAmount of each live line are recomputed from the
			// posting split, which must be taken after the knock-off rows above have been
			// processed.
			bool includeTax = Convert.TextToBoolean( head[ INCLUSIVETAX_COL]);
			TaxType taxType = TaxType.Create( dbSetting );
			DataTable postingData = GetPostingData( ds, documents, taxType, dbSetting);
			foreach( DataRow dtl in ds.Tables[ ARCNDTL_TABLE].Rows) {
				if( dtl.RowState != DataRowState.Deleted) {
					// Calc remaining amount to be added with unapplied
					DataRow[] rows = postingData.Select( "CNDtlKey=" + dtl[ DTLKEY_COL]);
					// Posting rows with a null DtlKey are the unapplied parts of this line;
					// negative ones come from debit-style lines and are skipped.
					decimal unappliedAmount = decimal.Zero, localUnappliedAmount = decimal.Zero;

					for( int i = 0; i < rows.Length; i ++) {
						if( rows[ i][ DTLKEY_COL] == DBNull.Value) {
							decimal rowAmt = CYDETOR.Data.Convert.ToDecimal( rows[ i][ AMOUNT_COL] );
							if( rowAmt < 0 )
								continue;
							unappliedAmount += rowAmt;
							localUnappliedAmount += CYDETOR.Data.Convert.ToDecimal( rows[ i][ "LocalAmount"] );
                        }
                    }

					decimal amt = Convert.ToDecimal( dtl[ AMOUNT_COL]);
					if( amt >= 0) {   // Credit Note
						decimal tax = Convert.ToDecimal( dtl[ DTLTAX_COL]);
						if( includeTax)
							amt -= tax;

						decimal netAmount = Convert.ToDecimal( dtl[ NETAMOUNT_COL]);
						// For a credit line, the part of amount plus tax not covered by NetAmount
						// is taken off the unapplied sum. Example: amount 100, tax 6, NetAmount
						// 106 and 50 knocked off: the split gives unapplied rows 50 and 6,
						// remainingAmt is 100 + 6 − 106 = 0, so UnappliedAmount becomes 56.
						decimal remainingAmt = amt + tax - netAmount;
						// The local remainder is computed the same way from LocalSubTotal,
						// LocalTax and LocalNetAmount, which are already in local currency.
						decimal localRemainingAmt = Convert.ToDecimal( dtl[ LOCALSUBTOTAL_COL]) + Convert.ToDecimal( dtl[ DTLLOCALTAX_COL]) - Convert.ToDecimal( dtl[ LOCALNETAMOUNT_COL]);
						unappliedAmount -= remainingAmt;
						localUnappliedAmount -= localRemainingAmt;
					}

					// The values are compared before writing, so lines whose unapplied amounts did
					// not change are not written to.
					if( Convert.ToDecimal( dtl[ UNAPPLIEDAMOUNT_COL]) != unappliedAmount)
						dtl[ UNAPPLIEDAMOUNT_COL] = unappliedAmount;
					if( Convert.ToDecimal( dtl[ LOCALUNAPPLIEDAMOUNT_COL]) != localUnappliedAmount)
						dtl[ LOCALUNAPPLIEDAMOUNT_COL] = localUnappliedAmount;
				} 
			}

			// For a revalued note, local knock-off amounts use revaluation rates instead of the
			// posting split's local amounts. localNetTotal is the local net total before
			// revaluation gain/loss and is used for the rounding fix below.
			bool revalued = ( head[ "RevalueRate"] != DBNull.Value );
			decimal revalueRate = Convert.ToDecimal( head[ "RevalueRate"]);
			decimal localNetTotal = Convert.ToDecimal( head[ LOCALNETTOTAL_COL]) - Convert.ToDecimal( head[ "TotalRevalueGainLoss"]);
			ArrayList updateKnockOffDtlRows = new ArrayList();

			// Recomputes LocalCNAmt of each live knock-off detail from the posting rows whose
			// DtlKey is the knocked-off document line.
			foreach( DataRow row in knockOffDtls.Rows) {	// RCKO ARInvoice ARDN
				if( row.RowState != DataRowState.Deleted) {
					long koDtlKey = Convert.ToInt64( row[ KNOCKOFFDTLKEY_COL]);
					DataRow[] rows = postingData.Select( DTLKEY_COL + "=" + koDtlKey);
					decimal localCNAmt = decimal.Zero;

					for( int i = 0; i < rows.Length; i ++) {
						// Calculation should use rate of revalued date
						if( revalued) {
							//aRCN is revalued
							if( Convert.TextToBoolean( knockOffs.Select( KNOCKOFFKEY_COL + "=" + row[ KNOCKOFFKEY_COL])[0][ "Revalue"] ) ) {
                                // Looks up this note's revaluation lock for the knock-off key and
                                // returns the note's previous revaluation rate. No row means the
                                // amount was still outstanding on the revaluation date, so the
                                // posting split's local amount is used instead.
                                object rate = dbSetting.ExecuteScalar("SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", head[DOCKEY_COL], row[KNOCKOFFKEY_COL]);
								if( rate == null || rate == DBNull.Value) {
									// Cannot find corresponding id in FCRevalueLock. It's an outstanding amount at Revalued date
									// ie. It should knock off by local amount
									localCNAmt += Convert.ToDecimal( rows[ i][ "LocalAmount"]);
								}
								else {
                                    localCNAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i][AMOUNT_COL]) * Convert.ToDecimal(rate));
								}
							}
							else {
                                // A knock-off not flagged Revalue uses the note's current
                                // revaluation rate, for example 50.00 × 4.1 = 205.00, rounded by
                                // the currency decimal setting.
                                localCNAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i][AMOUNT_COL]) * revalueRate);
                            }
						}
						else {
							localCNAmt += Convert.ToDecimal( rows[ i][ "LocalAmount"]);
						}
					}

					if( Convert.ToDecimal( row[ LOCALCNAMT_COL] ) != localCNAmt )
						row[ LOCALCNAMT_COL] = localCNAmt;
					// A null LocalCNAmt is replaced with zero so the later sums and comparisons
					// never read DBNull.
					if( row[ LOCALCNAMT_COL] == DBNull.Value)
						row[ LOCALCNAMT_COL] = decimal.Zero;

					// Save updated dtl rows to adjust rounding issue later
					if( revalued)
						updateKnockOffDtlRows.Add( row );
				}
			}

			// To prevent rounding issue of actual localCNAmt
			if( revalued && Convert.ToDecimal( head[ KNOCKOFFAMT_COL]) == Convert.ToDecimal( head[ NETTOTAL_COL]) - Convert.ToDecimal( head[ REFUNDAMT_COL])) {
				// When the note is fully knocked off (KnockoffAmt = NetTotal − RefundAmt), the
				// last revalued detail row takes localNetTotal minus all the others, so the local
				// amounts add up exactly. With localNetTotal 100.00 and three rows of 33.33, the
				// last becomes 33.34.
				for( int i = 0; i < updateKnockOffDtlRows.Count - 1; i ++) {
					DataRow row = (DataRow) updateKnockOffDtlRows[ i];
					localNetTotal -= Convert.ToDecimal( row[ LOCALCNAMT_COL]);
				}

				if( updateKnockOffDtlRows.Count > 0 ) {
					DataRow row = (DataRow) updateKnockOffDtlRows[ updateKnockOffDtlRows.Count - 1];

					if( Convert.ToDecimal( row[ LOCALCNAMT_COL]) != localNetTotal )
						row[ LOCALCNAMT_COL] = localNetTotal;
					if( row[ LOCALCNAMT_COL] == DBNull.Value)
						row[ LOCALCNAMT_COL] = decimal.Zero;
				}
			}

			// RCDTL
			Hashtable knockOffDtlRow = new Hashtable();
			// Groups every knock-off detail row, deleted ones included, by knock-off key, so each
			// document's local payment can be adjusted by the net change of its rows.
			foreach( DataRow row in knockOffDtls.Rows) {
				long knockOffKey = Convert.ToInt64( row[ KNOCKOFFKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
				if( !knockOffDtlRow.Contains( knockOffKey))
					knockOffDtlRow[ knockOffKey] = new List<DataRow>() { row };
				else
					((List<DataRow>) knockOffDtlRow[ knockOffKey]).Add( row );
			}

			// For each knock-off, the local change is the current LocalCNAmt of added and modified
			// rows minus the Original LocalCNAmt of deleted and modified rows. Example: one row
			// edited from 40.00 to 45.00 gives +5.00, which is added to the document's
			// LocalPaymentAmt.
			foreach( DataRow row in knockOffs.Rows) {
				DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				long knockOffKey = Convert.ToInt64( row[ KNOCKOFFKEY_COL, version]);
				string docType = row[ KNOCKOFFDOCTYPE_COL, version].ToString();
				long docKey = Convert.ToInt64( row[ KNOCKOFFDOCKEY_COL, version]);

				DataRow knockOff = null;

				if( docType == arInvoice)
					knockOff = AR.Rows.Find( docKey);
				else if( docType == dn)
					knockOff = DN.Rows.Find( docKey);
				
				decimal localChange = decimal.Zero;
				if( knockOffDtlRow.Contains( knockOffKey)) {
					foreach( DataRow knockOffDetail in (List<DataRow>) knockOffDtlRow[ knockOffKey]) {
						if( knockOffDetail.RowState == DataRowState.Deleted || knockOffDetail.RowState == DataRowState.Modified) {
							localChange -= Convert.ToDecimal( knockOffDetail[ LOCALCNAMT_COL, DataRowVersion.Original]);
						}

						if( knockOffDetail.RowState == DataRowState.Added || knockOffDetail.RowState == DataRowState.Modified) {
							localChange += Convert.ToDecimal( knockOffDetail[ LOCALCNAMT_COL]);
						}
					}
				}

				if( localChange != decimal.Zero)
					knockOff[ XLOCALPAYMENTAMT_COL] = Convert.ToDecimal( knockOff[ XLOCALPAYMENTAMT_COL]) + localChange;
			}
		}

        /// <summary>
        /// Applies one knock-off row to its target document: it updates PaymentAmt and Outstanding
        /// on the document header and spreads the amount over the document lines in Seq order.
        /// Along the way it creates, resizes or deletes knock-off detail rows and keeps each
        /// document line's KnockOffAmount in step with them.
        /// </summary>
        private void ProcessKnockOff(long key, long docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow, DataTable KODetail, DataTable knockOffDetails, string userID, DateTime currentTime, bool bUseLastModified)
        {
            // The document row must already be loaded in DocMaster; NETTOTAL_COL works here
            // because the document table uses the same "NetTotal" column name.
            DataRow row = DocMaster.Rows.Find( docKey);
            decimal paymentAmt = Convert.ToDecimal( row[ XPAYMENTAMT_COL]);
            decimal netTotal =  Convert.ToDecimal( row[ NETTOTAL_COL]);
            decimal rate = Convert.ToDecimal( row[ XCURRENCYRATE_COL]);
            bool revalued = ( row[ "RevalueRate"] != DBNull.Value );
            decimal revalueRate = Convert.ToDecimal( row[ "RevalueRate"]);

            DataRowState rowState = koRow.RowState;
            // A deleted knock-off returns its Original amount to the document's outstanding
            // balance, and each of its detail rows is removed after its amount is taken off the
            // matching document line.
            if ( rowState == DataRowState.Deleted)
            {
                // for removing KO detail and deduct paymentAmt
                paymentAmt -= Convert.ToDecimal( koRow[ KOAMOUNT_COL, DataRowVersion.Original]);
                row[ XPAYMENTAMT_COL] = paymentAmt;
                row[ XOUTSTANDING_COL] = netTotal - paymentAmt;

                DataRow[] knockOffDtls = KODetail.Select( KODTLKNOCKOFFKEY_COL + "=" + key);
                for( int i = 0; i < knockOffDtls.Length; i ++)
                {
                    DataRow detailRow = DocDetail.Rows.Find( Convert.ToInt64( knockOffDtls[ i][ KNOCKOFFDTLKEY_COL]));
                    decimal amt = Convert.ToDecimal( knockOffDtls[ i][ KODTLAMOUNT_COL]);
                    decimal KOAmt = Convert.ToDecimal( detailRow[ XDTLKNOCKOFFAMOUNT_COL]);
                    detailRow[ XDTLKNOCKOFFAMOUNT_COL] = KOAmt - amt;

                    knockOffDtls[i].Delete();
                }
            }
            else if( rowState == DataRowState.Modified || rowState == DataRowState.Added)
            {
                decimal applyAmt = Convert.ToDecimal( koRow[ KOAMOUNT_COL]);
                decimal oldApplyAmt = rowState == DataRowState.Modified ? 
                    Convert.ToDecimal( koRow[ KOAMOUNT_COL, DataRowVersion.Original]) : decimal.Zero;

                // The new amount may use the outstanding balance plus what this knock-off already
                // held. Example: net 500, paid 300 of which 100 is this knock-off, so at most 300
                // may be applied; more throws PaymentOverflowException.
                if ( applyAmt > netTotal - paymentAmt + oldApplyAmt)
                    throw new CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException( row[ DOCNO_COL].ToString());

                //To calc KO Amount we need O/S amount.
                DataRow[] knockOffDtls = KODetail.Select( KODTLKNOCKOFFKEY_COL + "=" + key);

                // Starts with every existing detail row of this knock-off; rows matched to a
                // document line below are removed, and the leftovers are reversed and deleted
                // after the loop.
                ArrayList orphanKnockOffDetail = new ArrayList();
                for( int i = 0; i < knockOffDtls.Length; i ++)
                    orphanKnockOffDetail.Add( knockOffDtls[ i] );	// if cannot find record in invoice dtl with dtl key,

                decimal remainingKnockOffAmt = applyAmt;
                DataRow[] details = DocDetail.Select( DTLDOCKEY_COL + "=" + docKey);
                // An in-place bubble sort by Seq, since Select gives no guaranteed order; n passes
                // of adjacent swaps are enough to sort n lines.
                for( int j = 0; j <= details.Length - 1; j ++)
                {
                    for( int k = 0; k <= details.Length - 2; k ++ )
                    {
                        if( Convert.ToInt32( details[ k][ SEQ_COL]) > Convert.ToInt32( details[ k + 1][ SEQ_COL] ) )
                        {
                            DataRow temp = details[ k];
                            details[ k ] = details[ k + 1];
                            details[ k + 1 ] = temp;
                        }
                    }
                }

                for( int i = 0; i < details.Length; i ++)
                {
                    long detailKey = Convert.ToInt64( details[ i][ DTLKEY_COL]);
                    decimal netAmount = Convert.ToDecimal( details[ i][ NETAMOUNT_COL]);
                    decimal KOAmt = Convert.ToDecimal( details[ i][ XDTLKNOCKOFFAMOUNT_COL]);
                    decimal availableAmt;
                    DataRow[] KORows = KODetail.Select( KNOCKOFFDTLKEY_COL + "=" + detailKey);
                    DataRow arKnockOffDetail = null;
                    bool fullUsedUp = false;

                    // A document line with no detail row for this knock-off gets min(remaining,
                    // NetAmount − KnockOffAmount). Example: 150 remaining on a line with net 100
                    // of which 30 is already knocked off gives 70, leaving 80 for later lines; a
                    // line with nothing free is skipped.
                    if( KORows.Length == 0)
                    {
                        // New KO detail record
                        availableAmt = remainingKnockOffAmt > (netAmount - KOAmt) 
                            ? (netAmount - KOAmt) : remainingKnockOffAmt;

                        if (availableAmt == decimal.Zero)
                        {
                            continue;
                        }

                        arKnockOffDetail = KODetail.NewRow();
                        arKnockOffDetail[ KODTLKNOCKOFFKEY_COL] = key;
                        arKnockOffDetail[ KNOCKOFFDTLKEY_COL] = detailKey;
                        arKnockOffDetail[ KODTLAMOUNT_COL] = availableAmt;

                        // The local invoice amount uses the document's revaluation rate if it has
                        // one, otherwise its currency rate, rounded by the currency decimal
                        // setting.
                        if( revalued)
                            arKnockOffDetail[ LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(availableAmt * revalueRate);
                        else
                            arKnockOffDetail[ LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(availableAmt * rate);
                        
                        KODetail.Rows.Add( arKnockOffDetail);
                        details[ i][ XDTLKNOCKOFFAMOUNT_COL] = KOAmt + availableAmt;
                        // fullUsedUp marks the knock-off that exhausts the line, so it can absorb
                        // the line's local rounding difference below.
                        if( ( KOAmt + availableAmt) == netAmount)
                            fullUsedUp = true;
                    }
                    else
                    {
                        // New and old k/o details
                        arKnockOffDetail = KORows[ 0];
                        // An existing detail row's own current amount is added back to the line's
                        // free capacity before the new share is worked out, so resizing a row
                        // never counts it twice.
                        decimal rowAvailableAmt = Convert.ToDecimal( arKnockOffDetail[ KODTLAMOUNT_COL]);
                        availableAmt = remainingKnockOffAmt > (netAmount - KOAmt + rowAvailableAmt) 
                            ? (netAmount - KOAmt + rowAvailableAmt) : remainingKnockOffAmt;

                        if (availableAmt == decimal.Zero)
                        {
                            continue;
                        }

                        arKnockOffDetail[ KODTLAMOUNT_COL] = availableAmt;

                        if (rowAvailableAmt != availableAmt)
                        {
                            // if no change, new rounding calculation (new rounding method or new foreign currency rate) will not be applied
                            // because existing detail rows will use the original rounding value if there are no changes
                            if (revalued)
                                arKnockOffDetail[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(availableAmt * revalueRate);
                            else
                                arKnockOffDetail[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(availableAmt * rate);
                        }

                        // The line's KnockOffAmount swaps the row's old amount for the new one;
                        // fullUsedUp is only set when the amount actually changed, so an unchanged
                        // row keeps its stored local amount.
                        details[ i][ XDTLKNOCKOFFAMOUNT_COL] = KOAmt - rowAvailableAmt + availableAmt;
                        if( ( ( KOAmt - rowAvailableAmt) + availableAmt ) == netAmount && rowAvailableAmt != availableAmt)
                            fullUsedUp = true;

                        orphanKnockOffDetail.Remove( arKnockOffDetail);
                    }
						
                    // The applied share is taken off what is still to be spread; it must reach
                    // zero, or NotEnoughDtlToKO is thrown after the loop.
                    remainingKnockOffAmt -= availableAmt;
                    if ( fullUsedUp )
                    {
                        // For a revalued document, the fix only runs on the last line with a
                        // positive NetAmount and only when this knock-off makes the document fully
                        // paid. The local amount is the revalued total (LocalNetTotal +
                        // TotalRevalueGainLoss) less the partial-payment local amounts and less
                        // every other line's rounded net at the revaluation rate.
                        if ( revalued)
                        {
                            //Fix rounding difference issue
                            int lastActiveDetailIndex = 0;
                            for ( int c = details.Length - 1 ; c >= 0 ; c -- )
                            {
                                if ( Convert.ToDecimal( details[ c][ NETAMOUNT_COL]) > 0 )
                                {
                                    lastActiveDetailIndex = c;
                                    break;
                                }
                            }

                            if ( i == lastActiveDetailIndex &&
                                 netTotal == (paymentAmt - oldApplyAmt + applyAmt) )
                            {
                                decimal localAmount = Convert.ToDecimal( row[ LOCALNETTOTAL_COL]) + Convert.ToDecimal( row[ "TotalRevalueGainLoss"]);

                                for ( int r = 0; r < details.Length; r ++ ) 
                                {
                                    decimal detailNetAmount = Convert.ToDecimal( details[ r][ NETAMOUNT_COL]);
									
                                    // An empty partial-payment table has no columns, and a filter
                                    // on a missing column cannot be evaluated, so the lookup is
                                    // skipped.
                                    if ( knockOffDetails.Columns.Count > 0 ) 
                                    {
                                        DataRow[] knockOffDtlRows = knockOffDetails.Select( KNOCKOFFDTLKEY_COL + "=" + Convert.ToInt64( details[ r][ DTLKEY_COL]));
                                        for(int knockOffDtlIndex = 0; knockOffDtlIndex < knockOffDtlRows.Length; knockOffDtlIndex ++)
                                        {
                                            localAmount -= Convert.ToDecimal( knockOffDtlRows[ knockOffDtlIndex][ LOCALINVOICEAMT_COL]);
                                            detailNetAmount -= Convert.ToDecimal( knockOffDtlRows[ knockOffDtlIndex][ KODTLAMOUNT_COL]);
                                        }
                                    }
										
                                    if ( i != r )
                                    {
                                        localAmount -= myDecimalSetting.RoundCurrency(detailNetAmount * revalueRate);
                                    }
                                }
                                arKnockOffDetail[ LOCALINVOICEAMT_COL] = localAmount;
                            }
                        }
                        else
                        {
                            // For a document that is not revalued, the knock-off that exhausts a
                            // line gets the line's LocalNetAmount less the local amounts the
                            // partial-payment table lists for that line.
                            decimal localAmount = Convert.ToDecimal( details[ i][ LOCALNETAMOUNT_COL]);
							
                            if ( knockOffDetails.Columns.Count > 0 ) 
                            {
                                DataRow[] knockOffDtlRows = knockOffDetails.Select( KNOCKOFFDTLKEY_COL + "=" + detailKey);
                                for(int knockOffDtlIndex = 0; knockOffDtlIndex < knockOffDtlRows.Length; knockOffDtlIndex ++)
                                {
                                    localAmount -= Convert.ToDecimal( knockOffDtlRows[ knockOffDtlIndex][ LOCALINVOICEAMT_COL]);
                                }	
                            }
								
                            arKnockOffDetail[ LOCALINVOICEAMT_COL] = localAmount;
                        }
                    }
                }

                //Cater if remainingKnockOffAmt cannot be apply. Assume invoice1 have two detail. Amount in the detail exceed the KO amount
                //If only detail 1 is full apply, and user is trying default check on Invoice 2. Since detail 1 is already full used, the remainingKnockOffAmt is not 0. Eventually cause
                //exception where invoice not yet apply fully.
                for ( int i = 0; i < orphanKnockOffDetail.Count; i ++)
                {
                    // Each leftover row no longer matches any share of the amount; its amount is
                    // taken off the document line's KnockOffAmount before the row is deleted.
                    DataRow orphanKnockOff = (DataRow)orphanKnockOffDetail[ i];
                    long knockOffDetailKey = Convert.ToInt64( orphanKnockOff[ KNOCKOFFDTLKEY_COL]);
                    DataRow knockOffDetail = DocDetail.Rows.Find( knockOffDetailKey );

                    decimal knockOffAmount = Convert.ToDecimal( knockOffDetail[ XDTLKNOCKOFFAMOUNT_COL]);
                    knockOffDetail[ XDTLKNOCKOFFAMOUNT_COL ] = knockOffAmount - Convert.ToDecimal( orphanKnockOff[ KODTLAMOUNT_COL] );

                    orphanKnockOff.Delete();

                }

                if ( remainingKnockOffAmt != decimal.Zero ) 
                    throw new AppException( Localizer.GetString( ARCNString.NotEnoughDtlToKO, DocDetail)); 

                // PaymentAmt swaps the old amount for the new one. Example: paid 300, old 100, new
                // 150 gives 350, and Outstanding becomes NetTotal − 350.
                paymentAmt = paymentAmt - oldApplyAmt + applyAmt;
                row[ XPAYMENTAMT_COL] = paymentAmt;
                row[ XOUTSTANDING_COL] = (netTotal - paymentAmt);
            }
        }

		/// <summary>
		/// Fills or checks the gain/loss date of every live knock-off and collects the ones with a
		/// foreign exchange gain or loss for the GetGainLossDate handler. It reads LocalCNAmt and
		/// LocalInvoiceAmt, so those must already be set. Returns false only when the handler
		/// cancels; otherwise it returns true after copying the handler's project and department
		/// edits back.
		/// </summary>
		protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting) {
			// Scratch table handed to the event handler, one row per knock-off that shows a gain
			// or loss (or every knock-off when the registry option asks for it).
			DataTable transTable = new DataTable();
			transTable.Columns.Add( "Type", typeof( string));
			transTable.Columns.Add( "DocKey", typeof( long));
			transTable.Columns.Add( "DocDate", typeof( DateTime));
			transTable.Columns.Add( "DocNo", typeof( string));
			transTable.Columns.Add( "OrgAmt", typeof( decimal));
			transTable.Columns.Add( XOUTSTANDING_COL, typeof( decimal));
			transTable.Columns.Add( "PaidAmt", typeof( decimal));
			transTable.Columns.Add( "GainLossAmt", typeof( decimal));
			transTable.Columns.Add( PROJNO_COL, typeof( string));
			transTable.Columns.Add( DEPTNO_COL, typeof( string));
			transTable.Columns.Add( "UseProjDept", typeof( string));

			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];
			DateTime docDate = Convert.ToDateTime( head[ DOCDATE_COL]);
			
			string arInvoice = "RI", dn = "RD";
			DataRow koDocument;
			DateTime koTransDate, minTransDate;

			// When this registry flag is on, a gain/loss date the user entered must be on or after
			// both the credit note date and the knocked-off document's date.
			bool mustBeGreaterThanPaymentDate = DBRegistry.Create( dbSetting ).GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate() );

			// Getting gain / loss date by default checked
			string type;
			foreach( DataRow row in ds.Tables[ARCNKNOCKOFF_TABLE].Rows) {
				if( row.RowState != DataRowState.Deleted ) {
					DataRow[] rows = ds.Tables[ARCNKNOCKOFFDETAIL_TABLE].Select( KODTLKNOCKOFFKEY_COL + "=" + row[KNOCKOFFKEY_COL]);
					type = row[ KNOCKOFFDOCTYPE_COL].ToString();
					long key = Convert.ToInt64( row[ KNOCKOFFDOCKEY_COL]);

					DataTable curDT = null;
					if( type == arInvoice)
						curDT = documents.Tables[ ARINVOICE_TABLE];
					else if( type == dn)
						curDT = documents.Tables[ ARDN_TABLE];

					koDocument = curDT.Rows.Find( key);
					koTransDate = Convert.ToDateTime( koDocument[ DOCDATE_COL]);
					// The default date is the later of the document date and the credit note date;
					// the variable name is used as it stands.
					minTransDate = koTransDate.CompareTo( docDate) > 0 ? koTransDate : docDate;

					// A default date after the fiscal year start but before the actual data start
					// is moved forward to the actual data start, as PostGL also does.
					if( minTransDate.CompareTo( ActualDataStartPeriod.Date) < 0 && minTransDate.CompareTo( FiscalYearStartPeriod.Date) >= 0 )
						minTransDate = ActualDataStartPeriod.Date;

					// Gain / Loss Date auto fill
					if (row[GAINLOSSDATE_COL] == DBNull.Value) {
						row[GAINLOSSDATE_COL] = minTransDate;
					}
					// Gain / Loss Date validation
					else if (mustBeGreaterThanPaymentDate) {
						DateTime gainLossDate = Convert.ToDateTime(row[GAINLOSSDATE_COL]);
						if (gainLossDate.CompareTo(docDate) < 0 || gainLossDate.CompareTo(koTransDate) < 0)
							throw new AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
					}

					// The gain/loss date, whether filled in or entered, must pass the fiscal year
					// transaction date check.
					myFiscalYear.CheckTransactionDate( Convert.ToDateTime( row[ GAINLOSSDATE_COL]), ARCN_TABLE, dbSetting, false );

					bool needToShowKnockOffDateForm = false;
					bool needToShowKnockOffDateFormByOption = CYDETOR.Data.DBRegistry.Create( dbSetting ).GetBoolean( new CYDETOR.TelroNex.RegistryID.Misc.AlwaysAskForProjectDeptWhenKnockOff() );
					decimal totalGainLoss = decimal.Zero;
					for( int i = 0; i < rows.Length; i ++) {
						decimal cnLocalAmount = Convert.ToDecimal( rows[i][ LOCALCNAMT_COL]);
						decimal invoiceLocalAmount = Convert.ToDecimal( rows[ i][ LOCALINVOICEAMT_COL]);
						// Gain/loss is local credit note amount minus local invoice amount, for
						// example 412.00 − 405.00 = 7.00 gain; a negative result is a loss.
						decimal gainLoss = cnLocalAmount - invoiceLocalAmount;
						if( gainLoss != decimal.Zero) {
							totalGainLoss += gainLoss;
							needToShowKnockOffDateForm = true;
						}
					}
					
					if( needToShowKnockOffDateForm || needToShowKnockOffDateFormByOption ) {
						// A null UseProjDept is defaulted to "F", meaning the gain/loss uses the
						// project and department of the document lines.
						if (row["UseProjDept"] == DBNull.Value)
							row["UseProjDept"] = "F";

						DataRow transRow = transTable.NewRow();
						transRow[ "Type"] = type;
						transRow[ "DocKey"] = key;
						transRow[ DOCDATE_COL] = koTransDate;
						transRow[ "DocNo"] = koDocument[ DOCNO_COL].ToString();
						transRow[ "OrgAmt"] = Convert.ToDecimal( koDocument[ NETTOTAL_COL]);
						transRow[ XOUTSTANDING_COL] = Convert.ToDecimal( koDocument[ XOUTSTANDING_COL]);
						transRow[ "PaidAmt"] = Convert.ToDecimal( row[ KOAMOUNT_COL]);
						transRow[ "GainLossAmt"] = totalGainLoss;
						transRow[ PROJNO_COL] = row[ PROJNO_COL];
						transRow[ DEPTNO_COL] = row[ DEPTNO_COL];
						transRow[ "UseProjDept"] = row["UseProjDept"];
						transTable.Rows.Add( transRow);
					}
					else {	// Gain Loss is 0
						// Without gain/loss, and without the registry option asking for every
						// knock-off, any project and department override on the knock-off is
						// cleared.
						row[ PROJNO_COL] = DBNull.Value;
						row[ DEPTNO_COL] = DBNull.Value;
						row[ "UseProjDept"] = "F";
					}
				}
			}

			// Tools to edit Gain Loss Date
			if( transTable.Rows.Count > 0) {
				// Accepting changes first makes every handler edit appear as Modified with the
				// earlier value kept as Original, which the copy-back loop compares against.
				transTable.AcceptChanges();

                ARCNGetGainLossEventArgs eventArgs = new ARCNGetGainLossEventArgs(transTable);
                OnGetGainLossDate(eventArgs);
                if (eventArgs.Cancel)
					return false;
				
				// get the rows with changes
				foreach( DataRow row in transTable.Rows) {
					if(row.RowState == DataRowState.Modified) {
						if(!row[ PROJNO_COL].Equals( row[ PROJNO_COL, DataRowVersion.Original])) {
							// Edits are copied to the first knock-off row whose document key
							// matches the trans row's DocKey.
							ds.Tables[ ARCNKNOCKOFF_TABLE].Select( KNOCKOFFDOCKEY_COL + "=" + row[ "DocKey"])[0][ PROJNO_COL] = row[ PROJNO_COL];
						}

						if(!row[ DEPTNO_COL].Equals( row[ DEPTNO_COL, DataRowVersion.Original])) {
							ds.Tables[ ARCNKNOCKOFF_TABLE].Select( KNOCKOFFDOCKEY_COL + "=" + row[ "DocKey"])[0][ DEPTNO_COL] = row[ DEPTNO_COL];
						}

						if(!row[ "UseProjDept"].Equals( row[ "UseProjDept", DataRowVersion.Original])) {
							ds.Tables[ ARCNKNOCKOFF_TABLE].Select( KNOCKOFFDOCKEY_COL + "=" + row[ "DocKey"])[0][ "UseProjDept"] = row[ "UseProjDept"];
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Rebuilds the opening balance record of this credit note for the period containing
		/// endDate. It posts gain/loss whose date is on or before endDate, then the credit note
		/// amounts split by GetPostingData, all against the debtor account. A cancelled note
		/// returns before anything is written.
		/// </summary>
		protected void PostOBTrans( DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate )
		{
			string docType = "RC";
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];

            OBTransCommand obCommand = OBTransCommand.Create( dbSetting, new Period( endDate).PeriodNo );

			// The cancelled check comes before AddReplace, so a cancelled note leaves the existing
			// opening balance record for the period as it is.
			if( Convert.TextToBoolean( head[ CANCELLED_COL] ) )
				return;

            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(head[DOCKEY_COL]));
			string debtorAC = head[ DEBTORCODE_COL].ToString();

			string arInvoice = "RI", dn = "RD";
			DataTable target; 
			// Post gain loss to GLTrans
			foreach( DataRow row in ds.Tables[ARCNKNOCKOFF_TABLE].Rows) {
				if( row.RowState != DataRowState.Deleted ) {
					DataRow[] rows = ds.Tables[ARCNKNOCKOFFDETAIL_TABLE].Select( KODTLKNOCKOFFKEY_COL + "=" + row[ KNOCKOFFKEY_COL]);
					string type = row[ KNOCKOFFDOCTYPE_COL].ToString();

					target = null;
					if( type == arInvoice)
						target = documents.Tables[ ARINVOICEDTL_TABLE];
					else if( type == dn)
						target = documents.Tables[ ARDNDTL_TABLE];

					object transDate = row[ GAINLOSSDATE_COL];

					if( transDate != DBNull.Value) {
						DateTime dt = Convert.ToDateTime( transDate);

						// Gain/loss dated after endDate is left out of this period's opening
						// balance.
						if( dt.CompareTo( endDate ) <= 0) {
							
							// Post all gain loss from GLMast/Debtor to DebtorAC one line per invoice
							for( int i = 0; i < rows.Length; i ++) {
								decimal cnLocalAmount = Convert.ToDecimal( rows[i][ LOCALCNAMT_COL]);
								decimal invoiceLocalAmount = Convert.ToDecimal( rows[ i][ LOCALINVOICEAMT_COL]);
								decimal gainLoss = cnLocalAmount - invoiceLocalAmount;
								if( gainLoss != decimal.Zero) {
									object projNo = target.Rows.Find( rows[ i][ KNOCKOFFDTLKEY_COL ])[ PROJNO_COL ];
									object deptNo = target.Rows.Find( rows[ i][ KNOCKOFFDTLKEY_COL ])[ DEPTNO_COL ];

									// When the knock-off's UseProjDept is "T", its own project and
									// department replace those of the document line.
									if( row[ "UseProjDept"].ToString() == "T" ) {
										projNo = row[ PROJNO_COL];
										deptNo = row[ DEPTNO_COL];
									}

                                    obTrans.Add(debtorAC, projNo, deptNo, decimal.Zero, gainLoss);
								}
							}
						}
					}
				}
			}

			bool includeTax = Convert.TextToBoolean( head[ INCLUSIVETAX_COL]);
			TaxType taxType = TaxType.Create( dbSetting );
			DataTable postingData = GetPostingData( ds, documents, taxType, dbSetting);
			// Lines in Seq order take whole posting rows in turn until their amount reaches zero;
			// each row used is set to zero so later lines cannot use it again. The same is then
			// done for the tax.
			DataView dtlView = new DataView( ds.Tables[ ARCNDTL_TABLE]);
			dtlView.Sort = SEQ_COL;
			foreach( DataRowView row in dtlView) {
				string taxCode = row[ TAXTYPE_COL].ToString();
				decimal amt = Convert.ToDecimal( row[ AMOUNT_COL]);
				decimal tax = Convert.ToDecimal( row[ DTLTAX_COL]);

				if( includeTax)
					amt -= tax;

				foreach( DataRow data in postingData.Rows ) {
					if( amt == decimal.Zero)
						break;
					decimal rowAmt = Convert.ToDecimal( data[ AMOUNT_COL]);
					decimal rowLocalAmt = Convert.ToDecimal( data[ "LocalAmount"]);
					if( rowAmt == decimal.Zero )
						continue;

                    // Credit note amounts go in as negative debtor balances in both document and
                    // local currency.
                    obTrans.Add( debtorAC, data[ "ProjNo"], data[ "DeptNo"], -rowAmt, -rowLocalAmt);
					data[ AMOUNT_COL] = decimal.Zero;
					amt -= rowAmt;
				}

				if( taxCode.Length > 0 ) {
					foreach( DataRow data in postingData.Rows ) {
						if( tax== decimal.Zero)
							break;
						decimal rowAmt = Convert.ToDecimal( data[ AMOUNT_COL]);
						decimal rowLocalAmt = Convert.ToDecimal( data[ "LocalAmount"]);
						if( rowAmt == decimal.Zero )
							continue;

                        obTrans.Add(debtorAC, data[ "ProjNo"], data[ "DeptNo"], -rowAmt, -rowLocalAmt);
						data[ AMOUNT_COL] = decimal.Zero;
						tax -= rowAmt;
					}
				}
			}

			obCommand.AddReplace( obTrans);
		}

        /// <summary>
        /// Gives the header a GL transaction id from the registry counter on first use and returns
        /// the stored id afterwards. A deleted header returns 0.
        /// </summary>
        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
        {
			DataRow head = ds.Tables[ARCN_TABLE].Rows[0];

			if (head.RowState == DataRowState.Deleted)
				return 0;

			if (head[GLTRXID_COL] == DBNull.Value)
				head[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());

			return Convert.ToInt64(head[GLTRXID_COL]);
        }

		/// <summary>
		/// Saves a compressed snapshot of the whole DataSet in GLTrxIDTrash with the header's GL
		/// transaction id, doc type "RC" and the login user. Nothing is written during year-end
		/// closing or when the header has no id, and any failure is only written to the error log,
		/// so the save that calls this carries on.
		/// </summary>
		protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
		{
			if (YearEndClosing) return;
			DataRow head = ds.Tables[ARCN_TABLE].Rows[0];

			try
			{
				if (head[GLTRXID_COL] != DBNull.Value)
					dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)", Convert.ToInt64(head[GLTRXID_COL]), myUserAuthentication.LoginUserID, "RC", Convert.ToInt64(head[DOCKEY_COL]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");	// Compress
            }
			catch (Exception ex)
			{
				ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), head[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
            }
        }

		/// <summary>
		/// For 031's FormRecompressGLTransactionIDTrash: a GLTrxIDTrash.SourceData kept in this
		/// class's uncompressed form (XML), read back, and a data set compressed the way
		/// PostGLTrxIDTrash stores it (Compressed = 'T').
		/// </summary>
		internal DataSet ReadUncompressedGLTrxIDTrashData(byte[] data) { return DeserializeGLTrxIDTrashData(data); }
		/// <summary>
		/// Internal wrappers that expose the private serialisation routines to other code in the
		/// assembly, covering both the plain XML form and the zipped form.
		/// </summary>
		internal byte[] CompressGLTrxIDTrashSourceData(DataSet ds) { return SerializeGLTrxIDTrashSourceDataViaMemory(ds); }
		internal DataSet ReadCompressedGLTrxIDTrashData(byte[] data) { return DeserializeGLTrxIDTrashSourceDataViaMemory(data); }

		/// <summary>
		/// Serialize DataSet to byte[] to be stored in GLTrxIDTrash.SourceData
		/// </summary>
		/// <param name="ds">DataSet</param>
		/// <returns>byte[]</returns>
		protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
		{
			MemoryStream w = new MemoryStream();
			// The schema is written with the data so column types and keys come back the same when
			// the XML is read again.
			ds.WriteXml(w, XmlWriteMode.WriteSchema);
			return w.ToArray();
		}

		/// <summary>
		/// Compress Serialized DataSet to be stored in SQL Table -- GLTrxIDTrash.SourceData
		/// </summary>
		/// <param name="ds">DataSet</param>
		/// <returns>compressed serialized DataSet</returns>
		protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
		{
			// Writes the DataSet as XML with schema, then stores those bytes as one zip entry
			// named "data"; DeserializeGLTrxIDTrashSourceDataViaMemory reads back the first entry
			// only.
			int bufferSize = 10240;
			byte[] bufferOut = null;

			// To DataSet and serialize to MemoryStream bufferOut
			using (MemoryStream stream = new MemoryStream())
			{
				ds.WriteXml(stream, XmlWriteMode.WriteSchema);
				bufferOut = stream.ToArray();
				stream.Close();
			}

			// after Serialized DataSet compress
			MemoryStream outputStream = new MemoryStream();
			using (MemoryStream streamIn = new MemoryStream(bufferOut))
			{
				using (ZipOutputStream streamOut = new ZipOutputStream(outputStream))
				{
					// Compress a MemoryStream
					ZipEntry entry = new ZipEntry("data");
					entry.Size = streamIn.Length;
					streamOut.PutNextEntry(entry);

					// Write it to the zip stream
					byte[] buffer = new byte[bufferSize];
					// The first read is written before the loop; the loop then keeps copying
					// 10240-byte blocks until the total read reaches the stream length.
					int bytesRead = streamIn.Read(buffer, 0, buffer.Length);
					streamOut.Write(buffer, 0, bytesRead);
					while (bytesRead < streamIn.Length)
					{
						int count = streamIn.Read(buffer, 0, buffer.Length);
						streamOut.Write(buffer, 0, count);
						bytesRead += count;
					}

					streamOut.Close();
				}
				streamIn.Close();
			}
			return outputStream.GetBuffer();
		}

		/// <summary>
		/// Deserialize binary data to be DataSet object
		/// </summary>
		/// <param name="data">byte[]</param>
		/// <returns>DataSet</returns>
		protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
		{
			DataSet ds = new DataSet();
			byte[] bufferOut = data;
			// An empty array gives an empty DataSet instead of an XML read error.
			if (bufferOut.Length > 0)
			{
				MemoryStream streamIn = new MemoryStream(bufferOut);
				ds.ReadXml(streamIn);
			}

			return ds;
		}

		/// <summary>
		/// Decompress compressed serialized DataSet
		/// </summary>
		/// <param name="data">compressed serialized DataSet</param>
		/// <returns>DataSet</returns>
		protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
		{
			DataSet ds = new DataSet();
			byte[] bufferOut = data;
			if (bufferOut.Length > 0)
			{
				// Unzip compressed input
				MemoryStream streamIn = new MemoryStream(bufferOut);
				int bufferSize = 10240, bytesRead;

				byte[] bufferOutUnZip;
				using (ZipInputStream inputStream = new ZipInputStream(streamIn))
				{
					// The call positions the stream on the first zip entry; its result is not
					// needed because only one entry is ever written.
					inputStream.GetNextEntry();	// skip the header
					using (MemoryStream strm = new MemoryStream())
					{
						byte[] buff = new byte[bufferSize];
						// Unzipped bytes are copied block by block until Read returns 0, then
						// parsed as XML from a fresh stream.
						while ((bytesRead = inputStream.Read(buff, 0, buff.Length)) > 0)
							strm.Write(buff, 0, bytesRead);

						bufferOutUnZip = strm.ToArray();
						strm.Close();
					}
                    using (MemoryStream stream = new MemoryStream(bufferOutUnZip))
                    {
                        ds.ReadXml(stream);
                        stream.Close();
                    }
					inputStream.Close();
				}
			}
			return ds;
		}

        /// <summary>
        /// Builds the general ledger and opening balance entries of a credit note and returns the
        /// GL entries; with post false nothing is stored. A deleted note or one just cancelled has
        /// its existing entries removed, and a cancelled note returns null. Otherwise entries are
        /// built for gain/loss, for the amounts split by GetPostingData and for tax, each split at
        /// the fiscal year and actual data boundaries.
        /// </summary>
        protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post)
        {
			string docType = "RC";
			DataRow head = ds.Tables[ARCN_TABLE].Rows[0];
			GLTransCommand glTransCommand = GLTransCommand.Create(dbSetting);
            // The opening balance record is for the fiscal year's first period.
            OBTransCommand obCommand = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

			// For a deleted header, entries are removed only if it was not already cancelled,
			// because cancelling removed them then. Year-end closing leaves the GL entries alone
			// but still removes the opening balance record.
			if( head.RowState == DataRowState.Deleted) {
				// Remove From GLTrans
				if( !Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]))
				{
					if (!YearEndClosing)
						glTransCommand.Remove( docType, Convert.ToInt64( head[ DOCKEY_COL, DataRowVersion.Original]));
					obCommand.Remove(docType, Convert.ToInt64(head[DOCKEY_COL, DataRowVersion.Original]));
				}

				return null;
			}

			if( head.RowState == DataRowState.Modified ) {
				bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);
				bool cancelledB4 = Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]);
				// The test is true when the cancelled flag changed; if it changed to cancelled,
				// the entries are removed and nothing is reposted.
				if( !cancelled == cancelledB4 ) {
					if( cancelled ) {
						// Remove entries
						glTransCommand.Remove( docType, Convert.ToInt64( head[ DOCKEY_COL ]));
						obCommand.Remove(docType, Convert.ToInt64(head[DOCKEY_COL, DataRowVersion.Original]));
						return null;
					}
				}
			}

			// Cancelled credit note cannot have k/o
			if( Convert.TextToBoolean( head[ CANCELLED_COL] ) )
				return null;

			GLTrans glTrans = new GLTrans(docType, Convert.ToInt64(head[DOCKEY_COL]), Convert.ToInt64(head[GLTRXID_COL]), dbSetting);
            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(head[DOCKEY_COL]));
			string ref2 = head[REFNO2_COL].ToString();
			string debtorAC = head[ DEBTORCODE_COL].ToString();
			string gainAccount = "", lossAccount = "", gainLossJournalType = "";
			GetGainLossAccData( debtorAC, out gainAccount, out lossAccount, out gainLossJournalType);
			string docNo = head[ DOCNO_COL].ToString();
			DateTime docDate = Convert.ToDateTime(head[DOCDATE_COL]);
			// Dates before the fiscal year start go to the opening balance.
			// belowActualDataStartPeriod is true when the document date is on or after the actual
			// data start, and gates the GL entries for amounts; the name is used as it stands.
			bool belowFiscalYearStartPeriod = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
			bool belowActualDataStartPeriod = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;

			string arInvoice = "RI", dn = "RD";
			// The first entry key comes from NewDEKey(); glKey2 starts one below it and is
			// increased before each entry pair. At the end, NewDEKey(count) reserves the extra
			// keys used: three pairs use keys 1000 to 1002, so NewDEKey(2) is called.
			long glKey = glTrans.NewDEKey();
			long glKey2 = glKey - 1L;
			
			// Post gain loss to GLTrans
			foreach( DataRow row in ds.Tables[ARCNKNOCKOFF_TABLE].Rows) {
				if( row.RowState != DataRowState.Deleted ) {
					DataRow[] rows = ds.Tables[ARCNKNOCKOFFDETAIL_TABLE].Select( KODTLKNOCKOFFKEY_COL + "=" + row[ KNOCKOFFKEY_COL]);
					string type = row[ KNOCKOFFDOCTYPE_COL].ToString();

					DataTable target = null;
					if( type == arInvoice)
						target = documents.Tables[ ARINVOICEDTL_TABLE];
					else if( type == dn)
						target = documents.Tables[ ARDNDTL_TABLE];
					object projNo, deptNo;

					object transDate = row[ GAINLOSSDATE_COL];
					if( transDate != DBNull.Value) {
						DateTime dt = Convert.ToDateTime( transDate);
						// As in SetGainLossDate, a gain/loss date between the fiscal year start
						// and the actual data start is moved to the actual data start, and the new
						// date is written back to the knock-off row.
						if( dt.CompareTo( ActualDataStartPeriod.Date) < 0 && dt.CompareTo( FiscalYearStartPeriod.Date) >= 0 )
							row[ GAINLOSSDATE_COL] = transDate = ActualDataStartPeriod.Date;
					}

					for( int i = 0; i < rows.Length; i ++) {
						decimal cnLocalAmount = Convert.ToDecimal( rows[i][ LOCALCNAMT_COL]);
						decimal invoiceLocalAmount = Convert.ToDecimal( rows[ i][ LOCALINVOICEAMT_COL]);
						decimal gainLoss = cnLocalAmount - invoiceLocalAmount;
						if( gainLoss != decimal.Zero) {
							// The project and department come from the knocked-off document line
							// that the knock-off detail points to, unless UseProjDept is "T".
							projNo = target.Rows.Find( rows[ i][ KNOCKOFFDTLKEY_COL ])[ PROJNO_COL ];
							deptNo = target.Rows.Find( rows[ i][ KNOCKOFFDTLKEY_COL ])[ DEPTNO_COL ];
							if( row[ "UseProjDept"].ToString() == "T" ) {
								projNo = row[ PROJNO_COL];
								deptNo = row[ DEPTNO_COL];
							}

							// A positive difference is a gain and goes to the gain account; a
							// negative one goes to the loss account.
							string creditDebit = gainLoss > decimal.Zero ? gainAccount : lossAccount;
							string gainLossText = gainLoss > decimal.Zero ? Localizer.GetString(ARCNString.ForeignCurrencyGain) : Localizer.GetString(ARCNString.ForeignCurrencyLoss);

							// Split gain loss according to doc & financial year boundary
							if( Convert.ToDateTime( transDate).CompareTo( FiscalYearStartPeriod.Date) < 0 ) {
                                // Gain/loss dated before the fiscal year start only adjusts the
                                // debtor's opening balance; otherwise a pair of single entries in
                                // local currency at rate 1 posts it between the debtor and the
                                // gain or loss account.
                                obTrans.Add(debtorAC, projNo, deptNo, decimal.Zero, gainLoss);
							} else {
								glKey2 ++;
								glTrans.AddSingleEntry( glKey2, debtorAC, creditDebit, gainLossJournalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, decimal.Zero, 1m, gainLoss, 
									Convert.ToDateTime( transDate), gainLossText, docNo, ref2, null, Convert.ToInt64( rows[ i][ KNOCKOFFDTLKEY_COL]));
								glTrans.AddSingleEntry( glKey2, creditDebit, debtorAC, gainLossJournalType, projNo, deptNo, myGeneralSetting.LocalCurrencyCode, 1m, 1m, -gainLoss, 
									Convert.ToDateTime( transDate), gainLossText, docNo, ref2, null, Convert.ToInt64( rows[ i][ KNOCKOFFDTLKEY_COL]));
							}
						}
					}
				}
			}

			string journalType = head[ JOURNALTYPE_COL].ToString();
			string currencyCode = head[ CURRENCYCODE_COL].ToString();
			decimal currencyRate = Convert.ToDecimal( head[ CURRENCYRATE_COL]);
			bool includeTax = Convert.TextToBoolean( head[ INCLUSIVETAX_COL]);
			TaxType taxType = TaxType.Create( dbSetting );
			DataTable postingData = GetPostingData( ds, documents, taxType, dbSetting);
			DataView dtlView = new DataView( ds.Tables[ ARCNDTL_TABLE]);
			dtlView.Sort = SEQ_COL;
			DBRegistry registry = DBRegistry.Create( dbSetting );
			// Option 0 describes the account line with the GL account's description and 2 with the
			// header description; any other value keeps the line description. The statement side
			// uses the debtor's company name for 0 and the header description for 2.
			int accountDescOption = registry.GetInt32( new CYDETOR.TelroNex.RegistryID.Misc.PostingOptionInARDocuments() );
			int accountCompnayNameOption = registry.GetInt32( new CYDETOR.TelroNex.RegistryID.Misc.PostingOptionInARDocumentsDetail() );
			string companyName = dbSetting.ExecuteScalar("SELECT CompanyName FROM Debtor WHERE AccNo=?", debtorAC).ToString();
			string taxBaseCy = registry.GetString( new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;

			// The tax date only differs from the document date under the "MYR" tax base with a
			// stored TaxDate; sameTaxDate decides below whether tax goes straight to the tax
			// account or through a deferred account.
			DateTime taxDate = taxBaseCy != "MYR" || head[ TAXDATE_COL] == DBNull.Value ? 
				Convert.ToDateTime( head[ DOCDATE_COL]) : Convert.ToDateTime( head[ TAXDATE_COL]);
			bool belowTaxDateFiscalYearStartPeriod = taxDate.CompareTo( FiscalYearStartPeriod.Date) < 0;
			bool belowTaxDateActualDataStartPeriod = taxDate.CompareTo( ActualDataStartPeriod.Date) >= 0;
			bool sameTaxDate = docDate.CompareTo( taxDate) == 0;

			CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand gstSetting = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create( dbSetting );
			string deferredInputTaxAccNo = gstSetting.GetGSTSettingInString( CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DeferredInputTaxAccNo );
			string deferredOutputTaxAccNo = gstSetting.GetGSTSettingInString( CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo );

			foreach( DataRowView row in dtlView) {
				long detailKey = Convert.ToInt64( row[ DTLKEY_COL]);
				string accno = row[ ACCNO_COL].ToString();
				string toAccountDesc = row[ DTLDESCRIPTION_COL].ToString();
				string stmtAccDesc = toAccountDesc;
				if( accountDescOption == 0 ) {
					if( accno.Length > 0 )
						toAccountDesc = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accno).ToString();		
				}
				else if( accountDescOption == 2 )
					toAccountDesc = head[DESCRIPTION_COL].ToString();

				if( accountCompnayNameOption == 0 )
					stmtAccDesc = companyName;
				else if( accountCompnayNameOption == 2 )
					stmtAccDesc = head[DESCRIPTION_COL].ToString();

				string taxCode = row[ TAXTYPE_COL].ToString();
				decimal amt = Convert.ToDecimal( row[ AMOUNT_COL]);
				decimal tax = Convert.ToDecimal( row[ DTLTAX_COL]);
				// Supply lines ("S") defer through the deferred output tax account and every other
				// line through the deferred input account.
				string deferredAccountNo = row[ SUPPLYPURCHASE_COL].ToString() == "S" ? deferredOutputTaxAccNo : deferredInputTaxAccNo;

                if (includeTax)
					amt -= tax;

				// Lines in Seq order take whole posting rows until their ex-tax amount reaches
				// zero, as in PostOBTrans; each row used is set to zero so it posts once.
				foreach( DataRow data in postingData.Rows ) {
					if( amt == decimal.Zero)
						break;

					decimal rowAmt = Convert.ToDecimal( data[ AMOUNT_COL]);
					decimal rowLocalAmt = Convert.ToDecimal( data[ "LocalAmount"]);
					if( rowAmt == decimal.Zero )
						continue;

					// A GL pair between the line account and the debtor is only made when the
					// document date is in the live period and the line has an account; a line with
					// no account still uses up its posting rows.
					if (belowActualDataStartPeriod && accno.Length > 0) {
						glKey2 ++;
						glTrans.AddSingleEntry( glKey2, accno, debtorAC, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, Convert.ToDecimal( row[ TOACCOUNTRATE_COL]), currencyRate, rowAmt, 
							rowLocalAmt, docDate, stmtAccDesc, docNo, ref2, taxCode, detailKey );
						glTrans.AddSingleEntry( glKey2, debtorAC, accno, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, 1m, currencyRate, -rowAmt, 
							-rowLocalAmt, docDate, toAccountDesc, docNo, ref2, null, detailKey );
					}

					if( belowFiscalYearStartPeriod ) {
						//this is to build trialbalance.
						obTrans.Add( debtorAC, data["ProjNo"], data["DeptNo"], -rowAmt, -rowLocalAmt);
					}

					data[ AMOUNT_COL] = decimal.Zero;
					amt -= rowAmt;
				}

				if( taxCode.Length > 0 ) {
					foreach( DataRow data in postingData.Rows ) {
						if( tax== decimal.Zero)
							break;

						decimal rowAmt = Convert.ToDecimal( data[ AMOUNT_COL]);
						decimal rowLocalAmt = Convert.ToDecimal( data[ "LocalAmount"]);
						if( rowAmt == decimal.Zero )
							continue;

						// Tax entries are made only when the tax date is on or after the actual
						// data start. The tax account comes from the tax type, or from the line's
						// own account when the tax type says to use the transaction account.
						if( belowTaxDateActualDataStartPeriod ) {
							string taxAcc = taxType.GetTaxAccount( taxCode );
							decimal taxRate = Convert.ToDecimal( head[ TOTAXCURRENCYRATE_COL]);

							if( taxType.GetUseTransactionTaxAccount( taxCode ) )
								taxAcc = accno;

							// For a tax base other than the local currency, the rate follows the
							// tax account currency: a local-currency tax account uses the document
							// rate, and an account in a third currency uses the bank sell rate on
							// the document date when it is above zero. Otherwise the header's
							// to-tax rate stays.
							if( taxBaseCy != myGeneralSetting.LocalCurrencyCode ) {
								string taxAccCy = taxType.GetTaxAccountCurrencyCode( taxCode );

								if( taxAccCy.Length > 0 ){
									if( taxAccCy == myGeneralSetting.LocalCurrencyCode )
										taxRate = currencyRate;
									else if( taxAccCy != taxBaseCy ) {
										decimal cyRateToTaxBaseCy = CYDETOR.TelroNex.Common.Currency.Create( dbSetting ).GetBankSellCurrencyToCurrencyOnSpecificDate( currencyCode, taxAccCy, docDate );
										if( cyRateToTaxBaseCy > decimal.Zero)
											taxRate = cyRateToTaxBaseCy;
									}
								}

								// With equal dates, tax posts straight between the tax account and
								// the debtor. Otherwise the debtor is first moved to the deferred
								// account on the document date (or into the opening balance when
								// before the fiscal year start), then deferred to tax account on
								// the tax date.
								if( sameTaxDate) {
									glKey2 ++;
									glTrans.AddDoubleEntry( glKey2, taxAcc, debtorAC, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, 1m, currencyRate, rowAmt, 
										rowLocalAmt, docDate, toAccountDesc, docNo, ref2, null, detailKey );
								}
								else {
									if( belowActualDataStartPeriod ) {
										glKey2 ++;
										glTrans.AddDoubleEntry( glKey2, deferredAccountNo, debtorAC, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, 1m, currencyRate, rowAmt, 
											rowLocalAmt, docDate, toAccountDesc, docNo, ref2, null, detailKey );
									}
									else if( belowFiscalYearStartPeriod ) {
										obTrans.Add( debtorAC, data[ "ProjNo"], data[ "DeptNo"], -rowAmt, -rowLocalAmt);
									}

									glKey2 ++;
									glTrans.AddDoubleEntry( glKey2, taxAcc, deferredAccountNo, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, taxRate, currencyRate, rowAmt, 
										rowLocalAmt, taxDate, toAccountDesc, docNo, ref2, null, detailKey );
								}
							}
							else {
								// Tax base currency is the local currency
								if( sameTaxDate) {
									// With a local tax base, the to-tax rate is used as both the
									// tax rate and the local rate of the double entry.
									glKey2 ++;
									glTrans.AddDoubleEntry( glKey2, taxAcc, debtorAC, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, 1m, taxRate, rowAmt, 
										rowLocalAmt, docDate, toAccountDesc, docNo, ref2, null, detailKey );
								}
								else {
									if( belowActualDataStartPeriod ) {
										glKey2 ++;
										glTrans.AddDoubleEntry( glKey2, deferredAccountNo, debtorAC, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, 1m, taxRate, rowAmt, 
											rowLocalAmt, docDate, toAccountDesc, docNo, ref2, null, detailKey );
									}
									else if( belowFiscalYearStartPeriod ) {
										obTrans.Add( debtorAC, data[ "ProjNo"], data[ "DeptNo"], -rowAmt, -rowLocalAmt);
									}

									glKey2 ++;
									glTrans.AddDoubleEntry( glKey2, taxAcc, deferredAccountNo, journalType, data[ "ProjNo"], data[ "DeptNo"], currencyCode, taxRate, taxRate, taxRate, rowAmt, 
										rowLocalAmt, taxDate, toAccountDesc, docNo, ref2, null, detailKey );
								}
							}
						}

						// For Net Income Statement and Balance Sheet (through TrialBalance)
						if( belowTaxDateFiscalYearStartPeriod ) {
							// Tax dated before the fiscal year start also reaches the opening
							// balance, whether or not a GL entry was made.
							obTrans.Add(debtorAC, data["ProjNo"], data["DeptNo"], -rowAmt, -rowLocalAmt);
						}

                        data[AMOUNT_COL] = decimal.Zero;
						tax -= rowAmt;
					}
				}
			}

			// An id is only assigned when there are entries and none is set yet, so a note with no
			// entries does not use up an id.
			if( post ) {
				if (!YearEndClosing) {
					if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
						glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);

					glTransCommand.AddReplace(glTrans, userID);
				}
				obCommand.AddReplace(obTrans);
			}

			// Update DENumeric
			if( glKey2 - glKey > 0)
				glTrans.NewDEKey( (uint) ( glKey2 - glKey));

            return glTrans;
		}

		/// <summary>
		/// Splits every credit note line into parts matched to knocked-off document lines and
		/// unapplied parts, and gives each part a local amount. Rows with a DtlKey are knocked-off
		/// parts; rows with a null DtlKey are unapplied. Every posting routine consumes the rows in
		/// table order.
		/// </summary>
		private DataTable GetPostingData(DataSet ds, DataSet documents, TaxType t, DBSetting dbSetting)
		{
			DBRegistry registry = DBRegistry.Create(dbSetting);
			// When this registry flag is on, knocked-off parts post to the credit note line's own
			// project and department instead of the document line's.
			bool isPostARCNByOwnerProjectDepartment = registry.GetBoolean(new RegistryID.GLLogic.PostCNByOwnerProjectDepartment());

			// Working list of knock-off detail amounts still free to be matched; its DocKey column
			// holds the knock-off key, not a document key.
			DataTable data = new DataTable();
			data.Columns.Add("DtlKey", typeof(long));
			data.Columns.Add("DocKey", typeof(long));
			data.Columns.Add("Amount", typeof(decimal));
			data.Columns.Add("ProjNo", typeof(string));
			data.Columns.Add("DeptNo", typeof(string));

			DataTable documentDTL = documents.Tables[ARINVOICEDTL_TABLE];
			DataTable debitNoteDTL = documents.Tables[ARDNDTL_TABLE];
			string invoiceName = "RI", debitNoteName = "RD";

			foreach( DataRow knockOff in ds.Tables[ARCNKNOCKOFF_TABLE].Rows) {
				if( knockOff.RowState == DataRowState.Deleted) continue;

				string docType = knockOff[ KNOCKOFFDOCTYPE_COL ].ToString();

				DataRow[] rows = ds.Tables[ARCNKNOCKOFFDETAIL_TABLE].Select( KODTLKNOCKOFFKEY_COL + "=" + knockOff[ KNOCKOFFKEY_COL]);
				for( int i = 0; i < rows.Length; i ++) {
					DataRow newRow = data.NewRow();

					newRow[ "DtlKey"] = rows[ i][ KNOCKOFFDTLKEY_COL];
					newRow[ "DocKey"] = rows[ i][ KODTLKNOCKOFFKEY_COL];
					newRow[ "Amount"] = rows[ i][ KOAMOUNT_COL];

					DataTable target = null;
					if( docType == invoiceName )
						target = documentDTL;
					else if( docType == debitNoteName )
						target = debitNoteDTL;
					// The project and department of each knocked-off part come from the invoice or
					// debit note line it points to, which must be loaded in the documents DataSet.
					DataRow docDtlRow = target.Select( DTLKEY_COL + "=" + rows[i][ KNOCKOFFDTLKEY_COL])[ 0 ];

					newRow[ PROJNO_COL] = docDtlRow[ PROJNO_COL];
					newRow[ DEPTNO_COL] = docDtlRow[ DEPTNO_COL];

					data.Rows.Add( newRow );
				}
			}

			// CNDTL
			DataTable CNCalcTable = new DataTable();
			// Output table: CNDtlKey links back to the credit note line, and IsTax separates tax
			// parts from ex-tax parts for the separate local rounding below.
			CNCalcTable.Columns.Add( "DtlKey", typeof( long ));
			CNCalcTable.Columns.Add( "CNDtlKey", typeof( long ));
			CNCalcTable.Columns.Add( "DocKey", typeof( long ));
			CNCalcTable.Columns.Add( "Amount", typeof( decimal ));
			CNCalcTable.Columns.Add( "LocalAmount", typeof( decimal ));
			CNCalcTable.Columns.Add( "ProjNo", typeof( string ));
			CNCalcTable.Columns.Add( "DeptNo", typeof( string ));
			CNCalcTable.Columns.Add( "IsTax", typeof( bool ));

			DataView view = new DataView( ds.Tables[ARCNDTL_TABLE]);
			view.Sort = SEQ_COL;

			DataRow head = ds.Tables[ARCN_TABLE].Rows[0];
			bool includeTax = Convert.TextToBoolean( head[ INCLUSIVETAX_COL]);

			foreach( DataRowView dtl in view ) {
				decimal amt = Convert.ToDecimal( dtl[ AMOUNT_COL]);
				decimal tax = Convert.ToDecimal( dtl[ DTLTAX_COL]);
				decimal netAmount = Convert.ToDecimal( dtl[ NETAMOUNT_COL]);
				decimal knockOffAmount = Convert.ToDecimal( dtl[ KNOCKOFFAMOUNT_COL]);
				
				if( amt >= 0) {
					if( includeTax)
						amt -= tax;

					// For a credit line, availableAmt is the part held back from matching:
					// KnockOffAmount plus amount plus tax minus NetAmount. Tax is held back first,
					// up to availableAmt, and the rest comes out of the amount. Example: amount
					// 100, tax 6, NetAmount 106 and KnockOffAmount 20 gives 20 held back: 6 from
					// tax, 14 from amount.
					decimal availableAmt = knockOffAmount + amt+ tax - netAmount;
					decimal appliedTax = tax < availableAmt ? tax : availableAmt;
					decimal remainingAmt = availableAmt - appliedTax;

					amt -= remainingAmt;
					tax -= appliedTax;

					// The remaining amount is matched greedily against the free knock-off amounts
					// in table order, each match reducing that row's free amount. With amount 100
					// and one knock-off of 50, one part of 50 is matched and 50 is left.
					foreach( DataRow row in data.Rows ) {
						decimal rowAmt = Convert.ToDecimal( row[ "Amount"]);
						if( amt == decimal.Zero)
							break;
						if( rowAmt == decimal.Zero )
							continue;

						decimal appliedAmt = amt < rowAmt ? amt : rowAmt;
						row[ "Amount"] = rowAmt - appliedAmt;
						amt -= appliedAmt;

						DataRow newRow = CNCalcTable.NewRow();
						newRow[ "DtlKey"] = row[ "DtlKey"];
						newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
						newRow[ "DocKey"] = row[ "DocKey"];
						newRow[ "Amount"] = appliedAmt;
						newRow[ "ProjNo"] = isPostARCNByOwnerProjectDepartment? dtl[ "ProjNo"] : row[ "ProjNo"];
						newRow[ "DeptNo"] = isPostARCNByOwnerProjectDepartment ? dtl[ "DeptNo"] : row[ "DeptNo"];
						newRow[ "IsTax"] = false;
						CNCalcTable.Rows.Add( newRow);									
					}
					// What was not matched, plus the held-back part, becomes one unapplied ex-tax
					// row for the line.
					amt += remainingAmt;

					if( amt > 0) {
						DataRow newRow = CNCalcTable.NewRow();
						newRow[ "DtlKey"] = DBNull.Value;
						newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
						newRow[ "DocKey"] = DBNull.Value;
						newRow[ "Amount"] = amt;
						newRow[ "ProjNo"] = dtl[ "ProjNo"];
						newRow[ "DeptNo"] = dtl[ "DeptNo"];
						newRow[ "IsTax"] = false;
						CNCalcTable.Rows.Add( newRow);
					}

					foreach( DataRow row in data.Rows ) {
						decimal rowAmt = Convert.ToDecimal( row[ "Amount"]);
						if( tax == 0) 
							break;
						if( rowAmt == decimal.Zero )
							continue;

						decimal appliedAmt = tax < rowAmt ? tax : rowAmt;
						row[ "Amount"] = rowAmt - appliedAmt;
						tax -= appliedAmt;

						DataRow newRow = CNCalcTable.NewRow();
						newRow[ "DtlKey"] = row[ "DtlKey"];
						newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
						newRow[ "DocKey"] = row[ "DocKey"];
						newRow[ "Amount"] = appliedAmt;
						newRow[ "ProjNo"] = isPostARCNByOwnerProjectDepartment ? dtl[ "ProjNo"] : row[ "ProjNo"];
						newRow[ "DeptNo"] = isPostARCNByOwnerProjectDepartment ? dtl[ "DeptNo"] : row[ "DeptNo"];
						newRow[ "IsTax"] = true;
						CNCalcTable.Rows.Add( newRow);
					}
					// Tax is matched the same way against whatever knock-off amount is still free,
					// and the rest plus the held-back tax becomes one unapplied tax row.
					tax += appliedTax;
					if( tax > 0) {
						DataRow newRow = CNCalcTable.NewRow();
						newRow[ "DtlKey"] = DBNull.Value;
						newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
						newRow[ "DocKey"] = DBNull.Value;
						newRow[ "Amount"] = tax;
						newRow[ "ProjNo"] = dtl[ "ProjNo"];
						newRow[ "DeptNo"] = dtl[ "DeptNo"];
						newRow[ "IsTax"] = true;
						CNCalcTable.Rows.Add( newRow);
					}
				}
				else {		// Debit Note
					// A negative (debit) line is never matched; its ex-tax amount and any tax go
					// straight into unapplied rows.
					if( includeTax)
						amt -= tax;					

					DataRow newRow = CNCalcTable.NewRow();
					newRow[ "DtlKey"] = DBNull.Value;
					newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
					newRow[ "DocKey"] = DBNull.Value;
					newRow[ "Amount"] = amt;
					newRow[ "ProjNo"] = dtl[ "ProjNo"];
					newRow[ "DeptNo"] = dtl[ "DeptNo"];
					newRow[ "IsTax"] = false;
					CNCalcTable.Rows.Add( newRow);

					if( tax != decimal.Zero) {
						newRow = CNCalcTable.NewRow();
						newRow[ "DtlKey"] = DBNull.Value;
						newRow[ "CNDtlKey"] = dtl[ "DtlKey"];
						newRow[ "DocKey"] = DBNull.Value;
						newRow[ "Amount"] = tax;
						newRow[ "ProjNo"] = dtl[ "ProjNo"];
						newRow[ "DeptNo"] = dtl[ "DeptNo"];
						newRow[ "IsTax"] = true;
						CNCalcTable.Rows.Add( newRow);
					}
				}
			}

			// Local amounts are rounded per DocKey group with a running total (CalcRoundedValue),
			// so the rounded parts of one group add up to the rounded group total. Any difference
			// left against the header's LocalTotal2 or LocalTax is then pushed back from the last
			// rows.
			Hashtable info = new Hashtable();
			decimal currencyRate = Convert.ToDecimal( head[ CURRENCYRATE_COL]);
			decimal localTotal2 = Convert.ToDecimal( head[ LOCALTOTAL2_COL]);
			decimal localTax = Convert.ToDecimal( head[ LOCALTAX_COL]);
			ArrayList exTaxRows = new ArrayList(), taxRows = new ArrayList();
			decimal accValue, prevValue;
			foreach( DataRow row in CNCalcTable.Rows) {
				if( (bool) row[ "IsTax"])
					taxRows.Add( row);
				else
					exTaxRows.Add( row);
			}

			foreach( DataRow row in exTaxRows) {
				long docKey = Convert.ToInt64( row[ "DocKey"]);

				// Calc accValue and prevValue
				if( info.ContainsKey( docKey)) {
					List<decimal> li = (List<decimal>) info[ docKey];
					if( li.Count == 2) {
						accValue = li[ 0];
						prevValue = li[ 1];
					}
					else {
						accValue = decimal.Zero;
						prevValue = decimal.Zero;
					}
				}
				else {
					accValue = decimal.Zero;
					prevValue = decimal.Zero;
				}

				// Each part's local value is amount × document rate, rounded as part of its
				// group's running total.
				decimal localValue = CalcRoundedValue( ref accValue, ref prevValue, Convert.ToDecimal( row[ "Amount"]) * currencyRate);

				row[ "LocalAmount"] = localValue;
				localTotal2 -= localValue;

				if( info.ContainsKey( docKey))
					info[ docKey] = new List<decimal>() { accValue, prevValue };
				else
					info.Add( docKey, new List<decimal>() { accValue, prevValue });
			}

			// The leftover is added to the last non-zero row; if that would flip the row's sign,
			// the row is set to zero and the rest moves to the row before it. Example: LocalTotal2
			// 100.00 with rows 60.01 and 40.00 leaves −0.01, and the last row becomes 39.99.
			for(int i = exTaxRows.Count - 1; i >= 0 ; i --) {
				if( localTotal2 == decimal.Zero)
					break;
				DataRow row = (DataRow) exTaxRows[ i];
				decimal localAmt = Convert.ToDecimal( row[ "LocalAmount"]);
				if( localAmt != decimal.Zero) {
					decimal newLocalAmt = localAmt + localTotal2;
					if( localAmt < decimal.Zero && newLocalAmt > 0 || localAmt > 0 && newLocalAmt < 0) {
						localTotal2 = newLocalAmt;
						newLocalAmt = decimal.Zero;
					}
					else {
						localTotal2 = decimal.Zero;
					}
					row[ "LocalAmount"] = newLocalAmt;
				}
			}

			// Anything still left after that goes to the last row with a non-zero document amount,
			// whatever its sign.
			if( localTotal2 != decimal.Zero) {
				for(int i = exTaxRows.Count - 1; i >= 0 ; i --) {
					DataRow row = (DataRow) exTaxRows[ i];
					if( Convert.ToDecimal( row[ "Amount"]) != decimal.Zero) {
						decimal localAmt = Convert.ToDecimal( row[ "LocalAmount"]);
						row[ "LocalAmount"] = localAmt + localTotal2;
						break;
					}
				}
			}

			// Tax rows use the same DocKey running totals that the ex-tax rows built up, so a
			// group's tax rounding continues from its ex-tax total.
			foreach( DataRow row in taxRows) {
				long docKey = Convert.ToInt64( row[ "DocKey"]);

				// Calc accValue and prevValue
				if( info.ContainsKey( docKey)) {
					List<decimal> li = (List<decimal>) info[ docKey];
					if( li.Count == 2) {
						accValue = li[ 0];
						prevValue = li[ 1];
					}
					else {
						accValue = decimal.Zero;
						prevValue = decimal.Zero;
					}
				}
				else {
					accValue = decimal.Zero;
					prevValue = decimal.Zero;
				}

				decimal localValue = CalcRoundedValue( ref accValue, ref prevValue, Convert.ToDecimal( row[ "Amount"]) * currencyRate);

				row[ "LocalAmount"] = localValue;
				localTax -= localValue;

				if( info.ContainsKey( docKey))
					info[ docKey] = new List<decimal>() { accValue, prevValue };
				else
					info.Add( docKey, new List<decimal>() { accValue, prevValue });
			}

			// Tax rows are balanced to the header LocalTax in the same way as the ex-tax rows
			// above.
			for(int i = taxRows.Count - 1; i >= 0 ; i --) {
				if( localTax == decimal.Zero)
					break;
				DataRow row = (DataRow) taxRows[ i];
				decimal localAmt = Convert.ToDecimal( row[ "LocalAmount"]);
				if( localAmt != decimal.Zero) {
					decimal newLocalAmt = localAmt + localTax;
					if( localAmt < decimal.Zero && newLocalAmt > 0 || localAmt > 0 && newLocalAmt < 0) {
						localTax = newLocalAmt;
						newLocalAmt = decimal.Zero;
					}
					else {
						localTax = decimal.Zero;
					}
					row[ "LocalAmount"] = newLocalAmt;
				}
			}

			if( localTax != decimal.Zero) {
				for(int i = taxRows.Count - 1; i >= 0 ; i --) {
					DataRow row = (DataRow) taxRows[ i];
					if( Convert.ToDecimal( row[ "Amount"]) != decimal.Zero) {
						decimal localAmt = Convert.ToDecimal( row[ "LocalAmount"]);
						row[ "LocalAmount"] = localAmt + localTax;
						break;
					}
				}
			}

			return CNCalcTable;
		}

        /// <summary>
        /// Replaces this credit note's tax transactions with the ones GetTaxTrans builds. They are
        /// removed for a deleted note not previously cancelled, for a note just cancelled, and for
        /// a tax date before the actual data start; a cancelled note is left untouched.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
        {
			string docType = "RC";
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];
			TaxTransCommand taxTransCommand = TaxTransCommand.Create( dbSetting );

			if( head.RowState == DataRowState.Deleted) {
				// Remove From TaxTrans
				if( !Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]) )
					taxTransCommand.Remove( docType, Convert.ToInt64( head[ DOCKEY_COL, DataRowVersion.Original]) );

				return;
			}

			if( head.RowState == DataRowState.Modified ) {
				bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);
				bool cancelledB4 = Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]);
				if( !cancelled == cancelledB4 ) {
					if( cancelled ) {
						// Remove entries
						taxTransCommand.Remove( docType, Convert.ToInt64( head[ DOCKEY_COL ]));
						return;
					}
				}
			}

			// Cancelled credit note cannot have tax trans
			if( Convert.TextToBoolean( head[ CANCELLED_COL] ) )
				return;

			string taxBaseCy = DBRegistry.Create( dbSetting ).GetString( new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;
			DateTime taxDate = taxBaseCy != "MYR" || head[ TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime( head[ DOCDATE_COL]) : Convert.ToDateTime( head[ TAXDATE_COL]);

			if( taxDate.CompareTo( ActualDataStartPeriod.Date ) < 0 ) {
				taxTransCommand.Remove( docType, Convert.ToInt64( head[ DOCKEY_COL ]));
				return;
			}

			TaxTrans taxTrans = GetTaxTrans( ds, dbSetting );
			taxTransCommand.AddReplace( taxTrans );
		}

		/// <summary>
		/// Builds the tax transactions (GST details) of a credit note
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="dbSetting"></param>
		/// <returns></returns>
		public TaxTrans GetTaxTrans( DataSet ds, DBSetting dbSetting )
		{
			// Every early return yields an empty TaxTrans for the note's key: a deleted note (key
			// read from its Original version), a note just cancelled or still cancelled, or a tax
			// date before the actual data start.
			string docType = "RC";
			DataRow head = ds.Tables[ARCN_TABLE].Rows[0];
			TaxTrans taxTrans = new TaxTrans( dbSetting, docType, Convert.ToInt64( head[DOCKEY_COL, head.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] ) );

			if( head.RowState == DataRowState.Deleted)
				return taxTrans; 

			if( head.RowState == DataRowState.Modified ) {
				bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);
				bool cancelledB4 = Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]);
				if( !cancelled == cancelledB4 ) {
					if( cancelled )
						return taxTrans; 
				}
			}

			// Cancelled credit note cannot have tax trans
			if( Convert.TextToBoolean( head[ CANCELLED_COL] ) )
				return taxTrans; 

			string taxBaseCy = DBRegistry.Create( dbSetting ).GetString( new  CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode() );
			if( taxBaseCy.Length == 0 )
				taxBaseCy = myGeneralSetting.LocalCurrencyCode;
			DateTime taxDate = taxBaseCy != "MYR" || head[ TAXDATE_COL] == DBNull.Value ? 
				Convert.ToDateTime( head[ DOCDATE_COL]) : Convert.ToDateTime( head[ TAXDATE_COL]);

			if( taxDate.CompareTo( ActualDataStartPeriod.Date ) < 0 ) 
				return taxTrans;

			string taxTransDocNo = head[ DOCNO_COL].ToString();
			// RefNo2 carries OurInvoiceNo only for journal credit notes.
			string refNo2 = Convert.TextToBoolean( head[ ISJOURNAL_COL] ) ? head[ OURIVNO_COL].ToString() : string.Empty;
			DateTime taxTransDocDate = Convert.ToDateTime( head[ DOCDATE_COL]);
			DateTime taxTransTaxDate = taxBaseCy != "MYR" || head[ TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime( head[ DOCDATE_COL]) : Convert.ToDateTime( head[ TAXDATE_COL]);
			string taxTransCurrencyCode = head[ CURRENCYCODE_COL].ToString();
			decimal taxCurrencyRate = Convert.ToDecimal( head[ TOTAXCURRENCYRATE_COL]);
			string taxTransDebtorCompanyName = GetDebtorCompanyName(head[DEBTORCODE_COL].ToString());
			string registerNo = string.Empty;
			string taxRegisterNo = string.Empty;
			
			// Registration numbers are read from the debtor record; a missing debtor leaves both
			// empty.
			DataRow debtor = dbSetting.GetFirstDataRow( "Select D.RegisterNo, D.TaxRegisterNo From Debtor D Where D.AccNo = ?", head[ DEBTORCODE_COL].ToString());
			if (debtor != null ){
				registerNo = debtor[ "RegisterNo" ].ToString();
				taxRegisterNo = debtor[ "TaxRegisterNo" ].ToString();
			}

			TaxType taxType = TaxType.Create( dbSetting );


			DataView view = new DataView(ds.Tables[ARCNDTL_TABLE]);
			view.Sort = SEQ_COL;
			bool includeTax = Convert.TextToBoolean(head[INCLUSIVETAX_COL]);
			for (int i = 0; i < view.Count; i++) {
				DataRowView dtl = view[i];

				string taxCode = dtl[ TAXTYPE_COL].ToString();

				long? originalDetailKey = null;
				if (dtl[ SOURCEDTLKEY_COL] != DBNull.Value)
					originalDetailKey = Convert.ToInt64(dtl[ SOURCEDTLKEY_COL]);

				string taxDocCode =  dtl[ SOURCEDTLTYPE_COL].ToString();
				decimal taxRate = Convert.ToDecimal( dtl[ TAXRATE_COL]);
				decimal localTax = Convert.ToDecimal( dtl[ DTLTAX_COL]);
				// localTax holds the line's Tax column. For inclusive tax, the tax is taken out of
				// the taxable base in both the document and the tax currency.
				decimal taxBaseAmt = Convert.ToDecimal(dtl[DTLTAXABLEAMT_COL]) - (includeTax ? localTax : decimal.Zero);
				decimal taxCurrencyTaxBaseAmt = Convert.ToDecimal( dtl[ DTLTAXCURRENCYTAXABLEAMT_COL]);
				decimal taxCurrencyTax = Convert.ToDecimal( dtl[ DTLTAXCURRENCYTAX_COL]);
            

				// Only lines with a tax code produce tax transactions; the tax account becomes the
				// line's own account when the tax type says so.
				if (taxCode.Length > 0) {
					string taxAcc = taxType.GetTaxAccount(taxCode);
					bool useTransTaxAcc = taxType.GetUseTransactionTaxAccount(taxCode);

					TaxSupplyPurchase d;
					if( dtl[ SUPPLYPURCHASE_COL].ToString() == "S")
						d = TaxSupplyPurchase.Supply;
					else
						d = TaxSupplyPurchase.Purchase;

					if(useTransTaxAcc) 
						taxAcc = dtl[ACCNO_COL].ToString();

					if(includeTax)
						taxCurrencyTaxBaseAmt -= taxCurrencyTax;

					// Signs are flipped twice: purchase lines are negated here, then every amount
					// is negated again in the Add call. A supply line with taxable 100 and tax 6
					// is therefore stored as −100 and −6, and the same purchase line as +100 and
					// +6.
					if( d == TaxSupplyPurchase.Purchase) {
						// Reverse the entry to be negative
						localTax = -localTax;
						taxCurrencyTax = -taxCurrencyTax;
						taxBaseAmt = -taxBaseAmt;
						taxCurrencyTaxBaseAmt = -taxCurrencyTaxBaseAmt;
					}
							
					taxTrans.Add( taxCode, d, taxTransDocNo, taxTransDocDate, taxTransTaxDate, dtl[ PROJNO_COL], dtl[ DEPTNO_COL], dtl[ ACCNO_COL].ToString(),
						taxTransDebtorCompanyName, taxTransCurrencyCode, taxCurrencyRate, -taxBaseAmt, -taxCurrencyTaxBaseAmt, -localTax, -taxCurrencyTax,
						Convert.ToInt64(dtl[ DTLKEY_COL]), Convert.ToInt32(dtl[SEQ_COL]), taxRate,
						taxAcc, registerNo, taxRegisterNo, refNo2, dtl[ "TaxPermitNo"].ToString(), dtl["TaxExportCountry"].ToString(), string.Empty, dtl[ DTLDESCRIPTION_COL].ToString(), originalDetailKey, taxDocCode );
				}
			}

			return taxTrans;
		}
		
		/// <summary>
		/// Rounds a running total and returns the increase in its rounded value, so the returned
		/// parts always add up to the rounded total. With rounding to two places, 0.333, 0.333 and
		/// 0.334 return 0.33, 0.34 and 0.33, which add up to 1.00.
		/// </summary>
		private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
			accValue += value;
			decimal curValue = myDecimalSetting.RoundCurrency(accValue);
			decimal returnValue = curValue - prevValue;
			prevValue = curValue;
			return returnValue;
		}

		/// <summary>
		/// An empty tax transaction set keyed to the credit note, for callers that need the
		/// "removed" state of a note.
		/// </summary>
		public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting)
		{
            string docType = "RC";
			return new TaxTrans(dbSetting, docType, docKey);
		}

		/// <summary>
		/// Keeps the journal entry linked through JEKey in step with a journal credit note.
		/// Deleting the note deletes the journal, cancelling or uncancelling is passed on to it,
		/// and switching the note to non-journal deletes it and clears JEKey. Otherwise the journal
		/// is created or rebuilt from the lines and saved.
		/// </summary>
		protected void PostJournal(DataSet ds, DataSet documents, string userID, DBSetting dbSetting) {
            DataRow head = ds.Tables[ARCN_TABLE].Rows[0];
			JournalEntryCommand jeCmd = JournalEntryCommand.Create( dbSetting );

			if( head.RowState == DataRowState.Deleted ) {
				object jeKey = head[ JEKEY_COL, DataRowVersion.Original];
				if( jeKey != DBNull.Value) {
					InternalJournalEntryCommandHelper.DeleteByDocKey( jeCmd, Convert.ToInt64( jeKey));
				}
				return;
			}

			if( head.RowState == DataRowState.Modified ) {
				bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);
				bool cancelledB4 = Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]);
				object jeKey = head[ JEKEY_COL, DataRowVersion.Original];
				// A cancel-flag change is handled by cancelling or uncancelling the existing
				// journal and nothing else; its lines are not rebuilt in the same save.
				if( cancelled != cancelledB4 ) {
					// Received an update to cancel the CN.
					if( jeKey != DBNull.Value ) {
						if( cancelled ) {
							jeCmd.CancelDocument( Convert.ToInt64( jeKey), userID );
						}
						else {
							jeCmd.UncancelDocument( Convert.ToInt64( jeKey ), userID );
						}
					}
					return;
				}

				// Received an update to switch to non-journal CN.
				bool isJournal = Convert.TextToBoolean( head[ ISJOURNAL_COL ] );
				bool isJournalB4 = Convert.TextToBoolean( head[ ISJOURNAL_COL, DataRowVersion.Original]);
				if( isJournal != isJournalB4 && !isJournal) {
					// Delete the journal.
					InternalJournalEntryCommandHelper.DeleteByDocKey( jeCmd, Convert.ToInt64( jeKey ));

					head[ JEKEY_COL ] = DBNull.Value;
					return;
				}

			}

			// Not a journal credit note -- don't touch it.
			if( !Convert.TextToBoolean( head[ ISJOURNAL_COL])) return;

			// Is journal credit note.

			// We don't post for those credit notes before actual data period start.
			DateTime docDate = Convert.ToDateTime( head[ DOCDATE_COL]);
			// Journal notes dated before the actual data start keep no journal; an existing one is
			// deleted and the link cleared.
			if( docDate.CompareTo( ActualDataStartPeriod.Date) < 0 ) {
				if( head[ JEKEY_COL ] != DBNull.Value ) {
					InternalJournalEntryCommandHelper.DeleteByDocKey( jeCmd, Convert.ToInt64( head[ JEKEY_COL]));

					head[ JEKEY_COL ] = DBNull.Value;
				}
				return;
			}
				

			// Credit note is new or modified.
			JournalEntry je = null;
			// A new journal's key is stored in JEKey at once, so the link exists before the
			// journal is saved; an existing journal has its lines cleared and rebuilt.
			if( head[ JEKEY_COL ] == DBNull.Value ) {
				je = jeCmd.AddNew();

				head[ JEKEY_COL ] = je.DocKey;
			}
			else {
				je = jeCmd.Edit( Convert.ToInt64( head[ JEKEY_COL ] ) );

				// Clear all the details. We will redo them again.
				je.ClearDetails();
			}

            TaxType.Create(dbSetting);
			string debtorAC = head[ "DebtorCode"].ToString();
			
			string description = head[ DESCRIPTION_COL].ToString();

			bool includeTax = Convert.TextToBoolean( head[ INCLUSIVETAX_COL]);

			// Net total calculation is switched off while lines are added and switched back on
			// after the header fields are set.
			je.DisableCalculateNetTotal();

			foreach( DataRow dtl in ds.Tables[ ARCNDTL_TABLE].Rows) {
				if( dtl.RowState == DataRowState.Deleted)
					continue;

				string accNo = dtl[ ACCNO_COL].ToString();

				decimal amt = Convert.ToDecimal( dtl[ AMOUNT_COL]);
				decimal tax = Convert.ToDecimal( dtl[ DTLTAX_COL]);

				TaxSupplyPurchase d;
				if( dtl[ SUPPLYPURCHASE_COL].ToString() == "S")
					d = TaxSupplyPurchase.Supply;
				else
					d = TaxSupplyPurchase.Purchase;
				
				// Each credit note line gives two journal lines: a debtor line and a line on the
				// line's account. For an exclusive-tax amount of 100 with tax 6, the debtor is
				// credited 106 and the account debited 100; a negative amount reverses both sides.
				JournalEntryDetail jd = je.AddDetail();
				jd.AccNo = debtorAC;
				jd.ToAccountRate = 1m;			// Just a dummy value as credit note journal don't use this.
				jd.Description = description;
				jd.ProjNo = Convert.ToDBString( dtl[ PROJNO_COL]);
				jd.DeptNo = Convert.ToDBString( dtl[ DEPTNO_COL]);

				if( amt >= 0 ) {
					jd.CR = includeTax ? amt : amt + tax;	// separate entry from amount and tax: Amount + localTax
				}
				else {
					jd.DR = includeTax ? -amt : -(amt + tax);
				}

				jd.SupplyPurchase = d;
				// The debtor line carries no tax type, so only the account line takes part in tax.
				jd.TaxType = DBNull.Value;			// Clear all debtor tax type/rate. We don't want to mess up the checking.

				JournalEntryDetail jdd = je.AddDetail();
				jdd.AccNo = accNo;
				jdd.ToAccountRate = Convert.ToDecimal( dtl[ TOACCOUNTRATE_COL]);
				jdd.Description = dtl[ DTLDESCRIPTION_COL].ToString();
				jdd.ProjNo = Convert.ToDBString( dtl[ PROJNO_COL]);
				jdd.DeptNo = Convert.ToDBString( dtl[ DEPTNO_COL]);

				if( amt >= 0) {
					jdd.DR = amt;
				}
				else {
					jdd.CR = -amt;
				}

				jdd.SupplyPurchase = d;

				jdd.TaxType = Convert.ToDBString( dtl[ TAXTYPE_COL ] );
				jdd.TaxRate = Convert.ToDecimal( dtl[ TAXRATE_COL ] );
				
				// A non-negative taxable amount is recorded as taxable debit and a negative one as
				// taxable credit, in its absolute value.
				if( Convert.ToDecimal( dtl[ TAXABLEAMT_COL ] ) >= decimal.Zero )
					jdd.TaxableDR = Convert.ToDecimal( dtl[ TAXABLEAMT_COL ] );
				else
					jdd.TaxableCR = - Convert.ToDecimal( dtl[ TAXABLEAMT_COL ] );
				jdd.TaxAdjustment = Convert.ToDecimal( dtl["TaxAdjustment"] );
			}
			
			je.DocNo = head[ DOCNO_COL].ToString();	// Using database document number.
			je.DocDate = Convert.ToDateTime( head[ DOCDATE_COL]);
			je.TaxDate = Convert.ToDBDateTime( head[TAXDATE_COL]);
			je.CurrencyCode = head[ CURRENCYCODE_COL].ToString();
			je.CurrencyRate = Convert.ToDecimal( head[ CURRENCYRATE_COL ]);
			je.JournalType = head[ JOURNALTYPE_COL].ToString();
			je.InclusiveTax = includeTax;
			je.Description = Localizer.GetString(ARCNString.PostedFromARCN);
			je.SourceType = "RC";
			je.SourceKey = Convert.ToInt64( head[ DOCKEY_COL]);
			je.RoundingMethod = (DocumentRoundingMethod) head[ ROUNDINGMETHOD_COL ];

			je.EnableCalculateNetTotal();

			je.Save( userID );

			// The journal is saved uncancelled, and a cancelled credit note then cancels it
			// straight after the save.
			if( Convert.TextToBoolean( head[ CANCELLED_COL] ) ) {
				// Journal entry does not allow to save a cancelled entry.
				// Set it back to cancelled.
				if( !je.Cancelled)
					je.CancelDocument( userID );
			}
		}

		/// <summary>
		/// Maps a UDF type to the audit column type; every type not listed is audited as a string.
		/// </summary>
		private DocumentAuditTrail.ColumnType GetType( UDFType type)
		{
			if( type == UDFType.Boolean)
				return DocumentAuditTrail.ColumnType.Boolean;
			else if( type == UDFType.DateRange)
				return DocumentAuditTrail.ColumnType.DateTime;
			else if( type == UDFType.Amount)
				return DocumentAuditTrail.ColumnType.Currency;
			else if( type == UDFType.Number)
				return DocumentAuditTrail.ColumnType.Integer;
			else
				return DocumentAuditTrail.ColumnType.String;
		}

		/// <summary>
		/// Writes the audit trail and activity stream entry for the credit note. Notes with a
		/// SourceType are skipped, and the Original version is read for deleted headers. A change
		/// of the cancelled flag is logged as Cancel or Uncancel instead of Modify.
		/// </summary>
		protected void PostAuditLog( DataSet ds, DBSetting dbSetting )
		{
			DataRow head = ds.Tables[ ARCN_TABLE].Rows[0];

			// Do not post if document is not created from GUI
			if( head[ SOURCETYPE_COL, head.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current ] != DBNull.Value )
				return;

			AuditTrail.EventType eventType;
			if( head.RowState == DataRowState.Added)
				eventType = AuditTrail.EventType.Create;
			else if( head.RowState == DataRowState.Deleted)
				eventType = AuditTrail.EventType.Delete;
			else
				eventType = AuditTrail.EventType.Modify;

			if( head.RowState == DataRowState.Modified ) {
				bool cancelled = Convert.TextToBoolean( head[ CANCELLED_COL]);
				bool cancelledB4 = Convert.TextToBoolean( head[ CANCELLED_COL, DataRowVersion.Original]);
				if( cancelled != cancelledB4 )
					eventType = cancelled ? AuditTrail.EventType.Cancel : AuditTrail.EventType.Uncancel;
			}

			AuditColumnMap cnMap = new AuditColumnMap( Localizer.GetString( ARCNString.ARCreditNote), ds.Tables[ ARCN_TABLE ] );
			
			cnMap.AddColumn( GLTRXID_COL, Localizer.GetString( ARCNString.GLTransactionID ), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( DOCNO_COL, Localizer.GetString( ARCNString.CNNo), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( DEBTORCODE_COL, Localizer.GetString( ARCNString.Debtor), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( JOURNALTYPE_COL, Localizer.GetString( ARCNString.JournalType), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( CNTYPE_COL, Localizer.GetString( ARCNString.CNType), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( REF_COL, Localizer.GetString( ARCNString.Ref), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( DOCDATE_COL, Localizer.GetString( ARCNString.Date), DocumentAuditTrail.ColumnType.DateTime );
			cnMap.AddColumn( TAXDATE_COL, Localizer.GetString( ARCNString.TaxDate), DocumentAuditTrail.ColumnType.DateTime );
			cnMap.AddColumn( DESCRIPTION_COL, Localizer.GetString( ARCNString.Description), DocumentAuditTrail.ColumnType.String );
			cnMap.AddColumn( CURRENCYRATE_COL, Localizer.GetString( ARCNString.CurrencyRate), DocumentAuditTrail.ColumnType.Currency );
			cnMap.AddColumn( ISJOURNAL_COL, Localizer.GetString( ARCNString.IsCreditJournal), DocumentAuditTrail.ColumnType.Boolean );
			cnMap.AddColumn( TOTAXCURRENCYRATE_COL, Localizer.GetString( ARCNString.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Currency );
			cnMap.AddColumn( ROUNDINGMETHOD_COL, Localizer.GetString( ARCNString.RoundingMethod), DocumentAuditTrail.ColumnType.Integer );

			// Find UDF in the header
			UDFColumn[] udf = new UDFUtil(dbSetting).GetUDF( ARCN_TABLE );
			for( int i = 0; i < udf.Length; i ++ ) {
				// UDF types PickList, DynamicList and Matrix are left out of the header audit map.
				if( udf[ i].Type != UDFType.PickList && udf[ i].Type != UDFType.DynamicList && udf[ i].Type != UDFType.Matrix )
					cnMap.AddColumn( udf[ i].FieldName, udf[ i].Caption, GetType( udf[ i].Type ));
			}

			AuditColumnMap cnDtlMap = new AuditColumnMap( Localizer.GetString( ARCNString.Detail), ds.Tables[ ARCNDTL_TABLE]);
            cnDtlMap.AddColumn(ACCNO_COL, Localizer.GetString(ARCNString.DebitAC), DocumentAuditTrail.ColumnType.String);
			cnDtlMap.AddColumn( TOACCOUNTRATE_COL, Localizer.GetString( ARCNString.ToAccountRate), DocumentAuditTrail.ColumnType.Currency );
			cnDtlMap.AddColumn( DTLDESCRIPTION_COL, Localizer.GetString( ARCNString.Description), DocumentAuditTrail.ColumnType.String );
			cnDtlMap.AddColumn( PROJNO_COL, Localizer.GetString( ARCNString.ProjNo), DocumentAuditTrail.ColumnType.String );
			cnDtlMap.AddColumn( DEPTNO_COL, Localizer.GetString( ARCNString.DeptNo), DocumentAuditTrail.ColumnType.String );
			cnDtlMap.AddColumn( TAXTYPE_COL, Localizer.GetString( ARCNString.TaxType), DocumentAuditTrail.ColumnType.String );
			cnDtlMap.AddColumn( TAXRATE_COL, Localizer.GetString( ARCNString.TaxRate), DocumentAuditTrail.ColumnType.Percentage );
			cnDtlMap.AddColumn( SUPPLYPURCHASE_COL, Localizer.GetString( ARCNString.SupplyPurchase), DocumentAuditTrail.ColumnType.String );
			cnDtlMap.AddColumn( DTLTAX_COL, Localizer.GetString( ARCNString.Tax), DocumentAuditTrail.ColumnType.Currency );
			cnDtlMap.AddColumn( AMOUNT_COL, Localizer.GetString( ARCNString.Amount), DocumentAuditTrail.ColumnType.Currency );
			cnDtlMap.AddColumn("TaxAdjustment", Localizer.GetString(ARCNString.TaxAdjustment), DocumentAuditTrail.ColumnType.Currency);
			cnDtlMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(ARCNString.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Currency);

			AuditColumnMap cnKnockOffMap = new AuditColumnMap( Localizer.GetString( ARCNString.KnockOff), ds.Tables[ ARCNKNOCKOFF_TABLE ] );
			cnKnockOffMap.AddColumn( KNOCKOFFDOCTYPE_COL, Localizer.GetString( ARCNString.DocType), DocumentAuditTrail.ColumnType.String  );
			cnKnockOffMap.AddColumn( KNOCKOFFDOCKEY_COL, Localizer.GetString( ARCNString.DocKey), DocumentAuditTrail.ColumnType.String  );
			cnKnockOffMap.AddColumn( KNOCKOFFDOCNO_COL, Localizer.GetString( ARCNString.DocNo), DocumentAuditTrail.ColumnType.String   );
			cnKnockOffMap.AddColumn( KOAMOUNT_COL, Localizer.GetString( ARCNString.Amount), DocumentAuditTrail.ColumnType.Currency  );
			cnKnockOffMap.AddColumn( GAINLOSSDATE_COL, Localizer.GetString( ARCNString.GainLossDate), DocumentAuditTrail.ColumnType.DateTime   );

			DocumentAuditTrail auditTrail = new DocumentAuditTrail( dbSetting, "RC" );
			auditTrail.PostAuditLog( cnMap, cnDtlMap, cnKnockOffMap, dbSetting, eventType );

            // The activity stream entry is written only when SourceKey is also null; a
            // modification is logged only when BuildAuditLog found differences.
            if (head[SOURCETYPE_COL, head.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
                if (head[SOURCEKEY_COL, head.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value) {
					string compareString = "";
					auditTrail.BuildAuditLog(cnMap, cnDtlMap, eventType, ref compareString);

					long docKey;
					if (head.RowState == DataRowState.Deleted)
						docKey = Convert.ToInt64(head[DOCKEY_COL, DataRowVersion.Original]);
					else
						docKey = Convert.ToInt64(head[DOCKEY_COL]);

					string description = "";
					if (eventType == AuditTrail.EventType.Create)
					{
						description = Localizer.GetString(ARCNString.CreateNewARCN, myUserAuthentication.LoginUserID, head[DOCNO_COL].ToString());
						ActivityStream.Activity.Log(dbSetting, "RC", docKey, 0, description, compareString);
					}
					else if (eventType == AuditTrail.EventType.Modify)
					{
						if (compareString.Length > 0)
						{
							description = Localizer.GetString(ARCNString.UpdatedARCN, myUserAuthentication.LoginUserID, head[DOCNO_COL, DataRowVersion.Original].ToString());
							ActivityStream.Activity.Log(dbSetting, "RC", docKey, 0, description, compareString);
						}
					}
					else if (eventType == AuditTrail.EventType.Delete)
					{
						description = Localizer.GetString(ARCNString.DeleteARCN, myUserAuthentication.LoginUserID, head[DOCNO_COL, DataRowVersion.Original].ToString());
						ActivityStream.Activity.Log(dbSetting, "RC", docKey, 0, description, compareString);
					}
                }
            }
		}

		/// <summary>
		/// Stops changes to knock-offs whose gain/loss date falls in the range covered by
		/// GSTProcessor, when the knocked-off document has a bad debt record of type BDR. Added and
		/// deleted knock-offs check their date. A modified one is checked only when its amount or
		/// date changed, and either the old or the new date in range triggers the lookup.
		/// </summary>
		protected void CheckKnockOffDocBadDebt(DataSet ds, DBSetting dbSetting)
		{
			if (YearEndClosing)
				return;

			if (!CheckKnockOffBadDebt)
				return;

			ARBadDebtCommand cmd = ARBadDebtCommand.Create(dbSetting);

			DBDateTime dtFrom = DBNull.Value;
			DBDateTime dtTo = DBNull.Value;

			// The range runs from the earliest FromDate to the latest ToDate in GSTProcessor; if
			// either query returns null, the range stays empty and no bad debt lookups are made.
			object fromDate = dbSetting.ExecuteScalar("SELECT MIN(FromDate) FROM GSTProcessor");
			object toDate = dbSetting.ExecuteScalar("SELECT MAX(ToDate) FROM GSTProcessor");

			if (fromDate != null && toDate != null)
			{
				dtFrom = Convert.ToDateTime(fromDate);
				dtTo = Convert.ToDateTime(toDate);
			}

			foreach (DataRow row in ds.Tables[ARCNKNOCKOFF_TABLE].Rows)
			{
				ARBadDebtEntity badDebt = null;
				long docKey = row.RowState != DataRowState.Deleted ? Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]) : Convert.ToInt64(row[KNOCKOFFDOCKEY_COL, DataRowVersion.Original]);
				string docType = row.RowState != DataRowState.Deleted ? row[KNOCKOFFDOCTYPE_COL].ToString() : row[KNOCKOFFDOCTYPE_COL, DataRowVersion.Original].ToString();
				string docNo = row.RowState != DataRowState.Deleted ? row[KNOCKOFFDOCNO_COL].ToString() : row[KNOCKOFFDOCNO_COL, DataRowVersion.Original].ToString();
				string knockOffDocType = string.Empty;
				string gainLossDate = string.Empty;

				// Every doc type other than "RI" is labelled as a debit note in the error message.
				if (docType == "RI")
					knockOffDocType = "A/R Invoice";
				else
					knockOffDocType = "A/R Debit Note";

				if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Added)
				{
					DateTime glDate = (row.RowState != DataRowState.Deleted) ? Convert.ToDateTime(row[GAINLOSSDATE_COL]) : Convert.ToDateTime(row[GAINLOSSDATE_COL, DataRowVersion.Original]);
					gainLossDate = glDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

					if (dtFrom.HasValue && dtTo.HasValue && glDate.CompareTo((DateTime)dtFrom) >= 0 && glDate.CompareTo((DateTime)dtTo) <= 0)
						badDebt = cmd.LoadARBadDebt(docKey, docType);
				}
				else if (row.RowState == DataRowState.Modified)
				{
					decimal amtBefore = Convert.ToDecimal(row[KOAMOUNT_COL, DataRowVersion.Original]);
					decimal amt = Convert.ToDecimal(row[KOAMOUNT_COL]);
					DateTime glDateBefore = Convert.ToDateTime(row[GAINLOSSDATE_COL, DataRowVersion.Original]);
					DateTime glDate = Convert.ToDateTime(row[GAINLOSSDATE_COL]);
					gainLossDate = string.Format("{0} to {1}", glDateBefore.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), glDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

					if (amtBefore != amt || glDateBefore != glDate)
					{
						if (dtFrom.HasValue && dtTo.HasValue)
						{
							if (((glDateBefore.CompareTo((DateTime)dtFrom) >= 0 && glDateBefore.CompareTo((DateTime)dtTo) <= 0)) ||
							(glDate.CompareTo((DateTime)dtFrom) >= 0 && glDate.CompareTo((DateTime)dtTo) <= 0))
								badDebt = cmd.LoadARBadDebt(docKey, docType);
						}
					}
				}

				if (badDebt != null && badDebt.BadDebtType == ARBadDebtType.BDR)
					throw new AppException(Localizer.GetString(ARCNString.UnableUpdateKnockOffARInvoiceOrARDN, knockOffDocType, docNo, gainLossDate));
			}
		}

        /// <summary>
        /// Cancels or uncancels by loading the note, flipping the Cancelled flag and saving it, so
        /// all validation and reposting happen inside SaveARCN.
        /// </summary>
        public void CancelARCN(long docKey, string userID) {
			ARCNEntity aCN = GetARCN( docKey );
			aCN.ARCNTable.Rows[0][ CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText( true );
			SaveARCN( aCN, userID );
        }

        public void CancelARCN(string docNo, string userID) {
			CancelARCN( GetDocKey( docNo ), userID );
        }

        public void UncancelARCN(long docKey, string userID) {
			ARCNEntity aCN = GetARCN( docKey );
			aCN.ARCNTable.Rows[0][ CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText( false );
			SaveARCN( aCN, userID );
        }

        public void UncancelARCN(string docNo, string userID) {
			UncancelARCN( GetDocKey( docNo ), userID );
        }

        /// <summary>
        /// Deletes each key in turn and keeps going after a failure. An AbortException skips its
        /// key silently; any other error is recorded against the key, and one DeleteARCNException
        /// with all of them is thrown at the end.
        /// </summary>
        public void DeleteARCNs(long[] docKey, string userID) {
			if( docKey == null ) throw new ArgumentNullException( "docKey" );

			DeleteARCNException ex = new DeleteARCNException();

			for( int i = 0; i < docKey.Length; i ++ ) {
                try {
                    DeleteARCN(docKey[i], userID);
                } catch (CYDETOR.TelroNex.ContextException.AbortException) {
                } catch ( Exception e) {
					ex.SetError( docKey[ i ], e );
				}
			}
            if (ex.Error.Count > 0) throw ex;
		}

		/// <summary>
		/// Only SQL servers are supported; any other server type throws ArgumentException. The new
		/// instance is given the shared settings, user authentication, fiscal year and both period
		/// boundaries, which the helpers above read without null checks.
		/// </summary>
		public static ARCNDataAccess Create( DBSetting dbSetting )
		{
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                SqlARCNDataAccess arcnDataAccess = new SqlARCNDataAccess(dbSetting);
                arcnDataAccess.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
                arcnDataAccess.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
                arcnDataAccess.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
                arcnDataAccess.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
                arcnDataAccess.FiscalYearStartPeriod = arcnDataAccess.myFiscalYear.FiscalYearStartPeriod;
                arcnDataAccess.ActualDataStartPeriod = arcnDataAccess.myFiscalYear.ActualDataStartPeriod;
                return arcnDataAccess;
            }
			else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}
	}
}
