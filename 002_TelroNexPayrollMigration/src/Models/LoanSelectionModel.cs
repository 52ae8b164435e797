/*
 * Loan shapes: a selection row whose computed Code labels a loan, an import model with a loan's
 * header amounts and dates, and repayment detail rows with one Period each.
 */
using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    public class LoanSelectionModel
    {
        public string LoanId { get; set; }
        public string EmployeeCode { get; set; }
        public string Description { get; set; }
        public DateTime StartDate { get; set; }
        public decimal LoanAmt { get; set; }
        public decimal TotalPaidAmt { get; set; }
        public string Code
        {
            get
            {
                // The slash in the format is the current culture's date separator, so the same
                // loan can give different text under different cultures; a null EmployeeCode makes
                // the text start with " - ".
                return EmployeeCode + " - " + StartDate.ToString("dd/MM/yyyy");
            }
        }
    }

    public class ImportLoanModel
    {
        public string EmployeeId {get; set;}
        public string Description { get; set; }
        public decimal LoanAmt { get; set; }
        public decimal? InterestAmt { get; set; }
        public decimal TotalPaidAmt { get; set; }
        public int RepaymentMonths { get; set; }
        public decimal? LastPaymentAmt { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime LastPaymentDate { get; set; }
        public decimal? LastRepaymentInterest { get; set; }
        public decimal? InterestDiscountAmt { get; set; }

        /// <summary>
        /// Repayment detail rows of the imported loan; each row's paid fields are nullable, so a
        /// row can have them unset.
        /// </summary>
        public List<LoanDtl> LoanDTLs { get; set; }
    }

    public class LoanDtl
    {
        public int Period { get; set; }
        public decimal RepaymentAmt { get; set; }
        public string PrtansId { get; set; }
        public decimal? RepaymentInterest { get; set; }
        public decimal? PaidAmt { get; set; }
        public int? PaidPeriod { get; set; }
    }
}
