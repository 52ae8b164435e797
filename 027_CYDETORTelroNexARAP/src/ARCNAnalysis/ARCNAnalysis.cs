/*
 * Runs an accounts-receivable credit note analysis and keeps the result in one DataSet. Callers
 * get an instance from Create, which picks the subclass for the database server. They then call
 * Inquire, which stores the period, the five filters and the two display flags in protected fields
 * and runs the two queries in order. The subclass reads those fields to build its SQL and fills
 * the shared DataSet, which DsARCNAnalysis then exposes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex;


namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
		public class ARCNAnalysis
		{
				protected CYDETOR.Data.DBSetting myDBSetting;

				/// <summary>
				/// Inquire replaces this with a new, empty DataSet on every call, so results from
				/// an earlier call never mix with the next. It holds the credit note type table and
				/// the analysis table.
				/// </summary>
				protected DataSet myDSARCNAnalysis;
				protected DateTime myFromDate;
				protected DateTime myToDate;

				protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter;
				protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
				protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter;
				protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter;
				protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter;

				protected bool myIsShowLocalCurrency;
				protected bool myIsShowTotalWithTax;

				public const string CNTYPETABLENAME = "CNTypeTable";
				public const string ARCNANALYSISTABLENAME = "ARCNAnalysis";

				public DataSet DsARCNAnalysis
				{
						get
						{
								return myDSARCNAnalysis;
						}
				}

				protected ARCNAnalysis()
				{

				}

				public static ARCNAnalysis Create(DBSetting aDBSetting)
				{
						ARCNAnalysis result;
						// Only SQL Server has a subclass; any other server type throws
						// ArgumentException.
						if (aDBSetting.ServerType == DBServerType.SQLSERVER)
						{
								result = new ARCNAnalysisSQL();
						}
						else
						{
								throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
						}
						// Set here because the constructor takes no arguments, so every instance
						// from Create has the setting before its queries run.
						result.myDBSetting = aDBSetting;
						return result;
				}

				public void Inquire(DateTime fromDate, DateTime toDate, bool IsInLocalCurrency, Filter debtorFilter, 
						Filter salesagentFilter, Filter areaFilter, Filter debtortypeFilter, Filter currencyFilter, 
						bool IsShowTotalWithTax)
				{
						myDSARCNAnalysis = new DataSet(ARCNANALYSISTABLENAME);
						myFromDate = fromDate;
						myToDate = toDate;
						myDebtorFilter = debtorFilter;
						mySalesAgentFilter = salesagentFilter;
						myAreaFilter = areaFilter;
						myDebtorTypeFilter = debtortypeFilter;
						myCurrencyFilter = currencyFilter;

						myIsShowLocalCurrency = IsInLocalCurrency;
						myIsShowTotalWithTax = IsShowTotalWithTax;

						// The type query must run first, because the analysis query turns each row
						// of the type table into one amount column.
						QueryCNType();
						QueryARCNAnalysis();
				}

				/// <summary>
				/// The base versions do no work and return null. Inquire ignores the return values,
				/// since the results go into myDSARCNAnalysis.
				/// </summary>
				protected virtual DataTable QueryCNType()
				{
					return null;
				}

				public virtual DataSet QueryARCNAnalysis()
				{
						return null;
				}
		}
}
