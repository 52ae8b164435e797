/*
 * Computes proposed new prices for item and UOM rows by applying a markup ratio and optional
 * rounding to a chosen base value, collects the proposals in result tables for review, and writes
 * the checked proposals back. Create picks the database-specific subclass and stores the setting
 * that later calls use. CheckAllAndUncheckAll loads the lookup tables and gives each a ToBeUpdate
 * flag. ProcessMain fills the item table, derives costs, rebuilds seven result tables and appends
 * proposal rows. SaveData copies the checked proposals into item, price-book, currency, location
 * and member price data and persists them through virtual save hooks.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// All working state lives in the protected DataTable fields below. Lookup tables carry the
    /// user's ToBeUpdate choices and MarkupRatio values, and result tables hold the proposals that
    /// ProcessMain builds. SaveData reads the result tables, so ProcessMain has to run first on the
    /// same instance. The lookup tables must already have their ToBeUpdate column, added by
    /// CheckAllAndUncheckAll, before either of them runs.
    /// </summary>
    public class GlobalPriceChange
    {
        /// <summary>
        /// Assigned by Create right after the subclass is built. It is used for the raw table loads
        /// in the currency, location and member paths, for both item price loads, for the
        /// up-to-date costing object and for the module, POS and schema checks in SaveData.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;

        /******************** Checklist ********************/
        protected DataTable myItemTable;
        /// <summary>
        /// Lookup tables for item groups and item types. Their rows carry a ToBeUpdate flag added
        /// by AddNewColumn* and a MarkupRatio that GetMarkupRatio reads when ByItemGroup or
        /// ByItemType is set. A row counts only while its flag reads as "True".
        /// </summary>
        protected DataTable myItemGroupTable;
        protected DataTable myItemTypeTable;

        /// <summary>
        /// Holds one row per item and UOM, and every Select in this class keys it on ItemCode plus
        /// UOM. The code reads Cost, RealCost, Price, Price2, the min and max sale and purchase
        /// prices, Description, TaxType, PurchaseTaxType, ItemType and ItemGroup from it.
        /// UpToDateCost adds the UTDCost column, and DataforStandardPrice writes accepted new
        /// prices back into it.
        /// </summary>
        protected DataTable myGlobalPriceChangeTable;

        /// <summary>
        /// Target list for price-book proposals, with one row per PriceCategory. GetPriceBook walks
        /// it once per item row, and GetPriceBookMarkupRatio searches it for the category's
        /// MarkupRatio when ByPriceBook is set.
        /// </summary>
        protected DataTable myPriceCategoryTable;
        /// <summary>
        /// Debtor targets keyed by AccNo. GetCustomerPrice walks this list per item, and
        /// GetCustomerPriceMarkupRatio reads MarkupRatio from the first checked row with a matching
        /// AccNo.
        /// </summary>
        protected DataTable myDebtorTable;
        /// <summary>
        /// Creditor targets, also keyed by AccNo. They are walked by GetSupplierPrice and searched
        /// by GetSupplierPriceMarkupRatio in the same way as the debtor list.
        /// </summary>
        protected DataTable myCreditorTable;
        /// <summary>
        /// Currency targets keyed by CurrencyCode. GetCurrencyPrice walks them and
        /// GetCurrencyPriceMarkupRatio searches them.
        /// </summary>
        protected DataTable myCurrencyTable;
        /// <summary>
        /// Location targets keyed by Location. GetLocationPrice walks them and
        /// GetLocationPriceMarkupRatio searches them.
        /// </summary>
        protected DataTable myLocationTable;
        /// <summary>
        /// Member targets keyed by MemberNo. GetMemberPrice walks them and
        /// GetMemberPriceMarkupRatio searches them.
        /// </summary>
        protected DataTable myMemberTable;

        /// <summary>
        /// The getter returns the field's own table, not a copy, so ToBeUpdate and MarkupRatio
        /// edits made through it are exactly what GetMarkupRatio reads later. The setter replaces
        /// the reference that the whole class uses.
        /// </summary>
        public DataTable ItemTable
        {
            get { return myItemTable; }
            set { myItemTable = value; }
        }

        public DataTable ItemGroupTable
        {
            get { return myItemGroupTable; }
            set { myItemGroupTable = value; }
        }

        public DataTable ItemTypeTable
        {
            get { return myItemTypeTable; }
            set { myItemTypeTable = value; }
        }

        /// <summary>
        /// DataforStandardPrice finds its destination rows in this table by ItemCode and UOM.
        /// Assigning a different table between ProcessMain and SaveData therefore changes which
        /// rows receive the accepted prices.
        /// </summary>
        public DataTable GlobalPriceChangeTable
        {
            get { return myGlobalPriceChangeTable; }
            set { myGlobalPriceChangeTable = value; }
        }

        public DataTable PriceCategoryTable
        {
            get { return myPriceCategoryTable; }
            set { myPriceCategoryTable = value; }
        }

        public DataTable DebtorTable
        {
            get { return myDebtorTable; }
            set { myDebtorTable = value; }
        }

        public DataTable CreditorTable
        {
            get { return myCreditorTable; }
            set { myCreditorTable = value; }
        }

        public DataTable CurrencyTable
        {
            get { return myCurrencyTable; }
            set { myCurrencyTable = value; }
        }

        public DataTable LocationTable
        {
            get { return myLocationTable; }
            set { myLocationTable = value; }
        }

        public DataTable MemberTable
        {
            get { return myMemberTable; }
            set { myMemberTable = value; }
        }

        /// <summary>
        /// These are the result tables. CreateStandardPrice and its siblings rebuild each one
        /// inside ProcessMain, the Update* methods append proposal rows, and the Datafor* methods
        /// read back only rows whose ToBeUpdate is true.
        /// </summary>
        protected DataTable myUpdateGlobalPriceChangeTable;
        protected DataTable myUpdatePriceCategoryTable;
        protected DataTable myUpdateDebtorTable;
        protected DataTable myUpdateCreditorTable;
        protected DataTable myUpdateCurrencyTable;
        protected DataTable myUpdateLocationTable;
        protected DataTable myUpdateMemberTable;

        /// <summary>
        /// Exposes the standard-price proposals. Their ToBeUpdate column defaults to false, so
        /// DataforStandardPrice applies nothing from a row until a caller checks it, for example
        /// through CheckAllforUpdateStandardPrice.
        /// </summary>
        public DataTable UpdateGlobalPriceChangeTable
        {
            get { return myUpdateGlobalPriceChangeTable; }
            set { myUpdateGlobalPriceChangeTable = value; }
        }

        public DataTable UpdatePriceCategoryTable
        {
            get { return myUpdatePriceCategoryTable; }
            set { myUpdatePriceCategoryTable = value; }
        }

        public DataTable UpdateDebtorTable
        {
            get { return myUpdateDebtorTable; }
            set { myUpdateDebtorTable = value; }
        }

        public DataTable UpdateCreditorTable
        {
            get { return myUpdateCreditorTable; }
            set { myUpdateCreditorTable = value; }
        }

        public DataTable UpdateCurrencyTable
        {
            get { return myUpdateCurrencyTable; }
            set { myUpdateCurrencyTable = value; }
        }

        public DataTable UpdateLocationTable
        {
            get { return myUpdateLocationTable; }
            set { myUpdateLocationTable = value; }
        }

        public DataTable UpdateMemberTable
        {
            get { return myUpdateMemberTable; }
            set { myUpdateMemberTable = value; }
        }

        /// <summary>
        /// The constructor is protected, so code outside the class hierarchy gets an instance only
        /// through Create, which also attaches the database setting.
        /// </summary>
        protected GlobalPriceChange()
        {
        }

        /******************** Static Methods ********************/

        /// <summary>
        /// Create the Global Price Change object for the server type of the database
        /// </summary>
        /// <param name="dbSetting">Database setting</param>
        /// <returns></returns>
        public static GlobalPriceChange Create(CYDETOR.Data.DBSetting dbSetting)
        {
            // Only DBServerType.SQL2000 maps to a concrete subclass. Every other server type goes
            // to ThrowServerTypeNotSupportedException before myDBSetting is assigned.
            GlobalPriceChange globalPriceChange = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                globalPriceChange = new GlobalPriceChangeSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The setting is attached after construction because the constructor takes no
            // arguments. No other member of this class assigns myDBSetting.
            globalPriceChange.myDBSetting = dbSetting;
            return globalPriceChange;
        }

        /******************** Public Methods ********************/

        /// <summary>
        /// Calculation of Global Price Change will begin, which is retrieving ItemTable , ItemGroupTable and ItemTypeTable
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        public void ProcessMain(GlobalPriceChangeFormCriteria myCriteria)
        {
            //Query Data
            QueryGlobalPriceChange(myCriteria);
            // QueryGlobalPriceChange, called just above, must fill myGlobalPriceChangeTable before
            // this line because UpToDateCost adds and fills UTDCost on its rows. That column has
            // to exist before the row loop, since GetUpToDateCost and GetValueFromItemUOM read it
            // when up-to-date cost is a basis.
            UpToDateCost(myCriteria); //Call Global Price Change - Up-To-Date Cost

            // All item price rows are loaded once, with empty filter strings and false flags, and
            // shared by the price-book, customer and supplier steps for every item row. This
            // snapshot only feeds the preview; SaveData loads its own copy before writing.
            ItemPriceEntities itemPriceEntities = ItemPriceDataAccess.Create(myDBSetting).LoadItemPrice("", "", "", "", "", false, false, false, false);

            //Create Datatable
            CreateStandardPrice();
            // Each Create call builds a fresh, empty result table, so proposals from an earlier
            // ProcessMain run are dropped rather than accumulated. The calls must come before the
            // loop because the Update* methods call NewRow on these tables.
            CreatePriceCategory();
            CreateDebtor();
            CreateCreditor();
            CreateCurrency();
            CreateLocation();
            CreateMember();

            //Row in Datatable
            foreach (DataRow row in myGlobalPriceChangeTable.Rows)
            {
                // Each enabled basis runs its own calculation. With both CalculateOnStandardCost
                // and CalculateOnRealCost set, for example, one item and UOM gets two rows in the
                // standard result table, one based on Cost and one on RealCost.
                if (myCriteria.ShowStandardItemPrice)
                {
                    if (myCriteria.CalculateOnStandardCost) 
                    {
                        GetStandardCost(row, myCriteria); //Call Global Price Change - Standard Cost
                    }
                    if (myCriteria.CalculateOnRealCost)
                    {
                        GetRealCost(row, myCriteria); //Call Global Price Change - Real Cost
                    }
                    if (myCriteria.CalculateOnUpToDateCost)
                    {
                        GetUpToDateCost(row, myCriteria); //Call Global Price Change - Up-To-Date Cost
                    }
                    if (myCriteria.CalculateOnPrice)
                    {
                        GetStandardSellingPrice(row, myCriteria); //Call Global Price Change - Standard Selling Price
                    }
                }
                

                // The Show blocks are independent of one another and of the standard block, so any
                // combination of price kinds can be proposed in one pass over the item rows.
                if (myCriteria.ShowPriceBook)
                {
                    GetPriceBook(row, myCriteria, itemPriceEntities); //Call Global Price Change - Price Book
                }

                if (myCriteria.ShowCustomerPrice)
                {
                    GetCustomerPrice(row, myCriteria, itemPriceEntities); //Call Global Price Change - Customer Price
                }

                if (myCriteria.ShowSupplierPrice)
                {
                    GetSupplierPrice(row, myCriteria, itemPriceEntities); //Call Global Price Change - Supplier Price
                }

                if (myCriteria.ShowCurrencyPrice)
                {
                    // The currency, location and member steps take no item price snapshot. Each
                    // call reloads its whole price table from the database, which means one query
                    // per item row for every enabled kind.
                    GetCurrencyPrice(row, myCriteria); //Call Global Price Change - Currency Price
                }

                if (myCriteria.ShowLocationPrice)
                {
                    GetLocationPrice(row, myCriteria); //Call Global Price Change - Location Price
                }

                if (myCriteria.ShowMemberPrice)
                {
                    GetMemberPrice(row, myCriteria); //Call Global Price Change - Member Price
                }
            }
        }

       /// <summary>
       /// Get the description of the selected rounding option
       /// </summary>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private string GetRoundingString(GlobalPriceChangeFormCriteria myCriteria)
        {
            // The returned text only fills the Rounding column of the result rows and never
            // affects a computed value. Example: RoundUpto with Cents 5 gives "Round Up to 5".
            if (myCriteria.Rounding == Roundings.StandardRounding)
            {
                return "Standard Rounding";
            }
            if (myCriteria.Rounding == Roundings.RoundUpto)
            {
                return "Round Up to " + myCriteria.Cents.ToString();
            }

            if (myCriteria.Rounding == Roundings.RoundDownto)
            {
                return "Round Down to " + myCriteria.Cents.ToString();
            }
            // Any other rounding value yields an empty label.
            return "";
        }

        /// <summary>
        /// Output the Up-To-Date-Cost in datatable
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void UpToDateCost(GlobalPriceChangeFormCriteria myCriteria)
        {
            // Returns at once unless up-to-date cost is a chosen basis, which leaves the UTDCost
            // column absent. GetUpToDateCost is called only under the same flag, and
            // GetValueFromItemUOM checks the flag before reading UTDCost.
            if (!myCriteria.CalculateOnUpToDateCost)
            {
                return;
            }

            // The Contains check lets ProcessMain run again on the same table without a
            // duplicate-column error. Columns.Add with only a name creates a string column, so the
            // decimal average is stored in it as text.
            if (!myGlobalPriceChangeTable.Columns.Contains("UTDCost"))
            {
                myGlobalPriceChangeTable.Columns.Add("UTDCost");
            }

            // One costing object is created per run and then queried once per item row with that
            // row's item code and UOM.
            UTDCosting utdCosting = UTDCosting.Create(myDBSetting);

            foreach(DataRow row in myGlobalPriceChangeTable.Rows)
            {
                DataTable utdTable = utdCosting.GetUTDCost(row["ItemCode"].ToString(), row["UOM"].ToString());

                // Items without cost lines are skipped and keep UTDCost unset.
                if (utdTable == null || utdTable.Rows.Count == 0)
                {
                    continue;
                }

                decimal 
                    totalCost = 0,
                    totalQty = 0;

                // The result is a quantity-weighted average cost. Example: lines (cost 2, qty 10)
                // and (cost 3, qty 30) give totalCost 20 + 90 = 110 and totalQty 40, so UTDCost is
                // 110 / 40 = 2.75.
                foreach(DataRow r in utdTable.Rows)
                {
                    totalCost += CYDETOR.Data.Convert.ToDecimal(r["cost"]) * CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                    totalQty += CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                }

                // If the quantities sum to zero, for instance when positive and negative lines
                // cancel, the division is skipped and UTDCost stays unset.
                if (totalQty != 0)
                {
                    row["UTDCost"] = totalCost / totalQty;
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed standard cost in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetStandardCost(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Standard cost, the Cost column, is the base for this proposal. The ratio comes from
            // GetMarkupRatio's rules for the row's item code, item group or item type.
            decimal costBeforeCalculate = CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
            decimal markupRatio = GetMarkupRatio(row["ItemCode"].ToString(), row["ItemType"].ToString(), row["ItemGroup"].ToString(), myCriteria); 
            decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, markupRatio, myCriteria);

            // valueAfterCalculate1 becomes the rounded, non-negative new price, while
            // valueAfterCalculate2 keeps the raw result for the ValueBeforeRound column, so the
            // grid can show both figures.
            decimal valueAfterCalculate1 = valueAfterCalculate;

            decimal valueAfterCalculate2 = valueAfterCalculate1;

            // Rounding happens only when Cents is above zero, so Cents 0 leaves the value
            // unrounded even under StandardRounding. Example: 12.345 with Cents 5 and RoundDownto
            // gives a remainder of 0.045 and becomes 12.30; with Cents 0 it stays 12.345.
            if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
            {
                valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
            }

            // A negative result, possible with Subtract or a negative ratio, is clamped to zero
            // for the new price only. ValueBeforeRound still records the negative figure.
            if (valueAfterCalculate1 < 0)
            {
                valueAfterCalculate1 = 0;
            }

            // OldPrice shows the current value of whichever field is being updated, as chosen by
            // GetPrice, so the grid compares like with like.
            decimal price = GetPrice(row, myCriteria);

            // BasedPrice records the cost the markup was applied to. Each call appends one row;
            // nothing here merges rows with proposals made from other bases.
            UpdateStandardPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), row["Description"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), price, CYDETOR.Data.Convert.ToDecimal(row["Cost"]), markupRatio, GetRoundingString(myCriteria), valueAfterCalculate1, valueAfterCalculate2);
        }

        /// <summary>
        /// Get the Price from the datatable for each update standard price by the user
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private static decimal GetPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // The Update flags are tested in a fixed order and the first true one wins; with none
            // set, the result is 0. DataforStandardPrice uses the same order to pick the column
            // that receives NewPrice, so the old and new values refer to the same field.
            decimal price = 0;
            if (myCriteria.UpdateStandardPrice)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["Price"]);
            }
            else if (myCriteria.UpdateStandardPrice2)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["Price2"]);
            }
            else if (myCriteria.UpdateMinSalePrice)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["MinSalePrice"]);
            }
            else if (myCriteria.UpdateMaxSalePrice)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["MaxSalePrice"]);
            }
            else if (myCriteria.UpdateMinPurchasePrice)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["MinPurchasePrice"]);
            }
            else if (myCriteria.UpdateMaxPurchasePrice)
            {
                price = CYDETOR.Data.Convert.ToDecimal(row["MaxPurchasePrice"]);
            }
            return price;
        }

        /// <summary>
        ///Output and display the value of calculation after changed real cost in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>

        private void GetRealCost(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Works the same way as GetStandardCost but takes RealCost as both the markup input
            // and the BasedPrice shown in the result row.
            decimal costBeforeCalculate = CYDETOR.Data.Convert.ToDecimal(row["RealCost"]);
            decimal markupRatio = GetMarkupRatio(row["ItemCode"].ToString(), row["ItemType"].ToString(), row["ItemGroup"].ToString(), myCriteria);
            decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, markupRatio, myCriteria);

            decimal valueAfterCalculate1 = valueAfterCalculate;

            decimal valueAfterCalculate2 = valueAfterCalculate1;

            // The same Cents gate applies here. Example with RoundUpto and Cents 10: 7.23 has a
            // remainder of 0.03 over the 0.10 step, so it becomes 7.20 + 0.10 = 7.30.
            if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
            {
                valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
            }

            if (valueAfterCalculate1 < 0)
            {
                valueAfterCalculate1 = 0;
            }

            decimal price = GetPrice(row, myCriteria);

            UpdateStandardPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), row["Description"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), price, CYDETOR.Data.Convert.ToDecimal(row["RealCost"]), markupRatio, GetRoundingString(myCriteria), valueAfterCalculate1, valueAfterCalculate2);
        }

        /// <summary>
        /// Output and display the value of calculation after changed up-to-date cost in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetUpToDateCost(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Reads UTDCost, which UpToDateCost filled earlier in ProcessMain. For items skipped
            // there, because they had no cost lines or a zero quantity total, the cell is unset.
            decimal costBeforeCalculate = CYDETOR.Data.Convert.ToDecimal(row["UTDCost"]);
            decimal markupRatio = GetMarkupRatio(row["ItemCode"].ToString(), row["ItemType"].ToString(), row["ItemGroup"].ToString(), myCriteria);
            decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, markupRatio, myCriteria);

            decimal valueAfterCalculate1 = valueAfterCalculate;

            decimal valueAfterCalculate2 = valueAfterCalculate1;

            if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
            {
                valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
            }

            if (valueAfterCalculate1 < 0)
            {
                valueAfterCalculate1 = 0;
            }

            decimal price = GetPrice(row, myCriteria);

            UpdateStandardPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), row["Description"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), price, CYDETOR.Data.Convert.ToDecimal(row["UTDCost"]), markupRatio, GetRoundingString(myCriteria), valueAfterCalculate1, valueAfterCalculate2);
        }

        /// <summary>
        /// Output and display the value of calculation after changed std selling price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetStandardSellingPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // The base here is the current value of the field being updated, so the markup applies
            // to the price itself, and the same figure is passed as both OldPrice and BasedPrice.
            // Example: Price 20 with Multiply and ratio 1.1 gives a NewPrice of 22.
            decimal costBeforeCalculate = GetPrice(row, myCriteria);
            decimal markupRatio = GetMarkupRatio(row["ItemCode"].ToString(), row["ItemType"].ToString(), row["ItemGroup"].ToString(), myCriteria);
            decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, markupRatio, myCriteria);

            decimal valueAfterCalculate1 = valueAfterCalculate;

            decimal valueAfterCalculate2 = valueAfterCalculate1;

            if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
            {
                valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
            }

            // The negative clamp applies here as in the cost-based paths; ValueBeforeRound keeps
            // the unclamped figure.
            if (valueAfterCalculate1 < 0)
            {
                valueAfterCalculate1 = 0;
            }

            UpdateStandardPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), row["Description"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), costBeforeCalculate, costBeforeCalculate, markupRatio, GetRoundingString(myCriteria), valueAfterCalculate1, valueAfterCalculate2);
        }

        /// <summary>
        /// Output and display the value of calculation after changed all price book in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <param name="itemPriceEntities"></param>
        private void GetPriceBook(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // The base value comes from GetValueFromItemUOM, which follows its own basis priority.
            // It is computed once per item row and reused for every category in the loop.
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myPriceCategoryTable.Rows) //For all Price Category rows
            {
                // With ByPriceBook set, only checked categories are processed. Without it every
                // category is processed, and the ratio then comes from the same-percentage value
                // or is 0, which leaves values unchanged.
                if (myCriteria.ByPriceBook)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal pricebookmarkupRatio = GetPriceBookMarkupRatio(r["PriceCategory"].ToString(), myCriteria);
                // Each key value goes through StringHelper.ToSingleQuoteString before being placed
                // inside the quoted literal of the Select expression. Only the first match,
                // priceBook[0], is used by the branches below.
                DataRow[] priceBook = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND PriceCategory = '" + StringHelper.ToSingleQuoteString(r["PriceCategory"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Price Book
                if (priceBook == null || priceBook.Length == 0)
                {
                    // A missing price-book entry gets a proposal only when ShowNewPriceBook is
                    // set. The proposal is a fixed-price row with OldFixedPrice 0, the marked-up
                    // base as NewFixedPrice and null for every tier price; unlike the standard
                    // path, no clamp at zero is applied.
                    if (myCriteria.ShowNewPriceBook)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdatePriceBook(row["ItemCode"].ToString(), row["UOM"].ToString(), r["PriceCategory"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, pricebookmarkupRatio, GetRoundingString(myCriteria));
                    }
                    // The continue is needed because every later branch indexes priceBook[0],
                    // which does not exist here.
                    continue;
                }

                // An entry marked UseFixedPrice "T" with a FixedPrice of 0 is treated like a new
                // entry. Its fixed price is recalculated from the item's base value, and its
                // Price1 to Price4 are left out of the proposal as nulls.
                if (priceBook[0]["UseFixedPrice"].ToString() == "T" && CYDETOR.Data.Convert.ToDecimal(priceBook[0]["FixedPrice"]) == 0)
                {
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdatePriceBook(row["ItemCode"].ToString(), row["UOM"].ToString(), r["PriceCategory"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, pricebookmarkupRatio, GetRoundingString(myCriteria));
                    continue;
                }

                // With CalculateOnPrice, each stored field is marked up from its own current
                // value, so the fixed price and all four tiers move by the same rule. Example:
                // FixedPrice 10 and Price1 8 with Add and ratio 2 become 12 and 10.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal fixedPrice = CYDETOR.Data.Convert.ToDecimal(priceBook[0]["FixedPrice"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(fixedPrice, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // Each tier price goes through the same calculate-then-round step as the fixed
                    // price, using the same ratio and Cents. No clamp at zero is applied in this
                    // path.
                    decimal price1 = CYDETOR.Data.Convert.ToDecimal(priceBook[0]["Price1"]);
                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(price1, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price2 = CYDETOR.Data.Convert.ToDecimal(priceBook[0]["Price2"]);
                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(price2, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price3 = CYDETOR.Data.Convert.ToDecimal(priceBook[0]["Price3"]);
                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(price3, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price4 = CYDETOR.Data.Convert.ToDecimal(priceBook[0]["Price4"]);
                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(price4, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    // The proposal keeps the stored UseFixedPrice flag, converted by
                    // TextToBoolean, and the stored old values beside the new ones. ItemCode and
                    // UOM are taken from the matched entry rather than from the item row.
                    UpdatePriceBook(priceBook[0]["ItemCode"].ToString(), priceBook[0]["UOM"].ToString(), r["PriceCategory"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(priceBook[0]["UseFixedPrice"]), priceBook[0]["FixedPrice"], valueAfterCalculate1, priceBook[0]["Price1"], valueAfterCalculate4, priceBook[0]["Price2"], valueAfterCalculate7, priceBook[0]["Price3"], valueAfterCalculate10, priceBook[0]["Price4"], valueAfterCalculate13, pricebookmarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Without CalculateOnPrice, all five new values start from the same base
                    // value, so the fixed price and Price1 to Price4 end up with one common
                    // figure.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(costBeforeCalculate, pricebookmarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // A field that is null in the stored entry gets 0 as its proposed value;
                    // filled fields get the common figure. Example: FixedPrice 5, Price1 null,
                    // base 10 and Multiply 1.5 give NewFixedPrice 15 and NewPrice1 0.
                    UpdatePriceBook(priceBook[0]["ItemCode"].ToString(), priceBook[0]["UOM"].ToString(), r["PriceCategory"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(priceBook[0]["UseFixedPrice"]), priceBook[0]["FixedPrice"], priceBook[0]["FixedPrice"] == DBNull.Value ? 0 : valueAfterCalculate1, priceBook[0]["Price1"], priceBook[0]["Price1"] == DBNull.Value ? 0 : valueAfterCalculate4, priceBook[0]["Price2"], priceBook[0]["Price2"] == DBNull.Value ? 0 : valueAfterCalculate7, priceBook[0]["Price3"], priceBook[0]["Price3"] == DBNull.Value ? 0 : valueAfterCalculate10, priceBook[0]["Price4"], priceBook[0]["Price4"] == DBNull.Value ? 0 : valueAfterCalculate13, pricebookmarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed all Customer Price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <param name="itemPriceEntities"></param>
        private void GetCustomerPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // Follows the same flow as GetPriceBook with debtor rows as targets. The filter keys
            // on AccNo instead of PriceCategory, ByCustomerPrice limits the loop to checked
            // debtors, and ShowNewCustomerPrice decides whether missing entries get proposals.
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myDebtorTable.Rows) //For all Customer rows
            {
                if (myCriteria.ByCustomerPrice)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal customerpricemarkupRatio = GetCustomerPriceMarkupRatio(r["AccNo"].ToString(), myCriteria);
                // Matches item code, account number and UOM in the shared item price snapshot;
                // only the first matching row is used.
                DataRow[] customerPrice = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND AccNo = '" + StringHelper.ToSingleQuoteString(r["AccNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Customer Price
                if (customerPrice == null || customerPrice.Length == 0)
                {
                    // A new customer price is proposed as a fixed price built from the item's base
                    // value, with OldFixedPrice 0 and null tier prices.
                    if (myCriteria.ShowNewCustomerPrice)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdateCustomerPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, customerpricemarkupRatio, GetRoundingString(myCriteria));
                    }
                    continue;
                }

                // As in the price book, a "T" entry with a zero fixed price is recalculated from
                // the base value and its tier prices are dropped from the proposal.
                if (customerPrice[0]["UseFixedPrice"].ToString() == "T" && CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["FixedPrice"]) == 0)
                {
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdateCustomerPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, customerpricemarkupRatio, GetRoundingString(myCriteria));
                    continue;
                }

                // Each stored field is marked up from its own value. Example: Price2 40 with
                // Divide and ratio 0.8 becomes 50, then rounding applies if Cents is positive.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal fixedPrice = CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["FixedPrice"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(fixedPrice, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price1 = CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["Price1"]);
                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(price1, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price2 = CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["Price2"]);
                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(price2, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price3 = CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["Price3"]);
                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(price3, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price4 = CYDETOR.Data.Convert.ToDecimal(customerPrice[0]["Price4"]);
                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(price4, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    UpdateCustomerPrice(customerPrice[0]["ItemCode"].ToString(), customerPrice[0]["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(customerPrice[0]["UseFixedPrice"]), customerPrice[0]["FixedPrice"], valueAfterCalculate1, customerPrice[0]["Price1"], valueAfterCalculate4, customerPrice[0]["Price2"], valueAfterCalculate7, customerPrice[0]["Price3"], valueAfterCalculate10, customerPrice[0]["Price4"], valueAfterCalculate13, customerpricemarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Without CalculateOnPrice, every field starts from the item's base value.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(costBeforeCalculate, customerpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // Null stored fields are proposed as 0; non-null fields get the marked-up base
                    // value.
                    UpdateCustomerPrice(customerPrice[0]["ItemCode"].ToString(), customerPrice[0]["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(customerPrice[0]["UseFixedPrice"]), customerPrice[0]["FixedPrice"], customerPrice[0]["FixedPrice"] == DBNull.Value ? 0 : valueAfterCalculate1, customerPrice[0]["Price1"], customerPrice[0]["Price1"] == DBNull.Value ? 0 : valueAfterCalculate4, customerPrice[0]["Price2"], customerPrice[0]["Price2"] == DBNull.Value ? 0 : valueAfterCalculate7, customerPrice[0]["Price3"], customerPrice[0]["Price3"] == DBNull.Value ? 0 : valueAfterCalculate10, customerPrice[0]["Price4"], customerPrice[0]["Price4"] == DBNull.Value ? 0 : valueAfterCalculate13, customerpricemarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed all Supplier Price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <param name="itemPriceEntities"></param>
        private void GetSupplierPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // Same flow as GetCustomerPrice over creditor rows. The AccNo filter runs against the
            // same item price snapshot, and BySupplierPrice and ShowNewSupplierPrice take the
            // place of the customer flags.
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myCreditorTable.Rows) //For all Supplier rows
            {
                if (myCriteria.BySupplierPrice)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal supplierpricemarkupRatio = GetSupplierPriceMarkupRatio(r["AccNo"].ToString(), myCriteria);
                // The key is item code, AccNo and UOM, and only the first match is used.
                DataRow[] supplierPrice = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND AccNo = '" + StringHelper.ToSingleQuoteString(r["AccNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Supplier Price
                if (supplierPrice == null || supplierPrice.Length == 0)
                {
                    // A missing supplier price is proposed as a fixed price only when
                    // ShowNewSupplierPrice is set; otherwise the creditor is skipped.
                    if (myCriteria.ShowNewSupplierPrice)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdateSupplierPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, supplierpricemarkupRatio, GetRoundingString(myCriteria));
                    }
                    continue;
                }

                // A "T" entry with a zero fixed price is rebuilt from the base value, the same as
                // a new entry.
                if (supplierPrice[0]["UseFixedPrice"].ToString() == "T" && CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["FixedPrice"]) == 0)
                {
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdateSupplierPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, supplierpricemarkupRatio, GetRoundingString(myCriteria));
                    continue;
                }

                // Each stored field is marked up from its own value. Example: FixedPrice 9.99 with
                // Add and ratio 0.5 gives 10.49, and with RoundUpto and Cents 5 that becomes
                // 10.50.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal fixedPrice = CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["FixedPrice"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(fixedPrice, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price1 = CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["Price1"]);
                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(price1, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price2 = CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["Price2"]);
                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(price2, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price3 = CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["Price3"]);
                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(price3, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price4 = CYDETOR.Data.Convert.ToDecimal(supplierPrice[0]["Price4"]);
                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(price4, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    UpdateSupplierPrice(supplierPrice[0]["ItemCode"].ToString(), supplierPrice[0]["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(supplierPrice[0]["UseFixedPrice"]), supplierPrice[0]["FixedPrice"], valueAfterCalculate1, supplierPrice[0]["Price1"], valueAfterCalculate4, supplierPrice[0]["Price2"], valueAfterCalculate7, supplierPrice[0]["Price3"], valueAfterCalculate10, supplierPrice[0]["Price4"], valueAfterCalculate13, supplierpricemarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Without CalculateOnPrice, all five values derive from the same base value.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(costBeforeCalculate, supplierpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // Null stored fields are proposed as 0, and filled fields receive the common
                    // marked-up base value.
                    UpdateSupplierPrice(supplierPrice[0]["ItemCode"].ToString(), supplierPrice[0]["UOM"].ToString(), r["AccNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(supplierPrice[0]["UseFixedPrice"]), supplierPrice[0]["FixedPrice"], supplierPrice[0]["FixedPrice"] == DBNull.Value ? 0 : valueAfterCalculate1, supplierPrice[0]["Price1"], supplierPrice[0]["Price1"] == DBNull.Value ? 0 : valueAfterCalculate4, supplierPrice[0]["Price2"], supplierPrice[0]["Price2"] == DBNull.Value ? 0 : valueAfterCalculate7, supplierPrice[0]["Price3"], supplierPrice[0]["Price3"] == DBNull.Value ? 0 : valueAfterCalculate10, supplierPrice[0]["Price4"], supplierPrice[0]["Price4"] == DBNull.Value ? 0 : valueAfterCalculate13, supplierpricemarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed all Currency Price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetCurrencyPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // The whole ItemCurrencyPrice table is loaded on every call, that is once per item
            // row; the filter below then picks this item's price for each currency.
            DataTable currencyPriceTable = myDBSetting.GetDataTable("SELECT * FROM ItemCurrencyPrice", false);
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myCurrencyTable.Rows) //For all Currency rows
            {
                if (myCriteria.ByCurrencyPrice)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal currencypricemarkupRatio = GetCurrencyPriceMarkupRatio(r["CurrencyCode"].ToString(), myCriteria);
                // The key is ItemCode, CurrencyCode and UOM, and only the first match is used.
                DataRow[] currencyPrice = currencyPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND CurrencyCode = '" + StringHelper.ToSingleQuoteString(r["CurrencyCode"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Currency Price
                if (currencyPrice == null || currencyPrice.Length == 0)
                {
                    // A missing currency price gets a single-price proposal, with OldPrice 0 and
                    // the marked-up base value, only when ShowNewCurrencyPrice is set.
                    if (myCriteria.ShowNewCurrencyPrice)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, currencypricemarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdateCurrencyPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["CurrencyCode"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), 0, valueAfterCalculate1, currencypricemarkupRatio, GetRoundingString(myCriteria));
                    }
                    continue;
                }

                // Currency prices have one Price field and no fixed-price flag, so there is no
                // zero-fixed-price branch. With CalculateOnPrice the stored Price is marked up
                // directly.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal price = CYDETOR.Data.Convert.ToDecimal(currencyPrice[0]["Price"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(price, currencypricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdateCurrencyPrice(currencyPrice[0]["ItemCode"].ToString(), currencyPrice[0]["UOM"].ToString(), r["CurrencyCode"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), currencyPrice[0]["Price"], valueAfterCalculate1, currencypricemarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Otherwise the item's base value is marked up in place of the stored price.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, currencypricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // A null stored price is proposed as 0 instead of the computed value.
                    UpdateCurrencyPrice(currencyPrice[0]["ItemCode"].ToString(), currencyPrice[0]["UOM"].ToString(), r["CurrencyCode"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), currencyPrice[0]["Price"], currencyPrice[0]["Price"] == DBNull.Value ? 0 : valueAfterCalculate1, currencypricemarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed all Location Price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetLocationPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // The whole ItemLocationPrice table is loaded on each call, once per item row.
            DataTable locationPriceTable = myDBSetting.GetDataTable("SELECT * FROM ItemLocationPrice", false);
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myLocationTable.Rows) //For all Location rows
            {
                if (myCriteria.ByLocationPrice)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal locationpricemarkupRatio = GetLocationPriceMarkupRatio(r["Location"].ToString(), myCriteria);

                // The key is ItemCode, Location and UOM, and only the first match is used.
                DataRow[] locationPrice = locationPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND Location = '" + StringHelper.ToSingleQuoteString(r["Location"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Location Price
                if (locationPrice == null || locationPrice.Length == 0)
                {
                    // A new location price is proposed only when ShowNewLocationPrice is set, with
                    // OldPrice 0.
                    if (myCriteria.ShowNewLocationPrice)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, locationpricemarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdateLocationPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["Location"].ToString(),  row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), 0, valueAfterCalculate1, locationpricemarkupRatio, GetRoundingString(myCriteria));
                    }
                    continue;
                }

                // With CalculateOnPrice the stored Price is the markup input. Example: 15 with
                // Subtract and ratio 1 gives 14.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal price = CYDETOR.Data.Convert.ToDecimal(locationPrice[0]["Price"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(price, locationpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdateLocationPrice(locationPrice[0]["ItemCode"].ToString(), locationPrice[0]["UOM"].ToString(), r["Location"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), locationPrice[0]["Price"], valueAfterCalculate1, locationpricemarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Otherwise the item's base value is marked up.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, locationpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // A null stored price becomes a 0 proposal.
                    UpdateLocationPrice(locationPrice[0]["ItemCode"].ToString(), locationPrice[0]["UOM"].ToString(), r["Location"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), locationPrice[0]["Price"], locationPrice[0]["Price"] == DBNull.Value ? 0 : valueAfterCalculate1, locationpricemarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

        /// <summary>
        /// Output and display the value of calculation after changed all Member Price in datatable
        /// </summary>
        /// <param name="row"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void GetMemberPrice(System.Data.DataRow row, GlobalPriceChangeFormCriteria myCriteria)
        {
            // The MemberPrice table is loaded whole on each call, once per item row. This path
            // follows the four-tier price-book structure rather than the single-price currency
            // form.
            DataTable memberPriceTable = myDBSetting.GetDataTable("SELECT * FROM MemberPrice", false);
            decimal costBeforeCalculate = GetValueFromItemUOM(row["ItemCode"].ToString(), row["UOM"].ToString(), myCriteria);
            foreach (DataRow r in myMemberTable.Rows) //For all Member rows
            {
                if (myCriteria.ByMemberPrice)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                }

                decimal memberpricemarkupRatio = GetMemberPriceMarkupRatio(r["MemberNo"].ToString(), myCriteria);
                // The key is ItemCode, MemberNo and UOM, and only the first match is used.
                DataRow[] memberPrice = memberPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND MemberNo = '" + StringHelper.ToSingleQuoteString(r["MemberNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                //No Member Price
                if (memberPrice == null || memberPrice.Length == 0)
                {
                    // A missing member price becomes a fixed-price proposal when
                    // ShowNewMemberPrice is set; otherwise the member is skipped.
                    if (myCriteria.ShowNewMemberPrice)
                    {
                        decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                        decimal valueAfterCalculate1 = valueAfterCalculate;

                        decimal valueAfterCalculate2 = valueAfterCalculate1;

                        if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                        {
                            valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                        }

                        UpdateMemberPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["MemberNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, memberpricemarkupRatio, GetRoundingString(myCriteria));
                    }
                    continue;
                }

                // A "T" entry with a zero fixed price is recalculated from the base value, and its
                // tiers are proposed as null.
                if (memberPrice[0]["UseFixedPrice"].ToString() == "T" && CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["FixedPrice"]) == 0)
                {
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    UpdateMemberPrice(row["ItemCode"].ToString(), row["UOM"].ToString(), r["MemberNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), true, 0, valueAfterCalculate1, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, memberpricemarkupRatio, GetRoundingString(myCriteria));
                    continue;
                }

                // The fixed price and each tier are marked up from their own stored values with
                // the member's ratio.
                if (myCriteria.CalculateOnPrice)
                {
                    decimal fixedPrice = CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["FixedPrice"]);
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(fixedPrice, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price1 = CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["Price1"]);
                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(price1, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price2 = CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["Price2"]);
                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(price2, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price3 = CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["Price3"]);
                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(price3, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal price4 = CYDETOR.Data.Convert.ToDecimal(memberPrice[0]["Price4"]);
                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(price4, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    UpdateMemberPrice(memberPrice[0]["ItemCode"].ToString(), memberPrice[0]["UOM"].ToString(), r["MemberNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(memberPrice[0]["UseFixedPrice"]), memberPrice[0]["FixedPrice"], valueAfterCalculate1, memberPrice[0]["Price1"], valueAfterCalculate4, memberPrice[0]["Price2"], valueAfterCalculate7, memberPrice[0]["Price3"], valueAfterCalculate10, memberPrice[0]["Price4"], valueAfterCalculate13, memberpricemarkupRatio, GetRoundingString(myCriteria));
                }
                else
                {
                    // Without CalculateOnPrice, all five values come from the same item base
                    // value.
                    decimal valueAfterCalculate = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate1 = valueAfterCalculate;

                    decimal valueAfterCalculate2 = valueAfterCalculate1;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate1 = GetRounding(valueAfterCalculate, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate3 = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate4 = valueAfterCalculate3;

                    decimal valueAfterCalculate5 = valueAfterCalculate4;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate4 = GetRounding(valueAfterCalculate3, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }


                    decimal valueAfterCalculate6 = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate7 = valueAfterCalculate6;

                    decimal valueAfterCalculate8 = valueAfterCalculate7;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate7 = GetRounding(valueAfterCalculate6, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate9 = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate10 = valueAfterCalculate9;

                    decimal valueAfterCalculate11 = valueAfterCalculate10;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate10 = GetRounding(valueAfterCalculate9, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    decimal valueAfterCalculate12 = GetValueAfterCalculateMethods(costBeforeCalculate, memberpricemarkupRatio, myCriteria);

                    decimal valueAfterCalculate13 = valueAfterCalculate12;

                    decimal valueAfterCalculate14 = valueAfterCalculate13;

                    if (CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents) > 0)
                    {
                        valueAfterCalculate13 = GetRounding(valueAfterCalculate12, CYDETOR.Data.Convert.ToDecimal(myCriteria.Cents), myCriteria);
                    }

                    // Fields that are null in the stored entry are proposed as 0.
                    UpdateMemberPrice(memberPrice[0]["ItemCode"].ToString(), memberPrice[0]["UOM"].ToString(), r["MemberNo"].ToString(), row["TaxType"].ToString(), row["PurchaseTaxType"].ToString(), CYDETOR.Data.Convert.TextToBoolean(memberPrice[0]["UseFixedPrice"]), memberPrice[0]["FixedPrice"], memberPrice[0]["FixedPrice"] == DBNull.Value ? 0 : valueAfterCalculate1, memberPrice[0]["Price1"], memberPrice[0]["Price1"] == DBNull.Value ? 0 : valueAfterCalculate4, memberPrice[0]["Price2"], memberPrice[0]["Price2"] == DBNull.Value ? 0 : valueAfterCalculate7, memberPrice[0]["Price3"], memberPrice[0]["Price3"] == DBNull.Value ? 0 : valueAfterCalculate10, memberPrice[0]["Price4"], memberPrice[0]["Price4"] == DBNull.Value ? 0 : valueAfterCalculate13, memberpricemarkupRatio, GetRoundingString(myCriteria));
                }
            }
        }

       /// <summary>
       /// Get the markup ratio for standard price
       /// </summary>
       /// <param name="itemCode"></param>
       /// <param name="itemType"></param>
       /// <param name="itemGroup"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetMarkupRatio(string itemCode, string itemType, string itemGroup, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Priority is the same-percentage value first, then item code, then item group, then
            // item type. The first mode whose flag is set decides, and later modes are not
            // consulted even when that mode finds no match.
            if (myCriteria.BySamePercentageStandardPrice) //Using the same markup for all standard price
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageStandardPriceValue);
            }

            if (myCriteria.ByItemCode) //Update markup by item code
            {  
                foreach (DataRow r in myItemTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    // The first checked row whose ItemCode equals the item's code supplies the
                    // ratio, and matches on unchecked rows are ignored. Example: item row A100
                    // checked with MarkupRatio 1.25 returns 1.25; if it is unchecked, the result
                    // is 0.
                    if (r["ItemCode"].ToString() == itemCode)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                // A result of 0 means no change, because GetValueAfterCalculateMethods returns the
                // base untouched for a zero ratio.
                return 0;
            }

            if (myCriteria.ByItemGroup) //Update markup by item group
            {
                foreach (DataRow r in myItemGroupTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["ItemGroup"].ToString() == itemGroup)
                    {
                        // The group rule matches on the ItemGroup value taken from the item row.
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }

            if (myCriteria.ByItemType) //Update markup by item type
            {
                foreach (DataRow r in myItemTypeTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["ItemType"].ToString() == itemType)
                    {
                        // The type rule matches on the ItemType value taken from the item row.
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            // With no mode selected the ratio is 0, so values are proposed unchanged apart from
            // rounding.
            return 0;
        }

        /// <summary>
        ///  Get the markup ratio for Price Book
        /// </summary>
        /// <param name="priceCategory"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private decimal GetPriceBookMarkupRatio(string priceCategory, GlobalPriceChangeFormCriteria myCriteria)
        {
            // A same-percentage value applies to every category and takes precedence over
            // per-category ratios.
            if (myCriteria.BySamePercentagePriceBook)//Using the same markup for all price book
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentagePriceBookValue);
            }

            if (myCriteria.ByPriceBook) //Update markup by price book
            {  
                foreach (DataRow r in myPriceCategoryTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    // The first checked category with a matching name supplies the ratio; with no
                    // match the result is 0.
                    if (r["PriceCategory"].ToString() == priceCategory)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

       /// <summary>
       /// Get the markup ratio for Customer Price
       /// </summary>
       /// <param name="accNo"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetCustomerPriceMarkupRatio(string accNo, GlobalPriceChangeFormCriteria myCriteria)
        {
            // A same-percentage value applies to all debtors; otherwise the ratio comes from the
            // first checked debtor row with a matching AccNo.
            if (myCriteria.BySamePercentageCustomerPrice)//Using the same markup for all customer price
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageCustomerPriceValue);
            }

            if (myCriteria.ByCustomerPrice) //Update markup by customer price
            {
                foreach (DataRow r in myDebtorTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["AccNo"].ToString() == accNo)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

       /// <summary>
       /// Get the markup ratio for Supplier Price
       /// </summary>
       /// <param name="accNo"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetSupplierPriceMarkupRatio(string accNo, GlobalPriceChangeFormCriteria myCriteria)
        {

            // Same rule for creditors: the flat value first, then the first checked AccNo match,
            // else 0.
            if (myCriteria.BySamePercentageSupplierPrice)//Using the same markup for all Supplier Price
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageSupplierPriceValue);
            }

            if (myCriteria.BySupplierPrice) //Update markup by supplier price
            {
                foreach (DataRow r in myCreditorTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["AccNo"].ToString() == accNo)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

       /// <summary>
       /// Get the markup ratio for Currency Price
       /// </summary>
       /// <param name="currency"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetCurrencyPriceMarkupRatio(string currency, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Same rule for currencies keyed by CurrencyCode.
            if (myCriteria.BySamePercentageCurrencyPrice) //Using the same markup for all Currency Price
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageCurrencyPriceValue);
            }

            if (myCriteria.ByCurrencyPrice) //Update markup by currency price
            {
                foreach (DataRow r in myCurrencyTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["CurrencyCode"].ToString() == currency)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

       /// <summary>
       /// Get the markup ratio for Location Price
       /// </summary>
       /// <param name="location"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetLocationPriceMarkupRatio(string location, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Same rule for locations keyed by Location.
            if (myCriteria.BySamePercentageLocationPrice) //Using the same markup for all location
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageLocationPriceValue);
            }

            if (myCriteria.ByLocationPrice) //Update markup by location
            {
                foreach (DataRow r in myLocationTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["Location"].ToString() == location)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Get the markup ration for Member Price
        /// </summary>
        /// <param name="member"></param>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private decimal GetMemberPriceMarkupRatio(string member, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Same rule for members keyed by MemberNo.
            if (myCriteria.BySamePercentageMemberPrice) //Using the same markup for all member price
            {
                return CYDETOR.Data.Convert.ToDecimal(myCriteria.BySamePercentageMemberPriceValue);
            }

            if (myCriteria.ByMemberPrice) //Update markup by member
            {
                foreach (DataRow r in myMemberTable.Rows)
                {
                    if (r["ToBeUpdate"].ToString() != "True")
                    {
                        continue;
                    }
                    if (r["MemberNo"].ToString() == member)
                    {
                        return CYDETOR.Data.Convert.ToDecimal(r["MarkupRatio"]);
                    }
                }
                return 0;
            }
            return 0;
        }

       /// <summary>
       /// Get the value of updated cost in Global Price Change Table ( Global Price Change Table consists of Item Code , Item UOM and updated cost )
       /// </summary>
       /// <param name="itemCode"></param>
       /// <param name="uom"></param>
       /// <param name="criteria"></param>
       /// <returns></returns>
        private decimal GetValueFromItemUOM(string itemCode, string uom, GlobalPriceChangeFormCriteria criteria)
        {
            // Looks the item and UOM up again in the main table; if the row is not found, the base
            // value is 0.
            DataRow[] row = myGlobalPriceChangeTable.Select( string.Format("ItemCode = '{0}' AND UOM = '{1}'", StringHelper.ToSingleQuoteString(itemCode), StringHelper.ToSingleQuoteString(uom)));
            if (row.Length == 0)
            {
                return 0;
            }

            // The bases are checked in a fixed order: Cost, RealCost, UTDCost, then Price. With
            // several CalculateOn flags set, the non-standard price kinds use only the first,
            // while the standard block in ProcessMain runs once per flag. For CalculateOnPrice
            // this reads the Price column whatever the Update flags say.
            if (criteria.CalculateOnStandardCost)
            {
                return CYDETOR.Data.Convert.ToDecimal(row[0]["Cost"]);
            }
            if (criteria.CalculateOnRealCost)
            {
                return CYDETOR.Data.Convert.ToDecimal(row[0]["RealCost"]);
            }
            if (criteria.CalculateOnUpToDateCost)
            {
                return CYDETOR.Data.Convert.ToDecimal(row[0]["UTDCost"]);
            }
            if (criteria.CalculateOnPrice)
            {
                return CYDETOR.Data.Convert.ToDecimal(row[0]["Price"]);
            }
            return 0;
        }

       /// <summary>
       /// Get the value of updated cost after calculatig the markup ratio by math methods (multiply,divide, + and -)
       /// </summary>
       /// <param name="costBeforeCalculate"></param>
       /// <param name="markupRatio"></param>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <returns></returns>
        private decimal GetValueAfterCalculateMethods(decimal costBeforeCalculate, decimal markupRatio, GlobalPriceChangeFormCriteria myCriteria)
        {
            // A zero ratio returns the base untouched. This is how unmatched rules express "no
            // change", and it keeps Divide from dividing by zero.
            if (markupRatio == 0)
            {
                return costBeforeCalculate;
            }

            // Example with base 10 and ratio 1.2: Multiply gives 12, Divide gives 8.333…, Add
            // gives 11.2, and any other method falls through to subtraction and gives 8.8.
            if (myCriteria.CalculateMethod == CalculateMethods.Multiply)
            {
                return costBeforeCalculate * markupRatio;
            }
            else if (myCriteria.CalculateMethod == CalculateMethods.Divide)
            {
                return costBeforeCalculate / markupRatio;
            }
            else if (myCriteria.CalculateMethod == CalculateMethods.Add)
            {
                return costBeforeCalculate + markupRatio;
            }

            return costBeforeCalculate - markupRatio;
        }

       /// <summary>
       /// Get the value after rounding for updated cost
       /// </summary>
       /// <param name="valueAfterCalculate"></param>
       /// <param name="cent"></param>
       /// <param name="myCriteria"></param>
       /// <returns></returns>
        private decimal GetRounding(decimal valueAfterCalculate, decimal cent, GlobalPriceChangeFormCriteria myCriteria)
        {
            // Standard rounding ignores cent and rounds to two places. Math.Round on a decimal
            // without a mode rounds midpoints to even, so 12.345 becomes 12.34 and 12.355 becomes
            // 12.36.
            if (myCriteria.Rounding == Roundings.StandardRounding)
            {

                return Math.Round(valueAfterCalculate, 2);
            }

            // cent is in hundredths, so 5 becomes a step of 0.05 and 25 a step of 0.25. Callers
            // pass it only when it is above zero, so the divisor below is never zero.
            decimal actualCent = cent / 100;

            // mod is the remainder above the last whole step. Example: 12.37 % 0.05 = 0.02.
            decimal mod = valueAfterCalculate % actualCent;

            if (myCriteria.Rounding == Roundings.RoundUpto)
            {
                // Rounding up removes the remainder and adds one step when there was any. Example:
                // 12.37 becomes 12.35 + 0.05 = 12.40, and exact multiples such as 12.35 stay as
                // they are.
                return (valueAfterCalculate - mod) + (mod != 0 ? actualCent : 0);
            }
            else
            {
                // Rounding down only removes the remainder. Decimal % keeps the dividend's sign,
                // so -12.37 has mod -0.02 and becomes -12.35, while rounding it up would give
                // -12.30.
                return valueAfterCalculate - mod;
            }
        }

       /// <summary>
       /// Import data from updated datatable to save standard price in database
       /// </summary>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        private void DataforStandardPrice(GlobalPriceChangeFormCriteria myCriteria)
        {
            // Only proposal rows the user checked are applied; unchecked proposals are discarded.
            DataRow[] rows = myUpdateGlobalPriceChangeTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                // The new value goes into the in-memory row of the main table. SaveData calls
                // SaveItemUOM after this method, so that call sees the change.
                DataRow[] updateRow = myGlobalPriceChangeTable.Select(string.Format
                ("ItemCode = '{0}' AND UOM = '{1}'", StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()), StringHelper.ToSingleQuoteString(row["UOM"].ToString())));
                if (updateRow.Length != 0)
                {
                    // The same Update flag order as GetPrice picks the destination column. When
                    // several checked proposals exist for one item and UOM, for example from
                    // different cost bases, the last one processed overwrites the earlier ones.
                    if (myCriteria.UpdateStandardPrice)
                    {
                        updateRow[0]["Price"] = row["NewPrice"];
                    }
                    else if (myCriteria.UpdateStandardPrice2)
                    {
                        updateRow[0]["Price2"] = row["NewPrice"];
                    }
                    else if (myCriteria.UpdateMinSalePrice)
                    {
                        updateRow[0]["MinSalePrice"] = row["NewPrice"];
                    }
                    else if (myCriteria.UpdateMaxSalePrice)
                    {
                        updateRow[0]["MaxSalePrice"] = row["NewPrice"];
                    }
                    else if (myCriteria.UpdateMinPurchasePrice)
                    {
                        updateRow[0]["MinPurchasePrice"] = row["NewPrice"];
                    }
                    else if (myCriteria.UpdateMaxPurchasePrice)
                    {
                        updateRow[0]["MaxPurchasePrice"] = row["NewPrice"];
                    }
                }
            }
        }

       /// <summary>
        /// Import data from updated datatable to save Pricebook in database
       /// </summary>
       /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
       /// <param name="itemPriceEntities"></param>
        private void DataforPriceBook(GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // Checked price-book proposals are applied to the item price data that SaveData
            // loaded; nothing reaches the database until SaveItemPrice runs at the end of
            // SaveData.
            DataRow[] rows = myUpdatePriceCategoryTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] pricebookrows = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND PriceCategory = '" + StringHelper.ToSingleQuoteString(row["PriceCategory"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                // When there is still no entry and ShowNewPriceBook is on, a new entity is created
                // with UseFixedPrice true and the proposed fixed price. Only NewFixedPrice is
                // used, matching the null tier prices proposed for new entries.
                if (pricebookrows == null || pricebookrows.Length == 0)
                {
                    if (myCriteria.ShowNewPriceBook)
                    {
                        ItemPriceEntity newrow = itemPriceEntities.NewItemPrice();
                        newrow.ItemCode = row["ItemCode"].ToString();
                        newrow.UOM = row["UOM"].ToString();
                        newrow.PriceCategory = row["PriceCategory"].ToString();
                        newrow.FixedPrice = CYDETOR.Data.Convert.ToDecimal(row["NewFixedPrice"]);
                        newrow.UseFixedPrice = true;
                    }
                }
                else
                {
                    // For an existing entry, the fixed price and all four tier values are
                    // overwritten with the proposal's new values, including the zeros proposed for
                    // fields that were null.
                    pricebookrows[0]["FixedPrice"] = row["NewFixedPrice"];
                    pricebookrows[0]["Price1"] = row["NewPrice1"];
                    pricebookrows[0]["Price2"] = row["NewPrice2"];
                    pricebookrows[0]["Price3"] = row["NewPrice3"];
                    pricebookrows[0]["Price4"] = row["NewPrice4"];
                }
            }
        }

        /// <summary>
        /// Import data from updated datatable to save Customer Price in database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <param name="itemPriceEntities"></param>
        private void DataforCustomerPrice(GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // Customer proposals are applied like price-book ones but keyed on AccNo, and they
            // land in the same item price data.
            DataRow[] rows = myUpdateDebtorTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] customerpricerows = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                if (customerpricerows == null || customerpricerows.Length == 0)
                {
                    if (myCriteria.ShowNewCustomerPrice)
                    {
                        // A new customer entity gets item code, UOM, account number and a fixed
                        // price, with UseFixedPrice true.
                        ItemPriceEntity newrow = itemPriceEntities.NewItemPrice();
                        newrow.ItemCode = row["ItemCode"].ToString();
                        newrow.UOM = row["UOM"].ToString();
                        newrow.AccNo = row["AcCNo"].ToString();
                        newrow.FixedPrice = CYDETOR.Data.Convert.ToDecimal(row["NewFixedPrice"]);
                        newrow.UseFixedPrice = true;
                    }
                }
                else
                {
                    // An existing customer entry has its fixed price and four tiers replaced by
                    // the proposed values.
                    customerpricerows[0]["FixedPrice"] = row["NewFixedPrice"];
                    customerpricerows[0]["Price1"] = row["NewPrice1"];
                    customerpricerows[0]["Price2"] = row["NewPrice2"];
                    customerpricerows[0]["Price3"] = row["NewPrice3"];
                    customerpricerows[0]["Price4"] = row["NewPrice4"];
                }
            }
        }

        /// <summary>
        /// Import data from updated datatable to save supplier price in database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <param name="itemPriceEntities"></param>
        private void DataforSupplierPrice(GlobalPriceChangeFormCriteria myCriteria, ItemPriceEntities itemPriceEntities)
        {
            // Supplier proposals are applied to the same item price data, keyed on item code,
            // AccNo and UOM.
            DataRow[] rows = myUpdateCreditorTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] supplierpricerows = itemPriceEntities.ItemPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                if (supplierpricerows == null || supplierpricerows.Length == 0)
                {
                    if (myCriteria.ShowNewSupplierPrice)
                    {
                        // A new supplier entry is created only if ShowNewSupplierPrice is still
                        // set at save time.
                        ItemPriceEntity newrow = itemPriceEntities.NewItemPrice();
                        newrow.ItemCode = row["ItemCode"].ToString();
                        newrow.UOM = row["UOM"].ToString();
                        newrow.AccNo = row["AcCNo"].ToString();
                        newrow.FixedPrice = CYDETOR.Data.Convert.ToDecimal(row["NewFixedPrice"]);
                        newrow.UseFixedPrice = true;
                    }
                }
                else
                {
                    // An existing supplier entry receives all five new values.
                    supplierpricerows[0]["FixedPrice"] = row["NewFixedPrice"];
                    supplierpricerows[0]["Price1"] = row["NewPrice1"];
                    supplierpricerows[0]["Price2"] = row["NewPrice2"];
                    supplierpricerows[0]["Price3"] = row["NewPrice3"];
                    supplierpricerows[0]["Price4"] = row["NewPrice4"];
                }
            }
        }

        /// <summary>
        /// Import data from updated datatable to save currency price in database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private DataTable DataforCurrencyPrice(GlobalPriceChangeFormCriteria myCriteria)
        {
            // A fresh copy of ItemCurrencyPrice is loaded, with true as the second argument where
            // the preview path passes false. The changed table is returned for SaveCurrencyPrice
            // to persist.
            DataTable currencyPriceTable = myDBSetting.GetDataTable("SELECT * FROM ItemCurrencyPrice", true);

            DataRow[] rows = myUpdateCurrencyTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] currencypricerows = currencyPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND CurrencyCode = '" + StringHelper.ToSingleQuoteString(row["CurrencyCode"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                if (currencypricerows == null || currencypricerows.Length == 0)
                {
                    if (myCriteria.ShowNewCurrencyPrice)
                    {
                        // A new currency row is added with the proposed price and a LastUpdate of
                        // 0.
                        DataRow newrow = currencyPriceTable.NewRow();
                        newrow["ItemCode"] = row["ItemCode"].ToString();
                        newrow["UOM"] = row["UOM"].ToString();
                        newrow["CurrencyCode"] = row["CurrencyCode"].ToString();
                        newrow["Price"] = row["NewPrice"];
                        newrow["LastUpdate"] = 0;
                        currencyPriceTable.Rows.Add(newrow);
                    }
                }
                else
                {
                    // An existing row gets the new price, and its LastUpdate counter is increased
                    // by one. Example: 3 becomes 4.
                    currencypricerows[0]["Price"] = row["NewPrice"];
                    int lastUpdate = CYDETOR.Data.Convert.ToInt32(currencypricerows[0]["LastUpdate"]);
                    currencypricerows[0]["LastUpdate"] = lastUpdate + 1;
                }
            }
            return currencyPriceTable;
        }

        /// <summary>
        /// Import data from updated datatable to save Location price in database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private DataTable DataforLocationPrice(GlobalPriceChangeFormCriteria myCriteria)
        {
            // The location path works like the currency path on a fresh copy of ItemLocationPrice,
            // which is returned for SaveLocationPrice.
            DataTable locationPriceTable = myDBSetting.GetDataTable("SELECT * FROM ItemLocationPrice", true);

            DataRow[] rows = myUpdateLocationTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] locationpricerows = locationPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND Location = '" + StringHelper.ToSingleQuoteString(row["Location"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                if (locationpricerows == null || locationpricerows.Length == 0)
                {
                    if (myCriteria.ShowNewLocationPrice)
                    {
                        // A new location row is added with the proposed price and a LastUpdate of
                        // 0.
                        DataRow newrow = locationPriceTable.NewRow();
                        newrow["ItemCode"] = row["ItemCode"].ToString();
                        newrow["UOM"] = row["UOM"].ToString();
                        newrow["Location"] = row["Location"].ToString();
                        newrow["Price"] = row["NewPrice"];
                        newrow["LastUpdate"] = 0;
                        locationPriceTable.Rows.Add(newrow);
                    }
                }
                else
                {
                    // An existing location row gets the new price, and its LastUpdate is increased
                    // by one.
                    locationpricerows[0]["Price"] = row["NewPrice"];
                    int lastUpdate = CYDETOR.Data.Convert.ToInt32(locationpricerows[0]["LastUpdate"]);
                    locationpricerows[0]["LastUpdate"] = lastUpdate + 1;
                }
            }
            return locationPriceTable;
        }

        /// <summary>
        /// Import data from updated datatable to save Member price in database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        /// <returns></returns>
        private DataTable DataforMemberPrice(GlobalPriceChangeFormCriteria myCriteria)
        {
            // A fresh copy of MemberPrice is loaded and changed in memory, then returned for
            // SaveMemberPrice.
            DataTable memberPriceTable = myDBSetting.GetDataTable("SELECT * FROM MemberPrice", true);

            DataRow[] rows = myUpdateMemberTable.Select("ToBeUpdate = True");
            foreach (DataRow row in rows)
            {
                DataRow[] memberpricerows = memberPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND MemberNo = '" + StringHelper.ToSingleQuoteString(row["MemberNo"].ToString()) + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'");

                if (memberpricerows == null || memberpricerows.Length == 0)
                {
                    if (myCriteria.ShowNewMemberPrice)
                    {
                        DataRow newrow = memberPriceTable.NewRow();
                        // Each new member row takes its MemberPriceKey from DBRegistry's IncOne
                        // for the global unique key, one call per added row.
                        newrow["MemberPriceKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                        newrow["ItemCode"] = row["ItemCode"].ToString();
                        newrow["UOM"] = row["UOM"].ToString();
                        newrow["MemberNo"] = row["MemberNo"].ToString();
                        // New member rows are stored as fixed-price entries ("T") and also carry
                        // all four proposed tier values.
                        newrow["UseFixedPrice"] = "T";
                        newrow["FixedPrice"] = CYDETOR.Data.Convert.ToDecimal(row["NewFixedPrice"]);
                        newrow["Price1"] = row["NewPrice1"];
                        newrow["Price2"] = row["NewPrice2"];
                        newrow["Price3"] = row["NewPrice3"];
                        newrow["Price4"] = row["NewPrice4"];
                        newrow["LastUpdate"] = 0;
                        newrow["Guid"] = System.Guid.Empty;
                        memberPriceTable.Rows.Add(newrow);
                    }
                }
                else
                {
                    // An existing member row gets all five new values, and its LastUpdate is
                    // increased by one.
                    memberpricerows[0]["FixedPrice"] = row["NewFixedPrice"];
                    memberpricerows[0]["Price1"] = row["NewPrice1"];
                    memberpricerows[0]["Price2"] = row["NewPrice2"];
                    memberpricerows[0]["Price3"] = row["NewPrice3"];
                    memberpricerows[0]["Price4"] = row["NewPrice4"];
                    int lastUpdate = CYDETOR.Data.Convert.ToInt32(memberpricerows[0]["LastUpdate"]);
                    memberpricerows[0]["LastUpdate"] = lastUpdate + 1;
                }
            }
            return memberPriceTable;
        }

        /// <summary>
        /// Save the data from updated datatable into database
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        public void SaveData(GlobalPriceChangeFormCriteria myCriteria)
        {
                // A fresh item price load is made here, separate from the preview snapshot, and
                // the three Datafor calls below change it in memory.
                ItemPriceDataAccess itemPriceDataAccess = ItemPriceDataAccess.Create(myDBSetting);
                ItemPriceEntities itemPriceEntities = itemPriceDataAccess.LoadItemPrice("", "", "", "", "", false, false, false, false);

                // Standard prices are written into the main table first, so the later SaveItemUOM
                // call works on the updated rows.
                DataforStandardPrice(myCriteria);

                DataforPriceBook(myCriteria, itemPriceEntities);

                DataforCustomerPrice(myCriteria, itemPriceEntities);

                DataforSupplierPrice(myCriteria, itemPriceEntities);

                // SaveItem, SaveItemGroup and SaveItemType run only for the markup mode whose flag
                // is set.
                if (myCriteria.ByItemCode)
                {
                    SaveItem();
                }

                if (myCriteria.ByItemGroup)
                {
                    SaveItemGroup();
                }

                if (myCriteria.ByItemType)
                {
                    SaveItemType();
                }

                // SaveItemUOM runs on every save, whichever Update flag or markup mode was used.
                SaveItemUOM();

                // The target-list saves are gated by the same By flags that limited the preview
                // loops.
                if (myCriteria.ByPriceBook)
                {
                   SavePriceCategory();
                }

                if (myCriteria.ByCustomerPrice)
                {
                   SaveDebtor();
                }

                if (myCriteria.BySupplierPrice)
                {
                   SaveCreditor();
                }

                // Currency prices are built and saved only when the multi-currency module is
                // enabled. Location prices below follow the same pattern with the multi-location
                // stock module.
                if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    DataTable currencyPriceTable = DataforCurrencyPrice(myCriteria);
                    SaveCurrencyPrice(currencyPriceTable);
                }

                if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    DataTable locationPriceTable = DataforLocationPrice(myCriteria);
                    SaveLocationPrice(locationPriceTable);
                }

                // Member prices need both the POS tables and a MemberPrice table. The
                // INFORMATION_SCHEMA query returns a name only when that table exists, and a null
                // scalar skips the step.
                if (TelroNex.POSHelper.IsPOSTableInstalled(myDBSetting))
                {
                    if ((myDBSetting.ExecuteScalar("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='MemberPrice'") != null))
                    {
                        DataTable memberPriceTable = DataforMemberPrice(myCriteria);
                        SaveMemberPrice(memberPriceTable);
                    }
                }

                // The item price changes made by the price-book, customer and supplier steps are
                // persisted last, in one SaveItemPrice call after all other saves.
                itemPriceDataAccess.SaveItemPrice(itemPriceEntities);
        }

        /// <summary>
        /// To check all values in Datatable ready for update
        /// </summary>
        public void CheckAllAndUncheckAll()
        {
            // Every lookup table is loaded first, and then each one gets its ToBeUpdate column.
            // DataColumnCollection.Add throws DuplicateNameException for an existing name, so the
            // Query calls must leave tables without that column.
            QueryItem();
            QueryItemGroup();
            QueryItemType();
            QueryPriceCategory();
            QueryDebtor();
            QueryCreditor();
            QueryCurrency();
            QueryLocation();
            QueryMember();

            // Each added column has DefaultValue false, so rows start unchecked until a Check
            // method or the user sets them.
            AddNewColumnItem();
            AddNewColumnItemGroup();
            AddNewColumnItemType();
            AddNewColumnPriceCategory();
            AddNewColumnDebtor();
            AddNewColumnCreditor();
            AddNewColumnCurrency();
            AddNewColumnLocation();
            AddNewColumnMember();
        }

        /// <summary>
        /// Clears every item flag. With ByItemCode set and no item checked, GetMarkupRatio returns
        /// 0 for all items, which leaves their values unchanged.
        /// </summary>
        public void UncheckAllforItem()
        {
            foreach (DataRow row in myItemTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByItemGroup set and every group cleared, all items get ratio 0.
        /// </summary>
        public void UncheckAllforItemGroup()
        {
            foreach (DataRow row in myItemGroupTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByItemType set and every type cleared, all items get ratio 0.
        /// </summary>
        public void UncheckAllforItemType()
        {
            foreach (DataRow row in myItemTypeTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByPriceBook set and every category cleared, GetPriceBook skips all categories and
        /// proposes nothing.
        /// </summary>
        public void UncheckAllforPriceBook()
        {
            foreach (DataRow row in myPriceCategoryTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByCustomerPrice set, clearing every debtor empties the customer proposals.
        /// </summary>
        public void UncheckAllforCustomerPrice()
        {
            foreach (DataRow row in myDebtorTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With BySupplierPrice set, clearing every creditor empties the supplier proposals.
        /// </summary>
        public void UncheckAllforSupplierPrice()
        {
            foreach (DataRow row in myCreditorTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByCurrencyPrice set, clearing every currency empties the currency proposals.
        /// </summary>
        public void UncheckAllforCurrency()
        {
            foreach (DataRow row in myCurrencyTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByLocationPrice set, clearing every location empties the location proposals.
        /// </summary>
        public void UncheckAllforLocation()
        {
            foreach (DataRow row in myLocationTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// With ByMemberPrice set, clearing every member empties the member proposals.
        /// </summary>
        public void UncheckAllforMember()
        {
            foreach (DataRow row in myMemberTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Clearing the standard result flags makes DataforStandardPrice apply nothing on the next
        /// SaveData.
        /// </summary>
        public void UncheckAllforUpdateStandardPrice()
        {
            foreach (DataRow row in myUpdateGlobalPriceChangeTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared price-book proposals are skipped by DataforPriceBook's ToBeUpdate = True filter.
        /// </summary>
        public void UncheckAllforUpdatePriceBook()
        {
            foreach (DataRow row in myUpdatePriceCategoryTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared customer proposals are skipped by DataforCustomerPrice.
        /// </summary>
        public void UncheckAllforUpdateCustomerPrice()
        {
            foreach (DataRow row in myUpdateDebtorTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared supplier proposals are skipped by DataforSupplierPrice.
        /// </summary>
        public void UnCheckAllforUpdateSupplierPrice()
        {
            foreach (DataRow row in myUpdateCreditorTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared currency proposals are skipped, so the reloaded currency table is saved with no
        /// changes from them.
        /// </summary>
        public void UncheckAllforUpdateCurrency()
        {
            foreach (DataRow row in myUpdateCurrencyTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared location proposals are skipped in the same way.
        /// </summary>
        public void UncheckAllforUpdateLocation()
        {
            foreach (DataRow row in myUpdateLocationTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Cleared member proposals are skipped in the same way.
        /// </summary>
        public void UncheckAllforUpdateMember()
        {
            foreach (DataRow row in myUpdateMemberTable.Rows)
            {
                row["ToBeUpdate"] = false;
            }
        }

        /// <summary>
        /// Checks every item, so with ByItemCode each item uses its own row's MarkupRatio.
        /// </summary>
        public void CheckAllforItem()
        {
            foreach (DataRow row in myItemTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Checks every group, so each item takes the ratio of its group's row.
        /// </summary>
        public void CheckAllforItemGroup()
        {
            foreach (DataRow row in myItemGroupTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforItemType()
        {
            foreach (DataRow row in myItemTypeTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// With ByPriceBook set, every category is processed and each uses its own ratio.
        /// </summary>
        public void CheckAllforPriceBook()
        {
            foreach (DataRow row in myPriceCategoryTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforCustomerPrice()
        {
            foreach (DataRow row in myDebtorTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforSupplierPrice()
        {
            foreach (DataRow row in myCreditorTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforCurrency()
        {
            foreach (DataRow row in myCurrencyTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforLocation()
        {
            foreach (DataRow row in myLocationTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforMember()
        {
            foreach (DataRow row in myMemberTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Marks every standard proposal for saving. Duplicate proposals for one item and UOM are
        /// then all applied in order, and the last one processed wins.
        /// </summary>
        public void CheckAllforUpdateStandardPrice()
        {
            foreach (DataRow row in myUpdateGlobalPriceChangeTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Marks every price-book proposal, including new-entry ones, for DataforPriceBook.
        /// </summary>
        public void CheckAllforUpdatePriceBook()
        {
            foreach (DataRow row in myUpdatePriceCategoryTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforUpdateCustomerPrice()
        {
            foreach (DataRow row in myUpdateDebtorTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforUpdateSupplierPrice()
        {
            foreach (DataRow row in myUpdateCreditorTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Marks every currency proposal for DataforCurrencyPrice.
        /// </summary>
        public void CheckAllforUpdateCurrency()
        {
            foreach (DataRow row in myUpdateCurrencyTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforUpdateLocation()
        {
            foreach (DataRow row in myUpdateLocationTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        public void CheckAllforUpdateMember()
        {
            foreach (DataRow row in myUpdateMemberTable.Rows)
            {
                row["ToBeUpdate"] = true;
            }
        }

        /// <summary>
        /// Add field in item datatable for save the value in item select checkbox
        /// </summary>
        private void AddNewColumnItem()
        {
            // A nullable Boolean column. Code elsewhere compares ToString() with "True"; a null
            // reads as an empty string and counts as unchecked, and Select("ToBeUpdate = True")
            // skips nulls too.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myItemTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in item group datatable for save the value in item group select checkbox
        /// </summary>
        private void AddNewColumnItemGroup()
        {
            // Same flag column for the group list, which GetMarkupRatio reads under ByItemGroup.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myItemGroupTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in item type datatable for save the value in item type select checkbox
        /// </summary>
        private void AddNewColumnItemType()
        {
            // Same flag column for the type list.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myItemTypeTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in price category datatable for save the value in pricebook select checkbox
        /// </summary>
        private void AddNewColumnPriceCategory()
        {
            // Same flag column for categories. GetPriceBook and GetPriceBookMarkupRatio both test
            // it.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myPriceCategoryTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in debtor datatable for save the value in customer price select checkbox
        /// </summary>
        private void AddNewColumnDebtor()
        {
            // Same flag column for debtors.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDebtorTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in creditor datatable for save the value in supplier price select checkbox
        /// </summary>
        private void AddNewColumnCreditor()
        {
            // Same flag column for creditors.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myCreditorTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in currency datatable for save the value in currency select checkbox
        /// </summary>
        private void AddNewColumnCurrency()
        {
            // Same flag column for currencies.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myCurrencyTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in location datatable for save the value in location select checkbox
        /// </summary>
        private void AddNewColumnLocation()
        {
            // Same flag column for locations.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myLocationTable.Columns.Add(column);
        }

        /// <summary>
        /// Add field in member datatable for save the value in member select checkbox
        /// </summary>
        private void AddNewColumnMember()
        {
            // Same flag column for members.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myMemberTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for standard price search
        /// </summary>
        public void CreateStandardPrice()
        {
            // A new table is built on each call instead of clearing the old one, so a reference
            // taken from UpdateGlobalPriceChangeTable before this call keeps pointing at the old
            // table.
            myUpdateGlobalPriceChangeTable = new DataTable();
            DataColumn column = new DataColumn();

            // The leading ToBeUpdate column defaults to false, so proposals start unselected.
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Description";
            column.ColumnName = "Description";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            // OldPrice, BasedPrice, MarkupRatio, NewPrice and ValueBeforeRound are nullable
            // decimal columns filled by UpdateStandardPrice. NewPrice is the value
            // DataforStandardPrice applies.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice";
            column.ColumnName = "OldPrice";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "BasedPrice";
            column.ColumnName = "BasedPrice";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice";
            column.ColumnName = "NewPrice";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);

            // Holds the result before rounding and before the zero clamp, so the effect of
            // rounding can be shown next to NewPrice.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "ValueBeforeRound";
            column.ColumnName = "ValueBeforeRound";
            myUpdateGlobalPriceChangeTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for pricebook search
        /// </summary>
        public void CreatePriceCategory()
        {
            // Shares its layout with the debtor, creditor and member result tables, with
            // PriceCategory as the target column. The Update* writers and the Datafor* readers
            // depend on these names.
            myUpdatePriceCategoryTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PriceCategory";
            column.ColumnName = "PriceCategory";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdatePriceCategoryTable.Columns.Add(column);

            // UseFixedPrice is a Boolean here, filled from TextToBoolean of the stored text flag
            // or set to true for new entries.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "UseFixedPrice";
            column.ColumnName = "UseFixedPrice";
            column.DefaultValue = false;
            myUpdatePriceCategoryTable.Columns.Add(column);

            // Old and new columns come in pairs for the fixed price and each of the four tiers.
            // The Datafor methods read only the New columns.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldFixedPrice";
            column.ColumnName = "OldFixedPrice";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewFixedPrice";
            column.ColumnName = "NewFixedPrice";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice1";
            column.ColumnName = "OldPrice1";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice1";
            column.ColumnName = "NewPrice1";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice2";
            column.ColumnName = "OldPrice2";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice2";
            column.ColumnName = "NewPrice2";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice3";
            column.ColumnName = "OldPrice3";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice3";
            column.ColumnName = "NewPrice3";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice4";
            column.ColumnName = "OldPrice4";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice4";
            column.ColumnName = "NewPrice4";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdatePriceCategoryTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdatePriceCategoryTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for customer price search
        /// </summary>
        public void CreateDebtor()
        {
            // Same layout as the price-category table, with AccNo in place of PriceCategory.
            myUpdateDebtorTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "AccNo";
            column.ColumnName = "AccNo";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "UseFixedPrice";
            column.ColumnName = "UseFixedPrice";
            column.DefaultValue = false;
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldFixedPrice";
            column.ColumnName = "OldFixedPrice";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewFixedPrice";
            column.ColumnName = "NewFixedPrice";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice1";
            column.ColumnName = "OldPrice1";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice1";
            column.ColumnName = "NewPrice1";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice2";
            column.ColumnName = "OldPrice2";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice2";
            column.ColumnName = "NewPrice2";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice3";
            column.ColumnName = "OldPrice3";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice3";
            column.ColumnName = "NewPrice3";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice4";
            column.ColumnName = "OldPrice4";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice4";
            column.ColumnName = "NewPrice4";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateDebtorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateDebtorTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for supplier price search
        /// </summary>
        public void CreateCreditor()
        {
            // Same layout again for supplier proposals, with AccNo as the target column.
            myUpdateCreditorTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "AccNo";
            column.ColumnName = "AccNo";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "UseFixedPrice";
            column.ColumnName = "UseFixedPrice";
            column.DefaultValue = false;
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldFixedPrice";
            column.ColumnName = "OldFixedPrice";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewFixedPrice";
            column.ColumnName = "NewFixedPrice";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice1";
            column.ColumnName = "OldPrice1";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice1";
            column.ColumnName = "NewPrice1";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice2";
            column.ColumnName = "OldPrice2";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice2";
            column.ColumnName = "NewPrice2";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice3";
            column.ColumnName = "OldPrice3";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice3";
            column.ColumnName = "NewPrice3";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice4";
            column.ColumnName = "OldPrice4";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice4";
            column.ColumnName = "NewPrice4";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateCreditorTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateCreditorTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for currency price search
        /// </summary>
        public void CreateCurrency()
        {
            // The currency result table has a single Old and New price pair, because currency
            // prices have no tiers or fixed flag.
            myUpdateCurrencyTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "CurrencyCode";
            column.ColumnName = "CurrencyCode";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice";
            column.ColumnName = "OldPrice";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice";
            column.ColumnName = "NewPrice";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateCurrencyTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateCurrencyTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for location price search
        /// </summary>
        public void CreateLocation()
        {
            // The location result table has the same single-price layout as the currency one,
            // keyed by Location.
            myUpdateLocationTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Location";
            column.ColumnName = "Location";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice";
            column.ColumnName = "OldPrice";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice";
            column.ColumnName = "NewPrice";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateLocationTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateLocationTable.Columns.Add(column);
        }

        /// <summary>
        /// Create datatable consists of all column for member price search
        /// </summary>
        public void CreateMember()
        {
            // The member result table uses the four-tier layout, keyed by MemberNo.
            myUpdateMemberTable = new DataTable();
            DataColumn column = new DataColumn();

            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "ItemCode";
            column.ColumnName = "ItemCode";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "UOM";
            column.ColumnName = "UOM";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "MemberNo";
            column.ColumnName = "MemberNo";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "TaxType";
            column.ColumnName = "TaxType";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "PurchaseTaxType";
            column.ColumnName = "PurchaseTaxType";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.AllowDBNull = true;
            column.Caption = "UseFixedPrice";
            column.ColumnName = "UseFixedPrice";
            column.DefaultValue = false;
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldFixedPrice";
            column.ColumnName = "OldFixedPrice";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewFixedPrice";
            column.ColumnName = "NewFixedPrice";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice1";
            column.ColumnName = "OldPrice1";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice1";
            column.ColumnName = "NewPrice1";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice2";
            column.ColumnName = "OldPrice2";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice2";
            column.ColumnName = "NewPrice2";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice3";
            column.ColumnName = "OldPrice3";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice3";
            column.ColumnName = "NewPrice3";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "OldPrice4";
            column.ColumnName = "OldPrice4";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "NewPrice4";
            column.ColumnName = "NewPrice4";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Decimal");
            column.AllowDBNull = true;
            column.Caption = "MarkupRatio";
            column.ColumnName = "MarkupRatio";
            myUpdateMemberTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = "Rounding";
            column.ColumnName = "Rounding";
            myUpdateMemberTable.Columns.Add(column);
        }

        /// <summary>
        /// Update data into datatable for standard price
        /// </summary>
        public void UpdateStandardPrice(string itemCode, string uom, string description, string taxType, string purchaseTaxType, decimal oldPrice, decimal basedPrice, decimal markupRatio, string rounding, decimal newPrice, decimal valueBeforeRound)
        {
            // Appends a row without looking for an existing one, so repeated calls for the same
            // item and UOM give separate proposals. ToBeUpdate stays at its default false.
            DataRow row = myUpdateGlobalPriceChangeTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["Description"] = description;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["OldPrice"] = oldPrice;
            row["BasedPrice"] = basedPrice;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;
            row["NewPrice"] = newPrice;
            row["ValueBeforeRound"] = valueBeforeRound;

            myUpdateGlobalPriceChangeTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for price book
        /// </summary>
        public void UpdatePriceBook(string itemCode, string uom, string priceCategory, string taxType, string purchaseTaxType, bool useFixedPrice, object oldFixedPrice, object newFixedPrice, object oldPrice1, object newPrice1, object oldPrice2, object newPrice2, object oldPrice3, object newPrice3, object oldPrice4, object newPrice4, object markupRatio, object rounding)
        {
            // The parameters are objects so callers can pass DBNull.Value for fields that have no
            // value. Decimals passed in go into the nullable decimal columns, and the row is
            // appended unchecked.
            DataRow row = myUpdatePriceCategoryTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["PriceCategory"] = priceCategory;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["UseFixedPrice"] = useFixedPrice;
            row["OldFixedPrice"] = oldFixedPrice;
            row["NewFixedPrice"] = newFixedPrice;
            row["OldPrice1"] = oldPrice1;
            row["NewPrice1"] = newPrice1;
            row["OldPrice2"] = oldPrice2;
            row["NewPrice2"] = newPrice2;
            row["OldPrice3"] = oldPrice3;
            row["NewPrice3"] = newPrice3;
            row["OldPrice4"] = oldPrice4;
            row["NewPrice4"] = newPrice4;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdatePriceCategoryTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for customer price
        /// </summary>
        public void UpdateCustomerPrice(string itemCode, string uom, string accNo, string taxType, string purchaseTaxType, bool useFixedPrice, object oldFixedPrice, object newFixedPrice, object oldPrice1, object newPrice1, object oldPrice2, object newPrice2, object oldPrice3, object newPrice3, object oldPrice4, object newPrice4, object markupRatio, object rounding)
        {
            // Fills the debtor result table in the same way as UpdatePriceBook, with the AccNo
            // column as the target.
            DataRow row = myUpdateDebtorTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["AccNo"] = accNo;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["UseFixedPrice"] = useFixedPrice;
            row["OldFixedPrice"] = oldFixedPrice;
            row["NewFixedPrice"] = newFixedPrice;
            row["OldPrice1"] = oldPrice1;
            row["NewPrice1"] = newPrice1;
            row["OldPrice2"] = oldPrice2;
            row["NewPrice2"] = newPrice2;
            row["OldPrice3"] = oldPrice3;
            row["NewPrice3"] = newPrice3;
            row["OldPrice4"] = oldPrice4;
            row["NewPrice4"] = newPrice4;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdateDebtorTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for supplier price
        /// </summary>
        public void UpdateSupplierPrice(string itemCode, string uom, string accNo, string taxType, string purchaseTaxType, bool useFixedPrice, object oldFixedPrice, object newFixedPrice, object oldPrice1, object newPrice1, object oldPrice2, object newPrice2, object oldPrice3, object newPrice3, object oldPrice4, object newPrice4, object markupRatio, object rounding)
        {
            // Fills the creditor result table in the same way, keyed by AccNo.
            DataRow row = myUpdateCreditorTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["AccNo"] = accNo;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["UseFixedPrice"] = useFixedPrice;
            row["OldFixedPrice"] = oldFixedPrice;
            row["NewFixedPrice"] = newFixedPrice;
            row["OldPrice1"] = oldPrice1;
            row["NewPrice1"] = newPrice1;
            row["OldPrice2"] = oldPrice2;
            row["NewPrice2"] = newPrice2;
            row["OldPrice3"] = oldPrice3;
            row["NewPrice3"] = newPrice3;
            row["OldPrice4"] = oldPrice4;
            row["NewPrice4"] = newPrice4;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdateCreditorTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for currency price
        /// </summary>
        public void UpdateCurrencyPrice(string itemCode, string uom, string currency, string taxType, string purchaseTaxType, object oldPrice, object newPrice, object markupRatio, object rounding)
        {
            // Writes one single-price currency proposal. oldPrice may be DBNull.Value when the
            // stored price is null.
            DataRow row = myUpdateCurrencyTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["CurrencyCode"] = currency;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["OldPrice"] = oldPrice;
            row["NewPrice"] = newPrice;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdateCurrencyTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for location price
        /// </summary>
        public void UpdateLocationPrice(string itemCode, string uom, string location, string taxType, string purchaseTaxType, object oldPrice, object newPrice, object markupRatio, object rounding)
        {
            // Writes one single-price location proposal.
            DataRow row = myUpdateLocationTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["Location"] = location;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["OldPrice"] = oldPrice;
            row["NewPrice"] = newPrice;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdateLocationTable.Rows.Add(row);
        }

        /// <summary>
        /// Update data into datatable for member price
        /// </summary>
        public void UpdateMemberPrice(string itemCode, string uom, string member, string taxType, string purchaseTaxType, bool useFixedPrice, object oldFixedPrice, object newFixedPrice, object oldPrice1, object newPrice1, object oldPrice2, object newPrice2, object oldPrice3, object newPrice3, object oldPrice4, object newPrice4, object markupRatio, object rounding)
        {
            // Writes one four-tier member proposal keyed by MemberNo.
            DataRow row = myUpdateMemberTable.NewRow();
            row["ItemCode"] = itemCode;
            row["UOM"] = uom;
            row["MemberNo"] = member;
            row["TaxType"] = taxType;
            row["PurchaseTaxType"] = purchaseTaxType;
            row["UseFixedPrice"] = useFixedPrice;
            row["OldFixedPrice"] = oldFixedPrice;
            row["NewFixedPrice"] = newFixedPrice;
            row["OldPrice1"] = oldPrice1;
            row["NewPrice1"] = newPrice1;
            row["OldPrice2"] = oldPrice2;
            row["NewPrice2"] = newPrice2;
            row["OldPrice3"] = oldPrice3;
            row["NewPrice3"] = newPrice3;
            row["OldPrice4"] = oldPrice4;
            row["NewPrice4"] = newPrice4;
            row["MarkupRatio"] = markupRatio;
            row["Rounding"] = rounding;

            myUpdateMemberTable.Rows.Add(row);
        }

        
        /******************** Query Methods ********************/

        /// <summary>
        /// Create ItemTable : Get the Item Code 
        /// </summary>
        public virtual void QueryItem()
        {      
        }

        /// <summary>
        /// Create ItemGroupTable : Get the Item Group 
        /// </summary>
        public virtual void QueryItemGroup()
        {
        }

        /// <summary>
        /// Create ItemTypeTable : Get the Item Type
        /// </summary>
        public virtual void QueryItemType()
        {
        }

        /// <summary>
        /// Create GlobalPriceChangeTable : Get the infomation of each item after selecting the attribute of Item Code , Item Group or Item Type to calculate
        /// </summary>
        /// <param name="myCriteria">ItemTable , ItemGroupTable and ItemTypeTable</param>
        public virtual void QueryGlobalPriceChange(GlobalPriceChangeFormCriteria myCriteria)
        {
        }

        /// <summary>
        /// Create PriceCategoryTable : Get the price category for all items
        /// </summary>
        public virtual void QueryPriceCategory()
        {
        }

        /// <summary>
        /// Create DebtorTable : Get the accno for debtors
        /// </summary>
        public virtual void QueryDebtor()
        {
        }

        /// <summary>
        /// Create CreditorTable : Get the accno for creditors
        /// </summary>
        public virtual void QueryCreditor()
        {
        }

        /// <summary>
        /// Create CurrencyTable : Get the currency
        /// </summary>
        public virtual void QueryCurrency()
        {
        }

        /// <summary>
        /// Create LocationTable : Get the locations
        /// </summary>
        public virtual void QueryLocation()
        {
        }

        /// <summary>
        /// Create MemberTable : Get the member
        /// </summary>
        public virtual void QueryMember()
        {
        }

        /******************** Save Methods ********************/

        /// <summary>
        /// Save the values of each item in database
        /// </summary>
        public virtual void SaveItem()
        {
        }

        /// <summary>
        /// Save the values of each item group in database
        /// </summary>
        public virtual void SaveItemGroup()
        {
        }

        /// <summary>
        /// Save the values of each item type in database
        /// </summary>
        public virtual void SaveItemType()
        {
        }

        /// <summary>
        /// Save the values of item UOM in database
        /// </summary>
        public virtual void SaveItemUOM()
        {
        }

        /// <summary>
        /// Save the values of price category in database
        /// </summary>
        public virtual void SavePriceCategory()
        {
        }

        /// <summary>
        /// Save the values of customer price in database
        /// </summary>
        public virtual void SaveDebtor()
        {
        }

        /// <summary>
        /// Save the values of supplier price in database
        /// </summary>
        public virtual void SaveCreditor()
        {
        }  

        /// <summary>
        /// Save the value of updated currency price in database
        /// </summary>
        /// <param name="currencyPriceTable">Currency Price Table</param>
        public virtual void SaveCurrencyPrice(DataTable currencyPriceTable)
        {
        }

        /// <summary>
        /// Save the value of updated location price in database
        /// </summary>
        /// <param name="locationPriceTable">Location Price Table</param>
        public virtual void SaveLocationPrice(DataTable locationPriceTable)
        {
        }

        /// <summary>
        /// Save the value of updated member price in database
        /// </summary>
        /// <param name="memberPriceTable">Member Price Table</param>
        public virtual void SaveMemberPrice(DataTable memberPriceTable)
        {
        }
    }
}
