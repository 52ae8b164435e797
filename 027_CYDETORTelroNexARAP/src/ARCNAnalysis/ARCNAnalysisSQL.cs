/*
 * Runs the credit note analysis against SQL Server. QueryCNType loads every credit note type into
 * the shared DataSet. QueryARCNAnalysis then selects the non-cancelled credit notes in the period
 * that match the filters, adding one amount column per type so each type's amounts land in their
 * own column. The dates and type names are added as parameters, and SearchCriteria builds the
 * filter text, all on the same command that finally runs. Both queries open their own connection
 * and close it in finally; SQL errors go to DataError.HandleSqlException and are rethrown.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
		public class ARCNAnalysisSQL : ARCNAnalysis
		{
				internal ARCNAnalysisSQL()
				{ 
				}

				private string GetDate(SqlCommand myCmd1)
				{
						string result = string.Empty;

						result += "DocDate >= @FromDate";
						myCmd1.Parameters.AddWithValue("@FromDate", myFromDate);

						if (result.Length > 0)
						{
								result += " AND ";
						}
						result = result + "DocDate <= @ToDate ";
						myCmd1.Parameters.AddWithValue("@ToDate", myToDate);

						if (result.Length > 0)
						{
								result += " AND Cancelled='F' ";
						}
						else
						{
								result += " Cancelled='F' ";
						}

						return result;

				}

				private string GetWhereSql(SqlCommand cmd)
				{
						SearchCriteria criteria = new SearchCriteria();

						criteria.AddFilter(myDebtorFilter);

						criteria.AddFilter(mySalesAgentFilter);

						criteria.AddFilter(myAreaFilter);

						criteria.AddFilter(myDebtorTypeFilter);

						criteria.AddFilter(myCurrencyFilter);

						// An empty result means no filter adds a condition.
						string sql = criteria.BuildSQL(cmd);

						if (sql.Length > 0)
						{
								return sql;
						}
						else
						{
								return "";
						}

				}

				protected override DataTable QueryCNType()
				{
						SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);
						SqlCommand myCmd = new SqlCommand();

						myCmd.Connection = myCon;

						string SQL = "SELECT CNType From CNType ";

						try
						{
							myCon.Open();
						    
							myCmd.CommandText = SQL;
							myCmd.Connection = myCon;
							myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
						    
							SqlDataAdapter myAdapter = new SqlDataAdapter(myCmd);
							// Creates the DataSet only if Inquire has not already done so.
							if (myDSARCNAnalysis == null) { myDSARCNAnalysis = new DataSet(ARCNANALYSISTABLENAME); }
						    
							myAdapter.Fill(myDSARCNAnalysis, CNTYPETABLENAME);

							return myDSARCNAnalysis.Tables[CNTYPETABLENAME];
						}
						catch (SqlException ex)
						{
								DataError.HandleSqlException(ex);
								throw ex;
						}
						finally
						{
								myCon.Close();
								myCon.Dispose();
						}

				}

				public override DataSet QueryARCNAnalysis()
				{
						SqlConnection myCon = new SqlConnection(myDBSetting.ConnectionString);

						SqlCommand myCmd = new SqlCommand();
						// The filter text is built first and is joined after the date conditions
						// with AND.
						string whereSql = this.GetWhereSql(myCmd);
						myCmd.Connection = myCon;
						if (whereSql.Length != 0) { whereSql = " AND " + whereSql; }
						string sqlWhereFinal = GetDate(myCmd) + whereSql;
						if (sqlWhereFinal.Length > 0)
						{
								sqlWhereFinal = "WHERE " + sqlWhereFinal;
						}
					
						int x = 1;
						string cnTypes = "";

						// Needs QueryCNType to have filled the type table first. Each type becomes
						// a CASE column holding the chosen amount on rows of that type and NULL
						// elsewhere. With types A and B, column1 carries A's amounts and column2
						// carries B's.
						foreach (DataRow row in myDSARCNAnalysis.Tables[CNTYPETABLENAME].Rows)
						{
								myCmd.Parameters.AddWithValue("@CNType" + x, row["CNType"].ToString());
								// Local currency picks LocalNetTotal or LocalTotal2, otherwise
								// NetTotal or Total2; the with-tax flag chooses the net total.
								if (myIsShowLocalCurrency)
								{
										if (myIsShowTotalWithTax) { cnTypes += ",case when CNType = @CNType" + x + " Then LocalNetTotal End As column" + x; }
										else { cnTypes += ",case when CNType = @CNType" + x + " Then LocalTotal2 End As column" + x; }
										x++;
								}
								else
								{
										if (myIsShowTotalWithTax) { cnTypes += ",case when CNType = @CNType" + x + " Then NetTotal End As column" + x; }
										else { cnTypes += ",case when CNType = @CNType" + x + " Then Total2 End As column" + x; }
										x++;
								}


						}
						// Pads with empty string columns up to column20 so the layout always finds
						// twenty. With 20 or more types no padding is added, and each extra type
						// still gets its own column.
						for (int i = x; i < 21; i++)
						{
								cnTypes = cnTypes + ", '' AS column" + i;
						}

						string udf = "";
						// Each user-defined field of ARCN is added under a vARCreditNote-prefixed
						// alias.
						foreach (UDFColumn udfColumn in new UDFUtil(this.myDBSetting).GetUDF("ARCN"))
						{
								udf = udf + " , vARCreditNote.ARCN" + udfColumn.FieldName + " AS vARCreditNote" + udfColumn.FieldName + " ";
						}

						// The trailing AND is valid because sqlWhereFinal always starts with
						// WHERE.
						string mysql = 
								"SELECT * "
								+ cnTypes 
								+ udf
								+ " FROM vARCreditNote "
								+ sqlWhereFinal + " AND CNType IS NOT NULL ";

						try
						{
								myCon.Open();

								myCmd.CommandText = mysql;
								myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
								myCmd.Connection = myCon;

								SqlDataAdapter myAdapter = new SqlDataAdapter(myCmd);

								myAdapter.Fill(myDSARCNAnalysis, ARCNANALYSISTABLENAME);

								return myDSARCNAnalysis;
						}
						catch (SqlException ex)
						{
								DataError.HandleSqlException(ex);
								throw ex;
						}
						finally
						{
								myCon.Close();
								myCon.Dispose();
						}
				}
		}
}
