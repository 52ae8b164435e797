/*
 * Looks up item, unit, cost, quantity and barcode data for stock documents. Callers get an
 * instance through Create, which only accepts an SQL Server setting. Create returns the nested
 * StockHelperSQL and fills in the database, decimal and change-count settings that every query
 * method relies on. The base class's virtual methods return fixed defaults, and the subclass
 * overrides them with parameterised queries. Static helpers map a quantity against min, reorder,
 * normal and max levels to a StockLevelStatus, and map the localized status text back to a status
 * or a display colour. Barcode lookups use a cached table that is reloaded when the ItemUOM change
 * count moves. Up-to-date costs are computed through UTDCosting and UTDCostHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    public class StockHelper
    {
        /// <summary>
        /// Set only by Create; the query methods use it for every database call.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Cached barcode rows (BarCode, ItemCode, UOM) for active items, filled by
        /// LoadBarCodeTable.
        /// </summary>
        protected DataTable myBarCodeTable;
        /// <summary>
        /// The ItemUOM change count seen at the last barcode load; -1 records that no load has
        /// happened yet.
        /// </summary>
        protected int myBarCodeTableChangeCount = -1;
        /// <summary>
        /// Supplies change counts per table, used to decide when the barcode cache is stale.
        /// </summary>
        protected CYDETOR.TelroNex.Common.ChangeCount myChangeCount;
        /// <summary>
        /// Supplies RoundCost, applied to fixed and assembly costs.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        #region --------- Constructor --------
        /// <summary>
        /// Internal so that outside callers go through Create, which sets the fields above.
        /// </summary>
        internal StockHelper()
        {
        }
        #endregion

        #region ----- Implementation -----

        protected const string LoadCostingMethodSQL = "SELECT CostingMethod FROM Item WHERE ItemCode=@ItemCode";
        protected const string LoadFixedCostSQL = "SELECT Cost FROM ItemUOM WHERE ItemCode=@ItemCode AND UOM=@UOM";
        protected const string LoadAssemblyCostSQL = "SELECT AssemblyCost FROM ITEM WHERE ItemCode=@ItemCode";
        protected const string LoadGetBaseUOMSQL = "SELECT BaseUOM FROM Item WHERE ItemCode=@ItemCode";
        protected const string LoadItemUOMMostRecentlyCostSQL = "SELECT MostRecentlyCost FROM ItemUOM WHERE ItemCode=@ItemCode AND UOM=@UOM";
        protected const string LoadItemBatchBalQtyMostRecentlyCostSQL = "SELECT MostRecentlyCost FROM ItemBatchBalQty WHERE ItemCode=@ItemCode AND UOM=@UOM AND Location=@Location";

        /// <summary>
        /// The LEFT OUTER JOIN keeps an item with no ItemUOM row for its base UOM; UOM and Cost
        /// then come back null.
        /// </summary>
        protected const string LoadItemDataSQL = "SELECT A.ItemCode, A.Description, A.FurtherDescription, " +
            "B.UOM, B.Cost FROM ITEM A " +
            "LEFT OUTER JOIN ITEMUOM B ON (A.ItemCode=B.ItemCode) AND (B.UOM=A.BaseUOM) " +
            "WHERE A.ItemCode=@ItemCode";

        protected const string LoadItemQuantityLevelSQL = "SELECT A.MinQty, A.MaxQty, A.NormalLevel, A.ReOLevel FROM ITEMUOM A " +
            "WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM";

        protected const string LoadItemBatchBalQtySQL = "SELECT A.BalQty FROM ItemBatchBalQty A " +
            "WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM AND A.Location=@Location AND A.BatchNo=@BatchNo";

        /// <summary>
        /// A separate query for the no-batch case, because comparing BatchNo with = never matches a
        /// NULL column.
        /// </summary>
        protected const string LoadItemBatchBalQtyWithNullBatchSQL = "SELECT A.BalQty FROM ItemBatchBalQty A " +
            "WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM AND A.Location=@Location AND A.BatchNo IS NULL";

        /// <summary>
        /// Only active items with a non-null, non-empty barcode are cached.
        /// </summary>
        protected const string LoadBarCodeSQL = "SELECT A.BarCode, A.ItemCode, A.UOM FROM ItemUOM A, Item B " +
            "WHERE (A.ItemCode=B.ItemCode) AND (B.IsActive='T') AND ((BarCode IS NOT NULL) AND (BarCode<>''))";
         
        /// <summary>
        /// SQL Server implementation of the virtual lookups, each reading one value or row for the
        /// given item.
        /// </summary>
        public class StockHelperSQL : StockHelper
        {
            public override CostingMethod GetCostingMethod(string itemCode)
            {
                CostingMethod ret;

                object obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadCostingMethodSQL, new SqlParameter("@ItemCode", itemCode));

                // When the query yields null, FixedCost is used as the costing method.
                if (obj != null)
                {
                    ret = (CostingMethod)CYDETOR.Data.Convert.ToInt32(obj);
                }
                else
                {
                    ret = CostingMethod.FixedCost;
                }

                return ret;
            }

            public override decimal GetFixedCost(string itemCode, string UOM)
            {
                decimal ret = 0;

                object obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadFixedCostSQL, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", UOM));

                if (obj != null)
                {
                    // Cost is rounded to the configured cost precision; 0 when no ItemUOM row is
                    // returned.
                    ret = this.myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(obj));
                }

                return ret;
            }

            public override decimal GetAssemblyCost(string itemCode)
            {
                decimal ret = 0;

                object obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadAssemblyCostSQL, new SqlParameter("@ItemCode", itemCode));

                if (obj != null)
                {
                    ret = this.myDecimalSetting.RoundCost(CYDETOR.Data.Convert.ToDecimal(obj));
                }

                return ret;
            }

            public override string GetBaseUOM(string itemCode)
            {
                object obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadGetBaseUOMSQL, new SqlParameter("@ItemCode", itemCode));

                if (obj != null)
                {
                    return obj.ToString();
                }

                // An empty string stands for an item with no base UOM found.
                return "";
            }

            public override decimal GetItemUOMRate(string itemCode, string uom)
            {
                const string SQL = "SELECT Rate FROM ItemUOM WHERE ItemCode=@ItemCode AND UOM=@UOM";
                
                object obj = this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom));

                if (obj == null)
                {
                    // Rate is 0 when the item has no such UOM.
                    return 0;
                }

                return CYDETOR.Data.Convert.ToDecimal(obj);
            }

            public override int GetUOMCount(string itemCode)
            {
                const string SQL = "SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=?";
                
                object obj = this.myDBSetting.ExecuteScalar(SQL, itemCode);

                if (obj == null)
                {
                    return 0;
                }

                // COUNT(*) comes back as an int, so a direct cast is used here.
                return (int)obj;
            }

            public override StockDocumentItem LoadStockDocumentItem(string itemCode)
            {
                DataRow row = this.myDBSetting.GetFirstDataRow(StockHelper.LoadItemDataSQL, new SqlParameter("@ItemCode", itemCode));

                // Null when the item code matches no row.
                if (row != null)
                {
                    return new StockDocumentItem(row);
                }

                return null;
            }

            /// <summary>
            /// The four ref values are only written when a row is found; on false they keep the
            /// caller's values.
            /// </summary>
            public override bool GetStockQuantityLevel(string itemCode, string uom, ref decimal minQty, ref decimal reOLevel, ref decimal normalLevel, ref decimal maxQty)
            {
                DataRow row = this.myDBSetting.GetFirstDataRow(StockHelper.LoadItemQuantityLevelSQL,
                    new SqlParameter("@ItemCode", itemCode),
                    new SqlParameter("@UOM", uom));

                if (row != null)
                {
                    minQty = CYDETOR.Data.Convert.ToDecimal(row["MinQty"]);
                    reOLevel = CYDETOR.Data.Convert.ToDecimal(row["ReOLevel"]);
                    normalLevel = CYDETOR.Data.Convert.ToDecimal(row["NormalLevel"]);
                    maxQty = CYDETOR.Data.Convert.ToDecimal(row["MaxQty"]);
                    return true;
                }

                return false;
            }

            public override decimal GetOnHandQty(string itemCode, string uom, string location, string batchNo)
            {
                decimal ret = 0;

                object obj;
                // A null or empty batch is matched against BatchNo IS NULL rather than passed as a
                // parameter.
                if (batchNo == null || batchNo.Length == 0)
                {
                    obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadItemBatchBalQtyWithNullBatchSQL,
                        new SqlParameter("@ItemCode", itemCode),
                        new SqlParameter("@UOM", uom),
                        new SqlParameter("@Location", location));
                }
                else
                {
                    obj = this.myDBSetting.ExecuteScalar(StockHelper.LoadItemBatchBalQtySQL,
                        new SqlParameter("@ItemCode", itemCode),
                        new SqlParameter("@UOM", uom),
                        new SqlParameter("@Location", location),
                        new SqlParameter("@BatchNo", batchNo));
                }

                if (obj != null)
                {
                    ret = CYDETOR.Data.Convert.ToDecimal(obj);
                }

                return ret;
            }

            public override decimal GetConsignmentQty(string itemCode, string uom, string location, string batchNo)
            {
                List<SqlParameter> paraList = new List<SqlParameter>();
                paraList.Add(new SqlParameter("@ItemCode", itemCode));
                paraList.Add(new SqlParameter("@UOM", uom));
                paraList.Add(new SqlParameter("@Location", location));                
                string SQL = "SELECT SUM(A.BalQty) AS BalQty FROM CSGNItemBalQty A " +
                            "WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM AND A.Location=@Location";
                if (batchNo == null || batchNo.Length == 0)
                {
                    SQL += " AND A.BatchNo IS NULL";
                }
                else
                {
                    SQL +=" AND A.BatchNo=@BatchNo"; 
                    paraList.Add(new SqlParameter("@BatchNo", batchNo));
                }

                decimal ret = 0;

                object obj = this.myDBSetting.ExecuteScalar(SQL, paraList.ToArray());                     

                if (obj != null)
                {
                    ret = CYDETOR.Data.Convert.ToDecimal(obj);
                }

                return ret;
            }



            public override bool IsStockControlItem(string itemCode)
            {
                bool ret = false;
                const string SQL = "SELECT StockControl FROM Item WHERE ItemCode=@ItemCode";

                object obj = this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode));

                if (obj != null)
                {
                    // The flag column is read as text and turned into a bool; a missing item gives
                    // false.
                    ret = CYDETOR.Data.Convert.TextToBoolean(obj);
                }

                return ret;
            }

            public override bool HasSerialNumberControl(string itemCode)
            {
                bool ret = false;
                const string SQL = "SELECT HasSerialNo FROM Item WHERE ItemCode=@ItemCode";

                object obj = this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode));

                if (obj != null)
                {
                    ret = CYDETOR.Data.Convert.TextToBoolean(obj);
                }

                return ret;
            }

            public override bool HasBatchNumberControl(string itemCode)
            {
                bool ret = false;
                const string SQL = "SELECT HasBatchNo FROM Item WHERE ItemCode=@ItemCode";

                object obj = this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode));

                if (obj != null)
                {
                    ret = CYDETOR.Data.Convert.TextToBoolean(obj);
                }

                return ret;
            }

            public override bool IsValidItemCode(string itemCode)
            {
                const string SQL = "SELECT COUNT(*) FROM Item WHERE ItemCode=@ItemCode";

                // True when at least one Item row has this code, whether active or not.
                return CYDETOR.Data.Convert.ToInt32(this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode))) > 0;
            }

            public override bool IsValidAndActiveItemCode(string itemCode)
            {
                const string SQL = "SELECT COUNT(*) FROM Item WHERE ItemCode=@ItemCode AND IsActive='T'";

                return CYDETOR.Data.Convert.ToInt32(this.myDBSetting.ExecuteScalar(SQL, new SqlParameter("@ItemCode", itemCode))) > 0;
            }

            /// <summary>
            /// First tries the code as an active item code, then as a sub-code of an active item.
            /// For example, a sub-code "S1" belonging to active item "P1" returns "P1"; if neither
            /// matches, the result is an empty string.
            /// </summary>
            public override string GetOriginalItemCode(string itemCode)
            {
                const string SQL1 = "SELECT ItemCode FROM Item WHERE ItemCode=? AND IsActive='T'";
                const string SQL2 = "SELECT A.ItemCode FROM ItemSubCode A, Item B WHERE A.ItemCode=B.ItemCode AND B.IsActive='T' AND A.SubCode=?";

                object obj = this.myDBSetting.ExecuteScalar(SQL1, itemCode);
                if (obj == null)
                {
                    obj = this.myDBSetting.ExecuteScalar(SQL2, itemCode);
                    if (obj == null)
                    {
                        return "";
                    }
                }

                return obj.ToString();
            }

            protected override void LoadBarCodeTable()
            {
               
                // Reloads the whole barcode list; GetItemCodeFromBarCode calls this when its cache
                // is stale.
                this.myBarCodeTable = this.myDBSetting.GetDataTable(StockHelper.LoadBarCodeSQL, false);
            }


            public override bool GetItemPackageCodeFromBarCode(string barCode, ref string itemPackageCode)
            {
                // Matches the input against either the package code or the package barcode; only
                // the first value returned is used.
                string SQL = "SELECT PackageCode FROM Package WHERE PackageCode=@barcode OR BarCode=@barcode";
                object obj = this.myDBSetting.ExecuteScalar(SQL,new SqlParameter("@barcode",barCode));

                if (obj != null)
                {
                    itemPackageCode = obj.ToString();
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region ------------------ Core Public Methods ---------------------

        /// <summary>
        /// The only way to get a working helper; other server types throw ArgumentException.
        /// </summary>
        public static StockHelper Create(CYDETOR.Data.DBSetting dbSetting)
        {
            StockHelper ret;

            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                ret = new StockHelperSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            // These are set after construction because the constructors take no arguments; all
            // query methods depend on them.
            ret.myDBSetting = dbSetting;
            ret.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            ret.myChangeCount = CYDETOR.TelroNex.Common.ChangeCount.Create(dbSetting);

            return ret;
        }
        #endregion
        #region -- Stock Level --
        /// <summary>
        /// Thresholds are tested from the top down, so the first match wins. With min 5, reorder
        /// 10, normal 20 and max 50: -1 gives BackorderLevel, 60 gives HighLevel, 25 gives
        /// HealthyLevel, 15 gives LowLevel, 7 gives ReorderLevel and 3 gives CriticalLevel.
        /// </summary>
        public static StockLevelStatus GetStockLevelStatus(decimal availableQty, decimal minQty, decimal reorderLevel, decimal normalLevel, decimal maxQty)
        {
            if (availableQty < 0)
            {
                return StockLevelStatus.BackorderLevel;
            }
            else if (availableQty > maxQty)
            {
                return StockLevelStatus.HighLevel;
            }
            else if (availableQty >= normalLevel)
            {
                return StockLevelStatus.HealthyLevel;
            }
            else if (availableQty >= reorderLevel)
            {
                return StockLevelStatus.LowLevel;
            }
            else if (availableQty >= minQty)
            {
                return StockLevelStatus.ReorderLevel;
            }
            else
            {
                return StockLevelStatus.CriticalLevel;
            }

        }
        /// <summary>
        /// Compares against the current localized text of each status; any text that matches none
        /// of them, including an unknown string, becomes HighLevel.
        /// </summary>
        public static StockLevelStatus StockLevelStatusStringToStockLevelStatus(string status)
        {
            if (status == Localizer.GetString(StockLevelStatus.BackorderLevel))
            {
                return StockLevelStatus.BackorderLevel;
            }
            else if (status == Localizer.GetString(StockLevelStatus.CriticalLevel))
            {
                return StockLevelStatus.CriticalLevel;
            }
            else if (status == Localizer.GetString(StockLevelStatus.ReorderLevel))
            {
                return StockLevelStatus.ReorderLevel;
            }
            else if (status == Localizer.GetString(StockLevelStatus.LowLevel))
            {
                return StockLevelStatus.LowLevel;
            }
            else if (status == Localizer.GetString(StockLevelStatus.HealthyLevel))
            {
                return StockLevelStatus.HealthyLevel;
            }
            else
            {
                return StockLevelStatus.HighLevel;
            }
        }
        /// <summary>
        /// Creates a new helper for each call and reads the item's levels from the database.
        /// </summary>
        public static StockLevelStatus GetStockLevelStatus(decimal availableQty, CYDETOR.Data.DBSetting dbSetting, string itemCode, string uom)
        {
            return StockHelper.Create(dbSetting).GetStockLevelStatus(availableQty, itemCode, uom);
        }

        public static string StockLevelStatusToString(StockLevelStatus status)
        {
            return CYDETOR.Localization.Localizer.GetString(status);
        }

        /// <summary>
        /// Uses the same text matching as above, so unmatched text gets the HighLevel colour,
        /// OrangeRed.
        /// </summary>
        public static Color StockLevelStatusStringToColor(string status)
        {
            if (status == Localizer.GetString(StockLevelStatus.BackorderLevel))
            {
                return System.Drawing.Color.Black;
            }
            else if (status == Localizer.GetString(StockLevelStatus.CriticalLevel))
            {
                return System.Drawing.Color.Red;
            }
            else if (status == Localizer.GetString(StockLevelStatus.ReorderLevel))
            {
                return System.Drawing.Color.Yellow;
            }
            else if (status == Localizer.GetString(StockLevelStatus.LowLevel))
            {
                return System.Drawing.Color.DarkGreen;
            }
            else if (status == Localizer.GetString(StockLevelStatus.HealthyLevel))
            {
                return System.Drawing.Color.MediumBlue;
            }
            else
            {
                return System.Drawing.Color.OrangeRed;
            }
        }
        #endregion

        #region -- Data Retrieval --
        /// <summary>
        /// The base versions return neutral defaults (FixedCost, 0, empty string, null or false)
        /// and are replaced by StockHelperSQL.
        /// </summary>
        public virtual CostingMethod GetCostingMethod(string itemCode)
        {
            return CostingMethod.FixedCost;
        }

        public virtual decimal GetFixedCost(string itemCode, string UOM)
        {
            return 0;
        }

        public virtual decimal GetAssemblyCost(string itemCode)
        {
            return 0;
        }

        public virtual string GetBaseUOM(string itemCode)
        {
            return "";
        }

        public virtual decimal GetItemUOMRate(string itemCode, string uom)
        {
            return 0;
        }

        public virtual int GetUOMCount(string itemCode)
        {
            return 0;
        }

        public virtual StockDocumentItem LoadStockDocumentItem(string itemCode)
        {
            return null;
        }

        public virtual bool GetStockQuantityLevel(string itemCode, string uom, ref decimal minQty, ref decimal reOLevel, ref decimal normalLevel,ref decimal maxQty)
        {
            return false;
        }

        public virtual decimal GetOnHandQty(string itemCode, string uom, string location, string batchNo)
        {
            return 0;
        }

        public virtual decimal GetConsignmentQty(string itemCode, string uom, string location, string batchNo)
        {
            return 0;
        }
        
        public virtual bool IsStockControlItem(string itemCode)
        {
            return false;
        }

        public virtual bool HasSerialNumberControl(string itemCode)
        {
            return false;
        }

        public virtual bool HasBatchNumberControl(string itemCode)
        {
            return false;
        }

        public virtual bool IsValidItemCode(string itemCode)
        {
            return false;
        }

        public virtual bool IsValidAndActiveItemCode(string itemCode)
        {
            return false;
        }

        public virtual string GetOriginalItemCode(string itemCode)
        {
            return "";
        }

        /// <summary>
        /// Resolves a barcode to item code and UOM through the cached table; returns false and
        /// leaves the refs untouched when nothing matches.
        /// </summary>
        public bool GetItemCodeFromBarCode(string barCode, ref string itemCode, ref string uom)
        {
            int changeCount = this.myChangeCount.GetChangeCount("ItemUOM");
            // Reloads when nothing is cached yet or when ItemUOM has changed since the last load.
            if (this.myBarCodeTable == null || changeCount != this.myBarCodeTableChangeCount)
            {
                this.LoadBarCodeTable();
                try
                {
                    // Setting BarCode as the primary key fails if the same barcode appears on more
                    // than one row; the catch then falls back to a sorted view and a filtered
                    // Select.
                    this.myBarCodeTable.PrimaryKey = new DataColumn[] { this.myBarCodeTable.Columns["BarCode"] };
                }
                catch
                {
                    this.myBarCodeTable.DefaultView.Sort = "BarCode";
                }
                // Records the count only after the reload, so the next call reuses the table until
                // ItemUOM changes again.
                this.myBarCodeTableChangeCount = changeCount;
            }

            DataRow row = null;
            if (this.myBarCodeTable.PrimaryKey.Length != 0)
            {
                row = this.myBarCodeTable.Rows.Find(barCode);
            }
            else
            {
                // Without a primary key, the barcode is passed through ToSingleQuoteString and put
                // into a filter, and the first matching row is taken.
                DataRow[] foundRows = this.myBarCodeTable.Select(string.Format("BarCode = '{0}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(barCode)));
                if (foundRows.Length > 0)
                {
                    row = foundRows[0];
                }
            }

            if (row == null)
            {
                return false;
            }

            itemCode = row["ItemCode"].ToString();
            uom = row["UOM"].ToString();
            return true;
        }

        /// <summary>
        /// The base version reports success without setting itemPackageCode.
        /// </summary>
        public virtual bool GetItemPackageCodeFromBarCode(string barCode, ref string itemPackageCode)
        {
            return true;
        }

        /// <summary>
        /// Only StockHelperSQL fills the table here.
        /// </summary>
        protected virtual void LoadBarCodeTable()
        {
        }
        #endregion

        #region -- Data Logic --
        /// <summary>
        /// An item or UOM with no quantity levels found is reported as BackorderLevel, whatever the
        /// quantity.
        /// </summary>
        public StockLevelStatus GetStockLevelStatus(decimal availableQty, string itemCode, string uom)
        {
            decimal minQty = 0, reOLevel = 0, normalLevel = 0, maxQty = 0;
            if (this.GetStockQuantityLevel(itemCode, uom, ref minQty, ref reOLevel, ref normalLevel, ref maxQty) == false)
            {
                return StockLevelStatus.BackorderLevel;
            }

            return StockHelper.GetStockLevelStatus(availableQty, minQty, reOLevel, normalLevel, maxQty);
        }

        /// <summary>
        /// Uses the item's base UOM, the current user's main location and no batch (DBNull).
        /// </summary>
        public decimal GetUpToDateUnitCost(string itemCode, decimal qty, DateTime date)
        {
            string uom = GetBaseUOM(itemCode);
            return GetUpToDateUnitCost(itemCode,
                uom,
                CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).MainLocation,
                DBNull.Value,
                qty,
                date);

        }

        public decimal GetUpToDateUnitCost(string itemCode, string uom, decimal qty, DateTime date)
        {
            return GetUpToDateUnitCost(itemCode, uom, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).MainLocation, DBNull.Value, qty, date);

        }

        /// <summary>
        /// Returns the up-to-date cost per unit for taking qty out of stock; a qty of 0 or less
        /// returns 0 before any division.
        /// </summary>
        public decimal GetUpToDateUnitCost(string itemCode, string uom, string location, object batchNo, decimal qty, DateTime date)
        {

            if (qty <= 0)
            {
                return 0;
            }

            UTDCosting utdCosting = UTDCosting.Create(this.myDBSetting);

            ComputedCost computedCost = null;

            UTDCostHelper x = UTDCostHelper.Create(this.myDBSetting, itemCode, uom, location, batchNo, date);
            computedCost = utdCosting.GetNewUTDCost(x, qty,false);

            if (computedCost != null)
            {
                // The total is negated and divided by qty; for example, a TotalCost of -120 for 4
                // units gives 30.
                return -computedCost.TotalCost / qty;
            }

            return 0;
        }

        /// <summary>
        /// Adds UpToDateCost and CostVariance columns when missing, and fills them for each row
        /// from the current cost of one base unit as of today. The table must have ItemCode,
        /// Location, BatchNo and ItemCost columns.
        /// </summary>
        public static void CalculateUpToDateCost(CYDETOR.Data.DBSetting myDBSetting, DataTable table)
        {
            if (!table.Columns.Contains("UpToDateCost"))
            {
                table.Columns.Add("UpToDateCost", typeof(decimal));
            }
            if (!table.Columns.Contains("CostVariance"))
            {
                table.Columns.Add("CostVariance", typeof(decimal));
            }
            UTDCosting utdCosting = UTDCosting.Create(myDBSetting);

            StockHelper helper = StockHelper.Create(myDBSetting);

            foreach (DataRow row in table.Rows)
            {
                if (row["ItemCode"] == DBNull.Value || row["Location"] == DBNull.Value)
                {
                    // Rows without an item or location get no up-to-date cost, so their whole
                    // ItemCost is the variance.
                    row["CostVariance"] = CYDETOR.Data.Convert.ToDecimal(row["ItemCost"]);
                    row.EndEdit();
                }
                else
                {
                    string uom = helper.GetBaseUOM(row["ItemCode"].ToString());
                    UTDCostHelper x = UTDCostHelper.Create(myDBSetting, row["ItemCode"].ToString(), uom, row["Location"].ToString(), row["BatchNo"], DateTime.Today);
                    ComputedCost computedCost = utdCosting.GetNewUTDCost(x, 1,false);
                    if (computedCost != null)
                    {
                        decimal cost = computedCost.TotalCost;
                        row["UpToDateCost"] = -cost;
                        // Variance is item cost minus up-to-date cost; for example, ItemCost 12
                        // and TotalCost -10 give UpToDateCost 10 and CostVariance 2. A row whose
                        // computed cost is null keeps whatever values it already had.
                        row["CostVariance"] = CYDETOR.Data.Convert.ToDecimal(row["ItemCost"]) - CYDETOR.Data.Convert.ToDecimal(row["UpToDateCost"]);
                        row.EndEdit();
                    }
                }
            }
            // Marks all rows unchanged, so the added values do not show up as pending edits.
            table.AcceptChanges();
        }
        #endregion

    }

    /// <summary>
    /// Read-only view over a row from LoadItemDataSQL; each property reads the row when it is
    /// called, and UOM and Cost may be DBNull when the item has no base-UOM row.
    /// </summary>
    public class StockDocumentItem
    {
        private DataRow myRow;

        internal StockDocumentItem(DataRow row)
        {
            this.myRow = row;
        }

        public string ItemCode
        {
            get
            {
                return this.myRow["ItemCode"].ToString();
            }
        }

        public object Description
        {
            get
            {
                return this.myRow["Description"];
            }
        }

        public object FurtherDescription
        {
            get
            {
                return this.myRow["FurtherDescription"];
            }
        }

        public object UOM
        {
            get
            {
                return this.myRow["UOM"];
            }
        }

        public object Cost
        {
            get
            {
                return this.myRow["Cost"];
            }
        }
    }
}
