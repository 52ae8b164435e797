/*
 * Builds the data sets behind purchase agent reports and runs the search that fills the agent
 * listing grid. Create returns the SQL Server subclass and attaches the database setting. That
 * subclass reads rows from vPurchaseAgent with the command timeout from general settings. The base
 * class wraps the loaded table in a DocumentReportDataSet, and for listings it adds a "Report
 * Option" table and a SortID column. PurchaseAgentReportingCriteria carries the single agent
 * filter, the sort choice and the show-criteria flag, and turns them into readable lines for the
 * report header.
 */
#region Using namespace
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using  CYDETOR.Data;
using  CYDETOR.Utils;
using  CYDETOR.TelroNex.SearchFilter;
using  CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using  CYDETOR.Localization;
using  CYDETOR.TelroNex.GeneralMaint;
#endregion

namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent
{
	/// <summary>
	/// The virtual loaders here return null, so report data comes from the overrides in
	/// PurchaseAgentReportCommandSQL.
	/// </summary>
	public class PurchaseAgentReportCommand
	{
		protected const string MasterTableName = "Master";

		public const string ListingStyleReportType = "Purchase Agent Listing";

		/// <summary>
		/// {0} receives the purchaseagents text unchanged, so "101,102" yields IN (101,102).
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM vPurchaseAgent WHERE PurchaseAgent IN ({0}) ";
		/// <summary>
		/// The designer preview is capped at 100 rows.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM vPurchaseAgent";

		/// <summary>
		/// {0} is the prefixed column list and {1} is the where clause built by GetWhereSQL.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = "SELECT {0} FROM PurchaseAgent WHERE {1}";

		protected static string myColumnName;

	

		protected DBSetting myDBSetting;

		protected Form myInvokeFormOwner;

		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;

		private BasicReportOption myReportOption;

		/// <summary>
		/// If reading the saved setting fails, or it holds another type (the as cast gives null), a
		/// new BasicReportOption is used, so ReportOption is never null after construction.
		/// </summary>
		internal PurchaseAgentReportCommand()
		{
			myInvokeFormOwner = null;

			//Load from UserSetting
			try
			{
				myReportOption = PersistenceUtil.LoadUserSetting("PurchaseAgentReportOption.setting") as BasicReportOption;
			}
			catch
			{
				//Error will be handle at below
			}

			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// Only the SQL server type is accepted; any other type throws ArgumentException with a
		/// localized message. The setting is assigned after construction, so the constructor cannot
		/// use myDBSetting.
		/// </summary>
		public static PurchaseAgentReportCommand Create(DBSetting dbSetting)
		{
			PurchaseAgentReportCommand result;

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new PurchaseAgentReportCommandSQL();
			}
			else
			{
				throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			}

			result.myDBSetting = dbSetting;
			return result;
		}

		/// <summary>
		/// Writes to the same file name the constructor reads, so saved options come back for the
		/// next command instance.
		/// </summary>
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "PurchaseAgentReportOption.setting");
		}

		public BasicReportOption ReportOption
		{
			get { return myReportOption; }
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

		protected DataTable myDocumentListingDataTable;
		protected PurchaseAgentReportingCriteria mycriteria;

		/// <summary>
		/// The base implementation does nothing; the SQL subclass runs the query into
		/// resultDataTable.
		/// </summary>
		public virtual void DocumentListingBasicSearch(PurchaseAgentReportingCriteria criteria, string columnName, DataTable resultDataTable)
		{

		}

		#region Document Style Reporting
		protected virtual DataSet LoadDesignerReportData()
		{
			return null;
		}
		protected virtual DataSet LoadReportData(long purchaseagent)
		{
			return null;
		}

		/// <summary>
		/// Copies the first loaded table so the report owns its data, renames the copy to "Master",
		/// then lets AddDefaultTables append the shared tables.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Purchase Agent", "Purchase Agent Master");
			dsReport.Tables.Add(dsReportData.Tables[0].Copy());
			dsReport.Tables[0].TableName = MasterTableName;

			dsReport.AddDefaultTables();

			return dsReport;
		}
	   

		public object GetReportDesignerDataSource()
		{
			DataSet dsReportData = LoadDesignerReportData();
			return PreparingReportDataSet(dsReportData);
		}

		public object GetReportDataSource(long purchaseagent)
		{
			DataSet dsReportData = LoadReportData(purchaseagent);
			return PreparingReportDataSet(dsReportData);
		}

		public object GetReportDataSource(string purchaseagents)
		{
			DataSet dsReportData = LoadDocumentListingReportData(purchaseagents);
			return PreparingReportDataSet(dsReportData);
		}
		#endregion

		public void PrintReport(SearchCriteria criteria)
		{
		}

		/// <summary>
		/// Builds a listing data set: the loaded table, then a one-row "Report Option" table
		/// describing the criteria, then a SortID column on the first table.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, PurchaseAgentReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, dataName, "Purchase Agent Master");

			dsReport.Tables.Add(dsReportData.Tables[0].Copy());

			//construct search option data table
			DataTable table = new DataTable("Report Option");
			table.Columns.Add("Criteria", typeof(String));
			table.Columns.Add("ShowCriteria", typeof(String));
			table.Columns.Add("SortBy", typeof(String));
			if (criteria != null)
			{
				DataRow dataRowSearchOption = table.NewRow();
				String strCriteria = "";
				// Each readable line ends in a newline. For example, "Filter Options: No Filter"
				// and "Report Options: Sort By: Purchase Agent" give both lines, each followed by
				// "\n".
				foreach (String s in criteria.ReadableTextArray)
				{
					strCriteria += s + "\n";
				}
				dataRowSearchOption["Criteria"] = strCriteria;
				dataRowSearchOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
				dataRowSearchOption["SortBy"] = criteria.SortBy;
				table.Rows.Add(dataRowSearchOption);
			}
			else
			{
				// With no criteria, as on the designer path, a fixed default row is written
				// instead.
				DataRow dataRowSearchOption = table.NewRow();
				dataRowSearchOption["Criteria"] = "Default criteria";
				dataRowSearchOption["ShowCriteria"] = "Yes";
				dataRowSearchOption["SortBy"] = "Purchase Agent";
				table.Rows.Add(dataRowSearchOption);
			}
			dsReport.Tables.Add(table);

			// When SortBy is "Purchase Agent", SortID copies the agent code; any other value uses
			// PurchaseAgentDescription. With null criteria, SortID is left DBNull on every row.
			dsReport.Tables[0].Columns.Add("SortID", Type.GetType("System.String"));
			foreach (DataRow row in dsReport.Tables[0].Rows)
			{
				if (criteria != null)
				{
					if (criteria.SortBy == "Purchase Agent")
					{
						row["SortID"] = row["PurchaseAgent"].ToString();
					}
					else
					{
						row["SortID"] = row["PurchaseAgentDescription"].ToString();
					}
				}
			}

			dsReport.AddDefaultTables();

			return dsReport;
		}

		public void DesignReport()
		{
			ReportTool.DesignReport(ListingStyleReportType, myDBSetting);
		}

		/// <summary>
		/// The criteria are stored before loading, and the same object then drives the option table
		/// and the SortID values.
		/// </summary>
		public object GetDocumentListingReportDataSource(string purchaseagents, PurchaseAgentReportingCriteria criteria)
		{
			mycriteria = criteria;
			DataSet dsReportData = LoadDocumentListingReportData(purchaseagents);
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}

		public object GetDocumentListingReportDesignerDataSource(PurchaseAgentReportingCriteria criteria)
		{
			mycriteria = criteria;
			DataSet dsReportData = LoadDocumentListingReportDesignerData();
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}

		#region Document Listing
		protected virtual DataSet LoadDocumentListingReportData(string  purchaseagents)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}
		#endregion


	}






	public class PurchaseAgentReportCommandSQL : PurchaseAgentReportCommand
	{

		#region document listing searching

		/// <summary>
		/// Wraps the single agent filter in a new SearchCriteria with MatchAll set. BuildSQL
		/// receives the same command that later runs the query. The result is empty when the filter
		/// produces no condition.
		/// </summary>
		protected string GetWhereSQL(PurchaseAgentReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereSQL = "";
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(reportingCriteria.PurchaseAgentFilter);

			criteria.MatchAll = true;
			string s = criteria.BuildSQL(cmd);
			if (s.Length > 0)
			{
				whereSQL = s;
			}

			return whereSQL;
		}

		public override void DocumentListingBasicSearch(PurchaseAgentReportingCriteria criteria, string columnName, DataTable resultDataTable)
		{
			// The comma list is rebuilt with a table prefix, skipping empty entries. For example,
			// "Description,Phone," becomes "PurchaseAgent.Description,PurchaseAgent.Phone" after
			// the trailing comma is removed.
			String[] arrayCol = columnName.Split(new char[] { ',' });
			columnName = String.Empty;
			foreach (String column in arrayCol)
			{
				if (column.Length > 0)
				{
					columnName += column.Replace(column, "PurchaseAgent." + column + ",");
				}
			}
			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();



			String sql = String.Empty;
			SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cn;

				String whereSQL = GetWhereSQL(criteria, cmd);

				if (whereSQL == String.Empty)
				{
					// Without a filter, PurchaseAgent is added to the select list, so the key
					// column used below is present.
					sql = String.Format("Select {0}, PurchaseAgent From PurchaseAgent Where (1=1)", columnName);
				}
				else
				{
					sql = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
				}

				cmd.CommandText = sql;
				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

				// When results are kept, later fills add to the existing rows. Once the key is
				// set, rows with the same PurchaseAgent are refreshed rather than added twice.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}

				cn.Open();

				dataAdapter.Fill(resultDataTable);



				//set primary key
				if (resultDataTable.PrimaryKey.Length == 0)
				{

					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["PurchaseAgent"] };
				}


				//perform sorting
				if (criteria.SortBy != "")
				{
					if (criteria.SortBy == "Purchase Agent")
					{
						resultDataTable.DefaultView.Sort = "PurchaseAgent";
					}
					else
					{
						resultDataTable.DefaultView.Sort = "Description";
					}
				}

				return;
			}
			catch (SqlException ex)
			{
				// The SQL error is passed to the shared handler, then rethrown unchanged, so
				// callers still see the exception.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				// The connection is closed and disposed on both the success and error paths.
				cn.Close();
				cn.Dispose();
			}
		}
		#endregion

		#region document style reporting and design report


		#region  Report
		/// <summary>
		/// Runs one master query into a table named "Master", using the timeout from the general
		/// settings for this database.
		/// </summary>
		private DataSet LoadListingReportData(string sqlMaster)
		{
			SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				DataSet dsReport = new DataSet();


				cn.Open();

				SqlCommand cmdMaster = new SqlCommand(sqlMaster, cn);
				SqlDataAdapter adapterMaster = new SqlDataAdapter(cmdMaster);
				cmdMaster.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
				adapterMaster.Fill(dsReport, MasterTableName);



				return dsReport;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
		}

		protected override DataSet LoadDocumentListingReportDesignerData()
		{
			return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
		}

		protected override DataSet LoadDocumentListingReportData(string  purchaseagents)
		{
			string sqlMaster = String.Format(LoadDocumentListingReportMasterDataSQL, purchaseagents);
			return LoadListingReportData(sqlMaster);
		}

		/// <summary>
		/// A single agent reuses the listing query with the number as text, so 5 becomes IN (5).
		/// </summary>
		protected override DataSet LoadReportData(long purchaseagent)
		{
			return LoadDocumentListingReportData(purchaseagent.ToString());
		}
		#endregion
		#endregion
	}

	/// <summary>
	/// Marked serializable so the criteria object, with its filter and options, can be persisted.
	/// </summary>
	[Serializable]
	public class PurchaseAgentReportingCriteria : SearchCriteria
	{
		protected CYDETOR.TelroNex.SearchFilter.Filter myPurchaseAgentFilter;

		protected bool myShowCriteria;
		protected string mySortBy;
		protected int myReportTypeOption;

		public CYDETOR.TelroNex.SearchFilter.Filter PurchaseAgentFilter { get { return myPurchaseAgentFilter; } }
		public string SortBy { get { return mySortBy; } set { mySortBy = value; } }
		public int ReportTypeOption { get { return myReportTypeOption; } set { myReportTypeOption = value; } }


		public bool IsShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}
		/// <summary>
		/// Builds the lines each time it is read: one "Filter Options:" line (or "No Filter"), then
		/// a sort line. For example, with no filter and the default sort it returns "Filter
		/// Options: No Filter" and "Report Options: Sort By: Purchase Agent".
		/// </summary>
		public string[] ReadableTextArray
		{
			get
			{
				ArrayList criteriaSummary = new ArrayList();

				string s1 = myPurchaseAgentFilter.BuildReadableText(false);
				if (s1.Length > 0)
				{
					criteriaSummary.Add(s1);
				}

				ArrayList arrayListFilterOption = new ArrayList();

				if (criteriaSummary.Count == 0)
				{
					arrayListFilterOption.Add("Filter Options: No Filter");
				}
				else
				{
					for (int i = 0; i < criteriaSummary.Count; i++)
					{
						string s = criteriaSummary[i].ToString();
						if (i == 0)
						{
							arrayListFilterOption.Add("Filter Options: " + s);
						}
						else
						{
							arrayListFilterOption.Add(" " + s);
						}
					}
				}

				// Any SortBy other than "Purchase Agent" is reported as Description, which matches
				// how the search sorts.
				if (mySortBy == "Purchase Agent")
				{
					arrayListFilterOption.Add("Report Options: Sort By: Purchase Agent");
				}
				else
				{
					arrayListFilterOption.Add("Report Options: Sort By: Description");
				}

				return (string[])arrayListFilterOption.ToArray(Type.GetType("System.String"));
			}
		}

		/// <summary>
		/// Defaults are one PurchaseAgent filter, criteria shown, sorting by "Purchase Agent", and
		/// results that are cleared before each search.
		/// </summary>
		public PurchaseAgentReportingCriteria()
		{
			myPurchaseAgentFilter = new Filter("PurchaseAgent", "PurchaseAgent", Localizer.GetString(GeneralMaintStringId.PurchaseAgent), FilterControlType.PurchaseAgent);

  
			myShowCriteria = true;
			mySortBy = "Purchase Agent";

			this.KeepSearchResult = false;
		}
	}
}
