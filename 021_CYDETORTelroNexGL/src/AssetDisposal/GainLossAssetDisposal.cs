/*
 * Works out, for each fixed asset account, the figures for the gain or loss on asset disposal.
 * Create returns the SQL Server subclass. Inquire stores the command, the currency flag and a sort
 * expression in fields. It then calls GetAccount to fill the master table, GenerateMasterTable to
 * compute each account's figures, and GetAssetDisposal to fill the detail table. Finally it
 * relates the two tables by account number. In this class the three hooks do nothing and the sold
 * value is 0, so the subclass supplies the data.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.AssetDisposal
{
	public class GainLossAssetDisposal
	{
		protected DBSetting myDBSetting;
        private bool IsReportBuilder = false;
		protected bool myInLocalCurrency;
		protected DataSet myGLAssetDisposalDataSet;
		protected ArrayList myDebtorCode;
		/// <summary>
		/// Select-list fragment that adds a SortID column to the account query; it is set only for
		/// the AccountNo and AccountDescription options.
		/// </summary>
		protected string mySortIDSQL;
		protected SqlCommand myCmd;
        private AccountBalance accBalance;

        /// <summary>
        /// Table names used to fill the data set; the form helper looks tables up by these same
        /// names.
        /// </summary>
        public const string GLASSETDISPOSAL = "GainLossAssetDisposal";
        public const string ASSETDISPOSAL = "AssetDisposal";

        public DataSet GLAssetDisposalDataSet
        {
            get
            {
                return myGLAssetDisposalDataSet;
            }
        }

		protected GainLossAssetDisposal(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}
		
		public static GainLossAssetDisposal Create(DBSetting dbSetting)
		{
			GainLossAssetDisposal instance = null;
			// Only SQL Server is handled; any other server type goes to
			// ThrowServerTypeNotSupportedException.
			if ((dbSetting.ServerType == DBServerType.SQL_SERVER) )
			{
				instance = new GainLossAssetDisposalSql(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return instance;
		}

		/// <summary>
		/// The order of the calls below matters: GenerateMasterTable reads the table that
		/// GetAccount fills, and the relation needs both tables to exist.
		/// </summary>
		public void Inquire(SqlCommand cmd, bool isReportBuilder, bool inLocalCurrency, DateTime ToDate, AccountOptions SortBy, DBSetting myDBSetting)
		{
			myGLAssetDisposalDataSet = new DataSet();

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
            
            GenerateMasterTable(ToDate);

            GetAssetDisposal();

            DataColumn col1 = myGLAssetDisposalDataSet.Tables[GLASSETDISPOSAL].Columns["AccNo"];
            DataColumn col2 = myGLAssetDisposalDataSet.Tables[ASSETDISPOSAL].Columns["FixedAssetAccNo"];
            // The relation links each disposal row to its account row through FixedAssetAccNo and
            // AccNo.
            myGLAssetDisposalDataSet.Relations.Add("Asset Disposal", col1, col2);

        }

        private void GenerateMasterTable(DateTime ToDate)
        {
            DataTable tbl = this.myGLAssetDisposalDataSet.Tables[GLASSETDISPOSAL];

            // Computed columns are added only when accounts were found; with no rows the loops
            // below do nothing.
            if (tbl.Rows.Count != 0)
            {
                tbl.Columns.Add("BalBF", typeof(decimal));
                tbl.Columns.Add("ThisYearAcquired", typeof(decimal));
                tbl.Columns.Add("Cost", typeof(decimal));
                tbl.Columns.Add("ThisYearAccDepre", typeof(decimal));
                tbl.Columns.Add("BookValue", typeof(decimal));             
                tbl.Columns.Add("Sold", typeof(decimal));
                tbl.Columns.Add("GainLoss", typeof(decimal));
            }

            DRCRBalance drcrBalance;
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            // Both branches do the same arithmetic: the local one uses LocalValue, LocalDR and
            // LocalCR, and the other uses Value, DR and CR.
            if (myInLocalCurrency == true)
            {
                foreach(DataRow row in tbl.Rows)
                {
                    // Worked example: BalBF 10,000, debits of 2,000 from fiscal year start to
                    // ToDate, credits of 3,000, and a depreciation account balance of -4,000,
                    // giving ThisYearAccDepre 4,000. BookValue is then 10,000 + 2,000 - 3,000 -
                    // 4,000 = 5,000. If Sold is 6,000, GainLoss is 6,000 - 5,000 = 1,000.
                    row["BalBF"] = accBalance.GetOpeningBalance(row["AccNo"].ToString()).LocalValue;
                    drcrBalance = accBalance.GetDRCRBalance(row["AccNo"].ToString(), fiscalYear.FiscalYearStartDate, ToDate);
                    row["ThisYearAcquired"] = drcrBalance.LocalDR;
                    row["Cost"] = drcrBalance.LocalCR;
                    row["ThisYearAccDepre"] = -accBalance.GetUpToDateBalance(row["AssetDeprnAccNo"].ToString(), ToDate).LocalValue;
                    row["BookValue"] = Convert.ToDBDecimal(row["BalBF"]) + Convert.ToDBDecimal(row["ThisYearAcquired"]) - Convert.ToDBDecimal(row["Cost"]) - Convert.ToDBDecimal( row["ThisYearAccDepre"]);                   
                    row["Sold"] = GetFixedAssetSoldValue(row["AccNo"].ToString());
                    row["GainLoss"] = Convert.ToDBDecimal(row["Sold"]) - Convert.ToDBDecimal(row["BookValue"]);
                }
            }
            else
            {
                foreach (DataRow row in tbl.Rows)
                {
					row["BalBF"] = accBalance.GetOpeningBalance(row["AccNo"].ToString()).Value;
                    drcrBalance = accBalance.GetDRCRBalance(row["AccNo"].ToString(), fiscalYear.FiscalYearStartDate, ToDate);
                    row["ThisYearAcquired"] = drcrBalance.DR;
                    row["Cost"] = drcrBalance.CR;
                    row["ThisYearAccDepre"] = -accBalance.GetUpToDateBalance(row["AssetDeprnAccNo"].ToString(), ToDate).Value;
                    row["BookValue"] = Convert.ToDBDecimal(row["BalBF"]) + Convert.ToDBDecimal(row["ThisYearAcquired"]) - Convert.ToDBDecimal(row["Cost"]) - Convert.ToDBDecimal( row["ThisYearAccDepre"]);                   
                    row["Sold"] = GetFixedAssetSoldValue(row["AccNo"].ToString());
                    row["GainLoss"] = Convert.ToDBDecimal(row["Sold"]) - Convert.ToDBDecimal(row["BookValue"]);
                }
            }
            // Accepting the changes marks the computed values as the rows' original state rather
            // than pending edits.
            tbl.AcceptChanges();
        }
        
        protected virtual void GetAccount()
		{
		}

        protected virtual decimal GetFixedAssetSoldValue(string AccNo)
        {
            return 0M;
        }

        protected virtual void GetAssetDisposal()
        {

        }
	}
}
