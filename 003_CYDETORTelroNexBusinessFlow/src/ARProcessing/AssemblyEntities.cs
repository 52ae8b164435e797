/*
 * Keeps a running total of the requested quantity and the resulting cost for assembling one item
 * from a set of checkable request rows. The constructor takes a DataSet that holds the processing
 * table, then adds or reuses a one-row Info table that holds the item code, total quantity and net
 * cost. It also creates a new stock assembly for the item. Whenever a Checked cell changes, the
 * handler sums the checked rows, passes the total to the assembly, and copies the assembly's
 * NetTotal back into Info. Bulk loads should be wrapped in BeginLoad/EndLoad so that the handler
 * is detached while rows are filled.
 */
using System;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class AssemblyEntities
    {
        /// <summary>
        /// The DataSet passed in must already hold a table with this name; the Info table is
        /// created here if it is missing.
        /// </summary>
        public const string ARPROCESSINGTABLENAME = "AssemblyRequestProcessing";
        public const string INFOTABLENAME = "Info";
        public const string CMDFORMMASTERNAME = "Master";
        public const string CMDFORMDETAILNAME = "Detail";
        public const string CMDFORMRELATIONAME = "MasterDetailRelation";

        private CYDETOR.Data.DBSetting myDBSetting;
        private DataSet myData;
        private DataTable myARProcessingTable;
        private DataTable myInfoTable;

        private String myItemCode;
        /// <summary>
        /// A new assembly from AddNew; only its ItemCode and Qty are set here, and it is read back
        /// for NetTotal.
        /// </summary>
        private StockAssembly myAsm;

        public DataTable ARProcessingTable
        { get { return myARProcessingTable; } }

        public DataTable InfoTable
        { get { return myInfoTable; } }

        /// <summary>
        /// Replacing the DataSet repoints both tables and moves the ColumnChanged handler to the
        /// new processing table.
        /// </summary>
        public DataSet Data
        {
            get { return myData; }
            set 
            { 
                // Detaches from the old table first, so edits to the old table no longer change
                // totals here.
                if (myARProcessingTable != null)
                    myARProcessingTable.ColumnChanged -= new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
                myData = value;
                // A missing processing table leaves the handler unattached. The setter does not
                // create the Info table or recompute totals, so a DataSet without Info makes the
                // Info-based properties throw.
                myARProcessingTable = myData.Tables[ARPROCESSINGTABLENAME];
                myInfoTable = myData.Tables[INFOTABLENAME];
                if (myARProcessingTable != null)
                    myARProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
            }
        }

        /// <summary>
        /// Reads row 0 of the Info table rather than the constructor's itemCode, so a reused Info
        /// table supplies its own value.
        /// </summary>
        public String ItemCode
        { get { return myInfoTable.Rows[0]["ItemCode"].ToString(); } }

        public decimal TotalQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myInfoTable.Rows[0]["TotalQty"]); }
            set 
            {
                // BeginEdit/EndEdit wrap the single-cell write so that it is committed as one edit
                // of the row.
                myInfoTable.Rows[0].BeginEdit();
                myInfoTable.Rows[0]["TotalQty"] = value;
                myInfoTable.Rows[0].EndEdit();
            }
        }

        public decimal NetTotalCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myInfoTable.Rows[0]["NetTotalCost"]); }
            set
            {
                myInfoTable.Rows[0].BeginEdit();
                myInfoTable.Rows[0]["NetTotalCost"] = value;
                myInfoTable.Rows[0].EndEdit();
            }
        }

        /// <summary>
        /// Stops at the first checked row; an empty table gives false.
        /// </summary>
        public bool HasAssembly
        {
            get
            {
                foreach (DataRow row in myARProcessingTable.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"])) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// For example, three rows with two of them checked give 2.
        /// </summary>
        public int AssemblyCount
        {
            get
            {
                int count = 0;
                foreach (DataRow row in myARProcessingTable.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"])) count++;
                }
                return count;
            }
        }

        public AssemblyEntities(String itemCode, DataSet ds, CYDETOR.Data.DBSetting dbSetting)
        {
            myItemCode = itemCode;
            myData = ds;
            myDBSetting = dbSetting;
            // If the DataSet lacks the processing table, this is null and ResetReadOnly throws a
            // NullReferenceException.
            myARProcessingTable = ds.Tables[ARPROCESSINGTABLENAME];

            // Order matters: Info must exist before CalculateTotalQty writes TotalQty, and Checked
            // must be writable before rows can be ticked.
            CreateInfoTable();
            ResetReadOnly();

            StockAssemblyCommand cmd = StockAssemblyCommand.Create(myDBSetting);
            myAsm = cmd.AddNew();
            myAsm.ItemCode = itemCode;

            // The starting total counts rows already checked in the loaded data, and the
            // assembly's cost is taken from that quantity.
            CalculateTotalQty();
            myAsm.Qty = TotalQty;
            this.NetTotalCost = myAsm.NetTotal;

            // The handler is attached only after the starting values are set.
            myARProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
        }

        public void CreateInfoTable()
        {
            // An existing Info table is reused as it is, so its row keeps its earlier ItemCode;
            // the constructor still recomputes TotalQty and NetTotalCost afterwards.
            if (!myData.Tables.Contains(INFOTABLENAME))
            {
                myInfoTable = new DataTable(INFOTABLENAME);
                myInfoTable.Columns.Add("ItemCode", typeof(String));
                myInfoTable.Columns.Add("TotalQty", typeof(decimal));
                myInfoTable.Columns.Add("NetTotalCost", typeof(decimal));

                DataRow row = myInfoTable.NewRow();
                row.BeginEdit();
                row["ItemCode"] = myItemCode;
                row["TotalQty"] = 0.00M;
                row["NetTotalCost"] = 0.00M;
                row.EndEdit();
                myInfoTable.Rows.Add(row);
                myData.Tables.Add(myInfoTable);
            }
            else
                myInfoTable = myData.Tables[INFOTABLENAME];
            
        }

        private void ResetReadOnly()
        {
            // A read-only Checked column would block ticking rows, so it is made writable.
            if (myARProcessingTable.Columns["Checked"].ReadOnly)
            {
                myARProcessingTable.Columns["Checked"].ReadOnly = false;
            }
        }

        public void BeginLoadAsmRProcessingData()
        {
            // Detaching first avoids a full recalculation for every cell written during the load;
            // EndLoad must follow, or the handler stays off.
            myARProcessingTable.ColumnChanged -= new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
            myARProcessingTable.BeginLoadData();
        }

        public void EndLoadAsmRProcessingData()
        {
            myARProcessingTable.EndLoadData();
            myARProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
        }

        private void myARProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The column name is compared case-insensitively; changes to any other column,
            // RequestQty included, do not trigger a recalculation.
            if (String.Compare(e.Column.ColumnName, "Checked", true) == 0)
            {
                CalculateTotalQty();
                // Runs in order: the total is computed first, then given to the assembly, and only
                // then is NetTotal read back.
                myAsm.Qty = TotalQty;
                this.NetTotalCost = myAsm.NetTotal;
            }
            
        }

        /// <summary>
        /// For example, rows with RequestQty 5 (checked), 3 (unchecked) and 2 (checked) give a
        /// TotalQty of 7.
        /// </summary>
        private void CalculateTotalQty()
        {
            decimal total;
            total = 0.00M;

            foreach (DataRow row in myARProcessingTable.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]))
                {
                    total += CYDETOR.Data.Convert.ToDecimal(row["RequestQty"]);
                }
            }
            TotalQty = total;
        }
    }
}
