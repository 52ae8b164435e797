/*
 * Runs the SQL Server queries behind the AP credit note analysis. QueryCNType loads the credit
 * note types into CNTypeTable. QueryAPCNAnalysis then selects uncancelled credit notes from
 * vAPCreditNote within the date range and filters, adding one amount column per type so that each
 * note's amount lands in the column for its own type. Both add their tables to the shared DataSet
 * set up by the base Inquire, and the second depends on the first having run.
 */
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APCNAnalysis
{
    public class APCNAnalysisSQL : APCNAnalysis
    {
        internal APCNAnalysisSQL() : base() { }

        private string GetDate(SqlCommand myCmd1)
        {
            string myDateString = string.Empty;

            myDateString += "DocDate >= @FromDate";
            myCmd1.Parameters.AddWithValue("@FromDate", myFromDate);

            if (myDateString.Length > 0)
                myDateString += " AND ";
            myDateString += "DocDate <= @ToDate ";
            myCmd1.Parameters.AddWithValue("@ToDate", myToDate);

            if (myDateString.Length > 0)
                myDateString += " AND Cancelled='F' ";
            else
                myDateString += " Cancelled='F' ";

            return myDateString;
        }

        /// <summary>
        /// Combines the five filters into one condition. BuildSQL is given the command, so whatever
        /// it adds there goes with the final query, which is why the same command must be passed
        /// in. Returns an empty string when no filter yields any SQL.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd)
        {

            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCreditorFilter);
            sc.AddFilter(myPurchaseAgentFilter);
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCreditorTypeFilter);
            sc.AddFilter(myCurrencyFilter);

            string myFilterSql = sc.BuildSQL(cmd);

            if (myFilterSql.Length > 0)
            {
                return myFilterSql;
            }
            return "";
        }

        protected override DataTable QueryCNType()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConn;

            string mySQL = "SELECT CNType From CNType ";

            try
            {
                myConn.Open();
                myCommand.CommandText = mySQL;
                myCommand.Connection = myConn;
                myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter conn = new SqlDataAdapter(myCommand);
                // Created here only if Inquire has not already done it, so the method also works
                // when called on its own.
                if (myDSAPCNAnalysis == null)
                {
                    myDSAPCNAnalysis = new DataSet(APCNANALYSISTABLENAME);
                }
                // The row order of this table sets both the numbering of the pivot columns and the
                // order of their names in the report options.
                conn.Fill(myDSAPCNAnalysis, CNTYPETABLENAME);
                return myDSAPCNAnalysis.Tables[CNTYPETABLENAME];
            }
            catch (SqlException err)
            {
                // HandleSqlException runs first and the exception is then rethrown. The finally
                // block closes and disposes the connection whether or not the query succeeds.
                DataError.HandleSqlException(err);
                throw err;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }

        }

        public override DataSet QueryAPCNAnalysis()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();

            string mySQL;
            // GetWhereSql and GetDate add their parameters to myCommand, which is the command that
            // later runs the query.
            string myWhereSql = this.GetWhereSql(myCommand);
            myCommand.Connection = myConn;
            myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            if (myWhereSql.Length != 0)
                myWhereSql = " AND " + myWhereSql;

            // With no filters, this holds only the date and cancel conditions. A filter string is
            // joined on with AND.
            string myDateSql = this.GetDate(myCommand) + myWhereSql;

            if (myDateSql.Length > 0)
                myDateSql = "WHERE " + myDateSql;

            int i = 1;
            string ss = "";
            // Builds one CASE column per type, named column1, column2 and so on, each taking its
            // type from parameter @CNType<i>. Local currency picks LocalNetTotal or LocalTotal2,
            // otherwise NetTotal or Total2, using the net field when tax is included. With types A
            // and B and both flags false, ss is ",case when CNType = @CNType1 Then Total2 End As
            // column1,case when CNType = @CNType2 Then Total2 End As column2". A row of another
            // type gets NULL in that column.
            foreach (DataRow dtblRow in myDSAPCNAnalysis.Tables[CNTYPETABLENAME].Rows)
            {
                string cnTypeParam = "@CNType" + i;
                myCommand.Parameters.AddWithValue(cnTypeParam, dtblRow["CNType"].ToString());

                if (myIsShowLocalCurrency)
                {
                    if (myIsShowTotalWithTax)
                    {
                        ss = ss + ",case when CNType = " + cnTypeParam + " Then LocalNetTotal End As column" + i;
                    }
                    else
                    {
                        ss = ss + ",case when CNType = " + cnTypeParam + " Then LocalTotal2 End As column" + i;
                    }
                    i = i + 1;
                }
                else
                {
                    if (myIsShowTotalWithTax)
                    {
                        ss = ss + ",case when CNType = " + cnTypeParam + " Then NetTotal End As column" + i;
                    }
                    else
                    {
                        ss = ss + ",case when CNType = " + cnTypeParam + " Then Total2 End As column" + i;
                    }
                    i = i + 1;
                }
            }
            // Pads the select list with empty-string columns up to column20. For example, with two
            // types, columns 3 to 20 are ''.
            for (int count = i; count < 21; count++)
            {
                ss = ss + ", '' AS column" + count.ToString();
            }
            string UDF = "";
            UDFUtil myUdfUtil = new UDFUtil(myDBSetting);
            UDFColumn[] myUdfColumns = myUdfUtil.GetUDF("APCN");

            // Each APCN user-defined field is selected under an alias prefixed with vAPCreditNote.
            foreach (UDFColumn myUdfColumn in myUdfColumns)
            {
                UDF = UDF + " , vAPCreditNote.APCN" + myUdfColumn.FieldName + " AS vAPCreditNote" + myUdfColumn.FieldName + " ";
            }

            // CNType IS NOT NULL drops credit notes that have no type, since they could not fall
            // into any pivot column.
            mySQL = "SELECT * " + ss + UDF +" FROM vAPCreditNote " + myDateSql + " AND CNType IS NOT NULL ";
            try
            {
                myConn.Open();
                myCommand.CommandText = mySQL;
                myCommand.Connection = myConn;
                SqlDataAdapter myDapter = new SqlDataAdapter(myCommand);
                myDapter.Fill(myDSAPCNAnalysis, APCNANALYSISTABLENAME);
                return myDSAPCNAnalysis;
            }
            catch (SqlException err)
            {
                DataError.HandleSqlException(err);
                throw err;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
    }
}
