/*
 * Supplies sample data and print formatting for the bank slip report, and maintains the account
 * type table. The bank slip handler reads the first stored slip and its account description, loads
 * that slip through BankSlipCommand and builds the report data source from it with a criteria set
 * to today. BeforePrint registers date and amount column formats and then initializes the report.
 * The account type maintenance keeps one DataTable that its SQL subclass loads, saves and deletes
 * through the stored DBSetting, which only CreateAccTypeMaint assigns.
 */
#region BankSlipReportTypeHandler

namespace CYDETOR.TelroNex.GL.BankRecon.BankSlipReport
{
    public class ReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            BankSlipCommand command = BankSlipCommand.Create(dbSetting);
            
            // These defaults stay in place when BankSlip has no rows, so LoadData is still called,
            // with a key of -1.
            long dockey = -1;
            string bankAccNo = "";
            string bankDesc = "";
            // The LEFT OUTER JOIN keeps the slip even without a matching GLMast account;
            // Description is then DBNull, and ToString turns it into empty text.
            System.Data.DataRow row = dbSetting.GetFirstDataRow("SELECT TOP 1 b.*, g.Description FROM BankSlip b LEFT OUTER JOIN GLMast g ON g.AccNo=b.BankAccNo");
            if (row != null)
            {
                dockey = CYDETOR.Data.Convert.ToInt64(row["dockey"]);
                bankAccNo = row["BankAccNo"].ToString();
                bankDesc = row["Description"].ToString();
            }

            System.Data.DataSet dataSet = command.LoadData(dockey);
            // Both date arguments are today's date, while the account number and description come
            // from the sampled slip.
            BankSlipCriteria criteria = new BankSlipCriteria(bankAccNo, System.DateTime.Today, System.DateTime.Today, false, "", bankDesc);
            BankSlipReport report = new BankSlipReport(dbSetting, dataSet, criteria);
            return report.GetReportDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires the report to derive from BaseReport; any other XtraReport throws
            // InvalidCastException here.
            CYDETOR.TelroNex.Report.ReportFormatter rptFormatter = new CYDETOR.TelroNex.Report.ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)(report)).DBSetting);
            rptFormatter.AddColumnFormat("DocDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            rptFormatter.AddColumnFormat("PaymentAmt", CYDETOR.TelroNex.Report.FormatStringType.Amount);
            rptFormatter.AddColumnFormat("BankStatementDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            rptFormatter.AddColumnFormat("DocDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            rptFormatter.AddColumnFormat("FromDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            rptFormatter.AddColumnFormat("ToDate", CYDETOR.TelroNex.Report.FormatStringType.Date);
            rptFormatter.InitReport(report);
        }
    }
}

#endregion

#region AccType

namespace CYDETOR.TelroNex.GL.AccType
{
    public class AccTypeMaintenance
    {
        protected CYDETOR.Data.DBSetting myDBSetting = null;
        protected System.Data.DataTable myDataTableAccType = null;

        public System.Data.DataTable DataTableAccType
        {
            get { return myDataTableAccType; }
        }

        public AccTypeMaintenance()
        {
            myDataTableAccType = new System.Data.DataTable();
        }

        public static AccTypeMaintenance CreateAccTypeMaint(CYDETOR.Data.DBSetting dbSetting)
        {
            AccTypeMaintenance instance = null;
            // Only the SQL server type produces an instance; for any other type the throw helper
            // is called, and null would be returned if it came back.
            if (dbSetting.ServerType == global::CYDETOR.Data.DBServerType.SQL)
            {
                instance = (AccTypeMaintenance)new AccTypeMaintenanceSQL();
                instance.myDBSetting = dbSetting;
            }
            else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return instance;
        }

        public virtual void Load()
        {
        }

        public virtual void Save()
        {
        }

        public virtual void Delete(string code)
        {
        }

        public void CancelChanges()
        {
            // RejectChanges discards unsaved edits, added rows and deletions, returning the table
            // to its last accepted state.
            myDataTableAccType.RejectChanges();
        }

        public class AccTypeMaintenanceSQL : AccTypeMaintenance
        {
            public override void Load()
            {
                // The table is emptied first so that rows from an earlier load are removed before
                // the new ones are read.
                myDataTableAccType.Clear();
                myDBSetting.LoadDataTable(myDataTableAccType, "SELECT * FROM AccType", false);
            }

            public override void Save()
            {
                myDBSetting.SimpleSaveDataTable(myDataTableAccType, "SELECT * FROM AccType");
            }

            public override void Delete(string code)
            {
                // AccGroup rows for the code are deleted before the AccType row, inside one
                // transaction; if either statement throws, Commit is skipped.
                using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    dbSetting.ExecuteNonQuery("DELETE FROM AccGroup WHERE AccType=?", code);
                    dbSetting.ExecuteNonQuery("DELETE FROM AccType WHERE AccType=?", code);
                    
                    dbSetting.Commit();
                }
            }
        }
    }
}

#endregion
