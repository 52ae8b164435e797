/*
 * Builds the data source for the bank reconciliation report: a DocumentReportDataSet with Master
 * rows keyed by AccNo and a Detail table holding only the transactions left unticked. The
 * parameterless GetReportDesignerDataSource loads the latest reconciliation from the database and
 * derives the three balances. The other entry points take the balances from the caller and use the
 * dataset given to the constructor. GetReportDataSource copies the source tables, SummarizeTable
 * reshapes Master and Detail, and the results are joined by relations for the report engine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using System.IO;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.BankRecon
{
    public class BankReconciliationReport
    {
        public const string ReportType = "Bank Reconciliation";

        private DBSetting myDBSetting;
        private DataSet myDsBankRecon;
        private DocumentReportDataSet dsReport;
        /// <summary>
        /// Loaded from the per-user file "BankReconOption.setting" in the constructor and written
        /// back only by SaveReportOption.
        /// </summary>
        private BasicReportOption myReportOption;

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        /// <summary>
        /// A null dsBankRecon leaves myDsBankRecon unset, so it must be filled by the parameterless
        /// GetReportDesignerDataSource before GetReportDataSource can copy its tables.
        /// </summary>
        public BankReconciliationReport(DBSetting dbSetting, DataSet dsBankRecon)
        {
            this.myDBSetting = dbSetting;

            if (dsBankRecon != null)
            {
                this.myDsBankRecon = dsBankRecon;
            }

			// If no saved setting comes back, a default BasicReportOption is used, so ReportOption
			// is not null after construction.
			this.myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("BankReconOption.setting");
			if (this.myReportOption == null)
			{
				this.myReportOption = new BasicReportOption();
			}
        }

        public void SaveReportOption() {
			CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(this.myReportOption, "BankReconOption.setting");
        }

        public object GetReportDesignerDataSource(decimal bankAccountBalance, decimal bankStatementBalance, decimal actualBalance)
        {
            return GetReportDataSource(bankAccountBalance, bankStatementBalance, actualBalance);
        }

        /// <summary>
        /// Uses the single row from InquiryTop1BankRecon. When no row exists, all three balances
        /// stay 0 and the report dataset is built with a null account and the current time.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            decimal tempAccountBalance = 0, tempBankStatementBalance = 0, tempActualBalance = 0;
            BankReconCommand bkReconCmd = BankReconCommand.Create(myDBSetting);
            
            DataTable bkReconTable = bkReconCmd.InquiryTop1BankRecon();
            AccountBalance accBalance = AccountBalance.Create(myDBSetting);

            if (bkReconTable.Rows.Count != 0)
            {
                Money tempMoney = accBalance.GetUpToDateBalance(bkReconTable.Rows[0]["AccNo"].ToString(), Convert.ToDateTime(bkReconTable.Rows[0]["BankStatementDate"]));
                tempAccountBalance = tempMoney.Value;
                // The statement balance is derived, not read: the up-to-date book balance minus
                // InquireBankBalanceAmt for the same account and statement date, e.g. 10,000 -
                // 1,500 = 8,500.
                tempBankStatementBalance = tempMoney.Value - bkReconCmd.InquireBankBalanceAmt(bkReconTable.Rows[0]["AccNo"].ToString(), Convert.ToDateTime(bkReconTable.Rows[0]["BankStatementDate"]));
                tempActualBalance = Convert.ToDecimal(bkReconTable.Rows[0]["ActualBankStatementBalance"]);
                myDsBankRecon = bkReconCmd.BankReconReportBuilder(bkReconTable.Rows[0]["AccNo"].ToString(), Convert.ToDateTime(bkReconTable.Rows[0]["BankStatementDate"]));
            }
            else
            {
                myDsBankRecon = bkReconCmd.BankReconReportBuilder(null, DateTime.Now);
            }

            return GetReportDataSource(tempAccountBalance, tempBankStatementBalance, tempActualBalance);
        }
        
        /// <summary>
        /// Works on copies of the four source tables, so myDsBankRecon is left unchanged and each
        /// call starts from fresh tables, which lets the new columns be added again without
        /// clashing.
        /// </summary>
        private object GetReportDataSource(decimal AccountBalance, decimal BankStatementBalance, decimal ActualBalance)
        {
            dsReport = new DocumentReportDataSet(this.myDBSetting, ReportType, "Master", "Detail");
            dsReport.Tables.Add(myDsBankRecon.Tables["BankRecon"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["Master"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["Detail"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["SubDetail"].Copy());

            DataTable dt = new DataTable();
            // SummarizeTable edits Master and Detail in place, removes BankRecon and returns the
            // filtered rows as a new FinalDetail table.
            dt = SummarizeTable(dsReport, AccountBalance, BankStatementBalance, ActualBalance);
            dsReport.Tables.Add(dt);
                        
            // The old Detail table must be removed before FinalDetail is renamed, since a DataSet
            // cannot hold two tables with the same name.
            dsReport.Tables.Remove("Detail");
            dsReport.AcceptChanges();
            dsReport.Tables["FinalDetail"].TableName = "Detail";

            foreach (DataRow dr in dsReport.Tables["Detail"].Rows)
            {
                // Rows with a blank AccNo take the first Master row's AccNo, so they join to that
                // master through BankReconRelation.
                if (dr["AccNo"].ToString().Trim().Length == 0)
                {
                    dr["AccNo"] = dsReport.Tables["Master"].Rows[0]["AccNo"].ToString();
                }
            }

            // Both relations are created without constraints, so child rows with no matching
            // parent key raise no error.
            DataRelation DtlRelation = new DataRelation("BankReconRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["Detail"].Columns["AccNo"], false);
            dsReport.Relations.Add(DtlRelation);
            DataRelation SubDtlRelation = new DataRelation("BankSlipRelation", dsReport.Tables["Detail"].Columns["BankSlipDocKey"], dsReport.Tables["SubDetail"].Columns["BankSlipDocKey"], false);
            dsReport.Relations.Add(SubDtlRelation);

            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Order matters here. BankRecon is read for the statement date before it is removed, and
        /// the Detail columns are dropped and BankReconType is added before Clone, so FinalDetail
        /// gets the reduced schema.
        /// </summary>
        private DataTable SummarizeTable(DataSet dsReport, decimal AccountBalance, decimal BankStatementBalance, decimal ActualBalance)
        {
            DataTable master = dsReport.Tables["Master"];
            DataTable bkRecon = dsReport.Tables["BankRecon"];
            DataTable detail = dsReport.Tables["Detail"];

            CreateNewColumn(master, "BankAccBalance", "System.Decimal");
            CreateNewColumn(master, "BankStatementDate", "System.DateTime");
            CreateNewColumn(master, "BankStatementBalance", "System.Decimal");
            CreateNewColumn(master, "ActualBankStatementBalance", "System.Decimal");

            if (master.Rows.Count != 0)
            {
                master.Rows[0].BeginEdit();
                master.Rows[0]["BankAccBalance"] = AccountBalance;
                master.Rows[0]["BankStatementBalance"] = BankStatementBalance;
                // Only the first Master row is filled, and the statement date comes from the first
                // BankRecon row.
                master.Rows[0]["BankStatementDate"] = bkRecon.Rows[0]["BankStatementDate"];
                master.Rows[0]["ActualBankStatementBalance"] = ActualBalance;
                master.Rows[0].EndEdit();
            }
            
            // CanRemove is false when the table takes part in a relation or constraint of the
            // DataSet, and then BankRecon stays.
            if(dsReport.Tables.CanRemove(dsReport.Tables["BankRecon"]))
            {
                dsReport.Tables.Remove("BankRecon");
            }

            detail.Columns.Remove("Debit");
            detail.Columns.Remove("Credit");
            detail.Columns.Remove("DtlKey");
            detail.Columns.Remove("BankReconStatus");
            detail.Columns.Remove("FloatDay");
            detail.Columns.Remove("BankStatementDate");

            CreateNewColumn(detail, "BankReconType", "System.String");
            
            DataTable aa = dsReport.Tables["Detail"].Clone();
            aa.TableName = "FinalDetail";

            // Only rows with Tick = 'F' are copied, so this report lists the transactions not
            // ticked in the reconciliation.
            foreach (DataRow bb in detail.Select("Tick = 'F'"))
            {
                aa.ImportRow(bb);
            }
            aa.AcceptChanges();

            foreach(DataRow cc in aa.Rows)
            {
                cc.BeginEdit();
				// The sign decides the type and the amount is then stored unsigned: -150 becomes
				// CR 150, 200 becomes DR 200, and 0 counts as DR.
				if (Convert.ToDecimal(cc["PaymentAmt"]) < 0)
				{
					cc["BankReconType"] = "CR";
				}
				else
				{
					cc["BankReconType"] = "DR";
				}
                cc["PaymentAmt"] = Math.Abs(Convert.ToDecimal(cc["PaymentAmt"]));
                cc.EndEdit();
            }

            return aa;
        }

        /// <summary>
        /// The type is resolved with Type.GetType, so ColumnType must be a full type name such as
        /// "System.Decimal". Adding a name the table already has throws.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        { 
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = System.Type.GetType(ColumnType);
            newColumn.ColumnName = ColumnName;
            dtblSelected.Columns.Add(newColumn);
        }
        
        /// <summary>
        /// Opens the designer for ReportType with a data source built from the given balances and
        /// this instance's dataset.
        /// </summary>
        public void DesignReport(decimal bankAccountBalance, decimal bankStatementBalance, decimal actualBalance)
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(bankAccountBalance, bankStatementBalance, actualBalance), this.myDBSetting);
        }
    }
}
