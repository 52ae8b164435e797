/*
 * Builds a stock-status table for a set of non-BOM item lines. Item codes are turned into Item doc
 * keys, and one SQL batch returns on-hand and available quantities per item, location and batch in
 * the base UOM. SummaryTable then adds the required quantity and balances taken from the lines.
 * Lines with no stock row are appended with zero stock, and rows that are neither required nor
 * present in the lines are removed. Every helper reads the static DBSetting, so they work only
 * after GetStockStatus has set it.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;


using MasterData = CYDETOR.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Manufacturing
{
    public sealed class StockStatus
    {
        private const string StockStatusSql = @"SELECT i.ItemCode, i.Description, u.UOM AS UOM, u.Rate, c.Location, ISNULL(b.BatchNo,'') AS BatchNo, 
COALESCE(SUM(b.BalQty),0)*u.Rate AS OnHandQty,(COALESCE(SUM(b.BalQty),0) + 
COALESCE((SELECT (SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)))/COALESCE(p.Rate,1) 
FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey 
WHERE p.ItemCode = i.ItemCode AND p.UOM = u.UOM AND p.Location = c.Location AND (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND p.Transferable = 'T' AND PO.ToDocType IS NULL) AND ((p.SmallestQty - p.TransferedQty) > 0 OR (p.FOCQty - p.FOCTransferedQty) > 0) GROUP BY p.Rate),0) -
COALESCE((SELECT (SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)))/COALESCE(s.Rate,1) 
FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey WHERE s.ItemCode = i.ItemCode AND s.UOM = u.UOM AND s.Location = c.Location AND (SO.Cancelled = 'F' AND SO.Transferable = 'T' AND s.Transferable = 'T' AND SO.ToDocType IS NULL) AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0) 
GROUP BY s.Rate),0) +
COALESCE((SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0))
FROM ASMOrder a1 INNER JOIN Item ON a1.ItemCode = Item.ItemCode
LEFT OUTER JOIN ItemUOM uA1 ON uA1.ItemCode = a1.ItemCode AND uA1.UOM=Item.BaseUOM WHERE a1.ItemCode = i.ItemCode AND uA1.UOM = u.UOM AND a1.Location = c.Location AND a1.Cancelled = 'F' AND ISNULL(a1.BatchNo,'')=ISNULL(b.BatchNo,'') AND a1.DocKey<>@DocKey),0) + 
COALESCE((-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0))
FROM ASMOrderDtl a2 INNER JOIN Item ON a2.ItemCode = Item.ItemCode
LEFT OUTER JOIN ItemUOM uA2 ON uA2.ItemCode = a2.ItemCode AND uA2.UOM = Item.BaseUOM 
INNER JOIN ASMOrder a3 ON a2.Dockey=a3.Dockey
WHERE a2.ItemCode = i.ItemCode AND 
uA2.UOM = u.UOM AND a2.Location = c.Location AND a3.Cancelled = 'F' AND ISNULL(a2.BatchNo,'')=ISNULL(b.BatchNo,'') AND a2.DocKey<>@DocKey),0))),0))*u.Rate AS AvailableQty
INTO #Temp

FROM Item i INNER JOIN ItemUOM u ON u.ItemCode = i.ItemCode CROSS JOIN Location c
LEFT OUTER JOIN ItemBatchBalQty b ON b.ItemCode = i.ItemCode AND b.UOM = u.UOM AND b.Location=c.Location
WHERE  i.StockControl = 'T' AND i.IsActive='T' AND i.DocKey IN(SELECT * FROM LIST(@DocKeyList)) 
GROUP BY i.ItemCode, i.Description, u.UOM, u.Rate, c.Location, ISNULL(b.BatchNo,'')

SELECT t.ItemCode, t.Description, t.Location, t.BatchNo, u.UOM, sum(t.OnHandQty) AS OnHandQty, sum(t.AvailableQty) AS AvailableQty 
FROM #Temp t 
INNER JOIN Item ON t.ItemCode = Item.ItemCode
INNER JOIN ItemUOM u ON u.ItemCode=t.ItemCode AND u.UOM=Item.BaseUOM
GROUP BY t.ItemCode, t.Description, t.Location, t.BatchNo, u.UOM
";

        private static DBSetting myDBSetting;

        #region Constructor

        internal StockStatus()
        {
        }

        #endregion

        #region Public function

        /// <summary>
        /// dtblNonBOMItem must carry the ItemCode, Description, Location, BatchNo and Qty columns
        /// that SummaryTable reads; docKey is the document left out of the assembly-order sums.
        /// </summary>
        public static DataTable GetStockStatus(DBSetting dbSetting, DataTable dtblNonBOMItem, Object docKey)
        {

            myDBSetting = dbSetting;
            DataTable dtbl = null;
            string strItem = "";

            foreach (DataRow dRow in dtblNonBOMItem.Rows)
            {
                // Joins item codes with a two-character separator, so A and B give "A\n\rB\n\r";
                // the next step drops the trailing separator to leave "A\n\rB".
                strItem = strItem + dRow["ItemCode"].ToString() + "\n\r";
            }

            if (strItem.Length > 0)
            {
                strItem = strItem.Substring(0, strItem.Length - 2);
            }

            dtbl = GetStock(GetItemDocKey(strItem),docKey);

            SummaryTable(ref dtbl,dtblNonBOMItem);

            return dtbl;
        }

        private static DataTable GetStock(string strItemDocKey, Object dockey)
        {
            return myDBSetting.GetDataTable(StockStatusSql, false, new SqlParameter("@DocKeyList", strItemDocKey),new SqlParameter("@DocKey", dockey));
        }

        private static String GetItemDocKey(String itemCodeList)
        {
            // Item codes go in as one string for LIST2. The found keys are comma-joined, so 5 and
            // 9 become ",5,9", and then "5,9" once the leading comma is cut.
            DataTable dtblDocKey = myDBSetting.GetDataTable("SELECT DocKey FROM Item WHERE ItemCode IN (SELECT * FROM LIST2(?))", false, itemCodeList);
            String strDocKey = "";

            foreach (DataRow dRow in dtblDocKey.Rows)
            {
                strDocKey = strDocKey + "," + dRow["DocKey"].ToString();
            }

            if (strDocKey.Length > 0)
            {
                strDocKey = strDocKey.Substring(1, strDocKey.Length - 1);
            }

            return strDocKey;
        }

        private static void SummaryTable(ref DataTable tableStock, DataTable dtblNonBOMItem)
        {
            // With no stock rows the method returns before adding ReqQty and the balance columns,
            // so item lines are not appended in that case.
            if (tableStock.Rows.Count == 0)
            { 
                return; 
            }

            Settings.DecimalSetting decSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);

            tableStock.Columns.Add("ReqQty", typeof(Decimal));
            tableStock.Columns.Add("OnHandBal", typeof(Decimal));
            tableStock.Columns.Add("AvailableBal", typeof(Decimal));


            foreach (DataRow tableRow in tableStock.Rows)
            {
                // Rows are matched to item lines on item code, location and batch; each value
                // passes through StringHelper.ToSingleQuoteString before it is placed in quotes in
                // the filter.
                String strSQL = String.Format("ItemCode='{0}' AND Location='{1}' AND BatchNo='{2}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["ItemCode"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["Location"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["BatchNo"].ToString()));

                // ReqQty sums Qty over every item line with the same key, so two lines of 2 and 3
                // give 5.
                Object reqQty = dtblNonBOMItem.Compute("SUM(Qty)", strSQL);

                tableRow["ReqQty"] = reqQty;

                // Balances subtract the rounded required quantity from the rounded stock; for
                // example, on-hand 10 and required 3 give OnHandBal 7.
                tableRow["OnHandBal"] = decSetting.RoundQuantity(tableRow["OnHandQty"]) - decSetting.RoundQuantity(tableRow["ReqQty"]);
                tableRow["AvailableBal"] = decSetting.RoundQuantity(tableRow["AvailableQty"]) - decSetting.RoundQuantity(tableRow["ReqQty"]);
            }

            // Another Table contain non BOM Item but did not key in any Stock

            DataTable tableRemain = dtblNonBOMItem.Copy();

            foreach (DataRow tableRow in dtblNonBOMItem.Rows)
            {
                String strSQL = String.Format("ItemCode='{0}' AND Location='{1}' AND BatchNo='{2}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["ItemCode"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["Location"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["BatchNo"].ToString()));

                // The check runs against the growing table, so several lines sharing one key add
                // only one row, whose ReqQty sums them all from the copy.
                if (tableStock.Select(strSQL).Length == 0)
                {
                    Object reqQty = tableRemain.Compute("SUM(Qty)", strSQL);

                    DataRow newRow = tableStock.NewRow();
                    newRow["ItemCode"] = tableRow["ItemCode"];
                    newRow["Description"] = tableRow["Description"];
                    newRow["Location"] = tableRow["Location"];
                    newRow["BatchNo"] = tableRow["BatchNo"];
                    newRow["ReqQty"] = reqQty;
                    newRow["OnHandQty"] = 0;
                    newRow["OnHandBal"] = decSetting.RoundQuantity(newRow["OnHandQty"]) - decSetting.RoundQuantity(newRow["ReqQty"]);
                    newRow["AvailableQty"] = 0;
                    newRow["AvailableBal"] = decSetting.RoundQuantity(newRow["AvailableQty"]) - decSetting.RoundQuantity(newRow["ReqQty"]);

                    tableStock.Rows.Add(newRow);
                }
            }

            // Not Include Item Which not contain sth.

            for (int i = tableStock.Rows.Count -1; i>=0; i--)
            {
                DataRow tableRow = tableStock.Rows[i];

                String strSQL = String.Format("ItemCode='{0}' AND Location='{1}' AND BatchNo='{2}'", CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["ItemCode"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["Location"].ToString()), CYDETOR.Misc.StringHelper.ToSingleQuoteString(tableRow["BatchNo"].ToString()));

                DataRow[] drs = dtblNonBOMItem.Select(strSQL);

                // A row stays if it has a required quantity or a matching item line; looping from
                // the end keeps indexes valid when Delete removes an added row at once.
                if (CYDETOR.Data.Convert.ToDecimal(tableRow["ReqQty"]) == 0 && drs.Length == 0)
                {
                    tableRow.Delete();
                }
            }

            // AcceptChanges removes rows still marked deleted and resets every row's state to
            // unchanged.
            tableStock.AcceptChanges();
        }

        #endregion
    }
}
