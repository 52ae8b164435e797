using TelroNex.Payroll.Migration.Application;
using CYDETOR.Data;
using CYDETOR.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TelroNex.Payroll.Migration.Models;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Splits the rows by PRTYPE and, for each group, reads its contribution settings from the
        /// XML in the PA row's DETAIL. It adds taxable amounts to pcbChargeableAmt, merges overtime
        /// into overtimes by flag combination, and adds EPF, SOCSO, EIS and Tax amounts to
        /// totalDeduction. All three results are added to, never reset, so the caller sets their
        /// starting values.
        /// </summary>
        private void ProcessPRTransByPRType(List<DataRow> rows, ref decimal pcbChargeableAmt, ref decimal totalDeduction, ref List<PROverTime> overtimes)
        {
            var prtypeGroups = rows
                                .GroupBy(w => w.Field<short>("PRTYPE"))
                                .Select(s => new
                                {
                                    PRType = s.Key,
                                    Rows = s.ToList()
                                });
            foreach (var prtypeGroup in prtypeGroups)
            {
                /*CATEGORY CODE SECTION*/
                DataTable dtCategoryCode = null;
                DataRow dr_categoryCode = null;

                // Only the DETAIL of the first "PA" row in the group is read, and the other rows'
                // DETAIL is ignored. With no "PA" row, or an empty DETAIL, both settings stay
                // null, and the group adds nothing to any of the three totals.
                var detail = prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "PA").FirstOrDefault()?.Field<string>("DETAIL") ?? "";
                if (detail != "")
                {
                    var ddt = AppFunction.ConvertXmlToDataTable(detail);
                    if (ddt != null && ddt.Rows.Count > 0)
                    {
                        // This row is kept even when the PayrollSetting column is absent. In that
                        // case the deduction section below still runs while the taxable and
                        // overtime sections are skipped.
                        dr_categoryCode = ddt.Rows[0];
                        if (ddt.Columns.Contains("PayrollSetting"))
                        {
                            // PayrollSetting holds a nested XML table. The Contribution column of
                            // its first row holds a further XML table, with one row per TRANSTYPE
                            // and Tax, EPF and SOCSO flags.
                            var dt = AppFunction.ConvertXmlToDataTable(ddt.Rows[0]["PayrollSetting"].ToString());
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                dtCategoryCode = new DataTable();
                                AppFunction.ConvertXmlToDataTable(dt.Rows[0]["Contribution"].ToString(), dtCategoryCode);
                            }
                        }
                    }
                }
                if (dtCategoryCode != null)
                {
                    // For PRTYPE 1, taxable amounts are added only when the "FH" row of the
                    // contribution table has Tax set to "true". A missing "FH" row makes the test
                    // compare "" with "true", which is false, so that group adds nothing to
                    // pcbChargeableAmt. Every other PRTYPE skips this check and always reaches the
                    // loop.
                    if ((prtypeGroup.PRType == 1 ?
                                (prtypeGroup.PRType == 1 ? (dtCategoryCode.AsEnumerable().Where(w => w.Field<string>("TRANSTYPE") == "FH").FirstOrDefault()?.Field<string>("Tax").ToLower() ?? "") : "") == "true" : true))
                    {
                        /*UPDATE PCBCHARGEABLE AMT*/
                        var pcbTypes = new string[] { "B", "O", "M", "C", "L", "U", "N" };
                        foreach (DataRow dr in dtCategoryCode.Rows)
                        {
                            var type = dr["TRANSTYPE"].ToString();
                            if (pcbTypes.Contains(type))
                            {
                                if (dr["Tax"].ToString().ToLower() == "true")
                                {
                                    // Sum skips null amounts and returns 0 when no row matches, so
                                    // a type with no rows changes nothing.
                                    var amt = prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == type).Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                                    // "U" amounts reduce the chargeable amount, and every other
                                    // listed type raises it. For example, B = 1000 and U = 200,
                                    // both with Tax "true", add 800.
                                    if (type == "U")
                                        pcbChargeableAmt -= amt;
                                    else
                                        pcbChargeableAmt += amt;
                                }
                            }
                        }
                    }

                    // Overtime does not depend on the PRTYPE 1 tax test above, so it is collected
                    // even when that test fails. It still needs the contribution table to exist.
                    var overtimeAmt = prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "O").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                    if (overtimeAmt != 0)
                    {
                        // The three flags start true and can only be switched off. Each setting
                        // row that is found ANDs its own flag in, so for PRTYPE 1 both the "FH"
                        // and "O" rows must allow a contribution. For example, FH EPF "true" with
                        // O EPF "false" gives payEPF false.
                        bool payEPF = true;
                        bool paySOCSO = true;
                        bool payTax = true;

                        /*OVERTIME SECTION*/
                        if (prtypeGroup.PRType == 1)
                        {
                            var salarySetting = dtCategoryCode.AsEnumerable().Where(w => w.Field<string>("TRANSTYPE") == "FH").FirstOrDefault();
                            if (salarySetting != null)
                            {
                                payEPF = payEPF && salarySetting["EPF"].ToString().ToLower() == "true";
                                paySOCSO = paySOCSO && salarySetting["SOCSO"].ToString().ToLower() == "true";
                                payTax = payTax && salarySetting["TAX"].ToString().ToLower() == "true";
                            }
                        }
                        var bonusSetting = dtCategoryCode.AsEnumerable().Where(w => w.Field<string>("TRANSTYPE") == "O").FirstOrDefault();
                        if (bonusSetting != null)
                        {
                            payEPF = payEPF && bonusSetting["EPF"].ToString().ToLower() == "true";
                            paySOCSO = paySOCSO && bonusSetting["SOCSO"].ToString().ToLower() == "true";
                            payTax = payTax && bonusSetting["TAX"].ToString().ToLower() == "true";
                        }

                        // Overtime is merged into one entry per combination of the three flags, so
                        // the list holds at most eight entries. Amounts from different PR types
                        // with the same flags add together: 150 and then 50 with equal flags give
                        // one entry of 200.
                        var current = overtimes.Where(w => w.PayEPF == payEPF
                                                            && w.PaySOCSO == paySOCSO
                                                            && w.PayTax == payTax)
                                                .FirstOrDefault();

                        if (current == null)
                        {
                            overtimes.Add(new PROverTime
                            {
                                Amount = overtimeAmt,
                                PayEPF = payEPF,
                                PaySOCSO = paySOCSO,
                                PayTax = payTax,
                            });
                        }
                        else
                        {
                            // The existing entry is changed in place, so the caller's list holds
                            // the running total.
                            current.Amount = current.Amount + overtimeAmt;
                        }
                    }
                }
                // Deductions read the flags on the first row of the PA detail, not on the
                // contribution table. They therefore still run when PayrollSetting is absent. A
                // flag column that is missing skips only that deduction.
                if (dr_categoryCode != null)
                {
                    //EPF
                    if (dr_categoryCode.Table.Columns.Contains("PayEPF") &&
                                dr_categoryCode["PayEPF"].ToString().ToLower() == "true")
                        totalDeduction += prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "E").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                    //SOCSO
                    if (dr_categoryCode.Table.Columns.Contains("PaySOCSO") &&
                                dr_categoryCode["PaySOCSO"].ToString().ToLower() == "true")
                        totalDeduction += prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "S").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                    //EIS
                    if (dr_categoryCode.Table.Columns.Contains("PayEIS") &&
                                dr_categoryCode["PayEIS"].ToString().ToLower() == "true")
                        totalDeduction += prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "X").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                    //TAX
                    if (dr_categoryCode.Table.Columns.Contains("PayTax") &&
                                dr_categoryCode["PayTax"].ToString().ToLower() == "true")
                        totalDeduction += prtypeGroup.Rows.Where(w => w.Field<string>("TRANSTYPE") == "J").Sum(s => s.Field<decimal?>("Amount")) ?? 0;
                }
            }
        }

        /// <summary>
        /// Trims the key code columns so that later lookups between the imported tables, and
        /// against the target database, match without padding. Every listed table must exist in
        /// myDataSet, or the loop over it fails.
        /// </summary>
        private void TrimLocalCode()
        {
            foreach (DataRow dr in myDataSet.Tables[MappingModels.Department.Name].Rows)
            {
                dr["DEPTCODE"] = dr["DEPTCODE"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.Race.Name].Rows)
            {
                dr["RACE"] = dr["RACE"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.EPF.Name].Rows)
            {
                dr["EPFCODE"] = dr["EPFCODE"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.Allowance.Name].Rows)
            {
                dr["Code"] = dr["Code"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.Deduction.Name].Rows)
            {
                dr["Code"] = dr["Code"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.Employee.Name].Rows)
            {
                dr["EMPNO"] = dr["EMPNO"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.LeaveType.Name].Rows)
            {
                dr["LEAVETYPE"] = dr["LEAVETYPE"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables[MappingModels.LeaveGroup.Name].Rows)
            {
                dr["LEAVEGROUP"] = dr["LEAVEGROUP"].ToString().Trim();
            }
            // The detail table's name is the leave group table name followed by "DTL". Its
            // LEAVEGROUP is trimmed like the header so that the group and type pairs compare
            // equal.
            foreach (DataRow dr in myDataSet.Tables[MappingModels.LeaveGroup.Name + "DTL"].Rows)
            {
                dr["LEAVEGROUP"] = dr["LEAVEGROUP"].ToString().Trim();
            }
            foreach (DataRow dr in myDataSet.Tables["RecurringPayrollItem"].Rows)
            {
                dr["Code"] = dr["Code"].ToString().Trim();
            }
            // AcceptChanges marks the trimmed rows as unchanged, so the trimming is not tracked as
            // a pending edit.
            myDataSet.AcceptChanges();
        }
        /// <summary>
        /// Rebuilds myInvalidLocalCodes from scratch. It lists recurring items and payroll-process
        /// allowances or deductions whose code does not appear in the imported allowance or
        /// deduction tables. List.Contains is exact and case-sensitive, so a padded or differently
        /// cased code counts as missing.
        /// </summary>
        private void ValidateLocalCode()
        {
            myInvalidLocalCodes = new List<InvalidLocalCode>();
            // "CODE" reads the same column that TrimLocalCode writes as "Code", because DataTable
            // column lookup falls back to a case-insensitive match.
            var allowanceCodeList = myDataSet.Tables[MappingModels.Allowance.Name].AsEnumerable().Select(s => s.Field<string>("CODE")).ToList();
            var deductionCodeList = myDataSet.Tables[MappingModels.Deduction.Name].AsEnumerable().Select(s => s.Field<string>("CODE")).ToList();
            var recurrings = myDataSet.Tables["RecurringPayrollItem"];
            var recurringAllowances = recurrings.AsEnumerable()
                                                .Where(w => w.Field<string>("PayrollItemType") == "Allowance"
                                                            && !allowanceCodeList.Contains(w.Field<string>("Code"))).ToList();
            var recurringDeductions = recurrings.AsEnumerable()
                                                .Where(w => w.Field<string>("PayrollItemType") == "Deduction"
                                                            && !deductionCodeList.Contains(w.Field<string>("Code"))).ToList();
            if (recurringAllowances.Count > 0)
            {
                myInvalidLocalCodes.AddRange(recurringAllowances.Select(s => new InvalidLocalCode
                {
                    PayrollItemType = "Allowance",
                    ItemType = "EA",
                    ItemTypeDesc = "Employee Allowance",
                    CurrentCode = s.Field<string>("Code"),
                    Description = s.Field<string>("Description"),
                }).ToList());
            }
            if (recurringDeductions.Count > 0)
            {
                myInvalidLocalCodes.AddRange(recurringDeductions.Select(s => new InvalidLocalCode
                {
                    PayrollItemType = "Deduction",
                    ItemType = "ED",
                    ItemTypeDesc = "Employee Deduction",
                    CurrentCode = s.Field<string>("Code"),
                    Description = s.Field<string>("Description"),
                }).ToList());
            }

            // The description joins employee number, name and period. Each payroll occurrence
            // therefore stays a separate entry after the grouping below.
            foreach (var item in myPRTransGridViewModels)
            {
                if (item.PRAllowances != null)
                {
                    myInvalidLocalCodes.AddRange(item.PRAllowances.Where(w => !allowanceCodeList.Contains(w.AllowanceId)).Select(s => new InvalidLocalCode
                    {
                        PayrollItemType = "Allowance",
                        ItemType = "PA",
                        ItemTypeDesc = "Payroll Process Allowance",
                        CurrentCode = s.AllowanceId,
                        Description = $"{item.EmployeeNo} - {item.EmployeeName} @ {item.Period}",
                    }).ToList());
                }
                if (item.PRDeductions != null)
                {
                    myInvalidLocalCodes.AddRange(item.PRDeductions.Where(w => !deductionCodeList.Contains(w.DeductionId)).Select(s => new InvalidLocalCode
                    {
                        PayrollItemType = "Deduction",
                        ItemType = "PD",
                        ItemTypeDesc = "Payroll Process Deduction",
                        CurrentCode = s.DeductionId,
                        Description = $"{item.EmployeeNo} - {item.EmployeeName} @ {item.Period}",
                    }).ToList());
                }
            }

            if (myInvalidLocalCodes.Count > 0)
            {
                // Grouping drops duplicates that share type, item type, code and description.
                // ItemTypeDesc comes from the first item because it is fixed for each ItemType.
                // The result is sorted by item type and then by code.
                myInvalidLocalCodes = myInvalidLocalCodes
                                        .GroupBy(g => new
                                        {
                                            g.PayrollItemType,
                                            g.ItemType,
                                            g.CurrentCode,
                                            g.Description,
                                        }).Select(s => new InvalidLocalCode
                                        {
                                            PayrollItemType = s.Key.PayrollItemType,
                                            ItemType = s.Key.ItemType,
                                            ItemTypeDesc = s.First().ItemTypeDesc,
                                            CurrentCode = s.Key.CurrentCode,
                                            Description = s.Key.Description,
                                        }).OrderBy(o => o.ItemType).ThenBy(t => t.CurrentCode).ToList();
            }
        }

        /// <summary>
        /// Runs the comparisons one after another and moves the progress bar to fixed checkpoints
        /// out of 29. Adding or removing a step means adjusting Maximum and these values.
        /// </summary>
        private async Task CompareData()
        {
            toolStripProgressBar1.Maximum = 29;
            toolStripProgressBar1.Value = 0;

            await CompareDepartmentData();
            await CompareBankData();
            // The company profile is not looked up in the target database, and only the option
            // decides how it is marked.
            CompareCompanyProfile(myOption.AllowEditCompanyProfile);
            await PopulateExistingEPF();
            await PopulateExistingAllowance();
            await PopulateExistingDeduction();
            toolStripProgressBar1.Value = 7;

            await PopulateExistingLeaveType();
            toolStripProgressBar1.Value = 8;

            await LoadLeaveGroup();
            toolStripProgressBar1.Value = 9;

            await LoadEmployee();
            await LoadLeaveTrans();
            await LoadPRTrans();
            await retrieveExistingPRTransList();
            await retrieveExistingLoanList();
            await retrieveExistingPCBReceiptList();
            await retrieveExistingCP38ReceiptList();
            toolStripProgressBar1.Value = 29;


            toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
        }
        
#if SECOND_COPY // second copy of CompareDepartmentData (SQL against the accounting database), built from Program.cs (the payroll web API)
        /// <summary>
        /// Builds a quoted IN list of the imported codes, doubling single quotes for the SQL
        /// literal, so O'NEIL becomes O''NEIL. Codes found in the target are marked EXISTED,
        /// unselected and read-only. The rest are marked ADD, selected and editable.
        /// </summary>
        private async Task CompareDepartmentData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.Department.Name];
            //Get Department List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("DEPTCODE")?.Replace("'", "''")).ToList();
            string sql = $"SELECT DEPTCODE FROM DEPT WHERE DEPTCODE IN ('{string.Join("','", codes)}') ORDER BY DEPTCODE";
            using (var db = myOption.CreateDBManager())
            {
                // The query and the row marks run on a worker task. Wait blocks until it finishes,
                // so the table is bound to the grid only after every row is marked. An exception
                // inside the task is rethrown wrapped in an AggregateException.
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeDeptCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            // The found codes are gathered into one string, each followed by ";",
                            // and every imported row is tested against that string.
                            normalizeDeptCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeDeptCode.Contains(dr["DEPTCODE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeDeptCode.Contains(dr["DEPTCODE"].ToString());
                        dr["IsEditable"] = !normalizeDeptCode.Contains(dr["DEPTCODE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            // Binding happens only after every row is marked.
            grdDepartment.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvDepartment;
            // Auto width is turned off and best fit is applied only on the first call. After that
            // ColumnAutoWidth stays false, so later calls keep the user's column widths.
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareBankData (SQL against the accounting database), built from Program.cs (the payroll web API)
        private async Task CompareBankData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.Bank.Name];
            //Get Bank List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("CODE")?.Replace("'", "''")).ToList();
            string sql = $"SELECT CODE FROM BANK WHERE CODE IN ('{string.Join("','", codes)}') ORDER BY CODE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeBranchCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeBranchCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeBranchCode.Contains(dr["CODE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeBranchCode.Contains(dr["CODE"].ToString());
                        dr["IsEditable"] = !normalizeBranchCode.Contains(dr["CODE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdBank.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvBank;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif

        private void CompareCompanyProfile(bool canEdit)
        {
            DataTable dt = myDataSet.Tables[MappingModels.CompanyProfile.Name];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // With editing allowed, each row becomes UPDATE, selected and editable. Otherwise
                // it becomes EXISTED, unselected and read-only.
                dr["ADDUPDATE"] = canEdit ? "UPDATE" : "EXISTED";
                dr["SELECT"] = canEdit;
                dr["IsEditable"] = canEdit;
                dr["ErrorMessage"] = "";
                dr.EndEdit();
            }

            grdCompanyProfile.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvCompanyProfile;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }

#if SECOND_COPY // second copy of CompareEPFData (SQL against the accounting database), built from FormMain.PopulateExisting.cs PopulateExistingEPF (the payroll web API)
        private async Task CompareEPFData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.EPF.Name];
            //Get EPF List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("EPFCODE")?.Replace("'", "''")).ToList();
            string sql = $"SELECT EPFCODE FROM EPF WHERE EPFCODE IN ('{string.Join("','", codes)}') ORDER BY EPFCODE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeEPFCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeEPFCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeEPFCode.Contains(dr["EPFCODE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeEPFCode.Contains(dr["EPFCODE"].ToString());
                        dr["IsEditable"] = !normalizeEPFCode.Contains(dr["EPFCODE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdEPF.DataSource = dt;
            // The same EPF table also feeds the encashment rate grid, so both grids show the same
            // marks.
            grdEncashmentRate.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvEPF;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }

            GridView view1 = (GridView)gvEncashmentRate;
            if (view1.OptionsView.ColumnAutoWidth)
            {
                view1.OptionsView.ColumnAutoWidth = false;
                view1.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareAllowanceData (SQL against the accounting database), built from FormMain.PopulateExisting.cs PopulateExistingAllowance (the payroll web API)
        private async Task CompareAllowanceData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.Allowance.Name];
            //Get Allowance List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("CODE")?.Replace("'", "''")).ToList();
            // Only AITEM rows with ITEMTYPE 'AI' count as existing allowances.
            string sql = $"SELECT CODE FROM AITEM WHERE ITEMTYPE='AI' AND CODE IN ('{string.Join("','", codes)}') ORDER BY CODE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeAllowanceCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeAllowanceCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeAllowanceCode.Contains(dr["CODE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeAllowanceCode.Contains(dr["CODE"].ToString());
                        dr["IsEditable"] = !normalizeAllowanceCode.Contains(dr["CODE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdAllowance.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvAllowance;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareDeductionData (SQL against the accounting database), built from FormMain.PopulateExisting.cs PopulateExistingDeduction (the payroll web API)
        async Task CompareDeductionData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.Deduction.Name];
            //Get Deduction List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("CODE")?.Replace("'", "''")).ToList();
            // Only ITEM rows with ITEMTYPE 'DI' count as existing deductions.
            string sql = $"SELECT CODE FROM ITEM WHERE ITEMTYPE='DI' AND CODE IN ('{string.Join("','", codes)}') ORDER BY CODE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeDeductionCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeDeductionCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeDeductionCode.Contains(dr["CODE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeDeductionCode.Contains(dr["CODE"].ToString());
                        dr["IsEditable"] = !normalizeDeductionCode.Contains(dr["CODE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdDeduction.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvDeduction;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareLeaveType (SQL against the accounting database), built from FormMain.PopulateExisting.cs PopulateExistingLeaveType (the payroll web API)
        private async Task CompareLeaveType()
        {
            DataTable dt = myDataSet.Tables[MappingModels.LeaveType.Name];
            //Get Leave Type List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("LEAVETYPE")?.Replace("'", "''")).ToList();
            string sql = $"SELECT LEAVETYPE FROM APLVTYPE WHERE LEAVETYPE IN ('{string.Join("','", codes)}') ORDER BY LEAVETYPE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeLeaveTypeCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeLeaveTypeCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeLeaveTypeCode.Contains(dr["LEAVETYPE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeLeaveTypeCode.Contains(dr["LEAVETYPE"].ToString());
                        dr["IsEditable"] = !normalizeLeaveTypeCode.Contains(dr["LEAVETYPE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdLeaveType.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvLeaveType;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareLeaveGroup (SQL against the accounting database), built from FormMain.LoadExisting.cs LoadLeaveGroup (the payroll web API)
        private async Task CompareLeaveGroup()
        {
            DataTable dt = myDataSet.Tables[MappingModels.LeaveGroup.Name];
            // Header and detail are marked in the same task, each against its own query result.
            DataTable dtDetail = myDataSet.Tables[MappingModels.LeaveGroup.Name + "DTL"];
            //Get Leave Group List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("LEAVEGROUP")?.Replace("'", "''")).ToList();
            string sqlLeaveGroup = $"SELECT LEAVEGROUP FROM APLEVGP WHERE LEAVEGROUP IN ('{string.Join("','", codes)}') ORDER BY LEAVEGROUP";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeLeaveGroupCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sqlLeaveGroup))
                    {
                        while (r.Read())
                        {
                            normalizeLeaveGroupCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeLeaveGroupCode.Contains(dr["LEAVEGROUP"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeLeaveGroupCode.Contains(dr["LEAVEGROUP"].ToString());
                        dr["IsEditable"] = !normalizeLeaveGroupCode.Contains(dr["LEAVEGROUP"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }

                    // The detail query is filtered by the same header codes. The first reader has
                    // been closed by its using block before this one opens on the same connection
                    // and command.
                    string sqlLeaveGroupDTL = $"SELECT A.LEAVEGROUP, A.LEAVETYPE FROM APLEVGPDTL A WHERE A.LEAVEGROUP IN ('{string.Join("','", codes)}') ORDER BY A.LEAVEGROUP, A.LEAVETYPE";
                    string normalizeLeaveGroupDTL = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sqlLeaveGroupDTL))
                    {
                        while (r.Read())
                        {
                            normalizeLeaveGroupDTL += (r["LEAVEGROUP"].ToString() + "," + r["LEAVETYPE"].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dtDetail.Rows)
                    {
                        // A detail row counts as existing by its group and leave type pair, in the
                        // same "group,type" form that was built from the query.
                        dr["ADDUPDATE"] = normalizeLeaveGroupDTL.Contains(dr["LEAVEGROUP"].ToString() + "," + dr["LEAVETYPE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeLeaveGroupDTL.Contains(dr["LEAVEGROUP"].ToString() + "," + dr["LEAVETYPE"].ToString());
                        dr["IsEditable"] = !normalizeLeaveGroupDTL.Contains(dr["LEAVEGROUP"].ToString() + "," + dr["LEAVETYPE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdLeaveGroup.DataSource = dt;
            grdLeaveGroupDetail.DataSource = dtDetail;
            //Change AutoColumn Width
            GridView view = (GridView)gvLeaveGroup;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }

            GridView viewDetail = (GridView)gvLeaveGroupDetail;
            if (viewDetail.OptionsView.ColumnAutoWidth)
            {
                viewDetail.OptionsView.ColumnAutoWidth = false;
                viewDetail.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareEmployeeData (SQL against the accounting database), built from FormMain.LoadExisting.cs LoadEmployee (the payroll web API)
        private async Task CompareEmployeeData()
        {
            DataTable dt = myDataSet.Tables[MappingModels.Employee.Name];
            //Get Employee List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("EMPNO")?.Replace("'", "''")).ToList();
            string sql = $"SELECT EMPNO FROM EMPLOYEE WHERE EMPNO IN ('{string.Join("','", codes)}') ORDER BY EMPNO";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeEmployeeCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeEmployeeCode += (r[0].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["ADDUPDATE"] = normalizeEmployeeCode.Contains(dr["EMPNO"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeEmployeeCode.Contains(dr["EMPNO"].ToString());
                        dr["IsEditable"] = !normalizeEmployeeCode.Contains(dr["EMPNO"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            // One employee table feeds four grids, so the marks and edits are shared among them.
            grdPR.DataSource = dt;
            grdEmployeePCB.DataSource = dt;
            grdEmployeeKWSP.DataSource = dt;
            grdEmployeeDefaultRate.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvPR;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
            GridView viewPCB = (GridView)gvEmployeePCB;
            if (viewPCB.OptionsView.ColumnAutoWidth)
            {
                viewPCB.OptionsView.ColumnAutoWidth = false;
                viewPCB.BestFitColumns();
            }
            GridView viewEPF = (GridView)gvEmployeeKWSP;
            if (viewEPF.OptionsView.ColumnAutoWidth)
            {
                viewEPF.OptionsView.ColumnAutoWidth = false;
                viewEPF.BestFitColumns();
            }
            GridView viewERate = (GridView)gvEmployeeDefaultRate;
            if (viewERate.OptionsView.ColumnAutoWidth)
            {
                viewERate.OptionsView.ColumnAutoWidth = false;
                viewERate.BestFitColumns();
            }
        }
#endif

#if SECOND_COPY // second copy of CompareLeaveTrans (SQL against the accounting database), built from FormMain.LoadExisting.cs LoadLeaveTrans (the payroll web API)
        private async Task CompareLeaveTrans()
        {
            DataTable dt = myDataSet.Tables[MappingModels.LeaveTrans.Name];
            //Get Leave Balance List from TelroNex
            List<string> codes = dt.AsEnumerable().Select(s => s.Field<string>("EMPNO")?.Replace("'", "''")).ToList();
            // The IN list filters on EMPNO alone. Existence is then decided per row by the
            // employee and leave type pair.
            string sql = $"SELECT EMPNO, LEAVETYPE FROM APLVEMP WHERE EMPNO IN ('{string.Join("','", codes)}') ORDER BY EMPNO, LEAVETYPE";
            using (var db = myOption.CreateDBManager())
            {
                Task.Run(new Action(() =>
                {
                    db.Connection.Open();
                    string normalizeLeaveTransCode = "";
                    using (DbDataReader r = db.Command.ExecuteReader(sql))
                    {
                        while (r.Read())
                        {
                            normalizeLeaveTransCode += (r["EMPNO"].ToString() + "," + r["LEAVETYPE"].ToString() + ";");
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        // For example, employee E1 with leave type AL is looked up as "E1,AL".
                        dr["ADDUPDATE"] = normalizeLeaveTransCode.Contains(dr["EMPNO"].ToString() + "," + dr["LEAVETYPE"].ToString()) ? "EXISTED" : "ADD";
                        dr["SELECT"] = !normalizeLeaveTransCode.Contains(dr["EMPNO"].ToString() + "," + dr["LEAVETYPE"].ToString());
                        dr["IsEditable"] = !normalizeLeaveTransCode.Contains(dr["EMPNO"].ToString() + "," + dr["LEAVETYPE"].ToString());
                        dr["ErrorMessage"] = "";
                        dr.EndEdit();
                    }
                })).Wait();
            }

            grdLeaveBal.DataSource = dt;
            //Change AutoColumn Width
            GridView view = (GridView)gvLeaveBal;
            if (view.OptionsView.ColumnAutoWidth)
            {
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitColumns();
            }
        }
#endif
    }
}
