/*
 * Works out cost, profit, margin and markup for the lines of a sales document and keeps the
 * results in private copies of the caller's tables. The constructor copies the master, detail and
 * package tables and removes unwanted rows. It then adds result columns and fills them, line by
 * line, in one pass. Each line's unit cost comes from a script method called GetUnitCost when the
 * script marks the event as handled, and otherwise from stock costing or the cost already stored
 * on the line. Package lines are totalled into their parent detail row. Enabled footer amounts are
 * added as extra rows that are all profit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Everything is done in the constructor, so a new instance has to be made to recalculate.
    /// Callers read the results from DetailTable and PackageDetailTable. The other members only
    /// support that one pass.
    /// </summary>
    public class SalesProfitCalculator
    {
        /// <summary>
        /// Used by every helper this class creates: stock, footer, registry, decimal settings and
        /// script.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Only row 0 of this copy is read, for InclusiveTax, DocDate and its original value, the
        /// footer amounts and DocKey, so the master table must have at least one row.
        /// </summary>
        private DataTable myMasterTable;
        private DataTable myDataTable;
        private DataTable myPackageDetailTable;
        private DateTime myDocDate;
        /// <summary>
        /// Stored by the constructor but not read in the calculation.
        /// </summary>
        private decimal myCurrencyRate;
        /// <summary>
        /// Picks which branch of CalculateUpdateToDateCost runs. QT and SO always recost from
        /// stock. DO, IV, CS and DN recost only what changed. Any other value leaves every line
        /// uncosted, and only footer rows are added.
        /// </summary>
        private string myDocumentType;

        private string myFooter1Caption;
        private string myFooter2Caption;
        private string myFooter3Caption;

        private bool myFooter1Enable;
        private bool myFooter2Enable;
        private bool myFooter3Enable;

        /// <summary>
        /// Taken from the footer's AddToNetTotal setting. Together with Enable and a nonzero
        /// amount, this decides whether the footer becomes a detail row.
        /// </summary>
        private bool myFooter1AddToSubTotal;
        private bool myFooter2AddToSubTotal;
        private bool myFooter3AddToSubTotal;
        
        /// <summary>
        /// Script object from which GetUnitCost is run for each costed line. The script can
        /// override the stock cost by setting Handled on the event args.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Supplies RoundCost and RoundPercent. Every rounded cost, percent and markup in the
        /// results goes through it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// A private copy of the caller's detail table, with the five decimal result columns and
        /// CostingMethod added. Changes are already accepted, so rows removed in Init are gone, and
        /// footer rows show as Unchanged.
        /// </summary>
        public DataTable DetailTable { get { return myDataTable; } }
        public DataTable PackageDetailTable { get { return myPackageDetailTable; } }

        /// <summary>
        /// The call order matters. CreateAdditionalColumn must come before
        /// CalculateUpdateToDateCost, which writes those columns. The document type and date must
        /// be set before the calculation reads them.
        /// </summary>
        public SalesProfitCalculator(DataTable masterTable, System.Data.DataTable detailTable, System.Data.DataTable packageDetailTable, CYDETOR.Data.DBSetting dbSetting, string docType, DateTime docDate, decimal currencyRate)
        {
            // DataTable.Copy keeps each row's RowState and original values. The DO/IV/CS/DN branch
            // depends on this to tell new or edited lines from saved ones. Working on copies also
            // leaves the caller's tables untouched.
            myMasterTable = masterTable.Copy();
            myDataTable = detailTable.Copy();
            // Guid is dropped from the copies, so rows added later by AddNewRow do not need a
            // value for it.
            if (myDataTable.Columns.Contains("Guid"))
                myDataTable.Columns.Remove("Guid");
            myPackageDetailTable = packageDetailTable.Copy();
            if (myPackageDetailTable.Columns.Contains("Guid"))
                myPackageDetailTable.Columns.Remove("Guid");
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "SalesProfitCalculator");
            this.Init();
            this.CreateAdditionalColumn();
            myDocumentType = docType;
            myDocDate = docDate;
            myCurrencyRate = currencyRate;
            // Row states are still as copied here, so the change checks inside the calculation see
            // the caller's edits.
            this.CalculateUpdateToDateCost();
            // Accepting changes last makes the deletions from Init final and turns every row,
            // footer rows included, into Unchanged. Because of this, the results cannot be told
            // apart from the input by row state.
            myDataTable.AcceptChanges();
            myPackageDetailTable.AcceptChanges();
        }

        /// <summary>
        /// Marks unwanted rows as deleted rather than removing them. The later loops skip rows
        /// whose RowState is Deleted, and AcceptChanges in the constructor removes them for good.
        /// </summary>
        private void Init()
        {
            // Select returns an array, so deleting rows inside the loop does not disturb the
            // enumeration. It removes DtlType 'S' rows and blank rows, meaning no item code, zero
            // quantity and zero subtotal.
            foreach (DataRow aRow in myDataTable.Select("DtlType = 'S' or (ItemCode = '' And Qty = 0 And SubTotal = 0)", null, DataViewRowState.CurrentRows))
                aRow.Delete();
            foreach (DataRow aRow in myPackageDetailTable.Select("DtlType = 'S' or (ItemCode = '' And Qty = 0 And SubTotal = 0)", null, DataViewRowState.CurrentRows))
                aRow.Delete();

            // One Footer object is reused. Each LoadSalesFooter call replaces Caption, Enable and
            // AddToNetTotal, so each value has to be copied out before the next footer is loaded.
            Footer aFooter = Footer.CreateFooter(myDBSetting);
            aFooter.LoadSalesFooter(Footer.FooterType.Footer1);
            myFooter1Caption = aFooter.Caption;
            myFooter1Enable = aFooter.Enable;
            myFooter1AddToSubTotal = aFooter.AddToNetTotal;
            aFooter.LoadSalesFooter(Footer.FooterType.Footer2);
            myFooter2Caption = aFooter.Caption;
            myFooter2Enable = aFooter.Enable;
            myFooter2AddToSubTotal = aFooter.AddToNetTotal;
            aFooter.LoadSalesFooter(Footer.FooterType.Footer3);
            myFooter3Caption = aFooter.Caption;
            myFooter3Enable = aFooter.Enable;
            myFooter3AddToSubTotal = aFooter.AddToNetTotal;
        }

        /// <summary>
        /// Adds the result columns to both copies. The two tables need their own DataColumn
        /// instances, because a column can belong to only one table. Adding a column with the same
        /// name twice would throw, so the input tables must not already have these columns.
        /// </summary>
        private void CreateAdditionalColumn()
        {
            DataColumn aTotalCostColumn = new DataColumn("TotalCost", typeof(decimal));
            DataColumn aProfitColumn = new DataColumn("Profit", typeof(decimal));
            DataColumn aUnitCostColumn = new DataColumn("UnitCost", typeof(decimal));
            DataColumn aPercentColumn = new DataColumn("Percent", typeof(decimal));
            DataColumn aMarkupColumn = new DataColumn("Markup", typeof(decimal));
            DataColumn aCostingMethodColumn = new DataColumn("CostingMethod", typeof(string));
            myDataTable.Columns.Add(aPercentColumn);
            myDataTable.Columns.Add(aMarkupColumn);
            myDataTable.Columns.Add(aCostingMethodColumn);
            myDataTable.Columns.Add(aUnitCostColumn);
            myDataTable.Columns.Add(aTotalCostColumn);
            myDataTable.Columns.Add(aProfitColumn);

            DataColumn bTotalCostColumn = new DataColumn("TotalCost", typeof(decimal));
            DataColumn bProfitColumn = new DataColumn("Profit", typeof(decimal));
            DataColumn bUnitCostColumn = new DataColumn("UnitCost", typeof(decimal));
            DataColumn bPercentColumn = new DataColumn("Percent", typeof(decimal));
            DataColumn bMarkupColumn = new DataColumn("Markup", typeof(decimal));
            DataColumn bCostingMethodColumn = new DataColumn("CostingMethod", typeof(string));
            myPackageDetailTable.Columns.Add(bPercentColumn);
            myPackageDetailTable.Columns.Add(bMarkupColumn);
            myPackageDetailTable.Columns.Add(bCostingMethodColumn);
            myPackageDetailTable.Columns.Add(bUnitCostColumn);
            myPackageDetailTable.Columns.Add(bTotalCostColumn);
            myPackageDetailTable.Columns.Add(bProfitColumn);
        }

        /// <summary>
        /// Fills UnitCost, TotalCost, Profit, Percent, Markup and CostingMethod on each remaining
        /// row. Profit is LocalSubTotal minus TotalCost. Percent is Profit over LocalSubTotal times
        /// 100. Markup is Profit over TotalCost times 100. A zero divisor gives 0. For example, a
        /// subtotal of 100 with 4 units at a cost of 15 gives TotalCost 60, Profit 40, Percent 40
        /// and Markup 66.67 after rounding.
        /// </summary>
        private void CalculateUpdateToDateCost()
        {
            CYDETOR.TelroNex.Stock.StockHelper aStockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(myDBSetting);
            string aUOM = "";
            decimal aQty, aSubtotal, aTotalCost, lineSubTotal;
            aQty = 0;
            aSubtotal = 0;
            aTotalCost = 0;
            lineSubTotal = 0;
            string aItemCode = "";
            string aLocation = "";
            // aBatchNo holds the row's batch in the DO-type branch, with null standing for no
            // batch. aNullBatchNo is always null and is passed in the QT/SO branch.
            Object aBatchNo = null;
            Object aNullBatchNo = null;
            decimal aUnitCost;
            aUnitCost = 0;
            decimal aUptoDateTotalCost;
            aUptoDateTotalCost = 0;
            decimal aUptoDateProfit;
            aUptoDateProfit = 0;
            CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
            // The tax mode is read once for the whole document. It decides whether tax is taken
            // out of every line's subtotal before profit is worked out.
            bool inclusiveTax = Convert.TextToBoolean(myMasterTable.Rows[0]["InclusiveTax"]);

            // For tax-inclusive documents, LocalTax is taken off LocalSubTotal in place. For
            // example, 106 with tax 6 becomes 100, so profit and percent are measured without tax.
            // This has to happen before the costing loops read LocalSubTotal.
            foreach (DataRow aRow in myDataTable.Rows)
            {
                if (aRow.RowState != DataRowState.Deleted)
                {
                    if (inclusiveTax)
                    {
                        aRow.BeginEdit();
                        aRow["LocalSubTotal"] = (Convert.ToDecimal(aRow["LocalSubTotal"]) - Convert.ToDecimal(aRow["LocalTax"]));
                        aRow.EndEdit();
                    }
                }
            }

            // The same tax removal is applied to package lines, so the package sums rolled up into
            // parent rows are also without tax.
            foreach (DataRow aPackageRow in myPackageDetailTable.Rows)
            {
                if (aPackageRow.RowState != DataRowState.Deleted)
                {
                    if (inclusiveTax)
                    {
                        aPackageRow.BeginEdit();
                        aPackageRow["LocalSubTotal"] = (Convert.ToDecimal(aPackageRow["LocalSubTotal"]) - Convert.ToDecimal(aPackageRow["LocalTax"]));
                        aPackageRow.EndEdit();
                    }
                }
            }

            // For quotations and orders, every line is costed again at the document date, whatever
            // its row state.
            if (myDocumentType == "QT"
                || myDocumentType == "SO")
            {
                foreach (DataRow aRow in myDataTable.Rows)
                {
                    if (aRow.RowState != DataRowState.Deleted)
                    {
                        // A non-blank PackageDocKey marks a package parent. Its figures are built
                        // from its child rows in the package table, linked by ParentDtlKey =
                        // DtlKey.
                        if (aRow["PackageDocKey"].ToString().Trim().Length > 0)
                        {
                            // Running totals for the children of this parent only. They reset for
                            // each parent row.
                            decimal totalLocalSubTotal;
                            totalLocalSubTotal = 0;
                            decimal totalLocalTotalCost;
                            totalLocalTotalCost = 0;
                            decimal totalLocalProfit;
                            totalLocalProfit = 0;

                            //Package Item
                            foreach (DataRow aPackageRow in myPackageDetailTable.Select("ParentDtlKey = " + aRow["DtlKey"].ToString()))
                            {
                                // Select with only a filter returns current rows, so children
                                // deleted in Init are left out. Only children with an ItemCode add
                                // to the totals in this branch.
                                aUOM = aPackageRow["UOM"].ToString();
                                aQty = Convert.ToDecimal(aPackageRow["Qty"]);
                                aSubtotal = Convert.ToDecimal(aPackageRow["localSubTotal"]);
                                if (aPackageRow["ItemCode"] != DBNull.Value)
                                {
                                    aItemCode = aPackageRow["ItemCode"].ToString();

                                    // BatchNo is passed only when the package table has that
                                    // column. Otherwise a DBNull batch is given to the script.
                                    SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aPackageRow["DtlKey"]), Convert.ToInt64(aPackageRow["DocKey"]), myDocumentType, myDocDate, aItemCode, aUOM, aPackageRow["Location"].ToString(), (aPackageRow.Table.Columns.Contains("BatchNo")) ? Convert.ToDBString(aPackageRow["BatchNo"]) : (DBString)DBNull.Value, aQty, aPackageRow);
                                    // The script may set e.Handled. If it does, its return value
                                    // is the unit cost when that value is a decimal, and 0 when it
                                    // is not. If the script leaves Handled false, the stock
                                    // helper's up-to-date cost is used, looked up by item, UOM,
                                    // quantity and date without location or batch.
                                    Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                    if (e.Handled)
                                    {
                                        if (getUnitCostResult is decimal)
                                            aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                        else
                                            aUptoDateTotalCost = 0;
                                    }
                                    else
                                        aUptoDateTotalCost = aStockHelper.GetUpToDateUnitCost(aItemCode, aUOM, aQty, myDocDate);
                                    // The same variable first holds the unit cost, which is stored
                                    // here without rounding. On the next line it becomes the
                                    // line's total cost.
                                    aPackageRow["UnitCost"] = aUptoDateTotalCost;


                                    // The total cost is unit cost times quantity, rounded once
                                    // with RoundCost. For example, 12.345 times 3 gives 37.035
                                    // before rounding.
                                    aUptoDateTotalCost = myDecimalSetting.RoundCost(aUptoDateTotalCost * aQty);
                                    aPackageRow["TotalCost"] = aUptoDateTotalCost;

                                    aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                    aPackageRow["Profit"] = aUptoDateProfit;

                                    // The costing method is stored as the string form of whatever
                                    // the stock helper returns for the item.
                                    aPackageRow["CostingMethod"] = aStockHelper.GetCostingMethod(aItemCode).ToString();

                                    if (aSubtotal != 0)
                                        aPackageRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                    else
                                        aPackageRow["Percent"] = 0;

                                    if (aUptoDateTotalCost != 0)
                                        aPackageRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                    else
                                        aPackageRow["Markup"] = 0;

                                    // The sums use the rounded total cost, so the parent's cost is
                                    // the sum of the rounded child costs.
                                    totalLocalSubTotal += aSubtotal;
                                    totalLocalTotalCost += aUptoDateTotalCost;
                                    totalLocalProfit += aUptoDateProfit;
                                }
                            }

                            //Header Row
                            aRow["LocalSubTotal"] = totalLocalSubTotal;
                            // The parent's LocalSubTotal is replaced by the sum of its children's
                            // subtotals, so its profit and ratios match the package contents.
                            aRow["TotalCost"] = totalLocalTotalCost;

                            // The parent's unit cost comes from the rolled-up cost. For example,
                            // children costing 30 and 50 with a parent Qty of 2 give 40. If the
                            // quantity is 0, UnitCost is left as it was.
                            aQty = Convert.ToDecimal(aRow["Qty"]);
                            if (aQty != 0)
                                aRow["UnitCost"] = myDecimalSetting.RoundCost(totalLocalTotalCost / aQty);
                            aRow["Profit"] = totalLocalProfit;

                            if (totalLocalSubTotal != 0)
                                aRow["Percent"] = myDecimalSetting.RoundPercent((totalLocalProfit / totalLocalSubTotal) * 100);
                            else
                                aRow["Percent"] = 0;
                            if (totalLocalTotalCost != 0)
                                aRow["Markup"] = myDecimalSetting.RoundPercent(totalLocalProfit / totalLocalTotalCost * 100);
                            else
                                aRow["Markup"] = 0;
                        }
                        else
                        {
                            // A line that is not a package. LocalSubTotal is read after any tax
                            // adjustment made above.
                            aUOM = aRow["UOM"].ToString();
                            aQty = Convert.ToDecimal(aRow["Qty"]);
                            aSubtotal = Convert.ToDecimal(aRow["localSubTotal"]);
                            aLocation = aRow["Location"].ToString();
                            if (aRow["ItemCode"] != DBNull.Value)
                            {
                                aItemCode = aRow["ItemCode"].ToString();

                                // No batch is given to the script here, and the stock lookup below
                                // uses location with a null batch.
                                SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aRow["DtlKey"]), Convert.ToInt64(aRow["DocKey"]), myDocumentType, myDocDate, aItemCode, aUOM, aRow["Location"].ToString(), (DBString)DBNull.Value, aQty, aRow);
                                Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                if (e.Handled)
                                {
                                    if (getUnitCostResult is decimal)
                                        aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                    else
                                        aUptoDateTotalCost = 0;
                                }
                                else
                                    aUptoDateTotalCost = aStockHelper.GetUpToDateUnitCost(aItemCode, aUOM, aLocation, aNullBatchNo, aQty, myDocDate);
                                // Per-unit cost from the script or stock, before it is multiplied
                                // by quantity.
                                aRow["UnitCost"] = aUptoDateTotalCost;

                                aUptoDateTotalCost = myDecimalSetting.RoundCost(aUptoDateTotalCost * aQty);
                                aRow["TotalCost"] = aUptoDateTotalCost;
                                
                                aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                aRow["Profit"] = aUptoDateProfit;

                                aRow["CostingMethod"] = aStockHelper.GetCostingMethod(aItemCode).ToString();

                                if (aSubtotal != 0)
                                    aRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                else
                                    aRow["Percent"] = 0;

                                if (aUptoDateTotalCost != 0)
                                    aRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                else
                                    aRow["Markup"] = 0;
                            }
                            else
                                if (aRow["DtlType"].ToString() == "D" || aRow["DtlType"].ToString() == "V")
                                {
                                    // Lines of type D or V with no ItemCode have no cost, so their
                                    // whole subtotal counts as profit. Percent and Markup are not
                                    // set for them.
                                    aRow["UnitCost"] = 0;
                                    aRow["TotalCost"] = 0;
                                    aRow["Profit"] = aSubtotal;
                                }
                        }
                    }
                }
            }
            else if (myDocumentType == "DO"
                || myDocumentType == "IV"
                || myDocumentType == "CS"
                || myDocumentType == "DN")
            {
                // For delivery, invoice, cash sale and debit note documents, a line is costed
                // again only when something that affects cost has changed. Otherwise the line
                // keeps the cost already stored in LocalTotalCost.
                foreach (DataRow aRow in myDataTable.Rows)
                {
                    if (aRow.RowState != DataRowState.Deleted)
                    {
                        if (aRow["PackageDocKey"].ToString().Trim().Length > 0)
                        {
                            decimal totalLocalSubTotal;
                            totalLocalSubTotal = 0;
                            decimal totalLocalTotalCost;
                            totalLocalTotalCost = 0;
                            decimal totalLocalProfit;
                            totalLocalProfit = 0;

                            //Package Item
                            foreach (DataRow aPackageRow in myPackageDetailTable.Select("ParentDtlKey = " + aRow["DtlKey"].ToString()))
                            {
                                // In this branch, every child row adds to the parent totals,
                                // whatever its row state or type.
                                aUOM = aPackageRow["UOM"].ToString();
                                aQty = Convert.ToDecimal(aPackageRow["Qty"]);
                                aSubtotal = Convert.ToDecimal(aPackageRow["LocalSubTotal"]);
                                // New or edited children are costed again. Unchanged children go
                                // to the Unchanged branch further down. Children in other states
                                // are not costed again.
                                if (aPackageRow.RowState == DataRowState.Modified ||
                                     aPackageRow.RowState == DataRowState.Added)
                                {
                                    if (aPackageRow["ItemCode"] != DBNull.Value)
                                    {
                                        aItemCode = aPackageRow["ItemCode"].ToString();

                                        // The BatchNo column is read directly here, so this branch
                                        // needs the package table to have that column.
                                        SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aPackageRow["DtlKey"]), Convert.ToInt64(aPackageRow["DocKey"]), myDocumentType, myDocDate, aItemCode, aUOM, aPackageRow["Location"].ToString(), Convert.ToDBString(aPackageRow["BatchNo"]), aQty, aPackageRow);
                                        Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                        if (e.Handled)
                                        {
                                            if (getUnitCostResult is decimal)
                                                aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                            else
                                                aUptoDateTotalCost = 0;
                                        }
                                        else
                                            aUptoDateTotalCost = aStockHelper.GetUpToDateUnitCost(aItemCode, aUOM, aQty, myDocDate);
                                        aPackageRow["UnitCost"] = aUptoDateTotalCost;

                                        aUptoDateTotalCost = myDecimalSetting.RoundCost(aUptoDateTotalCost * aQty);
                                        aPackageRow["TotalCost"] = aUptoDateTotalCost;

                                        aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                        aPackageRow["Profit"] = aUptoDateProfit;

                                        aPackageRow["CostingMethod"] = aStockHelper.GetCostingMethod(aItemCode).ToString();

                                        if (aSubtotal != 0)
                                            aPackageRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                        else
                                            aPackageRow["Percent"] = 0;

                                        if (aUptoDateTotalCost != 0)
                                            aPackageRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                        else
                                            aPackageRow["Markup"] = 0;
                                    }
                                    else
                                        if (aPackageRow["DtlType"].ToString() == "P")//for non-stock in packge use the total cost in doc
                                        {
                                            // A new or edited package child of type P with no
                                            // ItemCode keeps the total cost stored in the
                                            // document. UnitCost is worked out back from it, and
                                            // CostingMethod is left empty.
                                            aUptoDateTotalCost = Convert.ToDecimal(aPackageRow["LocalTotalCost"]);
                                            aPackageRow["TotalCost"] = aUptoDateTotalCost;

                                            if (aQty != 0)
                                                aPackageRow["UnitCost"] = myDecimalSetting.RoundCost(aUptoDateTotalCost / aQty);

                                            aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                            aPackageRow["Profit"] = aUptoDateProfit;

                                            if (aSubtotal != 0)
                                                aPackageRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                            else
                                                aPackageRow["Percent"] = 0;

                                            if (aUptoDateTotalCost != 0)
                                                aPackageRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                            else
                                                aPackageRow["Markup"] = 0;
                                        }
                                }
                                else if (aPackageRow.RowState == DataRowState.Unchanged)
                                {
                                    // For an unchanged child, a script result is taken as a unit
                                    // cost and multiplied by quantity, without RoundCost. If the
                                    // script does not handle it, the stored LocalTotalCost is
                                    // used. If Qty is 0, a handled result is kept as the total.
                                    SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aPackageRow["DtlKey"]), Convert.ToInt64(aPackageRow["DocKey"]), myDocumentType, myDocDate, aPackageRow["ItemCode"].ToString(), aUOM, aPackageRow["Location"].ToString(), Convert.ToDBString(aPackageRow["BatchNo"]), aQty, aPackageRow);
                                    Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                    if (e.Handled)
                                    {
                                        if (getUnitCostResult is decimal)
                                            aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                        else
                                            aUptoDateTotalCost = 0;

                                        if (aQty != 0)
                                            aUptoDateTotalCost = aUptoDateTotalCost * aQty;
                                    }
                                    else
                                        aUptoDateTotalCost = Convert.ToDecimal(aPackageRow["LocalTotalCost"]);

                                    // Unit cost is derived from the total here, the reverse of the
                                    // recalculated path. For example, a stored cost of 90 over 3
                                    // units gives 30.
                                    aPackageRow["TotalCost"] = aUptoDateTotalCost;

                                    if (aQty != 0)
                                        aPackageRow["UnitCost"] = myDecimalSetting.RoundCost(aUptoDateTotalCost / aQty);

                                    aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                    aPackageRow["Profit"] = aUptoDateProfit;

                                    if (aSubtotal != 0)
                                        aPackageRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                    else
                                        aPackageRow["Percent"] = 0;

                                    if (aUptoDateTotalCost != 0)
                                        aPackageRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                    else
                                        aPackageRow["Markup"] = 0;

                                    if (aPackageRow["ItemCode"] != DBNull.Value)
                                        aPackageRow["CostingMethod"] = aStockHelper.GetCostingMethod(aPackageRow["ItemCode"].ToString()).ToString();
                                }

                                // These sums feed the parent header row below, which uses the same
                                // rules as the QT/SO branch.
                                totalLocalSubTotal += aSubtotal;
                                totalLocalProfit += aUptoDateProfit;
                                totalLocalTotalCost += aUptoDateTotalCost;
                            }

                            //Header Row
                            aRow["LocalSubTotal"] = totalLocalSubTotal;
                            aRow["TotalCost"] = totalLocalTotalCost;

                            aQty = Convert.ToDecimal(aRow["Qty"]);
                            if (aQty != 0)
                                aRow["UnitCost"] = myDecimalSetting.RoundCost(totalLocalTotalCost / aQty);
                            aRow["Profit"] = totalLocalProfit;

                            if (totalLocalSubTotal != 0)
                                aRow["Percent"] = myDecimalSetting.RoundPercent((totalLocalProfit / totalLocalSubTotal) * 100);
                            else
                                aRow["Percent"] = 0;
                            if (totalLocalTotalCost != 0)
                                aRow["Markup"] = myDecimalSetting.RoundPercent(totalLocalProfit / totalLocalTotalCost * 100);
                            else
                                aRow["Markup"] = 0;
                        }
                        else
                        {
                            // For a line that is not a package, an empty BatchNo becomes null so
                            // that the stock lookup is made with no batch.
                            aUOM = aRow["UOM"].ToString();
                            aQty = Convert.ToDecimal(aRow["Qty"]);
                            aSubtotal = Convert.ToDecimal(aRow["localSubTotal"]);
                            aLocation = aRow["Location"].ToString();
                            if (aRow["BatchNo"].ToString().Length > 0)
                                aBatchNo = aRow["BatchNo"].ToString();
                            else
                                aBatchNo = null;

                            // The line is costed again when the document date has changed, because
                            // the up-to-date cost depends on the date. It is also costed again
                            // when any of item, UOM, location, batch or quantity differs from the
                            // original, and for new lines.
                            bool needRecalculate = false;
                            DataRow masterRow = myMasterTable.Rows[0];
                            // Original values exist only for Modified rows, so the RowState test
                            // has to come first. Reading the Original version of an Added row
                            // would throw.
                            if (masterRow.RowState == DataRowState.Modified && !masterRow["DocDate",DataRowVersion.Original].Equals(masterRow["DocDate"]))
                            {
                                needRecalculate = true;
                            }
                            // Changes to price or subtotal alone do not count. Such lines keep
                            // their stored cost, and only profit and the ratios change.
                            if (!needRecalculate && aRow.RowState == DataRowState.Modified)
                            {
                                if (!aRow["ItemCode",DataRowVersion.Original].Equals(aRow["ItemCode"]))
                                {
                                    needRecalculate = true;
                                }
                                else if (!aRow["UOM",DataRowVersion.Original].Equals(aRow["UOM"]))
                                {
                                    needRecalculate = true;
                                }
                                else if (!aRow["Location",DataRowVersion.Original].Equals(aRow["Location"]))
                                {
                                    needRecalculate = true;
                                }
                                else if (!aRow["BatchNo",DataRowVersion.Original].Equals(aRow["BatchNo"]))
                                {
                                    needRecalculate = true;
                                }
                                else if (!aRow["Qty",DataRowVersion.Original].Equals(aRow["Qty"]))
                                {
                                    needRecalculate = true;
                                }
                            }
                            else if (!needRecalculate && aRow.RowState == DataRowState.Added)
                            {
                                needRecalculate = true;
                            }

                            // The recalculated path matches the QT/SO one, except that location
                            // and batch are passed to the stock lookup.
                            if (needRecalculate)
                            {
                                if (aRow["ItemCode"] != DBNull.Value)
                                {
                                    aItemCode = aRow["ItemCode"].ToString();

                                    // The real BatchNo is passed to the script, unlike in the
                                    // QT/SO branch.
                                    SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aRow["DtlKey"]), Convert.ToInt64(aRow["DocKey"]), myDocumentType, myDocDate, aItemCode, aUOM, aLocation, Convert.ToDBString(aRow["BatchNo"]), aQty, aRow);
                                    Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                    if (e.Handled)
                                    {
                                        if (getUnitCostResult is decimal)
                                            aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                        else
                                            aUptoDateTotalCost = 0;
                                    }
                                    else
                                        aUptoDateTotalCost = aStockHelper.GetUpToDateUnitCost(aItemCode, aUOM, aLocation, aBatchNo, aQty, myDocDate);
                                    aRow["UnitCost"] = aUptoDateTotalCost;


                                    aUptoDateTotalCost = myDecimalSetting.RoundCost(aUptoDateTotalCost * aQty);
                                    aRow["TotalCost"] = aUptoDateTotalCost;

                                    aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                    aRow["Profit"] = aUptoDateProfit;

                                    aRow["CostingMethod"] = aStockHelper.GetCostingMethod(aItemCode).ToString();

                                    if (aSubtotal != 0)
                                        aRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                    else
                                        aRow["Percent"] = 0;

                                    if (aUptoDateTotalCost != 0)
                                        aRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                    else
                                        aRow["Markup"] = 0;
                                }
                                else if (aRow["DtlType"].ToString() == "N") //for non-stock use the total cost in doc
                                {
                                    // A non-stock line of type N with no ItemCode keeps the total
                                    // cost entered on the document.
                                    aUptoDateTotalCost = Convert.ToDecimal(aRow["LocalTotalCost"]);
                                    aRow["TotalCost"] = aUptoDateTotalCost;
                                    if (aQty != 0)
                                        aRow["UnitCost"] = myDecimalSetting.RoundCost(aUptoDateTotalCost / aQty);

                                    aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                    aRow["Profit"] = aUptoDateProfit;

                                    if (aSubtotal != 0)
                                        aRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                    else
                                        aRow["Percent"] = 0;

                                    if (aUptoDateTotalCost != 0)
                                        aRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                    else
                                        aRow["Markup"] = 0;
                                }
                                else
                                    if (aRow["DtlType"].ToString() == "D" || aRow["DtlType"].ToString() == "V")
                                    {
                                        // Lines of type D or V are treated as having no cost, with
                                        // all of their subtotal as profit, just as in the QT/SO
                                        // branch.
                                        aRow["UnitCost"] = 0;
                                        aRow["TotalCost"] = 0;
                                        aRow["Profit"] = aSubtotal;
                                    }
                            }
                            else
                            {
                                // An unchanged line keeps its stored LocalTotalCost unless the
                                // script handles it. In that case the script's decimal result is
                                // taken as a unit cost and multiplied by quantity, without
                                // rounding.
                                SalesProfitCalculatorEventArgs e = new SalesProfitCalculatorEventArgs(myDBSetting, Convert.ToInt64(aRow["DtlKey"]), Convert.ToInt64(aRow["DocKey"]), myDocumentType, myDocDate, aRow["ItemCode"].ToString(), aUOM, aLocation, Convert.ToDBString(aRow["BatchNo"]), aQty, aRow);
                                Object getUnitCostResult = myScriptObject.RunMethod("GetUnitCost", new Type[] { e.GetType() }, new Object[] { e });
                                if (e.Handled)
                                {
                                    if (getUnitCostResult is decimal)
                                        aUptoDateTotalCost = Convert.ToDecimal(getUnitCostResult);
                                    else
                                        aUptoDateTotalCost = 0;
                                    if (aQty != 0)
                                        aUptoDateTotalCost = aUptoDateTotalCost * aQty;
                                }
                                else
                                    aUptoDateTotalCost = Convert.ToDecimal(aRow["LocalTotalCost"]);

                                // As in the package case, UnitCost is derived from the total cost,
                                // and a zero quantity leaves it as it was.
                                aRow["TotalCost"] = aUptoDateTotalCost;

                                if (aQty != 0)
                                    aRow["UnitCost"] = myDecimalSetting.RoundCost(aUptoDateTotalCost / aQty);

                                aUptoDateProfit = aSubtotal - aUptoDateTotalCost;
                                aRow["Profit"] = aUptoDateProfit;

                                if (aSubtotal != 0)
                                    aRow["Percent"] = myDecimalSetting.RoundPercent((aUptoDateProfit / aSubtotal) * 100);
                                else
                                    aRow["Percent"] = 0;

                                if (aUptoDateTotalCost != 0)
                                    aRow["Markup"] = myDecimalSetting.RoundPercent(aUptoDateProfit / aUptoDateTotalCost * 100);
                                else
                                    aRow["Markup"] = 0;

                                if (aRow["ItemCode"] != DBNull.Value)
                                    aRow["CostingMethod"] = aStockHelper.GetCostingMethod(aRow["ItemCode"].ToString()).ToString();
                            }
                        }
                    }
                }
            }

            // The footer amounts come from the master row and are converted to decimal even when
            // that footer is disabled.
            decimal footer1_Amt = Convert.ToDecimal(myMasterTable.Rows[0]["Footer1Amt"]);
            decimal footer2_Amt = Convert.ToDecimal(myMasterTable.Rows[0]["Footer2Amt"]);
            decimal footer3_Amt = Convert.ToDecimal(myMasterTable.Rows[0]["Footer3Amt"]);

            // A footer becomes a detail row only when it is enabled, is set to add to the net
            // total, and has a nonzero amount. Each row carries the amount as both SubTotal and
            // Profit, with Percent 100. TotalCost and Markup are left unset.
            if (myFooter1AddToSubTotal && myFooter1Enable && footer1_Amt != decimal.Zero)
            {
                DataRow aNewRow = AddNewRow();
                aNewRow["Description"] = "Footer 1 : " + myFooter1Caption;
                aNewRow["SubTotal"] = footer1_Amt;
                aNewRow["Profit"] = footer1_Amt;
                aNewRow["Percent"] = 100;
            }
            if (myFooter2AddToSubTotal && myFooter2Enable && footer2_Amt != decimal.Zero)
            {
                DataRow aNewRow = AddNewRow();
                aNewRow["Description"] = "Footer 2 : " + myFooter2Caption;
                aNewRow["SubTotal"] = footer2_Amt;
                aNewRow["Profit"] = footer2_Amt;
                aNewRow["Percent"] = 100;
            }
            if (myFooter3AddToSubTotal && myFooter3Enable && footer3_Amt != decimal.Zero)
            {
                DataRow aNewRow = AddNewRow();
                aNewRow["Description"] = "Footer 3 : " + myFooter3Caption;
                aNewRow["SubTotal"] = footer3_Amt;
                aNewRow["Profit"] = footer3_Amt;
                aNewRow["Percent"] = 100;
            }
        }

        /// <summary>
        /// Makes a detail row of type N for a footer amount, with the fields that the detail
        /// table's rows need filled in. It adds the row to myDataTable and returns it so that the
        /// caller can set the amounts.
        /// </summary>
        private DataRow AddNewRow()
        {
            DataRow aNewRow = myDataTable.NewRow();
            DBRegistry aRegistry = DBRegistry.Create(myDBSetting);
            // A new key is taken from the database registry counter for GlobalUniqueKey, so every
            // footer row costs one call to the registry.
            aNewRow["DtlKey"] = aRegistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            aNewRow["DocKey"] = myMasterTable.Rows[0]["DocKey"];
            aNewRow["Seq"] = Convert.ToInt32(aNewRow["DtlKey"]) + 1;
            aNewRow["MainItem"] = CYDETOR.Data.Convert.BooleanToText(true);
            aNewRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(true);
            aNewRow["AddToSubTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
            aNewRow["DtlType"] = "N";
            // Optional columns are set only when the copied detail table has them, so the same
            // code works for detail tables with different sets of columns.
            if (myDataTable.Columns.Contains("Transferable"))
                aNewRow["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
            if (myDataTable.Columns.Contains("TransferedQty"))
                aNewRow["TransferedQty"] = 0;
            if (myDataTable.Columns.Contains("ForConsignment"))
                aNewRow["ForConsignment"] = CYDETOR.Data.Convert.BooleanToText(false);
            if (myDataTable.Columns.Contains("StockReceived"))
                aNewRow["StockReceived"] = CYDETOR.Data.Convert.BooleanToText(false);
            // The row is added as Added. The constructor's AcceptChanges later makes it Unchanged
            // like every other row.
            myDataTable.Rows.Add(aNewRow);
            return aNewRow;
        }

        #region SalesProfitCalculatorEventArgs
        /// <summary>
        /// The single argument passed to the script's GetUnitCost. It holds the line's keys,
        /// document type and date, item, UOM, location, batch and quantity, and the live row. The
        /// calculator reads only Handled from it afterwards.
        /// </summary>
        public class SalesProfitCalculatorEventArgs
        {
            private DBSetting myDBSetting;
            private long myDtlKey;
            private long myDocKey;
            private string myDocType;
            private DateTime myDocDate;
            private string myItemCode;
            private string myUOM;
            private string myLocation;
            private DBString myBatchNo;
            private decimal myQty;
            private DataRow myRow;
            private bool myHandled;

            /// <summary>
            /// BatchNo may be a DBNull DBString when the line has no batch or the table has no
            /// BatchNo column.
            /// </summary>
            public SalesProfitCalculatorEventArgs(DBSetting dbSetting, long dtlKey, long docKey, String docType, DateTime docDate, string itemCode, string uom, string location, DBString batchNo, decimal qty, DataRow row)
            {
                myDBSetting = dbSetting;
                myDtlKey = dtlKey;
                myDocKey = docKey;
                myDocType = docType;
                myDocDate = docDate;
                myItemCode = itemCode;
                myUOM = uom;
                myLocation = location;
                myBatchNo = batchNo;
                myQty = qty;
                myRow = row;
            }

            public DBSetting DBSetting { get { return myDBSetting; } }
            public long DtlKey { get { return myDtlKey; } }
            public long DocKey { get { return myDocKey; } }
            public string DocType { get { return myDocType; } }
            public DateTime DocDate { get { return myDocDate; } }
            public string ItemCode { get { return myItemCode; } }
            public string UOM { get { return myUOM; } }
            public string Location { get { return myLocation; } }
            public DBString BatchNo { get { return myBatchNo; } }
            public decimal Qty { get { return myQty; } }
            /// <summary>
            /// The row that is being costed, so the script can read or change other columns on it.
            /// </summary>
            public DataRow DataRow { get { return myRow; } }
            /// <summary>
            /// Starts out false. The calculator uses the script's return value only when the script
            /// sets this to true. Otherwise the value is ignored, and stock costing or the stored
            /// cost is used.
            /// </summary>
            public bool Handled { get { return myHandled; } set { myHandled = value; } }
        }
        #endregion
    }
}
