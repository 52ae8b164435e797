/*
 * Works out stock figures per item and unit of measure: the on-hand balance plus what is still
 * outstanding on purchase orders, sales orders, assembly orders, POS sales orders and consignment,
 * combined into an available quantity and a quantity after consignment. The static table methods
 * check their arguments and hand off to one private routine, which builds a single SQL batch that
 * fills a temp table and then selects from it with the derived totals. The per-item path goes
 * through Create, which returns a StockLevelSQL. GetStockLevel or GetStockLevelByDate then fills
 * side tables through the virtual query methods, merges them into one row per location, computes
 * availability and status, and runs the script's OnLoadData hook. The static StockLevelInfo
 * helpers wrap that path by picking one location's row or summing all rows, and the base-UOM
 * variants repeat it for each UOM and scale the results by the UOM rate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Stock.StockBalance;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    #region StockLevel
    /// <summary>
    ///A class used to calculate stock level of item in the system. 
    ///Complex SQL select is used to make the calculation to achieve 
    ///top performance.
    /// </summary>
    public class StockLevel
    {
        #region Fields
        /// <summary>
        /// Cached in Create from POSHelper and exposed read-only through IsPosTableInstalled.
        /// </summary>
        protected bool myIsPosTableInstalled;
        protected DBSetting myDBSetting = null;
        /// <summary>
        /// Holds one row per location, keyed by Location after SetPrimaryKey; MergeTable folds the
        /// side tables below into it, and dtblItem returns it.
        /// </summary>
        protected DataTable myDtblItem = null;
        /// <summary>
        /// Side tables filled by the query step, each matched in MergeTable by its Location column;
        /// the CSGN table carries CSGNBalQty and the others carry Qty, with myDtblAODtl's Qty
        /// subtracted from QtyInAO rather than stored.
        /// </summary>
        protected DataTable myDtblCSGN = null;
        protected DataTable myDtblSO = null;
        protected DataTable myDtblPO = null;
        protected DataTable myDtblAO = null;
        protected DataTable myDtblAODtl = null;
        protected DataTable myDtblPos = null;

        /// <summary>
        /// Stock thresholds passed to StockHelper.GetStockLevelStatus and copied into
        /// StockLevelInfo by the static helpers; the constructor sets them to 0.
        /// </summary>
        protected decimal maxQty;
        protected decimal normalLevel;
        protected decimal reOLevel;
        protected decimal minQty;
        /// <summary>
        /// Script object created in Create under the name "StockLevel"; its OnLoadData method runs
        /// after every load.
        /// </summary>
        protected ScriptObject myScriptObject;

        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;
        #endregion
        #region Static Functions
        /// <summary>
        /// Returns one row per item code and UOM across all locations. An empty array is rejected
        /// here because QueryStockLevel treats an empty array as meaning all stock-controlled
        /// items.
        /// </summary>
        public static DataTable GetStockLevelOfArrayOfItems(DBSetting dbSetting, string[] itemCodes)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (itemCodes == null)
                throw new ArgumentNullException("itemCodes");

            if (itemCodes.Length == 0)
                throw new ArgumentException("itemCodes's length is 0", "itemCodes");
            
            return QueryStockLevel(dbSetting, "", false, itemCodes);
        }

        /// <summary>
        /// Passes an empty array, which makes QueryStockLevel filter on StockControl = 'T' and,
        /// when asked, on IsActive = 'T', instead of on item codes.
        /// </summary>
        public static DataTable GetStockLevelOfAllItems(DBSetting dbSetting, bool activeItemsOnly)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            return QueryStockLevel(dbSetting, "", activeItemsOnly, new string[]{});
        }

        public static DataTable GetStockLevelByLocationOfArrayOfItems(DBSetting dbSetting, string location, string[] itemCodes)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (location == null)
                throw new ArgumentNullException("location");

            if (itemCodes == null)
                throw new ArgumentNullException("itemCodes");

            if (itemCodes.Length == 0)
                throw new ArgumentException("itemCodes's length is 0", "itemCodes");

            return QueryStockLevel(dbSetting, location, false, itemCodes);
        }

        /// <summary>
        /// A null location is rejected, but an empty string is accepted and then means all
        /// locations, the same as GetStockLevelOfAllItems.
        /// </summary>
        public static DataTable GetStockLevelByLocationOfAllItems(DBSetting dbSetting, string location, bool activeItemsOnly)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (location == null)
                throw new ArgumentNullException("location");

            return QueryStockLevel(dbSetting, location, activeItemsOnly, new string[] { });
        }

        /// <summary>
        /// Builds one SQL batch in two statements. The first is a SELECT INTO #TempBalQty that
        /// gathers, per item and UOM, the on-hand sum and the outstanding quantities through
        /// correlated subqueries. The second selects from that temp table and adds AvailableQty and
        /// AfterCSGNBalQty. string.Format fills placeholders {0} to {8} according to whether a
        /// location is given and whether POS tables are enabled; an empty location means no
        /// location filter.
        /// </summary>
        private static DataTable QueryStockLevel(DBSetting dbSetting, string location, bool activeItemsOnly, params string[] itemCodes)
        {
            DataTable dtbl;
            string sql;
            string whereClause = "";
            string itemsStr = "";

            // When item codes are given, neither activeItemsOnly nor the StockControl filter
            // applies. All the codes go through one parameter, packed by
            // StringHelper.ToList2String and unpacked by the List2 table function in SQL.
            if (itemCodes.Length == 0)
            {
                whereClause = "i.StockControl = 'T'";
                if (activeItemsOnly)
                    whereClause += " AND i.IsActive='T'";
            }
            else
            {
                itemsStr = StringHelper.ToList2String(itemCodes);
                whereClause = "i.ItemCode IN(SELECT * FROM List2(@itemCodes))";
            }

            sql = "SELECT i.ItemCode, " +
                "i.BaseUOM, " +
                "u.UOM AS UOM, " +
                "u.MinQty, " +
                "u.MaxQty, " +
                "u.NormalLevel, " +
                "u.ReOLevel, " +
                "u.Rate, " +
                "SUM(b.balqty) AS OnHandQty, " +
                "(SELECT (SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)))/COALESCE(p.Rate,1) " +
                "FROM PO " +
                "INNER JOIN PODTL p ON p.DocKey = PO.DocKey " +
                "WHERE p.ItemCode = i.ItemCode " +
                "AND COALESCE(p.Rate,1)= u.Rate " +
                "AND p.UOM = u.UOM " +
                "AND {1}(PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType IS NULL) " +
                "AND ((p.SmallestQty - p.TransferedQty) > 0 OR (p.FOCQty - p.FOCTransferedQty) > 0) " +
                "AND PO.Transferable = 'T' " +
                "And p.Transferable = 'T' " +
                "AND PO.Cancelled = 'F' " +
                "GROUP BY p.Rate) AS POQty, " +
                "(SELECT (SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)))/COALESCE(s.Rate,1) " +
                "FROM SO " +
                "INNER JOIN SODTL s ON s.DocKey = SO.DocKey " +
                "WHERE s.ItemCode = i.ItemCode " +
                "AND COALESCE(s.Rate,1)= u.Rate " +
                "AND s.UOM = u.UOM " +
                "AND {2}(SO.Cancelled = 'F' AND SO.Transferable = 'T' AND SO.ToDocType IS NULL) " +
                "AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0) " +
                "AND SO.Transferable = 'T' " +
                "And s.Transferable = 'T' " +
                "AND SO.Cancelled = 'F' " +
                "GROUP BY s.Rate) AS SOQty, " +
                "(SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0)) FROM ASMOrder a1 LEFT OUTER JOIN ItemUOM uA1 ON uA1.ItemCode = a1.ItemCode WHERE a1.ItemCode = i.ItemCode AND uA1.UOM = i.BaseUOM{3}) AS AOQty, " +
                "(SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0)) FROM ASMOrderDtl a2 LEFT OUTER JOIN ItemUOM uA2 ON uA2.ItemCode = a2.ItemCode WHERE a2.ItemCode = i.ItemCode AND uA2.UOM = i.BaseUOM{4}) AS AODtlQty, " +
                "{8}(SELECT SUM(a.BalQty) FROM CSGNItemBalQty a WHERE a.ItemCode=i.ItemCode AND a.UOM=u.UOM{5}) AS CSGNQty " +
                " INTO #TempBalQty " +
                "FROM Item i " +
                "INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode " +
                "LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup " +
                "LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType " +
                "LEFT OUTER JOIN ItemBalQty b ON b.ItemCode = i.ItemCode AND b.UOM = u.UOM {6}" +
                "WHERE {0} GROUP BY i.ItemCode, i.BaseUOM, u.UOM, u.MinQty, u.MaxQty, u.NormalLevel, u.ReOLevel, u.Rate{7}";


            // First Format pass. Placeholders {1} to {7} become the location filters and the extra
            // GROUP BY b.Location, or empty strings, and {8} becomes the POS subquery or a NULL
            // POSQty. Format does not parse substituted text again, so the POS subquery's own {0}
            // survives this pass.
            if (location.Length == 0)
            {	
                if (POSHelper.IsPOSTableInstalledAndEnable(dbSetting))
                    sql = string.Format(sql, new string[] { whereClause, "", "", "", "", "", "", "", "(SELECT SUM(COALESCE(y.Qty, 0)-COALESCE(y.VoidQty, 0)-COALESCE(y.DeliveredQty, 0)) FROM Pos z INNER JOIN PosDtl y ON y.DocKey = z.DocKey LEFT OUTER JOIN PosTerminal t ON t.TerminalID=z.TerminalID WHERE y.ItemCode = i.ItemCode AND y.UOM = u.UOM AND z.SalesOrder = 'T'{0}) AS POSQty, " });
                else
                    sql = string.Format(sql, new string[] { whereClause, "", "", "", "", "", "", "", "Null AS POSQty, " });                   
            }           
            else
            {
                if (POSHelper.IsPOSTableInstalledAndEnable(dbSetting))
                    sql = string.Format(sql, new string[] { whereClause, "p.Location=@location AND ", "s.Location=@location AND ", " AND a1.Location=@location", " AND a2.Location=@location", " AND a.Location=@location", "AND b.Location=@location ", ", b.Location", "(SELECT SUM(COALESCE(y.Qty, 0)-COALESCE(y.VoidQty, 0)-COALESCE(y.DeliveredQty, 0)) FROM Pos z INNER JOIN PosDtl y ON y.DocKey = z.DocKey LEFT OUTER JOIN PosTerminal t ON t.TerminalID=z.TerminalID WHERE y.ItemCode = i.ItemCode AND y.UOM = u.UOM AND z.SalesOrder = 'T'{0}) AS POSQty, " });
                else
                    sql = string.Format(sql, new string[] { whereClause, "p.Location=@location AND ", "s.Location=@location AND ", " AND a1.Location=@location", " AND a2.Location=@location", " AND a.Location=@location", "AND b.Location=@location ", ", b.Location", "Null AS POSQty, " });                   
            }
            // Second Format pass, which fills the POS subquery's {0} with the terminal Outlet
            // filter or an empty string. When POS is disabled no placeholder remains, so this pass
            // leaves the text as it is; it depends on the where clause containing no braces.
            if (location.Length == 0)
            {
                sql = string.Format(sql, new string[] { "" });
            }
            else
            {
                sql = string.Format(sql, new string[] { " AND t.Outlet=@location" });
            }

            // Treats each NULL as 0. AvailableQty = OnHand + PO - SO + AO - AODtl - POS, and
            // AfterCSGNBalQty also subtracts CSGN. Example: 50 + 20 - 30 + 5 - 0 - 2 = 43, which
            // becomes 35 with CSGNQty 8.
            string sqlZip = "SELECT a.*{0}, COALESCE(a.OnHandQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) - COALESCE(a.AODtlQty,0)-COALESCE(a.POSQty,0) AS AvailableQty, COALESCE(a.OnHandQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) - COALESCE(a.AODtlQty,0) - COALESCE(a.POSQty,0) - COALESCE(a.CSGNQty,0) AS AfterCSGNBalQty FROM #TempBalQty a ";

            // Each row of a location query is tagged with the requested location, taken from the
            // parameter.
            if (location.Length > 0)
            {
                sqlZip = string.Format(sqlZip, new string[] { ", @location AS Location" });
            }
            else
            {
                sqlZip = string.Format(sqlZip, new string[] { "" });
            }

            // Both statements run as one batch so that the second can read the #TempBalQty table
            // the first one creates.
            sql = sql + "\n" + sqlZip;

            // Parameters are added only when the SQL refers to them: @location whenever a location
            // is given, and @itemCodes only when codes were passed.
            if (location.Length > 0)
            {
                List<object> paramList = new List<object>();
                paramList.Add(new SqlParameter("@location", location));
                if (itemsStr.Length > 0)
                    paramList.Add(new SqlParameter("@itemCodes", itemsStr));

                dtbl = dbSetting.GetDataTable(sql, true, paramList.ToArray());
            }
            else
            {
                if (itemsStr.Length > 0)
                    dtbl = dbSetting.GetDataTable(sql, true, new SqlParameter("@itemCodes", itemsStr));
                else
                    dtbl = dbSetting.GetDataTable(sql, true);
            }
            return dtbl;
        }

        /// <summary>
        /// Loads the item's per-location table for one UOM and takes the row whose Location key
        /// equals location; if there is no such row, every quantity in the result is 0. The
        /// thresholds come from the instance fields after the load.
        /// </summary>
        public static StockLevelInfo GetStockLevelByLocation(DBSetting dbSetting, string itemCode, string uom, string location)
        {
            StockLevel sl = StockLevel.Create(dbSetting);
            sl.GetStockLevel(itemCode, uom);
            DataTable dtbl = sl.dtblItem;
            decimal balQty = 0;
            decimal soQty = 0;
            decimal poQty = 0;
            decimal aoQty = 0;
            decimal posQty = 0;
            decimal csgnQty = 0;
            
            // Find uses the Location primary key set by SetPrimaryKey and returns null for a
            // location that has no row.
            DataRow dr = dtbl.Rows.Find(location);

            if (dr != null)
            {
                balQty = Convert.ToDecimal(dr["OnHandQty"]);
                soQty = Convert.ToDecimal(dr["QtyInSO"]);
                poQty = Convert.ToDecimal(dr["QtyInPO"]);
                aoQty = Convert.ToDecimal(dr["QtyInAO"]);
                posQty = Convert.ToDecimal(dr["QtyInPos"]);
                csgnQty = Convert.ToDecimal(dr["CSGNBalQty"]);
            }

            return new StockLevelInfo(dbSetting, balQty, soQty, poQty, aoQty, posQty,csgnQty, sl.minQty, sl.maxQty, sl.normalLevel, sl.reOLevel);
        }

        /// <summary>
        /// Same as GetStockLevelByLocation, but loads through GetStockLevelByDate with docDate.
        /// </summary>
        public static StockLevelInfo GetStockLevelByLocationByDate(DBSetting dbSetting, string itemCode, string uom, string location, DateTime docDate)
        {
            StockLevel sl = StockLevel.Create(dbSetting);
            sl.GetStockLevelByDate(itemCode, uom, docDate);
            DataTable dtbl = sl.dtblItem;
            decimal balQty = 0;
            decimal soQty = 0;
            decimal poQty = 0;
            decimal aoQty = 0;
            decimal posQty = 0;
            decimal csgnQty = 0;

            DataRow dr = dtbl.Rows.Find(location);

            if (dr != null)
            {
                balQty = Convert.ToDecimal(dr["OnHandQty"]);
                soQty = Convert.ToDecimal(dr["QtyInSO"]);
                poQty = Convert.ToDecimal(dr["QtyInPO"]);
                aoQty = Convert.ToDecimal(dr["QtyInAO"]);
                posQty = Convert.ToDecimal(dr["QtyInPos"]);
                csgnQty = Convert.ToDecimal(dr["CSGNBalQty"]);
            }

            return new StockLevelInfo(dbSetting, balQty, soQty, poQty, aoQty, posQty, csgnQty, sl.minQty, sl.maxQty, sl.normalLevel, sl.reOLevel);
        }

        /// <summary>
        /// Sums each quantity column over every location row that remains after
        /// CalculateAvailableQty deleted the all-zero rows and AcceptChanges removed them.
        /// </summary>
        public static StockLevelInfo GetStockLevel(DBSetting dbSetting, string itemCode, string uom)
        {
            StockLevel sl = StockLevel.Create(dbSetting);
            sl.GetStockLevel(itemCode, uom);
            DataTable dtbl = sl.dtblItem;
            decimal balQty = 0;
            decimal soQty = 0;
            decimal poQty = 0;
            decimal aoQty = 0;
            decimal posQty = 0;
            decimal csgnQty = 0;

            foreach (DataRow dr in dtbl.Rows)
            {
                balQty += Convert.ToDecimal(dr["OnHandQty"]);
                soQty += Convert.ToDecimal(dr["QtyInSO"]);
                poQty += Convert.ToDecimal( dr["QtyInPO"]);
                aoQty += Convert.ToDecimal(dr["QtyInAO"]);
                posQty += Convert.ToDecimal(dr["QtyInPos"]);
                csgnQty += Convert.ToDecimal(dr["CSGNBalQty"]);
            }

            return new StockLevelInfo(dbSetting, balQty, soQty, poQty, aoQty, posQty, csgnQty, sl.minQty, sl.maxQty, sl.normalLevel, sl.reOLevel);
        }

        /// <summary>
        /// Converts every UOM into base units. It runs one StockLevel load per UOM listed in
        /// ItemUOM, multiplies the location's row by that UOM's Rate and adds the results. Example:
        /// 3 on hand in a UOM with rate 12 plus 5 in the base UOM at rate 1 gives 41. The
        /// thresholds are read for the base UOM from StockHelper, not from the loads.
        /// </summary>
        public static StockLevelInfo GetStockLevelOfBaseUOMByLocation(DBSetting dbSetting, string itemCode, string location)
        {
            DataTable itemUOMtbl = dbSetting.GetDataTable("SELECT UOM, Rate FROM ItemUOM WHERE ItemCode=?", false, itemCode);
            decimal balQty = 0;
            decimal soQty = 0;
            decimal poQty = 0;
            decimal aoQty = 0;
            decimal posQty = 0;
            decimal csgnQty = 0;

            foreach (DataRow dr in itemUOMtbl.Rows)
            {
                string uom = dr["UOM"].ToString();
                decimal rate = Convert.ToDecimal(dr["Rate"]);
                StockLevel sl = StockLevel.Create(dbSetting);
                sl.GetStockLevel(itemCode, uom);
                DataRow drsl = sl.dtblItem.Rows.Find(location);
                if (drsl != null)
                {
                    balQty += Convert.ToDecimal(drsl["OnHandQty"]) * rate;
                    soQty += Convert.ToDecimal(drsl["QtyInSO"]) * rate;
                    poQty += Convert.ToDecimal(drsl["QtyInPO"]) * rate;
                    aoQty += Convert.ToDecimal(drsl["QtyInAO"]) * rate;
                    posQty += Convert.ToDecimal(drsl["QtyInPos"]) * rate;
                    csgnQty += Convert.ToDecimal(drsl["CSGNBalQty"]) * rate;
                }
            }
            // Set to 0 first because C# requires a variable to be definitely assigned before it is
            // passed by ref.
            decimal minQty;
            decimal normalLevel;
            decimal reOLevel;
            decimal maxQty;

            minQty = 0;
            reOLevel = 0;
            normalLevel = 0;
            maxQty = 0;

            StockHelper sHelper = StockHelper.Create(dbSetting);
            sHelper.GetStockQuantityLevel(itemCode, sHelper.GetBaseUOM(itemCode), ref minQty, ref reOLevel, ref normalLevel, ref maxQty);

            return new StockLevelInfo(dbSetting, balQty, soQty, poQty, aoQty, posQty,csgnQty, minQty, maxQty, normalLevel, reOLevel);
        }

        /// <summary>
        /// Same base-unit conversion as GetStockLevelOfBaseUOMByLocation, except that it sums every
        /// location row of each UOM instead of one location's row.
        /// </summary>
        public static StockLevelInfo GetStockLevelOfBaseUOM(DBSetting dbSetting, string itemCode)
        {
            DataTable itemUOMtbl = dbSetting.GetDataTable("SELECT UOM, Rate FROM ItemUOM WHERE ItemCode=?", false, itemCode);
            decimal balQty = 0;
            decimal soQty = 0;
            decimal poQty = 0;
            decimal aoQty = 0;
            decimal posQty = 0;
            decimal csgnQty = 0;

            foreach (DataRow dr in itemUOMtbl.Rows)
            {
                string uom = dr["UOM"].ToString();
                decimal rate = Convert.ToDecimal(dr["Rate"]);
                StockLevel sl = StockLevel.Create(dbSetting);
                sl.GetStockLevel(itemCode, uom);
                foreach (DataRow drsl in sl.dtblItem.Rows)
                {
                    balQty += Convert.ToDecimal(drsl["OnHandQty"]) * rate;
                    soQty += Convert.ToDecimal(drsl["QtyInSO"]) * rate;
                    poQty += Convert.ToDecimal(drsl["QtyInPO"]) * rate;
                    aoQty += Convert.ToDecimal(drsl["QtyInAO"]) * rate;
                    posQty += Convert.ToDecimal(drsl["QtyInPos"]) * rate;
                    csgnQty += Convert.ToDecimal(drsl["CSGNBalQty"]) * rate;
                }
            }
            decimal minQty;
            decimal normalLevel;
            decimal reOLevel;
            decimal maxQty;

            minQty = 0;
            reOLevel = 0;
            normalLevel = 0;
            maxQty = 0;

            StockHelper sHelper = StockHelper.Create(dbSetting);
            sHelper.GetStockQuantityLevel(itemCode, sHelper.GetBaseUOM(itemCode), ref minQty, ref reOLevel, ref normalLevel, ref maxQty);

            return new StockLevelInfo(dbSetting, balQty, soQty, poQty, aoQty, posQty,csgnQty, minQty, maxQty, normalLevel, reOLevel);
        }
        #endregion

        #region Properties
        public bool IsPosTableInstalled
        {
            get
            {
                return myIsPosTableInstalled;
            }
        }

        /// <summary>
        /// The merged per-location table from the last GetStockLevel or GetStockLevelByDate call on
        /// this instance.
        /// </summary>
        public DataTable dtblItem
        {
            get
            {
                return myDtblItem;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Protected, so instances come from Create. Sets up the empty tables and adds the computed
        /// columns to myDtblItem; the Location and OnHandQty columns that later code reads must
        /// come from the query step.
        /// </summary>
        protected StockLevel()
        {
            myDtblItem = new DataTable();
            myDtblCSGN=new DataTable();
            myDtblSO = new DataTable();
            myDtblPO = new DataTable();
            myDtblAO = new DataTable();
            myDtblAODtl = new DataTable();
            myDtblPos = new DataTable();

            maxQty = 0;
            normalLevel = 0;
            reOLevel = 0;
            minQty=0;

            AddColumns();
        }

        /// <summary>
        /// Only the SQL2000 server type gets an instance, a StockLevelSQL; any other type goes to
        /// ThrowServerTypeNotSupportedException. The POS flag, the script object and the user
        /// authentication are attached here, and the load methods use them.
        /// </summary>
        public static StockLevel Create(DBSetting dbSetting)
        {
            StockLevel stockLevel = null;

            if (dbSetting.ServerType == DBServerType.SQL2000)
                stockLevel = new StockLevelSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            stockLevel.myDBSetting = dbSetting;
            stockLevel.myIsPosTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            stockLevel.myScriptObject = ScriptManager.CreateObject(dbSetting, "StockLevel");
            stockLevel.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return stockLevel;
        }

        /// <summary>
        /// The order matters. The query step fills the tables, SetPrimaryKey makes Location the key
        /// that MergeTable's Rows.Find needs, and CalculateAvailableQty then works on the merged
        /// rows. AcceptChanges removes the rows it deleted, so later loops and Find calls never
        /// meet deleted rows. The script's OnLoadData then receives the finished table.
        /// </summary>
        public void GetStockLevel(string itemCode, string UOM)
        {
            this.QueryStockLevel(itemCode, UOM);
            SetPrimaryKey();
            MergeTable();
            CalculateAvailableQty();
            myDtblItem.AcceptChanges();

            StockLevelEventArgs e = new StockLevelEventArgs(myDtblItem, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Same pipeline as GetStockLevel, except that the query step is QueryStockLevelByDate and
        /// receives docDate.
        /// </summary>
        public void GetStockLevelByDate(string itemCode, string UOM, DateTime docDate)
        {
            QueryStockLevelByDate(itemCode, UOM, docDate);
            SetPrimaryKey();
            MergeTable();
            CalculateAvailableQty();
            myDtblItem.AcceptChanges();

            StockLevelEventArgs e = new StockLevelEventArgs(myDtblItem, itemCode, myDBSetting);
            myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Folds each side table into myDtblItem by Location. An existing row gets the value copied
        /// in, and a missing location gets a new row holding only Location and that value. If a
        /// side table lists a location twice, the later row's value wins, except for AODtl, which
        /// subtracts each time.
        /// </summary>
        private void MergeTable()
        {
            for (int i = 0; i < myDtblCSGN.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblCSGN.Rows[i]["Location"]);
                if(row != null)
                {
                    row.BeginEdit();
                    row["CSGNBalQty"] = myDtblCSGN.Rows[i]["CSGNBalQty"];
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblCSGN.Rows[i]["Location"];
                    newRow["CSGNBalQty"] = myDtblCSGN.Rows[i]["CSGNBalQty"];
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }

            for (int i = 0; i < myDtblSO.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblSO.Rows[i]["Location"]);
                if (row != null)
                {
                    row.BeginEdit();
                    row["QtyInSO"] = myDtblSO.Rows[i]["Qty"];
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblSO.Rows[i]["Location"];
                    newRow["QtyInSO"] = myDtblSO.Rows[i]["Qty"];
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }

            for (int i = 0; i < myDtblPO.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblPO.Rows[i]["Location"]);
                if (row != null)
                {
                    row.BeginEdit();
                    row["QtyInPO"] = myDtblPO.Rows[i]["Qty"];
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblPO.Rows[i]["Location"];
                    newRow["QtyInPO"] = myDtblPO.Rows[i]["Qty"];
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }

            // AO must be merged before AODtl, because the AODtl loop subtracts from the QtyInAO
            // this loop writes; for example AO 10 followed by AODtl 4 leaves QtyInAO at 6.
            for (int i = 0; i < myDtblAO.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblAO.Rows[i]["Location"]);
                if (row != null)
                {
                    row.BeginEdit();
                    row["QtyInAO"] = myDtblAO.Rows[i]["Qty"];
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblAO.Rows[i]["Location"];
                    newRow["QtyInAO"] = myDtblAO.Rows[i]["Qty"];
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }

            // A location that has assembly detail but no AO row gets the negated detail quantity,
            // for example -4.
            for (int i = 0; i < myDtblAODtl.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblAODtl.Rows[i]["Location"]);
                if (row != null)
                {
                    row.BeginEdit();
                    row["QtyInAO"] = Convert.ToDecimal(row["QtyInAO"]) - Convert.ToDecimal(myDtblAODtl.Rows[i]["Qty"]);
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblAODtl.Rows[i]["Location"];
                    newRow["QtyInAO"] = -Convert.ToDecimal(myDtblAODtl.Rows[i]["Qty"]);
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }

            for (int i = 0; i < myDtblPos.Rows.Count; i++)
            {
                DataRow row = myDtblItem.Rows.Find(myDtblPos.Rows[i]["Location"]);
                if (row != null)
                {
                    row.BeginEdit();
                    row["QtyInPos"] = myDtblPos.Rows[i]["Qty"];
                    row.BeginEdit();
                }
                else
                {
                    DataRow newRow = myDtblItem.NewRow();
                    newRow.BeginEdit();
                    newRow["Location"] = myDtblPos.Rows[i]["Location"];
                    newRow["QtyInPos"] = myDtblPos.Rows[i]["Qty"];
                    newRow.EndEdit();
                    myDtblItem.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Computes AvailableQty = OnHand + PO - SO + AO - POS for each location, for example 50 +
        /// 20 - 30 + 5 - 2 = 43, and sets AfterCSGNBalQty to that value minus the consignment
        /// balance. Rows where all six figures are 0 are deleted instead.
        /// </summary>
        private void CalculateAvailableQty()
        {
            decimal availableQty, balQty, poQty, soQty, aoQty, posQty, csgnQty;
            // aoQty is read only when the BOM module is enabled; otherwise it stays 0 for every
            // row, so assembly quantities are left out of both the zero check and the total.
            aoQty = 0;
            // Rows to drop are collected here and deleted after the loop, because deleting inside
            // a foreach over Rows would change the collection being enumerated.
            List<DataRow> deleteRows = new List<DataRow>();
            foreach (DataRow dr in myDtblItem.Rows)
            {
                balQty = Convert.ToDecimal(dr["OnHandQty"]);
                csgnQty = Convert.ToDecimal(dr["CSGNBalQty"]);
                poQty = Convert.ToDecimal(dr["QtyInPO"]);
                soQty = Convert.ToDecimal(dr["QtyInSO"]);
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
                {
                    aoQty = Convert.ToDecimal(dr["QtyInAO"]);
                }
                posQty = Convert.ToDecimal(dr["QtyInPos"]);

                if (balQty == 0 && csgnQty == 0 && poQty == 0 && soQty == 0 && aoQty == 0 && posQty == 0)
                {
                    deleteRows.Add(dr);
                }
                else
                {
                    availableQty = balQty + poQty - soQty + aoQty - posQty;
                    dr.BeginEdit();
                    dr["AvailableQty"] = availableQty;
                    // When the Consignment module is enabled, the status is judged on the quantity
                    // after consignment, otherwise on AvailableQty, in both cases against the
                    // instance thresholds.
                    dr["StockStatus"] = StockHelper.StockLevelStatusToString(StockHelper.GetStockLevelStatus(ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable ? availableQty - csgnQty : availableQty, minQty, reOLevel, normalLevel, maxQty));
                    dr["AfterCSGNBalQty"] = availableQty - csgnQty;
                    dr.EndEdit();
                }
            }

            //Delete unused rows
            foreach (DataRow dr in deleteRows)
            {
                dr.Delete();
            }
        }

        /// <summary>
        /// Every added column is nullable with a DBNull default, so a row created in MergeTable
        /// holds DBNull in each column it was not given.
        /// </summary>
        private void AddColumns()
        {
            List<DataColumn> cols = new List<DataColumn>();

            cols.Add(AddNewColumn(typeof(decimal), true, "CSGNBalQty", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "QtyInSO", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "QtyInPO", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "QtyInAO", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "QtyInPos", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "AvailableQty", DBNull.Value));
            cols.Add(AddNewColumn(typeof(string), true, "StockStatus", DBNull.Value));
            cols.Add(AddNewColumn(typeof(decimal), true, "AfterCSGNBalQty", DBNull.Value));
            myDtblItem.Columns.AddRange(cols.ToArray());
        }

        private static DataColumn AddNewColumn(Type type, bool allowDBNull, string columnName, object defaultValue)
        {
            DataColumn newColumn = new DataColumn(columnName, type);
            newColumn.AllowDBNull = allowDBNull;
            newColumn.Caption = columnName;
            newColumn.DefaultValue = defaultValue;
            return newColumn;
        }

        /// <summary>
        /// Sets Location as the key only once per instance; Rows.Find in MergeTable and in the
        /// static helpers depends on it.
        /// </summary>
        private void SetPrimaryKey()
        {
            if (myDtblItem.PrimaryKey.Length == 0)
            {
                DataColumn[] cols = new DataColumn[] { myDtblItem.Columns["Location"] };
                myDtblItem.PrimaryKey = cols;
            }
        }

        /// <summary>
        /// Empty in this class. The instance Create returns is a StockLevelSQL, and the load
        /// methods expect this step to fill myDtblItem and the side tables. This is a separate
        /// overload from the static QueryStockLevel, which builds the multi-item SQL.
        /// </summary>
        protected virtual void QueryStockLevel(string itemCode, string UOM)
        {
        }
        
        /// <summary>
        /// Counterpart of QueryStockLevel that takes a date, called by GetStockLevelByDate; it is
        /// also empty here.
        /// </summary>
        protected virtual void QueryStockLevelByDate(string itemCode, string UOM, DateTime docDate)
        {
        }
        #endregion
    }
    #endregion
}
