/*
 * Builds an item profit margin report as an ADO.NET DataSet. Detail rows in the ItemProfit table
 * are rolled up into summary rows of a table named new, whose schema and distinct keys come from
 * the Main table. Create picks the SQL subclass and loads the rounding and POS settings. Inquire
 * stores the report options in fields and calls GetItemProfitMargin, which runs the query methods,
 * builds new, and totals quantity, subtotal, cost, profit, margin, markup and per-unit averages
 * into it. The show-location and batch flags choose one of four key layouts, the UOM option
 * decides whether UOM is part of the key, and Inquire finally relates new to ItemProfit on those
 * same columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
    /// <summary>
    /// Report engine whose state lives in fields between Inquire and the calculation methods, so
    /// one instance serves one inquiry at a time: each Inquire replaces the DataSet and every
    /// option field before anything is computed. The constructor is protected, so instances come
    /// from Create, which returns the SQL subclass and fills the settings fields the rounding code
    /// needs.
    /// </summary>
    public class ItemProfitMargin
    {
        /// <summary>
        /// Database settings kept from Create; the same object is passed to
        /// DecimalSetting.GetOrCreate and POSHelper there.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Result DataSet. It is null until the first Inquire and is replaced by a fresh DataSet
        /// named ItemProfitMargin on every call, so a reference taken earlier through
        /// DsItemProfitMargin keeps pointing at the older results.
        /// </summary>
        protected DataSet myDsItemProfitMargin;
        /// <summary>
        /// When true, ReportBuilderString returns a TOP row limit instead of an empty string; set
        /// from the matching Inquire argument on every call.
        /// </summary>
        bool IsReportBuilder;
        /// <summary>
        /// Set once in Create from POSHelper.IsPOSTableInstalledAndEnable for this database.
        /// </summary>
        protected bool myIsPOSTableInstalled;
        protected ArrayList myItemCode;

        /// <summary>
        /// Filter criteria copied from the Inquire arguments on every call; the references are
        /// stored as given.
        /// </summary>
        protected Filter myLocationFilter;
        protected Filter myItemFilter;
        protected Filter myItemGroupFilter;
        protected Filter myItemTypeFilter;
        protected Filter mySalesAgentFilter;

        /// <summary>
        /// Date editors passed to Inquire. The control objects themselves are held, not their
        /// values at the time of the call, so reading them later gives whatever the editors hold
        /// then.
        /// </summary>
        protected DateEdit myFromDate;
        protected DateEdit myEndDate;

        /// <summary>
        /// Picks the key shape of new. ShowMultiUOM adds UOM to every key and routes to the
        /// Calculate methods; OnlySmallest and ShowDefaultReportUOM leave UOM out and route to the
        /// CalculateItemProfit methods. Any other value runs no calculation.
        /// </summary>
        protected ShowUOMOption myUOMOption;
        /// <summary>
        /// Batch print option from Inquire, stored next to the batch flag.
        /// </summary>
        protected PrintBatchOption myBatchOption;

        /// <summary>
        /// Together with myBatchNo this selects one of four layouts: location and batch, location
        /// only, batch only, or neither. The numeric suffixes 1 to 4 of QueryMain, Calculate,
        /// CalculateItemProfit and AssignMasterRow follow that order, with the first layout using
        /// the unsuffixed QueryMain and CalculateItemProfit.
        /// </summary>
        protected bool myShowLocation;
        protected bool myBatchNo;
        /// <summary>
        /// Remaining print options copied unchanged from the Inquire arguments.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled;
        protected bool myPrintActiveItem;
        protected bool myPrintInactiveItem;
        protected bool myPrintStockControl;
        protected bool myPrintNonStockControl;

        /// <summary>
        /// Detail table name. The code reads ItemCode, UOM, Qty, LocalSubtotal, LocalTotalCost and
        /// LocalProfit from each of its rows, plus Location and BatchNo in the layouts that use
        /// them; it is the child side of MasterDetailRelation.
        /// </summary>
        public const string ITEMPROFITTABLENAME = "ItemProfit";
        /// <summary>
        /// Summary table name. New creates this table from the schema of the Main table; it is the
        /// parent side of MasterDetailRelation and receives all totals.
        /// </summary>
        public const string NEWTABLENAME = "new";
        /// <summary>
        /// Name of the table the query step must leave in the DataSet; New copies its schema and
        /// takes one row per distinct key from it.
        /// </summary>
        public const string DEBTORTABLENAME = "Main";

        /// <summary>
        /// Currency and cost rounding rules for this database, shared through
        /// DecimalSetting.GetOrCreate; RoundCurrency and RoundCost on it are used by every margin
        /// and average calculation.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public System.Data.DataSet DsItemProfitMargin { get { return this.myDsItemProfitMargin; } }
        /// <summary>
        /// Protected so that callers go through Create, which sets the settings fields the
        /// calculation methods read.
        /// </summary>
        protected ItemProfitMargin()
        {
        }

        /// <summary>
        /// Factory keyed on server type. Only DBServerType.SQL produces an instance, of type
        /// ItemProfitMarginSQL; any other type goes to ThrowServerTypeNotSupportedException. The
        /// returned object has its database, decimal and POS settings filled in, which Inquire and
        /// the rounding code depend on.
        /// </summary>
        public static ItemProfitMargin Create(DBSetting dbSetting)
        {
            ItemProfitMargin itemProfitMargin = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                itemProfitMargin = new ItemProfitMarginSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            itemProfitMargin.myDBSetting = dbSetting;
            // RoundCurrency and RoundCost on this object are called by the calculation methods, so
            // it must be set before any Inquire.
            itemProfitMargin.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            itemProfitMargin.myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            return itemProfitMargin;
        }

        /// <summary>
        /// Runs one full report. Every argument is copied into fields first, because
        /// GetItemProfitMargin and its helpers take no parameters and read the options from fields.
        /// Then the tables are built and totalled, and last new is related to ItemProfit on the key
        /// columns of the chosen layout.
        /// </summary>
        public void Inquire(ArrayList itemCode, DateEdit fromDate, DateEdit endDate, Filter locationFilter, ShowUOMOption UOMOption, PrintBatchOption batchOption, Filter itemFilter, Filter itemgroupFilter, Filter itemtypeFilter, Filter salesagentFilter, bool IsReportBuilder, bool ShowLocation, bool BatchNo, CancelledDocumentOption IsPrintCancelled, bool ActiveItem, bool InactiveItem, bool StockControl, bool NonStockControl)
        {
            this.IsReportBuilder = IsReportBuilder;
            // A fresh DataSet per call means New adds its table named new to an empty set of
            // tables; a second table of that name in the same DataSet would throw
            // DuplicateNameException.
            myDsItemProfitMargin = new DataSet("ItemProfitMargin");

            this.myLocationFilter = locationFilter;
            this.myItemFilter = itemFilter;
            this.myItemGroupFilter = itemgroupFilter;
            this.myItemTypeFilter = itemtypeFilter;
            this.mySalesAgentFilter = salesagentFilter;

            myUOMOption = UOMOption;
            myBatchOption = batchOption;

            myShowLocation = ShowLocation;
            myBatchNo = BatchNo;
            myIsPrintCancelled = IsPrintCancelled;
            myPrintActiveItem = ActiveItem;
            myPrintInactiveItem = InactiveItem;

            myFromDate = fromDate;
            myEndDate = endDate;

            myPrintStockControl = StockControl;
            myPrintNonStockControl = NonStockControl;

            // Must run before the relation is added: it creates new and finishes every value
            // change, so the relation's constraints are built over final rows.
            GetItemProfitMargin();

            // Relation columns follow the same flags that chose the key layout. The Add overload
            // used creates constraints, so the parent column set must be unique in new and every
            // ItemProfit row must match some new row on these columns, or Add throws. UOM is
            // always included, even in OnlySmallest and ShowDefaultReportUOM where the key of new
            // leaves it out; a superset of a unique key stays unique.
            if (myShowLocation == true && myBatchNo == true)
            {
                // Columns are paired by position, so parent and child arrays list Location,
                // ItemCode, UOM and BatchNo in the same order.
                DataColumn[] parentCol1 = new DataColumn[4] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                DataColumn[] childCol1 = new DataColumn[4] { myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["UOM"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["BatchNo"] };
                myDsItemProfitMargin.Relations.Add("MasterDetailRelation", parentCol1, childCol1);
            }
            else if (myShowLocation == true && myBatchNo == false)
            {
                // Location without batch: BatchNo is left out of both sides.
                DataColumn[] parentCol2 = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                DataColumn[] childCol2 = new DataColumn[3] { myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["UOM"] };
                myDsItemProfitMargin.Relations.Add("MasterDetailRelation", parentCol2, childCol2);
            }
            else if (myShowLocation == false && myBatchNo == true)
            {
                // Batch without location: Location is left out of both sides.
                DataColumn[] parentCol3 = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                DataColumn[] childCol3 = new DataColumn[3] { myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["UOM"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["BatchNo"] };
                myDsItemProfitMargin.Relations.Add("MasterDetailRelation", parentCol3, childCol3);
            }
            else if (myShowLocation == false && myBatchNo == false)
            {
                // Neither flag: parent and child match on ItemCode and UOM only.
                DataColumn[] parentCol4 = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                DataColumn[] childCol4 = new DataColumn[2] { myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Columns["UOM"] };
                myDsItemProfitMargin.Relations.Add("MasterDetailRelation", parentCol4, childCol4);
            }

        }

        /// <summary>
        /// Fixed pipeline: QueryMainControl, one QueryMain variant, New, Main, then one calculation
        /// routine. The order matters: New needs the Main table filled by the query step, and the
        /// calculations need new to exist with zeroed totals and ItemProfit in place. It is public
        /// but depends on the option fields Inquire sets, and because New adds a table named new,
        /// running it twice on the same DataSet fails.
        /// </summary>
        public void GetItemProfitMargin()
        {
            // Runs first for every combination of flags, before the layout-specific query.
            QueryMainControl();
            // These four tests are independent ifs, but the two flags make exactly one of them
            // true, so exactly one QueryMain variant runs.
            if (myShowLocation == true && myBatchNo == true)
            {
                QueryMain();
            }
            if (myShowLocation == true && myBatchNo == false)
            {
                QueryMain2();
            }
            if (myShowLocation == false && myBatchNo == true)
            {
                QueryMain3();
            }
            if (myShowLocation == false && myBatchNo == false)
            {
                QueryMain4();
            }
            // New creates and seeds the summary table with one zeroed row per key; Main then
            // repeats the keyed import from Main into it.
            New();
            Main();

            // Calculation dispatch. ShowMultiUOM uses the Calculate method of the layout, which
            // keys new by UOM as well; OnlySmallest and ShowDefaultReportUOM both use the
            // CalculateItemProfit method of the layout, keyed without UOM. Any other UOM option
            // value runs nothing, leaving the zeros New wrote.
            if (myShowLocation == true && myBatchNo == true)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    Calculate1();
                }
                if (ShowUOMOption.OnlySmallest == myUOMOption)
                {
                    CalculateItemProfit();
                }
                if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                {
                    CalculateItemProfit();
                }
            }
            // Location without batch: layout 2 methods.
            if (myShowLocation == true && myBatchNo == false)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    Calculate2();
                }
                if (ShowUOMOption.OnlySmallest == myUOMOption)
                {
                    CalculateItemProfit2();
                }
                if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                {
                    CalculateItemProfit2();
                }
            }
            // Batch without location: layout 3 methods.
            if (myShowLocation == false && myBatchNo == true)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    Calculate3();
                }
                if (ShowUOMOption.OnlySmallest == myUOMOption)
                {
                    CalculateItemProfit3();
                }
                if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                {
                    CalculateItemProfit3();
                }
            }
            // Neither flag: layout 4 methods, keyed by item alone or item and UOM.
            if (myShowLocation == false && myBatchNo == false)
            {
                if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                {
                    Calculate4();
                }
                if (ShowUOMOption.OnlySmallest == myUOMOption)
                {
                    CalculateItemProfit4();
                }
                if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                {
                    CalculateItemProfit4();
                }
            }
        }

        #region CalculateItemProfit With Location and With Batch
        /// <summary>
        /// Totals ItemProfit into new for layout 1 when UOM is not part of the key. It walks
        /// ItemProfit in row order and treats each run of adjacent rows with the same Location,
        /// ItemCode and BatchNo as one group; when the key changes it flushes the running totals
        /// into the matching new row, and the last row triggers a final flush. Flushes add to what
        /// the row already holds, so a key split over two separate runs still ends with the
        /// combined total.
        /// </summary>
        void CalculateItemProfit()
        {
            DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
            // Resets the key to the columns Rows.Find receives below, in the same order: Location,
            // ItemCode, BatchNo.
            myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
            // Current group key and running totals. The empty starting key makes the first row
            // open a new group unless all three of its key fields are empty.
            string currentItemCode = string.Empty;
            string currentLocation = string.Empty;
            string currentBatchNo = string.Empty;
            decimal itemTotalQty = 0;
            decimal itemLocalSubtotal = 0;
            decimal itemLocalTotalCost = 0;
            decimal itemLocalProfit = 0;

            for (int ii = 0; ii < myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count; ii++)
            {
                // The group-change test uses ordinal string comparison, so keys differing only in
                // letter case start a new group here, unlike the Calculate methods, which compare
                // ignoring case.
                if (currentItemCode != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString() || currentLocation != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Location"].ToString() || currentBatchNo != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["BatchNo"].ToString())
                {
                    // Looks up the new row of the group that just ended. At ii == 0 no group has
                    // ended yet; the lookup then uses the starting keys and its result is not
                    // used.
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentLocation, currentItemCode, currentBatchNo });

                    // Flush for the finished group. drFind is used without a null check here, so
                    // each key occurring in ItemProfit must already have a row in new; New
                    // provides those rows by importing keys from Main.
                    if (ii != 0)
                    {
                        // Null-safe accumulation: a DBNull cell takes the group total, otherwise
                        // the group total is added to it. New sets these columns to 0 beforehand,
                        // so the add branch is the usual one.
                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        // Profit is recomputed from the stored subtotal and cost, not summed from
                        // the detail LocalProfit values.
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        // Margin is profit as a percentage of subtotal, with both sides passed
                        // through RoundCurrency first and the quotient rounded to 2 places.
                        // Example: subtotal 200 and cost 150 give profit 50 and margin 50 / 200 *
                        // 100 = 25.00. A subtotal that rounds to 0 gives margin 0 instead of
                        // dividing by zero.
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        // Markup divides the same profit by cost: with cost 150 that is 50 / 150 *
                        // 100 = 33.333..., stored as 33.33. A cost that rounds to 0 gives markup
                        // 0.
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        // Per-unit averages, left unrounded in this method. With Qty 4, subtotal
                        // 200 and cost 150 the average subtotal is 50 and the average cost is
                        // 37.5. A Qty of 0 gives 0 for both.
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                    // Start the next group from the current row and clear the running totals; this
                    // row's values are then added below, so the row that opens a group is counted
                    // in it.
                    currentItemCode = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString();
                    currentLocation = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Location"].ToString();
                    currentBatchNo = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["BatchNo"].ToString();

                    itemTotalQty = 0;
                    itemLocalSubtotal = 0;
                    itemLocalTotalCost = 0;
                    itemLocalProfit = 0;
                }
                // Every row adds into the running totals. Convert here is the CYDETOR.Data alias
                // from the using directive, not System.Convert.
                decimal tempItemQty = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Qty"]);
                itemTotalQty = itemTotalQty + tempItemQty;

                decimal tempItemLocalSubtotal = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalSubtotal"]);
                itemLocalSubtotal = itemLocalSubtotal + tempItemLocalSubtotal;

                decimal tempItemLocalTotalCost = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalTotalCost"]);
                itemLocalTotalCost = itemLocalTotalCost + tempItemLocalTotalCost;

                decimal tempItemLocalProfit = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalProfit"]);
                itemLocalProfit = itemLocalProfit + tempItemLocalProfit;

                // On the last row the loop ends without another key change, so the open group is
                // flushed here. For a one-row table this is the only flush. Example: a single row
                // with Qty 2 opens a group at ii == 0 with no flush, adds 2, then writes Qty 2
                // here.
                if (ii == myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count - 1)
                {
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentLocation, currentItemCode, currentBatchNo });

                    // Unlike the group-change flush, this one skips quietly when the key has no
                    // row in new.
                    if (drFind != null)
                    {

                        // Same accumulation and derived columns as in the group-change flush.
                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                }
            }
            // Marks every edit as unchanged before Inquire adds the relation. With an empty
            // ItemProfit the loop never runs and new keeps the zeros written by New.
            myDsItemProfitMargin.Tables[NEWTABLENAME].AcceptChanges();
        }
        #endregion

        #region CalculateItemProfit With Location and Without Batch
        /// <summary>
        /// Layout 2 version of CalculateItemProfit, for location without batch: the same run-based
        /// grouping and additive flush, with the group key reduced to Location and ItemCode.
        /// Different batches of one item at one location therefore sum into one new row.
        /// </summary>
        void CalculateItemProfit2()
        {
            DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
            // Key order Location, ItemCode must match the object arrays passed to Rows.Find in
            // this method.
            myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
            string currentItemCode = string.Empty;
            string currentLocation = string.Empty;
            decimal itemTotalQty = 0;
            decimal itemLocalSubtotal = 0;
            decimal itemLocalTotalCost = 0;
            decimal itemLocalProfit = 0;
            for (int ii = 0; ii < myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count; ii++)
            {
                // A group ends when either ItemCode or Location differs from the previous row,
                // compared ordinally.
                if (currentItemCode != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString() || currentLocation != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Location"].ToString())
                {
                    // At ii == 0 this lookup uses the starting keys and is ignored; later it finds
                    // the row of the group just finished, which must exist in new.
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentLocation, currentItemCode });

                    if (ii != 0)
                    {
                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        // Derived values use the same formulas as layout 1: profit is subtotal
                        // minus cost, margin and markup are RoundCurrency-based percentages
                        // rounded to 2 places, and averages divide by Qty with 0 for a zero Qty.
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                    // Switch to the current row's key and clear totals before adding this row.
                    currentItemCode = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString();
                    currentLocation = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Location"].ToString();
                    itemTotalQty = 0;
                    itemLocalSubtotal = 0;
                    itemLocalTotalCost = 0;
                    itemLocalProfit = 0;
                }
                decimal tempItemQty = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Qty"]);
                itemTotalQty = itemTotalQty + tempItemQty;

                decimal tempItemLocalSubtotal = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalSubtotal"]);
                itemLocalSubtotal = itemLocalSubtotal + tempItemLocalSubtotal;

                decimal tempItemLocalTotalCost = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalTotalCost"]);
                itemLocalTotalCost = itemLocalTotalCost + tempItemLocalTotalCost;

                decimal tempItemLocalProfit = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalProfit"]);
                itemLocalProfit = itemLocalProfit + tempItemLocalProfit;

                // Final flush for the group still open after the last row; skipped if its key has
                // no row in new.
                if (ii == myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count - 1)
                {
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentLocation, currentItemCode });

                    if (drFind != null)
                    {

                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                }
            }
            // Commit all edits to new.
            myDsItemProfitMargin.Tables[NEWTABLENAME].AcceptChanges();
        }
        #endregion

        #region CalculateItemProfit Without Location and With Batch
        /// <summary>
        /// Layout 3 version, for batch without location: groups adjacent rows by ItemCode and
        /// BatchNo, so rows from different locations with the same item and batch add into the same
        /// new row whether or not they are adjacent.
        /// </summary>
        void CalculateItemProfit3()
        {
            DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
            // Key order ItemCode, BatchNo matches the arrays passed to Rows.Find below.
            myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
            string currentItemCode = string.Empty;
            string currentBatchNo = string.Empty;
            decimal itemTotalQty = 0;
            decimal itemLocalSubtotal = 0;
            decimal itemLocalTotalCost = 0;
            decimal itemLocalProfit = 0;
            for (int ii = 0; ii < myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count; ii++)
            {
                // Location is not read here; only an ItemCode or BatchNo change ends a group.
                if (currentItemCode != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString() || currentBatchNo != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["BatchNo"].ToString())
                {
                    // Ignored at ii == 0; afterwards it returns the row of the group just
                    // finished, which must exist.
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentItemCode, currentBatchNo });

                    if (ii != 0)
                    {
                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        // Profit, margin, markup and averages are recomputed from the accumulated
                        // cells after each flush, so they always reflect the totals so far.
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                    // Take the new group's key from the current row and clear the totals.
                    currentItemCode = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString();
                    currentBatchNo = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["BatchNo"].ToString();
                    itemTotalQty = 0;
                    itemLocalSubtotal = 0;
                    itemLocalTotalCost = 0;
                    itemLocalProfit = 0;
                }
                decimal tempItemQty = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Qty"]);
                itemTotalQty = itemTotalQty + tempItemQty;

                decimal tempItemLocalSubtotal = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalSubtotal"]);
                itemLocalSubtotal = itemLocalSubtotal + tempItemLocalSubtotal;

                decimal tempItemLocalTotalCost = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalTotalCost"]);
                itemLocalTotalCost = itemLocalTotalCost + tempItemLocalTotalCost;

                decimal tempItemLocalProfit = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalProfit"]);
                itemLocalProfit = itemLocalProfit + tempItemLocalProfit;

                // Final flush of the open group after the last row, null-checked.
                if (ii == myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count - 1)
                {
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentItemCode, currentBatchNo });

                    if (drFind != null)
                    {

                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                }
            }
            // Commit the totals.
            myDsItemProfitMargin.Tables[NEWTABLENAME].AcceptChanges();
        }
        #endregion

        #region CalculateItemProfit Without Location and Without Batch
        /// <summary>
        /// Layout 4 version, with neither flag set: the group key is ItemCode alone, so every
        /// location, batch and UOM of an item adds into one new row. Qty values are summed as
        /// ItemProfit holds them; this method does no unit conversion.
        /// </summary>
        void CalculateItemProfit4()
        {
            DataColumn[] keyCol = new DataColumn[1] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
            // Single-column key on ItemCode, matching the key New set for this layout.
            myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
            string currentItemCode = string.Empty;
            decimal itemTotalQty = 0;
            decimal itemLocalSubtotal = 0;
            decimal itemLocalTotalCost = 0;
            decimal itemLocalProfit = 0;
            for (int ii = 0; ii < myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count; ii++)
            {
                // Only an ItemCode change ends a group.
                if (currentItemCode != myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString())
                {
                    // Ignored at ii == 0; later it finds the item's row, which must exist in new.
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentItemCode });

                    if (ii != 0)
                    {
                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                    // Start the next item's group and clear the totals.
                    currentItemCode = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["ItemCode"].ToString();
                    itemTotalQty = 0;
                    itemLocalSubtotal = 0;
                    itemLocalTotalCost = 0;
                    itemLocalProfit = 0;
                }
                decimal tempItemQty = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["Qty"]);
                itemTotalQty = itemTotalQty + tempItemQty;

                decimal tempItemLocalSubtotal = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalSubtotal"]);
                itemLocalSubtotal = itemLocalSubtotal + tempItemLocalSubtotal;

                decimal tempItemLocalTotalCost = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalTotalCost"]);
                itemLocalTotalCost = itemLocalTotalCost + tempItemLocalTotalCost;

                decimal tempItemLocalProfit = Convert.ToDecimal(myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows[ii]["LocalProfit"]);
                itemLocalProfit = itemLocalProfit + tempItemLocalProfit;

                // Flush the last item's totals after the final row, null-checked.
                if (ii == myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME].Rows.Count - 1)
                {
                    DataRow drFind = myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { currentItemCode });

                    if (drFind != null)
                    {

                        if (drFind["Qty"] == System.DBNull.Value)
                        {
                            drFind["Qty"] = itemTotalQty;
                        }
                        else
                        {
                            drFind["Qty"] = (Convert.ToDecimal(itemTotalQty) + Convert.ToDecimal(drFind["Qty"]));
                        }
                        if (drFind["LocalSubtotal"] == System.DBNull.Value)
                        {
                            drFind["LocalSubtotal"] = itemLocalSubtotal;
                        }
                        else
                        {
                            drFind["LocalSubtotal"] = (Convert.ToDecimal(itemLocalSubtotal) + Convert.ToDecimal(drFind["LocalSubtotal"]));
                        }
                        if (drFind["LocalTotalCost"] == System.DBNull.Value)
                        {
                            drFind["LocalTotalCost"] = itemLocalTotalCost;
                        }
                        else
                        {
                            drFind["LocalTotalCost"] = (Convert.ToDecimal(itemLocalTotalCost) + Convert.ToDecimal(drFind["LocalTotalCost"]));
                        }
                        drFind["LocalProfit"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) - (Convert.ToDecimal(drFind["LocalTotalCost"])));

                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) != 0)
                        {
                            drFind["LocalMargin"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalSubtotal"])) * 100), 2);
                        }
                        else
                        {
                            drFind["LocalMargin"] = 0;
                        }
                        if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) != 0)
                        {
                            drFind["LocalMarkup"] = Math.Round((myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalProfit"])) / myDecimalSetting.RoundCurrency(Convert.ToDecimal(drFind["LocalTotalCost"])) * 100), 2);

                        }
                        else
                        {
                            drFind["LocalMarkup"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageSubtotal"] = (Convert.ToDecimal(drFind["LocalSubtotal"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageSubtotal"] = 0;
                        }
                        if (Convert.ToDecimal(drFind["Qty"]) != 0)
                        {
                            drFind["LocalAverageTotalCost"] = (Convert.ToDecimal(drFind["LocalTotalCost"]) / Convert.ToDecimal(drFind["Qty"]));
                        }
                        else
                        {
                            drFind["LocalAverageTotalCost"] = 0;
                        }
                    }
                }
            }
            // Commit the totals to new.
            myDsItemProfitMargin.Tables[NEWTABLENAME].AcceptChanges();
        }
        #endregion

        #region LocalCalculate With Location and With Batch
        /// <summary>
        /// Adds one finished group's totals to the new row keyed by Location, ItemCode, BatchNo and
        /// UOM, then recomputes every derived column from the new sums. If no row has that key
        /// nothing is written. Calculate1 calls it once per group change and once after its loop.
        /// </summary>
        void AssignMasterRow1(DataTable newTable, string itemCode, string location, string batchNo, string uom, decimal qty, decimal localsubtotal, decimal localtotalcost)
        {
            // The array order must match the primary key Calculate1 sets: Location, ItemCode,
            // BatchNo, UOM.
            DataRow drFind = newTable.Rows.Find(new object[] { location, itemCode, batchNo, uom });
            if (drFind != null)
            {
                // The stored cell values are added to the incoming totals, so repeated calls for
                // the same key keep accumulating.
                decimal grandQty = (CYDETOR.Data.Convert.ToDecimal(drFind["Qty"]) + qty);
                decimal grandLocalSubtotal = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalSubtotal"]) + localsubtotal);
                decimal grandLocalTotalCost = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalTotalCost"]) + localtotalcost);
                // Profit is derived from the summed subtotal and cost, not carried from the detail
                // LocalProfit values.
                decimal grandLocalProfit = (grandLocalSubtotal - grandLocalTotalCost);
                drFind["Qty"] = grandQty;
                drFind["LocalSubtotal"] = grandLocalSubtotal;
                drFind["LocalTotalCost"] = grandLocalTotalCost;
                drFind["LocalProfit"] = grandLocalProfit;

                // Margin and markup use the unrounded sums and decimal.Round to 2 places, which
                // rounds midpoints to even by default. Example: subtotal 80 and cost 60 give
                // profit 20, margin 20 / 80 * 100 = 25.00 and markup 20 / 60 * 100 = 33.333...,
                // stored as 33.33. A zero subtotal or cost gives 0.
                if (grandLocalSubtotal != 0)
                {
                    drFind["LocalMargin"] = decimal.Round((grandLocalProfit / grandLocalSubtotal) * 100, 2);
                }
                else
                {
                    drFind["LocalMargin"] = 0;
                }
                if (grandLocalTotalCost != 0)
                {
                    drFind["LocalMarkup"] = decimal.Round((grandLocalProfit / grandLocalTotalCost) * 100, 2);
                }
                else
                {
                    drFind["LocalMarkup"] = 0;
                }
                // Averages are rounded here: subtotal per unit by RoundCurrency and cost per unit
                // by RoundCost, so the two can carry different decimal places. Example: Qty 3 and
                // subtotal 10 give 3.333... before RoundCurrency. Qty 0 sets both to 0.
                if (grandQty != 0)
                {
                    drFind["LocalAverageSubtotal"] = myDecimalSetting.RoundCurrency(grandLocalSubtotal / grandQty);
                    drFind["LocalAverageTotalCost"] = myDecimalSetting.RoundCost((grandLocalTotalCost / grandQty));
                }
                else
                {
                    drFind["LocalAverageSubtotal"] = 0;
                    drFind["LocalAverageTotalCost"] = 0;
                }
            }
        }
        /// <summary>
        /// ShowMultiUOM totals for layout 1. It keys new by Location, ItemCode, BatchNo and UOM,
        /// walks ItemProfit in row order, and flushes each run of adjacent rows sharing those four
        /// values through AssignMasterRow1. The first flush happens at the first row with the empty
        /// starting keys and zero totals; it adds nothing and only touches a row whose four key
        /// fields are all empty.
        /// </summary>
        void Calculate1()
        {
            DataTable oriTable = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME];
            DataTable newTable = myDsItemProfitMargin.Tables[NEWTABLENAME];
            // Replaces the key New set; in ShowMultiUOM it is the same four columns in the same
            // order.
            newTable.PrimaryKey = new DataColumn[] { newTable.Columns["Location"], newTable.Columns["ItemCode"], newTable.Columns["BatchNo"], newTable.Columns["UOM"] };

            string currentItemCode = "";
            string currentLocation = "";
            string currentBatchNo = "";
            string currentUOM = "";
            decimal grandTotalQty = 0;
            decimal grandLocalSubtotal = 0;
            decimal grandLocalTotalCost = 0;
            decimal grandLocalProfit = 0;
            for (int ii = 0; ii < oriTable.Rows.Count; ii++)
            {
                DataRow drOri = oriTable.Rows[ii];
                // string.Compare with ignoreCase true: adjacent rows whose values differ only by
                // case, such as pcs and PCS, stay one group and are flushed under the first row's
                // spelling. Rows.Find then matches according to the table's CaseSensitive setting.
                if (string.Compare(currentItemCode, drOri["ItemCode"].ToString(), true) != 0 || string.Compare(currentLocation, drOri["Location"].ToString(), true) != 0 || string.Compare(currentBatchNo, drOri["BatchNo"].ToString(), true) != 0 || string.Compare(currentUOM, drOri["UOM"].ToString(), true) != 0)
                {

                    // Flush the group that just ended before switching to the current row's key.
                    AssignMasterRow1(newTable, currentItemCode, currentLocation, currentBatchNo, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
                    currentLocation = drOri["Location"].ToString();
                    currentBatchNo = drOri["BatchNo"].ToString();
                    currentItemCode = drOri["ItemCode"].ToString();
                    currentUOM = drOri["UOM"].ToString();
                    grandTotalQty = 0;
                    grandLocalSubtotal = 0;
                    grandLocalTotalCost = 0;
                    grandLocalProfit = 0;
                }
                // Add this row's values into the open group after any flush, so the row that opens
                // a group is counted in it.
                grandTotalQty += Convert.ToDecimal(drOri["Qty"]);
                grandLocalSubtotal += Convert.ToDecimal(drOri["LocalSubtotal"]);
                grandLocalTotalCost += Convert.ToDecimal(drOri["LocalTotalCost"]);
                grandLocalProfit += Convert.ToDecimal(drOri["LocalProfit"]);

            }
            // Flush the last open group. With an empty ItemProfit this is the only call, with
            // empty keys and zero totals.
            AssignMasterRow1(newTable, currentItemCode, currentLocation, currentBatchNo, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
            // Commit the changes to new.
            newTable.AcceptChanges();
        }
        #endregion

        #region LocalCalculate With Location and Without Batch
        /// <summary>
        /// Layout 2 counterpart of AssignMasterRow1, keyed by Location, ItemCode and UOM: the same
        /// summing, derived profit, rounded percentages and rounded averages; a key with no row
        /// writes nothing.
        /// </summary>
        void AssignMasterRow2(DataTable newTable, string itemCode, string location, string uom, decimal qty, decimal localsubtotal, decimal localtotalcost)
        {
            // Array order must match the key Calculate2 sets: Location, ItemCode, UOM.
            DataRow drFind = newTable.Rows.Find(new object[] { location, itemCode, uom });
            if (drFind != null)
            {
                decimal grandQty = (CYDETOR.Data.Convert.ToDecimal(drFind["Qty"]) + qty);
                decimal grandLocalSubtotal = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalSubtotal"]) + localsubtotal);
                decimal grandLocalTotalCost = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalTotalCost"]) + localtotalcost);
                decimal grandLocalProfit = (grandLocalSubtotal - grandLocalTotalCost);
                drFind["Qty"] = grandQty;
                drFind["LocalSubtotal"] = grandLocalSubtotal;
                drFind["LocalTotalCost"] = grandLocalTotalCost;
                drFind["LocalProfit"] = grandLocalProfit;

                // A zero subtotal or cost gives 0 instead of a division by zero; the percentages
                // keep 2 decimal places.
                if (grandLocalSubtotal != 0)
                {
                    drFind["LocalMargin"] = decimal.Round((grandLocalProfit / grandLocalSubtotal) * 100, 2);
                }
                else
                {
                    drFind["LocalMargin"] = 0;
                }
                if (grandLocalTotalCost != 0)
                {
                    drFind["LocalMarkup"] = decimal.Round((grandLocalProfit / grandLocalTotalCost) * 100, 2);
                }
                else
                {
                    drFind["LocalMarkup"] = 0;
                }
                // Qty 0 sets both averages to 0; otherwise they follow RoundCurrency and
                // RoundCost.
                if (grandQty != 0)
                {
                    drFind["LocalAverageSubtotal"] = myDecimalSetting.RoundCurrency(grandLocalSubtotal / grandQty);
                    drFind["LocalAverageTotalCost"] = myDecimalSetting.RoundCost((grandLocalTotalCost / grandQty));
                }
                else
                {
                    drFind["LocalAverageSubtotal"] = 0;
                    drFind["LocalAverageTotalCost"] = 0;
                }
            }
        }
        /// <summary>
        /// ShowMultiUOM totals for location without batch. Runs of adjacent rows sharing ItemCode,
        /// Location and UOM, compared ignoring case, are flushed through AssignMasterRow2, so
        /// batches of one item at one location in one UOM merge into a single row.
        /// </summary>
        void Calculate2()
        {
            DataTable oriTable = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME];
            DataTable newTable = myDsItemProfitMargin.Tables[NEWTABLENAME];
            // Three-column key in the order AssignMasterRow2 passes to Rows.Find.
            newTable.PrimaryKey = new DataColumn[] { newTable.Columns["Location"], newTable.Columns["ItemCode"], newTable.Columns["UOM"] };

            string currentItemCode = "";
            string currentLocation = "";
            string currentUOM = "";
            decimal grandTotalQty = 0;
            decimal grandLocalSubtotal = 0;
            decimal grandLocalTotalCost = 0;
            decimal grandLocalProfit = 0;
            for (int ii = 0; ii < oriTable.Rows.Count; ii++)
            {
                DataRow drOri = oriTable.Rows[ii];
                // BatchNo is not compared; a change of item, location or UOM ends the group.
                if (string.Compare(currentItemCode, drOri["ItemCode"].ToString(), true) != 0 || string.Compare(currentLocation, drOri["Location"].ToString(), true) != 0 || string.Compare(currentUOM, drOri["UOM"].ToString(), true) != 0)
                {

                    // Flush the finished group; the first call carries the empty starting keys and
                    // zero totals.
                    AssignMasterRow2(newTable, currentItemCode, currentLocation, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
                    currentLocation = drOri["Location"].ToString();
                    currentItemCode = drOri["ItemCode"].ToString();
                    currentUOM = drOri["UOM"].ToString();
                    grandTotalQty = 0;
                    grandLocalSubtotal = 0;
                    grandLocalTotalCost = 0;
                    grandLocalProfit = 0;
                }
                grandTotalQty += Convert.ToDecimal(drOri["Qty"]);
                grandLocalSubtotal += Convert.ToDecimal(drOri["LocalSubtotal"]);
                grandLocalTotalCost += Convert.ToDecimal(drOri["LocalTotalCost"]);
                grandLocalProfit += Convert.ToDecimal(drOri["LocalProfit"]);

            }
            // Final flush for the last group, then commit.
            AssignMasterRow2(newTable, currentItemCode, currentLocation, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
            newTable.AcceptChanges();
        }
        #endregion

        #region LocalCalculate Without Location and With Batch
        /// <summary>
        /// Layout 3 counterpart, keyed by ItemCode, BatchNo and UOM; sums, derived columns and the
        /// no-row case behave as in AssignMasterRow1.
        /// </summary>
        void AssignMasterRow3(DataTable newTable, string itemCode, string batchNo, string uom, decimal qty, decimal localsubtotal, decimal localtotalcost)
        {
            // Array order must match the key Calculate3 sets: ItemCode, BatchNo, UOM.
            DataRow drFind = newTable.Rows.Find(new object[] { itemCode, batchNo, uom });
            if (drFind != null)
            {
                decimal grandQty = (CYDETOR.Data.Convert.ToDecimal(drFind["Qty"]) + qty);
                decimal grandLocalSubtotal = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalSubtotal"]) + localsubtotal);
                decimal grandLocalTotalCost = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalTotalCost"]) + localtotalcost);
                decimal grandLocalProfit = (grandLocalSubtotal - grandLocalTotalCost);
                drFind["Qty"] = grandQty;
                drFind["LocalSubtotal"] = grandLocalSubtotal;
                drFind["LocalTotalCost"] = grandLocalTotalCost;
                drFind["LocalProfit"] = grandLocalProfit;

                if (grandLocalSubtotal != 0)
                {
                    drFind["LocalMargin"] = decimal.Round((grandLocalProfit / grandLocalSubtotal) * 100, 2);
                }
                else
                {
                    drFind["LocalMargin"] = 0;
                }
                if (grandLocalTotalCost != 0)
                {
                    drFind["LocalMarkup"] = decimal.Round((grandLocalProfit / grandLocalTotalCost) * 100, 2);
                }
                else
                {
                    drFind["LocalMarkup"] = 0;
                }
                // Per-unit averages with separate currency and cost rounding; Qty 0 gives 0.
                if (grandQty != 0)
                {
                    drFind["LocalAverageSubtotal"] = myDecimalSetting.RoundCurrency(grandLocalSubtotal / grandQty);
                    drFind["LocalAverageTotalCost"] = myDecimalSetting.RoundCost((grandLocalTotalCost / grandQty));
                }
                else
                {
                    drFind["LocalAverageSubtotal"] = 0;
                    drFind["LocalAverageTotalCost"] = 0;
                }
            }
        }
        /// <summary>
        /// ShowMultiUOM totals for batch without location. Adjacent rows sharing ItemCode, BatchNo
        /// and UOM, compared ignoring case, form one group, so the same item, batch and UOM at
        /// several locations sum into one new row.
        /// </summary>
        void Calculate3()
        {
            DataTable oriTable = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME];
            DataTable newTable = myDsItemProfitMargin.Tables[NEWTABLENAME];
            // Key order ItemCode, BatchNo, UOM, matching AssignMasterRow3.
            newTable.PrimaryKey = new DataColumn[] { newTable.Columns["ItemCode"], newTable.Columns["BatchNo"], newTable.Columns["UOM"] };

            string currentItemCode = "";
            string currentBatchNo = "";
            string currentUOM = "";
            decimal grandTotalQty = 0;
            decimal grandLocalSubtotal = 0;
            decimal grandLocalTotalCost = 0;
            decimal grandLocalProfit = 0;
            for (int ii = 0; ii < oriTable.Rows.Count; ii++)
            {
                DataRow drOri = oriTable.Rows[ii];
                // Location is not compared; only item, batch or UOM changes end a group.
                if (string.Compare(currentItemCode, drOri["ItemCode"].ToString(), true) != 0 || string.Compare(currentBatchNo, drOri["BatchNo"].ToString(), true) != 0 || string.Compare(currentUOM, drOri["UOM"].ToString(), true) != 0)
                {

                    // Flush the group that just ended, then take the current row's key.
                    AssignMasterRow3(newTable, currentItemCode, currentBatchNo, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
                    currentItemCode = drOri["ItemCode"].ToString();
                    currentBatchNo = drOri["BatchNo"].ToString();
                    currentUOM = drOri["UOM"].ToString();
                    grandTotalQty = 0;
                    grandLocalSubtotal = 0;
                    grandLocalTotalCost = 0;
                    grandLocalProfit = 0;
                }
                grandTotalQty += Convert.ToDecimal(drOri["Qty"]);
                grandLocalSubtotal += Convert.ToDecimal(drOri["LocalSubtotal"]);
                grandLocalTotalCost += Convert.ToDecimal(drOri["LocalTotalCost"]);
                grandLocalProfit += Convert.ToDecimal(drOri["LocalProfit"]);

            }
            // Flush the last open group and commit.
            AssignMasterRow3(newTable, currentItemCode, currentBatchNo, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
            newTable.AcceptChanges();
        }
        #endregion

        #region LocalCalculate Without Location and Without Batch
        /// <summary>
        /// Layout 4 counterpart, keyed by ItemCode and UOM; sums, derived columns and the no-row
        /// case behave as in AssignMasterRow1.
        /// </summary>
        void AssignMasterRow4(DataTable newTable, string itemCode, string uom, decimal qty, decimal localsubtotal, decimal localtotalcost)
        {
            // Array order must match the key Calculate4 sets: ItemCode, UOM.
            DataRow drFind = newTable.Rows.Find(new object[] { itemCode, uom });
            if (drFind != null)
            {
                decimal grandQty = (CYDETOR.Data.Convert.ToDecimal(drFind["Qty"]) + qty);
                decimal grandLocalSubtotal = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalSubtotal"]) + localsubtotal);
                decimal grandLocalTotalCost = (CYDETOR.Data.Convert.ToDecimal(drFind["LocalTotalCost"]) + localtotalcost);
                decimal grandLocalProfit = (grandLocalSubtotal - grandLocalTotalCost);
                drFind["Qty"] = grandQty;
                drFind["LocalSubtotal"] = grandLocalSubtotal;
                drFind["LocalTotalCost"] = grandLocalTotalCost;
                drFind["LocalProfit"] = grandLocalProfit;

                if (grandLocalSubtotal != 0)
                {
                    drFind["LocalMargin"] = decimal.Round((grandLocalProfit / grandLocalSubtotal) * 100, 2);
                }
                else
                {
                    drFind["LocalMargin"] = 0;
                }
                if (grandLocalTotalCost != 0)
                {
                    drFind["LocalMarkup"] = decimal.Round((grandLocalProfit / grandLocalTotalCost) * 100, 2);
                }
                else
                {
                    drFind["LocalMarkup"] = 0;
                }
                // Averages per unit with RoundCurrency and RoundCost; Qty 0 gives 0.
                if (grandQty != 0)
                {
                    drFind["LocalAverageSubtotal"] = myDecimalSetting.RoundCurrency(grandLocalSubtotal / grandQty);
                    drFind["LocalAverageTotalCost"] = myDecimalSetting.RoundCost((grandLocalTotalCost / grandQty));
                }
                else
                {
                    drFind["LocalAverageSubtotal"] = 0;
                    drFind["LocalAverageTotalCost"] = 0;
                }
            }
        }
        /// <summary>
        /// ShowMultiUOM totals with neither flag: one new row per item and UOM. Adjacent rows with
        /// the same ItemCode and UOM, compared ignoring case, are flushed together through
        /// AssignMasterRow4; non-adjacent runs of the same key still add into the same row.
        /// </summary>
        void Calculate4()
        {
            DataTable oriTable = myDsItemProfitMargin.Tables[ITEMPROFITTABLENAME];
            DataTable newTable = myDsItemProfitMargin.Tables[NEWTABLENAME];
            // Two-column key, ItemCode then UOM, matching AssignMasterRow4.
            newTable.PrimaryKey = new DataColumn[] { newTable.Columns["ItemCode"], newTable.Columns["UOM"] };

            string currentItemCode = "";
            string currentUOM = "";
            decimal grandTotalQty = 0;
            decimal grandLocalSubtotal = 0;
            decimal grandLocalTotalCost = 0;
            decimal grandLocalProfit = 0;
            for (int ii = 0; ii < oriTable.Rows.Count; ii++)
            {
                DataRow drOri = oriTable.Rows[ii];
                // Only an item or UOM change ends a group.
                if (string.Compare(currentItemCode, drOri["ItemCode"].ToString(), true) != 0 || string.Compare(currentUOM, drOri["UOM"].ToString(), true) != 0)
                {

                    // Flush the finished group before switching keys.
                    AssignMasterRow4(newTable, currentItemCode, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
                    currentItemCode = drOri["ItemCode"].ToString();
                    currentUOM = drOri["UOM"].ToString();
                    grandTotalQty = 0;
                    grandLocalSubtotal = 0;
                    grandLocalTotalCost = 0;
                    grandLocalProfit = 0;
                }
                grandTotalQty += Convert.ToDecimal(drOri["Qty"]);
                grandLocalSubtotal += Convert.ToDecimal(drOri["LocalSubtotal"]);
                grandLocalTotalCost += Convert.ToDecimal(drOri["LocalTotalCost"]);
                grandLocalProfit += Convert.ToDecimal(drOri["LocalProfit"]);

            }
            // Flush the last group and commit; with an empty ItemProfit this call passes empty
            // keys and zero totals.
            AssignMasterRow4(newTable, currentItemCode, currentUOM, grandTotalQty, grandLocalSubtotal, grandLocalTotalCost);
            newTable.AcceptChanges();
        }
        #endregion

        #region New & Main Table
        /// <summary>
        /// Builds the summary table. Copy takes the schema and rows of Main, Clear drops the rows,
        /// and the table is renamed new and added to the DataSet. It then sets the primary key for
        /// the current UOM option and layout, imports the first Main row seen for each key, and
        /// zeroes the total columns so the calculations start from 0.
        /// </summary>
        void New()
        {
            // new gets the column set of Main, so it has whatever columns the query step put
            // there; the code below needs Qty, LocalSubtotal, LocalTotalCost and LocalProfit to
            // exist.
            DataTable newTable = myDsItemProfitMargin.Tables[DEBTORTABLENAME].Copy();
            newTable.Clear();
            newTable.TableName = NEWTABLENAME;

            // Adding a second table named new to the same DataSet throws, so this runs once per
            // DataSet; Inquire provides a fresh one each time.
            myDsItemProfitMargin.Tables.Add(newTable);

            // ShowMultiUOM: UOM is part of every key, so an item gets one summary row per UOM.
            if (myUOMOption == ShowUOMOption.ShowMultiUOM)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    // Key Location, ItemCode, BatchNo, UOM, matching Calculate1 and
                    // AssignMasterRow1.
                    DataColumn[] keyCol = new DataColumn[4] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        // ImportRow into a keyed table throws on a duplicate key, so a Main row is
                        // imported only when its key is absent. Example: Main rows (A, X, B1, PCS)
                        // and (A, X, B1, BOX) are both imported here because their UOM differs.
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    // Location without batch, per UOM; matches Calculate2.
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    // Batch without location, per UOM; matches Calculate3.
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    // Item and UOM only; matches Calculate4.
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }

                }
            }
            else if (ShowUOMOption.OnlySmallest == myUOMOption)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    // Key Location, ItemCode, BatchNo, matching CalculateItemProfit.
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    // Key Location, ItemCode, matching CalculateItemProfit2.
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    // Key ItemCode, BatchNo, matching CalculateItemProfit3.
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    // Key ItemCode alone, matching CalculateItemProfit4.
                    DataColumn[] keyCol = new DataColumn[1] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
            }
            else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[1] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
            }

            // Zero the totals of every imported row; the calculation methods add into these cells.
            // Column lookup by name falls back to a case-insensitive match, so qty reaches the Qty
            // column as long as no other column differs from it only by case.
            foreach (DataRow drRow in myDsItemProfitMargin.Tables[NEWTABLENAME].Rows)
            {
                drRow["qty"] = 0;
                drRow["LocalSubtotal"] = 0;
                drRow["LocalTotalCost"] = 0;
                drRow["LocalProfit"] = 0;
                // The ratio and average columns are set only when present, since the copied schema
                // of Main may not contain them.
                if (myDsItemProfitMargin.Tables[NEWTABLENAME].Columns.Contains("LocalMargin")) drRow["LocalMargin"] = 0;
                if (myDsItemProfitMargin.Tables[NEWTABLENAME].Columns.Contains("LocalMarkup")) drRow["LocalMarkup"] = 0;
                if (myDsItemProfitMargin.Tables[NEWTABLENAME].Columns.Contains("LocalAverageSubtotal")) drRow["LocalAverageSubtotal"] = 0;
                if (myDsItemProfitMargin.Tables[NEWTABLENAME].Columns.Contains("LocalAverageTotalCost")) drRow["LocalAverageTotalCost"] = 0;
            }
            // Marks the seeded, zeroed rows as unchanged.
            myDsItemProfitMargin.Tables[NEWTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Repeats New's keyed import from Main into new, using the same key for each UOM option
        /// and layout. Rows whose key is already present are skipped, so keys New imported keep
        /// their zeroed totals; only keys not yet in new are added, and those come in with Main's
        /// values, not the zeros New applied.
        /// </summary>
        void Main()
        {
            // The branches mirror those in New one for one, so the key set here equals the one New
            // left on the table.
            if (myUOMOption == ShowUOMOption.ShowMultiUOM)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    // Four-column key including UOM; duplicates are skipped by the Find check
                    // before ImportRow.
                    DataColumn[] keyCol = new DataColumn[4] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["UOM"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["UOM"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }

                }
            }
            else if (ShowUOMOption.OnlySmallest == myUOMOption)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[1] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
            }
            else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
            {
                if (myBatchNo == true && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[3] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == true)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["Location"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["Location"], drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == true && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[2] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"], myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["BatchNo"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"], drRow["BatchNo"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
                else if (myBatchNo == false && myShowLocation == false)
                {
                    DataColumn[] keyCol = new DataColumn[1] { myDsItemProfitMargin.Tables[NEWTABLENAME].Columns["ItemCode"] };
                    myDsItemProfitMargin.Tables[NEWTABLENAME].PrimaryKey = keyCol;
                    foreach (DataRow drRow in myDsItemProfitMargin.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (myDsItemProfitMargin.Tables[NEWTABLENAME].Rows.Find(new object[] { drRow["ItemCode"] }) == null)
                        {
                            myDsItemProfitMargin.Tables[NEWTABLENAME].ImportRow(drRow);
                        }
                    }
                }
            }
        }
        #endregion

        #region QueryMain
        /// <summary>
        /// Returns a SQL Server TOP prefix with a trailing space, ready to sit in front of a select
        /// list. When IsReportBuilder is true it is TOP 50 for ActionType.MainControl and TOP 20
        /// for any other action; otherwise it is an empty string, so no row limit applies.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.MainControl)
            {
                if (IsReportBuilder == true)
                {
                    return "TOP 50 ";
                }
                else
                {
                    return "";
                }
            }
            else
            {
                if (IsReportBuilder == true)
                {
                    return "TOP 20 ";
                }
                else
                {
                    return "";
                }
            }
        }

        protected virtual void QueryDebtorTable()
        {
        }
        /// <summary>
        /// Virtual query methods with empty bodies in this class. GetItemProfitMargin calls
        /// QueryMainControl and one of QueryMain through QueryMain4 by layout, and the steps after
        /// them need a Main table and an ItemProfit table in myDsItemProfitMargin, with ItemProfit
        /// rows ordered so equal keys sit together for the grouping loops.
        /// </summary>
        protected virtual void QueryMain()
        {
        }
        protected virtual void QueryMain2()
        {
        }
        protected virtual void QueryMain3()
        {
        }
        protected virtual void QueryMain4()
        {
        }
        protected virtual void QueryZeroDebtorCodeProvided()
        {
        }
        /// <summary>
        /// Runs before the layout-specific query on every inquiry; its body here does nothing.
        /// </summary>
        protected virtual void QueryMainControl()
        {
        }
        #endregion
    }
}
