/*
 * Checks a database before the program uses it and brings its schema up to date. It also holds
 * helpers that open an assembly order in a form, upgrade old report scripts, and call a nonpublic
 * module-controller method. ValidateDB runs a fixed sequence of steps and returns false when a
 * version check or the currency check fails, or when a data access error occurs. Most failures are
 * shown to the user as messages rather than thrown. DisableModule instead rethrows whatever the
 * reflected call raised.
 */
using System;
using System.IO;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class Startup
    {
        public event InitializeDBSettingDelegate OnInitializeDBSetting;

        /// <summary>
        /// Loads the assembly order for docKey and opens FormAOProcessing with the loaded entities
        /// and dbSetting as its arguments. If the record is missing or loading throws an
        /// AppException, an error is shown and no form opens.
        /// </summary>
        private static void StartAssemblyOrderProcessing(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            CYDETOR.TelroNex.BusinessFlow.AOProcessing.AOProcessingDataAccess dataAccess = CYDETOR.TelroNex.BusinessFlow.AOProcessing.AOProcessingDataAccess.Create(dbSetting);
            CYDETOR.TelroNex.BusinessFlow.AOProcessing.AOProcessingEntities entities = null;
            try
            {
                entities = dataAccess.LoadAssemblyOrderProcessing(docKey);
                if (entities == null)
                    CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.ErrorMsg_CannotFindRecord));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }

            // entities stays null both when the record was not found and when loading threw, so
            // this one check covers both failures.
            if (entities != null)
            {
                CYDETOR.Application.ThreadForm thread = new CYDETOR.Application.ThreadForm(typeof(CYDETOR.TelroNex.BusinessFlow.AOProcessing.FormAOProcessing).AssemblyQualifiedName, new object[] { entities, dbSetting });
                thread.Show();
            }
        }

        /// <summary>
        /// A report whose ScriptVersion compares lower than 1.8.8 gets its script source rewritten.
        /// It is then stamped 1.8.8, so the same report is not upgraded again.
        /// </summary>
        private static void TelroNexReport_FixReportScriptEvent(CYDETOR.TelroNex.Report.BaseReport report)
        {
            if (CYDETOR.Misc.StringHelper.CompareVersionString(report.ScriptVersion, "1.8.8") < 0)
            {
                CYDETOR.TelroNex.Tools.UpgradeReportScript upgradeReportScript = new CYDETOR.TelroNex.Tools.UpgradeReportScript();
                report.ScriptsSource = upgradeReportScript.FixReportScript(report);
                report.ScriptVersion = "1.8.8";
            }
        }

        public bool ValidateDB(CYDETOR.Data.DBSetting dbSetting)
        {
            if (dbSetting == null)
                return false;

            // Runs before any version check, so it happens even for a database that is rejected
            // later.
            CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);

            try
            {
                CYDETOR.Data.SQLVersionInfo versionInfo = new CYDETOR.Data.SQLVersionInfo(dbSetting);
                // The first element is the SQL Server major version. Anything below 9 is rejected
                // with a message naming the current product.
                if (versionInfo.VersionNumber[0] < 9)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.RequiredSQL2005AndAbove, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                    return false;
                }

              // Starts as false so that an exception inside CheckDBVersion is logged, shown, and
              // then treated as a wrong version.
              bool CorrectDBVersion = false;
                try
                {
                    // correct database version?
                  CorrectDBVersion = CYDETOR.TelroNex.Tools.DBVersionChecker.CheckDBVersion(dbSetting, true);
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
                if (!CorrectDBVersion)
                    return false;

                // These checks run in this order with the same setting and return nothing. They
                // can stop validation only by throwing.
                CheckInternalDBVersion(dbSetting);
                CheckUpdateBSP(dbSetting);
                CheckUpdateDatabaseView(dbSetting);
                CheckAndExtendTaxTypeLength(dbSetting);
                CheckAndExtendAccDescriptionLength(dbSetting);
                CheckAndExtendSerialNoLength(dbSetting);
                CheckAndChangePhoneDataType(dbSetting);

                // If the currency check fails, the access rights and the database GUID below are
                // left untouched.
                if (!ValidateSystemCurrency(dbSetting))
                    return false;

                CYDETOR.TelroNex.Tools.AutoAccessRightUpdate.Create(dbSetting).Update();

                CheckAndSetDatabaseGuid(dbSetting);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                // Only DataAccessException is turned into a message and false. Any other exception
                // from the steps above leaves ValidateDB.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up a nonpublic instance method on the module controller and invokes it with no
        /// arguments. The method's name is decrypted from a byte table.
        /// </summary>
        private void DisableModule(CYDETOR.Data.DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController;

            string methodName = CYDETOR.Data.DBUtils.DecryptDDL(new byte[] { 47, 8, 118, 10, 168, 152, 123, 167, 55, 172, 156, 9, 59, 225, 58, 15, 53, 185, 20, 131, 
            208, 210, 25, 89, 55, 223, 125, 249, 232, 236, 182, 129, 117, 57, 173, 26, 232, 57, 182, 181, 38, 145, 155, 75, 117, 76, 107, 208 });
            System.Reflection.MethodInfo method = moduleController.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            try
            {
                method.Invoke(moduleController, null);
            }
            catch (System.Reflection.TargetInvocationException targetInvocationException)
            {
                // Reflection wraps the called method's exceptions in TargetInvocationException.
                // Rethrowing the inner one lets callers catch the original exception type.
                if (targetInvocationException.InnerException != null)
                    throw targetInvocationException.InnerException;
                else
                    throw;
            }
        }
    }
}
