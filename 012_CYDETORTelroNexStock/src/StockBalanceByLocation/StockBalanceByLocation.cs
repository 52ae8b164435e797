/*
 * Runs the stock balance inquiry and pivots rows stored per location into one row per item, UOM
 * and batch, with a quantity and cost column for each chosen location. Create picks the SQL
 * subclass. Inquire builds SQL condition fragments from the criteria and passes them to the
 * virtual hooks GetStockBalance, GetStockNonTransaction and QueryItemSNTable, which fill
 * myDsResult. It then calls SummarizeTable and relates the master table to the serial-number
 * table. The base hooks are empty, so a subclass must create both named tables before the later
 * steps can find them.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation {
	public class StockBalanceByLocation {

        public const string MASTERTABLENAME = "StockBalByLocation";
        public const string DETAILSERIALNOTABLENAME = "ItemSerialNo";

		protected DBSetting myDBSetting;
        public DataSet myDsResult;
		protected StockBalanceByLocationCriteria myCriteria;

        public DataSet ResultDataSet
        {
            get { return myDsResult; }
        }

		protected  StockBalanceByLocation() {
		}

		/// <summary>
		/// Only DBServerType.SQL produces an instance, a StockBalanceByLocationSQL. Any other
		/// server type goes to dbSetting.ThrowServerTypeNotSupportedException.
		/// </summary>
		public static StockBalanceByLocation Create(DBSetting dbSetting) {
			StockBalanceByLocation obj = null;
			if(dbSetting.ServerType == DBServerType.SQL)
				obj = new StockBalanceByLocationSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			
			// The protected constructor takes no arguments, so the setting is assigned here,
			// before any hook that needs it can run.
			obj.myDBSetting = dbSetting;
			return obj;
		}

		public void Inquire(StockBalanceByLocationCriteria criteria) {
			
			myCriteria = criteria;
            // Each call starts a fresh DataSet, so ResultDataSet holds only the latest inquiry.
            myDsResult = new DataSet();

			string whereSQL = "";
            
			// Traced: active and inactive both true adds no filter; active only adds IsActive='T';
			// inactive only adds 'F'; both false also enters this branch and adds 'F'.
			if (!myCriteria.ActiveItem || !myCriteria.InactiveItem)
            {
                if (!myCriteria.ActiveItem)
                    whereSQL = " AND i.IsActive='F'";
                else
                    whereSQL = " AND i.IsActive='T'";
            }

            // Print-empty-batch keeps only stock rows with no batch number.
            if (myCriteria.BatchOption == StockBalancePrintBatchOption.PrintEmptyBatch)
                whereSQL += " AND s.BatchNo IS NULL";

            // Stock Location Filter
            string stockLocation = "";         
            // With an empty list, no location condition is added and an empty string is passed on.
            // Otherwise the codes are joined into one string, bound as @LocationList and expanded
            // in SQL by List2.
            if (myCriteria.StockLocationList.Count != 0)
            {
                stockLocation = StringHelper.ToList2String(myCriteria.StockLocationList.ToArray());
                whereSQL += " AND s.Location IN(SELECT * FROM List2(@LocationList))";
            }

			string UOMOptionWhereSQL = "";
			// Picks the UOM join: the item's ReportUOM, the stock row's own UOM, or the item's
			// BaseUOM for any other option.
			if(myCriteria.UOMOption == ShowUOMOption.ShowDefaultReportUOM)
				UOMOptionWhereSQL = "u1.UOM=i.ReportUOM";
            else if (myCriteria.UOMOption == ShowUOMOption.ShowMultiUOM)
                UOMOptionWhereSQL = "u1.UOM=s.UOM";
            else
                UOMOptionWhereSQL = "u1.UOM=i.BaseUOM";

			GetStockBalance(whereSQL, UOMOptionWhereSQL, stockLocation);

            // Items with no transactions are added only for IncludeNonTransactionItem; the other
            // zero-balance options skip this query.
            if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.IncludeNonTransactionItem)
            {
                GetStockNonTransaction(whereSQL,stockLocation);
            }


            #region Item Serial No
            QueryItemSNTable();

            #endregion

            // Summarize the result to create dataset
            SummarizeTable();

            // The relation's last argument is false, so no constraints are created and serial rows
            // need not match a master row.
            DataColumn[] MasterColumns = new DataColumn[2];
            MasterColumns[0] = myDsResult.Tables[MASTERTABLENAME].Columns["ItemCode"];
            MasterColumns[1] = myDsResult.Tables[MASTERTABLENAME].Columns["BatchNo"];
            DataColumn[] DetailColumns = new DataColumn[2];
            DetailColumns[0] = myDsResult.Tables[DETAILSERIALNOTABLENAME].Columns["ItemCode"];
            DetailColumns[1] = myDsResult.Tables[DETAILSERIALNOTABLENAME].Columns["BatchNo"];
            myDsResult.Relations.Add("MasterItemSNRelation", MasterColumns, DetailColumns, false);
		}

        /// <summary>
        /// This function is used in Stock Balance Report only.
        /// 1. Summarize the StockTable to transform to new DataTable for report
        /// </summary>
        private void SummarizeTable()
        {
            // The copy keeps the original per-location rows. Clear empties the live table but
            // keeps its schema, which is then reshaped in place.
            DataTable stockTable = myDsResult.Tables[MASTERTABLENAME].Copy();
            myDsResult.Tables[MASTERTABLENAME].Clear();
            DataTable newTable = myDsResult.Tables[MASTERTABLENAME];


            // Location and totals move into the Loc columns, so they are dropped from the
            // summarized table.
            newTable.Columns.Remove("Location");
            newTable.Columns.Remove("TotalQty");
            newTable.Columns.Remove("TotalCost");

            List<string> locationList = myCriteria.StockLocationList;
            foreach(string location in locationList)     
            {
                // The list position gives the column number; for locations [A, B] this adds
                // Loc0Qty, Loc0Cost, Loc1Qty and Loc1Cost. A repeated code gets the same first
                // index from IndexOf, and adding the same column name again throws
                // DuplicateNameException.
                DataColumn newDC = new DataColumn("Loc" + locationList.IndexOf(location).ToString()+"Qty", typeof(decimal));
                newTable.Columns.Add(newDC);
                newDC = new DataColumn("Loc" + locationList.IndexOf(location).ToString() + "Cost", typeof(decimal));
                newTable.Columns.Add(newDC);
            }


            DataColumn[] keys = new DataColumn[3];
            keys[0] = newTable.Columns["ItemCode"];
            keys[1] = newTable.Columns["UOM"];
            keys[2] = newTable.Columns["BatchNo"];
            // This key lets Rows.Find merge rows for the same item, UOM and batch from different
            // locations into one row.
            newTable.PrimaryKey = keys;

            foreach (DataRow stockRow in stockTable.Rows)
            {
                // Location codes are compared ignoring case. Each stock row's Location must appear
                // in StockLocationList; otherwise the index is -1 and no Loc-1 column exists.
                int stockLocationIndex = locationList.FindIndex(delegate(String x) { return x.Equals(stockRow["Location"].ToString(), StringComparison.OrdinalIgnoreCase); });
                DataRow newRow = newTable.Rows.Find(new object[] { stockRow["ItemCode"], stockRow["UOM"], stockRow["BatchNo"] });
                if (newRow == null)
                {
                    newRow = newTable.NewRow();
                    // Copies only the columns that still exist, which leaves out Location,
                    // TotalQty and TotalCost.
                    foreach (DataColumn dc in stockTable.Columns)
                    {
                        if (newTable.Columns.Contains(dc.ColumnName))
                        {
                            newRow[dc.ColumnName] = stockRow[dc.ColumnName];
                        }
                    }

                    newRow["Loc" + stockLocationIndex + "Qty"] = CYDETOR.Data.Convert.ToDecimal(stockRow["TotalQty"]);
                    newRow["Loc" + stockLocationIndex + "Cost"] = CYDETOR.Data.Convert.ToDecimal(stockRow["TotalCost"]);
                    newTable.Rows.Add(newRow);
                }
                else
                {
                    // Example: item X in PCS with no batch, 5 at A and 3 at B, becomes one row
                    // with Loc0Qty 5 and Loc1Qty 3. A second stock row with the same key and
                    // location overwrites the first; it is not added to it.
                    newRow["Loc" + stockLocationIndex + "Qty"] = CYDETOR.Data.Convert.ToDecimal(stockRow["TotalQty"]);
                    newRow["Loc" + stockLocationIndex + "Cost"] = CYDETOR.Data.Convert.ToDecimal(stockRow["TotalCost"]);
                }
            }
        }


        /// <summary>
        /// Overridden by the subclass to fill the master table with ItemCode, UOM, BatchNo,
        /// Location, TotalQty and TotalCost, which SummarizeTable and the relation read.
        /// </summary>
        protected virtual void GetStockBalance(string whereSQL, string UOMOptionWhereSQL, string stockLocation)
        {
        }
        /// <summary>
        /// Called only for IncludeNonTransactionItem, with the same condition fragment and location
        /// list as GetStockBalance.
        /// </summary>
        protected virtual void GetStockNonTransaction(string whereSQL, string stockLocation)
        { 
        }

        /// <summary>
        /// Must create the serial-number table with ItemCode and BatchNo columns, or adding the
        /// relation in Inquire fails.
        /// </summary>
        protected virtual void QueryItemSNTable()
        {

        }

    }
}
