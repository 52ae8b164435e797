/*
 * Answers point-of-sale questions for a database: whether the POS table exists and the module is
 * enabled, whether the POS plug-in is loaded, POS version values, sync role, and POS posting
 * links. The table check caches its result per connection string for the life of the process.
 * Later schema changes are not seen until restart. The posting lookups first require the plug-in
 * to be loaded and return -1 or an empty string when it is absent.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.PlugIn;

namespace CYDETOR.TelroNex
{
    public class POSHelper
	{
		/// <summary>
		/// Maps a connection string to its table-exists result. Entries are added once and never
		/// removed.
		/// </summary>
		private static System.Collections.Hashtable myHashTable = new System.Collections.Hashtable();

        public static bool IsPOSTableInstalled(DBSetting dbSetting)
        {            			
			
			if (myHashTable.ContainsKey(dbSetting.ConnectionString))
			{
				return (bool) myHashTable[dbSetting.ConnectionString];
			}
			
			// Counts user tables whose id matches dbo.POSTerminal, so the result is true only when
			// that table exists as a user table.
			bool result = (int) dbSetting.ExecuteScalar("select count(*) from dbo.sysobjects where id = object_id(N'[dbo].[POSTerminal]') and OBJECTPROPERTY(id, N'IsUserTable') = 1") > 0;
			myHashTable.Add(dbSetting.ConnectionString, result);
			return result;
        }

        public static bool IsPOSTableInstalledAndEnable(DBSetting dbSetting)
        {                                                
            Controller.ModuleController mc = ModuleControl.GetOrCreate(dbSetting).ModuleController;
            // Non-short-circuit &, so the table check, and its caching, runs even when the module
            // is disabled.
            return (IsPOSTableInstalled(dbSetting) & mc.POS.Enable);            
        }

        public static bool IsPOSPlugInsInstalled()
        {            
            // The plug-in is identified only by this fixed GUID.
            return PlugInManager.DefaultPlugInManager.IsPlugInLoaded(new Guid("752518F4-77D2-4E7A-87DD-6A255AF9C74D"));
        }

        public static string GetPOSDatabaseVersion(DBSetting dbSetting)
        {
            // No registry row yields an empty string rather than null.
            object result = dbSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 900001");
            if(result!= null)
                return result.ToString();
            return "";
        }
                
        public static string GetPosAccessRightVersion(DBSetting dbSetting)
        {
            object result = dbSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 900002");
            if (result != null)
                return result.ToString();
            return "";
        }

        public static bool IsPosSyncEnable(DBSetting dbSetting) 
        { 
            string cmdText = "SELECT RegValue FROM Registry WHERE RegID = 65000"; 
            object result = dbSetting.ExecuteScalar(cmdText); 
            // Sync counts as enabled only when registry entry 65000 exists and its text converts
            // to true.
            if (result != null && CYDETOR.Data.Convert.TextToBoolean(result)) 
            {
                return true;
            }
            return false;
        }
        
        public static OutletIdentification GetOutletIdentification(DBSetting dbSetting)
        {
            // Disabled sync returns None without querying SyncDtl.
            if (IsPosSyncEnable(dbSetting))
            {
                // Looks up active SyncDtl rows for this database's GUID, held in registry entry
                // 65001. More than one distinct row is read as the database being both HQ and an
                // outlet. A single row is HQ when IsHQ is true and Outlet otherwise.
                DataTable dt = dbSetting.GetDataTable("Select Distinct DBGuid, IsHQ, ServerName, DBName, HQDBGuid From SyncDtl Where IsActive='T' AND DBGuid=(SELECT RegValue FROM Registry WHERE RegID = 65001)", false);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return OutletIdentification.None;
                }
                else if (dt.Rows.Count > 1)
                {
                    return OutletIdentification.HQAndOutlet;
                }
                else if (dt.Rows.Count == 1 && CYDETOR.Data.Convert.TextToBoolean(dt.Rows[0]["IsHQ"]))
                {
                    return OutletIdentification.HQ;
                }
                else 
                {
                    return OutletIdentification.Outlet;
                }
            }
            return OutletIdentification.None;
        }

        public static long GetPosPostingDocumentKey(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            // -1 is the "no posting" value, returned both when the plug-in is absent and when no
            // detail row matches.
            if (IsPOSPlugInsInstalled() == false)
            {
                return -1;
            }

            object result = dbSetting.ExecuteScalar("Select DocKey From PosPostingDtl Where SourceType=? And SourceKey=?", sourceType, sourceKey);
            if (result != null)
            {
                return CYDETOR.Data.Convert.ToInt64(result);
            }

            return -1;
        }

        public static string GetPosPostingDocumentNo(DBSetting dbSetting, string sourceType, long sourceKey)
        {
            if (IsPOSPlugInsInstalled() == false)
            {
                return string.Empty;
            }

            // The WHERE filter on B drops unmatched rows, so the left join returns only postings
            // that have a matching detail row.
            object result = dbSetting.ExecuteScalar("SELECT A.DocNo FROM PosPosting A LEFT OUTER JOIN PosPostingDTL B ON A.DocKey = B.DocKey WHERE B.SourceType=? AND B.SourceKey = ?", sourceType, sourceKey);
            if (result != null)
            {
                return result.ToString();
            }

            return string.Empty;
        }
    }
}
