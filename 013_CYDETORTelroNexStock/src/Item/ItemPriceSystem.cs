using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Summary description for ItemPriceEntity.
    /// </summary>
    public class ItemPriceEntity
    {
        public const string ItemPriceTableName = "ItemPriceTable";
        /// <summary>
        /// The entity keeps references to the caller's row and DataSet, so every setter writes
        /// straight into the shared table and changes show up in HasChanged and PreSaveToDB of the
        /// owning ItemPriceEntities.
        /// </summary>
        private DataSet myDataSet;
        private DBSetting myDBSetting;
        private DataRow myRow;
        private DataTable myItemPriceTable;

        #region ItemPrice Fields

        /// <summary>
        /// Read-only here. Keys are assigned by ItemPriceEntities: a negative temporary key on
        /// creation, replaced by a registry key in PreSaveToDB.
        /// </summary>
        public long ItemPriceKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["ItemPriceKey"]); }
        }

        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public string UOM
        {
            get { return myRow["UOM"].ToString(); }
            set { myRow["UOM"] = value; }
        }

        public string PriceCategory
        {
            get { return myRow["PriceCategory"].ToString(); }
            set { myRow["PriceCategory"] = value; }
        }

        public string AccNo
        {
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = value; }
        }

        public string SuppCustItemCode
        {
            get { return myRow["SuppCustItemCode"].ToString(); }
            set { myRow["SuppCustItemCode"] = value; }
        }

        public string Reference
        {
            get { return myRow["Ref"].ToString(); }
            set { myRow["Ref"] = value; }
        }

        /// <summary>
        /// The column stores text, and the library converters map it to and from bool. New rows are
        /// seeded with "T", which this property reads as the fixed-price mode.
        /// </summary>
        public bool UseFixedPrice
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["UseFixedPrice"]); }
            set { myRow["UseFixedPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public decimal FixedPrice
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["FixedPrice"]); }
            set { myRow["FixedPrice"] = value; }
        }

        public string FixedDetailDiscount
        {
            get { return myRow["FixedDetailDiscount"].ToString(); }
            set { myRow["FixedDetailDiscount"] = value; }
        }

        public decimal Qty1
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty1"]); }
            set { myRow["Qty1"] = value; }
        }

        public decimal Price1
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price1"]); }
            set { myRow["Price1"] = value; }
        }

        public string DetailDiscount1
        {
            get { return myRow["DetailDiscount1"].ToString(); }
            set { myRow["DetailDiscount1"] = value; }
        }

        public decimal Qty2
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty2"]); }
            set { myRow["Qty2"] = value; }
        }

        public decimal Price2
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price2"]); }
            set { myRow["Price2"] = value; }
        }

        public string DetailDiscount2
        {
            get { return myRow["DetailDiscount2"].ToString(); }
            set { myRow["DetailDiscount2"] = value; }
        }

        public decimal Qty3
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty3"]); }
            set { myRow["Qty3"] = value; }
        }

        public decimal Price3
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price3"]); }
            set { myRow["Price3"] = value; }
        }

        public string DetailDiscount3
        {
            get { return myRow["DetailDiscount3"].ToString(); }
            set { myRow["DetailDiscount3"] = value; }
        }

        public decimal Qty4
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Qty4"]); }
            set { myRow["Qty4"] = value; }
        }

        public decimal Price4
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["Price4"]); }
            set { myRow["Price4"] = value; }
        }

        public string DetailDiscount4
        {
            get { return myRow["DetailDiscount4"].ToString(); }
            set { myRow["DetailDiscount4"] = value; }
        }

        public decimal FOCLevel
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["FOCLevel"]); }
            set { myRow["FOCLevel"] = value; }
        }

        public decimal FOCQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["FOCQty"]); }
            set { myRow["FOCQty"] = value; }
        }

        public decimal BonusPointQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BonusPointQty"]); }
            set { myRow["BonusPointQty"] = value; }
        }

        public decimal BonusPoint
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["BonusPoint"]); }
            set { myRow["BonusPoint"] = value; }
        }

        public int LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
            set { myRow["LastUpdate"] = value; }
        }

        #endregion

        /// <summary>
        /// The row must belong to the DataSet's "ItemPriceTable". Nothing is validated here, and a
        /// bad column name only fails when a property is first read or written.
        /// </summary>
        public ItemPriceEntity(DataRow row, DataSet dataSet, DBSetting dbSetting)
        {
            myDataSet = dataSet;
            myRow = row;
            myDBSetting = dbSetting;

            myItemPriceTable = myDataSet.Tables[ItemPriceTableName];
        }
    }
}

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// Summary description for ItemPriceEntities.
    /// </summary>
	public class ItemPriceEntities
	{
        public const string ItemPriceTableName = "ItemPriceTable";
        /// <summary>
        /// Receives the AppException message raised when a discount column holds text that
        /// MarkupDiscountParser rejects.
        /// </summary>
        public delegate void InvalidDiscountFormatDelegate(string message);

        private DataSet myDataSet;
        private DBSetting myDBSetting;
        private DataTable myItemPriceTable;
        /// <summary>
        /// Copy of the item price table taken at the start of AddAutoGenerate. It is used to skip
        /// generated rows whose item, UOM and account or category already exist.
        /// </summary>
        private DataTable myOriginalItemPriceTable;
        /// <summary>
        /// Staging table keyed on ItemCode, UOM and AccNo that collects one candidate row per
        /// account, so duplicates are dropped before merging.
        /// </summary>
        private DataTable myAccNoItemPriceTable;
        /// <summary>
        /// Staging table keyed on ItemCode, UOM and PriceCategory that plays the same role for
        /// price categories.
        /// </summary>
        private DataTable myCategoryItemPriceTable;
        private string myItemCode;
        private string myUom;
        private string myPriceCategory;
        private string myDebtor;
        private string myCreditor;
        private DataTable myItemDescTable;
        private string myPriceCategoryDesc;
        private string myDebtorName;
        private string myCreditorName;
        /// <summary>
        /// The filter settings are stored for the caller to read back. AddAutoGenerate takes its
        /// own filter arguments and does not read these fields.
        /// </summary>
        private bool myIsFilterItem = false;
        private bool myIsFilterPriceCategory = false;
        private bool myIsFilterCreditor = false;
        private bool myIsFilterDebtor = false;
        private InvalidDiscountFormatDelegate myInvalidDiscountFormatDelegate;

        public DataSet Data
        {
            get { return myDataSet; }
        }

        public DataTable ItemPriceTable
        {
            get { return myItemPriceTable; }
            set { myItemPriceTable = value; }
        }

        public string ItemCode
        {
            get { return myItemCode; }
            set { myItemCode = value; }
        }

        public string Uom
        {
            get { return myUom; }
            set { myUom = value; }
        }

        public string PriceCategory
        {
            get { return myPriceCategory; }
            set { myPriceCategory = value; }
        }

        public string Debtor
        {
            get { return myDebtor; }
            set { myDebtor = value; }
        }

        public string Creditor
        {
            get { return myCreditor; }
            set { myCreditor = value; }
        }

        public DataTable ItemDescTable
        {
            get { return myItemDescTable; }
            set { myItemDescTable = value; }
        }

        public string PriceCategoryDesc
        {
            get { return myPriceCategoryDesc; }
            set { myPriceCategoryDesc = value; }
        }

        public string DebtorName
        {
            get { return myDebtorName; }
            set { myDebtorName = value; }
        }

        public string CreditorName
        {
            get { return myCreditorName; }
            set { myCreditorName = value; }
        }

        public bool IsFilterItem
        {
            get { return myIsFilterItem; }
            set { myIsFilterItem = value; }
        }

        public bool IsFilterPriceCategory
        {
            get { return myIsFilterPriceCategory; }
            set { myIsFilterPriceCategory = value; }
        }

        public bool IsFilterCreditor
        {
            get { return myIsFilterCreditor; }
            set { myIsFilterCreditor = value; }
        }

        public bool IsFilterDebtor
        {
            get { return myIsFilterDebtor; }
            set { myIsFilterDebtor = value; }
        }

        /// <summary>
        /// Get or set InvalidDiscountFormat handle
        /// </summary>
        public InvalidDiscountFormatDelegate InvalidDiscountFormatEventHandle
        {
            get { return myInvalidDiscountFormatDelegate; }
            set { myInvalidDiscountFormatDelegate = value; }
        }

        /// <summary>
        /// Attaches the column-change handler at once, so any edit to the table from here on is
        /// checked until BeginLoadItemPriceData or PrepareForDispose detaches it.
        /// </summary>
        public ItemPriceEntities(DataSet dataSet, DBSetting dbSetting, string filterItemCode,
            string filterUom, string filterPriceCategory, string filterDebtor, string filterCreditor,
            DataTable filterItemTable, string filterPriceCategoryDesc, string filterDebtorName,
            string filterCreditorName, bool isFilterItem, bool isFilterPriceCategory, bool isFilterDebtor, bool isFilterCreditor)
		{
            myDataSet = dataSet;
            myDBSetting = dbSetting;
            myItemCode = filterItemCode;
            myUom = filterUom;
            myPriceCategory = filterPriceCategory;
            myDebtor = filterDebtor;
            myCreditor = filterCreditor;
            myItemDescTable = filterItemTable;
            myPriceCategoryDesc = filterPriceCategoryDesc;
            myDebtorName = filterDebtorName;
            myCreditorName = filterCreditorName;
            myIsFilterItem = isFilterItem;
            myIsFilterPriceCategory = isFilterPriceCategory;
            myIsFilterCreditor = isFilterCreditor;
            myIsFilterDebtor = isFilterDebtor;
            myItemPriceTable = myDataSet.Tables[ItemPriceTableName];
            myItemPriceTable.ColumnChanged += new DataColumnChangeEventHandler(myItemPriceTable_ColumnChanged);
		}

        /// <summary>
        /// The handler is detached first so that clearing the table cannot trigger it. After this
        /// call the object must not be used, because its table and DataSet are disposed.
        /// </summary>
        public void PrepareForDispose()
        {
            // Removing works with a new delegate instance because delegates compare equal when
            // target and method match.
            myItemPriceTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemPriceTable_ColumnChanged);
            myItemPriceTable.Clear();
            myDataSet.Clear();
            myItemPriceTable.Dispose();
            myDataSet.Dispose();
        }

        /// <summary>
        /// Bulk loads should run between this and EndLoadItemPriceData, so the Delete reset and
        /// discount check do not fire for each loaded value. Calls must be paired, since an extra
        /// End subscribes the handler twice and it then runs twice per change.
        /// </summary>
        public void BeginLoadItemPriceData()
        {
            myItemPriceTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemPriceTable_ColumnChanged);
        }

        public void EndLoadItemPriceData()
        {
            myItemPriceTable.ColumnChanged += new DataColumnChangeEventHandler(myItemPriceTable_ColumnChanged);
        }

		/// <summary>
		/// Fills only the key, ItemCode, UOM, UseFixedPrice and LastUpdate before adding the row.
		/// The caller sets the rest through the returned entity.
		/// </summary>
		public ItemPriceEntity NewItemPrice()
		{
            DataRow row = ItemPriceTable.NewRow();
			row.BeginEdit();
            // A temporary negative key keeps the row unique until PreSaveToDB replaces it.
            row["ItemPriceKey"] = TempItemPriceKey();			
            row["ItemCode"] = "";
			row["UOM"] = "";
            row["UseFixedPrice"] = "T";
			row["LastUpdate"] = 0;			
			row.EndEdit();
			ItemPriceTable.Rows.Add(row);
			return new ItemPriceEntity(row, myDataSet, myDBSetting);
		}

        /// <summary>
        /// Rows.Find needs a primary key on the table's key column. An unknown key is ignored.
        /// Deleting a row that was added and never saved removes it from the table entirely.
        /// </summary>
        public void Delete(long itemPriceKey)
        {
            DataRow row = ItemPriceTable.Rows.Find(itemPriceKey);
            if (row != null)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// GetChanges returns null when no row is added, modified or deleted, so any pending
        /// change, including a delete, counts.
        /// </summary>
        public bool HasChanged()
        {
            if (null != myItemPriceTable.GetChanges())
                return true;

            return false;
        }

        /// <summary>
        /// Runs after every column change while attached. It expects the Delete column to hold a
        /// value System.Convert.ToBoolean accepts.
        /// </summary>
        private void myItemPriceTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName != "Delete" && System.Convert.ToBoolean(e.Row["Delete"]))
            {
                e.Row.BeginEdit();
                e.Row["Delete"] = false;
                e.Row.EndEdit();
            }

            // Validation runs only for columns whose name contains "Discount", such as
            // FixedDetailDiscount or DetailDiscount1 to DetailDiscount4, and only when a handler
            // has been set.
            if (e.Column.ColumnName.IndexOf("Discount") >= 0 && myInvalidDiscountFormatDelegate != null)
            {
                try
                {
                    // The result is discarded. Calculating against 0 only checks whether the text
                    // parses, and a parse failure surfaces as AppException.
                    CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0m, e.Row[e.Column.ColumnName].ToString());
                }
                catch (AppException ex)
                {
                    myInvalidDiscountFormatDelegate.Invoke(ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds candidate rows for item/UOM pairs: one per price category, one per debtor, one per
        /// creditor, or only the filtered one. It also sets a row filter on the table's DefaultView
        /// from the edit permissions. Generated rows carry Delete true, so unless the user edits
        /// them, PreSaveToDB drops them.
        /// </summary>
        public void AddAutoGenerate(DataTable uomTable, DataTable priceCategoryTable, 
            DataTable debtorTable, DataTable creditorTable, bool isFilterItem, 
            bool isFilterPriceCategory, bool isFilterDebtor, bool isFilterCreditor,
            string itemCode, string uom, string priceCategory, string debtor, string creditor,
            string debtorName, string creditorName, bool canEditDebtorPrice, bool canEditCreditorPrice)
        {
            // The snapshot must be taken before any row is added, so that the existence checks
            // below compare against rows that were already present.
            myOriginalItemPriceTable = myItemPriceTable.Copy();
            myAccNoItemPriceTable = myItemPriceTable.Clone();
            // The composite key lets AddAccNo use Rows.Contains to skip an item, UOM and account
            // that is already staged.
            myAccNoItemPriceTable.PrimaryKey = new DataColumn[]{myAccNoItemPriceTable.Columns["ItemCode"],
                myAccNoItemPriceTable.Columns["UOM"], myAccNoItemPriceTable.Columns["AccNo"]};
            myCategoryItemPriceTable = myItemPriceTable.Clone();
            myCategoryItemPriceTable.PrimaryKey = new DataColumn[]{myCategoryItemPriceTable.Columns["ItemCode"],
                myCategoryItemPriceTable.Columns["UOM"], myCategoryItemPriceTable.Columns["PriceCategory"]};

            // The handler is detached so that adding generated rows with Delete true does not
            // trigger the Delete reset. The finally block reattaches it even when generation
            // throws.
            BeginLoadItemPriceData();
            try
            {
                // An empty uom means every row visible in uomTable's DefaultView, each with its
                // own ItemCode and UOM. Otherwise only the given itemCode and uom are used.
                if (uom.Length == 0)//for all
                {
                    foreach (DataRowView itemUomRow in uomTable.DefaultView)
                    {
                        AddPriceType(creditor, creditorName, creditorTable, debtor, debtorName, debtorTable, isFilterCreditor, isFilterDebtor, isFilterPriceCategory, priceCategory, priceCategoryTable, itemUomRow["ItemCode"].ToString(), itemUomRow["UOM"].ToString());
                        // With no filter active, every price category is staged for each pair, and
                        // debtors and creditors are staged only when their prices may be edited.
                        // With a filter active, AddPriceType has already staged the filtered
                        // target.
                        if (!isFilterCreditor && !isFilterDebtor && !isFilterPriceCategory)
                        {

                            PreAddPriceCategory(priceCategoryTable, itemUomRow["ItemCode"].ToString(), itemUomRow["UOM"].ToString());
                            if (canEditDebtorPrice)
                            {
                                PreAddAccNo(debtorTable, itemUomRow["ItemCode"].ToString(), itemUomRow["UOM"].ToString());
                            }
                            
                            if (canEditCreditorPrice)
                            {
                                PreAddAccNo(creditorTable, itemUomRow["ItemCode"].ToString(), itemUomRow["UOM"].ToString());
                            }
                        }
                    }
                }
                else
                {
                    AddPriceType(creditor, creditorName, creditorTable, debtor, debtorName, debtorTable, isFilterCreditor, isFilterDebtor, isFilterPriceCategory, priceCategory, priceCategoryTable, itemCode, uom);
                    if (!isFilterCreditor && !isFilterDebtor && !isFilterPriceCategory)
                    {
                        PreAddPriceCategory(priceCategoryTable, itemCode, uom);
                        if (canEditDebtorPrice)
                        {
                            PreAddAccNo(debtorTable, itemCode, uom);
                        }

                        if (canEditCreditorPrice)
                        {
                            PreAddAccNo(creditorTable, itemCode, uom);
                        }
                    }
                }

                // In DataColumn expressions AND binds tighter than OR. This filter hides only rows
                // with a DebtorCode and no CreditorCode. When both permissions are true, no branch
                // runs and the existing RowFilter is left as it is.
                if (!canEditDebtorPrice & canEditCreditorPrice)
                {
                    this.myItemPriceTable.DefaultView.RowFilter = "CreditorCode IS NOT NULL AND DebtorCode IS NULL OR CreditorCode IS NULL AND DebtorCode IS NULL OR CreditorCode IS NOT NULL AND DebtorCode IS NOT NULL";
                }
                else if (canEditDebtorPrice & !canEditCreditorPrice)
                {
                    this.myItemPriceTable.DefaultView.RowFilter = "DebtorCode IS NOT NULL AND CreditorCode IS NULL OR DebtorCode IS NULL AND CreditorCode IS NULL OR DebtorCode IS NOT NULL AND CreditorCode IS NOT NULL";
                }
                else if (!canEditDebtorPrice && !canEditCreditorPrice)
                {
                    // Shows only rows where DebtorCode and CreditorCode are both null or both set,
                    // so rows with just one of them are hidden.
                    this.myItemPriceTable.DefaultView.RowFilter = "DebtorCode IS NULL AND CreditorCode IS NULL OR DebtorCode IS NOT NULL AND CreditorCode IS NOT NULL";
                }

                // Staged rows are copied into the real table with fresh temporary keys, because
                // their staging keys (-1, -2, ...) could clash with keys already in that table.
                foreach (DataRow accNoItemPriceRow in myAccNoItemPriceTable.Rows)
                {
                    string filter = string.Format("ItemCode = '{0}' AND UOM = '{1}' AND AccNo = '{2}'",
                        StringHelper.ToSingleQuoteString(accNoItemPriceRow["ItemCode"].ToString()),
                        StringHelper.ToSingleQuoteString(accNoItemPriceRow["UOM"].ToString()),
                        StringHelper.ToSingleQuoteString(accNoItemPriceRow["AccNo"].ToString()));
                    // Matching is done against the snapshot, not the live table, so rows added by
                    // this loop do not affect later checks. Each value passes through
                    // StringHelper.ToSingleQuoteString before it is placed inside the quoted
                    // filter.
                    if (myOriginalItemPriceTable.Select(filter).Length == 0)
                    {
                        DataRow newRow = myItemPriceTable.NewRow();
                        newRow.BeginEdit();
                        newRow["Delete"] = accNoItemPriceRow["Delete"];
                        newRow["ItemPriceKey"] = TempItemPriceKey();
                        newRow["ItemCode"] = accNoItemPriceRow["ItemCode"];
                        newRow["ItemDescription"] = accNoItemPriceRow["ItemDescription"];
                        newRow["UOM"] = accNoItemPriceRow["UOM"];
                        newRow["AccNo"] = accNoItemPriceRow["AccNo"];
                        newRow["CompanyName"] = accNoItemPriceRow["CompanyName"];
                        newRow["CurrencyCode"] = accNoItemPriceRow["CurrencyCode"];
                        newRow["UseFixedPrice"] = 'T';
                        newRow["LastUpdate"] = 0;
                        newRow.EndEdit();
                        myItemPriceTable.Rows.Add(newRow);
                    }
                }

                // Same merge for staged price category rows, matched on PriceCategory instead of
                // AccNo.
                foreach (DataRow categoryItemPriceRow in myCategoryItemPriceTable.Rows)
                {
                    string filter = string.Format("ItemCode = '{0}' AND UOM = '{1}' AND PriceCategory = '{2}'",
                        StringHelper.ToSingleQuoteString(categoryItemPriceRow["ItemCode"].ToString()),
                        StringHelper.ToSingleQuoteString(categoryItemPriceRow["UOM"].ToString()),
                        StringHelper.ToSingleQuoteString(categoryItemPriceRow["PriceCategory"].ToString()));
                    if (myOriginalItemPriceTable.Select(filter).Length == 0)
                    {
                        DataRow newRow = myItemPriceTable.NewRow();
                        newRow.BeginEdit();
                        newRow["Delete"] = categoryItemPriceRow["Delete"];
                        newRow["ItemPriceKey"] = TempItemPriceKey();
                        newRow["ItemCode"] = categoryItemPriceRow["ItemCode"];
                        newRow["ItemDescription"] = categoryItemPriceRow["ItemDescription"];
                        newRow["UOM"] = categoryItemPriceRow["UOM"];
                        newRow["PriceCategory"] = categoryItemPriceRow["PriceCategory"];
                        newRow["CompanyName"] = categoryItemPriceRow["CompanyName"];
                        newRow["CurrencyCode"] = categoryItemPriceRow["CurrencyCode"];
                        newRow["UseFixedPrice"] = 'T';
                        newRow["LastUpdate"] = 0;
                        newRow.EndEdit();
                        myItemPriceTable.Rows.Add(newRow);
                    }
                }
            }
            finally
            {
                // Reattaches the column-change handler that BeginLoadItemPriceData removed before
                // generation.
                EndLoadItemPriceData();
            }
        }

        /// <summary>
        /// Stages rows for a single filter. The checks run in this order: price category, then
        /// debtor, then creditor, and the first flag that is set wins. An empty target value under
        /// a set flag stages every entry of the matching lookup table.
        /// </summary>
        private void AddPriceType(string creditor, string creditorName, DataTable creditorTable, string debtor, string debtorName, DataTable debtorTable, bool isFilterCreditor, bool isFilterDebtor, bool isFilterPriceCategory, string priceCategory, DataTable priceCategoryTable, string itemCode, string uom)
        {
            if (isFilterPriceCategory)
                if (priceCategory.Length == 0)
                    PreAddPriceCategory(priceCategoryTable, itemCode, uom);
                else
                    AddPriceCategory(itemCode, uom, priceCategory);
            else if (isFilterDebtor)
            {
                // For a named debtor, the currency is taken from the first row of debtorTable with
                // that AccNo. The debtor must be present there, otherwise indexing [0] throws. The
                // creditor branch follows the same rule.
                if (debtor.Length == 0)
                    PreAddAccNo(debtorTable, itemCode, uom);
                else
                    AddAccNo(itemCode, uom, debtor, debtorName, debtorTable.Select("AccNo = '" + StringHelper.ToSingleQuoteString(debtor) + "'")[0]["CurrencyCode"].ToString());
            }
            else if (isFilterCreditor)
            {
                if (creditor.Length == 0)
                    PreAddAccNo(creditorTable, itemCode, uom);
                else
                    AddAccNo(itemCode, uom, creditor, creditorName, creditorTable.Select("AccNo = '" + StringHelper.ToSingleQuoteString(creditor) + "'")[0]["CurrencyCode"].ToString());
            }
        }

        /// <summary>
        /// Stages one row per row of accNoTable, which must have AccNo, CompanyName and
        /// CurrencyCode columns. Debtors and creditors share the one staging table, keyed only on
        /// ItemCode, UOM and AccNo.
        /// </summary>
        private void PreAddAccNo(DataTable accNoTable, string itemCode, string uom)
        {
            foreach (DataRow accNoRow in accNoTable.Rows)
            {
                AddAccNo(itemCode, uom, accNoRow["AccNo"].ToString(), accNoRow["CompanyName"].ToString(), accNoRow["CurrencyCode"].ToString());
            }
        }

        /// <summary>
        /// Stages one row per row of priceCategoryTable, using its PriceCategory column.
        /// </summary>
        private void PreAddPriceCategory(DataTable priceCategoryTable, string itemCode, string uom)
        {
            foreach (DataRow accNoRow in priceCategoryTable.Rows)
            {
                AddPriceCategory(itemCode, uom, accNoRow["PriceCategory"].ToString());
            }
        }

        private void AddPriceCategory(string itemCode, string uom, string priceCategory)
        {
            // A combination already staged, for example by the filtered pass and then the
            // unfiltered pass for the same item, is skipped.
            if (!myCategoryItemPriceTable.Rows.Contains(new object[] { itemCode, uom, priceCategory }))
            {
                // ItemDescTable must have a primary key on item code for Find. Items missing from
                // it get no staged row.
                DataRow itemRow = ItemDescTable.Rows.Find(itemCode);
                if (itemRow == null)
                    return;
                DataRow newRow = myCategoryItemPriceTable.NewRow();
                newRow.BeginEdit();
                newRow["Delete"] = true;
                // Staging keys count down from -1 by the number of staged rows. They only need to
                // be unique inside this table, because the merge assigns new keys.
                newRow["ItemPriceKey"] = -(myCategoryItemPriceTable.Rows.Count + 1);
                newRow["ItemCode"] = itemCode;
                newRow["ItemDescription"] = itemRow["Description"];
                newRow["UOM"] = uom;
                newRow["PriceCategory"] = priceCategory;
                newRow["UseFixedPrice"] = 'T';
                newRow["LastUpdate"] = 0;
                newRow.EndEdit();
                myCategoryItemPriceTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Mirrors AddPriceCategory for accounts. It also records company name and currency, which
        /// the merge copies into the item price table.
        /// </summary>
        private void AddAccNo(string itemCode, string uom, string accNo, string companyName, string currencyCode)
        {
            if (!myAccNoItemPriceTable.Rows.Contains(new object[] { itemCode, uom, accNo }))
            {
                DataRow itemRow = ItemDescTable.Rows.Find(itemCode);
                if (itemRow == null)
                    return;
                DataRow newRow = myAccNoItemPriceTable.NewRow();
                newRow.BeginEdit();
                newRow["Delete"] = true;
                // The first staged account gets -1, the second -2, and so on.
                newRow["ItemPriceKey"] = -(myAccNoItemPriceTable.Rows.Count + 1);
                newRow["ItemCode"] = itemCode;
                newRow["ItemDescription"] = itemRow["Description"];
                newRow["UOM"] = uom;
                newRow["AccNo"] = accNo;
                newRow["CompanyName"] = companyName;
                newRow["CurrencyCode"] = currencyCode;
                newRow["UseFixedPrice"] = 'T';
                newRow["LastUpdate"] = 0;
                newRow.EndEdit();
                myAccNoItemPriceTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Returns a key no row in the table already uses. Rows.Contains depends on the table's
        /// primary key being ItemPriceKey.
        /// </summary>
        private long TempItemPriceKey()
        {
            Random rnd = new Random();
            // The upper bound of Random.Next is exclusive, so keys fall between int.MinValue and
            // -2. They can never be zero or positive and so never overlap registry keys.
            long intKey = rnd.Next(int.MinValue, -1);
            // A new Random is created on every call, but a collision only causes another draw, so
            // uniqueness within the table still holds.
            while (myItemPriceTable.Rows.Contains(intKey))
            {
                intKey = rnd.Next(int.MinValue, -1);
            }
            return intKey;
        }

        /// <summary>
        /// Must run before the table is written to the database. The deletes come first, so keys
        /// are not taken from the registry for rows that are about to be dropped.
        /// </summary>
        internal void PreSaveToDB()
        {
            // Select() returns an array, so rows can be deleted while it is being enumerated.
            // Deleting an added row removes it, while deleting a loaded row marks it for deletion
            // in the database.
            foreach (DataRow itemPriceRow in myItemPriceTable.Select())
            {
                if (System.Convert.ToBoolean(itemPriceRow["Delete"]))
                    itemPriceRow.Delete();
            }

            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            // Only rows in the Added state are renumbered. Loaded rows keep their keys, and rows
            // removed above no longer appear.
            foreach (DataRow itemPriceRow in myItemPriceTable.Select("", "", DataViewRowState.Added))
            {
                // A negative key marks a temporary key from TempItemPriceKey, which is swapped for
                // the next GlobalUniqueKey value from the registry.
                if (CYDETOR.Data.Convert.ToInt64(itemPriceRow["ItemPriceKey"]) < 0)
                {
                    itemPriceRow.BeginEdit();
                    itemPriceRow["ItemPriceKey"] = dbRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    itemPriceRow.EndEdit();
                }
            }
        }

    }
}
