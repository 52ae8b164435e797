/*
 * Answers questions about the point-of-sale add-on from the current database. It reads versions
 * and the sync flag from the Registry table by fixed RegID, checks whether the plug-in with a
 * fixed GUID is loaded, and finds which posting document a source document went into. It also
 * works out whether this database acts as headquarters, outlet or both in sync. Posting lookups
 * query the database only when the plug-in is loaded.
 */
namespace CYDETOR.TelroNex
{
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.PlugIn;
    using CYDETOR.Data;
    using System;
    using System.Collections;
    using System.Data;

    public class POSHelper
    {
        /// <summary>
        /// Maps a connection string to a cached bool; entries are never removed, so an answer stays
        /// fixed for the process lifetime.
        /// </summary>
        private static Hashtable myHashTable = new Hashtable();

        /// <summary>
        /// A missing registry row gives an empty string rather than null.
        /// </summary>
        public static string GetPOSDatabaseVersion(DBSetting dbSetting)
        {
            object databaseVersion = dbSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 900001", new object[0]);
            if (databaseVersion != null)
            {
                return databaseVersion.ToString();
            }
            return "";
        }

        public static string GetPosAccessRightVersion(DBSetting dbSetting)
        {
            object accessRightVersion = dbSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 900002", new object[0]);
            if (accessRightVersion != null)
            {
                return accessRightVersion.ToString();
            }
            return "";
        }

        /// <summary>
        /// Returns -1 when the plug-in is not loaded or when the source document has no posting
        /// detail row.
        /// </summary>
        public static long GetPosPostingDocumentKey(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            if (IsPOSPlugInsInstalled())
            {
                object documentKey = dbSetting.ExecuteScalar("Select DocKey From PosPostingDtl Where SourceType=? And SourceKey=?", new object[] { sourceType, sourceKey });
                if (documentKey != null)
                {
                    return CYDETOR.Data.Convert.ToInt64(documentKey);
                }
            }
            return -1L;
        }

        /// <summary>
        /// Returns the DocNo of the posting header whose detail row matches the source, or an empty
        /// string when the plug-in is absent or nothing matches.
        /// </summary>
        public static string GetPosPostingDocumentNo(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            if (IsPOSPlugInsInstalled())
            {
                string selectSQL = "SELECT A.DocNo FROM PosPosting A LEFT OUTER JOIN PosPostingDTL B ON A.DocKey = B.DocKey WHERE B.SourceType=? AND B.SourceKey = ?";
                object documentNo = dbSetting.ExecuteScalar(selectSQL, new object[] { sourceType, sourceKey });
                if (documentNo != null)
                {
                    return documentNo.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads active SyncDtl rows for this database's own GUID, which the subquery takes from
        /// the Registry. For example, no rows gives None, two or more distinct rows give
        /// HQAndOutlet, and a single row gives HQ when its IsHQ text reads as true, otherwise
        /// Outlet.
        /// </summary>
        public static OutletIdentification GetOutletIdentification(DBSetting dbSetting)
        {
            if (IsPosSyncEnable(dbSetting))
            {
                string sql = "Select Distinct DBGuid, IsHQ, ServerName, DBName, HQDBGuid From SyncDtl Where IsActive='T'";
                sql = (sql + " AND DBGuid") + "=(SELECT RegValue FROM Registry WHERE RegID = 65001)";
                DataTable table = dbSetting.GetDataTable(sql, false, new object[0]);
                if ((table == null) || (table.Rows.Count == 0))
                {
                    return OutletIdentification.None;
                }
                if (table.Rows.Count > 1)
                {
                    return OutletIdentification.HQAndOutlet;
                }
                if ((table.Rows.Count == 1) && CYDETOR.Data.Convert.TextToBoolean(table.Rows[0]["IsHQ"]))
                {
                    return OutletIdentification.HQ;
                }
                return OutletIdentification.Outlet;
            }
            return OutletIdentification.None;
        }

        public static bool IsPOSPlugInsInstalled()
        {
            return PlugInManager.DefaultPlugInManager.IsPlugInLoaded(new Guid("752518F4-77D2-4E7A-87DD-6A255AF9C74D"));
        }

        /// <summary>
        /// A missing Registry row counts as disabled; otherwise the stored text decides through
        /// TextToBoolean.
        /// </summary>
        public static bool IsPosSyncEnable(DBSetting dbSetting)
        {
            string sql = "SELECT RegValue FROM Registry WHERE RegID = 65000";
            object syncEnabled = dbSetting.ExecuteScalar(sql, new object[0]);
            return ((syncEnabled != null) && CYDETOR.Data.Convert.TextToBoolean(syncEnabled));
        }

        public static bool IsPOSTableInstalled(DBSetting dbSetting)
        {
            // A cached answer is returned without touching the database, so the catalog query
            // below runs once per connection string.
            if (myHashTable.ContainsKey(dbSetting.ConnectionString))
            {
                return (bool) myHashTable[dbSetting.ConnectionString];
            }
            // Counts user tables named POSTerminal in the dbo schema; the cast expects the count
            // as an int.
            bool flag = ((int) dbSetting.ExecuteScalar("select count(*) from dbo.sysobjects where id = object_id(N'[dbo].[POSTerminal]') and OBJECTPROPERTY(id, N'IsUserTable') = 1", new object[0])) > 0;
            myHashTable.Add(dbSetting.ConnectionString, flag);
            return flag;
        }

        /// <summary>
        /// Needs both the POSTerminal table and the POS module enabled in the module controller.
        /// </summary>
        public static bool IsPOSTableInstalledAndEnable(DBSetting dbSetting)
        {
            ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            return (IsPOSTableInstalled(dbSetting) && moduleController.POS.Enable);
        }
    }
}
