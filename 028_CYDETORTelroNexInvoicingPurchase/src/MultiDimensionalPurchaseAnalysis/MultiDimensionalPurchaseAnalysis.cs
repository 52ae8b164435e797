/*
 * Holds the saved options for a purchase analysis report, plus a base class that loads and saves
 * those options and creates the database-specific analysis. The criteria object is serializable
 * and is stored under the fixed name "MultiDimensionalPurchaseAnalysis.setting" through
 * PersistenceUtil. The analysis constructor reads it back, or builds defaults when nothing is
 * stored. Callers start with Create, adjust Criteria, call Inquire, read ResultTable, and call
 * SaveSetting to keep the options for the next instance.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
	#region MultiDimensionalPurchaseAnalysisCriteria

	/// <summary>
	/// Serializable so that PersistenceUtil.SaveCriteriaData can store an instance and
	/// LoadCriteriaData can restore it. Each field below is one report option, and the constructor
	/// gives each a default.
	/// </summary>
	[Serializable]
	public class MultiDimensionalPurchaseAnalysisCriteria : CustomSetting
	{
		private string myLayout;

		private DateTime myFromDate;
		private DateTime myToDate;

		private Filter myCreditorFilter;
		private Filter myCreditorTypeFilter;
		private Filter myAgentFilter;
		private Filter myAreaFilter;
		private Filter myPurchaseLocationFilter;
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
		private bool myShowDescription;
		private bool myShowUnitPrice;
		private bool myShowDiscount;

		private bool myIncludePI;
		private bool myIncludeCP;
		private bool myIncludePR;
		private bool myIncludePO;

		/// <summary>
		/// Defaults to the current month so far: run on the 17th, FromDate is the 1st of this month
		/// and ToDate is the 17th, both at midnight. Each filter takes a first argument (A, B, C or
		/// D), a column name, a localized caption and a picker type.
		/// </summary>
		public MultiDimensionalPurchaseAnalysisCriteria()
		{
			DateTime today = DateTime.Today;
			myFromDate = new DateTime(today.Year, today.Month, 1);
			myToDate = today;
			myLayout = "";

			myCreditorFilter = new Filter("A", "CreditorCode", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_CreditorCode), FilterControlType.Creditor);
			myCreditorTypeFilter = new Filter("C", "CreditorType", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_CreditorType), FilterControlType.CreditorType);
			myAgentFilter = new Filter("A", "PurchaseAgent", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent);
			myAreaFilter = new Filter("C", "AreaCode", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_AreaCode), FilterControlType.Area);
			myPurchaseLocationFilter = new Filter("A", "PurchaseLocation", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_PurchaseLocation), FilterControlType.Location);
			myCurrencyFilter = new Filter("A", "CurrencyCode", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_CurrencyCode), FilterControlType.Currency);
			
			myItemFilter = new Filter("B", "ItemCode", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_ItemCode), FilterControlType.Item);
			myItemGroupFilter = new Filter("D", "ItemGroup", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_ItemGroup), FilterControlType.ItemGroup);
			myItemTypeFilter = new Filter("D", "ItemType", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_ItemType), FilterControlType.ItemType);
			
			myLocationFilter = new Filter("B", "Location", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_Location), FilterControlType.Location);
			myProjectFilter = new Filter("B", "ProjNo", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_Project), FilterControlType.Project);
			myDeptFilter = new Filter("B", "DeptNo", Localizer.GetString(MultiDimensionalPurchaseAnalysisStringId.Code_Department), FilterControlType.Department);

			myAdvancedOptions = false;
			myShowQuantity = false;
			myShowFOCQty = false;
			myShowSmallestQty = false;
			myShowSubTotal = false;
			// Local-currency subtotal is the only display column switched on by default.
			myShowLocalSubTotal = true;
			myShowDescription = false;
			myShowUnitPrice = false;
			myShowDiscount = false;
			
			// PI, CP and PR are included by default and PO is not.
			myIncludePI = true;
			myIncludeCP = true;
			myIncludePR = true;
			myIncludePO = false;

			// By default only uncancelled documents are selected.
			myCancelledStatus = CancelledDocumentOption.UnCancelled;

			// Kept equal to the value that InitCurrentVersion assigns to myCurrentVersion.
			myVersion = 3;
		}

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

		/// <summary>
		/// The filter properties are get-only. Callers change the Filter objects in place, and the
		/// same instances are serialized with the rest of the criteria.
		/// </summary>
		public Filter CreditorFilter
		{
			get { return myCreditorFilter; }
		}

		public Filter CreditorTypeFilter
		{
			get { return myCreditorTypeFilter; }
		}

		public Filter AgentFilter
		{
			get { return myAgentFilter; }
		}

		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}

		public Filter PurchaseLocationFilter
		{
			get { return myPurchaseLocationFilter; }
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

		public bool ShowFOCQuantity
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

		public bool ShowLocalSubTotal
		{
			get { return myShowLocalSubTotal; }
			set { myShowLocalSubTotal = value; }
		}

		public bool ShowDescription
		{
			get { return myShowDescription; }
			set { myShowDescription = value; }
		}

		public bool ShowUnitPrice
		{
			get { return myShowUnitPrice; }
			set { myShowUnitPrice = value; }
		}

		public bool ShowDiscount
		{
			get { return myShowDiscount; }
			set { myShowDiscount = value; }
		}

		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

		/// <summary>
		/// The setter drops the time part. Assigning a value of 15:30 on some day stores midnight
		/// of that day, which keeps saved ranges whole-day.
		/// </summary>
		public DateTime FromDate
		{
			get { return myFromDate; }
			set { myFromDate = value.Date; }
		}

		public DateTime ToDate
		{
			get { return myToDate; }
			set { myToDate = value.Date; }
		}

		public bool IncludePI
		{
			get { return myIncludePI; }
			set { myIncludePI = value; }
		}

		public bool IncludeCP
		{
			get { return myIncludeCP; }
			set { myIncludeCP = value; }
		}

		public bool IncludePR
		{
			get { return myIncludePR; }
			set { myIncludePR = value; }
		}

		public bool IncludePO
		{
			get { return myIncludePO; }
			set { myIncludePO = value; }
		}
	}
	#endregion

	public class MultiDimensionalPurchaseAnalysis
	{
		#region Protected Fields
		protected DBSetting myDBSetting;
		/// <summary>
		/// Created once, empty, in the constructor. It is exposed only through the read-only
		/// ResultTable property, so callers always get this same instance.
		/// </summary>
		protected DataTable myResultTable;
		protected MultiDimensionalPurchaseAnalysisCriteria myCriteria;
		protected GeneralSetting myGeneralSetting;
		#endregion

		#region Constructor
		/// <summary>
		/// Internal, so outside code goes through Create. The loaded object is cast directly, which
		/// means a stored setting of another type throws InvalidCastException. A null result,
		/// meaning nothing has been saved yet, falls back to a new criteria object with its
		/// defaults.
		/// </summary>
		internal MultiDimensionalPurchaseAnalysis(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myResultTable = new DataTable("MultiDimensionalPurchaseAnalysis");
			myCriteria = (MultiDimensionalPurchaseAnalysisCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "MultiDimensionalPurchaseAnalysis.setting");

			if (myCriteria == null)
				myCriteria = new MultiDimensionalPurchaseAnalysisCriteria();

			// Fetches the shared general setting for this database, or creates it if it does not
			// exist yet.
			myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		#endregion

		#region SaveSetting
		/// <summary>
		/// Writes under the same name that the constructor reads, so the next instance created for
		/// this database starts with these criteria.
		/// </summary>
		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MultiDimensionalPurchaseAnalysis.setting");
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// The setter replaces the whole criteria object without any checks. SaveSetting later
		/// stores whatever object was assigned here.
		/// </summary>
		public MultiDimensionalPurchaseAnalysisCriteria Criteria
		{
			get { return myCriteria; }
			set { myCriteria = value; }
		}

		public DataTable ResultTable
		{
			get { return myResultTable; }
		}
		#endregion
		#region Create Method
		/// <summary>
		/// Picks the implementation from the server type. A SQL server yields a
		/// MultiDimensionalPurchaseAnalysisSQL, returned as the base type.
		/// </summary>
		public static MultiDimensionalPurchaseAnalysis Create(DBSetting dbSetting)
		{
			MultiDimensionalPurchaseAnalysis result;
			
			if (dbSetting.ServerType == DBServerType.SQL)
				result = new MultiDimensionalPurchaseAnalysisSQL(dbSetting);
			else
			{
				// Every other server type fails here, and the type is included in the message. No
				// half-built object is returned.
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
			}

			
			return result;
		}
		#endregion
		#region Public Methods
        /// <summary>
        /// The base version is empty and leaves ResultTable untouched. Subclasses override it to
        /// carry out the query.
        /// </summary>
        public virtual void Inquire()
		{
		}
        #endregion
    }
}
