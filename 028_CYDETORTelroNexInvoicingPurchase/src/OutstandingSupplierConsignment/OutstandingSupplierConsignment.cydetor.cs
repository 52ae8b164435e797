/*
 * Loads the outstanding consignment stock of a set of creditors into a two-table DataSet, and
 * holds the filter and sort options that shape that load and the report.
 * SupplierConsignment.Create returns the SQL Server subclass, whose query overrides fill a
 * Creditor table and a Consignment table. Inquire can then drop creditors that have no consignment
 * rows, and it links the two tables by AccNo. SupplierConsignmentFormCriteria keeps eleven
 * filters, and the first argument of each is the table alias that the SQL queries use. It also
 * renders the chosen filters and the sort order as readable text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
	/// <summary>
	/// The query methods return null here, and Inquire depends on the overrides of the two it
	/// calls, so use an instance obtained from Create.
	/// </summary>
	public class SupplierConsignment
	{
		protected DBSetting myDBSetting;
		protected DataSet myDsConsignment;
		protected ArrayList myCreditorCode;
		/// <summary>
		/// Inquire stores the criteria here before any query method runs, because the SQL override
		/// reads its item and location filters from this field.
		/// </summary>
		protected SupplierConsignmentFormCriteria myCriteria;
		
		
		public const string CREDITORTABLENAME = "Creditor";
		public const string CONSIGNMENTTABLENAME = "Consignment";

		public SupplierConsignment()
		{
		}

		public DataSet DsConsignment
		{
			get { return myDsConsignment; }
		}

		/// <summary>
		/// Chooses the subclass from the server type: SQL gives SupplierConsignmentSQL and every
		/// other type throws ArgumentException. The setting is assigned after construction, so the
		/// constructor cannot use it.
		/// </summary>
		public static SupplierConsignment Create(DBSetting dbSetting)
		{
			SupplierConsignment instance;

			if (dbSetting.ServerType == DBServerType.SQL)
				instance = new SupplierConsignmentSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

			instance.myDBSetting = dbSetting;

			return instance;
		}
		
		/// <summary>
		/// Example: creditorList {"A1","B2"} loads both creditors and their nonzero balances. An
		/// empty list still returns both tables, empty but with columns, so the relation below can
		/// be built. When isShowAll is false, creditors with no consignment row are deleted before
		/// the relation is added.
		/// </summary>
		public DataSet Inquire(List<string> creditorList, bool isShowAll, SupplierConsignmentFormCriteria criteria)
		{
			myDsConsignment = new DataSet(CONSIGNMENTTABLENAME);
			myCriteria = criteria;
			
			if (creditorList.Count > 0)
			{
				myCreditorCode = new ArrayList();
				myDsConsignment = QueryGetCreditorConsignment(creditorList);   
			}
			else
			{
				myDsConsignment = QueryZeroCreditorCodeProvided();
			}
			
			if(!isShowAll)
			{
				ParentChildConstrain();
			}

			// Both tables must have an AccNo column. Adding the relation also makes the creditor
			// AccNo a key, so the AccNo of each consignment row must match a creditor row.
			DataColumn parentColumn, childColumn;
			parentColumn = myDsConsignment.Tables[CREDITORTABLENAME].Columns["AccNo"];
			childColumn = myDsConsignment.Tables[CONSIGNMENTTABLENAME].Columns["AccNo"];
			myDsConsignment.Relations.Add("CreditorConsignmentRelation", parentColumn, childColumn);
			
			return myDsConsignment;

		}
		
		/// <summary>
		/// For each creditor, the Consignment table is searched with a Select expression on AccNo,
		/// after the value goes through StringHelper.ToSingleQuoteString. A creditor with zero
		/// matches is marked deleted.
		/// </summary>
		private void ParentChildConstrain()
		{
			foreach(DataRow row in myDsConsignment.Tables[CREDITORTABLENAME].Rows)
			{
				if(myDsConsignment.Tables[CONSIGNMENTTABLENAME].Select("AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'").Length == 0)
				{
					row.Delete();
				}
			}
		}

		protected virtual DataSet QueryGetCreditorConsignment(List<string> creditorList)
		{
			return null;
		}
		
		protected virtual DataTable QueryGetDetailConsignment(ArrayList creditorCode)
		{
			return null;
		}

		protected virtual DataSet QueryZeroCreditorCodeProvided()
		{
			return null;
		}
	}

	/// <summary>
	/// The filter aliases must match the queries: C is vCreditor, B is vItem and A is
	/// CSGNItemBalQty in the consignment query, and vCreditor is also aliased C where the creditor
	/// list is built.
	/// </summary>
	[Serializable]
	public class SupplierConsignmentFormCriteria : ReportCriteria
	{
		private Filter myCreditorFilter;
		private Filter myPurchaseAgentFilter;
		private Filter myAreaFilter;
		private Filter myCurrencyFilter;
		private Filter myCreditorTypeFilter;
		private Filter myItemFilter;
		private Filter myItemGroupFilter;
		private Filter myItemTypeFilter;
		private Filter myLocationFilter;
		private Filter myProjectNoFilter;
		private Filter myDepartmentNoFilter;
		/// <summary>
		/// 0 selects the creditor code sort text; any other value selects the creditor name text.
		/// </summary>
		private int		mySortBy;

		public SupplierConsignmentFormCriteria(): base()
		{
		   myCreditorFilter = new Filter("C", "CreditorCode", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_AccNo), FilterControlType.Creditor);
		   myPurchaseAgentFilter = new Filter("C", "CreditorPurchaseAgent", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent);
		   myAreaFilter = new Filter("C", "CreditorAreaCode", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_AreaCode), FilterControlType.Area);
		   myCurrencyFilter = new Filter("C", "CreditorCurrencyCode", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_CurrencyCode), FilterControlType.Currency);
		   myCreditorTypeFilter = new Filter("C", "CreditorType", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_CreditorType), FilterControlType.CreditorType);
		   myItemFilter = new Filter("B", "ItemCode", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_ItemCode), FilterControlType.Item);
		   myItemGroupFilter = new Filter("B", "ItemGroup", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_ItemGroup), FilterControlType.ItemGroup);
		   myItemTypeFilter = new Filter("B", "ItemType", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_ItemType), FilterControlType.ItemType);
		   myLocationFilter = new Filter("A", "Location", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_Location), FilterControlType.Location);
		   myProjectNoFilter = new Filter("A", "ProjNo", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_ProjectNo), FilterControlType.Project);
		   myDepartmentNoFilter = new Filter("A", "DeptNo", Localizer.GetString(OutstandingSupplierConsignmentStringId.Code_DepartmentNo), FilterControlType.Department);

		   mySortBy = 0;
		   this.ShowCriteria = true;
		}

		public Filter CreditorFilter
		{
			get { return myCreditorFilter; }
		}

		public Filter PurchaseAgentFilter
		{
			get { return myPurchaseAgentFilter; }
		}

		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}

		public Filter CurrencyFilter
		{
			get { return myCurrencyFilter; }
		}

		public Filter CreditorTypeFilter
		{
			get { return myCreditorTypeFilter; }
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

		public Filter ProjectNoFilter
		{
			get { return myProjectNoFilter; }
		}

		public Filter DepartmentNoFilter
		{
			get { return myDepartmentNoFilter; }
		}

		public int SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		public bool ShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}
		
		/// <summary>
		/// Appends the readable text of each filter that produces some, in a fixed order with
		/// currency after creditor type. The localized no-filter text is added only if the whole
		/// list, base entries included, is still empty.
		/// </summary>
		protected override ArrayList GetFilterOptionsText()
		{
			ArrayList _list = base.GetFilterOptionsText();

			string text = myCreditorFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myPurchaseAgentFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myAreaFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myCreditorTypeFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myCurrencyFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myItemFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myItemGroupFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myItemTypeFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myLocationFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myProjectNoFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			text = myDepartmentNoFilter.BuildReadableText(false);
			if (text.Length > 0)
				_list.Add(text);

			if (_list.Count == 0)
				_list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));

			return _list;
		}

		/// <summary>
		/// Adds one sort line after the base options: SortBy 0 gives the creditor code text and any
		/// other value gives the creditor name text.
		/// </summary>
		protected override ArrayList GetReportOptionsText()
		{
			ArrayList _list = base.GetReportOptionsText();

			if (mySortBy == 0)
				_list.Add(GetSortByText(Localizer.GetString(FilterString.CreditorCode)));
			else
				_list.Add(GetSortByText(Localizer.GetString(FilterString.CreditorName)));
			
			return _list;
		}
	}
}
