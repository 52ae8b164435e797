/*
 * Runs the SQL Server queries behind the AP debit note analysis. QueryDNType loads every row of
 * the DNType table into the shared DataSet. QueryAPDNAnalysis then selects from vAPDebitNote with
 * one CASE column per loaded type, so QueryDNType must run first, as the base Inquire arranges.
 * The main query combines the date and cancellation condition from GetDate with the filter
 * condition from GetWhereSql, and both put their parameters on the same command. SQL errors go to
 * DataError.HandleSqlException and are rethrown, and each connection is closed in finally.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APDNAnalysis
{
    public class APDNAnalysisSQL : APDNAnalysis 
	{      
        internal APDNAnalysisSQL() { }

        private String GetDate(System.Data.SqlClient.SqlCommand myCmd1)
        {
            String sql = string.Empty;

            sql += "DocDate >= @FromDate";
            myCmd1.Parameters.AddWithValue("@FromDate", this.myFromDate);

            if (sql.Length > 0)
                sql += " AND ";

            sql += "DocDate <= @ToDate ";
            myCmd1.Parameters.AddWithValue("@ToDate", this.myToDate);

            if (sql.Length > 0)
            {
                sql += " AND Cancelled='F' ";
            }
            else
            {
                sql += " Cancelled='F' ";
            }

            return sql;
        }

        /// <summary>
        /// Puts all five filters into one SearchCriteria and builds their SQL on the given command.
        /// Returns an empty string when no filter yields SQL.
        /// </summary>
        private string GetWhereSql(System.Data.SqlClient.SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            searchCriteria.AddFilter(myPurchaseAgentFilter);
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            String sql = searchCriteria.BuildSQL(cmd);

            if (sql.Length > 0)
            {
                return sql;
            }

            return "";
        }


        protected override DataTable QueryDNType()
        {
            System.Data.SqlClient.SqlConnection conn;
            System.Data.SqlClient.SqlCommand cmd;

            conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;


            string sql = "SELECT DNType From DNType ";
            try
            {
                conn.Open();

                cmd.CommandText = sql;
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                cmd.Connection = conn;

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);

                // If no DataSet exists yet, one is created so the DNType table has somewhere to be
                // filled.
                if (myDSAPDNAnalysis == null)
                {
                    myDSAPDNAnalysis = new DataSet("APDNAnalysis");
                }
                da.Fill(myDSAPDNAnalysis, DNTYPETABLENAME);


                return myDSAPDNAnalysis.Tables[DNTYPETABLENAME];
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        public override DataSet QueryAPDNAnalysis()
        {
            System.Data.SqlClient.SqlConnection conn;
            System.Data.SqlClient.SqlCommand cmd;

            conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            cmd = new System.Data.SqlClient.SqlCommand();


            string where = GetWhereSql(cmd);

            cmd.Connection = conn;

            // The filter SQL is joined after the date condition with AND.
            if (where.Length != 0)
                where = " AND " + where;

       

            String sDate = GetDate(cmd);

            String whereSql = sDate + where;

            // sDate is never empty, so whereSql always starts with WHERE and the AND DNType IS NOT
            // NULL appended below is valid SQL.
            if (whereSql.Length > 0)
                whereSql = "WHERE " + whereSql;

            // Needs the DNType table filled first. Each type becomes a parameter @DNTypeValueN and
            // a column columnN that holds the chosen amount for rows of that type and NULL for
            // other rows. The flags pick the amount: local with tax uses LocalNetTotal, local
            // without tax uses LocalTotal2, otherwise NetTotal or Total2. For example, with types
            // X and Y, a Y row gets NULL in column1 and its amount in column2.
            int i = 1;
            String selectString = "";
            foreach (DataRow row in myDSAPDNAnalysis.Tables[DNTYPETABLENAME].Rows)
            {
                string dnTypeParam = "@DNTypeValue" + i;
                cmd.Parameters.AddWithValue(dnTypeParam, row["DNType"].ToString());
                if (myIsShowLocalCurrency)
                {
                    if (myIsShowTotalWithTax)
                    {
                        selectString = selectString + ",case when DNType = " + dnTypeParam + " Then LocalNetTotal End As column" + i;
                    }
                    else
                    {
                        selectString = selectString + ",case when DNType = " + dnTypeParam + " Then LocalTotal2 End As column" + i;
                    }
                    i++;
                }
                else
                {
                    if (myIsShowTotalWithTax)
                    {
                        selectString = selectString + ",case when DNType = " + dnTypeParam + " Then NetTotal End As column" + i;
                    }
                    else
                    {
                        selectString = selectString + ",case when DNType = " + dnTypeParam + " Then Total2 End As column" + i;
                    }
                    i++;
                }
            }

            // Pads the remaining slots up to column20 with empty text, so with twenty or fewer
            // types column1 to column20 always exist. With more than twenty types no padding is
            // added.
            for (int j = i; j < 21; j++)
            {
                selectString = selectString + ", '' AS column" + j;
            }

            string udfSelect = "";
            UDFUtil util = new UDFUtil(myDBSetting);
            // Each user-defined APDN field is added with an alias that starts with vAPDebitNote,
            // alongside the view's own columns.
            foreach (UDFColumn column in util.GetUDF("APDN"))
            {
                udfSelect += " , " + "vAPDebitNote." + "APDN" + column.FieldName + " AS vAPDebitNote" + column.FieldName + " ";
            }


            String sql = "SELECT * " + selectString + udfSelect + " FROM vAPDebitNote " + whereSql + " AND DNType IS NOT NULL ";


            try
            {
                conn.Open();
                cmd.CommandText = sql;
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                cmd.Connection = conn;
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);

                // Fills the analysis table into the same DataSet that already holds the DN types.
                da.Fill(myDSAPDNAnalysis,APDNANALYSISTABLENAME);

                return myDSAPDNAnalysis;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
	}
}
