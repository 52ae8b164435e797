using TelroNex.Payroll.Migration.Models;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        private async Task ImportCompanyProfile()
        {
            // Only the first selected profile row is sent (see FirstOrDefault below). The query is
            // deferred, so it is evaluated again when passed to UpdateImportCompanyProfileResult.
            var result = this.myDataSet.Tables[MappingModels.CompanyProfile.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true);
            // Bank rows are sent only when they are mapped to an existing code. The other imports
            // below do the opposite and send only unmapped rows.
            var bankResult = this.myDataSet.Tables[MappingModels.Bank.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") != null);
            // Company name and registration number come from the logged-in user, not from the
            // legacy row. Null address parts become empty text, so "Lot 1", "Jalan 2", null, null
            // gives "Lot 1 Jalan 2  " with trailing spaces.
            CompanyDetailViewModel entity = new CompanyDetailViewModel
            {
                Company = result.Select(s => new CompanyProfileViewModel()
                {
                    CompanyName = this.myAspNetLoginUser.CompanyName,
                    RegistrationNo = this.myAspNetLoginUser.CompanyRegistrationNo,
                    Address = $"{s.Field<string>("ADDRESS1")} {s.Field<string>("ADDRESS2")} {s.Field<string>("ADDRESS3")} {s.Field<string>("ADDRESS4")}",
                    CountryId = this.GetNewCountryId(s),
                    Phone1 = s.Field<string>("PHONE1"),
                    Phone2 = s.Field<string>("PHONE2"),
                    Fax1 = s.Field<string>("FAX1"),
                    ContactPerson = s.Field<string>("CONTACTPERSON"),
                    ContactIcno = s.Field<string>("CONTACTICNO"),
                    ContactDepartment = s.Field<string>("CONTACTDEPARTMENT"),
                    ContactPosition = s.Field<string>("CONTACTPOSITION"),
                    Remark = s.Field<string>("REMARK"),
                    NatureOfBusiness = s.Field<string>("BIZNATURE"),
                    Epfno = s.Field<string>("EPFNO"),
                    CurrencyCode = s.Field<string>("CURRENCYCODE"),
                    Socsono = s.Field<string>("SOCSONO"),
                    TaxNo = s.Field<string>("TAXNO"),
                    EmployerFileNo = s.Field<string>("EMPLOYERFILENO"),
                    TaxBranch = s.Field<string>("TAXBRANCH"),
                    TaxAddress = $"{s.Field<string>("TAXADDR1")} {s.Field<string>("TAXADDR2")} {s.Field<string>("TAXADDR3")} {s.Field<string>("TAXADDR4")}",
                    EPFAddress = $"{s.Field<string>("EPFADDR1")} {s.Field<string>("EPFADDR2")} {s.Field<string>("EPFADDR3")} {s.Field<string>("EPFADDR4")}",
                    SOCSOAddress = $"{s.Field<string>("SOCSOADDR1")} {s.Field<string>("SOCSOADDR2")} {s.Field<string>("SOCSOADDR3")} {s.Field<string>("SOCSOADDR4")}",
                    YearOfServiceFrom = s.Field<short?>("YEAROFSERVICEFROM"),
                    RoundUpEntitleTo = s.Field<decimal?>("ROUNDUPENTITLETO"),
                    LeaveCalcMethod = s.Field<short?>("LEAVECALCMETHOD"),
                    Hrdfrate = s.Field<decimal?>("HRDF"),
                    LeaveCutOffDate = s.Field<short?>("DAYOFSERVICE"),
                }).FirstOrDefault(),
            };

            // Banks and contribution settings are attached only when a profile row is selected.
            // Without one, nothing is uploaded.
            if (entity.Company != null)
            {
                entity.CompanyBankItem = bankResult.Select(s => new CompanyBank
                {
                    Id = s.Field<string>("Id"),
                    BankId = s.Field<string>("EXISTINGCODE"),
                    AccountNo = s.Field<string>("BANKACCNO")?.Trim(),
                    Address = s.Field<string>("Address"),
                }).ToList();

                // Rows with TransType "O" are left out. Flags are compared as text, ignoring case,
                // so a null or DBNull value counts as false.
                entity.CompanyContributionSettingItem = this.myDataSet.Tables["ContributionSetting"].AsEnumerable().Where(w => w.Field<string>("TransType") != "O").Select(s => new CompanyContributionSetting()
                {
                    ContributionSettingId = this.GetNewContributionSettingId(s),
                    PayEPF = s["EPF"].ToString().ToLower() == bool.TrueString.ToLower(),
                    PaySOCSO = s["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower(),
                    PayTax = s["TAX"].ToString().ToLower() == bool.TrueString.ToLower(),
                }).ToList();
            }

            if (entity != null && entity.Company != null)
            {
                var resultModel = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).EditCompanyDetail(entity, this.myAspNetLoginUser.CompanyId);
                // The bank list is fetched after the edit so it includes banks the edit just
                // created.
                var companyBankResult = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetCompanyBankList(this.myAspNetLoginUser.CompanyId);
                this.UpdateImportCompanyProfileResult(result, resultModel, bankResult, companyBankResult);
            }
        }

        private async Task ImportDepartment()
        {
            // Only selected rows with no existing code are uploaded. The query is deferred and
            // evaluated again when passed to UpdateImportResult.
            var result = this.myDataSet.Tables[MappingModels.Department.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);

            var entity = result.Select(s => new ImportDepartmentModel()
            {
                Code = s.Field<string>("DEPTCODE"),
                Description = s.Field<string>("DESCRIPTION"),
            }).ToList();

            // With nothing to import, both calls are skipped and the lookup list is left as it
            // was.
            if (entity.Count > 0)
            {
                var resultModel = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).ImportDepartment(entity, this.myAspNetLoginUser.CompanyId);
                var departmentColumn = this.gvDepartment.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit;

                // The list is fetched after the import so the new departments can be picked in the
                // EXISTINGCODE lookup.
                var departmentSelectionResult = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetDepartmentList(this.myAspNetLoginUser.CompanyId);

                departmentColumn.DataSource = departmentSelectionResult;
                this.UpdateImportResult(MappingModels.Department.DisplayText, result, resultModel);
            }
        }

        private async Task ImportEPF()
        {
            // Only selected rows with no existing code are uploaded. The query is deferred like
            // the department one.
            var result = this.myDataSet.Tables[MappingModels.EPF.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);

            // Missing share amounts are sent as 0 rather than null.
            var entity = result.Select(s => new ImportEPFModel()
            {
                Code = s.Field<string>("EPFCODE"),
                Description = s.Field<string>("DESCRIPTION"),
                EmployeeRateType = s.Field<string>("EMPLOYEESHARETYPE"),
                EmployeeRate = s.Field<decimal?>("EMPLOYEESHARE") ?? 0.00M,
                EmployerRateType = s.Field<string>("EMPLOYERSHARETYPE"),
                EmployerRate = s.Field<decimal?>("EMPLOYERSHARE") ?? 0.00M,
                EmployerRate2 = s.Field<decimal?>("EMPLOYERSHARE2") ?? 0.00M,
            }).ToList();

            if (entity.Count > 0)
            {
                var resultModel = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).ImportEPF(entity, this.myAspNetLoginUser.CompanyId);
                var epfColumn = this.gvEPF.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit;

                // The list is fetched after the import so the new codes appear in the lookup.
                var epfSelectionResult = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetEPFList(this.myAspNetLoginUser.CompanyId);

                epfColumn.DataSource = epfSelectionResult;
                this.UpdateImportResult(MappingModels.EPF.DisplayText, result, resultModel);
            }
        }

#if SECOND_COPY // second copy of ImportAllowance, built from FormMain.ImportPayrollItems.cs (the fuller one: ids, flags, tax rule)
        private async Task ImportAllowance()
        {
            // Only selected rows with no existing code are uploaded. The query is deferred and
            // evaluated again in UpdateImportResult.
            var result = this.myDataSet.Tables[MappingModels.Allowance.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null);

            var entity = result.Select(s => new ImportAllowanceModel()
            {
                Code = s.Field<string>("ALOWCODE"),
                Description = s.Field<string>("DESCRIPTION"),
            }).ToList();

            if (entity.Count > 0)
            {
                var resultModel = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).ImportAllowance(entity, this.myAspNetLoginUser.CompanyId);
                var allowanceColumn = this.gvAllowance.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit;

                // The list is fetched after the import so the new allowances appear in the lookup.
                var allowanceSelectionResult = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetAllowanceList(this.myAspNetLoginUser.CompanyId);

                allowanceColumn.DataSource = allowanceSelectionResult;
                this.UpdateImportResult(MappingModels.Allowance.DisplayText, result, resultModel);
            }
        }
#endif
    }
}
