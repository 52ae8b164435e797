/*
 * Runs the price history queries against SQL Server and fills the results into the inherited data
 * set. Each query selects from IPHIST, joined to item, debtor or creditor, GL master and, for
 * detail rows, item UOM, batch and branch. The rows are limited by @FromDate and @ToDate and by
 * the filter, doc type and agent fragments held in inherited fields. myGroupBy decides whether the
 * debtor query, the creditor query or both run, and when both run they fill the same table one
 * after the other. GetMostRecentlyPriceHistory writes a grouped summary table and then the detail
 * rows into a temporary table.
 */
using System;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public class PriceHistorySql : PriceHistory
    {
        /// <summary>
        /// Supplies the command timeout for every query.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;

        internal PriceHistorySql(DBSetting dbSetting)
            : base(dbSetting)
        {
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
        }

        /// <summary>
        /// Groups rows by doc type, account, member, currency, item and sub group, taking the
        /// latest DocDate and the highest DocKey of each group; the two maxima are taken
        /// separately.
        /// </summary>
        public override void GetMostRecentlyPriceHistory()
        {
            // mySubGroupSQL adds a column here that myMostRecentlyGroupBy must repeat in each
            // GROUP BY below.
            String sbSelectText = "SELECT d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'') AS ItemCode, MAX(d.DocDate) AS DocDate, Max(d.DocKey) AS DocKey" + mySubGroupSQL;
            String sbSalesSelectText = " FROM IPHIST d LEFT OUTER JOIN Item i ON i.ItemCode = d.ItemCode LEFT OUTER JOIN Debtor a ON a.AccNo = d.AccNo LEFT OUTER JOIN GLMast g ON g.AccNo = d.AccNo WHERE d.DocDate>=@FromDate AND d.DocDate<=@ToDate" + myWhereSQL + mySalesDocTypeSQL;
            String sbPurchaseSelectText = " FROM IPHIST d LEFT OUTER JOIN Item i ON i.ItemCode = d.ItemCode LEFT OUTER JOIN Creditor a ON a.AccNo = d.AccNo LEFT OUTER JOIN GLMast g ON g.AccNo = d.AccNo WHERE d.DocDate>=@FromDate AND d.DocDate<=@ToDate" + myWhereSQL1 + myPurchaseDocTypeSQL;

            String cmdTextDebtor = "";
            String cmdTextCreditor = "";

            // For item grouping (3), which side runs depends on the selected doc types; with none
            // selected on either side, no summary query runs.
            switch(myGroupBy)
            {
                case 0: //Debtor Code
                    cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                    ExecuteSQL(cmdTextDebtor, MOSTRECENTLYPRICETABLENAME);
                    break;
                case 1: //Creditor Code
                    cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                    ExecuteSQL(cmdTextCreditor, MOSTRECENTLYPRICETABLENAME);
                    break;
                case 2:
                    cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                    cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                    ExecuteSQL1(cmdTextDebtor, cmdTextCreditor, MOSTRECENTLYPRICETABLENAME);
                    break;
                case 3:  //By Item
                    if (SelectedSalesDocTypeCount > 0 && SelectedPurchaseDocTypeCount == 0)
                    {
                        cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                        ExecuteSQL(cmdTextDebtor, MOSTRECENTLYPRICETABLENAME);
                    }
                    else if (SelectedPurchaseDocTypeCount > 0 && SelectedSalesDocTypeCount == 0)
                    {
                        cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                        ExecuteSQL(cmdTextCreditor, MOSTRECENTLYPRICETABLENAME);
                    }
                    else if (SelectedSalesDocTypeCount > 0 && SelectedPurchaseDocTypeCount > 0)
                    {
                        cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                        cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL + " Group By d.DocType, d.AccNo, d.MemberNo, g.CurrencyCode, ISNULL(d.ItemCode,'')" + myMostRecentlyGroupBy;
                        ExecuteSQL1(cmdTextDebtor, cmdTextCreditor, MOSTRECENTLYPRICETABLENAME);
                    }
                    break;
            }
            // The detail rows then go into the temporary table, whatever the grouping filled
            // above.
            GetPriceHistory(TEMPPRICEHISTORYTABLENAME);
        }

        public override void GetPriceHistory(string TableName)
        {
            // && binds tighter than ||, so this is true for the express edition, for POSStock
            // enabled without Purchase, or for a user with the SYS_BHV_VIEW_COST right; any one of
            // these keeps all prices.
            bool expressEdition = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

            String unitPriceFilterText = "";
            String discountFilterText = "";
            String subTotalFilterText = "";
            // Otherwise the nine listed doc types get null UnitPrice, Discount and SubTotal while
            // other doc types keep their values; every fragment ends with ", " so the column list
            // continues.
            if (!expressEdition)
            {
                unitPriceFilterText = "UnitPrice = CASE WHEN d.DocType = 'RQ' OR d.DocType = 'PO' OR d.DocType = 'GR' OR d.DocType = 'PI' OR d.DocType = 'CP' OR d.DocType = 'PR' OR d.DocType = 'SP' OR d.DocType = 'GT' OR d.DocType = 'SG' THEN null ELSE d.UnitPrice END, ";
                discountFilterText = "Discount = CASE WHEN d.DocType = 'RQ' OR d.DocType = 'PO' OR d.DocType = 'GR' OR d.DocType = 'PI' OR d.DocType = 'CP' OR d.DocType = 'PR' OR d.DocType = 'SP' OR d.DocType = 'GT' OR d.DocType = 'SG' THEN null ELSE d.Discount END, ";
                subTotalFilterText = "SubTotal = CASE WHEN d.DocType = 'RQ' OR d.DocType = 'PO' OR d.DocType = 'GR' OR d.DocType = 'PI' OR d.DocType = 'CP' OR d.DocType = 'PR' OR d.DocType = 'SP' OR d.DocType = 'GT' OR d.DocType = 'SG' THEN null ELSE d.SubTotal END, ";
            }
            else
            {
                unitPriceFilterText = "d.UnitPrice, ";
                discountFilterText = "d.Discount, ";
                subTotalFilterText = "d.SubTotal, ";
            }

            // A column list shared by both sides: ReportBuilderString() is put in front and
            // myGroupBySQL at the end, so its d, a and b aliases must match the joins below.
            // ISNULL gives '' for a missing item code, batch or branch.
            String sbSelectText = "SELECT " + ReportBuilderString() + "d.DocKey, d.DtlKey, d.DocNo, d.DocType, d.DocDate, d.Qty, d.CurrencyRate, g.CurrencyCode, "+ unitPriceFilterText + discountFilterText + subTotalFilterText +"ISNULL(d.ItemCode,'') AS ItemCode, d.UOM, d.Description As ItemDescription, d.FOCQty, d.FurtherDescription As ItemFurtherDescription, i.Desc2, bc.BarCode, i.ItemGroup, i.ItemType, d.Location, ISNULL(d.BatchNo,'') AS BatchNo, h.Description As BatchDescription, d.AccNo, d.MemberNo, a.CompanyName, a.AreaCode, d.Agent, ISNULL(d.BranchCode,'') AS BranchCode, b.BranchName, " + myGroupBySQL;
            // Both FROM parts start with DebtorCreditorType and AccType, so rows from either side
            // have the same columns and can share one table.
            String sbSalesSelectText = ", a.DebtorType AS DebtorCreditorType, 'Debtor' AS AccType FROM IPHIST d LEFT OUTER JOIN Item i ON i.ItemCode = d.ItemCode LEFT OUTER JOIN ItemUOM bc ON bc.ItemCode = d.ItemCode AND bc.UOM = d.UOM LEFT OUTER JOIN Debtor a ON a.AccNo = d.AccNo LEFT OUTER JOIN GLMast g ON g.AccNo = d.AccNo LEFT OUTER JOIN ItemBatch h ON h.ItemCode = d.ItemCode AND h.BatchNo = d.BatchNo LEFT OUTER JOIN Branch b ON b.AccNo = d.AccNo AND b.BranchCode = d.BranchCode WHERE d.DocDate>=@FromDate AND d.DocDate<=@ToDate" + myWhereSQL + mySalesDocTypeSQL;
            String sbPurchaseSelectText = ", a.CreditorType AS DebtorCreditorType, 'Creditor' AS AccType FROM IPHIST d LEFT OUTER JOIN Item i ON i.ItemCode = d.ItemCode LEFT OUTER JOIN ItemUOM bc ON bc.ItemCode = d.ItemCode AND bc.UOM = d.UOM LEFT OUTER JOIN Creditor a ON a.AccNo = d.AccNo LEFT OUTER JOIN GLMast g ON g.AccNo = d.AccNo LEFT OUTER JOIN ItemBatch h ON h.ItemCode = d.ItemCode AND h.BatchNo = d.BatchNo LEFT OUTER JOIN Branch b ON b.AccNo = d.AccNo AND b.BranchCode = d.BranchCode WHERE d.DocDate>=@FromDate AND d.DocDate<=@ToDate" + myWhereSQL1 + myPurchaseDocTypeSQL;

            String cmdTextDebtor = "";
            String cmdTextCreditor = "";

            // Each branch appends the agent fragment after the doc type fragment; unlike the
            // summary query, there is no GROUP BY.
            switch (myGroupBy)
            {
                case 0: //Debtor Code
                    cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL;
                    ExecuteSQL(cmdTextDebtor, TableName);
                    break;
                case 1: //Creditor Code
                    cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL;
                    ExecuteSQL(cmdTextCreditor, TableName);
                    break;
                case 2: //By Debtor & Creditor Code
                    cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL;
                    cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL;
                    ExecuteSQL1(cmdTextDebtor, cmdTextCreditor, TableName);
                    break;
                case 3:  //By Item
                    if (SelectedSalesDocTypeCount > 0 && SelectedPurchaseDocTypeCount == 0)
                    {
                        cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL;
                        ExecuteSQL(cmdTextDebtor, TableName);
                    }
                    else if (SelectedPurchaseDocTypeCount > 0 && SelectedSalesDocTypeCount == 0)
                    {
                        cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL;
                        ExecuteSQL(cmdTextCreditor, TableName);
                    }
                    else if (SelectedPurchaseDocTypeCount > 0 && SelectedSalesDocTypeCount > 0)
                    {
                        cmdTextDebtor = sbSelectText + sbSalesSelectText + myFilterSalesAgentSQL;
                        cmdTextCreditor = sbSelectText + sbPurchaseSelectText + myFilterPurchaseAgentSQL;
                        ExecuteSQL1(cmdTextDebtor, cmdTextCreditor, TableName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs one query on a new connection through myCmd, which must already hold every
        /// parameter the text names, and appends its rows to the named table (Fill creates the
        /// table if absent). A SqlException goes to DataError.HandleSqlException; other exceptions
        /// propagate, and the connection is closed either way.
        /// </summary>
        private void ExecuteSQL(String cmdTxt, String dataTableName)
        {
            SqlConnection objConn = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = objConn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            try
            {
                objConn.Open();
                SqlDataAdapter Adapter1;
                Adapter1 = new SqlDataAdapter(myCmd);
                Adapter1.Fill(myPriceHistoryDataSet, dataTableName);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                objConn.Close();
                objConn.Dispose();
            }
        }

        /// <summary>
        /// Runs the debtor query, then the creditor query, on one connection through the same
        /// adapter, so both result sets land in one table with the debtor rows first. If the first
        /// query raises a SqlException, the second does not run.
        /// </summary>
        private void ExecuteSQL1(String cmdTxt, string cmdTxt1, String dataTableName)
        {
            SqlConnection objConn = new SqlConnection(myDBSetting.ConnectionString);

            myCmd.Connection = objConn;
            myCmd.CommandText = cmdTxt;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            myCmd1.Connection = objConn;
            myCmd1.CommandText = cmdTxt1;
            myCmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            try
            {
                objConn.Open();
                SqlDataAdapter Adapter1;
                Adapter1 = new SqlDataAdapter(myCmd);
                Adapter1.Fill(myPriceHistoryDataSet, dataTableName);
                // Swapping SelectCommand reuses the adapter; the second Fill appends to the rows
                // already in the table rather than replacing them.
                Adapter1.SelectCommand = myCmd1;
                Adapter1.Fill(myPriceHistoryDataSet, dataTableName);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                objConn.Close();
                objConn.Dispose();
            }
        }
    }
}
