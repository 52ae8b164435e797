using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraGrid;
using System.Net.Http;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {        
        async void LoginAndGetCompanyListButton_Click(object sender, EventArgs e)
        {
            if (await LoginAsync()) await GetCompanyListAsync();
        }

        async void AsyncTextBox_KeyDown(object sender, KeyEventArgs e)
        {            
            // Enter (13) starts sign-in. Tab (9) moves focus by hand.
            if (e.KeyValue == 13)
            {
                if (await LoginAsync()) await GetCompanyListAsync();
            }
            else if (e.KeyValue == 9)
            {
                var ctrlSender = (Control)sender;
                var nextCtrl = ctrlSender.Parent.GetNextControl(ctrlSender, true);
                // GetNextControl returns null past the last control, so focus wraps back to the
                // API key box.
                if (nextCtrl == null)
                {
                    this.txtAPIKey.Focus();
                }
                else
                    nextCtrl.Focus();
            }
        }

        async void RefreshCompanyListButton_Click(object sender, EventArgs e)
        {
            if (await LoginAsync()) await GetCompanyListAsync();
        }

#if SECOND_COPY // second copy of the import button (an earlier Excel import screen), built from FormMain.GridsAndHandlers.cs sbtnMigrateTransaction_Click/sbtnMigrateOthers_Click
        async void ImportButton_Click(object sender, EventArgs e)
        {
            // Both controls stay disabled until loans, PCB and CP38 imports have all finished or
            // one has failed. This stops a second import starting mid-run.
            ImportButton.Enabled = false;
            cbExcel.Enabled = false;
            try
            {
                await ImportLoanToServer();
                await ImportPCBAndCP38Receipt();
                Alert("Import Completed.");
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                ImportButton.Enabled = true;
                cbExcel.Enabled = true;
            }
        }
#endif

#if SECOND_COPY // handler of the earlier Excel import screen (txtExcelLocation, HandleExcel), which is not part of the project
        async void btnExcelLocation_Click(object sender, EventArgs e)
        {
            var folder = "";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtExcelLocation.Text = this.openFileDialog1.FileName;

                await HandleExcel(txtExcelLocation.Text);
            }
        }
#endif
        #region Async Task
        /// <summary>
        /// PCB receipts are sent before CP38 receipts, each awaited in turn.
        /// </summary>
        private async Task ImportPCBAndCP38Receipt()
        {
            await ImportPCBReceipt();
            await ImportCP38Receipt();
        }
#if SECOND_COPY // second copy of the loan import (another API model), built from FormMain.ImportPRTransAndLoan.cs ImportLoanToServer
        private async Task ImportLoan()
        {
            // Only rows ticked in SELECT and not mapped to an existing loan are sent. This is a
            // deferred query, so the same filter runs again when results are written back at the
            // end.
            var dataRows = myDataSet.Tables[MappingModels.Loan.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);
            var loanDTLTs= myDataSet.Tables[MappingModels.LoanDTL.Name].AsEnumerable();
            var loanModels = dataRows.Select(s =>
            {

                // Detail rows are matched by LOANID. Field<int> throws if LOANID or PERIOD is null
                // in either table.
                var loanDTLS = loanDTLTs.Where(d => d.Field<int>("LOANID") == s.Field<int>("LOANID")).Select(detailRow => new LoanDtl
                {
                    Period=detailRow.Field<int>("PERIOD"),
                    RepaymentAmt = detailRow.Field<decimal?>("REPAYMENTAMT") ?? 0,
                    PrtansId=myAspNetLoginUser.GetNewPRTransId(detailRow, s.Field<string>("EMPNO")),
                    PaidAmt=detailRow.Field<int?>("PRTRANS_KEY") ==null?null: detailRow.Field<decimal?>("REPAYMENTAMT"),
                    PaidPeriod = detailRow.Field<int?>("PRTRANS_KEY") == null ? null : detailRow.Field<int?>("PERIOD"),
                    RepaymentInterest=0
                }).ToList();

               
                var loanModel = new ImportLoanModel
                {
                    LoanDescription = s.Field<string>("DESCRIPTION"),
                    EmpNo = s.Field<string>("EMPNO"),
                    LoanAmt = s.Field<decimal?>("LOANAMT") ?? 0,
                    TransDate = s.Field<DateTime?>("TRANSDATE").AddDefaultTime(),
                    FinalPaymentDate = null,
                    LastRepaymentDate = null,
                    StartRepaymentDate = s.Field<DateTime?>("TRANSDATE").AddDefaultTime(),
                    EndRepaymentDate = s.Field<DateTime?>("ENDDATE").AddDefaultTime(),
                    LoanDTLs = loanDTLS,
                    IsFixedPayment = s.Field<int?>("PAYMENTMETHOD") == 1,
                    MonthlyAmt = s.Field<decimal?>("MONTHLYAMT") ?? 0,
                    MonthlyInterestAmt = 0,
                    TotalInterestAmt = 0,
                    InterestRate = 0,
                    InterestSettingsID = null,
                    InterestType = "0",
                    IsInterestPTypePerAnnum = false,
                    PaymentType = s.Field<int?>("PAYMENTMETHOD") == 1 ? "Fixed" : "User Define",
                    PaymentCalculateMethod = "Divide by term",
                    RepaymentMonths = loanDTLS.Count(),
                    PaymentMethod = "Cash",
                    Reference = "",
                    TransactionType = "IN",
                    PaymentModes = null,
                };
                return loanModel;
            }).ToList();

            foreach (var model in loanModels)
            {
                model.RepaymentMonths = model.LoanDTLs.Count();
                // Takes the amount of the highest period, not the last row. For example, periods
                // 1, 2, 3 with 100, 100, 40 give 40. A loan with no details gets null.
                model.LastPaymentAmt = model.LoanDTLs.OrderByDescending(o => o.Period).FirstOrDefault()?.RepaymentAmt;
            }

            // With nothing selected, no request is made and the loan grid results and lookup are
            // left unchanged.
            if (loanModels.Count == 0)
                return;

            List<ResultModel> results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportLoan(loanModels, myAspNetLoginUser.CompanyId);
            {
                // Reloads the EXISTINGCODE lookup from the service so newly created loans appear
                // as choices.
                var s = this.gvLoan.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit;
                var loanSelectionModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetLoanList(myAspNetLoginUser.CompanyId);
                s.DataSource = loanSelectionModels;
            }
            
            UpdateImportResult(MappingModels.Loan.DisplayText, dataRows, results);
        }
#endif

        private async Task ImportPCBReceipt()
        {
            // Uses the same filter as loans. Field<int> on PRPERIOD throws for a row with no
            // period.
            var dataRows = myDataSet.Tables[MappingModels.PCBReceipt.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);

            var receiptModels = dataRows.Select(s => new ImportReceiptModel
            {
                ReceiptType = "PCB",
                Period = s.Field<int>("PRPERIOD"),
                ReceiptNo = s.Field<string>("RECEIPTNO"),
                ReceiptDate = GetSqlDateTime(s.Field<DateTime?>("RECEIPTDATE")),
                Amount = s.Field<decimal?>("AMOUNT")
            }).ToList();

            // No request is made when no receipt is selected.
            if (receiptModels.Count == 0)
                return;

            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportReceipt(receiptModels, myAspNetLoginUser.CompanyId);
            UpdateImportResult(MappingModels.PCBReceipt.DisplayText, dataRows, results);
        }

        private async Task ImportCP38Receipt()
        {

            var dataRows = myDataSet.Tables[MappingModels.CP38Receipt.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);

            var receiptModels = dataRows.Select(s => new ImportReceiptModel
            {
                ReceiptType = "CP38",
                Period = s.Field<int>("PRPERIOD"),
                ReceiptNo = s.Field<string>("RECEIPTNO"),
                ReceiptDate = GetSqlDateTime(s.Field<DateTime?>("RECEIPTDATE")),
                Amount = s.Field<decimal?>("AMOUNT")
            }).ToList();

            if (receiptModels.Count == 0)
                return;

            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportReceipt(receiptModels, myAspNetLoginUser.CompanyId);
            UpdateImportResult(MappingModels.CP38Receipt.DisplayText, dataRows, results);
        }

        #endregion
    }
}
