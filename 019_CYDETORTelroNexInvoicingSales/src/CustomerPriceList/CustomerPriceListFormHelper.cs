/*
 * Drives the customer price list form and report. Create builds the SQL Server subclass, attaches
 * the DBSetting and user authentication, and loads the saved criteria. Inquire fetches debtor
 * codes through the overridable GetDebtorCode, runs a CustomerPriceList with the criteria's
 * filters, and exposes the resulting DataSet and its two tables. GetReportDataSource copies the
 * chosen tables into a report DataSet, adds sort and group columns and a one-row options table,
 * and feeds both the report designer and DesignReport, so an inquiry has to run first. SaveSetting
 * and SaveReportOption write the criteria and report options back.
 */
using System;
using System.Collections;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	public class CustomerPriceListFormHelper
	{
		/// <summary>
		/// Passed as the report type both to the report DataSet and to ReportTool.DesignReport.
		/// </summary>
		public const string ReportType = "Customer Price List";
		
		protected DBSetting myDBSetting;
		protected CustomerPriceListFormCriteria myCriteria;
		private BasicReportOption myReportOption;
		private DataTable mydtblPriceListByDebtor;
		private DataTable mydtblPriceListByCategory;
		private DataSet mydsCustomerPriceList;
		protected UserAuthentication myUserAuthentication;


		public CustomerPriceListFormCriteria Criteria
		{
			get{return myCriteria;}
			set{myCriteria = value;}
		}

		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}



		public DataTable dtblPriceListByDebtor
		{
			get
			{
				return mydtblPriceListByDebtor;
			}
		}

		public DataTable dtblPriceListByCategory
		{
			get
			{
				return mydtblPriceListByCategory;
			}
		}

		public DataSet dsCustomerPriceList
		{
			get
			{
				return mydsCustomerPriceList;
			}
		}


		internal CustomerPriceListFormHelper()
		{
			// The saved criteria are read by Create, once the database setting is known.
			myCriteria = new CustomerPriceListFormCriteria();
			try
			{
				// Any load failure is swallowed and a null result falls back to a fresh
				// BasicReportOption, so ReportOption is set once construction ends.
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("CustomerPriceListReportOption.setting");
			}
			catch (Exception)
			{
			}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}



		public static CustomerPriceListFormHelper Create(DBSetting dbSetting)
		{
			CustomerPriceListFormHelper cp2;
			// Only SQL Server is supported; the SQL subclass supplies the GetDebtorCode that
			// Inquire depends on.
			if (dbSetting.ServerType == DBServerType.SQLServer)
				cp2 = new CustomerPriceListFormHelperSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

			cp2.myDBSetting = dbSetting;
			// Kept for the SQL subclass, whose WHERE builder reads FilterAgent from it.
			cp2.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			try
			{
				// Saved criteria are read once the database setting is known; load failures keep
				// the defaults set by the constructor.
				CustomerPriceListFormCriteria loadedCriteria = (CustomerPriceListFormCriteria) PersistenceUtil.LoadCriteriaData(dbSetting, "CustomerPriceListFormCriteria.setting");
				if (loadedCriteria != null)
					cp2.myCriteria = loadedCriteria;
			}
			catch (Exception)
			{
			}
			return cp2;
		}

		public void Inquire()
		{
			// The base GetDebtorCode returns null, so this line needs a subclass override to work.
			DataTable dt = GetDebtorCode(false);

			ArrayList code = new ArrayList();
			// Capacity is set to the row count so the list does not regrow while the codes are
			// copied.
			code.Capacity = dt.Rows.Count;
			foreach (DataRow dr in dt.Rows)
			{
				code.Add(dr["DebtorCode"].ToString());			
			}	

			// A new CustomerPriceList per inquiry, built for the same server type as this helper.
			CustomerPriceList cp = CustomerPriceList.Create(myDBSetting);

			cp.Inquire(code, myCriteria.AreaFilter, myCriteria.DebtorFilter, myCriteria.DebtorTypeFilter, 
						myCriteria.SalesAgentFilter, myCriteria.ItemFilter, myCriteria.ItemGroupFilter,
						myCriteria.ItemTypeFilter, myCriteria.PriceCategoryFilter);
	

			mydsCustomerPriceList = cp.DsCustomerPriceList;
			// Tables are looked up by name, and the DataSet returns null for a name it lacks. When
			// the code list is empty, for example, only the category table is created and
			// dtblPriceListByDebtor ends up null.
			if (mydsCustomerPriceList != null)
			{
				mydtblPriceListByDebtor = mydsCustomerPriceList.Tables[CustomerPriceList.DEBTORTABLENAME];
				mydtblPriceListByCategory = mydsCustomerPriceList.Tables[CustomerPriceList.CATEGORYTABLENAME];
			}
			else
			{
				mydtblPriceListByDebtor = null;
				mydtblPriceListByCategory = null;
			}
		}

		public void InquireReportBuilder()
		{
			DataTable dt = GetDebtorCode(true);

			ArrayList code = new ArrayList();
			code.Capacity = dt.Rows.Count;
			foreach (DataRow dr in dt.Rows)
			{
				code.Add(dr["DebtorCode"].ToString());			
			}	

			CustomerPriceList cp = CustomerPriceList.Create(myDBSetting);


			cp.Inquire(code, myCriteria.AreaFilter, myCriteria.DebtorFilter, myCriteria.DebtorTypeFilter, 
				myCriteria.SalesAgentFilter, myCriteria.ItemFilter, myCriteria.ItemGroupFilter,
				myCriteria.ItemTypeFilter, myCriteria.PriceCategoryFilter);


			mydsCustomerPriceList = cp.DsCustomerPriceList;
			if (mydsCustomerPriceList != null)
			{
				// This path exposes only the table named Summary, as the by-debtor table, and
				// leaves dtblPriceListByCategory as it was.
				mydtblPriceListByDebtor = mydsCustomerPriceList.Tables["Summary"];
			}
			else
			{
				mydtblPriceListByDebtor = null;
			}
		}


		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CustomerPriceListFormCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "CustomerPriceListReportOption.setting");
		}

		/// <summary>
		/// Builds a one-row table of display strings for the report; every column is a string.
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable options = new DataTable("Report Option");

			options.Columns.Add("SortBy", typeof(string));
			options.Columns.Add("GroupBy", typeof(string));
			options.Columns.Add("Criteria", typeof(string));
			options.Columns.Add("ShowCriteria", typeof(string));
			options.Columns.Add("ShowPriceListByDebtor", typeof(string));
			options.Columns.Add("ShowPriceListByCategory", typeof(string));
			
			if (Criteria != null)
			{
				DataRow dr = options.NewRow();
				string criteria = "";

				criteria = Criteria.ReadableText;

				dr["Criteria"] = criteria;

				// Fixed English labels, not localized; a sort or group value not matched here
				// leaves that cell null. SortBy ItemDescription, GroupBy Area and ShowCriteria
				// true give "Item Description", "Area" and "Yes".
				if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemCode)
					dr["SortBy"] = "Item Code";
				else if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemDescription)
					dr["SortBy"] = "Item Description";

				if (myCriteria.GroupBy == CustomerPriceListGroupByStringId.None)
					dr["GroupBy"] = "None";
				else if (myCriteria.GroupBy == CustomerPriceListGroupByStringId.SalesAgent)
					dr["GroupBy"] = "Sales Agent";
				else if (myCriteria.GroupBy == CustomerPriceListGroupByStringId.Area)
					dr["GroupBy"] = "Area";
				else if (myCriteria.GroupBy == CustomerPriceListGroupByStringId.DebtorType)
					dr["GroupBy"] = "Debtor Type";
				
				dr["ShowCriteria"] = myCriteria.ShowCriteria?"Yes":"No";

				dr["ShowPriceListByDebtor"] = myCriteria.ShowPriceListByDebtor?"Yes":"No";

				dr["ShowPriceListByCategory"] = myCriteria.ShowPriceListByCategory?"Yes":"No";

				options.Rows.Add(dr);
			}
			else
			{
				// Without criteria the row holds fixed defaults, with both price lists marked No.
				DataRow dr = options.NewRow();
				dr["Criteria"] = "Default criteria";
				dr["SortBy"] = "Item Code";
				dr["GroupBy"] = "None";
				dr["ShowCriteria"] = "No";
				dr["ShowPriceListByDebtor"] = "No";
				dr["ShowPriceListByCategory"] = "No";
				options.Rows.Add(dr);
			}
			return options;
		}


		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		private object GetReportDataSource()
		{
			DocumentReportDataSet reportDS = new DocumentReportDataSet(myDBSetting, CustomerPriceListFormHelper.ReportType, "Master");


			if (myCriteria.ShowPriceListByDebtor)
			{
				// Copy is needed because a DataTable that already belongs to dsCustomerPriceList
				// cannot be added to a second DataSet; this requires a prior Inquire that produced
				// the table.
				reportDS.Tables.Add(dsCustomerPriceList.Tables[CustomerPriceList.DEBTORTABLENAME].Copy());
				reportDS.Tables[CustomerPriceList.DEBTORTABLENAME].TableName = CustomerPriceList.DEBTORTABLENAME;
			}
			if (myCriteria.ShowPriceListByCategory)
			{
				reportDS.Tables.Add(dsCustomerPriceList.Tables[CustomerPriceList.CATEGORYTABLENAME].Copy());
				reportDS.Tables[CustomerPriceList.CATEGORYTABLENAME].TableName = CustomerPriceList.CATEGORYTABLENAME;
			}

			// add in group column
			if (myCriteria.ShowPriceListByDebtor)
			{
				// Group columns go on the table at index 0, which this code treats as the
				// by-debtor copy; when both lists are shown the category copy is taken as index 1.
				reportDS.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
				reportDS.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
				reportDS.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
				if (myCriteria.ShowPriceListByCategory)
				{
					reportDS.Tables[1].Columns.Add("SortID", System.Type.GetType("System.String"));
					foreach (DataRow dr in reportDS.Tables[1].Rows)
					{
						if( Criteria != null)
						{
							// SortID copies ItemCode or ItemDescription according to SortBy,
							// giving the report one column to sort on whatever the choice; any
							// other value leaves it null.
							if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemCode)
							{
								dr["SortID"] = dr["ItemCode"].ToString();
							}
							else if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemDescription)
							{
								dr["SortID"] = dr["ItemDescription"].ToString();			
							}
						}
					}
				} 
			}

			// The table at index 0 gets a SortID column in every case, filled by the same rule as
			// above.
			reportDS.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
			foreach (DataRow dr in reportDS.Tables[0].Rows)
			{
				if( Criteria != null)
				{
					if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemCode)
					{
						dr["SortID"] = dr["ItemCode"].ToString();
					}
					else if (Criteria.SortBy == CustomerPriceListSortByStringId.ItemDescription)
					{
						dr["SortID"] = dr["ItemDescription"].ToString();			
					}
				}

				// Group columns exist only when the by-debtor list is shown, so they are filled
				// only then; with GroupBy None they stay null. Grouping by Area puts
				// DebtorAreaCode in GroupID, the localized Area label plus " :" in GroupIDName,
				// and DebtorAreaDescription in GroupIDDescription.
				if (myCriteria.ShowPriceListByDebtor)
				{
					if (Criteria.GroupBy == CustomerPriceListGroupByStringId.SalesAgent)
					{
						dr["GroupID"] = dr["DebtorSalesAgent"];
						dr["GroupIDName"] = Localization.Localizer.GetString(CustomerPriceListGroupByStringId.SalesAgent) + " :";
						dr["GroupIDDescription"] = dr["DebtorSalesAgentDescription"].ToString();

						dr.EndEdit();
					}
					else if (Criteria.GroupBy == CustomerPriceListGroupByStringId.Area)
					{
						dr["GroupID"] = dr["DebtorAreaCode"];
						dr["GroupIDName"] = Localization.Localizer.GetString(CustomerPriceListGroupByStringId.Area) + " :";
						dr["GroupIDDescription"] = dr["DebtorAreaDescription"].ToString();

						dr.EndEdit();
					}
					else if (Criteria.GroupBy == CustomerPriceListGroupByStringId.DebtorType)
					{
						dr["GroupID"] = dr["DebtorType"];
						dr["GroupIDName"] = Localization.Localizer.GetString(CustomerPriceListGroupByStringId.DebtorType) + " :";
						dr["GroupIDDescription"] = dr["DebtorTypeDescription"].ToString();

						dr.EndEdit();
					}
				}
			}

			// The options table goes in after the price list tables, then AddDefaultTables
			// completes the report DataSet.
			reportDS.Tables.Add(ReportOptions());

			reportDS.AddDefaultTables();

			return reportDS;
		}

		/// <summary>
		/// Builds the data source afresh, so the designer sees the latest inquiry and current
		/// criteria.
		/// </summary>
		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
		
		/// <summary>
		/// Returns null here; subclasses override it with a query returning a DebtorCode column.
		/// </summary>
		public virtual DataTable GetDebtorCode(bool IsGetAll)
		{
			return null;
		}
	}
}
