/*
 * Runs the member listing report. Create picks the server-specific subclass, and the constructor
 * loads the criteria and print options from settings files, falling back to defaults.
 * InquiryMember fills myDsResult with a "Master" table of members. GetReportDataSource then wraps
 * a copy of that table with a sort key and an options table for ReportTool to design, preview or
 * print. An inquiry must run before GetReportDataSource, because that method reads
 * myDsResult.Tables["Master"] directly. SaveSetting and SaveReportOption write the shared criteria
 * and options back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing
{
    public class MemberListingReportCommand
    {
        /// <summary>
        /// The same report type name goes to ReportTool for design, preview and print.
        /// </summary>
        public const string ListingStyleReportType = "Member Listing";

        private BasicReportOption myReportOption;

        protected DBSetting myDBSetting;
        protected MemberListingReportCriteria myCriteria;
        protected DataSet myDsResult;

        public DataSet DataSetResult
        {
            get { return myDsResult; }
        }

        public MemberListingReportCriteria Criteria
        {
            get { return myCriteria; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// Protected, so callers get instances through Create. Load failures are swallowed and a
        /// null result is replaced with defaults. Criteria are loaded per database setting; print
        /// options are loaded as a user setting.
        /// </summary>
        protected MemberListingReportCommand(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (MemberListingReportCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "MemberReportCriteria.setting");
            }
            catch { }

            if (myCriteria == null)
            {
                myCriteria = new MemberListingReportCriteria();
            }

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("MemberReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only the SQL2000 server type is supported. Any other type throws ArgumentException with
        /// a localized message.
        /// </summary>
        public static MemberListingReportCommand Create(DBSetting dbSetting)
        {
            MemberListingReportCommand rpt;

            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                rpt = new MemberReportSQL(dbSetting);
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }

            return rpt;
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "MemberReportOption.setting");
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "MemberReportCriteria.setting");
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ListingStyleReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Builds a fresh command and hands it this command's criteria object, so the query uses
        /// the current, possibly unsaved, choices instead of the ones the new command loaded. Only
        /// the resulting DataSet is kept.
        /// </summary>
        public void InquireReportBuilder()
        {
            MemberListingReportCommand rpt = MemberListingReportCommand.Create(myDBSetting);
            rpt.myCriteria = myCriteria;
            rpt.InquiryMember();
            myDsResult = rpt.DataSetResult;
        }

        /// <summary>
        /// The report passed in the print event arguments becomes the default, and the criteria
        /// summary goes into the ReportInfo.
        /// </summary>
        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(MemberListingStringId.PreviewMemberListingReport),
                "GM_MEMBER_REPORT_PREVIEW",
                "GM_MEMBER_REPORT_EXPORT",
                myCriteria.ReadableText);
            
            ReportTool.PreviewReport(ListingStyleReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, reportInfo);
        }

        public void PrintReport()
        {
            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(MemberListingStringId.PrintMemberListingReport),
                "GM_MEMBER_REPORT_PRINT",
                "GM_MEMBER_REPORT_EXPORT",
                myCriteria.ReadableText);
            
            ReportTool.PrintReport(ListingStyleReportType, GetReportDataSource(), myDBSetting, true, myReportOption, reportInfo);
        }

        /// <summary>
        /// Copies the Master table, so the SortID column added below does not change myDsResult.
        /// SetSortID must run after the table is added, because it looks the table up by name.
        /// </summary>
        public object GetReportDataSource()
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Member", "Master");
            dsReport.Tables.Add(myDsResult.Tables["Master"].Copy());
            dsReport.Tables[0].TableName = "Master";
            SetSortID(dsReport);
            dsReport.Tables.Add(GenerateReportOptions());
            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Builds a one-row table holding the sort order, the readable criteria and a "Yes"/"No"
        /// flag for showing criteria.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dtOpt = new DataTable("Report Option");
            dtOpt.Columns.Add("SortBy", typeof(string));
            dtOpt.Columns.Add("Criteria", typeof(string));
            dtOpt.Columns.Add("ShowCriteria", typeof(string));

            DataRow dr = dtOpt.NewRow();
            dr["Criteria"] = myCriteria.ReadableText;
            dr["SortBy"] = myCriteria.SortBy;
            dr["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";

            dtOpt.Rows.Add(dr);

            return dtOpt;
        }

        /// <summary>
        /// Any sort other than MemberNo uses Name. For example, a row with MemberNo "M01" and Name
        /// "Ann" gets SortID "M01" under MemberNo sorting, and "Ann" otherwise.
        /// </summary>
        private void SetSortID(DocumentReportDataSet dsReport)
        {
            dsReport.Tables["Master"].Columns.Add("SortID", typeof(string));
            foreach (DataRow row in dsReport.Tables["Master"].Rows)
            {
                if (myCriteria.SortBy == MemberSorting.MemberNo)
                {
                    row["SortID"] = row["MemberNo"];
                }
                else
                {
                    row["SortID"] = row["Name"];
                }
            }
        }

        /// <summary>
        /// The base class leaves the result unset; MemberReportSQL supplies the query.
        /// </summary>
        public virtual void InquiryMember()
        { 
        }


    }

    /// <summary>
    /// SQL Server version of the inquiry, chosen by Create for the SQL2000 server type.
    /// </summary>
    public class MemberReportSQL : MemberListingReportCommand
    {
        public MemberReportSQL(DBSetting dbSetting) : base(dbSetting)
        {
        }

        /// <summary>
        /// Selects every Member column inside a transaction. Six filters are combined by
        /// SearchCriteria on the same command, so their parameters share one SqlCommand. The DOB
        /// filter is built on its own and joined on afterwards.
        /// </summary>
        public override void InquiryMember()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            string sql = 
                "SELECT * FROM Member";
            myDsResult = new DataSet();

            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myCriteria.DebtorFilter);
            criteria.AddFilter(myCriteria.MemberFilter);
            criteria.AddFilter(myCriteria.MemberTypeFilter);
            criteria.AddFilter(myCriteria.RaceFilter);
            criteria.AddFilter(myCriteria.AreaCodeFilter);
            criteria.AddFilter(myCriteria.ExpiryDateFilter);

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                string whereSQL = criteria.BuildSQL(cmd);
                string whereSQL2 = myCriteria.DOBFilter.BuildSQL(cmd);

                // For example, filter text "A" and DOB text "B" give " Where A And B". Only DOB
                // text gives " Where B", and with neither the query has no WHERE clause.
                if (whereSQL.Length > 0)
                    whereSQL = " Where " + whereSQL;

                if (whereSQL2.Length > 0)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL2 = " And " + whereSQL2;
                    }
                    else
                    { whereSQL2 = " Where " + whereSQL2; }
                }

                sql += whereSQL;
                sql += whereSQL2;

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fills a table named "Master", the name GetReportDataSource expects.
                da.Fill(myDsResult, "Master");


                dbSetting.Commit();
            }
            catch (SqlException SQLExp)
            {
                DataError.HandleSqlException(SQLExp);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
    }
}
