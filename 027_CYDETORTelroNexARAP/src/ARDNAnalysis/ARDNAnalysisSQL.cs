/*
 * SQL Server version of the AR debit note analysis. QueryDNType loads every debit note type name
 * into the type table. QueryARDNAnalysis then selects from vARDebitNote, adding one column per
 * type that holds the chosen amount only on rows of that type. It pads the list up to column20,
 * appends user-defined ARDN fields and fills the analysis table in the same data set. Date range,
 * cancellation state and the five filters form the WHERE clause, and every value goes in as a
 * parameter on the one command that runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    public class ARDNAnalysisSQL : ARDNAnalysis
    {
        internal ARDNAnalysisSQL() { }

        private string GetDate(SqlCommand myCmd1)
        {
            string curConditionSql = String.Empty;
            curConditionSql += "DocDate >= @FromDate";
            myCmd1.Parameters.AddWithValue("@FromDate", myFromDate);

            if (curConditionSql.Length > 0)
            {
                curConditionSql += " AND ";
            }

            curConditionSql += "DocDate <= @ToDate ";
            myCmd1.Parameters.AddWithValue("@ToDate", myToDate);

            if (curConditionSql.Length > 0)
            {
                curConditionSql += " AND Cancelled='F' ";
            }
            else
            {
                curConditionSql += " Cancelled='F' ";                    
            }

            return curConditionSql;
        }

        /// <summary>
        /// Collects the five filters into one SearchCriteria. BuildSQL adds its parameters to the
        /// same command and returns the condition text, or an empty string when no filter applies.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd)
        {
            SearchCriteria tmpFilterList = new SearchCriteria();

            tmpFilterList.AddFilter(myDebtorFilter);
            tmpFilterList.AddFilter(mySalesAgentFilter);
            tmpFilterList.AddFilter(myAreaFilter);
            tmpFilterList.AddFilter(myDebtorTypeFilter);
            tmpFilterList.AddFilter(myCurrencyFilter);


            string tmpSql = tmpFilterList.BuildSQL(cmd);
            if (tmpSql.Length > 0)
            {
                return tmpSql;
            }

            return "";
        }

        protected override DataTable QueryDNType()
        {
            SqlConnection myConn1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn1;

            string tmpTypeSql = "SELECT DNType From DNType ";

            try
            {
                myConn1.Open();
                myCmd1.CommandText = tmpTypeSql;
                myCmd1.Connection = myConn1;
                myCmd1.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter resultsDataAdapter = new SqlDataAdapter(myCmd1);
                // Creates the data set when this method is called without Inquire having created
                // one.
                if (myDSARDNAnalysis == null)
                {
                    myDSARDNAnalysis = new DataSet(ARDNAnalysis.ARDNANALYSISTABLENAME);
                }
                resultsDataAdapter.Fill(myDSARDNAnalysis, ARDNAnalysis.DNTYPETABLENAME);
                return myDSARDNAnalysis.Tables[ARDNAnalysis.DNTYPETABLENAME];
            }
            catch (SqlException ex) //Data Errors
            {
                // The SQL error is passed to the shared handler and then rethrown; the finally
                // block closes and disposes the connection either way.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn1.Close();
                myConn1.Dispose();
            }
        }
        
        public override DataSet QueryARDNAnalysis()
        {
            SqlConnection myConn1 = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            
            //Create the where clause
            string tmpOtherConditionSql = this.GetWhereSql(myCmd1);
            myCmd1.Connection = myConn1;

            // The filter text is joined to the date condition, which is never empty, with AND.
            if (tmpOtherConditionSql.Length != 0)
            {
                tmpOtherConditionSql = " AND " + tmpOtherConditionSql;
            }
            string tmpConditionSql = this.GetDate(myCmd1) + tmpOtherConditionSql;

            if (tmpConditionSql.Length > 0)
            {
                tmpConditionSql = "WHERE " + tmpConditionSql;
            }


            int i = 1;
            string columnList = "";
            // Reads the type table that QueryDNType filled; Inquire calls that method first. Each
            // type gets a numbered parameter and a numbered column.
            foreach (DataRow dnTypeRow in myDSARDNAnalysis.Tables[ARDNAnalysis.DNTYPETABLENAME].Rows)
            {
                string tmpDNTypeParam = "@DNType" + i;
                myCmd1.Parameters.AddWithValue(tmpDNTypeParam, dnTypeRow["DNType"].ToString());
                // The amount column depends on both flags. Local currency uses LocalNetTotal with
                // tax and LocalTotal2 without. Otherwise NetTotal is used with tax and Total2
                // without. Example with two types, not local, with tax: ",case when DNType =
                // @DNType1 Then NetTotal End As column1,case when DNType = @DNType2 Then NetTotal
                // End As column2".
                if (myIsShowLocalCurrency)
                {
                    if (myIsShowTotalWithTax)
                    {
                        columnList = columnList + ",case when DNType = " + tmpDNTypeParam + " Then LocalNetTotal End As column" + i;
                    }
                    else
                    {
                        columnList = columnList + ",case when DNType = " + tmpDNTypeParam + " Then LocalTotal2 End As column" + i;
                    }
                    i++;
                }
                else
                {
                    if (myIsShowTotalWithTax)
                    {
                        columnList = columnList + ",case when DNType = " + tmpDNTypeParam + " Then NetTotal End As column" + i;
                    }
                    else
                    {
                        columnList = columnList + ",case when DNType = " + tmpDNTypeParam + " Then Total2 End As column" + i;
                    }
                    i++;
                }
            }

            // Pads with empty-string columns up to column20. Example: three types make this add
            // column4 to column20, so with at most 20 types the report sees every
            // column1..column20 name.
            for (int x = i; x < 21; x++)
            {
                columnList = columnList + ", '' AS column" + x.ToString();
            }

            //select UDF fields
            string tmpSql = "";
            // Each user-defined field of ARDN is selected under the alias vARDebitNote plus its
            // field name.
            foreach (UDFColumn tmpUDFColumn in (new UDFUtil(myDBSetting)).GetUDF("ARDN"))
            {
                tmpSql += " , vARDebitNote.ARDN" + tmpUDFColumn.FieldName + " AS vARDebitNote" + tmpUDFColumn.FieldName +" ";
            }

            // SELECT * keeps every view column ahead of the type columns. Rows with a null DNType
            // are left out.
            string custSQL = "SELECT * " + columnList + tmpSql + " FROM vARDebitNote "
            + tmpConditionSql +" AND DNType IS NOT NULL " ;

            
            try
            {
                myConn1.Open();
                myCmd1.CommandText = custSQL;
                myCmd1.Connection = myConn1;
                myCmd1.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter resultsDataAdapter = new SqlDataAdapter(myCmd1);

                // Fills the analysis table into the same data set that holds the type table, so
                // callers get both from one object.
                resultsDataAdapter.Fill(myDSARDNAnalysis, ARDNAnalysis.ARDNANALYSISTABLENAME);

                return myDSARDNAnalysis;
            }
            catch (SqlException ex) //Data Errors
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn1.Close();
                myConn1.Dispose();
            }
        }
    }
}
