/*
 * Finds stock shortages caused by a document's detail lines and plans UOM conversions of the same
 * item to cover them. ApplyUOMConversion nets each row's quantity change by item, UOM, location
 * and batch. It keeps only items flagged for automatic UOM conversion and compares their demand
 * with on-hand minus consignment stock. For each shortage it picks one other UOM whose remaining
 * balance can supply it and adds that to an in-memory plan. The plan becomes a new conversion
 * document, which is either saved silently or shown in the entry form. Instances come from Create,
 * which fills the fields these steps read.
 */
using System;
using System.Data;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.Stock.StockUOMConversion;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// The base class holds the planning logic. The server-specific subclass supplies only the
    /// balance query.
    /// </summary>
    public class UOMConversionHelper
    {
        /// <summary>
        /// These fields are set once by Create. ApplyUOMConversion reads them later for database
        /// access, document numbering and the conversion's date.
        /// </summary>
        protected DBSetting myDBSetting;
        protected String myDocType, myDocNoFormatName;
        protected DateTime myDocumentDate;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The constructor is internal and does nothing. Create is the one place shown that fills
        /// the fields.
        /// </summary>
        internal UOMConversionHelper()
        { }

        /// <summary>
        /// Only the SQL server type yields an instance. Any other type goes to
        /// ThrowServerTypeNotSupportedException before any field is assigned.
        /// </summary>
        public static UOMConversionHelper Create(DBSetting dbSetting, String docType, String docNoFormatName, DateTime docDate)
        {
            UOMConversionHelper obj = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new UOMConversionHelperSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
        
            obj.myDBSetting = dbSetting;
            obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            obj.myDocType = docType;
            obj.myDocNoFormatName = docNoFormatName;
            obj.myDocumentDate = docDate;

            return obj;
        }

        /// <summary>
        /// The base version returns no table. UOMConversionHelperSQL overrides it with a query that
        /// returns the other UOMs' balances in smallest-UOM units.
        /// </summary>
        protected virtual DataTable GetItemBalQtyTable(String itemCode, String uomToExclude, String location, String batchNo)
        {
            return null;
        }

        /// <summary>
        /// Holds one row per item, UOM, location and batch. The composite primary key lets
        /// Rows.Find merge repeated lines. Rate is left empty here and is filled later in
        /// ApplyUOMConversion.
        /// </summary>
        private static DataTable CreateSameDetailTable()
        {
            DataTable sameDetailTable = new DataTable();
            sameDetailTable.Columns.Add(new DataColumn("ItemCode", typeof(String)));
            sameDetailTable.Columns.Add(new DataColumn("UOM", typeof(String)));
            sameDetailTable.Columns.Add(new DataColumn("Location", typeof(String)));
            sameDetailTable.Columns.Add(new DataColumn("BatchNo", typeof(String)));
            sameDetailTable.Columns.Add(new DataColumn("Qty", typeof(Decimal)));
            sameDetailTable.Columns.Add(new DataColumn("Rate", typeof(Decimal)));

            sameDetailTable.PrimaryKey = new DataColumn[] {sameDetailTable.Columns["ItemCode"], sameDetailTable.Columns["UOM"], sameDetailTable.Columns["Location"], sameDetailTable.Columns["BatchNo"]};

            return sameDetailTable;
        }

        /// <summary>
        /// Adds qty to the row matching the key, or creates that row with qty as its value. For
        /// example, lines of +3 and -1 for the same key end as one row with Qty 2.
        /// </summary>
        private static void UpdateToSameDetailTable(DataTable table, String itemCode, String uom, String location, String batchNo, Decimal qty)
        {
            DataRow row;

            row = table.Rows.Find(new Object[] {itemCode, uom, location, batchNo});
            if (row != null)
            {
                row.BeginEdit();
                row["Qty"] = CYDETOR.Data.Convert.ToDecimal(row["Qty"]) + qty;
                row.EndEdit();
            }
            else
            {
                row = table.NewRow();
                row["ItemCode"] = itemCode;
                row["UOM"] = uom;
                row["Location"] = location;
                row["BatchNo"] = batchNo;
                row["Qty"] = qty;
                row.EndEdit();
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Turns row states into net demand. Added rows count their current Qty. Deleted rows
        /// subtract their original Qty. Modified rows subtract the original and add the current
        /// value, unless noUpdateOriginalRow is set, in which case only the current value counts.
        /// Unchanged rows are skipped. For example, a row modified from 4 to 6 adds -4 and +6, for
        /// a net of 2.
        /// </summary>
        private static DataTable GroupSameDetailItemsIntoTable(DataTable detailTable, StockHelper stockHelper, Boolean noUpdateOriginalRow)
        {
            DataTable sameDetailTable = CreateSameDetailTable();

            // When a FOCQty column exists, that quantity is also counted against the item's base
            // UOM, in a separate entry from the row's own UOM.
            Boolean hasFixedMode = detailTable.Columns.Contains("FOCQty");

            foreach (DataRow row in detailTable.Rows)
            {
                Decimal qty;
                String itemCode, uom, location;
                String batchNo = "";
                Boolean isDocUOM = false;

                // Deleted rows can only be read through their Original version. Reading the
                // current version would throw.
                if (row.RowState == DataRowState.Deleted)
                {
                    itemCode = row["ItemCode", DataRowVersion.Original].ToString();

                    if (row.Table.Columns.Contains("UOM"))
                    {
                        uom = row["UOM", DataRowVersion.Original].ToString();
                    }
                    else
                    {
                        // Tables without a UOM column are taken to be in base UOM. isDocUOM
                        // records this so the FOC step does not look up the base UOM again.
                        uom = stockHelper.GetBaseUOM(itemCode);
                        isDocUOM = true;
                    }

                    location = row["Location", DataRowVersion.Original].ToString();

                    if (row.Table.Columns.Contains("BatchNo"))
                    {
                        batchNo = row["BatchNo", DataRowVersion.Original].ToString();
                    }

                    //Same as below.
                    qty = -CYDETOR.Data.Convert.ToDecimal(row["Qty", DataRowVersion.Original]);

                    // The row's UOM entry is updated first. The base UOM entry for the FOC
                    // quantity is updated next.
                    UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);

                    if (hasFixedMode)
                    {
                        //Need to get base UOM qty.
                        if (! isDocUOM)
                        {
                            uom = stockHelper.GetBaseUOM(itemCode);
                        }
                        //else uom already base UOM.

                        qty = -CYDETOR.Data.Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
                        UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);
                    }
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    // This reverses the quantity the row held before the edit, so only the change
                    // counts as new demand.
                    if (! noUpdateOriginalRow)
                    {
                        itemCode = row["ItemCode", DataRowVersion.Original].ToString();

                        if (row.Table.Columns.Contains("UOM"))
                        {
                            uom = row["UOM", DataRowVersion.Original].ToString();
                        }
                        else
                        {
                            uom = stockHelper.GetBaseUOM(itemCode);
                            isDocUOM = true;
                        }

                        location = row["Location", DataRowVersion.Original].ToString();

                        if (row.Table.Columns.Contains("BatchNo"))
                        {
                            batchNo = row["BatchNo", DataRowVersion.Original].ToString();
                        }

                        //Since modified, reverse the balance qty back with a negative value.
                        qty = -CYDETOR.Data.Convert.ToDecimal(row["Qty", DataRowVersion.Original]);

                        UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);

                        if (hasFixedMode)
                        {
                            //Need to get base UOM qty.
                            if (! isDocUOM)
                            {
                                uom = stockHelper.GetBaseUOM(itemCode);
                            }
            
                            qty = -CYDETOR.Data.Convert.ToDecimal(row["FOCQty", DataRowVersion.Original]);
                            UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);
                        }
                    }

                    // The current values are read again because the item, UOM, location or batch
                    // may differ from the original.
                    itemCode = row["ItemCode"].ToString();

                    if (row.Table.Columns.Contains("UOM"))
                    {
                        uom = row["UOM"].ToString();
                        // isDocUOM is reset here because the original-value branch above may have
                        // set it to true.
                        isDocUOM = false;
                    }
                    else
                    {
                        uom = stockHelper.GetBaseUOM(itemCode);
                        isDocUOM = true;
                    }

                    location = row["Location"].ToString();

                    if (row.Table.Columns.Contains("BatchNo"))
                    {
                        batchNo = row["BatchNo"].ToString();
                    }

                    //Other processes will use this combined detail table to calc the qty.
                    qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                    UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);

                    if (hasFixedMode)
                    {
                        //Need to get base UOM qty.
                        if (! isDocUOM)
                        {
                            uom = stockHelper.GetBaseUOM(itemCode);
                        }

                        qty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
                        UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);
                    }
                }
                else if (row.RowState == DataRowState.Added)
                {
                    // A new row has no original version, so only its current values count.
                    itemCode = row["ItemCode"].ToString();

                    if (row.Table.Columns.Contains("UOM"))
                    {
                        uom = row["UOM"].ToString();
                    }
                    else
                    {
                        uom = stockHelper.GetBaseUOM(itemCode);
                        isDocUOM = true;
                    }

                    location = row["Location"].ToString();

                    if (row.Table.Columns.Contains("BatchNo"))
                    {
                        batchNo = row["BatchNo"].ToString();
                    }

                    //Other processes will use this combined detail table to calc the qty.
                    qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                    UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);

                    if (hasFixedMode)
                    {
                        //Need to get base UOM qty.
                        if (! isDocUOM)
                        {
                            uom = stockHelper.GetBaseUOM(itemCode);
                        }

                        qty = CYDETOR.Data.Convert.ToDecimal(row["FOCQty"]);
                        UpdateToSameDetailTable(sameDetailTable, itemCode, uom, location, batchNo, qty);
                    }
                }
            }

            return sameDetailTable;
        }

        /// <summary>
        /// Holds the conversion plan: one row per item, source UOM, target UOM, location and batch.
        /// FromQty is counted in source units and Rate is the source UOM's rate. Conversions
        /// planned for the same key add up in one row.
        /// </summary>
        private static DataTable CreateInternalUOMConversionTable()
        {
            DataTable tempTable2 = new DataTable();
            tempTable2.Columns.Add(new DataColumn("ItemCode", typeof(String)));
            tempTable2.Columns.Add(new DataColumn("FromUOM", typeof(String)));
            tempTable2.Columns.Add(new DataColumn("ToUOM", typeof(String)));
            tempTable2.Columns.Add(new DataColumn("Location", typeof(String)));
            tempTable2.Columns.Add(new DataColumn("BatchNo", typeof(String)));
            tempTable2.Columns.Add(new DataColumn("FromQty", typeof(Decimal)));
            tempTable2.Columns.Add(new DataColumn("Rate", typeof(Decimal)));

            // The key lets later conversions between the same pair of UOMs be found and added to
            // the existing plan row.
            tempTable2.PrimaryKey = new DataColumn[] {tempTable2.Columns["ItemCode"], tempTable2.Columns["FromUOM"], tempTable2.Columns["ToUOM"],
                tempTable2.Columns["Location"], tempTable2.Columns["BatchNo"]};

            return tempTable2;
        }

        /// <summary>
        /// Returns the candidate UOM's balance in smallest-UOM units after conversions already
        /// planned in this run. Conversions out of that UOM subtract FromQty × Rate, rounded by the
        /// quantity setting. Conversions into it add the same amount. For example, a balance of 30
        /// with a planned 2-unit conversion out at rate 10 leaves 10.
        /// </summary>
        private static decimal GetSmallestBalQtyAfterApply(DBSetting dbSetting, DataTable tempTable2, DataRow row)
        {
            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            Decimal smallestBalQty = CYDETOR.Data.Convert.ToDecimal(row["SmallestBalQty"]);
            // With no plan yet, the queried balance stands as it is.
            if (tempTable2 == null || tempTable2.Rows.Count == 0)
                return smallestBalQty;

            // The values are passed through ToSingleQuoteString before being placed inside the
            // quoted DataTable.Select filter.
            String itemCode = StringHelper.ToSingleQuoteString(row["ItemCode"].ToString());
            String uom = StringHelper.ToSingleQuoteString(row["UOM"].ToString());
            String location = StringHelper.ToSingleQuoteString(row["Location"].ToString());
            String batchNo = StringHelper.ToSingleQuoteString(row["BatchNo"].ToString());
            String filter;
            
            // Plan rows where this UOM is the source reduce what it can still give.
            filter = String.Format("ItemCode = '{0}' AND FromUOM = '{1}' AND Location = '{2}' AND BatchNo = '{3}'", itemCode, uom, location, batchNo);
            foreach (DataRow conversionRow in tempTable2.Select(filter))
            {
                Decimal fromQty = CYDETOR.Data.Convert.ToDecimal(conversionRow["FromQty"]);
                Decimal rate = CYDETOR.Data.Convert.ToDecimal(conversionRow["Rate"]);
                //FromQty and FromRate will be negative, so just Subtract.
                Decimal amount = decimalSetting.RoundQuantity(fromQty * rate);
                smallestBalQty -= amount;
            }

            // Plan rows where this UOM is the target add to its balance.
            filter = String.Format("ItemCode = '{0}' AND ToUOM = '{1}' AND Location = '{2}' AND BatchNo = '{3}'", itemCode, uom, location, batchNo);
            foreach (DataRow conversionRow in tempTable2.Select(filter))
            {
                Decimal fromQty = CYDETOR.Data.Convert.ToDecimal(conversionRow["FromQty"]);
                Decimal rate = CYDETOR.Data.Convert.ToDecimal(conversionRow["Rate"]);
                Decimal amount = decimalSetting.RoundQuantity(fromQty * rate);

                smallestBalQty += amount;
            }

            return smallestBalQty;
        }

        /// <summary>
        /// Same as the four-argument overload with original quantities of modified rows included.
        /// </summary>
        public void ApplyUOMConversion(DataTable detailTable, long dockey, String docNo)
        {
            ApplyUOMConversion(detailTable, dockey, docNo, false);
        }

        /// <summary>
        /// dockey and docNo identify the calling document and are passed to the conversion form.
        /// Returns without action when nothing is short or when the user declines.
        /// </summary>
        public void ApplyUOMConversion(DataTable detailTable, long dockey, String docNo, Boolean noUpdateOriginalRow)
        {
            StockHelper stockHelper = StockHelper.Create(myDBSetting);
            // The net demand table is built from the detail rows before any database checks run.
            DataTable sameDetailTable = GroupSameDetailItemsIntoTable(detailTable, stockHelper, noUpdateOriginalRow);

            //Remove items without auto UOM conversion.
            for (Int32 i = sameDetailTable.Rows.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards because rows are deleted inside it.
                DataRow row = sameDetailTable.Rows[i];
                // Items whose AutoUOMConversion flag is missing or false are dropped. The rest get
                // their UOM rate, which the shortage maths needs.
                Object tempObj = myDBSetting.ExecuteScalar("SELECT AutoUOMConversion FROM Item WHERE ItemCode=?", new Object[] {row["ItemCode"].ToString()});
                if (tempObj == null || ! CYDETOR.Data.Convert.TextToBoolean(tempObj))
                {
                    row.Delete();
                }
                else
                {
                    row["Rate"] = stockHelper.GetItemUOMRate(row["ItemCode"].ToString(), row["UOM"].ToString());
                }
            }
            //Accept all deleted rows.
            sameDetailTable.AcceptChanges();


            //A table to hold those items which can apply UOM conversion internally.
            DataTable tempTable2 = CreateInternalUOMConversionTable();

            // After AcceptChanges the deleted rows are gone, so indexing only visits the kept
            // rows.
            for (Int32 i = 0; i < sameDetailTable.Rows.Count; i++)
            {
                DataRow row = sameDetailTable.Rows[i];
                // Conversion needs a stock-controlled item with more than one UOM. Items that fail
                // this are left out of the plan.
                if (stockHelper.IsStockControlItem(row["ItemCode"].ToString()) && stockHelper.GetUOMCount(row["ItemCode"].ToString()) > 1)
                {
                    String itemCode = row["ItemCode"].ToString();
                    String uom = row["UOM"].ToString();
                    String location = row["Location"].ToString();
                    String batchNo = "";

                    if (row.Table.Columns.Contains("BatchNo"))
                    {
                        batchNo = row["BatchNo"].ToString();
                    }

                    // Rate converts this UOM into smallest-UOM units. Available stock is on-hand
                    // minus consignment.
                    Decimal rate = CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
                    Decimal onHandQty = stockHelper.GetOnHandQty(itemCode, uom, location, batchNo);
                    Decimal consignmentQty = stockHelper.GetConsignmentQty(itemCode, uom, location, batchNo);

                    //Not enough qty, try to apply UOM conversion.
                    Decimal uomQty = onHandQty - consignmentQty - CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    // A negative uomQty means a shortage. For example, on-hand 10, consignment 2
                    // and demand 13 give -5.
                    if (uomQty < 0)
                    {
                        //Convert to smallest UOM Bal Qty, because all qty in Item Bal table is tracked using smallest UOM Bal Qty.
                        //Get Item Bal Table.
                        DataTable itemBalQtyTable = GetItemBalQtyTable(itemCode, uom, location, batchNo);

                        // The shortage is turned into smallest-UOM units. For example, a shortage
                        // of 5 at rate 1 becomes 5.
                        Decimal smallestBalQty = -(uomQty * rate);

                        Boolean converted = false;

                        // Larger UOMs, with a higher rate, are tried first in ascending rate
                        // order, so the smallest larger unit is broken down first.
                        foreach (DataRow balanceRow in itemBalQtyTable.Select("Rate > " + rate.ToString(CultureInfo.InvariantCulture), "Rate"))
                        {
                            //Get tempTable2 comb Solution.
                            Decimal rateAfterApply = GetSmallestBalQtyAfterApply(myDBSetting, tempTable2, balanceRow);
                            // fromQty2 is the shortage in source units.
                            Decimal fromRate = CYDETOR.Data.Convert.ToDecimal(balanceRow["Rate"]);
                            String fromUOM = balanceRow["UOM"].ToString();

                            //Can't apply because don't have enough qty in FromUOM; eg FromUOM = CTN, Qty = 1 and rate = 10, TOUOM = PCE Qty = 5 and Rate = 1, can't apply because Qty = 1 but needed Qty = 5
			                Decimal fromQty2 = smallestBalQty / fromRate;
                            // The source is skipped when its balance after planned conversions, in
                            // source units, is below the need. For example, a shortage of 25 at
                            // rate 1 against 2 units at rate 10 gives 20/10 - 2.5 = -0.5, so that
                            // UOM is skipped.
                            if (rateAfterApply / fromRate - fromQty2 < 0)
                            {
				                continue;
                            }

                            // The amount is rounded up to whole source units. For example, a need
                            // of 1.5 becomes 2, which may convert more than the shortage.
                            Decimal fromQty = Decimal.Ceiling(fromQty2);

                            // The plan key matches CreateInternalUOMConversionTable's order: item,
                            // FromUOM, ToUOM, location, batch.
                            DataRow planRow = tempTable2.Rows.Find(new Object[] {itemCode, fromUOM, uom, location, batchNo});
                            if (planRow == null)
                            {
                                planRow = tempTable2.NewRow();
                                planRow["ItemCode"] = itemCode;
                                planRow["Location"] = location;
                                planRow["BatchNo"] = batchNo;
                                planRow["FromUOM"] = fromUOM;
                                planRow["ToUOM"] = uom;
                                planRow["Rate"] = fromRate;
                                tempTable2.Rows.Add(planRow);
                            }

                            // A new plan row's FromQty starts empty and is read as a numeric
                            // before the amount is added.
                            planRow["FromQty"] = CYDETOR.Data.Convert.ToDecimal(planRow["FromQty"]) + fromQty;
                            planRow.EndEdit();

                            converted = true;
                            // Only one source UOM covers a shortage. There is no split across
                            // several UOMs.
                            break;
                        }

                        // When no larger UOM can cover the shortage, smaller UOMs are tried in
                        // descending rate order. For example, a shortage of 1 at rate 10 needs 10
                        // units at rate 1, which passes when that UOM holds 30.
                        if (! converted)
                        {
                            foreach (DataRow balanceRow in itemBalQtyTable.Select("Rate < " + rate.ToString(CultureInfo.InvariantCulture), "Rate DESC"))
                            {
                                //Get tempTable2 comb Solution.
                                Decimal rateAfterApply = GetSmallestBalQtyAfterApply(myDBSetting, tempTable2, balanceRow);
                                Decimal fromRate = CYDETOR.Data.Convert.ToDecimal(balanceRow["Rate"]);
                                String fromUOM = balanceRow["UOM"].ToString();

                                //Can't apply because don't have enough qty in FromUOM; eg FromUOM = CTN, Qty = 1 and rate = 10, TOUOM = PCE Qty = 5 and Rate = 1, can't apply because Qty = 1 but needed Qty = 5
                                Decimal fromQty2 = smallestBalQty / fromRate;
                                if (rateAfterApply / fromRate - fromQty2 < 0)
                                {
                                    continue;
                                }

                                Decimal fromQty = Decimal.Ceiling(fromQty2);

                                DataRow planRow = tempTable2.Rows.Find(new Object[] {itemCode, fromUOM, uom, location, batchNo});
                                if (planRow == null)
                                {
                                    planRow = tempTable2.NewRow();
                                    planRow["ItemCode"] = itemCode;
                                    planRow["Location"] = location;
                                    planRow["BatchNo"] = batchNo;
                                    planRow["FromUOM"] = fromUOM;
                                    planRow["ToUOM"] = uom;
                                    planRow["Rate"] = fromRate;
                                    tempTable2.Rows.Add(planRow);
                                }

                                planRow["FromQty"] = CYDETOR.Data.Convert.ToDecimal(planRow["FromQty"]) + fromQty;
                                planRow.EndEdit();

                                converted = true;
                                break;
                            }
                        }
                    }
                }
            }

            //Prompt user to confirm UOM conversion and apply if yes.
            if (tempTable2.Rows.Count > 0)
            {
                // When the silent setting is on, the confirmation is skipped and the conversion is
                // saved without showing the form.
                Boolean silentPerformUOMConversion = DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.SilentPerformUOMConversion());
                if (! silentPerformUOMConversion)
                {
                    // Declining leaves the plan unused and creates no conversion document.
                    if (! AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_UOMConversionThoseItems)))
                    {
                        return;
                    }
                }

                // Each plan row becomes one detail line with the source, target, quantity and
                // location.
                StockUOMConversion stockUOMConversion = StockUOMConversionCommand.Create(myDBSetting).AddNew();
                stockUOMConversion.EnableAutoLoadItemDetail = true;
                
                foreach (DataRow row in tempTable2.Rows)
                {
                    StockUOMConversionDetail detail = stockUOMConversion.AddDetail();
                    detail.ItemCode = CYDETOR.Data.Convert.ToDBString(row["ItemCode"]);
                    detail.Location = CYDETOR.Data.Convert.ToDBString(row["Location"]);
                    // The batch is copied only for document types other than "SO" and only when it
                    // is non-empty. This matches the balance query, which filters by batch only
                    // for those types.
                    if (myDocType != "SO" && row["BatchNo"].ToString().Length > 0)
                    {
                        detail.BatchNo = CYDETOR.Data.Convert.ToDBString(row["BatchNo"]);
                    }
                    detail.FromUOM = CYDETOR.Data.Convert.ToDBString(row["FromUOM"]);
                    detail.ToUOM = CYDETOR.Data.Convert.ToDBString(row["ToUOM"]);
                    detail.FromQty = CYDETOR.Data.Convert.ToDBDecimal(row["FromQty"]);
                }

                // The form is created before the header is filled. It is shown only on the
                // non-silent path.
                FormStockUOMConversionEntry form = new FormStockUOMConversionEntry(stockUOMConversion);

                
                // An unsaved calling document has no number yet, so the next number for its type,
                // format and date is fetched. The number is used in the description and the form
                // call.
                if (docNo == "<<New>>")
                {
                    docNo = TelroNex.Document.Document.CreateDocument(myDBSetting).GetDocumentNo(myDocType, myDocNoFormatName, myDocumentDate);
                }

                // The conversion takes the calling document's date, and its description refers to
                // that document's number.
                stockUOMConversion.DocDate = myDocumentDate;
                stockUOMConversion.Description = Localizer.GetString(StockUOMConversionStringId.GenerateUOMConversionFrom, docNo);                

                if (silentPerformUOMConversion)
                {
                    stockUOMConversion.Save();
                }
                else
                {
                    // On this path the form receives the calling document's type, key and number,
                    // and the save is left to the form.
                    form.CallFromSales(myDocType, dockey, docNo);
                }
            }
        }

        /// <summary>
        /// Supplies the balance query for SQL server databases.
        /// </summary>
        public class UOMConversionHelperSQL : UOMConversionHelper
        {
            /// <summary>
            /// Returns balances of the item's other UOMs at the location, excluding uomToExclude.
            /// Each row has its rate and its balance in smallest units as BalQty × Rate. Only
            /// positive balances are included, sorted by rate.
            /// </summary>
            protected override DataTable GetItemBalQtyTable(String itemCode, String uomToExclude, String location, String batchNo)
            {
                String condition = "";
                // Type "SO" is not limited to one batch. Other types add the batch condition.
                if (myDocType != "SO")
                {
                    condition += "AND A.BatchNo = ?";
                }

                // The condition is placed before ORDER BY, so its placeholder comes after
                // location. The parameter order below matches this.
                String sqlCode = String.Format("SELECT A.ItemCode, A.Location, A.UOM, A.BatchNo," +
                    "B.Rate, (A.BalQty * B.Rate) As SmallestBalQty FROM ItemBatchBalQty A, ItemUOM B WHERE A.ItemCode = B.ItemCode AND A.UOM = B.UOM AND " +
                    "A.ItemCode = ? AND A.UOM <> ? AND A.Location = ? AND (A.BalQty * B.Rate) > 0 {0} ORDER BY B.Rate", condition);

                // The number of parameters must match the placeholders, so batchNo is passed only
                // when the batch condition is present.
                if (condition.Length > 0)
                {
                    return myDBSetting.GetDataTable(sqlCode, false, new Object[] {itemCode, uomToExclude, location, batchNo});
                }
                else
                {
                    return myDBSetting.GetDataTable(sqlCode, false, new Object[] {itemCode, uomToExclude, location});
                }
            }
        }
    }
}
