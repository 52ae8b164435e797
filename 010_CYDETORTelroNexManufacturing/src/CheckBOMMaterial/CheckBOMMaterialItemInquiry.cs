/*
 * Base for the Check BOM Material queries. Create returns the SQL Server subclass, and the virtual
 * query methods here only return null. AddSubDetail walks a bill of materials recursively and
 * flattens it into a result table, linking rows by Key and ParentKey and tagging each with its
 * depth. For every sub-item it picks one of four query variants from the helper's CalculateAllUOMs
 * and IncludePOSO flags. It checks each sub-item against a BOM table to see whether that sub-item
 * has children of its own. BuildSummary then merges the leaf rows, those not marked IsBomItem,
 * into one row per sub-item code.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial {
    public class CheckBOMMaterialItemInquiry {

        #region Constructor
        /// <summary>
        /// Each instance gets its own result dataset; the SQL subclass clears a "SubItem" table
        /// from it before each sub-item query.
        /// </summary>
        protected CheckBOMMaterialItemInquiry() {
            myResultDataSet = new DataSet();
        }

        public static CheckBOMMaterialItemInquiry Create(DBSetting aDBSetting) {
            CheckBOMMaterialItemInquiry dbOperator = null;
            // Only DBServerType.SQL yields an instance, an ItemInquirySql.
            if (aDBSetting.ServerType == DBServerType.SQL) {
                dbOperator = new ItemInquirySql();
            }
            else {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }
            // Set after construction because the constructor has no parameters, so a subclass
            // constructor cannot use myDBSetting yet.
            dbOperator.myDBSetting = aDBSetting;

            return dbOperator;
        }
        #endregion

        #region Querying
        /// <summary>
        /// Base versions return null or do nothing; ItemInquirySql overrides all six query methods.
        /// </summary>
        public virtual DataTable QueryItem(string itemCode) {
            return null;
        }

        public virtual DataTable GetBOMItem_1(string itemCode, decimal Qty) {
            return null;
        }

        public virtual DataTable GetBOMItem_2(string itemCode, decimal Qty) {
            return null;
        }

        public virtual DataTable GetBOMItem_3(string itemCode, decimal Qty) {
            return null;
        }

        public virtual DataTable GetBOMItem_4(string itemCode, decimal Qty) {
            return null;
        }

        public virtual void QueryItemBOM() {

        }

        /// <summary>
        /// Level is raised on entry, so a caller passing 0 gets Level 1 rows and their children get
        /// Level 2. nextKey is passed by ref, so keys stay unique across the recursion. Example:
        /// with parentKey 0 and nextKey 1, the first child gets Key 1, its two children get Keys 2
        /// and 3 with ParentKey 1, and the next sibling gets Key 4.
        /// </summary>
        public void AddSubDetail(DataTable resultTable, DataRow[] detailRow, DataTable bomTable, int parentKey, ref int nextKey, decimal qty, CheckBOMMaterialFormHelper helper, int level) {
            level++;

            foreach (DataRow item in detailRow) {
                DataTable checkTable = null;
                DataRow row = resultTable.NewRow();
                row["SubItemCode"] = item["SubItemCode"];
                row["Key"] = nextKey++;
                row["ParentKey"] = parentKey;
                row["RequiredQty"] = Convert.ToDecimal(item["RequiredQty"]);
                row["TotalRequiredQty"] = Convert.ToDecimal(item["TotalRequiredQty"]);
                row["SubItemDesc"] = item["SubItemDesc"];
                row["SubItemDesc2"] = item["SubItemDesc2"];
                row["ItemType"] = item["ItemType"];
                row["ItemGroup"] = item["ItemGroup"];
                row["UOM"] = item["UOM"];
                row["BalanceQty"] = Convert.ToDecimal(item["BalanceQty"]);
                row["AvailableQty"] = Convert.ToDecimal(item["AvailableQty"]);
                row["Level"] = level;
                // The PO/SO columns are filled only with IncludePOSO; otherwise they stay DBNull.
                // resultTable must already have every column assigned here.
                if (helper.IncludePOSO) {
                    row["OnHandQty"] = Convert.ToDecimal(item["OnHandQty"]);
                    row["POQty"] = Convert.ToDecimal(item["POQty"]);
                    row["SOQty"] = Convert.ToDecimal(item["SOQty"]);
                    row["AOQty1"] = Convert.ToDecimal(item["AOQty1"]);
                }
                // The row is added before recursing, so each parent comes before its children in
                // table order.
                resultTable.Rows.Add(row);

                // Find child
                if (bomTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(item["SubItemCode"].ToString()) + "'").Length != 0) {
                    // Add child items into the DataTable

                    if (helper.CalculateAllUOMs) {

                        if (!helper.IncludePOSO) {
                            // The sub-item's TotalRequiredQty is the multiplier for the next
                            // level. Example: 2 per unit × 10 units gives 20, and a component
                            // needing 3 per sub-item then gets TotalRequiredQty 60.
                            checkTable = GetBOMItem_2(item["SubItemCode"].ToString(), Convert.ToDecimal(item["TotalRequiredQty"]));
                        }
                        else {
                            checkTable = GetBOMItem_4(item["SubItemCode"].ToString(), Convert.ToDecimal(item["TotalRequiredQty"]));
                        }
                    }
                    else {
                        if (!helper.IncludePOSO) {
                            checkTable = GetBOMItem_1(item["SubItemCode"].ToString(), Convert.ToDecimal(item["TotalRequiredQty"]));
                        }
                        else {
                            checkTable = GetBOMItem_3(item["SubItemCode"].ToString(), Convert.ToDecimal(item["TotalRequiredQty"]));
                        }
                    }

                    // checkTable is null when the query failed (ExecuteSQL returns null), and
                    // no sub rows are added then.
                    DataRow[] drSubDetail = checkTable != null ? checkTable.Select() : new DataRow[0];
                    AddSubDetail(resultTable, drSubDetail, bomTable, Convert.ToInt32(row["Key"]), ref nextKey, Convert.ToDecimal(row["TotalRequiredQty"]), helper, level);

                    // Set only after the children are added; BuildSummary skips rows marked "T",
                    // so only leaf materials are totalled.
                    row["IsBomItem"] = "T";
                }
            }
        }

        /// <summary>
        /// The first row for a code copies its values. Later rows add to TotalRequiredQty and take
        /// the same amount off BalanceQty, while AvailableQty stays as first read. Example: code A
        /// with AvailableQty 100 needs 20, then 30, giving TotalRequiredQty 50 and BalanceQty 50.
        /// </summary>
        public DataTable BuildSummary(DataTable resultTable, CheckBOMMaterialFormHelper helper) {
            DataTable summaryTable = new DataTable("Summary");
            summaryTable.Columns.Add("SubItemCode");
            summaryTable.Columns.Add("TotalRequiredQty", typeof(decimal));
            summaryTable.Columns.Add("BalanceQty", typeof(decimal));
            summaryTable.Columns.Add("AvailableQty", typeof(decimal));
            summaryTable.Columns.Add("OnHandQty", typeof(decimal));
            summaryTable.Columns.Add("POQty", typeof(decimal));
            summaryTable.Columns.Add("SOQty", typeof(decimal));
            summaryTable.Columns.Add("AOQty1", typeof(decimal));

            foreach (DataRow item in resultTable.Rows) {
                // A DBNull IsBomItem turns into an empty string here, so rows that were never
                // marked are treated as leaves.
                if (item["IsBomItem"].ToString() != "T") {
                    DataRow[] selectRow = summaryTable.Select("SubItemCode = '" +
                                            StringHelper.ToSingleQuoteString(item["SubItemCode"].ToString()) + "'");
                    if (selectRow.Length == 0) {
                        DataRow newRow = summaryTable.NewRow();

                        newRow["SubItemCode"] = item["SubItemCode"];
                        newRow["TotalRequiredQty"] = item["TotalRequiredQty"];
                        newRow["BalanceQty"] = item["BalanceQty"];
                        newRow["AvailableQty"] = item["AvailableQty"];
                        // As in AddSubDetail, the PO/SO columns stay DBNull unless IncludePOSO is
                        // set.
                        if (helper.IncludePOSO) {
                            newRow["OnHandQty"] = item["OnHandQty"];
                            newRow["POQty"] = item["POQty"];
                            newRow["SOQty"] = item["SOQty"];
                            newRow["AOQty1"] = item["AOQty1"];
                        }

                        summaryTable.Rows.Add(newRow);
                    }
                    else {
                        selectRow[0]["TotalRequiredQty"] = Convert.ToDecimal(selectRow[0]["TotalRequiredQty"]) + Convert.ToDecimal(item["TotalRequiredQty"]);
                        selectRow[0]["BalanceQty"] = Convert.ToDecimal(selectRow[0]["BalanceQty"]) - Convert.ToDecimal(item["TotalRequiredQty"]);
                    }
                }
            }

            return summaryTable;
        }
        #endregion

        #region Data Member
        protected DBSetting myDBSetting;
        protected DataSet myResultDataSet;
        /// <summary>
        /// Filled by QueryItemBOM or through the ItemBOMTable setter.
        /// </summary>
        protected DataTable myItemBOMTable;
        #endregion

        #region Property
        public DataSet ResultDataSet {
            get { return myResultDataSet; }
        }

        public DataTable ItemBOMTable {
            get { return myItemBOMTable; }
            set { myItemBOMTable = value; }
        }
        #endregion
    }
}
