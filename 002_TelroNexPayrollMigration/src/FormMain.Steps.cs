// FormMain's state and the steps its pieces call but no piece defines, written from their callers:
// the login and company list behind the designer's buttons, the mapping of legacy codes to the
// service's ids, the per-row import results, and the migrate buttons' dispatch.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CYDETOR.Application;
using TelroNex.Payroll.Migration.Application;
using DevExpress.XtraGrid.Views.Grid;
using TelroNex.Payroll.Migration.Models;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region State

        private AspNetUserModel myAspNetLoginUser = new AspNetUserModel();
        private DataSet myDataSet;
        private bool isDataLoaded;
        private bool myRequesting;
        private int myPayrollYear;
        private int myPeriodStart;
        /// <summary>Work hours of a day, from the company's payroll setting; halves make a half-day leave.</summary>
        private decimal myWorkHourPerDay = 8;
        private Dictionary<string, Action<bool>> myChangeSelectFlatFunctionList = new Dictionary<string, Action<bool>>();
        private List<InvalidLocalCode> myInvalidLocalCodes = new List<InvalidLocalCode>();
        private List<PRTransGridViewModel> myPRTransGridViewModels = new List<PRTransGridViewModel>();
        private List<PRTransGridViewModel> myPreviousPRTransGridViewModels = new List<PRTransGridViewModel>();
        private List<AllowanceSelectionModel> myAllowanceList = new List<AllowanceSelectionModel>();
        private List<DeductionSelectionModel> myDeductionList = new List<DeductionSelectionModel>();
        private MigrationOption myOption = new MigrationOption();
        /// <summary>Progress of the comparison, out of its Maximum (CompareData sets both).</summary>
        private ToolStripProgressBar toolStripProgressBar1 = new ToolStripProgressBar();
        /// <summary>Note added to the log when the form opens (empty: nothing to warn about).</summary>
        private Label labelWaring = new Label();

        /// <summary>Selected loans (ImportLoanToServer): ticked rows not yet on the service.</summary>
        private IEnumerable<DataRow> myLoanMDTs
        {
            get { return myDataSet.Tables[MappingModels.Loan.Name].AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w.Field<string>("EXISTINGCODE") == null); }
        }

        /// <summary>Repayment schedule rows of every loan.</summary>
        private IEnumerable<DataRow> loanDTLTs
        {
            get { return myDataSet.Tables[MappingModels.LoanDTL.Name].AsEnumerable(); }
        }

        private class MigrationOption
        {
            /// <summary>The company profile may be sent to (updated on) the service.</summary>
            public bool AllowEditCompanyProfile = true;
        }

        #endregion

        public FormMain()
        {
            InitializeComponent();
            // Years the migration can start from: this year and the four before it.
            for (int y = DateTime.Today.Year; y > DateTime.Today.Year - 5; y--)
                cbbPayrollYear.Properties.Items.Add(y);
            cbbPayrollYear.EditValue = DateTime.Today.Year;
        }

        #region Form start (OnFormLoadAsync)

        /// <summary>No local system database: the service holds the target data.</summary>
        private void InitializeSystemDatabase() { }

        private void BuildSysDBCommandBuilder() { }

        private void DoBusinessObjectInitialize()
        {
            cbbServer.Properties.Items.Clear();
            cbbServer.Properties.Items.Add("TelroNex Cloud Payroll");
            cbbServer.Properties.Items.Add("Local Server");
        }

        private void SetControlEnabled()
        {
            SetControlEnabled(new
            {
                CanReLogin = !myRequesting,
                IsLogin = HttpClientHelper.IsConnected && myAspNetLoginUser.APIKey != "",
                IsValidLocalDB = myDataSet != null && myDataSet.Tables.Count > 0,
                IsDataLoaded = isDataLoaded
            });
        }

        #endregion

        #region Login and company list

        private async Task<bool> LoginAsync()
        {
            myRequesting = true;
            try
            {
                return await LoginWithAPIKey();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                SetGroupAspNetUserText("", "");
                return false;
            }
            finally
            {
                myRequesting = false;
            }
        }

        /// <summary>Enter in the key box logs in; other keys do nothing.</summary>
        private async Task<bool> LoginAsync(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return false;
            return await LoginAsync();
        }

        private async Task<bool> LoginByAPIKeyAsync(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return false;
            return await LoginAsync();
        }

        private async Task GetCompanyListAsync()
        {
            List<UserCompanyModel> companies = await HttpClientHelper.GetOrCreate(myAspNetLoginUser.APIKey).GetUserCompanyList();
            lkpCompanyList.Properties.DataSource = companies;
            if (companies != null && companies.Count == 1)
                lkpCompanyList.EditValue = companies[0].CompanyId;
        }

        private string OpenDatabaseFileDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "GDB files (*.gdb;*.fdb)|*.gdb;*.fdb|All Files (*.*)|*.*";
                dialog.RestoreDirectory = true;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>Reads the local database, shows its company, then the service's companies.</summary>
        private async Task GetCompanyListByDatabaseAsync(string filePath)
        {
            ShowWaitingPanel();
            try
            {
                txtDatabasePath.Text = filePath;
                myPayrollYear = Convert.ToInt32(cbbPayrollYear.EditValue ?? DateTime.Today.Year);
                myPeriodStart = AppFunction.ConvertYearMonthToPeriod(myPayrollYear, 1);
                isDataLoaded = false;
                await ProcessDBFileAsync(filePath);
                ProcessLocalDatabase();
                isDataLoaded = true;
                if (HttpClientHelper.IsConnected)
                    await GetCompanyListAsync();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage("Unable to read the local database: " + ex.Message);
                memoLog.Text += ex.Message + Environment.NewLine;
            }
            finally
            {
                HideWaitingPanel();
            }
        }

        #endregion

        #region Migrate buttons

        /// <summary>Imports every selected kind in the order the service needs (master data first).</summary>
        private async Task MigrateSelectedDataAsync(List<MappingModel> models)
        {
            if (myDataSet == null || myDataSet.Tables.Count == 0 || myAspNetLoginUser.CompanyId == "")
            {
                AppMessage.ShowWarningMessage("Please select the company and browse the local data file.");
                return;
            }
            bool master = models.Any(m => m.Type == Models.MappingType.MasterData);
            bool trans = models.Any(m => m.Type == Models.MappingType.Transaction);
            bool others = models.Any(m => m.Type == Models.MappingType.Others);
            if (master && !ValidateMasterData()) return;
            if ((master || trans) && !ShowInvalidLocalCodes()) return;
            myRequesting = true;
            ShowWaitingPanel("Migrating ...");
            ClearMemoLog();
            try
            {
                if (master) await MigrateMasterData();
                if (trans) await MigrateTransactionData();
                if (others) await MigrateOthers();
            }
            catch (Exception ex)
            {
                memoLog.Text += "ERROR: " + ex.Message + Environment.NewLine;
            }
            finally
            {
                myRequesting = false;
                HideWaitingPanel();
                SetControlEnabled();
            }
        }

        private async Task MigrateMasterData()
        {
            await createSystemSetting();
        }

        private async Task MigrateTransactionData()
        {
            await ImportTransactions();
        }

        private async Task MigrateOthers()
        {
            await ImportPCBReceipt();
            await ImportCP38Receipt();
        }

        /// <summary>
        /// Master data goes up only when every selected employee can be mapped: a bank row that is
        /// selected needs a bank, and no selected row may still need mapping.
        /// </summary>
        private bool ValidateMasterData()
        {
            var bank = myDataSet.Tables[MappingModels.Bank.Name];
            var unmapped = bank.AsEnumerable().Where(w => w.Field<bool?>("SELECT") == true && w["EXISTINGCODE"].ToString() == "").ToList();
            if (unmapped.Count > 0)
            {
                foreach (var row in unmapped) row["ErrorMessage"] = "Bank mapping required.";
                AppMessage.ShowWarningMessage("Please map every selected bank to a bank of the payroll service.");
                return false;
            }
            return true;
        }

        #endregion

        #region Import results

        /// <summary>
        /// Writes the service's answers back onto the rows that were sent, in the same order: a
        /// success stores the new id (its Message) as EXISTINGCODE and locks the row; a failure
        /// marks it ERROR with the message. A summary line goes to the log.
        /// </summary>
        private void UpdateImportResult(string displayText, IEnumerable<DataRow> rows, List<ResultModel> results)
        {
            var list = rows.ToList();
            int ok = 0, failed = 0;
            for (int i = 0; i < list.Count; i++)
            {
                var result = results != null && i < results.Count ? results[i] : null;
                var row = list[i];
                if (result != null && result.Success)
                {
                    if (result.Message != null && result.Message.ToString() != "")
                        row["EXISTINGCODE"] = result.Message.ToString();
                    row["ADDUPDATE"] = "SUCCESS";
                    row["SELECT"] = false;
                    row["IsEditable"] = false;
                    row["ErrorMessage"] = "";
                    ok++;
                }
                else
                {
                    row["ADDUPDATE"] = "ERROR";
                    row["ErrorMessage"] = result?.Message?.ToString() ?? "No answer from the payroll service.";
                    failed++;
                }
                row.EndEdit();
            }
            memoLog.Text += $"{displayText}: {ok} migrated, {failed} failed." + Environment.NewLine;
        }

        private void UpdateImportPRTransResult(string displayText, IEnumerable<PRTransGridViewModel> models, List<ResultModel> results, GridView view)
        {
            var list = models.ToList();
            int ok = 0, failed = 0;
            for (int i = 0; i < list.Count; i++)
            {
                var result = results != null && i < results.Count ? results[i] : null;
                var model = list[i];
                if (result != null && result.Success)
                {
                    model.EXISTINGCODE = result.Message?.ToString() ?? "";
                    model.ADDUPDATE = "SUCCESS";
                    model.SELECT = false;
                    model.IsEditable = false;
                    model.ErrorMessage = "";
                    ok++;
                }
                else
                {
                    model.ADDUPDATE = "ERROR";
                    model.ErrorMessage = result?.Message?.ToString() ?? "No answer from the payroll service.";
                    failed++;
                }
            }
            view.RefreshData();
            memoLog.Text += $"{displayText}: {ok} migrated, {failed} failed." + Environment.NewLine;
        }

        private void UpdateImportLoanResult(List<ResultModel> results, IEnumerable<ImportLoanModel> loans)
        {
            UpdateImportResult(MappingModels.Loan.DisplayText, myLoanMDTs, results);
        }

        private void UpdateImportCompanyProfileResult(IEnumerable<DataRow> profileRows, List<ResultModel> results, IEnumerable<DataRow> bankRows, List<CompanyBank> companyBanks)
        {
            UpdateImportResult(MappingModels.CompanyProfile.DisplayText, profileRows.Take(1), results);
            // Banks now on the service get their company bank id back, matched by account number.
            foreach (var row in bankRows.ToList())
            {
                var accNo = GetCheckingString(row["BANKACCNO"].ToString());
                var bank = companyBanks?.FirstOrDefault(f => GetCheckingString(f.AccountNo) == accNo);
                if (bank != null)
                {
                    row["Id"] = bank.Id;
                    row["ADDUPDATE"] = "SUCCESS";
                    row["SELECT"] = false;
                    row["IsEditable"] = false;
                    row.EndEdit();
                }
            }
        }

        #endregion

        #region Legacy codes to service ids

        /// <summary>EXISTINGCODE of the row of table mappingName whose column equals code (compared as GetCheckingString does), or null.</summary>
        private string GetMappedId(string mappingName, string column, string code)
        {
            string originalCode = GetCheckingString(code);
            if (originalCode == "") return null;
            var table = myDataSet.Tables[mappingName];
            if (table == null || !table.Columns.Contains(column)) return null;
            var row = table.AsEnumerable().FirstOrDefault(w => GetCheckingString(w[column].ToString()) == originalCode);
            string id = row?["EXISTINGCODE"].ToString() ?? "";
            return id == "" ? null : id;
        }

        private static string GetText(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column].ToString().Trim() : "";
        }

        private string GetNewDepartmentId(DataRow row) { return GetMappedId(MappingModels.Department.Name, "DEPTCODE", GetText(row, "DEPTCODE")); }

        private string GetNewEmployeeGroupId(DataRow row) { return GetMappedId(MappingModels.LeaveGroup.Name, "LEAVEGROUP", GetText(row, "LEAVEGROUP")); }

        private string GetNewEPFId(DataRow row) { return GetMappedId(MappingModels.EPF.Name, "EPFCODE", GetText(row, "EPFCODE")); }

        /// <summary>Races are not matched online; a race keeps its own code.</summary>
        private string GetNewRaceId(DataRow row)
        {
            string race = GetText(row, "RACE");
            return GetMappedId(MappingModels.Race.Name, "RACE", race) ?? (race == "" ? null : race);
        }

        /// <summary>The module is for Malaysia (see IsCountryValid), so a blank country is MY.</summary>
        private string GetNewCountryId(DataRow row)
        {
            string country = GetText(row, "COUNTRY");
            return country == "" ? "MY" : country;
        }

        private string GetNewSOCSOId(DataRow row)
        {
            string category = GetText(row, "SOCSOCATEGORY");
            return category == "" ? null : category;
        }

        private string GetNewMaritalStatusCode(DataRow row)
        {
            switch (GetText(row, "MARITALSTATUS").ToUpperInvariant())
            {
                case "S": return "Single";
                case "M": return "Married";
                case "D": return "Divorced";
                case "W": return "Widowed";
                default: return null;
            }
        }

        private string GetNewPaymentBy(DataRow row)
        {
            switch (GetText(row, "PAYMENTBY").ToUpperInvariant())
            {
                case "C": return "Cash";
                case "Q": return "Cheque";
                case "B": return "Bank";
                default: return GetText(row, "BANKACCNO") != "" ? "Bank" : "Cash";
            }
        }

        private string GetNewWagesType(DataRow row)
        {
            switch (GetText(row, "WAGESTYPE").ToUpperInvariant())
            {
                case "D": return "Daily";
                case "H": return "Hourly";
                default: return "Monthly";
            }
        }

        /// <summary>Pay periods a month: blank means once.</summary>
        private short? GetNewPayFrequency(DataRow row)
        {
            short value;
            return short.TryParse(GetText(row, "PAYFREQUENCY"), out value) ? value : (short)1;
        }

        private string GetNewTaxStatus(DataRow row)
        {
            string status = GetText(row, "TAXSTATUS");
            return status == "" ? null : status;
        }

        private short? GetNewDeductibleChildNo(DataRow row)
        {
            short value;
            return short.TryParse(GetText(row, "TAXCHILD"), out value) ? value : (short?)null;
        }

        private string GetNewContributionSettingId(DataRow row)
        {
            string type = GetText(row, "TransType");
            return type == "" ? null : type;
        }

        /// <summary>A recurring item's id: the one chosen for an invalid code, else its mapped allowance or deduction.</summary>
        private string GetNewPayrollItemTypeId(DataRow row)
        {
            string chosen = GetText(row, "PayrollItemId");
            if (chosen != "") return chosen;
            string mapping = GetText(row, "PayrollItemType") == "Deduction" ? MappingModels.Deduction.Name : MappingModels.Allowance.Name;
            return GetMappedId(mapping, "CODE", GetText(row, "Code"));
        }

        private string GetNewTaxExemptedRuleId(DataRow row)
        {
            return GetNewTaxExemptedRuleId(GetText(row, "TaxExemptedRule"));
        }

        /// <summary>Tax exemption rules keep their code on the service; blank means none.</summary>
        private string GetNewTaxExemptedRuleId(string rule)
        {
            return string.IsNullOrWhiteSpace(rule) ? null : rule.Trim();
        }

        /// <summary>Joins the address lines of a bank's ECP detail (columns ADDR..., in order), skipping blanks.</summary>
        private string GetNewAddress(DataRow row)
        {
            var parts = row.Table.Columns.Cast<DataColumn>()
                .Where(c => c.ColumnName.StartsWith("ADDR", StringComparison.OrdinalIgnoreCase))
                .Select(c => row[c].ToString().Trim())
                .Where(s => s != "");
            return string.Join(" ", parts);
        }

        #endregion
    }
}
