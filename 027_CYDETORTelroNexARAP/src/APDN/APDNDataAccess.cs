using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP.APDN.Exceptions;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;

using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.ForeignCurrencyRevaluation;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using CYDETOR.TelroNex.ActivityStream;
using Convert = CYDETOR.Data.Convert;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;
using EventType = CYDETOR.TelroNex.Common.AuditTrail.EventType;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    public abstract class APDNDataAccess
    {
        internal CYDETOR.TelroNex.Period FiscalYearStartPeriod;
        internal CYDETOR.TelroNex.Period ActualDataStartPeriod;
        internal GeneralSetting myGeneralSetting;
        internal DecimalSetting myDecimalSetting;
        internal UserAuthentication myUserAuthentication;
        internal CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        internal bool YearEndClosing = false;
        protected bool myAllowByPassTaxTransSeverity = false;

        public const string APDN_TABLE = "APDN";
        public const string APDNDTL_TABLE = "APDNDTL";
        public const string DOCKEY_COL = "DocKey";
        public const string DOCNO_COL = "DocNo";
        public const string CREDITORCODE_COL = "CreditorCode";
        public const string JOURNALTYPE_COL = "JournalType";
        public const string DNTYPE_COL = "DNType";
        public const string REF_COL = "Ref";
        public const string DOCDATE_COL = "DocDate";
        public const string DOCDATE2_COL = "DocDate2";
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
        public const string OUTSTANDING_COL = "Outstanding";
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
        public const string AGINGDATE_COL = "AgingDate";
        public const string SUPPLIERIVNO_COL = "SupplierInvoiceNo";
        public const string SUPPLIERDNNO_COL = "SupplierDNNo";
        public const string REASON_COL = "Reason";
        public const string INCLUSIVETAX_COL = "InclusiveTax";
        public const string TAXABLEAMT_COL = "TaxableAmt";
        public const string LOCALTAXABLEAMT_COL = "LocalTaxableAmt";
        public const string TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
        public const string GLTRXID_COL = "GLTrxID";
        public const string ROUNDINGMETHOD_COL = "RoundingMethod";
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
        public const string KNOCKOFFAMOUNT_COL = "KnockOffAmount";
        public const string DTLTAXABLEAMT_COL = "TaxableAmt";
        public const string DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt";
        public const string DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
        public const string SUBTOTAL_COL = "SubTotal";
        public const string LOCALSUBTOTAL_COL = "LocalSubTotal";
        public const string SOURCEDTLKEY_COL = "SourceDtlKey";
        public const string SOURCEDTLTYPE_COL = "SourceDtlType";
        public const string SUPPLYPURCHASE_COL = "SupplyPurchase";

        public abstract APDNEntity NewAPDN();
        public abstract APDNEntity GetAPDN(long docKey);
        internal abstract void YearEndPostOBTrans(APDNEntity aDN, DateTime endDate);
        public abstract void SaveAPDN(APDNEntity aDN, string userID);
        public abstract void DeleteAPDN(long docKey);
        public abstract DataTable LoadAPDNData(string[] columns, SearchCriteria criteria);
        public abstract DataTable LoadAPDNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);
        public abstract DataTable LoadPayments(long docKey);
        public abstract DataTable LoadBadDebtRecoverys(long docKey);
        public abstract APDNCreditorData GetCreditorData(string accNo, DateTime docDate);
        public abstract decimal GetOutstanding(string docNo);
        public abstract decimal GetOutstanding(string supplierDNNo, string creditor);
        protected abstract string GetCreditorCurrencyCode(string accNo);
        protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
        protected abstract string GetCreditorCompanyName(string accNo);

        public abstract APDNEntity GetAPDN(string docNo);
        public abstract APDNEntity GetAPDN(string supplierDNNo, string creditorCode);

        public abstract void DeleteAPDN(string docNo);
        public abstract void DeleteAPDN(string supplierDNNo, string creditorCode);

        protected abstract long GetDocKey(string docNo);
        protected abstract long GetDocKey(string supplierDNNo, string creditorCode);

        public abstract GLTrans GetGLTrans(APDNEntity dn);
        public abstract void CheckChangeTaxTrans(APDNEntity aDN);
        public abstract TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode);

        public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent = null;
        /// <summary>
        /// Asks a subscriber whether tax records may be changed. Without one, the change proceeds
        /// only when bypass is allowed, otherwise it throws.
        /// </summary>
        protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
        {
            if (ConfirmChangeTaxTransFormEvent != null)
            {
                return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
            }
            else
            {
                if (myAllowByPassTaxTransSeverity)
                    return true;
                else
                    throw new CYDETOR.TelroNex.ARAP.APDN.Exceptions.UnableToUpdateTaxTransException();
            }
        }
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

        /// <summary>
        /// Adds one master row with a new global key, placeholder number "&lt;&lt;New&gt;&gt;",
        /// rates of 1 and all totals at zero.
        /// </summary>
        protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
        {
            DataTable table = ds.Tables[APDN_TABLE];
            DataRow row = table.NewRow();
            DBRegistry registry = DBRegistry.Create(dbSetting);

            row[DOCKEY_COL] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row[DOCNO_COL] = "<<New>>";
            row[CREDITORCODE_COL] = "";
            row[JOURNALTYPE_COL] = "";
            // With this registry option set, MaxValue marks the dates as unset so the user must
            // enter them.
            if (registry.GetBoolean(new EmptyDateInGRPNewDocument()))
            {
                row[DOCDATE_COL] = DateTime.MaxValue;
                row[AGINGDATE_COL] = DateTime.MaxValue;
                row[DUEDATE_COL] = DateTime.MaxValue;
            }
            else
            {
                row[DOCDATE_COL] = Application.SystemDate;
                row[AGINGDATE_COL] = Application.SystemDate;
                row[DUEDATE_COL] = Application.SystemDate;
            }
            row[DISPLAYTERM_COL] = "";
            row[CURRENCYCODE_COL] = "";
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
            row[CANCELLED_COL] = Convert.BooleanToText(false);
            row[ISJOURNAL_COL] = Convert.BooleanToText(false);
            row[LASTMODIFIED_COL] = DateTime.Now;
            row[LASTMODIFIEDUSERID_COL] = "";
            row[CREATEDTIMESTAMP_COL] = DateTime.Now;
            row[CREATEDUSERID_COL] = "";
            row[DESCRIPTION_COL] = registry.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.APDebitNoteDescriptionID());
            row[INCLUSIVETAX_COL] = Convert.BooleanToText(false);
            row[TAXABLEAMT_COL] = 0;
            row[LOCALTAXABLEAMT_COL] = 0;
            row[TAXCURRENCYTAXABLEAMT_COL] = 0;
            row[ROUNDINGMETHOD_COL] = CYDETOR.TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
            table.Rows.Add(row);
        }

        /// <summary>
        /// Prepares the master row for saving: creation and modification stamps from server time, a
        /// document number, and normalised DocDate2 and TaxDate.
        /// </summary>
        protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];

            // Nothing is stamped or numbered for an unchanged dataset.
            if (!ds.HasChanges())
                return;

            DateTime serverTime = dbSetting.GetServerTime();
            if (row.RowState == DataRowState.Added)
            {
                row[CREATEDTIMESTAMP_COL] = serverTime;
                row[CREATEDUSERID_COL] = userID;
            }
            // The placeholder number from AddNewRecord is replaced with the next number in
            // sequence at save time. Journal notes draw from the JE sequence and others from PD.
            if (string.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
            {
                Document.Document doc = Document.Document.CreateDocument(dbSetting);
                bool journal = CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL]);
                string docType = null;
                if (journal)
                    docType = "JE";
                else
                    docType = "PD";

                row[DOCNO_COL] = doc.IncreaseNextNumber(docType, docnoFormat, System.Convert.ToDateTime(row[DOCDATE_COL]));
            }
            row[LASTMODIFIED_COL] = serverTime;
            row[LASTMODIFIEDUSERID_COL] = userID;

            // Outside the open session, or when equal to DocDate, DocDate2 is cleared, so null
            // always means "same as DocDate".
            bool isPostWithinOpenSession = System.Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(ActualDataStartPeriod.Date) >= 0;
            if (row[DOCDATE2_COL] != DBNull.Value)
                if (!isPostWithinOpenSession || System.Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(System.Convert.ToDateTime(row[DOCDATE2_COL])) == 0)
                    row[DOCDATE2_COL] = DBNull.Value;

            string taxCurrencyCode = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            // TaxDate is stored only for MYR tax currency and only when it differs from DocDate.
            // Readers treat null as DocDate.
            if (taxCurrencyCode != "MYR" || (row[TAXDATE_COL] != DBNull.Value && System.Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(System.Convert.ToDateTime(row[TAXDATE_COL])) == 0))
                row[TAXDATE_COL] = DBNull.Value;
        }

        /// <summary>
        /// Rejects a note whose stored totals do not match its details, or whose change is blocked
        /// by payments, revaluation, tax dates or bad debt. This method only throws and never
        /// corrects values.
        /// </summary>
        protected void CheckIntegrity(DataSet ds, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];

            DateTime docDate = Convert.ToDateTime(row[DOCDATE_COL]);
            DateTime docDate2 = row[DOCDATE2_COL] == DBNull.Value ? System.Convert.ToDateTime(row[DOCDATE_COL]) : System.Convert.ToDateTime(row[DOCDATE2_COL]);
            DateTime taxDate = row[TAXDATE_COL] == DBNull.Value ? System.Convert.ToDateTime(row[DOCDATE_COL]) : System.Convert.ToDateTime(row[TAXDATE_COL]);
            bool isPostWithinOpenSession = docDate.CompareTo(ActualDataStartPeriod.Date) >= 0;
            string thisAPDNID = Localizer.GetString(APDNString.APDNID, row["DocKey"].ToString());
            if (row[DOCNO_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyDocumentNo, thisAPDNID));

            if (row[CREDITORCODE_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyCreditorCode, thisAPDNID));

            DBRegistry registry = DBRegistry.Create(dbSetting);
            // A supplier DN number may appear only once per creditor, unless duplicates are
            // allowed. An empty number is not checked.
            if (!registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDuplicateSupplierDocumentNumber()))
                if (row[SUPPLIERDNNO_COL].ToString().Length > 0 && Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM APDN WHERE CreditorCode=? AND SupplierDNNo=? AND DocKey<>?",
                    row[CREDITORCODE_COL], row[SUPPLIERDNNO_COL], row["DocKey"])) > 0)
                    throw new AppException(Localizer.GetString(APDNString.SupplierDNNoExist, row[SUPPLIERDNNO_COL]));

            if (row[JOURNALTYPE_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyJournalType, thisAPDNID));

            if (row[DISPLAYTERM_COL].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyDisplayTerm, thisAPDNID));

            string currCode = row[CURRENCYCODE_COL].ToString();
            if (currCode.Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyCurrencyCode, thisAPDNID));

            string creditorCurrencyCode = GetCreditorCurrencyCode(row[CREDITORCODE_COL].ToString());
            if (currCode != creditorCurrencyCode)
                throw new AppException(Localizer.GetString(APDNString.CurrencyCodeMustEqualCreditorCurrency, thisAPDNID));

            decimal currRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);
            if (currRate <= 0)
                throw new AppException(Localizer.GetString(APDNString.CurrencyRateSmallerThanZero, thisAPDNID));

            if (currCode == myGeneralSetting.LocalCurrencyCode && currRate != 1)
                throw new AppException(Localizer.GetString(APDNString.CurrencyRateNotEqualToOne, thisAPDNID));

            decimal toTaxCurrencyRate = Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);

            string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            // When tax is kept in local currency, the tax rate must equal the document rate unless
            // a different GST rate is allowed.
            if (taxCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                if (toTaxCurrencyRate != currRate)
                    if (!registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                        throw new AppException(Localizer.GetString(APDNString.ToTaxCurrencyRateNotEqualToCurrencyRate, thisAPDNID));

            if (taxCurrencyCode == currCode)
                if (toTaxCurrencyRate != 1)
                    throw new AppException(Localizer.GetString(APDNString.ToTaxCurrencyRateNotEqualToOne, thisAPDNID));

            if (toTaxCurrencyRate <= 0)
                throw new AppException(Localizer.GetString(APDNString.ToTaxCurrencyRateSmallerThanZero, thisAPDNID));

            bool blFiSameAsBaseCurr = currCode == myGeneralSetting.LocalCurrencyCode;
			bool blPostTaxOnWithinOpenSession = true;
			// The GST start date only matters for MYR with logic option 0. The stored value is
			// read as yyyyMM and set to day 1. When none is stored, April 2015 is used.
			if (taxCurrencyCode == "MYR")
			{
			    // check gst logic
		        if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
                    string gstStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                    if (gstStartDate == "")
                        gstStartDate = new DateTime(2015,4,1).ToString("yyyyMMdd");
                    DateTime dtGSTStartDate = new DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)), Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                    blPostTaxOnWithinOpenSession = taxDate.CompareTo(dtGSTStartDate) >= 0;
                }
            }

            decimal tax = 0m;
            decimal localTax = 0m;
            decimal paymentAmt = 0m;
            DataTable detailTable = ds.Tables[APDNDTL_TABLE];
            foreach (DataRow detailRow in detailTable.Rows)
            {
                // Deleted lines are read through their Original version. A deleted line that had
                // been knocked off blocks the save.
                if (detailRow.RowState == DataRowState.Deleted)
                {
                    if (Convert.ToDecimal(detailRow[KNOCKOFFAMOUNT_COL, DataRowVersion.Original]) > 0m)
                        throw new AppException(Localizer.GetString(APDNString.UnableDeleteRecordHasKnockedOffAmt, thisAPDNID));
                    continue;
                }

                string accNo = detailRow[ACCNO_COL].ToString();
                string taxType = detailRow[TAXTYPE_COL].ToString();
                decimal toAccountRate = Convert.ToDecimal(detailRow[TOACCOUNTRATE_COL]);
                decimal amount = Convert.ToDecimal(detailRow[AMOUNT_COL]);
                decimal dtlTax = Convert.ToDecimal(detailRow[DTLTAX_COL]);
                decimal dtlLocalTax = Convert.ToDecimal(detailRow[DTLLOCALTAX_COL]);
                decimal knockOffAmount = Convert.ToDecimal(detailRow[KNOCKOFFAMOUNT_COL]);
                decimal taxAdjustment = Convert.ToDecimal(detailRow["TaxAdjustment"]);
                decimal localTaxAdjustment = Convert.ToDecimal(detailRow["LocalTaxAdjustment"]);

                if (knockOffAmount < 0)
                    throw new AppException(Localizer.GetString(APDNString.KnockOffAmtDetailSmallerThanZero, thisAPDNID));

                if (knockOffAmount > 0m)
                {
                    if (detailRow.RowState == DataRowState.Modified)
                    {
                        if (!detailRow[PROJNO_COL].Equals(detailRow[PROJNO_COL, DataRowVersion.Original]))
                            throw new AppException(Localizer.GetString(APDNString.UnableChangeProjNoHasKnockedOffAmt));
                        if (!detailRow[DEPTNO_COL].Equals(detailRow[DEPTNO_COL, DataRowVersion.Original]))
                            throw new AppException(Localizer.GetString(APDNString.UnableChangeDeptNoHasKnockedOffAmt, thisAPDNID));
                    }
                }

                // Inside the open session, a line with an amount must have an account. Earlier
                // lines may carry amounts without one for opening balances.
                if (isPostWithinOpenSession && accNo.Length == 0)
                    if (amount != 0m)
                        throw new AppException(Localizer.GetString(APDNString.UnableSetAmtDetailEmptyAccNo, thisAPDNID));

                if (accNo.Length > 0)
                    if (toAccountRate <= 0)
                        throw new AppException(Localizer.GetString(APDNString.ToAccRateSmallerEqualThanZeroInDetail, thisAPDNID));

                if (taxType.Length == 0)
                {
                    if (dtlTax != 0)
                        throw new AppException(Localizer.GetString(APDNString.UnableSetTaxWithoutTaxTypeInDetail, thisAPDNID));

                    if (taxAdjustment != 0)
                        throw new AppException(Localizer.GetString(APDNString.UnableSetTaxAdjustWithoutTaxTypeDetail, thisAPDNID));

                    if (localTaxAdjustment != 0)
                        throw new AppException(Localizer.GetString(APDNString.UnableSetLocalTaxAdjustWithoutTaxTypeDetail, thisAPDNID));

                    // The tax-type requirement applies only to lines on or after the GST start.
                    if (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.MustSpecifyTaxType()))
                        if (blPostTaxOnWithinOpenSession)
                            if (amount != 0m)
                                throw new AppException(Localizer.GetString(APDNString.TaxTypeMustSelected, thisAPDNID));
                }

                tax += dtlTax;
                localTax += dtlLocalTax;
                paymentAmt += knockOffAmount;
            }

            // Sums NetAmount in Seq order. A line whose knock-off exceeds its own net amount
            // throws. Deleted rows are excluded from a DataView by default.
            DataView ssv = new DataView(detailTable);
            ssv.Sort = SEQ_COL;
            decimal netTotal2 = 0;
            decimal localNetTotal2 = 0;
            for (int i = 0; i < ssv.Count; i++)
            {
                decimal su = Convert.ToDecimal(ssv[i][NETAMOUNT_COL]);
                decimal slu = Convert.ToDecimal(ssv[i][LOCALNETAMOUNT_COL]);
                if (Convert.ToDecimal(ssv[i][KNOCKOFFAMOUNT_COL]) > su)
                    throw new APDNKnockOffOverFlowException();
                netTotal2 += su;
                localNetTotal2 += slu;
            }

            decimal netTotal = Convert.ToDecimal(row[NETTOTAL_COL]);
            if (netTotal != netTotal2)
                throw new AppException(Localizer.GetString(APDNString.NetTotalShouldBeCorrect, netTotal2, thisAPDNID));

            decimal tax3 = Convert.ToDecimal(row["Tax"]);
            if (tax3 != tax)
                throw new AppException(Localizer.GetString(APDNString.TaxShouldBeCorrect, tax, thisAPDNID));

            decimal total22 = Convert.ToDecimal(row[TOTAL2_COL]);
            // Total2 must equal net minus tax. Example: net 106 and tax 6 require Total2 of 100.
            decimal total3 = netTotal2 - tax;
            if (total22 != total3)
                throw new AppException(Localizer.GetString(APDNString.TotalShouldBeCorrect, total3, thisAPDNID));

            decimal localNetTotal = Convert.ToDecimal(row[LOCALNETTOTAL_COL]);
            if (localNetTotal != localNetTotal2)
                throw new AppException(Localizer.GetString(APDNString.LocalNetTotalShouldBeCorrect, localNetTotal2, thisAPDNID));

            decimal localTax2 = Convert.ToDecimal(row[LOCALTAX_COL]);
            if (localTax2 != localTax)
                throw new AppException(Localizer.GetString(APDNString.LocalTaxShouldBeCorrect, localTax, thisAPDNID));

            decimal localTotal2 = Convert.ToDecimal(row[LOCALTOTAL2_COL]);
            decimal localTotal3 = localNetTotal2 - localTax;
            if (localTotal2 != localTotal3)
                throw new AppException(Localizer.GetString(APDNString.LocalTotalShouldBeCorrect, localTotal3, thisAPDNID));

            decimal paymentAmt2 = Convert.ToDecimal(row[PAYMENTAMT_COL]);
            if (paymentAmt2 != paymentAmt)
                throw new AppException(Localizer.GetString(APDNString.PaymentAmtShouldCorrect, paymentAmt, thisAPDNID));

            if (paymentAmt > 0m)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    if (!row[CREDITORCODE_COL].Equals(row[CREDITORCODE_COL, DataRowVersion.Original]))
                        throw new AppException(Localizer.GetString(APDNString.UnableChangeCreditorWhenPayment, thisAPDNID));
                    if (!row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original]))
                        throw new AppException(Localizer.GetString(APDNString.UnableChangeCurrCodeWhenPayment, thisAPDNID));
                    if (!row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
                        throw new AppException(Localizer.GetString(APDNString.UnableChangeCurrRateWhenPayment, thisAPDNID));
                }
            }

            decimal localPaymentAmt = Convert.ToDecimal(row[LOCALPAYMENTAMT_COL]);
            if (localPaymentAmt < 0)
                throw new AppException(Localizer.GetString(APDNString.LocalPaymentAmtSmallerThanZero, thisAPDNID));

            decimal outstanding = Convert.ToDecimal(row[OUTSTANDING_COL]);
            // Outstanding is net total minus payments. Example: net 106 with 40 paid leaves 66.
            decimal outstanding2 = netTotal - paymentAmt;
            if (outstanding != outstanding2)
                throw new AppException(Localizer.GetString(APDNString.OutstandingShouldBeCorrect, outstanding2, thisAPDNID));

            bool isCancelled = Convert.TextToBoolean(row[CANCELLED_COL]);
            if (isCancelled)
                if (paymentAmt > 0)
                    throw new AppException(Localizer.GetString(APDNString.UnableCancelDNHasPayment, thisAPDNID));

            if (row.RowState == DataRowState.Modified)
            {
                if (row["RevalueRate"] != DBNull.Value)
                {
                    if (!row[CANCELLED_COL].Equals(row[CANCELLED_COL, DataRowVersion.Original]))
                    {
                        if (isCancelled)
                            throw new AppException(Localizer.GetString(APDNString.UnableCancelAPDNRevalued, thisAPDNID));
                        else
                            throw new AppException(Localizer.GetString(APDNString.UnableUncancelAPDNRevalued, thisAPDNID));
                    }
                }
            }
            
            // Once revalued, the date, creditor, currency, rate and tax-affecting detail fields
            // are frozen, and lines cannot be added or removed.
            if (row["RevalueRate"] != DBNull.Value)
            {
                if (!row[DOCDATE_COL].Equals(row[DOCDATE_COL, DataRowVersion.Original])
                    || !row[CREDITORCODE_COL].Equals(row[CREDITORCODE_COL, DataRowVersion.Original])
                    || !row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original])
                    || !row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original])
                )
                {
                    throw new AppException(Localizer.GetString(APDNString.UnableChangeAPDNRevalued, thisAPDNID));
                }

                // compare the detail table
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    bool to_raise = false;

                    if (detailRow.RowState == DataRowState.Added || detailRow.RowState == DataRowState.Deleted)
                    {
                        to_raise = true;
                    }
                    else if (detailRow.RowState == DataRowState.Modified)
                    {
                        if (!detailRow[PROJNO_COL].Equals(detailRow[PROJNO_COL, DataRowVersion.Original])
                            || !detailRow[DEPTNO_COL].Equals(detailRow[DEPTNO_COL, DataRowVersion.Original])
                            || !detailRow["Tax"].Equals(detailRow["Tax", DataRowVersion.Original])
                            || !detailRow[AMOUNT_COL].Equals(detailRow[AMOUNT_COL, DataRowVersion.Original])
                            || !detailRow["TaxAdjustment"].Equals(detailRow["TaxAdjustment", DataRowVersion.Original])
                        )
                        {
                            to_raise = true;
                        }
                    }

                    if (to_raise)
                    {
                        throw new AppException(Localizer.GetString(APDNString.UnableChangeAPDNRevalued, thisAPDNID));
                    }
                }
            }
            else
            {
                // Foreign-currency notes without a revalue rate must be dated after the last
                // revaluation.
                if (!blFiSameAsBaseCurr)
                {
                    ForeignCurrencyRevaluationCommand cmd = ForeignCurrencyRevaluationCommand.Create(dbSetting);
                    DateTime revaluedDate = cmd.GetLastForeignCurrencyRevaluationDate();
                    if (docDate.CompareTo(revaluedDate) <= 0)
                        throw new AppException(Localizer.GetString(APDNString.DocDateCantBeforeRevaluedDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(revaluedDate), thisAPDNID));
                }
            }

            if (docDate.CompareTo(docDate2) < 0)
                throw new AppException(Localizer.GetString(APDNString.DocDateCantBeforeDocDate2, GeneralSetting.GetOrCreate(dbSetting).FormatDate(docDate2), thisAPDNID));
            if (taxCurrencyCode == "MYR")
            {
                if (docDate.CompareTo(taxDate) > 0)
                    throw new AppException(Localizer.GetString(APDNString.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(taxDate), thisAPDNID));
                // When the tax date differs from the document date, every live line needs a
                // deferred tax account for its supply or purchase side, because PostGL routes tax
                // through it.
                if (docDate.CompareTo(taxDate) != 0)
                {
                    GSTSettingCommand cmd = GSTSettingCommand.Create(dbSetting);
                    string deferredSalesTaxAccNo = cmd.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
                    string deferredPurchTaxAccNo = cmd.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

                    foreach (DataRow detailRow in detailTable.Rows)
                    {
                        if (detailRow.RowState != DataRowState.Deleted)
                        {
                            if (detailRow[SUPPLYPURCHASE_COL].ToString() == "S")
                            {
                                if (deferredSalesTaxAccNo.Length == 0)
                                    throw new AppException(Localizer.GetString(APDNString.EmptyDeferredOutputTaxAccount));
                            }
                            else
                            {
                                if (deferredPurchTaxAccNo.Length == 0)
                                    throw new AppException(Localizer.GetString(APDNString.EmptyDeferredInputTaxAccount));
                            }
                        }
                    }
                }
            }

            // With payments present and NetTotal unchanged, LocalNetTotal must not change either,
            // so a rate-driven local amount cannot move under existing knock-offs.
            if (paymentAmt > 0)
                if (row.RowState == DataRowState.Modified)
                    if (row[NETTOTAL_COL, DataRowVersion.Original].Equals(row[NETTOTAL_COL]))
                        if (!row[LOCALNETTOTAL_COL, DataRowVersion.Original].Equals(row[LOCALNETTOTAL_COL]))
                            throw new AppException(Localizer.GetString(APDNString.UnableChangeLocalNetTotalHasPaymentAmt, thisAPDNID));

            if (isCancelled)
            {
                if (APBadDebtCommand.Create(dbSetting).LoadAPBadDebt(Convert.ToInt64(row["DocKey"]), "PD").BadDebtType == APBadDebtType.BDR)
                    throw new AppException(Localizer.GetString(APDNString.CannotCancelAPDNThatHasBadDebtRelief));
            }
            else
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // Changing the effective DocDate2 is blocked once any bad debt record exists.
                    // A null DocDate2 is compared as DocDate.
                    if ((row[DOCDATE2_COL, DataRowVersion.Original] == DBNull.Value ? System.Convert.ToDateTime(row[DOCDATE_COL, DataRowVersion.Original]) : System.Convert.ToDateTime(row[DOCDATE2_COL, DataRowVersion.Original])) != docDate2)
                    {
                        if (APBadDebtCommand.Create(dbSetting).LoadAPBadDebt(Convert.ToInt64(row["DocKey"]), "PD").BadDebtType != APBadDebtType.None)
                            throw new AppException(Localizer.GetString(APDNString.CannotChangeAPDNThatHasBadDebtOrBadDebtRelief));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike CheckIntegrity, this corrects the entity in place: rates of 1 for local currency
        /// and tax currency, and a tax rate equal to the document rate when they must match. It
        /// throws only for missing or mismatched currency and non-positive rates.
        /// </summary>
        protected void CheckCurrencyRate(APDNEntity aDN, DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            string thisAPDNID = Localizer.GetString(APDNString.APDNID, aDN.DocKey);
            string currCode = aDN.CurrencyCode;
            decimal currRate = aDN.CurrencyRate;

            if (currCode.Length == 0)
                throw new AppException(Localizer.GetString(APDNString.EmptyCurrencyCode, thisAPDNID));

            string creditorCurrencyCode = GetCreditorCurrencyCode(aDN.CreditorCode);
            if (currCode != creditorCurrencyCode)
                throw new AppException(Localizer.GetString(APDNString.CurrencyCodeMustEqualCreditorCurrency, thisAPDNID));

            if (currRate <= 0)
                throw new AppException(Localizer.GetString(APDNString.CurrencyRateSmallerThanZero, thisAPDNID));

            if (currCode == myGeneralSetting.LocalCurrencyCode && currRate != 1)
            {
                aDN.CurrencyRate=1;
                currRate = 1m;
            }

            decimal toTaxCurrencyRate = aDN.ToTaxCurrencyRate;

            string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            if (taxCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                if (toTaxCurrencyRate != currRate)
                {
                    if (!registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
                    {
                        aDN.ToTaxCurrencyRate = currRate;
                        toTaxCurrencyRate = currRate;
                    }
                }
            }

            if (taxCurrencyCode == currCode)
            {
                if (toTaxCurrencyRate != 1)
                {
                    aDN.ToTaxCurrencyRate = 1;
                    toTaxCurrencyRate = 1m;
                }
            }
        }

        /// <summary>
        /// Sets ToAccountRate to 1 for accounts in the document currency and to the document rate
        /// for local-currency accounts. Accounts in other currencies, or not found, keep their
        /// rate.
        /// </summary>
        protected void CheckToAccountRate(DBSetting dbSetting, DataSet ds)
        {
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            DataTable accCurrencyTable = GetAccCurrency(dbSetting);

            string docCurrencyCode = row[CURRENCYCODE_COL].ToString();
            decimal docCurrencyRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);

            DataTable detailTable = ds.Tables[APDNDTL_TABLE];
            foreach (DataRow detailRow in detailTable.Rows)
            {
                if (detailRow.RowState != DataRowState.Deleted)
                {
                    string accNo = detailRow[ACCNO_COL].ToString();
                    if (accNo.Length > 0)
                    {
                        string accCurrencyCode = "";
                        DataRow accCurrencyRow = accCurrencyTable.Rows.Find(accNo);
                        if (accCurrencyRow != null)
                            accCurrencyCode = accCurrencyRow[CURRENCYCODE_COL].ToString();

                        decimal toAccountRate = Convert.ToDecimal(detailRow[TOACCOUNTRATE_COL]);
                        if (accCurrencyCode == docCurrencyCode)
                        {
                            if (toAccountRate != 1)
                            {
                                detailRow[TOACCOUNTRATE_COL] = 1;
                            }
                        }
                        else if (accCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                        {
                            if (toAccountRate != docCurrencyRate)
                            {
                                detailRow[TOACCOUNTRATE_COL] = docCurrencyRate;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Year-end opening balance posting at the period of endDate. The creditor is credited with
        /// each subtotal and each tax amount. Cancelled notes post nothing.
        /// </summary>
        protected void PostOBTrans(DataSet ds, DBSetting dbSetting, DateTime endDate)
        {
            string docType = "PD";
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);

            bool isCancel = Convert.TextToBoolean(row[CANCELLED_COL]);
            if (isCancel)
                return;

            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(row["DocKey"]));
            string creditorCode = row[CREDITORCODE_COL].ToString();
            TaxType.Create(dbSetting);

            DataView detailView = new DataView(ds.Tables[APDNDTL_TABLE]);
            detailView.Sort = SEQ_COL;
            foreach (DataRowView detailRowView in detailView)
            {
                object projNo = detailRowView[PROJNO_COL];
                object deptNo = detailRowView[DEPTNO_COL];
                string taxCode = detailRowView[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(detailRowView[SUBTOTAL_COL]);
                decimal localAmount = Convert.ToDecimal(detailRowView[LOCALSUBTOTAL_COL]);
                decimal tax = Convert.ToDecimal(detailRowView["Tax"]);
                decimal localTax = Convert.ToDecimal(detailRowView["LocalTax"]);
                obTrans.Add(creditorCode, projNo, deptNo, -amount, -localAmount);
                if (taxCode.Length > 0 && tax != 0m)
                {
                    obTrans.Add(creditorCode, projNo, deptNo, -tax, -localTax);
                }
            }
            obTransCmd.AddReplace(obTrans);
        }

        protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
        {
            DataRow masterRow = ds.Tables[APDN_TABLE].Rows[0];

            if (masterRow.RowState == DataRowState.Deleted)
                return 0;

            if (masterRow[GLTRXID_COL] == DBNull.Value)
                masterRow[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GLTrxID());

            return Convert.ToInt64(masterRow[GLTRXID_COL]);
        }

        /// <summary>
        /// Stores a compressed snapshot of the dataset under its GL transaction ID. Failures are
        /// only logged so the save still goes ahead. Skipped during year-end closing.
        /// </summary>
        protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
        {
            if (YearEndClosing)
                return;

            DataRow row = ds.Tables[APDN_TABLE].Rows[0];

            try
            {
                if (row[GLTRXID_COL] != DBNull.Value)
                {
                    dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
                        Convert.ToInt64(row[GLTRXID_COL]), myUserAuthentication.LoginUserID, "PD", Convert.ToInt64(row["DocKey"]),
                        SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.WriteMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), row[GLTRXID_COL].ToString(), ex.Message, ex.StackTrace));
            }
        }

        protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
        {
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, ds);
            return ms.GetBuffer();
        }

        /// <summary>
        /// Writes the dataset as XML with its schema, then zips it as a single entry named "data".
        /// GetBuffer may return trailing unused bytes past the zip data.
        /// </summary>
        protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
        {
            int bufferSize = 10 * 1024;
            byte[] outData;

            MemoryStream stream = new MemoryStream();
            using (MemoryStream xmlSourceStream = new MemoryStream())
            {
                ds.WriteXml(xmlSourceStream, XmlWriteMode.WriteSchema);
                outData = xmlSourceStream.ToArray();
                xmlSourceStream.Close();
            }

            using (MemoryStream sourceStream = new MemoryStream(outData))
            {
                using (ZipOutputStream zipOutStream = new ZipOutputStream(stream))
                {
                    ZipEntry entry = new ZipEntry("data");
                    entry.Size = sourceStream.Length;
                    zipOutStream.PutNextEntry(entry);

                    byte[] buffer = new byte[bufferSize];
                    int bytesRead = sourceStream.Read(buffer, 0, buffer.Length);
                    zipOutStream.Write(buffer, 0, bytesRead);
                    // The loop ends once the byte count reaches the stream length. The source is
                    // in memory, so each read fills up to the buffer.
                    while (bytesRead < sourceStream.Length)
                    {
                        int bytesRead2 = sourceStream.Read(buffer, 0, buffer.Length);
                        zipOutStream.Write(buffer, 0, bytesRead2);
                        bytesRead += bytesRead2;
                    }
                    zipOutStream.Close();
                }
                sourceStream.Close();
            }
            return stream.GetBuffer();
        }

        protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] buffer = data;
            if (buffer.Length > 0)
            {
                MemoryStream ms = new MemoryStream(buffer);
                BinaryFormatter bf = new BinaryFormatter();
                ds = (DataSet)bf.Deserialize(ms);
            }
            return ds;
        }

        /// <summary>
        /// Reverses SerializeGLTrxIDTrashSourceDataViaMemory by reading the first zip entry as XML.
        /// An empty array gives an empty DataSet.
        /// </summary>
        protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
        {
            DataSet ds = new DataSet();
            byte[] buffer = data;
            if (buffer.Length > 0)
            {
                MemoryStream stream = new MemoryStream(buffer);
                int readBufferSize = 10 * 1024;
                byte[] outData = null;

                using (ZipInputStream zipInStream = new ZipInputStream(stream))
                {
                    zipInStream.GetNextEntry();

                    using (MemoryStream destStream = new MemoryStream())
                    {
                        byte[] writeBufferData = new byte[readBufferSize];
                        while ((readBufferSize = zipInStream.Read(writeBufferData, 0, writeBufferData.Length)) > 0)
                        {
                            destStream.Write(writeBufferData, 0, readBufferSize);
                        }
                        outData = destStream.ToArray();
                        destStream.Close();
                    }

                    using (MemoryStream xmlSourceStream = new MemoryStream(outData))
                    {
                        ds.ReadXml(xmlSourceStream);
                        xmlSourceStream.Close();
                    }

                    zipInStream.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// Builds the GL and opening balance postings for the note. They are written only when post
        /// is true, and the built GLTrans is returned in either case. Returns null for deleted or
        /// cancelled notes.
        /// </summary>
        protected GLTrans PostGL(DataSet ds, string userID, DBSetting dbSetting, bool post)
        {
            string docType = "PD";
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            GLTransCommand glTransCmd = GLTransCommand.Create(dbSetting);
            OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

            if (row.RowState == DataRowState.Deleted)
            {
                if (!Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]))
                {
                    // During year-end closing only opening balances are touched and GL entries are
                    // left in place. Cancelled notes were already removed when cancelled, so
                    // nothing is removed for them.
                    if (!YearEndClosing)
                        glTransCmd.Remove(docType, Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
                    obTransCmd.Remove(docType, Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
                }
                return null;
            }

            if (row.RowState == DataRowState.Modified)
            {
                bool isCancel = Convert.TextToBoolean(row[CANCELLED_COL]);
                bool wasCancel = Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancel != wasCancel)
                {
                    if (isCancel)
                    {
                        glTransCmd.Remove(docType, Convert.ToInt64(row["DocKey"]));
                        // A note that has just been cancelled drops its GL and opening balance
                        // entries and posts nothing new.
                        obTransCmd.Remove(docType, Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
                        return null;
                    }
                }
            }

            bool isCancel2 = Convert.TextToBoolean(row[CANCELLED_COL]);
            if (isCancel2)
                return null;

            GLTrans glTrans = new GLTrans(docType, Convert.ToInt64(row["DocKey"]),
                Convert.ToInt64(row[GLTRXID_COL]), dbSetting);
            OBTrans obTrans = new OBTrans(docType, Convert.ToInt64(row["DocKey"]));

            string supplierDNNo = row[SUPPLIERDNNO_COL].ToString();
            string creditorCode = row[CREDITORCODE_COL].ToString();
            string journalType = row[JOURNALTYPE_COL].ToString();
            string docCurrCode = row[CURRENCYCODE_COL].ToString();
            decimal docCurrRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);
            DateTime docDate1 = System.Convert.ToDateTime(row[DOCDATE_COL]);
            // Dates before the fiscal year start go to opening balances instead of GL entries.
            // Dates before the actual data start get no GL detail entries.
            bool isPostOB = docDate1.CompareTo(FiscalYearStartPeriod.Date) < 0;
            bool isPostWithinOpenSession = docDate1.CompareTo(ActualDataStartPeriod.Date) >= 0;
            string docNo = row[DOCNO_COL].ToString();
            long deKey = glTrans.NewDEKey();
            // Starts one below the first key because every entry increments before use, so the
            // first entry gets deKey itself.
            long deKeyOffSet = deKey - 1;
            TaxType taxType = TaxType.Create(dbSetting);
            DataView detailView = new DataView(ds.Tables[APDNDTL_TABLE]);
            detailView.Sort = SEQ_COL;
            DBRegistry registry = DBRegistry.Create(dbSetting);
            int postOptionInCNDocuments = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.PostingOptionInAPDocuments());
            int postOptionInCNDocumentsDetail = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.PostingOptionInAPDocumentsDetail());
            object obj = dbSetting.ExecuteScalar("SELECT CompanyName FROM Creditor WHERE AccNo=?", creditorCode);
            string creditorCompanyName = obj.ToString();

            string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            // A separate tax date applies only when the tax currency is MYR. Otherwise tax posts
            // on the document date.
            DateTime taxDate1 = taxCurrencyCode != "MYR" || row[TAXDATE_COL] == DBNull.Value ? System.Convert.ToDateTime(row[DOCDATE_COL]) : System.Convert.ToDateTime(row[TAXDATE_COL]);
            bool isTaxPostOB = taxDate1.CompareTo(FiscalYearStartPeriod.Date) < 0;
            bool isTaxPostWithinOpenSession = taxDate1.CompareTo(ActualDataStartPeriod.Date) >= 0;
            bool isSameDate = docDate1.CompareTo(taxDate1) == 0;

            GSTSettingCommand gstSetting = GSTSettingCommand.Create(dbSetting);
            string defSalesTaxAccNo = gstSetting.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);
            string defPurchTaxAccNo = gstSetting.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

            foreach (DataRowView detailRowView in detailView)
            {
                long dtlKey = Convert.ToInt64(detailRowView[DTLKEY_COL]);
                string accNo = detailRowView[ACCNO_COL].ToString();
                string description = detailRowView["Description"].ToString();
                string description2 = description;
                if (postOptionInCNDocuments == 0)
                {
                    if (accNo.Length > 0)
                    {
                        object accountDescription = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo);
                        description = accountDescription.ToString();
                    }
                }
                else if (postOptionInCNDocuments == 2)
                    description = row["Description"].ToString();

                if (postOptionInCNDocumentsDetail == 0)
                {
                    description2 = creditorCompanyName;
                }
                else if (postOptionInCNDocumentsDetail == 2)
                {
                    description2 = row["Description"].ToString();
                }

                object projNo = detailRowView[PROJNO_COL];
                object deptNo = detailRowView[DEPTNO_COL];
                string taxCode = detailRowView[TAXTYPE_COL].ToString();
                decimal amount = Convert.ToDecimal(detailRowView[SUBTOTAL_COL]);
                decimal localAmount = Convert.ToDecimal(detailRowView[LOCALSUBTOTAL_COL]);
                decimal tax = Convert.ToDecimal(detailRowView["Tax"]);
                decimal localTax = Convert.ToDecimal(detailRowView["LocalTax"]);
                string gstAccountNo = detailRowView[SUPPLYPURCHASE_COL].ToString() == "S" ? defSalesTaxAccNo : defPurchTaxAccNo;
                if (taxCode.Length > 0)
                {
                    decimal taxRate = Convert.ToDecimal(detailRowView[TAXRATE_COL]);
                }

                if (isPostWithinOpenSession && accNo.Length > 0)
                {
                    deKeyOffSet++;
                    // A single entry is posted as a pair that share one DE key: the creditor side
                    // takes the negated subtotal and the detail account takes the positive
                    // subtotal at the line's ToAccountRate.
                    glTrans.AddSingleEntry(deKeyOffSet, creditorCode, accNo, journalType, projNo, deptNo, docCurrCode, 1, docCurrRate,
                        -amount, -localAmount, docDate1, description, docNo, supplierDNNo, null, dtlKey);
                    glTrans.AddSingleEntry(deKeyOffSet, accNo, creditorCode, journalType, projNo, deptNo, docCurrCode, Convert.ToDecimal(detailRowView[TOACCOUNTRATE_COL]),
                        docCurrRate, amount, localAmount, docDate1, description2, docNo, supplierDNNo, taxCode, dtlKey);
                }
                else if (isPostOB)
                {
                    obTrans.Add(creditorCode, projNo, deptNo, -amount, -localAmount);
                }

                if (taxCode.Length > 0 && tax != 0m)
                {
                    if (isTaxPostWithinOpenSession)
                    {
                        string taxAccNo = taxType.GetTaxAccount(taxCode);
                        decimal toTaxCurrencyRate = Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
                        bool useTransactionTaxAccount = taxType.GetUseTransactionTaxAccount(taxCode);

                        if (useTransactionTaxAccount)
                            taxAccNo = accNo;

                        // A tax currency different from local currency means the tax account may
                        // carry its own currency, so the rate into it is picked from that
                        // account's currency.
                        if (taxCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                        {
                            string taxAccountCurrencyCode = taxType.GetTaxAccountCurrencyCode(taxCode);
                            if (taxAccountCurrencyCode.Length > 0)
                            {
                                if (taxAccountCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                                {
                                    toTaxCurrencyRate = docCurrRate;
                                }
                                else if (taxAccountCurrencyCode != taxCurrencyCode)
                                {
                                    Common.Currency currCmd = Common.Currency.Create(dbSetting);
                                    decimal sellCurrencyRate = currCmd.GetBankSellCurrencyToCurrencyOnSpecificDate(docCurrCode, taxAccountCurrencyCode, docDate1);
                                    // A zero or negative bank sell rate means none was found, so
                                    // the document's ToTaxCurrencyRate is kept.
                                    if (sellCurrencyRate > 0m)
                                    {
                                        toTaxCurrencyRate = sellCurrencyRate;
                                    }
                                }
                            }

                            // When the tax date equals the document date, tax goes straight from
                            // the creditor to the tax account in one entry.
                            if (isSameDate)
                            {
                                deKeyOffSet++;
                                glTrans.AddDoubleEntry(deKeyOffSet, creditorCode, taxAccNo, journalType, projNo, deptNo,
                                    docCurrCode, 1, toTaxCurrencyRate, docCurrRate, -tax, -localTax, docDate1,
                                    description, docNo, supplierDNNo, null, dtlKey);
                            }
                            else
                            {
                                // When the dates differ, tax is first parked in the deferred
                                // supply or purchase account on the document date. It is then
                                // moved from the deferred account to the tax account on the tax
                                // date.
                                if (isPostWithinOpenSession)
                                {
                                    deKeyOffSet++;
                                    glTrans.AddDoubleEntry(deKeyOffSet, creditorCode, gstAccountNo, journalType, projNo, deptNo,
                                        docCurrCode, 1, toTaxCurrencyRate, docCurrRate, -tax, -localTax, docDate1,
                                        description, docNo, supplierDNNo, null, dtlKey);
                                }
                                else if (isPostOB)
                                {
                                    obTrans.Add(creditorCode, projNo, deptNo, -tax, -localTax);
                                }

                                deKeyOffSet++;
                                glTrans.AddDoubleEntry(deKeyOffSet, gstAccountNo, taxAccNo, journalType, projNo, deptNo,
                                    docCurrCode, toTaxCurrencyRate, toTaxCurrencyRate, docCurrRate, -tax, -localTax, taxDate1,
                                    description, docNo, supplierDNNo, null, dtlKey);
                            }
                        }
                        else
                        {
                            if (isSameDate)
                            {
                                deKeyOffSet++;
                                glTrans.AddDoubleEntry(deKeyOffSet, creditorCode, taxAccNo, journalType, projNo, deptNo,
                                    docCurrCode, 1, toTaxCurrencyRate, toTaxCurrencyRate, -tax, -localTax, docDate1,
                                    description, docNo, supplierDNNo, null, dtlKey);
                            }
                            else
                            {
                                if (isPostWithinOpenSession)
                                {
                                    deKeyOffSet++;
                                    glTrans.AddDoubleEntry(deKeyOffSet, creditorCode, gstAccountNo, journalType, projNo, deptNo,
                                        docCurrCode, 1, toTaxCurrencyRate, toTaxCurrencyRate, -tax, -localTax, docDate1,
                                        description, docNo, supplierDNNo, null, dtlKey);
                                }
                                else if (isPostOB)
                                {
                                    obTrans.Add(creditorCode, projNo, deptNo, -tax, -localTax);
                                }

                                deKeyOffSet++;
                                glTrans.AddDoubleEntry(deKeyOffSet, gstAccountNo, taxAccNo, journalType, projNo, deptNo,
                                    docCurrCode, toTaxCurrencyRate, toTaxCurrencyRate, toTaxCurrencyRate,
                                    -tax, -localTax, taxDate1, description, docNo, supplierDNNo, null, dtlKey);
                            }
                        }
                    }
                    else if (isTaxPostOB)
                        obTrans.Add(creditorCode, projNo, deptNo, -tax, -localTax);
                }
            }

            if (post)
            {
                if (!YearEndClosing)
                {
                    // The GL transaction ID is assigned lazily, and only when there are entries to
                    // post.
                    if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
                        glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);

                    glTransCmd.AddReplace(glTrans, userID);
                }
                obTransCmd.AddReplace(obTrans);
            }

            // Consume the DE keys used by the entries above so the next NewDEKey call does not
            // hand them out again. Example: deKey 100 and four entries leave deKeyOffSet at 103,
            // so 3 more keys are reserved.
            if (deKeyOffSet - deKey > 0)
                glTrans.NewDEKey((uint)(deKeyOffSet - deKey));

            return glTrans;
        }

        /// <summary>
        /// Replaces the note's tax records. They are removed for deleted or newly cancelled notes
        /// and for tax dates before actual data start.
        /// </summary>
        public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string apType = "PD";
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

            if (row.RowState == DataRowState.Deleted)
            {
                if (!Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]))
                {
                    taxTransCmd.Remove(apType, Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
                }
                return;
            }

            if (row.RowState == DataRowState.Modified)
            {
                bool isCancel = Convert.TextToBoolean(row[CANCELLED_COL]);
                bool wasCancel = Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancel != wasCancel)
                {
                    if (isCancel)
                    {
                        taxTransCmd.Remove(apType, Convert.ToInt64(row["DocKey"]));
                        return;
                    }
                }
            }

            bool isCancel2 = Convert.TextToBoolean(row[CANCELLED_COL]);
            if (isCancel2)
                return;

            // check tax post on session
            string taxCurrencyCode = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            DateTime taxDate = taxCurrencyCode != "MYR" || row[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(row[DOCDATE_COL]) : Convert.ToDateTime(row[TAXDATE_COL]);
            if (taxDate.CompareTo(ActualDataStartPeriod.Date) < 0)
            {
                taxTransCmd.Remove(apType, Convert.ToInt64(row["DocKey"]));
                return;
            }

            TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);
            taxTransCmd.AddReplace(taxTrans);
        }

        /// <summary>
        /// Builds tax records per taxed line in Seq order. Amounts exclude tax when tax is
        /// inclusive, and the signs of supply lines are flipped. Example: inclusive TaxableAmt 106
        /// with tax 6 records 100.
        /// </summary>
        public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting)
        {
            string apType = "PD";
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            TaxTrans taxTrans = new TaxTrans(dbSetting, apType, Convert.ToInt64(row["DocKey", row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

            if (row.RowState == DataRowState.Deleted)
            {
                return taxTrans;
            }

            if (row.RowState == DataRowState.Modified)
            {
                bool isCancel = Convert.TextToBoolean(row[CANCELLED_COL]);
                bool wasCancel = Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
                if (isCancel != wasCancel)
                {
                    if (isCancel)
                    {
                        return taxTrans;
                    }
                }
            }

            bool isCancel2 = Convert.TextToBoolean(row[CANCELLED_COL]);
            if (isCancel2)
                return taxTrans;

            // check tax post on session
            string taxCurrencyCode = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            DateTime taxDate = taxCurrencyCode != "MYR" || row[TAXDATE_COL] == DBNull.Value ? Convert.ToDateTime(row[DOCDATE_COL]) : Convert.ToDateTime(row[TAXDATE_COL]);
            if (taxDate.CompareTo(ActualDataStartPeriod.Date) < 0)
            {
                return taxTrans;
            }

            string supplierDNNo = row[SUPPLIERDNNO_COL].ToString();
            // The supplier invoice number is carried only for journal notes.
            string supplierInvNo = Convert.TextToBoolean(row[ISJOURNAL_COL]) ? row[SUPPLIERIVNO_COL].ToString() : string.Empty;
            DateTime docDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
            DateTime docDate1 = taxCurrencyCode != "MYR" || row[TAXDATE_COL] == DBNull.Value ? System.Convert.ToDateTime(row[DOCDATE_COL]) : System.Convert.ToDateTime(row[TAXDATE_COL]);
            string docCurrCode = row[CURRENCYCODE_COL].ToString();
            decimal toTaxCurrencyRate = Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
            string companyName = GetCreditorCompanyName(row[CREDITORCODE_COL].ToString());
            string buyerRegNo = string.Empty;
            string buyerTaxRegNo = string.Empty;
            DataRow cRow = dbSetting.GetFirstDataRow("Select C.RegisterNo, C.TaxRegisterNo From Creditor C Where C.AccNo = ?", row[CREDITORCODE_COL].ToString());
            if (cRow != null)
            {
                buyerRegNo = cRow["RegisterNo"].ToString();
                buyerTaxRegNo = cRow["TaxRegisterNo"].ToString();
            }
            TaxType taxTypeCmd = TaxType.Create(dbSetting);
            DataView detailView = new DataView(ds.Tables[APDNDTL_TABLE]);
            detailView.Sort = SEQ_COL;
            bool inclusiveTax = Convert.TextToBoolean(row[INCLUSIVETAX_COL]);
            for (int i = 0; i < detailView.Count; i++)
            {
                DataRowView detailRow = detailView[i];
                string taxType = detailRow[TAXTYPE_COL].ToString();
                long? sourceDtlKey = null;
                if (detailRow[SOURCEDTLKEY_COL] != DBNull.Value)
                    sourceDtlKey = Convert.ToInt64(detailRow[SOURCEDTLKEY_COL]);
                string sourceDtlType = detailRow[SOURCEDTLTYPE_COL].ToString();
                decimal taxRate = Convert.ToDecimal(detailRow[TAXRATE_COL]);
                decimal tax = Convert.ToDecimal(detailRow["Tax"]);
                decimal taxableAmt = Convert.ToDecimal(detailRow["TaxableAmt"]) - (inclusiveTax ? tax : 0);
                decimal taxCurrencyTaxableAmt = Convert.ToDecimal(detailRow["TaxCurrencyTaxableAmt"]);
                decimal taxCurrencyTax = Convert.ToDecimal(detailRow["TaxCurrencyTax"]);
                if (taxType.Length > 0)
                {
                    string taxAccNo = taxTypeCmd.GetTaxAccount(taxType);
                    bool useTransactionTaxAccount = taxTypeCmd.GetUseTransactionTaxAccount(taxType);
                    TaxSupplyPurchase supplyPurchase;
                    if (detailRow[SUPPLYPURCHASE_COL].ToString() == "S")
                        supplyPurchase = TaxSupplyPurchase.Supply;
                    else
                        supplyPurchase = TaxSupplyPurchase.Purchase;
                    if (useTransactionTaxAccount)
                        taxAccNo = detailRow[ACCNO_COL].ToString();
                    if (inclusiveTax)
                        taxCurrencyTaxableAmt -= taxCurrencyTax;
                    if (supplyPurchase == TaxSupplyPurchase.Supply)
                    {
                        tax = -tax;
                        taxCurrencyTax = -taxCurrencyTax;
                        taxableAmt = -taxableAmt;
                        taxCurrencyTaxableAmt = -taxCurrencyTaxableAmt;
                    }
                    taxTrans.Add(taxType, supplyPurchase, supplierDNNo, docDate, docDate1, detailRow[PROJNO_COL],
                        detailRow[DEPTNO_COL], detailRow[ACCNO_COL].ToString(), companyName, docCurrCode, toTaxCurrencyRate,
                        taxableAmt, taxCurrencyTaxableAmt, tax, taxCurrencyTax, Convert.ToInt64(detailRow[DTLKEY_COL]),
                        Convert.ToInt32(detailRow[SEQ_COL]), taxRate, taxAccNo, buyerRegNo, buyerTaxRegNo, supplierInvNo,
                        detailRow["TaxPermitNo"].ToString(), string.Empty, string.Empty, detailRow["Description"].ToString(),
                        sourceDtlKey, sourceDtlType);
                }
            }
            return taxTrans;
        }

        /// <summary>
        /// Rounds a running total and returns the change since the last call, so rounded parts
        /// always add up to the rounded total. Example: 0.333 three times gives 0.33, 0.34, 0.33.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal newValue = myDecimalSetting.RoundCurrency(accValue);
            decimal retValue = newValue - prevValue;
            prevValue = newValue;
            return retValue;
        }

        public TaxTrans GetRemovedTaxTrans(long docKey, DBSetting dbSetting)
        {
            string apType = "PD";
            return new TaxTrans(dbSetting, apType, docKey);
        }

        /// <summary>
        /// Keeps a linked journal entry in step with the note. It follows cancel and uncancel, and
        /// is deleted when IsJournal is turned off or the date falls before actual data start.
        /// Otherwise it is rebuilt from the details.
        /// </summary>
        protected void PostJournal(DataSet ds, string userID, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);

            if (row.RowState == DataRowState.Deleted)
            {
                object jeKey = row[JEKEY_COL, DataRowVersion.Original];
                if (jeKey != DBNull.Value)
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(jeKey));

                return;
            }

            if (row.RowState == DataRowState.Modified)
            {
                bool isCancel = Convert.TextToBoolean(row[CANCELLED_COL]);
                bool wasCancel = Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
                object jeKey = row[JEKEY_COL, DataRowVersion.Original];

                if (isCancel != wasCancel)
                {
                    if (jeKey != DBNull.Value)
                    {
                        if (isCancel)
                            jeCmd.CancelDocument(Convert.ToInt64(jeKey), userID);
                        else
                            jeCmd.UncancelDocument(Convert.ToInt64(jeKey), userID);
                    }
                    // A cancel-state change only toggles the existing entry and does not rebuild
                    // it.
                    return;
                }

                bool doPost = Convert.TextToBoolean(row[ISJOURNAL_COL]);
                bool wasPost = Convert.TextToBoolean(row[ISJOURNAL_COL, DataRowVersion.Original]);
                if (doPost != wasPost)
                {
                    if (!doPost)
                    {
                        InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(jeKey));
                        row[JEKEY_COL] = DBNull.Value;
                    }
                }
            }

            if (!Convert.TextToBoolean(row[ISJOURNAL_COL]))
                return;

            DateTime docDate = Convert.ToDateTime(row[DOCDATE_COL]);
            if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0)
            {
                if (row[JEKEY_COL] != DBNull.Value)
                {
                    InternalJournalEntryCommandHelper.DeleteByDocKey(jeCmd, Convert.ToInt64(row[JEKEY_COL]));
                    row[JEKEY_COL] = DBNull.Value;
                }
                return;
            }

            JournalEntry je = null;
            if (row[JEKEY_COL] == DBNull.Value)
            {
                je = jeCmd.AddNew();
                row[JEKEY_COL] = je.DocKey;
            }
            else
            {
                je = jeCmd.Edit(Convert.ToInt64(row[JEKEY_COL]));
                je.ClearDetails();
            }

            TaxType taxTypeCmd = TaxType.Create(dbSetting);
            string creditorCode = row[CREDITORCODE_COL].ToString();
            string description = row["Description"].ToString();
            bool inclusiveTax = Convert.TextToBoolean(row[INCLUSIVETAX_COL]);
            // Net total calculation is suspended while pairs are added, then restored before
            // saving.
            je.DisableCalculateNetTotal();
            DataTable detailTable = ds.Tables[APDNDTL_TABLE];
            foreach (DataRow dRow in detailTable.Rows)
            {
                if (dRow.RowState != DataRowState.Deleted)
                {
                    string accNo = dRow[ACCNO_COL].ToString();
                    string taxType = dRow[TAXTYPE_COL].ToString();
                    decimal amount = Convert.ToDecimal(dRow[AMOUNT_COL]);
                    decimal dtlTax = Convert.ToDecimal(dRow["Tax"]);

                    TaxSupplyPurchase supplyPurchase;
                    if (dRow[SUPPLYPURCHASE_COL].ToString() == "S")
                        supplyPurchase = TaxSupplyPurchase.Supply;
                    else
                        supplyPurchase = TaxSupplyPurchase.Purchase;

                    JournalEntryDetail je2Row = je.AddDetail();
                    je2Row.AccNo = accNo;
                    je2Row.ToAccountRate = Convert.ToDecimal(dRow[TOACCOUNTRATE_COL]);
                    je2Row.Description = dRow["Description"].ToString();
                    je2Row.ProjNo = Convert.ToDBString(dRow[PROJNO_COL]);
                    je2Row.DeptNo = Convert.ToDBString(dRow[DEPTNO_COL]);
                    if (amount >= 0m)
                        je2Row.DR = amount;
                    else
                        je2Row.CR = -amount;
                    je2Row.SupplyPurchase = supplyPurchase;
                    je2Row.TaxType = Convert.ToDBString(dRow[TAXTYPE_COL]);
                    je2Row.TaxRate = Convert.ToDecimal(dRow[TAXRATE_COL]);
                    if (Convert.ToDecimal(dRow["TaxableAmt"]) >= 0m)
                        je2Row.TaxableDR = Convert.ToDecimal(dRow["TaxableAmt"]);
                    else
                        je2Row.TaxableCR = -Convert.ToDecimal(dRow["TaxableAmt"]);
                    je2Row.TaxAdjustment = Convert.ToDecimal(dRow["TaxAdjustment"]);

                    JournalEntryDetail je2Row2 = je.AddDetail();
                    je2Row2.AccNo = creditorCode;
                    je2Row2.ToAccountRate = 1;
                    je2Row2.Description = description;
                    je2Row2.ProjNo = Convert.ToDBString(dRow[PROJNO_COL]);
                    je2Row2.DeptNo = Convert.ToDBString(dRow[DEPTNO_COL]);
                    // The creditor line takes the amount plus tax when tax is exclusive. Example:
                    // 100 with tax 6 credits 106, or 100 when tax is inclusive.
                    if (amount >= 0m)
                        je2Row2.CR = inclusiveTax ? amount : amount + dtlTax;
                    else
                        je2Row2.DR = inclusiveTax ? -amount : -(amount + dtlTax);
                    je2Row2.SupplyPurchase = supplyPurchase;
                    je2Row2.TaxType = DBNull.Value;
                }
            }

            je.DocNo = row[DOCNO_COL].ToString();
            je.DocDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
            je.TaxDate = Convert.ToDBDateTime(row[TAXDATE_COL]);
            je.CurrencyCode = row[CURRENCYCODE_COL].ToString();
            je.CurrencyRate = Convert.ToDecimal(row[CURRENCYRATE_COL]);
            je.JournalType = row[JOURNALTYPE_COL].ToString();
            je.InclusiveTax = inclusiveTax;
            je.Description = "Posted from A/P Debit Note";
            je.SourceType = "PD";
            je.SourceKey = Convert.ToInt64(row["DocKey"]);
            je.RoundingMethod = (DocumentRoundingMethod)row[ROUNDINGMETHOD_COL];
            je.EnableCalculateNetTotal();
            je.Save(userID);

            // The rebuild saves the entry uncancelled, so the note's cancelled state is applied
            // again afterwards.
            if (Convert.TextToBoolean(row[CANCELLED_COL]) && !je.Cancelled)
                je.CancelDocument(userID);
        }

        private ColumnType GetType(UDFType type)
        {
            if (type == UDFType.Date)
                return ColumnType.DATE;
            else if (type == UDFType.Numeric)
                return ColumnType.MONEY;
            else if (type == UDFType.Memo)
                return ColumnType.String;
            else if (type == UDFType.CheckBox)
                return ColumnType.CHECKBOX;
            return ColumnType.TEXT;
        }

        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            DataRow row = ds.Tables[APDN_TABLE].Rows[0];
            // Notes created from another source are not audited here. Deleted rows are read
            // through Original because Current throws for them.
            if (row[SOURCETYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
                return;
            EventType eventType;

            if (row.RowState == DataRowState.Added)
                eventType = EventType.NEW;
            else if (row.RowState == DataRowState.Deleted)
                eventType = EventType.DELETE;
            else
                eventType = EventType.EDIT;

            if (row.RowState == DataRowState.Modified)
            {
                bool nowCancelled = Convert.TextToBoolean(row[CANCELLED_COL]);
                bool wasCancelled = Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
                if (nowCancelled != wasCancelled)
                    eventType = nowCancelled ? EventType.CANCEL : EventType.UNCANCEL;
            }

            AuditColumnMap masterAuditMap = new AuditColumnMap(Localizer.GetString(APDNString.APDebitNote), ds.Tables[APDN_TABLE]);
            masterAuditMap.AddColumn(GLTRXID_COL, Localizer.GetString(APDNString.GLTransactionID), ColumnType.TEXT);
            masterAuditMap.AddColumn(DOCNO_COL, Localizer.GetString(APDNString.DNNo), ColumnType.TEXT);
            masterAuditMap.AddColumn(CREDITORCODE_COL, Localizer.GetString(APDNString.Creditor), ColumnType.TEXT);
            masterAuditMap.AddColumn(JOURNALTYPE_COL, Localizer.GetString(APDNString.JournalType), ColumnType.TEXT);
            masterAuditMap.AddColumn(DNTYPE_COL, Localizer.GetString(APDNString.DNType), ColumnType.TEXT);
            masterAuditMap.AddColumn(REF_COL, Localizer.GetString(APDNString.Ref), ColumnType.TEXT);
            masterAuditMap.AddColumn(DOCDATE_COL, Localizer.GetString(APDNString.Date), ColumnType.DATE);
            masterAuditMap.AddColumn(DOCDATE2_COL, Localizer.GetString(APDNString.Date2), ColumnType.DATE);
            masterAuditMap.AddColumn(TAXDATE_COL, Localizer.GetString(APDNString.TaxDate), ColumnType.DATE);
            masterAuditMap.AddColumn(DISPLAYTERM_COL, Localizer.GetString(APDNString.CreditTerm), ColumnType.TEXT);
            masterAuditMap.AddColumn(DESCRIPTION_COL, Localizer.GetString(APDNString.Description), ColumnType.TEXT);
            masterAuditMap.AddColumn(PURCHASEAGENT_COL, Localizer.GetString(APDNString.Agent), ColumnType.TEXT);
            masterAuditMap.AddColumn(CURRENCYRATE_COL, Localizer.GetString(APDNString.CurrencyRate), ColumnType.RATE);
            masterAuditMap.AddColumn(ISJOURNAL_COL, Localizer.GetString(APDNString.IsJournal), ColumnType.CHECKBOX);
            masterAuditMap.AddColumn(TOTAXCURRENCYRATE_COL, Localizer.GetString(APDNString.ToTaxCurrencyRate), ColumnType.RATE);
            masterAuditMap.AddColumn(ROUNDINGMETHOD_COL, Localizer.GetString(APDNString.RoundingMethod), ColumnType.String);


            UDFColumn[] udfList = new UDFUtil(dbSetting).GetUDF(APDN_TABLE);
            for (int i = 0; i < udfList.Length; i++)
            {
                // Label and formula UDFs hold no stored value, so they are left out of the audit.
                if (udfList[i].Type != UDFType.Label && udfList[i].Type != UDFType.Formula && udfList[i].Type != UDFType.StaticFormula)
                    masterAuditMap.AddColumn(udfList[i].FieldName, udfList[i].Caption, GetType(udfList[i].Type));
            }

            AuditColumnMap detailAuditMap = new AuditColumnMap(Localizer.GetString(APDNString.Detail), ds.Tables[APDNDTL_TABLE]);
            detailAuditMap.AddColumn(ACCNO_COL, Localizer.GetString(APDNString.DebitAC), ColumnType.TEXT);
            detailAuditMap.AddColumn(TOACCOUNTRATE_COL, Localizer.GetString(APDNString.ToAccRate), ColumnType.RATE);
            detailAuditMap.AddColumn(DESCRIPTION_COL, Localizer.GetString(APDNString.Description), ColumnType.TEXT);
            detailAuditMap.AddColumn(PROJNO_COL, Localizer.GetString(APDNString.ProjNo), ColumnType.TEXT);
            detailAuditMap.AddColumn(DEPTNO_COL, Localizer.GetString(APDNString.DeptNo), ColumnType.TEXT);
            detailAuditMap.AddColumn(TAXTYPE_COL, Localizer.GetString(APDNString.TaxType), ColumnType.TEXT);
            detailAuditMap.AddColumn(TAXRATE_COL, Localizer.GetString(APDNString.TaxRate), ColumnType.TAXRATE);
            detailAuditMap.AddColumn(SUPPLYPURCHASE_COL, Localizer.GetString(APDNString.SupplyPurchase), ColumnType.TEXT);
            detailAuditMap.AddColumn("Tax", Localizer.GetString(APDNString.Tax), ColumnType.MONEY);
            detailAuditMap.AddColumn(AMOUNT_COL, Localizer.GetString(APDNString.Amount), ColumnType.MONEY);
            detailAuditMap.AddColumn("TaxAdjustment", Localizer.GetString(APDNString.TaxAdjustment), ColumnType.MONEY);
            detailAuditMap.AddColumn("LocalTaxAdjustment", Localizer.GetString(APDNString.LocalTaxAdjustment), ColumnType.MONEY);

            DocumentAuditTrail dat = new DocumentAuditTrail(dbSetting, "PD");
            dat.PostAuditLog(masterAuditMap, detailAuditMap, dbSetting, eventType);

            if (row[SOURCETYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
            {
                if (row[SOURCEKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
                {
                    string difference = "";
                    dat.BuildAuditLog(masterAuditMap, detailAuditMap, eventType, ref difference);

                    long key;
                    if (row.RowState == DataRowState.Deleted)
                        key = Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
                    else
                        key = Convert.ToInt64(row["DocKey"]);

                    string comment = "";
                    if (eventType == EventType.NEW)
                    {
                        comment = Localizer.GetString(APDNString.CreateNewAPDN, myUserAuthentication.LoginUserID, row[DOCNO_COL].ToString());
                        Activity.Log(dbSetting, "PD", key, 0, comment, difference);
                    }
                    else if (eventType == EventType.EDIT)
                    {
                        // Edits are logged to the activity stream only when some audited value
                        // changed.
                        if (difference.Length > 0)
                        {
                            comment = Localizer.GetString(APDNString.UpdatedAPDN, myUserAuthentication.LoginUserID, row[DOCNO_COL, DataRowVersion.Original].ToString());
                            Activity.Log(dbSetting, "PD", key, 0, comment, difference);
                        }
                    }
                    else if (eventType == EventType.DELETE)
                    {
                        comment = Localizer.GetString(APDNString.DeleteAPDN, myUserAuthentication.LoginUserID, row[DOCNO_COL, DataRowVersion.Original].ToString());
                        Activity.Log(dbSetting, "PD", key, 0, comment, difference);
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling and uncancelling go through SaveAPDN, so every integrity rule, posting and
        /// log applies.
        /// </summary>
        public void CancelAPDN(long docKey, string userID)
        {
            APDNEntity aDN = GetAPDN(docKey);
            aDN.APDNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(true);
            SaveAPDN(aDN, userID);
        }

        public void CancelAPDN(string docNo, string userID)
        {
            CancelAPDN(GetDocKey(docNo), userID);
        }

        public void CancelAPDN(string supplierDNNo, string creditorCode, string userID)
        {
            CancelAPDN(GetDocKey(supplierDNNo, creditorCode), userID);
        }

        public void UncancelAPDN(long docKey, string userID)
        {
            APDNEntity aDN = GetAPDN(docKey);
            aDN.APDNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
            SaveAPDN(aDN, userID);
        }

        public void UncancelAPDN(string docNo, string userID)
        {
            UncancelAPDN(GetDocKey(docNo), userID);
        }

        public void UncancelAPDN(string supplierDNNo, string creditorCode, string userID)
        {
            UncancelAPDN(GetDocKey(supplierDNNo, creditorCode), userID);
        }

        /// <summary>
        /// Deletes each key independently and collects failures to throw together at the end.
        /// AbortException is skipped silently.
        /// </summary>
        public void DeleteAPDNs(long[] docKey)
        {
            if (docKey == null)
            {
                throw new ArgumentNullException("docKey");
            }

            DeleteAPDNException errorMessage = new DeleteAPDNException();
            for (int i = 0; i < docKey.Length; i++)
            {
                try
                {
                    DeleteAPDN(docKey[i]);
                }
                catch (ContextException.AbortException)
                {
                }
                catch (Exception ex)
                {
                    errorMessage.SetError(docKey[i], ex);
                }
            }
            if (errorMessage.Error.Count > 0)
            {
                throw errorMessage;
            }
        }

        /// <summary>
        /// Only SQL servers are supported. Fiscal periods and settings are loaded once here and
        /// read by the posting methods.
        /// </summary>
        public static APDNDataAccess Create(DBSetting dbSetting)
        {
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    {
                        SqlAPDNDataAccess dataAccess = new SqlAPDNDataAccess(dbSetting);
                        dataAccess.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
                        dataAccess.FiscalYearStartPeriod = dataAccess.myFiscalYear.FiscalYearStartPeriod;
                        dataAccess.ActualDataStartPeriod = dataAccess.myFiscalYear.ActualDataStartPeriod;
                        dataAccess.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
                        dataAccess.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                        dataAccess.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
                        return dataAccess;
                    }
                default:
                    throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
            }
        }
    }
}
