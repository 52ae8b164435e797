/*
 * Cleans the GLDTL ledger detail table in one run started from the form's button. It first deletes
 * rows whose six amount columns are all zero, then loads each distinct SourceType and SourceKey
 * pair in turn. When the check box is ticked, it refreshes descriptions of receipt and payment
 * rows from debtor or creditor names. It then folds each row into an earlier row of the same group
 * that matches on the listed columns and has the same sign of home net. Changed groups are saved
 * back, and the totals and elapsed time are shown when done.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Fixes
{
    public partial class FormRearrangeGLDTL : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database settings passed to the constructor; every query and save in the click handler
        /// goes through them.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting = null;

        public FormRearrangeGLDTL(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
        }

        private void simpleButton1_Click(object sender, EventArgs e) {
            // The finally block sets this caption after any run, so a second click closes the form
            // instead of running again.
            if (sbtnStart.Text == "&Close") {
                this.Close();
                return;
            }
            // Both inputs stay disabled while the loop runs, because DoEvents lets the form handle
            // input between groups.
            sbtnStart.Enabled = false;
            ckEdtUpdateDescription.Enabled = false;
            try {
                DateTime tmStart = DateTime.Now;
                DBSetting myDBSetting = this.myDBSetting;
                // Zero rows are deleted before the groups are read, so they are neither merged nor
                // counted in ttlGLRows.
                int ttlZeroAmountRows = myDBSetting.ExecuteNonQuery("DELETE FROM GLDTL WHERE OrgDR=0 AND OrgCR=0 AND DR=0 AND CR=0 AND HomeDR=0 AND HomeCR=0");
                labelControl1.Text = Localizer.GetString(RearrangeGLDTLFormStringId.NumOfZeroAmountRowsDeleted, ttlZeroAmountRows);
                labelControl1.Visible = true;
                DataTable dtbRPAccNo = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SDP', 'SBK', 'SCH', 'SOP')", false);
                // The primary key lets Rows.Find test whether a detail row's AccNo is one of the
                // special accounts.
                dtbRPAccNo.PrimaryKey = new DataColumn[] { dtbRPAccNo.Columns["AccNo"] };
                DataTable dtbGLDTL = myDBSetting.GetDataTable("SELECT DISTINCT SourceType, SourceKey FROM GLDTL ORDER BY SourceType, SourceKey", false);
                string[] amountRelativeColumns = new string[] {
                    "Description","RefNo1","RefNo2","AccNo","DEAccNo","JournalType","ProjNo","DeptNo","CurrencyCode","CurrencyRate","ToHomeRate","TransDate","UserID"
                };
                long ttlGLRowsDeleted = 0;
                long ttlGLRows = 0;
                long ttlGLRowsUpdatedDescription = 0;
                // One progress step per distinct SourceType and SourceKey pair.
                progressBarControl1.Properties.Maximum = dtbGLDTL.Rows.Count;
                progressBarControl1.Properties.Step = 1;
                int ttlProcessedDTL = 0;
                labelControl2.Text = "";
                labelControl2.Visible = true;
                foreach (DataRow row in dtbGLDTL.Rows) {
                    string sourceType = row["SourceType"].ToString();
                    long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                    progressBarControl1.PerformStep();
                    labelControl2.Text = Localizer.GetString(RearrangeGLDTLFormStringId.ProcessLine, sourceType, sourceKey, ++ttlProcessedDTL);
                    labelControl2.Update();
                    System.Windows.Forms.Application.DoEvents();
                    // Ordering by GLDTLKey means that when rows merge, the row with the lowest key
                    // survives.
                    DataTable dtbDTL = myDBSetting.GetDataTable("SELECT * FROM GLDTL WHERE SourceType=? AND SourceKey=? ORDER BY GLDTLKey", false, sourceType, sourceKey);
                    ttlGLRows += dtbDTL.Rows.Count;
                    // Descriptions are refreshed before merging, and Description is one of the
                    // compared columns, so a refreshed name can let rows merge that did not match
                    // before.
                    if (ckEdtUpdateDescription.Checked) {
                        for (int rowIndex = 0; rowIndex < dtbDTL.Rows.Count; rowIndex++) {
                            DataRow dtlRow = dtbDTL.Rows[rowIndex];
                            // Only RP and RF rows take names from Debtor, and only PP and PF rows
                            // from Creditor, both looked up by DEAccNo; other source types keep
                            // their description.
                            if (sourceType == "RP" || sourceType == "RF") {
                                if (dtbRPAccNo.Rows.Find(dtlRow["AccNo"]) != null) {
                                    object newDescription = myDBSetting.ExecuteScalar("SELECT CompanyName FROM Debtor WHERE AccNo=?", dtlRow["DEAccNo"].ToString());
                                    // A null result, meaning no debtor row was found, leaves the
                                    // description as it is, and equal text is not counted as an
                                    // update.
                                    if (newDescription != null && dtlRow["Description"].ToString() != newDescription.ToString()) {
                                        dtlRow["Description"] = newDescription.ToString();
                                        ttlGLRowsUpdatedDescription++;
                                    }
                                }
                            } else if (sourceType == "PP" || sourceType == "PF") {
                                if (dtbRPAccNo.Rows.Find(dtlRow["AccNo"]) != null) {
                                    object newDescription = myDBSetting.ExecuteScalar("SELECT CompanyName FROM Creditor WHERE AccNo=?", dtlRow["DEAccNo"].ToString());
                                    if (newDescription != null && dtlRow["Description"].ToString() != newDescription.ToString()) {
                                        dtlRow["Description"] = newDescription.ToString();
                                        ttlGLRowsUpdatedDescription++;
                                    }
                                }
                            }
                        }
                    }
                    // A row whose HomeDR minus HomeCR is zero fails both sign tests below and is
                    // never merged into another row.
                    for (int mergedIndex = dtbDTL.Rows.Count-1; mergedIndex>=0; mergedIndex--) {
                        DataRow mergedRow = dtbDTL.Rows[mergedIndex];
                        decimal mergedNet;
                        mergedNet = CYDETOR.Data.Convert.ToDecimal(mergedRow["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(mergedRow["HomeCR"]);
                        // Only rows before mergedRow are candidates. A chain of matching rows therefore
                        // collapses step by step into the lowest-indexed one.
                        for (int targetIndex=0; targetIndex < mergedIndex; targetIndex++) {
                            DataRow targetRow = dtbDTL.Rows[targetIndex];
                            decimal targetNet = CYDETOR.Data.Convert.ToDecimal(targetRow["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(targetRow["HomeCR"]);
                            // Rows merge only when their home nets are both positive or both
                            // negative; every listed column must also be equal.
                            if ((mergedNet > 0 && targetNet > 0) || (mergedNet < 0 && targetNet < 0)) {
                                bool allMatched = true;
                                foreach (string columnName in amountRelativeColumns) {
                                    if (!mergedRow[columnName].Equals(targetRow[columnName])) {
                                        allMatched = false;
                                        break;
                                    }
                                }
                                if (allMatched) {
                                    // HomeDR 100 plus HomeDR 50 gives a net of 150, which is
                                    // stored as HomeDR 150 and HomeCR 0.
                                    targetNet += mergedNet;
                                    if (targetNet > 0) {
                                        targetRow["HomeDR"] = targetNet;
                                        targetRow["HomeCR"] = 0;
                                    } else {
                                        targetRow["HomeDR"] = 0;
                                        targetRow["HomeCR"] = -targetNet;
                                    }
                                    // DR and CR, and then OrgDR and OrgCR, are combined by the
                                    // same net rule, and their direction follows their own sum
                                    // rather than the home sign. A sum of zero sets both columns
                                    // to zero.
                                    mergedNet = CYDETOR.Data.Convert.ToDecimal(mergedRow["DR"]) - CYDETOR.Data.Convert.ToDecimal(mergedRow["CR"]);
                                    targetNet = CYDETOR.Data.Convert.ToDecimal(targetRow["DR"]) - CYDETOR.Data.Convert.ToDecimal(targetRow["CR"]);
                                    targetNet += mergedNet;
                                    if (targetNet > 0) {
                                        targetRow["DR"] = targetNet;
                                        targetRow["CR"] = 0;
                                    } else {
                                        targetRow["DR"] = 0;
                                        targetRow["CR"] = -targetNet;
                                    }
                                    mergedNet = CYDETOR.Data.Convert.ToDecimal(mergedRow["OrgDR"]) - CYDETOR.Data.Convert.ToDecimal(mergedRow["OrgCR"]);
                                    targetNet = CYDETOR.Data.Convert.ToDecimal(targetRow["OrgDR"]) - CYDETOR.Data.Convert.ToDecimal(targetRow["OrgCR"]);
                                    targetNet += mergedNet;
                                    if (targetNet > 0) {
                                        targetRow["OrgDR"] = targetNet;
                                        targetRow["OrgCR"] = 0;
                                    } else {
                                        targetRow["OrgDR"] = 0;
                                        targetRow["OrgCR"] = -targetNet;
                                    }
                                    // Only mergedRow is deleted. targetRow now carries the combined amounts.
                                    mergedRow.Delete();
                                    ttlGLRowsDeleted++;
                                    // Stops at the first match so mergedRow is merged and counted once.
                                    break;
                                }
                            }
                        }
                    }
                    // GetChanges returns null when the group has no edits or deletions, so
                    // unchanged groups are not saved.
                    if (dtbDTL.GetChanges() != null) {
                        myDBSetting.SimpleSaveDataTable(dtbDTL, "SELECT * FROM GLDTL");
                    }
                }
                // For example, 25 deleted out of 200 rows gives 12.5; the zero check avoids
                // dividing by zero when GLDTL is empty.
                decimal percentRearranged = ttlGLRows > 0 ? (decimal)ttlGLRowsDeleted / (decimal)ttlGLRows * 100 : 0;
                labelControl2.Text = Localizer.GetString(RearrangeGLDTLFormStringId.TtlDeletedInGLDTL, ttlGLRowsDeleted, ttlGLRows, percentRearranged);
                lblUpdateDescriptionInfo.Text = Localizer.GetString(RearrangeGLDTLFormStringId.TtlUpdatedDescription, ttlGLRowsUpdatedDescription);
                lblUpdateDescriptionInfo.Visible = true;
                TimeSpan durationTimeSpan = DateTime.Now.Subtract(tmStart);
                String infoMessage;
                // The largest non-zero unit picks the message: 1 hour 5 minutes 3 seconds uses the
                // hours text, 4 minutes 10 seconds the minutes text.
                if (durationTimeSpan.Hours > 0) {
                    infoMessage = Localizer.GetString(RearrangeGLDTLFormStringId.InfoMessage_RearrangeGLTransInHours, durationTimeSpan.Hours, durationTimeSpan.Minutes, durationTimeSpan.Seconds);
                } else if (durationTimeSpan.Minutes > 0) {
                    infoMessage = Localizer.GetString(RearrangeGLDTLFormStringId.InfoMessage_RearrangeGLTransInMinutes, durationTimeSpan.Minutes, durationTimeSpan.Seconds);
                } else {
                    infoMessage = Localizer.GetString(RearrangeGLDTLFormStringId.InfoMessage_RearrangeGLTransInSeconds, durationTimeSpan.Seconds);
                }
                AppMessage.ShowInformationMessage(infoMessage);
            } finally {
                // The finally block also runs when an exception leaves the handler, so the inputs
                // are re-enabled and the button closes the form.
                sbtnStart.Text = "&Close";
                sbtnStart.Enabled = true;
                ckEdtUpdateDescription.Enabled = true;
            }
        }
    }
}
