/*
 * Company shapes: UserCompanyModel identifies a company by id, name and registration number, and
 * CompanyDetailViewModel bundles a profile with its bank accounts and contribution settings.
 */
using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration.Models
{
    public class UserCompanyModel
    {
        public string CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string RegistrationNo { get; set; }
    }

    /// <summary>
    /// Neither list is initialized, so CompanyBankItem and CompanyContributionSettingItem are null
    /// until they are assigned or deserialized.
    /// </summary>
    public class CompanyDetailViewModel
    {
        public CompanyProfileViewModel Company { get; set; }
        public List<CompanyBank> CompanyBankItem { get; set; }
        public List<CompanyContributionSetting> CompanyContributionSettingItem { get; set; }
    }

    /// <summary>
    /// Text fields are strings; the leave and rate settings at the end are nullable, so an absent
    /// value stays null instead of becoming zero.
    /// </summary>
    public class CompanyProfileViewModel
    {
        public string CompanyId { get; set; }
        public string SubscriptionId { get; set; }
        public string RegistrationNo { get; set; }
        public string CompanyName { get; set; }
        public string Address { get; set; }
        public string CountryId { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Fax1 { get; set; }
        public string ContactPerson { get; set; }
        public string ContactIcno { get; set; }
        public string ContactDepartment { get; set; }
        public string ContactPosition { get; set; }
        public string Remark { get; set; }
        public string NatureOfBusiness { get; set; }
        public string Epfno { get; set; }
        public string CurrencyCode { get; set; }
        public string Socsono { get; set; }
        public string TaxNo { get; set; }
        public string EmployerFileNo { get; set; }
        public string TaxBranch { get; set; }
        public string TaxAddress { get; set; }
        public string EPFAddress { get; set; }
        public string SOCSOAddress { get; set; }
        /// <summary>
        /// YearOfServiceFrom, LeaveCalcMethod and LeaveCutOffDate are nullable shorts, so a value
        /// must fit the short range.
        /// </summary>
        public Nullable<short> YearOfServiceFrom { get; set; }
        public Nullable<decimal> RoundUpEntitleTo { get; set; }
        public Nullable<short> LeaveCalcMethod { get; set; }
        public Nullable<decimal> Hrdfrate { get; set; }
        public Nullable<short> LeaveCutOffDate { get; set; }
    }

    public class CompanyBank
    {
        public string Id { get; set; }
        public string BankId { get; set; }
        public string AccountNo { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// Unlike most flags elsewhere, the three Pay flags are plain bools, so a missing value reads
    /// as false.
    /// </summary>
    public class CompanyContributionSetting
    {
        public string ContributionSettingId { get; set; }
        public bool PayEPF { get; set; }
        public bool PaySOCSO { get; set; }
        public bool PayTax { get; set; }
    }

}
