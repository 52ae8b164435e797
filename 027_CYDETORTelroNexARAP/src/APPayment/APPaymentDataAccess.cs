/*
 * Defines the base for accounts-payable payment data access: the table and column names used in
 * payment DataSets, the abstract load, save, delete and lookup operations that a database-specific
 * subclass implements, and two shared helpers. AddNewRecord seeds a blank master row holding a
 * fresh key and the placeholder number "<<New>>". Before saving, EndUpdate stamps creation and
 * modification data and swaps that placeholder for a real number from the document numbering
 * service. A confirmation event lets a handler decide whether a tax-transaction change goes ahead;
 * with no handler, the bypass flag decides. None of the internal settings fields are assigned
 * here, yet both helpers read them, so they must be set first.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APPayment.Exceptions;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL;
using CYDETOR.Localization;
using System.Xml.Serialization;
using CYDETOR.Utils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.ARAP.APPayment
{
    #region Public Delegates

    /// <summary>
    /// Returns true to let a tax-transaction change proceed; DoConfirmChangeTaxTransFormEvent
    /// passes through the affected table and its severity.
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);

    #endregion

    public abstract partial class APPaymentDataAccess
    {
        /// <summary>
        /// Fiscal-period and year-end context shared with other parts of the partial class; nothing
        /// in this file reads or writes these fields.
        /// </summary>
        internal Period FiscalYearStartPeriod;
        internal Period ActualDataStartPeriod;
        internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        internal bool YearEndClosing;
        internal DateTime YearEndDate;
        /// <summary>
        /// AddNewRecord reads the local currency code from this field, so it must be non-null
        /// before a new record is created.
        /// </summary>
        internal CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        internal CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Supplies the default project for new records and the AP_PMT_EDIT_DOCNO right checked in
        /// EndUpdate.
        /// </summary>
        internal CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Backing field for AllowByPassTaxTransSeverity; it matters only when no
        /// ConfirmChangeTaxTransFormEvent handler is attached.
        /// </summary>
        protected bool myAllowByPassTaxTransSeverity;

        #region APPayment Table Constants

        /// <summary>
        /// Names of the DataTables inside a payment DataSet; the helpers below index ds.Tables by
        /// these exact strings.
        /// </summary>
        public const string APPAYMENT_TABLE = "APPayment";
        public const string APPAYMENTDTL_TABLE = "APPaymentDTL";
        public const string WITHHOLDINGTAXDOCDTL_TABLE = "WithholdingTaxDocDTL";
        public const string APPAYMENTKNOCKOFF_TABLE = "APPaymentKnockOff";
        public const string APPAYMENTKNOCKOFFDETAIL_TABLE = "APPaymentKnockOffDetail";
        public const string APINVOICE_TABLE = "APInvoice";
        public const string APINVOICEDTL_TABLE = "APInvoiceDTL";
        public const string APDN_TABLE = "APDN";
        public const string APDNDTL_TABLE = "APDNDTL";

        /// <summary>
        /// Master-row columns of the APPayment table.
        /// </summary>
        public const string DOCKEY_COL = "DocKey";
        public const string DOCNO_COL = "DocNo";
        public const string DOCNO2_COL = "DocNo2";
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
        public const string REFERISJEDOCKEY_COL = "ReferISJEDocKey";
        public const string REFERISJEDOCNO_COL = "ReferISJEDocNo";
        public const string REFERISJEISNONTaxableSupply_COL = "ReferISJEIsNonTaxableSupply";
        public const string REFERCAJEDOCKEY_COL = "ReferCAJEDocKey";
        public const string REFERCAJEDOCNO_COL = "ReferCAJEDocNo";
        public const string GLTRXID_COL = "GLTrxID";

        /// <summary>
        /// Detail-row columns. Several constants share one value, such as DTLDOCKEY_COL and
        /// DOCKEY_COL both being "DocKey", because each applies to a different table.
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
        public const string CREDITORPAYMENTAMT_COL = "CreditorPaymentAmt";
        public const string ISRCHQ_COL = "IsRCHQ";
        public const string RCHQDATE_COL = "RCHQDate";
        public const string DEPOSITDOCKEY_COL = "DepositDocKey";
        public const string BANKCHARGEPROJNO_COL = "BankChargeProjNo";
        public const string BANKCHARGEDEPTNO_COL = "BankChargeDeptNo";
        public const string BANKCHARGETAXTYPE_COL = "BankChargeTaxType";
        public const string BANKCHARGETAXRATE_COL = "BankChargeTaxRate";
        public const string BANKCHARGETAX_COL = "BankChargeTax";
        public const string BANKCHARGETAXREFNO_COL = "BankChargeTaxRefNo";

        /// <summary>
        /// Columns of the withholding-tax detail table.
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

        /// <summary>
        /// Columns of the knock-off table, which records the documents a payment is applied
        /// against.
        /// </summary>
        public const string KNOCKOFFKEY_COL = "KnockOffKey";
        public const string KODOCKEY_COL = "DocKey";
        public const string KNOCKOFFDOCTYPE_COL = "KnockOffDocType";
        public const string KNOCKOFFDOCKEY_COL = "KnockOffDocKey";
        public const string KNOCKOFFDOCNO_COL = "KnockOffDocNo";
        public const string KOAMOUNT_COL = "Amount";
        public const string GAINLOSSDATE_COL = "GainLossDate";
        public const string DISCOUNTAMT_COL = "DiscountAmt";

        /// <summary>
        /// Columns of the knock-off detail table, linked to its parent by KnockOffKey.
        /// </summary>
        public const string KODTLKNOCKOFFKEY_COL = "KnockOffKey";
        public const string KNOCKOFFDTLKEY_COL = "KnockOffDtlKey";
        public const string KODTLAMOUNT_COL = "Amount";
        public const string KODTLLOCALPAYMENTAMT_COL = "LocalPaymentAmt";
        public const string LOCALINVOICEAMT_COL = "LocalInvoiceAmt";


        /// <summary>
        /// The X-prefixed constants hold plain column names such as DocKey and DocNo, kept apart
        /// from the payment-table constants.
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

        #region Public Abstract Methods (APPayment)

/// <summary>
/// Backend-specific operations; GetAPPayment and DeleteAPPayment each have overloads taking either
/// the numeric key or the document number.
/// </summary>
public abstract APPaymentEntity NewAPPayment();
        public abstract APPaymentEntity GetAPPayment(long docKey);
        internal abstract void YearEndPostOBTrans(APPaymentEntity aPayment, DateTime endDate);
        public abstract void SaveAPPayment(APPaymentEntity aPayment, string userID);
        public abstract void DeleteAPPayment(long docKey, string userID);

        public abstract DataTable LoadAPPaymentData(string[] columns, SearchCriteria criteria);
        public abstract DataTable LoadAPPaymentMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);

        public abstract DataTable LoadPaidDocuments(long docKey);
        public abstract APPaymentCreditorData GetCreditorData(string accNo);
        public abstract APPaymentCreditorData GetCreditorData(string accNo, long docKey);
        public abstract string GetProjDesc(string projNo);
        public abstract string GetDeptDesc(string projNo);
        internal abstract decimal CalculateBankCharge(string paymentMethod, decimal paymentAmt);
        public abstract bool IsDepositPaymentMethod(string paymentMethod);
        public abstract DataTable GetAPDeposit(string accNo, string currencyCode, string paymentMethod);
        public abstract DataTable GetUnassignedAPDeposit(string currencyCode, string paymentMethod);

        protected abstract string GetCreditorCurrencyCode(string accNo);
        protected abstract string GetCreditorCompanyName(string accNo);
        protected abstract DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting);

        internal abstract DataTable GetPaymentMethodData();

        /// <summary>
        /// Both variants return the gain account, loss account and journal type through ref
        /// parameters instead of a return value; one looks them up from an account number, the
        /// other from a bank account.
        /// </summary>
        protected abstract void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);
        protected abstract void GetGainLossAccData2(string bankAccount, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType);


        protected abstract void UpdateAPDeposit(DataTable data, string creditor, DBSetting dbSetting);
        public abstract APPaymentEntity GetAPPayment(string docNo);
        public abstract void DeleteAPPayment(string docNo, string userID);
        protected abstract long GetDocKey(string docNo);

        public abstract GLTrans GetGLTrans(APPaymentEntity payment);

        #endregion

        #region Events
        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

        /// <summary>
        /// When a handler is attached, its answer is returned unchanged; with a multicast delegate,
        /// only the last handler's return value counts. With no handler, the call throws
        /// UnableToUpdateTaxTransException unless bypass is allowed, in which case it returns true.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(CYDETOR.Data.DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
        {
            if (ConfirmChangeTaxTransFormEvent != null)
            {
                return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
            }
            else
            {
                if (!myAllowByPassTaxTransSeverity)
                {
                    throw new UnableToUpdateTaxTransException();
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        public bool AllowByPassTaxTransSeverity
        {
            get { return myAllowByPassTaxTransSeverity; }
            set { myAllowByPassTaxTransSeverity = value; }
        }
        public event APPaymentGetGainLossEventHandler GetGainLossDate;
        /// <summary>
        /// Raises GetGainLossDate only when at least one subscriber exists, so a missing handler is
        /// silently skipped.
        /// </summary>
        protected virtual void OnGetGainLossDate(APPaymentGetGainLossEventArgs e)
        {
            if (GetGainLossDate != null)
            {
                GetGainLossDate(this, e);
            }
        }

        /// <summary>
        /// Appends a new default master row to the APPayment table, which must already exist in ds;
        /// the detail tables are left empty.
        /// </summary>
        protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
        {
            DataTable table = ds.Tables[APPAYMENT_TABLE];

            DataRow row = table.NewRow();
            DBRegistry dbReg = DBRegistry.Create(dbSetting);

            // The key comes from the registry's global unique key counter, so it is assigned at
            // creation rather than at save.
            row[DOCKEY_COL] = dbReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            // EndUpdate recognises this placeholder, compared without regard to case, and replaces
            // it with a generated number.
            row[DOCNO_COL] = "<<New>>";
            row[CREDITORCODE_COL] = "";
            // A registry option leaves the date effectively empty by storing DateTime.MaxValue as
            // a marker; otherwise the application's system date is used.
            if (dbReg.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument()))
            {
                row[DOCDATE_COL] = DateTime.MaxValue;
            }
            else
            {
                row[DOCDATE_COL] = Application.SystemDate;
            }
            // New payments default to the local currency, so both exchange rates start at 1.
            row[CURRENCYCODE_COL] = myGeneralSetting.LocalCurrencyCode;
            row[TOCREDITORRATE_COL] = 1;
            row[TOHOMERATE_COL] = 1;
            row[PAYMENTAMT_COL] = 0;
            row[LOCALPAYMENTAMT_COL] = 0;
            row[KNOCKOFFAMT_COL] = 0;
            row[LOCALUNAPPLIEDAMOUNT_COL] = 0;
            row[REFUNDAMT_COL] = 0;
            // Cancelled is stored as text produced by BooleanToText rather than as a bool.
            row[CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(false);
            // These client-clock stamps are provisional: when the row is saved as a new row,
            // EndUpdate replaces the creation stamp and user with server time and the saving user.
            row[LASTMODIFIED_COL] = DateTime.Now;
            row[LASTMODIFIEDUSERID_COL] = "";
            row[CREATEDTIMESTAMP_COL] = DateTime.Now;
            row[CREATEDUSERID_COL] = "";
            row[REFERCNDOCDATE_COL] = DateTime.Now.Date;
            // Prefills the description with the last saved payment description kept in the
            // registry.
            row[DESCRIPTION_COL] = dbReg.GetString(new RegistryID.LastSavedDescriptionID.APPaymentDescriptionID());
            row[PROJNO_COL] = myUserAuthentication.DefaultProject;
            // Adding the row gives it the Added state, which EndUpdate uses to detect a first
            // save.
            table.Rows.Add(row);
        }

        /// <summary>
        /// Call before saving. The master table must hold at least one row, because Rows[0] is read
        /// before any other check. When bUseLastModified is true, the existing LastModified value
        /// is kept.
        /// </summary>
        protected void EndUpdate(DataSet ds, string userID, string docnoformat, DBSetting dbSetting, bool bUseLastModified)
        {
            DataRow row = ds.Tables[APPAYMENT_TABLE].Rows[0];

            // If nothing in the DataSet changed, no stamps or numbers are touched, so unchanged
            // documents keep their audit data.
            if (!ds.HasChanges()) return;

            // Server time is used so that stamps don't depend on the client's clock.
            DateTime now = dbSetting.GetServerTime();

            if (row.RowState == DataRowState.Added)
            {
                row[CREATEDTIMESTAMP_COL] = now;
                row[CREATEDUSERID_COL] = userID;
            }

            // Only a placeholder number triggers numbering, so a document that already has a real
            // number keeps it on later saves.
            if (String.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
            {
                DataView dtlView = new DataView(ds.Tables[APPAYMENTDTL_TABLE]);
                // Sorting by Seq makes dtlView[0] the first payment line. For example, with lines
                // Seq 2 (method A) and Seq 1 (method B), method B drives the number below.
                dtlView.Sort = SEQ_COL;

                // A payment with no detail lines cannot be numbered, so the save is refused here.
                if (dtlView.Count == 0)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(APPaymentString.NoDtlRecordFound));
                }

                Document.Document doc = Document.Document.CreateDocument(dbSetting);

                bool editDocNo;
                DBRegistry registry = DBRegistry.Create(dbSetting);

                // When the registry ties voucher numbers to the first payment method, the user's
                // edit right is ignored and the payment-method branch below is always taken.
                if (registry.GetBoolean(new RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                {
                    editDocNo = false;
                }
                else
                {
                    editDocNo = myUserAuthentication.AccessRight.IsAccessible("AP_PMT_EDIT_DOCNO", false);
                }

                if (editDocNo)
                {
                    // Users with the right get the "PV" numbering under the caller-supplied
                    // format, dated by DocDate.
                    row[DOCNO_COL] = doc.IncreaseNextNumber("PV", docnoformat, System.Convert.ToDateTime(row["DocDate"]));
                }
                else
                {
                    // Otherwise the number comes from the first payment line's method, again dated
                    // by DocDate.
                    row[DOCNO_COL] = doc.IncreaseNextNumber(dtlView[0][PAYMENTMETHOD_COL].ToString(), true, System.Convert.ToDateTime(row["DocDate"]));
                }
            }

            if (!bUseLastModified)
            {
                row[LASTMODIFIED_COL] = now;
            }
            // The modifying user is recorded on every save with changes, even when LastModified is
            // kept.
            row[LASTMODIFIEDUSERID_COL] = userID;
        }

    }
}
