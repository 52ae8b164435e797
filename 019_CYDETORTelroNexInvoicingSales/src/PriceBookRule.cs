/*
 * Chooses a unit price and discount for a sales line from the rules in the PriceBookRule table.
 * GetPriceBookRule selects active rules whose dates, minimum quantity and every dimension range or
 * single value admit the line. It scores each match by adding a registry-configured weight for
 * each dimension the rule restricts, keeps the top-scoring rules ordered by Priority and GEQty,
 * and lets a ResolveConflictEvent handler pick among leaders of equal priority. The winning price,
 * discount and rule number, plus the top and all matching rows, are written into the argument
 * object. PriceBookRuleHelper builds those arguments from debtor and item master data and shows
 * the matches in a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Utils;

using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class PriceBookRule
    {
        /// <summary>
        /// Assigned only in Create, so instances used for queries must come from there.
        /// </summary>
        private DBSetting myDBSetting = null;
        /// <summary>
        /// Null until Load is called; Save relies on it being loaded.
        /// </summary>
        private DataTable myPriceBookRuleTable = null;
        /// <summary>
        /// Weights are read from the registry once per instance, the first time a match needs
        /// scoring; later registry changes are not seen by that instance.
        /// </summary>
        private bool myHasWeightLoaded = false;

        public event ResolveConflictEventHandler ResolveConflictEvent;

        //Weight
        protected int myDocDateWeight;
        protected int myItemTypeWeight;
        protected int myItemGroupWeight;
        protected int myItemCodeWeight;
        protected int myUOMWeight;
        protected int myLocationWeight;
        protected int myProjNoWeight;
        protected int myDeptNoWeight;
        protected int mySalesAgentWeight;
        protected int myPriceCategoryWeight;
        protected int myDebtorTypeWeight;
        protected int myAreaCodeWeight;
        protected int myDebtorCodeWeight;
        protected int myCurrencyCodeWeight;
        protected int myDisplayTermWeight;
        protected int myQtyWeight;

        /// <summary>
        /// SQL Server is the only supported type; any other type throws ArgumentException.
        /// </summary>
        public static PriceBookRule Create(DBSetting dbSetting)
        {
            PriceBookRule result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new PriceBookRuleSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            result.myDBSetting = dbSetting;

            return result;
        }

        public DataTable PriceBookRuleTable
        {
            get
            {
                return this.myPriceBookRuleTable;
            }
        }

        public virtual DataTable Load()
        {
            return null;
        }

        public virtual void Save()
        {
        }

        public virtual bool GetPriceBookRule(PriceBookRuleArgs e)
        {
            return false;
        }

        protected void LoadWeight()
        {
            if (!this.myHasWeightLoaded)
            {
                this.InternalLoadWeight();
                this.myHasWeightLoaded = true;
            }
        }

        protected virtual void InternalLoadWeight()
        {

        }

        public class PriceBookRuleSQL : PriceBookRule
        {
            public override DataTable Load()
            {
                // Clearing and refilling the existing table keeps references from earlier Load
                // calls valid, so they see the reloaded rows.
                if (this.myPriceBookRuleTable == null)
                {
                    this.myPriceBookRuleTable = new DataTable();
                }
                else
                {
                    this.myPriceBookRuleTable.Clear();
                }

                this.myDBSetting.LoadDataTable(this.myPriceBookRuleTable, "SELECT * FROM PriceBookRule", false);

                return this.myPriceBookRuleTable;
            }

            public override void Save()
            {
                foreach (DataRow row in this.myPriceBookRuleTable.Rows)
                {
                    // Fields of a deleted DataRow can't be read without throwing, so deleted rows
                    // are skipped here and left for the save to remove.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    //allow item type to be all, UOM = ''
                    if (row["FromItemCode"] == DBNull.Value && 
                        row["ToItemCode"] == DBNull.Value && 
                        row["UOM"] != DBNull.Value && 
                        row["UOM"].ToString().Length == 0)
                    {
                        // Storing null instead of an empty UOM makes the rule match any UOM in
                        // GetPriceBookRule and adds no UOM weight.
                        row["UOM"] = DBNull.Value;
                    }
                }

                this.myDBSetting.SimpleSaveDataTable(this.myPriceBookRuleTable, "SELECT * FROM PriceBookRule");
            }

            protected override void InternalLoadWeight()
            {
                DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);

                // Each weight is read as an integer; scores in GetPriceBookRule are plain sums of
                // these values.
                this.myDocDateWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.DocDateWeight());
                this.myItemTypeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.ItemTypeWeight());
                this.myItemGroupWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.ItemGroupWeight());
                this.myItemCodeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.ItemCodeWeight());
                this.myUOMWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.UOMWeight());
                this.myLocationWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.LocationWeight());
                this.myProjNoWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.ProjNoWeight());
                this.myDeptNoWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.DeptNoWeight());
                this.mySalesAgentWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.SalesAgentWeight());
                this.myPriceCategoryWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.PriceCategoryWeight());
                this.myDebtorTypeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.DebtorTypeWeight());
                this.myAreaCodeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.AreaCodeWeight());
                this.myDebtorCodeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.DebtorCodeWeight());
                this.myCurrencyCodeWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.CurrencyCodeWeight());
                this.myDisplayTermWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.DisplayTermWeight());
                this.myQtyWeight = dbRegistry.GetInt32(new RegistryID.MultiDimensionalPriceBook.QtyWeight());
            }

            /// <summary>
            /// For a null or empty argument, only rules with both bounds null match, so a rule
            /// restricted on that dimension never applies to a line lacking that value. Otherwise
            /// each bound must be null or enclose the value, compared as strings. For example,
            /// ItemCode "B200" matches From "B000" To "B999", and also From null To "C". The name
            /// is pasted into both column and parameter names.
            /// </summary>
            private void BuildFromToSQL(StringBuilder sb, List<SqlParameter> paramList, string arg, string name)
            {
                if (arg == null || arg.Length == 0)
                {
                    sb.Append(string.Format("AND ((From{0} IS NULL) AND (To{0} IS NULL)) ", name));
                }
                else
                {
                    sb.Append(string.Format(" AND (((From{0} IS NULL) OR (From{0}<=@{0})) AND ((To{0} IS NULL) OR (To{0}>=@{0}))) ", name));
                    paramList.Add(new SqlParameter(string.Format("@{0}", name), arg));
                }
            }

            private void BuildSingleSQL(StringBuilder sb, List<SqlParameter> paramList, string arg, string name)
            {
                // Unlike the range form, only null counts as missing here. An empty string is sent
                // as a value and matches rules whose column is null or empty.
                if (arg == null)
                {
                    sb.Append(string.Format(" AND ({0} IS NULL) ", name));
                }
                else
                {
                    sb.Append(string.Format("AND (({0} IS NULL) OR ({0}=@{0})) ", name));
                    paramList.Add(new SqlParameter(string.Format("@{0}", name), arg));
                }
            }

            public override bool GetPriceBookRule(PriceBookRuleArgs e)
            {
                List<SqlParameter> paramList = new List<SqlParameter>();
                
                StringBuilder sb = new StringBuilder();

                // Base filter: the document date must fall in the rule's window, and the line
                // quantity must reach GEQty when GEQty is set. For example, GEQty 10 matches qty
                // 12 but not qty 8. A negative GEQty never matches, and only rules flagged 'T'
                // count.
                sb.Append("SELECT * FROM PriceBookRule " +
                          "WHERE ((FromDate IS NULL) OR (FromDate<=@DocDate)) " + 
                          "AND ((ToDate IS NULL) OR (ToDate>=@DocDate)) " +
                          "AND ((GEQty IS NULL) OR ((GEQty>=0) AND (GEQty<=@Qty))) " +
                          "AND (IsActive='T') ");

                paramList.Add(new SqlParameter("@DocDate", e.DocDate));
                paramList.Add(new SqlParameter("@Qty", e.Qty));
                // The fragments are appended in a fixed order after the base filter; each adds its
                // parameter only when it adds a comparison.
                BuildFromToSQL(sb, paramList, e.ItemType, "ItemType");
                BuildFromToSQL(sb, paramList, e.ItemGroup, "ItemGroup");
                BuildFromToSQL(sb, paramList, e.ItemCode, "ItemCode");
                BuildSingleSQL(sb, paramList, e.UOM, "UOM");
                BuildFromToSQL(sb, paramList, e.Location, "Location");
                BuildFromToSQL(sb, paramList, e.ProjNo, "ProjNo");
                BuildFromToSQL(sb, paramList, e.DeptNo, "DeptNo");
                BuildFromToSQL(sb, paramList, e.SalesAgent, "SalesAgent");
                BuildFromToSQL(sb, paramList, e.PriceCategory, "PriceCategory");
                BuildFromToSQL(sb, paramList, e.DebtorType, "DebtorType");
                BuildFromToSQL(sb, paramList, e.AreaCode, "AreaCode");
                BuildFromToSQL(sb, paramList, e.DebtorCode, "DebtorCode");
                BuildSingleSQL(sb, paramList, e.CurrencyCode, "CurrencyCode");
                BuildSingleSQL(sb, paramList, e.DisplayTerm, "DisplayTerm");

                DataTable dt = this.myDBSetting.GetDataTable(sb.ToString(), false, paramList.ToArray());
                // With no matching rule, false is returned and the argument object is left
                // unchanged.
                if (dt.Rows.Count == 0)
                {
                    return false;
                }

                // Weights are loaded only once a match actually needs scoring.
                this.LoadWeight();
                int maxWeight = 0;
                // Weight lives only in this query result, not in the stored rule table.
                dt.Columns.Add("Weight", typeof(int));
                // A score counts which dimensions are restricted, not how narrow the range is. For
                // example, with ItemCode 10, Qty 5 and DebtorCode 20, a rule on item range plus
                // GEQty scores 15. A rule on debtor range alone scores 20 and wins whatever their
                // priorities.
                foreach (DataRow row in dt.Rows)
                {
                    int weight = 0;

                    if (row["FromDate"] != DBNull.Value || row["ToDate"] != DBNull.Value)
                    {
                        weight += this.myDocDateWeight;
                    }

                    if (row["FromItemType"] != DBNull.Value || row["ToItemType"] != DBNull.Value)
                    {
                        weight += this.myItemTypeWeight;
                    }

                    if (row["FromItemGroup"] != DBNull.Value || row["ToItemGroup"] != DBNull.Value)
                    {
                        weight += this.myItemGroupWeight;
                    }

                    if (row["FromItemCode"] != DBNull.Value || row["ToItemCode"] != DBNull.Value)
                    {
                        weight += this.myItemCodeWeight;
                    }

                    if (row["UOM"] != DBNull.Value)
                    {
                        weight += this.myUOMWeight;
                    }

                    if (row["FromLocation"] != DBNull.Value || row["ToLocation"] != DBNull.Value)
                    {
                        weight += this.myLocationWeight;
                    }

                    if (row["FromProjNo"] != DBNull.Value || row["ToProjNo"] != DBNull.Value)
                    {
                        weight += this.myProjNoWeight;
                    }

                    if (row["FromDeptNo"] != DBNull.Value || row["ToDeptNo"] != DBNull.Value)
                    {
                        weight += this.myDeptNoWeight;
                    }

                    if (row["FromSalesAgent"] != DBNull.Value || row["ToSalesAgent"] != DBNull.Value)
                    {
                        weight += this.mySalesAgentWeight;
                    }

                    if (row["FromPriceCategory"] != DBNull.Value || row["ToPriceCategory"] != DBNull.Value)
                    {
                        weight += this.myPriceCategoryWeight;
                    }

                    if (row["FromDebtorType"] != DBNull.Value || row["ToDebtorType"] != DBNull.Value)
                    {
                        weight += this.myDebtorTypeWeight;
                    }

                    if (row["FromAreaCode"] != DBNull.Value || row["ToAreaCode"] != DBNull.Value)
                    {
                        weight += this.myAreaCodeWeight;
                    }

                    if (row["FromDebtorCode"] != DBNull.Value || row["ToDebtorCode"] != DBNull.Value)
                    {
                        weight += this.myDebtorCodeWeight;
                    }

                    if (row["CurrencyCode"] != DBNull.Value)
                    {
                        weight += this.myCurrencyCodeWeight;
                    }

                    if (row["DisplayTerm"] != DBNull.Value)
                    {
                        weight += this.myDisplayTermWeight;
                    }

                    if (row["GEQty"] != DBNull.Value)
                    {
                        weight += this.myQtyWeight;
                    }

                    row["Weight"] = weight;
                    if (weight > maxWeight)
                    {
                        maxWeight = weight;
                    }
                    row.EndEdit();
                }

                // Only rules with the top score survive, sorted by Priority and then GEQty
                // descending. Among equal scores, higher priority wins, then the higher minimum
                // quantity.
                DataRow[] rows = dt.Select(string.Format("Weight = {0}", maxWeight) ,"Priority DESC, GEQty DESC");
                // maxWeight starts at 0, so if every score is negative, no row equals it and the
                // lookup fails.
                if (rows.Length == 0)
                {
                    return false;
                }
                
                // The first sorted row wins unless the conflict handler below returns another.
                DataRow highestWeightRow = rows[0];

                //如果第1跟第2笔是冲突
                if (this.ResolveConflictEvent != null && rows.Length >= 2 &&
                    Convert.ToInt16(rows[0]["Priority"]) == Convert.ToInt16(rows[1]["Priority"]))
                {
                    //找出有几笔优先权一样
                    int localHighestPriority = Convert.ToInt16(rows[0]["Priority"]);
                    
                    // Equal-priority rows sit together at the front because of the Priority DESC
                    // sort, so counting from the third row gives their number. For example,
                    // priorities 5, 5, 5, 3 leave i at 3.
                    int i = 2;
                    while (i < rows.Length && Convert.ToInt16(rows[i]["Priority"]) == localHighestPriority)
                    {
                        ++i;
                    }

                    //把冲突的结果集传到自定义事件里解决
                    DataTable conflictDT = dt.Clone();
                    // Clone copies only the schema, including Weight, and the tied rows are
                    // imported as copies. A returned row may therefore belong to conflictDT rather
                    // than dt.
                    for (int j = 0; j < i; j++)
                    {
                        conflictDT.ImportRow(rows[j]);
                    }

                    // A null return keeps the first sorted row. With several subscribers, the
                    // delegate call yields the last handler's result.
                    DataRow resolvedRow = this.ResolveConflictEvent(this.myDBSetting, conflictDT);

                    if (resolvedRow != null)
                    {
                        highestWeightRow = resolvedRow;
                    }
                }

                // Price and discount are kept as raw column values, so a null column comes through
                // as DBNull.
                e.myUnitPrice = highestWeightRow["UnitPrice"];
                e.myDiscount = highestWeightRow["Discount"];
                e.myRuleNo = Convert.ToInt64(highestWeightRow["RuleNo"]);
                // This holds every top-score row, not just those tied on priority.
                e.myHighestWeightRows = rows;
                // Every matched rule, ordered by score, then priority, then minimum quantity.
                e.myAllMatchRuleRows = dt.Select(String.Empty, "Weight DESC, Priority DESC, GEQty DESC");
                return true;
            }

        }
    }

    public class PriceBookRuleHelper
    {
        /// <summary>
        /// Debtor and item fields are assigned only when the master row is found; otherwise those
        /// fields are not set here. A null master column becomes an empty string through ToString.
        /// BuildFromToSQL treats that as missing, but for CurrencyCode it is sent as a value.
        /// </summary>
        public static PriceBookRuleArgs GeneratePriceBookRuleArgs(DateTime docDate, string debtorCode, string displayTerm, string salesAgent, string itemCode, string uom, string location, string projNo, string deptNo, decimal qty, DBSetting dbSetting)
        {
            PriceBookRuleArgs args = new PriceBookRuleArgs();
            DataRow debtorRow = InvoicingHelper.GetDebtorRow(dbSetting, debtorCode);

            if (debtorRow != null)
            {
                args.DebtorCode = debtorCode;
                args.DebtorType = debtorRow["DebtorType"].ToString();
                args.CurrencyCode = debtorRow["CurrencyCode"].ToString();
                args.AreaCode = debtorRow["AreaCode"].ToString();
                args.PriceCategory = debtorRow["PriceCategory"].ToString();
            }

            args.DocDate = docDate;
            args.DisplayTerm = displayTerm;
            args.SalesAgent = salesAgent;

            DataRow itemRow = InvoicingHelper.GetItemRow(dbSetting, itemCode, true);
            if (itemRow != null)
            {
                args.ItemCode = itemCode;
                args.ItemType = itemRow["ItemType"].ToString();
                args.ItemGroup = itemRow["ItemGroup"].ToString();
            }

            args.Location = location;
            args.ProjNo = projNo;
            args.DeptNo = deptNo;
            args.Qty = qty;
            args.UOM = uom;
 
            return args;
        }

        /// <summary>
        /// The dialog opens even when no rule matches, and both tables are then null.
        /// </summary>
        public static void ShowSelectdPriceBookRule(DateTime docDate, string debtorCode, string displayTerm, string salesAgent, string itemCode, string uom, string location, string projNo, string deptNo, decimal qty, DBSetting dbSetting)
        {
            PriceBookRuleArgs args = GeneratePriceBookRuleArgs(docDate, debtorCode, displayTerm, salesAgent, itemCode, uom, location, projNo, deptNo, qty, dbSetting);

            if (args != null)
            {
                PriceBookRule priceBookRule = PriceBookRule.Create(dbSetting);
                DataTable dtAllMatchRule = null;
                DataTable dtHighestWeightRule = null;

                if (priceBookRule.GetPriceBookRule(args))
                {

                    // A true result means at least one row matched, so index 0 exists. Its table
                    // is the scored query result, giving an empty schema with Weight to import
                    // into.
                    dtAllMatchRule = args.AllMatchRuleRows[0].Table.Clone();
                    dtAllMatchRule = GeneratePriceBookRuleTable(dtAllMatchRule, args.AllMatchRuleRows);

                    dtHighestWeightRule = dtAllMatchRule.Clone();
                    dtHighestWeightRule = GeneratePriceBookRuleTable(dtHighestWeightRule, args.HighestWeightRows);
                }

                using (MultiDimensionalPriceBook.FormSelectedPriceBookRule form = new MultiDimensionalPriceBook.FormSelectedPriceBookRule(dbSetting, dtAllMatchRule, dtHighestWeightRule))
                {
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Blank item fields and quantity 0 mean only rules without item ranges match. Quantity 0
        /// admits rules whose GEQty is null or 0, and the empty UOM is sent as a value.
        /// </summary>
        public static void ShowSelectdPriceBookRule(DateTime docDate, string debtorCode, string displayTerm, string salesAgent, DBSetting dbSetting)
        {
            ShowSelectdPriceBookRule(docDate, debtorCode, displayTerm, salesAgent, "", "", "", "", "", 0, dbSetting);
        }

        private static DataTable GeneratePriceBookRuleTable(DataTable dt , DataRow[] drA)
        {
            // ImportRow copies each row into dt, keeping its values and row state; the same table
            // instance is returned.
            Array.ForEach(drA, dt.ImportRow);
            return dt;
        }

    }
}
