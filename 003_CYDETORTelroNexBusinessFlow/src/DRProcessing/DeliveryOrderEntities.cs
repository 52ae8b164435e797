/*
 * Prepares a DataSet of delivery-request processing data for creating delivery orders. It adds an
 * Info table holding the debtor and a running total, adds a SubTotal column to the DO table, and
 * computes each DO row's net subtotal. A ColumnChanged handler on the DO table recalculates the
 * Info TotalAmount whenever a row's Checked column changes, so the total tracks the sum of checked
 * subtotals. BeginLoadDRProcessingDOData and EndLoadDRProcessingDOData detach and reattach that
 * handler around bulk loads, and the Data setter moves it to a replacement DataSet.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Parser;
using CYDETOR.TelroNex.Tax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    public class DeliveryOrderEntities
	{
        /// <summary>
        /// The same strings as the table names in PreDRProcessingEntities, so both classes can work
        /// over one DataSet.
        /// </summary>
        public const string DRPROCESSINGTABLENAME = "DeliveryRequestProcessing";
        public const string DRPROCESSINGDOTABLENAME = "DeliveryRequestProcessingDO";
        public const string INFOTABLENAME = "Info";
        public const string RELATIONNAME = "ItemCodeRelation";
        public const string CMDFORMMASTERNAME = "Master";
        public const string CMDFORMDETAILNAME = "Detail";
        public const string CMDFORMRELATIONAME = "MasterDetailRelation";

        private DBSetting myDBSetting;
        private DataSet myData;
        private DataTable myDRProcessingTable;
        private DataTable myDRProcessingDOTable;
        private DataTable myInfoTable;
        /// <summary>
        /// Used only when CreateInfoTable builds a fresh Info table; Debtor and DebtorName read the
        /// Info row instead.
        /// </summary>
        private string myDebtor;
        private string myDebtorName;

        public DataTable DRProcessingTable
        {
            get { return myDRProcessingTable; }
        }
        public DataTable DRProcessingDOTable
        {
            get { return myDRProcessingDOTable; }
        }
        public DataTable InfoTable
        {
            get { return myInfoTable; }
        }
        /// <summary>
        /// Replacing the DataSet rebinds the table fields and moves the Checked handler
        /// over to the new DO table.
        /// </summary>
        public DataSet Data
        {
            // The setter does not call CreateInfoTable or AddColumns, so the new DataSet must
            // already hold the Info table and a SubTotal column. A missing table leaves its field
            // null.
            set 
            {
                if (myDRProcessingDOTable != null)
                    myDRProcessingDOTable.ColumnChanged -= new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
                myData = value;
                myDRProcessingTable = myData.Tables[DeliveryOrderEntities.DRPROCESSINGTABLENAME];
                myDRProcessingDOTable = myData.Tables[DeliveryOrderEntities.DRPROCESSINGDOTABLENAME];
                myInfoTable = myData.Tables[DeliveryOrderEntities.INFOTABLENAME];
                if (myDRProcessingDOTable != null)
                    myDRProcessingDOTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
            }
            get { return myData; }
        }

        public string Debtor
        {
            // Reads the first Info row rather than the constructor's debtor argument, and that row
            // may come from an earlier instance if the Info table already existed.
            get { return myInfoTable.Rows[0]["DebtorCode"].ToString(); }
        }
        public string DebtorName
        {
            get { return myInfoTable.Rows[0]["DebtorName"].ToString(); }
        }
        public decimal TotalAmount
        {
            set 
            {
                myInfoTable.Rows[0].BeginEdit();
                myInfoTable.Rows[0]["TotalAmount"] = value;
                myInfoTable.Rows[0].EndEdit();
            }
            // Both accessors assume the Info table holds at least one row.
            get { return Convert.ToDecimal(myInfoTable.Rows[0]["TotalAmount"]); }
        }
        public bool HasDelivery
        {
            get
            {
                // True as soon as one DO row has Checked set.
                foreach (DataRow row in myDRProcessingDOTable.Rows)
                {
                    if (Convert.TextToBoolean(row["Checked"]))
                        return true;
                }
                return false;
            }
        }

        public DeliveryOrderEntities(string debtor, string debtorName, DataSet ds, DBSetting dbSetting)
        {
            myDebtor = debtor;
            myDebtorName = debtorName;
            myData = ds;
            myDBSetting = dbSetting;

            myDRProcessingTable = ds.Tables[DRPROCESSINGTABLENAME];
            myDRProcessingDOTable = ds.Tables[DRPROCESSINGDOTABLENAME];

            // CreateInfoTable must run before the total is computed, and AddColumns must run
            // before CalculateSubTotal, which writes SubTotal.
            CreateInfoTable();
            ResetReadOnly();
            AddColumns();

            foreach (DataRow drpDORow in myDRProcessingDOTable.Rows)
            {
                CalculateSubTotal(drpDORow);
            }
            // Accepting here makes the computed SubTotal values part of the original state so they
            // do not appear as pending edits. It also accepts any other pending changes in the DO
            // table.
            myDRProcessingDOTable.AcceptChanges();
            CalculateTotalAmount();

            // Attached last, so the constructor's own writes do not trigger total recalculation.
            myDRProcessingDOTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
        }

        /// <summary>
        /// The new Info table is added to the DataSet, so a later instance reuses it instead of
        /// building a fresh one.
        /// </summary>
        public void CreateInfoTable()
        {
            if (!myData.Tables.Contains(INFOTABLENAME))
            {
                myInfoTable = new DataTable(INFOTABLENAME);
                myInfoTable.Columns.Add("DebtorCode", typeof(string));
                myInfoTable.Columns.Add("DebtorName", typeof(string));
                myInfoTable.Columns.Add("TotalAmount", typeof(decimal));

                DataRow row = myInfoTable.NewRow();
                row.BeginEdit();

                row["DebtorCode"] = myDebtor;
                row["DebtorName"] = myDebtorName;
                row["TotalAmount"] = 0.00M;

                row.EndEdit();
                myInfoTable.Rows.Add(row);
                myData.Tables.Add(myInfoTable);
            }
            else
            {
                myInfoTable = myData.Tables[INFOTABLENAME];
            }
        }
        private void ResetReadOnly()
        {
            // Requires a Checked column; clearing ReadOnly lets callers tick rows, which drives
            // the total.
            if (myDRProcessingDOTable.Columns["Checked"].ReadOnly)
            {
                myDRProcessingDOTable.Columns["Checked"].ReadOnly = false;
            }
        }
        private void AddColumns()
        {
            if (!myDRProcessingDOTable.Columns.Contains("SubTotal"))
            {
                myDRProcessingDOTable.Columns.Add("SubTotal", typeof(decimal));
            }
        }

        public void BeginLoadDRProcessingDOData()
        {
            // Unhooked during bulk loads so Checked values set row by row do not recompute the
            // total each time; EndLoad reattaches the handler without refreshing the total itself.
            myDRProcessingDOTable.ColumnChanged -= new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
            myDRProcessingDOTable.BeginLoadData();
        }
        public void EndLoadDRProcessingDOData()
        {
            myDRProcessingDOTable.EndLoadData();
            myDRProcessingDOTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
        }

        private void myDRProcessingDOTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Matches the column name case-insensitively. Changes to quantity, price or discount
            // do not refresh SubTotal here.
            if (string.Compare(e.Column.ColumnName, "Checked", true) == 0)
            {
                CalculateTotalAmount();
            }
        }
        public void CalculateSubTotal(DataRow pRow)
        {
            // SubTotal becomes DBNull only when all three of DeliveryQty, UnitPrice and Discount
            // are DBNull; otherwise all three are converted.
            if ((pRow["DeliveryQty"] is System.DBNull) && (pRow["UnitPrice"] is System.DBNull) && (pRow["Discount"] is System.DBNull))
            {
                pRow["SubTotal"] = System.DBNull.Value;
                return;
            }

            string discount;
            decimal deliveryQty;
            decimal unitPrice;
            decimal subTotal;
            decimal taxRate;

            discount = pRow["Discount"].ToString();
            deliveryQty = Convert.ToDecimal(pRow["DeliveryQty"]);
            unitPrice = Convert.ToDecimal(pRow["UnitPrice"]);
            // MarkupDiscountParser applies the discount string to quantity times price, before any
            // tax handling.
            subTotal = MarkupDiscountParser.CalcDiscount(deliveryQty * unitPrice, discount);
            TaxType.Create(myDBSetting);
            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(myDBSetting);

            // Without a tax type, the discounted amount is rounded and stored as is.
            if (pRow["TaxType"] is DBNull)
            {
                pRow["SubTotal"] = decimalSetting.RoundCurrency(subTotal);
                return;
            }

            // Any exception inside this try, such as a TaxRate that cannot be converted, is
            // swallowed and leaves SubTotal with its previous value.
            try
            {
                taxRate = Convert.ToDecimal(pRow["TaxRate"]);

                if (!Convert.TextToBoolean(pRow["InclusiveTax"]))
                {
                    pRow.BeginEdit();
                    pRow["SubTotal"] = decimalSetting.RoundCurrency(subTotal);
                    pRow.EndEdit();
                }
                else
                {
                    // With inclusive tax the amount is divided by 1 + rate/100 to take the tax
                    // out. Quantity 2 at 53 with no discount gives 106, and at a rate of 6 that
                    // becomes 106 / 1.06 = 100.
                    decimal tr = Convert.ToDecimal(1.0M + Convert.ToDecimal(taxRate / 100));
                    subTotal = subTotal / tr;
                    pRow.BeginEdit();
                    pRow["SubTotal"] = decimalSetting.RoundCurrency(subTotal);
                    pRow.EndEdit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sums SubTotal over Checked rows and stores the result through TotalAmount. Checked rows
        /// of 100 and 50.25 with an unchecked row of 30 give 150.25.
        /// </summary>
        private void CalculateTotalAmount()
        {
            decimal totalAmount = 0;
            foreach (DataRow row in myDRProcessingDOTable.Rows)
            {
                if (Convert.TextToBoolean(row["Checked"]))
                {
                    totalAmount += Convert.ToDecimal(row["SubTotal"]);
                }
            }
	        TotalAmount = totalAmount;
	    }
	}
}
