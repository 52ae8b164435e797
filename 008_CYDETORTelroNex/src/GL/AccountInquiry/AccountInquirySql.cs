/*
 * Loads account details from SQL Server into the ResultDataSet inherited from AccountInquiry.
 * QueryAccount reads one debtor or creditor row, plus its branches and contacts, into tables named
 * Account, Branch and Contact. QueryAccountName reads the general-ledger description into
 * AccountName. Each method first empties its target tables, then opens one connection for all its
 * fills and closes it in a finally block. Callers read the results from ResultDataSet after the
 * call returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    internal class AccountInquirySql : AccountInquiry
    {
        //
        // SQL Command Text
        //
        private String cmdtxtDebtor = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, PostCode, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPostCode, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, DetailDiscount, OverdueLimit, HasBonusPoint, OpeningBonusPoint, ExternalLink, IsGroupCompany, IsActive FROM Debtor WHERE AccNo = @AccNo ";
        private String cmdtxtCreditor = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, PostCode, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, DetailDiscount, OverdueLimit, ExternalLink, IsGroupCompany, IsActive FROM Creditor WHERE AccNo = @AccNo ";
        private String cmdtxtGLMast = "SELECT Description FROM GLMast WHERE AccNo = @AccNo ";
        private String cmdtxtBranch = "SELECT AccNo, BranchCode, BranchName, Address1, Address2, Address3, Address4, PostCode, Contact, Phone1, Phone2, Fax1, Fax2 FROM Branch WHERE AccNo = @AccNo ";
        private String cmdtxtContact = "SELECT AccNo, Name, Department, Title, MobilePhone, DirectPhone, DirectFax, EmailAddress, IMAddress, Note FROM Contact WHERE AccNo = @AccNo ";

        public override void QueryAccount(String accNo, Boolean isDebtor)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            // Fill appends to an existing table, so without these Clear calls the rows of a
            // previously queried account would stay next to the new ones.
            if (myResultDataSet.Tables.Contains("Account"))
            {
                myResultDataSet.Tables["Account"].Clear();
            }
            if (myResultDataSet.Tables.Contains("Branch"))
            {
                myResultDataSet.Tables["Branch"].Clear();
            }
            if (myResultDataSet.Tables.Contains("Contact"))
            {
                myResultDataSet.Tables["Contact"].Clear();
            }

            // The Account table is only cleared, never removed, and Fill adds any columns it
            // lacks. Querying a debtor and then a creditor therefore leaves the columns of both
            // queries in it, with the ones the current query does not return left empty.
            SqlCommand accountCommand;
            if (isDebtor)
            {
                accountCommand = new SqlCommand(cmdtxtDebtor, conn);
            }
            else
            {
                accountCommand = new SqlCommand(cmdtxtCreditor, conn);
            }
            SqlDataAdapter accountAdapter = new SqlDataAdapter(accountCommand);
            accountCommand.Parameters.AddWithValue("@AccNo", accNo);

            SqlCommand branchCommand = new SqlCommand(cmdtxtBranch, conn);
            SqlDataAdapter branchAdapter = new SqlDataAdapter(branchCommand);
            branchCommand.Parameters.AddWithValue("@AccNo", accNo);

            SqlCommand contactCommand = new SqlCommand(cmdtxtContact, conn);
            SqlDataAdapter contactAdapter = new SqlDataAdapter(contactCommand);
            contactCommand.Parameters.AddWithValue("@AccNo", accNo);

            try
            {
                // Opening the connection once here lets all three fills reuse it, because Fill
                // leaves an already open connection open.
                conn.Open();

                accountAdapter.Fill(myResultDataSet, "Account");
                branchAdapter.Fill(myResultDataSet, "Branch");
                contactAdapter.Fill(myResultDataSet, "Contact");
            }
            catch (SqlException sqlex)
            {
                // Only SqlException is routed to DataError.HandleSqlException; other exceptions
                // propagate. In both cases the finally block still closes and disposes the
                // connection.
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills the AccountName table with the Description column of the GLMast row that matches
        /// accNo. An account number with no GLMast row leaves the table without rows.
        /// </summary>
        public override void QueryAccountName(String accNo)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            if (myResultDataSet.Tables.Contains("AccountName"))
            {
                myResultDataSet.Tables["AccountName"].Clear();
            }

            SqlCommand comm = new SqlCommand(cmdtxtGLMast, conn);
            SqlDataAdapter adapter = new SqlDataAdapter(comm);
            comm.Parameters.AddWithValue("@AccNo", accNo);

            try
            {
                conn.Open();

                adapter.Fill(myResultDataSet, "AccountName");
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
