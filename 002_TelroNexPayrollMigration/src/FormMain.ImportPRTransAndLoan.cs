/*
 * Uploads selected payroll transactions, previous-period payroll figures and loans to the server
 * API. Local rows are mapped into import models, with employee, allowance, deduction, tax-rule and
 * payroll-transaction ids translated to the server's ids. Current transactions are sent one call
 * per period, previous-period figures in a single call, and loans with their repayment schedules
 * in one call. After each call a result helper writes the server's response back against the grid
 * or loan rows that were sent. Transaction rows are sent only when ticked and their EXISTINGCODE
 * is empty.
 */
using TelroNex.Payroll.Migration.Models;
using CYDETOR.Utils;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using FirebirdSql.Data.FirebirdClient;

namespace TelroNex.Payroll.Migration
{
	public partial class FormMain : Form
	{
		private async Task ImportPRTransToServer()
		{
			// Deferred query: it is enumerated again for each period in the loop below, so it
			// selects the same rows the request was built from.
			var prtrans = myPRTransGridViewModels.Where(w => w.SELECT == true && (w.EXISTINGCODE == ""));
			// The VOLA list is fetched once per import. Its first entry's BIKId is put on every
			// BIK line, and it falls back to an empty string when the list is null or has no
			// entries.
			var volaRET = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetVOLAList(myAspNetLoginUser.CompanyId);
			var VOLAId = volaRET?.FirstOrDefault()?.BIKId ?? "";

			// Child collections that are null on the source row stay null, because the ?.
			// operators skip them rather than producing empty lists. Overtime and optional
			// deduction items are passed through unchanged.
			var importPRTransSel = prtrans.Select(s => new ImportPRTransViewModel
			{
				EmployeeId = GetNewEmployeeId(s.EmployeeNo),
				Period = s.Period,
				Date = s.Date,
				PayrollType = s.PayrollType,
				Salary = s.Salary,
				Allowance = s.Allowance,
				TaxableAllowance = s.TaxableAllowance,
				Deduction = s.Deduction,
				AdvancePay = s.AdvancePay,
				OverTime = s.OverTime,
				DirectorFee = s.DirectorFee,
				Commission = s.Commission,
				Bonus = s.Bonus,
				Claim = s.Claim,
				PaymentOfArrears = s.PaymentOfArrears,
				BIK = s.BIK,
				BIKEffectiveAmt = s.BIKEffectiveAmt,
				PaidLeave = s.PaidLeave,
				UnpaidLeave = s.UnpaidLeave,
				Loan = s.Loan,
				EmployeeEPF = s.EmployeeEPF,
				EmployerEPF = s.EmployerEPF,
				EmployeeSOCSO = s.EmployeeSOCSO,
				EmployerSOCSO = s.EmployerSOCSO,
				EmployeeEIS = s.EmployeeEIS,
				EmployerEIS = s.EmployerEIS,
				CP38 = s.CP38,
				PCBChargeableAmt = s.PCBChargeableAmt,
				PCB = s.PCB,
				Zakat = s.Zakat,
				EmployeePaidZakat = s.EmployeePaidZakat,
				OptionalDeduction = s.OptionalDeduction,
				IsCalculated = s.IsCalculated,
				IsPreviousValue = s.IsPreviousValue,
				IsYTDValue = s.IsYTDValue,
				GrossPay = s.GrossPay,
				TotalDeduction = s.TotalDeduction,
				NetPay = s.NetPay,
				PRAllowance = s.PRAllowances?.Select(se => new PRAllowance
				{
					AllowanceId = GetNewAllowanceId(se),
					Amount = se.Amount,
					TaxableAmt = se.TaxableAmt,
					PayEPF = se.PayEPF,
					PaySOCSO = se.PaySOCSO,
					PayTax = se.PayTax,
					PayHRDF = se.PayHRDF,
					IsFixed = se.IsFixed,
					TaxExemptedRule = GetNewTaxExemptedRuleId(se.TaxExemptedRule)
				}).ToList(),
				PRDeduction = s.PRDeductions?.Select(se => new PRDeduction
				{
					DeductionId = GetNewDeductionId(se),
					Amount = se.Amount,
					PayEPF = se.PayEPF,
					PaySOCSO = se.PaySOCSO,
					PayTax = se.PayTax,
					PayHRDF = se.PayHRDF,
					IsFixed = se.IsFixed
				}).ToList(),
				PRPaymentOfArrears = s.PRPaymentOfArrears?.Select(se => new PRPaymentOfArrears
				{
					ArrearsType = se.ArrearsType,
					PayrollType = se.PayrollType,
					PeriodFrom = se.PeriodFrom,
					PeriodTo = se.PeriodTo,
					EmployeePayrollDate = se.EmployeePayrollDate,
					Amount = se.Amount,
					PenaltyAmt = se.PenaltyAmt,
					EmployerAccrued = se.EmployerAccrued,
					EmployeeAccrued = se.EmployeeAccrued
				}).ToList(),
				PRBIK = s.PRBIKs?.Select(se => new PRBIK
				{
					BIKId = VOLAId,
					Amount = se.Amount,
					EffectiveAmount = se.EffectiveAmount
				}).ToList(),
				PROverTime = s.PROverTimes?.ToList(),
				PROptionalDeduction = s.PROptionalDeductions?.ToList()
			}).ToList();

			// With no selected rows the method returns without calling the server.
			if (importPRTransSel.Count == 0)
				return;

			// Each distinct period gets its own ImportPRTrans call. For example, rows for periods
			// 1, 1 and 2 give two calls, and the first call carries two records.
			var periods = importPRTransSel.Select(s => s.Period).Distinct();

			foreach (var period in periods)
			{
				// Filtering both the source rows and the mapped models by the same period keeps
				// the rows handed to UpdateImportPRTransResult aligned with the records sent in
				// that call.
				var viewModels = prtrans.Where(w => w.Period == period);
				var importPRTrans = importPRTransSel.Where(w => w.Period == period).ToList();
				var resultModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportPRTrans(importPRTrans, myAspNetLoginUser.CompanyId);
				UpdateImportPRTransResult(MappingModels.PRTrans.DisplayText, viewModels, resultModels, gvPRTrans);
			}
		}

		private async Task ImportPreviousPRTransToServer()
		{
			// Uses the same selection rule as current transactions: ticked rows with an empty
			// EXISTINGCODE.
			var prtrans = myPreviousPRTransGridViewModels.Where(w => w.SELECT == true && (w.EXISTINGCODE == ""));

			var importPRTransSel = prtrans.Select(s => new ImportPRTransViewModel
			{
				EmployeeId = GetNewEmployeeId(s.EmployeeNo),
				Period = s.Period,
				Date = s.Date,
				PayrollType = s.PayrollType,
				EmployeeEPF = s.EmployeeEPF,
				PCBChargeableAmt = s.PCBChargeableAmt,
				PCB = s.PCB,
				Zakat = s.Zakat,
				EmployeePaidZakat = s.EmployeePaidZakat,
				IsCalculated = s.IsCalculated,
				IsPreviousValue = s.IsPreviousValue,
				IsYTDValue = s.IsYTDValue,
				PROptionalDeduction = s.PROptionalDeductions?.ToList(),
				PRTaxExempt = s.PRTaxExempts?.Select(se => new PRTaxExempt
				{
					TaxExemptedRule = GetNewTaxExemptedRuleId(se.TaxExemptedRule),
					Amount = se.Amount,
					EffectiveAmount = se.EffectiveAmount
				}).ToList()
			}).ToList();

			if (importPRTransSel.Count == 0)
				return;

			// Records without a date are given today's date before upload. This changes the
			// materialized models, so the new date is sent.
			var missingDateRecordsCount = importPRTransSel.Where(w => !w.Date.HasValue);

			foreach(var missingDateRecord in missingDateRecordsCount)
			{
				missingDateRecord.Date = DateTime.Today;
			}

			// Unlike current transactions, every period goes to the server in one call.
			var importPRTrans = importPRTransSel.ToList();
			var resultModels = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportPRTrans(importPRTrans, myAspNetLoginUser.CompanyId);
			UpdateImportPRTransResult(MappingModels.PreviousPRTrans.DisplayText, prtrans, resultModels, gvPreviousPRTrans);
		}
	}

	public partial class FormMain
	{
		/// <summary>
		/// Every row in myLoanMDTs is sent, with no selection filter. Missing amounts become 0, and
		/// a start or last-payment date becomes today when GetSqlDateTime yields null. All interest
		/// fields are set to 0. Each loan's details are the loanDTLTs rows with a matching
		/// LOAN_KEY. A detail row counts as paid only when it has a PRTRANS_KEY. For example,
		/// REPAYMENTAMT 200 in period 3 with a key gives PaidAmt 200 and PaidPeriod 3, while the
		/// same row without a key leaves both null.
		/// </summary>
		private async Task ImportLoanToServer()
		{
			var loans = myLoanMDTs.Select(s => new ImportLoanModel
			{
				EmployeeId = GetNewEmployeeId(s),
				Description = s.Field<string>("REMARK"),
				LoanAmt = s.Field<decimal?>("LOANAMT") ?? 0,
				InterestAmt = 0,
				TotalPaidAmt = s.Field<decimal?>("TOTALREPAYMENTAMT") ?? 0,
				StartDate = GetSqlDateTime(s.Field<DateTime?>("STARTDATE")) ?? DateTime.Today,
				LastPaymentDate = GetSqlDateTime(s.Field<DateTime?>("LASTPAYMENTDATE")) ?? DateTime.Today,
				LastRepaymentInterest = 0,
				InterestDiscountAmt = 0,
				LoanDTLs = loanDTLTs.Where(w => w.Field<int>("LOAN_KEY") == s.Field<int>("LOAN_KEY"))
								.Select(detailRow => new LoanDtl()
								{
									Period = detailRow.Field<int>("PERIOD"),
									RepaymentAmt = detailRow.Field<decimal?>("REPAYMENTAMT") ?? 0,
									PrtansId = GetNewPRTransId(detailRow, s.Field<string>("EMPNO")),
									RepaymentInterest = 0,
									PaidAmt = (detailRow.Field<int?>("PRTRANS_KEY") != null) ? detailRow.Field<decimal?>("REPAYMENTAMT") : null,
									PaidPeriod = (detailRow.Field<int?>("PRTRANS_KEY") != null) ? detailRow.Field<int?>("PERIOD") : null
								}).ToList()
			});

			// loans is a deferred query, and ToList builds the models for the request.
			var response = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportLoan(loans.ToList(), myAspNetLoginUser.CompanyId);
			UpdateImportLoanResult(response, loans);
		}
	}
}
