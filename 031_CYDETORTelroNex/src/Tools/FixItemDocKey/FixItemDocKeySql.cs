/*
 * Rebuilds item document keys on SQL Server inside one transaction. Opening-balance stock costing
 * is removed, and every Item row gets a fresh DocKey from the registry. Each item's ItemOpening
 * rows are then re-posted as an opening-balance stock transaction under its new key, dated the day
 * before the fiscal year starts. IsFixNeeded reports whether any DocKey is shared by several
 * items.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools.FixItemDocKey {

	internal class FixItemDocKeySql : FixItemDocKey {

        public override void Fix() {
            using (DBSetting dbSetting = myDBSetting.StartTransaction()) {
                // Every opening-balance document key found in StockDTL is removed from costing
                // first, so the re-posting below starts with no OB costing entries.
                DataTable dtOBKeys = dbSetting.GetDataTable("SELECT DISTINCT DocKey FROM StockDTL WHERE DocType='OB'", false);
                StockCosting costing = StockCosting.Create(dbSetting);
                foreach (DataRow dataRow in dtOBKeys.Rows) {
                    costing.Remove("OB", Convert.ToInt64(dataRow[0]));
                }

                DataTable dtItem = dbSetting.GetDataTable("SELECT ItemCode, DocKey FROM Item", false);
                DataTable dtItemOpening = dbSetting.GetDataTable("SELECT * FROM ItemOpening", false);

                DBRegistry registry = DBRegistry.Create(myDBSetting);
                foreach (DataRow dataRowItem in dtItem.Rows) {
                    dataRowItem.BeginEdit();
                    // Each item receives a new key from the registry, whether or not its old key
                    // was duplicated.
                    dataRowItem["DocKey"] = registry.IncOne(new GlobalUniqueKey());
                    dataRowItem.EndEdit();
                }
                dbSetting.SimpleSaveDataTable(dtItem, "SELECT ItemCode, DocKey FROM Item");

                // Openings are dated one day before the fiscal year start, so a year starting on
                // the 1st of a month posts them on the last day of the previous month.
                DateTime docDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate.AddDays(-1);

                StockTrans stock = null;
                dtItemOpening.DefaultView.Sort = "ItemCode, Seq";
                int n = 0;
                foreach (DataRow dataRowItem in dtItem.Rows) {
                    stock = new StockTrans(dbSetting, "OB", Convert.ToInt64(dataRowItem["DocKey"]));
                    foreach (DataRow dataRowItemOpening in dtItemOpening.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(dataRowItem["ItemCode"].ToString()) + "'", "Seq")) {
                        stock.Add(Convert.ToInt64(dataRowItemOpening["ItemOpeningKey"]),
                            System.Convert.ToString(dataRowItemOpening["ItemCode"]),
                            System.Convert.ToString(dataRowItemOpening["UOM"]),
                            System.Convert.ToString(dataRowItemOpening["Location"]),
                            dataRowItemOpening["BatchNo"],
                            DBNull.Value, DBNull.Value,
                            docDate,
                            Convert.ToDecimal(dataRowItemOpening["Qty"]),
                            Convert.ToDecimal(dataRowItemOpening["Cost"]), 0);
                    }
                    costing.Add(stock);
                    // Reports after each item; with 3 items the callback receives (3,1), (3,2),
                    // (3,3).
                    myUpdateProgress(dtItem.Rows.Count, ++n);
                }

                dbSetting.Commit();
            }
        }

        public override bool IsFixNeeded() {
            // Any DocKey value held by more than one Item row makes the query return a row. COUNT
            // ignores NULL, so items with NULL keys never count as duplicates.
            string sql = "SELECT TOP 1 DocKey FROM Item GROUP BY DocKey HAVING COUNT(DocKey) > 1";
            
            return myDBSetting.GetFirstDataRow(sql) != null;
        }

	} // class
} // namespace
