/*
 * Maps codes read from the local payroll data file to the IDs chosen in the mapping tables of
 * myDataSet, and holds the form's small helpers for dates, periods, the waiting panel, login text
 * and the check before import. Most lookups compare codes via GetCheckingString, so case and
 * spaces are ignored, and they read the mapped ID from the EXISTINGCODE column of the matching
 * mapping table. Allowance and deduction lookups first prefer a NewAllowanceId or NewDeductionId
 * that UpdateMissingLocalCode writes after the user fixes codes in the invalid-code dialog, so
 * ShowInvalidLocalCodes must run before those lookups for the fixes to apply.
 */
using CYDETOR.Application;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelroNex.Payroll.Migration
{
    using System.Data;
    using TelroNex.Payroll.Migration.Models;
    using Newtonsoft.Json;

    public partial class FormMain
    {
        #region HelperFunctions

        /// <summary>
        /// Returns either an empty list or a list with one main account taking 100 percent of
        /// salary. An entry is made only when the row has both a bank code and an account number
        /// and the Bank mapping table gives that code a non-empty EXISTINGCODE.
        /// </summary>
        private List<EmployeeBank> GetNewEmployeeBankItem(DataRow row)
        {
            List<EmployeeBank> newModel = new List<EmployeeBank>();

            string originalCode = GetCheckingString(row["BankCode"].ToString());

            string accNo = row["BANKACCNO"].ToString().Trim();

            if (originalCode != "" && accNo != "")
            {
                string bankId = "";

                // The first Bank mapping row whose normalized BANKCODE matches is used, so
                // duplicate codes after normalizing resolve to the earliest row.
                var bankRow = myDataSet.Tables[MappingModels.Bank.Name].AsEnumerable().Where(w => GetCheckingString(w["BANKCODE"].ToString()) == originalCode).FirstOrDefault();
                if (bankRow != null)
                {
                    bankId = bankRow["EXISTINGCODE"].ToString();
                }

                if (bankId != "")
                {
                    newModel.Add(new EmployeeBank { BankId = bankId, AccountNo = accNo, BeneficiaryName = row["NAME"].ToString(), SalaryPercent = 100, IsMain = true });
                }
            }
            return newModel;
        }

        /// <summary>
        /// Returns null both when the row has no leave type and when the leave type has no mapped
        /// EXISTINGCODE, so callers cannot tell these two cases apart.
        /// </summary>
        private string GetNewLeaveTypeId(DataRow row)
        {
            string originalCode = GetCheckingString(row["LEAVETYPE"].ToString());

            if (originalCode != "")
            {
                string leaveTypeId = "";

                var leaveTypeRow = myDataSet.Tables[MappingModels.LeaveType.Name].AsEnumerable().Where(w => GetCheckingString(w.Field<string>("LEAVETYPE")) == originalCode).FirstOrDefault();
                if (leaveTypeRow != null)
                {
                    leaveTypeId = leaveTypeRow["EXISTINGCODE"].ToString();
                }

                if (leaveTypeId != "")
                {
                    return leaveTypeId;
                }
            }

            return null;
        }


        /// <summary>
        /// Returns null only for an empty EMPNO. An EMPNO of only spaces passes this check, and the
        /// overload then returns an empty string.
        /// </summary>
        private string GetNewEmployeeId(DataRow row)
        {
            string employeeNo = row["EMPNO"].ToString();
            if (employeeNo == "") return null;
            string newEmployeeCode = GetNewEmployeeId(employeeNo);
            return newEmployeeCode;
        }

        /// <summary>
        /// Returns an empty string when the code is blank or has no match in the Employee mapping
        /// table, and otherwise the matched row's EXISTINGCODE as text.
        /// </summary>
        private string GetNewEmployeeId(string employeeCode)
        {
            string originalCode = GetCheckingString(employeeCode);
            if (originalCode == "") return "";
            string newEmployeeCode = "";

            var companyRow = myDataSet.Tables[MappingModels.Employee.Name].AsEnumerable().Where(w => GetCheckingString(w.Field<string>("EMPNO")) == originalCode).FirstOrDefault();
            if (companyRow != null)
            {
                newEmployeeCode = companyRow["EXISTINGCODE"].ToString();
            }
            return newEmployeeCode;
        }

        /// <summary>
        /// Maps a transaction type to a fixed deduction ID string. O6, O7, O9, OE and any unlisted
        /// type give an empty string, meaning no target deduction. The match is case-sensitive and
        /// does not trim spaces.
        /// </summary>
        private string GetNewOptionalDeductionId(string transType)
        {
            switch (transType)
            {
                case "O1":
                    return "00000000-0000-0000-0000-D00000000001";
                case "O2":
                    return "00000000-0000-0000-0000-D00000000002";
                case "O3":
                    return "00000000-0000-0000-0000-D00000000003";
                case "O4":
                    return "00000000-0000-0000-0000-D00000000004";
                case "O5":
                    return "00000000-0000-0000-0000-D00000000005";
                case "O6":
                    return "";
                case "O7":
                    return "";
                case "O8":
                    return "00000000-0000-0000-0000-D00000000006";
                case "O9":
                    return "";
                case "OA":
                    return "00000000-0000-0000-0000-D00000000007";
                case "OB":
                    return "00000000-0000-0000-0000-D00000000008";
                case "OC":
                    return "00000000-0000-0000-0000-D00000000010";
                case "OD":
                    return "00000000-0000-0000-0000-D00000000011";
                case "OE":
                    return "";
                case "OF":
                    return "00000000-0000-0000-0000-D00000000009";
                case "OG":
                    return "00000000-0000-0000-0000-D00000000012";
                case "OH":
                    return "00000000-0000-0000-0000-D00000000016";
                case "OI":
                    return "00000000-0000-0000-0000-D00000000017";
                case "OJ":
                    return "00000000-0000-0000-0000-D00000000013";
                case "OK":
                    return "00000000-0000-0000-0000-D00000000014";
                case "OL":
                    return "00000000-0000-0000-0000-D00000000015";
                default:
                    return "";
            }
        }

        /// <summary>
        /// A NewAllowanceId set by UpdateMissingLocalCode takes priority. If it matches an entry in
        /// myAllowanceList ignoring case, that entry's own spelling is returned, and otherwise the
        /// value is returned unchanged.
        /// </summary>
        private string GetNewAllowanceId(PRAllowance allowance)
        {
            if (allowance.NewAllowanceId != null && allowance.NewAllowanceId != "")
            {
                var newAllowance = myAllowanceList.Where(w => w.AllowanceId.Equals(allowance.NewAllowanceId, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (newAllowance != null)
                {
                    return newAllowance.AllowanceId;
                }
                else
                    return allowance.NewAllowanceId;
            }

            // Falls back to the Allowance mapping table. A blank code gives null, and an unmapped
            // code gives an empty string.
            string originalCode = GetCheckingString(allowance.AllowanceId);

            if (originalCode == "") return null;
            string newAllowanceId = "";

            var allowanceRow = myDataSet.Tables[MappingModels.Allowance.Name].AsEnumerable().Where(w => GetCheckingString(w.Field<string>("Code")) == originalCode).FirstOrDefault();
            if (allowanceRow != null)
            {
                newAllowanceId = allowanceRow["EXISTINGCODE"].ToString();
            }

            return newAllowanceId;
        }

        /// <summary>
        /// Works the same way as GetNewAllowanceId, using myDeductionList, NewDeductionId and the
        /// Deduction mapping table.
        /// </summary>
        private string GetNewDeductionId(PRDeduction deduction)
        {
            if (deduction.NewDeductionId != null && deduction.NewDeductionId != "")
            {
                var newDeduction = myDeductionList.Where(w => w.DeductionId.Equals(deduction.NewDeductionId, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (newDeduction != null)
                {
                    return newDeduction.DeductionId;
                }
                else
                    return deduction.NewDeductionId;
            }

            string originalCode = GetCheckingString(deduction.DeductionId);

            if (originalCode == "") return null;
            string newDeductionId = "";

            var deductionRow = myDataSet.Tables[MappingModels.Deduction.Name].AsEnumerable().Where(w => GetCheckingString(w.Field<string>("Code")) == originalCode).FirstOrDefault();
            if (deductionRow != null)
            {
                newDeductionId = deductionRow["EXISTINGCODE"].ToString();
            }

            return newDeductionId;
        }
        /// <summary>
        /// Returns null when PRTRANS_KEY is missing or zero, when PERIOD is before myPeriodStart,
        /// when employeeCode is empty, or when myPRTransGridViewModels is null or has no entry with
        /// that period and employee. A missing PERIOD becomes 0 and so fails the period check
        /// unless myPeriodStart is zero or less.
        /// </summary>
        private string GetNewPRTransId(DataRow row, string employeeCode)
        {
            int transId = row.Field<int?>("PRTRANS_KEY") ?? 0;
            if (transId == 0) return null;

            var period = row.Field<int?>("PERIOD") ?? 0;
            if (period < myPeriodStart || employeeCode == "") return null;


            // Matches EmployeeNo exactly, so employeeCode must already be the same text the grid
            // models hold.
            var newPRTransId = this.myPRTransGridViewModels?.Where(w => w.Period == period && w.EmployeeNo == employeeCode).FirstOrDefault()?.EXISTINGCODE;

            return newPRTransId;
        }

        /// <summary>
        /// Gives a JSON array with the transaction date for a full-day row (SUBTYPE "FD") and an
        /// empty array "[]" for any other subtype.
        /// </summary>
        private string GetFullDays(DataRow row)
        {
            var fullDays = new List<DateTime>();

            var subType = row["SUBTYPE"].ToString();
            if (subType == "FD")
            {
                var transDate = Convert.ToDateTime(row["TRANSDATE"]);
                fullDays.Add(transDate);
            }
            return JsonConvert.SerializeObject(fullDays);
        }

        /// <summary>
        /// Full-day rows have no hour range. "FH" starts at 09:00 on the transaction date, and
        /// every other subtype starts at 14:00.
        /// </summary>
        private DateTime? GetNewFromHr(DataRow row)
        {
            var subType = row["SUBTYPE"].ToString();
            if (subType == "FD") return null;

            var transDate = Convert.ToDateTime(row["TRANSDATE"]);
            var fromHr = subType == "FH" ? transDate.Date.AddHours(9) : transDate.Date.AddHours(14);

            return fromHr;
        }

        private DateTime? GetNewToHr(DataRow row)
        {
            var subType = row["SUBTYPE"].ToString();
            if (subType == "FD") return null;

            var transDate = Convert.ToDateTime(row["TRANSDATE"]);
            // The end time is the start time plus half of myWorkHourPerDay, minus one second. For
            // example, a midnight TRANSDATE of subtype "FH" with myWorkHourPerDay 8 gives 09:00 +
            // 240 minutes - 1 s = 12:59:59.
            var toHr = subType == "FH" ? (transDate.AddHours(9)).AddMinutes((double)myWorkHourPerDay * 60 / 2.0).AddSeconds(-1) : (transDate.AddHours(14)).AddMinutes((double)myWorkHourPerDay * 60 / 2.0).AddSeconds(-1);

            return toHr;
        }

        /// <summary>
        /// Unlike GetCheckingString, this only lowercases and keeps spaces, so "E 01" does not
        /// match "E01".
        /// </summary>
        private DataRow GetEmployeeRow(string employeeCode)
        {
            string originalCode = employeeCode?.ToLowerInvariant() ?? "";

            if (originalCode == "") return null;

            return myDataSet.Tables[MappingModels.Employee.Name].AsEnumerable().Where(w => w.Field<string>("EMPNO")?.ToLowerInvariant() == originalCode).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same case-insensitive EMPNO match as GetEmployeeRow and returns an empty string
        /// when the code is blank or not found.
        /// </summary>
        private string GetEmployeeName(string employeeCode)
        {
            string originalCode = employeeCode?.ToLowerInvariant() ?? "";

            if (originalCode == "") return "";

            string name = "";
            var employeeRow = myDataSet.Tables[MappingModels.Employee.Name].AsEnumerable().Where(w => w.Field<string>("EMPNO")?.ToLowerInvariant() == originalCode).FirstOrDefault();

            if (employeeRow != null)
            {
                name = employeeRow["NAME"].ToString();
            }

            return name;
        }

        private DateTime? GetSqlDateTime(DateTime? dateTime)
        {
            //sqlserver datetime min=1753-01-01, max=9999-12-31
            if (dateTime != null && dateTime.Value != null && dateTime.Value.Year >= 1753 && dateTime.Value.Year <= 9999)
                return dateTime.Value;
            // Returns null instead of a value that the SQL Server datetime type could not store.
            return null;
        }

        /// <summary>
        /// Only six-digit periods are split, as yyyyMM. For example, 202403 gives year 2024 and
        /// month 3. Any other length gives 0 and 0 and returns false.
        /// </summary>
        public bool TryConvertPeriodToYearMonth(int Period, out int year, out int month)
        {
            try
            {
                if (Period.ToString().Length == 6)
                {
                    int.TryParse(Period.ToString().Substring(0, 4), out year);
                    int.TryParse(Period.ToString().Substring(4, 2), out month);
                    return true;
                }
                else
                {
                    year = 0;
                    month = 0;
                    return false;
                }
            }
            catch
            {
                year = 0;
                month = 0;
                return false;
            }
        }

        /// <summary>
        /// Passing null keeps the current description. The panel is only shown if it is hidden.
        /// </summary>
        private void ShowWaitingPanel(string description = null)
        {
            if (description != null)
            {
                progressPanelWaiting.Description = description;
            }

            if (this.progressPanelWaiting.Visible == false)
            {
                this.progressPanelWaiting.Visible = true;
            }
        }

        /// <summary>
        /// The description goes back to "Loading ..." only when the panel was visible, so a later
        /// ShowWaitingPanel with no argument shows that text.
        /// </summary>
        private void HideWaitingPanel()
        {
            if (this.progressPanelWaiting.Visible == true)
            {
                this.progressPanelWaiting.Visible = false;
                progressPanelWaiting.Description = "Loading ...";
            }
        }

        /// <summary>
        /// Updates the stored login name and API key together with the group caption. Once the API
        /// key is non-empty, the server and API key inputs become read-only, and they only become
        /// editable again when this is called with an empty key.
        /// </summary>
        private void SetGroupAspNetUserText(string Name, string apiKey)
        {
            this.myAspNetLoginUser.Name = Name;
            this.myAspNetLoginUser.APIKey = apiKey;
            if (this.myAspNetLoginUser.Name == "") this.groupAspNetUser.Text = "TelroNex Cloud Payroll";
            else this.groupAspNetUser.Text = "TelroNex Cloud Payroll" + $" - Hi, {this.myAspNetLoginUser.Name}";

            this.cbbServer.Properties.ReadOnly = this.myAspNetLoginUser.APIKey != "";
            this.txtAPIKey.Properties.ReadOnly = this.myAspNetLoginUser.APIKey != "";
        }

        private void SetFromCompanyInfo()
        {
            // If the dataset or the CompanyProfile table is missing, the null-conditional
            // comparison is false, so the fields are cleared just as for an empty table.
            if (this.myDataSet?.Tables[MappingModels.CompanyProfile.Name]?.Rows.Count > 0)
            {
                var row = this.myDataSet.Tables[MappingModels.CompanyProfile.Name].Rows[0];
                this.txtFromCompanyName.Text = row["COMPANYNAME"].ToString();
                this.txtFromRegNo.Text = row["REGNO"].ToString();
            }
            else
            {
                this.txtFromCompanyName.Text = "";
                this.txtFromRegNo.Text = "";
            }
        }

        /// <summary>
        /// Normalizes a code for matching by lowercasing it invariantly and removing every space.
        /// For example, "MBB 01" becomes "mbb01", and null becomes "".
        /// </summary>
        private string GetCheckingString(string str)
        {
            return str?.ToLowerInvariant().Replace(" ", "") ?? "";
        }

        /// <summary>
        /// Clamps instead of throwing. For example, 40000 becomes 32767 and -40000 becomes -32768.
        /// </summary>
        private short ConvertInt32ToInt16(int value)
        {
            if (value > Int16.MaxValue) value = Int16.MaxValue;
            else if (value < Int16.MinValue) value = Int16.MinValue;

            return Convert.ToInt16(value);
        }

        /// <summary>
        /// Checks in order that a target company is picked and that a data file is loaded, then
        /// asks for confirmation when the company name or registration number differs exactly,
        /// including case, from the file's company profile.
        /// </summary>
        private bool ValidateCompanyInfo()
        {
            if (this.lkpCompanyList.EditValue == null || this.lkpCompanyList.EditValue.ToString() == "")
            {
                AppMessage.ShowWarningMessage("Please select the company.");
                this.lkpCompanyList.Focus();
                return false;
            }

            if (this.myDataSet == null || this.myDataSet.Tables.Count == 0)
            {
                AppMessage.ShowWarningMessage("Please browse the local data file.");
                this.txtDatabasePath.Focus();
                return false;
            }

            string toCompanyName = this.txtToCompanyName.Text;
            string toRegNo = this.txtToRegNo.Text;

            string fromCompanyName = this.txtFromCompanyName.Text;
            string fromRegNo = this.txtFromRegNo.Text;

            if (toCompanyName != fromCompanyName || toRegNo != fromRegNo)
            {
                if (!AppMessage.ShowConfirmMessage("The selected company info is not same to the local data file. Do you still want to continue?"))
                {
                    this.lkpCompanyList.Focus();
                    return false;
                }
            }
            return true;
        }

        private void ClearMemoLog()
        {
            this.memoLog.Text = "";
        }

        /// <summary>
        /// Returns true when there are no invalid codes. Otherwise it returns true only if the
        /// dialog closes with OK and every entry has a NewCode, and in that case it applies the
        /// codes first. A cancelled dialog or any unresolved entry returns false and leaves the
        /// list unchanged.
        /// </summary>
        private bool ShowInvalidLocalCodes()
        {
            if (this.myInvalidLocalCodes.Count > 0)
            {
                FormInvalidLocalCode formInvalidLocalCode = new FormInvalidLocalCode();
                formInvalidLocalCode.InvalidLocalCodes = this.myInvalidLocalCodes;
                formInvalidLocalCode.AllowanceList = this.myAllowanceList;
                formInvalidLocalCode.DeductionList = this.myDeductionList;
                formInvalidLocalCode.Initialize();
                formInvalidLocalCode.ShowDialog(this);

                if (formInvalidLocalCode.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!myInvalidLocalCodes.Any(a => a.NewCode == null))
                    {
                        UpdateMissingLocalCode();
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies each resolved code and then removes it, so the list is empty afterwards. Entries
        /// with an item type other than EA, ED, PA or PD are removed without any change.
        /// </summary>
        private void UpdateMissingLocalCode()
        {
            var table = this.myDataSet.Tables["RecurringPayrollItem"];

            // The loop walks backwards so that removing the current entry does not shift the
            // entries still to be visited.
            for (int i = myInvalidLocalCodes.Count - 1; i > -1; i--)
            {
                var invalidLocalCode = myInvalidLocalCodes[i];

                switch (invalidLocalCode.ItemType)
                {
                    case "EA":
                        // Single quotes in the code are doubled because DataTable.Select takes a
                        // filter expression with quoted string literals.
                        foreach (var row in table.Select("PayrollItemType='Allowance' AND Code='" + invalidLocalCode.CurrentCode.Replace("'", "''") + "'"))
                        {
                            row["PayrollItemId"] = invalidLocalCode.NewCode;
                            row.EndEdit();
                        }
                        break;
                    case "ED":
                        foreach (var row in table.Select("PayrollItemType='Deduction' AND Code='" + invalidLocalCode.CurrentCode.Replace("'", "''") + "'"))
                        {
                            row["PayrollItemId"] = invalidLocalCode.NewCode;
                            row.EndEdit();
                        }
                        break;
                    case "PA":
                        // Allowance fixes go onto the grid models as NewAllowanceId, which
                        // GetNewAllowanceId reads in preference to the original code. Matching is
                        // exact and case-sensitive.
                        foreach (var model1 in this.myPRTransGridViewModels.Where(w => w.PRAllowances != null && w.PRAllowances.Any(a => a.AllowanceId.Equals(invalidLocalCode.CurrentCode))))
                        {
                            foreach (var model2 in model1.PRAllowances)
                            {
                                if (model2.AllowanceId == invalidLocalCode.CurrentCode)
                                {
                                    model2.NewAllowanceId = invalidLocalCode.NewCode;
                                }
                            }
                        }

                        break;
                    case "PD":
                        // Deduction fixes work the same way, through NewDeductionId and
                        // GetNewDeductionId.
                        foreach (var model1 in this.myPRTransGridViewModels.Where(w => w.PRDeductions != null && w.PRDeductions.Any(a => a.DeductionId.Equals(invalidLocalCode.CurrentCode))))
                        {
                            foreach (var model2 in model1.PRDeductions)
                            {
                                if (model2.DeductionId == invalidLocalCode.CurrentCode)
                                {
                                    model2.NewDeductionId = invalidLocalCode.NewCode;
                                }
                            }
                        }
                        break;
                }

                myInvalidLocalCodes.Remove(invalidLocalCode);
            }
        }

        #endregion
    }
}
