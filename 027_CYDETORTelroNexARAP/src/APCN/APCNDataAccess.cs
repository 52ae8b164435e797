/*
 * Validates, allocates and posts accounts-payable credit notes held in ADO.NET DataSets. Each
 * helper reads the master row at index 0 of the APCN table, along with its APCNDTL, APCNKnockOff
 * and APCNKnockOffDetail tables. A second documents DataSet carries the APInvoice and APDN rows,
 * and their detail tables, that the note is knocked off against. UpdateKnockOff and
 * ProcessKnockOff write the payment totals on those documents, plus the LocalCNAmt and
 * LocalInvoiceAmt values that SetGainLossDate, PostOBTrans and PostGL later read as exchange gain
 * or loss. GetPostingData splits each detail line across those knock-offs to give the unapplied,
 * opening-balance and GL amounts. Fiscal periods, settings and user data sit in fields that Create
 * fills before returning the SQL Server subclass, and the abstract members leave loading, saving
 * and lookups to the derived class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.RegistryID.GLLogic;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.ForeignCurrencyRevaluation;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using ICSharpCode.SharpZipLib.Zip;
using RIDMisc = CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.ARAP.Exceptions;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.ARAP.APBadDebt;
namespace CYDETOR.TelroNex.ARAP.APCN
{
    /// <summary>
    /// Abstract base for credit-note data access. Create is its only factory, and it returns a
    /// SqlAPCNDataAccess after filling the period and settings fields that every concrete helper
    /// below reads. The concrete helpers are protected or public and never save the DataSet
    /// themselves. They only check it, adjust its rows, or post side records (GL, opening balance,
    /// tax, journal entry, audit), so a save routine must call them in an order that leaves the
    /// rows consistent before they are written.
    /// </summary>
    public abstract class APCNDataAccess
    {
        #region Constants
        /// <summary>
        /// Names of the DataTables the helpers index by string. The first four live in the
        /// credit-note DataSet (ds), while the invoice and debit-note tables live in the separate
        /// documents DataSet passed alongside it.
        /// </summary>
        public const string APCN_TABLE = "APCN";
        public const string APCNDTL_TABLE = "APCNDTL";
        public const string APCNKNOCKOFF_TABLE = "APCNKnockOff";
        public const string APCNKNOCKOFFDETAIL_TABLE = "APCNKnockOffDetail";
        public const string APINVOICE_TABLE = "APInvoice";
        public const string APINVOICEDTL_TABLE = "APInvoiceDTL";
        public const string APDN_TABLE = "APDN";
        public const string APDNDTL_TABLE = "APDNDTL";

        /// <summary>
        /// Column names of the master APCN row. Several constants in the groups below share the
        /// same text (for example DocKey, Description, Tax, Amount), so they name the same column
        /// and can be used interchangeably.
        /// </summary>
        public const string DOCKEY_COL = "DocKey";
        public const string DOCNO_COL = "DocNo";
        public const string CREDITORCODE_COL = "CreditorCode";
        public const string JOURNALTYPE_COL = "JournalType";
        public const string CNTYPE_COL = "CNType";
        public const string REF_COL = "Ref";
        public const string DOCDATE_COL = "DocDate";
        public const string DOCDATE2_COL = "DocDate2";
        public const string TAXDATE_COL = "TaxDate";
        public const string DESCRIPTION_COL = "Description";
        public const string CURRENCYCODE_COL = "CurrencyCode";
        public const string CURRENCYRATE_COL = "CurrencyRate";
        public const string TOTAXCURRENCYRATE_COL = "ToTaxCurrencyRate";
        public const string TOTAL_COL = "Total";
        public const string LOCALTOTAL_COL = "LocalTotal";
        public const string TOTAL2_COL = "Total2";
        public const string LOCALTOTAL2_COL = "LocalTotal2";
        public const string EXTAX_COL = "ExTax";
        public const string LOCALEXTAX_COL = "LocalExTax";
        public const string TAX_COL = "Tax";
        public const string LOCALTAX_COL = "LocalTax";
        public const string TAXCURRENCYTAX_COL = "TaxCurrencyTax";
        public const string NETTOTAL_COL = "NetTotal";
        public const string LOCALNETTOTAL_COL = "LocalNetTotal";
        public const string KNOCKOFFAMT_COL = "KnockoffAmt";
        public const string REFUNDAMT_COL = "RefundAmt";
        public const string CANCELLED_COL = "Cancelled";
        public const string ISJOURNAL_COL = "IsJournal";
        public const string JEKEY_COL = "JEKey";
        public const string NOTE_COL = "Note";
        public const string EXTERNALLINK_COL = "ExternalLink";
        public const string LASTMODIFIED_COL = "LastModified";
        public const string LASTMODIFIEDUSERID_COL = "LastModifiedUserID";
        public const string CREATEDTIMESTAMP_COL = "CreatedTimeStamp";
        public const string CREATEDUSERID_COL = "CreatedUserID";
        public const string SOURCETYPE_COL = "SourceType";
        public const string SOURCEKEY_COL = "SourceKey";
        public const string REFNO2_COL = "RefNo2";
        public const string SUPPLIERIVNO_COL = "SupplierInvoiceNo";
        public const string SUPPLIERCNNO_COL = "SupplierCNNo";
        public const string REASON_COL = "Reason";
        public const string INCLUSIVETAX_COL = "InclusiveTax";
        public const string TAXABLEAMT_COL = "TaxableAmt";
        public const string LOCALTAXABLEAMT_COL = "LocalTaxableAmt";
        public const string TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
        public const string GLTRXID_COL = "GLTrxID";
        public const string ROUNDINGMETHOD_COL = "RoundingMethod";

        /// <summary>
        /// Column names of APCNDTL detail lines. NetAmount, UnappliedAmount and KnockOffAmount on a
        /// line must satisfy KnockOffAmount &lt;= UnappliedAmount &lt;= NetAmount, which
        /// CheckIntegrity enforces.
        /// </summary>
        public const string DTLKEY_COL = "DtlKey";
        public const string DTLDOCKEY_COL = "DocKey";
        public const string SEQ_COL = "Seq";
        public const string ACCNO_COL = "AccNo";
        public const string TOACCOUNTRATE_COL = "ToAccountRate";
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
        public const string UNAPPLIEDAMOUNT_COL = "UnappliedAmount";
        public const string LOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount";
        public const string KNOCKOFFAMOUNT_COL = "KnockOffAmount";
        public const string DTLTAXABLEAMT_COL = "TaxableAmt";
        public const string DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt";
        public const string DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
        public const string SUBTOTAL_COL = "SubTotal";
        public const string LOCALSUBTOTAL_COL = "LocalSubTotal";
        public const string SOURCEDTLKEY_COL = "SourceDtlKey";
        public const string SOURCEDTLTYPE_COL = "SourceDtlType";
        public const string SUPPLYPURCHASE_COL = "SupplyPurchase";

        /// <summary>
        /// Column names of APCNKnockOff rows. Each row ties the note to one target document through
        /// KnockOffDocType and KnockOffDocKey, and carries the knocked-off Amount and the
        /// GainLossDate used when posting exchange differences.
        /// </summary>
        public const string KNOCKOFFKEY_COL = "KnockOffKey";
        public const string KODOCKEY_COL = "DocKey";
        public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
        public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
        public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
        public const string KOAMOUNT_COL = "Amount";
        public const string GAINLOSSDATE_COL = "GainLossDate";

        /// <summary>
        /// Column names of APCNKnockOffDetail rows, one per target detail line. LocalInvoiceAmt
        /// minus LocalCNAmt on such a row is the exchange gain or loss that SetGainLossDate,
        /// PostOBTrans and PostGL act on.
        /// </summary>
        public const string KODTLKNOCKOFFKEY_COL = "KnockOffKey";
        public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
        public const string KODTLAMOUNT_COL = "Amount";
        public const string LOCALCNAMT_COL = "LocalCNAmt";
        public const string LOCALINVOICEAMT_COL = "LocalInvoiceAmt";

        /// <summary>
        /// The X-prefixed constants name columns of the APInvoice and APDN masters and their detail
        /// tables in the documents DataSet. ProcessKnockOff and UpdateKnockOff update PaymentAmt,
        /// LocalPaymentAmt, Outstanding and detail KnockOffAmount through them.
        /// </summary>
        public const string XDOCKEY_COL = "DocKey";
        public const string XDOCNO_COL = "DocNo";
        public const string XCREDITORCODE_COL = "CreditorCode";
        public const string XDOCDATE_COL = "DocDate";
        public const string XDUEDATE_COL = "DueDate";
        public const string XCURRENCYRATE_COL = "CurrencyRate";
        public const string XNETTOTAL_COL = "NetTotal";
        public const string XPAYMENTAMT_COL = "PaymentAmt";
        public const string XLOCALPAYMENTAMT_COL = "LocalPaymentAmt";
        public const string XOUTSTANDING_COL = "Outstanding";
        public const string XLASTMODIFIED_COL = "LastModified";
        public const string XLASTMODIFIEDUSERID_COL = "LastModifiedUserID";
        public const string XDTLKEY_COL = "DtlKey";
        public const string XDTLPROJNO_COL = "ProjNo";
        public const string XDTLDEPTNO_COL = "DeptNo";
        public const string XDTLNETAMOUNT_COL = "NetAmount";
        public const string XDTLLOCALNETAMOUNT_COL = "LocalNetAmount";
        public const string XDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";
        #endregion

        #region Variables
        /// <summary>
        /// Set by Create from FiscalYear. Documents, tax dates and gain/loss dates before this
        /// period go to the opening-balance (OBTrans) records instead of GL entries in PostGL.
        /// </summary>
        internal Period FiscalYearStartPeriod;
        /// <summary>
        /// Set by Create. Dates on or after this period post normally. A gain/loss date that falls
        /// on or after FiscalYearStartPeriod but before this period is moved forward to this date
        /// by SetGainLossDate and PostGL.
        /// </summary>
        internal Period ActualDataStartPeriod;
        internal FiscalYear myFiscalYear;
        internal GeneralSetting myGeneralSetting;
        internal DecimalSetting myDecimalSetting;
        internal UserAuthentication myUserAuthentication;
        /// <summary>
        /// When false, CheckKnockOffDocBadDebt returns at once without loading any bad-debt
        /// records.
        /// </summary>
        internal bool CheckKnockOffBadDebt = true;
        /// <summary>
        /// Gate for the required-tax-type rule in CheckIntegrity. That rule also needs both
        /// registry flags UseTaxType and MustSpecifyTaxType, a nonzero amount and
        /// bDeferredTaxAccount to be true.
        /// </summary>
        internal bool MustUseTaxType = true;
        /// <summary>
        /// While true, PostGL leaves GL transactions untouched and only handles opening balances,
        /// and PostGLTrxIDTrash and CheckKnockOffDocBadDebt return immediately.
        /// </summary>
        internal bool YearEndClosing;
        #endregion

        #region Abstract Functions
        /// <summary>
        /// Persistence and lookup members that the derived class supplies. GetCreditorCurrencyCode,
        /// GetAccCurrency, GetPartialPaymentKnockOffDetail, GetGainLossAccData and
        /// GetCreditorCompanyName are called from the concrete helpers below. SaveAPCN and GetAPCN
        /// are used by the cancel and uncancel helpers.
        /// </summary>
        public abstract APCNEntity NewAPCN();
        public abstract APCNEntity GetAPCN(long docKey);
        internal abstract void YearEndPostOBTrans(APCNEntity aCN, DateTime endDate);
        public abstract void SaveAPCN(APCNEntity aCN, string userID);
        public abstract void DeleteAPCN(long docKey, string userID);
        internal abstract void DeleteAPCN(long docKey, string userID, bool checkDiscountCN);
        public abstract DataTable LoadAPCNData(string[] columns, SearchCriteria criteria);
        public abstract DataTable LoadAPCNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);
        public abstract DataTable LoadPaidDocuments(long docKey);
        public abstract APCNCreditorData GetCreditorData(string accNo, DateTime docDate);
        protected abstract string GetCreditorCurrencyCode(string accNo);
        protected abstract DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);
        protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
        /// <summary>
        /// Fills the gain account, loss account and journal type that PostGL uses for
        /// exchange-difference entries. The values come back through the ref parameters, which
        /// start as empty strings in PostGL.
        /// </summary>
        protected abstract void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
        protected abstract string GetCreditorCompanyName(string accNo);
        public abstract APCNEntity GetAPCN(string docNo);
        public abstract APCNEntity GetAPCN(string supplierCNNo, string creditorCode);
        public abstract void DeleteAPCN(string docNo, string userID);
        public abstract void DeleteAPCN(string supplierCNNo, string creditorCode, string userID);
        protected abstract long GetDocKey(string docNo);
        protected abstract long GetDocKey(string supplierCNNo, string creditorCode);
        public abstract GLTrans GetGLTrans(APCNEntity cn);
        public abstract TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode);
        #endregion

        #region Virtual Functions
        /// <summary>
        /// Raised by DoConfirmChangeTaxTransFormEvent so a handler can decide whether a
        /// tax-transaction change of the given severity may go ahead.
        /// </summary>
        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// Returns the handler's answer when one is attached. With no handler, it throws
        /// UnableToUpdateTaxTransException unless AllowByPassTaxTransSeverity is true, in which
        /// case it returns true. Callers without a UI therefore fail by default.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
        {
            if (this.ConfirmChangeTaxTransFormEvent != null)
                return this.ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
            else if (!this.myAllowByPassTaxTransSeverity)
                throw new Exceptions.UnableToUpdateTaxTransException();
            else
                return true;
        }

        /// <summary>
        /// Backing field for AllowByPassTaxTransSeverity. It defaults to false, so an unhandled
        /// confirmation throws.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity = false;

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Raised by SetGainLossDate with a table of knock-offs that carry an exchange difference.
        /// A handler may edit their ProjNo, DeptNo and UseProjDept, or set Cancel to make
        /// SetGainLossDate return false.
        /// </summary>
        public event APCNGetGainLossEventHandler GetGainLossDate;

        /// <summary>
        /// Virtual so a derived class can intercept the gain/loss prompt. The base version only
        /// forwards to subscribers and does nothing when there are none.
        /// </summary>
        protected virtual void OnGetGainLossDate(APCNGetGainLossEventArgs e)
        {
            if (this.GetGainLossDate != null)
                this.GetGainLossDate(this, e);
        }
        #endregion

        #region Concrete Functions
        /// <summary>
        /// Appends the master row of a brand-new note with default values. All totals start at
        /// zero, so CheckIntegrity's sums agree while the note has no detail lines. The DocNo
        /// placeholder is replaced by EndUpdate.
        /// </summary>
        protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
        {
            DataTable table = ds.Tables[APCN_TABLE];
            DataRow row = table.NewRow();

            DBRegistry registry = DBRegistry.Create(dbSetting);
            // IncOne advances the registry counter for GlobalUniqueKey and returns the new value,
            // so each new note gets a fresh DocKey before it is saved.
            row[DOCKEY_COL] = registry.IncOne(new GlobalUniqueKey());
            // Placeholder text that EndUpdate tests, ignoring case, to decide whether a real
            // document number must still be drawn.
            row[DOCNO_COL] = "<<New>>";
            row[CREDITORCODE_COL] = "";
            row[JOURNALTYPE_COL] = "";
            // With the EmptyDateInGRPNewDocument registry flag set, the date is DateTime.MaxValue
            // as a marker value. Otherwise it defaults to the application system date.
            if (registry.GetBoolean(new EmptyDateInGRPNewDocument()))
                row[DOCDATE_COL] = DateTime.MaxValue;
            else
                row[DOCDATE_COL] = Application.SystemDate;
            row[CURRENCYCODE_COL] = "";
            // Both rates start at 1, which is what CheckIntegrity requires when the note is in
            // local currency and the tax base currency equals the note currency.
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
            row[KNOCKOFFAMT_COL] = 0;
            row[REFUNDAMT_COL] = 0;
            // Boolean columns are stored as text through Convert.BooleanToText and read back with
            // Convert.TextToBoolean throughout this class.
            row[CANCELLED_COL] = Convert.BooleanToText(false);
            row[ISJOURNAL_COL] = Convert.BooleanToText(false);
            row[LASTMODIFIED_COL] = DateTime.Now;
            row[LASTMODIFIEDUSERID_COL] = "";
            row[CREATEDTIMESTAMP_COL] = DateTime.Now;
            row[CREATEDUSERID_COL] = "";
            // Prefills the description with the value last saved for a credit note in the
            // registry.
            row[DESCRIPTION_COL] = registry.GetString(new RegistryID.LastSavedDescriptionID.APCreditNoteDescriptionID());
            row[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
            row[TAXABLEAMT_COL] = 0;
            row[LOCALTAXABLEAMT_COL] = 0;
            row[TAXCURRENCYTAXABLEAMT_COL] = 0;
            // The rounding method comes from the registry default, passed through
            // DocumentHelper.GetLatestRoundingMethod. PostJournal later casts this column to
            // DocumentRoundingMethod.
            row[ROUNDINGMETHOD_COL] = Data.DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new RIDMisc.DefaultDocumentRoundingMethod()));
            table.Rows.Add(row);
        }

        /// <summary>
        /// Final stamping before a save: creation data on new rows, a document number if the
        /// placeholder is still there, modification data, and cleanup of DocDate2 and TaxDate. It
        /// returns without touching anything when the DataSet has no changes, so an unchanged note
        /// keeps its stamps.
        /// </summary>
        protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting, bool bUseLastModified)
        {
            // The master row is read before the HasChanges test, so Rows[0] must exist even when
            // nothing changed.
            DataRow row = ds.Tables[APCN_TABLE].Rows[0];
            if (!ds.HasChanges())
                return;
            // Server time, not local time, is used for every stamp in this call, so
            // CreatedTimeStamp and LastModified agree on a new row.
            DateTime time = dbSetting.GetServerTime();
            if (row.RowState == DataRowState.Added)
            {
                row[CREATEDTIMESTAMP_COL] = time;
                row[CREATEDUSERID_COL] = userID;
            }
            // A number is drawn only while DocNo still holds the placeholder, so editing a saved
            // note never renumbers it. For example, a new non-journal note calls
            // IncreaseNextNumber with prefix "PR", the given format and its DocDate.
            if (string.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
            {
                Document.Document doc = Document.Document.CreateDocument(dbSetting);
                bool isJournal = Convert.TextToBoolean(row[ISJOURNAL_COL]);
                string docPrefix = null;

                // Journal notes and ordinary notes draw from two separate number series, chosen by
                // the IsJournal column.
                if (isJournal)
                    docPrefix = "JE";
                else
                    docPrefix = "PR";

                row[DOCNO_COL] = doc.IncreaseNextNumber(docPrefix, docnoFormat, Convert.ToDateTime(row[DOCDATE_COL]));
            }
            // When bUseLastModified is true, the LastModified value already on the row is kept
            // (for example one supplied by an import), but LastModifiedUserID is always
            // overwritten.
            if (!bUseLastModified)
                row[LASTMODIFIED_COL] = time;
            row[LASTMODIFIEDUSERID_COL] = userID;

             // True when DocDate is on or after the actual data start. DocDate2 is only kept for
             // such documents.
             bool isActualDataPeriod = Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(this.ActualDataStartPeriod.Date) >= 0;
            // DocDate2 is nulled when the note is dated before the actual data start, or when it
            // equals DocDate. For example, DocDate and DocDate2 on the same day store null, and
            // later readers fall back to DocDate.
            if (row[DOCDATE2_COL] != DBNull.Value)
            {
                if (!isActualDataPeriod || Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(Convert.ToDateTime(row[DOCDATE2_COL])) == 0)
                    row[DOCDATE2_COL] = DBNull.Value;
            }

            // Double Tax Date
            string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RIDMisc.TaxBaseCurrencyCode());
            // An empty registry value means the tax base currency is the local currency. The same
            // fallback is repeated in CheckIntegrity, CheckCurrencyRate, PostGL, PostTaxTrans and
            // GetTaxTrans.
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            // TaxDate survives only when the tax base currency is "MYR" and TaxDate differs from
            // DocDate. In every other case it is nulled, and CheckIntegrity, PostGL and
            // GetTaxTrans then use DocDate as the tax date.
            if (taxBaseCurrencyCode != "MYR" || (row[TAXDATE_COL] != DBNull.Value && Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(Convert.ToDateTime(row[TAXDATE_COL])) == 0))
                row[TAXDATE_COL] = DBNull.Value;
        }
        /// <summary>
        /// Read-only validation of a note about to be saved. Each rule throws an AppException with
        /// a localized message naming the note, and the first broken rule stops the check. It
        /// covers header fields, currency and tax rates, each detail line, the header totals,
        /// knock-off sums, refund limits, revaluation locks, date order and the deferred tax
        /// accounts.
        /// </summary>
        protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APCN_TABLE].Rows[0];

            DateTime docDate = Convert.ToDateTime(row[DOCDATE_COL]);
            // Null DocDate2 and TaxDate both fall back to DocDate, so the date checks at the end
            // compare against DocDate when those columns are empty.
            DateTime docDate2 = row[DOCDATE2_COL] == DBNull.Value ? Convert.ToDateTime(row[DOCDATE_COL]) : Convert.ToDateTime(row[DOCDATE2_COL]);
            DateTime taxDate = row[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(row[DOCDATE_COL]) : Convert.ToDateTime(row[TAXDATE_COL]);

            bool isActualDataPeriod = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;

            // Localized identifier built from DocKey and inserted into most error messages below.
            string str = Localizer.GetString(APCNString.APCNID, row[DOCKEY_COL].ToString());

            // Checking for Empty DocNo
            if (row[DOCNO_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APCNString.EmptyDocumentNo, str));

            if (row[CREDITORCODE_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APCNString.EmptyCreditorCode, str));

            DBRegistry registry = DBRegistry.Create(dbSetting);
            // The duplicate supplier credit-note check runs only when the registry forbids
            // duplicates. It skips an empty SupplierCNNo and excludes the note's own DocKey, so
            // re-saving an existing note does not count itself.
            if (!registry.GetBoolean(new RIDMisc.AllowDuplicateSupplierDocumentNumber()))
            {
                if (row[SUPPLIERCNNO_COL].ToString().Length != 0 && Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM APCN WHERE CreditorCode=? AND SupplierCNNo=? AND DocKey<>?", row[CREDITORCODE_COL], row[SUPPLIERCNNO_COL], row[DOCKEY_COL])) > 0)
                    throw new AppException(Localizer.GetString(APCNString.SupplierCNNoExist, row[SUPPLIERCNNO_COL]));
            }

            // Checking For Empty Journal Type
            if (row[JOURNALTYPE_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APCNString.EmptyJournalType, str));

            // Checking For Empty Currency Code
            string currencyCode = row[CURRENCYCODE_COL].ToString();
            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(APCNString.EmptyCurrencyCode, str));

            // Checking For Currency Code Must Equal To Creditor Currency
            string creditorCurrency = this.GetCreditorCurrencyCode(row[CREDITORCODE_COL].ToString());
            if (currencyCode != creditorCurrency)
                throw new AppException(Localizer.GetString(APCNString.CurrencyCodeMustEqualCreditorCurrency, str));

            // Checking For Zero Currency Rate
            decimal currencyRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);
            // The rate must be positive. A note in the local currency must have a rate of exactly
            // 1, so 1.0001 is rejected.
            if (currencyRate <= 0)
                throw new AppException(Localizer.GetString(APCNString.CurrencyRateSmallerThanZero, str));
            if (currencyCode == this.myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
                throw new AppException(Localizer.GetString(APCNString.CurrencyRateNotEqualToOne, str));

            // Checking For Zero To Tax Currency Rate
            decimal toTaxCurrencyRate = Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
            // The rules for the tax currency rate use the tax base currency, with the
            // local-currency fallback when the registry value is empty.
            string taxBaseCurrencyCode = registry.GetString(new RIDMisc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            // When the tax base is the local currency and AllowDifferentGSTCurrencyRate is off,
            // ToTaxCurrencyRate must match CurrencyRate. For example, a foreign note at rate 4.2
            // must also carry 4.2 as its tax rate. A note in the tax base currency itself must use
            // 1.
            if (taxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && registry.GetBoolean(new RIDMisc.AllowDifferentGSTCurrencyRate()) == false)
                throw new AppException(Localizer.GetString(APCNString.ToTaxCurrencyRateNotEqualToCurrencyRate, str));
            if (taxBaseCurrencyCode == currencyCode && toTaxCurrencyRate != 1)
                throw new AppException(Localizer.GetString(APCNString.ToTaxCurrencyRateNotEqualToOne, str));
            if (toTaxCurrencyRate <= 0)
                throw new AppException(Localizer.GetString(APCNString.ToTaxCurrencyRateSmallerThanZero, str));

            // Cached because the revaluation check near the end only applies to foreign-currency
            // notes.
            bool defaultCurrencyIsLocal = currencyCode == this.myGeneralSetting.LocalCurrencyCode;

            // Stays true unless the tax base is "MYR" and ApplyMalaysiaGSTLogicOption is 0. In
            // that case it becomes true only when the tax date is on or after the first day of the
            // GST start month.
            bool bDeferredTaxAccount = true;
            if (taxBaseCurrencyCode == "MYR")
            {
                DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
                if (dbRegistry.GetInt32(new RIDMisc.ApplyMalaysiaGSTLogicOption()) == 0)
                {
                    string gstStartDateString = dbRegistry.GetString(new RIDMisc.GSTStartDate());
                    if (gstStartDateString == "")
                    {
                        DateTime defaultGSTStartDate = new DateTime(2015, 4, 1);
                        gstStartDateString = defaultGSTStartDate.ToString("yyyyMMdd");
                    }
                    // Only the first six characters of the yyyyMMdd registry string are read, and
                    // the day is forced to 1. When the string is empty, a fixed default start date
                    // built in code is formatted the same way first.
                    DateTime gstStartDate = new DateTime(
                        Convert.ToInt32(gstStartDateString.Substring(0, 4)),
                        Convert.ToInt32(gstStartDateString.Substring(4, 2)),
                        1);
                    bDeferredTaxAccount = taxDate.CompareTo(gstStartDate) >= 0;
                }
            }

            // Running sums for the header checks. total sums NetAmount in sequence order, tax sums
            // each line's Tax, and localTax sums each line's KnockOffAmount, which is later
            // compared with RefundAmt.
            decimal total = 0;
            decimal tax = 0;
            decimal localTax = 0;
            DataTable detail = ds.Tables[APCNDTL_TABLE];
            foreach (DataRow dtlRow in detail.Rows)
            {
                // A deleted line must not have had a knock-off amount. Only the Original version
                // is readable on a deleted row, and the row is then skipped, so it adds nothing to
                // the sums.
                if (dtlRow.RowState == DataRowState.Deleted)
                {
                    if (Convert.ToDecimal(dtlRow[KNOCKOFFAMOUNT_COL, DataRowVersion.Original]) > 0)
                        throw new AppException(Localizer.GetString(APCNString.UnableDeleteRecordHasKnockedOffAmt, str));
                    continue;
                }

                string accNo = dtlRow[ACCNO_COL].ToString();
                string taxType = dtlRow[TAXTYPE_COL].ToString();
                decimal toAccountRate = Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]);
                decimal amount = Convert.ToDecimal(dtlRow[AMOUNT_COL]);
                decimal taxAmt = Convert.ToDecimal(dtlRow[DTLTAX_COL]);
                decimal localTaxAmt = Convert.ToDecimal(dtlRow[DTLLOCALTAX_COL]);
                decimal knockOffAmount = Convert.ToDecimal(dtlRow[KNOCKOFFAMOUNT_COL]);
                decimal taxAdjAmt = Convert.ToDecimal(dtlRow["TaxAdjustment"]);
                decimal localTaxAdjAmt = Convert.ToDecimal(dtlRow["LocalTaxAdjustment"]);

                // Knock-off amounts cannot be negative. Once a line has a knock-off amount, an
                // edit may not move it to another project or department, because the unapplied
                // split and the postings follow those fields.
                if (knockOffAmount < 0)
                    throw new AppException(Localizer.GetString(APCNString.KnockOffAmtDetailSmallerThanZero, str));
                if (knockOffAmount > 0 && dtlRow.RowState == DataRowState.Modified)
                {
                    if (!(dtlRow[XDTLPROJNO_COL].Equals(dtlRow[XDTLPROJNO_COL, DataRowVersion.Original])))
                        throw new AppException(Localizer.GetString(APCNString.UnableChangeProjNoHasKnockedOffAmt, str));
                    if (!(dtlRow[XDTLDEPTNO_COL].Equals(dtlRow[XDTLDEPTNO_COL, DataRowVersion.Original])))
                        throw new AppException(Localizer.GetString(APCNString.UnableChangeDeptNoHasKnockedOffAmt, str));
                }
                // Check Empty AccNo
                if (isActualDataPeriod && accNo.Length == 0 && amount != 0)
                    throw new AppException(Localizer.GetString(APCNString.UnableSetAmtDetailEmptyAccNo, str));
                // Checking To Account Rate zero
                if (accNo.Length > 0 && toAccountRate <= 0)
                    throw new AppException(Localizer.GetString(APCNString.ToAccRateSmallerEqualThanZeroInDetail, str));
                // Tax, tax adjustment and local tax adjustment each require a tax type on the
                // line. For example, Tax 6 with an empty TaxType fails.
                if (taxType.Length == 0 && taxAmt != 0)
                    throw new AppException(Localizer.GetString(APCNString.UnableSetTaxWithoutTaxTypeInDetail, str));
                if (taxType.Length == 0 && taxAdjAmt != 0)
                    throw new AppException(Localizer.GetString(APCNString.UnableSetTaxAdjustWithoutTaxTypeDetail, str));
                if (taxType.Length == 0 && localTaxAdjAmt != 0)
                    throw new AppException(Localizer.GetString(APCNString.UnableSetLocalTaxAdjustWithoutTaxTypeDetail, str));
                // The tax type becomes mandatory only when all of these hold: MustUseTaxType, the
                // UseTaxType and MustSpecifyTaxType registry flags, bDeferredTaxAccount, and a
                // nonzero amount.
                if (this.MustUseTaxType)
                    if (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType()) && bDeferredTaxAccount && taxType.Length == 0 && amount != 0)
                        throw new AppException(Localizer.GetString(APCNString.TaxTypeMustSelected, str));

                tax += taxAmt;
                localTax += knockOffAmount;
            }

            // A DataView with default settings shows only current rows, so deleted lines are left
            // out of these sums, and sorting by Seq keeps the per-line checks in document order.
            DataView view = new DataView(detail);
            view.Sort = SEQ_COL;
            for (int i = 0; i < view.Count; i++)
            {
                decimal netAmt = Convert.ToDecimal(view[i][NETAMOUNT_COL]);
                decimal unappliedAmt = Convert.ToDecimal(view[i][UNAPPLIEDAMOUNT_COL]);
                // Per line, KnockOffAmount <= UnappliedAmount <= NetAmount. For example, NetAmount
                // 100, UnappliedAmount 60 and KnockOffAmount 70 fails the second test.
                if (unappliedAmt > netAmt)
                    throw new AppException(Localizer.GetString(APCNString.UnappliedAmtLargerThanNetAmtDetail, str));
                if (Convert.ToDecimal(view[i][KNOCKOFFAMOUNT_COL]) > unappliedAmt)
                    throw new AppException(Localizer.GetString(APCNString.KnockoffAmtLargerThanUnappliedAmtDetail));
                total += netAmt;
            }

            // The header totals must match the lines exactly. For example, lines with NetAmount
            // 106 (Tax 6) and 53 (Tax 3) require NetTotal 159, Tax 9 and Total2 150.
            decimal netTotal = Convert.ToDecimal(row[NETTOTAL_COL]);
            if (netTotal != total)
                throw new AppException(Localizer.GetString(APCNString.NetTotalShouldBeCorrect, total, str));

            if (Convert.ToDecimal(row[TAX_COL]) != tax)
                throw new AppException(Localizer.GetString(APCNString.TaxShouldBeCorrect, tax, str));

            decimal total2 = Convert.ToDecimal(row[TOTAL2_COL]);
            decimal localTotal = total - tax;
            if (total2 != localTotal)
                throw new AppException(Localizer.GetString(APCNString.TotalShouldBeCorrect, localTotal, str));

            // For every live knock-off, its detail amounts must each be positive and sum to its
            // Amount. The sum of all knock-off Amounts becomes refundDtlTotal and must equal the
            // header KnockOffAmt.
            decimal refundDtlTotal = 0;
            DataTable knockOff = ds.Tables[APCNKNOCKOFF_TABLE];
            DataTable knockOffDetail = ds.Tables[APCNKNOCKOFFDETAIL_TABLE];
            int knockOffCount = 0;
            bool cancelled = Convert.TextToBoolean(row[CANCELLED_COL]);
            foreach (DataRow dr in knockOff.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                knockOffCount ++;
                decimal knockOffAmt = Convert.ToDecimal(dr["Amount"]);
                long knockOffKey = Convert.ToInt64(dr["KnockOffKey"]);
                // DataTable.Select with only a filter returns current rows, so details already
                // deleted are not counted.
                DataRow[] detailRows = knockOffDetail.Select("KnockOffKey=" + knockOffKey);
                decimal knockOffDetailTotal = 0;
                for (int j = 0; j < detailRows.Length; j++)
                {
                    decimal koAmt = Convert.ToDecimal(detailRows[j]["Amount"]);
                    if (koAmt <= 0)
                        throw new AppException(Localizer.GetString(APCNString.AmtOfKnockOffDetailSmallerEqualZero, str));
                    knockOffDetailTotal += koAmt;
                }
                if (knockOffDetailTotal != knockOffAmt)
                    throw new AppException(Localizer.GetString(APCNString.AmtOfKnockOff, knockOffKey, knockOffDetailTotal, str));
                refundDtlTotal += knockOffAmt;
            }

            // A cancelled note may keep no live knock-off rows and no refund amount.
            if (cancelled && knockOffCount > 0)
                throw new AppException(Localizer.GetString(APCNString.UnableHaveKnockOffRecordsCNCancelled, str));

            decimal totalKnockOffAmt = Convert.ToDecimal(row[KNOCKOFFAMT_COL]);
            if (totalKnockOffAmt != refundDtlTotal)
                throw new AppException(Localizer.GetString(APCNString.KnockOffAmtShouldBeCorrect, refundDtlTotal, str));

            // RefundAmt must equal the summed detail KnockOffAmount collected in localTax.
            decimal refundAmt = Convert.ToDecimal(row[REFUNDAMT_COL]);
            if (refundAmt != localTax)
                throw new AppException(Localizer.GetString(APCNString.RefundAmtShouldBeCorrect, localTax, str));

            // Checking for refund amount larger than net total
            if (totalKnockOffAmt > netTotal - refundAmt)
                throw new AppException(Localizer.GetString(APCNString.KnockOffAmtLargerThanNetTotal, str));
            if (cancelled && refundAmt > 0)
                throw new AppException(Localizer.GetString(APCNString.UnableCancelCNHasRefundAmt, str));

            // Once a refund exists, an edited note may not change creditor, currency or currency
            // rate, because the refunded amounts are tied to them.
            if (refundAmt > 0 && row.RowState == DataRowState.Modified)
            {
                if (!row[CREDITORCODE_COL].Equals(row[CREDITORCODE_COL, DataRowVersion.Original]))
                    throw new AppException(Localizer.GetString(APCNString.UnableChangeCreditorHasRefundAmt, str));
                if (!row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original]))
                    throw new AppException(Localizer.GetString(APCNString.UnableChangeCurrCodeHasRefundAmt, str));
                if (!row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
                    throw new AppException(Localizer.GetString(APCNString.UnableChangeCurrRateHasRefundAmt, str));
            }


            // Every loaded invoice and debit note in the documents DataSet must belong to the
            // note's creditor.
            DataTable APInvoice = documents.Tables[APINVOICE_TABLE];
            DataTable APDN = documents.Tables[APDN_TABLE];
            object creditorCode = row[CREDITORCODE_COL];
            foreach (DataRow dr in APInvoice.Rows)
                if (!dr[CREDITORCODE_COL].Equals(creditorCode))
                    throw new AppException(Localizer.GetString(APCNString.APInvBelongsDiffCreditor, dr[DOCNO_COL], str));
            foreach (DataRow dr in APDN.Rows)
                if (!dr[CREDITORCODE_COL].Equals(creditorCode))
                    throw new AppException(Localizer.GetString(APCNString.APDNBelongsDiffCreditor, dr[DOCNO_COL], str));

            // A non-null RevalueRate marks a revalued note. Its header date, creditor, currency
            // and rate must equal their Original values, and no detail line may be added, deleted,
            // or changed in project, department, tax, amount or tax adjustment.
            if (row["RevalueRate"] != DBNull.Value)
            {
                if (
                    !row[DOCDATE_COL].Equals(row[DOCDATE_COL, DataRowVersion.Original]) ||
                    !row[CREDITORCODE_COL].Equals(row[CREDITORCODE_COL, DataRowVersion.Original]) ||
                    !row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original]) ||
                    !row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original])
                    )
                    throw new AppException(Localizer.GetString(APCNString.UnableChangeAPCNRevalued, str));
                foreach (DataRow dr in detail.Rows)
                {
                    bool change = false;
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Deleted)
                        change = true;
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        if (
                            !dr[XDTLPROJNO_COL].Equals(dr[XDTLPROJNO_COL, DataRowVersion.Original]) ||
                            !dr[XDTLDEPTNO_COL].Equals(dr[XDTLDEPTNO_COL, DataRowVersion.Original]) ||
                            !dr[DTLTAX_COL].Equals(dr[DTLTAX_COL, DataRowVersion.Original]) ||
                            !dr[AMOUNT_COL].Equals(dr[AMOUNT_COL, DataRowVersion.Original]) ||
                            !dr["TaxAdjustment"].Equals(dr["TaxAdjustment", DataRowVersion.Original])
                            )
                            change = true;
                    }
                    if (change)
                        throw new AppException(Localizer.GetString(APCNString.UnableChangeAPCNRevalued, str));
                }
            }
            else
            {
                // An unrevalued foreign-currency note must be dated strictly after the last
                // foreign currency revaluation date. A note dated on that date fails.
                if (defaultCurrencyIsLocal == false)
                {
                    DateTime dt = ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                    if (docDate.CompareTo(dt) <= 0)
                        throw new AppException(Localizer.GetString(APCNString.DocDateCantBeforeRevaluedDate, this.myGeneralSetting.FormatDate(dt), str));
                }
            }

            // DocDate may not fall before DocDate2. With DocDate2 null the two are equal and the
            // check passes.
            if (docDate.CompareTo(docDate2) < 0)
                throw new AppException(Localizer.GetString(APCNString.DocDateCantBeforeDocDate2, GeneralSetting.GetOrCreate(dbSetting).FormatDate(docDate2), str));

            // With the "MYR" tax base, TaxDate may not precede DocDate. When the two differ, the
            // deferred output account must be configured for "S" lines and the deferred input
            // account for all others, because PostGL routes tax through those accounts.
            if (taxBaseCurrencyCode == "MYR")
            {
                if (docDate.CompareTo(taxDate) > 0)
                    throw new AppException(Localizer.GetString(APCNString.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(taxDate), str));
                if (docDate.CompareTo(taxDate) != 0)
                {
                    GSTSettingCommand cmd = GSTSettingCommand.Create(dbSetting);
                    string defInputTaxAC = cmd.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);
                    string defOutputTaxAC = cmd.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
                    foreach (DataRow dr in detail.Rows)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                            continue;
                        if (dr["SupplyPurchase"].ToString() == "S")
                        {
                            if (defOutputTaxAC.Length == 0)
                                throw new AppException(Localizer.GetString(APCNString.EmptyDeferredOutputTaxAccount));
                        }
                        else
                        {
                            if (defInputTaxAC.Length == 0)
                                throw new AppException(Localizer.GetString(APCNString.EmptyDeferredInputTaxAccount));
                        }
                    }
                }
            }

            // With a refund present, an edit may not change LocalNetTotal while NetTotal stays the
            // same, which is the same as changing the local rate through the totals.
            if (refundAmt > 0 && row.RowState == DataRowState.Modified)
                if (row[NETTOTAL_COL, DataRowVersion.Original].Equals(row[NETTOTAL_COL]) && !row[LOCALNETTOTAL_COL, DataRowVersion.Original].Equals(row[LOCALNETTOTAL_COL]))
                    throw new AppException(Localizer.GetString(APCNString.UnableChangeLocalNetTotalHasRefundAmt, str));
        }
        /// <summary>
        /// Entity-level counterpart to CheckIntegrity's rate rules. It still throws for an empty
        /// currency, a currency that differs from the creditor's, and a non-positive rate, but it
        /// corrects the other rate rules on the entity instead of rejecting them.
        /// </summary>
        protected void CheckCurrencyRate(APCNEntity aCN, DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            string str = Localizer.GetString(APCNString.APCNID, aCN.DocKey.ToString());
            string currencyCode = aCN.CurrencyCode;
            decimal currencyRate = aCN.CurrencyRate;

            // Checking For Empty Currency Code
            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(APCNString.EmptyCurrencyCode, str));

            // Checking For Currency Code Must Equal To Creditor Currency
            string creditorCurrencyCode = this.GetCreditorCurrencyCode(aCN.CreditorCode);
            if (currencyCode != creditorCurrencyCode)
                throw new AppException(Localizer.GetString(APCNString.CurrencyCodeMustEqualCreditorCurrency, str));

            // Checking For Zero Currency Rate
            if (currencyRate <= 0)
                throw new AppException(Localizer.GetString(APCNString.CurrencyRateSmallerThanZero, str));

            // A local-currency note has its rate forced to 1 rather than rejected. For example,
            // 1.05 becomes 1, and the local variable follows so the tax-rate rules below see the
            // corrected value.
            if (currencyCode == this.myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
            {
                aCN.CurrencyRate = 1;
                currencyRate = 1;
            }

            // Checking For Zero To Tax Currency Rate
            decimal toTaxCurrencyRate = aCN.ToTaxCurrencyRate;
            string taxBaseCurrencyCode = registry.GetString(new RIDMisc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            // When the tax base is local and different GST rates are not allowed,
            // ToTaxCurrencyRate is set to the currency rate. A note in the tax base currency then
            // has it forced to 1, and that second rule wins if both apply.
            if (taxBaseCurrencyCode == this.myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && registry.GetBoolean(new RIDMisc.AllowDifferentGSTCurrencyRate()) == false)
            {
                aCN.ToTaxCurrencyRate = currencyRate;
                toTaxCurrencyRate = currencyRate;
            }
            if (taxBaseCurrencyCode == currencyCode && toTaxCurrencyRate != 1)
            {
                aCN.ToTaxCurrencyRate = 1;
                toTaxCurrencyRate = 1;
            }
        }

        /// <summary>
        /// Normalizes each live detail line's ToAccountRate from its GL account's currency. An
        /// account in the note's currency gets 1, and an account in local currency gets the note's
        /// CurrencyRate. Any other account currency, or an account missing from the lookup table,
        /// keeps the rate it has.
        /// </summary>
        protected void CheckToAccountRate(DBSetting dbSetting, DataSet ds)
        {
            DataRow row = ds.Tables[APCN_TABLE].Rows[0];
            string currencyCode = row[CURRENCYCODE_COL].ToString();
            decimal currencyRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);


            // Rows.Find on this table needs a primary key on the account number, so GetAccCurrency
            // must return the table keyed that way.
            DataTable accCurrencyTable = this.GetAccCurrency(dbSetting);

            foreach (DataRow dtlRow in ds.Tables[APCNDTL_TABLE].Rows)
            {
                if (dtlRow.RowState == DataRowState.Deleted)
                    continue;

                string accNo = dtlRow[ACCNO_COL].ToString();

                if (accNo.Length > 0)
                {
                    string accountCurrencyCode = "";
                    DataRow accCurrencyRow = accCurrencyTable.Rows.Find(accNo);
                    if (accCurrencyRow != null)
                        accountCurrencyCode = accCurrencyRow[CURRENCYCODE_COL].ToString();
                    decimal toAccountRate = Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]);

                    // For example, a foreign note at rate 4.2 posting to a local-currency account
                    // gets ToAccountRate 4.2, while a line posting to an account in the note's own
                    // currency gets 1.
                    if (accountCurrencyCode == currencyCode)
                    {
                        if (toAccountRate != 1)
                            dtlRow[TOACCOUNTRATE_COL] = 1;
                    }
                    else if (accountCurrencyCode == this.myGeneralSetting.LocalCurrencyCode && toAccountRate != currencyRate)
                        dtlRow[TOACCOUNTRATE_COL] = currencyRate;
                }
            }
        }

        /// <summary>
        /// Brings all knock-off derived values up to date. ProcessKnockOff first updates each
        /// target document and its KO detail rows. UnappliedAmount on every detail line is then
        /// recomputed from GetPostingData. Next, LocalCNAmt is recomputed on every KO detail,
        /// revaluation included. Finally, the net change in LocalCNAmt is added to each target
        /// document's LocalPaymentAmt.
        /// </summary>
        protected void UpdateKnockOff(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool bUseLastModified)
        {
            // Fetched before any row is changed and passed to ProcessKnockOff, which subtracts its
            // LocalInvoiceAmt and Amount values when it assigns the remaining local amount to a
            // fully knocked-off line.
            DataTable knockOffDetailTable = this.GetPartialPaymentKnockOffDetail(ds, documents, dbSetting);

            DataRow APCNRow = ds.Tables[APCN_TABLE].Rows[0];

            DataTable KnockOff = ds.Tables[APCNKNOCKOFF_TABLE];
            DataTable KODetail = ds.Tables[APCNKNOCKOFFDETAIL_TABLE];
            DataTable Invoice = documents.Tables[APINVOICE_TABLE];
            DataTable InvoiceDtl = documents.Tables[APINVOICEDTL_TABLE];
            DataTable DN = documents.Tables[APDN_TABLE];
            DataTable DNDtl = documents.Tables[APDNDTL_TABLE];
            string knockOffDocTypeInvoice = "PB";
            string knockOffDocTypeDN = "PD";
            DateTime currentTime = dbSetting.GetServerTime();

            // Deleted knock-offs are processed too, so their payments are reversed on the target
            // documents. A deleted row's values are only readable through DataRowVersion.Original,
            // so the version is chosen per row.
            foreach (DataRow row in KnockOff.Rows)
            {
                long key = Convert.ToInt64(row[KNOCKOFFKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                string knockOffDocType = row[KNOCKOFFDOCTYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                long docKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                // Only "PB" rows (APInvoice tables) and "PD" rows (APDN tables) are processed, and
                // knock-offs of any other type are left untouched.
                if (knockOffDocType == knockOffDocTypeInvoice)
                    ProcessKnockOff(key, docKey, Invoice, InvoiceDtl, row, KODetail, knockOffDetailTable, userID, currentTime, bUseLastModified);
                else if (knockOffDocType == knockOffDocTypeDN)
                    ProcessKnockOff(key, docKey, DN, DNDtl, row, KODetail, knockOffDetailTable, userID, currentTime, bUseLastModified);
            }

            bool bInclusiveTax = Convert.TextToBoolean(APCNRow[INCLUSIVETAX_COL]);
            TaxType TaxTypeTbl = TaxType.Create(dbSetting);
            // Built only after ProcessKnockOff has created or removed KO detail rows, so the split
            // reflects the new allocation.
            DataTable postRecord = GetPostingData(ds, documents, TaxTypeTbl, dbSetting);
            foreach (DataRow dr in ds.Tables[APCNDTL_TABLE].Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                    continue;

                // Split rows for this detail line. Only those with a null DtlKey and a
                // non-negative amount are unapplied portions, so only they are summed.
                DataRow[] dtlRows = postRecord.Select("CNDtlKey=" + dr["DtlKey"]);
                decimal localUnapplied = 0;
                decimal unapplied = 0;
                for (int i = 0; i < dtlRows.Length; i++)
                {
                    if (dtlRows[i]["DtlKey"] == DBNull.Value)
                    {
                        decimal amt = Convert.ToDecimal(dtlRows[i][AMOUNT_COL]);
                        if (amt >= 0)
                        {
                            unapplied += amt;
                            localUnapplied += Convert.ToDecimal(dtlRows[i]["LocalAmount"]);
                        }
                    }
                }
                string taxType = dr[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(dr[AMOUNT_COL]);
                // For non-negative lines, the part of amount plus tax that exceeds NetAmount is
                // removed from the unapplied total. For example, exclusive amount 100, tax 6 and
                // NetAmount 105 give extra 1, so unapplied drops by 1. With inclusive tax, the
                // amount is first reduced by the tax.
                if (amount >= 0)
                {
                    decimal taxAmount = Convert.ToDecimal(dr[DTLTAX_COL]);
                    if (bInclusiveTax)
                        amount -= taxAmount;

                    decimal netAmount = Convert.ToDecimal(dr["NetAmount"]);
                    decimal extra = amount + taxAmount - netAmount;
                    decimal localExtra = Convert.ToDecimal(dr[LOCALSUBTOTAL_COL]) + Convert.ToDecimal(dr[DTLLOCALTAX_COL]) - Convert.ToDecimal(dr[LOCALNETAMOUNT_COL]);
                    unapplied -= extra;
                    localUnapplied -= localExtra;
                }
                // Each value is written only when it differs, so a line whose unapplied amounts
                // are unchanged gets no new value.
                if (Convert.ToDecimal(dr[UNAPPLIEDAMOUNT_COL]) != unapplied)
                    dr[UNAPPLIEDAMOUNT_COL] = unapplied;
                if (Convert.ToDecimal(dr[LOCALUNAPPLIEDAMOUNT_COL]) != localUnapplied)
                    dr[LOCALUNAPPLIEDAMOUNT_COL] = localUnapplied;
            }

            // Foreign currency revaluation
            bool bRevalue = !(APCNRow["RevalueRate"] == DBNull.Value);
            decimal revalueRate = Convert.ToDecimal(APCNRow["RevalueRate"]);
            decimal localNetTotal = Convert.ToDecimal(APCNRow[LOCALNETTOTAL_COL]) + Convert.ToDecimal(APCNRow["TotalRevalueGainLoss"]);

            ArrayList revalueDetailRecord = new ArrayList();
            // LocalCNAmt of each live KO detail is the sum of its split rows. Without revaluation
            // the rows' LocalAmount is used. For a knock-off flagged Revalue, the FCRevalueLock
            // PrevRevalueRate is used, or LocalAmount when no rate is found. For an unflagged
            // knock-off, Amount times RevalueRate is used, rounded by RoundCurrency.
            foreach (DataRow kODetailRow in KODetail.Rows)
            {
                if (kODetailRow.RowState == DataRowState.Deleted)
                    continue;
                long knockOffDtlKey = Convert.ToInt64(kODetailRow[KNOCKOFFDTLKEY_COL]);
                DataRow[] rows = postRecord.Select("DtlKey=" + knockOffDtlKey);
                decimal localCNAmt = 0;
                for (int j = 0; j < rows.Length; j++)
                {
                    if (bRevalue)
                    {
                        DataRow[] dr = KnockOff.Select("KnockOffKey=" + kODetailRow["KnockOffKey"]);
                        if (Convert.TextToBoolean(dr[0]["Revalue"]))
                        {
                            // Looks up the previous revaluation rate recorded for this note under
                            // the lock whose FCRevalueKey belongs to the knock-off key's row with
                            // PrevRevalue 'F'. A null or DBNull result falls back to the split
                            // row's LocalAmount.
                            object prevAppRevalueRate = dbSetting.ExecuteScalar("SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", APCNRow[DOCKEY_COL], kODetailRow["KnockOffKey"]);
                            if (prevAppRevalueRate == null || prevAppRevalueRate == DBNull.Value)
                            {
                                localCNAmt += Convert.ToDecimal(rows[j]["LocalAmount"]);
                            } 
                            else
                            {
                                localCNAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[j]["Amount"]) * Convert.ToDecimal(prevAppRevalueRate));
                            }
                        }
                        else
                        {
                            localCNAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[j]["Amount"]) * revalueRate);
                        }
                    }
                    else
                    {
                        localCNAmt += Convert.ToDecimal(rows[j]["LocalAmount"]);
                    }
                }
                if (Convert.ToDecimal(kODetailRow[LOCALCNAMT_COL]) != localCNAmt)
                    kODetailRow[LOCALCNAMT_COL] = localCNAmt;
                // Guarantees a numeric zero, so the delta pass at the end can read LocalCNAmt on
                // every row.
                if (kODetailRow[LOCALCNAMT_COL] == DBNull.Value)
                    kODetailRow[LOCALCNAMT_COL] = Decimal.Zero;
                if (bRevalue)
                {
                    revalueDetailRecord.Add(kODetailRow);
                }
            }

            // When a revalued note is fully used (KnockOffAmt = NetTotal - RefundAmt), the last
            // revalued KO detail receives whatever the others leave of the pool. For example, a
            // pool of 1000 with earlier details 333.33 and 333.33 gives the last detail 333.34, so
            // the sum is exact.
            if (bRevalue && (Convert.ToDecimal(APCNRow["KnockOffAmt"]) == Convert.ToDecimal(APCNRow["NetTotal"]) - Convert.ToDecimal(APCNRow["RefundAmt"])))
            {
                for (int j = 0; j < revalueDetailRecord.Count - 1; j++)
                {
                    DataRow knockOffDetailRow = (DataRow)revalueDetailRecord[j];
                    localNetTotal -= Convert.ToDecimal(knockOffDetailRow[LOCALCNAMT_COL]);
                }
                if (revalueDetailRecord.Count > 0)
                {
                    DataRow knockOffDetailRow = (DataRow)revalueDetailRecord[revalueDetailRecord.Count - 1];
                    if (Convert.ToDecimal(knockOffDetailRow[LOCALCNAMT_COL]) != localNetTotal)
                        knockOffDetailRow[LOCALCNAMT_COL] = localNetTotal;
                    if (knockOffDetailRow[LOCALCNAMT_COL] == DBNull.Value)
                        knockOffDetailRow[LOCALCNAMT_COL] = Decimal.Zero;
                }
            }

            // Groups every KO detail row, deleted ones included, by KnockOffKey so that each
            // knock-off's local change can be totalled in one pass.
            Hashtable groupedKoDTL = new Hashtable();
            foreach (DataRow dataRow in KODetail.Rows)
            {
                long key = Convert.ToInt64(dataRow[KODTLKNOCKOFFKEY_COL, dataRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                if (!groupedKoDTL.Contains(key)) {
                    groupedKoDTL[key] = new List<DataRow> { dataRow };
                } else {
                    ((List<DataRow>) groupedKoDTL[key]).Add(dataRow);
                }
            }

            // For each knock-off, the LocalCNAmt change is the current value of added or modified
            // rows minus the Original value of modified or deleted rows. For example, one detail
            // edited from 400 to 420 adds 20 to the target's LocalPaymentAmt, while unchanged rows
            // add nothing.
            foreach (DataRow koRow in KnockOff.Rows)
            {
                DataRowVersion versionCheck = koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                long key = Convert.ToInt64(koRow[KNOCKOFFKEY_COL, versionCheck]);
                string knockOffDocType = koRow[KNOCKOFFDOCTYPE_COL, versionCheck].ToString();
                long docKey = Convert.ToInt64(koRow[KNOCKOFFDOCKEY_COL, versionCheck]);
                DataRow docRow = null;
                if (knockOffDocType == knockOffDocTypeInvoice)
                    docRow = Invoice.Rows.Find(docKey);
                else if (knockOffDocType == knockOffDocTypeDN)
                    docRow = DN.Rows.Find(docKey);
                decimal amt = 0;
                if (groupedKoDTL.Contains(key))
                {
                    foreach (DataRow koDTLRow in (List<DataRow>)groupedKoDTL[key])
                    {
                        if (koDTLRow.RowState == DataRowState.Deleted || koDTLRow.RowState == DataRowState.Modified)
                        {
                            amt -= Convert.ToDecimal(koDTLRow[LOCALCNAMT_COL, DataRowVersion.Original]);
                        }
                        if (koDTLRow.RowState == DataRowState.Added || koDTLRow.RowState == DataRowState.Modified)
                            amt += Convert.ToDecimal(koDTLRow[LOCALCNAMT_COL]);
                    }
                }
                // The target row is written only for a nonzero change. docRow is found only for
                // "PB" and "PD" knock-offs.
                if (amt != 0)
                    docRow[XLOCALPAYMENTAMT_COL] = Convert.ToDecimal(docRow[XLOCALPAYMENTAMT_COL]) + amt;
            }
        }

        /// <summary>
        /// Applies one knock-off row to its target document. A deleted knock-off reverses the
        /// document payment and the detail knock-off amounts, and deletes its KO details. An added
        /// or modified knock-off is checked for overflow and spread over the document's detail
        /// lines in Seq order. Existing KO detail rows are reused, new ones are created, leftovers
        /// are removed, and PaymentAmt and Outstanding are updated.
        /// </summary>
        private void ProcessKnockOff(long key, long docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow, DataTable KODetail, DataTable knockOffDetails, string userID, DateTime currentTime, bool bUseLastModified)
        {
            DataRow docRow = DocMaster.Rows.Find(docKey);
            decimal docPaymentAmt = Convert.ToDecimal(docRow[XPAYMENTAMT_COL]);
            decimal docNetTotal = Convert.ToDecimal(docRow[XNETTOTAL_COL]);
            decimal docCurrencyRate = Convert.ToDecimal(docRow[XCURRENCYRATE_COL]);

            // A revalued target document converts knocked-off amounts at its RevalueRate instead
            // of its original CurrencyRate.
            bool bRevalue = !(docRow["RevalueRate"] == DBNull.Value);
            decimal revalueRate = Convert.ToDecimal(docRow["RevalueRate"]);

            // Reversal. For example, NetTotal 500, PaymentAmt 300 and an original knock-off of 100
            // give PaymentAmt 200 and Outstanding 300. Each KO detail's amount is then taken off
            // its target line's KnockOffAmount before the detail row is deleted.
            if (koRow.RowState == DataRowState.Deleted)
            {
                decimal koAmt = Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]);
                docPaymentAmt -= koAmt;

                docRow[XPAYMENTAMT_COL] = docPaymentAmt;
                docRow[XOUTSTANDING_COL] = docNetTotal - docPaymentAmt;

                DataRow[] detailRows = KODetail.Select("KnockOffKey=" + key);
                for (int i = 0; i < detailRows.Length; i++)
                {

                    DataRow dtlRow = DocDetail.Rows.Find(Convert.ToInt64(detailRows[i][KNOCKOFFDTLKEY_COL]));
                    decimal accKoAmt = Convert.ToDecimal(detailRows[i][KODTLAMOUNT_COL]);
                    decimal accKoDtl = Convert.ToDecimal(dtlRow[XDTLKNOCKOFFAMOUNT_COL]);
                    dtlRow[XDTLKNOCKOFFAMOUNT_COL] = accKoDtl - accKoAmt;

                    detailRows[i].Delete();
                }
            }
            else if (koRow.RowState == DataRowState.Modified || koRow.RowState == DataRowState.Added)
            {
                decimal curKoAmt = Convert.ToDecimal(koRow[KOAMOUNT_COL]);
                // A newly added knock-off has no Original version, so its old amount counts as 0.
                decimal oldKoAmt = koRow.RowState == DataRowState.Modified ? Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]) : 0;

                // The new amount may not exceed the outstanding balance plus this knock-off's old
                // amount. For example, NetTotal 500, PaymentAmt 300 (including the old 100) allows
                // up to 300, so 350 throws PaymentOverflowException.
                if (curKoAmt > docNetTotal - docPaymentAmt + oldKoAmt)
                    throw new PaymentOverflowException(docRow[XDOCNO_COL].ToString());

                // q starts with every existing KO detail of this knock-off. Rows reused below are
                // removed from it, and whatever remains is deleted afterwards.
                DataRow[] kODetailRows = KODetail.Select("KnockOffKey=" + key);
                ArrayList q = new ArrayList();
                for (int i = 0; i < kODetailRows.Length; i++)
                {
                    q.Add(kODetailRows[i]);
                }

                decimal toAllocate = curKoAmt;

                // The document's lines are bubble-sorted by Seq so the amount fills the earliest
                // lines first.
                DataRow[] rows = DocDetail.Select("DocKey=" + docKey);
                // sort by sequence
                for (int i = 0; i < rows.Length; i++)
                {
                    for (int j = 0; j < rows.Length-1; j++)
                    {
                        if (Convert.ToInt32(rows[j][SEQ_COL]) > Convert.ToInt32(rows[j+1][SEQ_COL]))
                        {
                            DataRow temp = rows[j];
                            rows[j] = rows[j + 1];
                            rows[j + 1] = temp;
                        }
                    }
                }

                for (int i = 0; i < rows.Length; i++)
                {
                    long dtlKey = Convert.ToInt64(rows[i][DTLKEY_COL]);
                    decimal netAmt = Convert.ToDecimal(rows[i][NETAMOUNT_COL]);
                    decimal docCurrentKnockOffAmt = Convert.ToDecimal(rows[i][KNOCKOFFAMOUNT_COL]);

                    decimal toApply = 0;
                    DataRow[] toLoop = KODetail.Select("KnockOffDtlKey=" + dtlKey);
                    DataRow newOrModRow = null;
                    bool bThisDetailDone = false;

                    // A line with no KO detail yet takes the lesser of the amount still to
                    // allocate and the line's free amount. For example, toAllocate 250 against
                    // NetAmount 200 with 50 already knocked off applies 150 and leaves 100.
                    if (toLoop.Length == 0)
                    {
                        toApply = toAllocate > (netAmt - docCurrentKnockOffAmt) ? (netAmt - docCurrentKnockOffAmt) : toAllocate;

                        // continue to next detail if there is nothing to knock off
                        if (toApply == 0)
                        {
                            continue;
                        }

                        // create a new knock off detail row for knock off
                        newOrModRow = KODetail.NewRow();
                        newOrModRow[KODTLKNOCKOFFKEY_COL] = key;
                        newOrModRow[KNOCKOFFDTLKEY_COL] = dtlKey;
                        newOrModRow[KOAMOUNT_COL] = toApply;
                        // The new row's LocalInvoiceAmt is the applied amount at the document's
                        // RevalueRate when revalued, otherwise at its CurrencyRate, rounded by
                        // RoundCurrency.
                        if (bRevalue)
                        {
                            newOrModRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(toApply * revalueRate);
                        }
                        else
                        {
                            newOrModRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(toApply * docCurrencyRate);
                        }
                        
                        KODetail.Rows.Add(newOrModRow);

                        // update the detail (unposted)
                        rows[i][KNOCKOFFAMOUNT_COL] = docCurrentKnockOffAmt + toApply;

                        // mark this detail as done
                        if (docCurrentKnockOffAmt + toApply == netAmt)
                        {
                            bThisDetailDone = true;
                        }
                    }
                    else
                    {
                        // reuse the existing knock off detail row
                        newOrModRow = toLoop[0];
                        decimal prevKoAmt = Convert.ToDecimal(newOrModRow[KOAMOUNT_COL]);
                        toApply = toAllocate > (netAmt - docCurrentKnockOffAmt + prevKoAmt) ? (netAmt - docCurrentKnockOffAmt + prevKoAmt) : toAllocate;
                        // continue to next detail if there is nothing to knock off
                        if (toApply == 0)
                            continue;
                        newOrModRow[KOAMOUNT_COL] = toApply;

                        // convert extra amt to local amt    
                        if (prevKoAmt != toApply)
                        {
                            if (bRevalue)
                            {
                                newOrModRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(toApply * revalueRate); 
                            } 
                            else
                            {
                                newOrModRow[LOCALINVOICEAMT_COL] = myDecimalSetting.RoundCurrency(toApply * docCurrencyRate);
                            }
                        }

                        // update the detail (unposted)
                        rows[i][KNOCKOFFAMOUNT_COL] = docCurrentKnockOffAmt - prevKoAmt + toApply;

                        // mark this detail as done
                        if (docCurrentKnockOffAmt - prevKoAmt + toApply == netAmt && prevKoAmt != toApply)
                        {
                            bThisDetailDone = true;
                        }
                        q.Remove(newOrModRow);
                    }

                    toAllocate -= toApply;

                    // take the remaining local amount when the detail is fully knocked off
                    if (bThisDetailDone)
                    {
                        if (bRevalue)
                        {
                            // With revaluation, the remainder is taken only on the last line that
                            // has a positive NetAmount, and only when this knock-off pays the
                            // document in full.
                            int lastNetAmtIndex = 0;
                            // looking for the last line has amount
                            for (int j = rows.Length - 1; j >= 0; j--)
                            {
                                if (Convert.ToDecimal(rows[j][NETAMOUNT_COL]) > 0)
                                {
                                    lastNetAmtIndex = j;
                                    break;
                                }
                            }
                            if (i == lastNetAmtIndex && (docNetTotal == docPaymentAmt - oldKoAmt + curKoAmt))
                            {
                                // The starting pool is LocalNetTotal minus TotalRevalueGainLoss.
                                // Every prior LocalInvoiceAmt in knockOffDetails is taken from it,
                                // and so is every other line's still-unpaid amount at RevalueRate.
                                // What is left goes to this row.
                                decimal remining = Convert.ToDecimal(docRow[LOCALNETTOTAL_COL]) - Convert.ToDecimal(docRow["TotalRevalueGainLoss"]);
                                for (int j = 0; j < rows.Length; j++)
                                {
                                    decimal unruffledAmount = Convert.ToDecimal(rows[j][NETAMOUNT_COL]);
                                    // The lookup is skipped when knockOffDetails has no columns,
                                    // since the KnockOffDtlKey filter needs that column to exist.
                                    if (knockOffDetails.Columns.Count > 0)
                                    {
                                        DataRow[] innerToLoop = knockOffDetails.Select("KnockOffDtlKey=" + Convert.ToInt64(rows[j][DTLKEY_COL]));
                                        for (int k=0; k < innerToLoop.Length; k++)
                                        {
                                            remining -= Convert.ToDecimal(innerToLoop[k][LOCALINVOICEAMT_COL]);
                                            unruffledAmount -= Convert.ToDecimal(innerToLoop[k]["Amount"]);
                                        }
                                    }
                                    if (i != j)
                                    {
                                        remining -= myDecimalSetting.RoundCurrency(unruffledAmount * revalueRate);
                                    }
                                }
                                newOrModRow[LOCALINVOICEAMT_COL] = remining;
                            }
                        } 
                        else
                        {
                            decimal remining = Convert.ToDecimal(rows[i][LOCALNETAMOUNT_COL]);
                            if (knockOffDetails.Columns.Count > 0)
                            {
                                DataRow[] innerToLoop = knockOffDetails.Select("KnockOffDtlKey=" + dtlKey);
                                for (int j = 0; j < innerToLoop.Length; j++)
                                {
                                    remining -= Convert.ToDecimal(innerToLoop[j][LOCALINVOICEAMT_COL]);
                                }
                            }
                            newOrModRow[LOCALINVOICEAMT_COL] = remining;
                        }
                    }
                }



                // remove extra kod rows
                foreach (DataRow rowToRemove in q)
                {
                    long dtlKey = Convert.ToInt64(rowToRemove[KNOCKOFFDTLKEY_COL]);
                    DataRow dtlRow = DocDetail.Rows.Find(dtlKey);
                    decimal docKnockOffAmt = Convert.ToDecimal(dtlRow[KNOCKOFFAMOUNT_COL]);
                    dtlRow[KNOCKOFFAMOUNT_COL] = docKnockOffAmt - Convert.ToDecimal(rowToRemove[KOAMOUNT_COL]);
                    rowToRemove.Delete();
                }


                // when the payment is over allocated
                if (toAllocate != 0)
                    throw new AppException(Localizer.GetString(APCNString.NotEnoughDetailToKnockOff, DocDetail));

                // The payment is replaced by the net change. For example, PaymentAmt 300 with old
                // 100 and new 250 becomes 450, leaving Outstanding 50 on NetTotal 500.
                docPaymentAmt = docPaymentAmt - oldKoAmt + curKoAmt;
                docRow[XPAYMENTAMT_COL] = docPaymentAmt;
                docRow[XOUTSTANDING_COL] = docNetTotal - docPaymentAmt;
            }
        }

        /// <summary>
        /// Assigns or validates GainLossDate on every live knock-off and checks it against the
        /// fiscal year. It collects knock-offs with an exchange difference, or all of them when the
        /// registry asks for project and department on every knock-off, into a table for the
        /// GetGainLossDate event, then copies the handler's edits back. It returns false only when
        /// the handler cancels.
        /// </summary>
        protected bool SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            DataTable tempDt = new DataTable();
            tempDt.Columns.Add("Type", typeof(System.String));
            tempDt.Columns.Add("DocKey", typeof(System.Int64));
            tempDt.Columns.Add("DocDate", typeof(System.DateTime));
            tempDt.Columns.Add("DocNo", typeof(System.String));
            tempDt.Columns.Add("OrgAmt", typeof(System.Decimal));
            tempDt.Columns.Add("Outstanding", typeof(System.Decimal));
            tempDt.Columns.Add("PaidAmt", typeof(System.Decimal));
            tempDt.Columns.Add("GainLossAmt", typeof(System.Decimal));
            tempDt.Columns.Add("ProjNo", typeof(System.String));
            tempDt.Columns.Add("DeptNo", typeof(System.String));
            tempDt.Columns.Add("UseProjDept", typeof(System.String));

            DateTime cnDate = Convert.ToDateTime(ds.Tables[APCN_TABLE].Rows[0]["DocDate"]);
            string docTypeInvoice = "PB";
            string docTypeDN = "PD";
            // When this registry flag is set, a user-entered gain/loss date must not precede
            // either the note date or the target document's date.
            bool bDateMustGreater = DBRegistry.Create(dbSetting).GetBoolean(new RIDMisc.KnockOffDateMustGreaterThanOrEqualToDocumentDate());
            foreach (DataRow knockOffRow in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
            {
                if (knockOffRow.RowState != DataRowState.Deleted)
                {
                    DataRow[] knockOffDetailArray = ds.Tables[APCNKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + knockOffRow["KnockOffKey"]);
                    string docType = knockOffRow[KNOCKOFFDOCTYPE_COL].ToString();
                    long docKey = Convert.ToInt64(knockOffRow[KNOCKOFFDOCKEY_COL]);
                    DataTable kODocTable = null;
                    if (docType == docTypeInvoice)
                        kODocTable = documents.Tables[APINVOICE_TABLE];
                    else if (docType == docTypeDN)
                        kODocTable = documents.Tables[APDN_TABLE];
                    // The target must be present in the documents DataSet, and only "PB" and "PD"
                    // knock-offs have a table to look in.
                    DataRow kODocKey = kODocTable.Rows.Find(docKey);
                    DateTime kODocDate = Convert.ToDateTime(kODocKey[XDOCDATE_COL]);
                    // The default is the later of the target document's date and the note's date.
                    // When that falls on or after the fiscal year start but before the actual data
                    // start, it moves to the actual data start date.
                    DateTime kODate = kODocDate.CompareTo(cnDate) > 0 ? kODocDate : cnDate;
                    if (kODate.CompareTo(ActualDataStartPeriod.Date) < 0 && kODate.CompareTo(FiscalYearStartPeriod.Date) >= 0)
                        kODate = ActualDataStartPeriod.Date;

                    // An empty date is filled with the default. An existing date is kept and only
                    // validated when the registry flag requires it.
                    if (knockOffRow[GAINLOSSDATE_COL] == DBNull.Value)
                        knockOffRow[GAINLOSSDATE_COL] = kODate;
                    else if (bDateMustGreater)
                    {
                        DateTime kODateTemp = Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL]);
                        if (kODateTemp.CompareTo(cnDate) < 0 || kODateTemp.CompareTo(kODocDate) < 0)
                            throw new AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
                    }

                    // FiscalYear.CheckTransactionDate is run on the final gain/loss date, whether
                    // it was defaulted or user-entered.
                    myFiscalYear.CheckTransactionDate(Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL]), APCN_TABLE, dbSetting, false);

                    bool bExchgGainLoss = false;
                    bool bAlwaysConfirmProjDept = DBRegistry.Create(dbSetting).GetBoolean(new RIDMisc.AlwaysAskForProjectDeptWhenKnockOff());
                    decimal GainLossAmt = 0;
                    // GainLossAmt sums LocalInvoiceAmt minus LocalCNAmt over the knock-off's
                    // details. For example, 412.00 against 400.00 gives 12.00 and marks the
                    // knock-off as having an exchange difference.
                    for (int i = 0; i < knockOffDetailArray.Length; i++)
                    {
                        decimal localCNAmt = Convert.ToDecimal(knockOffDetailArray[i][LOCALCNAMT_COL]);
                        decimal localInvAmt = Convert.ToDecimal(knockOffDetailArray[i][LOCALINVOICEAMT_COL]);
                        decimal amtDiff = localInvAmt - localCNAmt;

                        if (amtDiff != 0)
                        {
                            GainLossAmt += amtDiff;
                            bExchgGainLoss = true;
                        }
                    }

                    // The non-short-circuit | evaluates both flags and gives the same result as
                    // ||. A knock-off with no difference, when the registry does not ask anyway,
                    // has its project and department cleared and UseProjDept set to "F".
                    if (bExchgGainLoss | bAlwaysConfirmProjDept)
                    {
                        if (knockOffRow["UseProjDept"] == DBNull.Value)
                            knockOffRow["UseProjDept"] = "F";

                        DataRow dtlRow = tempDt.NewRow();
                        dtlRow["Type"] = docType;
                        dtlRow["DocKey"] = docKey;
                        dtlRow["DocDate"] = kODocDate;
                        dtlRow["DocNo"] = kODocKey[XDOCNO_COL].ToString();
                        dtlRow["OrgAmt"] = Convert.ToDecimal(kODocKey["NetTotal"]);
                        dtlRow["Outstanding"] = Convert.ToDecimal(kODocKey["Outstanding"]);
                        dtlRow["PaidAmt"] = Convert.ToDecimal(knockOffRow["Amount"]);
                        dtlRow["GainLossAmt"] = GainLossAmt;
                        dtlRow["ProjNo"] = knockOffRow["ProjNo"];
                        dtlRow["DeptNo"] = knockOffRow["DeptNo"];
                        dtlRow["UseProjDept"] = knockOffRow["UseProjDept"];
                        tempDt.Rows.Add(dtlRow);
                    }
                    else
                    {
                        knockOffRow["ProjNo"] = DBNull.Value;
                        knockOffRow["DeptNo"] = DBNull.Value;
                        knockOffRow["UseProjDept"] = "F";
                    }
                }
            }

            if (tempDt.Rows.Count > 0)
            {
                // AcceptChanges makes every row Unchanged before the event, so afterwards Modified
                // marks exactly the rows the handler edited and Original holds the values it saw.
                tempDt.AcceptChanges();
                APCNGetGainLossEventArgs e = new APCNGetGainLossEventArgs(tempDt);
                this.OnGetGainLossDate(e);
                if (e.Cancel)
                {
                    return false;
                }

                // Edited values go back to the knock-off row found by KnockOffDocKey. Only the
                // first match is updated, and only columns the handler changed are copied.
                foreach (DataRow tempDtRow in tempDt.Rows)
                {
                    if (tempDtRow.RowState == DataRowState.Modified)
                    {
                        if (!(tempDtRow["ProjNo"].Equals(tempDtRow["ProjNo", DataRowVersion.Original])))
                            ds.Tables[APCNKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tempDtRow["DocKey"])[0]["ProjNo"] = tempDtRow["ProjNo"];
                        if (!(tempDtRow["DeptNo"].Equals(tempDtRow["DeptNo", DataRowVersion.Original])))
                            ds.Tables[APCNKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tempDtRow["DocKey"])[0]["DeptNo"] = tempDtRow["DeptNo"];
                        if (!(tempDtRow["UseProjDept"].Equals(tempDtRow["UseProjDept", DataRowVersion.Original])))
                            ds.Tables[APCNKNOCKOFF_TABLE].Select("KnockOffDocKey=" + tempDtRow["DocKey"])[0]["UseProjDept"] = tempDtRow["UseProjDept"];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the opening-balance record for a note as of endDate and replaces the stored one
        /// through OBTransCommand for endDate's period. It holds knock-off exchange differences
        /// dated on or before endDate, plus the note's detail amounts split through GetPostingData.
        /// A cancelled note posts nothing.
        /// </summary>
        protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate)
        {
            #region Declare and Initialize Objects

            string documentType = "PC";

            DataRow APCN = ds.Tables[APCN_TABLE].Rows[0];
            OBTransCommand OBCmd = OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);
            
            if (Convert.TextToBoolean(APCN[CANCELLED_COL]))
                return;

            OBTrans OB = new OBTrans(documentType, Convert.ToInt64(APCN[DOCKEY_COL]));

            string creditorAccNo = APCN[CREDITORCODE_COL].ToString();

            #endregion

            #region Knock Off Detail
            string knockOffDocTypeInvoice = "PB";
            string knockOffDocTypeDN = "PD";
            foreach (DataRow row in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    DataRow[] detailRows = ds.Tables[APCNKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    string knockOffDocType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    DataTable knockOffDocDetailTable = null;
                    if (knockOffDocType == knockOffDocTypeInvoice)
                        knockOffDocDetailTable = documents.Tables[APINVOICEDTL_TABLE];
                    else if (knockOffDocType == knockOffDocTypeDN)
                        knockOffDocDetailTable = documents.Tables[APDNDTL_TABLE];

                    object gainLossDateObject = row[GAINLOSSDATE_COL];
                    if (gainLossDateObject != DBNull.Value)
                    {
                        DateTime gainLossDate = Convert.ToDateTime(gainLossDateObject);
                        // A knock-off without a gain/loss date, or dated after endDate,
                        // contributes no exchange difference to this period's opening balance.
                        if (gainLossDate.CompareTo(endDate) <= 0)
                        {
                            for (int i = 0; i < detailRows.Length; i++)
                            {
                                decimal localCNAmt = Convert.ToDecimal(detailRows[i][LOCALCNAMT_COL]);
                                decimal localInvAmt = Convert.ToDecimal(detailRows[i][LOCALINVOICEAMT_COL]);
                                decimal amtDiff = localInvAmt - localCNAmt;

                                if (amtDiff != 0)
                                {
                                    Object knockOffDtlKey = detailRows[i][KNOCKOFFDTLKEY_COL];
                                    Object projNo = knockOffDocDetailTable.Rows.Find(knockOffDtlKey)[XDTLPROJNO_COL];
                                    Object deptNo = knockOffDocDetailTable.Rows.Find(knockOffDtlKey)[XDTLDEPTNO_COL];
                                    // UseProjDept "T" takes project and department from the
                                    // knock-off row instead of from the target document's detail
                                    // line.
                                    if (row["UseProjDept"].ToString() == "T")
                                    {
                                        projNo = row[PROJNO_COL];
                                        deptNo = row[DEPTNO_COL];
                                    }
                                    // The difference is added under the creditor with zero as the
                                    // first amount and amtDiff as the second.
                                    OB.Add(creditorAccNo, projNo, deptNo, 0M, amtDiff);
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region Detail
            bool bInclusiveTax = Convert.TextToBoolean(APCN[INCLUSIVETAX_COL]);
            TaxType TaxTypeTbl = TaxType.Create(dbSetting);
            // Each detail line, in Seq order, consumes split rows until its amount without tax
            // reaches zero. Every consumed split row's Amount is set to 0, so later lines and the
            // tax pass skip it.
            DataTable postRecord = GetPostingData(ds, documents, TaxTypeTbl, dbSetting);
            DataView detail = new DataView(ds.Tables[APCNDTL_TABLE]);
            detail.Sort = SEQ_COL;
            foreach (DataRowView drv in detail)
            {                
                string taxType = drv[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(drv[AMOUNT_COL]);
                decimal taxAmount = Convert.ToDecimal(drv[DTLTAX_COL]);
                if (bInclusiveTax)
                    amount -= taxAmount;

                foreach (DataRow rcRow in postRecord.Rows)
                {
                    if (amount == 0)
                        break;
                    decimal rcAmount = Convert.ToDecimal(rcRow[AMOUNT_COL]);
                    decimal rcLocalAmount = Convert.ToDecimal(rcRow["LocalAmount"]);
                    if (rcAmount == 0)
                        continue;
                    OB.Add(creditorAccNo, rcRow[PROJNO_COL], rcRow[DEPTNO_COL], rcAmount, rcLocalAmount);
                    rcRow[AMOUNT_COL] = 0;
                    amount -= rcAmount;
                }

                // The tax portion is consumed the same way, only for lines with a tax type,
                // starting from whatever split rows are still nonzero.
                if (taxType.Length > 0)
                {
                    foreach (DataRow rcRow in postRecord.Rows)
                    {
                        if (taxAmount == 0)
                            break;
                        decimal rcAmount = Convert.ToDecimal(rcRow[AMOUNT_COL]);
                        decimal rcLocalAmount = Convert.ToDecimal(rcRow["LocalAmount"]);
                        if (rcAmount == 0)
                            continue;
                        OB.Add(creditorAccNo, rcRow[PROJNO_COL], rcRow[DEPTNO_COL], rcAmount, rcLocalAmount);
                        rcRow[AMOUNT_COL] = 0;
                        taxAmount -= rcAmount;
                    }
                }

            }
            #endregion

            // Replaces any stored opening-balance record for this document with the one just
            // built.
            OBCmd.AddReplace(OB);

        }
        
        /// <summary>
        /// Returns 0 for a deleted note. Otherwise it assigns a GLTrxID from the registry counter
        /// on first use and returns the stored value on every later call, so one note keeps one id.
        /// </summary>
        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APCN_TABLE].Rows[0];
            if (row.RowState == DataRowState.Deleted)
                return 0L;
            if (row[GLTRXID_COL] == DBNull.Value)
                row[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new GLTrxID());
            return Convert.ToInt64(row[GLTRXID_COL]);
        }

        /// <summary>
        /// Records the note's GLTrxID, the login user, document type "PC", DocKey and the
        /// compressed XML of the whole DataSet in GLTrxIDTrash, with Compressed "T". It is skipped
        /// during year-end closing and when no GLTrxID was assigned. Any failure is written to the
        /// error log instead of being thrown, so the calling operation continues.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
        {
            if (this.YearEndClosing) return;

            DataRow row = ds.Tables[APCN_TABLE].Rows[0];
            try
            {
                if (row[GLTRXID_COL] != DBNull.Value)
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)", Convert.ToInt64(row[GLTRXID_COL]), myUserAuthentication.LoginUserID, "PC", Convert.ToInt64(row[DOCKEY_COL]), this.SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
            }
            catch (Exception ex)
            {
                ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), row[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// BinaryFormatter form of the trash data, read back by DeserializeGLTrxIDTrashData.
        /// PostGLTrxIDTrash uses the compressed XML form instead.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, ds);
            return stream.GetBuffer();
        }
        
        /// <summary>
        /// Writes the DataSet as XML with its schema, then stores those bytes as a single zip entry
        /// named "data" with SharpZipLib. DeserializeGLTrxIDTrashSourceDataViaMemory reverses both
        /// steps.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
        {
            int bufferSize = 10 * 1024;
            byte[] bytes;
            MemoryStream zippedMemoryStream = new MemoryStream();
            using (MemoryStream sourceDataMemoryStream = new MemoryStream())
            {
                ds.WriteXml(sourceDataMemoryStream, XmlWriteMode.WriteSchema);
                bytes = sourceDataMemoryStream.ToArray();
                sourceDataMemoryStream.Close();
            }
            using (MemoryStream inputMemoryStream = new MemoryStream(bytes))
            {
                using (ZipOutputStream outputZipStream = new ZipOutputStream(zippedMemoryStream))
                {
                    ZipEntry entry = new ZipEntry("data");
                    // The entry size is set from the full XML length before any data is written.
                    entry.Size = inputMemoryStream.Length;
                    outputZipStream.PutNextEntry(entry);
                    byte[] buffer = new byte[bufferSize];
                    // Copies in 10 KB chunks. The first read happens before the loop, and the loop
                    // runs until the bytes read reach the input length.
                    int iTotalRead = inputMemoryStream.Read(buffer, 0, buffer.Length);
                    outputZipStream.Write(buffer, 0, iTotalRead);
                    while (iTotalRead < inputMemoryStream.Length)
                    {
                        int iRead = inputMemoryStream.Read(buffer, 0, buffer.Length);
                        outputZipStream.Write(buffer, 0, iRead);
                        iTotalRead += iRead;
                    }
                    // Closing the zip stream finishes the archive in zippedMemoryStream before its
                    // buffer is returned.
                    outputZipStream.Close();
                }
                inputMemoryStream.Close();
            }
            return zippedMemoryStream.GetBuffer();
        }

        /// <summary>
        /// An empty byte array yields an empty DataSet instead of a deserialization attempt.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] serializedDataSet = data;
            if ((int)serializedDataSet.Length != 0)
            {
                MemoryStream stream = new MemoryStream(serializedDataSet);
                BinaryFormatter serializer = new BinaryFormatter();
                ds = (DataSet)serializer.Deserialize(stream);
            }
            return ds;
        }
        
        /// <summary>
        /// Reads only the first zip entry, copies it out in 10 KB chunks, then loads the XML,
        /// schema included, into a new DataSet. An empty byte array yields an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] serializedDataSet = data;
            if ((int)serializedDataSet.Length != 0)
            {
                MemoryStream zippedMemoryStream = new MemoryStream(serializedDataSet);
                int bufferSize = 10 * 1024;

                byte[] bytes;
                using (ZipInputStream inputZipStream = new ZipInputStream(zippedMemoryStream))
                {
                    inputZipStream.GetNextEntry();
                    using (MemoryStream sourceDataMemoryStream = new MemoryStream())
                    {
                        byte[] buffer = new byte[bufferSize];
                        // bufferSize is reused here to hold the number of bytes read, and the loop
                        // ends when a read returns 0.
                        while ((bufferSize = inputZipStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            sourceDataMemoryStream.Write(buffer, 0, bufferSize);
                        }
                        bytes = sourceDataMemoryStream.ToArray();
                        sourceDataMemoryStream.Close();
                    }
                    using (MemoryStream outputMemoryStream = new MemoryStream(bytes))
                    {
                        ds.ReadXml(outputMemoryStream);
                        outputMemoryStream.Close();
                    }
                    inputZipStream.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// Builds and optionally stores the note's GL and opening-balance postings. A deleted note,
        /// or one just cancelled, has its postings removed and gets null; a note already cancelled
        /// also gets null. Otherwise knock-off exchange differences are posted first, then each
        /// detail line's split amounts, then its tax through direct or deferred tax accounts. When
        /// post is true, both records are saved.
        /// </summary>
        protected GLTrans PostGL(DataSet ds, DataSet documents, string userID, DBSetting dbSetting, bool post)
        {
            #region Declare and Initialize Objects

            string documentType = "PC";

            DataRow APCN = ds.Tables[APCN_TABLE].Rows[0];
            GLTransCommand GLCmd = GLTransCommand.Create(dbSetting);
            OBTransCommand OBCmd = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

            // A deleted note that was cancelled originally has no postings to remove. GL entries
            // are left alone during year-end closing, but the opening balance is still removed.
            if (APCN.RowState == DataRowState.Deleted)
            {
                if (!Convert.TextToBoolean(APCN[CANCELLED_COL, DataRowVersion.Original]))
                {
                    if (!this.YearEndClosing)
                        GLCmd.Remove(documentType, Convert.ToInt64(APCN[DOCKEY_COL, DataRowVersion.Original]));
                    OBCmd.Remove(documentType, Convert.ToInt64(APCN[DOCKEY_COL, DataRowVersion.Original]));
                }
                return null;
            }

            if (APCN.RowState == DataRowState.Modified)
            {
                bool bCancelled = Convert.TextToBoolean(APCN[CANCELLED_COL]);
                bool bCancelledOriginal = Convert.TextToBoolean(APCN[CANCELLED_COL, DataRowVersion.Original]);
                // Only a change to cancelled removes postings here. Uncancelling falls through and
                // rebuilds them below.
                if (bCancelled != bCancelledOriginal && bCancelled)
                {
                    GLCmd.Remove(documentType, Convert.ToInt64(APCN[DOCKEY_COL]));
                    OBCmd.Remove(documentType, Convert.ToInt64(APCN[DOCKEY_COL, DataRowVersion.Original]));
                    return null;
                }
            }

            if (Convert.TextToBoolean(APCN[CANCELLED_COL]))
                return null;

            GLTrans GL = new GLTrans(documentType, Convert.ToInt64(APCN[DOCKEY_COL]), Convert.ToInt64(APCN[GLTRXID_COL]), dbSetting);
            OBTrans OB = new OBTrans(documentType, Convert.ToInt64(APCN[DOCKEY_COL]));

            // The supplier's note number, not DocNo, is passed as the document number on every
            // entry. DocNo goes in as the reference.
            string docNo = APCN[SUPPLIERCNNO_COL].ToString();
            string creditorAccNo = APCN[CREDITORCODE_COL].ToString();
            string gainAccount = "";
            string lossAccount = "";
            string gainLossJournalType = "";
            this.GetGainLossAccData(creditorAccNo, ref gainAccount, ref lossAccount, ref gainLossJournalType);

            string cNREF = APCN[DOCNO_COL].ToString();
            DateTime docDate = Convert.ToDateTime(APCN[DOCDATE_COL]);

            // needReversal means the note predates the fiscal year, so detail amounts go to the
            // opening balance. normalPost means it is in the actual data period and gets GL
            // entries. A note dated between the two periods produces neither for its detail
            // amounts.
            bool needReversal = docDate.CompareTo(this.FiscalYearStartPeriod.Date) < 0;
            bool normalPost = docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;

            string knockOffDocTypeInvoice = "PB";
            string knockOffDocTypeDN = "PD";

            // docKeyVal starts one below the key returned by NewDEKey and is raised before each
            // entry pair, so both sides of a pair share one key. The number of extra keys used is
            // passed back to NewDEKey at the end.
            long docKey = GL.NewDEKey();
            long docKeyVal = docKey - 1;

            #endregion

            #region Knock Off Detail
            foreach (DataRow row in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    DataRow[] detailRows = ds.Tables[APCNKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    string knockOffDocType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    DataTable knockOffDocDetailTable = null;
                    if (knockOffDocType == knockOffDocTypeInvoice)
                        knockOffDocDetailTable = documents.Tables[APINVOICEDTL_TABLE];
                    else if (knockOffDocType == knockOffDocTypeDN)
                        knockOffDocDetailTable = documents.Tables[APDNDTL_TABLE];

                    object gainLossDateObject = row[GAINLOSSDATE_COL];
                    if (gainLossDateObject != DBNull.Value)
                    {
                        DateTime gainLossDate = Convert.ToDateTime(gainLossDateObject);
                        // A gain/loss date in the gap between fiscal year start and actual data
                        // start is moved to the actual data start, and the row is updated too.
                        if (gainLossDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)
                        {
                            if (gainLossDate.CompareTo(this.FiscalYearStartPeriod.Date) >= 0)
                                row[GAINLOSSDATE_COL] = gainLossDateObject = this.ActualDataStartPeriod.Date;
                        }
                    }

                    for (int i = 0; i < detailRows.Length; i++)
                    {
                        decimal localCNAmt = Convert.ToDecimal(detailRows[i][LOCALCNAMT_COL]);
                        decimal localInvAmt = Convert.ToDecimal(detailRows[i][LOCALINVOICEAMT_COL]);
                        decimal amtDiff = localInvAmt - localCNAmt;
                        if (amtDiff != 0)
                        {
                            object knockOffDtlKey = detailRows[i][KNOCKOFFDTLKEY_COL];
                            object projNo = knockOffDocDetailTable.Rows.Find(knockOffDtlKey)[XDTLPROJNO_COL];
                            object deptNo = knockOffDocDetailTable.Rows.Find(knockOffDtlKey)[XDTLDEPTNO_COL];
                            if (row["UseProjDept"].ToString() == "T")
                            {
                                projNo = row[PROJNO_COL];
                                deptNo = row[DEPTNO_COL];
                            }

                            // A positive difference posts to the gain account with the gain
                            // remark, a negative one to the loss account with the loss remark. For
                            // example, LocalInvoiceAmt 412 against LocalCNAmt 400 is a gain of 12.
                            string toAccount = gainAccount;
                            string accountRemarkAppendString = Localizer.GetString(APCNString.ForeignCurrGain);
                            if (amtDiff < 0)
                            {
                                toAccount = lossAccount;
                                accountRemarkAppendString = Localizer.GetString(APCNString.ForeignCurrLoss);
                            }

                            DateTime gainLossDate = Convert.ToDateTime(gainLossDateObject);
                            // A difference dated before the fiscal year goes to the opening
                            // balance. Otherwise two mirrored local-currency single entries post
                            // amtDiff and -amtDiff between the creditor and the gain or loss
                            // account, keyed by the target detail line.
                            if (gainLossDate.CompareTo(this.FiscalYearStartPeriod.Date) < 0)
                            {
                                OB.Add(creditorAccNo, projNo, deptNo, Decimal.Zero, amtDiff);
                            }
                            else
                            {
                                docKeyVal++;
                                GL.AddSingleEntry(docKeyVal, creditorAccNo, toAccount, gainLossJournalType, projNo, deptNo, this.myGeneralSetting.LocalCurrencyCode, System.Decimal.Zero, System.Decimal.One, amtDiff, gainLossDate, accountRemarkAppendString, cNREF, docNo, null, Convert.ToInt64(knockOffDtlKey));
                                GL.AddSingleEntry(docKeyVal, toAccount, creditorAccNo, gainLossJournalType, projNo, deptNo, this.myGeneralSetting.LocalCurrencyCode, System.Decimal.One, System.Decimal.One, -amtDiff, gainLossDate, accountRemarkAppendString, cNREF, docNo, null, Convert.ToInt64(knockOffDtlKey));
                            }
                        }
                    }
                }
            }
            #endregion

            #region Detail
            string journalType = APCN[JOURNALTYPE_COL].ToString();
            string currencyCode = APCN[CURRENCYCODE_COL].ToString();
            decimal currencyRate = Convert.ToDecimal(APCN[CURRENCYRATE_COL]);
            bool bInclusiveTax = Convert.TextToBoolean(APCN[INCLUSIVETAX_COL]);

            TaxType TaxTypeTbl = TaxType.Create(dbSetting);
            DataTable postRecordTable = GetPostingData(ds, documents, TaxTypeTbl, dbSetting);
            DataView detail = new DataView(ds.Tables[APCNDTL_TABLE]);
            detail.Sort = SEQ_COL;

            // For retrieve parameter
            DBRegistry registry = DBRegistry.Create(dbSetting);
            // Registry options for entry descriptions. For the line account side, 0 uses the GL
            // account's own description, 2 uses the note description, and anything else uses the
            // line description. For the creditor side, 0 uses the creditor's company name, 2 uses
            // the note description, and anything else uses the line description.
            int postingCreditorAC = registry.GetInt32(new RIDMisc.PostingOptionInAPDocuments());
            int postingCreditorACDefDesc = registry.GetInt32(new RIDMisc.PostingOptionInAPDocumentsDetail());
            string companyName;
            // The creditor must exist, since the scalar result is converted to a string directly.
            companyName = dbSetting.ExecuteScalar("SELECT CompanyName FROM Creditor WHERE AccNo=?", creditorAccNo).ToString();

            string taxBaseCurrencyCode = registry.GetString(new RIDMisc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            // TaxDate is honoured only with the "MYR" tax base and a stored value, and DocDate is
            // used otherwise, matching GetTaxTrans.
            DateTime taxDate = taxBaseCurrencyCode != "MYR" || APCN[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(APCN[DOCDATE_COL]) : Convert.ToDateTime(APCN[TAXDATE_COL]);

            // Tax dated before the fiscal year is also added to the opening balance. Tax dated on
            // or after the actual data start posts to GL. When TaxDate equals DocDate, tax goes
            // straight from creditor to tax account with no deferred account.
            bool bDeferredTaxCreditNeedReversal = taxDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
            bool bDeferredTaxCreditNormal = taxDate.CompareTo(ActualDataStartPeriod.Date) >= 0;
            bool bDTCNeitherActualNorReversalDate = docDate.CompareTo(taxDate) == 0;
            // end of for retrieve parameter
            GSTSettingCommand gstCmd = GSTSettingCommand.Create(dbSetting);
            string defInputTaxAC = gstCmd.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);
            string defOutputTaxAC = gstCmd.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);



            foreach (DataRowView drv in detail)
            {
                long detailKey = Convert.ToInt64(drv[DTLKEY_COL]);
                string accNo = drv[ACCNO_COL].ToString();
                string defDesc = drv["Description"].ToString();
                // get credit description depends on param setting
                string description = defDesc;
                if (postingCreditorAC == 0)
                {
                    if (accNo.Length > 0)
                        description = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo).ToString();
                }
                else if (postingCreditorAC == 2)
                    description = APCN[DESCRIPTION_COL].ToString();

                // get debit description depends on param setting
                string commonAccRemark = defDesc;
                if (postingCreditorACDefDesc == 0)
                    commonAccRemark = companyName;
                else if (postingCreditorACDefDesc == 2)
                    commonAccRemark = APCN[DESCRIPTION_COL].ToString();
                
                string taxType = drv[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(drv[AMOUNT_COL]);
                decimal taxAmount = Convert.ToDecimal(drv[DTLTAX_COL]);

                // get deferred account depends on the the supply or purchase
                string deferredTaxAC = (drv[SUPPLYPURCHASE_COL].ToString() == "S") ? defOutputTaxAC : defInputTaxAC;

                if (bInclusiveTax)
                    amount -= taxAmount;

                if (taxType.Length > 0)
                {
                    decimal taxRate = Convert.ToDecimal(drv[TAXRATE_COL]);
                }

                // Each split row consumed posts a pair of entries: the line account for the
                // negative amounts and the creditor for the positive ones, at the line's
                // ToAccountRate and the note's rate. Consumed rows are zeroed, and the loop stops
                // once the line's amount is used up.
                foreach (DataRow postRow in postRecordTable.Rows)
                {
                    if (amount == 0)
                        break;
                    decimal postAmount = Convert.ToDecimal(postRow[AMOUNT_COL]);
                    decimal postLocalAmount = Convert.ToDecimal(postRow["LocalAmount"]);
                    if (postAmount == 0)
                        continue;

                    if (normalPost && accNo.Length > 0)
                    {
                        docKeyVal++;
                        GL.AddSingleEntry(docKeyVal, accNo, creditorAccNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, Convert.ToDecimal(drv[TOACCOUNTRATE_COL]), currencyRate, -postAmount, -postLocalAmount, docDate, commonAccRemark, cNREF, docNo, taxType, detailKey);
                        GL.AddSingleEntry(docKeyVal, creditorAccNo, accNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, System.Decimal.One, currencyRate, postAmount, postLocalAmount, docDate, description, cNREF, docNo, null, detailKey);
                    }
                    if (needReversal)
                        OB.Add(creditorAccNo, postRow[PROJNO_COL], postRow[DEPTNO_COL], postAmount, postLocalAmount);

                    postRow[AMOUNT_COL] = 0;
                    amount -= postAmount;
                }

                // The tax account comes from the tax type, or is the line's own account when the
                // tax type says to use the transaction account.
                if (taxType.Length > 0)
                {
                    foreach (DataRow postRow in postRecordTable.Rows)
                    {
                        if (taxAmount == 0)
                            break;
                        decimal postAmount = Convert.ToDecimal(postRow[AMOUNT_COL]);
                        decimal postLocalAmount = Convert.ToDecimal(postRow["LocalAmount"]);
                        if (postAmount == 0)
                            continue;
                        if (bDeferredTaxCreditNormal)
                        {
                            string taxAccount = TaxTypeTbl.GetTaxAccount(taxType);
                            decimal accTaxCurRate = Convert.ToDecimal(APCN[TOTAXCURRENCYRATE_COL]);
                            if (TaxTypeTbl.GetUseTransactionTaxAccount(taxType))
                                taxAccount = accNo;

                            // When the tax base differs from local currency, the tax account's
                            // rate is chosen by its currency. A local-currency tax account takes
                            // the note's CurrencyRate. A currency other than the tax base takes
                            // the bank sell rate on DocDate when it is positive. Otherwise the
                            // note's ToTaxCurrencyRate is used.
                            if (taxBaseCurrencyCode != this.myGeneralSetting.LocalCurrencyCode)
                            {
                                string taxAccountCurrencyCode = TaxTypeTbl.GetTaxAccountCurrencyCode(taxType);
                                if (taxAccountCurrencyCode.Length > 0)
                                {
                                    if (taxAccountCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                                    {
                                        accTaxCurRate = currencyRate;
                                    }
                                    else if (taxAccountCurrencyCode != taxBaseCurrencyCode)
                                    {
                                        Currency currencyTable = Currency.Create(dbSetting);
                                        decimal BankSellCurrencyToCurrencyOnSpecificDate = currencyTable.GetBankSellCurrencyToCurrencyOnSpecificDate(currencyCode, taxAccountCurrencyCode, docDate);
                                        if (BankSellCurrencyToCurrencyOnSpecificDate > 0)
                                        {
                                            accTaxCurRate = BankSellCurrencyToCurrencyOnSpecificDate;
                                        }
                                    }
                                }

                                // With equal dates, one double entry moves tax from the creditor
                                // to the tax account on DocDate. Otherwise the creditor posts to
                                // the deferred account on DocDate (or to the opening balance for a
                                // pre-fiscal-year note), and a second entry moves it from the
                                // deferred account to the tax account on the tax date.
                                if (bDTCNeitherActualNorReversalDate)
                                {
                                    docKeyVal++;
                                    GL.AddDoubleEntry(docKeyVal, taxAccount, creditorAccNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, System.Decimal.One, currencyRate, -postAmount, -postLocalAmount, docDate, description, cNREF, docNo, null, detailKey);
                                }
                                else
                                {
                                    if (normalPost)
                                    {
                                        docKeyVal++;
                                        GL.AddDoubleEntry(docKeyVal, deferredTaxAC, creditorAccNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, System.Decimal.One, currencyRate, -postAmount, -postLocalAmount, docDate, description, cNREF, docNo, null, detailKey);
                                    }
                                    else if (needReversal)
                                    {
                                        OB.Add(creditorAccNo, postRow[PROJNO_COL], postRow[DEPTNO_COL], postAmount, postLocalAmount);
                                    }

                                    docKeyVal++;
                                    GL.AddDoubleEntry(docKeyVal, taxAccount, deferredTaxAC, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, accTaxCurRate, currencyRate, -postAmount, -postLocalAmount, taxDate, description, cNREF, docNo, null, detailKey);
                                }
                            }
                            else
                            {
                                // The same routing when the tax base is local, except that
                                // accTaxCurRate is passed where the branch above passes the note's
                                // CurrencyRate.
                                if (bDTCNeitherActualNorReversalDate)
                                {
                                    docKeyVal++;
                                    GL.AddDoubleEntry(docKeyVal, taxAccount, creditorAccNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, System.Decimal.One, accTaxCurRate, -postAmount, -postLocalAmount, docDate, description, cNREF, docNo, null, detailKey);
                                }
                                else
                                {
                                    if (normalPost)
                                    {
                                        docKeyVal++;
                                        GL.AddDoubleEntry(docKeyVal, deferredTaxAC, creditorAccNo, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, System.Decimal.One, accTaxCurRate, -postAmount, -postLocalAmount, docDate, description, cNREF, docNo, null, detailKey);
                                    }
                                    else if (needReversal)
                                    {
                                        OB.Add(creditorAccNo, postRow[PROJNO_COL], postRow[DEPTNO_COL], postAmount, postLocalAmount);
                                    }

                                    docKeyVal++;
                                    GL.AddDoubleEntry(docKeyVal, taxAccount, deferredTaxAC, journalType, postRow[PROJNO_COL], postRow[DEPTNO_COL], currencyCode, accTaxCurRate, accTaxCurRate, accTaxCurRate, -postAmount, -postLocalAmount, taxDate, description, cNREF, docNo, null, detailKey);
                                }
                            }
                        }

                        if (bDeferredTaxCreditNeedReversal)
                            OB.Add(creditorAccNo, postRow[PROJNO_COL], postRow[DEPTNO_COL], postAmount, postLocalAmount);

                        postRow[AMOUNT_COL] = 0;
                        taxAmount -= postAmount;
                    }
                }

            }
            #endregion

            // With post false, the built GLTrans is only returned. With post true, GL is replaced
            // unless year-end closing. A GLTrxID is generated only when there are entries and none
            // is set yet. The opening balance is always replaced.
            if (post)
            {
                if (!YearEndClosing)
                {
                    if (GL.Count > 0)
                        if (GL.GLTrxId == 0)
                            GL.GLTrxId = GenerateGLTrxID(ds, dbSetting);
                    GLCmd.AddReplace(GL, userID);
                }
                OBCmd.AddReplace(OB);
            }

            if ((docKeyVal - docKey) > 0L)
                GL.NewDEKey((uint)(docKeyVal - docKey));

            return GL;
        }

        /// <summary>
        /// Splits every detail line's amount and tax across the target lines of the current
        /// knock-offs, plus unapplied remainders, and converts each part to local currency. The
        /// returned rows carry DtlKey (the target line, or null when unapplied), CNDtlKey (the note
        /// line), DocKey (the knock-off key, or null) and LocalAmount. Their local totals are
        /// forced to equal the header LocalTotal2 and LocalTax.
        /// </summary>
        private DataTable GetPostingData(DataSet ds, DataSet documents, TaxType t, DBSetting dbSetting)
        {
            bool bCNByOwnerProjectDepartment = DBRegistry.Create(dbSetting).GetBoolean(new PostCNByOwnerProjectDepartment());
            DataTable postRecordTable = new DataTable();
            postRecordTable.Columns.Add(DTLKEY_COL, typeof(System.Int64));
            postRecordTable.Columns.Add(DOCKEY_COL, typeof(System.Int64));
            postRecordTable.Columns.Add(AMOUNT_COL, typeof(System.Decimal));
            postRecordTable.Columns.Add(PROJNO_COL, typeof(System.String));
            postRecordTable.Columns.Add(DEPTNO_COL, typeof(System.String));
            DataTable APInvoiceDetail = documents.Tables[APINVOICEDTL_TABLE];
            DataTable APDNDetail = documents.Tables[APDNDTL_TABLE];
            string knockOffDocTypeInvoice = "PB";
            string knockOffDocTypeDN = "PD";
            // First pass: one working row per live KO detail, holding its amount and the target
            // line's project and department. DocKey holds the KnockOffKey, so later rounding
            // groups by knock-off.
            foreach (DataRow koRow in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
            {
                if (koRow.RowState != DataRowState.Deleted)
                {
                    string knockOffDocType = koRow[KNOCKOFFDOCTYPE_COL].ToString();
                    DataRow[] KOrows = ds.Tables[APCNKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + koRow["KnockOffKey"]);
                    for (int i = 0; i < KOrows.Length; i++)
                    {
                        DataRow newRow = postRecordTable.NewRow();
                        newRow[DTLKEY_COL] = KOrows[i][KNOCKOFFDTLKEY_COL];
                        newRow[DOCKEY_COL] = KOrows[i]["KnockOffKey"];
                        newRow[AMOUNT_COL] = KOrows[i]["Amount"];
                        DataTable TableToUse = null;
                        if (knockOffDocType == knockOffDocTypeInvoice)
                            TableToUse = APInvoiceDetail;
                        else if (knockOffDocType == knockOffDocTypeDN)
                            TableToUse = APDNDetail;
                        // The target line must be present in the documents DataSet, since the
                        // first match is taken directly.
                        DataRow DtlRow = TableToUse.Select("DtlKey=" + KOrows[i][KNOCKOFFDTLKEY_COL])[0];
                        newRow[PROJNO_COL] = DtlRow[XDTLPROJNO_COL];
                        newRow[DEPTNO_COL] = DtlRow[XDTLDEPTNO_COL];
                        postRecordTable.Rows.Add(newRow);
                    }
                }
            }

            DataTable unappliedTable = new DataTable();
            unappliedTable.Columns.Add(DTLKEY_COL, typeof(System.Int64));
            unappliedTable.Columns.Add("CNDtlKey", typeof(System.Int64));
            unappliedTable.Columns.Add(DOCKEY_COL, typeof(System.Int64));
            unappliedTable.Columns.Add(AMOUNT_COL, typeof(System.Decimal));
            unappliedTable.Columns.Add("LocalAmount", typeof(System.Decimal));
            unappliedTable.Columns.Add(PROJNO_COL, typeof(System.String));
            unappliedTable.Columns.Add(DEPTNO_COL, typeof(System.String));
            unappliedTable.Columns.Add("IsTax", typeof(System.Boolean));
            DataView detailView = new DataView(ds.Tables[APCNDTL_TABLE]);
            detailView.Sort = SEQ_COL;
            DataRow cNRow = ds.Tables[APCN_TABLE].Rows[0];
            bool bInclusiveTax = Convert.TextToBoolean(cNRow[INCLUSIVETAX_COL]);
            foreach (DataRowView drv in detailView)
            {
                string taxType = drv[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(drv[AMOUNT_COL]);
                decimal taxAmount = Convert.ToDecimal(drv[DTLTAX_COL]);
                decimal netAmt = Convert.ToDecimal(drv[NETAMOUNT_COL]);
                decimal knockOffAmt = Convert.ToDecimal(drv[KNOCKOFFAMOUNT_COL]);
                // For a non-negative line, the excess of KnockOffAmount plus amount plus tax over
                // NetAmount is held back, taken from tax first. For example, amount 100, tax 6,
                // KnockOffAmount 0 and NetAmount 106 hold back nothing. Against 80 of knock-off
                // rows, that yields an applied row of 80, an unapplied row of 20 and an unapplied
                // tax row of 6.
                if (amount >= 0)
                {
                    if (bInclusiveTax)
                        amount -= taxAmount;
                    decimal extra = knockOffAmt + amount + taxAmount - netAmt;
                    decimal unappliedTax = taxAmount < extra ? taxAmount : extra;
                    decimal unappliedAmt = extra - unappliedTax;
                    amount -= unappliedAmt;
                    taxAmount -= unappliedTax;
                    foreach (DataRow postRow in postRecordTable.Rows)
                    {
                        if (amount == 0)
                            break;
                        decimal postAmount = Convert.ToDecimal(postRow[AMOUNT_COL]);
                        if (postAmount == 0)
                            continue;
                        // Each working row gives up at most what the line still needs, and its
                        // Amount shrinks, so a knock-off row shared by several lines is used up in
                        // Seq order.
                        decimal toDeduct = amount < postAmount ? amount : postAmount;
                        postRow[AMOUNT_COL] = postAmount - toDeduct;
                        amount -= toDeduct;
                        DataRow newRow = unappliedTable.NewRow();
                        newRow[DTLKEY_COL] = postRow[DTLKEY_COL];
                        newRow["CNDtlKey"] = drv[DTLKEY_COL];
                        newRow[DOCKEY_COL] = postRow[DOCKEY_COL];
                        newRow[AMOUNT_COL] = toDeduct;
                        // With the PostCNByOwnerProjectDepartment setting, applied parts keep the
                        // note line's project and department. Otherwise they take the target
                        // line's.
                        newRow[PROJNO_COL] = bCNByOwnerProjectDepartment ? drv[PROJNO_COL] : postRow[PROJNO_COL];
                        newRow[DEPTNO_COL] = bCNByOwnerProjectDepartment ? drv[DEPTNO_COL] : postRow[DEPTNO_COL];
                        newRow["IsTax"] = false;
                        unappliedTable.Rows.Add(newRow);
                    }
                    // The held-back amount rejoins whatever could not be matched, and a positive
                    // total becomes one unapplied row under the note line's project and
                    // department.
                    amount += unappliedAmt;
                    if (amount > 0)
                    {
                        DataRow newRow = unappliedTable.NewRow();
                        newRow[DTLKEY_COL] = DBNull.Value;
                        newRow["CNDtlKey"] = drv[DTLKEY_COL];
                        newRow[DOCKEY_COL] = DBNull.Value;
                        newRow[AMOUNT_COL] = amount;
                        newRow[PROJNO_COL] = drv[PROJNO_COL];
                        newRow[DEPTNO_COL] = drv[DEPTNO_COL];
                        newRow["IsTax"] = false;
                        unappliedTable.Rows.Add(newRow);
                    }
                    // Tax is matched against the knock-off rows still holding an amount after the
                    // line's amount pass, and leftover plus held-back tax becomes an unapplied tax
                    // row.
                    foreach (DataRow postRow in postRecordTable.Rows)
                    {
                        if (taxAmount == 0)
                            break;
                        decimal postAmount = Convert.ToDecimal(postRow[AMOUNT_COL]);
                        if (postAmount == 0)
                            continue;
                        decimal toDeduct = taxAmount < postAmount ? taxAmount : postAmount;
                        postRow[AMOUNT_COL] = postAmount - toDeduct;
                        taxAmount -= toDeduct;
                        DataRow newRow = unappliedTable.NewRow();
                        newRow[DTLKEY_COL] = postRow[DTLKEY_COL];
                        newRow["CNDtlKey"] = drv[DTLKEY_COL];
                        newRow[DOCKEY_COL] = postRow[DOCKEY_COL];
                        newRow[AMOUNT_COL] = toDeduct;
                        newRow[PROJNO_COL] = bCNByOwnerProjectDepartment ? drv[PROJNO_COL] : postRow[PROJNO_COL];
                        newRow[DEPTNO_COL] = bCNByOwnerProjectDepartment ? drv[DEPTNO_COL] : postRow[DEPTNO_COL];
                        newRow["IsTax"] = true;
                        unappliedTable.Rows.Add(newRow);
                    }
                    taxAmount += unappliedTax;
                    if (taxAmount > 0)
                    {
                        DataRow newRow = unappliedTable.NewRow();
                        newRow[DTLKEY_COL] = DBNull.Value;
                        newRow["CNDtlKey"] = drv[DTLKEY_COL];
                        newRow[DOCKEY_COL] = DBNull.Value;
                        newRow[AMOUNT_COL] = taxAmount;
                        newRow[PROJNO_COL] = drv[PROJNO_COL];
                        newRow[DEPTNO_COL] = drv[DEPTNO_COL];
                        newRow["IsTax"] = true;
                        unappliedTable.Rows.Add(newRow);
                    }
                }
                else
                {
                    if (bInclusiveTax)
                        amount -= taxAmount;
                    DataRow newRow = unappliedTable.NewRow();
                    newRow[DTLKEY_COL] = DBNull.Value;
                    newRow["CNDtlKey"] = drv[DTLKEY_COL];
                    newRow[DOCKEY_COL] = DBNull.Value;
                    newRow[AMOUNT_COL] = amount;
                    newRow[PROJNO_COL] = drv[PROJNO_COL];
                    newRow[DEPTNO_COL] = drv[DEPTNO_COL];
                    newRow["IsTax"] = false;
                    unappliedTable.Rows.Add(newRow);
                    if (taxAmount != 0)
                    {
                        newRow = unappliedTable.NewRow();
                        newRow[DTLKEY_COL] = DBNull.Value;
                        newRow["CNDtlKey"] = drv[DTLKEY_COL];
                        newRow[DOCKEY_COL] = DBNull.Value;
                        newRow[AMOUNT_COL] = taxAmount;
                        newRow[PROJNO_COL] = drv[PROJNO_COL];
                        newRow[DEPTNO_COL] = drv[DEPTNO_COL];
                        newRow["IsTax"] = true;
                        unappliedTable.Rows.Add(newRow);
                    }
                }
            }

            // Local conversion rounds cumulatively per DocKey group, with one running state shared
            // by the non-tax rows and then the tax rows. Any remaining gap to the header's
            // LocalTotal2 or LocalTax is then pushed into the last rows.
            Hashtable docKeyCumValue = new Hashtable();
            decimal rate = Convert.ToDecimal(cNRow[CURRENCYRATE_COL]);
            decimal accValForTest = Convert.ToDecimal(cNRow[LOCALTOTAL2_COL]);
            decimal taxValForTest = Convert.ToDecimal(cNRow[LOCALTAX_COL]);

            ArrayList nonTaxAmountDataRowList = new ArrayList();
            ArrayList taxAmountDataRowList = new ArrayList();
            decimal curAccCum;
            decimal curTaxCum;

            foreach (DataRow dr in unappliedTable.Rows)
            {
                if ((bool)dr["IsTax"])
                    taxAmountDataRowList.Add(dr);
                else
                    nonTaxAmountDataRowList.Add(dr);
            }
            foreach (DataRow dr in nonTaxAmountDataRowList)
            {
                // Unapplied rows have a null DocKey. Convert.ToInt64 here is the project's
                // CYDETOR.Data.Convert, not System.Convert, so this code alone does not settle
                // what key those rows are grouped under.
                long docKey = Convert.ToInt64(dr[DOCKEY_COL]);
                if (docKeyCumValue.ContainsKey(docKey))
                {
                    List<decimal> cumValue = (List<decimal>)docKeyCumValue[docKey];
                    if (cumValue.Count == 2)
                    {
                        curAccCum = cumValue[0];
                        curTaxCum = cumValue[1];
                    }
                    else
                    {
                        curAccCum = 0;
                        curTaxCum = 0;
                    }
                }
                else
                {
                    curAccCum = 0;
                    curTaxCum = 0;
                }

                // For example, with two-decimal rounding and foreign values 1.004 and 1.004, the
                // first row gets 1.00 and the second 1.01. Their 2.01 matches the rounded total
                // rather than 2.00.
                decimal temp = CalcRoundedValue(ref curAccCum, ref curTaxCum, Convert.ToDecimal(dr[AMOUNT_COL]) * rate);
                dr["LocalAmount"] = temp;
                accValForTest -= temp;

                if (docKeyCumValue.ContainsKey(docKey))
                {
                    docKeyCumValue[docKey] = new List<decimal> { curAccCum, curTaxCum };
                }
                else
                {
                    docKeyCumValue.Add(docKey, new List<decimal> { curAccCum, curTaxCum });
                }
            }

            // The gap is spread backwards from the last non-tax row with a nonzero local amount. A
            // row whose sign would flip is set to zero and the rest carries on. For example, a gap
            // of -0.03 against a last row of 0.02 sets it to 0 and carries -0.01.
            if (accValForTest != 0)
            {
                // squeeze extra cents in a reverse way
                for (int i = nonTaxAmountDataRowList.Count - 1; i >= 0; i--)
                {
                    if (accValForTest == 0)
                    {
                        break;
                    }
                    DataRow dr = (DataRow)nonTaxAmountDataRowList[i];
                    decimal curValue = Convert.ToDecimal(dr["LocalAmount"]);
                    if (curValue == 0)
                    {
                        continue;
                    }
                    decimal newValue = curValue + accValForTest;
                    if ((curValue < 0 && newValue > 0) || (curValue > 0 && newValue < 0))
                    {
                        accValForTest = newValue;
                        newValue = 0;
                    }
                    else
                    {
                        accValForTest = 0;
                    }
                    dr["LocalAmount"] = newValue;
                }

                // in the case where accValForTest is still not zero
                if (accValForTest != 0)
                {
                    for (int i = nonTaxAmountDataRowList.Count - 1; i >= 0; i--)
                    {
                        DataRow dr = (DataRow)nonTaxAmountDataRowList[i];
                        if (Convert.ToDecimal(dr["Amount"]) != 0)
                        {
                            decimal curValue = Convert.ToDecimal(dr["LocalAmount"]);
                            dr["LocalAmount"] = curValue + accValForTest;
                            break;
                        }
                    }
                }
            }

            // Tax rows continue from the same per-group running values the non-tax rows left.
            // Their local amounts are checked against the header LocalTax.
            foreach (DataRow dr in taxAmountDataRowList)
            {
                long docKey = Convert.ToInt64(dr[DOCKEY_COL]);
                if (docKeyCumValue.ContainsKey(docKey))
                {
                    List<decimal> cumValue = (List<decimal>)docKeyCumValue[docKey];
                    if (cumValue.Count == 2)
                    {
                        curAccCum = cumValue[0];
                        curTaxCum = cumValue[1];
                    }
                    else
                    {
                        curAccCum = 0;
                        curTaxCum = 0;
                    }
                }
                else
                {
                    curAccCum = 0;
                    curTaxCum = 0;
                }

                decimal temp = CalcRoundedValue(ref curAccCum, ref curTaxCum, Convert.ToDecimal(dr[AMOUNT_COL]) * rate);
                dr["LocalAmount"] = temp;
                taxValForTest -= temp;
 
                if (docKeyCumValue.ContainsKey(docKey))
                {
                    docKeyCumValue[docKey] = new List<decimal> { curAccCum, curTaxCum };
                }
                else
                {
                    docKeyCumValue.Add(docKey, new List<decimal> { curAccCum, curTaxCum });
                }
            }
            // Same backward spreading for tax rows, against the header LocalTax.
            if (taxValForTest != 0)
            {
                // squeeze extra cents in a reverse way
                for (int i = taxAmountDataRowList.Count - 1; i >= 0; i--)
                {
                    if (taxValForTest == 0)
                    {
                        break;
                    }
                    DataRow dr = (DataRow)taxAmountDataRowList[i];
                    decimal curValue = Convert.ToDecimal(dr["LocalAmount"]);
                    if (curValue == 0)
                    {
                        continue;
                    }
                    decimal newValue = curValue + taxValForTest;
                    if ((curValue < 0 && newValue > 0) || (curValue > 0 && newValue < 0))
                    {
                        taxValForTest = newValue;
                        newValue = 0;
                    }
                    else
                    {
                        taxValForTest = 0;
                    }

                    dr["LocalAmount"] = newValue;
                }

                // in case where taxValForTest is still not zero
                if (taxValForTest != 0)
                {
                    for (int i = taxAmountDataRowList.Count - 1; i >= 0; i--)
                    {
                        DataRow dr = (DataRow)taxAmountDataRowList[i];
                        if (Convert.ToDecimal(dr["Amount"]) != 0)
                        {
                            decimal curValue = Convert.ToDecimal(dr["LocalAmount"]);
                            dr["LocalAmount"] = curValue + taxValForTest;
                            break;
                        }
                    }
                }
            }

            return unappliedTable;
        }

        /// <summary>
        /// Replaces the stored tax transactions for the note. They are removed on delete (unless
        /// the note was originally cancelled), when the note is just cancelled, or when the tax
        /// date precedes the actual data start. A cancelled note is otherwise skipped, and every
        /// other note is rebuilt through GetTaxTrans.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string documentType = "PC";

            DataRow CNRow = ds.Tables[APCN_TABLE].Rows[0];
            TaxTransCommand TaxTransCmd = TaxTransCommand.Create(dbSetting);

            if (CNRow.RowState == DataRowState.Deleted)
            {
                if (!Convert.TextToBoolean(CNRow[CANCELLED_COL, DataRowVersion.Original]))
                    TaxTransCmd.Remove(documentType, Convert.ToInt64(CNRow[DOCKEY_COL, DataRowVersion.Original]));
                return;
            }

            if (CNRow.RowState == DataRowState.Modified)
            {
                bool bCancelled = Convert.TextToBoolean(CNRow[CANCELLED_COL]);
                bool bCancelledOriginal = Convert.TextToBoolean(CNRow[CANCELLED_COL, DataRowVersion.Original]);
                if (bCancelled != bCancelledOriginal && bCancelled)
                {
                    TaxTransCmd.Remove(documentType, Convert.ToInt64(CNRow[DOCKEY_COL]));
                    return;
                }
            }

            if (Convert.TextToBoolean(CNRow[CANCELLED_COL]))
                return;

            string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RIDMisc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            DateTime taxDate = taxBaseCurrencyCode != "MYR" || CNRow[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(CNRow[DOCDATE_COL]) : Convert.ToDateTime(CNRow[TAXDATE_COL]);

            if (taxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)
            {
                TaxTransCmd.Remove(documentType, Convert.ToInt64(CNRow[DOCKEY_COL]));
                return;
            }

            TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);

            TaxTransCmd.AddReplace(taxTrans);
        }

        /// <summary>
        /// Builds the tax transaction lines without saving them. A deleted, just-cancelled or
        /// cancelled note, or one whose tax date precedes the actual data start, yields an empty
        /// TaxTrans for its key, so a caller comparing before and after sees every line removed.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string documentType = "PC";

            DataRow CNRow = ds.Tables[APCN_TABLE].Rows[0];
            TaxTrans tTrans = new TaxTrans(dbSetting, documentType, Convert.ToInt64(CNRow[DOCKEY_COL, CNRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

            if (CNRow.RowState == DataRowState.Deleted)
                return tTrans;

            if (CNRow.RowState == DataRowState.Modified)
            {
                bool bCancelled = Convert.TextToBoolean(CNRow[CANCELLED_COL]);
                bool bCancelledOriginal = Convert.TextToBoolean(CNRow[CANCELLED_COL, DataRowVersion.Original]);
                if (bCancelled != bCancelledOriginal && bCancelled)
                    return tTrans;
            }

            if (Convert.TextToBoolean(CNRow[CANCELLED_COL]))
                return tTrans;

            string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RIDMisc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            DateTime taxDate = taxBaseCurrencyCode != "MYR" || CNRow[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(CNRow[DOCDATE_COL]) : Convert.ToDateTime(CNRow[TAXDATE_COL]);
            if (taxDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)
                return tTrans;

            string docNo = CNRow[SUPPLIERCNNO_COL].ToString();
            // The supplier invoice number is passed only for journal notes, and is empty
            // otherwise.
            string invoiceNo = Convert.TextToBoolean(CNRow[ISJOURNAL_COL]) ? CNRow[SUPPLIERIVNO_COL].ToString() : string.Empty;
            DateTime docDate = Convert.ToDateTime(CNRow[DOCDATE_COL]);
            DateTime taxPeriod = taxBaseCurrencyCode != "MYR" || CNRow[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(CNRow[DOCDATE_COL]) : Convert.ToDateTime(CNRow[TAXDATE_COL]);
            string currencyCode = CNRow[CURRENCYCODE_COL].ToString();
            decimal toTaxCurrencyRate = Convert.ToDecimal(CNRow[TOTAXCURRENCYRATE_COL]);
            string companyName = this.GetCreditorCompanyName(CNRow[CREDITORCODE_COL].ToString());
            string taxRegisterNo = string.Empty;
            string registerNo = string.Empty;

            // Register numbers stay empty when the creditor row is not found.
            DataRow dr = dbSetting.GetFirstDataRow("Select C.RegisterNo, C.TaxRegisterNo From Creditor C Where C.AccNo = ?", CNRow[CREDITORCODE_COL].ToString());
            if (dr != null)
            {
                registerNo = dr["RegisterNo"].ToString();
                taxRegisterNo = dr["TaxRegisterNo"].ToString();
            }

            TaxType t = TaxType.Create(dbSetting);

            // Post Detail
            DataView detail = new DataView(ds.Tables[APCNDTL_TABLE]);
            detail.Sort = SEQ_COL;
            bool bInclusiveTax = Convert.TextToBoolean(CNRow[INCLUSIVETAX_COL]);
            for (int i = 0; i < detail.Count; i++)
            {
                DataRowView drv = detail[i];
                string taxType = drv[TAXTYPE_COL].ToString();
                long? extraInfoKey = null;
                if (drv[SOURCEDTLKEY_COL] != DBNull.Value)
                    extraInfoKey = Convert.ToInt64(drv[SOURCEDTLKEY_COL]);
                string extraInfoType = drv[SOURCEDTLTYPE_COL].ToString();
                decimal taxRate = Convert.ToDecimal(drv[TAXRATE_COL]);
                decimal tax = Convert.ToDecimal(drv[DTLTAX_COL]);
                // With inclusive tax, the tax is taken off the taxable amount here. The
                // tax-currency taxable amount gets the same reduction inside the tax-type branch.
                decimal taxableAmount = Convert.ToDecimal(drv[DTLTAXABLEAMT_COL]) - (bInclusiveTax ? tax : 0);
                decimal taxCurrencyTaxableAmt = Convert.ToDecimal(drv[DTLTAXCURRENCYTAXABLEAMT_COL]);
                decimal taxCurrencyTax = Convert.ToDecimal(drv[DTLTAXCURRENCYTAX_COL]);
                // Lines without a tax type produce no tax transaction.
                if (taxType.Length > 0)
                {
                    string taxAccount = t.GetTaxAccount(taxType);
                    bool bUseAccountTaxAC = t.GetUseTransactionTaxAccount(taxType);
                    TaxSupplyPurchase SupplyPurchase = drv[SUPPLYPURCHASE_COL].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;

                    if (bUseAccountTaxAC)
                        taxAccount = drv[ACCNO_COL].ToString();

                    if (bInclusiveTax)
                    {
                        taxCurrencyTaxableAmt -= taxCurrencyTax;
                    }

                    // Supply lines have every amount's sign flipped, and then all amounts are
                    // passed negated. A purchase line with tax 6 therefore records -6, and a
                    // supply line with tax 6 records 6.
                    if (SupplyPurchase == TaxSupplyPurchase.Supply)
                    {
                        tax *= -1;
                        taxCurrencyTax *= -1;
                        taxableAmount *= -1;
                        taxCurrencyTaxableAmt *= -1;
                    }

                    tTrans.Add(taxType, SupplyPurchase, docNo, docDate, taxPeriod, drv[PROJNO_COL], drv[DEPTNO_COL], drv[ACCNO_COL].ToString(), companyName, currencyCode, toTaxCurrencyRate, -taxableAmount, -taxCurrencyTaxableAmt, -tax, -taxCurrencyTax, Convert.ToInt64(drv[DTLKEY_COL]), Convert.ToInt32(drv[SEQ_COL]), taxRate, taxAccount, registerNo, taxRegisterNo, invoiceNo, drv["TaxPermitNo"].ToString(), string.Empty, string.Empty, drv[DESCRIPTION_COL].ToString(), extraInfoKey, extraInfoType);
                }
            }
            return tTrans;
        }

        /// <summary>
        /// Adds value to the running raw total accValue, rounds that total, and returns the change
        /// in the rounded total since the last call, storing the new rounded total in prevValue.
        /// Summing the results always equals the rounded grand total, whatever each piece rounds to
        /// alone.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal curValue = myDecimalSetting.RoundCurrency(accValue);
            decimal retVal = curValue - prevValue;
            prevValue = curValue;

            return retVal;
        }

        /// <summary>
        /// Empty TaxTrans under the "PC" type for a key, for callers that need the removed state of
        /// a note's tax lines.
        /// </summary>
        public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting)
        {
            string documentType = "PC";
            return new TaxTrans(dbSetting, documentType, docKey);
        }

        /// <summary>
        /// Keeps a journal entry in step with a journal-type note (IsJournal). Deleting the note
        /// deletes its entry. Toggling cancel only cancels or uncancels the entry. Switching
        /// IsJournal off deletes it and clears JEKey, and a note dated before the actual data start
        /// loses any entry. Otherwise the entry is created or cleared and rebuilt with two lines
        /// per detail line.
        /// </summary>
        protected void PostJournal(DataSet ds, DataSet documents, string userID, DBSetting dbSetting)
        {
            DataRow apCnRow = ds.Tables[APCN_TABLE].Rows[0];
            JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);

            if (apCnRow.RowState == DataRowState.Deleted)
            {
                object jeKey = apCnRow[JEKEY_COL, DataRowVersion.Original];
                if (jeKey != DBNull.Value)
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(jeKey));
                return;
            }
            else if (apCnRow.RowState == DataRowState.Modified)
            {
                bool cancelled = Convert.TextToBoolean(apCnRow[CANCELLED_COL]);
                bool cancelledOriginal = Convert.TextToBoolean(apCnRow[CANCELLED_COL, DataRowVersion.Original]);
                object aPJEKey = apCnRow[JEKEY_COL, DataRowVersion.Original];
                // A change in cancel status is mirrored on the existing entry, and the method then
                // stops, so that save does not rebuild the lines.
                if (cancelled != cancelledOriginal)
                {
                    if (aPJEKey != DBNull.Value)
                    {
                        if (cancelled)
                            jeCmd.CancelDocument(Convert.ToInt64(aPJEKey), userID);
                        else
                            jeCmd.UncancelDocument(Convert.ToInt64(aPJEKey), userID);
                    }

                    return;
                }

                bool newValIsJournal = Convert.TextToBoolean(apCnRow[ISJOURNAL_COL]);
                bool OldValIsJournal = Convert.TextToBoolean(apCnRow[ISJOURNAL_COL, DataRowVersion.Original]);


                if (newValIsJournal != OldValIsJournal && newValIsJournal == false)
                {
                    // The entry is found through the original JEKey, and JEKey is cleared so a
                    // later switch back to journal creates a new entry.
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(aPJEKey));
                    apCnRow[JEKEY_COL] = DBNull.Value;
                }
            }

            if (Convert.TextToBoolean(apCnRow[ISJOURNAL_COL]) == false)
                return;

            DateTime docDateThisDoc;
            docDateThisDoc = Convert.ToDateTime(apCnRow[DOCDATE_COL]);
            if (docDateThisDoc.CompareTo(this.ActualDataStartPeriod.Date) < 0)
            {
                if (apCnRow[JEKEY_COL] != DBNull.Value)
                {
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(apCnRow[JEKEY_COL]));
                    apCnRow[JEKEY_COL] = DBNull.Value;
                }
                return;
            }

            JournalEntry journalTrans = null;
            if (apCnRow[JEKEY_COL] == DBNull.Value)
            {
                // A new entry's DocKey is stored on the note at once, so the next save edits this
                // entry instead of adding another.
                journalTrans = jeCmd.AddNew();
                apCnRow[JEKEY_COL] = journalTrans.DocKey;
            }
            else
            {
                journalTrans = jeCmd.Edit(Convert.ToInt64(apCnRow[JEKEY_COL]));
                journalTrans.ClearDetails();
            }

            TaxType t = TaxType.Create(dbSetting);

            // Do CN posting

            string creditorCode = apCnRow[CREDITORCODE_COL].ToString();
            string remark = apCnRow[DESCRIPTION_COL].ToString();
            decimal currencyRate = Convert.ToDecimal(apCnRow[CURRENCYRATE_COL]);
            bool inclusiveTax = Convert.TextToBoolean(apCnRow[INCLUSIVETAX_COL]);

            // Net total calculation is switched off while lines are added and switched back on
            // after the header is set.
            journalTrans.DisableCalculateNetTotal();
            foreach (DataRow detailRow in ds.Tables[APCNDTL_TABLE].Rows)
            {
                if (detailRow.RowState == DataRowState.Deleted)
                    continue;

                string accNo = detailRow[ACCNO_COL].ToString();
                string taxType = detailRow[TAXTYPE_COL].ToString();
                decimal cnAmount = Convert.ToDecimal(detailRow["Amount"]);
                decimal taxAmt = Convert.ToDecimal(detailRow["Tax"]);

                TaxSupplyPurchase supplyPurchase = detailRow[SUPPLYPURCHASE_COL].ToString() == "S" ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;

                JournalEntryDetail journalDetailOne = journalTrans.AddDetail();
                journalDetailOne.AccNo = accNo;
                journalDetailOne.ToAccountRate = Convert.ToDecimal(detailRow[TOACCOUNTRATE_COL]);
                journalDetailOne.Description = detailRow[DESCRIPTION_COL].ToString();
                journalDetailOne.ProjNo = Convert.ToDBString(detailRow[PROJNO_COL]);
                journalDetailOne.DeptNo = Convert.ToDBString(detailRow[DEPTNO_COL]);
                // The line's account takes a positive amount as a credit and a negative one as a
                // debit, and the taxable amount follows the same sign rule.
                if (cnAmount >= 0)
                    journalDetailOne.CR = cnAmount;
                else
                    journalDetailOne.DR = -cnAmount;
                journalDetailOne.SupplyPurchase = supplyPurchase;
                journalDetailOne.TaxType = Convert.ToDBString(detailRow[TAXTYPE_COL]);
                journalDetailOne.TaxRate = Convert.ToDecimal(detailRow[TAXRATE_COL]);
                if (Convert.ToDecimal(detailRow[DTLTAXABLEAMT_COL]) >= 0)
                {
                    journalDetailOne.TaxableCR = Convert.ToDecimal(detailRow[DTLTAXABLEAMT_COL]);
                }
                else
                {
                    journalDetailOne.TaxableDR = -Convert.ToDecimal(detailRow[DTLTAXABLEAMT_COL]);
                }
                journalDetailOne.TaxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"]);

                JournalEntryDetail journalDetailTwo = journalTrans.AddDetail();
                journalDetailTwo.AccNo = creditorCode;
                journalDetailTwo.ToAccountRate = 1;
                journalDetailTwo.Description = remark;
                journalDetailTwo.ProjNo = Convert.ToDBString(detailRow[PROJNO_COL]);
                journalDetailTwo.DeptNo = Convert.ToDBString(detailRow[DEPTNO_COL]);
                // The creditor takes the opposite side, tax included. For example, exclusive
                // amount 100 with tax 6 credits the account 100 and debits the creditor 106. With
                // inclusive tax, the creditor gets the amount alone.
                if (cnAmount >= 0)
                    journalDetailTwo.DR = inclusiveTax ? cnAmount : cnAmount + taxAmt;
                else
                    journalDetailTwo.CR = inclusiveTax ? -cnAmount : -(cnAmount + taxAmt);
                journalDetailTwo.SupplyPurchase = supplyPurchase;
                journalDetailTwo.TaxType = DBNull.Value;
            }

            journalTrans.DocNo = apCnRow[DOCNO_COL].ToString();
            journalTrans.DocDate = Convert.ToDateTime(apCnRow[DOCDATE_COL]);
            journalTrans.TaxDate = Convert.ToDBDateTime(apCnRow[TAXDATE_COL]);
            journalTrans.CurrencyCode = apCnRow[CURRENCYCODE_COL].ToString();
            journalTrans.CurrencyRate = Convert.ToDecimal(apCnRow[CURRENCYRATE_COL]);
            journalTrans.JournalType = apCnRow[JOURNALTYPE_COL].ToString();
            journalTrans.InclusiveTax = inclusiveTax;
            journalTrans.Description = Localizer.GetString(APCNString.PostFromAPCN);
            journalTrans.SourceType = "PC";
            journalTrans.SourceKey = Convert.ToInt64(apCnRow[DOCKEY_COL]);
            journalTrans.RoundingMethod = (DocumentRoundingMethod)apCnRow[ROUNDINGMETHOD_COL];
            journalTrans.EnableCalculateNetTotal();

            journalTrans.Save(userID);

            // A cancelled note whose entry was just saved uncancelled gets the entry cancelled as
            // well.
            if (Convert.TextToBoolean(apCnRow[CANCELLED_COL]) && !journalTrans.Cancelled)
                journalTrans.CancelDocument(userID);
        }

        /// <summary>
        /// Maps a user-defined field type to an audit column type. Checkbox, date, currency and
        /// decimal have their own types, and every other type is logged as a string.
        /// </summary>
        private DocumentAuditTrail.ColumnType GetType(UDFType type)
        {
            if (type == UDFType.CheckBox)
                return DocumentAuditTrail.ColumnType.Bool;
            else if (type == UDFType.Date)
                return DocumentAuditTrail.ColumnType.Date;
            else if (type == UDFType.Currency)
                return DocumentAuditTrail.ColumnType.Money;
            else if (type == UDFType.Decimal)
                return DocumentAuditTrail.ColumnType.Quantity;
            else
                return DocumentAuditTrail.ColumnType.String;
        }

        /// <summary>
        /// Writes the audit trail, and for notes without RefNo2 an activity log entry. Notes
        /// carrying a SourceType are skipped entirely. The event type is create, delete or edit,
        /// with a change in Cancelled turning an edit into cancel or uncancel.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            DataRow APCNRow = ds.Tables[APCN_TABLE].Rows[0];
            if (APCNRow[SOURCETYPE_COL, APCNRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
                return;

            AuditTrail.EventType type;
            if (APCNRow.RowState == DataRowState.Added)
                type = AuditTrail.EventType.Create;
            else if (APCNRow.RowState == DataRowState.Deleted)
                type = AuditTrail.EventType.Delete;
            else
                type = AuditTrail.EventType.Edit;
            if (APCNRow.RowState == DataRowState.Modified)
            {
                bool canceled = Convert.TextToBoolean(APCNRow[CANCELLED_COL]);
                bool canceledOriginal = Convert.TextToBoolean(APCNRow[CANCELLED_COL, DataRowVersion.Original]);
                if (canceled != canceledOriginal)
                {
                    type = canceled ? AuditTrail.EventType.Cancel : AuditTrail.EventType.Uncancel;
                }
            }

            #region Master Column
            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(APCNString.APCreditNote), ds.Tables[APCN_TABLE]);
            masterMap.AddColumn(GLTRXID_COL, Localizer.GetString(APCNString.GLTransactionID), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(DOCNO_COL, Localizer.GetString(APCNString.CNNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(CREDITORCODE_COL, Localizer.GetString(APCNString.Creditor), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(JOURNALTYPE_COL, Localizer.GetString(APCNString.JournalType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(CNTYPE_COL, Localizer.GetString(APCNString.CNType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(REF_COL, Localizer.GetString(APCNString.Ref), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(DOCDATE_COL, Localizer.GetString(APCNString.Date), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn(DOCDATE2_COL, Localizer.GetString(APCNString.Date2), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn(TAXDATE_COL, Localizer.GetString(APCNString.TaxDate), DocumentAuditTrail.ColumnType.Date);
            masterMap.AddColumn(DESCRIPTION_COL, Localizer.GetString(APCNString.Description), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn(CURRENCYRATE_COL, Localizer.GetString(APCNString.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterMap.AddColumn(ISJOURNAL_COL, Localizer.GetString(APCNString.IsJournal), DocumentAuditTrail.ColumnType.Bool);
            masterMap.AddColumn(TOTAXCURRENCYRATE_COL, Localizer.GetString(APCNString.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            masterMap.AddColumn(ROUNDINGMETHOD_COL, Localizer.GetString(APCNString.RoundingMethod), DocumentAuditTrail.ColumnType.Quantity);
            UDFColumn[] udfs = new UDFUtil(dbSetting).GetUDF(APCN_TABLE);
            for (int i = 0; i < udfs.Length; i++)
            {
                // Rich text, memo and image user-defined fields are left out of the master audit
                // columns.
                if (udfs[i].Type != UDFType.RichText && udfs[i].Type != UDFType.Memo && udfs[i].Type != UDFType.Image)
                    masterMap.AddColumn(udfs[i].FieldName, udfs[i].Caption, GetType(udfs[i].Type));
            }
            #endregion

            #region Detail Column
            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(APCNString.Detail), ds.Tables[APCNDTL_TABLE]);
            detailMap.AddColumn(ACCNO_COL, Localizer.GetString(APCNString.CreditAC), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(TOACCOUNTRATE_COL, Localizer.GetString(APCNString.ToAccRate), DocumentAuditTrail.ColumnType.Rate);
            detailMap.AddColumn(DESCRIPTION_COL, Localizer.GetString(APCNString.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(PROJNO_COL, Localizer.GetString(APCNString.ProjNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(DEPTNO_COL, Localizer.GetString(APCNString.DeptNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(TAXTYPE_COL, Localizer.GetString(APCNString.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(TAXRATE_COL, Localizer.GetString(APCNString.TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            detailMap.AddColumn(SUPPLYPURCHASE_COL, Localizer.GetString(APCNString.SupplyPurchase), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn(DTLTAX_COL, Localizer.GetString(APCNString.Tax), DocumentAuditTrail.ColumnType.Money);
            detailMap.AddColumn(AMOUNT_COL, Localizer.GetString(APCNString.Amount), DocumentAuditTrail.ColumnType.Money);
            detailMap.AddColumn("TaxAdjustment", Localizer.GetString(APCNString.TaxAdjustment), DocumentAuditTrail.ColumnType.Money);
            detailMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(APCNString.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Money);
            #endregion

            #region KnockOff Column
            AuditColumnMap koMap = new AuditColumnMap(Localizer.GetString(APCNString.KnockOff), ds.Tables[APCNKNOCKOFF_TABLE]);
            koMap.AddColumn(KNOCKOFFDOCTYPE_COL, Localizer.GetString(APCNString.DocType), DocumentAuditTrail.ColumnType.String);
            koMap.AddColumn(KNOCKOFFDOCKEY_COL, Localizer.GetString(APCNString.DocKey), DocumentAuditTrail.ColumnType.String);
            koMap.AddColumn(KNOCKOFFDOCNO_COL, Localizer.GetString(APCNString.DocNo), DocumentAuditTrail.ColumnType.String);
            koMap.AddColumn(KOAMOUNT_COL, Localizer.GetString(APCNString.Amount), DocumentAuditTrail.ColumnType.Money);
            koMap.AddColumn(GAINLOSSDATE_COL, Localizer.GetString(APCNString.GainLossDate), DocumentAuditTrail.ColumnType.Date);
            #endregion

            DocumentAuditTrail trail = new DocumentAuditTrail(dbSetting, "PC");

            trail.PostAuditLog(masterMap, detailMap, koMap, dbSetting, type);

            // put these line of codes at bottom since we need DocNo for generting log, and they should be empty at that time
            if (APCNRow[REFNO2_COL, APCNRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
                return;

            string activityLog = string.Empty;
            trail.BuildAuditLog(masterMap, detailMap, type, ref activityLog);
            long dockey;

            if (APCNRow.RowState == DataRowState.Deleted)
                dockey = Convert.ToInt64(APCNRow[DOCKEY_COL, DataRowVersion.Original]);
            else
                dockey = Convert.ToInt64(APCNRow[DOCKEY_COL]);

            string detailActity = string.Empty;

            if (type == AuditTrail.EventType.Create)
            {
                detailActity = Localizer.GetString(APCNString.CreateNewAPCN, myUserAuthentication.LoginUserID, APCNRow[DOCNO_COL].ToString());
                Activity.Log(dbSetting, "PC", dockey, 0L, detailActity, activityLog);
            }
            else if (type == AuditTrail.EventType.Edit)
            {
                // An edit is logged only when BuildAuditLog produced change text, so saves that
                // change no audited column leave no activity entry.
                if (activityLog.Length > 0)
                {
                    detailActity = Localizer.GetString(APCNString.UpdatedAPCN, myUserAuthentication.LoginUserID, APCNRow[DOCNO_COL, DataRowVersion.Original].ToString());
                    Activity.Log(dbSetting, "PC", dockey, 0L, detailActity, activityLog);
                }
            }
            else if (type == AuditTrail.EventType.Delete)
            {
                detailActity = Localizer.GetString(APCNString.DeleteAPCN, myUserAuthentication.LoginUserID, APCNRow[DOCNO_COL, DataRowVersion.Original].ToString());
                Activity.Log(dbSetting, "PC", dockey, 0L, detailActity, activityLog);
            }
        }

        /// <summary>
        /// Stops changes to knock-offs whose target document already has a bad debt relief record,
        /// when the knock-off date falls inside the span of recorded GST processing periods. Added
        /// and deleted knock-offs are checked on their gain/loss date. Modified ones are checked
        /// only when amount or date changed and either the old or the new date is in the span.
        /// </summary>
        protected void CheckKnockOffDocBadDebt(DataSet ds, DBSetting dbSetting)
        {
            if (this.YearEndClosing) return;	// don't check and cache if operation is year end.

            if (!this.CheckKnockOffBadDebt) return;	// don't check and cache if don't need to check.

            DataRow apCnRow = ds.Tables[APCN_TABLE].Rows[0];
            APBadDebtCommand cmd = APBadDebtCommand.Create(dbSetting);
            DBDateTime gstFromDate = DBNull.Value;
            DBDateTime gstToDate = DBNull.Value;
            // The span runs from the earliest FromDate to the latest ToDate in GSTProcessor, and
            // no range check is made unless both values came back.
            object tempGSTDate = dbSetting.ExecuteScalar("SELECT MIN(FromDate) FROM GSTProcessor");
            object tempGSTToDate = dbSetting.ExecuteScalar("SELECT MAX(ToDate) FROM GSTProcessor");
            if (tempGSTDate != null && tempGSTToDate != null)
            {
                gstFromDate = Convert.ToDateTime(tempGSTDate);
                gstToDate = Convert.ToDateTime(tempGSTToDate);
            }

            foreach (DataRow knockOffRow in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
            {
                APBadDebtEntity anAPBadDebt = null;
                long docKey = knockOffRow.RowState != DataRowState.Deleted ? Convert.ToInt64(knockOffRow[KNOCKOFFDOCKEY_COL]) : Convert.ToInt64(knockOffRow[KNOCKOFFDOCKEY_COL, DataRowVersion.Original]);
                string docType = knockOffRow.RowState != DataRowState.Deleted ? knockOffRow[KNOCKOFFDOCTYPE_COL].ToString() : knockOffRow[KNOCKOFFDOCTYPE_COL, DataRowVersion.Original].ToString();
                string knockOffDocNo = knockOffRow.RowState != DataRowState.Deleted ? knockOffRow[KNOCKOFFDOCNO_COL].ToString() : knockOffRow[KNOCKOFFDOCNO_COL, DataRowVersion.Original].ToString();
                string description = string.Empty;
                string keyDate = string.Empty;

                if (docType == "PB")
                {
                    description = "A/P Invoice";
                }
                else
                {
                    description = "A/P Debit Note";
                }

                // New Knock Off or Knock Off get deleted
                if (knockOffRow.RowState == DataRowState.Deleted || knockOffRow.RowState == DataRowState.Added)
                {
                    DateTime gainLossDateKORow = knockOffRow.RowState != DataRowState.Deleted ? Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL]) : Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL, DataRowVersion.Original]);

                    // The formatted date, or "old to new" for an edit, goes into the error message
                    // with the document description and number.
                    keyDate = gainLossDateKORow.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // Checking With GST Period
                    if (gstFromDate.HasValue && gstToDate.HasValue)
                    {
                        if (gainLossDateKORow.CompareTo((DateTime)gstFromDate) >= 0 && gainLossDateKORow.CompareTo((DateTime)gstToDate) <= 0)
                        {
                            anAPBadDebt = cmd.LoadAPBadDebt(docKey, docType);
                        }
                    }
                }
                // Editing
                else if (knockOffRow.RowState == DataRowState.Modified)
                {
                    decimal currentValue = Convert.ToDecimal(knockOffRow["Amount", DataRowVersion.Original]);
                    decimal valueToChanged = Convert.ToDecimal(knockOffRow["Amount"]);

                    DateTime currentDate = Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL, DataRowVersion.Original]);
                    DateTime dateToChanged = Convert.ToDateTime(knockOffRow[GAINLOSSDATE_COL]);
                    keyDate = String.Format("{0} to {1}", currentDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), dateToChanged.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));

                    if (currentValue != valueToChanged || currentDate != dateToChanged)
                    {
                        // Checking With GST Period
                        if (gstFromDate.HasValue && gstToDate.HasValue)
                        {
                            if (
                                (currentDate.CompareTo((DateTime)gstFromDate) >= 0 && currentDate.CompareTo((DateTime)gstToDate) <= 0) ||
                                (dateToChanged.CompareTo((DateTime)gstFromDate) >= 0 && dateToChanged.CompareTo((DateTime)gstToDate) <= 0)
                               )
                            {
                                anAPBadDebt = cmd.LoadAPBadDebt(docKey, docType);
                            }
                        }
                    }
                }

                if (anAPBadDebt != null)
                {
                    // Bad Debt Relieved Record Exist
                    if (anAPBadDebt.BadDebtType == APBadDebtType.BDR)
                    {
                        throw new AppException(Localizer.GetString(APCNString.UnableUpdateKnockOffAPInvoiceOrAPDN, description, knockOffDocNo, keyDate));
                    }
                }
            }
        }

        /// <summary>
        /// Loads the note, sets Cancelled to true text and saves through SaveAPCN, so the cancel
        /// goes through the same checks and postings as any other save. The other overloads resolve
        /// the key first.
        /// </summary>
        public void CancelAPCN(long docKey, string userID)
        {
            APCNEntity cn = this.GetAPCN(docKey);
            cn.APCNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
            this.SaveAPCN(cn, userID);
        }

        public void CancelAPCN(string docNo, string userID)
        {
            this.CancelAPCN(GetDocKey(docNo), userID);
        }

        public void CancelAPCN(string supplierCNNo, string creditorCode, string userID)
        {
            this.CancelAPCN(GetDocKey(supplierCNNo, creditorCode), userID);
        }

        /// <summary>
        /// Mirror of CancelAPCN that clears Cancelled and saves. PostGL, PostTaxTrans and
        /// PostJournal rebuild postings when a note is uncancelled.
        /// </summary>
        public void UncancelAPCN(long docKey, string userID)
        {
            APCNEntity cn = this.GetAPCN(docKey);
            cn.APCNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
            this.SaveAPCN(cn, userID);
        }

        public void UncancelAPCN(string docNo, string userID)
        {
            this.UncancelAPCN(GetDocKey(docNo), userID);
        }

        public void UncancelAPCN(string supplierCNNo, string creditorCode, string userID)
        {
            this.UncancelAPCN(GetDocKey(supplierCNNo, creditorCode), userID);
        }

        /// <summary>
        /// Deletes each key separately and keeps going after failures. An AbortException is
        /// swallowed without being recorded. Any other exception is stored against its key, and all
        /// stored errors are thrown together at the end in one DeleteAPCNException.
        /// </summary>
        public void DeleteAPCNs(long[] docKey, string userID)
        {
            if (docKey == null)
                throw new ArgumentNullException("docKey");

            DeleteAPCNException exceptionToThrow = new DeleteAPCNException();

            for (int i = 0; i < docKey.Length; i++)
            {
                try
                {
                    this.DeleteAPCN(docKey[i], userID);
                }
                catch (AbortException)
                {

                }
                catch (Exception ex)
                {
                    exceptionToThrow.SetError(docKey[i], ex);
                }
            }

            if (exceptionToThrow.Error.Count > 0)
                throw exceptionToThrow;
        }

        /// <summary>
        /// Only MSSQL is supported. The new object gets its fiscal year, both start periods,
        /// general and decimal settings and user authentication here, since the concrete helpers
        /// read these fields without checking them. Any other server type throws ArgumentException.
        /// </summary>
        public static APCNDataAccess Create(DBSetting dbSetting)
        {
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                SqlAPCNDataAccess obj = new SqlAPCNDataAccess(dbSetting);
                obj.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
                obj.FiscalYearStartPeriod = obj.myFiscalYear.FiscalYearStartPeriod;
                obj.ActualDataStartPeriod = obj.myFiscalYear.ActualDataStartPeriod;
                obj.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
                obj.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
                return obj;
            }

            throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }

        #endregion
    }
}
