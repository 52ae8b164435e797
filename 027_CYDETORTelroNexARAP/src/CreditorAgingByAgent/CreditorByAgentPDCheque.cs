/*
 * Builds a DataSet of post-dated creditor payments (payments dated after the report date) for the
 * creditor aging by purchase agent report, together with the invoices and debit notes each payment
 * knocks off. A static factory returns the SQL Server subclass, which runs three queries into raw
 * tables. The base class then adds local currency amounts according to the multi-currency method.
 * It collapses each payment's cheque lines into one row with a joined cheque list and a summed
 * amount, and appends the knocked-off document numbers to the matching payment row.
 * InquireCreditorPaymentOnly stores the filters, date and settings in fields before the query
 * runs, so the query override reads them instead of taking arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
  /// <summary>
  /// Query post-dated cheque payments of creditors by purchase agent
  /// </summary>
  public class CreditorByAgentPDCheque
  {
    #region Result Data Table Name

    /// <summary>
    /// The final grouped table, exposed through PDCPaymentDataTable; the other three names hold the
    /// raw query results: payment cheque lines, invoice knock-offs and debit note knock-offs.
    /// </summary>
    public const string PDCPAYMENTTABLENAME = "PostDatedChequePayment";
    protected const string PDCPAYMENTTEMPTABLENAME = "PostDatedChequePaymentTemp";
    protected const string PDCPAYMENTINVOICETABLENAME = "PostDatedChequePaymentInvoice";
    protected const string PDCPAYMENTDNTABLENAME = "PostDatedChequePaymentDN";

    #endregion

    protected DBSetting myDBSetting;
    /// <summary>
    /// Replaced by a new DataSet on every InquireCreditorPaymentOnly call, so results of an earlier
    /// call are not merged with new ones.
    /// </summary>
    protected DataSet myResultDataSet;

    protected ArrayList myCreditorCode;
    protected ArrayList myPurchaseAgent;
    /// <summary>
    /// Sub creditor codes ORed into the creditor condition by OrParamGenerator; the list must not
    /// be null whenever the creditor filter type is not All.
    /// </summary>
    protected ArrayList mySubCreditorCode;

    /// <summary>
    /// Payments and knock-offs are selected only when the payment date is strictly later than this
    /// date, so a payment dated on the report date itself is left out.
    /// </summary>
    protected DateTime myReportDate;

    protected SearchFilter.Filter myCreditorFilter;
    protected SearchFilter.Filter myPurchaseAgentFilter;
    protected SearchFilter.Filter myAreaFilter;
    protected SearchFilter.Filter myCurrencyFilter;
    protected SearchFilter.Filter myCreditorTypeFilter;

    protected int myCommandTimeOut;
    /// <summary>
    /// Written as the literal DocType value of every payment row.
    /// </summary>
    protected const string PAYMENTTYPE = "PV";
    
    /// <summary>
    /// UseLocalCurrency converts amounts after the query with bank sell rates, All takes local
    /// amounts from the stored home rate in SQL, and UseOriginalCurrency leaves amounts
    /// unconverted.
    /// </summary>
    protected MultiCurrencyMethod myMultiCurrencyMethod;

    protected Settings.GeneralSetting myGeneralSetting;
    protected Settings.DecimalSetting myDecimalSetting;

    /// <summary>
    /// When true, every query is limited to its first two rows through ReportBuilderString.
    /// </summary>
    private bool IsReportBuilder;
    
    /// <summary>
    /// Rate table read by InLocalCurrency; it needs CurrencyCode and BankSellRate columns.
    /// </summary>
    private DataTable myLocalCurrencyDataTable;

    /// <summary>
    /// 返回查询结果
    /// </summary>
    public DataSet ResultDataSet
    {
      get { return myResultDataSet; }
    }
    
    /// <summary>
    /// 返回查询后得到的 Payment PDC DataTable
    /// </summary>
    public DataTable PDCPaymentDataTable
    {
      get { return (myPDCPaymentDataTable); }
    }
    /// <summary>
    /// Set at the end of InquireCreditorPaymentOnly and null until the first inquiry.
    /// </summary>
    private DataTable myPDCPaymentDataTable;

    #region QueryPaymentInvoiceDataSource

    /// <summary>
    /// Protected so instances come from Create, which also fills the settings fields that the base
    /// methods rely on.
    /// </summary>
    protected CreditorByAgentPDCheque() { }
    
    /// <summary>
    /// 将根据dbSetting 创建出合适的 CreditorByAgentPDCheque。
    /// </summary>
    /// <param name="dbSetting">Database Setting</param>
    /// <returns>Object CreditorByAgentPDCheque</returns>
    /// <exception cref="ArgumentException">Server type not supported</exception>
    public static CreditorByAgentPDCheque Create(DBSetting dbSetting)
    {
      CreditorByAgentPDCheque result;
      // Only SQL Server 2000 has a query subclass; any other server type throws here before any
      // settings are loaded.
      if (dbSetting.ServerType == DBServerType.SQL2000)
      {
        result = new CreditorByAgentPDChequeSql();
      }
      else
      {
        throw (new ArgumentException("Server type: " + dbSetting.ServerType + " not supported."));
      }
      result.myDBSetting = dbSetting;
      result.myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);
      result.myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
      return (result);
    }

    /// <summary>
    /// 查询 CreditorAgingByAgent 数据
    /// </summary>
    /// <param name="creditorCode">一个ArrayList对象，包含要查询的 Creditor。</param>
    /// <param name="reportDate">报告日期</param>
    /// <param name="localCurrencyTable">所有已使用的 Local Currency 数据</param>
    /// <param name="multiCurrencyMethod">Multi Currency Method</param>
    /// <param name="isReportBuilder">是否是 Report Builder</param>
    /// <param name="subCreditorCode">ArrayList 对象，包含查询到的所有 Sub Creditor</param>
    /// <param name="creditorFilter">filter</param>
    /// <param name="purchaseAgentFilter">filter</param>
    /// <param name="areaFilter">filter</param>
    /// <param name="currencyFilter">filter</param>
    /// <param name="creditorTypeFilter">filter</param>
    public void InquireCreditorPaymentOnly(ArrayList creditorCode, DateTime reportDate, 
      System.Data.DataTable localCurrencyTable, 
      MultiCurrencyMethod multiCurrencyMethod, bool isReportBuilder, ArrayList subCreditorCode,
      SearchFilter.Filter creditorFilter, SearchFilter.Filter purchaseAgentFilter,
      SearchFilter.Filter areaFilter, SearchFilter.Filter currencyFilter, SearchFilter.Filter creditorTypeFilter)
    {
      // Every argument is kept in a field because the virtual query and the processing helpers
      // read these fields instead of taking parameters.
      myCreditorCode = creditorCode;
      myReportDate = reportDate;

      myLocalCurrencyDataTable = localCurrencyTable;
      IsReportBuilder = isReportBuilder;

      myMultiCurrencyMethod = multiCurrencyMethod;
      
      myCreditorFilter = creditorFilter;
      myPurchaseAgentFilter = purchaseAgentFilter;
      myAreaFilter = areaFilter;
      myCurrencyFilter = currencyFilter;
      myCreditorTypeFilter = creditorTypeFilter;
      
      mySubCreditorCode = subCreditorCode;
      
      myResultDataSet = new DataSet();

      #region PDC Payment

      // Fills the three raw tables; every step below looks them up by name in myResultDataSet.
      QueryPaymentPDCheque(true);

      // Local amounts must exist before ProcessPostDatedCheque clones the temp table, because the
      // clone copies the schema as it is at that moment and PDChequeAddNewRow writes
      // LocalPaymentAmt unless the method is UseOriginalCurrency. In All mode the SQL already
      // returns LocalPaymentAmt and LocalAmount, so only the code and symbol columns are added.
      if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalCurrency)
      {
        InLocalCurrency(PDCPAYMENTTEMPTABLENAME, "PaymentAmt");
        InLocalCurrency(PDCPAYMENTINVOICETABLENAME, "Amount");
        InLocalCurrency(PDCPAYMENTDNTABLENAME, "Amount");
      }
      else if (myMultiCurrencyMethod == MultiCurrencyMethod.All)
      {
        AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, PDCPAYMENTTEMPTABLENAME);
        AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, PDCPAYMENTTEMPTABLENAME);
      }

      //like creditor aging group by cheque detail.
      ProcessPostDatedCheque(PDCPAYMENTTABLENAME, PDCPAYMENTTEMPTABLENAME);

      // Nullable with no default, so the first knock-off found for a payment sees DBNull and
      // starts the list instead of appending to it.
      AddColumn("KnockOffDocNo", "System.String", true, PDCPAYMENTTABLENAME);
      ProcessKnockOffDocNo(PDCPAYMENTINVOICETABLENAME, PDCPAYMENTTABLENAME);
      ProcessKnockOffDocNo(PDCPAYMENTDNTABLENAME, PDCPAYMENTTABLENAME);
      
      // ProcessKnockOffDocNo leaves a DocKey plus PurchaseAgent key on the table; it is cleared
      // before the table is handed out.
      myResultDataSet.Tables[PDCPAYMENTTABLENAME].PrimaryKey = null;
      myPDCPaymentDataTable = myResultDataSet.Tables[PDCPAYMENTTABLENAME];
      #endregion
    }
    #endregion

    #region Common

    /// <summary>
    /// Adds Local plus columnName and fills it with the amount times that currency's BankSellRate,
    /// e.g. PaymentAmt 100 at rate 4.2 gives LocalPaymentAmt 420. Home currency rows are then
    /// overwritten with the unconverted amount, whatever rate the table lists for them. Rows whose
    /// currency is neither listed nor the home currency keep DBNull.
    /// </summary>
    private void InLocalCurrency(string tableName, string columnName)
    {
      string localColumn = "Local" + columnName;

      if (myResultDataSet.Tables[tableName].Columns.Contains("CurrencyCode"))
      {
        myResultDataSet.Tables[tableName].DefaultView.Sort = "CurrencyCode";
      }

      // Nullable so that rows the loops below do not reach can stay DBNull; the code and symbol
      // columns default to the home currency, so existing rows take those values when the columns
      // are added.
      AddColumn(localColumn, "System.Decimal", true, tableName);
      AddColumn("LocalCurrencyCode", "System.String", false, myGeneralSetting.LocalCurrencyCode, tableName);
      AddColumn("LocalCurrencySymbol", "System.String", false, myGeneralSetting.LocalCurrencySymbol, tableName);

      for (int i = 0; i < myLocalCurrencyDataTable.Rows.Count; ++i)
      {
        // The code is passed through ToSingleQuoteString before it is placed between the quotes of
        // the Select filter.
        string filter = "CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myLocalCurrencyDataTable.Rows[i]["CurrencyCode"].ToString()) + "'";
        DataRow[] rows = myResultDataSet.Tables[tableName].Select(filter);
        for (int j = 0; j < rows.Length; ++j)
        {
          rows[j].BeginEdit();
          rows[j][localColumn] = CYDETOR.Data.Convert.ToDecimal(rows[j][columnName]) * CYDETOR.Data.Convert.ToDecimal(myLocalCurrencyDataTable.Rows[i]["BankSellRate"]);
          rows[j].EndEdit();
        }
      }

      // Runs after the rate loop, so home currency rows end up at a factor of one even if the rate
      // table lists the home currency.
      DataRow[] localCurrencyRow = myResultDataSet.Tables[tableName].Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(myGeneralSetting.LocalCurrencyCode) + "'");
      if (localCurrencyRow.Length > 0)
      {
        for (int i = 0; i < localCurrencyRow.Length; ++i)
        {
          localCurrencyRow[i].BeginEdit();
          localCurrencyRow[i][localColumn] = localCurrencyRow[i][columnName];
          localCurrencyRow[i].EndEdit();
        }
      }
    }

    /// <summary>
    /// Collapses the raw rows, one per cheque line, into one row per DocKey in a new table that has
    /// the temp table's schema and DocKey as primary key. The sorted view is walked once. Each time
    /// DocKey changes, the finished run from minIndex up to but excluding i is written, and the
    /// last row closes the final run. For example, keys 5, 5, 7 write a two-line row for 5 at i = 2
    /// and a one-line row for 7 at the end. An empty temp table gives an empty result table.
    /// </summary>
    private void ProcessPostDatedCheque(string tableName, string tempTableName)
    {
      DataTable table = myResultDataSet.Tables[tempTableName].Clone();
      table.TableName = tableName;
      DataColumn[] key = { table.Columns["DocKey"] };
      // With this key, Rows.Add throws if two runs share a DocKey; sorting by DocKey below keeps
      // equal keys adjacent, so each key forms one run.
      table.PrimaryKey = key;
      myResultDataSet.Tables.Add(table);

      myResultDataSet.Tables[tempTableName].DefaultView.Sort = "DocKey";

      // temp holds the current run's DocKey and temp1 its cheque text. These and the two totals
      // are passed by ref so PDChequeAddNewRow accumulates into them, and all are reset at each
      // new key.
      string temp = string.Empty;
      string temp1 = string.Empty;
      decimal paymentAmt = new decimal(0.0);
      decimal localPaymentAmt = new decimal(0.0);
      int minIndex = 0;

      DataView myView = myResultDataSet.Tables[tempTableName].DefaultView;
      for (int i = 0; i < myView.Count; ++i)
      {
        if (myView[i]["DocKey"].ToString() != temp)
        {
          if (i != 0)
          {
            PDChequeAddNewRow(minIndex, i, myView, tableName, temp, ref temp1, ref paymentAmt, ref localPaymentAmt);
          }

          temp = myView[i]["DocKey"].ToString();
          temp1 = string.Empty;

          minIndex = i;
          paymentAmt = new decimal(0.0);
          localPaymentAmt = new decimal(0.0);
        }

        // Checked after the key-change branch, so a last row that starts its own run is written as
        // a one-line run.
        if (i == myView.Count - 1)
        {
          PDChequeAddNewRow(minIndex, i + 1, myView, tableName, temp, ref temp1, ref paymentAmt, ref localPaymentAmt);
        }
      }
    }

    /// <summary>
    /// Builds the summary row for view rows minIndex up to i. It joins the cheque numbers into
    /// ChequeNo, sums PaymentAmt and, unless the method is UseOriginalCurrency, LocalPaymentAmt.
    /// Every other column value is copied from the run's first row only.
    /// </summary>
    private void PDChequeAddNewRow(int minIndex, int i, DataView myView, string tableName, string docKey, ref string chequeNo1, ref decimal paymentAmt, ref decimal localPaymentAmt)
    {
      for (int j = minIndex; j < i; ++j)
      {
        // The list is started by the first row, or by any later row while the list is still empty,
        // so leading lines without a cheque number are skipped.
        if (j == minIndex || chequeNo1.Length == 0)
        {
          if (myView[j]["ChequeNo"] != DBNull.Value && myView[j]["ChequeNo"].ToString().Length != 0)
          {
            // A one-line payment shows just its cheque number; with several lines each entry
            // carries its amount in brackets. For example, in UseOriginalCurrency with symbol $,
            // lines CHQ1 100 and CHQ2 50 give CHQ1 ($100.00), CHQ2 ($50.00), with the digits as
            // formatted by FormatCurrency.
            if (i != (minIndex + 1))
            {
              chequeNo1 = myView[j]["ChequeNo"].ToString() + " (";
              if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalCurrency ||
              myMultiCurrencyMethod == MultiCurrencyMethod.All)
              {
                chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
                chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
              }
              if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocalCurrency)
              {
                chequeNo1 += myView[j]["CurrencySymbol"].ToString();
                chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
              }
            }
            else
            {
              chequeNo1 = myView[j]["ChequeNo"].ToString();
            }
          }
        }
        else
        {
          // Once the list has started, later lines are appended even when their ChequeNo is empty.
          chequeNo1 = chequeNo1 + ", " + myView[j]["ChequeNo"].ToString() + " (";
          if (myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalCurrency ||
            myMultiCurrencyMethod == MultiCurrencyMethod.All)
          {
            chequeNo1 += myGeneralSetting.LocalCurrencySymbol;
            chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"])) + ")";
          }
          if (myMultiCurrencyMethod != MultiCurrencyMethod.UseLocalCurrency)
          {
            chequeNo1 += myView[j]["CurrencySymbol"].ToString();
            chequeNo1 = chequeNo1 + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"])) + ")";
          }
        }
        // Amounts are summed for every line, whether or not it has a cheque number.
        paymentAmt += CYDETOR.Data.Convert.ToDecimal(myView[j]["PaymentAmt"]);
        if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginalCurrency)
        {
          localPaymentAmt += CYDETOR.Data.Convert.ToDecimal(myView[j]["LocalPaymentAmt"]);
        }
      }
      
      DataRow row = myResultDataSet.Tables[tableName].NewRow();
      row.BeginEdit();
      foreach (DataColumn column in myResultDataSet.Tables[tableName].Columns)
      {
        // The target table is a clone of the view's table, so each of its column names exists in
        // the view.
        row[column.ColumnName] = myView[minIndex][column.ColumnName];
      }
      // Replaces the values copied from the first line with the run's joined and summed values.
      row["ChequeNo"] = chequeNo1;
      row["PaymentAmt"] = paymentAmt;
      if (myMultiCurrencyMethod != MultiCurrencyMethod.UseOriginalCurrency)
      {
        row["LocalPaymentAmt"] = localPaymentAmt;
      }
      row.EndEdit();
      myResultDataSet.Tables[tableName].Rows.Add(row);
    }

    /// <summary>
    /// Appends each knocked-off document to the grouped payment row whose DocKey equals the
    /// knock-off's KnockOffDocKey (the paying APPayment key) and whose PurchaseAgent matches. The
    /// payment side's agent comes from the creditor and the knock-off side's from the invoice or
    /// debit note. Knock-offs with a different agent or no matching payment are dropped. Entries
    /// are DocNo (symbol amount), comma separated: the local symbol with LocalAmount in
    /// UseLocalCurrency and All, the currency symbol with Amount otherwise.
    /// </summary>
    private void ProcessKnockOffDocNo(string knockOffTableName, string pDChequeTableName)
    {
      DataColumn[] key = { myResultDataSet.Tables[pDChequeTableName].Columns["DocKey"], myResultDataSet.Tables[pDChequeTableName].Columns["PurchaseAgent"] };
      // The wider key lets Rows.Find match on both columns; the table already holds one row per
      // DocKey, so it cannot contain duplicates under this key.
      myResultDataSet.Tables[pDChequeTableName].PrimaryKey = key;
      myResultDataSet.Tables[pDChequeTableName].DefaultView.Sort = "DocKey";

      foreach (DataRow re in myResultDataSet.Tables[knockOffTableName].Rows)
      {
        object[] docData = { re["KnockOffDocKey"], re["PurchaseAgent"] };
        DataRow re1 = myResultDataSet.Tables[pDChequeTableName].Rows.Find(docData);

        if (re1 != null)
        {
          string temp = string.Empty;
          re1.BeginEdit();
          // DBNull marks the first match for this payment; any other value means a list exists and
          // is extended with a comma.
          if (re1["KnockOffDocNo"] != DBNull.Value)
          {
            temp = ", " + re["DocNo"].ToString() + " (";
            if ((myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalCurrency) ||
              (myMultiCurrencyMethod == MultiCurrencyMethod.All))
            {
              temp += myGeneralSetting.LocalCurrencySymbol;
              temp = temp + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(re["LocalAmount"])) + ")";
            }
            else
            {
              temp += re["CurrencySymbol"].ToString();
              temp = temp + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(re["Amount"])) + ")";
            }
            re1["KnockOffDocNo"] += temp;
          }
          else
          {
            temp = re["DocNo"].ToString() + " (";
            if ((myMultiCurrencyMethod == MultiCurrencyMethod.UseLocalCurrency) ||
              (myMultiCurrencyMethod == MultiCurrencyMethod.All))
            {
              temp += myGeneralSetting.LocalCurrencySymbol;
              temp = temp + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(re["LocalAmount"])) + ")";
            }
            else
            {
              temp += re["CurrencySymbol"].ToString();
              temp = temp + myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(re["Amount"])) + ")";
            }
            re1["KnockOffDocNo"] = temp;
          }
          re1.EndEdit();
        }
      }
    }

    private void AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
    {
      AddColumn(columnName, columnType, allowDBNull, null, tableName);
    }

    /// <summary>
    /// columnType is a type name resolved with Type.GetType, such as System.Decimal; a null
    /// defaultValue leaves the column without a default.
    /// </summary>
    private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
    {
      DataColumn column = new DataColumn();
      column.DataType = Type.GetType(columnType);
      column.AllowDBNull = allowDBNull;
      if (defaultValue != null)
      {
        column.DefaultValue = defaultValue;
      }
      column.Caption = columnName;
      column.ColumnName = columnName;
      myResultDataSet.Tables[tableName].Columns.Add(column);
    }

    /// <summary>
    /// Inserted right after SELECT in every query, so in report builder mode each query returns at
    /// most two rows.
    /// </summary>
    protected string ReportBuilderString()
    {
      return ((IsReportBuilder) ? "TOP 2 " : "");
    }

    #endregion

    #region QueryPaymentInvoiceDataSource Virtual
    /// <summary>
    /// Query PDC 数据
    /// </summary>
    /// <param name="isCreditor"></param>
    protected virtual void QueryPaymentPDCheque(bool isCreditor) { }
    #endregion

    #region QueryRefundDataSource Virtual

    /// <summary>
    /// Query Refund PDC
    /// </summary>
    /// <param name="isCreditor"></param>
    protected virtual void QueryRefundPDCheque(bool isCreditor) { }
    #endregion
  }

    #region Sub Object

    /// <summary>
    /// Sql Server Query Method
    /// </summary>
    internal class CreditorByAgentPDChequeSql : CreditorByAgentPDCheque
    {
      /// <summary>
      /// Builds the whole WHERE condition for one command and adds every filter value as a
      /// parameter of cmd, so each query needs its own call with its own command. Because
      /// GetOthersWhereSqlCreditor never returns an empty string, the result always contains at
      /// least the NOT NULL test on the agent column.
      /// </summary>
      private string GetWhereSqlCreditor(SqlCommand cmd, string purchaseAgentColumnName, bool isPDChequeTable)
      {
        string result = GetCreditorWhereSql(cmd);

        // While a creditor filter is set, the sub creditor codes are ORed into the creditor
        // condition so their payments are included too.
        if (myCreditorFilter.Type != SearchFilter.FilterType.All && result.Length != 0)
        {
          result = "(" + result + OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";
        }

        string others = GetOthersWhereSqlCreditor(cmd, purchaseAgentColumnName, isPDChequeTable);
        if (result.Length != 0 && others.Length != 0)
        {
          result = "(" + result + " AND " + others + ")";
        }
        else if (result.Length == 0 && others.Length != 0)
        {
          result = others;
        }

        return (result);
      }

      private string GetCreditorWhereSql(SqlCommand cmd)
      {
        SearchFilter.SearchCriteria searchCriteria = new SearchFilter.SearchCriteria();
        searchCriteria.AddFilter(myCreditorFilter);
        return (searchCriteria.BuildSQL(cmd));
      }

      /// <summary>
      /// Combines the area, currency and creditor type filters, the purchase agent filter only when
      /// isPDChequeTable is true, a NOT NULL test on the given agent column, and the agent
      /// restriction from the current user's authentication settings. Both branches of the NOT NULL
      /// step yield a non-empty string.
      /// </summary>
      private string GetOthersWhereSqlCreditor(SqlCommand cmd, string purchaseAgentColumnName, bool isPDChequeTable)
      {
        SearchFilter.SearchCriteria searchCriteria = new SearchFilter.SearchCriteria();
        searchCriteria.AddFilter(myAreaFilter);
        searchCriteria.AddFilter(myCurrencyFilter);
        searchCriteria.AddFilter(myCreditorTypeFilter);
        if (isPDChequeTable)
        {
          searchCriteria.AddFilter(myPurchaseAgentFilter);
        }
        string result = searchCriteria.BuildSQL(cmd);
        if (result.Length != 0)
        {
          result = result + "AND " + purchaseAgentColumnName + " IS NOT NULL ";
        }
        else 
        {
          result = purchaseAgentColumnName + " IS NOT NULL ";
        }
        //purchase agent
        string purchaseAgentFilter = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
        if (result.Length > 0)
        {
          if (purchaseAgentFilter.Length > 0)
          {
            result = result + " AND " + purchaseAgentFilter;
          }

          return result;
        }
        else
        {
          if (purchaseAgentFilter.Length > 0)
          {
            return purchaseAgentFilter;
          }
          return "";
        }
      }

      private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
      {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < item.Count; ++i)
        {
          string theName = "@" + name + i;
          result.Append(" OR Creditor.AccNo = " + theName);
          cmd.Parameters.AddWithValue(theName, item[i].ToString());
        }
        return (result.ToString());
      }

      /// <summary>
      /// Only in All mode does the payment query compute LocalPaymentAmt itself, as the cheque line
      /// amount times the payment's ToHomeRate, e.g. 100 at 4.2 gives 420. In UseLocalCurrency the
      /// column is added later by InLocalCurrency.
      /// </summary>
      private string GetPaymentLocalCurrencyString(string master, string detail)
      {
        string localString;
        if (myMultiCurrencyMethod == MultiCurrencyMethod.All)
        {
          localString = ", (" + detail + ".PaymentAmt * " + master + ".ToHomeRate) AS LocalPaymentAmt ";
        }
        else
        {
          localString = string.Empty;
        }
        return (localString);
      }

      protected override void QueryPaymentPDCheque(bool isCreditor)
      {
        SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);

        SqlCommand paymentCmd = new SqlCommand();
        paymentCmd.Connection = con;
        // Payment rows are filtered on the creditor's agent and also get the purchase agent
        // filter; the knock-off queries use the document's own agent column without that filter.
        string paymentWhere = GetWhereSqlCreditor(paymentCmd, "Creditor.PurchaseAgent", true);
        if (paymentWhere.Length > 0)
        {
          // The condition follows the fixed date and cancelled tests in the SQL, so it needs a
          // leading AND.
          paymentWhere = "AND " + paymentWhere;
        }
        SqlCommand invoiceKnockOffCmd = new SqlCommand();
        invoiceKnockOffCmd.Connection = con;
        string invoiceKnockOffWhere = GetWhereSqlCreditor(invoiceKnockOffCmd, "A.PurchaseAgent", false);
        if (invoiceKnockOffWhere.Length > 0)
        {
          invoiceKnockOffWhere = "AND " + invoiceKnockOffWhere;
        }
        SqlCommand debitNoteKnockOffCmd = new SqlCommand();
        debitNoteKnockOffCmd.Connection = con;
        string debitNoteKnockOffWhere = GetWhereSqlCreditor(debitNoteKnockOffCmd, "A.PurchaseAgent", false);
        if (debitNoteKnockOffWhere.Length > 0)
        {
          debitNoteKnockOffWhere = "AND " + debitNoteKnockOffWhere;
        }

        //1) Payment
        string pDChequePaymentSql =
          "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, B.CreditorPaymentAmt AS PaymentAmt, B.ChequeNo, Creditor.PurchaseAgent, " +
            "A.CreditorCode AS GroupCreditorCode, D.CurrencySymbol, D.CurrencyCode, DocType = '" + PAYMENTTYPE + "' " + GetPaymentLocalCurrencyString("A", "B") +
          "FROM " +
            "APPayment A " +
              "INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
              "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
              "LEFT OUTER JOIN Currency D ON Creditor.CurrencyCode = D.CurrencyCode " +
          "WHERE " +
            "A.DocDate > @ReportDate AND A.Cancelled = 'F' " +
            paymentWhere;
        string pDChequePaymentKnockOffSql;
        // Outside All mode no LocalAmount is selected; in UseLocalCurrency, InLocalCurrency
        // derives it afterwards from Amount.
        if (myMultiCurrencyMethod != MultiCurrencyMethod.All)
        {
          pDChequePaymentKnockOffSql =
            "SELECT " + ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent " +
            "FROM " +
              "APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
            "WHERE " +
              "C.DocDate > @ReportDate " + 
              invoiceKnockOffWhere;
        }
        else
        {
          // Sums the knock-off detail local amounts into LocalAmount. Grouping by KnockOffKey
          // keeps two knock-offs with the same document and amount as separate rows.
          pDChequePaymentKnockOffSql =
            "SELECT " + ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent " +
            "FROM " +
              "APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey " +
                "LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
            "WHERE " +
              "C.DocDate > @ReportDate " +
              invoiceKnockOffWhere +
            "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent ";
        }
        // Same shape as the invoice queries, reading debit notes from APDN instead of APInvoice.
        string pDChequePaymentKnockOffSQLDebitNote;
        if (myMultiCurrencyMethod != MultiCurrencyMethod.All)
        {
          pDChequePaymentKnockOffSQLDebitNote =
            "SELECT " + ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent " +
            "FROM " +
              "APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
            "WHERE " +
              "C.DocDate > @ReportDate " +
              debitNoteKnockOffWhere;
        }
        else
        {
          pDChequePaymentKnockOffSQLDebitNote =
            "SELECT " + ReportBuilderString() + "A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent " +
            "FROM " +
              "APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey " +
                "LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
            "WHERE " +
              "C.DocDate > @ReportDate " +
              debitNoteKnockOffWhere +
            "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode, A.PurchaseAgent ";
        }
        paymentCmd.CommandText = pDChequePaymentSql;
        paymentCmd.CommandTimeout = myCommandTimeOut;
        invoiceKnockOffCmd.CommandText = pDChequePaymentKnockOffSql;
        invoiceKnockOffCmd.CommandTimeout = myCommandTimeOut;
        debitNoteKnockOffCmd.CommandText = pDChequePaymentKnockOffSQLDebitNote;
        debitNoteKnockOffCmd.CommandTimeout = myCommandTimeOut;

        try
        {
          // Filter parameters were already added while each WHERE string was built; only
          // @ReportDate is left to add, once per command.
          con.Open();
          paymentCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
          invoiceKnockOffCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
          debitNoteKnockOffCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
          SqlDataAdapter paymentAdapter = new SqlDataAdapter(paymentCmd);
          SqlDataAdapter invoiceKnockOffAdapter = new SqlDataAdapter(invoiceKnockOffCmd);
          SqlDataAdapter debitNoteKnockOffAdapter = new SqlDataAdapter(debitNoteKnockOffCmd);
          // Each Fill creates its table under the given name in the new DataSet, which the base
          // class methods then look up.
          paymentAdapter.Fill(myResultDataSet, PDCPAYMENTTEMPTABLENAME);
          invoiceKnockOffAdapter.Fill(myResultDataSet, PDCPAYMENTINVOICETABLENAME);
          debitNoteKnockOffAdapter.Fill(myResultDataSet, PDCPAYMENTDNTABLENAME);
        }
        catch (SqlException e1)
        {
          // SQL errors are passed to the shared handler; either way the finally block closes and
          // disposes the connection.
          DataError.HandleSqlException(e1);
        }
        finally
        {
          con.Close();
          con.Dispose();
        }
      }
    }

    #endregion
}
