/*
 * Reads and writes the logged-in user's MainPage string in the Users table of a SQL Server
 * database, and runs two LIKE searches over the Item and GLMast tables. Every query opens its own
 * SqlConnection from the DBSetting given to the constructor and uses the shared
 * SearchCommandTimeout. Each one hands any SqlException to DataError.HandleSqlException and closes
 * the connection in finally. The MainPage string groups entries under the MainGroup prefixes
 * Customer, Supplier, Stock, BankingGL and MyFavorite. ConvertToDisplay parses that string and,
 * for conversion type 2, passes each entry through SaveStringEnumConversion, which turns a
 * localized caption back into the ToString() text of its string id. The methods share nothing but
 * the two settings fields, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.HomePage
{
    /// <summary>
    /// Holds only settings, never a connection: each public method builds, uses and disposes its
    /// own SqlConnection, so one instance can serve many calls without keeping database resources
    /// open between them.
    /// </summary>
    public class HomeSQL
    {
        /// <summary>
        /// Supplies the connection string and is the key passed to UserAuthentication.GetOrCreate
        /// to find the logged-in user; set once in the constructor and not changed afterwards.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Obtained from GeneralSetting.GetOrCreate for the same DBSetting; only
        /// SearchCommandTimeout is read from it, and that value is applied to every command here,
        /// the UPDATE included.
        /// </summary>
        private GeneralSetting myGeneralSettings;

        /// <summary>
        /// Rejects any DBSetting whose ServerType is not DBServerType.SQL with an ArgumentException
        /// whose localized message includes the rejected type, before either field is assigned. A
        /// null dbSetting fails earlier, on the ServerType read, with a NullReferenceException
        /// rather than an ArgumentException.
        /// </summary>
        public HomeSQL(DBSetting dbSetting)
        {
            if (dbSetting.ServerType != DBServerType.SQL) throw new ArgumentException(Localizer.GetString(MainEntryStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            myDBSetting = dbSetting;
            myGeneralSettings = GeneralSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Returns the MainPage value stored for the current login as text. The result is an empty
        /// string when no Users row has that UserID, when the column is NULL (DBNull.ToString()
        /// gives an empty string), or when a SqlException is caught and the handler returns. Only
        /// the first column of the first row is read, so a duplicated UserID yields whichever row
        /// the server returns first.
        /// </summary>
        public string GetDisplaySetting()
        {
            // Starts empty so that every path that loads no row still returns a string, never
            // null.
            string MySetting = "";
            DataTable dataTable = new DataTable("UserSetting");
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand("SELECT MainPage FROM Users WHERE UserID=@UserID", conn);

            // The login id is fetched at call time through UserAuthentication rather than kept in
            // a field of this class.
            cmd.Parameters.AddWithValue("@UserID", UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            // CommandTimeout is in seconds; when the SELECT runs longer, the client raises a
            // SqlException, which lands in the catch below.
            cmd.CommandTimeout = myGeneralSettings.SearchCommandTimeout;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // A data adapter leaves an already-open connection open after Fill, so the finally
                // block is what closes it.
                da.Fill(dataTable);
                // The Rows.Count test guards the [0] index; with no matching user, MySetting keeps
                // its empty value.
                if (dataTable.Rows.Count > 0)
                    MySetting = dataTable.Rows[0][0].ToString();
            }
            catch (SqlException dEx)
            {
                // If the handler returns instead of rethrowing, control reaches the return with
                // MySetting still empty, because the assignment comes after Fill.
                DataError.HandleSqlException(dEx);
            }
            finally
            {
                // Runs on success and failure alike; Close does not throw on a connection that
                // never opened because Open failed, and Dispose afterwards releases it.
                conn.Close();
                conn.Dispose();
            }
            return MySetting;
        }

        /// <summary>
        /// Overwrites MainPage for the logged-in user with strSetting, the same column
        /// GetDisplaySetting reads, so a value saved here is what the next read returns. The row
        /// count from ExecuteNonQuery is ignored: when no Users row matches the id, nothing is
        /// written and no error is raised. The method returns nothing, so a caller cannot tell
        /// whether a caught SqlException stopped the write.
        /// </summary>
        public void SaveIconDisplaySetting(string strSetting)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand("UPDATE Users SET MainPage=@strSetting WHERE UserID=@UserID", conn);
            cmd.Parameters.AddWithValue("@strSetting", strSetting);
            cmd.Parameters.AddWithValue("@UserID", UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            cmd.CommandTimeout = myGeneralSettings.SearchCommandTimeout;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (SqlException dEx)
            {
                DataError.HandleSqlException(dEx);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        /// <summary>
        /// Searches Item by code or description with one LIKE pattern and returns the rows sorted
        /// by ItemCode, with ItemCode captioned 'Item Code'. aKey reaches the server unchanged, so
        /// it must carry its own wildcards: 'AB%' matches codes or descriptions starting with AB.
        /// The table is created before the try, so the caller always gets a DataTable, empty when
        /// the query fails and the handler returns.
        /// </summary>
        public DataTable ItemInquiry(string aKey)
        {
            DataTable dataTable = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // The single @key parameter serves both LIKE tests, so one bound value is applied to
            // ItemCode and Description alike.
            SqlCommand cmd = new SqlCommand("SELECT ItemCode AS 'Item Code', Description FROM Item WHERE ItemCode LIKE @key OR Description LIKE @key ORDER BY ItemCode", conn);

            cmd.Parameters.AddWithValue("@key", aKey);
            cmd.CommandTimeout = myGeneralSettings.SearchCommandTimeout;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dataTable);
            }
            catch (SqlException dEx)
            {
                // If the handler returns, the method goes on to return the table as Fill left it.
                DataError.HandleSqlException(dEx);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return dataTable;
        }

        /// <summary>
        /// Searches GLMast for accounts that no row names as its ParentAccNo, matching AccNo or
        /// Description against aKey, sorted by AccNo with AccNo captioned 'Acc. No'. With rows A
        /// (no parent), A1 and A2 (both with parent A), only A1 and A2 can be returned. As in
        /// ItemInquiry, aKey is sent unchanged, so the caller supplies any wildcards.
        /// </summary>
        public DataTable AccountInquiry(string aKey)
        {
            DataTable dataTable = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // The IS NOT NULL filter is required: if the subquery returned a NULL, NOT IN would
            // evaluate to unknown for every AccNo and no rows would come back. The parentheses
            // make the childless-account test apply to both LIKE branches, not only the first.
            SqlCommand cmd = new SqlCommand("SELECT AccNo AS 'Acc. No', Description FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (AccNo LIKE @key OR Description LIKE @key) ORDER BY AccNo", conn);

            // Bound once and used by both LIKE tests, as in ItemInquiry.
            cmd.Parameters.AddWithValue("@key", aKey);
            cmd.CommandTimeout = myGeneralSettings.SearchCommandTimeout;
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dataTable);
            }
            catch (SqlException dEx)
            {
                DataError.HandleSqlException(dEx);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return dataTable;
        }

        /// <summary>
        /// Maps a localized caption back to the ToString() text of the string id it came from. It
        /// tries ALLFUNCTIONSStringId, then REPORTLINKALLStringId, then MainEntryStringId ids, in
        /// the order written, and the first caption equal to id wins. Comparison uses string ==,
        /// which is ordinal and case-sensitive, and captions come from Localizer.GetString at call
        /// time, so matching follows the current language. Text that matches no caption comes back
        /// unchanged.
        /// </summary>
        public string SaveStringEnumConversion(string id)
        {
            // Each branch calls Localizer.GetString afresh, so a caption near the end costs one
            // lookup per earlier branch; when two ids share the same caption, the earlier branch
            // decides the result.
            if (id == Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance)) id = ALLFUNCTIONSStringId.AccountMaintenance.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote)) id = ALLFUNCTIONSStringId.APCreditNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote)) id = ALLFUNCTIONSStringId.APDebitNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APDeposit)) id = ALLFUNCTIONSStringId.APDeposit.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APInvoice)) id = ALLFUNCTIONSStringId.APInvoice.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APPayment)) id = ALLFUNCTIONSStringId.APPayment.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.APRefund)) id = ALLFUNCTIONSStringId.APRefund.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra)) id = ALLFUNCTIONSStringId.ARAndAPContra.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote)) id = ALLFUNCTIONSStringId.ARCreditNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote)) id = ALLFUNCTIONSStringId.ARDebitNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit)) id = ALLFUNCTIONSStringId.ARDeposit.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice)) id = ALLFUNCTIONSStringId.ARInvoice.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARPayment)) id = ALLFUNCTIONSStringId.ARPayment.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.ARRefund)) id = ALLFUNCTIONSStringId.ARRefund.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation)) id = ALLFUNCTIONSStringId.BankReconciliation.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CancelPO)) id = ALLFUNCTIONSStringId.CancelPO.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CancelSO)) id = ALLFUNCTIONSStringId.CancelSO.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashPayment)) id = ALLFUNCTIONSStringId.CashPayment.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase)) id = ALLFUNCTIONSStringId.CashPurchase.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt)) id = ALLFUNCTIONSStringId.CashReceipt.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CashSale)) id = ALLFUNCTIONSStringId.CashSale.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.CreditNote)) id = ALLFUNCTIONSStringId.CreditNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Creditor)) id = ALLFUNCTIONSStringId.Creditor.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DebitNote)) id = ALLFUNCTIONSStringId.DebitNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Debtor)) id = ALLFUNCTIONSStringId.Debtor.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder)) id = ALLFUNCTIONSStringId.DeliveryOrder.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn)) id = ALLFUNCTIONSStringId.DeliveryReturn.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote)) id = ALLFUNCTIONSStringId.GoodsReceivedNote.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn)) id = ALLFUNCTIONSStringId.GoodsReturn.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Invoice)) id = ALLFUNCTIONSStringId.Invoice.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Item)) id = ALLFUNCTIONSStringId.Item.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry)) id = ALLFUNCTIONSStringId.JournalEntry.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice)) id = ALLFUNCTIONSStringId.PurchaseInvoice.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder)) id = ALLFUNCTIONSStringId.PurchaseOrder.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn)) id = ALLFUNCTIONSStringId.PurchaseReturn.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Quotation)) id = ALLFUNCTIONSStringId.Quotation.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation)) id = ALLFUNCTIONSStringId.RequestQuotation.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder)) id = ALLFUNCTIONSStringId.SalesOrder.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment)) id = ALLFUNCTIONSStringId.StockAdjustment.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly)) id = ALLFUNCTIONSStringId.StockAssembly.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockIssue)) id = ALLFUNCTIONSStringId.StockIssue.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockReceive)) id = ALLFUNCTIONSStringId.StockReceive.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer)) id = ALLFUNCTIONSStringId.StockTransfer.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion)) id = ALLFUNCTIONSStringId.StockUOMConversion.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost)) id = ALLFUNCTIONSStringId.StockUpdateCost.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff)) id = ALLFUNCTIONSStringId.StockWriteOff.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.Consignment)) id = ALLFUNCTIONSStringId.Consignment.ToString();
            else if (id == Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment)) id = ALLFUNCTIONSStringId.SupplierConsignment.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlySalesAnalysis)) id = REPORTLINKALLStringId.MonthlySalesAnalysis.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.SalesAnalysisbyDocument)) id = REPORTLINKALLStringId.SalesAnalysisbyDocument.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ProfitLossofDocument)) id = REPORTLINKALLStringId.ProfitLossofDocument.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.PriceHistory)) id = REPORTLINKALLStringId.PriceHistory.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorAging)) id = REPORTLINKALLStringId.DebtorAging.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorBalance)) id = REPORTLINKALLStringId.DebtorBalance.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorStatement)) id = REPORTLINKALLStringId.DebtorStatement.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.DebtorCollection)) id = REPORTLINKALLStringId.DebtorCollection.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OutstandingARInvoice)) id = REPORTLINKALLStringId.OutstandingARInvoice.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis)) id = REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ARAnalysisByDocument)) id = REPORTLINKALLStringId.ARAnalysisByDocument.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OverdueLetter)) id = REPORTLINKALLStringId.OverdueLetter.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchaseAnalysis)) id = REPORTLINKALLStringId.MonthlyPurchaseAnalysis.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.PurchaseAnalysisbyDocument)) id = REPORTLINKALLStringId.PurchaseAnalysisbyDocument.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorAging)) id = REPORTLINKALLStringId.CreditorAging.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorBalance)) id = REPORTLINKALLStringId.CreditorBalance.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.CreditorStatement)) id = REPORTLINKALLStringId.CreditorStatement.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.OutstandingAPInvoice)) id = REPORTLINKALLStringId.OutstandingAPInvoice.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis)) id = REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.APAnalysisByDocument)) id = REPORTLINKALLStringId.APAnalysisByDocument.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockCard)) id = REPORTLINKALLStringId.StockCard.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockBalance)) id = REPORTLINKALLStringId.StockBalance.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockMovement)) id = REPORTLINKALLStringId.StockMovement.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockItemProfitMargin)) id = REPORTLINKALLStringId.StockItemProfitMargin.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockStatus)) id = REPORTLINKALLStringId.StockStatus.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ReorderAdvice)) id = REPORTLINKALLStringId.ReorderAdvice.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.InventoryPhysicalWorksheet)) id = REPORTLINKALLStringId.InventoryPhysicalWorksheet.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.StockAging)) id = REPORTLINKALLStringId.StockAging.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.BOMListing)) id = REPORTLINKALLStringId.BOMListing.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.Ledger)) id = REPORTLINKALLStringId.Ledger.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.JournalofTransaction)) id = REPORTLINKALLStringId.JournalofTransaction.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.AuditTrailListing)) id = REPORTLINKALLStringId.AuditTrailListing.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.TrialBalance)) id = REPORTLINKALLStringId.TrialBalance.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.ProfitandLossStatement)) id = REPORTLINKALLStringId.ProfitandLossStatement.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.BalanceSheetStatement)) id = REPORTLINKALLStringId.BalanceSheetStatement.ToString();
            else if (id == Localizer.GetString(REPORTLINKALLStringId.AccountDetails)) id = REPORTLINKALLStringId.AccountDetails.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis)) id = MainEntryStringId.MultiDimensSalesAnalysis.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis)) id = MainEntryStringId.MultiDimensPurchaseAnalysis.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.StockAssemblyOrder)) id = MainEntryStringId.StockAssemblyOrder.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CashTransaction)) id = MainEntryStringId.CashTransaction.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.TopBottomSalesRanking)) id = MainEntryStringId.TopBottomSalesRanking.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.SalesAgentContributionReport)) id = MainEntryStringId.SalesAgentContributionReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.QuotationListingReport)) id = MainEntryStringId.QuotationListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.QuotationDetailListingReport)) id = MainEntryStringId.QuotationDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingQuotationListingReport)) id = MainEntryStringId.OutstandingQuotationListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingQuotationDetailListingReport)) id = MainEntryStringId.OutstandingQuotationDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.SalesOrderListingReport)) id = MainEntryStringId.SalesOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.SalesOrderDetailListingReport)) id = MainEntryStringId.SalesOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingSalesOrderListingReport)) id = MainEntryStringId.OutstandingSalesOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingSalesOrderDetailListingReport)) id = MainEntryStringId.OutstandingSalesOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryOrderListingReport)) id = MainEntryStringId.DeliveryOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryOrderDetailListingReport)) id = MainEntryStringId.DeliveryOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderListingReport)) id = MainEntryStringId.OutstandingDeliveryOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingDeliveryOrderDetailListingReport)) id = MainEntryStringId.OutstandingDeliveryOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.InvoiceListingReport)) id = MainEntryStringId.InvoiceListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.InvoiceDetailListingReport)) id = MainEntryStringId.InvoiceDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CashSaleListingReport)) id = MainEntryStringId.CashSaleListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CashSaleDetailListingReport)) id = MainEntryStringId.CashSaleDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CreditNoteListingReport)) id = MainEntryStringId.CreditNoteListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CreditNoteDetailListingReport)) id = MainEntryStringId.CreditNoteDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DebitNoteListingReport)) id = MainEntryStringId.DebitNoteListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DebitNoteDetailListingReport)) id = MainEntryStringId.DebitNoteDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CancelSOListingReport)) id = MainEntryStringId.CancelSOListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CancelSODetailListingReport)) id = MainEntryStringId.CancelSODetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryReturnListingReport)) id = MainEntryStringId.DeliveryReturnListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.DeliveryReturnDetailListingReport)) id = MainEntryStringId.DeliveryReturnDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.ConsignmentListingReport)) id = MainEntryStringId.ConsignmentListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.ConsignmentDetailListingReport)) id = MainEntryStringId.ConsignmentDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.RequestQuotationListingReport)) id = MainEntryStringId.RequestQuotationListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.RequestQuotationDetailListingReport)) id = MainEntryStringId.RequestQuotationDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseOrderListingReport)) id = MainEntryStringId.PurchaseOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseOrderDetailListingReport)) id = MainEntryStringId.PurchaseOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderListingReport)) id = MainEntryStringId.OutstandingPurchaseOrderListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingPurchaseOrderDetailListingReport)) id = MainEntryStringId.OutstandingPurchaseOrderDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReceivedNoteListingReport)) id = MainEntryStringId.GoodsReceivedNoteListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReceivedNoteDetailListingReport)) id = MainEntryStringId.GoodsReceivedNoteDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteListingReport)) id = MainEntryStringId.OutstandingGoodsReceivedNoteListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport)) id = MainEntryStringId.OutstandingGoodsReceivedNoteDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseInvoiceListingReport)) id = MainEntryStringId.PurchaseInvoiceListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseInvoiceDetailListingReport)) id = MainEntryStringId.PurchaseInvoiceDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CashPurchaseListingReport)) id = MainEntryStringId.CashPurchaseListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CashPurchaseDetailListingReport)) id = MainEntryStringId.CashPurchaseDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseReturnListingReport)) id = MainEntryStringId.PurchaseReturnListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.PurchaseReturnDetailListingReport)) id = MainEntryStringId.PurchaseReturnDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CancelPOListingReport)) id = MainEntryStringId.CancelPOListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.CancelPODetailListingReport)) id = MainEntryStringId.CancelPODetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReturnListingReport)) id = MainEntryStringId.GoodsReturnListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.GoodsReturnDetailListingReport)) id = MainEntryStringId.GoodsReturnDetailListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.SupplierConsignmentListingReport)) id = MainEntryStringId.SupplierConsignmentListingReport.ToString();
            else if (id == Localizer.GetString(MainEntryStringId.SupplierConsignmentDetailListingReport)) id = MainEntryStringId.SupplierConsignmentDetailListingReport.ToString();
            // id now holds either the matched id's ToString() text or the original input.
            return id;
        }

        /// <summary>
        /// Rewrites a layout string of the form G1#a,b:G2#...:G3#...:G4#...[:G5#...], optionally
        /// followed by '@' and a second list in the same form, where G1 to G5 are the MainGroup
        /// values Customer, Supplier, Stock, BankingGL and MyFavorite. With typeOfConversion 2,
        /// every comma-separated entry goes through SaveStringEnumConversion; with any other value
        /// the entry lists stay empty and only the group prefixes are emitted. The first list
        /// always comes back with all five groups.
        /// </summary>
        public string ConvertToDisplay(string myFunctionSetting, int typeOfConversion)
        {
            // Index of the first '@'; -1 selects the single-list branch below.
            int Seperator = -1;

            string[] cbSetting = new string[5];
            // Starts as five empty strings so that, without an '@' part, every
            // myCbSetting[n].Length test below is false and no second list is parsed or emitted.
            string[] myCbSetting = new string[] { "", "", "", "", "" };
            string[] mySalesCustomer = null;
            string[] myPurchaseSupplier = null;
            string[] myStockItem = null;
            string[] myBankingGL = null;
            string[] myMyFavorite = null;
            string[] mySFavorite = null;

            string mSalesCustomer = "";
            string mPurchaseSupplier = "";
            string mItem = "";
            string mBank = "";
            string mfavSales = "";
            string mSalesCustomerDisplay = "";
            string mPurchaseSupplierDisplay = "";
            string mItemDisplay = "";
            string mBankDisplay = "";
            string mMyfavSales = "";
            string mySettingString = "";
            string myloginUser = "";
            string mySettingDisplay = "";

            // Only the first '@' splits; any later '@' stays inside mySettingString and so inside
            // its entries.
            Seperator = myFunctionSetting.IndexOf("@");
            if (Seperator != -1)
            {
                myloginUser = myFunctionSetting.Substring(0, Seperator);
                // Takes everything after the '@': for 'X@Y', Seperator is 1, so Substring(2, 3 -
                // 2) yields 'Y'.
                mySettingString = myFunctionSetting.Substring(Seperator + 1, myFunctionSetting.Length - (Seperator + 1));

                // At this point myloginUser holds the first list; the same variable is reused
                // later for the rebuilt output.
                cbSetting = myloginUser.Split(':');
                myCbSetting = mySettingString.Split(':');
            }
            else
            {
                // Without '@', the whole input is the first list and myCbSetting keeps its five
                // empty entries.
                cbSetting = myFunctionSetting.Split(':');
            }

            // cbSetting needs at least four parts, because indexes 0 to 3 are read
            // unconditionally. Replace strips every occurrence of the MainGroup prefix plus '#',
            // not only a leading one, and Split(',') then yields the entries; an empty group such
            // as 'G#' gives one empty entry.
            string[] mySalesCustomerAll = cbSetting[0].Replace(MainGroup.Customer + "#", "").Split(',');
            string[] myPurchaseSupplierAll = cbSetting[1].Replace(MainGroup.Supplier+ "#", "").Split(',');
            string[] myStockItemAll = cbSetting[2].Replace(MainGroup.Stock+ "#", "").Split(',');
            string[] myBankingGLAll = cbSetting[3].Replace(MainGroup.BankingGL + "#", "").Split(',');

            // The MyFavorite part is optional in the input; when it is absent, myMyFavorite stays
            // null and its loop is skipped, yet the output still gets an empty MyFavorite group.
            if (cbSetting.Length > 4)
            {
                myMyFavorite = cbSetting[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
            }

            // Second-list arrays are built only for non-empty parts and stay null otherwise; the
            // loops below test the same Length conditions before reading them, so they never index
            // a null array.
            if (myCbSetting[0].Length > 0)
            {
                 mySalesCustomer = myCbSetting[0].Replace(MainGroup.Customer + "#", "").Split(',');
            }
            if (myCbSetting[1].Length > 0)
            {
                 myPurchaseSupplier = myCbSetting[1].Replace(MainGroup.Supplier + "#", "").Split(',');
            }
            if (myCbSetting[2].Length > 0)
            {
                 myStockItem = myCbSetting[2].Replace(MainGroup.Stock+ "#", "").Split(',');
            }
            if (myCbSetting[3].Length > 0)
            {
                 myBankingGL = myCbSetting[3].Replace(MainGroup.BankingGL + "#", "").Split(',');
            }
            // The length test must come first: the second list may have only four parts, and
            // reading myCbSetting[4] would then be out of range.
            if (myCbSetting.Length > 4 )
            {
                if (myCbSetting[4].Length > 0)
                {
                    mySFavorite = myCbSetting[4].Replace(MainGroup.MyFavorite + "#", "").Split(',');
                }
            }
            // Only the value 2 triggers conversion; for any other value every m-prefixed
            // accumulator keeps its initial empty string.
            if(typeOfConversion == 2)
            {
                // Each loop joins the converted entries with commas and no trailing comma, the
                // same result as string.Join(",", ...). For entries {caption of Invoice, caption
                // of Debtor}, mSalesCustomer becomes the ToString() of
                // ALLFUNCTIONSStringId.Invoice, a comma, then that of ALLFUNCTIONSStringId.Debtor.
                for (int i = 0; i < mySalesCustomerAll.Length; i++)
                {
                    // The last index gets no comma, so a group with one entry has no separator at
                    // all.
                    if (i != mySalesCustomerAll.Length - 1)
                        mSalesCustomer += SaveStringEnumConversion(mySalesCustomerAll[i]) + ",";
                    else
                        mSalesCustomer += SaveStringEnumConversion(mySalesCustomerAll[i]);
                }
                for (int i = 0; i < myPurchaseSupplierAll.Length; i++)
                {
                    if (i != myPurchaseSupplierAll.Length - 1)
                        mPurchaseSupplier += SaveStringEnumConversion(myPurchaseSupplierAll[i]) + ",";
                    else
                        mPurchaseSupplier += SaveStringEnumConversion(myPurchaseSupplierAll[i]);
                }
                for (int i = 0; i < myStockItemAll.Length; i++)
                {
                    if (i != myStockItemAll.Length - 1)
                        mItem += SaveStringEnumConversion(myStockItemAll[i]) + ",";
                    else
                        mItem += SaveStringEnumConversion(myStockItemAll[i]);
                }
                for (int i = 0; i < myBankingGLAll.Length; i++)
                {
                    if (i != myBankingGLAll.Length - 1)
                        mBank += SaveStringEnumConversion(myBankingGLAll[i]) + ",";
                    else
                        mBank += SaveStringEnumConversion(myBankingGLAll[i]);
                }
                // myMyFavorite is null when the first list had only four parts, which leaves
                // mfavSales empty.
                if (myMyFavorite != null)
                {
                    for (int i = 0; i < myMyFavorite.Length; i++)
                    {
                        if (i != myMyFavorite.Length - 1)
                            mfavSales += SaveStringEnumConversion(myMyFavorite[i]) + ",";
                        else
                            mfavSales += SaveStringEnumConversion(myMyFavorite[i]);
                    }
                }
                // Guarded by the same test that filled mySalesCustomer, so the array is not null
                // here.
                if (myCbSetting[0].Length > 0)
                { 
                    for (int i = 0; i < mySalesCustomer.Length; i++)
                    {
                        if (i != mySalesCustomer.Length - 1)
                            mSalesCustomerDisplay += SaveStringEnumConversion(mySalesCustomer[i]) + ",";
                        else
                            mSalesCustomerDisplay += SaveStringEnumConversion(mySalesCustomer[i]);
                    }
                }
                if (myCbSetting[1].Length > 0)
                {
                    for (int i = 0; i < myPurchaseSupplier.Length; i++)
                    {
                        if (i != myPurchaseSupplier.Length - 1)
                            mPurchaseSupplierDisplay += SaveStringEnumConversion(myPurchaseSupplier[i]) + ",";
                        else
                            mPurchaseSupplierDisplay += SaveStringEnumConversion(myPurchaseSupplier[i]);
                    }
                }
                if (myCbSetting[2].Length > 0)
                {
                    for (int i = 0; i < myStockItem.Length; i++)
                    {
                        if (i != myStockItem.Length - 1)
                            mItemDisplay += SaveStringEnumConversion(myStockItem[i]) + ",";
                        else
                            mItemDisplay += SaveStringEnumConversion(myStockItem[i]);
                    }
                }
                if (myCbSetting[3].Length > 0)
                {
                    for (int i = 0; i < myBankingGL.Length; i++)
                    {
                        if (i != myBankingGL.Length - 1)
                            mBankDisplay += SaveStringEnumConversion(myBankingGL[i]) + ",";
                        else
                            mBankDisplay += SaveStringEnumConversion(myBankingGL[i]);
                    }
                }
                // The && short-circuits, so myCbSetting[4] is read only when a fifth part exists;
                // this matches the condition under which mySFavorite was filled.
                if (myCbSetting.Length > 4 && myCbSetting[4].Length > 0)
                {
                    for (int i = 0; i < mySFavorite.Length; i++)
                    {
                        if (i != mySFavorite.Length - 1)
                            mMyfavSales += SaveStringEnumConversion(mySFavorite[i]) + ",";
                        else
                            mMyfavSales += SaveStringEnumConversion(mySFavorite[i]);
                    }
                }
            }
            // Rebuilds the first list in fixed group order with all five groups, even when the
            // input had four. For example, the input 'C#x:S#:St#y:B#' with type 2 gives
            // 'C#x2:S#:St#y2:B#:F#', where C, S, St, B and F are the MainGroup prefixes and x2, y2
            // are the converted entries.
            myloginUser = MainGroup.Customer + "#" + mSalesCustomer + ":";
            myloginUser += MainGroup.Supplier + "#" + mPurchaseSupplier + ":";
            myloginUser += MainGroup.Stock + "#" + mItem + ":";
            myloginUser += MainGroup.BankingGL + "#" + mBank + ":";
            // No trailing ':' follows the MyFavorite group, so the output always has exactly four
            // separators in the first list.
            myloginUser += MainGroup.MyFavorite + "#" + mfavSales;
            // The second list is appended with its leading '@' only when its Customer part is
            // non-empty; otherwise its other groups are dropped even if they held entries.
            if (myCbSetting[0].Length > 0)
            {
                mySettingDisplay = "@" + MainGroup.Customer + "#" + mSalesCustomerDisplay + ":";
                mySettingDisplay += MainGroup.Supplier + "#" + mPurchaseSupplierDisplay + ":";
                mySettingDisplay += MainGroup.Stock + "#" + mItemDisplay + ":";
                mySettingDisplay += MainGroup.BankingGL + "#" + mBankDisplay + ":";
                mySettingDisplay += MainGroup.MyFavorite + "#" + mMyfavSales;
            }

            // With no '@' in the input, or an empty first part after it, the result is just the
            // rebuilt first list.
            return myloginUser + mySettingDisplay;
        }
    }
}
