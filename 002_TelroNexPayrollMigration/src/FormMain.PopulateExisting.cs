using TelroNex.Payroll.Migration.Models;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        private async Task PopulateExistingEPF()
        {
            var fbData = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetEPFList(this.myAspNetLoginUser.CompanyId);
            // When the service returns null, filteredData is null and every local row falls
            // through to NEW.
            var filteredData = fbData?.Select(s => new
            {
                s.EPFId,
                Code = this.GetCheckingString(s.Code),
                Description = this.GetCheckingString(s.Description)
            }).ToList();

            var dt = this.myDataSet.Tables[Models.MappingModels.EPF.Name];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var oldCode = this.GetCheckingString(dt.Rows[i]["EPFCode"].ToString());
                var oldDescription = this.GetCheckingString(dt.Rows[i]["DESCRIPTION"].ToString());
                // EPF schemes match on code only, so a scheme is either NEW or EXISTED and never
                // UPDATE.
                var matchedEPF = filteredData?.Where(w => w.Code == oldCode)?.FirstOrDefault();
                // EXISTINGCODE holds the online record ID, shown through the lookup editor whose
                // list is the full online result.
                dt.Rows[i]["EXISTINGCODE"] = matchedEPF?.EPFId ?? (object)DBNull.Value;
                // DBNull.ToString() returns an empty string, so an empty EXISTINGCODE here means
                // no online match.
                dt.Rows[i]["ADDUPDATE"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty ? "NEW" : "EXISTED");
                dt.Rows[i]["SELECT"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty);
                dt.Rows[i]["IsEditable"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty);
                dt.Rows[i]["ErrorMessage"] = "";
                dt.Rows[i].EndEdit();
            }

            ((this.gvEPF.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit)).DataSource = fbData;
            // The grid is bound only after every row is classified, so it first shows the finished
            // status values.
            this.grdEPF.DataSource = dt;
        }

        private async Task PopulateExistingAllowance()
        {
            var fbData = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetAllowanceList(this.myAspNetLoginUser.CompanyId);
            this.myAllowanceList = fbData;
            var filteredData = fbData?.Select(s => new
            {
                s.AllowanceId,
                Code = this.GetCheckingString(s.Code),
                Description = s.Description ?? "",
                s.PayEPF,
                s.PaySOCSO,
                s.PayTax,
                s.TaxExemptedRule
            }).ToList();

            var dt = this.myDataSet.Tables[Models.MappingModels.Allowance.Name];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var oldCode = this.GetCheckingString(dt.Rows[i]["CODE"].ToString());
                var matchedAllowance = filteredData?.Where(w => w.Code == oldCode)?.FirstOrDefault();

                string update;
                if (matchedAllowance == null)
                    update = "NEW";
                else
                {
                    var tmpDescription = dt.Rows[i]["DESCRIPTION"].ToString();
                    var tmpEPF = dt.Rows[i]["EPF"].ToString() == "T";
                    var tmpSOCSO = dt.Rows[i]["SOCSO"].ToString() == "T";
                    var tmpTAX = dt.Rows[i]["TAX"].ToString() == "T";
                    // The local tax exemption value is first mapped to the online rule ID so that
                    // both sides use the same kind of value.
                    var tmpTaxExemptedRule = this.GetNewTaxExemptedRuleId(dt.Rows[i]);

                    // The local Y/N flags are stored as "T" or other text. The description is
                    // compared as read, against the online description with null turned into "".
                    // Any flag, description or tax exemption rule difference gives UPDATE.
                    if (tmpDescription == matchedAllowance.Description.ToString() && tmpEPF == matchedAllowance.PayEPF && tmpSOCSO == matchedAllowance.PaySOCSO && tmpTAX == matchedAllowance.PayTax && tmpTaxExemptedRule == matchedAllowance.TaxExemptedRule)
                        update = "EXISTED";
                    else
                        update = "UPDATE";
                }

                dt.Rows[i]["EXISTINGCODE"] = matchedAllowance?.AllowanceId ?? (object)DBNull.Value;
                dt.Rows[i]["ADDUPDATE"] = update;
                // Rows that need a change start selected and editable. Rows already identical
                // online are unselected and locked.
                dt.Rows[i]["SELECT"] = (update != "EXISTED");
                dt.Rows[i]["IsEditable"] = (update != "EXISTED");
                dt.Rows[i]["ErrorMessage"] = string.Empty;
                dt.Rows[i].EndEdit();
            }

            ((this.gvAllowance.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit)).DataSource = this.myAllowanceList;
            this.grdAllowance.DataSource = dt;
        }

        private async Task PopulateExistingDeduction()
        {
            var fbData = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetDeductionList(this.myAspNetLoginUser.CompanyId);
            this.myDeductionList = fbData;
            var filteredData = fbData?.Select(s => new
            {
                s.DeductionId,
                Code = this.GetCheckingString(s.Code),
                Description = s.Description ?? "",
                s.PayEPF,
                s.PaySOCSO,
                s.PayTax
            }).ToList();

            var dt = this.myDataSet.Tables[Models.MappingModels.Deduction.Name];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var oldCode = this.GetCheckingString(dt.Rows[i]["Code"].ToString());
                var matchedDeduction = filteredData?.Where(w => w.Code == oldCode)?.FirstOrDefault();

                string update;
                if (matchedDeduction == null)
                    update = "NEW";
                else
                {
                    var tmpDescription = dt.Rows[i]["DESCRIPTION"].ToString();
                    var tmpEPF = dt.Rows[i]["EPF"].ToString() == "T";
                    var tmpSOCSO = dt.Rows[i]["SOCSO"].ToString() == "T";
                    var tmpTAX = dt.Rows[i]["TAX"].ToString() == "T";

                    if (tmpDescription == matchedDeduction.Description.ToString() && tmpEPF == matchedDeduction.PayEPF && tmpSOCSO == matchedDeduction.PaySOCSO && tmpTAX == matchedDeduction.PayTax)
                        update = "EXISTED";
                    else
                        update = "UPDATE";
                }

                dt.Rows[i]["EXISTINGCODE"] = matchedDeduction?.DeductionId ?? (object)DBNull.Value;
                dt.Rows[i]["ADDUPDATE"] = update;
                dt.Rows[i]["SELECT"] = (update != "EXISTED");
                dt.Rows[i]["IsEditable"] = (update != "EXISTED");
                dt.Rows[i]["ErrorMessage"] = string.Empty;
                dt.Rows[i].EndEdit();
            }

            ((this.gvDeduction.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit)).DataSource = this.myDeductionList;
            this.grdDeduction.DataSource = dt;
        }

        private async Task PopulateExistingLeaveType()
        {
            var fbData = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetLeaveTypeList(this.myAspNetLoginUser.CompanyId);
            var filteredData = fbData?.Select(s => new
            {
                s.LeaveTypeId,
                Code = this.GetCheckingString(s.Code),
                Description = this.GetCheckingString(s.Description)
            }).ToList();

            var dt = this.myDataSet.Tables[Models.MappingModels.LeaveType.Name];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var oldCode = this.GetCheckingString(dt.Rows[i]["LEAVETYPE"].ToString());
                var oldDescription = this.GetCheckingString(dt.Rows[i]["DESCRIPTION"].ToString());
                // Leave types match on code or description, and the first online record found
                // wins. A renamed type with the same description is therefore still EXISTED.
                var matchedLeaveType = filteredData?.Where(w => w.Code == oldCode || w.Description == oldDescription)?.FirstOrDefault();
                dt.Rows[i]["EXISTINGCODE"] = matchedLeaveType?.LeaveTypeId ?? (object)DBNull.Value;
                dt.Rows[i]["ADDUPDATE"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty ? "NEW" : "EXISTED");
                dt.Rows[i]["SELECT"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty);
                dt.Rows[i]["IsEditable"] = (dt.Rows[i]["EXISTINGCODE"].ToString() == string.Empty);
                dt.Rows[i]["ErrorMessage"] = "";
                dt.Rows[i].EndEdit();
            }

            ((this.gvLeaveType.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit)).DataSource = fbData;
            this.grdLeaveType.DataSource = dt;
        }

#if SECOND_COPY // second copy of the leave group comparison (another file layout: GROUPNAME, EmployeeGroupLeave), built from FormMain.LoadExisting.cs LoadLeaveGroup
        /// <summary>
        /// Leave groups match on code only. A matched group is UPDATE only when a local entitlement
        /// rule is missing online.
        /// </summary>
        private async Task PopulateExistingLeaveGroup()
        {
            var fbData = await HttpClientHelper.GetOrCreate(this.myAspNetLoginUser.APIKey).GetLeaveGroupList(this.myAspNetLoginUser.CompanyId);
            var filteredData = fbData?.Select(s => new
            {
                s.LeaveGroupId,
                Code = this.GetCheckingString(s.Code),
                AnnualLeaves = s.AnnualLeaves.ToList()
            }).ToList();

            var dt = this.myDataSet.Tables[Models.MappingModels.LeaveGroup.Name];

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var oldCode = this.GetCheckingString(dt.Rows[i]["GROUPNAME"].ToString());
                var matchedEPF = filteredData?.Where(w => w.Code == oldCode)?.FirstOrDefault();
                List<EmployeeGroupLeaves> leaveTypesInGroups = new List<EmployeeGroupLeaves>();

                var tmpGroupName = dt.Rows[i]["GROUPNAME"].ToString();
                if (matchedEPF == null)
                {
                    dt.Rows[i]["EXISTINGCODE"] = DBNull.Value;
                    dt.Rows[i]["ADDUPDATE"] = "NEW";
                    dt.Rows[i]["SELECT"] = true;
                    dt.Rows[i]["IsEditable"] = true;
                }
                else
                {
                    // Doubling single quotes keeps a group name containing an apostrophe from
                    // breaking the DataTable.Select filter string.
                    System.Data.DataRow[] selectRows = this.myDataSet.Tables[Models.MappingModels.EmployeeGroupLeave.Name].Select($"[LeaveGroup]='{tmpGroupName.Replace("'", "''")}'");
                    if (selectRows != null && selectRows.Length > 0)
                    {
                        int j = 0;
                        while (j < selectRows.Length)
                        {
                            System.Data.DataRow row = selectRows[j];
                            string leaveTypeId;
                            // A DBNull or non-string LEAVETYPE skips the rule, so it can never
                            // turn the group into UPDATE.
                            if (row["LEAVETYPE"] is string fileFieldLeaveType)
                            {
                                // The leave type is resolved from myLeaveTypeList, not from this
                                // group's online data. A type with no online record is skipped and
                                // does not count as a difference.
                                leaveTypeId = this.myLeaveTypeList?.Where(w => this.GetCheckingString(w.Code) == fileFieldLeaveType)?.FirstOrDefault()?.LeaveTypeId;
                                if (!string.IsNullOrEmpty(leaveTypeId))
                                {
                                    // Convert.ToInt16 rounds a fractional decimal to the nearest
                                    // even number (2.5 becomes 2). It throws OverflowException
                                    // outside -32768..32767.
                                    var yearFrom = row["YEARFROM"] == DBNull.Value ? (short)0 : Convert.ToInt16(Convert.ToDecimal(row["YEARFROM"]));
                                    // A missing YEARFROM counts as 0 and a missing YEARTO as 99
                                    // for this comparison, so an open-ended local rule matches
                                    // only an online rule stored with these same bounds.
                                    var yearTo = row["YEARTO"] == DBNull.Value ? (short)99 : Convert.ToInt16(Convert.ToDecimal(row["YEARTO"]));
                                    var entitledDays = row["ENTITLEDDAYS"] == DBNull.Value ? 0 : Convert.ToDecimal(Convert.ToDecimal(row["ENTITLEDDAYS"]));
                                    // A null or blank BFMAXIMUM becomes null, and lifted decimal?
                                    // equality treats null as equal to null, so a group with no
                                    // B/F limit on either side still matches.
                                    decimal? bfMaxDays = row["BFMAXIMUM"] == DBNull.Value || row["BFMAXIMUM"].ToString() == "" ? (decimal?)null : Convert.ToDecimal(Convert.ToDecimal(row["BFMAXIMUM"]));

                                    // A local rule counts as present only when leave type, year
                                    // range, entitled days and B/F maximum all equal one online
                                    // rule. Any unmatched rule makes the group UPDATE. Online
                                    // rules with no local counterpart never do.
                                    if (matchedEPF.AnnualLeaves.Where(w => w.LeaveTypeId.Equals(leaveTypeId) && w.YearFrom == yearFrom && w.YearTo == yearTo && w.EntitledDays == entitledDays && w.BFMaxDays == bfMaxDays)?.FirstOrDefault() != null)
                                    { }
                                    else
                                    {
                                        leaveTypesInGroups.Add(new EmployeeGroupLeaves()
                                        {
                                            LeaveTypeId = leaveTypeId,
                                            YearFrom = yearFrom,
                                            YearTo = yearTo,
                                            EntitledDays = entitledDays,
                                            BFMaxDays = bfMaxDays
                                        });
                                    }
                                }
                            }
                            row = null;
                            j++;
                        }
                    }
                    dt.Rows[i]["EXISTINGCODE"] = matchedEPF?.LeaveGroupId ?? (object)DBNull.Value;
                    dt.Rows[i]["ADDUPDATE"] = (leaveTypesInGroups.Count == 0 ? "EXISTED" : "UPDATE");
                    dt.Rows[i]["SELECT"] = (leaveTypesInGroups.Count != 0);
                    dt.Rows[i]["IsEditable"] = (leaveTypesInGroups.Count != 0);
                    dt.Rows[i]["ErrorMessage"] = "";
                    dt.Rows[i].EndEdit();
                }
            }

            ((this.gvLeaveGroup.Columns["EXISTINGCODE"].ColumnEdit as RepositoryItemLookUpEdit)).DataSource = this.myLeaveGroupList;
            this.grdLeaveGroup.DataSource = dt;
        }
#endif
    }
}
