/*
 * Holds the report criteria: a date range plus debtor and tax type filters. The criteria are saved
 * and loaded through PersistenceUtil under a fixed setting name. The helper loads saved criteria
 * when it is created, and falls back to new defaults if loading fails or returns null. Its Inquire
 * copies the dates from two DateEdit controls into the criteria and runs a new
 * TaxPaymentCollection. It then exposes the resulting DataSet and its payment-basis table.
 * SaveSetting writes the current criteria back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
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
  #region TaxPaymentCollectionFormCriteria
  /// <summary>
  /// Marked serializable because instances are stored and restored by
  /// PersistenceUtil.LoadCriteriaData and SaveCriteriaData.
  /// </summary>
  [Serializable()]
  public class TaxPaymentCollectionFormCriteria : ReportCriteria
  {
    private DateTime myFromDate;
    private DateTime myToDate;
    private Filter myDebtorFilter;
    private Filter myTaxTypeFilter;

    public DateTime FromDate
    {
      get { return myFromDate; }
      // Only the date part is kept, so a value of 5 March 14:30 is stored as 5 March 00:00.
      set { myFromDate = value.Date; }
    }
    public DateTime ToDate
    {
      get { return myToDate; }
      set { myToDate = value.Date; }
    }

    public Filter DebtorFilter
    {
      get { return myDebtorFilter; }
      internal set { myDebtorFilter = value; }
    }

    /// <summary>
    /// Read-only, so the filter is always the instance made in the constructor.
    /// </summary>
    public Filter TaxTypeFilter
    {
      get { return myTaxTypeFilter; }
    }

    public TaxPaymentCollectionFormCriteria()
    {
      myDebtorFilter = new Filter("G", "DebtorCode", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.Debtor);
      myTaxTypeFilter = new Filter("A", "TaxType", Localizer.GetString(CommonStringId.TaxType), FilterControlType.TaxTypeComboBox);
      // Stored version 2, which matches the value InitCurrentVersion sets.
      myVersion = 2;
    }

    public override void InitCurrentVersion()
    {
      myCurrentVersion = 2;
    }

		/// <summary>
		/// Appends the from and to dates in long date format to the base list. The tax type filter
		/// text is added only when it is non-empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
      ArrayList results = base.GetFilterOptionsText();
			string displayText = String.Empty;

			results.Add(Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
			results.Add(Localizer.GetString(CommonStringId.ToDate, myToDate.ToLongDateString()));

			displayText = myTaxTypeFilter.BuildReadableText(false);
			if (displayText.Length > 0)
				results.Add(displayText);

			return results;
		}
  }
  #endregion

  #region TaxPaymentCollectionFormHelper
  public class TaxPaymentCollectionFormHelper
  {
    protected DBSetting myDBSetting;
    protected TaxPaymentCollectionFormCriteria myCriteria;

    /// <summary>
    /// Set by Inquire to the TaxTransactionPaymentBasis table of the returned DataSet.
    /// </summary>
    private DataTable mydtblTaxPaymentCollection;
    private DataSet mydsTaxPaymentCollection;
    private DateEdit myFromDate;
    private DateEdit myToDate;

    #region Public Members
    public TaxPaymentCollectionFormCriteria Criteria
    {
      get { return myCriteria; }
      set { myCriteria = value; }
    }

    public DataTable dtblTaxPaymentCollection
    {
      get { return mydtblTaxPaymentCollection; }
    }

    public DataSet dsTaxPaymentCollection
    {
      get { return mydsTaxPaymentCollection; }
    }

    #endregion

    #region Constructor
    /// <summary>
    /// Any exception from loading the saved criteria is swallowed. Both a failed load and a null
    /// result give default criteria, so myCriteria is never null after construction.
    /// </summary>
    internal TaxPaymentCollectionFormHelper(DBSetting dbSetting)
    {
      myDBSetting = dbSetting;

      try
      {
				myCriteria = ((TaxPaymentCollectionFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "TaxPaymentCollectionFormCriteria.setting"));
      }
      catch (Exception)
			{
      }

      if (myCriteria == null)
        myCriteria = new TaxPaymentCollectionFormCriteria();
    }
    /// <summary>
    /// Same server-type switch as TaxPaymentCollection.Create; only SQLSERVER produces an instance.
    /// </summary>
    public static TaxPaymentCollectionFormHelper Create(DBSetting dbSetting)
    {
      TaxPaymentCollectionFormHelper instance = null;
      switch (dbSetting.ServerType)
      {
        case DBServerType.SQLSERVER:
          instance = new TaxPaymentCollectionFormHelper(dbSetting);
          break;
        default:
          dbSetting.ThrowServerTypeNotSupportedException();
          break;
      }
      return instance;
    }
    public void SaveSetting()
    {
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "TaxPaymentCollectionFormCriteria.setting");
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// The criteria setters drop the time of day from both DateEdit values. A new
    /// TaxPaymentCollection is created on every call.
    /// </summary>
    public void Inquire(DateEdit fromDate, DateEdit toDate)
    {
      myFromDate = fromDate;
      myToDate = toDate;
      myCriteria.FromDate = fromDate.DateTime;
      myCriteria.ToDate = toDate.DateTime;

      TaxPaymentCollection taxPaymentCollection = TaxPaymentCollection.Create(myDBSetting);
      taxPaymentCollection.Inquire(myCriteria);
      mydsTaxPaymentCollection = taxPaymentCollection.DsTaxPaymentCollection;
      if (mydsTaxPaymentCollection != null)
      {
        // Lookup by name, which yields null if the DataSet has no table of that name.
        mydtblTaxPaymentCollection = mydsTaxPaymentCollection.Tables[TaxPaymentCollection.TAXTRANSACTIONPAYMENTBASISTABLENAME];
      }
      else
      {
        mydtblTaxPaymentCollection = null;
      }
    }

    #endregion
  }
  #endregion
}
