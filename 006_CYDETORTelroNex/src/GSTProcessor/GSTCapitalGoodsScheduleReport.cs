/*
 * Builds the data source for the GST capital goods adjustment schedule report and opens the report
 * designer with it. Report options persist as a per-user setting file, loaded in the constructor
 * and written by SaveReportOption. The schedule dataset, title and interval list are set by the
 * caller. For the report builder, they are loaded from the first capital goods record instead.
 * GetReportDataSource copies the Master and Detail tables, adds a formatted period column, relates
 * the tables and appends an option table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsScheduleReport
    {
        public const string ReportType = "GST Capital Goods Adjustment Schedule";

        DBSetting myDBSetting;
        BasicReportOption myReportOption;
        DataSet myDSGSTCapitalGoodsSchedule;
        string myGSTCapitalGoodsScheduleTitle;
        List<int> myIntervalAdjList;

        public string GSTCapitalGoodsScheduleTitle
        {
            set { myGSTCapitalGoodsScheduleTitle = value; }
        }

        public List<int> IntervalAdjList
        {
            get { return myIntervalAdjList; }
            set { myIntervalAdjList = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataSet DSGSTCapitalGoodsSchedule
        {
            set { myDSGSTCapitalGoodsSchedule = value; }
        }

        public GSTCapitalGoodsScheduleReport(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;

            // When no saved setting is returned, a default option object is used, so ReportOption
            // is never null after construction.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GSTCapitalGoodsScheduleOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GSTCapitalGoodsScheduleOption.setting");
        }

        public object GetReportDesignerDataSource(bool ReportBuilder)
        {
            // For the report builder, sample data from the first capital goods record replaces any
            // dataset set by the caller. If there are no capital goods, the earlier dataset is
            // kept.
            if (ReportBuilder == true)
            {
                GSTCapitalGoodsScheduleCommand cmd = GSTCapitalGoodsScheduleCommand.Create(myDBSetting);
                DataTable tblGSTCapital = cmd.GetGSTCapitalGoods();
                if (tblGSTCapital != null && tblGSTCapital.Rows.Count > 0)
                {
                    string capitalCode = tblGSTCapital.Rows[0]["CapitalCode"].ToString();
                    cmd.LoadData(capitalCode);
                    myDSGSTCapitalGoodsSchedule = cmd.DSGSTCapitalGoodsSchedule;
                    myGSTCapitalGoodsScheduleTitle = cmd.GetGSTCapitalGoodsScheduleTitle();
                    myIntervalAdjList = cmd.IntervalAdjList;
                }
            }

            // Returns null when no dataset was set or loaded.
            if (myDSGSTCapitalGoodsSchedule == null)
            {
                return null;
            }
            return GetReportDataSource();
        }

        /// <summary>
        /// The caller must set the dataset first, because a null dataset throws here. This includes
        /// the path through DesignReport, which skips the null check.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet dataSource = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            // When either table is missing, the data set is returned without schedule tables,
            // relation or default tables.
            if (myDSGSTCapitalGoodsSchedule.Tables.Contains("Master") && myDSGSTCapitalGoodsSchedule.Tables.Contains("Detail"))
            {
                // Copies are used so that adding columns and renaming tables leaves the caller's
                // dataset unchanged.
                DataTable tblMaster = myDSGSTCapitalGoodsSchedule.Tables["Master"].Copy();
                DataTable tblDetail = myDSGSTCapitalGoodsSchedule.Tables["Detail"].Copy();

                if (!tblMaster.Columns.Contains("TaxablePeriod"))
                {
                    tblMaster.Columns.Add("TaxablePeriod", typeof(string));
                }
                DataRow[] rows = tblMaster.Select("", "", DataViewRowState.CurrentRows);
                foreach (DataRow masterRow in rows)
                {
                    // The month names follow the current culture's MMM format, giving for example
                    // "Jan 2024 - Dec 2024".
                    masterRow["TaxablePeriod"] = string.Format("{0} - {1}",
                            CYDETOR.Data.Convert.ToDateTime(masterRow["FromDate"]).ToString("MMM yyyy"),
                            CYDETOR.Data.Convert.ToDateTime(masterRow["ToDate"]).ToString("MMM yyyy"));
                }
                // AcceptChanges keeps the added period values from marking the copied rows as
                // modified.
                tblMaster.AcceptChanges();

                tblMaster.TableName = "Master";
                dataSource.Tables.Add(tblMaster);
                tblDetail.TableName = "Detail";
                dataSource.Tables.Add(tblDetail);
                // The tables are related on the DocKey and Interval pair. Because constraints are
                // off, master rows do not have to be unique and detail rows without a master are
                // allowed.
                DataRelation relDocument = new DataRelation("MasterDetailRelation",
                    new DataColumn[] {tblMaster.Columns["DocKey"], tblMaster.Columns["Interval"]}, 
                    new DataColumn[] { tblDetail.Columns["DocKey"], tblDetail.Columns["Interval"] }, false);
                dataSource.Relations.Add(relDocument);

                dataSource.Tables.Add(ReportOptions());

                dataSource.AddDefaultTables();
            }

            return dataSource;
        }

        /// <summary>
        /// Returns a single-row table named Report Option that holds only the current title, which
        /// may be null.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable tblOption = new DataTable();
            tblOption.TableName = "Report Option";
            DataRow rowOption = tblOption.NewRow();
            rowOption.BeginEdit();

            tblOption.Columns.Add("GSTCapitalGoodsScheduleTitle", typeof(string));
            rowOption["GSTCapitalGoodsScheduleTitle"] = myGSTCapitalGoodsScheduleTitle;
            rowOption.EndEdit();
            tblOption.Rows.Add(rowOption);

            return tblOption;
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
