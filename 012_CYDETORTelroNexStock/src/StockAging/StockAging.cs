/*
 * Builds a stock aging table that splits each item's stock balance at a given date over the months
 * of the transactions that make it up. Inquire resets the shared fields and ConstructSQL prepares
 * the SQL fragments. GetStockAging must then leave per-transaction rows in the TempStockAging
 * table, and SummarizeStockAging groups those rows by item and UOM, optionally also by location
 * and batch. Each group keeps only as many same-signed transactions as its balance needs, may have
 * its units converted, and is then spread over 23 monthly columns plus cumulative 5, 11 and 23
 * month columns in a table named StockAging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockAging
{
    public class StockAging
    {
        /// <summary>
        /// Name of the per-transaction table that SummarizeStockAging reads. It needs ItemCode,
        /// UOM, DocDate, Qty, Cost, DifferentMonth, BalanceQty and TotalCost columns. It also needs
        /// Location, BatchNo and the UOM and rate columns when those options are used.
        /// </summary>
        public const string TEMPSTOCKAGINGTABLENAME = "TempStockAging";
        /// <summary>
        /// Name given to the summary table that SummarizeStockAging adds to the DataSet.
        /// </summary>
        public const string STOCKAGINGTABLENAME = "StockAging";
        protected DBSetting myDBSetting;
        /// <summary>
        /// Set by each Inquire call and read by ReportBuilderString.
        /// </summary>
        private bool IsReportBuilder = false;

        /// <summary>
        /// Replaced with a new DataSet by each Inquire, so tables from an earlier inquiry are
        /// dropped.
        /// </summary>
        protected DataSet myStockAgingDataSet;
        public DataSet StockAgingDataSet
        {
            get { return myStockAgingDataSet; }
        }
        /// <summary>
        /// SQL fragments filled by ConstructSQL for the later query; an empty string means the
        /// option is off.
        /// </summary>
        protected string myLocationInfo;
        protected string myBatchInfo;
        protected string myItemGroupBySQL;
        protected string mySelectedField;
        protected string myOrderBySQL;
        protected string myJoinSQL;
        protected string myBalSQL;
        protected SqlCommand myCmd;
        protected int myUOMOption;

        protected StockAging(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Only the SQL server type gets an instance; any other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static StockAging Create(DBSetting dbSetting)
        {
            StockAging obj = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new StockAgingSql(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return obj;
        }

        /// <summary>
        /// Gives a TOP 30 prefix for a SQL Server SELECT, limiting it to 30 rows, only while the
        /// last Inquire ran in report builder mode; otherwise returns an empty string.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
            {
                return "TOP 30 ";
            }
            return "";
        }

        /// <summary>
        /// Order matters here. ConstructSQL must fill the SQL fields before GetStockAging runs, and
        /// GetStockAging must produce the TempStockAging table before SummarizeStockAging reads it.
        /// </summary>
        public void Inquire(SqlCommand cmd, string WhereSQL, string ItemGroupBySQL,
            bool ByLocation, bool ShowBatch, ShowUOMOption UOMOption, bool IsReportBuilder)
        {
            this.IsReportBuilder = IsReportBuilder;

            myStockAgingDataSet = new DataSet();
            mySelectedField = "";
            myLocationInfo = "";
            myBatchInfo = "";
            myJoinSQL = "";
            // Reset on every call because ConstructSQL appends to it; without the reset, a second
            // Inquire would repeat the extra sort columns.
            myOrderBySQL = "b.ItemCode, b.UOM";
            myItemGroupBySQL = ItemGroupBySQL;
            myCmd = cmd;

            ConstructSQL(ByLocation, ShowBatch, UOMOption, WhereSQL);
            GetStockAging();
            SummarizeStockAging(ByLocation, ShowBatch, UOMOption);
        }

        /// <summary>
        /// The two flags choose the grouping: location and batch, location only, batch only, or
        /// item and UOM alone. Calling this again without a new Inquire adds a second table named
        /// StockAging, which the DataSet rejects with an exception.
        /// </summary>
        public void SummarizeStockAging(bool ByLocation, bool ShowBatch, ShowUOMOption UOMOption)
        {
            DataTable myTblSource = myStockAgingDataSet.Tables[TEMPSTOCKAGINGTABLENAME];
            DataTable myTblStockAging = new DataTable();

            if (ByLocation & ShowBatch)
            {
                myTblStockAging = GetQtyCost_1(myTblSource, UOMOption);
            }
            else if (ByLocation)
            {
                myTblStockAging = GetQtyCost_2(myTblSource, UOMOption);
            }
            else if (ShowBatch)
            {
                myTblStockAging = GetQtyCost_3(myTblSource, UOMOption);
            }
            else
            {
                myTblStockAging = GetQtyCost_4(myTblSource, UOMOption);
            }

            myStockAgingDataSet.Tables.Add(myTblStockAging);
        }

        /// <summary>
        /// Rewrites the UOM column of rows held in other units, so the later grouping by ItemCode
        /// and UOM merges all units of an item into one line. Only Qty and BalanceQty are rescaled;
        /// Cost is left as it is. Options other than ReportUOM and BasicUOM change nothing, and
        /// zero quantities are skipped and stay zero.
        /// </summary>
        private void ConvertToCertainUOM(ShowUOMOption uomOption, DataTable dtblStockAging)
        {
            switch(uomOption)
            {
                case ShowUOMOption.ReportUOM:
                    foreach (DataRow rowStockAging in dtblStockAging.Select("UOM<>ReportUOM"))
                    {
                        rowStockAging["UOM"] = rowStockAging["ReportUOM"].ToString();
                        if (Convert.ToDecimal(rowStockAging["Qty"]) != 0)
                        {
                            // Converts through the base unit: 10 units at rate 12 with a report
                            // rate of 6 give 10 × 12 ÷ 6 = 20.
                            rowStockAging["Qty"] = Convert.ToDecimal(rowStockAging["Qty"]) * Convert.ToDecimal(rowStockAging["UOMRate"]) / Convert.ToDecimal(rowStockAging["ReportUOMRate"]);
                        }
                        if (Convert.ToDecimal(rowStockAging["BalanceQty"]) != 0)
                        {
                            rowStockAging["BalanceQty"] = Convert.ToDecimal(rowStockAging["BalanceQty"]) * Convert.ToDecimal(rowStockAging["UOMRate"]) / Convert.ToDecimal(rowStockAging["ReportUOMRate"]);
                        }
                    }
                    break;
                case ShowUOMOption.BasicUOM:
                    foreach (DataRow rowStockAging in dtblStockAging.Select("UOM<>BasicUOM"))
                    {
                        rowStockAging["UOM"] = rowStockAging["BasicUOM"].ToString();
                        if (Convert.ToDecimal(rowStockAging["Qty"]) != 0)
                        {
                            // Multiplying by the rate gives base units: 3 units at rate 12 become
                            // 36.
                            rowStockAging["Qty"] = Convert.ToDecimal(rowStockAging["Qty"]) * Convert.ToDecimal(rowStockAging["UOMRate"]);
                        }
                        if (Convert.ToDecimal(rowStockAging["BalanceQty"]) != 0)
                        {
                            rowStockAging["BalanceQty"] = Convert.ToDecimal(rowStockAging["BalanceQty"]) * Convert.ToDecimal(rowStockAging["UOMRate"]);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Trims one group's transactions so their quantities add up to the group balance. The
        /// balance is read from the first row, assuming every row in the group carries the same
        /// value; the group is never empty because it comes from DistinctRowTable. Rows are used in
        /// the order given: a balance of 15 with rows of 10, 8 and 5 gives 10, 5 and 0. A zero
        /// balance leaves every row untouched.
        /// </summary>
        private void AdjustQtyCost(DataRow[] itemRows)
        {
            decimal StockQty = Convert.ToDecimal(itemRows[0]["BalanceQty"]);
            decimal Stockcost = Convert.ToDecimal(itemRows[0]["TotalCost"]);

            if (StockQty > 0)
            {
                foreach (DataRow itemRow in itemRows)
                {
                    // Rows against the balance's sign, and zero rows, are cleared so they neither
                    // age nor use up the balance.
                    if (Convert.ToDecimal(itemRow["Qty"]) <= 0)
                    {
                        itemRow["Qty"] = 0;
                        itemRow["Cost"] = 0;
                        continue;
                    }
                    decimal readQty = Convert.ToDecimal(itemRow["Qty"]);
                    if (readQty > StockQty)
                    {
                        readQty = StockQty;
                    }
                    decimal readCost = Convert.ToDecimal(itemRow["Cost"]);
                    // Cost is capped by the remaining TotalCost on its own, not in proportion to
                    // any cut in quantity.
                    if (readCost > Stockcost)
                    {
                        readCost = Stockcost;
                    }

                    itemRow["Qty"] = readQty;
                    itemRow["Cost"] = readCost;
                    StockQty = StockQty - readQty;
                    Stockcost = Stockcost - readCost;
                }
            }
            else if (StockQty < 0)
            {
                // Mirror case for a negative balance, where only negative rows are kept, each no
                // lower than what remains. A balance of -5 with rows of -3 and -4 gives -3 and -2.
                foreach (DataRow itemRow in itemRows)
                {
                    if (Convert.ToDecimal(itemRow["Qty"]) >= 0)
                    {
                        itemRow["Qty"] = 0;
                        itemRow["Cost"] = 0;
                        continue;
                    }
                    decimal readQty = Convert.ToDecimal(itemRow["Qty"]);
                    if (readQty < StockQty)
                    {
                        readQty = StockQty;
                    }
                    decimal readCost = Convert.ToDecimal(itemRow["Cost"]);
                    if (readCost < Stockcost)
                    {
                        readCost = Stockcost;
                    }

                    itemRow["Qty"] = readQty;
                    itemRow["Cost"] = readCost;
                    StockQty = StockQty - readQty;
                    Stockcost = Stockcost - readCost;
                }
            }
        }

        /// <summary>
        /// Spreads saveRow's balance over its aging columns. Rows of the opposite sign are skipped
        /// but zero rows are not, and each row is capped by what remains, as in AdjustQtyCost.
        /// Without the earlier trimming, as in ShowMultiUOM mode, this capping decides which months
        /// keep the balance, in the order Select returns the rows.
        /// </summary>
        private void AssignQtyCost(DataRow[] SourceRows, DataRow saveRow)
        {
            decimal StockQty = Convert.ToDecimal(saveRow["BalanceQty"]);
            decimal Stockcost = Convert.ToDecimal(saveRow["TotalCost"]);
            if (StockQty > 0)
            {
                foreach (DataRow SourceRow in SourceRows)
                {
                    if (Convert.ToDecimal(SourceRow["Qty"]) < 0)
                    {
                        continue;
                    }
                    decimal readQty = Convert.ToDecimal(SourceRow["Qty"]);
                    if (readQty > StockQty)
                    {
                        readQty = StockQty;
                    }
                    decimal readCost = Convert.ToDecimal(SourceRow["Cost"]);
                    if (readCost > Stockcost)
                    {
                        readCost = Stockcost;
                    }
                    // With the query built by ConstructSQL, which keeps only dates up to @Date,
                    // DifferentMonth is never negative. Months 0 to 22 go to their own column, and
                    // the totals are cumulative. A row of month 12 adds to AgingQty12,
                    // AgingQty11&Above and AgingQty5&Above. A row of month 30 adds to 23&Above,
                    // 11&Above and 5&Above but to no single-month column.
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) < 23)
                    {
                        saveRow["AgingQty" + SourceRow["DifferentMonth"].ToString()] = Convert.ToDecimal(saveRow["AgingQty" + SourceRow["DifferentMonth"].ToString()]) + readQty;
                        saveRow["AgingCost" + SourceRow["DifferentMonth"].ToString()] = Convert.ToDecimal(saveRow["AgingCost" + SourceRow["DifferentMonth"].ToString()]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 22)
                    {
                        saveRow["AgingQty23&Above"] = Convert.ToDecimal(saveRow["AgingQty23&Above"]) + readQty;
                        saveRow["AgingCost23&Above"] = Convert.ToDecimal(saveRow["AgingCost23&Above"]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 10)
                    {
                        saveRow["AgingQty11&Above"] = Convert.ToDecimal(saveRow["AgingQty11&Above"]) + readQty;
                        saveRow["AgingCost11&Above"] = Convert.ToDecimal(saveRow["AgingCost11&Above"]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 4)
                    {
                        saveRow["AgingQty5&Above"] = Convert.ToDecimal(saveRow["AgingQty5&Above"]) + readQty;
                        saveRow["AgingCost5&Above"] = Convert.ToDecimal(saveRow["AgingCost5&Above"]) + readCost;
                    }
                    StockQty = StockQty - readQty;
                    Stockcost = Stockcost - readCost;
                }
            }
            else if (StockQty < 0)
            {
                // Same bucketing for a negative balance, keeping only rows of zero or negative
                // quantity.
                foreach (DataRow SourceRow in SourceRows)
                {
                    if (Convert.ToDecimal(SourceRow["Qty"]) > 0)
                    {
                        continue;
                    }
                    decimal readQty = Convert.ToDecimal(SourceRow["Qty"]);
                    if (readQty < StockQty)
                    {
                        readQty = StockQty;
                    }
                    decimal readCost = Convert.ToDecimal(SourceRow["Cost"]);
                    if (readCost < Stockcost)
                    {
                        readCost = Stockcost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) < 23)
                    {
                        saveRow["AgingQty" + SourceRow["DifferentMonth"].ToString()] = Convert.ToDecimal(saveRow["AgingQty" + SourceRow["DifferentMonth"].ToString()]) + readQty;
                        saveRow["AgingCost" + SourceRow["DifferentMonth"].ToString()] = Convert.ToDecimal(saveRow["AgingCost" + SourceRow["DifferentMonth"].ToString()]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 22)
                    {
                        saveRow["AgingQty23&Above"] = Convert.ToDecimal(saveRow["AgingQty23&Above"]) + readQty;
                        saveRow["AgingCost23&Above"] = Convert.ToDecimal(saveRow["AgingCost23&Above"]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 10)
                    {
                        saveRow["AgingQty11&Above"] = Convert.ToDecimal(saveRow["AgingQty11&Above"]) + readQty;
                        saveRow["AgingCost11&Above"] = Convert.ToDecimal(saveRow["AgingCost11&Above"]) + readCost;
                    }
                    if (Convert.ToInt32(SourceRow["DifferentMonth"]) > 4)
                    {
                        saveRow["AgingQty5&Above"] = Convert.ToDecimal(saveRow["AgingQty5&Above"]) + readQty;
                        saveRow["AgingCost5&Above"] = Convert.ToDecimal(saveRow["AgingCost5&Above"]) + readCost;
                    }
                    StockQty = StockQty - readQty;
                    Stockcost = Stockcost - readCost;
                }
            }
        }

        /// <summary>
        /// Returns one row per distinct key, the first in sortFields order. Rows are sorted, a
        /// filter string is built from each row's key values, and a row is imported only when its
        /// string differs from the previous row's; this finds every duplicate only because sorting
        /// makes duplicates adjacent. Location and BatchNo join the key when sortFields names them,
        /// and must match the placeholder order in filterSelect.
        /// </summary>
        private DataTable DistinctRowTable(string filterSelect, DataTable dtblTable, string sortFields)
        {
            DataTable dtblDistinct = dtblTable.Clone();
            string[] arrFormatedValues;
            string newFilterSelect = "";
            string oldFilterSelect = "";
            DataRow[] rowArray = dtblTable.Select("", sortFields);

            for (int i = 0; i < rowArray.Length; i++)
            {
                List<string> lstFormatValues = new List<string>();
                lstFormatValues.Add(rowArray[i]["ItemCode"].ToString().ToSingleQuoteString());
                lstFormatValues.Add(rowArray[i]["UOM"].ToString().ToSingleQuoteString());

                if (sortFields.Contains("Location"))
                    lstFormatValues.Add(rowArray[i]["Location"].ToString().ToSingleQuoteString());

                if (sortFields.Contains("BatchNo"))
                    lstFormatValues.Add(rowArray[i]["BatchNo"].ToString().ToSingleQuoteString());

                arrFormatedValues = lstFormatValues.ToArray();
                newFilterSelect = string.Format(filterSelect, arrFormatedValues);

                if (oldFilterSelect != newFilterSelect)
                {
                    oldFilterSelect = newFilterSelect;
                    dtblDistinct.ImportRow(rowArray[i]);
                }
            }
            return dtblDistinct;
        }

        /// <summary>
        /// Groups by item, UOM, location and batch. Unless all units are shown, each group is first
        /// trimmed to its balance and then converted; trimming needs groups in the original unit
        /// with one shared balance, and the groups are rebuilt afterwards because converting can
        /// merge units. Groups whose quantities sum to zero are deleted. Example: rows of 10 in
        /// month 0, -6 in month 1 and 8 in month 3, taken in that order with a balance of 12,
        /// become 10, 0 and 2, giving AgingQty0 10 and AgingQty3 2.
        /// </summary>
        public DataTable GetQtyCost_1(DataTable myTblSource, ShowUOMOption UOMOption)
        {
            string ItemFilter = "";
            string itemRowFilter = "ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}' AND BatchNo = '{3}'";
            DataTable obj;

            if (UOMOption != ShowUOMOption.ShowMultiUOM)
            {
                DataTable dtblDistinct = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, Location, BatchNo");

                foreach (DataRow row in dtblDistinct.Rows)
                {
                    string rowFilter = string.Format(itemRowFilter,
                        row["ItemCode"].ToString().ToSingleQuoteString(),
                        row["UOM"].ToString().ToSingleQuoteString(), 
                        row["Location"].ToString().ToSingleQuoteString(),
                        row["BatchNo"].ToString().ToSingleQuoteString());

                    DataRow[] itemRows = myTblSource.Select(rowFilter);
                    AdjustQtyCost(itemRows);
                }

                ConvertToCertainUOM(UOMOption, myTblSource);
            }

            obj = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, Location, BatchNo");
            ModifyTableStructure(obj);

            foreach (DataRow row in obj.Rows)
            {
                ItemFilter = string.Format(itemRowFilter,
                    row["ItemCode"].ToString().ToSingleQuoteString(),
                    row["UOM"].ToString().ToSingleQuoteString(),
                    row["Location"].ToString().ToSingleQuoteString(),
                    row["BatchNo"].ToString().ToSingleQuoteString());
                row.BeginEdit();
                DataRow[] SourceRows = myTblSource.Select(ItemFilter);
                // The sums use the trimmed and converted Qty and Cost, so the output row's
                // BalanceQty and TotalCost are group totals, not the values copied from the first
                // source row.
                object Qtyobj = myTblSource.Compute("SUM(Qty)", ItemFilter);
                object Costobj = myTblSource.Compute("SUM(Cost)", ItemFilter);
                if (Convert.ToDecimal(Qtyobj) != 0)
                {
                    row["BalanceQty"] = Convert.ToDecimal(Qtyobj);
                    row["TotalCost"] = Convert.ToDecimal(Costobj);
                    AssignQtyCost(SourceRows, row);
                }
                else
                {
                    foreach (DataRow SourceRow in SourceRows)
                    {
                        SourceRow["BalanceQty"] = 0;
                    }
                    // Delete only marks the row, because ModifyTableStructure accepted all changes
                    // first. The row stays in Rows until AcceptChanges below removes it, so the
                    // loop is not disturbed.
                    row.Delete();
                }
                row.EndEdit();
            }
            obj.AcceptChanges();
            return obj;
        }

        /// <summary>
        /// Same as GetQtyCost_1, but grouped by item, UOM and location.
        /// </summary>
        public DataTable GetQtyCost_2(DataTable myTblSource, ShowUOMOption UOMOption)
        {
            string ItemFilter = "";
            string itemRowFilter = "ItemCode = '{0}' AND UOM = '{1}' AND Location = '{2}'";
            DataTable obj;

            if (UOMOption != ShowUOMOption.ShowMultiUOM)
            {
                DataTable dtblDistinct = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, Location");
                foreach (DataRow row in dtblDistinct.Rows)
                {
                    string rowFilter = string.Format(itemRowFilter,
                        row["ItemCode"].ToString().ToSingleQuoteString(),
                        row["UOM"].ToString().ToSingleQuoteString(), 
                        row["Location"].ToString().ToSingleQuoteString());
               
                    DataRow[] itemRows = myTblSource.Select(rowFilter);
                    AdjustQtyCost(itemRows);
                }

                ConvertToCertainUOM(UOMOption, myTblSource);
            }

            obj = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, Location");
            ModifyTableStructure(obj);
            foreach (DataRow row in obj.Rows)
            {
                ItemFilter = string.Format(itemRowFilter,
                    row["ItemCode"].ToString().ToSingleQuoteString(),
                    row["UOM"].ToString().ToSingleQuoteString(),
                    row["Location"].ToString().ToSingleQuoteString());
                row.BeginEdit();
                DataRow[] SourceRows = myTblSource.Select(ItemFilter);
                object Qtyobj = myTblSource.Compute("SUM(Qty)", ItemFilter);
                object Costobj = myTblSource.Compute("SUM(Cost)", ItemFilter);
                if (Convert.ToDecimal(Qtyobj) != 0)
                {
                    row["BalanceQty"] = Convert.ToDecimal(Qtyobj);
                    row["TotalCost"] = Convert.ToDecimal(Costobj);
                    AssignQtyCost(SourceRows, row);
                }
                else
                {
                    foreach (DataRow SourceRow in SourceRows)
                    {
                        SourceRow["BalanceQty"] = 0;
                    }
                    row.Delete();
                }
                row.EndEdit();
            }
            obj.AcceptChanges();
            return obj;
        }

        /// <summary>
        /// Same as GetQtyCost_1, but grouped by item, UOM and batch.
        /// </summary>
        public DataTable GetQtyCost_3(DataTable myTblSource, ShowUOMOption UOMOption)
        {
            string ItemFilter = "";
            string itemRowFilter = "ItemCode = '{0}' AND UOM = '{1}' AND BatchNo = '{2}'";
            DataTable obj;

            if (UOMOption != ShowUOMOption.ShowMultiUOM)
            {
                DataTable dtblDistinct = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, BatchNo");
                foreach (DataRow row in dtblDistinct.Rows)
                {
                    string rowFilter = string.Format(itemRowFilter,
                        row["ItemCode"].ToString().ToSingleQuoteString(),
                        row["UOM"].ToString().ToSingleQuoteString(), 
                        row["BatchNo"].ToString().ToSingleQuoteString());

                    DataRow[] itemRows = myTblSource.Select(rowFilter);
                    AdjustQtyCost(itemRows);
                }
                ConvertToCertainUOM(UOMOption, myTblSource);
            }

            obj = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM, BatchNo");
            ModifyTableStructure(obj);
            foreach (DataRow row in obj.Rows)
            {
                ItemFilter = string.Format(itemRowFilter,
                    row["ItemCode"].ToString().ToSingleQuoteString(),
                    row["UOM"].ToString().ToSingleQuoteString(),
                    row["BatchNo"].ToString().ToSingleQuoteString());
                row.BeginEdit();
                DataRow[] SourceRows = myTblSource.Select(ItemFilter);
                object Qtyobj = myTblSource.Compute("SUM(Qty)", ItemFilter);
                object Costobj = myTblSource.Compute("SUM(Cost)", ItemFilter);
                if (Convert.ToDecimal(Qtyobj) != 0)
                {
                    row["BalanceQty"] = Convert.ToDecimal(Qtyobj);
                    row["TotalCost"] = Convert.ToDecimal(Costobj);
                    AssignQtyCost(SourceRows, row);
                }
                else
                {
                    foreach (DataRow SourceRow in SourceRows)
                    {
                        SourceRow["BalanceQty"] = 0;
                    }
                    row.Delete();
                }
                row.EndEdit();
            }
            obj.AcceptChanges();
            return obj;
        }


        /// <summary>
        /// Same as GetQtyCost_1, but grouped by item and UOM only.
        /// </summary>
        public DataTable GetQtyCost_4(DataTable myTblSource, ShowUOMOption UOMOption)
        {
            string ItemFilter = "";
            string itemRowFilter = "ItemCode = '{0}' AND UOM = '{1}'";
            DataTable obj;

            if(UOMOption != ShowUOMOption.ShowMultiUOM)
            {
                DataTable dtblDistinct = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM");

                foreach (DataRow row in dtblDistinct.Rows)
                {
                    string rowFilter = string.Format(itemRowFilter,
                        row["ItemCode"].ToString().ToSingleQuoteString(),
                        row["UOM"].ToString().ToSingleQuoteString());

                    // Only this variant sorts the rows for trimming, newest first. The balance is
                    // therefore kept by the most recent transactions, and older ones drop to zero.
                    DataRow[] itemRows = myTblSource.Select(rowFilter, "DocDate Desc");
                    AdjustQtyCost(itemRows);
                }

                ConvertToCertainUOM(UOMOption, myTblSource);
            }

            obj = DistinctRowTable(itemRowFilter, myTblSource, "ItemCode, UOM");
            ModifyTableStructure(obj);

            foreach (DataRow row in obj.Rows)
            {
                ItemFilter = string.Format(itemRowFilter,
                    row["ItemCode"].ToString().ToSingleQuoteString(),
                    row["UOM"].ToString().ToSingleQuoteString());
                row.BeginEdit();
                DataRow[] SourceRows = myTblSource.Select(ItemFilter);
                object Qtyobj = myTblSource.Compute("SUM(Qty)", ItemFilter);
                object Costobj = myTblSource.Compute("SUM(Cost)", ItemFilter);

                if (Convert.ToDecimal(Qtyobj) != 0)
                {
                    row["BalanceQty"] = Convert.ToDecimal(Qtyobj);
                    row["TotalCost"] = Convert.ToDecimal(Costobj);
                    AssignQtyCost(SourceRows, row);
                }
                else
                {
                    foreach (DataRow SourceRow in SourceRows)
                    {
                        SourceRow["BalanceQty"] = 0;
                    }
                    row.Delete();
                }
                row.EndEdit();
            }
            obj.AcceptChanges();
            return obj;
        }

        /// <summary>
        /// Converts a copy of the source rows into the output layout. Transaction columns are
        /// removed, which throws if any is missing, and 23 monthly plus 3 cumulative pairs of
        /// decimal columns are added. The closing AcceptChanges leaves every row Unchanged.
        /// </summary>
        public void ModifyTableStructure(DataTable myTblStockAging)
        {
            myTblStockAging.TableName = STOCKAGINGTABLENAME;
            myTblStockAging.Columns.Remove("DocDate");
            myTblStockAging.Columns.Remove("DifferentMonth");
            myTblStockAging.Columns.Remove("Qty");
            myTblStockAging.Columns.Remove("Cost");
            for (int i = 0; i < 23; i++)
            {
                string ColumnQty = "AgingQty" + i;
                string ColumnCost = "AgingCost" + i;
                CreateNewColumn(myTblStockAging, ColumnQty, "System.Decimal");
                CreateNewColumn(myTblStockAging, ColumnCost, "System.Decimal");
            }
            CreateNewColumn(myTblStockAging, "AgingQty5&Above", "System.Decimal");
            CreateNewColumn(myTblStockAging, "AgingQty11&Above", "System.Decimal");
            CreateNewColumn(myTblStockAging, "AgingQty23&Above", "System.Decimal");
            CreateNewColumn(myTblStockAging, "AgingCost5&Above", "System.Decimal");
            CreateNewColumn(myTblStockAging, "AgingCost11&Above", "System.Decimal");
            CreateNewColumn(myTblStockAging, "AgingCost23&Above", "System.Decimal");
            myTblStockAging.AcceptChanges();
        }

        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType(ColumnType);
            column.ColumnName = ColumnName;
            // Existing rows take this default when the column is added, so the additions in
            // AssignQtyCost start from 0 rather than DBNull.
            column.DefaultValue = 0;
            dtblSelected.Columns.Add(column);
        }

        public void ConstructSQL(bool ByLocation, bool ShowBatch, ShowUOMOption UOMOption, string WhereSQL)
        {
            string SelectedField2 = "";
            string LocationRowFilter = "";
            string LocationRowFilter2 = "";
            string LocationRowFilter3 = "";

            if (ByLocation)
            {
                // Each option adds the same key column to the select list, both balance subqueries
                // and the sort, so grouping in SQL matches grouping in SummarizeStockAging.
                mySelectedField = ", b.Location";
                myLocationInfo = ", l.LocationDescription, l.LocationDesc2, l.LocationAddr1, l.LocationAddr2, l.LocationAddr3, l.LocationAddr4, l.LocationPostCode, l.LocationPhone1, l.LocationPhone2, l.LocationFax1, l.LocationFax2, l.LocationContact, l.LocationNote";
                myJoinSQL = "LEFT OUTER JOIN vLocation l ON l.Location = b.Location ";
                SelectedField2 = ", s1.Location";
                LocationRowFilter = " AND s2.Location = s1.Location";
                LocationRowFilter2 = " AND s3.Location = s1.Location";
                LocationRowFilter3 = ", s1.Location";
            }
            if (ShowBatch)
            {
                mySelectedField = mySelectedField + ", b.BatchNo";
                myBatchInfo = ", ib.BatchDescription, ib.BatchManuFacturedDate, ib.BatchExpiryDate";
                myJoinSQL = myJoinSQL + "LEFT OUTER JOIN vItemBatch ib ON ib.BatchItemCode = b.ItemCode AND ib.BatchNo = b.BatchNo";
                SelectedField2 = SelectedField2 + ", ISNULL(s1.BatchNo,'') AS BatchNo";
                // ISNULL makes a missing batch and an empty batch the same key.
                LocationRowFilter = LocationRowFilter + " AND ISNULL(s2.BatchNo,'') = ISNULL(s1.BatchNo,'')";
                LocationRowFilter2 = LocationRowFilter2 + " AND ISNULL(s3.BatchNo,'') = ISNULL(s1.BatchNo,'')";
                LocationRowFilter3 = LocationRowFilter3 + ", s1.BatchNo";
            }

            // With both options on, the sort becomes b.ItemCode, b.UOM, b.Location, b.BatchNo,
            // b.DocDate Desc, which puts the newest rows first within each group.
            myOrderBySQL += mySelectedField;
            myOrderBySQL += ", b.DocDate Desc";

            // DATEDIFF by month counts month boundaries crossed. A transaction on the last day of
            // one month, aged at the first day of the next, gives 1; any date in the same month as
            // @Date gives 0. The BalanceQty and TotalCost subqueries sum every transaction of the
            // same key up to @Date, so all rows of a group carry the same totals.
            myBalSQL = "SELECT s1.ItemCode, s1.UOM" + SelectedField2 +
            ", s1.DocDate, s1.Qty, s1.TotalCost AS Cost" +
            ", DATEDIFF(Month,s1.DocDate,@Date) AS DifferentMonth" +
            ", (SELECT SUM(s2.Qty) FROM StockDtl s2 WHERE s2.ItemCode = s1.ItemCode AND s2.UOM = s1.UOM" + LocationRowFilter + " AND s2.DocDate<=@Date) AS BalanceQty" +
            ", (SELECT SUM(s3.TotalCost) FROM StockDtl s3 WHERE s3.ItemCode = s1.ItemCode AND s3.UOM = s1.UOM" + LocationRowFilter2 + " AND s3.DocDate<=@Date) AS TotalCost" +
            " INTO #TempBalTable FROM StockDtl s1 LEFT OUTER JOIN Item i ON i.ItemCode = s1.ItemCode WHERE s1.DocDate<=@Date AND i.StockControl = 'T'" + WhereSQL;
        }

        /// <summary>
        /// Does nothing in this class. SummarizeStockAging needs the TempStockAging table in
        /// myStockAgingDataSet, so whatever runs here must add it.
        /// </summary>
        public virtual void GetStockAging()
        {
        }
    }
}
