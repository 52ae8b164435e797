/*
 * Holds three report types. The first is event data for a changed column on a bank reconciliation
 * detail row. The second is a report that builds a data source of reconciled transactions, and the
 * third is a handler that gives the designer that source and sets column formats before printing.
 * The report follows the same path as BankReconciliationReport: load the latest reconciliation or
 * use a supplied dataset, copy its tables, reshape Master and Detail, and link them with
 * relations. It differs by keeping only the detail rows ticked 'T'.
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
    /// <summary>
    /// Carries the state of one column change. The wrapper objects it hands out are built anew on
    /// each property read, not cached.
    /// </summary>
    public class BankReconDetailColumnChangedEventArgs
    {
        protected BankReconCommand myCommand;
        protected DataSet myDataSet;
        protected BankReconAction myAction;
        private string myColumnName;
        private DataRow myDetailRow;

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these arguments.
        /// </summary>
        internal BankReconDetailColumnChangedEventArgs(string columnName, DataRow detailRow, BankReconCommand command, DataSet dataSet, BankReconAction action)
        {
            this.myCommand = command;
            this.myDataSet = dataSet;
            this.myAction = action;
            this.myColumnName = columnName;
            this.myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        /// <summary>
        /// Each read builds a new BankRecon over the same command, dataset and action, so two reads
        /// give separate objects over shared data.
        /// </summary>
        public BankRecon MasterRecord
        {
            get
            {
                return new BankRecon(this.myCommand, this.myDataSet, this.myAction, false);
            }
        }

        public BankReconDetail CurrentDetailRecord
        {
            get
            {
                return new BankReconDetail(this.myDetailRow);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Read through the command, so the command passed to the constructor must not be
                // null.
                return this.myCommand.DBSetting;
            }
        }
    }

    /// <summary>
    /// Builds the reconciled transaction report's data source from a bank reconciliation dataset,
    /// with the same table names and relations as the bank reconciliation report.
    /// </summary>
    public class BankReconciledTransactionReport
    {
        public const string ReportType = "Bank Reconciled Transaction";

        private DBSetting myDBSetting;
        private DataSet myDsBankRecon;
        private DocumentReportDataSet dsReport;
        private BasicReportOption myReportOption;

        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        public BankReconciledTransactionReport(DBSetting dbSetting, DataSet dsBankRecon)
        {
            this.myDBSetting = dbSetting;

            if (dsBankRecon != null)
            {
                this.myDsBankRecon = dsBankRecon;
            }

			// Reads the same "BankReconOption.setting" file as BankReconciliationReport and falls
			// back to a default, so both reports start from one stored option.
			this.myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("BankReconOption.setting");
			if (this.myReportOption == null)
			{
				this.myReportOption = new BasicReportOption();
			}
        }

        public object GetReportDesignerDataSource(decimal bankAccountBalance, decimal bankStatementBalance, decimal actualBalance)
        {
            return GetReportDataSource(bankAccountBalance, bankStatementBalance, actualBalance);
        }

        /// <summary>
        /// With no reconciliation row, the balances stay 0 and the dataset is built for a null
        /// account at the current time.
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
                // Statement balance = book balance at the statement date minus
                // InquireBankBalanceAmt for that account and date; with 5,000 and 800 it is 4,200.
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
        /// Copies the four source tables, so repeated calls neither change myDsBankRecon nor add
        /// the new columns twice.
        /// </summary>
        private object GetReportDataSource(decimal AccountBalance, decimal BankStatementBalance, decimal ActualBalance)
        {
            dsReport = new DocumentReportDataSet(this.myDBSetting, "Bank Reconciliation", "Master", "Detail");
            dsReport.Tables.Add(myDsBankRecon.Tables["BankRecon"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["Master"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["Detail"].Copy());
            dsReport.Tables.Add(myDsBankRecon.Tables["SubDetail"].Copy());

            DataTable dt = new DataTable();
            // The returned FinalDetail table replaces Detail below, once the original has been
            // removed to free the name.
            dt = SummarizeTable(dsReport, AccountBalance, BankStatementBalance, ActualBalance);
            dsReport.Tables.Add(dt);
                        
            dsReport.Tables.Remove("Detail");
            dsReport.AcceptChanges();
            dsReport.Tables["FinalDetail"].TableName = "Detail";

            // Blank AccNo values are filled from the first Master row, so every detail row joins
            // under it.
            foreach(DataRow dr in dsReport.Tables["Detail"].Rows)
            {
                if (dr["AccNo"].ToString().Trim().Length == 0)
                {
                    dr["AccNo"] = dsReport.Tables["Master"].Rows[0]["AccNo"].ToString();
                }
            }

            // Relations are added without constraints. The second links each transaction to its
            // slip lines in SubDetail by BankSlipDocKey.
            DataRelation DtlRelation = new DataRelation("BankReconRelation", dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["Detail"].Columns["AccNo"], false);
            dsReport.Relations.Add(DtlRelation);
            DataRelation SubDtlRelation = new DataRelation("BankSlipRelation", dsReport.Tables["Detail"].Columns["BankSlipDocKey"], dsReport.Tables["SubDetail"].Columns["BankSlipDocKey"], false);
            dsReport.Relations.Add(SubDtlRelation);

            dsReport.AddDefaultTables();
            return dsReport;
        }

        /// <summary>
        /// Adds balance and date columns to Master and drops reconciliation-only columns from
        /// Detail. It returns a clone of Detail holding only the ticked rows, each with a debit or
        /// credit type.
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
                // The statement date is read from BankRecon before that table is removed below.
                master.Rows[0]["BankStatementDate"] = bkRecon.Rows[0]["BankStatementDate"];
                master.Rows[0]["ActualBankStatementBalance"] = ActualBalance;
                master.Rows[0].EndEdit();
            }
            
            // If BankRecon takes part in a relation or constraint, CanRemove is false and the
            // table is kept.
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
            
            // Clone copies the already reduced schema, including BankReconType, but no rows.
            DataTable aa = dsReport.Tables["Detail"].Clone();
            aa.TableName = "FinalDetail";

            // Tick 'T' selects the reconciled transactions, the opposite of the bank
            // reconciliation report's 'F'.
            foreach (DataRow bb in detail.Select("Tick = 'T'"))
            {
                aa.ImportRow(bb);
            }
            aa.AcceptChanges();

            foreach(DataRow cc in aa.Rows)
            {
                cc.BeginEdit();
				// A negative PaymentAmt is typed CR and any other value DR, and the amount is then
				// made positive: -75 becomes CR 75.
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
        /// ColumnType must be a full type name that Type.GetType can resolve, and a column name
        /// already in the table throws.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        { 
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = System.Type.GetType(ColumnType);
            newColumn.ColumnName = ColumnName;
            dtblSelected.Columns.Add(newColumn);
        }

        public void DesignReport(decimal bankAccountBalance, decimal bankStatementBalance, decimal actualBalance)
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(bankAccountBalance, bankStatementBalance, actualBalance), this.myDBSetting);
        }

    }

    public class BankReconciledTransactionReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Passing null makes the parameterless GetReportDesignerDataSource load its own data
            // from the database.
            BankReconciledTransactionReport reconReportCmd = new BankReconciledTransactionReport(dbSetting, null);
            return reconReportCmd.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // Casts to BaseReport to reach its DBSetting, so the report must derive from
            // BaseReport or the cast throws.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("BankAccBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("BankStatementBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("ActualBankStatementBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("BankStatementDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            // Every column format is registered before InitReport applies the formatter to the
            // report.
            formatter.InitReport(report);
        }
    }
}
