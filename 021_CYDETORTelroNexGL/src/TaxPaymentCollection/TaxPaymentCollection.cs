/*
 * Builds a DataSet of tax payment-basis data for a set of criteria. Create returns the
 * server-specific subclass; SQL Server is the only supported type, and any other type is passed to
 * ThrowServerTypeNotSupportedException. Inquire and InquireOutstandingServiceTax each start a
 * fresh DataSet and store the criteria. Each then calls two virtual query hooks in a fixed order:
 * a knock-off amount query first, then the payment-basis query. The hooks are empty here and are
 * filled in by the subclass. CalcRoundedValue spreads currency rounding over a running total.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;

using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.GL.TaxTransListing;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.TaxPaymentCollection
{
  #region TaxPaymentCollection
  public class TaxPaymentCollection
  {
    protected DBSetting myDBSetting;
    protected DecimalSetting myDecimalSetting;
    protected DataSet myTaxPaymentCollection;
    protected TaxPaymentCollectionFormCriteria myCriteria;
    protected TaxTransDocumentType myTaxTransDocumentType;

    public const string TAXTRANSACTIONPAYMENTBASISTABLENAME = "TaxTransactionPaymentBasis";
    public const string TAXTRANSACTIONPAYMENTBASISKNOCKOFFAMTTABLENAME = "TaxTransactionPaymentBasisKnockOffAmt";
    public const string TAXTYPETABLENAME = "TaxType";

    #region Public Property
    public DataSet DsTaxPaymentCollection
    {
      get { return myTaxPaymentCollection; }
    }
    public TaxTransDocumentType TaxTransDocumentType
    {
      get { return myTaxTransDocumentType; }
      set { myTaxTransDocumentType = value; }
    }
    #endregion
    #region Constructor
    /// <summary>
    /// Protected so that callers go through Create, which picks the subclass for the server type.
    /// </summary>
    protected TaxPaymentCollection(DBSetting dbSetting)
    {
      myDBSetting = dbSetting;
      myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
    }
    #endregion

    /// <summary>
    /// Only the SQLSERVER case assigns an instance. For any other type, instance stays null unless
    /// ThrowServerTypeNotSupportedException ends the call.
    /// </summary>
    public static TaxPaymentCollection Create(DBSetting dbSetting)
    {
      TaxPaymentCollection instance = null;
      switch (dbSetting.ServerType)
      {
        case DBServerType.SQLSERVER:
          instance = new TaxPaymentCollectionSQL(dbSetting);
          break;
        default:
          dbSetting.ThrowServerTypeNotSupportedException();
          break;
      }
      return instance;
    }

    #region Method
    /// <summary>
    /// Each call replaces the DataSet and criteria, so results from an earlier inquiry are not
    /// kept. The knock-off query runs before the payment-basis query.
    /// </summary>
    public void Inquire(TaxPaymentCollectionFormCriteria criteria)
    {
      myTaxPaymentCollection = new DataSet("TaxPaymentCollection");
      myCriteria = criteria;
      QueryTaxTransactionPaymentBasisKnockOffAmt();
      QueryTaxTransactionPaymentBasis();
    }

    /// <summary>
    /// Same sequence as Inquire, except the knock-off amounts come from the outstanding-service-tax
    /// query.
    /// </summary>
    public void InquireOutstandingServiceTax(TaxPaymentCollectionFormCriteria criteria)
    {
      myTaxPaymentCollection = new DataSet("TaxPaymentCollection");
      myCriteria = criteria;
      QueryTaxTransactionPaymentBasisKnockOffAmtForOutstandingServiceTax();
      QueryTaxTransactionPaymentBasis();
    }

    protected virtual void QueryTaxTransactionPaymentBasis()
    {
    }
    protected virtual void QueryTaxTransactionPaymentBasisKnockOffAmt()
    {
    }
    protected virtual void QueryTaxTransactionPaymentBasisKnockOffAmtForOutstandingServiceTax()
    {
    }

    /// <summary>
    /// Rounds the running total instead of each value, and returns the step between successive
    /// rounded totals. The rounded parts then add up to the rounded sum. With two-place rounding
    /// and both refs starting at 0, inputs 0.333, 0.333 and 0.334 return 0.33, 0.34 and 0.33, which
    /// total 1.00.
    /// </summary>
    protected decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
    {
      accValue += value;
      decimal roundedValue = myDecimalSetting.RoundCurrency(accValue);
      decimal displayValue = roundedValue - prevValue;
      prevValue = roundedValue;
      return displayValue;
    }
    #endregion
  }
  #endregion
}
