/*
 * Holds the database-neutral part of the accounts-receivable debit-note data layer: column names,
 * defaults for a new note, checks run at save time, and the postings built from a saved note. A
 * subclass returned by Create does the loading, saving and lookups behind the abstract members.
 * The helpers here work on a DataSet whose ARDN table holds the header in row 0 and whose ARDNDTL
 * table holds the detail lines. Create fills the settings and period fields that CheckIntegrity,
 * PostGL, PostTaxTrans and PostJournal read. Most posting helpers branch on the header row's state
 * and read Original row versions, so they give meaningful results only before the DataSet's
 * changes are accepted.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.ARDN.Exceptions;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
  /// <summary>
  /// Base class to manipulate ARDN Data Access Layer
  /// </summary>
  public abstract class ARDNDataAccess
  {
    #region Internal Member
    /// <summary>
    /// Start of the current fiscal year, copied from the fiscal year by Create. PostGL compares
    /// document and tax dates with it to decide whether unposted lines go to opening balances. Its
    /// period number also selects the opening-balance command.
    /// </summary>
    internal Period FiscalYearStartPeriod;
    /// <summary>
    /// First date for which real transactions are kept, copied by Create. Dates on or after it get
    /// GL, tax and journal postings. Earlier dates get only opening-balance postings, and any tax
    /// transaction or journal entry they had is removed.
    /// </summary>
    internal Period ActualDataStartPeriod;
    internal FiscalYear myFiscalYear;
    internal GeneralSetting myGeneralSetting;
    internal DecimalSetting myDecimalSetting;
    internal UserAuthentication myUserAuthentication;
    /// <summary>
    /// When true, PostGL leaves GL postings alone (it neither removes nor saves them) but still
    /// writes opening balances, and PostGLTrxIDTrash does nothing. It is false unless set
    /// elsewhere.
    /// </summary>
    internal bool YearEndClosing = false;
    #endregion
    
    #region Column & Table Name
    #region ARDN

    /// <summary>
    /// Table names used to look up ds.Tables. Every helper below reads the header from Rows[0] of
    /// the ARDN table.
    /// </summary>
    public const string ARDN_TABLE = "ARDN";
    public const string ARDNDTL_TABLE = "ARDNDTL";

    #region ARDN
    /// <summary>
    /// Header column names. Several share their string with a detail constant below, so either
    /// constant reads the same column on a row of either table.
    /// </summary>
    public const string DOCKEY_COL = "DocKey";
    public const string DOCNO_COL = "DocNo";
    public const string DEBTORCODE_COL = "DebtorCode";
    public const string JOURNALTYPE_COL = "JournalType";
    public const string DNTYPE_COL = "DNType";
    public const string REF_COL = "Ref";
    public const string DOCDATE_COL = "DocDate";
    public const string TAXDATE_COL = "TaxDate";
    public const string DISPLAYTERM_COL = "DisplayTerm";
    public const string DUEDATE_COL = "DueDate";
    public const string DESCRIPTION_COL = "Description";
    public const string SALESAGENT_COL = "SalesAgent";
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
    public const string TAXDOCNO_COL = "TaxDocNo";
    public const string OURIVNO_COL = "OurInvoiceNo";
    public const string REASON_COL = "Reason";
    public const string INCLUSIVETAX_COL = "InclusiveTax";
    public const string TAXABLEAMT_COL = "TaxableAmt";
    public const string LOCALTAXABLEAMT_COL = "LocalTaxableAmt";
    public const string TAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
    public const string GLTRXID_COL = "GLTrxID";
    public const string ROUNDINGMETHOD_COL = "RoundingMethod";
    #endregion

    #region ARDNDTL
    /// <summary>
    /// DTLDOCKEY_COL, DTLDESCRIPTION_COL, DTLTAX_COL and others repeat header column strings.
    /// CheckIntegrity relies on this when it reads TAX_COL from detail rows, because both constants
    /// resolve to "Tax".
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
    public const string KNOCKOFFAMOUNT_COL = "KnockOffAmount";
    public const string DTLTAXABLEAMT_COL = "TaxableAmt";
    public const string DTLLOCALTAXABLEAMT_COL = "LocalTaxableAmt";
    public const string DTLTAXCURRENCYTAXABLEAMT_COL = "TaxCurrencyTaxableAmt";
    public const string SUBTOTAL_COL = "SubTotal";
    public const string LOCALSUBTOTAL_COL = "LocalSubTotal";
    public const string SOURCEDTLKEY_COL = "SourceDtlKey";
    public const string SOURCEDTLTYPE_COL = "SourceDtlType";
    public const string SUPPLYPURCHASE_COL = "SupplyPurchase";
    #endregion

    #endregion

    #endregion
    
    #region ARDN
    /// <summary>
    /// Members the concrete data layer must supply. CancelARDN, UncancelARDN and DeleteARDNs below
    /// are built only from GetARDN, SaveARDN, DeleteARDN and GetDocKey.
    /// </summary>
    public abstract ARDNEntity NewARDN();
    public abstract ARDNEntity GetARDN(Int64 docKey);
    internal abstract void YearEndPostOBTrans(ARDNEntity aDN, DateTime endDate);
    public abstract void SaveARDN(ARDNEntity aDN, string userID);
    public abstract void DeleteARDN(Int64 docKey);
    public abstract DataTable LoadARDNData(string[] columns, SearchCriteria criteria);
    public abstract DataTable LoadARDNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria);
    public abstract DataTable LoadPayments(Int64 docKey);
    public abstract DataTable LoadBadDebtRecoverys(Int64 docKey);
    public abstract ARDNDebtorData GetDebtorData(string accNo, DateTime docDate);
    public abstract decimal GetOutstanding(string docNo);

    /// <summary>
    /// GetDebtorCurrencyCode is what CheckIntegrity and CheckCurrencyRate use to make the note's
    /// currency match its debtor's. GetAccCurrency must return a table keyed on account number,
    /// because CheckToAccountRate calls Rows.Find with an account number, and
    /// DataRowCollection.Find needs a primary key.
    /// </summary>
    protected abstract string GetDebtorCurrencyCode(string accNo);
    protected abstract DataTable GetAccCurrency(DBSetting dbSetting);
    protected abstract string GetDebtorCompanyName(string accNo);
    public abstract ARDNEntity GetARDN(string docNo);
    public abstract void DeleteARDN(string docNo);
    protected abstract Int64 GetDocKey(string docNo);

    public abstract GLTrans GetGLTrans(ARDNEntity dn);
    /// <summary>
    /// Get the default value for Tax Doc. No. for AR DN
    /// </summary>
    public abstract string GetDefaultTaxDocNo(DBSetting dbSetting);

    public abstract void CheckChangeTaxTrans(ARDNEntity aDN);
    public abstract TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode);
    /// <summary>
    /// Raised through DoConfirmChangeTaxTransFormEvent so a caller can ask whether to go ahead with
    /// a change to tax transactions.
    /// </summary>
    public event ConfirmChangeTaxTransFormEventHandler ConfirmChangeTaxTransFormEvent;

    /// <summary>
    /// With a handler attached, the handler's answer is returned. With no handler, the bypass flag
    /// decides: false throws UnableToUpdateTaxTransException and true returns true, so the change
    /// goes ahead without asking.
    /// </summary>
    protected bool DoConfirmChangeTaxTransFormEvent(DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity)
    {
      if (ConfirmChangeTaxTransFormEvent != null)
        return ConfirmChangeTaxTransFormEvent(dbSetting, table, taxTransSeverity);
      else
      {
        if (!myAllowByPassTaxTransSeverity)
          throw new UnableToUpdateTaxTransException();
        return true;
      }
    }

    /// <summary>
    /// Backing field for AllowByPassTaxTransSeverity. It matters only when no confirmation handler
    /// is attached.
    /// </summary>
    protected bool myAllowByPassTaxTransSeverity = false;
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
    /// Appends the single header row a new note starts with. Numeric totals start at zero and rates
    /// at 1, so a blank note already balances against an empty detail table in CheckIntegrity.
    /// DocNo and TaxDocNo hold the "&lt;&lt;New&gt;&gt;" placeholder that EndUpdate looks for.
    /// </summary>
    protected void AddNewRecord(DataSet ds, DBSetting dbSetting)
    {
      DataTable table = ds.Tables[ARDN_TABLE];
      DataRow row = table.NewRow();
      DBRegistry registry = DBRegistry.Create(dbSetting);

      // The document key is taken from the registry's global unique key counter at the moment the
      // row is created, not at save time.
      row[DOCKEY_COL] = registry.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
      row[DOCNO_COL] = "<<New>>";
      row[DEBTORCODE_COL] = "";
      row[JOURNALTYPE_COL] = "";

      // A registry option lets new notes open with DateTime.MaxValue as an empty-date marker for
      // document, aging and due dates. Otherwise all three start at the application's system date.
      if (registry.GetBoolean(new RegistryID.EmptyDateInGRPNewDocument()))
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
      // Rate 1 suits a local-currency note. CheckIntegrity rejects any other rate when the
      // currency is local, and rejects rates of zero or less for every currency.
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
      // Flags are stored as text through BooleanToText and read back everywhere with
      // TextToBoolean, so the two must stay paired.
      row[CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(false);
      row[ISJOURNAL_COL] = CYDETOR.Data.Convert.BooleanToText(false);
      row[LASTMODIFIED_COL] = DateTime.Now;
      row[LASTMODIFIEDUSERID_COL] = "";
      row[CREATEDTIMESTAMP_COL] = DateTime.Now;
      row[CREATEDUSERID_COL] = "";
      // The description is pre-filled from the last saved debit-note description kept in the
      // registry.
      row[DESCRIPTION_COL] = registry.GetString(new RegistryID.LastSavedDescriptionID.ARDebitNoteDescriptionID());
      row[TAXDOCNO_COL] = "<<New>>";	
      row[INCLUSIVETAX_COL] = CYDETOR.Data.Convert.BooleanToText(false);
      row[TAXABLEAMT_COL] = 0;
      row[LOCALTAXABLEAMT_COL] = 0;
      row[TAXCURRENCYTAXABLEAMT_COL] = 0;
      // The rounding method comes from the registry default, passed through
      // GetLatestRoundingMethod before it is stored as the row's value.
      row[ROUNDINGMETHOD_COL] = TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));

      table.Rows.Add(row);
    }

    /// <summary>
    /// Stamps audit fields and assigns the real document number just before saving. It returns at
    /// once when the DataSet has no changes, so an unchanged note keeps its timestamps and uses no
    /// number.
    /// </summary>
    protected void EndUpdate(DataSet ds, string userID, string docnoFormat, DBSetting dbSetting)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];

      if (!ds.HasChanges())
        return;
      
      DateTime serverDateTime = dbSetting.GetServerTime();

      // Creator and creation time are set only on Added rows. They take server time rather than
      // the DateTime.Now placed in them by AddNewRecord.
      if (row.RowState == DataRowState.Added)
      {
        row[CREATEDTIMESTAMP_COL] = serverDateTime;
        row[CREATEDUSERID_COL] = userID;
      }
      
      // The case-insensitive match on the placeholder means a note is numbered only on its first
      // save. Journal notes draw from the "JE" number sequence and other notes from "DN". The
      // number is formatted with docnoFormat and the document date.
      if (String.Compare(row[DOCNO_COL].ToString(), "<<New>>", true) == 0)
      {
        Document.Document document = Document.Document.CreateDocument(dbSetting);

        bool journal = CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL]);
        string prefixConfigFieldName = null;
        if (journal)
          prefixConfigFieldName = "JE";
        else
          prefixConfigFieldName = "DN";

        row[DOCNO_COL] = document.IncreaseNextNumber(prefixConfigFieldName, docnoFormat, System.Convert.ToDateTime(row[DOCDATE_COL]));
      }

      row[LASTMODIFIED_COL] = serverDateTime;
      row[LASTMODIFIEDUSERID_COL] = userID;

    

      // A blank registry tax base currency falls back to the local currency. CheckIntegrity,
      // PostGL, PostTaxTrans and GetTaxTrans resolve it the same way.
      string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

      // TaxDate is kept only when the tax base is MYR and it differs from DocDate. Otherwise it is
      // set to DBNull, and every reader treats null as "same as DocDate". For example, a tax date
      // equal to the document date is cleared, while a later tax date survives.
      if (taxBaseCurrencyCode != "MYR" || (row[TAXDATE_COL] != System.DBNull.Value && System.Convert.ToDateTime(row[DOCDATE_COL]).CompareTo(System.Convert.ToDateTime(row[TAXDATE_COL])) == 0))
        row[TAXDATE_COL] = System.DBNull.Value;
      
    }


    /// <summary>
    /// Validates the header row and then the details, throwing an AppException with a localized
    /// message ending in " (ARDN[docKey])" at the first rule broken. The order is: required header
    /// fields, currency and tax rates, per-line rules, total reconciliation, locks once payments
    /// exist, locks on revalued notes, deferred tax accounts, and bad-debt locks.
    /// </summary>
    protected void CheckIntegrity(DataSet ds, DBSetting dbSetting)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL]);
      // A null TaxDate means the tax date equals the document date, matching how EndUpdate clears
      // it.
      DateTime taxDate = (row[TAXDATE_COL] == System.DBNull.Value) ? System.Convert.ToDateTime(row[DOCDATE_COL]) : System.Convert.ToDateTime(row[TAXDATE_COL]);

      // True when the document date is on or after the actual data start. Only then is a line with
      // an amount but no account rejected.
      bool supporterTransactionDataFeatureUse = (docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0);

      string recordPosition = " (ARDN[" + row["DocKey"].ToString() + "])";

      if (row[DOCNO_COL].ToString().Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyDocNo, (object)recordPosition));

      if (row[DEBTORCODE_COL].ToString().Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyDebtorCode, (object)recordPosition));

      if (row[JOURNALTYPE_COL].ToString().Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyJournalType, (object)recordPosition));

      if (row[DISPLAYTERM_COL].ToString().Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyDisplayTerm, (object)recordPosition));

      string currCode = row[CURRENCYCODE_COL].ToString();

      if (currCode.Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyCurrencyCode, (object)recordPosition));

      // The note's currency must be exactly the debtor's currency code. There is no conversion
      // between the two.
      string currCodeInDebtor = GetDebtorCurrencyCode(row[DEBTORCODE_COL].ToString());

      if (currCode != currCodeInDebtor)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CurrencyCodeMustFollowDebtorCurrency, (object)recordPosition));

      decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(row[CURRENCYRATE_COL]);

      if (currencyRate <= 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CurrencyRateSmallerEqualZero, (object)recordPosition));

      // A note in local currency must carry a currency rate of exactly 1. CheckCurrencyRate forces
      // this instead of rejecting it.
      if (currCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CurrencyRateNotEqualToOne, (object)recordPosition));

      decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);

      DBRegistry registry = DBRegistry.Create(dbSetting);

      // With the tax base in local currency, the to-tax rate must equal the currency rate unless
      // the AllowDifferentGSTCurrencyRate registry option is on. For example, a rate of 4.0 with a
      // to-tax rate of 4.1 fails when the option is off.
      string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

      //US010693 -to allow different currency rate
      if (taxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && !registry.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.ToTaxCurrencyRateNotEqualToCurrencyRate, (object)recordPosition));

      // When the tax base currency equals the note's own currency, no conversion to tax currency
      // is needed, so the rate must be 1.
      if (taxBaseCurrencyCode == currCode && toTaxCurrencyRate != 1)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.ToTaxCurrencyRateNotEqualToOne, (object)recordPosition));

      if (toTaxCurrencyRate <= 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.ToTaxCurrencyRateSmallerEqualZero, (object)recordPosition));

      bool accountCurrencyIsLocalCurrency = (currCode == myGeneralSetting.LocalCurrencyCode);
      
      // Stays true unless the tax base is MYR and ApplyMalaysiaGSTLogicOption is 0. In that case
      // the registry GST start string is read as yyyyMMdd, but only year and month are used and
      // the day is forced to 1. So any tax date in the start month counts as after the start. A
      // blank string falls back to a built-in default.
      bool isAfterGSTStartDate = true;

      if (taxBaseCurrencyCode == "MYR")
      {
        DBRegistry dbReg = DBRegistry.Create(dbSetting);
        if (dbReg.GetInt32(new TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
        {
          string gstStartDate = dbReg.GetString(new TelroNex.RegistryID.Misc.GSTStartDate());
          if (gstStartDate == "")
          {
            DateTime dt = new DateTime(2015, 4, 1);
            gstStartDate = dt.ToString("yyyyMMdd");
          }
          DateTime GSTStartDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
          isAfterGSTStartDate = taxDate.CompareTo(GSTStartDate) >= 0;
        }
      }

      // Running sums of line tax, local tax and knock-off amounts over lines that are not deleted.
      // They are compared with the header totals after the loop.
      decimal totalTax = 0, totalLocalTax = 0, totalPaymentAmt = 0;

      DataTable detailTable = ds.Tables[ARDNDTL_TABLE];
      

      foreach (DataRow dtlRow in detailTable.Rows)
      {
        // A deleted line is judged by its Original knock-off amount. A line that already has
        // payments knocked off against it cannot be removed.
        if (dtlRow.RowState == DataRowState.Deleted)
        {
          if (CYDETOR.Data.Convert.ToDecimal(dtlRow[KNOCKOFFAMOUNT_COL, DataRowVersion.Original]) > 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableDeleteDtlHasKOAmt, (object)recordPosition));
        }
        else
        {
          string accNo = dtlRow[ACCNO_COL].ToString();
          string taxType = dtlRow[TAXTYPE_COL].ToString();
          decimal tOAccountRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]);
          decimal amount = CYDETOR.Data.Convert.ToDecimal(dtlRow[AMOUNT_COL]);
          decimal tax = CYDETOR.Data.Convert.ToDecimal(dtlRow[DTLTAX_COL]);
          decimal localTax = CYDETOR.Data.Convert.ToDecimal(dtlRow[DTLLOCALTAX_COL]);
          decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(dtlRow[KNOCKOFFAMOUNT_COL]);
          decimal taxAdjustment = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxAdjustment"]);
          decimal localTaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dtlRow["LocalTaxAdjustment"]);

          // Knock-off amounts may be zero but never negative. The message key mentions
          // "SmallerEqual" while the test is strictly below zero.
          if (knockOffAmount < 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.KOAmtDtlSmallerEqualZero, (object)recordPosition));
          // Once a line has a knock-off amount, its project and department are fixed. Payments
          // were matched against those values.
          if (knockOffAmount > 0 && dtlRow.RowState == DataRowState.Modified)
          {
            if (!dtlRow[PROJNO_COL].Equals(dtlRow[PROJNO_COL, DataRowVersion.Original]))
              throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeProjNoDtlHasKOAmt, (object)recordPosition));

            if (!dtlRow[DEPTNO_COL].Equals(dtlRow[DEPTNO_COL, DataRowVersion.Original]))
              throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeDeptNoDtlHasKOAmt, (object)recordPosition));
          }

          if (supporterTransactionDataFeatureUse && accNo.Length <= 0 && amount != 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableSetAmtForDtlAccNoEmpty, (object)recordPosition));

          // Any line with an account needs a positive rate into that account's currency.
          // CheckToAccountRate may already have adjusted this value.
          if (accNo.Length > 0 && tOAccountRate <= 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.ToAccountRateSmallerEqualZeroInDtl, (object)recordPosition));

          // Tax, tax adjustment and local tax adjustment all need a tax type on the line. A line
          // with no tax type must have zero in all three.
          if (taxType.Length == 0 && tax != 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableSetTaxWithoutTaxTypeInDtl, (object)recordPosition));

          if (taxType.Length == 0 && taxAdjustment != 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableSetTaxAdjustmentWithoutTaxTypeInDtl, (object)recordPosition));

          if (taxType.Length == 0 && localTaxAdjustment != 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl, (object)recordPosition));

          //TAXTYPE-BEGIN
          bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
          // A tax type becomes compulsory only when both registry flags are on, the tax date is
          // after the GST start, and the line has a nonzero amount. Both flags are read again for
          // each line.
          bool mustSpecifyTaxType = registry.GetBoolean(new RegistryID.Misc.MustSpecifyTaxType());
          if ((useTaxType && mustSpecifyTaxType) && isAfterGSTStartDate && taxType.Length == 0 && amount != 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.TaxTypeMustSelected, (object)recordPosition));
          //TAXTYPE-END

          totalTax += tax;
          totalLocalTax += localTax;
          totalPaymentAmt += knockOffAmount;

        }
      }

      // The second pass uses a DataView sorted by Seq. Its default row filter shows current rows
      // only, so deleted lines are skipped. No line's knock-off may exceed its net amount, or
      // ARDNKnockOffOverFlowException is thrown.
      DataView detailView = new DataView(detailTable);
      detailView.Sort = SEQ_COL;

      Int32 recordCount = detailView.Count;
      decimal totalNetAmount = 0, totalLocalNetAmount = 0;

      for (int i = 0; i < recordCount; i++)
      {
        decimal netAmount = CYDETOR.Data.Convert.ToDecimal(detailView[i][NETAMOUNT_COL]);
        decimal localNetAmount = CYDETOR.Data.Convert.ToDecimal(detailView[i][LOCALNETAMOUNT_COL]);

        if (CYDETOR.Data.Convert.ToDecimal(detailView[i][KNOCKOFFAMOUNT_COL]) > netAmount)
          throw new ARDNKnockOffOverFlowException();

        totalNetAmount += netAmount;
        totalLocalNetAmount += localNetAmount;
      }

      // Header totals must equal the line sums exactly. For example, lines with net 106 and 53 and
      // tax 6 and 3 need NetTotal 159, Tax 9 and Total2 150. Local totals are checked the same
      // way, and PaymentAmt must equal the sum of knock-offs.
      decimal netTotal = CYDETOR.Data.Convert.ToDecimal(row[NETTOTAL_COL]);

      if (netTotal != totalNetAmount)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.NetTotalShouldBeCorrect, totalNetAmount, (object)recordPosition));

      if (CYDETOR.Data.Convert.ToDecimal(row[TAX_COL]) != totalTax)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.TaxShouldBeCorrect, totalTax, (object)recordPosition));

      decimal total2 = CYDETOR.Data.Convert.ToDecimal(row[TOTAL2_COL]);
      decimal total = totalNetAmount - totalTax;

      if (total2 != total)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.TotalShouldBeCorrect, total, (object)recordPosition));

      if (CYDETOR.Data.Convert.ToDecimal(row[LOCALNETTOTAL_COL]) != totalLocalNetAmount)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.LocalNetTotalShouldBeCorrect, totalLocalNetAmount, (object)recordPosition));

      if (CYDETOR.Data.Convert.ToDecimal(row[LOCALTAX_COL]) != totalLocalTax)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.LocalTaxShouldBeCorrect, totalLocalTax, (object)recordPosition));

      decimal localTotal2 = CYDETOR.Data.Convert.ToDecimal(row[LOCALTOTAL2_COL]);
      decimal localTotal = totalLocalNetAmount - totalLocalTax;

      if (localTotal2 != localTotal)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.LocalTotalShouldBeCorrect, localTotal, (object)recordPosition));

      if (CYDETOR.Data.Convert.ToDecimal(row[PAYMENTAMT_COL]) != totalPaymentAmt)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.PaymentAmtShouldBeCorrect, totalPaymentAmt, (object)recordPosition));
      
      // After any payment is knocked off, an edited note cannot change debtor, currency or
      // currency rate, since the payments were matched on those values.
      if (totalPaymentAmt > 0 && row.RowState == DataRowState.Modified)
      {
        if (!row[DEBTORCODE_COL].Equals(row[DEBTORCODE_COL, DataRowVersion.Original]))
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeDebtorWhenHasPayment, (object)recordPosition));

        if (!row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original]))
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeCurrCodeWhenHasPayment, (object)recordPosition));

        if (!row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeCurrencyRateWhenHasPayment, (object)recordPosition));
      }

      if (CYDETOR.Data.Convert.ToDecimal(row[LOCALPAYMENTAMT_COL]) < 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.LocalPaymentAmtSmallerThanZero, (object)recordPosition));

      // Outstanding must be net total minus knocked-off payments. For example, NetTotal 159 with
      // knock-offs of 50 needs Outstanding 109.
      decimal outstanding = CYDETOR.Data.Convert.ToDecimal(row[OUTSTANDING_COL]);
      decimal calcOutstanding = netTotal - totalPaymentAmt;

      if (outstanding != calcOutstanding)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.OutstandingShouldBeCorrect, calcOutstanding, (object)recordPosition));
      
      bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);

      // A note that carries payments cannot be cancelled.
      if (cancelled && totalPaymentAmt > 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableCancelDNHasPayment, (object)recordPosition));

      // A non-null RevalueRate marks the note as revalued. Changing its cancel flag in either
      // direction is then rejected.
      if (row.RowState == DataRowState.Modified && row["RevalueRate"] != DBNull.Value
          && !row[CANCELLED_COL].Equals(row[CANCELLED_COL, DataRowVersion.Original]))
      {
        if (cancelled)
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableCancelARDNRevalued, (object)recordPosition));

        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableUncancelARDNRevalued, (object)recordPosition) + recordPosition);
      }

      // On a note with a RevalueRate, the document date, debtor, currency and rate must be
      // unchanged. No line may be added or deleted, and edited lines must keep project,
      // department, tax, amount and tax adjustment.
      if (row["RevalueRate"] != DBNull.Value)
      {
        if (!row[DOCDATE_COL].Equals(row[DOCDATE_COL, DataRowVersion.Original])
              || !row[DEBTORCODE_COL].Equals(row[DEBTORCODE_COL, DataRowVersion.Original])
              || !row[CURRENCYCODE_COL].Equals(row[CURRENCYCODE_COL, DataRowVersion.Original])
              || !row[CURRENCYRATE_COL].Equals(row[CURRENCYRATE_COL, DataRowVersion.Original]))
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeARDNRevalued, (object)recordPosition));

        foreach (DataRow dtlRow in detailTable.Rows)
        {
          bool errorQC = false;

          if (dtlRow.RowState == DataRowState.Added || dtlRow.RowState == DataRowState.Deleted)
            errorQC = true;
          else if (dtlRow.RowState == DataRowState.Modified)
          {
            if (!dtlRow[PROJNO_COL].Equals(dtlRow[PROJNO_COL, DataRowVersion.Original])
                  || !dtlRow[DEPTNO_COL].Equals(dtlRow[DEPTNO_COL, DataRowVersion.Original])
                  || !dtlRow[TAX_COL].Equals(dtlRow[TAX_COL, DataRowVersion.Original])
                  || !dtlRow[AMOUNT_COL].Equals(dtlRow[AMOUNT_COL, DataRowVersion.Original])
                  || !dtlRow["TaxAdjustment"].Equals(dtlRow["TaxAdjustment", DataRowVersion.Original]))
              errorQC = true;
          }

          if (errorQC)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeARDNRevalued, (object)recordPosition));
        }
      }
      else
      {
        // A foreign-currency note without a RevalueRate must be dated strictly after the last
        // foreign currency revaluation. A document dated on the revaluation day is also rejected.
        if (!accountCurrencyIsLocalCurrency)
        {
          DateTime dt = (DateTime)ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();

          if (docDate.CompareTo(dt) <= 0)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.DocDateCantBeforeRevalueDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(dt), (object)recordPosition));
        }
      }
      
      // For an MYR tax base, the document date may not be later than the tax date. When the two
      // dates differ, each remaining line needs a deferred account: "S" lines need the deferred
      // output tax account and all other lines the deferred input account. This is checked
      // whatever the line's tax amount.
      if ((taxBaseCurrencyCode == "MYR"))
      {
        DateTime startDate = taxDate;
               
        if (docDate.CompareTo(startDate) > 0)
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(startDate), (object)recordPosition));
        
        if (docDate.CompareTo(startDate) != 0)
        {
          GL.GSTSetting.GSTSettingCommand gstCmd = GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
          string taxCoa = gstCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredInputTaxAccNo);
          string supplyCoa = gstCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo);
          foreach (DataRow dtlRow in detailTable.Rows)
          {
            if (dtlRow.RowState != DataRowState.Deleted)
            {
              if (dtlRow["SupplyPurchase"].ToString() == "S")
              {
                if (supplyCoa.Length == 0)
                  throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyDeferredOutputTaxAccount));
              }
              else
              {
                if (taxCoa.Length == 0)
                  throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyDeferredInputTaxAccount));
              }
            }
          }
        }       
      }



      // With payments present, an edit that leaves NetTotal unchanged may not change
      // LocalNetTotal.
      if (totalPaymentAmt > 0 && row.RowState == DataRowState.Modified &&
          row[NETTOTAL_COL, DataRowVersion.Original].Equals(row[NETTOTAL_COL]) && !row[LOCALNETTOTAL_COL, DataRowVersion.Original].Equals(row[LOCALNETTOTAL_COL]))
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.UnableChangeLocalNetTotalWhenHasPaymentAmt, (object)recordPosition));

      // The bad-debt record is looked up under document type "RD" and this note's key. Cancelling
      // is blocked only when the record is of type BDR. For an uncancelled note, changing the
      // document date is blocked when any bad-debt type is recorded.
      if (cancelled)      
      {
        ARBadDebt.ARBadDebtEntity arBadDebt = ARBadDebt.ARBadDebtCommand.Create(dbSetting).LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(row["DocKey"]), "RD");
        if (arBadDebt.BadDebtType == ARBadDebt.ARBadDebtType.BDR)
          throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CannotCancelARDNThatHasBadDebtRelief));        
      }
      else
      {
        if (row.RowState == DataRowState.Modified && CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL, DataRowVersion.Original]) != docDate)
        {
          ARBadDebt.ARBadDebtEntity arBadDebt = ARBadDebt.ARBadDebtCommand.Create(dbSetting).LoadARBadDebt(CYDETOR.Data.Convert.ToInt64(row["DocKey"]), "RD");
          if (arBadDebt.BadDebtType != ARBadDebt.ARBadDebtType.None)
            throw new CYDETOR.Application.AppException(Localizer.GetString((Enum) ARDNString.CannotChangeARDNThatHasBadDebtOrBadDebtRelief));
        }
      }      
    }
    
    /// <summary>
    /// Works on the entity rather than the DataSet. Missing, mismatched or non-positive currency
    /// values still throw, but rate inconsistencies are corrected in place. For example, a
    /// local-currency note with rate 3.2 becomes 1. With a local tax base and the option off, a
    /// to-tax rate of 4.1 against rate 4.0 becomes 4.0.
    /// </summary>
    protected void CheckCurrencyRate(ARDNEntity aDN, DBSetting dbSetting)
    {
      DBRegistry registry = DBRegistry.Create(dbSetting);

      string recordPosition = " (ARDN[" + aDN.DocKey.ToString() + "])";

      string currCode = aDN.CurrencyCode;
      decimal currencyRate = aDN.CurrencyRate;

      if (currCode.Length == 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.EmptyCurrencyCode, (object)recordPosition));
      
      string currCodeInDebtor = GetDebtorCurrencyCode(aDN.DebtorCode);

      if (currCode != currCodeInDebtor)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CurrencyCodeMustFollowDebtorCurrency, (object)recordPosition));

      if (currencyRate <= 0)
        throw new CYDETOR.Application.AppException(Localizer.GetString((Enum)ARDNString.CurrencyRateSmallerEqualZero, (object)recordPosition));

      // The local currency rate is fixed first because the to-tax alignment below copies the
      // corrected currency rate.
      if (currCode == myGeneralSetting.LocalCurrencyCode && currencyRate != 1)
      {
        aDN.CurrencyRate = 1;
        currencyRate = 1;
      }
      
      decimal toTaxCurrencyRate = aDN.ToTaxCurrencyRate;

      string taxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
      //US010693 -to allow different currency rate
      if (taxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && toTaxCurrencyRate != currencyRate && !registry.GetBoolean(new RegistryID.Misc.AllowDifferentGSTCurrencyRate()))
      {
        aDN.ToTaxCurrencyRate = currencyRate;
        toTaxCurrencyRate = currencyRate;
      }
      // This runs last, so a tax base equal to the note's currency always ends with a to-tax rate
      // of 1, even if the step above copied a different rate.
      if (taxBaseCurrencyCode == currCode && toTaxCurrencyRate != 1)
      {
        aDN.ToTaxCurrencyRate = 1;
        toTaxCurrencyRate = 1;
      }
    }

    /// <summary>
    /// Sets each line's to-account rate from the currency of its account. An account in the note's
    /// currency gets 1. An account in local currency gets the note's currency rate. Accounts in any
    /// other currency, or not found in the table, keep their entered rate. For example, a foreign
    /// note at 4.2 posting to a local account with rate 1 is set to 4.2.
    /// </summary>
    protected void CheckToAccountRate(DBSetting dbSetting, DataSet ds)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      string currCode = row[CURRENCYCODE_COL].ToString();
      decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(row[CURRENCYRATE_COL]);

      DataTable accCurrency = GetAccCurrency(dbSetting);
      foreach(DataRow dtlRow in ds.Tables[ARDNDTL_TABLE].Rows)
      {
        if (dtlRow.RowState != DataRowState.Deleted)
        {
          string accNo = dtlRow[ACCNO_COL].ToString();

          if (accNo.Length > 0)
          {
            string accCurrCode = "";

            DataRow con = accCurrency.Rows.Find(accNo);

            if (con != null)
              accCurrCode = con[CURRENCYCODE_COL].ToString();
            decimal toAccountRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]);

            if (accCurrCode == currCode)
            {
              if (toAccountRate != 1)
                dtlRow[TOACCOUNTRATE_COL] = 1;
            }
            else if (accCurrCode == myGeneralSetting.LocalCurrencyCode && toAccountRate != currencyRate)
              dtlRow[TOACCOUNTRATE_COL] = currencyRate;
          }
        }
      }
    }

    /// <summary>
    /// Writes only opening-balance entries for the period containing endDate. A cancelled note
    /// writes nothing. Each line adds its subtotal, and also its tax when it has a tax type and
    /// nonzero tax, all against the debtor with the line's project and department.
    /// </summary>
    protected void PostOBTrans(DataSet ds, DBSetting dbSetting, DateTime endDate)
    {
      string docType = "RD";
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, new Period(endDate).PeriodNo);

      if (CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]))
        return;

      OBTrans obTrans = new OBTrans(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

      string debtorCode = row[DEBTORCODE_COL].ToString();
      TaxType taxType = TaxType.Create(dbSetting);

      DataView detailView = new DataView(ds.Tables[ARDNDTL_TABLE]);
      detailView.Sort = SEQ_COL;

      foreach (DataRowView dtlRow in detailView)
      {
        object projNo = dtlRow[PROJNO_COL];
        object deptNo = dtlRow[DEPTNO_COL];

        string taxTypeCode = dtlRow[TAXTYPE_COL].ToString();

        decimal amount = CYDETOR.Data.Convert.ToDecimal(dtlRow[SUBTOTAL_COL]);
        decimal localAmount = CYDETOR.Data.Convert.ToDecimal(dtlRow[LOCALSUBTOTAL_COL]);
        decimal tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["Tax"]);
        decimal localTax = CYDETOR.Data.Convert.ToDecimal(dtlRow["LocalTax"]);

        obTrans.Add(debtorCode, projNo, deptNo, amount, localAmount);

        if (taxTypeCode.Length > 0 && tax != 0)
          obTrans.Add(debtorCode, projNo, deptNo, tax, localTax);
        
      }
      obTransCmd.AddReplace(obTrans);
    }
    
    /// <summary>
    /// A deleted header yields 0. Otherwise an ID is drawn from the registry counter only when the
    /// column is null, so later saves of the same note keep the same GL transaction ID.
    /// </summary>
    protected Int64 GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];

      if (row.RowState == DataRowState.Deleted)
        return 0;
      
      if (row[GLTRXID_COL] == DBNull.Value)
        row[GLTRXID_COL] = DBRegistry.Create(dbSetting).IncOne(new RegistryID.PrimaryKeyID.GLTrxID());

      return CYDETOR.Data.Convert.ToInt64(row[GLTRXID_COL]);
    }

    /// <summary>
    /// Records the note's GL transaction ID with a compressed XML snapshot of the DataSet, doc type
    /// "RD", the login user and "T" in Compressed. Any failure is written to the error log and
    /// swallowed, so the caller continues. Nothing is written during year-end closing or when no ID
    /// exists.
    /// </summary>
    protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
    {
      if (YearEndClosing)
        return;

      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];

      try
      {
        if (row[GLTRXID_COL] != DBNull.Value)
          dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
          CYDETOR.Data.Convert.ToInt64(row[GLTRXID_COL]), myUserAuthentication.LoginUserID, "RD", CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
          SerializeGLTrxIDTrashSourceDataViaMemory(ds), "T");
      }
      catch (Exception e)
      {
        ErrorLog.WriteMessage(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash, System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), row[GLTRXID_COL].ToString(), e.Message, e.StackTrace));
      }
    }

    protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
    {
      System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      System.IO.MemoryStream memory = new System.IO.MemoryStream();

      formatter.Serialize(memory, ds);

      return memory.GetBuffer();
    }

    /// <summary>
    /// Writes the DataSet as XML with its schema, then zips it into a single entry named "data" in
    /// 10 KB blocks. DeserializeGLTrxIDTrashSourceDataViaMemory reverses this.
    /// </summary>
    protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
    {
      const int blockSize = 10 * 1024;
      byte[] dataBuffer;
      System.IO.MemoryStream compressedMemory = new System.IO.MemoryStream();

      using (System.IO.MemoryStream dataMemory = new System.IO.MemoryStream())
      {
        // WriteSchema is used so ReadXml on the way back rebuilds the tables and column types, not
        // just string values.
        ds.WriteXml(dataMemory, XmlWriteMode.WriteSchema);
        dataBuffer = dataMemory.ToArray();
        dataMemory.Close();
      }


      using (System.IO.MemoryStream dataMemory = new System.IO.MemoryStream(dataBuffer))
      {
        using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOs = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(compressedMemory))
        {
          ICSharpCode.SharpZipLib.Zip.ZipEntry ze = new ICSharpCode.SharpZipLib.Zip.ZipEntry("data");
          ze.Size = dataMemory.Length;
          zipOs.PutNextEntry(ze);

          byte[] buffer = new byte[blockSize];

          // The first block is written before the loop, and the loop then runs until the bytes
          // read reach the stream length. An empty XML stream writes nothing further.
          int readSize = dataMemory.Read(buffer, 0, buffer.Length);
          zipOs.Write(buffer, 0, readSize);

          while (readSize < dataMemory.Length)
          {
            int sizeToRead = dataMemory.Read(buffer, 0, buffer.Length);
            zipOs.Write(buffer, 0, sizeToRead);
            readSize += sizeToRead;
          }

          // Closing the zip stream finishes the archive before the compressed bytes are taken from
          // compressedMemory.
          zipOs.Close();
        }

        dataMemory.Close();
      }

      return compressedMemory.GetBuffer();
    }

    protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
    {
      System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      DataSet ds = new DataSet();

      if (data.Length > 0)
      {
        System.IO.MemoryStream memory = new System.IO.MemoryStream(data);
        ds = (DataSet)formatter.Deserialize(memory);
      }

      return ds;
    }

    /// <summary>
    /// Empty input returns an empty DataSet. Otherwise it reads only the first zip entry, in 10 KB
    /// blocks, and loads the XML. blockSize is reused to hold the byte count of each read, and
    /// reading ends when it reaches 0.
    /// </summary>
    protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
    {
      DataSet ds = new DataSet();

      if (data.Length > 0)
      {
        using (System.IO.MemoryStream compressedMemory = new System.IO.MemoryStream(data))
        {
          int blockSize = 10 * 1024;
          byte[] dataBuffer;

          using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipIs = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(compressedMemory))
          {
            zipIs.GetNextEntry();

            using (System.IO.MemoryStream dataMemory = new System.IO.MemoryStream())
            {
              byte[] buffer = new byte[blockSize];
              while ((blockSize = zipIs.Read(buffer, 0, buffer.Length)) > 0)
                dataMemory.Write(buffer, 0, blockSize);

              dataBuffer = dataMemory.ToArray();

              dataMemory.Close();
            }
          }

          using (System.IO.MemoryStream dataMemory = new System.IO.MemoryStream(dataBuffer))
          {
            ds.ReadXml(dataMemory);

            dataMemory.Close();
          }
        }
      }

      return ds;
    }


    /// <summary>
    /// Builds the GL transaction and opening balances for doc type "RD". A deleted or newly
    /// cancelled note has its postings removed and returns null, and a cancelled note returns null.
    /// Lines are posted in Seq order. When post is false nothing is saved, but the built GLTrans is
    /// still returned.
    /// </summary>
    protected GLTrans PostGL(DataSet ds, string userID, DBSetting dbSetting, bool post)
    {
      string docType = "RD";
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      GLTransCommand glTransCmd = GLTransCommand.Create(dbSetting);
      OBTransCommand obTransCmd = OBTransCommand.Create(dbSetting, FiscalYearStartPeriod.PeriodNo);

      // Only a note that was not already cancelled has postings to remove, since cancelling
      // removed them. GL removal is skipped during year-end closing, while opening balances are
      // always removed.
      if (row.RowState == DataRowState.Deleted)
      {

        if (!CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]))
        {
          if (!YearEndClosing)
            glTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
          obTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
        }

        return null;
      }

      
      if (row.RowState == DataRowState.Modified)
      {
        bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);
        bool BefCancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);

        // Only a change to cancelled removes postings and stops here. Uncancelling falls through
        // and posts the note again from scratch.
        if (cancelled != BefCancelled)
        {
          if (cancelled)
          {
            glTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            obTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]));

            return null;
          }
        }
      }
   
      if (CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]))
        return null;

      GLTrans glTrans = new GLTrans(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]), CYDETOR.Data.Convert.ToInt64(row[GLTRXID_COL]), dbSetting);

      OBTrans obTrans = new OBTrans(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));

      string refNo2 = row[REFNO2_COL].ToString();
      string debtorCode = row[DEBTORCODE_COL].ToString();
      string journalType = row[JOURNALTYPE_COL].ToString();
      string currCode = row[CURRENCYCODE_COL].ToString();
      decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(row[CURRENCYRATE_COL]);
      DateTime docDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
      // True when the document date is before the fiscal year start. Such lines that get no GL
      // entries go to opening balances instead.
      bool insideFiscalYear = docDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
      bool supporterTransactionDataFeatureUse = (docDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0);
      string docNo = row[DOCNO_COL].ToString();
      // Entry pairs share a DE key. lastDeKey starts one below the first key and is incremented
      // before each pair, so the first pair uses subTotaldeKey. At the end, NewDEKey is called
      // with the number of keys used beyond the first. For example, three pairs use k, k+1 and k+2
      // and pass 2.
      Int64 subTotaldeKey = glTrans.NewDEKey();
      Int64 lastDeKey = subTotaldeKey - 1;


      TaxType taxType = TaxType.Create(dbSetting);

      DataView detailView = new DataView(ds.Tables[ARDNDTL_TABLE]);
      detailView.Sort = SEQ_COL;

      DBRegistry regMisc = DBRegistry.Create(dbSetting);
      // Description options: sourceOpt 0 uses the GL account's description, 2 uses the header
      // description, and anything else uses the line description; this text goes on the
      // debtor-side entries. detailSourceOpt 0 uses the debtor's company name, 2 uses the header
      // description, and anything else uses the line description; this text goes on the
      // account-side entry.
      int sourceOpt = regMisc.GetInt32(new RegistryID.Misc.PostingOptionInARDocuments());
      int detailSourceOpt = regMisc.GetInt32(new RegistryID.Misc.PostingOptionInARDocumentsDetail());
      string roName = dbSetting.ExecuteScalar("SELECT CompanyName FROM Debtor WHERE AccNo=?", debtorCode).ToString();

      string taxBaseCurrencyCode = regMisc.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

      // Tax postings are dated by the tax date when the tax base is MYR and a TaxDate is stored,
      // otherwise by the document date. samedate decides between posting tax directly and posting
      // through a deferred account.
      DateTime taxCalDate = (taxBaseCurrencyCode == "MYR" && row[TAXDATE_COL] != System.DBNull.Value) ? System.Convert.ToDateTime(row[TAXDATE_COL]) : System.Convert.ToDateTime(row[DOCDATE_COL]);
      bool taxAffectPeriod = taxCalDate.CompareTo(FiscalYearStartPeriod.Date) < 0;
      bool supporterTransactionDataFeatureUseForTax = taxCalDate.CompareTo(this.ActualDataStartPeriod.Date) >= 0;
      bool samedate = docDate.CompareTo(taxCalDate) == 0;

      GL.GSTSetting.GSTSettingCommand gstCmd = GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
      string taxCoa = gstCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredInputTaxAccNo);
      string supplyCoa = gstCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.DeferredOutputTaxAccNo);

      foreach (DataRowView dtlRow in detailView)
      {
        Int64 dtlKey = CYDETOR.Data.Convert.ToInt64(dtlRow[DTLKEY_COL]);
        string accNo = dtlRow[ACCNO_COL].ToString();
        string description = dtlRow["Description"].ToString();
        string sourceDescription = description;

        if (sourceOpt == 0)
        {
          if (accNo.Length > 0)
            description = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNo).ToString();
        }
        else if (sourceOpt == 2)
          description = row[DESCRIPTION_COL].ToString();

        //Fixed Bug no : 003945
        if (detailSourceOpt == 0)
        {
          sourceDescription = roName;
        }
        else if (detailSourceOpt == 2)
        {
          sourceDescription = row[DESCRIPTION_COL].ToString();
        }


        object projNo = dtlRow[PROJNO_COL];
        object deptNo = dtlRow[DEPTNO_COL];
        string taxTypeCode = dtlRow[TAXTYPE_COL].ToString();
        decimal amount = CYDETOR.Data.Convert.ToDecimal(dtlRow[SUBTOTAL_COL]);
        decimal localAmount = CYDETOR.Data.Convert.ToDecimal(dtlRow[LOCALSUBTOTAL_COL]);
        decimal tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["Tax"]);
        decimal localTax = CYDETOR.Data.Convert.ToDecimal(dtlRow["LocalTax"]);

        // Supply lines ("S") defer through the deferred output tax account. Every other line uses
        // the deferred input account that CheckIntegrity required.
        string deferredTaxAccount = dtlRow[SUPPLYPURCHASE_COL].ToString() == "S" ? supplyCoa : taxCoa;

        if (taxTypeCode.Length > 0)
        {
          Decimal taxRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TAXRATE_COL]);
        }

        // A line with an account, dated on or after the actual data start, posts two single
        // entries under one key. The first is the subtotal on the debtor at rate 1. The second is
        // the negated subtotal on the account at its to-account rate, tagged with the line's tax
        // code.
        if (supporterTransactionDataFeatureUse && accNo.Length > 0)
        {
          lastDeKey++;
          glTrans.AddSingleEntry(lastDeKey, debtorCode, accNo, journalType,
            projNo, deptNo,
            currCode, 1, currencyRate,
            amount, localAmount,
            docDate, description, docNo, refNo2, null, dtlKey);

          glTrans.AddSingleEntry(lastDeKey, accNo, debtorCode, journalType,
          projNo, deptNo, currCode, CYDETOR.Data.Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]), currencyRate,
          -amount, -localAmount,
          docDate, sourceDescription, docNo, refNo2, taxTypeCode, dtlKey);
        }
        else if (insideFiscalYear)
        {
          obTrans.Add(debtorCode, projNo, deptNo, amount, localAmount);
        }

        // Tax is posted only for lines with a tax code and nonzero tax. If the tax date is before
        // the actual data start, the tax goes to opening balances, and only when that date is also
        // before the fiscal year start.
        if (taxTypeCode.Length > 0 && tax != 0)
        {
          if (supporterTransactionDataFeatureUseForTax)
          {
            string taxAccount = taxType.GetTaxAccount(taxTypeCode);
            decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
            bool useTransactionTaxAccount = taxType.GetUseTransactionTaxAccount(taxTypeCode);

            // Tax types set to use the transaction account post tax to the line's own account
            // instead of the tax type's account.
            if (useTransactionTaxAccount)
              taxAccount = accNo;
            // With a foreign tax base, the to-tax rate may be replaced. A tax account held in
            // local currency uses the note's currency rate. A tax account in a third currency uses
            // the bank sell rate from the note's currency on the document date, but only when that
            // rate is positive. Otherwise the header rate stays.
            if (taxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
              string taxAccCurrCode = taxType.GetTaxAccountCurrencyCode(taxTypeCode);
              if (taxAccCurrCode.Length > 0)
              {
                if (taxAccCurrCode == myGeneralSetting.LocalCurrencyCode)
                  toTaxCurrencyRate = currencyRate;
                else if (taxAccCurrCode != taxBaseCurrencyCode)
                {
                  decimal foreignCurrRate = Common.Currency.Create(dbSetting).GetBankSellCurrencyToCurrencyOnSpecificDate(
                    currCode, taxAccCurrCode, docDate);

                  if (foreignCurrRate > 0)
                    toTaxCurrencyRate = foreignCurrRate;
                }
              }

              // Same date: one entry moves tax from the debtor straight to the tax account.
              // Different dates: tax moves from the debtor to the deferred account on the document
              // date (or to opening balances for early dates), and then from deferred to the tax
              // account on the tax date.
              if (samedate)
              {
                lastDeKey++;
                glTrans.AddDoubleEntry(lastDeKey, debtorCode, taxAccount, journalType,
                  projNo, deptNo,
                  currCode, 1, toTaxCurrencyRate, currencyRate,
                  tax, localTax,
                  docDate, description, docNo, refNo2, null, dtlKey);
              }
              else
              {
                if (supporterTransactionDataFeatureUse)
                {
                  lastDeKey++;
                  glTrans.AddDoubleEntry(lastDeKey, debtorCode, deferredTaxAccount, journalType,
                    projNo, deptNo,
                    currCode, 1, toTaxCurrencyRate, currencyRate,
                    tax, localTax,
                    docDate, description, docNo, refNo2, null, dtlKey);
                }
                else if (insideFiscalYear)
                {
                  obTrans.Add(debtorCode, projNo, deptNo, tax, localTax);
                }

                lastDeKey++;
                glTrans.AddDoubleEntry(lastDeKey, deferredTaxAccount, taxAccount, journalType,
                  projNo, deptNo,
                  currCode, toTaxCurrencyRate, toTaxCurrencyRate, currencyRate,
                  tax, localTax,
                  taxCalDate, description, docNo, refNo2, null, dtlKey);  
              }
            }
            else
            {
              // Local tax base: the same direct or deferred structure, but every rate argument
              // takes the to-tax rate instead of mixing it with the currency rate.
              if (samedate)
              {
                lastDeKey++;
                glTrans.AddDoubleEntry(lastDeKey, debtorCode, taxAccount, journalType,
                  projNo, deptNo,
                  currCode, 1, toTaxCurrencyRate, toTaxCurrencyRate,
                  tax, localTax,
                  docDate, description, docNo, refNo2, null, dtlKey);
              }
              else
              {
                if (supporterTransactionDataFeatureUse)
                {
                  lastDeKey++;
                  glTrans.AddDoubleEntry(lastDeKey, debtorCode, deferredTaxAccount, journalType,
                    projNo, deptNo,
                    currCode, 1, toTaxCurrencyRate, toTaxCurrencyRate,
                    tax, localTax,
                    docDate, description, docNo, refNo2, null, dtlKey);
                }
                else if (insideFiscalYear)
                {
                  obTrans.Add(debtorCode, projNo, deptNo, tax, localTax);
                }

                lastDeKey++;
                glTrans.AddDoubleEntry(lastDeKey, deferredTaxAccount, taxAccount, journalType,
                  projNo, deptNo,
                  currCode, toTaxCurrencyRate, toTaxCurrencyRate, toTaxCurrencyRate,
                  tax, localTax,
                  taxCalDate, description, docNo, refNo2, null, dtlKey);  
              }                
            }
          }
          else if (taxAffectPeriod)
          {
            obTrans.Add(debtorCode, projNo, deptNo, tax, localTax);
          }
        }
      }

      // When posting, GL is written only outside year-end closing, and a GL transaction ID is
      // generated only if entries exist and none is set. Opening balances are written in both
      // cases.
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


      if ((lastDeKey - subTotaldeKey) > 0)
        glTrans.NewDEKey((UInt32)(lastDeKey - subTotaldeKey));

      return glTrans;
      
    }

    /// <summary>
    /// Deleting a note that was not cancelled, or cancelling it now, removes its tax transactions.
    /// A cancelled note writes nothing. A tax date before the actual data start also removes any
    /// existing transactions. Otherwise the set is rebuilt by GetTaxTrans and stored with
    /// AddReplace.
    /// </summary>
    public void PostTaxTrans(DataSet ds, DBSetting dbSetting)
    {
      string docType = "RD";
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      TaxTransCommand taxTransCmd = TaxTransCommand.Create(dbSetting);

      if (row.RowState == DataRowState.Deleted)
      {
        if (!CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]))
          taxTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]));
        
        return;        
      }

      if (row.RowState == DataRowState.Modified)
      {
        bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);
        bool BefCancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);

        if (cancelled != BefCancelled)
        {
          if (cancelled)
          {
            taxTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            return;
          }
        }
      }

      if (CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]))
        return;

      string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

      DateTime taxCalDate = (taxBaseCurrencyCode == "MYR" && row[TAXDATE_COL] != System.DBNull.Value) ? CYDETOR.Data.Convert.ToDateTime(row[TAXDATE_COL]) : CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL]);

      if (taxCalDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)//not this year data
      {
        taxTransCmd.Remove(docType, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
        return;
      }

      TaxTrans taxTrans = GetTaxTrans(ds, dbSetting);

      taxTransCmd.AddReplace(taxTrans);
    }

    public TaxTrans GetTaxTrans(DataSet ds, DBSetting dbSetting)
    {
      string docType = "RD";
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];

      // A deleted row's Current version cannot be read in ADO.NET, so the key comes from the
      // Original version in that case.
      TaxTrans taxTrans = new TaxTrans(dbSetting, docType, CYDETOR.Data.Convert.ToInt64(row["DocKey", row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]));

      // Deleted, newly cancelled, cancelled and pre-start notes all return an empty set keyed to
      // the document, with no lines.
      if (row.RowState == DataRowState.Deleted)      
        return taxTrans;
      
      if (row.RowState == DataRowState.Modified)
      {
        bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);
        bool BefCancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);

        if (cancelled != BefCancelled && cancelled)
          return taxTrans;       
      }

      if (CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]))
        return taxTrans;

      string taxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());

      if (taxBaseCurrencyCode.Length == 0)
        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

      DateTime taxCalDate = (taxBaseCurrencyCode == "MYR" && row[TAXDATE_COL] != System.DBNull.Value) ? CYDETOR.Data.Convert.ToDateTime(row[TAXDATE_COL]) : CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL]);

      if (taxCalDate.CompareTo(this.ActualDataStartPeriod.Date) < 0)//not this year data
      {
        return taxTrans;

      }

      string docNo = row[DOCNO_COL].ToString();
      // Our invoice number is passed on only for journal notes. All others send an empty string.
      string ourInvoiceNo = CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL]) ? row[OURIVNO_COL].ToString() : string.Empty;
      DateTime docDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
      DateTime taxDate = (taxBaseCurrencyCode == "MYR" && row[TAXDATE_COL] != System.DBNull.Value) ? System.Convert.ToDateTime(row[TAXDATE_COL]) : System.Convert.ToDateTime(row[DOCDATE_COL]);
      string currCode = row[CURRENCYCODE_COL].ToString();
      decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(row[TOTAXCURRENCYRATE_COL]);
      string tradingName = GetDebtorCompanyName(row[DEBTORCODE_COL].ToString());
      string registerNo = "";
      string taxRegisterNo = "";
      // Registration numbers are read from the Debtor row. A missing debtor leaves both empty.
      DataRow customerRow = dbSetting.GetFirstDataRow("Select D.RegisterNo, D.TaxRegisterNo From Debtor D Where D.AccNo = ?", row[DEBTORCODE_COL].ToString());
      if (customerRow != null)
      {
        registerNo = customerRow["RegisterNo"].ToString();
        taxRegisterNo = customerRow["TaxRegisterNo"].ToString();
      }

      TaxType taxType = TaxType.Create(dbSetting);

      DataView detailView = new DataView(ds.Tables[ARDNDTL_TABLE]);
      detailView.Sort = SEQ_COL;

      bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row[INCLUSIVETAX_COL]);
      
      for (int i = 0; i < detailView.Count; i++)
      { 
        DataRowView dtlRow = detailView[i];

        string taxCode = dtlRow[TAXTYPE_COL].ToString();

        long? sourceDtlKey = null;
        if (dtlRow[SOURCEDTLKEY_COL] != DBNull.Value)
          sourceDtlKey = CYDETOR.Data.Convert.ToInt64(dtlRow[SOURCEDTLKEY_COL]);
        
        string sourceDtlType = dtlRow[SOURCEDTLTYPE_COL].ToString();
        
        decimal taxRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TAXRATE_COL]);
        decimal tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["Tax"]);

        // With inclusive tax, the taxable amount contains the tax, so it is removed. For example,
        // a taxable amount of 106 with tax 6 gives gross 100. The tax-currency gross gets the same
        // treatment inside the tax-code branch.
        decimal grossAmount = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxableAmt"]) - (inclusiveTax ? tax : decimal.Zero);
        decimal rcGrossAmount = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxCurrencyTaxableAmt"]);
        decimal rcTax = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxCurrencyTax"]);

        if (taxCode.Length > 0)
        {
          string taxAccount = taxType.GetTaxAccount(taxCode);
          bool useTransactionTaxAccount = taxType.GetUseTransactionTaxAccount(taxCode);
          TaxSupplyPurchase suppPurInType;

          // Only "S" counts as a supply line. Any other value, including empty, is handled as a
          // purchase.
          if (dtlRow[SUPPLYPURCHASE_COL].ToString() == "S")
            suppPurInType = TaxSupplyPurchase.Sales;
          else
            suppPurInType = TaxSupplyPurchase.Purchase;

          if (useTransactionTaxAccount)
            taxAccount = dtlRow[ACCNO_COL].ToString();

          if (inclusiveTax)
            rcGrossAmount -= rcTax;
          
          // Purchase lines are stored with every amount negated. For example, tax 6 and gross 100
          // become -6 and -100.
          if (suppPurInType == TaxSupplyPurchase.Purchase)
          {
            tax = -tax;
            rcTax = -rcTax;
            grossAmount = -grossAmount;
            rcGrossAmount = -rcGrossAmount;
          }
          taxTrans.Add(taxCode, suppPurInType, docNo, docDate, taxDate, dtlRow[PROJNO_COL], dtlRow[DEPTNO_COL],
                      dtlRow[ACCNO_COL].ToString(), tradingName, currCode, toTaxCurrencyRate,
                        grossAmount, rcGrossAmount, tax, rcTax,
                        CYDETOR.Data.Convert.ToInt64(dtlRow[DTLKEY_COL]), CYDETOR.Data.Convert.ToInt32(dtlRow[SEQ_COL]),
                        taxRate, taxAccount, registerNo, taxRegisterNo, ourInvoiceNo, dtlRow["TaxPermitNo"].ToString(), dtlRow["TaxExportCountry"].ToString(), string.Empty, dtlRow["Description"].ToString(), sourceDtlKey, sourceDtlType);
        }
      }
      
      return taxTrans;
    }

    private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
    {
      accValue += value;

      decimal newValue = myDecimalSetting.RoundCurrency(accValue);
      decimal rValue = newValue - prevValue;
      prevValue = newValue;

      return rValue;
    }

    /// <summary>
    /// Returns an empty tax transaction set keyed to doc type "RD" and the given key, without
    /// reading the note.
    /// </summary>
    public TaxTrans GetRemovedTaxTrans(Int64 docKey, DBSetting dbSetting)
    {
      string docType = "RD";

      return new TaxTrans(dbSetting, docType, docKey);

    }

    /// <summary>
    /// Keeps a journal entry matching journal-type notes. It deletes, cancels or uncancels the
    /// entry as the note changes, and otherwise rebuilds its details from the note's lines and
    /// saves it. JEKey on the header links the two.
    /// </summary>
    protected void PostJournal(DataSet ds, string userID, DBSetting dbSetting)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];
      GL.JournalEntry.JournalEntryCommand journalEntryCommand = GL.JournalEntry.JournalEntryCommand.Create(dbSetting);

      // The journal entry key comes from the Original version because the row is deleted.
      if (row.RowState == DataRowState.Deleted)
      {
        object jeKey = row[JEKEY_COL, DataRowVersion.Original];
        if (jeKey != DBNull.Value)
          GL.JournalEntry.InternalJournalEntryCommandHelper.DeleteByDocKey(journalEntryCommand, CYDETOR.Data.Convert.ToInt64(jeKey));
        return;
      }

      if (row.RowState == DataRowState.Modified)
      {
        bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);
        bool BefCancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);
        object jeKey = row[JEKEY_COL, DataRowVersion.Original];

        // A change to the cancel flag only cancels or uncancels the linked entry and returns, so
        // the entry's details are not rebuilt in that save.
        if (cancelled != BefCancelled)
        {
          if (jeKey != DBNull.Value)
          {
            if (cancelled)
              journalEntryCommand.CancelDocument(CYDETOR.Data.Convert.ToInt64(jeKey), userID);
            else
              journalEntryCommand.UncancelDocument(CYDETOR.Data.Convert.ToInt64(jeKey), userID);
          }

          return;
        }       
        
        bool journal = CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL]);
        bool BefJournal = CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL, DataRowVersion.Original]);

        // Turning the journal flag off deletes the linked entry and clears JEKey. Turning it on
        // falls through and creates one.
        if (journal != BefJournal)
        {
          if (!journal)
          {
            GL.JournalEntry.InternalJournalEntryCommandHelper.DeleteByDocKey(journalEntryCommand, CYDETOR.Data.Convert.ToInt64(jeKey));
            row[JEKEY_COL] = DBNull.Value;
          }
        }
      }

      if (!CYDETOR.Data.Convert.TextToBoolean(row[ISJOURNAL_COL]))
        return;

      DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row[DOCDATE_COL]);

      // Notes dated before the actual data start keep no journal entry. Any existing one is
      // deleted and the link cleared.
      if (docDate.CompareTo(ActualDataStartPeriod.Date) < 0)//not this year data
      {
        if (row[JEKEY_COL] != DBNull.Value)
        {
          GL.JournalEntry.InternalJournalEntryCommandHelper.DeleteByDocKey(journalEntryCommand, CYDETOR.Data.Convert.ToInt64(row[JEKEY_COL]));
          row[JEKEY_COL] = DBNull.Value;
        }

        return;
      }

      GL.JournalEntry.JournalEntry je = null;

      // A new entry's key is stored on the header at once. An existing entry is edited with its
      // details cleared so they can be rebuilt from scratch.
      if (row[JEKEY_COL] == DBNull.Value)
      {
        je = journalEntryCommand.AddNew();
        row[JEKEY_COL] = je.DocKey;
      }
      else
      {
        je = journalEntryCommand.Edit(CYDETOR.Data.Convert.ToInt64(row[JEKEY_COL]));
        je.ClearDetails();
      }

      TaxType taxType = TaxType.Create(dbSetting);

      string debtorCode = row[DEBTORCODE_COL].ToString();
      string journalDescription = row["Description"].ToString();
      bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(row[INCLUSIVETAX_COL]);

      // Net total calculation is paused while detail lines are added and resumed just before
      // saving.
      je.DisableCalculateNetTotal();
      foreach (DataRow dtlRow in ds.Tables[ARDNDTL_TABLE].Rows)
      {
        if (dtlRow.RowState != DataRowState.Deleted)
        {
          string accNo1 = dtlRow[ACCNO_COL].ToString();
          string taxCode = dtlRow[TAXTYPE_COL].ToString();
          decimal amount = CYDETOR.Data.Convert.ToDecimal(dtlRow[AMOUNT_COL]);
          decimal tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["Tax"]);

          TaxSupplyPurchase suppPurInType;

          if (dtlRow[SUPPLYPURCHASE_COL].ToString() == "S")
            suppPurInType = TaxSupplyPurchase.Sales;
          else
            suppPurInType = TaxSupplyPurchase.Purchase;

          // Each note line becomes two entry lines. The debtor line uses rate 1 and includes the
          // tax unless tax is inclusive. The account line takes the plain amount on the opposite
          // side. For example, amount 100 with tax 6 exclusive gives debtor DR 106 and account CR
          // 100; for -100 and -6 it gives debtor CR 106 and account DR 100.
          GL.JournalEntry.JournalEntryDetail debtor = je.AddDetail();
          debtor.AccNo = debtorCode;
          debtor.ToAccountRate = 1;
          debtor.Description = journalDescription;
          debtor.ProjNo = CYDETOR.Data.Convert.ToDBString(dtlRow[PROJNO_COL]);
          debtor.DeptNo = CYDETOR.Data.Convert.ToDBString(dtlRow[DEPTNO_COL]);
          if (amount >= 0)
            debtor.DR = inclusiveTax ? amount : amount + tax;
          else
            debtor.CR = inclusiveTax ? -amount : -(amount + tax);
          debtor.SupplyPurchase = suppPurInType;
          debtor.TaxType = DBNull.Value;

          GL.JournalEntry.JournalEntryDetail account = je.AddDetail();
          account.AccNo = accNo1;
          account.ToAccountRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TOACCOUNTRATE_COL]);

          account.Description = dtlRow["Description"].ToString();
          account.ProjNo = CYDETOR.Data.Convert.ToDBString(dtlRow[PROJNO_COL]);
          account.DeptNo = CYDETOR.Data.Convert.ToDBString(dtlRow[DEPTNO_COL]);
          if (amount >= 0)
            account.CR = amount;
          else
            account.DR = -amount;
          account.SupplyPurchase = suppPurInType;
          account.TaxType = CYDETOR.Data.Convert.ToDBString(dtlRow[TAXTYPE_COL]);
          account.TaxRate = CYDETOR.Data.Convert.ToDecimal(dtlRow[TAXRATE_COL]);
          // The taxable amount follows the account line's side: positive goes to TaxableCR and
          // negative, negated, to TaxableDR.
          if (CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxableAmt"])>= 0)
            account.TaxableCR = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxableAmt"]);
          else
            account.TaxableDR = -CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxableAmt"]);
          account.TaxAdjustment = CYDETOR.Data.Convert.ToDecimal(dtlRow["TaxAdjustment"]);
        }
      }

      je.DocNo = row[DOCNO_COL].ToString();
      je.DocDate = System.Convert.ToDateTime(row[DOCDATE_COL]);
      je.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(row[TAXDATE_COL]);
      je.CurrencyCode = row[CURRENCYCODE_COL].ToString();
      je.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(row[CURRENCYRATE_COL]);
      je.JournalType = row[JOURNALTYPE_COL].ToString();
      je.InclusiveTax = inclusiveTax;
      je.Description = Localizer.GetString((Enum)ARDNString.PostedFromARCN);
      je.SourceType = "RD";
      je.SourceKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
      je.RoundingMethod = (DocumentRoundingMethod)row["RoundingMethod"];

      je.EnableCalculateNetTotal();
      je.Save(userID);

      // The entry is saved first and then cancelled if the note is cancelled and the entry is not.
      if (CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]) && !je.Cancelled)
        je.CancelDocument(userID);
    }

    /// <summary>
    /// Maps a user-defined field type to the audit column type. Types not listed are logged as
    /// text.
    /// </summary>
    private DocumentAuditTrail.ColumnType GetType(UDFType type)
    {
      if (type == UDFType.CheckBox)
        return DocumentAuditTrail.ColumnType.YesNoCheckBox;
      if (type == UDFType.Date)
        return DocumentAuditTrail.ColumnType.Date;
      if (type == UDFType.Decimal)
        return DocumentAuditTrail.ColumnType.Currency;
      if (type == UDFType.Integer)
        return DocumentAuditTrail.ColumnType.Integer;
      return DocumentAuditTrail.ColumnType.Text;
    }

    /// <summary>
    /// Notes with a SourceType are not audited here. The event is chosen from the row state, and a
    /// change to the cancel flag turns a modify event into cancel or uncancel.
    /// </summary>
    protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
    {
      DataRow row = ds.Tables[ARDN_TABLE].Rows[0];

      if (row[SOURCETYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
        return;

      AuditTrail.EventType eventType;
      if (row.RowState == DataRowState.Added)
        eventType = AuditTrail.EventType.CreateDocument;
      else if (row.RowState == DataRowState.Deleted)
        eventType = AuditTrail.EventType.RemoveDocument;
      else
        eventType = AuditTrail.EventType.ModifyDocument;

      if (row.RowState == DataRowState.Modified)
      {
        bool cancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL]);
        bool befCancelled = CYDETOR.Data.Convert.TextToBoolean(row[CANCELLED_COL, DataRowVersion.Original]);

        if (cancelled != befCancelled)
          eventType = cancelled ? AuditTrail.EventType.CancelDocument : AuditTrail.EventType.UncancelDocument;
      }

      Common.AuditColumnMap headerMap = new Common.AuditColumnMap(Localizer.GetString((Enum)ARDNString.ARDebitNote), ds.Tables[ARDN_TABLE]);
      headerMap.AddColumn(GLTRXID_COL, Localizer.GetString((Enum)ARDNString.GLTransactionID), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(DOCNO_COL, Localizer.GetString((Enum)ARDNString.DNNo), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(DEBTORCODE_COL, Localizer.GetString((Enum)ARDNString.Debtor), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(JOURNALTYPE_COL, Localizer.GetString((Enum)ARDNString.JournalType), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(DNTYPE_COL, Localizer.GetString((Enum)ARDNString.DNType), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(REF_COL, Localizer.GetString((Enum)ARDNString.Ref), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(DOCDATE_COL, Localizer.GetString((Enum)ARDNString.Date), DocumentAuditTrail.ColumnType.Date);
      headerMap.AddColumn(TAXDATE_COL, Localizer.GetString((Enum)ARDNString.TaxDate), DocumentAuditTrail.ColumnType.Date);
      headerMap.AddColumn(DISPLAYTERM_COL, Localizer.GetString((Enum)ARDNString.CreditTerm), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(DESCRIPTION_COL, Localizer.GetString((Enum)ARDNString.Description), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(SALESAGENT_COL, Localizer.GetString((Enum)ARDNString.Agent), DocumentAuditTrail.ColumnType.Text);
      headerMap.AddColumn(CURRENCYRATE_COL,  Localizer.GetString((Enum)ARDNString.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
      headerMap.AddColumn(ISJOURNAL_COL, Localizer.GetString((Enum)ARDNString.IsDebitJournal), DocumentAuditTrail.ColumnType.YesNoCheckBox);
      headerMap.AddColumn(TOTAXCURRENCYRATE_COL, Localizer.GetString((Enum)ARDNString.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
      headerMap.AddColumn(ROUNDINGMETHOD_COL, Localizer.GetString((Enum)ARDNString.RoundingMethod), DocumentAuditTrail.ColumnType.Integer);
      UDFUtil udfUtil = new UDFUtil(dbSetting);
      UDFColumn[] udfs = udfUtil.GetUDF(ARDN_TABLE);
      // List, memo and formula user-defined fields are left out of the header audit map.
      for (int i = 0; i < udfs.Length; i++)
      {
        if (udfs[i].Type == UDFType.List || udfs[i].Type == UDFType.Memo || udfs[i].Type == UDFType.Formula)
          continue;

        headerMap.AddColumn(udfs[i].FieldName, udfs[i].Caption, GetType(udfs[i].Type));
      }

      Common.AuditColumnMap detailMap = new Common.AuditColumnMap(Localizer.GetString((Enum)ARDNString.Detail), ds.Tables[ARDNDTL_TABLE]);
      detailMap.AddColumn(ACCNO_COL, Localizer.GetString((Enum)ARDNString.CreditAC), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(TOACCOUNTRATE_COL, Localizer.GetString((Enum)ARDNString.ToAccountRate), DocumentAuditTrail.ColumnType.Rate);
      detailMap.AddColumn(DTLDESCRIPTION_COL, Localizer.GetString((Enum)ARDNString.Description), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(PROJNO_COL, Localizer.GetString((Enum)ARDNString.ProjNo), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(DEPTNO_COL, Localizer.GetString((Enum)ARDNString.DeptNo), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(TAXTYPE_COL, Localizer.GetString((Enum)ARDNString.TaxType), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(TAXRATE_COL, Localizer.GetString((Enum)ARDNString.TaxRate), DocumentAuditTrail.ColumnType.Percentage);
      detailMap.AddColumn(SUPPLYPURCHASE_COL, Localizer.GetString((Enum)ARDNString.SupplyPurchase), DocumentAuditTrail.ColumnType.Text);
      detailMap.AddColumn(DTLTAX_COL, Localizer.GetString((Enum)ARDNString.Tax), DocumentAuditTrail.ColumnType.Currency);
      detailMap.AddColumn(AMOUNT_COL, Localizer.GetString((Enum)ARDNString.Amount), DocumentAuditTrail.ColumnType.Currency);
      detailMap.AddColumn("TaxAdjustment", Localizer.GetString((Enum)ARDNString.TaxAdjustment), DocumentAuditTrail.ColumnType.Currency);
      detailMap.AddColumn("LocalTaxAdjustment", Localizer.GetString((Enum)ARDNString.LocalTaxAdjustment), DocumentAuditTrail.ColumnType.Currency);

      DocumentAuditTrail auditTrail = new DocumentAuditTrail(dbSetting, "RD");
      auditTrail.PostAuditLog(headerMap, detailMap, dbSetting, eventType);

      if (row[SOURCETYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
      {
        // The activity stream gets an entry only for notes without a SourceKey. Creates and
        // deletes are always logged. Edits are logged only when the audit remark is non-empty,
        // using the original document number. Cancel and uncancel events get no activity entry.
        if (row[SOURCEKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
        {
          string logRemark = "";
          auditTrail.BuildAuditLog(headerMap, detailMap, eventType, ref logRemark);

          Int64 docKey;
          if (row.RowState == DataRowState.Deleted)
            docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
          else
            docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

          string logDescription = "";
          if (eventType == AuditTrail.EventType.CreateDocument)
          {
            logDescription = Localizer.GetString((Enum)ARDNString.CreateNewARDN, (object)myUserAuthentication.LoginUserID, row[DOCNO_COL].ToString());
            Activity.Log(dbSetting, "RD", docKey, 0, logDescription, logRemark);
          }
          else if (eventType == AuditTrail.EventType.ModifyDocument)
          {
            if (logRemark.Length > 0)
            {
              logDescription = Localizer.GetString((Enum)ARDNString.UpdatedARDN, (object)myUserAuthentication.LoginUserID, row[DOCNO_COL, DataRowVersion.Original].ToString());
              Activity.Log(dbSetting, "RD", docKey, 0, logDescription, logRemark);
            }
          }
          else if (eventType == AuditTrail.EventType.RemoveDocument)
          {
            logDescription = Localizer.GetString((Enum)ARDNString.DeleteARDN, (object)myUserAuthentication.LoginUserID, row[DOCNO_COL, DataRowVersion.Original].ToString());
            Activity.Log(dbSetting, "RD", docKey, 0, logDescription, logRemark);
          }
        }
      }
    }

    /// <summary>
    /// Cancelling loads the note, sets the flag and saves through SaveARDN, so reversal of the
    /// postings follows from the save path above.
    /// </summary>
    public void CancelARDN(Int64 docKey, string userID)
    {
      ARDNEntity aDN = GetARDN(docKey);
      aDN.ARDNTable.Rows[0][CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(true);
      SaveARDN(aDN, userID);
    }

    public void CancelARDN(string docNo, string userID)
    {
      CancelARDN(GetDocKey(docNo), userID);
    }

    public void UncancelARDN(Int64 docKey, string userID)
    {
      ARDNEntity aDN = GetARDN(docKey);
      aDN.ARDNTable.Rows[0][CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(false);
      SaveARDN(aDN, userID);
    }

    public void UncancelARDN(string docNo, string userID)
    {
      UncancelARDN(GetDocKey(docNo), userID);
    }

    /// <summary>
    /// Deletes each key in turn and keeps going after failures. An AbortException is ignored, and
    /// any other exception is recorded against its key. All recorded errors are thrown together at
    /// the end. An empty array does nothing.
    /// </summary>
    public void DeleteARDNs(Int64[] docKey)
    {
      if (docKey == null)
        throw new ArgumentNullException("docKey");

      DeleteARDNException errors = new DeleteARDNException();
      for (int i = 0;i < docKey.Length; i++)
      {
        try
        {
          DeleteARDN(docKey[i]);
        }
        catch (CYDETOR.TelroNex.ContextException.AbortException)
        {
          //Ignore canceled operation
        }
        catch (Exception e)
        {
          errors.SetError(docKey[i], e);
        }
      }
      if (errors.Error.Count > 0)
        throw errors;
    }
    #endregion
     
    /// <summary>
    /// Only a SQL server type is supported, and any other type throws ArgumentException. The
    /// settings and authentication objects are attached, then both period fields are copied from
    /// the fiscal year.
    /// </summary>
    public static ARDNDataAccess Create(DBSetting dbSetting)
    {
      if (dbSetting.ServerType == DBServerType.SQL)
      {
        SqlARDNDataAccess obj = new SqlARDNDataAccess(dbSetting);
        obj.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        obj.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
        obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        obj.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
        obj.FiscalYearStartPeriod = obj.myFiscalYear.FiscalYearStartPeriod;
        obj.ActualDataStartPeriod = obj.myFiscalYear.ActualDataStartPeriod;
        return obj;
      }

      throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
    }

  }
}
