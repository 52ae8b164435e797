/*
 * Builds the data set behind a physical stock worksheet broken down by consignment. Create picks
 * the database-specific subclass and gives it the connection plus the decimal and general
 * settings. Inquire then stores every filter and option in fields, asks the overridable query
 * method to fill the worksheet table, and adds the derived Other and TotalQty columns. The debtor,
 * creditor and branch tables live in fields that callers set through properties, and Inquire hands
 * the debtor and creditor tables to the query. The query methods here are empty or return null, so
 * the rows come from the subclass that Create builds.
 */
using System;
using System.Data;
using System.ComponentModel;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UI;
namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    public class InventoryPhysicalWorksheetByConsignment
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DataSet myDsInventoryPhysicalWorksheetByConsignment;
        protected DateEdit myToDate;
        protected CYDETOR.TelroNex.SearchFilter.Filter myLocationFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemGroupFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myItemTypeFilter;
        protected bool myShowByLocation;
        protected bool myShowByBranch;
        protected bool myUseDesc2;
        protected ShowUOMOption myUOMOption;
        protected PrintBatchOption myBatchOption;
        protected bool myPrintActiveItem;
        protected bool myPrintInactiveItem;
        protected bool myIncludeZeroBalance;
        /// <summary>
        /// All three start null and are set only through the properties below. Inquire passes the
        /// debtor and creditor tables to the query exactly as they stand at that moment.
        /// </summary>
        protected DataTable myDebtorTable = null, myCreditorTable = null,myBranchTable=null;
        protected int myCommandTimeOut;
        /// <summary>
        /// This has the same text as the table name that
        /// OtherAndTotalInventoryPhysicalWorksheetByConsignment looks up, where the name is written
        /// out as a literal.
        /// </summary>
        public const string INVENTORYPHYSICALTABLENAME = "InventoryPhysicalWorksheetByConsignment";
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        public DataTable DebtorTable
        {
            get { return myDebtorTable; }
            set { myDebtorTable = value; }
        }
        public DataTable CreditorTable
        {
            get { return myCreditorTable; }
            set { myCreditorTable = value; }
        }
        public DataTable BranchTable
        {
            get { return myBranchTable; }
            set { myBranchTable = value; }
        }
        public DataSet DsInventoryPhysicalWorksheetByConsignment
        {
            // Inquire replaces this with a new data set on every call, so a reference kept from an
            // earlier call still points at the old results.
            get { return myDsInventoryPhysicalWorksheetByConsignment; }
        }
        /// <summary>
        /// The constructor is protected so that instances come from Create, which also sets the
        /// settings every later call needs.
        /// </summary>
        protected InventoryPhysicalWorksheetByConsignment()
        {
        }
        public static InventoryPhysicalWorksheetByConsignment Create(CYDETOR.Data.DBSetting dbSetting)
        {
            InventoryPhysicalWorksheetByConsignment DBInventoryPhysicalWorksheetByConsignment = null;
            // Only the SQL server type yields an object, an
            // InventoryPhysicalWorksheetByConsignmentSQL. Other server types go to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                DBInventoryPhysicalWorksheetByConsignment = new InventoryPhysicalWorksheetByConsignmentSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            DBInventoryPhysicalWorksheetByConsignment.myDBSetting = dbSetting;
            // The decimal setting supplies the rounding used for Other and TotalQty, and the
            // general setting supplies the search timeout that Inquire reads.
            DBInventoryPhysicalWorksheetByConsignment.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            DBInventoryPhysicalWorksheetByConsignment.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            return DBInventoryPhysicalWorksheetByConsignment;
        }
        public void Inquire(DevExpress.XtraEditors.DateEdit toDate, CYDETOR.TelroNex.SearchFilter.Filter locationFilter, CYDETOR.TelroNex.SearchFilter.Filter itemFilter, CYDETOR.TelroNex.SearchFilter.Filter itemgroupFilter, CYDETOR.TelroNex.SearchFilter.Filter itemtypeFilter, bool ShowByLocation, bool ShowByBranch, bool UseDesc2, ShowUOMOption UOMOption, PrintBatchOption batchOption, bool ActiveItem, bool InactiveItem, bool IncludeZeroBalance)
        {
            myDsInventoryPhysicalWorksheetByConsignment = new DataSet("InventoryPhysicalWorksheetByConsignment");
            myLocationFilter = locationFilter;
            myItemFilter = itemFilter;
            myItemGroupFilter = itemgroupFilter;
            myItemTypeFilter = itemtypeFilter;
            myUOMOption = UOMOption;
            myBatchOption = batchOption;
            myShowByLocation = ShowByLocation;
            myShowByBranch = ShowByBranch;
            myUseDesc2 = UseDesc2;
            myPrintActiveItem = ActiveItem;
            myPrintInactiveItem = InactiveItem;
            myIncludeZeroBalance = IncludeZeroBalance;
            myToDate = toDate;
            // The timeout is read from the settings object on each call rather than once at
            // creation.
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;
            // Order matters here. The query must create and fill a table named
            // InventoryPhysicalWorksheetByConsignment with OtherSalesConsignment and
            // OtherPurchaseConsignment columns before the totals step reads that table by name.
            this.QueryInventoryPhysicalWorksheetByConsignment(myDebtorTable,myCreditorTable);
            OtherAndTotalInventoryPhysicalWorksheetByConsignment();
        }
        /// <summary>
        /// Adds Other and TotalQty to every row. Other is OtherSalesConsignment plus
        /// OtherPurchaseConsignment, and TotalQty is AvailableQty minus Other and minus every
        /// column whose name contains "Column". For example, AvailableQty 10, Column1 3, Column2 2,
        /// sales 1 and purchase 0.5 give Other 1.5 and TotalQty 10 − 3 − 2 − 1.5 = 3.5.
        /// </summary>
        protected void OtherAndTotalInventoryPhysicalWorksheetByConsignment()
        {
            //Create and add the Other Column
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = typeof(decimal);
            newColumn.Caption = "Other";
            newColumn.ColumnName = "Other";
            newColumn.DefaultValue = 0;
            myDsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"].Columns.Add(newColumn);

            //Create and add the TotalQty Column

            newColumn = new DataColumn();
            newColumn.DataType = typeof(decimal);
            newColumn.AllowDBNull = true;
            // A default of 0 starts the running total at zero in each row, and the loop below adds
            // to and subtracts from it.
            newColumn.DefaultValue = 0;
            newColumn.Caption = "TotalQty";
            newColumn.ColumnName = "TotalQty";
            myDsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"].Columns.Add(newColumn);

            foreach (DataRow dr in myDsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"].Rows)
            {
                dr.BeginEdit();
                // Other is filled before the column loop so that its value is subtracted in the
                // same pass.
                dr["Other"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(dr["OtherSalesConsignment"]) + CYDETOR.Data.Convert.ToDecimal(dr["OtherPurchaseConsignment"]));
                foreach (DataColumn dc in myDsInventoryPhysicalWorksheetByConsignment.Tables["InventoryPhysicalWorksheetByConsignment"].Columns)
                {
                    // TotalQty does not contain "Column", so it never feeds into its own sum.
                    // Because the sum only adds and subtracts, the column order does not change
                    // the result apart from rounding.
                    if (dc.ColumnName.IndexOf("Column") >= 0 || dc.ColumnName == "Other")
                    {
                        // The result is rounded after each deduction, so rounding happens per step
                        // and not just once at the end.
                        dr["TotalQty"] = myDecimalSetting.RoundCurrency(myDecimalSetting.RoundCurrency(dr["TotalQty"]) - CYDETOR.Data.Convert.ToDecimal(dr[dc.ColumnName]));
                    }
                    else if (dc.ColumnName == "AvailableQty")
                    {
                        dr["TotalQty"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(dr[dc.ColumnName]) + myDecimalSetting.RoundCurrency(dr["TotalQty"])); 
                    }
                }
                dr.EndEdit();
            }
        }
        /// <summary>
        /// Runs the debtor query before the creditor query. Both do nothing in this class.
        /// </summary>
        public void GetDebtorCreditor()
        {
        
            QueryDebtorCode();
            QueryCreditorCode();

        }
        protected virtual void QueryDebtorCode()
        {

        }
        protected virtual void QueryCreditorCode()
        {

        }
        protected virtual DataTable QueryBranchCode(string AccNo)
        {
            // Returns null here. Only an override produces a branch table.
            return null;
        }
        public virtual DataTable QueryBranchCodeList(String accCode)
        {
            return null;
        }

        protected virtual void QueryInventoryPhysicalWorksheetByConsignment(DataTable myDebtorTable, DataTable myCreditorTable)
        {
        }
    }
}
