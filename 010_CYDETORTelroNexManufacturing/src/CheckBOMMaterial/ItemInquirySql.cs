/*
 * SQL Server queries for the Check BOM Material report. QueryItem reads item header columns. Each
 * GetBOMItem variant sends a T-SQL batch that returns one row per direct component of an item,
 * with RequiredQty per unit, TotalRequiredQty = RequiredQty × @QtyMac, AvailableQty and BalanceQty
 * = AvailableQty − TotalRequiredQty. Variants _3 and _4 derive availability from on-hand plus open
 * PO, minus open SO, plus assembly order balances. Variants _2 and _4 add up balances across every
 * UOM converted by Rate, while _1 and _3 use the base UOM only. All four go through ExecuteSQL,
 * which opens its own connection for each call, so the #Temp tables of one batch don't meet
 * another's.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial {

    internal class ItemInquirySql : CheckBOMMaterialItemInquiry {

        public override DataTable QueryItem(string itemCode) {
            DataTable table = new DataTable();
            string selectCommand = "";
            // An empty code selects the item on whichever ItemBOM row the server returns first;
            // otherwise the code is passed as an NVarChar(30) parameter.
            if (itemCode == "")
            {
                selectCommand = "SELECT ItemCode, Description, Desc2, ItemGroup, ItemType FROM Item";
                selectCommand += " WHERE ItemCode = (SELECT top 1 ItemCode FROM ItemBOM)";
            }
            else
            {
                selectCommand = "SELECT ItemCode, Description, Desc2, ItemGroup, ItemType FROM Item";
                selectCommand += " WHERE ItemCode = @ItemCode";
            }
            // The connection is closed and disposed in finally. On a SqlException, the error goes
            // to DataError and the table, possibly empty, is still returned.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try {
                conn.Open();
                SqlDataAdapter myAdapter = new SqlDataAdapter(new SqlCommand(selectCommand, conn));
                myAdapter.SelectCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                if (itemCode != "")
                    myAdapter.SelectCommand.Parameters.Add("@ItemCode", SqlDbType.NVarChar, 30).Value = itemCode;

                myAdapter.Fill(table);

            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }


            return table;
        }

        public override DataTable GetBOMItem_1(string itemCode, decimal qty) {
            // Base UOM only. Example: Qty 2, @QtyMac 10 and BalQty 50 give TotalRequiredQty 20 and
            // BalanceQty 30.
            string sqlCommand = "SELECT b.SubItemCode, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, s.ItemGroup, s.ItemType, u.UOM, b.Qty AS RequiredQty, u.BalQty AS AvailableQty, (b.Qty*@QtyMac) AS TotalRequiredQty, (u.BalQty - (b.Qty*@QtyMac)) AS BalanceQty";
            sqlCommand += " FROM ItemBOM b";
            sqlCommand += " INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode";
            sqlCommand += " LEFT OUTER JOIN Item s ON s.ItemCode = b.SubItemCode";
            sqlCommand += " WHERE b.ItemCode = @ItemCode AND u.UOM = s.BaseUOM";

            return ExecuteSQL(sqlCommand, itemCode, qty);
        }

        public override DataTable GetBOMItem_2(string itemCode, decimal qty) {
            // #Temp holds one row per component per UOM, with the balance converted to base units
            // as BalQty × Rate. Example: PCS (rate 1) balance 5 plus BOX (rate 12) balance 2 gives
            // 5 + 24 = 29.
            string Query1 = "SELECT b.itemCode, b.SubItemCode, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, s.BaseUOM, u.UOM, u.Rate, b.Qty AS RequiredQty, (u.BalQty*u.Rate) AS AvailableQty INTO #Temp";
            Query1 += " FROM ITEMBOM b";
            Query1 += " INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode";
            Query1 += " LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode";
            Query1 += " LEFT OUTER JOIN Item s ON s.ItemCode = b.SubItemCode";
            Query1 += " WHERE b.ItemCode = @ItemCode";

            string Query2 = "SELECT a.SubItemCode, a.SubItemDesc, a.SubItemDesc2, b.UOM, a.RequiredQty, SUM(a.AvailableQty) AS AvailableQty, (a.RequiredQty*@QtyMac) AS TotalRequiredQty, SUM(a.AvailableQty) - (a.RequiredQty*@QtyMac) AS BalanceQty INTO #Temp1";
            Query2 += " FROM #Temp a";
            // The self-join with WHERE b.UOM = b.BaseUOM keeps the base UOM as the displayed UOM,
            // while SUM adds the a rows of every UOM; GROUP BY collapses them to one row per
            // component.
            Query2 += " LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode";
            Query2 += " WHERE b.UOM = b.BaseUOM";
            Query2 += " GROUP BY a.SubItemCode, a.SubItemDesc, a.SubItemDesc2, b.UOM, a.RequiredQty";

            // ItemGroup and ItemType are joined after grouping, so they need not appear in the
            // GROUP BY.
            string Query3 = "SELECT a.*, i.ItemGroup, i.ItemType FROM #Temp1 a";
            Query3 += " LEFT OUTER JOIN item i ON i.ItemCode = a.SubItemCode";

            // The statements run as one batch; SELECT INTO returns no rows, so the adapter fills
            // from the final SELECT.
            string sqlCommand = Query1 + "\n" + Query2 + "\n" + Query3;

            return ExecuteSQL(sqlCommand, itemCode, qty);
        }

        public override DataTable GetBOMItem_3(string itemCode, decimal Qty) {
            string Query = "SELECT b.SubItemCode, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, s.ItemGroup, s.ItemType, u.UOM, b.Qty AS RequiredQty, u.BalQty AS OnHandQty,";
            Query += " (SELECT COALESCE(SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)),0)";
            Query += " FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey";
            Query += " WHERE p.ItemCode = b.SubItemCode AND p.UOM = u.UOM AND (PO.Transferable = 'T' And PO.Cancelled = 'F' AND PO.ToDocType IS NULL) AND ((p.SmallestQty - p.TransferedQty) > 0 OR ";
            Query += " (p.FOCQty - p.FOCTransferedQty) > 0) AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F') AS POQty,";
            Query += " (SELECT COALESCE(SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)),0)";
            Query += " FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey";
            Query += " WHERE s.ItemCode = b.SubItemCode AND s.UOM = u.UOM AND (SO.Transferable = 'T' And SO.Cancelled = 'F' AND SO.ToDocType IS NULL) AND ((s.SmallestQty - s.TransferedQty) > 0 OR";
            Query += " (s.FOCQty - s.FOCTransferedQty) > 0) AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F') AS SOQty,";
            Query += " (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0))";
            Query += " FROM ASMOrder a1";
            // AOQty is left null when no assembly orders exist, so Querty2 wraps it in COALESCE.
            Query += " WHERE a1.ItemCode = b.SubItemCode AND a1.Cancelled = 'F')AS AOQty,";
            Query += " (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0))";
            Query += " FROM ASMOrderDtl a2";
            Query += " INNER JOIN ASMOrder C7 ON a2.DocKey = C7.DocKey";
            // AODtlQty is negated so that it subtracts in the sums below; its inner COALESCE makes
            // it 0 when no detail rows exist.
            Query += " WHERE a2.ItemCode = b.SubItemCode AND C7.Cancelled = 'F'),0))) AS AODtlQty";
            Query += " INTO #Temp";
            Query += " FROM ITEMBOM b INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode LEFT OUTER JOIN Item s ON s.ItemCode = b.SubItemCode";
            Query += " Where b.ItemCode = @ItemCode AND u.UOM = s.BaseUOM";

            string Querty2 = "SELECT SubItemCode, SubItemDesc, SubItemDesc2, UOM, RequiredQty, OnHandQty, POQty, SOQty, (COALESCE(AOQty,0)+AODtlQty) AS AOQty1,";
            // Example: OnHand 100, SO 30, PO 20, AOQty 10 and AODtlQty −5 give AvailableQty 95;
            // with RequiredQty 2 and @QtyMac 10, BalanceQty is 95 − 20 = 75.
            Querty2 += " (OnHandQty-SOQty+POQty+COALESCE(AOQty,0)+AODtlQty) AS AvailableQty, ItemGroup, ItemType, (RequiredQty*@QtyMac) AS TotalRequiredQty,";
            Querty2 += " (OnHandQty-SOQty+POQty+COALESCE(AOQty,0)+AODtlQty) - (RequiredQty*@QtyMac) AS BalanceQty FROM #Temp";

            string sqlCommand = Query + "\n" + Querty2;

            return ExecuteSQL(sqlCommand, itemCode, Qty);
        }

        public override DataTable GetBOMItem_4(string itemCode, decimal Qty) {
            string subWhere = "";

            // Unlike the other variants, an empty code falls back to the first item in ITEMBOM.
            if (itemCode == "") {
                subWhere = "WHERE b.ItemCode = (SELECT TOP 1 ItemCode FROM ITEMBOM)";
            }
            else {
                subWhere = "WHERE b.ItemCode = @ItemCode";
            }

            string Query1 = "SELECT b.ItemCode, b.SubItemCode, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, s.BaseUOM, u.UOM, u.Rate, b.Qty AS RequiredQty,";
            // Open PO quantity is divided by the line Rate and then multiplied by the UOM's Rate.
            // It gives NULL when no line matches, so Query2 treats a missing value as 0.
            Query1 += " (u.BalQty*u.Rate) AS OnHandQty, (SELECT (SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)))/COALESCE(p.Rate,1)";
            Query1 += " FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey";
            Query1 += " WHERE p.ItemCode = b.SubItemCode AND p.UOM = u.UOM AND (PO.Transferable = 'T' AND PO.Cancelled = 'F' AND PO.ToDocType IS NULL) AND (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType IS NULL) AND ((p.SmallestQty - p.TransferedQty) > 0 OR";
            Query1 += " (p.FOCQty - p.FOCTransferedQty) > 0) AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F' GROUP BY p.Rate)*u.Rate AS POQty,";
            Query1 += " (SELECT (SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)))/COALESCE(s.Rate,1)";
            Query1 += " FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey";
            Query1 += " WHERE s.ItemCode = b.SubItemCode AND s.UOM = u.UOM AND (SO.Transferable = 'T' And SO.Cancelled = 'F' AND SO.ToDocType IS NULL) ";
            Query1 += " AND ((s.SmallestQty - s.TransferedQty) > 0 OR";
            Query1 += " (s.FOCQty - s.FOCTransferedQty) > 0) AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F' GROUP BY s.Rate)*u.Rate AS SOQty,";
            Query1 += " (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0))";
            Query1 += " FROM ASMOrder a1";
            // Assembly order balances are computed only on the base UOM row (u.UOM = s.BaseUOM)
            // and are NULL on the other UOM rows, so the sum in Query2 counts them once.
            Query1 += " LEFT OUTER JOIN ItemUOM uA1 ON uA1.ItemCode = a1.ItemCode WHERE a1.ItemCode = b.SubItemCode AND uA1.UOM = s.BaseUOM AND u.UOM = s.BaseUOM AND a1.Cancelled = 'F') AS AOQty,";
            Query1 += " (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0))";
            Query1 += " FROM ASMOrderDtl a2";
            Query1 += " INNER JOIN ASMOrder C7 ON a2.DocKey = C7.DocKey";
            Query1 += " LEFT OUTER JOIN ItemUOM uA2 ON uA2.ItemCode = a2.ItemCode";
            Query1 += " WHERE a2.ItemCode = b.SubItemCode AND uA2.UOM = s.BaseUOM AND u.UOM = s.BaseUOM AND C7.Cancelled = 'F'),0))) AS AODtlQty ";
            Query1 += " INTO #Temp";
            Query1 += " FROM ITEMBOM b INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode LEFT OUTER JOIN Item s ON s.ItemCode = b.SubItemCode " + subWhere;

            // Sums the rows of every UOM for each component into base-unit totals, with the same
            // base-UOM self-join and grouping as GetBOMItem_2.
            string Query2 = "SELECT a.SubItemCode, a.SubItemDesc, a.SubItemDesc2, b.UOM, a.RequiredQty, SUM(a.OnHandQty) AS OnHandQty, SUM(COALESCE(a.POQty,0)) AS POQty, SUM(COALESCE(a.SOQty,0)) AS SOQty, (SUM(COALESCE(a.AOQty,0))+ SUM(COALESCE(a.AODtlQty,0))) AS AOQty1, ";
            Query2 += " SUM(a.OnHandQty-COALESCE(a.SOQty,0)+COALESCE(a.POQty,0)+COALESCE(a.AOQty,0)+COALESCE(a.AODtlQty,0)) AS AvailableQty, (a.RequiredQty*@QtyMac) AS TotalRequiredQty,";
            Query2 += " (SUM(a.OnHandQty-COALESCE(a.SOQty,0)+COALESCE(a.POQty,0)+COALESCE(a.AOQty,0)+COALESCE(a.AODtlQty,0))) - (a.RequiredQty*@QtyMac) AS BalanceQty INTO #Temp1";
            Query2 += " FROM #Temp a";
            Query2 += " LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode";
            Query2 += " WHERE b.UOM = b.BaseUOM";
            Query2 += " GROUP BY a.SubItemCode, a.SubItemDesc, a.SubItemDesc2, b.UOM, a.RequiredQty";


            string Query3 = "SELECT a.*, i.ItemGroup, i.ItemType FROM #Temp1 a";
            Query3 += " LEFT OUTER JOIN item i ON i.ItemCode = a.SubItemCode";

            string sqlCommand = Query1 + "\n" + Query2 + "\n" + Query3;
            return ExecuteSQL(sqlCommand, itemCode, Qty);
        }

        private DataTable ExecuteSQL(string cmdTxt, string itemCode, decimal qty) {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand(cmdTxt, conn);
            myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            // The old "SubItem" table is taken out of ResultDataSet; the new table is named
            // "SubItem" and goes only to the caller.
            if (myResultDataSet.Tables.Contains("SubItem"))
                myResultDataSet.Tables.Remove("SubItem");

            try {

                DataTable newTable = new DataTable("SubItem");
                conn.Open();


                myCmd.CommandText = cmdTxt;

                SqlDataAdapter myAdapter = new SqlDataAdapter(myCmd);
                myAdapter.SelectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                // AddWithValue sends @QtyMac as a decimal, and every variant multiplies
                // RequiredQty by it.
                myAdapter.SelectCommand.Parameters.AddWithValue("@QtyMac", qty);
                myAdapter.Fill(newTable);

                return newTable;

            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } catch (System.OverflowException) {
                AppMessage.ShowErrorMessage(Localizer.GetString(CheckBOMMaterialStringId.ErrorMessage_QtyToBeManufacturedTooLarge));
            }
            finally {
                conn.Close();
                conn.Dispose();
            }

            // Reached only after a caught error; AddSubDetail then adds no children for that item.
            return null;
        }

        public override void QueryItemBOM() {
            // Loads BOM lines joined with the parent's UOM rows and item record, keeping only rows
            // in the parent's base UOM. The result becomes ItemBOMTable.
            string sqlCommand = "SELECT * FROM ItemBOM A LEFT OUTER JOIN ItemUOM B ON A.ItemCode = B.ItemCode LEFT OUTER JOIN Item i ON i.ItemCode = B.ItemCode WHERE B.UOM = i.BaseUOM ";
            myItemBOMTable = myDBSetting.GetDataTable(sqlCommand, false);
        }
    }
}
