/*
 * Drives the cash flow forecast form: it restores saved criteria and report options, runs the
 * forecast through CashFlowForecast and builds the data set that the report and the report
 * designer bind to. Inquire has to run before monthly period dates are worked out, because
 * GetNextDate reads the month from the DateEdit that Inquire stores. GetReportDataSource runs a
 * sample inquiry itself when no result exists yet. The report data set pairs a Master and a Detail
 * table, related on Section, with a one-row options table. That table's ToDate and column header
 * dates come from the criteria through CalculateDateByFrequency and GetNextDate.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using DevExpress;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.CashFlowForecast {
	public class CashFlowForecastFormHelper {
        /// <summary>
        /// Report type name passed to the report data set and to the report designer.
        /// </summary>
        public const string ReportType = "Cash Flow Forecast";
		
		protected DBSetting myDBSetting;
		protected CashFlowForecastFormCriteria myCriteria;
		private BasicReportOption myReportOption;

        protected DataTable myCashFlowForecast;
        protected DataTable myMasterTable;

        /// <summary>
        /// Date editor last handed to Inquire. GetNextDate reads its date in the monthly case.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit myFromDate;

        public CashFlowForecastFormCriteria Criteria {
			get { return this.myCriteria; }
			set { this.myCriteria = value; }
		}

		public BasicReportOption ReportOption {
			get { return this.myReportOption; }
		}

        public DataTable CashFlowForecastTable
        {
            get { return this.myCashFlowForecast; }
            set { this.myCashFlowForecast = value; }
        }

        public DataTable MasterTable
        {
            get { return this.myMasterTable; }
            set { this.myMasterTable = value; }
        }

		/// <summary>
		/// Restores the saved criteria and report options. If a load throws or yields null, a new
		/// default object is used, so both fields are non-null after construction.
		/// </summary>
		internal CashFlowForecastFormHelper(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			try {
                myCriteria = (CashFlowForecastFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CashFlowForecastFormCriteria.setting");
			} catch (Exception ) {
			}
			if (myCriteria == null) {
                myCriteria = new CashFlowForecastFormCriteria ();
			}

			try {
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("CashFlowForecastReportOption.setting");
			} catch (Exception ) {
			}
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}

		/// <summary>
		/// Only SQL Server settings produce a helper; any other server type goes through
		/// ThrowServerTypeNotSupportedException.
		/// </summary>
		public static CashFlowForecastFormHelper Create(DBSetting dbSetting) {
			CashFlowForecastFormHelper obj = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				obj = new CashFlowForecastFormHelper(dbSetting);
			} else {
				dbSetting.ThrowServerTypeNotSupportedException ();
			}
			return obj;
		}

        /// <summary>
        /// Runs the forecast with the criteria's frequency, passing columnCount through unchanged,
        /// and keeps the resulting master and detail tables for the report data source.
        /// </summary>
        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, int columnCount) {
            myFromDate = fromDate;
            CashFlowForecast obj = CashFlowForecast.Create(myDBSetting);
            obj.Frequency = myCriteria.FrequencyOption;
            obj.Inquire(myFromDate, columnCount, false);
            myMasterTable = obj.MasterTable;
            myCashFlowForecast = obj.CashFlowForecastTable;
        }

		public void SaveSetting ()  {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CashFlowForecastFormCriteria.setting");
		}

        public void SaveReportOption() {
			PersistenceUtil.SaveUserSetting(myReportOption, "CashFlowForecastReportOption.setting");
		}

        /// <summary>
        /// Builds a one-row table describing the run: the criteria text, the period range, the
        /// frequency label and a start date for each forecast column. ToDate is the day before the
        /// period that would follow the last column. For weekly periods from a Wednesday with five
        /// columns, the next Sunday is 4 days later, adding four weeks gives day 32, and ToDate is
        /// day 31, a Saturday.
        /// </summary>
        public DataTable ReportOptions()
        {
			DataTable table = new DataTable("Report Option");
			table.Columns.Add (new DataColumn("Criteria", typeof(string)));
            table.Columns.Add(new DataColumn("FromDate", typeof(DateTime)));
            table.Columns.Add(new DataColumn("ToDate", typeof(DateTime)));
            table.Columns.Add(new DataColumn("ShowCriteria", typeof(string)));
            table.Columns.Add(new DataColumn("Frequency", typeof(string)));
            table.Columns.Add(new DataColumn("NoOfColumn", typeof(int)));

            // Ten header columns are created, Column0 name to Column9 name; the loop further down
            // fills one per forecast column.
            for (int xx = 0; xx < 10; xx++)
            {
                table.Columns.Add(new DataColumn("Column" + xx + " name", typeof(DateTime)));
            }

			if (Criteria != null){
				string criteria = "";
				
                // Each readable criteria line becomes its own line of the Criteria text.
                foreach (string crit in myCriteria.ReadableTextArray) {
                    criteria += crit + System.Environment.NewLine;
				}
				DataRow row = table.NewRow ();
				row["Criteria"] = criteria;
                row["FromDate"] = Criteria.FromDate;
                row["ToDate"] = this.CalculateDateByFrequency(Criteria.NoOfColumn).AddDays(-1);
				row["NoOfColumn"] = Criteria.NoOfColumn;
                row["ShowCriteria"] = (Criteria.IsShowCriteria) ? "Yes" : "No";
                if (myCriteria.FrequencyOption == Frequency.Daily)
                    row["Frequency"] = "Daily";
                else if (myCriteria.FrequencyOption == Frequency.Weekly)
                    row["Frequency"] = "Weekly";
                else if (myCriteria.FrequencyOption == Frequency.BiWeekly)
                    row["Frequency"] = "Bi-Weekly";
                else if (myCriteria.FrequencyOption == Frequency.Monthly)
                    row["Frequency"] = "Monthly";
                else if (myCriteria.FrequencyOption == Frequency.Quarterly)
                    row["Frequency"] = "Quarterly";
                else if (myCriteria.FrequencyOption == Frequency.Yearly)
                    row["Frequency"] = "Yearly";

				table.Rows.Add(row);

                // Column xx gets the start of period xx, where column 1 starts on GetNextDate and
                // column 0 one period earlier. For weekly periods from a Wednesday, column 0 is
                // the Sunday before it and column 1 the Sunday after.
                for (int xx = 0; xx < Criteria.NoOfColumn; xx++)
                {
                    row["Column" + xx.ToString() + " name"] = CalculateDateByFrequency(xx);
                }
			} else {
				DataRow row = table.NewRow ();
				row["Criteria"] = "Default criteria";
                row["FromDate"] = Criteria.FromDate;
                row["ToDate"] = this.CalculateDateByFrequency(Criteria.NoOfColumn).AddDays(-1);
                row["NoOfColumn"] = Criteria.NoOfColumn;
				row["ShowCriteria"] = "No";
                if (myCriteria.FrequencyOption == Frequency.Daily)
                    row["Frequency"] = "Daily";
                else if (myCriteria.FrequencyOption == Frequency.Weekly)
                    row["Frequency"] = "Weekly";
                else if (myCriteria.FrequencyOption == Frequency.BiWeekly)
                    row["Frequency"] = "Bi-Weekly";
                else if (myCriteria.FrequencyOption == Frequency.Monthly)
                    row["Frequency"] = "Monthly";
                else if (myCriteria.FrequencyOption == Frequency.Quarterly)
                    row["Frequency"] = "Quarterly";
                else if (myCriteria.FrequencyOption == Frequency.Yearly)
                    row["Frequency"] = "Yearly";

				table.Rows.Add(row);
			}
			
			return table;
		}

        public object GetReportDesignerDataSource()
        {
			return GetReportDataSource();
		}

        /// <summary>
        /// Packs copies of the forecast tables into a DocumentReportDataSet, so renaming them to
        /// Master and Detail leaves the helper's own tables untouched.
        /// </summary>
        private object GetReportDataSource()
        {
            // With no inquiry run yet, the criteria are overwritten with today, weekly frequency
            // and five columns, and a sample inquiry is run so the designer has tables to bind to.
            if (myMasterTable == null)
            {
                DevExpress.XtraEditors.DateEdit date = new DevExpress.XtraEditors.DateEdit();
                date.DateTime = DateTime.Today;
                myCriteria.FromDate = DateTime.Today;
                myCriteria.FrequencyOption = Frequency.Weekly;
                myCriteria.NoOfColumn = 5;
                Inquire(date, 5);
            }

            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

            DataTable table = myMasterTable.Copy();
            table.TableName = "Master";
            dataSet.Tables.Add(table);

            table = myCashFlowForecast.Copy();
            table.TableName = "Detail";
            dataSet.Tables.Add(table);

            // Master and Detail rows are linked on Section. The false argument means no
            // constraints are created, so a detail row need not have a matching master row.
            DataRelation rel = new DataRelation("SummaryControlRelation", dataSet.Tables["Master"].Columns["Section"], dataSet.Tables["Detail"].Columns["Section"], false);
            dataSet.Relations.Add(rel);

            dataSet.Tables.Add(ReportOptions());

            dataSet.AddDefaultTables();

            return dataSet;
		}

        public void DesignReport()
        {
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}

        /// <summary>
        /// Returns the start date of period columnNo, counted so that column 1 starts on
        /// GetNextDate and column 0 one period earlier. For monthly periods, column 3 is the first
        /// of the month two months after GetNextDate's month start. A frequency outside the six
        /// tested returns FromDate unchanged.
        /// </summary>
        private DateTime CalculateDateByFrequency(int columnNo)
        {
            if (myCriteria.FrequencyOption == Frequency.Daily)
                return this.GetNextDate().AddDays(columnNo - 1);
            else if (Frequency.Weekly == myCriteria.FrequencyOption)
                return this.GetNextDate().AddDays((columnNo - 1) * 7);
            else if (Frequency.BiWeekly == myCriteria.FrequencyOption)
                return this.GetNextDate().AddDays((columnNo - 1) * 14);
            else if (Frequency.Monthly == myCriteria.FrequencyOption)
                return this.GetNextDate().AddMonths(columnNo - 1);
            else if (Frequency.Quarterly == myCriteria.FrequencyOption)
                return this.GetNextDate().AddMonths((columnNo - 1) * 3);
            else if (Frequency.Yearly == myCriteria.FrequencyOption)
                return this.GetNextDate().AddYears(columnNo - 1);
            return myCriteria.FromDate;
        }

        /// <summary>
        /// Returns the first period boundary after FromDate, by frequency. Daily gives the next
        /// day. Weekly gives the next Sunday: a Wednesday adds 4 days and a Sunday a full 7.
        /// Bi-weekly gives the second Sunday after: a Monday adds 13 and a Sunday 14. Monthly gives
        /// the first of the next month, quarterly the next quarter start and yearly the next 1
        /// January. Any other frequency returns FromDate.
        /// </summary>
        private DateTime GetNextDate()
        {
            if (myCriteria.FrequencyOption == Frequency.Daily)
                return myCriteria.FromDate.AddDays(1);
            else if (Frequency.Weekly == myCriteria.FrequencyOption)
            {
                if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Monday)
                {
                    return myCriteria.FromDate.AddDays(6);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Tuesday)
                {
                    return myCriteria.FromDate.AddDays(5);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Wednesday)
                {
                    return myCriteria.FromDate.AddDays(4);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Thursday)
                {
                    return myCriteria.FromDate.AddDays(3);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Friday)
                {
                    return myCriteria.FromDate.AddDays(2);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    return myCriteria.FromDate.AddDays(1);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    return myCriteria.FromDate.AddDays(7);
                }
            }
            else if (Frequency.BiWeekly == myCriteria.FrequencyOption)
            {
                if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Monday)
                {
                    return myCriteria.FromDate.AddDays(13);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Tuesday)
                {
                    return myCriteria.FromDate.AddDays(12);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Wednesday)
                {
                    return myCriteria.FromDate.AddDays(11);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Thursday)
                {
                    return myCriteria.FromDate.AddDays(10);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Friday)
                {
                    return myCriteria.FromDate.AddDays(9);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    return myCriteria.FromDate.AddDays(8);
                }
                else if (myCriteria.FromDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    return myCriteria.FromDate.AddDays(14);
                }
            }
            else if (Frequency.Monthly == myCriteria.FrequencyOption)
            {
                // The monthly step takes its month from the date editor stored by Inquire rather
                // than from the criteria's FromDate.
                DateTime dt = myFromDate.DateTime.AddMonths(1);
                return new DateTime(dt.Year, dt.Month, 1);
            }
            else if (Frequency.Quarterly == myCriteria.FrequencyOption)
            {
                // Quarters start on 1 January, April, July and October. A date exactly on a
                // quarter start moves to the next one, so 1 April gives 1 July, and any date in
                // the last quarter gives 1 January of the next year.
                if (myCriteria.FromDate < new DateTime(myCriteria.FromDate.Year, 4, 1))
                {
                    return new DateTime(myCriteria.FromDate.Year, 4 , 1);
                }
                else if (myCriteria.FromDate < new DateTime(myCriteria.FromDate.Year, 7, 1))
                {
                    return new DateTime(myCriteria.FromDate.Year, 7, 1);
                }
                else if (myCriteria.FromDate < new DateTime(myCriteria.FromDate.Year, 10, 1))
                {
                    return new DateTime(myCriteria.FromDate.Year, 10, 1);
                }
                else if (myCriteria.FromDate < new DateTime(myCriteria.FromDate.Year + 1, 1, 1))
                {
                    return new DateTime(myCriteria.FromDate.Year + 1, 1, 1);
                }
            }
            else if (Frequency.Yearly == myCriteria.FrequencyOption)
            {
                return new DateTime(myCriteria.FromDate.Year + 1, 1, 1);
            }
            return myCriteria.FromDate;
        }
	}
}
