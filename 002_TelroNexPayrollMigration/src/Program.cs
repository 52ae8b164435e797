using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Linq;
using CYDETOR.Data;
using System.Threading.Tasks;
using TelroNex.Payroll.Migration.Models;

using Convert = System.Convert;
namespace TelroNex.Payroll.Migration
{
    public partial class FormMain
    {
        /// <summary>
        /// Matches each legacy department to an online one by normalized code or description.
        /// Unmatched rows become NEW and are preselected and editable. Matched rows are locked.
        /// </summary>
        public async Task CompareDepartmentData()
        {
            var listDepartment = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetDepartmentList(myAspNetLoginUser.CompanyId);
            var checkList = listDepartment?.Select(s => new { DepartmentId = s.DepartmentId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtDepartment = myDataSet.Tables[MappingModels.Department.Name];
            for (int i = 0; i < dtDepartment.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtDepartment.Rows[i]["DEPTCODE"].ToString()),
                    description = GetCheckingString(dtDepartment.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtDepartment.Rows[i];
                // Code OR description is enough, and the first online record in list order wins.
                // With a null online list, every row is unmatched.
                row["EXISTINGCODE"] = checkList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.DepartmentId ?? (object)DBNull.Value;
                // A DBNull value prints as an empty string, so "" here means no match was found.
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                // Commits the row edit so the grid sees the new values.
                row.EndEdit();
            }

            // The lookup editor lists the online records, so a user can map a row by hand.
            var repo = (gvDepartment.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listDepartment;
            grdDepartment.DataSource = dtDepartment;
        }

        public async Task CompareBankData()
        {
            var companyBanks = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetCompanyBankList(myAspNetLoginUser.CompanyId);
            var listCompanyBankCheck = companyBanks?.Select(s => new { Id = s.Id, BankId = s.BankId, AccountNo = GetCheckingString(s.AccountNo) }).ToList();

            var listBank = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetBankList(myAspNetLoginUser.CompanyId);
            var listBankCheck = listBank?.Select(s => new { BankId = s.BankId, Name = s.Name.ToLowerInvariant().Replace(" ", "") }).ToList();

            var dtBank = myDataSet.Tables[MappingModels.Bank.Name];
            // Added only once, because adding a column name that already exists throws on a second
            // run.
            if (dtBank.Columns["Id"] == null)
                dtBank.Columns.Add("Id", typeof(string));
            var matchCheck = 0;
            for (int i = 0; i < dtBank.Rows.Count; ++i)
            {
                var value = new
                {
                    accountNo = GetCheckingString(dtBank.Rows[i]["BANKACCNO"].ToString()),
                    name = GetCheckingString(dtBank.Rows[i]["BANKNAME"].ToString())
                };

                object Idvalue = DBNull.Value;
                object BankIdvalues = DBNull.Value;

                // Bank rows are keyed on the normalized account number first. The name is only a
                // fallback.
                var checkItem = listCompanyBankCheck?.Where(w => w.AccountNo == value.accountNo).FirstOrDefault();
                if (checkItem == null)
                {
                    // Normalizes the legacy bank name before the loose match, e.g. "maybankberhad"
                    // becomes "maybankbhd" and is then swapped for the name the bank list is
                    // searched with.
                    var name2 = value.name.Replace("berhad", "bhd");
                    if (name2 == "maybankbhd") name2 = "malayanbankingberhad";
                    // Tries an exact name first, then any bank name containing the normalized one.
                    // The first hit in list order wins, so a short name can land on the wrong
                    // bank.
                    BankIdvalues = listBankCheck?.Where(w => w.Name == value.name || (name2 != "" && w.Name.Contains(name2))).FirstOrDefault()?.BankId ?? (object)DBNull.Value;
                }
                else
                {
                    var checkBankAccList = listBankCheck?.Where(w => w.BankId == checkItem.BankId);
                    var matchBankAccItem = checkBankAccList?.FirstOrDefault();
                    // The account number matched, but its bank ID is not in the bank list. Fall
                    // back to an exact name match. Id stays DBNull, so the row is not counted as
                    // matched.
                    if (matchBankAccItem == null)
                    {
                        var matchBankNameItem = listBankCheck?.Where(w => w.Name == value.name).FirstOrDefault();
                        if (matchBankNameItem == null)
                            BankIdvalues = DBNull.Value;
                        else
                            BankIdvalues = matchBankNameItem?.BankId;
                    }
                    else
                    {
                        // Only here do both the account and its bank resolve. Only these rows
                        // count toward matchCheck.
                        Idvalue = checkItem.Id;
                        BankIdvalues = checkItem.BankId;
                        matchCheck++;
                    }
                }

                var row = dtBank.Rows[i];
                row["Id"] = Idvalue;
                row["EXISTINGCODE"] = BankIdvalues;
                row["ErrorMessage"] = "";
            }

            // True unless every row matched an existing company account, despite the name. One
            // unmatched row turns all rows to UPDATE and makes them all selectable. An empty table
            // gives 0 == 0, so the flag is false.
            var anyMatchRow = matchCheck != dtBank.Rows.Count;
            for (int i = 0; i < dtBank.Rows.Count; ++i)
            {
                var row = dtBank.Rows[i];
                // Rows with no bank ID always need mapping, whatever the flag says. Matched rows
                // are UPDATE or EXISTED together, never mixed.
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "MAPPING REQUIRED" : anyMatchRow ? "UPDATE" : "EXISTED";
                // Selection and editing are switched for the whole table at once, not per row.
                row["SELECT"] = anyMatchRow;
                row["IsEditable"] = anyMatchRow;
                row.EndEdit();
            }

            // Gets the same table-wide flag, so it is computed from the loop above.
            CompareCompanyProfile(anyMatchRow);

            var repo = (gvBank.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listBank;
            grdBank.DataSource = dtBank;
        }

#if SECOND_COPY // second copy of CompareEPFData (for another screen layout), built from FormMain.PopulateExisting.cs PopulateExistingEPF
        /// <summary>
        /// Same rule as departments, keyed on scheme code and description.
        /// </summary>
        public async Task CompareEPFData()
        {
            var listEPF = await httpClient.GetEPFList(myAspNetLoginUser.CompanyId);
            var checkList = listEPF?.Select(s => new { epfTableId = s.epfTableId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtDepartment = myDataSet.Tables[MappingModels.EPFScheme.Name];
            for (int i = 0; i < dtDepartment.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtDepartment.Rows[i]["SCHEMECODE"].ToString()),
                    description = GetCheckingString(dtDepartment.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtDepartment.Rows[i];
                row["EXISTINGCODE"] = checkList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.epfTableId ?? (object)DBNull.Value;
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                row.EndEdit();
            }

            var repo = (gvEPFScheme.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listEPF;
            grdEPFScheme.DataSource = dtDepartment;
        }
#endif

#if SECOND_COPY // second copy of CompareAllowanceData (for another screen layout), built from FormMain.PopulateExisting.cs PopulateExistingAllowance
        /// <summary>
        /// The fetched list is kept on the form for later use, not just for this comparison.
        /// </summary>
        public async Task CompareAllowanceData()
        {
            this.listAllowance = (await httpClient.GetAllowanceList(myAspNetLoginUser.CompanyId)).ToList();
            var checkList = this.listAllowance?.Select(s => new { AllowanceId = s.AllowanceId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtDepartment = myDataSet.Tables[MappingModels.Allowance.Name];
            for (int i = 0; i < dtDepartment.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtDepartment.Rows[i]["ALWCODE"].ToString()),
                    description = GetCheckingString(dtDepartment.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtDepartment.Rows[i];
                row["EXISTINGCODE"] = checkList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.AllowanceId ?? (object)DBNull.Value;
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                row.EndEdit();
            }

            var repo = (gvAllowance.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listAllowance;
            grdAllowance.DataSource = dtDepartment;
        }
#endif

#if SECOND_COPY // second copy of CompareDeductionData (for another screen layout), built from FormMain.PopulateExisting.cs PopulateExistingDeduction
        public async Task CompareDeductionData()
        {
            this.listDeduction = (await httpClient.GetDeductionList(myAspNetLoginUser.CompanyId)).ToList();
            var checkList = this.listDeduction?.Select(s => new { DeductionId = s.DeductionId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtDepartment = myDataSet.Tables[MappingModels.Deduction.Name];
            for (int i = 0; i < dtDepartment.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtDepartment.Rows[i]["DEDUCTIONCODE"].ToString()),
                    description = GetCheckingString(dtDepartment.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtDepartment.Rows[i];
                row["EXISTINGCODE"] = checkList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.DeductionId ?? (object)DBNull.Value;
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                row.EndEdit();
            }

            var repo = (gvDeduction.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listDeduction;
            grdDeduction.DataSource = dtDepartment;
        }
#endif

#if SECOND_COPY // second copy of CompareLeaveType (for another screen layout), built from FormMain.PopulateExisting.cs PopulateExistingLeaveType
        public async Task CompareLeaveType()
        {
            this.listLeaveType = (await httpClient.GetLeaveTypeList(myAspNetLoginUser.CompanyId)).ToList();
            // BalanceUnits is compared case-sensitively to "Month". Every other value, including
            // null, goes to the yearly list.
            var checkMonthList = this.listLeaveType?.Where(w => w.BalanceUnits == "Month").Select(s => new { LeaveTypeId = s.LeaveTypeId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var checkYearList = this.listLeaveType?.Where(w => w.BalanceUnits != "Month").Select(s => new { LeaveTypeId = s.LeaveTypeId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtLeaveType = myDataSet.Tables[MappingModels.LeaveType.Name];
            for (int i = 0; i < dtLeaveType.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtLeaveType.Rows[i]["LEAVECODE"].ToString()),
                    description = GetCheckingString(dtLeaveType.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtLeaveType.Rows[i];
                // A yearly entitlement of 0 or 12 is treated as a monthly leave type. The column
                // must hold a number; a DBNull value makes Convert.ToInt32 throw.
                var isMonth = (Convert.ToInt32(dtLeaveType.Rows[i]["YEARLYENT"]) == 0 || Convert.ToInt32(dtLeaveType.Rows[i]["YEARLYENT"]) == 12); //wrong setting in some company
                // Searches only the online types with the same balance unit, so a matching code
                // under the other unit is not found.
                row["EXISTINGCODE"] = isMonth ? checkMonthList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.LeaveTypeId ?? (object)DBNull.Value : checkYearList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.LeaveTypeId ?? (object)DBNull.Value;
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                // Rows whose effective date is before the fixed cutoff stay read-only, even when
                // they are NEW.
                if (DateTime.Compare(Convert.ToDateTime(row["EFFDT"]), new DateTime(2026, 04, 01)) < 0)
                    row["IsEditable"] = false;
                row.EndEdit();
            }

            var repo = (gvLeaveType.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listLeaveType;
            grdLeaveType.DataSource = dtLeaveType;
        }
#endif

#if SECOND_COPY // second copy of CompareLeaveGroup (for another screen layout), built from FormMain.LoadExisting.cs LoadLeaveGroup
        public async Task CompareLeaveGroup()
        {
            this.listLeaveGroup = (await httpClient.GetLeaveGroupList(myAspNetLoginUser.CompanyId)).ToList();
            var checkList = this.listLeaveGroup?.Select(s => new { LeaveGroupId = s.LeaveGroupId, Code = GetCheckingString(s.Code), Description = GetCheckingString(s.Description) }).ToList();
            var dtLeaveGroup = myDataSet.Tables[MappingModels.LeaveGroup.Name];
            for (int i = 0; i < dtLeaveGroup.Rows.Count; ++i)
            {
                var value = new
                {
                    code = GetCheckingString(dtLeaveGroup.Rows[i]["LEAVEGROUPCODE"].ToString()),
                    description = GetCheckingString(dtLeaveGroup.Rows[i]["DESCRIPTION"].ToString()),
                };
                var row = dtLeaveGroup.Rows[i];
                row["EXISTINGCODE"] = checkList?.Where(w => w.Code == value.code || w.Description == value.description).FirstOrDefault()?.LeaveGroupId ?? (object)DBNull.Value;
                row["ADDUPDATE"] = row["EXISTINGCODE"].ToString() == "" ? "NEW" : "EXISTED";
                row["SELECT"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["IsEditable"] = row["EXISTINGCODE"].ToString() == "" ? true : false;
                row["ErrorMessage"] = "";
                row.EndEdit();
            }

            var repo = (gvLeaveGroup.Columns["EXISTINGCODE"].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit);
            repo.DataSource = listLeaveGroup;
            grdLeaveGroup.DataSource = dtLeaveGroup;
        }
#endif


#if SECOND_COPY // second copy of CompareEmployeeData (for another screen layout), built from FormMain.LoadExisting.cs LoadEmployee
        public async Task CompareEmployeeData()
        {
            Global.CompanyEmployee = (await httpClient.GetEmployeeList(myAspNetLoginUser.CompanyId)).ToList();
            var dtEmp = myDataSet.Tables[MappingModels.Employee.Name];
            for (int i = 0; i < dtEmp.Rows.Count; ++i)
            {
                // RESIGNED is kept as is, and any status starting with MAPPING collapses to
                // "MAPPING". Everything else is reset to NEW, so reruns do not keep earlier
                // EXISTED marks.
                var AutoIncCheck = dtEmp.Rows[i]["ADDUPDATE"].ToString();
                dtEmp.Rows[i]["ADDUPDATE"] = AutoIncCheck == "RESIGNED" ? AutoIncCheck : AutoIncCheck.IndexOf("MAPPING") == 0 ? "MAPPING" : "NEW";

                dtEmp.Rows[i].EndEdit();
            }

            grdEmployee.DataSource = dtEmp;

            var payItemCheckList = (await httpClient.GetPayItemList(myAspNetLoginUser.CompanyId)).ToList();
            // PayType is compared by its string form. Only Allowance and Deduction items are kept
            // for the pay-item lookup.
            Global.PayItem = payItemCheckList?.Where(w => w.PayType.ToString() == "Allowance" || w.PayType.ToString() == "Deduction").ToList();

            {
                var dtEmpPayItem = myDataSet.Tables[MappingModels.EmpPayItem.Name];
                // The pay-item table may be absent, and then this whole step is skipped.
                if (dtEmpPayItem != null)
                {
                    if (dtEmpPayItem.Columns["PayType"] == null)
                        dtEmpPayItem.Columns.Add("PayType", typeof(string));
                    for (int i = 0; i < dtEmpPayItem.Rows.Count; ++i)
                    {
                        // Employee numbers must match exactly. No normalization is applied here,
                        // unlike the code tables.
                        var employeeObj = Global.CompanyEmployee?.Where(w => w.EmployeeNo == dtEmpPayItem.Rows[i]["EMPNO"].ToString()).FirstOrDefault();
                        dtEmpPayItem.Rows[i]["EXISTINGCODE"] = employeeObj?.Id ?? (object)DBNull.Value;

                        var existingPayItem = Global.PayItem?.Where(w => w.PayItemCode == dtEmpPayItem.Rows[i]["PAYITEMCODE"].ToString()).FirstOrDefault();
                        // Overwritten from the matched online pay item, not kept from the legacy
                        // data.
                        dtEmpPayItem.Rows[i]["PAYITEMCODE"] = existingPayItem?.PayItemCode;
                        dtEmpPayItem.Rows[i]["PayType"] = existingPayItem?.PayType;

                        // Status depends only on the employee match. An unmatched pay item does
                        // not make the row need mapping.
                        dtEmpPayItem.Rows[i]["ADDUPDATE"] = dtEmpPayItem.Rows[i]["EXISTINGCODE"].ToString() == "" ? "MAPPING REQUIRED" : "EXISTED";
                        dtEmpPayItem.Rows[i]["ErrorMessage"] = "";
                    }
                    // Migration stays disabled while any row lacks an employee match. An empty
                    // table leaves the button enabled.
                    btnMigrateEmployeeTrxData.Enabled = dtEmpPayItem.Select().Where(s => s["EXISTINGCODE"].ToString() == "").ToList().Count == 0;
                    grdEmployeeTrxData.DataSource = dtEmpPayItem;
                }
            }

            // Assumes the grid is bound to a DataView. Every row in it is forced to a selected NEW
            // row with no comparison.
            foreach (DataRowView item in gridView8.DataSource as DataView)
            {
                item.Row["SELECT"] = true;
                item.Row["ADDUPDATE"] = "NEW";
                item.Row["ErrorMessage"] = "";
            }
            // ToTable is used only to list the columns. Every column of this grid is made
            // read-only.
            foreach (DataColumn column in (gridView8.DataSource as DataView).ToTable().Columns)
            {
                gridView8.Columns[column.ColumnName].OptionsColumn.AllowEdit = false;
            }
            // Fixed positions; these columns must exist in the grid or the lookup fails.
            gridView8.Columns["EMPDISTCODE"].VisibleIndex = 8;
            gridView8.Columns["DEPTCODE"].VisibleIndex = 9;
        }
#endif
#if SECOND_COPY // second copy of CompareLeaveTrans (for another screen layout), built from FormMain.LoadExisting.cs LoadLeaveTrans
        /// <summary>
        /// There is no online lookup here. It only ensures the error column exists and clears it.
        /// With no awaits, it runs synchronously.
        /// </summary>
        public async Task CompareLeaveTrans()
        {
            var lt = myDataSet.Tables[MappingModels.LeaveTrans.Name];
            // The table may be missing or have no columns; then nothing is done.
            if (lt != null && lt.Columns.Count > 0)
            {
                if (lt.Columns["ErrorMessage"] == null)
                    lt.Columns.Add("ErrorMessage", typeof(string));
                for (int i = 0; i < lt.Rows.Count; ++i)
                {
                    lt.Rows[i]["ErrorMessage"] = "";
                }
            }
        }
#endif
        public async Task ComparePRTrans()
        {
            var pr = myDataSet.Tables[MappingModels.PRTrans.Name];
            if (pr != null && pr.Columns.Count > 0)
            {
                if (pr.Columns["ErrorMessage"] == null)
                    pr.Columns.Add("ErrorMessage", typeof(string));

                for (int i = 0; i < pr.Rows.Count; ++i)
                {
                    pr.Rows[i]["ErrorMessage"] = "";
                }
            }
        }
        public async Task ComparePreviousPRTrans()
        {
            var pr = myDataSet.Tables[MappingModels.PreviousPRTrans.Name];
            if (pr != null && pr.Columns.Count > 0)
            {
                if (pr.Columns["ErrorMessage"] == null)
                    pr.Columns.Add("ErrorMessage", typeof(string));

                for (int i = 0; i < pr.Rows.Count; ++i)
                {
                    pr.Rows[i]["ErrorMessage"] = "";
                }
            }
        }

        /// <summary>
        /// Loans get no online matching. The status columns are created if missing, and every row
        /// is marked NEW, selected and editable.
        /// </summary>
        public async Task CompareLoanData()
        {
            var lt = myDataSet.Tables[MappingModels.Loan.Name];
            if (lt != null && lt.Columns.Count > 0)
            {
                if (lt.Columns["ErrorMessage"] == null)
                    lt.Columns.Add("ErrorMessage", typeof(string));
                if (lt.Columns["ADDUPDATE"] == null)
                    lt.Columns.Add("ADDUPDATE", typeof(string));
                if (lt.Columns["SELECT"] == null)
                    lt.Columns.Add("SELECT", typeof(bool));
                if (lt.Columns["IsEditable"] == null)
                    lt.Columns.Add("IsEditable", typeof(bool));

                for (int i = 0; i < lt.Rows.Count; ++i)
                {
                    lt.Rows[i]["ErrorMessage"] = "";
                    lt.Rows[i]["ADDUPDATE"] = "NEW";
                    lt.Rows[i]["SELECT"] = true;
                    lt.Rows[i]["IsEditable"] = true;
                }
            }
        }

        /// <summary>
        /// Only clears errors; receipts are not compared with online data.
        /// </summary>
        public async Task ComparePCBReceipt()
        {
            var pcb = myDataSet.Tables[MappingModels.PCBReceipt.Name];
            if (pcb != null && pcb.Columns.Count > 0)
            {
                if (pcb.Columns["ErrorMessage"] == null)
                    pcb.Columns.Add("ErrorMessage", typeof(string));

                for (int i = 0; i < pcb.Rows.Count; ++i)
                {
                    pcb.Rows[i]["ErrorMessage"] = "";
                }
            }
        }
        public async Task CompareCP38Receipt()
        {
            var cp38 = myDataSet.Tables[MappingModels.CP38Receipt.Name];
            if (cp38 != null && cp38.Columns.Count > 0)
            {
                if (cp38.Columns["ErrorMessage"] == null)
                    cp38.Columns.Add("ErrorMessage", typeof(string));

                for (int i = 0; i < cp38.Rows.Count; ++i)
                {
                    cp38.Rows[i]["ErrorMessage"] = "";
                }
            }
        }
    }
}
