/*
 * Keeps the shared logic for customer refund documents. The rules, number assignment, knock-off
 * bookkeeping and ledger posting live here, while loading, saving and lookups are left to a
 * SQL-backed subclass. A refund is held in a DataSet whose first ARRefund row is the master, with
 * payment detail rows, withholding-tax rows, knock-off rows and knock-off detail rows. A second
 * DataSet holds the ARPayment, ARCN and ARCNDTL rows being refunded. Most methods read RowState
 * and the Original row version to tell add, edit, cancel, uncancel and delete apart.
 * GetPostingData splits each non-returned-cheque payment line across the knock-off details, and
 * UpdateKnockOff, PostOBTrans and PostGL build on its result.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.GLLogic;
using CYDETOR.TelroNex.ARAP.ARRefund.Exceptions;
using CYDETOR.TelroNex.ForeignCurrencyRevaluation;
using CYDETOR.TelroNex.ARAP;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
    /// <summary>
    /// Abstract base class. The protected helpers below all work on the DataSet layout that the
    /// abstract load and save members produce. Create is the only factory, and it fills the
    /// settings and period fields that almost every helper reads.
    /// </summary>
    public abstract class ARRefundDataAccess {
        #region Table and field constant

        /// <summary>
        /// Table names index two DataSets. ARRefund, ARRefundDTL, WithholdingTaxDocDTL and the two
        /// knock-off tables belong to the refund DataSet. ARPayment, ARCN and ARCNDTL are looked up
        /// in the separate documents DataSet passed alongside it.
        /// </summary>
        public const string ARREFUND_TABLE = "ARRefund";
        public const string ARREFUNDDTL_TABLE = "ARRefundDTL";
        public const string WITHHOLDINGTAXDOCDTL_TABLE = "WithholdingTaxDocDTL";
        public const string ARREFUNDKNOCKOFF_TABLE = "ARRefundKnockOff";
        public const string ARREFUNDKNOCKOFFDETAIL_TABLE = "ARRefundKnockOffDetail";
        public const string ARPAYMENT_TABLE = "ARPayment";
        public const string ARCN_TABLE = "ARCN";
        public const string ARCNDTL_TABLE = "ARCNDTL";

        /// <summary>
        /// Master-table column names. Several constants in the groups below share the same string,
        /// such as DocKey or PaymentAmt, because different tables use the same column name; the
        /// prefix only shows which table a constant is meant for.
        /// </summary>
        public const string DOCKEY_COL = "DocKey";
        public const string DOCNO_COL = "DocNo";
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
        /// Payment detail columns. Each detail line is one payment method, with its own bank rate,
        /// bank charge, charge tax, withholding tax and returned-cheque flag and date.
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
        public const string BANKCHARGEPROJNO_COL = "BankChargeProjNo";
        public const string BANKCHARGEDEPTNO_COL = "BankChargeDeptNo";
        public const string BANKCHARGETAXTYPE_COL = "BankChargeTaxType";
        public const string BANKCHARGETAXRATE_COL = "BankChargeTaxRate";
        public const string BANKCHARGETAX_COL = "BankChargeTax";
        public const string BANKCHARGETAXREFNO_COL = "BankChargeTaxRefNo";
        public const string WITHHOLDINGTAXAMT_COL = "WithholdingTax";

        /// <summary>
        /// Withholding-tax rows hang off a payment line through DtlKey. CheckIntegrity,
        /// GetPostingData, PostGL, PostCashBook and PostWithholdingTax all select them by that key.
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
        /// Knock-off rows link the refund to one ARPayment (type "RP") or ARCN (type "RC") document
        /// through KnockOffDocType and KnockOffDocKey. GainLossDate decides where exchange
        /// differences are posted.
        /// </summary>
        public const string KNOCKOFFKEY_COL = "KnockOffKey";
        public const string KODOCKEY_COL = "DocKey";
        public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
        public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
        public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
        public const string KOAMOUNT_COL = "Amount";
        public const string GAINLOSSDATE_COL = "GainLossDate";

        /// <summary>
        /// Knock-off detail rows. KnockOffDtlKey holds the payment's DocKey for an "RP" knock-off
        /// and an ARCNDTL DtlKey for an "RC" knock-off, as ProcessKnockOff fills them.
        /// LocalRefundAmt and LocalPaymentAmt give the gain or loss.
        /// </summary>
        public const string KODTLKNOCKOFFKEY_COL = "KnockOffKey";
        public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
        public const string KODTLAMOUNT_COL = "Amount";
        public const string LOCALREFUNDAMT_COL = "LocalRefundAmt";
        public const string KODTLLOCALPAYMENTAMT_COL = "LocalPaymentAmt";

        /// <summary>
        /// Columns read from the knocked-off document rows in the documents DataSet. RefundAmt is
        /// the running refund total against that document, which ProcessKnockOff raises and lowers
        /// as knock-offs are added, changed or deleted.
        /// </summary>
        public const string XDOCKEY_COL = "DocKey";
        public const string XDOCNO_COL = "DocNo";
        public const string XDEBTORCODE_COL = "DebtorCode";
        public const string XDOCDATE_COL = "DocDate";
        public const string XKNOCKOFFAMT_COL = "KnockOffAmt";
        public const string XREFUNDAMT_COL = "RefundAmt";
        public const string XLASTMODIFIED_COL = "LastModified";
        public const string XLASTMODIFIEDUSERID_COL = "LastModifiedUserID";

        /// <summary>
        /// ARPayment columns, and below them ARCN and ARCNDTL columns, used when working out
        /// unapplied amounts and local conversion rates of knocked-off documents.
        /// </summary>
        public const string PMTPROJNO_COL = "ProjNo";
        public const string PMTDEPTNO_COL = "DeptNo";
        public const string PMTTODEBTORRATE_COL = "ToDebtorRate";
        public const string PMTTOHOMERATE_COL = "ToHomeRate";
        public const string PMTPAYMENTAMT_COL = "PaymentAmt";
        public const string PMTLOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount";

        public const string CNCURRENCYRATE_COL = "CurrencyRate";
        public const string CNNETTOTAL_COL = "NetTotal";
        public const string CNDTLKEY_COL = "DtlKey";
        public const string CNDTLPROJNO_COL = "ProjNo";
        public const string CNDTLDEPTNO_COL = "DeptNo";
        public const string CNDTLUNAPPLIEDAMOUNT_COL = "UnappliedAmount";
        public const string CNDTLLOCALUNAPPLIEDAMOUNT_COL = "LocalUnappliedAmount";
        public const string CNDTLKNOCKOFFAMOUNT_COL = "KnockOffAmount";

        #endregion

        /// <summary>
        /// Copied from FiscalYear by Create. Dates before FiscalYearStartPeriod go to opening
        /// balances, and dates before ActualDataStartPeriod are kept out of the GL, tax, cash book
        /// and bank postings. Gain/loss dates between the two are moved up to
        /// ActualDataStartPeriod.
        /// </summary>
        internal Period FiscalYearStartPeriod, ActualDataStartPeriod;

        internal FiscalYear myFiscalYear;
        /// <summary>
        /// When YearEndClosing is true, PostGLTrxIDTrash does nothing and PostGL skips GL removal
        /// and writing. PostBankTrans then leaves bank transactions alone unless every existing one
        /// has a statement date on or before YearEndDate.
        /// </summary>
        internal bool YearEndClosing;
        internal DateTime YearEndDate;
        /// <summary>
        /// Filled by Create. myDecimalSetting does all currency and rate rounding, myGeneralSetting
        /// supplies the local currency code, and myUserAuthentication supplies access rights and
        /// the login user for logs.
        /// </summary>
        internal DecimalSetting myDecimalSetting;
        internal GeneralSetting myGeneralSetting;
        internal UserAuthentication myUserAuthentication;

        /// <summary>
        /// Backing field for AllowByPassTaxTransSeverity. DoConfirmChangeTaxTransFormEvent reads it
        /// only when no handler is attached to ConfirmChangeTaxTransFormEvent.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity = false;

        /// <summary>
        /// Abstract members carry out persistence and lookups for the subclass. CancelARRefund and
        /// UncancelARRefund are built from GetARRefund plus SaveARRefund, and DeleteARRefunds loops
        /// over DeleteARRefund.
        /// </summary>
        public abstract ARRefundEntity NewARRefund();
        public abstract ARRefundEntity GetARRefund(Int64 docKey);
        internal abstract void YearEndPostOBTrans(ARRefundEntity aRefund, System.DateTime endDate);
        public abstract void SaveARRefund(ARRefundEntity aRefund, String userID);
        public abstract void DeleteARRefund(Int64 docKey, String userID);
        public abstract DataTable LoadARRefundData(String[] columns, SearchCriteria criteria);
        public abstract DataTable LoadARRefundMasterDetailData(String[] columns, String masterPrefix, String detailPrefix, SearchCriteria criteria);
        public abstract DataTable LoadPaidDocuments(long docKey);
        public abstract ARRefundDebtorData GetDebtorData(String accNo);
        public abstract String GetProjDesc(String projNo);
        public abstract String GetDeptDesc(String projNo);
        /// <summary>
        /// The bank charge for a payment method and amount. CheckIntegrity separately limits any
        /// stored charge to the payment converted at the line's bank rate.
        /// </summary>
        internal abstract decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt);

        protected abstract String GetDebtorCurrencyCode(String accNo);
        protected abstract String GetDebtorCompanyName(String accNo);
        /// <summary>
        /// Its result reaches ProcessKnockOff as the knockOffDetails parameter. There, the
        /// LocalPaymentAmt of rows with the same KnockOffDtlKey is subtracted when a knock-off uses
        /// up a document; a table with no columns is skipped by the Columns.Count test.
        /// </summary>
        protected abstract DataTable GetPartialRefundKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);
        internal abstract DataTable GetPaymentMethodData();
        /// <summary>
        /// Fills the gain account, loss account and gain/loss journal type through ref parameters.
        /// PostGL sets all three to empty strings first and uses the first overload with the debtor
        /// code.
        /// </summary>
        protected abstract void GetGainLossAccData(String accNo, ref String gainAccount, ref String lossAccount, ref String gainLossJournalType);
        protected abstract void GetGainLossAccData2(String bankAccount, ref String gainAccount, ref String lossAccount, ref String gainLossJournalType);

        public abstract ARRefundEntity GetARRefund(String docNo);
        public abstract void DeleteARRefund(String docNo, String userID);
        protected abstract Int64 GetDocKey(String docNo);
        public abstract GLTrans GetGLTrans(ARRefundEntity refund);

        /// <summary>
        /// Raised through DoConfirmChangeTaxTransFormEvent so a caller can accept or refuse changes
        /// to tax transactions for a given severity.
        /// </summary>
        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// A subscribed handler decides. With several handlers, the delegate returns the last one's
        /// answer. With none, the bypass flag returns true; otherwise
        /// UnableToUpdateTaxTransException stops the update.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity) {
            if (ConfirmChangeTaxTransFormEvent != null)
                return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
            else if (myAllowByPassTaxTransSeverity) return true;
            else throw new UnableToUpdateTaxTransException();
        }

        /// <summary>
        /// Allow by pass the tax trans update error from system. <div>Default value = false.</div>
        /// <div class="important"><p>Allowing the system to bypass the error may introduce unbalanced altered tax trans which may impact the tax filling. You should resolve the tax trans issues before allow the system to bypass the error.</p></div>
        /// </summary>
        public bool AllowByPassTaxTransSeverity {
            // Setting this to true lets DoConfirmChangeTaxTransFormEvent return true whenever no
            // confirmation handler is subscribed.
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }

        /// <summary>
        /// Triggered when the system tries to get the gain and loss date.
        /// </summary>
        public event ARRefundGetGainLossEventHandler GetGainLossDate;

        /// <summary>
        /// Raised by SetGainLossDate with a table of knock-offs that carry a gain or loss. Handlers
        /// may edit project, department and UseProjDept on those rows or set Cancel to stop the
        /// save.
        /// </summary>
        protected virtual void OnGetGainLossDate(ARRefundGetGainLossEventArgs e) {
            if (GetGainLossDate != null)
                GetGainLossDate(this, e);
        }

        #region Implementation

        /// <summary>
        /// Appends one master row for a new refund and adds no detail or knock-off rows. The key
        /// comes from the registry's global unique counter. DocNo holds the "&lt;&lt;New&gt;&gt;"
        /// placeholder that EndUpdate replaces, the currency is local with both rates 1, all
        /// amounts are zero, and the description is the last one saved for refunds.
        /// </summary>
        protected void AddNewRecord(DataSet ds, DBSetting dbSetting) {
            DataTable dtDoc;
            DataRow row;
            DBRegistry registry;

            dtDoc = ds.Tables[ARREFUND_TABLE];
            row = dtDoc.NewRow();
            registry = DBRegistry.Create(dbSetting);
            // IncOne advances the shared global counter, so the key is allocated even if the new
            // document is never saved.
            row[DOCKEY_COL] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            // EndUpdate compares this placeholder case-insensitively and assigns a real number
            // only while it is still present.
            row[DOCNO_COL] = "<<New>>";
            row[DEBTORCODE_COL] = "";
            // With the registry option on, DateTime.MaxValue is stored as the date instead of the
            // application's system date.
            if (registry.GetBoolean(new EmptyDateInGRPNewDocument()))
                row[DOCDATE_COL] = DateTime.MaxValue;
            else
                row[DOCDATE_COL] = Application.SystemDate;
            // Local currency with both rates at 1 passes CheckIntegrity's rate rules until a
            // debtor or currency is chosen.
            row[CURRENCYCODE_COL] = myGeneralSetting.LocalCurrencyCode;
            row[TODEBTORRATE_COL] = 1;
            row[TOHOMERATE_COL] = 1;
            row[PAYMENTAMT_COL] = 0;
            row[LOCALPAYMENTAMT_COL] = 0;
            row[KNOCKOFFAMT_COL] = 0;
            // Cancelled is stored as text through BooleanToText, and every reader turns it back
            // with TextToBoolean.
            row[CANCELLED_COL] = Convert.BooleanToText(false);
            row[LASTMODIFIED_COL] = DateTime.Now;
            row[LASTMODIFIEDUSERID_COL] = "";
            row[CREATEDTIMESTAMP_COL] = DateTime.Now;
            row[CREATEDUSERID_COL] = "";
            // The description defaults to the last saved refund description held in the registry.
            row[DESCRIPTION_COL] = registry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARRefundDescriptionID());
            dtDoc.Rows.Add(row);
        }

        /// <summary>
        /// Runs before saving. It stamps the creator on new rows, replaces the
        /// "&lt;&lt;New&gt;&gt;" number with a real one, and stamps last-modified details. All
        /// times come from the database server clock, so they do not depend on client clocks.
        /// </summary>
        protected void EndUpdate(DataSet ds, string userID, string docnoformat, DBSetting dbSetting) {
            DataRow masterRow;
            DateTime serverTime;
            DataView view;
            Document.Document document;

            masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            // With no pending changes nothing is stamped or numbered. The master row is still read
            // first, so the ARRefund table must contain a row.
            if (!ds.HasChanges()) return;
            serverTime = dbSetting.GetServerTime();
            // Only Added rows get the created stamp, so edits keep the original creator and
            // creation time.
            if (masterRow.RowState == DataRowState.Added) {
                masterRow[CREATEDTIMESTAMP_COL] = serverTime;
                masterRow[CREATEDUSERID_COL] = userID;
            }
            // Numbering happens only while the placeholder is present, so a number typed by the
            // user is kept.
            if (String.Compare(masterRow[DOCNO_COL].ToString(), "<<New>>", true) == 0) {
                // Sorting by Seq makes view[0] the first payment line, whose payment method can
                // pick the numbering sequence.
                view = new DataView(ds.Tables[ARREFUNDDTL_TABLE]);
                view.Sort = SEQ_COL;
                // A refund with no detail rows cannot be numbered. The view counts current rows
                // only, so a refund whose lines were all deleted fails here too.
                if (view.Count == 0) throw new AppException(Localizer.GetString(ARRefundString.NoDetailRecordFound));
                document = Document.Document.CreateDocument(dbSetting);
                bool useDocNoFormat;
                // The registry option forces numbering by the first payment method. Otherwise the
                // AR_RF_EDIT_DOCNO access right decides whether the caller's format under the "PV"
                // sequence is used.
                if (DBRegistry.Create(dbSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod()))
                    useDocNoFormat = false;
                else
                    useDocNoFormat = myUserAuthentication.AccessRight.IsAccessible("AR_RF_EDIT_DOCNO", false);
                if (useDocNoFormat)
                    masterRow[DOCNO_COL] = document.IncreaseNextNumber("PV", docnoformat, System.Convert.ToDateTime(masterRow[DOCDATE_COL]));
                else
                    masterRow[DOCNO_COL] = document.IncreaseNextNumber(view[0][PAYMENTMETHOD_COL].ToString(), true, System.Convert.ToDateTime(masterRow[DOCDATE_COL]));
            }
            // Last-modified fields are updated on every save that has changes, including new
            // documents.
            masterRow[LASTMODIFIED_COL] = serverTime;
            masterRow[LASTMODIFIEDUSERID_COL] = userID;
        }

        /// <summary>
        /// Validates a refund before saving and throws a localized AppException at the first broken
        /// rule; it changes no data. It checks, in order: master fields and currency rates, each
        /// detail line (method, rates, amounts, returned cheque, bank charge and its tax,
        /// withholding tax), the payment total, knock-off totals, that all knocked-off documents
        /// belong to the same debtor, and finally revaluation limits.
        /// </summary>
        protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting) {
            DataRow masterRow;
            DateTime DocDate;
            String id;
            String docNo, currencyCode;
            Decimal toDebtorRate, toHomeRate;
            String debtorCurrencyCode;
            Boolean isLocalCurrency, isDebtorCurrency;
            DBRegistry registry;
            Boolean isChangingRatePostingDate = true;
            String taxBaseCurrencyCode;
            Decimal documentTotalPaymentAmt;
            DataTable dt;
            DateTime date;
            Decimal totalPaymentAmt;
            Decimal totalKOAmt;
            Int32 koDtlCount;
            Decimal amt;
            Boolean isCancelled;
            Decimal totalKOAmountFromDetail;
            DataTable knockOffs, knockOffDetails;
            DataTable ARPayment, ARCN;
            Object debtorCode;

            masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            DocDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            // The id text embeds the DocKey and is passed to every error message so the user can
            // tell which refund failed.
            id = Localizer.GetString(ARRefundString.ARRefundID, masterRow[DOCKEY_COL].ToString());
            docNo = masterRow[DOCNO_COL].ToString();
            if (docNo.Length == 0)
                throw new AppException(Localizer.GetString(ARRefundString.EmptyDocNo, id));
            if (masterRow[DEBTORCODE_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(ARRefundString.EmptyDebtorCode, id));
            currencyCode = masterRow[CURRENCYCODE_COL].ToString();
            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(ARRefundString.EmptyCurrencyCode, id));
            toDebtorRate = Convert.ToDecimal(masterRow[TODEBTORRATE_COL]);
            if (toDebtorRate <= 0)
                throw new AppException(Localizer.GetString(ARRefundString.ToDebtorRateSmallerEqualZero, id));
            toHomeRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);
            if (toHomeRate <= 0)
                throw new AppException(Localizer.GetString(ARRefundString.ToHomeRateSmallerEqualZero, id));
            // The debtor's currency comes from the abstract lookup. It is compared against both
            // the document currency and the local currency below.
            debtorCurrencyCode = GetDebtorCurrencyCode(masterRow[DEBTORCODE_COL].ToString());
            isLocalCurrency = (currencyCode == myGeneralSetting.LocalCurrencyCode);
            isDebtorCurrency = (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode);
            // Three rate rules. A document in the debtor's currency needs ToDebtorRate 1. A
            // document in local currency needs ToHomeRate 1. A debtor billed in local currency
            // needs ToHomeRate equal to ToDebtorRate; for example, a USD refund to such a debtor
            // with ToDebtorRate 4.2 must also have ToHomeRate 4.2.
            if (debtorCurrencyCode == currencyCode && toDebtorRate != 1)
                throw new AppException(Localizer.GetString(ARRefundString.ToDebtorRateNotEqualToOne, id));
            if (isLocalCurrency && toHomeRate != 1)
                throw new AppException(Localizer.GetString(ARRefundString.ToHomeRateNotEqualToOne, id));
            if (isDebtorCurrency && toDebtorRate != toHomeRate)
                throw new AppException(Localizer.GetString(ARRefundString.ToHomeRateNotEqualToToDebtorRate, id));

            registry = DBRegistry.Create(dbSetting);
            // An empty tax base currency setting falls back to the local currency.
            taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            // Only for an "MYR" tax base with option value 0 can the flag become false. The stored
            // start date string is read as yyyyMMdd, but only its year and month are used: the
            // start is the first day of that month, and an empty setting uses a built-in default.
            // Documents dated before that start set isChangingRatePostingDate to false, which
            // relaxes the bank charge tax type rule below.
            if (taxBaseCurrencyCode == "MYR") {
                registry = DBRegistry.Create(dbSetting);
                if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    string startDateStr;
                    DateTime startDate;

                    startDateStr = registry.GetString(new GSTStartDate());
                    if (startDateStr == "") {
                        startDate = new DateTime(2015, 4, 1);
                        startDateStr = startDate.ToString("yyyyMMdd");
                    }
                    startDate = new DateTime(Convert.ToInt32(startDateStr.Substring(0, 4)), Convert.ToInt32(startDateStr.Substring(4, 2)), 1);
                    isChangingRatePostingDate = DocDate.CompareTo(startDate) >= 0;
                }
            }

            totalPaymentAmt = 0;
            dt = ds.Tables[ARREFUNDDTL_TABLE];
            DataTable DtlWtTaxTable = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
            foreach (DataRow row in dt.Rows) {
                // Deleted detail rows are skipped because their current values cannot be read.
                if (row.RowState != DataRowState.Deleted) {
                    if (row[PAYMENTMETHOD_COL].ToString().Length == 0)
                        throw new AppException(Localizer.GetString(ARRefundString.PaymentMethodIsEmptyInDtl, id));
                    // Each line needs a payment method and a positive bank rate, since bank
                    // amounts are computed as PaymentAmt × ToBankRate.
                    if (Convert.ToDecimal(row[TOBANKRATE_COL]) <= 0)
                        throw new AppException(Localizer.GetString(ARRefundString.ToBankRateSmallerEqualZero, id));

                    Decimal paymentAmt = Convert.ToDecimal((row[PAYMENTAMT_COL]));

                    if (paymentAmt < 0)
                        throw new AppException(Localizer.GetString(ARRefundString.PaymentAmtSmallerThanZeroInDtl, id));

                    // Only lines that are not returned cheques add their DebtorPaymentAmt to the
                    // total checked against the master PaymentAmt. Such lines must have no return
                    // date, and returned-cheque lines must have one.
                    Decimal debtorPaymentAmt = Convert.ToDecimal(row[DEBTORPAYMENTAMT_COL]);
                    if (!Convert.TextToBoolean(row[ISRCHQ_COL])) {
                        totalPaymentAmt += debtorPaymentAmt;
                        if (row[RCHQDATE_COL] != DBNull.Value)
                            throw new AppException(Localizer.GetString(ARRefundString.UnableHaveRCHQDateForDtlNotReturnedCheque, id));
                    }
                    else
                        if (row[RCHQDATE_COL] == DBNull.Value)
                            throw new AppException(Localizer.GetString(ARRefundString.RCHQDateIsEmptyForReturnedCheque, id));

                    Decimal bankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
                    // The largest allowed bank charge is the payment in bank currency, rounded: a
                    // payment of 100 at ToBankRate 4.2 allows a charge from 0 up to 420.00.
                    Decimal maxBankCharge = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(Convert.ToDecimal(row[TOBANKRATE_COL]) * paymentAmt);

                    if (bankCharge < 0)
                        throw new AppException(Localizer.GetString(ARRefundString.BankChargeSmallerThanZero, id));
                    if (bankCharge > maxBankCharge)
                        throw new AppException(Localizer.GetString(ARRefundString.BankChargeLargerThanPaymentAmt, id));

                    String bankChargeTaxType = row[BANKCHARGETAXTYPE_COL].ToString();
                    Decimal bankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);
                    // Bank charge tax must lie between zero and the bank charge. A nonzero tax is
                    // allowed only when a tax type is set.
                    if (bankChargeTax < 0)
                        throw new AppException(Localizer.GetString(ARRefundString.BankChargeTaxSmallerThanZero, id));
                    if (bankChargeTax > bankCharge)
                        throw new AppException(Localizer.GetString(ARRefundString.BankChargeTaxLargerThanBankCharge, id));
                    if (bankChargeTaxType.Length == 0 && bankChargeTax != 0)
                        throw new AppException(Localizer.GetString(ARRefundString.UnableSetTaxWithoutBankChargeTaxTypeInDtl, id));

                    // A tax type is required for a nonzero bank charge only when both tax-type
                    // registry options are on and the date flag computed above is true.
                    if (registry.GetBoolean(new UseTaxType()) && registry.GetBoolean(new MustSpecifyTaxType())
                        && isChangingRatePostingDate && bankChargeTaxType.Length == 0 && bankCharge != 0)
                        throw new AppException(Localizer.GetString(ARRefundString.BankChargeTaxTypeMustBeSelected, id));

                    // Withholding checks run only when withholding tax is enabled. The line's
                    // withholding rows must give a total base no larger than payment plus line
                    // withholding (for example, payment 900 with 100 withheld allows a base of at
                    // most 1000), and their tax must add up exactly to the line's WithholdingTax.
                    if (registry.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax())) {
                        Int64 dtlKey = Convert.ToInt64(row[DTLKEY_COL]);
                        Decimal WtPayment, WtAmount;
                        Decimal DtlTotalWtPayment = 0;
                        Decimal DtlTotalWtAmount = 0;
                        Decimal docWtAmount = Convert.ToDecimal(row[WITHHOLDINGTAXAMT_COL]);
                        Decimal docTotalAmount = paymentAmt + docWtAmount;

                        // DataTable.Select returns current rows only, so the RowState test inside
                        // mostly matters for rows changed while the loop runs. The numeric key is
                        // placed straight into the filter text.
                        foreach (DataRow DtlRow in DtlWtTaxTable.Select("DtlKey=" + dtlKey)) {
                            if (DtlRow.RowState != DataRowState.Deleted) {
                                String WtCode = DtlRow[WTCODE_COL].ToString();
                                // PAYMENTAMT_COL and WITHHOLDINGTAXAMT_COL have the same strings
                                // as the withholding-row columns, so they read the row's base
                                // amount and tax.
                                WtPayment = Convert.ToDecimal(DtlRow[PAYMENTAMT_COL]);
                                WtAmount = Convert.ToDecimal(DtlRow[WITHHOLDINGTAXAMT_COL]);

                                if (WtCode.Length == 0)
                                    throw new AppException(Localizer.GetString(ARRefundString.WithholdingTaxCodeMustBeSelected, id));
                                if (WtPayment < 0)
                                    throw new AppException(Localizer.GetString(ARRefundString.WithholdingAmtSmallerThanZeroInDtl, id));

                                DtlTotalWtPayment += WtPayment;
                                DtlTotalWtAmount += WtAmount;
                            }
                        }       //  Foreach DtlWtRow
                        if (DtlTotalWtPayment != 0 && DtlTotalWtPayment > docTotalAmount) {
                            throw new AppException(Localizer.GetString(ARRefundString.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(DtlTotalWtPayment), myDecimalSetting.FormatCurrency(docTotalAmount), id));
                        }
                        if (DtlTotalWtAmount != docWtAmount)
                            throw new AppException(Localizer.GetString(ARRefundString.WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt, myDecimalSetting.FormatCurrency(docWtAmount), myDecimalSetting.FormatCurrency(DtlTotalWtAmount), id));

                    }       //  End of checking Withholding Tax Doc Dtl
                }
            }       //  End of the foreach loop DataRow row in dt.Rows
            // The master PaymentAmt must equal the sum of DebtorPaymentAmt over
            // non-returned-cheque lines, so it is held in the debtor's currency.
            documentTotalPaymentAmt = Convert.ToDecimal(masterRow[PAYMENTAMT_COL]);
            if (documentTotalPaymentAmt != totalPaymentAmt)
                throw new AppException(Localizer.GetString(ARRefundString.PaymentAmtShouldBeCorrect, totalPaymentAmt, id));

            // Each live knock-off's Amount must equal the sum of its detail Amounts, and every
            // detail must be positive. The master KnockOffAmt must equal the sum of the knock-offs
            // and may not exceed the payment total, and a cancelled refund may hold no knock-offs.
            totalKOAmt = 0;
            knockOffs = ds.Tables[ARREFUNDKNOCKOFF_TABLE];
            knockOffDetails = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE];
            koDtlCount = 0;
            isCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
            foreach (DataRow row in knockOffs.Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    koDtlCount++;
                    amt = Convert.ToDecimal(row[KOAMOUNT_COL]);
                    Int64 KnockOffKey = Convert.ToInt64(row[KNOCKOFFKEY_COL]);
                    // Details are matched to their knock-off by KnockOffKey. A knock-off with no
                    // details gives a sum of 0, which passes only if its Amount is 0.
                    DataRow[] KnockOffDetailRows = knockOffDetails.Select("KnockOffKey=" + KnockOffKey);
                    totalKOAmountFromDetail = 0;
                    for (int i = 0; i < KnockOffDetailRows.Length; i++) {
                        Decimal KnockOffDetailAmt;
                        KnockOffDetailAmt = Convert.ToDecimal(KnockOffDetailRows[i][KODTLAMOUNT_COL]);
                        if (KnockOffDetailAmt <= 0)
                            throw new AppException(Localizer.GetString(ARRefundString.AmtOfARRefundKODtlSmallerEqualZero, id));
                        totalKOAmountFromDetail += KnockOffDetailAmt;
                    }
                    if (totalKOAmountFromDetail != amt)
                        throw new AppException(Localizer.GetString(ARRefundString.AmtOfARRefundKOShouldBe, KnockOffKey, totalKOAmountFromDetail, id));
                    totalKOAmt += amt;
                }
            }
            if (isCancelled && koDtlCount > 0)
                throw new AppException(Localizer.GetString(ARRefundString.UnableHaveKOForRefundCancelled, id));
            Decimal masterKOAmt = Convert.ToDecimal(masterRow[KNOCKOFFAMT_COL]);
            if (masterKOAmt != totalKOAmt)
                throw new AppException(Localizer.GetString(ARRefundString.KOAmtShouldBeCorrect, totalKOAmt, id));
            if (masterKOAmt > documentTotalPaymentAmt)
                throw new AppException(Localizer.GetString(ARRefundString.KOAmtLargerThanPaymentAmt, id));

            // Every loaded ARPayment and ARCN row must carry the refund's debtor code.
            // Object.Equals is used, so both values must be of the same type as well as equal.
            ARPayment = documents.Tables[ARPAYMENT_TABLE];
            ARCN = documents.Tables[ARCN_TABLE];
            debtorCode = masterRow[DEBTORCODE_COL];
            foreach (DataRow row in ARPayment.Rows) {
                if (!(row[DEBTORCODE_COL].Equals(debtorCode)))
                    throw new AppException(Localizer.GetString(ARRefundString.ARPaymentBelongsDifferentDebtor, row[DOCNO_COL], id));
            }
            foreach (DataRow row in ARCN.Rows) {
                if (!(row[DEBTORCODE_COL].Equals(debtorCode)))
                    throw new AppException(Localizer.GetString(ARRefundString.ARCNBelongsDifferentDebtor, row[DOCNO_COL], id));
            }
            // A non-null RevalueRate marks the refund as revalued. Its date, debtor, project,
            // department, currency and rates may then not change; detail lines may not be added or
            // removed; and no amount, withholding, returned-cheque or bank charge tax value on a
            // line may change.
            if (masterRow["RevalueRate"] != DBNull.Value) {
                if (!masterRow[DOCDATE_COL].Equals(masterRow[DOCDATE_COL, DataRowVersion.Original])
                    || !masterRow[DEBTORCODE_COL].Equals(masterRow[DEBTORCODE_COL, DataRowVersion.Original])
                    || !masterRow[PROJNO_COL].Equals(masterRow[PROJNO_COL, DataRowVersion.Original])
                    || !masterRow[DEPTNO_COL].Equals(masterRow[DEPTNO_COL, DataRowVersion.Original])
                    || !masterRow[CURRENCYCODE_COL].Equals(masterRow[CURRENCYCODE_COL, DataRowVersion.Original])
                    || !masterRow[TODEBTORRATE_COL].Equals(masterRow[TODEBTORRATE_COL, DataRowVersion.Original])
                    || !masterRow[TOHOMERATE_COL].Equals(masterRow[TOHOMERATE_COL, DataRowVersion.Original]))
                        throw new AppException(Localizer.GetString(ARRefundString.UnableChangeARRefundRevalued, id));
                foreach (DataRow row in dt.Rows) {
                    bool raiseExp = false;
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Deleted)
                        raiseExp = true;
                    else if (row.RowState == DataRowState.Modified) {
                        if (!row[BANKCHARGE_COL].Equals(row[BANKCHARGE_COL, DataRowVersion.Original])
                            || !row[PAYMENTAMT_COL].Equals(row[PAYMENTAMT_COL, DataRowVersion.Original])
                            || !row[WITHHOLDINGTAXAMT_COL].Equals(row[WITHHOLDINGTAXAMT_COL, DataRowVersion.Original])
                            || !row[ISRCHQ_COL].Equals(row[ISRCHQ_COL, DataRowVersion.Original])
                            || !row[RCHQDATE_COL].Equals(row[RCHQDATE_COL, DataRowVersion.Original])
                            || !row[BANKCHARGETAX_COL].Equals(row[BANKCHARGETAX_COL, DataRowVersion.Original]))
                                raiseExp = true;
                    }
                    if (raiseExp)
                        throw new AppException(Localizer.GetString(ARRefundString.UnableChangeARRefundRevalued, id));
                }
            } else {
                // An unrevalued foreign-currency refund must be dated after the last foreign
                // currency revaluation; a date equal to it is rejected too.
                if (!isLocalCurrency) {
                    DateTime lastRevalueDate = ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                    date = Convert.ToDateTime(masterRow[DOCDATE_COL]);
                    if (date.CompareTo(lastRevalueDate) <= 0)
                        throw new AppException(Localizer.GetString(ARRefundString.DocDateCantBeforeRevalueDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastRevalueDate), id));
                }
            }
        }

        /// <summary>
        /// Applies the same rate rules as CheckIntegrity, but to an entity, and corrects the rates
        /// instead of rejecting them. It still throws for an empty currency or non-positive rates.
        /// The corrections run in order and each one sees the previous result: a local-currency
        /// debtor with a USD document at ToDebtorRate 4.2 and ToHomeRate 4.0 ends with ToHomeRate
        /// 4.2.
        /// </summary>
        protected void CheckCurrencyRate(ARRefundEntity aRefund, DBSetting dbSetting) {
            DBRegistry registry;
            String id;
            String currencyCode;
            Decimal toDebtorRate, toHomeRate;
            String debtorCurrencyCode;
            Boolean isDebtorCurrency, isLocalCurrency;

            registry = DBRegistry.Create(dbSetting);
            id = Localizer.GetString(ARRefundString.ARRefundID, aRefund.DocKey.ToString());
            currencyCode = aRefund.CurrencyCode;
            toDebtorRate = aRefund.ToDebtorRate;
            toHomeRate = aRefund.ToHomeRate;
            debtorCurrencyCode = GetDebtorCurrencyCode(aRefund.DebtorCode);

            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(ARRefundString.EmptyCurrencyCode, id));
            if (toDebtorRate <= 0)
                throw new AppException(Localizer.GetString(ARRefundString.ToDebtorRateSmallerEqualZero, id));
            if (toHomeRate <= 0)
                throw new AppException(Localizer.GetString(ARRefundString.ToHomeRateSmallerEqualZero, id));
            isDebtorCurrency = (debtorCurrencyCode == myGeneralSetting.LocalCurrencyCode);
            isLocalCurrency = (currencyCode == myGeneralSetting.LocalCurrencyCode);
            // The local variables are updated along with the entity, so the third rule compares
            // the already-corrected rates.
            if (debtorCurrencyCode == currencyCode && toDebtorRate != 1) {
                aRefund.ToDebtorRate = 1;
                toDebtorRate = 1;
            }
            if (isLocalCurrency && toHomeRate != 1) {
                aRefund.ToHomeRate = 1;
                toHomeRate = 1;
            }
            if (isDebtorCurrency && toDebtorRate != toHomeRate) {
                aRefund.ToHomeRate = toDebtorRate;
                toHomeRate = toDebtorRate;
            }
        }

        /// <summary>
        /// Aligns each line's ToBankRate with its bank's currency. A bank in the document currency
        /// gets rate 1, and a bank in home currency gets the master ToHomeRate; other bank
        /// currencies keep the entered rate. Lines with no payment method are skipped.
        /// </summary>
        protected void CheckToBankRate(DataSet ds) {
            DataRow masterRow;
            String docCurrencyCode;
            Decimal toHomeRate;
            String homeCurrencyCode;
            DataRow[] detailRows;
            DataTable paymentMethodTable;

            masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            docCurrencyCode = masterRow[CURRENCYCODE_COL].ToString();
            toHomeRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);
            homeCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            detailRows = ds.Tables[ARREFUNDDTL_TABLE].Select();
            paymentMethodTable = GetPaymentMethodData();
            foreach (DataRow row in detailRows) {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                if (row[PAYMENTMETHOD_COL].ToString().Length == 0)
                    continue;
                DataRow r;
                String bankCurrencyCode;
                Decimal toBankRate;

                bankCurrencyCode = "";
                // Rows.Find needs a primary key on the payment method table. An unknown method
                // leaves the bank currency empty, so neither branch applies unless the document
                // currency is also empty.
                r = paymentMethodTable.Rows.Find(row[PAYMENTMETHOD_COL]);
                if (r != null)
                    bankCurrencyCode = r[CURRENCYCODE_COL].ToString();
                toBankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
                if (bankCurrencyCode == docCurrencyCode) {
                    if (toBankRate != 1)
                        row[TOBANKRATE_COL] = 1;
                }
                else if (bankCurrencyCode == homeCurrencyCode) {
                    if (toBankRate != toHomeRate)
                        row[TOBANKRATE_COL] = toHomeRate;
                }
            }
        }

        /// <summary>
        /// Brings document balances and knock-off details up to date with the refund's knock-offs.
        /// First every knock-off row, deleted ones included, goes through ProcessKnockOff. Then
        /// LocalRefundAmt on each detail is recalculated from GetPostingData, which reads the
        /// detail rows the first pass has just rebuilt.
        /// </summary>
        protected void UpdateKnockOff(DataSet ds, DataSet documents, String userID, DBSetting dbSetting) {
            DataRow masterRow;
            DataTable knockOffs, knockOffDetails, ARPayment, ARCN, ARCNDTL;
            DataTable partialKO;
            String paymentTable = "RP";
            String creditNoteTable = "RC";
            DateTime now;

            // The partial-refund detail table is fetched once and passed to every ProcessKnockOff
            // call as its last table argument.
            partialKO = GetPartialRefundKnockOffDetail(ds, documents, dbSetting);
            masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];

            knockOffs = ds.Tables[ARREFUNDKNOCKOFF_TABLE];
            knockOffDetails = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE];
            ARPayment = documents.Tables[ARPAYMENT_TABLE];
            ARCN = documents.Tables[ARCN_TABLE];
            ARCNDTL = documents.Tables[ARCNDTL_TABLE];

            now = dbSetting.GetServerTime();
            foreach (DataRow KODTL in knockOffs.Rows) {
                Int64 key;
                String docType;
                Int64 docKey;
                // Deleted rows are read through the Original version, because reading the Current
                // version of a deleted row throws.
                key = Convert.ToInt64(KODTL[KNOCKOFFKEY_COL, (KODTL.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]);
                docType = KODTL[KNOCKOFFDOCTYPE_COL, (KODTL.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                docKey = Convert.ToInt64(KODTL[KNOCKOFFDOCKEY_COL, (KODTL.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]);
                // "RP" knock-offs use ARPayment with no detail table. "RC" knock-offs also pass
                // ARCNDTL so amounts can be spread over credit note lines. Other types are
                // ignored.
                if (docType == paymentTable)
                    ProcessKnockOff(key, docKey, ARPayment, null, KODTL, knockOffDetails, partialKO, userID, now);
                else if (docType == creditNoteTable)
                    ProcessKnockOff(key, docKey, ARCN, ARCNDTL, KODTL, knockOffDetails, partialKO, userID, now);
            }

            // GetPostingData splits payments across knock-off details. The LocalAmount of its
            // rows, matched through DtlKey to the detail's KnockOffDtlKey, becomes LocalRefundAmt.
            DataTable postingUnit = GetPostingData(ds, documents, dbSetting);
            Boolean isRevalueKO = (masterRow["RevalueRate"] != DBNull.Value);
            Decimal revalueRate = Convert.ToDecimal(masterRow["RevalueRate"]);
            foreach (DataRow KODetail in knockOffDetails.Rows) {
                if (KODetail.RowState != DataRowState.Deleted) {
                    // Only details whose knock-off row has Revalue false are recalculated. The
                    // first knock-off row found for the detail's KnockOffKey is assumed to exist.
                    if (!Convert.TextToBoolean(knockOffs.Select("KnockOffKey=" + KODetail["KnockOffKey"])[0]["Revalue"])) {
                        Int64 dtlKey = Convert.ToInt64(KODetail[KNOCKOFFDTLKEY_COL]);
                        DataRow[] rows = postingUnit.Select("DtlKey=" + dtlKey);
                        Decimal localRevalueAmt = 0;
                        // For a revalued refund, each matching posting row adds its
                        // UnroundedOrgAmount × RevalueRate, rounded; for example, 100.005 at 4.1
                        // adds round(410.0205) = 410.02. Otherwise the row's LocalAmount is added
                        // as computed.
                        for (int i = 0; i < rows.Length; i++) {
							if (isRevalueKO) {
								if (Convert.TextToBoolean(knockOffs.Select("KnockOffKey=" + KODetail["KnockOffKey"])[0]["Revalue"])) {
									object localREvale = dbSetting.ExecuteScalar("SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", masterRow["DocKey"], KODetail["KnockOffKey"]);
									if (localREvale == null || localREvale == DBNull.Value)
										localRevalueAmt += Convert.ToDecimal(rows[i]["LocalAmount"]);
									else
										localRevalueAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i]["UnroundedOrgAmount"]) * Convert.ToDecimal(localREvale));
								}
								else
									localRevalueAmt += myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows[i]["UnroundedOrgAmount"]) * revalueRate);
                            }
                            else
                                localRevalueAmt += Convert.ToDecimal(rows[i]["LocalAmount"]);
                        }
                        // Assigned only when the value differs, so details whose amount already
                        // matches are not written again.
                        if (Convert.ToDecimal(KODetail[LOCALREFUNDAMT_COL]) != localRevalueAmt)
                            KODetail[LOCALREFUNDAMT_COL] = localRevalueAmt;
                        if (KODetail[LOCALREFUNDAMT_COL] == DBNull.Value)
                            KODetail[LOCALREFUNDAMT_COL] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one knock-off in step with the document it knocks off. KODetail is the refund's
        /// knock-off detail table and knockOffDetails is the partial-refund table. For a payment,
        /// unapplied is PaymentAmt − KnockOffAmt, converted at (RevalueRate or ToHomeRate) /
        /// ToDebtorRate. For a credit note, unapplied is NetTotal − KnockOffAmt, converted at
        /// RevalueRate or CurrencyRate. The document row must be in DocMaster.
        /// </summary>
        private void ProcessKnockOff(Int64 key, Int64 docKey, DataTable DocMaster, DataTable DocDetail, DataRow koRow, DataTable KODetail, DataTable knockOffDetails, String userID, DateTime currentTime) {
            Decimal docKoAmt, docUnappliedAmt, docCurrencyRate, totalKOAmt;

            DataRow docRow = DocMaster.Rows.Find(docKey);
            docKoAmt = Convert.ToDecimal(docRow[XREFUNDAMT_COL]);

            docUnappliedAmt = 0;
            docCurrencyRate = 0;

            bool isRevalueKO = (docRow["RevalueRate"] != DBNull.Value);
            decimal revalueRate = Convert.ToDecimal(docRow["RevalueRate"]);


            if (DocDetail == null) {
                docUnappliedAmt = Convert.ToDecimal(docRow[PAYMENTAMT_COL]) - Convert.ToDecimal(docRow[KNOCKOFFAMT_COL]);

                if (isRevalueKO) {
                    // For example, a payment with ToHomeRate 4.2 and ToDebtorRate 1 gives a
                    // conversion rate of 4.2 from debtor currency to local.
                    docCurrencyRate = myDecimalSetting.RoundCurrencyRate(revalueRate / Convert.ToDecimal(docRow[TODEBTORRATE_COL]));
                } else {
                    docCurrencyRate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(docRow[TOHOMERATE_COL]) / Convert.ToDecimal(docRow[TODEBTORRATE_COL]));
                }
            }
            else {
                docUnappliedAmt = Convert.ToDecimal(docRow[CNNETTOTAL_COL]) - Convert.ToDecimal(docRow[KNOCKOFFAMT_COL]);

                if (isRevalueKO) {
                    docCurrencyRate = revalueRate;
                } else {
                    docCurrencyRate = Convert.ToDecimal(docRow[CNCURRENCYRATE_COL]);
                }
            }

            // A deleted knock-off lowers the document's RefundAmt by its original amount. It also
            // takes each detail's Amount back off the credit note line's KnockOffAmount, then
            // deletes the details. Select skips rows already deleted.
            if (koRow.RowState == DataRowState.Deleted) {
                docKoAmt -= Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]);
                docRow[XREFUNDAMT_COL] = docKoAmt;
                DataRow[] rows = KODetail.Select("KnockOffKey=" + key);
                for (int i = 0; i < rows.Length; i++) {
                    if (DocDetail != null) {
                        DataRow drow = DocDetail.Rows.Find(Convert.ToInt64(rows[i][KNOCKOFFDTLKEY_COL]));
                        Decimal DtlKOAmount = Convert.ToDecimal(rows[i]["Amount"]);
                        Decimal DtlKnockOffAmount = Convert.ToDecimal(drow[CNDTLKNOCKOFFAMOUNT_COL]);

                        drow[CNDTLKNOCKOFFAMOUNT_COL] = DtlKnockOffAmount - DtlKOAmount;
                    }
                    rows[i].Delete();
                }
                return;
            }
            // Unchanged knock-offs fall through untouched. For changed ones the new amount may not
            // exceed unapplied − refunded + this knock-off's previous amount: unapplied 1000 with
            // 600 refunded, 200 of it from this knock-off, allows up to 600.
            if (koRow.RowState == DataRowState.Modified || koRow.RowState == DataRowState.Added) {
                Decimal amt = Convert.ToDecimal(koRow[KOAMOUNT_COL]);
                Decimal originalAmt = (koRow.RowState == DataRowState.Modified) ? Convert.ToDecimal(koRow[KOAMOUNT_COL, DataRowVersion.Original]) : 0;
                if (amt > (docUnappliedAmt - docKoAmt + originalAmt))
                    throw new AppException(Localizer.GetString(ARRefundString.RefundAmtLargerThanUnappliedAmtIn, DocMaster, docRow[DOCNO_COL].ToString()));
                DataRow[] KODTL = KODetail.Select("KnockOffKey=" + key);
                // A payment knock-off has exactly one detail, keyed by the payment's DocKey. Its
                // local amount is the rounded amount × rate, recomputed only when the amount
                // changes, so earlier adjustments survive re-saves.
                if (DocDetail == null) {
                    DataRow KOrow = null;
                    bool isFullKOAmt = false;

                    if (KODTL.Length == 0) {
                        KOrow = KODetail.NewRow();
                        KOrow[KNOCKOFFKEY_COL] = key;
                        KOrow[KNOCKOFFDTLKEY_COL] = docKey;
                        KOrow[KODTLAMOUNT_COL] = amt;
                        KOrow[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt * docCurrencyRate);
                        KODetail.Rows.Add(KOrow);
                        // isFullKOAmt is set when this knock-off brings the refunded total up to
                        // exactly the unapplied amount.
                        if ((docKoAmt + amt) == docUnappliedAmt)
                            isFullKOAmt = true;
                    }
                    else {
                        KOrow = KODTL[0];
                        Decimal Dtlamt = Convert.ToDecimal(KOrow[KODTLAMOUNT_COL]);
                        KOrow[KODTLAMOUNT_COL] = amt;
                        if (Dtlamt != amt) {
                                KOrow[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(amt * docCurrencyRate);
                        }
                        // On an existing detail, the full-amount adjustment runs only when the
                        // amount actually changed.
                        if ((docKoAmt - Dtlamt + amt) == docUnappliedAmt && Dtlamt != amt)
                            isFullKOAmt = true;
                    }
                    //  Repost LocalPaymentAmt
                    if (isFullKOAmt) {
                        // When the document is fully used, the local amount becomes what is left
                        // of LocalUnappliedAmount (less TotalRevalueGainLoss if revalued) after
                        // the partial-refund rows for the same document. With 4200.00 unapplied
                        // and 2100.01 already refunded, this detail gets 2099.99 rather than
                        // round(500 × 4.2) = 2100.00, so local totals match exactly.
                        Decimal LocalUnappliedAmt = Convert.ToDecimal(docRow["LocalUnappliedAmount"]);
                        if (isRevalueKO) {
                            LocalUnappliedAmt = Convert.ToDecimal(docRow["LocalUnappliedAmount"]) - Convert.ToDecimal(docRow["TotalRevalueGainLoss"]);
                        }
                        if (knockOffDetails.Columns.Count > 0) {
                            DataRow[] rows = knockOffDetails.Select("KnockOffDtlKey=" + docKey);
                            for (int i = 0; i < rows.Length; i++) {
                                LocalUnappliedAmt -= Convert.ToDecimal(rows[i]["LocalPaymentAmt"]);
                            }
                        }
                        KOrow[KODTLLOCALPAYMENTAMT_COL] = LocalUnappliedAmt;
                    }

                    // RefundAmt moves by the change only: it removes the previous amount and adds
                    // the new one.
                    docKoAmt = docKoAmt - originalAmt + amt;
                    docRow[XREFUNDAMT_COL] = docKoAmt;
                    return;
                }

                // Credit note branch. Existing details are listed so that those not reused by the
                // allocation below can be rolled back and deleted afterwards.
                ArrayList OriginalKODTL = new ArrayList();
                for (int i = 0; i < KODTL.Length; i++) {
                    OriginalKODTL.Add(KODTL[i]);
                }     // for loop
                totalKOAmt = amt;
                // An in-place bubble sort puts the credit note lines in Seq order, so the
                // knock-off fills lines in that order.
                DataRow[] rows2 = DocDetail.Select("DocKey=" + docKey);

                for (int i = 0; i < rows2.Length; i++) {
                    for (int j = 0; j < rows2.Length - 1; j++) {
                        if (Convert.ToInt32(rows2[j][SEQ_COL]) > Convert.ToInt32(rows2[j + 1][SEQ_COL])) {
                            DataRow tmp = rows2[j];
                            rows2[j] = rows2[j + 1];
                            rows2[j + 1] = tmp;
                        }       //   if (Convert.ToInt32(rows2[j][SEQ_COL]) > Convert.ToInt32(rows2[j + 1][SEQ_COL]))
                    }
                }       //  for (int i = 0; i < rows2.Length; i++)
                //  End of sorting 

                for (int i = 0; i < rows2.Length; i++) {
                    // Each line takes the smaller of the amount still to place and its free room:
                    // unapplied minus knocked off, plus this knock-off's previous amount on that
                    // line. With 300 to place over lines whose free room is 150 and 500, the lines
                    // get 150 and 150; lines that would take 0 are skipped.
                    Int64 rows2DtlKey = Convert.ToInt64(rows2[i]["DtlKey"]);
                    Decimal rows2LocalUnapplyAmt = Convert.ToDecimal(rows2[i][CNDTLUNAPPLIEDAMOUNT_COL]);
                    Decimal rows2LocalKOAmt = Convert.ToDecimal(rows2[i][CNDTLKNOCKOFFAMOUNT_COL]);
                    Decimal KO;
                    DataRow KOrow = null;
                    DataRow[] drs = KODetail.Select("KnockOffDtlKey=" + rows2DtlKey);
                    Boolean isFullKOAmt = false;

                    if (drs.Length == 0) {
                        KO = totalKOAmt > (rows2LocalUnapplyAmt - rows2LocalKOAmt) ? (rows2LocalUnapplyAmt - rows2LocalKOAmt) : totalKOAmt;
                        if (KO == 0)
                            continue;
                        KOrow = KODetail.NewRow();
                        KOrow[KNOCKOFFKEY_COL] = key;
                        KOrow[KNOCKOFFDTLKEY_COL] = rows2DtlKey;
                        KOrow[KODTLAMOUNT_COL] = KO;
                        KOrow[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(KO * docCurrencyRate);
                        KODetail.Rows.Add(KOrow);
                        // The credit note line's KnockOffAmount rises by the new slice so later
                        // knock-offs see less free room.
                        rows2[i][CNDTLKNOCKOFFAMOUNT_COL] = rows2LocalKOAmt + KO;
                        if (rows2LocalKOAmt + KO == rows2LocalUnapplyAmt)
                            isFullKOAmt = true;
                    }
                    else {
                        KOrow = drs[0];
                        Decimal dtlAmt = Convert.ToDecimal(KOrow[KODTLAMOUNT_COL]);
                        // For an existing detail, its previous amount is added back to the free
                        // room before the slice is taken, so replacing an amount does not count it
                        // twice.
                        KO = totalKOAmt > (rows2LocalUnapplyAmt - rows2LocalKOAmt + dtlAmt) ? (rows2LocalUnapplyAmt - rows2LocalKOAmt + dtlAmt) : totalKOAmt;
                        if (KO == 0)
                            continue;
                        KOrow[KODTLAMOUNT_COL] = KO;
                        if (dtlAmt != KO) {
                                KOrow[KODTLLOCALPAYMENTAMT_COL] = myDecimalSetting.RoundCurrency(KO * docCurrencyRate);
                        }
                        rows2[i][CNDTLKNOCKOFFAMOUNT_COL] = rows2LocalKOAmt - dtlAmt + KO;
                        if ((rows2LocalKOAmt - dtlAmt + KO) == rows2LocalUnapplyAmt && dtlAmt != KO)
                            isFullKOAmt = true;
                        // A reused detail is taken off the list, leaving only details that the new
                        // allocation no longer needs.
                        OriginalKODTL.Remove(KOrow);
                    }       //  if (KODTL.Length == 0)
                    totalKOAmt -= KO;
                    //  Repost LocalPaymentAmt
                    if (isFullKOAmt) {
                        // When a line is fully knocked off, its local amount is reset to the
                        // line's LocalUnappliedAmount less earlier partial refunds. For a revalued
                        // credit note, lines other than the last with a positive unapplied amount
                        // use round(unapplied × RevalueRate). The last such line takes the total
                        // LocalUnappliedAmount minus TotalRevalueGainLoss minus the other lines'
                        // revalued amounts, so the lines add up exactly.
                        Decimal rowLocalUnappliedAmt = Convert.ToDecimal(rows2[i]["LocalUnappliedAmount"]);
                        if (isRevalueKO) {
                            // Lastindex is the highest sorted index whose UnappliedAmount is
                            // positive, or 0 when none is.
                            int Lastindex = 0;
                            for (int j = rows2.Length - 1; j >= 0; j--) {
                                if (Convert.ToDecimal(rows2[j][CNDTLUNAPPLIEDAMOUNT_COL]) > 0) {
                                    Lastindex = j;
                                    break;
                                }
                            }
                            if (i != Lastindex) {
                                rowLocalUnappliedAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows2[i][CNDTLUNAPPLIEDAMOUNT_COL]) * revalueRate);
                            } else {
                                rowLocalUnappliedAmt = -Convert.ToDecimal(docRow["TotalRevalueGainLoss"]);
                                for (int j = 0; j < rows2.Length; j++) {
                                    rowLocalUnappliedAmt += Convert.ToDecimal(rows2[j]["LocalUnappliedAmount"]);
                                    if (i != j) {
                                        rowLocalUnappliedAmt -= myDecimalSetting.RoundCurrency(Convert.ToDecimal(rows2[j][CNDTLUNAPPLIEDAMOUNT_COL]) * revalueRate);
                                    }
                                }
                            }
                        }
                        if (knockOffDetails.Columns.Count > 0) {
                            DataRow[] knockOffDetailRows = knockOffDetails.Select("KnockOffDtlKey=" + rows2DtlKey);
                            for (int j = 0; j < knockOffDetailRows.Length; j++)
                                rowLocalUnappliedAmt -= Convert.ToDecimal(knockOffDetailRows[j]["LocalPaymentAmt"]);
                        }
                        KOrow[KODTLLOCALPAYMENTAMT_COL] = rowLocalUnappliedAmt;
                    }
                }       //     for (int i = 0; i < rows2.Length; i++)
                // Details left from before the change are removed: each one's amount comes off its
                // credit note line's KnockOffAmount, then the row is deleted.
                for (int j = 0; j < OriginalKODTL.Count; j++) {
                    DataRow kd = (DataRow)OriginalKODTL[j];
                    Int64 dK = Convert.ToInt64(kd[KNOCKOFFDTLKEY_COL]);
                    DataRow r = DocDetail.Rows.Find(dK);
                    Decimal koAmt = Convert.ToDecimal(r[CNDTLKNOCKOFFAMOUNT_COL]);
                    r[CNDTLKNOCKOFFAMOUNT_COL] = koAmt - Convert.ToDecimal(kd["Amount"]);
                    kd.Delete();
                }
                // Any amount the credit note lines could not absorb means the knock-off exceeds
                // what the lines hold.
                if (totalKOAmt != 0)
                    throw new AppException(Localizer.GetString(ARRefundString.NotEnoughDtlToKO, DocDetail));
                // The document's RefundAmt is updated by the change in knock-off amount, the same
                // as in the payment branch.
                docKoAmt = docKoAmt - originalAmt + amt;
                docRow[XREFUNDAMT_COL] = docKoAmt;
            }       // if (row.RowState == DataRowState.Modified || row.RowState == DataRowState.Added)
        }

        /// <summary>
        /// Sets or checks each knock-off's gain/loss date and lets a handler pick project and
        /// department for knock-offs that carry exchange differences. It returns false only when
        /// the GetGainLossDate handler cancels. Handler edits are copied back to the knock-off rows
        /// matched by KnockOffDocKey.
        /// </summary>
        protected Boolean SetGainLossDate(DataSet ds, DataSet documents, DBSetting dbSetting) {
            DataTable dt;

            // This table is what GetGainLossDate handlers receive: one row per knock-off needing
            // attention, with amounts for display and editable project, department and
            // UseProjDept.
            dt = new DataTable();
            dt.Columns.Add("Type", typeof(String));
            dt.Columns.Add(DOCKEY_COL, typeof(Int64));
            dt.Columns.Add(DOCDATE_COL, typeof(DateTime));
            dt.Columns.Add(DOCNO_COL, typeof(String));
            dt.Columns.Add("UnappliedAmt", typeof(Decimal));
            dt.Columns.Add("Outstanding", typeof(Decimal));
            dt.Columns.Add(XREFUNDAMT_COL, typeof(Decimal));
            dt.Columns.Add("GainLossAmt", typeof(Decimal));
            dt.Columns.Add(PROJNO_COL, typeof(String));
            dt.Columns.Add(DEPTNO_COL, typeof(String));
            dt.Columns.Add("UseProjDept", typeof(String));

            // Process GainLossDateField
            DateTime ARRefundDate = System.Convert.ToDateTime(ds.Tables[ARREFUND_TABLE].Rows[0][DOCDATE_COL]);
            String paymentTable = "RP";
            String creditNoteTable = "RC";

            Boolean validateGainLossDate = DBRegistry.Create(dbSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate());
            foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    DataRow[] knockOffDetailRows = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row[KNOCKOFFKEY_COL]);
                    String docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    Int64 docKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);

                    DataTable doc = null;
                    if (docType == paymentTable)
                        doc = documents.Tables[ARPAYMENT_TABLE];
                    else if (docType == creditNoteTable)
                        doc = documents.Tables[ARCN_TABLE];
                    // The knocked-off document must be in the documents DataSet, and the knock-off
                    // type must be "RP" or "RC", or doc stays null.
                    DataRow drow = doc.Rows.Find(docKey);
                    DateTime docDate = System.Convert.ToDateTime(drow[DOCDATE_COL]);
                    // The default is the later of the document's date and the refund's date; a
                    // refund dated after the payment uses the refund date.
                    DateTime DefaultGainLossDate = (docDate.CompareTo(ARRefundDate) > 0) ? docDate : ARRefundDate; //Latest

                    // Dates between the fiscal year start and the actual data start move up to the
                    // actual data start. Dates before the fiscal year start are left as they are.
                    if (DefaultGainLossDate.CompareTo(ActualDataStartPeriod.Date) < 0 && DefaultGainLossDate.CompareTo(FiscalYearStartPeriod.Date) >= 0)
                        DefaultGainLossDate = ActualDataStartPeriod.Date;

                    // An empty date takes the default. An entered date is checked, only when the
                    // registry option is on, to be no earlier than either the refund or the
                    // document.
                    if (row[GAINLOSSDATE_COL] == DBNull.Value)
                        row[GAINLOSSDATE_COL] = DefaultGainLossDate;
                    else {
                        if (validateGainLossDate) {
                            DateTime ARRefundDateValue = System.Convert.ToDateTime(row[GAINLOSSDATE_COL]);
                            if (ARRefundDateValue.CompareTo(ARRefundDate) < 0 || ARRefundDateValue.CompareTo(docDate) < 0)
                                throw new AppException(Localizer.GetString(ARAPStringId.ShowMsg_KnockOffDateMustAfterPaymentAndDocDate));
                        }
                    }

                    myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(row[GAINLOSSDATE_COL]), ARREFUND_TABLE, dbSetting, false);

                    #region Check is required to change the gain/loss date or projno/deptno.
                    bool isRequired = false;
                    bool alwaysAskForProjectDeptWhenKnockOff = DBRegistry.Create(dbSetting).GetBoolean(new AlwaysAskForProjectDeptWhenKnockOff());
                    Decimal TotalGLAmt = 0;

                    // A detail's gain or loss is LocalPaymentAmt − LocalRefundAmt; 420.00 against
                    // 410.00 gives 10.00. Any nonzero difference makes the knock-off need
                    // attention, and the differences are summed for display.
                    for (int i = 0; i < knockOffDetailRows.Length; i++) {
                        Decimal koAmt = Convert.ToDecimal(knockOffDetailRows[i][LOCALREFUNDAMT_COL]);
                        Decimal paymentAndRefundDiff = Convert.ToDecimal(knockOffDetailRows[i]["LocalPaymentAmt"]) - koAmt;
                        if (paymentAndRefundDiff != 0) {
                            TotalGLAmt = TotalGLAmt + paymentAndRefundDiff;
                            isRequired = true;
                        }
                    }

                    if (isRequired || alwaysAskForProjectDeptWhenKnockOff) {
                        // UseProjDept defaults to "F", so posting uses the document's or owner's
                        // project unless a handler sets "T".
                        if (row["UseProjDept"] == DBNull.Value) {
                            row["UseProjDept"] = "F";
                        }

                        DataRow newDataRow = dt.NewRow();
                        newDataRow["Type"] = docType;
                        newDataRow[DOCKEY_COL] = docKey;
                        newDataRow[DOCDATE_COL] = docDate;
                        newDataRow[DOCNO_COL] = drow[DOCNO_COL].ToString();
                        if (docType == paymentTable)
                            newDataRow["UnappliedAmt"] = Convert.ToDecimal(drow[PAYMENTAMT_COL]) - Convert.ToDecimal(drow[KNOCKOFFAMT_COL]);
                        else if (docType == creditNoteTable)
                            newDataRow["UnappliedAmt"] = Convert.ToDecimal(drow[CNNETTOTAL_COL]) - Convert.ToDecimal(drow[KNOCKOFFAMT_COL]);
                        // Outstanding is the document's unapplied amount minus its running
                        // RefundAmt.
                        newDataRow["Outstanding"] = Convert.ToDecimal(newDataRow["UnappliedAmt"]) - Convert.ToDecimal(drow[XREFUNDAMT_COL]);
                        newDataRow[XREFUNDAMT_COL] = Convert.ToDecimal(row[KOAMOUNT_COL]);
                        newDataRow["GainLossAmt"] = TotalGLAmt;
                        newDataRow[PROJNO_COL] = row[PROJNO_COL];
                        newDataRow[DEPTNO_COL] = row[DEPTNO_COL];
                        newDataRow["UseProjDept"] = row["UseProjDept"];
                        dt.Rows.Add(newDataRow);
                    }
                    else {
                        // Knock-offs without a gain or loss drop any stored project, department
                        // and override flag, since nothing will be posted with them.
                        row[PROJNO_COL] = DBNull.Value;
                        row[DEPTNO_COL] = DBNull.Value;
                        row["UseProjDept"] = "F";
                    }

                    #endregion
                }
            }

            if (dt.Rows.Count > 0) {
                // AcceptChanges makes the pre-event values the Original version, so the handler's
                // edits can be found below as Modified rows.
                dt.AcceptChanges();
                ARRefundGetGainLossEventArgs e;

                e = new ARRefundGetGainLossEventArgs(dt);
                OnGetGainLossDate(e);

                if (e.Cancel)
                    return false;

                foreach (DataRow row in dt.Rows) {
                    if (row.RowState == DataRowState.Modified) {
                        if (!row[PROJNO_COL].Equals(row[PROJNO_COL, DataRowVersion.Original])) {
                            // Changes are copied to the first knock-off row for the same document
                            // key. A second knock-off against the same document would not receive
                            // them.
                            ds.Tables[ARREFUNDKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row[DOCKEY_COL])[0][PROJNO_COL] = row[PROJNO_COL];
                        }
                        if (!row[DEPTNO_COL].Equals(row[DEPTNO_COL, DataRowVersion.Original])) {
                            ds.Tables[ARREFUNDKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row[DOCKEY_COL])[0][DEPTNO_COL] = row[DEPTNO_COL];
                        }
                        if (!row["UseProjDept"].Equals(row["UseProjDept", DataRowVersion.Original])) {
                            ds.Tables[ARREFUNDKNOCKOFF_TABLE].Select("KnockOffDocKey=" + row[DOCKEY_COL])[0]["UseProjDept"] = row["UseProjDept"];
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the opening-balance entries this refund contributes as of endDate and replaces
        /// any stored ones. A cancelled refund posts nothing. Gain/loss differences dated on or
        /// before endDate are added as home amounts. Returned-cheque lines whose return date falls
        /// after endDate add back their payment and withholding. Other lines add their posting
        /// units.
        /// </summary>
        protected void PostOBTrans(DataSet ds, DataSet documents, DBSetting dbSetting, DateTime endDate) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            // The command is created before the cancellation check, so it exists even when nothing
            // is posted.
            OBTransCommand obTransCommand = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) return;
            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
            Boolean postByOwnerProjectDepartment = DBRegistry.Create(dbSetting).GetBoolean(new PostByOwnerProjectDepartment());
            String debtorCode;
            String paymentTable = "RP";
            String creditNoteTable = "RC";

            debtorCode = masterRow[DEBTORCODE_COL].ToString();

            foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    DataRow[] knockOffDetailRows = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    String docType1 = row[KNOCKOFFDOCTYPE_COL].ToString();
                    Int64 docKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);

                    DataTable doc = null;
                    DataTable DocDtl = null;
                    if (docType1 == paymentTable) {
                        doc = documents.Tables[ARPAYMENT_TABLE];
                        DocDtl = null;
                    }
                    else if (docType1 == creditNoteTable) {
                        doc = documents.Tables[ARCN_TABLE];
                        DocDtl = documents.Tables[ARCNDTL_TABLE];
                    }

                    Object tmp = row[GAINLOSSDATE_COL];
                    if (tmp != DBNull.Value) {
                        DateTime dt = System.Convert.ToDateTime(tmp);

                        if (dt.CompareTo(endDate) <= 0) {
                            for (int i = 0; i < knockOffDetailRows.Length; i++) {
                                Decimal koAmt = Convert.ToDecimal(knockOffDetailRows[i][LOCALREFUNDAMT_COL]);
                                Decimal paymentAndRefundDiff = Convert.ToDecimal(knockOffDetailRows[i]["LocalPaymentAmt"]) - koAmt;
                                if (paymentAndRefundDiff != 0) {
                                    Object projMast = null;
                                    Object deptMast = null;
                                    Object HDtlKey = knockOffDetailRows[i]["KnockOffDtlKey"];
                                    if (DocDtl == null) {
                                        DataRow d1 = doc.Rows.Find(docKey);
                                        projMast = d1["ProjNo"];
                                        deptMast = d1["DeptNo"];
                                    }
                                    else {
                                        DataRow d1 = DocDtl.Rows.Find(HDtlKey);

                                        projMast = d1["ProjNo"];
                                        deptMast = d1["DeptNo"];
                                    }

                                    // Project and department come first from the knock-off when
                                    // UseProjDept is "T", then from the refund master when the
                                    // owner-project option is on, and otherwise from the payment
                                    // or credit note line.
                                    if (row["UseProjDept"].ToString() == "T") {
                                        projMast = row["ProjNo"];
                                        deptMast = row["DeptNo"];
                                    }
                                    else if (postByOwnerProjectDepartment) {
                                        projMast = masterRow["ProjNo"];
                                        deptMast = masterRow["DeptNo"];
                                    }

                                    obTrans.Add(debtorCode, projMast, deptMast, 0, paymentAndRefundDiff);
                                }
                            }       //  for (int i = 0; i < knockOffDetailRows.Length; i++)
                        }
                    }
                }
            }

            Object projNo = masterRow[PROJNO_COL];
            Object deptNo = masterRow[DEPTNO_COL];
            // The master rates convert the refund's currency to debtor currency (ToDebtorRate) and
            // to home currency (ToHomeRate).
            Decimal currencyRate = Convert.ToDecimal(masterRow[TODEBTORRATE_COL]);
            Decimal homeRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);

            DataTable postingUnit = GetPostingData(ds, documents, dbSetting);
            DataView dataView = new DataView(ds.Tables[ARREFUNDDTL_TABLE]);
            dataView.Sort = SEQ_COL;
            foreach (DataRowView row in dataView) {
                Decimal payment = Convert.ToDecimal(row[PAYMENTAMT_COL]);
                Decimal WtTax = Convert.ToDecimal(row["WithholdingTax"]);

                DateTime gainLossDate;

                // A returned cheque counts only if it was returned after endDate; its payment and
                // withholding are then converted at the master rates and added to the opening
                // balance.
                if (Convert.TextToBoolean(row[ISRCHQ_COL])) {
                    gainLossDate = System.Convert.ToDateTime(row[RCHQDATE_COL]);
                    if (gainLossDate.CompareTo(endDate) > 0) {
                        Decimal paymentAmt = Convert.ToDecimal(row[PAYMENTAMT_COL]);
                        obTrans.Add(debtorCode, projNo, deptNo, myDecimalSetting.RoundCurrency(paymentAmt * currencyRate), myDecimalSetting.RoundCurrency(paymentAmt * homeRate));

                        if (Convert.ToDecimal(row["WithholdingTax"]) != 0) {
                            paymentAmt = Convert.ToDecimal(row["WithholdingTax"]);
                            obTrans.Add(debtorCode, projNo, deptNo, myDecimalSetting.RoundCurrency(paymentAmt * currencyRate), myDecimalSetting.RoundCurrency(paymentAmt * homeRate));
                        }
                    }
                }
                else {
                    // Posting units are taken in order. Each unit with a nonzero
                    // UnroundedOrgAmount is posted once and then zeroed, so the withholding loop
                    // and later lines skip it. The line's payment counter goes down by each unit's
                    // OrgAmount, and the loop stops when it reaches exactly zero.
                    foreach (DataRow dr in postingUnit.Rows) {
                        if (payment == 0)
                            break;
                        Decimal drOrgAmt = Convert.ToDecimal(dr["OrgAmount"]);
                        Decimal drUnOrgAmt = Convert.ToDecimal(dr["UnroundedOrgAmount"]);
                        Decimal drAmt = Convert.ToDecimal(dr["LocalAmount"]);
                        if (drUnOrgAmt != 0) {
                            obTrans.Add(debtorCode, dr["ProjNo"], dr["DeptNo"], myDecimalSetting.RoundCurrency(drUnOrgAmt * currencyRate), drAmt);
                            dr["UnroundedOrgAmount"] = 0;
                            payment -= drOrgAmt;
                        }
                    }       // End of the foreach loop:- foreach (DataRow dr in postingUnit.Rows) 
                    // Withholding takes the next unposted units the same way, counting down the
                    // line's WithholdingTax.
                    foreach (DataRow dr in postingUnit.Rows) {
                        if (WtTax == 0)
                            break;
                        Decimal drOrgAmt = Convert.ToDecimal(dr["OrgAmount"]);
                        Decimal drUnOrgAmt = Convert.ToDecimal(dr["UnroundedOrgAmount"]);
                        Decimal drAmt = Convert.ToDecimal(dr["LocalAmount"]);
                        if (drUnOrgAmt != 0) {
                            obTrans.Add(debtorCode, dr["ProjNo"], dr["DeptNo"], myDecimalSetting.RoundCurrency(drUnOrgAmt * currencyRate), drAmt);
                            dr["UnroundedOrgAmount"] = 0;
                            WtTax -= drOrgAmt;
                        }
                    }       // End of the foreach loop:- foreach (DataRow dr in postingUnit.Rows) 
                }
            }       // End of the foreach loop:- dataView:- foreach (DataRowView row in dataView)
            // AddReplace swaps in this refund's opening-balance entries as built above.
            obTransCommand.AddReplace(obTrans);
        }
        /// <summary>
        /// Allocates a GL transaction id from the registry counter the first time it is needed and
        /// stores it on the master row, so later saves reuse it. A deleted master gets 0.
        /// </summary>
        protected Int64 GenerateGLTrxID(DataSet ds, DBSetting dbSetting) {
            DataRow masterRow;
            masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            if (masterRow.RowState == DataRowState.Deleted) return 0;
            if (masterRow[GLTRXID_COL] == DBNull.Value)
                masterRow[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GLTrxID());
            return Convert.ToInt64(masterRow[GLTRXID_COL]);
        }

        /// <summary>
        /// Archives a compressed XML copy of the refund under its GL transaction id in
        /// GLTrxIDTrash. Nothing is written during year-end closing or when no id exists. Any
        /// failure is only written to the error log, so the save carries on.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting) {
            if (YearEndClosing) return;
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            try {
                if (masterRow[GLTRXID_COL] != DBNull.Value)
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)", Convert.ToInt64(masterRow[GLTRXID_COL]), myUserAuthentication.LoginUserID, "RF", Convert.ToInt64(masterRow[DOCKEY_COL]), SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
            }
            catch (Exception e) {
                // The log entry records a millisecond timestamp, the id, and the exception message
                // and stack trace.
                ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), masterRow[GLTRXID_COL].ToString(), e.Message, e.StackTrace));
            }
        }

        /// <summary>
        /// Binary-formatted counterpart of DeserializeGLTrxIDTrashData. It returns the memory
        /// stream's buffer.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashData(DataSet ds) {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            formatter.Serialize(memStream, ds);
            return memStream.GetBuffer();
        }

        /// <summary>
        /// Writes the DataSet as XML with its schema, then zips it as a single entry named "data"
        /// in 10 KB chunks. This is the format the "T" Compressed flag marks and that
        /// DeserializeGLTrxIDTrashSourceDataViaMemory reads back.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds) {
            int bufferSize = 1024 * 10;
            byte[] dataByteArray;
            using (MemoryStream memStream = new MemoryStream()) {
                ds.WriteXml(memStream, XmlWriteMode.WriteSchema);
                dataByteArray = memStream.ToArray();
                memStream.Close();
            }
            MemoryStream zipData = new MemoryStream();
            using (MemoryStream memStream = new MemoryStream(dataByteArray)) {
                using (ZipOutputStream zipOutputStream = new ZipOutputStream(zipData)) {
                    ZipEntry entry = new ZipEntry("data");
                    // The entry size is set to the uncompressed XML length before writing.
                    entry.Size = memStream.Length;
                    zipOutputStream.PutNextEntry(entry);
                    byte[] buffer = new byte[bufferSize];
                    int read = memStream.Read(buffer, 0, buffer.Length);
                    zipOutputStream.Write(buffer, 0, read);
                    // Reading continues until the bytes read add up to the XML length.
                    while (read < memStream.Length) {
                        int promoteRead = memStream.Read(buffer, 0, buffer.Length);
                        zipOutputStream.Write(buffer, 0, promoteRead);
                        read += promoteRead;
                    }
                    // Closing the zip stream finishes the archive before the compressed buffer is
                    // returned.
                    zipOutputStream.Close();
                }
                memStream.Close();
            }
            return zipData.GetBuffer();
        }

        /// <summary>
        /// An empty array gives an empty DataSet without touching the formatter.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashData(byte[] data) {
            DataSet ds = new DataSet();
            byte[] byteArray = data;
            if (byteArray.Length > 0) {
                MemoryStream memStream = new MemoryStream(byteArray);
                BinaryFormatter formatter = new BinaryFormatter();
                ds = (DataSet)(formatter.Deserialize(memStream));
            }
            return ds;
        }

        /// <summary>
        /// Reverses SerializeGLTrxIDTrashSourceDataViaMemory. It reads the first zip entry into
        /// memory, then loads the XML with its schema into a new DataSet; an empty array gives an
        /// empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data) {
            DataSet ds = new DataSet();
            byte[] byteArray = data;
            int bufferSize = 1024 * 10;
            if (byteArray.Length > 0) {
                MemoryStream memStream = new MemoryStream(byteArray);
                ZipInputStream zipInput = new ZipInputStream(memStream);
                try {
                    zipInput.GetNextEntry();
                    byte[] dataByteArray;
                    using (MemoryStream inputMemStream = new MemoryStream()) {
                        byte[] buffer = new byte[bufferSize];
                        // bufferSize is reused here as the count of bytes read in each pass.
                        while ((bufferSize = zipInput.Read(buffer, 0, buffer.Length)) > 0) {
                            inputMemStream.Write(buffer, 0, bufferSize);
                        }
                        dataByteArray = inputMemStream.ToArray();
                        inputMemStream.Close();
                    }
                    using (MemoryStream dataStream = new MemoryStream(dataByteArray)) {
                        ds.ReadXml(dataStream);
                        dataStream.Close();
                    }
                    zipInput.Close();
                }
                finally {
                    // The zip stream is disposed in finally, so the input is released even when
                    // reading the XML throws.
                    if (zipInput != null) ((IDisposable)zipInput).Dispose();
                }
            }
            return ds;
        }

        /// <summary>
        /// Builds the GL and opening-balance entries for a refund, and writes them when post is
        /// true. It returns null for deleted or cancelled refunds. A deleted refund that was not
        /// cancelled has its GL entries (unless year-end closing) and opening balance removed. A
        /// newly cancelled one has both removed. A cancelled refund from before the change posts
        /// nothing.
        /// </summary>
        protected GLTrans PostGL(DataSet ds, DataSet documents, String userID, DBSetting dbSetting, bool post) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            GLTransCommand glTransCommand = GLTransCommand.Create(dbSetting);
            OBTransCommand obTransCommand = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);
            if (masterRow.RowState == DataRowState.Deleted) {
                if (!Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original])) {
                    if (!YearEndClosing) glTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                    obTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                }
                return null;
            }

            if (masterRow.RowState == DataRowState.Modified && Convert.TextToBoolean(masterRow[CANCELLED_COL]) != Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original])) {
                if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                    glTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                    obTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                    return null;
                }
            }

            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) return null;

            // The GLTrans is keyed by document type "RF", the DocKey and the stored GL transaction
            // id.
            GLTrans glTrans = new GLTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]), Convert.ToInt64(masterRow[GLTRXID_COL]), dbSetting);
            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
            Boolean postByOwnerProjectDepartment = DBRegistry.Create(dbSetting).GetBoolean(new PostByOwnerProjectDepartment());

            String debtorCode;
            String gainAccount, lossAccount, gainLossJournalType;

            debtorCode = masterRow[DEBTORCODE_COL].ToString();
            gainAccount = "";
            lossAccount = "";
            gainLossJournalType = "";
            // Gain and loss accounts come from the debtor code.
            GetGainLossAccData(debtorCode, ref gainAccount, ref lossAccount, ref gainLossJournalType);

            String docNo;
            DateTime docDate;
            Boolean withinFiscalYear, withinActualDataPeriod;

            docNo = masterRow[DOCNO_COL].ToString();
            docDate = System.Convert.ToDateTime(masterRow[DOCDATE_COL]);
            // Despite its name, withinFiscalYear is true when the document is dated before the
            // fiscal year start, which routes amounts into the opening balance.
            // withinActualDataPeriod is true from the actual data start on, and gates GL entries.
            withinFiscalYear = (docDate.CompareTo(FiscalYearStartPeriod.Date) < 0);
            withinActualDataPeriod = (docDate.CompareTo(ActualDataStartPeriod.Date) >= 0);

            String paymentTable = "RP";
            String creditNoteTable = "RC";

            // de starts one below the first key and is incremented before each double entry, so
            // the first entry uses DEKey. With three entries de ends at DEKey + 2, and NewDEKey is
            // then called with 2 to account for the extra keys.
            Int64 DEKey = glTrans.NewDEKey();
            Int64 de = DEKey - 1;

            TaxType taxType = TaxType.Create(dbSetting);

            // Foreign Exchange Gain/Loss
            foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows) {
                // Exchange gain/loss is posted per knock-off detail, using each detail's
                // LocalPaymentAmt − LocalRefundAmt.
                if (row.RowState != DataRowState.Deleted) {
                    DataRow[] knockOffDetailRows = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    String docType1 = row[KNOCKOFFDOCTYPE_COL].ToString();
                    Int64 docKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);

                    DataTable doc = null;
                    DataTable DocDtl = null;
                    if (docType1 == paymentTable) {
                        doc = documents.Tables[ARPAYMENT_TABLE];
                        DocDtl = null;
                    }
                    else if (docType1 == creditNoteTable) {
                        doc = documents.Tables[ARCN_TABLE];
                        DocDtl = documents.Tables[ARCNDTL_TABLE];
                    }

                    // A gain/loss date between the fiscal year start and the actual data start is
                    // moved up to the actual data start. The change is written back to the
                    // knock-off row, and tmp is updated so the posting uses it.
                    Object tmp = row[GAINLOSSDATE_COL];
                    if (tmp != DBNull.Value) {
                        DateTime dt1 = System.Convert.ToDateTime(tmp);
                        if (dt1.CompareTo(ActualDataStartPeriod.Date) < 0) {
                            dt1 = System.Convert.ToDateTime(tmp);

                            if (dt1.CompareTo(FiscalYearStartPeriod.Date) >= 0)
                                row[GAINLOSSDATE_COL] = tmp = ActualDataStartPeriod.Date;
                        }
                    }

                    for (int i = 0; i < knockOffDetailRows.Length; i++) {
                        Decimal koAmt = Convert.ToDecimal(knockOffDetailRows[i][LOCALREFUNDAMT_COL]);
                        Decimal paymentAndRefundDiff = Convert.ToDecimal(knockOffDetailRows[i]["LocalPaymentAmt"]) - koAmt;
                        if (paymentAndRefundDiff != 0) {
                            Object projMast = null;
                            Object deptMast = null;
                            Object HDtlKey = knockOffDetailRows[i]["KnockOffDtlKey"];
                            if (DocDtl == null) {
                                DataRow d1 = doc.Rows.Find(docKey);

                                projMast = d1["ProjNo"];
                                deptMast = d1["DeptNo"];
                            }
                            else {
                                DataRow d1 = DocDtl.Rows.Find(HDtlKey);

                                projMast = d1["ProjNo"];
                                deptMast = d1["DeptNo"];
                            }

                            if (row["UseProjDept"].ToString() == "T") {
                                projMast = row["ProjNo"];
                                deptMast = row["DeptNo"];
                            }
                            else if (postByOwnerProjectDepartment) {
                                projMast = masterRow[PROJNO_COL];
                                deptMast = masterRow[DEPTNO_COL];
                            }

                            // A positive difference posts to the gain account, a negative one to
                            // the loss account, with the matching description.
                            String account = paymentAndRefundDiff > 0 ? gainAccount : lossAccount;
                            String description = paymentAndRefundDiff > 0 ? Localizer.GetString(ARRefundString.ForeignCurrencyGain) : Localizer.GetString(ARRefundString.ForeignCurrencyLoss);

                            DateTime GainLossDate = System.Convert.ToDateTime(tmp);
                            if (GainLossDate.CompareTo(FiscalYearStartPeriod.Date) < 0) {
                                // add the account to the obTrans not to Transaction
                                obTrans.Add(debtorCode, projMast, deptMast, 0, paymentAndRefundDiff);
                            }
                            else {
                                // each gain/loss posting gets its own double entry key
                                de++;

                                // Two single entries share one key: the debtor side carries the
                                // difference and the gain or loss account carries its negation,
                                // both in local currency at rate 1 and dated on the gain/loss
                                // date.
                                glTrans.AddSingleEntry(de, debtorCode, account, gainLossJournalType,
                                    projMast, deptMast, myGeneralSetting.LocalCurrencyCode, 0, 1, paymentAndRefundDiff, System.Convert.ToDateTime(tmp),
                                    description, docNo, "", null, Convert.ToInt64(HDtlKey));
                                glTrans.AddSingleEntry(de, account, debtorCode, gainLossJournalType,
                                    projMast, deptMast, myGeneralSetting.LocalCurrencyCode, 1, 1, -paymentAndRefundDiff, System.Convert.ToDateTime(tmp),
                                    description, docNo, "", null, Convert.ToInt64(HDtlKey));
                            }
                        }
                    }       //  for (int i = 0; i < knockOffDetailRows.Length; i++)
                }
            }

            // Payment method rows give each line's bank account, bank charge account, journal type
            // and bank currency.
            DataTable PaymentBankData = GetPaymentMethodData();
            String description1 = masterRow[DESCRIPTION_COL].ToString();
            Object projNo = masterRow[PROJNO_COL];
            Object deptNo = masterRow[DEPTNO_COL];
            String currencyCode = masterRow[CURRENCYCODE_COL].ToString();
            Decimal currencyRate = Convert.ToDecimal(masterRow[TODEBTORRATE_COL]);
            Decimal homeRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);

            DataTable postingUnit = GetPostingData(ds, documents, dbSetting);
            DataView dataView = new DataView(ds.Tables[ARREFUNDDTL_TABLE]);
            dataView.Sort = SEQ_COL;

            DataTable dtl_WtTax = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
            WithholdingTax.WithholdingTax wt = WithholdingTax.WithholdingTax.Create(dbSetting);
            DBRegistry myReg = DBRegistry.Create(dbSetting);
            Boolean postDocDescToARPaymentAC, postDocDescToARPaymentBAC;    //  To determine the description for ARP Account (Payment Account)
            // These registry flags choose between the document description and, respectively, the
            // GL account's own description or the debtor's company name for each side of a payment
            // entry.
            postDocDescToARPaymentAC = myReg.GetBoolean(new PostDocumentDescriptionToARPaymentAccounts());
            postDocDescToARPaymentBAC = myReg.GetBoolean(new PostDocumentDescriptionToARPaymentBankAccounts());
            String creditorCompanyName = GetDebtorCompanyName(masterRow["DebtorCode"].ToString());

            // Generate double entry for payment process
            foreach (DataRowView row in dataView) {
                Int64 dtlKey = Convert.ToInt64(row["DtlKey"]);
                String paymentMethod = row[PAYMENTMETHOD_COL].ToString();
                String bankAccount = "";
                String bankChargeAccount = "";
                String bankJournalType = "";
                String bankCurrencyCode = "";
                Decimal toBankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
                List<DataRow> dtl_WtRow;

                // The line's live withholding rows, matched by DtlKey.
                dtl_WtRow = dtl_WtTax.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey).ToList();

                // An unknown payment method leaves the bank account fields empty.
                DataRow r = PaymentBankData.Rows.Find(paymentMethod);
                if (r != null) {
                    bankAccount = r["BankAccount"].ToString();
                    bankChargeAccount = r["BankChargeAccount"].ToString();
                    bankJournalType = r["JournalType"].ToString();
                    bankCurrencyCode = r[CURRENCYCODE_COL].ToString();
                }

                String chequeNo = row[CHEQUENO_COL].ToString();
                Decimal bankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
                String bankChargeTaxType = row[BANKCHARGETAXTYPE_COL].ToString();
                if (bankChargeTaxType.Length > 0) {
                    Decimal bankChargeTaxRate = Convert.ToDecimal(row[BANKCHARGETAXRATE_COL]);
                }

                // Bank charges post only for documents in the actual data period: the charge
                // account against the bank account, at rate homeRate / toBankRate, rounded. With
                // homeRate 4.2 and toBankRate 4.2 that rate is 1.
                if (bankCharge > 0 && withinActualDataPeriod) {
                    de++;
                    glTrans.AddSingleEntry(de, bankChargeAccount, bankAccount, bankJournalType,
                        row[BANKCHARGEPROJNO_COL], row[BANKCHARGEDEPTNO_COL],
                        bankCurrencyCode, myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate),
                        myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate),
                        bankCharge, docDate, description1, docNo, chequeNo, bankChargeTaxType, dtlKey);
                    glTrans.AddSingleEntry(de, bankAccount, bankChargeAccount, bankJournalType,
                        row[BANKCHARGEPROJNO_COL], row[BANKCHARGEDEPTNO_COL],
                        bankCurrencyCode, 1, myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate),
                        -bankCharge, docDate, Localizer.GetString(ARRefundString.BankCharges),
                        docNo, chequeNo, null, dtlKey);
                }

                Decimal bankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);
                // Bank charge tax goes to the tax type's account, or to the bank charge account
                // when the tax type says to use the transaction account.
                if (bankChargeTaxType.Length > 0 && bankChargeTax > 0) {
                    if (withinActualDataPeriod) {
                        String tmpBankChargeTaxAccount = taxType.GetTaxAccount(bankChargeTaxType);
                        if (taxType.GetUseTransactionTaxAccount(bankChargeTaxType))
                            tmpBankChargeTaxAccount = bankChargeAccount;
                        de++;
                        glTrans.AddDoubleEntry(de, tmpBankChargeTaxAccount, bankAccount, bankJournalType,
                            row[BANKCHARGEPROJNO_COL],
                            row[BANKCHARGEDEPTNO_COL],
                            bankCurrencyCode,
                            myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate), 1, myDecimalSetting.RoundCurrencyRate(homeRate / toBankRate),
                            bankChargeTax, docDate, description1, "BANK CHARGES TAX", docNo, chequeNo, null, dtlKey);
                    }
                }

                // A returned cheque within the period posts the payment on the doc date and
                // reverses it on the return date. Any withholding is paired the same way, so the
                // debtor ends up unchanged.
                if (Convert.TextToBoolean(row[ISRCHQ_COL])) {
                    if (withinActualDataPeriod) {
                        de++;
                        glTrans.AddDoubleEntry(de, debtorCode, bankAccount, bankJournalType, projNo, deptNo, currencyCode,
                            currencyRate, toBankRate, homeRate, Convert.ToDecimal(row[PAYMENTAMT_COL]), docDate, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(bankAccount, dbSetting)), ((postDocDescToARPaymentBAC) ? description1 : creditorCompanyName),
                            docNo, chequeNo, null, dtlKey);
                        de++;
                        glTrans.AddDoubleEntry(de, bankAccount, debtorCode, bankJournalType, projNo, deptNo, currencyCode,
                            toBankRate, currencyRate, homeRate, Convert.ToDecimal(row[PAYMENTAMT_COL]),
                            System.Convert.ToDateTime(row[RCHQDATE_COL]), ((postDocDescToARPaymentBAC) ? description1 : creditorCompanyName), ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(bankAccount, dbSetting)),
                            docNo, chequeNo, null, dtlKey);

                        // Withholding Tax
                        foreach (DataRow dr in dtl_WtRow) {
                            String WtCode = dr["WithholdingTaxCode"].ToString();
                            String WtAccount = wt.GetWithholdingTaxAccount(WtCode);
                            if (Convert.ToDecimal(dr["WithholdingTax"]) != 0) {
                                de++;
                                glTrans.AddDoubleEntry(de, debtorCode, WtAccount, bankJournalType, projNo, deptNo, currencyCode,
                                    currencyRate, toBankRate, homeRate, Convert.ToDecimal(dr["WithholdingTax"]), docDate, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(WtAccount, dbSetting)), creditorCompanyName,
                                    docNo, chequeNo, null, dtlKey);
                                de++;
                                glTrans.AddDoubleEntry(de, WtAccount, debtorCode, bankJournalType, projNo, deptNo, currencyCode,
                                    toBankRate, currencyRate, homeRate, Convert.ToDecimal(dr["WithholdingTax"]),
                                    System.Convert.ToDateTime(row[RCHQDATE_COL]), creditorCompanyName, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(WtAccount, dbSetting)),
                                    docNo, chequeNo, null, dtlKey);
                            }
                        }
                    }
                    else {
                        // A returned cheque from before the actual data start only posts if its
                        // return falls inside the period. The payment, and any withholding, goes
                        // to the opening balance when withinFiscalYear is true, and only the
                        // reversal goes to the GL on the return date.
                        DateTime gainLossDate = System.Convert.ToDateTime(row[RCHQDATE_COL]);
                        if (gainLossDate.CompareTo(ActualDataStartPeriod.Date) >= 0) {
                            if (withinFiscalYear) {
                                Decimal paymentAmt = Convert.ToDecimal(row[PAYMENTAMT_COL]);
                                obTrans.Add(debtorCode, projNo, deptNo, myDecimalSetting.RoundCurrency(paymentAmt * currencyRate), myDecimalSetting.RoundCurrency(paymentAmt * homeRate));

                                if (Convert.ToDecimal(row["WithholdingTax"]) != 0) {
                                    paymentAmt = Convert.ToDecimal(row["WithholdingTax"]);
                                    obTrans.Add(debtorCode, projNo, deptNo, myDecimalSetting.RoundCurrency(paymentAmt * currencyRate), myDecimalSetting.RoundCurrency(paymentAmt * homeRate));
                                }
                            }
                            de++;
                            glTrans.AddDoubleEntry(de, bankAccount, debtorCode, bankJournalType, projNo, deptNo, currencyCode,
                                toBankRate, currencyRate, homeRate, Convert.ToDecimal(row[PAYMENTAMT_COL]),
                                System.Convert.ToDateTime(row[RCHQDATE_COL]), ((postDocDescToARPaymentBAC) ? description1 : creditorCompanyName), ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(bankAccount, dbSetting)),
                                docNo, chequeNo, null, dtlKey);
                            // Withholding Tax
                            foreach (DataRow dr in dtl_WtRow) {
                                String WtCode = dr["WithholdingTaxCode"].ToString();
                                String WtAccount = wt.GetWithholdingTaxAccount(WtCode);
                                if (Convert.ToDecimal(dr["WithholdingTax"]) != 0) {
                                    de++;
                                    glTrans.AddDoubleEntry(de, WtAccount, debtorCode, bankJournalType, projNo, deptNo, currencyCode,
                                        toBankRate, currencyRate, homeRate, Convert.ToDecimal(dr["WithholdingTax"]),
                                        System.Convert.ToDateTime(row[RCHQDATE_COL]), creditorCompanyName, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(WtAccount, dbSetting)),
                                        docNo, chequeNo, null, dtlKey);
                                }
                            }
                            BankTrans bankTrans;
                            bankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                            // Bank transactions pair an outflow on the doc date, keyed by DtlKey,
                            // with an inflow on the return date, keyed by the negated DtlKey. Both
                            // include withholding.
                            bankTrans.Add(Convert.ToInt64(row["DtlKey"]), docNo, docDate, bankAccount, chequeNo, Convert.ToInt16(row[FLOATDAY_COL]), description1, -Convert.ToDecimal(row[PAYMENTAMT_COL]) - Convert.ToDecimal(row["WithholdingTax"]));
                            bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), docNo, System.Convert.ToDateTime(row[RCHQDATE_COL]), bankAccount, chequeNo, Convert.ToInt16(row[FLOATDAY_COL]), description1, Convert.ToDecimal(row[PAYMENTAMT_COL]) + Convert.ToDecimal(row["WithholdingTax"]));

                            // Bank transactions from this branch are written only when posting;
                            // PostBankTrans does not cover these early-dated documents.
                            if (post)
                                BankTransCommand.Create(dbSetting).Add(bankTrans);
                        }
                    }
                }
                else {
                    // Normal lines post each unposted posting unit in order. The bank-side amount
                    // is the unit's Amount2 when debtor and bank rates match, and its unrounded
                    // foreign amount when the bank rate is 1. Otherwise a running rounded total
                    // keeps the sum right: units of 1.002 at rate 3 give 3.01 then 3.00, totalling
                    // round(6.012) = 6.01.
                    Decimal localTempRound = 0, localTemp = 0, gainLossTempRound = 0, gainLossTemp = 0;
                    Decimal p = 0;
                    p = Convert.ToDecimal(row[PAYMENTAMT_COL]);
                    foreach (DataRow dr in postingUnit.Rows) {
                        if (p == 0)
                            break;
                        Decimal drOrgAmt = Convert.ToDecimal(dr["OrgAmount"]);
                        Decimal drUnOrgAmt = Convert.ToDecimal(dr["UnroundedOrgAmount"]);
                        Decimal drAmt = Convert.ToDecimal(dr["LocalAmount"]);

                        if (drUnOrgAmt != 0) {
                            Decimal LocalCurValue = 0;
                            if (currencyRate == toBankRate) {
                                LocalCurValue = Convert.ToDecimal(dr["Amount2"]);
                            }
                            else if (toBankRate == 1) {
                                LocalCurValue = drUnOrgAmt;
                            }
                            else {
                                localTemp = localTemp + (drUnOrgAmt * toBankRate);
                                LocalCurValue = myDecimalSetting.RoundCurrency(localTemp) - localTempRound;
                                localTempRound += LocalCurValue;
                            }

                            // AddDoubleEntry posts the debtor side with the unit's debtor amount
                            // and the bank side with LocalCurValue.
                            if (withinActualDataPeriod)
                                AddDoubleEntry(glTrans, ref de, debtorCode, bankAccount, bankJournalType, dr["ProjNo"], dr["DeptNo"], currencyCode,
                                    currencyRate, toBankRate, homeRate, drUnOrgAmt, drAmt, Convert.ToDecimal(dr["Amount2"]), LocalCurValue,
                                    docDate, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(bankAccount, dbSetting)), ((postDocDescToARPaymentBAC) ? description1 : creditorCompanyName),
                                    docNo, chequeNo, dtlKey);

                            // For documents before the fiscal year start, the opening balance gets
                            // a home amount built with the same running rounding at currencyRate.
                            if (withinFiscalYear) {
                                Decimal homeAmt;

                                if (currencyRate == 1)
                                    homeAmt = drUnOrgAmt;
                                else {
                                    gainLossTemp = gainLossTemp + (drUnOrgAmt * currencyRate);
                                    homeAmt = myDecimalSetting.RoundCurrency(gainLossTemp) - gainLossTempRound;
                                    gainLossTempRound += homeAmt;
                                }
                                obTrans.Add(debtorCode, dr["ProjNo"], dr["DeptNo"], homeAmt, drAmt);
                            }
                            // Zeroing the unit marks it posted, so the withholding loop and later
                            // payment lines skip it.
                            dr["UnroundedOrgAmount"] = 0;
                            p -= drOrgAmt;
                        }
                    }

                    // Withholding Add
                    gainLossTemp = localTemp = gainLossTempRound = localTempRound = 0;
                    foreach (DataRow dr in dtl_WtRow) {
                        String WtCode = dr["WithholdingTaxCode"].ToString();
                        String WtAccount = wt.GetWithholdingTaxAccount(WtCode);
                        Decimal WtTax = Convert.ToDecimal(dr["WithholdingTax"]);
                        foreach (DataRow drPosting in postingUnit.Rows) {
                            if (WtTax == 0)
                                break;
                            Decimal drOrgAmt = Convert.ToDecimal(drPosting["OrgAmount"]);
                            Decimal drUnOrgAmt = Convert.ToDecimal(drPosting["UnroundedOrgAmount"]);
                            Decimal drAmt = Convert.ToDecimal(drPosting["LocalAmount"]);

                            if (drUnOrgAmt != 0) {

                                Decimal LocalCurValue = 0;
                                if (currencyRate == toBankRate) {
                                    LocalCurValue = Convert.ToDecimal(drPosting["Amount2"]);
                                }
                                else if (toBankRate == 1) {
                                    LocalCurValue = drUnOrgAmt;
                                }
                                else {
                                    localTemp = localTemp + (drUnOrgAmt * toBankRate);
                                    LocalCurValue = myDecimalSetting.RoundCurrency(localTemp) - localTempRound;
                                    localTempRound += LocalCurValue;
                                }

                                if (withinActualDataPeriod)
                                    AddDoubleEntry(glTrans, ref de, debtorCode, WtAccount, bankJournalType, drPosting["ProjNo"], drPosting["DeptNo"], currencyCode,
                                        currencyRate, toBankRate, homeRate, drUnOrgAmt, drAmt, Convert.ToDecimal(drPosting["Amount2"]), LocalCurValue,
                                        docDate, ((postDocDescToARPaymentAC) ? description1 : GetAccountDescription(WtAccount, dbSetting)), creditorCompanyName,
                                        docNo, chequeNo, dtlKey);

                                if (withinFiscalYear) {
                                    Decimal homeAmt;
                                    if (currencyRate == 1)
                                        homeAmt = drUnOrgAmt;
                                    else {
                                        gainLossTemp = gainLossTemp + (drUnOrgAmt * currencyRate);
                                        homeAmt = myDecimalSetting.RoundCurrency(gainLossTemp) - gainLossTempRound;
                                        gainLossTempRound += homeAmt;
                                    }
                                    obTrans.Add(debtorCode, drPosting["ProjNo"], drPosting["DeptNo"], homeAmt, drAmt);
                                }
                                drPosting["UnroundedOrgAmount"] = 0;
                                WtTax -= drOrgAmt;
                            }
                        }
                    }
                }
            }
            // Nothing is written unless post is true. A GL transaction id is allocated only when
            // there are GL entries and none is attached yet, and GL entries are not written during
            // year-end closing.
            if (post) {
                if (!YearEndClosing) {
                    if (glTrans.Count > 0 && glTrans.GLTrxId == 0) {
                        glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);
                    }
                    glTransCommand.AddReplace(glTrans, userID);
                }
                obTransCommand.AddReplace(obTrans);
            }
            // Registers the extra double-entry keys used beyond the first.
            if (de - DEKey > 0)
                glTrans.NewDEKey((uint)(de - DEKey));
            return glTrans;
        }

        /// <summary>
        /// Posts one balanced pair under a freshly incremented key. The first entry uses the
        /// account's rate and amount; the contra entry uses its own rate and deAmount, both
        /// negated, so the two sides can be stated in different currencies while matching in home
        /// amount.
        /// </summary>
        private void AddDoubleEntry(GLTrans gl, ref Int64 deKey, String accNo, String deAccNo, String journalType,
            Object projNo, Object deptNo, String currencyCode, Decimal currencyRate, Decimal deCurrencyRate, Decimal homeRate,
            Decimal orgAmount, Decimal homeAmount, Decimal amount, Decimal deAmount,
            DateTime transDate, String description, String deDescription, String refNo1, String refNo2, Int64 dtlKey) {

            deKey++;
            gl.AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount,
                homeAmount, amount, transDate, description, refNo1, refNo2, null, dtlKey);

            gl.AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount,
                -homeAmount, -deAmount, transDate, deDescription, refNo1, refNo2, null, dtlKey);
        }

        /// <summary>
        /// Looks up the GL account's description, returning an empty string when the query returns
        /// null.
        /// </summary>
        private String GetAccountDescription(String accNo, DBSetting dbSetting) {
            object tmp;
            tmp = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo);
            if (tmp != null)
                return tmp.ToString();
            else
                return String.Empty;
        }

        /// <summary>
        /// Splits the refund's payment lines across its knock-off details for posting. First it
        /// builds one unit per knock-off detail with its Amount and project and department. Then
        /// each non-returned-cheque line, in Seq order, takes from those units in debtor currency,
        /// and its withholding does the same. Last, LocalAmount and Amount2 are filled so they add
        /// up exactly to the master's LocalPaymentAmt and PaymentAmt.
        /// </summary>
        private DataTable GetPostingData(DataSet ds, DataSet documents, DBSetting dbSetting) {
            Boolean postByOwnerProjectDepartment = DBRegistry.Create(dbSetting).GetBoolean(new PostByOwnerProjectDepartment());
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            Object projNo = masterRow[PROJNO_COL];
            Object deptNo = masterRow[DEPTNO_COL];
            Decimal currencyRate = Convert.ToDecimal(masterRow[TODEBTORRATE_COL]);

            DataTable postingUnit = new DataTable();
            postingUnit.Columns.Add(DTLKEY_COL, typeof(Int64));
            postingUnit.Columns.Add(DTLDOCKEY_COL, typeof(Int64));
            postingUnit.Columns.Add(KODTLAMOUNT_COL, typeof(Decimal));
            postingUnit.Columns.Add(PROJNO_COL, typeof(String));
            postingUnit.Columns.Add(DEPTNO_COL, typeof(String));

            DataTable ARPayment;
            DataTable ARCNDTL;
            ARPayment = documents.Tables[ARPAYMENT_TABLE];
            ARCNDTL = documents.Tables[ARCNDTL_TABLE];

            String paymentTable = "RP";
            String creditNoteTable = "RC";
            foreach (DataRow row in ds.Tables[ARREFUNDKNOCKOFF_TABLE].Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    String docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    DataRow[] knockOffDetailRows = ds.Tables[ARREFUNDKNOCKOFFDETAIL_TABLE].Select("KnockOffKey=" + row["KnockOffKey"]);
                    for (int i = 0; i < knockOffDetailRows.Length; i++) {
                        DataRow newDataRow = postingUnit.NewRow();
                        // In these units DtlKey holds the knock-off detail's KnockOffDtlKey and
                        // DocKey holds its KnockOffKey.
                        newDataRow["DtlKey"] = knockOffDetailRows[i]["KnockOffDtlKey"];
                        newDataRow["DocKey"] = knockOffDetailRows[i]["KnockOffKey"];
                        newDataRow["Amount"] = knockOffDetailRows[i]["Amount"];
                        // With the owner-project option on, the refund master's project and
                        // department are used. Otherwise they come from the payment row, found by
                        // DocKey, or from the credit note line, found by DtlKey. The first match
                        // must exist.
                        if (postByOwnerProjectDepartment) {
                            newDataRow["ProjNo"] = projNo;
                            newDataRow["DeptNo"] = deptNo;
                        }
                        else if (docType == paymentTable) {
                            DataRow paymentRow = ARPayment.Select("DocKey=" + knockOffDetailRows[i]["KnockOffDtlKey"])[0];
                            newDataRow["ProjNo"] = paymentRow["ProjNo"];
                            newDataRow["DeptNo"] = paymentRow["DeptNo"];
                        }
                        else if (docType == creditNoteTable) {
                            DataRow crediteNoteDtl = ARCNDTL.Select("DtlKey=" + knockOffDetailRows[i]["KnockOffDtlKey"])[0];
                            newDataRow["ProjNo"] = crediteNoteDtl["ProjNo"];
                            newDataRow["DeptNo"] = crediteNoteDtl["DeptNo"];
                        }
                        postingUnit.Rows.Add(newDataRow);
                    }
                }


            }       // End of the loop for ARREFUNDKNOCKOFF_TABLE

            // postUnit2 holds the result: OrgAmount in refund currency (rounded),
            // UnroundedOrgAmount, Amount in debtor currency, LocalAmount in home currency, and
            // IsTax for withholding units.
            DataTable postUnit2 = new DataTable();
            postUnit2.Columns.Add(DTLKEY_COL, typeof(Int64));
            postUnit2.Columns.Add(DTLDOCKEY_COL, typeof(Int64));
            postUnit2.Columns.Add("OrgAmount", typeof(Decimal));
            postUnit2.Columns.Add("UnroundedOrgAmount", typeof(Decimal));
            postUnit2.Columns.Add(KODTLAMOUNT_COL, typeof(Decimal));
            postUnit2.Columns.Add("LocalAmount", typeof(Decimal));
            postUnit2.Columns.Add(PROJNO_COL, typeof(String));
            postUnit2.Columns.Add(DEPTNO_COL, typeof(String));

            //   Foreign Currency Penny Roundup's case for Document amount
            postUnit2.Columns.Add("Amount2", typeof(Decimal));
            postUnit2.Columns.Add("IsTax", typeof(Boolean));

            DataView dataView = new DataView(ds.Tables[ARREFUNDDTL_TABLE]);
            dataView.Sort = SEQ_COL;
            // Returned-cheque lines are filtered out, matching the lines counted in the master
            // PaymentAmt.
            dataView.RowFilter = "IsRCHQ='" + Convert.BooleanToText(false) + "'";

            DataTable dtl_WtTax = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];

            foreach (DataRowView row in dataView) {
                Int64 dtlKey = Convert.ToInt64(row["DtlKey"]);
                Decimal payment = Convert.ToDecimal(row[PAYMENTAMT_COL]);

                Decimal WtTaxRefund = Convert.ToDecimal(row["WithholdingTax"]);
                // The line's withholding is converted to debtor currency and taken off its
                // DebtorPaymentAmt, leaving the payment share to allocate.
                Decimal WtTax = myDecimalSetting.RoundCurrency(WtTaxRefund * currencyRate);

                Decimal localAmt = Convert.ToDecimal(row["DebtorPaymentAmt"]) - WtTax;

                List<DataRow> dtl_WtRow = dtl_WtTax.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey).ToList();

                ArrayList arr = new ArrayList();
                ArrayList WtTax_dr = new ArrayList();

                // Units are used up greedily in order. A 500 line against units of 300 and 400
                // takes 300 and 200, leaving 200 on the second unit for the next line. Each
                // slice's refund-currency amount is the slice divided by ToDebtorRate.
                foreach (DataRow dr in postingUnit.Rows) {
                    if (localAmt == 0)
                        break;
                    Decimal drKoAmt = Convert.ToDecimal(dr[KODTLAMOUNT_COL]);
                    if (drKoAmt != 0) {
                        Decimal KO = localAmt < drKoAmt ? localAmt : drKoAmt;
                        dr[KODTLAMOUNT_COL] = drKoAmt - KO;
                        localAmt -= KO;
                        Decimal orgAmt = KO / currencyRate;
                        DataRow newDataRow = postUnit2.NewRow();
                        newDataRow["DtlKey"] = dr["DtlKey"];
                        newDataRow["DocKey"] = dr["DocKey"];
                        newDataRow["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmt);
                        newDataRow["UnroundedOrgAmount"] = orgAmt;
                        newDataRow["Amount"] = KO;
                        newDataRow["ProjNo"] = dr["ProjNo"];
                        newDataRow["DeptNo"] = dr["DeptNo"];
                        newDataRow["IsTax"] = false;
                        postUnit2.Rows.Add(newDataRow);
                        arr.Add(newDataRow);
                    }
                }       // End of the first foreach loop:-     foreach (DataRow dr in postingUnit.Rows) 
                // Any amount left after all knock-offs becomes a unit with no keys, carrying the
                // refund master's project and department.
                if (localAmt > 0) {     //  Remaining unprocessed localAmt
                    Decimal orgAmtTmp = localAmt / currencyRate;
                    DataRow newDataRow = postUnit2.NewRow();
                    newDataRow["DtlKey"] = System.DBNull.Value;
                    newDataRow["DocKey"] = System.DBNull.Value;
                    newDataRow["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmtTmp);
                    newDataRow["UnroundedOrgAmount"] = orgAmtTmp;
                    newDataRow["Amount"] = localAmt;
                    newDataRow["ProjNo"] = projNo;
                    newDataRow["DeptNo"] = deptNo;
                    newDataRow["IsTax"] = false;
                    postUnit2.Rows.Add(newDataRow);
                    arr.Add(newDataRow);
                }       //   if (localAmt > 0)

                // Earlier slices keep their rounded refund-currency amounts. The last slice takes
                // the line's PaymentAmt minus those, so the slices add up exactly to the payment.
                // If that last slice no longer converts to its debtor amount, 0.01 is moved to it
                // from earlier slices that still convert correctly without it.
                for (int i = 0; i < arr.Count; i++) {
                    DataRow newDataRow = (DataRow)arr[i];
                    if (i == arr.Count - 1) {
                        newDataRow["OrgAmount"] = payment;
                        newDataRow["UnroundedOrgAmount"] = payment;
                        if (myDecimalSetting.RoundCurrency(payment * currencyRate) != Convert.ToDecimal(newDataRow[KODTLAMOUNT_COL])) {
                            Decimal tmpOrgAmt;
                            tmpOrgAmt = 0;
                            for (int j = i - 1; j >= 0; j--) {
                                DataRow newDataRow1 = (DataRow)arr[j];
                                Decimal dataRow1OrgAmt = Convert.ToDecimal(newDataRow1["OrgAmount"]);
                                Decimal dataRow1UnroundedOrgAmt = Convert.ToDecimal(newDataRow1["UnroundedOrgAmount"]);
                                Decimal dataRow1KOAmt = Convert.ToDecimal(newDataRow1[KODTLAMOUNT_COL]);
                                if (myDecimalSetting.RoundCurrency((dataRow1OrgAmt - 0.01M) * currencyRate) == dataRow1KOAmt) {
                                    newDataRow1["OrgAmount"] = dataRow1OrgAmt - 0.01M;
                                    newDataRow1["UnroundedOrgAmount"] = dataRow1UnroundedOrgAmt - 0.01M;
                                    tmpOrgAmt += 0.01M;
                                    if (myDecimalSetting.RoundCurrency((payment + tmpOrgAmt) * currencyRate) >= Convert.ToDecimal(newDataRow[KODTLAMOUNT_COL]))
                                        break;
                                }
                            }
                            if (tmpOrgAmt > 0) {
                                newDataRow["OrgAmount"] = payment + tmpOrgAmt;
                                newDataRow["UnroundedOrgAmount"] = payment + tmpOrgAmt;
                            }
                        }
                    }       //   if last index of the arr
                    else {
                        payment -= Convert.ToDecimal(newDataRow["OrgAmount"]);
                    }
                }

                // Each withholding row is spread over the remaining unit amounts the same way and
                // flagged IsTax. Its last slice is adjusted so the slices add up exactly to the
                // row's WithholdingTax.
                foreach (DataRow drtl2 in dtl_WtRow) {     // Withholding Tax

                    Decimal WtTaxinForeign = Convert.ToDecimal(drtl2["WithholdingTax"]);
                    Decimal WtTax_A = myDecimalSetting.RoundCurrency(WtTaxinForeign * currencyRate);

                    WtTax_dr = new ArrayList();
                    foreach (DataRow dr in postingUnit.Rows) {
                        if (WtTax_A == 0)
                            break;
                        Decimal drKoAmt = Convert.ToDecimal(dr[KODTLAMOUNT_COL]);
                        if (drKoAmt != 0) {
                            Decimal KO = WtTax_A < drKoAmt ? WtTax_A : drKoAmt;
                            dr[KODTLAMOUNT_COL] = drKoAmt - KO;
                            WtTax_A -= KO;
                            Decimal orgAmt = KO / currencyRate;
                            DataRow newDataRow = postUnit2.NewRow();
                            newDataRow["DtlKey"] = dr["DtlKey"];
                            newDataRow["DocKey"] = dr["DocKey"];
                            newDataRow["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmt);
                            newDataRow["UnroundedOrgAmount"] = orgAmt;
                            newDataRow["Amount"] = KO;
                            newDataRow["ProjNo"] = dr["ProjNo"];
                            newDataRow["DeptNo"] = dr["DeptNo"];
                            newDataRow["IsTax"] = true;
                            postUnit2.Rows.Add(newDataRow);
                            WtTax_dr.Add(newDataRow);
                        }
                    }

                    if (WtTax_A > 0) {     //  Remaining unprocessed withholding tax
                        Decimal orgAmtTmp = WtTax_A / currencyRate;
                        DataRow newDataRow = postUnit2.NewRow();
                        newDataRow["DtlKey"] = System.DBNull.Value;
                        newDataRow["DocKey"] = System.DBNull.Value;
                        newDataRow["OrgAmount"] = myDecimalSetting.RoundCurrency(orgAmtTmp);
                        newDataRow["UnroundedOrgAmount"] = orgAmtTmp;
                        newDataRow["Amount"] = WtTax_A;
                        newDataRow["ProjNo"] = projNo;
                        newDataRow["DeptNo"] = deptNo;
                        newDataRow["IsTax"] = true;
                        postUnit2.Rows.Add(newDataRow);
                        WtTax_dr.Add(newDataRow);
                    }

                    for (int i = 0; i < WtTax_dr.Count; i++) {
                        DataRow newDataRow = (DataRow)WtTax_dr[i];
                        if (i == WtTax_dr.Count - 1) {
                            newDataRow["OrgAmount"] = WtTaxinForeign;
                            newDataRow["UnroundedOrgAmount"] = WtTaxinForeign;
                            if (myDecimalSetting.RoundCurrency(WtTaxinForeign * currencyRate) != Convert.ToDecimal(newDataRow[KODTLAMOUNT_COL])) {
                                Decimal tmpOrgAmt;
                                tmpOrgAmt = 0;
                                for (int j = i - 1; j >= 0; j--) {
                                    DataRow newDataRow1 = (DataRow)WtTax_dr[j];
                                    Decimal dataRow1OrgAmt = Convert.ToDecimal(newDataRow1["OrgAmount"]);
                                    Decimal dataRow1UnroundedOrgAmt = Convert.ToDecimal(newDataRow1["UnroundedOrgAmount"]);
                                    Decimal dataRow1KOAmt = Convert.ToDecimal(newDataRow1[KODTLAMOUNT_COL]);
                                    if (myDecimalSetting.RoundCurrency((dataRow1OrgAmt - 0.01M) * currencyRate) == dataRow1KOAmt) {
                                        newDataRow1["OrgAmount"] = dataRow1OrgAmt - 0.01M;
                                        newDataRow1["UnroundedOrgAmount"] = dataRow1UnroundedOrgAmt - 0.01M;
                                        tmpOrgAmt += 0.01M;
                                        if (myDecimalSetting.RoundCurrency((WtTaxinForeign + tmpOrgAmt) * currencyRate) >= Convert.ToDecimal(newDataRow[KODTLAMOUNT_COL]))
                                            break;
                                    }
                                }
                                if (tmpOrgAmt > 0) {
                                    newDataRow["OrgAmount"] = WtTaxinForeign + tmpOrgAmt;
                                    newDataRow["UnroundedOrgAmount"] = WtTaxinForeign + tmpOrgAmt;
                                }
                            }
                        }       //   if last index of the arr
                        else {
                            WtTaxinForeign -= Convert.ToDecimal(newDataRow["OrgAmount"]);
                        }
                    }
                }
            }

            // Running rounding totals are kept per knock-off key, so rounding of LocalAmount
            // builds up separately for each knock-off.
            Hashtable hash = new Hashtable();

            Decimal CurrencyRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
            Decimal LocalPaymentAmt = Convert.ToDecimal(masterRow["LocalPaymentAmt"]);
            Decimal paymentDocTemp = 0;
            Decimal paymentDocTempRound = 0;
            foreach (DataRow dr in postUnit2.Rows) {
                Int64 docKey = Convert.ToInt64(dr["DocKey"]);
                if (hash.ContainsKey(docKey)) {
                    List<Decimal> lst = (List<Decimal>)hash[docKey];
                    if (lst.Count == 2) {
                        paymentDocTemp = lst[0];
                        paymentDocTempRound = lst[1];
                    }
                    else {
                        paymentDocTemp = 0;
                        paymentDocTempRound = 0;
                    }
                }
                else {
                    paymentDocTemp = 0;
                    paymentDocTempRound = 0;
                }
                // LocalAmount is OrgAmount when ToHomeRate is 1. Otherwise it is the unrounded
                // amount × ToHomeRate, rounded through the running total for its key. What is left
                // of the master LocalPaymentAmt is kept as a remainder.
                Decimal rowOrgAmount = CurrencyRate == 1 ? Convert.ToDecimal(dr["OrgAmount"]) : Convert.ToDecimal(dr["UnroundedOrgAmount"]) * CurrencyRate;
                Decimal temp = CalcRoundedValue(ref paymentDocTemp, ref paymentDocTempRound, rowOrgAmount);
                dr["LocalAmount"] = temp;
                LocalPaymentAmt -= temp;
                if (hash.ContainsKey(docKey)) {
                    hash[docKey] = new List<Decimal>() { paymentDocTemp, paymentDocTempRound };
                }
                else
                    hash.Add(docKey, new List<Decimal>() { paymentDocTemp, paymentDocTempRound });
            }
            // The remainder is added backwards to nonzero units. If adding it would flip a unit's
            // sign, that unit becomes 0 and the rest carries on: a remainder of −0.01 against a
            // last unit of 5.00 gives 4.99.
            for (int i = postUnit2.Rows.Count - 1; i >= 0; i--) {
                if (LocalPaymentAmt == 0)
                    break;
                DataRow dr = postUnit2.Rows[i];
                Decimal drAmt = Convert.ToDecimal(dr["LocalAmount"]);
                if (drAmt == 0)
                    continue;
                Decimal tmpAmt = drAmt + LocalPaymentAmt;
                if ((drAmt < 0 && tmpAmt > 0) || (drAmt > 0 && tmpAmt < 0)) {
                    LocalPaymentAmt = tmpAmt;
                    tmpAmt = 0;
                }
                else
                    LocalPaymentAmt = 0;
                dr["LocalAmount"] = tmpAmt;
            }
            // Anything still left goes onto the last unit with a nonzero unrounded amount.
            if (LocalPaymentAmt != 0) {
                for (int i = postUnit2.Rows.Count - 1; i >= 0; i--) {
                    DataRow dr = postUnit2.Rows[i];
                    if (Convert.ToDecimal(dr["UnroundedOrgAmount"]) != 0) {
                        Decimal localKoAmt = Convert.ToDecimal(dr["LocalAmount"]);
                        dr["LocalAmount"] = localKoAmt + LocalPaymentAmt;
                        break;
                    }
                }
            }

            //  To store in the Foreign Currency amount in posting table
            LocalPaymentAmt = Convert.ToDecimal(masterRow["PaymentAmt"]);
            foreach (DataRow dr in postUnit2.Rows) {
                Decimal rowOrgAmount = currencyRate == 1 ? Convert.ToDecimal(dr["OrgAmount"]) : Convert.ToDecimal(dr["UnroundedOrgAmount"]) * currencyRate;
                Decimal temp = myDecimalSetting.RoundCurrency(rowOrgAmount);
                dr["Amount2"] = temp;
                LocalPaymentAmt -= temp;
            }
            for (int i = postUnit2.Rows.Count - 1; i >= 0; i--) {
                if (LocalPaymentAmt == 0)
                    break;
                DataRow dr = postUnit2.Rows[i];
                Decimal drAmt = Convert.ToDecimal(dr["Amount2"]);
                if (drAmt == 0)
                    continue;
                Decimal tmpAmt = drAmt + LocalPaymentAmt;
                if ((drAmt < 0 && tmpAmt > 0) || (drAmt > 0 && tmpAmt < 0)) {
                    LocalPaymentAmt = tmpAmt;
                    tmpAmt = 0;
                }
                else
                    LocalPaymentAmt = 0;
                dr["Amount2"] = tmpAmt;
            }
            if (LocalPaymentAmt != 0) {
                for (int i = postUnit2.Rows.Count - 1; i >= 0; i--) {
                    DataRow dr = postUnit2.Rows[i];
                    if (Convert.ToDecimal(dr["UnroundedOrgAmount"]) != 0) {
                        Decimal localKoAmt = Convert.ToDecimal(dr["Amount2"]);
                        dr["Amount2"] = localKoAmt + LocalPaymentAmt;
                        break;
                    }
                }
            }

            return postUnit2;
        }

        /// <summary>
        /// Returns the next slice of a running rounded total, so the slices always add up to the
        /// rounded total. Starting from zero, values 3.006 and 3.006 give 3.01, then round(6.012) −
        /// 3.01 = 3.00.
        /// </summary>
        private Decimal CalcRoundedValue(ref Decimal accValue, ref Decimal prevValue, Decimal value) {
            accValue = accValue + value;
            Decimal accRoundedValue = myDecimalSetting.RoundCurrency(accValue);
            Decimal retValue = accRoundedValue - prevValue;
            prevValue = accRoundedValue;
            return retValue;
        }

        /// <summary>
        /// Replaces the stored tax transactions for a refund with those built by GetTaxTrans. It
        /// removes them instead for a deleted refund that was not cancelled, for a newly cancelled
        /// one, and for a document dated before the actual data start. An already cancelled refund
        /// is left alone.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            TaxTransCommand taxTransCommand = TaxTransCommand.Create(dbSetting);
            if (masterRow.RowState == DataRowState.Deleted) {
                if (!Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]))
                    taxTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                return;
            }
            DateTime docDate;
            if (masterRow.RowState == DataRowState.Modified)
                if (Convert.TextToBoolean(masterRow[CANCELLED_COL]) != Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]))
                    if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                        taxTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                        return;
                    }
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL]))
                return;
            DBRegistry registry;
            registry = DBRegistry.Create(dbSetting);
            docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
                taxTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                return;
            }

            TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
            taxTransCommand.AddReplace(taxTrans);
        }

        /// <summary>
        /// Builds, without writing, the bank charge tax transactions of a refund. The result is
        /// empty for deleted, cancelled or early-dated refunds. Each line with a tax type and
        /// non-negative charge tax adds a purchase entry at homeRate / toBankRate, rounded. The
        /// local amounts are that rate times the charge and the tax, left unrounded.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            TaxTrans taxTrans = new TaxTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL, masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));
            if (masterRow.RowState == DataRowState.Deleted)
                return taxTrans;
            if (masterRow.RowState == DataRowState.Modified)
                if (Convert.TextToBoolean(masterRow[CANCELLED_COL]) != Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]))
                    if (Convert.TextToBoolean(masterRow[CANCELLED_COL]))
                        return taxTrans;
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL]))
                return taxTrans;
            DBRegistry registry;
            registry = DBRegistry.Create(dbSetting);
            DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0)
                return taxTrans;

            String docNo = masterRow[DOCNO_COL].ToString();
            Decimal toHomeRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);
            String dealWith = GetDebtorCompanyName(masterRow[DEBTORCODE_COL].ToString());

            #region TaxTrans added bank Charge
            TaxType taxType = TaxType.Create(dbSetting);
            DataView dataView = new DataView(ds.Tables[ARREFUNDDTL_TABLE]);
            dataView.Sort = SEQ_COL;
            DataTable PaymentBankData = GetPaymentMethodData();
            for (int i = 0; i < dataView.Count; i++) {
                DataRowView row = dataView[i];
                String bankChargeTaxType = row[BANKCHARGETAXTYPE_COL].ToString();
                Decimal bankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);
                Decimal toBankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
                Decimal bankTaxDocRate = myDecimalSetting.RoundCurrencyRate(toHomeRate / toBankRate);
                // A zero charge tax still adds an entry when a tax type is set.
                if (bankChargeTaxType.Length > 0 && bankChargeTax >= 0) {
                    String paymentMethod = row[PAYMENTMETHOD_COL].ToString();
                    String bankAccount = "";
                    String bankCurrencyCode = "";
                    String bankChargeTaxBName = "";
                    String bankChargeTaxBRNo = "";
                    String bankChargeTaxRegNo = "";
                    DataRow r = PaymentBankData.Rows.Find(paymentMethod);
                    if (r != null) {
                        bankAccount = r["BankChargeAccount"].ToString();
                        bankCurrencyCode = r[CURRENCYCODE_COL].ToString();
                        bankChargeTaxBName = r["BankChargeTaxBName"].ToString();
                        bankChargeTaxBRNo = r["BankChargeTaxBRNo"].ToString();
                        bankChargeTaxRegNo = r["BankChargeTaxRegisterNo"].ToString();
                    }

                    Decimal bankChargeTaxRate = Convert.ToDecimal(row[BANKCHARGETAXRATE_COL]);
                    // The tax account is the tax type's own, or the bank charge account when the
                    // tax type uses the transaction account.
                    String taxAccNo = taxType.GetTaxAccount(bankChargeTaxType);
                    if (taxType.GetUseTransactionTaxAccount(bankChargeTaxType))
                        taxAccNo = bankAccount;

                    Decimal bankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
                    Decimal localBankCharge = bankCharge * bankTaxDocRate;
                    Decimal localTaxAmt = bankChargeTax * bankTaxDocRate;
                    taxTrans.Add(bankChargeTaxType, TaxSupplyPurchase.Purchase, docNo, docDate, docDate,
                        row[BANKCHARGEPROJNO_COL], row[BANKCHARGEDEPTNO_COL], bankAccount, bankChargeTaxBName,
                        bankCurrencyCode, bankTaxDocRate, bankCharge, localBankCharge, bankChargeTax, localTaxAmt,
                        Convert.ToInt64(row[DTLKEY_COL]), Convert.ToInt32(row[SEQ_COL]), bankChargeTaxRate, taxAccNo, bankChargeTaxBRNo,
                        bankChargeTaxRegNo, row[BANKCHARGETAXREFNO_COL].ToString(), string.Empty, string.Empty, "BANK CHARGES");

                }
            }
            #endregion TaxTrans added bank Charge
            return taxTrans;
        }

        /// <summary>
        /// Returns an empty refund tax transaction for a key, as GetTaxTrans does for a deleted
        /// refund.
        /// </summary>
        public TaxTrans GetRemovedTaxTrans(Int64 docKey, DBSetting dbSetting) {
            String docType = "RF";
            TaxTrans taxTrans = new TaxTrans(dbSetting, docType, docKey);
            return taxTrans;
        }

        /// <summary>
        /// Mirrors the refund into a cash-payment cash book document linked through CBKey. A delete
        /// removes it, and cancel or uncancel is passed on without a rebuild. A date before the
        /// actual data start deletes it and clears the link. Otherwise it is created or edited, and
        /// all its payment lines and withholding are rebuilt from the refund.
        /// </summary>
        protected void PostCashBook(DataSet ds, String userID, DBSetting dbSetting) {
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            CashBookCommand cashBookCommand = CashBookCommand.Create(dbSetting);

            if (masterRow.RowState == DataRowState.Deleted) {
                if (masterRow[CBKEY_COL, DataRowVersion.Original] != DBNull.Value)
                    cashBookCommand.Delete(Convert.ToInt64(masterRow[CBKEY_COL, DataRowVersion.Original]));
                return;
            }

            if (masterRow.RowState == DataRowState.Modified) {
                Boolean isCancelled, wasCancelled;
                isCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
                wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancelled != wasCancelled) {
                    if (isCancelled) {
                        cashBookCommand.CancelDocument(Convert.ToInt64(masterRow[CBKEY_COL]), userID);
                        return;
                    }
                    cashBookCommand.UncancelDocument(Convert.ToInt64(masterRow[CBKEY_COL]), userID);
                    return;
                }
            }

            DateTime docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0) {
                if (masterRow[CBKEY_COL] != DBNull.Value) {
                    cashBookCommand.Delete(Convert.ToInt64(masterRow[CBKEY_COL]));
                    masterRow[CBKEY_COL] = DBNull.Value;
                }
                return;
            }

            CashBook cashBook = null;
            CashBookDetail cashBookDetail = null;
            if (masterRow[CBKEY_COL] == DBNull.Value) {
                // A new cash book gets one detail line, and its DocKey is stored in CBKey so later
                // saves edit the same record.
                cashBook = cashBookCommand.AddNew(CashBookType.CashPayment);
                masterRow[CBKEY_COL] = cashBook.DocKey;
                cashBookDetail = cashBook.AddDetail();
            }
            else {
                cashBook = cashBookCommand.Edit(Convert.ToInt64(masterRow[CBKEY_COL]));
                // Editing uses the first detail line and clears every payment detail before they
                // are added again below.
                cashBookDetail = cashBook.EditDetail(0);
                cashBook.ClearPaymentDetails();
            }
            // Auto-update of the first payment amount is turned off so the amounts set below stay
            // as given.
            cashBook.EnableAutoUpdateFirstPaymentAmount = false;

            Decimal totalAmt;
            Decimal totalReturnChqAmt;
            Hashtable refundDetailLink;

            refundDetailLink = new Hashtable();
            totalAmt = 0;
            totalReturnChqAmt = 0;
            foreach (DataRow row in ds.Tables[ARREFUNDDTL_TABLE].Rows) {
                if (row.RowState != DataRowState.Deleted) {
                    CashBookPaymentDetail cashBookPaymentDetail = cashBook.AddPaymentDetail();
                    cashBookPaymentDetail.PaymentMethod = row[PAYMENTMETHOD_COL].ToString();
                    cashBookPaymentDetail.PaymentBy = row[PAYMENTBY_COL].ToString();
                    cashBookPaymentDetail.ToBankRate = Convert.ToDecimal(row[TOBANKRATE_COL]);
                    cashBookPaymentDetail.ChequeNo = row[CHEQUENO_COL].ToString();
                    cashBookPaymentDetail.FloatDay = Convert.ToInt16(row[FLOATDAY_COL]);
                    // The cash book payment amount includes the line's withholding tax.
                    cashBookPaymentDetail.PaymentAmount = Convert.ToDecimal(row[PAYMENTAMT_COL]) + Convert.ToDecimal(row[WITHHOLDINGTAXAMT_COL]);
                    cashBookPaymentDetail.BankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
                    cashBookPaymentDetail.IsReturnedCheque = Convert.TextToBoolean(row[ISRCHQ_COL]);
                    cashBookPaymentDetail.ReturnedChequeDate = Convert.ToDBDateTime(row[RCHQDATE_COL]);
                    cashBookPaymentDetail.BankChargeProjNo = Convert.ToDBString(row[BANKCHARGEPROJNO_COL]);
                    cashBookPaymentDetail.BankChargeDeptNo = Convert.ToDBString(row[BANKCHARGEDEPTNO_COL]);
                    cashBookPaymentDetail.BankChargeTaxType = Convert.ToDBString(row[BANKCHARGETAXTYPE_COL]);
                    cashBookPaymentDetail.BankChargeTaxRate = Convert.ToDecimal(row[BANKCHARGETAXRATE_COL]);
                    cashBookPaymentDetail.BankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);
                    cashBookPaymentDetail.BankChargeTaxRefNo = Convert.ToDBString(row[BANKCHARGETAXREFNO_COL]);

                    // refundDetailLink maps each refund DtlKey to the new cash book payment DtlKey
                    // so withholding rows can attach to the right payment.
                    if (!refundDetailLink.Contains(row[DTLKEY_COL]))
                        refundDetailLink.Add(row[DTLKEY_COL], cashBookPaymentDetail.DtlKey);

                    if (cashBookPaymentDetail.IsReturnedCheque)
                        totalReturnChqAmt += (Decimal)cashBookPaymentDetail.PaymentAmount;

                    totalAmt += (Decimal)cashBookPaymentDetail.PaymentAmount;
                }
            }


            foreach (DataRow row in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].Rows) {      //  Withholding Tax Info in DB
                if (row.RowState != DataRowState.Deleted) {
                    // Withholding rows whose refund line is deleted or missing are skipped.
                    if (refundDetailLink.Contains(row[DTLKEY_COL])) {
                        Int64 RefundDtlKey = (Int64)refundDetailLink[row[DTLKEY_COL]];
                        CashBookWithholdingTaxDocDtl Dtl = cashBook.AddWithholdingTaxDocDtl(RefundDtlKey);
                        Dtl.PaymentAmt = Convert.ToDecimal(row[PAYMENTAMT_COL]);
                        Dtl.WithholdingTaxCode = Convert.ToDBString(row[WTCODE_COL]);
                        Dtl.WithholdingTaxRate = Convert.ToDecimal(row[WTRATE_COL]);
                        Dtl.WithholdingTax = Convert.ToDecimal(row["WithholdingTax"]);

                    }
                }       //  If not delete
            }       //  EOF -- For each :-  DataRow row in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].Rows)


            cashBookDetail.AccNo = masterRow[DEBTORCODE_COL].ToString();
            cashBookDetail.Description = masterRow[DESCRIPTION_COL].ToString();
            cashBookDetail.ProjNo = Convert.ToDBString(masterRow[PROJNO_COL]);
            cashBookDetail.DeptNo = Convert.ToDBString(masterRow[DEPTNO_COL]);
            cashBookDetail.ToAccountRate = Convert.ToDecimal(masterRow[TODEBTORRATE_COL]);
            // Amount includes returned-cheque lines, while RCHQAmount reports their share
            // separately.
            cashBookDetail.Amount = totalAmt;
            cashBookDetail.RCHQAmount = totalReturnChqAmt;
            cashBookDetail.TaxType = System.DBNull.Value;
            cashBook.GLTrxID = Convert.ToDBInt64(masterRow[GLTRXID_COL]);

            cashBook.DocNo = masterRow[DOCNO_COL].ToString();
            cashBook.DocDate = System.Convert.ToDateTime(masterRow[DOCDATE_COL]);
            cashBook.CurrencyCode = masterRow[CURRENCYCODE_COL].ToString();
            cashBook.CurrencyRate = Convert.ToDecimal(masterRow[TOHOMERATE_COL]);
            cashBook.DealWith = GetDebtorCompanyName(masterRow[DEBTORCODE_COL].ToString());
            String description = masterRow[DESCRIPTION_COL].ToString();
            if (description.Length > 0)
                cashBook.Description = description;
            else
                cashBook.Description = System.DBNull.Value;
            // SourceType "RF" and SourceKey link the cash book back to this refund.
            cashBook.SourceType = "RF";
            cashBook.SourceKey = Convert.ToInt64(masterRow[DOCKEY_COL]);
            cashBook.Note = masterRow[NOTE_COL].ToString();
            cashBook.DocNo2 = masterRow["DocNo2"].ToString();

            cashBook.Save(userID);
        }

        /// <summary>
        /// Replaces the refund's bank transactions. During year-end closing it leaves them alone if
        /// any stored transaction has no statement date or one after YearEndDate. Delete and cancel
        /// remove them. Each live line adds an outflow, a bank charge entry or a charge merged into
        /// it, and, for a returned cheque, an inflow on its return date.
        /// </summary>
        protected void PostBankTrans(DataSet ds, DBSetting dbSetting) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            BankTransCommand bankTransCommand = BankTransCommand.Create(dbSetting);
            if (YearEndClosing)
                foreach (DataRow row in dbSetting.GetDataTable("SELECT BankStatementDate FROM BankTrans WHERE SourceType=? AND SourceKey=?", false, docType, masterRow[DOCKEY_COL, masterRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]).Rows) {
                    if (row[0] == DBNull.Value)
                        return;
                    if ((DateTime)row[0] > YearEndDate)
                        return;
                }
            if (masterRow.RowState == DataRowState.Deleted) {
                bankTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                return;
            }
            if (masterRow.RowState == DataRowState.Modified)
                if (Convert.TextToBoolean(masterRow[CANCELLED_COL]) != Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]))
                    if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                        bankTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                        return;
                    }
            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) {
                bankTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                return;
            }
            DateTime docDate;
            Boolean withinActualDataPeriod;
            BankTrans bankTrans;

            docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            withinActualDataPeriod = (docDate.CompareTo(ActualDataStartPeriod.Date) >= 0);

            bankTrans = new BankTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));

            DateTime date = System.Convert.ToDateTime(masterRow[DOCDATE_COL]);
            DataTable paymentMethodTable = GetPaymentMethodData();
            Boolean useLocalCurrency = true;
            DataRow firstRow = null;
            // Lines are scanned from the end, so firstRow is the last non-returned-cheque line in
            // table order. useLocalCurrency stays true only if every such line's bank uses the
            // local currency; the method's currency is read with Find, which must match.
            for (int i = ds.Tables[ARREFUNDDTL_TABLE].Rows.Count - 1; i >= 0; i--) {
                DataRow row = ds.Tables[ARREFUNDDTL_TABLE].Rows[i];
                if (row.RowState != DataRowState.Deleted && !Convert.TextToBoolean(row[ISRCHQ_COL])) {
                    if (firstRow == null) firstRow = row;
                    if (paymentMethodTable.Rows.Find(row[PAYMENTMETHOD_COL])[CURRENCYCODE_COL].ToString() != myGeneralSetting.LocalCurrencyCode) {
                        useLocalCurrency = false;
                        break;
                    }
                }
            }
            Decimal totalPaymentAmt = 0;
            foreach (DataRow row in ds.Tables[ARREFUNDDTL_TABLE].Rows)
                if (row.RowState != DataRowState.Deleted && !Convert.TextToBoolean(row[ISRCHQ_COL]))
                    totalPaymentAmt += Convert.ToDecimal(row[PAYMENTAMT_COL]);
            // With all-local banks, the master LocalPaymentAmt is handed out line by line. Each
            // line first gives up its withholding × ToBankRate, and the last counted line takes
            // whatever is left: 300.00 over lines rounding to 150.01 and 150.00 gives 150.01 and
            // 149.99.
            Decimal localBankAmt = Convert.ToDecimal(masterRow[LOCALPAYMENTAMT_COL]);

            foreach (DataRow row in ds.Tables[ARREFUNDDTL_TABLE].Rows) {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                DataRow r = paymentMethodTable.Rows.Find(row[PAYMENTMETHOD_COL].ToString());
                Decimal localAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row[PAYMENTAMT_COL]) * Convert.ToDecimal(row[TOBANKRATE_COL]));
                if (useLocalCurrency && !Convert.TextToBoolean(row[ISRCHQ_COL])) {
                    localBankAmt -= Convert.ToDecimal(row["WithholdingTax"]) * Convert.ToDecimal(row[TOBANKRATE_COL]);
                    if (localAmt > localBankAmt || row == firstRow)
                        localAmt = localBankAmt;
                    localBankAmt -= localAmt;
                }

                // bankTransAmt keeps the amount before any bank charge is merged in; the
                // returned-cheque inflow uses it.
                Decimal bankTransAmt;
                bankTransAmt = localAmt;
                if (withinActualDataPeriod) {
                    // Add BankCharges
                    Decimal bankCharge = Convert.ToDecimal(row[BANKCHARGE_COL]);
                    String bankChargeTaxType = row[BANKCHARGETAXTYPE_COL].ToString();
                    Decimal bankChargeTax = Convert.ToDecimal(row[BANKCHARGETAX_COL]);

                    // Charge tax is added to the charge when a tax type is set.
                    if (bankChargeTaxType.Length > 0 && bankChargeTax > 0)
                        bankCharge += bankChargeTax;
                    // With MergeBankChargeTrans the charge is folded into the payment outflow.
                    // Otherwise it gets its own outflow, keyed by a BankChargeDtlKey that is
                    // allocated once and stored on the line.
                    if (Convert.TextToBoolean(r["MergeBankChargeTrans"]) && bankCharge > 0)
                        localAmt += bankCharge;
                    // Add BankTrans
                    bankTrans.Add(Convert.ToInt64(row["DtlKey"]), masterRow[DOCNO_COL].ToString(), date, r["BankAccount"].ToString(), row[CHEQUENO_COL].ToString(), Convert.ToInt16(row[FLOATDAY_COL]), GetDebtorCompanyName(masterRow[DEBTORCODE_COL].ToString()), -localAmt);
                    if (!Convert.TextToBoolean(r["MergeBankChargeTrans"]) && bankCharge > 0) {
                        if (row["BankChargeDtlKey"] == DBNull.Value)
                            row["BankChargeDtlKey"] = DBRegistry.Create(dbSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                        bankTrans.Add(Convert.ToInt64(row["BankChargeDtlKey"]), masterRow[DOCNO_COL].ToString(), date, r["BankAccount"].ToString(), row[CHEQUENO_COL].ToString(), Convert.ToInt16(row[FLOATDAY_COL]), Localizer.GetString(ARRefundString.BankCharges), -bankCharge);
                    }
                }
                if (Convert.TextToBoolean(row[ISRCHQ_COL])) {
                    DateTime rchqDate = Convert.ToDateTime(row[RCHQDATE_COL]);
                    // The returned-cheque inflow is keyed by the negated DtlKey, has zero float
                    // days, and is added only when the return date is on or after the actual data
                    // start.
                    if (rchqDate >= ActualDataStartPeriod.Date) {
                        bankTrans.Add(-Convert.ToInt64(row["DtlKey"]), masterRow[DOCNO_COL].ToString(), rchqDate, r["BankAccount"].ToString(), row[CHEQUENO_COL].ToString(), (Int16)0, GetDebtorCompanyName(masterRow[DEBTORCODE_COL].ToString()), bankTransAmt);
                    }
                }
            }

            bankTransCommand.Add(bankTrans);
        }

        /// <summary>
        /// Maps a UDF type to an audit column type; any type not listed is logged as text.
        /// </summary>
        private DocumentAuditTrail.ColumnType GetType(UDFType type) {
            if (type == UDFType.Boolean)
                return DocumentAuditTrail.ColumnType.YesNo;
            else if (type == UDFType.Date)
                return DocumentAuditTrail.ColumnType.Date;
            else if (type == UDFType.Amount)
                return DocumentAuditTrail.ColumnType.Amount;
            else if (type == UDFType.Integer)
                return DocumentAuditTrail.ColumnType.Integer;
            return DocumentAuditTrail.ColumnType.Text;
        }

        /// <summary>
        /// Writes the document audit trail and an activity stream entry. Refunds with a SourceType,
        /// read from the Original version when deleted, are skipped. The event is Add, Remove or
        /// Update, and an Update that flips Cancelled becomes Cancel or Uncancel.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting) {
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            if (masterRow[SOURCETYPE_COL, (masterRow.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
                return;
            AuditTrail.EventType eventType;
            if (masterRow.RowState == DataRowState.Added)
                eventType = AuditTrail.EventType.Add;
            else if (masterRow.RowState == DataRowState.Deleted)
                eventType = AuditTrail.EventType.Remove;
            else
                eventType = AuditTrail.EventType.Update;
            if (masterRow.RowState == DataRowState.Modified) {
                Boolean isCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
                Boolean wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancelled != wasCancelled)
                    eventType = isCancelled ? AuditTrail.EventType.Cancel : AuditTrail.EventType.Uncancel;
            }

            AuditColumnMap auditLogMaster = new AuditColumnMap(Localizer.GetString(ARRefundString.ARRefund), ds.Tables[ARREFUND_TABLE]);
            auditLogMaster.AddColumn(GLTRXID_COL, Localizer.GetString(ARRefundString.GLTransactionID), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(DOCNO_COL, Localizer.GetString(ARRefundString.PVNo), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(DEBTORCODE_COL, Localizer.GetString(ARRefundString.Debtor), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(DOCDATE_COL, Localizer.GetString(ARRefundString.Date), DocumentAuditTrail.ColumnType.Date);
            auditLogMaster.AddColumn(DESCRIPTION_COL, Localizer.GetString(ARRefundString.Description), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(PROJNO_COL, Localizer.GetString(ARRefundString.ProjNo), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(DEPTNO_COL, Localizer.GetString(ARRefundString.DeptNo), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(CURRENCYCODE_COL, Localizer.GetString(ARRefundString.Currency), DocumentAuditTrail.ColumnType.Text);
            auditLogMaster.AddColumn(TODEBTORRATE_COL, Localizer.GetString(ARRefundString.ToDebtorRate), DocumentAuditTrail.ColumnType.CurrencyRate);
            auditLogMaster.AddColumn(TOHOMERATE_COL, Localizer.GetString(ARRefundString.ToHomeRate), DocumentAuditTrail.ColumnType.CurrencyRate);

            UDFColumn[] udfColumn = new UDFUtil(dbSetting).GetUDF(ARREFUND_TABLE);
            // UDF columns join the master audit map except the boolean-style, memo and picture
            // types.
            for (int i = 0; i < udfColumn.Length; i++)
                if (udfColumn[i].Type != UDFType.IsBoolOrTrueOrFalse
                    && udfColumn[i].Type != UDFType.MemoEdit
                    && udfColumn[i].Type != UDFType.Picture)
                    auditLogMaster.AddColumn(udfColumn[i].FieldName, udfColumn[i].Caption, GetType(udfColumn[i].Type));

            AuditColumnMap auditLogDetail1 = new AuditColumnMap(Localizer.GetString(ARRefundString.Detail), ds.Tables[ARREFUNDDTL_TABLE]);
            auditLogDetail1.AddColumn(PAYMENTMETHOD_COL, Localizer.GetString(ARRefundString.PaymentMethod), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail1.AddColumn(PAYMENTBY_COL, Localizer.GetString(ARRefundString.PaymentBy), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail1.AddColumn(TOBANKRATE_COL, Localizer.GetString(ARRefundString.ToBankRate), DocumentAuditTrail.ColumnType.CurrencyRate);
            auditLogDetail1.AddColumn(CHEQUENO_COL, Localizer.GetString(ARRefundString.ChequeNo), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail1.AddColumn(FLOATDAY_COL, Localizer.GetString(ARRefundString.FloatDay), DocumentAuditTrail.ColumnType.Integer);
            auditLogDetail1.AddColumn(BANKCHARGE_COL, Localizer.GetString(ARRefundString.BankCharge), DocumentAuditTrail.ColumnType.Amount);
            auditLogDetail1.AddColumn(BANKCHARGETAXTYPE_COL, Localizer.GetString(ARRefundString.BankChargeTaxCode), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail1.AddColumn(BANKCHARGETAXRATE_COL, Localizer.GetString(ARRefundString.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Currency8);
            auditLogDetail1.AddColumn(BANKCHARGETAX_COL, Localizer.GetString(ARRefundString.BankChargeTax), DocumentAuditTrail.ColumnType.Amount);
            auditLogDetail1.AddColumn(BANKCHARGETAXREFNO_COL, Localizer.GetString(ARRefundString.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail1.AddColumn(PAYMENTAMT_COL, Localizer.GetString(ARRefundString.PaymentAmount), DocumentAuditTrail.ColumnType.Amount);
            auditLogDetail1.AddColumn(WITHHOLDINGTAXAMT_COL, Localizer.GetString(ARRefundString.WithholdingTax), DocumentAuditTrail.ColumnType.Amount);
            auditLogDetail1.AddColumn(ISRCHQ_COL, Localizer.GetString(ARRefundString.IsRCHQ), DocumentAuditTrail.ColumnType.YesNo);
            auditLogDetail1.AddColumn(RCHQDATE_COL, Localizer.GetString(ARRefundString.RCHQDate), DocumentAuditTrail.ColumnType.Date);

            AuditColumnMap auditLogDetail2 = new AuditColumnMap(Localizer.GetString(ARRefundString.KnockOff), ds.Tables[ARREFUNDKNOCKOFF_TABLE]);
            auditLogDetail2.AddColumn(KNOCKOFFDOCTYPE_COL, Localizer.GetString(ARRefundString.DocType), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail2.AddColumn(KNOCKOFFDOCKEY_COL, Localizer.GetString(ARRefundString.DocKey), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail2.AddColumn(KNOCKOFFDOCNO_COL, Localizer.GetString(ARRefundString.DocNo), DocumentAuditTrail.ColumnType.Text);
            auditLogDetail2.AddColumn(KOAMOUNT_COL, Localizer.GetString(ARRefundString.Amount), DocumentAuditTrail.ColumnType.Amount);
            auditLogDetail2.AddColumn(GAINLOSSDATE_COL, Localizer.GetString(ARRefundString.GainLossDate), DocumentAuditTrail.ColumnType.Date);

            DocumentAuditTrail documentAuditTrail = new DocumentAuditTrail(dbSetting, "RF");
            documentAuditTrail.PostAuditLog(auditLogMaster, auditLogDetail1, auditLogDetail2, dbSetting, eventType);

            if (((masterRow[SOURCETYPE_COL, (masterRow.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]) == DBNull.Value)) {
                // Activity entries are written only when SourceKey is also empty. Updates are
                // logged only when the audit built a non-empty change text, and Cancel and
                // Uncancel events add no activity entry.
                if (((masterRow[SOURCEKEY_COL, (masterRow.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current]) == DBNull.Value)) {
                    String detailText = "";
                    documentAuditTrail.BuildAuditLog(auditLogMaster, auditLogDetail1, eventType, ref detailText);
                    Int64 docKey;
                    if (masterRow.RowState == DataRowState.Deleted)
                        docKey = Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]);
                    else
                        docKey = Convert.ToInt64(masterRow[DOCKEY_COL]);

                    String eventText = "";
                    if (eventType == AuditTrail.EventType.Add) {
                        eventText = Localizer.GetString(ARRefundString.CreateNewARRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL].ToString());
                        ActivityStream.Activity.Log(dbSetting, "RF", docKey, 0, eventText, detailText);
                    }
                    else if (eventType == AuditTrail.EventType.Update) {
                        if (detailText.Length > 0) {
                            eventText = Localizer.GetString(ARRefundString.UpdatedARRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL, DataRowVersion.Original].ToString());
                            ActivityStream.Activity.Log(dbSetting, "RF", docKey, 0, eventText, detailText);
                        }
                    }
                    else if (eventType == AuditTrail.EventType.Remove) {
                        eventText = Localizer.GetString(ARRefundString.DeleteARRefund, myUserAuthentication.LoginUserID, masterRow[DOCNO_COL, DataRowVersion.Original].ToString());
                        ActivityStream.Activity.Log(dbSetting, "RF", docKey, 0, eventText, detailText);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the refund's withholding tax transactions with one entry per live withholding
        /// row. A deleted or newly cancelled refund has them removed, and an already cancelled
        /// refund posts nothing.
        /// </summary>
        protected void PostWithholdingTax(DataSet ds, DBSetting dbSetting) {
            String docType = "RF";
            DataRow masterRow = ds.Tables[ARREFUND_TABLE].Rows[0];
            WithholdingTaxTransCommand whTransCommand = WithholdingTaxTransCommand.Create(dbSetting);

            if (masterRow.RowState == DataRowState.Deleted) {
                whTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL, DataRowVersion.Original]));
                return;
            }

            if (masterRow.RowState == DataRowState.Modified) {
                Boolean isCancelled, wasCancelled;
                isCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL]);
                wasCancelled = Convert.TextToBoolean(masterRow[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancelled != wasCancelled) {
                    if (isCancelled) {
                        whTransCommand.Remove(docType, Convert.ToInt64(masterRow[DOCKEY_COL]));
                        return;
                    }
                }
            }

            if (Convert.TextToBoolean(masterRow[CANCELLED_COL])) return;       //  Stop here

            String currencyCode;
            Decimal toHomeRate;
            String comanyName;
            WithholdingTaxTrans WtTransAct;
            currencyCode = masterRow[CURRENCYCODE_COL].ToString();
            toHomeRate = Convert.ToDecimal(masterRow["ToHomeRate"]);
            comanyName = GetDebtorCompanyName(masterRow["DebtorCode"].ToString());
            WtTransAct = new WithholdingTaxTrans(dbSetting, docType, Convert.ToInt64(masterRow[DOCKEY_COL]));

            foreach (DataRow dtl in ds.Tables[ARREFUNDDTL_TABLE].Rows) {       //  Start - For each :-  DataRow Dtl in ds.Tables[ARREFUNDDTL_TABLE].Rows
                if (dtl.RowState != DataRowState.Deleted) {
                    Int64 dtlKey = Convert.ToInt64(dtl[DTLKEY_COL]);
                    var items = from x in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].AsEnumerable()
                                where x.RowState != DataRowState.Deleted && x.Field<Int64>("DtlKey") == dtlKey
                                select x;
                    List<DataRow> rowItems = items.ToList<DataRow>();
                    foreach (DataRow dtl1 in rowItems) {
                        String taxCode = dtl1[WTCODE_COL].ToString();
                        Decimal rate = Convert.ToDecimal(dtl1[WTRATE_COL]);
                        Decimal paymentAmt = Convert.ToDecimal(dtl1["PaymentAmt"]);
                        Decimal wtAmtRefund = Convert.ToDecimal(dtl1["WithholdingTax"]);
                        // Each row is recorded as a payment with the parent line's Seq. Its base
                        // and tax are converted to local amounts at the master ToHomeRate and
                        // rounded.
                        WtTransAct.Add(taxCode, WithholdingTaxReceiptPayment.Payment, Convert.ToInt64(dtl1[WTTAXDOCDTLKEY_COL]), Convert.ToInt32(dtl[SEQ_COL]), masterRow[DOCNO_COL].ToString(), (DateTime)masterRow[DOCDATE_COL], masterRow["DebtorCode"].ToString(), comanyName, currencyCode, toHomeRate, paymentAmt, myDecimalSetting.RoundCurrency(toHomeRate * paymentAmt), wtAmtRefund, myDecimalSetting.RoundCurrency(wtAmtRefund * toHomeRate), rate);
                    }
                }       //  EOF -- Checking whether the row is deleted or not
            }       //  EOF -- For each :-  DataRow Dtl in ds.Tables[ARREFUNDDTL_TABLE].Rows)

            whTransCommand.AddReplace(WtTransAct);
        }

        /// <summary>
        /// Mark the document as cancelled.
        /// </summary>
        public void CancelARRefund(Int64 docKey, String userID) {
            // Cancelling loads the refund, flips Cancelled to true and saves. The posting methods
            // then see a Modified row whose Cancelled changed, and remove or cancel their entries.
            ARRefundEntity refund;
            refund = GetARRefund(docKey);
            refund.ARRefundTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
            SaveARRefund(refund, userID);
        }

        /// <summary>
        /// Mark the document as cancelled.
        /// </summary>
        public void CancelARRefund(String docNo, String userID) {
            // The document number is turned into a key with GetDocKey.
            CancelARRefund(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Remove the cancelled mark from the document.
        /// </summary>
        public void UncancelARRefund(Int64 docKey, String userID) {
            ARRefundEntity refund;
            refund = GetARRefund(docKey);
            // Uncancelling flips Cancelled back to false and saves, so the posting methods rebuild
            // their entries.
            refund.ARRefundTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
            SaveARRefund(refund, userID);
        }

        /// <summary>
        /// Remove the cancelled mark from the document.
        /// </summary>
        public void UncancelARRefund(String docNo, String userID) {
            // The document number is turned into a key with GetDocKey before uncancelling.
            UncancelARRefund(GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Remove group of documents
        /// </summary>
        /// <param name="docKey">Document key array</param>
        /// <exception cref="ArgumentNullException">
        /// docKey is null
        /// </exception>
        /// <exception cref="DeleteARRefundException">
        /// A group of exception occurs
        /// </exception>

        public void DeleteARRefunds(Int64[] docKey, String userID) {
            // Each key is deleted in turn, and a failure does not stop the rest. Failures are
            // collected into one DeleteARRefundException thrown at the end, while AbortException
            // is dropped without being recorded.
            if (docKey == null)
                throw new ArgumentNullException("docKey");
            DeleteARRefundException e = new DeleteARRefundException();

            for (int i = 0; i < docKey.Length; i++) {
                try {
                    DeleteARRefund(docKey[i], userID);
                }
                catch (CYDETOR.TelroNex.ContextException.AbortException) { }
                catch (Exception err) {
                    e.SetError(docKey[i], err);
                }
            }

            if (e.Error.Count > 0)
                throw e;
        }

        /// <summary>
        /// The only factory. SQL server settings get the SQL implementation with settings,
        /// authentication, fiscal year and both period fields filled; any other server type throws
        /// ArgumentException.
        /// </summary>
        public static ARRefundDataAccess Create(DBSetting dbSetting) {
            if (dbSetting.ServerType == DBServerType.SQL) {
                SqlARRefundDataAccess dataAccess = new SqlARRefundDataAccess(dbSetting);
                dataAccess.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
                dataAccess.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                dataAccess.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
                dataAccess.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
                dataAccess.FiscalYearStartPeriod = dataAccess.myFiscalYear.FiscalYearStartPeriod;
                dataAccess.ActualDataStartPeriod = dataAccess.myFiscalYear.ActualDataStartPeriod;
                return dataAccess;
            }

            throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }

        #endregion
    }
}
