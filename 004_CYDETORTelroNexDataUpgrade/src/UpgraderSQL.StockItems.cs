/*
 * Copies stock master data (item groups, locations, items with their units of measure, bills of
 * materials, item prices and customer or supplier item prices) from legacy tables read through
 * GetParadoxDocumentTable into SQL tables on myConn. Each method loads the target SQL table with a
 * SELECT * fill, appends new rows mapped from the old rows, and writes only those added rows
 * through an adapter given a SqlCommandBuilder. Progress is shown per row with ShowUpgradeProgress
 * and per step with SetProgressionAction. Amounts and quantities pass through the shared
 * myDecimalSetting rounding helpers. UpgradeSupplierCustomerItemPrice picks up the ItemPrice key
 * from the registry where UpgradeStockItemPrice leaves it, so it must run after that method.
 */
using System;
using System.Windows.Forms;
using System.IO;

using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region Stock Methods
        /// <summary>
        /// Inserts one ItemGroup row for every old ITEMGRP row, with no check for codes that
        /// already exist in the SQL table.
        /// </summary>
        private void UpgradeStockGroup()
        {
            DataTable tabDebtorLedger = GetParadoxDocumentTable("SELECT * FROM ITEMGRP");
            // Filling the target table gives the new rows the SQL schema; filled rows stay
            // Unchanged, so the later Update only inserts the rows appended here.
            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM ItemGroup", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);

            // The counter starts at 1 so the first row is reported as 1 of maxProgress.
            int progression = 1;
            int maxProgress = tabDebtorLedger.Rows.Count;
            SetProgressionAction(UpgradeStockGroupName, ActionUpgrading);
            foreach (DataRow oldRow in tabDebtorLedger.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++, "Stock Group:" + oldRow["ItemGroup"].ToString());

                DataRow newRow = tabTrn.NewRow();
                // This table has no primary key, so an empty row can be added first and filled in
                // afterwards.
                tabTrn.Rows.Add(newRow);

                newRow["ItemGroup"] = oldRow["ItemGroup"];
                newRow["Description"] = oldRow["Description"];
                newRow["Desc2"] = oldRow["Desc2"];
                // A null note is left unset rather than converted; only present text goes through
                // Rtf.ToArialRichText.
                if (oldRow["Note"] != System.DBNull.Value)
                {
                    newRow["Note"] = Rtf.ToArialRichText(oldRow["Note"].ToString());
                }

                newRow["SalesCode"] = oldRow["SalesCode"];
                // Both discount codes take their values from the plain sales and purchase codes,
                // since the old rows supply no separate discount codes.
                newRow["SalesDiscountCode"] = oldRow["SalesCode"];
                newRow["CashSalesCode"] = oldRow["CashSalesCode"];
                newRow["SalesReturnCode"] = oldRow["SalesReturnCode"];
                newRow["PurchaseCode"] = oldRow["PurchaseCode"];
                newRow["PurchaseDiscountCode"] = oldRow["PurchaseCode"];
                newRow["PurchaseReturnCode"] = oldRow["PurchaseReturnCode"];
                newRow["LastUpdate"] = Convert.ToInt32(oldRow["LastUpdate"]);
                newRow.EndEdit();
            }

            // Constructing the builder hooks it to the adapter so it can generate the INSERT
            // command; without it Update has no InsertCommand for the added rows and throws.
            new SqlCommandBuilder(daTrn);
            // Nothing reaches the database until this call, so an exception inside the loop leaves
            // ItemGroup untouched.
            daTrn.Update(tabTrn);

            SetProgressionAction(UpgradeStockGroupName, ActionCompleted);
        }

        /// <summary>
        /// Inserts one Location row per old LOCATION row, apart from the two location codes held in
        /// OldLocation and myLocation.
        /// </summary>
        private void UpgradeStockLocation()
        {
            DataTable tabDebtorLedger = GetParadoxDocumentTable("SELECT * FROM LOCATION");
            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM LOCATION", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);

            int progression = 1;
            int maxProgress = tabDebtorLedger.Rows.Count;
            SetProgressionAction(UpgradeStockLocationName, ActionUpgrading);
            foreach (DataRow oldRow in tabDebtorLedger.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++, "Stock Location:" + oldRow["Location"].ToString());

                // Rows whose code matches OldLocation or myLocation are skipped entirely; they
                // still count toward the progress shown.
                if (oldRow["Location"].ToString() != OldLocation && oldRow["Location"].ToString() != myLocation)
                {
                    DataRow newRow = tabTrn.NewRow();
                    tabTrn.Rows.Add(newRow);

                    newRow["Location"] = oldRow["Location"];
                    newRow["Description"] = oldRow["Description"];
                    newRow["Desc2"] = oldRow["Desc2"];
                    newRow["Address1"] = oldRow["Address1"];
                    newRow["Address2"] = oldRow["Address2"];
                    newRow["Address3"] = oldRow["Address3"];
                    newRow["Address4"] = oldRow["Address4"];
                    newRow["Phone1"] = oldRow["Phone1"];
                    newRow["Phone2"] = oldRow["Phone2"];
                    newRow["Fax1"] = oldRow["Fax1"];
                    newRow["Fax2"] = oldRow["Fax2"];
                    // The old ContactPerson column feeds the new Contact column.
                    newRow["Contact"] = oldRow["ContactPerson"];
                    if (oldRow["Note"] != System.DBNull.Value)
                    {
                        newRow["Note"] = Rtf.ToArialRichText(oldRow["Note"].ToString());
                    }
                    // IsActive and LastUpdate go through the CYDETOR.Data.Convert helpers rather
                    // than being copied raw.
                    newRow["IsActive"] = Convert.ToBooleanText(oldRow["IsActive"]);
                    newRow["LastUpdate"] = Convert.ToInt32(oldRow["LastUpdate"]);
                    newRow.EndEdit();
                }
            }

            new SqlCommandBuilder(daTrn);
            daTrn.Update(tabTrn);

            SetProgressionAction(UpgradeStockLocationName, ActionCompleted);
        }

        /// <summary>
        /// Creates an Item row plus a base ItemUOM row for each old ITEM code not yet in Item, and
        /// up to two extra unit rows built from UOM1/Rate1 and UOM2/Rate2, then writes items first
        /// and units second.
        /// </summary>
        private void UpgradeStockItem()
        {

            DataTable tabItem = this.GetParadoxDocumentTable("SELECT * FROM ITEM");
            // UDF column descriptions for ITEM are fetched once and reused by CopyUDFFromDataRow
            // for every item.
            CYDETOR.TelroNex.UDF.UDFColumn[] udfValues = this.myUDFUtil.GetUDF("ITEM");

            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM Item", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);
            // The key lets Rows.Find look up codes, which would otherwise throw; it also makes
            // ItemCode unique and non-null in this table.
            tabTrn.PrimaryKey = new DataColumn[] { tabTrn.Columns["ItemCode"] };

            SqlCommand cmdUOM = new SqlCommand("SELECT * FROM ItemUOM", myConn);
            DataTable tabUOM = new DataTable();
            SqlDataAdapter daUOM = new SqlDataAdapter(cmdUOM);
            daUOM.Fill(tabUOM);
            // The unit table is keyed on the pair (ItemCode, UOM), so Find there takes an object
            // array in that column order.
            tabUOM.PrimaryKey = new DataColumn[] { tabUOM.Columns["ItemCode"], tabUOM.Columns["UOM"] };

            DBRegistry DBReg = DBRegistry.Create(myDBSetting);

            // Every inserted item takes its DocKey from DBReg.IncOne with this GlobalUniqueKey id,
            // one call per item.
            BaseRegistryID dockeyID = new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey();

            int progression = 1;
            int maxProgress = tabItem.Rows.Count;
            SetProgressionAction(UpgradeStockItemName, ActionUpgrading);
            foreach (DataRow oldRow in tabItem.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++, "Stock Item:" + oldRow["ItemCode"].ToString());

                // Null codes are skipped, and so is any code already in Item; since new rows are
                // added to tabTrn, a code repeated later in the old table is skipped too, keeping
                // only its first row.
                if (oldRow["ItemCode"] != System.DBNull.Value && tabTrn.Rows.Find(oldRow["ItemCode"].ToString()) == null)
                {//itemAndUOM table if have don't duplicated
                    DataRow newRow = tabTrn.NewRow();
                    newRow["ItemCode"] = oldRow["ItemCode"];
                    newRow["DocKey"] = DBReg.IncOne(dockeyID);
                    newRow["Description"] = oldRow["ItemDescription"];
                    newRow["Desc2"] = oldRow["ItemDesc2"];
                    if (oldRow["LongDescription"] != System.DBNull.Value)
                    {
                        newRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(oldRow["LongDescription"].ToString());
                    }
                    newRow["ItemGroup"] = oldRow["ItemGroup"];
                    newRow["AssemblyCost"] = oldRow["BOMOverheadCost"];
                    newRow["LeadTime"] = oldRow["LeadTime"];
                    newRow["StockControl"] = Convert.ToBooleanText(oldRow["StockControl"]);
                    // Serial and batch numbers are switched off and DutyRate is zeroed, whatever
                    // the old item held.
                    newRow["HasSerialNo"] = Convert.BooleanToText(false);
                    newRow["HasBatchNo"] = Convert.BooleanToText(false);
                    newRow["TaxType"] = oldRow["TaxType"];
                    newRow["DutyRate"] = 0m;
                    if (oldRow["Note"] != System.DBNull.Value)
                    {
                        newRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText(oldRow["Note"].ToString());
                    }
                    newRow["ImageFileName"] = oldRow["ImageFileName"];

                    newRow["IsActive"] = Convert.ToBooleanText(oldRow["IsActive"]);
                    newRow["LastUpdate"] = Convert.ToInt32(oldRow["LastUpdate"]);
                    // The chained assignment gives CreatedTimeStamp and LastModified the same
                    // instant; both user fields get "ADMIN".
                    newRow["CreatedTimeStamp"] = newRow["LastModified"] = DateTime.Now;
                    newRow["LastModifiedUserID"] = newRow["CreatedUserID"] = "ADMIN";
                    // Every item gets the one costing method held in myOldCostingMethod.
                    newRow["CostingMethod"] = myOldCostingMethod;

                    // The single old UOM becomes the sales, purchase, report and base unit alike.
                    newRow["SalesUOM"] = oldRow["UOM"].ToString();
                    newRow["PurchaseUOM"] = oldRow["UOM"].ToString();
                    newRow["ReportUOM"] = oldRow["UOM"].ToString();
                    newRow["BaseUOM"] = oldRow["UOM"].ToString();
                    this.CopyUDFFromDataRow(udfValues, oldRow, newRow);
                    newRow.EndEdit();
                    // The row is filled before Add because ItemCode is now a non-null key column;
                    // adding it empty would throw.
                    tabTrn.Rows.Add(newRow);

                    // The base unit row has rate 1, so price, cost and measurements are copied
                    // unscaled and only rounded.
                    DataRow itemUOMRow = tabUOM.NewRow();
                    itemUOMRow["ItemCode"] = oldRow["ItemCode"];
                    itemUOMRow["UOM"] = oldRow["UOM"].ToString();
                    itemUOMRow["Rate"] = 1m;
                    itemUOMRow["Shelf"] = oldRow["Shelf"].ToString();
                    itemUOMRow["Price"] = myDecimalSetting.RoundSalesPrice(oldRow["Price"]);
                    itemUOMRow["Cost"] = myDecimalSetting.RoundCost(oldRow["Cost"]);
                    itemUOMRow["RealCost"] = myDecimalSetting.RoundCost(oldRow["RealCost"]);
                    // MostRecentlyCost starts from the same old Cost as Cost.
                    itemUOMRow["MostRecentlyCost"] = myDecimalSetting.RoundCost(oldRow["Cost"]);
                    // Balance starts at zero on every unit row, and LastUpdate is 0 here while the
                    // item row keeps the old value.
                    itemUOMRow["BalQty"] = 0m;
                    itemUOMRow["MinQty"] = myDecimalSetting.RoundQuantity(oldRow["MinQty"]);
                    itemUOMRow["MaxQty"] = myDecimalSetting.RoundQuantity(oldRow["MaxQty"]);
                    itemUOMRow["NormalLevel"] = myDecimalSetting.RoundQuantity(oldRow["NormalLevel"]);
                    itemUOMRow["ReOLevel"] = myDecimalSetting.RoundQuantity(oldRow["ReOLevel"]);
                    itemUOMRow["ReOQty"] = myDecimalSetting.RoundQuantity(oldRow["ReOQty"]);
                    itemUOMRow["Weight"] = myDecimalSetting.RoundWeight(oldRow["Weight"]);
                    itemUOMRow["WeightUOM"] = oldRow["WeightUOM"];
                    itemUOMRow["Volume"] = myDecimalSetting.RoundVolume(oldRow["Volume"]);
                    itemUOMRow["VolumeUOM"] = oldRow["VolumeUOM"];
                    itemUOMRow["BarCode"] = oldRow["BarCode"];
                    itemUOMRow["LastUpdate"] = 0;

                    // With CopyReferenceCostToMinSalePrice set, the rounded old cost becomes the
                    // minimum sale price; otherwise it is -1.
                    if (this.myOption.CopyReferenceCostToMinSalePrice)
                        itemUOMRow["MinSalePrice"] = myDecimalSetting.RoundCost(oldRow["Cost"]);
                    else
                        itemUOMRow["MinSalePrice"] = -1;

                    itemUOMRow["MaxSalePrice"] = -1;
                    itemUOMRow["MinPurchasePrice"] = -1;
                    itemUOMRow["MaxPurchasePrice"] = -1;
                    itemUOMRow.EndEdit();
                    // The base row goes in before the extra units are processed, so a UOM1 equal
                    // to the base unit is caught by the Find that follows.
                    tabUOM.Rows.Add(itemUOMRow);

                    // An extra unit needs both a non-empty name and a non-zero rate; for example
                    // UOM1 "BOX" with Rate1 0 creates no row.
                    if (oldRow["UOM1"].ToString() != "" && Convert.ToDecimal(oldRow["Rate1"]) != 0m)
                    {//extra UOM1
                        string UOM1 = oldRow["UOM1"].ToString();
                        bool bGetBaseUOMName = false;
                        object[] parCode = new object[2] { oldRow["ItemCode"], UOM1 };

                        // When the name is already used for this item, a name shorter than 8
                        // characters first gets "_" appended; for example base "PCS" and UOM1
                        // "PCS" gives "PCS_". If that is taken, or the name has 8 or more
                        // characters, the loop below is used.
                        if (tabUOM.Rows.Find(parCode) != null)
                        {
                            if (UOM1.Length < 8)
                            {
                                UOM1 += "_";
                                parCode[1] = UOM1;
                                if (tabUOM.Rows.Find(parCode) == null)
                                {
                                    bGetBaseUOMName = true;
                                }
                            }

                            // The loop tries "UOM1", "UOM2" and so on until a name unused for this
                            // item is found; i restarts at 1 for each unit.
                            int i = 1;
                            while (!bGetBaseUOMName)
                            {//uom not equal it will happen, so we need $uom2 here
                                UOM1 = "UOM" + i.ToString();
                                parCode[1] = UOM1;
                                if (tabUOM.Rows.Find(parCode) == null)
                                {
                                    bGetBaseUOMName = true;
                                }
                                i++;
                            }

                        }

                        itemUOMRow = tabUOM.NewRow();
                        itemUOMRow["ItemCode"] = oldRow["ItemCode"];
                        itemUOMRow["UOM"] = UOM1;
                        // The conversion rate is rounded with the quantity rounding.
                        itemUOMRow["Rate"] = myDecimalSetting.RoundQuantity(oldRow["Rate1"]);
                        // A stored Price1 is used as is after rounding; otherwise the base price
                        // is multiplied by the rate, for example Price 2.50 and Rate1 12 give
                        // 30.00, rounded with RoundCost rather than RoundSalesPrice.
                        if (oldRow["Price1"] != System.DBNull.Value)
                        {
                            itemUOMRow["Price"] =
                                myDecimalSetting.RoundSalesPrice(oldRow["Price1"]);
                        }
                        else
                        {
                            itemUOMRow["Price"] =
                                myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Price"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        }
                        // Cost, RealCost, weight and volume scale by the rate, for example Cost
                        // 1.20 with Rate1 12 gives 14.40.
                        itemUOMRow["Cost"] =
                            myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Cost"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        itemUOMRow["RealCost"] =
                            myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["RealCost"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        itemUOMRow["BalQty"] = 0m;
                        // Stock level quantities are copied from the base unit without scaling by
                        // the rate.
                        itemUOMRow["MinQty"] = myDecimalSetting.RoundQuantity(oldRow["MinQty"]);
                        itemUOMRow["MaxQty"] = myDecimalSetting.RoundQuantity(oldRow["MaxQty"]);
                        itemUOMRow["NormalLevel"] = myDecimalSetting.RoundQuantity(oldRow["NormalLevel"]);
                        itemUOMRow["ReOLevel"] = myDecimalSetting.RoundQuantity(oldRow["ReOLevel"]);
                        itemUOMRow["ReOQty"] = myDecimalSetting.RoundQuantity(oldRow["ReOQty"]);
                        itemUOMRow["Weight"] =
                            myDecimalSetting.RoundWeight(Convert.ToDecimal(oldRow["Weight"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        itemUOMRow["WeightUOM"] = oldRow["WeightUOM"];
                        itemUOMRow["Volume"] =
                            myDecimalSetting.RoundVolume(Convert.ToDecimal(oldRow["Volume"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        itemUOMRow["VolumeUOM"] = oldRow["VolumeUOM"];
                        itemUOMRow["BarCode"] = "";//set to empty, because we dun have extra uom barcode in AC8
                        // The optional minimum sale price uses the scaled cost here, matching the
                        // scaled Cost above.
                        if (this.myOption.CopyReferenceCostToMinSalePrice)
                            itemUOMRow["MinSalePrice"] =
                                myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Cost"]) * Convert.ToDecimal(oldRow["Rate1"]));
                        else
                            itemUOMRow["MinSalePrice"] = -1;

                        itemUOMRow["MaxSalePrice"] = -1;
                        itemUOMRow["MinPurchasePrice"] = -1;
                        itemUOMRow["MaxPurchasePrice"] = -1;
                        itemUOMRow["LastUpdate"] = 0;
                        itemUOMRow.EndEdit();
                        tabUOM.Rows.Add(itemUOMRow);

                    }

                    // The second extra unit is copied only when myIsUpgradeValnoLix is false.
                    // Otherwise each item gets at most two unit rows.
                    if (!myIsUpgradeValnoLix)
                    {
                        // UOM2 uses the same collision rule as UOM1; its Find also sees the UOM1
                        // row just added, so UOM2 cannot reuse a name taken by UOM1 or its
                        // replacement.
                        if (oldRow["UOM2"].ToString() != "" && Convert.ToDecimal(oldRow["Rate2"]) != 0m)
                        {//extra UOM2
                            string UOM2 = oldRow["UOM2"].ToString();
                            bool bGetBaseUOMName = false;
                            object[] parCode = new object[2] { oldRow["ItemCode"], UOM2 };
                            if (tabUOM.Rows.Find(parCode) != null)
                            {
                                if (UOM2.Length < 8)
                                {
                                    UOM2 += "_";
                                    parCode[1] = UOM2;
                                    if (tabUOM.Rows.Find(parCode) == null)
                                    {
                                        bGetBaseUOMName = true;
                                    }
                                }
                                int i = 1;
                                while (!bGetBaseUOMName)
                                {//uom not equal it will happen, so we need $uom2 here
                                    UOM2 = "UOM" + i.ToString();
                                    parCode[1] = UOM2;
                                    if (tabUOM.Rows.Find(parCode) == null)
                                    {
                                        bGetBaseUOMName = true;
                                    }
                                    i++;
                                }

                            }


                            // Apart from using Price2 and Rate2, this row is built the same way as
                            // the UOM1 row.
                            itemUOMRow = tabUOM.NewRow();
                            itemUOMRow["ItemCode"] = oldRow["ItemCode"];
                            itemUOMRow["UOM"] = UOM2;
                            itemUOMRow["Rate"] = myDecimalSetting.RoundQuantity(oldRow["Rate2"]);
                            if (oldRow["Price2"] != System.DBNull.Value)
                            {
                                itemUOMRow["Price"] =
                                    myDecimalSetting.RoundSalesPrice(oldRow["Price2"]);
                            }
                            else
                            {
                                itemUOMRow["Price"] =
                                    myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Price"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            }
                            itemUOMRow["Cost"] =
                                myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Cost"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            itemUOMRow["RealCost"] =
                                myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["RealCost"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            itemUOMRow["BalQty"] = 0m;
                            itemUOMRow["MinQty"] = myDecimalSetting.RoundQuantity(oldRow["MinQty"]);
                            itemUOMRow["MaxQty"] = myDecimalSetting.RoundQuantity(oldRow["MaxQty"]);
                            itemUOMRow["NormalLevel"] = myDecimalSetting.RoundQuantity(oldRow["NormalLevel"]);
                            itemUOMRow["ReOLevel"] = myDecimalSetting.RoundQuantity(oldRow["ReOLevel"]);
                            itemUOMRow["ReOQty"] = myDecimalSetting.RoundQuantity(oldRow["ReOQty"]);
                            itemUOMRow["Weight"] =
                                myDecimalSetting.RoundWeight(Convert.ToDecimal(oldRow["Weight"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            itemUOMRow["WeightUOM"] = oldRow["WeightUOM"];
                            itemUOMRow["Volume"] =
                                myDecimalSetting.RoundVolume(Convert.ToDecimal(oldRow["Volume"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            itemUOMRow["VolumeUOM"] = oldRow["VolumeUOM"];
                            itemUOMRow["BarCode"] = "";//set to empty, because we dun have extra uom barcode in AC8
                            if (this.myOption.CopyReferenceCostToMinSalePrice)
                                itemUOMRow["MinSalePrice"] =
                                    myDecimalSetting.RoundCost(Convert.ToDecimal(oldRow["Cost"]) * Convert.ToDecimal(oldRow["Rate2"]));
                            else
                                itemUOMRow["MinSalePrice"] = -1;

                            itemUOMRow["MaxSalePrice"] = -1;
                            itemUOMRow["MinPurchasePrice"] = -1;
                            itemUOMRow["MaxPurchasePrice"] = -1;
                            itemUOMRow["LastUpdate"] = 0;
                            itemUOMRow.EndEdit();
                            tabUOM.Rows.Add(itemUOMRow);

                        }
                    }
                }
            }


            // Items are written before their unit rows; each adapter inserts only the rows added
            // during the loop.
            new SqlCommandBuilder(daTrn);
            daTrn.Update(tabTrn);

            new SqlCommandBuilder(daUOM);
            daUOM.Update(tabUOM);

            this.SetProgressionAction(UpgradeStockItemName, ActionCompleted);
        }

        /// <summary>
        /// Copies bill of materials lines whose parent and component codes both exist in the SQL
        /// Item table.
        /// </summary>
        private void UpgradeBOM()
        {
            // The ORDER BY only sets the order of processing and of the progress display.
            DataTable tabDebtorLedger = GetParadoxDocumentTable("SELECT * FROM BOM ORDER BY ItemCode");
            SqlCommand cmdItem = new SqlCommand("SELECT ItemCode FROM Item", myConn);
            DataTable tabItem = new DataTable();
            SqlDataAdapter daItem = new SqlDataAdapter(cmdItem);
            daItem.Fill(tabItem);
            // The key enables Find by code; the Item table is read once, so only items present in
            // SQL when this method starts count.
            tabItem.PrimaryKey = new DataColumn[] { tabItem.Columns["ItemCode"] };

            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM ItemBOM", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);

            int progression = 1;
            int maxProgress = tabDebtorLedger.Rows.Count;
            SetProgressionAction(UpgradeBOMName, ActionUpgrading);
            foreach (DataRow oldRow in tabDebtorLedger.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++, "Stock Item BOM:" + oldRow["ItemCode"].ToString());
                // A line whose parent or component code is missing from Item is silently skipped.
                if (tabItem.Rows.Find(oldRow["ItemCode"].ToString()) != null &&
                    tabItem.Rows.Find(oldRow["SubItemCode"].ToString()) != null)
                {
                    DataRow newRow = tabTrn.NewRow();
                    tabTrn.Rows.Add(newRow);

                    newRow["ItemCode"] = oldRow["ItemCode"].ToString();
                    newRow["SubItemCode"] = oldRow["SubItemCode"].ToString();
                    newRow["Qty"] = myDecimalSetting.RoundQuantity(oldRow["Qty"]);
                    newRow["OverheadCost"] = myDecimalSetting.RoundCost(oldRow["OverheadCost"]);
                    newRow.EndEdit();
                }
            }

            new SqlCommandBuilder(daTrn);
            daTrn.Update(tabTrn);

            SetProgressionAction(UpgradeBOMName, ActionCompleted);
        }

        /// <summary>
        /// Copies the old ITEMPRIC rows into ItemPrice, numbering them from a local counter, then
        /// stores the next free number in the registry.
        /// </summary>
        private void UpgradeStockItemPrice()
        {
            // The inner join drops price rows whose item is missing from old ITEM and supplies
            // B.UOM as a fallback unit.
            DataTable tabPrice = GetParadoxDocumentTable("SELECT A.*, B.UOM FROM ITEMPRIC A, ITEM B WHERE A.ItemCode=B.ItemCode");
            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM ItemPrice", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);

            SqlCommand cmdItem = new SqlCommand("SELECT ItemCode, BaseUOM FROM Item", myConn);
            DataTable tabItem = new DataTable();
            SqlDataAdapter daItem = new SqlDataAdapter(cmdItem);
            daItem.Fill(tabItem);

            int progression = 1;
            // Keys start at 1 no matter which ItemPriceKey values ItemPrice already holds.
            int itemPriceKey = 1;
            int maxProgress = tabPrice.Rows.Count;
            SetProgressionAction(UpgradeStockItemPriceName, ActionUpgrading);
            foreach (DataRow oldRow in tabPrice.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++, "Stock Item Price:" + oldRow["ItemCode"].ToString());

                DataRow newRow = tabTrn.NewRow();
                tabTrn.Rows.Add(newRow);
                newRow["ItemPriceKey"] = itemPriceKey++;
                newRow["ItemCode"] = oldRow["ItemCode"].ToString();
                // The code is passed through StringHelper.ToSingleQuoteString before it is placed
                // inside the quoted filter; the first match supplies the unit.
                DataRow[] tabItemRows = tabItem.Select(string.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(oldRow["ItemCode"].ToString())));
                if (tabItemRows.Length > 0)
                {
                    // The SQL item's BaseUOM is preferred; the old ITEM unit is used only when the
                    // item is absent from Item.
                    newRow["UOM"] = tabItemRows[0]["BaseUOM"];
                }
                else
                {
                    newRow["UOM"] = oldRow["UOM"].ToString();
                }
                // Each row's category goes through AddToPriceCategory before the row stores it, so
                // repeats of a category are passed in again for every row.
                this.AddToPriceCategory(oldRow["PriceCategory"].ToString());
                newRow["PriceCategory"] = oldRow["PriceCategory"];
                // The old FixedPrice column holds the flag, while the old Price column becomes the
                // new FixedPrice amount.
                newRow["UseFixedPrice"] = Convert.ToBooleanText(oldRow["FixedPrice"]);
                newRow["FixedPrice"] = myDecimalSetting.RoundSalesPrice(oldRow["Price"]);
                newRow["Price1"] = myDecimalSetting.RoundSalesPrice(oldRow["Price1"]);
                newRow["Qty1"] = myDecimalSetting.RoundQuantity(oldRow["Qty1"]);
                newRow["Price2"] = myDecimalSetting.RoundSalesPrice(oldRow["Price2"]);
                newRow["Qty2"] = myDecimalSetting.RoundQuantity(oldRow["Qty2"]);
                newRow["Price3"] = myDecimalSetting.RoundSalesPrice(oldRow["Price3"]);
                newRow["Qty3"] = myDecimalSetting.RoundQuantity(oldRow["Qty3"]);
                newRow["Price4"] = myDecimalSetting.RoundSalesPrice(oldRow["Price4"]);
                newRow["Qty4"] = myDecimalSetting.RoundQuantity(oldRow["Qty4"]);
                newRow["LastUpdate"] = Convert.ToInt32(oldRow["LastUpdate"]);
                newRow.EndEdit();
            }

            new SqlCommandBuilder(daTrn);
            daTrn.Update(tabTrn);

            // After the loop itemPriceKey is one past the last key used, for example three rows
            // use keys 1 to 3 and the registry is set to 4.
            DBRegistry DBReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID dockeyID = new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.ItemPriceKey();
            dockeyID.NewValue = itemPriceKey;
            DBReg.SetValue(dockeyID);

            this.SetProgressionAction(UpgradeStockItemPriceName, ActionCompleted);
        }

        /// <summary>
        /// Copies old SPCSITEM rows into ItemPrice for codes that match a debtor or creditor
        /// account, continuing the ItemPrice key sequence.
        /// </summary>
        private void UpgradeSupplierCustomerItemPrice()
        {
            // The join brings each item's base unit and its first and second extra unit names and
            // rates, used to pick the unit below.
            DataTable tabPrice = GetParadoxDocumentTable("SELECT A.*, B.UOM, B.UOM1, B.Rate1, B.UOM2, B.Rate2 FROM SPCSITEM A, ITEM B WHERE A.ItemCode=B.ItemCode");
            SqlCommand cmdTrn = new SqlCommand("SELECT * FROM ItemPrice", myConn);
            DataTable tabTrn = new DataTable();
            SqlDataAdapter daTrn = new SqlDataAdapter(cmdTrn);
            daTrn.Fill(tabTrn);

            // Debtor and creditor account numbers are merged into one table keyed on its only
            // column, so one Find checks both lists.
            SqlCommand cmdDCAccNo = new SqlCommand("SELECT AccNo FROM DEBTOR UNION ALL SELECT AccNo FROM CREDITOR", myConn);
            DataTable tabDCAccNo = new DataTable();
            SqlDataAdapter daDCAccNo = new SqlDataAdapter(cmdDCAccNo);
            daDCAccNo.Fill(tabDCAccNo);
            tabDCAccNo.PrimaryKey = new DataColumn[] { tabDCAccNo.Columns[0] };

            SqlCommand cmdItem = new SqlCommand("SELECT ItemCode, BaseUOM FROM Item", myConn);
            DataTable tabItem = new DataTable();
            SqlDataAdapter daItem = new SqlDataAdapter(cmdItem);
            daItem.Fill(tabItem);

            DBRegistry DBReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID dockeyID = new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.ItemPriceKey();

            // Numbering continues from the registry value written by UpgradeStockItemPrice, for
            // example 4 after three item price rows.
            int itemPriceKey = Convert.ToInt32(DBReg.GetValue(dockeyID));

            int progression = 1;
            int maxProgress = tabPrice.Rows.Count;
            SetProgressionAction(UpgradeCustomerSupplierItemPriceName, ActionUpgrading);
            foreach (DataRow oldRow in tabPrice.Rows)
            {
                this.ShowUpgradeProgress(maxProgress, progression++,
                    "Customer and Supplier Item Price:" +
                    oldRow["ItemCode"].ToString() + "," +
                    oldRow["SuppCustItemCode"].ToString());

                // Rows whose Code matches no debtor or creditor account are skipped and take no
                // key.
                if (tabDCAccNo.Rows.Find(oldRow["Code"].ToString()) != null)
                {
                    DataRow newRow = tabTrn.NewRow();
                    tabTrn.Rows.Add(newRow);

                    newRow["ItemPriceKey"] = itemPriceKey++;
                    newRow["ItemCode"] = oldRow["ItemCode"].ToString();
                    // UOMType "UOM2" maps to the item's first extra unit and "UOM3" to its second;
                    // if that unit's name or rate is null the base unit from old ITEM is used.
                    if (oldRow["UOMType"].ToString() == "UOM2")
                    {
                        if (oldRow["UOM1"] != DBNull.Value && oldRow["Rate1"] != DBNull.Value)
                        {
                            newRow["UOM"] = oldRow["UOM1"].ToString();
                        }
                        else
                        {
                            newRow["UOM"] = oldRow["UOM"].ToString();
                        }
                    }
                    else if (oldRow["UOMType"].ToString() == "UOM3")
                    {
                        if (oldRow["UOM2"] != DBNull.Value && oldRow["Rate2"] != DBNull.Value)
                        {
                            newRow["UOM"] = oldRow["UOM2"].ToString();
                        }
                        else
                        {
                            newRow["UOM"] = oldRow["UOM"].ToString();
                        }
                    }
                    else
                    {
                        // Any other UOMType uses the SQL item's BaseUOM, falling back to the old
                        // ITEM unit when the item is absent from Item.
                        DataRow[] tabItemRows = tabItem.Select(string.Format("ItemCode = '{0}'", StringHelper.ToSingleQuoteString(oldRow["ItemCode"].ToString())));
                        if (tabItemRows.Length > 0)
                        {
                            newRow["UOM"] = tabItemRows[0]["BaseUOM"];
                        }
                        else
                        {
                            newRow["UOM"] = oldRow["UOM"].ToString();
                        }
                    }
                    newRow["AccNo"] = oldRow["Code"];
                    newRow["SuppCustItemCode"] = oldRow["SuppCustItemCode"];
                    newRow["Ref"] = oldRow["Ref"];
                    // Customer and supplier prices never use a fixed price; only the four quantity
                    // price breaks are copied.
                    newRow["UseFixedPrice"] = Convert.BooleanToText(false);
                    newRow["FixedPrice"] = 0.0m;
                    newRow["Price1"] = myDecimalSetting.RoundSalesPrice(oldRow["Price1"]);
                    newRow["Qty1"] = myDecimalSetting.RoundQuantity(oldRow["Qty1"]);
                    newRow["Price2"] = myDecimalSetting.RoundSalesPrice(oldRow["Price2"]);
                    newRow["Qty2"] = myDecimalSetting.RoundQuantity(oldRow["Qty2"]);
                    newRow["Price3"] = myDecimalSetting.RoundSalesPrice(oldRow["Price3"]);
                    newRow["Qty3"] = myDecimalSetting.RoundQuantity(oldRow["Qty3"]);
                    newRow["Price4"] = myDecimalSetting.RoundSalesPrice(oldRow["Price4"]);
                    newRow["Qty4"] = myDecimalSetting.RoundQuantity(oldRow["Qty4"]);
                    newRow["LastUpdate"] = Convert.ToInt32(oldRow["LastUpdate"]);
                    newRow.EndEdit();
                }
            }

            new SqlCommandBuilder(daTrn);
            daTrn.Update(tabTrn);

            // The registry gets the next free key after this run, for example 4 plus five inserted
            // rows gives 9.
            dockeyID.NewValue = itemPriceKey;
            DBReg.SetValue(dockeyID);

            this.SetProgressionAction(UpgradeCustomerSupplierItemPriceName, ActionCompleted);
        }
        #endregion
    }
}
