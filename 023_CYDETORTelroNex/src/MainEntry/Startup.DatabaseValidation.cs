/*
 * Checks a database at startup, opens the assembly order processing form for a document, and
 * upgrades old report scripts. ValidateDB stops at the first failing check and returns false: a
 * missing setting, a SQL Server major version below 9, a failed database version check or an
 * invalid system currency. Otherwise it runs the schema and data upkeep steps in sequence, updates
 * access rights and sets the database GUID. DisableModule calls a non-public method on the module
 * controller through reflection.
 */
using System;
using System.Reflection;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Misc;
using CYDETOR.TelroNex.BusinessFlow.AOProcessing;
using CYDETOR.TelroNex.Tools;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        /// <summary>
        /// Loads the entities for docKey, then opens FormAOProcessing on its own ThreadForm with
        /// the entities and dbSetting as constructor arguments. A null result and an AppException
        /// each show an error and open no form.
        /// </summary>
        private static void StartAssemblyOrderProcessing(DBSetting dbSetting, long docKey)
        {
            AOProcessingDataAccess dataAccess = AOProcessingDataAccess.Create(dbSetting);
            AOProcessingEntities entities = null;
            try
            {
                entities = dataAccess.LoadAssemblyOrderProcessing(docKey);
                if (entities == null)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_CannotFindRecord));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            // Checked outside the try, so the form opens only after a load that returned entities
            // without throwing.
            if (entities != null)
            {
                ThreadForm importThreadForm = new ThreadForm(typeof(FormAOProcessing).AssemblyQualifiedName,
                    new object[] {entities, dbSetting});
                importThreadForm.Show();
            }
        }

        /// <summary>
        /// Fix report script version earlier than 1.8.8 error
        /// </summary>
        private static void TelroNexReport_FixReportScriptEvent(BaseReport report)
        {
            // A negative comparison means the report's script version is older. For example,
            // "1.8.7" against "1.8.8" gives a negative result, so the scripts are rewritten.
            if (StringHelper.CompareVersionString(report.ScriptVersion, "1.8.8") < 0)
            {
                UpgradeReportScript upgradeReportScript = new UpgradeReportScript();
                report.ScriptsSource = upgradeReportScript.FixReportScript(report);
                // Stamping the new version makes later loads skip the upgrade.
                report.ScriptVersion = "1.8.8";
            }
        }

        public event InitializeDBSettingDelegate OnInitializeDBSetting;

        public bool ValidateDB(DBSetting dbSetting)
        {
            // A null setting fails at once, with no message shown.
            if (dbSetting == null)
            {
                return false;
            }
            // Get or create the current fiscal year
            FiscalYear.GetOrCreate(dbSetting);
            // Validate the database
            try
            {
                // Check SQL Server version
                SQLVersionInfo sqlVersion = new SQLVersionInfo(dbSetting);
                // The first element is the major version. A major version of 8 is rejected with
                // the message that SQL Server 2005 or later is needed.
                if (sqlVersion.VersionNumber[0] < 9)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.RequiredSQL2005AndAbove, OEM.GetCurrentOEM().ProductName));
                    return false;
                }
                // Check the database version to see if it is compatible or not
                bool dbValid = false;
                // Any exception from the version check is logged and shown, and dbValid stays
                // false, so the method returns false.
                try
                {
                    dbValid = DBVersionChecker.CheckDBVersion(dbSetting, true);
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    AppMessage.ShowErrorMessage(ex.Message);
                }
                if (!dbValid)
                {
                    return false;
                }
                // These steps run only after the database version is accepted.
                CheckInternalDBVersion(dbSetting);
                CheckUpdateBSP(dbSetting);
                CheckUpdateDatabaseView(dbSetting);
                CheckAndExtendTaxTypeLength(dbSetting);
                CheckAndExtendAccDescriptionLength(dbSetting);
                CheckAndExtendSerialNoLength(dbSetting);
                CheckAndChangePhoneDataType(dbSetting);

                // A failed currency check returns before access rights are updated and before the
                // GUID is set.
                if (!ValidateSystemCurrency(dbSetting))
                {
                    return false;
                }
                // Update access right
                AutoAccessRightUpdate updater = AutoAccessRightUpdate.Create(dbSetting);
                updater.Update();
                CheckAndSetDatabaseGuid(dbSetting);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        private void DisableModule(DBSetting dbSetting)
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            string methodName = DBUtils.DecryptDDL(new byte[] { 
                0x2f, 8, 0x76, 10, 0xa8, 0x98, 0x7b, 0xa7, 0x37, 0xac, 0x9c, 9, 0x3b, 0xe1, 0x3a, 15, 
                0x35, 0xb9, 20, 0x83, 0xd0, 210, 0x19, 0x59, 0x37, 0xdf, 0x7d, 0xf9, 0xe8, 0xec, 0xb6, 0x81, 
                0x75, 0x39, 0xad, 0x1a, 0xe8, 0x39, 0xb6, 0xb5, 0x26, 0x91, 0x9b, 0x4b, 0x75, 0x4c, 0x6b, 0xd0
             });
            // Looks up a non-public instance method whose name is taken from the bytes passed to
            // DBUtils.DecryptDDL.
            MethodInfo m = moduleController.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                m.Invoke(moduleController, null);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the exception raised inside the invoked method, so callers see that
                // exception rather than the reflection wrapper.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
