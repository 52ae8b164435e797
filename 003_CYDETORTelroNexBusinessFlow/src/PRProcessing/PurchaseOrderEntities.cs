/*
 * Wraps a dataset of purchase-request lines grouped by item, so a user can tick lines and build a
 * purchase order for one creditor. The constructor first prepares the grouping table: it makes
 * columns writable, adds price, discount, tax and subtotal columns, and relates groups to detail
 * lines. It then fills prices and tax types, computes subtotals and a total kept in a one-row Info
 * table, and attaches two ColumnChanged handlers. From then on, the handlers keep quantities,
 * subtotals and the total in step when a group's quantity, UOM, discount, tax type, price or tick
 * is edited, or a detail line is ticked. The Begin/End load pairs detach and reattach those
 * handlers, so the handlers' own writes do not re-enter them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    public class PurchaseOrderEntities
    {
        /// <summary>
        /// Names looked up in the supplied dataset. The PO and ItemGrouping tables must already
        /// exist there, while Info and the relation are created when absent.
        /// </summary>
        public const string PRPROCESSINGPOTABLENAME = "PurchaseRequestProcessingPO";
        public const string PRPROCESSINGTABLENAME = "PurchaseRequestProcessing";
        public const string ITEMGROUPINGTABLENAME = "ItemGrouping";
        public const string INFOTABLENAME = "Info";
        public const string RELATIONNAME = "ItemCodeRelation";
        public const string CMDFORMMASTERNAME = "Master";
        public const string CMDFORMDETAILNAME = "Detail";
        public const string CMDFORMRELATIONAME = "MasterDetailRelation";

        #region Private Declaration
        DBSetting myDBSetting;

        DataSet myData;
        DataTable myPRProcessingPOTable;
        DataTable myItemGroupTable;
        DataTable myInfoTable;

        /// <summary>
        /// These constructor values seed a new Info row and feed the price lookups. The public
        /// Creditor, CreditorName and CurrencyCode properties read the Info row instead.
        /// </summary>
        string myCreditor;
        string myCreditorName;
        string myCurrencyCode;

        StockPrice myStockPrice;
        Currency myCurrency;
        #endregion

        #region Delegate
        public delegate void InvalidTotalOrderQtyDelegate(Decimal prequisiteTotalOrderQty);
        public delegate void InvalidValueDelegate(string message);
        #endregion

        #region Event
        /// <summary>
        /// When no subscriber is attached, the handlers throw BusinessFlowException instead of
        /// raising these events.
        /// </summary>
        public event InvalidTotalOrderQtyDelegate InvalidTotalOrderQtyEvent;
        public event InvalidValueDelegate InvalidValueEvent;
        public event InvalidDiscountEventHandler InvalidDiscountEvent;
        #endregion

        #region Public Properties
        public DataTable PRProcessingPOTable
        {
            get
            {
                return myPRProcessingPOTable;
            }
        }

        public DataTable ItemGroupTable
        {
            get
            {
                return myItemGroupTable;
            }
        }

        public DataTable InfoTable
        {
            get
            {
                return myInfoTable;
            }
        }

        public DataSet Data
        {
            get
            {
                return myData;
            }
            set
            {
                myData = value;
            }
        }

        /// <summary>
        /// Reads row 0 of the Info table, so it matches the constructor argument only when the Info
        /// table was built here rather than found in the dataset.
        /// </summary>
        public string Creditor
        {
            get
            {
                return myInfoTable.Rows[0]["CreditorCode"].ToString();
            }
        }

        public string CreditorName
        {
            get
            {
                return myInfoTable.Rows[0]["CreditorName"].ToString();
            }
        }

        public string CurrencyCode
        {
            get
            {
                return myInfoTable.Rows[0]["CurrencyCode"].ToString();
            }
        }

        public Decimal TotalAmount
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myInfoTable.Rows[0]["TotalAmount"]);
            }
            // Written by CalculateTotalAmount after every change that can alter a subtotal or a
            // tick.
            set
            {
                myInfoTable.Rows[0].BeginEdit();
                myInfoTable.Rows[0]["TotalAmount"] = value;
                myInfoTable.Rows[0].EndEdit();
            }
        }

        /// <summary>
        /// True as soon as any group row is ticked; an empty grouping table gives false.
        /// </summary>
        public Boolean HasPurchase
        {
            get
            {
                foreach (DataRow row in myItemGroupTable.Rows)
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]))
                        return true;

                return false;
            }
        }
        #endregion

        #region Constructor
        public PurchaseOrderEntities(string creditor, string creditorName, string currencyCode, DataSet ds, DBSetting dbSetting)
        {
            myCreditor = creditor;
            myCreditorName = creditorName;
            myCurrencyCode = currencyCode;
            myData = ds;
            myDBSetting = dbSetting;
            myPRProcessingPOTable = ds.Tables[PRPROCESSINGPOTABLENAME];
            myItemGroupTable = ds.Tables[ITEMGROUPINGTABLENAME];
            myStockPrice = StockPrice.Create(myDBSetting);
            myCurrency = Currency.Create(myDBSetting);

            // Info must exist before CalculateTotalAmount writes TotalAmount into its first row.
            CreateInfoTable();
            // Columns are unlocked before any fill step or handler writes to them.
            ResetReadOnly();
            // The added columns must exist before FillUnitPrice, FillDefaultTaxType and
            // CalculateSubTotal write into them.
            AddColumns();
            // The handlers' GetChildRows and GetParentRow calls depend on this relation.
            BuildDataRelation();
            FillUnitPrice();
            FillDefaultTaxType();

            foreach (DataRow itemGroupRow in myItemGroupTable.Rows)
            {
                CalculateSubTotal(itemGroupRow);
            }

            // Accepting the computed values makes them the Original version, which the handlers
            // compare against later. A rejected TotalOrderQty reports its Original value, and
            // detail ticks check whether PurchaseUOM differs from Original.
            myItemGroupTable.AcceptChanges();

            CalculateTotalAmount();

            // The handlers are attached last, so the initial fill above runs without triggering
            // them.
            myItemGroupTable.ColumnChanged += new DataColumnChangeEventHandler(myItemGroupTable_ColumnChanged);
            myPRProcessingPOTable.ColumnChanged += new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
        }
        #endregion

        /// <summary>
        /// An Info table already in the dataset is reused as it is. Otherwise a new one-row table
        /// is built from the constructor values with TotalAmount 0 and held in myInfoTable.
        /// </summary>
        public void CreateInfoTable()
        {
            if (!myData.Tables.Contains(INFOTABLENAME))
            {
                myInfoTable = new DataTable(INFOTABLENAME);
                myInfoTable.Columns.Add("CreditorCode", typeof(String));
                myInfoTable.Columns.Add("CreditorName", typeof(String));
                myInfoTable.Columns.Add("CurrencyCode", typeof(string));
                myInfoTable.Columns.Add("TotalAmount", typeof(Decimal));

                DataRow row = myInfoTable.NewRow();
                row.BeginEdit();
                row["CreditorCode"] = myCreditor;
                row["CreditorName"] = myCreditorName;
                row["CurrencyCode"] = myCurrencyCode;
                row["TotalAmount"] = 0.00M;
                row.EndEdit();
                myInfoTable.Rows.Add(row);
            }
            else
                myInfoTable = myData.Tables[INFOTABLENAME];
        }

        #region Private Methods
        /// <summary>
        /// Build a DataRelation with ItemGrouping and PRProcessingPO
        /// </summary>
        private void BuildDataRelation()
        {
            // Skips creation when the relation already exists, so another instance built on the
            // same dataset reuses it.
            if (!myData.Relations.Contains(RELATIONNAME))
            {
                // Group rows are parents and detail lines are children, matched on ItemCode.
                // Adding the relation with default constraints puts a unique constraint on the
                // group ItemCode, so duplicate item codes in the grouping table make this throw.
                DataColumn[] columns = new DataColumn[1] { myItemGroupTable.Columns["ItemCode"] };
                DataColumn[] childColumns = new DataColumn[1] { myPRProcessingPOTable.Columns["ItemCode"] };
                myData.Relations.Add(RELATIONNAME, columns, childColumns);
            }
        }

        private void ResetReadOnly()
        {
            if (myItemGroupTable.Columns["Checked"].ReadOnly)
                myItemGroupTable.Columns["Checked"].ReadOnly = false;

            if (myItemGroupTable.Columns["OrderQty"].ReadOnly)
                myItemGroupTable.Columns["OrderQty"].ReadOnly = false;

            if (myItemGroupTable.Columns["TotalOrderQty"].ReadOnly)
                myItemGroupTable.Columns["TotalOrderQty"].ReadOnly = false;

            if (myPRProcessingPOTable.Columns["Checked"].ReadOnly)
                myPRProcessingPOTable.Columns["Checked"].ReadOnly = false;
        }

        private void AddColumns()
        {
            if (!myItemGroupTable.Columns.Contains("UnitPrice"))
                myItemGroupTable.Columns.Add("UnitPrice", typeof(Decimal));

            if (!myItemGroupTable.Columns.Contains("Discount"))
                myItemGroupTable.Columns.Add("Discount", typeof(String));

            if (!myItemGroupTable.Columns.Contains("TaxType"))
                myItemGroupTable.Columns.Add("TaxType", typeof(String));

            if (!myItemGroupTable.Columns.Contains("SubTotal"))
                myItemGroupTable.Columns.Add("SubTotal", typeof(Decimal));
        }

        private void FillUnitPrice()
        {
            foreach (DataRow itemGroupRow in myItemGroupTable.Rows)
                UnitPrice(itemGroupRow);
        }

        /// <summary>
        /// The price comes from the purchase price lookup for this creditor, item and purchase UOM
        /// at the row's TotalOrderQty, using today's bank sell rate for the currency. It is run
        /// again when the UOM changes.
        /// </summary>
        private void UnitPrice(DataRow row)
        {
            UnitPriceInfo unitPriceInfo = myStockPrice.GetPurchaseUnitPriceInfo(myCreditor, row["ItemCode"].ToString(),
                row["PurchaseUOM"].ToString(),
                CYDETOR.Data.Convert.ToDecimal(row["TotalOrderQty"]),
                myCurrency.GetBankSellRate(myCurrencyCode, DateTime.Today));

            row.BeginEdit();
            row["UnitPrice"] = (Decimal)unitPriceInfo.UnitPrice;
            row.EndEdit();
        }

        /// <summary>
        /// Does nothing unless the registry enables tax types. For each group the creditor's tax
        /// type wins, then the item's own tax type, then the default purchase tax type if one
        /// exists; otherwise TaxType stays as it was.
        /// </summary>
        private void FillDefaultTaxType()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            Boolean useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());
            if (!useTaxType)
                return;

            // Looked up once, outside the loop, because it is the same for every group.
            DBString creditorTaxType = CYDETOR.Data.Convert.ToDBString(
                myDBSetting.ExecuteScalar("SELECT TaxType FROM Creditor WHERE AccNo=?", myCreditor));

            string defaultTaxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting).GetDefaultTaxType(TelroNex.Tax.TaxSupplyPurchase.Purchase);
            foreach (DataRow rItemGroup in myItemGroupTable.Rows)
            {
                rItemGroup.BeginEdit();

                if (creditorTaxType.HasValue)
                    rItemGroup["TaxType"] = creditorTaxType;
                else
                {
                    DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, rItemGroup["ItemCode"].ToString(), false);
                    //try to get from item
                    if (itemRow["TaxType"] == DBNull.Value)
                    {
                        //set to default if possible
                        if (defaultTaxType.Length > 0)
                            rItemGroup["TaxType"] = defaultTaxType;
                    }
                    else
                    {
                        rItemGroup["TaxType"] = itemRow["TaxType"];
                    }
                }
                

                rItemGroup.EndEdit();
            }
        }

        /// <summary>
        /// Detaching before BeginLoadData lets the handlers write to the table without re-entering
        /// themselves. Calls must pair one-to-one with EndLoadItemGroupData, because each End adds
        /// the handler again.
        /// </summary>
        public void BeginLoadItemGroupData()
        {
            myItemGroupTable.ColumnChanged -= new DataColumnChangeEventHandler(myItemGroupTable_ColumnChanged);
            myItemGroupTable.BeginLoadData();
        }

        public void BeginLoadPRProcessingPOData()
        {
            myPRProcessingPOTable.ColumnChanged -= new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
            myPRProcessingPOTable.BeginLoadData();
        }

        /// <summary>
        /// Ending the load restores notifications and constraint checks, and only then is the
        /// handler reattached.
        /// </summary>
        public void EndLoadPRProcessingPOData()
        {
            myPRProcessingPOTable.EndLoadData();
            myPRProcessingPOTable.ColumnChanged += new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
        }

        public void EndLoadItemGroupData()
        {
            myItemGroupTable.EndLoadData();
            myItemGroupTable.ColumnChanged += new DataColumnChangeEventHandler(myItemGroupTable_ColumnChanged);
        }
        #endregion

        /// <summary>
        /// Rows.Find needs a primary key on the PO table, and an unknown key returns null rather
        /// than an entity.
        /// </summary>
        public PRProcessingPOEntity GetDetail(Int64 docKey)
        {
            DataRow row = PRProcessingPOTable.Rows.Find(docKey);
            if (row == null)
                return null;
            else
                return new PRProcessingPOEntity(row, myData, myDBSetting);
        }

        #region Event Handlers

        /// <summary>
        /// Dispatches on the changed column name, compared case-insensitively. Most branches
        /// recompute the row's subtotal inside a detached-handler block and then recompute the
        /// total.
        /// </summary>
        private void myItemGroupTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "TotalOrderQty", true) == 0)
            {
                // The entered value must not be below the minimum from UomRateConversion. A
                // smaller value raises InvalidTotalOrderQtyEvent with the Original TotalOrderQty,
                // or throws when no handler is attached, and no subtotal is computed.
                if (this.UomRateConversion(e.Row) > CYDETOR.Data.Convert.ToDecimal(e.ProposedValue))
                {
                    if (InvalidTotalOrderQtyEvent != null)
                        InvalidTotalOrderQtyEvent(CYDETOR.Data.Convert.ToDecimal(e.Row["TotalOrderQty", DataRowVersion.Original]));
                    else
                        throw new BusinessFlowException(CYDETOR.Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterTotalOrderQtyLargerThanDetailQty));
                }
                else
                {
                    // An accepted quantity recomputes only the subtotal and the total; the unit
                    // price is not looked up again here.
                    BeginLoadItemGroupData();
                    CalculateSubTotal(e.Row);
                    EndLoadItemGroupData();
                    CalculateTotalAmount();
                }
            }
            else if (string.Compare(e.Column.ColumnName, "PurchaseUOM", true) == 0)
            {
                Decimal rate;
                Decimal totalOrderQty;

                // A UOM change is refused while any ticked child line has doc type AO. The row
                // edit is cancelled, and the error is raised or thrown before anything is
                // recalculated.
                foreach (DataRow itemPRProcessingRow in e.Row.GetChildRows(RELATIONNAME))
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(itemPRProcessingRow["Checked"])
                        && string.Compare(itemPRProcessingRow["FromDocType"].ToString(), "AO", true) == 0)
                    {
                        e.Row.CancelEdit();
                        string error =
                            Localizer.GetString(BusinessFlowStringId.ErrorMsg_NotAllowChangePurchaseUOMContainItemFromAssemblyOrder);
                        if (InvalidValueEvent != null)
                            InvalidValueEvent(error);
                        else
                            throw new BusinessFlowException(error);

                        return;
                    }
                }

                BeginLoadItemGroupData();

                // Rate and TotalOrderQty are rewritten for the new UOM first, then the price is
                // looked up again, because it depends on both the UOM and the quantity.
                totalOrderQty = this.UomRateConversion(e.Row, out rate);
                e.Row.BeginEdit();
                e.Row["Rate"] = rate;
                e.Row["TotalOrderQty"] = totalOrderQty;
                e.Row.EndEdit();

                this.UnitPrice(e.Row);

                CalculateSubTotal(e.Row);

                EndLoadItemGroupData();
                CalculateTotalAmount();
            }
            else if (string.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                try
                {
                    // Called on a zero amount only to check the formula. An invalid formula throws
                    // InvalidDiscountException, which is caught, so the subtotal and total keep
                    // their previous values.
                    CYDETOR.TelroNex.Invoicing.CommonFunction.GetSubTotalFromDiscountFormula(0, e.Row["Discount"].ToString(), InvalidDiscountEvent);
                    BeginLoadItemGroupData();

                    CalculateSubTotal(e.Row);

                    EndLoadItemGroupData();
                    CalculateTotalAmount();
                }
                catch (CYDETOR.TelroNex.ContextException.InvalidDiscountException){ }
            }
            else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
            {
                BeginLoadItemGroupData();

                CalculateSubTotal(e.Row);

                EndLoadItemGroupData();
                CalculateTotalAmount();
            }
            else if (string.Compare(e.Column.ColumnName, "UnitPrice", true) == 0)
            {
                BeginLoadItemGroupData();

                CalculateSubTotal(e.Row);

                EndLoadItemGroupData();
                CalculateTotalAmount();
            }
            else if (string.Compare(e.Column.ColumnName, "Checked", true) == 0)
            {
                // Unticking zeroes the group quantities and detaches the detail-table handler, so
                // clearing the child ticks below does not rebuild those quantities.
                if (!CYDETOR.Data.Convert.TextToBoolean(e.ProposedValue))
                {
                    BeginLoadItemGroupData();
                    BeginLoadPRProcessingPOData();

                    e.Row.BeginEdit();
                    e.Row["OrderQty"] = 0;
                    e.Row["TotalOrderQty"] = 0;
                    e.Row.EndEdit();
                }

                // Every child line takes the group's new tick. When ticking, the detail handler
                // stays attached, so each child tick rebuilds the group's OrderQty and
                // TotalOrderQty from the ticked lines.
                foreach (DataRow prProcessingRow in e.Row.GetChildRows(RELATIONNAME))
                {
                    prProcessingRow.BeginEdit();
                    prProcessingRow["Checked"] = e.ProposedValue;
                    prProcessingRow.EndEdit();
                }

                if (!CYDETOR.Data.Convert.TextToBoolean(e.ProposedValue))
                {
                    EndLoadPRProcessingPOData();
                    EndLoadItemGroupData();
                }

                CalculateTotalAmount();
            }
        }

        /// <summary>
        /// Runs when a detail line is ticked or unticked, either directly or through the group tick
        /// above.
        /// </summary>
        private void myPRProcessingPOTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "Checked", true) == 0)
            {
                DataRow rItemGroup = e.Row.GetParentRow(RELATIONNAME);
                Boolean hasChecked;
                Decimal totalQty;

                // An AO line cannot change its tick once its group's PurchaseUOM differs from the
                // Original version. The edit is cancelled and the error is raised or thrown.
                if (string.Compare(e.Row["FromDocType"].ToString(), "AO", true) == 0
                    && string.Compare(rItemGroup["PurchaseUOM", DataRowVersion.Original].ToString(),
                    rItemGroup["PurchaseUOM", DataRowVersion.Current].ToString(), true) != 0)
                {
                    e.Row.CancelEdit();
                    string error =
                        Localizer.GetString(BusinessFlowStringId.ErrorMsg_NotAllowChangeCausePurchaseUOMAlreadyChanged);
                    if (InvalidValueEvent != null)
                        InvalidValueEvent(error);
                    else
                        throw new BusinessFlowException(error);

                    return;
                }

                // The group quantity is rebuilt from the ticked rows, e.g. 10 and 15 ticked give
                // OrderQty 25, and at rate 12 TotalOrderQty 3 after rounding up.
                totalQty = this.CalculateTotalQty(rItemGroup, out hasChecked);

                rItemGroup.BeginEdit();
                // The group tick changes only when it disagrees with whether any child is ticked.
                // The change is made with the group handler detached, so it does not cascade back
                // to every child line.
                if (CYDETOR.Data.Convert.TextToBoolean(rItemGroup["Checked"]) != hasChecked)
                {
                    BeginLoadItemGroupData();
                    rItemGroup["Checked"] = CYDETOR.Data.Convert.BooleanToText(hasChecked);
                    EndLoadItemGroupData();
                }

                rItemGroup["OrderQty"] = totalQty;
                // At rate 1 the quantities are equal and no division is made.
                if (CYDETOR.Data.Convert.ToDecimal(rItemGroup["Rate"]) == 1)
                    rItemGroup["TotalOrderQty"] = totalQty;
                else
                    rItemGroup["TotalOrderQty"] = Math.Ceiling(totalQty / CYDETOR.Data.Convert.ToDecimal(rItemGroup["Rate"]));
                rItemGroup.EndEdit();
            }
        }

        /// <summary>
        /// When quantity, price and discount are all null, the subtotal is cleared. Otherwise it is
        /// TotalOrderQty times UnitPrice (for example 3 × 12.50 = 37.50), passed through the
        /// discount formula and rounded with the currency decimal setting.
        /// </summary>
        public void CalculateSubTotal(DataRow pRow)
        {
            if (pRow["TotalOrderQty"] == DBNull.Value && pRow["UnitPrice"] == DBNull.Value
                && pRow["Discount"] == DBNull.Value)
            {
                pRow["SubTotal"] = DBNull.Value;
                return;
            }

            string discountFormula = pRow["Discount"].ToString();
            decimal totalOrderQty = CYDETOR.Data.Convert.ToDecimal(pRow["TotalOrderQty"]);
            decimal unitPrice = CYDETOR.Data.Convert.ToDecimal(pRow["UnitPrice"]);
            decimal subTotal = totalOrderQty * unitPrice;
            subTotal = CYDETOR.TelroNex.Invoicing.CommonFunction.GetSubTotalFromDiscountFormula(subTotal, discountFormula, this.InvalidDiscountEvent);
            CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
            CYDETOR.TelroNex.Settings.DecimalSetting setting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);

            // Without a tax type, the rounded subtotal is stored directly.
            if (pRow["TaxType"] == DBNull.Value)
            {
                pRow["SubTotal"] = setting.RoundCurrency(subTotal);
                return;
            }

            // With a tax type, the subtotal is written only if the rate lookup for that type
            // returns. If the lookup throws, the exception is caught and the row keeps its
            // previous SubTotal.
            try
            {
                taxType.GetTaxTypeRate(pRow["TaxType"].ToString());

                pRow.BeginEdit();
                pRow["SubTotal"] = setting.RoundCurrency(subTotal);
                pRow.EndEdit();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sums SubTotal over ticked group rows only, so unticked groups never count towards
        /// TotalAmount.
        /// </summary>
        private void CalculateTotalAmount()
        {
            Decimal totalAmount = 0;
            foreach (DataRow itemGroupRow in myItemGroupTable.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(itemGroupRow["Checked"]))
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(itemGroupRow["SubTotal"]);
            }

            TotalAmount = totalAmount;
        }

        /// <summary>
        /// hasChecked turns true on the first ticked child. A group with no ticked children yields
        /// 0 and false.
        /// </summary>
        private Decimal CalculateTotalQty(DataRow rItemGroup, out Boolean hasChecked)
        {
            Decimal totalQty = 0;
            hasChecked = false;
            foreach (DataRow itemPRProcessingRow in rItemGroup.GetChildRows(RELATIONNAME))
            {
                if (CYDETOR.Data.Convert.TextToBoolean(itemPRProcessingRow["Checked"]))
                {
                    totalQty += CYDETOR.Data.Convert.ToDecimal(itemPRProcessingRow["OrderQty"]);
                    hasChecked = true;
                }
            }

            return totalQty;
        }

        public Decimal UomRateConversion(DataRow pRow)
        {
            Decimal rate;
            return this.UomRateConversion(pRow, out rate);
        }

        /// <summary>
        /// The rate comes from ItemUOM for the item and UOM. The division goes through double and
        /// is rounded up, so OrderQty 24 at rate 10 gives 2.4, returned as 3.
        /// </summary>
        public Decimal UomRateConversion(DataRow pRow, out Decimal rate)
        {
            Decimal orderQty = CYDETOR.Data.Convert.ToDecimal(pRow["OrderQty"]);
            rate = this.QueryUomRate(pRow["ItemCode"].ToString(), pRow["PurchaseUOM"].ToString());
            return (Decimal)Math.Ceiling(System.Convert.ToDouble(orderQty) / System.Convert.ToDouble(rate));
        }


        /// <summary>
        /// A missing item and UOM pair makes ExecuteScalar return null, which raises
        /// BusinessFlowException. SQL errors go to DataError.HandleSqlException and are rethrown,
        /// and the connection is closed and disposed in every case.
        /// </summary>
        private Decimal QueryUomRate(String itemCode, String uom)
        {
            String sql = "SELECT Rate FROM ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(sql, conn);

            command.Parameters.AddWithValue("@ItemCode", itemCode);
            command.Parameters.AddWithValue("@UOM", uom);

            try
            {
                conn.Open();
                Object value = command.ExecuteScalar();
                if (value == null)
                    throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_ItemCodeAndUOMNotExist));

                return CYDETOR.Data.Convert.ToDecimal(value);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion



    }

}
