/*
 * Builds a monthly analysis of taxable amounts and tax per tax type and rate over the criteria's
 * date range, for use in a report. Inquire drives the work. It builds SQL fragments and parameters
 * from the criteria. The SQL subclass then loads active tax types into the master table and
 * monthly sums from tax transactions into the TotalTax table. Those monthly rows are pivoted into
 * one TaxAnalysis row per tax type and rate, with one column pair per month, and the month labels
 * in myDateRange are shared by the pivot and by ReportOptions. The report data source copies
 * tables that only Inquire creates.
 */
using System;
using System.Collections;
using System.Text;
using System.Data.SqlClient;

using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using System.Drawing.Printing;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount
{
    public class GSTTaxableAmountAnalysis
    {
        public const string ReportType = "Monthly GST Taxable Amount Analysis";

        protected DBSetting myDBSetting;
        protected DataSet myGSTTaxableAmtAnalysisDataSet;
        protected GSTTaxableAmountAnalysisCriteria myCriteria;
        /// <summary>
        /// Month labels in MMM-yyyy form, filled by FormatSubTable. The label at position i becomes
        /// the columns Month{i+1} and TaxMonth{i+1}.
        /// </summary>
        protected System.Collections.ArrayList myDateRange;
        private BasicReportOption myReportOption;
        /// <summary>
        /// WHERE fragment and parameters for the tax type query, built from both filters.
        /// myTotalTaxParametersSQL and myTotalTaxParameters hold the fragment from the tax type
        /// filter alone, plus the date parameters, for the transaction query.
        /// </summary>
        protected string myParameterSQL;
        protected SqlParameter[] myParameters;
        protected string myTotalTaxParameterSQL;
        protected SqlParameter[] myTotalTaxParameters;
        protected string myTotalTaxParametersSQL;

        public const string GSTTaxableAmtAnalysis_TableName = "GSTTaxableAmountAnalysis";
        public const string TotalTax_TableName = "TotalTax";
        public const string TaxAnalysis_TableName = "TaxAnalysis";
        public const string MonthColumnName = "Month";
        
        public DataSet GSTTaxableAmtAnalysisDataSet
        {
            get { return myGSTTaxableAmtAnalysisDataSet; }
        }

        public DataTable GSTTaxableAmtAnalysisTable
        {
            get { return myGSTTaxableAmtAnalysisDataSet == null ? null : myGSTTaxableAmtAnalysisDataSet.Tables[GSTTaxableAmtAnalysis_TableName]; }
        }

        public GSTTaxableAmountAnalysisCriteria Criteria
        {
            get { return myCriteria; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>
        /// Saved criteria and report options are used when they load; any load error is ignored and
        /// defaults are created instead. DBSetting is assigned again on loaded criteria because it
        /// is not stored with them.
        /// </summary>
        internal GSTTaxableAmountAnalysis(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try { myCriteria = (GSTTaxableAmountAnalysisCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "GSTTaxableAmountAnalysisCriteria.setting"); }
            catch (Exception) { }
            if (myCriteria == null)
                myCriteria = new GSTTaxableAmountAnalysisCriteria(dbSetting);
            else
                myCriteria.DBSetting = dbSetting;

            try { myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GSTTaxableAmountAnalysisReportOption.setting"); }
            catch (Exception) { }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only SQL Server settings get an implementation; any other server type is passed to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static GSTTaxableAmountAnalysis Create(DBSetting dbSetting)
        {
            GSTTaxableAmountAnalysis result = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new GSTTaxableAmountAnalysisSQL(dbSetting);
                    break;
                default: dbSetting.ThrowServerTypeNotSupportedException(); break;
            }
            return result;
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "GSTTaxableAmountAnalysisCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GSTTaxableAmountAnalysisReportOption.setting");
        }

        /// <summary>
        /// Each call starts a fresh data set, so tables and relations from an earlier run are
        /// dropped. The steps must keep this order: the queries need the prepared parameters, and
        /// the pivot reads TotalTax only after rows without a matching tax type are removed.
        /// </summary>
        public void Inquire()
        {
            myGSTTaxableAmtAnalysisDataSet = new DataSet(GSTTaxableAmtAnalysis_TableName);
            PrepareParameters();
            QueryGSTTaxableAmountAnalysis();

            // The tax type query also applies the IRAS tax code filter and the active flag, so
            // transaction sums may name tax types the master table lacks. Those rows are marked
            // deleted here so that every pivot row has a parent when the relation below is added.
            foreach (DataRow dr in myGSTTaxableAmtAnalysisDataSet.Tables[TotalTax_TableName].Rows)
            {
                DataRow[] temp = myGSTTaxableAmtAnalysisDataSet.Tables[GSTTaxableAmtAnalysis_TableName].Select("TaxType='" + StringHelper.ToSingleQuoteString(dr["TaxType"].ToString()) + "'");
                if (temp.Length == 0 || temp == null)
                {
                    dr.Delete();
                }
            }

            FormatSubTable(myCriteria.FromDate, myCriteria.ToDate);

            DataColumn parentCol = myGSTTaxableAmtAnalysisDataSet.Tables[GSTTaxableAmtAnalysis_TableName].Columns["TaxType"];
            DataColumn childCol = myGSTTaxableAmtAnalysisDataSet.Tables[TaxAnalysis_TableName].Columns["TaxType"];

            string strRelationName = "Details";
            // Adding the relation this way also creates a unique constraint on the master TaxType
            // and a foreign key on the pivot rows. It throws if any pivot row's TaxType has no
            // master row, or if the master holds a TaxType twice.
            myGSTTaxableAmtAnalysisDataSet.Relations.Add(strRelationName, parentCol, childCol);

            myGSTTaxableAmtAnalysisDataSet.Tables[GSTTaxableAmtAnalysis_TableName].AcceptChanges();
        }

        protected virtual void QueryGSTTaxableAmountAnalysis()
        {
            QueryTaxCode();
            QueryTotalTax();
        }

        /// <summary>
        /// Two filter sets are built in turn with the same list. The first array is copied before
        /// Clear, so it keeps only the filter parameters of the tax type query. The second holds
        /// the two date parameters followed by the tax type filter parameters.
        /// </summary>
        private void PrepareParameters()
        {
            List<SqlParameter> myParametersList = new List<SqlParameter>();

            SearchCriteria sc = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            sc.AddFilter(myCriteria.IRASTaxCodeFilter);
            sc.AddFilter(myCriteria.TaxTypeFilter);

            myParameterSQL = sc.BuildSQL(myParametersList);
            myParameters = myParametersList.ToArray();

            myParametersList.Clear();
            myParametersList.Add(new SqlParameter("@FromTaxDate", myCriteria.FromDate));
            myParametersList.Add(new SqlParameter("@ToTaxDate", myCriteria.ToDate));

            sc = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            sc.AddFilter(myCriteria.TaxTypeFilter);

            myTotalTaxParametersSQL = sc.BuildSQL(myParametersList);
            myTotalTaxParameters = myParametersList.ToArray();
        }

        /// <summary>
        /// Adds the empty TaxAnalysis table, lists the month labels, and hands both to
        /// FormatDetailTable with the TotalTax table as the source.
        /// </summary>
        private void FormatSubTable(DateTime startDate, DateTime endDate)
        {
            myDateRange = new ArrayList();
            DataTable detailTableMySub = new DataTable();
            detailTableMySub.TableName = TaxAnalysis_TableName;
            myGSTTaxableAmtAnalysisDataSet.Tables.Add(detailTableMySub);
            DataTable dtable = myGSTTaxableAmtAnalysisDataSet.Tables[TotalTax_TableName];
            // AcceptChanges removes the rows marked deleted in Inquire, so the pivot loop never
            // reads them.
            dtable.AcceptChanges();

            // Months are counted by comparing yyyyMM values as integers, and the i < 12 term keeps
            // the loop going until at least 12 labels exist. For example, a range covering three
            // months still yields 12 labels starting at the from month, while a range covering 14
            // months yields 14.
            for (int i = 0; Convert.ToInt32(startDate.ToString("yyyyMM")) <= Convert.ToInt32(endDate.ToString("yyyyMM")) || i < 12; startDate = startDate.AddMonths(1), i++)
                myDateRange.Add(startDate.ToString("MMM-yyyy"));

            FormatDetailTable(dtable, detailTableMySub);
        }

        /// <summary>
        /// Pivots the monthly rows of dtblMySubDetail (the TotalTax table) into dtblDetail, one row
        /// per tax type and tax rate. Month cells and both totals default to 0, so months without
        /// transactions show zero.
        /// </summary>
        private void FormatDetailTable(DataTable dtblMySubDetail, DataTable dtblDetail)
        {
            string strTaxType = "";
            string strTaxRate = "";
            string strDate = "";
            DateTime startDateTime;

            DataColumn dcol = new DataColumn();
            dcol.DataType = typeof(string);
            dcol.ColumnName = "TaxType";
            dcol.Caption = "TaxType";
            dtblDetail.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = typeof(string);
            dcol.ColumnName = "TaxRate";
            dcol.Caption = "TaxRate";
            dtblDetail.Columns.Add(dcol);

            for (int i = 0; i < myDateRange.Count; i++)
            {
                dcol = new DataColumn();
                dcol.DataType = typeof(decimal);
                dcol.ColumnName = myDateRange[i].ToString();
                dcol.Caption = myDateRange[i].ToString();
                dcol.DefaultValue = Convert.ToDecimal(0);
                dtblDetail.Columns.Add(dcol);

                dcol = new DataColumn();
                dcol.DataType = typeof(decimal);
                dcol.ColumnName = "Tax" + myDateRange[i].ToString();
                dcol.Caption = "(Tax)" + myDateRange[i].ToString();
                dcol.DefaultValue = Convert.ToDecimal(0);
                dtblDetail.Columns.Add(dcol);
            }

            dcol = new DataColumn();
            dcol.DataType = typeof(decimal);
            dcol.ColumnName = TotalTax_TableName;
            dcol.Caption = TotalTax_TableName;
            dcol.DefaultValue = 0;
            dtblDetail.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = typeof(decimal);
            dcol.ColumnName = "TotalTaxable";
            dcol.Caption = "TotalTaxable";
            dcol.DefaultValue = 0;
            dtblDetail.Columns.Add(dcol);

            foreach (DataRow dr in dtblMySubDetail.Rows)
            {
                // Each source row carries a yyyy-MM month. Adding "-01" makes it parseable, and
                // formatting it as MMM-yyyy gives the same text used as the month column name.
                strDate = dr["Date"] + "-01";
                startDateTime = DateTime.Parse(strDate);
                strDate = startDateTime.ToString("MMM-yyyy");

                // Looks for a pivot row already made for this tax type and rate. TaxRate is a
                // string column here, so the rate is matched by its text.
                DataRow[] dr2 = dtblDetail.Select("TaxType='" + StringHelper.ToSingleQuoteString(dr["TaxType"].ToString()) + "' "
                                                 + "AND TaxRate = '" + StringHelper.ToSingleQuoteString(dr["TaxRate"].ToString()) + "'");

                // A new pivot row is made for the first source row or when no row matches;
                // otherwise the match is updated. strTaxType and strTaxRate only mark whether the
                // first row has been seen. For example, two rows for the same type and rate, with
                // taxable 100 and 50 in different months, give one pivot row holding 100 and 50 in
                // those month columns and 150 in TotalTaxable.
                if ((strTaxType == "" && strTaxRate == "") || (strTaxType != "" && strTaxRate != "" && dr2.Length == 0))
                {
                    strTaxType = dr["TaxType"].ToString();
                    strTaxRate = dr["TaxRate"].ToString();
                    DataRow drow = dtblDetail.NewRow();

                    drow.BeginEdit();
                    drow["TaxType"] = dr["TaxType"];
                    drow["TaxRate"] = dr["TaxRate"];
                    drow[strDate] = Convert.ToDecimal(dr["TotalTaxable"]);
                    drow["Tax" + strDate] = Convert.ToDecimal(dr[TotalTax_TableName]);
                    drow["TotalTaxable"] = Convert.ToDecimal(dr["TotalTaxable"]);
                    drow[TotalTax_TableName] = Convert.ToDecimal(dr[TotalTax_TableName]);
                    drow.EndEdit();

                    dtblDetail.Rows.Add(drow);
                }
                else
                {
                    // Month cells are assigned rather than added, since the query returns one row
                    // per type, rate and month; only the two totals accumulate.
                    dr2[0].BeginEdit();
                    dr2[0][strDate] = dr["TotalTaxable"];
                    dr2[0]["Tax" + strDate] = dr[TotalTax_TableName];
                    dr2[0]["TotalTaxable"] = Convert.ToDecimal(dr2[0]["TotalTaxable"]) + Convert.ToDecimal(dr["TotalTaxable"]);
                    dr2[0][TotalTax_TableName] = Convert.ToDecimal(dr2[0][TotalTax_TableName]) + Convert.ToDecimal(dr[TotalTax_TableName]);
                    dr2[0].EndEdit();
                }
                dtblDetail.AcceptChanges();
            }

            // Calendar column names are replaced by position names (Month1, TaxMonth1 and so on),
            // so a report layout binds to the same columns whatever the date range. The calendar
            // labels reach the report through ReportOptions.
            for (int i = 0; i < myDateRange.Count; i++)
            {
                strDate = myDateRange[i].ToString();
                dtblDetail.Columns[strDate].ColumnName = MonthColumnName + (i + 1);
                dtblDetail.Columns["Tax" + strDate].ColumnName = "TaxMonth" + (i + 1);
            }
        }

        /// <summary>
        /// Overridden by the server-specific subclass to load tax type rows into the master table.
        /// </summary>
        protected virtual void QueryTaxCode()
        {
        }

        /// <summary>
        /// Overridden by the server-specific subclass to load monthly sums per tax type and rate
        /// into the TotalTax table.
        /// </summary>
        protected virtual void QueryTotalTax()
        {
        }

        /// <summary>
        /// Returns a one-row table holding the criteria text, the date range and the show-criteria
        /// flag. It also has one Month column per label, whose default value is the label itself,
        /// so the row carries the heading text for each pivot month column. It reads myDateRange,
        /// which Inquire fills.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblOption = new DataTable("Report Option");
            dtblOption.Columns.Add("FromDate", typeof(DateTime));
            dtblOption.Columns.Add("ToDate", typeof(DateTime));
            dtblOption.Columns.Add("Criteria", typeof(string));
            dtblOption.Columns.Add("ShowCriteria", typeof(string));

            DataColumn myOptColumn = new DataColumn();

            for (int i = 0; i < myDateRange.Count; i++)
            {
                myOptColumn = new DataColumn();
                myOptColumn.DataType = typeof(string);
                myOptColumn.ColumnName = MonthColumnName + (i + 1);
                myOptColumn.Caption = MonthColumnName + (i + 1);
                myOptColumn.DefaultValue = myDateRange[i].ToString();
                dtblOption.Columns.Add(myOptColumn);
            }

            if (myCriteria != null)
            {
                DataRow dr = dtblOption.NewRow();
                dr["Criteria"] = myCriteria.ReadableText;
                dr["FromDate"] = myCriteria.FromDate;
                dr["ToDate"] = myCriteria.ToDate;
                if (myCriteria.IsShowCriteria)
                    dr["ShowCriteria"] = "Yes";
                else
                    dr["ShowCriteria"] = "No";

                dtblOption.Rows.Add(dr);
            }
            else
            {
                DataRow dr = dtblOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "No";
                dtblOption.Rows.Add(dr);
            }
            return dtblOption;
        }
        
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        /// <summary>
        /// Copies the master and pivot tables into a report data set and renames the master to
        /// Master. The relation is added with constraints off, so the copied rows are not checked
        /// against it.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
            ds.Tables.Add(myGSTTaxableAmtAnalysisDataSet.Tables[GSTTaxableAmtAnalysis_TableName].Copy());
            ds.Tables.Add(myGSTTaxableAmtAnalysisDataSet.Tables[TaxAnalysis_TableName].Copy());

            ds.Tables[GSTTaxableAmtAnalysis_TableName].TableName = "Master";

            DataRelation rel = new DataRelation("TaxAnalysisRelation", ds.Tables["Master"].Columns["TaxType"], ds.Tables[TaxAnalysis_TableName].Columns["TaxType"], false);
            ds.Relations.Add(rel);

            ds.Tables.Add(ReportOptions());
            ds.AddDefaultTables();

            return ds;
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }

    internal class GSTTaxableAmountAnalysisSQL : GSTTaxableAmountAnalysis
    {
        internal GSTTaxableAmountAnalysisSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Loads active tax types, narrowed by the tax type and IRAS code filters when these
        /// produce SQL, sorted by IRAS tax code.
        /// </summary>
        protected override void QueryTaxCode()
        {
            StringBuilder strSQL = new StringBuilder(1024);
            strSQL.Append("SELECT TaxType, IRASTaxCode, TaxRate, Description AS TaxTypeDescription, SupplyPurchase FROM TaxType A ");
            strSQL.Append("WHERE IsActive='T' ");
            if (myParameterSQL.Length > 0)
                strSQL.Append(" AND " + myParameterSQL);
            strSQL.Append("ORDER BY IRASTaxCode");
            myDBSetting.LoadDataSet(myGSTTaxableAmtAnalysisDataSet, GSTTaxableAmtAnalysis_TableName, strSQL.ToString(), false, myParameters);
        }

        protected override void QueryTotalTax()
        {
            StringBuilder strSQL = new StringBuilder(1024);
            // Style 121 formats the tax date as yyyy-mm-dd, and CHAR(7) keeps only yyyy-mm, so
            // sums are grouped per calendar month for each tax type and rate. COALESCE turns a
            // null sum into 0.
            strSQL.Append("SELECT A.TaxType, TaxRate, Convert(CHAR(7),A.TaxDate,121) AS Date, ");
            strSQL.Append("COALESCE(SUM(A.LocalTaxableAmt),0) AS TotalTaxable, COALESCE(SUM(A.LocalTax),0) AS TotalTax FROM TaxTrans A ");
            strSQL.Append("WHERE A.TaxDate >= @FromTaxDate AND A.TaxDate <= @ToTaxDate ");
            if (myTotalTaxParametersSQL.Length > 0)
                strSQL.Append(" AND " + myTotalTaxParametersSQL);
            strSQL.Append("GROUP BY A.Taxtype, TaxRate, Convert(CHAR(7),A.TaxDate,121) ");
            strSQL.Append("ORDER BY A.TaxType, Convert(CHAR(7),A.TaxDate,121) ");

            myDBSetting.LoadDataSet(myGSTTaxableAmtAnalysisDataSet, TotalTax_TableName, strSQL.ToString(), false, myTotalTaxParameters);
        }
    }
}
