/*
 * Marks imported migration records as new or already existing by matching them against records
 * fetched from the payroll API, then binds the results to their grids. Loans and PCB and CP38
 * receipts are rows in myDataSet tables, while previous payroll transactions are view models in
 * myPreviousPRTransGridViewModels. A matched record gets the found identifier in EXISTINGCODE and
 * "EXISTED" in ADDUPDATE, and is left unselected and not editable. An unmatched record gets "NEW"
 * and is selected and editable. createSystemSetting runs the setting and employee imports one
 * after another.
 */
using TelroNex.Payroll.Migration.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        private async Task retrieveExistingLoanList()
        {
            List<LoanSelectionModel> previousLoanList = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetLoanList(this.myAspNetLoginUser.CompanyId);
            // Employee codes from the API and from the file both pass through GetCheckingString,
            // so both sides are compared in the same form.
            var previousLoanCodingStringList = previousLoanList?.Select(s => new { s.LoanId, EmployeeCode = this.GetCheckingString(s.EmployeeCode), s.StartDate, s.LoanAmt }).ToList();
            DataTable dtLoan = myDataSet.Tables[MappingModels.Loan.Name];
            for (int i = 0; i < dtLoan.Rows.Count; i++)
            {
                var dr = dtLoan.Rows[i];
                string employeeCode = this.GetCheckingString(dr["EMPNO"].ToString());
                // A missing STARTDATE becomes DateTime.MaxValue and a missing LOANAMT becomes 0,
                // so such a row matches only an existing loan carrying those same values.
                DateTime startDate = dr.Field<DateTime?>("STARTDATE") ?? DateTime.MaxValue;
                decimal loanAmt = dr.Field<decimal?>("LOANAMT") ?? 0.00m;

                // The first loan with equal employee code, start date and amount supplies its
                // LoanId. A null list or no match yields DBNull, whose ToString is empty, so the
                // flags below treat the row as new.
                dr["EXISTINGCODE"] = (object)previousLoanCodingStringList?.Where(w=>w.EmployeeCode == employeeCode && w.StartDate == startDate && w.LoanAmt == loanAmt)?.FirstOrDefault()?.LoanId ?? DBNull.Value;
                dr["ADDUPDATE"] = dr["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                dr["SELECT"] = dr["EXISTINGCODE"].ToString() == "";
                dr["IsEditable"] = dr["EXISTINGCODE"].ToString() == "";

                dr["ErrorMessage"] = "";
                dr.EndEdit();
            }
            ((RepositoryItemLookUpEdit)gvLoan.Columns["EXISTINGCODE"].ColumnEdit).DataSource = previousLoanList;
            grdLoan.DataSource = dtLoan;
        }
        private async Task retrieveExistingPCBReceiptList()
        {
            List<ReceiptSelectionModel> previousPCBReceiptList = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetReceiptList(this.myPayrollYear, "PCB", this.myAspNetLoginUser.CompanyId);

            DataTable dtPCBReceipt = myDataSet.Tables[MappingModels.PCBReceipt.Name];
            for (int i = 0; i < dtPCBReceipt.Rows.Count; i++)
            {
                var dr = dtPCBReceipt.Rows[i];
                // A missing PRPERIOD is treated as period 0, which matches only a receipt whose
                // Period is 0.
                int period = dr["PRPERIOD"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PRPERIOD"]);

                // Receipts are matched on period alone, and the stored code is the matched period
                // as text (period 3 gives "3") rather than a receipt identifier.
                dr["EXISTINGCODE"] = (object)previousPCBReceiptList?.Where(w =>  w.Period == period)?.FirstOrDefault()?.Period.ToString() ?? DBNull.Value;
                dr["ADDUPDATE"] = dr["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                dr["SELECT"] = dr["EXISTINGCODE"].ToString() == "";
                dr["IsEditable"] = dr["EXISTINGCODE"].ToString() == "";

                dr["ErrorMessage"] = "";
                dr.EndEdit();
            }
            grdPCBReceipt.DataSource = dtPCBReceipt;
        }
        private async Task retrieveExistingCP38ReceiptList()
        {
            List<ReceiptSelectionModel> previousCP38ReceiptList = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetReceiptList(this.myPayrollYear, "CP38", this.myAspNetLoginUser.CompanyId);

            DataTable dtCP38Receipt = myDataSet.Tables[MappingModels.CP38Receipt.Name];
            for (int i = 0; i < dtCP38Receipt.Rows.Count; i++)
            {
                var dr = dtCP38Receipt.Rows[i];
                int period = dr["PRPERIOD"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PRPERIOD"]);

                // Uses the same period-only rule as the PCB receipts, applied to the CP38 list.
                dr["EXISTINGCODE"] = (object)previousCP38ReceiptList?.Where(w => w.Period == period)?.FirstOrDefault()?.Period.ToString() ?? DBNull.Value;
                dr["ADDUPDATE"] = dr["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                dr["SELECT"] = dr["EXISTINGCODE"].ToString() == "";
                dr["IsEditable"] = dr["EXISTINGCODE"].ToString() == "";

                dr["ErrorMessage"] = "";
                dr.EndEdit();
            }
            grdCP38Receipt.DataSource = dtCP38Receipt;
        }
        private async Task retrieveExistingPRTransList()
        {
            List<PRTransSelectionModel> previousPRTransList = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetPreviousPRTransList(this.myAspNetLoginUser.CompanyId);

            foreach (PRTransGridViewModel pr in this.myPreviousPRTransGridViewModels)
            {
                // EmployeeId is refreshed from the employee number before matching. An empty
                // result skips the lookup, so the record is marked new.
                pr.EmployeeId = GetNewEmployeeId(pr.EmployeeNo);
                // A match needs equal employee, payment date and amount, and the first match's
                // PRTransId is kept.
                string existingCode = pr.EmployeeId == "" ? "" : previousPRTransList?.Where(w => w.EmployeeId == pr.EmployeeId && w.PaymentDate == pr.PaymentDate && w.Amount == pr.Amount)?.FirstOrDefault()?.PRTransId ?? "";

                pr.EXISTINGCODE = existingCode;
                pr.ADDUPDATE    = pr.EXISTINGCODE == "" ? "NEW" : "EXISTED";
                pr.SELECT       = pr.EXISTINGCODE == "";
                pr.IsEditable   = pr.EXISTINGCODE == "";
                pr.ErrorMessage = "";
            }
            // The view-model list itself is bound, so the flags set above appear in the grid
            // without being copied into a table.
            grdPreviousPRTrans.DataSource = this.myPreviousPRTransGridViewModels;
        }

        private async Task createSystemSetting()
        {
            // Each import is awaited before the next starts, so they run in this order, and an
            // exception ends the sequence at that step.
            await this.ImportCompanyProfile();
            await this.ImportDepartment();
            await this.ImportEPF();
            await this.ImportAllowance();
            await this.ImportDeduction();
            await this.ImportLeaveType();
            await this.ImportLeaveGroup();
            await this.ImportEmployee();
        }
    }
}
