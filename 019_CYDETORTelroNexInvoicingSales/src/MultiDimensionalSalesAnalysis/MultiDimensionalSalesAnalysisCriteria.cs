/*
 * Holds the settings for a multi-dimensional sales analysis and a base class that loads, keeps and
 * saves them. MultiDimensionalSalesAnalysisCriteria carries a date range, twelve filters, column
 * flags and document-type flags, and its constructor gives every one a default.
 * MultiDimensionalSalesAnalysis loads a stored criteria object named
 * "MultiDimensionalSalesAnalysis.setting" through PersistenceUtil when it is built. If nothing
 * comes back, it uses fresh defaults instead, and SaveSetting writes the current object back under
 * the same name. Create is the way in: it builds the SQL subclass for SQL servers and otherwise
 * calls ThrowServerTypeNotSupportedException.
 */
#region Using Directives

using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter; 

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis
{
	#region Criteria

	/// <summary>
	/// The whole object, filters included, is what SaveSetting hands to PersistenceUtil and what
	/// the analysis constructor casts back after loading, so its fields make up the stored setting.
	/// </summary>
	[Serializable]
	public class MultiDimensionalSalesAnalysisCriteria : CustomSetting
	{
		private string myLayout;
		private DateTime myFromDate;
		private DateTime myToDate;
		private Filter myDebtorFilter;
		private Filter myDebtorTypeFilter;
		private Filter myAgentFilter;
		private Filter myAreaFilter;
		private Filter mySalesLocationFilter;
		private Filter myCurrencyFilter;
		private CancelledDocumentOption myCancelledStatus;
		private Filter myItemFilter;
		private Filter myItemGroupFilter;
        private Filter myItemTypeFilter;
		private Filter myLocationFilter;
		private Filter myProjectFilter;
		private Filter myDeptFilter;
		private bool myAdvancedOptions;
		private bool myShowQuantity;
		private bool myShowFOCQty;
		private bool myShowSmallestQty;
		private bool myShowSubTotal;
		private bool myShowLocalSubTotal;
		private bool myShowLocalTotalCost;
		private bool myShowLocalUnitCost;
		private bool myShowLocalProfit;
		private bool myShowProfitMargin;
		private bool myShowUnitPrice;
		private bool myShowDiscount;
		private bool myShowDescription;
		private bool myIncludeIV;
		private bool myIncludeCS;
		private bool myIncludeDN;
		private bool myIncludeCN;
		private bool myIncludeQT;
		private bool myIncludeSO;
		private bool myIncludeOutstandingSO;
		private bool myIncludeOutstandingDO;
        private bool myIncludePOS;
        private bool myExcludeNonPostToGL;

		public MultiDimensionalSalesAnalysisCriteria()
		{
			// Today is read once so both ends of the default range come from the same day; on the
			// 15th of a month the range runs from the 1st to the 15th of that month, both at
			// midnight.
			DateTime today = DateTime.Today; 
			myFromDate = new DateTime(today.Year, today.Month, 1);
			myToDate = today;
			myLayout = ""; 
			// The filters are created only here and exposed through get-only properties, so
			// callers change the contents of these instances rather than swapping them.
			myDebtorFilter = new Filter("A", "DebtorCode", "Debtor Code", FilterControlType.Debtor);
            myDebtorTypeFilter = new Filter("C", "DebtorType", "Debtor Type", FilterControlType.DebtorType);
            myAgentFilter = new Filter("A", "SalesAgent", "Sales Agent", FilterControlType.SalesAgent);
            myAreaFilter = new Filter("C", "AreaCode", "Area Code", FilterControlType.Area);
            mySalesLocationFilter = new Filter("A", "SalesLocation", "Sales Location", FilterControlType.Location);
            myCurrencyFilter = new Filter("A", "CurrencyCode", "Currency Code", FilterControlType.Currency);
            myItemFilter = new Filter("B", "ItemCode", "Item Code", FilterControlType.Item);
            myItemGroupFilter = new Filter("D", "ItemGroup", "Item Group", FilterControlType.ItemGroup);
            myItemTypeFilter = new Filter("D", "ItemType", "Item Type", FilterControlType.ItemType);
            myLocationFilter = new Filter("B", "Location", "Location", FilterControlType.Location);
			myProjectFilter = new Filter("B", "ProjNo", "Project", FilterControlType.Project);
			myDeptFilter = new Filter("B", "DeptNo", "Department", FilterControlType.Department);
			myAdvancedOptions = false; 
			myShowQuantity = false;
			myShowFOCQty = false;
			myShowSmallestQty = false;
			myShowSubTotal = false;
			myShowDiscount = false;
			// ShowLocalSubTotal is the only Show flag that starts true; every other column flag
			// starts false.
			myShowLocalSubTotal = true;
			myShowLocalTotalCost = false;
			myShowLocalUnitCost = false;
			myShowLocalProfit = false;
			myShowProfitMargin = false;
			myShowUnitPrice = false;
			// Invoice-type flags IV, CS, DN and CN start on, while QT, SO, outstanding SO and DO,
			// and POS start off.
			myIncludeIV = true;
			myIncludeCS = true;
			myIncludeDN = true;
			myIncludeCN = true;
			myIncludeQT = false;
			myIncludeSO = false;
			myIncludeOutstandingSO = false;
			myIncludeOutstandingDO = false;
            myIncludePOS = false;
			myShowDescription = false;
            myExcludeNonPostToGL = false;
			// A new criteria object covers uncancelled documents only until CancelledStatus is
			// changed.
			myCancelledStatus = CancelledDocumentOption.UnCancelled;
		    // myVersion comes from CustomSetting and is set to the same 3 that InitCurrentVersion
		    // gives myCurrentVersion.
		    myVersion = 3;
		}

        /// <summary>
        /// Sets the base class's current version to 3, matching the myVersion the constructor
        /// stores; changing one number without the other makes a new object's version differ from
        /// the current one.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 3;
        }

		public CancelledDocumentOption CancelledStatus
		{
			get { return myCancelledStatus; }
			set { myCancelledStatus = value; }
		}

		public string Layout
		{
			get { return myLayout; }
			set { myLayout = value; }
		}

		public Filter DebtorFilter
		{
			get { return myDebtorFilter; }
		}
		
		public Filter DebtorTypeFilter
		{
			get { return myDebtorTypeFilter; }
		}

		public Filter AgentFilter
		{
			get { return myAgentFilter; }
		}
	
		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}

		public Filter SalesLocationFilter
		{
			get { return mySalesLocationFilter; }
		}

		public Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
		}

		public Filter ItemFilter
		{
			get { return myItemFilter; }
		}
		
		public Filter ItemGroupFilter
		{
			get { return myItemGroupFilter; }
		}

        public Filter ItemTypeFilter
        {
            get { return myItemTypeFilter; }
        }

		public Filter LocationFilter
		{
			get { return myLocationFilter; }
		}

		public Filter ProjectFilter
		{
			get { return myProjectFilter; }
		}

		public Filter DeptFilter
		{
			get { return myDeptFilter; }
		}
	
		public bool ShowQuantity
		{
			get { return myShowQuantity; }
			set { myShowQuantity = value; }
		}
		
		public bool ShowFOCQty
		{
			get { return myShowFOCQty; }
			set { myShowFOCQty = value; }
		}

		public bool ShowSmallestQty
		{
			get { return myShowSmallestQty; }
			set { myShowSmallestQty = value; }
		}
		
		public bool ShowSubTotal
		{
			get { return myShowSubTotal; }
			set { myShowSubTotal = value; }
		}
		
		public bool ShowDiscount
		{
			get { return myShowDiscount; }
			set { myShowDiscount = value; }
		}
	
		public bool ShowLocalSubTotal
		{
			get { return myShowLocalSubTotal; }
			set { myShowLocalSubTotal = value; }
		}
		
		public bool ShowLocalTotalCost
		{
			get { return myShowLocalTotalCost; }
			set { myShowLocalTotalCost = value; }
		}
		
		public bool ShowLocalUnitCost
		{
			get { return myShowLocalUnitCost; }
			set { myShowLocalUnitCost = value; }
		}
		
		public bool ShowLocalProfit
		{
			get { return myShowLocalProfit; }
			set { myShowLocalProfit = value; }
		}
		
		public bool ShowProfitMargin
		{
			get { return myShowProfitMargin; }
			set { myShowProfitMargin = value; }
		}
		
		public bool ShowUnitPrice
		{
			get { return myShowUnitPrice; }
			set { myShowUnitPrice = value; }
		}
		
		
		public bool ShowDescription
		{
			get { return myShowDescription; }
			set { myShowDescription = value; }
		}

		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

		
		public DateTime FromDate
		{
			get { return this.myFromDate; }
			// Only the date part is kept, so a value of 17:30 on some day is stored as midnight of
			// that day, the same form the constructor's defaults already have.
			set { this.myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return this.myToDate; }
			// ToDate is truncated to midnight the same way, and nothing here checks that it falls
			// on or after FromDate.
			set { this.myToDate = value.Date; }
		}
		
		public bool IncludeIV
		{
			get { return myIncludeIV; }
			set { myIncludeIV = value; }
		}
		
		public bool IncludeCS
		{
			get { return myIncludeCS; }
			set { myIncludeCS = value; }
		}
		
		public bool IncludeDN
		{
			get { return myIncludeDN; }
			set { myIncludeDN = value; }
		}
		
		public bool IncludeCN
		{
			get { return myIncludeCN; }
			set { myIncludeCN = value; }
		}
		
		public bool IncludeQT
		{
			get { return myIncludeQT; }
			set { myIncludeQT = value; }
		}
		
		public bool IncludeSO
		{
			get { return myIncludeSO; }
			set { myIncludeSO = value; }
		}
		
		public bool IncludeOutstandingSO
		{
			get { return myIncludeOutstandingSO; }
			set { myIncludeOutstandingSO = value; }
		}
		
		public bool IncludeOutstandingDO
		{
			get { return myIncludeOutstandingDO; }
			set { myIncludeOutstandingDO = value; }
		}
		
		public bool IncludePOS
		{
			get { return myIncludePOS; }
			set { myIncludePOS = value; }
		}

        public bool ExcludeNonPostToGL
        {
            get { return myExcludeNonPostToGL; }
            set { myExcludeNonPostToGL = value; }
        }
	}
	#endregion

	/// <summary>
	/// The constructor is internal, so code outside the assembly gets an instance only through
	/// Create.
	/// </summary>
	public class MultiDimensionalSalesAnalysis
	{
		protected DBSetting myDBSetting;
		protected DataTable myResultTable;
		protected MultiDimensionalSalesAnalysisCriteria myCriteria;
	
		internal MultiDimensionalSalesAnalysis(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            // The result table is created empty and exposed read-only; this class never fills it.
            myResultTable = new DataTable("MultiDimensionalSalesAnalysis");
            // A stored object of another type makes this explicit cast throw InvalidCastException,
            // while a null result passes the cast and is replaced by defaults below.
            myCriteria = (MultiDimensionalSalesAnalysisCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "MultiDimensionalSalesAnalysis.setting");

			if (myCriteria == null)
				myCriteria = new MultiDimensionalSalesAnalysisCriteria();
		}			

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		/// <summary>
		/// Writes whatever object Criteria holds at the time, including one assigned through the
		/// setter, under the same name the constructor loads.
		/// </summary>
		public void SaveSetting() {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MultiDimensionalSalesAnalysis.setting");
		}

		public MultiDimensionalSalesAnalysisCriteria Criteria
		{
			get { return myCriteria; }
			set { myCriteria = value; }
		}
		
		public DataTable ResultTable
		{
			get { return myResultTable; }
		}

		/// <summary>
		/// Only DBServerType.SQL produces an object; soa stays null on every other branch.
		/// </summary>
		public static MultiDimensionalSalesAnalysis Create(DBSetting dbSetting)
		{
			MultiDimensionalSalesAnalysis soa = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				soa = new MultiDimensionalSalesAnalysisSQL(dbSetting);
			}	
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			
			return soa; 
		}

		/// <summary>
		/// The base version does nothing, so calling it on a plain instance leaves ResultTable
		/// empty.
		/// </summary>
		public virtual void Inquire()
		{
		}
    }
}
