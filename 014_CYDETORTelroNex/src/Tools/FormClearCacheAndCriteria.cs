using System;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Tools > Clear Cache and Criteria (open to every user): deletes this account book's
    /// temporary cache files (DBSetting.PrivateCachingDataPath; entry windows rebuild them, so
    /// they open slower the first time) or its saved report criteria
    /// (DBSetting.PrivateCriteriaDataPath; reports go back to their default criteria), each
    /// after its own confirmation (ToolsStringId.ConfirmMessage_DeleteTemp*Files). Written from
    /// its callers (023 MainFormHelper.ClearCacheAndCriteria) and those string ids.
    /// </summary>
    public class FormClearCacheAndCriteria : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;

        public FormClearCacheAndCriteria(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Clear Cache and Criteria";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 112);
            Button btnCache = new Button { Text = "Delete temporary cache files" };
            Button btnCriteria = new Button { Text = "Delete temporary criteria files" };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            btnCache.SetBounds(12, 12, 276, 26);
            btnCriteria.SetBounds(12, 44, 276, 26);
            btnClose.SetBounds(213, 80, 75, 24);
            btnCache.Click += delegate
            {
                Clear(myDBSetting.PrivateCachingDataPath, ToolsStringId.ConfirmMessage_DeleteTempCacheFiles, ToolsStringId.ShowMessage_DeleteTempCacheFilesSuccessfully);
            };
            btnCriteria.Click += delegate
            {
                Clear(myDBSetting.PrivateCriteriaDataPath, ToolsStringId.ConfirmMessage_DeleteTempCriteriaFiles, ToolsStringId.ShowMessage_DeleteCriteriaFilesSuccessfully);
            };
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { btnCache, btnCriteria, btnClose });
        }

        private void Clear(string folder, ToolsStringId confirm, ToolsStringId done)
        {
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(confirm))) return;
            try
            {
                DeleteFiles(folder);
                AppMessage.ShowMessage(this, Localizer.GetString(done));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletes every file in the folder and its subfolders, keeping the folders; returns how
        /// many were deleted. A missing folder deletes nothing.
        /// </summary>
        public static int DeleteFiles(string folder)
        {
            if (!Directory.Exists(folder)) return 0;
            int count = 0;
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
                count++;
            }
            return count;
        }
    }
}
