/*
 * Loads a customer price list into a DataSet for a list of debtor codes. Create picks the
 * database-specific subclass and gives it the DBSetting. Inquire stores the filters and starts a
 * fresh DataSet. It then runs either the by-debtor and by-category queries or, for an empty code
 * list, a single combined query. The subclass overrides add their results as tables named by the
 * two constants, which callers read back through DsCustomerPriceList.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	public class CustomerPriceList
	{
		protected DBSetting myDBSetting;
		protected DataSet myCustomerPriceList;
		protected ArrayList myDebtorCode;

		protected Filter myDebtorFilter;
		protected Filter mySalesAgentFilter;
		protected Filter myAreaFilter;
		protected Filter myDebtorTypeFilter;
		protected Filter myItemFilter;
		protected Filter myItemGroupFilter;
		protected Filter myItemTypeFilter;
		protected Filter myPriceCategoryFilter;

	
		public const string DEBTORTABLENAME = "PriceListByDebtor";
		public const string CATEGORYTABLENAME = "PriceListByCategory";


		protected CustomerPriceList() 
		{
		}

		/// <summary>
		/// Only SQLServer is handled; any other server type throws ArgumentException before an
		/// instance is returned.
		/// </summary>
		public static CustomerPriceList Create(DBSetting aDBSetting)
		{
			CustomerPriceList cp2;
			if (aDBSetting.ServerType == DBServerType.SQLServer) 
				cp2 = new CustomerPriceListSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));

			// Set here because the protected constructor takes no arguments; the query overrides
			// build their connections from it.
			cp2.myDBSetting = aDBSetting;
			return cp2;
		}


		public DataSet DsCustomerPriceList
		{
			get { return myCustomerPriceList; }
		}

		public void Inquire(ArrayList debtorCode, Filter debtorFilter, Filter salesagentFilter, Filter areaFilter, Filter debtortypeFilter,
						    Filter itemFilter, Filter itemgroupFilter, Filter itemtypeFilter, Filter pricecategoryFilter)
		{
			// A new DataSet on every call, so tables from an earlier inquiry are dropped and no
			// table name is added to the same DataSet twice.
			myCustomerPriceList = new DataSet("CustomerPriceList");

			myDebtorFilter = debtorFilter;
			mySalesAgentFilter = salesagentFilter;
			myAreaFilter = areaFilter;
			myDebtorTypeFilter = debtortypeFilter;
			myItemFilter = itemFilter;
			myItemGroupFilter = itemgroupFilter;
			myItemTypeFilter = itemtypeFilter;
			myPriceCategoryFilter = pricecategoryFilter;

			// debtorCode must not be null, since Count is read straight away.
			if (debtorCode.Count > 0)
			{
				myDebtorCode = debtorCode;
				GetDebtor();
			}
			else
				QueryZeroDebtorCodeProvided();
		}

		public void GetDebtor()
		{
			// Both query methods add their table to the same DataSet, the by-debtor table first.
			QueryPriceListByDebtor();
			QueryPriceListByCategory();
		}

		/// <summary>
		/// The base versions do nothing, so without an override the DataSet stays empty.
		/// </summary>
		protected virtual void QueryPriceListByDebtor()
		{
		}


		protected virtual void QueryPriceListByCategory()
		{
		}

		protected virtual void QueryZeroDebtorCodeProvided()
		{
		}

	}
}
