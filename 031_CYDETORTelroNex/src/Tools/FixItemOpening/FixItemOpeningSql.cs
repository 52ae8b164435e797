/*
 * Re-posts every item's opening balance into stock costing on SQL Server in one transaction,
 * keeping existing item document keys. Items and ItemOpening rows are loaded with data adapters.
 * Each item's openings are gathered into an opening-balance stock transaction under the item's
 * DocKey and added to costing, with progress reported per item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GST;
using CYDETOR.Application;
using CYDETOR.TelroNex.Tools;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Tools.FixItemOpening {
	internal class FixItemOpeningSql : FixItemOpening {
        private const string LoadItemSql =
              "SELECT ItemCode, DocKey FROM ITEM "
            ;

        private const string LoadItemOpeningSql =
            "SELECT * FROM ItemOpening  ";


        public override void Fix() {
            base.Fix();

            DataTable dtItem = new DataTable();
            DataTable dtItemOpening = new DataTable();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try {
                // The cast to SqlCommand holds because Create only builds this class for SQL
                // servers.
                SqlDataAdapter daItem = new SqlDataAdapter((SqlCommand)dbSetting.CreateCommand(LoadItemSql));
                daItem.Fill(dtItem);
                SqlDataAdapter daItemOpening = new SqlDataAdapter((SqlCommand)dbSetting.CreateCommand(LoadItemOpeningSql));
                daItemOpening.Fill(dtItemOpening);


                StockTrans stock = null;
                StockCosting costing = StockCosting.Create(dbSetting);

                dtItemOpening.DefaultView.Sort = "ItemCode, Seq";

                int n = 0;
                foreach (DataRow dataRowItem in dtItem.Rows) {
                    stock = new StockTrans(dbSetting, "OB", Convert.ToInt64(dataRowItem["DocKey"]));
                    // Openings are matched by item code and taken in Seq order. The code is passed
                    // through StringHelper.ToSingleQuoteString before it goes inside the quoted
                    // filter. An item with no openings still gets an empty transaction added to
                    // costing.
                    foreach (DataRow dataRowItemOpening in dtItemOpening.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(dataRowItem["ItemCode"].ToString()) + "'", "Seq")) {
                        // Each opening keeps its own DocDate, whereas the key fix dates every
                        // opening the day before the fiscal year start.
                        stock.Add(Convert.ToInt64(dataRowItemOpening["ItemOpeningKey"]),
                            System.Convert.ToString(dataRowItemOpening["ItemCode"]),
                            System.Convert.ToString(dataRowItemOpening["UOM"]),
                            System.Convert.ToString(dataRowItemOpening["Location"]),
                            dataRowItemOpening["BatchNo"],
                            DBNull.Value, DBNull.Value,
                            Convert.ToDateTime(dataRowItemOpening["DocDate"]),
                            Convert.ToDecimal(dataRowItemOpening["Qty"]),
                            Convert.ToDecimal(dataRowItemOpening["Cost"]), 0);
                    }
                    costing.Add(stock);
                    myUpdateProgress(dtItem.Rows.Count, ++n);
                }

                dbSetting.Commit();
            }
            catch (SqlException ex) {
                // SQL errors go to DataError.HandleSqlException, and EndTransaction in finally
                // runs whether or not Commit was reached.
                DataError.HandleSqlException(ex);
            }
            finally {
                dbSetting.EndTransaction();
            }
        }

	} // class
} // namespace
