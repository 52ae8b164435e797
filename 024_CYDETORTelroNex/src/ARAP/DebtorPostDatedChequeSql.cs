/*
 * Builds and runs the SQL behind a post-dated cheque report, and finds the first and last values
 * of a column for report filters. For payments and for refunds, QueryPaymentPDCheque and
 * QueryRefundPDCheque each run three queries on one connection and fill three tables of
 * myResultDataSet: the cheque documents dated after the report date, then the invoices and debit
 * notes those documents knock off. All three queries use the same debtor WHERE text from
 * GetWhereSqlDebtor, built once per command. ReportBuilderFilter.Create picks the SQL Server
 * subclass, and GetFilter then sets FirstItem and LastItem from a TOP query.
 */
namespace CYDETOR.TelroNex.ARAP {

  /// <summary>
  /// SQL Server form of the post-dated cheque report. It reads the filters, currency method, report
  /// date and timeout set up by the base class.
  /// </summary>
  class DebtorPostDatedChequeSql : DebtorPostDatedCheque {

    string GetWhereSqlDebtor(System.Data.SqlClient.SqlCommand cmd, string salesAgentColumnName) {
      string whereSql = GetDebtorWhereSql(cmd);

      // The sub-debtor codes are ORed in only when the debtor filter is active and produced SQL.
      // An empty debtor fragment gets no OR list, so codes are never added on their own.
      if (myDebtorFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.None && whereSql.Length > 0) {
        whereSql = "(" + whereSql + this.OrParamGenerator(this.mySubDebtorCode, "DebtorCode", cmd) + ")";
      }

      string othersWhereSql = this.GetOthersWhereSqlDebtor(cmd, salesAgentColumnName);

      // When only the debtor part exists it is returned unchanged. When both parts are empty the
      // result stays empty.
      if (whereSql.Length > 0 && othersWhereSql.Length > 0) {
        whereSql = "(" + whereSql + " AND " + othersWhereSql + ")";
      } else if (whereSql.Length == 0 && othersWhereSql.Length > 0) { //check if debtor code filter is not applied
        whereSql = othersWhereSql;
      }

      return whereSql;
    }

    /// <summary>
    /// Wraps the single debtor filter in a SearchCriteria so that it builds its SQL and adds its
    /// parameters to cmd.
    /// </summary>
    string GetDebtorWhereSql(System.Data.SqlClient.SqlCommand cmd) {
      CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
      criteria.AddFilter(myDebtorFilter);
      return criteria.BuildSQL(cmd);
    }

    /// <summary>
    /// Combines the area, currency, debtor type and sales agent filters with the user's agent
    /// restriction on salesAgentColumnName. For statements it adds StatementType != 'N'. Each part
    /// is optional, and the result is empty only when none applies and IsDebtorStatement is false.
    /// </summary>
    string GetOthersWhereSqlDebtor(System.Data.SqlClient.SqlCommand cmd, string salesAgentColumnName) {
      CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
      criteria.AddFilter(myAreaFilter);
      criteria.AddFilter(myCurrencyFilter);
      criteria.AddFilter(myDebtorTypeFilter);
      criteria.AddFilter(mySalesAgentFilter);
      string whereSql = criteria.BuildSQL(cmd);
      // The user's agent restriction uses the column name given by the caller, so each query can
      // point it at its own table alias.
      string agSql = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);

      if (whereSql.Length > 0 && agSql.Length > 0) {
        whereSql = whereSql + "AND " + agSql;
      }
      else if (agSql.Length > 0) {
        whereSql = agSql;
      }

      // For debtor statements this condition is always present, even when no other filter is set.
      if (this.IsDebtorStatement == true) {
        if (whereSql.Length > 0) return whereSql + "AND StatementType != 'N' ";
        else return "StatementType != 'N' ";
      } else {
        return whereSql;
      }
    }

    string OrParamGenerator(System.Collections.ArrayList item, string name, System.Data.SqlClient.SqlCommand cmd) {
      System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
      for (int i = 0; i < item.Count; i++) {
        string paramName = "@" + name + i;
        strBuilder.Append(" OR Debtor.AccNo = " + paramName);
        cmd.Parameters.AddWithValue(paramName, item[i].ToString());
      }
      return strBuilder.ToString();
    }


    /// <summary>
    /// Returns an extra select column with a leading comma, so it can follow the last column of a
    /// SELECT list. It is used only in LocalCurrencyByDocument mode; otherwise it returns an empty
    /// string. Example: ("A", "B") gives ", (B.PaymentAmt * A.ToHomeRate) AS LocalPaymentAmt ".
    /// </summary>
    string GetPaymentLocalCurrencyString(string master, string detail) {

      string result;
      if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
        result = System.String.Format(", ({0}.PaymentAmt * {1}.ToHomeRate) AS LocalPaymentAmt ", detail, master);
      else
        result = string.Empty;

      return result;
    }


    /// <summary>
    /// Loads payment cheques dated after myReportDate, plus the invoices and debit notes those
    /// payments knock off, into three tables of myResultDataSet. The isDebtor argument is not read
    /// here.
    /// </summary>
    protected override void QueryPaymentPDCheque(bool isDebtor) {
      System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
      System.Data.SqlClient.SqlCommand tempCmd = new System.Data.SqlClient.SqlCommand();
      tempCmd.Connection = connection;

      // Each command gets its own WHERE text, because the filter parameters belong to the command
      // they were added to. The payment query filters agents on the Debtor table, while the
      // knock-off queries use A.SalesAgent.
      string tempWhere = this.GetWhereSqlDebtor(tempCmd, "Debtor.SalesAgent");
      if (tempWhere.Length > 0) { tempWhere = "AND " + tempWhere; }

      System.Data.SqlClient.SqlCommand invoiceCmd = new System.Data.SqlClient.SqlCommand();
      invoiceCmd.Connection = connection;
      string invoiceWhere = this.GetWhereSqlDebtor(invoiceCmd, "A.SalesAgent");
      if (invoiceWhere.Length > 0) { invoiceWhere = "AND " + invoiceWhere; }

      System.Data.SqlClient.SqlCommand dnCmd = new System.Data.SqlClient.SqlCommand();
      dnCmd.Connection = connection;
      string dnWhere = this.GetWhereSqlDebtor(dnCmd, "A.SalesAgent");
      if (dnWhere.Length > 0) { dnWhere = "AND " + dnWhere; }


      // One row per payment detail line of an uncancelled payment. Payment details join by DocKey,
      // and the currency comes from the debtor's currency, so a debtor with no currency row still
      // appears with null currency columns.
      string tempString = "SELECT "
        + ReportBuilderString()
        + "A.DocKey, "
        + "A.DocNo, "
        + "A.DebtorCode, "
        + "A.DocDate, "
        + "B.DebtorPaymentAmt AS PaymentAmt, "
        + "B.ChequeNo, "
        + "Debtor.SalesAgent, "
        + "A.DebtorCode AS GroupDebtorCode, "
        + "D.CurrencySymbol, "
        + "D.CurrencyCode, "
        + "DocType = 'OR' " + GetPaymentLocalCurrencyString("A", "B")

        + "FROM ARPayment A "
        + "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey "
        + "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo "
        + "LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode "
        + "WHERE A.DocDate > @ReportDate AND A.Cancelled = 'F' "
        + tempWhere;

      // Outside local-currency mode, each knock-off row returns its amount as stored. The
      // knock-off is linked to its payment through KnockOffDocKey = C.DocKey.
      System.String invoiceString;
      if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {

        invoiceString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARInvoice A "
          + "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + invoiceWhere;

      } else {
        // In local-currency mode the knock-off detail rows are summed into LocalAmount.
        // B.KnockOffKey is in the GROUP BY, so two knock-offs of the same invoice by one payment
        // stay as separate rows. A knock-off with no detail rows is dropped by the inner join.
        invoiceString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "SUM(D.LocalPaymentAmt) AS LocalAmount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARInvoice A "
          + "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "INNER JOIN ARPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + invoiceWhere
          + "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";
      }

      // Same two shapes as the invoice query, but for debit notes in ARDN.
      System.String DNString;
      if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {

        DNString = "SELECT "
          + ReportBuilderString()
          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARDN A "
          + "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + dnWhere;

      } else {
        DNString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "SUM(D.LocalPaymentAmt) AS LocalAmount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARDN A "
          + "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARPayment C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "INNER JOIN ARPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + dnWhere
          + "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";
      }

      // All three commands share myCommandTimeOut.
      tempCmd.CommandText = tempString;
      tempCmd.CommandTimeout = myCommandTimeOut;
      invoiceCmd.CommandText = invoiceString;
      invoiceCmd.CommandTimeout = myCommandTimeOut;
      dnCmd.CommandText = DNString;
      dnCmd.CommandTimeout = myCommandTimeOut;

      // The connection is opened once, so the three fills run one after another on the same open
      // connection.
      try {
        connection.Open();
        // @ReportDate is added to each command separately. Its name does not clash with the filter
        // parameters, which are named after columns and indexes.
        tempCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
        invoiceCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
        dnCmd.Parameters.AddWithValue("@ReportDate", myReportDate);

        System.Data.SqlClient.SqlDataAdapter tempDataAdapter = new System.Data.SqlClient.SqlDataAdapter(tempCmd);
        System.Data.SqlClient.SqlDataAdapter invoiceDataAdapter = new System.Data.SqlClient.SqlDataAdapter(invoiceCmd);
        System.Data.SqlClient.SqlDataAdapter DNDataAdapter = new System.Data.SqlClient.SqlDataAdapter(dnCmd);

        // Each fill adds rows to a table of myResultDataSet named by a constant. If a table
        // already holds rows, new rows are added to them.
        tempDataAdapter.Fill(myResultDataSet, PDCPAYMENTTEMPTABLENAME);
        invoiceDataAdapter.Fill(myResultDataSet, PDCPAYMENTINVOICETABLENAME);
        DNDataAdapter.Fill(myResultDataSet, PDCPAYMENTDNTABLENAME);

      } catch (System.Data.SqlClient.SqlException e) {
        // SQL errors go to the shared handler instead of being thrown from here. The finally block
        // then closes and disposes the connection whether or not the fills succeeded.
        CYDETOR.Data.DataError.HandleSqlException(e);
      } finally {
        connection.Close();
        connection.Dispose();
      }
    }

    /// <summary>
    /// Mirrors QueryPaymentPDCheque for refunds, writing to the refund table names. The isDebtor
    /// argument is not read here either.
    /// </summary>
    protected override void QueryRefundPDCheque(bool isDebtor) {
      System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
      System.Data.SqlClient.SqlCommand tempCmd = new System.Data.SqlClient.SqlCommand();
      tempCmd.Connection = connection;

      string tempWhere = this.GetWhereSqlDebtor(tempCmd, "Debtor.SalesAgent");
      if (tempWhere.Length > 0) { tempWhere = "AND " + tempWhere; }

      System.Data.SqlClient.SqlCommand invoiceCmd = new System.Data.SqlClient.SqlCommand();
      invoiceCmd.Connection = connection;
      string invoiceWhere = this.GetWhereSqlDebtor(invoiceCmd, "A.SalesAgent");
      if (invoiceWhere.Length > 0) { invoiceWhere = "AND " + invoiceWhere; }

      System.Data.SqlClient.SqlCommand dnCmd = new System.Data.SqlClient.SqlCommand();
      dnCmd.Connection = connection;
      string dnWhere = this.GetWhereSqlDebtor(dnCmd, "A.SalesAgent");
      if (dnWhere.Length > 0) { dnWhere = "AND " + dnWhere; }


      // Refund amounts are multiplied by ToDebtorRate, giving the amount in the debtor's currency.
      // The row is tagged 'RF' instead of 'OR'.
      string tempString = "SELECT "
        + ReportBuilderString()

        + "A.DocKey, "
        + "A.DocNo, "
        + "A.DebtorCode, "
        + "A.DocDate, "
        + "D.CurrencyCode, "
        + "(B.PaymentAmt * ToDebtorRate) AS PaymentAmt, "
        + "B.ChequeNo, "
        + "Debtor.SalesAgent, "
        + "A.DebtorCode AS GroupDebtorCode, "
        + "D.CurrencySymbol, "
        + "DocType = 'RF' " + GetPaymentLocalCurrencyString("A", "B")

        + "FROM ARRefund A "
        + "INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey "
        + "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo "
        + "LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode "
        + "WHERE A.DocDate > @ReportDate AND A.Cancelled = 'F' "
        + tempWhere;

      System.String invoiceString;

      // The refund knock-off queries follow the same rule as the payment ones. Rows are only
      // summed and grouped in LocalCurrencyByDocument mode.
      if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {

        invoiceString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARInvoice A "
          + "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARRefund C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + invoiceWhere;

      } else {

        // In this branch the currency comes from the refund document C, not from the debtor.
        invoiceString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "SUM(D.LocalPaymentAmt) AS LocalAmount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARInvoice A "
          + "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARRefund C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "INNER JOIN ARRefundKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey "
          + "LEFT OUTER JOIN Currency E ON C.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + invoiceWhere
          + "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";
      }

      System.String DNString;
      if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument) {
        DNString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARDN A "
          + "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARRefund C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + dnWhere;

      } else {

        DNString = "SELECT "
          + ReportBuilderString()

          + "A.DocNo, "
          + "C.DocKey AS KnockOffDocKey, "
          + "B.Amount, "
          + "SUM(D.LocalPaymentAmt) AS LocalAmount, "
          + "E.CurrencySymbol, "
          + "E.CurrencyCode "

          + "FROM ARDN A "
          + "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey "
          + "INNER JOIN ARRefund C ON B.DocKey = C.DocKey "
          + "INNER JOIN DEBTOR ON A.DebtorCode = Debtor.AccNo "
          + "INNER JOIN ARRefundKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey "
          + "LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode "

          + "WHERE C.DocDate > @ReportDate "
          + dnWhere
          + "GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";
      }

      tempCmd.CommandText = tempString;
      tempCmd.CommandTimeout = myCommandTimeOut;
      invoiceCmd.CommandText = invoiceString;
      invoiceCmd.CommandTimeout = myCommandTimeOut;
      dnCmd.CommandText = DNString;
      dnCmd.CommandTimeout = myCommandTimeOut;

      try {
        connection.Open();
        tempCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
        invoiceCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
        dnCmd.Parameters.AddWithValue("@ReportDate", myReportDate);

        System.Data.SqlClient.SqlDataAdapter tempDataAdapter = new System.Data.SqlClient.SqlDataAdapter(tempCmd);
        System.Data.SqlClient.SqlDataAdapter invoiceDataAdapter = new System.Data.SqlClient.SqlDataAdapter(invoiceCmd);
        System.Data.SqlClient.SqlDataAdapter DNDataAdapter = new System.Data.SqlClient.SqlDataAdapter(dnCmd);

        // Refund results go to the refund tables, kept apart from the payment tables filled above.
        tempDataAdapter.Fill(myResultDataSet, PDCREFUNDTEMPTABLENAME);
        invoiceDataAdapter.Fill(myResultDataSet, PDCREFUNDINVOICETABLENAME);
        DNDataAdapter.Fill(myResultDataSet, PDCREFUNDDNTABLENAME);
      } catch (System.Data.SqlClient.SqlException e) {
        CYDETOR.Data.DataError.HandleSqlException(e);
      } finally {
        connection.Close();
        connection.Dispose();
      }
    }
  }

  /// <summary>
  /// Finds the first and last values of a column for report range filters. Instances come only from
  /// Create, which picks the subclass for the database server type.
  /// </summary>
  public class ReportBuilderFilter {

    protected CYDETOR.Data.DBSetting myDBSetting;

    /// <summary>
    /// Both values stay empty strings until GetFilter finds at least one row.
    /// </summary>
    protected string firstItem;
    protected string lastItem;

    public string FirstItem {
      get { return firstItem; }
    }
    public string LastItem {
      get { return lastItem; }
    }

    internal ReportBuilderFilter() {
      firstItem = string.Empty;
      lastItem = string.Empty;
    }

    /// <summary>
    /// Throws ArgumentNullException for a null setting. Only the SQL server type creates an
    /// instance. The setting is stored after construction, so GetFilter must not be called on an
    /// object built any other way.
    /// </summary>
    public static ReportBuilderFilter Create(CYDETOR.Data.DBSetting aDBSetting) {

      ReportBuilderFilter NewReportBuilderFilter = null;

      if (aDBSetting == null) throw new System.ArgumentNullException();

      if (aDBSetting.ServerType == CYDETOR.Data.DBServerType.SQL) {
        NewReportBuilderFilter = new ReportBuilderFilterSql();
      } else {
        // For other server types the setting's own exception method is called.
        aDBSetting.ThrowServerTypeNotSupportedException();
      }

      NewReportBuilderFilter.myDBSetting = aDBSetting;
      return NewReportBuilderFilter;

    }

    /// <summary>
    /// The base version does nothing, so FirstItem and LastItem stay empty.
    /// </summary>
    public virtual void GetFilter(int total, string columnName, string tableName) {
    }

  }

  class ReportBuilderFilterSql : ReportBuilderFilter {

    /// <summary>
    /// Reads the first total values of columnName in ascending order and keeps the first and last
    /// of them. Example: total 10 over the codes A01 to A50 gives FirstItem "A01" and LastItem
    /// "A10". With only 3 rows, LastItem is the third.
    /// </summary>
    public override void GetFilter(int total, string columnName, string tableName) {
      // The column and table names are put into the SQL text as given; only total is formatted
      // here.
      string tempString = "SELECT TOP " + total.ToString() + " " + columnName + " FROM " + tableName + " ORDER BY " + columnName;

      System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
      System.Data.SqlClient.SqlCommand tempCmd = new System.Data.SqlClient.SqlCommand();
      tempCmd.Connection = connection;
      tempCmd.CommandText = tempString;
      System.Data.DataTable resultTable = new System.Data.DataTable();

      try {

        connection.Open();
        System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(tempCmd);
        dataAdapter.Fill(resultTable);

        // With no rows, the earlier FirstItem and LastItem are kept as they were.
        if (resultTable.Rows.Count > 0) {
          firstItem = resultTable.Rows[0][0].ToString();
          lastItem = resultTable.Rows[resultTable.Rows.Count - 1][0].ToString();
        }

      } catch (System.Data.SqlClient.SqlException e) {
        // SQL errors go to the shared handler, and the values stay unchanged because they are set
        // only after a successful fill.
        CYDETOR.Data.DataError.HandleSqlException(e);
      } finally {
        connection.Close();
        connection.Dispose();
      }

    }

  }

}
