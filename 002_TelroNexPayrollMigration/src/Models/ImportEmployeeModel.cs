/*
 * Employee shapes for migration. EmployeeSelectionModel holds identifying fields, Employee holds
 * the full record, and ImportEmployeeModel extends it with recurring payroll items and bank
 * accounts. PayrollItem and EmployeeBank describe those child entries, and each carries its own
 * EmployeeId.
 */
using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    /// <summary>
    /// Uses ICNo where Employee uses Icno; Newtonsoft matches property names case-insensitively
    /// when reading, but copying in code must pair the names by hand.
    /// </summary>
    public class EmployeeSelectionModel
    {
        public string EmployeeId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ICNo { get; set; }
        public string PassportNo { get; set; }
    }

    /// <summary>
    /// Inherits every Employee member, so Newtonsoft writes one flat object with the two lists
    /// beside the employee fields. Both lists are null until they are set.
    /// </summary>
    public class ImportEmployeeModel: Employee
    {
        public List<PayrollItem> RecurringPayrollItem { get; set; }
        public List<EmployeeBank> EmployeeBankItem { get; set; }
    }

    /// <summary>
    /// Most flags, dates and amounts are nullable, so an absent value stays null instead of
    /// becoming false, a minimum date or zero; code that reads them must handle null.
    /// </summary>
    public class Employee
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string JobTitle { get; set; }
        public string Gender { get; set; }
        public string MaritalStatus { get; set; }
        public string Icno { get; set; }
        public string PassportNo { get; set; }
        public string ImmigrationNo { get; set; }
        public Nullable<bool> IsDisable { get; set; }
        public string Address { get; set; }
        public string PhoneNo { get; set; }
        public string MobileNo { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<DateTime> JoinDate { get; set; }
        public Nullable<DateTime> ConfirmDate { get; set; }
        public Nullable<DateTime> ResignDate { get; set; }
        public string PaymentBy { get; set; }
        public Nullable<DateTime> Dob { get; set; }
        public string EASerialNo { get; set; }
        public string TaxNo { get; set; }
        public string TaxBranch { get; set; }
        public string SOCSONo { get; set; }
        public string EPFNo { get; set; }
        public string NK { get; set; }
        public string EPFInitial { get; set; }
        public string SpouseName { get; set; }
        public Nullable<bool> IsSpouseWorking { get; set; }
        public string SpouseAddress { get; set; }
        public string SpousePhoneNo { get; set; }
        public string SpouseMobileNo { get; set; }
        public string SpouseTaxNo { get; set; }
        public string SpouseIcno { get; set; }
        public Nullable<bool> IsSpouseDisable { get; set; }
        public Nullable<short> DeductibleChildNo { get; set; }
        public Nullable<decimal> DeductibleChildReliefPoint { get; set; }
        public string Note { get; set; }
        public Nullable<decimal> LeaveBalance { get; set; }
        /// <summary>
        /// Links to related records such as department, race, country, branch, leave group and
        /// calendar are held as string ids, not as objects.
        /// </summary>
        public string DepartmentId { get; set; }
        public string RaceId { get; set; }
        public string CountryId { get; set; }
        public string EmployeeGroupId { get; set; }
        public string BranchId { get; set; }
        public string ProjectId { get; set; }
        public string LeaveGroupId { get; set; }
        public string OverTimeId { get; set; }
        public string CalendarId { get; set; }
        public string LevyId { get; set; }
        public string WagesType { get; set; }
        public Nullable<decimal> WagesAmt { get; set; }
        public Nullable<short> PayFrequency { get; set; }
        public Nullable<bool> PayHRDF { get; set; }
        public string ZakatNo { get; set; }
        public string TabungHajiNo { get; set; }
        public string ASNNo { get; set; }
        public string Superior { get; set; }
        public string EmergencyName { get; set; }
        public string EmergencyPhoneNo { get; set; }
        public string EmergencyRelationship { get; set; }
        public string Education { get; set; }
        public string WorkingExperience { get; set; }
        public string AspNetUserId { get; set; }
        public string EPFId { get; set; }
        public string SOCSOId { get; set; }
        public Nullable<bool> IsEPFByEmployer { get; set; }
        public Nullable<bool> IsSOCSOByEmployer { get; set; }
        public Nullable<bool> IsTaxByEmployer { get; set; }
        public Nullable<decimal> DirectorFee { get; set; }
        public Nullable<decimal> ASNAmt { get; set; }
        public Nullable<decimal> TabungHajiAmt { get; set; }
        public Nullable<decimal> ZakatAmt { get; set; }
        public Nullable<bool> IsCompanyPartner { get; set; }
        public Nullable<bool> PayEIS { get; set; }
        public string TaxStatus { get; set; }
        public Nullable<bool> IsForeigner { get; set; }
        public string SOCSOEmploymentStatus { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string and reads it back the same way.
        /// </summary>
        public byte[] Photo { get; set; }
    }

    /// <summary>
    /// Amount is a non-nullable decimal that defaults to 0, while LimitAmt, the dates and the flags
    /// are nullable.
    /// </summary>
    public class PayrollItem
    {
        public string EmployeeId { get; set; }
        public string PayrollItemId { get; set; }
        public string PayrollItemDescription { get; set; }
        public string PayrollItemType { get; set; }
        public string PayrollItemTypeId { get; set; }
        public Nullable<decimal> LimitAmt { get; set; }
        public decimal Amount { get; set; }
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<bool> PayEPF { get; set; }
        public Nullable<bool> PaySOCSO { get; set; }
        public Nullable<bool> PayTax { get; set; }
        public Nullable<bool> PayHRDF { get; set; }
        public string TaxExemptedRule { get; set; }
        public Nullable<bool> IsFixed { get; set; }
        public Nullable<bool> CanHasExtras { get; set; }
        /// <summary>
        /// Extras and Formula are free strings; no structure is enforced on them here.
        /// </summary>
        public string Extras { get; set; }
        public string Formula { get; set; }
    }

    /// <summary>
    /// SalaryPercent is a nullable short and IsMain a nullable bool; nothing in the class relates
    /// the percentages across an employee's accounts or limits how many accounts are main.
    /// </summary>
    public class EmployeeBank
    {
        public string Id { get; set; }
        public string EmployeeId { get; set; }
        public string BankId { get; set; }
        public string AccountNo { get; set; }
        public string BeneficiaryName { get; set; }
        public string State { get; set; }
        public string Extras { get; set; }
        public Nullable<short> SalaryPercent { get; set; }
        public Nullable<bool> IsMain { get; set; }
    }
}
