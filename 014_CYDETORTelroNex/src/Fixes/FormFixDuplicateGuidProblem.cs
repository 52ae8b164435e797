/*
 * Finds and repairs rows that share a Guid value across a fixed list of document header tables,
 * their "DTL" detail tables and two standalone tables. The static HasDuplicatedGuid only detects,
 * stopping at the first table with a repeat. The form's button runs RunFix for an ADMIN login, and
 * RunFix walks every table through FixTable. FixTable keeps the Guid on the lowest-keyed row of
 * each duplicate group, writes a new Guid into the others and reports progress through
 * SetRecordCount and UpdateProgress.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    public class FormFixDuplicateGuidProblem : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings used for every query, for the login lookup and for the fiscal-year
        /// toggle.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;

        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnStartFix;
        private System.Windows.Forms.Label label1;
        private Label lblAction;
        private Label lblRecordCount;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and positions come from the form's resource file; only the start button's
        /// Click event is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixDuplicateGuidProblem));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbtnStartFix = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblAction);
            this.panelControl1.Controls.Add(this.lblRecordCount);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.progressBarControl1);
            this.panelControl1.Controls.Add(this.sbtnStartFix);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // sbtnStartFix
            // 
            resources.ApplyResources(this.sbtnStartFix, "sbtnStartFix");
            this.sbtnStartFix.Name = "sbtnStartFix";
            this.sbtnStartFix.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixDuplicateGuidProblem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixDuplicateGuidProblem";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        public FormFixDuplicateGuidProblem(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.Icon = Application.Icon;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The login ID is compared case-insensitively, so "admin" also passes; any other user
            // gets an error and nothing is changed.
            if (string.Compare(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FixesStringId.ErrorMessage_MustBeAdminUser));
                return;
            }

            RunFix();
        }

        /// <summary>
        /// Header table names; the code also appends "DTL" to each name to reach its detail table,
        /// so every entry stands for two tables.
        /// </summary>
        private static string[] myTableNames = new string[] {
            "QT", "SO", "DO", "IV", "CS", "CN", "DN", "XS", "DR", "CSGN", "RQ", "PO", "GR", "PI", "CP", "PR", "XP", "GT", "SupplierCSGN", "ADJ", "ISS", "RCV", "XFER", "WOFF", "ASM", "ASMOrder"
            };

        /// <summary>
        /// Only detects and changes nothing; document tables are checked before the two standalone
        /// tables.
        /// </summary>
        public static bool HasDuplicatedGuid(CYDETOR.Data.DBSetting dbSetting)
        {
            foreach (string tableName in myTableNames)
            {
                if (IsDocumentHasDuplicatedGuid(dbSetting, tableName))
                    return true;

            }


            if (IsTableHasDuplicatedGuid(dbSetting, "BonusPointRedemption"))
                return true;

            if (IsTableHasDuplicatedGuid(dbSetting, "ItemOpening"))
                return true;

            return false;
        }

        private static bool IsTableHasDuplicatedGuid(CYDETOR.Data.DBSetting dbSetting, string tableName)
        {
            // ExecuteScalar reads the count of the first duplicate group; when no Guid repeats
            // there are no groups, and a null result leaves the count at 0.
            string sql = string.Format("SELECT COUNT(*) FROM {0} GROUP BY [Guid] HAVING COUNT(*) > 1", tableName);
            int result = 0;
            object obj = dbSetting.ExecuteScalar(sql);
            if (obj != null)
            {
                result = CYDETOR.Data.Convert.ToInt32(obj);
            }
            return result > 0;
        }

        private static bool IsDocumentHasDuplicatedGuid(CYDETOR.Data.DBSetting dbSetting, string tableName)
        {
            if (IsTableHasDuplicatedGuid(dbSetting, tableName))
                return true;
            
            return IsTableHasDuplicatedGuid(dbSetting, tableName + "DTL");
        }

        /// <summary>
        /// Transaction date checking is disabled first and restored in the finally block, so a
        /// failing update does not leave it off.
        /// </summary>
        public void RunFix()
        {
            CYDETOR.TelroNex.Common.FiscalYear fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting);
            fiscalYear.DisableTransactionDateChecking();
            // DoEvents in the progress methods lets clicks through, and disabling the button keeps
            // a second click from starting RunFix again mid-run.
            this.sbtnStartFix.Enabled = false;
            try
            {
                int count = 0;

                foreach (string tableName in myTableNames)
                {
                    count += FixDocument(tableName);
                }

                count += FixTable("BonusPointRedemption", "DocKey");
                count += FixTable("ItemOpening", "ItemOpeningKey");

                CYDETOR.Application.AppMessage.ShowMessage(Localizer.GetString(FixesStringId.ShowMessage_DuplicatedGuidFixed, count));
            }
            finally
            {
                this.sbtnStartFix.Enabled = true;
                fiscalYear.EnableTransactionDateChecking();
                // The activity log entry is written in the finally block, so it is recorded even
                // when the fix throws.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Tools.ToolsStringId.RunningFixDuplicateGUIDProblem, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
        }

        private int FixTable(string tableName, string primaryKeyName)
        {
            int count = 0;

            // Only rows whose Guid occurs more than once are read, sorted by Guid and then by key,
            // so each duplicate group arrives together with its lowest key first.
            DataTable dt = myDBSetting.GetDataTable(
                string.Format("SELECT {1}, [Guid] FROM {0} WHERE [Guid] IN (SELECT [Guid] FROM {0} GROUP BY [Guid] HAVING COUNT(*) > 1) ORDER BY [Guid], {1}", tableName, primaryKeyName), false);

            SetRecordCount(dt.Rows.Count);

            int rowIndex = 1;
            Guid lastGuid = Guid.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                UpdateProgress(Localizer.GetString(FixesStringId.Status_FixDuplicatedGuid, tableName, dr[primaryKeyName].ToString()), rowIndex++);

                // Example: keys 5, 9 and 12 share Guid G; row 5 sets lastGuid to G and keeps it,
                // rows 9 and 12 match and each get a new Guid, so count is 2.
                if (dr["Guid"].Equals(lastGuid))
                {
                    myDBSetting.ExecuteNonQuery(
                        string.Format("UPDATE {0} SET [Guid]=? WHERE {1}=?", tableName, primaryKeyName),
                        Guid.NewGuid(), CYDETOR.Data.Convert.ToInt64(dr[primaryKeyName]));
                    count++;
                }
                else
                {
                    // First row of a new Guid group keeps its value and becomes the reference for
                    // the rows after it.
                    lastGuid = new Guid(dr["Guid"].ToString());
                }
            }

            return count;
        }

        private int FixDocument(string tableName)
        {
            // Header rows are keyed by DocKey and detail rows by DtlKey; the result is the total
            // of rows changed in both tables.
            return FixTable(tableName, "DocKey") + FixTable(tableName + "DTL", "DtlKey");
        }

        private void SetRecordCount(int count)
        {
            this.progressBarControl1.Properties.Maximum = count;
            this.progressBarControl1.Position = 0;
            this.lblRecordCount.Text = count.ToString();
            // DoEvents repaints the labels and progress bar, because the whole fix runs on the UI
            // thread.
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateProgress(string action, int pos)
        {
            this.lblAction.Text = action;
            this.progressBarControl1.Position = pos;
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
