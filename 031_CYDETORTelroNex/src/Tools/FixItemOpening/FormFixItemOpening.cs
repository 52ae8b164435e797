/*
 * Repairs opening-balance stock detail rows (DocType 'OB') so that each one matches an item
 * opening record and carries its item's DocKey. It also provides a dialog that runs an item
 * opening fix with a progress bar. FixItemOpeningAfterMergeCode.Create returns the SQL
 * implementation. Its Fix edits the rows inside one transaction, reports progress through
 * UpdateProgressEvent, writes the affected item codes to a text file and can then recalculate
 * stock costing for each code. The form creates a FixItemOpening object, hooks its progress event
 * and refuses to close while it runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using System.Drawing;
using CYDETOR.TelroNex.Controls;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Tools.FixItemOpening {
    public class FixItemOpeningAfterMergeCode {
        /// <summary>
        /// Receives the total number of steps and the 1-based step just finished;
        /// UpdateProgressEvent must be set before Fix, because the SQL implementation invokes it
        /// directly for every row.
        /// </summary>
        public delegate void UpdateProgressDelegate(int totalCount, int currentCount);

        protected DBSetting myDBSetting;
        protected UpdateProgressDelegate myUpdateProgress;

        public UpdateProgressDelegate UpdateProgressEvent {
            get { return myUpdateProgress; }
            set { myUpdateProgress = value; }
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException before
        /// an instance is built, and the setting is assigned after construction.
        /// </summary>
        public static FixItemOpeningAfterMergeCode Create(DBSetting dbSetting) {
            FixItemOpeningAfterMergeCode i;
            if (dbSetting.ServerType == DBServerType.SQL) {
                i = new FixItemOpeningAfterMergeCodeSql();
            } else {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }

            i.myDBSetting = dbSetting;
            return i;
        }
        /// <summary>
        /// The base implementation does nothing and returns -1; the SQL override calls it and
        /// ignores the value.
        /// </summary>
        public virtual int Fix(bool recalculateStockCosting) { return -1; }
    }

    internal class FixItemOpeningAfterMergeCodeSql : FixItemOpeningAfterMergeCode {
        /// <summary>
        /// Rows.Find needs a primary key on the table it searches; here items are found by ItemCode
        /// and opening rows by the stock row's DtlKey.
        /// </summary>
        private const string LoadItemSql = "SELECT ItemCode, DocKey FROM ITEM ";
        private const string LoadItemOpeningSql = "SELECT * FROM ItemOpening  ";

        private const string LoadStockDtlSql = "SELECT * FROM StockDTL WHERE DocType = 'OB' ";
        /// <summary>
        /// Serves only as the save command template; the edited table holds just the OB rows loaded
        /// by LoadStockDtlSql.
        /// </summary>
        private const string SaveStockDtlSql = "SELECT * FROM StockDTL ";

        /// <summary>
        /// Recreated for each item in RecalculateStockCosting and fed by UpdateSalesLocalTotalCost
        /// while Recalculate runs.
        /// </summary>
        private RecalculateSalesDocumentCosting myRecalculateSalesDocumentCosting;

        public override int Fix(bool recalculateStockCosting) {
            base.Fix(recalculateStockCosting);

            List<string> itemCodeList = new List<string>();
            int ItemOpeningCount = 0;
            // All reads, edits and the save share one transaction; costing recalculation happens
            // only after Commit and uses myDBSetting instead.
            using (DBSetting dbSetting = myDBSetting.StartTransaction()) {
                DataTable itemTable = dbSetting.GetDataTable(LoadItemSql, true);
                DataTable itemOpeningTable = dbSetting.GetDataTable(LoadItemOpeningSql, true);
                DataTable stkDtlTable = dbSetting.GetDataTable(LoadStockDtlSql, true);
                stkDtlTable.DefaultView.Sort = "DocKey, DtlKey";

                // An OB row whose DtlKey has an ItemOpening row must carry its item's DocKey. For
                // example, take a row with DocKey 5, DtlKey 12 and ItemCode X, where item X has
                // DocKey 9. If a row with DocKey 9 and DtlKey 12 already exists, this row is
                // deleted; otherwise its DocKey becomes 9.
                for (int i = 0; i < stkDtlTable.Rows.Count; i++) {
                    DataRow stkDTLRow = stkDtlTable.Rows[i];
                    if (itemOpeningTable.Rows.Find(stkDTLRow["DtlKey"]) != null) {
                        DataRow itemRow = itemTable.Rows.Find(stkDTLRow["ItemCode"]);
                        if (CYDETOR.Data.Convert.ToInt64(stkDTLRow["DocKey"]) != CYDETOR.Data.Convert.ToInt64(itemRow["DocKey"])) {
                            if (!itemCodeList.Contains(stkDTLRow["ItemCode"].ToString())) {
                                itemCodeList.Add(stkDTLRow["ItemCode"].ToString());
                            }
                            ItemOpeningCount++;
                            // Checks for an existing row at the target key before moving this one,
                            // so DocKey plus DtlKey stays unique.
                            if (stkDtlTable.Select(string.Format("DocKey = {0} AND DtlKey = {1}", itemRow["DocKey"], stkDTLRow["DtlKey"])).Length > 0) {
                                //if key for: DocKey + DtlKey existed -> remove it
                                stkDTLRow.Delete();
                            } else {
                                //new key  for: DocKey + DtlKey -> change it
                                stkDTLRow["DocKey"] = itemRow["DocKey"];
                            }
                        }
                    } else {
                        if (!itemCodeList.Contains(stkDTLRow["ItemCode"].ToString())) {
                            itemCodeList.Add(stkDTLRow["ItemCode"].ToString());
                        }
                        ItemOpeningCount++;
                        // OB rows with no matching ItemOpening row are deleted. Delete marks a
                        // loaded row as Deleted rather than removing it, so Rows.Count and the
                        // index i stay stable and the save issues the deletion.
                        stkDTLRow.Delete();
                    }

                    // Reports the 1-based position after every row, including rows left unchanged.
                    myUpdateProgress(stkDtlTable.Rows.Count, i + 1);
                }

                // Writes the DocKey changes and deletions through the transaction before Commit.
                dbSetting.SimpleSaveDataTable(stkDtlTable, SaveStockDtlSql);

                dbSetting.Commit();
            }

            // Writes each affected item code on its own line to a text file in the user's Personal
            // folder, overwriting any earlier file; nothing is written when no row changed.
            if (itemCodeList.Count > 0) {
                string itemCodes = "";
                foreach (string itemCode in itemCodeList) {
                    itemCodes += itemCode + Environment.NewLine;
                }

                System.IO.File.WriteAllText(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Fix Item Opening After Merge Code.txt"), itemCodes);
            }

            // Recalculates costing once per distinct item code, one call at a time, after the fix
            // has been committed.
            if (recalculateStockCosting) {
                foreach (string itemCode in itemCodeList) {
                    RecalculateStockCosting(itemCode);
                }
            }

            // Counts changed or deleted rows, not items: an item with three moved rows adds 3 here
            // but appears once in the list.
            return ItemOpeningCount;
        }

        /// <summary>
        /// Recalculate raises UpdateDocumentCost for affected document lines, and those costs
        /// accumulate in a fresh RecalculateSalesDocumentCosting; detail totals are then written
        /// before master totals.
        /// </summary>
        protected void RecalculateStockCosting(string itemCode) {
            myRecalculateSalesDocumentCosting = new RecalculateSalesDocumentCosting(myDBSetting);

            CYDETOR.TelroNex.Tools.RecalculateStockCosting r = CYDETOR.TelroNex.Tools.RecalculateStockCosting.Create(myDBSetting);
            r.UpdateDocumentCost += new UpdateDocumentCostDelegate(UpdateSalesLocalTotalCost);
            r.TransactionProgressEvent += new TransactionProgressDelegate(ShowTransactionProgress);

            r.Recalculate(itemCode);

            myRecalculateSalesDocumentCosting.UpdateDetailLocalTotalCost();

            myRecalculateSalesDocumentCosting.UpdateMasterLocalTotalCost();
        }

        private void UpdateSalesLocalTotalCost(string docType, long dtlKey, decimal localTotalCost) {
            myRecalculateSalesDocumentCosting.CalculateDetailLocalTotalCost(docType, dtlKey, localTotalCost);
        }

        /// <summary>
        /// Forwards costing progress to the same callback Fix uses, so the bar restarts for each
        /// item's transaction count.
        /// </summary>
        private void ShowTransactionProgress(int maxTransaction, int currentTransaction) {
            myUpdateProgress.Invoke(maxTransaction, currentTransaction);
        }
    }

    /// <summary>
    /// Dialog that runs FixItemOpening against the given database; myIsFixing blocks closing during
    /// a run.
    /// </summary>
    public class FormFixItemOpening : DevExpress.XtraEditors.XtraForm {
        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton sbtnFix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRecordCount;
        private DBSetting myDBSetting;
        private bool myIsFixing;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixItemOpening));
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbtnFix = new DevExpress.XtraEditors.SimpleButton();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.AccessibleDescription = resources.GetString("progressBarControl1.Properties.AccessibleDescription");
            this.progressBarControl1.Properties.AccessibleName = resources.GetString("progressBarControl1.Properties.AccessibleName");
            this.progressBarControl1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.Appearance.GradientMode")));
            this.progressBarControl1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.Appearance.Image")));
            this.progressBarControl1.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.GradientMode")));
            this.progressBarControl1.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceDisabled.Image")));
            this.progressBarControl1.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.GradientMode")));
            this.progressBarControl1.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceFocused.Image")));
            this.progressBarControl1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBarControl1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBarControl1.Properties.AppearanceReadOnly.Image")));
            this.progressBarControl1.Properties.AutoHeight = ((bool)(resources.GetObject("progressBarControl1.Properties.AutoHeight")));
            // 
            // sbtnFix
            // 
            resources.ApplyResources(this.sbtnFix, "sbtnFix");
            this.sbtnFix.Name = "sbtnFix";
            this.sbtnFix.Click += new System.EventHandler(this.sbtnFix_Click);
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFixItemOpening
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sbtnFix);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFixItemOpening";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFixItemOpening_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public FormFixItemOpening(DBSetting dbSetting) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Runs synchronously on the UI thread inside Fix, so DoEvents lets the bar and label
        /// repaint between steps; the label shows the total, not the current step.
        /// </summary>
        void UpdateProgress(int totalCount, int currentCount) {
            this.progressBarControl1.Properties.Maximum = totalCount;
            this.progressBarControl1.Position = currentCount;
            this.lblRecordCount.Text = totalCount.ToString();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Cancels any close request while a fix is running.
        /// </summary>
        private void FormFixItemOpening_Closing(object sender, CancelEventArgs e) {
            e.Cancel = myIsFixing;
        }

        /// <summary>
        /// The button is disabled and the flag set before the run, and finally restores both
        /// whether the fix succeeds or throws; only AppException is caught and shown, so other
        /// exceptions propagate.
        /// </summary>
        private void sbtnFix_Click(object sender, EventArgs e) {
            sbtnFix.Enabled = false;
            myIsFixing = true;

            try {

                FixItemOpening f = FixItemOpening.Create(myDBSetting);
                f.UpdateProgressEvent += new FixItemOpening.UpdateProgressDelegate(UpdateProgress);
                f.Fix();

                AppMessage.ShowInformationMessage(this, Localizer.GetString(FixItemOpeningFormStringId.InfoMessage_SuccessFixItemOpening));
            } catch (AppException e1) {
                AppMessage.ShowErrorMessage(this, e1.Message);
            } finally {
                myIsFixing = false;
                sbtnFix.Enabled = true;
            }
        }

    }
}
