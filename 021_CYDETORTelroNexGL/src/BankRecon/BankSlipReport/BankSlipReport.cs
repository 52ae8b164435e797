/*
 * Builds the data set behind the bank slip report and keeps the user's report options between
 * sessions. The caller provides the Master and Detail tables and a criteria object.
 * GetReportDataSource copies those tables, links each detail row to the master row and adds a bank
 * description column. It then appends the default tables and a one-row "Report Option" table that
 * echoes the criteria. DesignReport hands that same data set to the report designer.
 */
using System;
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.BankRecon.BankSlipReport
{
    public class BankSlipReport
    {
        /// <summary>
        /// Loaded from the user's "BankSlipOption.setting" file in the constructor, and written
        /// back there only when SaveReportOption is called.
        /// </summary>
        private BasicReportOption myReportOption;
        private DataSet myDsReport;
        private DBSetting myDBSetting;
        private BankSlipCriteria myCriteria;

        public const string ReportType = "Bank Slip Report";

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public BankSlipReport(DBSetting dbSetting, DataSet DataSetReport, BankSlipCriteria criteria)
        {
            myDBSetting = dbSetting;
            myDsReport = DataSetReport;
            myCriteria = criteria;

            // The load returns null when no saved option exists, so a fresh BasicReportOption is
            // created instead.
            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("BankSlipOption.setting");
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();                                
            }
        
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "BankSlipOption.setting");
        }

        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        /// <summary>
        /// Copy duplicates both structure and rows, so the renames, key changes and added column
        /// below never touch the caller's data set.
        /// </summary>
        public object GetReportDataSource()
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Bank Slip", "Master", "Detail");

            #region copy dataset to design report

            ds.Tables.Add(myDsReport.Tables["Master"].Copy());
            ds.Tables[0].TableName = "Master";
            ds.Tables.Add(myDsReport.Tables["Detail"].Copy());
            ds.Tables[1].TableName = "Detail";

            // AcceptChanges marks the copied rows as unchanged before the key stamping below.
            ds.AcceptChanges();

            #endregion

            #region create relationdetail

            // Every detail row is tied to the first master row's DocKey, so one master row is
            // expected. When Detail has rows, Master must have at least one row, or Rows[0] fails.
            foreach (DataRow detailrow in ds.Tables["Detail"].Rows)
            {
                detailrow["BankSlipDocKey"] = ds.Tables["Master"].Rows[0]["DocKey"];
            }

            #endregion

            // The column is added only when the caller's Master table lacks it, and its value is
            // filled only when a master row exists.
            if (!ds.Tables["Master"].Columns.Contains("AccDescription"))
            {
                CreateNewColumn(ds.Tables["Master"], "AccDescription", "Bank Description", "System.String");                
                
                if(ds.Tables["Master"].Rows.Count > 0)
                    ds.Tables["Master"].Rows[0]["AccDescription"] = myCriteria.BankDescription;
            }

            // Passing false for createConstraints adds the relation without creating unique or
            // foreign key constraints on the two columns.
            DataRelation dtblrelationTable = new DataRelation("masterDetailRelation", ds.Tables["Master"].Columns["DocKey"], ds.Tables["Detail"].Columns["BankSlipDocKey"], false);
            ds.Relations.Add(dtblrelationTable);

            ds.AddDefaultTables();

            ds.Tables.Add(ReportOptions());

            return ds;
        }

        /// <summary>
        /// Returns one row holding the selection criteria so the report can print them. For
        /// example, IsIncludeOthersBSlip true is shown as "Yes" and false as "No".
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable dtblSelected = new DataTable();
            dtblSelected.TableName = "Report Option";

            CreateNewColumn(dtblSelected, "FromDate", "From Date", "System.DateTime");
            CreateNewColumn(dtblSelected, "ToDate", "To Date", "System.DateTime");
            CreateNewColumn(dtblSelected, "ChequeNo", "Cheque No", "System.String");
            CreateNewColumn(dtblSelected, "IncludeOtherTrans", "Include other bank slip", "System.String");


            DataRow dtblRowSelectedTable = dtblSelected.NewRow();
            dtblRowSelectedTable.BeginEdit();
            dtblRowSelectedTable["FromDate"] = myCriteria.FromDate;
            dtblRowSelectedTable["ToDate"] = myCriteria.ToDate;
            dtblRowSelectedTable["ChequeNo"] = myCriteria.ChequeNo;
            dtblRowSelectedTable["IncludeOtherTrans"] = System.Convert.ToBoolean(myCriteria.IsIncludeOthersBSlip) ? "Yes" : "No";

            dtblRowSelectedTable.EndEdit();
            dtblSelected.Rows.Add(dtblRowSelectedTable);

            return dtblSelected;
        }

        /// <summary>
        /// ColumnType must be a full type name such as "System.String", because Type.GetType
        /// resolves it. The caption supplies the column's display text.
        /// </summary>
        private void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn dtblColumnSeledtedInfo = new DataColumn();
            dtblColumnSeledtedInfo.DataType = System.Type.GetType(ColumnType);
            dtblColumnSeledtedInfo.ColumnName = ColumnName;
            dtblColumnSeledtedInfo.Caption = ColumnCaption;
            dtblSelected.Columns.Add(dtblColumnSeledtedInfo);
        }


    }
}
