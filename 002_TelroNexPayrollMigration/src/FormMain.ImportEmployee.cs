/*
 * Sends the rows the user selected in the form's DataSet to the payroll server as new employees,
 * leave requests and leave balances. A row is sent only when its SELECT flag is true and
 * EXISTINGCODE is null. ImportEmployee turns employee rows into ImportEmployeeModel objects,
 * corrects each active flag against the last month of the loaded payroll transactions, and posts
 * them. It then reloads the EXISTINGCODE lookup from the server's employee list.
 * ImportTransactions awaits the leave, payroll transaction, previous payroll transaction and loan
 * imports one at a time. Each batch reports its results through UpdateImportResult along with the
 * row query that produced it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Utils;
using System.Linq;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex;

using System.Threading.Tasks;
using TelroNex.Payroll.Migration.Application;
using TelroNex.Payroll.Migration.Models;
using System.Media;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Management;
using System.Drawing.Text;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        private async Task ImportEmployee()
        {
            DataTable datatable = this.myDataSet.Tables[MappingModels.Employee.Name];

            // The query is deferred, so each time it is enumerated it reads the table's current
            // SELECT and EXISTINGCODE values again. It is read once to build the list and once
            // more inside UpdateImportResult.
            var query = from w in this.myDataSet.Tables[MappingModels.Employee.Name].AsEnumerable()
                        where w.Field<Boolean?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null
                        select w;

            // Text flags count as true only when they equal "T", so null or any other value gives
            // false. Address parts are joined with single spaces, and null parts add nothing, so
            // four null parts give three spaces. IsForeigner is true only when EMPTYPE is 1.
            // Recurring items come from the child rows of EmployeeRecurringPayrollItemRelation. A
            // DBNull Amount becomes 0. The EPF, SOCSO, TAX and HRDF columns are compared
            // case-insensitively with "true", and DBNull becomes an empty string, which gives
            // false.
            List<ImportEmployeeModel> list = query.Select(s => new ImportEmployeeModel
            {
                Code = s.Field<String>("EMPNO"),
                Name = s.Field<String>("NAME"),
                JobTitle = s.Field<String>("JOBTITLE"),
                Gender = s.Field<String>("SEX"),
                MaritalStatus = GetNewMaritalStatusCode(s),
                Icno = s.Field<String>("NEWICNO"),
                PassportNo = s.Field<String>("PASSPORTNO"),
                ImmigrationNo = s.Field<String>("IMMIGRATIONNO"),
                IsDisable = s.Field<String>("EMPLOYEEDISABLED") == "T" ? true : false,
                Address = s.Field<String>("ADDR1") + " " + s.Field<String>("ADDR2") + " " + s.Field<String>("ADDR3") + " " + s.Field<String>("ADDR4"),
                PhoneNo = s.Field<String>("PHONENO"),
                MobileNo = s.Field<String>("MOBILENO"),
                JoinDate = GetSqlDateTime(s.Field<DateTime?>("JOINDATE")),
                ConfirmDate = GetSqlDateTime(s.Field<DateTime?>("CONFIRMDATE")),
                ResignDate = GetSqlDateTime(s.Field<DateTime?>("RESIGNDATE")),
                PaymentBy = GetNewPaymentBy(s),
                Dob = GetSqlDateTime(s.Field<DateTime?>("DOB")),
                EASerialNo = s.Field<String>("EASERIALNO"),
                TaxNo = s.Field<String>("TAXNO"),
                TaxBranch = s.Field<String>("TAXBRANCH"),
                SOCSONo = s.Field<String>("SOCSONO"),
                EPFNo = s.Field<String>("EPFNO"),
                NK = s.Field<String>("NK"),
                EPFInitial = s.Field<String>("INITIAL"),
                SpouseName = s.Field<String>("SPOUSENAME"),
                IsSpouseWorking = s.Field<String>("WIFEWORKING") == "T" ? true : false,
                SpouseAddress = s.Field<String>("SPOUSEADDRESS1") + " " + s.Field<String>("SPOUSEADDRESS2") + " " + s.Field<String>("SPOUSEADDRESS3") + " " + s.Field<String>("SPOUSEADDRESS4"),
                SpousePhoneNo = s.Field<String>("SPOUSEPHONENO"),
                SpouseTaxNo = s.Field<String>("SPOUSETAXNO"),
                SpouseIcno = s.Field<String>("SPOUSEICNO"),
                IsSpouseDisable = s.Field<String>("SPOUSEDISABLED") == "T" ? true : false,
                DeductibleChildNo = GetNewDeductibleChildNo(s),
                DeductibleChildReliefPoint = s.Field<decimal?>("TAXDEDUCTCHILD"),
                Note = s.Field<String>("NOTE"),
                DepartmentId = GetNewDepartmentId(s),
                RaceId = GetNewRaceId(s),
                CountryId = GetNewCountryId(s),
                EmployeeGroupId = GetNewEmployeeGroupId(s),
                WagesType = GetNewWagesType(s),
                WagesAmt = s.Field<decimal?>("BASICSALARY"),
                PayFrequency = GetNewPayFrequency(s),
                PayHRDF = s.Field<String>("PAYHRDF") == "T" ? true : false,
                EPFId = GetNewEPFId(s),
                SOCSOId = GetNewSOCSOId(s),
                DirectorFee = s.Field<decimal?>("DIRECTORFEE"),
                ASNAmt = s.Field<decimal?>("ASN"),
                TabungHajiAmt = s.Field<decimal?>("TABUNGHAJI"),
                ZakatAmt = s.Field<decimal?>("ZAKAT"),
                IsCompanyPartner = s.Field<String>("DIRECTOR") == "T" ? true : false,
                PayEIS = s.Field<String>("PAYEIS") == "T" ? true : false,
                TaxStatus = GetNewTaxStatus(s),
                IsForeigner = s.Field<short?>("EMPTYPE") == 1,
                SOCSOEmploymentStatus = s.Field<String>("SOCSO_EMPSTATUS"),
                IsActive = s.Field<String>("EMPLOYED") == "T" ? true : false,
                Photo = s.Field<byte[]>("Photo"),
                RecurringPayrollItem = s.GetChildRows("EmployeeRecurringPayrollItemRelation").Select(dtlRow => new PayrollItem
                {
                    PayrollItemType = dtlRow.Field<String>("PayrollItemType"),
                    PayrollItemTypeId = GetNewPayrollItemTypeId(dtlRow),
                    Amount = (dtlRow["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(dtlRow["Amount"])),
                    PayEPF = (dtlRow["EPF"].ToString().ToLower() == bool.TrueString.ToLower() ? true : false),
                    PaySOCSO = (dtlRow["SOCSO"].ToString().ToLower() == bool.TrueString.ToLower() ? true : false),
                    PayTax = (dtlRow["TAX"].ToString().ToLower() == bool.TrueString.ToLower() ? true : false),
                    PayHRDF = (dtlRow["HRDF"].ToString().ToLower() == bool.TrueString.ToLower() ? true : false),
                    TaxExemptedRule = GetNewTaxExemptedRuleId(dtlRow),
                    IsFixed = true
                }).ToList<PayrollItem>(),
                EmployeeBankItem = GetNewEmployeeBankItem(s)
            }).ToList();

            // With no qualifying rows, nothing is posted and the lookup is not refreshed.
            if (list.Count > 0)
            {
                if (this.myPRTransGridViewModels.Count > 0)
                {
                    // The cut-off is the latest Period among the loaded payroll transaction
                    // models. It becomes the last day of that month, and DaysInMonth handles leap
                    // years: month 2 gives day 29 in a leap year and 28 otherwise.
                    int maxPeriod = this.myPRTransGridViewModels.Max(m => m.Period);
                    int year, month;
                    // If the period cannot be converted, every active flag is sent exactly as it
                    // was read.
                    if (TryConvertPeriodToYearMonth(maxPeriod, out year, out month))
                    {
                        DateTime date = new DateTime(year, month, DateTime.DaysInMonth(year, month));

                        // These employees' resign date contradicts their active flag relative to
                        // the cut-off. This covers resigned but still active, and not yet resigned
                        // but inactive. Each case has its active flag flipped to match the cut-off.
                        List<ImportEmployeeModel> reinstatedEmplList = list.Where(w => (w.ResignDate.HasValue && w.ResignDate <= date && w.IsActive == true)
                            || (w.ResignDate.HasValue && w.ResignDate > date && w.IsActive == false)).ToList();

                        // Because the test is <=, a resign date that falls on the cut-off day
                        // counts as resigned. Employees without a resign date are never changed
                        // here.
                        foreach (var empl in reinstatedEmplList)
                        {
                            empl.IsActive = !empl.IsActive;
                        }
                    }
                }

                // The server returns one list of ResultModel for the whole batch. That list goes
                // to UpdateImportResult together with the same row query.
                List<ResultModel> result = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportEmployee(list, myAspNetLoginUser.CompanyId);


                // after import, refresh lookupEditEmplCode
                RepositoryItemLookUpEdit lookUp = this.gvEmployee.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit;
                // The lookup's data source is replaced with the company's full employee list as
                // the server now returns it.
                List<EmployeeSelectionModel> emplList = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetEmployeeList(myAspNetLoginUser.CompanyId);
                lookUp.DataSource = emplList;

                this.UpdateImportResult(MappingModels.Employee.DisplayText, query, result);
            }
        }

        /// <summary>
        /// Each import is awaited before the next one starts. An exception from any of them
        /// propagates and skips the imports that follow.
        /// </summary>
        private async Task ImportTransactions()
        {
            await this.ImportLeaveTrans();
            await this.ImportPRTransToServer();
            await this.ImportPreviousPRTransToServer();
            await this.ImportLoanToServer();
        }

        /// <summary>
        /// The selected leave rows are split on SUBTYPE. Rows marked BF are posted as CFLeave
        /// balances, and all other rows are posted as leave requests.
        /// </summary>
        private async Task ImportLeaveTrans()
        {
            var query = from w in this.myDataSet.Tables[MappingModels.LeaveTrans.Name].AsEnumerable()
                        where w.Field<Boolean?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null
                        select w;

            //import Leave Trans
            {
                // A null SUBTYPE is not equal to "BF", so such rows are sent as leave requests.
                var leaveQuery = query.Where(w => w.Field<String>("SUBTYPE") != "BF");

                // Rows with SUBTYPE "FD" get a null HourlyDate. Every other row carries its
                // TRANSDATE as HourlyDate.
                List<NewLeaveRequesViewModel> list = leaveQuery.Select(s => new NewLeaveRequesViewModel
                {
                    EmployeeId = GetNewEmployeeId(s),
                    LeaveTypeId = GetNewLeaveTypeId(s),
                    FullDays = GetFullDays(s),
                    HourlyDate = (s.Field<String>("SUBTYPE") == "FD" ? (DateTime?)null : GetSqlDateTime(s.Field<DateTime?>("TRANSDATE"))),
                    FromHr = GetNewFromHr(s),
                    ToHr = GetNewToHr(s),
                    Reason = s.Field<String>("NOTE")
                }).ToList<NewLeaveRequesViewModel>();

                // Reasons longer than 150 characters are cut in place before sending, so a
                // 200-character note keeps only its first 150 characters.
                foreach (var w in list.Where(w => w.Reason != null && w.Reason.Length > 150))
                {
                    w.Reason = w.Reason.Substring(0, 150);
                }

                if (list.Count > 0)
                {
                    List<ResultModel> result = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportLeaveTrans(list, myAspNetLoginUser.CompanyId);
                    // The filtered leaveQuery is passed here, not query, so the rows reported
                    // match the rows that were submitted.
                    this.UpdateImportResult(MappingModels.LeaveTrans.DisplayText, leaveQuery, result);
                }
            }

            //import CF LEAVE
            {
                var cfQuery = query.Where(w => w.Field<String>("SUBTYPE") == "BF");

                List<CFLeave> list = cfQuery.Select(s => new CFLeave
                {
                    EmployeeId = GetNewEmployeeId(s),
                    LeaveTypeId = GetNewLeaveTypeId(s),
                    Period = AppFunction.ConvertYearMonthToPeriod(s.Field<DateTime?>("TRANSDATE").HasValue ? s.Field<DateTime?>("TRANSDATE").Value.Year : this.myPayrollYear
                                                                , s.Field<DateTime?>("TRANSDATE").HasValue ? s.Field<DateTime?>("TRANSDATE").Value.Month : 1),
                    CFDays = s.Field<decimal?>("DAYS").GetValueOrDefault()
                }).ToList<CFLeave>();

                if (list.Count > 0)
                {
                    List<ResultModel> result = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportCFLeave(list, myAspNetLoginUser.CompanyId);
                    // The results are reported under the literal label "CF Leave", not under a
                    // MappingModels display text.
                    this.UpdateImportResult("CF Leave", cfQuery, result);
                }
            }
        }
    }
}
