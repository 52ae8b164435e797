/*
 * Builds and runs the SQL Server queries behind the monthly purchase and payment analysis, filling
 * named tables of the inherited data set. QueryCreditor selects creditor master rows with the
 * caller's filter. QueryInvoice, QueryCN, QueryDN and QueryPayment each sum one document type per
 * creditor per calendar month through ExecuteSQL. QueryZeroCreditorCodeProvided instead creates
 * empty tables that have the expected columns. Creditor queries run on myCmd and document queries
 * on myCmdDoc, so the parameters placed on each command stay with their own kind of query. Each
 * call opens and disposes its own connection and passes any SqlException to
 * DataError.HandleSqlException.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    //PurchasePaymentAnalysis - SQL Implementation
    public class PurchasePaymentAnalysisSQL : PurchasePaymentAnalysis
    {
        //SQL Criteria 
         protected string sqlCriteria = "i.DocDate >= @FromDate AND i.DocDate <= @ToDate ";
         /// <summary>
         /// Convert with style 121 yields 'yyyy-mm-dd hh:mi:ss.mmm', and CHAR(7) keeps only
         /// 'yyyy-mm'. Every document of one creditor in one calendar month therefore collapses to
         /// a single row, ordered by creditor then month. CompanyName must be listed because it is
         /// selected without an aggregate. Each document query appends this string last.
         /// </summary>
         protected string sqlGroupBy = "GROUP BY i.CreditorCode, A.CompanyName, Convert(CHAR(7),i.DocDate,121) " +
                      "ORDER BY i.CreditorCode, Convert(CHAR(7),i.DocDate,121)";

        /// <summary>
        /// Internal, so instances can only be created from inside this assembly.
        /// </summary>
        internal PurchasePaymentAnalysisSQL() { }

        //Query when CreditorCode = "" and (IsShowPurchaseAnalysis or IsShowPayment)
        protected override void QueryZeroCreditorCodeProvided(bool IsShowPurchaseAnalysis,bool IsShowPayment)
        {
            //CreditorTable Select Statement 
            String cmdTXT_Creditor = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, " +
                                     "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, " +
                                     "Fax1, Fax2, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, " +
                                     "CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, " +
                                     "PriceCategory, TaxType, DiscountPercent, OverdueLimit, ExternalLink, IsGroupCompany, IsActive, " +
                                     "'' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription " +
                                     "FROM Creditor WHERE 1=0";

            //SUBDetails Invoice Statement
            String cmdTXT_InvoiceTotalAmt;
            // Every statement here ends in WHERE 1=0, so it returns no rows but still gives the
            // adapter a column layout, and the tables exist with the expected columns. With
            // purchase analysis on, the sub-details schema comes from APInvoice; otherwise it
            // comes from APPayment, so a payment-only report still gets a sub-details table.
            if (IsShowPurchaseAnalysis)
            {                
                cmdTXT_InvoiceTotalAmt = "SELECT CreditorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, '' AS LocalTotalAmount, '' AS GroupCreditorCode " +
                                             "FROM APInvoice WHERE 1=0";
            }
            else
            {
                cmdTXT_InvoiceTotalAmt = "SELECT CreditorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, '' AS LocalTotalAmount, '' AS GroupCreditorCode " +
                                              "FROM APPayment WHERE 1=0";
            }

            //SUBDetails Payment Statement
            String cmdTXT_PaymentTotalAmt;
            // The separate payment table is built only when both purchase analysis and payment are
            // shown; & on two bools gives the same result as && but evaluates both sides. An empty
            // string marks that this table is skipped.
            if ((IsShowPurchaseAnalysis)&(IsShowPayment))
            {
                cmdTXT_PaymentTotalAmt = "SELECT CreditorCode, '' AS CompanyName, '' AS Date, '' AS TotalAmount, '' AS LocalTotalAmount, '' AS GroupCreditorCode " +
                                             "FROM APPayment WHERE 1=0";
            }
            else
            {
                cmdTXT_PaymentTotalAmt = "";
            }

            // One connection serves all two or three fills, and the finally block closes and
            // disposes it even when a fill throws.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);                    

            try
            {
                conn.Open();               
                
                //Fill CreditorTable
                SqlDataAdapter creditorAdapter = new SqlDataAdapter(new SqlCommand(cmdTXT_Creditor, conn) {CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout});
                // Fill creates the named table in the data set if it is absent, or appends rows to
                // it if it already exists.
                creditorAdapter.Fill(myPurchasePaymentAnalysisDataSet, CREDITORTABLENAME);
               
                SqlDataAdapter subDetailAdapter = new SqlDataAdapter(new SqlCommand(cmdTXT_InvoiceTotalAmt, conn) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
                subDetailAdapter.Fill(myPurchasePaymentAnalysisDataSet, SUBDETAILSTABLENAME);

                // Runs only when a payment statement was chosen above.
                if (cmdTXT_PaymentTotalAmt.ToString() != "")
                {
                    SqlDataAdapter paymentAdapter = new SqlDataAdapter(new SqlCommand(cmdTXT_PaymentTotalAmt, conn) { CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout });
                    paymentAdapter.Fill(myPurchasePaymentAnalysisDataSet, PAYMENTTABLENAME1);
                }
            }
            catch (SqlException ex)
            {
                // SQL errors are passed to the shared handler; this method itself does not
                // rethrow.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();               
            }
        }

        //Query CreditorTable 
        protected override void QueryCreditor()
        {
            //Creditor Select Statement
            String cmdTXT_Creditor = "SELECT " + ReportBuilderString(ActionType.MainTransaction) + "A.AccNo, A.CompanyName, A.Desc2, A.RegisterNo, A.Address1, A.Address2, A.Address3, A.Address4, " +
                                    "A.DeliverAddr1, A.DeliverAddr2, A.DeliverAddr3, A.DeliverAddr4, A.Attention, A.Phone1, A.Phone2, " +
                                    "A.Fax1, A.Fax2, A.AreaCode, R.Description AS AreaDesc, A.PurchaseAgent, S.Description AS PurchaseAgentDesc, A.CreditorType, D.Description AS CreditorTypeDesc ," +
                                    "A.NatureOfBusiness, A.WebURL, A.EmailAddress, A.DisplayTerm, A.CreditLimit, A.AgingOn, A.StatementType, " + myCurrencyFieldSQL + ", A.AllowExceedCreditLimit, A.Note, A.ExemptNo, A.ExpiryDate, " +
                                    "A.PriceCategory, A.TaxType, A.DiscountPercent, A.OverdueLimit, A.IsGroupCompany, A.IsActive, " + mySortIDSQL + myGroupBySQL +
                                    " FROM Creditor A " +
                                    "LEFT OUTER JOIN PurchaseAgent S ON S.PurchaseAgent = A.PurchaseAgent " +
                                    "LEFT OUTER JOIN Area R ON R.AreaCode = A.AreaCode " +
                                    "LEFT OUTER JOIN CreditorType D ON D.CreditorType = A.CreditorType";
            //Append where
            if (myWhereSQL != "")
            {
                // A WHERE clause is added only when myWhereSQL is non-empty. The caller's filter
                // and any sub-creditor matches share one pair of parentheses, so the ORs widen
                // that filter without escaping it. Example: filter X with codes c1 and c2 gives '
                // Where (X OR A.AccNo = @SubCreditorCode0 OR A.AccNo = @SubCreditorCode1)'. With
                // an empty myWhereSQL, every creditor is selected and mySubCreditorCode is not
                // consulted.
                cmdTXT_Creditor += " Where (" + myWhereSQL;
                if (mySubCreditorCode.Count != 0)
                {
                    // OrParamGenerator adds the matching parameters to myCmd, which is why myCmd
                    // runs this query below.
                    cmdTXT_Creditor += OrParamGenerator(mySubCreditorCode, "SubCreditorCode", myCmd) + ")";
                }
                else
                {
                    cmdTXT_Creditor += ")";
                }
            }

            // Only the connection, text and timeout of myCmd are replaced here; parameters already
            // on it are kept.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = conn;
            myCmd.CommandText = cmdTXT_Creditor;
            myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;            
            try
            {
                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(myCmd);
                // Rows go to CREDITORTEMPTABLENAME, not to the creditor table that the
                // empty-schema path fills.
                da.Fill(myPurchasePaymentAnalysisDataSet, CREDITORTEMPTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        //OR Param Generator for Sub Creditor Code Filter
        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            // Emits one ' OR A.AccNo = @<name><index>' for each item and registers a parameter
            // with that item's string value on cmd, so the values themselves never enter the SQL
            // text. The result starts with ' OR', so it can only follow an existing condition. An
            // empty list returns an empty string and adds no parameters. The alias A is fixed, so
            // the surrounding query must name the creditor table A.
            StringBuilder sb = new StringBuilder();
            
            for (int i = 0; i < item.Count; i++)
            {
                string itemName = "@" + name + i.ToString();
                sb.Append(" OR A.AccNo = " + itemName);
                cmd.Parameters.AddWithValue(itemName, item[i].ToString());
            }
            return sb.ToString();
        }

        //Query IsParentCreditor from _Result
        protected override DataTable QueryIsParentCreditor()
        {
            // Selects account number, group-company flag, name and currency for the creditors that
            // match myWhereSQL. When myIsShowGroupCompany is false, only rows with IsGroupCompany
            // = 'F' are kept. That test is joined with AND after a filter, or becomes the whole
            // WHERE when there is no filter.
            string cmdTxt = "SELECT A.AccNo, A.IsGroupCompany, A.CompanyName, A.CurrencyCode FROM Creditor A";
            if (myWhereSQL != "")
            {
                cmdTxt += " WHERE " + myWhereSQL;
                if (!myIsShowGroupCompany)
                    cmdTxt += " AND (A.IsGroupCompany = 'F')";
            }
            else if (!myIsShowGroupCompany)
                cmdTxt += " WHERE (A.IsGroupCompany = 'F')";

            
            // This is a fresh table rather than the shared data set, so the result belongs to the
            // caller. After a handled SqlException, it is returned with whatever rows were filled,
            // possibly none.
            DataTable table = new DataTable();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // This reuses myCmd, so any parameters already added to it, such as the sub-creditor
            // ones from QueryCreditor, travel with this query too.
            myCmd.Connection = conn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            try
            {
                conn.Open();
                
                SqlDataAdapter da = new SqlDataAdapter(myCmd);
                da.Fill(table);

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return table;
        }

        //Query Invoice Table
        protected override void QueryInvoice()
        {
            string sqlFilterCreditorAgent = "";

            // The agent filter is written against the creditor alias A. Swapping in
            // i.PurchaseAgent makes it test the agent stored on each invoice instead of the
            // creditor's own agent.
            if (myFilterCreditorAgent != "")
            {
                sqlFilterCreditorAgent = myFilterCreditorAgent.Replace("A.PurchaseAgent", "i.PurchaseAgent");
            }

            // The document filter gets the same alias swap, so any agent condition in it also
            // applies per invoice.
            string sqlFilterCreditorCode = myWhereSQLDoc.Replace("A.PurchaseAgent", "i.PurchaseAgent");
            // ReportBuilderString adds leading columns, followed by the creditor code, the company
            // name, the yyyy-mm key and the two amount expressions. sqlCriteria needs @FromDate
            // and @ToDate on myCmdDoc, and CancelledStatus appends its AND clause or nothing.
            string cmdTxt = "SELECT " + ReportBuilderString(ActionType.PurchasePaymentTransaction) +
                "i.CreditorCode, A.CompanyName, Convert(CHAR(7),i.DocDate,121) AS Date, " + myTotalAmtFieldSQL + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + " AS LocalTotalAmount " +
                      "FROM APInvoice i INNER JOIN Creditor A ON i.CreditorCode = A.AccNo WHERE " + sqlCriteria + CancelledStatus();

            // As in QueryCreditor, the filter and the sub-creditor test share one set of
            // parentheses. Here the codes are matched through LIST2(@CreditorList), so myCmdDoc
            // must carry that parameter whenever mySubCreditorCode is non-empty.
            if (sqlFilterCreditorCode != "")
            {
                cmdTxt += " AND (" + sqlFilterCreditorCode;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR A.AccNo IN(SELECT * FROM LIST2(@CreditorList))) ";
                }
                else
                {
                    cmdTxt += ") ";
                }
            }

            // The agent filter is a plain AND, so an invoice must pass it even when it matched
            // through the sub-creditor list.
            if (sqlFilterCreditorAgent != "")
            {
                cmdTxt += " AND " + sqlFilterCreditorAgent;
            }

            cmdTxt += sqlGroupBy;

            ExecuteSQL(cmdTxt, INVOICETABLENAME);
        }

        //Query CN
        protected override void QueryCN()
        {
            String sqlFilterCreditorAgent = "";
            String sqlKnockOffCriteria = "";
            String sqlKnockOffCriteria2 = "";
            // With an agent filter, credit notes are not narrowed in the outer WHERE; their totals
            // are reduced instead. The text 'A.PurchaseAgent IN' becomes 'r.PurchaseAgent NOT IN'.
            // For the same creditor and month, three subqueries then subtract the amounts knocked
            // off against invoices outside the filter, the same for debit notes, and myKnockOffAmt
            // over notes whose creditor's agent is outside it. COALESCE turns a subquery that
            // yields no row into 0. If the filter lacks that exact text, Replace leaves it
            // unchanged.
            if (myFilterCreditorAgent != "")
            {
                sqlFilterCreditorAgent = myFilterCreditorAgent.Replace("A.PurchaseAgent IN", "r.PurchaseAgent NOT IN");
                sqlKnockOffCriteria = " - COALESCE((SELECT SUM(k.Amount) FROM APCNKnockOff k INNER JOIN APInvoice r ON r.DocKey = k.KnockOffDocKey INNER JOIN APCN p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT SUM(k.Amount) FROM APCNKnockOff k INNER JOIN APDN r ON r.DocKey = k.KnockOffDocKey INNER JOIN APCN p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT " + myKnockOffAmt + " FROM APCN p INNER JOIN Creditor r ON r.AccNo = p.CreditorCode WHERE p.CreditorCode = i.CreditorCode AND " +
                                        "CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) AND " + sqlFilterCreditorAgent + "),0)";

               
                // These are the same three subtractions for the local-currency column; only the
                // third uses myLocalKnockOffAmt.
                sqlKnockOffCriteria2 = " - COALESCE((SELECT SUM(k.Amount) FROM APCNKnockOff k INNER JOIN APInvoice r ON r.DocKey = k.KnockOffDocKey INNER JOIN APCN p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT SUM(k.Amount) FROM APCNKnockOff k INNER JOIN APDN r ON r.DocKey = k.KnockOffDocKey INNER JOIN APCN p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT " + myLocalKnockOffAmt + " FROM APCN p INNER JOIN Creditor r ON r.AccNo = p.CreditorCode WHERE p.CreditorCode = i.CreditorCode AND " +
                                        "CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) AND " + sqlFilterCreditorAgent + "),0)";
            }
            // Without an agent filter, both knock-off strings are empty, so the amounts are just
            // myTotalAmtFieldSQL and myLocalTotalAmtFieldSQL.
            String cmdTxt = "SELECT " + ReportBuilderString(ActionType.PurchasePaymentTransaction) +
                    "i.CreditorCode, A.CompanyName, Convert(CHAR(7), i.DocDate, 121) AS Date, " + 
                    myTotalAmtFieldSQL + sqlKnockOffCriteria + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + sqlKnockOffCriteria2 + " AS LocalTotalAmount FROM APCN i INNER JOIN Creditor A " +
                    "ON A.AccNo = i.CreditorCode WHERE " + sqlCriteria + CancelledStatus();
                
            // myWhereSQLDoc is used here as given, with no alias swap, and the agent filter is
            // never added as an AND.
            if (myWhereSQLDoc != "")
            {
                cmdTxt += " AND (" + myWhereSQLDoc;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR A.AccNo IN(SELECT * FROM LIST2(@CreditorList))) ";
                }
                else
                {
                    cmdTxt += ") ";
                }
            }

            cmdTxt += sqlGroupBy;                    

            ExecuteSQL(cmdTxt, CNTABLENAME);
        }

        //Query DN
        protected override void QueryDN()
        {
            String sqlFilterCreditorAgent ="";
                        
            // This follows the same shape as QueryInvoice against APDN: agent conditions move to
            // the debit note's own i.PurchaseAgent and are added as an AND.
            if (myFilterCreditorAgent != "")
            {
                sqlFilterCreditorAgent = myFilterCreditorAgent.Replace("A.PurchaseAgent", "i.PurchaseAgent");
            }

            string sqlFilterCreditorCode = myWhereSQLDoc.Replace("A.PurchaseAgent", "i.PurchaseAgent");
            string cmdTxt = "SELECT " + ReportBuilderString(ActionType.PurchasePaymentTransaction) +
                    "i.CreditorCode, A.CompanyName, Convert(CHAR(7),i.DocDate,121) AS Date, " + myTotalAmtFieldSQL + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + " AS LocalTotalAmount FROM APDN i INNER JOIN Creditor A " +
                    "ON A.AccNo = i.CreditorCode WHERE " + sqlCriteria + CancelledStatus();
                
            if (sqlFilterCreditorCode != "")
            {
                cmdTxt += " AND (" + sqlFilterCreditorCode;
                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR A.AccNo IN(SELECT * FROM LIST2(@CreditorList))) ";
                }
                else
                {
                    cmdTxt += ") ";
                }
            }
            if (sqlFilterCreditorAgent != "")
            {
                cmdTxt += " AND " + sqlFilterCreditorAgent;
            }
            
            cmdTxt += sqlGroupBy;

            ExecuteSQL(cmdTxt, DNTABLENAME);
        }

        //Query Payment
        protected override void QueryPayment()
        {
            String sqlFilterCreditorAgent = "";
            String sqlKnockOffCriteria = "";
            String sqlKnockOffCriteria2 = "";
            // This mirrors QueryCN for APPayment. With an agent filter, payment totals per
            // creditor and month are reduced by the amounts knocked off through APPaymentKnockOff
            // against invoices and debit notes whose agent is outside the filter. They are also
            // reduced by myKnockOffAmt, or myLocalKnockOffAmt for the local column, over payments
            // whose creditor's agent is outside it.
            if (myFilterCreditorAgent != "")
            {
                sqlFilterCreditorAgent = myFilterCreditorAgent.Replace("A.PurchaseAgent IN", "r.PurchaseAgent NOT IN");
                sqlKnockOffCriteria = " - COALESCE((SELECT SUM(k.Amount) FROM APPaymentKnockOff k INNER JOIN APInvoice r ON r.DocKey = k.KnockOffDocKey INNER JOIN APPayment p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT SUM(k.Amount) FROM APPaymentKnockOff k INNER JOIN APDN r ON r.DocKey = k.KnockOffDocKey INNER JOIN APPayment p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT " + myKnockOffAmt + " FROM APPayment p INNER JOIN Creditor r ON r.AccNo = p.CreditorCode WHERE p.CreditorCode = i.CreditorCode AND " +
                                        "CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) AND " + sqlFilterCreditorAgent + "),0)";


                sqlKnockOffCriteria2 = " - COALESCE((SELECT SUM(k.Amount) FROM APPaymentKnockOff k INNER JOIN APInvoice r ON r.DocKey = k.KnockOffDocKey INNER JOIN APPayment p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT SUM(k.Amount) FROM APPaymentKnockOff k INNER JOIN APDN r ON r.DocKey = k.KnockOffDocKey INNER JOIN APPayment p ON p.DocKey = k.DocKey WHERE p.CreditorCode = i.CreditorCode AND CONVERT(CHAR(7), p.DocDate, 121) = Convert(CHAR(7), i.DocDate, 121) AND " + sqlFilterCreditorAgent + " GROUP BY KnockOffDocType),0) " +
                                        "- COALESCE((SELECT " + myLocalKnockOffAmt + " FROM APPayment p INNER JOIN Creditor r ON r.AccNo = p.CreditorCode WHERE p.CreditorCode = i.CreditorCode AND " +
                                        "CONVERT(CHAR(7),p.DocDate,121) = Convert(CHAR(7),i.DocDate,121) AND " + sqlFilterCreditorAgent + "),0)";
            }
            String cmdTxt = "SELECT " + ReportBuilderString(ActionType.PurchasePaymentTransaction) +
                "i.CreditorCode, A.CompanyName, Convert(CHAR(7), i.DocDate, 121) AS Date, " +
                myTotalAmtFieldSQL + sqlKnockOffCriteria + " AS TotalAmount, " + myLocalTotalAmtFieldSQL + sqlKnockOffCriteria2 + " AS LocalTotalAmount FROM APPayment i INNER JOIN Creditor A " +
                "ON A.AccNo = i.CreditorCode WHERE " + sqlCriteria + CancelledStatus();

            if (myWhereSQLDoc != "")
            {
                cmdTxt += " AND (" + myWhereSQLDoc;

                if (mySubCreditorCode.Count != 0)
                {
                    cmdTxt += " OR A.AccNo IN(SELECT * FROM LIST2(@CreditorList))) ";
                }
                else
                {
                    cmdTxt += ") ";
                }
            }
            cmdTxt += sqlGroupBy;
            
            // Rows go to PAYMENTTEMPTABLENAME, not to PAYMENTTABLENAME1, which only the
            // empty-schema path fills.
            ExecuteSQL(cmdTxt, PAYMENTTEMPTABLENAME);
        }


 
        //Exceute and Fill Data Table
        private void ExecuteSQL(String cmdTxt, String dataTableName)
        {
            // Runs on myCmdDoc, so the @FromDate, @ToDate and @CreditorList parameters that the
            // document queries use must already be on it; only its connection, text and timeout
            // are replaced on each call. A new connection is opened for each query and is always
            // closed and disposed in finally.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            myCmdDoc.Connection = conn;
            myCmdDoc.CommandText = cmdTxt;
            myCmdDoc.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            try
            {
                conn.Open();               
                
                SqlDataAdapter da = new SqlDataAdapter(myCmdDoc); 
                // Fill creates the named table on first use and appends to it on later calls with
                // the same name.
                da.Fill(myPurchasePaymentAnalysisDataSet, dataTableName);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();                
            }
        }
      
        //Cancelled Status
        protected string CancelledStatus()
        {
            // Returns a clause starting with AND, for OnlyCancelledDocument ('T') or
            // OnlyUncancelledDocument ('F'). Every other option returns an empty string, so no
            // cancellation filter applies. The trailing space lets more text follow directly.
            string s = "";
            switch (myCancelledOption)
            {
                case CancelledDocumentOption.OnlyCancelledDocument:
                    s = "AND Cancelled = 'T' ";
                    break;
                case CancelledDocumentOption.OnlyUncancelledDocument:
                    s = "AND Cancelled = 'F' ";
                    break;
            }
            return s;
        }
    }
}
