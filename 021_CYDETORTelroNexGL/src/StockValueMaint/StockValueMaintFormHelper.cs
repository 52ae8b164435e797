/*
 * Builds the data behind a stock value maintenance report and opens the report designer for it.
 * The caller either pushes the balance table, month labels, monthly totals and title text in
 * through write-only properties, or asks for designer data, which loads the current fiscal year's
 * balances itself. GetReportDataSource then packs a copy of the balance table as "Master" together
 * with a one-row "Report Option" table into a report dataset. Report options are loaded from a
 * per-user settings file when the helper is built and written back only when SaveReportOption is
 * called.
 */
using System;
using System.Data;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.StockValueMaint
{
	public class StockValueMaintFormHelper
	{   
        public const String ReportType = "Stock Value Maintenance";

        /// <summary>
        /// Connection settings passed to both the data loader and the report dataset.
        /// </summary>
        private DBSetting myDBSetting;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Balance rows that become the report's Master table; while null,
        /// GetReportDesignerDataSource returns null.
        /// </summary>
        private DataTable myDtblStockPBalance;
        private String[] myLabelMonthArr;
        private Decimal[] myTotalAmtArr;
        private string myFiscalYearTitle;
        private string myDeptNo;
        private string myProjNo;
        private string myProjDesc;
        private string myDeptDesc;

        public string FiscalYearTitle
        {
            set { myFiscalYearTitle = value; }
        }

        public string DeptNo
        {
            set { myDeptNo = value; }
        }

        public string ProjNo
        {
            set { myProjNo = value; }
        }

        public string ProjDesc
        {
            set { myProjDesc = value; }
        }

        public string DeptDesc
        {
            set { myDeptDesc = value; }
        }
        
        public BasicReportOption ReportOption
		{   
			get
            {   return myReportOption;
            }
		}

        public DataTable DtblStockPBalance
        {
            set
            {
                myDtblStockPBalance = value;
            }
        }

        public string[] LabelMonth
        {
            set
            {
                myLabelMonthArr = value;
            }
        }

        public decimal [] TotalAmtArr
        {
            set
            {
                myTotalAmtArr = value;
            }
        }

		public StockValueMaintFormHelper(DBSetting pDBSetting)
        {
			myDBSetting = pDBSetting;

            // A missing or unreadable setting comes back as null, so defaults are created.
            // SaveReportOption writes to the same file name.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockValueMaintNewOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }
        
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "StockValueMaintNewOption.setting");
        }

        public Object GetReportDesignerDataSource(bool ReportBuilder)
        {
            // With the flag set, fields are refilled from the database, replacing anything set
            // through the properties.
            if (ReportBuilder)
            {
                StockValueMaint stockValMaint = StockValueMaint.Create(myDBSetting);
                DataTable dt = stockValMaint.GetFiscalYear(true);
                if (dt != null)
                {
                    Period periodStart = new Period(CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["FromDate"]));
                    Period periodEnd = new Period(CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["ToDate"]));

                    // Counts both end periods, so period numbers 1 and 12 give 12 months, and
                    // arrays and data are sized to match.
                    int NoOfMonth = periodEnd.PeriodNo - periodStart.PeriodNo + 1;
                    myLabelMonthArr = new String[NoOfMonth];
                    myTotalAmtArr = new decimal[NoOfMonth];
                    myDtblStockPBalance = stockValMaint.LoadData(NoOfMonth, periodStart, periodEnd, true);
                    // The "MMM yyyy" format gives an abbreviated month name and a four-digit year
                    // for each end of the year.
                    myFiscalYearTitle = "Fiscal From " + CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["FromDate"]).ToString("MMM yyyy") +
                        " To " + CYDETOR.Data.Convert.ToDateTime(dt.Rows[0]["ToDate"]).ToString("MMM yyyy");

                    for (int n = 0; n < NoOfMonth; n++)
                    {
                        myLabelMonthArr[n] = (periodStart.Date).ToString("MMM yyyy");                        
                    }
                    
                }
            }

            // Without the flag, this depends on the caller having set DtblStockPBalance.
            if (myDtblStockPBalance == null)
            {
                return null;
            }
            else
            {
                return GetReportDataSource();
            }
        }
        
        private object GetReportDataSource()
        {
            DocumentReportDataSet rptDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

            // A copy is renamed and added, leaving the caller's table untouched and free of this
            // dataset, since a DataTable can belong to only one DataSet.
            DataTable dtbl = myDtblStockPBalance.Copy();
            dtbl.TableName = "Master";

            rptDataSet.Tables.Add(dtbl);
            
            /*Add Report Option*/
            rptDataSet.Tables.Add(ReportOptions());

            rptDataSet.AddDefaultTables();
            return rptDataSet;
        }

        /// <summary>
        /// Needs both arrays set first. Otherwise Length is read on null.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable rptOption = new DataTable();
            rptOption.TableName = "Report Option";
            DataRow rptData = rptOption.NewRow();
            rptData.BeginEdit();
            rptOption.Columns.Add("FiscalYearTitle", Type.GetType("System.String"));
            rptOption.Columns.Add("NoOfMonth", Type.GetType("System.String"));

            // Column names are one-based, so 12 labels give LabelMonth1 to LabelMonth12 taken from
            // indexes 0 to 11.
            for (int n = 1; n <= myLabelMonthArr.Length; n++)
            {
                rptOption.Columns.Add("LabelMonth" + n, Type.GetType("System.String"));
                rptData["LabelMonth" + n] = myLabelMonthArr[n - 1];
            }

            // The totals array is walked on its own, so its length sets the TotalAmtMonth column
            // count apart from the label count.
            for (int n = 1; n <= myTotalAmtArr.Length; n++)
            {
                rptOption.Columns.Add("TotalAmtMonth" + n, Type.GetType("System.Decimal"));
                rptData["TotalAmtMonth" + n] = myTotalAmtArr[n-1];

            }
            
            rptData["FiscalYearTitle"] = myFiscalYearTitle;
            // The month count comes from the labels, not the totals.
            rptData["NoOfMonth"] = myLabelMonthArr.Length;
            rptData.EndEdit();
            rptOption.Rows.Add(rptData);
            return rptOption;
        }

        public void DesignReport()
        {
            // Calls GetReportDataSource directly, so the balance table must already be set or Copy
            // fails on null.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
	}
}
