/*
 * Wraps rows of an assembly order request processing table and keeps a running summary of the
 * requests a user has checked. AORProcessingEntity reads and writes one row's columns through
 * typed properties, and also exposes the row's original values for the audit columns.
 * AssemblyOrderEntities adds a single-row Info table to the shared DataSet and sums RequestQty
 * over checked rows into TotalQty. It feeds that total into a new stock assembly order and copies
 * the order's NetTotal back as NetTotalCost, redoing this whenever the Checked column changes.
 * AORProcessingPrintCriteria holds the filters, grouping, sorting and unfinished-only flag that
 * make up the printed report's criteria text.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Invoicing.Sales;


namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
	/// <summary>
	/// Getters convert the raw column value and setters write straight into the wrapped row, so
	/// edits land in the caller's table and DataSet rather than in a copy held here.
	/// </summary>
	public class AORProcessingEntity
	{
		private DataRow myRow;
		private DataSet myData;
		private DBSetting myDBSetting;

        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
        }

        public long FromDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDtlKey"]); }
        }

        public long FromDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["FromDocKey"]); }
        }

        public string FromDocType
        {
            // ToString on a DBNull value gives an empty string, so text columns never return null
            // here.
            get{return myRow["FromDocType"].ToString();}
        }

        public long AODocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AODocKey"]); }
            set { myRow["AODocKey"] = value; }
        }

        public string AODocNo
        {
            get { return myRow["AODocNo"].ToString(); }
            set { myRow["AODocNo"] = value; }
        }

        public long AODtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["AODtlKey"]); }
            set { myRow["AODtlKey"] = value; }
        }

        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set { myRow["ItemCode"] = value; }
        }

        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        public string FurtherDescription
        {
            get { return myRow["FurtherDescription"].ToString(); }
            set { myRow["FurtherDescription"] = value; }
        }

        /// <summary>
        /// The date is read and written as text without any conversion, so its format is whatever
        /// the stored value's ToString produces.
        /// </summary>
        public string DeliveryDate
        {
            get { return myRow["DeliveryDate"].ToString(); }
            set { myRow["DeliveryDate"] = value; }
        }

        public string Location
        {
            get { return myRow["Location"].ToString(); }
            set { myRow["Location"] = value; }
        }

        public string ProjNo
        {
            get { return myRow["ProjNo"].ToString(); }
            set { myRow["ProjNo"] = value; }
        }

        public string DeptNo
        {
            get { return myRow["DeptNo"].ToString(); }
            set { myRow["DeptNo"] = value; }
        }

        public decimal RequestQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["RequestQty"]); }
            set { myRow["RequestQty"] = value; }
        }

        public DateTime LastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified"]); }
            // The full date and time passed in is stored.
            set { myRow["LastModified"] = value; }
        }

        public string LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
            set { myRow["LastModifiedUserID"] = value; }
        }

        public int LastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]); }
            set { myRow["LastUpdate"] = value; }
        }

        public DataTable AORProcessingTable
        {
            get { return myRow.Table; }
        }

        /// <summary>
        /// Reads the Original row version, the value as last accepted, so a caller can compare it
        /// with the current LastModified before saving; a row that was added and never accepted has
        /// no Original version, and DataRow throws when asked for it.
        /// </summary>
        public DateTime OriginalLastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified", DataRowVersion.Original]); }
        }

        public string OriginalLastModifiedUserID
        {
            get { return myRow["LastModifiedUserID", DataRowVersion.Original].ToString(); }
        }

        public int OriginalLastUpdate
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate", DataRowVersion.Original]); }
        }

		public DataSet Data
		{
			// Replacing the DataSet only swaps this reference; the wrapped row and its table stay
			// the same.
			get { return myData; }
			set { myData = value; }
		}

		internal AORProcessingEntity(DataRow row, DataSet ds, DBSetting dbSetting)
		{
			myRow = row;
			myData = ds;
			myDBSetting = dbSetting;
        }
        
    }

    public class AssemblyOrderEntities
    {
        public const string AORPROCESSINGTABLENAME = "AssemblyOrderRequestProcessing";
        public const string INFOTABLENAME = "Info";
        public const string CMDFORMMASTERNAME = "Master";
        public const string CMDFORMDETAILNAME = "Detail";
        public const string CMDFORMRELATIONAME = "MasterDetailRelation";

        private DBSetting myDBSetting;
        private DataSet myData;
        private DataTable myAORProcessingTable;
        private DataTable myInfoTable;
        private string myItemCode;        
        private CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrder myAO;

        public DataTable AORProcessingTable
        {
            get { return myAORProcessingTable; }
        }

        public DataTable InfoTable
        {
            get { return myInfoTable; }
        }

        /// <summary>
        /// Assigning a new DataSet also rebinds both table fields. Both named tables should exist
        /// in it, or later access to them fails. The ColumnChanged handler moves to the new
        /// processing table.
        /// </summary>
        public DataSet Data
        {
            get { return myData; }
            set
            {
                // Detaching from the old table first stops it from calling back into this object
                // after the swap.
                if (myAORProcessingTable != null)
                    myAORProcessingTable.ColumnChanged -= myAORProcessingTable_ColumnChanged;
                myData = value;
                myAORProcessingTable = myData.Tables[AORPROCESSINGTABLENAME];
                myInfoTable = myData.Tables[INFOTABLENAME];
                if (myAORProcessingTable != null)
                    myAORProcessingTable.ColumnChanged += myAORProcessingTable_ColumnChanged;
            }
        }

        /// <summary>
        /// When the Info table already existed, its stored ItemCode is kept, so this can differ
        /// from the code passed to the constructor.
        /// </summary>
        public string ItemCode
        {
            // Every Info accessor reads row 0, so the Info table must hold at least one row.
            get { return myInfoTable.Rows[0]["ItemCode"].ToString(); }
        }

        public decimal TotalQty
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myInfoTable.Rows[0]["TotalQty"]); }
            set { myInfoTable.Rows[0].BeginEdit(); myInfoTable.Rows[0]["TotalQty"] = value; myInfoTable.Rows[0].EndEdit(); }
        }

        public decimal NetTotalCost
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myInfoTable.Rows[0]["NetTotalCost"]); }
            set { myInfoTable.Rows[0].BeginEdit(); myInfoTable.Rows[0]["NetTotalCost"] = value; myInfoTable.Rows[0].EndEdit(); }
        }

        /// <summary>
        /// Returns true at the first row whose Checked text converts to true; an empty table gives
        /// false.
        /// </summary>
        public bool HasAssembly
        {
            get
            {
                foreach (DataRow row in myAORProcessingTable.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Counts rows whose Checked text converts to true; zero for an empty table.
        /// </summary>
        public int AssemblyOrderCount
        {
            get
            {
                int count = 0;
                foreach (DataRow row in myAORProcessingTable.Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]))
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public AssemblyOrderEntities(string itemCode, DataSet ds, DBSetting dbSetting)
        {
            myItemCode = itemCode;
            myData = ds;
            myDBSetting = dbSetting;
            // The processing table must already be in ds, with Checked and RequestQty columns,
            // because every step below dereferences it.
            myAORProcessingTable = ds.Tables[AORPROCESSINGTABLENAME];

            CreateInfoTable();
            // Clears ReadOnly on Checked so rows can be ticked, which is the edit the
            // ColumnChanged handler reacts to.
            ResetReadOnly();
            CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrderCommand aoCmd = CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.StockAssemblyOrderCommand.Create(myDBSetting);
            // The order matters: the item code is set before the quantity, and CalculateTotalQty
            // runs before myAO.Qty is read from TotalQty. For example, checked rows with
            // RequestQty 2 and 3 give TotalQty 5, the order's Qty becomes 5, and NetTotalCost
            // takes whatever NetTotal the order then reports.
            myAO = aoCmd.AddNew();
            myAO.ItemCode = itemCode;
            CalculateTotalQty();
            myAO.Qty = TotalQty;
            NetTotalCost = myAO.NetTotal;

            // Once subscribed, every later Checked edit keeps TotalQty and NetTotalCost in step
            // with the rows.
            myAORProcessingTable.ColumnChanged += myAORProcessingTable_ColumnChanged;
        }

        /// <summary>
        /// Safe to call again: if the Info table exists it is only rebound, and its values are not
        /// reset.
        /// </summary>
        public void CreateInfoTable()
        {
            // A newly built table is kept in myInfoTable and added to myData.Tables, so later
            // constructions over the same DataSet reuse it.
            if (myData.Tables.Contains(INFOTABLENAME) == false)
            {
                myInfoTable = new DataTable(INFOTABLENAME);
                myInfoTable.Columns.Add("ItemCode", typeof(string));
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
            {
                myInfoTable = myData.Tables[INFOTABLENAME];
            }
        }

        private void ResetReadOnly()
        {
            if (myAORProcessingTable.Columns["Checked"].ReadOnly == true)
            {
                myAORProcessingTable.Columns["Checked"].ReadOnly = false;
            }
        }

        /// <summary>
        /// Calls must be paired with EndLoadAORProcessingData. BeginLoadData suspends
        /// notifications, index upkeep and constraints, and detaching the handler avoids a
        /// recompute for every loaded cell. A second End call without a matching Begin would
        /// subscribe the handler twice.
        /// </summary>
        public void BeginLoadAORProcessingData()
        {
            myAORProcessingTable.ColumnChanged -= myAORProcessingTable_ColumnChanged;
            myAORProcessingTable.BeginLoadData();
        }

        public void EndLoadAORProcessingData()
        {
            // The handler is reattached, but no recompute runs here, so Checked values that
            // arrived during the load show in the totals only after the next Checked change.
            myAORProcessingTable.EndLoadData();
            myAORProcessingTable.ColumnChanged += myAORProcessingTable_ColumnChanged;
        }

        void myAORProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The column name is compared case-insensitively, and only Checked triggers a
            // recompute; editing RequestQty alone leaves the totals unchanged. For example,
            // unchecking a row with RequestQty 4 when the total is 9 gives TotalQty 5, and the
            // order's NetTotal is refetched.
            if (string.Compare(e.Column.ColumnName, "Checked", true) == 0)
            {
                CalculateTotalQty();
                myAO.Qty = TotalQty;
                NetTotalCost = myAO.NetTotal;
            }
        }

        /// <summary>
        /// Rebuilds the sum from scratch on each call and writes it through the TotalQty setter
        /// into Info row 0.
        /// </summary>
        private void CalculateTotalQty()
        {
            decimal totalQty = 0.00M;
            foreach (DataRow row in myAORProcessingTable.Rows)
            {
                if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]))
                {
                    totalQty += (CYDETOR.Data.Convert.ToDecimal(row["RequestQty"]));
                }
            }
            TotalQty = totalQty;
        }

    }
	
	/// <summary>
	/// Marked Serializable, so its fields are written with it whenever the criteria object is
	/// serialized.
	/// </summary>
	[Serializable]
	public class AORProcessingPrintCriteria : ReportCriteria
	{
		private Filter myItemCodeFilter = new Filter("A", "ItemCode", Localizer.GetString(BusinessFlowStringId.ItemCode), FilterControlType.ItemCode);
		private Filter myDebtorFilter = new Filter("B", "DebtorCode", Localizer.GetString(BusinessFlowStringId.CreditorCode), FilterControlType.Debtor);
		protected DebtorGroupByOption myGroupBy;
		protected DebtorSortByOption mySortBy;
        /// <summary>
        /// Starts true, so a new criteria object shows only unfinished processing until this is
        /// cleared.
        /// </summary>
        private bool myShowUnfinishProcessingOnly = true;

		public Filter ItemCodeFilter
		{
			get { return myItemCodeFilter; }
		}

		public Filter DebtorFilter
		{
			get { return myDebtorFilter; }
		}

		public DebtorGroupByOption GroupBy
		{
			get { return myGroupBy; }
			set { myGroupBy = value; }
		}

		public DebtorSortByOption SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		public bool ShowCriteria
		{
			// myShowCriteria is inherited from ReportCriteria; this property just exposes it.
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}

        public bool ShowUnfinishProcessing
        {
            get { return myShowUnfinishProcessingOnly; }
            set { myShowUnfinishProcessingOnly = value; }
        }

		/// <summary>
		/// Starts from the base list and appends each filter's text only when it is non-empty. If
		/// nothing has been added by then, a "no filters applied" line takes its place. The
		/// unfinished-only flag is appended last in every case, so with no filters the result is
		/// that placeholder followed by the flag text.
		/// </summary>
		protected override System.Collections.ArrayList GetFilterOptionsText()
		{
			System.Collections.ArrayList filterOptions = base.GetFilterOptionsText();

			string text = myItemCodeFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptions.Add(text);
			}

			text = myDebtorFilter.BuildReadableText(false);
			if (text.Length > 0)
			{
				filterOptions.Add(text);
			}

			if (filterOptions.Count == 0)
			{
				filterOptions.Add(Localizer.GetString(ReportCriteriaStringId.NoFiltersApplied));
			}

			filterOptions.Add(CYDETOR.Misc.Utils.BooleanToReadableText(Localizer.GetString(BusinessFlowStringId.ShowUnfinishProcessingOnly), myShowUnfinishProcessingOnly));
			return filterOptions;
		}

		protected override System.Collections.ArrayList GetReportOptionsText()
		{
			System.Collections.ArrayList reportOptions = base.GetReportOptionsText();
			// Sort and group texts are appended after the base report options, in that order.
			reportOptions.Add(GetSortByText(Localizer.GetString(mySortBy)));
			reportOptions.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

			return reportOptions;
		}
		
		/// <summary>
		/// Joins ReadableTextArray from the base class with a newline after each entry, the last
		/// included; an empty array yields an empty string.
		/// </summary>
		public string ToReadableText
		{
            get
            {
                string s = "";
                foreach (string t in ReadableTextArray)
                    s += t + Environment.NewLine;
                return s;
            }
		}
	}
}
