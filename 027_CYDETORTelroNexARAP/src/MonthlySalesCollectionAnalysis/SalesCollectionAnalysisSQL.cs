/*
 * Builds and runs the SQL Server queries behind a monthly sales and collection analysis per
 * debtor, filling the inherited dataset's named tables. QueryDebtor and QueryIsParentDebtor read
 * debtor master rows through the shared myCmd. QueryInvoice, QueryCN, QueryDN and QueryPayment
 * each sum one document type per debtor per calendar month and pass their text to ExecuteSQL,
 * which runs it on the shared myCmdDoc. Parameters such as @FromDate, @ToDate and @DebtorList
 * therefore have to be on myCmdDoc before these run. QueryZeroDebtorCodeProvided instead loads
 * empty result sets so the tables exist with columns but no rows.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
public class SalesCollectionAnalysisSQL:SalesCollectionAnalysis
{
    #region variable
    protected string sqlCriteria = "i.DocDate >= @FromDate AND i.DocDate <= @ToDate ";
    /// <summary>
    /// Appended last to every document query. CHAR(7) over CONVERT style 121 (yyyy-mm-dd
    /// hh:mi:ss.mmm) keeps only the yyyy-mm prefix, so rows are summed per debtor per month and
    /// sorted by debtor then month. Any non-grouped column selected with it must be an aggregate.
    /// </summary>
    protected string sqlGroupBy = "GROUP BY i.DebtorCode, A.CompanyName, Convert(CHAR(7),i.DocDate,121) " +
                                        "ORDER BY i.DebtorCode, Convert(CHAR(7),i.DocDate,121)";
    #endregion

    #region Constructor
    internal SalesCollectionAnalysisSQL() { }
    #endregion

    #region Protected Method
    #region Query/Filter by Invalid DebtorCode
    /// <summary>
    /// Fills the debtor and detail tables from queries whose WHERE 1=0 returns no rows, so the
    /// dataset gets the expected tables and columns but stays empty. The detail table reads from
    /// ARInvoice when sales analysis is shown and from ARPayment otherwise. The third table is
    /// loaded only when both flags are true.
    /// </summary>
    override protected void QueryZeroDebtorCodeProvided(bool IsShowSalesAnalysis, bool IsShowCollection)
    {
        string sqlTextFirstColumn = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, " +
                                        "Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, " +
                                        "Phone2, Fax1, Fax2, AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, "+
                                        "EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, "+
                                        "AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, " +
                                        "OverdueLimit, HasBonusPoint, OpeningBonusPoint, ExternalLink, IsGroupCompany, IsActive, " +
                                        "'' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription FROM Debtor " +
                                        "WHERE 1=0";
        SqlConnection tmpCon = new SqlConnection(myDBSetting.ConnectionString);
        string sqlTextSecondColumn;

        if (IsShowSalesAnalysis)
        {
            sqlTextSecondColumn = "SELECT DebtorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, " +
                                "'' AS GroupDebtorCode FROM ARInvoice WHERE 1=0";
        }
        else
        {
            sqlTextSecondColumn = "SELECT DebtorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, " +
                                    "'' AS GroupDebtorCode FROM ARPayment WHERE 1=0";
        }
        // Stays empty unless both flags are set, and the empty string is what skips the payment
        // table fill below.
        string sqlTextThirdColumn="";
        if (IsShowSalesAnalysis & IsShowCollection)
        {
            sqlTextThirdColumn = "SELECT DebtorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, " +
                                   "'' AS GroupDebtorCode FROM ARPayment WHERE 1=0";
        }

        try
        {
            tmpCon.Open();
            SqlDataAdapter debtorAdapter = new SqlDataAdapter(new SqlCommand(sqlTextFirstColumn, tmpCon) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
            debtorAdapter.Fill(mySalesAnalisisDataSet, DEBTORTABLENAME);
            SqlDataAdapter subDetailAdapter = new SqlDataAdapter(new SqlCommand(sqlTextSecondColumn, tmpCon) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
            subDetailAdapter.Fill(mySalesAnalisisDataSet, SUBDETAILSTABLENAME);
            // Only reached with both sales and collection shown, giving sales in
            // SUBDETAILSTABLENAME and payments in PAYMENTTABLENAME1.
            if (sqlTextThirdColumn.ToString() != "")
            {
                SqlDataAdapter paymentAdapter = new SqlDataAdapter(new SqlCommand(sqlTextThirdColumn, tmpCon) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
                paymentAdapter.Fill(mySalesAnalisisDataSet, PAYMENTTABLENAME1);
            }
        }
        catch (SqlException ex)
        {
            // Only SqlException is routed to DataError; other exceptions propagate, and in both
            // cases the finally block closes and disposes the connection.
            DataError.HandleSqlException(ex);
        }
        finally
        {
            tmpCon.Close();
            tmpCon.Dispose();
        }
    }
    #endregion

    #region Query/Filter Debtor
    /// <summary>
    /// Loads debtor master rows, with area, sales agent and debtor type descriptions from left
    /// joins, into DEBTORTEMPTABLENAME. The SELECT list is extended by the report-builder prefix
    /// and the currency, sort and group-by fragments, so those fields must each form valid column
    /// text. The left joins keep debtors whose code has no matching lookup row, with a null
    /// description.
    /// </summary>
    override protected void QueryDebtor()
    {
        string SqlCmd = "SELECT " +
                        ReportBuilderString(ActionType.MainTransaction) +
                        "A.AccNo, A.CompanyName, A.Desc2, " +
                        "A.RegisterNo, A.Address1, A.Address2, A.Address3, " +
                        "A.Address4, A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3, " +
                        "A.DeliverAddr4, A.Attention, A.Phone1, A.Phone2, A.Fax1, A.Fax2, " +
                        "A.AreaCode, R.Description AS AreaDesc, A.SalesAgent, S.Description AS SalesAgentDesc, " +
                        "A.DebtorType, D.Description AS DebtorTypeDesc ,A.NatureOfBusiness, " +
                        "A.WebURL, A.EmailAddress, A.DisplayTerm, A.CreditLimit, A.AgingOn, A.StatementType, " +
                        myCurrencyFieldSQL + ", A.AllowExceedCreditLimit, " +
                        "A.Note, A.ExemptNo, A.ExpiryDate, A.PriceCategory, A.TaxType, A.DiscountPercent, " +
                        "A.OverdueLimit, A.HasBonusPoint, A.OpeningBonusPoint, A.ExternalLink, A.IsGroupCompany, " +
                        "A.IsActive, " +
                        mySortIDSQL +
                        myGroupBySQL +
                        " FROM Debtor A " +
                        "LEFT OUTER JOIN SalesAgent S ON S.SalesAgent = A.SalesAgent " +
                        "LEFT OUTER JOIN Area R ON R.AreaCode = A.AreaCode " +
                        "LEFT OUTER JOIN DebtorType D ON D.DebtorType = A.DebtorType" ;

        // The filter is added only when myWhereSQL is non-empty. The extra sub-debtor codes are
        // ORed inside the same parentheses, so they widen the filter rather than narrowing it, and
        // they are not applied at all when myWhereSQL is empty.
        if (myWhereSQL != "")
        {
            SqlCmd = SqlCmd + " Where (" + myWhereSQL;
            if (mySubDebtorCode.Count != 0 )
            {
                // OrParamGenerator also adds one parameter per code to myCmd, which is then given
                // this text, so the names in the text and the parameters on the command match.
                SqlCmd = SqlCmd + OrParamGenerator(mySubDebtorCode, "SubDebtorCode", myCmd) + ")";
            }
            else
            {
                SqlCmd += ")";
            }
        }
        
        // Each query opens its own connection and disposes it in finally. myCmd is reused, so any
        // parameters already on it stay attached.
        SqlConnection tmpCon = new SqlConnection(myDBSetting.ConnectionString);
        myCmd.Connection = tmpCon;
        myCmd.CommandText = SqlCmd;
        myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
        try
        {
            tmpCon.Open();
            SqlDataAdapter ad = new SqlDataAdapter(myCmd);
            ad.Fill(mySalesAnalisisDataSet, DEBTORTEMPTABLENAME);
        }
        catch (SqlException ex)
        {
            DataError.HandleSqlException(ex);
        }
        finally
        {
            tmpCon.Close();
            tmpCon.Dispose();
        }
    }
    
   private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
    {
       StringBuilder result = new StringBuilder();
       int i;
       for(i = 0; i < item.Count; i ++)
       {
           string tmp = "@" + name + i.ToString();
           result.Append(" OR A.AccNo = " + tmp); //Change IN to OR because parameter in subquery is not support in SQL 2000.
           cmd.Parameters.AddWithValue(tmp, item[i].ToString());
       }
       return result.ToString();
    }
    #endregion

    #region Query Parent of Debtor.
    /// <summary>
    /// Returns account number, group-company flag, company name and currency for debtors matching
    /// myWhereSQL. Rows with IsGroupCompany = 'T' are dropped unless myIsShowGroupCompany is set.
    /// The table is returned directly rather than stored in the dataset.
    /// </summary>
    override protected DataTable QueryIsParentDebtor()
    {
        string SqlCmd = "SELECT A.AccNo, A.IsGroupCompany, A.CompanyName, A.CurrencyCode FROM Debtor A";
        
        if (myWhereSQL != "")
        {
            SqlCmd = SqlCmd + " WHERE " + myWhereSQL ;
            

            // The group-company condition is ANDed after the user filter. The else branch covers
            // the case with no user filter, where it must start the WHERE clause itself.
            if (!myIsShowGroupCompany)
            {
                SqlCmd = SqlCmd + " AND (A.IsGroupCompany = 'F')";
            }
        }
        else
        {
            if (!myIsShowGroupCompany)
            {
                SqlCmd = SqlCmd + " WHERE (A.IsGroupCompany = 'F')";
            }
        }
        
        DataTable dt = new DataTable();
        SqlConnection tmpCon = new SqlConnection(myDBSetting.ConnectionString);
        myCmd.Connection = tmpCon;
        myCmd.CommandText = SqlCmd;
        myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
        try
        {
            tmpCon.Open();
            SqlDataAdapter ad = new SqlDataAdapter(myCmd);
            ad.Fill(dt);

            return dt;
        }
        catch (SqlException ex)
        {
            // After a handled SqlException execution falls through to the final return, so the
            // caller gets the table as it stands, possibly empty, rather than an exception.
            DataError.HandleSqlException(ex);
        }
        finally
        {
            tmpCon.Close();
            tmpCon.Dispose();
        }
        return dt;
    }    
    #endregion
    #region Query/Filter Invoice
    /// <summary>
    /// Sums invoice amounts per debtor per month into INVOICETABLENAME. myTotalAmtFieldSQL and
    /// myLocalTotalAmtFieldSQL are placed in the SELECT of a grouped query, so they must be
    /// aggregate expressions.
    /// </summary>
    override protected void QueryInvoice()
    {
        string SqlCmdFilter = "";
        if (myFilterDebtorAgent != "")
        {
            // Rewriting A.SalesAgent to i.SalesAgent makes agent conditions test the agent on the
            // invoice itself rather than the agent on the debtor record.
            SqlCmdFilter = myFilterDebtorAgent.Replace("A.SalesAgent", "i.SalesAgent");
        }
        string tempWhereSQLDoc = myWhereSQLDoc.Replace("A.SalesAgent", "i.SalesAgent");
        string SqlCmd = "SELECT "+
                        ReportBuilderString(ActionType.SalesPaymentTransaction) +
                        "i.DebtorCode, A.CompanyName, " +
                        "Convert(CHAR(7),i.DocDate,121) AS Date, " + myTotalAmtFieldSQL +
                        " AS TotalAmount, " + myLocalTotalAmtFieldSQL + " AS LocalTotalAmount " +
                        "FROM ARInvoice i INNER JOIN Debtor A " +
                        "ON i.DebtorCode = A.AccNo " +
                        "WHERE " + sqlCriteria +  CancelledStatus();
                        
        if (tempWhereSQLDoc != "")
        {
            // As in QueryDebtor, sub-debtor accounts are ORed inside the document filter's
            // parentheses. Here they come from the table function LIST2 over @DebtorList, so that
            // parameter must be on myCmdDoc.
            SqlCmd = SqlCmd + " AND (" + tempWhereSQLDoc;
            if(mySubDebtorCode.Count !=0 )
            {
                SqlCmd += " OR A.AccNo IN(SELECT * FROM LIST2(@DebtorList))) ";
            }
            else
            {
                SqlCmd += ") ";
            }
        }
        if (SqlCmdFilter != "")
        {
            SqlCmd = SqlCmd + " AND " + SqlCmdFilter;
        }
        // Clause order matters: WHERE conditions, then the agent filter, then GROUP BY and ORDER
        // BY last. Anything appended after sqlGroupBy would land after ORDER BY.
        SqlCmd = SqlCmd + sqlGroupBy;
        
        ExecuteSQL(SqlCmd, INVOICETABLENAME);
    }
    #endregion

    #region Query/Filter CN
    /// <summary>
    /// Sums credit notes per debtor per month into CNTABLENAME. The agent filter is not added to
    /// the WHERE clause. Instead, when one is set, amounts belonging to other agents are subtracted
    /// from each monthly total. The document filter is used as given, so any A.SalesAgent in it
    /// still tests the debtor's agent.
    /// </summary>
    override protected void QueryCN()
    {
        string addOnSqlCmd = "";
        string minusLocalknockOff = "";
        string minusknockoff = "";
        
        if (myFilterDebtorAgent != "")
        {
            // Flips the filter to its complement on alias r, for example "A.SalesAgent IN (...)"
            // becomes "r.SalesAgent NOT IN (...)". If the filter text lacks that exact substring
            // it is used unchanged.
            addOnSqlCmd = myFilterDebtorAgent.Replace("A.SalesAgent IN", "r.SalesAgent NOT IN");
            // Three deductions for the same debtor and month, each wrapped in COALESCE so that no
            // matching rows subtract 0: credit note amounts knocked off against invoices whose
            // agent is outside the filter, the same for debit notes, and myKnockOffAmt over credit
            // notes whose debtor's agent is outside the filter. A total of 500 with 120 and 30
            // knocked off to other agents' invoices and debit notes, and 0 from the third part,
            // reports 350.
            minusknockoff =
                                 " - COALESCE((SELECT SUM(k.Amount) " +
                                 "FROM ARCNKnockOff k INNER JOIN ARInvoice r " +
                                 "ON r.DocKey = k.KnockOffDocKey " +
                                 "INNER JOIN ARCN p ON p.DocKey = k.DocKey " +
                                 "WHERE p.DebtorCode = i.DebtorCode " +
                                 "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                 "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT SUM(k.Amount) " +
                                 "FROM ARCNKnockOff k INNER JOIN ARDN r " +
                                 "ON r.DocKey = k.KnockOffDocKey " +
                                 "INNER JOIN ARCN p ON p.DocKey = k.DocKey " +
                                 "WHERE p.DebtorCode = i.DebtorCode " +
                                 "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                 "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT " + myKnockOffAmt + " FROM ARCN p INNER JOIN Debtor r ON r.AccNo = p.DebtorCode " +
                                 "WHERE p.DebtorCode = i.DebtorCode AND CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) " +
                                 "AND " + addOnSqlCmd + "),0)";
                                 
            // Same three deductions as minusknockoff, but the last part uses myLocalKnockOffAmt,
            // so LocalTotalAmount is reduced in the local-currency amounts.
            minusLocalknockOff =
                                 " - COALESCE((SELECT SUM(k.Amount) " +
                                 "FROM ARCNKnockOff k INNER JOIN ARInvoice r " +
                                 "ON r.DocKey = k.KnockOffDocKey " +
                                 "INNER JOIN ARCN p ON p.DocKey = k.DocKey " +
                                 "WHERE p.DebtorCode = i.DebtorCode " +
                                 "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                 "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT SUM(k.Amount) " +
                                 "FROM ARCNKnockOff k INNER JOIN ARDN r " +
                                 "ON r.DocKey = k.KnockOffDocKey " +
                                 "INNER JOIN ARCN p ON p.DocKey = k.DocKey " +
                                 "WHERE p.DebtorCode = i.DebtorCode " +
                                 "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                 "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT " + myLocalKnockOffAmt + " FROM ARCN p INNER JOIN Debtor r ON r.AccNo = p.DebtorCode " +
                                 "WHERE p.DebtorCode = i.DebtorCode AND CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) " +
                                 "AND " + addOnSqlCmd + "),0)";
        }


        // Both deduction strings stay empty without an agent filter, so the totals are then the
        // plain aggregate expressions.
        string SqlCmd = "SELECT " + ReportBuilderString(ActionType.SalesPaymentTransaction) +
                        "i.DebtorCode, A.CompanyName, Convert(CHAR(7), i.DocDate, 121) AS Date, " +
                        myTotalAmtFieldSQL + minusknockoff + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + minusLocalknockOff +
                        " AS LocalTotalAmount FROM ARCN i INNER JOIN Debtor A ON A.AccNo = i.DebtorCode " +
                        "WHERE " + sqlCriteria + CancelledStatus();
        if (myWhereSQLDoc != "")
        {
            SqlCmd = SqlCmd + " AND (" + myWhereSQLDoc;
            if (mySubDebtorCode.Count !=0 )
            {
                SqlCmd += " OR A.AccNo IN(SELECT * FROM LIST2(@DebtorList))) ";
            }
            else
            {
                SqlCmd += ") ";
            }
        }
        SqlCmd = SqlCmd + sqlGroupBy;

        ExecuteSQL(SqlCmd, CNTABLENAME);
    }

    #endregion

    #region Query/Filter DN
    /// <summary>
    /// Same shape as QueryInvoice but over ARDN, filling DNTABLENAME. Agent conditions are
    /// rewritten to the debit note's own i.SalesAgent and ANDed into the WHERE clause.
    /// </summary>
    override protected void QueryDN()
    {
        string SqlCmdFilter = "";
        if (myFilterDebtorAgent != "")
        {
            SqlCmdFilter = myFilterDebtorAgent.Replace("A.SalesAgent", "i.SalesAgent");
        }
        string tempWhereSQLDoc = myWhereSQLDoc.Replace("A.SalesAgent", "i.SalesAgent");
        string SqlCmd = "SELECT " + ReportBuilderString(ActionType.SalesPaymentTransaction) +
                        "i.DebtorCode, A.CompanyName, Convert(CHAR(7),i.DocDate,121) AS Date, " +
                        myTotalAmtFieldSQL + " AS TotalAmount, " + myLocalTotalAmtFieldSQL +
                        " AS LocalTotalAmount FROM ARDN i INNER JOIN Debtor A ON A.AccNo = i.DebtorCode " +
                        "WHERE " + sqlCriteria + CancelledStatus();
                        
        if (tempWhereSQLDoc != "")
        {
            SqlCmd = SqlCmd + " AND (" + tempWhereSQLDoc;
            if (mySubDebtorCode.Count !=0 )
            {
                SqlCmd += " OR A.AccNo IN(SELECT * FROM LIST2(@DebtorList))) ";
            }
            else
            {
                SqlCmd += ") ";
            }
        }
        if (SqlCmdFilter != "")
        {
            SqlCmd = SqlCmd + " AND " + SqlCmdFilter;
        }
        SqlCmd = SqlCmd + sqlGroupBy;

        ExecuteSQL(SqlCmd, DNTABLENAME);
    }
    #endregion

    #region Query/Filter Payment
    /// <summary>
    /// Mirrors QueryCN for ARPayment and ARPaymentKnockOff, filling PAYMENTTEMPTABLENAME. With an
    /// agent filter, each monthly payment total is reduced by payment amounts knocked off against
    /// other agents' invoices and debit notes, and by myKnockOffAmt over payments of debtors whose
    /// agent is outside the filter.
    /// </summary>
    override protected void QueryPayment()
    {
        string addOnSqlCmd = "";
        string minusLocalknockOff = "";
        string minusknockoff = "";

        if (myFilterDebtorAgent != "")
        {
            // Same complement trick as in QueryCN: the IN list becomes NOT IN on alias r, which
            // names ARInvoice, ARDN or Debtor depending on the subquery.
            addOnSqlCmd = myFilterDebtorAgent.Replace("A.SalesAgent IN", "r.SalesAgent NOT IN");
            minusknockoff =
                                " - COALESCE((SELECT SUM(k.Amount) " +
                                "FROM ARPaymentKnockOff k INNER JOIN ARInvoice r " +
                                "ON r.DocKey = k.KnockOffDocKey " +
                                "INNER JOIN ARPayment p ON p.DocKey = k.DocKey " +
                                "WHERE p.DebtorCode = i.DebtorCode " +
                                "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT SUM(k.Amount) " +
                                "FROM ARPaymentKnockOff k INNER JOIN ARDN r " +
                                "ON r.DocKey = k.KnockOffDocKey " +
                                "INNER JOIN ARPayment p ON p.DocKey = k.DocKey " +
                                "WHERE p.DebtorCode = i.DebtorCode " +
                                "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT " + myKnockOffAmt + " FROM ARPayment p INNER JOIN Debtor r ON r.AccNo = p.DebtorCode " +
                                "WHERE p.DebtorCode = i.DebtorCode AND CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) " +
                                "AND " + addOnSqlCmd + "),0)";
            minusLocalknockOff =
                                " - COALESCE((SELECT SUM(k.Amount) " +
                                "FROM ARPaymentKnockOff k INNER JOIN ARInvoice r " +
                                "ON r.DocKey = k.KnockOffDocKey " +
                                "INNER JOIN ARPayment p ON p.DocKey = k.DocKey " +
                                "WHERE p.DebtorCode = i.DebtorCode " +
                                "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT SUM(k.Amount) " +
                                "FROM ARPaymentKnockOff k INNER JOIN ARDN r " +
                                "ON r.DocKey = k.KnockOffDocKey " +
                                "INNER JOIN ARPayment p ON p.DocKey = k.DocKey " +
                                "WHERE p.DebtorCode = i.DebtorCode " +
                                "AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) " +
                                "AND " + addOnSqlCmd + " GROUP BY KnockOffDocType),0) - COALESCE((SELECT " + myLocalKnockOffAmt + " FROM ARPayment p INNER JOIN Debtor r ON r.AccNo = p.DebtorCode " +
                                "WHERE p.DebtorCode = i.DebtorCode AND CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) " +
                                "AND " + addOnSqlCmd + "),0)";
        }

        string SqlCmd = "SELECT " + ReportBuilderString(ActionType.SalesPaymentTransaction) +
                        "i.DebtorCode, A.CompanyName, Convert(CHAR(7), i.DocDate, 121) AS Date, " +
                        myTotalAmtFieldSQL + minusknockoff + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + minusLocalknockOff +
                        " AS LocalTotalAmount FROM ARPayment i INNER JOIN Debtor A ON A.AccNo = i.DebtorCode WHERE " + sqlCriteria + CancelledStatus();

        // Sub-debtor accounts are added through LIST2(@DebtorList) only when the document filter
        // is non-empty, matching the other document queries.
        if (myWhereSQLDoc != "")
        {
            SqlCmd = SqlCmd + " AND (" + myWhereSQLDoc;
            if (mySubDebtorCode.Count != 0)
            {
                SqlCmd += " OR A.AccNo IN(SELECT * FROM LIST2(@DebtorList))) ";
            }
            else
            {
                SqlCmd += ") ";
            }
        }
        SqlCmd = SqlCmd + sqlGroupBy;
        ExecuteSQL(SqlCmd, PAYMENTTEMPTABLENAME);
    }
    #endregion

    #region ExcuteSQL
    /// <summary>
    /// Runs the given text on the shared myCmdDoc and fills the named dataset table. Only the
    /// connection, text and timeout are replaced on each call, so parameters set once on myCmdDoc
    /// serve every document query. Filling a table name that already exists in the dataset adds to
    /// that table.
    /// </summary>
    private void ExecuteSQL(string cmdTxt, string dataTableName)
    {
        SqlConnection tmpCon = new SqlConnection(myDBSetting.ConnectionString);
        myCmdDoc.Connection = tmpCon;
        myCmdDoc.CommandText = cmdTxt;
        myCmdDoc.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
        try
        {
            tmpCon.Open();
            SqlDataAdapter ad = new SqlDataAdapter(myCmdDoc);
            ad.Fill(mySalesAnalisisDataSet, dataTableName);
            
        }
        catch (SqlException ex)
        {
            DataError.HandleSqlException(ex);
        }
        finally
        {
            tmpCon.Close();
            tmpCon.Dispose();
        }
        
    }
    #endregion
    
    #region Cancelled status
    /// <summary>
    /// Returns an extra WHERE condition for the cancelled-document option: 'T' rows for
    /// CancelledOnly, 'F' rows for NotCancelledOnly. It returns an empty string for Both and for
    /// any other value. The text begins with AND, so it only fits after an existing condition, here
    /// sqlCriteria.
    /// </summary>
    protected string CancelledStatus()
     {
         string filterCancelDoc = "";
         switch (myCancelledOption)
         {
             case SearchFilter.CancelledDocumentOption.CancelledOnly:
                 filterCancelDoc = "AND Cancelled = 'T' ";
                 break;
             case SearchFilter.CancelledDocumentOption.NotCancelledOnly:
                 filterCancelDoc = "AND Cancelled = 'F' ";
                 break;
             case SearchFilter.CancelledDocumentOption.Both:
                 break;
         }

         return filterCancelDoc;
     }
    #endregion
    #endregion
}
}
