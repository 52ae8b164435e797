using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using TelroNex.Payroll.Migration.Models;
using TelroNex.Payroll.Migration.Application;
using System.Management;
using System.Collections.Concurrent;
using System.Net.Http.Headers;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region Control Eventa Handler

        private void SetControlEnabled(dynamic option)
        {
            // Each flag also needs the one before it: a valid local database needs a connection,
            // and loaded data needs a valid database. A null option disables everything.
            bool canReLogin = option?.CanReLogin ?? false,
                hasConnectedApi = option?.IsLogin ?? false,
                hasValidLocalDB = hasConnectedApi && (option?.IsValidLocalDB ?? false),
                hasLocalData = hasValidLocalDB && (option?.IsDataLoaded ?? false);

            cbbServer.Enabled = canReLogin;
            txtAPIKey.Enabled = canReLogin;
            sbtnLogin.Enabled = canReLogin;
            cbbPayrollYear.Enabled = canReLogin;

            lkpCompanyList.Properties.ReadOnly = hasConnectedApi ? false : true;
            sbtnGetCompanyList.Enabled = hasConnectedApi ? true : false;

            txtDatabasePath.Properties.ReadOnly = hasConnectedApi ? false : true;
            sbtnBrowseDatabase.Enabled = hasConnectedApi ? true : false;

            sbtnCompareData.Enabled = hasValidLocalDB;

            sbtnMigrateAll.Enabled = hasLocalData;

            tabControlData.Enabled = hasLocalData;
        }

        #region Get Tables from Api asynchronously

#if SECOND_COPY // second copy of the login (an older service: zipped company data), built from FormMain.ModelMapping.cs LoginWithAPIKey
        private async Task<bool> Login()
        {
            try
            {
                AppFunction.Server = (AppEnum.API)cbbServer.SelectedItem;
                hp = new HttpClient();
                hp.BaseAddress = new Uri(AppConstant.Config.URLProduction);
                hp.DefaultRequestHeaders.Accept.Clear();

                var responseMessageLogin = await AppFunction.GetDataAsync<LoginModel>(hp, AppConstant.Config.URLLogin, new { APIKey = txtAPIKey.Text });

                // Only a "View" reply counts as a successful login. Any exception also returns
                // false.
                if (responseMessageLogin.Item1 == "View")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
                return false;
            }
        }
#endif


#if SECOND_COPY // second copy of login + company list (older service), built from FormMain.Steps.cs LoginAsync/GetCompanyListAsync
        private async Task LoginAndGetCompanyList()
        {
            // The country check runs before any network call.
            if (!IsCountryValid("my", this))
            {
                myMessageBox.ShowInformation("This module only available for Maylaysia. " +
                   "For other country, please contact our Support Helpdesk at http://support.example.");
                return;
            }

            var bIsLogin = await Login();
            if (bIsLogin == true)
            {
                var responseAPIMessage = await AppFunction.GetZipDataAsync<LoginModel>(hp, AppConstant.Config.URLGetCompany, new { APIKey = txtAPIKey.Text });

                // Only a "Zip" reply fills the company list. A null model leaves the list empty.
                if (responseAPIMessage.Item1 == "Zip")
                {
                    lkpCompanyList.Properties.DisplayMember = "CoyName";
                    lkpCompanyList.Properties.ValueMember = "CoyID";

                    var responseCompanyList = responseAPIMessage.Item2 as LoginModel;
                    lkpCompanyList.Properties.DataSource = responseCompanyList != null ? responseCompanyList.Data : null;
                }
            }
            else
            {
                Console.WriteLine("Login Failed!");
                return;
            }
        }
#endif



#if SECOND_COPY // second copy of reading the local data (an older zipped file), built from FormMain.LocalDatabase.cs ProcessDBFileAsync (Firebird)
        private async Task GetLocalData(string databaseFilePath)
        {
            try
            {
                // In offline mode the file is read as text. Otherwise it is treated as a
                // password-protected zip.
                if (AppConstant.Value.IsOffline)
                {
                    StreamReader myFile = new StreamReader(databaseFilePath);
                    String myString = myFile.ReadToEnd();
                    myFile.Close();
                    myDataSet = AppFunction.CreateLocalDatabase(myString);
                    return;
                }
                var zipBytes = File.ReadAllBytes(databaseFilePath);
                ZipTableManager z_TableManager = new ZipTableManager(AppConstant.Value.zipPassword);
                this.myDataSet = z_TableManager.ExtractZipFileAsDataSet(zipBytes);
            }
            catch (Exception ex)
            {
                myMessageBox.ShowError($"Error downloading data: {ex.Message}");
                this.myDataSet = null;
            }
        }
#endif

        #endregion

        private void ConfigureLocalLeaveGroup()
        {
            // Create LeaveGroup Header table
            DataTable tblLeaveGroup = myDataSet.Tables[MappingModels.LeaveGroup.Name];
            DataTable tblLeaveGroupHeader = new DataView(tblLeaveGroup, "", "LEAVEGROUP", DataViewRowState.CurrentRows).ToTable(true, "LEAVEGROUP");
            tblLeaveGroupHeader.TableName = MappingModels.LeaveGroup.Name;

            // Create LeaveGroup Detail table
            DataTable tblLeaveGroupDetail = new DataView(tblLeaveGroup, "LEAVETYPE<>'BF'", "LEAVEGROUP ASC, LEAVETYPE ASC, YEARSERVICE ASC", DataViewRowState.CurrentRows).ToTable();
            // Adds the derived columns only when absent, since Add throws on a duplicate column
            // name.
            if (tblLeaveGroupDetail.Columns["BFMaxDays"] == null)
            {
                tblLeaveGroupDetail.Columns.Add("BFMaxDays", typeof(decimal));
                tblLeaveGroupDetail.Columns.Add("YearFrom", typeof(short));
                tblLeaveGroupDetail.Columns.Add("YearTo", typeof(short));
            }

            // Get LeaveGroup with leaveType = "BF"
            EnumerableRowCollection<DataRow> bfLeaveGroups = tblLeaveGroupDetail.AsEnumerable();
            // BF rows come from the source table because the detail table excludes them. Each
            // one's DAYSENTITLED becomes BFMaxDays on the AL rows with the same group and years of
            // service.
            DataRow[] bfLeaveGroupDetails = ((tblLeaveGroup.AsEnumerable()).Where(w => w.Field<string>("LEAVETYPE") == "BF")).ToArray();
            for (int i = 0; i < bfLeaveGroupDetails.Length; i++)
            {
                DataRow bfLeaveGroupDetail = bfLeaveGroupDetails[i];
                string leaveGroup = bfLeaveGroupDetail["LEAVEGROUP"].ToString();
                int yearOfService = bfLeaveGroupDetail["YEARSERVICE"] == DBNull.Value ? 0 : Convert.ToInt32(bfLeaveGroupDetail["YEARSERVICE"]);

                // Find the annual leave that within the same leave group and same yearOfService.
                EnumerableRowCollection<DataRow> annualLeaveGroups = bfLeaveGroups.Where(w => w.Field<string>("LEAVEGROUP") == leaveGroup && w.Field<string>("LEAVETYPE") == "AL" && (w.Field<int?>("YEARSERVICE") ?? 0) == yearOfService);
                foreach (DataRow annualLeaveGroup in annualLeaveGroups)
                {
                    annualLeaveGroup["BFMaxDays"] = bfLeaveGroupDetail["DAYSENTITLED"] == DBNull.Value ? 0 : Convert.ToDecimal(bfLeaveGroupDetail["DAYSENTITLED"]);
                }
            }

            // Turns each YEARSERVICE cut-off into a YearFrom–YearTo tier within a leave group and
            // type. For example, rows with 2, 5 and 0 become 0–2, 2–5 and 5–99. A row with 0 or
            // null is the open-ended tier, and only the last such row in a run gets a range.
            string prevLeaveGroup = "";
            string prevLeaveType = "";
            short prevYearOfService = 0;
            DataRow unlimitedRow = null;
            foreach (DataRow row in tblLeaveGroupDetail.Rows)
            {
                string leaveGroup = row["LEAVEGROUP"].ToString();
                string leaveType = row["LEAVETYPE"].ToString();
                if (leaveGroup != prevLeaveGroup || leaveType != prevLeaveType)
                {
                    // A change of group or type closes the previous run, so its open-ended row
                    // starts at that run's last cut-off.
                    if (unlimitedRow != null)
                    {
                        unlimitedRow["YearFrom"] = prevYearOfService;
                        unlimitedRow["YearTo"] = 99;
                        unlimitedRow = null;
                    }
                    prevYearOfService = 0;
                    prevLeaveGroup = leaveGroup;
                    prevLeaveType = leaveType;
                }
                int yearOfService = row["YEARSERVICE"] == DBNull.Value ? 0 : Convert.ToInt32(row["YEARSERVICE"]);
                if (yearOfService == 0)
                {
                    unlimitedRow = row;
                }
                else
                {
                    short yearOfServiceInt16 = ConvertInt32ToInt16(yearOfService);
                    row["YearFrom"] = prevYearOfService;
                    row["YearTo"] = yearOfServiceInt16;
                    prevYearOfService = yearOfServiceInt16;
                }
            }
            // Closes the final run, which no later row would close.
            if (unlimitedRow != null)
            {
                unlimitedRow["YearFrom"] = prevYearOfService;
                unlimitedRow["YearTo"] = 99;
                unlimitedRow = null;
            }

            // Replace Leave Group table to local dataset
            DataTable tblLeaveGroupDetailNew = new DataView(tblLeaveGroupDetail, "", "LEAVEGROUP ASC, LEAVETYPE ASC, YearFrom ASC", DataViewRowState.CurrentRows).ToTable();
            tblLeaveGroupDetailNew.TableName = $"{MappingModels.LeaveGroup.Name}DTL";
            // The original table is removed before the header is added because both carry the same
            // table name, and adding a second table with that name would throw.
            myDataSet.Tables.Remove(tblLeaveGroup);
            myDataSet.Tables.Add(tblLeaveGroupHeader);
            myDataSet.Tables.Add(tblLeaveGroupDetailNew);
            // The header holds distinct LEAVEGROUP values from the same source, so every detail
            // row has a parent. Groups with only BF rows get a header with no details.
            myDataSet.Relations.Add("LeaveGroupLeaveGroupDTLRelation", tblLeaveGroupHeader.Columns["LEAVEGROUP"], tblLeaveGroupDetailNew.Columns["LEAVEGROUP"]);
        }

        private void ConfigureLocalReceiptData()
        {
            // Keeps receipts from myPeriodStart onward and drops rows whose receipt number, date
            // and amount are all null. Clearing and merging refills the same table object, so
            // references to it stay valid.
            DataTable tblPCBReceipt = new DataView(myDataSet.Tables[MappingModels.PCBReceipt.Name], $"PRPERIOD>={myPeriodStart} AND ((RECEIPTNO IS NULL AND RECEIPTDATE IS NULL AND AMOUNT IS NULL)=false)", $"PRPERIOD", DataViewRowState.CurrentRows).ToTable();
            myDataSet.Tables[MappingModels.PCBReceipt.Name].Clear();
            myDataSet.Tables[MappingModels.PCBReceipt.Name].Merge(tblPCBReceipt);

            DataTable tblCP38Receipt = new DataView(myDataSet.Tables[MappingModels.CP38Receipt.Name], $"PRPERIOD>={myPeriodStart} AND ((RECEIPTNO IS NULL AND RECEIPTDATE IS NULL AND AMOUNT IS NULL)=false)", $"PRPERIOD", DataViewRowState.CurrentRows).ToTable();
            myDataSet.Tables[MappingModels.CP38Receipt.Name].Clear();
            myDataSet.Tables[MappingModels.CP38Receipt.Name].Merge(tblCP38Receipt);
        }

        private void ConfigureLocalDataTable()
        {
            foreach (MappingModel model in MappingModels.All)
            {
                // EXISTINGCODE marks tables that already have the five working columns, so
                // reloading adds none twice. Every table in MappingModels.All must exist in the
                // dataset.
                if (myDataSet.Tables[model.Name].Columns["EXISTINGCODE"] == null)
                {
                    myDataSet.Tables[model.Name].Columns.AddRange(new DataColumn[]{
                    new DataColumn("SELECT", typeof(Boolean))
                    , new DataColumn("ADDUPDATE", typeof(String))
                    , new DataColumn("EXISTINGCODE", typeof(String))
                    , new DataColumn("IsEditable", typeof(Boolean))
                    , new DataColumn("ErrorMessage", typeof(String))
                    });
                }
            }
        }

        #endregion

#if SECOND_COPY // second copy of loading the local data (older file), built from FormMain.Steps.cs GetCompanyListByDatabaseAsync
        private async Task LoadAllData()
        {
            // A company must be selected first, otherwise the cast yields null and the call
            // throws.
            AppConstant.Config.URLLocalDB = string.Format(AppConstant.Config.URLGetLocalData, (lkpCompanyList.GetSelectedDataRow() as Company).CoyID);
            await GetLocalData(txtDatabasePath.Text);
            if (myDataSet == null)
            {
                isDataLoaded = false;
                return;
            }
            ConfigureLocalDataTable();
            ProcessLocalDatabase();
            isDataLoaded = true;
        }
#endif

        /// <summary>
        /// Processing all tables for migration
        /// </summary>
        private void ProcessLocalDatabase()
        {
            ProcessLocalCompanyProfile();
            ProcessLocalEmployeeData();
            ProcessLocalLeaveTrans();
            ProcessLocalPRTransData();
            ProcessLocalPrevPRTransData();
            TrimLocalCode();
        }

        /// <summary>
        /// Processing CompanyProfile Table for migration
        /// </summary>
        private void ProcessLocalCompanyProfile()
        {
            //Create new address fields
            DataTable bank = myDataSet.Tables[MappingModels.Bank.Name];
            // The Address column doubles as a marker so the addresses are built only once.
            if (bank != null && bank.Columns["Address"] == null)
            {
                bank.Columns.Add(column: new DataColumn("Address", typeof(String)));
                foreach (DataRow row in bank.Rows)
                {
                    DataTable infoBank = AppFunction.ConvertXmlToDataTable(row["ECPDETAIL"].ToString());

                    if (infoBank != null && infoBank.Rows.Count > 0)
                    {
                        DataRow dr = infoBank.Rows[0];
                        row["Address"] = GetNewAddress(dr);
                    }                    
                }
                // Marks the derived addresses as unchanged so they do not show up as row
                // modifications.
                bank.AcceptChanges();
            }

            // The presence of ContributionSetting marks the profile as already processed, so a
            // second run adds no duplicate columns or relations.
            if (myDataSet.Tables["ContributionSetting"] == null)
            {
                DataTable tblCompanyProfile = myDataSet.Tables[MappingModels.CompanyProfile.Name];
                // CompanyKey is an expression column that is always 0 on both tables, so every
                // contribution row relates to the company profile. The key is not unique, so the
                // relation is created without constraints.
                tblCompanyProfile.Columns.Add("CompanyKey", typeof(Int32), "0");

                DataTable tblPayrollSetting = new DataTable("PayrollSetting");
                DataTable tblContributionSetting = new DataTable("ContributionSetting"); ;
                tblContributionSetting.Columns.Add("CompanyKey", typeof(Int32), "0");

                // Only the first company profile row is read.
                DataRow drCompanyProfile = tblCompanyProfile.Rows.Count > 0 ? tblCompanyProfile.Rows[0] : null;
                if (drCompanyProfile != null)
                {
                    string sPayrollSetting = drCompanyProfile["PAYROLLSETTING"].ToString();
                    AppFunction.ConvertXmlToDataTable(sPayrollSetting, tblPayrollSetting);
                    foreach (DataRow dr in tblPayrollSetting.Rows)
                    {
                        // When the text does not parse, TryParse sets myWorkHourPerDay to 0, so a
                        // later row can overwrite an earlier value.
                        if (dr["WorkHourPerDay"] != null) decimal.TryParse(dr["WorkHourPerDay"].ToString(), out myWorkHourPerDay);
                        AppFunction.ConvertXmlToDataTable(dr["Contribution"].ToString(), tblContributionSetting);
                    }
                }
                myDataSet.Tables.Add(tblContributionSetting);
                myDataSet.Relations.Add("CompanyProfileContributionSettingRelation", tblCompanyProfile.Columns["CompanyKey"], tblContributionSetting.Columns["CompanyKey"], false);
            }
        }

        /// <summary>
        /// Processing Employee Table for migration
        /// </summary>
        private void ProcessLocalEmployeeData()
        {
            DataTable tblEmployee = myDataSet.Tables[MappingModels.Employee.Name];
            // The presence of RecurringPayrollItem marks the employees as already processed.
            if (myDataSet.Tables["RecurringPayrollItem"] == null)
            {
                tblEmployee.Columns.Add("EmployeeKey", typeof(Int32));

                DataTable tblEmpAllowance = new DataTable();
                tblEmpAllowance.Columns.Add("EmployeeKey", typeof(Int32));
                tblEmpAllowance.Columns.Add("PayrollItemType", typeof(string));
                tblEmpAllowance.Columns.Add("HRDF", typeof(string));

                DataTable tblEmpDeduction = new DataTable();
                tblEmpDeduction.Columns.Add("EmployeeKey", typeof(Int32));
                tblEmpDeduction.Columns.Add("PayrollItemType", typeof(string));
                tblEmpDeduction.Columns.Add("HRDF", typeof(string));

                if (tblEmployee.Columns["PayEIS"] == null) tblEmployee.Columns.Add("PayEIS", typeof(string));

                // EmployeeKey is the row's position, 0 to n-1, and links employees to their
                // recurring items.
                int empKey = 0;
                int allowanceCount = 0;
                int deductionCount = 0;
                foreach (DataRow dr in tblEmployee.Rows)
                {
                    dr["EmployeeKey"] = empKey;
                    // Every employee's XML is appended to one shared table. The loops tag only the
                    // rows added since the last count. For example, if employee 0 adds 3 rows
                    // (0–2), employee 1's 2 rows (3–4) get key 1.
                    AppFunction.ConvertXmlToDataTable(dr["ALLOWANCE"].ToString(), tblEmpAllowance);
                    AppFunction.ConvertXmlToDataTable(dr["DEDUCTION"].ToString(), tblEmpDeduction);
                    // Only "T" means HRDF is paid. Anything else, including empty, gives "FALSE".
                    string sPayHRDF = dr["PAYHRDF"].ToString() == "T" ? "TRUE" : "FALSE";

                    //PayrollItemType
                    for (int i = allowanceCount; i < tblEmpAllowance.Rows.Count; i++)
                    {
                        tblEmpAllowance.Rows[i]["EmployeeKey"] = empKey;
                        tblEmpAllowance.Rows[i]["PayrollItemType"] = "Allowance";
                        tblEmpAllowance.Rows[i]["HRDF"] = sPayHRDF;
                    }
                    allowanceCount = tblEmpAllowance.Rows.Count;
                    for (int i = deductionCount; i < tblEmpDeduction.Rows.Count; i++)
                    {
                        tblEmpDeduction.Rows[i]["EmployeeKey"] = empKey;
                        tblEmpDeduction.Rows[i]["PayrollItemType"] = "Deduction";
                        tblEmpDeduction.Rows[i]["HRDF"] = sPayHRDF;
                    }
                    deductionCount = tblEmpDeduction.Rows.Count;

                    empKey += 1;
                }

                DataTable tblEmpPayrollItem = new DataTable("RecurringPayrollItem");
                // MissingSchemaAction.Add unites the columns of both tables. Allowance rows come
                // first, then deduction rows.
                tblEmpPayrollItem.Merge(tblEmpAllowance, false, MissingSchemaAction.Add);
                tblEmpPayrollItem.Merge(tblEmpDeduction, false, MissingSchemaAction.Add);
                if (tblEmpPayrollItem.Columns["PayrollItemId"] == null) tblEmpPayrollItem.Columns.Add("PayrollItemId", typeof(string));
                myDataSet.Tables.Add(tblEmpPayrollItem);
                // No constraints are created, so the relation only navigates rows.
                myDataSet.Relations.Add("EmployeeRecurringPayrollItemRelation", tblEmployee.Columns["EmployeeKey"], tblEmpPayrollItem.Columns["EmployeeKey"], false);
            }
        }

        /// <summary>
        /// Processing LeaveTrans Table for migration
        /// </summary>
        private void ProcessLocalLeaveTrans()
        {
            //Get only the transaction after 01.01.{payrollYear}.
            DateTime from = new DateTime(myPayrollYear, 1, 1);
            DateTime to = new DateTime(myPayrollYear, 12, DateTime.DaysInMonth(myPayrollYear, 12));
            // DataView filters expect date literals between # signs in MM/dd/yyyy form, so
            // invariant culture is used whatever the machine locale. Entitlement rows ("EN") are
            // excluded.
            DataTable tblLeaveTrans = new DataView(myDataSet.Tables[MappingModels.LeaveTrans.Name], "SUBTYPE<>'EN' AND TRANSDATE>=#" + from.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND TRANSDATE<=#" + to.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#", "EMPNO ASC", DataViewRowState.CurrentRows).ToTable();
            myDataSet.Tables[MappingModels.LeaveTrans.Name].Clear();
            myDataSet.Tables[MappingModels.LeaveTrans.Name].Merge(tblLeaveTrans);
        }
    }
}
