/*
 * Builds and runs the SQL Server queries behind an item profit-margin report and appends the
 * results to tables of myDsItemProfitMargin. The sales lines come from IV, CS, DN and CN
 * documents, plus POS sales when the POS tables are installed. Each Query* override builds one
 * SELECT per document type from shared fragment helpers. These cover quantity and UOM (by
 * myUOMOption), batch expiry, cancelled state, active items and stock control. It then opens one
 * connection and fills the same table once per statement, so rows of different document types sit
 * side by side and CN rows carry negated amounts. QueryMain, QueryMain2, QueryMain3 and QueryMain4
 * differ only in grouping, while QueryMainControl keeps document-level detail and adds
 * document-currency figures; IV and CS queries also take in DO lines listed as full-transfer
 * sources of matching lines.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using OleDbCon = System.Data.OleDb.OleDbConnection;
using System.Data.OleDb;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;
using System.ComponentModel;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Settings;
using SQLCon = System.Data.SqlClient.SqlConnection;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    /// <summary>
    /// SQL Server implementation of the ItemProfitMargin query hooks. It keeps no state of its own
    /// and reads everything from inherited members: the filter objects, option fields, date
    /// editors, myDBSetting and myDsItemProfitMargin. Those must be set before any Query* override
    /// is called. None of the overrides returns data; each one appends rows to a table of
    /// myDsItemProfitMargin, and the caller reads them from there afterwards.
    /// </summary>
    public class ItemProfitMarginSQL : ItemProfitMargin
    {
        /// <summary>
        /// Internal, so instances are created only inside this assembly; the constructor sets
        /// nothing, as all working state lives in the base class.
        /// </summary>
        internal ItemProfitMarginSQL()
        {
        }

        /// <summary>
        /// Fetches raw invoice lines with their item record, limited only by the location, item,
        /// item-group and item-type filters; no date, batch, cancelled or item-option condition is
        /// applied. Unlike the other overrides it rethrows SQL errors after reporting them, so a
        /// failure reaches the caller.
        /// </summary>
        protected override void QueryDebtorTable()
        {
            // The criteria object collects the four filters; BuildSQL below turns whichever of
            // them are set into one condition string.
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);

            // A new connection for each call; the finally block closes and disposes it on every
            // path.
            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();
            myCmd.CommandTimeout = this.myDBSetting.CommandTimeOut;
            // BuildSQL is handed the command, so the condition text it writes and any parameters
            // it creates belong to the command that later runs that text.
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            // The fragment gets a leading AND because the statement has no WHERE. The condition
            // therefore extends the ON clause of the final inner join with Item, which for inner
            // joins keeps the same rows a WHERE would. With no filters set the string stays empty
            // and every invoice line with a matching item comes back.
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            // SELECT * returns the columns of IV, IVDTL and Item together, so names shared by the
            // tables, such as DocKey and ItemCode, occur more than once in the result. The adapter
            // gives the repeated names a numeric suffix when it maps them to table columns.
            string cmdText = "SELECT * FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode " + mySQLWhere;

            try
            {
                myCon.Open();
                myCmd.CommandText = cmdText;
                myCmd.Connection = myCon;
                SqlDataAdapter myAdap = new SqlDataAdapter(myCmd);
                // Fill appends to DEBTORTABLENAME and adds the table or its missing columns when
                // needed. Rows already there from an earlier query are kept.
                myAdap.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);
            }
            catch (SqlException e)
            {
                // The error is reported first and then thrown again. The finally block still
                // closes the connection before the exception leaves the method.
                DataError.HandleSqlException(e);
                throw e;
            }
            finally
            {
                // Close and Dispose run on every path, including when Open itself failed.
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Runs two statements that end in WHERE 1=0, one against DEBTORTABLENAME and one against
        /// ITEMPROFITTABLENAME, so neither can add data rows. SQL errors are reported and
        /// swallowed. Both fills share one try block, so a failure in the first skips the second.
        /// </summary>
        protected override void QueryZeroDebtorCodeProvided()
        {
            string mySelect = "";

            // IV
            mySelect = "SELECT A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, B.ItemCode, B.Description, Item.ReportUOM, I.Rate, J.Rate As ReportUOMRate, K.UOM as SmallestUOM, B.Location, Item.ItemGroup, Item.ItemType, E.Description as SalesAgentDescription, A.CurrencyCode, A.CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, DocType = 'IV', H.Description as DebtorTypeDescription, SUM(B.SubTotalExTax) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE When(B.SubTotalExTax IS NULL) or (B.SubTotalExTax =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(B.SubTotalExTax) *100 END AS Margin, CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0) THEN 0 ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) *100 END AS Markup, CASE When(B.BatchNo IS NULL) THEN '' ELSE B.BatchNo END AS BatchNo, CASE When(SUM(B.Qty) IS NULL) or (SUM(B.Qty) =0) THEN 0 ELSE SUM(B.SubTotalExTax) / COALESCE(SUM(B.Qty),0) END AS AverageSubtotal, CASE When(SUM(B.Qty) IS NULL) or (SUM(B.Qty) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) / COALESCE(SUM(B.Qty),0) END AS AverageTotalCost ";
            // WHERE 1=0 closes the statement, so no matter how the joins would match, no row can
            // qualify.
            mySelect += " FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN Currency D on A.CurrencyCode = D.Currencycode LEFT OUTER JOIN SalesAgent E on A.SalesAgent = E.SalesAgent LEFT OUTER JOIN Debtor F on A.DebtorCode = F.AccNo LEFT OUTER  JOIN Area G on F.AreaCode = G.AreaCode LEFT OUTER JOIN DebtorType H on F.DebtorType = H.DebtorType INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J on J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo WHERE 1=0 ";

            // ITEM
            string mySelect1 = "SELECT B.ItemCode, B.Description, B.UOM, B.BatchNo, B.Location, SUM(B.Qty)as Qty,C.ItemGroup, C.ItemType FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item C ON B.ItemCode = C.ItemCode WHERE 1=0 ";

            SQLCon myCon = new SQLCon(myDBSetting.ConnectionString);

            try
            {
                myCon.Open();
                // Both adapters share the single opened connection. Their timeouts come from
                // myDBSetting.CommandTimeOut, as in QueryDebtorTable, rather than from
                // GeneralSetting as in the other overrides.
                SqlDataAdapter myAdap = new SqlDataAdapter(new SqlCommand(mySelect, myCon) { CommandTimeout = myDBSetting.CommandTimeOut });
                myAdap.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                SqlDataAdapter myAdaps2 = new SqlDataAdapter(new SqlCommand(mySelect1, myCon) { CommandTimeout = myDBSetting.CommandTimeOut });
                myAdaps2.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);
            }
            catch (SqlException e)
            {
                // The error is reported but not rethrown, so the caller carries on with whatever
                // the tables already held.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }
        
        /// <summary>
        /// Returns the local-currency columns that QueryMainControl appends after the
        /// document-currency columns of its IV, CS and DN selects. The block starts with a comma
        /// because it continues a select list, and ends with a space so FROM can follow.
        /// ExtraDiscountAmt is multiplied by A.CurrencyRate before it is taken off
        /// LocalSubTotalExTax. Normal and FOC costs are added as they stand.
        /// </summary>
        private string GetLocalCurrencyString()
        {
            // One-line example: LocalSubTotalExTax 410, ExtraDiscountAmt 10 and CurrencyRate 4.1
            // give LocalSubtotal 410 - 41 = 369. With LocalTotalCost 250 and no FOC cost,
            // LocalProfit is 119 and LocalMargin is 119 / 369 × 100 ≈ 32.2. With Qty 3,
            // LocalAverageSubtotal is 123. Every ratio sits in a CASE that returns 0 instead of
            // dividing by zero.
            return ",SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0) + COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) * 100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)) * 100 END AS LocalMarkup, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost ";
        }

        /// <summary>
        /// Credit-note version of the local-currency columns, used by QueryMainControl's CN select.
        /// Every amount is negated, so credit notes subtract when rows are added up. Cost is
        /// rebuilt per line as UnitCost × Qty plus FOCUnitCost × FocQty and scaled by
        /// A.CurrencyRate. Both unit costs count as 0 on lines whose GoodsReturn is 'F', so those
        /// lines reduce sales without giving back any cost.
        /// </summary>
        private string GetLocalCurrencyString1()
        {
            // Example for one return line with GoodsReturn 'T': LocalSubTotalExTax 100, no extra
            // discount, UnitCost 15, Qty 4, no FOC, rate 1. That gives LocalSubtotal -100,
            // LocalTotalCost -60, LocalProfit -100 + 60 = -40, LocalMargin -(-40) / 100 × 100 =
            // 40, and LocalAverageSubtotal 100 / 4 = 25. With GoodsReturn 'F' the cost terms drop
            // to 0 and LocalProfit becomes -100.
            return ", -SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, -(SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FocQty, 0))) * A.CurrencyRate as LocalTotalCost, - SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) + (SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate AS LocalProfit, CASE WHEN SUM(COALESCE(B.LocalSubTotalExTax, 0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE -(- SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) + (SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) * 100 END AS LocalMargin, CASE WHEN ((SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) = 0 THEN 0 ELSE -(- SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) + (SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) / ((SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty, 0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) * 100 END AS LocalMarkup, CASE WHEN SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END, 0)) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END, 0)) END AS LocalAverageSubtotal, CASE WHEN SUM(COALESCE(B.Qty, 0)) = 0 THEN 0 ELSE (SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END, 0) * COALESCE(B.Qty,0)) + SUM(COALESCE(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END, 0) * COALESCE(B.FocQty, 0))) / SUM(COALESCE(B.Qty,0)) END AS LocalAverageTotalCost ";
        }

        /// <summary>
        /// Returns the Qty column for the selects, chosen by myUOMOption. Conversions use the
        /// ItemUOM rows joined as I (the line's own UOM) and J (the item's report UOM). The
        /// trailing comma and space let the caller append the next column directly. An option value
        /// that matches none of the three branches yields an empty string, and the select then has
        /// no Qty column.
        /// </summary>
        private string GetSelection()
        {
            string sSelection = string.Empty;

            if (this.myUOMOption == ShowUOMOption.AllStockUOM)
            {
                // Plain sum of line quantities in each line's own UOM. GroupUOM also groups on
                // B.UOM for this option, so only quantities of the same UOM are summed together.
                sSelection = "SUM(B.Qty)AS Qty, ";
            }
            else if (ShowUOMOption.ReportUOM == this.myUOMOption)
            {
                // Report-UOM quantity is the summed line quantity times I.Rate divided by J.Rate.
                // Example: 5 units of a UOM with I.Rate 12, against a report UOM whose J.Rate is
                // 6, gives 5 × 12 / 6 = 10. A missing or zero J.Rate gives 0 instead of an error.
                // I.Rate can stand outside SUM because every GROUP BY includes it.
                sSelection = "CASE When COALESCE(J.Rate,0) = 0 Then 0 else (COALESCE(SUM(B.Qty),0) * I.Rate)/J.Rate END AS Qty, ";
            }
            else if (ShowUOMOption.ShowSmallestUOM == this.myUOMOption)
            {
                // Multiplies by I.Rate only, giving the quantity on the scale the rates are
                // measured against. GetUOM labels these rows with K.UOM, the ItemUOM row of
                // Item.BaseUOM. Example: 5 × 12 = 60.
                sSelection = "(COALESCE(SUM(B.Qty),0) * I.Rate) as Qty, ";
            }

            // The empty default only survives when myUOMOption matches none of the branches above.
            return sSelection;
        }

        /// <summary>
        /// Credit-note version of GetSelection, used only in CN selects. Every branch negates the
        /// quantity and counts lines whose GoodsReturn is 'F' as 0, so only returned goods lower
        /// the quantity. Example: lines of 3 (GoodsReturn 'T') and 2 (GoodsReturn 'F') give Qty -3
        /// under AllStockUOM.
        /// </summary>
        private string GetSelection1()
        {
            string sSelection = string.Empty;

            if (this.myUOMOption == ShowUOMOption.AllStockUOM)
            {
                sSelection = "-SUM(CASE WHEN (B.GoodsReturn = 'F') THEN 0 ELSE B.Qty END)AS Qty, ";
            }
            else if (ShowUOMOption.ReportUOM == this.myUOMOption)
            {
                // Same report-UOM conversion as in GetSelection, applied to the filtered, negated
                // sum; a zero or missing J.Rate still yields 0.
                sSelection = "CASE When COALESCE(J.Rate,0) = 0 Then 0 else -((COALESCE(SUM(CASE WHEN (B.GoodsReturn = 'F') THEN 0 ELSE B.Qty END),0) * I.Rate)/J.Rate) END AS Qty, ";
            }
            else if (ShowUOMOption.ShowSmallestUOM == this.myUOMOption)
            {
                sSelection = "-(COALESCE(SUM(CASE WHEN (B.GoodsReturn = 'F') THEN 0 ELSE B.Qty END),0) * I.Rate) as Qty, ";
            }

            return sSelection;
        }

        /// <summary>
        /// Returns the UOM label column, which must match the quantity basis chosen by GetSelection
        /// and GetSelection1. The label is the line's own UOM, the item's ReportUOM, or K.UOM for
        /// the item's BaseUOM. Every option other than the first two falls to K.UOM, so unknown
        /// values are labelled like ShowSmallestUOM here.
        /// </summary>
        private string GetUOM()
        {
            string sSelection = string.Empty;

            if (this.myUOMOption == ShowUOMOption.AllStockUOM)
            {
                sSelection = "B.UOM as UOM, ";
            }
            else if (ShowUOMOption.ReportUOM == this.myUOMOption)
            {
                sSelection = "Item.ReportUOM as UOM, ";
            }
            else
            {
                sSelection = "K.UOM as UOM, ";
            }

            return sSelection;
        }

        /// <summary>
        /// Produces exactly the same fragment as GetUOM for every option value.
        /// </summary>
        private string GetCommand()
        {
            string sSelection = string.Empty;

            if (this.myUOMOption == ShowUOMOption.AllStockUOM)
            {
                sSelection = "B.UOM as UOM, ";
            }
            else if (ShowUOMOption.ReportUOM == this.myUOMOption)
            {
                sSelection = "Item.ReportUOM as UOM, ";
            }
            else
            {
                sSelection = "K.UOM as UOM, ";
            }

            return sSelection;
        }

        /// <summary>
        /// GROUP BY counterpart of GetUOM: whichever column GetUOM selects must also be grouped, or
        /// SQL Server rejects the statement. The fragment starts with a comma because it continues
        /// an existing GROUP BY list, and ends with a space so ORDER BY can follow. The POS selects
        /// rewrite its B.UOM to t1.UOM.
        /// </summary>
        private string GroupUOM()
        {
            string sSelection = string.Empty;

            if (this.myUOMOption == ShowUOMOption.AllStockUOM)
            {
                sSelection = ",B.UOM ";
            }
            else if (ShowUOMOption.ReportUOM == this.myUOMOption)
            {
                sSelection = ",Item.ReportUOM ";
            }
            else
            {
                sSelection = ",K.UOM ";
            }

            return sSelection;
        }

        private string WhereMasterSql()
        {
            string sSelection = string.Empty;

            if (this.myBatchOption == PrintBatchOption.PrintActiveBatch)
            {
                // Lines with no matching ItemBatch row pass through O.BatchNo IS NULL. Batched
                // lines pass when they expire on or after the report's start date.
                sSelection += " AND (O.BatchNo IS NULL OR O.ExpiryDate >= @FromDate) ";
            }
            else if (this.myBatchOption == PrintBatchOption.PrintEmptyBatch)
            {
                // Keeps lines whose batch has no expiry date. Because O comes from a LEFT JOIN,
                // lines with no ItemBatch row also have a NULL O.ExpiryDate and are kept.
                sSelection += " AND O.ExpiryDate IS NULL ";
            }
            else if (this.myBatchOption == PrintBatchOption.PrintExpiredBatch)
            {
                // A NULL expiry compares as unknown and is dropped, so lines without a batch row
                // never appear under this option.
                sSelection += " AND O.ExpiryDate < @FromDate ";
            }

            return sSelection;
        }

        /// <summary>
        /// Returns the cancelled-document condition. Cancelled is left unqualified; callers whose
        /// statement holds another table with that column replace it with A.Cancelled. The All
        /// option and any unknown value both give an empty string, so no cancelled filter applies.
        /// </summary>
        private string WhereCancelMasterSql()
        {
            string sSelection = "";

            if (this.myIsPrintCancelled == CancelledDocumentOption.UnCancelled)
            {
                // Each non-empty result starts with ' AND ', so it can only follow an existing
                // condition.
                sSelection = " AND Cancelled = 'F' ";
            }
            else if (this.myIsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                sSelection = " AND Cancelled = 'T' ";
            }
            else if (this.myIsPrintCancelled == CancelledDocumentOption.All)
            {
                sSelection = "";
            }

            return sSelection;
        }

        /// <summary>
        /// Adds an item-activity condition only when exactly one of the two print flags is set.
        /// When both or neither are set the result is empty and items of either state come back.
        /// The text depends on the joined item table being named Item in every query.
        /// </summary>
        private string GetActiveItem()
        {
            string sSelection = "";

            if (this.myPrintActiveItem && !this.myPrintInactiveItem)
            {
                sSelection = " AND Item.IsActive = 'T' ";
            }
            else if (!this.myPrintActiveItem && this.myPrintInactiveItem)
            {
                sSelection = " AND Item.IsActive = 'F' ";
            }
            return sSelection;
        }

        /// <summary>
        /// Same two-flag pattern as GetActiveItem, applied to Item.StockControl. One flag alone
        /// narrows the rows to 'T' or 'F'; both or neither leave them unfiltered.
        /// </summary>
        private string GetStockControl()
        {
            string sSelection = "";

            if (this.myPrintStockControl && !this.myPrintNonStockControl)
            {
                sSelection = " AND Item.StockControl = 'T' ";
            }
            else if (!this.myPrintStockControl && this.myPrintNonStockControl)
            {
                sSelection = " AND Item.StockControl = 'F' ";
            }
            return sSelection;
        }

        /// <summary>
        /// Replaces DBNull in the BatchNo column of the named table with an empty string, so the
        /// report never meets a null batch number. The table must exist and have a BatchNo column,
        /// or the indexers throw. Rows that already hold a value, including an empty string, are
        /// left unchanged.
        /// </summary>
        public void SetBatchNoColumn(string tableName)
        {
            // The table is looked up by name on every access, including the loop test. The count
            // never changes during the loop, because no rows are added or removed.
            for (int i = 0; i < myDsItemProfitMargin.Tables[tableName].Rows.Count; i++)
            {
                // DBNull.Value is a single shared instance, so the reference comparison detects a
                // database null in the boxed cell.
                if (myDsItemProfitMargin.Tables[tableName].Rows[i]["BatchNo"] == DBNull.Value)
                {
                    // BeginEdit and EndEdit wrap the one assignment, so the row change is
                    // committed as a single edit.
                    myDsItemProfitMargin.Tables[tableName].Rows[i].BeginEdit();
                    myDsItemProfitMargin.Tables[tableName].Rows[i]["BatchNo"] = "";
                    myDsItemProfitMargin.Tables[tableName].Rows[i].EndEdit();
                }
            }
        }

        private string GetDate(SqlCommand myCmd1)
        {
            string strCmd = string.Empty;
            if (myFromDate.EditValue != null)
            {
                strCmd += "A.DocDate >= @FromDate";
                // .Date drops any time of day, so both bounds compare as whole days. A.DocDate <=
                // @EndDate then keeps lines dated on the last day when DocDate carries no time.
                myCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            }

            if (myEndDate.EditValue != null)
            {
                // AND is inserted only when a start bound already exists, so an end-only range
                // reads just ' A.DocDate <= @EndDate'.
                if (strCmd.Length > 0)
                    strCmd += " AND ";

                strCmd += " A.DocDate <= @EndDate";
                myCmd1.Parameters.AddWithValue("@EndDate", myEndDate.DateTime.Date);
            }

            return strCmd;
        }

        private string GetDate5(SqlCommand myCmd)
        {
            string strCmd = string.Empty;
            if (myFromDate.EditValue != null)
            {
                strCmd += "A.CreatedTime >= @FromDate";
                myCmd.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            }

            if (myEndDate.EditValue != null)
            {
                if (strCmd.Length > 0)
                    strCmd += " AND ";

                strCmd += " A.CreatedTime < @EndDate";
                // Example: an end date of day D binds midnight of D + 1, and CreatedTime < that
                // value keeps every moment within D, such as 23:59, which a <= D test would drop.
                myCmd.Parameters.AddWithValue("@EndDate", myEndDate.DateTime.Date.AddDays(1));
            }

            return strCmd;
        }

        private string GetFullTransferFromDODocKey(string masterTable, string detailTable, string whereDateSQL, ref SqlCommand sqlCmd)
        {
            //copy the parameters for the lookup query
            SqlParameter[] original = new SqlParameter[sqlCmd.Parameters.Count];
            // The snapshot is taken before @DODocKey is added below, so the lookup runs with the
            // command's filter and date parameters only. CopyTo puts the same SqlParameter objects
            // in the array; it does not clone them.
            sqlCmd.Parameters.CopyTo(original, 0);

            //select related parent doc
            string cmdSQL = "SELECT B.FullTransferFromDocList FROM " + masterTable + " A INNER JOIN " + detailTable + " B ON A.DocKey = B.DocKey " +
                whereDateSQL + " AND B.FullTransferOption in(2, 3)";

            //get DataTable
            DataTable FollowDataTable = this.myDBSetting.GetDataTable(cmdSQL, true, original);
            // The lookup puts whereDateSQL right after the join, followed by AND
            // B.FullTransferOption in (2, 3). With no dates set, whereDateSQL is empty and that
            // AND extends the inner join's ON clause instead, which picks the same rows. No
            // matching lines means an empty return and nothing bound.
            if (FollowDataTable.Rows.Count == 0)
                return "";

            //get FullTransferFromList
            List<string> FullTransferFromList = new List<string>();
            foreach (DataRow row in FollowDataTable.Rows)
            {
                //separate doc list by ","
                string[] transferList = row[0].ToString().Split(new char[] { ',' });

                // Example: 'DO15,SO7,DO22' splits into three entries. Only 'DO15' and 'DO22' pass
                // the prefix test, contributing '15' and '22'. Entries are not trimmed, so one
                // written as ' DO22' fails StartsWith. The same key coming from several lines is
                // kept each time.
                foreach (string docno in transferList)
                {
                    if (docno.StartsWith("DO")) //only concerned about DODocKey
                    {
                        FullTransferFromList.Add(docno.Remove(0, "DO".Length)); //DODocKey
                    }
                }
            }

            // Reached when matching lines exist but none lists a DO entry; again nothing is bound.
            if (FullTransferFromList.Count == 0) //no DO parent
                return "";

            //prepare update cmd with additional parameter
            string sDODocKeyList = CYDETOR.Misc.StringHelper.IListToCommaString(FullTransferFromList);
            // The parameter goes onto the caller's command, so the statement that reads
            // List(@DODocKey) must run on that same command. The returned text lets callers test
            // for an empty result.
            sqlCmd.Parameters.Add(new SqlParameter("@DODocKey", sDODocKeyList));
            return sDODocKeyList;
        }

        /// <summary>
        /// Builds the extra SELECT that brings DO lines into an IV or CS statement. It asks
        /// GetFullTransferFromDODocKey for DO keys using the parent tables for docType. When keys
        /// are found, it returns cmdTxt and tableJoinSQL with the filter clause and a key test
        /// appended, with the parent table names switched to DO and DODTL. An empty return tells
        /// the caller to skip the UNION ALL. Only 'IV' and 'CS' are mapped.
        /// </summary>
        private string GetFullTransferFromDO(string cmdTxt, string whereDateSQL, string whereSQL, string tableJoinSQL, ref SqlCommand sqlCmd, string docType)
        {
            string parentMasterTable = ""; //eg. IV
            string parentDetailTable = ""; //eg. IVDTL
            switch (docType)
            {
                case "IV":
                    parentMasterTable = "IV";
                    parentDetailTable = "IVDTL";
                    break;
                case "CS":
                    parentMasterTable = "CS";
                    parentDetailTable = "CSDTL";
                    break;
                default:
                    break;
            }
            // The date clause is used only to find the parent lines. The DO lines themselves are
            // chosen by key, so a DO dated outside the range is still included when a line inside
            // the range lists it.
            if (GetFullTransferFromDODocKey(parentMasterTable, parentDetailTable, whereDateSQL, ref sqlCmd) == "")
                return "";

            string finalCmdTxt = cmdTxt;
            if (whereSQL.Length > 0)
            {
                // The filter text arrives as ' AND ...' because it was built to follow a date
                // WHERE. The leading AND is cut (compared case-insensitively) so the text can open
                // its own WHERE. Example: " AND Cancelled = 'F' " becomes "Where Cancelled = 'F'
                // ".
                if (string.Compare(whereSQL.Substring(0, " AND".Length), " AND", true) == 0)
                    whereSQL = whereSQL.Substring(" AND".Length, whereSQL.Length - " AND".Length);
                whereSQL = "Where" + whereSQL;
            }
            // The key test goes after the filter. The result is a per-line SELECT that callers
            // attach to their grouped query with UNION ALL, so its columns must line up by
            // position with the grouped select.
            finalCmdTxt += string.Format("{0}{1} AND A.DocKey IN (SELECT * FROM List(@DODocKey))",
                tableJoinSQL, whereSQL);

            // Replacing the master name also rewrites the detail name, since 'IVDTL' contains
            // 'IV'. 'FROM IV A INNER JOIN IVDTL B' becomes 'FROM DO A INNER JOIN DODTL B' after
            // the first Replace, and the second finds nothing left. Replace works on the whole
            // text, so every other occurrence of the parent name changes too.
            return finalCmdTxt.Replace(parentMasterTable, "DO").Replace(parentDetailTable, "DODTL");
        }

        /// <summary>
        /// Item profit grouped by item, batch and location across IV, CS, DN, CN and POS sales, in
        /// local-currency columns, appended to DEBTORTABLENAME. Each document type is a separate
        /// SELECT with its own command, so the table ends up with one row per group per source
        /// rather than a merged total. CN rows are negative, so summing a column across rows nets
        /// them off. Null batch numbers are blanked at the end.
        /// </summary>
        protected override void QueryMain()
        {
            // Unlike QueryDebtorTable, this adds the sales-agent filter. The same criteria object
            // is reused for all five commands below.
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);
            searchCriteria.AddFilter(this.mySalesAgentFilter);

            // One connection serves all five commands. It is opened only after every statement has
            // been built.
            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand(){ CommandTimeout = myDBSetting.CommandTimeOut };
            // Each of the five commands runs BuildSQL itself and so gets its own copy of the
            // filter text and of any parameters it binds. A parameter added to one SqlCommand is
            // not visible to another.
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            SqlCommand myCmd1 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere2 = searchCriteria.BuildSQL(myCmd1);
            if (mySQLWhere2.Length > 0) mySQLWhere2 = " AND " + mySQLWhere2;

            SqlCommand myCmd2 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere3 = searchCriteria.BuildSQL(myCmd2);
            if (mySQLWhere3.Length > 0) mySQLWhere3 = " AND " + mySQLWhere3;

            SqlCommand myCmd3 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere4 = searchCriteria.BuildSQL(myCmd3);
            if (mySQLWhere4.Length > 0) mySQLWhere4 = " AND " + mySQLWhere4;

            SqlCommand myCmd4 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere5 = searchCriteria.BuildSQL(myCmd4);
            // The POS select reads from #Temp and POSTerminal, with no detail table named B, so a
            // location condition is rewritten to test the terminal's outlet, t.Outlet. This clause
            // gets WHERE rather than AND because no date WHERE precedes it in that statement.
            if (mySQLWhere5.Length > 0)
            {
                if (mySQLWhere5.Contains("B.Location"))
                {
                    mySQLWhere5 = mySQLWhere5.Replace("B.Location", "t.Outlet");
                }
                mySQLWhere5 = " WHERE " + mySQLWhere5;
            }

            // For IV (and CS through myCmd1) the date clause stays apart from the filter text.
            // GetFullTransferFromDO needs the date clause to find parent lines and the filter text
            // to build the DO branch.
            string sWhereSQL = GetDate(myCmd);
            if (sWhereSQL.Length > 0)
            {
                sWhereSQL = "WHERE " + sWhereSQL;
            }

            string sWhereSQL1 = GetDate(myCmd1);
            if (sWhereSQL1.Length > 0)
            {
                sWhereSQL1 = "WHERE " + sWhereSQL1;
            }

            // For DN and CN the date and filter texts go into a single WHERE string, since no DO
            // branch is built for them.
            string sWhereSQL2 = GetDate(myCmd2) + mySQLWhere3;
            if (sWhereSQL2.Length > 0)
            {
                sWhereSQL2 = "WHERE " + sWhereSQL2;
            }

            string sWhereSQL3 = GetDate(myCmd3) + mySQLWhere4;
            if (sWhereSQL3.Length > 0)
            {
                sWhereSQL3 = "WHERE " + sWhereSQL3;
            }

            //POS
            string mySelect5 = mySQLWhere5;

            // IV
            string sSelect = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price,J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "B.BatchNo, ";
            // sSelect holds the shared column list up to BatchNo. sSelect3 turns it into the DO
            // column list, sSelect1 holds the option conditions, and sSelect2 holds the FROM with
            // its joins.
            string sSelect1 = "", sSelect2 = "", sSelect3 = "";

            // Per-line select for DO rows, with no SUM and no GROUP BY, so every DO detail line
            // becomes its own row. Its eight columns after BatchNo sit in the same positions as
            // the grouped columns (subtotal, cost, profit, margin, markup, quantity, two
            // averages), as UNION ALL requires. The profit, margin, markup and average positions
            // all carry the line's net local amount, and Qty is the raw B.Qty.
            sSelect3 = sSelect + "COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, B.LocalTotalCost AS LocalTotalCost, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMargin, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMarkup, B.Qty, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageSubtotal, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageTotalCost ";
            // Batch, cancelled, active-item and stock-control conditions. Each piece starts with '
            // AND ', so the string is either empty or a chain ready to follow another condition.
            sSelect1 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            sSelect2 = "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";
            // Grouped local figures for invoices. Example: a subtotal of 200 (LocalSubTotalExTax
            // less ExtraDiscountAmt × CurrencyRate) and a cost of 150 plus 0 FOC give LocalProfit
            // 50 and LocalMargin 50 / 200 × 100 = 25. Margin is 0 when the subtotal is 0, and
            // markup is 0 when its cost denominator is 0.
            sSelect = sSelect + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)))  *100 END AS LocalMarkup, " + GetSelection();
            // A.CurrencyRate appears only inside SUM, so it needs no grouping. The GROUP BY lists
            // every plain column of the select, including I.Rate and J.Rate used by GetSelection,
            // and GroupUOM adds the UOM label; a new plain column in the select must be added here
            // too.
            sSelect = sSelect + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect2 + sWhereSQL + mySQLWhere + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            // sSelect3 and sSelect2 give the DO branch the same columns and joins. myCmd is passed
            // by reference so @DODocKey lands on the command that runs the combined text.
            string strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL, mySQLWhere + sSelect1, sSelect2, ref myCmd, "IV");
            if (strSelect != "")
            {
                // UNION ALL keeps every row, so DO lines sit alongside the grouped invoice rows
                // instead of merging into them. Column names come from the first SELECT.
                sSelect = sSelect + " UNION ALL " + strSelect;
            }

            // The ORDER BY follows the union, so it sorts the combined result. It is appended
            // straight after a closing parenthesis or the GROUP BY's trailing space, both of which
            // SQL Server accepts.
            sSelect += "Order By B.ItemCode, B.BatchNo, B.Location ";

            // CS
            string sSelect7 = "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";

            // Cash sales use the same columns, grouping and DO branch as invoices, over CS and
            // CSDTL. They run on myCmd1 with their own date and filter parameters.
            string sSelect6 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price,J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "B.BatchNo, SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            sSelect6 = sSelect6 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect7 + sWhereSQL1 + mySQLWhere2 + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            // sSelect3 holds only columns, so it serves the CS branch unchanged. The FROM comes
            // from sSelect7, whose CS and CSDTL become DO and DODTL.
            strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL1, mySQLWhere2 + sSelect1, sSelect7, ref myCmd1, "CS");
            if (strSelect != "")
            {
                sSelect6 = sSelect6 + " UNION ALL " + strSelect;
            }

            sSelect6 += "Order By B.ItemCode, B.BatchNo, B.Location ";

            // DN
            string sSelect4 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price,J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "B.BatchNo, SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) - COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            // Debit notes are grouped like invoices but have no DO branch. Their WHERE comes from
            // sWhereSQL2, which holds date and filter together, followed by the option conditions.
            sSelect4 = sSelect4 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL2 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM() + "Order By B.ItemCode, B.BatchNo, B.Location ";

            // CN
            string sSelect5 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, A.CurrencyRate, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "B.BatchNo, -SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, -(((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) AS LocalTotalCost, -(SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) *A.CurrencyRate) AS LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100) END AS LocalMargin, CASE When ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))* A.CurrencyRate) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))* A.CurrencyRate) *100) END AS LocalMarkup, " + GetSelection1();
            // Credit notes have negated amounts. A.CurrencyRate is used outside SUM, so it is also
            // selected and grouped, and an item splits into one row per distinct rate. Cost is
            // built from UnitCost and FOCUnitCost, with lines whose GoodsReturn is 'F' costing 0.
            // The averages are named AverageSubtotal and AverageTotalCost, so Fill stores them
            // under those names and not the Local ones.
            sSelect5 = sSelect5 + "CASE When COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END),0) = 0 THEN 0 ELSE -(SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END)) END AS AverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE -((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) / SUM(B.Qty)) END AS AverageTotalCost FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL3 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate, A.CurrencyRate " + GroupUOM() + "Order By B.ItemCode, B.BatchNo, B.Location ";

            string sSelect8 = "";
            // The POS statement is built only when the POS tables are installed. Otherwise
            // sSelect8 stays empty and its fill is skipped.
            if (this.myIsPOSTableInstalled)
            {
                // First statement of a two-statement batch. It copies POS lines in the CreatedTime
                // range into the session temp table #Temp, leaving out lines whose TypeOfStockIn
                // is 'T' (NULL is kept). Cancelled is qualified for the POS header. The temp table
                // belongs to this connection's session, and the grouped SELECT that reads it is
                // sent in the same command text.
                sSelect8 = "SELECT A.TerminalID, B.ItemCode, B.Description, B.BatchNo, B.UOM, B.SubTotalExTax, B.ExtraDiscountAmt, B.LocalTotalCost, B.Qty INTO #Temp FROM POS A INNER JOIN POSDTL B ON A.DocKey = B.DocKey WHERE " + GetDate5(myCmd4) +
                  " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T')" + WhereCancelMasterSql().Replace("Cancelled", "A.Cancelled") + Environment.NewLine;
                // Second statement: groups the #Temp rows, aliased t1, by item, batch and the
                // terminal's outlet, which stands in for the location. GetUOM and GetSelection are
                // reused with B.UOM and B.Qty rewritten to t1. POS amounts are used without
                // currency conversion, and cost is LocalTotalCost alone.
                sSelect8 += "SELECT t1.ItemCode, t1.Description, t1.BatchNo, Item.Desc2, t.Outlet AS Location, L.Description as LocationDesc, I.Rate, I.Price,J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM().Replace("B.UOM", "t1.UOM") + "SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) AS LocalSubTotal, COALESCE(SUM(t1.LocalTotalCost), 0) AS LocalTotalCost, (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) As LocalProfit, CASE WHEN SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) * 100 END AS LocalMargin, CASE WHEN COALESCE(SUM(t1.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / COALESCE(SUM(t1.LocalTotalCost), 0) * 100 END AS LocalMarkup, " + GetSelection().Replace("B.Qty", "t1.Qty");
                // SalesAgent is joined on SalesAgent.SalesAgent IS NULL, which matches only a
                // SalesAgent row whose key is NULL, so POS rows get NULL agent columns while the
                // table name stays available. The filter text in mySelect5 opens the WHERE, ahead
                // of the batch, active-item and stock-control conditions.
                sSelect8 = sSelect8 + "CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / SUM(t1.Qty)) END AS LocalAverageTotalCost FROM #Temp t1 INNER JOIN Item ON t1.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on t1.ItemCode = I.ItemCode AND t1.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = t1.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = t1.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN POSTerminal t ON t.TerminalID=t1.TerminalID LEFT OUTER JOIN Location L ON L.Location = t.Outlet LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON t1.ItemCode=O.ItemCode AND t1.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on SalesAgent.SalesAgent IS NULL "
                  + mySelect5
                  + WhereMasterSql() + GetActiveItem() + GetStockControl()
                  + " GROUP BY t1.ItemCode, t1.Description, Item.Desc2, t1.BatchNo, t.Outlet, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate "
                  + GroupUOM().Replace("B.UOM", "t1.UOM")
                  + "Order By t1.ItemCode, t1.BatchNo, t.Outlet ";
            }
            try
            {
                // Opened once. Fill leaves an already-open connection open, so it is not reopened
                // or closed between the fills.
                myCon.Open();
                myCmd.CommandText = sSelect;
                myCmd.Connection = myCon;
                // Replaces the timeout set at construction with GeneralSetting's value just before
                // execution; every command below gets the same treatment.
                myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap = new SqlDataAdapter(myCmd);
                // Every fill appends to the same DEBTORTABLENAME table, matching result columns to
                // table columns by name. Columns the table lacks are added to it.
                myAdap.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd1.CommandText = sSelect6;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap1 = new SqlDataAdapter(myCmd1);
                myAdap1.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd2.CommandText = sSelect4;
                myCmd2.Connection = myCon;
                myCmd2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap2 = new SqlDataAdapter(myCmd2);
                myAdap2.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd3.CommandText = sSelect5;
                myCmd3.Connection = myCon;
                myCmd3.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap3 = new SqlDataAdapter(myCmd3);
                myAdap3.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                // An empty sSelect8 means the POS tables are not installed, so nothing runs.
                if (sSelect8 != "")
                {
                    myCmd4.CommandText = sSelect8;
                    myCmd4.Connection = myCon;
                    myCmd4.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                    SqlDataAdapter myAdap8 = new SqlDataAdapter(myCmd4);
                    myAdap8.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);
                }

                //avoid batch no being DBNull in the report
                SetBatchNoColumn(DEBTORTABLENAME);
            }
            catch (SqlException e)
            {
                // Reported and swallowed. Rows filled before the failing command stay in the
                // table, later fills and the batch-number cleanup are skipped, and the caller gets
                // no exception.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same sources and figures as QueryMain, grouped by item and location without batch.
        /// BatchNo is neither selected nor grouped, so lines of different batches merge, and rows
        /// are ordered by item then location. Batch options still filter lines through
        /// WhereMasterSql, and no BatchNo cleanup runs afterwards.
        /// </summary>
        protected override void QueryMain2()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);
            searchCriteria.AddFilter(this.mySalesAgentFilter);

            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            SqlCommand myCmd1 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere2 = searchCriteria.BuildSQL(myCmd1);
            if (mySQLWhere2.Length > 0) mySQLWhere2 = " AND " + mySQLWhere2;

            SqlCommand myCmd2 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere3 = searchCriteria.BuildSQL(myCmd2);
            if (mySQLWhere3.Length > 0) mySQLWhere3 = " AND " + mySQLWhere3;

            SqlCommand myCmd3 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere4 = searchCriteria.BuildSQL(myCmd3);
            if (mySQLWhere4.Length > 0) mySQLWhere4 = " AND " + mySQLWhere4;

            SqlCommand myCmd4 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere5 = searchCriteria.BuildSQL(myCmd4);
            // The POS filter text gets the outlet rewrite and a WHERE, as in QueryMain.
            if (mySQLWhere5.Length > 0)
            {
                if (mySQLWhere5.Contains("B.Location"))
                {
                    mySQLWhere5 = mySQLWhere5.Replace("B.Location", "t.Outlet");
                }
                mySQLWhere5 = "WHERE " + mySQLWhere5;
            }

            string sWhereSQL = GetDate(myCmd);
            if (sWhereSQL.Length > 0)
            {
                sWhereSQL = "WHERE " + sWhereSQL;
            }

            string sWhereSQL1 = GetDate(myCmd1);
            if (sWhereSQL1.Length > 0)
            {
                sWhereSQL1 = "WHERE " + sWhereSQL1;
            }

            // Debit notes again combine date and filter into one WHERE string.
            string sWhereSQL2 = GetDate(myCmd2) + mySQLWhere3;
            if (sWhereSQL2.Length > 0)
            {
                sWhereSQL2 = "WHERE " + sWhereSQL2;
            }

            string sWhereSQL3 = GetDate(myCmd3) + mySQLWhere4;
            if (sWhereSQL3.Length > 0)
            {
                sWhereSQL3 = "WHERE " + sWhereSQL3;
            }

            //POS 
            string mySelect5 = mySQLWhere5;

            // IV
            string sSelect = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM();
            string sSelect1 = "", sSelect2 = "", sSelect3 = "";

            // DO rows for this grouping use the same per-line columns as in QueryMain but without
            // BatchNo, which keeps the positional match with the grouped select below.
            sSelect3 = sSelect + "COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, B.LocalTotalCost AS LocalTotalCost, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMargin, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMarkup, B.Qty, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageSubtotal, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageTotalCost ";
            sSelect1 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            sSelect2 = "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";
            // Here the markup denominator is normal cost plus FOC cost, the same sum used for
            // LocalTotalCost. Example: subtotal 200, cost 150 and FOC cost 10 give LocalProfit 40,
            // margin 40 / 200 × 100 = 20 and markup 40 / 160 × 100 = 25.
            sSelect = sSelect + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) AS LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)))  *100 END AS LocalMarkup, " + GetSelection();
            sSelect = sSelect + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect2 + sWhereSQL + mySQLWhere + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            // The DO branch runs on myCmd, so its filter and date parameters are the ones BuildSQL
            // and GetDate already bound there.
            string strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL, mySQLWhere + sSelect1, sSelect2, ref myCmd, "IV");
            if (strSelect != "")
            {
                sSelect = sSelect + " UNION ALL " + strSelect;
            }

            // The order follows the grouping: item, then location.
            sSelect += "Order By B.ItemCode, B.Location ";

            // CS
            string sSelect7 = "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";

            // Cash sales grouped the same way as invoices, on myCmd1.
            string sSelect6 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) AS LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0  THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0  THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            sSelect6 = sSelect6 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect7 + sWhereSQL1 + mySQLWhere2 + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL1, mySQLWhere2 + sSelect1, sSelect7, ref myCmd1, "CS");
            if (strSelect != "")
            {
                sSelect6 = sSelect6 + " UNION ALL " + strSelect;
            }

            sSelect6 += "Order By B.ItemCode, B.Location ";

            // DN
            string sSelect4 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) AS LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            // Debit notes grouped by item and location, with date and filter together in
            // sWhereSQL2.
            sSelect4 = sSelect4 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL2 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM() + "Order By B.ItemCode, B.Location ";

            // CN
            string sSelect5 = "SELECT B.ItemCode, B.Description, Item.Desc2, B.Location as Location, L.Description as LocationDesc, A.CurrencyRate, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "-SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, -(((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) AS LocalTotalCost, -(SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) *A.CurrencyRate) AS LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) *100) END AS LocalMargin, CASE When (((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) = 0 THEN 0 ELSE -((((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) *100) END AS LocalMarkup, " + GetSelection1();
            // Credit notes grouped by item and location, plus A.CurrencyRate because the cost
            // expressions use it outside SUM. Amounts and the Qty from GetSelection1 are negated.
            sSelect5 = sSelect5 + "CASE When COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END),0) = 0 THEN 0 ELSE -(SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END)) END AS AverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE -((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) / SUM(B.Qty)) END AS AverageTotalCost FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey  INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL3 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.Location, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate, A.CurrencyRate " + GroupUOM() + "Order By B.ItemCode,B.Location ";

            string sSelect8 = "";
            if (this.myIsPOSTableInstalled)
            {
                // POS lines go into #Temp as in QueryMain. The batch number is kept so the batch
                // options can still join ItemBatch, even though batch is not grouped.
                sSelect8 = "SELECT A.TerminalID, B.ItemCode, B.Description, B.UOM, B.BatchNo, B.SubTotalExTax, B.ExtraDiscountAmt, B.LocalTotalCost, B.Qty INTO #Temp FROM POS A INNER JOIN POSDTL B ON A.DocKey = B.DocKey WHERE " + GetDate5(myCmd4) +
                  " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T')" + WhereCancelMasterSql().Replace("Cancelled", "A.Cancelled") + Environment.NewLine;
                // POS rows grouped by item and outlet, without batch.
                sSelect8 += "SELECT t1.ItemCode, t1.Description, Item.Desc2, t.Outlet AS Location, L.Description as LocationDesc, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM().Replace("B.UOM", "t1.UOM") + "SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) AS LocalSubTotal, COALESCE(SUM(t1.LocalTotalCost), 0) AS LocalTotalCost, (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0))  As LocalProfit, CASE WHEN SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) * 100 END AS LocalMargin, CASE WHEN COALESCE(SUM(t1.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / COALESCE(SUM(t1.LocalTotalCost), 0) * 100 END AS LocalMarkup, " + GetSelection().Replace("B.Qty", "t1.Qty");
                sSelect8 = sSelect8 + "CASE When COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / SUM(t1.Qty)) END AS LocalAverageTotalCost FROM #Temp t1 INNER JOIN Item ON t1.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on t1.ItemCode = I.ItemCode AND t1.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = t1.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = t1.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN POSTerminal t ON t.TerminalID=t1.TerminalID LEFT OUTER JOIN Location L ON L.Location = t.Outlet LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON t1.ItemCode=O.ItemCode AND t1.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on SalesAgent.SalesAgent IS NULL "
                  + mySelect5
                  + WhereMasterSql() + GetActiveItem() + GetStockControl()
                  + " GROUP BY t1.ItemCode, t1.Description, Item.Desc2, t.Outlet, Item.ItemGroup, M.Description, Item.ItemType, L.Description, N.Description, I.Rate, I.Price, J.Rate "
                  + GroupUOM().Replace("B.UOM", "t1.UOM")
                  + "Order By t1.ItemCode, t.Outlet ";
            }
            try
            {
                myCon.Open();
                myCmd.CommandText = sSelect;
                myCmd.Connection = myCon;
                myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap1 = new SqlDataAdapter(myCmd);
                // The fills append IV, CS, DN, CN and then POS rows to DEBTORTABLENAME.
                myAdap1.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd1.CommandText = sSelect6;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap6 = new SqlDataAdapter(myCmd1);
                myAdap6.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd2.CommandText = sSelect4;
                myCmd2.Connection = myCon;
                myCmd2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap4 = new SqlDataAdapter(myCmd2);
                myAdap4.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd3.CommandText = sSelect5;
                myCmd3.Connection = myCon;
                myCmd3.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap5 = new SqlDataAdapter(myCmd3);
                myAdap5.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                if (sSelect8 != "")
                {
                    myCmd4.CommandText = sSelect8;
                    myCmd4.Connection = myCon;
                    myCmd4.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                    SqlDataAdapter myAdap8 = new SqlDataAdapter(myCmd4);
                    myAdap8.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);
                }
            }
            catch (SqlException e)
            {
                // Reported and swallowed; rows already filled stay in the table.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same sources as QueryMain, grouped by item and batch without location. Location and
        /// LocationDesc are not selected, so lines from all locations merge. BatchNo is selected as
        /// '' when NULL, and the cleanup at the end catches any null still present.
        /// </summary>
        protected override void QueryMain3()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);
            searchCriteria.AddFilter(this.mySalesAgentFilter);

            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            SqlCommand myCmd1 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere2 = searchCriteria.BuildSQL(myCmd1);
            if (mySQLWhere2.Length > 0) mySQLWhere2 = " AND " + mySQLWhere2;

            SqlCommand myCmd2 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere3 = searchCriteria.BuildSQL(myCmd2);
            if (mySQLWhere3.Length > 0) mySQLWhere3 = " AND " + mySQLWhere3;

            SqlCommand myCmd3 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere4 = searchCriteria.BuildSQL(myCmd3);
            if (mySQLWhere4.Length > 0) mySQLWhere4 = " AND " + mySQLWhere4;

            SqlCommand myCmd4 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere5 = searchCriteria.BuildSQL(myCmd4);
            // The POS filter gets the outlet rewrite even though this grouping shows no location;
            // t.Outlet is still joined for the condition.
            if (mySQLWhere5.Length > 0) 
            {
                if (mySQLWhere5.Contains("B.Location"))
                {
                    mySQLWhere5 = mySQLWhere5.Replace("B.Location", "t.Outlet");
                }

                mySQLWhere5 = "WHERE " + mySQLWhere5;
            }

            string sWhereSQL = GetDate(myCmd);
            if (sWhereSQL.Length > 0)
            {
                sWhereSQL = "WHERE " + sWhereSQL;
            }

            string sWhereSQL1 = GetDate(myCmd1);
            if (sWhereSQL1.Length > 0)
            {
                sWhereSQL1 = "WHERE " + sWhereSQL1;
            }

            string sWhereSQL2 = GetDate(myCmd2) + mySQLWhere3;
            if (sWhereSQL2.Length > 0)
            {
                sWhereSQL2 = "WHERE " + sWhereSQL2;
            }

            string sWhereSQL3 = GetDate(myCmd3) + mySQLWhere4;
            if (sWhereSQL3.Length > 0)
            {
                sWhereSQL3 = "WHERE " + sWhereSQL3;
            }

            //POS
            string mySelect5 = mySQLWhere5;

            // IV
            string sSelect = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "CASE When(B.BatchNo IS NULL) THEN '' ELSE B.BatchNo END AS BatchNo, ";
            string sSelect1 = "", sSelect2 = "", sSelect3 = "";

            // The DO column list repeats the CASE that shows a NULL BatchNo as '', so DO rows
            // carry batch values in the same form as the grouped rows.
            sSelect3 = sSelect + "COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, B.LocalTotalCost AS LocalTotalCost, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMargin, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMarkup, B.Qty, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageSubtotal, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageTotalCost ";
            sSelect1 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            sSelect2 = "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";
            sSelect = sSelect + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) as LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) AS LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)))  *100 END AS LocalMarkup, " + GetSelection();
            // GROUP BY keeps B.BatchNo itself; the CASE in the select only changes how a NULL
            // batch is shown. All NULL batches of an item fall into one group.
            sSelect = sSelect + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect2 + sWhereSQL + mySQLWhere + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            string strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL, mySQLWhere + sSelect1, sSelect2, ref myCmd, "IV");
            if (strSelect != "")
            {
                sSelect = sSelect + " UNION ALL " + strSelect;
            }

            // Sorted by item, then batch.
            sSelect += "Order By B.ItemCode, B.BatchNo ";

            // CS
            string sSelect7 = "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";

            // Cash sales by item and batch, mirroring the invoice query.
            string sSelect6 = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "CASE When(B.BatchNo IS NULL) THEN '' ELSE B.BatchNo END AS BatchNo, SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) as LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            sSelect6 = sSelect6 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect7 + sWhereSQL1 + mySQLWhere2 + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL1, mySQLWhere2 + sSelect1, sSelect7, ref myCmd1, "CS");
            if (strSelect != "")
            {
                sSelect6 = sSelect6 + " UNION ALL " + strSelect;
            }

            sSelect6 += "Order By B.ItemCode, B.BatchNo ";

            // DN
            string sSelect4 = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "CASE When(B.BatchNo IS NULL) THEN '' ELSE B.BatchNo END AS BatchNo, SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            // Debit notes by item and batch.
            sSelect4 = sSelect4 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL2 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM() + "Order By B.ItemCode, B.BatchNo ";

            // CN
            string sSelect5 = "SELECT B.ItemCode, B.Description, Item.Desc2, A.CurrencyRate, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "CASE When(B.BatchNo IS NULL) THEN '' ELSE B.BatchNo END AS BatchNo, -SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubtotal, -(((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) as LocalTotalCost, -(SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) *A.CurrencyRate) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) *100) END AS LocalMargin, CASE When (((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) = 0 THEN 0 ELSE -((((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) *100) END AS LocalMarkup, " + GetSelection1();
            // Credit notes by item and batch, also grouped by A.CurrencyRate, with amounts
            // negated.
            sSelect5 = sSelect5 + "CASE When COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END),0) = 0 THEN 0 ELSE -(SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END)) END AS AverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE -((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) / SUM(B.Qty)) END AS AverageTotalCost FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey  INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL3 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, B.BatchNo, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate, A.CurrencyRate " + GroupUOM() + "Order By B.ItemCode, B.BatchNo  ";

            string sSelect8 = "";
            if (this.myIsPOSTableInstalled)
            {
                sSelect8 = "SELECT A.TerminalID, B.ItemCode, B.Description, B.BatchNo, B.UOM, B.SubTotalExTax, B.ExtraDiscountAmt, B.LocalTotalCost, B.Qty INTO #Temp FROM POS A INNER JOIN POSDTL B ON A.DocKey = B.DocKey WHERE " + GetDate5(myCmd4) +
                  " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T')" + WhereCancelMasterSql().Replace("Cancelled", "A.Cancelled") + Environment.NewLine;
                // POS rows grouped by item and batch. The outlet is joined only so the location
                // condition can test it; it is neither selected nor grouped.
                sSelect8 += "SELECT t1.ItemCode, t1.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM().Replace("B.UOM", "t1.UOM") + "CASE When(t1.BatchNo IS NULL) THEN '' ELSE t1.BatchNo END AS BatchNo, SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) AS LocalSubTotal, COALESCE(SUM(t1.LocalTotalCost), 0) AS LocalTotalCost, (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0))  As LocalProfit, CASE WHEN SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) * 100 END AS LocalMargin, CASE WHEN COALESCE(SUM(t1.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / COALESCE(SUM(t1.LocalTotalCost), 0) * 100 END AS LocalMarkup, " + GetSelection().Replace("B.Qty", "t1.Qty");
                sSelect8 = sSelect8 + "CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / SUM(t1.Qty)) END AS LocalAverageTotalCost FROM #Temp t1 INNER JOIN Item ON t1.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on t1.ItemCode = I.ItemCode AND t1.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = t1.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = t1.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN POSTerminal t ON t.TerminalID=t1.TerminalID LEFT OUTER JOIN Location L ON L.Location = t.Outlet LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON t1.ItemCode=O.ItemCode AND t1.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on SalesAgent.SalesAgent IS NULL "
                  + mySelect5
                  + WhereMasterSql() + GetActiveItem() + GetStockControl()
                  + " GROUP BY t1.ItemCode, t1.Description, Item.Desc2, t1.BatchNo, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate "
                  + GroupUOM().Replace("B.UOM", "t1.UOM")
                  + "Order By t1.ItemCode, t1.BatchNo ";
            }
            try
            {
                myCon.Open();
                myCmd.CommandText = sSelect;
                myCmd.Connection = myCon;
                myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap1 = new SqlDataAdapter(myCmd);
                myAdap1.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd1.CommandText = sSelect6;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap6 = new SqlDataAdapter(myCmd1);
                myAdap6.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd2.CommandText = sSelect4;
                myCmd2.Connection = myCon;
                myCmd2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap4 = new SqlDataAdapter(myCmd2);
                myAdap4.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd3.CommandText = sSelect5;
                myCmd3.Connection = myCon;
                myCmd3.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap5 = new SqlDataAdapter(myCmd3);
                myAdap5.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                if (sSelect8 != "")
                {
                    myCmd4.CommandText = sSelect8;
                    myCmd4.Connection = myCon;
                    myCmd4.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                    SqlDataAdapter myAdap8 = new SqlDataAdapter(myCmd4);
                    myAdap8.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);
                }

                //avoid batch no being DBNull in the report
                SetBatchNoColumn(DEBTORTABLENAME);
            }
            catch (SqlException e)
            {
                // Reported and swallowed; filled rows remain and the cleanup is skipped.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Same sources as QueryMain, grouped by item alone, with neither batch nor location
        /// selected, and ordered by item. No BatchNo cleanup follows, since no BatchNo column is
        /// selected.
        /// </summary>
        protected override void QueryMain4()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);
            searchCriteria.AddFilter(this.mySalesAgentFilter);

            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            // This command gets no timeout at construction; like the others, it is given
            // GeneralSetting's timeout just before it runs.
            SqlCommand myCmd = new SqlCommand();
            this.myDBSetting.CommandTimeOut=this.myDBSetting.CommandTimeOut;
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            SqlCommand myCmd1 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere2 = searchCriteria.BuildSQL(myCmd1);
            if (mySQLWhere2.Length > 0) mySQLWhere2 = " AND " + mySQLWhere2;

            SqlCommand myCmd2 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere3 = searchCriteria.BuildSQL(myCmd2);
            if (mySQLWhere3.Length > 0) mySQLWhere3 = " AND " + mySQLWhere3;

            SqlCommand myCmd3 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere4 = searchCriteria.BuildSQL(myCmd3);
            if (mySQLWhere4.Length > 0) mySQLWhere4 = " AND " + mySQLWhere4;

            SqlCommand myCmd4 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere5 = searchCriteria.BuildSQL(myCmd4);
            if (mySQLWhere5.Length > 0) 
            {
                if (mySQLWhere5.Contains("B.Location"))
                {
                    mySQLWhere5 = mySQLWhere5.Replace("B.Location", "t.Outlet");
                }

                mySQLWhere5 = "WHERE " + mySQLWhere5;
            }

            string sWhereSQL = GetDate(myCmd);
            if (sWhereSQL.Length > 0)
            {
                sWhereSQL = "WHERE " + sWhereSQL;
            }

            string sWhereSQL1 = GetDate(myCmd1);
            if (sWhereSQL1.Length > 0)
            {
                sWhereSQL1 = "WHERE " + sWhereSQL1;
            }

            string sWhereSQL2 = GetDate(myCmd2) + mySQLWhere3;
            if (sWhereSQL2.Length > 0)
            {
                sWhereSQL2 = "WHERE " + sWhereSQL2;
            }

            string sWhereSQL3 = GetDate(myCmd3) + mySQLWhere4;
            if (sWhereSQL3.Length > 0)
            {
                sWhereSQL3 = "WHERE " + sWhereSQL3;
            }

            //POS
            string mySelect5 = mySQLWhere5;

            // IV
            string sSelect = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM();
            string sSelect1 = "", sSelect2 = "", sSelect3 = "";

            // DO columns for item-only grouping, with no location or batch, lining up by position
            // with the grouped select.
            sSelect3 = sSelect + "COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, B.LocalTotalCost AS LocalTotalCost, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMargin, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalMarkup, B.Qty, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageSubtotal, COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalAverageTotalCost ";
            sSelect1 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            sSelect2 = "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";
            sSelect = sSelect + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) as LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)))  *100 END AS LocalMarkup, " + GetSelection();
            // Only item, group, type, rates and the UOM column remain in GROUP BY, so all
            // locations and batches of an item merge. I.Rate is grouped too, so lines in UOMs with
            // different rates still form separate rows.
            sSelect = sSelect + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect2 + sWhereSQL + mySQLWhere + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            string strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL, mySQLWhere + sSelect1, sSelect2, ref myCmd, "IV");
            if (strSelect != "")
            {
                sSelect = sSelect + " UNION ALL " + strSelect;
            }

            // Sorted by item only.
            sSelect += "Order By B.ItemCode ";
                                              
            // CS
            string sSelect7 = "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent ";

            string sSelect6 = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) as LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            sSelect6 = sSelect6 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost " + sSelect7 + sWhereSQL1 + mySQLWhere2 + sSelect1 + " GROUP BY B.ItemCode, B.Description, Item.Desc2, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM();

            strSelect = GetFullTransferFromDO(sSelect3, sWhereSQL1, mySQLWhere2 + sSelect1, sSelect7, ref myCmd1, "CS");
            if (strSelect != "")
            {
                sSelect6 = sSelect6 + " UNION ALL " + strSelect;
            }

            sSelect6 += "Order By B.ItemCode ";


            // DN
            string sSelect4 = "SELECT B.ItemCode, B.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) as LocalSubtotal, (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))  *100 END AS LocalMargin, CASE When (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0 THEN 0 ELSE ((SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) - COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))  *100 END AS LocalMarkup, " + GetSelection();
            // Debit notes grouped by item only.
            sSelect4 = sSelect4 + "CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(B.Qty) END AS LocalAverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / SUM(B.Qty)) END AS LocalAverageTotalCost FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL2 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate " + GroupUOM() + "Order By B.ItemCode ";

            // CN
            string sSelect5 = "SELECT B.ItemCode, B.Description, Item.Desc2, A.CurrencyRate, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM() + "-SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate))AS LocalSubtotal, -(((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) as LocalTotalCost, -(SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) *A.CurrencyRate) As LocalProfit, CASE When SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) *100) END AS LocalMargin, CASE When ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))* A.CurrencyRate) = 0 THEN 0 ELSE -(((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))* A.CurrencyRate) / ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))* A.CurrencyRate) *100) END AS LocalMarkup, " + GetSelection1();
            // Credit notes grouped by item and A.CurrencyRate, with amounts negated.
            sSelect5 = sSelect5 + "CASE When COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END),0) = 0 THEN 0 ELSE -(SUM(COALESCE(B.LocalSubTotalExTax,0)-(COALESCE(B.ExtraDiscountAmt,0)*A.CurrencyRate)) / SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END)) END AS AverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE -((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) / SUM(B.Qty)) END AS AverageTotalCost FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey  INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent " + sWhereSQL3 + WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl() + " GROUP BY B.ItemCode, B.Description, Item.Desc2, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate, A.CurrencyRate " + GroupUOM() + "Order By B.ItemCode ";

            string sSelect8 = "";
            if (this.myIsPOSTableInstalled)
            {
                sSelect8 = "SELECT A.TerminalID, B.ItemCode, B.Description, B.UOM, B.BatchNo, B.SubTotalExTax, B.ExtraDiscountAmt, B.LocalTotalCost, B.Qty INTO #Temp FROM POS A INNER JOIN POSDTL B ON B.DocKey = A.DocKey WHERE " + GetDate5(myCmd4) +
                  " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T')" + WhereCancelMasterSql().Replace("Cancelled", "A.Cancelled") + Environment.NewLine;
                // In this POS select the Qty column from GetSelection comes right after
                // LocalSubTotal, earlier than in the other selects. Fill maps columns by name and
                // this statement is not part of a UNION, so the order has no effect.
                sSelect8 += "SELECT t1.ItemCode, t1.Description, Item.Desc2, I.Rate, I.Price, J.Rate As ReportUOMRate, Item.ItemGroup, M.Description as ItemGroupDesc, Item.ItemType, N.Description as ItemTypeDesc, " + GetUOM().Replace("B.UOM", "t1.UOM") + "SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) AS LocalSubTotal, " + GetSelection().Replace("B.Qty", "t1.Qty");
                sSelect8 = sSelect8 + "COALESCE(SUM(t1.LocalTotalCost), 0) AS LocalTotalCost, (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0))  As LocalProfit, CASE WHEN SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) * 100 END AS LocalMargin, CASE WHEN COALESCE(SUM(t1.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / COALESCE(SUM(t1.LocalTotalCost), 0) * 100 END AS LocalMarkup, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS LocalAverageSubtotal, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / SUM(t1.Qty)) END AS LocalAverageTotalCost FROM #Temp t1 INNER JOIN Item ON t1.ItemCode = Item.ItemCode INNER JOIN ItemUOM I on t1.ItemCode = I.ItemCode AND t1.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = t1.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = t1.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN POSTerminal t ON t.TerminalID=t1.TerminalID LEFT OUTER JOIN Location L ON L.Location = t.Outlet LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON t1.ItemCode=O.ItemCode AND t1.BatchNo = O.BatchNo LEFT OUTER JOIN SalesAgent on SalesAgent.SalesAgent IS NULL "
                  + mySelect5
                  + WhereMasterSql() + GetActiveItem() + GetStockControl()
                  + " GROUP BY t1.ItemCode, t1.Description, Item.Desc2, Item.ItemGroup, M.Description, Item.ItemType, N.Description, I.Rate, I.Price, J.Rate "
                  + GroupUOM().Replace("B.UOM", "t1.UOM")
                  + "Order By t1.ItemCode ";
            }
            try
            {
                myCon.Open();
                myCmd.CommandText = sSelect;
                myCmd.Connection = myCon;
                myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap4 = new SqlDataAdapter(myCmd);
                // Fills append in the same order as the other grouped variants: IV, CS, DN, CN,
                // then POS.
                myAdap4.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd1.CommandText = sSelect6;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap6 = new SqlDataAdapter(myCmd1);
                myAdap6.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd2.CommandText = sSelect4;
                myCmd2.Connection = myCon;
                myCmd2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap3 = new SqlDataAdapter(myCmd2);
                myAdap3.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                myCmd3.CommandText = sSelect5;
                myCmd3.Connection = myCon;
                myCmd3.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap5 = new SqlDataAdapter(myCmd3);
                myAdap5.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);

                if (sSelect8 != "")
                {
                    myCmd4.CommandText = sSelect8;
                    myCmd4.Connection = myCon;
                    myCmd4.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                    SqlDataAdapter myAdap8 = new SqlDataAdapter(myCmd4);
                    myAdap8.Fill(this.myDsItemProfitMargin, DEBTORTABLENAME);
                }
            }
            catch (SqlException e)
            {
                // Reported and swallowed; earlier rows stay.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

        /// <summary>
        /// Document-level variant that appends to ITEMPROFITTABLENAME. It gives one row per
        /// document, detail key, batch, location and UOM for IV, CS, DN, CN and POS. Each row
        /// carries document-currency figures (Subtotal, TotalCost, Profit, Margin, Markup,
        /// averages) beside the local ones. DO lines fully transferred into IV or CS documents
        /// appear under the key, number and date of the receiving document. Null batch numbers are
        /// blanked at the end.
        /// </summary>
        protected override void QueryMainControl()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(this.myLocationFilter);
            searchCriteria.AddFilter(this.myItemFilter);
            searchCriteria.AddFilter(this.myItemGroupFilter);
            searchCriteria.AddFilter(this.myItemTypeFilter);
            searchCriteria.AddFilter(this.mySalesAgentFilter);

            SQLCon myCon = new SQLCon(this.myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere = searchCriteria.BuildSQL(myCmd);
            if (mySQLWhere.Length > 0) mySQLWhere = " AND " + mySQLWhere;

            SqlCommand myCmd1 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere2 = searchCriteria.BuildSQL(myCmd1);
            if (mySQLWhere2.Length > 0) mySQLWhere2 = " AND " + mySQLWhere2;

            SqlCommand myCmd2 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere3 = searchCriteria.BuildSQL(myCmd2);
            if (mySQLWhere3.Length > 0) mySQLWhere3 = " AND " + mySQLWhere3;

            SqlCommand myCmd3 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere4 = searchCriteria.BuildSQL(myCmd3);
            if (mySQLWhere4.Length > 0) mySQLWhere4 = " AND " + mySQLWhere4;

            SqlCommand myCmd4 = new SqlCommand() { CommandTimeout = myDBSetting.CommandTimeOut };
            string mySQLWhere5 = searchCriteria.BuildSQL(myCmd4);
            // As in the grouped variants, the POS filter tests the terminal outlet and opens its
            // own WHERE.
            if (mySQLWhere5.Length > 0)
            {
                if (mySQLWhere5.Contains("B.Location"))
                {
                    mySQLWhere5 = mySQLWhere5.Replace("B.Location", "t.Outlet");
                }

                mySQLWhere5 = "WHERE " + mySQLWhere5;
            }

            string sWhereSQL = GetDate(myCmd);
            if (sWhereSQL.Length > 0)
            {
                sWhereSQL = "WHERE " + sWhereSQL;
            }

            string sWhereSQL1 = GetDate(myCmd1);
            if (sWhereSQL1.Length > 0)
            {
                sWhereSQL1 = "WHERE " + sWhereSQL1;
            }

            // The debit note condition is one combined WHERE, used later inside sSelect22.
            string sWhereSQL2 = GetDate(myCmd2) + mySQLWhere3;
            if (sWhereSQL2.Length > 0)
            {
                sWhereSQL2 = "WHERE " + sWhereSQL2;
            }

            string sWhereSQL3 = GetDate(myCmd3) + mySQLWhere4;
            if (sWhereSQL3.Length > 0)
            {
                sWhereSQL3 = "WHERE " + sWhereSQL3;
            }

            //POS
            string mySelect5 = mySQLWhere5;

            // IV
            string sSelect = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, B.ItemCode, B.Description, Item.Desc2, I.Rate, J.Rate As ReportUOMRate, " + GetUOM() + "B.Location, B.BatchNo, B.DtlKey, B.UserUOM, Item.ItemGroup, Item.ItemType, SalesAgent.Description as SalesAgentDescription, A.CurrencyCode, A.CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, DocType = 'IV', H.Description as DebtorTypeDescription, " + GetSelection();
            // Here the select list places the quantity from GetSelection before the money columns.
            // The FROM, joins, WHERE and GROUP BY are kept as separate strings so the same text
            // can also build the DO branch.
            string sSelect1 = "", sSelect2 = "", sSelect3 = "";
            // Document-currency figures: Subtotal is SubTotalExTax less ExtraDiscountAmt, and cost
            // is local cost divided by A.CurrencyRate. Example: rate 4 and local cost 400 give
            // TotalCost 100; with Subtotal 125, Profit is 25, Margin 20 and Markup 25. TotalCost
            // and Profit return 0 when the rate is NULL or zero.
            sSelect = sSelect + "SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) as Subtotal, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE When (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0))  *100 END AS Margin, CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)  *100 END AS Markup, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) / SUM(B.Qty) END AS AverageSubtotal, CASE When (COALESCE(SUM(B.Qty),0) = 0) or  COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) / SUM(B.Qty) END AS AverageTotalCost ";
            // Option conditions shared by the IV and CS statements; in the DO branches Cancelled
            // is qualified as A.Cancelled.
            sSelect1 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            // Grouping goes down to A.DocKey and B.DtlKey, so each detail key forms its own group
            // and the SUMs total only its rows. B.SubTotalExTax is grouped as well. The same GROUP
            // BY string, with GroupUOM, closes both the IV and the CS statements.
            sSelect2 = " GROUP BY A.CurrencyRate, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Item.Desc2, B.SubTotalExTax, A.CurrencyCode, B.ItemCode, B.Description, B.BatchNo, B.Location, B.DtlKey, B.UserUOM, Item.ItemGroup, I.Rate, J.Rate, Item.ItemType, D.CurrencyWord, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description , H.Description "
                + GroupUOM();
            sSelect3 = "LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN Currency D on A.CurrencyCode = D.Currencycode LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent LEFT OUTER JOIN Debtor F on A.DebtorCode = F.AccNo LEFT OUTER JOIN Area G on F.AreaCode = G.AreaCode LEFT OUTER JOIN DebtorType H on F.DebtorType = H.DebtorType INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J on J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo ";
            // The local-currency columns come last in the select list, after the document-currency
            // ones.
            sSelect = sSelect + GetLocalCurrencyString();
            // FROM is added before the joins, so at this point sSelect can be copied for the DO
            // branch before the joins and WHERE go on.
            sSelect += "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey ";

            string sSelect7 = sSelect
                + "INNER JOIN IV Z ON Z.DocKey=A.ToDocKey "
                + sSelect3;

            // Completes the invoice statement with the date WHERE, filter text, option conditions
            // and GROUP BY.
            sSelect = sSelect + sSelect3 + sWhereSQL + mySQLWhere + sSelect1 + sSelect2;

            // followed by DO
            string sDODocKeyList = GetFullTransferFromDODocKey("IV", "IVDTL", sWhereSQL, ref myCmd);
            // sSelect8 starts as a copy of the GROUP BY; the DO branch gets its own version in
            // which the document columns point at Z.
            string sSelect8 = sSelect2;
            if (sDODocKeyList != "")
            {
                sSelect7 = sSelect7.Replace("A.DocKey,", "Z.DocKey,").Replace("A.DocNo,", "Z.DocNo,").Replace("A.DocDate,", "Z.DocDate,");
                // The GROUP BY gets the same swap, so the grouped columns match the selected ones.
                sSelect8 = sSelect8.Replace("A.DocKey,", "Z.DocKey,").Replace("A.DocNo,", "Z.DocNo,").Replace("A.DocDate,", "Z.DocDate,");

                // DO lines are picked by key only, with no date clause. Cancelled is qualified
                // because the statement now holds two document headers, A and Z.
                sSelect7 = sSelect7 + "WHERE A.DocKey IN (SELECT * FROM List(@DODocKey))" +
                    mySQLWhere +
                    sSelect1.Replace("Cancelled", "A.Cancelled") + sSelect8;

                // Switches the FROM to DO and DODTL. 'INNER JOIN IV Z' does not contain 'IV A', so
                // Z keeps pointing at invoices. The DocType literal is untouched, so these rows
                // are labelled 'IV'.
                sSelect7 = sSelect7.Replace("IV A", "DO A").Replace("IVDTL B", "DODTL B");
                // UNION ALL adds the DO rows after the invoice rows; positions line up because
                // both halves come from one column list.
                sSelect = sSelect + " UNION ALL " + sSelect7;
            }

            // The sort applies to both halves of the union.
            sSelect += "Order By B.ItemCode, B.BatchNo, B.Location ";

            // CS
            string sSelect11 = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, B.ItemCode, B.Description, Item.Desc2, I.Rate, J.Rate As ReportUOMRate, " + GetUOM() + "B.Location, B.BatchNo, B.DtlKey, B.UserUOM, Item.ItemGroup, Item.ItemType, SalesAgent.Description as SalesAgentDescription, A.CurrencyCode, A.CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, DocType = 'CS', H.Description as DebtorTypeDescription, " + GetSelection();
                                                  
            // Cash sale document-currency figures use the same expressions as invoices, with
            // DocType 'CS'.
            sSelect11 = sSelect11 + "SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) as Subtotal, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE When (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0))  *100 END AS Margin, CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)  *100 END AS Markup, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) / SUM(B.Qty) END AS AverageSubtotal, CASE When (COALESCE(SUM(B.Qty),0) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) / SUM(B.Qty) END AS AverageTotalCost ";
            sSelect11 = sSelect11 + GetLocalCurrencyString();
            sSelect11 += "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey ";

            string sSelect15 = sSelect11
                + "INNER JOIN CS Z ON Z.DocKey=A.ToDocKey "
                + sSelect3;

            // Cash sale statement on myCmd1, with its own date and filter parameters and the same
            // joins (sSelect3) and GROUP BY (sSelect2) as invoices.
            sSelect11 = sSelect11 + sSelect3 + sWhereSQL1 + mySQLWhere2 + sSelect1 + sSelect2;

            // followed by DO
            string sDODocKeyList2 = GetFullTransferFromDODocKey("CS", "CSDTL", sWhereSQL1, ref myCmd1);
            // Copy of the GROUP BY for the cash-sale DO branch.
            string sSelect16 = sSelect2;
            if (sDODocKeyList2 != "")
            {
                // Same Z swap as for invoices, so DO rows show the cash sale's key, number and
                // date.
                sSelect15 = sSelect15.Replace("A.DocKey,", "Z.DocKey,").Replace("A.DocNo,", "Z.DocNo,").Replace("A.DocDate,", "Z.DocDate,");
                sSelect16 = sSelect16.Replace("A.DocKey,", "Z.DocKey,").Replace("A.DocNo,", "Z.DocNo,").Replace("A.DocDate,", "Z.DocDate,");

                // DO lines are chosen through the @DODocKey that the lookup just bound on myCmd1,
                // with Cancelled qualified.
                sSelect15 = sSelect15 + "WHERE A.DocKey IN (SELECT * FROM List(@DODocKey))" +
                    mySQLWhere2 +
                    sSelect1.Replace("Cancelled", "A.Cancelled") + sSelect16;

                // Only 'CS A' and 'CSDTL B' are switched, which leaves CS Z and DocType 'CS' in
                // place.
                sSelect15 = sSelect15.Replace("CS A", "DO A").Replace("CSDTL B", "DODTL B");
                sSelect11 = sSelect11 + " UNION ALL " + sSelect15;
            }

            sSelect11 += "Order By B.ItemCode, B.BatchNo, B.Location ";

            // DN
            string sSelect9 = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, B.ItemCode, B.Description, Item.Desc2, I.Rate, J.Rate As ReportUOMRate,  " + GetUOM() + "B.Location, B.BatchNo, B.DtlKey, B.UserUOM, Item.ItemGroup, Item.ItemType, SUM(B.Qty)AS Qty, SalesAgent.Description as SalesAgentDescription, A.CurrencyCode, A.CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, DocType = 'DN', H.Description as DebtorTypeDescription, " + GetSelection();
            // sSelect10, sSelect21 and sSelect22 hold the debit note's option conditions, its
            // GROUP BY, and its FROM with WHERE and ORDER BY.
            string sSelect10 = "", sSelect21 = "", sSelect22 = "";

            // Debit note figures follow the invoice expressions; debit notes have no DO branch.
            sSelect9 = sSelect9 + "SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) as Subtotal, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE When COALESCE(A.CurrencyRate,0) = 0 THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE When (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0))  *100 END AS Margin, CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE (SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)  *100 END AS Markup, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) / SUM(B.Qty) END AS AverageSubtotal, CASE When (COALESCE(SUM(B.Qty),0) = 0) or (COALESCE(A.CurrencyRate,0) = 0) THEN 0 ELSE ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) / SUM(B.Qty) END AS AverageTotalCost ";
            sSelect10 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            // Same grouping as invoices, down to the detail key.
            sSelect21 = " GROUP BY A.CurrencyRate, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description, Item.Desc2, B.SubTotalExTax, A.CurrencyCode, B.ItemCode, B.Description, B.BatchNo, B.Location, B.DtlKey, B.UserUOM, Item.ItemGroup, I.Rate, J.Rate, Item.ItemType, D.CurrencyWord, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description , H.Description "
                + GroupUOM();
            // The debit note FROM has its own joins, followed by the combined date-and-filter
            // WHERE from sWhereSQL2, the option conditions, GROUP BY and ORDER BY.
            sSelect22 = "FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN Currency D on A.CurrencyCode = D.Currencycode LEFT OUTER JOIN SalesAgent on A.SalesAgent = SalesAgent.SalesAgent LEFT OUTER JOIN Debtor F on A.DebtorCode = F.AccNo LEFT OUTER  JOIN Area G on F.AreaCode = G.AreaCode LEFT OUTER JOIN DebtorType H on F.DebtorType = H.DebtorType INNER JOIN ItemUOM I on B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J on J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo "
                + sWhereSQL2 + sSelect10 + sSelect21
                + "Order By B.ItemCode, B.BatchNo, B.Location ";
            // The local-currency columns go between the document-currency columns and the FROM.
            sSelect9 = sSelect9 + GetLocalCurrencyString() + sSelect22;
            
            // CN
            string sSelect17 = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName,A.SalesAgent, B.ItemCode, B.Description, Item.Desc2, I.Rate, J.Rate As ReportUOMRate, " + GetUOM() + "B.Location, B.BatchNo, B.DtlKey, B.UserUOM, Item.ItemGroup, Item.ItemType, SalesAgent.Description as SalesAgentDescription, A.CurrencyCode, A.CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, DocType = 'CN', H.Description as DebtorTypeDescription, " + GetSelection1();
            // The credit note select takes its quantity from GetSelection1: negated, and counting
            // only returned goods.
            string sSelect18 = "", sSelect19 = "", sSelect20 = "";

            // Credit note document-currency figures: Subtotal is negated, and cost is built from
            // UnitCost and FOCUnitCost against Qty and FocQty, with unit costs counted as 0 on
            // lines whose GoodsReturn is 'F'. This cost is not divided by the currency rate.
            // GetLocalCurrencyString1 adds the negated local columns.
            sSelect17 = sSelect17 + "-SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) as Subtotal, -(COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) as TotalCost, -SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) as Profit, CASE When SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) = 0 THEN 0 ELSE -((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))) / SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0))  *100) END AS Margin, CASE When ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))) = 0 THEN 0 ELSE -((SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) - (COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0))) / ((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * SUM(B.Qty) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)))  *100) END AS Markup, CASE When COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END),0) = 0 THEN 0 ELSE -(SUM(COALESCE(B.SubTotalExTax,0)-COALESCE(B.ExtraDiscountAmt,0)) / SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.Qty END)) END AS AverageSubtotal, CASE When COALESCE(SUM(B.Qty),0) = 0 THEN 0 ELSE -((COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.UnitCost END), 0) * COALESCE(SUM(B.Qty),0) + COALESCE(SUM(CASE WHEN B.GoodsReturn = 'F' THEN 0 ELSE B.FOCUnitCost END), 0) * COALESCE(SUM(B.FocQty),0)) / SUM(B.Qty)) END AS AverageTotalCost " + GetLocalCurrencyString1();
            sSelect18 = WhereMasterSql() + WhereCancelMasterSql() + GetActiveItem() + GetStockControl();
            // Credit note GROUP BY, down to the detail key, with the ORDER BY already attached.
            // A.CurrencyRate is grouped because GetLocalCurrencyString1 uses it outside SUM.
            sSelect19 = " GROUP BY A.CurrencyRate, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.SalesAgent, SalesAgent.Description , Item.Desc2, A.CurrencyCode, B.ItemCode, I.Rate, J.Rate, Item.ItemType, B.Description, B.BatchNo, B.Location, B.DtlKey, B.UserUOM, Item.ItemGroup, Item.ItemType, D.CurrencyWord, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description , H.Description " 
                + GroupUOM() + "Order By B.ItemCode, B.BatchNo, B.Location ";
            // Unlike the other three document types, credit notes inner-join Item, so lines with
            // no Item row are dropped.
            sSelect20 = "FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN Currency D ON A.CurrencyCode = D.Currencycode LEFT OUTER JOIN SalesAgent ON A.SalesAgent = SalesAgent.SalesAgent LEFT OUTER JOIN Debtor F ON A.DebtorCode = F.AccNo LEFT OUTER JOIN Area G ON F.AreaCode = G.AreaCode LEFT OUTER JOIN DebtorType H ON F.DebtorType = H.DebtorType INNER JOIN ItemUOM I ON B.ItemCode = I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON B.ItemCode=O.ItemCode AND B.BatchNo = O.BatchNo "
                + sWhereSQL3 + sSelect18 + sSelect19;
            sSelect17 = sSelect17 + sSelect20;

            string sSelect23 = "";
            if (this.myIsPOSTableInstalled)
            {
                // Binds the local currency code that the POS select uses to join Currency; only
                // myCmd4 needs it.
                myCmd4.Parameters.AddWithValue("@LocalCurrencyCode", GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);

                // Copies POS lines in the CreatedTime range into #Temp. Each row carries the
                // header's key, number, creation time as DocDate, debtor and terminal, with
                // DocType set to 'OS'. Lines whose TypeOfStockIn is 'T' are left out.
                sSelect23 = "SELECT A.DocKey, A.DocNo, A.CreatedTime AS DocDate, A.DebtorCode, A.TerminalID, B.ItemCode, B.Description, B.UOM, B.BatchNo, B.DtlKey, DocType ='OS', B.Qty, B.SubTotalExTax, B.ExtraDiscountAmt, B.LocalTotalCost INTO #Temp FROM POS A INNER JOIN POSDTL B ON B.DocKey = A.DocKey WHERE " + GetDate5(myCmd4) +
                  " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T')" + WhereCancelMasterSql().Replace("Cancelled", "A.Cancelled") + Environment.NewLine;

                // POS rows take DebtorName from Debtor.CompanyName, have no sales agent, and use
                // the terminal's outlet as location. Their currency columns come from the Currency
                // row of the local currency, whose BankSellRate stands in for the document rate.
                sSelect23 += "SELECT t1.DocKey, t1.DocNo, t1.DocDate, t1.DebtorCode, t1.ItemCode, t1.Description, t1.UOM AS UserUOM, t1.BatchNo, t1.DtlKey, t1.DocType, F.CompanyName AS DebtorName, Null AS SalesAgent, Item.Desc2, I.Rate, J.Rate AS ReportUOMRate, " + GetUOM().Replace("B.UOM", "t1.UOM") + "t.Outlet AS Location, Item.ItemGroup, Item.ItemType, Null AS  SalesAgentDescription, D.CurrencyCode, D.BankSellRate AS CurrencyRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description as AreaCodeDescription, H.Description as DebtorTypeDescription, " + GetSelection().Replace("B.Qty", "t1.Qty");
                // POS amounts are treated as local: LocalSubtotal is SubTotalExTax less
                // ExtraDiscountAmt, unconverted, and the document-currency cost divides local cost
                // by BankSellRate. Example: subtotal 500, local cost 300 and BankSellRate 1 give
                // TotalCost 300, Profit 200, Margin 40 and Markup about 66.7. Grouping down to
                // t1.DtlKey keeps one row per POS detail key.
                sSelect23 = sSelect23 + "SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) as Subtotal, CASE WHEN COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate END AS TotalCost, CASE WHEN COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate) END AS Profit, CASE WHEN COALESCE(D.BankSellRate, 0)=0 OR SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - (COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))  *100 END AS Margin, CASE WHEN (COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - (COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate)) / (COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate)  *100 END AS Markup, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS AverageSubtotal, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 OR COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / D.BankSellRate) / SUM(t1.Qty) END AS AverageTotalCost, SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) AS LocalSubtotal, COALESCE(SUM(t1.LocalTotalCost), 0) AS LocalTotalCost ,(SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0))  As LocalProfit, CASE WHEN SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0))=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) * 100 END AS LocalMargin, CASE WHEN COALESCE(SUM(t1.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) - COALESCE(SUM(t1.LocalTotalCost), 0)) / COALESCE(SUM(t1.LocalTotalCost), 0) * 100 END AS LocalMarkup, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE SUM(COALESCE(t1.SubTotalExTax,0)-COALESCE(t1.ExtraDiscountAmt,0)) / SUM(t1.Qty) END AS LocalAverageSubtotal, CASE WHEN COALESCE(SUM(t1.Qty),0)=0 THEN 0 ELSE (COALESCE(SUM(t1.LocalTotalCost), 0) / SUM(t1.Qty)) END AS LocalAverageTotalCost FROM #Temp t1 LEFT OUTER JOIN Item ON Item.ItemCode = t1.ItemCode INNER JOIN Currency D on D.CurrencyCode = @LocalCurrencyCode LEFT OUTER JOIN SalesAgent on SalesAgent.SalesAgent IS NULL LEFT OUTER JOIN Debtor F on F.AccNo  = t1.DebtorCode LEFT OUTER JOIN Area G on F.AreaCode = G.AreaCode LEFT OUTER JOIN DebtorType H on F.DebtorType = H.DebtorType INNER JOIN ItemUOM I on t1.ItemCode = I.ItemCode AND t1.UOM = I.UOM LEFT OUTER JOIN ItemUOM J on J.ItemCode = t1.ItemCode AND J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = t1.ItemCode AND K.UOM = Item.BaseUOM LEFT OUTER JOIN POSTerminal t ON t.TerminalID=t1.TerminalID LEFT OUTER JOIN Location L ON L.Location = t.Outlet LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N On N.ItemType = Item.ItemType LEFT OUTER JOIN ItemBatch O ON t1.ItemCode=O.ItemCode AND t1.BatchNo = O.BatchNo "
                  + mySelect5
                  + WhereMasterSql() + GetActiveItem() + GetStockControl()
                  + "GROUP BY t1.DocKey, t1.DocNo, t1.DocDate, t1.DebtorCode, F.CompanyName, t1.ItemCode, t1.Description, Item.Desc2, I.Rate, J.Rate, t.Outlet, t1.BatchNo, t1.DtlKey, t1.UOM, t1.DocType, Item.ItemGroup, Item.ItemType, D.CurrencyCode, D.BankSellRate, D.CurrencySymbol, F.DebtorType, F.AreaCode, G.Description, H.Description "
                  + GroupUOM().Replace("B.UOM", "t1.UOM")
                  + "Order By t1.ItemCode, t1.BatchNo, t.Outlet ";
            }

            try
            {
                myCon.Open();
                myCmd.CommandText = sSelect;
                myCmd.Connection = myCon;
                myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap = new SqlDataAdapter(myCmd);
                // Every fill appends to ITEMPROFITTABLENAME; rows already in the table are kept.
                myAdap.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);

                myCmd1.CommandText = sSelect11;
                myCmd1.Connection = myCon;
                myCmd1.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap7 = new SqlDataAdapter(myCmd1);
                myAdap7.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);

                myCmd2.CommandText = sSelect9;
                myCmd2.Connection = myCon;
                myCmd2.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap3 = new SqlDataAdapter(myCmd2);
                myAdap3.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);

                myCmd3.CommandText = sSelect17;
                myCmd3.Connection = myCon;
                myCmd3.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter myAdap2 = new SqlDataAdapter(myCmd3);
                myAdap2.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);

                // Tests the install flag directly; sSelect23 is non-empty exactly when this flag
                // is set.
                if (this.myIsPOSTableInstalled)
                {
                    myCmd4.CommandText = sSelect23;
                    myCmd4.Connection = myCon;
                    myCmd4.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                    SqlDataAdapter myAdap4 = new SqlDataAdapter(myCmd4);
                    myAdap4.Fill(this.myDsItemProfitMargin, ITEMPROFITTABLENAME);
                }

                //avoid batch no being DBNull in the report
                SetBatchNoColumn(ITEMPROFITTABLENAME);
            }
            catch (SqlException e)
            {
                // Reported and swallowed, as in the grouped variants: partial rows remain and the
                // BatchNo cleanup is skipped.
                DataError.HandleSqlException(e);
            }
            finally
            {
                myCon.Close();
                myCon.Dispose();
            }
        }

    }
}
