/*
 * Provides home-page data access against SQL Server and a converter for a grouped setting string.
 * The database methods read and write the logged-in user's MainPage value in Users, search Item by
 * code or description, and search GLMast for accounts that are no other account's parent. Each of
 * these four opens its own SqlConnection from the DBSetting, applies the search timeout from
 * GeneralSetting, passes any SqlException to DataError.HandleSqlException, and closes the
 * connection in a finally block. ConvertToDisplay splits a colon-, comma- and '@'-delimited string
 * into groups and runs every entry through SaveStringEnumConversion, which maps localized text
 * back to enum member names. The constructor must succeed first, because it sets the two fields
 * the query methods depend on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.Localization;




namespace CYDETOR.TelroNex.HomePage
{
    /// <summary>
    /// Apart from the two fields set by the constructor, no state is kept between calls, so one
    /// instance can serve repeated calls against the same database.
    /// </summary>
    public class HomeSQL
    {
        /// <summary>
        /// Source of the connection string for each query and the key for looking up the login user
        /// ID at call time.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Supplies SearchCommandTimeout, which is applied to all four commands in this class,
        /// including the UPDATE in SaveIconDisplaySetting.
        /// </summary>
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSettings;

        /// <summary>
        /// Only SQL Server settings are accepted, since every database method here builds
        /// SqlConnection and SqlCommand objects.
        /// </summary>
        public HomeSQL(CYDETOR.Data.DBSetting dbSetting)
        {
            // The check runs before either field is assigned, so a wrong server type fails at
            // construction rather than at the first query.
            if (dbSetting.ServerType != CYDETOR.Data.DBServerType.SQL)
                throw new ArgumentException(Localizer.GetString(MainEntryStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            this.myDBSetting = dbSetting;
            // The timeout is read from this object each time a command is built, so whatever value
            // it holds at call time is the one applied.
            this.myGeneralSettings = GeneralSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Returns the stored MainPage text for the current login user, or an empty string when
        /// there is no row or when a SqlException was handed to the error handler and control came
        /// back.
        /// </summary>
        public string GetDisplaySetting()
        {
            // Stays empty unless a row is actually read, which makes it the result for the no-row
            // and error paths.
            string display = "";
            // The table name is only a label; the value is read by position, not by name.
            DataTable dtSetting = new DataTable("UserSetting");

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            string sqlQuery;

            sqlQuery = @"
SELECT
MainPage
FROM
Users
WHERE UserID=@UserID
";
            SqlCommand cmd = new SqlCommand(sqlQuery, conn);
            // The user ID is fetched when the method runs, so a change of login between calls
            // reads the new user's row.
            cmd.Parameters.AddWithValue("@UserID", Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            cmd.CommandTimeout = this.myGeneralSettings.SearchCommandTimeout;
            try
            {
                // The connection is opened explicitly; Fill leaves an already open connection
                // open, which is why the finally block closes it.
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dtSetting);
                // Zero rows, as when no Users row has this UserID, leaves the result empty.
                if (dtSetting.Rows.Count > 0)
                {
                    // Column 0 is MainPage. A database NULL comes back as DBNull, whose ToString
                    // gives an empty string, so a NULL setting also returns empty.
                    display = dtSetting.Rows[0][0].ToString();
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here; any other exception propagates after the
                // finally block has run.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs even when Open threw, so the connection object is released on every path.
                conn.Close();
                conn.Dispose();
            }
            return display;
        }

        /// <summary>
        /// Writes strSetting into the current user's MainPage column exactly as given, with no
        /// validation or reformatting.
        /// </summary>
        public void SaveIconDisplaySetting(string strSetting)
        {
            // When no row matches the UserID, the UPDATE affects nothing and no error results.
            string strSQL = @"
            
UPDATE
Users
SET MainPage=@strSetting
WHERE UserID=@UserID
";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQL, conn);
            cmd.Parameters.AddWithValue("@strSetting", strSetting);
            // As in GetDisplaySetting, the user ID is taken at call time from the authentication
            // object.
            cmd.Parameters.AddWithValue("@UserID", Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            cmd.CommandTimeout = myGeneralSettings.SearchCommandTimeout;
            try
            {
                conn.Open();
                // The affected-row count is discarded, so the caller cannot tell whether a row was
                // updated.
                cmd.ExecuteNonQuery();
                
            }
            catch (SqlException ex)
            {
                // A SqlException goes to the shared handler; if it returns, the method ends
                // normally with nothing reported to the caller.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Closing in finally covers both the success path and a failed Open or
                // ExecuteNonQuery.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns item codes and descriptions whose code or description matches aKey under SQL
        /// LIKE. aKey is used verbatim as the pattern, so the caller supplies wildcards: "%BOLT%"
        /// matches any code or description containing BOLT, while "BOLT" alone matches only that
        /// exact text.
        /// </summary>
        public DataTable ItemInquiry(string aKey)
        {
            
            // Returned as-is; it has no rows when nothing matches or when the query failed before
            // Fill added rows.
            DataTable dt = new DataTable();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            string sqlQuery;

            // The alias 'Item Code' contains a space, so consumers reading the column by name must
            // use that exact text. Rows are sorted by ItemCode.
            sqlQuery = @"
SELECT

ItemCode AS 'Item Code',
Description

FROM Item

WHERE ItemCode LIKE @key
OR Description LIKE @key


ORDER BY ItemCode
";

            SqlCommand cmd = new SqlCommand(sqlQuery, conn);
            
            // One parameter serves both LIKE tests, so the same pattern is applied to the code and
            // to the description.
            cmd.Parameters.AddWithValue("@key", aKey);
            cmd.CommandTimeout = this.myGeneralSettings.SearchCommandTimeout;

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Fill opens no connection of its own here because it was already opened above;
                // the finally block closes it.
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                // Same handling as the other queries: only SqlException is caught, and if the
                // handler returns, the table is returned as it stands.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }


            // The caller owns the returned table; the connection is already disposed by this
            // point.
            return dt;

            
        }

        /// <summary>
        /// Returns only accounts that are not the parent of any other account and whose number or
        /// description matches aKey under LIKE. For example, if 4000 is the parent of 4000-01 and
        /// 4000-02, the key "4000%" returns 4000-01 and 4000-02 but not 4000.
        /// </summary>
        public DataTable AccountInquiry(string aKey)
        {
            DataTable dt = new DataTable();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            string sqlQuery;

            // The IS NOT NULL filter is needed because NOT IN against a list that contains a NULL
            // is never true, which would return no rows at all. The parentheses around the two
            // LIKE tests are needed too: without them AND binds first, and any account matching on
            // Description would come back even if it is a parent.
            sqlQuery = @"
SELECT

AccNo AS 'Acc. No',
Description

FROM GLMast

WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)
AND (AccNo LIKE @key
OR Description LIKE @key)

ORDER BY AccNo
";

            SqlCommand cmd = new SqlCommand(sqlQuery, conn);

            // As in ItemInquiry, the caller supplies any wildcards, and the pattern is applied to
            // both AccNo and Description.
            cmd.Parameters.AddWithValue("@key", aKey);
            // Uses the same search timeout as the item search.
            cmd.CommandTimeout = this.myGeneralSettings.SearchCommandTimeout;

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Rows arrive ordered by AccNo; the number column is exposed under the alias 'Acc.
                // No', including the period and space.
                da.Fill(dt);
            }
            catch (SqlException ex)
            {
                // If the handler returns, the method falls through and returns whatever the table
                // holds.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }


            // The caller owns the returned table; the connection is closed before return.
            return dt;
            
        }

        /// <summary>
        /// Checks the branches top to bottom and stops at the first whose localized text equals id,
        /// using ordinal, case-sensitive string equality. If two members localize to the same text,
        /// the earlier branch wins. On a match the result is the enum member's name from ToString,
        /// for example "Item" for ALLFUNCTIONSStringId.Item. Each call can localize many strings
        /// before it finds a match.
        /// </summary>
        public string SaveStringEnumConversion(string id)
        {
            //Converts a display name to its string enum key; unmatched values are returned unchanged

            //All function strings
            if (id == Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance)) { id = ALLFUNCTIONSStringId.AccountMaintenance.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote)) { id = ALLFUNCTIONSStringId.APCreditNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote)) { id = ALLFUNCTIONSStringId.APDebitNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APDeposit)) { id = ALLFUNCTIONSStringId.APDeposit.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APInvoice)) { id = ALLFUNCTIONSStringId.APInvoice.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APPayment)) { id = ALLFUNCTIONSStringId.APPayment.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APRefund)) { id = ALLFUNCTIONSStringId.APRefund.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra)) { id = ALLFUNCTIONSStringId.ARAndAPContra.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote)) { id = ALLFUNCTIONSStringId.ARCreditNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote)) { id = ALLFUNCTIONSStringId.ARDebitNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit)) { id = ALLFUNCTIONSStringId.ARDeposit.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice)) { id = ALLFUNCTIONSStringId.ARInvoice.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARPayment)) { id = ALLFUNCTIONSStringId.ARPayment.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARRefund)) { id = ALLFUNCTIONSStringId.ARRefund.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation)) { id = ALLFUNCTIONSStringId.BankReconciliation.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CancelPO)) { id = ALLFUNCTIONSStringId.CancelPO.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CancelSO)) { id = ALLFUNCTIONSStringId.CancelSO.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashPayment)) { id = ALLFUNCTIONSStringId.CashPayment.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase)) { id = ALLFUNCTIONSStringId.CashPurchase.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt)) { id = ALLFUNCTIONSStringId.CashReceipt.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashSale)) { id = ALLFUNCTIONSStringId.CashSale.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CreditNote)) { id = ALLFUNCTIONSStringId.CreditNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Creditor)) { id = ALLFUNCTIONSStringId.Creditor.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DebitNote)) { id = ALLFUNCTIONSStringId.DebitNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Debtor)) { id = ALLFUNCTIONSStringId.Debtor.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder)) { id = ALLFUNCTIONSStringId.DeliveryOrder.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn)) { id = ALLFUNCTIONSStringId.DeliveryReturn.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote)) { id = ALLFUNCTIONSStringId.GoodsReceivedNote.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn)) { id = ALLFUNCTIONSStringId.GoodsReturn.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Invoice)) { id = ALLFUNCTIONSStringId.Invoice.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Item)) { id = ALLFUNCTIONSStringId.Item.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry)) { id = ALLFUNCTIONSStringId.JournalEntry.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice)) { id = ALLFUNCTIONSStringId.PurchaseInvoice.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder)) { id = ALLFUNCTIONSStringId.PurchaseOrder.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn)) { id = ALLFUNCTIONSStringId.PurchaseReturn.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Quotation)) { id = ALLFUNCTIONSStringId.Quotation.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation)) { id = ALLFUNCTIONSStringId.RequestQuotation.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder)) { id = ALLFUNCTIONSStringId.SalesOrder.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment)) { id = ALLFUNCTIONSStringId.StockAdjustment.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly)) { id = ALLFUNCTIONSStringId.StockAssembly.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockIssue)) { id = ALLFUNCTIONSStringId.StockIssue.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockReceive)) { id = ALLFUNCTIONSStringId.StockReceive.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer)) { id = ALLFUNCTIONSStringId.StockTransfer.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion)) { id = ALLFUNCTIONSStringId.StockUOMConversion.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost)) { id = ALLFUNCTIONSStringId.StockUpdateCost.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff)) { id = ALLFUNCTIONSStringId.StockWriteOff.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Consignment)) { id = ALLFUNCTIONSStringId.Consignment.ToString(); }
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment)) { id = ALLFUNCTIONSStringId.SupplierConsignment.ToString(); }

            //Sales Report Link
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis)) { id = REPORTLINKALLStringId.MonthlySalesAnalysis.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument)) { id = REPORTLINKALLStringId.SalesAnalysisbyDocument.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument)) { id = REPORTLINKALLStringId.ProfitLossofDocument.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.PriceHistory)) { id = REPORTLINKALLStringId.PriceHistory.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorAging)) { id = REPORTLINKALLStringId.DebtorAging.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorBalance)) { id = REPORTLINKALLStringId.DebtorBalance.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorStatement)) { id = REPORTLINKALLStringId.DebtorStatement.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorCollection)) { id = REPORTLINKALLStringId.DebtorCollection.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice)) { id = REPORTLINKALLStringId.OutstandingARInvoice.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis)) { id = REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument)) { id = REPORTLINKALLStringId.ARAnalysisByDocument.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OverdueLetter)) { id = REPORTLINKALLStringId.OverdueLetter.ToString(); }

            //Purchase Report Link
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis)) { id = REPORTLINKALLStringId.MonthlyPurchaseAnalysis.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument)) { id = REPORTLINKALLStringId.PurchaseAnalysisbyDocument.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorAging)) { id = REPORTLINKALLStringId.CreditorAging.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorBalance)) { id = REPORTLINKALLStringId.CreditorBalance.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorStatement)) { id = REPORTLINKALLStringId.CreditorStatement.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice)) { id = REPORTLINKALLStringId.OutstandingAPInvoice.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis)) { id = REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument)) { id = REPORTLINKALLStringId.APAnalysisByDocument.ToString(); }

            //Inventory Report Link
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockCard)) { id = REPORTLINKALLStringId.StockCard.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockBalance)) { id = REPORTLINKALLStringId.StockBalance.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockMovement)) { id = REPORTLINKALLStringId.StockMovement.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin)) { id = REPORTLINKALLStringId.StockItemProfitMargin.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockStatus)) { id = REPORTLINKALLStringId.StockStatus.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice)) { id = REPORTLINKALLStringId.ReorderAdvice.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet)) { id = REPORTLINKALLStringId.InventoryPhysicalWorksheet.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockAging)) { id = REPORTLINKALLStringId.StockAging.ToString(); }

            //Manufacturing Report Link
            else if (id == Localizer.GetString(REPORTLINKALLStringId.BOMListing)) { id = REPORTLINKALLStringId.BOMListing.ToString(); }

            //Accounting Report Link
            else if (id == Localizer.GetString(REPORTLINKALLStringId.Ledger)) { id = REPORTLINKALLStringId.Ledger.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction)) { id = REPORTLINKALLStringId.JournalofTransaction.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing)) { id = REPORTLINKALLStringId.AuditTrailListing.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.TrialBalance)) { id = REPORTLINKALLStringId.TrialBalance.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement)) { id = REPORTLINKALLStringId.ProfitandLossStatement.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement)) { id = REPORTLINKALLStringId.BalanceSheetStatement.ToString(); }
            else if (id == Localizer.GetString(REPORTLINKALLStringId.AccountDetails)) { id = REPORTLINKALLStringId.AccountDetails.ToString(); }

            //Other report
            else if (id == Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis)) { id = MainEntryStringId.MultiDimensSalesAnalysis.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis)) { id = MainEntryStringId.MultiDimensPurchaseAnalysis.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.StockAssemblyOrder)) { id = MainEntryStringId.StockAssemblyOrder.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CashTransaction)) { id = MainEntryStringId.CashTransaction.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.TopBottomSalesRanking)) { id = MainEntryStringId.TopBottomSalesRanking.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.SalesAgentContributionReport)) { id = MainEntryStringId.SalesAgentContributionReport.ToString(); }

            // Document
            else if (id == Localizer.GetString(MainEntryStringId.QuotationListingReport)) { id = MainEntryStringId.QuotationListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.QuotationDetailListingReport)) { id = MainEntryStringId.QuotationDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport)) { id = MainEntryStringId.OutstandingQuotationListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport)) { id = MainEntryStringId.OutstandingQuotationDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.SalesOrderListingReport)) { id = MainEntryStringId.SalesOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport)) { id = MainEntryStringId.SalesOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport)) { id = MainEntryStringId.OutstandingSalesOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport)) { id = MainEntryStringId.OutstandingSalesOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport)) { id = MainEntryStringId.DeliveryOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport)) { id = MainEntryStringId.DeliveryOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport)) { id = MainEntryStringId.OutstandingDeliveryOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport)) { id = MainEntryStringId.OutstandingDeliveryOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.InvoiceListingReport)) { id = MainEntryStringId.InvoiceListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport)) { id = MainEntryStringId.InvoiceDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CashSaleListingReport)) { id = MainEntryStringId.CashSaleListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport)) { id = MainEntryStringId.CashSaleDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CreditNoteListingReport)) { id = MainEntryStringId.CreditNoteListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport)) { id = MainEntryStringId.CreditNoteDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DebitNoteListingReport)) { id = MainEntryStringId.DebitNoteListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport)) { id = MainEntryStringId.DebitNoteDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CancelSOListingReport)) { id = MainEntryStringId.CancelSOListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CancelSODetailListingReport)) { id = MainEntryStringId.CancelSODetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport)) { id = MainEntryStringId.DeliveryReturnListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport)) { id = MainEntryStringId.DeliveryReturnDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.ConsignmentListingReport)) { id = MainEntryStringId.ConsignmentListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport)) { id = MainEntryStringId.ConsignmentDetailListingReport.ToString(); }

            else if (id == Localizer.GetString(MainEntryStringId.RequestQuotationListingReport)) { id = MainEntryStringId.RequestQuotationListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport)) { id = MainEntryStringId.RequestQuotationDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport)) { id = MainEntryStringId.PurchaseOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport)) { id = MainEntryStringId.PurchaseOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport)) { id = MainEntryStringId.OutstandingPurchaseOrderListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport)) { id = MainEntryStringId.OutstandingPurchaseOrderDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport)) { id = MainEntryStringId.GoodsReceivedNoteListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport)) { id = MainEntryStringId.GoodsReceivedNoteDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport)) { id = MainEntryStringId.OutstandingGoodsReceivedNoteListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport)) { id = MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport)) { id = MainEntryStringId.PurchaseInvoiceListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport)) { id = MainEntryStringId.PurchaseInvoiceDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CashPurchaseListingReport)) { id = MainEntryStringId.CashPurchaseListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport)) { id = MainEntryStringId.CashPurchaseDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport)) { id = MainEntryStringId.PurchaseReturnListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport)) { id = MainEntryStringId.PurchaseReturnDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CancelPOListingReport)) { id = MainEntryStringId.CancelPOListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.CancelPODetailListingReport)) { id = MainEntryStringId.CancelPODetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReturnListingReport)) { id = MainEntryStringId.GoodsReturnListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport)) { id = MainEntryStringId.GoodsReturnDetailListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport)) { id = MainEntryStringId.SupplierConsignmentListingReport.ToString(); }
            else if (id == Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport)) { id = MainEntryStringId.SupplierConsignmentDetailListingReport.ToString(); }



            // A value that is already a member name passes through unchanged unless some localized
            // text happens to equal it, so converting twice has no further effect in that case.
            return id;
        }

        /// <summary>
        /// Expects one block, or two blocks joined by '@'. Each block holds colon-separated groups
        /// in the fixed order Customer, Supplier, Stock, BankingGL and an optional MyFavorite. Each
        /// group is the group header and '#' followed by a comma list of entries. The result has
        /// the same layout with each entry passed through SaveStringEnumConversion.
        /// </summary>
        public string ConvertToDisplay(string myFunctionSetting, int typeOfConversion)
        {
            int idx = -1;

            // Both branches below replace this array with a Split result, so its initial size has
            // no effect.
            string[] strMFSArr1 = new string[5];
            // Five empty strings, so that without an '@' the second-block checks on indexes 0 to 3
            // read empty text instead of going out of range.
            string[] strMFSArr2 = new string[] { "", "", "", "", "" };

            string[] strMajorityArr;
            // The second-block arrays stay null unless their group is present and non-empty; every
            // later use is guarded by the same emptiness test.
            string[] strMajorityArr2 = null;
            string[] strMinorityArr;
            string[] strMinorityArr2 = null;
            string[] strStockArr;
            string[] strStockArr2 = null;
            string[] strBankingGLArr;
            string[] strBankingGLArr2 = null;
            // Null means the input had no fifth group, which the loops below check before use.
            string[] strMyFavoriteArr = null;
            string[] strMyFavoriteArr2 = null;

            // These accumulators remain empty unless the conversion loops run, and the output is
            // built from them either way.
            string customerItems = "";
            string supplierItems = "";
            string stockItems = "";
            string bankingGLItems = "";            
            string myFavoriteItems = "";
            string secondCustomerItems = "";
            string secondSupplierItems = "";
            string secondStockItems = "";            
            string secondBankingGLItems = "";
            string secondMyFavoriteItems = "";
            string firstBlock = "";
            string secondBlock = "";
 
            // Only the first '@' splits the blocks; any later '@' stays inside the second part's
            // text.
            idx = myFunctionSetting.IndexOf("@");

            if (idx != -1)
            {
                // For "A@B", strSetting is "A" and strSetting2 is "B".
                string strSetting = myFunctionSetting.Substring(0, idx);
                string strSetting2 = myFunctionSetting.Substring(idx + 1, myFunctionSetting.Length - (idx + 1));
                strMFSArr1 = strSetting.Split(':');
                // The second part must itself have at least four colon-separated groups, because
                // indexes 0 to 3 are read below.
                strMFSArr2 = strSetting2.Split(':');                
            }
            else
            {
                // Without an '@' the whole string is block one, and strMFSArr2 keeps its five
                // empty defaults, so no second block is produced.
                strMFSArr1 = myFunctionSetting.Split(':');
            }

            // Block one needs at least four groups, since indexes 0 to 3 are read unconditionally.
            // Replace strips the "header#" text anywhere in the group, not just at the start, and
            // then Split gives the entries: "header#a,b" yields ["a","b"], while a bare "header#"
            // yields one empty entry.
            strMajorityArr = strMFSArr1[0].Replace(MainGroup.Customer + "#", "").Split(',');
            strMinorityArr = strMFSArr1[1].Replace(MainGroup.Supplier + "#", "").Split(',');
            strStockArr = strMFSArr1[2].Replace(MainGroup.Stock + "#", "").Split(',');
            strBankingGLArr = strMFSArr1[3].Replace(MainGroup.BankingGL + "#", "").Split(','); 
            // Input with only four groups skips this, leaving the MyFavorite array null.
            if (strMFSArr1.Length > 4)
            {
                strMyFavoriteArr = strMFSArr1[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
            }
            // Parsed only when the group text is non-empty; the conversion loop for this group
            // tests the same condition, so it never reaches a null array.
            if (strMFSArr2[0].Length > 0)
            {
                strMajorityArr2 = strMFSArr2[0].Replace(MainGroup.Customer + "#", "").Split(',');
            }
            if (strMFSArr2[1].Length > 0)
            {
                strMinorityArr2 = strMFSArr2[1].Replace(MainGroup.Supplier + "#", "").Split(',');
            }
            if (strMFSArr2[2].Length > 0)
            {
                strStockArr2 = strMFSArr2[2].Replace(MainGroup.Stock + "#", "").Split(',');
            }
            if (strMFSArr2[3].Length > 0)
            {
                strBankingGLArr2 = strMFSArr2[3].Replace(MainGroup.BankingGL + "#", "").Split(',');   
            }
            // The outer length check is needed because a second part with four groups has no index
            // 4 to read.
            if (strMFSArr2.Length > 4)
            {
            if (strMFSArr2[4].Length > 0)
            {
                strMyFavoriteArr2 = strMFSArr2[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
            }
            }
            // Only the value 2 runs the conversion. For any other value the item strings stay empty, so
            // the result holds just the group headers, for example "G1#:G2#:G3#:G4#:G5#", with all
            // items dropped.
            if (typeOfConversion == 2)
            {
                // Appends each converted entry followed by a comma, except the last, which gives
                // the same result as joining with ","; ["x","y"] becomes converted x, a comma,
                // then converted y. A single entry yields no comma.
                for (int i = 0; i < strMajorityArr.Length; i++)
                {
                    if (i != (strMajorityArr.Length - 1))
                    {
                        customerItems = customerItems + SaveStringEnumConversion(strMajorityArr[i]) + ",";
                    }
                    else { customerItems = customerItems + SaveStringEnumConversion(strMajorityArr[i]); }
                }

                for (int i = 0; i < strMinorityArr.Length; i++)
                {
                    if (i != (strMinorityArr.Length - 1))
                    {
                        supplierItems = supplierItems + SaveStringEnumConversion(strMinorityArr[i]) + ",";
                    }
                    else { supplierItems = supplierItems + SaveStringEnumConversion(strMinorityArr[i]); }
                }

                for (int i = 0; i < strStockArr.Length; i++)
                {
                    if (i != (strStockArr.Length - 1))
                    {
                        stockItems = stockItems + SaveStringEnumConversion(strStockArr[i]) + ",";
                    }
                    else { stockItems = stockItems + SaveStringEnumConversion(strStockArr[i]); }
                }

                for (int i = 0; i < strBankingGLArr.Length; i++)
                {
                    if (i != (strBankingGLArr.Length - 1))
                    {
                        bankingGLItems = bankingGLItems + SaveStringEnumConversion(strBankingGLArr[i]) + ",";
                    }
                    else { bankingGLItems = bankingGLItems + SaveStringEnumConversion(strBankingGLArr[i]); }
                }
                
                // Needed for four-group input, where the MyFavorite array was never created.
                if (strMyFavoriteArr != null)
                {
                    for (int i = 0; i < strMyFavoriteArr.Length; i++)
                    {
                        if (i != (strMyFavoriteArr.Length - 1))
                        {
                            myFavoriteItems = myFavoriteItems + SaveStringEnumConversion(strMyFavoriteArr[i]) + ",";
                        }
                        else { myFavoriteItems = myFavoriteItems + SaveStringEnumConversion(strMyFavoriteArr[i]); }
                    }
                }
                // The same test that guarded the parse above, so strMajorityArr2 is non-null here.
                if (strMFSArr2[0].Length > 0)
                {
                    for (int i = 0; i < strMajorityArr2.Length; i++)
                    {
                        if (i != (strMajorityArr2.Length - 1))
                        {
                            secondCustomerItems = secondCustomerItems + SaveStringEnumConversion(strMajorityArr2[i]) + ",";
                        }
                        else { secondCustomerItems = secondCustomerItems + SaveStringEnumConversion(strMajorityArr2[i]); }
                    }
                }
                if (strMFSArr2[1].Length > 0)
                {
                    for (int i = 0; i < strMinorityArr2.Length; i++)
                    {
                        if (i != (strMinorityArr2.Length - 1))
                        {
                            secondSupplierItems = secondSupplierItems + SaveStringEnumConversion(strMinorityArr2[i]) + ",";
                        }
                        else { secondSupplierItems = secondSupplierItems + SaveStringEnumConversion(strMinorityArr2[i]); }
                    }
                }
                if (strMFSArr2[2].Length > 0)
                {
                    for (int i = 0; i < strStockArr2.Length; i++)
                    {
                        if (i != (strStockArr2.Length - 1))
                        {
                            secondStockItems = secondStockItems + SaveStringEnumConversion(strStockArr2[i]) + ",";
                        }
                        else { secondStockItems = secondStockItems + SaveStringEnumConversion(strStockArr2[i]); }
                    }
                }
                if (strMFSArr2[3].Length > 0)
                {
                    for (int i = 0; i < strBankingGLArr2.Length; i++)
                    {
                        if (i != (strBankingGLArr2.Length - 1))
                        {
                            secondBankingGLItems = secondBankingGLItems + SaveStringEnumConversion(strBankingGLArr2[i]) + ",";
                        }
                        else { secondBankingGLItems = secondBankingGLItems + SaveStringEnumConversion(strBankingGLArr2[i]); }
                    }
                }
                // The && short-circuits, so index 4 is read only when the second part has a fifth
                // group.
                if (strMFSArr2.Length > 4 && strMFSArr2[4].Length > 0)
                {
                    for (int i = 0; i < strMyFavoriteArr2.Length; i++)
                    {
                        if (i != (strMyFavoriteArr2.Length - 1))
                        {
                            secondMyFavoriteItems = secondMyFavoriteItems + SaveStringEnumConversion(strMyFavoriteArr2[i]) + ",";
                        }
                        else { secondMyFavoriteItems = secondMyFavoriteItems + SaveStringEnumConversion(strMyFavoriteArr2[i]); }
                    }
                }
            }

            // Headers are rebuilt in the fixed group order rather than copied from the input. The
            // MyFavorite header is always appended, so four-group input comes out with five
            // groups, the last one empty.
            firstBlock = MainGroup.Customer + "#" + customerItems + ":";
            firstBlock = firstBlock + MainGroup.Supplier + "#" + supplierItems + ":";
            firstBlock = firstBlock + MainGroup.Stock + "#" + stockItems + ":";
            firstBlock = firstBlock + MainGroup.BankingGL + "#" + bankingGLItems + ":";            
            firstBlock = firstBlock + MainGroup.MyFavorite + "#" + myFavoriteItems;

            // The second block is written only when its Customer group is non-empty; content in
            // its other groups alone does not cause it to be written.
            if (strMFSArr2[0].Length > 0)
            {
                // The leading '@' restores the separator, so the result splits the same way as the
                // input.
                secondBlock = "@" + MainGroup.Customer + "#" + secondCustomerItems + ":";
                secondBlock = secondBlock + MainGroup.Supplier + "#" + secondSupplierItems + ":";
                secondBlock = secondBlock + MainGroup.Stock + "#" + secondStockItems + ":";
                secondBlock = secondBlock + MainGroup.BankingGL + "#" + secondBankingGLItems + ":";
                secondBlock = secondBlock + MainGroup.MyFavorite + "#" + secondMyFavoriteItems;
            }

            // Without a second block this returns just block one, with no trailing '@'.
            return firstBlock + secondBlock;
        }



    }
}
