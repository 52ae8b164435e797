using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.CostingOption;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Posts documents' stock movements (StockTrans) to the stock ledger StockDTL and keeps the
    /// running costs (UTDCosting) and each movement's FIFO layers (FIFOCost) with them. A row is
    /// costed the way RecalculateStockCosting recalculates it: incoming stock (and any opening
    /// balance, OB) adds its input cost, or the cost of the movement it refers to; outgoing stock
    /// takes the item's current cost; fixed and most-recent costing override the unit cost.
    /// Posting a document first removes what it posted before, so saving again replaces it.
    /// </summary>
    public class StockCosting
    {
        private DBSetting myDBSetting;
        private bool myIgnoreLocation;
        private bool myIgnoreBatchNumber;
        private string myDefaultLocation;

        protected StockCosting()
        {
        }

        /// <summary>
        /// Only SQL Server is supported. Any other server type throws, so null is never returned.
        /// </summary>
        public static StockCosting Create(DBSetting dbSetting)
        {
            StockCosting costing = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                costing = new StockCosting();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            costing.myDBSetting = dbSetting;
            DBRegistry reg = DBRegistry.Create(dbSetting);
            costing.myIgnoreLocation = reg.GetBoolean(new IgnoreLocationInCostingCalculation());
            costing.myIgnoreBatchNumber = reg.GetBoolean(new IgnoreBatchNumberInCostingCalculation());
            costing.myDefaultLocation = reg.GetString(new DefaultLocationInCostingCalculation());
            return costing;
        }

        /// <summary>
        /// Replaces the document's movements in StockDTL with the transaction's lines and costs
        /// them; each line's TotalCost is then readable through StockTrans.GetTotalCost.
        /// </summary>
        public void Add(StockTrans trans)
        {
            DBSetting tran = myDBSetting.StartTransaction();
            try
            {
                RemoveCore(tran, trans.DocType, trans.DocKey);

                DBRegistry reg = DBRegistry.Create(tran);
                StockHelper helper = StockHelper.Create(tran);
                UTDCosting utdCosting = UTDCosting.Create(tran);
                DataTable posted = new DataTable();
                posted.Columns.Add("DtlKey", typeof(long));
                posted.Columns.Add("StockDTLKey", typeof(long));
                posted.Columns.Add("UOM", typeof(string));
                posted.Columns.Add("Cost", typeof(decimal));

                foreach (DataRow line in trans.Table.Rows)
                {
                    long stockDTLKey = reg.IncOne(new StockDTLKey());
                    string itemCode = line["ItemCode"].ToString();
                    string uom = line["UOM"].ToString();
                    decimal qty = (decimal)line["Qty"];
                    DateTime docDate = (DateTime)line["DocDate"];
                    long referTo = ResolveReferTo((long)line["ReferTo"], posted);

                    UTDCostHelper param = UTDCostHelper.Create(tran, itemCode, uom,
                        myIgnoreLocation ? myDefaultLocation : line["Location"].ToString(),
                        myIgnoreBatchNumber ? DBNull.Value : line["BatchNo"], docDate, helper, helper.GetCostingMethod(itemCode));

                    decimal cost;
                    CostType costType;
                    ComputedCost computed = CostMovement(utdCosting, helper, param, trans.DocType, qty,
                        ReferredCost(tran, referTo, uom, (decimal)line["InputCost"], posted, helper, itemCode), referTo > 0,
                        out cost, out costType);

                    tran.ExecuteNonQuery("INSERT INTO StockDTL (StockDTLKey, DocType, DocKey, DtlKey, DocDate, Seq, Location, ItemCode, BatchNo, UOM, ProjNo, DeptNo, Qty, InputCost, Cost, TotalCost, AdjustedCost, CostType, ReferTo, LastModified) " +
                        "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        stockDTLKey, trans.DocType, trans.DocKey, line["DtlKey"], docDate, stockDTLKey, line["Location"], itemCode, line["BatchNo"], uom,
                        line["ProjNo"], line["DeptNo"], qty, line["InputCost"], decimal.Round(cost, 8), decimal.Round(computed.TotalCost, 8),
                        decimal.Round(computed.AdjustedCost, 8), (short)costType, referTo, DateTime.Now);

                    FIFOCost fifoCost = FIFOCost.Create(tran, stockDTLKey);
                    fifoCost.CopyFIFOTable(computed.FIFOTable);
                    fifoCost.Save();

                    line["TotalCost"] = computed.TotalCost;
                    posted.Rows.Add(new object[] { line["DtlKey"], stockDTLKey, uom, cost });
                }
                tran.Commit();
            }
            finally
            {
                tran.EndTransaction();
            }
        }

        /// <summary>Removes a document's movements from StockDTL and takes them out of the running costs.</summary>
        public void Remove(string docType, long docKey)
        {
            DBSetting tran = myDBSetting.StartTransaction();
            try
            {
                RemoveCore(tran, docType, docKey);
                tran.Commit();
            }
            finally
            {
                tran.EndTransaction();
            }
        }

        /// <summary>The FIFO layers of the movement posted for a document line (by its DtlKey).</summary>
        public FIFOCost GetFIFOCostForDtlKey(long dtlKey)
        {
            return FIFOCost.Create(myDBSetting, GetStockDTLKeyForDtlKey(dtlKey));
        }

        /// <summary>The StockDTLKey of the movement posted for a document line; 0 when none is.</summary>
        public long GetStockDTLKeyForDtlKey(long dtlKey)
        {
            object key = myDBSetting.ExecuteScalar("SELECT StockDTLKey FROM StockDTL WHERE DtlKey=?", dtlKey);
            return key == null || key == DBNull.Value ? 0 : CYDETOR.Data.Convert.ToInt64(key);
        }

        /// <summary>
        /// A negative ReferTo names a line of the same transaction by minus its DtlKey; it becomes
        /// the StockDTLKey that line was posted as (0 when that line comes later or is missing).
        /// </summary>
        protected static long ResolveReferTo(long referTo, DataTable posted)
        {
            if (referTo >= 0)
                return referTo;
            DataRow[] rows = posted.Select("DtlKey = " + (-referTo));
            return rows.Length > 0 ? (long)rows[0]["StockDTLKey"] : 0;
        }

        /// <summary>
        /// The unit cost of an incoming movement: the referred movement's cost, scaled by the UOM
        /// rates when the UOMs differ (a cost of 12 at rate 12 taken to rate 1 gives 1), else its
        /// own input cost.
        /// </summary>
        private static decimal ReferredCost(DBSetting tran, long referTo, string uom, decimal inputCost, DataTable posted, StockHelper helper, string itemCode)
        {
            if (referTo <= 0)
                return inputCost;
            string referUOM;
            decimal referCost;
            DataRow[] rows = posted.Select("StockDTLKey = " + referTo);
            if (rows.Length > 0)
            {
                referUOM = rows[0]["UOM"].ToString();
                referCost = (decimal)rows[0]["Cost"];
            }
            else
            {
                DataTable table = tran.GetDataTable("SELECT UOM, Cost FROM StockDTL WHERE StockDTLKey=?", false, referTo);
                if (table.Rows.Count == 0)
                    return inputCost;
                referUOM = table.Rows[0]["UOM"].ToString();
                referCost = CYDETOR.Data.Convert.ToDecimal(table.Rows[0]["Cost"]);
            }
            return ConvertCost(referCost, helper.GetItemUOMRate(itemCode, referUOM), helper.GetItemUOMRate(itemCode, uom),
                string.Compare(referUOM, uom, true) == 0);
        }

        /// <summary>A unit cost at one UOM rate taken to another; unchanged for the same UOM or a zero rate.</summary>
        public static decimal ConvertCost(decimal cost, decimal fromRate, decimal toRate, bool sameUOM)
        {
            if (sameUOM || fromRate == 0)
                return cost;
            return cost * toRate / fromRate;
        }

        /// <summary>
        /// Costs one movement against the running cost: incoming (Qty 0 or more, or any opening
        /// balance) adds its cost, outgoing takes the current cost (a write-off, WO, takes no cost
        /// out under weighted average).
        /// </summary>
        private static ComputedCost CostMovement(UTDCosting utdCosting, StockHelper helper, UTDCostHelper param, string docType, decimal qty,
            decimal inCost, bool referred, out decimal cost, out CostType costType)
        {
            ComputedCost computed;
            if (qty >= 0 || docType == "OB")
            {
                cost = inCost;
                computed = utdCosting.AddInQty(param, qty, cost);
                if (param.CostingMethod == CostingMethod.FixedCost)
                {
                    cost = helper.GetFixedCost(param.ItemCode, param.UOM);
                    computed.TotalCost = qty * cost;
                    costType = CostType.UseFixedCost;
                }
                else if (param.CostingMethod == CostingMethod.MostRecently)
                {
                    MostRecentlyCost mostRecent = param.GetMostRecentlyCost();
                    cost = mostRecent.Cost;
                    computed.TotalCost = qty * cost;
                    costType = mostRecent.CostType;
                }
                else
                {
                    costType = referred ? CostType.UseReferCost : CostType.NewInputCost;
                    if (qty != 0)
                        cost = computed.TotalCost / qty;
                }
            }
            else
            {
                computed = utdCosting.AddOutQty(param, -qty, docType == "WO");
                cost = computed.TotalCost / qty;
                costType = computed.CostType;
            }
            return computed;
        }

        /// <summary>Takes the document's movements out of the running costs, latest first, then deletes them.</summary>
        private void RemoveCore(DBSetting tran, string docType, long docKey)
        {
            DataTable rows = tran.GetDataTable("SELECT * FROM StockDTL WHERE DocType=? AND DocKey=? ORDER BY Seq DESC", false, docType, docKey);
            if (rows.Rows.Count == 0)
                return;
            StockHelper helper = StockHelper.Create(tran);
            UTDCosting utdCosting = UTDCosting.Create(tran);
            foreach (DataRow row in rows.Rows)
            {
                string itemCode = row["ItemCode"].ToString();
                long stockDTLKey = CYDETOR.Data.Convert.ToInt64(row["StockDTLKey"]);
                decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                decimal cost = CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
                UTDCostHelper param = UTDCostHelper.Create(tran, itemCode, row["UOM"].ToString(),
                    myIgnoreLocation ? myDefaultLocation : row["Location"].ToString(),
                    myIgnoreBatchNumber ? DBNull.Value : row["BatchNo"], CYDETOR.Data.Convert.ToDateTime(row["DocDate"]), helper, helper.GetCostingMethod(itemCode));
                if (qty >= 0 || docType == "OB")
                    utdCosting.DeleteInQty(param, qty, cost);
                else
                    utdCosting.DeleteOutQty(param, -qty, cost, FIFOCost.Create(tran, stockDTLKey), docType == "WO");
                tran.ExecuteNonQuery("DELETE FROM FIFOCost WHERE StockDTLKey=?", stockDTLKey);
            }
            tran.ExecuteNonQuery("DELETE FROM StockDTL WHERE DocType=? AND DocKey=?", docType, docKey);
        }
    }
}
