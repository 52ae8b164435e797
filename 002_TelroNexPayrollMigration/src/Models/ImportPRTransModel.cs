/*
 * Payroll transaction shapes. PRTrans holds one employee's figures for one period.
 * PRTransGridViewModel adds row state, display fields and child lists, and ImportPRTransViewModel
 * adds the same child lists under singular names. The PR classes below describe those child lines,
 * and PRTransSelectionModel identifies an existing transaction by id, employee and period.
 */
using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    public class PRTransSelectionModel
    {
        public string PRTransId { get; set; }
        public string EmployeeId { get; set; }
        public int Period { get; set; }
        /// <summary>Payment date and amount of a previous-employer record (see retrieveExistingPRTransList).</summary>
        public DateTime? PaymentDate { get; set; }
        public decimal? Amount { get; set; }
    }

    public class PRTransGridViewModel : PRTrans
    {
        /// <summary>
        /// SELECT, ADDUPDATE, EXISTINGCODE, IsEditable, ErrorMessage, EmployeeNo and EmployeeName
        /// are row state and display text alongside the payroll figures inherited from PRTrans.
        /// </summary>
        public Nullable<bool> SELECT { get; set; }
        public string ADDUPDATE { get; set; }
        public string EXISTINGCODE { get; set; }
        public Nullable<bool> IsEditable { get; set; }
        public string ErrorMessage { get; set; }
        public string EmployeeNo { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>A previous-employer record is known on the service by its date and chargeable amount.</summary>
        public DateTime? PaymentDate { get { return Date; } }
        /// <summary>
        /// Read from PCBChargeableAmt the same way; to change it, set PCBChargeableAmt.
        /// </summary>
        public decimal? Amount { get { return PCBChargeableAmt; } }
        /// <summary>
        /// Child lists have plural names here but singular ones on ImportPRTransViewModel, so the
        /// two types produce different JSON keys and copying between them must map each list by
        /// hand. PRPaymentOfArrears is the only list name both share.
        /// </summary>
        public List<PRAllowance> PRAllowances { get; set; }
        public List<PRDeduction> PRDeductions { get; set; }
        public List<PRPaymentOfArrears> PRPaymentOfArrears { get; set; }
        public List<PRBIK> PRBIKs { get; set; }
        public List<PROptionalDeduction> PROptionalDeductions { get; set; }
        public List<PROverTime> PROverTimes { get; set; }
        public List<PRTaxExempt> PRTaxExempts { get; set; }
    }

    /// <summary>
    /// The child lists are uninitialized and stay null until assigned.
    /// </summary>
    public class ImportPRTransViewModel : PRTrans
    {
        public List<PRAllowance> PRAllowance { get; set; }
        public List<PRDeduction> PRDeduction { get; set; }
        public List<PRPaymentOfArrears> PRPaymentOfArrears { get; set; }
        public List<PRBIK> PRBIK { get; set; }
        public List<PROptionalDeduction> PROptionalDeduction { get; set; }
        public List<PROverTime> PROverTime { get; set; }
        public List<PRTaxExempt> PRTaxExempt { get; set; }
    }

    /// <summary>
    /// Amounts are nullable except GrossPay, TotalDeduction and NetPay, which default to 0; nothing
    /// here recomputes those three from the other amounts.
    /// </summary>
    public class PRTrans
    {
        public string EmployeeId { get; set; }
        /// <summary>
        /// Period is a non-nullable int, so an unset period is 0.
        /// </summary>
        public int Period { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<short> PayrollType { get; set; }
        public Nullable<decimal> Salary { get; set; }
        public Nullable<decimal> Allowance { get; set; }
        public Nullable<decimal> TaxableAllowance { get; set; }
        public Nullable<decimal> Deduction { get; set; }
        public Nullable<decimal> AdvancePay { get; set; }
        public Nullable<decimal> OverTime { get; set; }
        public Nullable<decimal> DirectorFee { get; set; }
        public Nullable<decimal> Commission { get; set; }
        public Nullable<decimal> Bonus { get; set; }
        public Nullable<decimal> Claim { get; set; }
        public Nullable<decimal> PaymentOfArrears { get; set; }
        public Nullable<decimal> BIK { get; set; }
        public Nullable<decimal> BIKEffectiveAmt { get; set; }
        public Nullable<decimal> PaidLeave { get; set; }
        public Nullable<decimal> UnpaidLeave { get; set; }
        public Nullable<decimal> Loan { get; set; }
        public Nullable<decimal> EmployeeEPF { get; set; }
        public Nullable<decimal> EmployerEPF { get; set; }
        public Nullable<decimal> EmployeeSOCSO { get; set; }
        public Nullable<decimal> EmployerSOCSO { get; set; }
        public Nullable<decimal> EmployeeEIS { get; set; }
        public Nullable<decimal> EmployerEIS { get; set; }
        public Nullable<decimal> CP38 { get; set; }
        public Nullable<decimal> PCBChargeableAmt { get; set; }
        public Nullable<decimal> PCB { get; set; }
        public Nullable<decimal> Zakat { get; set; }
        public Nullable<decimal> EmployeePaidZakat { get; set; }
        public Nullable<decimal> OptionalDeduction { get; set; }
        public Nullable<decimal> OptionalDeductionEffectiveAmt { get; set; }
        public decimal GrossPay { get; set; }
        public decimal TotalDeduction { get; set; }
        public decimal NetPay { get; set; }
        public Nullable<bool> IsCalculated { get; set; }
        public Nullable<bool> IsPreviousValue { get; set; }
        public Nullable<bool> IsYTDValue { get; set; }
    }

    /// <summary>
    /// Carries per-line nullable flags like PayrollItem's, plus TaxableAmt beside Amount.
    /// </summary>
    public class PRAllowance
    {
        public string AllowanceId { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> TaxableAmt { get; set; }
        public Nullable<bool> PayEPF { get; set; }
        public Nullable<bool> PaySOCSO { get; set; }
        public Nullable<bool> PayTax { get; set; }
        public Nullable<bool> PayHRDF { get; set; }
        public Nullable<bool> IsFixed { get; set; }
        public string TaxExemptedRule { get; set; }
        public string NewAllowanceId { get; set; }
    }

    public class PRDeduction
    {
        public string DeductionId { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<bool> PayEPF { get; set; }
        public Nullable<bool> PaySOCSO { get; set; }
        public Nullable<bool> PayTax { get; set; }
        public Nullable<bool> PayHRDF { get; set; }
        public Nullable<bool> IsFixed { get; set; }
        public string NewDeductionId { get; set; }
    }

    /// <summary>
    /// PayEPF and PayTax are plain bools here and default to false, unlike the nullable flags on
    /// the other line types.
    /// </summary>
    public class PRPaymentOfArrears
    {
        public Nullable<short> Year { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public bool PayEPF { get; set; }
        public bool PayTax { get; set; }
        public Nullable<decimal> EPFAmt { get; set; }
        public Nullable<decimal> TaxAmt { get; set; }
        // Arrears fields the import sends (ImportPRTransToServer).
        public string ArrearsType { get; set; }
        /// <summary>
        /// PayrollType is an int? here but a short? on PRTrans, so copying between them needs an
        /// explicit conversion, and a value outside the short range cannot be carried back.
        /// </summary>
        public Nullable<int> PayrollType { get; set; }
        public Nullable<int> PeriodFrom { get; set; }
        public Nullable<int> PeriodTo { get; set; }
        public Nullable<DateTime> EmployeePayrollDate { get; set; }
        public Nullable<decimal> PenaltyAmt { get; set; }
        public Nullable<decimal> EmployerAccrued { get; set; }
        public Nullable<decimal> EmployeeAccrued { get; set; }
    }

    /// <summary>
    /// Amount and EffectiveAmount pair per line, like BIK and BIKEffectiveAmt on PRTrans;
    /// PROptionalDeduction and PRTaxExempt use the same pairing.
    /// </summary>
    public class PRBIK
    {
        public string BIKId { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> EffectiveAmount { get; set; }
    }

    public class PROptionalDeduction
    {
        public string OptionalDeductionId { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> EffectiveAmount { get; set; }
    }

    /// <summary>
    /// Rate, Quantity and Amount are stored separately; nothing here derives Amount from Rate times
    /// Quantity.
    /// </summary>
    public class PROverTime
    {
        public string Description { get; set; }
        public string Unit { get; set; }
        public Nullable<decimal> Rate { get; set; }
        public Nullable<decimal> Quantity { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<bool> PayEPF { get; set; }
        public Nullable<bool> PaySOCSO { get; set; }
        public Nullable<bool> PayTax { get; set; }
        public Nullable<bool> PayHRDF { get; set; }
    }

    public class PRTaxExempt
    {
        public string TaxExemptedRule { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> EffectiveAmount { get; set; }
    }
}
