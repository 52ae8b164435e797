/*
 * Loads the company list and a local Firebird database for the migration form. Opening the company
 * lookup logs in with the API key and then fills the lookup from the HTTP helper, or clears it if
 * login fails; a flag stops overlapping requests. ProcessDBFileAsync copies each mapped local
 * table into a new DataSet on a worker thread, stores it in myDataSet, then runs the local
 * configuration steps. The validate button runs the local checks in order and awaits the
 * comparison before showing invalid codes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelroNex.Payroll.Migration.Models;
using DevExpress.Utils;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Net.Http;
using Newtonsoft.Json;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;

namespace TelroNex.Payroll.Migration
{
    public partial class FormMain : Form
    {
        #region Functions
        private async void LookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
        {
            // While a request is still running, reopening the popup returns at once instead of
            // starting a second login.
            if (myRequesting)
                return;

            myRequesting = true;
            try
            {
                ShowWaitingPanel();

                if (await LoginWithAPIKey())
                {
                    RepositoryItemLookUpEdit lookUpEdit1 = lkpCompanyList.Properties;
                    List<UserCompanyModel> myUserCompanyList = await HttpClientHelper
                        .GetOrCreate(myAspNetLoginUser.APIKey)
                        .GetUserCompanyList();
                    lookUpEdit1.DataSource = myUserCompanyList;
                    lkpCompanyList.Focus();
                }
                else
                {
                    // After a failed login, the user text, selected company and list are cleared
                    // so no stale companies stay selectable.
                    SetGroupAspNetUserText("", "");
                    lkpCompanyList.EditValue = null;
                    lkpCompanyList.Properties.DataSource = null;
                }
            }
            finally
            {
                // Running in finally resets the flag and panel even when login or the request
                // throws.
                SetControlEnabled();
                HideWaitingPanel();
                myRequesting = false;
            }
        }


        private async Task ProcessDBFileAsync(string databaseFilePath)
        {
            // Reading runs off the UI thread, and myDataSet is assigned only once the whole
            // DataSet is built.
            myDataSet = await Task.Run(() =>
            {
                DataSet migratedDatabase = new DataSet();
                FirebirdDBSetting localDatabase = null;
                try
                {
                    localDatabase = FirebirdDBSetting.Create(databaseFilePath);
                    var mappingModels = MappingModels.All;

                    foreach (var mapping in mappingModels)
                    {
                        // Mappings with an empty LocalTableName are skipped, and each loaded table
                        // is named after mapping.Name.
                        if (mapping.LocalTableName != "")
                        {
                            localDatabase.LoadDataSet(migratedDatabase, mapping.Name,
                                "SELECT * FROM " + mapping.LocalTableName, null);
                        }
                    }
                }
                finally
                {
                    // The null check covers Create throwing before localDatabase is assigned.
                    if (localDatabase != null)
                    {
                        localDatabase.Dispose();
                    }
                }

                return migratedDatabase;
            });
            // These steps run only after myDataSet holds the new data.
            ConfigureLocalLeaveGroup();
            ConfigureLocalReceiptData();
            ConfigureLocalDataTable();
            SetFromCompanyInfo();
        }
        #endregion

        private async void BtnValidateLocal_Click(object sender, EventArgs e)
        {
            ProcessLocalDatabase();
            ValidateLocalCode();
            await CompareData();
            // Runs only after CompareData has finished.
            ShowInvalidLocalCodes();
        }
    }
}
