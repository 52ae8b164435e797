/*
 * Loads and saves the folders the pivot grid export last used, kept per user in a setting file
 * through PersistenceUtil. Any exception while loading or saving is swallowed. Loading falls back
 * to a new object with default folders whenever nothing usable was read.
 */
using System;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.XtraUtils
{
    public class PivotGridUtils
    {
        public PivotGridUtils()
        {
        }

        public static PivotGridExportFolders LoadExportFolders()
        {
            PivotGridExportFolders folders = null;
            try
            {
                // If the stored object is not a PivotGridExportFolders, the cast throws. The empty
                // catch then leaves folders null, so the defaults are used.
                folders = (PivotGridExportFolders) PersistenceUtil.LoadUserSetting("MDExportFolders.setting");
            }
            catch
            {
            }
            if (folders == null)
            {
                folders = new PivotGridExportFolders();
            }
            return folders;
        }

        public static void SaveExportFolders(PivotGridExportFolders folders)
        {
            try
            {
                // A failed save is silently ignored, so the previous folders remain the ones
                // loaded next time.
                PersistenceUtil.SaveUserSetting(folders, "MDExportFolders.setting");
            }
            catch
            {
            }
        }

    }
    [Serializable]
    public class PivotGridExportFolders
    {
        /// <summary>
        /// Each export format remembers its own folder, and every one starts at the C drive root
        /// until a saved setting replaces it.
        /// </summary>
        public string LastExportPDFFolder = "C:\\";
        public string LastExportMHTFolder = "C:\\";
        public string LastExportExcelFolder = "C:\\";
        public string LastExportRtfFolder = "C:\\";
        public string LastExportTextFolder = "C:\\";
    }
}
