/*
 * Builds one payroll grid row per employee and period from the PRTrans table in myDataSet, keeping
 * only periods at or after myPeriodStart. Rows are grouped by EMPNO and PRPeriod. Single-code
 * TRANSTYPE rows are summed straight into fixed fields. Allowance, deduction, arrears and BIK rows
 * instead have their XML DETAIL parsed through AppFunction.ConvertXmlToDataTable into item lists.
 * ProcessPRTransByPRType then adds overtime items, a taxable base and extra deductions through ref
 * parameters, after which chargeable, gross, deduction and net totals are derived. The finished
 * list replaces myPRTransGridViewModels, sorted by employee number and then period.
 */
using TelroNex.Payroll.Migration.Application;
using TelroNex.Payroll.Migration.Models;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Convert = System.Convert;
namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region ProcessLocalPRTransData
        /// <summary>
        /// Rebuilds myPRTransGridViewModels from the tables already loaded into myDataSet; the list
        /// is read only after this method returns.
        /// </summary>
        private void ProcessLocalPRTransData()
        {
            // Field<int>("PRPeriod") reads a non-nullable int, so a PRTrans row with a null period
            // would throw while filtering. Groups for which GetSqlDateTime returns null for their
            // latest TRANSDATE are dropped.
            var prtrans = myDataSet.Tables[MappingModels.PRTrans.Name];
            var employee = myDataSet.Tables[MappingModels.Employee.Name];

            //#. Get List GroupBy EMPNO, PRPERIOD
            var grpTrans = prtrans.AsEnumerable()
                               .Where(w => w.Field<int>("PRPeriod") >= myPeriodStart)
                               .GroupBy(g => new { EMPNO = g.Field<String>("EMPNO"), PRPERIOD = g.Field<int>("PRPeriod") })
                               .Select(s => new { EmployeeNo = s.Key.EMPNO, PRPeriod = s.Key.PRPERIOD, TransDate = GetSqlDateTime(s.Max(m => m.Field<DateTime?>("TRANSDATE"))), Rows = s.ToList() })
                               .Where(w => w.TransDate != null)
                               .ToList();
            // A fresh list is assigned each call, so earlier results are discarded rather than
            // merged.
            myPRTransGridViewModels = new List<PRTransGridViewModel>();
            //#. PRHDR
            foreach (var group in grpTrans)
            {
                //- Employee
                var employeeRow = GetEmployeeRow(group.EmployeeNo);
                // With no matching employee row, the name falls back to empty text.
                var employeeName = employeeRow?.Field<String>("NAME") ?? "";
                // With no matching employee row, the HRDF flag falls back to "F". Only "T" later
                // turns PayHRDF on for allowances, deductions and overtime.
                var payHrdf = employeeRow?.Field<String>("PAYHRDF") ?? "F";

                // EmployeeId is left empty and every row gets PayrollType 8.
                var pRTransGridViewModel = new PRTransGridViewModel()
                {
                    EmployeeNo = group.EmployeeNo,
                    EmployeeName = employeeName,
                    EmployeeId = "",
                    Period = group.PRPeriod,
                    Date = group.TransDate,
                    PayrollType = 8, // EA
                };
                // Each fixed field sums Amount over the group's rows with one TRANSTYPE code. Null
                // amounts are skipped by the nullable Sum, and a code with no rows gives 0.
                pRTransGridViewModel.Salary = //Salary
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "B")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.AdvancePay = //AdvancePay
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "H")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.OverTime = //Normal Hour = NH >> sum all OT
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "O")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.DirectorFee = //Director Fee
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "M")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.Commission = //Commission
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "C")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.Bonus = //Bonus
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "N")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.Claim = //Claim
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "V")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.PaidLeave = // PL- AL Aduan Guna Sendiri + LN Cuti Bergaji Tidak Diambil
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "L")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.UnpaidLeave = // UL- UL Cuti Tidak Bergaji + SK Cuti Sakit
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "U")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployeeEPF =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "E")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployerEPF =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "F")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployeeSOCSO =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "S")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployerSOCSO =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "T")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployeeEIS =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "X")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.EmployerEIS =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "Y")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.CP38 = //PRTYPE=CP
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "I")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                pRTransGridViewModel.Zakat = // PRTYPE=ZAK, PRTYPE=ZKH, PRTYPE=ZTB
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "Z")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                // "OZ" is two characters starting with 'O', so these rows also satisfy the
                // optional deduction filter further down.
                pRTransGridViewModel.EmployeePaidZakat =
                    group.Rows
                           .Where(w => w.Field<String>("TRANSTYPE") == "OZ")
                           .Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                //#. Allowance
                var prAllowance = pRTransGridViewModel;
                // Allowance items built from the group's type "A" rows are collected here.
                var prAllowances = new List<PRAllowance>();
                // ToTable copies the filtered exemptions, excluding ISPREVPRTRANS 'T', so the
                // removals below affect only this per-group copy and not the dataset.
                var tax_exempted_trans = new DataView(myDataSet.Tables[MappingModels.TaxExemptedTrans.Name], "ISPREVPRTRANS<>'T'", "", DataViewRowState.CurrentRows).ToTable();
                var prtrans_a = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "A");
                // Each "A" row carries its allowance items as XML in DETAIL; a row whose DETAIL
                // converts to null contributes nothing.
                foreach (var row in prtrans_a)
                {
                    var dtDetail = AppFunction.ConvertXmlToDataTable(row["DETAIL"].ToString());
                    if (dtDetail != null)
                    {
                        // A null PRTRANS_KEY becomes 0 and is then matched against exemption rows
                        // with that key.
                        var transKey = row.Field<Int32?>("PRTRANS_KEY") ?? 0;
                        foreach (DataRow tempRow in dtDetail.Rows)
                        {
                            // An empty Amount becomes 0. The EPF, SOCSO, TAX and IsFixed flags are
                            // true only when the text equals "true", ignoring case.
                            var PRAllowanceItem = new PRAllowance()
                            {
                                AllowanceId = tempRow.Field<String>("Code"),
                                Amount = tempRow["Amount"].ToString() == "" ? 0 : Convert.ToDecimal(tempRow["Amount"]),
                                PayEPF = tempRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                                PaySOCSO = tempRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower(),
                                PayTax = tempRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                                PayHRDF = payHrdf == "T",
                                IsFixed = tempRow["IsFixed"].ToString().ToLower() == bool.TrueString.ToLower(),
                                TaxExemptedRule = tempRow.Field<String>("TaxExemptedRule"),
                            };
                            // An exemption row is looked up by the parent row's key together with
                            // the item's TaxExemptedRule.
                            var taxRow = tax_exempted_trans.AsEnumerable().FirstOrDefault(w => w.Field<Int32?>("PRTRANS_KEY") == transKey && w.Field<String>("RULE") == tempRow.Field<String>("TaxExemptedRule"));
                            if (taxRow != null)
                            {
                                var Amt = default(Decimal);
                                Decimal.TryParse(taxRow["Amount"].ToString(), out Amt);
                                // Only the excess over the exemption is taxable, and PayTax is not
                                // consulted here. Example: Amount 500 with exempted 200 gives
                                // TaxableAmt 300. If the exemption amount fails to parse, Amt
                                // stays 0 and all 500 is taxable.
                                PRAllowanceItem.TaxableAmt = (PRAllowanceItem.Amount ?? 0) - Amt;
                                // Removing the matched row means each exemption applies once. A
                                // second item with the same key and rule falls to the else branch.
                                tax_exempted_trans.Rows.Remove(taxRow);
                            }
                            else
                                PRAllowanceItem.TaxableAmt = PRAllowanceItem.PayTax == true ? PRAllowanceItem.Amount ?? 0 : 0;
                            prAllowances.Add(PRAllowanceItem);
                        }
                    }
                }

                // prAllowance and pRTransGridViewModel are the same object. An empty allowance
                // list gives totals of 0 and PRAllowances null.
                prAllowance.Allowance = prAllowances.Sum(s => s.Amount) ?? 0;
                prAllowance.TaxableAllowance = prAllowances.Sum(s => s.TaxableAmt) ?? 0;
                prAllowance.PRAllowances = prAllowances.Count > 0 ? prAllowances : null;
                //#. Deduction
                var loanTable = myDataSet.Tables[MappingModels.Loan.Name].AsEnumerable();
                var loanDTLTable = myDataSet.Tables[MappingModels.LoanDTL.Name].AsEnumerable();
                // loanAmount collects every deduction item matched to a loan detail, across all
                // "D" rows of the group.
                var loanAmount = default(decimal);
                var prDeductions = new List<PRDeduction>();
                var prtrans_d = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "D");
                // Each "D" row has its DETAIL XML parsed, and every item is classified as either a
                // loan repayment or an ordinary deduction.
                foreach (DataRow row in prtrans_d)
                {
                    var dtDetail = AppFunction.ConvertXmlToDataTable(row["DETAIL"].ToString());
                    if (dtDetail != null)
                    {
                        var transKey = row.Field<int?>("PRTRANS_KEY") ?? 0;
                        foreach (DataRow dRow in dtDetail.Rows)
                        {
                            var deductionId = dRow.Field<String>("Code");
                            var amount = dRow["Amount"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["Amount"]);
                            //- Check is loan deduction ??
                            var loanDetailRow = default(DataRow);
                            // Only the first Loan row whose DEDUCTION_ID equals the item code is
                            // used. No match gives a LOAN_KEY of 0, which skips the detail lookup.
                            var loanKey = loanTable?.Where(w => w.Field<String>("DEDUCTION_ID") == deductionId).FirstOrDefault()?.Field<int?>("LOAN_KEY") ?? 0;
                            if (loanKey > 0)
                                loanDetailRow = loanDTLTable.Where(w => w.Field<int>("LOAN_KEY") == loanKey && w.Field<int>("PayrollDeduction_Key") == transKey).FirstOrDefault();
                            // Non-loan items with a zero amount are dropped, while loan items are
                            // added to the loan total even when they are zero.
                            if (loanDetailRow == null)
                            {
                                if (amount != 0)
                                {
                                    var prDeduction = new PRDeduction()
                                    {
                                        DeductionId = deductionId,
                                        Amount = amount,
                                        PayEPF = dRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                                        PaySOCSO = dRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower(),
                                        PayTax = dRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                                        PayHRDF = payHrdf == "T",
                                        IsFixed = dRow["IsFixed"].ToString().ToLower() == bool.TrueString.ToLower(),
                                    };
                                    prDeductions.Add(prDeduction);
                                }
                            }
                            else
                            {
                                // Example: two loan items of 150 and 50 give Loan 200. These items
                                // never enter PRDeductions, so they do not reduce the taxable
                                // amount below.
                                loanAmount += amount;
                            }
                        }
                    }
                }
                // Deduction totals only the non-loan items, and PRDeductions stays null when there
                // are none.
                prAllowance.Deduction = prDeductions.Sum(s => s.Amount) ?? 0;
                prAllowance.PRDeductions = prDeductions.Count > 0 ? prDeductions : null;
                //#. LOAN
                prAllowance.Loan = loanAmount;
                //#. Payment of Arrears in Current Year (Payment of Arrears in Previous Year, regard as same as normal Payment of Arrears - no any special case)
                var prPaymentOfArrears = new List<PRPaymentOfArrears>();
                // Arrears items come from the DETAIL XML of type "R" rows.
                var prtrans_r = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "R");
                foreach (var row in prtrans_r)
                {
                    var dtDetail = AppFunction.ConvertXmlToDataTable(row["DETAIL"].ToString());
                    if (dtDetail != null)
                    {
                        foreach (DataRow dRow in dtDetail.Rows)
                        {
                            // An empty YearPaid becomes 0 and an empty Amount becomes 0. Only the
                            // EPF and TAX flags are read for arrears.
                            var paymentOfArrear = new PRPaymentOfArrears()
                            {
                                Year = dRow["YearPaid"].ToString() == "" ? (Int16)0 : Convert.ToInt16(dRow["YearPaid"]),
                                Description = dRow["IncomeType"].ToString(),
                                Amount = dRow["Amount"].ToString() == "" ? 0 : Convert.ToDecimal(dRow["Amount"]),
                                PayEPF = dRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                                PayTax = dRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                            };
                            prPaymentOfArrears.Add(paymentOfArrear);
                        }
                    }
                }
                // When no detail items were parsed, the plain Amount of the "R" rows is used
                // instead. Example: one "R" row of 300 with unreadable DETAIL gives
                // PaymentOfArrears 300 and PRPaymentOfArrears null.
                prAllowance.PaymentOfArrears = prPaymentOfArrears.Count <= 0 ? prtrans_r.Sum(s => s.Field<decimal?>("Amount")) ?? 0 : prPaymentOfArrears.Sum(s => s.Amount) ?? 0;
                prAllowance.PRPaymentOfArrears = prPaymentOfArrears.Count > 0 ? prPaymentOfArrears : null;
                //#. BIK
                var priorYearBIK = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "K1").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                // "K2" rows hold the current-year BIK.
                var currentYearBIK = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "K2").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                var totalBIK = 0M;
                var volaValue = 0M;
                var prtrans_k = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "K");
                // A "K" row with a zero Amount is skipped entirely, including any VOLA in its
                // DETAIL.
                foreach (DataRow row in prtrans_k)
                {
                    var bik = row.Field<decimal?>("Amount") ?? 0;
                    if (bik != 0)
                    {
                        var dtDetail = AppFunction.ConvertXmlToDataTable(row["DETAIL"].ToString());
                        // Only the first detail row is read. A VOLA value that fails to parse is
                        // ignored, but the row's BIK amount still counts toward totalBIK.
                        var dRow = (dtDetail?.Rows.Count ?? 0) > 0 ? dtDetail.Rows[0] : null;
                        if (dRow != null)
                        {
                            var volaRM = 0M;
                            if (Decimal.TryParse(dRow["VOLA"].ToString(), out volaRM))
                                volaValue += volaRM;
                        }
                        totalBIK += bik;
                    }
                }
                // A single PRBIK with an empty id is created only when the VOLA values sum to
                // something other than 0. It carries the VOLA total, with the current-year BIK as
                // its effective amount.
                if (volaValue != 0)
                {
                    pRTransGridViewModel.PRBIKs = new List<PRBIK>();
                    pRTransGridViewModel.PRBIKs.Add(new PRBIK() { BIKId = "", Amount = volaValue, EffectiveAmount = currentYearBIK });
                }
                pRTransGridViewModel.BIK = totalBIK;
                // Example: K1 100 plus K2 50 gives BIKEffectiveAmt 150, and that amount feeds the
                // chargeable amount below.
                pRTransGridViewModel.BIKEffectiveAmt = priorYearBIK + currentYearBIK;
                //#. Optional_Deduction
                var optionalDeductionModels = group.Rows
                    .Where(w => w.Field<String>("TRANSTYPE").Length == 2 && w.Field<String>("TRANSTYPE")[0] == 'O' && (w.Field<decimal?>("Amount") ?? 0) != 0)
                    .GroupBy(g => new { TransType = g.Field<String>("TRANSTYPE") })
                    .Select(s => new PROptionalDeduction() { OptionalDeductionId = GetNewOptionalDeductionId(s.Key.TransType), Amount = s.Sum(y => y.Field<decimal?>("Amount")) })
                    .Where(w => w.OptionalDeductionId != "")
                    .ToList();
                // The list above keeps two-character codes starting with 'O' that have non-zero
                // amounts, grouped per code. Codes that GetNewOptionalDeductionId maps to empty
                // text are dropped.
                prAllowance.OptionalDeduction = optionalDeductionModels.Sum(s => s.Amount) ?? 0;
                prAllowance.PROptionalDeductions = optionalDeductionModels.Count > 0 ? optionalDeductionModels : null;
                //#. OverTimes
                var taxableAmt = 0m; var totalDeduction = 0m;
                // ProcessPRTransByPRType receives the group's rows and, through ref, supplies the
                // starting taxable amount, extra deductions and overtime items.
                var pROverTimes = new List<PROverTime>();
                ProcessPRTransByPRType(group.Rows, ref taxableAmt, ref totalDeduction, ref pROverTimes);
                // PayHRDF on every overtime item is overwritten with the employee flag, whatever
                // the helper set.
                if (pROverTimes.Count > 0)
                {
                    foreach (var time in pROverTimes)
                    {
                        time.PayHRDF = payHrdf == "T";
                    }
                    prAllowance.PROverTimes = pROverTimes;
                }
                //#. TaxableAmt
                taxableAmt += prAllowance.TaxableAllowance ?? 0;
                //> PRTransGridViewModel.PRDeductions.PayTax == true
                taxableAmt -=
                    prAllowance.PRDeductions?.Where(w => w.PayTax == true).Sum(s => s.Amount) ?? 0;
                //> PRTransGridViewModel.PRPaymentOfArrears.PayTax == true
                taxableAmt +=
                    prAllowance.PRPaymentOfArrears?.Where(w => w.PayTax == true).Sum(s => s.Amount) ?? 0;
                //- PCB
                taxableAmt += prAllowance.BIKEffectiveAmt ?? 0;
                // The chargeable amount is the helper's taxable amount, plus taxable allowance,
                // minus PayTax deductions, plus PayTax arrears, plus BIKEffectiveAmt. Example:
                // 3000 + 300 - 100 + 200 + 150 = 3550.
                prAllowance.PCBChargeableAmt = taxableAmt;
                // The PCB field is the "J" total. TotalDeduction below adds the helper's
                // totalDeduction to Deduction, UnpaidLeave, Loan, CP38 and Zakat only; PCB and the
                // EPF, SOCSO and EIS fields are not added directly. Example: gross 4000 less 600 +
                // 100 + 200 gives NetPay 3100.
                prAllowance.PCB = group.Rows.Where(w => w.Field<String>("TRANSTYPE") == "J").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                //#. GrossPay = Salary + [Allowance] + AdvancePay + DirectorFee + OverTime + Commission + Bonus + Claim + PaymentOfArrears + PaidLeave
                prAllowance.GrossPay =
                    (prAllowance.Salary ?? 0) + (prAllowance.Allowance ?? 0) + (prAllowance.AdvancePay ?? 0)
                    + (prAllowance.DirectorFee ?? 0) + (prAllowance.OverTime ?? 0)
                    + (prAllowance.Commission ?? 0) + (prAllowance.Bonus ?? 0) + (prAllowance.Claim ?? 0)
                    + (prAllowance.PaymentOfArrears ?? 0) + (prAllowance.PaidLeave ?? 0);
                //#. TotalDeduction
                prAllowance.TotalDeduction =
                    totalDeduction + (prAllowance.Deduction ?? 0) + (prAllowance.UnpaidLeave ?? 0)
                    + (prAllowance.Loan ?? 0) + (prAllowance.CP38 ?? 0) + (prAllowance.Zakat ?? 0);
                //#. NetPay = GrossPay - TotalDeduction
                prAllowance.NetPay = prAllowance.GrossPay - prAllowance.TotalDeduction;
                //#. Other...
                prAllowance.IsCalculated = false;
                // Every row built here is flagged as not calculated, not a previous value, and as
                // a year-to-date value.
                prAllowance.IsPreviousValue = false;
                prAllowance.IsYTDValue = true;
                //#.
                myPRTransGridViewModels.Add(prAllowance);
            }
            //#. Reorder By EmployeeNo, Period
            myPRTransGridViewModels = myPRTransGridViewModels.
                                      OrderBy(o => o.EmployeeNo).
                                      ThenBy(o => o.Period).
                                      ToList();
        }
        #endregion
    }
}
