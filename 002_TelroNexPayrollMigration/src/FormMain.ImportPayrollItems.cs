/*
 * Sends the rows picked in four mapping tables of myDataSet (allowances, deductions, leave types
 * and leave groups) to the payroll web API. Each method runs the same steps. It filters its table
 * to checked rows, turns them into import models and sends them in one call. It then reloads the
 * lookup editor of its grid's EXISTINGCODE column with the server's current list and passes the
 * results to UpdateImportResult. If nothing is selected, the method returns before any network
 * call, so the grid lookup and the result report are left unchanged.
 */
using TelroNex.Payroll.Migration.Models;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        public async Task ImportAllowance()
        {
            var db = myDataSet.Tables[MappingModels.Allowance.Name];
            // SELECT is read as nullable, so both unchecked and null rows are dropped. IsEditable
            // is read as a non-nullable bool, so a DBNull in that column throws
            // InvalidCastException during enumeration.
            EnumerableRowCollection<DataRow> query = from w in db.AsEnumerable()
                                                     where w.Field<bool?>("SELECT") == true && w.Field<bool>("IsEditable")
                                                     select w;
            // A flag column counts as true only when it holds exactly "T". Any other value, null
            // included, gives false. EXISTINGCODE is sent as AllowanceId.
            List<ImportAllowanceModel> allowances = query.Select(s => new ImportAllowanceModel()
            {
                AllowanceId = s.Field<string>("EXISTINGCODE"),
                Code = s.Field<string>("CODE"),
                Description = s.Field<string>("DESCRIPTION"),
                PayEPF = s.Field<string>("EPF") == "T",
                PaySOCSO = s.Field<string>("SOCSO") == "T",
                PayTax = s.Field<string>("TAX") == "T",
                TaxExemptedRule = GetNewTaxExemptedRuleId(s)
            }).ToList();

            // With no selected rows, the method stops here, so no import call is made and no
            // results are reported.
            if (allowances.Count == 0)
                return;

            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportAllowance(allowances, myAspNetLoginUser.CompanyId);
            var gcDropdownItem = ((DevExpress.XtraGrid.Columns.GridColumn)gvAllowance.Columns["EXISTINGCODE"]).ColumnEdit as RepositoryItemLookUpEdit;
            // The list is fetched again after the import so that items created by it show up as
            // choices in the EXISTINGCODE lookup.
            var dropDownItemModel = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetAllowanceList(myAspNetLoginUser.CompanyId);
            gcDropdownItem.DataSource = dropDownItemModel;
            // The deferred query is passed rather than the model list. UpdateImportResult
            // therefore enumerates the filter again against the rows' current values.
            UpdateImportResult(MappingModels.Allowance.DisplayText, query, results);
        }

        public async Task ImportDeduction()
        {

            var db = myDataSet.Tables[MappingModels.Deduction.Name];
            EnumerableRowCollection<DataRow> query = from w in db.AsEnumerable()
                                                     where w.Field<bool?>("SELECT") == true && w.Field<bool>("IsEditable")
                                                     select w;
            // Built like the allowance models, but with no tax-exempted rule field.
            List<ImportDeductionModel> deduction = query.Select(s => new ImportDeductionModel()
            {
                DeductionId = s.Field<string>("EXISTINGCODE"),
                Code = s.Field<string>("CODE"),
                Description = s.Field<string>("DESCRIPTION"),
                PayEPF = s.Field<string>("EPF") == "T",
                PaySOCSO = s.Field<string>("SOCSO") == "T",
                PayTax = s.Field<string>("TAX") == "T"
            }).ToList();

            if (deduction.Count == 0)
                return;

            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportDeduction(deduction, myAspNetLoginUser.CompanyId);
            var gcDropdownItem = ((DevExpress.XtraGrid.Columns.GridColumn)gvDeduction.Columns["EXISTINGCODE"]).ColumnEdit as RepositoryItemLookUpEdit;
            var dropDownItemModel = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetDeductionList(myAspNetLoginUser.CompanyId);
            gcDropdownItem.DataSource = dropDownItemModel;
            UpdateImportResult(MappingModels.Deduction.DisplayText, query, results);
        }

        public async Task ImportLeaveType()
        {
            var db = myDataSet.Tables[MappingModels.LeaveType.Name];
            // Leave types are chosen by an empty EXISTINGCODE rather than by IsEditable.
            // Field<string> turns DBNull into null, so rows holding either null or DBNull match.
            EnumerableRowCollection<DataRow> query = from w in db.AsEnumerable()
                                                     where w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null
                                                     select w;
            List<ImportLeaveTypeModel> leaveType = query.Select(s => new ImportLeaveTypeModel()
            {
                Code = s.Field<string>("LEAVETYPE"),
                Description = s.Field<string>("DESCRIPTION"),
                IsUnpaid = s.Field<string>("ADDTOUNPAID") == "T",
                IsLimited = (short)(s.Field<string>("LIMITED") == "T" ? 1 : 0),
            }).ToList();

            if (leaveType.Count == 0)
                return;

            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportLeaveType(leaveType, myAspNetLoginUser.CompanyId);
            var gcDropdownItem = ((DevExpress.XtraGrid.Columns.GridColumn)gvLeaveType.Columns["EXISTINGCODE"]).ColumnEdit as RepositoryItemLookUpEdit;
            var dropDownItemModel = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetLeaveTypeList(myAspNetLoginUser.CompanyId);
            gcDropdownItem.DataSource = dropDownItemModel;

            UpdateImportResult(MappingModels.LeaveType.DisplayText, query, results);
        }

        public async Task ImportLeaveGroup()
        {
            var db = myDataSet.Tables[MappingModels.LeaveGroup.Name];
            EnumerableRowCollection<DataRow> query = from w in db.AsEnumerable()
                                                     where w.Field<bool?>("SELECT") == true && w.Field<bool>("IsEditable")
                                                     select w;
            // Each leave group row becomes one EmployeeGroup, always marked active, plus the child
            // rows found through LeaveGroupLeaveGroupDTLRelation. A group with three detail rows
            // gives one model with three EmployeeGroupLeaves, and a group with no children gives
            // an empty list. YearFrom, YearTo and DAYSENTITLED are read as non-nullable, so a
            // DBNull there throws. BFMaxDays may be null.
            List<ImportLeaveGroupModel> leaveGroup = query.Select(s => new ImportLeaveGroupModel()
            {
                EmployeeGroup = new EmployeeGroup()
                {
                    EmployeeGroupId = s.Field<string>("EXISTINGCODE"),
                    Title = s.Field<string>("LEAVEGROUP"),
                    IsActive = true
                },

                LeaveGroupDTLs = s.GetChildRows("LeaveGroupLeaveGroupDTLRelation").Select(detailRow =>
                    new EmployeeGroupLeaves()
                    {
                        LeaveTypeId = GetNewLeaveTypeId(detailRow),
                        YearFrom = detailRow.Field<short>("YearFrom"),
                        YearTo = detailRow.Field<short>("YearTo"),
                        EntitledDays = detailRow.Field<decimal>("DAYSENTITLED"),
                        BFMaxDays = detailRow.Field<decimal?>("BFMaxDays")
                    }
                ).ToList()
            }).ToList();

            if (leaveGroup.Count == 0)
                return;

            // All groups and their details go in a single request for the logged-in user's
            // company.
            var results = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).ImportLeaveGroup(leaveGroup, myAspNetLoginUser.CompanyId);
            var gcDropdownItem = ((DevExpress.XtraGrid.Columns.GridColumn)gvLeaveGroup.Columns["EXISTINGCODE"]).ColumnEdit as RepositoryItemLookUpEdit;
            var dropDownItemModel = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetLeaveGroupList(myAspNetLoginUser.CompanyId);
            gcDropdownItem.DataSource = dropDownItemModel;
            // The same deferred query is passed here, so the result report covers the rows that
            // still match the filter.
            UpdateImportResult(MappingModels.LeaveGroup.DisplayText, query, results);
            
        }
    }
}
