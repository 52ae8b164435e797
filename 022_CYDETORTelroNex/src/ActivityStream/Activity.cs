/*
 * Records user actions as rows in the Activity table unless one of three things turns recording
 * off: it is switched off on the current thread, the product is the Express edition, or the
 * EnableActivityStream registry setting is false. DisableActivity and EnableActivity are meant to
 * be called in pairs around code whose Log calls should be silenced. Because the counter is kept
 * per thread, a pair only silences Log calls made on that same thread.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ActivityStream
{
    public class Activity
    {
        /// <summary>
        /// One counter per thread, starting at zero on every thread. Log runs only at exactly zero,
        /// and each DisableActivity adds one, so nested pairs work as expected.
        /// </summary>
        [ThreadStatic]
        private static int myActivityCounter = 0;

        public static void EnableActivity()
        {
            // Floored at zero so an unmatched enable cannot push the counter negative, which would
            // also silence Log.
            if (myActivityCounter > 0)
                myActivityCounter--;
        }

        public static void DisableActivity()
        {
            myActivityCounter++;
        }

        public static void Log(DBSetting dbSetting, string docType, long docKey, long eventKey, string description, string detail = "")
        {
            if (myActivityCounter != 0) return;
            CYDETOR.TelroNex.LicenseControl.ModuleControl mc = CYDETOR.TelroNex.LicenseControl.ModuleControl.Get(dbSetting);
            // When no module control is found, the edition comes from the controller instead.
            // Logging stops if either the edition or the registered edition is Express.
            if (mc == null)
            {
                if (TelroNex.Controller.CurrentApplicationEdition.Edition == TelroNex.Controller.ApplicationEdition.Express
                    || TelroNex.Controller.CurrentApplicationEdition.RegisteredEdition == TelroNex.Controller.ApplicationEdition.Express)
                {
                    return;
                }
            }
            else
            {
                if (mc.ModuleController.ExpressEdition.Has)
                {
                    return;
                }
            }
            bool result = (bool)(DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.EnableActivityStream()));
            if (!result) return;

            // This check runs only after the early returns, so an over-long docType is not
            // rejected while logging is off.
            if (docType.Length > 2)
                throw new ArgumentException("DocType must be 2 characters.");
            string machineName = System.Environment.MachineName;
            // Machine name and description are cut to fit 20 and 100 characters. For example, a
            // 150-character description keeps its first 100.
            if (machineName.Length > 20)
                machineName = machineName.Substring(0, 20);
            if (description.Length > 100)
                description = description.Substring(0, 100);
            // Falls back to ADMIN when nobody is logged in.
            string userId = "ADMIN";
            UserAuthentication ua = UserAuthentication.GetOrCreate(dbSetting);
            if (ua.IsLogin)
                userId = ua.LoginUserID;
            // An empty detail, the default, leaves the Detail column out of the insert.
            if (detail.Length > 0)
                dbSetting.ExecuteNonQuery("INSERT INTO Activity (EventKey, UserID, ComputerName, DocType, DocKey, Description, Detail) VALUES (@EventKey, @UserID, @ComputerName, @DocType, @DocKey, @Description, @Detail)", new System.Data.SqlClient.SqlParameter("@EventKey", eventKey), new System.Data.SqlClient.SqlParameter("@UserID", userId), new System.Data.SqlClient.SqlParameter("@ComputerName", machineName), new System.Data.SqlClient.SqlParameter("@DocType", docType), new System.Data.SqlClient.SqlParameter("@DocKey", docKey), new System.Data.SqlClient.SqlParameter("@Description", description), new System.Data.SqlClient.SqlParameter("@Detail", detail));
            else
                dbSetting.ExecuteNonQuery("INSERT INTO Activity (EventKey, UserID, ComputerName, DocType, DocKey, Description) VALUES (@EventKey, @UserID, @ComputerName, @DocType, @DocKey, @Description)", new System.Data.SqlClient.SqlParameter("@EventKey", eventKey), new System.Data.SqlClient.SqlParameter("@UserID", userId), new System.Data.SqlClient.SqlParameter("@ComputerName", machineName), new System.Data.SqlClient.SqlParameter("@DocType", docType), new System.Data.SqlClient.SqlParameter("@DocKey", docKey), new System.Data.SqlClient.SqlParameter("@Description", description));
        }
    }
}
