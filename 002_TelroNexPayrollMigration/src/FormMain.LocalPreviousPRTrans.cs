/*
 * Builds one grid row per employee and payroll period from the previous payroll transaction table
 * in myDataSet, and stores the result in myPreviousPRTransGridViewModels. Rows from myPeriodStart
 * onward are grouped by EMPNO and PRPeriod. Each group's EPF, zakat and PCB figures are sums of
 * rows selected by TRANSTYPE code. Allowance and deduction rows carry XML detail that is expanded
 * into line items, and allowance taxable amounts are reduced by matching tax-exempted rows. A PCB
 * chargeable amount is then derived, and the list is sorted by employee and period.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Application;
using TelroNex.Payroll.Migration.Models;
using TelroNex.Payroll.Migration.Properties;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;

using Convert = System.Convert;
#endregion

namespace TelroNex.Payroll.Migration
{
  public partial class FormMain : Form
  {
    /// <summary>
    /// Each call replaces myPreviousPRTransGridViewModels with a new list, so any earlier list is
    /// dropped.
    /// </summary>
    private void ProcessLocalPrevPRTransData()
    {
      var dbOriginPRTrans = myDataSet.Tables[MappingModels.PreviousPRTrans.Name];

      // Group By Employee No and Prev Period
      var groupByPrevPRTrans = (from p in dbOriginPRTrans.AsEnumerable().Where(w => w.Field<int>("PRPeriod") >= myPeriodStart)
                                group p by new { EMPNO = p.Field<string>("EMPNO"), PRPERIOD = p.Field<int>("PRPeriod") }
                                into s
                                select
                                  new
                                    {
                                      // TransDate is the latest TRANSDATE in the group, passed
                                      // through GetSqlDateTime; Max skips null dates and yields
                                      // null only when every date in the group is null.
                                      EmployeeNo = s.Key.EMPNO,
                                      PRPeriod = s.Key.PRPERIOD,
                                      TransDate = GetSqlDateTime(s.Max(m => m.Field<DateTime?>("TRANSDATE"))),
                                      Rows = s.ToList()
                                    }).ToList();

      myPreviousPRTransGridViewModels = new List<PRTransGridViewModel>();
      foreach (var v in groupByPrevPRTrans)
      {
        // Sum over nullable decimals skips null Amount values and gives 0 when the group has no
        // rows of that type.
        var prTrans = new PRTransGridViewModel
          {
            // Get Personal Info
            EmployeeNo = v.EmployeeNo,
            EmployeeName = GetEmployeeName(v.EmployeeNo),
            EmployeeId = "",
            Period = v.PRPeriod,
            Date = v.TransDate,
            PayrollType = -1,

            // Get Summary
            EmployeeEPF = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "E").Sum(s => s.Field<decimal?>("Amount")) ?? 0,
            Zakat = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "Z").Sum(s => s.Field<decimal?>("Amount")) ?? 0,
            EmployeePaidZakat = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "OZ").Sum(s => s.Field<decimal?>("Amount")) ?? 0
          };

        // Get Base Allowance's Detail
        var prAllowances = new List<PRAllowance>();
        var prTaxExempts = new List<PRTaxExempt>();
        // This is a fresh filtered copy for each group, holding only rows with ISPREVPRTRANS 'T'.
        // Removing matched rows below therefore consumes exemptions only within this group, not in
        // the dataset.
        var taxExemptedRow = new DataView(this.myDataSet.Tables[MappingModels.TaxExemptedTrans.Name], "ISPREVPRTRANS='T'", "", DataViewRowState.CurrentRows).ToTable();
        var allowanceRows = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "A");
        foreach (var d in allowanceRows)
        {
          // DETAIL holds XML that is turned into a table of allowance lines; a null result skips
          // the row.
          var xmlAllowances = AppFunction.ConvertXmlToDataTable(d["DETAIL"].ToString());
          if (xmlAllowances != null)
          {
            // A null key becomes 0 and is compared with each exempted row's PRTRANS_KEY.
            var transKey = d.Field<int?>("PREV_PRTRANS_KEY") ?? 0;
            foreach (DataRow tempRow in xmlAllowances.Rows)
            {
              // An empty Amount becomes 0. Each flag is true only when its text equals "true",
              // ignoring case, so values such as "T" or "1" read as false.
              var prAllowance = new PRAllowance
              {
                AllowanceId = tempRow.Field<string>("Code"),
                Amount = tempRow["Amount"].ToString() == "" ? 0 : Convert.ToDecimal(tempRow["Amount"]),
                PayEPF = tempRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                PaySOCSO = tempRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower(),
                PayTax = tempRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                IsFixed = tempRow["IsFixed"].ToString().ToLower() == bool.TrueString.ToLower(),
                TaxExemptedRule = tempRow.Field<string>("TaxExemptedRule")
              };

              // Find Taxable Amount
              var selectedRow =
                taxExemptedRow.AsEnumerable().Where(w => w.Field<int?>("PRTRANS_KEY") == transKey && w.Field<string>("RULE") == tempRow.Field<string>("TaxExemptedRule")).
                  FirstOrDefault();
              // A match needs the same transaction key and rule, and each exempted row is removed
              // once used, so a second allowance with that rule takes the next row or none. For
              // example, Amount 500 with exempt 200 gives TaxableAmt 300 and a PRTaxExempt of
              // 500/300. Without a match, the full amount is taxable only when PayTax is true.
              if (selectedRow != null)
              {
                var selectedAmt = 0M;
                // An unparsable exempt amount leaves 0, so the whole allowance stays taxable.
                decimal.TryParse(selectedRow["Amount"].ToString(), out selectedAmt);

                prAllowance.TaxableAmt = prAllowance.Amount - selectedAmt;
                taxExemptedRow.Rows.Remove(selectedRow);
                prTaxExempts.Add(new PRTaxExempt
                {
                  TaxExemptedRule = prAllowance.TaxExemptedRule,
                  Amount = prAllowance.Amount,
                  EffectiveAmount = prAllowance.TaxableAmt
                });
              }
              else prAllowance.TaxableAmt = prAllowance.PayTax == true ? prAllowance.Amount ?? 0M : 0M;

              prAllowances.Add(prAllowance);
            }
          }
        }
        // Null rather than an empty list when no exemption matched.
        prTrans.PRTaxExempts = prTaxExempts.Count > 0 ? prTaxExempts : null;

        // Get Base Deduction's Detail
        var prDeductions = new List<PRDeduction>();
        var deductionRows = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "D");
        foreach (var deductionRow in deductionRows)
        {
          var xmlDeductions = AppFunction.ConvertXmlToDataTable(deductionRow["DETAIL"].ToString());
          if (xmlDeductions != null)
          {
            foreach (DataRow tempRow in xmlDeductions.Rows)
            {
              var deductionId = tempRow.Field<string>("Code");
              var amount = tempRow["Amount"].ToString() == "" ? 0 : Convert.ToDecimal(tempRow["Amount"]);
              // Zero-amount deduction lines are dropped.
              if (amount != 0)
              {
                var prDeduction = new PRDeduction
                {
                  DeductionId = deductionId,
                  Amount = amount,
                  PayEPF = tempRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                  PaySOCSO = tempRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower(),
                  PayTax = tempRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                  IsFixed = tempRow["IsFixed"].ToString().ToLower() == bool.TrueString.ToLower()
                };
                prDeductions.Add(prDeduction);
              }
            }
          }
        }

        // Get Optional Deduction
        var optionalDeductions = (from t in v.Rows.Where(w => w.Field<string>("TRANSTYPE").Length == 2 &&
                                                                  w.Field<string>("TRANSTYPE")[0] == 'O' &&
                                                                  (w.Field<decimal?>("Amount") ?? 0) != 0)
                                  group t by new { TransType = t.Field<string>("TRANSTYPE") }
                                  into s
                                  select new PROptionalDeduction
                                  {
                                    // Any two-character type starting with 'O' with a nonzero
                                    // amount qualifies, including "OZ", which is also summed into
                                    // EmployeePaidZakat. Groups whose type maps to an empty id are
                                    // discarded.
                                    OptionalDeductionId = GetNewOptionalDeductionId(s.Key.TransType),
                                    Amount = s.Sum(y => y.Field<decimal?>("Amount"))
                                  }).Where(w => w.OptionalDeductionId != "").ToList();
        // Null rather than an empty list when nothing qualifies.
        prTrans.PROptionalDeductions = optionalDeductions.Count > 0 ? optionalDeductions : null;

        // Chargable
        decimal chargableAmt = 0;

        // Get Other Source SOCSO + OT + Commission + Claim + Leave + Ex-gratia + News Year + OT Meal
        var transTypeAmt = new[] { "B", "O", "M", "C", "L", "U", "N" };
        // B, O, M, C, L and N add to the chargeable amount and U subtracts. Example: O 100, U 30,
        // taxable allowances 300, taxable deductions 50 gives 100 - 30 + 300 - 50 = 320.
        foreach (var type in transTypeAmt)
        {
          var subTotal = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == type).Sum(s => s.Field<decimal?>("Amount")) ?? 0;

          // If type equal "U" (Leave Deduction), they need to minus on Total Chargable Amt
          chargableAmt += type == "U" ? -subTotal : subTotal;
        }

        // Add Allowance Taxable Sum
        chargableAmt += prAllowances != null ? prAllowances.Sum(s => s.TaxableAmt ?? 0) : 0;

        // Minus Deductions
        chargableAmt -= prDeductions != null ? prDeductions.Where(w => w.PayTax == true).Sum(s => s.Amount ?? 0) : 0;

        prTrans.PCBChargeableAmt = chargableAmt;
        // PCB is the total of "J" rows.
        prTrans.PCB = v.Rows.Where(w => w.Field<string>("TRANSTYPE") == "J").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
        // Marks the row as a carried-over previous value rather than a calculated or year-to-date
        // one.
        prTrans.IsCalculated = false;
        prTrans.IsPreviousValue = true;
        prTrans.IsYTDValue = false;

        myPreviousPRTransGridViewModels.Add(prTrans);
      }

      // Sorting by employee, then period, gives a stable display order independent of the grouping
      // order.
      myPreviousPRTransGridViewModels = myPreviousPRTransGridViewModels.OrderBy(o => o.EmployeeNo).ThenBy(o => o.Period).ToList();
    }

  }
}
