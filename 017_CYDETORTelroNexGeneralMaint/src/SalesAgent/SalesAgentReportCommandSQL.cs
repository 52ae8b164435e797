/*
 * SQL Server version of the sales agent report command. DocumentListingBasicSearch turns a column
 * list and the sales agent filter into a SELECT and fills a caller-supplied table. The listing
 * loaders split a code list into separate SqlParameters for an IN clause and fill the Master
 * table. SqlExceptions go through DataError.HandleSqlException and are rethrown, and connections
 * are closed in finally blocks.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    public class SalesAgentReportCommandSQL : SalesAgentReportCommand
    {


        /// <summary>
        /// Builds the WHERE text from the criteria's sales agent filter, letting BuildSQL add any
        /// parameters to cmd. Returns an empty string when the filter produces no condition.
        /// </summary>
        protected string GetWhereSQL(SalesAgentReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            SearchCriteria returnCriteria = new SearchCriteria();
            returnCriteria.AddFilter(reportingCriteria.SalesAgentFilter);            
            
            returnCriteria.MatchAll = true;

            string returnString = returnCriteria.BuildSQL(cmd);

            if (returnString.Length > 0)
            {
                whereSQL = returnString;
            }

            return whereSQL;
        }






        public override void DocumentListingBasicSearch(
			SalesAgentReportingCriteria criteria,
			string columnName,
			DataTable resultDataTable)
        {
			// Each non-empty entry that matches "SalesAgent" plus a UDF field name selects that
			// UDF field, aliased back to the entry; any other entry is qualified as
			// SalesAgent.entry. Example with a UDF field Color: "Description,SalesAgentColor"
			// becomes "SalesAgent.Description,Color AS SalesAgentColor".
			String[] columnList = columnName.Split(',');
			columnName = string.Empty;


			foreach (String col in columnList)
			{
				if (col.Length == 0)
				{
					continue;
				}
				
				bool udfFlag = false;
				foreach (UDFColumn column in (new UDFUtil(myDBSetting)).GetUDF("SalesAgent"))
				{
					if ("SalesAgent" + column.FieldName == col)
					{
						columnName += column.FieldName + " AS SalesAgent" + column.FieldName + ",";
						udfFlag = true;
						break;
					}
				}


				if (!udfFlag)
				{
					columnName+=col.Replace(col, "SalesAgent."+col+",");
				}




			}
			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();


			string strCmd = string.Empty;

			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = cn;
				string strWhere = GetWhereSQL(criteria, cmd);
				if (strWhere == string.Empty)
				{
					// SalesAgent is always appended to the select list so the primary key below
					// can be set on it. An empty WHERE is replaced by (1=1).
					strCmd = string.Format("Select {0}, SalesAgent From SalesAgent Where (1=1)",
										   columnName
						);
				}
				else
				{
					strCmd = string.Format(DocumentStyleReportingBasicSearchSQL,
						columnName,
						strWhere);
				}

				cmd.CommandText = strCmd;
				SqlDataAdapter d = new SqlDataAdapter(cmd);
				
				// When KeepSearchResult is set, the table is not cleared and new rows are filled
				// in alongside the existing ones.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}

				cn.Open();
				d.Fill(resultDataTable);

				if (resultDataTable.PrimaryKey.Length == 0)
				{
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["SalesAgent"] };
				}

				// Sorting only changes the DefaultView. "Sales Agent" sorts by code, any other
				// non-empty value sorts by Description, and an empty SortBy leaves the existing
				// view sort untouched.
				if (criteria.SortBy != "")
				{
					if (criteria.SortBy == "Sales Agent")
						resultDataTable.DefaultView.Sort = "SalesAgent";
					else
						resultDataTable.DefaultView.Sort = "Description";                        
				}
				
				
				return;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
        }






		private DataSet LoadListingReportData(string sqlMaster)
		{
			return LoadListingReportData(sqlMaster, new SqlParameter[0]);
		}

		private DataSet LoadListingReportData(string sqlMaster, SqlParameter[] parameters)
		{       
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				DataSet ds = new DataSet(); 
                cn.Open();

                SqlCommand cmd = new SqlCommand(sqlMaster, cn);
                cmd.Parameters.AddRange(parameters);

                SqlDataAdapter d = new SqlDataAdapter(cmd);

                // The timeout comes from the general settings for this database and is set before
                // Fill runs the query.
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                d.Fill(ds, MasterTableName);                                              
                
                return ds;

			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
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




		protected override DataSet LoadDocumentListingReportData(string salesagents)
		{
			List<string> codes = SplitCodeList(salesagents ?? string.Empty);
			SqlParameter[] parameters = new SqlParameter[codes.Count];
			string[] names = new string[codes.Count];
			for (int i = 0; i < codes.Count; i++)
			{
				names[i] = "@SalesAgent" + i.ToString();
				parameters[i] = new SqlParameter(names[i], codes[i]);
			}

			string sqlMaster = string.Format(
				LoadDocumentListingReportMasterDataSQL, string.Join(", ", names));

			return LoadListingReportData(sqlMaster, parameters);
		}

		/// <summary>
		/// Scans the string once. Whitespace and commas between items are skipped. A single-quoted
		/// item, optionally prefixed with N or n, runs to its closing quote, with a doubled quote
		/// read as one quote. Any other item runs to the next comma and is trimmed.
		/// </summary>
		private static List<string> SplitCodeList(string codes)
		{
			List<string> result = new List<string>();
			int i = 0;
			while (i < codes.Length)
			{
				char c = codes[i];
				if (char.IsWhiteSpace(c) || c == ',')
				{
					i++;
					continue;
				}
				// N counts as a prefix only when a quote follows; otherwise it starts an unquoted
				// code such as NX1.
				if ((c == 'N' || c == 'n') && i + 1 < codes.Length && codes[i + 1] == '\'')
				{
					i++;
					c = '\'';
				}
				if (c == '\'')
				{
					i++;
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					while (i < codes.Length)
					{
						if (codes[i] == '\'')
						{
							// A doubled quote inside a quoted item is an escaped quote, not the
							// end of the item.
							if (i + 1 < codes.Length && codes[i + 1] == '\'')
							{
								sb.Append('\'');
								i += 2;
								continue;
							}
							i++;
							break;
						}
						sb.Append(codes[i]);
						i++;
					}
					result.Add(sb.ToString());
				}
				else
				{
					// An unquoted item ends at the next comma or at the end of the string; the
					// comma itself is skipped on the next pass.
					int end = codes.IndexOf(',', i);
					if (end < 0)
						end = codes.Length;
					result.Add(codes.Substring(i, end - i).Trim());
					i = end;
				}
			}
			return result;
		}

		protected override DataSet LoadReportData(long salesagent)
		{
			// The number is passed as text, so it is parsed as a single unquoted code.
			return LoadDocumentListingReportData(salesagent.ToString());
		}

    }
}
