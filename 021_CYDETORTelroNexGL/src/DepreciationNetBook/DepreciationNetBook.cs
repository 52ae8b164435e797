/*
 * Works out, for each account that GetAccount loads, the cost, accumulated depreciation and book
 * value as of a report date. Create returns the SQL Server subclass. Inquire stores the command,
 * the currency flag and a sort expression for that subclass and calls GetAccount. It then adds and
 * fills the computed columns with figures from AccountBalance. The fiscal year that contains the
 * report date decides where the prior accumulated depreciation comes from.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.GL.DepreciationNetBook
{
	public class DepreciationNetBook
	{
		protected DBSetting myDBSetting;
        private bool IsReportBuilder = false;
		protected bool myInLocalCurrency;
		protected DataSet myDepreciationNetBookDataSet;
		protected ArrayList myDebtorCode;
		protected string mySortIDSQL;
		protected SqlCommand myCmd;
        private AccountBalance accBalance;

        public const string DEPRECIATIONNETBOOK = "DepreciationNetBook";

		public DataSet DepreciationNetBookDataSet
		{
			get
			{
				return myDepreciationNetBookDataSet;
			}
		}

		protected DepreciationNetBook(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}
		
		public static DepreciationNetBook Create(DBSetting dbSetting)
		{
			DepreciationNetBook instance = null;
			if ((dbSetting.ServerType == DBServerType.SQL_SERVER) )
			{
				instance = new DepreciationNetBookSql(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return instance;
		}

		/// <summary>
		/// Gives a TOP 3 prefix for a select statement in report-builder mode and an empty string
		/// otherwise.
		/// </summary>
		protected string ReportBuilderString()
		{
			if (IsReportBuilder)
			{
				return "TOP 3 ";
			}
			else
			{
				return "";
			}
		}

		public void Inquire(SqlCommand cmd, bool isReportBuilder, bool inLocalCurrency, DateTime reportDate, AccountOptions SortBy, DBSetting myDBSetting)
		{
			myDepreciationNetBookDataSet = new DataSet();

            accBalance = AccountBalance.Create(myDBSetting);
            myInLocalCurrency = inLocalCurrency;
            myCmd = cmd;
			
			IsReportBuilder = isReportBuilder;
            
			if (SortBy == AccountOptions.AccountNo)	
			{
				 mySortIDSQL = "a.AccNo AS SortID";
			}
			else if (SortBy == AccountOptions.AccountDescription)
			{
				mySortIDSQL = "a.Description AS SortID";
			}
			
            GetAccount();
            // GetAccount must have filled a table named DEPRECIATIONNETBOOK; the base GetAccount
            // adds no table.
            DataTable tbl = this.myDepreciationNetBookDataSet.Tables[DEPRECIATIONNETBOOK];

            // Computed columns are added only when there are rows; with none, the loops below do
            // nothing.
            if (tbl.Rows.Count != 0)
            {
                tbl.Columns.Add("Cost", typeof(decimal));
                tbl.Columns.Add("LastYearAccDepre", typeof(decimal));
                tbl.Columns.Add("Disposal", typeof(decimal));
                tbl.Columns.Add("ThisYearDepre", typeof(decimal));
                tbl.Columns.Add("ThisYearAccDepre", typeof(decimal));
                tbl.Columns.Add("BookValue", typeof(decimal));
            }

            DRCRBalance drcrBalance;
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            // Start of the fiscal year that contains the report date, which can be an earlier year
            // than the current one.
            DateTime reportDateFiscalYearStart = fiscalYear.GetStartDateOfThisFiscalYear(reportDate);
            if (myInLocalCurrency == true)
            {
                foreach(DataRow row in tbl.Rows)
                {
                    row["Cost"] = accBalance.GetUpToDateBalance(row["AccNo"].ToString(), reportDate).LocalValue;
                    // If the report date falls in the current fiscal year, prior accumulated
                    // depreciation is the opening balance. Otherwise it is the balance up to the
                    // day before that year's start. It is negated so a credit balance shows as a
                    // positive amount.
                    if (reportDateFiscalYearStart == fiscalYear.FiscalYearStartDate)
                    {
                        row["LastYearAccDepre"] = -accBalance.GetOpeningBalance(row["AssetDeprnAccNo"].ToString()).LocalValue;
                    }
                    else
                    {
                        row["LastYearAccDepre"] = -accBalance.GetUpToDateBalance(row["AssetDeprnAccNo"].ToString(), reportDateFiscalYearStart.AddDays(-1)).LocalValue;
                    }
                    // Over that fiscal year up to the report date, debits to the depreciation
                    // account count as disposals and credits as this year's depreciation. Example:
                    // prior 4,000, depreciation 1,500 and disposals 500 give ThisYearAccDepre
                    // 5,000. With Cost 20,000, BookValue is 15,000.
                    drcrBalance = accBalance.GetDRCRBalance(row["AssetDeprnAccNo"].ToString(), reportDateFiscalYearStart, reportDate);
                    row["Disposal"] = drcrBalance.LocalDR;
                    row["ThisYearDepre"] = drcrBalance.LocalCR;
                    row["ThisYearAccDepre"] = Convert.ToDBDecimal(row["LastYearAccDepre"]) + Convert.ToDBDecimal(row["ThisYearDepre"]) - Convert.ToDBDecimal(row["Disposal"]);
                    row["BookValue"] = Convert.ToDBDecimal(row["Cost"]) - Convert.ToDBDecimal( row["ThisYearAccDepre"]);
                }
            }
            else
            {
                // Same steps using the Value, DR and CR amounts instead of the local ones.
                foreach (DataRow row in tbl.Rows)
                {
					row["Cost"] = accBalance.GetUpToDateBalance(row["AccNo"].ToString(), reportDate).Value;
                    if (reportDateFiscalYearStart == fiscalYear.FiscalYearStartDate)
                    {
                        row["LastYearAccDepre"] = -accBalance.GetOpeningBalance(row["AssetDeprnAccNo"].ToString()).Value;
                    }
                    else
                    {
                        row["LastYearAccDepre"] = -accBalance.GetUpToDateBalance(row["AssetDeprnAccNo"].ToString(), reportDateFiscalYearStart.AddDays(-1)).Value;
                    }
                    drcrBalance = accBalance.GetDRCRBalance(row["AssetDeprnAccNo"].ToString(), reportDateFiscalYearStart, reportDate);
                    row["Disposal"] = drcrBalance.DR;
                    row["ThisYearDepre"] = drcrBalance.CR;
                    row["ThisYearAccDepre"] = Convert.ToDBDecimal(row["LastYearAccDepre"]) + Convert.ToDBDecimal(row["ThisYearDepre"]) - Convert.ToDBDecimal(row["Disposal"]);
                    row["BookValue"] = Convert.ToDBDecimal(row["Cost"]) - Convert.ToDBDecimal( row["ThisYearAccDepre"]);
                }
            }
            // Accepting the changes marks the computed values as the rows' original state rather
            // than pending edits.
            tbl.AcceptChanges();
        }
        
        protected virtual void GetAccount()
		{
		}
	}
}
