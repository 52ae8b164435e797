/*
 * Builds area listing reports from SQL Server data and runs the basic area search that fills a
 * caller's grid table. Create is the entry point: it returns the SQL Server subclass with the
 * database setting attached, and the constructor has already restored the user's saved report
 * options. GetDocumentListingReportDataSource calls the overridden loader, which picks either a
 * sample query or an area-code query. It then wraps the first result table with a one-row "Report
 * Option" table and a SortID column for the report engine. DocumentListingBasicSearch turns the
 * criteria's area filter into a WHERE clause, fills the given table and sets its sort.
 */
#region namespace

using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Utils;
using CYDETOR.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;

#endregion


namespace CYDETOR.TelroNex.GeneralMaint.Area
{
	#region Report Command

	public class AreaReportCommand
	{
		#region Report Style type

		/// <summary>
		/// Used both as the report type name passed to the designer and as the data name of the
		/// listing data set.
		/// </summary>
		public const string ListingStyleReportType = "Area Listing";

		#endregion

		#region LoadDocumentListingReportMasterDataSQL ...
		/// <summary>
		/// The placeholder receives a ready-made, comma-separated list of area codes. For example,
		/// "'N01','N02'" gives "SELECT * FROM Area WHERE AreaCode IN ('N01','N02') ".
		/// </summary>
		protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM Area WHERE AreaCode IN ({0}) ";

		/// <summary>
		/// Only used when no area list or criteria is given, so the designer gets at most 100
		/// sample rows.
		/// </summary>
		protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM Area";
		#endregion

		#region  Document Styles Reporting Basic Search sql ...

		/// <summary>
		/// {0} is the prefixed column list and {1} is the clause from GetWhereSQL.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL = @"SELECT {0} FROM Area WHERE {1}";

		protected static string myColumnName;

		#endregion

		#region Report DataSet table name
		protected const string MasterTableName = "Master";
		#endregion
		 #region Constructor ...

		protected CYDETOR.Data.DBSetting myDBSetting;

		protected System.Windows.Forms.Form myInvokeFormOwner;

		protected SqlDataAdapter sqlDataAdapter1;
		protected SqlDataAdapter sqlDataAdapter2;

		BasicReportOption myReportOption;	

		/// <summary>
		/// Internal so that instances come from Create, which also sets myDBSetting. Any failure
		/// while reading the saved options is swallowed, and a null result falls back to fresh
		/// default options.
		/// </summary>
		internal AreaReportCommand()
		{
			myInvokeFormOwner = null;

			try
			{
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("AreaReportOption.setting");
			}
			catch{}

			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}

		/// <summary>
		/// Only MSSQL is accepted, and any other server type throws an ArgumentException with a
		/// localized message. The setting is assigned after construction, so the constructor must
		/// not use myDBSetting.
		/// </summary>
		public static AreaReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
		{
			AreaReportCommand report;

			if (dbSetting.ServerType == DBServerType.MSSQL)
			{
				report = new AreaReportCommandSQL();
			}
			else
			{
				throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			}

			report.myDBSetting = dbSetting;
			return report;
		}

		/// <summary>
		/// Writes the current options under the same setting name the constructor reads.
		/// </summary>
		public void SaveReportOption()
		{			
			PersistenceUtil.SaveUserSetting(myReportOption, "AreaReportOption.setting");
		}
		public BasicReportOption ReportOption { get { return myReportOption; } }	
		public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }
		#endregion

		#region DocumentListingBasicSearch...

		public virtual void DocumentListingBasicSearch(AreaReportingCriteria criteria, string columnName, DataTable resultDataTable)
		{

		}

		#endregion

		#region Report DataSet related ...
		protected virtual System.Data.DataSet LoadDocumentListingReportData(string areas)
		{
			return null;
		}

		public void PrintReport(SearchCriteria criteria)
		{

		}

		public void DesignReport()
		{
			ReportTool.DesignReport(ListingStyleReportType, myDBSetting);
		}
		protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(System.Data.DataSet dsReportData)
		{
			CYDETOR.TelroNex.Report.DocumentReportDataSet reportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "Area", "Area Master");

			reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
			reportDataSet.Tables[0].TableName = MasterTableName;

			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}
		/// <summary>
		/// The criteria lines are joined with a trailing "\n" after each one. A null criteria gets
		/// a fixed default row. SortID is filled from AreaCode when SortBy is "Area" and from
		/// Description for any other value, and it is left empty when criteria is null.
		/// </summary>
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(System.Data.DataSet dsReportData, AreaReportingCriteria criteria, string dataName)
		{
			CYDETOR.TelroNex.Report.DocumentReportDataSet reportDataSet = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Area Master");
			reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());

			DataTable tableReportOption = new DataTable("Report Option");
			tableReportOption.Columns.Add("Criteria", typeof(string));
			tableReportOption.Columns.Add("ShowCriteria", typeof(string));
			tableReportOption.Columns.Add("SortBy", typeof(string));

			if (criteria != null)
			{
				DataRow rowReportOption = tableReportOption.NewRow();

				string filterCriteria = "";
				foreach (string strFilterCriteria in criteria.ReadableTextArray)
				{
					filterCriteria = filterCriteria + strFilterCriteria + "\n";
				}

				rowReportOption["Criteria"] = filterCriteria;
				rowReportOption["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
				rowReportOption["SortBy"] = criteria.SortBy;
				tableReportOption.Rows.Add(rowReportOption);
			}
			else
			{
				DataRow rowReportOption = tableReportOption.NewRow();
				rowReportOption["Criteria"] = "Default criteria";
				rowReportOption["ShowCriteria"] = "Yes";
				rowReportOption["SortBy"] = "Area";
				tableReportOption.Rows.Add(rowReportOption);
			}
			reportDataSet.Tables.Add(tableReportOption);
			reportDataSet.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));
			foreach (DataRow row in reportDataSet.Tables[0].Rows)
			{
				if (criteria != null)
				{
					if (criteria.SortBy == "Area")
					{
						row["SortID"] = row["AreaCode"].ToString();
					}
					else
					{
						row["SortID"] = row["Description"].ToString();
					}
				}

			}
			reportDataSet.AddDefaultTables();

			return reportDataSet;
		}

		/// <summary>
		/// The criteria is kept in mycriteria before loading. If either argument is null, the
		/// sample query runs, even when an area list was given.
		/// </summary>
		public CYDETOR.TelroNex.Report.DocumentReportDataSet GetDocumentListingReportDataSource(string areas, AreaReportingCriteria criteria)
		{
			mycriteria = criteria;
			DataSet dsReportData;
			if (areas == null || criteria == null)
			{
				dsReportData = LoadDocumentListingReportData(null);
				return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
			}

			dsReportData = LoadDocumentListingReportData(areas);

			return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
		}
		#endregion

		protected AreaReportingCriteria mycriteria;

		protected DataTable myDocumentListingDataTable;
	}

	#endregion

	#region Report Command SQL
	public class AreaReportCommandSQL : AreaReportCommand
	{
		#region  GetWhereSQL...

		/// <summary>
		/// Only the area filter is included, with MatchAll set. BuildSQL receives the same command
		/// that later executes the text, which is why the caller creates the command first. An
		/// empty builder result comes back as an empty string.
		/// </summary>
		protected string GetWhereSQL(AreaReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereClause = "";

			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(reportingCriteria.AreaFilter);
			criteria.MatchAll = true;
			
				string whereSQL;
				whereSQL = criteria.BuildSQL(cmd);
				if (whereSQL.Length > 0)
				{
					whereClause = whereSQL;
				}
			
				return whereClause;
		}

		#endregion

		#region Override DocumentListingBasicSearch...

		/// <summary>
		/// Each non-empty name is replaced whole by "Area.&lt;name&gt;,". For example,
		/// "AreaCode,Description," becomes "Area.AreaCode,Area.Description" after the trailing
		/// comma is removed.
		/// </summary>
		public override void DocumentListingBasicSearch(AreaReportingCriteria criteria, string columnName, DataTable resultDataTable)
		{			
			string[] columnArr = columnName.Split(',');
			columnName = string.Empty;

			foreach (string ColumnName in columnArr)
			{
				if (ColumnName.Length > 0)
				{
					columnName = columnName + ColumnName.Replace(ColumnName, "Area." + ColumnName + ",");
				}
			}

			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();

			string SQLSTR = string.Empty;
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand page = new SqlCommand();
				page.Connection = conn;

				string whereClause;

				whereClause = this.GetWhereSQL(criteria, page);
				
					// With no filter, AreaCode is added to the selected columns and every row
					// matches.
					if (whereClause == String.Empty)
					{
						SQLSTR = string.Format( "Select {0}, AreaCode From Area Where (1=1)", columnName);
					}
					else
					{
						SQLSTR = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereClause);
					}
				
				page.CommandText = SQLSTR;
				SqlDataAdapter da = new SqlDataAdapter(page);

				// When results are kept, the table is not cleared, so new rows are added to it.
				// Once a primary key exists, Fill updates rows whose AreaCode is already present
				// instead of adding them again.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}

				conn.Open();
				da.Fill(resultDataTable);
				
				// The key is set only once, from the AreaCode column, so later fills can match
				// rows against it.
				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["AreaCode"] };
				}

			
				// An empty SortBy leaves the current view order unchanged. "Area" sorts by code
				// and any other value sorts by Description.
				if (criteria.SortBy != "")
				{
					
					if (criteria.SortBy == "Area")
						{
							resultDataTable.DefaultView.Sort = "AreaCode";
						}
						else { resultDataTable.DefaultView.Sort = "Description"; }
					
				}
			}
			catch (SqlException ex)
			{
				// The exception is handed to the shared handler and then rethrown. The finally
				// block closes and disposes the connection in every case.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}
		#endregion

		#region LoadReportData ...

		/// <summary>
		/// The command timeout comes from the general settings for this database. The result table
		/// is named Master.
		/// </summary>
		private DataSet LoadListingReportData(string sqlMaster)
		{
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				System.Data.DataSet dsReportData = new System.Data.DataSet();
				myConnection.Open();

				SqlCommand myCommand = new SqlCommand(sqlMaster, myConnection);
				SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);

				myCommand.CommandTimeout = GeneralSetting.GetOrCreate(this.myDBSetting).CommandTimeout;
				myAdapter.Fill(dsReportData, MasterTableName);//Set Master as default DS name

				return dsReportData;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
			
		}


		/// <summary>
		/// A null list selects the sample query. Otherwise the list is placed into the IN clause as
		/// given.
		/// </summary>
		protected override DataSet LoadDocumentListingReportData(string areas)
		{
			if (areas == null)
			{
				return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
			}
			else
			{
				string sqlMaster = String.Format(LoadDocumentListingReportMasterDataSQL, areas);
				return LoadListingReportData(sqlMaster);
			}
		}
		#endregion
	}
	#endregion
}
